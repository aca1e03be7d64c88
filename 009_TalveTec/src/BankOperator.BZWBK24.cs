/*
 * Builds outgoing transfer files from a package of payment rows and loads bank statement files
 * into the database. For export, the package query set up by UstawZapytanieDa runs on the caller's
 * connection and returns one string per file: colon-tagged fields for MiniBank and pipe-separated
 * records for BZWBK24. For import, a BZWBK24 built with a file path reads the file line by line,
 * parses it and inserts each operation into the #sm temporary table. It then runs
 * sp_KONWERTUJ_POZYCJE_WYCIAGOW on that same open connection, so the setup command, the inserts
 * and the procedure call must share one session in that order. An "xxx<Id>xxx" marker written into
 * exported descriptions is what the statement parsers later extract as IdPozycji.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using NaszBankConnectors;
using Newtonsoft.Json;
using System.Data.SqlTypes;
using DataTable = System.Data.DataTable;
using System.Net.Http;
using MelvaLix;

namespace TalveTec
{
    internal partial class BankOperator
    {
        #region Slot 01 MiniBank
        internal partial class MiniBank
        {
            /// <summary>
            /// Produces the whole foreign-currency file as one string in a one-element array: a
            /// header block from the first row, then a block of tagged fields for every row of
            /// package lIdPaczki.
            /// </summary>
            public string[] DajDanePlikuWAL(ref SqlConnection cnn)
            {
                string sInfo = "";
                int licznik = 0;
                string sEOL = "\r\n";
                bool bPierwszy = true;
                // Running total of all row amounts, needed before any output because the header's
                // :02: field carries it.
                double dKwotaSuma = 0;
                int iIleOper = 0;
                string sNazwaPliku = "";

                // Only the part of the returned path that starts at the file name prefix plus
                // today's date is kept. If that prefix is not in the path, IndexOf returns -1 and
                // Substring throws.
                sNazwaPliku = ZnajdzPlik("USD");
                int poz = sNazwaPliku.IndexOf(MiniBank.sFileName + System.DateTime.Now.ToString("yyyy_MM_dd_"));
                sNazwaPliku = sNazwaPliku.Substring(poz);
                SqlDataAdapter da = new SqlDataAdapter();
                // The adapter gets its select command from UstawZapytanieDa, and the caller's
                // connection is attached after. The ref connection is never reassigned here.
                BankOperator.UstawZapytanieDa(ref da, lIdPaczki);
                da.SelectCommand.Connection = cnn;
                DataSet ds = new DataSet();
                da.Fill(ds);
                // A first pass counts the rows and sums Kwota so the header, written with the
                // first row, already knows both totals.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    iIleOper++;
                    dKwotaSuma = dKwotaSuma + Convert.ToDouble(dr["Kwota"]);
                }
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Transfer cost for this row. It starts from the cost of the row's bank system
                    // and may be overridden below by a cost stored on the position itself.
                    string sTempKP = "";
                    // Each row opens and closes its own connection for this lookup, separate from
                    // the caller's cnn.
                    SqlConnection cnn1 = new SqlConnection(WelvaNex.CurrCnnStr);
                    SqlCommand cmd1 = new SqlCommand("select w.KosztPrzelewu from tbl_WybraneSystemy w inner join tbl_mapowanieKont m on w.id = m.idSystem  where m.id = @id", cnn1);
                    cmd1.Parameters.AddWithValue("@id", dr["IdSystemBankowy"]);
                    try
                    {
                        cnn1.Open();
                        sTempKP = Convert.ToString(cmd1.ExecuteScalar());

                    }
                    catch
                    {
                        // On failure the user sees a message and sTempKP stays empty, so :71A: is
                        // written empty for this row.
                        MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!");
                    }
                    finally
                    {
                        cnn1.Close();
                        cnn1.Dispose();
                        cmd1.Dispose();

                    }

                    da = new SqlDataAdapter("Select * from tbl_Pozycje", WelvaNex.CurrCnnStr);
                    try
                    {
                        cnn1 = new SqlConnection(WelvaNex.CurrCnnStr);
                        // A non-null, non-empty KosztPrzelewu on the position replaces the system
                        // cost; otherwise the system value from above is kept.
                        cmd1 = new SqlCommand("select KosztPrzelewu from tbl_Pozycje w where w.id = @id", cnn1);
                        cmd1.Parameters.AddWithValue("@id", dr["Id"]);
                        try
                        {
                            cnn1.Open();
                            // ExecuteScalar runs up to three times here: once for the null check,
                            // once for the empty check and once to read the value.
                            if (cmd1.ExecuteScalar() != null)
                                if (cmd1.ExecuteScalar().ToString() != "")
                                {
                                    sTempKP = Convert.ToString(cmd1.ExecuteScalar());
                                }
                        }
                        catch { }
                        finally
                        {
                            cnn1.Close();
                            cnn1.Dispose();
                            cmd1.Dispose();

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


                    licznik++;
                    string nrRachunkuOdbiorcy = Convert.ToString(dr["KontoKontrahent"]);
                    // The header fields :01: to :07: are written only once, before the first row's
                    // own fields.
                    if (bPierwszy)
                    {
                        bPierwszy = false;
                        sInfo += sEOL + ":01:" + System.DateTime.Now.ToString("yyyyMMdd");
                        // The total is converted with the current culture and any comma becomes a
                        // dot, so a sum of 1234,5 is written as "1234.5".
                        sInfo += sEOL + ":02:" + Convert.ToString(dKwotaSuma).Replace(",", ".");
                        sInfo += sEOL + ":03:" + Convert.ToString(iIleOper);
                        string firmaSwift = "";
                        // When the row has no company SWIFT, a fragment of KontoFirma from
                        // MySubstring(…, 2, 8) is used instead.
                        if (Convert.ToString(dr["SWIFTFirma"]) == "") firmaSwift = BankOperator.MySubstring(Convert.ToString(dr["KontoFirma"]), 2, 8); else firmaSwift = Convert.ToString(dr["SWIFTFirma"]);
                        // If both sources are empty, eleven 'x' characters keep the :04: field
                        // filled.
                        if (firmaSwift == "") firmaSwift = "xxxxxxxxxxx";
                        sInfo += sEOL + ":04:" + firmaSwift;
                        sInfo += sEOL + ":05:" + BankOperator.conwert26(Convert.ToString(dr["Firma1"]));
                        sInfo += sEOL + BankOperator.conwert26(Convert.ToString(dr["Firma2"]));
                        sInfo += sEOL + BankOperator.conwert26(Convert.ToString(dr["Firma3"]));
                        sInfo += sEOL + BankOperator.conwert26(Convert.ToString(dr["Firma4"]));
                        // The file name goes out upper-cased and ends with an extra "\n", so the
                        // next "\r\n" follows a bare line feed.
                        sInfo += sEOL + ":07:" + BankOperator.conwert26(sNazwaPliku).ToUpper() + "\n";
                    }

                    // Every row gets the same :20: reference: today's date followed by eight
                    // zeros.
                    sInfo += sEOL + ":20:" + System.DateTime.Now.ToString("yyyyMMdd") + "00000000";
                    DateTime dTermin = Convert.ToDateTime(dr["Termin"]);
                    // :32A: packs the due date as yyMMdd, the upper-cased currency and the amount
                    // with its comma turned into a dot, all on one line with no separators.
                    sInfo += sEOL + ":32A:" + dTermin.ToString("yyMMdd");
                    sInfo += Convert.ToString(dr["Waluta"]).ToUpper();
                    sInfo += Convert.ToString(dr["Kwota"]).Replace(",", ".");

                    sInfo += sEOL + ":50:" + Convert.ToString(dr["Firma1"]);
                    sInfo += sEOL + Convert.ToString(dr["Firma2"]);
                    sInfo += sEOL + Convert.ToString(dr["Firma3"]);
                    sInfo += sEOL + Convert.ToString(dr["Firma4"]);

                    // Unlike the header, :52A: writes SWIFTFirma as it is, with no fallback when
                    // it is empty.
                    sInfo += sEOL + ":52A:/A/" + Convert.ToString(dr["KontoFirma"]);
                    sInfo += sEOL + Convert.ToString(dr["SWIFTFirma"]);
                    // Whether :57A: gets the payee SWIFT or 11 blanks depends on the payee's
                    // SWIFT field.
                    if (Convert.ToString(dr["SWIFTKontrahent"]) == "") sInfo += sEOL + ":57A:           "; else sInfo += sEOL + ":57A:" + Convert.ToString(dr["SWIFTKontrahent"]);
                    // :59: starts with the payee account read before the header branch, followed
                    // by the four payee name lines.
                    sInfo += sEOL + ":59:" + nrRachunkuOdbiorcy;
                    sInfo += sEOL + BankOperator.conwert26(Convert.ToString(dr["Kontrahent1"])).ToUpper();
                    sInfo += sEOL + BankOperator.conwert26(Convert.ToString(dr["Kontrahent2"])).ToUpper();
                    sInfo += sEOL + BankOperator.conwert26(Convert.ToString(dr["Kontrahent3"])).ToUpper();
                    sInfo += sEOL + BankOperator.conwert26(Convert.ToString(dr["Kontrahent4"])).ToUpper();
                    sInfo += sEOL + ":70:" + BankOperator.conwert26(Convert.ToString(dr["Szczegol1"])).ToUpper();
                    sInfo += sEOL + BankOperator.conwert26(Convert.ToString(dr["Szczegol2"])).ToUpper();
                    sInfo += sEOL + BankOperator.conwert26(Convert.ToString(dr["Szczegol3"])).ToUpper();
                    // When column xxx is "0", "xxx<Id>xxx" is appended to the last detail line.
                    // The statement import parses this marker back into IdPozycji.
                    if (Convert.ToString(dr["xxx"]) == "0") sInfo += sEOL + BankOperator.conwert26(Convert.ToString(dr["Szczegol4"])).ToUpper() + "xxx" + Convert.ToString(dr["Id"]) + "xxx"; else sInfo += sEOL + BankOperator.conwert26(Convert.ToString(dr["Szczegol4"])).ToUpper();
                    // :71A: carries the transfer cost resolved by the two lookups above.
                    sInfo += sEOL + ":71A:" + sTempKP;
                }
                ds.Dispose();
                da.Dispose();
                return new string[] { sInfo };
            }


        }
        #endregion
        #region Slot 03 BZWBK
        /// <summary>
        /// Export and import for one bank format. The first constructor prepares a package export
        /// into a directory; the second prepares a statement file import.
        /// </summary>
        internal class BZWBK24
        {
            /// <summary>
            /// File name prefix used by ZnajdzPlik together with today's date.
            /// </summary>
            private const string sFileName = "BZWBK";
            private const string sFileExtPLN = "txt";
            /// <summary>
            /// Both extensions are "txt", so the currency branch in ZnajdzPlik picks the same
            /// extension either way.
            /// </summary>
            private const string sFileExtWAL = "txt";
            /// <summary>
            /// Export state, set only by the three-argument constructor; an instance built from a
            /// file path leaves these at their defaults.
            /// </summary>
            private string sKatalog = "";
            private string sWaluta = "";
            private long lIdPaczki = 0;
            /// <summary>
            /// Statement file path, set only by the single-argument constructor and read by the
            /// three PobierzDaneWyciagu* methods.
            /// </summary>
            private string sPlik = "";
            /// <summary>
            /// Export constructor: sKatalog is used by ZnajdzPlik and lIdPaczki by DajDanePlikuPLN.
            /// </summary>
            public BZWBK24(string Katalog, string Waluta, long IdPaczki)
            {
                sKatalog = Katalog;
                sWaluta = Waluta;
                lIdPaczki = IdPaczki;
            }
            /// <summary>
            /// Import constructor: only the file path is set.
            /// </summary>
            public BZWBK24(string splik)
            {
                this.sPlik = splik;
            }

            /// <summary>
            /// Metoda używana do pobierania danych wyciągu przed zmianą procedury
            /// </summary>
            public int PobierzDaneWyciaguOld1(Delegate del, int iStatus, int idSystemu)
            {
                // Return codes: 0 on success, 1 on a parse or database error or a too-short
                // header, and 2 when the file does not exist.
                int iRet = 0;
                int iIlePLN = 0;
                int iIleReszta = 0;

                if (!FileOperator.CzySciezkaIstnieje(this.sPlik)) return 2;
                SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);

                // sSM first holds the command from HashSMCreate. It is executed on cnn before any
                // insert into #sm, which must then happen on the same open connection.
                string sSM = BankOperator.HashSMCreate();
                SqlCommand cmd = null;
                int idPozycji = 0;
                try
                {
                    cnn.Open();


                    // Active account mappings are loaded once into table "Konta" and are used to
                    // turn the textual company account into a mapped account.
                    SqlDataAdapter da = new SqlDataAdapter("select * from tbl_MapowanieKont where akt = 1", cnn);
                    DataSet ds = new DataSet();
                    da.Fill(ds, "Konta");
                    cmd = new SqlCommand(sSM, cnn);
                    cmd.ExecuteNonQuery();

                    TextReader reader = new StreamReader(this.sPlik, true);
                    string sLinia = "";
                    string sNrWyc = "";

                    // The first line is a header. Quotes and apostrophes are stripped from it
                    // before its fields are read.
                    sLinia = reader.ReadLine();
                    sLinia = sLinia.Replace("'", "");
                    sLinia = sLinia.Replace("\"", "");
                    // The delimiter is read at index 10, so a header shorter than 11 characters
                    // cannot be parsed. This path shows a message box and returns 1 without
                    // calling the delegate.
                    if (sLinia.Length < 11)
                    {
                        MessageBox.Show("Uszkodzona struktura pliku lub plik nie zawiera danych wyciągu.", "Uwaga....", MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                        return 1;
                    }

                    string deli = "";
                    string[] arrDane;
                    // Whatever character sits at index 10 of the header becomes the field
                    // delimiter for the whole file.
                    deli = sLinia.Substring(10, 1);
                    arrDane = sLinia.Split(new string[] { deli }, StringSplitOptions.None);
                    // Header field 4 gives the currency for every row and field 2 gives the
                    // company account text.
                    string sKonwert = arrDane[4];
                    string sKontoFirmy = arrDane[2];
                    while ((sLinia = reader.ReadLine()) != null)
                    {
                        // Existing ^ characters are removed first so that ^ can safely stand in
                        // for delimiters found inside quotes.
                        sLinia = sLinia.Replace("^", "");
                        sLinia = sLinia.Replace("'", "");
                        //zabezpieczenie: wywalamy znaki separatora gdy znajduja sie w cudzysłowiu
                        string nowaLinia = "";
                        // Toggled on each double quote, and the quotes themselves are dropped.
                        // With ';' as delimiter, a;"x;y";b becomes a;x^y;b, which splits into
                        // three fields.
                        bool cudzyslow = false;

                        string znak = "";
                        for (int i = 0; i < sLinia.Length; i++)
                        {

                            znak = MySubstring(sLinia, i, 1);
                            if (znak == "\"")
                            {
                                cudzyslow = !cudzyslow;

                            }
                            else
                            {
                                if (znak == deli && cudzyslow)
                                {
                                    nowaLinia += "^";

                                }
                                else
                                {

                                    nowaLinia += znak;
                                }
                            }
                        }

                        sLinia = nowaLinia;
                        arrDane = sLinia.Split(deli.ToCharArray());
                        sNrWyc = arrDane[0].Trim();
                        // On the first match sKontoFirmy is overwritten with the mapped account,
                        // so lookups for later rows use that mapped value rather than the header
                        // text.
                        DataRow[] drs = ds.Tables["Konta"].Select("OdpowiednikTekstowy = '" + sKontoFirmy + "'");
                        if (drs.Length > 0)
                        {
                            sKontoFirmy = Convert.ToString(drs[0]["Konto"]);
                        }
                        drs = null;
                        // A ^ in the amount is a quoted delimiter. With ',' as delimiter, a quoted
                        // 12,50 arrives as 12^50 and becomes 12.50.
                        string sKwota = arrDane[5].Replace(",", ".").Replace("^", ".");
                        sKwota = sKwota.Trim();
                        // Reorders the date field by position: an input shaped "AB-CD-EFGH"
                        // becomes "EFGH-CD-AB", so a day-first dd-MM-yyyy date turns into
                        // yyyy-MM-dd.
                        string sTermin = MySubstring(arrDane[1], 6) + MySubstring(arrDane[1], 2, 4) + MySubstring(arrDane[1], 0, 2);
                        string sSzczegol = UsunZbedneZnaki(arrDane[2]);
                        sSzczegol = sSzczegol.Trim();
                        // A single pass only halves runs of spaces: four spaces become two, not
                        // one.
                        sSzczegol = sSzczegol.Replace("  ", " ");
                        string sKontrahent = UsunZbedneZnaki(arrDane[3]);
                        sKontrahent = sKontrahent.Trim();
                        sKontrahent = sKontrahent.Replace("  ", " ");
                        string sKontoKontrahenta = arrDane[4].Replace(" ", "").Trim();
                        idPozycji = 0;
                        // The marker must start after position 0, since IndexOf > 0 ignores a
                        // description that begins with xxx. The text between the first two markers
                        // is parsed as the position Id.
                        if (sSzczegol.ToLower().IndexOf("xxx") > 0)
                        {
                            int poz1 = sSzczegol.ToLower().IndexOf("xxx") + 3;
                            int poz2 = sSzczegol.ToLower().IndexOf("xxx", poz1);

                            if (poz2 > poz1)
                            {
                                // For "FV 12 xxx1234xxx": poz1 = 9 and poz2 = 13, so temp is
                                // "1234" and the description is cut to "FV 12 ".
                                string temp = sSzczegol.Substring(poz1, poz2 - poz1);
                                try
                                {
                                    idPozycji = Convert.ToInt32(temp.Replace(" ", ""));
                                }
                                catch
                                {
                                    // Non-numeric text between the markers gives IdPozycji 0, but
                                    // the description is still cut at the first marker.
                                    idPozycji = 0;
                                }
                                sSzczegol = sSzczegol.Substring(0, poz1 - 3);

                            }
                        }
                        if (sKwota == "") sKwota = "0";
                        // The amount is sent as text. Name and description are cut to 200
                        // characters, and an empty statement number is sent as "0".
                        sSM = "insert into #sm (IdSystemu,Kwota,Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy) values (@IdSystemu,@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta,@IdPozycji,@DataWyc,@NrWyc,@KontoFirmy)";
                        cmd.CommandText = sSM;
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@IdSystemu", idSystemu);
                        cmd.Parameters.AddWithValue("@Kwota", sKwota);
                        cmd.Parameters.AddWithValue("@Kontrahent", BankOperator.MySubstring(sKontrahent, 0, 200));
                        cmd.Parameters.AddWithValue("@Szczegol", BankOperator.MySubstring(sSzczegol, 0, 200));
                        cmd.Parameters.AddWithValue("@Waluta", sKonwert);
                        cmd.Parameters.AddWithValue("@KontoKontrahenta", sKontoKontrahenta);
                        cmd.Parameters.AddWithValue("@IdPozycji", idPozycji);
                        cmd.Parameters.AddWithValue("@DataWyc", sTermin);
                        cmd.Parameters.AddWithValue("@NrWyc", (sNrWyc == "" ? "0" : sNrWyc));
                        cmd.Parameters.AddWithValue("@KontoFirmy", sKontoFirmy);
                        cmd.ExecuteNonQuery();
                        // The counters use the header currency, which is the same for every line,
                        // so only one of the two counters grows.
                        if (sKonwert == "PLN") iIlePLN++; else iIleReszta++;
                    }
                    // The delegate is called through reflection with a message and the number 2;
                    // error reports below pass 1. Its target method must accept these two
                    // arguments.
                    object[] dodatkowe = { "W pliku znaleziono " + iIlePLN.ToString() + " pozycji w PLN",2 };
                    del.Method.Invoke(del.Target, dodatkowe);
                    dodatkowe[0] = "W pliku znaleziono " + iIleReszta.ToString() + " pozycji w walucie";
                    del.Method.Invoke(del.Target, dodatkowe);
                    // Runs only after every line has been inserted, on the same connection and
                    // with the longer _iCmd_TimeOut. The user id and status are joined into the
                    // command text.
                    sSM = "exec sp_KONWERTUJ_POZYCJE_WYCIAGOW " + DaneUsera.Id.ToString() + "," + iStatus.ToString();
                    cmd.Parameters.Clear();
                    cmd.CommandText = sSM;
                    cmd.CommandTimeout = _iCmd_TimeOut;
                    cmd.ExecuteNonQuery();
                    reader.Close();
                    da.Dispose();
                    ds.Dispose();
                }
                catch (Exception es)
                {
                    // Any exception stops the import. The message goes to the delegate, the
                    // procedure is not run, and 1 is returned.
                    object[] dodatkowe = { "Wystąpił błąd: " + es.Message + " wczytywanie pliku zostało przerwane!",1 };
                    del.Method.Invoke(del.Target, dodatkowe);
                    iRet = 1;

                }
                finally
                {
                    // cmd is still null if opening the connection or the mapping query failed,
                    // hence the null-conditional call.
                    cmd?.Dispose();
                    cnn.Close();
                    cnn.Dispose();
                }
                return iRet;

            }
            /// <summary>
            /// Metoda używana do pobierania danych wyciągu w nowym formacie pliku
            /// </summary>
            public int PobierzDaneWyciagu(Delegate del, int iStatus, int idSystemu)
            {
                // Parses the newer statement layout. The return codes and the #sm/procedure
                // sequence are the same as in PobierzDaneWyciaguOld1.
                int iRet = 0;
                int iIlePLN = 0;
                int iIleReszta = 0;

                if (!FileOperator.CzySciezkaIstnieje(this.sPlik)) return 2;
                SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);

                string sSM = BankOperator.HashSMCreate();
                SqlCommand cmd = null;
                int idPozycji = 0;
                try
                {
                    cnn.Open();


                    SqlDataAdapter da = new SqlDataAdapter("select * from tbl_MapowanieKont where akt = 1", cnn);
                    DataSet ds = new DataSet();
                    da.Fill(ds, "Konta");
                    cmd = new SqlCommand(sSM, cnn);
                    cmd.ExecuteNonQuery();

                    TextReader reader = new StreamReader(this.sPlik, true);
                    string sLinia = "";

                    sLinia = reader.ReadLine();

                    string deli = "";
                    string[] arrDane;
                    // The header delimiter is read at index 8 with no length check. A shorter
                    // header throws and is reported as error 1.
                    deli = sLinia.Substring(8, 1);
                    arrDane = sLinia.Split(new string[] { deli }, StringSplitOptions.None);


                    // In this layout the currency is header field 6 and the company account is
                    // header field 5.
                    string sKonwert = arrDane[6];
                    string sKontoFirmy = arrDane[5];
                    string sKontrahent;

                    // The second line is read and discarded, so data starts on the third line.
                    sLinia = reader.ReadLine();
                    while ((sLinia = reader.ReadLine()) != null)
                    {
                        sLinia = sLinia.Replace("^", "");
                        sLinia = sLinia.Replace("'", "");
                        //zabezpieczenie: wywalamy znaki separatora gdy znajduja sie w cudzysłowiu
                        string nowaLinia = "";
                        bool cudzyslow = false;
                       
                        string znak = "";
                        for (int i = 0; i < sLinia.Length; i++)
                        {

                            znak = MySubstring(sLinia, i, 1);
                            if (znak == "\"")
                            {
                                cudzyslow = !cudzyslow;

                            }
                            else
                            {
                                // Only ';' is protected inside quotes here, whatever the header
                                // delimiter was, and lines are split on ';' below.
                                if (znak == ";" && cudzyslow)
                                {
                                    nowaLinia += "^";

                                }
                                else
                                {

                                    nowaLinia += znak;
                                }
                            }
                        }

                        sLinia = nowaLinia;
                        arrDane = sLinia.Split(';');
                        // After splitting, each placeholder goes back to ';', so a quoted "a;b"
                        // stays one field with its semicolon.
                        for (int i = 0; i < arrDane.Length; i++)
                        {
                            arrDane[i] = arrDane[i].Replace("^", ";");
                        }
                        string sNrWyc = arrDane[0].Trim();
                        DataRow[] drs = ds.Tables["Konta"].Select("OdpowiednikTekstowy = '" + sKontoFirmy + "'");
                        if (drs.Length > 0)
                        {
                            sKontoFirmy = Convert.ToString(drs[0]["Konto"]);
                        }

                        drs = null;
                        // Despite its name, sKontrahent holds the amount and is passed as @Kwota.
                        // It is taken from field 11; if that is empty, field 10 is used with a
                        // minus sign, so "" and "12,50" give "-12.50".
                        sKontrahent = arrDane[11].Replace(",", ".");

                        if (sKontrahent == "") sKontrahent = "-" + arrDane[10].Replace(",", ".");
                        // If both amount fields are empty, the result "-" is replaced by "0".
                        if ( sKontrahent =="" || sKontrahent == "-")
                        {
                            sKontrahent = "0";
                        }
                        // The Trim comes after the empty checks, so a whitespace-only field 11
                        // ends up "" and is handled again further down.
                        sKontrahent = sKontrahent.Trim();

                        string sTermin = MySubstring(arrDane[1], 6) + MySubstring(arrDane[1], 2, 4) + MySubstring(arrDane[1], 0, 2);
                        string sSzczegol = UsunZbedneZnaki(arrDane[3]);
                        sSzczegol = sSzczegol.Trim();
                        sSzczegol = sSzczegol.Replace("  ", " ");
                        // Each pass maps a run of n spaces to ceil(n/2). Six passes reduce any run
                        // of up to 64 spaces to one.
                        sSzczegol = sSzczegol.Replace("  ", " ");
                        sSzczegol = sSzczegol.Replace("  ", " ");
                        sSzczegol = sSzczegol.Replace("  ", " ");
                        sSzczegol = sSzczegol.Replace("  ", " ");
                        sSzczegol = sSzczegol.Replace("  ", " ");
                        string sKontrahent2 = UsunZbedneZnaki(arrDane[4]);
                        sKontrahent2 = sKontrahent2.Trim();
                        // Five passes here reduce runs of up to 32 spaces to one in the
                        // counterparty name taken from field 4.
                        sKontrahent2 = sKontrahent2.Replace("  ", " ");
                        sKontrahent2 = sKontrahent2.Replace("  ", " ");
                        sKontrahent2 = sKontrahent2.Replace("  ", " ");
                        sKontrahent2 = sKontrahent2.Replace("  ", " ");
                        sKontrahent2 = sKontrahent2.Replace("  ", " ");
                        // Field 5 is the counterparty account with all spaces removed.
                        string sKontoKontrahenta = arrDane[5].Replace(" ", "").Trim();
                        idPozycji = 0;
                        // The same xxx…xxx Id extraction as in the other parsers: the Id is parsed
                        // and the description is cut at the first marker.
                        if (sSzczegol.ToLower().IndexOf("xxx") > 0)
                        {
                            int poz1 = sSzczegol.ToLower().IndexOf("xxx") + 3;
                            int poz2 = sSzczegol.ToLower().IndexOf("xxx", poz1);

                            if (poz2 > poz1)
                            {
                                string temp = sSzczegol.Substring(poz1, poz2 - poz1);
                                try
                                {
                                    idPozycji = Convert.ToInt32(temp.Replace(" ", ""));
                                }
                                catch
                                {
                                    idPozycji = 0;
                                }
                                sSzczegol = sSzczegol.Substring(0, poz1 - 3);

                            }
                        }



                        // Catches an amount that became empty only after Trim, such as a
                        // whitespace-only field 11.
                        if (sKontrahent == "") sKontrahent = "0";


                        {
                            sSM = "insert into #sm (IdSystemu,Kwota,Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy) values (@IdSystemu,@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta,@IdPozycji,@DataWyc,@NrWyc,@KontoFirmy)";

                            cmd.CommandText = sSM;
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@IdSystemu", idSystemu);
                            // The amount string built above goes here, and the cleaned name from
                            // field 4 goes to @Kontrahent.
                            cmd.Parameters.AddWithValue("@Kwota", sKontrahent);
                            cmd.Parameters.AddWithValue("@Kontrahent", BankOperator.MySubstring(sKontrahent2, 0, 200));
                            cmd.Parameters.AddWithValue("@Szczegol", BankOperator.MySubstring(sSzczegol, 0, 200));
                            cmd.Parameters.AddWithValue("@Waluta", sKonwert);
                            cmd.Parameters.AddWithValue("@KontoKontrahenta", sKontoKontrahenta);
                            cmd.Parameters.AddWithValue("@IdPozycji", idPozycji);
                            cmd.Parameters.AddWithValue("@DataWyc", sTermin);
                            cmd.Parameters.AddWithValue("@NrWyc", (sNrWyc == "" ? "0" : sNrWyc));
                            cmd.Parameters.AddWithValue("@KontoFirmy", sKontoFirmy);
                            cmd.ExecuteNonQuery();

                        }
                        if (sKonwert == "PLN") iIlePLN++; else iIleReszta++;
                    }
                    object[] dodatkowe = { "W pliku znaleziono " + iIlePLN.ToString() + " pozycji w PLN" ,2};
                    del.Method.Invoke(del.Target, dodatkowe);
                    dodatkowe[0] = "W pliku znaleziono " + iIleReszta.ToString() + " pozycji w walucie";
                    del.Method.Invoke(del.Target, dodatkowe);
                    sSM = "exec sp_KONWERTUJ_POZYCJE_WYCIAGOW " + DaneUsera.Id.ToString() + "," + iStatus.ToString();
                    // The procedure call text is logged before it is executed.
                    log.Log(sSM);
                    cmd.Parameters.Clear();
                    cmd.CommandText = sSM;
                    cmd.CommandTimeout = _iCmd_TimeOut;
                    cmd.ExecuteNonQuery();

                    reader.Close();
                    da.Dispose();
                    ds.Dispose();
                }
                catch (Exception es)
                {
                    object[] dodatkowe = { "Wystąpił błąd: " + es.Message + " wczytywanie pliku zostało przerwane!", 1 };
                    del.Method.Invoke(del.Target, dodatkowe);
                    iRet = 1;

                }
                finally
                {
                    cmd?.Dispose();
                    cnn.Close();
                    cnn.Dispose();
                }
                return iRet;

            }
            /// <summary>
            /// Metoda używana do pobierania danych wyciągu
            /// </summary>
            public int PobierzDaneWyciaguOld(Delegate del, int iStatus, int idSystemu)
            {

                // Parses an older layout that has no header fields: the currency is fixed to PLN
                // and the company account starts as "Domyślne", which is looked up in the
                // mappings.
                int iRet = 0;
                int iIlePLN = 0;
                int iIleReszta = 0;

                if (!FileOperator.CzySciezkaIstnieje(this.sPlik)) return 2;
                SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);

                string sSM = BankOperator.HashSMCreate();
                SqlCommand cmd = null;
                int idPozycji = 0;
                try
                {
                    cnn.Open();


                    SqlDataAdapter da = new SqlDataAdapter("select * from tbl_MapowanieKont where akt = 1", cnn);
                    DataSet ds = new DataSet();
                    da.Fill(ds, "Konta");
                    cmd = new SqlCommand(sSM, cnn);
                    cmd.ExecuteNonQuery();

                    TextReader reader = new StreamReader(this.sPlik, true);
                    string sLinia = "";
                    string sKonwert = "PLN";
                    // This initial value is overwritten by field 0 of every data row.
                    string sNrWyc = "00000000000000000000000000";
                    string sKontoFirmy = "Domyślne";
                    // The first line is skipped as a header.
                    sLinia = reader.ReadLine();
                    while ((sLinia = reader.ReadLine()) != null)
                    {
                        sLinia = sLinia.Replace("^", "");
                        sLinia = sLinia.Replace("'", "");
                        // Splits on quote-semicolon boundaries and turns ';' into ',' inside every
                        // piece except the first and last, then joins the pieces with ';' again.
                        // For 1;"a;b";c the pieces are 1, a;b and c, and the line becomes 1;a,b;c.
                        string[] arrDane = sLinia.Split(new string[] { "\";", ";\"" }, StringSplitOptions.None);
                        //zabezpieczenie: wywalamy znaki separatora gdy znajduja sie w cudzysłowiu
                        if (arrDane.Length > 1)
                        {
                            sLinia = "";
                            for (int j = 0; j < arrDane.Length; j++)
                            {
                                if (j > 0 && j < arrDane.Length - 1)
                                {
                                    arrDane[j] = arrDane[j].Replace(";", ",");
                                }
                                sLinia = sLinia + arrDane[j] + ";";
                            }

                            // Drops the trailing ';' added by the join loop.
                            sLinia = BankOperator.MySubstring(sLinia, 0, sLinia.Length - 1);
                        }
                        sLinia = sLinia.Replace("\"", "");

                        arrDane = sLinia.Split(";".ToCharArray());
                        sNrWyc = arrDane[0].Trim();
                        // The first match replaces "Domyślne"; later rows look up the mapped
                        // value.
                        DataRow[] drs = ds.Tables["Konta"].Select("OdpowiednikTekstowy = '" + sKontoFirmy + "'");
                        if (drs.Length > 0)
                        {
                            sKontoFirmy = Convert.ToString(drs[0]["Konto"]);
                        }

                        drs = null;
                        string sKwota = arrDane[5].Replace(",", ".");
                        sKwota = sKwota.Trim();
                        string sTermin = MySubstring(arrDane[1], 6) + MySubstring(arrDane[1], 2, 4) + MySubstring(arrDane[1], 0, 2);
                        string sSzczegol = UsunZbedneZnaki(arrDane[2]);
                        sSzczegol = sSzczegol.Trim();
                        sSzczegol = sSzczegol.Replace("  ", " ");
                        sSzczegol = sSzczegol.Replace("  ", " ");
                        sSzczegol = sSzczegol.Replace("  ", " ");
                        sSzczegol = sSzczegol.Replace("  ", " ");
                        sSzczegol = sSzczegol.Replace("  ", " ");
                        sSzczegol = sSzczegol.Replace("  ", " ");
                        string sKontrahent = UsunZbedneZnaki(arrDane[3]);
                        sKontrahent = sKontrahent.Trim();
                        sKontrahent = sKontrahent.Replace("  ", " ");
                        sKontrahent = sKontrahent.Replace("  ", " ");
                        sKontrahent = sKontrahent.Replace("  ", " ");
                        sKontrahent = sKontrahent.Replace("  ", " ");
                        sKontrahent = sKontrahent.Replace("  ", " ");
                        string sKontoKontrahenta = arrDane[4].Replace(" ", "").Trim();
                        idPozycji = 0;
                        if (sSzczegol.ToLower().IndexOf("xxx") > 0)
                        {
                            int poz1 = sSzczegol.ToLower().IndexOf("xxx") + 3;
                            int poz2 = sSzczegol.ToLower().IndexOf("xxx", poz1);

                            if (poz2 > poz1)
                            {
                                string temp = sSzczegol.Substring(poz1, poz2 - poz1);
                                try
                                {
                                    idPozycji = Convert.ToInt32(temp.Replace(" ", ""));
                                }
                                catch
                                {
                                    idPozycji = 0;
                                }
                                sSzczegol = sSzczegol.Substring(0, poz1 - 3);

                            }
                        }
                        if (sKwota == "") sKwota = "0";
                        sSM = "insert into #sm (IdSystemu,Kwota,Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy) values (@IdSystemu,@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta,@IdPozycji,@DataWyc,@NrWyc,@KontoFirmy)";
                        cmd.CommandText = sSM;
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@IdSystemu", idSystemu);
                        cmd.Parameters.AddWithValue("@Kwota", sKwota);
                        cmd.Parameters.AddWithValue("@Kontrahent", BankOperator.MySubstring(sKontrahent, 0, 200));
                        cmd.Parameters.AddWithValue("@Szczegol", BankOperator.MySubstring(sSzczegol, 0, 200));
                        cmd.Parameters.AddWithValue("@Waluta", sKonwert);
                        cmd.Parameters.AddWithValue("@KontoKontrahenta", sKontoKontrahenta);
                        cmd.Parameters.AddWithValue("@IdPozycji", idPozycji);
                        cmd.Parameters.AddWithValue("@DataWyc", sTermin);
                        cmd.Parameters.AddWithValue("@NrWyc", (sNrWyc == "" ? "0" : sNrWyc));
                        cmd.Parameters.AddWithValue("@KontoFirmy", sKontoFirmy);
                        cmd.ExecuteNonQuery();
                        // The currency is always PLN here, so iIleReszta stays 0 and the second
                        // message always reports zero.
                        if (sKonwert == "PLN") iIlePLN++; else iIleReszta++;
                    }
                    object[] dodatkowe = { "W pliku znaleziono " + iIlePLN.ToString() + " pozycji w PLN",2 };
                    del.Method.Invoke(del.Target, dodatkowe);
                    dodatkowe[0]= "W pliku znaleziono " + iIleReszta.ToString() + " pozycji w walucie";
                    del.Method.Invoke(del.Target, dodatkowe);
                    sSM = "exec sp_KONWERTUJ_POZYCJE_WYCIAGOW " + DaneUsera.Id.ToString() + "," + iStatus.ToString();
                    cmd.Parameters.Clear();
                    cmd.CommandText = sSM;
                    cmd.CommandTimeout = _iCmd_TimeOut;
                    cmd.ExecuteNonQuery();
                    reader.Close();
                    da.Dispose();
                    ds.Dispose();
                }
                catch (Exception es)
                {
                    object[] dodatkowe = { "Wystąpił błąd: " + es.Message + " wczytywanie pliku zostało przerwane!" ,1};
                    del.Method.Invoke(del.Target, dodatkowe);
                    iRet = 1;

                }
                finally
                {
                    cmd?.Dispose();
                    cnn.Close();
                    cnn.Dispose();
                }
                return iRet;

            }
            /// <summary>
            /// Builds the prefix sKatalog\BZWBK&lt;yyyy_MM_dd_&gt; and lets FindFirstFreeFile
            /// choose the name. The parameter shadows the sWaluta field.
            /// </summary>
            public string ZnajdzPlik(string sWaluta)
            {
                string sRet = "";
                string sNazwaPliku = sFileName + System.DateTime.Now.ToString("yyyy_MM_dd_");
                if (sWaluta == "PLN") sRet = FileOperator.FindFirstFreeFile(this.sKatalog + "\\" + sNazwaPliku, sFileExtPLN);
                else sRet = FileOperator.FindFirstFreeFile(this.sKatalog + "\\" + sNazwaPliku, sFileExtWAL);
                return sRet;
            }

            /// <summary>
            /// Builds the PLN file: a fixed first line, then one pipe-separated record per package
            /// row, using the same package query as the MiniBank export.
            /// </summary>
            public string[] DajDanePlikuPLN(ref SqlConnection cnn)
            {
                string sInfo = "";
                SqlDataAdapter da = new SqlDataAdapter();
                BankOperator.UstawZapytanieDa(ref da, lIdPaczki);
                da.SelectCommand.Connection = cnn;
                DataSet ds = new DataSet();
                da.Fill(ds);
                // Fixed first line of every file produced here.
                sInfo = "4120414|1";
                // Accumulates the split-payment segment for the current row and is cleared at the
                // end of every iteration.
                string VATDESC = "";
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // A bool column converts to "True" or "False", and lower-casing lets the
                    // comparisons below test for "true".
                    string sCzySP =  Convert.ToString(dr["CzySP"])?.ToLower();
                    string VATAmount = "0";
                    if (!(dr["VAT"] == DBNull.Value))
                    {
                        // The VAT is rounded to two places and any '.' becomes ','. Because the
                        // format has no required integer digit, 0.5 becomes ".50" and then ",50".
                        VATAmount = Math.Round(Convert.ToDouble(dr["VAT"]), 2).ToString("##########.00").Replace(".", ",");
                    }
                    string idc = Convert.ToString(dr["NIP"]).Replace("-", "");
                    // '|' is the field separator, so it becomes '/' in the invoice number; square
                    // brackets are removed.
                    string refRozr = Convert.ToString(dr["NrFaktury"]).ToString().Replace("|", "/").Replace("[", "").Replace("]", "");
                    // With no invoice number, the first 35 characters of Szczegol1 serve as the
                    // reference.
                    if (refRozr == "") refRozr = BankOperator.MySubstring(Convert.ToString(dr["Szczegol1"]), 0, 35);
                    if (sCzySP == "true")
                    {
                        // The INI key PrzecinekVAT set to "1" keeps a comma in the VAT amount; any
                        // other value switches it to a dot.
                        if (WelvaNex.CzytajINI("PrzecinekVAT") == "1") VATAmount = VATAmount.Replace(".", ","); else VATAmount = VATAmount.Replace(",", ".");
                        VATDESC += "/VAT/" + VATAmount;
                        VATDESC += "/IDC/" + idc;
                        if (refRozr == "") refRozr = BankOperator.MySubstring(Convert.ToString(dr["Szczegol1"]), 0, 33);
                        // With bit 64 set in status (for example status 65, since 65 & 64 = 64),
                        // the invoice reference is replaced by the first 33 characters of
                        // Szczegol1.
                        if ((Convert.ToInt16(dr["status"]) & 64) == 64)
                        {
                            string freeTXT = "";
                            freeTXT = BankOperator.MySubstring(Convert.ToString(dr["Szczegol1"]), 0, 33);
                            refRozr = freeTXT;
                        }
                        // The reference is cut to 33 characters before WytnijWNawiasach is applied
                        // and the result goes into /INV/.
                        refRozr = WelvaNex.WytnijWNawiasach(BankOperator.MySubstring(refRozr, 0, 33));
                        VATDESC += "/INV/" + refRozr;
                        VATDESC += "/TXT/" + BankOperator.MySubstring(Convert.ToString(dr["Szczegol1"]), 0, 33);

                    }
                    // The record type is 6 for split-payment rows and 1 for all other rows.
                    if (sCzySP == "true")
                    {
                        sInfo += "\r\n6|";
                    }
                    else
                    {
                        sInfo += "\r\n1|";
                    }
                    // The company account has its spaces removed and is cut to 26 characters.
                    sInfo += BankOperator.MySubstring(Convert.ToString(dr["KontoFirma"]).Replace(" ", ""), 0, 26) + "|";
                    string rachDocelowy = Convert.ToString(dr["KontoKontrahent"]).Replace(" ", "");
                    sInfo = sInfo + rachDocelowy + "|";
                    string kontr1 = Convert.ToString(dr["Kontrahent4"]);
                    // Kontrahent4 longer than 7 characters is an address line. If it has '-' at
                    // index 2 and a space at index 6, such as "12-345 Town", it is written as
                    // "Town <Kontrahent3> 12-345".
                    if (kontr1.Length > 7)
                    {
                        // The name field joins the first 35 characters of Kontrahent1 with the
                        // first 5 of Kontrahent2.
                        sInfo = sInfo + BankOperator.MySubstring(Convert.ToString(dr["Kontrahent1"]), 0, 35) + BankOperator.MySubstring(Convert.ToString(dr["Kontrahent2"]), 0, 5) + "|";
                        if (kontr1.Substring(2, 1) == "-" && kontr1.Substring(6, 1) == " ")
                        {
                            sInfo = sInfo + BankOperator.MySubstring(kontr1.Substring(7).Trim(), 0, 32) + " ";
                            sInfo = sInfo + BankOperator.MySubstring(Convert.ToString(dr["Kontrahent3"]).Trim(), 0, 32) + " ";
                            sInfo = sInfo + kontr1.Substring(0, 6) + "|";
                        }
                        else
                        {
                            sInfo = sInfo + BankOperator.MySubstring(kontr1.Trim(), 0, 32) + " ";
                            sInfo = sInfo + BankOperator.MySubstring(Convert.ToString(dr["Kontrahent3"]), 0, 32) + " ";
                            // When no postal-code pattern is found, "00-000" is written in its
                            // place.
                            sInfo = sInfo + "00-000|";
                        }
                    }
                    else
                    {
                        // For a short Kontrahent4 (7 characters or fewer), the address parts are
                        // joined with no spaces before "00-000".
                        sInfo = sInfo + BankOperator.MySubstring(Convert.ToString(dr["Kontrahent1"]), 0, 35) + BankOperator.MySubstring(Convert.ToString(dr["Kontrahent2"]), 0, 5) + "|";
                        sInfo += BankOperator.MySubstring(kontr1.Trim(), 0, 32);
                        sInfo += BankOperator.MySubstring(Convert.ToString(dr["Kontrahent3"]), 0, 32);
                        sInfo += "00-000|";

                    }

                    // The amount always has two decimals, using the current culture's separator,
                    // and is followed by the constant field "1".
                    sInfo = sInfo + Convert.ToDouble(dr["Kwota"]).ToString("#######0.00") + "|1|";
                    if (sCzySP == "true")
                    {
                        // Split-payment rows carry the /VAT/IDC/INV/TXT segment; other rows carry
                        // the four detail lines.
                        sInfo = sInfo + VATDESC + "|";
                    }
                    else
                    {
                        sInfo += Convert.ToString(dr["Szczegol1"]);
                        sInfo += Convert.ToString(dr["Szczegol2"]);
                        sInfo += Convert.ToString(dr["Szczegol3"]);
                        // The same "xxx<Id>xxx" marker as in the MiniBank export is appended when
                        // column xxx is "0", so the statement import can match the row back.
                        if (Convert.ToString(dr["xxx"]) == "0") sInfo = sInfo + Convert.ToString(dr["Szczegol4"]) + "xxx" + Convert.ToString(dr["Id"]) + "xxx|"; else sInfo = sInfo + Convert.ToString(dr["Szczegol4"]) + "|";
                    }
                    DateTime dTermin = Convert.ToDateTime(dr["Termin"]);
                    // The due date closes the record in dd-MM-yyyy form.
                    sInfo += dTermin.ToString("dd-MM-yyyy");
                    // Cleared so the next row's segment does not start with this row's VAT text.
                    VATDESC = "";
                }
                ds.Dispose();
                da.Dispose();
                return new string[] { sInfo };
            }

            public string[] DajDanePlikuWAL(ref SqlConnection cnn)
            {
                // Foreign-currency files use exactly the same record layout as PLN files.
                return DajDanePlikuPLN(ref cnn);
            }
        }
        #endregion
        #region Slot 05 VW
        internal partial class VW
        {
            /// <summary>
            /// Export state set by the three-argument constructor.
            /// </summary>
            private string sKatalog = "";
            private string sWaluta = "";
            private long lIdPaczki = 0;
            /// <summary>
            /// File path set by the single-argument constructor.
            /// </summary>
            private string sPlik = "";
            public VW(string Katalog, string Waluta, long IdPaczki)
            {
                sKatalog = Katalog;
                sWaluta = Waluta;
                lIdPaczki = IdPaczki;
            }
            public VW(string splik)
            {
                this.sPlik = splik;
            }
        }
        #endregion
    }
}
