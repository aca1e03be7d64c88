/*
 * Reads a fixed-width bank statement file into the database and writes outgoing transfer lines for
 * a payment batch. PobierzDaneWyciagu, used after the one-argument constructor, opens its own
 * connection and runs the SQL from BankOperator.HashSMCreate. It then inserts one #sm row per
 * record, calls sp_KONWERTUJ_POZYCJE_WYCIAGOW and drops #sm. All of this runs on one connection,
 * because a # table in SQL Server belongs to a single session. DajDanePlikuPLN, used after the
 * three-argument constructor, reads the batch chosen by lIdPaczki on the caller's connection and
 * returns the file text as one string.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TalveTec.Properties;
using System.Data;
using System.Data.SqlClient;

namespace TalveTec
{
    partial class BankOperator
    {
        internal partial class Credit
        {
            const string sFileName = "VL";
            const string sFileExtPLN = "eib";
            const string sFileExtWAL = "eib";

            private string sKatalog = "";
            private string sWaluta = "";
            private string sPlik = "";
            private Int64 lIdPaczki = 0;


            /// <summary>
            /// Export constructor: ZnajdzPlik uses the directory, and DajDanePlikuPLN uses the
            /// batch id.
            /// </summary>
            public Credit(string Katalog, string Waluta, Int64 IdPaczki)
            {
                sKatalog = Katalog;
                sWaluta = Waluta;
                lIdPaczki = IdPaczki;
            }

            /// <summary>
            /// Import constructor: it sets only the statement path, which is the one field
            /// PobierzDaneWyciagu reads.
            /// </summary>
            public Credit(string splik)
            {
                sPlik = splik;
            }

            /// <summary>
            /// Returns 2 when the path does not exist, 1 when any step throws, and 0 after
            /// conversion. On an error, the message goes to del with 1 and the remaining steps are
            /// skipped. del is called through reflection with a string and an int, so its target
            /// must accept both. The two record counts are reported with 2.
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

                    // Active mappings (akt = 1) are loaded once, so each record's company account
                    // text can be looked up in memory rather than by a query per line.
                    SqlDataAdapter da_k = new SqlDataAdapter("select * from tbl_MapowanieKont where akt = 1", cnn);
                    DataSet ds_k = new DataSet();
                    da_k.Fill(ds_k, "Konta");

                    // One command object serves every statement below; only its text and
                    // parameters change.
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
                        // Lines of 80 characters or fewer are not records. If such a line has at
                        // least 47 characters, its characters 43 to 46 go into reker. That value
                        // is sent as @NrWyc with every following record until the next such line.
                        if (s1.Length <= 80)
                        {
                            if (s1.Length >= 47)
                                reker = s1.Substring(43, 4);
                            continue;
                        }
                        // Carets become double quotes, and then all double quotes and apostrophes
                        // are removed. This also keeps the filter string in the Select below
                        // well-formed.
                        s1 = s1.Replace("^", "\"");
                        s1 = s1.Replace("'", "");
                        s1 = s1.Replace("\"", "");

                        string[] tab = new string[20];

                        // Field positions are: account 0-39, date 40-47, amount 147-165, currency
                        // 167-169 (or 144-146), title 362-561, payee account 572-611 and payee
                        // 612-811. A record shorter than 812 characters makes Substring throw,
                        // which ends the whole import through the catch.
                        tab[0] = s1.Substring(0, 40);//konto
                        
                        tab[1] = s1.Substring(40, 8);
                        tab[2] = s1.Substring(78, 40);
                        tab[4] = s1.Substring(147, 19);
                        tab[5] = s1.Substring(167, 3);
                        if (tab[5].Trim() == "")
                        {
                            tab[5] = s1.Substring(144, 3);
                        }
                        tab[7] = s1.Substring(362, 200);
                        if (tab[7].Trim() == "")
                            tab[7] = "Brak informacji";
                       
                        tab[8] = s1.Substring(572, 40);
                        tab[9] = s1.Substring(612, 200);

                        waluta = tab[5];

                        konto_firmy = tab[0].Trim();

                        DataRow[] foundRows;
                        // The first active mapping whose OdpowiednikTekstowy equals the trimmed
                        // account text replaces it with its Konto. With no match, the text is
                        // stored as read.
                        foundRows = ds_k.Tables["Konta"].Select("OdpowiednikTekstowy = '" + konto_firmy + "'");
                        if (foundRows.Length > 0)
                        {
                            konto_firmy = Convert.ToString(foundRows[0]["Konto"]);
                        }
                        foundRows = null;

                        // yyyyMMdd characters become yyyy-MM-dd for @DataWyc.
                        string dataobr = tab[1].Substring(0, 4) + "-" + tab[1].Substring(4, 2) + "-" + tab[1].Substring(6, 2);
                        string kwota = tab[4];
                        // A D anywhere after the first of the 19 characters makes the amount
                        // negative, and only the first 18 characters are parsed. For example,
                        // "000000000000012345D" becomes "-000000000000012345", Convert.ToInt64
                        // gives -12345, and dividing by 100 gives -123.45.
                        if (tab[4].IndexOf("D") > 0)
                        {
                            kwota = "-" + kwota.Substring(0, 18);
                        }
                        else
                        {
                            kwota = kwota.Substring(0, 18);
                        }
                        // Convert.ToString writes the double with the current culture's separator,
                        // so any comma is swapped for a dot and "-123.45" is passed.
                        kwota = Convert.ToString(Convert.ToInt64(kwota) / 100d);
                        kwota = kwota.Replace(",", ".");

                        string tyt = UsunZbedneZnaki(tab[7]);
                        tyt = tyt.Trim();
                        string kontr = UsunZbedneZnaki(tab[9]);
                        kontr = kontr.Trim();
                        string konto_kontrahenta = tab[8].Trim();

                        // index is reset for each record, so a title without a valid marker gets
                        // IdPozycji 0.
                        index = 0;
                        // The marker is searched case-insensitively and only after the first
                        // character. For "Zaplata FV xxx42xxx", xxx starts at 11, i1 is 14 and the
                        // next xxx is at 16, so "42" is parsed and the title is cut to "Zaplata FV
                        // ". With no closing xxx, the index stays 0 but the title is still cut.
                        if (tyt.ToLower().IndexOf("xxx") > 0)
                        {
                            int i1 = tyt.ToLower().IndexOf("xxx") + 3;
                            int i2 = tyt.ToLower().IndexOf("xxx", i1);
                            if (i2 >= 0)
                            {
                                string s3 = MySubstring(tyt, i1, i2 - i1);

                                try
                                {
                                    // Spaces inside the marker are removed before parsing, and
                                    // text that is not a number leaves the index at 0.
                                    index = Convert.ToInt32(s3.Replace(" ", ""));
                                }
                                catch
                                {
                                    index = 0;
                                }
                            }

                            tyt = tyt.Substring(0, i1 - 3);
                        }

                        // Values go in as parameters, so names and titles from the file are not
                        // part of the SQL text.
                        s = "insert into #sm (IdSystemu ,Kwota,Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy) values (@IdSystemu,@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta,@IdPozycji,@DataWyc,@NrWyc,@KontoFirmy)";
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
                        // When no header line has set reker before this record, "0" is stored.
                        sqlC.Parameters.AddWithValue("@NrWyc", reker == "" ? "0" : reker);
                        sqlC.Parameters.AddWithValue("@KontoFirmy", konto_firmy);
                        sqlC.ExecuteNonQuery();
                        // Only an exact "PLN" counts toward the PLN total; any other currency text
                        // counts as foreign in the messages below.
                        if (waluta == "PLN") il_pln++;
                        else il_wal++;
                    }
                    sqlC.Parameters.Clear();
                    del.Method.Invoke(del.Target, new object[] { "W pliku znaleziono " + il_pln.ToString() + " pozycji w PLN", 2 });
                    del.Method.Invoke(del.Target, new object[] { "W pliku znaleziono " + il_wal.ToString() + " pozycji w walucie", 2 });

                    // The procedure gets the current user's id and iStatus, and runs with
                    // _iCmd_TimeOut in place of the command's default timeout.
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
                    del.Method.Invoke(del.Target, new object[]
                        {"Wystąpił błąd: " + e.Message + " wczytywanie pliku zostało przerwane!", 1});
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
            /// The base name is VL followed by today's date in yyyy_MM_dd_ form, placed in
            /// sKatalog. It goes with the eib extension to FileOperator.FindFirstFreeFile, whose
            /// result is returned unchanged.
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
            /// Builds one line per row. Each line holds 32 spaces, the payer account, the amount,
            /// the payee name, the payee's short and full accounts, the payee bank, the
            /// description, Termin as yyyyMMdd, and P000 for split payment or A000 otherwise. Lines
            /// end with CRLF, and the last one is removed at the end.
            /// </summary>
            public string[] DajDanePlikuPLN(ref SqlConnection cnn)
            {
                string s = "";
                SqlDataAdapter _sda = new SqlDataAdapter();
                BankOperator.UstawZapytanieDa(ref _sda, lIdPaczki);
                _sda.SelectCommand.Connection = cnn;
                DataSet ds = new DataSet();
                _sda.Fill(ds);
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    string czysp = Convert.ToString(row["CzySP"])?.ToLower();
                    string VAT = "0";
                    if (row["VAT"] != System.DBNull.Value)
                    {
                        VAT = Math.Round(Convert.ToDouble(row["VAT"]), 2).ToString("#########0.00")?.Replace(".", ",") ?? "0";
                    }

                    string NIPIDC = Convert.ToString(row["NIP"])?.Replace("-", "") ?? "";
                    string NrFaktury = Convert.ToString(row["NrFaktury"])?.ToString()?.Replace("|", "/").Replace("[", "").Replace("]", "") ?? "";
                    if (NrFaktury == "") NrFaktury = MySubstring(Convert.ToString(row["Szczegol1"]), 0, 35);
                                        s += "                ";
                                        s += "                ";
                    s += DodajSpacje(Convert.ToString(row["KontoFirma"]).Replace(" ", ""), 34, "L");
                    // The amount in grosze is written as 14 digits with leading zeros, and the
                    // zero-decimal format rounds it. For example, 1.15 times 100 is
                    // 114.99999999999999 as a double, which prints as 00000000000115.
                    Double kw = Convert.ToDouble(row["Kwota"]) * 100;
                    s += kw.ToString("00000000000000");
                    s += DodajSpacje(Convert.ToString(row["Kontrahent1"]), 35, "L");
                    // A payee account longer than 9 characters contributes characters 2 to 9
                    // (zero-based) with spaces removed. A shorter account is written whole without
                    // spaces.
                    if (Convert.ToString(row["KontoKontrahent"]).Length > 9)
                        s += Convert.ToString(row["KontoKontrahent"]).Substring(2, 8).Replace(" ", "");
                    else
                        s += Convert.ToString(row["KontoKontrahent"]).Replace(" ", "");
                    // Replace removes every space after DodajSpacje, so this full-account field
                    // carries no space padding.
                    s += DodajSpacje(Convert.ToString(row["KontoKontrahent"]), 26, "L").Replace(" ", "");
                    
                    s += DodajSpacje(Convert.ToString(row["BankKontrahent"]), 35, "L");
                    // Split-payment rows fill a single 105-wide description, the width of the
                    // three 35-wide fields in the other branch, with /VAT/, /IDC/, /INV/ and /TXT/
                    // parts. No Id marker is added here.
                    if (czysp == "true")
                    {
                        // If PrzecinekVAT is 1, the comma is kept; any other value gives a dot.
                        if (WelvaNex.CzytajINI("PrzecinekVAT") == "1") VAT = VAT.Replace(".", ","); else VAT = VAT.Replace(",", ".");
                        string txtc = "";

                        txtc = txtc + "/VAT/" + VAT;
                        txtc = txtc + "/IDC/" + NIPIDC;
                        if (NrFaktury == "") NrFaktury = MySubstring(Convert.ToString(row["Szczegol1"]), 0, 35);
                        NrFaktury = WelvaNex.WytnijWNawiasach(MySubstring(NrFaktury, 0, 33));

                        txtc = txtc + "/INV/" + NrFaktury;
                        txtc = txtc + "/TXT/" + MySubstring(Convert.ToString(row["Szczegol1"]), 0, 35);
                        txtc = txtc + MySubstring(Convert.ToString(row["Szczegol2"]), 0, 35);
                        s += DodajSpacje(txtc, 105, "L");
                    }
                    else {
                        s += DodajSpacje(Convert.ToString(row["Szczegol1"]), 35, "L");
                        s += DodajSpacje(Convert.ToString(row["Szczegol2"]), 35, "L");
                        // The Id marker follows Szczegol3 only when the row's xxx column reads
                        // "0".
                        if (Convert.ToString(row["xxx"]) == "0")
                            s += DodajSpacje(Convert.ToString(row["Szczegol3"]) + "xxx" + Convert.ToString(row["Id"]) + "xxx", 35, "L");
                        else s += DodajSpacje(Convert.ToString(row["Szczegol3"]), 35, "L");
                    }
                    DateTime dat;
                    dat = Convert.ToDateTime(row["Termin"]);
                    s += dat.ToString("yyyyMMdd");
                    if (czysp == "true")
                    {
                        s += "P000\r\n"; 

                    }
                    else{
                        s += "A000\r\n";
                    }
                }

                ds.Dispose();
                _sda.Dispose();
                // Drops the CRLF after the last line; an empty batch returns one empty string.
                if (s.Length > 2)
                {
                    s = MySubstring(s, 0, s.Length - 2);
                }
                return new string[] { s };
            }

        }

    }
}
