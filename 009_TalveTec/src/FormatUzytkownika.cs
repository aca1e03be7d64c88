/*
 * Reads a bank statement text file whose layout is set by the rows of tbl_FormatWyciagu for one
 * idSystemu. It splits each line into columns, by a separator or by fixed widths, and normalises
 * the currency, company account, date, amount, counterparty and details fields. Each usable line
 * becomes one row in the temporary table #sm, and sp_KONWERTUJ_POZYCJE_WYCIAGOW then converts the
 * staged rows. #sm is created by the HashSMCreate command on the same connection, so every insert
 * and the procedure must run on that connection before it closes. Progress and errors go to the
 * caller through the delegate, as a message plus 1 for errors or 2 for counts.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace TalveTec
{
    partial class BankOperator
    {
        internal partial class FormatUzytkownika
        {
            /// <summary>
            /// funkcja na podstawie ustawień formatu użytkownika wypełnia tabelę #sm odpowiednimi
            /// wartościami z plików CSV lub TXT
            /// </summary>
            /// <param name="idSystemu">identyfikator formatu pliku w tbl_FormatWyciagu</param>
            /// <returns>0 - poprawnie, 1 - błąd w pliku, 2 - brak pliku lub definicji formatu</returns>
            public int PobierzDaneWyciagu(Delegate del, int iStatus, int idSystemu)
            {

                // Semicolon-separated list of line prefixes. A line starting with any of them is
                // emptied and then dropped.
                string pomijane;
                // separator is the string actually used to split the current line. It is switched
                // to "^", "_" or ";" during the quote pass and fixed-width handling.
                string separator = "|";
                // Holds the configured separator, so separator can be restored after the quote
                // pass has changed it.
                string delSep = "|";
                // Raw text of the current line, kept so the error report can show the line that
                // failed.
                string sWrwp = "";
                string ss = "";
                var iLiniaStart = 0;

                // 1-based column number read from KolumnaPolaryzacji. That column is searched for
                // ss to decide the DodValue of each inserted row.
                int separatorAktualny = -1;
                // The three flags come from bits 1, 2 and 4 of Naglowek on the first format row.
                bool is_naglowek = false;
                bool is_nagl = false;
                bool pstr = false;
                // Tracks whether the character scanner is inside a quoted field during the
                // quote-aware pass.
                bool wCudzyslowie = false;

                int iRetVal = 0;

                int iPozycjeZwyklePLN = 0; //Oddzielam pozycjĂłw w złotĂłwkach od innych, aby podaă uytkownikowi, åne pozycje
                // Counts inserted lines whose currency is not exactly "PLN".
                int iPozycjeZwykleInne = 0;
                // Any line containing ten consecutive semicolons is skipped without being parsed.
                const string sSeparator2 = ";;;;;;;;;;";
                // Counts lines read after the LiniaStart lines, including the header line, so the
                // error message can say which line failed.
                int iRecord = 0;
                string sRec = "";

                // A missing file returns 2 before any database work is done.
                if (!FileOperator.CzySciezkaIstnieje( @sPlik)) return 2;


                // Closed and disposed in the finally block on every path, including the early
                // return of 2.
                SqlConnection cnnDOP = new SqlConnection(WelvaNex.CurrCnnStr);
                // Sprawdza czy istnieje plik o nazwie takiej jak poszukiwaną

                string sComInsert = BankOperator.HashSMCreate();
                // Declared outside the try block so the finally block can dispose it even when
                // setup fails.
                SqlCommand _cdx = null;

                try
                {

                    cnnDOP.Open();
                    //połącz z bazą
                    SqlDataAdapter adapter = new SqlDataAdapter("select * from tbl_MapowanieKont where akt = 1", cnnDOP);
                    //pobierz liĂˇ kont
                    DataSet ds = new DataSet();
                    // Only active account mappings (akt = 1) are loaded. They are used later to
                    // turn the account text from the file into an account value.
                    adapter.Fill(ds, "Konta");
                    //pobierz format uytkownika
                    adapter.SelectCommand.CommandText = "select CzyStalaSzerokosc, Szerokosc,WarunekPolaryzacji, KolumnaPolaryzacji, Pomijane,Lp, NazwaPola, Separator,LiniaStart, Naglowek from tbl_FormatWyciagu where idSystemu = " + idSystemu.ToString() + " order by lp";
                    adapter.Fill(ds, "Format");


                    DataRow[] drTest = ds.Tables["Format"].Select();

                    // Fewer than three format rows count as no usable definition. The user is
                    // told, and 2 is returned after the finally block closes the connection.
                    if (drTest.Length<3)
                    {
                        del.DynamicInvoke("Brak prawidłowej definicji formatu pliku!", 1);
                        return 2;
                    }

                    //Obsåuga poszczegĂłlnych kolumn formatu pliku
                    pomijane = drTest[0]["Pomijane"].ToString();
                    // The literal text "\t - tab" stored as a separator is turned into a real tab
                    // character.
                    separator = drTest[0]["Separator"].ToString().Replace(@"\t - tab", "\t");
                    // Bit 1 consumes a header line, bit 2 turns on quote-aware splitting, and bit
                    // 4 treats amounts as hundredths. For example, Naglowek = 5 skips the header
                    // and divides amounts by 100, with no quote handling.
                    is_naglowek = (Convert.ToInt16(drTest[0]["Naglowek"]) & 1) == 1 ;
                    is_nagl = (Convert.ToInt16(drTest[0]["Naglowek"]) & 2) == 2;
                    pstr = (Convert.ToInt16(drTest[0]["Naglowek"]) & 4) == 4;

                    // If WarunekPolaryzacji is empty or KolumnaPolaryzacji is not positive, every
                    // row gets DodValue 0.
                    ss = drTest[0]["WarunekPolaryzacji"].ToString();
                    separatorAktualny = Convert.ToInt16(drTest[0]["KolumnaPolaryzacji"]);
                    // A NULL LiniaStart means no lines are discarded before the header.
                    iLiniaStart = Convert.ToInt16(drTest[0]["LiniaStart"]==System.DBNull.Value ? (object)0 : drTest[0]["LiniaStart"]);
                    iLiniaStart = Convert.ToInt16(drTest[0]["LiniaStart"] == System.DBNull.Value ? (object)0 : drTest[0]["LiniaStart"]);

                    // CzyStalaSzerokosc = 1 switches to fixed-width columns, cut by the Szerokosc
                    // of each format row.
                    bool cssv = Convert.ToInt16(drTest[0]["CzyStalaSzerokosc"]) == 1;

                    // The same command object is reused for creating #sm, for every row insert and
                    // for the final procedure call.
                    _cdx = new SqlCommand(sComInsert, cnnDOP);

                    // An empty Pomijane splits into a single empty entry, and the prefix check
                    // ignores empty entries.
                    string[] pomij = pomijane.Split(';');
                    // Creates #sm in this connection's session. A temporary table exists only in
                    // that session, so later statements must reuse cnnDOP.
                    _cdx.ExecuteNonQuery();

                    // The file is decoded as Windows-1250.
                    Encoding enc1250 = Encoding.GetEncoding("Windows-1250");
                    TextReader sr = new StreamReader(@sPlik, enc1250);

                    String record = "";
                    string sWaluta = "PLN";
                    string numer = "";
                    string konto = "";
                    string sDodRed = "";
                    string sKontaKntr = "";

                    delSep = separator;

                    // Discards LiniaStart lines. These lines are not counted in iRecord.
                    for (int i = 0; i < iLiniaStart; i++)
                    {
                        sr.ReadLine();
                    }

                    // The header line is read and counted but never parsed.
                    if (is_naglowek)
                    {
                        record = sr.ReadLine();
                        iRecord++;
                    }
                    while ((record = sr.ReadLine()) != null)
                    {
                        sWrwp = record;
                        iRecord++;
                        if (record.Contains(@sSeparator2)) continue;
                        for (int i1 = 0; i1 < pomij.Length; i1++)
                        {
                            // A line starting with a non-empty Pomijane prefix is emptied. An
                            // empty line splits into one column and is dropped by the colms.Length
                            // check below.
                            if (MySubstring(record, 0, pomij[i1].Length) == pomij[i1]) { if (pomij[i1] != "") record = ""; }
                        }


                        // Carets in the data become quotes and apostrophes are removed before
                        // parsing. This frees "^" to serve as the field marker in the quote pass.
                        record = record.Replace("^", "\"");
                        record = record.Replace("'", "");

                        // Rebuilds the line one character at a time. Separators outside quotes
                        // become "^", separators inside quotes stay as text, and quote characters
                        // are dropped. A quote ends the quoted state only when a separator follows
                        // it or it is the last character. Example with ",": a,"1,5",b becomes
                        // a^1,5^b.
                        if (is_nagl)
                        {
                            separator = delSep;
                            wCudzyslowie = false;
                            sRec = "";
                            for (int i1 = 0; i1 < record.Length; i1++)
                            {
                                if (record.Substring(i1, 1) == separator & wCudzyslowie)
                                {
                                    sRec += record.Substring(i1, 1);
                                }
                                else if (record.Substring(i1, 1) == separator && !wCudzyslowie)
                                {
                                    sRec += "^";
                                }
                                else if (record.Substring(i1, 1) == "\"" && !wCudzyslowie)
                                {
                                    wCudzyslowie = true;
                                }
                                else if (record.Substring(i1, 1) == "\"" & wCudzyslowie)
                                {
                                    if (i1 < record.Length - 1)
                                    {
                                        if (record.Substring(i1 + 1, 1) == separator)
                                        {
                                            wCudzyslowie = false;
                                        }
                                    }
                                    else
                                    {
                                        wCudzyslowie = false;
                                    }
                                }
                                else sRec += record.Substring(i1, 1);

                            }
                            separator = "^";
                            record = sRec;

                            // A space separator is swapped for "_" for this line's split and put
                            // back to " " after splitting.
                            if (delSep == " ")
                            {
                                delSep = "_";
                                separator = "_";
                            }

                            // With a comma separator, commas left inside fields are masked so they
                            // survive the split and are restored afterwards. Example: a^1,5^b
                            // becomes a,1!PRZECINEK!5,b, then splits into a, 1,5 and b.
                            if (delSep == "," && separator!="")
                            {
                                record = record.Replace(",", "!PRZECINEK!");
                            }

                            record = record.Replace("^", delSep);
                        }


                        // After the quote pass, splitting uses the configured separator again, or
                        // "_" for a space.
                        separator = delSep;

                        // If the separator itself holds no quote character, any remaining quotes
                        // are removed from the line.
                        if (separator.IndexOf("\"") < 0) record = record.Replace("\"", "");



                        // Inserts ";" after each cumulative width, and the extra aktPoz++ steps
                        // over the inserted character. Widths 3 and 5 on ABCDEFGHIJ give
                        // ABC;DEFGH;IJ, which splits into ABC, DEFGH and IJ. A cut at or beyond
                        // the line end is not inserted.
                        if (cssv)
                        {
                            int aktPoz = 0;
                            separator = ";";
                            foreach(DataRow d in ds.Tables["Format"].Rows)
                            {
                                int szer = Convert.ToInt32(d["Szerokosc"]);
                                aktPoz += szer;
                                if (aktPoz<0) aktPoz = 0;
                                if (aktPoz < record.Length)
                                {
                                    record = record.Insert(aktPoz,separator);                                        
                                }
                                aktPoz++;
                            }
                        }

                        string[] colms = record.Split(new string[] { separator }, StringSplitOptions.None);


                        for (int i1 = 0; i1 < colms.Length; i1++)
                        {
                            colms[i1] = colms[i1].Replace("!PRZECINEK!",",");
                        }

                        // Restores the space separator for the next line after the "_"
                        // substitution used in this split.
                        if (separator == "_")
                        {
                            delSep = " ";
                            separator = " ";
                        }

                        // Lines with at most one column are skipped and not counted in either
                        // total.
                        if (colms.Length <= 1) continue;


                        // X is the 1-based Lp of a field. Each field is read only when
                        // colms.Length >= X, and index X - 1 is used.
                        int X = 0;

                        //sWaluta


                        colms[0] = colms[0].Replace("\"", "");
                        colms[colms.Length - 1] = colms[colms.Length - 1].Replace("\"", "");
                            
                        // Each field is found by NazwaPola, and the first matching row is used.
                        // sWaluta, numer, konto, sDodRed and sKontaKntr are declared outside the
                        // loop, so a field that is not defined or not present keeps the previous
                        // line's value. sWaluta starts as "PLN".
                        drTest = ds.Tables["Format"].Select("NazwaPola = 'Waluta'");
                        if (drTest.Length != 0)
                        {
                            X = Convert.ToInt16(drTest[0]["Lp"]);
                            if (colms.Length >= X) sWaluta = colms[X - 1];
                        }

                        //sNumer
                        drTest = ds.Tables["Format"].Select("NazwaPola = 'Numer wyciągu'");
                        if (drTest.Length != 0)
                        {
                            X = Convert.ToInt16(drTest[0]["Lp"]);
                            if (colms.Length >= X) numer = colms[X - 1].TrimStart();
                        }

                        //sKonto
                        drTest = ds.Tables["Format"].Select("NazwaPola = 'Konto Firmy'");
                        if (drTest.Length != 0)
                        {
                            X = Convert.ToInt16(drTest[0]["Lp"]);
                            if (colms.Length >= X) konto = colms[X - 1];
                        }

                        //sDodRed
                        drTest = ds.Tables["Format"].Select("NazwaPola = 'Dodatkowe'");
                        if (drTest.Length != 0)
                        {
                            X = Convert.ToInt16(drTest[0]["Lp"]);
                            if (colms.Length >= X) sDodRed = colms[X - 1];
                        }

                        //sKontaKntr
                        drTest = ds.Tables["Format"].Select("NazwaPola = 'Konto Kontrahenta'");
                        if (drTest.Length != 0)
                        {
                            X = Convert.ToInt16(drTest[0]["Lp"]);
                            if (colms.Length >= X) sKontaKntr = colms[X - 1];
                        }

                        // The account text from the file is matched against OdpowiednikTekstowy of
                        // the active mappings. On a hit it is replaced by the mapped Konto.
                        // Otherwise the text is kept as it is.
                        DataRow[] drKonta = ds.Tables["Konta"].Select("OdpowiednikTekstowy = '" + konto + "'");
                        if (drKonta.Length != 0)
                        {
                            konto = Convert.ToString(drKonta[0]["Konto"]);
                        }
                        drKonta = null;



                        //datwpł
                        string sDataWyc = "";
                        // The four fixed NazwaPola date formats have their own branches. Any other
                        // name containing "Data wyciągu" is handled by the generic pattern branch
                        // below.
                        drTest = ds.Tables["Format"].Select("NazwaPola like '%Data wyciągu%'");
                        if (drTest.Length != 0)
                        {
                            // Separators are stripped first. An 8-character value is tried as
                            // yyyy-MM-dd, and if that fails it is read as ddMMyyyy. Example:
                            // 31.12.2023 becomes 31122023, then 3112-20-23, which fails on month
                            // 20, so the result is 2023-12-31. Values of any other length are kept
                            // as they are.
                            if (drTest[0]["NazwaPola"].ToString() == "Data wyciągu (rrMMdd)")
                            {
                                X = Convert.ToInt16(drTest[0]["Lp"]);
                                if (colms.Length >= X)
                                {
                                    colms[X - 1] = colms[X - 1].Replace("-", "").Replace(@"\", "").Replace("/", "").Replace(".", "");
                                    if (colms[X - 1].Length == 8 && colms[X - 1] != "")
                                    {
                                        if (colms[X - 1].IndexOf("-") == -1)
                                        {
                                            sDataWyc = colms[X - 1].Substring(0, 4) + "-" + colms[X - 1].Substring(4, 2) + "-" + colms[X - 1].Substring(6, 2);
                                            try
                                            {
                                                Convert.ToDateTime(sDataWyc);
                                            }
                                            catch
                                            {
                                                sDataWyc = colms[X - 1].Substring(4, 4) + "-" + colms[X - 1].Substring(2, 2) + "-" + colms[X - 1].Substring(0, 2);
                                            }
                                        }
                                        else sDataWyc = "20" + colms[X - 1];
                                    }
                                    else sDataWyc = colms[X - 1];
                                    sDataWyc = sDataWyc.Replace(@"\", "-");
                                    sDataWyc = sDataWyc.Replace("/", "-");
                                    if (MySubstring(sDataWyc, 2, 1) == "-") sDataWyc = MySubstring(sDataWyc, 6) + "-" + MySubstring(sDataWyc, 3, 2) + "-" + MySubstring(sDataWyc, 0, 2);
                                }
                            }
                            // The result is built from fixed positions 4, 2 and 0, so a column
                            // shorter than six characters throws. That ends the whole import with
                            // result 1. Example: 311223 becomes 231231.
                            if (drTest[0]["NazwaPola"].ToString() == "Data wyciągu (ddMMrr)")
                            {
                                X = Convert.ToInt16(drTest[0]["Lp"]);
                                if (colms.Length >= X)
                                {
                                    colms[X - 1] = colms[X - 1].Replace("-", "").Replace(@"\", "").Replace("/", "").Replace(".", "").Replace(" ", "");
                                    if (sDataWyc.Length <= 6 && colms[X - 1] != "")
                                    {
                                        sDataWyc = colms[X - 1].Substring(4, 2) + colms[X - 1].Substring(2, 2) + colms[X - 1].Substring(0, 2);
                                    }
                                    sDataWyc = sDataWyc.Replace(@"\", "-");
                                    sDataWyc = sDataWyc.Replace("/", "-");
                                    if (MySubstring(sDataWyc, 2, 1) == "-") sDataWyc = MySubstring(sDataWyc, 6) + "-" + MySubstring(sDataWyc, 3, 2) + "-" + MySubstring(sDataWyc, 0, 2);
                                }
                            }
                            // Keeps positions 2 to 7. Example: 20231231 becomes 231231.
                            if (drTest[0]["NazwaPola"].ToString() == "Data wyciągu (rrrrMMdd)")
                            {
                                X = Convert.ToInt16(drTest[0]["Lp"]);
                                if (colms.Length >= X)
                                {
                                    colms[X - 1] = colms[X - 1].Replace("-", "").Replace(@"\", "").Replace("/", "").Replace(".", "").Replace(" ", "");
                                    if (sDataWyc.Length <= 8 && colms[X - 1] != "")
                                    {
                                        sDataWyc = colms[X - 1].Substring(2, 2) + colms[X - 1].Substring(4, 2) + colms[X - 1].Substring(6, 2);
                                    }
                                    sDataWyc = sDataWyc.Replace(@"\", "-");
                                    sDataWyc = sDataWyc.Replace("/", "-");
                                }
                            }
                            // Takes positions 6, 2 and 0. Example: 31122023 becomes 231231.
                            if (drTest[0]["NazwaPola"].ToString() == "Data wyciągu (ddMMrrrr)")
                            {
                                X = Convert.ToInt16(drTest[0]["Lp"]);
                                if (colms.Length >= X)
                                {
                                    colms[X - 1] = colms[X - 1].Replace("-", "").Replace(@"\", "").Replace("/", "").Replace(".", "").Replace(" ", "");
                                    if (sDataWyc.Length <= 8 && colms[X - 1] != "")
                                    {
                                        sDataWyc = colms[X - 1].Substring(6, 2) + colms[X - 1].Substring(2, 2) + colms[X - 1].Substring(0, 2);
                                        
                                    }
                                    sDataWyc = sDataWyc.Replace(@"\", "-");
                                    sDataWyc = sDataWyc.Replace("/", "-");
                                }
                            }

                            // The text inside the parentheses of NazwaPola becomes the pattern,
                            // with r replaced by y. For example, "(dd.MM.rrrr)" becomes
                            // dd.MM.yyyy. When KonwertujDate returns a value, the date is written
                            // as a short date string. Otherwise the column text without spaces is
                            // kept. Exceptions are swallowed.
                            if (drTest[0]["NazwaPola"].ToString() != "Data wyciągu (rrMMdd)" &&
                                drTest[0]["NazwaPola"].ToString() != "Data wyciągu (ddMMrr)" &&
                                drTest[0]["NazwaPola"].ToString() != "Data wyciągu (rrrrMMdd)" &&
                                drTest[0]["NazwaPola"].ToString() != "Data wyciągu (ddMMrrrr)" &&
                                 drTest[0]["NazwaPola"].ToString().Contains("Data wyciągu"))
                            {
                                try {
                                    string format = drTest[0]["NazwaPola"].ToString();

                                    X = Convert.ToInt16(drTest[0]["Lp"]);
                                    if (colms.Length >= X)
                                    {
                                        format = format.Substring(format.IndexOf("(") + 1, format.IndexOf(")") - format.IndexOf("(") -1);
                                        format = format.Replace("r", "y");
                                        sDataWyc = colms[X - 1].Replace(" ", "");

                                        DateTime? cm   = WelvaNex.KonwertujDate(format, sDataWyc);
                                        if (cm.HasValue) sDataWyc = ((DateTime)cm).ToShortDateString();
                                    }
                                }
                                catch { }
                            }
                        }

                        //kwota
                        string sKwota = "0";
                        // The amount is normalised to a decimal point. For 1.234,56 the dot comes
                        // before the comma, so dots are removed, giving 1234,56. For 1,234.56 the
                        // comma comes first, so commas are removed and the dot becomes a comma. A
                        // lone dot, as in 12.50, becomes a comma. The comma is finally turned back
                        // into a dot.
                        drTest = ds.Tables["Format"].Select("NazwaPola = 'Kwota'");
                        if (drTest.Length != 0)
                        {
                            X = Convert.ToInt16(drTest[0]["Lp"]);
                            if (colms.Length >= X)
                            {
                                sKwota = colms[X - 1];
                                sKwota = sKwota.Replace(" ", "");
                                if (sKwota.IndexOf(".") >= 0 && sKwota.IndexOf(",") < 0)
                                {
                                    sKwota = sKwota.Replace(".", ",");
                                }
                                if (sKwota.IndexOf(".") >= 0 && sKwota.IndexOf(",") >= 0)
                                {
                                    if (sKwota.IndexOf(".") < sKwota.IndexOf(","))
                                    {
                                        sKwota = sKwota.Replace(".", "");
                                    }
                                    else
                                    {
                                        sKwota = sKwota.Replace(",", "");
                                        sKwota = sKwota.Replace(".", ",");
                                    }
                                }



                                // With bit 4 of Naglowek set, the amount is a count of hundredths.
                                // Example: 12345 becomes 123.45, shown with the culture's decimal
                                // sign before the comma-to-dot replace.
                                if (pstr) sKwota = (Convert.ToDouble(sKwota) / 100.0d).ToString("##########.00");

                                sKwota = sKwota.Replace(",", ".");
                            }
                        }
                        sKwota = sKwota.Trim();

                        //kontrah
                        string sKontrahent = "";
                        drTest = ds.Tables["Format"].Select("NazwaPola = 'Kontrahent'");
                        if (drTest.Length != 0)
                        {
                            X = Convert.ToInt16(drTest[0]["Lp"]);
                            if (colms.Length >= X) sKontrahent = colms[X - 1];
                        }
                        sKontrahent = sKontrahent.Trim();

                        drTest = ds.Tables["Format"].Select("NazwaPola = 'Kontrahent1'");
                        if (drTest.Length != 0)
                        {
                            X = Convert.ToInt16(drTest[0]["Lp"]);
                            if (colms.Length >= X) sKontrahent = sKontrahent + " " + colms[X - 1];
                        }
                        sKontrahent = sKontrahent.Trim();

                        drTest = ds.Tables["Format"].Select("NazwaPola = 'Kontrahent2'");
                        if (drTest.Length != 0)
                        {
                            X = Convert.ToInt16(drTest[0]["Lp"]);
                            if (colms.Length >= X) sKontrahent = sKontrahent + " " + colms[X - 1];
                        }
                        
                        sKontrahent = sKontrahent.Trim();

                        drTest = ds.Tables["Format"].Select("NazwaPola = 'Kontrahent3'");
                        if (drTest.Length != 0)
                        {
                            X = Convert.ToInt16(drTest[0]["Lp"]);
                            if (colms.Length >= X) sKontrahent = sKontrahent + " " + colms[X - 1];
                        }

                        // The counterparty is built from Kontrahent and Kontrahent1 to
                        // Kontrahent3, joined with single spaces. It is then cleaned, and the
                        // prefix "Dane adr. rach. przeciwst.: " is removed.
                        sKontrahent = UsunZbedneZnaki(sKontrahent);
                        sKontrahent = sKontrahent.Replace("Dane adr. rach. przeciwst.: ", "");

                        sKontrahent = sKontrahent.Trim();
                        /////////////////////////////////////////////kontrah
                        //szczegół
                        string sSzczegol = "";
                        // The details are built from Szczegóły and Szczegóły1 to Szczegóły3 in the
                        // same way as the counterparty.
                        drTest = ds.Tables["Format"].Select("NazwaPola = 'Szczegóły'");
                        if (drTest.Length != 0)
                        {
                            X = Convert.ToInt16(drTest[0]["Lp"]);
                            if (colms.Length >= X) sSzczegol = colms[X - 1];
                        }
                        sSzczegol = sSzczegol.Trim();

                        drTest = ds.Tables["Format"].Select("NazwaPola = 'Szczegóły1'");
                        if (drTest.Length != 0)
                        {
                            X = Convert.ToInt16(drTest[0]["Lp"]);
                            if (colms.Length >= X) sSzczegol = sSzczegol + " " + colms[X - 1];
                        }
                        
                        sSzczegol = sSzczegol.Trim();

                        drTest = ds.Tables["Format"].Select("NazwaPola = 'Szczegóły2'");
                        if (drTest.Length != 0)
                        {
                            X = Convert.ToInt16(drTest[0]["Lp"]);
                            if (colms.Length >= X) sSzczegol = sSzczegol + " " + colms[X - 1];
                        }
                        
                        sSzczegol = sSzczegol.Trim();

                        drTest = ds.Tables["Format"].Select("NazwaPola = 'Szczegóły3'");
                        if (drTest.Length != 0)
                        {
                            X = Convert.ToInt16(drTest[0]["Lp"]);
                            if (colms.Length >= X) sSzczegol = sSzczegol + " " + colms[X - 1];
                        }
                        
                        sSzczegol = UsunZbedneZnaki(sSzczegol);
                        sSzczegol = sSzczegol.Trim();

                        int iNrWyciagu = 0;

                        // If "xxx" (any case) appears after the first character, the text up to
                        // the next "xxx" becomes the number stored as IdPozycji. Spaces are
                        // removed from it, and non-numeric text gives 0. The details are cut
                        // before the first marker. Example: "Zapłata xxx 12 3xxx reszta" gives 123
                        // and "Zapłata".
                        if (sSzczegol.ToLower().IndexOf("xxx") >0)
                        {
                            int iPos1 = sSzczegol.ToLower().IndexOf("xxx")+3;
                            int iPos2 = sSzczegol.ToLower().IndexOf("xxx", iPos1);
                            if (iPos2 > iPos1)
                            {
                                string sRetrNr = sSzczegol.Substring(iPos1, iPos2 - iPos1);
                                try
                                {
                                    iNrWyciagu = Convert.ToInt32(sRetrNr.Replace(" ", ""));
                                }
                                catch
                                {
                                    iNrWyciagu = 0;
                                }
                                sSzczegol = sSzczegol.Substring(0, iPos1-3);
                            }
                        }

                        // Lines without a company account are staged under the fixed text "Konto
                        // domyślne".
                        if (konto == "") konto = "Konto domyślne";

                        if (sDataWyc == "") sDataWyc = System.DateTime.Now.ToString("YYYY-MM-DD");
                        // A dd/MM/yyyy value is reordered. Example: 31/12/2023 becomes 2023-12-31.
                        if (sDataWyc.Length == 10 && sDataWyc.Substring(2, 1) == "/" && sDataWyc.Substring(5, 1) == "/") sDataWyc = sDataWyc.Substring(6) + "-" + sDataWyc.Substring(3, 2) + "-" + sDataWyc.Substring(0, 2);
                        if (numer == "") numer = "-";

                        // Only digits and dots are kept. Example: -1 234,50 becomes -1234,50, then
                        // -1234.50, and finally 1234.50.
                        sKwota = System.Text.RegularExpressions.Regex.Replace(sKwota, "[^0-9.]", "");

                        // A date that still holds the letters y, m or d in any case was not
                        // resolved, so it is replaced by today's short date with "-" removed.
                        if (sDataWyc.ToLower().Contains("y") || sDataWyc.ToLower().Contains("m") || sDataWyc.ToLower().Contains("d"))
                        {
                            sDataWyc = System.DateTime.Now.ToShortDateString().Replace("-", "");
                        }


                        sKwota = sKwota.Trim();
                        sKontrahent = sKontrahent.Trim();
                        numer = numer.Trim();
                        sSzczegol = sSzczegol.Trim();
                        sWaluta = sWaluta.Trim();
                        konto = konto.Trim();
                        sDodRed = sDodRed.Trim();

                        // DodValue is 1 when column separatorAktualny contains ss, otherwise 0.
                        // Only the integers idSystemu and iNrWyciagu are concatenated into the
                        // SQL, and all text fields go in as parameters.
                        if (separatorAktualny > 0 && ss!="" && separatorAktualny <= colms.Length)
                        { sComInsert = "insert into #sm (DodValue, IdSystemu,Kwota,Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy,Dodatkowe) values (" + (colms[separatorAktualny - 1].IndexOf(ss) >= 0 ? "1" : "0") + "," + idSystemu.ToString() + ",@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta," + iNrWyciagu.ToString() + ",@DataWyc,@NrWyc,@KontoFirmy,@Dodatkowe)"; }
                        else
                        { sComInsert = "insert into #sm (DodValue, IdSystemu,Kwota,Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy,Dodatkowe) values (0," + idSystemu.ToString() + ",@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta," + iNrWyciagu.ToString() + ",@DataWyc,@NrWyc,@KontoFirmy,@Dodatkowe)"; }

                        _cdx.CommandText = sComInsert;
                        // Parameters must be cleared because the same command is reused for every
                        // line.
                        _cdx.Parameters.Clear();
                        _cdx.Parameters.AddWithValue("@Kwota", sKwota);
                        // The counterparty and details are limited to 200 characters.
                        _cdx.Parameters.AddWithValue("@Kontrahent", MySubstring(sKontrahent, 0, 200));
                        _cdx.Parameters.AddWithValue("@Szczegol", MySubstring(sSzczegol, 0, 200));
                        _cdx.Parameters.AddWithValue("@Waluta", sWaluta);
                        _cdx.Parameters.AddWithValue("@KontoKontrahenta", sKontaKntr);
                        _cdx.Parameters.AddWithValue("@DataWyc", sDataWyc.Replace(" ", ""));
                        _cdx.Parameters.AddWithValue("@NrWyc", numer == "" ? "0" : numer);
                        _cdx.Parameters.AddWithValue("@KontoFirmy", konto);
                        _cdx.Parameters.AddWithValue("@Dodatkowe", sDodRed);
                        _cdx.ExecuteNonQuery();

                        // The comparison is with the trimmed currency text, so only an exact "PLN"
                        // counts as a PLN line.
                        if (sWaluta == "PLN") iPozycjeZwyklePLN++; else iPozycjeZwykleInne++;
                    }

                    // The totals are reported only after the whole file has been read, both at
                    // level 2.
                    del.DynamicInvoke("W pliku znaleziono " + iPozycjeZwyklePLN + " pozycji w PLN", 2);
                    del.DynamicInvoke("W pliku znaleziono " + iPozycjeZwykleInne + " pozycji w walucie", 2);


                    // The procedure runs in the same session, so it can read #sm. It receives the
                    // current user's Id and iStatus.
                    sComInsert = "exec sp_KONWERTUJ_POZYCJE_WYCIAGOW " + DaneUsera.Id.ToString() + "," + iStatus;

                    _cdx.CommandText = sComInsert;
                    _cdx.Parameters.Clear();
                    // The longer timeout is set only for the procedure call, after all inserts are
                    // done.
                    _cdx.CommandTimeout = _iCmd_TimeOut;
                    _cdx.ExecuteNonQuery();


                    sr.Close();

                    adapter.Dispose();
                    ds.Dispose();
                }
                catch (Exception ex)
                { 
                    // Any exception shows a message box, then reports the line number and raw line
                    // at level 1 and sets the result to 1. Rows already inserted are not removed
                    // here.
                    MessageBox.Show("Wystąpił błąd w pliku " + ex.Message + "\n" + ex.StackTrace.ToString(), "Błąd pliku wyciągu:"); 
                    del.DynamicInvoke("Linia pliku " + iRecord.ToString() + "\n" + sWrwp, 1);
                    iRetVal = 1;
                }
                finally
                {
                    iRecord = 0;
                    if (_cdx != null) _cdx.Dispose();

                    // Runs on every path. It ends the session that holds #sm.
                    cnnDOP.Close();
                    cnnDOP.Dispose();
                }

                return iRetVal;
            }


            /// <summary>
            /// Stores the directory, currency and package id in fields. ZnajdzPlik reads sKatalog.
            /// </summary>
            public FormatUzytkownika(String Katalog, String Waluta, Int64 IdPaczki)
            {
                sKatalog = Katalog;
                sWaluta = Waluta;
                lIdPaczki = IdPaczki;
            }


            /// <summary>
            /// Fujnkcja tworzy nazw lub zwraca wolny plik
            /// </summary>
            /// <returns>scieĹĽka do pliku</returns>
            public String ZnajdzPlik(String sWaluta)
            {
                // The parameter sWaluta hides the field of the same name within this method.
                string sRet = "";
                // The name is sFileName followed by today's date in yyyy_MM_dd_ form.
                string sFileTemp = sFileName + System.DateTime.Now.ToString("yyyy_MM_dd_");
                // Both branches make the same call, so the currency does not change the result.
                // The directory prefix and "txt" go to FindFirstFreeFile, and its result is
                // returned.
                if (sWaluta == "PLN") { sRet = FileOperator.FindFirstFreeFile(@sKatalog + "\\" + sFileTemp, "txt"); }
                else { sRet = FileOperator.FindFirstFreeFile(@sKatalog + "\\" + sFileTemp, "txt"); }
                return sRet;
            }
        }
    }
}
