// Stand-ins for the FK accounting program's COM classes (namespace Interop.MXDokFK; their interfaces
// are in 009's src/Interop/MXDokFK). The program is not here, so it cannot open its database:
// BtDatabase.Open raises the program's error (unless ErrorMode is noRaiseError) and IsOpen answers 0;
// documents, entries, settlements and lists opened on it find nothing and insert nothing (0).
// Compiled into 009 (no csproj here).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Interop.MXDokFK
{
    /// <summary>
    /// Field values of one record by name (names compare without case, as 009 reads "Skrot" after
    /// writing "skrot"); an unset field reads as null.
    /// </summary>
    public abstract class FKRecord
    {
        /// <summary>What the program answers when it is asked to open its database.</summary>
        internal static COMException NotAvailable()
        {
            return new COMException("Program FK nie jest dostępny: nie można otworzyć bazy danych.", unchecked((int)0x80004005));
        }

        private readonly Dictionary<string, object> fields = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object this[object Index]
        {
            get { object value; return fields.TryGetValue(Convert.ToString(Index), out value) ? value : null; }
            set { fields[Convert.ToString(Index)] = value; }
        }

        public void Clear() { fields.Clear(); }
    }

    public class BtDatabase : IBtDatabase
    {
        public ErrorModeType ErrorMode { get; set; }

        public void Open(string bstrPath, string bstrUser, string bstrPassword = "")
        {
            if (ErrorMode != ErrorModeType.noRaiseError) throw FKRecord.NotAvailable();
        }

        public int IsOpen() { return 0; }

        public FirmaInfo FirmaInfo
        {
            get { throw FKRecord.NotAvailable(); }
        }
    }

    /// <summary>Firm data the program hands out for an open database (never, here).</summary>
    public interface FirmaInfo
    {
        int GetRokByDate(DateTime data);
        string NazwaSkrocona { get; }
        string Nazwa { get; }
        string KodPocztowy { get; }
        string Miejscowosc { get; }
        string Ulica { get; }
        string Dom { get; }
        string NIP { get; }
    }

    public class PDokument : FKRecord, IPDokument
    {
        private readonly PZapis zapis = new PZapis();

        public PZapis Zapis { get { return zapis; } }

        public int Open(string Sel, BtDatabase Firma) { return 0; }
        public int Insert() { return 0; }
        public int Validate() { return 0; }
        public int GetByNR(string Skrot, int Numer) { return 0; }
    }

    public class PZapis : FKRecord, IPZapis
    {
        private readonly PTransakcja transakcja = new PTransakcja();
        private readonly PRozliczenie rozliczenie = new PRozliczenie();

        public PTransakcja Transakcja { get { return transakcja; } }
        public PRozliczenie Rozliczenie { get { return rozliczenie; } }
        public string Konto { get; set; }
        public int Insert() { return 0; }
    }

    public class PTransakcja : FKRecord, IPTransakcja
    {
        public int Insert() { return 0; }
    }

    public class PRozliczenie : FKRecord, IPRozliczenie
    {
        public int Insert() { return 0; }
    }

    /// <summary>Settlement list: with no database it loads nothing, so there is no first record.</summary>
    public class Rozrachunki : FKRecord, IRozrachunki
    {
        public RozrachunkiType Type { get; set; }
        public RozrachunkiStan StanType { get; set; }
        public string Waluta { get; set; }

        public void Open(BtDatabase pBtDatabase) { }
        public void ClearParams() { Type = 0; StanType = 0; Waluta = null; }
        public void SetKonto(int synt, int analit1, int analit2, int analit3, int analit4, int analit5) { }
        public void OrderBy(string newlVal) { }
        public void Load() { }
        public short MoveFirst() { return 0; }
        public short MoveNext() { return 0; }
    }

    /// <summary>Counterparty and dictionary records: with no database none is found.</summary>
    public class SyncroSubject : FKRecord
    {
        public void Open(BtDatabase pBtDatabase, int level) { }
        public int GetRecByPoz(int pozycja) { return 0; }
    }
}
