/*
 * Carries payment values for one license key: an extra NIP, an optional end date, a bank number,
 * the last email and KwotaOdnowienia.
 */
using System;

namespace LicenseServerModels.ViewModels
{
    public class LicensePayInfoViewModel
    {
        public Guid LicenseKey { get; set; } // Guid
        public string AdditionalNIP { get; set; }

        /// <summary>
        /// This is nullable, so an absent end date stays null.
        /// </summary>
        public DateTime? EndDateUtc { get; set; } // DateTime

         public string BankNumber { get; set; }


        public string LastUsedEmail { get; set; }


        /// <summary>
        /// KwotaOdnowienia
        /// </summary>
        public decimal? KwotaOdnowienia { get; set; }
    }
}
