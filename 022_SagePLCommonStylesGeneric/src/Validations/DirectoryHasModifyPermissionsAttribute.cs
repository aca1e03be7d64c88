/*
 * Validates that the string property it decorates names a location for which the
 * CheckFilePermissions extension reports Modify rights, and returns the Deny text when that check
 * answers false. Any exception is traced and turned into the generic unhandled-exception message
 * instead of escaping validation. This includes a failed cast when the value is not a string.
 */
using Sage.PL.Common.Styles.Generic.Commons;
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Security.AccessControl;

namespace Sage.PL.Common.Styles.Generic.Validations
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class DirectoryHasModifyPermissionsAttribute : ValidationAttribute
    {
        /// <summary>
        /// One trace source per attribute type, named after the namespace, receives the exceptions
        /// caught in IsValid.
        /// </summary>
        static TraceSource TraceSource = new TraceSource(typeof(DirectoryHasModifyPermissionsAttribute).Namespace);

        public string Deny { get; set; }

        public DirectoryHasModifyPermissionsAttribute()
        {
            Deny = Properties.Resources.DirectoryHasModifyPermissionsAttributeError;
        }

        public DirectoryHasModifyPermissionsAttribute(string deny)
        {
            Deny = deny;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            try
            {
                if (!((string)value).CheckFilePermissions(FileSystemRights.Modify))
                {
                    return new ValidationResult(Deny);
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
