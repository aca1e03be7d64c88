// Stand-ins for the FK accounting program's COM classes, Forte edition (namespace MXDokFKForte; their
// interfaces are in 009's src/MXDokFKForte). As in MXDokFK.cs beside this file: the program is not
// here, its database does not open, and documents and lists on it insert and find nothing (0).
// Compiled into 009 (no csproj here).
namespace MXDokFKForte
{
    public class BtDatabase : IBtDatabase
    {
        public ErrorModeType ErrorMode { get; set; }

        public void Open(string bstrPath, string bstrUser, string bstrPassword = "")
        {
            if (ErrorMode != ErrorModeType.noRaiseError) throw Interop.MXDokFK.FKRecord.NotAvailable();
        }

        public int IsOpen() { return 0; }
    }

    public class PDokument : Interop.MXDokFK.FKRecord, IPDokument
    {
        private readonly Grupa grupa = new Grupa();

        public Grupa Grupa { get { return grupa; } }

        public int Open(string Sel, BtDatabase Firma) { return 0; }
        public int Insert() { return 0; }
    }

    /// <summary>Group of entries of a document.</summary>
    public class Grupa
    {
        private readonly PZapis zapis = new PZapis();

        public PZapis Zapis { get { return zapis; } }
        public int Insert() { return 0; }
    }

    public class PZapis : Interop.MXDokFK.FKRecord, IPZapis
    {
        private readonly PTransakcja transakcja = new PTransakcja();

        public PTransakcja Transakcja { get { return transakcja; } }
        public string Konto { get; set; }
        public int Insert() { return 0; }
    }

    public class PTransakcja : Interop.MXDokFK.FKRecord, IPTransakcja
    {
        public int Insert() { return 0; }
    }

    public class Rozrachunki : Interop.MXDokFK.FKRecord, IRozrachunki
    {
        public void Open(BtDatabase pBtDatabase) { }
        public void ClearParams() { }
        public int ValidateParams() { return 0; }
        public void Load() { }
        public short MoveFirst() { return 0; }
        public short MoveNext() { return 0; }
    }
}
