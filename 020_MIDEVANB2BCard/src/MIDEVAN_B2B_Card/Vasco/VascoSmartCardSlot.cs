/*
 * Wraps one PKCS#11 slot found by the manager: it exposes the slot id, opens sessions on the slot
 * and creates stores that share the same manager.
 */
using Net.Pkcs11Interop.HighLevelAPI;

namespace MIDEVAN_B2B_Card.Vasco
{
    class VascoSmartCardSlot
    {
        private VascoSmartCardManager vscManager;

        private Net.Pkcs11Interop.HighLevelAPI.ISlot slot = null;

        internal VascoSmartCardSlot(VascoSmartCardManager vscManager, Net.Pkcs11Interop.HighLevelAPI.ISlot slot)
        {
            this.vscManager = vscManager;
            this.slot = slot;
        }

        public ulong SlotId
        {
            get { return slot.SlotId; }
        }

        public Net.Pkcs11Interop.HighLevelAPI.ISession OpenSession(bool bReadOnly)
        {
            return slot.OpenSession(bReadOnly ? Net.Pkcs11Interop.Common.SessionType.ReadOnly : Net.Pkcs11Interop.Common.SessionType.ReadWrite);
        }

        public VascoSmartCardStore GetStore()
        {
            // Each call returns a new store with its own session, which the caller has to dispose.
            return new VascoSmartCardStore(vscManager, this);
        }
    }
}
