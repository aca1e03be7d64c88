/*
 * Builds the foreign-currency transfer file for one package. DajDanePlikuWAL first totals the row
 * count and the amounts. It then writes a header once, followed by one message per row in blocks
 * shaped like SWIFT FIN messages ({1:…}{2:I100…}{4: … -}) and separated by "$". The transfer cost
 * for each row comes from two lookups on separate connections built from WelvaNex.CurrCnnStr.
 * DajDanePlikuWALOld writes a flatter tagged layout with no block headers or separators. Both
 * methods take the package id through BankOperator.UstawZapytanieDa and return the text as the
 * only element of a one-item array.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalveTec
{
    internal partial class BankOperator
    {
        internal partial class Multicash
        { 

         /// <summary>
         /// The result is upper-cased as a whole at the end, so each line is in capitals regardless
         /// of how the data was stored.
         /// </summary>
         public string[] DajDanePlikuWAL(ref System.Data.SqlClient.SqlConnection cnn)
            {
                string sRet = "";

                int iLp = 0;
                const string s1 = "\r\n";
                bool bPierwszy = true;

                double dSuma = 0;
                int iLiczba = 0;

                string saktu = "";


                // ZnajdzPlik is called with "USD", which takes its non-PLN branch. The path is
                // then cut at sFileName, so only the file name part appears in the :07: header
                // line.
                saktu = ZnajdzPlik("USD");

                int iPos = saktu.IndexOf(sFileName);
                saktu = saktu.Substring(iPos);

                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter();
                BankOperator.UstawZapytanieDa(ref da, this.lIdPaczki);
                da.SelectCommand.Connection = cnn;
                // CommandTimeout is in seconds, so 60000 allows the package query to run for many
                // hours before it fails.
                da.SelectCommand.CommandTimeout = 60000;
                System.Data.DataSet ds = new System.Data.DataSet();

                da.Fill(ds);
                // This first pass exists so that the :02: header total is known before any message
                // is written. For example, rows of 100.5 and 20 give dSuma 120.5.
                foreach (System.Data.DataRow r in ds.Tables[0].Rows)
                {
                    iLiczba++;
                    dSuma += Convert.ToDouble(r["Kwota"]);
                }

                foreach (System.Data.DataRow r in ds.Tables[0].Rows)
                {
                    iLp++;
                    string sKonto = Convert.ToString(r["KontoKontrahent"]);
                    string sKoszt = "";




                    // The cost is looked up on a fresh connection, not on cnn. Its first source is
                    // the bank system row that tbl_mapowanieKont maps to the row's
                    // IdSystemBankowy.
                    System.Data.SqlClient.SqlConnection c = new System.Data.SqlClient.SqlConnection (WelvaNex.CurrCnnStr);
                    System.Data.SqlClient.SqlCommand cmdSql = new System.Data.SqlClient.SqlCommand ("select w.KosztPrzelewu from tbl_WybraneSystemy w inner join tbl_mapowanieKont m on w.id = m.idSystem  where m.id = @id", c);
                    cmdSql.Parameters.AddWithValue("@id", r["IdSystemBankowy"]);
                    try
                    {
                        c.Open();
                        // When no row matches, ExecuteScalar returns null and Convert.ToString
                        // turns it into "", which leaves :71A: empty unless the second lookup
                        // fills it.
                        sKoszt = Convert.ToString(cmdSql.ExecuteScalar());
                    }
                    catch
                    {
                        System.Windows.Forms.MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!");
                    }
                    finally
                    {
                        c.Close();
                        c.Dispose();
                        cmdSql.Dispose();
                    }


                    // This adapter is only created and disposed. The real work in this block is
                    // the per-item cost query below.
                    da = new System.Data.SqlClient.SqlDataAdapter("Select * from tbl_Pozycje", WelvaNex.CurrCnnStr);
                    try
                    {

                        c = new System.Data.SqlClient.SqlConnection(WelvaNex.CurrCnnStr);
                        cmdSql = new System.Data.SqlClient.SqlCommand("select KosztPrzelewu from tbl_Pozycje w where w.id = @id", c);
                        cmdSql.Parameters.AddWithValue("@id", r["Id"]);
                        try
                        {
                            c.Open();
                            // A cost stored on the item itself in tbl_Pozycje overrides the system
                            // cost, but only when it is non-null and non-empty. Errors in this
                            // inner query are swallowed, so the first cost is kept.
                            if (cmdSql.ExecuteScalar() != null)
                            {
                                if (cmdSql.ExecuteScalar().ToString() != "")
                                {
                                    sKoszt = Convert.ToString(cmdSql.ExecuteScalar());
                                }
                            }
                        }
                        catch
                        {
                        }
                        finally {
                            c.Close();
                            c.Dispose();
                            cmdSql.Dispose();
                        }
                        da.Dispose();
                    }
                    catch
                    {
                        System.Windows.Forms.MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!");
                    }
                    finally {
                        da.Dispose();
                    }

                    // The header is written only for the first row.
                    if (bPierwszy == true)
                    {


                        bPierwszy = false;
                        sRet = sRet + s1 + ":01:" + conwert26(Convert.ToString(r["Firma1"]));
                        // The sum is written with two decimals and a comma decimal: 120.5 becomes
                        // "120,50".
                        sRet = sRet + s1 + ":02:" + dSuma.ToString("############0.00").Replace(".", ",");
                        sRet = sRet + s1 + ":03:" + ds.Tables[0].Rows.Count.ToString();
                        string swift = "";
                        // The sender BIC is SWIFTFirma if that is set, otherwise
                        // MySubstring(KontoFirma, 2, 8). If both are empty, a run of eleven x
                        // characters is used.
                        if (Convert.ToString(r["SWIFTFirma"]) == "")
                            swift = MySubstring(Convert.ToString(r["KontoFirma"]), 2, 8);
                        else
                            swift = Convert.ToString(r["SWIFTFirma"]);

                        if (swift == "")
                            swift = "xxxxxxxxxxx";

                        sRet = sRet + s1 + ":04:" + swift;
                        sRet = sRet + s1 + ":05:" + conwert26(Convert.ToString(r["Firma1"]));

                        // The continuation lines of the company name appear only when they are
                        // non-blank after conwert26.
                        if (conwert26(Convert.ToString(r["Firma2"])).Trim() != "")
                            sRet = sRet + s1 + conwert26(Convert.ToString(r["Firma2"]));
                        if (conwert26(Convert.ToString(r["Firma3"])).Trim() != "")
                            sRet = sRet + s1 + conwert26(Convert.ToString(r["Firma3"]));
                        if (conwert26(Convert.ToString(r["Firma4"])).Trim() != "")
                            sRet = sRet + s1 + conwert26(Convert.ToString(r["Firma4"]));



                        sRet = sRet + s1 + ":07:" + conwert26(saktu).ToUpper() + "\n";
                        iLiczba = 0;
                    }
                    else
                        sRet += "$";

                    iLiczba++;
                    sRet += "{1:F01";


                    // The block 1 address is SWIFTFirma, brought to 12 characters by DodajSpacje
                    // with spaces turned into x. Without SWIFTFirma it is MySubstring(KontoFirma,
                    // 2, 8) followed by "xxxx".
                    if (Convert.ToString(r["SWIFTFirma"]) == "")
                        sRet = sRet + MySubstring(Convert.ToString(r["KontoFirma"]), 2, 8) + "xxxx";
                    else
                        sRet += DodajSpacje(Convert.ToString(r["SWIFTFirma"]), 12, "P").Replace(" ", "x");

                    // After "0001" comes the message number, brought to six characters by
                    // DodajSpacje with its spaces turned into zeros.
                    sRet = sRet + "0001" + DodajSpacje(iLiczba.ToString(), 6, "L").Replace(" ", "0");
                    sRet = sRet + "}{2:I100" + DodajSpacje(Convert.ToString(r["SWIFTKontrahent"]), 12, "P").Replace(" ", "x") + "N1}{4:";
                    // The :20: reference is today's date plus eight zeros, so it is the same for
                    // every message in the file.
                    sRet = sRet + s1 + ":20:" + DateTime.Now.ToString("yyyyMMdd") + "00000000";

                    // :32A: joins the due date (yyMMdd), the upper-case currency and the
                    // comma-decimal amount. Unlike the other exporters, past dates are not moved
                    // up to today.
                    DateTime d = Convert.ToDateTime(r["Termin"]);
                    sRet = sRet + s1 + ":32A:" + d.ToString("yyMMdd");
                    sRet += Convert.ToString(r["Waluta"]).ToUpper();
                    sRet += Convert.ToDouble(r["Kwota"]).ToString("############0.00").Replace(".", ",");


                    sRet = sRet + s1 + ":50:" + Convert.ToString(r["Firma1"]);

                    if (Convert.ToString(r["Firma2"]).Trim() != "")
                        sRet = sRet + s1 + Convert.ToString(r["Firma2"]);
                    if (Convert.ToString(r["Firma3"]).Trim() != "")
                        sRet = sRet + s1 + Convert.ToString(r["Firma3"]);
                    if (Convert.ToString(r["Firma4"]).Trim() != "")
                        sRet = sRet + s1 + Convert.ToString(r["Firma4"]);

                    // :52D: carries the company account with every "PL" removed.
                    sRet = sRet + s1 + ":52D:" + Convert.ToString(r["KontoFirma"]).Replace("PL", "");
                   

                    // Up to two leading non-digit characters are stripped from the company
                    // account. For example, "PL12…" becomes "12…". Values of two characters or
                    // fewer are kept as they are.
                    string sBankKontraVal = Convert.ToString(r["KontoFirma"]);


                    string sBankKontraId = "";
                    if (sBankKontraVal.Length > 2)
                    {
                        string sVal = sBankKontraVal.Substring(0, 1);
                        if (sVal != "0" && sVal != "1" && sVal != "2" && sVal != "3" && sVal != "4" && sVal != "5" && sVal != "6" && sVal != "7" && sVal != "8" && sVal != "9")
                        {
                            sBankKontraVal = sBankKontraVal.Substring(1);
                        }

                        sVal = sBankKontraVal.Substring(0, 1);
                        if (sVal != "0" && sVal != "1" && sVal != "2" && sVal != "3" && sVal != "4" && sVal != "5" && sVal != "6" && sVal != "7" && sVal != "8" && sVal != "9")
                        {
                            sBankKontraVal = sBankKontraVal.Substring(1);
                        }

                    }


                    // Up to two leading letters of the counterparty account are collected as
                    // sBankKontraId. "DE89…" gives "DE", and an all-digit account gives "". Each
                    // of the two positions is tested on its own, so "1X…" gives "X".
                    if (sKonto.Length > 2)
                    {
                        string sVal = sKonto.Substring(0, 1);
                        if (sVal != "0" && sVal != "1" && sVal != "2" && sVal != "3" && sVal != "4" && sVal != "5" && sVal != "6" && sVal != "7" && sVal != "8" && sVal != "9")
                        {
                            sBankKontraId = sVal;
                        }




                        sVal = sKonto.Substring(1, 1);
                        if (sVal != "0" && sVal != "1" && sVal != "2" && sVal != "3" && sVal != "4" && sVal != "5" && sVal != "6" && sVal != "7" && sVal != "8" && sVal != "9")
                        {
                            sBankKontraId += sVal;
                        }


                    }

                    sRet = sRet + s1 + sBankKontraVal;


                    sRet = sRet + s1 + Convert.ToString(r["Waluta"]).ToUpper() + Convert.ToDouble(r["Kwota"]).ToString("############0.00").Replace(".", ",");
                    // Fifteen spaces are followed by the collected letters written twice,
                    // separated by a space.
                    sRet = sRet + s1 + "               " + sBankKontraId + " " + sBankKontraId;

                    sRet = sRet + s1 + ":57A:" + Convert.ToString(r["SWIFTKontrahent"]).Replace(" ", "");
                    // :59: carries the full counterparty account, including any leading letters.
                    sRet = sRet + s1 + ":59:/" + sKonto;


                    // Each name line is cut to 34 characters. The length test uses the raw value,
                    // and the cut is applied after conwert26 and ToUpper. Kontrahent2 is not
                    // written into :59:.
                    if (r["Kontrahent1"].ToString().Length > 34)
                    {
                        sRet = sRet + s1 + conwert26(Convert.ToString(r["Kontrahent1"])).ToUpper().Remove(34);
                    }
                    else
                    {
                        sRet = sRet + s1 + conwert26(Convert.ToString(r["Kontrahent1"])).ToUpper();
                    }


                    if (r["Kontrahent3"].ToString().Length > 34)
                    {
                        sRet = sRet + s1 + conwert26(Convert.ToString(r["Kontrahent3"])).ToUpper().Remove(34);
                    }
                    else
                    {
                        sRet = sRet + s1 + conwert26(Convert.ToString(r["Kontrahent3"])).ToUpper();
                    }



                    if (r["Kontrahent4"].ToString().Length > 34)
                    {
                        sRet = sRet + s1 + conwert26(Convert.ToString(r["Kontrahent4"])).ToUpper().Remove(34);
                    }
                    else
                    {
                        sRet = sRet + s1 + conwert26(Convert.ToString(r["Kontrahent4"])).ToUpper();
                    }


                    sRet = sRet + s1 + ":70:" + conwert26(Convert.ToString(r["Szczegol1"])).ToUpper();
                    sRet = sRet + s1 + conwert26(Convert.ToString(r["Szczegol2"])).ToUpper();
                    sRet = sRet + s1 + conwert26(Convert.ToString(r["Szczegol3"])).ToUpper();


                    // For xxx = "0" the row Id is wrapped in "xxx" markers, which the export turns
                    // into "XXX" through the final ToUpper.
                    if (Convert.ToString(r["xxx"]) == "0")
                        sRet = sRet + s1 + conwert26(Convert.ToString(r["Szczegol4"])).ToUpper() + "xxx" + Convert.ToString(r["Id"]) + "xxx";
                    else
                        sRet = sRet + s1 + conwert26(Convert.ToString(r["Szczegol4"])).ToUpper();




                    // :71A: takes whichever cost the two lookups produced last. It is empty if
                    // both returned nothing.
                    sRet = sRet + s1 + ":71A:" + sKoszt;


                    sRet = sRet + s1 + ":72:00 00 00 00";
                    sRet = sRet + s1 + "-}";


                }



                ds.Dispose();
                da.Dispose();
                // Upper-casing the whole text also affects the Firma lines in :50:, which are
                // otherwise written without conversion.
                return new string[1] { sRet.ToUpper() };
            }

            /// <summary>
            /// Uses the same two-pass totalling but writes a flatter layout. :01: is today's date,
            /// and amounts are written as they convert. All four company and counterparty lines are
            /// always written, even when blank. :71A: is fixed to OUR. There are no block headers
            /// or "$" separators, and the result is not upper-cased.
            /// </summary>
            public string[] DajDanePlikuWALOld(ref System.Data.SqlClient.SqlConnection cnn)
            {
                string sRet = "";

                int iLp = 0;
                const string s1 = "\r\n";
                bool bPierwszy = true;

                double dSuma = 0;
                int iLiczba = 0;

                string saktu = "";





                saktu = ZnajdzPlik("USD");

                // Here the search string includes today's date, so the file name must carry that
                // date for the cut to work.
                int iPos = saktu.IndexOf(sFileName + DateTime.Now.ToString("yyyy_MM_dd_"));
                saktu = saktu.Substring(iPos);





                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter();
                BankOperator.UstawZapytanieDa(ref da, this.lIdPaczki);
                da.SelectCommand.Connection = cnn;
                System.Data.DataSet ds = new System.Data.DataSet();
                da.Fill(ds);
                foreach (System.Data.DataRow r in ds.Tables[0].Rows)
                {
                    iLiczba++;
                    dSuma += Convert.ToDouble(r["Kwota"]);
                }

                foreach (System.Data.DataRow r in ds.Tables[0].Rows)
                {
                    iLp++;
                    string sKonto = Convert.ToString(r["KontoKontrahent"]);

                    if (bPierwszy == true)
                    {


                        bPierwszy = false;
                        sRet = sRet + s1 + ":01:" + DateTime.Now.ToString("yyyyMMdd");
                        // Convert.ToString uses the current culture and no fixed number of
                        // decimals. Under a comma culture 1234.5 gives "1234,5", and the Replace
                        // turns it into "1234.5".
                        sRet = sRet + s1 + ":02:" + Convert.ToString(dSuma).Replace(",", ".");
                        sRet = sRet + s1 + ":03:" + Convert.ToString(iLiczba);
                        string swift = "";
                        if (Convert.ToString(r["SWIFTFirma"]) == "")
                            swift = MySubstring(Convert.ToString(r["KontoFirma"]), 2, 8);
                        else
                            swift = Convert.ToString(r["SWIFTFirma"]);

                        if (swift == "")
                            swift = "xxxxxxxxxxx";

                        sRet = sRet + s1 + ":04:" + swift;
                        sRet = sRet + s1 + ":05:" + conwert26(Convert.ToString(r["Firma1"]));
                        sRet = sRet + s1 + conwert26(Convert.ToString(r["Firma2"]));
                        sRet = sRet + s1 + conwert26(Convert.ToString(r["Firma3"]));
                        sRet = sRet + s1 + conwert26(Convert.ToString(r["Firma4"]));
                        sRet = sRet + s1 + ":07:" + conwert26(saktu).ToUpper() + "\n";
                    }

                    sRet = sRet + s1 + ":20:" + DateTime.Now.ToString("yyyyMMdd") + "00000000";

                    DateTime d = Convert.ToDateTime(r["Termin"]);
                    sRet = sRet + s1 + ":32A:" + d.ToString("yyMMdd");
                    sRet += Convert.ToString(r["Waluta"]).ToUpper();
                    sRet += Convert.ToString(r["Kwota"]).Replace(",", ".");
                    sRet = sRet + s1 + ":50:" + Convert.ToString(r["Firma1"]);
                    sRet = sRet + s1 + Convert.ToString(r["Firma2"]);
                    sRet = sRet + s1 + Convert.ToString(r["Firma3"]);
                    sRet = sRet + s1 + Convert.ToString(r["Firma4"]);



                    // The company account is written raw after "/A/", and SWIFTFirma follows on
                    // its own line.
                    sRet = sRet + s1 + ":52A:/A/" + Convert.ToString(r["KontoFirma"]);

                    sRet = sRet + s1 + Convert.ToString(r["SWIFTFirma"]);
                    // A missing counterparty BIC is written as eleven spaces, which keeps the
                    // field width.
                    if (Convert.ToString(r["SWIFTKontrahent"]) == "")
                        sRet = sRet + s1 + ":57A:           ";
                    else
                        sRet = sRet + s1 + ":57A:" + Convert.ToString(r["SWIFTKontrahent"]);

                    sRet = sRet + s1 + ":59:" + sKonto;
                    sRet = sRet + s1 + conwert26(Convert.ToString(r["Kontrahent1"])).ToUpper();
                    sRet = sRet + s1 + conwert26(Convert.ToString(r["Kontrahent2"])).ToUpper();
                    sRet = sRet + s1 + conwert26(Convert.ToString(r["Kontrahent3"])).ToUpper();
                    sRet = sRet + s1 + conwert26(Convert.ToString(r["Kontrahent4"])).ToUpper();


                    sRet = sRet + s1 + ":70:" + conwert26(Convert.ToString(r["Szczegol1"])).ToUpper();
                    sRet = sRet + s1 + conwert26(Convert.ToString(r["Szczegol2"])).ToUpper();
                    sRet = sRet + s1 + conwert26(Convert.ToString(r["Szczegol3"])).ToUpper();

                    if (Convert.ToString(r["xxx"]) == "0")
                        sRet = sRet + s1 + conwert26(Convert.ToString(r["Szczegol4"])).ToUpper() + "xxx" + Convert.ToString(r["Id"]) + "xxx";
                    else
                        sRet = sRet + s1 + conwert26(Convert.ToString(r["Szczegol4"])).ToUpper();


                    sRet = sRet + s1 + ":71A:OUR";
                }




                ds.Dispose();
                da.Dispose();
                return new string[1] { sRet };
            }
        }
    }
}
