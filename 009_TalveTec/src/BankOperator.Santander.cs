/*
 * Builds the text of bank transfer export files from the rows that UstawZapytanieDa selects for
 * batch lIdPaczki. SqlDataAdapter.Fill runs the query on the caller's cnn, opening it first if it
 * is closed. DajDanePlikuPLN writes one comma-separated record per row, with quoted multi-line
 * fields joined by "|". DajDanePlikuWAL and DajDanePlikuWAL_OLD write a foreign-currency file: a
 * header taken from the first row, then one SWIFT-style block per row. Both look up each row's
 * transfer fee over their own connections on WelvaNex.CurrCnnStr, and both call ZnajdzPlik to get
 * the file name they put in the header. IBresok only stores a directory, currency and batch id, or
 * a single file path, for later use.
 */
using System.Data.SqlClient;
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace TalveTec
{
    internal partial class BankOperator
    {
        internal partial class Santander
        {
            // procedury obsługiwane na potrzeby eksportu na stronę - tworzymy zawartość pliku

            public string ZnajdzPlik(string sWaluta)
            {
                // Builds the prefix "<sKatalog>\yyyy_MM_dd_" from today's date and returns
                // FileOperator.FindFirstFreeFile's result for it unchanged.
                string sPlik = "";
                string date = DateTime.Now.ToString("yyyy_MM_dd_");
                // The comparison is case-sensitive, so "pln", "USD" or any other value takes the
                // foreign-currency extension sFileExtWAL.
                if (sWaluta == "PLN")
                    sPlik = FileOperator.FindFirstFreeFile(sKatalog + "\\" + date, sFileExtPLN);
                else
                    sPlik = FileOperator.FindFirstFreeFile(sKatalog + "\\" + date, sFileExtWAL);
                return sPlik;
            }

            public string[] DajDanePlikuPLN(ref SqlConnection cnn)
            {
                // Accumulates every record of the batch; each record ends with "\r\n", and the
                // last one is trimmed off after the loop.
                string sText = "";
                // The double quote wraps each field that holds several "|"-separated lines.
                string cRozdzielnik = "\"";

                SqlDataAdapter cda = new SqlDataAdapter();
                UstawZapytanieDa(ref cda, lIdPaczki);

                cda.SelectCommand.Connection = cnn;
                DataSet rs = new DataSet();
                cda.Fill(rs);

                foreach (DataRow row in rs.Tables[0].Rows)
                {

                    // A bit column converts to "True" or "False", so lower-casing it makes the
                    // test match; DBNull converts to "" and counts as not split payment.
                    bool czySP = (Convert.ToString(row["CzySP"]))?.ToLower() == "true";
                    string vatSP = "0";
                    if (row["VAT"] != DBNull.Value)
                    {
                        // VAT is rounded to 2 places and any '.' becomes ','; e.g. 23.456 gives
                        // 23.46 and then "23,46". The separator is set again from the INI setting
                        // when czySP is true.
                        vatSP = Math.Round((Convert.ToDouble(row["VAT"])), 2).ToString("#########0.00")?.Replace(".", ",") ?? "0";
                    }
                    // Dashes are stripped from the tax id, e.g. "123-456-32-18" gives
                    // "1234563218".
                    string nipSP = (Convert.ToString(row["NIP"]))?.Replace("-", "") ?? "";

                    // "|" separates lines inside a field, so it is turned into "/", and brackets
                    // are dropped; e.g. "FV|12|[A]" gives "FV/12/A". An empty result falls back to
                    // the first 35 characters of Szczegol1.
                    string nrDokumentu = Convert.ToString(row["NrFaktury"])?.ToString()?.Replace("|", "/").Replace("[", "").Replace("]", "") ?? "";
                    if (nrDokumentu == "")
                        nrDokumentu = MySubstring(Convert.ToString(row["Szczegol1"]), 0, 35);
                    // Spaces are removed so the account goes out as one digit string and the
                    // Length test below counts only its characters.
                    string sKontoOdbiorcy = Convert.ToString(row["KontoKontrahent"]).Replace(" ", "");
                    // Every record starts with the fixed code 110, followed by the due date as
                    // yyyyMMdd.
                    sText = sText + "110,";
                    sText = sText + Convert.ToDateTime(row["Termin"]).ToString("yyyyMMdd") + ",";
                    // The amount goes out in hundredths as a whole number: 150.25 gives 15025.
                    // Math.Round uses round-half-to-even, and Convert.ToString of an integral
                    // double prints no decimals.
                    double dKwota = Math.Round(Convert.ToDouble(row["Kwota"]) * 100);
                    sText = sText + Convert.ToString(dKwota) + ",";
                    // Offset 2 with length 8 takes the 8 digits that follow the 2 check digits of
                    // the ordering account.
                    sText = sText + MySubstring(Convert.ToString(row["KontoFirma"]), 2, 8) + ","; // NRB WIERSZ 1 FIRMA
                    sText = sText + "0,"; // kod generowania potwierdzenia punktów
                    sText = sText + cRozdzielnik + Convert.ToString(row["KontoFirma"]) + cRozdzielnik + ","; // NRB Wiersz 1 firma
                    sText = sText + cRozdzielnik + sKontoOdbiorcy + cRozdzielnik + ","; // NRB Wiersz 1 kontrahent
                    // The ordering party block has four "|"-joined lines: Firma1, BankFirma,
                    // Firma3 and Firma4, inside one quoted field.
                    sText = sText + cRozdzielnik + Convert.ToString(row["Firma1"]) + "|";
                    sText = sText + Convert.ToString(row["BankFirma"]) + "|";
                    sText = sText + Convert.ToString(row["Firma3"]) + "|";
                    sText = sText + Convert.ToString(row["Firma4"]) + cRozdzielnik + ",";
                    // The recipient block holds Kontrahent1, Kontrahent3 and Kontrahent4, each
                    // followed by "|", and is closed by the quote on the next line.
                    sText = sText + cRozdzielnik + Convert.ToString(row["Kontrahent1"]) + "|";
                    sText = sText + Convert.ToString(row["Kontrahent3"]) + "|";
                    sText = sText + Convert.ToString(row["Kontrahent4"]) + "|";
                    sText = sText + cRozdzielnik + ",";
                    sText = sText + "0,"; // Kod rozliczenia
                    // For an account longer than 10 characters, the 8 digits after the check
                    // digits are written; a shorter value is written whole.
                    if (sKontoOdbiorcy.Length > 10)
                        sText = sText + sKontoOdbiorcy.Substring(2, 8) + ","; // NRB Banku Operatora
                    else
                        sText = sText + sKontoOdbiorcy + ",";
                    // Split-payment rows replace the four free-text lines with a structured
                    // "/VAT/…/IDC/…/INV/…/TXT/…" string, and they use execution code 53 at the end
                    // of the record instead of 51.
                    if (czySP == true)
                    {
                        // The setting read through WelvaNex.CzytajINI decides the decimal
                        // separator of the VAT amount: "1" keeps a comma, anything else gives a
                        // dot.
                        if (WelvaNex.CzytajINI("PrzecinekVAT") == "1")
                            vatSP = vatSP.Replace(".", ",");
                        else
                            vatSP = vatSP.Replace(",", ".");

                        string dok = "";
                        // dok starts with the opening quote, so the quote counts toward the first
                        // 32-character segment cut below.
                        dok = dok + cRozdzielnik;
                        dok = dok + "/VAT/" + vatSP;
                        dok = dok + "/IDC/" + nipSP;
                        // The invoice number is cut to 33 characters and passed through
                        // WelvaNex.WytnijWNawiasach; if that leaves it empty, Szczegol1 is used
                        // again.
                        nrDokumentu = WelvaNex.WytnijWNawiasach(MySubstring(nrDokumentu, 0, 33));
                        if (nrDokumentu == "")
                            nrDokumentu = MySubstring(Convert.ToString(row["Szczegol1"]), 0, 35);
                        // When bit 0x0040 of status is set, the invoice number is replaced by a
                        // month as "yyyy-MM". For example, status 0x41 gives 0x41 & 0x40 = 0x40,
                        // so the bit counts as set.
                        if ((Convert.ToInt16(row["status"]) & 0x0040) == 0x0040)
                        {
                            string tt = "";
                            try
                            {
                                // Single quotes are doubled so the number stays inside the SQL
                                // literal. The month comes from datadok of the first matching
                                // fk.dokumenty row.
                                tt = WelvaNex.DajWartosc("select top 1 datadok from fk.dokumenty where nazwa like '" + nrDokumentu.Replace("'", "''") + "'", WelvaNex.BazaFKCnnStr);
                                nrDokumentu = Convert.ToDateTime(tt).ToString("yyyy-MM").ToString();
                            }
                            catch
                            {
                                // A failed lookup or a value that cannot be converted lands here,
                                // and the month is taken from the row's own Termin instead.
                                nrDokumentu = ((DateTime)row["termin"]).ToString("yyyy-MM").ToString();
                            }
                        }
                        dok = dok + "/INV/" + nrDokumentu;
                        dok = dok + "/TXT/";
                        // When the xxx column is "0", the marker "xxx<Id>xxx" goes in front of
                        // Szczegol1 so the transfer can be matched back to its row. For Id 123,
                        // "xxx123xxx" takes 9 of the 32 characters.
                        if (Convert.ToString(row["xxx"]) == "0")
                            dok = dok + MySubstring("xxx" + Convert.ToString(row["Id"]) + "xxx" + Convert.ToString(row["Szczegol1"]), 0, 32);
                        else
                            dok = dok + MySubstring(Convert.ToString(row["Szczegol1"]), 0, 32);

                        // The structured string is split at offsets 0, 32, 64 and 96 into four
                        // lines of at most 32, 32, 32 and 35 characters, joined by "|".
                        sText = sText + MySubstring(dok, 0, 32) + "|";
                        sText = sText + MySubstring(dok, 32, 32) + "|";
                        sText = sText + MySubstring(dok, 64, 32) + "|";
                        sText = sText + MySubstring(dok, 96, 35);

                        sText = sText + cRozdzielnik + ",";
                    }
                    else
                    {
                        // Without split payment, Szczegol1 to Szczegol3 are each cut to 35
                        // characters and written as the first three lines of the quoted title.
                        sText = sText + cRozdzielnik + MySubstring(Convert.ToString(row["Szczegol1"]), 0, 35) + "|";
                        sText = sText + MySubstring(Convert.ToString(row["Szczegol2"]), 0, 35) + "|";
                        sText = sText + MySubstring(Convert.ToString(row["Szczegol3"]), 0, 35) + "|";

                        // This is the length of the marker; e.g. Id 123 gives "xxx123xxx", 9
                        // characters, so Szczegol4 is cut to 26 and the line stays at 35.
                        int lDlugoscxxx = ("xxx" + Convert.ToString(row["Id"]) + "xxx").Length;
                        if (Convert.ToString(row["xxx"]) == "0")
                            sText = sText + MySubstring(Convert.ToString(row["Szczegol4"]), 0, 35 - lDlugoscxxx) + "xxx" + Convert.ToString(row["Id"]) + "xxx" + cRozdzielnik + ",";   // Opis linii 4 musi zostać przekazany, jeśli dotyczy - jako symbol 
                        else
                            sText = sText + MySubstring(Convert.ToString(row["Szczegol4"]), 0, 35) + cRozdzielnik + ",";   // Opis linii 4 musi zostać przekazany, jeśli dotyczy - jako symbol 
                    }

                    // These are empty quoted placeholders that keep the field count of each record
                    // fixed.
                    sText = sText + cRozdzielnik + cRozdzielnik + ",";   // Operator
                    sText = sText + cRozdzielnik + cRozdzielnik + ",";   // Konto walutowe

                    if (czySP == true)
                    {
                        sText = sText + cRozdzielnik + "53" + cRozdzielnik + "," + cRozdzielnik + cRozdzielnik + "\r\n"; // Tryb wykonania
                    }
                    else
                    {
                        sText = sText + cRozdzielnik + "51" + cRozdzielnik + "," + cRozdzielnik + cRozdzielnik + "\r\n"; // Tryb wykonania
                    }
                }
                // The check drops only the final "\r\n". With no rows sText stays empty, and an
                // empty string is returned.
                if (sText.Length > 2)
                    sText = sText.Substring(0, sText.Length - 2);
                rs.Dispose();
                cda.Dispose();

                // The whole file content is returned as the single element of the array.
                return new string[] { sText };
            }

            public string[] DajDanePlikuWAL(ref SqlConnection cnn)
            {
                // Holds the whole foreign-currency file. It begins with "\r\n" because every line
                // is written with the separator in front.
                string sText = "";
                // lLicznik is incremented per row but not read anywhere below.
                int lLicznik = 0;
                string sNastepnaLinia = "\r\n";
                bool bPierwszy = true;
                double dKwotaSuma = 0;
                // First holds the batch count for the :03: header line; after the header it is
                // reset and reused as the per-message sequence number.
                int lIloscTransakcji = 0;

                string sNazwaPliku = "";
                // jeżeli plik misi zostać zapisany w pliku to np   ....\2025_10_06_0000104928.PLA

                sNazwaPliku = ZnajdzPlik("USD");

                // Keeps the path from today's date prefix onward, so only the bare file name goes
                // into the :07: header line.
                int lpoz = sNazwaPliku.IndexOf(DateTime.Now.ToString("yyyy_MM_dd_"));
                sNazwaPliku = sNazwaPliku.Substring(lpoz);

                SqlDataAdapter cda = new SqlDataAdapter();
                UstawZapytanieDa(ref cda, lIdPaczki);

                cda.SelectCommand.Connection = cnn;
                DataSet rs = new DataSet();
                cda.Fill(rs);

                // The first pass over the rows totals the count and the amount sum, because the
                // header written before the first block needs both.
                foreach (DataRow row in rs.Tables[0].Rows)
                {
                    lIloscTransakcji++;
                    dKwotaSuma = dKwotaSuma + Convert.ToDouble(row["Kwota"]);
                }

                foreach (DataRow row in rs.Tables[0].Rows)
                {
                    lLicznik = lLicznik + 1;

                    // ustalam koszt przeliewu
                    string ss = "";
                    SqlConnection cnn1 = new SqlConnection(WelvaNex.CurrCnnStr);
                    // This is the default fee of the bank system that the row's IdSystemBankowy
                    // maps to.
                    SqlCommand cmd1 = new SqlCommand("select w.KosztPrzelewu from tbl_WybraneSystemy w inner join tbl_mapowanieKont m on w.id = m.idSystem  where m.id = @id", cnn1);
                    cmd1.Parameters.AddWithValue("@id", row["IdSystemBankowy"]);
                    try
                    {
                        cnn1.Open();
                        ss = Convert.ToString(cmd1.ExecuteScalar());
                    }
                    catch
                    {
                        // A failed default lookup is reported to the user, but the export still
                        // continues.
                        MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!");
                    }
                    finally
                    {
                        cnn1.Close();
                        cnn1.Dispose();
                        cmd1.Dispose();
                    }

                    // ustalam koszt przeliewu
                    cda = new SqlDataAdapter("Select * from tbl_Pozycje", WelvaNex.CurrCnnStr);
                    try
                    {
                        cnn1 = new SqlConnection(WelvaNex.CurrCnnStr);
                        // A fee stored on the row itself in tbl_Pozycje overrides the default. No
                        // row gives a null scalar, and a NULL column gives DBNull, whose text is
                        // "", so in both cases the default stays.
                        cmd1 = new SqlCommand("select KosztPrzelewu from tbl_Pozycje w where w.id = @id", cnn1);
                        cmd1.Parameters.AddWithValue("@id", row["Id"]);
                        try
                        {
                            cnn1.Open();
                            if (cmd1.ExecuteScalar() != null)
                            {
                                if (cmd1.ExecuteScalar().ToString() != "")
                                {
                                    ss = Convert.ToString(cmd1.ExecuteScalar());
                                }
                            }
                        }
                        catch
                        {

                        }
                        finally
                        {
                            cnn1.Close();
                            cnn1.Dispose();
                            cmd1.Dispose();
                        }
                        cda.Dispose();
                    }
                    catch
                    {
                        MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!");
                    }
                    finally
                    {
                        cda.Dispose();
                    }


                    // Despite the name, this holds the recipient's account; it is used in the NRB2
                    // lines and after ":59:/".
                    string sRKontoNadawcy = Convert.ToString(row["KontoKontrahent"]);

                    // The header is written once, from the first row: ordering party name, total
                    // amount, transaction count, sender code, name lines and file name.
                    if (bPierwszy)
                    {
                        bPierwszy = false;
                        sText = sText + sNastepnaLinia + ":01:" + conwert26(Convert.ToString(row["Firma1"]));
                        // The total is formatted with two decimals and a comma; e.g. 1000 + 234.5
                        // gives "1234,50". Replacing '.' gives a comma whatever the culture's
                        // separator.
                        sText = sText + sNastepnaLinia + ":02:" + dKwotaSuma.ToString("############0.00").Replace(".", ",");
                        sText = sText + sNastepnaLinia + ":03:" + lIloscTransakcji.ToString();
                        string tmpKonto = "";
                        // The sender code is the SWIFT code of the ordering party if there is one.
                        // Otherwise it is the 8 bank digits of KontoFirma, and if both are empty,
                        // a fixed placeholder.
                        if (Convert.ToString(row["SWIFTFirma"]) == "")
                            tmpKonto = MySubstring(Convert.ToString(row["KontoFirma"]), 2, 8);
                        else
                            tmpKonto = Convert.ToString(row["SWIFTFirma"]);
                        if (tmpKonto == "")
                            tmpKonto = "xxxxxxxxxxx";

                        sText = sText + sNastepnaLinia + ":04:" + tmpKonto;
                        sText = sText + sNastepnaLinia + ":05:" + conwert26(Convert.ToString(row["Firma1"]));
                        // Only non-blank Firma2 to Firma4 lines are written, so the header has
                        // between one and four name lines.
                        if (conwert26(Convert.ToString(row["Firma2"])).Trim() != "") sText = sText + sNastepnaLinia + conwert26(Convert.ToString(row["Firma2"]));
                        if (conwert26(Convert.ToString(row["Firma3"])).Trim() != "") sText = sText + sNastepnaLinia + conwert26(Convert.ToString(row["Firma3"]));
                        if (conwert26(Convert.ToString(row["Firma4"])).Trim() != "") sText = sText + sNastepnaLinia + conwert26(Convert.ToString(row["Firma4"]));
                        sText = sText + sNastepnaLinia + ":07:" + conwert26(sNazwaPliku).ToUpper() + "\n";
                        // Resetting to 0 makes the increment below number the first message 1, the
                        // second 2, and so on.
                        lIloscTransakcji = 0;
                    }
                    else
                        sText = sText + "$";

                    lIloscTransakcji = lIloscTransakcji + 1;
                    // These are the SWIFT basic and application headers ({1:F01…}{2:I100…}),
                    // ending with the opening of text block {4:, which "-}" closes at the end of
                    // the row.
                    sText = sText + sNastepnaLinia + "{1:F01";
                    if (Convert.ToString(row["SWIFTFirma"]) == "")
                        sText = sText + MySubstring(Convert.ToString(row["KontoFirma"]), 2, 8) + "xxxx"; // z dodatkowym kodem PLN (A, B, C itp)
                    else
                        sText = sText + DodajSpacje(Convert.ToString(row["SWIFTFirma"]), 12, "P").Replace(" ", "x");
                    // The spaces that DodajSpacje adds to the sequence number become '0', giving a
                    // 6-character field after the fixed "0001".
                    sText = sText + "0001" + DodajSpacje(lIloscTransakcji.ToString(), 6, "L").Replace(" ", "0");
                    sText = sText + "}{2:I100" + DodajSpacje(Convert.ToString(row["SWIFTKontrahent"]), 12, "P").Replace(" ", "x") + "N1}{4:";

                    sText = sText + sNastepnaLinia + ":20:" + DateTime.Now.ToString("yyyyMMdd") + "00000000";

                    DateTime tDate = Convert.ToDateTime(row["Termin"]);
                    // :32A: holds the value date as yyMMdd, then the currency, then the amount
                    // with a comma; e.g. USD and 1234.5 give "USD1234,50".
                    sText = sText + sNastepnaLinia + ":32A:" + tDate.ToString("yyMMdd");
                    sText = sText + Convert.ToString(row["Waluta"]).ToUpper();
                    sText = sText + Convert.ToDouble(row["Kwota"]).ToString("############0.00").Replace(".", ",");

                    sText = sText + sNastepnaLinia + ":50:" + Convert.ToString(row["Firma1"]);
                    if (Convert.ToString(row["Firma2"]).Trim() != "") sText = sText + sNastepnaLinia + Convert.ToString(row["Firma2"]);
                    if (Convert.ToString(row["Firma3"]).Trim() != "") sText = sText + sNastepnaLinia + Convert.ToString(row["Firma3"]);
                    if (Convert.ToString(row["Firma4"]).Trim() != "") sText = sText + sNastepnaLinia + Convert.ToString(row["Firma4"]);

                    // Every "PL" in the ordering account is removed, not just a leading one.
                    sText = sText + sNastepnaLinia + ":52D:" + Convert.ToString(row["KontoFirma"]).Replace("PL", "");

                    // NRB2
                    string sRx = Convert.ToString(row["KontoFirma"]);
                    string sR = "";
                    // Up to two leading non-digit characters are stripped from the ordering
                    // account; e.g. "PL61109…" becomes "61109…". Values of 2 characters or fewer
                    // are kept as they are.
                    if (sRx.Length > 2)
                    {
                        string sq = sRx.Substring(0, 1);
                        if (sq != "0" && sq != "1" && sq != "2" && sq != "3" && sq != "4" && sq != "5" && sq != "6" && sq != "7" && sq != "8" && sq != "9")
                        {
                            sRx = sRx.Substring(1);
                        }
                        sq = sRx.Substring(0, 1);
                        if (sq != "0" && sq != "1" && sq != "2" && sq != "3" && sq != "4" && sq != "5" && sq != "6" && sq != "7" && sq != "8" && sq != "9")
                        {
                            sRx = sRx.Substring(1);
                        }
                    }

                    // sR collects the non-digit characters among the first two of the recipient
                    // account; e.g. "DE89…" gives "DE", "D5…" gives "D", and an all-digit account
                    // gives "".
                    if (sRKontoNadawcy.Length > 2)
                    {
                        string sq = sRKontoNadawcy.Substring(0, 1);
                        if (sq != "0" && sq != "1" && sq != "2" && sq != "3" && sq != "4" && sq != "5" && sq != "6" && sq != "7" && sq != "8" && sq != "9")
                        {
                            sR = sq;
                        }
                        sq = sRKontoNadawcy.Substring(1, 1);
                        if (sq != "0" && sq != "1" && sq != "2" && sq != "3" && sq != "4" && sq != "5" && sq != "6" && sq != "7" && sq != "8" && sq != "9")
                        {
                            sR = sR + sq;
                        }
                    }
                    sText = sText + sNastepnaLinia + sRx;
                    sText = sText + sNastepnaLinia + Convert.ToString(row["Waluta"]).ToUpper() + Convert.ToDouble(row["Kwota"]).ToString("############0.00").Replace(".", ",");
                    // The country letters follow 15 spaces and are written twice, e.g. "
                    // DE DE".
                    sText = sText + sNastepnaLinia + "               " + sR + " " + sR;

                    sText = sText + sNastepnaLinia + ":57A:" + Convert.ToString(row["SWIFTKontrahent"]);

                    sText = sText + sNastepnaLinia + ":59:/" + sRKontoNadawcy;
                    // All four recipient lines are written even when blank, unlike the Firma lines
                    // above.
                    sText = sText + sNastepnaLinia + conwert26(Convert.ToString(row["Kontrahent1"])).ToUpper();
                    sText = sText + sNastepnaLinia + conwert26(Convert.ToString(row["Kontrahent2"])).ToUpper();
                    sText = sText + sNastepnaLinia + conwert26(Convert.ToString(row["Kontrahent3"])).ToUpper();
                    sText = sText + sNastepnaLinia + conwert26(Convert.ToString(row["Kontrahent4"])).ToUpper();

                    sText = sText + sNastepnaLinia + ":70:" + conwert26(Convert.ToString(row["Szczegol1"])).ToUpper();
                    sText = sText + sNastepnaLinia + conwert26(Convert.ToString(row["Szczegol2"])).ToUpper();
                    sText = sText + sNastepnaLinia + conwert26(Convert.ToString(row["Szczegol3"])).ToUpper();
                    // As in the PLN file, xxx equal to "0" appends the "xxx<Id>xxx" marker, here
                    // after the fourth title line.
                    if (Convert.ToString(row["xxx"]) == "0")
                        sText = sText + sNastepnaLinia + conwert26(Convert.ToString(row["Szczegol4"])).ToUpper() + "xxx" + Convert.ToString(row["Id"]) + "xxx";
                    else
                        sText = sText + sNastepnaLinia + conwert26(Convert.ToString(row["Szczegol4"])).ToUpper();

                    // The fee found for this row goes out after :71A:, or an empty value if both
                    // lookups gave nothing.
                    sText = sText + sNastepnaLinia + ":71A:" + ss;
                    sText = sText + sNastepnaLinia + ":72:00 00 00 00";
                    sText = sText + sNastepnaLinia + "N";

                    sText = sText + sNastepnaLinia + "-}";

                }

                rs.Dispose();
                cda.Dispose();
                // The whole text is upper-cased, so the markers come out as "XXX<Id>XXX" and the
                // placeholder as "XXXXXXXXXXX".
                return new string[] { sText.ToUpper() };
            }

            /// <summary>
            /// Builds the same header and per-row fields as DajDanePlikuWAL, but with a different
            /// layout. There are no "$" separators or {1:}{2:} header blocks, :01: holds today's
            /// date, and all Firma lines are written even when blank. Amounts use Convert.ToString
            /// with ',' turned into '.', and the result is not upper-cased.
            /// </summary>
            public string[] DajDanePlikuWAL_OLD(ref SqlConnection cnn)
            {
                string sText = "";
                int lLicznik = 0;
                string sNastepnaLinia = "\r\n";
                bool bPierwszy = true;
                double dKwotaSuma = 0;
                int lIloscTransakcji = 0;

                string sNazwaPliku = "";
                // jeżeli plik misi zostać zapisany w pliku to np   ....\2025_10_06_0000104928.PLA

                sNazwaPliku = ZnajdzPlik("USD");

                int lpoz = sNazwaPliku.IndexOf(DateTime.Now.ToString("yyyy_MM_dd_"));
                sNazwaPliku = sNazwaPliku.Substring(lpoz);

                SqlDataAdapter cda = new SqlDataAdapter();
                UstawZapytanieDa(ref cda, lIdPaczki);

                cda.SelectCommand.Connection = cnn;
                DataSet rs = new DataSet();
                cda.Fill(rs);

                foreach (DataRow row in rs.Tables[0].Rows)
                {
                    lIloscTransakcji++;
                    dKwotaSuma = dKwotaSuma + Convert.ToDouble(row["Kwota"]);
                }

                foreach (DataRow row in rs.Tables[0].Rows)
                {
                    lLicznik = lLicznik + 1;

                    // ustalam koszt przeliewu
                    string ss = "";
                    SqlConnection cnn1 = new SqlConnection(WelvaNex.CurrCnnStr);
                    SqlCommand cmd1 = new SqlCommand("select w.KosztPrzelewu from tbl_WybraneSystemy w inner join tbl_mapowanieKont m on w.id = m.idSystem  where m.id = @id", cnn1);
                    cmd1.Parameters.AddWithValue("@id", row["IdSystemBankowy"]);
                    try
                    {
                        cnn1.Open();
                        ss = Convert.ToString(cmd1.ExecuteScalar());
                    }
                    catch
                    {
                        MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!");
                    }
                    finally
                    {
                        cnn1.Close();
                        cnn1.Dispose();
                        cmd1.Dispose();
                    }

                    // ustalam koszt przeliewu
                    cda = new SqlDataAdapter("Select * from tbl_Pozycje", WelvaNex.CurrCnnStr);
                    try
                    {
                        cnn1 = new SqlConnection(WelvaNex.CurrCnnStr);
                        cmd1 = new SqlCommand("select KosztPrzelewu from tbl_Pozycje w where w.id = @id", cnn1);
                        cmd1.Parameters.AddWithValue("@id", row["Id"]);
                        try
                        {
                            cnn1.Open();
                            if(cmd1.ExecuteScalar()!=null)
                                {
                                if(cmd1.ExecuteScalar().ToString()!="")
                                    {
                                    ss = Convert.ToString(cmd1.ExecuteScalar());
                                    }
                                }
                        }
                        catch
                        {

                        }
                        finally
                        {
                            cnn1.Close();
                            cnn1.Dispose();
                            cmd1.Dispose();
                        }
                        cda.Dispose();
                    }
                    catch
                    {
                        MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!");
                    }
                    finally
                    {
                        cda.Dispose();
                    }


                    string sKontonadawcy = Convert.ToString(row["KontoKontrahent"]);

                    if (bPierwszy)
                    {
                        bPierwszy = false;
                        sText = sText + sNastepnaLinia + ":01:" + DateTime.Now.ToString("yyyyMMdd");
                        // Convert.ToString prints the sum in the current culture with no fixed
                        // decimals, and any ',' becomes '.'; e.g. 1234.5 becomes "1234.5".
                        sText = sText + sNastepnaLinia + ":02:" + Convert.ToString(dKwotaSuma).Replace(",", ".");
                        sText = sText + sNastepnaLinia + ":03:" + Convert.ToString(lIloscTransakcji);
                        string tmpKonto = "";
                        if (Convert.ToString(row["SWIFTFirma"]) == "")
                            tmpKonto = MySubstring(Convert.ToString(row["KontoFirma"]), 2, 8);
                        else
                            tmpKonto = Convert.ToString(row["SWIFTFirma"]);
                        if (tmpKonto == "")
                            tmpKonto = "xxxxxxxxxxx";

                        sText = sText + sNastepnaLinia + ":04:" + tmpKonto;
                        sText = sText + sNastepnaLinia + ":05:" + conwert26(Convert.ToString(row["Firma1"]));
                        sText = sText + sNastepnaLinia + conwert26(Convert.ToString(row["Firma2"]));
                        sText = sText + sNastepnaLinia + conwert26(Convert.ToString(row["Firma3"]));
                        sText = sText + sNastepnaLinia + conwert26(Convert.ToString(row["Firma4"]));
                        sText = sText + sNastepnaLinia + ":07:" + conwert26(sNazwaPliku).ToUpper() + "\n";
                    }

                    // Looks up SWIFT data for the recipient account once per row; the returned
                    // daneSwift is not read by the lines that follow.
                    DaneSWIFT daneSwift = PobierzDaneSWIFT(sKontonadawcy);

                    sText = sText + sNastepnaLinia + ":20:" + DateTime.Now.ToString("yyyyMMdd") + "00000000";

                    DateTime tDate = Convert.ToDateTime(row["Termin"]);
                    sText = sText + sNastepnaLinia + ":32A:" + tDate.ToString("yyMMdd");
                    sText = sText + Convert.ToString(row["Waluta"]).ToUpper();
                    sText = sText + Convert.ToString(row["Kwota"]).Replace(",", ".");

                    sText = sText + sNastepnaLinia + ":50:" + Convert.ToString(row["Firma1"]);
                    sText = sText + sNastepnaLinia + Convert.ToString(row["Firma2"]);
                    sText = sText + sNastepnaLinia + Convert.ToString(row["Firma3"]);
                    sText = sText + sNastepnaLinia + Convert.ToString(row["Firma4"]);
                    // :52A: writes "/A/" and the full ordering account, and the ordering party's
                    // SWIFT code goes on the next line.
                    sText = sText + sNastepnaLinia + ":52A:/A/" + Convert.ToString(row["KontoFirma"]);
                    sText = sText + sNastepnaLinia + Convert.ToString(row["SWIFTFirma"]);
                    // When SWIFTKontrahent is empty, :57A: is padded with spaces instead of the
                    // recipient's BIC.
                    if (Convert.ToString(row["SWIFTKontrahent"]) == "")
                        sText = sText + sNastepnaLinia + ":57A:           ";
                    else
                        sText = sText + sNastepnaLinia + ":57A:" + Convert.ToString(row["SWIFTKontrahent"]);
                    // Unlike DajDanePlikuWAL, the recipient account follows ":59:" without a
                    // leading '/'.
                    sText = sText + sNastepnaLinia + ":59:" + sKontonadawcy;
                    sText = sText + sNastepnaLinia + conwert26(Convert.ToString(row["Kontrahent1"])).ToUpper();
                    sText = sText + sNastepnaLinia + conwert26(Convert.ToString(row["Kontrahent2"])).ToUpper();
                    sText = sText + sNastepnaLinia + conwert26(Convert.ToString(row["Kontrahent3"])).ToUpper();
                    sText = sText + sNastepnaLinia + conwert26(Convert.ToString(row["Kontrahent4"])).ToUpper();

                    sText = sText + sNastepnaLinia + ":70:" + conwert26(Convert.ToString(row["Szczegol1"])).ToUpper();
                    sText = sText + sNastepnaLinia + conwert26(Convert.ToString(row["Szczegol2"])).ToUpper();
                    sText = sText + sNastepnaLinia + conwert26(Convert.ToString(row["Szczegol3"])).ToUpper() ;
                    if(Convert.ToString(row["xxx"])=="0")
                        sText = sText + sNastepnaLinia + conwert26(Convert.ToString(row["Szczegol4"])).ToUpper() + "xxx" + Convert.ToString(row["Id"]) + "xxx" ;
                    else
                        sText = sText + sNastepnaLinia + conwert26(Convert.ToString(row["Szczegol4"])).ToUpper() ;

                    sText = sText + sNastepnaLinia + ":71A:" + ss;

                }

                rs.Dispose();
                cda.Dispose();
                // The text goes back as it was built, with no upper-casing and starting with
                // "\r\n".
                return new string[] { sText };
            }
        }


        // IB  - obsługa importu plików do RESOK
        internal partial class IBresok
        {
            // procedury obsługiwane na potrzeby eksportu z HB - tworzymy zawartość pliku
            private const string sFileName = "IB";
            /// <summary>
            /// These are the extensions for PLN and foreign-currency files of this import type.
            /// </summary>
            private const string sFileExtPLN = "PLI";
            private const string sFileExtWAL = "PLA";

            /// <summary>
            /// These are set by the first constructor; the single-path constructor leaves them at
            /// "" and 0.
            /// </summary>
            string sKatalog = "";
            string sWaluta = "";
            string sPlik = "";
            long lIdPaczki = 0;
            /// <summary>
            /// SplitPayment is public and starts as false; nothing shown in this class sets it.
            /// </summary>
            public bool SplitPayment = false;

            /// <summary>
            /// Creates an instance for a batch: the directory, currency and batch id are kept for
            /// later file building, while sPlik stays "".
            /// </summary>
            public IBresok(string Katalog,string Waluta,long IdPaczki)
            {
                this.sKatalog = Katalog;
                this.sWaluta = Waluta;
                this.lIdPaczki= IdPaczki;
            }
            /// <summary>
            /// Creates an instance for one existing file path; the directory, currency and batch id
            /// keep their defaults.
            /// </summary>
            public IBresok(string splik)
            {
                sPlik=splik;
            }
        }
    }
}
