/*
 * Validates that the directory named by a string property holds no files or subdirectories, and
 * answers with the NotEmpty text otherwise. Exceptions are traced and reported with the generic
 * unhandled-exception message.
 */
using Sage.PL.Common.Styles.Generic.Commons;
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Sage.PL.Common.Styles.Generic.Validations
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class DirectoryMustBeEmptyAttribute : ValidationAttribute
    {
        static TraceSource TraceSource = new TraceSource(typeof(DirectoryMustBeEmptyAttribute).Namespace);

        public string NotEmpty { get; set; }

        public DirectoryMustBeEmptyAttribute()
        {
            NotEmpty = Properties.Resources.DirectoryMustBeEmptyAttributeError;
        }

        public DirectoryMustBeEmptyAttribute(string notEmpty)
        {
            NotEmpty = notEmpty;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            try
            {
                // Any() stops at the first entry found, so a large directory is not listed in
                // full. A null path or a directory that does not exist makes the enumeration
                // throw, which ends in the catch below rather than in NotEmpty.
                if (Directory.EnumerateFileSystemEntries((string)value).Any())
                {
                    return new ValidationResult(NotEmpty);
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
