/*
 * Holds a single boolean flag, Dystrybutor, which defaults to false.
 */
namespace LicenseServerModels.ViewModels
{
    public class LicenseAccountInfoViewModel
    {
        /// <summary>
        /// Dystrybutor
        /// </summary>
        public bool Dystrybutor { get; set; }
    }
}
