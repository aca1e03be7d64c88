using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Sage.PL.Common.Styles.Generic.Properties;

namespace Sage.PL.Common.Styles.Generic.Commons
{
	public static class ValidationExtensions
	{
		/// <summary>
		/// Source for logging
		/// </summary>
		private static TraceSource TraceSource = new TraceSource("Sage.PL.Common.Styles.Generic.Commons.ValidationExtensions");

		/// <summary>
		/// Validates only first ValidationResult with fail.
		/// </summary>
		/// <param name="value">value to check</param>
		/// <param name="validationContext">validation context</param>
		/// <param name="validations">validations to evaluate</param>
		/// <returns></returns>
		public static ValidationResult OnlyFirstError(object value,
			ValidationContext validationContext, params ValidationAttribute[] validations)
		{
			// Runs the validations in order, and evaluation stops at the first failure, so later
			// validations are not run. With no validations, the result is Success.
			var valRes = (from v in validations
						  select new { v, Result = v.GetValidationResult(value, validationContext) })
			  .Where(b => b.Result != ValidationResult.Success)
			.Select(b => b.Result)
			.FirstOrDefault();

			// FirstOrDefault returns null when nothing failed, so null is mapped back to Success.
			return valRes ?? (ValidationResult.Success);
		}

		/// <summary>
		/// Protects custom validator for exceptions, if there's one returns <see cref="ValidationResult"/> with exception details.
		/// </summary>
		/// <param name="func"></param>
		/// <returns></returns>
		public static ValidationResult ProtectCustomValidation(Func<ValidationResult> func)
		{
			try
			{
				// Any exception from func becomes a failed ValidationResult with a generic
				// message. The exception is logged and never rethrown to the binding engine.
				return func();
			}
			catch (Exception ex)
			{
				TraceSource.TraceException(ex);
				return new ValidationResult(Resources.Global_UnhandledException);
			}
		}

		/// <summary>
		/// Gets PropertyInfo of property in property lambda.
		/// </summary>
		/// <typeparam name="TSource"></typeparam>
		/// <typeparam name="TProperty"></typeparam>
		/// <param name="source"></param>
		/// <param name="propertyLambda"></param>
		/// <returns></returns>
		/// <exception cref="ArgumentException">when argument is not a member property</exception>
		public static PropertyInfo GetPropertyInfo<TSource, TProperty>
						(this TSource source, Expression<Func<TSource, TProperty>> propertyLambda)
		{
			Type type = typeof(TSource);
			// Only a direct member access, such as x => x.Name, is accepted. Method calls and
			// other expression bodies are rejected.
			MemberExpression mExp = propertyLambda.Body as MemberExpression;

			if (mExp == null)
			{
				string msg = string.Format("Expression '{0}' refers to a method, not a property.", propertyLambda.ToString());

				throw new ArgumentException(msg);
			}

			PropertyInfo propInfo = mExp.Member as PropertyInfo;

			if (propInfo == null)
			{
				string msg = string.Format("Expression '{0}' refers to a field, not a property.", propertyLambda.ToString());

				throw new ArgumentException(msg);
			}

			// The property must be declared on TSource or a base type of it. For a property from
			// an unrelated type, ReflectedType differs and is not a base class of TSource.
			if (type != propInfo.ReflectedType &&
				!type.IsSubclassOf(propInfo.ReflectedType))
			{
				string msg = string.Format(
					"Expresion '{0}' refers to a property that is not from type {1}.",
					propertyLambda.ToString(),
					type);

				throw new ArgumentException(msg);
			}

			return propInfo;
		}
	}
}
