/*
 * Turns a package of payment rows read from SQL Server into the text of bank transfer files, and
 * classifies statement entries as split payments. Each nested class holds an output directory, a
 * currency and a package id, as the IBre and DBDirect constructors show. ZnajdzPlik picks a free
 * file name from that directory, a fixed prefix and today's date. DajDanePlikuPLN and
 * DajDanePlikuWAL fill a data set through UstawZapytanieDa on a connection the caller supplies,
 * then build the whole file as one string, returned as the only element of an array. The PLN and
 * IBre layouts are comma-separated quoted records with |-joined sub-lines; the IBresok foreign
 * layout is a tagged block format with a header built from the first row.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace TalveTec
{
    internal partial class BankOperator
    {
        internal partial class IBresok
        {
            /// <summary>
            /// Decides split payment by upper-casing the inputs and testing marker substrings in a
            /// fixed order, so a later matching check overrides an earlier one: sKontrahent is
            /// tested for two rebooking phrases, CalaPozycja for positive codes and then for
            /// PRZELEW PODZIELONY exceptions, and sDodatkowe last for VATS00.
            /// </summary>
            public bool CzySplitPayment(string Szczegoly, string sDodatkowe, string CalaPozycja, string sKontrahent)
            {
                bool split = false;

                // Upper-casing makes every match case-insensitive against the upper-case markers
                // below; the null-conditional leaves a null argument null instead of throwing at
                // this step.
                Szczegoly = Szczegoly?.ToUpper();
                sDodatkowe = sDodatkowe?.ToUpper();
                CalaPozycja = CalaPozycja?.ToUpper();
                sKontrahent = sKontrahent?.ToUpper();

                // Positive markers: any one of these sets split to true, and nothing in this group
                // sets it back to false.
                if (sKontrahent.Contains("PRZEKSIĘGOWANIE PODATKU VAT"))
                    split = true;
                if (sKontrahent.Contains("PRZEKSIĘGOWANIE NA RACH.VAT"))
                    split = true;
                if (CalaPozycja.Contains("VATWPRZELEW"))
                    split = true;
                if (CalaPozycja.Contains("VATMPRZELEW"))
                    split = true;
                if (CalaPozycja.Contains("^34005"))
                    split = true;
                if (CalaPozycja.Contains("00S27"))
                    split = true;
                if (CalaPozycja.Contains("00S26"))
                    split = true;
                if (CalaPozycja.Contains("PRZELEW PODZIELONY"))
                    split = true;
                // Exceptions are checked after the generic PRZELEW PODZIELONY marker, so they win
                // over it and over the earlier codes: text containing PRZELEW PODZIELONY DO ZUS
                // becomes true at the generic check and false again here. Several exceptions are
                // listed in more than one spelling.
                if (CalaPozycja.Contains("PRZELEW PODZIELONY MIEDZYBA"))
                    split = false;
                if (CalaPozycja.Contains("PRZELEW PODZIELONY MI¨DZYBA"))
                    split = false;
                if (CalaPozycja.Contains("PRZELEW PODZIELONY WEWN¨TRZ"))
                    split = false;
                if (CalaPozycja.Contains("PRZELEW PODZIELONY WEWNETRZ"))
                    split = false;
                if (CalaPozycja.Contains("PRZELEW PODZIELONY WEWNĘTRZ"))
                    split = false;
                if (CalaPozycja.Contains("PRZELEW PODZIELONY BETA"))
                    split = false;
                if (CalaPozycja.Contains("PRZELEW PODZIELONY DO ZUS"))
                    split = false;
                // SPLIT - wyjątki
                // PRZELEW PODZIELONY WEWNĘTRZ
                // PRZELEW PODZIELONY BETA
                // PRZELEW PODZIELONY DO ZUS


                if (sDodatkowe.Contains("VATS00"))
                    split = true;

                // VATS00 in sDodatkowe is tested after all exceptions, so it forces true even for
                // an entry an exception had just cleared; the result is the last assignment whose
                // test matched.
                return split;
            }
            /// <summary>
            /// IB
            /// </summary>
            /// <param name="sWaluta">Symbol walutowy</param>
            /// <returns>Nazwa pliku</returns>
            public string ZnajdzPlik(string sWaluta)
            {
                // The prefix is sKatalog, a backslash, sFileName and today's date as yyyy_MM_dd_,
                // and FileOperator.FindFirstFreeFile returns the name for it; only the exact
                // string PLN selects the PLN extension, while any other value, including null or
                // lower-case pln, takes the foreign one.
                string sNazwaPliku = "";
                string sFileDate = IBresok.sFileName + System.DateTime.Now.ToString("yyyy_MM_dd_");
                if (sWaluta == "PLN")
                    sNazwaPliku = FileOperator.FindFirstFreeFile((sKatalog + @"\" + sFileDate), IBresok.sFileExtPLN);
                else
                    sNazwaPliku = FileOperator.FindFirstFreeFile((sKatalog + @"\" + sFileDate), IBresok.sFileExtWAL);
                return sNazwaPliku;
            }

            /// <summary>
            ///  PLN
            /// </summary>
            /// <returns>String[0] z danymi dla pliku</returns>
            public string[] DajDanePlikuPLN(ref SqlConnection cnn)
            {
                // Writes one comma-separated record per package row, each ending in CRLF, with
                // text fields wrapped in the double quote held in sylaszczka and sub-lines inside
                // a field joined by |.
                string sDanePliku = "";
                string sylaszczka = "\"";
                string sSeparator = ",";

                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter();
                // UstawZapytanieDa prepares the adapter's SelectCommand for lIdPaczki, and the
                // caller's connection is attached only afterwards. Fill opens the connection if it
                // is closed and returns it to the state it found it in.
                UstawZapytanieDa(ref da, lIdPaczki);
                da.SelectCommand.Connection = cnn;
                System.Data.DataSet ds = new System.Data.DataSet();
                da.Fill(ds);

                // Rows are written in the order the query returns them; only the first table of
                // the result is read.
                foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                {
                    // CzySP is later compared with the text true, so a bit value converting to
                    // True is lower-cased here; DBNull converts to an empty string and counts as
                    // not split.
                    string sSplit = System.Convert.ToString(dr["CzySP"])?.ToLower();

                    // VAT stays 0 when the column is DBNull; otherwise it is rounded to two places
                    // and reformatted with the f format, so 23.456 becomes 23.46 with a dot or a
                    // comma depending on the current culture.
                    string sVAT = "0";
                    if (dr["VAT"] != System.DBNull.Value)
                    {
                        sVAT = Math.Round(System.Convert.ToDouble(dr["VAT"]), 2).ToString() ?? "0";
                        sVAT = string.Format("{0:f}", System.Convert.ToDouble(sVAT));
                    }
                    // NIP loses its dashes, so 123-456-78-90 becomes 1234567890, and | in the
                    // invoice number turns into / because | separates sub-lines in the output.
                    string sNIP = System.Convert.ToString(dr["NIP"])?.Replace("-", "") ?? "";
                    string sTytulP = System.Convert.ToString(dr["NrFaktury"])?.ToString()?.Replace("|", "/") ?? "";

                    // Spaces are removed from the counterparty account before it is written and
                    // before its length decides the bank number field below.
                    string sRachunek = System.Convert.ToString(dr["KontoKontrahent"]).Replace(" ", "");

                    //rodzaj przelewu
                    //110 lub 410 – krajowy
                    //210 lub 610 – zagraniczny
                    //310 ubezpieczenie
                    sDanePliku = sDanePliku + "110" + sSeparator;
                    //Data realizacji aktualna data
                    sDanePliku = sDanePliku + System.Convert.ToDateTime(dr["Termin"]).ToString("yyyyMMdd") + sSeparator;
                    //kwota przelewu w groszach
                    double amount = Math.Round(System.Convert.ToDouble(dr["Kwota"]) * 100);
                    // Math.Round rounds half to even and the result is written without decimals,
                    // so Kwota 123.45 gives 12345.
                    sDanePliku = sDanePliku + System.Convert.ToString(amount) + sSeparator;
                    //,PL, nie wiem co to
                    sDanePliku = sDanePliku + MySubstring(System.Convert.ToString(dr["KontoFirma"]), 2, 8) + sSeparator;
                    //,0 - wartość jako liczba
                    sDanePliku = sDanePliku + "0" + sSeparator;

                    //Konto zleceniodawcy (bez PL)
                    sDanePliku = sDanePliku + sylaszczka + System.Convert.ToString(dr["KontoFirma"]) + sylaszczka + sSeparator;
                    //Konto kontrahenta
                    sDanePliku = sDanePliku + sylaszczka + sRachunek + sylaszczka + sSeparator;

                    //Dane zleceniodawcy
                    sDanePliku = sDanePliku + sylaszczka + System.Convert.ToString(dr["Firma1"]) + "|";
                    // The second sub-line of the ordering party block comes from BankFirma, not
                    // from a Firma2 column.
                    sDanePliku = sDanePliku + System.Convert.ToString(dr["BankFirma"]) + "|";
                    sDanePliku = sDanePliku + System.Convert.ToString(dr["Firma3"]) + "|";
                    sDanePliku = sDanePliku + System.Convert.ToString(dr["Firma4"]) + sylaszczka + sSeparator;

                    //Dane kontrahenta
                    sDanePliku = sDanePliku + sylaszczka + MySubstring(System.Convert.ToString(dr["Kontrahent1"]), 0, 35) + "|";
                    // Each counterparty name part goes through MySubstring with 0 and 35, and the
                    // four parts are joined by | inside one quoted field.
                    sDanePliku = sDanePliku + MySubstring(System.Convert.ToString(dr["Kontrahent2"]), 0, 35) + "|";
                    sDanePliku = sDanePliku + MySubstring(System.Convert.ToString(dr["Kontrahent3"]), 0, 35) + "|";
                    sDanePliku += MySubstring(System.Convert.ToString(dr["Kontrahent4"]), 0, 35);
                    // After the counterparty field come a constant 0 and the bank number: a
                    // stripped account longer than 10 characters gives characters 2 to 9, which
                    // for a 26-digit Polish account are the eight-digit bank number after the two
                    // check digits; a shorter value is written whole.
                    sDanePliku = sDanePliku + sylaszczka + sSeparator;

                    //, wartosc liczbowa
                    sDanePliku += "0" + sSeparator;

                    //Nazwa banku
                    if (sRachunek.Length > 10)
                        sDanePliku = sDanePliku + sRachunek.Substring(2, 8) + sSeparator;
                    else
                        sDanePliku = sDanePliku + sRachunek + sSeparator;
                    string sTytul;
                    // For split payments the title is rebuilt in the structured form
                    // /VAT/amount/IDC/NIP/INV/invoice/TXT/text instead of the four Szczegol lines.
                    if (sSplit == "true")
                    {
                        // PrzecinekVAT equal to 1 forces a comma as the VAT decimal separator and
                        // any other value forces a dot, regardless of the culture used above;
                        // 23,46 becomes 23.46 in the second case.
                        if (WelvaNex.CzytajINI("PrzecinekVAT") == "1")
                            sVAT = sVAT.Replace(".", ",");
                        else
                            sVAT = sVAT.Replace(",", ".");

                        // sTytul begins with a quote character that is removed again before the
                        // title is split, so it never reaches the output.
                        sTytul = "";
                        sTytul += sylaszczka;
                        sTytul = sTytul + "/VAT/" + sVAT;
                        sTytul = sTytul + "/IDC/" + sNIP;

                        // The invoice part is cut to 33 characters and passed through
                        // WelvaNex.WytnijWNawiasach; if that gives an empty string, the first 33
                        // characters of Szczegol1 are used instead.
                        sTytulP = WelvaNex.WytnijWNawiasach(MySubstring(sTytulP, 0, 33));
                        if (sTytulP == "")
                            sTytulP = MySubstring(System.Convert.ToString(dr["Szczegol1"]), 0, 33);
                        // When bit 64 of status is set, as with status 64 or 65, Szczegol1
                        // replaces the invoice part whatever NrFaktury holds; status 63 leaves it
                        // unchanged.
                        if ((System.Convert.ToInt16(dr["status"]) & 64) == 64)
                        {
                            string sTytulPom = "";
                            sTytulPom = MySubstring(System.Convert.ToString(dr["Szczegol1"]), 0, 33);
                            sTytulP = sTytulPom;
                        }

                        string ss = "";

                        // When column xxx is 0 the row Id wrapped in xxx markers is placed in
                        // front of Szczegol1 inside the 33-character TXT part, so the marker takes
                        // space from the text: Id 42 gives xxx42xxx, eight characters, leaving 25
                        // of Szczegol1.
                        int kr = ("xxx" + System.Convert.ToString(dr["Id"]) + "xxx").Length;
                        if (System.Convert.ToString(dr["xxx"]) == "0")
                            ss = "xxx" + System.Convert.ToString(dr["Id"]) + "xxx";


                        sTytul = sTytul + "/INV/" + sTytulP;
                        sTytul = sTytul + "/TXT/" + MySubstring(ss + System.Convert.ToString(dr["Szczegol1"]), 0, 33);

                        // The leading quote and all | are dropped, then the title is spread over
                        // four 35-character slices joined by |: an 80-character title fills the
                        // first two slices and 10 characters of the third, and the fourth is
                        // empty. Only the first 140 characters land in the slices.
                        sTytul = sTytul.Remove(0, 1).Replace("|", "");
                        sDanePliku = sDanePliku + sylaszczka + MySubstring(sTytul, 0, 35) + "|" + MySubstring(sTytul, 35, 35) + "|" + MySubstring(sTytul, 70, 35) + "|" + MySubstring(sTytul, 105, 35);
                        sDanePliku = sDanePliku + sylaszczka + sSeparator;

                    }
                    else
                    {
                        //Tytuł przelewu
                        sDanePliku = sDanePliku + sylaszczka + MySubstring(System.Convert.ToString(dr["Szczegol1"]), 0, 35) + "|";
                        sDanePliku = sDanePliku + MySubstring(System.Convert.ToString(dr["Szczegol2"]), 0, 35) + "|";
                        sDanePliku = sDanePliku + MySubstring(System.Convert.ToString(dr["Szczegol3"]), 0, 35) + "|";
                        // The non-split title is the four Szczegol lines at 35 characters each;
                        // when xxx is 0 the fourth line is shortened by the marker length so line
                        // and marker still fit in 35, so Id 1234 gives xxx1234xxx, ten characters,
                        // and 25 characters of Szczegol4.
                        int kr = ("xxx" + System.Convert.ToString(dr["Id"]) + "xxx").Length;
                        if (System.Convert.ToString(dr["xxx"]) == "0")
                            sDanePliku = sDanePliku + MySubstring(System.Convert.ToString(dr["Szczegol4"]), 0, 35 - kr) + "xxx" + System.Convert.ToString(dr["Id"]) + "xxx" + sylaszczka + sSeparator;
                        else
                            sDanePliku = sDanePliku + MySubstring(System.Convert.ToString(dr["Szczegol4"]), 0, 35) + sylaszczka + sSeparator;
                    }
                    //Strony UE (nie wiem co to)
                    sDanePliku = sDanePliku + sylaszczka + sylaszczka + sSeparator;

                    // dodano SP
                    sDanePliku = sDanePliku + sylaszczka + sylaszczka + sSeparator;
                    // Split rows get code 53, or 51 when SplitZamien53Na51 is 1 in the Podstawowe
                    // section of the global INI read through IniOperator; non-split rows get 51.
                    if (sSplit == "true")
                    {
                        if (IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "SplitZamien53Na51") == "1")
                            sDanePliku = sDanePliku + sylaszczka + "51" + sylaszczka + sSeparator;
                        else
                            sDanePliku = sDanePliku + sylaszczka + "53" + sylaszczka + sSeparator;
                    }
                    else
                    {
                        sDanePliku = sDanePliku + sylaszczka + "51" + sylaszczka + sSeparator;
                    }
                    // Komunikat SWIFT (pomijany dla rachunków w PL)
                    string sOstatnieDodatkoweDane = sylaszczka + sylaszczka;

                    // The last field is an empty quoted string by default; each NIP setting
                    // replaces it, and the one checked second wins when both are 1.
                    if (WelvaNex.CzytajINI("NipWPrzelewie_IB") == "1")
                        sOstatnieDodatkoweDane = sylaszczka + sNIP + sylaszczka;

                    if (WelvaNex.CzytajINI("NipWPrzelewie_MBank") == "1")
                        sOstatnieDodatkoweDane = sylaszczka + "REF:/WL!/IDC/" + sNIP + "/" + sylaszczka;

                    // Every record, including the last, ends in CRLF here; the trailing one is cut
                    // after the loop.
                    sDanePliku = sDanePliku + sOstatnieDodatkoweDane + "\r\n";
                }

                // Removes the final CRLF so the file does not end with an empty line; with no rows
                // the text stays empty and an empty string is returned.
                if (sDanePliku.Length > 2)
                    sDanePliku = sDanePliku.Substring(0, sDanePliku.Length - 2);

                // Only the data set and the adapter are disposed; the connection passed by ref is
                // neither closed nor disposed here and stays with the caller.
                ds.Dispose();
                da.Dispose();
                string[] sWynik = new string[1] { sDanePliku };



                // The whole generated text is logged under DajDanePlikuPLN with code 13310 before
                // it is returned.
                log.Log(sDanePliku.ToString(), "", "", "DajDanePlikuPLN", 13310);





                return sWynik;
            }

            /// <summary>
            /// WAL
            /// </summary>
            /// <returns>String[0] z danymi dla pliku</returns>
            public string[] DajDanePlikuWAL(ref SqlConnection cnn)
            {
                // Builds tagged text: one header block from the first row plus package totals,
                // then one block from :20: to :71A: per row, all lines joined by CRLF, so the text
                // starts with a CRLF and does not end with one.
                string sDanePliku = "";
                // ilopoz and suma are filled by a first pass over the rows, so the header written
                // with the first row already carries the row count and the total.
                int ilosc = 0;
                string CR_LF = "\r\n";
                bool pierwszy = true;
                double suma = 0;
                int ilopoz = 0;
                string plikswift;

                // USD is passed only to get the foreign extension; the name is cut from the
                // sFileName plus date prefix onward, so the :07: line carries the bare file name
                // without the directory. IndexOf returns -1 when the prefix is absent, and
                // Substring throws on that value.
                plikswift = ZnajdzPlik("USD");
                int p = plikswift.IndexOf(sFileName + System.DateTime.Now.ToString("yyyy_MM_dd_"));
                plikswift = plikswift.Substring(p);

                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter();
                UstawZapytanieDa(ref da, lIdPaczki);
                da.SelectCommand.Connection = cnn;
                System.Data.DataSet ds = new System.Data.DataSet();
                da.Fill(ds);

                // First pass: amounts 100.50 and 20 give ilopoz 2 and suma 120.5.
                foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                {
                    ilopoz++;
                    suma = suma + System.Convert.ToDouble(dr["Kwota"]);
                }

                foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                {
                    ilosc++;
                    string kosztpr = "";

                    // koszt per firma w wybarnym systemie
                    System.Data.SqlClient.SqlConnection cnn1 = new System.Data.SqlClient.SqlConnection(WelvaNex.CurrCnnStr);
                    // The default transfer cost comes from the banking system mapped by the row's
                    // IdSystemBankowy, using a new connection from WelvaNex.CurrCnnStr for each
                    // row; on failure a message box is shown and kosztpr stays empty.
                    System.Data.SqlClient.SqlCommand sqlcmd = new System.Data.SqlClient.SqlCommand("select w.KosztPrzelewu from tbl_WybraneSystemy w inner join tbl_mapowanieKont m on w.id = m.idSystem  where m.id = @idSystem", cnn1);
                    sqlcmd.Parameters.AddWithValue("@idSystem", dr["IdSystemBankowy"]);
                    try
                    {
                        cnn1.Open();
                        kosztpr = System.Convert.ToString(sqlcmd.ExecuteScalar());
                    }
                    catch
                    {
                        System.Windows.Forms.MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!");
                    }
                    finally
                    {
                        cnn1.Close();
                        cnn1.Dispose();
                        sqlcmd.Dispose();
                    }

                    // koszt per pojedyńczy przelew
                    da = new System.Data.SqlClient.SqlDataAdapter("Select * from tbl_Pozycje", WelvaNex.CurrCnnStr);

                    try
                    {
                        cnn1 = new System.Data.SqlClient.SqlConnection(WelvaNex.CurrCnnStr);
                        // A cost stored on the package item itself replaces the system cost, but
                        // only when the query returns a value that is neither null nor an empty
                        // string; errors in this inner query are swallowed and the system cost is
                        // kept.
                        sqlcmd = new System.Data.SqlClient.SqlCommand("select KosztPrzelewu from tbl_Pozycje w where w.id = @idPozycji", cnn1);
                        sqlcmd.Parameters.AddWithValue("@idPozycji", dr["Id"]);
                        try
                        {
                            cnn1.Open();
                            if (sqlcmd.ExecuteScalar() != null)
                            {
                                if (sqlcmd.ExecuteScalar().ToString() != "")
                                {
                                    kosztpr = System.Convert.ToString(sqlcmd.ExecuteScalar());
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
                            sqlcmd.Dispose();
                        }
                        da.Dispose();
                    }
                    catch
                    {
                        System.Windows.Forms.MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!");
                    }
                    finally
                    {
                        da.Dispose();
                    }

                    // The counterparty account is taken with its spaces kept and is used both for
                    // PobierzDaneSWIFT and for the :59: line.
                    string ks = System.Convert.ToString(dr["KontoKontrahent"]);

                    DaneSWIFT dsw;
                    DateTime wydatk;
                    // The header is written once, using the first row's company data for all of
                    // its lines.
                    if (pierwszy)
                    {
                        pierwszy = false;

                        // :01: is today's date, :02: the total with a comma replaced by a dot, so
                        // 120,5 becomes 120.5 under a comma culture, and :03: the row count.
                        sDanePliku = sDanePliku + CR_LF + ":01:" + System.DateTime.Now.ToString("yyyyMMdd");
                        sDanePliku = sDanePliku + CR_LF + ":02:" + System.Convert.ToString(suma).Replace(",", ".");
                        sDanePliku = sDanePliku + CR_LF + ":03:" + System.Convert.ToString(ilopoz);

                        string Swf;
                        // The ordering bank code falls back to characters 2 to 9 of KontoFirma
                        // when SWIFTFirma is empty, and to a fixed 11-character filler when that
                        // is empty as well.
                        if (System.Convert.ToString(dr["SWIFTFirma"]) == "")
                            Swf = MySubstring(System.Convert.ToString(dr["KontoFirma"]), 2, 8);
                        else
                            Swf = System.Convert.ToString(dr["SWIFTFirma"]);

                        if (Swf == "")
                            Swf = "xxxxxxxxxxx";

                        sDanePliku = sDanePliku + CR_LF + ":04:" + Swf;
                        // The header name lines and the file name go through conwert26, the file
                        // name is also upper-cased, and the :07: line ends with an extra \n before
                        // the next CRLF.
                        sDanePliku = sDanePliku + CR_LF + ":05:" + conwert26(System.Convert.ToString(dr["Firma1"]));
                        sDanePliku = sDanePliku + CR_LF + conwert26(System.Convert.ToString(dr["Firma2"]));
                        sDanePliku = sDanePliku + CR_LF + conwert26(System.Convert.ToString(dr["Firma3"]));
                        sDanePliku = sDanePliku + CR_LF + conwert26(System.Convert.ToString(dr["Firma4"]));
                        sDanePliku = sDanePliku + CR_LF + ":07:" + conwert26(plikswift).ToUpper() + "\n";
                    }

                    dsw = PobierzDaneSWIFT(ks);

                    // The :20: reference is today's date followed by eight zeros, so every row in
                    // the file gets the same value.
                    sDanePliku = sDanePliku + CR_LF + ":20:" + System.DateTime.Now.ToString("yyyyMMdd") + "00000000";

                    wydatk = System.Convert.ToDateTime(dr["Termin"]);
                    // :32A: is Termin as yyMMdd followed directly by the upper-case currency and
                    // the amount with a comma turned into a dot, ending for example in EUR1500.25;
                    // Kwota is written as converted, not rounded.
                    sDanePliku = sDanePliku + CR_LF + ":32A:" + wydatk.ToString("yyMMdd");
                    sDanePliku = sDanePliku + System.Convert.ToString(dr["Waluta"]).ToUpper();
                    sDanePliku = sDanePliku + System.Convert.ToString(dr["Kwota"]).Replace(",", ".");
                    // The :50: lines carry the company names without conwert26 or upper-casing,
                    // unlike the header and counterparty lines.
                    sDanePliku = sDanePliku + CR_LF + ":50:" + System.Convert.ToString(dr["Firma1"]);
                    sDanePliku = sDanePliku + CR_LF + System.Convert.ToString(dr["Firma2"]);
                    sDanePliku = sDanePliku + CR_LF + System.Convert.ToString(dr["Firma3"]);
                    sDanePliku = sDanePliku + CR_LF + System.Convert.ToString(dr["Firma4"]);
                    // :52A: holds /A/ and the company account, and the next line holds SWIFTFirma,
                    // which can be empty here even when the header used a fallback.
                    sDanePliku = sDanePliku + CR_LF + ":52A:/A/" + System.Convert.ToString(dr["KontoFirma"]);
                    sDanePliku = sDanePliku + CR_LF + System.Convert.ToString(dr["SWIFTFirma"]);

                    // The beneficiary bank in :57A: is written only when the counterparty SWIFT is
                    // present. Otherwise the tag is followed by 11 spaces.
                    if (System.Convert.ToString(dr["SWIFTKontrahent"]) == "")
                        sDanePliku = sDanePliku + CR_LF + ":57A:           ";
                    else
                        sDanePliku = sDanePliku + CR_LF + ":57A:" + System.Convert.ToString(dr["SWIFTKontrahent"]);

                    sDanePliku = sDanePliku + CR_LF + ":59:" + ks;
                    // Counterparty name and title lines go through conwert26 and are upper-cased.
                    sDanePliku = sDanePliku + CR_LF + conwert26(System.Convert.ToString(dr["Kontrahent1"])).ToUpper();
                    sDanePliku = sDanePliku + CR_LF + conwert26(System.Convert.ToString(dr["Kontrahent2"])).ToUpper();
                    sDanePliku = sDanePliku + CR_LF + conwert26(System.Convert.ToString(dr["Kontrahent3"])).ToUpper();
                    sDanePliku = sDanePliku + CR_LF + conwert26(System.Convert.ToString(dr["Kontrahent4"])).ToUpper();

                    sDanePliku = sDanePliku + CR_LF + ":70:" + conwert26(System.Convert.ToString(dr["Szczegol1"])).ToUpper();
                    sDanePliku = sDanePliku + CR_LF + conwert26(System.Convert.ToString(dr["Szczegol2"])).ToUpper();
                    sDanePliku = sDanePliku + CR_LF + conwert26(System.Convert.ToString(dr["Szczegol3"])).ToUpper();
                    // When xxx is 0 the row Id between xxx markers is appended to the fourth title
                    // line, with no length cut in this format.
                    if (System.Convert.ToString(dr["xxx"]) == "0")
                        sDanePliku = sDanePliku + CR_LF + conwert26(System.Convert.ToString(dr["Szczegol4"])).ToUpper() + "xxx" + System.Convert.ToString(dr["Id"]) + "xxx";
                    else
                        sDanePliku = sDanePliku + CR_LF + conwert26(System.Convert.ToString(dr["Szczegol4"])).ToUpper();


                    // :71A: closes each row block with the cost found above, empty when both
                    // lookups gave nothing.
                    sDanePliku = sDanePliku + CR_LF + ":71A:" + kosztpr;
                }

                ds.Dispose();
                da.Dispose();
                return new string[1] { sDanePliku };
            }
        }
        /// <summary>
        /// Builds PLN and foreign-currency files in the comma-separated record format from the same
        /// package query, keeping the output directory, currency and package id given to the
        /// constructor.
        /// </summary>
        internal class IBre
        {
            /// <summary>
            /// Stała z nazwą pliku przelewów
            /// </summary>
            private const string sFileName = "Ibre";
            /// <summary>
            /// Both extensions are bre, so ZnajdzPlik returns the same extension whichever currency
            /// is passed.
            /// </summary>
            private const string sFileExtPLN = "bre";
            private const string sFileExtWAL = "bre";

            private string sKatalog = "";
            private string sWaluta = "";
            /// <summary>
            /// lIdPaczki selects the package rows through UstawZapytanieDa in both file builders;
            /// inside ZnajdzPlik the parameter sWaluta hides the field of the same name.
            /// </summary>
            private long lIdPaczki = 0;

            public IBre(string Katalog, string Waluta, long IdPaczki)
            {
                this.sKatalog = Katalog;
                this.sWaluta = Waluta;
                this.lIdPaczki = IdPaczki;
            }

            /// <summary>
            /// Same naming scheme as in IBresok, with this class's Ibre prefix in front of today's
            /// date.
            /// </summary>
            public string ZnajdzPlik(string sWaluta)
            {
                string sNazwaPliku = "";
                string sFileDate = IBre.sFileName + System.DateTime.Now.ToString("yyyy_MM_dd_");
                if (sWaluta == "PLN")
                    sNazwaPliku = FileOperator.FindFirstFreeFile((sKatalog + @"\" + sFileDate), IBre.sFileExtPLN);
                else
                    sNazwaPliku = FileOperator.FindFirstFreeFile((sKatalog + @"\" + sFileDate), IBre.sFileExtWAL);
                return sNazwaPliku;
            }

            /// <summary>
            ///  PLN
            /// </summary>
            /// <returns>String[0] z danymi dla pliku</returns>
            public string[] DajDanePlikuPLN(ref SqlConnection cnn)
            {
                // Same record layout as IBresok.DajDanePlikuPLN, except that counterparty name
                // parts are limited to 34 characters and Kontrahent2 is not written, the invoice
                // number also loses [ and ], the split title puts Szczegol4 after the TXT text,
                // and nothing is logged.
                string sDanePliku = "";
                string sylaszczka = "\"";
                string sSeparator = ",";

                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter();

                UstawZapytanieDa(ref da, lIdPaczki);


                da.SelectCommand.Connection = cnn;
                System.Data.DataSet ds = new System.Data.DataSet();
                da.Fill(ds);

                foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                {
                    string sSplit = System.Convert.ToString(dr["CzySP"])?.ToLower();

                    string sVAT = "0";
                    if (dr["VAT"] != System.DBNull.Value)
                    {
                        sVAT = Math.Round(System.Convert.ToDouble(dr["VAT"]), 2).ToString() ?? "0";
                        sVAT = string.Format("{0:f}", System.Convert.ToDouble(sVAT));

                    }
                    string sNIP = System.Convert.ToString(dr["NIP"])?.Replace("-", "") ?? "";
                    // Square brackets are removed and | replaced by / before WytnijWNawiasach is
                    // applied later in the split branch.
                    string sTytulP = System.Convert.ToString(dr["NrFaktury"])?.ToString()?.Replace("|", "/").Replace("[", "").Replace("]", "") ?? "";

                    string sRachunek = System.Convert.ToString(dr["KontoKontrahent"]).Replace(" ", "");

                    //rodzaj przelewu
                    //110 lub 410 – krajowy
                    //210 lub 610 – zagraniczny
                    //310 ubezpieczenie
                    sDanePliku = sDanePliku + "110" + sSeparator;

                    //Data realizacji aktualna data
                    sDanePliku = sDanePliku + System.Convert.ToDateTime(dr["Termin"]).ToString("yyyyMMdd") + sSeparator;

                    //kwota przelewu w groszach
                    double amount = Math.Round(System.Convert.ToDouble(dr["Kwota"]) * 100);
                    sDanePliku = sDanePliku + System.Convert.ToString(amount) + sSeparator;

                    //,PL, nie wiem co to
                    sDanePliku = sDanePliku + MySubstring(System.Convert.ToString(dr["KontoFirma"]), 2, 8) + sSeparator;

                    //,0 - wartość jako liczba
                    sDanePliku = sDanePliku + "0" + sSeparator;

                    //Konto zleceniodawcy (bez PL)
                    sDanePliku = sDanePliku + sylaszczka + System.Convert.ToString(dr["KontoFirma"]) + sylaszczka + sSeparator;

                    //Konto kontrahenta
                    sDanePliku = sDanePliku + sylaszczka + sRachunek + sylaszczka + sSeparator;

                    //Dane zleceniodawcy
                    sDanePliku = sDanePliku + sylaszczka + System.Convert.ToString(dr["Firma1"]) + "|";
                    sDanePliku = sDanePliku + System.Convert.ToString(dr["BankFirma"]) + "|";//kod banku ma wypelnione w przecinku!!!
                    sDanePliku = sDanePliku + System.Convert.ToString(dr["Firma3"]) + "|";
                    sDanePliku = sDanePliku + System.Convert.ToString(dr["Firma4"]) + sylaszczka + sSeparator;

                    //Dane kontrahenta
                    sDanePliku = sDanePliku + sylaszczka + MySubstring(System.Convert.ToString(dr["Kontrahent1"]), 0, 34) + "|";
                    sDanePliku = sDanePliku + MySubstring(System.Convert.ToString(dr["Kontrahent3"]), 0, 34) + "|";
                    sDanePliku = sDanePliku + MySubstring(System.Convert.ToString(dr["Kontrahent4"]), 0, 34) + "|";
                    //Nzwa kontrahenta ma byc w jednam polu!!!
                    sDanePliku = sDanePliku + sylaszczka + sSeparator;

                    //, wartosc liczbowa
                    sDanePliku = sDanePliku + "0" + sSeparator;

                    //Nazwa banku
                    if (sRachunek.Length > 10)
                        sDanePliku = sDanePliku + sRachunek.Substring(2, 8) + sSeparator;
                    else
                        sDanePliku = sDanePliku + sRachunek + sSeparator;

                    string sTytul;
                    if (sSplit == "true")
                    {
                        if (WelvaNex.CzytajINI("PrzecinekVAT") == "1")
                            sVAT = sVAT.Replace(".", ",");
                        else
                            sVAT = sVAT.Replace(",", ".");

                        sTytul = "";
                        sTytul += sylaszczka;
                        sTytul = sTytul + "/VAT/" + sVAT;
                        sTytul = sTytul + "/IDC/" + sNIP;

                        // The order differs from IBresok: the Szczegol1 fallback and the status
                        // bit 64 override come first, and WytnijWNawiasach is applied afterwards
                        // to whichever value is left, including fallback text.
                        if (sTytulP == "")
                            sTytulP = MySubstring(System.Convert.ToString(dr["Szczegol1"]), 0, 33);

                        // Bit 64 of status, as in status 64 or 96, makes Szczegol1 the invoice
                        // part regardless of NrFaktury.
                        if ((System.Convert.ToInt16(dr["status"]) & 64) == 64)
                        {
                            string sTytulPom = "";
                            sTytulPom = MySubstring(System.Convert.ToString(dr["Szczegol1"]), 0, 33);
                            sTytulP = sTytulPom;
                        }

                        sTytulP = WelvaNex.WytnijWNawiasach(MySubstring(sTytulP, 0, 33));

                        sTytul = sTytul + "/INV/" + sTytulP;
                        // TXT takes Szczegol1, and Szczegol4 follows directly without a separator;
                        // when xxx is 0 the Szczegol4 slice is shortened by the marker length, so
                        // Id 7 gives xxx7xxx, seven characters, and 26 of Szczegol4, and the
                        // joined piece goes through MySubstring with 33 once more.
                        sTytul = sTytul + "/TXT/" + MySubstring(System.Convert.ToString(dr["Szczegol1"]), 0, 33);
                        int kr = ("xxx" + System.Convert.ToString(dr["Id"]) + "xxx").Length;
                        if (System.Convert.ToString(dr["xxx"]) == "0")
                            sTytul = sTytul + MySubstring(MySubstring(System.Convert.ToString(dr["Szczegol4"]), 0, 33 - kr) + "xxx" + System.Convert.ToString(dr["Id"]) + "xxx", 33);
                        else
                            sTytul = sTytul + MySubstring(System.Convert.ToString(dr["Szczegol4"]), 0, 33);
                        // As in the IBresok version, the leading quote and all | are removed and
                        // the title is spread over four 35-character slices joined by |.
                        sTytul = sTytul.Remove(0, 1).Replace("|", "");
                        sDanePliku = sDanePliku + sylaszczka + MySubstring(sTytul, 0, 35) + "|" + MySubstring(sTytul, 35, 35) + "|" + MySubstring(sTytul, 70, 35) + "|" + MySubstring(sTytul, 105, 35);
                        sDanePliku = sDanePliku + sylaszczka + sSeparator;
                    }
                    else
                    {
                        //Tytuł przelewu
                        sDanePliku = sDanePliku + sylaszczka + MySubstring(System.Convert.ToString(dr["Szczegol1"]), 0, 35) + "|";
                        sDanePliku = sDanePliku + MySubstring(System.Convert.ToString(dr["Szczegol2"]), 0, 35) + "|";
                        sDanePliku = sDanePliku + MySubstring(System.Convert.ToString(dr["Szczegol3"]), 0, 35) + "|";
                        int kr = ("xxx" + System.Convert.ToString(dr["Id"]) + "xxx").Length;
                        if (System.Convert.ToString(dr["xxx"]) == "0")
                            sDanePliku = sDanePliku + MySubstring(System.Convert.ToString(dr["Szczegol4"]), 0, 35 - kr) + "xxx" + System.Convert.ToString(dr["Id"]) + "xxx" + sylaszczka + sSeparator;
                        else
                            sDanePliku = sDanePliku + MySubstring(System.Convert.ToString(dr["Szczegol4"]), 0, 35) + sylaszczka + sSeparator;
                    }
                    //Strony UE (nie wiem co to)
                    sDanePliku = sDanePliku + sylaszczka + sylaszczka + sSeparator;

                    // dodano SP
                    sDanePliku = sDanePliku + sylaszczka + sylaszczka + sSeparator;
                    // Same 51 or 53 choice as in IBresok: 53 for split rows unless
                    // SplitZamien53Na51 is 1, and 51 otherwise.
                    if (sSplit == "true")
                    {
                        if (IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "SplitZamien53Na51") == "1")
                            sDanePliku = sDanePliku + sylaszczka + "51" + sylaszczka + sSeparator;
                        else
                            sDanePliku = sDanePliku + sylaszczka + "53" + sylaszczka + sSeparator;
                    }
                    else
                    {
                        sDanePliku = sDanePliku + sylaszczka + "51" + sylaszczka + sSeparator;
                    }

                    // Komunikat SWIFT (pomijany dla rachunków w PL)
                    string sOstatnieDodatkoweDane = sylaszczka + sylaszczka;

                    // Same rule for the last field: empty by default, and each NIP setting
                    // replaces it, with the one checked second winning when both are 1.
                    if (WelvaNex.CzytajINI("NipWPrzelewie_IB") == "1")
                        sOstatnieDodatkoweDane = sylaszczka + sNIP + sylaszczka;

                    if (WelvaNex.CzytajINI("NipWPrzelewie_MBank") == "1")
                        sOstatnieDodatkoweDane = sylaszczka + "REF:/WL!/IDC/" + sNIP + "/" + sylaszczka;

                    sDanePliku = sDanePliku + sOstatnieDodatkoweDane + "\r\n";
                }

                // Drops the final CRLF; an empty package yields an empty string.
                if (sDanePliku.Length > 2)
                    sDanePliku = sDanePliku.Substring(0, sDanePliku.Length - 2);

                // The connection received by ref is left open or closed as Fill left it; only the
                // data set and the adapter are disposed.
                ds.Dispose();
                da.Dispose();
                return new string[1] { sDanePliku };
            }

            /// <summary>
            /// WAL
            /// </summary>
            /// <returns>String[0] z danymi dla pliku</returns>
            public string[] DajDanePlikuWAL(ref SqlConnection cnn)
            {
                // Builds foreign-currency records in the comma-separated layout with type 410,
                // value 13 in the second numeric field, no split handling, and a closing REF field
                // built from bank data for the counterparty account.
                string sDanePliku = "";
                string sylaszczka = "\"";
                string sSeparator = ",";

                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter();

                UstawZapytanieDa(ref da, lIdPaczki);


                da.SelectCommand.Connection = cnn;
                System.Data.DataSet ds = new System.Data.DataSet();
                da.Fill(ds);

                foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                {
                    string sRachunek = System.Convert.ToString(dr["KontoKontrahent"]).Replace(" ", "");

                    // Each record starts with type 410 instead of the 110 used by the PLN
                    // builders.
                    sDanePliku = sDanePliku + "410,";

                    //Data realizacji aktualna data
                    sDanePliku = sDanePliku + System.Convert.ToDateTime(dr["Termin"]).ToString("yyyyMMdd") + sSeparator;

                    //kwota przelewu w groszach
                    double amount = Math.Round(System.Convert.ToDouble(dr["Kwota"]) * 100);
                    sDanePliku = sDanePliku + System.Convert.ToString(amount) + sSeparator;

                    //,PL, nie wiem co to
                    sDanePliku = sDanePliku + MySubstring(System.Convert.ToString(dr["KontoFirma"]).Replace("PL", "").Replace(" ", ""), 2, 8) + sSeparator;

                    //,0 - wartość jako liczba
                    sDanePliku = sDanePliku + "0" + sSeparator;

                    //Konto zleceniodawcy (bez PL)
                    sDanePliku = sDanePliku + sylaszczka + System.Convert.ToString(dr["KontoFirma"]).Replace(" ", "").Replace("PL", "") + sylaszczka + sSeparator;

                    //Konto kontrahenta
                    sDanePliku = sDanePliku + sylaszczka + sRachunek + sylaszczka + sSeparator;

                    //Dane zleceniodawcy
                    sDanePliku = sDanePliku + sylaszczka + System.Convert.ToString(dr["Firma1"]) + "|";
                    // The ordering party block here has three parts, Firma1, Firma3 and Firma4,
                    // and no BankFirma line.
                    sDanePliku = sDanePliku + System.Convert.ToString(dr["Firma3"]) + "|";
                    sDanePliku = sDanePliku + System.Convert.ToString(dr["Firma4"]) + sylaszczka + sSeparator;

                    //Dane kontrahenta
                    sDanePliku = sDanePliku + sylaszczka + System.Convert.ToString(dr["Kontrahent1"]) + "|";
                    sDanePliku = sDanePliku + System.Convert.ToString(dr["Kontrahent2"]) + "|";
                    sDanePliku = sDanePliku + System.Convert.ToString(dr["Kontrahent3"]) + "|";
                    //Nzwa kontrahenta ma byc w jednam polu!!!
                    sDanePliku += System.Convert.ToString(dr["Kontrahent4"]);
                    sDanePliku = sDanePliku + sylaszczka + sSeparator;

                    //, wartosc liczbowa
                    sDanePliku += "13" + sSeparator;

                    //Nazwa banku
                    if (sRachunek.Length > 10)
                        sDanePliku = sDanePliku + sRachunek.Replace("PL", "").Substring(2, 8) + sSeparator;
                    else
                        sDanePliku = sDanePliku + sRachunek + sSeparator;

                    //Tytuł przelewu
                    sDanePliku = sDanePliku + sylaszczka + MySubstring(System.Convert.ToString(dr["Szczegol1"]), 0, 35) + "|";
                    sDanePliku = sDanePliku + MySubstring(System.Convert.ToString(dr["Szczegol2"]), 0, 35) + "|";
                    sDanePliku = sDanePliku + MySubstring(System.Convert.ToString(dr["Szczegol3"]), 0, 35) + "|";
                    // The fourth title line uses the same marker rule as the PLN non-split title:
                    // when xxx is 0 the Id between xxx markers is appended and Szczegol4 is
                    // shortened by the marker length.
                    int kr = ("xxx" + System.Convert.ToString(dr["Id"]) + "xxx").Length;
                    if (System.Convert.ToString(dr["xxx"]) == "0")
                        sDanePliku = sDanePliku + MySubstring(System.Convert.ToString(dr["Szczegol4"]), 0, 35 - kr) + "xxx" + System.Convert.ToString(dr["Id"]) + "xxx" + sylaszczka + sSeparator;
                    else
                        sDanePliku = sDanePliku + MySubstring(System.Convert.ToString(dr["Szczegol4"]), 0, 35) + sylaszczka + sSeparator;

                    //Strony UE (nie wiem co to)
                    sDanePliku = sDanePliku + sylaszczka + sylaszczka + sSeparator;

                    // dodano SP
                    sDanePliku = sDanePliku + sylaszczka + sylaszczka + sSeparator;
                    // The code field is 51 for every row here, since this builder has no split
                    // branch.
                    sDanePliku = sDanePliku + sylaszczka + "51" + sylaszczka + sSeparator;

                    // dodano SWIFT
                    DaneSWIFT dsw = PobierzDaneSWIFT(sRachunek);
                    // When PobierzDaneSWIFT returns a non-empty SWIFT for the stripped account,
                    // the REF field holds the currency, the bank country, the country plus /S and
                    // the SWIFT, the bank name and first address line; otherwise the country is
                    // fixed as PL, the SWIFT comes from SWIFTKontrahent and name and address read
                    // Brak danych. Both branches end the record with CRLF.
                    if (dsw.SWIFT != "")
                    {
                        sDanePliku = sDanePliku + sylaszczka + "REF:Nasz Bank|WAL:" + System.Convert.ToString(dr["Waluta"]) + "; KURSBRE:T; " + dsw.KrajBanku + "|" + dsw.KrajBanku + @"/S" + dsw.SWIFT + "|" + dsw.NazwaBanku + "|" + dsw.AdresBanku1 + "|" + sylaszczka + "\r\n";
                    }
                    else
                    {
                        sDanePliku = sDanePliku + sylaszczka + "REF:Nasz Bank|WAL:" + System.Convert.ToString(dr["Waluta"]) + "; KURSBRE:T; PL|PL/S" + System.Convert.ToString(dr["SWIFTKontrahent"]) + "|Brak danych|Brak danych|" + sylaszczka + "\r\n";
                    }

                }
                // Removes the final CRLF; with no rows an empty string is returned.
                if (sDanePliku.Length > 2)
                    sDanePliku = sDanePliku.Substring(0, sDanePliku.Length - 2);

                ds.Dispose();
                da.Dispose();
                return new string[1] { sDanePliku };
            }
        }
        internal partial class DBDirect
        {
            /// <summary>
            /// Stała z nazwą pliku przelewów
            /// </summary>
            private const string sFileName = "DBI";
            /// <summary>
            /// Files of this builder use the DBI prefix, with pli for PLN and txt for every other
            /// currency.
            /// </summary>
            private const string sFileExtPLN = "pli";
            private const string sFileExtWAL = "txt";

            private string sKatalog = "";
            private string sWaluta = "";
            private long lIdPaczki = 0;
            private string sPlik = "";

            public DBDirect(string Katalog, string Waluta, long IdPaczki)
            {
                this.sKatalog = Katalog;
                this.sWaluta = Waluta;
                this.lIdPaczki = IdPaczki;
            }

            /// <summary>
            /// The prefix is sKatalog, DBI and today's date as yyyy_MM_dd_, and the extension
            /// depends on whether sWaluta is exactly PLN.
            /// </summary>
            public string ZnajdzPlik(string sWaluta)
            {
                string sNazwaPliku = "";
                string sFileDate = DBDirect.sFileName + System.DateTime.Now.ToString("yyyy_MM_dd_");
                if (sWaluta == "PLN")
                    sNazwaPliku = FileOperator.FindFirstFreeFile((sKatalog + @"\" + sFileDate), DBDirect.sFileExtPLN);
                else
                    sNazwaPliku = FileOperator.FindFirstFreeFile((sKatalog + @"\" + sFileDate), DBDirect.sFileExtWAL);
                return sNazwaPliku;
            }
        }
    }
}
