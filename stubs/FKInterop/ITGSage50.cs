// Stand-in for the FK accounting program's database class, Sage 50 edition (namespace ITGSage50;
// its enums are in 009's src/ITGSage50). The program is not here, so its database does not open.
// Compiled into 009 (no csproj here).
namespace ITGSage50
{
    public class BtDatabase
    {
        public ErrorModeType ErrorMode { get; set; }

        public void Open(string bstrPath, string bstrUser, string bstrPassword = "")
        {
            if (ErrorMode != ErrorModeType.noRaiseError) throw Interop.MXDokFK.FKRecord.NotAvailable();
        }

        public int IsOpen() { return 0; }
    }
}
