/*
 * Builds payment-export text for one package of transfers and imports online bank statements into
 * the database. The Millenium methods load the package rows through BankOperator.UstawZapytanieDa
 * with lIdPaczki on the caller's connection. They concatenate every row into one string and return
 * it as a one-element array: comma-separated records for PLN, a block of SWIFT-style tagged lines
 * for foreign currency, or an older pipe-separated layout. BankowoscOnLine.PobierzDaneWyciaguBO
 * asks the user for dates and accounts and fetches statements for each account. It inserts every
 * position into the session temp table #sm, then runs a stored procedure to convert them,
 * reporting progress through a caller-supplied delegate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace TalveTec
{
    internal partial class BankOperator
    {
        internal partial class Millenium
        {
            /// <summary>
            /// Stores the output directory, currency and package id. ZnajdzPlik reads the
            /// directory, and the data methods read the package id when they load rows.
            /// </summary>
            public Millenium(string Katalog, string Waluta, long IdPaczki)
            {
                sKatalog = Katalog;
                sWaluta = Waluta;
                lIdPaczki = IdPaczki;
            }

            /// <summary>
            /// Builds the prefix sFileName plus today's date as yyyy_MM_dd_ inside sKatalog, then
            /// lets FileOperator.FindFirstFreeFile pick a name with the "imp" extension. Both
            /// branches make the same call, so the sWaluta argument does not change the result.
            /// </summary>
            public string ZnajdzPlik(string sWaluta)
            {
                string plik = "";
                string prefiks = sFileName + DateTime.Now.ToString("yyyy_MM_dd_");
                if (sWaluta == "PLN")
                    plik = FileOperator.FindFirstFreeFile(sKatalog + "\\" + prefiks, "imp");
                else
                    plik = FileOperator.FindFirstFreeFile(sKatalog + "\\" + prefiks, "imp");
                return plik;
            }

            /// <summary>
            /// Writes one line of 16 comma-separated fields for every row of the package and joins
            /// the lines with CRLF. Text fields are wrapped in double quotes, and multi-line fields
            /// separate their parts with "|". The row's CzySP value decides how the description
            /// field and the closing code field are built.
            /// </summary>
            public string[] DajDanePlikuPLN(ref SqlConnection cnn)
            {
                string dane = "";
                string cudzyslow = "\"";
                SqlDataAdapter da = new SqlDataAdapter();
                // UstawZapytanieDa supplies only the query, and the connection comes from the
                // caller. DataAdapter.Fill opens a closed connection itself and closes it again
                // afterwards.
                BankOperator.UstawZapytanieDa(ref da, lIdPaczki);
                da.SelectCommand.Connection = cnn;
                DataSet ds = new DataSet();
                da.Fill(ds);
                string[] wynik;
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // Convert.ToString of a boolean gives "True" or "False", so the text is
                    // lowercased to match the "true" tests below.
                    string czySP = Convert.ToString(row["CzySP"])?.ToLower();
                    string vat = "0";
                    if (row["VAT"] != DBNull.Value)
                    {
                        // The VAT is rounded to two decimals and formatted with "{0:f}", which
                        // prints two decimals with the current culture's separator. For example,
                        // 23.456 becomes "23.46" or "23,46"; the separator is adjusted later from
                        // the ini setting.
                        vat = Math.Round(Convert.ToDouble(row["VAT"]), 2).ToString() ?? "0";
                        vat = string.Format("{0:f}", Convert.ToDouble(vat));
                    }
                    // Dashes are removed, so "123-456-78-90" becomes "1234567890" for the /IDC/
                    // tag.
                    string nip = Convert.ToString(row["NIP"])?.Replace("-", "") ?? "";
                    // Pipes become slashes and square brackets are dropped, so "FV|12|[A]" becomes
                    // "FV/12/A". This keeps the invoice number from breaking the "|"-separated
                    // description.
                    string nrFaktury = Convert.ToString(row["NrFaktury"])?.ToString()?.Replace("|", "/").Replace("[", "").Replace("]", "") ?? "";
                    // Every "PL" in the company account is removed, and spaces are removed from
                    // the counterparty account.
                    string kontoFirma = row["KontoFirma"].ToString().Replace("PL", "");
                    string kontoKontrahent = Convert.ToString(row["KontoKontrahent"]).Replace(" ", "");
                    DateTime termin = Convert.ToDateTime(row["Termin"]);
                    // The amount is written in hundredths, so 123.45 becomes 12345, rounded to
                    // whole hundredths.
                    double kwota = Math.Round(Convert.ToDouble(row["Kwota"]) * 100d);
                    // Every record starts with the fixed value 110, followed by the due date as
                    // yyyyMMdd and the amount in hundredths.
                    dane += "110,";
                    dane = dane + termin.ToString("yyyyMMdd") + ",";
                    dane = dane + Convert.ToString(kwota) + ",";
                    // The eight characters starting at index 2 are written. For a 26-digit Polish
                    // account number, skipping the two check digits leaves the bank's eight-digit
                    // routing number.
                    dane = dane + BankOperator.MySubstring(Convert.ToString(kontoFirma), 2, 8) + ",";
                    dane += "0,";
                    dane = dane + cudzyslow + Convert.ToString(kontoFirma) + cudzyslow + ",";
                    dane = dane + cudzyslow + kontoKontrahent + cudzyslow + ",";
                    // The company name parts and BankFirma share one quoted field, separated by
                    // "|".
                    dane = dane + cudzyslow + Convert.ToString(row["Firma1"]) + "|";
                    dane = dane + Convert.ToString(row["BankFirma"]) + "|";
                    dane = dane + Convert.ToString(row["Firma3"]) + "|";
                    dane = dane + Convert.ToString(row["Firma4"]) + cudzyslow + ",";
                    // Each of the four counterparty lines is cut to 35 characters. The fourth is
                    // also followed by "|" before the closing quote.
                    dane = dane + cudzyslow + BankOperator.MySubstring(Convert.ToString(row["Kontrahent1"]), 0, 35) + "|";
                    dane = dane + BankOperator.MySubstring(Convert.ToString(row["Kontrahent2"]), 0, 35) + "|";
                    dane = dane + BankOperator.MySubstring(Convert.ToString(row["Kontrahent3"]), 0, 35) + "|";
                    dane = dane + BankOperator.MySubstring(Convert.ToString(row["Kontrahent4"]), 0, 35) + "|";
                    dane = dane + cudzyslow + ",";
                    dane += "0,";
                    // Accounts longer than 10 characters give their eight characters from index 2,
                    // the counterparty bank's routing number. Shorter values are written whole.
                    if (kontoKontrahent.Length > 10)
                        dane = dane + kontoKontrahent.Substring(2, 8) + ",";
                    else
                        dane = dane + kontoKontrahent + ",";
                    // For CzySP rows the description carries tagged data in the form
                    // /VAT/amount/IDC/NIP/INV/invoice/TXT/text. The decimal separator of the VAT
                    // is switched to a comma when the PrzecinekVAT setting is "1", and to a dot
                    // otherwise.
                    if (czySP == "true")
                    {
                        if (WelvaNex.CzytajINI("PrzecinekVAT") == "1")
                            vat = vat.Replace(".", ",");
                        else
                            vat = vat.Replace(",", ".");
                        string opis = "";
                        // This leading quote is removed again by the Remove(0, 1) below; the quote
                        // that actually opens the field is added when opis is appended to dane.
                        opis += cudzyslow;
                        opis = opis + "/VAT/" + vat;
                        opis = opis + "/IDC/" + nip;
                        // If the invoice number is empty, the first 33 characters of Szczegol1
                        // stand in for it.
                        if (nrFaktury == "")
                            nrFaktury = BankOperator.MySubstring(Convert.ToString(row["Szczegol1"]), 0, 33);
                        int dlugoscId;
                        // When bit 64 of status is set, Szczegol1 replaces the invoice number even
                        // when NrFaktury was filled. For example, status 65 gives 65 & 64 = 64.
                        if ((Convert.ToInt16(row["status"]) & 64) == 64)
                        {
                            string szczegol = "";
                            szczegol = BankOperator.MySubstring(Convert.ToString(row["Szczegol1"]), 0, 33);
                            nrFaktury = szczegol;
                        }
                        // The invoice text is cut to 33 characters before
                        // WelvaNex.WytnijWNawiasach processes it.
                        nrFaktury = WelvaNex.WytnijWNawiasach(BankOperator.MySubstring(nrFaktury, 0, 33));
                        opis = opis + "/INV/" + nrFaktury;
                        // The /TXT/ part joins up to 33 characters of Szczegol1 and of Szczegol2
                        // with no separator.
                        opis = opis + "/TXT/" + BankOperator.MySubstring(Convert.ToString(row["Szczegol1"]), 0, 33);
                        opis += BankOperator.MySubstring(Convert.ToString(row["Szczegol2"]), 0, 33);
                        // The length of the xxxIdxxx marker is measured so that it fits the last
                        // 33-character piece. For Id 1234 the marker "xxx1234xxx" is 10 long, so
                        // only 23 characters of Szczegol4 are kept before it.
                        dlugoscId = ("xxx" + Convert.ToString(row["Id"]) + "xxx").Length;
                        // The marker is appended only when the xxx column reads "0".
                        if (Convert.ToString(row["xxx"]) == "0")
                            opis = opis + BankOperator.MySubstring(Convert.ToString(row["Szczegol4"]), 0, 33 - dlugoscId) + "xxx" + Convert.ToString(row["Id"]) + "xxx";
                        else
                            opis += BankOperator.MySubstring(Convert.ToString(row["Szczegol4"]), 0, 33);
                        // Removing the placeholder quote and every "|" leaves the four-way split
                        // below as the only source of pipes.
                        opis = opis.Remove(0, 1).Replace("|", "");
                        // The description is written as four 35-character pieces separated by "|".
                        // The pieces end at character 140, so text beyond that is not written.
                        dane = dane + cudzyslow + BankOperator.MySubstring(opis, 0, 35) + "|" + BankOperator.MySubstring(opis, 35, 35) + "|" + BankOperator.MySubstring(opis, 70, 35) + "|" + BankOperator.MySubstring(opis, 105, 35);
                        dane = dane + cudzyslow + ",";
                    }
                    else
                    {
                        // Without CzySP, Szczegol1 to Szczegol3 fill three 35-character lines.
                        // Szczegol4 is shortened by the marker length so that the line with the
                        // marker stays at 35: for Id 1234, 25 characters plus "xxx1234xxx".
                        dane = dane + cudzyslow + BankOperator.MySubstring(Convert.ToString(row["Szczegol1"]), 0, 35) + "|";
                        dane = dane + BankOperator.MySubstring(Convert.ToString(row["Szczegol2"]), 0, 35) + "|";
                        dane = dane + BankOperator.MySubstring(Convert.ToString(row["Szczegol3"]), 0, 35) + "|";
                        int dlugoscId = ("xxx" + Convert.ToString(row["Id"]) + "xxx").Length;
                        if (Convert.ToString(row["xxx"]) == "0")
                            dane = dane + BankOperator.MySubstring(Convert.ToString(row["Szczegol4"]), 0, 35 - dlugoscId) + "xxx" + Convert.ToString(row["Id"]) + "xxx" + cudzyslow + ",";
                        else
                            dane = dane + BankOperator.MySubstring(Convert.ToString(row["Szczegol4"]), 0, 35) + cudzyslow + ",";
                    }
                    // Two empty quoted fields follow the description.
                    dane = dane + cudzyslow + cudzyslow + ",";
                    dane = dane + cudzyslow + cudzyslow + ",";
                    // The code field is "51" for rows without CzySP. For CzySP rows it is "53",
                    // unless the SplitZamien53Na51 setting in the Podstawowe section is "1", which
                    // makes it "51". Every record ends with an empty quoted field and CRLF.
                    if (czySP == "true")
                    {
                        if (IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "SplitZamien53Na51") != "1")
                        {
                            dane = dane + cudzyslow + "53" + cudzyslow + "," + cudzyslow + cudzyslow + "\r\n";
                        }
                        else
                        {
                            dane = dane + cudzyslow + "51" + cudzyslow + "," + cudzyslow + cudzyslow + "\r\n";
                        }
                    }
                    else
                    {
                        dane = dane + cudzyslow + "51" + cudzyslow + "," + cudzyslow + cudzyslow + "\r\n";
                    }
                }
                // Only the CRLF after the last record is removed. With no rows the text stays
                // empty.
                if (dane.Length > 2)
                    dane = dane.Substring(0, dane.Length - 2);
                ds.Dispose();
                da.Dispose();
                // The whole file goes into a single array element.
                wynik = new string[] { dane };
                return wynik;
            }

            /// <summary>
            /// Builds one block of tagged lines for every row: :32A: for date, currency and amount;
            /// :52D: for the ordering account; :57A: for the beneficiary's SWIFT code; :59: for the
            /// beneficiary; :70: for details; and :71A: for the transfer cost. The result is
            /// uppercased as a whole.
            /// </summary>
            public string[] DajDanePlikuWAL(ref SqlConnection cnn)
            {
                string dane = "";
                int licznik = 0;
                string nowaLinia = "\r\n";
                double suma = 0d;
                int ilosc = 0;
                string plik = "";
                plik = ZnajdzPlik("USD");
                int pozycja = plik.IndexOf(sFileName);
                plik = plik.Substring(pozycja);
                SqlDataAdapter da = new SqlDataAdapter();
                BankOperator.UstawZapytanieDa(ref da, lIdPaczki);
                da.SelectCommand.Connection = cnn;
                DataSet ds = new DataSet();
                da.Fill(ds);
                string[] wynik;
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    ilosc++;
                    suma += Convert.ToDouble(row["Kwota"]);
                }
                // For each row, the transfer cost is first taken from the banking system linked to
                // the row through tbl_mapowanieKont. It is then replaced by the row's own
                // KosztPrzelewu in tbl_Pozycje when that value is present.
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    licznik++;
                    string kraj = "";
                    string kontoKontrahent = Convert.ToString(row["KontoKontrahent"]);
                    string kosztPrzelewu = "";
                    // These lookups use their own connections built from WelvaNex.CurrCnnStr, not
                    // the cnn passed in by the caller.
                    SqlConnection conn = new SqlConnection(WelvaNex.CurrCnnStr);
                    SqlCommand cmd = new SqlCommand("select w.KosztPrzelewu from tbl_WybraneSystemy w inner join tbl_mapowanieKont m on w.id = m.idSystem  where m.id = @id", conn);
                    cmd.Parameters.AddWithValue("@id", row["IdSystemBankowy"]);
                    try
                    {
                        try
                        {
                            conn.Open();
                            kosztPrzelewu = Convert.ToString(cmd.ExecuteScalar());
                        }
                        catch
                        {
                            // A failed system-level lookup shows a message and leaves the cost
                            // empty, and the export goes on with the next steps.
                            MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!");
                        }
                    }
                    finally
                    {
                        conn.Close();
                        conn.Dispose();
                        cmd.Dispose();
                    }
                    da = new SqlDataAdapter("Select * from tbl_Pozycje", WelvaNex.CurrCnnStr);
                    try
                    {
                        try
                        {
                            conn = new SqlConnection(WelvaNex.CurrCnnStr);
                            cmd = new SqlCommand("select KosztPrzelewu from tbl_Pozycje w where w.id = @id", conn);
                            cmd.Parameters.AddWithValue("@id", row["Id"]);
                            try
                            {
                                try
                                {
                                    conn.Open();
                                    // A missing row gives null. A NULL column gives DBNull, whose
                                    // text is empty. In both cases the system-level cost is kept,
                                    // and errors in this lookup are swallowed without a message.
                                    if (cmd.ExecuteScalar() != null)
                                    {
                                        if (cmd.ExecuteScalar().ToString() != "")
                                        {
                                            kosztPrzelewu = Convert.ToString(cmd.ExecuteScalar());
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                            finally
                            {
                                conn.Close();
                                conn.Dispose();
                                cmd.Dispose();
                            }
                            da.Dispose();
                        }
                        catch
                        {
                            MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!");
                        }
                    }
                    finally
                    {
                        da.Dispose();
                    }
                    ilosc++;
                    DateTime termin = Convert.ToDateTime(row["Termin"]);
                    // The :32A: line is the date as yyMMdd, then the uppercased currency code and
                    // the amount with two decimals and a comma. For example, 1234.5 in EUR ends
                    // with "EUR1234,50".
                    dane = dane + ":32A:" + termin.ToString("yyMMdd");
                    dane += Convert.ToString(row["Waluta"]).ToUpper();
                    dane += Convert.ToDouble(row["Kwota"]).ToString("############0.00").Replace(".", ",");
                    string kontoFirma = Convert.ToString(row["KontoFirma"]);
                    // Up to two leading non-digit characters are stripped from the company
                    // account, so "PL1234" becomes "1234". Each check looks only at the current
                    // first character, and accounts of two or fewer characters are left as they
                    // are.
                    if (kontoFirma.Length > 2)
                    {
                        string znak = kontoFirma.Substring(0, 1);
                        if (znak != "0" && znak != "1" && znak != "2" && znak != "3" && znak != "4" && znak != "5" && znak != "6" && znak != "7" && znak != "8" && znak != "9")
                        {
                            kontoFirma = kontoFirma.Substring(1);
                        }
                        znak = kontoFirma.Substring(0, 1);
                        if (znak != "0" && znak != "1" && znak != "2" && znak != "3" && znak != "4" && znak != "5" && znak != "6" && znak != "7" && znak != "8" && znak != "9")
                        {
                            kontoFirma = kontoFirma.Substring(1);
                        }
                    }
                    // The country is taken from the first two characters of the counterparty
                    // account when they are not digits, so "DE8937" gives "DE". The account itself
                    // keeps its prefix in the :59: line.
                    if (kontoKontrahent.Length > 2)
                    {
                        string znak = kontoKontrahent.Substring(0, 1);
                        if (znak != "0" && znak != "1" && znak != "2" && znak != "3" && znak != "4" && znak != "5" && znak != "6" && znak != "7" && znak != "8" && znak != "9")
                        {
                            kraj = znak;
                        }
                        znak = kontoKontrahent.Substring(1, 1);
                        if (znak != "0" && znak != "1" && znak != "2" && znak != "3" && znak != "4" && znak != "5" && znak != "6" && znak != "7" && znak != "8" && znak != "9")
                        {
                            kraj += znak;
                        }
                    }
                    // A missing country only shows a warning; the record is still written with
                    // empty country parts.
                    if (kraj == "")
                        MessageBox.Show("Nie wypełniony kraj banku kontrahenta, dopisz kraj przed numerem konta kontrahenta.");
                    // The :52D: block writes the cleaned company account twice, then the currency,
                    // then a line of 15 spaces followed by the country twice.
                    dane = dane + nowaLinia + ":52D:" + kontoFirma;
                    dane = dane + nowaLinia + kontoFirma;
                    dane = dane + nowaLinia + Convert.ToString(row["Waluta"]).ToUpper();
                    dane = dane + nowaLinia + "               " + kraj + " " + kraj;
                    // Spaces are removed from the SWIFT code so that it stays one token.
                    dane = dane + nowaLinia + ":57A:" + Convert.ToString(row["SWIFTKontrahent"]).Replace(" ", "");
                    dane = dane + nowaLinia + ":59:/" + kontoKontrahent;
                    // Whether to cut at 34 characters is decided on the raw column length. The cut
                    // is then applied to the text after conwert26 and uppercasing. The same rule
                    // repeats for all four counterparty lines.
                    if (row["Kontrahent1"].ToString().Length > 34)
                    {
                        dane = dane + nowaLinia + BankOperator.conwert26(Convert.ToString(row["Kontrahent1"])).ToUpper().Remove(34);
                    }
                    else
                    {
                        dane = dane + nowaLinia + BankOperator.conwert26(Convert.ToString(row["Kontrahent1"])).ToUpper();
                    }
                    if (row["Kontrahent2"].ToString().Length > 34)
                    {
                        dane = dane + nowaLinia + BankOperator.conwert26(Convert.ToString(row["Kontrahent2"])).ToUpper().Remove(34);
                    }
                    else
                    {
                        dane = dane + nowaLinia + BankOperator.conwert26(Convert.ToString(row["Kontrahent2"])).ToUpper();
                    }
                    if (row["Kontrahent3"].ToString().Length > 34)
                    {
                        dane = dane + nowaLinia + BankOperator.conwert26(Convert.ToString(row["Kontrahent3"])).ToUpper().Remove(34);
                    }
                    else
                    {
                        dane = dane + nowaLinia + BankOperator.conwert26(Convert.ToString(row["Kontrahent3"])).ToUpper();
                    }
                    if (row["Kontrahent4"].ToString().Length > 34)
                    {
                        dane = dane + nowaLinia + BankOperator.conwert26(Convert.ToString(row["Kontrahent4"])).ToUpper().Remove(34);
                    }
                    else
                    {
                        dane = dane + nowaLinia + BankOperator.conwert26(Convert.ToString(row["Kontrahent4"])).ToUpper();
                    }
                    // The four :70: lines pass through conwert26 and are uppercased with no length
                    // limit. The xxxIdxxx marker is appended to the fourth only when the xxx
                    // column is "0".
                    dane = dane + nowaLinia + ":70:" + BankOperator.conwert26(Convert.ToString(row["Szczegol1"])).ToUpper();
                    dane = dane + nowaLinia + BankOperator.conwert26(Convert.ToString(row["Szczegol2"])).ToUpper();
                    dane = dane + nowaLinia + BankOperator.conwert26(Convert.ToString(row["Szczegol3"])).ToUpper();
                    if (Convert.ToString(row["xxx"]) == "0")
                        dane = dane + nowaLinia + BankOperator.conwert26(Convert.ToString(row["Szczegol4"])).ToUpper() + "xxx" + Convert.ToString(row["Id"]) + "xxx";
                    else
                        dane = dane + nowaLinia + BankOperator.conwert26(Convert.ToString(row["Szczegol4"])).ToUpper();
                    // The transfer cost chosen above closes each record.
                    dane = dane + nowaLinia + ":71A:" + kosztPrzelewu;
                }
                ds.Dispose();
                da.Dispose();
                // Uppercasing the whole text also affects the cost value and any marker text.
                wynik = new string[] { dane.ToUpper() };
                return wynik;
            }

            /// <summary>
            /// Writes one line for every row, with fields separated by "|" and each text field in
            /// double quotes. The parts of the counterparty name and of the details are joined with
            /// "???" inside one field.
            /// </summary>
            public string[] DajDanePlikuWALOld(ref SqlConnection cnn)
            {
                string dane = "";
                string cudzyslow = "\"";
                SqlDataAdapter da = new SqlDataAdapter();
                BankOperator.UstawZapytanieDa(ref da, lIdPaczki);
                da.SelectCommand.Connection = cnn;
                DataSet ds = new DataSet();
                da.Fill(ds);
                string[] wynik;
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    dane = dane + cudzyslow + Convert.ToString(row["BankKontrahent"]) + cudzyslow + "|";
                    dane = dane + cudzyslow + Convert.ToString(row["Kontrahent1"]) + "???";
                    dane = dane + Convert.ToString(row["Kontrahent3"]) + "???";
                    dane = dane + Convert.ToString(row["Kontrahent4"]) + cudzyslow + "|";
                    dane = dane + cudzyslow + Convert.ToString(row["KontoKontrahent"]).Replace(" ", "") + cudzyslow + "|";
                    // The format uses the culture's decimal separator, and any comma is turned
                    // into a dot, so 1234.5 is written as 1234.50.
                    dane = dane + Convert.ToDouble(row["Kwota"]).ToString("########0.00").Replace(",", ".") + "|";
                    // The eight characters from index 2 of BankFirma are written after spaces are
                    // removed.
                    dane = dane + cudzyslow + BankOperator.MySubstring(Convert.ToString(row["BankFirma"]).Replace(" ", ""), 2, 8) + cudzyslow + "|";
                    dane = dane + cudzyslow + Convert.ToString(row["KontoFirma"]).Replace(" ", "") + cudzyslow + "|";
                    dane = dane + cudzyslow + Convert.ToString(row["Szczegol1"]) + "???";
                    dane = dane + Convert.ToString(row["Szczegol2"]) + "???";
                    dane = dane + Convert.ToString(row["Szczegol3"]) + "???";
                    if (Convert.ToString(row["xxx"]) == "0")
                        dane = dane + Convert.ToString(row["Szczegol4"]) + "xxx" + Convert.ToString(row["Id"]) + "xxx" + cudzyslow + "|";
                    else
                        dane = dane + Convert.ToString(row["Szczegol4"]) + cudzyslow + "|";
                    // The due date is written as yyyy-MM-dd, and the currency closes the line
                    // followed by a space and CRLF.
                    dane = dane + cudzyslow + Convert.ToDateTime(row["Termin"]).ToString("yyyy-MM-dd") + cudzyslow + "|";
                    dane = dane + cudzyslow + Convert.ToString(row["Waluta"]) + cudzyslow + " \r\n";
                }
                // This cuts only the final CRLF, so a trailing space remains. With no rows, dane
                // stays empty.
                if (dane.Length > 2)
                    dane = dane.Substring(0, dane.Length - 2);
                // The adapter and data set are released before the text is returned as a single
                // element.
                ds.Dispose();
                da.Dispose();
                wynik = new string[] { dane };
                return wynik;
            }
        }

        internal partial class BankowoscOnLine
        {
            /// <summary>
            /// Set only by the two-argument constructor; the parameterless constructor leaves them
            /// as "" and 0.
            /// </summary>
            private string sWaluta = "";
            private long lIdPaczki = 0L;

            public BankowoscOnLine()
            {
            }

            /// <summary>
            /// Returns 1 when the dialog is cancelled, when the bank reports no operations, or when
            /// the main block fails; otherwise it returns 0. del is called by reflection with a
            /// message and a level, so its target must take a string and an int.
            /// </summary>
            public int PobierzDaneWyciaguBO(Delegate del, int iStatus, BankOperator.E_Kodowanie eKod, int idSystemu, string s_AdresSerweraBO, string s_plikKluczaBO, string s_HasloBO, string s_KontoFirma, string s_id)
            {
                int wynik = 0;
                try
                {
                    int iloscPLN = 0;
                    int iloscWal = 0;
                    // The dialog supplies the start and end dates as strings and the list of
                    // chosen accounts. On Cancel it is disposed and nothing else runs.
                    frm_PodajDateWyciagu frm = new frm_PodajDateWyciagu(idSystemu);
                    if (frm.ShowDialog() == DialogResult.Cancel)
                    {
                        frm.Dispose();
                        frm = null;
                        return 1;
                    }
                    string dataOd = frm.sDataOd;
                    string dataDo = frm.sDataDo;
                    string[] wybraneKonta = frm.sWybraneKonta;
                    frm.Dispose();
                    frm = null;
                    // The two windows are repainted before the long-running work, and a wait
                    // cursor is shown during it.
                    WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia).Refresh();
                    WelvaNex.DajOkno(WelvaNex.E_Okna.Wyciagi).Refresh();
                    Kursorek2 kursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
                    kursor.ZerujKursor(this);
                    SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);
                    // The SQL from HashSMCreate is run on cnn before the loop. Every later
                    // statement on #sm goes through the same cmd and connection, because a SQL
                    // Server local temp table lives only as long as the session that created it.
                    string sSql = BankOperator.HashSMCreate();
                    SqlCommand cmd = null;
                    try
                    {
                        try
                        {
                            cnn.Open();
                            SqlDataAdapter daKonta = new SqlDataAdapter("select * from tbl_MapowanieKont where akt = 1", cnn);
                            DataSet dsKonta = new DataSet();
                            daKonta.Fill(dsKonta, "Konta");
                            cmd = new SqlCommand(sSql, cnn);
                            cmd.ExecuteNonQuery();
                            log.Log("1", "", "", "PobierzDaneWyciaguBO", 26389);
                            // The online-banking object is chosen by idSystemu and serves every
                            // selected account.
                            LanteDex.CDCInterface bank = WelvaNex.GetOnLineBankingObjectByIdSystemu(idSystemu);
                            log.Log("2", "", "", "PobierzDaneWyciaguBO", 26391);
                            List<LanteDex.DataStructures.GetStatementResponse> wyciagi = new List<LanteDex.DataStructures.GetStatementResponse>();
                            log.Log("3", "", "", "PobierzDaneWyciaguBO", 26393);
                            int nrWyciagu = 0;
                            int nrKonta = 0;
                            // For each account the steps are: fetch statements, clear #sm, insert
                            // each position, report counts, run the conversion procedure, then
                            // clear #sm again.
                            while (nrKonta < wybraneKonta.Length)
                            {
                                object[] parametry;
                                try
                                {
                                    log.Log(wybraneKonta[nrKonta]?.ToString(), "", "", "PobierzDaneWyciaguBO", 26399);
                                    // Spaces are removed, any 'P' or 'L' at either end is trimmed,
                                    // and "PL" is put in front. So both "PL12 3456" and "123456"
                                    // become "PL123456".
                                    wyciagi = bank.GetStatementByPeriod("PL" + wybraneKonta[nrKonta].Replace(" ", string.Empty).Trim(new char[] { 'P', 'L' }), Convert.ToDateTime(dataOd), Convert.ToDateTime(dataDo));
                                    // Clearing first means the procedure sees only this account's
                                    // positions.
                                    sSql = "delete from #sm";
                                    cmd.CommandText = sSql;
                                    cmd.ExecuteNonQuery();
                                    log.Log("4", "", "", "PobierzDaneWyciaguBO", 26410);
                                    string kwota = "";
                                    string typ = "";
                                    string waluta = "";
                                    string kontoKontrahenta = "";
                                    string dataOperacji = "";
                                    string kontrahent = "";
                                    string numerWyciagu = "";
                                    string kraj = "";
                                    string szczegol = "";
                                    string idPozycji = "";
                                    string dodatkowe = "";
                                    string referenceNumber = "";
                                    foreach (LanteDex.DataStructures.GetStatementResponse wyciag in wyciagi)
                                    {
                                        // The statement counter is not reset between accounts, so
                                        // the "(nr.N)" suffix numbers statements across the whole
                                        // run.
                                        nrWyciagu++;
                                        log.Log("Wyciąg, " + wyciag.ReportPositions?.ToString() + "pozycji", "", "", "PobierzDaneWyciaguBO", 26428);
                                        for (int poz = 0; poz < wyciag.ReportPositions.Count; poz++)
                                        {
                                            log.Log("Pozycja" + poz.ToString(), "", "", "PobierzDaneWyciaguBO", 26431);
                                            typ = wyciag.ReportPositions[poz].Typ.ToString();
                                            // Credits keep the amount as given. Debits always get
                                            // a single minus, so 150.00 and -150.00 both become
                                            // "-150.00".
                                            if (typ == "CRDT")
                                            {
                                                kwota = wyciag.ReportPositions[poz].Kwota.ToString();
                                            }
                                            if (typ == "DBIT")
                                            {
                                                kwota = "-" + wyciag.ReportPositions[poz].Kwota.ToString().Replace("-", "");
                                            }
                                            waluta = wyciag.ReportPositions[poz].Waluta?.ToString();
                                            dataOperacji = wyciag.ReportPositions[poz].DataOperacji.ToString();
                                            if (wyciag.ReportPositions[poz].KontoKontrahenta != null)
                                            {
                                                kontoKontrahenta = wyciag.ReportPositions[poz].KontoKontrahenta.ToString().Replace(" ", string.Empty).Trim(new char[] { 'P', 'L' });
                                            }
                                            kontrahent = wyciag.ReportPositions[poz]?.Kontrahent?.ToString()?.Replace("(", "")?.Replace(")", "")?.Replace("|", " ");
                                            // The bank's statement number is stored together with
                                            // the running counter, for example "12(nr.3)".
                                            numerWyciagu = wyciag.ReportPositions[poz].NumerWyciagu?.ToString() + "(nr." + nrWyciagu.ToString() + ")";
                                            if (wyciag.ReportPositions[poz].Kraj != null)
                                            {
                                                kraj = wyciag.ReportPositions[poz].Kraj.ToString() + s_KontoFirma.Replace(" ", string.Empty).Trim(new char[] { 'P', 'L' });
                                            }
                                            // Apostrophes and parentheses are removed, "|" becomes
                                            // a space, and a missing value becomes "". Some fixed
                                            // phrases are then cut from the text.
                                            szczegol = wyciag.ReportPositions[poz].Szczegol?.ToString().Replace("'", "").Replace("(", "").Replace(")", "").Replace("|", " ") ?? "";
                                            szczegol = szczegol.Replace("PRZELEW PRZYCHODZ?CY", "").Replace("PRZEKSI?GOWANIE VAT", "").Replace("Z R-ku:", "").Replace("Na R-ku", "");
                                            // The position id is kept only if it carries the xxx
                                            // marker that the export methods write. Every "xxx" is
                                            // then removed, so "xxx1234xxx" gives "1234" and text
                                            // without the marker gives "0".
                                            idPozycji = wyciag.ReportPositions[poz].IdPozycji == null ? "0" : wyciag.ReportPositions[poz].IdPozycji.ToString();
                                            if (!idPozycji.Contains("xxx"))
                                            {
                                                idPozycji = "0";
                                            }
                                            idPozycji = idPozycji.Replace("xxx", "");
                                            dodatkowe = "brak";
                                            referenceNumber = wyciag.ReportPositions[poz].ReferenceNumber;
                                            // Only idSystemu, an int, is concatenated into the
                                            // SQL; every other value goes in as a parameter.
                                            sSql = "set nocount on set dateformat ymd insert into #sm (IdSystemu, Kwota,Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy,Dodatkowe,ReferenceNumber, DataOperacji) values (" + idSystemu.ToString() + ",@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta,@IdPozycji,@DataWyc,@NrWyc,@KontoFirmy,@Dodatkowe, @ReferenceNumber, @DataOperacji)";
                                            log.Log("sSql = " + sSql, "", "", "PobierzDaneWyciaguBO", 26463);
                                            cmd.CommandText = sSql;
                                            cmd.Parameters.Clear();
                                            // The decimal comma is turned into a dot so the server
                                            // reads the amount the same way on every culture.
                                            cmd.Parameters.AddWithValue("@Kwota", kwota.Replace(",", "."));
                                            cmd.Parameters.AddWithValue("@Kontrahent", BankOperator.MySubstring(kontrahent, 0, 8000).Replace("'", ""));
                                            cmd.Parameters.AddWithValue("@Szczegol", BankOperator.MySubstring(szczegol, 0, 8000) ?? "");
                                            cmd.Parameters.AddWithValue("@Waluta", waluta ?? "");
                                            cmd.Parameters.AddWithValue("@KontoKontrahenta", kontoKontrahenta ?? "");
                                            cmd.Parameters.AddWithValue("@IdPozycji", idPozycji);
                                            // The date is formatted as "MM.dd.yyyy hh:mm:ss" and
                                            // cut to its first 10 characters, leaving
                                            // "MM.dd.yyyy". DataOperacji receives the same value.
                                            cmd.Parameters.AddWithValue("@DataWyc", BankOperator.MySubstring(Convert.ToDateTime(dataOperacji).ToString("MM.dd.yyyy hh:mm:ss"), 0, 10) ?? "");
                                            cmd.Parameters.AddWithValue("@NrWyc", numerWyciagu);
                                            // The account is stored exactly as chosen in the
                                            // dialog, before the PL normalising done for the bank
                                            // call.
                                            cmd.Parameters.AddWithValue("@KontoFirmy", wybraneKonta[nrKonta] ?? "");
                                            cmd.Parameters.AddWithValue("@Dodatkowe", dodatkowe.Replace("'", string.Empty));
                                            cmd.Parameters.AddWithValue("@ReferenceNumber", referenceNumber ?? "");
                                            cmd.Parameters.AddWithValue("@DataOperacji", BankOperator.MySubstring(Convert.ToDateTime(dataOperacji).ToString("MM.dd.yyyy hh:mm:ss"), 0, 10) ?? "");
                                            cmd.ExecuteNonQuery();
                                            cmd.Parameters.Clear();
                                            // These counts feed the two progress messages and are
                                            // reset after each account.
                                            if (waluta == "PLN")
                                                iloscPLN++;
                                            else
                                                iloscWal++;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // The parameters are cleared so the next statements on the
                                    // shared cmd do not carry leftovers.
                                    cmd.Parameters.Clear();
                                    log.Log("5", "", "", "PobierzDaneWyciaguBO", 26472);
                                    log.Log(ex.Message, "", "", "PobierzDaneWyciaguBO", 26473);
                                    // A "No operations" error stops the whole import with return
                                    // 1. The finally block still closes the connection and
                                    // restores the cursor. Other errors only show a message, and
                                    // the loop goes on to report and convert whatever this account
                                    // inserted.
                                    if (ex.ToString().Contains("No operations"))
                                    {
                                        log.Log("6", "", "", "PobierzDaneWyciaguBO", 26476);
                                        kursor.ZerujKursor(this);
                                        MessageBox.Show("Brak wyciągów dla podanego zakresu dat.", "Wczytywanie wyciągu nie powiodło się...", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                                        return 1;
                                    }
                                    log.Log("7", "", "", "PobierzDaneWyciaguBO", 26483);
                                    MessageBox.Show("Błąd w Metodzie PobierzDaneWyciaguBO:" + ex.ToString() + ex.InnerException?.Message);
                                    log.Log("8", "", "", "PobierzDaneWyciaguBO", 26485);
                                }
                                // Progress is reported with level 2. The same array is reused with
                                // only its text changed.
                                parametry = new object[] { "W wyciągu znaleziono " + iloscPLN.ToString() + " pozycji w PLN", 2 };
                                del.Method.Invoke(del.Target, parametry);
                                parametry[0] = "W wyciągu znaleziono " + iloscWal.ToString() + " pozycji w walucie";
                                del.Method.Invoke(del.Target, parametry);
                                // The conversion procedure gets the current user id and iStatus
                                // and runs once per account under _iCmd_TimeOut, after which #sm
                                // is emptied.
                                sSql = "exec sp_KONWERTUJ_POZYCJE_WYCIAGOW " + DaneUsera.Id.ToString() + "," + iStatus.ToString();
                                cmd.CommandText = sSql;
                                cmd.CommandTimeout = _iCmd_TimeOut;
                                cmd.ExecuteNonQuery();
                                sSql = "delete from #sm";
                                cmd.CommandText = sSql;
                                cmd.ExecuteNonQuery();
                                iloscWal = 0;
                                iloscPLN = 0;
                                daKonta.Dispose();
                                dsKonta.Dispose();
                                nrKonta++;
                            }
                            // This final clear leaves #sm empty even if the last procedure call
                            // left rows behind.
                            sSql = "delete from #sm";
                            cmd.CommandText = sSql;
                            cmd.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            // Failures outside the per-account handler are reported with level 1
                            // and make the method return 1.
                            object[] parametry = new object[] { "Wystąpił błąd: " + ex.Message + " wczytywanie pliku zostało przerwane!", 1 };
                            del.Method.Invoke(del.Target, parametry);
                            wynik = 1;
                        }
                    }
                    finally
                    {
                        // cmd may still be null if the failure came before it was created. Closing
                        // the connection also ends the session that holds #sm.
                        cmd?.Dispose();
                        cnn.Close();
                        cnn.Dispose();
                        kursor.ZerujKursor(this);
                        kursor = null;
                    }
                    return wynik;
                }
                catch (Exception ex)
                {
                    // The line number comes from the first stack frame and is 0 when no symbol
                    // file is available. Answering Yes shows the full stack trace.
                    if (MessageBox.Show("Wystąpiły błędy: \n\n" + ex.Message + "\n\n W linii" + new System.Diagnostics.StackTrace(ex, true).GetFrame(0).GetFileLineNumber().ToString() + "\n\nWyświetlić szczegóły?", "Błąd...", MessageBoxButtons.YesNo, MessageBoxIcon.Hand) != DialogResult.No)
                    {
                        MessageBox.Show(ex.StackTrace, "Wystąpił błąd", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    return wynik;
                }
            }

            /// <summary>
            /// Stores the currency and package id in the fields that the parameterless constructor
            /// leaves at their defaults.
            /// </summary>
            public BankowoscOnLine(string Waluta, long IdPaczki)
            {
                sWaluta = Waluta;
                lIdPaczki = IdPaczki;
            }
        }
    }
}
