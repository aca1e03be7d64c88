/*
 * Models one license: its firm and product, its validity dates, user count, active and lock state,
 * and its list of positions. The constructor fills Firm, Product and LicensePositions, so a fresh
 * instance starts with none of them null and an empty position list.
 */
using System;
using System.Collections.Generic;

namespace LicenseServerModels.ViewModels
{
    public class LicenseViewModel
    {
        public LicenseViewModel()
        {
            // Firm and Product get their own random Ids from their constructors, while FirmId and
            // ProductId stay Guid.Empty until they are set.
            Firm = new FirmViewModel();
            Product = new ProductViewModel();
            LicensePositions = new List<LicensePositionViewModel>();
        }

        public Guid Id { get; set; }
        public Guid FirmId { get; set; }
        public FirmViewModel Firm { get; set; }
        public string AdditionalNIP { get; set; }

        public Guid ProductId { get; set; }
        public ProductViewModel Product { get; set; }

        public DateTime StartDateUtc { get; set; }
        public DateTime EndDateUtc { get; set; }

        public int? NumberOfUsers { get; set; }
        public bool IsActive { get; set; }

        public List<LicensePositionViewModel> LicensePositions { get; set; }
        public long FileExpiryDateSeconds { get; set; }
        public bool? Locked { get; set; }
        public string LockedDescription { get; set; }
        public DateTime? LockedDateUtc { get; set; }
    }

}
