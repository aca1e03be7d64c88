/*
 * Reads a bank statement file whose lines carry colon-delimited tags such as :25:, :28C:, :60F:,
 * :61:, :62F: and :86:, turns each :61: entry and the :86: description after it into one row of
 * the temporary table #sm, then runs sp_KONWERTUJ_POZYCJE_WYCIAGOW and drops #sm.
 * PobierzDaneWyciagu parses all lines in one pass. The current account, statement number, date,
 * currency, amount, counterparty and description live in local variables that each tag overwrites.
 * UstawParametryPozycji binds those values to the one shared insert command. A row is written when
 * its :86: block ends, or, for a :61: with no :86:, when the next :61: or the end of the file
 * arrives. Counts and errors go back to the caller through the delegate it passes in.
 */
#region Using
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
#endregion Using

namespace TalveTec
{
    internal partial class BankOperator
    {
        internal partial class Santander
        {
            /// <summary>
            /// Returns 2 when the path check on sPlik fails, 1 when any exception is caught and
            /// reported through del, and 0 otherwise. iStatus holds option bits that are read
            /// below, and it is also passed unchanged to the stored procedure. eKod selects the
            /// per-line conversion, and idSystemu is written into every #sm row. del is invoked by
            /// reflection with two arguments, a message string and an int code.
            /// </summary>
            public int PobierzDaneWyciagu(Delegate del, int iStatus, E_Kodowanie eKod, int idSystemu)
            {
                // Result code; it stays 0 unless the catch block sets it to 1.
                int it = 0;

                // ile1 counts rows whose currency is PLN and ile2 counts all others. Both grow at
                // every insert site that is reached, including rows whose insert is skipped
                // because bzlana is set or the amount is empty.
                int ile1 = 0;

                int ile2 = 0;

                // While true, the row being written is not inserted. It is set by a :64: tag and
                // by an amount that trims to nothing, and each new :61: clears it.
                bool bzlana = false;

                // Becomes true once a :60: or :60F: opening line has set data. While it is false,
                // each :61: supplies the row date from its own value date.
                bool bodstep = false;

                DataSet ds = new DataSet();

                // Option taken from iStatus. When set, every :61: dates its row from its own value
                // date, and :62F: no longer rewrites DataWyc of the rows before it.
                bool bDodajKonwersje = false;

                // Highest #sm id recorded at the last :62F:. Each closing-balance update uses it
                // so that it reaches only the rows inserted after that point.
                int idOstatni = 0;

                // When set, :86: continuation lines are joined with the literal text <ENTER>;
                // otherwise they are concatenated with nothing between them.
                bool bCalyOpis;

                // True from the moment a :61: is parsed until its :86: is read. While it is true,
                // the row for that :61: is still unwritten, and the next :61: or the code after
                // the loop inserts it.
                bool bniepusty = false;
                // Marks that one of the amount-layout stages below has matched, so the stages
                // after it are skipped.
                bool bprzerwij;

                // Checked before the connection is opened, so a missing file costs no database
                // work.
                if (FileOperator.CzySciezkaIstnieje(sPlik) == false)
                {
                    return 2;
                }

                // Each mask tests a single bit of iStatus. Other bits are ignored here but still
                // reach the stored procedure at the end.
                bCalyOpis = (iStatus & 32768) > 0;
                bDodajKonwersje = (iStatus & 262144) > 0;

                // #sm is a local temporary table, which SQL Server scopes to the session that
                // holds it. Every statement that touches it must therefore run on this one
                // connection, which stays open until the finally block.
                SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);
                // The text returned by HashSMCreate runs once, before any statement that reads or
                // writes #sm. The same variable is later reused for each statement text.
                string cmd_Txt = HashSMCreate();
                SqlCommand cmd = null;
                try
                {
                    cnn.Open();
                    cmd = new SqlCommand(cmd_Txt, cnn);
                    // CommandTimeout is in seconds. This long limit covers the setup statement and
                    // every insert and update in the loop, until it is changed just before the
                    // procedure call.
                    cmd.CommandTimeout = 6000;
                    cmd.ExecuteNonQuery();

                    // Loads the active account mappings into memory once. Each :86: block later
                    // looks up the statement account in this table instead of querying the server
                    // again.
                    SqlDataAdapter dataAdapter = new SqlDataAdapter("select * from tbl_MapowanieKont where akt = 1", cnn);
                    dataAdapter.Fill(ds, "Konta");

                    // This single command object is reused for every later update, insert and the
                    // procedure call. Each use resets its text and clears its parameters.
                    cmd = new SqlCommand("", cnn);
                    cmd.CommandText = cmd_Txt;
                    cmd.CommandTimeout = 6000;

                    int idkon = 0;
                    // Reads the file with the system default code page. When eKod is CP852,
                    // conwertZ852 then converts each line before the line is joined.
                    TextReader plik1 = new StreamReader(sPlik, System.Text.Encoding.Default);
                    String linia = "";

                    // Values used until the matching tags appear: currency starts as PLN, and the
                    // other fields start empty.
                    string waluta = "PLN";
                    string konto = "";
                    string data = "";
                    string data1 = "";
                    string kwota = "";
                    string Kontrahent = "";
                    string KontoKontrahenta = "";
                    string Dodatkowe = "";

                    // First holds the whole file joined with newline characters. After the split
                    // below, it is reused as the description of the current row.
                    string sSzczegol = "";

                    int iLiczbaLinii = 0;
                    // Each line is prefixed with a newline, so the joined text begins with one.
                    while ((linia = plik1.ReadLine()) != null)
                    {
                        iLiczbaLinii++;
                        if (eKod == E_Kodowanie.CP852)
                        {
                            linia = conwertZ852(linia);
                        }

                        sSzczegol = sSzczegol + "\n" + linia;
                    }

                    // Removes stray carriage returns and \x1 characters from the joined text
                    // before it is split, so the exact tag comparisons are not thrown off by them.
                    if (sSzczegol.Length > 2)
                    {
                        sSzczegol = MySubstring(sSzczegol, 1);
                        sSzczegol = sSzczegol.Replace("\x1", "");
                        sSzczegol = sSzczegol.Replace("\r", "");
                    }

                    // Splits on \n only, so an empty line becomes an empty element, which the
                    // padding below handles.
                    string[] fileDataArr = sSzczegol.Split("\n".ToCharArray());

                    // Starts at index 1, so element 0 is never tested as a tag. The :61: and :86:
                    // handlers also advance x past their continuation lines. They then step it
                    // back by one, so that the for statement's increment lands on the next tag.
                    for (int x = 1; x < fileDataArr.Length; x++)
                    {
                        // Short lines get five spaces appended, so the fixed-width prefix tests
                        // below always have at least five characters to compare.
                        if (fileDataArr[x].Length < 5)
                        {
                            fileDataArr[x] = fileDataArr[x] + "     ";
                        }
                        
                        // Statement account: the tag, slashes and apostrophes are removed.
                        // Removing apostrophes also keeps the value usable inside the quoted
                        // filter of the later Konta lookup. The amount is reset to "0" for the new
                        // account.
                        if (MySubstring(fileDataArr[x], 0, 4) == ":25:")
                        {
                            konto=fileDataArr[x].Replace(":25:", "");
                            konto = konto.Replace("/", "");
                            konto = konto.Replace("'", "");
                            kwota = "0";    
                        }
                        // Statement number: the part before the first slash, with leading zeros
                        // trimmed. For example, ":28C:00012/001" gives "12". It is sent as NrWyc,
                        // and "0" is sent when it is empty.
                        if (MySubstring(fileDataArr[x], 0, 4) == ":28:")
                        {
                            string[] numeryt = fileDataArr[x].Replace(":28:", "").Split("/".ToCharArray());
                            data1 = numeryt[0].TrimStart("0".ToCharArray());
                        }

                        if (MySubstring(fileDataArr[x], 0, 5) == ":28C:")
                        {
                            string[] numeryt = fileDataArr[x].Replace(":28C:", "").Split("/".ToCharArray());
                            data1 = numeryt[0].TrimStart("0".ToCharArray());
                        }

                        // The text after :63: becomes the extra field until a :86: block replaces
                        // it.
                        if (MySubstring(fileDataArr[x], 0, 4) == ":63:")
                        {
                            Dodatkowe = MySubstring(fileDataArr[x], 4);
                        }

                        if (MySubstring(fileDataArr[x], 0, 4) == ":60:")
                        {
                            // From here on, row dates come from this opening line rather than from
                            // each :61:.
                            bodstep = true;
                            // Both branches build the same yy-mm-dd date from positions 5 to 10 of
                            // the line. Position 11 onward holds the currency code.
                            if (MySubstring(fileDataArr[x], 5, 3) != "201")
                            {
                                data = "20" + MySubstring(fileDataArr[x], 5, 2) + "-" + MySubstring(fileDataArr[x], 7, 2) + "-" + MySubstring(fileDataArr[x], 9, 2);
                            }
                            else
                            {
                                data = "20" + MySubstring(fileDataArr[x], 5, 2) + "-" + MySubstring(fileDataArr[x], 7, 2) + "-" + MySubstring(fileDataArr[x], 9, 2);
                            }
                            waluta = MySubstring(fileDataArr[x], 11, 3);
                        }

                        if (MySubstring(fileDataArr[x], 0, 5) == ":60F:")
                        {
                            bodstep = true;

                            // If a dash lies within positions 5 to 11 once apostrophes are
                            // removed, the date is already formatted: ten characters from position
                            // 6, with the currency three characters from 16.
                            if (fileDataArr[x].Replace("'", "").IndexOf("-", 5, 7) > 0)
                            {
                                data = MySubstring(fileDataArr[x].Replace("'", ""), 6, 10);
                                waluta = MySubstring(fileDataArr[x].Replace("'", ""), 16, 3);
                            }
                            else
                            {
                                // Otherwise a C or D mark at position 5, or an F there, means a
                                // yymmdd date from 6, and any other character means a four-digit
                                // year from 6. For example, ":60F:C230115PLN1000,00" gives data
                                // "2023-01-15" and waluta "PLN".
                                if (MySubstring(fileDataArr[x].Replace("'", ""), 5, 1) != "F")
                                {
                                    if (MySubstring(fileDataArr[x].Replace("'", ""), 5, 1) == "C" || MySubstring(fileDataArr[x].Replace("'", ""), 5, 1) == "D")
                                    {
                                        data = "20" + MySubstring(fileDataArr[x].Replace("'", ""), 6, 2) + "-" + MySubstring(fileDataArr[x].Replace("'", ""), 8, 2) + "-" + MySubstring(fileDataArr[x].Replace("'", ""), 10, 2);
                                    }
                                    else
                                    {
                                        data = MySubstring(fileDataArr[x].Replace("'", ""), 6, 4) + "-" + MySubstring(fileDataArr[x].Replace("'", ""), 10, 2) + "-" + MySubstring(fileDataArr[x].Replace("'", ""), 12, 2);
                                    }
                                }
                                else
                                {
                                    data = "20" + MySubstring(fileDataArr[x].Replace("'", ""), 6, 2) + "-" + MySubstring(fileDataArr[x].Replace("'", ""), 8, 2) + "-" + MySubstring(fileDataArr[x].Replace("'", ""), 10, 2);
                                }

                                waluta = MySubstring(fileDataArr[x].Replace("'", ""), 12, 3);
                            }
                        }
                        // Closing balance line. When positions 6 to 8 are not "201" and position 5
                        // is not F, the date is read as yymmdd from 6; a line with no d or c
                        // anywhere, in either case, is read from 5 instead. An F at 5 leaves data
                        // unchanged. For example, ":62F:C230131PLN500,00" gives "2023-01-31".
                        if (MySubstring(fileDataArr[x], 0, 5) == ":62F:")
                        {
                            if (MySubstring(fileDataArr[x], 6, 3) != "201")
                            {
                                if (MySubstring(fileDataArr[x].Replace("'", ""), 5, 1) != "F")
                                {
                                    data = "20" + MySubstring(fileDataArr[x], 6, 2) + "-" + MySubstring(fileDataArr[x], 8, 2) + "-" + MySubstring(fileDataArr[x], 10, 2);
                                    if (fileDataArr[x].ToLower().Contains("d") == false && fileDataArr[x].ToLower().Contains("c") == false) 
                                    {
                                        data = "20" + MySubstring(fileDataArr[x], 5, 2) + "-" + MySubstring(fileDataArr[x], 7, 2) + "-" + MySubstring(fileDataArr[x], 9, 2);
                                    }

                                }


                            }
                            else
                            {
                                data = "20" + MySubstring(fileDataArr[x], 6, 2) + "-" + MySubstring(fileDataArr[x], 8, 2) + "-" + MySubstring(fileDataArr[x], 10, 2);
                            }

                            // Runs only without the conversion option. With the option set, each
                            // row keeps the date its own :61: gave it.
                            if (bDodajKonwersje == false)
                            {
                                // Sets the closing date on every row inserted since the previous
                                // :62F:.
                                cmd_Txt = "set dateformat ymd update #sm set DataWyc = @DataWyc where id > @Id";
                                cmd.Parameters.Clear();
                                cmd.Parameters.AddWithValue("@DataWyc", data);
                                cmd.Parameters.AddWithValue("@Id", idOstatni);
                                cmd.CommandText = cmd_Txt;
                                cmd.ExecuteNonQuery();
                            }

                            // Remembers the highest id in #sm so far. The next :62F: only
                            // touches rows after this point.
                            cmd.CommandText = "select isnull(max(id), 0) from #sm";
                            // isnull turns an empty #sm into 0, so the next update starts from the
                            // first row.
                            idOstatni = Convert.ToInt32(cmd.ExecuteScalar());
                        }

                        // A :64: blocks the insert of any row still pending at that moment, such
                        // as a :61: without :86: or the final row after the loop. The block lasts
                        // until the next :61: clears the flag.
                        if (MySubstring(fileDataArr[x], 0, 4) == ":64:")
                        {
                            bzlana = true;
                        }

                        //Pozycja
                        while (MySubstring(fileDataArr[x], 0, 4) == ":61:")
                        {
                            // Each pass handles one :61: line and its continuation lines. The loop
                            // repeats while the next tag is another :61:. When that tag is :86:,
                            // the loop condition fails and control falls through to the :86: block
                            // below. With the conversion option, the row date comes from the value
                            // date at positions 4 to 9.
                            if (bDodajKonwersje == true)
                            {
                                if (MySubstring(fileDataArr[x], 4, 3) != "201")
                                {
                                    data = "20" + MySubstring(fileDataArr[x], 4, 2) + "-" + MySubstring(fileDataArr[x], 6, 2) + "-" + MySubstring(fileDataArr[x], 8, 2);
                                }
                                else
                                {
                                    data = "20" + MySubstring(fileDataArr[x], 4, 2) + "-" + MySubstring(fileDataArr[x], 6, 2) + "-" + MySubstring(fileDataArr[x], 8, 2);
                                }
                            }

                            // A :61: followed directly by another :61: never reaches the :86:
                            // block, so its row is written here. This happens before the amount
                            // and counterparty fields are overwritten for the new entry. The
                            // insert is skipped when bzlana is set or kwota is empty, but the
                            // currency counter still grows.
                            if (bniepusty == true)
                            {
                                cmd_Txt = "set nocount on set dateformat ymd insert into #sm (IdSystemu, Kwota,Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy,Dodatkowe) values (@IdSystemu,@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta,@IdPozycji,@DataWyc,@NrWyc,@KontoFirmy,@Dodatkowe)";
                                UstawParametryPozycji(cmd, idSystemu, kwota, MySubstring(Kontrahent, 0, 8000), MySubstring(sSzczegol, 0, 8000), waluta, KontoKontrahenta, idkon, data, (data1 == "" ? "0" : data1), konto, Dodatkowe);
                                cmd.CommandText = cmd_Txt;
                                if (bzlana == false)
                                {
                                    if (kwota != "")
                                        cmd.ExecuteNonQuery();
                                }
                                if (waluta == "PLN")
                                    ile1 += 1;
                                else ile2 += 1;
                            }



                            // Without an opening balance, the row date comes from the value date.
                            // For example, ":61:230115..." gives "2023-01-15".
                            if (bodstep == false)
                            {
                                if (MySubstring(fileDataArr[x], 4, 3) != "201")
                                {
                                    data = "20" + MySubstring(fileDataArr[x], 4, 2) + "-" + MySubstring(fileDataArr[x], 6, 2) + "-" + MySubstring(fileDataArr[x], 8, 2);
                                }
                                else
                                {
                                    data = "20" + MySubstring(fileDataArr[x], 4, 2) + "-" + MySubstring(fileDataArr[x], 6, 2) + "-" + MySubstring(fileDataArr[x], 8, 2);
                                }
                            }

                            // Entry mark at positions 14 and 15, with any N there replaced by the
                            // character at 14. The stages below try fixed layouts in turn. The
                            // first one that matches sets dc and the raw amount: "1" later makes
                            // the amount negative, and "0" leaves it positive.
                            string litera = MySubstring(fileDataArr[x], 14, 2).Replace("N", MySubstring(fileDataArr[x], 14,1));
                            Kontrahent = "";
                            KontoKontrahenta = "";
                            // By default, the line after the :61: becomes the description; an :86:
                            // block replaces it.
                            sSzczegol = x + 1 < fileDataArr.Length ? fileDataArr[x + 1] : "";
                            idkon = 0;
                            // Marks this entry as not yet written; reading its :86: clears the
                            // mark.
                            bniepusty = true;
                            bzlana = false;
                            bprzerwij = false;
                            string dc = "";
                            if (MySubstring(litera, 0, 1) == "D")
                                dc = "1";
                            else dc = "B";

                            // Stage 1 handles a D at position 14. With a second D the amount
                            // starts at 16, otherwise at 15. A length of the comma index minus 12
                            // from 15, or minus 13 from 16, ends two characters after the comma.
                            // For example, ":61:2301150115D123,45NTRF" has its comma at 18, so six
                            // characters from 15 give "123,45". If no comma follows, the dot is
                            // used instead and turned into a comma.
                            if (dc != "B")
                            {
                                if (MySubstring(litera, 1, 1) == "D")
                                {
                                    if (fileDataArr[x].IndexOf(",",16) == -1)
                                    {
                                        kwota = MySubstring(fileDataArr[x], 16, fileDataArr[x].IndexOf(".", 16) - 13);
                                        kwota = kwota.Replace(".", ",");
                                    }
                                    else
                                    {
                                        kwota = MySubstring(fileDataArr[x], 16, fileDataArr[x].IndexOf(",", 16) - 13);
                                    }
                                    // Removes a minus and any remaining dots. For example,
                                    // "1.234,56" becomes "1234,56".
                                    kwota = kwota.Replace("-", "");
                                    kwota = kwota.Replace(".", "");
                                }
                                else
                                {
                                    if (fileDataArr[x].IndexOf(",", 15) == -1)
                                    {
                                        kwota = MySubstring(fileDataArr[x], 15, fileDataArr[x].IndexOf(".", 15) - 12);
                                        kwota = kwota.Replace(".", ",");
                                    }
                                    else
                                    {
                                        kwota = MySubstring(fileDataArr[x], 15, fileDataArr[x].IndexOf(",", 15) - 12);
                                    }
                                    // Removes these letters and spaces wherever they appear in the
                                    // slice, leaving digits and the separator.
                                    kwota = kwota.Replace("R", "");
                                    kwota = kwota.Replace("P", "");
                                    kwota = kwota.Replace("F", "");
                                    kwota = kwota.Replace("Y", "");
                                    kwota = kwota.Replace("K", "");
                                    kwota = kwota.Replace("B", "");
                                    kwota = kwota.Replace(" ", "");

                                }
                                bprzerwij = true;
                            }

                            // Stage 2 mirrors stage 1 for a C at position 14. Its single-C branch
                            // strips D instead of B, and its CC branch keeps minus signs.
                            if (bprzerwij == false)
                            {
                                if (MySubstring(litera, 0, 1) == "C")
                                    dc = "0";
                                else dc = "B";

                                if (dc != "B")
                                {
                                    if (MySubstring(litera, 1, 1) == "C")
                                    {
                                        if (fileDataArr[x].IndexOf(",", 16) == -1)
                                        {
                                            kwota = MySubstring(fileDataArr[x], 16, fileDataArr[x].IndexOf(".", 16) - 13);
                                            kwota = kwota.Replace(".", ",");
                                        }
                                        else
                                        {
                                            kwota = MySubstring(fileDataArr[x], 16, fileDataArr[x].IndexOf(",", 16) - 13);
                                        }
                                        kwota = kwota.Replace(".", "");
                                    }
                                    else
                                    {
                                        if (fileDataArr[x].IndexOf(",", 15) == -1)
                                        {
                                            kwota = MySubstring(fileDataArr[x], 15, fileDataArr[x].IndexOf(".", 15) - 12);
                                            kwota = kwota.Replace(".", ",");
                                        }
                                        else
                                        {
                                            kwota = MySubstring(fileDataArr[x], 15, fileDataArr[x].IndexOf(",", 15) - 12);
                                        }
                                        kwota = kwota.Replace("R", "");
                                        kwota = kwota.Replace("P", "");
                                        kwota = kwota.Replace("F", "");
                                        kwota = kwota.Replace("D", "");
                                        kwota = kwota.Replace("Y", "");
                                        kwota = kwota.Replace("K", "");
                                        kwota = kwota.Replace(" ", "");
                                    }
                                    bprzerwij = true;
                                }
                            }

                            // Stage 3 rebuilds the mark with N replaced by the character at 15. A
                            // line with N at 14 and D at 15 therefore reads as "DD", which gives
                            // dc "1" and an amount from 16. Only the comma form is handled here.
                            if (bprzerwij == false)
                            {
                                litera = MySubstring(fileDataArr[x], 14, 2).Replace("N", MySubstring(fileDataArr[x], 15, 1));
                                if (MySubstring(litera, 0, 1) == "D")
                                    dc = "1";
                                else dc = "B";

                                if (dc != "B")
                                {
                                    if (MySubstring(litera, 1, 1) == "D")
                                        kwota = MySubstring(fileDataArr[x], 16, fileDataArr[x].IndexOf(",", 16) - 13);
                                    else
                                    {
                                        kwota = MySubstring(fileDataArr[x], 15, fileDataArr[x].IndexOf(",", 15) - 12);
                                        kwota = kwota.Replace("R", "");
                                    }

                                    bprzerwij = true;
                                }
                            }

                            // Stage 4 applies the same rule for C.
                            if (bprzerwij == false)
                            {
                                if (MySubstring(litera, 0, 1) == "C")
                                    dc = "0";
                                else dc = "B";

                                if (dc != "B")
                                {
                                    if (MySubstring(litera, 1, 1) == "C")
                                        kwota = MySubstring(fileDataArr[x], 16, fileDataArr[x].IndexOf(",", 16) - 13);
                                    else
                                    {
                                        kwota = MySubstring(fileDataArr[x], 15, fileDataArr[x].IndexOf(",", 15) - 12);
                                        kwota = kwota.Replace("R", "");
                                        kwota = kwota.Replace("Y", "");
                                        kwota = kwota.Replace("P", "");
                                    }

                                    bprzerwij = true;
                                }
                            }

                            // Stage 5 handles a mark at position 10. If positions 10 and 11
                            // contain N, it is replaced by the character at 10, and D or C selects
                            // the sign. The amount starts at 12 and runs to two characters after
                            // the first comma from 12.
                            if (bprzerwij == false)
                            {
                                dc = "B";
                                string litera1 = MySubstring(fileDataArr[x], 10, 2);
                                if (litera1.IndexOf("N") >= 0)
                                {
                                    litera = MySubstring(fileDataArr[x], 10, 2).Replace("N", MySubstring(fileDataArr[x], 10, 1));
                                    if (MySubstring(litera, 0, 1) == "D")
                                        dc = "1";
                                    if (MySubstring(litera, 0, 1) == "C")
                                        dc = "0";

                                    if (dc != "B")
                                    {
                                        kwota = MySubstring(fileDataArr[x], 12, fileDataArr[x].IndexOf(",", 12) - 9);
                                        bprzerwij = true;
                                    }
                                }
                            }

                            // Stage 6 handles a D or C at position 10, with the amount from 11.
                            // For example, ":61:230115C150,00NTRF" has its comma at 14, so 14 - 8
                            // = 6 characters from 11 give "150,00". A line containing "df" starts
                            // the amount at 12 instead. If the result is empty, KwotaDoZnaku is
                            // applied to everything from 11.
                            if (bprzerwij == false)
                            {
                                dc = "B";
                                litera = MySubstring(fileDataArr[x], 10, 1);
                                if (MySubstring(litera, 0, 1) == "D")
                                    dc = "1";
                                if (MySubstring(litera, 0, 1) == "C")
                                    dc = "0";

                                if (dc != "B")
                                {
                                    kwota = MySubstring(fileDataArr[x], 11, fileDataArr[x].IndexOf(",", 12) - 8);
                                    if (fileDataArr[x].Contains("df") == true)
                                    {
                                        kwota = MySubstring(fileDataArr[x], 12, fileDataArr[x].IndexOf(",", 12) - 9);
                                    }

                                    kwota = kwota.Replace("R", "");
                                    kwota = kwota.Replace("Y", "");
                                    kwota = kwota.Replace("P", "");
                                    kwota = kwota.Replace("F", "");
                                    kwota = kwota.Replace("D", "");
                                    if (kwota == "")
                                    {
                                        kwota = KwotaDoZnaku(MySubstring(fileDataArr[x], 11));
                                    }

                                    kwota = kwota.Replace(" ", "");
                                    bprzerwij = true;
                                }
                            }

                            // Stage 7 is the fallback. A minus at position 15 makes the entry
                            // negative, and anything else makes it positive. Here the date always
                            // comes from the value date, and the amount runs from 16 to two
                            // characters after the first comma from 12.
                            if (bprzerwij == false)
                            {
                                dc = "B";
                                litera = MySubstring(fileDataArr[x], 14, 2);
                                if (MySubstring(litera, 1, 1) == "-")
                                    dc = "1";
                                else dc = "0";

                                if (MySubstring(fileDataArr[x], 4, 3) != "201")
                                {
                                    data = "20" + MySubstring(fileDataArr[x], 4, 2) + "-" + MySubstring(fileDataArr[x], 6, 2) + "-" + MySubstring(fileDataArr[x], 8, 2);
                                }
                                else
                                {
                                    data = "20" + MySubstring(fileDataArr[x], 4, 2) + "-" + MySubstring(fileDataArr[x], 6, 2) + "-" + MySubstring(fileDataArr[x], 8, 2);
                                }


                                if (dc != "B")
                                {
                                    kwota = MySubstring(fileDataArr[x], 16, fileDataArr[x].IndexOf(",", 12) - 13);
                                    kwota = kwota.Replace(" ", "");
                                    kwota = kwota.Replace(".", "");
                                    bprzerwij = true;
                                }
                            }

                            // A D or C left at the front of the amount overrides the sign chosen
                            // above and is removed.
                            if (MySubstring(kwota, 0, 1) == "D")
                            {
                                kwota = MySubstring(kwota, 1);
                                dc = "1";
                            }

                            if (MySubstring(kwota, 0, 1) == "C")
                            {
                                kwota = MySubstring(kwota, 1);
                                dc = "0";
                            }


                            // The sign is added after KwotaDoZnaku, and any minus already present
                            // is dropped first, so a debit ends with exactly one leading minus.
                            kwota = KwotaDoZnaku(kwota);

                            if (dc == "1")
                                kwota = "-" + kwota.Replace("-", "");

                            // The decimal comma becomes a dot and leading zeros are removed. For
                            // example, a credit held as "00123,45" at this point becomes "123.45".
                            kwota = kwota.Replace(",", ".");
                            kwota = kwota.TrimStart("0".ToCharArray());
                            // An amount that trims to nothing is stored as "0", and the row is
                            // marked so that it is not inserted.
                            if (kwota == "")
                            {
                                kwota = "0";
                                bzlana = true;
                            }


                            // Skips the continuation lines after the :61:, which are the lines not
                            // starting with a colon.
                            x++;
                            while (x < fileDataArr.Length && MySubstring(fileDataArr[x], 0, 1) != ":")
                                x++;
                            // A tag other than :61: or :86: is left for the outer loop.
                            if (x == fileDataArr.Length || (MySubstring(fileDataArr[x], 0, 4) != ":61:" && MySubstring(fileDataArr[x], 0, 4) != ":86:"))
                            {
                                // Stepping back one lets the for statement's increment land on
                                // that tag. At the end of the data, it leaves x on the last index,
                                // so the :86: test below still reads an existing element.
                                x--;
                                break;
                            }

                        }

                        //Szczegół
                        if (MySubstring(fileDataArr[x], 0, 4) == ":86:")
                        {
                            // The :86: block closes the current entry: its row is written at the
                            // end of this block, so it is no longer pending.
                            bniepusty = false;

                            // This exact line is overwritten with "xxxx" before its text is taken
                            // from position 4.
                            if (fileDataArr[x] == ":86:020") fileDataArr[x] = "xxxx";

                            // Text after the tag. Continuation lines are appended until a line
                            // that, with any :86: text removed, starts with a colon.
                            string sSzczegolTmp = MySubstring(fileDataArr[x], 4);

                            x++;

                            while ((x < fileDataArr.Length) && (MySubstring(fileDataArr[x].Replace(":86:", ""), 0, 1) != ":"))
                            {
                                fileDataArr[x] = fileDataArr[x].Replace(":86:", "");

                                if (bCalyOpis == true)
                                {
                                    sSzczegolTmp = sSzczegolTmp + "<ENTER>" + fileDataArr[x];
                                }
                                else
                                {
                                    sSzczegolTmp += fileDataArr[x];
                                }

                                x++;
                            }


                                // Quote characters are removed, and a fixed set of single
                                // characters is replaced by Polish letters. This happens before
                                // any marker search, so every extracted field sees the converted
                                // text.
                                sSzczegolTmp = sSzczegolTmp.Replace("'", "");
                                sSzczegolTmp = sSzczegolTmp.Replace("\"", "");
                                sSzczegolTmp = sSzczegolTmp.Replace("ŕ", "Ó");
                                sSzczegolTmp = sSzczegolTmp.Replace("¡", "Ą");
                                sSzczegolTmp = sSzczegolTmp.Replace("¤", "Ą");
                                sSzczegolTmp = sSzczegolTmp.Replace("¦", "Ś");
                                sSzczegolTmp = sSzczegolTmp.Replace("¨", "Ę");
                                sSzczegolTmp = sSzczegolTmp.Replace("©", "ę");
                                sSzczegolTmp = sSzczegolTmp.Replace("ť", "Ł");
                                sSzczegolTmp = sSzczegolTmp.Replace("\u0088", "ł");
                                sSzczegolTmp = sSzczegolTmp.Replace("\u0098", "ś");
                                sSzczegolTmp = sSzczegolTmp.Replace("ă", "Ń");



                            // Default extra field, taken as the first 250 characters; the marker
                            // searches below may replace it.
                            Dodatkowe = MySubstring(sSzczegolTmp, 0, 250);
                                
                                // Steps back so that the for statement's increment lands on the
                                // tag that stopped the collection.
                                x--;

                                // Description and counterparty both start as the whole text. The
                                // marker searches that follow run in a fixed order, and each match
                                // overwrites the field it sets, so when several markers occur the
                                // last block in this sequence wins. Tests written as > 0 ignore a
                                // marker at position 0, while those written as > -1 or >= 0 accept
                                // it.
                                sSzczegol = sSzczegolTmp;
                                Kontrahent = sSzczegolTmp;

                                // Description between TYT.: and TNR:, or to the end, with the
                                // label and semicolons removed. For example, "OD: ABC; TYT.:
                                // Faktura 7; TNR: 1" gives "Faktura 7".
                                int tyt = sSzczegolTmp.ToUpper().IndexOf("TYT.:");
                                if (tyt > 0)
                                {
                                    int trnaut = sSzczegolTmp.ToUpper().IndexOf("TNR:");
                                    if (trnaut > tyt)
                                    {
                                        sSzczegol = MySubstring(sSzczegolTmp, tyt, trnaut - tyt);
                                    }
                                    else
                                    {
                                        sSzczegol = MySubstring(sSzczegolTmp, tyt);

                                    }
                                    sSzczegol = sSzczegol.Replace("TYT.:", "");
                                    sSzczegol = sSzczegol.Replace(";", "").Trim();
                                }

                                // Description between /REMI/ and the next //. The ?25 to ?27 codes
                                // are removed here and also from the source text, so the later ?25
                                // search sees the text without them.
                                tyt = sSzczegolTmp.ToUpper().IndexOf("/REMI/");
                                if (tyt > 0)
                                {
                                    int intrrem = sSzczegolTmp.ToUpper().IndexOf("//", tyt);
                                    if (intrrem > tyt)
                                    {
                                        sSzczegol = MySubstring(sSzczegolTmp, tyt, intrrem - tyt);
                                    }
                                    else
                                    {
                                        sSzczegol = MySubstring(sSzczegolTmp, tyt);
                                    }

                                    sSzczegol = sSzczegol.Replace("/REMI/", "");
                                    sSzczegol = sSzczegol.Replace("?25", "");
                                    sSzczegol = sSzczegol.Replace("?26", "");
                                    sSzczegol = sSzczegol.Replace("?27", "");
                                    sSzczegol = sSzczegol.Replace("//", "").Trim();
                                    sSzczegolTmp = sSzczegolTmp.Replace("?25", "");
                                    sSzczegolTmp = sSzczegolTmp.Replace("?26", "");
                                    sSzczegolTmp = sSzczegolTmp.Replace("?27", "");
                                }

                                // Description between /PY/ and /OB/, or to the end, with both
                                // labels removed.
                                tyt = sSzczegolTmp.ToUpper().IndexOf("/PY/");
                                if (tyt > 0)
                                {
                                    int intrpy = sSzczegolTmp.ToUpper().IndexOf("/OB/", tyt);
                                    if (intrpy > tyt)
                                    {
                                        sSzczegol = MySubstring(sSzczegolTmp, tyt, intrpy - tyt);
                                    }
                                    else
                                    {
                                        sSzczegol = MySubstring(sSzczegolTmp, tyt);
                                    }

                                    sSzczegol = sSzczegol.Replace("/PY/", "");
                                    sSzczegol = sSzczegol.Replace("/OB/", "").Trim();
                                }

                                // TYTUŁEM.: takes the description from the label to the end,
                                // keeping the label.
                                tyt = sSzczegolTmp.ToUpper().IndexOf("TYTUŁEM.:");
                                if (tyt > 0) sSzczegol = MySubstring(sSzczegolTmp, tyt);

                                // ^63, ~63, ?63, >63 and <63 each set the extra field to
                                // everything after the three-character code; the last one found in
                                // this order wins.
                                tyt = sSzczegolTmp.ToUpper().IndexOf("^63");
                                if (tyt > 0)
                                {
                                    Dodatkowe = MySubstring(sSzczegolTmp, tyt + 3);
                                }

                                // Description between ^20 and ^32, or to the end, with the ^20 to
                                // ^25 codes and any remaining carets removed.
                                tyt = sSzczegolTmp.ToUpper().IndexOf("^20");
                                if (tyt > 0)
                                {
                                    int inttyt = sSzczegolTmp.ToUpper().IndexOf("^20");
                                    int tytend = sSzczegolTmp.ToUpper().IndexOf("^32");

                                    if (tytend > inttyt)
                                    {

                                        sSzczegol = MySubstring(sSzczegolTmp, inttyt + 3, tytend - inttyt - 3);
                                    }
                                    else
                                    {
                                        sSzczegol = MySubstring(sSzczegolTmp, inttyt + 3);
                                    }
                                    sSzczegol = sSzczegol.Replace("^20", "");
                                    sSzczegol = sSzczegol.Replace("^21", "");
                                    sSzczegol = sSzczegol.Replace("^22", "");
                                    sSzczegol = sSzczegol.Replace("^23", "");
                                    sSzczegol = sSzczegol.Replace("^24", "");
                                    sSzczegol = sSzczegol.Replace("^25", "");
                                    sSzczegol = sSzczegol.Replace("^", "");

                                }

                                tyt = sSzczegolTmp.ToUpper().IndexOf("~63");
                                if (tyt > 0)
                                {
                                    Dodatkowe = MySubstring(sSzczegolTmp, tyt + 3);
                                }

                                // Description from ~20 up to the first of ~28, ~29, ~30, ~31 and
                                // ~32 that exists, tried in that order. If the end found lies
                                // before ~20, the rest of the text is taken.
                                tyt = sSzczegolTmp.ToUpper().IndexOf("~20");
                                if (tyt > 0)
                                {
                                    int inttyt = sSzczegolTmp.ToUpper().IndexOf("~20");
                                    int tytend = sSzczegolTmp.ToUpper().IndexOf("~28");
                                    if (tytend == -1) tytend = sSzczegolTmp.ToUpper().IndexOf("~29");
                                    if (tytend == -1) tytend = sSzczegolTmp.ToUpper().IndexOf("~30");
                                    if (tytend == -1) tytend = sSzczegolTmp.ToUpper().IndexOf("~31");
                                    if (tytend == -1) tytend = sSzczegolTmp.ToUpper().IndexOf("~32");

                                    if (tytend > inttyt)
                                    {
                                        sSzczegol = MySubstring(sSzczegolTmp, inttyt + 3, tytend - inttyt - 3);
                                    }
                                    else
                                    {
                                        sSzczegol = MySubstring(sSzczegolTmp, inttyt + 3);

                                    }
                                    sSzczegol = sSzczegol.Replace("~20", "");
                                    sSzczegol = sSzczegol.Replace("~21", "");
                                    sSzczegol = sSzczegol.Replace("~22", "");
                                    sSzczegol = sSzczegol.Replace("~23", "");
                                    sSzczegol = sSzczegol.Replace("~24", "");
                                    sSzczegol = sSzczegol.Replace("~25", "");
                                    sSzczegol = sSzczegol.Replace("~", "");

                                }

                                // ?25 takes everything after it as the description. Only when ?25
                                // is absent does ?20 apply, ending at ?31 or at the end of the
                                // text.
                                tyt = sSzczegolTmp.ToUpper().IndexOf("?25");
                                if (tyt > 0)
                                {
                                    int inttyt = sSzczegolTmp.ToUpper().IndexOf("?25");
                                    int inttyt1 = sSzczegolTmp.Length;
                                    sSzczegol = MySubstring(sSzczegolTmp, inttyt + 3, inttyt1 - inttyt - 3);
                                }
                                else
                                {
                                    tyt = sSzczegolTmp.ToUpper().IndexOf("?20");
                                    if (tyt > 0)
                                    {
                                        int inttyt = sSzczegolTmp.ToUpper().IndexOf("?20");
                                        int tytend = sSzczegolTmp.ToUpper().IndexOf("?31");
                                        if (tytend == -1)
                                        {
                                            tytend = sSzczegolTmp.Length;
                                        }
                                        sSzczegol = MySubstring(sSzczegolTmp, inttyt + 3, tytend - inttyt - 3);
                                    }
                                }

                                tyt = sSzczegolTmp.ToUpper().IndexOf("?63");
                                if (tyt > 0)
                                {
                                    Dodatkowe = MySubstring(sSzczegolTmp, tyt + 3);
                                }

                                tyt = sSzczegolTmp.ToUpper().IndexOf(">63");
                                if (tyt > 0)
                                {
                                    Dodatkowe = MySubstring(sSzczegolTmp, tyt + 3);
                                }

                                tyt = sSzczegolTmp.ToUpper().IndexOf("<63");
                                if (tyt > 0)
                                {
                                    Dodatkowe = MySubstring(sSzczegolTmp, tyt + 3);
                                }

                                // Counterparty after OD: or DLA:, up to TYT.: when that comes
                                // later, with the label and semicolons removed; DLA: overrides OD:
                                // when both exist.
                                tyt = sSzczegolTmp.ToUpper().IndexOf("OD:");
                                if (tyt > 0)
                                {
                                    int trnaut = sSzczegolTmp.ToUpper().IndexOf("TYT.:");
                                    if (trnaut > tyt)
                                    {
                                        Kontrahent = MySubstring(sSzczegolTmp, tyt, trnaut - tyt);
                                    }
                                    else
                                    {
                                        Kontrahent = MySubstring(sSzczegolTmp, tyt);

                                    }
                                    Kontrahent = Kontrahent.Replace("OD:", "");
                                    Kontrahent = Kontrahent.Replace(";", "").Trim();
                                }

                                tyt = sSzczegolTmp.ToUpper().IndexOf("DLA:");
                                if (tyt > 0)
                                {
                                    int trnaut = sSzczegolTmp.ToUpper().IndexOf("TYT.:");
                                    if (trnaut > tyt)
                                    {
                                        Kontrahent = MySubstring(sSzczegolTmp, tyt, trnaut - tyt);
                                    }
                                    else
                                    {
                                        Kontrahent = MySubstring(sSzczegolTmp, tyt);

                                    }
                                    Kontrahent = Kontrahent.Replace("DLA:", "");
                                    Kontrahent = Kontrahent.Replace(";", "").Trim();
                                }

                                // Counterparty between KONTRAHENT: and TNR:, or to the end.
                                tyt = sSzczegolTmp.ToUpper().IndexOf("KONTRAHENT:");
                                if (tyt > 0)
                                {
                                    int trnaut = sSzczegolTmp.ToUpper().IndexOf("TNR:");

                                    if (trnaut > tyt)
                                    {
                                        Kontrahent = MySubstring(sSzczegolTmp, tyt, trnaut - tyt);
                                    }
                                    else
                                    {
                                        Kontrahent = MySubstring(sSzczegolTmp, tyt);

                                    }
                                    Kontrahent = Kontrahent.Replace("KONTRAHENT:", "");
                                    Kontrahent = Kontrahent.Replace(";", "").Trim();
                                }

                                // /NAME/ up to /REMI/ gives the counterparty, with /ADDR/ and ?21
                                // to ?26 removed; those codes are also removed from the source
                                // text. Only without /NAME/ are /BENM/ and /ORDP/ tried, each up
                                // to the next //, with every slash removed. /ORDP/ wins if both
                                // exist.
                                tyt = sSzczegolTmp.ToUpper().IndexOf("/NAME/");
                                if (tyt > -1)
                                {
                                    int name = sSzczegolTmp.ToUpper().IndexOf("/REMI/", tyt);
                                    if (name > tyt)
                                    {
                                        Kontrahent = MySubstring(sSzczegolTmp, tyt, name - tyt);
                                    }
                                    else
                                    {
                                        Kontrahent = MySubstring(sSzczegolTmp, tyt);

                                    }
                                    Kontrahent = Kontrahent.Replace("/NAME/", "");
                                    Kontrahent = Kontrahent.Replace("/ADDR/", "");
                                    Kontrahent = Kontrahent.Replace("?21", "");
                                    Kontrahent = Kontrahent.Replace("?22", "");
                                    Kontrahent = Kontrahent.Replace("?23", "");
                                    Kontrahent = Kontrahent.Replace("?24", "");
                                    Kontrahent = Kontrahent.Replace("?25", "");
                                    Kontrahent = Kontrahent.Replace("?26", "");
                                    sSzczegolTmp = sSzczegolTmp.Replace("?21", "");
                                    sSzczegolTmp = sSzczegolTmp.Replace("?22", "");
                                    sSzczegolTmp = sSzczegolTmp.Replace("?23", "");
                                    sSzczegolTmp = sSzczegolTmp.Replace("?24", "");
                                    sSzczegolTmp = sSzczegolTmp.Replace("?25", "");
                                    sSzczegolTmp = sSzczegolTmp.Replace("?26", "");
                                }
                                else
                                {
                                    tyt = sSzczegolTmp.ToUpper().IndexOf("/BENM/");
                                    if (tyt > -1)
                                    {
                                        int name = sSzczegolTmp.ToUpper().IndexOf("//", tyt);
                                        if (name > tyt)
                                        {
                                            Kontrahent = MySubstring(sSzczegolTmp, tyt, name - tyt);
                                        }
                                        else
                                        {
                                            Kontrahent = MySubstring(sSzczegolTmp, tyt);

                                        }
                                        Kontrahent = Kontrahent.Replace("/BENM/", "");
                                        Kontrahent = Kontrahent.Replace("/", "").Trim();
                                    }

                                    tyt = sSzczegolTmp.ToUpper().IndexOf("/ORDP/");
                                    if (tyt > -1)
                                    {
                                        int name = sSzczegolTmp.ToUpper().IndexOf("//", tyt);
                                        if (name > tyt)
                                        {
                                            Kontrahent = MySubstring(sSzczegolTmp, tyt, name - tyt);
                                        }
                                        else
                                        {
                                            Kontrahent = MySubstring(sSzczegolTmp, tyt);

                                        }
                                        Kontrahent = Kontrahent.Replace("/ORDP/", "");
                                        Kontrahent = Kontrahent.Replace("/", "").Trim();
                                    }
                                }

                                // /OB/ up to /BO/ overrides all of the above, with the numbered
                                // /OB1/ to /OB4/ labels removed.
                                tyt = sSzczegolTmp.ToUpper().IndexOf("/OB/");
                                if (tyt > -1)
                                {
                                    int name = sSzczegolTmp.ToUpper().IndexOf("/BO/", tyt);
                                    if (name > tyt)
                                    {
                                        Kontrahent = MySubstring(sSzczegolTmp, tyt, name - tyt);
                                    }
                                    else
                                    {
                                        Kontrahent = MySubstring(sSzczegolTmp, tyt);

                                    }
                                    Kontrahent = Kontrahent.Replace("/OB/", "");
                                    Kontrahent = Kontrahent.Replace("/OB1/", "");
                                    Kontrahent = Kontrahent.Replace("/OB2/", "");
                                    Kontrahent = Kontrahent.Replace("/OB3/", "");
                                    Kontrahent = Kontrahent.Replace("/OB4/", "");
                                    Kontrahent = Kontrahent.Replace("/BO/", "").Trim();
                                }

                                // Jumps 38 characters past the start of NADAWCA, then walks back
                                // until the character before the position is a space, so the name
                                // starts on a word boundary. It runs to " TRE". For example,
                                // NADAWCA at 10 gives 48, then steps back to just after the
                                // nearest space at or before 47. The label is removed only in the
                                // exact case Nadawca.
                                tyt = sSzczegolTmp.ToUpper().IndexOf("NADAWCA");
                                if (tyt > -1)
                                {
                                    tyt += 38;
                                    while (MySubstring(sSzczegolTmp, tyt - 1, 1) != " ")
                                    {
                                        tyt--;
                                    }

                                    int trnaut = sSzczegolTmp.ToUpper().IndexOf(" TRE", tyt);
                                    if (trnaut > tyt)
                                    {
                                        Kontrahent = MySubstring(sSzczegolTmp, tyt, trnaut - tyt);
                                    }
                                    else
                                    {
                                        Kontrahent = MySubstring(sSzczegolTmp, tyt);

                                    }
                                    Kontrahent = Kontrahent.Replace("Nadawca", "");
                                    Kontrahent = Kontrahent.Replace(" Tre", "").Trim();
                                }

                                // Applies the same rule for ADRESAT, with only the exact case
                                // Adresat removed.
                                tyt = sSzczegolTmp.ToUpper().IndexOf("ADRESAT");
                                if (tyt > -1)
                                {
                                    tyt += 38;
                                    while (MySubstring(sSzczegolTmp, tyt - 1, 1) != " ")
                                    {
                                        tyt--;
                                    }

                                    int trnaut = sSzczegolTmp.ToUpper().IndexOf(" TRE", tyt);
                                    if (trnaut > tyt)
                                    {
                                        Kontrahent = MySubstring(sSzczegolTmp, tyt, trnaut - tyt);
                                    }
                                    else
                                    {
                                        Kontrahent = MySubstring(sSzczegolTmp, tyt);

                                    }
                                    Kontrahent = Kontrahent.Replace("Adresat", "");
                                    Kontrahent = Kontrahent.Replace(" Tre", "").Trim();
                                }

                                // ^32 up to ^38 gives the counterparty, with ^33 to ^36, ^62 and
                                // any remaining carets removed.
                                tyt = sSzczegolTmp.ToUpper().IndexOf("^32");
                                if (tyt > 0)
                                {
                                    Kontrahent = MySubstring(sSzczegolTmp, tyt + 3);
                                    tyt = Kontrahent.ToUpper().IndexOf("^38");
                                    if (tyt >= 0)
                                    {
                                        Kontrahent = Kontrahent.Substring(0, tyt);
                                    }
                                    Kontrahent = Kontrahent.Replace("^33", "");
                                    Kontrahent = Kontrahent.Replace("^34", "");
                                    Kontrahent = Kontrahent.Replace("^35", "");
                                    Kontrahent = Kontrahent.Replace("^36", "");
                                    Kontrahent = Kontrahent.Replace("^62", "");
                                    Kontrahent = Kontrahent.Replace("^", "");
                                }

                                // Counterparty account from after ~38 up to ~60, else ~62, else
                                // ~63. If none of these lies after ~38, the rest of the text is
                                // taken.
                                tyt = sSzczegolTmp.ToUpper().IndexOf("~38");
                                if (tyt >= 0)
                                {
                                    int intintend = sSzczegolTmp.ToUpper().IndexOf("~60");
                                    if (intintend == -1) intintend = sSzczegolTmp.ToUpper().IndexOf("~62");
                                    if (intintend == -1) intintend = sSzczegolTmp.ToUpper().IndexOf("~63");
                                    if (intintend > tyt)
                                    {
                                        KontoKontrahenta = MySubstring(sSzczegolTmp, tyt + 3, intintend - tyt - 3);
                                    }
                                    else
                                    {
                                        KontoKontrahenta = MySubstring(sSzczegolTmp, tyt + 3);

                                    }
                                }

                                // Counterparty from ~32 up to the first of ~38, ~37, ~36, ~35 and
                                // ~34 that exists, tried in that order, with the ~33 to ~36 and
                                // ~62 codes and any tildes removed.
                                tyt = sSzczegolTmp.ToUpper().IndexOf("~32");
                                if (tyt > 0)
                                {
                                    int inttyt = sSzczegolTmp.ToUpper().IndexOf("~32");
                                    int tytend = sSzczegolTmp.ToUpper().IndexOf("~38");
                                    if (tytend == -1) tytend = sSzczegolTmp.ToUpper().IndexOf("~37");
                                    if (tytend == -1) tytend = sSzczegolTmp.ToUpper().IndexOf("~36");
                                    if (tytend == -1) tytend = sSzczegolTmp.ToUpper().IndexOf("~35");
                                    if (tytend == -1) tytend = sSzczegolTmp.ToUpper().IndexOf("~34");

                                    if (tytend > inttyt)
                                    {
                                        Kontrahent = MySubstring(sSzczegolTmp, inttyt + 3, tytend - inttyt - 3);
                                    }
                                    else
                                    {
                                        Kontrahent = MySubstring(sSzczegolTmp, inttyt + 3);

                                    }
                                    Kontrahent = Kontrahent.Replace("~33", "");
                                    Kontrahent = Kontrahent.Replace("~34", "");
                                    Kontrahent = Kontrahent.Replace("~35", "");
                                    Kontrahent = Kontrahent.Replace("~36", "");
                                    Kontrahent = Kontrahent.Replace("~62", "");
                                    Kontrahent = Kontrahent.Replace("~", "");
                                }

                                // ?32 to the end, cut at ?30 and then at ?35, with the remaining
                                // ?32 to ?34 codes and question marks removed.
                                tyt = sSzczegolTmp.ToUpper().IndexOf("?32");
                                if (tyt > 0)
                                {
                                    Kontrahent = MySubstring(sSzczegolTmp, tyt + 3);
                                    Kontrahent = Kontrahent.Replace("?33", "");
                                    tyt = Kontrahent.ToUpper().IndexOf("?30");
                                    if (tyt >= 0)
                                    {
                                        Kontrahent = Kontrahent.Substring(0, tyt);
                                    }

                                    tyt = Kontrahent.ToUpper().IndexOf("?35");
                                    if (tyt >= 0)
                                    {
                                        Kontrahent = Kontrahent.Substring(0, tyt);
                                    }

                                    Kontrahent = Kontrahent.Replace("?32", "");
                                    Kontrahent = Kontrahent.Replace("?33", "");
                                    Kontrahent = Kontrahent.Replace("?34", "");
                                    Kontrahent = Kontrahent.Replace("?", "");
                                }

                                // On the >32 path, the counterparty is cut at >34 and before
                                // ELIXIR, and its account is taken between >31 and >32. Without
                                // >32, >34 to the end is used instead.
                                tyt = sSzczegolTmp.ToUpper().IndexOf(">32");
                                if (tyt > 0)
                                {
                                    Kontrahent = MySubstring(sSzczegolTmp, tyt + 3);
                                    Kontrahent = Kontrahent.Replace(">33", "");
                                    tyt = Kontrahent.ToUpper().IndexOf(">34");
                                    if (tyt >= 0)
                                    {
                                        Kontrahent = Kontrahent.Substring(0, tyt);
                                    }
                                    Kontrahent = Kontrahent.Replace(">34", "");
                                    Kontrahent = Kontrahent.Replace(">35", "");
                                    Kontrahent = Kontrahent.Replace(">36", "");
                                    Kontrahent = Kontrahent.Replace(">62", "");
                                    Kontrahent = Kontrahent.Replace(">", "");

                                    tyt = Kontrahent.ToUpper().IndexOf("ELIXIR");
                                    if (tyt > 0)
                                    {
                                        Kontrahent = Kontrahent.Substring(0, tyt);
                                        Kontrahent = Kontrahent.Trim();
                                    }

                                    tyt = sSzczegolTmp.ToUpper().IndexOf(">31");
                                    if (tyt >= 0)
                                    {
                                        int inttyt = sSzczegolTmp.ToUpper().IndexOf(">32");
                                        if (inttyt > tyt)
                                        {
                                            KontoKontrahenta = MySubstring(sSzczegolTmp, tyt + 3, inttyt - tyt - 3);
                                        }
                                        else
                                        {
                                            KontoKontrahenta = MySubstring(sSzczegolTmp, tyt + 3);

                                        }
                                    }
                                }
                                else
                                {
                                    tyt = sSzczegolTmp.ToUpper().IndexOf(">34");
                                    if (tyt > 0)
                                    {
                                        Kontrahent = MySubstring(sSzczegolTmp, tyt + 3);
                                        Kontrahent = Kontrahent.Replace(">34", "");
                                        Kontrahent = Kontrahent.Replace(">35", "");
                                        Kontrahent = Kontrahent.Replace(">36", "");
                                        Kontrahent = Kontrahent.Replace(">62", "");
                                        Kontrahent = Kontrahent.Replace(">", "");
                                    }
                                }

                                // Account from /INFO/ up to the next slash, with slashes removed.
                                tyt = sSzczegolTmp.ToUpper().IndexOf("/INFO/");
                                if (tyt >= 0)
                                {
                                    int intinfo = sSzczegolTmp.ToUpper().IndexOf("/", tyt + 6);
                                    if (intinfo > tyt)
                                    {
                                        KontoKontrahenta = MySubstring(sSzczegolTmp, tyt + 6, intinfo - tyt - 6);
                                    }
                                    else
                                    {
                                        KontoKontrahenta = MySubstring(sSzczegolTmp, tyt + 6);

                                    }

                                    KontoKontrahenta = KontoKontrahenta.Replace("/", "");
                                }

                                // For ADRESAT and NABYWCA, the 26 characters starting one past the
                                // seven-letter word become the account; NABYWCA wins when both
                                // exist.
                                tyt = sSzczegolTmp.ToUpper().IndexOf("ADRESAT");
                                if (tyt >= 0)
                                {
                                    KontoKontrahenta = MySubstring(sSzczegolTmp, tyt + 8, 26);
                                }

                                tyt = sSzczegolTmp.ToUpper().IndexOf("NABYWCA");
                                if (tyt >= 0)
                                {
                                    KontoKontrahenta = MySubstring(sSzczegolTmp, tyt + 8, 26);
                                }

                                // The <27 path cuts the counterparty at <38 and then at <30,
                                // strips the numbered codes and turns <38 into a space. Removing
                                // <32 from the source text keeps the <32 block below from
                                // overriding this result.
                                tyt = sSzczegolTmp.ToUpper().IndexOf("<27");
                                if (tyt > 0)
                                {
                                    Kontrahent = MySubstring(sSzczegolTmp, tyt + 3);
                                    tyt = Kontrahent.ToUpper().IndexOf("<38");
                                    if (tyt >= 0)
                                    {
                                        Kontrahent = Kontrahent.Substring(0, tyt);
                                    }
                                    tyt = Kontrahent.ToUpper().IndexOf("<30");
                                    if (tyt >= 0)
                                    {
                                        Kontrahent = Kontrahent.Substring(0, tyt);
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
                                    sSzczegolTmp = sSzczegolTmp.Replace("<32", "");
                                }

                                // The <32 path takes the counterparty up to <38. If <61 follows
                                // inside it, the account is taken from after <61, and the name is
                                // cut just before that code.
                                tyt = sSzczegolTmp.ToUpper().IndexOf("<32");
                                if (tyt > 0)
                                {
                                    Kontrahent = MySubstring(sSzczegolTmp, tyt + 3);
                                    tyt = Kontrahent.ToUpper().IndexOf("<38");
                                    if (tyt >= 0)
                                    {
                                        Kontrahent = Kontrahent.Substring(0, tyt);
                                    }
                                    Kontrahent = Kontrahent.Replace("<33", "");
                                    Kontrahent = Kontrahent.Replace("<34", "");
                                    Kontrahent = Kontrahent.Replace("<35", "");
                                    Kontrahent = Kontrahent.Replace("<36", "");
                                    Kontrahent = Kontrahent.Replace("<62", "");
                                    Kontrahent = Kontrahent.Replace("<60", " ");
                                    Kontrahent = Kontrahent.Replace("<38", " ");

                                    tyt = Kontrahent.IndexOf("<61");
                                    if (tyt > 0)
                                    {
                                        // The account length is 26 plus however far <63 lies
                                        // beyond 29 characters after <61, so it ends just before
                                        // <63. For example, <61 at 100 and <63 at 135 give 135 -
                                        // 100 - 29 = 6, so 32 characters from 103, ending at 134.
                                        // Without <63 it is 26 characters.
                                        int inttyt = 0;
                                        inttyt = Kontrahent.IndexOf("<63");
                                        if (inttyt == -1)
                                        {
                                            inttyt = 0;
                                        }
                                        else
                                        {
                                            inttyt = inttyt - tyt - 29;
                                        }

                                        KontoKontrahenta = MySubstring(Kontrahent, tyt + 3, 26 + inttyt);
                                        Kontrahent = MySubstring(Kontrahent, 0, tyt - 1);
                                    }
                                    else
                                    {
                                        tyt = Kontrahent.IndexOf("<63");
                                        if (tyt > 0)
                                        {
                                            Kontrahent = MySubstring(Kontrahent, 0, tyt - 1);
                                        }

                                        // Without <61, the account comes from <38 up to <60 or <63
                                        // in the source text.
                                        tyt = sSzczegolTmp.ToUpper().IndexOf("<38");
                                        if (tyt >= 0)
                                        {
                                            int intintend = sSzczegolTmp.ToUpper().IndexOf("<60");
                                            if (intintend == -1) intintend = sSzczegolTmp.ToUpper().IndexOf("<63");
                                            if (intintend > tyt)
                                            {
                                                KontoKontrahenta = MySubstring(sSzczegolTmp, tyt + 3, intintend - tyt - 3);
                                            }
                                            else
                                            {
                                                KontoKontrahenta = MySubstring(sSzczegolTmp, tyt + 3);

                                            }
                                        }
                                    }
                                    Kontrahent = Kontrahent.Replace("<", "");



                                }

                                // Applies the <61 account rule to the whole source text, so it
                                // holds even without <32; ~62 is removed from the result.
                                tyt = sSzczegolTmp.IndexOf("<61");
                                if (tyt > 0)
                                {
                                    int inttyt = 0;
                                    inttyt = sSzczegolTmp.IndexOf("<63");
                                    if (inttyt == -1)
                                    {
                                        inttyt = 0;
                                    }
                                    else
                                    {
                                        inttyt = inttyt - tyt - 29;
                                    }

                                    KontoKontrahenta = MySubstring(sSzczegolTmp, tyt + 3, 26 + inttyt).Replace("~62", "");
                                }

                                // +30 to the end gives the counterparty, with +31 to +34 and the
                                // plus signs removed.
                                tyt = sSzczegolTmp.ToUpper().IndexOf("+30");
                                if (tyt == -1) tyt = sSzczegolTmp.ToUpper().IndexOf("+30");
                                if (tyt > 0)
                                {
                                    Kontrahent = MySubstring(sSzczegolTmp, tyt + 3);
                                    Kontrahent = Kontrahent.Replace("+31", "");
                                    Kontrahent = Kontrahent.Replace("+32", "");
                                    Kontrahent = Kontrahent.Replace("+33", "");
                                    Kontrahent = Kontrahent.Replace("+34", "");
                                    Kontrahent = Kontrahent.Replace("+", "");
                                }

                                // Collapses spaces in a single pass, so four spaces become two.
                                Kontrahent = Kontrahent.Trim();
                                Kontrahent = Kontrahent.Replace("  ", " ");

                                // ?24 up to ?25, or to the end, overrides the counterparty.
                                // Without ?24 but with ?20, the counterparty runs from three past
                                // ?32 to ?63 or to the end.
                                tyt = sSzczegolTmp.ToUpper().IndexOf("?24");
                                if (tyt > 0)
                                {
                                    int inttyt = sSzczegolTmp.ToUpper().IndexOf("?24");
                                    int tytend = sSzczegolTmp.ToUpper().IndexOf("?25");
                                    if (tytend == -1)
                                    {
                                        tytend = sSzczegolTmp.Length;
                                    }
                                    Kontrahent = MySubstring(sSzczegolTmp, inttyt + 3, tytend - inttyt - 3);
                                }
                                else
                                {
                                    tyt = sSzczegolTmp.ToUpper().IndexOf("?20");
                                    if (tyt > 0)
                                    {
                                        int inttyt = sSzczegolTmp.ToUpper().IndexOf("?32");
                                        int tytend = sSzczegolTmp.ToUpper().IndexOf("?63");
                                        if (tytend == -1)
                                        {
                                            tytend = sSzczegolTmp.Length;
                                        }
                                        Kontrahent = MySubstring(sSzczegolTmp, inttyt + 3, tytend - inttyt - 3);
                                    }
                                }

                                // Cuts the counterparty before ELIXIR, dropping the one character
                                // just ahead of it, then trims.
                                tyt = Kontrahent.IndexOf("ELIXIR");
                                if (tyt > 0)
                                {
                                    Kontrahent = Kontrahent.Substring(0, tyt - 1);
                                    Kontrahent = Kontrahent.Trim();
                                }

                                // Text strictly between <00 and <10 becomes the extra field when
                                // both occur after position 0.
                                int poczaatek = sSzczegolTmp.ToUpper().IndexOf("<00"), koniec = sSzczegolTmp.ToUpper().IndexOf("<10");

                                if (poczaatek > 0 && koniec > 0)
                                {
                                    Dodatkowe = sSzczegolTmp.Substring(poczaatek + 3, koniec - poczaatek - 3);
                                }

                                // Maps the statement account through the Konta rows loaded at the
                                // start: the first row whose OdpowiednikTekstowy equals konto
                                // supplies Konto. Once mapped, konto keeps the mapped value for
                                // the following entries until the next :25:.
                                DataRow[] drk = ds.Tables["Konta"].Select("OdpowiednikTekstowy = '" + konto + "'");
                                if (drk.Length != 0)
                                    konto = Convert.ToString(drk[0]["Konto"]);
                                drk = null;

                                idkon = 0;

                                // A number between the first two occurrences of xxx, in any case,
                                // becomes the row's IdPozycji with spaces removed; text that does
                                // not parse leaves 0. The description is cut before the first xxx
                                // even without a second one. For example, "Faktura xxx 12 34 xxx"
                                // gives 1234 and "Faktura ".
                                if (sSzczegol.ToLower().IndexOf("xxx") > 0)
                                {
                                    int inttyt = sSzczegol.ToLower().IndexOf("xxx") + 3;
                                    int tytend = sSzczegol.ToLower().IndexOf("xxx", inttyt);

                                    if (!(tytend < 0))
                                    {
                                        string tytv = MySubstring(sSzczegol, inttyt, tytend - inttyt);
                                        try
                                        {
                                            idkon = Convert.ToInt32(tytv.Replace(" ", ""));
                                        }
                                        catch
                                        {
                                            idkon = 0;
                                        }
                                    }
                                    
                                    sSzczegol = MySubstring(sSzczegol, 0, inttyt - 3);
                                }

                        // Final clean-up and insert for an entry with a description, following the
                        // same skip and counting rules as the pending-row insert. data1 loses any
                        // PLN and :64: text before it is sent as NrWyc.
                        KontoKontrahenta = KontoKontrahenta.Replace("~62", "");
                        data1 = data1.Replace("PLN", "").Replace(":64:", "");
                        cmd_Txt = "set nocount on set dateformat ymd insert into #sm (IdSystemu, Kwota,Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy,Dodatkowe) values (@IdSystemu,@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta,@IdPozycji,@DataWyc,@NrWyc,@KontoFirmy,@Dodatkowe)";
                        UstawParametryPozycji(cmd, idSystemu, kwota, MySubstring(Kontrahent, 0, 8000), MySubstring(sSzczegol, 0, 8000), waluta, KontoKontrahenta, idkon, data, (data1 == "" ? "0" : data1), konto, Dodatkowe);
                                        cmd.CommandText = cmd_Txt;
                                        if (bzlana == false)
                                        {
                                            if (kwota != "")
                                                cmd.ExecuteNonQuery();
                                        }
                                        if (waluta == "PLN")
                                            ile1 += 1;
                                        else ile2 += 1;
                        }
                    }

                    // A last :61: with no :86: after it is still pending when the lines run out,
                    // so it is written here.
                    if (bniepusty == true)
                    {
                        KontoKontrahenta = KontoKontrahenta.Replace("~62", "");                        
                        data1 = data1.Replace("PLN", "").Replace(":64:", "");
                        cmd_Txt = "set nocount on set dateformat ymd insert into #sm (IdSystemu, Kwota,Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy,Dodatkowe) values (@IdSystemu,@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta,@IdPozycji,@DataWyc,@NrWyc,@KontoFirmy,@Dodatkowe)";
                        UstawParametryPozycji(cmd, idSystemu, kwota, MySubstring(Kontrahent, 0, 8000), MySubstring(sSzczegol, 0, 8000), waluta, KontoKontrahenta, idkon, data, (data1 == "" ? "0" : data1), konto, Dodatkowe);
                        cmd.CommandText = cmd_Txt;
                        if (bzlana == false)
                        {
                            if (kwota != "")
                                cmd.ExecuteNonQuery();
                        }
                        if (waluta == "PLN")
                            ile1 += 1;
                        else ile2 += 1;
                    }

                    // Reports the two counts through the delegate, each with code 2, before the
                    // procedure runs. The same array is reused for the second call, with only the
                    // message changed.
                    object[] par_2 = { "W pliku znaleziono " + ile1.ToString() + " pozycji w PLN", 2 };
                    del.Method.Invoke(del.Target, par_2);

                    par_2[0] = "W pliku znaleziono " + ile2.ToString() + " pozycji w walucie";
                    del.Method.Invoke(del.Target, par_2);

                    // DaneUsera.Id and the full iStatus go into the statement text as literals,
                    // with the shorter _iCmd_TimeOut. Leftover row parameters are cleared first.
                    cmd_Txt = "set nocount on set dateformat ymd exec sp_KONWERTUJ_POZYCJE_WYCIAGOW " + DaneUsera.Id.ToString() + "," + iStatus.ToString();
                    cmd.Parameters.Clear();
                    cmd.CommandText = cmd_Txt;
                    cmd.CommandTimeout = _iCmd_TimeOut;
                    cmd.ExecuteNonQuery();

                    // Drops #sm explicitly while the connection is still open.
                    cmd_Txt = "drop table #sm";
                    cmd.CommandText = cmd_Txt;
                    cmd.ExecuteNonQuery();

                    plik1.Close();

                    dataAdapter.Dispose();
                    ds.Dispose();

                }
                catch (Exception ex)
                {
                    // Any failure in reading, parsing or the database stops the whole run before
                    // the procedure call. The message goes out with code 1, and the method returns
                    // 1.
                    object[] par_3 = { "Wystąpił błąd: " + ex.Message + " wczytywanie pliku zostało przerwane!", 1 };
                    del.Method.Invoke(del.Target, par_3);
                    it = 1;
                }
                finally
                {
                    // Runs on both the success and the error path, so the command and connection
                    // are released either way.
                    if (cmd != null) cmd.Dispose();
                    cnn.Close();
                    cnn.Dispose();
                }

                return it;
            }

            /// <summary>
            /// Binds the eleven values of one #sm row to cmd, clearing earlier parameters first so
            /// that none from the :62F: update or the previous row remain. Every value is added
            /// with AddWithValue, so strings such as kwota and data reach the server as text. The
            /// set dateformat ymd in the insert text governs how the date string is read.
            /// </summary>
            private static void UstawParametryPozycji(SqlCommand cmd, int idSystemu, string kwota, string kontrahent, string szczegol, string waluta, string kontoKontrahenta, int idPozycji, string data, string nrWyc, string kontoFirmy, string dodatkowe)
            {
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@IdSystemu", idSystemu);
                cmd.Parameters.AddWithValue("@Kwota", kwota);
                cmd.Parameters.AddWithValue("@Kontrahent", kontrahent);
                cmd.Parameters.AddWithValue("@Szczegol", szczegol);
                cmd.Parameters.AddWithValue("@Waluta", waluta);
                cmd.Parameters.AddWithValue("@KontoKontrahenta", kontoKontrahenta);
                cmd.Parameters.AddWithValue("@IdPozycji", idPozycji);
                cmd.Parameters.AddWithValue("@DataWyc", data);
                cmd.Parameters.AddWithValue("@NrWyc", nrWyc);
                cmd.Parameters.AddWithValue("@KontoFirmy", kontoFirmy);
                cmd.Parameters.AddWithValue("@Dodatkowe", dodatkowe);
            }
        }
    }
}
