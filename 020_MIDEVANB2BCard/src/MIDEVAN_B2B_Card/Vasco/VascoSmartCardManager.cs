/*
 * Loads a PKCS#11 library and finds the slots whose inserted token has the configured label,
 * wrapping each one as a VascoSmartCardSlot tied to this manager. The label is lowercased once in
 * the constructor and compared against each token label after that label is trimmed and
 * lowercased. FindTheOnlyVascoSlot builds on FindVascoSlots and requires exactly one match. Slots,
 * and the stores made from them, work through the loaded library, so use them before Dispose
 * unloads it.
 */
using System;
using System.Collections.Generic;
using Net.Pkcs11Interop.HighLevelAPI;

namespace MIDEVAN_B2B_Card.Vasco
{
    interface IVascoSmartCardManager : IDisposable
    {
        List<VascoSmartCardSlot> FindVascoSlots();

        VascoSmartCardSlot FindTheOnlyVascoSlot();
    }

    class VascoSmartCardManager : IDisposable, IVascoSmartCardManager
    {
        private String libraryPath;

        private String midevanTokenLabel;

        internal IPkcs11Library pkcs11 = null;

        public VascoSmartCardManager(String pksc11LibraryPath, String tokenLabel)
        {
            midevanTokenLabel = tokenLabel.ToLower();

            libraryPath = pksc11LibraryPath;

            // The library is loaded in the constructor, so a bad path fails here rather than at
            // the first search; it is initialized for multi-threaded use.
            pkcs11 = new Pkcs11InteropFactories().Pkcs11LibraryFactory.LoadPkcs11Library(new Pkcs11InteropFactories(), libraryPath, Net.Pkcs11Interop.Common.AppType.MultiThreaded);
        }

        protected String LibraryPath
        {
            get { return libraryPath; }
        }

        public VascoSmartCardSlot FindTheOnlyVascoSlot()
        {
            List<VascoSmartCardSlot> vascoSlots = FindVascoSlots();
            // Zero matches and two or more matches both throw; for example, three matching tokens
            // give "Too many Vasco slots found: 3".
            switch (vascoSlots.Count)
            {
                case 0: { throw new Exception(String.Format("No Vasco slots found")); }
                case 1:
                    foreach (VascoSmartCardSlot s in vascoSlots)
                    {
                        return s;
                    }
                    break;
            }
            throw new Exception(String.Format("Too many Vasco slots found: {0}", vascoSlots.Count));
        }

        public List<VascoSmartCardSlot> FindVascoSlots()
        {
            List<VascoSmartCardSlot> vscSlots = new List<VascoSmartCardSlot>();

            // Only slots with a token inserted are listed, so empty readers are skipped.
            foreach (Net.Pkcs11Interop.HighLevelAPI.ISlot slot in pkcs11.GetSlotList(Net.Pkcs11Interop.Common.SlotsType.WithTokenPresent))
            {
                Net.Pkcs11Interop.HighLevelAPI.ISlotInfo slotInfo = slot.GetSlotInfo();
                Net.Pkcs11Interop.HighLevelAPI.ITokenInfo tokenInfo = slot.GetTokenInfo();

                if (!IsTokenLabelVasco(tokenInfo.Label)) { continue; }

                VascoSmartCardSlot v = new VascoSmartCardSlot(this, slot);

                vscSlots.Add(v);
            }

            return vscSlots;
        }

        private bool IsTokenLabelVasco(String tokenLabel)
        {
            if (tokenLabel == null) return false;
            // Example: a token label "Card A   " becomes "card a" and matches a manager built with
            // "CARD A".
            return tokenLabel.Trim().ToLower().Equals(this.midevanTokenLabel);
        }

        private bool IsManufacturerIdVasco(String manId)
        {
            if (manId == null) return false;
            return manId.ToLower().Contains("vasco");
        }

        public void Dispose()
        {
            if (pkcs11 != null)
            {
                pkcs11.Dispose();
            }
        }
    }
}
