/*
 * Lets a view model supply validation messages by hand: a marked property Foo is valid while its
 * companion string property FooError is null or empty, and fails with that text otherwise.
 * SetError, ClearError and ClearAllErrors write the companions by reflection and raise DevExpress
 * POCO change notifications. Every marked property needs a companion, public or not.
 */
using DevExpress.Mvvm.POCO;
using Sage.PL.Common.Styles.Generic.Commons;
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Sage.PL.Common.Styles.Generic.Validations
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class ValidationByPropertyAttribute : ValidationAttribute
    {
        static TraceSource TraceSource = new TraceSource(typeof(ValidationByPropertyAttribute).Namespace);

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // Gets current property name
            try
            {
                // The companion name is the validated member plus a suffix, so member Path gives
                // PathError. A missing companion makes First throw, which the catch turns into the
                // generic message.
                string errorPropertyName = validationContext.MemberName + "Error";

                var errors = (string)validationContext.ObjectInstance.GetType()
                    .GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                    .First(el => el.Name == errorPropertyName)
                    .GetValue(validationContext.ObjectInstance, null);

                if (string.IsNullOrEmpty(errors))
                {
                    return ValidationResult.Success;
                }

                return new ValidationResult(errors);
            }
            catch (Exception e)
            {
                TraceSource.TraceException(e);
                return new ValidationResult(Properties.Resources.Global_UnhandledException);
            }
        }

        public static void ClearAllErrors(object objectInstance)
        {
            ClearAllErrors(objectInstance, objectInstance.GetType());
            // Notification follows the clearing so bindings re-read all the now-empty error
            // properties.
            objectInstance.RaisePropertiesChanged();
        }

        public static void ClearError<TSource, TProperty>(TSource source, Expression<Func<TSource, TProperty>> propertyLambda)
        {
            // Null is written here, and IsValid treats it the same as the empty string that
            // ClearAllErrors writes.
            SetError(source, propertyLambda, null);
        }

        public static void SetError<TSource, TProperty>(
            TSource source,
            Expression<Func<TSource, TProperty>> propertyLambda,
            string error)
        {
            var property = source.GetPropertyInfo(propertyLambda);
            string errorPropertyName = property.Name + "Error";

            // reset [nazwa właściwości]Error
            source
                .GetType()
                .GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                .First(el => el.Name == errorPropertyName)
                .SetValue(source, error, null);

            // Change is raised for the validated property itself, not its companion, so bindings
            // on that property are refreshed.
            source.RaisePropertyChanged(propertyLambda);
        }

        private static void ClearAllErrors(object objectInstance, Type objectInstanceType)
        {
            // GetProperties does not return private properties declared on base types. Each level
            // of the hierarchy is therefore scanned separately, and the recursion below follows
            // BaseType until it reaches null.
            var properties = objectInstanceType
                .GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                .Where(el => el.GetCustomAttributes(typeof(ValidationByPropertyAttribute), false).Any()).ToList();

            foreach (var property in properties)
            {
                string errorPropertyName = property.Name + "Error";
                objectInstanceType
                    .GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                    .First(el => el.Name == errorPropertyName)
                    .SetValue(objectInstance, string.Empty, null);
            }

            var baseType = objectInstanceType.BaseType;

            if (baseType == null)
                return;
            ClearAllErrors(objectInstance, baseType);
        }
    }
}
