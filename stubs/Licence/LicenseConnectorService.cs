// Stand-in for LicenseServerConnector.Services.LicenseConnectorService, the client of the outside
// licence server, which can't be had here. It always refuses: no licence data is ever returned and
// every claim is denied, whatever filter, path or setting it is given.
using System;
using LicenseServerModels.ViewModels;

namespace LicenseServerConnector.Services
{
    public class LicenseConnectorService
    {
        private const string Niedostepny = "Serwer licencji jest niedostępny.";

        private readonly string path;
        private LicenseFilterViewModel filter;

        public LicenseConnectorService(string path, LicenseFilterViewModel filter)
        {
            this.path = path;
            this.filter = filter;
        }

        public void SetLicenseFilter(LicenseFilterViewModel filter)
        {
            this.filter = filter;
        }

        /// <summary>There is no server to ask: always throws.</summary>
        public void UpdateLicense()
        {
            throw new InvalidOperationException(Niedostepny);
        }

        /// <summary>No licence can be read: always throws.</summary>
        public LicenseViewModel GetLicenseData()
        {
            throw new InvalidOperationException(Niedostepny);
        }

        public bool CheckProductClaim(string product, string version)
        {
            return false;
        }

        public bool CheckModuleClaim(string module)
        {
            return false;
        }

        public long CheckFunctionNumberClaim(string function)
        {
            return 0;
        }
    }
}
