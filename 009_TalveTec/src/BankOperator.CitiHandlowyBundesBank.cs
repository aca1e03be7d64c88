/*
 * Turns the payment rows of one batch into the text of bank import files for three bank classes.
 * Citi Handlowy gets a quoted, comma-separated domestic (PLN) record per row and a colon-tagged
 * foreign (WAL) layout. The Bundesbank class builds a SEPA pain.008 direct-debit XML document, and
 * both German classes have a PLN variant that emits only line breaks. Each generator lets
 * UstawZapytanieDa prepare a SqlDataAdapter with the instance's lIdPaczki, attaches the caller's
 * connection, fills a DataSet and walks Tables[0]. It returns the result as a one-element string
 * array; the SEPA generator can also return null. ZnajdzPlik builds a file path from the instance
 * directory, a dated prefix and an extension, and the WAL/XML generators call it only to put the
 * file name into the output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.IO;
using System.Security;
using System.Data.OleDb;
using System.Xml;
using Newtonsoft.Json;


namespace TalveTec
{
    partial class BankOperator
    {
        internal partial class CitiHandlowy
        {
            /// <summary>
            /// Picks the output path: the prefix is sFileName plus today's date as yyyy_MM_dd_,
            /// joined to sKatalog with a backslash. FileOperator.FindFirstFreeFile is then given
            /// that prefix and the PLN extension when the argument is exactly "PLN", or the WAL
            /// extension for any other currency code. The parameter shadows any field of the same
            /// name, so the argument alone picks the extension.
            /// </summary>
            public string ZnajdzPlik(string sWaluta)
            {

                string Plik = "";
                string FilePrefix = sFileName + System.DateTime.Now.ToString("yyyy_MM_dd_");
                if (sWaluta == "PLN")
                    Plik = FileOperator.FindFirstFreeFile((sKatalog + @"\") + FilePrefix, sFileExtPLN);
                else
                    Plik = FileOperator.FindFirstFreeFile((sKatalog + @"\") + FilePrefix, sFileExtWAL);
                return Plik;

            }

            /// <summary>
            /// Builds one comma-separated line per row, ending in CRLF, with text fields wrapped in
            /// double quotes and sub-fields separated by "|". The connection is passed by reference
            /// but only assigned to the adapter's select command, so the caller must open it and
            /// must close it afterwards.
            /// </summary>
            public string[] DajDanePlikuPLN(ref System.Data.SqlClient.SqlConnection cnn)
            {

                // Generuje plik z informacjami do zaimportowania do oprogramowaniu banku
                string sRet = "";
                // Double-quote character used to open and close every quoted field of the record.
                string sPis = "\"";

                SqlDataAdapter da = new SqlDataAdapter();
                // UstawZapytanieDa sets up the select command; the connection is attached only
                // afterwards, so Fill runs on the caller's connection.
                UstawZapytanieDa(ref da, lIdPaczki);

                da.SelectCommand.Connection = cnn;
                DataSet dsPaczka = new DataSet();
                da.Fill(dsPaczka);


                foreach (DataRow drPaczka in dsPaczka.Tables[0].Rows)
                {
                    // A bool column converts to "True" or "False", so lowercasing lets the later
                    // comparisons with "true" select the split-payment layout; DBNull becomes ""
                    // and takes the ordinary layout.
                    string CzySP = Convert.ToString(drPaczka["CzySP"])?.ToLower();
                    string VAT = "0";
                    if (drPaczka["VAT"] != DBNull.Value)
                    {
                        // VAT is rounded to two places, formatted under the current culture and
                        // forced to a comma separator. Example: 23.456 becomes 23.46 and then
                        // "23,46". The separator may be switched back to a dot later, in the
                        // split-payment branch.
                        VAT = Math.Round(Convert.ToDouble(drPaczka["VAT"]), 2).ToString("##########.00")?.Replace(".", ",") ?? "0";
                    }
                    string NIPKontrahent = Convert.ToString(drPaczka["NIP"])?.Replace("-", "") ?? "";
                    // The invoice number is written inside a "|"-separated title, so any "|" is
                    // replaced by "/" and square brackets are removed to keep the sub-field
                    // boundaries intact.
                    string NrFaktury = Convert.ToString(drPaczka["NrFaktury"])?.ToString()?.Replace("|", "/").Replace("[", "").Replace("]", "") ?? "";
                    // An empty invoice number falls back to the first 35 characters of Szczegol1,
                    // as cut by MySubstring.
                    if (NrFaktury == "") NrFaktury = MySubstring(Convert.ToString(drPaczka["Szczegol1"]), 0, 35);
                    // Spaces are removed so that the later length test and the slice at index 2
                    // work on the bare account digits.
                    string KontoKontrahent = Convert.ToString(drPaczka["KontoKontrahent"]).Replace(" ", "");

                    // Each record starts with the fixed value 110; the record type is the last
                    // field, 51 or 81.
                    sRet = sRet + "110,";
                    DateTime dt = Convert.ToDateTime(drPaczka["Termin"]);
                    sRet = sRet + dt.ToString("yyyyMMdd") + ",";
                    // The amount is written in hundredths as a whole number. Example: Kwota
                    // 1234.56 times 100 gives 123456 after rounding, written as "123456".
                    double d = Math.Round(Convert.ToDouble(drPaczka["Kwota"]) * 100);
                    sRet = sRet + Convert.ToString(d) + ",";
                    // Part of the company account, cut by MySubstring at offset 2 with length 8,
                    // the same slice later taken from the counterparty account.
                    sRet = sRet + MySubstring(Convert.ToString(drPaczka["KontoFirma"]), 2, 8) + ",";
                    sRet = sRet + "0,";

                    // nadawca
                    sRet = sRet + sPis + Convert.ToString(drPaczka["KontoFirma"]) + sPis + ",";
                    // The counterparty account, with its spaces already stripped, goes into the
                    // second quoted account field.
                    sRet = sRet + sPis + KontoKontrahent + sPis + ",";

                    // Sender block: Firma1, BankFirma, Firma3 and Firma4 joined by "|" inside a
                    // single quoted field.
                    sRet = sRet + sPis + Convert.ToString(drPaczka["Firma1"]) + "|";
                    sRet = sRet + Convert.ToString(drPaczka["BankFirma"]) + "|";
                    sRet = sRet + Convert.ToString(drPaczka["Firma3"]) + "|";
                    sRet = sRet + Convert.ToString(drPaczka["Firma4"]) + sPis + ",";
                    // odbiorca
                    sRet = sRet + sPis + Convert.ToString(drPaczka["Kontrahent1"]) + "|";
                    sRet = sRet + Convert.ToString(drPaczka["Kontrahent3"]) + "|";
                    sRet = sRet + Convert.ToString(drPaczka["Kontrahent4"]) + "|";
                    // The recipient block ends with a "|" before its closing quote, so it holds
                    // Kontrahent1, Kontrahent3 and Kontrahent4 followed by an empty fourth part.
                    sRet = sRet + sPis + ",";
                    sRet = sRet + "0,";
                    // Accounts longer than 10 characters contribute characters 2 to 9. Example:
                    // "12345678901234" gives "34567890". Shorter accounts are written whole, which
                    // also keeps Substring from throwing.
                    if (KontoKontrahent.Length > 10)
                        sRet = sRet + KontoKontrahent.Substring(2, 8) + ",";
                    else
                        sRet = sRet + KontoKontrahent + ",";

                    // tytul
                    if (CzySP == "true")
                    {
                        // dołączamy wyliczone wartości wyżej
                        if (WelvaNex.CzytajINI("PrzecinekVAT") == "1") VAT = VAT.Replace(".", ","); else VAT = VAT.Replace(",", ".");
                        // Split-payment title: VAT, the counterparty NIP without dashes and the
                        // invoice number separated by "|", then the four detail lines separated by
                        // spaces. The PrzecinekVAT setting "1" keeps the comma in VAT; any other
                        // value turns it into a dot.
                        sRet = sRet + sPis;
                        sRet = sRet + VAT + "|";
                        sRet = sRet + NIPKontrahent + "|";
                        sRet = sRet + NrFaktury + "|";
                        sRet = sRet + MySubstring(Convert.ToString(drPaczka["Szczegol1"]), 0, 35) + " ";
                        sRet = sRet + MySubstring(Convert.ToString(drPaczka["Szczegol2"]), 0, 35) + " ";
                        sRet = sRet + MySubstring(Convert.ToString(drPaczka["Szczegol3"]), 0, 35) + " ";
                        // Length of the marker "xxx" + Id + "xxx". When the xxx column is "0",
                        // Szczegol4 is cut shorter by this length so that line plus marker stays
                        // within 35 characters. Example: Id 57 gives the 8-character marker
                        // "xxx57xxx", so Szczegol4 keeps at most 27 characters.
                        int ile_znakow = ("xxx" + Convert.ToString(drPaczka["Id"]) + "xxx").Length;
                        if (Convert.ToString(drPaczka["xxx"]) == "0")
                            sRet = sRet + MySubstring(Convert.ToString(drPaczka["Szczegol4"]), 0, 35 - ile_znakow) + "xxx" + Convert.ToString(drPaczka["Id"]) + "xxx";
                        else
                            sRet = sRet + MySubstring(Convert.ToString(drPaczka["Szczegol4"]), 0, 35);
                        sRet = sRet + sPis + ",";
                    }
                    else
                    {
                        // Ordinary title: four detail lines of at most 35 characters each,
                        // separated by "|" in a single quoted field, with the same Id marker rule
                        // on the fourth line.
                        sRet = sRet + sPis + MySubstring(Convert.ToString(drPaczka["Szczegol1"]), 0, 35) + "|";
                        sRet = sRet + MySubstring(Convert.ToString(drPaczka["Szczegol2"]), 0, 35) + "|";
                        sRet = sRet + MySubstring(Convert.ToString(drPaczka["Szczegol3"]), 0, 35) + "|";
                        int ile_znakow = ("xxx" + Convert.ToString(drPaczka["Id"]) + "xxx").Length;
                        if (Convert.ToString(drPaczka["xxx"]) == "0")
                            sRet = sRet + MySubstring(Convert.ToString(drPaczka["Szczegol4"]), 0, 35 - ile_znakow) + "xxx" + Convert.ToString(drPaczka["Id"]) + "xxx" + sPis + ",";
                        else
                            sRet = sRet + MySubstring(Convert.ToString(drPaczka["Szczegol4"]), 0, 35) + sPis + ",";
                    }



                    // Two empty quoted fields follow the title in every record.
                    sRet = sRet + sPis + sPis + ",";
                    sRet = sRet + sPis + sPis + ",";
                    // The quoted record-type code is 81 for split payment and 51 otherwise,
                    // followed by one more empty quoted field and CRLF.
                    if (CzySP == "true")
                    {
                        sRet = sRet + sPis + "81" + sPis + "," + sPis + sPis + "\r\n";
                    }
                    else
                    {
                        sRet = sRet + sPis + "51" + sPis + "," + sPis + sPis + "\r\n";
                    }
                }
                // Removes the CRLF after the last record, so the text has no trailing line break.
                // With no rows the text stays empty and is returned as is.
                if (sRet.Length > 2)
                    sRet = sRet.Substring(0, sRet.Length - 2);

                dsPaczka.Dispose();
                da.Dispose();
                return new string[] { sRet };



            }


            /// <summary>
            /// Builds the foreign-currency text as colon-tagged lines. A header is written once,
            /// ahead of the first row, and each row then adds its own block of tags. Every line,
            /// including the first, is preceded by CRLF, so the result begins with a line break.
            /// </summary>
            public string[] DajDanePlikuWAL(ref System.Data.SqlClient.SqlConnection cnn)
            {

                // Generuje plik WAL

                string sRet = "";
                // Counts processed rows but is not read afterwards.
                int count = 0;
                string crlf = "\r\n";
                Boolean PierwszyWiersz = true;
                double sumaKwot = 0;
                int liczbapozycji = 0;
                string Plik = "";

                // A free file name is fetched with "USD" only to get the foreign extension; the
                // name is written into header tag :07:.
                Plik = ZnajdzPlik("USD");
                // Locates the dated prefix inside the full path and keeps the text from there on,
                // which drops the directory part of the path.
                int pos = Plik.IndexOf(sFileName + System.DateTime.Now.ToString("yyyy_MM_dd_"));
                Plik = Plik.Substring(pos);

                SqlDataAdapter da = new SqlDataAdapter();
                UstawZapytanieDa(ref da, lIdPaczki);
                da.SelectCommand.Connection = cnn;
                DataSet dsPaczka = new DataSet();
                da.Fill(dsPaczka);

                // First pass over the rows: the header tags :02: and :03: need the batch total and
                // the row count before any row block is written.
                foreach (DataRow drPaczka in dsPaczka.Tables[0].Rows)
                {
                    liczbapozycji++;
                    sumaKwot += Convert.ToDouble(drPaczka["Kwota"]);
                }

                foreach (DataRow drPaczka in dsPaczka.Tables[0].Rows)
                {
                    count++;
                    // koszt przelewu - w pierwszej kolejności z ustawień systemu bankowego
                    string KosztPrzelewu = "";
                    // The base transfer cost comes from the settings of the bank system mapped
                    // through tbl_mapowanieKont for this row's IdSystemBankowy. A failure shows a
                    // dialog and leaves the cost empty, and the loop carries on.
                    SqlConnection cnnLocal = new SqlConnection(WelvaNex.CurrCnnStr);
                    SqlCommand cmdLocal = new SqlCommand("select w.KosztPrzelewu from tbl_WybraneSystemy w " +
                        "inner join tbl_mapowanieKont m on w.id = m.idSystem  where m.id = @IdSystemBankowy", cnnLocal);
                    cmdLocal.Parameters.AddWithValue("@IdSystemBankowy", drPaczka["IdSystemBankowy"]);
                    try
                    {
                        cnnLocal.Open();
                        KosztPrzelewu = Convert.ToString(cmdLocal.ExecuteScalar());
                    }
                    catch (Exception)
                    {
                        System.Windows.Forms.MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!");
                    }
                    finally
                    {
                        cnnLocal.Close();
                        cnnLocal.Dispose();
                        cmdLocal.Dispose();
                    }

                    // koszt przelewu zapisany w pozycji ma pierwszeństwo
                    da = new SqlDataAdapter("Select * from tbl_Pozycje", WelvaNex.CurrCnnStr);

                    try
                    {
                        // A non-empty KosztPrzelewu stored on the item in tbl_Pozycje overrides
                        // the system setting. Errors here are swallowed, so the system cost from
                        // above stays in place.
                        cnnLocal = new SqlConnection(WelvaNex.CurrCnnStr);
                        cmdLocal = new SqlCommand("select KosztPrzelewu from tbl_Pozycje w where w.id = @Id", cnnLocal);
                        cmdLocal.Parameters.AddWithValue("@Id", drPaczka["Id"]);
                        try
                        {
                            cnnLocal.Open();
                            if (cmdLocal.ExecuteScalar() != null)
                            {
                                if (cmdLocal.ExecuteScalar().ToString() != "")
                                {
                                    KosztPrzelewu = Convert.ToString(cmdLocal.ExecuteScalar());
                                }
                            }

                        }
                        catch { }
                        finally
                        {
                            cnnLocal.Close();
                            cnnLocal.Dispose();
                            cmdLocal.Dispose();
                        }

                        da.Dispose();
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!");
                    }
                    finally
                    {
                        da.Dispose();
                    }

                    string sKontoKontrahent = Convert.ToString(drPaczka["KontoKontrahent"]);



                    // The header uses the first row's company data. :01: is today's date, :02: the
                    // total with a dot separator, :03: the row count, :04: the bank identifier and
                    // :05: the company name lines.
                    if (PierwszyWiersz)
                    {
                        PierwszyWiersz = false;
                        // dołączamy nagłówek
                        sRet = sRet + crlf + ":01:" + System.DateTime.Now.ToString("yyyyMMdd");
                        // sumaKwot is a double written through the current culture, so a comma
                        // separator is turned into a dot. Example: amounts 100.5 and 20 give
                        // "120.5".
                        sRet = sRet + crlf + ":02:" + Convert.ToString(sumaKwot).Replace(",", ".");
                        sRet = sRet + crlf + ":03:" + Convert.ToString(liczbapozycji);

                        string tagD = "";
                        // Header tag :04: uses SWIFTFirma when present, otherwise the company
                        // account slice taken by MySubstring at offset 2 with length 8. When both
                        // are empty it uses an 11-character run of "x".
                        if (Convert.ToString(drPaczka["SWIFTFirma"]) == "")
                            tagD = MySubstring(Convert.ToString(drPaczka["KontoFirma"]), 2, 8);
                        else
                            tagD = Convert.ToString(drPaczka["SWIFTFirma"]);

                        if (tagD == "")
                            tagD = "xxxxxxxxxxx";
                        sRet = sRet + crlf + ":04:" + tagD;
                        sRet = sRet + crlf + ":05:" + conwert26(Convert.ToString(drPaczka["Firma1"]));
                        sRet = sRet + crlf + conwert26(Convert.ToString(drPaczka["Firma2"]));
                        sRet = sRet + crlf + conwert26(Convert.ToString(drPaczka["Firma3"]));
                        sRet = sRet + crlf + conwert26(Convert.ToString(drPaczka["Firma4"]));
                        // Tag :07: carries the file name, without its directory, passed through
                        // conwert26 and uppercased, and followed by an extra "\n".
                        sRet = sRet + crlf + ":07:" + conwert26(Plik).ToUpper() + "\n";
                    }

                    DaneSWIFT s = PobierzDaneSWIFT(sKontoKontrahent);

                    // :20: is today's date followed by eight zeros, so every row in a file gets
                    // the same reference.
                    sRet = sRet + crlf + ":20:" + System.DateTime.Now.ToString("yyyyMMdd") + "00000000";
                    DateTime dt = Convert.ToDateTime(drPaczka["Termin"]);
                    // :32A: joins the due date as yyMMdd, the uppercased currency and the amount
                    // with a dot separator. Example: a due date in March 2024 with EUR and 15,5
                    // gives "240315EUR15.5".
                    sRet = sRet + crlf + ":32A:" + dt.ToString("yyMMdd");
                    sRet = sRet + Convert.ToString(drPaczka["Waluta"]).ToUpper();
                    sRet = sRet + Convert.ToString(drPaczka["Kwota"]).Replace(",", ".");
                    sRet = sRet + crlf + ":50:" + Convert.ToString(drPaczka["Firma1"]);
                    sRet = sRet + crlf + Convert.ToString(drPaczka["Firma2"]);
                    sRet = sRet + crlf + Convert.ToString(drPaczka["Firma3"]);
                    sRet = sRet + crlf + Convert.ToString(drPaczka["Firma4"]);
                    // :52A: carries the company account after "/A/", and the company SWIFT code
                    // goes on the next line.
                    sRet = sRet + crlf + ":52A:/A/" + Convert.ToString(drPaczka["KontoFirma"]);
                    sRet = sRet + crlf + Convert.ToString(drPaczka["SWIFTFirma"]);

                    // When the counterparty SWIFT code is empty, :57A: gets blank padding instead
                    // of the counterparty code.
                    if (Convert.ToString(drPaczka["SWIFTKontrahent"]) == "")
                        sRet = sRet + crlf + ":57A:           ";
                    else
                        sRet = sRet + crlf + ":57A:" + Convert.ToString(drPaczka["SWIFTKontrahent"]);

                    // :59: holds the raw counterparty account followed by four name lines, each
                    // passed through conwert26 and uppercased.
                    sRet = sRet + crlf + ":59:" + sKontoKontrahent;
                    sRet = sRet + crlf + conwert26(Convert.ToString(drPaczka["Kontrahent1"])).ToUpper();
                    sRet = sRet + crlf + conwert26(Convert.ToString(drPaczka["Kontrahent2"])).ToUpper();
                    sRet = sRet + crlf + conwert26(Convert.ToString(drPaczka["Kontrahent3"])).ToUpper();
                    sRet = sRet + crlf + conwert26(Convert.ToString(drPaczka["Kontrahent4"])).ToUpper();
                    sRet = sRet + crlf + ":70:" + conwert26(Convert.ToString(drPaczka["Szczegol1"])).ToUpper();
                    sRet = sRet + crlf + conwert26(Convert.ToString(drPaczka["Szczegol2"])).ToUpper();
                    sRet = sRet + crlf + conwert26(Convert.ToString(drPaczka["Szczegol3"])).ToUpper();
                    // When the xxx column is "0", the "xxx" + Id + "xxx" marker is appended after
                    // the fourth detail line; unlike in the PLN layout, that line is not shortened
                    // first.
                    if (Convert.ToString(drPaczka["xxx"]) == "0")
                        sRet = sRet + crlf + conwert26(Convert.ToString(drPaczka["Szczegol4"])).ToUpper() + "xxx" + Convert.ToString(drPaczka["Id"]) + "xxx";
                    else
                        sRet = sRet + crlf + conwert26(Convert.ToString(drPaczka["Szczegol4"])).ToUpper();
                    // :71A: is the cost resolved above; the item value takes precedence over the
                    // bank-system value, and the field can be empty.
                    sRet = sRet + crlf + ":71A:" + KosztPrzelewu;
                }
                dsPaczka.Dispose();
                da.Dispose();
                return new string[] { sRet };
            }
        }

        /// <summary>
        /// Generator for the "DE" file family. Its WAL method produces the SEPA direct-debit XML
        /// and its PLN method produces line breaks only. The constructor stores the directory,
        /// currency and batch id used by the other methods.
        /// </summary>
        internal class DeutscheBundesBank
        {
            const string sFileName = "DE";
            const string sFileExtPLN = "xml";
            const string sFileExtWAL = "xml";
            private string sKatalog = "";
            private string sWaluta = "";
            private long lIdPaczki = 0;
            string sPlik = "";

            public DeutscheBundesBank(string Katalog, string Waluta, long IdPaczki)
            {
                sKatalog = Katalog;
                sWaluta = Waluta;
                lIdPaczki = IdPaczki;
            }

            /// <summary>
            /// Same path rule as the Citi version. Both extensions are "xml", so the currency
            /// branch returns the same extension either way.
            /// </summary>
            public string ZnajdzPlik(string sWaluta)
            {
                string Plik = "";
                string FilePrefix = sFileName + System.DateTime.Now.ToString("yyyy_MM_dd_");
                if (sWaluta == "PLN")
                    Plik = FileOperator.FindFirstFreeFile((sKatalog + @"\") + FilePrefix, sFileExtPLN);
                else
                    Plik = FileOperator.FindFirstFreeFile((sKatalog + @"\") + FilePrefix, sFileExtWAL);
                return Plik;
            }

            public string[] DajDanePlikuPLN(ref System.Data.SqlClient.SqlConnection cnn)
            {
                // Generuje plik PLN
                string sRet = "";
                // sPlik keeps the text from the first "DE" in the path onward; it is only assigned
                // here.
                sPlik = ZnajdzPlik("USD");
                int pos = sPlik.IndexOf(sFileName);
                sPlik = sPlik.Substring(pos);

                SqlDataAdapter da = new SqlDataAdapter();
                UstawZapytanieDa(ref da, lIdPaczki);

                da.SelectCommand.Connection = cnn;
                DataSet dsPaczka = new DataSet();
                da.Fill(dsPaczka);


                // Each row adds just a CRLF, and the last one is trimmed off. Example: 3 rows give
                // 2 line breaks, and 0 rows give an empty string.
                foreach (DataRow drPaczka in dsPaczka.Tables[0].Rows)
                {
                    sRet = sRet + "\r\n";
                }
                if (sRet.Length >= 2) sRet = sRet.Substring(0, sRet.Length - 2);

                dsPaczka.Dispose();
                da.Dispose();
                return new string[] { sRet };



            }

            /// <summary>
            /// Writes one PmtInf block per row. The group header carries the total row count and the
            /// total amount of the whole batch, and each block carries its own single transaction.
            /// </summary>
            public string[] DajDanePlikuWAL(ref System.Data.SqlClient.SqlConnection cnn)
            {
                // Generuje plik xml polecenia zapłaty SEPA
                string sRet = "";
                // The file name from ZnajdzPlik is stored in sPlik but not written into the XML.
                sPlik = ZnajdzPlik("USD");
                int pos = sPlik.IndexOf(sFileName);
                sPlik = sPlik.Substring(pos);

                SqlDataAdapter da = new SqlDataAdapter();
                UstawZapytanieDa(ref da, lIdPaczki);

                da.SelectCommand.Connection = cnn;
                DataSet dsPaczka = new DataSet();
                da.Fill(dsPaczka);

                decimal sumaKwot = 0;
                // Each amount is rounded to two places before it is summed, matching the per-block
                // CtrlSum values. Math.Round on decimal rounds a midpoint to even: 10.125 becomes
                // 10.12 and 10.135 becomes 10.14.
                foreach (DataRow drPaczka in dsPaczka.Tables[0].Rows)
                {
                    sumaKwot += Math.Round(Convert.ToDecimal(drPaczka["Kwota"]), 2);
                }
                // A single Random instance supplies the three-digit parts of MsgId and of every
                // PmtInfId. Next(100, 999) yields values from 100 to 998.
                var rnd = new System.Random();

                try
                {
                    UTF8Encoding utf8WithoutBom = new System.Text.UTF8Encoding(true);
                    XmlWriterSettings setting = new XmlWriterSettings();
                    setting.Indent = true;
                    // The writer targets a StringBuilder, and in that case the Encoding setting
                    // does not change the output: the XML declaration names utf-16. The final
                    // Replace changes that text to utf-8.
                    setting.Encoding = utf8WithoutBom;
                    StringBuilder strBldr = new StringBuilder();
                    using (XmlWriter writer = XmlWriter.Create(strBldr, setting))
                    {
                        const string ns = "urn:iso:std:iso:20022:tech:xsd:pain.008.001.02";
                        writer.WriteStartDocument();
                        writer.WriteStartElement("Document", ns);
                        {

                            writer.WriteStartElement("CstmrDrctDbtInitn", ns);

                            writer.WriteStartElement("GrpHdr", ns);

                            writer.WriteStartElement("MsgId", ns);
                            // MsgId is "CDCSEPA", a random number and the short date and time of
                            // the current culture, separated by dashes.
                            writer.WriteValue("CDCSEPA" + Convert.ToString(rnd.Next(100, 999)) + "-" + DateTime.Now.ToShortDateString() + "-" + DateTime.Now.ToShortTimeString());
                            writer.WriteEndElement();

                            writer.WriteStartElement("CreDtTm", ns);
                            // WriteValue with a DateTime writes the XML Schema dateTime form.
                            writer.WriteValue(DateTime.Now);
                            writer.WriteEndElement();

                            writer.WriteStartElement("NbOfTxs", ns);
                            // The group-level count equals the row count because every row becomes
                            // its own payment block holding one transaction.
                            writer.WriteValue(dsPaczka.Tables[0].Rows.Count);
                            writer.WriteEndElement();
                            writer.WriteStartElement("CtrlSum", ns);
                            writer.WriteValue(sumaKwot);
                            writer.WriteEndElement();


                            writer.WriteStartElement("InitgPty", ns);
                            writer.WriteStartElement("Nm", ns);
                            // The initiating party name is idKlienta of the bank system named by
                            // the first row's IdSystemBankowyOK, fetched by WelvaNex.DajWartosc.
                            // With no rows, Rows[0] throws, the catch below shows the error and
                            // the result is an empty string.
                            var kontrahent = WelvaNex.DajWartosc("Select idKlienta from tbl_WybraneSystemy where id = "+ dsPaczka.Tables[0].Rows[0]["IdSystemBankowyOK"]?.ToString());
                            // A missing client identifier stops generation with a dialog, and the
                            // method returns null instead of an array. Callers must handle that
                            // value.
                            if (kontrahent == "")
                            {
                                MessageBox.Show("Nie wypełnione pole identyfikator kontrahenta, aby je wypełnić należy z menu ustawień wybrać system bankowy i kliknąć 'Ustawienia'");
                                return null;
                            }
                            writer.WriteValue(kontrahent);
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteEndElement();//Group header end



                            foreach (DataRow dsRow in dsPaczka.Tables[0].Rows)
                            {
                                // The creditor IBAN is built by putting KrajBanku, looked up from
                                // the company SWIFT code by PobierzKrajePoSwift, in front of the
                                // company account with its spaces removed.
                                string krajBanku = PobierzKrajePoSwift(dsRow["SWIFTFirma"].ToString()).KrajBanku;
                                string kontoFirmy = dsRow["KontoFirma"].ToString().Replace(" ", "");
                                string krajBankuOdbiorcy = PobierzKrajePoSwift(dsRow["SWIFTKontrahent"].ToString()).KrajBanku;
                                string kontoOdbiorcy = dsRow["KontoKontrahent"].ToString().Replace(" ", "");

                                writer.WriteStartElement("PmtInf", ns);

                                writer.WriteStartElement("PmtInfId", ns);
                                // PmtInfId joins a random number, the short date, the short time
                                // and the row's index in the table, so blocks written in the same
                                // minute still differ by index.
                                writer.WriteValue(Convert.ToString(rnd.Next(100, 999)) + "-" + DateTime.Now.ToShortDateString() + "-" + DateTime.Now.ToShortTimeString() + "-" + dsPaczka.Tables[0].Rows.IndexOf(dsRow));
                                writer.WriteEndElement();
                                writer.WriteStartElement("PmtMtd", ns);
                                writer.WriteValue("DD");
                                writer.WriteEndElement();
                                writer.WriteStartElement("BtchBookg", ns);
                                writer.WriteValue("false");
                                writer.WriteEndElement();
                                writer.WriteStartElement("NbOfTxs", ns);
                                // Each block holds one transaction, so its CtrlSum equals that
                                // row's rounded amount.
                                writer.WriteValue(1);
                                writer.WriteEndElement();
                                writer.WriteStartElement("CtrlSum", ns);
                                writer.WriteValue(Math.Round(Convert.ToDecimal(dsRow["Kwota"]), 2));
                                writer.WriteEndElement();


                                writer.WriteStartElement("PmtTpInf", ns);
                                writer.WriteStartElement("SvcLvl", ns);
                                writer.WriteStartElement("Cd", ns);
                                writer.WriteValue("SEPA");
                                writer.WriteEndElement();
                                writer.WriteEndElement();

                                writer.WriteStartElement("LclInstrm", ns);
                                writer.WriteStartElement("Cd", ns);
                                // Fixed payment type values: service level SEPA, local instrument
                                // B2B and sequence type FRST, the same for every row.
                                writer.WriteValue("B2B");
                                writer.WriteEndElement();
                                writer.WriteEndElement();

                                writer.WriteStartElement("SeqTp", ns);
                                writer.WriteValue("FRST");
                                writer.WriteEndElement();
                                writer.WriteEndElement();

                                writer.WriteStartElement("ReqdColltnDt", ns);
                                // The collection date comes from termin when it parses under the
                                // current culture, otherwise today's date is used, written as
                                // yyyy-MM-dd.
                                bool c = DateTime.TryParse(dsRow["termin"].ToString(), out DateTime resultTime);
                                writer.WriteValue((c) ? resultTime.ToString("yyyy-MM-dd") : DateTime.Now.ToString("yyyy-MM-dd"));
                                writer.WriteEndElement();

                                writer.WriteStartElement("Cdtr", ns);
                                writer.WriteStartElement("Nm", ns);
                                writer.WriteValue(dsRow["Firma1"].ToString());
                                writer.WriteEndElement();
                                writer.WriteEndElement();

                                writer.WriteStartElement("CdtrAcct", ns);
                                writer.WriteStartElement("Id", ns);
                                writer.WriteStartElement("IBAN", ns);
                                writer.WriteValue(krajBanku + kontoFirmy);
                                writer.WriteEndElement();
                                writer.WriteEndElement();
                                writer.WriteEndElement();

                                writer.WriteStartElement("CdtrAgt", ns);
                                writer.WriteStartElement("FinInstnId", ns);
                                writer.WriteStartElement("BIC", ns);
                                writer.WriteValue(dsRow["SWIFTFirma"].ToString());
                                writer.WriteEndElement();
                                writer.WriteEndElement();
                                writer.WriteEndElement();

                                writer.WriteStartElement("CdtrSchmeId", ns);
                                writer.WriteStartElement("Id", ns);
                                writer.WriteStartElement("PrvtId", ns);
                                writer.WriteStartElement("Othr", ns);
                                writer.WriteStartElement("Id", ns);
                                // The same client identifier written as the initiating party name
                                // also fills the creditor scheme id, under the proprietary scheme
                                // name SEPA.
                                writer.WriteValue(kontrahent);
                                writer.WriteEndElement();
                                writer.WriteStartElement("SchmeNm", ns);
                                writer.WriteStartElement("Prtry", ns);
                                writer.WriteValue("SEPA");
                                writer.WriteEndElement();
                                writer.WriteEndElement();
                                writer.WriteEndElement();
                                writer.WriteEndElement();
                                writer.WriteEndElement();
                                writer.WriteEndElement();

                                writer.WriteStartElement("DrctDbtTxInf", ns);
                                writer.WriteStartElement("PmtId", ns);
                                writer.WriteStartElement("EndToEndId", ns);
                                // Each transaction uses the fixed end-to-end id "NOTPROVIDED".
                                writer.WriteValue("NOTPROVIDED");
                                writer.WriteEndElement();
                                writer.WriteEndElement();

                                writer.WriteStartElement("InstdAmt", ns);
                                writer.WriteAttributeString("Ccy", dsRow["Waluta"].ToString());
                                // The amount is rounded to two places and written through the
                                // current culture, with a comma separator turned into a dot.
                                // Example: 1234,56 is written as "1234.56". The currency code goes
                                // into the Ccy attribute.
                                writer.WriteValue(Convert.ToString(
                                    Math.Round(Convert.ToDecimal(dsRow["Kwota"]), 2)).Replace(",", "."));
                                writer.WriteEndElement();

                                writer.WriteStartElement("DrctDbtTx", ns);
                                writer.WriteStartElement("MndtRltdInf", ns);
                                var mndtID = dsRow["IDFKKontrahent"].ToString();
                                // The mandate id keeps only the last five characters of
                                // IDFKKontrahent. Example: "KH000123" gives "00123". Shorter
                                // values are written whole.
                                if (mndtID.Length > 5) mndtID = mndtID.Substring(mndtID.Length - 5);
                                writer.WriteStartElement("MndtId", ns);
                                writer.WriteValue(mndtID);
                                writer.WriteEndElement();
                                writer.WriteStartElement("DtOfSgntr", ns);
                                // DtOfSgntr is the row creation date in the ISO yyyy-MM-dd
                                // format.
                                writer.WriteValue(Convert.ToDateTime(dsRow["DataUtworzenia"]).ToString("yyyy-MM-dd"));
                                writer.WriteEndElement();
                                writer.WriteStartElement("AmdmntInd", ns);
                                writer.WriteValue("false");
                                writer.WriteEndElement();
                                writer.WriteEndElement();
                                writer.WriteEndElement();

                                writer.WriteStartElement("DbtrAgt", ns);
                                writer.WriteStartElement("FinInstnId", ns);
                                writer.WriteStartElement("BIC", ns);
                                // The debtor bank BIC is the counterparty SWIFT value exactly as
                                // stored.
                                writer.WriteValue(dsRow["SwiftKontrahent"]);
                                writer.WriteEndElement();
                                writer.WriteEndElement();
                                writer.WriteEndElement();

                                writer.WriteStartElement("Dbtr", ns);
                                writer.WriteStartElement("Nm", ns);
                                writer.WriteValue(dsRow["Kontrahent1"].ToString());
                                writer.WriteEndElement();
                                writer.WriteEndElement();

                                writer.WriteStartElement("DbtrAcct", ns);
                                writer.WriteStartElement("Id", ns);
                                // A debtor account that starts with two digits and has no bank
                                // country triggers a warning showing the amount, currency and
                                // creation date, and the block is still written. Accounts shorter
                                // than two characters make Substring throw, which ends generation
                                // through the catch below.
                                if (krajBankuOdbiorcy == "" && int.TryParse(kontoOdbiorcy.Substring(0, 2), out int int0))
                                {
                                    MessageBox.Show("Nie wypełniony kraj banku KH, dotyczy pozycji w kwocie: " +
                                     Convert.ToString(Math.Round(Convert.ToDecimal(dsRow["Kwota"]), 2)) +
                                     dsRow["waluta"]?.ToString() + " utworzonej: " + dsRow["DataUtworzenia"].ToString().Remove(10) +
                                     ".\nAby wypełnić kraj należy dopisać jego skrót przed numer konta lub ustawić w Definicjach Swift dostępnych w menu Kartoteki.");
                                }
                                // An account that does not start with two digits is taken to carry
                                // its own country letters already, so the looked-up country is
                                // dropped to avoid doubling it. Example: "DE8937..." stays as it
                                // is, while "8937..." with country DE becomes "DE8937...".
                                if (!int.TryParse(kontoOdbiorcy.Substring(0, 2), out int int1))
                                {
                                    krajBankuOdbiorcy = "";
                                }

                                writer.WriteStartElement("IBAN", ns);
                                writer.WriteValue(krajBankuOdbiorcy + kontoOdbiorcy);
                                writer.WriteEndElement();
                                writer.WriteEndElement();
                                writer.WriteEndElement();


                                writer.WriteStartElement("RmtInf", ns);
                                writer.WriteStartElement("Ustrd", ns);
                                // The remittance text joins Szczegol1 and Szczegol2 with no
                                // separator between them.
                                writer.WriteValue(dsRow["Szczegol1"].ToString() + dsRow["Szczegol2"].ToString());
                                writer.WriteEndElement();
                                writer.WriteEndElement();

                                // These two calls close DrctDbtTxInf and then the PmtInf block of
                                // this row.
                                writer.WriteEndElement();
                                writer.WriteEndElement();
                            }


                            writer.WriteEndElement();//CstmrDrctDbtInitn



                            writer.WriteEndElement();//document
                            // WriteEndDocument closes any element still open; the writer is
                            // flushed into strBldr when the using block disposes it.
                            writer.WriteEndDocument();
                        }
                    }
                    using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
                    {
                        strBldr.ToString();
                        strBldr.AppendFormat("{0}", Encoding.Unicode.GetString(stream.ToArray()));
                        // sRet is read only after the writer's using block has ended, so it holds
                        // the complete XML text.
                        sRet = strBldr.ToString();
                    }
                }
                catch (Exception fileException)
                {
                    // Any exception while building the XML is shown with its message, and the
                    // stack trace is offered in a second dialog. sRet then stays empty and is
                    // returned as an empty string.
                    if (MessageBox.Show("Podczas tworzenia pliku xml wystąpiły błędy: \n\n" + fileException.Message +
                        "\n\nWyświetlić szczegóły",
                        "Tworzenie xml", MessageBoxButtons.YesNo, MessageBoxIcon.Hand) != DialogResult.No)
                    {
                        MessageBox.Show(fileException.StackTrace, "Wystąpił błąd przy tworzeniu xml",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }

                dsPaczka.Dispose();
                da.Dispose();
                // Rewrites the utf-16 declaration that the StringBuilder-backed writer produced so
                // that it names utf-8; the replacement applies to every occurrence of that text in
                // the document.
                sRet = sRet.Replace("utf-16", "utf-8");
                return new string[] { sRet };
            }
        }

        internal partial class DeutscheBankPolska
        {
            /// <summary>
            /// Prefix of the "DBP" file family; both extensions are "xml", and the constructor
            /// stores the directory, currency and batch id the methods use.
            /// </summary>
            const string sFileName = "DBP";
            const string sFileExtPLN = "xml";
            const string sFileExtWAL = "xml";
            private string sKatalog = "";
            private string sWaluta = "";
            private long lIdPaczki = 0;
            string sPlik = "";

            public DeutscheBankPolska(string Katalog, string Waluta, long IdPaczki)
            {
                sKatalog = Katalog;
                sWaluta = Waluta;
                lIdPaczki = IdPaczki;
            }

            /// <summary>
            /// Same path rule as the other banks; with both extensions set to "xml", the currency
            /// branch has no effect on the result.
            /// </summary>
            public string ZnajdzPlik(string sWaluta)
            {
                string Plik = "";
                string FilePrefix = sFileName + System.DateTime.Now.ToString("yyyy_MM_dd_");
                if (sWaluta == "PLN")
                    Plik = FileOperator.FindFirstFreeFile((sKatalog + @"\") + FilePrefix, sFileExtPLN);
                else
                    Plik = FileOperator.FindFirstFreeFile((sKatalog + @"\") + FilePrefix, sFileExtWAL);
                return Plik;

            }

            public string[] DajDanePlikuPLN(ref System.Data.SqlClient.SqlConnection cnn)
            {
                // Generuje plik PLN
                string sRet = "";
                // sPlik keeps the text from the first "DBP" in the path onward and is not used in
                // the output.
                sPlik = ZnajdzPlik("USD");
                int pos = sPlik.IndexOf(sFileName);
                sPlik = sPlik.Substring(pos);

                SqlDataAdapter da = new SqlDataAdapter();
                UstawZapytanieDa(ref da, lIdPaczki);

                da.SelectCommand.Connection = cnn;
                DataSet dsPaczka = new DataSet();
                da.Fill(dsPaczka);


                // As in the Bundesbank PLN method, each row adds only a CRLF and the last one is
                // trimmed, so n rows give n-1 line breaks.
                foreach (DataRow drPaczka in dsPaczka.Tables[0].Rows)
                {
                    sRet = sRet + "\r\n";
                }
                if (sRet.Length >= 2) sRet = sRet.Substring(0, sRet.Length - 2);

                dsPaczka.Dispose();
                da.Dispose();
                return new string[] { sRet };



            }

        }

    }
}
