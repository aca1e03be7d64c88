/*
 * Carries the fields used to pick out one license installation: a key, NIP, and machine, drive,
 * database and version strings.
 */
using System;

namespace LicenseServerModels.ViewModels
{
    public class LicenseFilterViewModel
    {
        /// <summary>
        /// This is a non-nullable Guid, so an unset key is Guid.Empty rather than null.
        /// </summary>
        public Guid LicenseKey { get; set; }

        public string NIP { get; set; }

        public string MachineName { get; set; }

        public string ApplicationLocalization { get; set; }

        public string HardDriveSerialNumber { get; set; }

        public string DatabaseName { get; set; }

        public string SpecialField { get; set; }

        public string InstalledVersion { get; set; }


    }

}
