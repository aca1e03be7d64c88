/*
 * Describes one license position as a Type/Key/Value string triple with an optional UTC start and
 * end.
 */
using System;

namespace LicenseServerModels.ViewModels
{
    public class LicensePositionViewModel
    {
        /// <summary>
        /// These are the two Type names given here; they are static fields shared by all instances
        /// and can be reassigned at run time.
        /// </summary>
        public static string ModuleType = "Module";
        public static string NumberFunctionType = "NumberFunction";

        public string Type { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }

        /// <summary>
        /// StartDateUtc
        /// </summary>
        public DateTime? StartDateUtc { get; set; }

        /// <summary>
        /// EndDateUtc
        /// </summary>
        public DateTime? EndDateUtc { get; set; }
    }
}
