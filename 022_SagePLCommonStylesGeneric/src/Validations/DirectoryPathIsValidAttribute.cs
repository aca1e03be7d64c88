/*
 * Checks that a string property holds a usable, rooted directory path without requiring the
 * directory to exist. Blank input, a path the framework path APIs reject and a relative path all
 * yield the InvalidPath text. Only an exception outside that inner check, such as a non-string
 * value failing the cast, is traced and reported generically.
 */
using Sage.PL.Common.Styles.Generic.Commons;
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.IO;

namespace Sage.PL.Common.Styles.Generic.Validations
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class DirectoryPathIsValidAttribute : ValidationAttribute
    {
        static TraceSource TraceSource = new TraceSource(typeof(DirectoryPathIsValidAttribute).Namespace);

        public string InvalidPath { get; set; }

        public DirectoryPathIsValidAttribute()
        {
            InvalidPath = Properties.Resources.DirectoryPathIsValidAttributeError;
        }

        public DirectoryPathIsValidAttribute(string invalidPath)
        {
            InvalidPath = invalidPath;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            try
            {
                string path = (string)value;
                // Null, empty and whitespace-only values are rejected before any path API sees
                // them.
                if (string.IsNullOrWhiteSpace(path))
                {
                    return new ValidationResult(InvalidPath);
                }

                try
                {
                    //sprawdzamy, czy nie podali sciezki, ktora nie jest z dysku lub nie jest sciezka
                    //inne moga wywolac wyjatki
                    Directory.Exists(path);
                    Path.GetFullPath(path);
                    // A relative path such as data\logs passes GetFullPath, which resolves it
                    // against the current directory, but it is not rooted, so it is still rejected
                    // here.
                    if (!Path.IsPathRooted(path))
                    {
                        return new ValidationResult(InvalidPath);
                    }
                }
                catch (Exception)
                {
                    return new ValidationResult(InvalidPath);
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
