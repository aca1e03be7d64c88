/*
 * Reads a bank statement text file laid out with MT940-style tags (:25:, :28C:, :60F:, :61:, :86:,
 * :62F:) and loads one row per statement position into the session temp table #sm. It then hands
 * those rows to sp_KONWERTUJ_POZYCJE_WYCIAGOW. PobierzDaneWyciagu reads the whole file into one
 * string, splits it into lines and walks them once. Header tags update shared locals: account,
 * statement number, currency and booking date. Each :61: line sets the amount and its sign, and
 * the following :86: block sets the description and counterparty fields before the row is
 * inserted. Each :62F: stamps its date onto the rows inserted since the previous :62F:, and
 * progress and errors go back to the caller through a delegate.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using TalveTec;
using System.Data;
using System.Data.SqlClient;

namespace TalveTec
{
    partial class BankOperator
    {
        internal partial class BGZ
        {

            /// <summary>
            /// Returns 2 when FileOperator.CzySciezkaIstnieje reports the file path as missing, 1
            /// after any exception and 0 otherwise. del is invoked by reflection with two
            /// arguments, a message string and an int code: 2 for the position counts and 1 for an
            /// error. Its target method must therefore accept two parameters compatible with those
            /// types. eKod only decides whether each line is passed through conwertZ852. idSystemu
            /// selects the tbl_WybraneSystemy row and is written into every #sm row. iStatus is
            /// only forwarded to the stored procedure at the end.
            /// </summary>
            public Int32 PobierzDaneWyciagu(Delegate del, Int32 iStatus, BankOperator.E_Kodowanie eKod, int idSystemu)
            {
                // Stays 0 unless the catch block sets it to 1.
                Int32 rt = 0;
                
                // Counts positions whose currency Wal is PLN at the moment they are counted. The
                // counter is incremented even when the row itself is not inserted because Info is
                // set or the amount is empty.
                Int32 zl = 0;
                // Same count for every currency other than PLN, with the same rule that skipped
                // rows are still counted.
                Int32 nzl = 0;

                // Info suppresses inserting the current position. It is set by a :64: line or by
                // an amount that trims to nothing, and cleared at each new :61:. inPozycja is true
                // between a :61: and its :86:, marking a position that the next :61: or the code
                // after the loop still has to insert.
                Boolean Info = false, inPozycja = false;
                // Holds the highest #sm id at the last :62F: line. The next :62F: updates
                // DataWyc only on #sm rows whose id is above it.
                Int32 LastPartIndex = 0;

                // Taken from bit 32768 of the system's status. When true, the continuation lines
                // of a :86: block are joined with the literal <ENTER> marker instead of directly.
                Boolean czyEnterWSzczegoly;

                // No connection is opened and nothing is reported through del for a missing file;
                // the caller only sees the code 2.
                if (!FileOperator.CzySciezkaIstnieje(this.sPlik)) return 2;

                // One connection carries every command, because #sm is a # temp table that exists
                // only for the session that created it. Every insert, update, procedure call and
                // the final drop must run on this same open connection.
                SqlConnection cnn = new SqlConnection(
                      WelvaNex.CurrCnnStr
                    );

                // The command text for #sm comes from BankOperator.HashSMCreate. It is run once,
                // with set options in front of it, before any line of the file is parsed.
                String SQL0 = BankOperator.HashSMCreate();
                // Declared outside the try block so that finally can dispose it. One SqlCommand is
                // reused for every statement, which is why each use sets CommandText and clears
                // Parameters first.
                SqlCommand cmd = null;

                try
                {
                    cnn.Open();

                    // Active account mappings are loaded once into the Konta table of dts1 and
                    // then queried in memory for each position. Changes to tbl_MapowanieKont made
                    // during the import are therefore not seen.
                    SqlDataAdapter adp1 = new SqlDataAdapter(
                        "select * from tbl_MapowanieKont where akt = 1", cnn);

                    DataSet dts1 = new DataSet();
                    adp1.Fill(dts1, "Konta");

                    // sign(status & 32768) yields 1 when that bit is set and 0 when it is not.
                    String SysCmd = "select sign(status & 32768) as Enter from tbl_WybraneSystemy where id = " + idSystemu.ToString();
                    cmd = new SqlCommand(SysCmd, cnn);
                    Object obj = cmd.ExecuteScalar();
                    // If no row has this id, ExecuteScalar returns null and ToString on it throws.
                    // The catch block then reports the error and the method returns 1.
                    czyEnterWSzczegoly = (obj.ToString() == "1");

                    // dateformat ymd is a session setting, so the yyyy-mm-dd strings built later
                    // in DacKsi are read as year-month-day when they are stored. nocount
                    // suppresses row-count messages.
                    cmd.CommandText = "set nocount on set dateformat ymd " + SQL0;
                    cmd.CommandTimeout = 6000; // 100 min; duża ilośc danych wymaga więcej czasu 
                    cmd.ExecuteNonQuery();

                    // IdPozycji value for the next insert. It is reset to 0 at each :61: and :86:
                    // and set only from a number enclosed in xxx markers in the description.
                    int CntPozAll = 0;

                    // Bytes are first decoded with Encoding.Default; for CP852 input each decoded
                    // line then also goes through conwertZ852.
                    TextReader tr = new StreamReader(this.sPlik, Encoding.Default);
                    String inLine = "";
                    // Currency defaults to PLN until an opening-balance tag supplies one, so in a
                    // file without :60: or :60F: every position is counted as PLN.
                    String Wal = "PLN";
                    // These locals carry state across lines. A value set by a header tag is
                    // written into every later insert until the same tag appears again.
                    String NrWyc = "";
                    String Konto = "";
                    String DacKsi = "";
                    String Kwota = "";
                    String Szczegol = "";
                    String KontoKont = "";
                    String KontoFirmy = "";
                    String Dodatkowe = "";
                    // Set by the first :60: or :60F: and never cleared. After that, :61: lines no
                    // longer supply the booking date, except through the last fallback layout.
                    Boolean czyPierwszyRekord = false;
                    // Each line is stored with a \n in front of it, so the string starts with an
                    // extra newline that is removed below.
                    String CalyPliczek = "";

                    // Reading stops at the end of the stream, and every line, including empty
                    // ones, is kept.
                    while ((inLine = tr.ReadLine()) != null)
                    {
                        if (eKod == E_Kodowanie.CP852) inLine = conwertZ852(inLine);

                        CalyPliczek += "\n" + inLine;
                    }
                    
                    // Only a string longer than 2 characters is trimmed and cleaned. An empty file
                    // gives a single empty line, and the loop below then does nothing.
                    if (CalyPliczek.Length > 2)
                    {
                        // Drops the leading newline added by the read loop, so Line[0] becomes the
                        // first line of the file.
                        CalyPliczek = BankOperator.MySubstring(CalyPliczek, 1);
                        CalyPliczek = CalyPliczek.Replace("\u0001", "");
                        // With \r removed, only \n is left as a separator, so CRLF and LF files
                        // split the same way.
                        CalyPliczek = CalyPliczek.Replace("\r", "");
                    }
                    

                    // Splitting on \n keeps empty lines as empty entries. In the loop they are
                    // padded to spaces and match no tag.
                    String[] Line = CalyPliczek.Split("\n".ToCharArray());

                    // The index starts at 1, so Line[0] is never checked for a tag. The body also
                    // advances i itself while consuming :61: and :86: blocks. It leaves i on the
                    // last line it used, so the for increment reaches the next tag.
                    for (Int32 i = 1; i < Line.Length; i++)
                    {
                        // Padding guarantees at least 5 characters, so the 4- and 5-character tag
                        // prefixes are compared against spaces instead of against a shorter
                        // string.
                        if (Line[i].Length < 5) Line[i] = Line[i] + "     ";
                        if (MySubstring(Line[i], 0, 4) == ":25:") //Nr konta
                        {
                            // Every copy of the tag, every / and every ' is removed, so
                            // ':25:/12/3456' gives '123456'. The value may later be replaced by
                            // its mapping from tbl_MapowanieKont.
                            Konto = Line[i].Replace(":25:", "");
                            Konto = Konto.Replace("/", "");
                            Konto = Konto.Replace("'", "");
                        }
                        if (MySubstring(Line[i], 0, 4) == ":28:") //Nr wyciagu
                        {
                            // Only the part before the first / is kept, with leading zeros
                            // removed: ':28:00012/001' gives '12'. A number made only of zeros
                            // becomes empty and is sent as '0'.
                            String[] NrWyciag = Line[i].Replace(":28:", "").Split("/".ToCharArray());
                            NrWyc = NrWyciag[0].TrimStart("0".ToCharArray());
                        }
                        if (MySubstring(Line[i], 0, 5) == ":28C:") //Nr wyciagu
                        {
                            // Same parsing as :28:, for the :28C: form of the tag.
                            String[] NrWyciag = Line[i].Replace(":28C:", "").Split("/".ToCharArray());
                            NrWyc = NrWyciag[0].TrimStart("0".ToCharArray());
                        }
                        if (MySubstring(Line[i], 0, 4) == ":63:") //Tekst wyciągu
                        {
                            // Everything after the 4-character tag becomes Dodatkowe. A later :86:
                            // block containing a ^63, ~63, ?63, >63, <63 or +63 marker overwrites
                            // it.
                            Dodatkowe = MySubstring(Line[i], 4);
                        }
                        if (MySubstring(Line[i], 0, 4) == ":60:") // Pozycja poczatkowa
                        {
                            
                            czyPierwszyRekord = true;
                            // Both branches build the same string. The date sits at offsets 5 to
                            // 10 as yymmdd, so ":60:C230131PLN" gives "2023-01-31" and currency
                            // "PLN" from offset 11.
                            if (MySubstring(Line[i], 5, 3) != "201")
                            {
                                DacKsi = "20" + MySubstring(Line[i], 5, 2) + "-" + MySubstring(Line[i], 7, 2) + "-" +
                                    MySubstring(Line[i], 9, 2);
                            }
                            else
                            {
                                DacKsi = "20" + MySubstring(Line[i], 5, 2) + "-" + MySubstring(Line[i], 7, 2) + "-" +
                                        MySubstring(Line[i], 9, 2);
                            }
                            Wal = MySubstring(Line[i], 11, 3);
                        }
                        if (MySubstring(Line[i], 0, 5) == ":60F:") // Pozycja poczatkowa
                        {
                            // :60F: has one more tag character than :60:, so each of its fields
                            // sits one offset later.
                            czyPierwszyRekord = true;

                            // A - found within offsets 5 to 11 marks a date already written as
                            // yyyy-mm-dd. For ':60F:C2023-01-31PLN' the date '2023-01-31' comes
                            // from offset 6 and 'PLN' from offset 16. Apostrophes are removed
                            // before every offset read here.
                            if (Line[i].Replace("'", "").IndexOf("-", 5, 7) > 0)
                            {
                                DacKsi = MySubstring(Line[i].Replace("'", ""), 6, 10);
                                Wal = MySubstring(Line[i].Replace("'", ""), 16, 3);
                            }
                            else
                            {

                                // Compact form: ':60F:C230131PLN' gives '2023-01-31' from offsets
                                // 6 to 11 and 'PLN' from offset 12.
                                if (MySubstring(Line[i].Replace("'", ""), 6, 3) != "201")
                                {
                                    DacKsi = "20" + MySubstring(Line[i].Replace("'", ""), 6, 2) + "-" + MySubstring(Line[i].Replace("'", ""), 8, 2) + "-" +
                                        MySubstring(Line[i].Replace("'", ""), 10, 2);
                                }
                                else
                                {
                                    DacKsi = "20" + MySubstring(Line[i].Replace("'", ""), 6, 2) + "-" + MySubstring(Line[i].Replace("'", ""), 8, 2) + "-" +
                                        MySubstring(Line[i].Replace("'", ""), 10, 2);
                                }
                                Wal = MySubstring(Line[i].Replace("'", ""), 12, 3);
                            }
                        }

                        if (MySubstring(Line[i], 0, 5) == ":62F:") //Pozycja koncowa
                        {
                            // Closing balance: ':62F:C230131PLN' gives DacKsi '2023-01-31'. That
                            // value also stays the booking date for any positions that follow,
                            // until another balance line changes it.
                            if (MySubstring(Line[i], 6, 3) != "201")
                            {
                                DacKsi = "20" + MySubstring(Line[i], 6, 2) + "-" + MySubstring(Line[i], 8, 2) + "-" +
                                    MySubstring(Line[i], 10, 2);
                            }
                            else
                            {
                                DacKsi = "20" + MySubstring(Line[i], 6, 2) + "-" + MySubstring(Line[i], 8, 2) + "-" +
                                    MySubstring(Line[i], 10, 2);
                            }

                            //polecenie dla pozycji 
                            SQL0 = "update #sm set DataWyc = @DataWyc where id > " + LastPartIndex.ToString();
                            // Example: if the first :62F: finds ids 1 to 4, those rows take its
                            // date and LastPartIndex becomes 4. A second :62F: then updates only
                            // ids 5 and above.
                            cmd.CommandText = SQL0;
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@DataWyc", DacKsi);
                            cmd.ExecuteNonQuery();

                            //polecenie sterowania indeksami pozycji 
                            cmd.CommandText = "select isnull(max(id), 0) from #sm";
                            // isnull(max(id), 0) gives 0 for an empty #sm. Without it
                            // ExecuteScalar would return DBNull, which Convert.ToInt32 cannot
                            // convert.
                            LastPartIndex = Convert.ToInt32(cmd.ExecuteScalar());
                        }
                        if (MySubstring(Line[i], 0, 4) == ":64:")
                        {
                            // Info stays set until the next :61:. Every insert attempted before
                            // then is skipped: a pending position, a :86: block or the final
                            // insert.
                            Info = true;
                        }
                    
                        // A while rather than an if. When the line after a position and its
                        // untagged continuation lines is another :61:, the body runs again at
                        // once. It first inserts the previous position, because inPozycja is still
                        // true.
                        while (MySubstring(Line[i], 0, 4) == ":61:") //Pozycja
                        {
                            // inPozycja is still true only when the previous :61: was not followed
                            // by :86:. That position is inserted now, with the description and
                            // counterparty values it still holds.
                            if (inPozycja) //Doszlismy do końca pozycji!...
                            {
                                //tu wstawiamy poprzednią pozycję

                                SQL0 = "set nocount on " +
                                        "set dateformat ymd " +
                                    "insert into #sm (IdSystemu, Kwota,Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy,Dodatkowe) " +
                                 "values (" + idSystemu.ToString() + ",@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta," + CntPozAll.ToString() +
                                                        ",@DataWyc,@NrWyc,@KontoFirmy,@Dodatkowe)";

                                cmd.CommandText =SQL0;
                                cmd.Parameters.Clear();
                                cmd.Parameters.AddWithValue("@Kwota", Kwota);
                                cmd.Parameters.AddWithValue("@Kontrahent", MySubstring(KontoFirmy, 0, 8000));
                                cmd.Parameters.AddWithValue("@Szczegol", MySubstring(Szczegol, 0, 8000));
                                cmd.Parameters.AddWithValue("@Waluta", Wal);
                                cmd.Parameters.AddWithValue("@KontoKontrahenta", KontoKont);
                                cmd.Parameters.AddWithValue("@DataWyc", DacKsi);
                                cmd.Parameters.AddWithValue("@NrWyc", (NrWyc == "" ? "0" : NrWyc));
                                cmd.Parameters.AddWithValue("@KontoFirmy", Konto);
                                cmd.Parameters.AddWithValue("@Dodatkowe", Dodatkowe);
                                // When Info is set, the row is kept out of #sm, but the counters
                                // below still count it.
                                if (!Info)
                                {
                                    if (Kwota != "") cmd.ExecuteNonQuery();
                                }
                                // The counters use the currency held now, which is the one from
                                // the latest opening-balance line.
                                if (Wal == "PLN")
                                    zl++;
                                else
                                    nzl++;
                            }

                            // The booking date comes from the position's own value date:
                            // ':61:230131...' gives '2023-01-31'. This step is skipped once an
                            // opening balance has set czyPierwszyRekord.
                            if (!czyPierwszyRekord)
                            {
                                if (MySubstring(Line[i], 4, 3) != "201")
                                {
                                    DacKsi = "20" + MySubstring(Line[i], 4, 2) + "-" + MySubstring(Line[i], 6, 2) + "-" +
                                        MySubstring(Line[i], 8, 2);
                                }
                                else
                                {
                                    DacKsi = "20" + MySubstring(Line[i], 4, 2) + "-" + MySubstring(Line[i], 6, 2) + "-" +
                                        MySubstring(Line[i], 8, 2);
                                }
                            }
                            // WstDl takes offsets 14 and 15, where the mark sits when an mmdd
                            // entry date follows the value date. An N in that pair is replaced by
                            // the character at offset 14, so 'DN' becomes 'DD' and 'CN' becomes
                            // 'CC'. Those values select the layouts that read the amount from
                            // offset 16.
                            String WstDl = MySubstring(Line[i], 14, 2).Replace("N", MySubstring(Line[i], 14, 1));
                           
                            // The counterparty fields are cleared, and Szczegol defaults to the
                            // next raw line. A position with no :86: is therefore inserted with
                            // that line as its description and empty counterparty values.
                            KontoFirmy = "";
                            KontoKont = "";
                            Szczegol = i + 1 < Line.Length ? Line[i + 1] : "";
                            // Reset for the new position after the pending insert above has used
                            // the old value; only this position's :86: block can set it again.
                            CntPozAll = 0;
                            inPozycja = true;
                            Info = false;
                            // czyWstawic records whether one of the layouts below has already
                            // parsed the amount. Each later layout runs only while it is false, so
                            // the first match wins and the order of the checks decides how a line
                            // is read.
                            Boolean czyWstawic = false;
                            // cBilans is '1' for a debit, which later gets a minus sign, '0' for a
                            // credit, and 'B' while no mark has been recognised.
                            String cBilans = "";

                            //Czy pozycja obciąza rachunek czy jest uznaniem?

                            if (MySubstring(WstDl, 0, 1) == "D") cBilans = "1";
                            else cBilans = "B";

                            // Debit with an entry date: D at offset 14.
                            if (cBilans != "B")
                            {
                                if (MySubstring(WstDl, 1, 1) == "D")
                                {
                                    // The amount starts at offset 16 and has length IndexOf(',',
                                    // 16) - 13, so it ends two characters past the comma c, since
                                    // 16 + (c - 13) - 1 = c + 2. Minus signs and dots are then
                                    // removed.
                                    Kwota = MySubstring(Line[i], 16, Line[i].IndexOf(",", 16) - 13)
                                        .Replace("-", "")
                                        .Replace(".", "");
                                }
                                else
                                {
                                    // Example ':61:2301310131D123,45NTRF': D is at 14 and '1' at
                                    // 15, so the amount starts at 15. The comma is at 18, and the
                                    // length 18 - 12 = 6 gives '123,45'. R, P, F, Y, K and spaces
                                    // are then removed from the slice.
                                    Kwota = MySubstring(Line[i], 15, Line[i].IndexOf(",", 15) - 12)
                                        .Replace("R", "")
                                        .Replace("P","")
                                        .Replace("F", "")
                                        .Replace("Y", "")
                                        .Replace("K", "")
                                        .Replace(" ", "");
                                }
                                czyWstawic = true;
                            }

                            if (czyWstawic == false)
                            {
                                // Credit counterpart of the debit layout above, checked only when
                                // offset 14 held no D.
                                if (MySubstring(WstDl, 0, 1) == "C") cBilans = "0";
                                else cBilans = "B";

                                if (cBilans != "B")
                                {
                                    if (MySubstring(WstDl, 1, 1) == "C")
                                    {
                                        // With 'CC' or 'CN', the amount starts at offset 16 and
                                        // only dots are removed.
                                        Kwota = MySubstring(Line[i], 16, Line[i].IndexOf(",", 16) - 13)
                                            .Replace(".", "");
                                    }
                                    else
                                    {
                                        // The stripped letters differ from the debit case: D is
                                        // removed here instead of Y and K.
                                        Kwota = MySubstring(Line[i], 15, Line[i].IndexOf(",", 15) - 12)
                                            .Replace("R", "")
                                            .Replace("P", "")
                                            .Replace("F", "")
                                            .Replace("D", "")
                                            .Replace(" ", "");
                                    }
                                    czyWstawic = true;
                                }
                            }

                            if (czyWstawic == false)
                            {
                                // Reached when offset 14 is neither D nor C. An N is now replaced
                                // by the character at offset 15, so 'ND' becomes 'DD' and 'NC'
                                // becomes 'CC'. Any other pair stays the same, and the checks
                                // below fail again.
                                WstDl = MySubstring(Line[i], 14, 2).Replace("N", MySubstring(Line[i], 15, 1));

                                if (MySubstring(WstDl, 0, 1) == "D") cBilans = "1";
                                else cBilans = "B";

                                if (cBilans != "B")
                                {
                                    if (MySubstring(WstDl, 1, 1) == "D")
                                        Kwota = MySubstring(Line[i], 16, Line[i].IndexOf(",", 16) - 13);
                                    else
                                    {
                                        // Unlike the first pass, no dots or minus signs are
                                        // removed here; only R is stripped, and only when the
                                        // amount starts at offset 15.
                                        Kwota = MySubstring(Line[i], 15, Line[i].IndexOf(",", 15) - 12);
                                        Kwota = Kwota.Replace("R", "");
                                    }
                                    czyWstawic = true;
                                }
                            }
                        
                            if (czyWstawic == false)
                            {
                                if (MySubstring(WstDl, 0, 1) == "C") cBilans = "0";
                                else cBilans = "B";
                 
                                if (cBilans != "B")
                                {
                                    if (MySubstring(WstDl, 1, 1) == "C")
                                        Kwota = MySubstring(Line[i], 16, Line[i].IndexOf(",", 16) - 13);
                                    else
                                    {
                                        Kwota = MySubstring(Line[i], 15, Line[i].IndexOf(",", 15) - 12);
                                        Kwota = Kwota.Replace("R", "");
                                    }
                                    czyWstawic = true;
                                }
                            }

                            if (czyWstawic == false)
                            {
                                cBilans = "B";

                                // Layouts without an mmdd entry date put the mark at offset 10.
                                // This one needs an N at offset 10 or 11. With 'DN' or 'CN' at 10,
                                // the amount starts at 12 and ends two past the comma, because the
                                // length IndexOf(',', 12) - 9 follows the same arithmetic.
                                String VaL = MySubstring(Line[i], 10, 2);
                                
                                if (VaL.IndexOf("N") >= 0)
                                {
                                    WstDl = MySubstring(Line[i], 10, 2).Replace("N", MySubstring(Line[i], 10, 1));
                                    if (MySubstring(WstDl, 0, 1) == "D") cBilans = "1";
                                    if (MySubstring(WstDl, 0, 1) == "C") cBilans = "0";

                                    if (cBilans != "B")
                                    {
                                        Kwota = MySubstring(Line[i], 12, Line[i].IndexOf(",", 12) - 9);
                                        czyWstawic = true;
                                    }
                                }
                            }

                            if (czyWstawic == false)
                            {
                                cBilans = "B";

                                // Mark alone at offset 10. Example ':61:230131C1000,00NTRF':
                                // offsets 14 and 15 hold '0,', so the earlier checks fail. Offset
                                // 10 is C, and the amount runs from 11 with length 15 - 8 = 7,
                                // giving '1000,00'.
                                WstDl = MySubstring(Line[i], 10, 1);

                                if (MySubstring(WstDl, 0, 1) == "D") cBilans = "1";
                                if (MySubstring(WstDl, 0, 1) == "C") cBilans = "0";

                                if (cBilans != "B")
                                {
                                    Kwota = MySubstring(Line[i], 11, Line[i].IndexOf(",", 12) - 8);
                                    Kwota = Kwota.Replace("R", "");
                                    // When the slice is empty after R is removed, KwotaDoZnaku
                                    // takes the amount from everything after offset 10 instead.
                                    if(Kwota=="") {
                                        
                                        Kwota=KwotaDoZnaku(MySubstring(Line[i],11));

                                    }
                                    Kwota = Kwota.Replace(" ", "");
                                    czyWstawic = true;
                                }
                            }

                            if (czyWstawic == false)
                            {
                                // Last resort, taken whenever nothing above matched. The sign
                                // comes from offset 15: '-' means debit and anything else means
                                // credit. czyWstawic is therefore always true after this block,
                                // and Kwota is always set for the position.
                                cBilans = "B";

                                WstDl = MySubstring(Line[i], 14, 2);
                                if(MySubstring(WstDl,1,1)=="-") 
                                    cBilans = "1"; 
                                else
                                    cBilans="0";
                                // Unlike the other layouts, this one sets DacKsi from the value
                                // date at offsets 4 to 9 even after an opening balance has been
                                // seen.
                                if (MySubstring(Line[i], 4, 3) != "201")
                                {
                                    DacKsi = "20" + MySubstring(Line[i], 4, 2) + "-" + MySubstring(Line[i], 6, 2) + "-" +
                                        MySubstring(Line[i], 8, 2);
                                }
                                else
                                {
                                    DacKsi = "20" + MySubstring(Line[i], 4, 2) + "-" + MySubstring(Line[i], 6, 2) + "-" +
                                        MySubstring(Line[i], 8 ,2);
                                }


                                if (cBilans != "B")
                                {
                                   
                                    // The amount starts at offset 16 and ends two characters past
                                    // the first comma at or after offset 12. Spaces and dots are
                                    // then removed.
                                    Kwota = MySubstring(Line[i], 16, Line[i].IndexOf(",", 12) - 13);
                                    Kwota = Kwota.Replace(" ", "");
                                    Kwota = Kwota.Replace(".", "");
                                    czyWstawic =true;
                                }
                            }

                            // A D or C still at the start of the amount is stripped here and
                            // decides the sign, overriding the cBilans chosen by the layout
                            // checks.
                            if (MySubstring(Kwota, 0, 1) == "D")
                            {
                                Kwota = MySubstring(Kwota, 1);
                                cBilans = "1";
                            }

                            if (MySubstring(Kwota, 0, 1) == "C")
                            {
                                Kwota = MySubstring(Kwota, 1);
                                cBilans = "0";
                            }

                            // KwotaDoZnaku is applied to every amount before the sign is added.
                            Kwota = KwotaDoZnaku(Kwota);

                            // Debits become negative text: '123,45' with cBilans '1' becomes
                            // '-123,45'.
                            if (cBilans == "1") Kwota = "-" + Kwota;

                            Kwota = Kwota.Replace(",", ".");
                            // The decimal comma becomes a dot, and leading zeros are removed:
                            // '0012,50' gives '12.50' and '0,50' gives '.50'. After a minus sign
                            // the minus is the first character, so '-0,50' stays '-0.50'.
                            Kwota = Kwota.TrimStart("0".ToCharArray());
                            // An amount that trims to nothing, such as '000', becomes '0' and sets
                            // Info. The position is then counted but never inserted.
                            if (Kwota == "")
                            {
                                Kwota = "0";
                                Info = true;
                            }

                            // Moves past the :61: line and any following lines that do not start
                            // with ':'. i then lands on the next tag or at the end of the array.
                            i++;
                            while (i < Line.Length && MySubstring(Line[i],0,1) != ":") i++;
                            // A tag other than :61: or :86: is left for the outer loop.
                            if (i == Line.Length || (MySubstring(Line[i], 0, 4) != ":61:" && MySubstring(Line[i], 0, 4) != ":86:"))
                            {
                                // Steps back one line, so the outer for increment brings i to that
                                // tag or to the end. When the tag is :86:, the while simply ends
                                // instead, and the block below runs with i on it.
                                i--;
                                break;
                            }

                        }
                        // Description block of the current position. It is reached either right
                        // after a :61: or on its own. In both cases a row is inserted at the end
                        // of the block with the amount and date held at that point.
                        if (MySubstring(Line[i], 0, 4) == ":86:") //Szczegoly pozycji na wyciagu
                        {
                            inPozycja = false;
                            // A bare ':86:020' line is turned into 'xxxx', so Linia starts from
                            // nothing after the 4-character cut and only the continuation lines
                            // form the description.
                            if (Line[i] == ":86:020") Line[i] = "xxxx";
                            String Linia = MySubstring(Line[i], 4);
                            i++;
                            // Following lines are appended until one starts with ':' once any
                            // ':86:' text is removed. Consecutive :86: lines are therefore merged
                            // into one description, while any other tag ends the block.
                            while (i < Line.Length && MySubstring(Line[i].Replace(":86:", ""), 0, 1) != ":")
                            {
                                Line[i] = Line[i].Replace(":86:", "");
                                // With the flag set, lines 'A' and 'B' give 'A<ENTER>B'; without
                                // it they give 'AB', with no separator.
                                if (czyEnterWSzczegoly)
                                {
                                    Linia = Linia + "<ENTER>" + Line[i];
                                }
                                else
                                {
                                    Linia += Line[i];
                                }

                                i++;
                            }
                            // Quotes are removed from the whole description before any marker
                            // search, so no field taken from it contains ' or ".
                            Linia = Linia.Replace("'", "");
                            Linia = Linia.Replace("\"", "");
                            // Each listed character is replaced by a fixed Polish letter. These
                            // replacements run on Linia only, before every search below.
                            Linia = Linia.Replace("ŕ", "Ó");
                            Linia = Linia.Replace("¡", "Ą");
                            Linia = Linia.Replace("¤", "Ą");
                            Linia = Linia.Replace("¦", "Ś");
                            Linia = Linia.Replace("¨", "Ę");
                            Linia = Linia.Replace("©", "ę");
                            Linia = Linia.Replace("ť", "Ł");
                            Linia = Linia.Replace("\u0088", "ł");
                            Linia = Linia.Replace("\u0098", "ś");
                            Linia = Linia.Replace("ă", "Ń");

                            // Steps back to the last line consumed, so the for increment moves to
                            // the next tag.
                            i--;
                            // Both fields default to the whole description. Each marker found
                            // below overwrites them, so when several markers are present the last
                            // matching check in this sequence decides the value.
                            Szczegol = Linia;
                            KontoFirmy = Linia;
                            String[] dLineq = Linia.Split("?".ToCharArray());
                            // Exactly 12 parts means 11 '?' separators. Part 11 then becomes the
                            // description, and parts 9 and 10 joined by a space become the
                            // counterparty name. When part 8 has at least 32 characters, its last
                            // 32, with spaces removed, become the counterparty account.
                            if (dLineq.Length == 12)
                            {
                                Szczegol = dLineq[11];
                                KontoFirmy = dLineq[9] + " " + dLineq[10];
                                if (dLineq[8].Length >= 32)
                                {
                                    KontoKont = dLineq[8].Substring(dLineq[8].Length - 32).Replace(" ", "");
                                }
                            }
                            // Most checks below need a match past position 0 (iy > 0), so a marker
                            // at the very start of Linia is ignored. /BENM/, /OB/, NADAWCA,
                            // ADRESAT, ~38, >20, >31, /INFO/ and NABYWCA also accept position 0.
                            // Searches use ToUpper, but the Replace calls that strip markers are
                            // case-sensitive.
                            Int32 iy = Linia.ToUpper().IndexOf("TYT.:");

                            DataRow[] rws;

                            // Example 'X TYT.: Faktura 5; TNR: 77' gives 'Faktura 5'. The text
                            // runs from TYT.: up to TNR:, and the marker, semicolons and outer
                            // spaces are removed. Without a later TNR:, it runs to the end of
                            // Linia.
                            if (iy > 0)
                            {
                                Int32 jy = Linia.ToUpper().IndexOf("TNR:");
                                if (jy > iy)
                                {
                                    Szczegol = MySubstring(Linia, iy, jy - iy);
                                }
                                else
                                {
                                    Szczegol = MySubstring(Linia, iy);
                                }
                                Szczegol = Szczegol.Replace("TYT.:", "");
                                Szczegol = Szczegol.Replace(";", "").Trim();

                            }
                            iy = Linia.ToUpper().IndexOf("/REMI/");
                            // Example 'X/REMI/FV 12//Y': the next '//' is found at offset 12, so
                            // the slice '/REMI/FV 12' loses its marker and gives 'FV 12'.
                            if (iy > 0)
                            {
                                Int32 jy = Linia.ToUpper().IndexOf("//", iy);
                                if (jy > iy)
                                {
                                    Szczegol = MySubstring(Linia, iy, jy - iy);
                                }
                                else
                                {
                                    Szczegol = MySubstring(Linia, iy);
                                }
                                Szczegol = Szczegol.Replace("/REMI/", "");
                                Szczegol = Szczegol.Replace("//", "").Trim();

                            }
                            iy = Linia.ToUpper().IndexOf("/PY/");
                            // /PY/ text runs to the following /OB/, which the name checks further
                            // down also use as the start of the counterparty name.
                            if (iy > 0)
                            {
                                Int32 jy = Linia.ToUpper().IndexOf("/OB/", iy);
                                if (jy > iy)
                                {
                                    Szczegol = MySubstring(Linia, iy, jy - iy);
                                }
                                else
                                {
                                    Szczegol = MySubstring(Linia, iy);
                                }
                                Szczegol = Szczegol.Replace("/PY/", "");
                                Szczegol = Szczegol.Replace("/OB/", "").Trim();

                            }

                            iy = Linia.ToUpper().IndexOf("TYTUŁEM.:");
                            // TYTUŁEM.: keeps everything from the marker on, marker included. Any
                            // ^20, ~20, ?26, >20, <20 or +20 block found afterwards overrides it.
                            if (iy > 0) Szczegol = MySubstring(Linia, iy);

                            iy = Linia.ToUpper().IndexOf("^63");
                            // Caret subfields: ^63 sets Dodatkowe to all text after it, and ^20 up
                            // to ^32 becomes the description.
                            if (iy > 0)
                            {
                                Dodatkowe = MySubstring(Linia, iy + 3);
                            }
                            iy = Linia.ToUpper().IndexOf("^20");
                            if (iy > 0)
                            {
                                Int32 jy = Linia.ToUpper().IndexOf("^20");
                                Int32 ky = Linia.ToUpper().IndexOf("^32");
                                if (ky > jy)
                                {
                                    Szczegol = MySubstring(Linia, jy + 3, ky - jy - 3);
                                }
                                else
                                {
                                    Szczegol = MySubstring(Linia, jy + 3);
                                }
                                // Example 'Z^20Faktura 1^21/2023^32ABC': the slice 'Faktura
                                // 1^21/2023' loses its codes and carets, giving 'Faktura 1/2023'.
                                Szczegol = Szczegol.Replace("^20", "");
                                Szczegol = Szczegol.Replace("^21", "");
                                Szczegol = Szczegol.Replace("^22", "");
                                Szczegol = Szczegol.Replace("^23", "");
                                Szczegol = Szczegol.Replace("^24", "");
                                Szczegol = Szczegol.Replace("^25", "");
                                Szczegol = Szczegol.Replace("^", "");
                            }
                            iy = Linia.ToUpper().IndexOf("~63");
                            // The same subfield scheme with ~ as separator.
                            if (iy > 0)
                            {
                                Dodatkowe = MySubstring(Linia, iy + 3);
                            }
                            iy = Linia.ToUpper().IndexOf("~20");
                            if (iy > 0)
                            {
                                Int32 jy = Linia.ToUpper().IndexOf("~20");
                                Int32 ky = Linia.ToUpper().IndexOf("~28");
                                // The end marker is the first of ~28, ~29, ~30, ~31 and ~32 that
                                // exists, taken in that order and not by position. If it lies
                                // before ~20, the text runs to the end.
                                if (ky == -1) ky = Linia.ToUpper().IndexOf("~29");
                                if (ky == -1) ky = Linia.ToUpper().IndexOf("~30");
                                if (ky == -1) ky = Linia.ToUpper().IndexOf("~31");
                                if (ky == -1) ky = Linia.ToUpper().IndexOf("~32");
                                if (ky > jy)
                                {
                                    Szczegol = MySubstring(Linia, jy + 3, ky - jy - 3);
                                }
                                else
                                {
                                    Szczegol = MySubstring(Linia, jy + 3);
                                }
                                Szczegol = Szczegol.Replace("~20", "");
                                Szczegol = Szczegol.Replace("~21", "");
                                Szczegol = Szczegol.Replace("~22", "");
                                Szczegol = Szczegol.Replace("~23", "");
                                Szczegol = Szczegol.Replace("~24", "");
                                Szczegol = Szczegol.Replace("~25", "");
                                Szczegol = Szczegol.Replace("~", "");
                            }
                            iy = Linia.ToUpper().IndexOf("?63");
                            if (iy > 0)
                            {
                                Dodatkowe = MySubstring(Linia, iy + 3);
                            }
                            iy = Linia.ToUpper().IndexOf("?26");
                            // With ? as separator, the description runs from ?26 to ?29. This
                            // overwrites the choice made by the 12-part split above.
                            if (iy > 0)
                            {
                                Int32 jy = Linia.ToUpper().IndexOf("?26");
                                Int32 ky = Linia.ToUpper().IndexOf("?29");
                                if (ky > jy)
                                {
                                    Szczegol = MySubstring(Linia, jy + 3, ky - jy - 3);
                                }
                                else
                                {
                                    Szczegol = MySubstring(Linia, jy + 3);
                                }
                                Szczegol = Szczegol.Replace("?26", "");
                                Szczegol = Szczegol.Replace("?27", "");
                                Szczegol = Szczegol.Replace("?28", "");
                                Szczegol = Szczegol.Replace("?29", "");
                                Szczegol = Szczegol.Replace("?", "");
                            }
                            iy = Linia.ToUpper().IndexOf(">63");
                            if (iy > 0)
                            {
                                Dodatkowe = MySubstring(Linia, iy + 3);
                            }
                            iy = Linia.ToUpper().IndexOf(">20");
                            // With > as separator, the start marker >20 is also accepted at
                            // position 0.
                            if (iy >= 0)
                            {
                                Int32 jy = Linia.ToUpper().IndexOf(">20");
                                Int32 ky = Linia.ToUpper().IndexOf(">30");
                                // The end is >30, or >31 when >30 is missing or sits at position
                                // 0.
                                if (ky < 1) ky = Linia.ToUpper().IndexOf(">31");
                                if (ky > jy)
                                {
                                    Szczegol = MySubstring(Linia, jy + 3, ky - jy - 3);
                                }
                                else
                                {
                                    Szczegol = MySubstring(Linia, jy + 3);
                                }
                                Szczegol = Szczegol.Replace(">20", "");
                                Szczegol = Szczegol.Replace(">21", "");
                                Szczegol = Szczegol.Replace(">22", "");
                                Szczegol = Szczegol.Replace(">23", "");
                                Szczegol = Szczegol.Replace(">24", "");
                                Szczegol = Szczegol.Replace(">25", "");
                                Szczegol = Szczegol.Replace(">", "");
                            }
                            iy = Linia.ToUpper().IndexOf("<63");
                            if (iy > 0)
                            {
                                Dodatkowe = MySubstring(Linia, iy + 3);
                            }
                            iy = Linia.ToUpper().IndexOf("<20");
                            // With < as separator, the description ends at <27 if that lies after
                            // <20, otherwise at <30 if that does, and otherwise at the end of
                            // Linia. <26 is stripped here as well.
                            if (iy > 0)
                            {
                                Int32 jy = Linia.ToUpper().IndexOf("<20");
                                Int32 ky = Linia.ToUpper().IndexOf("<27");
                                if (ky > jy)
                                {
                                    Szczegol = MySubstring(Linia, jy + 3, ky - jy - 3);
                                }
                                else
                                {
                                    ky = Linia.ToUpper().IndexOf("<30");
                                    if (ky > jy)
                                    {
                                        Szczegol = MySubstring(Linia, jy + 3, ky - jy - 3);
                                    }
                                    else
                                    {
                                        Szczegol = MySubstring(Linia, jy + 3);
                                    }
                                }
                                Szczegol = Szczegol.Replace("<20", "");
                                Szczegol = Szczegol.Replace("<21", "");
                                Szczegol = Szczegol.Replace("<22", "");
                                Szczegol = Szczegol.Replace("<23", "");
                                Szczegol = Szczegol.Replace("<24", "");
                                Szczegol = Szczegol.Replace("<25", "");
                                Szczegol = Szczegol.Replace("<26", "");
                                Szczegol = Szczegol.Replace("<", "");
                            }
                            iy = Linia.ToUpper().IndexOf("+63");
                            if (iy > 0)
                            {
                                Dodatkowe = MySubstring(Linia, iy + 3);
                            }
                            iy = Linia.ToUpper().IndexOf("+20");
                            // With + as separator, the description runs from +20 to +30, or to the
                            // end when +30 is missing or earlier.
                            if (iy > 0)
                            {
                                Int32 jy = Linia.ToUpper().IndexOf("+20");
                                Int32 ky = Linia.ToUpper().IndexOf("+30");
                                if (ky == -1) ky = Linia.ToUpper().IndexOf("+30");
                                if (ky > jy)
                                {
                                    Szczegol = MySubstring(Linia, jy + 3, ky - jy - 3);
                                }
                                else
                                {
                                    Szczegol = MySubstring(Linia, jy + 3);
                                }

                                Szczegol = Szczegol.Replace("+20", "");
                                Szczegol = Szczegol.Replace("+21", "");
                                Szczegol = Szczegol.Replace("+22", "");
                                Szczegol = Szczegol.Replace("+23", "");
                                Szczegol = Szczegol.Replace("+24", "");
                                Szczegol = Szczegol.Replace("+25", "");
                                Szczegol = Szczegol.Replace("+", "");
                            }
                            Szczegol = Szczegol.Trim();
                            // Replace makes a single pass, so runs of spaces only shrink: three
                            // spaces become two, and four also become two.
                            Szczegol = Szczegol.Replace("  ", " ");


                            // Counterparty name markers follow, again with later matches
                            // overriding earlier ones. OD: and DLA: take the text up to TYT.:, or
                            // to the end when TYT.: is missing or comes earlier.
                            iy = Linia.ToUpper().IndexOf("OD:");
                            if (iy > 0)
                            {
                                Int32 jy = Linia.ToUpper().IndexOf("TYT.:");
                                if (jy > iy)
                                {
                                    KontoFirmy = MySubstring(Linia, iy, jy - iy);
                                }
                                else
                                {
                                    KontoFirmy = MySubstring(Linia, iy);
                                }
                                KontoFirmy = KontoFirmy.Replace("OD:", "");
                                KontoFirmy = KontoFirmy.Replace(";", "").Trim();

                            }
                            iy = Linia.ToUpper().IndexOf("DLA:");
                            if (iy > 0)
                            {
                                Int32 jy = Linia.ToUpper().IndexOf("TYT.:");
                                if (jy > iy)
                                {
                                    KontoFirmy = MySubstring(Linia, iy, jy - iy);
                                }
                                else
                                {
                                    KontoFirmy = MySubstring(Linia, iy);
                                }
                                KontoFirmy = KontoFirmy.Replace("DLA:", "");
                                KontoFirmy = KontoFirmy.Replace(";", "").Trim();

                            }
                            
                            iy = Linia.ToUpper().IndexOf("/BENM/");
                            // /BENM/ runs up to the next '//', and then every / in the slice is
                            // removed, not only the marker.
                            if (iy > -1)
                            {
                                Int32 jy = Linia.ToUpper().IndexOf("//", iy);
                                if (jy > iy)
                                {
                                    KontoFirmy = MySubstring(Linia, iy, jy - iy);
                                }
                                else
                                {
                                    KontoFirmy = MySubstring(Linia, iy);
                                }
                                KontoFirmy = KontoFirmy.Replace("/BENM/", "");
                                KontoFirmy = KontoFirmy.Replace("/", "").Trim();

                            }
                            iy = Linia.ToUpper().IndexOf("/OB/");
                            // /OB/ runs up to /BO/. The numbered markers /OB1/ to /OB4/ inside the
                            // slice are stripped too.
                            if (iy > -1)
                            {
                                Int32 jy = Linia.ToUpper().IndexOf("/BO/", iy);
                                if (jy > iy)
                                {
                                    KontoFirmy = MySubstring(Linia, iy, jy - iy);
                                }
                                else
                                {
                                    KontoFirmy = MySubstring(Linia, iy);
                                }
                                KontoFirmy = KontoFirmy.Replace("/OB/", "");
                                KontoFirmy = KontoFirmy.Replace("/OB1/", "");
                                KontoFirmy = KontoFirmy.Replace("/OB2/", "");
                                KontoFirmy = KontoFirmy.Replace("/OB3/", "");
                                KontoFirmy = KontoFirmy.Replace("/OB4/", "");
                                KontoFirmy = KontoFirmy.Replace("/BO/", "").Trim();

                            }

                            iy = Linia.ToUpper().IndexOf("NADAWCA");
                            if (iy > -1)
                            {
                                // The name is read from 38 characters past the start of NADAWCA.
                                // Math.Min keeps the IndexOf start inside the string, because a
                                // start index past the length throws.
                                iy = iy + 38;
                                Int32 jy = Linia.ToUpper().IndexOf(" TRE", Math.Min(iy, Linia.Length));
                                if (jy > iy)
                                {
                                    KontoFirmy = MySubstring(Linia, iy, jy - iy);
                                }
                                else
                                {
                                    KontoFirmy = MySubstring(Linia, iy);
                                }
                                // These Replace calls look for the mixed-case words and are
                                // case-sensitive, unlike the upper-case search above.
                                KontoFirmy = KontoFirmy.Replace("Nadawca", "");
                                KontoFirmy = KontoFirmy.Replace(" Tre", "").Trim();
                            }

                            iy = Linia.ToUpper().IndexOf("ADRESAT");
                            if (iy > -1)
                            {
                                // Same 38-character offset and " TRE" end as for NADAWCA; when
                                // both words are present, ADRESAT wins.
                                iy = iy + 38;
                                Int32 jy = Linia.ToUpper().IndexOf(" TRE", Math.Min(iy, Linia.Length));
                                if (jy > iy)
                                {
                                    KontoFirmy = MySubstring(Linia, iy, jy - iy);
                                }
                                else
                                {
                                    KontoFirmy = MySubstring(Linia, iy);
                                }
                                KontoFirmy = KontoFirmy.Replace("Adresat", "");
                                KontoFirmy = KontoFirmy.Replace(" Tre", "").Trim();
                            }

                            iy = Linia.ToUpper().IndexOf("^32");
                            // ^32 starts the name, which is cut at ^38 within the remaining text.
                            // The codes ^33 to ^36 and ^62 and any leftover carets are removed.
                            if (iy > 0)
                            {
                                KontoFirmy = MySubstring(Linia, iy + 3);
                                iy = KontoFirmy.ToUpper().IndexOf("^38");

                                if (iy >= 0)
                                {
                                    KontoFirmy = KontoFirmy.Substring(0, iy);
                                }
                                KontoFirmy = KontoFirmy.Replace("^33", "");
                                KontoFirmy = KontoFirmy.Replace("^34", "");
                                KontoFirmy = KontoFirmy.Replace("^35", "");
                                KontoFirmy = KontoFirmy.Replace("^36", "");
                                KontoFirmy = KontoFirmy.Replace("^62", "");
                                KontoFirmy = KontoFirmy.Replace("^", "");
                            }
                            iy = Linia.ToUpper().IndexOf("~38");
                            // ~38 gives the counterparty account. It ends at ~60, otherwise at
                            // ~62, otherwise at ~63, and otherwise at the end of Linia.
                            if (iy >= 0)
                            {
                                
                                Int32 jy = Linia.ToUpper().IndexOf("~60");

                                if (jy == -1) jy = Linia.ToUpper().IndexOf("~62");
                                if (jy == -1) jy = Linia.ToUpper().IndexOf("~63");

                                if (jy > iy)
                                {
                                    KontoKont = MySubstring(Linia, iy + 3, jy - iy - 3);
                                }
                                else
                                {
                                    KontoKont = MySubstring(Linia, iy + 3);
                                }

                            }
                            iy = Linia.ToUpper().IndexOf("~32");
                            // ~32 starts the name. It ends at ~38, or if that is missing, at the
                            // first of ~37, ~36, ~35 and ~34 found in that order.
                            if (iy > 0)
                            {

                                Int32 jy = Linia.ToUpper().IndexOf("~32");
                                Int32 ky = Linia.ToUpper().IndexOf("~38");
                                if (ky == -1) ky = Linia.ToUpper().IndexOf("~37");
                                if (ky == -1) ky = Linia.ToUpper().IndexOf("~36");
                                if (ky == -1) ky = Linia.ToUpper().IndexOf("~35");
                                if (ky == -1) ky = Linia.ToUpper().IndexOf("~34");


                                if (ky > jy)
                                {
                                    KontoFirmy = MySubstring(Linia, jy + 3, ky - jy - 3);
                                }
                                else
                                {
                                    KontoFirmy = MySubstring(Linia, jy + 3);
                                }
                                KontoFirmy = KontoFirmy.Replace("~33", "");
                                KontoFirmy = KontoFirmy.Replace("~34", "");
                                KontoFirmy = KontoFirmy.Replace("~35", "");
                                KontoFirmy = KontoFirmy.Replace("~36", "");
                                KontoFirmy = KontoFirmy.Replace("~62", "");
                                KontoFirmy = KontoFirmy.Replace("~", "");
                            }
                            iy = Linia.ToUpper().IndexOf("?32");
                            // The ?32 name is cut at the first ?30 in the text that follows it.
                            if (iy > 0)
                            {
                                KontoFirmy = MySubstring(Linia, iy + 3);
                                KontoFirmy = KontoFirmy.Replace("?33", "");
                                iy = KontoFirmy.ToUpper().IndexOf("?30");

                                if (iy >= 0)
                                {
                                    KontoFirmy = KontoFirmy.Substring(0, iy);
                                }
                                KontoFirmy = KontoFirmy.Replace("?32", "");
                                KontoFirmy = KontoFirmy.Replace("?33", "");
                                KontoFirmy = KontoFirmy.Replace("?34", "");
                                KontoFirmy = KontoFirmy.Replace("?", "");
                            }
                            iy = Linia.ToUpper().IndexOf(">32");
                            // >32 starts the name, which is cut at >34. When >31 is present, the
                            // account is the text from >31 to >32. Without >32 past position 0,
                            // the else branch takes the name from >34 to the end.
                            if (iy > 0)
                            {
                                KontoFirmy = MySubstring(Linia, iy + 3);
                                KontoFirmy = KontoFirmy.Replace(">33", "");
                                iy = KontoFirmy.ToUpper().IndexOf(">34");

                                if (iy >= 0)
                                {
                                    KontoFirmy = KontoFirmy.Substring(0, iy);
                                }
                                KontoFirmy = KontoFirmy.Replace(">34", "");
                                KontoFirmy = KontoFirmy.Replace(">35", "");
                                KontoFirmy = KontoFirmy.Replace(">36", "");
                                KontoFirmy = KontoFirmy.Replace(">62", "");
                                KontoFirmy = KontoFirmy.Replace(">", "");

                                iy = Linia.ToUpper().IndexOf(">31");
                                if (iy >= 0)
                                {
                                    Int32 jy = Linia.ToUpper().IndexOf(">32");
                                    if (jy > iy)
                                    {
                                        KontoKont = MySubstring(Linia, iy + 3, jy - iy - 3);
                                    }
                                    else
                                    {
                                        KontoKont = MySubstring(Linia, iy + 3);
                                    }
                                }
                            }
                            else
                            {
                                iy = Linia.ToUpper().IndexOf(">34");
                                if (iy > 0)
                                {

                                    KontoFirmy = MySubstring(Linia, iy + 3);


                                    KontoFirmy = KontoFirmy.Replace(">34", "");
                                    KontoFirmy = KontoFirmy.Replace(">35", "");
                                    KontoFirmy = KontoFirmy.Replace(">36", "");
                                    KontoFirmy = KontoFirmy.Replace(">62", "");
                                    KontoFirmy = KontoFirmy.Replace(">", "");

                                }
                            }
                            iy = Linia.ToUpper().IndexOf("/INFO/");
                            // /INFO/ gives the counterparty account: the text after it up to the
                            // next /. Example 'X/INFO/12345/' gives '12345'.
                            if (iy >= 0)
                            {
                                Int32 jy = Linia.ToUpper().IndexOf("/", iy + 6);
                                if (jy > iy)
                                {
                                    KontoKont = MySubstring(Linia, iy + 6, jy - iy - 6);
                                }
                                else
                                {
                                    KontoKont = MySubstring(Linia, iy + 6);
                                }

                                KontoKont = KontoKont.Replace("/", "");
                            }
                            iy = Linia.ToUpper().IndexOf("ADRESAT");
                            // ADRESAT and NABYWCA set the account to 26 characters starting 8 past
                            // the marker, that is after the 7-letter word and one separator.
                            // NABYWCA wins when both are present.
                            if (iy >= 0)
                            {
                                KontoKont = MySubstring(Linia, iy + 8, 26);
                            }
                            iy = Linia.ToUpper().IndexOf("NABYWCA");
                            if (iy >= 0)
                            {
                                KontoKont = MySubstring(Linia, iy + 8, 26);
                            }

                            iy = Linia.ToUpper().IndexOf("<32");
                            // With < subfields, the name runs from <32 to <38. If <61 appears
                            // later in that slice, the account is read from it and the name is cut
                            // just before it. Otherwise the name is cut at <63, and the account
                            // comes from <38 to <60 or <63 in Linia.
                            if (iy > 0)
                            {
                                KontoFirmy = MySubstring(Linia, iy + 3);
                                iy = KontoFirmy.ToUpper().IndexOf("<38");

                                if (iy >= 0)
                                {
                                    KontoFirmy = KontoFirmy.Substring(0, iy);
                                }

                                KontoFirmy = KontoFirmy.Replace("<33", "");
                                KontoFirmy = KontoFirmy.Replace("<34", "");
                                KontoFirmy = KontoFirmy.Replace("<35", "");
                                KontoFirmy = KontoFirmy.Replace("<36", "");
                                KontoFirmy = KontoFirmy.Replace("<62", "");
                                KontoFirmy = KontoFirmy.Replace("<60", " ");
                                KontoFirmy = KontoFirmy.Replace("<38", " ");
                                iy = KontoFirmy.IndexOf("<61");

                                if (iy > 0)
                                {
                                    Int32 com = 0;
                                    com = KontoFirmy.IndexOf("<63");
                                    if (com == -1)
                                    {
                                        com = 0;
                                    }
                                    else
                                    {
                                        // com widens the 26-character account so that it ends
                                        // right before <63. With <61 at 40 and <63 at 72, com = 72
                                        // - 40 - 29 = 3, and the length 29 covers offsets 43 to
                                        // 71. Without <63 the account is 26 characters.
                                        com = com - iy - 29;
                                    }

                                    KontoKont = MySubstring(KontoFirmy, iy + 3, 26 + com);
                                    // The name keeps only the text before iy - 1, so the character
                                    // just before <61 is dropped as well.
                                    KontoFirmy = MySubstring(KontoFirmy, 0, iy - 1);
                                }
                                else
                                {
                                    iy = KontoFirmy.IndexOf("<63");
                                    if (iy > 0)
                                    {
                                        // Same cut at <63, again dropping the one character before
                                        // it.
                                        KontoFirmy = MySubstring(KontoFirmy, 0, iy - 1);
                                    }

                                    iy = Linia.ToUpper().IndexOf("<38");
                                    if (iy >= 0)
                                    {
                                        Int32 jy = Linia.ToUpper().IndexOf("<60");
                                        if (jy == -1) jy = Linia.ToUpper().IndexOf("<63");
                                        if (jy > iy)
                                        {
                                            KontoKont = MySubstring(Linia, iy + 3, jy - iy - 3);
                                        }
                                        else
                                        {
                                            KontoKont = MySubstring(Linia, iy + 3);
                                        }
                                    }
                                }

                                KontoFirmy = KontoFirmy.Replace("<", "");

                            }
                            // Runs whether or not the <32 block ran, and searches Linia
                            // case-sensitively. A <61 in Linia overrides any account chosen above,
                            // using the same length rule.
                            iy = Linia.IndexOf("<61");

                            if (iy > 0)
                            {
                                Int32 com = 0;
                                com = Linia.IndexOf("<63");
                                if (com == -1)
                                {
                                    com = 0;
                                }
                                else
                                {
                                    com = com - iy - 29;
                                }

                                KontoKont = MySubstring(Linia, iy + 3, 26 + com);
                            }
                            
                            
                            // +30 starts the name, which runs to the end of Linia with the codes
                            // +31 to +34 and every '+' removed.
                            iy = Linia.ToUpper().IndexOf("+30");
                            if (iy == -1) iy = Linia.ToUpper().IndexOf("+30");
                            if (iy > 0)
                            {
                                KontoFirmy = MySubstring(Linia, iy + 3);
                                KontoFirmy = KontoFirmy.Replace("+31", "");
                                KontoFirmy = KontoFirmy.Replace("+32", "");
                                KontoFirmy = KontoFirmy.Replace("+33", "");
                                KontoFirmy = KontoFirmy.Replace("+34", "");
                                KontoFirmy = KontoFirmy.Replace("+", "");
                            }
                            // Trimmed and with double spaces reduced by one pass, the same as the
                            // description.
                            KontoFirmy = KontoFirmy.Trim();
                            KontoFirmy = KontoFirmy.Replace("  ", " ");

                            // Replaces Konto with the Konto column of the first active mapping
                            // whose OdpowiednikTekstowy equals it. Konto keeps the mapped value
                            // afterwards, so later positions look up that value until a new :25:
                            // line resets it.
                            rws = dts1.Tables["Konta"].Select("OdpowiednikTekstowy = '" + Konto + "'");
                            if (rws.Length > 0)
                            {
                                Konto = System.Convert.ToString(rws[0]["Konto"]);
                            }
                            rws = null;

                            CntPozAll = 0;
                            // Example 'Faktura 7 xxx 12 xxx': the first xxx is at 10 and the
                            // second at 17. The text between them, ' 12 ', gives CntPozAll 12, and
                            // Szczegol becomes 'Faktura 7 '. The search is case-insensitive and
                            // needs a match past position 0.
                            if (Szczegol.ToLower().IndexOf("xxx") > 0)
                            {
                                Int32 jy = Szczegol.ToLower().IndexOf("xxx") + 3;
                                Int32 ky = Szczegol.ToLower().IndexOf("xxx", jy);
                                if (ky >= 0)
                                {
                                    String jx = (MySubstring(Szczegol, jy, ky - jy));
                                    // Text between the markers that is not a number, after spaces
                                    // are removed, leaves CntPozAll at 0.
                                    try
                                    {
                                        CntPozAll = Convert.ToInt32(jx.Replace(" ", ""));
                                    }
                                    catch
                                    {
                                        CntPozAll = 0;
                                    }
                                }
                                // The description is cut before the first xxx even when no closing
                                // xxx follows.
                                Szczegol = MySubstring(Szczegol, 0, jy - 3);
                            }

                            // idSystemu and CntPozAll are ints and go into the SQL text directly;
                            // every text value is passed as a parameter.
                            SQL0 = "set nocount on " +
                                    "set dateformat ymd " +
                                "insert into #sm (IdSystemu, Kwota,Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy,Dodatkowe) " +
                             "values (" + idSystemu.ToString() + ",@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta," + CntPozAll.ToString() +
                                                    ",@DataWyc,@NrWyc,@KontoFirmy,@Dodatkowe)";

                            cmd.CommandText = SQL0;
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@Kwota", Kwota);
                            // The @Kontrahent parameter takes the KontoFirmy variable and
                            // @KontoFirmy takes Konto. Description and name are cut to 8000
                            // characters, and an empty statement number is sent as '0'.
                            cmd.Parameters.AddWithValue("@Kontrahent", MySubstring(KontoFirmy, 0, 8000));
                            cmd.Parameters.AddWithValue("@Szczegol", MySubstring(Szczegol, 0, 8000));
                            cmd.Parameters.AddWithValue("@Waluta", Wal);
                            cmd.Parameters.AddWithValue("@KontoKontrahenta", KontoKont);
                            cmd.Parameters.AddWithValue("@DataWyc", DacKsi);
                            cmd.Parameters.AddWithValue("@NrWyc", (NrWyc == "" ? "0" : NrWyc));
                            cmd.Parameters.AddWithValue("@KontoFirmy", Konto);
                            cmd.Parameters.AddWithValue("@Dodatkowe", Dodatkowe);
                            // The row is skipped when Info is set or the amount is empty, but the
                            // currency counters below still count it.
                            if (!Info)
                            {
                                if (Kwota != "") cmd.ExecuteNonQuery();
                            }
                            if (Wal == "PLN")
                                zl++;
                            else
                                nzl++;
                        }
                    }
                    // After the last line, a position that never got a :86: block is still
                    // pending. It is inserted here with the same values and rules as the insert
                    // inside the loop.
                    if (inPozycja) //Doszlismy do końca pozycji!...
                    {

                        //tu wstawiamy ostatnią pozycję

                        SQL0 = "set nocount on " +
                                "set dateformat ymd " +
                            "insert into #sm (IdSystemu, Kwota,Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy,Dodatkowe) " +
                         "values (" + idSystemu.ToString() + ",@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta," + CntPozAll.ToString() +
                                                ",@DataWyc,@NrWyc,@KontoFirmy,@Dodatkowe)";

                        cmd.CommandText = SQL0;
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@Kwota", Kwota);
                        cmd.Parameters.AddWithValue("@Kontrahent", MySubstring(KontoFirmy, 0, 8000));
                        cmd.Parameters.AddWithValue("@Szczegol", MySubstring(Szczegol, 0, 8000));
                        cmd.Parameters.AddWithValue("@Waluta", Wal);
                        cmd.Parameters.AddWithValue("@KontoKontrahenta", KontoKont);
                        cmd.Parameters.AddWithValue("@DataWyc", DacKsi);
                        cmd.Parameters.AddWithValue("@NrWyc", (NrWyc == "" ? "0" : NrWyc));
                        cmd.Parameters.AddWithValue("@KontoFirmy", Konto);
                        cmd.Parameters.AddWithValue("@Dodatkowe", Dodatkowe);
                        if (!Info)
                        {
                            if (Kwota != "") cmd.ExecuteNonQuery();
                        }
                        if (Wal == "PLN")
                            zl++;
                        else
                            nzl++;
                    }
                    // Two progress messages with code 2 go to the caller, first the PLN count and
                    // then the non-PLN count, reusing the same argument array.
                    Object[] arg = new Object[2]{"W pliku znaleziono " + zl.ToString() + " pozycji w PLN", 2};
                    del.Method.Invoke(del.Target, arg);
                    arg[0] = "W pliku znaleziono " + nzl.ToString() + " pozycji w walucie";
                    del.Method.Invoke(del.Target, arg);
                    // The procedure gets the current user's id from DaneUsera and iStatus. It runs
                    // on the same session, so it can see #sm, and it uses the shared timeout
                    // instead of the long one set for creating the table.
                    SQL0 = "exec sp_KONWERTUJ_POZYCJE_WYCIAGOW " + DaneUsera.Id.ToString() + "," + iStatus.ToString();
                    cmd.CommandText = SQL0;
                    cmd.Parameters.Clear();
                    cmd.CommandTimeout = BankOperator._iCmd_TimeOut;
                    cmd.ExecuteNonQuery();
                    // #sm is dropped only on this path; when an exception occurs, this drop is
                    // skipped.
                    SQL0 = "drop table #sm";
                    cmd.CommandText = SQL0;
                    cmd.ExecuteNonQuery();
                    // The reader, adapter and dataset are closed and disposed only on this success
                    // path.
                    tr.Close();
                    adp1.Dispose();
                    dts1.Dispose();

                }
                catch (Exception ex) 
                { 
                    // The exception message is reported with code 1, and the method returns 1.
                    // When the failure happens before the procedure call, the rows already in #sm
                    // are never passed to it.
                    Object[] arg = new Object[2]{"Wystąpił błąd: " + ex.Message + " wczytywanie pliku zostało przerwane!", 1};
                    del.Method.Invoke(del.Target, arg);
                    rt = 1;
                }
                finally
                {
                    // Runs on every path once the connection object exists, so the command and the
                    // connection are released after an error as well.
                    if (cmd != null) cmd.Dispose();
                    cnn.Close();
                    cnn.Dispose();
                }	
                
                return rt;
            }
        }
    }
}
