/*
 * Extends LicenseViewModel with two UTC timestamps: file creation and next license update.
 */
using System;

namespace LicenseServerModels.ViewModels
{
    public class LicenseFileViewModel : LicenseViewModel
    {
        public DateTime FileCreationDateUTC { get; set; }
        public DateTime NextUpdateLicenseUTC { get; set; }
    }
}
