using Net.Pkcs11Interop.HighLevelAPI;

namespace MIDEVAN_B2B_Card.Vasco
{
    class VascoSmartCardPrivateKey : VascoSmartCardObject
    {
        public VascoSmartCardPrivateKey(ObjectHandle objHandle, byte[] objId)
            : base(objHandle, objId)
        {}
    }
}
