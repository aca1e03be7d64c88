using Net.Pkcs11Interop.HighLevelAPI;

namespace MIDEVAN_B2B_Card.Vasco
{
    class VascoSmartCardPublicKey : VascoSmartCardObject
    {
        public VascoSmartCardPublicKey(ObjectHandle objHandle, byte[] objId)
            : base(objHandle, objId)
        {}
    }
}
