/*
 * Imports an MT940-style bank statement file, made of tagged lines such as :25:, :60F:, :61:, :86:
 * and :62F:, into the database. PobierzDaneWyciagu reads the whole file from sPlik and splits it
 * into lines. It then walks them once, keeping the current account, statement number, date and
 * currency plus the operation being built, and inserts one row per operation into the session temp
 * table #sm. An operation starts at a :61: line and is written after its :86: description is
 * parsed; without a description it is written at the next :61: or at end of file. Afterwards it
 * reports per-currency counts through the delegate, runs sp_KONWERTUJ_POZYCJE_WYCIAGOW and drops
 * #sm, all on the one connection.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.IO;

namespace TalveTec
{
    partial class BankOperator
    {
       internal partial class CitiHandlowy
        {

            /// <summary>
            /// Parameter use: del is invoked by reflection with a message string and an int code.
            /// iStatus is tested for bits 32768 (bEnter) and 262144 (bExport) and is also passed to
            /// the stored procedure. eKod set to CP852 runs each raw line through conwertZ852.
            /// idSystemu is copied into every inserted row. The return value is 0 on success, 1
            /// after a caught exception and 2 when the file path does not exist.
            /// </summary>
            public int PobierzDaneWyciagu(Delegate del
                                            , int iStatus
                                            , E_Kodowanie eKod
                                            , int idSystemu)
            {
                // Stays 0 unless the catch block sets it to 1; the missing-file case returns 2
                // directly without touching it.
                int retval = 0;
                // Counters of completed operations by currency (PLN versus anything else),
                // reported through del at the end. They grow even when brakKwoty or an empty wart
                // stops the insert, so they count parsed operations, not inserted rows.
                int ilpl = 0;
                int ilcur = 0;


                // When true, any pending or just-built operation is not inserted. It is set by a
                // :64: line or by an amount that trims to nothing, and cleared at each new :61:
                // line.
                bool brakKwoty = false;
                // True while a :61: operation has been parsed but not yet written. The :86: branch
                // clears it before writing the combined row; a following :61: or the end of the
                // file writes the pending row instead.
                bool fTekst = false;
                // Highest #sm id already stamped by a closing balance; 0 means no rows have been
                // stamped yet.
                int idPoz = 0;
                bool bEnter = false;
                bool bExport = false;

                // Checked before the connection is created, so a missing file returns 2 without
                // any database work and without calling del.
                if (!FileOperator.CzySciezkaIstnieje(sPlik))
                    return 2;//Brak pliku

                // Every command below must run on this single connection, because #sm is a local
                // temp table and SQL Server keeps it only for the session that created it.
                SqlConnection myConn = new SqlConnection(WelvaNex.CurrCnnStr);

                // The SQL text from HashSMCreate is executed first; after that the method inserts
                // into, updates, and finally drops #sm.
                string sql = HashSMCreate();

                // Starts as null so the finally block can tell whether a command was ever created.
                SqlCommand myCommand = null;
                try
                {
                    myConn.Open();

                    myCommand = new SqlCommand(sql, myConn);
                    // The timeout is given in seconds, so the setup SQL may run for up to 6000
                    // seconds.
                    myCommand.CommandTimeout = 6000;
                    myCommand.ExecuteNonQuery();

                    // Active account mappings are loaded once into the "Konta" table and searched
                    // in memory for every :86: description, rather than queried per row.
                    SqlDataAdapter fch = new SqlDataAdapter("select * from tbl_MapowanieKont where akt = 1", myConn);
                    DataSet ds = new DataSet();
                    fch.Fill(ds, "Konta");

                    // Only these two bits of iStatus change parsing here: bEnter joins :86:
                    // continuation lines with "<ENTER>", and bExport takes dates from :61: lines
                    // and skips the closing-balance DataWyc update.
                    bEnter = (iStatus & 32768) > 0;
                    bExport = (iStatus & 262144) > 0;

                    // The placeholder text is never executed: every later use sets CommandText
                    // and, for inserts, re-adds the parameters before calling Execute.
                    myCommand = new SqlCommand("", myConn);
                    myCommand.CommandText = sql;
                    myCommand.CommandTimeout = 6000;

                    // Position number taken from an "xxx...xxx" marker in the description; it is
                    // stored as IdPozycji and reset to 0 for every operation.
                    int nrPoz = 0;

                    // Encoding.Default is the system ANSI code page on .NET Framework; CP852 files
                    // are converted line by line afterwards by conwertZ852.
                    TextReader t = new StreamReader(sPlik, Encoding.Default);
                    string linia = "";
                    string waluta = "PLN";
                    string opis = "";
                    string nrkons = "";
                    string wart = "";
                    string data = "";
                    string pobrano = "";
                    string odbiorca = "";
                    string konto = "";
                    string opBank = "";
                    // Set once an opening balance (:60: or :60F:) has been read. From then on :61:
                    // lines stop overwriting data, so rows keep the statement date instead of each
                    // operation's own date.
                    bool fKr = false;
                    string linia2 = "";
                    int nrlini = 0;
                    // The whole file is read first and joined with "\n" so the tag loop can look
                    // ahead and back across lines by index.
                    while ((linia = t.ReadLine()) != null)
                    {
                        nrlini++;
                        if (eKod == E_Kodowanie.CP852)
                            linia = conwertZ852(linia);

                        // Each line is prefixed with "\n", so linia2 starts with a separator that
                        // the block below removes.
                        linia2 = linia2 + "\n" + linia;
                    }
                    // Files whose joined text is two characters or shorter skip this cleanup and
                    // keep the leading separator.
                    if (linia2.Length > 2)
                    {
                        linia2 = MySubstring(linia2, 1);
                        // Removes every U+0001 control character and every carriage return, so
                        // CRLF files split into the same lines as LF files.
                        linia2 = linia2.Replace("" + (Convert.ToChar(1)), "");
                        linia2 = linia2.Replace("\r", "");
                    }

                    // After the leading separator is dropped, index 0 holds the file's first line,
                    // and the loop starts at 1, so that line is never scanned for tags.
                    string[] linie = linia2.Split("\n".ToCharArray());
                    // The loop body moves i forward itself while consuming :61: and :86:
                    // continuation lines, and steps it back by one before leaving, because the for
                    // statement adds one again.
                    for (int i = 1; i < linie.Length; i++)
                    {
                        // Lines under five characters get five spaces appended so the four- and
                        // five-character tag prefix checks below always have text to compare.
                        if (linie[i].Length < 5)
                            linie[i] = linie[i] + "     ";
                        // Company account: the tag, slashes and apostrophes are removed, so
                        // ":25:/12345678" gives "12345678". With the apostrophes gone, the value
                        // also cannot end the quoted literal in the Konta filter built later.
                        if (MySubstring(linie[i], 0, 4) == ":25:")
                        {
                            nrkons = linie[i].Replace(":25:", "");
                            nrkons = nrkons.Replace("/", "");
                            nrkons = nrkons.Replace("'", "");
                        }

                        // Statement number: the part before the first "/" with leading zeros
                        // removed, so ":28C:00012/001" gives "12". An all-zero number becomes "",
                        // which the insert later stores as "0".
                        if (MySubstring(linie[i], 0, 4) == ":28:")
                        {
                            string[] id = linie[i].Replace(":28:", "").Split("/".ToCharArray());
                            pobrano = id[0].TrimStart("0".ToCharArray());
                        }
                        if (MySubstring(linie[i], 0, 5) == ":28C:")
                        {
                            string[] id = linie[i].Replace(":28C:", "").Split("/".ToCharArray());
                            pobrano = id[0].TrimStart("0".ToCharArray());
                        }
                        // Text after :63: is kept in opBank and written as Dodatkowe for the
                        // following rows until another marker replaces it.
                        if (MySubstring(linie[i], 0, 4) == ":63:")
                        {
                            opBank = MySubstring(linie[i], 4);
                        }

                        // Opening balance in the ":60:" form: the date comes from offsets 5, 7 and
                        // 9 and the currency from offset 11, so ":60:C230115PLN" gives data
                        // "2023-01-15" and waluta "PLN".
                        if (MySubstring(linie[i], 0, 4) == ":60:")
                        {//stan konta początkowy
                            fKr = true;
                            if (MySubstring(linie[i], 5, 3) != "201")
                                data = "20" + MySubstring(linie[i], 5, 2) + "-" + MySubstring(linie[i], 7, 2) + "-" + MySubstring(linie[i], 9, 2);
                            else//Rok w wyciągu może się pojawić jako 201
                                data = "20" + MySubstring(linie[i], 5, 2) + "-" + MySubstring(linie[i], 7, 2) + "-" + MySubstring(linie[i], 9, 2);

                            waluta = MySubstring(linie[i], 11, 3);
                        }
                        // Opening balance in the ":60F:" form. Apostrophes are removed before
                        // every offset is read, so a quoted line parses the same as an unquoted
                        // one.
                        if (MySubstring(linie[i], 0, 5) == ":60F:")
                        {//stan konta końcowy lub początkowy
                            fKr = true;
                            // A "-" among the seven characters from offset 5 means the date is
                            // already written out: ":60F:C2023-01-15PLN" gives data "2023-01-15"
                            // (ten characters from 6) and waluta "PLN" (from 16).
                            if (linie[i].Replace("'", "").IndexOf("-", 5, 7) > 0)
                            {
                                data = MySubstring(linie[i].Replace("'", ""), 6, 10);
                                waluta = MySubstring(linie[i].Replace("'", ""), 16, 3);
                            }
                            else//Rok w wyciągu może się pojawić jako 201
                            {
                                // Compact form: ":60F:C230115PLN1000,00" gives data "2023-01-15"
                                // from offsets 6, 8 and 10 and, after this block, waluta "PLN"
                                // from offset 12.
                                if (MySubstring(linie[i].Replace("'", ""), 5, 1) != "F")
                                {
                                    if (MySubstring(linie[i].Replace("'", ""), 5, 1) == "C" || MySubstring(linie[i].Replace("'", ""), 5, 1) == "D")
                                        data = "20" + MySubstring(linie[i].Replace("'", ""), 6, 2) + "-" + MySubstring(linie[i].Replace("'", ""), 8, 2) + "-" + MySubstring(linie[i].Replace("'", ""), 10, 2);
                                    else
                                        data = "20" + MySubstring(linie[i].Replace("'", ""), 6, 2) + "-" + MySubstring(linie[i].Replace("'", ""), 8, 2) + "-" + MySubstring(linie[i].Replace("'", ""), 10, 2);
                                }
                                else
                                    data = "20" + MySubstring(linie[i].Replace("'", ""), 6, 2) + "-" + MySubstring(linie[i].Replace("'", ""), 8, 2) + "-" + MySubstring(linie[i].Replace("'", ""), 10, 2);
                                waluta = MySubstring(linie[i].Replace("'", ""), 12, 3);
                            }
                        }

                        // Closing balance: ":62F:C230131PLN..." gives data "2023-01-31" from
                        // offsets 6, 8 and 10. When offsets 6–8 are not "201" and offset 5 is "F",
                        // data keeps its earlier value.
                        if (MySubstring(linie[i], 0, 5) == ":62F:")
                        {//stan konta końcowy 
                            if (MySubstring(linie[i], 6, 3) != "201")
                            {
                                if (MySubstring(linie[i].Replace("'", ""), 5, 1) != "F")
                                    data = "20" + MySubstring(linie[i], 6, 2) + "-" + MySubstring(linie[i], 8, 2) + "-" + MySubstring(linie[i], 10, 2);
                            }
                            else//Rok w wyciągu może się pojawić jako 201
                                data = "20" + MySubstring(linie[i], 6, 2) + "-" + MySubstring(linie[i], 8, 2) + "-" + MySubstring(linie[i], 10, 2);

                            // At each closing balance, every row inserted for this statement since
                            // the previous closing balance gets its DataWyc set to the closing
                            // date. idPoz holds the highest #sm id at the previous closing balance,
                            // and it is compared against the #sm id.
                            if (!bExport)
                            {
                                sql = "update #sm set DataWyc = @DataWyc where id > " + idPoz.ToString();
                                myCommand.CommandText = sql;
                                myCommand.Parameters.Clear();
                                myCommand.Parameters.AddWithValue("@DataWyc", data);
                                myCommand.ExecuteNonQuery();
                                // The next statement block starts after the rows inserted so far,
                                // so its own closing balance only updates its own rows.
                                myCommand.CommandText = "select isnull(max(id), 0) from #sm";
                                idPoz = Convert.ToInt32(myCommand.ExecuteScalar());
                            }
                        }

                        // A :64: line blocks the insert of an operation still pending at that
                        // point, until the next :61: clears brakKwoty again.
                        if (MySubstring(linie[i], 0, 4) == ":64:")
                        {//Valuty
                            brakKwoty = true;
                        }

                    #region 1 column     

                        // A while rather than an if: when the lines after one operation lead
                        // straight to another :61:, the loop handles it without returning to the
                        // tag checks above. When they lead to a :86: line, it drops out to the
                        // description branch below.
                        while (MySubstring(linie[i], 0, 4) == ":61:")
                        {
                            // Holds the date in force before this :61: line changes it, so a
                            // previous operation left pending without a :86: line is written with
                            // its own date and not this one's.
                            string dataPoprz = data;
                            // In export mode each :61: line's own date, at offsets 4, 6 and 8,
                            // becomes data: ":61:230115..." gives "2023-01-15".
                            if (bExport)
                            {//Data waluty jest podana jako data transakcji
                                if (MySubstring(linie[i], 4, 3) != "201")
                                    data = "20" + MySubstring(linie[i], 4, 2) + "-" + MySubstring(linie[i], 6, 2) + "-" + MySubstring(linie[i], 8, 2);
                                else
                                    data = "20" + MySubstring(linie[i], 4, 2) + "-" + MySubstring(linie[i], 6, 2) + "-" + MySubstring(linie[i], 8, 2);
                            }

                            // A pending operation here had no :86: description, so it is written
                            // now with the amount, texts and position number left from its own
                            // :61: line.
                            if (fTekst)
                            {//zapis do tabli tymczasowej
                                // "set dateformat ymd" makes SQL Server read the DataWyc strings
                                // such as "2023-01-15" as year-month-day, whatever the session's
                                // language setting.
                                sql = "set nocount on set dateformat ymd " +
                                                    "insert into #sm " +
                                                    "(IdSystemu, Kwota," +
                                                    "Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy,Dodatkowe) " +
                                                    "values (@IdSystemu,@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta,@IdPozycji,@DataWyc,@NrWyc,@KontoFirmy,@Dodatkowe)";

                                myCommand.CommandText = sql;
                                myCommand.Parameters.Clear();
                                myCommand.Parameters.AddWithValue("@IdSystemu", idSystemu);
                                myCommand.Parameters.AddWithValue("@Kwota", wart);
                                // Both texts are cut to at most 8000 characters before being
                                // passed as parameters.
                                myCommand.Parameters.AddWithValue("@Kontrahent", MySubstring(opis, 0, 8000));
                                myCommand.Parameters.AddWithValue("@Szczegol", MySubstring(konto, 0, 8000));
                                myCommand.Parameters.AddWithValue("@Waluta", waluta);
                                myCommand.Parameters.AddWithValue("@KontoKontrahenta", odbiorca);
                                myCommand.Parameters.AddWithValue("@IdPozycji", nrPoz);
                                myCommand.Parameters.AddWithValue("@DataWyc", dataPoprz);
                                // A statement number that is empty, including one made only of
                                // zeros, is stored as "0".
                                myCommand.Parameters.AddWithValue("@NrWyc", pobrano == "" ? "0" : pobrano);
                                myCommand.Parameters.AddWithValue("@KontoFirmy", nrkons);
                                myCommand.Parameters.AddWithValue("@Dodatkowe", opBank);

                                // Rows are skipped when brakKwoty is set or when no amount text
                                // was found.
                                if (!brakKwoty)
                                {
                                    if (wart != "")
                                        myCommand.ExecuteNonQuery();
                                }

                                if (waluta == "PLN")
                                    ilpl++;
                                else
                                    ilcur++;
                            }
                            // Without an opening balance there is no statement date, so each
                            // operation uses its own date from offsets 4, 6 and 8.
                            if (!fKr)
                            {
                                if (MySubstring(linie[i], 4, 3) != "201")
                                    data = "20" + MySubstring(linie[i], 4, 2) + "-" + MySubstring(linie[i], 6, 2) + "-" + MySubstring(linie[i], 8, 2);
                                else
                                    data = "20" + MySubstring(linie[i], 4, 2) + "-" + MySubstring(linie[i], 6, 2) + "-" + MySubstring(linie[i], 8, 2);
                            }

                            // Offset 14 holds the debit/credit mark. In znacznikDC an "N" is replaced
                            // by the first mark character, so for example "DN" becomes "DD". The
                            // branches below try each known layout in turn until one sets fFch.
                            string znacznikDC = MySubstring(linie[i], 14, 2).Replace("N", MySubstring(linie[i], 14, 1));
                            opis = "";
                            // Until a :86: line supplies a description, the Szczegol text is the
                            // line right after the :61: line, or "" when the :61: line is the
                            // file's last.
                            konto = i + 1 < linie.Length ? linie[i + 1] : "";
                            nrPoz = 0;
                            fTekst = true;
                            // These resets start a new pending operation: fTekst marks it
                            // unwritten, and brakKwoty drops any block left by a :64: line or by
                            // the previous operation's empty amount.
                            brakKwoty = false;


                            #region 1 column1.2
                            // Set by whichever layout below first recognises the amount; each
                            // later layout is tried only while it is still false.
                            bool fFch = false;

                            string znakKwoty = "";

                            // znakKwoty is the sign flag: "1" means debit, "0" means credit, and "B"
                            // means the layout has not been recognised yet.
                            if (MySubstring(znacznikDC, 0, 1) == "D")
                                znakKwoty = "1";
                            else
                                znakKwoty = "B";

                            // Layout 1, a "D" at offset 14. With a second "D" (or an "N" turned
                            // into one) the amount starts at 16, so ":61:2301150115DD1234,56NTRF"
                            // gives "1234,56". The length comma position minus 13 ends the text
                            // two characters after the comma.
                            if (znakKwoty != "B")
                            {
                                if (MySubstring(znacznikDC, 1, 1) == "D")
                                {
                                    if (linie[i].IndexOf(",", 16) == -1)
                                    {
                                        wart = MySubstring(linie[i], 16, linie[i].IndexOf(".", 16) - 13);
                                        wart = wart.Replace(".", ",");
                                    }
                                    else
                                        wart = MySubstring(linie[i], 16, linie[i].IndexOf(",", 16) - 13);
                                    wart = wart.Replace("-", "");
                                    wart = wart.Replace(".", "");
                                }
                                else
                                {
                                    // A digit or other mark at offset 15 makes the amount start
                                    // there: ":61:2301150115D1234,56NTRF" has its comma at 19, so
                                    // a length of 7 gives "1234,56". Without a comma, the text
                                    // runs to two characters after the first "." instead, and that
                                    // "." becomes ",".
                                    if (linie[i].IndexOf(",", 15) == -1)
                                    {
                                        wart = MySubstring(linie[i], 15, linie[i].IndexOf(".", 15) - 12);
                                        wart = wart.Replace(".", ",");
                                    }
                                    else
                                        wart = MySubstring(linie[i], 15, linie[i].IndexOf(",", 15) - 12);
                                    // Letters that can sit between the mark and the digits are
                                    // stripped from the amount text, along with spaces.
                                    wart = wart.Replace("R", "");
                                    wart = wart.Replace("P", "");
                                    wart = wart.Replace("F", "");
                                    wart = wart.Replace("Y", "");
                                    wart = wart.Replace("K", "");
                                    wart = wart.Replace(" ", "");
                                }
                                fFch = true;
                            }
                            // Layout 2 mirrors layout 1 for a "C" at offset 14, giving a credit
                            // (znakKwoty "0") with the same offsets and length rules.
                            if (!fFch)
                            {
                                if (MySubstring(znacznikDC, 0, 1) == "C")
                                    znakKwoty = "0";
                                else
                                    znakKwoty = "B";

                                if (znakKwoty != "B")
                                {
                                    if (MySubstring(znacznikDC, 1, 1) == "C")
                                    {
                                        if (linie[i].IndexOf(",", 16) == -1)
                                        {
                                            wart = MySubstring(linie[i], 16, linie[i].IndexOf(".", 16) - 13);
                                            wart = wart.Replace(".", ",");
                                        }
                                        else
                                            wart = MySubstring(linie[i], 16, linie[i].IndexOf(",", 16) - 13);

                                        wart = wart.Replace(".", "");
                                    }
                                    else
                                    {
                                        if (linie[i].IndexOf(",", 15) == -1)
                                        {
                                            wart = MySubstring(linie[i], 15, linie[i].IndexOf(".", 15) - 12);
                                            wart = wart.Replace(".", ",");
                                        }
                                        else
                                            wart = MySubstring(linie[i], 15, linie[i].IndexOf(",", 15) - 12);
                                        wart = wart.Replace("R", "");
                                        wart = wart.Replace("P", "");
                                        wart = wart.Replace("F", "");
                                        // Unlike the debit case, "D" is also stripped here,
                                        // together with the same letters and spaces.
                                        wart = wart.Replace("D", "");
                                        wart = wart.Replace("Y", "");
                                        wart = wart.Replace("K", "");
                                        wart = wart.Replace(" ", "");
                                    }
                                    fFch = true;
                                }
                            }
                            // Layout 3 rebuilds the mark with "N" replaced by the character at
                            // offset 15, which catches an "N" at offset 14:
                            // ":61:2301150115ND1234,56" becomes "DD" and reads "1234,56" from
                            // offset 16.
                            if (!fFch)
                            {
                                znacznikDC = MySubstring(linie[i], 14, 2).Replace("N", MySubstring(linie[i], 15, 1));
                                if (MySubstring(znacznikDC, 0, 1) == "D")
                                    znakKwoty = "1";
                                else
                                    znakKwoty = "B";
                                if (znakKwoty != "B")
                                {
                                    if (MySubstring(znacznikDC, 1, 1) == "D")
                                        wart = MySubstring(linie[i], 16, linie[i].IndexOf(",", 16) - 13);
                                    else {
                                        wart = MySubstring(linie[i], 15, linie[i].IndexOf(",", 15) - 12);
                                        wart = wart.Replace("R", "");
                                    }
                                    fFch = true;
                                }
                            }
                            // Layout 4 is the credit counterpart of layout 3, for marks such as
                            // "NC".
                            if (!fFch)
                            {
                                if (MySubstring(znacznikDC, 0, 1) == "C")
                                    znakKwoty = "0";
                                else
                                    znakKwoty = "B";
                                if (znakKwoty != "B")
                                {
                                    if (MySubstring(znacznikDC, 1, 1) == "C")
                                        wart = MySubstring(linie[i], 16, linie[i].IndexOf(",", 16) - 13);
                                    else {
                                        wart = MySubstring(linie[i], 15, linie[i].IndexOf(",", 15) - 12);
                                        wart = wart.Replace("R", "");
                                        wart = wart.Replace("Y", "");
                                        wart = wart.Replace("P", "");
                                    }
                                    fFch = true;
                                }
                            }
                            // Layout 5 is for lines without an entry date, where the mark sits at
                            // offsets 10–11 and contains an "N". ":61:230115DN12,50" gives "DD"
                            // and reads "12,50" from offset 12, with the length comma position
                            // minus 9.
                            if (!fFch)
                            {
                                znakKwoty = "B";
                                string searchStr = MySubstring(linie[i], 10, 2);
                                if (searchStr.IndexOf("N") >= 0)
                                {
                                    znacznikDC = MySubstring(linie[i], 10, 2).Replace("N", MySubstring(linie[i], 10, 1));
                                    if (MySubstring(znacznikDC, 0, 1) == "D")
                                        znakKwoty = "1";

                                    if (MySubstring(znacznikDC, 0, 1) == "C")
                                        znakKwoty = "0";

                                    if (znakKwoty != "B")
                                    {
                                        wart = MySubstring(linie[i], 12, linie[i].IndexOf(",", 12) - 9);
                                        fFch = true;
                                    }
                                }
                            }
                            // Layout 6 is a single "D" or "C" at offset 10.
                            // ":61:230115C250,00NTRF" has its comma at 14, so six characters from
                            // 11 give "250,00".
                            if (!fFch)
                            {
                                znakKwoty = "B";
                                znacznikDC = MySubstring(linie[i], 10, 1);

                                if (MySubstring(znacznikDC, 0, 1) == "D")
                                    znakKwoty = "1";

                                if (MySubstring(znacznikDC, 0, 1) == "C")
                                    znakKwoty = "0";

                                if (znakKwoty != "B")
                                {
                                    wart = MySubstring(linie[i], 11, linie[i].IndexOf(",", 12) - 8);
                                    wart = wart.Replace("R", "");
                                    wart = wart.Replace("Y", "");
                                    wart = wart.Replace("P", "");

                                    // When the fixed-length read finds nothing, KwotaDoZnaku is
                                    // applied to the whole rest of the line from offset 11.
                                    if (wart == "")
                                    {//może być bez kwoty
                                        wart = KwotaDoZnaku(MySubstring(linie[i], 11));
                                    }

                                    wart = wart.Replace(" ", "");
                                    fFch = true;
                                }
                            }
                            // Last fallback: znakKwoty always becomes "1" or "0" here, so fFch
                            // always ends true. A "-" at offset 15 means debit; anything else
                            // means credit. The date is also re-read from offset 4.
                            if (!fFch)
                            {
                                znakKwoty = "B";
                                znacznikDC = MySubstring(linie[i], 14, 2);
                                if (MySubstring(znacznikDC, 1, 1) == "-")
                                    znakKwoty = "1";
                                else znakKwoty = "0";

                                if (MySubstring(linie[i], 4, 3) != "201")
                                    data = "20" + MySubstring(linie[i], 4, 2) + "-" + MySubstring(linie[i], 6, 2) + "-" + MySubstring(linie[i], 8, 2);
                                else
                                    data = "20" + MySubstring(linie[i], 4, 2) + "-" + MySubstring(linie[i], 6, 2) + "-" + MySubstring(linie[i], 8, 2);
                                if (znakKwoty != "B")
                                {
                                    wart = MySubstring(linie[i], 16, linie[i].IndexOf(",", 12) - 13);
                                    wart = wart.Replace(" ", "");
                                    wart = wart.Replace(".", "");
                                    fFch = true;
                                }
                            }

                            // A "D" or "C" left at the start of the amount overrides the sign
                            // chosen by the layout and is removed.
                            if (MySubstring(wart, 0, 1) == "D")
                            {
                                wart = MySubstring(wart, 1);
                                znakKwoty = "1";
                            }
                            if (MySubstring(wart, 0, 1) == "C")
                            {
                                wart = MySubstring(wart, 1);
                                znakKwoty = "0";
                            }

                            wart = KwotaDoZnaku(wart);

                            // Debits get a leading "-"; "--" collapses to one, so an amount that
                            // already carried a minus does not become doubly negative.
                            if (znakKwoty == "1")
                                wart = ("-" + wart).Replace("--", "-");
                            // Decimal commas become points and leading zeros are stripped:
                            // "0001234,56" as a debit becomes "-0001234.56", while as a credit it
                            // becomes "1234.56".
                            wart = wart.Replace(",", ".");
                            wart = wart.TrimStart("0".ToCharArray());
                            // An amount that is empty after trimming, such as "000", is stored as
                            // "0" and blocks the row with brakKwoty.
                            if (wart == "")
                            {
                                wart = "0";
                                brakKwoty = true;
                            }

                            #endregion

                            // Skips the first line of the operation and every following
                            // continuation line until the next tag line or the end of the file.
                            i++;
                            while (i < linie.Length && MySubstring(linie[i], 0, 1) != ":") i++;
                            // When the next tag line is neither :61: nor :86:, or the file has
                            // ended, i steps back to the last consumed line and the loop is left.
                            // The for statement then moves on to that tag line, or stops at the
                            // end.
                            if (i == linie.Length || (MySubstring(linie[i], 0, 4) != ":61:" && MySubstring(linie[i], 0, 4) != ":86:"))
                            {
                                i--;
                                break;
                            }
                        }

                        // Description of the operation just parsed. fTekst is cleared because this
                        // branch writes the row itself at the end.
                        if (MySubstring(linie[i], 0, 4) == ":86:")
                        {//Opis operacji
                            fTekst = false;
                            // A line that is exactly ":86:020" is overwritten by a four-character
                            // placeholder, so reading from offset 4 leaves none of it in ud.
                            if (linie[i] == ":86:020")
                                linie[i] = "xxxx";
                            string ud = MySubstring(linie[i], 4);
                            i++;
                            // Continuation lines are joined until one starts with ":"; a leading
                            // ":86:" is removed first, so repeated :86: lines merge into one
                            // description.
                            while (i < linie.Length && MySubstring(linie[i].Replace(":86:", ""), 0, 1) != ":")
                            {
                                linie[i] = linie[i].Replace(":86:", "");

                                if (bEnter)
                                {
                                    ud = ud + "<ENTER>" + linie[i];
                                }
                                else
                                {
                                    ud += linie[i];
                                }

                                i++;
                            }
                            // Quotes are removed and a fixed set of characters is mapped to Polish
                            // letters before any marker search, so the extracted texts come out
                            // already converted.
                            ud = ud.Replace("'", "");
                            ud = ud.Replace("\"", "");
                            ud = ud.Replace("ŕ", "Ó");
                            ud = ud.Replace("¡", "Ą");
                            ud = ud.Replace("¤", "Ą");
                            ud = ud.Replace("¦", "Ś");
                            ud = ud.Replace("¨", "Ę");
                            ud = ud.Replace("©", "ę");
                            ud = ud.Replace("ť", "Ł");
                            ud = ud.Replace("\u0088", "ł");
                            ud = ud.Replace("\u0098", "ś");
                            ud = ud.Replace("ă", "Ń");
                            char[] cc = ud.ToCharArray();

                            // Steps back onto the last description line, because the for statement
                            // adds one before reading the next tag.
                            i--;

                            // Both texts default to the whole description. Each marker block below
                            // overwrites konto, opis or odbiorca when its marker is present, so
                            // the later blocks take precedence. Blocks testing pozycja > 0 ignore
                            // a marker at the very start of ud.
                            konto = ud;
                            opis = ud;
                            // "TYT.:" up to "TNR:" (or to the end) becomes konto, without the
                            // marker, semicolons or outer spaces.
                            int pozycja = ud.ToUpper().IndexOf("TYT.:");
                            if (pozycja > 0)
                            {
                                int pozycja2 = ud.ToUpper().IndexOf("TNR:");
                                if (pozycja2 > pozycja)
                                    konto = MySubstring(ud, pozycja, pozycja2 - pozycja);
                                else
                                    konto = MySubstring(ud, pozycja);

                                konto = konto.Replace("TYT.:", "");
                                konto = konto.Replace(";", "").Trim();
                            }

                            // "/REMI/" up to the next "//" becomes konto. The ?25–?27 markers are
                            // also removed from ud itself, which shifts every position found by
                            // the blocks below.
                            pozycja = ud.ToUpper().IndexOf("/REMI/");
                            if (pozycja > 0)
                            {
                                int pozycja2 = ud.ToUpper().IndexOf("//", pozycja);
                                if (pozycja2 > pozycja)
                                    konto = MySubstring(ud, pozycja, pozycja2 - pozycja);
                                else
                                    konto = MySubstring(ud, pozycja);

                                konto = konto.Replace("/REMI/", "");
                                konto = konto.Replace("?25", "");
                                konto = konto.Replace("?26", "");
                                konto = konto.Replace("?27", "");
                                konto = konto.Replace("//", "").Trim();

                                ud = ud.Replace("?25", "");
                                ud = ud.Replace("?26", "");
                                ud = ud.Replace("?27", "");
                            }

                            // "/PY/" up to "/OB/" (or to the end) becomes konto without either
                            // marker.
                            pozycja = ud.ToUpper().IndexOf("/PY/");
                            if (pozycja > 0)
                            {
                                int pozycja2 = ud.ToUpper().IndexOf("/OB/", pozycja);
                                if (pozycja2 > pozycja)
                                    konto = MySubstring(ud, pozycja, pozycja2 - pozycja);
                                else
                                    konto = MySubstring(ud, pozycja);
                                konto = konto.Replace("/PY/", "");
                                konto = konto.Replace("/OB/", "").Trim();
                            }
                            // The whole rest of ud from "TYTUŁEM.:" becomes konto, marker
                            // included.
                            pozycja = ud.ToUpper().IndexOf("TYTUŁEM.:");
                            if (pozycja > 0)
                                konto = MySubstring(ud, pozycja);

                            // Each separator style has its own "63" marker; the text after it, to
                            // the end of ud, replaces opBank, and later styles override earlier
                            // ones.
                            pozycja = ud.ToUpper().IndexOf("^63");
                            if (pozycja > 0)
                            {
                                opBank = MySubstring(ud, pozycja + 3);
                            }

                            // Caret-style title: the text between "^20" and "^32" becomes konto
                            // with the ^20–^25 markers and any leftover "^" removed.
                            pozycja = ud.ToUpper().IndexOf("^20");
                            if (pozycja > 0)
                            {
                                int pozycja1 = ud.ToUpper().IndexOf("^20");
                                int pozycja2 = ud.ToUpper().IndexOf("^32");

                                if (pozycja2 > pozycja1)
                                    konto = MySubstring(ud, pozycja1 + 3, pozycja2 - pozycja1 - 3);
                                else
                                    konto = MySubstring(ud, pozycja1 + 3);

                                konto = konto.Replace("^20", "");
                                konto = konto.Replace("^21", "");
                                konto = konto.Replace("^22", "");
                                konto = konto.Replace("^23", "");
                                konto = konto.Replace("^24", "");
                                konto = konto.Replace("^25", "");
                                konto = konto.Replace("^", "");
                            }

                            pozycja = ud.ToUpper().IndexOf("~63");
                            if (pozycja > 0)
                            {
                                opBank = MySubstring(ud, pozycja + 3);
                            }

                            // Tilde-style title, ending at the first of ~28, ~29, ~30, ~31 or ~32
                            // found. For "020~20Faktura~21 123~32Firma", ~32 sits at 20, so 14
                            // characters from 6 give "Faktura~21 123", which becomes "Faktura
                            // 123".
                            pozycja = ud.ToUpper().IndexOf("~20");
                            if (pozycja > 0)
                            {
                                int pozycja1 = ud.ToUpper().IndexOf("~20");
                                int pozycja2 = ud.ToUpper().IndexOf("~28");
                                if (pozycja2 == -1)
                                    pozycja2 = ud.ToUpper().IndexOf("~29");
                                if (pozycja2 == -1)
                                    pozycja2 = ud.ToUpper().IndexOf("~30");
                                if (pozycja2 == -1)
                                    pozycja2 = ud.ToUpper().IndexOf("~31");
                                if (pozycja2 == -1)
                                    pozycja2 = ud.ToUpper().IndexOf("~32");

                                if (pozycja2 > pozycja1)
                                    konto = MySubstring(ud, pozycja1 + 3, pozycja2 - pozycja1 - 3);
                                else
                                    konto = MySubstring(ud, pozycja1 + 3);
                                konto = konto.Replace("~20", "");
                                konto = konto.Replace("~21", "");
                                konto = konto.Replace("~22", "");
                                konto = konto.Replace("~23", "");
                                konto = konto.Replace("~24", "");
                                konto = konto.Replace("~25", "");
                                konto = konto.Replace("~", "");
                            }

                            pozycja = ud.ToUpper().IndexOf("?63");
                            if (pozycja > 0)
                            {
                                opBank = MySubstring(ud, pozycja + 3);
                            }

                            // Question-mark style: the title starts at ?20, else ?24, else ?26,
                            // and ends at ?29, else ?30; all ?26–?29 markers and any leftover "?"
                            // are removed.
                            pozycja = ud.ToUpper().IndexOf("?20");
                            if (pozycja == -1)
                            {
                                pozycja = ud.ToUpper().IndexOf("?24");
                            }
                            if (pozycja == -1)
                            {
                                pozycja = ud.ToUpper().IndexOf("?26");
                            }
                            if (pozycja > 0)
                            {
                                int pozycja1 = pozycja;
                                int pozycja2 = ud.ToUpper().IndexOf("?29");
                                if (pozycja2 == -1)
                                    pozycja2 = ud.ToUpper().IndexOf("?30");

                                if (pozycja2 > pozycja1)
                                    konto = MySubstring(ud, pozycja1 + 3, pozycja2 - pozycja1 - 3);
                                else
                                    konto = MySubstring(ud, pozycja1 + 3);
                                konto = konto.Replace("?26", "");
                                konto = konto.Replace("?27", "");
                                konto = konto.Replace("?28", "");
                                konto = konto.Replace("?29", "");
                                konto = konto.Replace("?", "");
                            }

                            pozycja = ud.ToUpper().IndexOf(">63");
                            if (pozycja > 0)
                            {
                                opBank = MySubstring(ud, pozycja + 3);
                            }

                            // This block accepts ">20" even at the start of ud. Its end is ">30",
                            // and if that is missing or at index 0, ">31".
                            pozycja = ud.ToUpper().IndexOf(">20");
                            if (pozycja >= 0)
                            {
                                int pozycja1 = ud.ToUpper().IndexOf(">20");
                                int pozycja2 = ud.ToUpper().IndexOf(">30");
                                if (pozycja2 < 1)
                                    pozycja2 = ud.ToUpper().IndexOf(">31");

                                if (pozycja2 > pozycja1)
                                    konto = MySubstring(ud, pozycja1 + 3, pozycja2 - pozycja1 - 3);
                                else
                                    konto = MySubstring(ud, pozycja1 + 3);
                                konto = konto.Replace(">20", "");
                                konto = konto.Replace(">21", "");
                                konto = konto.Replace(">22", "");
                                konto = konto.Replace(">23", "");
                                konto = konto.Replace(">24", "");
                                konto = konto.Replace(">25", "");
                                konto = konto.Replace(">", "");
                            }


                            pozycja = ud.ToUpper().IndexOf("<63");
                            if (pozycja > 0)
                            {
                                opBank = MySubstring(ud, pozycja + 3);
                            }

                            // Angle-bracket style: "<20" up to "<27", or up to "<30" when "<27"
                            // does not follow it, with <20–<26 and leftover "<" removed.
                            pozycja = ud.ToUpper().IndexOf("<20");
                            if (pozycja > 0)
                            {
                                int pozycja1 = ud.ToUpper().IndexOf("<20");
                                int pozycja2 = ud.ToUpper().IndexOf("<27");
                                if (pozycja2 > pozycja1)
                                    konto = MySubstring(ud, pozycja1 + 3, pozycja2 - pozycja1 - 3);
                                else
                                {
                                    pozycja2 = ud.ToUpper().IndexOf("<30");
                                    if (pozycja2 > pozycja1)
                                        konto = MySubstring(ud, pozycja1 + 3, pozycja2 - pozycja1 - 3);
                                    else
                                        konto = MySubstring(ud, pozycja1 + 3);
                                }
                                konto = konto.Replace("<20", "");
                                konto = konto.Replace("<21", "");
                                konto = konto.Replace("<22", "");
                                konto = konto.Replace("<23", "");
                                konto = konto.Replace("<24", "");
                                konto = konto.Replace("<25", "");
                                konto = konto.Replace("<26", "");
                                konto = konto.Replace("<", "");
                            }




                            pozycja = ud.ToUpper().IndexOf("+63");
                            if (pozycja > 0)
                            {
                                opBank = MySubstring(ud, pozycja + 3);
                            }

                            // Plus style: "+20" up to "+30", with +20–+25 and leftover "+"
                            // removed.
                            pozycja = ud.ToUpper().IndexOf("+20");
                            if (pozycja > 0)
                            {
                                int pozycja1 = ud.ToUpper().IndexOf("+20");
                                int pozycja2 = ud.ToUpper().IndexOf("+30");
                                if (pozycja2 == -1)
                                    pozycja2 = ud.ToUpper().IndexOf("+30");

                                if (pozycja2 > pozycja1)
                                    konto = MySubstring(ud, pozycja1 + 3, pozycja2 - pozycja1 - 3);
                                else
                                    konto = MySubstring(ud, pozycja1 + 3);
                                konto = konto.Replace("+20", "");
                                konto = konto.Replace("+21", "");
                                konto = konto.Replace("+22", "");
                                konto = konto.Replace("+23", "");
                                konto = konto.Replace("+24", "");
                                konto = konto.Replace("+25", "");
                                konto = konto.Replace("+", "");

                            }

                            // Each pair of spaces becomes one in a single pass, so a run of four
                            // spaces is left as two.
                            konto = konto.Trim();
                            konto = konto.Replace("  ", " ");

                            // "OD:" or "DLA:" up to "TYT.:" gives the counterparty name in opis;
                            // DLA: is checked second and so wins when both appear.
                            pozycja = ud.ToUpper().IndexOf("OD:");
                            if (pozycja > 0)
                            {
                                int pozycja2 = ud.ToUpper().IndexOf("TYT.:");
                                if (pozycja2 > pozycja)
                                    opis = MySubstring(ud, pozycja, pozycja2 - pozycja);
                                else
                                    opis = MySubstring(ud, pozycja);
                                opis = opis.Replace("OD:", "");
                                opis = opis.Replace(";", "").Trim();
                            }

                            pozycja = ud.ToUpper().IndexOf("DLA:");
                            if (pozycja > 0)
                            {
                                int pozycja2 = ud.ToUpper().IndexOf("TYT.:");
                                if (pozycja2 > pozycja)
                                    opis = MySubstring(ud, pozycja, pozycja2 - pozycja);
                                else
                                    opis = MySubstring(ud, pozycja);
                                opis = opis.Replace("DLA:", "");
                                opis = opis.Replace(";", "").Trim();
                            }

                            // "KONTRAHENT:" up to "TNR:" replaces any name found by the OD:/DLA:
                            // blocks.
                            pozycja = ud.ToUpper().IndexOf("KONTRAHENT:");
                            if (pozycja > 0)
                            {
                                int pozycja2 = ud.ToUpper().IndexOf("TNR:");
                                if (pozycja2 > pozycja)
                                    opis = MySubstring(ud, pozycja, pozycja2 - pozycja);
                                else
                                    opis = MySubstring(ud, pozycja);

                                opis = opis.Replace("KONTRAHENT:", "");
                                opis = opis.Replace(";", "").Trim();
                            }


                            // "/NAME/" up to "/REMI/" gives the name with /ADDR/ and ?21–?26
                            // removed. These markers are also removed from ud, so the later
                            // ?-style searches see the shortened text.
                            pozycja = ud.ToUpper().IndexOf("/NAME/");
                            if (pozycja > -1)
                            {
                                int pozycja2 = ud.ToUpper().IndexOf("/REMI/", pozycja);
                                if (pozycja2 > pozycja)
                                    opis = MySubstring(ud, pozycja, pozycja2 - pozycja);
                                else
                                    opis = MySubstring(ud, pozycja);

                                opis = opis.Replace("/NAME/", "");
                                opis = opis.Replace("/ADDR/", "");

                                opis = opis.Replace("?21", "");
                                opis = opis.Replace("?22", "");
                                opis = opis.Replace("?23", "");
                                opis = opis.Replace("?24", "");
                                opis = opis.Replace("?25", "");
                                opis = opis.Replace("?26", "");

                                ud = ud.Replace("?21", "");
                                ud = ud.Replace("?22", "");
                                ud = ud.Replace("?23", "");
                                ud = ud.Replace("?24", "");
                                ud = ud.Replace("?25", "");
                                ud = ud.Replace("?26", "");
                            }
                            else
                            {
                                // Used only when there is no /NAME/: "/BENM/" or "/ORDP/" up to
                                // "//" gives the name with every "/" removed; /ORDP/ wins when
                                // both exist.
                                pozycja = ud.ToUpper().IndexOf("/BENM/");
                                if (pozycja > -1)
                                {
                                    int pozycja2 = ud.ToUpper().IndexOf("//", pozycja);
                                    if (pozycja2 > pozycja)
                                        opis = MySubstring(ud, pozycja, pozycja2 - pozycja);
                                    else
                                        opis = MySubstring(ud, pozycja);
                                    opis = opis.Replace("/BENM/", "");
                                    opis = opis.Replace("/", "").Trim();
                                }

                                pozycja = ud.ToUpper().IndexOf("/ORDP/");
                                if (pozycja > -1)
                                {
                                    int pozycja2 = ud.ToUpper().IndexOf("//", pozycja);
                                    if (pozycja2 > pozycja)
                                        opis = MySubstring(ud, pozycja, pozycja2 - pozycja);
                                    else
                                        opis = MySubstring(ud, pozycja);
                                    opis = opis.Replace("/ORDP/", "");
                                    opis = opis.Replace("/", "").Trim();
                                }
                            }

                            // "/OB/" up to "/BO/" gives the name with /OB/, /OB1/–/OB4/ and /BO/
                            // removed.
                            pozycja = ud.ToUpper().IndexOf("/OB/");
                            if (pozycja > -1)
                            {
                                int pozycja2 = ud.ToUpper().IndexOf("/BO/", pozycja);
                                if (pozycja2 > pozycja)
                                    opis = MySubstring(ud, pozycja, pozycja2 - pozycja);
                                else
                                    opis = MySubstring(ud, pozycja);
                                opis = opis.Replace("/OB/", "");
                                opis = opis.Replace("/OB1/", "");
                                opis = opis.Replace("/OB2/", "");
                                opis = opis.Replace("/OB3/", "");
                                opis = opis.Replace("/OB4/", "");
                                opis = opis.Replace("/BO/", "").Trim();
                            }

                            // The start moves 38 characters past the marker and then back until
                            // the preceding character is a space. If the last such space before
                            // that point is 30 characters after the marker, the name starts at 31.
                            // It ends at " TRE".
                            pozycja = ud.ToUpper().IndexOf("NADAWCA");
                            if (pozycja > -1)
                            {
                                pozycja += 38;
                                while (MySubstring(ud, pozycja - 1, 1) != " ")
                                {
                                    pozycja--;
                                }
                                int pozycja2 = ud.ToUpper().IndexOf(" TRE", pozycja);
                                if (pozycja2 > pozycja)
                                    opis = MySubstring(ud, pozycja, pozycja2 - pozycja);
                                else
                                    opis = MySubstring(ud, pozycja);
                                opis = opis.Replace("Nadawca", "");
                                opis = opis.Replace(" Tre", "").Trim();
                            }
                            pozycja = ud.ToUpper().IndexOf("ADRESAT");
                            if (pozycja > -1)
                            {
                                pozycja += 38;
                                while (MySubstring(ud, pozycja - 1, 1) != " ")
                                {
                                    pozycja--;
                                }
                                int pozycja2 = ud.ToUpper().IndexOf(" TRE", pozycja);
                                if (pozycja2 > pozycja)
                                    opis = MySubstring(ud, pozycja, pozycja2 - pozycja);
                                else
                                    opis = MySubstring(ud, pozycja);
                                opis = opis.Replace("Adresat", "");
                                opis = opis.Replace(" Tre", "").Trim();
                            }

                            // Caret-style name: the text after "^32", cut at "^38", with ^33–^36,
                            // ^62 and leftover "^" removed.
                            pozycja = ud.ToUpper().IndexOf("^32");
                            if (pozycja > 0)
                            {
                                opis = MySubstring(ud, pozycja + 3);

                                pozycja = opis.ToUpper().IndexOf("^38");
                                if (pozycja >= 0)
                                {
                                    opis = opis.Substring(0, pozycja);
                                }
                                opis = opis.Replace("^33", "");
                                opis = opis.Replace("^34", "");
                                opis = opis.Replace("^35", "");
                                opis = opis.Replace("^36", "");
                                opis = opis.Replace("^62", "");
                                opis = opis.Replace("^", "");
                            }

                            // Tilde-style counterparty account: from "~38" to the first of ~60,
                            // ~62 or ~63 found, else to the end.
                            pozycja = ud.ToUpper().IndexOf("~38");
                            if (pozycja >= 0)
                            {
                                int pozycja2 = ud.ToUpper().IndexOf("~60");
                                if (pozycja2 == -1)
                                    pozycja2 = ud.ToUpper().IndexOf("~62");
                                if (pozycja2 == -1)
                                    pozycja2 = ud.ToUpper().IndexOf("~63");
                                if (pozycja2 > pozycja)
                                    odbiorca = MySubstring(ud, pozycja + 3, pozycja2 - pozycja - 3);
                                else
                                {
                                    odbiorca = MySubstring(ud, pozycja + 3);
                                }

                            }

                            // Tilde-style name, ending at the first of ~38, ~37, ~36, ~35 or ~34
                            // found; for "020~20Faktura~21 123~32Firma" it gives "Firma".
                            pozycja = ud.ToUpper().IndexOf("~32");
                            if (pozycja > 0)
                            {
                                int pozycja1 = ud.ToUpper().IndexOf("~32");
                                int pozycja2 = ud.ToUpper().IndexOf("~38");
                                if (pozycja2 == -1)
                                    pozycja2 = ud.ToUpper().IndexOf("~37");
                                if (pozycja2 == -1)
                                    pozycja2 = ud.ToUpper().IndexOf("~36");
                                if (pozycja2 == -1)
                                    pozycja2 = ud.ToUpper().IndexOf("~35");
                                if (pozycja2 == -1)
                                    pozycja2 = ud.ToUpper().IndexOf("~34");
                                if (pozycja2 > pozycja1)
                                    opis = MySubstring(ud, pozycja1 + 3, pozycja2 - pozycja1 - 3);
                                else
                                    opis = MySubstring(ud, pozycja1 + 3);


                                opis = opis.Replace("~33", "");
                                opis = opis.Replace("~34", "");
                                opis = opis.Replace("~35", "");
                                opis = opis.Replace("~36", "");
                                opis = opis.Replace("~62", "");
                                opis = opis.Replace("~", "");
                            }

                            // Question-mark name: the text after "?32" is cut at "?30" and then at
                            // "?35", before the remaining markers and "?" are removed.
                            pozycja = ud.ToUpper().IndexOf("?32");
                            if (pozycja > 0)
                            {
                                opis = MySubstring(ud, pozycja + 3);
                                opis = opis.Replace("?33", "");
                                pozycja = opis.ToUpper().IndexOf("?30");
                                if (pozycja >= 0)
                                {
                                    opis = opis.Substring(0, pozycja);
                                }
                                pozycja = opis.ToUpper().IndexOf("?35");
                                if (pozycja >= 0)
                                {
                                    opis = opis.Substring(0, pozycja);
                                }
                                opis = opis.Replace("?32", "");
                                opis = opis.Replace("?33", "");
                                opis = opis.Replace("?34", "");
                                opis = opis.Replace("?", "");
                            }

                            // Greater-than name: the text after ">32" is cut at ">34" and before
                            // "ELIXIR"; the text between ">31" and ">32" becomes odbiorca.
                            pozycja = ud.ToUpper().IndexOf(">32");
                            if (pozycja > 0)
                            {
                                opis = MySubstring(ud, pozycja + 3);
                                opis = opis.Replace(">33", "");
                                pozycja = opis.ToUpper().IndexOf(">34");
                                if (pozycja >= 0)
                                {
                                    opis = opis.Substring(0, pozycja);
                                }
                                opis = opis.Replace(">34", "");
                                opis = opis.Replace(">35", "");
                                opis = opis.Replace(">36", "");
                                opis = opis.Replace(">62", "");
                                opis = opis.Replace(">", "");
                                pozycja = opis.ToUpper().IndexOf("ELIXIR");
                                if (pozycja > 0)
                                {
                                    opis = opis.Substring(0, pozycja);
                                    opis = opis.Trim();
                                }


                                pozycja = ud.ToUpper().IndexOf(">31");
                                if (pozycja >= 0)
                                {

                                    int pozycja2 = ud.ToUpper().IndexOf(">32");
                                    if (pozycja2 > pozycja)
                                        odbiorca = MySubstring(ud, pozycja + 3, pozycja2 - pozycja - 3);
                                    else
                                        odbiorca = MySubstring(ud, pozycja + 3);
                                }

                            }
                            else
                            {
                                // Without ">32", the text after ">34" is used as the name instead.
                                pozycja = ud.ToUpper().IndexOf(">34");
                                if (pozycja > 0)
                                {
                                    opis = MySubstring(ud, pozycja + 3);
                                    opis = opis.Replace(">34", "");
                                    opis = opis.Replace(">35", "");
                                    opis = opis.Replace(">36", "");
                                    opis = opis.Replace(">62", "");
                                    opis = opis.Replace(">", "");
                                }
                            }
                            // The text after "/INFO/" up to the next "/" becomes odbiorca, so
                            // "abc/INFO/ABC123/rest" gives "ABC123".
                            pozycja = ud.ToUpper().IndexOf("/INFO/");
                            if (pozycja >= 0)
                            {

                                int pozycja2 = ud.ToUpper().IndexOf("/", pozycja + 6);
                                if (pozycja2 > pozycja)
                                    odbiorca = MySubstring(ud, pozycja + 6, pozycja2 - pozycja - 6);
                                else
                                    odbiorca = MySubstring(ud, pozycja + 6);
                                odbiorca = odbiorca.Replace("/", "");
                            }

                            // A fixed 26-character field 8 characters after the marker becomes
                            // odbiorca; NABYWCA is checked second and wins when both appear.
                            pozycja = ud.ToUpper().IndexOf("ADRESAT");//Opis z sekwencją 34
                            if (pozycja >= 0)
                            {
                                odbiorca = MySubstring(ud, pozycja + 8, 26);
                            }
                            pozycja = ud.ToUpper().IndexOf("NABYWCA");//Opis z sekwencją 34
                            if (pozycja >= 0)
                            {
                                odbiorca = MySubstring(ud, pozycja + 8, 26);
                            }
                            // Angle-bracket name: the text after "<27" is cut at "<38" and then at
                            // "<30", and the markers are removed.
                            pozycja = ud.ToUpper().IndexOf("<27");
                            if (pozycja > 0)
                            {
                                opis = MySubstring(ud, pozycja + 3);

                                pozycja = opis.ToUpper().IndexOf("<38");
                                if (pozycja >= 0)
                                {
                                    opis = opis.Substring(0, pozycja);
                                }
                                pozycja = opis.ToUpper().IndexOf("<30");
                                if (pozycja >= 0)
                                {
                                    opis = opis.Substring(0, pozycja);
                                }

                                opis = opis.Replace("<27", "");
                                opis = opis.Replace("<28", "");
                                opis = opis.Replace("<29", "");
                                opis = opis.Replace("<30", "");
                                opis = opis.Replace("<31", "");
                                opis = opis.Replace("<32", "");
                                opis = opis.Replace("<33", "");
                                opis = opis.Replace("<34", "");
                                opis = opis.Replace("<35", "");
                                opis = opis.Replace("<36", "");
                                opis = opis.Replace("<37", "");
                                opis = opis.Replace("<38", " ");
                                opis = opis.Replace("<", "");
                                // Removing "<32" from ud keeps the <32 block below from matching
                                // and replacing this opis.
                                ud = ud.Replace("<32", "");
                            }

                            // Angle-bracket name from "<32", cut at "<38"; <60 and <38 leave a
                            // space so joined parts stay separated.
                            pozycja = ud.ToUpper().IndexOf("<32");
                            if (pozycja > 0)
                            {
                                opis = MySubstring(ud, pozycja + 3);
                                pozycja = opis.ToUpper().IndexOf("<38");
                                if (pozycja >= 0)
                                {
                                    opis = opis.Substring(0, pozycja);
                                }
                                opis = opis.Replace("<33", "");
                                opis = opis.Replace("<34", "");
                                opis = opis.Replace("<35", "");
                                opis = opis.Replace("<36", "");
                                opis = opis.Replace("<62", "");
                                opis = opis.Replace("<60", " ");
                                opis = opis.Replace("<38", " ");

                                // If "<61" is at 10 and "<63" at 50, PozSetw is 50-10-29 = 11, so
                                // 37 characters from 13 end just before "<63". Without "<63" the
                                // field is 26 characters. The name keeps only the text before the
                                // character preceding "<61".
                                pozycja = opis.IndexOf("<61");
                                if (pozycja > 0)
                                {
                                    int PozSetw = 0;
                                    PozSetw = opis.IndexOf("<63");//zdarzają się puste nazwy
                                    if (PozSetw == -1)
                                    {
                                        PozSetw = 0;
                                    }
                                    else
                                        PozSetw = PozSetw - pozycja - 29;
                                    odbiorca = MySubstring(opis, pozycja + 3, 26 + PozSetw);
                                    opis = MySubstring(opis, 0, pozycja - 1);
                                }
                                else //jeśli nie ma pozycji i nie ma Nabywcy
                                {
                                    // With no "<61", the name is cut before "<63", and odbiorca is
                                    // read from "<38" up to "<60", else "<63", else the end.
                                    pozycja = opis.IndexOf("<63");
                                    if (pozycja > 0)
                                    {
                                        opis = MySubstring(opis, 0, pozycja - 1);
                                    }
                                    pozycja = ud.ToUpper().IndexOf("<38");
                                    if (pozycja >= 0)
                                    {
                                        int pozycja2 = ud.ToUpper().IndexOf("<60");//Adresat
                                        if (pozycja2 == -1)
                                            pozycja2 = ud.ToUpper().IndexOf("<63");//inny sposb Adresata
                                        if (pozycja2 > pozycja)
                                            odbiorca = MySubstring(ud, pozycja + 3, pozycja2 - pozycja - 3);
                                        else
                                        {
                                            odbiorca = MySubstring(ud, pozycja + 3);
                                        }
                                    }
                                }
                                opis = opis.Replace("<", "");

                            }

                            // Applied after all other odbiorca rules, with the same PozSetw
                            // arithmetic as above, so a "<61" field in ud always wins.
                            pozycja = ud.IndexOf("<61");
                            if (pozycja > 0)
                            {//Adresat
                                int PozSetw = 0;
                                PozSetw = ud.IndexOf("<63");//zdarzają się puste nazwy
                                if (PozSetw == -1)
                                {
                                    PozSetw = 0;
                                }
                                else
                                    PozSetw = PozSetw - pozycja - 29;
                                odbiorca = MySubstring(ud, pozycja + 3, 26 + PozSetw).Replace("~62", "");
                            }


                            // Plus-style name: the whole text after "+30", with +31–+34 and
                            // leftover "+" removed.
                            pozycja = ud.ToUpper().IndexOf("+30");
                            if (pozycja == -1)
                                pozycja = ud.ToUpper().IndexOf("+30");
                            if (pozycja > 0)
                            {
                                opis = MySubstring(ud, pozycja + 3);
                                opis = opis.Replace("+31", "");
                                opis = opis.Replace("+32", "");
                                opis = opis.Replace("+33", "");
                                opis = opis.Replace("+34", "");
                                opis = opis.Replace("+", "");
                            }

                            opis = opis.Trim();
                            opis = opis.Replace("  ", " ");

                            // Text from "ELIXIR" onward is dropped along with the one character
                            // before it.
                            pozycja = opis.IndexOf("ELIXIR");
                            if (pozycja > 0)
                            {
                                opis = opis.Substring(0, pozycja - 1);
                                opis = opis.Trim();
                            }

                            // If an active mapping has OdpowiednikTekstowy equal to the account
                            // from :25:, nrkons is replaced by that row's Konto; the first
                            // matching row is used.
                            System.Data.DataRow[] r4 = ds.Tables["Konta"].Select("OdpowiednikTekstowy = '" + nrkons + "'");
                            if (r4.Length != 0)
                            {
                                nrkons = Convert.ToString(r4[0]["Konto"]);
                            }
                            r4 = null;
                            nrPoz = 0;
                            // A number between two "xxx" markers becomes IdPozycji and konto is
                            // cut before the first marker. "Zaplata xxx12 3xxx" gives nrPoz 123
                            // and konto "Zaplata ". Text that is not a number leaves 0.
                            if (konto.ToLower().IndexOf("xxx") > 0)
                            {
                                int pozycja2 = konto.ToLower().IndexOf("xxx") + 3;
                                int pozycja3 = konto.ToLower().IndexOf("xxx", pozycja2);
                                if (pozycja3 >= 0)
                                {
                                    string nrP = MySubstring(konto, pozycja2, pozycja3 - pozycja2);
                                    try
                                    {
                                        nrPoz = Convert.ToInt32(nrP.Replace(" ", ""));
                                    }
                                    catch
                                    {
                                        nrPoz = 0;
                                    }
                                }
                                konto = MySubstring(konto, 0, pozycja2 - 3);
                            }

                            // Removed before the insert so a stray ~62 marker or a "PLN" or ":64:"
                            // fragment in the statement number is not stored.
                            odbiorca = odbiorca.Replace("~62", "");
                            pobrano = pobrano.Replace("PLN", "").Replace(":64:", "");

                            // Writes the operation built from the :61: line and this description,
                            // with the current data rather than dataPoprz, since the row is
                            // complete.
                            sql = "set nocount on set dateformat ymd " +
                                                "insert into #sm " +
                                                "(IdSystemu, Kwota," +
                                                "Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy,Dodatkowe) " +
                                                "values (@IdSystemu,@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta,@IdPozycji,@DataWyc,@NrWyc,@KontoFirmy,@Dodatkowe)";

                            myCommand.CommandText = sql;
                            myCommand.Parameters.Clear();
                            myCommand.Parameters.AddWithValue("@IdSystemu", idSystemu);
                            myCommand.Parameters.AddWithValue("@Kwota", wart);
                            myCommand.Parameters.AddWithValue("@Kontrahent", MySubstring(opis, 0, 8000));
                            myCommand.Parameters.AddWithValue("@Szczegol", MySubstring(konto, 0, 8000));
                            myCommand.Parameters.AddWithValue("@Waluta", waluta);
                            myCommand.Parameters.AddWithValue("@KontoKontrahenta", odbiorca);
                            myCommand.Parameters.AddWithValue("@IdPozycji", nrPoz);
                            myCommand.Parameters.AddWithValue("@DataWyc", data);
                            myCommand.Parameters.AddWithValue("@NrWyc", pobrano == "" ? "0" : pobrano);
                            myCommand.Parameters.AddWithValue("@KontoFirmy", nrkons);
                            myCommand.Parameters.AddWithValue("@Dodatkowe", opBank);

                            // Same skip rule as the pending insert: brakKwoty or an empty amount
                            // leaves the operation out of #sm.
                            if (!brakKwoty)
                            {
                                if (wart != "")
                                    myCommand.ExecuteNonQuery();
                            }

                            if (waluta == "PLN")
                                ilpl++;
                            else
                                ilcur++;
                        }
                    }
                    #endregion

                    // An operation still pending at the end of the file, having no :86:
                    // description, is written here with the current data.
                    if (fTekst)
                    {//zapis do tabli tymczasowej - ostatnia operacja

                        odbiorca = odbiorca.Replace("~62", "");
                        pobrano = pobrano.Replace("PLN", "").Replace(":64:", "");

                        sql = "set nocount on set dateformat ymd " +
                                            "insert into #sm " +
                                            "(IdSystemu, Kwota," +
                                            "Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy,Dodatkowe) " +
                                            "values (@IdSystemu,@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta,@IdPozycji,@DataWyc,@NrWyc,@KontoFirmy,@Dodatkowe)";

                        myCommand.CommandText = sql;
                        myCommand.Parameters.Clear();
                        myCommand.Parameters.AddWithValue("@IdSystemu", idSystemu);
                        myCommand.Parameters.AddWithValue("@Kwota", wart);
                        myCommand.Parameters.AddWithValue("@Kontrahent", MySubstring(opis, 0, 8000));
                        myCommand.Parameters.AddWithValue("@Szczegol", MySubstring(konto, 0, 8000));
                        myCommand.Parameters.AddWithValue("@Waluta", waluta);
                        myCommand.Parameters.AddWithValue("@KontoKontrahenta", odbiorca);
                        myCommand.Parameters.AddWithValue("@IdPozycji", nrPoz);
                        myCommand.Parameters.AddWithValue("@DataWyc", data);
                        myCommand.Parameters.AddWithValue("@NrWyc", pobrano == "" ? "0" : pobrano);
                        myCommand.Parameters.AddWithValue("@KontoFirmy", nrkons);
                        myCommand.Parameters.AddWithValue("@Dodatkowe", opBank);

                        if (!brakKwoty)
                        {
                            if (wart != "")
                                myCommand.ExecuteNonQuery();
                        }

                        if (waluta == "PLN")
                            ilpl++;
                        else
                            ilcur++;
                    }

                    // Each count is sent as a separate delegate call; the same array is reused,
                    // with only the message replaced.
                    object[] oo = { "W pliku znaleziono " + ilpl.ToString() + " pozycji w PLN", 2 };
                    del.Method.Invoke(del.Target, oo);
                    oo[0] = "W pliku znaleziono " + ilcur.ToString() + " pozycji w walucie";
                    del.Method.Invoke(del.Target, oo);

                    // The stored procedure runs on the same session, so it can read the rows in
                    // #sm; it gets the current user's id and the unchanged iStatus.
                    sql = "exec sp_KONWERTUJ_POZYCJE_WYCIAGOW " + DaneUsera.Id.ToString() + "," + iStatus.ToString();
                    myCommand.CommandText = sql;
                    myCommand.Parameters.Clear();
                    myCommand.CommandTimeout = _iCmd_TimeOut;
                    myCommand.ExecuteNonQuery();


                    // The temp table is dropped only after the procedure has run.
                    sql = "drop table #sm";
                    myCommand.CommandText = sql;
                    myCommand.ExecuteNonQuery();

                    t.Close();
                    fch.Dispose();
                    ds.Dispose();
                }
                catch (Exception ex)
                {
                    // Any failure, whether in the file, the parsing or SQL, is reported through
                    // del with code 1 and makes the method return 1.
                    object[] oo = { "Wystąpił błąd: " + ex.Message + " wczytywanie pliku zostało przerwane!", 1 };
                    del.Method.Invoke(del.Target, oo);
                    retval = 1;
                }
                finally
                {
                    // Runs on both success and failure, so the command and connection are released
                    // either way.
                    if (myCommand != null)
                        myCommand.Dispose();
                    myConn.Close();
                    myConn.Dispose();
                }

                return retval;
            }


        }
    }
}
