/*
 * Exchanges tab-separated files with the bank. PobierzDaneWyciagu loads a statement file into the
 * database, and the two DajDanePliku methods write transfer files for a payment batch. The import
 * opens its own connection and runs the SQL from BankOperator.HashSMCreate. It then inserts one
 * #sm row per line, calls sp_KONWERTUJ_POZYCJE_WYCIAGOW and drops #sm, all on that connection,
 * because #sm is a session-local temporary table. The exports run the batch query that
 * BankOperator.UstawZapytanieDa sets for lIdPaczki on the caller's connection. They write one
 * CRLF-ended line per row and differ in currency and in the codes that end each line.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using TalveTec.Properties;
using System.Data.SqlClient;
using System.Data;
using System.Diagnostics;

namespace TalveTec
{
    partial class BankOperator
    {
    internal class SocieteGeneral
        {
            const string sFileName = "VL";
            const string sFileExtPLN = "imp";
            const string sFileExtWAL = "imp";

            private string sKatalog = "";
            private string sWaluta = "";
            private string sPlik = "";
            private Int64 lIdPaczki = 0;

            /// <summary>
            /// Export constructor: ZnajdzPlik uses the directory, and the DajDanePliku methods use
            /// the batch id.
            /// </summary>
            public SocieteGeneral(string Katalog, string Waluta, Int64 IdPaczki)
            {
                sKatalog = Katalog;
                sWaluta = Waluta;
                lIdPaczki = IdPaczki;
            }

            /// <summary>
            /// Import constructor: it sets only the statement path that PobierzDaneWyciagu reads.
            /// </summary>
            public SocieteGeneral(string splik)
            {
                sPlik = splik;
            }

            /// <summary>
            /// Returns 2 when the path does not exist, 1 when any step throws, and 0 after
            /// conversion. No line is skipped as a header; every line is split on tabs and read by
            /// position. A line with fewer than 22 fields, an empty one included, throws
            /// IndexOutOfRangeException and stops the import through the catch.
            /// </summary>
            public Int32 PobierzDaneWyciagu(Delegate del, Int32 iStatus, Int32 idSystemu)
            {
                Int32 rt = 0;
                int il_pln = 0;
                int il_wal = 0;

                if(!FileOperator.CzySciezkaIstnieje(sPlik))
                {
                    return 2;
                }

                SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);
                string s = BankOperator.HashSMCreate();
                SqlCommand sqlC = null;
                try
                {
                    cnn.Open();

                    // Active account mappings are loaded once and searched in memory for each
                    // line.
                    SqlDataAdapter da_k = new SqlDataAdapter("select * from tbl_MapowanieKont where akt = 1", cnn);
                    DataSet ds_k = new DataSet();
                    da_k.Fill(ds_k, "Konta");

                    sqlC = new SqlCommand(s, cnn);
                    sqlC.ExecuteNonQuery();

                    Int32 index = 0;
                    TextReader txt = new StreamReader(sPlik, Encoding.Default);
                    string s1;
                    string waluta = "PLN";
                    string reker = "";
                    string konto_firmy = "";
                    while ((s1 = txt.ReadLine()) != null)
                    {
                        // Carets, quotes and apostrophes are stripped before splitting, which also
                        // keeps the Select filter below well-formed.
                        s1 = s1.Replace("^", "\"");
                        s1 = s1.Replace("'", "");
                        s1 = s1.Replace("\"", "");
                        string[] tab = s1.Split('\t');

                        // Fields read are: 0 company account, 2 date, 3 statement number, 6
                        // currency, 15 amount, 18 payee account, 20 payee and 21 title.
                        waluta = tab[6];
                        reker = tab[3];
                        konto_firmy = tab[0];

                        DataRow[] foundRows;
                        foundRows = ds_k.Tables["Konta"].Select("OdpowiednikTekstowy = '" + konto_firmy + "'");
                        if (foundRows.Length>0)
                        {
                            konto_firmy = Convert.ToString(foundRows[0]["Konto"]);
                        }
                        foundRows = null;

                        // The day (characters 0-1), month (3-4) and year (6-9) are reordered to
                        // yyyy-MM-dd, so any single-character separator works. A shorter field
                        // makes Substring throw.
                        string dataobr = tab[2].Substring(6, 4) + "-" + tab[2].Substring(3, 2) + "-" + tab[2].Substring(0, 2);
                        // The amount keeps its sign and digits as given; only a decimal comma
                        // becomes a dot, so "-1234,50" is passed as "-1234.50".
                        string kwota = tab[15].Replace(",", ".");

                        string tyt = UsunZbedneZnaki(tab[21]);
                        string kontr = UsunZbedneZnaki(tab[20]);
                        string konto_kontrahenta = UsunZbedneZnaki(tab[18]);

                        // A marker is found only after the first character of the title. "Zaplata
                        // xxx7xxx" gives IdPozycji 7, and the title is cut to "Zaplata ". Titles
                        // here are not trimmed first.
                        index = 0;
                        if (tyt.ToLower().IndexOf("xxx") > 0)
                        {
                            int i1 = tyt.ToLower().IndexOf("xxx") + 3;
                            int i2 = tyt.ToLower().IndexOf("xxx", i1);
                            if (i2 >= 0)
                            {
                                string s3 = MySubstring(tyt, i1, i2 - i1);

                                try
                                {
                                    index = Convert.ToInt32(s3.Replace(" ", ""));
                                }
                                catch
                                {
                                    index = 0;
                                }
                            }

                            tyt = tyt.Substring(0, i1 - 3);
                        }

                        // Values go in as parameters, so text from the file is not part of the SQL
                        // string.
                        s = "insert into #sm (IdSystemu,Kwota,Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy) values (@IdSystemu,@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta,@IdPozycji,@DataWyc,@NrWyc,@KontoFirmy)";
                        sqlC.CommandText = s;
                        sqlC.Parameters.Clear();
                        sqlC.Parameters.AddWithValue("@IdSystemu", idSystemu);
                        sqlC.Parameters.AddWithValue("@Kwota", kwota);
                        sqlC.Parameters.AddWithValue("@Kontrahent", MySubstring(kontr, 0, 200));
                        sqlC.Parameters.AddWithValue("@Szczegol", MySubstring(tyt, 0, 200));
                        sqlC.Parameters.AddWithValue("@Waluta", waluta);
                        sqlC.Parameters.AddWithValue("@KontoKontrahenta", konto_kontrahenta);
                        sqlC.Parameters.AddWithValue("@IdPozycji", index);
                        sqlC.Parameters.AddWithValue("@DataWyc", dataobr);
                        // An empty statement number field is stored as "0".
                        sqlC.Parameters.AddWithValue("@NrWyc", reker == "" ? "0" : reker);
                        sqlC.Parameters.AddWithValue("@KontoFirmy", konto_firmy);
                        sqlC.ExecuteNonQuery();
                        // Only an exact "PLN" counts toward the PLN total; anything else is
                        // reported as foreign currency.
                        if (waluta == "PLN") il_pln++;
                        else il_wal++;
                    }
                    sqlC.Parameters.Clear();
                    del.Method.Invoke(del.Target, new object[] { "W pliku znaleziono " + il_pln.ToString() + " pozycji w PLN", 2 });
                    del.Method.Invoke(del.Target, new object[] { "W pliku znaleziono " + il_wal.ToString() + " pozycji w walucie", 2 });

                    // Conversion runs with the current user's id, iStatus and the _iCmd_TimeOut
                    // timeout.
                    s = "exec sp_KONWERTUJ_POZYCJE_WYCIAGOW " + DaneUsera.Id.ToString() + "," + iStatus.ToString();
                    sqlC.CommandText = s;
                    sqlC.CommandTimeout = _iCmd_TimeOut;
                    sqlC.ExecuteNonQuery();

                    s = "drop table #sm";
                    sqlC.CommandText = s;
                    sqlC.ExecuteNonQuery();

                    txt.Close();
                    da_k.Dispose();
                    ds_k.Dispose();

                }
                catch (Exception e)
                {
                    del.Method.Invoke(del.Target, new object[] { "Wystąpił błąd: " + e.Message + " wczytywanie pliku zostało przerwane!", 1 });
                    // Frame 0 of the exception's stack trace points at the throwing method.
                    // Without debug symbols, GetFileLineNumber returns 0.
                    del.Method.Invoke(del.Target, new object[] { "W linii" + new StackTrace(e, true).GetFrame(0).GetFileLineNumber().ToString(), 1 });

                    rt = 1;
                }
                finally
                {
                    sqlC?.Dispose();
                    cnn.Close();
                    cnn.Dispose();
                }

                return rt;
            }

            /// <summary>
            /// The base name is VL followed by today's date as yyyy_MM_dd_ inside sKatalog. It goes
            /// with the imp extension to FileOperator.FindFirstFreeFile, whose result is returned.
            /// </summary>
            public string ZnajdzPlik(string sWaluta)
            {
                string s = "";
                string ss = "";

                ss = sFileName + DateTime.Now.ToString("yyyy_MM_dd_");

                if (sWaluta == "PLN")
                    s = FileOperator.FindFirstFreeFile(sKatalog + "\\" + ss, sFileExtPLN);
                else
                    s = FileOperator.FindFirstFreeFile(sKatalog + "\\" + ss, sFileExtPLN);
                return s;
            }

            /// <summary>
            /// Each row gives one tab-separated line. The fields are PLN, the amount, the payer
            /// account's eight characters after its first two and the full account, and PLN again.
            /// Then come Firma1 to Firma4 and an empty field, Kontrahent1 to Kontrahent4, the
            /// payee's short and full account, and the payee bank with three empty fields. Last
            /// come Szczegol1 to Szczegol4, /D/ with a date, nine trailing tabs and CRLF. No field
            /// is cut to 35 characters, and the final CRLF is kept.
            /// </summary>
            public string[] DajDanePlikuPLN(ref SqlConnection cnn)
            {
                string sOut = "";
                string tab = "\t";
                SqlDataAdapter _sda = new SqlDataAdapter();
                BankOperator.UstawZapytanieDa(ref _sda, lIdPaczki);
                _sda.SelectCommand.Connection = cnn;
                DataSet ds = new DataSet();
                _sda.Fill(ds);
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    sOut = sOut + "PLN" + tab;
                    // The format uses the current culture's separator, so a comma becomes a dot;
                    // 1234.5 gives "1234.50".
                    sOut = sOut + Convert.ToDouble(row["Kwota"]).ToString("########0.00").Replace(",", ".") + tab;
                    sOut = sOut + MySubstring(Convert.ToString(row["KontoFirma"]), 2, 8) + tab;
                    sOut = sOut + Convert.ToString(row["KontoFirma"]) + tab + "PLN" + tab;
                    sOut = sOut + Convert.ToString(row["Firma1"]) + tab;
                    sOut = sOut + Convert.ToString(row["Firma2"]) + tab;
                    sOut = sOut + Convert.ToString(row["Firma3"]) + tab;
                    sOut = sOut + Convert.ToString(row["Firma4"]) + tab + tab;
                    sOut = sOut + Convert.ToString(row["Kontrahent1"]) + tab;
                    sOut = sOut + Convert.ToString(row["Kontrahent2"]) + tab;
                    sOut = sOut + Convert.ToString(row["Kontrahent3"]) + tab;
                    sOut = sOut + Convert.ToString(row["Kontrahent4"]) + tab;
                    // A payee account over 10 characters gives characters 2 to 9 (zero-based) as
                    // the short account; shorter ones are written whole.
                    if (Convert.ToString(row["KontoKontrahent"]).Length > 10)
                        sOut = sOut + Convert.ToString(row["KontoKontrahent"]).Substring(2, 8) + tab;
                    else
                        sOut = sOut + Convert.ToString(row["KontoKontrahent"]) + tab;
                    sOut = sOut + Convert.ToString(row["KontoKontrahent"]) + tab;
                    sOut = sOut + Convert.ToString(row["BankKontrahent"]) + tab + tab + tab + tab; //BankKontrahent
                    sOut = sOut + Convert.ToString(row["Szczegol1"]) + tab;
                    sOut = sOut + Convert.ToString(row["Szczegol2"]) + tab;
                    sOut = sOut + Convert.ToString(row["Szczegol3"]) + tab;
                    sOut = sOut + Convert.ToString(row["Szczegol4"]) + tab + "/D/";
                    // The date after /D/ is the current day in yyyyMMdd form, not the row's
                    // Termin.
                    sOut = sOut + DateTime.Now.ToString("yyyy-MM-dd").Replace("-", "") + tab + tab + tab + tab + tab + tab + tab + tab + tab + "\r\n";
                }
                ds.Dispose();
                _sda.Dispose();
                return new string[] { sOut };
            }

            /// <summary>
            /// Same field order as DajDanePlikuPLN, with the row's Waluta in place of both PLN
            /// fields. After the date come three empty fields, then the fixed codes 0389, 0101,
            /// 0100 and 00007600 and three zeros.
            /// </summary>
            public string[] DajDanePlikuWAL(ref SqlConnection cnn)
            {
                string sOut = "";
                string tab = "\t";
                SqlDataAdapter _sda = new SqlDataAdapter();
                BankOperator.UstawZapytanieDa(ref _sda, lIdPaczki);
                _sda.SelectCommand.Connection = cnn;
                DataSet ds = new DataSet();
                _sda.Fill(ds);
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    sOut = sOut + Convert.ToString(row["Waluta"]) + tab;
                    sOut = sOut + Convert.ToDouble(row["Kwota"]).ToString("########0.00").Replace(",", ".") + tab;
                    sOut = sOut + MySubstring(Convert.ToString(row["KontoFirma"]), 2, 8) + tab;
                    sOut = sOut + Convert.ToString(row["KontoFirma"]) + tab + Convert.ToString(row["Waluta"]) + tab;
                    sOut = sOut + Convert.ToString(row["Firma1"]) + tab;
                    sOut = sOut + Convert.ToString(row["Firma2"]) + tab;
                    sOut = sOut + Convert.ToString(row["Firma3"]) + tab;
                    sOut = sOut + Convert.ToString(row["Firma4"]) + tab + tab;
                    sOut = sOut + Convert.ToString(row["Kontrahent1"]) + tab;
                    sOut = sOut + Convert.ToString(row["Kontrahent2"]) + tab;
                    sOut = sOut + Convert.ToString(row["Kontrahent3"]) + tab;
                    sOut = sOut + Convert.ToString(row["Kontrahent4"]) + tab;
                    // A payee account shorter than 10 characters is written whole.
                    if (Convert.ToString(row["KontoKontrahent"]).Length >= 10)
                        sOut = sOut + Convert.ToString(row["KontoKontrahent"]).Substring(2, 8) + tab;
                    else
                        sOut = sOut + Convert.ToString(row["KontoKontrahent"]) + tab;
                    sOut = sOut + Convert.ToString(row["KontoKontrahent"]) + tab;
                    sOut = sOut + Convert.ToString(row["BankKontrahent"]) + tab + tab + tab + tab; //BankKontrahent
                    sOut = sOut + Convert.ToString(row["Szczegol1"]) + tab;
                    sOut = sOut + Convert.ToString(row["Szczegol2"]) + tab;
                    sOut = sOut + Convert.ToString(row["Szczegol3"]) + tab;
                    sOut = sOut + Convert.ToString(row["Szczegol4"]) + tab + "/D/";
                    sOut = sOut + DateTime.Now.ToString("yyyy-MM-dd").Replace("-", "") + tab + tab + tab + tab + "0389" + tab + "0101" + tab + "0100" + tab + "00007600" + tab + "0" + tab + "0" + tab + "0\r\n";
                }
                ds.Dispose();
                _sda.Dispose();
                return new string[] { sOut };
            }
                                                        
        }
    }
}
