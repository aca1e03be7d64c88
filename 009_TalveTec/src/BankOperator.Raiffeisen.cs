/*
 * Builds the text of one tagged transfer file for a single package of payments read from the
 * database. The package query runs on the caller's connection and fills a DataSet, whose first
 * table is then walked twice: once to count rows and total their Kwota, then again to write a
 * header from the first row followed by one tagged block per row. The header needs the count and
 * total, so the counting pass has to finish first. The whole text is returned as the only element
 * of a string array.
 */
using System;

namespace TalveTec {
    /// <summary>
    /// Operacje zwiazane z Raiffeiesen Polbank
    /// </summary>
    partial class BankOperator {
        internal partial class RF {
            // Funkcja zwraca tablice jednoelementowa z zawartoscia pliku
            public String[] DajDanePlikuWALOld(ref System.Data.SqlClient.SqlConnection cnn) {
                // Every line is written as Poczatek followed by its content, so the result starts
                // with CR LF rather than ending with one.
                String Wynik_Wew = "";
                int i = 0;
                String Poczatek = "\r\n";
                bool Pierwszy = true;
                double Suma = 0.0;
                int Cpt = 0;

                /// definiujemy nazwe pliku
                String sPlik = ZnajdzPlik("USD");

                // Keeps only the part of the path that starts with sFileName plus today's date in
                // yyyy_MM_dd_ form, dropping whatever precedes it; if that text is absent, IndexOf
                // gives -1 and Substring throws ArgumentOutOfRangeException.
                int isubs = sPlik.IndexOf(sFileName + DateTime.Now.ToString("yyyy_MM_dd_"));
                sPlik = sPlik.Substring(isubs);

                /// pobieramy dane do read-only
                System.Data.SqlClient.SqlDataAdapter o_SelectCommand = new System.Data.SqlClient.SqlDataAdapter();
                // The connection is attached after the query is set up and must be in place before
                // Fill, which opens a closed connection itself and closes it again afterwards.
                BankOperator.UstawZapytanieDa(ref o_SelectCommand, lIdPaczki);
                o_SelectCommand.SelectCommand.Connection = cnn;
                System.Data.DataSet oDataSet = new System.Data.DataSet();
                o_SelectCommand.Fill(oDataSet);

                foreach (System.Data.DataRow oRow in oDataSet.Tables[0].Rows) {
                    //zliczamy linie
                    Cpt += 1;
                    Suma = Suma + System.Convert.ToDouble(oRow["Kwota"]);
                }
                /// przechodzimy wierszami
                foreach (System.Data.DataRow oRow in oDataSet.Tables[0].Rows) {
                    //zliczamy linie
                    
                    i++;
                    /// Naglowek
                    /*
                        :01:YYYYMMDD
                        :02:XXXXXXXXXXX,XX
                        :03:Liczba przelewow
                        :04:SWIFT CODE FIRMY
                        :05:NAZWA FIRMY DLUZNIKA  (bez /A/ i CR LF)
                        MAX 4 LINIE(umieszczamy w tym samym tagu):
                        ADRES DLUZNIKA
                        :07:NAZWA PLIKU
                    */
                    if (Pierwszy) {
                        // The header is written only while handling the first row, so its company
                        // fields come from that row alone; with no rows, nothing is written and
                        // the single element is an empty string.
                        Wynik_Wew = Wynik_Wew + Poczatek + ":01:" + System.DateTime.Now.ToString("yyyyMMdd");
                        // The total is turned into text with the current culture, and any comma is
                        // replaced by a dot, so 120,5 becomes 120.5; no fixed number of decimals
                        // is forced.
                        Wynik_Wew = Wynik_Wew + Poczatek + ":02:" + System.Convert.ToString(Suma).Replace(",", ".");
                        Wynik_Wew = Wynik_Wew + Poczatek + ":03:" + System.Convert.ToString(Cpt);
                        String sSWIFTBIFirma = "";
                        // An empty SWIFTFirma falls back to the MySubstring(KontoFirma, 2, 8)
                        // result, and if that is empty too, eleven x characters are written.
                        if (System.Convert.ToString(oRow["SWIFTFirma"]) == "")
                            sSWIFTBIFirma = BankOperator.MySubstring(System.Convert.ToString(oRow["KontoFirma"]), 2, 8);
                        else
                            sSWIFTBIFirma = System.Convert.ToString(oRow["SWIFTFirma"]);
                        if (sSWIFTBIFirma == "") sSWIFTBIFirma = "xxxxxxxxxxx";
                        Wynik_Wew = Wynik_Wew + Poczatek + ":04:" + sSWIFTBIFirma;
                        Wynik_Wew = Wynik_Wew + Poczatek + ":05:" + (BankOperator.conwert26(System.Convert.ToString(oRow["Firma1"])));
                        // The remaining company lines carry no tag and continue the :05: tag.
                        Wynik_Wew = Wynik_Wew + Poczatek + (BankOperator.conwert26(System.Convert.ToString(oRow["Firma2"])));
                        Wynik_Wew = Wynik_Wew + Poczatek + (BankOperator.conwert26(System.Convert.ToString(oRow["Firma3"])));
                        Wynik_Wew = Wynik_Wew + Poczatek + (BankOperator.conwert26(System.Convert.ToString(oRow["Firma4"])));
                        // The trimmed file name is written upper-cased, and this line alone ends
                        // with an extra LF, which together with the next CR LF leaves an empty
                        // line before the first transfer block.
                        Wynik_Wew = Wynik_Wew + Poczatek + ":07:" + (BankOperator.conwert26(sPlik)).ToUpper() + "\n";
                        Pierwszy = false;
                    }
                    /// Grupa przelewow
                    /*
                        :20:YYYYMMDD00000000 - data biezaca plus staly postfix
                            :32A:RRMMDDEUR9875,10
                            :50:NAZWA ZLECENIODAWCY
                            :52A:/A/KONTO ZLECENIODAWCY
                            :57A:SWIFT CODE BENEFICJENTA LUB SPACJE
                        :59:RACHUNEK BENEFICJENTA
                            OPCJONALNIE (ZALECANE) NAZWA :-)
                        :70:SZCZEG.1 SZCZEG.2 SZCZEG.3 SZCZEG.4
                    */
                    Wynik_Wew += Poczatek + ":20:" + System.DateTime.Now.ToString("yyyyMMdd") + "00000000";
                    //Tag 32
                    var dt = Convert.ToDateTime(oRow["Termin"]);
                    // Date, currency and amount are joined on one :32A: line with no separators;
                    // currency usd with amount 9875,10 yields USD9875.10 after the date.
                    Wynik_Wew += Poczatek + ":32A:" + dt.ToString("yyMMdd");
                    Wynik_Wew += System.Convert.ToString(oRow["Waluta"]).ToUpper();
                    Wynik_Wew += System.Convert.ToString(oRow["Kwota"]).Replace(",", ".");
                    //Tag 50
                    Wynik_Wew += Poczatek + ":50:" + System.Convert.ToString(oRow["Firma1"]);
                    // Tag 50 lines are written raw, without conwert26 or upper-casing, unlike the
                    // tag 59 and tag 70 lines.
                    Wynik_Wew += Poczatek + System.Convert.ToString(oRow["Firma2"]);
                    Wynik_Wew += Poczatek + System.Convert.ToString(oRow["Firma3"]);
                    Wynik_Wew += Poczatek + System.Convert.ToString(oRow["Firma4"]);
                    //Tag 52
                    Wynik_Wew += Poczatek + ":52A:/A/" + System.Convert.ToString(oRow["KontoFirma"]);
                    // SWIFTFirma is added as a second :52A: line even when it is empty, which then
                    // gives an empty line.
                    Wynik_Wew += Poczatek + System.Convert.ToString(oRow["SWIFTFirma"]);
                    //Tag 57
                    if (System.Convert.ToString(oRow["SWIFTKontrahent"]) == "")
                        Wynik_Wew += Poczatek + ":57A:           ";
                    else Wynik_Wew += Poczatek + ":57A:" + System.Convert.ToString(oRow["SWIFTKontrahent"]);
                    String srb = System.Convert.ToString(oRow["KontoKontrahent"]);
                    //Tag 59
                    Wynik_Wew += Poczatek + ":59:" + srb;
                    // All four beneficiary name lines follow the account in tag 59.
                    Wynik_Wew += Poczatek + BankOperator.conwert26(System.Convert.ToString(oRow["Kontrahent1"])).ToUpper();
                    Wynik_Wew += Poczatek + BankOperator.conwert26(System.Convert.ToString(oRow["Kontrahent2"])).ToUpper();
                    Wynik_Wew += Poczatek + BankOperator.conwert26(System.Convert.ToString(oRow["Kontrahent3"])).ToUpper();
                    Wynik_Wew += Poczatek + BankOperator.conwert26(System.Convert.ToString(oRow["Kontrahent4"])).ToUpper();
                    //Tag 70
                    Wynik_Wew += Poczatek + ":70:" + BankOperator.conwert26(System.Convert.ToString(oRow["Szczegol1"])).ToUpper();
                    Wynik_Wew += Poczatek + BankOperator.conwert26(System.Convert.ToString(oRow["Szczegol2"])).ToUpper();
                    Wynik_Wew += Poczatek + BankOperator.conwert26(System.Convert.ToString(oRow["Szczegol3"])).ToUpper();
                    // Only when column xxx reads "0" is the row Id appended between xxx markers to
                    // the fourth detail line; any other value, including DBNull, which converts to
                    // an empty string, leaves the line plain.
                    if (System.Convert.ToString(oRow["xxx"]) == "0")
                        Wynik_Wew += Poczatek + BankOperator.conwert26(System.Convert.ToString(oRow["Szczegol4"])).ToUpper() + "xxx" + (System.Convert.ToString(oRow["Id"])) + "xxx";
                    else
                        Wynik_Wew += Poczatek + BankOperator.conwert26(System.Convert.ToString(oRow["Szczegol4"])).ToUpper();
                    // Each transfer block ends with this fixed :71A: line.
                    Wynik_Wew += Poczatek + ":71A:OUR";
                }
                // The connection itself is left open or closed as Fill left it, since it belongs
                // to the caller.
                oDataSet.Dispose();
                o_SelectCommand.Dispose();
                return new String[] { Wynik_Wew };

            }
        }
    }
}
