/*
 * Builds an ISO 20022 pain.001.001.03 credit transfer XML file for one payment batch. ZnajdzPlik
 * picks a free, dated file name in the target directory. DajDanePlikuPLN then loads the batch rows
 * through BankOperator.UstawZapytanieDa, totals their amounts and writes a header, one
 * payment-information block shared by all rows, and one transaction per row. Debtor data comes
 * from the first row, while amount, creditor bank, name, account and remittance text come from
 * each row. The constructor must run first, because it sets the directory, currency and batch id
 * that both methods read.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Xml;

namespace TalveTec
{
    partial class BankOperator
    {
        /// <summary>
        /// Klasa płatności SEPA w BNP dla Coupa
        /// </summary>
        internal partial class BNP_COUPA
        {
            /// <summary>
            /// Prefix of every generated file name; ZnajdzPlik appends the current date to it
            /// before asking for a free name.
            /// </summary>
            private const string sFileName = "Coupa"; // Indentyfikuje typ pliku do płatności SEPA
            /// <summary>
            /// Both extensions are "xml", so the currency branch in ZnajdzPlik passes the same
            /// extension either way.
            /// </summary>
            private const string sFileExtPLN = "xml"; // Rozszerzenie pliku dla przelewów w złotówkach
            private const string sFileExtWAL = "xml"; // Rozszerzenie pliku dla przelewów w walutach
            /// <summary>
            /// Joined to file names with a single backslash everywhere in this class, and set only
            /// by the constructor.
            /// </summary>
            private string sKatalog = ""; // Katalog, w którym ma pojawic sie plik
            private string sWaluta = "";  // Waluta, w której dokonywany jest przelew
            /// <summary>
            /// Passed to UstawZapytanieDa to select the rows that make up the file; every row read
            /// afterwards belongs to this batch.
            /// </summary>
            private long lIdPaczki = 0;   // Id paczki z płatnościami, dla której plik jest tworzony
            /// <summary>
            /// After DajDanePlikuPLN it holds only the bare file name; the directory is added again
            /// from sKatalog whenever the file is opened.
            /// </summary>
            private string sPlik = "";    // Nazwa wynikowego pliku

            /// <summary>
            /// Only stores the three values; no file or database work happens until ZnajdzPlik or
            /// DajDanePlikuPLN is called.
            /// </summary>
            public BNP_COUPA(string Katalog , string Waluta , long IdPaczki)
            {
                sKatalog = Katalog;
                sWaluta = Waluta;
                lIdPaczki = IdPaczki;
            }

            /// <summary>
            /// Builds the base path from sKatalog, the sFileName prefix and the date as
            /// year_month_day_, and lets FileOperator.FindFirstFreeFile choose the name with the
            /// extension. The sWaluta parameter hides the field of the same name, so the currency
            /// passed in, not the one from the constructor, picks the branch.
            /// </summary>
            public string ZnajdzPlik(string sWaluta)
            {
                string sTmp = "";
                string sItem = sFileName + DateTime.Now.ToString("yyyy_MM_dd_");

                // Only the exact string "PLN" takes the first branch; any other value, including
                // null or lower-case "pln", goes to the foreign-currency branch.
                if (sWaluta == "PLN") // Waluta polska - rozszerzenie pliku jest inne
                    sTmp = FileOperator.FindFirstFreeFile(sKatalog + "\\" + sItem, sFileExtPLN);
                else // Waluta inna niż polska - rozszerzenie pliku jest inne
                    sTmp = FileOperator.FindFirstFreeFile(sKatalog + "\\" + sItem, sFileExtWAL);
                return sTmp;
            }

            /// <summary>
            /// Writes the file for batch lIdPaczki and returns a one-element array holding
            /// sSysBank, which stays empty. It returns null when the client identifier is empty.
            /// Exceptions thrown while writing are caught and shown in dialogs, after which the
            /// array is still returned. An error from the query, or an empty batch, happens before
            /// the try and reaches the caller.
            /// </summary>
            public string[] DajDanePlikuPLN(ref SqlConnection cnn)
            {
                string sSysBank = "";

                // Szukamy pierwszego pliku dla tej sesji i tworzymy go.
                this.sPlik = this.ZnajdzPlik("PLN");
                // Reduces the found path to the bare file name, since every later use puts
                // sKatalog in front again.
                this.sPlik = Path.GetFileName(this.sPlik);

                // Jeszcze tylko utworzenie źródła danych i samego rekordu
                SqlDataAdapter da = new SqlDataAdapter();

                // UstawZapytanieDa must leave a SelectCommand on the adapter, because the
                // connection is attached to it only afterwards.
                BankOperator.UstawZapytanieDa(ref da, this.lIdPaczki);
                da.SelectCommand.Connection = cnn;                           // Łączymy source danych z bazą danych
                DataSet ds = new DataSet();          // tworzymy nowy zestaw danych
                // DataAdapter.Fill opens cnn if it is closed and returns it to its previous state
                // when done.
                da.Fill(ds);                         // wypełniamy zestaw danych danymi

                // A single Random instance feeds both MsgId and PmtInfId, so each gets its own
                // draw within the same run.
                Random rnd = new Random();

                // With an empty batch, Rows[0] throws here, outside the try block.
                DataRow row1 = ds.Tables[0].Rows[0]; // Wybieramy jeden z rekordów (nie ma to znaczenia ponieważ wszystkie dane do poszczególnych płatności w jednej paczce są identyczne)
                double dSuma = 0;
                foreach (DataRow rw in ds.Tables[0].Rows)
                {
                    // Amounts are summed as double and rounded only once at the end. For example,
                    // rows of 100.10 and 20.25 give 120.35 after conversion to decimal.
                    dSuma = dSuma + System.Convert.ToDouble(rw["Kwota"]);
                }

                // Math.Round uses banker's rounding by default, so 2.345 becomes 2.34. ToString
                // follows the current culture, so a comma separator such as "120,35" is turned
                // into "120.35".
                string sSuma = Math.Round(System.Convert.ToDecimal(dSuma), 2).ToString().Replace(",", ".");

                try
                {
                    // Dla wszystkich rekordów to samego typu powtarzamy schemat zapisu pliku
                    using (XmlWriter xw = XmlWriter.Create(this.sKatalog + "\\" + this.sPlik))
                    {

                        // All elements are written into this namespace as the default namespace,
                        // so they carry no prefix.
                        string Nspace = "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03";

                        xw.WriteStartDocument();

                        xw.WriteStartElement("Document", Nspace);
                        // Declares the xsi prefix on the root; no xsi attribute is written
                        // anywhere else in this method.
                        xw.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                        xw.WriteStartElement("CstmrCdtTrfInitn", Nspace);
                        // grupa nagłówka .......
                        xw.WriteStartElement("GrpHdr", Nspace);

                        xw.WriteStartElement("MsgId", Nspace);
                        // A random number from 100 to 998 (Next excludes its upper bound), joined
                        // with the current-culture short date and time, for example "457-<short
                        // date>-<short time>". Its exact format therefore changes with regional
                        // settings.
                        xw.WriteValue(Convert.ToString(rnd.Next(100, 999)) + "-" + DateTime.Now.ToShortDateString() + "-" + DateTime.Now.ToShortTimeString());
                        xw.WriteEndElement();

                        xw.WriteStartElement("CreDtTm", Nspace);
                        // CreDtTm is written in ISO format, independent of regional settings.
                        xw.WriteValue(DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
                        xw.WriteEndElement();

                        xw.WriteStartElement("NbOfTxs", Nspace);
                        // The row count matches the one CdtTrfTxInf written per row below.
                        xw.WriteValue(ds.Tables[0].Rows.Count);
                        xw.WriteEndElement();

                        xw.WriteStartElement("CtrlSum", Nspace);
                        // The rounded total of every row's Kwota; the same string is repeated as
                        // CtrlSum in PmtInf.
                        xw.WriteValue(sSuma);
                        xw.WriteEndElement();

                        xw.WriteStartElement("InitgPty", Nspace);

                        xw.WriteStartElement("Nm", Nspace);
                        // DajWartosc returns the identifier for the first row's IdSystemBankowyOK,
                        // and that one value is used for the whole file.
                        string idKlienta = WelvaNex.DajWartosc("Select idKlienta from tbl_WybraneSystemy where id = " + ds.Tables[0].Rows[0]["IdSystemBankowyOK"]?.ToString());
                        // An empty identifier ends the method with null. Leaving through the using
                        // block closes the writer on what has been written so far and skips the
                        // XmlDocument pass below.
                        if (idKlienta == "")
                        {
                            MessageBox.Show("Nie wypełnione pole identyfikator kontrahenta, aby je wypełnić należy z menu ustawień wybrać istniejący system bankowy (SEPA ING) i kliknąć 'Ustawienia'");
                            return null;
                        }
                        xw.WriteValue(idKlienta);
                        xw.WriteEndElement();


                        // The same identifier is written again as the organisation id under Othr,
                        // with the fixed scheme code "Cust".
                        xw.WriteStartElement("Id", Nspace);

                        xw.WriteStartElement("OrgId", Nspace);
                        xw.WriteStartElement("Othr", Nspace);
                        xw.WriteStartElement("Id", Nspace); 

                        xw.WriteValue(idKlienta);
                        xw.WriteEndElement();

                        xw.WriteStartElement("SchmeNm", Nspace);
                        xw.WriteStartElement("Cd", Nspace);
                        xw.WriteValue("Cust");
                        xw.WriteEndElement();

                        xw.WriteEndElement();
                        xw.WriteEndElement();
                        xw.WriteEndElement();

                        xw.WriteEndElement();
                        xw.WriteEndElement();


                        // Grupa płatności .......
                        // Tu będą ‘rekordy’ na płatności tego samego typu . W ten sposób możemy przesłać do banku wszystkie typowo takie same płatności (czyli
                        // na konta w tej samej walucie). Płatności na konta w innych walutach należało by przesłać w następnym pliku.
                        xw.WriteStartElement("PmtInf", Nspace);

                        xw.WriteStartElement("PmtInfId", Nspace);
                        // Same pattern as MsgId, but with a fresh draw from the same Random.
                        xw.WriteValue(Convert.ToString(rnd.Next(100, 999)) + "-" + DateTime.Now.ToShortDateString() + "-" + DateTime.Now.ToShortTimeString());
                        xw.WriteEndElement();

                        xw.WriteStartElement("PmtMtd", Nspace);
                        xw.WriteValue("TRF");
                        xw.WriteEndElement();

                        // The single PmtInf holds every row, so BtchBookg, NbOfTxs, CtrlSum and
                        // the codes below apply to the whole batch.
                        xw.WriteStartElement("BtchBookg", Nspace);
                        xw.WriteValue("true");
                        xw.WriteEndElement();

                        xw.WriteStartElement("NbOfTxs", Nspace);
                        xw.WriteValue(ds.Tables[0].Rows.Count);
                        xw.WriteEndElement();

                        xw.WriteStartElement("CtrlSum", Nspace);
                        xw.WriteValue(sSuma);
                        xw.WriteEndElement();

                        xw.WriteStartElement("PmtTpInf", Nspace);

                        xw.WriteStartElement("SvcLvl", Nspace);
                        xw.WriteStartElement("Cd", Nspace);
                        // The service level and category purpose codes are fixed for every file
                        // this method writes.
                        xw.WriteValue("NURG");
                        xw.WriteEndElement();
                        xw.WriteEndElement();

                        xw.WriteStartElement("CtgyPurp", Nspace);
                        xw.WriteStartElement("Cd", Nspace);
                        xw.WriteValue("SALA");
                        xw.WriteEndElement();
                        xw.WriteEndElement();

                        xw.WriteEndElement();

                        xw.WriteStartElement("ReqdExctnDt", Nspace);
                        // 2014-09-10

                        bool parsed = DateTime.TryParse(row1["termin"].ToString(), out DateTime dt);

                        // The execution date is row1's termin parsed with the current culture.
                        // When termin is empty or cannot be parsed, today is used, and the result
                        // is always written as yyyy-MM-dd.
                        var tr = parsed ? dt.ToString("yyyy-MM-dd") : DateTime.Now.ToString("yyyy-MM-dd");
                        xw.WriteValue(tr);
                        xw.WriteEndElement();


                        xw.WriteStartElement("Dbtr", Nspace);

                        xw.WriteStartElement("Nm", Nspace);
                        // The debtor name and both address lines are taken from the first row
                        // only.
                        xw.WriteValue(row1["Firma1"].ToString());
                        xw.WriteEndElement();


                        xw.WriteStartElement("PstlAdr", Nspace);

                        xw.WriteStartElement("Ctry", Nspace);
                        // The debtor address country is fixed to PL, independent of the bank
                        // country resolved below.
                        xw.WriteValue("PL");
                        xw.WriteEndElement();

                        xw.WriteStartElement("AdrLine", Nspace);
                        xw.WriteValue(row1["Firma3"].ToString());
                        xw.WriteEndElement();
                        xw.WriteStartElement("AdrLine", Nspace);
                        xw.WriteValue(row1["Firma4"].ToString());
                        xw.WriteEndElement();
                        xw.WriteEndElement();
                        xw.WriteEndElement();


                        xw.WriteStartElement("DbtrAcct", Nspace);

                        xw.WriteStartElement("Id", Nspace);
                        // The bank country comes from PobierzKrajePoSwift for the company BIC.
                        // Spaces are removed from the account, so its first two characters are
                        // either the start of the number or a country prefix.
                        string SWIFT = BankOperator.PobierzKrajePoSwift(row1["SWIFTFirma"].ToString()).KrajBanku;
                        string KontoFirma = row1["KontoFirma"].ToString().Replace(" ", "");
                        // If the lookup gives no country and the account starts with two digits,
                        // the user is warned but writing continues, and the IBAN is then written
                        // without a country prefix.
                        if (SWIFT == "" && int.TryParse(KontoFirma.Substring(0, 2), out int a))
                        {
                            // Remove(10) keeps the first ten characters of DataUtworzenia's text
                            // and throws if that text is shorter.
                            MessageBox.Show("Nie wypełniony kraj banku firmy, dotyczy pozycji w kwocie: " + Math.Round(Convert.ToDecimal(row1["Kwota"]), 2).ToString() + row1["waluta"]?.ToString() + " utworzonej: " + row1["DataUtworzenia"].ToString().Remove(10) + ".\nAby wypełnić kraj należy dopisać jego skrót przed numer konta lub ustawić w Definicjach Swift dostępnych w menu Kartoteki.");
                        }
                        // When the account starts with anything other than two digits, those two
                        // characters become the country, overriding the lookup, and are taken out
                        // of the number.
                        if (!int.TryParse(KontoFirma.Substring(0, 2), out a))
                        {
                            SWIFT = KontoFirma.Substring(0, 2);
                            KontoFirma = KontoFirma.Replace(SWIFT, "");
                        }
                        
                        xw.WriteStartElement("IBAN", Nspace);
                        // For example, lookup "PL" with account "1234 5678" gives "PL12345678",
                        // and an account "DE89370400" gives "DE" followed by "89370400".
                        xw.WriteValue(SWIFT + KontoFirma);
                        xw.WriteEndElement();

                        xw.WriteEndElement();


                        xw.WriteStartElement("Ccy", Nspace);
                        // The account currency is the constructor's sWaluta, while each
                        // transaction's amount carries the row's own Waluta.
                        xw.WriteValue(this.sWaluta);
                        xw.WriteEndElement();

                        xw.WriteEndElement();

                        xw.WriteStartElement("DbtrAgt", Nspace);

                        xw.WriteStartElement("FinInstnId", Nspace);


                        xw.WriteStartElement("BIC", Nspace);
                        // Both the BIC and the agent country refer to the company bank; the
                        // country is the resolved SWIFT value, which may come from the account
                        // prefix.
                        xw.WriteValue(row1["SwiftFirma"]); // "RCBLPLPW"
                        xw.WriteEndElement();

                        xw.WriteStartElement("PstlAdr", Nspace);
                        xw.WriteStartElement("Ctry", Nspace);
                        xw.WriteValue(SWIFT);
                        xw.WriteEndElement();

                        xw.WriteEndElement();

                        xw.WriteEndElement();

                        xw.WriteEndElement();

                        int i = 0; // licznik wierszy
                        // Dla wszystkich rekordów zapisujemy dane płatności

                        foreach (DataRow row in ds.Tables[0].Rows)   /////////////////////////////////////// Wszystkie rekordy płatności z tej paczki !!!!!!!
                        {

                            // Each amount is rounded and given a dot separator the same way as the
                            // control sum, but row by row.
                            string sKwota = Math.Round(Convert.ToDecimal(row["Kwota"]), 2).ToString().Replace(",", ".");
                            i = i + 1;

                            xw.WriteStartElement("CdtTrfTxInf", Nspace);

                            xw.WriteStartElement("PmtId", Nspace);

                            xw.WriteStartElement("InstrId", Nspace);
                            // The row id is used as both InstrId and EndToEndId, which ties each
                            // transaction to its database row.
                            xw.WriteValue(row["id"].ToString());
                            xw.WriteEndElement();

                            xw.WriteStartElement("EndToEndId", Nspace);
                            xw.WriteValue(row["id"].ToString());
                            xw.WriteEndElement();
                            xw.WriteEndElement();

                            xw.WriteStartElement("Amt", Nspace);

                            xw.WriteStartElement("InstdAmt", Nspace);
                            // The currency attribute comes from the row, so rows in different
                            // currencies still share the one PmtInf.
                            xw.WriteAttributeString("Ccy", row["Waluta"].ToString());
                            xw.WriteValue(sKwota);
                            xw.WriteEndElement();

                            xw.WriteEndElement();


                            xw.WriteStartElement("ChrgBr", Nspace);
                            // Charge bearer SHAR is fixed for every transaction.
                            xw.WriteValue("SHAR");
                            xw.WriteEndElement();


                            xw.WriteStartElement("CdtrAgt", Nspace);

                            xw.WriteStartElement("FinInstnId", Nspace);

                            xw.WriteStartElement("BIC", Nspace);
                            xw.WriteValue(row["SWIFTKontrahent"].ToString());
                            xw.WriteEndElement();

                            xw.WriteStartElement("PstlAdr", Nspace);
                            xw.WriteStartElement("Ctry", Nspace);
                            // The creditor agent country is the raw lookup result and may be
                            // empty. It is not replaced by an account prefix, unlike the
                            // creditor's own country below.
                            xw.WriteValue(BankOperator.PobierzKrajePoSwift(row["SWIFTKontrahent"].ToString()).KrajBanku);
                            xw.WriteEndElement();
                            xw.WriteEndElement();
                            xw.WriteEndElement();
                            xw.WriteEndElement();


                            xw.WriteStartElement("Cdtr", Nspace);

                            xw.WriteStartElement("Nm", Nspace);
                            xw.WriteValue(row["Kontrahent1"].ToString());
                            xw.WriteEndElement();

                            xw.WriteStartElement("PstlAdr", Nspace);
                            // This is the same country resolution as for the debtor account, done
                            // per row. An empty lookup with a numeric account warns and continues;
                            // a letter prefix on the account becomes the country and is taken out
                            // of the number.
                            string SWIFT_Kontrahent = BankOperator.PobierzKrajePoSwift(row["SWIFTKontrahent"].ToString()).KrajBanku;
                            string KontoKH = row["KontoKontrahent"].ToString().Replace(" ", "");
                            if (SWIFT_Kontrahent == "" && int.TryParse(KontoKH.Substring(0, 2), out a))
                            {
                                MessageBox.Show("Nie wypełniony kraj banku kontrahenta, dotyczy pozycji w kwocie: " + Math.Round(Convert.ToDecimal(row["Kwota"]), 2).ToString() + row["waluta"]?.ToString() + " utworzonej: " + row["DataUtworzenia"].ToString().Remove(10) + ".\nAby wypełnić kraj należy dopisać jego skrót przed numer konta lub ustawić w Definicjach Swift dostępnych w menu Kartoteki.");
                            }
                            if (!int.TryParse(KontoKH.Substring(0, 2), out a))
                            {
                                SWIFT_Kontrahent = KontoKH.Substring(0, 2);
                                KontoKH = KontoKH.Replace(SWIFT_Kontrahent, "");
                            }
                            xw.WriteStartElement("Ctry", Nspace);
                            // The resolved creditor country is written both here and as the IBAN
                            // prefix below.
                            xw.WriteValue(SWIFT_Kontrahent);
                            xw.WriteEndElement();

                            xw.WriteStartElement("AdrLine", Nspace);
                            xw.WriteValue(row["Kontrahent3"].ToString());
                            xw.WriteEndElement();
                            xw.WriteEndElement();
                            xw.WriteEndElement();


                            xw.WriteStartElement("CdtrAcct", Nspace);

                            xw.WriteStartElement("Id", Nspace);

                            xw.WriteStartElement("IBAN", Nspace);
                            // For example, country "PL" and account "1020 3040" give "PL10203040".
                            xw.WriteValue(SWIFT_Kontrahent + KontoKH);
                            xw.WriteEndElement();
                            
                            xw.WriteEndElement();
                            xw.WriteEndElement();

                            xw.WriteStartElement("RmtInf", Nspace);
                            xw.WriteStartElement("Ustrd", Nspace);
                            // The four detail fields are joined with single spaces, so empty
                            // fields still leave their separators.
                            xw.WriteValue(row["Szczegol1"].ToString() + " " + row["Szczegol2"].ToString() + " " + row["Szczegol3"].ToString() + " " + row["Szczegol4"].ToString());
                            xw.WriteEndElement();
                            xw.WriteEndElement();
                            xw.WriteEndElement();
                        }

                        // The remaining end calls close the open elements in reverse order of
                        // opening; WriteEndDocument closes any that are still open.
                        xw.WriteEndElement();

                        xw.WriteEndElement();

                        // Zamykamy dokument

                        xw.WriteEndElement();

                        xw.WriteEndDocument();
                    }
                    // Zapisujemy plik

                    XmlDocument doc = new XmlDocument();          // Wczytujemy zapisany plik aby zamienić go na format czytelny przez system bankowy
                    // The finished file is read back and saved in place. PreserveWhitespace is set
                    // only after Load, which has already dropped whitespace-only nodes.
                    doc.Load(this.sKatalog + "\\" + this.sPlik);  // Wczytujemy plik
                    doc.PreserveWhitespace = true;
                    doc.Save(this.sKatalog + "\\" + this.sPlik);  // Jeżeli zmieniliśmy dokoment to go zapisujemy
                }
                catch (Exception err)
                {
                    // Any exception inside the try ends up here, including a failure to create the
                    // file or run the identifier query. Answering Yes also shows the stack trace.
                    // In both cases the method then goes on to disposal and its normal return.
                    if (System.Windows.Forms.MessageBox.Show("Podczas tworzenia pliku xml wystąpiły błędy: \n\n" + err.Message + "\n\nWyświetlić szczegóły", "Tworzenie xml", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No)
                    { }
                    else
                        MessageBox.Show(err.StackTrace, "Wystąpił błąd przy tworzeniu xml", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }


                ds.Dispose();
                da.Dispose();

                // Zwracamy nazwę pliku
                return new string[] { sSysBank };
            }
        }
    }
}
