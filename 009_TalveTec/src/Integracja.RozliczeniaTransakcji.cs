/*
 * Copies the settlement records of one transaction from a COM source into the "Rozliczenia" table
 * of a DataSet. It gets a dispatch object from CreateDisp, opens a settlements COM object for the
 * transaction id, and walks it with MoveFirst and MoveNext. Each added row takes its id, rate and
 * document fields from the transaction row passed in, and its interest fields from
 * PobierzDaneTransakcji. Errors are shown in a message box and reported through a false return
 * instead of being thrown.
 */
using System;
using System.Data;

namespace TalveTec
{
    public partial class Integracja
    {
        public bool PobierzRozliczeniaTransakcji(int idTr, DataSet Ds, DataRow drTransakcja)
        {
            try
            {
                dynamic Comarch = CreateDisp();
                // If isOpen returns zero or less, no row is added, but the method still returns
                // true.
                int IleRozliczen = (int)Comarch.isOpen();
                if (IleRozliczen > 0)
                {

                    // The COM class is looked up by ProgID and created late-bound, so its members
                    // are resolved only at run time.
                    dynamic MXRozliczenia = Activator.CreateInstance(System.Type.GetTypeFromProgID("MXDokFK.Rozliczenia"));
                    MXRozliczenia.Open(Comarch, idTr);
                    // A nonzero return from MoveFirst means there is no record to read, and zero
                    // means a record is current.
                    short EOF = MXRozliczenia.MoveFirst();
                    // When there are no settlements, a single placeholder row is still added. It
                    // has rozliczono set to 0 and datarozl set to zero ticks, the same as
                    // DateTime.MinValue.
                    if (EOF != 0)
                    {
                        DataRow wiersz = Ds.Tables["Rozliczenia"].NewRow();
                        int kolumna = MXRozliczenia["idTrans"];
                        wiersz["id"] = drTransakcja["IdTr"];
                        wiersz["kurs"] = drTransakcja["kurs"];

                        int idtr = idTr;
                        int iddokod = Convert.ToInt32(drTransakcja["IdDok"]);
                        int bufod = Convert.ToInt32(drTransakcja["bufor"]);
                        int pozycjaod = Convert.ToInt32(drTransakcja["pozycja"]);
                        int Pronto = 0;
                        double procent = 0.0;
                        string Odsetki = "";
                        // procent and Odsetki are read back after this call through their ref
                        // arguments.
                        PobierzDaneTransakcji(ref Pronto, ref procent, ref Odsetki, idtr, iddokod, drTransakcja["DataDok"].ToString(), pozycjaod, bufod);
                        // For example, Odsetki left as "" gives typodsetek 0, while any non-empty
                        // text gives 1.
                        Byte typ = (Byte)((Odsetki == "") ? 0 : 1);

                        wiersz["procent"] = procent;
                        wiersz["typodsetek"] = typ;

                        wiersz["dokrok"] = drTransakcja["IdRok"];
                        wiersz["dokid"] = drTransakcja["IdDok"];
                        wiersz["dorozl"] = drTransakcja["DoRozlWal"];
                        wiersz["oddnia"] = drTransakcja["DataOdsTr"];
                        wiersz["iddlarozliczen"] = drTransakcja["iddlarozliczen"];
                        wiersz["rozliczono"] = 0;
                        wiersz["datarozl"] = new DateTime(0);
                        Ds.Tables["Rozliczenia"].Rows.Add(wiersz);
                        return true;
                    }
                    // For settlement records, one row is added per record, and rozliczono and
                    // datarozl come from that record's kwotaWal and data fields.
                    while (EOF == 0)
                    {
                        DataRow wiersz = Ds.Tables["Rozliczenia"].NewRow();
                        int kolumna = MXRozliczenia["idTrans"];
                        wiersz["id"] = drTransakcja["IdTr"];
                        wiersz["kurs"] = drTransakcja["kurs"];

                        int idtr = idTr;
                        int iddokod = Convert.ToInt32(drTransakcja["IdDok"]);
                        int bufod = Convert.ToInt32(drTransakcja["bufor"]);
                        int pozycjaod = Convert.ToInt32(drTransakcja["pozycja"]);
                        int Pronto = 0;
                        double procent = 0.0;
                        string Odsetki = "";
                        PobierzDaneTransakcji(ref Pronto, ref procent, ref Odsetki, idtr, iddokod, drTransakcja["DataDok"].ToString(), pozycjaod, bufod);
                        Byte typ = (Byte)((Odsetki == "") ? 0 : 1);

                        wiersz["procent"] = procent;
                        wiersz["typodsetek"] = typ;

                        wiersz["dokrok"] = drTransakcja["IdRok"];
                        wiersz["dokid"] = drTransakcja["IdDok"];
                        wiersz["dorozl"] = drTransakcja["DoRozlWal"];
                        wiersz["oddnia"] = drTransakcja["DataOdsTr"];
                        wiersz["iddlarozliczen"] = drTransakcja["iddlarozliczen"];
                        wiersz["rozliczono"] = MXRozliczenia["kwotaWal"];
                        wiersz["datarozl"] = MXRozliczenia["data"];
                        Ds.Tables["Rozliczenia"].Rows.Add(wiersz);
                        // The loop stops when MoveNext returns nonzero, which follows the same
                        // convention as MoveFirst.
                        EOF = MXRozliczenia.MoveNext();
                    }
                    return true;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Rows added before the failure stay in the table, and the caller sees only the
                // false result.
                System.Windows.Forms.MessageBox.Show("Integracja.PobierzRozliczeniaTransakcji\n" + ex.Message);
                return false;
            }
        }
    }
}
