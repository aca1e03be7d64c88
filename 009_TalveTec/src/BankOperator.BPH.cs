/*
 * Builds the text of outgoing transfer files for one payment batch, which
 * BankOperator.UstawZapytanieDa selects by lIdPaczki. DajDanePlikuPLN writes one comma-separated
 * record per row, with multi-line fields joined by "|" inside quotes, and a different description
 * field when the row is marked CzySP. DajDanePlikuWAL writes one fully quoted, semicolon-separated
 * record per row for foreign-currency transfers. Both run the batch query on the connection the
 * caller passes, fill a DataSet, and return the whole file as the single element of a string
 * array.
 */
using System;
using System.Windows.Forms;
using TalveTec.Properties;
using System.Data.SqlClient;
using System.Data;

namespace TalveTec
{
    partial class BankOperator
    {
        internal partial class DBDirect
        {
            /// <summary>
            /// Each record is the fixed tag 110, the payment date (Termin, yyyyMMdd), the amount in
            /// grosze, eight characters of KontoFirma after its first two, a 0, and the quoted
            /// payer and payee accounts. Then come the payer and payee names, a 0, the payee's
            /// short account, the description, two empty quoted fields and a quoted code of 53 or
            /// 51. An empty batch returns a one-element array holding an empty string.
            /// </summary>
            public string[] DajDanePlikuPLN(ref SqlConnection cnn)
            {
                string sOut = "";
                string LS = "\"";
                SqlDataAdapter _sda = new SqlDataAdapter();
                // Only the connection is attached here, because the query itself is set on the
                // adapter for this batch. SqlDataAdapter.Fill opens a closed connection itself and
                // closes it again afterward.
                BankOperator.UstawZapytanieDa(ref _sda, lIdPaczki);
                _sda.SelectCommand.Connection = cnn;
                DataSet ds = new DataSet();
                _sda.Fill(ds);
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // CzySP is compared as lower-case text, so a bit value converted to "True"
                    // matches "true" below. DBNull converts to an empty string, so such a row is
                    // treated as a normal transfer.
                    string s = Convert.ToString(row["CzySP"])?.ToLower();
                    string VAT = "0";
                    if (row["VAT"] != System.DBNull.Value)
                    {
                        // The format string writes the current culture's decimal separator, so a
                        // dot is swapped for a comma to get one form. For example, 23.456 rounds
                        // to 23.46 and is held as "23,46" until the INI setting below picks the
                        // separator.
                        VAT = Math.Round(Convert.ToDouble(row["VAT"]), 2).ToString("#########0.00")?.Replace(".", ",") ?? "0";
                    }

                    // Dashes are removed from the NIP, so 123-456-78-90 becomes 1234567890.
                    string NIPIDC = Convert.ToString(row["NIP"])?.Replace("-", "") ?? "";
                    
                    // "|" separates lines inside quoted fields, so any pipe in the invoice number
                    // becomes "/" and square brackets are dropped. When there is no invoice
                    // number, the first 35 characters of Szczegol1 are used instead.
                    string NrFaktury = Convert.ToString(row["NrFaktury"])?.ToString()?.Replace("|", "/").Replace("[", "").Replace("]", "") ?? "";
                            if (NrFaktury == "") NrFaktury = MySubstring(Convert.ToString(row["Szczegol1"]), 0, 35);
                    string KontoKontrahent;
                    // Spaces are removed before the account is quoted and before its length picks
                    // the short form written after the names.
                    KontoKontrahent = Convert.ToString(row["KontoKontrahent"]).Replace(" ", "");
                    sOut = sOut + "110,";
                    sOut = sOut + Convert.ToDateTime(row["Termin"]).ToString("yyyyMMdd") + ",";
                    // Amount is written in grosze, so 12.34 becomes 1234, rounded to whole
                    // grosze.
                    Double kw = Math.Round(Convert.ToDouble(row["Kwota"]) * 100);
                    sOut = sOut + Convert.ToString(kw) + ",";
                    sOut = sOut + MySubstring(Convert.ToString(row["KontoFirma"]), 2, 8) + ",";
                    sOut = sOut + "0,";
                    sOut = sOut + LS + Convert.ToString(row["KontoFirma"]) + LS + ",";
                    sOut = sOut + LS + KontoKontrahent + LS + ",";
                    sOut = sOut + LS + Convert.ToString(row["Firma1"]) + "|";
                    sOut = sOut + Convert.ToString(row["BankFirma"]) + "|";
                    sOut = sOut + Convert.ToString(row["Firma3"]) + "|";
                    sOut = sOut + Convert.ToString(row["Firma4"]) + LS + ",";
                    sOut = sOut + LS + MySubstring(Convert.ToString(row["Kontrahent1"]), 0, 35) + "|";
                    sOut = sOut + Convert.ToString(MySubstring(row["Kontrahent3"].ToString(), 0, 35)) + "|";
                    sOut = sOut + Convert.ToString(MySubstring(row["Kontrahent4"].ToString(), 0, 35)) + "|";
                    sOut = sOut + LS + ",";
                    sOut = sOut + "0,";
                    // A payee account longer than 10 characters contributes characters 2 to 9
                    // (zero-based), like the payer field above. A shorter account is written
                    // whole.
                    if (KontoKontrahent.Length > 10)
                        sOut = sOut + KontoKontrahent.Substring(2, 8) + ",";
                    else
                        sOut = sOut + KontoKontrahent + ",";
                    if (s == "true")
                    {
                        // If PrzecinekVAT is 1, the comma from above is kept; any other value
                        // turns it into a dot, so "23,46" becomes "23.46".
                        if (WelvaNex.CzytajINI("PrzecinekVAT") == "1") VAT = VAT.Replace(".", ","); else VAT = VAT.Replace(",", ".");
                        string NaPrzelewie;
                        NaPrzelewie = "";
                        NaPrzelewie = NaPrzelewie + LS;
                        NaPrzelewie = NaPrzelewie + "/VAT/" + VAT + "|";
                        NaPrzelewie = NaPrzelewie + "/IDC/" + NIPIDC + "|";
                        // The invoice text is cut to 33 characters and passed through
                        // WelvaNex.WytnijWNawiasach. If that leaves nothing, Szczegol1 is cut and
                        // passed the same way.
                        NrFaktury = WelvaNex.WytnijWNawiasach(MySubstring(NrFaktury, 0, 33));
                        if (NrFaktury == "") NrFaktury = MySubstring(Convert.ToString(row["Szczegol1"]), 0, 34);
                        NrFaktury = WelvaNex.WytnijWNawiasach(MySubstring(NrFaktury, 0, 33));
                        NaPrzelewie = NaPrzelewie + "/INV/" + MySubstring(NrFaktury, 0, 35) + "|";
                        string txt;
                        txt = "";
                        txt = "/TXT/" + MySubstring(Convert.ToString(row["Szczegol1"]), 0, 35);
                        txt = txt + MySubstring(Convert.ToString(row["Szczegol2"]), 0, 35);
                        // dl is the length of the Id marker: Id 4512 gives "xxx4512xxx", so dl is
                        // 10. When the row's xxx column reads "0", Szczegol4 is cut to 24
                        // characters and the /TXT/ text with it to 25. The 10-character marker
                        // then brings the total to 35.
                        Int32 dl = ("xxx" + Convert.ToString(row["Id"]) + "xxx").Length;
                        if (Convert.ToString(row["xxx"]) == "0")
                            txt = MySubstring(txt + MySubstring(Convert.ToString(row["Szczegol4"]), 0, 35 - dl - 1), 0, 35 - dl) + "xxx" + Convert.ToString(row["Id"]) + "xxx";
                        else txt = txt + MySubstring(Convert.ToString(row["Szczegol4"]), 0, 35);
                        // The whole /TXT/ part, marker included, is cut to 35 characters; the
                        // detail lines are shortened before the Id marker, so it stays.
                        txt = MySubstring(txt, 0, 35);
                        NaPrzelewie = NaPrzelewie + txt;
                        sOut = sOut + NaPrzelewie;
                        sOut = sOut + LS + ",";
                    }
                    else
                    {
                        // A normal transfer puts its four detail lines, each cut to 35 characters,
                        // into one quoted field joined by "|".
                        sOut = sOut + LS + MySubstring(Convert.ToString(row["Szczegol1"]), 0, 35) + "|";
                        sOut = sOut + MySubstring(Convert.ToString(row["Szczegol2"]), 0, 35) + "|";
                        sOut = sOut + MySubstring(Convert.ToString(row["Szczegol3"]), 0, 35) + "|";
                        // The marker goes only on the fourth line, so Szczegol4 is cut to 35 - dl
                        // characters: 25 plus a 10-character marker.
                        Int32 dl = ("xxx" + Convert.ToString(row["Id"]) + "xxx").Length;
                        if (Convert.ToString(row["xxx"]) == "0")
                            sOut = sOut + MySubstring(Convert.ToString(row["Szczegol4"]), 0, 35 - dl) + "xxx" + Convert.ToString(row["Id"]) + "xxx" + LS + ",";
                        else
                            sOut = sOut + MySubstring(Convert.ToString(row["Szczegol4"]), 0, 35) + LS + ",";
                    }
                    sOut = sOut + LS + LS + ",";
                    sOut = sOut + LS + LS + ",";
                    if (s == "true")
                    {
                        // Split-payment rows get code 53 unless the Podstawowe section of the
                        // global INI sets SplitZamien53Na51 to 1. In that case they get 51, the
                        // code every normal transfer gets.
                        if (IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "SplitZamien53Na51") != "1")
                        {
                            sOut = sOut + LS + "53" + LS + "," + LS + LS + "\r\n";
                        }
                        else
                        {
                            sOut = sOut + LS + "51" + LS + "," + LS + LS + "\r\n";
                        }
                    }
                    else
                    {
                        sOut = sOut + LS + "51" + LS + "," + LS + LS + "\r\n";
                    }

                }
                // Removes the CRLF after the last record so the file ends without a blank line.
                // The length check keeps an empty batch from reaching Substring.
                if (sOut.Length > 2) sOut = sOut.Substring(0, sOut.Length - 2);
                ds.Dispose();
                _sda.Dispose();
                return new string[] { sOut };
            }

            /// <summary>
            /// Writes 21 quoted fields per row, separated by semicolons. The date is the current
            /// day rather than Termin, and the amount stays in currency units with a dot, so 1500
            /// gives "1500.00".
            /// </summary>
            public string[] DajDanePlikuWAL(ref SqlConnection cnn)
            {
                string sOut = "";
                string enter = "\r\n";
                string s = "";
                string cudzysłów = "\"";

                s = ZnajdzPlik("USD");
                int ipos = s.IndexOf(sFileName + DateTime.Now.ToString("yyyy_MM_dd_"));

                s = s.Substring(ipos);

                SqlDataAdapter _sda = new SqlDataAdapter();
                BankOperator.UstawZapytanieDa(ref _sda, lIdPaczki);
                _sda.SelectCommand.Connection = cnn;
                DataSet ds = new DataSet();
                _sda.Fill(ds);
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // A CRLF goes before every record except the first, so no line break trails
                    // the last one.
                    if (sOut != "") sOut += enter;
                    sOut = sOut + cudzysłów + DateTime.Now.ToString("dd.MM.yyyy") + cudzysłów + ";";
                    sOut = sOut + cudzysłów + Convert.ToDouble(row["Kwota"]).ToString("#######0.00").Replace(",", ".") + cudzysłów + ";";
                    sOut = sOut + cudzysłów + Convert.ToString(row["Waluta"]).ToUpper() + cudzysłów + ";";
                    sOut = sOut + cudzysłów + MySubstring(Convert.ToString(row["Kontrahent1"]), 0, 35) + cudzysłów + ";";
                    sOut = sOut + cudzysłów + MySubstring(Convert.ToString(row["Kontrahent4"]), 0, 35) + cudzysłów + ";";
                    sOut = sOut + cudzysłów + MySubstring(Convert.ToString(row["Kontrahent3"]), 0, 35) + cudzysłów + ";";
                    // Only the first 9 characters of Kontrahent2 are written here.
                    sOut = sOut + cudzysłów + MySubstring(Convert.ToString(row["Kontrahent2"]), 0, 9) + cudzysłów + ";";
                    sOut = sOut + cudzysłów + "DE" + cudzysłów + ";";
                    sOut = sOut + cudzysłów + Convert.ToString(row["KontoKontrahent"]) + cudzysłów + ";";
                    sOut = sOut + cudzysłów + cudzysłów + ";";
                    sOut = sOut + cudzysłów + Convert.ToString(row["SWIFTKontrahent"]) + cudzysłów + ";";
                    sOut = sOut + cudzysłów + "DE" + cudzysłów + ";";
                    string ks;
                    ks = Convert.ToString(row["KontoFirma"]);
                    // The last 10 characters of the payer account are written.
                    sOut = sOut + cudzysłów + MySubstring(ks, ks.Length - 10) + cudzysłów + ";";
                    sOut = sOut + cudzysłów + Convert.ToString(row["Waluta"]).ToUpper() + cudzysłów + ";";
                    sOut = sOut + cudzysłów + MySubstring(Convert.ToString(row["Szczegol1"]), 0, 35) + cudzysłów + ";";
                    sOut = sOut + cudzysłów + MySubstring(Convert.ToString(row["Szczegol2"]), 0, 35) + cudzysłów + ";";
                    sOut = sOut + cudzysłów + MySubstring(Convert.ToString(row["Szczegol3"]), 0, 35) + cudzysłów + ";";
                    // The Id marker goes on the fourth detail field after 25 characters of
                    // Szczegol4.
                    if (Convert.ToString(row["xxx"]) == "0")
                        sOut = sOut + cudzysłów + MySubstring(Convert.ToString(row["Szczegol4"]), 0, 25) + "xxx" + Convert.ToString(row["Id"]) + "xxx" + cudzysłów + ";";
                    else
                        sOut = sOut + cudzysłów + MySubstring(Convert.ToString(row["Szczegol4"]), 0, 35) + cudzysłów + ";";
                    sOut = sOut + cudzysłów + cudzysłów + ";";
                    sOut = sOut + cudzysłów + cudzysłów + ";";
                    sOut = sOut + cudzysłów + "14" + cudzysłów;
                }
                ds.Dispose();
                _sda.Dispose();
                return new string[] { sOut };
            }
}

}
}
