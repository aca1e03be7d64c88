/*
 * Builds an ISO 20022 pain.001.001.03 credit transfer XML file for one batch of payments and
 * writes it into the folder held in sKatalog, under a name chosen by ZnajdzPlik. DajDanePlikuWAL
 * loads the batch rows through UstawZapytanieDa on the caller's connection. A first pass over the
 * rows totals the rounded amounts for the group header. The document is then streamed with
 * XmlWriter, one PmtInf block with a single transaction per row. Bank countries come from
 * PobierzKrajePoSwift or from a two-letter prefix on the account number. Exceptions raised while
 * writing are caught and shown in dialogs, not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Data;
using SageProxy;

/// <summary>
/// Zawiera wszystkie klasy wysyłające pliki do poszczególnych banków.
/// </summary>
namespace TalveTec
{
    internal partial class BankOperator
    {
        /// <summary>
        /// Klasa zawierająca metody do tworzenia pliku pelika BNP XML.
        /// </summary>
        internal partial class BNP_COUPA
        {
            /// <summary>
            /// Wywyołanie metody tworzącej plik XML. [DajDanePlikuWAL()]
            /// </summary>
            /// <param name="cnn">Aktualne połączenie do bazy danych</param>
            /// <returns>string z danymi do zapisania</returns>
            public string[] DajDanePlikuWAL(ref SqlConnection cnn)
            {
                string wynik = "";
                // A fixed currency code is passed here, not sWaluta, and only the file name part
                // of the returned path is kept; the folder is joined back on when the writer opens
                // the file.
                sPlik = ZnajdzPlik("USD");
                sPlik = Path.GetFileName(sPlik);
                
                SqlDataAdapter cmd = new SqlDataAdapter();

                // The batch query is chosen by lIdPaczki; the adapter's select command only gets
                // the caller's connection on the next line, which has to happen before Fill.
                BankOperator.UstawZapytanieDa(ref cmd, lIdPaczki);

                cmd.SelectCommand.Connection = cnn;

                DataSet dset = new DataSet();
                // Fill puts the batch rows into the first table of the data set; both passes below
                // read dset.Tables[0].
                cmd.Fill(dset);
                Random r = new Random();

                // The header CtrlSum has to be known before any PmtInf block is written, so the
                // amounts are totalled in a separate pass. For example, 10.004 and 5.126 round to
                // 10.00 and 5.13, giving 15.13.
                decimal kwotaSuma = 0;

                foreach (DataRow wiersz in dset.Tables[0].Rows)
                {
                    kwotaSuma += Math.Round(Convert.ToDecimal(wiersz["Kwota"]), 2);
                }
                try
                {
                    // The writer uses default settings and the using block closes the file, even
                    // on the early null return below.
                    using (XmlWriter writer = XmlWriter.Create(sKatalog + "\\" + sPlik))
                    {
                        // Every element below is written in this namespace, so the whole document
                        // sits in one default namespace.
                        string xmlnsValue = "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03";
                        writer.WriteStartDocument();
                        writer.WriteStartElement("Document", xmlnsValue);
                        // This declares the xsi prefix on the root element only; no element below
                        // uses it.
                        writer.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                        writer.WriteStartElement("CstmrCdtTrfInitn", xmlnsValue);
                        writer.WriteStartElement("GrpHdr", xmlnsValue);
                        writer.WriteStartElement("MsgId", xmlnsValue);
                        // Next(100, 999) returns 100 to 998, and the date and time parts follow
                        // the current culture's short formats, so the id text changes with machine
                        // settings.
                        writer.WriteValue(Convert.ToString(r.Next(100, 999)) + "-" + DateTime.Now.ToShortDateString() + "-" + DateTime.Now.ToShortTimeString());
                        writer.WriteEndElement();
                        writer.WriteStartElement("CreDtTm", xmlnsValue);
                        // The creation timestamp uses the culture-independent sortable ISO form.
                        writer.WriteValue(DateTime.Now.ToString("s"));
                        writer.WriteEndElement();
                        writer.WriteStartElement("NbOfTxs", xmlnsValue);
                        // The header transaction count is the number of rows in the batch, and the
                        // header control sum is the total of the rounded amounts from the first pass.
                        writer.WriteValue(dset.Tables[0].Rows.Count);
                        writer.WriteEndElement();
                        writer.WriteStartElement("CtrlSum", xmlnsValue);
                        // kwotaSuma is a decimal sum of amounts rounded to two places, the same
                        // way each block below rounds its own amount.
                        writer.WriteValue(kwotaSuma);
                        writer.WriteEndElement();
                        writer.WriteStartElement("InitgPty", xmlnsValue);
                        writer.WriteStartElement("Nm", xmlnsValue);
                        // The initiating party id is read for the system named by the first row's
                        // IdSystemBankowyOK. With an empty batch, Rows[0] throws and the catch
                        // block below reports it.
                        string idKlienta = WelvaNex.DajWartosc("Select idKlienta from tbl_WybraneSystemy where id = " + dset.Tables[0].Rows[0]["IdSystemBankowyOK"]?.ToString());
                        // An empty client id stops the export: a message is shown and null is
                        // returned in place of an array.
                        if (idKlienta == "")
                        {
                            MessageBox.Show("Nie wypełnione pole identyfikator kontrahenta, aby je wypełnić należy z menu ustawień wybrać istniejący system bankowy (SEPA ING) i kliknąć 'Ustawienia'");
                            return null;
                        }
                        writer.WriteValue(idKlienta);
                        writer.WriteEndElement();
                        // The same client id is written a second time as the organisation id, with
                        // scheme code Cust.
                        writer.WriteStartElement("Id", xmlnsValue);
                        writer.WriteStartElement("OrgId", xmlnsValue);
                        writer.WriteStartElement("Othr", xmlnsValue);
                        writer.WriteStartElement("Id", xmlnsValue);
                        writer.WriteValue(idKlienta);
                        writer.WriteEndElement();
                        writer.WriteStartElement("SchmeNm", xmlnsValue);
                        writer.WriteStartElement("Cd", xmlnsValue);
                        writer.WriteValue("Cust");
                        // These seven closes end Cd, SchmeNm, Othr, OrgId, Id, InitgPty and GrpHdr
                        // in that order, leaving Document and CstmrCdtTrfInitn open for the
                        // payment blocks.
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                        writer.WriteEndElement();

                        // i counts rows from 1 and is written into each payment block id.
                        // Each block holds exactly one transaction.
                        int i = 0;

                        foreach (DataRow wiersz in dset.Tables[0].Rows)
                        {
                            i += 1;

                            // The amount is rounded as in the first pass and written as text, with
                            // any comma decimal separator from the current culture turned into a
                            // dot. For example, 1234.567 becomes 1234.57.
                            string kwota = Math.Round(Convert.ToDecimal(wiersz["Kwota"]), 2).ToString().Replace(",", ".");

                            writer.WriteStartElement("PmtInf", xmlnsValue);
                            writer.WriteStartElement("PmtInfId", xmlnsValue);
                            // Each payment block id starts with the row number, followed by a random
                            // part in the same form as the message id, so ids differ within the file.
                            writer.WriteValue(Convert.ToString(i) + "-" + Convert.ToString(r.Next(100, 999)) + "-" + DateTime.Now.ToShortDateString() + "-" + DateTime.Now.ToShortTimeString());
                            writer.WriteEndElement();
                            writer.WriteStartElement("PmtMtd", xmlnsValue);
                            writer.WriteValue("TRF");
                            writer.WriteEndElement();
                            writer.WriteStartElement("BtchBookg", xmlnsValue);
                            writer.WriteValue("true");
                            writer.WriteEndElement();
                            // With one transaction per block, the block count is 1 and the block
                            // control sum equals that transaction's amount.
                            writer.WriteStartElement("NbOfTxs", xmlnsValue);
                            writer.WriteValue(1);
                            writer.WriteEndElement();
                            writer.WriteStartElement("CtrlSum", xmlnsValue);
                            writer.WriteValue(kwota);
                            writer.WriteEndElement();
                            writer.WriteStartElement("PmtTpInf", xmlnsValue);
                            writer.WriteStartElement("SvcLvl", xmlnsValue);
                            writer.WriteStartElement("Cd", xmlnsValue);
                            writer.WriteValue("NURG");
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteStartElement("CtgyPurp", xmlnsValue);
                            writer.WriteStartElement("Cd", xmlnsValue);
                            writer.WriteValue("SALA");
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteStartElement("ReqdExctnDt", xmlnsValue);
                            // The execution date is parsed with the current culture; a termin
                            // value that fails to parse falls back to today's date.
                            bool bRes = DateTime.TryParse(wiersz["termin"].ToString(), out DateTime retDate);

                            writer.WriteValue(bRes ? retDate.ToString("yyyy-MM-dd") : DateTime.Now.ToString("yyyy-MM-dd"));

                            writer.WriteEndElement();
                            writer.WriteStartElement("Dbtr", xmlnsValue);
                            writer.WriteStartElement("Nm", xmlnsValue);
                            writer.WriteValue(wiersz["Firma1"].ToString());
                            writer.WriteEndElement();
                            // The debtor address country is fixed to PL, while the address lines
                            // come from Firma3 and Firma4.
                            writer.WriteStartElement("PstlAdr", xmlnsValue);
                            writer.WriteStartElement("Ctry", xmlnsValue);
                            writer.WriteValue("PL");
                            writer.WriteEndElement();
                            writer.WriteStartElement("AdrLine", xmlnsValue);
                            writer.WriteValue(wiersz["Firma3"].ToString());
                            writer.WriteEndElement();
                            writer.WriteStartElement("AdrLine", xmlnsValue);
                            writer.WriteValue(wiersz["Firma4"].ToString());
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteStartElement("DbtrAcct", xmlnsValue);
                            writer.WriteStartElement("Id", xmlnsValue);

                            // The debtor bank country starts from the SWIFT lookup, and spaces are
                            // removed from the company account.
                            string krajBanku = BankOperator.PobierzKrajePoSwift(wiersz["SWIFTFirma"].ToString()).KrajBanku;
                            string numer = wiersz["KontoFirma"].ToString().Replace(" ", "");

                            // If no country is known and the account starts with two digits, the
                            // user is warned, but the row is still written with an IBAN that has
                            // no country prefix. An account shorter than two characters makes
                            // Substring throw, which the catch block reports.
                            if (krajBanku == "" && (Int32.TryParse(numer.Substring(0, 2), out int _)))
                            {
                                MessageBox.Show("Nie wypełniony kraj banku firmy, dotyczy pozycji w kwocie: " + Math.Round(Convert.ToDecimal(wiersz["Kwota"]), 2).ToString() +
                                    wiersz["waluta"]?.ToString() + " utworzonej: " + wiersz["DataUtworzenia"].ToString().Remove(10) + ".\nAby wypełnić kraj należy dopisać jego skrót przed numer konta lub ustawić w Definicjach Swift dostępnych w menu Kartoteki.");
                            }
                            //Sprawdzenie czy na poczatek numeru podano kraj
                            if (!(Int32.TryParse(numer.Substring(0, 2), out _)))
                            {
                                krajBanku = numer.Substring(0, 2);
                                numer = numer.Replace(krajBanku, "");
                            }

                            writer.WriteStartElement("IBAN", xmlnsValue);
                            // The IBAN is the country code joined to the digits, so a country
                            // known only from SWIFT is added in front of a bare number.
                            writer.WriteValue(krajBanku + numer);

                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteStartElement("Ccy", xmlnsValue);
                            // The account currency comes from the class's sWaluta, while the
                            // instructed amount below takes its currency from the row's Waluta
                            // column.
                            writer.WriteValue(sWaluta);
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteStartElement("DbtrAgt", xmlnsValue);
                            writer.WriteStartElement("FinInstnId", xmlnsValue);
                            writer.WriteStartElement("BIC", xmlnsValue);
                            writer.WriteValue(wiersz["SwiftFirma"]);
                            writer.WriteEndElement();
                            writer.WriteStartElement("PstlAdr", xmlnsValue);
                            writer.WriteStartElement("Ctry", xmlnsValue);
                            // The debtor agent country is the value worked out above, so an
                            // account prefix overrides the SWIFT lookup here too.
                            writer.WriteValue(krajBanku);
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteStartElement("CdtTrfTxInf", xmlnsValue);
                            writer.WriteStartElement("PmtId", xmlnsValue);
                            writer.WriteStartElement("InstrId", xmlnsValue);
                            // The row id serves as both the instruction id and the end-to-end id.
                            writer.WriteValue(wiersz["id"].ToString());
                            writer.WriteEndElement();
                            writer.WriteStartElement("EndToEndId", xmlnsValue);
                            writer.WriteValue(wiersz["id"].ToString());
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteStartElement("Amt", xmlnsValue);
                            writer.WriteStartElement("InstdAmt", xmlnsValue);
                            writer.WriteAttributeString("Ccy", wiersz["Waluta"].ToString());
                            writer.WriteValue(kwota);
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteStartElement("ChrgBr", xmlnsValue);
                            writer.WriteValue("SHAR");
                            writer.WriteEndElement();
                            writer.WriteStartElement("CdtrAgt", xmlnsValue);
                            writer.WriteStartElement("FinInstnId", xmlnsValue);
                            writer.WriteStartElement("BIC", xmlnsValue);
                            // The creditor agent BIC is taken from the counterparty's SWIFT column,
                            // and its country is looked up by that code.
                            writer.WriteValue(wiersz["SWIFTKontrahent"].ToString());
                            writer.WriteEndElement();
                            writer.WriteStartElement("PstlAdr", xmlnsValue);
                            writer.WriteStartElement("Ctry", xmlnsValue);
                            writer.WriteValue(BankOperator.PobierzKrajePoSwift(wiersz["SWIFTKontrahent"].ToString()).KrajBanku);
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteStartElement("Cdtr", xmlnsValue);
                            writer.WriteStartElement("Nm", xmlnsValue);
                            writer.WriteValue(wiersz["Kontrahent1"].ToString());
                            writer.WriteEndElement();
                            writer.WriteStartElement("PstlAdr", xmlnsValue);

                            // The creditor's country is looked up by the counterparty's SWIFT
                            // code. It is replaced only when the counterparty account starts with
                            // letters.
                            string krajBankuK = BankOperator.PobierzKrajePoSwift(wiersz["SWIFTKontrahent"].ToString()).KrajBanku;
                            string numerK = wiersz["KontoKontrahent"].ToString().Replace(" ", "");
                            // The counterparty account goes through the same warning and prefix
                            // checks as the debtor account above.
                            if (krajBankuK == "" && (Int32.TryParse(numerK.Substring(0, 2), out _)))
                            {
                                MessageBox.Show("Nie wypełniony kraj banku kontrahenta, dotyczy pozycji w kwocie: " + Math.Round(Convert.ToDecimal(wiersz["Kwota"]), 2).ToString() +
                                    wiersz["waluta"]?.ToString() + " utworzonej: " + wiersz["DataUtworzenia"].ToString().Remove(10) + ".\nAby wypełnić kraj należy dopisać jego skrót przed numer konta lub ustawić w Definicjach Swift dostępnych w menu Kartoteki.");
                            }
                            //Sprawdzenie czy na poczatek numeru podano kraj
                            if (!(Int32.TryParse(numerK.Substring(0, 2), out _)))
                            {
                                krajBankuK = numerK.Substring(0, 2);
                                numerK = numerK.Replace(krajBankuK, "");
                            }
                           
                            writer.WriteStartElement("Ctry", xmlnsValue);
                            writer.WriteValue(krajBankuK);
                            writer.WriteEndElement();
                            writer.WriteStartElement("AdrLine", xmlnsValue);
                            writer.WriteValue(wiersz["Kontrahent3"].ToString());
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteStartElement("CdtrAcct", xmlnsValue);
                            writer.WriteStartElement("Id", xmlnsValue);
                            writer.WriteStartElement("IBAN", xmlnsValue);
                            // The creditor IBAN joins the country, taken from the lookup or the
                            // account prefix, to the account with that prefix removed.
                            writer.WriteValue(krajBankuK + numerK);
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteStartElement("RmtInf", xmlnsValue);
                            writer.WriteStartElement("Ustrd", xmlnsValue);
                            // The four detail columns are joined with single spaces, so empty
                            // columns leave extra spaces in the text.
                            writer.WriteValue(wiersz["Szczegol1"].ToString() + " " + wiersz["Szczegol2"].ToString() + " " + wiersz["Szczegol3"].ToString() + " " + wiersz["Szczegol4"].ToString());
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            // These two closes end CdtTrfTxInf and PmtInf, so every row yields one
                            // complete block.
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                        }

                        // These close CstmrCdtTrfInitn and Document, and WriteEndDocument
                        // completes the file.
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                        writer.WriteEndDocument();
                    }

                    var xmlDoc = new XmlDocument();
                    // The file is read back and saved over itself. Load throws here if the written
                    // XML is malformed, and that is reported by the catch below.
                    xmlDoc.Load(sKatalog + "\\" + sPlik);
                    // PreserveWhitespace is set only after Load, so Save writes the loaded tree
                    // without adding indentation.
                    xmlDoc.PreserveWhitespace = true;
                    xmlDoc.Save(sKatalog + "\\" + sPlik);
                }
                catch(Exception ex)
                {
                    // Choosing Yes shows the stack trace in a second dialog. Either way, the
                    // method continues and returns normally.
                    DialogResult dialogResult = MessageBox.Show("Podczas tworzenia pliku xml wystąpiły błędy: \n\n" + ex.Message + "\n\nWyświetlić szczegóły", "Tworzenie xml", MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                    if (dialogResult == DialogResult.No)
                    {
                    }
                    else
                    {
                        MessageBox.Show(ex.StackTrace, "Wystąpił błąd przy tworzeniu xml", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // The data set and adapter are released on the success path and after a caught
                // error, but not after the early null return.
                dset.Dispose(); cmd.Dispose();

                return new string[] { wynik };
            } 
        }
    }
}
