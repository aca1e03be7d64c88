/*
 * Carries a firm's Guid and NIP; each new instance starts with a fresh random Id.
 */
using System;

namespace LicenseServerModels.ViewModels
{
    public class FirmViewModel
    {
        public FirmViewModel()
        {
            Id = Guid.NewGuid();
        }

        public Guid Id { get; set; }
        public string NIP { get; set; }
    }
}
