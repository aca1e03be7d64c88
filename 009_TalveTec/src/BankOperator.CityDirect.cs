/*
 * Reads bank statement files into the database and turns payment batches into bank import text,
 * for two formats, CityDirect and Videotel. An import opens one connection and creates the #sm
 * temporary table with the SQL from HashSMCreate. It inserts one row per transaction line, reports
 * PLN and foreign-currency counts through the caller's delegate, then runs
 * sp_KONWERTUJ_POZYCJE_WYCIAGOW and drops #sm. All of that runs on the same connection, because a
 * # table lives only in its session. Export methods fill a DataSet from the query that
 * UstawZapytanieDa prepares for lIdPaczki, join one record per row into a single string and return
 * it in a one-element array; the xxx<Id>xxx marker they put into transfer titles is the pattern
 * the imports parse back into IdPozycji.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TalveTec
{
    partial class BankOperator
    {
        internal partial class CityDirect
        {

            /// <summary>
            /// Metoda wczytujaca wyciag dzienny do SS, parametry:
            /// 
            /// sPlik  - nazwa pliku
            /// iStatus - status wczytywanych pozycji
            /// </summary>
            /// <summary>
            /// Returns 2 if the file does not exist, 1 if any step fails (the message is sent
            /// through del with level 1), and 0 on success. del is called by reflection with two
            /// arguments, a message string and an int level, so its target must accept exactly
            /// (string, int).
            /// </summary>
            public int PobierzDaneWyciagu(Delegate del, int iStatus, int IIdSystemu)
            {
                // The log entry is written before the file check, so a call for a missing file is
                // still logged with its system id.
                log.Log("PobierzDaneWyciagu()" + IIdSystemu.ToString(), "", "", "PobierzDaneWyciagu", 4109);
                int ret = 0;
                int Ile_pln = 0;
                int Ile_wal = 0;

                // A missing file returns 2 before any connection is opened, so nothing is sent
                // through del and no database work happens.
                if (!FileOperator.CzySciezkaIstnieje(sPlik))
                {
                    return 2;
                }

                SqlConnection cn = new SqlConnection(WelvaNex.CurrCnnStr);
                // HashSMCreate supplies the statement that creates #sm. It must run on cn before
                // the inserts below, and the same cn and cm are used to the end because the
                // temporary table exists only in that session.
                string SQL = BankOperator.HashSMCreate();
                SqlCommand cm = null;
                try
                {
                    cn.Open();
                    // Active account mappings are loaded once, so each 01 header can turn the
                    // account text from the file into the Konto value stored as KontoFirmy.
                    SqlDataAdapter cmKonta = new SqlDataAdapter("select * from tbl_MapowanieKont where akt = 1", cn);
                    DataSet dsKonta = new DataSet();
                    cmKonta.Fill(dsKonta, "Konta");

                    cm = new SqlCommand(SQL, cn);
                    cm.ExecuteNonQuery();

                    // The file is read with Encoding.Default, so its byte encoding must match what
                    // that encoding gives on the running platform.
                    TextReader tr = new StreamReader(sPlik, Encoding.Default);
                    String linia  = "";
                    // Header values carry over: each 02 line takes the currency, statement number
                    // and company account from the most recent 01 line. Before any header the
                    // currency is PLN and the other two are empty.
                    string sWalBegin = "PLN";      //waluta rachunku
                    string NrWyc     = "";         //numer wyciagu
                    string KontoFirm = "";
                    while ((linia = tr.ReadLine()) != null)
                    {
                        // Carets become double quotes, and then every double quote and apostrophe
                        // is removed, so none of the three reaches the database. Fields are split
                        // on '@' and field 0 is the record type: 01 is a header, 02 a transaction,
                        // and any other type is skipped. A line with fewer fields than an index
                        // used below throws and aborts the whole import through the catch.
                        linia = linia.Replace("^", "\"");
                        linia = linia.Replace("'", "");
                        linia = linia.Replace("\"", "");
                        String[] arrTemp = linia.Split("@".ToCharArray());
                        if (arrTemp[0] == "01")
                        {
                            sWalBegin = arrTemp[5];
                            NrWyc     = arrTemp[3];     //numer wyciagu

                            KontoFirm = arrTemp[2];

                            // Finds the mapping row whose OdpowiednikTekstowy equals the account
                            // text. With no match, the raw text from field 2 is kept; with several
                            // matches, the first row wins.
                            DataRow[] dr = dsKonta.Tables["Konta"].Select("OdpowiednikTekstowy = '" + KontoFirm + "'");
                            if (dr.Length > 0)
                            {
                                KontoFirm = Convert.ToString(dr[0]["Konto"]);
                            }
                            dr = null;
                        }
                        if (arrTemp[0] == "02")
                        {
                            // Field 2 holds the date as yyMMdd and is rebuilt as 20yy-MM-dd. A
                            // value shorter than six characters makes Substring throw.
                            string Dat = "20" + arrTemp[2].Substring(0, 2) + "-" + arrTemp[2].Substring(2, 2) + "-" + arrTemp[2].Substring(4, 2);
                            // A comma decimal becomes a dot. The amount stays a string and is
                            // passed as a string parameter, so SQL Server converts it to the
                            // column type.
                            string Kwo = arrTemp[4].Replace(",", ".");
                            string Szc = UsunZbedneZnaki(arrTemp[19]);
                            string Kkn = UsunZbedneZnaki(arrTemp[7]);
                            string Tkn = UsunZbedneZnaki(arrTemp[8]);
                            // When field 7 is empty after cleaning, field 9 is used instead. If
                            // field 9 contains ##, the part before it becomes the name and the
                            // part after it replaces Tkn, so "ABC##123" gives Kkn "ABC" and Tkn
                            // "123" before UsunZbedneZnaki. Without ##, the whole of field 9 is
                            // the name and Tkn from field 8 stays.
                            if (Kkn == "")
                            {
                                Kkn = arrTemp[9];
                                if (Kkn.IndexOf("##") >= 0)
                                {
                                    Tkn = UsunZbedneZnaki(Kkn.Substring(Kkn.IndexOf("##") + 2));
                                    Kkn = UsunZbedneZnaki(Kkn.Substring(0, Kkn.IndexOf("##")));
                                }
                                else
                                {
                                    Kkn = UsunZbedneZnaki(Kkn);
                                }
                            }

                            int id_pozycji = 0;

                            // Reads a position id from a marker of the form xxx<number>xxx in the
                            // details, matched without regard to case; a marker at position 0 is
                            // not handled because IndexOf must be above 0. Example: in "Payment
                            // xxx 123 xxx" the first xxx is at 8, so iStart is 11 and iKoniec is
                            // 16. The span of length 5 from index 11 is " 123 ", which becomes 123
                            // once spaces are removed. Text that does not convert leaves the id at
                            // 0.
                            if (Szc.ToLower().IndexOf("xxx") > 0)
                            {
                                int iStart  = Szc.ToLower().IndexOf("xxx") + 3;
                                int iKoniec = Szc.ToLower().IndexOf("xxx",iStart);
                                if (iKoniec >= 0)
                                {
                                    string Liczba = MySubstring(Szc, iStart, iKoniec - iStart);
                                    try
                                    {
                                        id_pozycji = Convert.ToInt32(Liczba.Replace(" ", ""));
                                    }
                                    catch
                                    {
                                        id_pozycji = 0;
                                    }
                                }
                                // The details are cut just before the first xxx even when no
                                // closing marker is found, so "Payment xxx 123 xxx" is stored as
                                // "Payment ".
                                Szc = Szc.Substring(0, iStart-3);
                            }

                            // Parameters are cleared on each pass because cm is shared by every
                            // insert and would otherwise pile up duplicate names. The name and
                            // details are limited to 200 characters through MySubstring.
                            SQL = "insert into #sm (IdSystemu, Kwota,Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy) values (@IdSystemu,@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta,@IdPozycji,@DataWyc,@NrWyc,@KontoFirmy)";
                            cm.CommandText = SQL;
                            cm.Parameters.Clear();
                            cm.Parameters.AddWithValue("@IdSystemu", IIdSystemu);
                            cm.Parameters.AddWithValue("@Kwota", Kwo);
                            cm.Parameters.AddWithValue("@Kontrahent", MySubstring(Kkn, 0, 200));
                            cm.Parameters.AddWithValue("@Szczegol", MySubstring(Szc, 0, 200));
                            cm.Parameters.AddWithValue("@Waluta", sWalBegin);
                            cm.Parameters.AddWithValue("@KontoKontrahenta", Tkn);
                            cm.Parameters.AddWithValue("@IdPozycji", id_pozycji);
                            cm.Parameters.AddWithValue("@DataWyc", Dat);
                            // An empty statement number is stored as "0".
                            cm.Parameters.AddWithValue("@NrWyc", NrWyc == "" ? "0" : NrWyc);
                            cm.Parameters.AddWithValue("@KontoFirmy", KontoFirm);
                            cm.ExecuteNonQuery();

                            // The count follows the header currency, not the line itself, so each
                            // 02 line after a header whose currency is not PLN counts as foreign.
                            if (sWalBegin == "PLN") Ile_pln++; else Ile_wal++;
                        }
                    }
                    cm.Parameters.Clear();

                    // del is invoked by reflection with a message and level 2 for these counts;
                    // the catch below uses level 1 for errors.
                    del.Method.Invoke(del.Target, new object[] { "W pliku znaleziono " + Ile_pln.ToString() + " pozycji w PLN", 2 });
                    del.Method.Invoke(del.Target, new object[] { "W pliku znaleziono " + Ile_wal.ToString() + " pozycji w walucie", 2 });

                    // The procedure runs only once every row is in #sm, with the user id and
                    // iStatus written into the command text. The raised CommandTimeout stays on cm
                    // for the drop that follows.
                    SQL = "exec sp_KONWERTUJ_POZYCJE_WYCIAGOW " + DaneUsera.Id.ToString() +","+ iStatus.ToString();
                    cm.CommandText = SQL;
                    cm.CommandTimeout = _iCmd_TimeOut;
                    cm.ExecuteNonQuery();

                    SQL = "drop table #sm";
                    cm.CommandText = SQL;
                    cm.ExecuteNonQuery();

                    tr.Close();

                    cmKonta.Dispose();
                    dsKonta.Dispose();
                }
                catch (Exception err)
                {
                    // Any failure, including a malformed line, ends here: the error text goes to
                    // del with level 1 and the method returns 1. Rows already inserted are never
                    // passed to the procedure, because that call is skipped.
                    object[] pars = new object[] { "Wystąpił błąd: " + err.Message + " wczytywanie pliku zostało przerwane!", 1};
                    del.Method.Invoke(del.Target, pars);
                    ret = 1;
                }
                finally
                {
                    // cm is still null if cn.Open threw, hence the null-conditional call.
                    cm?.Dispose();
                    cn.Close();
                    cn.Dispose();
                }
                return ret;
            }
            /// <summary>
            /// Constructor for export: the directory for generated files, a currency, and the batch
            /// id that the DajDanePliku methods pass to UstawZapytanieDa.
            /// </summary>
            public CityDirect(string Katalog, string Waluta, long IdPaczki)
            {
                sKatalog  = Katalog;
                sWaluta   = Waluta;
                lIdPaczki = IdPaczki;

            }
            public string ZnajdzPlik(string sWaluta)
            {
                string sPlik = "";

                // The name root is sFileName followed by today's date as yyyy_MM_dd_, placed in
                // sKatalog; FindFirstFreeFile is asked for a name from that root with the txt
                // extension.
                string sRoot_name = sFileName + DateTime.Now.ToString("yyyy_MM_dd_");

                sPlik = FileOperator.FindFirstFreeFile(sKatalog + "\\" + sRoot_name, "txt");
                return sPlik;
            }
            /// <summary>
            /// Builds the CityDirect domestic transfer file as one string. Each row becomes a
            /// record of numbered tag lines, each followed by its value lines and closed by -1.
            /// Records are joined by CRLF, and nothing follows the last -1. The caller's cnn is
            /// used and is not closed here.
            /// </summary>
            public string[] DajDanePlikuPLN(ref SqlConnection cnn)
            {
                string lok                = "";
                string sEnter             = "\r\n";
                SqlDataAdapter dAdapter  = new SqlDataAdapter();

                BankOperator.UstawZapytanieDa(ref dAdapter, lIdPaczki);

                dAdapter.SelectCommand.Connection = cnn;
                
                DataSet ds = new DataSet();
                dAdapter.Fill(ds);

                foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                {
                    // CzySP is compared as lowered text, so both a bit value read as True and the
                    // string "true" select the layout with VAT, NIP and invoice number; null
                    // selects the ordinary layout.
                    string SP    = Convert.ToString(dr["CzySP"])?.ToLower();
                    string XVAT  = "0";

                    if (dr["VAT"] != DBNull.Value)
                    {
                        // VAT is rounded to two decimals and formatted with the culture's decimal
                        // separator, and the Replace turns a dot into a comma: 23.456 gives 23.46
                        // and then "23,46". The final separator is set again from PrzecinekVAT
                        // when CzySP is true.
                        XVAT = System.Math.Round(Convert.ToDouble(dr["VAT"]), 2).ToString("#########0.00")?.Replace(".", ",") ?? "0";
                    }
                    string XNIP  = Convert.ToString(dr["NIP"])?.Replace("-", "") ?? "";
                    // In the invoice number, pipes become slashes and square brackets are dropped.
                    // When it is empty, the first 35 characters of Szczegol1 are used instead.
                    string XNR   = Convert.ToString(dr["NrFaktury"])?.ToString()?.Replace("|", "/").Replace("[", "").Replace("]", "") ?? "";

                    if (XNR == "") XNR = MySubstring(Convert.ToString(dr["Szczegol1"]), 0, 35);

                    if (lok != "") lok += sEnter;
                    lok += "0" + sEnter;
                    // The value under tag 1 is 15 for CzySP rows and 11 for all others.
                    if (SP == "true") lok += "15" + sEnter; else lok += "11" + sEnter;
                    lok += "1" + sEnter;
                    lok += "FIK" + sEnter;
                    lok += "2" + sEnter;
                    lok += Convert.ToString(dr["KontoFirma"]).Replace(" ", "")  + sEnter;
                    lok += "3" + sEnter;

                    if (SP != "true")
                    {
                        // For rows other than CzySP, tag 3 takes the 8 characters from index 2 of
                        // the counterparty account when it is longer than 9 characters with spaces
                        // removed, which is characters 3 to 10 of a 26-digit number. A shorter
                        // value is written whole. CzySP rows leave this value line empty.
                        if (Convert.ToString(dr["KontoKontrahent"]).Replace(" ", "").Length > 9) lok += Convert.ToString(dr["KontoKontrahent"]).Replace(" ", "").Substring(2, 8) + sEnter;
                        else lok += Convert.ToString(dr["KontoKontrahent"]).Replace(" ", "") + sEnter;
                    }
                    else
                    {
                        lok += sEnter;
                    }
                    lok += "4" + sEnter;
                    lok += Convert.ToString(dr["KontoKontrahent"]).Replace(" ", "") + sEnter;
                    lok += "6" + sEnter;
                    lok += BankOperator.conwert26(Convert.ToString(dr["Kontrahent1"])) + sEnter;
                    lok += BankOperator.conwert26(Convert.ToString(dr["Kontrahent3"])) + sEnter;
                    lok += BankOperator.conwert26(Convert.ToString(dr["Kontrahent4"])) + sEnter;
                    lok += "7" + sEnter;
                    // The amount has no group separators and always uses a dot: 1234.5 formats as
                    // 1234,50 or 1234.50 depending on the culture, and the Replace makes both
                    // 1234.50.
                    lok += Convert.ToDouble(dr["Kwota"]).ToString("########0.00").Replace(",", ".") + sEnter;
                    lok += "8" + sEnter;

                    DateTime dt = Convert.ToDateTime(dr["Termin"]);

                    // The pattern dd-MM-yy, with its dashes then turned into slashes, gives
                    // dd/MM/yy.
                    lok += dt.ToString("dd-MM-yy").Replace("-", "/") + sEnter;
                    lok += "9" + sEnter;
                    if (SP == "true")
                    {
                        // The PrzecinekVAT INI setting decides the VAT decimal separator: "1"
                        // forces a comma and any other value forces a dot.
                        if (WelvaNex.CzytajINI("PrzecinekVAT") == "1") XVAT = XVAT.Replace(".", ","); else XVAT = XVAT.Replace(",", "."); 
                        string xx = "";

                        xx += XVAT + sEnter;
                        xx += XNIP + sEnter;
                        // The invoice number is cut to 33 characters before WytnijWNawiasach; if
                        // that leaves nothing, 33 characters of Szczegol1 are used. The tag 9
                        // lines are then VAT, NIP, invoice number and Szczegol1, none of them
                        // passed through conwert26.
                        XNR = WelvaNex.WytnijWNawiasach(BankOperator.MySubstring(XNR, 0, 33));
                        if (XNR == "") XNR = MySubstring(Convert.ToString(dr["Szczegol1"]), 0, 33);
                        xx += XNR + sEnter;
                        xx += BankOperator.MySubstring(Convert.ToString(dr["Szczegol1"]), 0, 33);
                        lok += xx + sEnter;
                    }
                    else
                    {
                        lok += BankOperator.MySubstring(BankOperator.conwert26(Convert.ToString(dr["Szczegol1"])), 0, 35) + sEnter;
                        lok += BankOperator.MySubstring(BankOperator.conwert26(Convert.ToString(dr["Szczegol2"])), 0, 35) + sEnter;
                        lok += BankOperator.MySubstring(BankOperator.conwert26(Convert.ToString(dr["Szczegol3"])), 0, 35) + sEnter;
                        // When status is "0", Szczegol4 is cut to 23 characters and followed by
                        // xxx<Id>xxx, the marker PobierzDaneWyciagu reads back into IdPozycji. Id
                        // 4567 adds 10 characters, giving a line of up to 33. Otherwise Szczegol4
                        // keeps 35 characters.
                        if (Convert.ToString(dr["status"]) == "0")
                            lok += BankOperator.MySubstring(BankOperator.conwert26(Convert.ToString(dr["Szczegol4"])), 0, 23) + "xxx" + Convert.ToString(dr["Id"]) + "xxx" + sEnter;
                        else
                            lok += BankOperator.MySubstring(BankOperator.conwert26(Convert.ToString(dr["Szczegol4"])), 0, 35) + sEnter;
                    }
                    if (SP == "true")
                    {
                        // CzySP records add tags 24 and 25, both with the value N.
                        lok += "24" + sEnter;
                        lok += "N" + sEnter;
                        lok += "25" + sEnter;
                        lok += "N" + sEnter;
                    }
                    lok += "-1";
                }
                ds.Dispose();
                dAdapter.Dispose();

                return new string[] { lok };
            }
            /// <summary>
            /// Builds the foreign transfer layout with the same tag, value and -1 record structure.
            /// Each record carries a running REF number, the row's currency, and fixed values for
            /// title, operation type and tag 13. For each row, KosztPrzelewu is first read through
            /// the row's bank system mapping and then from tbl_Pozycje for the row's own Id.
            /// </summary>
            public string[] DajDanePlikuSEPA(ref SqlConnection cnn)
            {
                string lok                = "";
                int licznik               = 0;
                string sEnter             = "\r\n";
                string kosztPrzelewu      = "";
                SqlDataAdapter dAdapter  = new SqlDataAdapter();

                BankOperator.UstawZapytanieDa(ref dAdapter, lIdPaczki);

                dAdapter.SelectCommand.Connection = cnn;
                DataSet dstemp = new DataSet();
                dAdapter.Fill(dstemp);

                foreach (System.Data.DataRow dr in dstemp.Tables[0].Rows)
                {
                    licznik += 1;
                    kosztPrzelewu = "";

                    // Each row's lookups open their own connections from WelvaNex.CurrCnnStr
                    // instead of using cnn. A failure in this first lookup shows a MessageBox and
                    // leaves the cost empty.
                    SqlConnection cn2   = new SqlConnection(WelvaNex.CurrCnnStr);
                    SqlCommand cm2      = new SqlCommand("select w.KosztPrzelewu from tbl_WybraneSystemy w inner join tbl_mapowanieKont m on w.id = m.idSystem  where m.id = @id", cn2);
                    cm2.Parameters.AddWithValue("@id", dr["IdSystemBankowy"]);
                    try
                    {
                        cn2.Open();
                        kosztPrzelewu = Convert.ToString(cm2.ExecuteScalar());
                    }
                    catch
                    {
                        MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!");
                    }
                    finally
                    {
                        cn2.Close();
                        cn2.Dispose();
                        cm2.Dispose();
                    }

                    dAdapter = new SqlDataAdapter("Select * from tbl_Pozycje", WelvaNex.CurrCnnStr);
                    try
                    {
                        cn2 = new SqlConnection(WelvaNex.CurrCnnStr);
                        cm2 = new SqlCommand("select KosztPrzelewu from tbl_Pozycje w where w.id = @id", cn2);
                        cm2.Parameters.AddWithValue("@id", dr["Id"]);
                        try
                        {
                            cn2.Open();
                            // ExecuteScalar gives null when no row matches and DBNull when the
                            // column is null, and DBNull turns into "" through ToString. So only a
                            // non-empty per-position value replaces the value from the mapping,
                            // and errors in this block are ignored without a message.
                            if(cm2.ExecuteScalar() != null)
                            {
                                if (cm2.ExecuteScalar().ToString() != "")
                                {
                                    kosztPrzelewu = Convert.ToString(cm2.ExecuteScalar());
                                }
                            }
                        }
                        catch
                        {
                        }
                        finally
                        {
                            cn2.Close();
                            cn2.Dispose();
                            cm2.Dispose();
                        }

                        dAdapter.Dispose();
                    }
                    catch
                    {
                        MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!");
                    }
                    finally
                    { 
                        dAdapter.Dispose();
                    }


                    if (lok != "") lok += sEnter;
                    lok += "0" + sEnter;                                    //tytul
                    lok += "Citibank Handlowy" + sEnter;
                    lok += "1" + sEnter;                                    //typ operacji
                    lok += "TT" + sEnter;
                    lok += "3" + sEnter;                                    //referencje do firmy
                    // The counter is 1 for the first row, so references run "REF -  1", "REF -  2"
                    // and so on in the query's row order, with two spaces after the dash.
                    lok += "REF -  " + licznik.ToString() + sEnter;
                    lok += "4" + sEnter;                                    //waluta
                    lok += Convert.ToString(dr["Waluta"]) + sEnter;
                    lok += "5" + sEnter;                                    //kwota
                    lok += Convert.ToDouble(dr["Kwota"]).ToString("########0.00").Replace(",", ".") + sEnter;
                    lok += "6" + sEnter;                                    //termin realizacji
                    DateTime dt = Convert.ToDateTime(dr["Termin"]);
                    lok += dt.ToString("dd-MM-yy").Replace("-", "/") + sEnter;
                    lok += "7" + sEnter;                                    //rachunek firma
                    string rachunekFirma = dr["KontoFirma"].ToString().Replace(" ", "");
                    // Only the last 10 characters of the company account go under tag 7. An
                    // account shorter than 10 characters after removing spaces makes Substring
                    // throw, and nothing here catches it.
                    lok += rachunekFirma.Substring(rachunekFirma.Length - 10) + sEnter;
                    lok += "8" + sEnter;                                    //rachunek kontrahenta
                    lok += Convert.ToString(dr["KontoKontrahent"]) + sEnter;
                    lok += "9" + sEnter;                                    //nazwa kontrahenta
                    lok += BankOperator.conwert26(Convert.ToString(dr["Kontrahent1"])) + sEnter;
                    lok += BankOperator.conwert26(Convert.ToString(dr["Kontrahent4"])) + sEnter;
                    lok += BankOperator.conwert26(Convert.ToString(dr["Kontrahent3"])) + sEnter;
                    lok += sEnter;
                    lok += "10" + sEnter;                                   //swiftowy, BIC kontrahenta
                    lok += BankOperator.conwert26(Convert.ToString(dr["SwiftKontrahent"])) + sEnter;
                    lok += sEnter;
                    lok += sEnter;
                    lok += sEnter;
                    lok += "11" + sEnter;                                   //zlec partnerskie
                    lok += "N" + sEnter;
                    lok += "12" + sEnter;                                   //zlecenod od imieniu
                    lok += BankOperator.conwert26(Convert.ToString(dr["Firma1"])) + sEnter;
                    lok += "13" + sEnter;                                   //rozkaz kosztow
                    lok += "COL" + sEnter;
                    lok += "15" + sEnter;                                   //bank kontrahenta
                    lok += "4" + sEnter;
                    lok += "16" + sEnter;                                   //szczegol1 z dokumentu
                    lok += BankOperator.conwert26(Convert.ToString(dr["Szczegol1"])) + sEnter;
                    lok += "17" + sEnter;                                   //szczegol2 z dokumentu
                    lok += BankOperator.conwert26(Convert.ToString(dr["Szczegol2"])) + sEnter;
                    lok += "18" + sEnter;                                   //szczegol3 z dokumentu
                    lok += BankOperator.conwert26(Convert.ToString(dr["Szczegol3"])) + sEnter;
                    lok += "20" + sEnter;
                    lok += sEnter;
                    lok += sEnter;
                    lok += sEnter;
                    lok += sEnter;
                    lok += sEnter;
                    lok += sEnter;
                    lok += "21" + sEnter;
                    lok += sEnter;
                    lok += "22" + sEnter;
                    lok += sEnter;
                    lok += "23" + sEnter;
                    lok += sEnter;
                    lok += "24" + sEnter;
                    lok += sEnter;
                    lok += sEnter;
                    lok += sEnter;
                    lok += "-1";
                }
                dstemp.Dispose();
                dAdapter.Dispose();

                return new string[] { lok };
            }

            /// <summary>
            /// The same record layout as DajDanePlikuSEPA, except that tag 10 takes BankKontrahent,
            /// tag 13 carries the KosztPrzelewu found by the two lookups, and tags 21 and 22 carry
            /// IS and the counterparty's SWIFT.
            /// </summary>
            public string[] DajDanePlikuWAL(ref SqlConnection cnn)
            {
                string lok                = "";
                int licznik               = 0;
                string sEnter             = "\r\n";
                string kosztPrzelewu      = "";
                SqlDataAdapter dAdapter  = new SqlDataAdapter();

                BankOperator.UstawZapytanieDa(ref dAdapter, lIdPaczki);

                dAdapter.SelectCommand.Connection = cnn;
                DataSet dstemp = new DataSet();
                dAdapter.Fill(dstemp);

                foreach (System.Data.DataRow dr in dstemp.Tables[0].Rows)
                {
                    licznik += 1;
                    // kosztPrzelewu is reset for each row, so a previous row's value never carries
                    // over when both lookups come back empty or fail.
                    kosztPrzelewu = "";

                    SqlConnection cn2 = new SqlConnection(WelvaNex.CurrCnnStr);
                    SqlCommand cm2 = new SqlCommand("select w.KosztPrzelewu from tbl_WybraneSystemy w inner join tbl_mapowanieKont m on w.id = m.idSystem  where m.id = @id", cn2);
                    cm2.Parameters.AddWithValue("@id", dr["IdSystemBankowy"]);
                    try
                    {
                        cn2.Open();
                        kosztPrzelewu = Convert.ToString(cm2.ExecuteScalar());
                    }
                    catch
                    {
                        MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!");
                    }
                    finally
                    {
                        cn2.Close();
                        cn2.Dispose();
                        cm2.Dispose();
                    }

                    dAdapter = new SqlDataAdapter("Select * from tbl_Pozycje", WelvaNex.CurrCnnStr);
                    try
                    {
                        cn2 = new SqlConnection(WelvaNex.CurrCnnStr);
                        cm2 = new SqlCommand("select KosztPrzelewu from tbl_Pozycje w where w.id = @id", cn2);
                        cm2.Parameters.AddWithValue("@id", dr["Id"]);
                        try
                        {
                            cn2.Open();
                            // The per-position cost from tbl_Pozycje replaces the mapping's cost
                            // only when it exists and is non-empty; any exception inside is
                            // swallowed silently.
                            if (cm2.ExecuteScalar() != null)
                            {
                                if (cm2.ExecuteScalar().ToString() != "")
                                {
                                    kosztPrzelewu = Convert.ToString(cm2.ExecuteScalar());
                                }
                            }
                        }
                        catch
                        {
                        }
                        finally
                        {
                            cn2.Close();
                            cn2.Dispose();
                            cm2.Dispose();
                        }

                        dAdapter.Dispose();
                    }
                    catch
                    {
                        MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!");
                    }
                    finally
                    {
                        dAdapter.Dispose();
                    }


                    if (lok != "") lok += sEnter;
                    lok += "0" + sEnter;                                    //tytul
                    lok += "Citibank Handlowy" + sEnter;
                    lok += "1" + sEnter;                                    //typ operacji
                    lok += "TT" + sEnter;
                    lok += "3" + sEnter;                                    //referencje do firmy
                    lok += "REF -  " + licznik.ToString() + sEnter;
                    lok += "4" + sEnter;                                    //waluta
                    lok += Convert.ToString(dr["Waluta"]) + sEnter;
                    lok += "5" + sEnter;                                    //kwota
                    lok += Convert.ToDouble(dr["Kwota"]).ToString("########0.00").Replace(",", ".") + sEnter;
                    lok += "6" + sEnter;                                    //termin realizacji
                    DateTime dt = Convert.ToDateTime(dr["Termin"]);
                    lok += dt.ToString("dd-MM-yy").Replace("-", "/") + sEnter;
                    lok += "7" + sEnter;                                    //rachunek firma
                    string rachunekFirma = dr["KontoFirma"].ToString().Replace(" ", "");
                    lok += rachunekFirma.Substring(rachunekFirma.Length - 10) + sEnter;       //SWIADOMIE OKROJONY DO 10 CYFR, INDETERMINUJE ZALSZKA RACHUNKOW!!!
                    lok += "8" + sEnter;                                    //rachunek kontrahenta
                    lok += Convert.ToString(dr["KontoKontrahent"]) + sEnter;
                    lok += "9" + sEnter;                                    //nazwa kontrahenta
                    lok += BankOperator.conwert26(Convert.ToString(dr["Kontrahent1"])) + sEnter;
                    lok += BankOperator.conwert26(Convert.ToString(dr["Kontrahent4"])) + sEnter;
                    lok += BankOperator.conwert26(Convert.ToString(dr["Kontrahent3"])) + sEnter;
                    lok += sEnter;
                    lok += "10" + sEnter;                                   //swiftowy, BIC kontrahenta
                    lok += BankOperator.conwert26(Convert.ToString(dr["BankKontrahent"])) + sEnter;    //uwaga! na bieznaco NRB WPISYWANY KONSEKWENTNE ZAMIAST SWIFT!!!
                    lok += sEnter;
                    lok += sEnter;
                    lok += sEnter;
                    lok += "11" + sEnter;                                   //zlec partnerskie
                    lok += "N" + sEnter;
                    lok += "12" + sEnter;                                   //zlecenod od imieniu
                    lok += BankOperator.conwert26(Convert.ToString(dr["Firma1"])) + sEnter;
                    lok += "13" + sEnter;                                   //rozkaz kosztow
                    // Tag 13 is written from kosztPrzelewu as found above, and it is an empty line
                    // when both lookups gave nothing.
                    lok += kosztPrzelewu + sEnter;
                    lok += "15" + sEnter;                                   //bank kontrahenta
                    lok += "4" + sEnter;
                    lok += "16" + sEnter;                                   //szczegol1 z dokumentu
                    lok += BankOperator.conwert26(Convert.ToString(dr["Szczegol1"])) + sEnter;
                    lok += "17" + sEnter;                                   //szczegol2 z dokumentu
                    lok += BankOperator.conwert26(Convert.ToString(dr["Szczegol2"])) + sEnter;
                    lok += "18" + sEnter;                                   //szczegol3 z dokumentu
                    lok += BankOperator.conwert26(Convert.ToString(dr["Szczegol3"])) + sEnter;
                    lok += "20" + sEnter;
                    lok += sEnter;
                    lok += sEnter;
                    lok += sEnter;
                    lok += sEnter;
                    lok += sEnter;
                    lok += sEnter;
                    lok += "21" + sEnter;
                    // Tag 21 is fixed to IS, and tag 22 holds the counterparty's SWIFT converted
                    // through conwert26.
                    lok += "IS" + sEnter;
                    lok += "22" + sEnter;
                    lok += BankOperator.conwert26(Convert.ToString(dr["SwiftKontrahent"])) + sEnter;
                    lok += "23" + sEnter;
                    lok += sEnter;
                    lok += "24" + sEnter;
                    lok += sEnter;
                    lok += sEnter;
                    lok += sEnter;
                    lok += "-1";
                }
                dstemp.Dispose();
                dAdapter.Dispose();

                return new string[] { lok };
            }
        }
        internal partial class Videotel
        {
            /// <summary>
            /// The VL prefix and the imp extension form the names ZnajdzPlik asks for; both
            /// extension constants hold the same value.
            /// </summary>
            const string sFileName = "VL";
            const string sFileExtPLN = "imp";
            const string sFileExtWAL = "imp";

            string sKatalog = "";
            string sWaluta = "";
            long lIdPaczki = 0;
            /// <summary>
            /// sPlik is set only by the one-argument constructor and names the statement
            /// PobierzDaneWyciagu reads; the three-argument constructor leaves it empty.
            /// </summary>
            string sPlik = "";
            public Videotel(string splik)
            {
                sPlik = splik;
            }
            /// <summary>
            /// Imports a Videotel statement with the same #sm, stored procedure and drop sequence
            /// and the same 2/1/0 results as CityDirect. Here the currency comes from each OPERACJA
            /// line, the date from the latest DATA line and KontoFirmy from the latest SALDO line,
            /// and NrWyc is the literal '0'.
            /// </summary>
            public int PobierzDaneWyciagu(Delegate del, int iStatus, int idSystemu)
            {


                int ret = 0;
                int Ile_pln = 0;
                int Ile_wal = 0;

                if (!FileOperator.CzySciezkaIstnieje(sPlik))
                {
                    return 2;
                }

                SqlConnection cn = new SqlConnection(WelvaNex.CurrCnnStr);
                string SQL = BankOperator.HashSMCreate();
                SqlCommand cm = null;
                try
                {
                    cn.Open();
                    cm = new SqlCommand(SQL, cn);
                    cm.ExecuteNonQuery();

                    TextReader tr = new StreamReader(sPlik, Encoding.Default);
                    String linia = "";
                    string dataWyc = "";
                    string saldo = "";
                    while ((linia = tr.ReadLine()) != null)
                    {
                        // Fields are quoted and separated by single spaces, and # counts as a
                        // quote. Each quote-space-quote boundary becomes the \x0003 separator, the
                        // remaining quotes are dropped, and the line is split there. For example
                        // "OPERACJA" "12.50" "title" gives OPERACJA, 12.50 and title.
                        linia = linia.Replace("#", "\"");
                        linia = linia.Replace("\" \"", "\x0003");
                        linia = linia.Replace("\"", "");
                        String[] arrTemp = linia.Split("\x0003".ToCharArray());
                        if (arrTemp[0] == "DATA")
                        {
                            arrTemp[1] = arrTemp[1].Replace(" ", "");
                            // The DATA value, with spaces removed, is read as day at 0, month at 3
                            // and year from 6 on, and rebuilt as yyyy-MM-dd. So a dd.MM.yyyy value
                            // becomes yyyy-MM-dd, and a value shorter than seven characters
                            // throws.
                            arrTemp[1] = arrTemp[1].Substring(6) + "-" + arrTemp[1].Substring(3, 2) + "-" + arrTemp[1].Substring(0, 2);
                            dataWyc = arrTemp[1];
                        }
                        if (arrTemp[0] == "SALDO")
                        {
                            // The last SALDO value seen is stored as KontoFirmy for each OPERACJA
                            // line that follows it.
                            saldo = arrTemp[1].Replace(" ", "");
                        }
                        if (arrTemp[0] == "OPERACJA")
                        {
                            // OPERACJA fields: 1 is the amount, 2 the details, 3 the counterparty,
                            // 4 the currency and 6 the counterparty account. Field 5 is not read,
                            // and field 7 is appended to the details further down.
                            string Kwo = UsunZbedneZnaki(arrTemp[1]);
                            string Szc = UsunZbedneZnaki(arrTemp[2]);
                            string Kkn = UsunZbedneZnaki(arrTemp[3]);
                            string Wal = UsunZbedneZnaki(arrTemp[4]);
                            string Tkn = UsunZbedneZnaki(arrTemp[6]);

                            int id_pozycji = 0;

                            if (Szc.ToLower().IndexOf("xxx") > 0)
                            {
                                int iStart = Szc.ToLower().IndexOf("xxx") + 3;
                                int iKoniec = Szc.ToLower().IndexOf("xxx", iStart);
                                if (iKoniec >= 0)
                                {
                                    string Liczba = MySubstring(Szc, iStart, iKoniec - iStart);
                                    try
                                    {
                                        id_pozycji = Convert.ToInt32(Liczba.Replace(" ", ""));
                                    }
                                    catch
                                    {
                                        id_pozycji = 0;
                                    }
                                }

                                if (iStart > 3)
                                {
                                    Szc = Szc.Substring(0, iStart - 3);
                                }
                            }
                            // Field 7 is appended raw after any marker text has been cut off, so
                            // it stays even when a marker was found. The combined details are then
                            // limited to 200 characters.
                            Szc += arrTemp[7];
                            SQL = "insert into #sm (IdSystemu,Kwota,Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy) values (@IdSystemu,@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta,@IdPozycji,@DataWyc,'0',@KontoFirmy)";
                            cm.CommandText = SQL;
                            cm.Parameters.Clear();
                            cm.Parameters.AddWithValue("@IdSystemu", idSystemu);
                            cm.Parameters.AddWithValue("@Kwota", Kwo);
                            cm.Parameters.AddWithValue("@Kontrahent", MySubstring(Kkn, 0, 200));
                            cm.Parameters.AddWithValue("@Szczegol", MySubstring(Szc, 0, 200));
                            cm.Parameters.AddWithValue("@Waluta", Wal);
                            cm.Parameters.AddWithValue("@KontoKontrahenta", Tkn);
                            cm.Parameters.AddWithValue("@IdPozycji", id_pozycji);
                            cm.Parameters.AddWithValue("@DataWyc", dataWyc);
                            // KontoFirmy receives the SALDO value with spaces removed, not an
                            // account mapped through tbl_MapowanieKont.
                            cm.Parameters.AddWithValue("@KontoFirmy", saldo);
                            cm.ExecuteNonQuery();
                            // The count uses each line's own currency field, so one file can yield
                            // both PLN and foreign counts.
                            if (Wal == "PLN") Ile_pln++; else Ile_wal++;
                        }

                    }
                    cm.Parameters.Clear();

                    del.Method.Invoke(del.Target, new object[] { "W pliku znaleziono " + Ile_pln.ToString() + " pozycji w PLN", 2 });
                    del.Method.Invoke(del.Target, new object[] { "W pliku znaleziono " + Ile_wal.ToString() + " pozycji w walucie", 2 });

                    SQL = "exec sp_KONWERTUJ_POZYCJE_WYCIAGOW " + DaneUsera.Id.ToString() + "," + iStatus.ToString();
                    cm.CommandText = SQL;
                    cm.CommandTimeout = _iCmd_TimeOut;
                    cm.ExecuteNonQuery();

                    SQL = "drop table #sm";
                    cm.CommandText = SQL;
                    cm.ExecuteNonQuery();

                    tr.Close();
                }
                catch (Exception err)
                {
                    object[] pars = new object[] { "Wystąpił błąd: " + err.Message + " wczytywanie pliku zostało przerwane!", 1};
                    del.Method.Invoke(del.Target, pars);
                    ret = 1;
                }
                finally
                {
                    cm?.Dispose();
                    cn.Close();
                    cn.Dispose();
                }
                return ret;
            }
            public Videotel(string Katalog, string Waluta, long IdPaczki)
            {
                sKatalog = Katalog;
                sWaluta = Waluta;
                lIdPaczki = IdPaczki;

            }
            public string ZnajdzPlik(string sWaluta)
            {
                string sPlik = "";

                string sRoot_name = sFileName + DateTime.Now.ToString("yyyy_MM_dd_");

                // The name root is VL plus today's date as yyyy_MM_dd_, in sKatalog, with the imp
                // extension.
                sPlik = FileOperator.FindFirstFreeFile(sKatalog + "\\" + sRoot_name, sFileExtPLN);
                return sPlik;
            }
            /// <summary>
            /// Builds the Videotel transfer import with one CRLF-ended line per row. Here sEnter is
            /// a double quote rather than a line break, so each line is a run of quoted fields
            /// separated by spaces, and # joins the sub-lines inside a field. After the loop the
            /// final CRLF is removed.
            /// </summary>
            public string[] DajDanePlikuPLN(ref SqlConnection cnn)
            {
                string lok                = "";
                string sEnter             = "\"";
                SqlDataAdapter dAdapter  = new SqlDataAdapter();

                BankOperator.UstawZapytanieDa(ref dAdapter, lIdPaczki);

                dAdapter.SelectCommand.Connection = cnn;
                
                DataSet ds = new DataSet();
                dAdapter.Fill(ds);
                
                

                foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                {
                    string SP    = Convert.ToString(dr["CzySP"])?.ToLower();
                    string XVAT  = "0";
                    
                    if (dr["VAT"] != DBNull.Value)
                    {
                        // This format has no zero before the point, so a VAT of 0.5 becomes ".50"
                        // and then ",50", whereas the CityDirect format gives "0,50".
                        XVAT = System.Math.Round(Convert.ToDouble(dr["VAT"]), 2).ToString("##########.00")?.Replace(".", ",") ?? "0";
                    }
                    
                    string XNIP  = Convert.ToString(dr["NIP"])?.Replace("-","") ?? "";
                    string XNR   = Convert.ToString(dr["NrFaktury"])?.ToString()?.Replace("|", "/").Replace("[", "").Replace("]", "") ?? "";

                    if (XNR == "") XNR = MySubstring(Convert.ToString(dr["Szczegol1"]), 0, 35);
                    
                    

                    // The counterparty bank name is limited to 25 characters and followed by the
                    // name field, with Kontrahent1, 3 and 4 joined by #.
                    lok += sEnter + BankOperator.MySubstring(Convert.ToString(dr["BankKontrahent"]), 0, 25) + sEnter + " ";
                    
                    lok += sEnter + Convert.ToString(dr["Kontrahent1"]) + "#".ToString();
                    lok += Convert.ToString(dr["Kontrahent3"]) + "#".ToString();
                    lok += Convert.ToString(dr["Kontrahent4"]) + sEnter + " ";
                    
                    // The account field is followed by an unquoted 1 and the unquoted amount,
                    // which always uses a dot.
                    lok += sEnter + Convert.ToString(dr["KontoKontrahent"]) + sEnter + " 1 ";
                    
                    
                    lok += Convert.ToDouble(dr["Kwota"]).ToString("########0.00").Replace(",", ".") + " ";
                    
                    lok += sEnter + BankOperator.MySubstring(Convert.ToString(dr["BankFirma"]), 0, 35) + sEnter + " ";
                    
                    lok += sEnter + Convert.ToString(dr["Firma1"]) + "#".ToString();
                    lok += Convert.ToString(dr["Firma3"]) + "#".ToString();
                    lok += Convert.ToString(dr["Firma4"]) + sEnter + " ";
                    lok += sEnter + Convert.ToString(dr["KontoFirma"]) + sEnter + " ";

                    if (SP == "true")
                    {
                        if (WelvaNex.CzytajINI("PrzecinekVAT") == "1") XVAT = XVAT.Replace(".", ","); else XVAT = XVAT.Replace(",", ".");

                        string XSpecial = "";
                        // XSpecial begins with its field's opening quote, so that quote takes up
                        // one of the 35 characters in the first piece cut below.
                        XSpecial += sEnter;
                        XSpecial += "/VAT/" + XVAT;
                        XSpecial += "/IDC/" + XNIP;
                        XNR =  WelvaNex.WytnijWNawiasach(BankOperator.MySubstring(XNR, 0, 33));
                        if (XNR == "") XNR = MySubstring(Convert.ToString(dr["Szczegol1"]), 0, 35);
                        XSpecial += "/INV/" + XNR;
                        XSpecial += "/TXT/" + BankOperator.MySubstring(Convert.ToString(dr["Szczegol1"]), 0, 35);
                        XSpecial += BankOperator.MySubstring(Convert.ToString(dr["Szczegol2"]), 0, 35);

                        // long_xxx is the marker length: Id 1234 gives 10, so Szczegol4 keeps 25
                        // characters and the marker fits in 35. The marker is added only when the
                        // xxx column reads "0".
                        int long_xxx = (("xxx" + Convert.ToString(dr["Id"]) + "xxx")).Length;   
                        if (Convert.ToString(dr["xxx"]) == "0")
                            XSpecial += BankOperator.MySubstring(Convert.ToString(dr["Szczegol4"]), 0, 35 - long_xxx) + "xxx" + Convert.ToString(dr["Id"]) + "xxx";
                        else
                            XSpecial += BankOperator.MySubstring(Convert.ToString(dr["Szczegol4"]), 0, 35);

                        // The combined /VAT/, /IDC/, /INV/ and /TXT/ text is cut into four
                        // 35-character pieces at 0, 35, 70 and 105, joined by #, and anything past
                        // 140 characters is dropped. The field is then closed, and a blank field
                        // and a PLN field follow.
                        lok += BankOperator.MySubstring(XSpecial, 0, 35) + "#".ToString() + BankOperator.MySubstring(XSpecial, 35, 35) + "#".ToString() + BankOperator.MySubstring(XSpecial, 70, 35) + "#".ToString() + BankOperator.MySubstring(XSpecial, 105, 35) + sEnter + " " + sEnter + "PLN" + sEnter + " ";

                        lok += sEnter + " ";
                    }
                    else
                    {                       
                        lok += sEnter + BankOperator.MySubstring(Convert.ToString(dr["Szczegol1"]), 0, 35) + "#".ToString();
                        lok += BankOperator.MySubstring(Convert.ToString(dr["Szczegol2"]), 0, 35) + "#".ToString();
                        lok += BankOperator.MySubstring(Convert.ToString(dr["Szczegol3"]), 0, 35) + "#".ToString();
                        if (Convert.ToString(dr["xxx"]) == "0")
                        {
                            int temp = 0;
                            // The same 35-character limit: 6 characters for the two xxx plus the
                            // length of the Id. For example, Id 98765 leaves 24 characters for
                            // Szczegol4.
                            temp = 35 - Convert.ToString(dr["Id"]).Length - 6;
                            
                            lok += BankOperator.MySubstring(Convert.ToString(dr["Szczegol4"]), 0, temp) + "xxx" + Convert.ToString(dr["Id"]) + "xxx" + sEnter + " " + sEnter + "PLN" + sEnter + " ";
                        }
                        else
                        {
                            lok += BankOperator.MySubstring(Convert.ToString(dr["Szczegol4"]), 0, 35) + sEnter + " " + sEnter + "PLN" + sEnter + " ";
                        }
                    }
                    // Kontrahent1 is written once on its own, then again with Kontrahent3 and
                    // Kontrahent4 joined by #.
                    lok += sEnter + Convert.ToString(dr["Kontrahent1"]) + sEnter + " ";
                    
                    lok += sEnter + Convert.ToString(dr["Kontrahent1"]) + "#".ToString();
                    lok += Convert.ToString(dr["Kontrahent3"]) + "#".ToString();
                    // Trailing fields: CzySP rows end with N, empty, V, R and empty, while other
                    // rows end with N and four empty fields. Every row ends with CRLF.
                    if (SP == "true")
                        lok += Convert.ToString(dr["Kontrahent4"]) + sEnter + " " + sEnter + "N" + sEnter + " " + sEnter + sEnter + " " + sEnter + "V" + sEnter + " " + sEnter + "R" + sEnter + " " + sEnter + sEnter + "\r\n";
                    else
                        lok += Convert.ToString(dr["Kontrahent4"]) + sEnter + " " + sEnter + "N" + sEnter + " " + sEnter + sEnter + " " + sEnter + sEnter +" " + sEnter + sEnter+ " " + sEnter + sEnter + "\r\n";
                    
                }
                // Removes the CRLF after the last row; when there are no rows, lok is empty and
                // stays as it is.
                if (lok.Length >= 2)
                    lok = lok.Substring(0, lok.Length - 2);
                
                ds.Dispose();
                dAdapter.Dispose();
                return new string[] { lok };
                    
            }
        }
    }
}
