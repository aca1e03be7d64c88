/*
 * Holds one static read-only string, CertificateToDigitalSign, shared program-wide.
 */
namespace LicenseServerModels
{
    public class Helpers
    {
        public static readonly string CertificateToDigitalSign = "MapLicenseServerCertificate";
    }
}
