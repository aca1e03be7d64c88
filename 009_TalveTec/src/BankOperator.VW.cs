/*
 * Imports a semicolon-separated statement file. The whole file is read, split into lines, and each
 * data line becomes one row in the session temp table #sm on a single connection, after the
 * HashSMCreate SQL has run. PLN and foreign-currency counts go back to the caller through the
 * delegate, and then sp_KONWERTUJ_POZYCJE_WYCIAGOW processes the rows. The first line is skipped
 * as a header, and an xxx<id>xxx marker in a title sets IdPozycji, as in INGBO.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.IO;

namespace TalveTec
{
    partial class BankOperator
    {
        #region VW
        internal partial class VW
        {
            /// <summary>
            /// Returns 2 if the file is missing, 1 after any exception, and 0 on success. Error
            /// messages include the line counter iWiersz once the loop has started.
            /// </summary>
            public int PobierzDaneWyciagu(Delegate del, int iStatus, int idSystemu)
            {
                int iWynik = 0;
                int iLicznikPLN = 0;
                int iLicznikWAL = 0;

                #region Walidacja
                if (!FileOperator.CzySciezkaIstnieje(sPlik))
                    return 2;
                #endregion

                // #sm is a local temp table, so every statement from the setup SQL to the
                // procedure call must run on this one connection.
                SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);

                string sCommand = HashSMCreate();

                SqlCommand sqlCmd = null;

                int iWiersz = 0;
                try
                {
                    cnn.Open();

                    SqlDataAdapter daK = new SqlDataAdapter("select * from tbl_MapowanieKont where akt = 1", cnn);
                    DataSet dsK = new DataSet();
                    daK.Fill(dsK, "Konta");

                    sqlCmd = new SqlCommand(sCommand, cnn);
                    sqlCmd.ExecuteNonQuery();

                    #region Wczytywanie danych


                    TextReader tr = new StreamReader(sPlik, Encoding.Default);
                    string sWaluta = "PLN";
                    // sTekstKonto starts as "Domyślne" and no field of a line feeds it, so the
                    // mapping lookup below always starts from that alias.
                    string sNrWyciagu = "00000000000000000000000000";
                    string sTekstKonto = "Domyślne";

                    string sTemp = tr.ReadToEnd();
                    // CRLF line ends become "^", leftover LFs are dropped, and the text is split
                    // on "^". A caret inside the data therefore also splits a line, and lines
                    // ended by LF alone merge with the next one.
                    sTemp = sTemp.Replace("\r\n", "^");
                    sTemp = sTemp.Replace("\n", "");
                    string[] arTemp = sTemp.Split("^".ToCharArray());
                    sTemp = "";


                    foreach (string sLinia in arTemp)
                    {
                        iWiersz++;
                        // sTemp is "" only before the first line, because it is set to "x" after
                        // every line, so the first line is skipped as a header. Empty lines are
                        // skipped too but still counted in iWiersz.
                        if (sTemp != "" && sLinia != "")
                        {
                            sTemp = sLinia;
                            sTemp = sTemp.Replace("'", "");
                            // Splitting on quote-semicolon pairs isolates quoted fields so their
                            // inner semicolons can become commas. Example: 1;"a;b";3 splits into
                            // 1, a;b and 3, is rebuilt as 1;a,b;3; and ends as 1;a,b;3 once the
                            // trailing semicolon is removed.
                            string[] arDane = sTemp.Split(new string[] { "\";", ";\"" }, StringSplitOptions.None);
                            if (arDane.Length > 1)              //jesli jest średnik w polu opisu
                            {
                                sTemp = "";
                                for (int i = 0; i < arDane.Length; i++)
                                {
                                    // Only the inner pieces are changed, because the first and
                                    // last pieces lie outside the quotes.
                                    if (i > 0 && i < arDane.Length - 1)
                                    {
                                        arDane[i] = arDane[i].Replace(";", ",");
                                    }
                                    sTemp = sTemp + arDane[i] + ";";

                                }
                                sTemp = MySubstring(sTemp, 0, sTemp.Length - 1);                //usunięcie ostatniego średnika

                            }
                            sTemp = sTemp.Replace("\"", "");
                            // Field 0 is the statement number, 1 the date, 3 the counterparty
                            // account, 4 the description, 5 the amount and 6 the currency. A line
                            // with fewer than 7 fields throws and aborts the import.
                            arDane = sTemp.Split(";".ToCharArray());

                            sNrWyciagu = arDane[0].Trim();
                            sWaluta = arDane[6].Trim();


                            // A matching active mapping replaces sTekstKonto with its Konto value,
                            // which is stored as KontoFirmy.
                            DataRow[] drsK = dsK.Tables["Konta"].Select("OdpowiednikTekstowy = '" + sTekstKonto + "'");
                            if (drsK.Length != 0)
                            {
                                sTekstKonto = Convert.ToString(drsK[0]["Konto"]);
                            }
                            drsK = null;

                            string sKwota = arDane[5].Replace(",", ".");
                            sKwota = sKwota.Trim();
                            // Dots in the date become dashes.
                            string sData = arDane[1].Replace(".", "-");
                            // The description holds title and counterparty separated by "|". The
                            // title is the part before the first "|", and the counterparty is the
                            // second piece. With no "|", the counterparty becomes "Konto
                            // kontrahenta: " followed by the account field.
                            string sTytulem = UsunZbedneZnaki(arDane[4]);
                            sTytulem = sTytulem.Split("|".ToCharArray())[0];
                            sTytulem = sTytulem.Trim();
                            // Six passes collapse space runs of up to 64 into one. The five passes
                            // on the counterparty collapse runs of up to 32.
                            sTytulem = sTytulem.Replace("  ", " ");
                            sTytulem = sTytulem.Replace("  ", " ");
                            sTytulem = sTytulem.Replace("  ", " ");
                            sTytulem = sTytulem.Replace("  ", " ");
                            sTytulem = sTytulem.Replace("  ", " ");
                            sTytulem = sTytulem.Replace("  ", " ");
                            string sKontrahent = UsunZbedneZnaki(arDane[4]);
                            if (sKontrahent.IndexOf("|") >= 0)
                            {
                                sKontrahent = sKontrahent.Split("|".ToCharArray())[1];
                            }
                            else
                            {
                                sKontrahent = "Konto kontrahenta: " + UsunZbedneZnaki(arDane[3]);
                            }
                            sKontrahent = sKontrahent.Trim();
                            sKontrahent = sKontrahent.Replace("  ", " ");
                            sKontrahent = sKontrahent.Replace("  ", " ");
                            sKontrahent = sKontrahent.Replace("  ", " ");
                            sKontrahent = sKontrahent.Replace("  ", " ");
                            sKontrahent = sKontrahent.Replace("  ", " ");
                            string sKontoKontrahenta = arDane[3].Replace(" ", "").Trim();

                            int iIdPozycji = 0;
                            // Same marker rule as INGBO. For example, "Zaplata xxx42xxx" gives
                            // IdPozycji 42 and the title "Zaplata ". An unparsable number leaves 0
                            // but still cuts the title.
                            if (sTytulem.ToLower().IndexOf("xxx") > 0)
                            {
                                int iIdStart = sTytulem.ToLower().IndexOf("xxx") + 3;
                                int iIdEnd = sTytulem.ToLower().IndexOf("xxx", iIdStart);
                                if (iIdEnd > iIdStart)
                                {
                                    string sId = sTytulem.Substring(iIdStart, iIdEnd - iIdStart);
                                    try
                                    {
                                        iIdPozycji = Convert.ToInt32(sId.Replace(" ", ""));
                                    }
                                    catch
                                    {
                                        iIdPozycji = 0;
                                    }
                                    sTytulem = sTytulem.Substring(0, iIdStart - 3);
                                }
                            }

                            // An empty amount is stored as "0".
                            if (sKwota == "") sKwota = "0";

                            sTemp = "insert into #sm (IdSystemu, Kwota,Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy) values (" +
                            "@IdSystemu, @Kwota, @Kontrahent, @Szczegol, @Waluta, @KontoKontrahenta, @IdPozycji, @DataWyc, @NrWyc, @KontoFirmy)";

                            // The same command object is reused for every line, so its parameters
                            // are cleared before each insert.
                            sqlCmd.CommandText = sTemp;
                            sqlCmd.Parameters.Clear();
                            sqlCmd.Parameters.AddWithValue("@IdSystemu", idSystemu);
                            sqlCmd.Parameters.AddWithValue("@Kwota", sKwota);
                            sqlCmd.Parameters.AddWithValue("@Kontrahent", MySubstring(sKontrahent, 0, 200));
                            sqlCmd.Parameters.AddWithValue("@Szczegol", MySubstring(sTytulem, 0, 200));
                            sqlCmd.Parameters.AddWithValue("@Waluta", sWaluta);
                            sqlCmd.Parameters.AddWithValue("@KontoKontrahenta", sKontoKontrahenta);
                            sqlCmd.Parameters.AddWithValue("@IdPozycji", iIdPozycji);
                            sqlCmd.Parameters.AddWithValue("@DataWyc", sData);
                            sqlCmd.Parameters.AddWithValue("@NrWyc", (sNrWyciagu == "" ? "0" : sNrWyciagu));
                            sqlCmd.Parameters.AddWithValue("@KontoFirmy", sTekstKonto);
                            sqlCmd.ExecuteNonQuery();

                            if (sWaluta == "PLN")
                                iLicznikPLN++;
                            else
                                iLicznikWAL++;
                        }
                        sTemp = "x";
                    }

                    object[] param = new object[] { "W pliku znaleziono " + iLicznikPLN.ToString() + " pozycji w PLN", 2 };
                    del.Method.Invoke(del.Target, param);
                    param[0] = "W pliku znaleziono " + iLicznikWAL.ToString() + " pozycji w walucie";
                    del.Method.Invoke(del.Target, param);

                    // The user's Id and iStatus are written directly into the command text, and
                    // the call runs with _iCmd_TimeOut.
                    sTemp = "exec sp_KONWERTUJ_POZYCJE_WYCIAGOW " + DaneUsera.Id.ToString() + "," + iStatus.ToString();

                    sqlCmd.Parameters.Clear();
                    sqlCmd.CommandText = sTemp;
                    sqlCmd.CommandTimeout = _iCmd_TimeOut;
                    sqlCmd.ExecuteNonQuery();

                    #endregion Wczytywanie danych

                    tr.Close();

                    daK.Dispose();
                    dsK.Dispose();

                }
                catch (Exception ex)
                {
                    // iWiersz is 1-based and includes skipped lines, so it gives the position
                    // among the split lines. Before the loop starts it is 0, and the message then
                    // carries no row number.
                    if (iWiersz > 0)
                    {
                        object[] param = new object[] { "W wierszu " + iWiersz.ToString() + " wystąpił błąd: " + ex.Message + " wczytywanie pliku zostało przerwane!", 1 };
                        del.Method.Invoke(del.Target, param);
                    }
                    else
                    {
                        object[] param = new object[] { "Wystąpił błąd: " + ex.Message + " wczytywanie pliku zostało przerwane!", 1 };
                        del.Method.Invoke(del.Target, param);
                    }
                    iWynik = 1;
                }
                finally
                {
                    sqlCmd?.Dispose();
                    cnn.Close();
                    cnn.Dispose();
                }

                return iWynik;
            }
        }
        #endregion VW
    }
}
