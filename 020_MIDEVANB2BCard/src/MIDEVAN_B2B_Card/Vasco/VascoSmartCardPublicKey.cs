/*
 * Marks a token object as a public key; it adds nothing beyond the handle and CKA_ID kept by the
 * base.
 */
using Net.Pkcs11Interop.HighLevelAPI;
using ObjectHandle = Net.Pkcs11Interop.HighLevelAPI.IObjectHandle;

namespace MIDEVAN_B2B_Card.Vasco
{
    class VascoSmartCardPublicKey : VascoSmartCardObject
    {
        public VascoSmartCardPublicKey(ObjectHandle objHandle, byte[] objId)
            : base(objHandle, objId)
        {}
    }
}
