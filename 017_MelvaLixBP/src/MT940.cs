/*
 * Converts MT940 statement text into a GetStatementResponse whose ReportPositions hold the parsed
 * entries, and inserts each returned entry as a row of the temporary table #sm on a connection
 * opened for the call. MT940_To_Object reads the lines once: header tags set values that later
 * entries share, each :61: line sets an amount and direction, and the :86: text after it sets
 * counterparty, account, description and reference before the entry is written. An entry with no
 * :86: is completed when the next :61: begins or input ends. After the last row a stored procedure
 * runs, #sm is dropped and status-0 rows of tbl_wyciagi are deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;

namespace MelvaLixBP
{
    /// <summary>
    /// Declares no fields, so all state of one parse lives in locals of MT940_To_Object and
    /// separate calls share nothing except the database.
    /// </summary>
    public class MT940
    {


        /// <summary>
        /// Uses cnnNB only for its connection string. A separate connection is opened so that #sm,
        /// a session temp table, exists exactly as long as that connection. The response is
        /// returned even after an error, holding the entries added so far. Lines are matched by tag
        /// text at fixed positions, and locals carry over from one tag to the next. An entry
        /// therefore takes the latest statement number, company account, date, currency and
        /// reference seen before it.
        /// </summary>
        public LanteDex.DataStructures.GetStatementResponse MT940_To_Object(string MT940, SqlConnection cnnNB)
        {
            int iErr = 0;

            // The new connection copies cnnNB's connection string. cnnNB itself is never opened or
            // closed here, and cnnn is closed in the finally block whatever happens.
            SqlConnection cnnn = new SqlConnection();
            cnnn.ConnectionString = cnnNB.ConnectionString;

            // Collects the result entries. Each one is added right after its row is inserted into
            // #sm.
            LanteDex.DataStructures.GetStatementResponse wynik = new LanteDex.DataStructures.GetStatementResponse();



            try
            {

                SqlCommand cmd = null;

                // #sm is a local temporary table, visible only to cnnn's session. Every insert,
                // the stored procedure and the drop below go through the same command on that
                // connection, so they all see it. Columns that no insert statement names
                // (DodValue, DataOperacji, ReferenceNumber) keep their defaults.
                string sSQL = "create table #sm (id int identity(1,1) not null," +
                    "IdSystemu int not null, " +
                    "Kwota money not null default 0," +
                    "Kontrahent varchar(8000) not null default ''," +
                    " Szczegol varchar(8000) not null default ''," +
                    "Waluta varchar(10) not null default 'PLN'," +
                    "KontoKontrahenta varchar(400) not null default ''," +
                    "IdPozycji int not null default 0," +
                    " DataWyc varchar(10) not null default ''," +
                    "NrWyc varchar(20) not null default '0'," +
                    " KontoFirmy varchar(100) not null default ''," +
                    " DodValue int not null default 0," +
                    " Dodatkowe varchar(8000) not null default ''," +
                    " DataOperacji varchar(10) not null default ''," +
                    " ReferenceNumber varchar(2000) not null default ''," +
                    " PoleWlasne1 varchar(2000) not null default ''," +
                    " PoleWlasne2 varchar(2000) not null default ''," +
                    " PoleWlasne3 varchar(2000) not null default '' )";

                // Builds a copy of the connection string with its Password entry removed. The full
                // string and the reduced one are both passed to log.Log together with fixed
                // labels.
                SqlConnectionStringBuilder cnnBezHasla = new SqlConnectionStringBuilder(cnnn.ConnectionString);
                cnnBezHasla.Remove("Password");
                log.Log(cnnn.ConnectionString, "", "", cnnBezHasla.ConnectionString, "PKOBP", "MT940_To_Object", 27);

                // The table must exist before the loop starts, because a pending entry can be
                // flushed inside the :61: loop, and that flush reuses cmd to insert into #sm.
                cnnn.Open();
                cmd = new SqlCommand(sSQL, cnnn);
                // CommandTimeout is in seconds, so 6000 allows each statement up to 100 minutes.
                cmd.CommandTimeout = 6000;
                cmd.ExecuteNonQuery();

                // NrPoz_PLN and NrPoz_EURO count completed entries per currency. Each completion
                // increments one of them: NrPoz_PLN when Waluta is exactly "PLN", NrPoz_EURO for
                // any other value, whether or not the entry was written.
                int NrPoz_PLN = 0;
                int NrPoz_EURO = 0;
                // bNazwaWolna is true while the last :61: entry still waits for :86: text. Each
                // :61: sets it and each :86: clears it. If it is still true at the next :61: or
                // after the loop, the entry is written without :86: data.
                bool bNazwaWolna = false;
                // bWolnaPusta stops the pending entry from being written. A :64: tag sets it, and
                // so does an amount that trims to nothing. Each :61: clears it again.
                bool bWolnaPusta = false;
                int NrPoz1 = 0;
                bool bPodpowiedz = false;
                bool bSzukajNastep = false;
                // NrPoz is the value written as IdPozycji. This method never changes it, so every
                // entry gets 0.
                int NrPoz = 0;
                StringReader strReader = new StringReader(MT940);

                String line = "";
                // Waluta starts as PLN and changes only at a :60: or :60F: tag, so entries before
                // any opening balance are treated as PLN.
                string Waluta = "PLN";
                string NrWyc = "";
                string KontoFirmy = "";
                string Kwota = "";
                string DataWyc = "";
                string Dodatkowe = "";
                string Kontrahent = "";
                string KontoKontrahenta = "";
                string Referencja = "";

                // Reporting becomes true at the first :60: or :60F: tag and stays true. From then
                // on the usual :61: date step is skipped, so later entries keep the opening
                // balance date unless the last-resort amount rule runs.
                bool Reporting = false;
                // Kierunek is the direction code: "1" for debit, "0" for credit, and "B" while no
                // rule has matched yet. It becomes DBIT or CRDT in the result.
                string Kierunek = "";
                string MT940Full = "";
                int IloscWierszy = 0;
                {
                    // ReadLine strips each line break, and every line is then appended after a \n.
                    // The text is rebuilt with a leading \n, so lines A and B give "\nA\nB".
                    while ((line = strReader.ReadLine()) != null)
                    {
                        IloscWierszy += 1;
                        MT940Full = MT940Full + @"" + "\n" + line;
                    }
                }
                if (MT940Full.Length > 2)
                {
                    MT940Full = MySubstring(MT940Full, 1);
                    MT940Full = MT940Full.Replace(@"" + '\u0001', "");
                    MT940Full = MT940Full.Replace(@"" + '\r', "");
                }

                // Splitting on \n gives one element per input line. The loop below starts at index
                // 1, so MT940Lines[0] is never matched against any tag: in the A, B example, A is
                // skipped and B is read.
                String[] MT940Lines = MT940Full.Split("\n".ToCharArray());

                // i is also advanced inside the :61: and :86: handling, which consume several
                // lines and then step back one so that the i++ here lands on the next tag line.
                for (int i = 1; i < MT940Lines.Length; i++)
                {
                    // Lines shorter than five characters get five spaces appended, so the four-
                    // and five-character tag prefixes are compared against padded text.
                    if (MT940Lines[i].Length < 5) MT940Lines[i] = MT940Lines[i] + "     ";
                    // :25: sets the company account for all following entries. The tag, every "/"
                    // and every "'" are removed, so ":25:/12345678" becomes "12345678". Kwota is
                    // also reset to "0" here.
                    if (MySubstring(MT940Lines[i], 0, 4) == ":25:")
                    {

                        KontoFirmy = MT940Lines[i].Replace(":25:", "");
                        KontoFirmy = KontoFirmy.Replace(@"/", "");
                        KontoFirmy = KontoFirmy.Replace(@"'", "");
                        Kwota = "0";



                    }
                    // :28: and :28C: set the statement number to the part before the first "/",
                    // with leading zeros removed: ":28C:00015/001" gives "15". A number made only
                    // of zeros gives "", which is written as "0" at insert time.
                    if (MySubstring(MT940Lines[i], 0, 4) == ":28:")
                    {
                        string[] tab = MT940Lines[i].Replace(":28:", "").Split(@"/".ToCharArray());
                        NrWyc = tab[0].TrimStart(@"0".ToCharArray());
                    }
                    if (MySubstring(MT940Lines[i], 0, 5) == ":28C:")
                    {
                        string[] tab = MT940Lines[i].Replace(":28C:", "").Split(@"/".ToCharArray());
                        NrWyc = tab[0].TrimStart(@"0".ToCharArray());
                    }
                    // The text after :63: becomes Referencja. It stays in use for every later
                    // entry until another :63: or a reference marker inside :86: text replaces it.
                    if (MySubstring(MT940Lines[i], 0, 4) == ":63:")
                    {
                        Referencja = MySubstring(MT940Lines[i], 4);
                    }
                    // :60: expects one mark character at index 4, YYMMDD at indexes 5 to 10 and
                    // the currency at 11 to 13. ":60:CYYMMDDPLN100,00" gives DataWyc "20YY-MM-DD"
                    // and Waluta "PLN".
                    if (MySubstring(MT940Lines[i], 0, 4) == ":60:")
                    {
                        Reporting = true;
                        if (MySubstring(MT940Lines[i], 5, 3) != "201")
                        {
                            DataWyc = "20" + MySubstring(MT940Lines[i], 5, 2) + "-" + MySubstring(MT940Lines[i], 7, 2) + "-" + MySubstring(MT940Lines[i], 9, 2);
                        }
                        else
                        {
                            DataWyc = "20" + MySubstring(MT940Lines[i], 5, 2) + "-" + MySubstring(MT940Lines[i], 7, 2) + "-" + MySubstring(MT940Lines[i], 9, 2);
                        }
                        Waluta = MySubstring(MT940Lines[i], 11, 3);
                    }
                    // :60F: is read in one of several layouts. If a "-" occurs at indexes 5 to 11,
                    // the date is taken as written; otherwise a compact date follows the mark at
                    // index 5. Quote characters are removed before each position is read.
                    if (MySubstring(MT940Lines[i], 0, 5) == ":60F:")
                    {
                        Reporting = true;
                        // IndexOf with start 5 and count 7 looks at indexes 5 to 11 only.
                        // ":60F:CYYYY-MM-DDPLN" has its first "-" at 10, so DataWyc is the ten
                        // characters from index 6, "YYYY-MM-DD", and Waluta is read from 16.
                        if (MT940Lines[i].Replace("'", "").IndexOf(@"-", 5, 7) > 0)
                        {
                            DataWyc = MySubstring(MT940Lines[i].Replace("'", ""), 6, 10);
                            Waluta = MySubstring(MT940Lines[i].Replace("'", ""), 16, 3);
                        }
                        else
                        {
                            // Without a dash: a C or D mark at index 5 means YYMMDD at indexes 6
                            // to 11. An F mark also means YYMMDD at 6. Any other mark means a
                            // four-digit year at 6 to 9, the month at 10 and the day at 12.
                            if (MySubstring(MT940Lines[i].Replace("'", ""), 5, 1) != "F")
                            {
                                if (MySubstring(MT940Lines[i].Replace("'", ""), 5, 1) == "C" || MySubstring(MT940Lines[i].Replace("'", ""), 5, 1) == "D")
                                {
                                    DataWyc = "20" + MySubstring(MT940Lines[i].Replace("'", ""), 6, 2) + "-" + MySubstring(MT940Lines[i].Replace("'", ""), 8, 2) + "-" + MySubstring(MT940Lines[i].Replace("'", ""), 10, 2);
                                }
                                else
                                {
                                    DataWyc = MySubstring(MT940Lines[i].Replace("'", ""), 6, 4) + "-" + MySubstring(MT940Lines[i].Replace("'", ""), 10, 2) + "-" + MySubstring(MT940Lines[i].Replace("'", ""), 12, 2);
                                }
                            }
                            else
                            {
                                DataWyc = "20" + MySubstring(MT940Lines[i].Replace("'", ""), 6, 2) + "-" + MySubstring(MT940Lines[i].Replace("'", ""), 8, 2) + "-" + MySubstring(MT940Lines[i].Replace("'", ""), 10, 2);
                            }
                            // In each compact layout the currency is read from index 12:
                            // ":60F:CYYMMDDPLN1000,00" gives "PLN". In the four-digit-year layout,
                            // index 12 is where the day was read.
                            Waluta = MySubstring(MT940Lines[i].Replace("'", ""), 12, 3);
                        }
                    }
                    // :62F: overwrites DataWyc with the closing balance date. Any entry written
                    // after this line, including a pending one flushed at the end, takes this date
                    // unless something sets DataWyc again.
                    if (MySubstring(MT940Lines[i], 0, 5) == ":62F:")
                    {
                        if (MySubstring(MT940Lines[i].Replace("'", ""), 5, 1) != "F")
                        {
                            DataWyc = "20" + MySubstring(MT940Lines[i], 6, 2) + "-" + MySubstring(MT940Lines[i], 8, 2) + "-" + MySubstring(MT940Lines[i], 10, 2);
                            // The test covers the whole lowercased line. ":62F:YYMMDDPLN1000,00"
                            // contains no c or d, so the date is read from index 5 instead of 6.
                            if (!MT940Lines[i].ToLower().Contains("d") && !MT940Lines[i].ToLower().Contains("c"))
                            {
                                DataWyc = "20" + MySubstring(MT940Lines[i], 5, 2) + "-" + MySubstring(MT940Lines[i], 7, 2) + "-" + MySubstring(MT940Lines[i], 9, 2);
                            }
                        }
                        NrPoz1 = NrPoz_PLN + NrPoz_EURO;

                    }
                    // :64: sets bWolnaPusta. An entry still waiting for :86: text at this point is
                    // then neither inserted nor returned when it is flushed. The next :61: clears
                    // the flag.
                    if (MySubstring(MT940Lines[i], 0, 4) == ":64:")
                    {
                        bWolnaPusta = true;
                    }

                    // This is a while rather than an if because each pass handles one :61: line
                    // and ends by moving i to the next tag line. If that line is another :61:, the
                    // loop runs again. If it is :86:, the condition fails and the :86: block below
                    // starts with i already on it.
                    while (MySubstring(MT940Lines[i], 0, 4) == ":61:")
                    {
                        if (bSzukajNastep)
                        {
                            if (MySubstring(MT940Lines[i], 4, 3) != "201")
                            {
                                DataWyc = "20" + MySubstring(MT940Lines[i], 4, 2) + "-" + MySubstring(MT940Lines[i], 6, 2) + "-" + MySubstring(MT940Lines[i], 8, 2);
                            }
                            else
                            {
                                DataWyc = "20" + MySubstring(MT940Lines[i], 4, 2) + "-" + MySubstring(MT940Lines[i], 6, 2) + "-" + MySubstring(MT940Lines[i], 8, 2);
                            }
                        }
                        // This is true only when the previous :61: line had no :86: line after it.
                        // That earlier entry is written to #sm and added to wynik.ReportPositions
                        // with the values still held from it, before this line overwrites them.
                        if (bNazwaWolna)
                        {
                            sSQL = "set nocount on set dateformat ymd insert into #sm (IdSystemu, Kwota,Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy,Dodatkowe,PoleWlasne1,PoleWlasne2,PoleWlasne3) values (999999,@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta,@IdPozycji,@DataWyc,@NrWyc,@KontoFirmy,@Dodatkowe,'','','')";
                            cmd.CommandText = sSQL;
                            UstawParametryPozycji(cmd, Kwota, MySubstring(Kontrahent, 0, 8000), MySubstring(Dodatkowe, 0, 8000), Waluta, KontoKontrahenta, NrPoz, DataWyc, ((NrWyc == "") ? "0" : NrWyc), KontoFirmy, Referencja);

                            // The pending entry is written only while bWolnaPusta is false, that
                            // is, when no :64: came after it and its amount did not trim to
                            // nothing.
                            if (!bWolnaPusta)
                            {
                                if (Kwota != "")
                                {
                                    cmd.ExecuteNonQuery();
                                    // The result entry copies the values bound for the #sm row. An
                                    // empty DataWyc gives the default DateTime, and Typ is null
                                    // when Kierunek is neither "0" nor "1".
                                    wynik.ReportPositions.Add(new LanteDex.DataStructures.GetStatementResponsePos { DataICzasUtworzenia = DateTime.Now,
                                        DataKsiegowania = String.IsNullOrEmpty(DataWyc) ? new DateTime() : Convert.ToDateTime(DataWyc), DataOperacji = String.IsNullOrEmpty(DataWyc) ? new DateTime() : Convert.ToDateTime(DataWyc),
                                        Kwota = Convert.ToDecimal(Kwota, CultureInfo.InvariantCulture), Typ = Kierunek == "0" ? "CRDT" : Kierunek == "1" ? "DBIT" : null, Waluta = Waluta,
                                        KontoKontrahenta = KontoKontrahenta, Kontrahent = Kontrahent, NumerWyciagu = NrWyc, KontoFirmy = KontoFirmy, Szczegol = Dodatkowe,
                                        IdPozycji = NrPoz.ToString(), Dodatkowe = Referencja, ReferenceNumber = Referencja, Kraj = "PL" });
                                }
                            }
                            // The per-currency counter is incremented even when the pending entry
                            // was not written.
                            if (Waluta == "PLN")
                                NrPoz_PLN += 1;
                            else
                                NrPoz_EURO += 1;
                        }

                        // Before any :60: or :60F: tag, each :61: line sets the date from its own
                        // YYMMDD at indexes 4 to 9: ":61:YYMMDDMMDDD123,45NTRF" gives
                        // "20YY-MM-DD".
                        if (!Reporting)
                        {
                            if (MySubstring(MT940Lines[i], 4, 3) != "201")
                            {
                                DataWyc = "20" + MySubstring(MT940Lines[i], 4, 2) + "-" + MySubstring(MT940Lines[i], 6, 2) + "-" + MySubstring(MT940Lines[i], 8, 2);
                            }
                            else
                            {
                                DataWyc = "20" + MySubstring(MT940Lines[i], 4, 2) + "-" + MySubstring(MT940Lines[i], 6, 2) + "-" + MySubstring(MT940Lines[i], 8, 2);
                            }
                        }
                        // The first layout tried is: value date at index 4, a four-character entry
                        // date at 10, the mark at 14 and the amount after it. Znacznik is the two
                        // characters at 14, with an N replaced by the character at 14, so "DN"
                        // becomes "DD". For ":61:YYMMDDMMDDD123,45NTRF", Znacznik is "D1".
                        string Znacznik = MySubstring(MT940Lines[i], 14, 2).Replace("N", MySubstring(MT940Lines[i], 14, 1));
                        Kontrahent = "";
                        // Until a :86: block replaces it, the description defaults to the line
                        // after this :61:. Kontrahent is emptied so that a :61: without :86:
                        // carries no name over from an earlier entry.
                        Dodatkowe = i + 1 < MT940Lines.Length ? MT940Lines[i + 1] : "";
                        // The new entry is now pending. bWolnaPusta is cleared so that an earlier
                        // :64: or zero amount cannot suppress it.
                        bNazwaWolna = true;
                        bWolnaPusta = false;
                        // Seven rules follow, and each runs only while bParsed is false, so the
                        // first rule that recognises a direction wins. The last rule always sets
                        // one.
                        bool bParsed = false;
                        if (MySubstring(Znacznik, 0, 1) == "D")
                            Kierunek = "1";
                        else
                            Kierunek = "B";

                        // Rule 1 reads a debit marked at index 14. If the second mark character is
                        // also D, as with "DN" turned into "DD", the amount starts at 16;
                        // otherwise it starts at 15.
                        if (Kierunek != "B")
                        {
                            if (MySubstring(Znacznik, 1, 1) == "D")
                            {
                                // The length is the separator's index minus 13, which reaches the
                                // separator plus two more characters. In ":61:YYMMDDMMDDDD123,45"
                                // the comma is at 19, which gives 6 characters from 16: "123,45".
                                // A dot is used as the separator when no comma follows, and is
                                // then turned into a comma.
                                if (MT940Lines[i].IndexOf(@",", 16) == -1)
                                {
                                    Kwota = MySubstring(MT940Lines[i], 16, MT940Lines[i].IndexOf(@".", 16) - 13);
                                    Kwota = Kwota.Replace(@".", @",");
                                }
                                else
                                {
                                    Kwota = MySubstring(MT940Lines[i], 16, MT940Lines[i].IndexOf(@",", 16) - 13);
                                }
                                // The sign is removed here and added back at the end from
                                // Kierunek, so a "-" inside the field never doubles it.
                                Kwota = Kwota.Replace(@"-", @"");
                                Kwota = Kwota.Replace(@".", @"");
                            }
                            else
                            {
                                // For a one-character mark, the length is the separator index
                                // minus 12. For "D1" in ":61:YYMMDDMMDDD123,45NTRF" the comma is
                                // at 18, which gives 6 characters from 15: "123,45".
                                if (MT940Lines[i].IndexOf(@",", 15) == -1)
                                {
                                    Kwota = MySubstring(MT940Lines[i], 15, MT940Lines[i].IndexOf(@".", 15) - 12);
                                    Kwota = Kwota.Replace(@".", @",");
                                }
                                else
                                {
                                    Kwota = MySubstring(MT940Lines[i], 15, MT940Lines[i].IndexOf(@",", 15) - 12);
                                }
                                // Removes the letters R, P, F, Y, K and B, and all spaces, from
                                // the extracted text. KwotaDoZnaku later cuts the result at the
                                // first character that is not a digit, separator or "-".
                                Kwota = Kwota.Replace(@"R", @"");
                                Kwota = Kwota.Replace(@"P", @"");
                                Kwota = Kwota.Replace(@"F", @"");
                                Kwota = Kwota.Replace(@"Y", @"");
                                Kwota = Kwota.Replace(@"K", @"");
                                Kwota = Kwota.Replace(@"B", @"");
                                Kwota = Kwota.Replace(@" ", @"");
                            }
                            bParsed = true;
                        }

                        // Rule 2 mirrors rule 1 for credits: a C at index 14 sets Kierunek to "0",
                        // and a second C moves the amount start to 16.
                        if (!bParsed)
                        {
                            if (MySubstring(Znacznik, 0, 1) == "C")
                                Kierunek = "0";
                            else
                                Kierunek = "B";

                            if (Kierunek != "B")
                            {
                                if (MySubstring(Znacznik, 1, 1) == "C")
                                {
                                    if (MT940Lines[i].IndexOf(@",", 16) == -1)
                                    {
                                        Kwota = MySubstring(MT940Lines[i], 16, MT940Lines[i].IndexOf(@".", 16) - 13);
                                        Kwota = Kwota.Replace(@".", @",");
                                    }
                                    else
                                    {
                                        Kwota = MySubstring(MT940Lines[i], 16, MT940Lines[i].IndexOf(@",", 16) - 13);
                                    }
                                    Kwota = Kwota.Replace(@".", @"");
                                }
                                else
                                {
                                    if (MT940Lines[i].IndexOf(@",", 15) == -1)
                                    {
                                        Kwota = MySubstring(MT940Lines[i], 15, MT940Lines[i].IndexOf(@".", 15) - 12);
                                        Kwota = Kwota.Replace(@".", @",");
                                    }
                                    else
                                    {
                                        Kwota = MySubstring(MT940Lines[i], 15, MT940Lines[i].IndexOf(@",", 15) - 12);
                                    }
                                    // This credit path removes D where the debit path removes B.
                                    Kwota = Kwota.Replace(@"R", @"");
                                    Kwota = Kwota.Replace(@"P", @"");
                                    Kwota = Kwota.Replace(@"F", @"");
                                    Kwota = Kwota.Replace(@"D", @"");
                                    Kwota = Kwota.Replace(@"Y", @"");
                                    Kwota = Kwota.Replace(@"K", @"");
                                    Kwota = Kwota.Replace(@" ", @"");
                                }
                                bParsed = true;
                            }
                        }

                        // Rule 3 rebuilds Znacznik with an N replaced by the character at 15,
                        // which covers a mark that starts with N. "ND" becomes "DD", read as a
                        // debit with the amount at 16. Only a comma is searched for here.
                        if (!bParsed)
                        {
                            Znacznik = MySubstring(MT940Lines[i], 14, 2).Replace("N", MySubstring(MT940Lines[i], 15, 1));
                            if (MySubstring(Znacznik, 0, 1) == "D")
                                Kierunek = "1";
                            else
                                Kierunek = "B";

                            if (Kierunek != "B")
                            {
                                if (MySubstring(Znacznik, 1, 1) == "D")
                                    Kwota = MySubstring(MT940Lines[i], 16, MT940Lines[i].IndexOf(@",", 16) - 13);
                                else
                                {
                                    Kwota = MySubstring(MT940Lines[i], 15, MT940Lines[i].IndexOf(@",", 15) - 12);
                                    Kwota = Kwota.Replace(@"R", @"");
                                }
                                bParsed = true;
                            }
                        }

                        // Rule 4 is the credit form of rule 3 and reuses its Znacznik: "NC"
                        // becomes "CC", a credit with the amount at 16.
                        if (!bParsed)
                        {
                            if (MySubstring(Znacznik, 0, 1) == "C")
                                Kierunek = "0";
                            else
                                Kierunek = "B";

                            if (Kierunek != "B")
                            {
                                if (MySubstring(Znacznik, 1, 1) == "C")
                                    Kwota = MySubstring(MT940Lines[i], 16, MT940Lines[i].IndexOf(@",", 16) - 13);
                                else
                                {
                                    Kwota = MySubstring(MT940Lines[i], 15, MT940Lines[i].IndexOf(@",", 15) - 12);
                                    Kwota = Kwota.Replace(@"R", @"");
                                    Kwota = Kwota.Replace(@"Y", @"");
                                    Kwota = Kwota.Replace(@"P", @"");
                                }
                                bParsed = true;
                            }
                        }

                        // Rule 5 handles a mark at index 10, meaning the line has no
                        // four-character entry date, when the two characters there contain an N.
                        // "DN" becomes "DD" and "CN" becomes "CC". The amount starts at 12, with a
                        // length of the comma index minus 9.
                        if (!bParsed)
                        {
                            Kierunek = "B";
                            string ZnacznikKrotki = MySubstring(MT940Lines[i], 10, 2);
                            if (ZnacznikKrotki.IndexOf("N") >= 0)
                            {
                                Znacznik = MySubstring(MT940Lines[i], 10, 2).Replace("N", MySubstring(MT940Lines[i], 10, 1));
                                if (MySubstring(Znacznik, 0, 1) == "D") Kierunek = "1";
                                if (MySubstring(Znacznik, 0, 1) == "C") Kierunek = "0";
                                if (Kierunek != "B")
                                {
                                    Kwota = MySubstring(MT940Lines[i], 12, MT940Lines[i].IndexOf(@",", 12) - 9);
                                    bParsed = true;
                                }
                            }
                        }

                        // Rule 6 reads a single C or D at index 10, with the amount from 11.
                        // ":61:YYMMDDD123,45NTRF" has its comma at 14, so the length is 14 - 8 = 6
                        // and Kwota is "123,45". If that gives "", KwotaDoZnaku takes the numeric
                        // prefix from 11 instead.
                        if (!bParsed)
                        {
                            Kierunek = "B";
                            Znacznik = MySubstring(MT940Lines[i], 10, 1);
                            if (MySubstring(Znacznik, 0, 1) == "D") Kierunek = "1";
                            if (MySubstring(Znacznik, 0, 1) == "C") Kierunek = "0";
                            if (Kierunek != "B")
                            {
                                Kwota = MySubstring(MT940Lines[i], 11, MT940Lines[i].IndexOf(@",", 12) - 8);
                                Kwota = Kwota.Replace(@"R", @"");
                                Kwota = Kwota.Replace(@"Y", @"");
                                Kwota = Kwota.Replace(@"P", @"");
                                if (Kwota == "")
                                {
                                    Kwota = KwotaDoZnaku(MySubstring(MT940Lines[i], 11));
                                }
                                Kwota = Kwota.Replace(@" ", @"");
                                bParsed = true;
                            }
                        }

                        // Rule 7 always decides. Kierunek is "1" when the character at 15 is "-"
                        // and "0" otherwise. DataWyc is set from index 4 even when Reporting is
                        // true, and the amount is read from 16 with spaces and dots removed.
                        if (!bParsed)
                        {
                            Kierunek = "B";
                            Znacznik = MySubstring(MT940Lines[i], 14, 2);
                            if (MySubstring(Znacznik, 1, 1) == "-")
                                Kierunek = "1";
                            else
                                Kierunek = "0";

                            if (MySubstring(MT940Lines[i], 4, 3) != "201")
                            {
                                DataWyc = "20" + MySubstring(MT940Lines[i], 4, 2) + "-" + MySubstring(MT940Lines[i], 6, 2) + "-" + MySubstring(MT940Lines[i], 8, 2);
                            }
                            else
                            {
                                DataWyc = "20" + MySubstring(MT940Lines[i], 4, 2) + "-" + MySubstring(MT940Lines[i], 6, 2) + "-" + MySubstring(MT940Lines[i], 8, 2);
                            }

                            if (Kierunek != "B")
                            {
                                Kwota = MySubstring(MT940Lines[i], 16, MT940Lines[i].IndexOf(@",", 12) - 13);
                                Kwota = Kwota.Replace(@" ", @"");
                                Kwota = Kwota.Replace(@".", @"");
                                bParsed = true;
                            }
                        }
                        // A D or C left at the start of the amount overrides the direction chosen
                        // above and is removed.
                        if (MySubstring(Kwota, 0, 1) == "D")
                        {
                            Kwota = MySubstring(Kwota, 1);
                            Kierunek = "1";
                        }
                        if (MySubstring(Kwota, 0, 1) == "C")
                        {
                            Kwota = MySubstring(Kwota, 1);
                            Kierunek = "0";
                        }
                        // This tail is shared by all rules: keep the numeric prefix, apply the
                        // sign from Kierunek, use a dot as separator and drop leading zeros.
                        // "123,45N" with Kierunek "1" becomes "-123.45". "000" becomes "", which
                        // is turned into "0" and sets bWolnaPusta, so the entry is not written.
                        Kwota = KwotaDoZnaku(Kwota);
                        if (Kierunek == "1")
                            Kwota = "-" + Kwota.Replace("-", "");
                        Kwota = Kwota.Replace(",", ".");
                        Kwota = Kwota.TrimStart(@"0".ToCharArray());
                        if (Kwota == "")
                        {
                            Kwota = "0";
                            bWolnaPusta = true;
                        }

                        // i is left on the next line that begins with ':'.
                        i += 1;
                        while (i < MT940Lines.Length && MySubstring(MT940Lines[i], 0, 1) != ":")
                            i += 1;
                        // A tag other than :61: or :86: is left for the outer loop.
                        if (i == MT940Lines.Length || (MySubstring(MT940Lines[i], 0, 4) != ":61:" && MySubstring(MT940Lines[i], 0, 4) != ":86:"))
                        {
                            // At the end of input i equals Length, so this step back also keeps
                            // MT940Lines[i] in range for the :86: check that follows the loop.
                            i -= 1;
                            break;
                        }

                    }

                    // :86: completes the pending entry. Its lines are joined, then Dodatkowe,
                    // Kontrahent, KontoKontrahenta and Referencja are read from markers, and the
                    // entry is written at the end of this block.
                    if (MySubstring(MT940Lines[i], 0, 4) == ":86:")
                    {
                        bNazwaWolna = false;
                        // A line that is exactly ":86:020" is replaced by four characters, so the
                        // text taken from index 4 is empty and only the continuation lines remain.
                        if (MT940Lines[i] == ":86:020")
                            MT940Lines[i] = "xxxx";
                        string nazwaWolna = MySubstring(MT940Lines[i], 4);
                        i += 1;
                        // Following lines are merged until one starts with ":", where a leading
                        // ":86:" is removed before the check. ":86:abc" followed by ":86:def"
                        // gives "abcdef". bPodpowiedz stays false, so lines are joined with no
                        // separator.
                        while (i < MT940Lines.Length && MySubstring(MT940Lines[i].Replace(":86:", ""), 0, 1) != @":")
                        {
                            MT940Lines[i] = MT940Lines[i].Replace(":86:", "");
                            if (bPodpowiedz)
                            {
                                nazwaWolna = nazwaWolna + "<ENTER>" + MT940Lines[i];
                            }
                            else
                            {
                                nazwaWolna += MT940Lines[i];
                            }
                            i += 1;

                        }
                        // Quotes are removed and the listed characters are replaced one by one
                        // with the Polish letters shown. Every later search runs on this cleaned
                        // text.
                        nazwaWolna = nazwaWolna.Replace(@"'", @"");
                        nazwaWolna = nazwaWolna.Replace("\"", "");
                        nazwaWolna = nazwaWolna.Replace("ŕ", "Ó");
                        nazwaWolna = nazwaWolna.Replace("¡", "Ą");
                        nazwaWolna = nazwaWolna.Replace("¤", "Ą");
                        nazwaWolna = nazwaWolna.Replace("¦", "Ś");
                        nazwaWolna = nazwaWolna.Replace("¨", "Ę");
                        nazwaWolna = nazwaWolna.Replace("©", "ę");
                        nazwaWolna = nazwaWolna.Replace("ť", "Ł");
                        nazwaWolna = nazwaWolna.Replace("\x0088", "ł");
                        nazwaWolna = nazwaWolna.Replace("\x0098", "ś");
                        nazwaWolna = nazwaWolna.Replace("ă", "Ń");

                        Char[] nWolna = nazwaWolna.ToCharArray();

                        // The merge loop left i on the first line of the next tag, or at Length.
                        // Stepping back lets the for loop's i++ land on that line.
                        i -= 1;

                        // Both fields start as the whole text. The marker rules below overwrite
                        // them, and where several markers are present, the rule that runs last
                        // wins.
                        Dodatkowe = nazwaWolna;
                        Kontrahent = nazwaWolna;

                        // TYT.: starts the description, which runs up to TNR: when that comes
                        // later and to the end otherwise. The marker and semicolons are then
                        // removed. Because the test is x > 0, a TYT.: at index 0 is ignored.
                        int x = nazwaWolna.ToUpper().IndexOf("TYT.:");
                        if (x > 0)
                        {
                            int y = nazwaWolna.ToUpper().IndexOf("TNR:");
                            if (y > x)
                            {
                                Dodatkowe = MySubstring(nazwaWolna, x, y - x);
                            }
                            else
                            {
                                Dodatkowe = MySubstring(nazwaWolna, x);
                            }
                            Dodatkowe = Dodatkowe.Replace("TYT.:", "");
                            Dodatkowe = Dodatkowe.Replace(";", "").Trim();
                        }

                        // /REMI/ takes the description up to the next "//". The ?25, ?26 and ?27
                        // markers are also removed from nazwaWolna, so later searches of that text
                        // no longer find them.
                        x = nazwaWolna.ToUpper().IndexOf("/REMI/");
                        if (x > 0)
                        {
                            int y = nazwaWolna.ToUpper().IndexOf("//", x);
                            if (y > x)
                            {
                                Dodatkowe = MySubstring(nazwaWolna, x, y - x);
                            }
                            else
                            {
                                Dodatkowe = MySubstring(nazwaWolna, x);
                            }
                            Dodatkowe = Dodatkowe.Replace("/REMI/", "");
                            Dodatkowe = Dodatkowe.Replace("?25", "");
                            Dodatkowe = Dodatkowe.Replace("?26", "");
                            Dodatkowe = Dodatkowe.Replace("?27", "");
                            Dodatkowe = Dodatkowe.Replace("//", "").Trim();

                            nazwaWolna = nazwaWolna.Replace("?25", "");
                            nazwaWolna = nazwaWolna.Replace("?26", "");
                            nazwaWolna = nazwaWolna.Replace("?27", "");
                        }


                        // /PY/ takes the description up to /OB/, and both markers are removed.
                        x = nazwaWolna.ToUpper().IndexOf("/PY/");
                        if (x > 0)
                        {
                            int y = nazwaWolna.ToUpper().IndexOf("/OB/", x);
                            if (y > x)
                            {
                                Dodatkowe = MySubstring(nazwaWolna, x, y - x);
                            }
                            else
                            {
                                Dodatkowe = MySubstring(nazwaWolna, x);
                            }
                            Dodatkowe = Dodatkowe.Replace("/PY/", "");
                            Dodatkowe = Dodatkowe.Replace("/OB/", "").Trim();
                        }

                        // TYTUŁEM.: takes everything from the marker to the end, with the marker
                        // itself kept.
                        x = nazwaWolna.ToUpper().IndexOf("TYTUŁEM.:");
                        if (x > 0)
                            Dodatkowe = MySubstring(nazwaWolna, x);

                        // Each reference marker (^63, ~63, ?63, >63, <63, +63) sets Referencja to
                        // all text after its three characters. When several are present, the one
                        // checked last wins.
                        x = nazwaWolna.ToUpper().IndexOf("^63");
                        if (x > 0)
                        {
                            Referencja = MySubstring(nazwaWolna, x + 3);
                        }

                        // The ^ rule takes the description from after ^20 up to ^32, or to the
                        // end. Markers ^21 to ^25 are removed, then every remaining ^:
                        // "xx^20ABC^21DEF^32XYZ" gives "ABCDEF".
                        x = nazwaWolna.ToUpper().IndexOf("^20");
                        if (x > 0)
                        {
                            int xs = nazwaWolna.ToUpper().IndexOf("^20");
                            int xk = nazwaWolna.ToUpper().IndexOf("^32");
                            if (xk > xs)
                            {
                                Dodatkowe = MySubstring(nazwaWolna, xs + 3, xk - xs - 3);
                            }
                            else
                            {
                                Dodatkowe = MySubstring(nazwaWolna, xs + 3);
                            }

                            Dodatkowe = Dodatkowe.Replace("^20", "");
                            Dodatkowe = Dodatkowe.Replace("^21", "");
                            Dodatkowe = Dodatkowe.Replace("^22", "");
                            Dodatkowe = Dodatkowe.Replace("^23", "");
                            Dodatkowe = Dodatkowe.Replace("^24", "");
                            Dodatkowe = Dodatkowe.Replace("^25", "");
                            Dodatkowe = Dodatkowe.Replace(@"^", "");
                        }

                        x = nazwaWolna.ToUpper().IndexOf("~63");
                        if (x > 0)
                        {
                            Referencja = MySubstring(nazwaWolna, x + 3);
                        }
                        // The ~ rule ends the description at the first of ~28, ~29, ~30, ~31 and
                        // ~32 that exists, checked in that order rather than by position in the
                        // text.
                        x = nazwaWolna.ToUpper().IndexOf("~20");
                        if (x > 0)
                        {
                            int xs = nazwaWolna.ToUpper().IndexOf("~20");
                            int xk = nazwaWolna.ToUpper().IndexOf("~28");
                            if (xk == -1)
                                xk = nazwaWolna.ToUpper().IndexOf("~29");
                            if (xk == -1)
                                xk = nazwaWolna.ToUpper().IndexOf("~30");
                            if (xk == -1)
                                xk = nazwaWolna.ToUpper().IndexOf("~31");
                            if (xk == -1)
                                xk = nazwaWolna.ToUpper().IndexOf("~32");

                            if (xk > xs)
                            {
                                Dodatkowe = MySubstring(nazwaWolna, xs + 3, xk - xs - 3);
                            }
                            else
                            {
                                Dodatkowe = MySubstring(nazwaWolna, xs + 3);
                            }

                            Dodatkowe = Dodatkowe.Replace("~20", "");
                            Dodatkowe = Dodatkowe.Replace("~21", "");
                            Dodatkowe = Dodatkowe.Replace("~22", "");
                            Dodatkowe = Dodatkowe.Replace("~23", "");
                            Dodatkowe = Dodatkowe.Replace("~24", "");
                            Dodatkowe = Dodatkowe.Replace("~25", "");
                            Dodatkowe = Dodatkowe.Replace(@"~", "");
                        }

                        x = nazwaWolna.ToUpper().IndexOf("?63");
                        if (x > 0)
                        {
                            Referencja = MySubstring(nazwaWolna, x + 3);
                        }
                        // The ? rule starts at ?20, or at ?24 when that is missing, or at ?26. It
                        // ends at ?29, or else at ?30. After ?26 to ?29 are removed, every
                        // remaining ? is removed too.
                        x = nazwaWolna.ToUpper().IndexOf("?20");
                        if (x == -1)
                        {
                            x = nazwaWolna.ToUpper().IndexOf("?24");
                        }
                        if (x == -1)
                        {
                            x = nazwaWolna.ToUpper().IndexOf("?26");
                        }
                        if (x > 0)
                        {
                            int xs = x;
                            int xk = nazwaWolna.ToUpper().IndexOf("?29");
                            if (xk == -1)
                                xk = nazwaWolna.ToUpper().IndexOf("?30");

                            if (xk > xs)
                            {
                                Dodatkowe = MySubstring(nazwaWolna, xs + 3, xk - xs - 3);
                            }
                            else
                            {
                                Dodatkowe = MySubstring(nazwaWolna, xs + 3);
                            }

                            Dodatkowe = Dodatkowe.Replace("?26", "");
                            Dodatkowe = Dodatkowe.Replace("?27", "");
                            Dodatkowe = Dodatkowe.Replace("?28", "");
                            Dodatkowe = Dodatkowe.Replace("?29", "");
                            Dodatkowe = Dodatkowe.Replace(@"?", "");
                        }

                        x = nazwaWolna.ToUpper().IndexOf(">63");
                        if (x > 0)
                        {
                            Referencja = MySubstring(nazwaWolna, x + 3);
                        }
                        // The > rule also accepts a marker at index 0. It ends at >30, or at >31
                        // when >30 is missing or at index 0.
                        x = nazwaWolna.ToUpper().IndexOf(">20");
                        if (x >= 0)
                        {
                            int xs = nazwaWolna.ToUpper().IndexOf(">20");
                            int xk = nazwaWolna.ToUpper().IndexOf(">30");
                            if (xk < 1)
                                xk = nazwaWolna.ToUpper().IndexOf(">31");

                            if (xk > xs)
                            {
                                Dodatkowe = MySubstring(nazwaWolna, xs + 3, xk - xs - 3);
                            }
                            else
                            {
                                Dodatkowe = MySubstring(nazwaWolna, xs + 3);
                            }

                            Dodatkowe = Dodatkowe.Replace(">20", "");
                            Dodatkowe = Dodatkowe.Replace(">21", "");
                            Dodatkowe = Dodatkowe.Replace(">22", "");
                            Dodatkowe = Dodatkowe.Replace(">23", "");
                            Dodatkowe = Dodatkowe.Replace(">24", "");
                            Dodatkowe = Dodatkowe.Replace(">25", "");
                            Dodatkowe = Dodatkowe.Replace(@">", "");
                        }

                        x = nazwaWolna.ToUpper().IndexOf("<63");
                        if (x > 0)
                        {
                            Referencja = MySubstring(nazwaWolna, x + 3);
                        }
                        // The < rule ends at <27 when that comes after <20, else at <30 when that
                        // does, and otherwise runs to the end.
                        x = nazwaWolna.ToUpper().IndexOf("<20");
                        if (x > 0)
                        {
                            int xs = nazwaWolna.ToUpper().IndexOf("<20");
                            int xk = nazwaWolna.ToUpper().IndexOf("<27");
                            if (xk > xs)
                            {
                                Dodatkowe = MySubstring(nazwaWolna, xs + 3, xk - xs - 3);
                            }
                            else
                            {
                                xk = nazwaWolna.ToUpper().IndexOf("<30");
                                if (xk > xs)
                                {
                                    Dodatkowe = MySubstring(nazwaWolna, xs + 3, xk - xs - 3);
                                }
                                else
                                {
                                    Dodatkowe = MySubstring(nazwaWolna, xs + 3);
                                }
                            }

                            Dodatkowe = Dodatkowe.Replace("<20", "");
                            Dodatkowe = Dodatkowe.Replace("<21", "");
                            Dodatkowe = Dodatkowe.Replace("<22", "");
                            Dodatkowe = Dodatkowe.Replace("<23", "");
                            Dodatkowe = Dodatkowe.Replace("<24", "");
                            Dodatkowe = Dodatkowe.Replace("<25", "");
                            Dodatkowe = Dodatkowe.Replace("<26", "");
                            Dodatkowe = Dodatkowe.Replace("<", "");
                        }

                        x = nazwaWolna.ToUpper().IndexOf("+63");
                        if (x > 0)
                        {
                            Referencja = MySubstring(nazwaWolna, x + 3);
                        }
                        // The + rule ends at +30 when that comes after +20, and otherwise runs to
                        // the end.
                        x = nazwaWolna.ToUpper().IndexOf("+20");
                        if (x > 0)
                        {
                            int xs = nazwaWolna.ToUpper().IndexOf("+20");
                            int xk = nazwaWolna.ToUpper().IndexOf("+30");
                            if (xk == -1)
                                xk = nazwaWolna.ToUpper().IndexOf("+30");
                            if (xk > xs)
                            {
                                Dodatkowe = MySubstring(nazwaWolna, xs + 3, xk - xs - 3);
                            }
                            else
                            {
                                Dodatkowe = MySubstring(nazwaWolna, xs + 3);
                            }

                            Dodatkowe = Dodatkowe.Replace("+20", "");
                            Dodatkowe = Dodatkowe.Replace("+21", "");
                            Dodatkowe = Dodatkowe.Replace("+22", "");
                            Dodatkowe = Dodatkowe.Replace("+23", "");
                            Dodatkowe = Dodatkowe.Replace("+24", "");
                            Dodatkowe = Dodatkowe.Replace("+25", "");
                            Dodatkowe = Dodatkowe.Replace(@"+", "");
                        }

                        // Replace works in one pass over pairs of spaces, so three spaces become
                        // two.
                        Dodatkowe = Dodatkowe.Trim();
                        Dodatkowe = Dodatkowe.Replace("  ", " ");

                        // The counterparty rules follow, where again the last match wins. OD: and
                        // DLA: run up to TYT.:, and KONTRAHENT: runs up to TNR:; each has its
                        // marker and semicolons removed.
                        x = nazwaWolna.ToUpper().IndexOf("OD:");
                        if (x > 0)
                        {
                            int y = nazwaWolna.ToUpper().IndexOf("TYT.:");
                            if (y > x)
                            {
                                Kontrahent = MySubstring(nazwaWolna, x, y - x);
                            }
                            else
                            {
                                Kontrahent = MySubstring(nazwaWolna, x);
                            }
                            Kontrahent = Kontrahent.Replace("OD:", "");
                            Kontrahent = Kontrahent.Replace(";", "").Trim();
                        }

                        x = nazwaWolna.ToUpper().IndexOf("DLA:");
                        if (x > 0)
                        {
                            int y = nazwaWolna.ToUpper().IndexOf("TYT.:");
                            if (y > x)
                            {
                                Kontrahent = MySubstring(nazwaWolna, x, y - x);
                            }
                            else
                            {
                                Kontrahent = MySubstring(nazwaWolna, x);
                            }
                            Kontrahent = Kontrahent.Replace("DLA:", "");
                            Kontrahent = Kontrahent.Replace(";", "").Trim();
                        }

                        x = nazwaWolna.ToUpper().IndexOf("KONTRAHENT:");
                        if (x > 0)
                        {
                            int y = nazwaWolna.ToUpper().IndexOf("TNR:");
                            if (y > x)
                            {
                                Kontrahent = MySubstring(nazwaWolna, x, y - x);
                            }
                            else
                            {
                                Kontrahent = MySubstring(nazwaWolna, x);
                            }
                            Kontrahent = Kontrahent.Replace("KONTRAHENT:", "");
                            Kontrahent = Kontrahent.Replace(";", "").Trim();
                        }

                        // /NAME/ runs up to /REMI/, with /ADDR/ and ?21 to ?26 removed. Those ?
                        // markers are removed from nazwaWolna as well. /BENM/ and /ORDP/ are tried
                        // only when /NAME/ is absent; each runs up to "//" and has every "/"
                        // removed.
                        x = nazwaWolna.ToUpper().IndexOf("/NAME/");
                        if (x > -1)
                        {
                            int y = nazwaWolna.ToUpper().IndexOf("/REMI/", x);
                            if (y > x)
                            {
                                Kontrahent = MySubstring(nazwaWolna, x, y - x);
                            }
                            else
                            {
                                Kontrahent = MySubstring(nazwaWolna, x);
                            }
                            Kontrahent = Kontrahent.Replace("/NAME/", "");
                            Kontrahent = Kontrahent.Replace("/ADDR/", "");
                            Kontrahent = Kontrahent.Replace("?21", "");
                            Kontrahent = Kontrahent.Replace("?22", "");
                            Kontrahent = Kontrahent.Replace("?23", "");
                            Kontrahent = Kontrahent.Replace("?24", "");
                            Kontrahent = Kontrahent.Replace("?25", "");
                            Kontrahent = Kontrahent.Replace("?26", "");

                            nazwaWolna = nazwaWolna.Replace("?21", "");
                            nazwaWolna = nazwaWolna.Replace("?22", "");
                            nazwaWolna = nazwaWolna.Replace("?23", "");
                            nazwaWolna = nazwaWolna.Replace("?24", "");
                            nazwaWolna = nazwaWolna.Replace("?25", "");
                            nazwaWolna = nazwaWolna.Replace("?26", "");
                        }
                        else
                        {
                            x = nazwaWolna.ToUpper().IndexOf("/BENM/");
                            if (x > -1)
                            {
                                int y = nazwaWolna.ToUpper().IndexOf("//", x);
                                if (y > x)
                                {
                                    Kontrahent = MySubstring(nazwaWolna, x, y - x);
                                }
                                else
                                {
                                    Kontrahent = MySubstring(nazwaWolna, x);
                                }
                                Kontrahent = Kontrahent.Replace("/BENM/", "");
                                Kontrahent = Kontrahent.Replace("/", "").Trim();
                            }

                            x = nazwaWolna.ToUpper().IndexOf("/ORDP/");
                            if (x > -1)
                            {
                                int y = nazwaWolna.ToUpper().IndexOf("//", x);
                                if (y > x)
                                {
                                    Kontrahent = MySubstring(nazwaWolna, x, y - x);
                                }
                                else
                                {
                                    Kontrahent = MySubstring(nazwaWolna, x);
                                }
                                Kontrahent = Kontrahent.Replace("/ORDP/", "");
                                Kontrahent = Kontrahent.Replace("/", "").Trim();
                            }
                        }

                        // /OB/ runs up to /BO/, and /OB/, /OB1/ to /OB4/ and /BO/ are removed.
                        x = nazwaWolna.ToUpper().IndexOf("/OB/");
                        if (x > -1)
                        {
                            int y = nazwaWolna.ToUpper().IndexOf("/BO/", x);
                            if (y > x)
                            {
                                Kontrahent = MySubstring(nazwaWolna, x, y - x);
                            }
                            else
                            {
                                Kontrahent = MySubstring(nazwaWolna, x);
                            }
                            Kontrahent = Kontrahent.Replace("/OB/", "");
                            Kontrahent = Kontrahent.Replace("/OB1/", "");
                            Kontrahent = Kontrahent.Replace("/OB2/", "");
                            Kontrahent = Kontrahent.Replace("/OB3/", "");
                            Kontrahent = Kontrahent.Replace("/OB4/", "");
                            Kontrahent = Kontrahent.Replace("/BO/", "").Trim();
                        }

                        x = nazwaWolna.ToUpper().IndexOf("NADAWCA");
                        if (x > -1)
                        {
                            // The name is assumed to start within 38 characters after "NADAWCA".
                            // The code jumps 38 characters ahead and then walks back to the start
                            // of the word. The walk stops at a space or at the start of the
                            // text.
                            x = x + 38;
                            while (x > 0 && MySubstring(nazwaWolna, x - 1, 1) != " ")
                            {
                                x = x - 1;
                            }
                            int y = nazwaWolna.ToUpper().IndexOf(" TRE", x);
                            if (y > x)
                            {
                                Kontrahent = MySubstring(nazwaWolna, x, y - x);
                            }
                            else
                            {
                                Kontrahent = MySubstring(nazwaWolna, x);
                            }
                            Kontrahent = Kontrahent.Replace("Nadawca", "");
                            Kontrahent = Kontrahent.Replace(" Tre", "").Trim();
                        }

                        x = nazwaWolna.ToUpper().IndexOf("ADRESAT");
                        if (x > -1)
                        {
                            // This uses the same search as for NADAWCA: jump 38 characters past
                            // the marker, walk back to a word start, and read up to " TRE".
                            x = x + 38;
                            while (x > 0 && MySubstring(nazwaWolna, x - 1, 1) != " ")
                            {
                                x = x - 1;
                            }
                            int y = nazwaWolna.ToUpper().IndexOf(" TRE", x);
                            if (y > x)
                            {
                                Kontrahent = MySubstring(nazwaWolna, x, y - x);
                            }
                            else
                            {
                                Kontrahent = MySubstring(nazwaWolna, x);
                            }
                            Kontrahent = Kontrahent.Replace("Adresat", "");
                            Kontrahent = Kontrahent.Replace(" Tre", "").Trim();
                        }

                        // The ^32 rule takes everything after ^32 up to ^38, then removes ^33 to
                        // ^36, ^62 and every remaining ^. x comes from IndexOf on Kontrahent
                        // itself, so Substring(0, x) stays in range.
                        x = nazwaWolna.ToUpper().IndexOf("^32");
                        if (x > 0)
                        {
                            Kontrahent = MySubstring(nazwaWolna, x + 3);

                            x = Kontrahent.ToUpper().IndexOf("^38");
                            if (x >= 0)
                            {
                                Kontrahent = Kontrahent.Substring(0, x);
                            }
                            Kontrahent = Kontrahent.Replace("^33", "");
                            Kontrahent = Kontrahent.Replace("^34", "");
                            Kontrahent = Kontrahent.Replace("^35", "");
                            Kontrahent = Kontrahent.Replace("^36", "");
                            Kontrahent = Kontrahent.Replace("^62", "");
                            Kontrahent = Kontrahent.Replace(@"^", "");
                        }

                        // The account from ~38 runs to ~60, or to ~63 when ~60 is missing, and
                        // otherwise to the end. A ~38 at index 0 also counts here.
                        x = nazwaWolna.ToUpper().IndexOf("~38");
                        if (x >= 0)
                        {
                            int y = nazwaWolna.ToUpper().IndexOf("~60");
                            if (y == -1)
                                y = nazwaWolna.ToUpper().IndexOf("~63");

                            if (y > x)
                            {
                                KontoKontrahenta = MySubstring(nazwaWolna, x + 3, y - x - 3);
                            }
                            else
                            {
                                KontoKontrahenta = MySubstring(nazwaWolna, x + 3);
                            }
                        }

                        // The ~32 name ends at the first of ~38, ~37, ~36, ~35 and ~34 that
                        // exists, checked in that order.
                        x = nazwaWolna.ToUpper().IndexOf("~32");
                        if (x > 0)
                        {
                            int xs = nazwaWolna.ToUpper().IndexOf("~32");
                            int xk = nazwaWolna.ToUpper().IndexOf("~38");
                            if (xk == -1) xk = nazwaWolna.ToUpper().IndexOf("~37");
                            if (xk == -1) xk = nazwaWolna.ToUpper().IndexOf("~36");
                            if (xk == -1) xk = nazwaWolna.ToUpper().IndexOf("~35");
                            if (xk == -1) xk = nazwaWolna.ToUpper().IndexOf("~34");


                            if (xk > xs)
                            {
                                Kontrahent = MySubstring(nazwaWolna, xs + 3, xk - xs - 3);
                            }
                            else
                            {
                                Kontrahent = MySubstring(nazwaWolna, xs + 3);
                            }

                            Kontrahent = Kontrahent.Replace("~33", "");
                            Kontrahent = Kontrahent.Replace("~34", "");
                            Kontrahent = Kontrahent.Replace("~35", "");
                            Kontrahent = Kontrahent.Replace("~36", "");
                            Kontrahent = Kontrahent.Replace("~62", "");
                            Kontrahent = Kontrahent.Replace(@"~", "");
                        }

                        // The ?32 name is everything after ?32, cut at ?30 and then at ?35. ?32,
                        // ?33, ?34 and every remaining ? are then removed.
                        x = nazwaWolna.ToUpper().IndexOf("?32");
                        if (x > 0)
                        {
                            Kontrahent = MySubstring(nazwaWolna, x + 3);
                            Kontrahent = Kontrahent.Replace("?33", "");

                            x = Kontrahent.ToUpper().IndexOf("?30");
                            if (x >= 0)
                            {
                                Kontrahent = Kontrahent.Substring(0, x);
                            }

                            x = Kontrahent.ToUpper().IndexOf("?35");
                            if (x >= 0)
                            {
                                Kontrahent = Kontrahent.Substring(0, x);
                            }

                            Kontrahent = Kontrahent.Replace("?32", "");
                            Kontrahent = Kontrahent.Replace("?33", "");
                            Kontrahent = Kontrahent.Replace("?34", "");
                            Kontrahent = Kontrahent.Replace(@"?", "");
                        }
                        // The >32 name is the text after >32 up to >34, with >33 to >36, >62 and
                        // every > removed, then cut before ELIXIR. When >31 exists, the account
                        // runs from after >31 up to >32. Without >32, the name is taken from after
                        // >34 instead.
                        x = nazwaWolna.ToUpper().IndexOf(">32");
                        if (x > 0)
                        {
                            Kontrahent = MySubstring(nazwaWolna, x + 3);
                            Kontrahent = Kontrahent.Replace(">33", "");
                            x = Kontrahent.ToUpper().IndexOf(">34");
                            if (x >= 0)
                            {
                                Kontrahent = Kontrahent.Substring(0, x);
                            }
                            Kontrahent = Kontrahent.Replace(">34", "");
                            Kontrahent = Kontrahent.Replace(">35", "");
                            Kontrahent = Kontrahent.Replace(">36", "");
                            Kontrahent = Kontrahent.Replace(">62", "");
                            Kontrahent = Kontrahent.Replace(@">", "");
                            x = Kontrahent.ToUpper().IndexOf("ELIXIR");
                            if (x > 0)
                            {
                                Kontrahent = Kontrahent.Substring(0, x);
                                Kontrahent = Kontrahent.Trim();
                            }

                            x = nazwaWolna.ToUpper().IndexOf(">31");
                            if (x >= 0)
                            {
                                int y = nazwaWolna.ToUpper().IndexOf(">32");
                                if (y > x)
                                {
                                    KontoKontrahenta = MySubstring(nazwaWolna, x + 3, y - x - 3);
                                }
                                else
                                {
                                    KontoKontrahenta = MySubstring(nazwaWolna, x + 3);
                                }

                            }

                        }
                        else
                        {
                            x = nazwaWolna.ToUpper().IndexOf(">34");
                            if (x > 0)
                            {
                                Kontrahent = MySubstring(nazwaWolna, x + 3);
                                Kontrahent = Kontrahent.Replace(">34", "");
                                Kontrahent = Kontrahent.Replace(">35", "");
                                Kontrahent = Kontrahent.Replace(">36", "");
                                Kontrahent = Kontrahent.Replace(">62", "");
                                Kontrahent = Kontrahent.Replace(@">", "");
                            }

                        }
                        // /INFO/ sets the account to the text after the marker, up to the next
                        // "/".
                        x = nazwaWolna.ToUpper().IndexOf("/INFO/");
                        if (x >= 0)
                        {
                            int y = nazwaWolna.ToUpper().IndexOf("/", x + 6);
                            if (y > x)
                            {
                                KontoKontrahenta = MySubstring(nazwaWolna, x + 6, y - x - 6);
                            }
                            else
                            {
                                KontoKontrahenta = MySubstring(nazwaWolna, x + 6);
                            }


                            KontoKontrahenta = KontoKontrahenta.Replace("/", "");
                        }

                        // After ADRESAT or NABYWCA, the account is the 26 characters starting one
                        // past the seven-letter marker. NABYWCA is checked second, so it wins when
                        // both are present.
                        x = nazwaWolna.ToUpper().IndexOf("ADRESAT");
                        if (x >= 0)
                        {
                            KontoKontrahenta = MySubstring(nazwaWolna, x + 8, 26);
                        }

                        x = nazwaWolna.ToUpper().IndexOf("NABYWCA");
                        if (x >= 0)
                        {
                            KontoKontrahenta = MySubstring(nazwaWolna, x + 8, 26);
                        }

                        // The <27 name is the text after <27, cut at <38 and then at <30, with <27
                        // to <37 and every < removed. <32 is then deleted from nazwaWolna, so the
                        // <32 rule below does not run and replace this name.
                        x = nazwaWolna.ToUpper().IndexOf("<27");
                        if (x > 0)
                        {
                            Kontrahent = MySubstring(nazwaWolna, x + 3);
                            x = Kontrahent.ToUpper().IndexOf("<38");
                            if (x >= 0)
                            {
                                Kontrahent = Kontrahent.Substring(0, x);
                            }

                            x = Kontrahent.ToUpper().IndexOf("<30");
                            if (x >= 0)
                            {
                                Kontrahent = Kontrahent.Substring(0, x);
                            }
                            Kontrahent = Kontrahent.Replace("<27", "");
                            Kontrahent = Kontrahent.Replace("<28", "");
                            Kontrahent = Kontrahent.Replace("<29", "");
                            Kontrahent = Kontrahent.Replace("<30", "");
                            Kontrahent = Kontrahent.Replace("<31", "");
                            Kontrahent = Kontrahent.Replace("<32", "");
                            Kontrahent = Kontrahent.Replace("<33", "");
                            Kontrahent = Kontrahent.Replace("<34", "");
                            Kontrahent = Kontrahent.Replace("<35", "");
                            Kontrahent = Kontrahent.Replace("<36", "");
                            Kontrahent = Kontrahent.Replace("<37", "");
                            Kontrahent = Kontrahent.Replace("<38", " ");
                            Kontrahent = Kontrahent.Replace("<", "");

                            nazwaWolna = nazwaWolna.Replace("<32", "");
                        }

                        // The <32 name is the text after <32 up to <38, with <33 to <36 and <62
                        // removed and <60 turned into a space.
                        x = nazwaWolna.ToUpper().IndexOf("<32");
                        if (x > 0)
                        {
                            Kontrahent = MySubstring(nazwaWolna, x + 3);
                            x = Kontrahent.ToUpper().IndexOf("<38");
                            if (x >= 0)
                            {
                                Kontrahent = Kontrahent.Substring(0, x);
                            }
                            Kontrahent = Kontrahent.Replace("<33", "");
                            Kontrahent = Kontrahent.Replace("<34", "");
                            Kontrahent = Kontrahent.Replace("<35", "");
                            Kontrahent = Kontrahent.Replace("<36", "");
                            Kontrahent = Kontrahent.Replace("<62", "");
                            Kontrahent = Kontrahent.Replace("<60", " ");
                            Kontrahent = Kontrahent.Replace("<38", " ");

                            // When <61 is inside that text, the account runs from after <61 to
                            // <63. asd is the <63 index - x - 29, so 26 + asd equals that
                            // distance: with <61 at 10 and <63 at 41, asd is 2 and 28 characters
                            // are taken. Without <63 the length is 26. The name keeps the text
                            // before <61, less one more character.
                            x = Kontrahent.IndexOf("<61");
                            if (x > 0)
                            {
                                int asd = 0;
                                asd = Kontrahent.IndexOf("<63");
                                if (asd == -1)
                                {
                                    asd = 0;
                                }
                                else
                                {
                                    asd = asd - x - 29;
                                }
                                KontoKontrahenta = MySubstring(Kontrahent, x + 3, 26 + asd);
                                Kontrahent = MySubstring(Kontrahent, 0, x - 1);
                            }
                            else
                            {
                                // Without <61, the name is cut one character before <63, and the
                                // account is read from <38 up to <60 or <63 in the whole text.
                                x = Kontrahent.IndexOf("<63");
                                if (x > 0)
                                {
                                    Kontrahent = MySubstring(Kontrahent, 0, x - 1);
                                }

                                x = nazwaWolna.ToUpper().IndexOf("<38");
                                if (x >= 0)
                                {
                                    int y = nazwaWolna.ToUpper().IndexOf("<60");
                                    if (y == -1)
                                        y = nazwaWolna.ToUpper().IndexOf("<63");
                                    if (y > x)
                                    {
                                        KontoKontrahenta = MySubstring(nazwaWolna, x + 3, y - x - 3);
                                    }
                                    else
                                    {
                                        KontoKontrahenta = MySubstring(nazwaWolna, x + 3);
                                    }
                                }
                            }
                            Kontrahent = Kontrahent.Replace("<", "");
                        }

                        // The same <61-to-<63 account rule is applied to the whole text, with ~62
                        // removed from the result. It runs whether or not the <32 rule ran.
                        x = nazwaWolna.IndexOf("<61");
                        if (x > 0)
                        {
                            int asd = 0;
                            asd = nazwaWolna.IndexOf("<63");
                            if (asd == -1)
                            {
                                asd = 0;
                            }
                            else
                            {
                                asd = asd - x - 29;
                            }
                            KontoKontrahenta = MySubstring(nazwaWolna, x + 3, 26 + asd).Replace("~62", "");

                        }


                        // The +30 name is everything after +30, with +31 to +34 and every +
                        // removed.
                        x = nazwaWolna.ToUpper().IndexOf("+30");
                        if (x == -1) x = nazwaWolna.ToUpper().IndexOf("+30");
                        if (x > 0)
                        {
                            Kontrahent = MySubstring(nazwaWolna, x + 3);
                            Kontrahent = Kontrahent.Replace("+31", "");
                            Kontrahent = Kontrahent.Replace("+32", "");
                            Kontrahent = Kontrahent.Replace("+33", "");
                            Kontrahent = Kontrahent.Replace("+34", "");
                            Kontrahent = Kontrahent.Replace(@"+", "");
                        }


                        Kontrahent = Kontrahent.Trim();
                        Kontrahent = Kontrahent.Replace("  ", " ");

                        // This ELIXIR test is case-sensitive and also drops the character before
                        // the word: "ABC ELIXIR" becomes "ABC".
                        x = Kontrahent.IndexOf("ELIXIR");
                        if (x > 0)
                        {
                            Kontrahent = Kontrahent.Substring(0, x - 1);
                            Kontrahent = Kontrahent.Trim();
                        }

                        // This case-sensitive search sets the account to the 26 characters
                        // starting 5 past "R-ku", which skips the marker and one separator.
                        x = nazwaWolna.IndexOf("R-ku");
                        if (x >= 0)
                            KontoKontrahenta = MySubstring(nazwaWolna, x + 5, 26);
                        KontoKontrahenta = KontoKontrahenta.Replace("~62", "");

                        // NrWyc has any "PLN" and ":64:" text removed before it is stored.
                        NrWyc = NrWyc.Replace("PLN", "").Replace(":64:", "");

                        // A ~38 after index 0 sets the account again, to the 26 characters after
                        // the marker, which overrides the earlier ~38 result. This requires the
                        // text to be longer than 26 characters.
                        x = nazwaWolna.ToUpper().IndexOf("~38");
                        if (x > 0)
                        {
                            if (nazwaWolna.Length > 26)
                                KontoKontrahenta = MySubstring(nazwaWolna, x + 3, 26);
                        } 

                        // The completed entry is written with the same statement as the
                        // pending-entry flush. Kontrahent and the description are cut to 8000
                        // characters to fit their varchar(8000) columns, and an empty statement
                        // number is sent as "0".
                        sSQL = "set nocount on set dateformat ymd insert into #sm (IdSystemu, Kwota,Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy,Dodatkowe,PoleWlasne1,PoleWlasne2,PoleWlasne3) values (999999,@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta,@IdPozycji,@DataWyc,@NrWyc,@KontoFirmy,@Dodatkowe,'','','')";
                        cmd.CommandText = sSQL;
                        UstawParametryPozycji(cmd, Kwota, MySubstring(Kontrahent, 0, 8000), MySubstring(Dodatkowe, 0, 8000), Waluta, KontoKontrahenta, NrPoz, DataWyc, ((NrWyc == "") ? "0" : NrWyc), KontoFirmy, Referencja);

                        // bWolnaPusta here means the amount trimmed to nothing, or a :64: line
                        // came between the :61: and this :86:. In either case no row and no result
                        // entry are produced.
                        if (!bWolnaPusta)
                        {
                            if (Kwota != "")
                            {
                                // The row is inserted before the result entry is built. If a
                                // conversion below throws, #sm already holds a row that wynik
                                // lacks.
                                cmd.ExecuteNonQuery();

                                LanteDex.DataStructures.GetStatementResponsePos pozycja = new LanteDex.DataStructures.GetStatementResponsePos();


                                pozycja.DataICzasUtworzenia = DateTime.Now;
                                // An empty DataWyc leaves both dates as the new object holds them,
                                // whereas the flush inside the loop assigns the default DateTime.
                                if (!String.IsNullOrEmpty(DataWyc))
                                    pozycja.DataKsiegowania = Convert.ToDateTime(DataWyc);
                                if (!String.IsNullOrEmpty(DataWyc))
                                    pozycja.DataOperacji = Convert.ToDateTime(DataWyc);
                                // Kwota holds a dot as its decimal separator, so it is read with
                                // the invariant culture, whatever the current culture.
                                pozycja.Kwota = Convert.ToDecimal(Kwota, CultureInfo.InvariantCulture);
                                // Kierunek "0" gives CRDT and "1" gives DBIT. Any other value
                                // leaves Typ as the new object holds it.
                                if (Kierunek == "0") pozycja.Typ = "CRDT";
                                if (Kierunek == "1") pozycja.Typ = "DBIT";
                                pozycja.Waluta = Waluta;
                                pozycja.KontoKontrahenta = KontoKontrahenta;
                                pozycja.Kontrahent = Kontrahent;             // nazwa kontrahenta z dodatkowych pol
                                pozycja.NumerWyciagu = NrWyc;
                                pozycja.KontoFirmy = KontoFirmy;
                                // The free-text description goes to Szczegol, while Dodatkowe and
                                // ReferenceNumber both receive Referencja.
                                pozycja.Szczegol = Dodatkowe;
                                pozycja.IdPozycji = NrPoz.ToString();
                                pozycja.Dodatkowe = Referencja;
                                pozycja.ReferenceNumber = Referencja;
                                pozycja.Kraj = "PL";
                                wynik.ReportPositions.Add(pozycja);
                            }
                        }
                        if (Waluta == "PLN")
                            NrPoz_PLN += 1;
                        else
                            NrPoz_EURO += 1;
                    }

                }

                // An entry still waiting for :86: text after the last line is written here, with
                // the same ~62 and statement-number cleanups that the :86: path applies.
                if (bNazwaWolna)
                {
                    KontoKontrahenta = KontoKontrahenta.Replace("~62", "");

                    NrWyc = NrWyc.Replace("PLN", "").Replace(":64:", "");

                    sSQL = "set nocount on set dateformat ymd insert into #sm (IdSystemu, Kwota,Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy,Dodatkowe,PoleWlasne1,PoleWlasne2,PoleWlasne3) values (999999,@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta,@IdPozycji,@DataWyc,@NrWyc,@KontoFirmy,@Dodatkowe,'','','')";
                    cmd.CommandText = sSQL;
                    UstawParametryPozycji(cmd, Kwota, MySubstring(Kontrahent, 0, 8000), MySubstring(Dodatkowe, 0, 8000), Waluta, KontoKontrahenta, NrPoz, DataWyc, ((NrWyc == "") ? "0" : NrWyc), KontoFirmy, Referencja);

                    if (!bWolnaPusta)
                    {
                        if (Kwota != "")
                        {
                            cmd.ExecuteNonQuery();

                            LanteDex.DataStructures.GetStatementResponsePos pozycja = new LanteDex.DataStructures.GetStatementResponsePos();

                            pozycja.DataICzasUtworzenia = DateTime.Now;
                            if (!String.IsNullOrEmpty(DataWyc))
                                pozycja.DataKsiegowania = Convert.ToDateTime(DataWyc);
                            if (!String.IsNullOrEmpty(DataWyc))
                                pozycja.DataOperacji = Convert.ToDateTime(DataWyc);
                            pozycja.Kwota = Convert.ToDecimal(Kwota, CultureInfo.InvariantCulture);
                            if (Kierunek == "0") pozycja.Typ = "CRDT";
                            if (Kierunek == "1") pozycja.Typ = "DBIT";
                            pozycja.Waluta = Waluta;
                            pozycja.KontoKontrahenta = KontoKontrahenta;
                            pozycja.Kontrahent = Kontrahent;             // nazwa kontrahenta z dodatkowych pol
                            pozycja.NumerWyciagu = NrWyc;
                            pozycja.KontoFirmy = KontoFirmy;
                            pozycja.Szczegol = Dodatkowe;
                            pozycja.IdPozycji = NrPoz.ToString();
                            pozycja.Dodatkowe = Referencja;
                            pozycja.ReferenceNumber = Referencja;
                            pozycja.Kraj = "PL";

                            wynik.ReportPositions.Add(pozycja);


                        }
                    }
                    if (Waluta == "PLN")
                        NrPoz_PLN += 1;
                    else
                        NrPoz_EURO += 1;
                }


                // The parameters are cleared so that the procedure call carries none of the last
                // insert's parameters.
                cmd.Parameters.Clear();
                // The procedure gets two zero arguments. It runs before #sm is dropped, while the
                // rows inserted above still exist in this session.
                sSQL = "exec sp_KONWERTUJ_POZYCJE_WYCIAGOW " + (0).ToString() + "," + (0).ToString();
                cmd.CommandText = sSQL;
                cmd.CommandTimeout = 6000;
                cmd.ExecuteNonQuery();


                sSQL = "drop table #sm";
                cmd.CommandText = sSQL;
                cmd.ExecuteNonQuery();
                // After the drop, the rows of tbl_wyciagi with status 0 are deleted.
                sSQL = "delete from tbl_wyciagi where status = 0";
                cmd.CommandText = sSQL;
                cmd.ExecuteNonQuery();



            }
            catch (Exception ex)
            {
                // Any exception from parsing, conversion or SQL ends the parse. The message and
                // then the stack trace are shown in two message boxes, and the method goes on to
                // return wynik with the entries added so far.
                System.Windows.Forms.MessageBox.Show(@"Wystąpił błąd W METODZIE MT940_To_Object(): " + ex.Message + " wczytywanie pliku zostało przerwane!");
                System.Windows.Forms.MessageBox.Show(@"Wystąpił błąd W METODZIE MT940_To_Object(): " + ex?.StackTrace + " wczytywanie pliku zostało przerwane!");
                iErr = 1;
            }
            finally
            {
                // Closing cnnn ends the session that holds #sm. This runs after both success and
                // failure.
                cnnn.Close();
            }

            return wynik;
        }

        /// <summary>
        /// Clears the command's parameters and binds the ten that the insert uses, so each call
        /// replaces the previous entry's values. Kwota is bound as a string and IdPozycji as an
        /// int. The Dodatkowe argument receives the reference from the callers, not the
        /// description.
        /// </summary>
        private static void UstawParametryPozycji(SqlCommand cmd, string Kwota, string Kontrahent, string Szczegol, string Waluta, string KontoKontrahenta, int IdPozycji, string DataWyc, string NrWyc, string KontoFirmy, string Dodatkowe)
        {
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@Kwota", Kwota);
            cmd.Parameters.AddWithValue("@Kontrahent", Kontrahent);
            cmd.Parameters.AddWithValue("@Szczegol", Szczegol);
            cmd.Parameters.AddWithValue("@Waluta", Waluta);
            cmd.Parameters.AddWithValue("@KontoKontrahenta", KontoKontrahenta);
            cmd.Parameters.AddWithValue("@IdPozycji", IdPozycji);
            cmd.Parameters.AddWithValue("@DataWyc", DataWyc);
            cmd.Parameters.AddWithValue("@NrWyc", NrWyc);
            cmd.Parameters.AddWithValue("@KontoFirmy", KontoFirmy);
            cmd.Parameters.AddWithValue("@Dodatkowe", Dodatkowe);
        }

        /// <summary>
        /// Funkcja zwracająca tekst od zadanej pozycji do końca (jeżeli tekst jest puy zwraca ciąg pusty
        /// </summary>
        /// <param name="sTekst">Tekst - tekst wyięjściowy</param>
        /// <param name="iStart">Int - pozycja startu</param>
        /// <returns>Tekst</returns>
        public static String MySubstring(String sTekst, int iStart)
        {
            // Any start at or past the end gives "": MySubstring("ABC", 3) is "" and
            // MySubstring("ABC", 1) is "BC". Unlike the three-argument form, this overload has no
            // catch, so a null text throws.
            if (sTekst.Length > iStart)
            {
                return sTekst.Substring(iStart);
            }
            else return "";
        }

        /// <summary>
        /// Funkcja zwracająca określonej długości fragment tekstu. Zmienia długość zwracanego fragmentu jeżeli
        /// zawiera się on poza zakresem tekstu (w przeciwieństwie do standardowej funkcji zwraca ciąg pusty,
        /// nie zgłasza błędu).
        /// </summary>
        /// <param name="sTekst">Tekst - Tekst wyjściowy</param>
        /// <param name="iStart">Int - pozycja startu</param>
        /// <param name="iLength">Int - długość żądanego pola</param>
        /// <returns>Text</returns>
        public static String MySubstring(String sTekst, int iStart, int iLength)
        {
            // When the requested range runs past the end, the rest of the text from iStart is
            // returned: MySubstring("ABCDE", 3, 5) gives "DE". A negative length or a null text
            // throws inside the try, and the catch turns that into "". A -1 from IndexOf in a
            // length calculation, such as -1 - 13, therefore gives "" instead of an error.
            try
            {
                if (sTekst.Length > iStart)
                {
                    if (sTekst.Length > (iStart + iLength))
                    {
                        return sTekst.Substring(iStart, iLength);
                    }
                    else
                    {
                        return sTekst.Substring(iStart);
                    }
                }
                else return "";
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Returns the longest prefix made of digits, ".", "," and "-", stopping at the first other
        /// character. "1234,56NTRF" gives "1234,56", "N12" gives "", and "" gives "".
        /// </summary>
        public static string KwotaDoZnaku(string Znaki)
        {
            string wynik = "";
            for (int q = 0; q < Znaki.Length; q++)
            {
                string Zn = Znaki.Substring(q, 1);
                if (Zn == "0" || Zn == "1" || Zn == "2" || Zn == "3" || Zn == "4" || Zn == "5" || Zn == "6" || Zn == "7" || Zn == "8" || Zn == "9" || Zn == "." || Zn == "," || Zn == "-")
                {
                    wynik = wynik + Zn;
                }
                else return wynik;
            }
            return wynik;
        }
    }
}
