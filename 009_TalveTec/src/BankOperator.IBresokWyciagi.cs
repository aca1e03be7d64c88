/*
 * Imports an MT940 bank statement file into the database for one system id. PobierzDaneWyciagu
 * reads the whole file into memory and splits it into entries. One loop walks those entries, and
 * its tag blocks (:25:, :28:, :60:, :61:, :62F:, :86: and others) update shared local state such
 * as the account, statement number, dates, amount and description texts. Each transaction becomes
 * a row of the session temporary table #sm through one reused SqlCommand whose parameters
 * UstawParametryPozycji refills, so the same open connection must carry everything from table
 * creation to the final stored procedure call. After the loop the PLN and other-currency counts
 * are sent through the delegate, sp_KONWERTUJ_POZYCJE_WYCIAGOW is executed and #sm is dropped. The
 * method returns 0 on success, 1 after an exception and 2 when the file path does not exist.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using System.Data.SqlClient;
using System.Data;
using System.Data.SqlTypes;
using System.IO;
using System.Diagnostics;

namespace TalveTec
{
    partial class BankOperator
    {
        #region MT940
        internal partial class IBresok
        {
            /// <summary>
            /// Insert without the DataOperacji column. Its parameter list matches what
            /// UstawParametryPozycji adds when dataOperacji is null, which is how the last
            /// position, saved after the loop, is written.
            /// </summary>
            private const string SqlWstawPozycje = "set nocount on " +
                "set dateformat ymd insert into #sm " +
                "(IdSystemu, Kwota,Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy,Dodatkowe) " +
                "values (@IdSystemu,@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta,@IdPozycji,@DataWyc,@NrWyc,@KontoFirmy,@Dodatkowe)";

            private const string SqlWstawPozycjeZDataOperacji = "set nocount on " +
                "set dateformat ymd insert into #sm " +
                "(IdSystemu, Kwota,Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy,Dodatkowe,DataOperacji) " +
                "values (@IdSystemu,@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta,@IdPozycji,@DataWyc,@NrWyc,@KontoFirmy,@Dodatkowe,@DataOperacji)";

            /// <summary>
            /// Refills the shared command's parameters for one #sm row. Arguments are matched by
            /// position, and the call sites pass them in this order: SzczegolSTR as kontrahent,
            /// KontrahentInfo as szczegol, the local kontoFirmy as kontoKontrahenta, iSek as
            /// idPozycji, dataOpt as dataWyc and NrElixir as kontoFirmy. Reordering arguments
            /// therefore moves texts between columns.
            /// </summary>
            private static void UstawParametryPozycji(SqlCommand cmm, int idSystemu, string kwota, string kontrahent, string szczegol,
                string waluta, string kontoKontrahenta, int idPozycji, string dataWyc, string nrWyc, string kontoFirmy,
                string dodatkowe, string dataOperacji)
            {
                // One SqlCommand serves the inserts, the :62F: update and the max(id) query.
                // Without clearing, a second call would add another @Kwota and so on to the same
                // collection.
                cmm.Parameters.Clear();
                cmm.Parameters.AddWithValue("@IdSystemu", idSystemu);
                // Null strings become empty strings so every name in the insert text gets a value.
                // A parameter added with a null value is not sent to the server, and the statement
                // would then fail on the missing parameter.
                cmm.Parameters.AddWithValue("@Kwota", kwota ?? "");
                cmm.Parameters.AddWithValue("@Kontrahent", kontrahent ?? "");
                cmm.Parameters.AddWithValue("@Szczegol", szczegol ?? "");
                cmm.Parameters.AddWithValue("@Waluta", waluta ?? "");
                cmm.Parameters.AddWithValue("@KontoKontrahenta", kontoKontrahenta ?? "");
                // idPozycji carries the number read between "xxx" markers in the description, or 0
                // when none was found.
                cmm.Parameters.AddWithValue("@IdPozycji", idPozycji);
                cmm.Parameters.AddWithValue("@DataWyc", dataWyc ?? "");
                cmm.Parameters.AddWithValue("@NrWyc", nrWyc ?? "");
                cmm.Parameters.AddWithValue("@KontoFirmy", kontoFirmy ?? "");
                cmm.Parameters.AddWithValue("@Dodatkowe", dodatkowe ?? "");
                // Added only when a date is given. A null here must go with SqlWstawPozycje, and a
                // non-null value with SqlWstawPozycjeZDataOperacji, so that the statement text and
                // the parameter set agree.
                if (dataOperacji != null) cmm.Parameters.AddWithValue("@DataOperacji", dataOperacji);
            }

            /// <summary>
            /// Procedura wykonywana po uzyskaniu potwierdzenia importu pliku MT940
            /// </summary>
            public int PobierzDaneWyciagu(Delegate del, int iStatus, E_Kodowanie eKod, int idSystemu)
            {
                // Stays 0 unless the catch sets it to 1. A missing file returns 2 before any
                // connection is opened.
                int iResult = 0;
                // i_PLN and i_Doluzy count positions by currency. Positions whose insert was
                // suppressed are counted too, and both counts are reported only after the loop.
                int i_PLN = 0;
                int i_Doluzy = 0;
                // When true, the next insert is skipped. It is set by a :64: line or by an
                // all-zero amount and cleared each time a :61: line starts a new position.
                bool i_DalszeTlo = false;
                // True while a :61: position waits for its :86: text. If another :61: or the end
                // of the file comes first, the waiting position is saved without any :86: data.
                bool KontynuujOperacje = false;
                // Holds the largest #sm id seen at the previous :62F: line. It starts at 0, so the
                // first closing balance dates every row inserted so far.
                int Nr = 0;
                bool bExtendedObsluga_86 = false;
                // sPlik is the statement file path held by the instance. Nothing is opened or
                // created when it does not exist.
                if (!FileOperator.CzySciezkaIstnieje(sPlik))
                    return 2;

                // #sm is a session temporary table, so every command below must run on this one
                // connection. Closing the connection in finally also discards the table.
                SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);
                // HashSMCreate returns the SQL that is run once, right after opening and before
                // any row is written to #sm.
                string sql = HashSMCreate();
                SqlCommand cmm = null;
                string Tresc = "";
                try
                {
                    cnn.Open();
                    #region Utworzenie tabel tymczasowych
                    cmm = new SqlCommand(sql, cnn);
                    // The setup batch may run for up to 6000 seconds.
                    cmm.CommandTimeout = 6000;
                    cmm.ExecuteNonQuery();
                    #endregion
                    #region Pobranie tabeli mapowania kont
                    // Only mapping rows with akt = 1 are loaded, once per file. They are searched
                    // in memory in each :86: block to replace the account read from :25:.
                    SqlDataAdapter sqlData_konta = new SqlDataAdapter("select * from tbl_MapowanieKont where akt = 1", cnn);
                    DataSet ds_konta = new DataSet();
                    sqlData_konta.Fill(ds_konta, "Konta");
                    #endregion
                    // wiersze pola 86 łączone znacznikiem <ENTER>
                    bExtendedObsluga_86 = (iStatus & 32768) > 0;
                    // data wyciągu brana z pola 61
                    bool SmWedlug86 = (iStatus & 262144) > 0;

                    // This command object is used for all later statements. Its text and
                    // parameters are swapped for each step.
                    cmm = new SqlCommand("", cnn);
                    cmm.CommandText = sql;
                    cmm.CommandTimeout = 6000;
                    // Passed as @IdPozycji. It is reset to 0 for each new :61: line and recomputed
                    // from "xxx" markers in the :86: text.
                    int iSek = 0;
                    TextReader tr;
                    // Encoding.Default is the system ANSI code page. With E_Kodowanie.CP852, each
                    // line is also passed through conwertZ852 after it is read.
                    tr = new StreamReader(sPlik, Encoding.Default);
                    string Linia = "";
                    // Stays "PLN" until a :60: or :60F: line sets the currency, so positions read
                    // before any opening balance are counted as PLN.
                    string Waluta_tmp = "PLN";
                    string NrWyciagu = "";
                    string NrElixir = "";
                    // Amount text of the current position. A :25: line resets it to "0" when a new
                    // account block starts.
                    string kwota = "";
                    // Written as @DataWyc. Depending on the flags and on which lines appear, it
                    // comes from :60:, :60F:, :62F: or the :61: date.
                    string dataOpt = "";
                    // Date from the current :61: line. It is written as @DataOperacji in the
                    // inserts made inside the loop.
                    string dataWal = "";
                    // KontrahentInfo and SzczegolSTR are filled from markers in the :86: text, and
                    // a later marker block overwrites an earlier one.
                    string KontrahentInfo = "";
                    string SzczegolSTR = "";
                    string kontoFirmy = "";
                    // Becomes @Dodatkowe unless the INI key CalaPozycjaWPoluDodatkowe is "1". It
                    // comes from :63: or from the marker segments of :86: and is cut to 250
                    // characters before an insert.
                    string LiniaBufor = "";
                    // Set by :60: or :60F: and never cleared. Once an opening balance has been
                    // seen, :61: lines stop setting dataOpt, except in the last-resort sign
                    // layout.
                    bool bSaldoPoczatkowe = false;
                    string sWczytaneDane = "";
                    int iLicznikLinii = 0;
                    #region StreamReader - wczytywanie pliku
                    // The whole file is kept in memory so the parser can step ahead and back
                    // through entries by index.
                    StringBuilder sbLinia = new StringBuilder();
                    while ((Linia = tr.ReadLine()) != null)
                    {
                        iLicznikLinii++;
                        if (eKod == E_Kodowanie.CP852)
                        {
                            Linia = BankOperator.conwertZ852(Linia);
                        }
                        // Each source line is written as "\n" plus a line break, then the line and
                        // another line break. After cleanup this gives three array entries per
                        // file line, two of them empty.
                        sbLinia.AppendLine("\n").AppendLine(Linia);
                    }
                    sWczytaneDane = sbLinia.ToString();
                    #endregion
                    #region Usunięcie znaków sterujących
                    // For an empty file the text is empty, this step is skipped and the split
                    // yields a single empty entry. The loop then does not run, and only zero
                    // counts and the stored procedure call follow.
                    if (sWczytaneDane.Length > 2)
                    {
                        // Cuts off the first character, the leading "\n", so the first real line
                        // lands at index 1 after the split.
                        sWczytaneDane = MySubstring(sWczytaneDane, 1);
                        sWczytaneDane = sWczytaneDane.Replace("\u0001", "");
                        // With "\r" removed, splitting on "\n" leaves no carriage returns at the
                        // ends of entries, so exact comparisons such as ":86:020" can match.
                        sWczytaneDane = sWczytaneDane.Replace("\r", "");
                    }
                    #endregion
                    // For a file with lines A and B the array is "", "A", "", "", "B", "". The
                    // empty entries match no tag and are skipped by the Tresc test.
                    string[] arrLinia = sWczytaneDane.Split("\n".ToCharArray());
                    // SplitPayment is a field of the instance, not a local. It is cleared here,
                    // again for every entry and after every insert.
                    SplitPayment = false;
                    object[] par;
                    // Index 0 holds no line after the cleanup, so parsing starts at 1.
                    for (int i = 1; i < arrLinia.Length; i++)
                    {
                        // Cleared for every entry, so a value found in :86: only reaches the
                        // insert made in that same pass. A position saved without :86: is written
                        // with an empty value.
                        kontoFirmy = "";
                        SplitPayment = false;

                        // Tresc collects the raw text of every non-blank entry visited by this
                        // loop since the last insert, separated by spaces. It is stored as
                        // @Dodatkowe only when the INI key is "1".
                        if (arrLinia[i].Trim() != "")
                        {
                            Tresc = Tresc + arrLinia[i] + " ";
                        }

                        #region Wyswietlenie statusu
                        // The main window is looked up for every entry to update its status text.
                        frm_MainWindow frmMain = (frm_MainWindow)WelvaNex.DajOkno(
                                WelvaNex.E_Okna.PanelSterownia);
                        // The total counts array entries, three per file line, so it is about
                        // three times the file's line count.
                        frmMain.UstawPanelStatusu = "Przetwarzam linię pliku: " + (i + 1).ToString() + " z " + arrLinia.Length.ToString();
                        #endregion

                        // Short entries are padded with five spaces so the four- and
                        // five-character tag prefixes below always have characters to compare.
                        if (arrLinia[i].Length < 5) arrLinia[i] += "     ";

                        #region Operacje na polu 25
                        // :25: starts an account block. For ":25:/PL0011112222'" NrElixir becomes
                        // "PL0011112222", and the amount text is reset.
                        if (MySubstring(arrLinia[i], 0, 4) == ":25:")
                        {
                            NrElixir = arrLinia[i].Replace(":25:", "");
                            NrElixir = NrElixir.Replace("/", "");
                            NrElixir = NrElixir.Replace("'", "");
                            kwota = "0";
                        }
                        #endregion

                        #region Operacje na polu 28
                        // The statement number is the part before the first "/" with leading zeros
                        // dropped, so ":28C:00015/001" and ":28:00015/001" both give "15". An
                        // empty number is written as "0" at insert time.
                        if (MySubstring(arrLinia[i], 0, 4) == ":28:")
                        {
                            string[] OddzielZnacznik = arrLinia[i].Replace(":28:", "").Split("/".ToCharArray());
                            NrWyciagu = OddzielZnacznik[0].TrimStart("0".ToCharArray());
                        }
                        #endregion

                        #region Operacje na polu 28C
                        if (MySubstring(arrLinia[i], 0, 5) == ":28C:")
                        {
                            string[] OddzielZnacznik = arrLinia[i].Replace(":28C:", "").Split("/".ToCharArray());
                            NrWyciagu = OddzielZnacznik[0].TrimStart("0".ToCharArray());
                        }
                        #endregion

                        #region Operacje na polu 63
                        // The text after ":63:" becomes the default @Dodatkowe value until a :86:
                        // block replaces it.
                        if (MySubstring(arrLinia[i], 0, 4) == ":63:")
                        {
                            LiniaBufor = MySubstring(arrLinia[i], 4);
                        }
                        #endregion

                        #region Operacje na polu 60
                        // For ":60:C230115PLN100,00" the date is "2023-01-15" and Waluta_tmp
                        // becomes "PLN". bSaldoPoczatkowe is set, so later :61: lines keep this
                        // booking date.
                        if (MySubstring(arrLinia[i], 0, 4) == ":60:")
                        {
                            bSaldoPoczatkowe = true;
                            if (MySubstring(arrLinia[i], 5, 3) != "201")
                            {
                                // The six digits from offset 5 are read as YYMMDD and turned into
                                // "20YY-MM-DD". The currency is read from offset 11.
                                dataOpt = "20" + MySubstring(arrLinia[i], 5, 2) + "-" + MySubstring(arrLinia[i], 7, 2) + "-" + MySubstring(arrLinia[i], 9, 2);
                            }
                            else
                            {
                                dataOpt = "20" + MySubstring(arrLinia[i], 5, 2) + "-" + MySubstring(arrLinia[i], 7, 2) + "-" + MySubstring(arrLinia[i], 9, 2);
                            }
                            Waluta_tmp = MySubstring(arrLinia[i], 11, 3);
                        }
                        #endregion

                        #region Operacje na polu 60F
                        // :60F: accepts three layouts, chosen by the characters that follow the
                        // tag.
                        if (MySubstring(arrLinia[i], 0, 5) == ":60F:")
                        {
                            bSaldoPoczatkowe = true;
                            // A "-" within the seven characters from offset 5 means a full dashed
                            // date. ":60F:C2023-01-15PLN1000,00" gives "2023-01-15" from offset 6
                            // and the currency "PLN" from offset 16.
                            if (arrLinia[i].Replace("'", "").IndexOf("-", 5, 7) > 0)
                            {
                                dataOpt = MySubstring(arrLinia[i].Replace("'", ""), 6, 10);
                                Waluta_tmp = MySubstring(arrLinia[i].Replace("'", ""), 16, 3);
                            }
                            else
                            {
                                // Without a dash, a C, D or F at offset 5 means a six-digit date
                                // from offset 6, so ":60F:C230115PLN1000,00" gives "2023-01-15".
                                // Any other character there means an eight-digit year-first date
                                // from offset 6, so "20230115" gives "2023-01-15".
                                if (MySubstring(arrLinia[i].Replace("'", ""), 5, 1) != "F")
                                {
                                    if (MySubstring(arrLinia[i].Replace("'", ""), 5, 1) == "C" || MySubstring(arrLinia[i].Replace("'", ""), 5, 1) == "D")
                                    {
                                        dataOpt = "20" + MySubstring(arrLinia[i].Replace("'", ""), 6, 2) + "-" + MySubstring(arrLinia[i].Replace("'", ""), 8, 2) + "-" + MySubstring(arrLinia[i].Replace("'", ""), 10, 2);
                                    }
                                    else
                                    {
                                        dataOpt = MySubstring(arrLinia[i].Replace("'", ""), 6, 4) + "-" + MySubstring(arrLinia[i].Replace("'", ""), 10, 2) + "-" + MySubstring(arrLinia[i].Replace("'", ""), 12, 2);
                                    }
                                }
                                else
                                {
                                    dataOpt = "20" + MySubstring(arrLinia[i].Replace("'", ""), 6, 2) + "-" + MySubstring(arrLinia[i].Replace("'", ""), 8, 2) + "-" + MySubstring(arrLinia[i].Replace("'", ""), 10, 2);
                                }
                                // In both dashless layouts the currency is read from offset 12,
                                // the position right after a six-digit date.
                                Waluta_tmp = MySubstring(arrLinia[i].Replace("'", ""), 12, 3);
                            }
                        }
                        #endregion

                        #region Operacje na polu 62F
                        // :62F: closes a statement. Its date goes into dataOpt and is then applied
                        // to the rows inserted since the previous :62F:.
                        if (MySubstring(arrLinia[i], 0, 5) == ":62F:")
                        {
                            // ":62F:C230131PLN500,00" gives "2023-01-31" from offset 6. A line
                            // with no "c" or "d" in any letter case is read from offset 5 instead,
                            // so ":62F:230131PLN500,00" also gives "2023-01-31". When offset 5 is
                            // "F" and offsets 6 to 8 are not "201", dataOpt keeps its previous
                            // value.
                            if (MySubstring(arrLinia[i], 6, 3) != "201")
                            {
                                if (MySubstring(arrLinia[i].Replace("'", ""), 5, 1) != "F")
                                {
                                    dataOpt = "20" + MySubstring(arrLinia[i], 6, 2) + "-" + MySubstring(arrLinia[i], 8, 2) + "-" + MySubstring(arrLinia[i], 10, 2);
                                    if (!arrLinia[i].ToLower().Contains("d") && !arrLinia[i].ToLower().Contains("c"))
                                    {
                                        dataOpt = "20" + MySubstring(arrLinia[i], 5, 2) + "-" + MySubstring(arrLinia[i], 7, 2) + "-" + MySubstring(arrLinia[i], 9, 2);
                                    }
                                }
                            }
                            else
                            {
                                dataOpt = "20" + MySubstring(arrLinia[i], 6, 2) + "-" + MySubstring(arrLinia[i], 8, 2) + "-" + MySubstring(arrLinia[i], 10, 2);
                            }
                            #region Data wyciągu z pola 62 dla wcześniej wczytanych pozycji
                            // When the flag tested into SmWedlug86 is set, rows keep the date they
                            // were inserted with and the closing balance date is not applied.
                            if (!SmWedlug86)
                            {
                                // With Nr at 4 and rows 5 to 9 inserted since, rows 5 to 9 receive
                                // the closing date. Nr then becomes 9.
                                sql = "update #sm set DataWyc = @DataWyc where id > " + Nr.ToString();
                                cmm.CommandText = sql;
                                cmm.Parameters.Clear();
                                cmm.Parameters.AddWithValue("@DataWyc", dataOpt ?? "");
                                cmm.ExecuteNonQuery();
                            }
                            #endregion
                            // Nr is the highest id in #sm so far. The next closing balance then
                            // updates only the #sm rows whose id is above the value taken at the
                            // previous :62F:.
                            cmm.CommandText = "select isnull(max(id), 0) from #sm";
                            Nr = Convert.ToInt32(cmm.ExecuteScalar());
                        }
                        #endregion

                        #region Operacje na polu 64
                        // The flag suppresses the insert of the position saved next. A new :61:
                        // line clears it again.
                        if (MySubstring(arrLinia[i], 0, 4) == ":64:")
                        {
                            i_DalszeTlo = true;
                        }
                        #endregion

                        #region Operacje na polu 61
                        // This is a while, not an if. When the entry reached after a position's
                        // continuation lines is another :61:, the loop runs again for it and first
                        // saves the position just read, since no :86: came between them.
                        while (MySubstring(arrLinia[i], 0, 4) == ":61:")
                        {
                            // For ":61:2301160116CN1234,56NTRF" dataWal is "2023-01-16", read from
                            // offsets 4 to 9.
                            if (MySubstring(arrLinia[i], 4, 3) != "201")
                            {
                                dataWal = "20" + MySubstring(arrLinia[i], 4, 2) + "-" + MySubstring(arrLinia[i], 6, 2) + "-" + MySubstring(arrLinia[i], 8, 2);
                            }
                            else
                            {
                                dataWal = "20" + MySubstring(arrLinia[i], 4, 2) + "-" + MySubstring(arrLinia[i], 6, 2) + "-" + MySubstring(arrLinia[i], 8, 2);
                            }
                            // Under this flag the statement date follows each :61: line instead of
                            // the balance lines.
                            if (SmWedlug86)
                            {
                                dataOpt = dataWal;
                            }

                            #region Zapis poprzedniej pozycji bez pola 86
                            // Entered only when the position read in the previous pass got no
                            // :86:. It is saved here with the amount and texts still held for it.
                            if (KontynuujOperacje)
                            {
                                // CzySplitPayment decides the flag from the four texts, and its
                                // result replaces whatever the field held.
                                SplitPayment = CzySplitPayment(KontrahentInfo, LiniaBufor, Tresc, SzczegolSTR);

                                Tresc = WelvaNex.ZamienNieDozwoloneSQLZnaki(Tresc);
                                // Unless the INI key CalaPozycjaWPoluDodatkowe is "1", @Dodatkowe
                                // receives LiniaBufor instead of the accumulated raw text.
                                if (WelvaNex.CzytajINI("CalaPozycjaWPoluDodatkowe") != "1")
                                {
                                    Tresc = LiniaBufor;
                                }

                                if (SplitPayment)
                                {
                                    // The " NB_VAT" suffix goes onto the text that
                                    // UstawParametryPozycji writes as @Szczegol.
                                    KontrahentInfo += " NB_VAT";
                                }
                                sql = SqlWstawPozycjeZDataOperacji;
                                // Text values are cut to 8000 characters before they become
                                // parameters, and an empty statement number is sent as "0".
                                UstawParametryPozycji(cmm, idSystemu, kwota,
                                            MySubstring(SzczegolSTR, 0, 8000),
                                            MySubstring(KontrahentInfo, 0, 8000),
                                            Waluta_tmp,
                                            kontoFirmy,
                                            iSek,
                                            dataOpt,
                                            (NrWyciagu == "" ? "0" : NrWyciagu),
                                            NrElixir,
                                            MySubstring(Tresc, 0, 8000),
                                            dataWal);
                                cmm.CommandText = sql;
                                // Logs the statement text only, not the parameter values.
                                log.Log(sql, "", "");
                                Tresc = "";
                                // i_DalszeTlo is set by a :64: line or by a zero amount. It
                                // suppresses the insert, but the position is still counted in
                                // i_PLN or i_Doluzy. Those counts are reported at the end.
                                if (!i_DalszeTlo)
                                {
                                    // An empty amount skips the insert, but the position is still
                                    // counted below.
                                    if (kwota != "") cmm.ExecuteNonQuery();
                                }
                                SplitPayment = false;
                                // Any currency other than exactly "PLN" is counted as foreign.
                                if (Waluta_tmp == "PLN") i_PLN++;
                                else i_Doluzy++;
                            }
                            #endregion

                            // Without an opening balance line, the booking date is the :61: date,
                            // for example "2023-01-16" for ":61:230116...".
                            if (!bSaldoPoczatkowe)
                            {
                                if (MySubstring(arrLinia[i], 4, 3) != "201")
                                {
                                    dataOpt = "20" + MySubstring(arrLinia[i], 4, 2) + "-" + MySubstring(arrLinia[i], 6, 2) + "-" + MySubstring(arrLinia[i], 8, 2);
                                }
                                else
                                {
                                    dataOpt = "20" + MySubstring(arrLinia[i], 4, 2) + "-" + MySubstring(arrLinia[i], 6, 2) + "-" + MySubstring(arrLinia[i], 8, 2);
                                }
                            }

                            // The sign mark is read from offsets 14 and 15, with an "N" replaced
                            // by the character at 14. "CN" becomes "CC", "DN" becomes "DD", "C1"
                            // stays "C1" and "ND" stays "ND".
                            string nr_min = MySubstring(arrLinia[i], 14, 2).Replace("N", MySubstring(arrLinia[i], 14, 1));
                            SzczegolSTR = "";
                            // Defaults to the entry right after the :61: line. It is replaced when
                            // a :86: block follows.
                            KontrahentInfo = arrLinia[i + 1];
                            iSek = 0;
                            // Marks this position as waiting for :86:. i_DalszeTlo is cleared so a
                            // suppression meant for the previous position does not carry over.
                            KontynuujOperacje = true;
                            i_DalszeTlo = false;
                            // The sign layouts below run in order, and each is skipped once an
                            // earlier one has recognised a D or C mark. Each reads the amount from
                            // its own offsets, so reordering them changes which layout wins for a
                            // given line.
                            bool bDebitOrCreditFromSign = false;
                            string s_signKredyt = "";
                            #region Obciążenie (D)
                            // First layout: debit with D at offset 14.
                            if (MySubstring(nr_min, 0, 1) == "D")
                                s_signKredyt = "1";
                            else
                                s_signKredyt = "B";

                            if (s_signKredyt != "B")
                            {
                                // For "DD" (from "DN") the amount starts at offset 16 and ends two
                                // characters past the first comma. For ":61:2301160116DN1234,56"
                                // the comma is at 20, the length is 20 - 13 = 7 and kwota is
                                // "1234,56". With no comma after offset 16, the first dot is used
                                // instead and then turned into a comma.
                                if (MySubstring(nr_min, 1, 1) == "D")
                                {
                                    if (arrLinia[i].IndexOf(",", 16) == -1)
                                    {
                                        kwota = MySubstring(arrLinia[i], 16, arrLinia[i].IndexOf(".", 16) - 13);
                                        kwota = kwota.Replace(".", ",");
                                    }
                                    else
                                    {
                                        kwota = MySubstring(arrLinia[i], 16, arrLinia[i].IndexOf(",", 16) - 13);
                                    }
                                    // Minus signs and dots are stripped. The debit sign is added
                                    // back at the end from s_signKredyt.
                                    kwota = kwota.Replace("-", "");
                                    kwota = kwota.Replace(".", "");
                                }
                                else
                                {
                                    // For a D followed by another character the amount starts at
                                    // offset 15. For ":61:2301160116DR1234,56" the comma is at 20,
                                    // the slice has 20 - 12 = 8 characters, "R1234,56", and
                                    // removing the letters leaves "1234,56".
                                    if (arrLinia[i].IndexOf(",", 15) == -1)
                                    {
                                        kwota = MySubstring(arrLinia[i], 15, arrLinia[i].IndexOf(".", 15) - 12);
                                        kwota = kwota.Replace(".", ",");
                                    }
                                    else
                                    {
                                        kwota = MySubstring(arrLinia[i], 15, arrLinia[i].IndexOf(",", 15) - 12);
                                    }
                                    // Letters that can sit between the mark and the digits are
                                    // removed, along with spaces.
                                    kwota = kwota.Replace("R", "");
                                    kwota = kwota.Replace("P", "");
                                    kwota = kwota.Replace("F", "");
                                    kwota = kwota.Replace("Y", "");
                                    kwota = kwota.Replace("K", "");
                                    kwota = kwota.Replace("B", "");
                                    kwota = kwota.Replace(" ", "");
                                }
                                bDebitOrCreditFromSign = true;
                            }
                            #endregion
                            #region Uznanie (C)
                            // Second layout: credit with C at offset 14, using the same offsets as
                            // the debit case. ":61:2301160116CN1234,56" gives "1234,56" from
                            // offset 16.
                            if (!bDebitOrCreditFromSign)
                            {
                                if (MySubstring(nr_min, 0, 1) == "C")
                                    s_signKredyt = "0";
                                else
                                    s_signKredyt = "B";

                                if (s_signKredyt != "B")
                                {
                                    if (MySubstring(nr_min, 1, 1) == "C")
                                    {
                                        if (arrLinia[i].IndexOf(",", 16) == -1)
                                        {
                                            kwota = MySubstring(arrLinia[i], 16, arrLinia[i].IndexOf(".", 16) - 13);
                                            kwota = kwota.Replace(".", ",");
                                        }
                                        else
                                        {
                                            kwota = MySubstring(arrLinia[i], 16, arrLinia[i].IndexOf(",", 16) - 13);
                                        }
                                        kwota = kwota.Replace(".", "");
                                    }
                                    else
                                    {
                                        // For ":61:2301160116C1234,56" the comma is at 19, and the
                                        // slice from offset 15 has 19 - 12 = 7 characters,
                                        // "1234,56".
                                        if (arrLinia[i].IndexOf(",", 15) == -1)
                                        {
                                            kwota = MySubstring(arrLinia[i], 15, arrLinia[i].IndexOf(".", 15) - 12);
                                            kwota = kwota.Replace(".", ",");
                                        }
                                        else
                                        {
                                            kwota = MySubstring(arrLinia[i], 15, arrLinia[i].IndexOf(",", 15) - 12);
                                        }
                                        kwota = kwota.Replace("R", "");
                                        kwota = kwota.Replace("P", "");
                                        kwota = kwota.Replace("F", "");
                                        // "D" is also removed here, which the debit branch does
                                        // not do.
                                        kwota = kwota.Replace("D", "");
                                        kwota = kwota.Replace("Y", "");
                                        kwota = kwota.Replace("K", "");
                                        kwota = kwota.Replace(" ", "");
                                    }
                                    bDebitOrCreditFromSign = true;
                                }
                            }
                            #endregion
                            #region Obciążenie ze znakiem na pozycji 15
                            // Third layout: "N" at offset 14 with the mark at 15. nr_min is
                            // rebuilt with "N" replaced by the character at 15, so "ND" becomes
                            // "DD", and ":61:2301160116ND1234,56" gives "1234,56" from offset 16.
                            if (!bDebitOrCreditFromSign)
                            {
                                nr_min = MySubstring(arrLinia[i], 14, 2).Replace("N", MySubstring(arrLinia[i], 15, 1));

                                if (MySubstring(nr_min, 0, 1) == "D")
                                    s_signKredyt = "1";
                                else
                                    s_signKredyt = "B";

                                if (s_signKredyt != "B")
                                {
                                    if (MySubstring(nr_min, 1, 1) == "D")
                                        kwota = MySubstring(arrLinia[i], 16, arrLinia[i].IndexOf(",", 16) - 13);
                                    else
                                    {
                                        kwota = MySubstring(arrLinia[i], 15, arrLinia[i].IndexOf(",", 15) - 12);
                                        kwota = kwota.Replace("R", "");
                                    }

                                    bDebitOrCreditFromSign = true;
                                }
                            }
                            #endregion
                            #region Uznanie ze znakiem na pozycji 15
                            // Fourth layout: the same for C, so "NC" becomes "CC". It reuses the
                            // nr_min built in the third layout.
                            if (!bDebitOrCreditFromSign)
                            {
                                if (MySubstring(nr_min, 0, 1) == "C")
                                    s_signKredyt = "0";
                                else
                                    s_signKredyt = "B";

                                if (s_signKredyt != "B")
                                {
                                    if (MySubstring(nr_min, 1, 1) == "C")
                                        kwota = MySubstring(arrLinia[i], 16, arrLinia[i].IndexOf(",", 16) - 13);
                                    else
                                    {
                                        kwota = MySubstring(arrLinia[i], 15, arrLinia[i].IndexOf(",", 15) - 12);
                                        kwota = kwota.Replace("R", "");
                                        kwota = kwota.Replace("Y", "");
                                        kwota = kwota.Replace("P", "");
                                    }
                                    bDebitOrCreditFromSign = true;
                                }
                            }
                            #endregion
                            #region Pole 61 bez daty księgowania
                            // Fifth layout: a :61: line without the four-digit booking date, with
                            // the mark at offset 10 and "N" at 11. For ":61:230116CN1234,56"
                            // nr_min is "CC", the comma is at 16 and the slice from 12 has 16 - 9
                            // = 7 characters, "1234,56".
                            if (!bDebitOrCreditFromSign)
                            {
                                s_signKredyt = "B";
                                string ss_sign = MySubstring(arrLinia[i], 10, 2);
                                if (ss_sign.IndexOf("N") >= 0)
                                {
                                    nr_min = MySubstring(arrLinia[i], 10, 2).Replace("N", MySubstring(arrLinia[i], 10, 1));
                                    if (MySubstring(nr_min, 0, 1) == "D") s_signKredyt = "1";
                                    if (MySubstring(nr_min, 0, 1) == "C") s_signKredyt = "0";

                                    if (s_signKredyt != "B")
                                    {
                                        kwota = MySubstring(arrLinia[i], 12, arrLinia[i].IndexOf(",", 12) - 9);
                                        bDebitOrCreditFromSign = true;
                                    }
                                }
                            }
                            #endregion
                            #region Znak na pozycji 10
                            // Sixth layout: a single mark at offset 10 with no "N". For
                            // ":61:230116C1234,56" the comma is at 15 and the slice from offset 11
                            // has 15 - 8 = 7 characters, "1234,56".
                            if (!bDebitOrCreditFromSign)
                            {
                                s_signKredyt = "B";
                                nr_min = MySubstring(arrLinia[i], 10, 1);
                                if (MySubstring(nr_min, 0, 1) == "D") s_signKredyt = "1";
                                if (MySubstring(nr_min, 0, 1) == "C") s_signKredyt = "0";

                                if (s_signKredyt != "B")
                                {
                                    kwota = MySubstring(arrLinia[i], 11, arrLinia[i].IndexOf(",", 12) - 8);
                                    kwota = kwota.Replace("R", "");
                                    kwota = kwota.Replace("Y", "");
                                    kwota = kwota.Replace("P", "");
                                    kwota = kwota.Replace("K", "");
                                    // If nothing is left after the letters are removed,
                                    // KwotaDoZnaku takes the amount from the text starting at
                                    // offset 11.
                                    if (kwota == "")
                                    {
                                        kwota = KwotaDoZnaku(MySubstring(arrLinia[i], 11));
                                    }
                                    kwota = kwota.Replace(" ", "");
                                    bDebitOrCreditFromSign = true;
                                }
                            }
                            #endregion
                            #region Znak minus na pozycji 15
                            // Last layout, which always decides: a "-" at offset 15 means debit
                            // and anything else means credit. dataOpt is set from the :61: date
                            // here even when an opening balance has been seen.
                            if (!bDebitOrCreditFromSign)
                            {
                                s_signKredyt = "B";
                                nr_min = MySubstring(arrLinia[i], 14, 2);
                                if (MySubstring(nr_min, 1, 1) == "-") s_signKredyt = "1";
                                else s_signKredyt = "0";

                                if (MySubstring(arrLinia[i], 4, 3) != "201")
                                {
                                    dataOpt = "20" + MySubstring(arrLinia[i], 4, 2) + "-" + MySubstring(arrLinia[i], 6, 2) + "-" + MySubstring(arrLinia[i], 8, 2);
                                }
                                else
                                {
                                    dataOpt = "20" + MySubstring(arrLinia[i], 4, 2) + "-" + MySubstring(arrLinia[i], 6, 2) + "-" + MySubstring(arrLinia[i], 8, 2);
                                }

                                if (s_signKredyt != "B")
                                {
                                    // The slice starts at offset 16, and its length is the first
                                    // comma found from offset 12 minus 13.
                                    kwota = MySubstring(arrLinia[i], 16, arrLinia[i].IndexOf(",", 12) - 13);
                                    kwota = kwota.Replace(" ", "");
                                    kwota = kwota.Replace(".", "");
                                    // A slice holding "DN000" is cut to start at "DN". Leading D,
                                    // N and 0 characters are then removed and the sign set to
                                    // debit, so "DN0001234,56" becomes "1234,56". "CN000" is
                                    // handled the same way for credit.
                                    if (kwota.Contains("DN000"))
                                    {
                                        kwota = MySubstring(kwota, kwota.IndexOf("DN"), kwota.Length);
                                        while (kwota[0] == 'D' || kwota[0] == 'N' || kwota[0] == '0')
                                        {
                                            kwota = MySubstring(kwota, 1, kwota.Length);
                                            s_signKredyt = "1";
                                        }
                                    }
                                    if (kwota.Contains("CN000"))
                                    {
                                        kwota = MySubstring(kwota, kwota.IndexOf("CN"), kwota.Length);
                                        while (kwota[0] == 'C' || kwota[0] == 'N' || kwota[0] == '0')
                                        {
                                            kwota = MySubstring(kwota, 1, kwota.Length);
                                            s_signKredyt = "0";
                                        }
                                    }
                                    bDebitOrCreditFromSign = true;
                                }
                            }
                            #endregion
                            #region Znak kwoty i format
                            // A leading D or C still on the amount overrides the sign, so
                            // "D1234,56" becomes "1234,56" as a debit.
                            if (MySubstring(kwota, 0, 1) == "D")
                            {
                                kwota = MySubstring(kwota, 1);
                                s_signKredyt = "1";
                            }
                            if (MySubstring(kwota, 0, 1) == "C")
                            {
                                kwota = MySubstring(kwota, 1);
                                s_signKredyt = "0";
                            }

                            // Every amount passes through KwotaDoZnaku before its sign and decimal
                            // separator are fixed.
                            kwota = KwotaDoZnaku(kwota);

                            // A debit "1234,56" becomes "-1234,56" and then "-1234.56". A credit
                            // gets no sign.
                            if (s_signKredyt == "1") kwota = "-" + kwota.Replace("-", "");
                            kwota = kwota.Replace(",", ".");
                            kwota = kwota.TrimStart("0".ToCharArray());
                            // An amount made only of zeros, such as "000", is empty after
                            // trimming. It is written back as "0", and i_DalszeTlo stops its
                            // insert while it is still counted.
                            if (kwota == "")
                            {
                                kwota = "0";
                                i_DalszeTlo = true;
                            }
                            #endregion
                            // Following untagged lines are appended to Tresc. The loop stops with
                            // i on the next line starting with ":", or on the last entry, so the
                            // :86: test below sees that line in the same pass.
                            i++;
                            while (i < arrLinia.Length - 1 && MySubstring(arrLinia[i], 0, 1) != ":")
                            {
                                i++;
                                Tresc += arrLinia[i];
                            }
                            // A tag other than :61: or :86: is left for the outer loop.
                            if (i == arrLinia.Length || (MySubstring(arrLinia[i], 0, 1) == ":" && MySubstring(arrLinia[i], 0, 4) != ":61:" && MySubstring(arrLinia[i], 0, 4) != ":86:"))
                            {
                                // The outer for loop increments i before its next pass, so
                                // stepping back makes that pass start on the tag that ended this
                                // position.
                                i--;
                                break;
                            }
                        }
                        #endregion

                        #region Operacje na polu 86
                        // Completes the position started by the last :61: line and saves it at the
                        // end of this block.
                        if (MySubstring(arrLinia[i], 0, 4) == ":86:")
                        {
                            // Cleared so that neither the next :61: line nor the end of the file
                            // saves this position a second time.
                            KontynuujOperacje = false;
                            // This exact entry is replaced by "xxxx", which leaves nothing after
                            // offset 4 for the description and no tag for later checks.
                            if (arrLinia[i] == ":86:020")
                            {
                                arrLinia[i] = "xxxx";
                            }
                            // Collects the whole description: the text after ":86:" plus every
                            // following entry up to the next tag.
                            string trGet86 = MySubstring(arrLinia[i], 4);
                            int iTemp = 0;
                            int iTemp2 = 0;
                            DataRow[] DRkonta;
                            #region Rozpoznanie podzielonej płatności
                            // Any of these markers in the first :86: entry sets SplitPayment
                            // before CzySplitPayment is called when the position is saved.
                            if (arrLinia[i].ToUpper()?.Contains("00S27") == true) SplitPayment = true;
                            if (arrLinia[i].ToUpper()?.Contains("00S26") == true) SplitPayment = true;
                            if (arrLinia[i].ToUpper()?.Contains("VATWPRZELEW") == true) SplitPayment = true;
                            if (arrLinia[i].ToUpper()?.Contains("VATMPRZELEW") == true) SplitPayment = true;
                            if (arrLinia[i].ToUpper()?.Contains("^34005") == true) SplitPayment = true;
                            #endregion
                            i++;
                            // ":86:" is removed before the first-character test, so repeated
                            // ":86:" entries count as continuation. ":86:abc" followed by
                            // ":86:def" gives "abcdef" without the <ENTER> flag.
                            while (i < arrLinia.Length && (MySubstring(arrLinia[i].Replace(":86:", ""), 0, 1) != ":"))
                            {
                                // The raw continuation entries go into Tresc here, because the
                                // outer loop will not visit them.
                                Tresc += arrLinia[i];

                                // Only these two markers are checked again on continuation
                                // entries.
                                if (arrLinia[i]?.ToUpper()?.Contains("VATWPRZELEW") == true) SplitPayment = true;
                                if (arrLinia[i]?.ToUpper()?.Contains("VATMPRZELEW") == true) SplitPayment = true;

                                arrLinia[i] = arrLinia[i].Replace(":86:", "");

                                // With the flag, every entry consumed here is joined with
                                // "<ENTER>", the empty ones between real lines included.
                                if (bExtendedObsluga_86)
                                {
                                    trGet86 = trGet86 + "<ENTER>" + arrLinia[i];
                                }
                                else
                                {
                                    trGet86 += arrLinia[i];
                                }
                                i++;
                            }
                            // Quotes are removed, and a fixed list of single characters is
                            // replaced by Polish letters, before any marker is searched.
                            trGet86 = trGet86.Replace("'", "");
                            trGet86 = trGet86.Replace("\"", "");
                            trGet86 = trGet86.Replace("ŕ", "Ó");
                            trGet86 = trGet86.Replace("¡", "Ą");
                            trGet86 = trGet86.Replace("¤", "Ą");
                            trGet86 = trGet86.Replace("¦", "Ś");
                            trGet86 = trGet86.Replace("¨", "Ę");
                            trGet86 = trGet86.Replace("©", "ę");
                            trGet86 = trGet86.Replace("ť", "Ł");
                            trGet86 = trGet86.Replace("\u0088", "ł");
                            trGet86 = trGet86.Replace("\u0098", "ś");
                            trGet86 = trGet86.Replace("ă", "Ń");
                            // This default for @Dodatkowe is replaced by any "63" segment or by
                            // the <00 to <10 text found below.
                            LiniaBufor = trGet86;
                            // The inner loop stopped on the next tag or past the end. Stepping
                            // back lets the outer loop's increment land on that tag.
                            i--;
                            // Both fields start as the full description. Each marker block found
                            // below overwrites them, so when several markers are present the last
                            // matching block in this order wins.
                            KontrahentInfo = trGet86;
                            SzczegolSTR = trGet86;
                            // Tests written as "> 0" ignore a marker at the very start of the
                            // text, while those written as ">= 0" or "> -1" accept it. For "OD:
                            // ABC; TYT.: Faktura 12; TNR: 5", KontrahentInfo becomes "Faktura 12"
                            // once "TYT.:" and ";" are removed and the text trimmed.
                            iTemp = trGet86.ToUpper().IndexOf("TYT.:");
                            if (iTemp > 0)
                            {
                                int iTemp2x = trGet86.ToUpper().IndexOf("TNR:");
                                if (iTemp2x > iTemp)
                                {
                                    KontrahentInfo = MySubstring(trGet86, iTemp, iTemp2x - iTemp);
                                }
                                else
                                {
                                    KontrahentInfo = MySubstring(trGet86, iTemp);
                                }
                                KontrahentInfo = KontrahentInfo.Replace("TYT.:", "");
                                KontrahentInfo = KontrahentInfo.Replace(";", "").Trim();
                            }
                            // /REMI/ runs up to the next "//". ?25, ?26, ?27 and "//" are removed
                            // from the result, and the three codes are also removed from trGet86
                            // so later searches no longer see them.
                            iTemp = trGet86.ToUpper().IndexOf("/REMI/");
                            if (iTemp > 0)
                            {
                                int iTemp2x = trGet86.ToUpper().IndexOf("//", iTemp);
                                if (iTemp2x > iTemp)
                                {
                                    KontrahentInfo = MySubstring(trGet86, iTemp, iTemp2x - iTemp);
                                }
                                else
                                {
                                    KontrahentInfo = MySubstring(trGet86, iTemp);
                                }
                                KontrahentInfo = KontrahentInfo.Replace("/REMI/", "");
                                KontrahentInfo = KontrahentInfo.Replace("?25", "");
                                KontrahentInfo = KontrahentInfo.Replace("?26", "");
                                KontrahentInfo = KontrahentInfo.Replace("?27", "");
                                KontrahentInfo = KontrahentInfo.Replace("//", "").Trim();
                                trGet86 = trGet86.Replace("?25", "");
                                trGet86 = trGet86.Replace("?26", "");
                                trGet86 = trGet86.Replace("?27", "");
                            }
                            // /PY/ runs up to /OB/, and both labels are removed.
                            iTemp = trGet86.ToUpper().IndexOf("/PY/");
                            if (iTemp > 0)
                            {
                                int iTemp2x = trGet86.ToUpper().IndexOf("/OB/", iTemp);
                                if (iTemp2x > iTemp)
                                {
                                    KontrahentInfo = MySubstring(trGet86, iTemp, iTemp2x - iTemp);
                                }
                                else
                                {
                                    KontrahentInfo = MySubstring(trGet86, iTemp);
                                }
                                KontrahentInfo = KontrahentInfo.Replace("/PY/", "");
                                KontrahentInfo = KontrahentInfo.Replace("/OB/", "").Trim();
                            }
                            // Here the "TYTUŁEM.:" label stays in the text, which runs from the
                            // label to the end.
                            iTemp = trGet86.ToUpper().IndexOf("TYTUŁEM.:");
                            if (iTemp > 0) KontrahentInfo = MySubstring(trGet86, iTemp);
                            // A ^63 segment, like the ~63, ?63, >63, <63 and +63 segments below,
                            // replaces LiniaBufor with everything after the three-character
                            // marker.
                            iTemp = trGet86.ToUpper().IndexOf("^63");
                            if (iTemp > 0)
                            {
                                LiniaBufor = MySubstring(trGet86, iTemp + 3);
                            }
                            // ^20 runs up to ^32 with the subfield codes removed. "X^20Faktura
                            // ^21nr 5^32ABC" gives "Faktura nr 5".
                            iTemp = trGet86.ToUpper().IndexOf("^20");
                            if (iTemp > 0)
                            {
                                int iTemp2x = trGet86.ToUpper().IndexOf("^20");
                                int iTemp2o = trGet86.ToUpper().IndexOf("^32");
                                if (iTemp2o > iTemp2x)
                                {
                                    KontrahentInfo = MySubstring(trGet86, iTemp2x + 3, iTemp2o - iTemp2x - 3);
                                }
                                else
                                {
                                    KontrahentInfo = MySubstring(trGet86, iTemp2x + 3);
                                }
                                KontrahentInfo = KontrahentInfo.Replace("^20", "");
                                KontrahentInfo = KontrahentInfo.Replace("^21", "");
                                KontrahentInfo = KontrahentInfo.Replace("^22", "");
                                KontrahentInfo = KontrahentInfo.Replace("^23", "");
                                KontrahentInfo = KontrahentInfo.Replace("^24", "");
                                KontrahentInfo = KontrahentInfo.Replace("^25", "");
                                KontrahentInfo = KontrahentInfo.Replace("^", "");
                            }
                            iTemp = trGet86.ToUpper().IndexOf("~63");
                            if (iTemp > 0)
                            {
                                LiniaBufor = MySubstring(trGet86, iTemp + 3);
                            }
                            // The end marker is the first of ~28, ~29, ~30, ~31 and ~32 that is
                            // present, checked in that order.
                            iTemp = trGet86.ToUpper().IndexOf("~20");
                            if (iTemp > 0)
                            {
                                int iTemp2x = trGet86.ToUpper().IndexOf("~20");
                                int iTemp2o = trGet86.ToUpper().IndexOf("~28");
                                if (iTemp2o == -1) iTemp2o = trGet86.ToUpper().IndexOf("~29");
                                if (iTemp2o == -1) iTemp2o = trGet86.ToUpper().IndexOf("~30");
                                if (iTemp2o == -1) iTemp2o = trGet86.ToUpper().IndexOf("~31");
                                if (iTemp2o == -1) iTemp2o = trGet86.ToUpper().IndexOf("~32");
                                if (iTemp2o > iTemp2x)
                                {
                                    KontrahentInfo = MySubstring(trGet86, iTemp2x + 3, iTemp2o - iTemp2x - 3);
                                }
                                else
                                {
                                    KontrahentInfo = MySubstring(trGet86, iTemp2x + 3);
                                }
                                KontrahentInfo = KontrahentInfo.Replace("~20", "");
                                KontrahentInfo = KontrahentInfo.Replace("~21", "");
                                KontrahentInfo = KontrahentInfo.Replace("~22", "");
                                KontrahentInfo = KontrahentInfo.Replace("~23", "");
                                KontrahentInfo = KontrahentInfo.Replace("~24", "");
                                KontrahentInfo = KontrahentInfo.Replace("~25", "");
                                KontrahentInfo = KontrahentInfo.Replace("~", "");
                            }
                            iTemp = trGet86.ToUpper().IndexOf("?63");
                            if (iTemp > 0)
                            {
                                LiniaBufor = MySubstring(trGet86, iTemp + 3);
                            }
                            // The start is ?20, else ?24, else ?26. The end is ?29, else ?30.
                            // Every remaining "?" character is removed from the result.
                            iTemp = trGet86.ToUpper().IndexOf("?20");
                            if (iTemp == -1)
                            {
                                iTemp = trGet86.ToUpper().IndexOf("?24");
                            }
                            if (iTemp == -1)
                            {
                                iTemp = trGet86.ToUpper().IndexOf("?26");
                            }
                            if (iTemp > 0)
                            {
                                int iTemp2x = iTemp;
                                int iTemp2o = trGet86.ToUpper().IndexOf("?29");
                                if (iTemp2o == -1) iTemp2o = trGet86.ToUpper().IndexOf("?30");
                                if (iTemp2o > iTemp2x)
                                {
                                    KontrahentInfo = MySubstring(trGet86, iTemp2x + 3, iTemp2o - iTemp2x - 3);
                                }
                                else
                                {
                                    KontrahentInfo = MySubstring(trGet86, iTemp2x + 3);
                                }
                                KontrahentInfo = KontrahentInfo.Replace("?26", "");
                                KontrahentInfo = KontrahentInfo.Replace("?27", "");
                                KontrahentInfo = KontrahentInfo.Replace("?28", "");
                                KontrahentInfo = KontrahentInfo.Replace("?29", "");
                                KontrahentInfo = KontrahentInfo.Replace("?", "");
                            }
                            iTemp = trGet86.ToUpper().IndexOf(">63");
                            if (iTemp > 0)
                            {
                                LiniaBufor = MySubstring(trGet86, iTemp + 3);
                            }
                            // Unlike the other families, a >20 at offset 0 is accepted. >31
                            // becomes the end when >30 is missing or sits at offset 0.
                            iTemp = trGet86.ToUpper().IndexOf(">20");
                            if (iTemp >= 0)
                            {
                                int iTemp2x = trGet86.ToUpper().IndexOf(">20");
                                int iTemp2o = trGet86.ToUpper().IndexOf(">30");
                                if (iTemp2o < 1) iTemp2o = trGet86.ToUpper().IndexOf(">31");
                                if (iTemp2o > iTemp2x)
                                {
                                    KontrahentInfo = MySubstring(trGet86, iTemp2x + 3, iTemp2o - iTemp2x - 3);
                                }
                                else
                                {
                                    KontrahentInfo = MySubstring(trGet86, iTemp2x + 3);
                                }
                                KontrahentInfo = KontrahentInfo.Replace(">20", "");
                                KontrahentInfo = KontrahentInfo.Replace(">21", "");
                                KontrahentInfo = KontrahentInfo.Replace(">22", "");
                                KontrahentInfo = KontrahentInfo.Replace(">23", "");
                                KontrahentInfo = KontrahentInfo.Replace(">24", "");
                                KontrahentInfo = KontrahentInfo.Replace(">25", "");
                                KontrahentInfo = KontrahentInfo.Replace(">", "");
                            }
                            iTemp = trGet86.ToUpper().IndexOf("<63");
                            if (iTemp > 0)
                            {
                                LiniaBufor = MySubstring(trGet86, iTemp + 3);
                            }
                            // <20 ends at <27, or at <30 when <27 is absent or comes earlier, or
                            // otherwise at the end of the text.
                            iTemp = trGet86.ToUpper().IndexOf("<20");
                            if (iTemp > 0)
                            {
                                int iTemp2x = trGet86.ToUpper().IndexOf("<20");
                                int iTemp2o = trGet86.ToUpper().IndexOf("<27");

                                if (iTemp2o > iTemp2x)
                                {
                                    KontrahentInfo = MySubstring(trGet86, iTemp2x + 3, iTemp2o - iTemp2x - 3);
                                }
                                else
                                {
                                    iTemp2o = trGet86.ToUpper().IndexOf("<30");
                                    if (iTemp2o > iTemp2x)
                                    {
                                        KontrahentInfo = MySubstring(trGet86, iTemp2x + 3, iTemp2o - iTemp2x - 3);
                                    }
                                    else
                                    {
                                        KontrahentInfo = MySubstring(trGet86, iTemp2x + 3);
                                    }
                                }
                                KontrahentInfo = KontrahentInfo.Replace("<20", "");
                                KontrahentInfo = KontrahentInfo.Replace("<21", "");
                                KontrahentInfo = KontrahentInfo.Replace("<22", "");
                                KontrahentInfo = KontrahentInfo.Replace("<23", "");
                                KontrahentInfo = KontrahentInfo.Replace("<24", "");
                                KontrahentInfo = KontrahentInfo.Replace("<25", "");
                                KontrahentInfo = KontrahentInfo.Replace("<26", "");
                                KontrahentInfo = KontrahentInfo.Replace("<", "");
                            }
                            iTemp = trGet86.ToUpper().IndexOf("+63");
                            if (iTemp > 0)
                            {
                                LiniaBufor = MySubstring(trGet86, iTemp + 3);
                            }
                            // The same pattern for the "+" family, ending at +30.
                            iTemp = trGet86.ToUpper().IndexOf("+20");
                            if (iTemp > 0)
                            {
                                int iTemp2x = trGet86.ToUpper().IndexOf("+20");
                                int iTemp2o = trGet86.ToUpper().IndexOf("+30");
                                if (iTemp2o == -1) iTemp2o = trGet86.ToUpper().IndexOf("+30");
                                if (iTemp2o > iTemp2x)
                                {
                                    KontrahentInfo = MySubstring(trGet86, iTemp2x + 3, iTemp2o - iTemp2x - 3);
                                }
                                else
                                {
                                    KontrahentInfo = MySubstring(trGet86, iTemp2x + 3);
                                }
                                KontrahentInfo = KontrahentInfo.Replace("+20", "");
                                KontrahentInfo = KontrahentInfo.Replace("+21", "");
                                KontrahentInfo = KontrahentInfo.Replace("+22", "");
                                KontrahentInfo = KontrahentInfo.Replace("+23", "");
                                KontrahentInfo = KontrahentInfo.Replace("+24", "");
                                KontrahentInfo = KontrahentInfo.Replace("+25", "");
                                KontrahentInfo = KontrahentInfo.Replace("+", "");
                            }
                            // Outer spaces are trimmed and double spaces are replaced once.
                            KontrahentInfo = KontrahentInfo.Trim();
                            KontrahentInfo = KontrahentInfo.Replace("  ", " ");
                            // SzczegolSTR, later written as @Kontrahent, is taken from "OD:",
                            // "DLA:" or "KONTRAHENT:", each running up to the next label with the
                            // label and ";" removed. "Przelew OD: ABC; TYT.: X" gives "ABC".
                            iTemp = trGet86.ToUpper().IndexOf("OD:");
                            if (iTemp > 0)
                            {
                                int iTemp2x = trGet86.ToUpper().IndexOf("TYT.:");
                                if (iTemp2x > iTemp)
                                {
                                    SzczegolSTR = MySubstring(trGet86, iTemp, iTemp2x - iTemp);
                                }
                                else
                                {
                                    SzczegolSTR = MySubstring(trGet86, iTemp);
                                }
                                SzczegolSTR = SzczegolSTR.Replace("OD:", "");
                                SzczegolSTR = SzczegolSTR.Replace(";", "").Trim();
                            }
                            iTemp = trGet86.ToUpper().IndexOf("DLA:");
                            if (iTemp > 0)
                            {
                                int iTemp2x = trGet86.ToUpper().IndexOf("TYT.:");
                                if (iTemp2x > iTemp)
                                {
                                    SzczegolSTR = MySubstring(trGet86, iTemp, iTemp2x - iTemp);
                                }
                                else
                                {
                                    SzczegolSTR = MySubstring(trGet86, iTemp);
                                }
                                SzczegolSTR = SzczegolSTR.Replace("DLA:", "");
                                SzczegolSTR = SzczegolSTR.Replace(";", "").Trim();
                            }
                            iTemp = trGet86.ToUpper().IndexOf("KONTRAHENT:");
                            if (iTemp > 0)
                            {
                                int iTemp2x = trGet86.ToUpper().IndexOf("TNR:");

                                if (iTemp2x > iTemp)
                                {
                                    SzczegolSTR = MySubstring(trGet86, iTemp, iTemp2x - iTemp);
                                }
                                else
                                {
                                    SzczegolSTR = MySubstring(trGet86, iTemp);
                                }
                                SzczegolSTR = SzczegolSTR.Replace("KONTRAHENT:", "");
                                SzczegolSTR = SzczegolSTR.Replace(";", "").Trim();
                            }
                            // With /NAME/, the text runs to /REMI/ and /NAME/, /ADDR/ and ?21 to
                            // ?26 are removed. Without it, /BENM/ or /ORDP/ up to the next "//" is
                            // used with every "/" dropped. In both branches ?21 to ?26 are removed
                            // from trGet86 before the later searches.
                            iTemp = trGet86.ToUpper().IndexOf("/NAME/");
                            if (iTemp > -1)
                            {
                                int iTemp2x = trGet86.ToUpper().IndexOf("/REMI/", iTemp);

                                if (iTemp2x > iTemp)
                                {
                                    SzczegolSTR = MySubstring(trGet86, iTemp, iTemp2x - iTemp);
                                }
                                else
                                {
                                    SzczegolSTR = MySubstring(trGet86, iTemp);
                                }
                                SzczegolSTR = SzczegolSTR.Replace("/NAME/", "");
                                SzczegolSTR = SzczegolSTR.Replace("/ADDR/", "");
                                SzczegolSTR = SzczegolSTR.Replace("?21", "");
                                SzczegolSTR = SzczegolSTR.Replace("?22", "");
                                SzczegolSTR = SzczegolSTR.Replace("?23", "");
                                SzczegolSTR = SzczegolSTR.Replace("?24", "");
                                SzczegolSTR = SzczegolSTR.Replace("?25", "");
                                SzczegolSTR = SzczegolSTR.Replace("?26", "");

                                trGet86 = trGet86.Replace("?21", "");
                                trGet86 = trGet86.Replace("?22", "");
                                trGet86 = trGet86.Replace("?23", "");
                                trGet86 = trGet86.Replace("?24", "");
                                trGet86 = trGet86.Replace("?25", "");
                                trGet86 = trGet86.Replace("?26", "");
                            }
                            else
                            {
                                trGet86 = trGet86.Replace("?21", "");
                                trGet86 = trGet86.Replace("?22", "");
                                trGet86 = trGet86.Replace("?23", "");
                                trGet86 = trGet86.Replace("?24", "");
                                trGet86 = trGet86.Replace("?25", "");
                                trGet86 = trGet86.Replace("?26", "");

                                iTemp = trGet86.ToUpper().IndexOf("/BENM/");
                                if (iTemp > -1)
                                {
                                    int iTemp2x = trGet86.ToUpper().IndexOf("//", iTemp);

                                    if (iTemp2x > iTemp)
                                    {
                                        SzczegolSTR = MySubstring(trGet86, iTemp, iTemp2x - iTemp);
                                    }
                                    else
                                    {
                                        SzczegolSTR = MySubstring(trGet86, iTemp);
                                    }
                                    SzczegolSTR = SzczegolSTR.Replace("/BENM/", "");
                                    SzczegolSTR = SzczegolSTR.Replace("/", "").Trim();
                                }
                                iTemp = trGet86.ToUpper().IndexOf("/ORDP/");
                                if (iTemp > -1)
                                {
                                    int iTemp2x = trGet86.ToUpper().IndexOf("//", iTemp);

                                    if (iTemp2x > iTemp)
                                    {
                                        SzczegolSTR = MySubstring(trGet86, iTemp, iTemp2x - iTemp);
                                    }
                                    else
                                    {
                                        SzczegolSTR = MySubstring(trGet86, iTemp);
                                    }
                                    SzczegolSTR = SzczegolSTR.Replace("/ORDP/", "");
                                    SzczegolSTR = SzczegolSTR.Replace("/", "").Trim();
                                }
                            }
                            // /OB/ runs up to /BO/, and the numbered labels /OB1/ to /OB4/ are
                            // removed.
                            iTemp = trGet86.ToUpper().IndexOf("/OB/");
                            if (iTemp > -1)
                            {
                                int iTemp2x = trGet86.ToUpper().IndexOf("/BO/", iTemp);

                                if (iTemp2x > iTemp)
                                {
                                    SzczegolSTR = MySubstring(trGet86, iTemp, iTemp2x - iTemp);
                                }
                                else
                                {
                                    SzczegolSTR = MySubstring(trGet86, iTemp);
                                }
                                SzczegolSTR = SzczegolSTR.Replace("/OB/", "");
                                SzczegolSTR = SzczegolSTR.Replace("/OB1/", "");
                                SzczegolSTR = SzczegolSTR.Replace("/OB2/", "");
                                SzczegolSTR = SzczegolSTR.Replace("/OB3/", "");
                                SzczegolSTR = SzczegolSTR.Replace("/OB4/", "");
                                SzczegolSTR = SzczegolSTR.Replace("/BO/", "").Trim();
                            }
                            // The start is 38 characters past the start of "NADAWCA", moved left
                            // until the preceding character is a space, and the text runs to "
                            // TRE". With NADAWCA at 10, the walk starts at 48, and if the last
                            // space before that is at 44, the text starts at 45. "Nadawca" and "
                            // Tre" are removed only in that letter case.
                            iTemp = trGet86.ToUpper().IndexOf("NADAWCA");
                            if (iTemp > -1)
                            {
                                iTemp = iTemp + 38;
                                while (MySubstring(trGet86, iTemp - 1, 1) != " ")
                                {
                                    iTemp--;
                                }

                                int iTemp2x = trGet86.ToUpper().IndexOf(" TRE", iTemp);

                                if (iTemp2x > iTemp)
                                {
                                    SzczegolSTR = MySubstring(trGet86, iTemp, iTemp2x - iTemp);
                                }
                                else
                                {
                                    SzczegolSTR = MySubstring(trGet86, iTemp);
                                }
                                SzczegolSTR = SzczegolSTR.Replace("Nadawca", "");
                                SzczegolSTR = SzczegolSTR.Replace(" Tre", "").Trim();
                            }
                            // The same walk and cut for "ADRESAT".
                            iTemp = trGet86.ToUpper().IndexOf("ADRESAT");
                            if (iTemp > -1)
                            {
                                iTemp = iTemp + 38;
                                while (MySubstring(trGet86, iTemp - 1, 1) != " ")
                                {
                                    iTemp--;
                                }

                                int iTemp2x = trGet86.ToUpper().IndexOf(" TRE", iTemp);

                                if (iTemp2x > iTemp)
                                {
                                    SzczegolSTR = MySubstring(trGet86, iTemp, iTemp2x - iTemp);
                                }
                                else
                                {
                                    SzczegolSTR = MySubstring(trGet86, iTemp);
                                }
                                SzczegolSTR = SzczegolSTR.Replace("Adresat", "");
                                SzczegolSTR = SzczegolSTR.Replace(" Tre", "").Trim();
                            }
                            // ^32 up to ^38 replaces SzczegolSTR. For "X^20Faktura ^21nr 5^32ABC"
                            // it becomes "ABC".
                            iTemp = trGet86.ToUpper().IndexOf("^32");
                            if (iTemp > 0)
                            {
                                SzczegolSTR = MySubstring(trGet86, iTemp + 3);
                                iTemp = SzczegolSTR.ToUpper().IndexOf("^38");
                                if (iTemp >= 0)
                                {
                                    SzczegolSTR = SzczegolSTR.Substring(0, iTemp);
                                }
                                SzczegolSTR = SzczegolSTR.Replace("^33", "");
                                SzczegolSTR = SzczegolSTR.Replace("^34", "");
                                SzczegolSTR = SzczegolSTR.Replace("^35", "");
                                SzczegolSTR = SzczegolSTR.Replace("^36", "");
                                SzczegolSTR = SzczegolSTR.Replace("^62", "");
                                SzczegolSTR = SzczegolSTR.Replace("^", "");
                            }
                            // ~38 up to ~60, ~62 or ~63 fills kontoFirmy, which is later written
                            // as @KontoKontrahenta.
                            iTemp = trGet86.ToUpper().IndexOf("~38");
                            if (iTemp >= 0)
                            {
                                int iTemp2x = trGet86.ToUpper().IndexOf("~60");
                                if (iTemp2x == -1) iTemp2x = trGet86.ToUpper().IndexOf("~62");
                                if (iTemp2x == -1) iTemp2x = trGet86.ToUpper().IndexOf("~63");
                                if (iTemp2x > iTemp)
                                {
                                    kontoFirmy = MySubstring(trGet86, iTemp + 3, iTemp2x - iTemp - 3);
                                }
                                else
                                {
                                    kontoFirmy = MySubstring(trGet86, iTemp + 3);
                                }
                            }
                            // ~32 ends at the first of ~38, ~37, ~36, ~35 and ~34 that is present,
                            // checked in that order.
                            iTemp = trGet86.ToUpper().IndexOf("~32");
                            if (iTemp > 0)
                            {
                                int iTemp2x = trGet86.ToUpper().IndexOf("~32");
                                int iTemp2o = trGet86.ToUpper().IndexOf("~38");
                                if (iTemp2o == -1) iTemp2o = trGet86.ToUpper().IndexOf("~37");
                                if (iTemp2o == -1) iTemp2o = trGet86.ToUpper().IndexOf("~36");
                                if (iTemp2o == -1) iTemp2o = trGet86.ToUpper().IndexOf("~35");
                                if (iTemp2o == -1) iTemp2o = trGet86.ToUpper().IndexOf("~34");
                                if (iTemp2o > iTemp2x)
                                {
                                    SzczegolSTR = MySubstring(trGet86, iTemp2x + 3, iTemp2o - iTemp2x - 3);
                                }
                                else
                                {
                                    SzczegolSTR = MySubstring(trGet86, iTemp2x + 3);
                                }
                                SzczegolSTR = SzczegolSTR.Replace("~33", "");
                                SzczegolSTR = SzczegolSTR.Replace("~34", "");
                                SzczegolSTR = SzczegolSTR.Replace("~35", "");
                                SzczegolSTR = SzczegolSTR.Replace("~36", "");
                                SzczegolSTR = SzczegolSTR.Replace("~62", "");
                                SzczegolSTR = SzczegolSTR.Replace("~", "");
                            }
                            // ?32 runs to the end of the text, then is cut at whichever of ?30 and
                            // ?35 comes first.
                            iTemp = trGet86.ToUpper().IndexOf("?32");
                            if (iTemp > 0)
                            {
                                SzczegolSTR = MySubstring(trGet86, iTemp + 3);
                                SzczegolSTR = SzczegolSTR.Replace("?33", "");
                                iTemp = SzczegolSTR.ToUpper().IndexOf("?30");
                                if (iTemp >= 0)
                                {
                                    SzczegolSTR = SzczegolSTR.Substring(0, iTemp);
                                }
                                iTemp = SzczegolSTR.ToUpper().IndexOf("?35");
                                if (iTemp >= 0)
                                {
                                    SzczegolSTR = SzczegolSTR.Substring(0, iTemp);
                                }
                                SzczegolSTR = SzczegolSTR.Replace("?32", "");
                                SzczegolSTR = SzczegolSTR.Replace("?33", "");
                                SzczegolSTR = SzczegolSTR.Replace("?34", "");
                                SzczegolSTR = SzczegolSTR.Replace("?", "");
                            }
                            // >32 text is cut at >34 and at "ELIXIR". When a >31 is present, the
                            // text between >31 and >32 becomes kontoFirmy. Without >32, a >34
                            // segment is used instead.
                            iTemp = trGet86.ToUpper().IndexOf(">32");
                            if (iTemp > 0)
                            {
                                SzczegolSTR = MySubstring(trGet86, iTemp + 3);
                                SzczegolSTR = SzczegolSTR.Replace(">33", "");
                                iTemp = SzczegolSTR.ToUpper().IndexOf(">34");
                                if (iTemp >= 0)
                                {
                                    SzczegolSTR = SzczegolSTR.Substring(0, iTemp);
                                }
                                SzczegolSTR = SzczegolSTR.Replace(">34", "");
                                SzczegolSTR = SzczegolSTR.Replace(">35", "");
                                SzczegolSTR = SzczegolSTR.Replace(">36", "");
                                SzczegolSTR = SzczegolSTR.Replace(">62", "");
                                SzczegolSTR = SzczegolSTR.Replace(">", "");
                                iTemp = SzczegolSTR.ToUpper().IndexOf("ELIXIR");
                                if (iTemp > 0)
                                {
                                    SzczegolSTR = SzczegolSTR.Substring(0, iTemp);
                                    SzczegolSTR = SzczegolSTR.Trim();
                                }
                                iTemp = trGet86.ToUpper().IndexOf(">31");
                                if (iTemp >= 0)
                                {
                                    int iTemp2x = trGet86.ToUpper().IndexOf(">32");
                                    if (iTemp2x > iTemp)
                                    {
                                        kontoFirmy = MySubstring(trGet86, iTemp + 3, iTemp2x - iTemp - 3);
                                    }
                                    else
                                    {
                                        kontoFirmy = MySubstring(trGet86, iTemp + 3);
                                    }
                                }
                            }
                            else
                            {
                                iTemp = trGet86.ToUpper().IndexOf(">34");
                                if (iTemp > 0)
                                {
                                    SzczegolSTR = MySubstring(trGet86, iTemp + 3);
                                    SzczegolSTR = SzczegolSTR.Replace(">34", "");
                                    SzczegolSTR = SzczegolSTR.Replace(">35", "");
                                    SzczegolSTR = SzczegolSTR.Replace(">36", "");
                                    SzczegolSTR = SzczegolSTR.Replace(">62", "");
                                    SzczegolSTR = SzczegolSTR.Replace(">", "");
                                }
                            }
                            // /INFO/ up to the next "/" becomes kontoFirmy.
                            iTemp = trGet86.ToUpper().IndexOf("/INFO/");
                            if (iTemp >= 0)
                            {
                                int iTemp2x = trGet86.ToUpper().IndexOf("/", iTemp + 6);
                                if (iTemp2x > iTemp)
                                {
                                    kontoFirmy = MySubstring(trGet86, iTemp + 6, iTemp2x - iTemp - 6);
                                }
                                else
                                {
                                    kontoFirmy = MySubstring(trGet86, iTemp + 6);
                                }
                                kontoFirmy = kontoFirmy.Replace("/", "");
                            }
                            // Takes 26 characters starting 8 past the start of "ADRESAT" or
                            // "NABYWCA". NABYWCA is checked last and wins when both appear.
                            iTemp = trGet86.ToUpper().IndexOf("ADRESAT");
                            if (iTemp >= 0)
                            {
                                kontoFirmy = MySubstring(trGet86, iTemp + 8, 26);
                            }
                            iTemp = trGet86.ToUpper().IndexOf("NABYWCA");
                            if (iTemp >= 0)
                            {
                                kontoFirmy = MySubstring(trGet86, iTemp + 8, 26);
                            }
                            // <27 text ends at <38 or <30, and "<38" becomes a space. "<32" is
                            // then removed from trGet86, so the <32 block that follows finds
                            // nothing and does not replace this result.
                            iTemp = trGet86.ToUpper().IndexOf("<27");
                            if (iTemp > 0)
                            {
                                SzczegolSTR = MySubstring(trGet86, iTemp + 3);
                                iTemp = SzczegolSTR.ToUpper().IndexOf("<38");
                                if (iTemp >= 0)
                                {
                                    SzczegolSTR = SzczegolSTR.Substring(0, iTemp);
                                }
                                iTemp = SzczegolSTR.ToUpper().IndexOf("<30");
                                if (iTemp >= 0)
                                {
                                    SzczegolSTR = SzczegolSTR.Substring(0, iTemp);
                                }
                                SzczegolSTR = SzczegolSTR.Replace("<27", "");
                                SzczegolSTR = SzczegolSTR.Replace("<28", "");
                                SzczegolSTR = SzczegolSTR.Replace("<29", "");
                                SzczegolSTR = SzczegolSTR.Replace("<30", "");
                                SzczegolSTR = SzczegolSTR.Replace("<31", "");
                                SzczegolSTR = SzczegolSTR.Replace("<32", "");
                                SzczegolSTR = SzczegolSTR.Replace("<33", "");
                                SzczegolSTR = SzczegolSTR.Replace("<34", "");
                                SzczegolSTR = SzczegolSTR.Replace("<35", "");
                                SzczegolSTR = SzczegolSTR.Replace("<36", "");
                                SzczegolSTR = SzczegolSTR.Replace("<37", "");
                                SzczegolSTR = SzczegolSTR.Replace("<38", " ");
                                SzczegolSTR = SzczegolSTR.Replace("<", "");
                                trGet86 = trGet86.Replace("<32", "");
                            }
                            // <32 text ends at <38. When it contains <61, kontoFirmy is taken from
                            // after <61 and the text is cut before it. Otherwise it is cut at <63,
                            // and <38 up to <60 or <63 gives kontoFirmy.
                            iTemp = trGet86.ToUpper().IndexOf("<32");
                            if (iTemp > 0)
                            {
                                SzczegolSTR = MySubstring(trGet86, iTemp + 3);
                                iTemp = SzczegolSTR.ToUpper().IndexOf("<38");
                                if (iTemp >= 0)
                                {
                                    SzczegolSTR = SzczegolSTR.Substring(0, iTemp);
                                }
                                SzczegolSTR = SzczegolSTR.Replace("<33", "");
                                SzczegolSTR = SzczegolSTR.Replace("<34", "");
                                SzczegolSTR = SzczegolSTR.Replace("<35", "");
                                SzczegolSTR = SzczegolSTR.Replace("<36", "");
                                SzczegolSTR = SzczegolSTR.Replace("<62", "");
                                SzczegolSTR = SzczegolSTR.Replace("<60", " ");
                                SzczegolSTR = SzczegolSTR.Replace("<38", " ");
                                iTemp = SzczegolSTR.IndexOf("<61");
                                if (iTemp > 0)
                                {
                                    int iTemp3 = 0;
                                    iTemp3 = SzczegolSTR.IndexOf("<63");
                                    if (iTemp3 == -1)
                                    {
                                        iTemp3 = 0;
                                    }
                                    else
                                    {
                                        // The length is 26 + iTemp3. With <61 at 100 and <63 at
                                        // 132, iTemp3 = 132 - 100 - 29 = 3, and the 29 characters
                                        // cover offsets 103 to 131, exactly up to <63. Without <63
                                        // the length is 26.
                                        iTemp3 = iTemp3 - iTemp - 29;
                                    }
                                    kontoFirmy = MySubstring(SzczegolSTR, iTemp + 3, 26 + iTemp3);
                                    // The text keeps iTemp - 1 characters, so the character just
                                    // before <61 is dropped as well.
                                    SzczegolSTR = MySubstring(SzczegolSTR, 0, iTemp - 1);
                                }
                                else
                                {
                                    iTemp = SzczegolSTR.IndexOf("<63");
                                    if (iTemp > 0)
                                    {
                                        SzczegolSTR = MySubstring(SzczegolSTR, 0, iTemp - 1);
                                    }
                                    iTemp = trGet86.ToUpper().IndexOf("<38");
                                    if (iTemp >= 0)
                                    {
                                        int iTemp2x = trGet86.ToUpper().IndexOf("<60");
                                        if (iTemp2x == -1) iTemp2x = trGet86.ToUpper().IndexOf("<63");
                                        if (iTemp2x > iTemp)
                                        {
                                            kontoFirmy = MySubstring(trGet86, iTemp + 3, iTemp2x - iTemp - 3);
                                        }
                                        else
                                        {
                                            kontoFirmy = MySubstring(trGet86, iTemp + 3);
                                        }
                                    }
                                }
                                SzczegolSTR = SzczegolSTR.Replace("<", "");
                            }
                            // The same <61 rule applied to the full text, so it overrides any
                            // kontoFirmy found by the blocks above.
                            iTemp = trGet86.IndexOf("<61");
                            if (iTemp > 0)
                            {
                                int iTemp3 = 0;
                                iTemp3 = trGet86.IndexOf("<63");
                                if (iTemp3 == -1)
                                {
                                    iTemp3 = 0;
                                }
                                else
                                {
                                    iTemp3 = iTemp3 - iTemp - 29;
                                }
                                kontoFirmy = MySubstring(trGet86, iTemp + 3, 26 + iTemp3).Replace("~62", "");
                            }

                            // ^31 uses ^20 as its end with the same length rule. ^31 at 50 and ^20
                            // at 80 give 26 + 1 = 27 characters, offsets 53 to 79.
                            iTemp = trGet86.IndexOf("^31");
                            if (iTemp > 0)
                            {
                                int iTemp3 = 0;
                                iTemp3 = trGet86.IndexOf("^20");
                                if (iTemp3 == -1)
                                {
                                    iTemp3 = 0;
                                }
                                else
                                {
                                    iTemp3 = iTemp3 - iTemp - 29;
                                }
                                kontoFirmy = MySubstring(trGet86, iTemp + 3, 26 + iTemp3).Replace("~62", "");
                            }
                            // +30 to the end of the text replaces SzczegolSTR, with the + codes
                            // and "+" removed.
                            iTemp = trGet86.ToUpper().IndexOf("+30");
                            if (iTemp == -1) iTemp = trGet86.ToUpper().IndexOf("+30");
                            if (iTemp > 0)
                            {
                                SzczegolSTR = MySubstring(trGet86, iTemp + 3);
                                SzczegolSTR = SzczegolSTR.Replace("+31", "");
                                SzczegolSTR = SzczegolSTR.Replace("+32", "");
                                SzczegolSTR = SzczegolSTR.Replace("+33", "");
                                SzczegolSTR = SzczegolSTR.Replace("+34", "");
                                SzczegolSTR = SzczegolSTR.Replace("+", "");
                            }
                            SzczegolSTR = SzczegolSTR.Trim();
                            SzczegolSTR = SzczegolSTR.Replace("  ", " ");

                            // A case-sensitive "ELIXIR" after the start cuts SzczegolSTR one
                            // character before it.
                            iTemp = SzczegolSTR.IndexOf("ELIXIR");
                            if (iTemp > 0)
                            {
                                SzczegolSTR = SzczegolSTR.Substring(0, iTemp - 1);
                                SzczegolSTR = SzczegolSTR.Trim();
                            }

                            // When both <00 and <10 appear after the start, the text between them
                            // becomes LiniaBufor.
                            iTemp = trGet86.ToUpper().IndexOf("<00");
                            iTemp2 = trGet86.ToUpper().IndexOf("<10");
                            if (iTemp > 0 && iTemp2 > 0)
                            {
                                LiniaBufor = trGet86.Substring(iTemp + 3, iTemp2 - iTemp - 3);
                            }

                            #region Mapowanie kont
                            // The account from :25: is looked up in the mapping table, and the
                            // first matching row's Konto replaces NrElixir, which is written as
                            // @KontoFirmy. Apostrophes were removed from the :25: value, so that
                            // value cannot end the quoted filter string early.
                            DRkonta = ds_konta.Tables["Konta"].Select("OdpowiednikTekstowy = '" + NrElixir + "'");
                            if (DRkonta.Length > 0)
                            {
                                NrElixir = Convert.ToString(DRkonta[0]["Konto"]);
                            }
                            DRkonta = null;
                            #endregion

                            #region Identyfikator pozycji między znacznikami xxx
                            // The text between the first two "xxx" markers, with spaces removed,
                            // becomes iSek. "Faktura xxx 123 xxx" gives iSek 123 and leaves
                            // KontrahentInfo as "Faktura ". Non-numeric text gives 0, and a
                            // missing second marker leaves iSek at 0 but still cuts the text.
                            iSek = 0;
                            if (KontrahentInfo.ToLower().IndexOf("xxx") > 0)
                            {
                                iTemp = KontrahentInfo.ToLower().IndexOf("xxx") + 3;
                                iTemp2 = KontrahentInfo.ToLower().IndexOf("xxx", iTemp);
                                if (iTemp2 >= 0)
                                {
                                    string NrKoncaZF = MySubstring(KontrahentInfo, iTemp, iTemp2 - iTemp);
                                    try
                                    {
                                        iSek = Convert.ToInt32(NrKoncaZF.Replace(" ", ""));
                                    }
                                    catch
                                    {
                                        iSek = 0;
                                    }
                                }
                                KontrahentInfo = MySubstring(KontrahentInfo, 0, iTemp - 3);
                            }
                            #endregion

                            #region Zapis pozycji
                            // LiniaBufor is capped at 250 characters, "~62" is removed from
                            // kontoFirmy and "PLN" and ":64:" are removed from the statement
                            // number.
                            LiniaBufor = MySubstring(LiniaBufor, 0, 250);
                            kontoFirmy = kontoFirmy.Replace("~62", "");
                            NrWyciagu = NrWyciagu.Replace("PLN", "").Replace(":64:", "");
                            Tresc = WelvaNex.ZamienNieDozwoloneSQLZnaki(Tresc);

                            // Computed after every marker block, so CzySplitPayment sees the final
                            // texts. Its result replaces the flag set by the markers above.
                            SplitPayment = CzySplitPayment(KontrahentInfo, LiniaBufor, Tresc, SzczegolSTR);

                            // The same INI rule as for positions saved without :86:.
                            if (WelvaNex.CzytajINI("CalaPozycjaWPoluDodatkowe") != "1")
                            {
                                Tresc = LiniaBufor;
                            }
                            if (SplitPayment)
                            {
                                KontrahentInfo += " NB_VAT";
                            }
                            // Saved with DataOperacji from the :61: line of this position.
                            sql = SqlWstawPozycjeZDataOperacji;
                            UstawParametryPozycji(cmm, idSystemu, kwota,
                                            MySubstring(SzczegolSTR, 0, 8000),
                                            MySubstring(KontrahentInfo, 0, 8000),
                                            Waluta_tmp,
                                            kontoFirmy,
                                            iSek,
                                            dataOpt,
                                            (NrWyciagu == "" ? "0" : NrWyciagu),
                                            NrElixir,
                                            MySubstring(Tresc, 0, 8000),
                                            dataWal);

                            // Reset so the next position's raw text starts after this one.
                            Tresc = "";
                            log.Log(sql, "", "");
                            cmm.CommandText = sql;
                            // The zero-amount and :64: suppression still applies here, and the
                            // position is counted either way.
                            if (!i_DalszeTlo)
                            {
                                if (kwota != "") cmm.ExecuteNonQuery();
                            }
                            SplitPayment = false;
                            if (Waluta_tmp == "PLN") i_PLN++;
                            else i_Doluzy++;
                            #endregion
                        }
                        #endregion
                    }
                    #region Ostatnia pozycja bez pola 86
                    // After the last entry, a position still waiting for :86: is saved with
                    // SqlWstawPozycje and a null operation date, so no @DataOperacji is added.
                    if (KontynuujOperacje)
                    {
                        LiniaBufor = MySubstring(LiniaBufor, 0, 250);
                        kontoFirmy = kontoFirmy.Replace("~62", "");
                        NrWyciagu = NrWyciagu.Replace("PLN", "").Replace(":64:", "");
                        Tresc = WelvaNex.ZamienNieDozwoloneSQLZnaki(Tresc);

                        SplitPayment = CzySplitPayment(KontrahentInfo, LiniaBufor, Tresc, SzczegolSTR);
                        if (WelvaNex.CzytajINI("CalaPozycjaWPoluDodatkowe") != "1")
                        {
                            Tresc = LiniaBufor;
                        }
                        if (SplitPayment)
                        {
                            KontrahentInfo += " NB_VAT";
                        }

                        sql = SqlWstawPozycje;
                        UstawParametryPozycji(cmm, idSystemu, kwota,
                                        MySubstring(SzczegolSTR, 0, 8000),
                                        MySubstring(KontrahentInfo, 0, 8000),
                                        Waluta_tmp,
                                        kontoFirmy,
                                        iSek,
                                        dataOpt,
                                        (NrWyciagu == "" ? "0" : NrWyciagu),
                                        NrElixir,
                                        MySubstring(Tresc, 0, 8000),
                                        null);

                        Tresc = "";

                        log.Log(sql, "", "");
                        cmm.CommandText = sql;
                        if (!i_DalszeTlo)
                        {
                            if (kwota != "") cmm.ExecuteNonQuery();
                        }
                        SplitPayment = false;
                        if (Waluta_tmp == "PLN") i_PLN++;
                        else i_Doluzy++;
                    }
                    #endregion
                    // The delegate is invoked by reflection with a message and the number 2. The
                    // same array is reused for the second message and keeps the 2.
                    par = new Object[] { "W pliku znaleziono " + i_PLN.ToString() + " pozycji w PLN", 2 };
                    del.Method.Invoke(del.Target, par);

                    par[0] = "W pliku znaleziono " + i_Doluzy.ToString() + " pozycji w walucie";
                    del.Method.Invoke(del.Target, par);

                    // The user id and iStatus are joined into the command text as integers. The
                    // procedure runs only after every position is in #sm.
                    sql = "exec sp_KONWERTUJ_POZYCJE_WYCIAGOW " + DaneUsera.Id.ToString() + "," + iStatus.ToString();
                    log.Log(sql, "", "");

                    cmm.CommandText = sql;
                    // Clears the last insert's parameters, and the timeout changes from 6000
                    // seconds to _iCmd_TimeOut.
                    cmm.Parameters.Clear();
                    cmm.CommandTimeout = _iCmd_TimeOut;

                    cmm.ExecuteNonQuery();

                    // The table is dropped explicitly only on this path. After an exception it
                    // disappears when the connection is closed in finally.
                    sql = "drop table #sm";
                    cmm.CommandText = sql;
                    cmm.ExecuteNonQuery();

                    tr.Close();

                    sqlData_konta.Dispose();
                    ds_konta.Dispose();

                }
                catch (Exception ex)
                {
                    // The error path logs the message, then sends two messages with the number 1:
                    // the error text, and the file name and line number of the exception's first
                    // stack frame. The file and line are filled only when debug symbols are
                    // available.
                    log.Log(ex.Message, "", "");
                    object[] mess;
                    mess = new Object[] { "Wystąpił błąd: " + ex.Message + " wczytywanie pliku zostało przerwane!", 1 };
                    del.Method.Invoke(del.Target, mess);
                    StackFrame oSF = new StackTrace(ex, true).GetFrame(0);
                    mess = new Object[] { "Wystąpił błąd w pliku:" + oSF?.GetFileName() + " w linii " + oSF?.GetFileLineNumber(), 1 };
                    del.Method.Invoke(del.Target, mess);
                    // An exception skips the counts, the stored procedure and the drop, and
                    // returns 1.
                    iResult = 1;
                }
                finally
                {
                    // cmm is still null if opening the connection threw. The connection is closed
                    // and disposed in every case, which also ends the session that owns #sm.
                    cmm?.Dispose();
                    cnn.Close();
                    cnn.Dispose();
                }
                return iResult;
            }
        }
        #endregion
    }
}
