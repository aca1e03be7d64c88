/*
 * Names a product and its version; the constructor gives each new instance a random Guid Id, so Id
 * starts out non-empty.
 */
namespace LicenseServerModels.ViewModels
{
    using System;

    public class ProductViewModel
    {
        public ProductViewModel()
        {
            Id = Guid.NewGuid();
        }

        /// <summary>
        /// ProductId
        /// </summary>
        public Guid Id { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// FullProductVersion
        /// </summary>
        public string Version { get; set; }
    }
}
