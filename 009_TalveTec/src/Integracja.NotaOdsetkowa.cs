/*
 * Builds an interest note in the FK document buffer from a comma-separated list of transaction
 * ids, then links the note back to those transactions. WystawNoteOdsetkowa opens the FK database
 * through MXDokFKForte and fills the note header. It reads the chosen fk_transakcje rows, and for
 * each nonzero interest amount it adds a group of two entries: one on the transaction's own
 * account carrying a settlement transaction, and one on the interest account. Only a nonzero total
 * whose insert returns a positive result is renamed and followed by the two update helpers. All
 * table names get the "FK." prefix when ItgWersja is 770 or higher.
 */
namespace TalveTec
{
    using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;

using Newtonsoft.Json;
using TalveTec.Properties;

using System.Data.SqlClient;


public partial class Integracja
    {

     public void WystawNoteOdsetkowa(ParametryNotyOdsetkowej parametryNoty, string IdTransakcji)
        {
        string Pref = "";
        // From version 770 on, every table name in these queries is prefixed with "FK."; below it
        // the bare names are used.
        if (ItgWersja >= 770) Pref = "FK.";

        MXDokFKForte.BtDatabase MyBase = new MXDokFKForte.BtDatabase();
        try
        {
            // If the open fails, a message is shown but the method goes on. IsOpen then stays
            // false and the buffer parameters stay empty.
            MyBase.Open(WelvaNex.BazaFK, WelvaNex.UserFK, WelvaNex.HasloFK);
        }
        catch (Exception e)
        {
                if (e.InnerException == null)
                {
                    MessageBox.Show(e.Message);
                }
                else
                {
                    MessageBox.Show(e.InnerException.Message);
                }

        }
        int indeksRokuFK = 0;
        string parametryDokumentuBufora = "";
        if (MyBase.IsOpen() > 0)
        {
            indeksRokuFK = IndexRokuFKByDate(WelvaNex.AktualnyRokFK);
            // The document goes into the buffer of the year index found for the current FK year;
            // for example, index 3 gives "3;BUFOR".
            parametryDokumentuBufora = indeksRokuFK.ToString() + ";BUFOR";
        }

        MXDokFKForte.PDokument MyDok= new MXDokFKForte.PDokument();
        MyDok.Open(parametryDokumentuBufora, MyBase);
        MyDok.Clear();
        MyDok["skrot"] = parametryNoty.TypDK;
        // "Skrot" is read back from the document, so it holds the TypDK just assigned. The number
        // is added to the name after the insert.
        MyDok["nazwa"] = "N.Ods.: " + MyDok["Skrot"];
        MyDok["datadok"] = DateTime.Today.ToShortDateString();
        MyDok["dataoper"] = DateTime.Today.ToShortDateString();
        MyDok["dataokr"] = DateTime.Today.ToShortDateString();
        MyDok["datawpr"] = DateTime.Today.ToShortDateString();
        MyDok["tresc"] = "Nota odsetkowa";
            // The header gets a currency and rate only for currency notes; otherwise both are
            // cleared to empty strings.
            if (parametryNoty.CzyWaluta)
        {
           MyDok["waluta"] = parametryNoty.Waluta;
           MyDok["kurs"] = parametryNoty.Kurs;            
        }
        else
        {
            MyDok["waluta"] = "";
            MyDok["kurs"] = "";
        }
        List<ZapisanaTransakcja> listaZapisanychTransakcji = new List<ZapisanaTransakcja>();
        using (SqlConnection myConnection = new SqlConnection(WelvaNex.BazaFKCnnStr))
        {
            using (SqlCommand myCommand = new SqlCommand())
            {
                List<string> parametryId = new List<string>();
                // Each id gets its own parameter. For example, "12, 15" gives "id in (@id0, @id1)"
                // with the trimmed values "12" and "15". A null IdTransakcji yields one parameter
                // holding an empty string.
                foreach (string id in (IdTransakcji ?? "").Split(','))
                {
                    string nazwaParametru = "@id" + parametryId.Count.ToString();
                    parametryId.Add(nazwaParametru);
                    myCommand.Parameters.AddWithValue(nazwaParametru, id.Trim());
                }
                myCommand.CommandText = "select * from " + Pref + "fk_transakcje where id in (" + string.Join(", ", parametryId) + ")";
                myConnection.Open();
                myCommand.Connection = myConnection;
                decimal wyliczonaWartoscOdsetek;
                decimal sumaOdsetek = 0;
                string wyliczonaWartoscOdsetekStr;
                SqlDataReader myReader = myCommand.ExecuteReader();
                while (myReader.Read())
                {
                   // Interest is computed per transaction id. For currency notes the result is
                   // multiplied by Kurs here and divided by Kurs again for wkwota below. For
                   // example, 50 at rate 4 gives kwota 200 and wkwota 50.
                   wyliczonaWartoscOdsetek = Odsetki.Wylicz(myReader.GetInt32(myReader.GetOrdinal("id")), parametryNoty.CzyWaluta);
                   if (parametryNoty.CzyWaluta) wyliczonaWartoscOdsetek = wyliczonaWartoscOdsetek * (decimal)parametryNoty.Kurs;
                   // A transaction with zero interest gets no entries and is left out of the list,
                   // so it is neither linked nor stamped later.
                   if (wyliczonaWartoscOdsetek != 0)
                   {

                        sumaOdsetek = sumaOdsetek + wyliczonaWartoscOdsetek;

                        wyliczonaWartoscOdsetekStr = wyliczonaWartoscOdsetek.ToString();
                        MyDok.Grupa.Insert();
                        // The entry account joins synt and poz1 to poz5 with hyphens, for example
                        // "201-1-0-0-0-0".
                        string kontoZapisuDlaNoty = myReader.GetInt32(myReader.GetOrdinal("synt")).ToString() + "-"
                                                                + myReader.GetInt32(myReader.GetOrdinal("poz1")).ToString() + "-"
                                                                + myReader.GetInt32(myReader.GetOrdinal("poz2")).ToString() + "-"
                                                                + myReader.GetInt32(myReader.GetOrdinal("poz3")).ToString() + "-"
                                                                + myReader.GetInt32(myReader.GetOrdinal("poz4")).ToString() + "-"
                                                                + myReader.GetInt32(myReader.GetOrdinal("poz5")).ToString();
                        MyDok.Grupa.Zapis["kwota"] = wyliczonaWartoscOdsetekStr;

                        if (parametryNoty.CzyWaluta)
                        {
                            // wkwota comes from parsing the decimal string as a float and dividing
                            // by the rate. Both ToString and Parse use the current culture.
                            MyDok.Grupa.Zapis["wkwota"] = (float.Parse(wyliczonaWartoscOdsetekStr) / parametryNoty.Kurs).ToString();
                            MyDok.Grupa.Zapis["waluta"] = parametryNoty.Waluta;
                            MyDok.Grupa.Zapis["kurs"] = parametryNoty.Kurs.ToString();
                        }

                        MyDok.Grupa.Zapis.Konto = kontoZapisuDlaNoty;
                        // The settlement transaction on this first entry carries the interest
                        // amount. Its due date is NaDzien plus TerminLiczbaDni days, so NaDzien
                        // with 14 days gives a term two weeks later.
                        MyDok.Grupa.Zapis.Transakcja.Insert();
                        MyDok.Grupa.Zapis.Transakcja["kwota"] = wyliczonaWartoscOdsetekStr;
                        MyDok.Grupa.Zapis.Transakcja["termin"] = parametryNoty.NaDzien.AddDays(parametryNoty.TerminLiczbaDni);

                        ZapisanaTransakcja z = new ZapisanaTransakcja();
                        z.idTransakcjiPierwotnej = myReader.GetInt32(myReader.GetOrdinal("id")).ToString();
                        // This is read before Zapis.Insert, while Zapis still refers to the entry
                        // on the transaction's account. Later the pair selects the matching
                        // rozrachunki row.
                        z.idDlaRozliczen = Convert.ToString(MyDok.Grupa.Zapis["idDlaRozliczen"]);
                        listaZapisanychTransakcji.Add(z);
                        // The second entry in the same group posts the same amount on
                        // KontoOdsetek. This balances the entry on the transaction's account.
                        MyDok.Grupa.Zapis.Insert();
                        MyDok.Grupa.Zapis["kwota"] = wyliczonaWartoscOdsetekStr;

                        if (parametryNoty.CzyWaluta)
                        {
                            MyDok.Grupa.Zapis["wkwota"] = (float.Parse(wyliczonaWartoscOdsetekStr) / parametryNoty.Kurs).ToString();
                            MyDok.Grupa.Zapis["waluta"] = parametryNoty.Waluta;
                            MyDok.Grupa.Zapis["kurs"] = parametryNoty.Kurs.ToString();
                        }

                        MyDok.Grupa.Zapis.Konto = parametryNoty.KontoOdsetek;
                    }
                }
                myReader.Close();
                // When every selected transaction yields zero interest, the document is never
                // inserted and nothing is updated.
                if (sumaOdsetek != 0)
                {
                    // Only a positive insert result counts as success. A zero or negative result
                    // just shows an error, and no transaction is updated.
                    int wyniktWystawieniaNoty = MyDok.Insert();
                    if (wyniktWystawieniaNoty > 0)
                    {
                        myCommand.Parameters.Clear();
                        // The name is rewritten after the insert so it can include Numer read from
                        // the saved document, for example "N.Ods.: NO 15". The update reuses the
                        // open connection, with its parameters cleared first.
                        myCommand.CommandText = "update " + Pref + "dokumenty set nazwa = @nazwa where id = @idDok";
                        myCommand.Parameters.AddWithValue("@nazwa", "N.Ods.: " + MyDok["Skrot"] + " " + MyDok["Numer"]);
                        myCommand.Parameters.AddWithValue("@idDok", MyDok["id"]);
                        myCommand.ExecuteNonQuery();
                        // The saved note's id becomes dokid, so only rozrachunki rows of this note
                        // are marked.
                        AktualizujTransakcjeDoKtorychWystawionoNoty(listaZapisanychTransakcji, MyDok["id"].ToString());
                        // The transactions are stamped only after MyDok.Insert succeeds, so they
                        // are not stamped if saving the note fails.
                        foreach (ZapisanaTransakcja zt in listaZapisanychTransakcji)
                            AktualizujDaneTransakcji(parametryNoty, int.Parse(zt.idTransakcjiPierwotnej));
                        MessageBox.Show("Dokument " + MyDok["Skrot"] + " " + MyDok["Numer"] + " został wystawiony.");
                        
                    }
                    else
                    MessageBox.Show("Nie udało się zapisać dokumentu", "Błąd...", MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
                else
                    MessageBox.Show("Suma odsetek dla zaznaczonych transakcji jest równa zero. Dokument nie został wystawiony");
            }
        }
    }

    /// <summary>
    /// For each recorded pair, this writes the original transaction id into transnoty on the row of
    /// this note that has the same idDlaRozliczen. Null values are sent as DBNull. One connection
    /// serves the whole list, and the parameters are cleared on each pass so names do not repeat.
    /// </summary>
    private void AktualizujTransakcjeDoKtorychWystawionoNoty(List<ZapisanaTransakcja> listaZapisanychTransakcji,  string idDok)
    {
        string Pref = "";
        if (ItgWersja >= 770) Pref = "FK.";
        using (SqlConnection myConnection = new SqlConnection(WelvaNex.BazaFKCnnStr))
        {
            using (SqlCommand myCommand = new SqlCommand())
            {
                myConnection.Open();
                myCommand.Connection = myConnection;
                foreach (ZapisanaTransakcja z in listaZapisanychTransakcji)
                {
                    myCommand.Parameters.Clear();
                    myCommand.CommandText = "update " + Pref + "rozrachunki set transnoty = @transnoty where dokid = @dokid and idDlaRozliczen = @idDlaRozliczen";
                    myCommand.Parameters.AddWithValue("@transnoty", (object)z.idTransakcjiPierwotnej ?? DBNull.Value);
                    myCommand.Parameters.AddWithValue("@dokid", (object)idDok ?? DBNull.Value);
                    myCommand.Parameters.AddWithValue("@idDlaRozliczen", (object)z.idDlaRozliczen ?? DBNull.Value);
                    myCommand.ExecuteNonQuery();
                }
                myConnection.Close();
            }
        }
    }

    /// <summary>
    /// Stores the note date and the interest-as-of date on the source transaction. The dates are
    /// passed as typed parameters.
    /// </summary>
    private void AktualizujDaneTransakcji(ParametryNotyOdsetkowej parametryNoty, int IdTransakcji)
    {
        string Pref = "";
        if (ItgWersja >= 770) Pref = "FK.";
        using (SqlConnection myConnection = new SqlConnection(WelvaNex.BazaFKCnnStr))
        {
            using (SqlCommand myCommand = new SqlCommand())
            {
                myConnection.Open();
                myCommand.Connection = myConnection;
                // Each call opens its own connection, so n stamped transactions mean n
                // connections. dataods takes NaDzien and datanoty takes today's date.
                myCommand.CommandText = "update " + Pref + "fk_transakcje set dataods = @dataods, datanoty = @datanoty where id = @id";
                myCommand.Parameters.AddWithValue("@dataods", parametryNoty.NaDzien);
                myCommand.Parameters.AddWithValue("@datanoty", DateTime.Today);
                myCommand.Parameters.AddWithValue("@id", IdTransakcji);
                myCommand.ExecuteNonQuery();
                myConnection.Close();
            }
        }
    }


}




}
