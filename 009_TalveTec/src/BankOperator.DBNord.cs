/*
 * Builds a single uppercase text export of foreign-currency transfers for the batch held in
 * lIdPaczki. The batch rows are read once into a DataSet. A first pass totals the amounts and
 * counts the rows. A second pass does three things for each row: it looks up its cost code, writes
 * a file header before the first row, and appends a braced message block. The Santander part only
 * stores a directory, currency and batch id, or a file path, depending on which constructor was
 * used.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Diagnostics.Eventing;

namespace TalveTec {
    partial class BankOperator {


        internal partial class DBNord {


            /// <summary>
            /// Returns a one-element array holding the whole export. The caller's connection is
            /// only attached to the batch query. An empty batch yields an array with an empty
            /// string and no header.
            /// </summary>
            public string[] DajDanePlikuWAL(ref SqlConnection cnn) {
                string NordStrg = "";
                int nPoz = 0;
                string nztBrk = "\r\n";
                bool bFirstFile = true;
                double dbTotal = 0;
                int intIlNr = 0;
                string sNazwaPliku = "";

                // The path from ZnajdzPlik is cut to start at "DNPLA", so "C:\out\DNPLA0001.PLA"
                // becomes "DNPLA0001.PLA". Without that marker IndexOf gives -1 and Substring
                // throws ArgumentOutOfRangeException.
                sNazwaPliku = ZnajdzPlik("USD");
                int nPonid = sNazwaPliku.IndexOf("DNPLA");
                sNazwaPliku = sNazwaPliku.Substring(nPonid);

                //------SUMA KWOT -----------
                SqlDataAdapter Zapytanie = new SqlDataAdapter();
                // UstawZapytanieDa prepares the select command for this batch, and the connection
                // is attached afterwards. Fill opens a closed connection itself and closes it
                // again.
                BankOperator.UstawZapytanieDa(ref Zapytanie, this.lIdPaczki);
                Zapytanie.SelectCommand.Connection = cnn;
                DataSet dstZapytanie = new DataSet();
                Zapytanie.Fill(dstZapytanie);
                // This pass has to run before any output, because the header's :02: total and :03:
                // count are written ahead of the first message.
                foreach (DataRow oRowZapytanie in dstZapytanie.Tables[0].Rows) {
                    intIlNr++;
                    dbTotal += Convert.ToDouble(oRowZapytanie["Kwota"]);
                }

                foreach (DataRow oRowZapytanie in dstZapytanie.Tables[0].Rows) {
                    nPoz++;
                    string sKosztPrzelewu = "";

                    //---> Pobierz poprawną treść "nalicz koszty" dla tego systemu bankowego
                    SqlConnection cnn2 = new SqlConnection(WelvaNex.CurrCnnStr);
                    // The default cost text comes from the bank system mapped to the row's
                    // IdSystemBankowy. On any error a message box is shown and the text stays
                    // empty.
                    SqlCommand cmd2 = new SqlCommand("select w.KosztPrzelewu from tbl_WybraneSystemy w inner join tbl_mapowanieKont m on w.id = m.idSystem  where m.id = @id", cnn2);
                    cmd2.Parameters.AddWithValue("@id", oRowZapytanie["IdSystemBankowy"]);
                    try {
                        cnn2.Open();
                        sKosztPrzelewu = Convert.ToString(cmd2.ExecuteScalar());
                    } catch {
                        MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!");
                    } finally {
                        cnn2.Close();
                        cnn2.Dispose();
                        cmd2.Dispose();
                    }

                    //---> Pobierz poprawną treść "nalicz koszty" dla póla w tabeli tbl_Pozycje
                    Zapytanie = new SqlDataAdapter("Select * from tbl_Pozycje", WelvaNex.CurrCnnStr);
                    try {
                        cnn2 = new SqlConnection(WelvaNex.CurrCnnStr);
                        cmd2 = new SqlCommand("select KosztPrzelewu from tbl_Pozycje w where w.id = @id", cnn2);
                        cmd2.Parameters.AddWithValue("@id", oRowZapytanie["Id"]);
                        try {
                            cnn2.Open();
                            // A per-position KosztPrzelewu replaces the system default only when
                            // it is non-null and non-empty. A NULL column comes back as DBNull,
                            // whose ToString is "", so it also keeps the default.
                            if (cmd2.ExecuteScalar() != null) {
                                if (cmd2.ExecuteScalar().ToString() != "") {
                                    sKosztPrzelewu = Convert.ToString(cmd2.ExecuteScalar());
                                }
                            }
                        } catch {
                        } finally {
                            cnn2.Close();
                            cnn2.Dispose();
                            cmd2.Dispose();
                        }
                        Zapytanie.Dispose();
                    } catch {
                        MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!");
                    } finally {
                        Zapytanie.Dispose();
                    }

                    //---> Wykończenie okreśłenia poprawnego opisu "nalicza koszty"
                    string KontoKontr = Convert.ToString(oRowZapytanie["KontoKontrahent"]);

                    // The header is written once, from the first row's company data. intIlNr is
                    // then reset to 0 so the increment below numbers messages from 1. For example,
                    // 3 rows give ":03:3" and messages numbered 1 to 3.
                    if (bFirstFile) {
                        bFirstFile = false;
                        NordStrg += ":01:" + System.DateTime.Now.ToString("yyyyMMdd");
                        // The format forces at least one integer digit and two decimals. The
                        // period is then swapped for a comma, so 1234.5 becomes "1234,50" where
                        // the culture uses a period.
                        NordStrg += nztBrk + ":02:" + dbTotal.ToString("##########0.00").Replace(".", ",");
                        NordStrg += nztBrk + ":03:" + Convert.ToString(intIlNr);
                        string SWIFTbank = "";
                        // When SWIFTFirma is empty, a piece of KontoFirma taken by MySubstring is
                        // used instead. If that is also empty, the x filler is written.
                        if (Convert.ToString(oRowZapytanie["SWIFTFirma"]) == "") SWIFTbank = BankOperator.MySubstring(Convert.ToString(oRowZapytanie["KontoFirma"]), 2, 8); else SWIFTbank = Convert.ToString(oRowZapytanie["SWIFTFirma"]);
                        if (SWIFTbank == "") SWIFTbank = "xxxxxxxxxxx";
                        NordStrg += nztBrk + ":04:" + SWIFTbank;
                        NordStrg += nztBrk + ":05:" + BankOperator.conwert26(Convert.ToString(oRowZapytanie["Firma1"]));
                        // Firma2 to Firma4 lines are added only when non-blank after conwert26, so
                        // the header has between one and four company lines.
                        if (BankOperator.conwert26(Convert.ToString(oRowZapytanie["Firma2"])).Trim() != "") NordStrg += nztBrk + BankOperator.conwert26(Convert.ToString(oRowZapytanie["Firma2"]));
                        if (BankOperator.conwert26(Convert.ToString(oRowZapytanie["Firma3"])).Trim() != "") NordStrg += nztBrk + BankOperator.conwert26(Convert.ToString(oRowZapytanie["Firma3"]));
                        if (BankOperator.conwert26(Convert.ToString(oRowZapytanie["Firma4"])).Trim() != "") NordStrg += nztBrk + BankOperator.conwert26(Convert.ToString(oRowZapytanie["Firma4"]));
                        // This line ends with "\n" only, and the first message follows it
                        // directly. Every later message is preceded by "$" instead.
                        NordStrg += nztBrk + ":07:" + BankOperator.conwert26(sNazwaPliku).ToUpper() + "\n";
                        intIlNr = 0;
                    } else NordStrg += "$";
                    intIlNr++;

                    NordStrg += "{1:F01";
                    // The sender part is built in one of two ways. Either it is the MySubstring
                    // piece of KontoFirma plus four x, or SWIFTFirma padded to 12 by DodajSpacje
                    // with spaces turned into x.
                    if (Convert.ToString(oRowZapytanie["SWIFTFirma"]) == "") NordStrg += BankOperator.MySubstring(Convert.ToString(oRowZapytanie["KontoFirma"]), 2, 8) + "xxxx"; else NordStrg += BankOperator.DodajSpacje(Convert.ToString(oRowZapytanie["SWIFTFirma"]), 12, "P").Replace(" ", "x");
                    // The running message number is padded to six characters by DodajSpacje, with
                    // spaces replaced by zeros.
                    NordStrg += "0001" + BankOperator.DodajSpacje(intIlNr.ToString(), 6, "L").Replace(" ", "0");
                    NordStrg += "}{2:I100" + BankOperator.DodajSpacje(Convert.ToString(oRowZapytanie["SWIFTKontrahent"]), 12, "P").Replace(" ", "x") + "N1}{4:";

                    // The reference is today's date plus eight zeros, identical for every message
                    // in the file.
                    NordStrg += nztBrk + ":20:" + System.DateTime.Now.ToString("yyyyMMdd") + "00000000";
                    // Termin must hold a date; Convert.ToDateTime throws on DBNull.
                    DateTime dtTerminFigura = Convert.ToDateTime(oRowZapytanie["Termin"]);
                    NordStrg += nztBrk + ":32A:" + dtTerminFigura.ToString("yyMMdd");
                    NordStrg += Convert.ToString(oRowZapytanie["Waluta"]).ToUpper();
                    NordStrg += Convert.ToDouble(oRowZapytanie["Kwota"]).ToString("########0.00").Replace(".", ",");
                    NordStrg += nztBrk + ":50:" + Convert.ToString(oRowZapytanie["Firma1"]);
                    if (Convert.ToString(oRowZapytanie["Firma2"]).Trim() != "") NordStrg += nztBrk + Convert.ToString(oRowZapytanie["Firma2"]);
                    if (Convert.ToString(oRowZapytanie["Firma3"]).Trim() != "") NordStrg += nztBrk + Convert.ToString(oRowZapytanie["Firma3"]);
                    if (Convert.ToString(oRowZapytanie["Firma4"]).Trim() != "") NordStrg += nztBrk + Convert.ToString(oRowZapytanie["Firma4"]);
                    // Every occurrence of "PL" is removed from KontoFirma, and the result is
                    // written twice, on consecutive lines.
                    NordStrg += nztBrk + ":52D:" + Convert.ToString(oRowZapytanie["KontoFirma"]).Replace("PL", "");
                    NordStrg += nztBrk + Convert.ToString(oRowZapytanie["KontoFirma"]).Replace("PL", "");
                    NordStrg += nztBrk + Convert.ToString(oRowZapytanie["Waluta"]).ToUpper() + Convert.ToDouble(oRowZapytanie["Kwota"]).ToString("########0.00").Replace(".", ",");
                    NordStrg += nztBrk + "               UE UE";
                    NordStrg += nztBrk + ":57A:" + Convert.ToString(oRowZapytanie["SWIFTKontrahent"]);
                    NordStrg += nztBrk + ":57D:" + Convert.ToString(oRowZapytanie["BankKontrahent"]);
                    NordStrg += nztBrk + "BRAK DANYCH";
                    NordStrg += nztBrk + ":59:/" + KontoKontr;
                    // All four Kontrahent lines are always written, even blank ones, unlike the
                    // Firma and Szczegol lines.
                    NordStrg += nztBrk + BankOperator.conwert26(Convert.ToString(oRowZapytanie["Kontrahent1"])).ToUpper();
                    NordStrg += nztBrk + BankOperator.conwert26(Convert.ToString(oRowZapytanie["Kontrahent2"])).ToUpper();
                    NordStrg += nztBrk + BankOperator.conwert26(Convert.ToString(oRowZapytanie["Kontrahent3"])).ToUpper();
                    NordStrg += nztBrk + BankOperator.conwert26(Convert.ToString(oRowZapytanie["Kontrahent4"])).ToUpper();
                    NordStrg += nztBrk + ":70:" + BankOperator.conwert26(Convert.ToString(oRowZapytanie["Szczegol1"])).ToUpper();
                    if (Convert.ToString(oRowZapytanie["Szczegol2"]).Trim() != "") NordStrg += nztBrk + BankOperator.conwert26(Convert.ToString(oRowZapytanie["Szczegol2"])).ToUpper();
                    if (Convert.ToString(oRowZapytanie["Szczegol3"]).Trim() != "") NordStrg += nztBrk + BankOperator.conwert26(Convert.ToString(oRowZapytanie["Szczegol3"])).ToUpper();
                    // When the column xxx holds "0", Szczegol4 is always written and the row Id is
                    // wrapped in "xxx" markers. Otherwise Szczegol4 appears only when non-blank.
                    if (Convert.ToString(oRowZapytanie["xxx"]) == "0")
                        NordStrg += nztBrk + BankOperator.conwert26(Convert.ToString(oRowZapytanie["Szczegol4"])).ToUpper() + "xxx" + Convert.ToString(oRowZapytanie["Id"]) + "xxx";
                    else {
                        if (Convert.ToString(oRowZapytanie["Szczegol4"]).Trim() != "") NordStrg += nztBrk + BankOperator.conwert26(Convert.ToString(oRowZapytanie["Szczegol4"])).ToUpper();
                    }
                    // The cost text is empty when both lookups gave nothing or failed.
                    NordStrg += nztBrk + ":71A:" + sKosztPrzelewu;
                    NordStrg += nztBrk + ":72:00 00 00 00";
                    NordStrg += nztBrk + ".";
                    NordStrg += nztBrk + ".";
                    NordStrg += nztBrk + ".";
                    NordStrg += nztBrk + "-}";
                }
                dstZapytanie.Dispose();
                Zapytanie.Dispose();

                // Uppercasing the whole string also turns the lowercase x fillers and markers into
                // uppercase.
                return new string[] { NordStrg.ToUpper() };
            }

        }

        internal partial class Santander {
            /// <summary>
            /// The fields are filled only by whichever constructor is used; the rest keep their
            /// defaults.
            /// </summary>
            private string sKatalog = "";
            private string sWaluta = "";
            private string sPlik = "";
            private long lIdPaczki = 0;
            private const string sFileName = "";
            private const string sFileExtPLN = "PLI";
            private const string sFileExtWAL = "PLA";

            /// <summary>
            /// This constructor sets up a batch export for a directory, currency and batch id;
            /// sPlik stays empty.
            /// </summary>
            public Santander(string Katalog, string Waluta, long IdPaczki) {
                this.sKatalog = Katalog;
                this.sWaluta = Waluta;
                this.lIdPaczki = IdPaczki;
            }

            /// <summary>
            /// This constructor stores only a file path; the directory, currency and batch id keep
            /// their defaults.
            /// </summary>
            public Santander(string splik) {
                this.sPlik = splik;
            }

        }
    }
}
