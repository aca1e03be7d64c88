/*
 * Validates that a string property names an existing directory and returns the NotExists text when
 * it does not. Exceptions are traced and mapped to the generic unhandled-exception message.
 */
using Sage.PL.Common.Styles.Generic.Commons;
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.IO;

namespace Sage.PL.Common.Styles.Generic.Validations
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class DirectoryMustExistsAttribute : ValidationAttribute
    {
        static TraceSource TraceSource = new TraceSource(typeof(DirectoryMustExistsAttribute).Namespace);

        public string NotExists { get; set; }

        public DirectoryMustExistsAttribute()
        {
            NotExists = Properties.Resources.DirectoryMustExistsAttributeError;
        }

        public DirectoryMustExistsAttribute(string notExists)
        {
            NotExists = notExists;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            try
            {
                // Directory.Exists answers false instead of throwing for null, empty or malformed
                // paths and for a path naming a file. All of those produce NotExists rather than
                // the generic message.
                if (!Directory.Exists((string)value))
                {
                    return new ValidationResult(NotExists);
                }
                return ValidationResult.Success;
            }
            catch (Exception e)
            {
                TraceSource.TraceException(e);
                return new ValidationResult(Properties.Resources.Global_UnhandledException);
            }
        }
    }
}
