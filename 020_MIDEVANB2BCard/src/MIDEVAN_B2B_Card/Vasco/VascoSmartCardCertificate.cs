/*
 * Wraps a certificate object read from the token: the base class keeps its handle and CKA_ID, and
 * its DER value is parsed into an X509Certificate2.
 */
using System.Security.Cryptography.X509Certificates;
using Net.Pkcs11Interop.HighLevelAPI;
using ObjectHandle = Net.Pkcs11Interop.HighLevelAPI.IObjectHandle;

namespace MIDEVAN_B2B_Card.Vasco
{
    class VascoSmartCardCertificate : VascoSmartCardObject
    {
        private X509Certificate2 x509Cert;

        public X509Certificate2 X509Cert
        {
            get { return x509Cert; }
        }

        internal VascoSmartCardCertificate(ObjectHandle objHandle, byte[] objId, byte[] value)
            : base(objHandle, objId)
        {
            // Parsing happens here, so certificate bytes that cannot be read make construction
            // throw.
            x509Cert = new X509Certificate2(value);
        }
    }
}
