/*
 * Moves bank data both ways: PobierzDaneWyciagu reads a pipe-delimited statement file into the
 * session temp table #sm and then runs a stored procedure on it, while DajDanePlikuPLN and
 * DajDanePlikuWAL turn the rows of one package into the text of a domestic or a foreign-currency
 * transfer file, and ZnajdzPlik picks the dated file name for them. The two sides are linked by a
 * marker: the exporters may append "xxx" + row Id + "xxx" to the last detail line, and the
 * importer reads the number between two "xxx" markers in a statement description back into
 * IdPozycji. All progress and error text goes back through the caller's delegate as a (message,
 * number) pair. DBNord holds its own name prefix, extensions and the settings its two constructors
 * take.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Text;
using System.Data;
using System.Linq;

namespace TalveTec
{
    partial class BankOperator
    {
        internal partial class Multicash852
        {
            /// <summary>
            /// Returns 0 on success, 2 when the file at sPlik does not exist, and 1 when any
            /// exception stops the import; in that last case the delegate gets the error text with
            /// the number 1. Every step runs on one connection because #sm is a session temp table:
            /// it is created first, filled line by line, handed to sp_KONWERTUJ_POZYCJE_WYCIAGOW
            /// and dropped before the connection closes.
            /// </summary>
            public int PobierzDaneWyciagu(Delegate del, int iStatus, int idSystemu)
            {
                int error = 0;
                int plnc = 0;
                int walc = 0;
                int idPozycji = 0;


                // Nothing is opened and no message is sent when the file is missing.
                if (!FileOperator.CzySciezkaIstnieje(sPlik))
                    return 2;

                SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);
                string sSQLCommand = BankOperator.HashSMCreate();

                SqlCommand cmd = null;

                try
                {
                    cnn.Open();

                    // Loads only active account mappings (akt = 1); they turn the account text
                    // found in a statement line into the company account stored with the row.
                    SqlDataAdapter da = new SqlDataAdapter("select * from tbl_MapowanieKont where akt = 1", cnn);
                    DataSet set = new DataSet();
                    da.Fill(set, "Konta");


                    // Runs the command from BankOperator.HashSMCreate; it must run before the
                    // first insert into #sm further down.
                    cmd = new SqlCommand(sSQLCommand, cnn);
                    cmd.ExecuteNonQuery();

                    // Encoding.Default reads the file in the system's ANSI code page.
                    TextReader wejscie = new StreamReader(sPlik, Encoding.Default);
                    string odczytanaLinia = "";
                    string waluta = "PLN";
                    string nrWyc = "";
                    string konto = "";
                    object[] message;

                    while ((odczytanaLinia = wejscie.ReadLine()) != null)
                    {
                        // Carets are turned into double quotes and then every double quote is
                        // removed, as are apostrophes, so none of the three can reach a field.
                        // With no apostrophes left, the account can be put inside quotes in the
                        // DataTable.Select filter below.
                        odczytanaLinia = odczytanaLinia.Replace("^", "\"");
                        odczytanaLinia = odczytanaLinia.Replace("'", "");
                        odczytanaLinia = odczytanaLinia.Replace("\"", "");
                        // Fields are read by position: 0 statement number, 1 date, 2 currency, 5
                        // account, 8 and 9 counterparty, 11 and 10 counterparty account, 12
                        // amount, 14 description. A line with fewer than 15 fields throws, and the
                        // outer catch then ends the whole import.
                        string[] k2Tab = odczytanaLinia.Split("|".ToCharArray());

                        waluta = k2Tab[2];

                        nrWyc = k2Tab[0].Trim();

                        konto = k2Tab[5].Trim();
                        // When no mapping matches, the account text from the file is kept as it
                        // is.
                        DataRow[] rows = set.Tables["Konta"].Select("OdpowiednikTekstowy = '" + konto + "'");
                        if (rows.Length > 0)
                        {
                            konto = Convert.ToString(rows[0]["Konto"]);
                        }
                        rows = null;

                        // The date field gets the century prefix "20". A blank eight-character
                        // field gives "20" plus eight spaces, and the check below skips that line.
                        string dataTransakcji = "20" + k2Tab[1];
                        // The amount stays a string. Its decimal comma becomes a dot, so "123,45"
                        // is sent as "123.45".
                        string kwota = k2Tab[12].Replace(",", ".");
                        kwota = kwota.Trim();
                        string opis = BankOperator.UsunZbedneZnaki(k2Tab[14]);
                        opis = opis.Trim();
                        // Each pass turns a run of n spaces into ceil(n/2). Eight spaces become 4,
                        // then 2, then 1, so six passes bring any run of up to 64 spaces down to
                        // one.
                        opis = opis.Replace("  ", " ");
                        opis = opis.Replace("  ", " ");
                        opis = opis.Replace("  ", " ");
                        opis = opis.Replace("  ", " ");
                        opis = opis.Replace("  ", " ");
                        opis = opis.Replace("  ", " ");
                        string kontrahent = BankOperator.UsunZbedneZnaki(k2Tab[8]) + BankOperator.UsunZbedneZnaki(k2Tab[9]);
                        kontrahent = kontrahent.Trim();
                        // Five passes here bring runs of up to 32 spaces down to one.
                        kontrahent = kontrahent.Replace("  ", " ");
                        kontrahent = kontrahent.Replace("  ", " ");
                        kontrahent = kontrahent.Replace("  ", " ");
                        kontrahent = kontrahent.Replace("  ", " ");
                        kontrahent = kontrahent.Replace("  ", " ");

                        // The counterparty account is field 11 followed by field 10.
                        string konkont = k2Tab[11].Trim() + k2Tab[10].Trim();

                        idPozycji = 0;
                        // The marker is only recognised after the first character, because IndexOf
                        // > 0 does not count a match at position 0. For "Payment xxx123xxx", j
                        // points just past the first marker, z is the start of the second one,
                        // IdPozycji becomes 123 and the description is cut to "Payment ".
                        if (opis.ToLower().IndexOf("xxx") > 0)
                        {
                            int j = opis.ToLower().IndexOf("xxx") + 3;
                            int z = opis.ToLower().IndexOf("xxx", j);
                            if (z > j)
                            {
                                // Spaces inside the number are removed before conversion. Text
                                // that is not a number gives IdPozycji 0, but the description is
                                // still cut at the first marker.
                                string sIdPozycji = opis.Substring(j, z - j);
                                try
                                {
                                    idPozycji = Convert.ToInt32(sIdPozycji.Replace(" ", ""));
                                }
                                catch
                                {
                                    idPozycji = 0;
                                }
                                opis = opis.Substring(0, (j - 3));
                            }
                        }

                        // Lines with a blank date are not inserted. They are still counted below
                        // under their currency.
                        if (dataTransakcji != "20        ")
                        {
                            sSQLCommand = "insert into #sm (IdSystemu, Kwota,Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy) values ("
                                + "@IdSystemu,"
                                + "@Kwota,"
                                + "@Kontrahent,"
                                + "@Szczegol,"
                                + "@Waluta,"
                                + "@KontoKontrahenta,"
                                + "@IdPozycji,"
                                + "@DataWyc,"
                                + "@NrWyc,"
                                + "@KontoFirmy"
                                + ")";
                            cmd.CommandText = sSQLCommand;
                            // The same command object is reused for each line, so the parameters
                            // from the last line are cleared first.
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@IdSystemu", idSystemu);
                            cmd.Parameters.AddWithValue("@Kwota", kwota);
                            cmd.Parameters.AddWithValue("@Kontrahent", BankOperator.MySubstring(kontrahent, 0, 200));
                            cmd.Parameters.AddWithValue("@Szczegol", BankOperator.MySubstring(opis, 0, 200));
                            cmd.Parameters.AddWithValue("@Waluta", waluta);
                            cmd.Parameters.AddWithValue("@KontoKontrahenta", konkont);
                            cmd.Parameters.AddWithValue("@IdPozycji", idPozycji);
                            cmd.Parameters.AddWithValue("@DataWyc", dataTransakcji);
                            // An empty statement number is stored as "0".
                            cmd.Parameters.AddWithValue("@NrWyc", nrWyc == "" ? "0" : nrWyc);
                            cmd.Parameters.AddWithValue("@KontoFirmy", konto);
                            cmd.ExecuteNonQuery();
                        }
                        else
                        {
                            message = new object[2] { "W pliku znaleziono pozycję z nieprawidłową datą - pozycja została pominięta", 2 };
                            del.Method.Invoke(del.Target, message);
                        }
                        // Any currency code other than exactly "PLN" counts as foreign.
                        if (waluta == "PLN")
                            plnc++;
                        else
                            walc++;
                    }

                    message = new object[2] { "W pliku znaleziono " + plnc.ToString() + " pozycji w PLN", 2 };
                    del.Method.Invoke(del.Target, message);

                    // The message array is reused and only its text is replaced, so the number 2
                    // stays.
                    message[0] = "W pliku znaleziono " + walc.ToString() + " pozycji w walucie";
                    del.Method.Invoke(del.Target, message);

                    cmd.Parameters.Clear();
                    // The stored procedure gets the current user's Id and iStatus and uses the
                    // longer _iCmd_TimeOut. It has to run while #sm still exists.
                    sSQLCommand = "exec sp_KONWERTUJ_POZYCJE_WYCIAGOW " + DaneUsera.Id.ToString() + "," + iStatus.ToString();
                    cmd.CommandText = sSQLCommand;
                    cmd.CommandTimeout = _iCmd_TimeOut;
                    cmd.ExecuteNonQuery();

                    // The table is dropped only on the success path. After a failure it ends when
                    // the connection closes in finally.
                    sSQLCommand = "drop table #sm";
                    cmd.CommandText = sSQLCommand;
                    cmd.ExecuteNonQuery();

                    wejscie.Close();
                    da.Dispose();
                    set.Dispose();


                }
                catch (Exception ex)
                {
                    // Number 1 marks an error message, unlike the 2 used for information above.
                    object[] message = new object[2] { "Wystąpił błąd: " + ex.Message + " wczytywanie pliku zostało przerwane!", 1 };
                    del.Method.Invoke(del.Target, message);
                    error = 1;
                }
                finally
                {
                    if (cmd != null)
                        cmd.Dispose();
                    // Closing here also ends the session, and with it #sm.
                    cnn.Close();
                    cnn.Dispose();
                }

                return error;
            }

            /// <summary>
            /// Builds the prefix sFileName + today's "yyyy_MM_dd_" inside sKatalog and asks
            /// FileOperator.FindFirstFreeFile for a file name with it. "PLN" takes sFileExtPLN, and
            /// any other code, including the "USD" passed by DajDanePlikuWAL, takes sFileExtWAL.
            /// </summary>
            public string ZnajdzPlik(string sWaluta)
            {
                string sPlik = "";
                string sData = sFileName + DateTime.Now.ToString("yyyy_MM_dd_");

                if (sWaluta == "PLN")
                    sPlik = FileOperator.FindFirstFreeFile(sKatalog + "\\" + sData, sFileExtPLN);
                else
                    sPlik = FileOperator.FindFirstFreeFile(sKatalog + "\\" + sData, sFileExtWAL);


                return sPlik;
            }

            /// <summary>
            /// Writes one comma-separated record per row returned for package lIdPaczki, each
            /// ending in CRLF, and returns all of the text as the only element of the array. The
            /// caller's open connection is used for the query.
            /// </summary>
            public string[] DajDanePlikuPLN(ref SqlConnection cnn)
            {
                string linia = "";
                string cudzyslow = "\"";

                SqlDataAdapter aSQLDataAdapter = new SqlDataAdapter();
                BankOperator.UstawZapytanieDa(ref aSQLDataAdapter, lIdPaczki);
                aSQLDataAdapter.SelectCommand.Connection = cnn;

                DataSet aDataSet = new DataSet();
                aSQLDataAdapter.Fill(aDataSet);
                string sNrDekretu = "";
                string sNIP = "";
                string sKwotaVAT = "";



                foreach (DataRow row in aDataSet.Tables[0].Rows)
                {
                    // A bit column converts to "True" or "False", so after ToLower "true" selects
                    // the split-payment layout below.
                    string sTransakcja = Convert.ToString(row["CzySP"])?.ToLower();

                    sKwotaVAT = "0";
                    if (row["VAT"] != System.DBNull.Value)
                    {
                        // 0.5 rounds to 0.50. Because of the "#" places it is written with no
                        // leading digit, as ",50" or ".50" depending on the culture, and the
                        // Replace gives ",50" either way.
                        sKwotaVAT = Math.Round( Convert.ToDouble(row["VAT"]), 2).ToString("##########.00")?.Replace(".", ",") ?? "0";
                    }
                    sNIP = Convert.ToString(row["NIP"])?.Replace("-", "") ?? "";

                    // Pipes become slashes because "|" separates subfields in the record; square
                    // brackets are removed. An empty invoice number falls back to Szczegol1
                    // through MySubstring(…, 0, 35).
                    sNrDekretu = Convert.ToString(row["NrFaktury"])?.ToString()?.Replace("|", "/").Replace("[", "").Replace("]", "") ?? "";
                    if (sNrDekretu == "")
                        sNrDekretu = BankOperator.MySubstring(Convert.ToString(row["Szczegol1"]), 0, 35);

                    // Spaces and every "PL" in the counterparty account are removed, so "PL61 1090
                    // …" becomes digits only.
                    string sKontoKnt = Convert.ToString(row["KontoKontrahent"]).Replace(" ", "");
                    sKontoKnt = sKontoKnt.Replace("PL", "");


                    linia += "110,";
                    DateTime date = Convert.ToDateTime(row["Termin"]);
                    linia += date.ToString("yyyyMMdd") + ",";
                    // The amount is written in grosz, e.g. 12.34 becomes 1234, rounded to whole
                    // grosz.
                    double kw = Math.Round(Convert.ToDouble(row["Kwota"]) * 100);
                    linia += Convert.ToString(kw) + ",";
                    // The fourth field is whatever MySubstring(KontoFirma, 2, 8) returns from the
                    // company account.
                    linia += BankOperator.MySubstring(Convert.ToString(row["KontoFirma"]), 2, 8) + ",";
                    linia += "0,";

                    //Zleceniodawca
                    linia += cudzyslow + Convert.ToString(row["KontoFirma"]) + cudzyslow + ",";
                    linia += cudzyslow + sKontoKnt + cudzyslow + ",";
                    linia += cudzyslow + Convert.ToString(row["Firma1"]) + "|";
                    linia += Convert.ToString(row["BankFirma"]) + "|";
                    linia += Convert.ToString(row["Firma3"]) + "|";
                    linia += Convert.ToString(row["Firma4"]) + cudzyslow +",";

                    //Odbiorca
                    linia += cudzyslow + BankOperator.MySubstring(Convert.ToString(row["Kontrahent1"]), 0, 35) + "|";
                    linia += BankOperator.MySubstring(Convert.ToString(row["Kontrahent2"]), 0, 35) + "|";
                    linia += BankOperator.MySubstring(Convert.ToString(row["Kontrahent3"]), 0, 35) + "|";
                    linia += BankOperator.MySubstring(Convert.ToString(row["Kontrahent4"]), 0, 35) + cudzyslow + ",";

                    linia += "0,";

                    // For an account longer than 10 characters, the eight characters at positions
                    // 2 to 9 go into this field; shorter accounts are written whole.
                    if (sKontoKnt.Length > 10)
                        linia += sKontoKnt.Substring(2, 8) + ",";
                    else
                        linia += sKontoKnt + ",";


                    //jeżeli spec. sklad to inne tytuly
                    if (sTransakcja == "true")
                    {
                        // The INI key PrzecinekVAT chooses the decimal separator of the VAT
                        // amount: "1" keeps a comma and any other value uses a dot.
                        if (WelvaNex.CzytajINI("PrzecinekVAT") == "1")
                            sKwotaVAT = sKwotaVAT.Replace(".", ",");
                        else
                            sKwotaVAT = sKwotaVAT.Replace(",", ".");


                        linia += cudzyslow;
                        linia += "/VAT/" + sKwotaVAT;
                        linia += "/IDC/" + sNIP;

                        if (sNrDekretu == "")
                            sNrDekretu = BankOperator.MySubstring(Convert.ToString(row["Szczegol1"]), 0, 35);

                        // When bit 64 of status is set, the invoice number is replaced by the
                        // month "yyyy-MM" of the matching document date in fk.dokumenty.
                        // Apostrophes are doubled so the name stays one string literal. If that
                        // lookup or conversion fails, the month of Termin is used.
                        if ((Convert.ToInt16(row["status"]) & 64) == 64)
                        {
                            string sQuery = "";

                            try
                            {
                                sQuery = WelvaNex.DajWartosc("select top 1 datadok from fk.dokumenty where nazwa like '" + sNrDekretu.Replace("'", "''") + "'", WelvaNex.BazaFKCnnStr);

                                sNrDekretu = Convert.ToDateTime(sQuery).ToString("yyyy-MM").ToString();
                            }
                            catch
                            {
                                sNrDekretu = ((DateTime)row["termin"]).ToString("yyyy-MM").ToString();
                            }
                        }

                        // Limited to 33 characters through MySubstring before WytnijWNawiasach is
                        // applied.
                        sNrDekretu = WelvaNex.WytnijWNawiasach(BankOperator.MySubstring(sNrDekretu, 0, 33));
                        linia += "/INV/" + sNrDekretu + "|";

                        linia += "/TXT/" + BankOperator.MySubstring(Convert.ToString(row["Szczegol1"]), 0, 35) + " ";
                        linia += BankOperator.MySubstring(Convert.ToString(row["Szczegol2"]), 0, 35) + " ";
                        linia += BankOperator.MySubstring(Convert.ToString(row["Szczegol3"]), 0, 35) + " ";
                        // The Szczegol4 part is shortened so that text and marker fit in 35
                        // characters. For Id 1234 the marker "xxx1234xxx" has 10 characters, which
                        // leaves 25 for Szczegol4.
                        int i = ("xxx" + Convert.ToString(row["Id"]) + "xxx").Length;
                        // Only rows whose xxx column reads "0" get the marker that
                        // PobierzDaneWyciagu later reads back from the statement.
                        if (Convert.ToString(row["xxx"]) == "0")
                            linia += BankOperator.MySubstring(Convert.ToString(row["Szczegol4"]), 0, 35 - i) + "xxx" + Convert.ToString(row["Id"]) + "xxx" + "|";
                        else
                            linia += BankOperator.MySubstring(Convert.ToString(row["Szczegol4"]), 0, 35) + "|";
                        linia += cudzyslow + ",";
                    }
                    else
                    {
                        // In this plain layout the detail lines are not shortened.
                        linia += cudzyslow + Convert.ToString(row["Szczegol1"]) + "|";
                        linia += Convert.ToString(row["Szczegol2"]) + "|";
                        linia += Convert.ToString(row["Szczegol3"]) + "|";
                        if (Convert.ToString(row["xxx"]) == "0")
                            linia += Convert.ToString(row["Szczegol4"]) + "xxx" + Convert.ToString(row["Id"]) + "xxx" + cudzyslow + ",";
                        else
                            linia += Convert.ToString(row["Szczegol4"]) + cudzyslow + ",";
                    }


                    // Two empty quoted fields follow the title.
                    linia += cudzyslow + cudzyslow + ",";

                    linia += cudzyslow + cudzyslow + ",";

                    linia += cudzyslow;
                    // The last field is "53" for split-payment rows and "51" for all others.
                    if (sTransakcja == "true")
                    {
                        linia += "53" + cudzyslow + "\r\n";
                    }
                    else
                    {
                        linia += "51" + cudzyslow + "\r\n";
                    }
                }
                aDataSet.Dispose();
                aSQLDataAdapter.Dispose();
                // Only the final CRLF is removed. With no rows the result is a single empty
                // string.
                if (linia.Length >= 2) linia = linia.Substring(0, linia.Length - 2);
                return new string[1] { linia };
            }



            /// <summary>
            /// Builds a tagged foreign-transfer text for package lIdPaczki: one header taken from
            /// the first row, then a :20: to :71A: block for each row. Every line starts with CRLF,
            /// so the text begins with a line break and has no final one.
            /// </summary>
            public string[] DajDanePlikuWAL(ref SqlConnection cnn)
            {
                string linia = "";
                int counter = 0;
                string enter = "\r\n";
                bool first = true;
                double total = 0.00;
                int howMany = 0;
                string alfaFN = "";

                // The header field :07: carries the dated foreign-currency file name; the
                // IndexOf/Substring keeps only the part from the prefix on, without the directory.
                // If the prefix is not found, IndexOf gives -1 and Substring throws.
                alfaFN = ZnajdzPlik("USD");// przypisanie alfaFN NrPlikuWalutowego
                int i = alfaFN.IndexOf(sFileName + DateTime.Now.ToString("yyyy_MM_dd_"));
                alfaFN = alfaFN.Substring(i);

                SqlDataAdapter aSQLDataAdapter = new SqlDataAdapter();
                BankOperator.UstawZapytanieDa(ref aSQLDataAdapter, lIdPaczki);
                aSQLDataAdapter.SelectCommand.Connection = cnn;
                DataSet aDataSet = new DataSet();
                aSQLDataAdapter.Fill(aDataSet);
                // A first pass adds up all amounts and counts the rows, because the header written
                // with the first row needs both.
                foreach (DataRow rows in aDataSet.Tables[0].Rows)
                {
                    //Suma wszystkich kwot: - przechowywana w wartości: total

                    howMany++;
                    total += Convert.ToDouble(rows["Kwota"]);

                }
                foreach (DataRow row in aDataSet.Tables[0].Rows)
                {
                    counter++;
                    string konto = Convert.ToString(row["KontoKontrahent"]);
                    string swiftkost = "";

                    // The default transfer cost comes from the banking system linked to the row's
                    // IdSystemBankowy through tbl_mapowanieKont. A failure shows a message box and
                    // leaves the cost empty.
                    SqlConnection cns = new SqlConnection(WelvaNex.CurrCnnStr);
                    SqlCommand cmd = new SqlCommand("select w.KosztPrzelewu from tbl_WybraneSystemy w inner join tbl_mapowanieKont m on w.id = m.idSystem" +
                                                    "  where m.id = @id", cns);
                    cmd.Parameters.AddWithValue("@id", row["IdSystemBankowy"]);
                    try
                    {
                        cns.Open();
                        swiftkost = Convert.ToString(cmd.ExecuteScalar());
                    }
                    catch
                    {
                        MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!");
                    }
                    finally
                    {
                        cns.Close();
                        cns.Dispose();
                        cmd.Dispose();
                    }

                    aSQLDataAdapter = new SqlDataAdapter("Select * from tbl_Pozycje", WelvaNex.CurrCnnStr);

                    try
                    {
                        cns = new SqlConnection(WelvaNex.CurrCnnStr);
                        // A non-empty KosztPrzelewu stored on the position itself overrides the
                        // system default. Errors in this lookup are silently ignored.
                        cmd = new SqlCommand("select KosztPrzelewu from tbl_Pozycje w where w.id = @id", cns);
                        cmd.Parameters.AddWithValue("@id", row["Id"]);

                        try
                        {
                            cns.Open();
                            if (cmd.ExecuteScalar() != null)
                                if (cmd.ExecuteScalar().ToString() != "")
                                    swiftkost = Convert.ToString(cmd.ExecuteScalar());
                        }
                        catch
                        {
                        }
                        finally
                        {
                            cns.Close();
                            cns.Dispose();
                            cmd.Dispose();
                        }
                        aSQLDataAdapter.Dispose();

                    }
                    catch
                    {
                        MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!");
                    }
                    finally
                    {
                        aSQLDataAdapter.Dispose();
                    }

                    // The header is written only once, with the data of the first row.
                    if (first)
                    {
                        first = false;
                        linia += enter + ":01:" + DateTime.Now.ToString("yyyyMMdd");
                        // Convert.ToString of the double total may use a comma, which is replaced
                        // so the sum always has a dot.
                        linia += enter + ":02:" + Convert.ToString(total).Replace(",", ".");
                        linia += enter + ":03:" + Convert.ToString(howMany);
                        string ewent = "";
                        // :04: uses the company SWIFT code, or MySubstring(KontoFirma, 2, 8) when
                        // it is empty. If that is empty too, it uses eleven "x" characters.
                        if (Convert.ToString(row["SWIFTFirma"]) == "")
                            ewent = BankOperator.MySubstring(Convert.ToString(row["KontoFirma"]), 2, 8);
                        else
                            ewent = Convert.ToString(row["SWIFTFirma"]);
                        if (ewent == "") ewent = "xxxxxxxxxxx";
                        linia += enter + ":04:" + ewent;
                        linia += enter + ":05:" + BankOperator.conwert26(Convert.ToString(row["Firma1"]));
                        linia += enter + BankOperator.conwert26(Convert.ToString(row["Firma2"]));
                        linia += enter + BankOperator.conwert26(Convert.ToString(row["Firma3"]));
                        linia += enter + BankOperator.conwert26(Convert.ToString(row["Firma4"]));
                        // This header line ends with a bare "\n" before the CRLF that starts the
                        // next field.
                        linia += enter + ":07:" + BankOperator.conwert26(alfaFN).ToUpper() + "\n";
                    }

                    // Every :20: line holds the same value: today's date followed by eight zeros.
                    linia += enter + ":20:" + DateTime.Now.ToString("yyyyMMdd") + "00000000";

                    //Data wymaganego wykonania:Waluta: Kwota transferuw formacie RRMMDD dla::32A:
                    DateTime date = Convert.ToDateTime(row["Termin"]);

                    // :32A: joins the execution date as yyMMdd, the currency in upper case and the
                    // amount with a dot, e.g. EUR with 1500,5 gives "EUR1500.5" after the date.
                    linia += enter + ":32A:" + date.ToString("yyMMdd");
                    linia += Convert.ToString(row["Waluta"]).ToUpper();
                    linia += Convert.ToString(row["Kwota"]).Replace(",", ".");

                    //Pole './Zleceniodawca/Nazwa zleceniodawcyAdres zleceniodawcy'
                    linia += enter + ":50:" + Convert.ToString(row["Firma1"]);
                    linia += enter + Convert.ToString(row["Firma2"]);
                    linia += enter + Convert.ToString(row["Firma3"]);
                    linia += enter + Convert.ToString(row["Firma4"]);

                    //Rachunek zleceniodawcy + kod SWIFT jego banku dla::52A:
                    linia += enter + ":52A:/A/" + Convert.ToString(row["KontoFirma"]);
                    linia += enter + Convert.ToString(row["SWIFTFirma"]);

                    // When the counterparty has no SWIFT code, :57A: is filled with 11 spaces.
                    if (Convert.ToString(row["SWIFTKontrahent"]) == "") linia += enter + ":57A:           "; else linia += enter + ":57A:" + Convert.ToString(row["SWIFTKontrahent"]);

                    //Pole ‘Rachunek beneficjenta’:59:
                    linia += enter + ":59:" + konto;

                    //Pole ‘Nazwa i adres beneficjenta’:59:
                    linia += enter + BankOperator.conwert26(Convert.ToString(row["Kontrahent1"])).ToUpper();
                    linia += enter + BankOperator.conwert26(Convert.ToString(row["Kontrahent2"])).ToUpper();
                    linia += enter + BankOperator.conwert26(Convert.ToString(row["Kontrahent3"])).ToUpper();
                    linia += enter + BankOperator.conwert26(Convert.ToString(row["Kontrahent4"])).ToUpper();

                    //Pole ‘Informacja dodatkowa/korekta’:70:
                    linia += enter + ":70:" + BankOperator.conwert26(Convert.ToString(row["Szczegol1"])).ToUpper();
                    linia += enter + BankOperator.conwert26(Convert.ToString(row["Szczegol2"])).ToUpper();
                    linia += enter + BankOperator.conwert26(Convert.ToString(row["Szczegol3"])).ToUpper();
                    // The same xxx column rule as in the domestic file adds the Id marker after
                    // Szczegol4.
                    if (Convert.ToString(row["xxx"]) == "0")
                        linia += enter + BankOperator.conwert26(Convert.ToString(row["Szczegol4"])).ToUpper() + "xxx" + Convert.ToString(row["Id"]) + "xxx";
                    else
                        linia += enter + BankOperator.conwert26(Convert.ToString(row["Szczegol4"])).ToUpper();

                    //Pole ‘Koszt przelewu’:71A:
                    linia += enter + ":71A:" + swiftkost;

                }
                aDataSet.Dispose();
                aSQLDataAdapter.Dispose();
                return new string[1] { linia };
            }




        }

        internal partial class DBNord
        {
            /// <summary>
            /// Prefix of the dated file names.
            /// </summary>
            private const string sFileName = "DN";
            /// <summary>
            /// Extension for PLN transfer files.
            /// </summary>
            private const string sFileExtPLN = "pli";
            /// <summary>
            /// Extension for foreign-currency transfer files.
            /// </summary>
            private const string sFileExtWAL = "pla";
            private string sKatalog = "";
            private string sWaluta = "";
            private long lIdPaczki = 0;
            private string sPlik = "";

            /// <summary>
            /// Setup for building transfer files: target directory, currency and the package to
            /// export. sPlik stays empty.
            /// </summary>
            public DBNord(string Katalog, string Waluta, long IdPaczki)
            {
                sKatalog = Katalog;
                sWaluta = Waluta;
                lIdPaczki = IdPaczki;
            }

            /// <summary>
            /// Setup for reading a statement: only the file path is set, and directory, currency
            /// and package stay at their defaults.
            /// </summary>
            public DBNord(string splik)
            {
                sPlik = splik;
            }





        }
    }
}
