/*
 * Moves payment data between the database and two bank file formats. To import, each
 * PobierzDaneWyciagu reads a statement file (XML for HomeNet, pipe-separated text for Multicash).
 * It creates the session temp table #sm from BankOperator.HashSMCreate and inserts one row per
 * operation on the same open connection. It then reports counts through the passed delegate and
 * runs sp_KONWERTUJ_POZYCJE_WYCIAGOW on the staged rows. To export, the DajDanePliku methods load
 * payment package lIdPaczki through UstawZapytanieDa on the caller's connection and build the
 * whole file as a one-element string array; ZnajdzPlik picks a free dated file name in sKatalog.
 * Exported detail lines can carry an xxx<Id>xxx marker, which the import methods read back into
 * IdPozycji.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
using System.IO;
using System.Windows.Forms;

namespace TalveTec
{
    partial class BankOperator
    {
        #region BANK HOMENET

        internal partial class HomeNet
        {
            #region pobieranie danych wyciagu zewnetrznego

            /// <summary>
            /// Pobiera dane wyciągu, który ma być wczytany 
            /// </summary>
            public Int32 PobierzDaneWyciagu(Delegate del, int iStatus, int idSystemu)
            {
                // Result code: 0 after a full load, 1 when an exception stops the load (also
                // reported at level 1 through del), and 2 when sPlik does not exist, in which case
                // no connection is opened.
                Int32 iWynik = 0;
                Int32 iPozycjiPLN = 0;
                Int32 iPozycjiWAL = 0;

                if (!FileOperator.CzySciezkaIstnieje(sPlik))
                    return 2;


                // One connection and one command carry every statement below. #sm is a session
                // temp table, so its creation, the inserts, the stored procedure and the drop must
                // all run in the same SQL Server session.
                SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);
                // The SQL text from HashSMCreate is executed once, before any insert, so that #sm
                // exists for them.
                string sQuery = BankOperator.HashSMCreate();
                SqlCommand dbcmd = null;
                try
                {
                    cnn.Open();
       

                    dbcmd = new SqlCommand(sQuery, cnn);
                    dbcmd.ExecuteNonQuery();

                    XmlDocument doc = new XmlDocument();
                    doc.Load(sPlik);

                    // Each KONTO element is one account section. Its first SALDO child gives the
                    // company account, currency, statement number and date that every operation in
                    // that section inherits.
                    XmlNodeList lista = doc.SelectNodes("/WYCIAG/KONTO");

                    // The try in this loop covers a whole KONTO. A missing SALDO, NRB, WAL, NW,
                    // DS, KW or L0 element throws, and the message says the line was skipped. The
                    // remaining operations of that account are skipped too, while later KONTO
                    // sections still load.
                    foreach (XmlNode node in lista)
                    {
                        string sKontoFirmy = "";
                        string sKontoKontrahenta = "";
                        string sWalutaWyc = "";
                        string sData = "";
                        string sNrWyc = "";
                        try
                        {
                        XmlNodeList listaL = node.SelectNodes("SALDO");
                          XmlNode n = listaL[0];

                        sKontoFirmy = n["NRB"].InnerText;
                        sWalutaWyc = n["WAL"].InnerText;
                        sNrWyc = n["NW"].InnerText;
                        // Only the first ten characters of DS are parsed, with the current
                        // culture, so any time part is dropped. The date is passed on as
                        // yyyy-MM-dd text.
                        sData = Convert.ToDateTime( n["DS"].InnerText.Substring(0,10)).ToString("yyyy-MM-dd");

                        listaL = node.SelectNodes("OPERACJE/OPERACJA");

                        foreach (XmlNode nodeL in listaL)
                        {
                            // The amount keeps its own decimal separator. Only spaces, such as
                            // thousands grouping, are removed before it is sent as a string
                            // parameter.
                            string sKwota = nodeL["KW"].InnerText.Replace(" ", "");
                            string sSzczegol = "";
                            // L5 to L8 form the details. A missing element makes nodeL[...] null,
                            // so InnerText throws and the empty catch leaves that piece out. The
                            // Trim after each append keeps a missing piece from leaving a stray
                            // space.
                            try
                            {
                                sSzczegol = BankOperator.UsunZbedneZnaki(nodeL["L5"].InnerText);
                            }
                            catch { }
                            try
                            {
                                sSzczegol = sSzczegol + " " + BankOperator.UsunZbedneZnaki(nodeL["L6"].InnerText);
                            }
                            catch { }

                            sSzczegol = sSzczegol.Trim();

                            try
                            {
                                sSzczegol = sSzczegol + " " + BankOperator.UsunZbedneZnaki(nodeL["L7"].InnerText);
                            }
                            catch { }

                            sSzczegol = sSzczegol.Trim();

                            try
                            {
                                sSzczegol = sSzczegol + " " + BankOperator.UsunZbedneZnaki(nodeL["L8"].InnerText);
                            }
                            catch { }

                            sSzczegol = sSzczegol.Trim();

                            // The contractor name is built the same way from L1 to L4.
                            string sKontrahent = "";
                            try
                            {
                                sKontrahent = BankOperator.UsunZbedneZnaki(nodeL["L1"].InnerText);
                            }
                            catch { }
                            try
                            {
                                sKontrahent = sKontrahent + " " + BankOperator.UsunZbedneZnaki(nodeL["L2"].InnerText);
                            }
                            catch { }

                            sKontrahent = sKontrahent.Trim();

                            try
                            {
                                sKontrahent = sKontrahent + " " + BankOperator.UsunZbedneZnaki(nodeL["L3"].InnerText);
                            }
                            catch { }

                            sKontrahent = sKontrahent.Trim();

                            try
                            {
                                sKontrahent = sKontrahent + " " + BankOperator.UsunZbedneZnaki(nodeL["L4"].InnerText);
                            }
                            catch { }

                            sKontrahent = sKontrahent.Trim();

                            // L0, the contractor account, has no try of its own, so a missing L0
                            // ends the whole KONTO section through the outer catch.
                            string sKontoKontrah = BankOperator.UsunZbedneZnaki(nodeL["L0"].InnerText);
                            
                            Int32 iIdPoz = 0;
                            
                            #region szukaj Id pozycji w szczegolach

                            // The position Id is recovered from an xxx<Id>xxx marker, matched
                            // case-insensitively. IndexOf must be greater than 0, so a marker at
                            // the very start is ignored. Example: in "Faktura 7 xxx123xxx" the
                            // first marker is at 10, so pos is 13, pos2 is 16, s is "123", iIdPoz
                            // becomes 123 and the details are cut to "Faktura 7 ".
                            if (sSzczegol.ToLower().IndexOf("xxx") > 0)
                            {
                                int pos = sSzczegol.ToLower().IndexOf("xxx") + 3;
                                int pos2 = sSzczegol.ToLower().IndexOf("xxx", pos);
                                if (pos2 >= 0)
                                {
                                    string s = BankOperator.MySubstring(sSzczegol, pos, (pos2 - pos));
                                    try
                                    {
                                        // Spaces inside the marker are removed before conversion.
                                        // A non-numeric value falls back to 0, the same value
                                        // stored for rows with no marker.
                                        iIdPoz = Convert.ToInt32(s.Replace(" ", ""));
                                    }
                                    catch
                                    { iIdPoz = 0; }
                                }
                                // pos is at least 4 here, so the details are cut at the opening
                                // marker even when no closing marker was found and no Id was read.
                                if (pos > 3)
                                {
                                    sSzczegol = sSzczegol.Substring(0, (pos - 3));
                                }
                            }

                            #endregion

                            // idSystemu and iIdPoz are integers written into the SQL text; every
                            // string value goes through a parameter. The parameters are cleared
                            // because the same command is reused for every operation.
                            sQuery = "insert into #sm (IdSystemu, Kwota," +
                                "Kontrahent,Szczegol,Waluta," +
                                "KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy) values (" + idSystemu.ToString() + ",@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta," +
                                iIdPoz.ToString() + ",@DataWyc,@NrWyc,@KontoFirmy)"; 
                    
                            dbcmd.CommandText = sQuery;
                            dbcmd.Parameters.Clear();
                            dbcmd.Parameters.AddWithValue("@Kwota", sKwota);
                            // Kontrahent and Szczegol go through MySubstring from 0 for 200
                            // characters. The accounts, currency, date and number are passed as
                            // read.
                            dbcmd.Parameters.AddWithValue("@Kontrahent", BankOperator.MySubstring(sKontrahent, 0, 200));
                            dbcmd.Parameters.AddWithValue("@Szczegol", BankOperator.MySubstring(sSzczegol, 0, 200));
                            dbcmd.Parameters.AddWithValue("@Waluta", sWalutaWyc);
                            dbcmd.Parameters.AddWithValue("@KontoKontrahenta", sKontoKontrah);
                            dbcmd.Parameters.AddWithValue("@DataWyc", sData);
                            dbcmd.Parameters.AddWithValue("@NrWyc", sNrWyc);
                            dbcmd.Parameters.AddWithValue("@KontoFirmy", sKontoFirmy);
                            dbcmd.ExecuteNonQuery();

                            // The counts follow the currency of the KONTO section and include only
                            // operations whose insert ran.
                            if (sWalutaWyc == "PLN")
                                iPozycjiPLN++;
                            else
                                iPozycjiWAL++;
                        }
                        }
                        catch (Exception e)
                        {
                            // Messages reach the delegate by reflection as a string and an int.
                            // Level 2 is used for skipped sections and for the counts; level 1 is
                            // used for the error that stops the load.
                            object[] pars = { "Wystąpił błąd: " + e.Message + " linia została pominięta!", 2 };
                            del.Method.Invoke(del.Target, pars);
                        }
                    }

                    object []pars2 = { "W pliku znaleziono " + iPozycjiPLN.ToString()+" pozycji w PLN", 2 };
                    del.Method.Invoke(del.Target, pars2);

                    pars2[0] = "W pliku znaleziono " + iPozycjiWAL.ToString() + " pozycji w walucie";
                    del.Method.Invoke(del.Target, pars2);

                    // The stored procedure receives the current user Id and the caller's iStatus
                    // as literal numbers and works on the rows staged in #sm. It runs under the
                    // longer _iCmd_TimeOut.
                    sQuery = "exec sp_KONWERTUJ_POZYCJE_WYCIAGOW " + DaneUsera.Id.ToString() + "," + iStatus.ToString();

                    // Clearing keeps the last operation's parameters off this call.
                    dbcmd.Parameters.Clear();
                    dbcmd.CommandText = sQuery;
                    dbcmd.CommandTimeout = _iCmd_TimeOut;
                    dbcmd.ExecuteNonQuery();

                    // The temp table is dropped on the same connection once the procedure has run.
                    // An exception before this point skips the drop.
                    sQuery = "drop table #sm";
                    dbcmd.CommandText = sQuery;
                    dbcmd.ExecuteNonQuery();

                }
                catch (Exception e)
                {
                    // Any failure outside a KONTO section ends the load with result 1. Examples
                    // are an XML file that does not load, an SQL error or a failing stored
                    // procedure. Rows already staged in #sm are then not converted.
                    object[] pars = { "Wystąpił błąd: " + e.Message + " wczytywanie pliku zostało przerwane!", 1 };
                    del.Method.Invoke(del.Target, pars);
                    iWynik = 1;
                }
                finally
                {
                    // dbcmd is still null if opening the connection failed, so it is disposed only
                    // when set.
                    if (dbcmd != null)
                        dbcmd.Dispose();

                    cnn.Close();
                    cnn.Dispose();
                }
                return (iWynik);
            }
            #endregion
            #region znajdz plik do wrzucenia

            /// <summary>
            /// Metoda szuka wolnego pliku o nazwie pochodzącej z sFileName,
            /// pobranym katalogu bazowym oraz dacie systemowej
            /// </summary>
            /// <returns></returns>
            public string ZnajdzPlik(string sWaluta)
            {
                // The search prefix is sFileName plus today's date as yyyy_MM_dd_, placed under
                // sKatalog.
                string sRes = "";
                string searchstring =  sFileName + DateTime.Now.ToString("yyyy_MM_dd_");
             
                    // Both currency branches pass the same prefix and the extension imp to
                    // FindFirstFreeFile.
                    if (sWaluta == "PLN")
                        sRes = FileOperator.FindFirstFreeFile(sKatalog + "\\" + searchstring, "imp");
                    else
                        sRes = FileOperator.FindFirstFreeFile(sKatalog + "\\" + searchstring, "imp");

                    return (sRes);
            }

            #endregion
            #region pobierz dane pliku

            /// <summary>
            /// Builds one comma-separated line per package row, joined by CRLF, and returns the
            /// whole text as the only element of the array. If cnn is closed, Fill opens it and
            /// closes it again; an open connection is left open.
            /// </summary>
            public string[] DajDanePlikuPLN(ref SqlConnection cnn)
            {
                string sZawartoscPliku = "";
                string sPodiuszek = "\"";

                SqlDataAdapter dba = new SqlDataAdapter();
                // UstawZapytanieDa sets the select for package lIdPaczki. Every column read below
                // must be in its result, including xxx and Id.
                BankOperator.UstawZapytanieDa(ref dba, lIdPaczki);
                dba.SelectCommand.Connection = cnn;

                DataSet ds = new DataSet();
                dba.Fill(ds);

                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // Spaces and every occurrence of PL are removed, so a PL-prefixed account
                    // becomes the bare number.
                    string sKontoKontrah = Convert.ToString(row["KontoKontrahent"]).Replace(" ", "");
                    sKontoKontrah = sKontoKontrah.Replace("PL", "");

                    // Field order: type 110, due date, amount, two zero fields, the quoted company
                    // and contractor accounts, the quoted company and contractor blocks, two zero
                    // fields, then the quoted details. Inside each quoted block, lines are
                    // separated by |.
                    sZawartoscPliku += "110,";		//typ

                    DateTime dTermin = Convert.ToDateTime(row["Termin"]);
                    sZawartoscPliku += dTermin.ToString("yyyyMMdd") + ",";			//termin

                    // The amount is written in grosze, so 12.34 becomes 1234. It is rounded to
                    // whole grosze, so no decimal separator is written.
                    double dKwota = Math.Round(Convert.ToDouble(row["Kwota"]) * 100);
                    sZawartoscPliku += Convert.ToString(dKwota) + ",";	        		//kwota*100

                    sZawartoscPliku += "0,";							// SWIFT BANK FIRMY PUSTY
                    sZawartoscPliku += "0,";							// SWIFT BANK KONTRAHENTA PUSTY
                    sZawartoscPliku += sPodiuszek + Convert.ToString(row["KontoFirma"]).Replace(" ","") + sPodiuszek + ",";		//konto firmy z podiuszkiem
                    sZawartoscPliku += sPodiuszek + sKontoKontrah + sPodiuszek + ",";		// konto kontrah.

                    sZawartoscPliku += sPodiuszek + Convert.ToString(row["Firma1"]) + "|";	//zestaw danych firmy
                    sZawartoscPliku += Convert.ToString(row["BankFirma"]) + "|"; //nazwa banku firmy
                    sZawartoscPliku += Convert.ToString(row["Firma3"]) + "|"; // m-sto kod firmy
                    sZawartoscPliku += Convert.ToString(row["Firma4"]) + sPodiuszek + ",";

                    sZawartoscPliku += sPodiuszek + Convert.ToString(row["Kontrahent1"]) + "|";//zestaw danych kontrah.
                    sZawartoscPliku += Convert.ToString(row["Kontrahent2"]) + "|";
                    sZawartoscPliku += Convert.ToString(row["Kontrahent3"]) + "|";
                    sZawartoscPliku += Convert.ToString(row["Kontrahent4"]) + "|";
                    // The contractor block ends with the bank name, taken through MySubstring from
                    // 0 for 35 characters, and a trailing | before the closing quote.
                    sZawartoscPliku += BankOperator.MySubstring(Convert.ToString(row["BankKontrahent"]), 0, 35) + "|" + sPodiuszek + ",";
                    
                    sZawartoscPliku += "0,";							// SWITCH 0
                    sZawartoscPliku += "0,";							// SWITCH 0

                    sZawartoscPliku += sPodiuszek + Convert.ToString(row["Szczegol1"]) + "|";// szczegoly operacji
                    sZawartoscPliku += Convert.ToString(row["Szczegol2"]) + "|";
                    sZawartoscPliku += Convert.ToString(row["Szczegol3"]) + "|";
                    // When the xxx column is "0", the last detail line gets xxx<Id>xxx appended.
                    // This is the marker that PobierzDaneWyciagu extracts from statement details
                    // to fill IdPozycji.
                    if (Convert.ToString(row["xxx"]) == "0")
                        sZawartoscPliku += Convert.ToString(row["Szczegol4"]) + "xxx" + Convert.ToString(row["Id"]) + "xxx" + sPodiuszek;
                    else
                        sZawartoscPliku += Convert.ToString(row["Szczegol4"]) + sPodiuszek;

                    sZawartoscPliku += "\r\n";
                }
                ds.Dispose();
                dba.Dispose();

                // This drops the final "\r\n". With no rows the string stays empty.
                if (sZawartoscPliku.Length >= 2) sZawartoscPliku = sZawartoscPliku.Substring(0, sZawartoscPliku.Length - 2);

                string[] arRes = { sZawartoscPliku };

                return (arRes);
            }

            /// <summary>
            /// pobiera zawartosc pliku dla walut obcych
            /// </summary>
            /// <param name="cnn"></param>
            /// <returns></returns>
            public string[] DajDanePlikuWAL(ref SqlConnection cnn)
            {
                // Builds a tagged text file: a header written once with the first row and holding
                // totals over all rows, then one block per row. Each line starts with CRLF instead
                // of ending with it, so the text begins with an empty line.
                string sZawartoscPliku = "";
                int iPozycji = 0;
                string endl = "\r\n";

                bool once = true;
                double dSumaKwot = 0;
                int iIloscPozycji = 0;   

                string plik = "";
                // ZnajdzPlik returns a path. Keeping the text from the sFileName plus date prefix
                // onward leaves only the file name, which goes into :07:. If the prefix is absent,
                // IndexOf gives -1 and Substring throws.
                plik = ZnajdzPlik("USD");
                int ind = plik.IndexOf(sFileName + DateTime.Now.ToString("yyyy_MM_dd_"));
                plik = plik.Substring(ind);

                #region ZSUMUJ KWOTY

                SqlDataAdapter dba = new SqlDataAdapter();
                BankOperator.UstawZapytanieDa(ref dba, lIdPaczki);
                dba.SelectCommand.Connection = cnn;

                DataSet ds = new DataSet();
                dba.Fill(ds);

                // The first pass counts and sums all rows so the header, written with the first
                // row, can carry the totals. Example: rows of 100.5 and 200 give :03: 2 and :02:
                // 300.5, because any culture comma from Convert.ToString is turned into a dot.
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    iIloscPozycji++;
                    dSumaKwot += Convert.ToDouble(row["Kwota"]);
                }
                #endregion

                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    #region koszt przelewu
                    
                    String sKosztPrzelewu = "";

                    // The transfer cost of the row's bank system is looked up per row on its own
                    // connection. On error a message box is shown, the cost stays empty and
                    // processing continues.
                    SqlConnection cn = new SqlConnection(WelvaNex.CurrCnnStr);
                    SqlCommand cmd = new SqlCommand("select w.KosztPrzelewu from tbl_WybraneSystemy w inner join tbl_mapowanieKont m on w.id = m.idSystem  where m.id =" + Convert.ToString(row["IdSystemBankowy"]), cn);
                    try
                    {
                        cn.Open();
                        sKosztPrzelewu = Convert.ToString(cmd.ExecuteScalar());
                           

                    }
                    catch
                    {
                        MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!", "");
                    }
                    finally
                    {
                        cn.Close();
                        cn.Dispose();
                        cmd.Dispose();
                    }

                    #endregion

                    #region zmien na przedstawiciela obciążającego
                    SqlDataAdapter da = new SqlDataAdapter("Select * from tbl_Pozycje", WelvaNex.CurrCnnStr);


                    try
                    {
                        // A non-empty KosztPrzelewu on the position itself replaces the system
                        // cost. Errors in this lookup are swallowed and the system cost is kept.
                        cn = new SqlConnection(WelvaNex.CurrCnnStr);
                        cmd = new SqlCommand("select KosztPrzelewu from tbl_Pozycje w where w.id =" + Convert.ToString(row["Id"]), cn);
                        try
                        {
                            cn.Open();

                            if (cmd.ExecuteScalar() != null)
                               
                                if (cmd.ExecuteScalar().ToString() != "")
                                {
                                {
                                     sKosztPrzelewu = Convert.ToString(cmd.ExecuteScalar());
                                }
                            }

                        }
                        catch
                        {
                       
                        }
                        finally
                        {
                            cn.Close();
                            cn.Dispose();
                            cmd.Dispose();
                        }
                     
                    }
                    catch
                    {
                        MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!", "");
                    }
                    finally
                    {
                        da.Dispose();
                    }

                    #endregion
                    
                    iPozycji++;
                    


                    string sKontoKontrah = Convert.ToString(row["KontoKontrahent"]);

                    DateTime dTermin;
                    // The header is written with the first row only: :01: today, :02: the sum,
                    // :03: the count, :04: the bank code, :05: the company name lines and :07: the
                    // file name.
                    if (once)
                    {
                        once = false;
                        // naglowek pierwszej wiadomosci


                        sZawartoscPliku += endl + ":01:" + DateTime.Now.ToString("yyyyMMdd");
                        sZawartoscPliku += endl + ":02:" + Convert.ToString(dSumaKwot).Replace(",", ".");
                        sZawartoscPliku += endl + ":03:" + Convert.ToString(iIloscPozycji);

                        string sZnak27 = "";
                        // Without SWIFTFirma, the code is taken from KontoFirma through
                        // MySubstring from index 2 for 8 characters. If that is empty too, eleven
                        // x characters are written.
                        if (Convert.ToString(row["SWIFTFirma"]) == "")
                            sZnak27 = BankOperator.MySubstring( Convert.ToString(row["KontoFirma"]),2,8);
                        else
                            sZnak27 = Convert.ToString(row["SWIFTFirma"]);

                        if (sZnak27 == "") sZnak27 = "xxxxxxxxxxx";

                        sZawartoscPliku += endl + ":04:" + sZnak27;
                        sZawartoscPliku += endl + ":05:" + BankOperator.conwert26(Convert.ToString(row["Firma1"]));
                        sZawartoscPliku += endl + BankOperator.conwert26(Convert.ToString(row["Firma2"]));
                        sZawartoscPliku += endl + BankOperator.conwert26(Convert.ToString(row["Firma3"]));
                        sZawartoscPliku += endl + BankOperator.conwert26(Convert.ToString(row["Firma4"]));
        
                        // The file name is uppercased and followed by a bare LF, in addition to
                        // the CRLF that starts the next line.
                        sZawartoscPliku += endl + ":07:" + BankOperator.conwert26(plik).ToUpper() + '\n';
                    }

                    // :20: is today's date followed by eight zeros, the same for every row.
                    sZawartoscPliku += endl + ":20:" + DateTime.Now.ToString("yyyyMMdd") + "00000000";

                    dTermin = Convert.ToDateTime(row["Termin"]);
                    // :32A: joins the due date as yyMMdd, the uppercased currency and the amount
                    // with any comma turned into a dot. Example: currency usd and amount 1234,5
                    // append USD1234.5 after the six-digit date.
                    sZawartoscPliku += endl + ":32A:" + dTermin.ToString("yyMMdd");          //termin
                    sZawartoscPliku += Convert.ToString(row["Waluta"]).ToUpper();
                    sZawartoscPliku += Convert.ToString(row["Kwota"]).Replace(",", ".");

                    // :50: carries the company lines as stored, while :05: in the header sends
                    // them through conwert26.
                    sZawartoscPliku += endl + ":50:" + Convert.ToString(row["Firma1"]);
                    sZawartoscPliku += endl + Convert.ToString(row["Firma2"]);
                    sZawartoscPliku += endl + Convert.ToString(row["Firma3"]);
                    sZawartoscPliku += endl + Convert.ToString(row["Firma4"]);

                    sZawartoscPliku += endl + ":52A:/A/" + Convert.ToString(row["KontoFirma"]);
                    sZawartoscPliku += endl + Convert.ToString(row["SWIFTFirma"]);

                    // The :57A: branch tests the contractor's SWIFT code. An
                    // empty one writes 11 spaces.
                    if (Convert.ToString(row["SWIFTKontrahent"]) == "") 
                        sZawartoscPliku += endl + ":57A:           ";
                    else
                        sZawartoscPliku += endl + ":57A:" + Convert.ToString(row["SWIFTKontrahent"]);
                    
                    sZawartoscPliku += endl + ":59:" + sKontoKontrah;
                    
                    // All four name lines are written into :59:, uppercased and passed through
                    // conwert26.
                    sZawartoscPliku += endl + BankOperator.conwert26(Convert.ToString(row["Kontrahent1"])).ToUpper();
                    sZawartoscPliku += endl + BankOperator.conwert26(Convert.ToString(row["Kontrahent2"])).ToUpper();
                    sZawartoscPliku += endl + BankOperator.conwert26(Convert.ToString(row["Kontrahent3"])).ToUpper();
                    sZawartoscPliku += endl + BankOperator.conwert26(Convert.ToString(row["Kontrahent4"])).ToUpper();

                    sZawartoscPliku += endl + ":70:" + BankOperator.conwert26(Convert.ToString(row["Szczegol1"])).ToUpper(); ;
                    sZawartoscPliku += endl + BankOperator.conwert26(Convert.ToString(row["Szczegol2"])).ToUpper();
                    sZawartoscPliku += endl + BankOperator.conwert26(Convert.ToString(row["Szczegol3"])).ToUpper();
                    if (Convert.ToString(row["xxx"]) == "0")
                        sZawartoscPliku += endl + BankOperator.conwert26(Convert.ToString(row["Szczegol4"])).ToUpper() + "xxx" + Convert.ToString(row["Id"]) + "xxx";
                    else
                        sZawartoscPliku += endl + BankOperator.conwert26(Convert.ToString(row["Szczegol4"])).ToUpper();
               
                    // :71A: closes each row block with the cost found above, or is empty if both
                    // lookups gave nothing.
                    sZawartoscPliku += endl+":71A:"+sKosztPrzelewu;
                }
                ds.Dispose();
                dba.Dispose();

                // Unlike the PLN builders, nothing is trimmed from the end of the text.
                string[] arRes = { sZawartoscPliku };

                return (arRes);
            }
            #endregion
        }

        #endregion
        #region BANKI MULTICASH

        internal partial class Multicash
        {
            /// <summary>
            /// The file name base and its two extensions: ZnajdzPlik uses pli for PLN and pla for
            /// other currencies.
            /// </summary>
            private const string sFileName = "MCPLA";            // nazwa pliku
            private const string sFileExtPLN = "pli";             // rozszerzenie pliku w zł.
            private const string sFileExtWAL = "pla";             // rozszerzenie pliku dewiz.

            // ścieżka, do której plik trafi
            string sKatalog = "";
            /// w jakiej walucie
            string sWaluta = "";
            // identyfikator pobieranej paczki
            Int64 lIdPaczki = 0;
            //plik wyci;gu
            string sPlik= "";

            /// <summary>
            /// Export constructor: sets the directory, currency and payment package; sPlik stays
            /// empty.
            /// </summary>
            public Multicash(string Katalog, string Waluta, Int64 IdPaczki)
            {
                sKatalog = Katalog;
                sWaluta = Waluta;
                lIdPaczki = IdPaczki;
            }
            /// <summary>
            /// Import constructor: only the statement path is set, so ZnajdzPlik and the
            /// DajDanePliku methods would work with an empty sKatalog and package 0.
            /// </summary>
            public Multicash(string splik)
            {
                sPlik = splik;
            }
            #region pobieranie danych wyciagu zewnetrznego

            /// <summary>
            /// Pobiera dane wyciągu, który ma być wczytany 
            /// </summary>
            public Int32 PobierzDaneWyciagu(Delegate del, int iStatus, int idSystemu)
            {
                // Result codes are as in the HomeNet reader: 0 on success, 1 on an exception and 2
                // when sPlik does not exist. Here the loop has no per-line try, so one bad line
                // stops the whole file.
                Int32 iWynik = 0;
                Int32 iPozycjiPLN = 0;
                Int32 iPozycjiWAL = 0;

                if (!FileOperator.CzySciezkaIstnieje(sPlik))
                    return 2;


                SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);
                string sQuery = BankOperator.HashSMCreate();
                SqlCommand dbcmd = null;
                try
                {
                    cnn.Open();
                    // The active account mappings are loaded once. Each line's contractor account
                    // text is looked up in OdpowiednikTekstowy and replaced by the mapped Konto.
                    SqlDataAdapter dba = new SqlDataAdapter("select * from tbl_MapowanieKont where akt = 1", cnn);
                    DataSet ds = new DataSet();
                    dba.Fill(ds, "Konta");

                    dbcmd = new SqlCommand(sQuery, cnn);
                    dbcmd.ExecuteNonQuery();

                    TextReader tr = new StreamReader(sPlik, Encoding.Default);
                    string linia;
                    // This local sWaluta hides the class field of the same name.
                    string sWaluta = "PLN";
                    string sKontoFirmy ="";
                    string sKontoKontrah = "";
                    while ((linia = tr.ReadLine()) != null)
                    {
                        // Carets become double quotes, and then all double quotes and apostrophes
                        // are removed, so none of the three reaches the split fields or the filter
                        // below.
                        linia = linia.Replace("^", "\"");
                        linia = linia.Replace("'", "");
                        linia = linia.Replace("\"", "");

                        // Fields used by index: 0 company account, 1 date, 2 currency, 5
                        // contractor account, 8 and 9 contractor name, 10 and 11 statement number,
                        // 12 amount and 14 details. A line that is too short throws and ends the
                        // load.
                        string[] dane = linia.Split("|".ToCharArray());

                        sWaluta = dane[2];
                        sKontoFirmy = dane[0].Trim();
                        sKontoKontrah = dane[5].Trim();

                        // The account text sits inside a quoted filter literal; apostrophes were
                        // already removed from the line. Only the first match is used.
                        DataRow[] drkont = ds.Tables["Konta"].Select("OdpowiednikTekstowy = '" + sKontoKontrah + "'");
                        if (drkont.Length > 0)
                        {
                                     
                            sKontoKontrah = Convert.ToString( drkont[0]["Konto"]) ;
                              
                           
                        }
                         drkont = null;

                        // The date field gets a leading 20. A blank eight-character date gives "20
                        // ", which is rejected below.
                        string sData = "20" + dane[1];
                        // A comma decimal separator becomes a dot; the amount stays a string.
                        string sKwota = dane[12].Replace(",",".");
                        sKwota = sKwota.Trim();
                        string sSzczegol = BankOperator.UsunZbedneZnaki(dane[14]); 
                        sSzczegol = sSzczegol.Trim();
                        // Each pass turns a run of n spaces into ceil(n/2) spaces. Six passes
                        // bring any run of up to 64 spaces down to one: 64, 32, 16, 8, 4, 2, 1.
                        sSzczegol = sSzczegol.Replace("  ", " ");
                        sSzczegol = sSzczegol.Replace("  ", " ");
                        sSzczegol = sSzczegol.Replace("  ", " ");
                        sSzczegol = sSzczegol.Replace("  ", " ");
                        sSzczegol = sSzczegol.Replace("  ", " ");
                        sSzczegol = sSzczegol.Replace("  ", " ");

                        // The two name fields are joined without a separator. The five passes
                        // below collapse runs of up to 32 spaces.
                        string sKontrahent = BankOperator.UsunZbedneZnaki(dane[8]) + BankOperator.UsunZbedneZnaki(dane[9]);
                        sKontrahent = sKontrahent.Trim();
                        sKontrahent = sKontrahent.Replace("  ", " ");
                        sKontrahent = sKontrahent.Replace("  ", " ");
                        sKontrahent = sKontrahent.Replace("  ", " ");
                        sKontrahent = sKontrahent.Replace("  ", " ");
                        sKontrahent = sKontrahent.Replace("  ", " ");

                        // The statement number is field 11 followed by field 10, both trimmed.
                        string sNrWyciagu = dane[11].Trim() + dane[10].Trim();

                        Int32 iIdPoz = 0;

                        #region szukaj Id pozycji w szczegolach

                        // This is the same xxx<Id>xxx extraction as in HomeNet, except that the
                        // details are cut only when a closing marker follows with at least one
                        // character between the markers.
                        if (sSzczegol.ToLower().IndexOf("xxx") > 0)
                        {
                            int pos = sSzczegol.ToLower().IndexOf("xxx") + 3;
                            int pos2 = sSzczegol.ToLower().IndexOf("xxx", pos);
                            if (pos2 > pos)
                            {
                                string s = sSzczegol.Substring(pos, pos2 - pos);
                                try
                                {
                                    iIdPoz = Convert.ToInt32(s.Replace(" ", ""));
                                }
                                catch
                                { iIdPoz = 0; }

                                sSzczegol = sSzczegol.Substring(0, (pos - 3));
                            }
                         
                        }

                        #endregion

                        // A line whose date field is eight spaces is reported at level 2 and not
                        // inserted, but the currency counters below still count it.
                        if (sData != "20        ")
                        {
                            sQuery = "insert into #sm (IdSystemu, Kwota," +
                                        "Kontrahent,Szczegol,Waluta," +
                                        "KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy) values (" + idSystemu.ToString() + ",@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta," +
                                        iIdPoz.ToString() + ",@DataWyc,@NrWyc,@KontoFirmy)";
                            dbcmd.CommandText = sQuery;
                            dbcmd.Parameters.Clear();
                            dbcmd.Parameters.AddWithValue("@Kwota", sKwota);
                            dbcmd.Parameters.AddWithValue("@Kontrahent", BankOperator.MySubstring(sKontrahent, 0, 200));
                            dbcmd.Parameters.AddWithValue("@Szczegol", BankOperator.MySubstring(sSzczegol, 0, 200));
                            dbcmd.Parameters.AddWithValue("@Waluta", sWaluta);
                            dbcmd.Parameters.AddWithValue("@KontoKontrahenta", sNrWyciagu);
                            dbcmd.Parameters.AddWithValue("@DataWyc", sData);
                            // An empty sKontoFirmy is sent as "0" in its parameter.
                            dbcmd.Parameters.AddWithValue("@NrWyc", (sKontoFirmy == "" ? "0" : sKontoFirmy));
                            dbcmd.Parameters.AddWithValue("@KontoFirmy", sKontoKontrah);
                            dbcmd.ExecuteNonQuery();
                        }
                        else
                        {
                            object[] pars = { "W pliku znaleziono pozycję z nieprawidłową datą - pozycja została pominięta", 2 };
                            del.Method.Invoke(del.Target, pars);
                        }
                        if (sWaluta == "PLN")
                            iPozycjiPLN++;
                        else
                            iPozycjiWAL++;
                    }
                    object[] pars2 = { "W pliku znaleziono " + iPozycjiPLN.ToString() + " pozycji w PLN", 2 };
                    del.Method.Invoke(del.Target, pars2);

                    pars2[0] = "W pliku znaleziono " + iPozycjiWAL.ToString() + " pozycji w walucie";
                    del.Method.Invoke(del.Target, pars2);

                    sQuery = "exec sp_KONWERTUJ_POZYCJE_WYCIAGOW " + DaneUsera.Id.ToString() + "," + iStatus.ToString();

                    dbcmd.Parameters.Clear();
                    dbcmd.CommandText = sQuery;
                    dbcmd.CommandTimeout = _iCmd_TimeOut;
                    dbcmd.ExecuteNonQuery();
                    // The reader is closed only after the stored procedure has finished.
                    tr.Close();

                    dba.Dispose();
                    ds.Dispose();
                }
                catch (Exception e)
                {
                    // The message adds the line number of the top stack frame. Without debug
                    // symbols GetFileLineNumber returns 0, and if there is no frame x?. yields
                    // null, which concatenates as empty text.
                    var st = new System.Diagnostics.StackTrace(e, true);
                    var x = st.GetFrame(0);
                    object[] pars = { "Wystąpił błąd: " + e.Message + " wczytywanie pliku zostało przerwane!  w linii " + x?.GetFileLineNumber(), 1 };
                    
                    del.Method.Invoke(del.Target, pars);
                    iWynik = 1;
                }
                finally
                {
                    if (dbcmd != null)
                        dbcmd.Dispose();

                    cnn.Close();
                    cnn.Dispose();
                }

                return (iWynik);
            }
            #endregion


            #region znajdz plik do wrzucenia

            /// <summary>
            /// Metoda szuka wolnego pliku o nazwie pochodzącej z sFileName,
            /// pobranym katalogu bazowym oraz dacie systemowej
            /// </summary>
            /// <returns></returns>
            public string ZnajdzPlik(string sWaluta)
            {
                // PLN files are searched as sFileName plus today's yyyy_MM_dd_ with extension pli.
                // Other currencies use sFileName alone with pla, so their name carries no date.
                string sRes = "";
                string searchstring = sFileName  + DateTime.Now.ToString("yyyy_MM_dd_");
                if (sWaluta == "PLN")
                    sRes = FileOperator.FindFirstFreeFile(sKatalog + "\\" + searchstring, sFileExtPLN);
                else
                    sRes = FileOperator.FindFirstFreeFile(sKatalog + "\\" + sFileName, sFileExtWAL);

                return (sRes);
            }

            #endregion
            #region pobierz dane pliku

            public string[] DajDanePlikuPLN(ref SqlConnection cnn)
            {
                
                // Builds one comma-separated line per package row and returns the text as the only
                // array element. Split-payment rows (CzySP) get a structured details block instead
                // of plain detail lines.
                string sZawartoscPliku = "";
                string sPodiuszek = "\"";

                SqlDataAdapter dba = new SqlDataAdapter();
                BankOperator.UstawZapytanieDa(ref dba, lIdPaczki);
                dba.SelectCommand.Connection = cnn;

                DataSet ds = new DataSet();
                // CommandTimeout is in seconds, so the select gets a very long limit.
                dba.SelectCommand.CommandTimeout = 60000;
                

                dba.Fill(ds);
                // MC1 to MC4 are progress markers written to the log.
                log.Log("MC1", "", "", "DajDanePlikuPLN");
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // CzySP is compared as lowercase text, so a boolean true converts to "True"
                    // and then to "true".
                    string czySP = Convert.ToString(row["CzySP"]).ToLower();
                    string vat = "0";
                    if (row["VAT"]!=System.DBNull.Value)
                    {
                        // VAT is rounded to two places and formatted with optional integer digits,
                        // so 23.456 gives 23,46 and 0.5 gives ,50 with no leading zero. A null VAT
                        // stays "0".
                        vat = Math.Round(Convert.ToDouble(row["VAT"]),2).ToString("##########.00").Replace(".", ",");
                    }
                    string sNIP = Convert.ToString(row["NIP"]).Replace("-", "");
                    // Pipes become slashes so they cannot split the output blocks, and brackets
                    // are dropped. An empty invoice number falls back to Szczegol1 through
                    // MySubstring from 0 for 35 characters.
                    string numerFaktury = Convert.ToString(row["NrFaktury"]).ToString().Replace("|", "/");
                    numerFaktury = numerFaktury.Replace("[","");
                    numerFaktury = numerFaktury.Replace("]","");
                
                    if (numerFaktury == "")
                        numerFaktury = BankOperator.MySubstring(Convert.ToString(row["Szczegol1"]), 0, 35);
                    log.Log("MC2", "", "", "DajDanePlikuPLN");
                    string sKontoKontrah = Convert.ToString(row["KontoKontrahent"]).Replace(" ", "").Trim();
                    sKontoKontrah = sKontoKontrah.Replace("PL", "");

                    sZawartoscPliku += "110,";		//typ

                    DateTime dTermin = Convert.ToDateTime(row["Termin"]);
                    sZawartoscPliku += dTermin.ToString("yyyyMMdd") + ",";			//termin

                    double dKwota = Math.Round(Convert.ToDouble(row["Kwota"]) * 100);
                    sZawartoscPliku += Convert.ToString(dKwota) + ",";	        		//kwota*100
                    // The bank code field comes from the company account with PL removed, through
                    // MySubstring from index 2 for 8 characters.
                    string sKontoFirmy = Convert.ToString(row["KontoFirma"]).Trim().Replace("PL", "");
                    sZawartoscPliku += BankOperator.MySubstring(sKontoFirmy, 2, 8) + ","; //SWIFT

                    sZawartoscPliku += "0,";							// SWIFT BANK KONTRAHENTA PUSTY

                    // With PLIEx set to 1, the company account is written as stored and the
                    // contractor account gets PL back in front; otherwise PL is removed from both.
                    if (IniOperator.CzytajIni(WelvaNex.GlbalIni, "Ustawienia", "PLIEx") == "1"){

                        sZawartoscPliku += sPodiuszek + Convert.ToString(row["KontoFirma"]) + sPodiuszek + ",";		//konto firmy z podiuszkiem
                        sZawartoscPliku += sPodiuszek +"PL"+ sKontoKontrah + sPodiuszek + ","; // konto kontrah.

                    }
                    else
                    {
                        sZawartoscPliku += sPodiuszek + Convert.ToString(row["KontoFirma"]).Replace("PL", "") + sPodiuszek + ",";		//konto firmy z podiuszkiem
                        sZawartoscPliku += sPodiuszek +  sKontoKontrah + sPodiuszek + ","; // konto kontrah.
                    }


                    sZawartoscPliku += sPodiuszek + Convert.ToString(row["Firma1"]) + "|";	//zestaw danych firmy
                    sZawartoscPliku += Convert.ToString(row["BankFirma"]) + "|"; //nazwa banku firmy
                    sZawartoscPliku += Convert.ToString(row["Firma3"]) + "|"; // m-sto kod firmy
                    sZawartoscPliku += Convert.ToString(row["Firma4"]) + sPodiuszek + ",";

                    // PominAdresKHMulticash set to 1 blanks the third and fourth contractor lines
                    // in the DataRow itself, before they are written.
                    string pominadresy =  WelvaNex.CzytajINI("PominAdresKHMulticash");
                    if (pominadresy == "1")
                    {
                      
                        row["Kontrahent3"] = "";
                        row["Kontrahent4"] = "";

                    }
               

                    // Double quotes are removed from the contractor lines because the whole block
                    // is wrapped in quotes. The second line is cut to 34 characters with Remove.
                    sZawartoscPliku += sPodiuszek + Convert.ToString(row["Kontrahent1"]).Replace("\"","") + "|";//zestaw danych kontrah.
                    if (row["Kontrahent2"].ToString().Length > 34)
                    {
                        sZawartoscPliku += Convert.ToString(row["Kontrahent2"]).Remove(34).Replace("\"", "") + "|";
                    }
                    else
                    {
                        sZawartoscPliku += Convert.ToString(row["Kontrahent2"]).Replace("\"", "") + "|";
                    }
                    sZawartoscPliku += Convert.ToString(row["Kontrahent3"]).Replace("\"", "") + "|";
                    sZawartoscPliku += Convert.ToString(row["Kontrahent4"]).Replace("\"", "") + sPodiuszek + ",";

                    sZawartoscPliku += "0,";							// SWITCH 0

                    // Contractor bank code: for accounts longer than 10 characters, the characters
                    // at positions 2 to 9; otherwise the whole account.
                    if (sKontoKontrah.Length > 10) sZawartoscPliku += sKontoKontrah.Substring(2, 8) + ","; else sZawartoscPliku += sKontoKontrah + ",";
                 
                    log.Log("MC3", "", "", "DajDanePlikuPLN");

                    // Split-payment rows replace the details block with a structured /VAT/, /IDC/,
                    // /INV/, /TXT/ text.
                    if (czySP == "true")
                    {
                        // PrzecinekVAT set to 1 keeps a comma as the VAT decimal separator; any
                        // other value switches it to a dot.
                        if (WelvaNex.CzytajINI("PrzecinekVAT") == "1")
                            vat = vat.Replace(".", ",");
                        else
                            vat = vat.Replace(",", ".");

                        string trescInstrukcji = "";
                        string rest = "";

                        //na potrzeby spl
                        rest += sPodiuszek;
                        rest += "/VAT/" + vat;
                        rest += "/IDC/" + sNIP;
                        if (numerFaktury == "")
                            numerFaktury = BankOperator.MySubstring(Convert.ToString(row["Szczegol1"]), 0, 35);
                        // When bit 64 of status is set, the invoice number is replaced by the
                        // yyyy-MM of the matching fk.dokumenty document date. If that lookup or
                        // conversion fails, the yyyy-MM of termin is used.
                        if ((Convert.ToInt16(row["status"]) & 64) == 64)
                        {
                            string data;
                            try
                            {
                                data = WelvaNex.DajWartosc("select top 1 datadok from fk.dokumenty where nazwa like '" + numerFaktury.Replace("'", "''") + "'", WelvaNex.BazaFKCnnStr);
                                numerFaktury = Convert.ToDateTime(data).ToString("yyyy-MM").ToString();
                            }
                            catch
                            {
                                numerFaktury = ((DateTime)(row["termin"])).ToString("yyyy-MM").ToString();
                            }

                        }
                        // The invoice number goes through MySubstring from 0 for 33 characters and
                        // then through WytnijWNawiasach.
                        numerFaktury = WelvaNex.WytnijWNawiasach(BankOperator.MySubstring(numerFaktury, 0, 33));
                        rest += "/INV/" + numerFaktury;
                        trescInstrukcji += "/TXT/";
                        // /TXT/ plus the optional marker and Szczegol1 is taken through
                        // MySubstring from 0 for 33 characters, so a long detail can cut into the
                        // marker.
                        if (Convert.ToString(row["xxx"]) == "0")
                            trescInstrukcji += "xxx" + Convert.ToString(row["Id"]) + "xxx " + Convert.ToString(row["Szczegol1"]);
                        else
                            trescInstrukcji += Convert.ToString(row["Szczegol1"]);
                        rest += BankOperator.MySubstring(trescInstrukcji, 0, 33);

                        // The text is split into four pipe-separated parts of 36, 35, 35 and 35
                        // characters. The opening quote counts in the first part, so that part
                        // holds 35 characters of data. Pipes are removed first so they cannot add
                        // extra parts.
                        rest = rest.Replace("|", ""); 
                        sZawartoscPliku += BankOperator.MySubstring(rest, 0, 36) + "|" + BankOperator.MySubstring(rest, 36, 35) + "|" + BankOperator.MySubstring(rest, 71, 35) + "|" + BankOperator.MySubstring(rest, 106, 35);
                        sZawartoscPliku += sPodiuszek + ",";
                    }
                    else
                    {
                        // Regular rows write Szczegol1 to Szczegol4, each through MySubstring from
                        // 0 for 35 characters.
                        sZawartoscPliku += sPodiuszek + BankOperator.MySubstring(Convert.ToString(row["Szczegol1"]), 0, 35) + "|"; // szczegoly operacji

                        sZawartoscPliku += BankOperator.MySubstring(Convert.ToString(row["Szczegol2"]), 0, 35) + "|";
                        sZawartoscPliku += BankOperator.MySubstring(Convert.ToString(row["Szczegol3"]), 0, 35) + "|";
                        // Szczegol4 is shortened so that it and the marker fit in 35 characters.
                        // For Id 4567 the marker xxx4567xxx has 10 characters, leaving 25 for the
                        // text.
                        if (Convert.ToString(row["xxx"]) == "0")
                            sZawartoscPliku += BankOperator.MySubstring(Convert.ToString(row["Szczegol4"]), 0, 35 - ("xxx" + Convert.ToString(row["Id"]) + "xxx").ToString().Length) + "xxx" + Convert.ToString(row["Id"]) + "xxx" + sPodiuszek + ",";
                        else
                            sZawartoscPliku += BankOperator.MySubstring(Convert.ToString(row["Szczegol4"]), 0, 35) + sPodiuszek + ",";
                    }
                    log.Log("MC4", "", "", "DajDanePlikuPLN");

                    // Two empty quoted fields follow the details block.
                    sZawartoscPliku += sPodiuszek + sPodiuszek + ",";		//TXT

                    sZawartoscPliku += sPodiuszek + sPodiuszek + ",";		// identyfikator wg US 5/10/15/20


                    
                    // The last field is a quoted 53 for split-payment rows and 51 for the rest.
                    // Each line ends with CRLF, and the final one is removed after the loop.
                    if (czySP == "true")
                    {
                        sZawartoscPliku += sPodiuszek + "53" + sPodiuszek + "\r\n";		// rozne, wiem co
                    }
                    else
                    {
                        sZawartoscPliku += sPodiuszek + "51" + sPodiuszek + "\r\n";		// rozne, wiem co
                    }
                }
                ds.Dispose();
                dba.Dispose();
                // MC5 writes the entire file text to the log before the trailing CRLF is removed.
                log.Log("MC5" + sZawartoscPliku, "", "", "DajDanePlikuPLN");
                // This drops the final "\r\n". With no rows the string stays empty.
                if (sZawartoscPliku.Length >= 2) sZawartoscPliku = sZawartoscPliku.Substring(0, sZawartoscPliku.Length - 2);

                string[] arRes = { sZawartoscPliku };
                

                return (arRes);
            }
            #endregion
        }
        #endregion

    }
}
