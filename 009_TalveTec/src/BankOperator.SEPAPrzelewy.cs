/*
 * Turns one payment batch into export data for a bank. Each class keeps the directory, currency
 * and batch id given to its constructor. Each Daj method loads the batch through
 * BankOperator.UstawZapytanieDa on the caller's connection, then produces either
 * semicolon-delimited text lines or a pain.001.001.03 credit transfer XML file. ZnajdzPlik joins
 * the directory, a name prefix and today's date and asks FileOperator.FindFirstFreeFile for a free
 * name. The XML methods keep that name in sPlik, write the file, then reload and re-save it. They
 * return a one-element string array, or null when a required setting is missing, and report write
 * errors in message boxes instead of throwing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace TalveTec
{
    partial class BankOperator
    {

        #region sepa

        #region SEPA_Hist
        internal partial class SEPA
        {
            /// <summary>
            /// The batch id kept here is what every Daj method passes to UstawZapytanieDa. The
            /// directory becomes the base of every file path.
            /// </summary>
            public SEPA(string Katalog, string Waluta, long IdPaczki)
            {
                sKatalog = Katalog;
                sWaluta = Waluta;
                lIdPaczki = IdPaczki;
            }

            /// <summary>
            /// Builds the base path from directory, prefix and date stamp and returns
            /// FindFirstFreeFile's result unchanged. Both branches ask for a .txt extension, so the
            /// currency argument does not change the name. The parameter hides the field of the
            /// same name.
            /// </summary>
            public string ZnajdzPlik(string sWaluta)
            {
                string sPlik = "";
                // Date stamp in year_month_day_ form with a trailing underscore, taken from the
                // local clock at call time.
                string sFile = sFileName + DateTime.Now.ToString("yyyy_MM_dd_");

                if (sWaluta == "PLN")
                    sPlik = FileOperator.FindFirstFreeFile(sKatalog + "\\" + sFile, "txt");
                else
                    sPlik = FileOperator.FindFirstFreeFile(sKatalog + "\\" + sFile, "txt");
                return sPlik;
            }

            /// <summary>
            /// Produces one text line per batch row, with fields separated by semicolons and lines
            /// joined by CRLF. All lines go into a single string, which is the only element of the
            /// returned array. Fill opens and closes the connection itself if it is closed, and
            /// leaves it open otherwise.
            /// </summary>
            public string[] DajDanePlikuPLN(ref SqlConnection cnn)
            {
                string sPisz = "";
                SqlDataAdapter datsqlData = new SqlDataAdapter();
                // UstawZapytanieDa must run first, because it supplies the SelectCommand whose
                // Connection the next line sets.
                BankOperator.UstawZapytanieDa(ref datsqlData, lIdPaczki);
                datsqlData.SelectCommand.Connection = cnn;
                DataSet ds = new DataSet();
                // Only Tables[0] is read. A batch with no rows leaves it empty and the loop below
                // does nothing.
                datsqlData.Fill(ds);

                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // Convert.ToString turns a DBNull column into an empty string, so a missing
                    // value leaves an empty field between semicolons rather than failing.
                    sPisz = sPisz + Convert.ToString(row["SWIFTKontrahent"]) + ";";
                    //A. INFORMACJE O BANKU ODBIORCY PRZELEWU
                    sPisz += "PL;"; //Kraj siedziby banku (2 literowe oznaczenie kraju "PL")
                    // Both country fields are fixed to "PL" whatever the row holds.
                    sPisz += "PL;"; //Kraj kontrahenta
                                    //B. INFORMACJE O PRZELEWIE
                    sPisz = sPisz + Convert.ToString(row["Kwota"]) + ";";
                    //C. INFORMACJE O ODBIORCY PRZELEWU
                    sPisz = sPisz + Convert.ToString(row["Kontrahent4"]) + ";"; //Kode pocztowy
                    // After the amount come Kontrahent4, Kontrahent1, the contractor account and
                    // the company account. A reader of this file goes by position, so reordering
                    // these shifts every later field.
                    sPisz = sPisz + Convert.ToString(row["Kontrahent1"]) + ";";
                    sPisz = sPisz + Convert.ToString(row["KontoKontrahent"]) + ";";
                    //D. DANE PŁATNIKA
                    sPisz = sPisz + Convert.ToString(row["KontoFirma"]) + ";";
                    //E. DANE DODATKOWE
                    sPisz = sPisz + Convert.ToString(row["Szczegol1"]) + ";";
                    sPisz = sPisz + Convert.ToString(row["Kontrahent2"]) + ";"; //Miasto
                    // The last two fields are constants. "end-to-end" has no trailing semicolon,
                    // so each line holds twelve fields and eleven separators.
                    sPisz += "MP;";
                    sPisz += "end-to-end";
                    sPisz += "\r\n";
                }

                // Drops the trailing "\r\n" of the last row. With no rows the string stays empty.
                if (sPisz.Length >= 2) sPisz = sPisz.Substring(0, sPisz.Length - 2);
                // Fill errors are not caught in this method and reach the caller.
                ds.Dispose();
                datsqlData.Dispose();

                // Example: two rows give "X;...;end-to-end\r\nY;...;end-to-end" as one element.
                // Zero rows give one empty string.
                return new string[] { sPisz };
            }

            /// <summary>
            /// Line for line the same text as DajDanePlikuPLN, built from the same query. Only the
            /// method name differs.
            /// </summary>
            public string[] DajDanePlikuWAL(ref SqlConnection cnn)
            {
                string sPisz = "";
                SqlDataAdapter datsqlData = new SqlDataAdapter();
                BankOperator.UstawZapytanieDa(ref datsqlData, lIdPaczki);
                datsqlData.SelectCommand.Connection = cnn;
                DataSet ds = new DataSet();
                datsqlData.Fill(ds);

                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    sPisz = sPisz + Convert.ToString(row["SWIFTKontrahent"]) + ";";
                    //A. INFORMACJE O BANKU ODBIORCY PRZELEWU
                    sPisz += "PL;"; //Kraj siedziby banku (2 literowe oznaczenie kraju "PL")
                    sPisz += "PL;"; //Kraj kontrahenta
                                    //B. INFORMACJE O PRZELEWIE
                    sPisz = sPisz + Convert.ToString(row["Kwota"]) + ";";
                    //C. INFORMACJE O ODBIORCY PRZELEWU
                    sPisz = sPisz + Convert.ToString(row["Kontrahent4"]) + ";"; //Kode pocztowy
                    sPisz = sPisz + Convert.ToString(row["Kontrahent1"]) + ";";
                    sPisz = sPisz + Convert.ToString(row["KontoKontrahent"]) + ";";
                    //D. DANE PŁATNIKA
                    sPisz = sPisz + Convert.ToString(row["KontoFirma"]) + ";";
                    //E. DANE DODATKOWE
                    sPisz = sPisz + Convert.ToString(row["Szczegol1"]) + ";";
                    sPisz = sPisz + Convert.ToString(row["Kontrahent2"]) + ";"; //Miasto
                    sPisz += "MP;";
                    sPisz += "end-to-end";
                    sPisz += "\r\n";
                }

                // Drops the trailing "\r\n" of the last row. An empty batch leaves the string empty.
                if (sPisz.Length >= 2) sPisz = sPisz.Substring(0, sPisz.Length - 2);
                ds.Dispose();
                datsqlData.Dispose();

                return new string[] { sPisz };
            }
        }
        #endregion

        #region SEPAIng

        /// <summary>
        /// ING variant that writes the XML file itself in DajDanePlikuWAL. The fields hold the
        /// constructor values and the name of the file being written.
        /// </summary>
        internal class SEPAING
        {
            const string sFileName = "SEPA";
            const string sFileExtPLN = "xml";
            /// <summary>
            /// Both extensions are "xml", so the file name pattern is the same for any currency.
            /// </summary>
            const string sFileExtWAL = "xml";
            string sKatalog = "";
            string sWaluta = "";
            long lIdPaczki = 0;
            /// <summary>
            /// File name without its directory. Each Daj method sets it before any file is opened,
            /// and the writer and the later reload both rejoin it with sKatalog.
            /// </summary>
            string sPlik = ""; // currentfilename

            public SEPAING(string Katalog, string Waluta, long IdPaczki)
            {
                sKatalog = Katalog;
                sWaluta = Waluta;
                lIdPaczki = IdPaczki;
            }

            /// <summary>
            /// Same naming as in SEPA, here with the "SEPA" prefix and .xml extension. The local
            /// sPlik hides the field, so calling this alone leaves the field unchanged.
            /// </summary>
            public string ZnajdzPlik(string sWaluta)
            {
                string sPlik = "";
                string sFile = sFileName + DateTime.Now.ToString("yyyy_MM_dd_");

                if (sWaluta == "PLN")
                    sPlik = FileOperator.FindFirstFreeFile(sKatalog + "\\" + sFile, sFileExtPLN);
                else
                    sPlik = FileOperator.FindFirstFreeFile(sKatalog + "\\" + sFile, sFileExtWAL);
                return sPlik;
            }

            /// <summary>
            /// Writes no file. It sets the sPlik field, reads the batch, and returns one CRLF per
            /// row minus the last one. For example, three rows give "\r\n\r\n" and one or zero rows
            /// give "".
            /// </summary>
            public string[] DajDanePlikuPLN(ref SqlConnection cnn)
            {
                string sPisz = "";
                sPlik = ZnajdzPlik("USD");
                // ZnajdzPlik returns a full path. Only the file name is kept so later code can
                // rejoin it with sKatalog without doubling the directory.
                sPlik = Path.GetFileName(sPlik);
                SqlDataAdapter datsqlData = new SqlDataAdapter();
                BankOperator.UstawZapytanieDa(ref datsqlData, lIdPaczki);
                datsqlData.SelectCommand.Connection = cnn;
                DataSet ds = new DataSet();
                datsqlData.Fill(ds);

                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    sPisz += "\r\n";
                }

                if (sPisz.Length >= 2) sPisz = sPisz.Substring(0, sPisz.Length - 2);
                ds.Dispose();
                datsqlData.Dispose();

                return new string[] { sPisz };
            }

            /// <summary>
            /// Writes a pain.001.001.03 file. The group header comes first, then one PmtInf per
            /// batch row, each with a single CdtTrfTxInf. After the writer closes, the file is
            /// reloaded and saved again. On success the returned array holds one empty string. It
            /// returns null when the client id is missing. Any exception inside the try is shown to
            /// the user instead of propagating.
            /// </summary>
            public string[] DajDanePlikuWAL(ref SqlConnection cnn)
            {
                string sPisz = "";
                // "USD" selects the non-PLN branch of ZnajdzPlik. With both extensions equal, this
                // only fixes the extension to xml.
                sPlik = ZnajdzPlik("USD");
                sPlik = Path.GetFileName(sPlik);
                SqlDataAdapter datsqlData = new SqlDataAdapter();
                BankOperator.UstawZapytanieDa(ref datsqlData, lIdPaczki);
                datsqlData.SelectCommand.Connection = cnn;
                DataSet ds = new DataSet();
                datsqlData.Fill(ds);

                //pain.001.001.03
                int i = 0;
                try
                {
                    // A single Random serves the MsgId and every PmtInfId in this file.
                    Random rnd = new Random();
                    XmlDocument newDoc;

                    // XmlWriter.Create with a path creates or overwrites the file, and default
                    // settings add no indentation. Leaving the using block flushes and closes the
                    // file, which must happen before XmlDocument.Load opens the same path.
                    using (XmlWriter writer = XmlWriter.Create(sKatalog + "\\" + sPlik))
                    {
                        string urn = "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03";
                        writer.WriteStartDocument();
                        // The root Document is written with prefix urn2. Every later element
                        // passes the same namespace, so the writer reuses urn2 for all of them.
                        writer.WriteStartElement("urn2", "Document", urn);
                        // The xsi prefix is declared explicitly so it is bound when
                        // xsi:schemaLocation is written on the next lines.
                        writer.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                        writer.WriteAttributeString("xmlns", "urn2", null, "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03");
                        writer.WriteAttributeString("xsi", "schemaLocation", null, "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03 pain.001.001.03.xsd");
                        writer.WriteStartElement("CstmrCdtTrfInitn", urn);
                        writer.WriteStartElement("GrpHdr", urn);
                        writer.WriteStartElement("MsgId", urn);
                        // MsgId joins "CDCSEPA", a random 100–998 number, and the local short date
                        // and time with hyphens. Its separators and length depend on the current
                        // culture.
                        writer.WriteValue("CDCSEPA" + Convert.ToString(rnd.Next(100, 999)) + "-" + System.DateTime.Now.ToShortDateString() + "-" + System.DateTime.Now.ToShortTimeString()); //nr_sekwencyjny8 do 35 znaków
                        writer.WriteEndElement();
                        writer.WriteStartElement("CreDtTm", urn);
                        // WriteValue with a DateTime emits xsd:dateTime text from the local clock.
                        writer.WriteValue(DateTime.Now);
                        writer.WriteEndElement();
                        writer.WriteStartElement("NbOfTxs", urn);
                        // The loop below writes one CdtTrfTxInf per row, so this count always
                        // matches the transactions in the file.
                        writer.WriteValue(ds.Tables[0].Rows.Count);
                        writer.WriteEndElement();
                        writer.WriteStartElement("InitgPty", urn);
                        writer.WriteStartElement("Nm", urn);
                        // The client id comes from the first row's IdSystemBankowyOK, so one id
                        // serves the whole file. An empty batch makes Rows[0] throw, and the catch
                        // below reports it.
                        string sClientId = WelvaNex.DajWartosc("Select idKlienta from tbl_WybraneSystemy where id = " + ds.Tables[0].Rows[0]["IdSystemBankowyOK"].ToString());
                        // On an empty id the method returns null from inside the using block. The
                        // writer is still closed, and the file keeps only the header elements
                        // written so far.
                        if (sClientId == "")
                        {
                            MessageBox.Show("Nie wypełnione pole identyfikator kontrahenta, aby je wypełnić należy z menu ustawień wybrać istniejący system bankowy (SEPA ING) i kliknąć 'Ustawienia'");
                            return null;
                        }
                        // The same id goes into InitgPty/Nm and into InitgPty/Id/OrgId/Othr/Id.
                        writer.WriteValue(sClientId); //identyfikator kontrahenta
                        writer.WriteEndElement();
                        writer.WriteStartElement("Id", urn);
                        writer.WriteStartElement("OrgId", urn);
                        writer.WriteStartElement("Othr", urn);
                        writer.WriteStartElement("Id", urn);
                        writer.WriteValue(sClientId); //identyfikator kontrahenta
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                        // These closes end inner Id, Othr, OrgId, Id, InitgPty and GrpHdr, in that
                        // order. CstmrCdtTrfInitn stays open for the PmtInf blocks and is closed
                        // after the loop.
                        writer.WriteEndElement();


                        // Each row becomes its own PmtInf holding exactly one transaction, rather
                        // than grouping rows under a shared debtor.
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            writer.WriteStartElement("PmtInf", urn);
                            writer.WriteStartElement("PmtInfId", urn);
                            // Each payment gets its own random 100–998 prefix followed by its row
                            // index, so ids within one file do not repeat.
                            writer.WriteValue(Convert.ToString(rnd.Next(100, 999)) + "-" + Convert.ToString(ds.Tables[0].Rows.IndexOf(row)) + "-" + System.DateTime.Now.ToShortDateString() + "-" + System.DateTime.Now.ToShortTimeString()); // indentyfikator instrukcji płatności <= 35                    
                            writer.WriteEndElement();
                            writer.WriteStartElement("PmtMtd", urn);
                            writer.WriteValue("TRF"); //Metoda płatności TRF - Transfer
                            writer.WriteEndElement();
                            writer.WriteStartElement("ReqdExctnDt", urn);
                            DateTime termin;
                            // termin is parsed with the current culture. If it is DBNull (text "")
                            // or unparseable, today's date is used.
                            bool result = DateTime.TryParse(row["termin"].ToString(), out termin);
                            writer.WriteValue(result ? termin.ToString("yyyy-MM-dd") : DateTime.Now.ToString("yyyy-MM-dd")); //format RRRR-MM-DD
                            writer.WriteEndElement();
                            writer.WriteStartElement("Dbtr", urn);
                            writer.WriteStartElement("Nm", urn);
                            // Debtor block: name from Firma1, address lines from Firma3 and
                            // Firma4, and a country fixed to "PL" whatever the account says.
                            writer.WriteValue(row["Firma1"].ToString());
                            writer.WriteEndElement();
                            writer.WriteStartElement("PstlAdr", urn);
                            writer.WriteStartElement("Ctry", urn);
                            writer.WriteValue("PL");
                            writer.WriteEndElement();
                            writer.WriteStartElement("AdrLine", urn);
                            writer.WriteValue(row["Firma3"].ToString());
                            writer.WriteEndElement();
                            writer.WriteStartElement("AdrLine", urn);
                            writer.WriteValue(row["Firma4"].ToString());
                            writer.WriteEndElement();
                            writer.WriteEndElement(); //EN PstlAdr
                            writer.WriteEndElement(); //EN Dbtr
                            writer.WriteStartElement("DbtrAcct", urn);
                            writer.WriteStartElement("Id", urn);

                            // The debtor country comes from the bank country defined for
                            // SWIFTFirma. If that is empty and the account starts with two digits,
                            // only a warning is shown and the IBAN goes out without a country. If
                            // the account starts with non-digits, those two characters replace the
                            // SWIFT country.
                            string SwiftFirma = BankOperator.PobierzKrajePoSwift(row["SWIFTFirma"].ToString()).KrajBanku;
                            // Spaces are removed first, e.g. "PL12 3456 7890" becomes
                            // "PL1234567890". An account shorter than two characters makes
                            // Substring throw into the catch below.
                            string KontoFirma = row["KontoFirma"].ToString().Replace(" ", "");
                            if (SwiftFirma == "" && int.TryParse(KontoFirma.Substring(0, 2), out i))
                                MessageBox.Show("Nie wypełniony kraj banku firmy, dotyczy pozycji w kwocie: " + Math.Round(Convert.ToDecimal(row["Kwota"]), 2).ToString() + row["waluta"].ToString() + " utworzonej: " + row["DataUtworzenia"].ToString().Remove(10) + ".\nAby wypełnić kraj należy dopisać jego skrót przed numer konta lub ustawić w Definicjach Swift dostępnych w menu Kartoteki.");
                            if (!int.TryParse(KontoFirma.Substring(0, 2), out i))
                            {
                                SwiftFirma = KontoFirma.Substring(0, 2);
                                KontoFirma = KontoFirma.Replace(SwiftFirma, "");
                            }
                            writer.WriteStartElement("IBAN", urn);
                            // Example: SWIFT country "PL" and account "1234567890" give
                            // "PL1234567890". An account of "PL1234567890" splits into "PL" and
                            // "1234567890" and gives the same IBAN.
                            writer.WriteValue(SwiftFirma + KontoFirma);
                            writer.WriteEndElement();
                            writer.WriteEndElement(); //EN Id
                            writer.WriteStartElement("Ccy", urn);
                            // The debtor account currency is the constructor's currency, while
                            // InstdAmt below takes the row's Waluta.
                            writer.WriteValue(sWaluta);
                            writer.WriteEndElement();
                            writer.WriteEndElement(); //EN DbtrAcct
                            writer.WriteStartElement("DbtrAgt", urn);
                            writer.WriteStartElement("FinInstnId", urn);
                            writer.WriteStartElement("BIC", urn);
                            // The BIC is written straight from the SwiftFirma column, whether or
                            // not a country was found for it.
                            writer.WriteValue(row["SwiftFirma"]);
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteEndElement();

                            // The charges account repeats the debtor IBAN, but under Othr/Id.
                            writer.WriteStartElement("ChrgsAcct", urn);
                            writer.WriteStartElement("Id", urn);
                            writer.WriteStartElement("Othr", urn);
                            writer.WriteStartElement("Id", urn);
                            writer.WriteValue(SwiftFirma + KontoFirma);
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteStartElement("CdtTrfTxInf", urn);
                            writer.WriteStartElement("PmtId", urn);
                            writer.WriteStartElement("EndToEndId", urn);
                            // Eight hex characters from a new Guid, starting at index 2, so each
                            // transaction gets a fresh value.
                            writer.WriteValue(Guid.NewGuid().ToString().Substring(2, 8)); //nr_sekwencyjny sekwencja Pozycji w ramach paczki przników <= 35
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteStartElement("PmtTpInf", urn);
                            writer.WriteStartElement("SvcLvl", urn);
                            writer.WriteStartElement("Cd", urn);
                            // The service level code is the class constant "SEPA".
                            writer.WriteValue(sFileName);
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteStartElement("Amt", urn);
                            writer.WriteStartElement("InstdAmt", urn);
                            writer.WriteAttributeString("Ccy", row["Waluta"].ToString());
                            // The amount is rounded to two places and any comma separator from the
                            // culture becomes a dot. Example: 1234.567 under a comma culture gives
                            // "1234,57", then "1234.57".
                            writer.WriteValue(Math.Round(Convert.ToDecimal(row["Kwota"]), 2).ToString().Replace(",", "."));
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteStartElement("ChrgBr", urn);
                            // The charge bearer is fixed to SLEV in this variant.
                            writer.WriteValue("SLEV");
                            writer.WriteEndElement();
                            writer.WriteStartElement("Cdtr", urn);
                            writer.WriteStartElement("Nm", urn);
                            // Creditor block: name from Kontrahent1 and a single address line from
                            // Kontrahent3.
                            writer.WriteValue(row["Kontrahent1"].ToString());
                            writer.WriteEndElement();
                            writer.WriteStartElement("PstlAdr", urn);

                            // The creditor country follows the same rules as the debtor's. The
                            // result appears both as PstlAdr/Ctry and as the IBAN prefix.
                            string SwiftKH = BankOperator.PobierzKrajePoSwift(row["SWIFTKontrahent"].ToString()).KrajBanku;
                            string KontoKH = row["KontoKontrahent"].ToString().Replace(" ", "");
                            if (SwiftKH == "" && int.TryParse(KontoKH.Substring(0, 2), out i))
                                MessageBox.Show("Nie wypełniony kraj banku kontrahenta, dotyczy pozycji w kwocie: " + Math.Round(Convert.ToDecimal(row["Kwota"]), 2).ToString() + row["waluta"].ToString() + " utworzonej: " + row["DataUtworzenia"].ToString().Remove(10) + ".\nAby wypełnić kraj należy dopisać jego skrót przed numer konta lub ustawić w Definicjach Swift dostępnych w menu Kartoteki.");

                            if (!int.TryParse(KontoKH.Substring(0, 2), out i))
                            {
                                SwiftKH = KontoKH.Substring(0, 2);
                                KontoKH = KontoKH.Replace(SwiftKH, "");
                            }

                            writer.WriteStartElement("Ctry", urn);
                            writer.WriteValue(SwiftKH);
                            writer.WriteEndElement();
                            writer.WriteStartElement("AdrLine", urn);
                            writer.WriteValue(row["Kontrahent3"].ToString());
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteStartElement("CdtrAcct", urn);
                            writer.WriteStartElement("Id", urn);
                            writer.WriteStartElement("IBAN", urn);
                            writer.WriteValue(SwiftKH + KontoKH);
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteStartElement("RmtInf", urn);
                            writer.WriteStartElement("Ustrd", urn);
                            // The four detail columns are joined with single spaces. Empty columns
                            // still leave their spaces, e.g. "A" and three blanks give "A   ".
                            writer.WriteValue(row["Szczegol1"].ToString() + " " + row["Szczegol2"].ToString() + " " + row["Szczegol3"].ToString() + " " + row["Szczegol4"].ToString());
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteEndElement(); //EN CdtTrfTxInf
                            writer.WriteEndElement(); //EN PmtInf
                        }

                        // These close CstmrCdtTrfInitn and Document. WriteEndDocument then ends
                        // the document.
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                        writer.WriteEndDocument();
                    }

                    // The file is loaded and saved back to the same path. Because
                    // PreserveWhitespace is true at Save time, XmlDocument adds no indentation.
                    // Load also throws into the catch if the written file is not well-formed.
                    newDoc = new XmlDocument();
                    newDoc.Load(sKatalog + "\\" + sPlik);
                    newDoc.PreserveWhitespace = true;
                    newDoc.Save(sKatalog + "\\" + sPlik);
                }

                catch (Exception ex)
                {
                    // Choosing Yes shows the stack trace and choosing No shows nothing. Either way
                    // execution continues to the disposal and return below.
                    if (MessageBox.Show("Podczas tworzenia pliku xml wystąpiły błędy: \n\n" + ex.Message + "\n\nWyświetlić szczegóły", "Tworzenie xml", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No) { }
                    else
                        MessageBox.Show(ex.StackTrace, "Wystąpił błąd przy tworzeniu xml", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                ds.Dispose();
                datsqlData.Dispose();

                // sPisz is never appended to here, so a successful run returns one empty string
                // and the XML exists only in the file.
                return new string[] { sPisz };
            }
        }
        #endregion

        #region SEPAMBank
        internal partial class SEPA_MBANK
        {
            const string sFileName = "SEPA";
            const string sFileExtPLN = "xml";
            const string sFileExtWAL = "xml";
            string sKatalog = "";
            string sWaluta = "";
            long lIdPaczki = 0;
            /// <summary>
            /// File name without directory, shared between the Daj methods and the writer path.
            /// </summary>
            string sPlik = ""; // currentfilename

            public SEPA_MBANK(string Katalog, string Waluta, long IdPaczki)
            {
                sKatalog = Katalog;
                sWaluta = Waluta;
                lIdPaczki = IdPaczki;
            }

            /// <summary>
            /// Same naming as SEPAING.ZnajdzPlik: the "SEPA" prefix, the date stamp and an xml
            /// extension for any currency.
            /// </summary>
            public string ZnajdzPlik(string sWaluta)
            {
                string sPlik = "";
                string sFile = sFileName + DateTime.Now.ToString("yyyy_MM_dd_");

                if (sWaluta == "PLN")
                    sPlik = FileOperator.FindFirstFreeFile(sKatalog + "\\" + sFile, sFileExtPLN);
                else
                    sPlik = FileOperator.FindFirstFreeFile(sKatalog + "\\" + sFile, sFileExtWAL);
                return sPlik;
            }

            /// <summary>
            /// Like SEPAING.DajDanePlikuPLN: it writes no file and returns one CRLF per row minus
            /// the last.
            /// </summary>
            public string[] DajDanePlikuPLN(ref SqlConnection cnn)
            {
                string sPisz = "";
                sPlik = ZnajdzPlik("USD");
                // Keeps the text from the last "SEPA" onward, so that sKatalog + "\" + sPlik does
                // not repeat the directory.
                int minPosition = sPlik.LastIndexOf(sFileName);
                sPlik = sPlik.Substring(minPosition);

                SqlDataAdapter datsqlData = new SqlDataAdapter();
                BankOperator.UstawZapytanieDa(ref datsqlData, lIdPaczki);
                datsqlData.SelectCommand.Connection = cnn;
                DataSet ds = new DataSet();
                datsqlData.Fill(ds);

                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    sPisz += "\r\n";
                }

                if (sPisz.Length >= 2) sPisz = sPisz.Substring(0, sPisz.Length - 2);
                ds.Dispose();
                datsqlData.Dispose();

                return new string[] { sPisz };
            }

            /// <summary>
            /// mBank variant of the XML export. The charge bearer is read from the database per
            /// row. A missing country stops the whole export with null. The creditor account goes
            /// under Othr instead of IBAN, and the charges account carries the number without its
            /// country.
            /// </summary>
            public string[] DajDanePlikuWAL_SEPA(ref SqlConnection cnn)
            {
                string sPisz = "";
                sPlik = ZnajdzPlik("USD");
                int minPosition = sPlik.LastIndexOf(sFileName);
                sPlik = sPlik.Substring(minPosition);
                SqlDataAdapter datsqlData = new SqlDataAdapter();
                BankOperator.UstawZapytanieDa(ref datsqlData, lIdPaczki);
                datsqlData.SelectCommand.Connection = cnn;
                DataSet ds = new DataSet();
                datsqlData.Fill(ds);
                //SEPA Format pain.001.001.03
                Random rnd = new Random();
                int i = 0;
                try
                {
                    XmlDocument newDoc;

                    // The path is the directory plus the name trimmed from the last "SEPA" above,
                    // and the file is created or overwritten.
                    using (XmlWriter writer = XmlWriter.Create(sKatalog + "\\" + sPlik))
                    {
                        string urn = "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03";
                        writer.WriteStartDocument();
                        writer.WriteStartElement("urn2", "Document", urn);
                        writer.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                        writer.WriteAttributeString("xmlns", "urn2", null, "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03");
                        writer.WriteAttributeString("xsi", "schemaLocation", null, "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03 pain.001.001.03.xsd");
                        writer.WriteStartElement("CstmrCdtTrfInitn", urn);
                        writer.WriteStartElement("GrpHdr", urn);
                        writer.WriteStartElement("MsgId", urn);
                        writer.WriteValue("CDCSEPA" + Convert.ToString(rnd.Next(100, 999)) + "-" + System.DateTime.Now.ToShortDateString() + "-" + System.DateTime.Now.ToShortTimeString()); //nr_sekwencyjny8 do 35 znaków
                        writer.WriteEndElement();
                        writer.WriteStartElement("CreDtTm", urn);
                        writer.WriteValue(DateTime.Now);
                        writer.WriteEndElement();
                        writer.WriteStartElement("NbOfTxs", urn);
                        writer.WriteValue(ds.Tables[0].Rows.Count);
                        writer.WriteEndElement();
                        writer.WriteStartElement("InitgPty", urn);
                        writer.WriteStartElement("Nm", urn);
                        // The client id is taken from the first row only. An empty batch throws
                        // here into the catch below.
                        string sClientId = WelvaNex.DajWartosc("Select idKlienta from tbl_WybraneSystemy where id = " + ds.Tables[0].Rows[0]["IdSystemBankowyOK"].ToString());
                        if (sClientId == "")
                        {
                            MessageBox.Show("Nie wypełnione pole identyfikator kontrahenta, aby je wypełnić należy z menu ustawień wybrać istniejący system bankowy (SEPA) i kliknąć 'Ustawienia'");
                            // Returning inside the using block still closes the writer, leaving a
                            // file with only the header written so far.
                            return null;
                        }
                        writer.WriteValue(sClientId);//identyfikator kontrahenta
                        writer.WriteEndElement();
                        writer.WriteStartElement("Id", urn);
                        writer.WriteStartElement("OrgId", urn);
                        writer.WriteStartElement("Othr", urn);
                        writer.WriteStartElement("Id", urn);
                        writer.WriteValue(sClientId); //klientid
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                        writer.WriteEndElement();

                        // The charge lookups finish before this row's PmtInf is opened, so their
                        // failures never leave a half-written element.
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            //Koszt przelewu
                            string charBr = "";
                            // First lookup: the charge code of the system mapped to the row's
                            // IdSystemBankowy. No row or NULL gives "" through Convert.ToString. A
                            // database error shows a message and leaves charBr empty.
                            SqlConnection cnxSystem = new SqlConnection(WelvaNex.CurrCnnStr);
                            SqlCommand cmdSystem = new SqlCommand("select w.KosztPrzelewu from tbl_WybraneSystemy w inner join tbl_mapowanieKont m on w.id = m.idSystem  where m.id = @id", cnxSystem);
                            cmdSystem.Parameters.AddWithValue("@id", row["IdSystemBankowy"]);
                            try
                            {
                                cnxSystem.Open();
                                charBr = Convert.ToString(cmdSystem.ExecuteScalar());
                            }
                            catch { MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!"); }
                            finally { cnxSystem.Close(); cnxSystem.Dispose(); cmdSystem.Dispose(); }

                            SqlDataAdapter datSystem = new SqlDataAdapter("Select * from tbl_Pozycje", WelvaNex.CurrCnnStr);
                            try
                            {
                                //sprawdz, czy pozycja nie ma indywidualnych kosztów przelewu i nadpisuj wartości
                                cnxSystem = new SqlConnection(WelvaNex.CurrCnnStr);
                                string queryPDociag = "select KosztPrzelewu from tbl_Pozycje w where w.id = @id";
                                log.Log(queryPDociag, "", "", "DajDanePlikuWAL_SEPA", 20282);
                                cmdSystem = new SqlCommand(queryPDociag, cnxSystem);
                                cmdSystem.Parameters.AddWithValue("@id", row["Id"]);
                                try
                                {
                                    cnxSystem.Open();
                                    if (cmdSystem.ExecuteScalar() != null)
                                    {
                                        if (cmdSystem.ExecuteScalar().ToString() != "")
                                        {
                                            charBr = Convert.ToString(cmdSystem.ExecuteScalar());
                                            log.Log("KosztPrzelewu=" + charBr, "", "", "DajDanePlikuWAL_SEPA", 20292);
                                        }
                                    }
                                }
                                catch { }
                                finally { cnxSystem.Close(); cnxSystem.Dispose(); cmdSystem.Dispose(); }
                            }
                            catch { MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!"); }
                            finally { datSystem.Dispose(); }


                            writer.WriteStartElement("PmtInf", urn);
                            writer.WriteStartElement("PmtInfId", urn);
                            writer.WriteValue(Convert.ToString(rnd.Next(100, 999)) + "-" + Convert.ToString(ds.Tables[0].Rows.IndexOf(row)) + "-" + System.DateTime.Now.ToShortDateString() + "-" + System.DateTime.Now.ToShortTimeString()); // indentyfikator instrukcji płatności <= 35                    
                            writer.WriteEndElement();
                            writer.WriteStartElement("PmtMtd", urn);
                            writer.WriteValue("TRF"); //Metoda płatności TRF - Transfer
                            writer.WriteEndElement();
                            writer.WriteStartElement("ReqdExctnDt", urn);
                            DateTime termin;
                            bool result = DateTime.TryParse(row["termin"].ToString(), out termin);
                            writer.WriteValue(result ? termin.ToString("yyyy-MM-dd") : DateTime.Now.ToString("yyyy-MM-dd")); //format RRRR-MM-DD
                            writer.WriteEndElement();
                            writer.WriteStartElement("Dbtr", urn);
                            writer.WriteStartElement("Nm", urn);
                            writer.WriteValue(row["Firma1"].ToString());
                            writer.WriteEndElement();
                            writer.WriteStartElement("PstlAdr", urn);

                            string SwiftFirma = row["SWIFTFirma"].ToString();
                            string SwiftKH = row["SWIFTKontrahent"].ToString();

                            DaneSWIFT daneSwiftFirma = BankOperator.PobierzKrajePoSwift(SwiftFirma);
                            DaneSWIFT daneSwiftKH = BankOperator.PobierzKrajePoSwift(SwiftKH);

                            string KontoFirma = row["KontoFirma"].ToString().Replace(" ", "");
                            string KontoKH = row["KontoKontrahent"].ToString().Replace(" ", "");
                            string KrajFirmy = "";
                            string KrajKontrahenta = "";
                            // The ?. and ?? pair turns a missing lookup result into an empty
                            // country.
                            KrajFirmy = daneSwiftFirma?.KrajBanku ?? "";
                            KrajKontrahenta = daneSwiftKH?.KrajBanku ?? "";

                            // If the SWIFT definition has Id 0 or no country, an account starting
                            // with letters supplies the country, e.g. "DE89..." gives "DE".
                            // Otherwise a message is shown and null is returned, which ends the
                            // export for the whole batch. With a valid definition, the SWIFT
                            // country is used even if the account has its own prefix.
                            if (daneSwiftFirma.Id == 0 || string.IsNullOrEmpty(daneSwiftFirma.KrajBanku))
                            {
                                if (!int.TryParse(KontoFirma.Substring(0, 2), out i)) //Konto zaczyna sie od kodu kraju
                                {
                                    KrajFirmy = KontoFirma.Substring(0, 2);
                                }
                                else
                                {
                                    MessageBox.Show("Nie wypełnione definicje Swift Firmy (" + SwiftFirma + "), dotyczy pozycji w kwocie: " + Math.Round(Convert.ToDecimal(row["Kwota"]), 2).ToString() + row["waluta"].ToString() + " utworzonej: " + row["DataUtworzenia"].ToString().Remove(10) + ".\nProszę wypełnić dane w Definicjach Swift dostępnych w menu Kartoteki lub przed numerem konta.");
                                    return (null);
                                }
                            }

                            // Same rule for the contractor, using KontoKH and its SWIFT
                            // definition.
                            if (daneSwiftKH.Id == 0 || string.IsNullOrEmpty(daneSwiftKH.KrajBanku))
                            {
                                if (!int.TryParse(KontoKH.Substring(0, 2), out i))
                                {
                                    KrajKontrahenta = KontoKH.Substring(0, 2);
                                }
                                else
                                {
                                    MessageBox.Show("Nie wypełnione definicje Swift KH (" + SwiftKH + "), dotyczy pozycji w kwocie: " + Math.Round(Convert.ToDecimal(row["Kwota"]), 2).ToString() + row["waluta"].ToString() + " utworzonej: " + row["DataUtworzenia"].ToString().Remove(10) + ".\nProszę wypełnić dane w Definicjach Swift dostępnych w menu Kartoteki lub przed numerem konta.");
                                    return (null);
                                }
                            }

                            // Unlike the ING variant, the debtor country here is KrajFirmy, not a
                            // fixed "PL".
                            writer.WriteStartElement("Ctry", urn);
                            writer.WriteValue(KrajFirmy);
                            writer.WriteEndElement();
                            writer.WriteStartElement("AdrLine", urn);
                            writer.WriteValue(row["Firma3"].ToString());
                            writer.WriteEndElement();
                            writer.WriteStartElement("AdrLine", urn);
                            writer.WriteValue(row["Firma4"].ToString());
                            writer.WriteEndElement();
                            writer.WriteEndElement(); //EN PstlAdr
                            writer.WriteEndElement(); //EN Dbtr
                            writer.WriteStartElement("DbtrAcct", urn);
                            writer.WriteStartElement("Id", urn);
                            writer.WriteStartElement("IBAN", urn);
                            // Accounts starting with digits get the country prepended, e.g. "PL" +
                            // "1234567890" gives "PL1234567890". Accounts starting with letters
                            // are written as they are.
                            if (int.TryParse(KontoFirma.Substring(0, 2), out i)) //Zaczyna sie od 'cyfry
                            {
                                KontoFirma = KrajFirmy + KontoFirma;
                            }
                            writer.WriteValue(KontoFirma);
                            writer.WriteEndElement(); //EN IBAN
                            writer.WriteEndElement(); //EN Id
                            writer.WriteEndElement(); //EN DbtrAcct
                            writer.WriteStartElement("DbtrAgt", urn);
                            writer.WriteStartElement("FinInstnId", urn);
                            writer.WriteStartElement("BIC", urn);
                            writer.WriteValue(row["SwiftFirma"]);
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteEndElement();

                            writer.WriteStartElement("ChrgsAcct", urn);
                            writer.WriteStartElement("Id", urn);
                            writer.WriteStartElement("Othr", urn);
                            // Drops a leading two-letter prefix, so "PL1234567890" becomes
                            // "1234567890" under ChrgsAcct.
                            if (!int.TryParse(KontoFirma.Substring(0, 2), out i)) //Nie zaczyna sie od 'cyfry
                            {
                                KontoFirma = KontoFirma.Remove(0, 2);
                            }
                            writer.WriteStartElement("Id", urn);
                            writer.WriteValue(KontoFirma);
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteStartElement("CdtTrfTxInf", urn);
                            writer.WriteStartElement("PmtId", urn);
                            writer.WriteStartElement("EndToEndId", urn);
                            writer.WriteValue(Guid.NewGuid().ToString().Substring(2, 8)); //nr_sekwencyjny sekwencja Pozycji w ramach paczki przników <= 35
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteStartElement("PmtTpInf", urn);
                            writer.WriteStartElement("SvcLvl", urn);
                            writer.WriteStartElement("Cd", urn);
                            writer.WriteValue(sFileName);
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteStartElement("Amt", urn);
                            writer.WriteStartElement("InstdAmt", urn);
                            writer.WriteAttributeString("Ccy", row["Waluta"].ToString());
                            writer.WriteValue(Math.Round(Convert.ToDecimal(row["Kwota"]), 2).ToString().Replace(",", "."));
                            writer.WriteEndElement();
                            writer.WriteEndElement();

                            writer.WriteStartElement("ChrgBr", urn);
                            // Carries the value from the lookups, which may be empty if neither
                            // returned anything.
                            writer.WriteValue(charBr);
                            writer.WriteEndElement();
                            writer.WriteStartElement("Cdtr", urn);
                            writer.WriteStartElement("Nm", urn);
                            writer.WriteValue(row["Kontrahent1"].ToString());
                            writer.WriteEndElement();
                            writer.WriteStartElement("PstlAdr", urn);

                            // The creditor account gets the same country prefix rule as the
                            // debtor's. The result goes under CdtrAcct/Id/Othr/Id instead of IBAN.
                            if (int.TryParse(KontoKH.Substring(0, 2), out i))
                            {
                                KontoKH = KrajKontrahenta + KontoKH;
                            }

                            writer.WriteStartElement("Ctry", urn);
                            writer.WriteValue(KrajKontrahenta);
                            writer.WriteEndElement();
                            writer.WriteStartElement("AdrLine", urn);
                            writer.WriteValue(row["Kontrahent3"].ToString());
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteStartElement("CdtrAcct", urn);
                            writer.WriteStartElement("Id", urn);
                            writer.WriteStartElement("Othr", urn);
                            writer.WriteStartElement("Id", urn);
                            writer.WriteValue(KontoKH);
                            writer.WriteEndElement(); //EN Id
                            writer.WriteEndElement(); //EN Othr
                            writer.WriteEndElement(); //EN Id
                            writer.WriteEndElement(); //EN CdtrAcct
                            writer.WriteStartElement("RmtInf", urn);
                            writer.WriteStartElement("Ustrd", urn);
                            // The four detail columns are joined with spaces, exactly as in the
                            // ING variant.
                            writer.WriteValue(row["Szczegol1"].ToString() + " " + row["Szczegol2"].ToString() + " " + row["Szczegol3"].ToString() + " " + row["Szczegol4"].ToString());
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteEndElement(); //EN CdtTrfTxInf
                            writer.WriteEndElement(); //EN PmtInf
                        }

                        writer.WriteEndElement();
                        writer.WriteEndElement();
                        writer.WriteEndDocument();
                    }

                    // Reloads and re-saves the file without indentation. A file that is not
                    // well-formed makes Load throw into the catch.
                    newDoc = new XmlDocument();
                    newDoc.Load(sKatalog + "\\" + sPlik);
                    newDoc.PreserveWhitespace = true;
                    newDoc.Save(sKatalog + "\\" + sPlik);
                }

                catch (Exception ex)
                {
                    if (MessageBox.Show("Podczas tworzenia pliku xml wystąpiły błędy: \n\n" + ex.Message + "\n\nWyświetlić szczegóły", "Tworzenie xml", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No) { }
                    else
                        MessageBox.Show(ex.StackTrace, "Wystąpił błąd przy tworzeniu xml", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                ds.Dispose();
                datsqlData.Dispose();

                // On success this is one empty string. The XML goes only to the file at sKatalog
                // plus sPlik.
                return new string[] { sPisz };
            }
        }
        #endregion

        #endregion
    }
}
