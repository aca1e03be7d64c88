/*
 * Abstract base for token objects, holding the PKCS#11 object handle and the CKA_ID bytes that the
 * store uses to pair a certificate with its private key.
 */
using Net.Pkcs11Interop.HighLevelAPI;
using ObjectHandle = Net.Pkcs11Interop.HighLevelAPI.IObjectHandle;

namespace MIDEVAN_B2B_Card.Vasco
{
    abstract class VascoSmartCardObject
    {
        private byte[] id;
        
        private ObjectHandle objectHandle;

        protected VascoSmartCardObject(ObjectHandle objHandle, byte[] objId)
        {
            id = objId;
            objectHandle = objHandle;
        }

        public ObjectHandle ObjectHandle
        {
            get { return objectHandle; }
        }

        public byte[] Id
        {
            get { return id; }
        }
    }
}
