/*
 * Reads a bank statement file of tagged lines (:25:, :28:, :60:, :61:, :86:, :64:) into rows of a
 * session temporary table #sm, runs a conversion procedure on them and drops the table. It also
 * builds the text of an outgoing PLN payment file from database rows. PobierzDaneWyciagu keeps
 * statement-level values such as account, number, date and currency across entries. Each :61: line
 * starts a pending entry, which is inserted once its :86: block is read, or at the next :61: or
 * the end of the file. An id written between "xxx" markers by DajDanePlikuPLN is read back from
 * the statement title into IdPozycji. ZnajdzPlik picks the output file name.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Text;

namespace TalveTec
{
    partial class BankOperator
    {
        internal partial class DBNord
        {
            /// <summary>
            /// Parameterized insert into the temporary #sm table. The @ names must match the ones
            /// UstawParametryPozycji adds. It is put back into the command text before every row
            /// because the same command also ran the table creation.
            /// </summary>
            private const string sSqlWstawPozycje = "insert into #sm (IdSystemu, Kwota,Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy) values (@IdSystemu,@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta,@IdPozycji,@DataWyc,@NrWyc,@KontoFirmy)";

            /// <summary>
            /// Refills the shared insert command for one entry. Clear runs first because one
            /// SqlCommand is reused for every row, and adding again would otherwise pile up a
            /// second set of the same names. Only the two ids go in as integers; the amount, date
            /// and statement number go in as the strings the parser built.
            /// </summary>
            private static void UstawParametryPozycji(SqlCommand cmd, int idSystemu, string kwota, string kontrahent, string szczegol, string waluta, string kontoKontrahenta, int idPozycji, string dataWyc, string nrWyc, string kontoFirmy)
            {
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@IdSystemu", idSystemu);
                cmd.Parameters.AddWithValue("@Kwota", kwota);
                cmd.Parameters.AddWithValue("@Kontrahent", kontrahent);
                cmd.Parameters.AddWithValue("@Szczegol", szczegol);
                cmd.Parameters.AddWithValue("@Waluta", waluta);
                cmd.Parameters.AddWithValue("@KontoKontrahenta", kontoKontrahenta);
                cmd.Parameters.AddWithValue("@IdPozycji", idPozycji);
                cmd.Parameters.AddWithValue("@DataWyc", dataWyc);
                cmd.Parameters.AddWithValue("@NrWyc", nrWyc);
                cmd.Parameters.AddWithValue("@KontoFirmy", kontoFirmy);
            }

            /// <summary>
            /// Returns 2 when the file is missing, 1 after any exception (the message goes to del),
            /// and 0 otherwise. del is called through reflection with a message and a code, so its
            /// target must take a string and an int. Every insert and the conversion procedure use
            /// one connection.
            /// </summary>
            public int PobierzDaneWyciagu(Delegate del, int iStatus, E_Kodowanie eKod, int idSystemu)
            {

                // Stays 0 unless the catch sets it to 1.
                int iErr = 0;
                // Entries counted per currency and reported through del after parsing. They grow
                // even for entries whose insert is suppressed.
                int il_pl = 0;
                int il_wal = 0;
                // Set by a :64: line or by an entry whose amount trims to nothing. While it is
                // true, the pending entry is counted but not inserted. Each :61: resets it after
                // its own pending check.
                bool tailer = false;
                // True from a :61: line until its :86: block takes the entry over. If it is still
                // true at the next :61: or at the end of the file, the entry is inserted with
                // whatever title and counterparty it has.
                bool t61Flag = false;

                if (FileOperator.CzySciezkaIstnieje(sPlik) == false)
                {
                    return 2;
                }

                // One connection for the whole method, because #sm is a local temporary table that
                // only this session can see. The creation, the inserts, the procedure and the drop
                // must all go through it.
                SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);
                // Holds the creation text first. The same variable and command are reused for each
                // later statement.
                string sql = BankOperator.HashSMCreate();
                SqlCommand ins = null;
                try
                {
                    cnn.Open();
                    // Active account mappings are loaded once and queried with DataTable.Select in
                    // every :86: block, so no further query is sent per entry.
                    SqlDataAdapter da_konta = new SqlDataAdapter("select * from tbl_MapowanieKont where akt = 1", cnn);
                    DataSet ds_konta = new DataSet();
                    da_konta.Fill(ds_konta, "Konta");
                    // tworzę tabelę tymczasową
                    ins = new SqlCommand(sql, cnn);
                    // Timeout in seconds for the creation and all row inserts. It changes to
                    // _iCmd_TimeOut only before the conversion procedure.
                    ins.CommandTimeout = 6000;
                    ins.ExecuteNonQuery();


                    // Id taken from an "xxx…xxx" pair in the title. It is zero when no pair is
                    // found or the text between the markers does not parse.
                    int ID_pozycji = 0;

                    // Decoded with Encoding.Default. For CP852 input, each line also passes
                    // through conwertZ852 below.
                    System.IO.TextReader tr = new StreamReader(sPlik, System.Text.Encoding.Default);
                    string ln = "";

                    // Currency, statement number, company account and date carry over from entry
                    // to entry. Counterparty, title, amount and counterparty account are
                    // overwritten as each :61: and :86: is parsed.
                    string Waluta = "PLN";
                    string NrWyc = "";
                    string KontoFirmy = "";
                    string Kontrahent = "";
                    string Dane = "";
                    string DT = "";
                    string KwotaString = "";
                    string KontoKontrahenta = "";

                    string ln_all = "";
                    // Joins the whole file into one string with a newline put before every line.
                    // The text is reworked as a whole, then split again.
                    while ((ln = tr.ReadLine()) != null)
                    {
                        if (eKod == E_Kodowanie.CP852)
                        {
                            ln = conwertZ852(ln);
                        }
                        ln_all = ln_all + "\n" + ln;
                    }
                    // Removes every 0x01 character and every carriage return. Lines split on "\n"
                    // alone then carry no trailing "\r" that would spoil the exact comparisons
                    // below. This is skipped when the joined text has at most two characters.
                    if (ln_all.Length > 2)
                    {
                        ln_all = BankOperator.MySubstring(ln_all, 1);
                        ln_all = ln_all.Replace("\x0001", "");
                        ln_all = ln_all.Replace("\r", "");
                    }
                    string[] lns = ln_all.Split("\n".ToCharArray());


                    // Scanning starts at index 1, so element 0 is never checked for a tag. The
                    // :61: and :86: branches also move i forward past their own continuation
                    // lines.
                    for (int i = 1; i < lns.Length; i++)
                    {
                        // Lines under five characters get spaces so the 4- and 5-character prefix
                        // tests have text to read. Spaces never form a tag, and a bare ":86:"
                        // still matches after padding.
                        if (lns[i].Length < 5) lns[i] = lns[i] + "     ";

                        if (BankOperator.MySubstring(lns[i], 0, 4) == ":25:")
                        {
                            // Removes every ":25:" and every "/"; for example ":25:/PL123" gives
                            // "PL123". The value is then mapped through tbl_MapowanieKont in the
                            // :86: branch.
                            KontoFirmy = lns[i].Replace(":25:", "");
                            KontoFirmy = KontoFirmy.Replace("/", "");
                        }

                        if (BankOperator.MySubstring(lns[i], 0, 4) == ":28:")
                        {
                            // Keeps the part before the first "/" and drops its leading zeros, so
                            // ":28C:00012/001" gives "12". An all-zero number becomes empty and is
                            // sent as "0".
                            string[] NrWycs = lns[i].Replace(":28:", "").Split("/".ToCharArray());
                            NrWyc = NrWycs[0].TrimStart("0".ToCharArray());
                        }
                        if (BankOperator.MySubstring(lns[i], 0, 5) == ":28C:")
                        {
                            string[] NrWycs = lns[i].Replace(":28C:", "").Split("/".ToCharArray());
                            NrWyc = NrWycs[0].TrimStart("0".ToCharArray());
                        }

                        if (BankOperator.MySubstring(lns[i], 0, 4) == ":60:")
                        {
                            // The date is read from fixed positions 5–10 as YYMMDD and always
                            // assumed to be in the 2000s; for example ":60:C240131PLN..." gives
                            // "2024-01-31". The currency is the three characters at position 11.
                            DT = "20" + BankOperator.MySubstring(lns[i], 5, 2) + "-" + BankOperator.MySubstring(lns[i], 7, 2) + "-" + BankOperator.MySubstring(lns[i], 9, 2);
                            Waluta = BankOperator.MySubstring(lns[i], 11, 3);
                        }

                        // Same layout as :60:, but the extra "F" moves everything one place right:
                        // the date starts at 6 and the currency at 12.
                        if (BankOperator.MySubstring(lns[i], 0, 5) == ":60F:")
                        {
                            DT = "20" + BankOperator.MySubstring(lns[i], 6, 2) + "-" + BankOperator.MySubstring(lns[i], 8, 2) + "-" + BankOperator.MySubstring(lns[i], 10, 2);
                            Waluta = BankOperator.MySubstring(lns[i], 12, 3);
                        }

                        // If the last :61: had no :86:, it is still pending here. With tailer set,
                        // the end-of-file check counts that entry but does not insert it.
                        if (BankOperator.MySubstring(lns[i], 0, 4) == ":64:")
                        {
                            tailer = true;
                        }

                        // Each :61: first writes out any entry left pending, then reads this
                        // line's debit/credit mark and amount. It then skips its continuation
                        // lines.
                        if (BankOperator.MySubstring(lns[i], 0, 4) == ":61:")
                        {
                            // The previous :61: had no :86: block after it (that block clears
                            // t61Flag and inserts). It is written now, before this line's values
                            // replace it.
                            if (t61Flag == true)
                            {
                                sql = sSqlWstawPozycje;
                                ins.CommandText = sql;
                                UstawParametryPozycji(ins, idSystemu, KwotaString,
                                    BankOperator.MySubstring(Kontrahent, 0, 200),
                                    BankOperator.MySubstring(Dane, 0, 200),
                                    Waluta,
                                    KontoKontrahenta,
                                    ID_pozycji,
                                    DT,
                                    (NrWyc == "" ? "0" : NrWyc),
                                    KontoFirmy);
                                // Only the insert depends on tailer; the currency counter below
                                // grows in either case.
                                if (tailer == false)
                                    ins.ExecuteNonQuery();
                                if (Waluta == "PLN") il_pl++; else il_wal++;
                            }

                            // Reads the mark at position 14. Any "N" in the pair becomes the
                            // character at 14, so "DN" becomes "DD". For "D123,45" at 14, znak is
                            // "D1".
                            string znak = BankOperator.MySubstring(lns[i], 14, 2).Replace("N", BankOperator.MySubstring(lns[i], 14, 1));
                            Kontrahent = "";
                            // The line after :61: is taken as the default title.
                            Dane = i + 1 < lns.Length ? lns[i + 1] : "";
                            // Reset so that a new id comes only from this entry's own :86: title.
                            ID_pozycji = 0;
                            t61Flag = true;
                            tailer = false;

                            // add records whether one of the six position patterns below matched.
                            // akt ends as "1" for D (the amount becomes negative), "0" for C, or
                            // "B" when nothing matched.
                            bool add = false;
                            string akt = "";
                            if (BankOperator.MySubstring(znak, 0, 1) == "D") akt = "1"; else akt = "B";
                            if (akt != "B")
                            {
                                // With a doubled mark such as "DD", the amount starts at 16;
                                // otherwise it starts at 15. Both slices end two characters past
                                // the first comma. For "D123,45" at 14 the comma is at 18, so
                                // 18-12=6 characters from 15 give "123,45".
                                if (BankOperator.MySubstring(znak, 1, 1) == "D")
                                    KwotaString = BankOperator.MySubstring(lns[i], 16, lns[i].IndexOf(",", 16) - 13);
                                else
                                {
                                    KwotaString = BankOperator.MySubstring(lns[i], 15, lns[i].IndexOf(",", 15) - 12);
                                    // An "R" at position 15, as in "DR123,45", falls inside the
                                    // slice and is removed here.
                                    KwotaString = KwotaString.Replace("R", "");
                                }
                                add = true;
                            }
                            if (add == false)
                            {
                                // Same slicing for a C mark, with the doubled "CC" case starting
                                // at 16.
                                if (BankOperator.MySubstring(znak, 0, 1) == "C") akt = "0"; else akt = "B";
                                if (akt != "B")
                                {
                                    if (BankOperator.MySubstring(znak, 1, 1) == "C") KwotaString = BankOperator.MySubstring(lns[i], 16, lns[i].IndexOf(",", 16) - 13);
                                    else
                                    {
                                        KwotaString = BankOperator.MySubstring(lns[i], 15, lns[i].IndexOf(",", 15) - 12);
                                        KwotaString = KwotaString.Replace("R", "");
                                    }
                                    add = true;
                                }
                            }

                            if (add == false)
                            {
                                // Retries with N replaced by the character at 15. A leading N, as
                                // in "ND123,45", becomes "DD", and "123,45" is read from 16.
                                znak = BankOperator.MySubstring(lns[i], 14, 2).Replace("N", BankOperator.MySubstring(lns[i], 15, 1));
                                if (BankOperator.MySubstring(znak, 0, 1) == "D") akt = "1"; else akt = "B";
                                if (akt != "B")
                                {
                                    if (BankOperator.MySubstring(znak, 1, 1) == "D") KwotaString = BankOperator.MySubstring(lns[i], 16, lns[i].IndexOf(",", 16) - 13);
                                    else
                                    {
                                        KwotaString = BankOperator.MySubstring(lns[i], 15, lns[i].IndexOf(",", 15) - 12);
                                        KwotaString = KwotaString.Replace("R", "");
                                    }
                                    add = true;
                                }
                            }
                            if (add == false)
                            {
                                if (BankOperator.MySubstring(znak, 0, 1) == "C") akt = "0"; else akt = "B";
                                if (akt != "B")
                                {
                                    if (BankOperator.MySubstring(znak, 1, 1) == "C") KwotaString = BankOperator.MySubstring(lns[i], 16, lns[i].IndexOf(",", 16) - 13);
                                    else
                                    {
                                        KwotaString = BankOperator.MySubstring(lns[i], 15, lns[i].IndexOf(",", 15) - 12);
                                        KwotaString = KwotaString.Replace("R", "");
                                    }
                                    add = true;
                                }
                            }
                            // Fallback for a mark at position 10 paired with an N. The amount
                            // starts at 12 and ends two characters past the first comma found from
                            // 12.
                            if (add == false)
                            {
                                akt = "B";
                                string searchStr = BankOperator.MySubstring(lns[i], 10, 2);
                                if (searchStr.IndexOf("N") >= 0)
                                {
                                    znak = BankOperator.MySubstring(lns[i], 10, 2).Replace("N", BankOperator.MySubstring(lns[i], 10, 1));
                                    if (BankOperator.MySubstring(znak, 0, 1) == "D") akt = "1";
                                    if (BankOperator.MySubstring(znak, 0, 1) == "C") akt = "0";
                                    if (akt != "B")
                                    {
                                        KwotaString = BankOperator.MySubstring(lns[i], 12, lns[i].IndexOf(",", 12) - 9);
                                        add = true;
                                    }
                                }
                            }
                            // Last fallback: a single D or C at position 10. For
                            // ":61:111111D123,45" the comma is at 14, so 14-8=6 characters from 11
                            // give "123,45".
                            if (add == false)
                            {
                                akt = "B";
                                znak = BankOperator.MySubstring(lns[i], 10, 1);
                                if (BankOperator.MySubstring(znak, 0, 1) == "D") akt = "1";
                                if (BankOperator.MySubstring(znak, 0, 1) == "C") akt = "0";
                                if (akt != "B")
                                {
                                    KwotaString = BankOperator.MySubstring(lns[i], 11, lns[i].IndexOf(",", 12) - 8);
                                    if (KwotaString == "")
                                    {
                                        // When the comma slice is empty, the text from 11 goes to
                                        // KwotaDoZnaku instead, and any spaces are then removed.
                                        KwotaString = KwotaDoZnaku(BankOperator.MySubstring(lns[i], 11));
                                    }
                                    KwotaString = KwotaString.Replace(" ", "");
                                    add = true;
                                }
                            }
                            // Normalising shared by every pattern: KwotaDoZnaku, a minus for D, a
                            // dot as the decimal sign, then leading zeros trimmed. The minus comes
                            // before the trim, so zeros after it stay. If KwotaDoZnaku returns
                            // "0123,45" for a credit, the result is "123.45".
                            KwotaString = KwotaDoZnaku(KwotaString);
                            if (akt == "1") KwotaString = "-" + KwotaString;
                            KwotaString = KwotaString.Replace(",", ".");
                            KwotaString = KwotaString.TrimStart("0".ToCharArray());
                            // Only an empty result lands here, for example from an all-zero
                            // amount. The entry is kept as "0", and tailer blocks its insert.
                            if (KwotaString == "")
                            {
                                KwotaString = "0";
                                tailer = true;
                            }

                            // Skips the line already used as the default title and any further
                            // non-tag lines, stopping at the next line starting with ":" or at the
                            // end of the file. It then steps back one line so the for loop's i++
                            // lands on it.
                            i++;
                            while (i < lns.Length && BankOperator.MySubstring(lns[i], 0, 1) != ":") i++;
                            i--;
                        }

                        // Gathers the :86: text of the current entry, pulls the title,
                        // counterparty, counterparty account and id out of it, and inserts the
                        // entry.
                        if (BankOperator.MySubstring(lns[i], 0, 4) == ":86:")
                        {
                            // Clearing the flag hands the entry to the insert at the end of this
                            // block. The next :61: and the end-of-file check then do not write it
                            // again.
                            t61Flag = false;
                            // A line that is exactly ":86:020" is replaced by the placeholder
                            // before the text after the tag is taken.
                            if (lns[i] == ":86:020") lns[i] = "xxxx";
                            string bb = BankOperator.MySubstring(lns[i], 4);
                            i++;
                            // Continuation lines are appended with no separator. A repeated ":86:"
                            // prefix is stripped first, so consecutive :86: lines merge into one
                            // block. The scan stops at the first line that still starts with ":"
                            // once that prefix is gone, or at the end of the file.
                            while (i < lns.Length && BankOperator.MySubstring(lns[i].Replace(":86:", ""), 0, 1) != ":")
                            {
                                lns[i] = lns[i].Replace(":86:", "");
                                bb = bb + lns[i];
                                i++;
                            }

                            // Quote characters are dropped from the whole block before any marker
                            // is searched.
                            bb = bb.Replace("'", "");
                            bb = bb.Replace("\"", "");
                            // Replaces a fixed set of single characters with Polish letters, in
                            // the order listed, across the whole block.
                            bb = bb.Replace("ŕ", "Ó");
                            bb = bb.Replace("¡", "Ą");
                            bb = bb.Replace("¤", "Ą");
                            bb = bb.Replace("¦", "Ś");
                            bb = bb.Replace("¨", "Ę");
                            bb = bb.Replace("©", "ę");
                            bb = bb.Replace("ť", "Ł");
                            bb = bb.Replace("\u0088", "ł");
                            bb = bb.Replace("\u0098", "ś");
                            bb = bb.Replace("ă", "Ń");

                            // Steps back so the for loop's i++ lands on the tag line that stopped
                            // the scan.
                            i--;

                            // Both fields default to the whole block. The marker tests below
                            // override them in turn, so when several formats are present the last
                            // matching test wins. Every test uses Sz > 0, so a marker at index 0
                            // is ignored.
                            Dane = bb;
                            Kontrahent = bb;
                            // The title runs from TYT.: up to TNR: when TNR: comes later;
                            // otherwise it runs to the end. The label and semicolons are then
                            // removed.
                            int Sz = bb.ToUpper().IndexOf("TYT.:");
                            if (Sz > 0)
                            {
                                int Ks = bb.ToUpper().IndexOf("TNR:");
                                if (Ks > Sz)
                                {
                                    Dane = BankOperator.MySubstring(bb, Sz, Ks - Sz);
                                }
                                else
                                {
                                    Dane = BankOperator.MySubstring(bb, Sz);
                                }
                                Dane = Dane.Replace("TYT.:", "");
                                Dane = Dane.Replace(";", "").Trim();
                            }
                            // The slice starts at the TYTUŁEM.: label and nothing strips it, so
                            // the label stays at the front of Dane.
                            Sz = bb.ToUpper().IndexOf("TYTUŁEM.:");
                            if (Sz > 0) Dane = BankOperator.MySubstring(bb, Sz);

                            // Example: "166^20Faktura ^211/2024^32Sklep" has ^20 at 3 and ^32 at
                            // 23. The 17 characters from 6 are "Faktura ^211/2024", and stripping
                            // "^21" leaves "Faktura 1/2024".
                            Sz = bb.ToUpper().IndexOf("^20");
                            if (Sz > 0)
                            {
                                int Sz1 = bb.ToUpper().IndexOf("^20");
                                int Sz2 = bb.ToUpper().IndexOf("^32");
                                if (Sz2 > Sz1)
                                {
                                    Dane = BankOperator.MySubstring(bb, Sz1 + 3, Sz2 - Sz1 - 3);
                                }
                                else
                                {
                                    Dane = BankOperator.MySubstring(bb, Sz1 + 3);
                                }
                                Dane = Dane.Replace("^20", "");
                                Dane = Dane.Replace("^21", "");
                                Dane = Dane.Replace("^22", "");
                                Dane = Dane.Replace("^23", "");
                                Dane = Dane.Replace("^24", "");
                                Dane = Dane.Replace("^25", "");
                                Dane = Dane.Replace("^", "");
                            }

                            // The end is the first of ~28, ~29, ~30, ~31, ~32 found, tried in that
                            // order. With none of them, the rest of the block is taken.
                            Sz = bb.ToUpper().IndexOf("~20");
                            if (Sz > 0)
                            {
                                int Sz1 = bb.ToUpper().IndexOf("~20");
                                int Sz2 = bb.ToUpper().IndexOf("~28");
                                if (Sz2 == -1) Sz2 = bb.ToUpper().IndexOf("~29");
                                if (Sz2 == -1) Sz2 = bb.ToUpper().IndexOf("~30");
                                if (Sz2 == -1) Sz2 = bb.ToUpper().IndexOf("~31");
                                if (Sz2 == -1) Sz2 = bb.ToUpper().IndexOf("~32");
                                if (Sz2 > Sz1)
                                {
                                    Dane = BankOperator.MySubstring(bb, Sz1 + 3, Sz2 - Sz1 - 3);
                                }
                                else
                                {
                                    Dane = BankOperator.MySubstring(bb, Sz1 + 3);
                                }
                                Dane = Dane.Replace("~20", "");
                                Dane = Dane.Replace("~21", "");
                                Dane = Dane.Replace("~22", "");
                                Dane = Dane.Replace("~23", "");
                                Dane = Dane.Replace("~24", "");
                                Dane = Dane.Replace("~25", "");
                                Dane = Dane.Replace("~", "");
                            }

                            // Same slicing with > markers: the title runs from >20 to >32, or to
                            // the end of the block.
                            Sz = bb.ToUpper().IndexOf(">20");
                            if (Sz > 0)
                            {
                                int Sz1 = bb.ToUpper().IndexOf(">20");
                                int Sz2 = bb.ToUpper().IndexOf(">32");
                                if (Sz2 > Sz1)
                                {
                                    Dane = BankOperator.MySubstring(bb, Sz1 + 3, Sz2 - Sz1 - 3);
                                }
                                else
                                {
                                    Dane = BankOperator.MySubstring(bb, Sz1 + 3);
                                }
                                Dane = Dane.Replace(">20", "");
                                Dane = Dane.Replace(">21", "");
                                Dane = Dane.Replace(">22", "");
                                Dane = Dane.Replace(">23", "");
                                Dane = Dane.Replace(">24", "");
                                Dane = Dane.Replace(">25", "");
                                Dane = Dane.Replace(">", "");
                            }

                            // Same slicing with < markers: the title runs from <20 to <32, or to
                            // the end of the block.
                            Sz = bb.ToUpper().IndexOf("<20");
                            if (Sz > 0)
                            {
                                int Sz1 = bb.ToUpper().IndexOf("<20");
                                int Sz2 = bb.ToUpper().IndexOf("<32");
                                if (Sz2 > Sz1)
                                {
                                    Dane = BankOperator.MySubstring(bb, Sz1 + 3, Sz2 - Sz1 - 3);
                                }
                                else
                                {
                                    Dane = BankOperator.MySubstring(bb, Sz1 + 3);
                                }
                                Dane = Dane.Replace("<20", "");
                                Dane = Dane.Replace("<21", "");
                                Dane = Dane.Replace("<22", "");
                                Dane = Dane.Replace("<23", "");
                                Dane = Dane.Replace("<24", "");
                                Dane = Dane.Replace("<25", "");
                                Dane = Dane.Replace("<", "");
                            }

                            // The title ends at +30, or at >30 when the block has no +30.
                            Sz = bb.ToUpper().IndexOf("+20");
                            if (Sz > 0)
                            {
                                int Sz1 = bb.ToUpper().IndexOf("+20");
                                int Sz2 = bb.ToUpper().IndexOf("+30");
                                if (Sz2 == -1) Sz2 = bb.ToUpper().IndexOf(">30");
                                if (Sz2 > Sz1)
                                {
                                    Dane = BankOperator.MySubstring(bb, Sz1 + 3, Sz2 - Sz1 - 3);
                                }
                                else
                                {
                                    Dane = BankOperator.MySubstring(bb, Sz1 + 3);
                                }
                                Dane = Dane.Replace("+20", "");
                                Dane = Dane.Replace("+21", "");
                                Dane = Dane.Replace("+22", "");
                                Dane = Dane.Replace("+23", "");
                                Dane = Dane.Replace("+24", "");
                                Dane = Dane.Replace("+25", "");
                                Dane = Dane.Replace("+", "");
                            }

                            Dane = Dane.Trim();
                            // A single Replace pass halves each run of spaces, so four spaces
                            // become two, not one.
                            Dane = Dane.Replace("  ", " ");
                            // OD: and DLA: take the counterparty up to TYT.: when TYT.: comes
                            // later. DLA: is tested second, so it wins when both appear.
                            Sz = bb.ToUpper().IndexOf("OD:");
                            if (Sz > 0)
                            {
                                int Ks = bb.ToUpper().IndexOf("TYT.:");
                                if (Ks > Sz)
                                {
                                    Kontrahent = BankOperator.MySubstring(bb, Sz, Ks - Sz);
                                }
                                else
                                {
                                    Kontrahent = BankOperator.MySubstring(bb, Sz);
                                }
                                Kontrahent = Kontrahent.Replace("OD:", "");
                                Kontrahent = Kontrahent.Replace(";", "").Trim();
                            }
                            Sz = bb.ToUpper().IndexOf("DLA:");
                            if (Sz > 0)
                            {
                                int Ks = bb.ToUpper().IndexOf("TYT.:");
                                if (Ks > Sz)
                                {
                                    Kontrahent = BankOperator.MySubstring(bb, Sz, Ks - Sz);
                                }
                                else
                                {
                                    Kontrahent = BankOperator.MySubstring(bb, Sz);
                                }
                                Kontrahent = Kontrahent.Replace("DLA:", "");
                                Kontrahent = Kontrahent.Replace(";", "").Trim();
                            }

                            // Takes everything after ^32, dropping ^33–^36, ^62 and any other ^.
                            // In the ^20 example above this gives "Sklep".
                            Sz = bb.ToUpper().IndexOf("^32");
                            if (Sz > 0)
                            {
                                Kontrahent = BankOperator.MySubstring(bb, Sz + 3);
                                Kontrahent = Kontrahent.Replace("^33", "");
                                Kontrahent = Kontrahent.Replace("^34", "");
                                Kontrahent = Kontrahent.Replace("^35", "");
                                Kontrahent = Kontrahent.Replace("^36", "");
                                Kontrahent = Kontrahent.Replace("^62", "");
                                Kontrahent = Kontrahent.Replace("^", "");
                            }
                            // KontoKontrahenta is set only here and is not reset per entry. An
                            // entry without ~38 is stored with the previous entry's value.
                            Sz = bb.ToUpper().IndexOf("~38");
                            if (Sz > 0)
                            {
                                KontoKontrahenta = BankOperator.MySubstring(bb, Sz + 3);
                            }
                            // The counterparty ends at the first of ~38, ~37, ~36, ~35, ~34 found,
                            // tried in that order.
                            Sz = bb.ToUpper().IndexOf("~32");
                            if (Sz > 0)
                            {
                                int Sz1 = bb.ToUpper().IndexOf("~32");
                                int Sz2 = bb.ToUpper().IndexOf("~38");
                                if (Sz2 == -1) Sz2 = bb.ToUpper().IndexOf("~37");
                                if (Sz2 == -1) Sz2 = bb.ToUpper().IndexOf("~36");
                                if (Sz2 == -1) Sz2 = bb.ToUpper().IndexOf("~35");
                                if (Sz2 == -1) Sz2 = bb.ToUpper().IndexOf("~34");
                                if (Sz2 > Sz1)
                                {
                                    Kontrahent = BankOperator.MySubstring(bb, Sz1 + 3, Sz2 - Sz1 - 3);
                                }
                                else
                                {
                                    Kontrahent = BankOperator.MySubstring(bb, Sz1 + 3);
                                }
                                Kontrahent = Kontrahent.Replace("~33", "");
                                Kontrahent = Kontrahent.Replace("~34", "");
                                Kontrahent = Kontrahent.Replace("~35", "");
                                Kontrahent = Kontrahent.Replace("~36", "");
                                Kontrahent = Kontrahent.Replace("~62", "");
                                Kontrahent = Kontrahent.Replace("~", "");
                            }
                            // The text is cut at the first >34 before the other markers are
                            // stripped, so anything after >34 is dropped rather than merged in.
                            Sz = bb.ToUpper().IndexOf(">32");
                            if (Sz > 0)
                            {
                                Kontrahent = BankOperator.MySubstring(bb, Sz + 3);
                                Kontrahent = Kontrahent.Replace(">33", "");
                                Sz = Kontrahent.ToUpper().IndexOf(">34");
                                if (Sz >= 0)
                                {
                                    Kontrahent = Kontrahent.Substring(0, Sz);
                                }
                                Kontrahent = Kontrahent.Replace(">34", "");
                                Kontrahent = Kontrahent.Replace(">35", "");
                                Kontrahent = Kontrahent.Replace(">36", "");
                                Kontrahent = Kontrahent.Replace(">62", "");
                                Kontrahent = Kontrahent.Replace(">", "");
                            }
                            // Takes everything after <32, with <33–<36, <62 and any other <
                            // removed.
                            Sz = bb.ToUpper().IndexOf("<32");
                            if (Sz > 0)
                            {
                                Kontrahent = BankOperator.MySubstring(bb, Sz + 3);
                                Kontrahent = Kontrahent.Replace("<33", "");
                                Kontrahent = Kontrahent.Replace("<34", "");
                                Kontrahent = Kontrahent.Replace("<35", "");
                                Kontrahent = Kontrahent.Replace("<36", "");
                                Kontrahent = Kontrahent.Replace("<62", "");
                                Kontrahent = Kontrahent.Replace("<", "");
                            }

                            // Runs from +30 (or >30 when there is no +30) up to +50. As the last
                            // test, it overrides any ^32, ~32, >32 or <32 result.
                            Sz = bb.ToUpper().IndexOf("+30");
                            if (Sz == -1) Sz = bb.ToUpper().IndexOf(">30");
                            if (Sz > 0)
                            {
                                int Sz1 = Sz;
                                int Sz2 = bb.ToUpper().IndexOf("+50");
                                if (Sz2 > Sz1)
                                {
                                    Kontrahent = BankOperator.MySubstring(bb, Sz1 + 3, Sz2 - Sz1 - 3);
                                }
                                else
                                {
                                    Kontrahent = BankOperator.MySubstring(bb, Sz1 + 3);
                                }
                                Kontrahent = Kontrahent.Replace("+31", "");
                                Kontrahent = Kontrahent.Replace("+32", "");
                                Kontrahent = Kontrahent.Replace("+33", "");
                                Kontrahent = Kontrahent.Replace("+34", "");
                                Kontrahent = Kontrahent.Replace("+", "");
                            }

                            Kontrahent = Kontrahent.Trim();
                            Kontrahent = Kontrahent.Replace("  ", " ");

                            // Single quotes are doubled to fit the filter string literal. On a
                            // match, KontoFirmy itself is overwritten, so later entries of the
                            // statement look up the already mapped value and keep it when that
                            // finds no row.
                            DataRow[] rows = ds_konta.Tables["Konta"].Select("OdpowiednikTekstowy = '" + KontoFirmy.Replace("'", "''") + "'");
                            if (rows.Length > 0)
                            {
                                KontoFirmy = Convert.ToString(rows[0]["Konto"]);
                            }
                            rows = null;

                            ID_pozycji = 0;
                            // Takes back the Id that DajDanePlikuPLN writes between "xxx" markers.
                            // In "Faktura 7 xxx123xxx", pocz is 13 and kon is 16, so the id is 123
                            // and Dane is cut to "Faktura 7 ". A value that does not parse gives
                            // 0. Without a closing marker, only the cut is made.
                            if (Dane.ToLower().IndexOf("xxx") > 0)
                            {
                                int pocz = Dane.ToLower().IndexOf("xxx") + 3;
                                int kon = Dane.ToLower().IndexOf("xxx", pocz);
                                if (kon >= 0)
                                {
                                    string dd = BankOperator.MySubstring(Dane, pocz, kon - pocz);
                                    try
                                    {
                                        ID_pozycji = Convert.ToInt32(dd.Replace(" ", ""));
                                    }
                                    catch
                                    {
                                        ID_pozycji = 0;
                                    }
                                }
                                Dane = BankOperator.MySubstring(Dane, 0, pocz - 3);
                            }
                            // Inserts the entry at the end of its :86: block, with Kontrahent and
                            // Dane cut to 200 characters.
                            sql = sSqlWstawPozycje;
                            ins.CommandText = sql;
                            UstawParametryPozycji(ins, idSystemu, KwotaString,
                                BankOperator.MySubstring(Kontrahent, 0, 200),
                                BankOperator.MySubstring(Dane, 0, 200),
                                Waluta,
                                KontoKontrahenta,
                                ID_pozycji,
                                DT,
                                (NrWyc == "" ? "0" : NrWyc),
                                KontoFirmy);
                            if (tailer == false)
                                ins.ExecuteNonQuery();
                            if (Waluta == "PLN") il_pl++; else il_wal++;
                        }
                    }

                    // Writes the last entry if no :86: block followed it, again subject to tailer.
                    if (t61Flag == true)
                    {
                        sql = sSqlWstawPozycje;
                        ins.CommandText = sql;
                        UstawParametryPozycji(ins, idSystemu, KwotaString,
                            BankOperator.MySubstring(Kontrahent, 0, 200),
                            BankOperator.MySubstring(Dane, 0, 200),
                            Waluta,
                            KontoKontrahenta,
                            ID_pozycji,
                            DT,
                            (NrWyc == "" ? "0" : NrWyc),
                            KontoFirmy);
                        if (tailer == false)
                        {
                            ins.ExecuteNonQuery();
                        }
                        if (Waluta == "PLN") il_pl++; else il_wal++;
                    }

                    // The same array is reused for both calls, with only the message changed. Code
                    // 2 accompanies the counts.
                    object[] par = new object[2] { "W pliku znaleziono " + il_pl.ToString() + " pozycji w PLN", 2 };
                    del.Method.Invoke(del.Target, par);
                    par[0] = "W pliku znaleziono " + il_wal.ToString() + " pozycji w walucie";
                    del.Method.Invoke(del.Target, par);

                    // The user id and iStatus are placed into the exec text. It runs on this
                    // session while #sm still holds the inserted rows.
                    sql = "exec sp_KONWERTUJ_POZYCJE_WYCIAGOW " + DaneUsera.Id.ToString() + "," + iStatus.ToString();
                    // Removes the last insert's parameters so they are not sent with the procedure
                    // call.
                    ins.Parameters.Clear();
                    ins.CommandText = sql;
                    #region CommandTimeout
                    // The conversion runs under _iCmd_TimeOut instead of the 6000 used for the
                    // inserts.
                    ins.CommandTimeout = _iCmd_TimeOut;
                    #endregion CommandTimeout
                    ins.ExecuteNonQuery();

                    // The table is dropped only after the procedure has run, on the same
                    // connection.
                    sql = "drop table #sm";
                    ins.CommandText = sql;
                    ins.ExecuteNonQuery();

                    tr.Close();
                    da_konta.Dispose();
                    ds_konta.Dispose();


                }
                catch (Exception err)
                {
                    // Any failure in parsing or SQL ends the whole import. The message goes to del
                    // with code 1, and the method returns 1.
                    object[] par = new object[2] { "Wystąpił błąd: " + err.Message + " wczytywanie pliku zostało przerwane!", 1 };
                    del.Method.Invoke(del.Target, par);
                    iErr = 1;
                }
                finally
                {
                    // The command and the connection are released on both paths. ins is null only
                    // if opening or the mapping load failed.
                    if (ins != null)
                        ins.Dispose();
                    cnn.Close();
                    cnn.Dispose();
                }
                return iErr;
            }
            /// <summary>
            /// For PLN the name is built from sKatalog, sFileName and today's date as
            /// "yyyy_MM_dd_", with sFileExtPLN. Any other currency uses the fixed base DNPLA with
            /// sFileExtWAL. FileOperator.FindFirstFreeFile then picks the file name.
            /// </summary>
            public string ZnajdzPlik(string sWaluta)
            {
                string sNazwaPliku = "";
                // dd is built on every call but used only in the PLN branch.
                string dd = sFileName + DateTime.Now.ToString("yyyy_MM_dd_");
                if (sWaluta == "PLN")
                    sNazwaPliku = FileOperator.FindFirstFreeFile(sKatalog + @"\" + dd, sFileExtPLN);
                else
                    sNazwaPliku = FileOperator.FindFirstFreeFile(sKatalog + @"\DNPLA", sFileExtWAL);

                return sNazwaPliku;

            }
            /// <summary>
            /// Turns the rows of package lIdPaczki into one text of comma-separated lines, one per
            /// payment, joined by CRLF. It returns that text as the only element of the array. cnn
            /// is passed by reference but is not reassigned here.
            /// </summary>
            public string[] DajDanePlikuPLN(ref SqlConnection cnn)
            {
                string slinia = "";
                string apostrof = "\"";
                SqlDataAdapter da = new SqlDataAdapter();
                // UstawZapytanieDa prepares the select for lIdPaczki. The caller's connection is
                // attached afterwards, because Fill runs on it.
                BankOperator.UstawZapytanieDa(ref da, lIdPaczki);
                da.SelectCommand.Connection = cnn;
                DataSet ds = new DataSet();
                da.Fill(ds);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Spaces and every "PL" are removed. "PL12 3456 7800 0000 0000 0000 0001"
                    // becomes 26 digits, and when longer than 10, characters 2–9 ("34567800") fill
                    // the later field.
                    string konto = Convert.ToString(dr["KontoKontrahent"]).Replace(" ", "");
                    konto = konto.Replace("PL", "");
                    // Field order per line: 110, date, amount in grosz, 8 characters of the
                    // company account, 0, quoted company account, quoted counterparty account,
                    // quoted company and counterparty name parts joined by "|", 0, 8 characters of
                    // the counterparty account, the quoted title, two empty quoted fields, "51"
                    // and ".".
                    slinia = slinia + "110,"; //Identyfikator
                    DateTime dt = Convert.ToDateTime(dr["Termin"]);
                    slinia = slinia + dt.ToString("yyyyMMdd") + ",";
                    // The amount is written in grosz, for example 12.34 becomes 1234. It is
                    // rounded to whole grosz and written with the invariant culture.
                    double d = Math.Round(Convert.ToDouble(dr["Kwota"]) * 100);
                    slinia = slinia + d.ToString("0", CultureInfo.InvariantCulture) + ",";
                    // Takes 8 characters from position 2 of the company account after spaces are
                    // removed.
                    slinia = slinia + MySubstring(Convert.ToString(dr["KontoFirma"]).Replace(" ", ""), 2, 8) + ",";
                    slinia = slinia + "0,";
                    slinia = slinia + apostrof + Convert.ToString(dr["KontoFirma"]).Replace(" ", "") + apostrof + ",";
                    slinia = slinia + apostrof + konto + apostrof + ",";
                    slinia = slinia + apostrof + Convert.ToString(dr["Firma1"]) + "|";
                    slinia = slinia + Convert.ToString(dr["Firma2"]) + "|";
                    slinia = slinia + Convert.ToString(dr["Firma3"]) + "|";
                    slinia = slinia + Convert.ToString(dr["Firma4"]) + apostrof + ",";
                    slinia = slinia + apostrof + Convert.ToString(dr["Kontrahent1"]) + "|";
                    slinia = slinia + Convert.ToString(dr["Kontrahent2"]) + "|";
                    slinia = slinia + Convert.ToString(dr["Kontrahent3"]) + "|";
                    slinia = slinia + Convert.ToString(dr["Kontrahent4"]) + apostrof + ",";
                    slinia = slinia + "0,"; //Identyfikator_1
                    // Accounts of 10 characters or fewer are written whole.
                    if (konto.Length > 10)
                        slinia = slinia + konto.Substring(2, 8) + ",";
                    else
                        slinia = slinia + konto + ",";
                    slinia = slinia + apostrof + Convert.ToString(dr["Szczegol1"]) + "|";
                    slinia = slinia + Convert.ToString(dr["Szczegol2"]) + "|";
                    slinia = slinia + Convert.ToString(dr["Szczegol3"]) + "|";
                    // When column xxx is "0", "xxx"+Id+"xxx" is appended to the last title part.
                    // PobierzDaneWyciagu reads that pattern back from the statement title into
                    // IdPozycji.
                    if (Convert.ToString(dr["xxx"]) == "0")
                        slinia = slinia + Convert.ToString(dr["Szczegol4"]) + "xxx" + Convert.ToString(dr["Id"]) + "xxx" + apostrof + ",";
                    else
                        slinia = slinia + Convert.ToString(dr["Szczegol4"]) + apostrof + ",";

                    // Two empty quoted fields, written as "".
                    slinia = slinia + apostrof + apostrof + ",";  //puste
                    slinia = slinia + apostrof + apostrof + ",";  //puste
                    // Each line ends with CRLF, including the last, until the trim below.
                    slinia = slinia + apostrof + "51" + apostrof + "," + apostrof + "." + apostrof + "\r\n"; //tylko PLN
                }

                ds.Dispose();
                da.Dispose();

                // Drops the final CRLF. With no rows, the returned array holds a single empty
                // string.
                if (slinia.Length >= 2) slinia = slinia.Substring(0, slinia.Length - 2);
                string[] s = { slinia };

                return s;
            }
        }
    }
}
