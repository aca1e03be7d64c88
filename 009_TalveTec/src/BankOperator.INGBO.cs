/*
 * Moves ING payment data in both directions. PobierzDaneWyciagu reads a pipe-separated statement
 * file line by line and inserts each entry into the session temp table #sm over one open
 * connection. It then reports PLN and foreign-currency counts through the passed delegate, runs
 * sp_KONWERTUJ_POZYCJE_WYCIAGOW and drops #sm. DajDanePlikuPLN and DajDanePlikuWAL read one
 * package's rows through UstawZapytanieDa and build export text: comma-separated records for PLN,
 * tagged :NN: records for other currencies. The xxx<Id>xxx marker the exports add to titles is
 * what the import looks for, case-insensitively, to fill IdPozycji.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.IO;


namespace TalveTec
{
    partial class BankOperator
    {
        #region INGBO
        /// <summary>
        /// Each of the two constructors serves one direction. The path-only one is for statement
        /// import; the directory, currency and package one is for export. Fields the chosen
        /// direction does not use keep their empty defaults.
        /// </summary>
        internal class INGBO
        {
            /// <summary>
            /// Base of generated export file names. DajDanePlikuWAL also cuts the found path at
            /// this text so that only the file name is kept.
            /// </summary>
            private const string sFileName = "INGBO";
            /// <summary>
            /// Extension that ZnajdzPlik uses for PLN export files.
            /// </summary>
            private const string sFileExtPLN = "pli";
            /// <summary>
            /// Extension for every non-PLN export file. DajDanePlikuWAL always gets it, because it
            /// passes "USD".
            /// </summary>
            private const string sFileExtWAL = "int";

            private string sKatalog = "";
            private string sWaluta = "";
            private long lIdPaczki = 0;
            private string sPlik = "";

            // Konktruktory
            public INGBO(string splik)
            {
                sPlik = splik;
            }

            /// <summary>
            /// Returns 2 when the file path does not exist, 1 after any exception (already reported
            /// through del), and 0 on success. del is invoked by reflection with two arguments, a
            /// message and a number: 2 for the count messages and 1 for the error messages.
            /// idSystemu goes into every inserted row, and iStatus is passed on to the stored
            /// procedure.
            /// </summary>
            public int PobierzDaneWyciagu(Delegate del, int iStatus, int idSystemu)
            {
                log.Log("start", "", "", "PobierzDaneWyciagu");
                int iWynik = 0;
                int iLicznikPLN = 0;
                int iLicznikWAL = 0;

                #region Walidacja
                if (!FileOperator.CzySciezkaIstnieje(sPlik))
                    return 2;
                #endregion

                // One connection carries the whole import. #sm is a local temp table that only the
                // session which created it can see, so the setup SQL, the inserts, the procedure
                // call and the drop must all run on cnn.
                SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);

                string sCommand = HashSMCreate();

                SqlCommand sqlCmd = null;

                try
                {
                    cnn.Open();

                    // Active account mappings are loaded once. Each line's account alias is then
                    // matched against this in-memory table instead of being queried per line.
                    SqlDataAdapter daK = new SqlDataAdapter("select * from tbl_MapowanieKont where akt = 1", cnn);
                    DataSet dsK = new DataSet();
                    daK.Fill(dsK, "Konta");

                    sqlCmd = new SqlCommand(sCommand, cnn);
                    // The SQL from HashSMCreate runs before any insert into #sm.
                    sqlCmd.ExecuteNonQuery();

                    #region Wczytywanie danych

                    TextReader tr = new StreamReader(sPlik, Encoding.Default);
                    string sTemp = "";
                    // This local sWaluta hides the field of the same name. It is overwritten with
                    // each line's currency field.
                    string sWaluta = "PLN";
                    string sNrWyciagu = "";
                    string sTekstKonto = "";

                    //Czasami zdarzają się puste linie na końcu
                    while ((sTemp = tr.ReadLine()) != null)
                    {
                        // Lines that are empty or whitespace only are skipped and not counted.
                        if (sTemp.Trim() == "")
                            continue;
                        // Carets become double quotes, and then every double quote and apostrophe
                        // is removed, so none of them reach the stored fields. With apostrophes
                        // gone, the alias also cannot end the quoted literal in the Select filter
                        // below.
                        sTemp = sTemp.Replace("^", "\"");
                        sTemp = sTemp.Replace("'", "");
                        sTemp = sTemp.Replace("\"", "");
                        // Fields are split on "|". Indexes up to 16 are read below, so a line with
                        // fewer than 17 fields throws IndexOutOfRangeException, and the outer
                        // catch then aborts the whole import.
                        string[] arTemp = sTemp.Split("|".ToCharArray());
                       


                            sWaluta = arTemp[2];    //Waluta
                            sNrWyciagu = arTemp[0].Trim();  //Nr wyciągu
                            sTekstKonto = arTemp[3].Trim(); //Alias konta

                            // When the alias matches an active mapping's OdpowiednikTekstowy, that
                            // mapping's Konto replaces it. Otherwise the alias itself is stored as
                            // KontoFirmy.
                            DataRow[] drsK = dsK.Tables["Konta"].Select("OdpowiednikTekstowy = '" + sTekstKonto + "'");
                            if (drsK.Length != 0)
                            {
                                sTekstKonto = Convert.ToString(drsK[0]["Konto"]);
                            }
                            drsK = null;

                            string sData = arTemp[1];       //AccountDate
                            // The decimal comma becomes a dot. The amount stays a string and is
                            // passed to SQL as a string parameter.
                            string sKwota = arTemp[6].Replace(",",".");   //Amount
                            sKwota = sKwota.Trim();
                        
                            // The four title fields are joined with no separator, so words split
                            // across fields run together unless the file pads them with spaces.
                            string sTytulem = UsunZbedneZnaki(arTemp[13] + arTemp[14] + arTemp[15] + arTemp[16]);   //Title1 - Title8
                            sTytulem = sTytulem.Trim();
                            // Each pass turns double spaces into single ones and roughly halves a
                            // run. After six passes a run of up to 64 spaces ends as one (64, 32,
                            // 16, 8, 4, 2, 1), while a run of 65 leaves two.
                            sTytulem = sTytulem.Replace("  ", " ");
                            sTytulem = sTytulem.Replace("  ", " ");
                            sTytulem = sTytulem.Replace("  ", " ");
                            sTytulem = sTytulem.Replace("  ", " ");
                            sTytulem = sTytulem.Replace("  ", " ");
                            sTytulem = sTytulem.Replace("  ", " ");

                            // Each of the four name parts is cleaned separately before joining.
                            // The five replace passes that follow collapse space runs of up to 32
                            // into one.
                            string sKontrahent = UsunZbedneZnaki(arTemp[8]) + UsunZbedneZnaki(arTemp[9]) + UsunZbedneZnaki(arTemp[10]) + UsunZbedneZnaki(arTemp[11]);    //OtherSideName1 - OtherSideName4
                            sKontrahent = sKontrahent.Trim();
                            sKontrahent = sKontrahent.Replace("  ", " ");
                            sKontrahent = sKontrahent.Replace("  ", " ");
                            sKontrahent = sKontrahent.Replace("  ", " ");
                            sKontrahent = sKontrahent.Replace("  ", " ");
                            sKontrahent = sKontrahent.Replace("  ", " ");
                        string sKontoKontrahenta = arTemp[5].Trim();    //OtherSideAccount

                            // Stays 0 when no marker is found or the text between the markers is
                            // not a number.
                            int iIdPozycji = 0;
                            // IndexOf > 0 means a marker at position 0 is ignored, and ToLower
                            // makes an uppercase XXX match as well. Example: "Faktura 12
                            // xxx123xxx" gives iIdStart 14 and iIdEnd 17, so sId is "123" and
                            // iIdPozycji is 123. The title is then cut to "Faktura 12 ".
                            if (sTytulem.ToLower().IndexOf("xxx") > 0)
                            {
                                int iIdStart = sTytulem.ToLower().IndexOf("xxx") + 3;
                                int iIdEnd = sTytulem.ToLower().IndexOf("xxx", iIdStart);
                                if (iIdEnd > iIdStart)
                                {
                                    string sId = sTytulem.Substring(iIdStart, iIdEnd - iIdStart);
                                    try
                                    {
                                        // Spaces inside the number are removed first. A
                                        // non-numeric or overflowing value falls back to 0, but
                                        // the title is still cut before the marker.
                                        iIdPozycji = Convert.ToInt32(sId.Replace(" ", ""));
                                    }
                                    catch
                                    {
                                        iIdPozycji = 0;
                                    }
                                    sTytulem = sTytulem.Substring(0, iIdStart - 3);
                                }
                            }

                            // No-break spaces (U+00A0) are removed from the amount, so "1 234.50"
                            // written with a no-break space becomes "1234.50".
                            sKwota = sKwota.Replace("\u00A0", "");

                            // Values go in as parameters. Parameters.Clear is needed because the
                            // same command object is reused for every line and for the procedure
                            // call after the loop.
                            sTemp = "insert into #sm (IdSystemu, Kwota,Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy) values (" +
                            "@IdSystemu, @Kwota, @Kontrahent, @Szczegol, @Waluta, @KontoKontrahenta, @IdPozycji, @DataWyc, @NrWyc, @KontoFirmy)";

                            sqlCmd.CommandText = sTemp;
                            sqlCmd.Parameters.Clear();
                            sqlCmd.Parameters.AddWithValue("@IdSystemu", idSystemu);
                            sqlCmd.Parameters.AddWithValue("@Kwota", sKwota);
                            sqlCmd.Parameters.AddWithValue("@Kontrahent", MySubstring(sKontrahent, 0, 200));
                            sqlCmd.Parameters.AddWithValue("@Szczegol", MySubstring(sTytulem, 0, 200));
                            sqlCmd.Parameters.AddWithValue("@Waluta", sWaluta);
                            sqlCmd.Parameters.AddWithValue("@KontoKontrahenta", sKontoKontrahenta);
                            sqlCmd.Parameters.AddWithValue("@IdPozycji", iIdPozycji);
                            sqlCmd.Parameters.AddWithValue("@DataWyc", sData);
                            // An empty statement number is stored as "0".
                            sqlCmd.Parameters.AddWithValue("@NrWyc", (sNrWyciagu == "" ? "0" : sNrWyciagu));
                            sqlCmd.Parameters.AddWithValue("@KontoFirmy", sTekstKonto);
                            sqlCmd.ExecuteNonQuery();

                            // The currency text is compared exactly, so any value other than
                            // "PLN", including lowercase "pln", is counted as foreign.
                            if (sWaluta == "PLN")
                                iLicznikPLN++;
                            else
                                iLicznikWAL++;
                    }
                    // Both count messages reuse one array, so the second message also carries 2.
                    object[] param = new object[] { "W pliku znaleziono " + iLicznikPLN.ToString() + " pozycji w PLN", 2 };
                    del.Method.Invoke(del.Target, param);
                    param[0] = "W pliku znaleziono " + iLicznikWAL.ToString() + " pozycji w walucie";
                    log.Log("test1", "", "", "PobierzDaneWyciagu");
                    del.Method.Invoke(del.Target, param);

                    // The current user's Id and iStatus are written straight into the command
                    // text. _iCmd_TimeOut is set on the shared command here and stays in force for
                    // the drop that follows.
                    sTemp = "exec sp_KONWERTUJ_POZYCJE_WYCIAGOW " + DaneUsera.Id.ToString() + "," + iStatus.ToString();
                    log.Log(sTemp, "", "", "PobierzDaneWyciagu");
                    sqlCmd.Parameters.Clear();
                    sqlCmd.CommandText = sTemp;
                    sqlCmd.CommandTimeout = _iCmd_TimeOut;
                    sqlCmd.ExecuteNonQuery();

                    sTemp = "drop table #sm";
                    sqlCmd.CommandText = sTemp;
                    sqlCmd.ExecuteNonQuery();

                    #endregion Wczytywanie danych

                    tr.Close();

                    daK.Dispose();
                    dsK.Dispose();
                }
                catch (Exception ex)
                {
                    // Two messages are sent with code 1: first the exception message with the
                    // abort notice, then the stack trace.
                    object[] param = new object[] { "Wystąpił błąd: " + ex.Message + " wczytywanie pliku zostało przerwane!", 1 };
                    del.Method.Invoke(del.Target, param);
                    object[] param2 = new object[] { "Wystąpił błąd: " + ex.StackTrace.ToString() , 1 };
                    del.Method.Invoke(del.Target, param2);
                    iWynik = 1;
                }
                finally
                {
                    // sqlCmd is still null if Open or the mapping load failed, which is why the
                    // dispose is null-conditional.
                    sqlCmd?.Dispose();
                    cnn.Close();
                    cnn.Dispose();
                }

                return iWynik;
            }

            //--------------------------------------------------------
            //sKatalog - wybrany katalog z paczkami
            //sWaluta - PLN lub inna
            //IdPaczki - wybrana paczka YYYY_MM_DD_n.xml
            public INGBO(string Katalog, string Waluta, long IdPaczki)
            {
                // Export setup: Katalog is the directory ZnajdzPlik searches, and IdPaczki selects
                // the package rows through UstawZapytanieDa.
                sKatalog = Katalog;
                sWaluta = Waluta;
                lIdPaczki = IdPaczki;
            }

            /// <summary>
            /// Builds the base "&lt;sKatalog&gt;\INGBO" plus today's date formatted as yyyy_MM_dd_,
            /// then lets FindFirstFreeFile choose the name, with pli for "PLN" and int for anything
            /// else. The parameter hides the sWaluta field, so the currency given to the
            /// constructor plays no part here.
            /// </summary>
            public string ZnajdzPlik(string sWaluta)
            {
                string sSzukana = "";
                string sFileBaza = sFileName + DateTime.Now.ToString("yyyy_MM_dd_");

                if (sWaluta == "PLN")
                    sSzukana = FileOperator.FindFirstFreeFile(sKatalog + "\\" + sFileBaza, sFileExtPLN);
                else
                    sSzukana = FileOperator.FindFirstFreeFile(sKatalog + "\\" + sFileBaza, sFileExtWAL);

                return sSzukana;
            }

            /// <summary>
            /// Returns one string with a CRLF-separated line per package row. The caller owns cnn:
            /// SqlDataAdapter.Fill opens a closed connection and closes it again, and cnn is not
            /// disposed here. Text fields are wrapped in double quotes, with sub-lines joined by
            /// "|". Each line ends with the transfer type, 53 for split payment and 51 otherwise.
            /// </summary>
            public string[] DajDanePlikuPLN(ref SqlConnection cnn)
            {
                string s = "";
                string sCe = "\"";

                SqlDataAdapter da = new SqlDataAdapter();
                BankOperator.UstawZapytanieDa(ref da, lIdPaczki);
                da.SelectCommand.Connection = cnn;
                DataSet ds = new DataSet();
                da.Fill(ds);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // sprawdzenie czy split payment
                    string sSplitPayment = Convert.ToString(dr["CzySP"])?.ToLower();

                    #region Dane z bazy

                    string sVAT = "0";
                    if (dr["VAT"] != System.DBNull.Value)
                    {
                        // Rounded to two places. The "##########.00" format prints no leading
                        // zero, so on a dot culture 23 gives "23.00", which becomes "23,00", and
                        // 0.5 gives ",50".
                        sVAT = Math.Round(Convert.ToDouble(dr["VAT"]), 2).ToString("##########.00")?.Replace(".", ",") ?? "0";
                    }


                    // Dashes are removed from the NIP. In the invoice number "|" becomes "/",
                    // because "|" separates sub-lines in this format, and square brackets are
                    // dropped.
                    string sNIP = Convert.ToString(dr["NIP"])?.Replace("-", "") ?? "";
                    string sNrFaktury = Convert.ToString(dr["NrFaktury"])?
                        .ToString()?.Replace("|", "/").Replace("[", "").Replace("]", "") ?? "";

                    // With no invoice number, Szczegol1 passed through MySubstring(…, 0, 35) is
                    // used instead.
                    if (sNrFaktury == "")
                        sNrFaktury = MySubstring(Convert.ToString(dr["Szczegol1"]), 0, 35);

                    // Spaces and every "PL" occurrence are removed from the counterparty account.
                    string sKontoKontrahent = Convert.ToString(dr["KontoKontrahent"]).Replace(" ", "");
                    sKontoKontrahent = sKontoKontrahent.Replace("PL", "");

                    #endregion Dane z bazy

                    //wiersz bazowy
                    s = s + "110,";
                    // Termin supplies the execution date, written as yyyyMMdd.
                    DateTime d = Convert.ToDateTime(dr["Termin"]);
                    s = s + d.ToString("yyyyMMdd") + ",";
                    // The amount is written in hundredths and rounded to a whole number, so
                    // Convert.ToString prints no decimal part. For example, 1234.5 becomes 123450,
                    // and 0.29, which multiplies to 28.999999999999996, becomes 29.
                    double dTemp = Math.Round(Convert.ToDouble(dr["Kwota"]) * 100);
                    s = s + Convert.ToString(dTemp) + ",";
                    // Takes 8 characters from index 2 of the company account with "PL" removed.
                    // For a 26-digit account these are the 3rd to 10th digits.
                    s = s + MySubstring(Convert.ToString(dr["KontoFirma"]).Replace("PL", ""), 2, 8) + ",";
                    s += "0,";
                    s = s + sCe + Convert.ToString(dr["KontoFirma"]).Replace("PL", "") + sCe + ",";
                    s = s + sCe + sKontoKontrahent + sCe + ",";
                    // The company block is Firma1, BankFirma, Firma3 and Firma4 in one quoted
                    // field, separated by "|".
                    s = s + sCe + Convert.ToString(dr["Firma1"]) + "|";
                    s = s + Convert.ToString(dr["BankFirma"]) + "|";
                    s = s + Convert.ToString(dr["Firma3"]) + "|";
                    s = s + Convert.ToString(dr["Firma4"]) + sCe + ",";
                    s = s + sCe + Convert.ToString(dr["Kontrahent1"]) + "|";
                    // Only the second counterparty line is cut, with Remove(34), to 34 characters.
                    // The other three go in unchanged.
                    if (dr["Kontrahent2"].ToString().Length > 34)
                    {
                        s = s + Convert.ToString(dr["Kontrahent2"]).Remove(34) + "|";
                    }
                    else
                    {
                        s = s + Convert.ToString(dr["Kontrahent2"]) + "|";
                    }
                    s = s + Convert.ToString(dr["Kontrahent3"]) + "|";
                    s = s + Convert.ToString(dr["Kontrahent4"]) + sCe + ",";
                    s += "0,";
                    // Same rule for the counterparty: accounts longer than 10 characters give the
                    // 8 characters from index 2, and shorter ones go in whole.
                    if (sKontoKontrahent.Length > 10) s = s + sKontoKontrahent.Substring(2, 8) + ","; else s = s + sKontoKontrahent + ",";

                    //split payment
                    if (sSplitPayment == "true")
                    {
                        // The PrzecinekVAT INI setting picks the VAT decimal separator: "1" keeps
                        // a comma, and any other value switches to a dot.
                        if (WelvaNex.CzytajINI("PrzecinekVAT") == "1")
                            sVAT = sVAT.Replace(".", ",");
                        else
                            sVAT = sVAT.Replace(",", ".");

                        // strTemp begins with the opening quote, so that quote counts toward the
                        // first 35-character chunk built below.
                        string strTemp = "";
                        strTemp += sCe;
                        strTemp = strTemp + "/VAT/" + sVAT;
                        strTemp = strTemp + "/IDC/" + sNIP;

                        //Numer faktury zależny od tego czy jest korekta czy nie
                        if (sNrFaktury == "")
                            sNrFaktury = MySubstring(Convert.ToString(dr["Szczegol1"]), 0, 33);

                        // When bit 64 of status is set, the invoice field becomes the yyyy-MM of
                        // the FK document whose name matches sNrFaktury, with apostrophes doubled
                        // for the SQL literal. If the lookup or the date conversion throws, the
                        // month of Termin is used instead.
                        if ((Convert.ToInt16(dr["status"]) & 64) == 64)
                        {
                            string sDataWystawienia = "";
                            try
                            {
                                sDataWystawienia = WelvaNex.DajWartosc("select top 1 datadok from fk.dokumenty where nazwa like '" + sNrFaktury.Replace("'", "''") + "'",
                                    WelvaNex.BazaFKCnnStr);
                                sNrFaktury = Convert.ToDateTime(sDataWystawienia).ToString("yyyy-MM").ToString();
                            }
                            catch 
                            {
                                sNrFaktury = ((DateTime)dr["termin"]).ToString("yyyy-MM").ToString();
                            }
                        }
                        // The invoice text is cut to 33 characters before WytnijWNawiasach
                        // processes it.
                        sNrFaktury = WelvaNex.WytnijWNawiasach(MySubstring(sNrFaktury, 0, 33));

                        strTemp += "/INV/" + sNrFaktury;

                        string sTematDokumentu = MySubstring(Convert.ToString(dr["Szczegol1"]), 0, 33);
                        sTematDokumentu += MySubstring(Convert.ToString(dr["Szczegol2"]), 0, 33);

                        //numer dokumentu wystawienia w FK dla SP moze być tylko raz w dokumencie
                        int iIdDokumentuFKLenght = ("xxx" + Convert.ToString(dr["Id"]) + "xxx").Length;
                        // The marker is added only when column xxx reads "0".
                        if(Convert.ToString(dr["xxx"]) == "0")
                            sTematDokumentu += MySubstring(Convert.ToString(dr["Szczegol4"]), 0, 33 - iIdDokumentuFKLenght) 
                                + "xxx" + Convert.ToString(dr["Id"]) + "xxx";
                        else
                            sTematDokumentu += MySubstring(Convert.ToString(dr["Szczegol4"]), 0, 33);



                        // The first character is removed and every "|" is dropped, since "|" would
                        // start a new sub-line. The text after "/TXT/" is limited to 30
                        // characters.
                        sTematDokumentu = sTematDokumentu.Remove(0, 1).Replace("|", "");
                        strTemp = strTemp + "/TXT/" + MySubstring(sTematDokumentu,0,30);

                        // The tag string is laid over four 35-character sub-lines joined by "|". A
                        // 50-character strTemp, for example, fills the first sub-line and 15
                        // characters of the second, leaving the last two empty.
                        s = s + MySubstring(strTemp,0,35) + "|" + MySubstring(strTemp,35,35) + "|" + MySubstring(strTemp, 70, 35) + "|" + MySubstring(strTemp, 105, 35);

                        s = s + sCe + ",";
                    }
                    else
                    {
                        // Without split payment, Szczegol1 to Szczegol3 become separate
                        // 35-character sub-lines and Szczegol4 comes last. With the marker,
                        // Szczegol4 gets 35 minus the marker length, for example 25 for Id 4711.
                        s = s + sCe + MySubstring(Convert.ToString(dr["Szczegol1"]), 0, 35) + "|";
                        s = s + MySubstring(Convert.ToString(dr["Szczegol2"]), 0, 35) + "|";
                        s = s + MySubstring(Convert.ToString(dr["Szczegol3"]), 0, 35) + "|";
                        int iIdDokumentuFKLenght = ("xxx" + Convert.ToString(dr["Id"]) + "xxx").Length;
                        if (Convert.ToString(dr["xxx"]) == "0")
                            s = s + MySubstring(Convert.ToString(dr["Szczegol4"]), 0, 35 - iIdDokumentuFKLenght) 
                                + "xxx" + Convert.ToString(dr["Id"]) + "xxx" + sCe +",";
                        else
                            s = s + MySubstring(Convert.ToString(dr["Szczegol4"]), 0, 35) + sCe + ",";
                    }

                    // Two empty quoted fields keep the field positions in front of the transfer
                    // type.
                    s = s + sCe + sCe + ",";
                    s = s + sCe + sCe + ",";

                    //split payment - typ przelewu 53/51
                    if (sSplitPayment == "true")
                    {
                        s = s + sCe + "53" + sCe + "\r\n";
                    }
                    else
                    {
                        s = s + sCe + "51" + sCe + "\r\n";
                    }
                }

                ds.Dispose();
                da.Dispose();

                // Cuts the final CRLF. An empty batch leaves the string empty.
                if (s.Length >= 2) s = s.Substring(0, s.Length - 2);

                //Zamiana na niemieckie znaki
                s = WelvaNex.ZamienNiemieckieDozwoloneZnaki(s);

                return new string[] { s };
            }

            /// <summary>
            /// Builds one uppercase string: a header taken from the first row, then one tagged
            /// record per row. The caller's cnn is used only to fill the package rows. The
            /// transfer-cost lookups open their own connections from CurrCnnStr for each row.
            /// </summary>
            public string[] DajDanePlikuWAL(ref SqlConnection cnn)
            {
                string s = "";
                int i = 0;
                string sEnter = "\r\n";
                Boolean bOkej = true;

                double dTemp = 0;
                int iLicznik = 0;

                string sZleceniodawca;
                // Passing "USD" selects the int extension. Only the part from "INGBO" onward is
                // kept, which is the name without its directory, and it goes into the header's
                // :07: tag.
                sZleceniodawca = ZnajdzPlik("USD");

                int iNazwa = sZleceniodawca.IndexOf(sFileName);
                sZleceniodawca = sZleceniodawca.Substring(iNazwa);

                SqlDataAdapter da = new SqlDataAdapter();
                BankOperator.UstawZapytanieDa(ref da, lIdPaczki);
                da.SelectCommand.Connection = cnn;
                DataSet ds = new DataSet();
                da.Fill(ds);

                // First pass: sums the amounts and counts the rows for the :02: and :03: header
                // tags, before any record is written.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    iLicznik++;
                    dTemp = dTemp + Convert.ToDouble(dr["Kwota"]);
                }

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // The cost is first read from the system linked to the row's IdSystemBankowy
                    // mapping. A failure there shows a message box and leaves the cost empty.
                    string sKosztPrzelewu = "";
                    SqlConnection prescnn = new SqlConnection(WelvaNex.CurrCnnStr);
                    SqlCommand prescmd = new SqlCommand("select w.KosztPrzelewu from tbl_WybraneSystemy w inner join tbl_mapowanieKont m on w.id = m.idSystem  where m.id =" + Convert.ToString(dr["IdSystemBankowy"]), prescnn);
                    try
                    {
                        prescnn.Open();
                        sKosztPrzelewu = Convert.ToString(prescmd.ExecuteScalar());
                    }
                    catch 
                    {
                        MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!");
                    }
                    finally
                    {
                        prescnn.Close();
                        prescnn.Dispose();
                        prescmd.Dispose();
                    }


                    da = new SqlDataAdapter("Select * from tbl_Pozycje", WelvaNex.CurrCnnStr);
                    try
                    {

                        prescnn = new SqlConnection(WelvaNex.CurrCnnStr);
                        // A non-empty KosztPrzelewu on the position itself overrides the system
                        // value. Failures in this lookup are ignored without a message.
                        prescmd = new SqlCommand("select KosztPrzelewu from tbl_Pozycje w where w.id =" + Convert.ToString(dr["Id"]), prescnn);
                        try
                        {
                            prescnn.Open();
                           
                            if (prescmd.ExecuteScalar()!=null)
                            {
                                if (prescmd.ExecuteScalar().ToString()!="")
                                {
                                    sKosztPrzelewu = Convert.ToString(prescmd.ExecuteScalar());
                                }
                            }
                        }
                        catch
                        {
                        }
                        finally
                        {
                            prescnn.Close();
                            prescnn.Dispose();
                            prescmd.Dispose();
                        }
                        da.Dispose();
                    }
                    catch
                    {
                        MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!");
                    }
                    finally
                    {
                        da.Dispose();
                    }
                    #region Plik INGBO

                    i++;
                    string sTemp = Convert.ToString(dr["KontoKontrahent"]);         //Konto kredytowane

                    #region Nagłówek
                    // bOkej is true only for the first row, so the header is written once, from
                    // that row's company data. Each later record is preceded by a bare LF before
                    // its CRLF.
                    if (bOkej)
                    {
                        bOkej = false;

                        s = s + ":01:" + DateTime.Now.ToString("yyyyMMdd");
                        // Total example: 1234.5 formats as "1234.50" and becomes "1234,50" on a
                        // culture that uses a dot.
                        s = s + sEnter + ":02:" + dTemp.ToString("##########0.00").Replace(".", ",");
                        s = s + sEnter + ":03:" + Convert.ToString(iLicznik);


                        string sb = MySubstring(Convert.ToString(dr["KontoFirma"]), 2, 8);
                        sb = MySubstring(Convert.ToString(dr["KontoFirma"]), 2, 8);


                        s = s + sEnter + ":04:" + sb;
                        s = s + sEnter + ":05:" + conwert26(Convert.ToString(dr["Firma1"]));
                        if (conwert26(Convert.ToString(dr["Firma2"])).Trim() != "")
                            s = s + sEnter + conwert26(Convert.ToString(dr["Firma2"]));
                        if (conwert26(Convert.ToString(dr["Firma3"])).Trim() != "")
                            s = s + sEnter + conwert26(Convert.ToString(dr["Firma3"]));
                        if (conwert26(Convert.ToString(dr["Firma4"])).Trim() != "")
                            s = s + sEnter + conwert26(Convert.ToString(dr["Firma4"]));
                        // The company name lines and the file name pass through conwert26 before
                        // the :07: tag is uppercased.
                        s = s + sEnter + ":07:" + conwert26(sZleceniodawca).ToUpper() + "\n";

                        iLicznik = 0;
                    }
                    else
                        s = s + "\n";
                    #endregion Nagłówek

                    iLicznik++;
                    // Each record opens with the position Id wrapped in xxx. The final ToUpper
                    // turns this into XXX, which the import's lowercased search still finds.
                    s = s + sEnter + ":20:xxx" + Convert.ToString(dr["Id"]) + "xxx";                //ID systemowe (id pozycji z tabeli tbl_Pozycje)
                    DateTime d = Convert.ToDateTime(dr["Termin"]);
                    // :32A: joins the date as yyMMdd, the currency (PLN when empty) and the amount
                    // with a comma, for example yyMMdd followed by "EUR1234,50".
                    s = s + sEnter + ":32A:" + d.ToString("yyMMdd");                                //Data wykonania
                    if (Convert.ToString(dr["Waluta"]).ToUpper() == "")                                             //Waluta - na pojedynczym rachunku wszystkie polecenia muszą być z ta
                        s = s + "PLN";
                    else
                        s = s + Convert.ToString(dr["Waluta"]).ToUpper();
                    s = s + Convert.ToDouble(dr["Kwota"]).ToString("########0.00").Replace(".", ",");  //Kwota

                    s = s + sEnter + ":50:" + Convert.ToString(dr["Firma1"]);                                   //Zleceniodawca  
                    if (Convert.ToString(dr["Firma2"]).Trim() != "")
                        s = s + sEnter + Convert.ToString(dr["Firma2"]);
                    if (Convert.ToString(dr["Firma3"]).Trim() != "")
                        s = s + sEnter + Convert.ToString(dr["Firma3"]);
                    if (Convert.ToString(dr["Firma4"]).Trim() != "")
                        s = s + sEnter + Convert.ToString(dr["Firma4"]);

                    s = s + sEnter + ":52A:/D/" + Convert.ToString(dr["KontoFirma"]);                //Nr rachunku zleceniodawcy
                    // The second :52A: line is 8 characters from index 2 of the account with "PL"
                    // removed. Substring throws if that text is shorter than 10 characters, which
                    // stops the whole build.
                    s = s + sEnter + Convert.ToString(dr["KontoFirma"]).Replace("PL", "").Substring(2, 8);

                    s = s + sEnter + ":57A:" + Convert.ToString(dr["SWIFTKontrahent"]);             //Bank odbiorcy (SWIFT)

                    s = s + sEnter + ":59:/" + sTemp;                                               //Numer rachunku odbiorcy
                    s = s + sEnter + conwert26(Convert.ToString(dr["Kontrahent1"])).ToUpper();       //Odbiorca_zł 
                    s = s + sEnter + conwert26(Convert.ToString(dr["Kontrahent2"])).ToUpper();
                    s = s + sEnter + conwert26(Convert.ToString(dr["Kontrahent3"])).ToUpper();
                    s = s + sEnter + conwert26(Convert.ToString(dr["Kontrahent4"])).ToUpper();
                    // The first two characters of the counterparty account follow the four
                    // uppercased name lines.
                    s = s + sEnter + MySubstring(sTemp, 0, 2);

                    s = s + sEnter + ":70:" + conwert26(Convert.ToString(dr["Szczegol1"])).ToUpper();   //Tytuł przelewu
                    if (Convert.ToString(dr["Szczegol2"]).Trim() != "")
                        s = s + sEnter + conwert26(Convert.ToString(dr["Szczegol2"])).ToUpper();
                    if (Convert.ToString(dr["Szczegol3"]).Trim() != "")
                        s = s + sEnter + conwert26(Convert.ToString(dr["Szczegol3"])).ToUpper();
                    // When xxx is "0", the Szczegol4 line is always written, with the Id marker
                    // appended even if Szczegol4 is empty. Otherwise the line appears only when
                    // Szczegol4 is not blank.
                    if (Convert.ToString(dr["xxx"]) == "0")
                        s = s + sEnter + conwert26(Convert.ToString(dr["Szczegol4"])).ToUpper() + "xxx" + Convert.ToString(dr["Id"]) + "xxx";
                    else
                    {
                        if (Convert.ToString(dr["Szczegol4"]).Trim() != "")
                            s = s + sEnter + conwert26(Convert.ToString(dr["Szczegol4"])).ToUpper();
                    }
                    // Carries whichever cost the two lookups left: the position's own value, the
                    // system value, or empty.
                    s = s + sEnter + ":71A:" + sKosztPrzelewu;                              //Koszty przelewu
                    s = s + sEnter + ":72:" + Convert.ToString(dr["KontoFirma"]);                    //Informacje zwrotne
                    #endregion Plik INGBO
                }

                ds.Dispose();
                da.Dispose();
                s = WelvaNex.ZamienNiemieckieDozwoloneZnaki(s);
                // Everything is uppercased here, including the tag contents and the marker.
                return new string[] { s.ToUpper() };
            }
        }
        #endregion INGBO
    }
}
