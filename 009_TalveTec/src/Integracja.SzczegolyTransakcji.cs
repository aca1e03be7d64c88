/*
 * Reads one accounting document and its contractor through COM objects and appends a summary row
 * to the caller's DataSet. A database object is opened with the credentials held in WelvaNex. The
 * same database object is then shared by the settlement, document and subject objects that read
 * from it. The document is opened for the given year and fetched by idDok. The contractor is
 * fetched by pozycjaKH. Their fields fill one new row of the "DaneDokumentu" table. Any failure is
 * reported in a message box instead of being thrown.
 */
using System;
using System.Windows.Forms;

namespace TalveTec
{
    public partial class Integracja
    {
        
        public void PobierzSzczegolyTransakcji(int pozycjaKH, int idTr, String idRok, int idDok, string nazwaDokumentu, System.Data.DataSet Ds)
        {
            try
            {

                dynamic MDataBase;

                MDataBase = Activator.CreateInstance(Type.GetTypeFromProgID("MXDokFK.BtDatabase"));
                MDataBase.Open(WelvaNex.BazaFK, WelvaNex.UserFK, WelvaNex.HasloFK);


                int OpenResult = (int)MDataBase.isOpen();

                // Nothing is read unless isOpen returns a positive value; otherwise the method
                // returns with no row and no message.
                if (OpenResult > 0)
                {
                    Interop.MXDokFK.Rozrachunki Roz =
                     (Interop.MXDokFK.Rozrachunki)
                        Activator.CreateInstance(System.Runtime.InteropServices.Marshal.GetTypeFromCLSID(
                            new Guid("3F708038-DC7D-4B37-A4C8-7270644020F7")));

                    Interop.MXDokFK.PDokument Dok =
                        (Interop.MXDokFK.PDokument)Activator.CreateInstance(System.Runtime.InteropServices.Marshal.GetTypeFromCLSID(
                            new Guid("3F708021-DC7D-4B37-A4C8-7270644020F7")));

                    dynamic MRozrachunek = Activator.CreateInstance(Type.GetTypeFromProgID("MXDokFK.Rozrachunki"));
                    dynamic MDokument = Activator.CreateInstance(Type.GetTypeFromProgID("MXDokFK.PDokument"));

                    MRozrachunek.Open(MDataBase);
                    MRozrachunek.ClearParams();
                    MRozrachunek.DocumentName = nazwaDokumentu;
                    MRozrachunek.Load();
                    OpenResult = MRozrachunek.MoveFirst();
                    // The document object must be opened with the year before GetByID can find
                    // idDok; the year is passed with "; " appended, so "5" becomes "5; ".
                    OpenResult = MDokument.Open(idRok + "; ", MDataBase);
                    OpenResult = MDokument.GetByID(idDok);


                    // The row is attached to the table only at the end, so a failure part way
                    // leaves the table unchanged. The table and every named column must exist, or
                    // the indexer throws into the catch below.
                    System.Data.DataRow r = Ds.Tables["DaneDokumentu"].NewRow();
                    r["Faktura"] = MDokument["numer"];

                    r["NumerEwid"] = (MDokument["skrot"] + " ") + MDokument["numer"];

                    // The amount falls back to kwota when wkwota is zero; for example, wkwota 0
                    // and kwota 100 store 100.
                    if (MDokument["wkwota"] != 0)
                        r["Kwota"] = MDokument["wkwota"];
                    else
                        r["Kwota"] = MDokument["kwota"];

                    r["DataDok"] = MDokument["datadok"];
                    r["DataWpr"] = MDokument["datawpr"];
                    r["DataOper"] = MDokument["dataoper"];
                    r["opis"] = MDokument["tresc"];
                    r["IdDok"] = MDokument["id"];
                    r["Waluta"] = MDokument["waluta"];

                    dynamic mSubject = Activator.CreateInstance(Type.GetTypeFromProgID("MXDokFK.SyncroSubject"));
                    mSubject.Open(MDataBase, 2);
                    // The contact columns come from the subject record found by pozycjaKH, not
                    // from the document itself.
                    mSubject.GetRecByPoz(pozycjaKH);

                    r["Kod"] = mSubject.Value["skrot"];
                    r["Nazwa"] = mSubject.Value["nazwa"];
                    r["Miasto"] = mSubject.Value["miejscowosc"];
                    r["Ulica"] = mSubject.Value["ulica"];
                    r["Telefon1"] = mSubject.Value["telefon1"];
                    r["Telefon2"] = mSubject.Value["telefon2"];
                    r["Email"] = mSubject.Value["email"];
                    r["Kid"] = mSubject.Value["pozycja"];

                    Ds.Tables["DaneDokumentu"].Rows.Add(r);
                }
            }
            catch
            {
                // The message replaces the exception and nothing is rethrown, so the caller cannot
                // tell that no row was added.
                MessageBox.Show("Wystąpił błąd podczas pobierania informacji o dokuemtach transakcji");
            }


        }


        

    }
}
