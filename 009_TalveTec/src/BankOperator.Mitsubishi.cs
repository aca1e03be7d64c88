/*
 * Builds bank transfer export files and imports bank statement files for the bank formats nested
 * in BankOperator. The export methods load the rows of one payment batch through UstawZapytanieDa
 * on the caller's connection and concatenate them into a single string, returned as a one-element
 * array. For PLN that string is one comma-separated line per payment; for other currencies it is a
 * tagged block per payment after a one-time header. The import reads a tagged statement file and
 * turns each :61:/:86: pair into a row of the #sm temporary table on one connection, then runs a
 * stored procedure over those rows and drops the table. The xxx<Id>xxx reference that export
 * writes into the last detail line is what the import reads back as the position id.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace TalveTec
{
    partial class BankOperator
    {
        #region Soloo Corporate
        internal partial class SoloCorporate
        {
            #region Metody wydruku walutowego

            /// <summary>
            /// Builds the foreign-currency transfer file for batch lIdPaczki. Rows are read on the
            /// caller's connection and summed first, because the header written before the first
            /// entry needs the total and the count. Each row's transfer cost is looked up on
            /// separate connections opened from WelvaNex.CurrCnnStr. With no rows the result is an
            /// empty string and no header is written.
            /// </summary>
            public string[] DajDanePlikuWAL(ref SqlConnection cnn)
            {
                string rStr = "";
                int ItemCounter = 0;
                // Each line is written with \r\n in front of it, so the result starts with a line
                // break rather than ending with one.
                string ApplicationNewLine = "\r\n";
                bool FirstRun = true;
                double dTotalSum = 0;
                int iTotalCnt = 0;

                string sFilePath = "";
                sFilePath = ZnajdzPlik("USD");
                // The path from ZnajdzPlik is cut to start at the name prefix plus today's
                // yyyy_MM_dd_, so only the file name goes into the :07: line; that prefix must
                // occur in the returned path for Substring to get a valid index.
                int pol = sFilePath.IndexOf(sFileName + DateTime.Now.ToString("yyyy_MM_dd_"));
                sFilePath = sFilePath.Substring(pol);

                SqlDataAdapter da = new SqlDataAdapter();
                BankOperator.UstawZapytanieDa(ref da, lIdPaczki);

                // The method neither opens nor closes cnn; DataAdapter.Fill opens a closed
                // connection for the fill and closes it again afterwards.
                da.SelectCommand.Connection = cnn;
                DataSet ds = new DataSet();
                da.Fill(ds);

                // First pass: the count and the sum of Kwota, which the :02: and :03: header lines
                // need before any entry is written.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    iTotalCnt++;
                    dTotalSum += Convert.ToDouble(dr["Kwota"]);
                }

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ItemCounter++;
                    string koszt = "";
                    // The base cost is the KosztPrzelewu of the bank system mapped to this row's
                    // IdSystemBankowy, read on a new connection for each row; a failure shows a
                    // message box and leaves koszt empty.
                    SqlConnection cnn_ = new SqlConnection(WelvaNex.CurrCnnStr);
                    SqlCommand cmd_ = new SqlCommand("select w.KosztPrzelewu from tbl_WybraneSystemy w inner join tbl_mapowanieKont m on w.id = m.idSystem  where m.id = @id", cnn_);
                    cmd_.Parameters.AddWithValue("@id", dr["IdSystemBankowy"]);

                    #region MyRegion

                    try
                    {
                        cnn_.Open();
                        koszt = Convert.ToString(cmd_.ExecuteScalar());
                    }
                    catch
                    {
                        MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!");
                    }
                    finally
                    {
                        cnn_.Close();
                        cnn_.Dispose();
                        cmd_.Dispose();
                    }
                    #endregion
                    da = new SqlDataAdapter("Select * from tbl_Pozycje", WelvaNex.CurrCnnStr);
                    try
                    {
                        // The position's own KosztPrzelewu, matched by the row's Id, replaces the
                        // system cost when it is not empty; errors in this inner lookup are
                        // swallowed and keep the system cost.
                        cnn_ = new SqlConnection(WelvaNex.CurrCnnStr);
                        cmd_ = new SqlCommand("select KosztPrzelewu from tbl_Pozycje w where w.id = @id", cnn_);
                        cmd_.Parameters.AddWithValue("@id", dr["Id"]);
                        try
                        {
                            cnn_.Open();
                            // The scalar query runs up to three times: a null check, an empty-text
                            // check and the read. A DBNull result converts to an empty string, so
                            // a position without its own cost keeps the base cost.
                            if (cmd_.ExecuteScalar() != null)
                            {
                                if (cmd_.ExecuteScalar().ToString() != "")
                                {
                                    koszt = Convert.ToString(cmd_.ExecuteScalar());
                                }
                            }
                        }
                        catch
                        {
                        }
                        finally
                        {
                            cnn_.Close();
                            cnn_.Dispose();
                            cmd_.Dispose();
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

                    string account = Convert.ToString(dr["KontoKontrahent"]);

                    // The header is written once, from the first row only: today's date, the
                    // total, the count, the ordering bank code, the company name lines and the
                    // file name.
                    if (FirstRun == true)
                    {
                        //file header:
                        FirstRun = false;
                        rStr += ApplicationNewLine + ":01:" + DateTime.Now.ToString("yyyyMMdd");
                        // Convert.ToString follows the current culture, so a decimal comma is
                        // turned into a dot, e.g. 1234,5 becomes 1234.5.
                        rStr += ApplicationNewLine + ":02:" + Convert.ToString(dTotalSum).Replace(",", ".");
                        rStr += ApplicationNewLine + ":03:" + Convert.ToString(iTotalCnt);
                        string sbic = "";
                        // The bank code falls back to the 8 characters from index 2 of the company
                        // account, and then to a fixed filler when that is empty too.
                        if (Convert.ToString(dr["SWIFTFirma"]) == "")
                            sbic = MySubstring(Convert.ToString(dr["KontoFirma"]), 2, 8);
                        else
                            sbic = Convert.ToString(dr["SWIFTFirma"]);
                        if (sbic == "")
                            sbic = "xxxxxxxxxxx";
                        rStr += ApplicationNewLine + ":04:" + sbic;

                        rStr += ApplicationNewLine + ":05:" + conwert26(Convert.ToString(dr["Firma1"]));
                        rStr += ApplicationNewLine + conwert26(Convert.ToString(dr["Firma2"]));
                        rStr += ApplicationNewLine + conwert26(Convert.ToString(dr["Firma3"]));
                        rStr += ApplicationNewLine + conwert26(Convert.ToString(dr["Firma4"]));
                        // An extra \n follows the :07: line, so the header and the first entry are
                        // separated by \n\r\n.
                        rStr += ApplicationNewLine + ":07:" + conwert26(sFilePath).ToUpper() + "\n";
                    }

                    //wpisujemy pozycje 
                    rStr += ApplicationNewLine + ":20:" + DateTime.Now.ToString("yyyyMMdd") + "00000000";
                    //:32A:991111USD12345,00
                    DateTime dt = Convert.ToDateTime(dr["Termin"]);
                    // The :32A: value joins the yyMMdd due date, the upper-cased currency and the
                    // stored amount text with no separators; only a comma in the amount is
                    // changed, to a dot.
                    rStr += ApplicationNewLine + ":32A:" + dt.ToString("yyMMdd");
                    rStr += Convert.ToString(dr["Waluta"]).ToUpper();
                    rStr += Convert.ToString(dr["Kwota"]).Replace(",", ".");
                    //:50:
                    rStr += ApplicationNewLine + ":50:" + Convert.ToString(dr["Firma1"]);
                    rStr += ApplicationNewLine + Convert.ToString(dr["Firma2"]);
                    rStr += ApplicationNewLine + Convert.ToString(dr["Firma3"]);
                    rStr += ApplicationNewLine + Convert.ToString(dr["Firma4"]);
                    //:52A:
                    rStr += ApplicationNewLine + ":52A:/A/" + Convert.ToString(dr["KontoFirma"]);
                    // The ordering party's SWIFT code goes on its own line after the /A/ account,
                    // even when it is empty.
                    rStr += ApplicationNewLine + Convert.ToString(dr["SWIFTFirma"]);
                    //:57A:
                    if (Convert.ToString(dr["SWIFTKontrahent"]) == "")
                        rStr += ApplicationNewLine + ":57A:           ";
                    else
                        rStr += ApplicationNewLine + ":57A:" + Convert.ToString(dr["SWIFTKontrahent"]);
                    //:59:
                    rStr += ApplicationNewLine + ":59:" + account;
                    // Beneficiary lines pass through conwert26 and are upper-cased; the :50:
                    // company lines above are written as stored.
                    rStr += ApplicationNewLine + conwert26(Convert.ToString(dr["Kontrahent1"])).ToUpper();
                    rStr += ApplicationNewLine + conwert26(Convert.ToString(dr["Kontrahent2"])).ToUpper();
                    rStr += ApplicationNewLine + conwert26(Convert.ToString(dr["Kontrahent3"])).ToUpper();
                    rStr += ApplicationNewLine + conwert26(Convert.ToString(dr["Kontrahent4"])).ToUpper();
                    //:70:
                    rStr += ApplicationNewLine + ":70:" + conwert26(Convert.ToString(dr["Szczegol1"])).ToUpper();
                    rStr += ApplicationNewLine + conwert26(Convert.ToString(dr["Szczegol2"])).ToUpper();
                    rStr += ApplicationNewLine + conwert26(Convert.ToString(dr["Szczegol3"])).ToUpper();
                    // When the row's xxx column reads "0", the position Id is appended as
                    // xxx<Id>xxx; the statement import looks for this pattern in titles and stores
                    // the number as IdPozycji.
                    if (Convert.ToString(dr["xxx"]) == "0")
                        rStr += ApplicationNewLine + conwert26(Convert.ToString(dr["Szczegol4"])).ToUpper() + "xxx" + Convert.ToString(dr["Id"]) + "xxx";
                    else
                        rStr += ApplicationNewLine + conwert26(Convert.ToString(dr["Szczegol4"])).ToUpper();
                    //:71A:
                    rStr += ApplicationNewLine + ":71A:" + koszt;
                }

                ds.Dispose();
                da.Dispose();
                // The whole file is one string, returned as the single element of the array.
                return new string[] { rStr };
            }
        }
        #endregion  Metody wydruku walutowego
        #endregion Soloo Corporate

        #region Mitsubishi

        /// <summary>
        /// Reads statement files and writes transfer files for this format. An instance is built
        /// either for export, from a directory, currency and batch, or for import, from a file
        /// path.
        /// </summary>
        internal class Mitsubishi
        {

            #region Pola i zmienne

            /// <summary>
            /// Prefix of generated file names; ZnajdzPlik appends today's yyyy_MM_dd_ to it.
            /// </summary>
            const string sFileName = "MS";
            /// <summary>
            /// Extension for PLN transfer files; any other currency uses sFileExtWAL.
            /// </summary>
            const string sFileExtPLN = "pli";
            const string sFileExtWAL = "int";

            string sKatalog = "";
            string sWaluta = "";
            /// <summary>
            /// The batch whose positions the export methods load through UstawZapytanieDa.
            /// </summary>
            long lIdPaczki = 0;

            /// <summary>
            /// Statement file read by PobierzDaneWyciagu; only the single-argument constructor sets
            /// it.
            /// </summary>
            string
                sPlik = ""
                ;
            #endregion Pola i zmienne

            #region Konstruktory

            /// <summary>
            /// Export constructor; sPlik stays empty.
            /// </summary>
            public Mitsubishi(string Katalog, string Waluta, long IdPaczki)
            {
                sKatalog = Katalog;
                sWaluta = Waluta;
                lIdPaczki = IdPaczki;
            }

            /// <summary>
            /// Import constructor; the directory stays empty and the batch stays 0, and those are
            /// the values the export methods would use.
            /// </summary>
            public Mitsubishi(string splik)
            {
                sPlik = splik;
            }

            #endregion Konstruktory

            #region Metody import wyciągow

            /// <summary>
            /// Imports the statement in sPlik. It returns 2 before touching the database when the
            /// path check fails, 1 after reporting an exception through del, and 0 otherwise.
            /// Everything runs on one connection, because rows go into the #sm temporary table
            /// created by the HashSMCreate script, and that table exists only on the connection
            /// that created it. The inserts, the conversion procedure and the final drop therefore
            /// have to share cnn. del is invoked through reflection with a message and a code: 2
            /// for the found-count messages, 1 for an error.
            /// </summary>
            public int PobierzDaneWyciagu(Delegate del, int iStatus, int idSystemu)
            {
                int iS = 0;
                int iPLN = 0;
                int iWAL = 0;
                if (!(FileOperator.CzySciezkaIstnieje(sPlik)))
                    return 2;

                SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);
                String sql = BankOperator.HashSMCreate();
                SqlCommand cmd = null;
                try
                {
                    cnn.Open();
                    // Active account mappings are loaded once and used to turn each statement's
                    // :25: account text into the account stored as KontoFirmy.
                    SqlDataAdapter da = new SqlDataAdapter("select * from tbl_MapowanieKont where akt = 1", cnn);
                    DataSet ds = new DataSet();
                    da.Fill(ds, "Konta");

                    cmd = new SqlCommand(sql, cnn);
                    // The create script gets a 6000-second timeout; the later procedure call uses
                    // _iCmd_TimeOut instead.
                    cmd.CommandTimeout = 6000;
                    cmd.ExecuteNonQuery();


                    int kontcounter = 0;

                    // The file is decoded with Encoding.Default, and the character replacements in
                    // the :86: block work on the text decoded this way.
                    TextReader tr = new StreamReader(sPlik, Encoding.Default);
                    string textRead = "";
                    // Waluta, Data, NrWyciagu and Kontomarker carry over from the statement header
                    // lines to every later entry until another header line changes them.
                    string Waluta = "PLN";
                    string Kontomarker = "";
                    string NrWyciagu = "";
                    string Konto = "";
                    string Kwota = "";
                    string Data = "";
                    string Kontrahent = "";
                    string Tytul = "";
                    string zawartoscPliku = "";

                    #region wczytanie pliku do lini
                    while ((textRead = tr.ReadLine()) != null)
                    {
                        // Each line is appended with a leading \n, so the joined text starts with
                        // an extra \n.
                        zawartoscPliku = zawartoscPliku + "\n" + textRead;
                    }

                    // Text longer than 2 characters loses that leading \n and every \x01 and \r
                    // character. Shorter text keeps its leading \n and splits into an empty first
                    // element.
                    if (zawartoscPliku.Length > 2)
                    {
                        zawartoscPliku = BankOperator.MySubstring(zawartoscPliku, 1);
                        zawartoscPliku = zawartoscPliku.Replace("\x01", "");
                        zawartoscPliku = zawartoscPliku.Replace("\r", "");
                    }

                    string[] lines = zawartoscPliku.Split("\n".ToCharArray());
                    #endregion

                    // The loop starts at 1, so the first line is never checked for tags. The :61:
                    // and :86: handling also move c inside the body.
                    for (int c = 1; c < lines.Length; c++)
                    {
                        // Short lines are padded so that the 4- and 5-character tag comparisons
                        // below always have enough characters to read.
                        if (lines[c].Length < 5)
                            lines[c] = lines[c] + "     ";
                        // :25: holds the statement's own account. The tag and every / are removed,
                        // e.g. :25:/ABC/123 becomes ABC123.
                        if (BankOperator.MySubstring(lines[c], 0, 4) == ":25:")
                        {
                            //Konto z którego importowany jest wyciag
                            Kontomarker = lines[c].Replace(":25:", "");
                            Kontomarker = Kontomarker.Replace("/", "");
                        }

                        // The :28C: statement number is the part before the first / with leading
                        // zeros removed, e.g. 00012/001 gives 12. An all-zero number becomes empty
                        // and is later sent as "0".
                        if (BankOperator.MySubstring(lines[c], 0, 5) == ":28C:")
                        {
                            //numer wyciągu
                            string[] strs = lines[c].Replace(":28C:", "").Split("/".ToCharArray());
                            NrWyciagu = strs[0].TrimStart("0".ToCharArray());
                        }

                        // In the :60F: opening balance, characters 6 to 11 are read as YYMMDD and
                        // turned into 20YY-MM-DD, and characters 12 to 14 give the currency, which
                        // later decides whether an entry counts as PLN.
                        if (BankOperator.MySubstring(lines[c], 0, 5) == ":60F:")
                        { //saldo poczatkowe - tu wyciągamy datę i wlutę
                            Data = "20" + BankOperator.MySubstring(lines[c], 6, 2) + "-" + BankOperator.MySubstring(lines[c], 8, 2) + "-" + BankOperator.MySubstring(lines[c], 10, 2);
                            Waluta = BankOperator.MySubstring(lines[c], 12, 3);
                        }

                        if (BankOperator.MySubstring(lines[c], 0, 4) == ":61:")
                        {
                            // In an entry line, the two characters at index 14 decide the sign and
                            // where the amount starts. E.g. for :61:YYMMDDMMDDD123,45NTRF, index
                            // 14 is D and index 15 is 1, so StrnM is D1 and f becomes 1. Because
                            // the second character is not D, the amount is read from index 15 for
                            // comma-12 characters, with the comma at 18, which gives 123,45.
                            string StrnM = BankOperator.MySubstring(lines[c], 14, 2).Replace("N", BankOperator.MySubstring(lines[c], 14, 1));
                            bool tm = false;
                            string f = "";
                            Kwota = "";

                            if (BankOperator.MySubstring(StrnM, 0, 1) == "D")
                                f = "1";
                            else
                                f = "B";
                            if (f != "B")
                            {
                                // A second matching letter moves the start to 16, and the length
                                // comma-13 again keeps two digits after the comma. E.g. DN becomes
                                // DD once N is replaced, and the amount is read from index 16.
                                if (BankOperator.MySubstring(StrnM, 1, 1) == "D")
                                    Kwota = BankOperator.MySubstring(lines[c], 16, lines[c].IndexOf(",", 16) - 13);
                                else
                                {
                                    Kwota = BankOperator.MySubstring(lines[c], 15, lines[c].IndexOf(",", 15) - 12);
                                }
                                tm = true;
                            }

                            if (!tm)
                            {
                                // The second pass treats C as a credit and sets f to 0, which
                                // makes the amount get a minus sign further down.
                                if (BankOperator.MySubstring(StrnM, 0, 1) == "C")
                                    f = "0";
                                else
                                    f = "B";
                                if (f != "B")
                                {
                                    if (BankOperator.MySubstring(StrnM, 1, 1) == "C")
                                        Kwota = BankOperator.MySubstring(lines[c], 16, lines[c].IndexOf(",", 16) - 13);
                                    else
                                    {
                                        Kwota = BankOperator.MySubstring(lines[c], 15, lines[c].IndexOf(",", 15) - 12);
                                    }
                                    tm = true;
                                }
                            }

                            if (!tm)
                            {
                                // The third and fourth passes rebuild StrnM with N filled from
                                // index 15, so ND becomes DD and NC becomes CC, and the amount is
                                // then read from index 16.
                                StrnM = BankOperator.MySubstring(lines[c], 14, 2).Replace("N", BankOperator.MySubstring(lines[c], 15, 1));
                                if (BankOperator.MySubstring(StrnM, 0, 1) == "D")
                                    f = "1";
                                else
                                    f = "B";
                                if (f != "B")
                                {
                                    if (BankOperator.MySubstring(StrnM, 1, 1) == "D")
                                        Kwota = BankOperator.MySubstring(lines[c], 16, lines[c].IndexOf(",", 16) - 13);
                                    else
                                    {
                                        Kwota = BankOperator.MySubstring(lines[c], 15, lines[c].IndexOf(",", 15) - 12);
                                    }
                                    tm = true;
                                }
                            }

                            if (!tm)
                            {
                                if (BankOperator.MySubstring(StrnM, 0, 1) == "C")
                                    f = "0";
                                else
                                    f = "B";
                                if (f != "B")
                                {
                                    if (BankOperator.MySubstring(StrnM, 1, 1) == "C")
                                        Kwota = BankOperator.MySubstring(lines[c], 16, lines[c].IndexOf(",", 16) - 13);
                                    else
                                    {
                                        Kwota = BankOperator.MySubstring(lines[c], 15, lines[c].IndexOf(",", 15) - 12);
                                    }
                                    tm = true;
                                }
                            }

                            // Only f == "0", a credit mark, gets the leading minus sign; a debit
                            // (f == "1") is stored unsigned. If no D or C matched, Kwota stays
                            // empty.
                            if (f == "0")
                                Kwota = "-" + Kwota;
                            Kwota = Kwota.Replace(",", ".");
                            // Zeros are trimmed after the sign is attached. So -0012.50 keeps its
                            // zeros, 0012.50 becomes 12.50, and 0.50 becomes .50.
                            Kwota = Kwota.TrimStart("0".ToCharArray());

                            // Continuation lines of the :61: entry are skipped up to the next line
                            // that starts with a colon.
                            do { c++; } while (BankOperator.MySubstring(lines[c], 0, 1) != ":");
                            // Any other tag than :86: is left for the for loop's c++ to land on.
                            if (BankOperator.MySubstring(lines[c], 0, 4) != ":86:") c--;
                        }
                        // After the skip, c points at a :86: tag line, so the :86: check runs in
                        // the same pass; the :86: block ends on c-- so the for loop's c++ lands on
                        // the next tag.
                        if (BankOperator.MySubstring(lines[c], 0, 4) == ":86:")
                        {
                            #region Wersja dla formatu Multicash Mitsubishi Informacje dodatkowe
                            // The :86: text and its continuation lines are joined with no
                            // separator into AL, stopping at the next tag or at the end of the
                            // file.
                            string AL = BankOperator.MySubstring(lines[c], 4);
                            c++;
                            while ((c < lines.Length) && (BankOperator.MySubstring(lines[c], 0, 1) != ":"))
                            {
                                AL = AL + lines[c];
                                c++;
                            }

                            // Quotes are removed and a fixed set of single characters is replaced
                            // by Polish letters before the markers below are searched.
                            AL = AL.Replace("'", "");
                            AL = AL.Replace("\"", "");
                            AL = AL.Replace("ŕ", "Ó");
                            AL = AL.Replace("¡", "Ą");
                            AL = AL.Replace("¤", "Ą");
                            AL = AL.Replace("¦", "Ś");
                            AL = AL.Replace("¨", "Ę");
                            AL = AL.Replace("©", "ę");
                            AL = AL.Replace("ť", "Ł");
                            AL = AL.Replace("\u0088", "ł");
                            AL = AL.Replace("\u0098", "ś");
                            // c is stepped back so that the for loop's increment lands on the tag
                            // that ended the text.
                            c--;

                            Tytul = AL;

                            // The title is the text after DETALE:, or the whole text when that
                            // marker is missing or sits at position 0. In both cases it is cut to
                            // 199 characters.
                            int iPos = AL.ToUpper().IndexOf("DETALE:");
                            if (iPos > 0)
                                Tytul = BankOperator.MySubstring(AL, iPos + 7, 199);
                            else
                                Tytul = BankOperator.MySubstring(AL, 0, 199);

                            Kontrahent = "";
                            // The counterparty is the text from ZLECENIODAWCA: up to DETALE:, or
                            // up to 199 characters when DETALE: is missing. A BENEFICJENT: marker
                            // is read the same way and, when found, replaces it.
                            iPos = AL.ToUpper().IndexOf("ZLECENIODAWCA:");
                            if (iPos > 0)
                                Kontrahent = BankOperator.MySubstring(AL, iPos + 14,
                                    AL.ToUpper().IndexOf("DETALE:") > 0 ? AL.ToUpper().IndexOf("DETALE:") - iPos - 14 : 199);

                            iPos = AL.ToUpper().IndexOf("BENEFICJENT:");
                            if (iPos > 0)
                                Kontrahent = BankOperator.MySubstring(AL, iPos + 14,
                                    AL.ToUpper().IndexOf("DETALE:") > 0 ? AL.ToUpper().IndexOf("DETALE:") - iPos - 14 : 199);

                            // After trimming, one pass turns double spaces into single ones.
                            // Everything up to the first comma past position 0 is then dropped,
                            // e.g. "ABC, Street 1" becomes " Street 1".
                            Kontrahent = Kontrahent.Trim();
                            Kontrahent = Kontrahent.Replace("  ", " ");
                            iPos = Kontrahent.IndexOf(",");
                            if (iPos > 0)
                                Kontrahent = BankOperator.MySubstring(Kontrahent, iPos + 1);
                            #endregion  Wersja dla formatu Multicash Mitsubishi Informacje dodatkowe
                            // The :25: text is matched against OdpowiednikTekstowy of the active
                            // mappings. The first match's Konto replaces it; with no match, the
                            // raw text is kept.
                            DataRow[] drs = ds.Tables["Konta"].Select("OdpowiednikTekstowy = '" + Kontomarker + "'");
                            if (drs.Length > 0)
                                Kontomarker = Convert.ToString(drs[0]["Konto"]);
                            drs = null;

                            string AccNo = "";
                            kontcounter = 0;
                            // The number between the first two xxx markers, found
                            // case-insensitively with spaces removed, becomes IdPozycji, and the
                            // title is cut just before the first marker. E.g. "Invoice xxx12xxx"
                            // gives 12 and "Invoice ". A non-numeric reference or a missing
                            // closing marker leaves 0.
                            if (Tytul.ToLower().IndexOf("xxx") > 0)
                            {
                                int PosStart = Tytul.ToLower().IndexOf("xxx") + 3;
                                int PosEnd = Tytul.ToLower().IndexOf("xxx", PosStart);
                                if (PosEnd >= 0)
                                {
                                    string TReference = BankOperator.MySubstring(Tytul, PosStart, PosEnd - PosStart);
                                    try
                                    {
                                        kontcounter = Convert.ToInt32(TReference.Replace(" ", ""));
                                    }
                                    catch
                                    {
                                        kontcounter = 0;
                                    }
                                }

                                Tytul = BankOperator.MySubstring(Tytul, 0, PosStart - 3);
                            }
                            {

                                // Each :86: entry inserts one #sm row, using the values last set
                                // by the header and :61: lines. Kwota goes in as text,
                                // KontoKontrahenta as an empty string, and the counterparty and
                                // title are cut to 200 characters.
                                sql = "insert into #sm (IdSystemu,Kwota,Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy) values (@IdSystemu,@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta,@IdPozycji,@DataWyc,@NrWyc,@KontoFirmy)";
                                cmd.CommandText = sql;
                                cmd.Parameters.Clear();
                                cmd.Parameters.AddWithValue("@IdSystemu", idSystemu);
                                cmd.Parameters.AddWithValue("@Kwota", Kwota);
                                cmd.Parameters.AddWithValue("@Kontrahent", BankOperator.MySubstring(Kontrahent, 0, 200));
                                cmd.Parameters.AddWithValue("@Szczegol", BankOperator.MySubstring(Tytul, 0, 200));
                                cmd.Parameters.AddWithValue("@Waluta", Waluta);
                                cmd.Parameters.AddWithValue("@KontoKontrahenta", AccNo);
                                cmd.Parameters.AddWithValue("@IdPozycji", kontcounter);
                                cmd.Parameters.AddWithValue("@DataWyc", Data);
                                cmd.Parameters.AddWithValue("@NrWyc", (NrWyciagu == "" ? "0" : NrWyciagu));
                                cmd.Parameters.AddWithValue("@KontoFirmy", Kontomarker);
                                cmd.ExecuteNonQuery();
                                // The counts follow the currency of the last :60F: line, not any
                                // per-entry field.
                                if (Waluta == "PLN")
                                    iPLN++;
                                else
                                    iWAL++;
                            }
                        }
                    }
                    // Both counts are reported with code 2; the same argument array is reused with
                    // only the message replaced.
                    object[] am1 = { "W pliku znaleziono " + iPLN.ToString() + " pozycji w PLN", 2 };
                    del.Method.Invoke(del.Target, am1);
                    am1[0] = "W pliku znaleziono " + iWAL.ToString() + " pozycji w walucie";
                    del.Method.Invoke(del.Target, am1);

                    cmd.Parameters.Clear();
                    // The user id and the caller's status are passed to the procedure, which runs
                    // on the same connection so that it can read #sm.
                    sql = "exec sp_KONWERTUJ_POZYCJE_WYCIAGOW " + DaneUsera.Id.ToString() + "," + iStatus.ToString();
                    cmd.CommandText = sql;
                    cmd.CommandTimeout = _iCmd_TimeOut;
                    cmd.ExecuteNonQuery();

                    // #sm is dropped explicitly only after the procedure has run.
                    sql = "drop table #sm";
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();

                    tr.Close();
                    da.Dispose();
                    ds.Dispose();
                }
                catch (Exception ex)
                {
                    // Any exception ends the import with code 1 reported through del. The
                    // procedure is then not run.
                    object[] om1 = { "Wystąpił błąd: " + ex.Message + " wczytywanie pliku zostało przerwane!", 1 };
                    del.Method.Invoke(del.Target, om1);
                    iS = 1;
                }
                finally
                {
                    // cmd is still null when the failure came before the create script. The
                    // connection is closed and disposed in every case.
                    if (cmd != null)
                        cmd.Dispose();
                    cnn.Close();
                    cnn.Dispose();
                }

                return iS;
            }

            #endregion Metody import wyciągow

            #region Metody wydruku

            /// <summary>
            /// Returns a free path in sKatalog for today's file: PLN uses the pli extension, any
            /// other currency the int one. Which name counts as free is decided by
            /// FindFirstFreeFile.
            /// </summary>
            public string ZnajdzPlik(string sWaluta)
            {
                string sFileName_ = "";
                string sCurrFile = sFileName + DateTime.Now.ToString("yyyy_MM_dd_");

                if (sWaluta == "PLN")
                    sFileName_ = FileOperator.FindFirstFreeFile(sKatalog + "\\" + sCurrFile, sFileExtPLN);
                else
                    sFileName_ = FileOperator.FindFirstFreeFile(sKatalog + "\\" + sCurrFile, sFileExtWAL);

                return sFileName_;
            }

            #region Metody wydruku PLN

            /// <summary>
            /// Builds the PLN transfer file: one comma-separated line per batch row, ending in
            /// \r\n, with text fields in double quotes, returned as a one-element array. An empty
            /// batch gives an empty string.
            /// </summary>
            public string[] DajDanePlikuPLN(ref SqlConnection cnn)
            {
                string rStr = "";
                string ApostroF = "\"";

                SqlDataAdapter da = new SqlDataAdapter();
                BankOperator.UstawZapytanieDa(ref da, lIdPaczki);

                da.SelectCommand.Connection = cnn;
                DataSet ds = new DataSet();
                da.Fill(ds);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Spaces are removed from the counterparty account before it is written and
                    // before a bank code is taken from it.
                    string Account = Convert.ToString(dr["KontoKontrahent"]).Replace(" ", "");

                    rStr += "110,";
                    DateTime dt = Convert.ToDateTime(dr["Termin"]);
                    rStr += dt.ToString("yyyyMMdd") + ",";
                    // The amount is written in hundredths, e.g. 12.34 becomes 1234, rounded to
                    // whole hundredths.
                    double d = Math.Round(Convert.ToDouble(dr["Kwota"]) * 100);
                    rStr += Convert.ToString(d) + ",";
                    // Two empty fields follow the amount, and another follows the counterparty
                    // account, so the later fields keep fixed positions.
                    rStr += ",";
                    rStr += ",";
                    rStr += ApostroF + Convert.ToString(dr["KontoFirma"]) + ApostroF + ",";
                    rStr += ApostroF + Account + ApostroF + ",,";
                    // Kontrahent1 and Kontrahent2 are joined with no separator and the rest with
                    // |, all inside one quoted field.
                    rStr += ApostroF + Convert.ToString(dr["Kontrahent1"]);
                    rStr += Convert.ToString(dr["Kontrahent2"]) + "|";
                    rStr += Convert.ToString(dr["Kontrahent3"]) + "|";
                    rStr += Convert.ToString(dr["Kontrahent4"]) + ApostroF + ",";
                    rStr += ",";
                    // For accounts longer than 10 characters, the 8 characters from index 2 are
                    // written, e.g. 12 followed by 12345678 and further digits gives 12345678.
                    // Shorter accounts are written whole.
                    if (Account.Length > 10)
                        rStr += Account.Substring(2, 8) + ",";
                    else
                        rStr += Account + ",";
                    rStr += ApostroF + Convert.ToString(dr["Szczegol1"]) + "|";
                    if (Convert.ToString(dr["Szczegol2"]).Trim() == "")
                    {
                        rStr += ".|";
                    }
                    else
                    {
                        rStr += Convert.ToString(dr["Szczegol2"]) + "|";
                    }
                    if (Convert.ToString(dr["Szczegol3"]).Trim() == "")
                    {
                        rStr += ".|";
                    }
                    else
                    {
                        rStr += Convert.ToString(dr["Szczegol3"]) + "|";
                    }
                    // This is the same xxx<Id>xxx reference that PobierzDaneWyciagu reads back
                    // into IdPozycji.
                    if (Convert.ToString(dr["xxx"]) == "0")
                        rStr += Convert.ToString(dr["Szczegol4"]) + "xxx" + Convert.ToString(dr["Id"]) + "xxx" + ApostroF;
                    else
                        rStr += Convert.ToString(dr["Szczegol4"]) + ApostroF;
                    rStr += "\r\n";
                }

                ds.Dispose();
                da.Dispose();
                return new string[] { rStr };
            }

            #endregion  Metody wydruku PLN

            #region Metody wydruku walutowego

            /// <summary>
            /// Builds the foreign-currency file: a header from the first row with the total and
            /// count, then a tagged block per row, all in one string. The file name in :07: uses
            /// this class's MS prefix and directory.
            /// </summary>
            public string[] DajDanePlikuWAL(ref SqlConnection cnn)
            {
                string rStr = "";
                int ItemCounter = 0;
                string ApplicationNewLine = "\r\n";
                bool FirstRun = true;
                double dTotalSum = 0;
                int iTotalCnt = 0;

                string sFilePath = "";
                sFilePath = ZnajdzPlik("USD");
                // The name comes from a fresh ZnajdzPlik call with a non-PLN currency, cut at the
                // MS plus date prefix, so it carries the int extension.
                int pol = sFilePath.IndexOf(sFileName + DateTime.Now.ToString("yyyy_MM_dd_"));
                sFilePath = sFilePath.Substring(pol);

                SqlDataAdapter da = new SqlDataAdapter();
                BankOperator.UstawZapytanieDa(ref da, lIdPaczki);

                da.SelectCommand.Connection = cnn;
                DataSet ds = new DataSet();
                da.Fill(ds);

                // Totals for the :02: and :03: header lines are computed over all rows before the
                // header is written.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    iTotalCnt++;
                    dTotalSum += Convert.ToDouble(dr["Kwota"]);
                }

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ItemCounter++;
                    string koszt = "";
                    // For each row, the cost starts as the mapped bank system's KosztPrzelewu and
                    // is replaced by the position's own non-empty KosztPrzelewu. Each lookup opens
                    // its own connection.
                    SqlConnection cnn_ = new SqlConnection(WelvaNex.CurrCnnStr);
                    SqlCommand cmd_ = new SqlCommand("select w.KosztPrzelewu from tbl_WybraneSystemy w inner join tbl_mapowanieKont m on w.id = m.idSystem  where m.id = @id", cnn_);
                    cmd_.Parameters.AddWithValue("@id", dr["IdSystemBankowy"]);
                    #region MyRegion

                    try
                    {
                        cnn_.Open();
                        koszt = Convert.ToString(cmd_.ExecuteScalar());
                    }
                    catch
                    {
                        MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!");
                    }
                    finally
                    {
                        cnn_.Close();
                        cnn_.Dispose();
                        cmd_.Dispose();
                    }
                    #endregion
                    da = new SqlDataAdapter("Select * from tbl_Pozycje", WelvaNex.CurrCnnStr);
                    try
                    {
                        cnn_ = new SqlConnection(WelvaNex.CurrCnnStr);
                        cmd_ = new SqlCommand("select KosztPrzelewu from tbl_Pozycje w where w.id = @id", cnn_);
                        cmd_.Parameters.AddWithValue("@id", dr["Id"]);
                        try
                        {
                            cnn_.Open();
                            // A DBNull cost converts to an empty string, so a position without its
                            // own cost keeps the system cost.
                            if (cmd_.ExecuteScalar() != null)
                            {
                                if (cmd_.ExecuteScalar().ToString() != "")
                                {
                                    koszt = Convert.ToString(cmd_.ExecuteScalar());
                                }
                            }
                        }
                        catch
                        {
                        }
                        finally
                        {
                            cnn_.Close();
                            cnn_.Dispose();
                            cmd_.Dispose();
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



                    string account = Convert.ToString(dr["KontoKontrahent"]);
                    if (FirstRun == true)
                    {
                        //file header:
                        FirstRun = false;
                        // The header fields are :01: today's date, :02: the total with a dot
                        // decimal, :03: the row count, :04: the bank code, :05: four company lines
                        // and :07: the file name.
                        rStr += ApplicationNewLine + ":01:" + DateTime.Now.ToString("yyyyMMdd");
                        rStr += ApplicationNewLine + ":02:" + Convert.ToString(dTotalSum).Replace(",", ".");
                        rStr += ApplicationNewLine + ":03:" + Convert.ToString(iTotalCnt);
                        string sbic = "";
                        // The bank code is SWIFTFirma, otherwise the 8 characters from index 2 of
                        // KontoFirma, otherwise the fixed filler.
                        if (Convert.ToString(dr["SWIFTFirma"]) == "")
                            sbic = MySubstring(Convert.ToString(dr["KontoFirma"]), 2, 8);
                        else
                            sbic = Convert.ToString(dr["SWIFTFirma"]);
                        if (sbic == "")
                            sbic = "xxxxxxxxxxx";
                        rStr += ApplicationNewLine + ":04:" + sbic;
                        rStr += ApplicationNewLine + ":05:" + conwert26(Convert.ToString(dr["Firma1"]));
                        rStr += ApplicationNewLine + conwert26(Convert.ToString(dr["Firma2"]));
                        rStr += ApplicationNewLine + conwert26(Convert.ToString(dr["Firma3"]));
                        rStr += ApplicationNewLine + conwert26(Convert.ToString(dr["Firma4"]));
                        rStr += ApplicationNewLine + ":07:" + conwert26(sFilePath).ToUpper() + "\n";
                    }

                    //wpisujemy pozycje 
                    rStr += ApplicationNewLine + ":20:" + DateTime.Now.ToString("yyyyMMdd") + "00000000";
                    //:32A:991111USD12345,00
                    DateTime dt = Convert.ToDateTime(dr["Termin"]);
                    // :32A: joins the yyMMdd due date, the upper-case currency and the amount text
                    // with no separators.
                    rStr += ApplicationNewLine + ":32A:" + dt.ToString("yyMMdd");
                    rStr += Convert.ToString(dr["Waluta"]).ToUpper();
                    rStr += Convert.ToString(dr["Kwota"]).Replace(",", ".");
                    //:50:
                    rStr += ApplicationNewLine + ":50:" + Convert.ToString(dr["Firma1"]);
                    rStr += ApplicationNewLine + Convert.ToString(dr["Firma2"]);
                    rStr += ApplicationNewLine + Convert.ToString(dr["Firma3"]);
                    rStr += ApplicationNewLine + Convert.ToString(dr["Firma4"]);
                    //:52A:
                    rStr += ApplicationNewLine + ":52A:/A/" + Convert.ToString(dr["KontoFirma"]);
                    // The ordering party's SWIFT code is written even when empty. An empty
                    // beneficiary SWIFT code instead gets a :57A: line of spaces only.
                    rStr += ApplicationNewLine + Convert.ToString(dr["SWIFTFirma"]);
                    //:57A:
                    if (Convert.ToString(dr["SWIFTKontrahent"]) == "")
                        rStr += ApplicationNewLine + ":57A:           ";
                    else
                        rStr += ApplicationNewLine + ":57A:" + Convert.ToString(dr["SWIFTKontrahent"]);
                    //:59:
                    rStr += ApplicationNewLine + ":59:" + account;
                    // The beneficiary account in :59: is written as stored, spaces included,
                    // unlike in the PLN file.
                    rStr += ApplicationNewLine + conwert26(Convert.ToString(dr["Kontrahent1"])).ToUpper();
                    rStr += ApplicationNewLine + conwert26(Convert.ToString(dr["Kontrahent2"])).ToUpper();
                    rStr += ApplicationNewLine + conwert26(Convert.ToString(dr["Kontrahent3"])).ToUpper();
                    rStr += ApplicationNewLine + conwert26(Convert.ToString(dr["Kontrahent4"])).ToUpper();
                    //:70:
                    rStr += ApplicationNewLine + ":70:" + conwert26(Convert.ToString(dr["Szczegol1"])).ToUpper();
                    rStr += ApplicationNewLine + conwert26(Convert.ToString(dr["Szczegol2"])).ToUpper();
                    rStr += ApplicationNewLine + conwert26(Convert.ToString(dr["Szczegol3"])).ToUpper();
                    // The xxx<Id>xxx reference lets the statement import map a booked entry back
                    // to this position.
                    if (Convert.ToString(dr["xxx"]) == "0")
                        rStr += ApplicationNewLine + conwert26(Convert.ToString(dr["Szczegol4"])).ToUpper() + "xxx" + Convert.ToString(dr["Id"]) + "xxx";
                    else
                        rStr += ApplicationNewLine + conwert26(Convert.ToString(dr["Szczegol4"])).ToUpper();
                    //:71A:
                    rStr += ApplicationNewLine + ":71A:" + koszt;
                }

                ds.Dispose();
                da.Dispose();
                // Returns the whole file as a single array element.
                return new string[] { rStr };
            }
            #endregion  Metody wydruku walutowego
            #endregion Metody wydruku

        }
        #endregion Mitsubishi

        #region Multicash852
        internal partial class Multicash852
        {
            #region Pola i zmienne

            /// <summary>
            /// Name prefix for this format's files, used together with the pli and int extensions.
            /// </summary>
            const string sFileName = "MC";
            const string sFileExtPLN = "pli";
            const string sFileExtWAL = "int";

            string sKatalog = "";
            string sWaluta = "";
            long lIdPaczki = 0;

            string
                sPlik = ""
                ;
            #endregion Pola i zmienne

            #region Konstruktory

            /// <summary>
            /// Export constructor storing the directory, currency and batch id; sPlik stays empty.
            /// </summary>
            public Multicash852(string Katalog, string Waluta, long IdPaczki)
            {
                sKatalog = Katalog;
                sWaluta = Waluta;
                lIdPaczki = IdPaczki;
            }

            /// <summary>
            /// Import constructor storing the statement path; the other fields keep their defaults.
            /// </summary>
            public Multicash852(string splik)
            {
                sPlik = splik;
            }

            #endregion Konstruktory
        }
        #endregion Multicash852
    }
}
