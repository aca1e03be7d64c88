/*
 * Has two uses, chosen by the constructor. The folder, currency and package id constructor serves
 * the export side. ZnajdzPlik chooses a dated "SC" file with a "pli" extension for PLN and "int"
 * for other currencies. DajDanePlikuPLN writes one comma-separated record per transfer. The
 * path-only constructor serves PobierzDaneWyciagu, which reads a pipe-delimited statement file
 * into the temporary table #sm and then runs sp_KONWERTUJ_POZYCJE_WYCIAGOW on the same connection.
 * It reports progress and errors through a delegate.
 */
using System;
using System.Linq;
using System.Text;

namespace TalveTec
{
    internal partial class BankOperator
    {
        internal partial class SoloCorporate
        {

            const string sFileName = "SC";
            const string sFileExtPLN = "pli";
            const string sFileExtWAL = "int";
         

            string sKatalog = "";
            string sWaluta = "";
            long lIdPaczki = 0;

            /// <summary>
            /// Set only by the path constructor and read only by PobierzDaneWyciagu. The export
            /// fields stay at their defaults when an object is built this way.
            /// </summary>
            private string sPlik = "";

            public SoloCorporate(string Katalog, string Waluta, long IdPaczki)
            {
                sKatalog = Katalog;
                sWaluta = Waluta;
                lIdPaczki = IdPaczki;
            }


            /// <summary>
            /// With this constructor sKatalog and lIdPaczki keep their defaults, so only the import
            /// method has the data it reads.
            /// </summary>
            public SoloCorporate(string splik)
            {
                sPlik = splik;
            }


            /// <summary>
            /// Returns 2 when the file path does not exist, 1 when any exception stops the import,
            /// and 0 on success. All steps share one connection because a # temp table lasts only
            /// for that connection's session. The delegate is invoked by reflection with a message
            /// and a status number.
            /// </summary>
            public int PobierzDaneWyciagu(Delegate del, int iStatus, int idSystemu)
            {
                int iRet = 0;
                int iRecPLN = 0;
                int iRecUSD = 0;


                if (FileOperator.CzySciezkaIstnieje(sPlik) == false)
                    return 2;
                else
                {
                    System.Data.SqlClient.SqlConnection cnn = new System.Data.SqlClient.SqlConnection(WelvaNex.CurrCnnStr);
                    string ssql = HashSMCreate();
                    System.Data.SqlClient.SqlCommand cmd = null;
                    try
                    {
                        cnn.Open();
                        // The active account mappings are loaded once. They translate the textual
                        // company account in field 2 into the stored account number.
                        System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter("select * from tbl_MapowanieKont where akt = 1", cnn);
                        System.Data.DataSet ds = new System.Data.DataSet();
                        da.Fill(ds, "Konta");

                        // The SQL from HashSMCreate runs before any insert into #sm, and the same
                        // command object is then reused for each later statement.
                        cmd = new System.Data.SqlClient.SqlCommand(ssql, cnn);
                        cmd.ExecuteNonQuery();
                        int iIdPoz = 0;

                        System.IO.TextReader tr = new System.IO.StreamReader(sPlik,System.Text.Encoding.Default);
                        string sread = "";
                        string sWaluta = "PLN";
                        string sDataWyc = "";
                        string sKontoFirmy = "";
                        while ((sread = tr.ReadLine()) != null) {
                            
                            sread = sread.Replace("^", "\"");
                            sread = sread.Replace("'", "");
                            sread = sread.Replace("\"", "");

                            // The fields used are: 0 the date (also stored as NrWyc), 2 the
                            // company account text, 3 the amount, 4 the currency, 5–8 the
                            // description, 9 the counterparty account and 10 the counterparty
                            // name. A line with fewer than 11 fields throws and aborts the whole
                            // import.
                            string[] s = sread.Split("|".ToCharArray());
                            sWaluta = s[4];

                            sDataWyc = s[0].Trim();

                            sKontoFirmy = s[2].Trim();
                            // When no mapping matches, the trimmed text from the file is stored as
                            // the company account.
                            System.Data.DataRow[] k = ds.Tables["Konta"].Select("OdpowiednikTekstowy = '" + sKontoFirmy+"'");
                            if (k.Length > 0) {
                                sKontoFirmy = Convert.ToString( k[0]["Konto"]);
                            }
                            k = null;

                            string sDat = s[0].Replace(".", "-");
                            
                            // Only the comma is changed: "-12,50" becomes "-12.50". The amount is
                            // passed as a string parameter.
                            string sKw = s[3].Replace(",",".");
                            
                            sKw = sKw.Trim();
                            string sTresc = UsunZbedneZnaki(s[5] + s[6] + s[7] + s[8]);
                            sTresc = sTresc.Trim();
                            // Each pass shortens a run of n spaces to about half its length,
                            // rounded up. Six passes bring a run of up to 64 spaces down to one:
                            // 64, 32, 16, 8, 4, 2, 1.
                            sTresc = sTresc.Replace("  ", " ");
                            sTresc = sTresc.Replace("  ", " ");
                            sTresc = sTresc.Replace("  ", " ");
                            sTresc = sTresc.Replace("  ", " ");
                            sTresc = sTresc.Replace("  ", " ");
                            sTresc = sTresc.Replace("  ", " ");


                            string sKontoKonta = UsunZbedneZnaki(s[10]);
                            sKontoKonta = sKontoKonta.Trim();
                            // Five passes bring a run of up to 32 spaces down to one.
                            sKontoKonta = sKontoKonta.Replace("  ", " ");
                            sKontoKonta = sKontoKonta.Replace("  ", " ");
                            sKontoKonta = sKontoKonta.Replace("  ", " ");
                            sKontoKonta = sKontoKonta.Replace("  ", " ");
                            sKontoKonta = sKontoKonta.Replace("  ", " ");


                            string sKontrKonto = s[9].Trim();

                            iIdPoz = 0;
                            // The search starts only when "xxx" appears after position 0. The
                            // number between the first and the next marker becomes IdPozycji:
                            // "Faktura xxx12 3xxx" gives 123. The text is then cut before the
                            // first marker. A non-numeric value gives 0 but the text is still cut.
                            // Without a closing marker the text is left whole and the value is 0.
                            if (sTresc.ToLower().IndexOf("xxx") > 0)
                            {
                                int i = sTresc.ToLower().IndexOf("xxx") + 3;
                                int j = sTresc.ToLower().IndexOf("xxx", i);
                                if (j > i)
                                {
                                    string sm = sTresc.Substring(i, j - i);
                                    try
                                    {
                                        iIdPoz = Convert.ToInt32(sm.Replace(" ", ""));
                                    }
                                    catch {
                                        iIdPoz = 0;
                                    }
                                    sTresc = sTresc.Substring(0, i - 3);
                                }


                            }



                            // One parameterized insert runs per file line, with the parameters
                            // cleared before each one. Kontrahent and Szczegol are limited to 200
                            // characters through MySubstring.
                            ssql = "insert into #sm (IdSystemu, Kwota,Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy) values (@IdSystemu,@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta,@IdPozycji,@DataWyc,@NrWyc,@KontoFirmy)";
                            cmd.CommandText = ssql;
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@IdSystemu", idSystemu);
                            cmd.Parameters.AddWithValue("@Kwota", sKw);
                            cmd.Parameters.AddWithValue("@Kontrahent", MySubstring(sKontoKonta, 0, 200));
                            cmd.Parameters.AddWithValue("@Szczegol", MySubstring(sTresc, 0, 200));
                            cmd.Parameters.AddWithValue("@Waluta", sWaluta);
                            cmd.Parameters.AddWithValue("@KontoKontrahenta", sKontrKonto);
                            cmd.Parameters.AddWithValue("@IdPozycji", iIdPoz);
                            cmd.Parameters.AddWithValue("@DataWyc", sDat);
                            // NrWyc gets the trimmed date field, or "0" when that field is empty.
                            cmd.Parameters.AddWithValue("@NrWyc", sDataWyc == "" ? "0" : sDataWyc);
                            cmd.Parameters.AddWithValue("@KontoFirmy", sKontoFirmy);
                            cmd.ExecuteNonQuery();
                            // Any currency other than exactly "PLN" counts as foreign.
                            if (sWaluta == "PLN")
                                iRecPLN++;
                            else
                                iRecUSD++;
                        }
                        cmd.Parameters.Clear();
                        // Both counts are reported with status 2, and the same argument array is
                        // reused for the second message.
                        object[] param = { "W pliku znaleziono " + iRecPLN.ToString() + " pozycji w PLN", 2 };
                        del.Method.Invoke(del.Target, param);

                        param[0] = "W pliku znaleziono " + iRecUSD.ToString() + " pozycji w walucie";
                        del.Method.Invoke(del.Target, param);




                        // The conversion procedure runs only after every line has been inserted.
                        // The user id and iStatus are placed into the SQL text, and the timeout
                        // comes from _iCmd_TimeOut.
                        ssql = "exec sp_KONWERTUJ_POZYCJE_WYCIAGOW " + DaneUsera.Id.ToString() + "," + iStatus.ToString();
                        cmd.CommandText = ssql;
                        cmd.CommandTimeout = _iCmd_TimeOut;
                        cmd.ExecuteNonQuery();

                        ssql = "drop table #sm";
                        cmd.CommandText = ssql;
                        cmd.ExecuteNonQuery();

                        tr.Close();
                        da.Dispose();
                        ds.Dispose();

                    }
                    catch (Exception ex)
                    {
                        // Any failure, including a malformed line, reports the message with status
                        // 1 and returns 1. The stored procedure is never reached in that case.
                        object[] param = { "Wystąpił błąd: " + ex.Message + " wczytywanie pliku zostało przerwane!", 1 };
                        del.Method.Invoke(del.Target, param);
                        iRet = 1;
                    }
                    finally
                    {
                        // The command is created inside the try, so it can still be null here if
                        // the connection failed to open.
                        if (cmd != null)
                            cmd.Dispose();
                        cnn.Close();
                        cnn.Dispose();

                    }


                    return iRet;
                }
            }








            /// <summary>
            /// For PLN the extension is "pli"; any other currency gets "int". Both use the dated
            /// "SC" base.
            /// </summary>
            public string ZnajdzPlik(string sWaluta)
            {
                string sRet = "";

                string sfilename = sFileName + DateTime.Now.ToString("yyyy_MM_dd_");
                if (sWaluta == "PLN")
                    sRet = FileOperator.FindFirstFreeFile(sKatalog + "\\" + sfilename, sFileExtPLN);
                else
                    sRet = FileOperator.FindFirstFreeFile(sKatalog + "\\" + sfilename, sFileExtWAL);

                return sRet;
            }
            /// <summary>
            /// Every record starts with "110" and ends with the field "51". The trailing CRLF is
            /// kept here, unlike in the DanskeBank and KBOnLine exports. Multi-line names and
            /// details are joined with "|" inside one quoted field.
            /// </summary>
            public string[] DajDanePlikuPLN(ref System.Data.SqlClient.SqlConnection cnn)
            {
                string srec = "";

                string c = "\"";

                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter();
                BankOperator.UstawZapytanieDa(ref da, this.lIdPaczki);
                da.SelectCommand.Connection = cnn;
                System.Data.DataSet ds = new System.Data.DataSet();
                da.Fill(ds);
                foreach (System.Data.DataRow r in ds.Tables[0].Rows)
                {

                    string sKonto = Convert.ToString(r["KontoKontrahent"]).Replace(" ", "");
                    srec = srec + "110,";




                    DateTime d = Convert.ToDateTime(r["Termin"]);
                    srec = srec + d.ToString("yyyyMMdd") + ",";
                    // The amount is converted to hundredths: 12.34 becomes 1234.00, and the next
                    // line writes it as 1234. The "0" format rounds any third decimal.
                    decimal w = Convert.ToDecimal(r["Kwota"]) * (100);
                    // The product is a decimal, written as a whole number without a culture
                    // specific separator.
                    srec = srec + w.ToString("0", System.Globalization.CultureInfo.InvariantCulture) + ",";

                    // The company-side bank number is MySubstring(KontoFirma, 2, 8).
                    srec = srec + MySubstring(Convert.ToString(r["KontoFirma"]), 2, 8) + ",";
                    srec = srec + "0,";
                    srec = srec + c + Convert.ToString(r["KontoFirma"]) + c + ",";
                    srec = srec + c + sKonto + c + ",";
                    srec = srec + c + Convert.ToString(r["Firma1"]) + "|";
                    // The second company line is taken from BankFirma, not from Firma2.
                    srec = srec + Convert.ToString(r["BankFirma"]) + "|";
                    srec = srec + Convert.ToString(r["Firma3"]) + "|";
                    srec = srec + Convert.ToString(r["Firma4"]) + c + ",";
                    srec = srec + c + Convert.ToString(r["Kontrahent1"]) + "|";
                    srec = srec + Convert.ToString(r["Kontrahent2"]) + "|";
                    srec = srec + Convert.ToString(r["Kontrahent3"]) + "|";
                    srec = srec + Convert.ToString(r["Kontrahent4"]) + c + ",";
                    srec = srec + "0,";


                    // For accounts longer than 10 characters, the bank number skips the first two
                    // characters and takes the next eight. Shorter values are written whole.
                    if (sKonto.Length > 10)
                        srec = srec + sKonto.Substring(2, 8) + ",";
                    else
                        srec = srec + sKonto + ",";

                    srec = srec + c + Convert.ToString(r["Szczegol1"]) + "|";
                    srec = srec + Convert.ToString(r["Szczegol2"]) + "|";
                    srec = srec + Convert.ToString(r["Szczegol3"]) + "|";


                    // For xxx = "0" the row Id is placed between "xxx" markers, the form that
                    // PobierzDaneWyciagu extracts from statement text.
                    if (Convert.ToString(r["xxx"]) == "0")
                        srec = srec + Convert.ToString(r["Szczegol4"]) + "xxx" + Convert.ToString(r["Id"]) + "xxx" + c + ",";
                    else
                        srec = srec + Convert.ToString(r["Szczegol4"]) + c + ",";



                    srec = srec + c + c + ",";



                    srec = srec + c + c + ",";
                    srec = srec + c + "51" + c + "\r\n";
                }

                ds.Dispose();
                da.Dispose();


                return new string[1] { srec };
            }
        }
    }
}
