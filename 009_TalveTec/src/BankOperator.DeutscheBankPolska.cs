/*
 * Builds an ISO 20022 pain.008 SEPA direct-debit XML document from the rows of one payment batch
 * and returns it as a single string in an array. DajDanePlikuWAL first trims the path held in
 * sPlik, then loads the batch rows through BankOperator.UstawZapytanieDa on the caller's
 * connection. It writes one group header, with totals over all rows, followed by one
 * payment-information block per row. The class state it uses (sPlik, sFileName, lIdPaczki) is
 * shared through the partial class. A second partial class, Millenium, only keeps a file path
 * passed to its constructor.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Xml;

namespace TalveTec
{
    partial class BankOperator
    {
        //Deutsche Bank Polska
        internal partial class DeutscheBankPolska
        {
            /// <summary>
            /// Returns null when the client identifier for the bank system is empty. It returns an
            /// array holding an empty string when XML writing throws, and otherwise an array with
            /// one UTF-8-labelled XML string. The cnn argument is only attached to the adapter and
            /// is never reassigned.
            /// </summary>
            public string[] DajDanePlikuWAL(ref SqlConnection cnn)
            {
                var sResult = "";
                sPlik = ZnajdzPlik("USD");
                // The path returned by ZnajdzPlik must contain sFileName; otherwise IndexOf gives
                // -1 and Substring throws before any query runs. Everything before the file-name
                // prefix is dropped.
                int iPozycja = sPlik.IndexOf(sFileName);
                sPlik = sPlik.Substring(iPozycja);

                SqlDataAdapter da = new SqlDataAdapter();
                // UstawZapytanieDa must leave a SelectCommand on the adapter for batch lIdPaczki,
                // because the next line sets its Connection and would fail on a null command.
                BankOperator.UstawZapytanieDa(ref da, lIdPaczki);
                da.SelectCommand.Connection = cnn;
                DataSet ds = new DataSet();
                da.Fill(ds);

                // Math.Round defaults to banker's rounding. For example, 10.005 and 5.004 round to
                // 10.00 and 5.00, so the total is 15.00.
                decimal dSuma = 0m;
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    dSuma += Math.Round(Convert.ToDecimal(row["Kwota"]), 2);
                }

                // One Random instance supplies the three-digit parts of MsgId and every PmtInfId.
                // Next(100, 999) yields values from 100 to 998.
                Random rnd = new Random();
                try
                {
                    XmlWriterSettings settings = new XmlWriterSettings();
                    settings.Indent = true;
                    settings.Encoding = new UTF8Encoding(true);
                    StringBuilder sb = new StringBuilder();
                    using (XmlWriter writer = XmlWriter.Create(sb, settings))
                    {
                        string ns = "urn:iso:std:iso:20022:tech:xsd:pain.008.001.02";
                        writer.WriteStartDocument();
                        writer.WriteStartElement("Document", ns);
                        writer.WriteStartElement("CstmrDrctDbtInitn", ns);

                        writer.WriteStartElement("GrpHdr", ns);
                        // MsgId joins CDCSEPA, a random number, and the current short date and
                        // time. The date and time formats follow the current culture.
                        writer.WriteElementString("MsgId", ns, "CDCSEPA" + Convert.ToString(rnd.Next(100, 999)) + "-" + DateTime.Now.ToShortDateString() + "-" + DateTime.Now.ToShortTimeString());
                        writer.WriteStartElement("CreDtTm", ns);
                        // WriteValue(DateTime) formats the timestamp as an XML Schema dateTime
                        // through XmlConvert.
                        writer.WriteValue(DateTime.Now);
                        writer.WriteEndElement();
                        writer.WriteStartElement("NbOfTxs", ns);
                        writer.WriteValue(ds.Tables[0].Rows.Count);
                        writer.WriteEndElement();
                        writer.WriteStartElement("CtrlSum", ns);
                        // Control sum is the decimal sum of the amounts rounded as each
                        // transaction writes them.
                        writer.WriteValue(dSuma);
                        writer.WriteEndElement();
                        writer.WriteStartElement("InitgPty", ns);
                        writer.WriteStartElement("Nm", ns);
                        long lIdSystemu;
                        // When the batch has no rows, Rows[0] throws. The catch block below then
                        // reports the error and the method returns an array holding an empty
                        // string. A non-numeric system id parses to 0 and is used as is in the
                        // query.
                        long.TryParse(Convert.ToString(ds.Tables[0].Rows[0]["IdSystemBankowyOK"]), out lIdSystemu);
                        // The client identifier is read with the system id from the first row
                        // only. It serves both as the initiating party name and, later, as every
                        // creditor scheme id.
                        string sIdKlienta = WelvaNex.DajWartosc("Select idKlienta from tbl_WybraneSystemy where id = " + lIdSystemu);
                        if (sIdKlienta == "")
                        {
                            MessageBox.Show("Nie wypełnione pole identyfikator kontrahenta, aby je wypełnić należy z menu ustawień wybrać system bankowy i kliknąć 'Ustawienia'");
                            // Leaving here disposes the writer through the using block. The caller
                            // receives null rather than an array.
                            return null;
                        }
                        writer.WriteValue(sIdKlienta);
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                        writer.WriteEndElement();

                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            string sKrajFirmy = BankOperator.PobierzKrajePoSwift(row["SWIFTFirma"].ToString()).KrajBanku;
                            string sKontoFirmy = row["KontoFirma"].ToString().Replace(" ", "");
                            string sKrajKontrahenta = BankOperator.PobierzKrajePoSwift(row["SwiftKontrahent"].ToString()).KrajBanku;
                            string sKontoKontrahenta = row["KontoKontrahent"].ToString().Replace(" ", "");

                            writer.WriteStartElement("PmtInf", ns);
                            // Each row gets its own PmtInf block, and NbOfTxs and CtrlSum inside
                            // it describe that single transaction.
                            writer.WriteElementString("PmtInfId", ns, Convert.ToString(rnd.Next(100, 999)) + "-" + DateTime.Now.ToShortDateString() + "-" + DateTime.Now.ToShortTimeString() + "-" + ds.Tables[0].Rows.IndexOf(row));
                            // PmtMtd DD, BtchBookg false, service level SEPA, local instrument B2B
                            // and sequence type FRST are the same for every row.
                            writer.WriteElementString("PmtMtd", ns, "DD");
                            writer.WriteElementString("BtchBookg", ns, "false");
                            writer.WriteStartElement("NbOfTxs", ns);
                            writer.WriteValue(1);
                            writer.WriteEndElement();
                            writer.WriteStartElement("CtrlSum", ns);
                            writer.WriteValue(Math.Round(Convert.ToDecimal(row["Kwota"]), 2));
                            writer.WriteEndElement();

                            writer.WriteStartElement("PmtTpInf", ns);
                            writer.WriteStartElement("SvcLvl", ns);
                            writer.WriteElementString("Cd", ns, "SEPA");
                            writer.WriteEndElement();
                            writer.WriteStartElement("LclInstrm", ns);
                            writer.WriteElementString("Cd", ns, "B2B");
                            writer.WriteEndElement();
                            writer.WriteElementString("SeqTp", ns, "FRST");
                            writer.WriteEndElement();

                            DateTime dtTermin;
                            // When the due date is missing or unparsable, the collection date
                            // falls back to today, formatted as yyyy-MM-dd.
                            bool bTermin = DateTime.TryParse(row["termin"].ToString(), out dtTermin);
                            writer.WriteElementString("ReqdColltnDt", ns, bTermin ? dtTermin.ToString("yyyy-MM-dd") : DateTime.Now.ToString("yyyy-MM-dd"));

                            writer.WriteStartElement("Cdtr", ns);
                            writer.WriteElementString("Nm", ns, row["Firma1"].ToString());
                            writer.WriteEndElement();

                            writer.WriteStartElement("CdtrAcct", ns);
                            writer.WriteStartElement("Id", ns);
                            // The creditor IBAN is the bank country from the SWIFT lookup plus the
                            // company account with spaces removed.
                            writer.WriteElementString("IBAN", ns, sKrajFirmy + sKontoFirmy);
                            writer.WriteEndElement();
                            writer.WriteEndElement();

                            writer.WriteStartElement("CdtrAgt", ns);
                            writer.WriteStartElement("FinInstnId", ns);
                            writer.WriteElementString("BIC", ns, row["SWIFTFirma"].ToString());
                            writer.WriteEndElement();
                            writer.WriteEndElement();

                            writer.WriteStartElement("CdtrSchmeId", ns);
                            writer.WriteStartElement("Id", ns);
                            writer.WriteStartElement("PrvtId", ns);
                            writer.WriteStartElement("Othr", ns);
                            writer.WriteElementString("Id", ns, sIdKlienta);
                            writer.WriteStartElement("SchmeNm", ns);
                            writer.WriteElementString("Prtry", ns, "SEPA");
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteEndElement();

                            writer.WriteStartElement("DrctDbtTxInf", ns);
                            writer.WriteStartElement("PmtId", ns);
                            writer.WriteElementString("EndToEndId", ns, "NOTPROVIDED");
                            writer.WriteEndElement();

                            writer.WriteStartElement("InstdAmt", ns);
                            writer.WriteAttributeString("Ccy", row["Waluta"].ToString());
                            // The amount is converted with the current culture and commas are
                            // swapped for dots. For example, 12,50 under a Polish culture becomes
                            // 12.50 in the file. CtrlSum above uses WriteValue(decimal), which
                            // already writes a dot.
                            writer.WriteValue(Math.Round(Convert.ToDecimal(row["Kwota"]), 2).ToString().Replace(",", "."));
                            writer.WriteEndElement();

                            writer.WriteStartElement("DrctDbtTx", ns);
                            writer.WriteStartElement("MndtRltdInf", ns);
                            string sMandat = row["IDFKKontrahent"].ToString();
                            // Only the last five characters of the counterparty id become the
                            // mandate id. For example, 1234567 becomes 34567, while shorter ids
                            // are kept whole.
                            if (sMandat.Length > 5) sMandat = sMandat.Substring(sMandat.Length - 5);
                            writer.WriteElementString("MndtId", ns, sMandat);
                            // Signature date uses yyyy-MM-dd, like ReqdColltnDt.
                            writer.WriteElementString("DtOfSgntr", ns, Convert.ToDateTime(row["DataUtworzenia"]).ToString("yyyy-MM-dd"));
                            writer.WriteElementString("AmdmntInd", ns, "false");
                            writer.WriteEndElement();
                            writer.WriteEndElement();

                            writer.WriteStartElement("DbtrAgt", ns);
                            writer.WriteStartElement("FinInstnId", ns);
                            writer.WriteStartElement("BIC", ns);
                            writer.WriteValue(row["SwiftKontrahent"]);
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteEndElement();

                            writer.WriteStartElement("Dbtr", ns);
                            writer.WriteElementString("Nm", ns, row["Kontrahent1"].ToString());
                            writer.WriteEndElement();

                            writer.WriteStartElement("DbtrAcct", ns);
                            writer.WriteStartElement("Id", ns);
                            int iPrefiks;
                            // The warning fires only when no country is known and the account
                            // starts with two digits. Writing still continues, so that IBAN is
                            // written without a country prefix.
                            if (sKrajKontrahenta == "" && int.TryParse(sKontoKontrahenta.Substring(0, 2), out iPrefiks))
                            {
                                MessageBox.Show("Nie wypełniony kraj banku KH, dotyczy pozycji w kwocie: " + Math.Round(Convert.ToDecimal(row["Kwota"]), 2).ToString() + row["waluta"]?.ToString() + " utworzonej: " + row["DataUtworzenia"].ToString().Remove(10) + ".\nAby wypełnić kraj należy dopisać jego skrót przed numer konta lub ustawić w Definicjach Swift dostępnych w menu Kartoteki.");
                            }
                            // An account that does not start with two digits is taken to carry its
                            // own country code, so the looked-up code is dropped to avoid
                            // doubling. For example, PL61... stays PL61..., while 61... with
                            // country PL becomes PL61...
                            if (!int.TryParse(sKontoKontrahenta.Substring(0, 2), out iPrefiks))
                            {
                                sKrajKontrahenta = "";
                            }
                            writer.WriteElementString("IBAN", ns, sKrajKontrahenta + sKontoKontrahenta);
                            writer.WriteEndElement();
                            writer.WriteEndElement();

                            writer.WriteStartElement("RmtInf", ns);
                            // The two detail fields are joined with no separator into the
                            // unstructured remittance text.
                            writer.WriteElementString("Ustrd", ns, row["Szczegol1"].ToString() + row["Szczegol2"].ToString());
                            writer.WriteEndElement();

                            // These two calls close DrctDbtTxInf and then the row's PmtInf.
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                        }

                        writer.WriteEndElement();
                        writer.WriteEndElement();
                        writer.WriteEndDocument();
                    }
                    // sResult is set only after the writer is disposed, which flushes it. An
                    // exception at any earlier point leaves sResult empty.
                    sResult = sb.ToString();
                }
                catch (Exception ex)
                {
                    // Answering Yes shows the stack trace in a second box. Either answer leaves
                    // the method to return the empty result.
                    if (MessageBox.Show("Podczas tworzenia pliku xml wystąpiły błędy: \n\n" + ex.Message + "\n\nWyświetlić szczegóły", "Tworzenie xml", MessageBoxButtons.YesNo, MessageBoxIcon.Hand) != DialogResult.No)
                    {
                        MessageBox.Show(ex.StackTrace, "Wystąpił błąd przy tworzeniu xml", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }

                ds.Dispose();
                da.Dispose();
                // A writer over a StringBuilder declares encoding utf-16 in the XML header
                // whatever settings.Encoding says. This replacement relabels the header as utf-8
                // for the saved file.
                sResult = sResult.Replace("utf-16", "utf-8");
                return new string[] { sResult };
            }

        }
        //Bank Millennium
        internal partial class Millenium
        {
            /// <summary>
            /// Both the PLN and the foreign-currency extensions are imp, and MILL is the file-name
            /// prefix.
            /// </summary>
            private const string sFileName = "MILL";
            private const string sFileExtPLN = "imp";
            private const string sFileExtWAL = "imp";
            private string sKatalog = "";
            private string sWaluta = "";
            private long lIdPaczki = 0;
            private string sPlik = "";

            /// <summary>
            /// The constructor stores only the given path. sKatalog and sWaluta stay empty, and
            /// lIdPaczki stays 0.
            /// </summary>
            public Millenium(string splik)
            {
                sPlik = splik;
            }

        }
    }
}
