/*
 * Produces single-payment credit transfer files in the ISO 20022 pain.001.001.03 layout, with one
 * generator each for a domestic transfer, a domestic VAT split transfer, a foreign transfer and a
 * SEPA transfer. Every generator opens an XmlWriter on a fixed file name in the temp folder and
 * writes the group header, one payment information block and one transaction in a fixed element
 * order. It then reloads and resaves the file through XmlDocument and returns its path. The
 * methods keep no shared state, so each call overwrites the previous file of its kind, and
 * MySubstring is used only to cap the split payment text. Failures are reported in a message box
 * and rethrown to the caller.
 */
using System;
using System.Text;
using System.Xml;
using LanteDex.DataStructures;
using System.Windows.Forms;
using System.IO;

#pragma warning disable 1591

namespace NaszBankConnectorCITI
{
    /// <summary>
    /// Holds no fields, so calls do not affect each other. The four generators repeat the same
    /// header, debtor, amount and error handling code. They differ in the payment type codes, in
    /// the creditor agent block, and in whether the transaction ends with remittance lines or a Tax
    /// block.
    /// </summary>
    public static class Przelewy_XML
    {
        /// <summary>
        /// Returns at most iLength characters of sTekst starting at iStart, and never throws. A
        /// start at or past the end gives an empty string, and a range running past the end is cut
        /// at the end. Any exception, for example from a null text or a negative start or length,
        /// also gives an empty string. Examples: ("ABCDEFG", 2, 3) gives "CDE", ("ABCDEFG", 5, 10)
        /// gives "FG", and ("ABC", 3, 1) gives "".
        /// </summary>
        public static String MySubstring(String sTekst, Int32 iStart, Int32 iLength)
        {
            try
            {
                if (sTekst.Length > iStart)
                {
                    // The comparison is strict, so a range ending exactly on the last character
                    // goes to the else branch, which returns the same characters: ("ABCDE", 2, 3)
                    // takes Substring(2) and still gives "CDE".
                    if (sTekst.Length > iStart + iLength)
                    {
                        return sTekst.Substring(iStart, iLength);
                    }
                    else
                    {
                        return sTekst.Substring(iStart);
                    }
                }
                else
                {
                    return "";
                }
            }
            catch
            {
                // A negative start passes the length check above, for example ("ABC", -1, 2), and
                // only fails inside Substring. It ends here as an empty string.
                return "";
            }
        }
        /// <summary>
        /// Writes a single domestic transfer as a pain.001.001.03 file in the temp folder and
        /// returns its path. When writing fails, the error is shown in a dialog and thrown, so no
        /// missing, partial or earlier file is handed on. FIRMA_Adres and KH_Adres need at least
        /// two entries. Otherwise the index error is shown and thrown.
        /// </summary>
        public static String GenerujXML_Krajowy(PaymentMethod3Code MetodaPlatnosci, DateTime Data_Przelewu, String ID_Zlecenia, String InicajtorId,
            String FIRMA_Nazwa, string FIRMA_Kraj, String[] FIRMA_Adres, string FIRMA_RachunekIBAN, string FIRMA_Swift, string FIRMA_KOD_2_8_ZKONTA,
            string InformacjaDodatkowa, string Referencja, decimal Kwota, string KH_Swift, string KH_KOD_2_8_ZKONTA, string KH_Nazwa, string KH_Kraj, String[] KH_Adres, string KH_Kraj_OfRes,
            string KH_NrRachunku, string Szczegoly, string Waluta, bool SplitPayment, string VAT, string NIP, string NrFaktury)
        {

            // Every call writes to the same name in the temp folder, so a later domestic call
            // replaces this file, and the path returned points at whatever that call wrote.
            var path = Path.GetTempPath();
            String plik = path + "\\CITI_Krajowy.xml";

            // Used for the three-digit parts of MsgId and PmtInfId. Next(100, 999) excludes the
            // upper bound, so each part lies between 100 and 998.
            Random r = new Random();

            try
            {
                XmlWriterSettings ustawienia = new XmlWriterSettings();
                // Indentation only shapes this first write; the XmlDocument pass after the using
                // block drops it again.
                ustawienia.Indent = true;
                // UTF8Encoding(false) makes this writer emit no byte order mark, while the XML
                // declaration still names UTF-8.
                ustawienia.Encoding = new UTF8Encoding(false);


                // Disposing the writer at the end of the using block flushes and closes the file.
                // Only after that can XmlDocument below read the complete content.
                using (XmlWriter xml = XmlWriter.Create(plik, ustawienia))
                {
                    // Each generator declares the same URN locally, and every element below is
                    // written in it.
                    const string urnCitiPain = "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03";

                    xml.WriteStartDocument();
                    // A namespace with no prefix makes the URN the default namespace, declared
                    // once on Document. Later elements in the same namespace reuse that
                    // declaration instead of repeating it.
                    xml.WriteStartElement("Document", urnCitiPain);
                    // Writes prefix declarations for xsi and xsd on the root element through the
                    // reserved xmlns prefix, passing null as the namespace argument.
                    xml.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                    xml.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                    xml.WriteStartElement("CstmrCdtTrfInitn", urnCitiPain);
                    xml.WriteStartElement("GrpHdr", urnCitiPain);

                    xml.WriteStartElement("MsgId", urnCitiPain);
                    // MsgId joins a fixed prefix, a random number from 100 to 998, and the current
                    // date and time in the short formats of the current culture. Its exact form
                    // therefore depends on the machine's regional settings. Two files made in the
                    // same minute share a value only when their random parts also match.
                    xml.WriteValue("CDCSEPA" + Convert.ToString(r.Next(100, 999)) + "-" + DateTime.Now.ToShortDateString() + "-" + DateTime.Now.ToShortTimeString());
                    xml.WriteEndElement(); // MsgId

                    xml.WriteStartElement("CreDtTm", urnCitiPain);
                    // Local time with no offset. The T in the pattern is not a format specifier,
                    // so it is copied as a literal separator.
                    xml.WriteValue(DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"));
                    xml.WriteEndElement(); // CreDtTm

                    xml.WriteStartElement("NbOfTxs", urnCitiPain);
                    // Each generator writes exactly one transaction, so the count is a constant
                    // string.
                    xml.WriteValue("1");
                    xml.WriteEndElement(); // NbOfTxs

                    xml.WriteStartElement("InitgPty", urnCitiPain);
                    xml.WriteStartElement("Nm", urnCitiPain);
                    // The initiating party name is the order identifier passed in as ID_Zlecenia,
                    // not FIRMA_Nazwa.
                    xml.WriteValue(ID_Zlecenia);
                    xml.WriteEndElement(); // Nm
                    xml.WriteEndElement(); // InitgPty


                    xml.WriteEndElement(); // GrpHdr

                    xml.WriteStartElement("PmtInf", urnCitiPain);

                    xml.WriteStartElement("PmtInfId", urnCitiPain);
                    // A second draw from the same Random, so this number usually differs from the
                    // one in MsgId. The date and time are read again and usually match those in
                    // MsgId.
                    xml.WriteValue(Convert.ToString(r.Next(100, 999)) + "-" + DateTime.Now.ToShortDateString() + "-" + DateTime.Now.ToShortTimeString());
                    xml.WriteEndElement(); // PmtInfId

                    xml.WriteStartElement("PmtMtd", urnCitiPain);
                    xml.WriteValue("TRF");
                    xml.WriteEndElement(); // PmtMtd

                    xml.WriteStartElement("PmtTpInf", urnCitiPain);
                    xml.WriteStartElement("SvcLvl", urnCitiPain);
                    xml.WriteStartElement("Cd", urnCitiPain);
                    // The service level and the proprietary local instrument below are the values
                    // that mark this as the domestic file. The split generator changes the
                    // instrument and adds a category purpose; the foreign and SEPA ones change
                    // both codes.
                    xml.WriteValue("NURG");
                    xml.WriteEndElement(); // Cd
                    xml.WriteEndElement(); // SvcLvl

                    xml.WriteStartElement("LclInstrm", urnCitiPain);
                    xml.WriteStartElement("Prtry", urnCitiPain);
                    xml.WriteValue("CITI555");
                    xml.WriteEndElement(); // Prtry
                    xml.WriteEndElement(); // LclInstrm

                    xml.WriteEndElement(); // PmtTpInf

                    xml.WriteStartElement("ReqdExctnDt", urnCitiPain);

                    DateTime ReqdExctnDt;
                    // Data_Przelewu is turned into text and parsed back with the same current
                    // culture, which keeps the date. Only when parsing fails is today's date used
                    // instead. Just the date part is written, so the time of day is dropped.
                    bool result = DateTime.TryParse(Data_Przelewu.ToString(), out ReqdExctnDt);
                    xml.WriteValue(result ? ReqdExctnDt.ToString("yyyy-MM-dd") : DateTime.Now.ToString("yyyy-MM-dd"));
                    xml.WriteEndElement(); // ReqdExctnDt

                    xml.WriteStartElement("Dbtr", urnCitiPain);
                    xml.WriteStartElement("Nm", urnCitiPain);
                    xml.WriteValue(FIRMA_Nazwa);
                    xml.WriteEndElement(); // Nm

                    xml.WriteStartElement("PstlAdr", urnCitiPain);
                    xml.WriteStartElement("Ctry", urnCitiPain);
                    xml.WriteValue(FIRMA_Kraj);
                    xml.WriteEndElement(); // Ctry

                    xml.WriteStartElement("AdrLine", urnCitiPain);
                    // Only entries 0 and 1 are written; a third or later entry is ignored.
                    xml.WriteValue(FIRMA_Adres[0]);
                    xml.WriteEndElement(); // AdrLine

                    xml.WriteStartElement("AdrLine", urnCitiPain);
                    xml.WriteValue(FIRMA_Adres[1]);
                    xml.WriteEndElement(); // AdrLine

                    xml.WriteEndElement(); // PstlAdr

                    xml.WriteEndElement(); // Dbtr

                    // FIRMA_RachunekIBAN
                    xml.WriteStartElement("DbtrAcct", urnCitiPain);
                    xml.WriteStartElement("Id", urnCitiPain);
                    xml.WriteStartElement("IBAN", urnCitiPain);
                    // The IBAN is the country code joined to the account number with spaces
                    // removed: FIRMA_Kraj "PL" with "12 3456 7890" gives "PL1234567890". The
                    // account is therefore expected without its country prefix; a value that
                    // already starts with one carries it twice.
                    xml.WriteValue(FIRMA_Kraj + FIRMA_RachunekIBAN.Replace(" ", ""));
                    xml.WriteEndElement(); // IBAN
                    xml.WriteEndElement(); // Id
                    xml.WriteEndElement(); // DbtrAcct

                    // FIRMA_Swift
                    xml.WriteStartElement("DbtrAgt", urnCitiPain);
                    xml.WriteStartElement("FinInstnId", urnCitiPain);
                    xml.WriteStartElement("BIC", urnCitiPain);
                    // FIRMA_Swift is written as given, with no trimming or case change.
                    xml.WriteValue(FIRMA_Swift);
                    xml.WriteEndElement(); // BIC
                    xml.WriteEndElement(); // FinInstnId
                    xml.WriteEndElement(); // DbtrAgt

                    xml.WriteStartElement("CdtTrfTxInf", urnCitiPain);
                    xml.WriteStartElement("PmtId", urnCitiPain);
                    xml.WriteStartElement("EndToEndId", urnCitiPain);
                    // Default Guid text is 8-4-4-4-12 hex digits, so characters 2 to 9 span the
                    // first hyphen. For a Guid starting "3f2504e0-4f89", the value is "2504E0-4".
                    // A new value is drawn on every call, so regenerating the file gives a
                    // different id except by chance.
                    xml.WriteValue(Guid.NewGuid().ToString().Substring(2, 8).ToUpper());
                    xml.WriteEndElement(); // EndToEndId
                    xml.WriteEndElement(); // PmtId

                    xml.WriteStartElement("Amt", urnCitiPain);
                    xml.WriteStartElement("InstdAmt", urnCitiPain);
                    xml.WriteAttributeString("Ccy", Waluta);
                    // Math.Round on a decimal rounds half to even, so 10.125 becomes 10.12 and
                    // 10.135 becomes 10.14. ToString follows the current culture, hence the
                    // comma-to-dot replacement for cultures with a decimal comma. No group
                    // separators appear and no trailing zeros are added, so 100 is written as
                    // "100" and 100.50 as "100.50".
                    xml.WriteValue(Math.Round(Kwota, 2).ToString().Replace(",", "."));
                    xml.WriteEndElement(); // InstdAmt
                    xml.WriteEndElement(); // Amt

                    // KH_KOD_2_8_ZKONTA
                    xml.WriteStartElement("CdtrAgt", urnCitiPain);
                    xml.WriteStartElement("FinInstnId", urnCitiPain);
                    xml.WriteStartElement("ClrSysMmbId", urnCitiPain);
                    xml.WriteStartElement("MmbId", urnCitiPain);
                    // The domestic creditor bank is identified only by the clearing member id
                    // passed in as KH_KOD_2_8_ZKONTA; no BIC is written for it.
                    xml.WriteValue(KH_KOD_2_8_ZKONTA);
                    xml.WriteEndElement(); // MmbId
                    xml.WriteEndElement(); // ClrSysMmbId
                    xml.WriteEndElement(); // FinInstnId
                    xml.WriteEndElement(); // CdtrAgt

                    xml.WriteStartElement("Cdtr", urnCitiPain);
                    xml.WriteStartElement("Nm", urnCitiPain);
                    xml.WriteValue(KH_Nazwa);
                    xml.WriteEndElement(); // Nm

                    xml.WriteStartElement("PstlAdr", urnCitiPain);
                    xml.WriteStartElement("Ctry", urnCitiPain);
                    xml.WriteValue(KH_Kraj);
                    xml.WriteEndElement(); // Ctry

                    xml.WriteStartElement("AdrLine", urnCitiPain);
                    xml.WriteValue(KH_Adres[0]);
                    xml.WriteEndElement(); // AdrLine

                    xml.WriteStartElement("AdrLine", urnCitiPain);
                    xml.WriteValue(KH_Adres[1]);
                    xml.WriteEndElement(); // AdrLine

                    xml.WriteEndElement(); // PstlAdr

                    xml.WriteEndElement(); // Cdtr

                    xml.WriteStartElement("CdtrAcct", urnCitiPain);
                    xml.WriteStartElement("Id", urnCitiPain);
                    xml.WriteStartElement("IBAN", urnCitiPain);
                    // Unlike the foreign and SEPA generators, this does not check whether the
                    // number already starts with the country code. KH_Kraj is prefixed in every
                    // case.
                    xml.WriteValue(KH_Kraj + KH_NrRachunku.Replace(" ", ""));
                    xml.WriteEndElement(); // IBAN
                    xml.WriteEndElement(); // Id
                    xml.WriteEndElement(); // CdtrAcct

                    xml.WriteStartElement("RmtInf", urnCitiPain);

                    // The text passes through both Pomocnicze helpers before splitting. The
                    // character positions counted below refer to their result, not to Szczegoly.
                    String SzczegolyBezPolskichZnakow = Pomocnicze.RemoveSpecialCharacters(Pomocnicze.PominPolskieZnaki(Szczegoly));
                    // All four slots start as null and stay null until a character lands in them.
                    // That null state decides below whether a line is written.
                    string[] AktualnyTytulem = new string[4];
                    int xx = 0;
                    // Deals each character into 35-character lines, up to four lines; characters
                    // from position 140 onward are dropped. Example: an 80-character text gives
                    // lines of 35, 35 and 10 characters and leaves the fourth slot null.
                    foreach (char sYmBoL in SzczegolyBezPolskichZnakow)
                    {
                        if (xx < 35)
                            AktualnyTytulem[0] = AktualnyTytulem[0] +
                                                 sYmBoL;
                        if ((xx >= 35) && (xx < 70))
                            AktualnyTytulem[1] = AktualnyTytulem[1] + sYmBoL;
                        if ((xx >= 70) && (xx < 105))
                            AktualnyTytulem[2] = AktualnyTytulem[2] + sYmBoL;
                        if ((xx >= 105) && (xx < 140))
                            AktualnyTytulem[3] = AktualnyTytulem[3] + sYmBoL;
                        xx += 1;
                    }
                    // A slot is written only when it received at least one character. Empty text
                    // leaves RmtInf with no Ustrd child. Slots fill strictly in order, so a
                    // written line never follows a skipped one.
                    if (AktualnyTytulem[0] != null)
                    {
                        xml.WriteStartElement("Ustrd", urnCitiPain);
                        xml.WriteValue(AktualnyTytulem[0].ToString());
                        xml.WriteEndElement(); // Ustrd
                    }
                    if (AktualnyTytulem[1] != null)
                    {
                        xml.WriteStartElement("Ustrd", urnCitiPain);
                        xml.WriteValue(AktualnyTytulem[1].ToString());
                        xml.WriteEndElement(); // Ustrd
                    }
                    if (AktualnyTytulem[2] != null)
                    {
                        xml.WriteStartElement("Ustrd", urnCitiPain);
                        xml.WriteValue(AktualnyTytulem[2].ToString());
                        xml.WriteEndElement(); // Ustrd
                    }
                    if (AktualnyTytulem[3] != null)
                    {
                        xml.WriteStartElement("Ustrd", urnCitiPain);
                        xml.WriteValue(AktualnyTytulem[3].ToString());
                        xml.WriteEndElement(); // Ustrd
                    }

                    xml.WriteEndElement(); // RmtInf

                    xml.WriteEndElement(); // CdtTrfTxInf

                    xml.WriteEndElement(); // PmtInf

                    xml.WriteEndElement(); // CstmrCdtTrfInitn

                    xml.WriteEndElement(); // Document

                    xml.WriteEndDocument();
                }

                // Reloads the finished file and saves it over itself. Loading while
                // PreserveWhitespace is still false drops the indentation the writer added.
                // Switching it on before Save stops XmlDocument from indenting again, so the saved
                // file has no line breaks between elements. Setting the property before Load would
                // keep the indented layout. A file that does not parse fails here and goes to the
                // catch.
                XmlDocument workingDoc = new XmlDocument();
                workingDoc.Load(plik);
                workingDoc.PreserveWhitespace = true;
                workingDoc.Save(plik);

            }
            catch (Exception ex)
            {
                // Errors are shown to the user and then thrown, so the caller gets no path to a
                // missing or partial file.
                DialogResult dResult = MessageBox.Show("Podczas tworzenia pliku xml wystąpiły błędy: \n\n" + ex.Message + "\n\nWyświetlić szczegóły", "Tworzenie xml", MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                // Answering No shows nothing further, and Yes opens a second box with the stack
                // trace. In both cases the exception is rethrown below.
                if (dResult == DialogResult.No)
                {
                }
                else
                {
                    MessageBox.Show(ex.StackTrace, "Wystąpił błąd przy tworzeniu xml", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // A bare throw passes on the original exception with its stack trace intact.
                throw;
            }

            // Reached only when both the write and the resave succeeded.
            return plik;
        }

        /// <summary>
        /// Writes a single domestic VAT split transfer, with the same layout and preconditions as
        /// GenerujXML_Krajowy, plus a Tax block. When writing fails, the error is shown and thrown.
        /// </summary>
        public static String GenerujXML_Krajowy_SPLIT_PAYMENT(PaymentMethod3Code MetodaPlatnosci, DateTime Data_Przelewu, String ID_Zlecenia,
            String InicajtorId, String FIRMA_Nazwa, string FIRMA_Kraj, String[] FIRMA_Adres, string FIRMA_RachunekIBAN, string FIRMA_Swift, string FIRMA_KOD_2_8_ZKONTA,
            string InformacjaDodatkowa, string Referencja, decimal Kwota, string KH_Swift, string KH_KOD_2_8_ZKONTA, string KH_Nazwa, string KH_Kraj, String[] KH_Adres, string KH_Kraj_OfRes,
            string KH_NrRachunku, string Szczegoly, string Waluta, bool SplitPayment, string VAT, string NIP, string NrFaktury)
        {

            // This generator has its own file name, so a split payment file and a plain domestic
            // one can exist side by side. Repeated split calls overwrite each other.
            var path = Path.GetTempPath();
            String plik = path + "\\CITI_Split_Payment.xml";

            Random r = new Random();

            try
            {
                XmlWriterSettings ustawienia = new XmlWriterSettings();
                ustawienia.Indent = true;
                ustawienia.Encoding = new UTF8Encoding(false);


                using (XmlWriter xml = XmlWriter.Create(plik, ustawienia))
                {
                    const string urnCitiPain = "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03";

                    xml.WriteStartDocument();
                    xml.WriteStartElement("Document", urnCitiPain);
                    xml.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                    xml.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                    xml.WriteStartElement("CstmrCdtTrfInitn", urnCitiPain);
                    xml.WriteStartElement("GrpHdr", urnCitiPain);

                    xml.WriteStartElement("MsgId", urnCitiPain);
                    // Built the same way as the domestic MsgId, from the prefix, a fresh random
                    // part and the culture-dependent date and time.
                    xml.WriteValue("CDCSEPA" + Convert.ToString(r.Next(100, 999)) + "-" + DateTime.Now.ToShortDateString() + "-" + DateTime.Now.ToShortTimeString());
                    xml.WriteEndElement(); // MsgId

                    xml.WriteStartElement("CreDtTm", urnCitiPain);
                    xml.WriteValue(DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"));
                    xml.WriteEndElement(); // CreDtTm

                    xml.WriteStartElement("NbOfTxs", urnCitiPain);
                    xml.WriteValue("1");
                    xml.WriteEndElement(); // NbOfTxs

                    xml.WriteStartElement("InitgPty", urnCitiPain);
                    xml.WriteStartElement("Nm", urnCitiPain);
                    xml.WriteValue(ID_Zlecenia);
                    xml.WriteEndElement(); // Nm
                    xml.WriteEndElement(); // InitgPty


                    xml.WriteEndElement(); // GrpHdr

                    xml.WriteStartElement("PmtInf", urnCitiPain);

                    xml.WriteStartElement("PmtInfId", urnCitiPain);
                    xml.WriteValue(Convert.ToString(r.Next(100, 999)) + "-" + DateTime.Now.ToShortDateString() + "-" + DateTime.Now.ToShortTimeString());
                    xml.WriteEndElement(); // PmtInfId

                    xml.WriteStartElement("PmtMtd", urnCitiPain);
                    xml.WriteValue("TRF");
                    xml.WriteEndElement(); // PmtMtd

                    xml.WriteStartElement("PmtTpInf", urnCitiPain);
                    xml.WriteStartElement("SvcLvl", urnCitiPain);
                    xml.WriteStartElement("Cd", urnCitiPain);
                    xml.WriteValue("NURG");
                    xml.WriteEndElement(); // Cd
                    xml.WriteEndElement(); // SvcLvl

                    xml.WriteStartElement("LclInstrm", urnCitiPain);
                    xml.WriteStartElement("Prtry", urnCitiPain);
                    // Only the proprietary instrument value differs from the plain domestic file
                    // here; the service level stays NURG.
                    xml.WriteValue("CITI984");
                    xml.WriteEndElement(); // Prtry
                    xml.WriteEndElement(); // LclInstrm

                    // Adds a category purpose with the fixed code VATX inside the payment type
                    // block, after the local instrument.
                    xml.WriteStartElement("CtgyPurp", urnCitiPain);
                    xml.WriteStartElement("Cd", urnCitiPain);
                    xml.WriteValue("VATX");
                    xml.WriteEndElement(); // Cd
                    xml.WriteEndElement(); // CtgyPurp

                    xml.WriteEndElement(); // PmtTpInf

                    xml.WriteStartElement("ReqdExctnDt", urnCitiPain);

                    DateTime ReqdExctnDt;
                    // Same parse-back of Data_Przelewu with a fallback to today as in the domestic
                    // generator, written as a date only.
                    bool result = DateTime.TryParse(Data_Przelewu.ToString(), out ReqdExctnDt);
                    xml.WriteValue(result ? ReqdExctnDt.ToString("yyyy-MM-dd") : DateTime.Now.ToString("yyyy-MM-dd"));
                    xml.WriteEndElement(); // ReqdExctnDt

                    xml.WriteStartElement("Dbtr", urnCitiPain);
                    xml.WriteStartElement("Nm", urnCitiPain);
                    xml.WriteValue(FIRMA_Nazwa);
                    xml.WriteEndElement(); // Nm

                    xml.WriteStartElement("PstlAdr", urnCitiPain);
                    xml.WriteStartElement("Ctry", urnCitiPain);
                    xml.WriteValue(FIRMA_Kraj);
                    xml.WriteEndElement(); // Ctry

                    xml.WriteStartElement("AdrLine", urnCitiPain);
                    xml.WriteValue(FIRMA_Adres[0]);
                    xml.WriteEndElement(); // AdrLine

                    xml.WriteStartElement("AdrLine", urnCitiPain);
                    xml.WriteValue(FIRMA_Adres[1]);
                    xml.WriteEndElement(); // AdrLine

                    xml.WriteEndElement(); // PstlAdr

                    xml.WriteEndElement(); // Dbtr

                    xml.WriteStartElement("DbtrAcct", urnCitiPain);
                    xml.WriteStartElement("Id", urnCitiPain);
                    xml.WriteStartElement("IBAN", urnCitiPain);
                    // Same country-plus-account rule as in the domestic file, so
                    // FIRMA_RachunekIBAN must come without its country prefix.
                    xml.WriteValue(FIRMA_Kraj + FIRMA_RachunekIBAN.Replace(" ", ""));
                    xml.WriteEndElement(); // IBAN
                    xml.WriteEndElement(); // Id
                    xml.WriteEndElement(); // DbtrAcct

                    xml.WriteStartElement("DbtrAgt", urnCitiPain);
                    xml.WriteStartElement("FinInstnId", urnCitiPain);
                    xml.WriteStartElement("BIC", urnCitiPain);
                    xml.WriteValue(FIRMA_Swift);
                    xml.WriteEndElement(); // BIC
                    xml.WriteEndElement(); // FinInstnId
                    xml.WriteEndElement(); // DbtrAgt

                    xml.WriteStartElement("CdtTrfTxInf", urnCitiPain);
                    xml.WriteStartElement("PmtId", urnCitiPain);
                    xml.WriteStartElement("EndToEndId", urnCitiPain);
                    xml.WriteValue(Guid.NewGuid().ToString().Substring(2, 8).ToUpper());
                    xml.WriteEndElement(); // EndToEndId
                    xml.WriteEndElement(); // PmtId

                    xml.WriteStartElement("Amt", urnCitiPain);
                    xml.WriteStartElement("InstdAmt", urnCitiPain);
                    xml.WriteAttributeString("Ccy", Waluta);
                    // Rounded half to even to two places, with commas turned into dots, exactly as
                    // in the domestic file.
                    xml.WriteValue(Math.Round(Kwota, 2).ToString().Replace(",", "."));
                    xml.WriteEndElement(); // InstdAmt
                    xml.WriteEndElement(); // Amt

                    xml.WriteStartElement("CdtrAgt", urnCitiPain);
                    xml.WriteStartElement("FinInstnId", urnCitiPain);
                    xml.WriteStartElement("ClrSysMmbId", urnCitiPain);
                    xml.WriteStartElement("MmbId", urnCitiPain);
                    xml.WriteValue(KH_KOD_2_8_ZKONTA);
                    xml.WriteEndElement(); // MmbId
                    xml.WriteEndElement(); // ClrSysMmbId
                    xml.WriteEndElement(); // FinInstnId
                    xml.WriteEndElement(); // CdtrAgt

                    xml.WriteStartElement("Cdtr", urnCitiPain);
                    xml.WriteStartElement("Nm", urnCitiPain);
                    xml.WriteValue(KH_Nazwa);
                    xml.WriteEndElement(); // Nm

                    xml.WriteStartElement("PstlAdr", urnCitiPain);
                    xml.WriteStartElement("Ctry", urnCitiPain);
                    xml.WriteValue(KH_Kraj);
                    xml.WriteEndElement(); // Ctry

                    xml.WriteStartElement("AdrLine", urnCitiPain);
                    xml.WriteValue(KH_Adres[0]);
                    xml.WriteEndElement(); // AdrLine

                    xml.WriteStartElement("AdrLine", urnCitiPain);
                    xml.WriteValue(KH_Adres[1]);
                    xml.WriteEndElement(); // AdrLine

                    xml.WriteEndElement(); // PstlAdr

                    xml.WriteEndElement(); // Cdtr

                    xml.WriteStartElement("CdtrAcct", urnCitiPain);
                    xml.WriteStartElement("Id", urnCitiPain);
                    xml.WriteStartElement("IBAN", urnCitiPain);
                    // KH_Kraj is prefixed with no check for an existing country code, as in the
                    // plain domestic generator.
                    xml.WriteValue(KH_Kraj + KH_NrRachunku.Replace(" ", ""));
                    xml.WriteEndElement(); // IBAN
                    xml.WriteEndElement(); // Id
                    xml.WriteEndElement(); // CdtrAcct

                    // The Tax block takes the place of RmtInf, so this file carries no Ustrd
                    // lines. The transfer text appears only as AddtlInf below.
                    xml.WriteStartElement("Tax", urnCitiPain);
                    xml.WriteStartElement("Cdtr", urnCitiPain);
                    xml.WriteStartElement("TaxId", urnCitiPain);
                    // NIP is written as given, with no spaces or dashes removed. A null value
                    // reaches the writer unchanged.
                    xml.WriteValue(NIP);
                    xml.WriteEndElement(); // TaxId
                    xml.WriteEndElement(); // Cdtr

                    // A start followed directly by an end writes a self-closing empty element with
                    // no content.
                    xml.WriteStartElement("AdmstnZn", urnCitiPain);
                    xml.WriteEndElement(); // AdmstnZn

                    xml.WriteStartElement("RefNb", urnCitiPain);
                    // NrFaktury is written unchanged as the tax reference number.
                    xml.WriteValue(NrFaktury);
                    xml.WriteEndElement(); // RefNb

                    xml.WriteStartElement("TtlTaxAmt", urnCitiPain);
                    xml.WriteAttributeString("Ccy", Waluta);
                    // VAT arrives as text and is neither rounded nor checked; only commas become
                    // dots. So "23,00" is written as "23.00", and "1 234,50" keeps its space as "1
                    // 234.50". A null VAT throws here and goes to the catch.
                    xml.WriteValue(VAT.Replace(",", "."));
                    xml.WriteEndElement(); // TtlTaxAmt

                    xml.WriteStartElement("Rcrd", urnCitiPain);
                    xml.WriteStartElement("AddtlInf", urnCitiPain);
                    // Square brackets are removed from the parameter itself before cutting. The
                    // two Pomocnicze helpers used by the other generators are not applied here, so
                    // other characters pass through. A null Szczegoly throws at this call.
                    Szczegoly = Szczegoly.Replace("[", "");
                    Szczegoly = Szczegoly.Replace("]", "");
                    // MySubstring keeps at most the first 32 characters. A 40-character text is
                    // cut to 32, a 10-character one is written whole, and an empty text gives an
                    // empty element.
                    xml.WriteValue(MySubstring(Szczegoly, 0, 32));
                    xml.WriteEndElement(); // AddtlInf
                    xml.WriteEndElement(); // Rcrd

                    xml.WriteEndElement(); // Tax

                    xml.WriteEndElement(); // CdtTrfTxInf

                    xml.WriteEndElement(); // PmtInf

                    xml.WriteEndElement(); // CstmrCdtTrfInitn

                    xml.WriteEndElement(); // Document

                    xml.WriteEndDocument();
                }

                // Same reload and resave as in the domestic generator, leaving the saved file
                // without indentation.
                XmlDocument workingDoc = new XmlDocument();
                workingDoc.Load(plik);
                workingDoc.PreserveWhitespace = true;
                workingDoc.Save(plik);

            }
            catch (Exception ex)
            {
                DialogResult dResult = MessageBox.Show("Podczas tworzenia pliku xml wystąpiły błędy: \n\n" + ex.Message + "\n\nWyświetlić szczegóły", "Tworzenie xml", MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                if (dResult == DialogResult.No)
                {
                }
                else
                {
                    MessageBox.Show(ex.StackTrace, "Wystąpił błąd przy tworzeniu xml", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // The dialog has already been shown, so the caller only needs to handle the
                // rethrown exception.
                throw;
            }

            return plik;
        }




        /// <summary>
        /// Writes a single foreign transfer. The creditor bank block adds a name and an address,
        /// and the charges are set to DEBT. Priority, RozliczenieOplat and KodTypuPlatnosci are
        /// accepted, but the written values are fixed. When writing fails, the error is shown and
        /// thrown.
        /// </summary>
        public static String GenerujXML_Zagraniczny(PaymentMethod3Code MetodaPlatnosci, DateTime Data_Przelewu, String ID_Zlecenia, String InicajtorId,
            String FIRMA_Nazwa, string FIRMA_Kraj, String[] FIRMA_Adres, string FIRMA_RachunekIBAN, string FIRMA_Swift, string InformacjaDodatkowa, string Referencja,
            decimal Kwota, string KH_Nazwa, string KH_Kraj, String[] KH_Adres, string KH_Kraj_OfRes,
            string KH_NrRachunku, string Szczegoly, Priority2Code1 Priority, ChargeBearerType1Code2 RozliczenieOplat,
            string Bank_KH_Nazwa, string Bank_KH_Kraj, String[] Bank_KH_Adres, String KodTypuPlatnosci, string Waluta, String OsobaDoKontaktu, String OsobaDoKontaktuEmail, String InformacjeDlaBankuZleceniodawcy, string KH_SWIFT)
        {
            var path = Path.GetTempPath();
            // Separate fixed file name for foreign transfers; each call overwrites the previous
            // one.
            String plik = path + "\\CITI_Zagraniczny.xml";

            Random r = new Random();

            try
            {
                XmlWriterSettings ustawienia = new XmlWriterSettings();
                ustawienia.Indent = true;
                ustawienia.Encoding = new UTF8Encoding(false);


                using (XmlWriter xml = XmlWriter.Create(plik, ustawienia))
                {
                    const string urnCitiPain = "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03";

                    xml.WriteStartDocument();
                    xml.WriteStartElement("Document", urnCitiPain);
                    xml.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                    xml.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                    xml.WriteStartElement("CstmrCdtTrfInitn", urnCitiPain);
                    xml.WriteStartElement("GrpHdr", urnCitiPain);

                    xml.WriteStartElement("MsgId", urnCitiPain);
                    // Built like the MsgId of the other generators, including the random part, so
                    // nothing in it marks the file as foreign.
                    xml.WriteValue("CDCSEPA" + Convert.ToString(r.Next(100, 999)) + "-" + DateTime.Now.ToShortDateString() + "-" + DateTime.Now.ToShortTimeString());
                    xml.WriteEndElement(); // MsgId

                    xml.WriteStartElement("CreDtTm", urnCitiPain);
                    xml.WriteValue(DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"));
                    xml.WriteEndElement(); // CreDtTm

                    xml.WriteStartElement("NbOfTxs", urnCitiPain);
                    xml.WriteValue("1");
                    xml.WriteEndElement(); // NbOfTxs

                    xml.WriteStartElement("InitgPty", urnCitiPain);
                    xml.WriteStartElement("Nm", urnCitiPain);
                    xml.WriteValue(ID_Zlecenia);
                    xml.WriteEndElement(); // Nm
                    xml.WriteEndElement(); // InitgPty


                    xml.WriteEndElement(); // GrpHdr

                    xml.WriteStartElement("PmtInf", urnCitiPain);

                    xml.WriteStartElement("PmtInfId", urnCitiPain);
                    xml.WriteValue(Convert.ToString(r.Next(100, 999)) + "-" + DateTime.Now.ToShortDateString() + "-" + DateTime.Now.ToShortTimeString());
                    xml.WriteEndElement(); // PmtInfId

                    xml.WriteStartElement("PmtMtd", urnCitiPain);
                    xml.WriteValue("TRF");
                    xml.WriteEndElement(); // PmtMtd

                    xml.WriteStartElement("PmtTpInf", urnCitiPain);
                    xml.WriteStartElement("SvcLvl", urnCitiPain);
                    xml.WriteStartElement("Cd", urnCitiPain);
                    // URGP and the local instrument value below are the codes that set this file
                    // apart from the domestic ones.
                    xml.WriteValue("URGP");
                    xml.WriteEndElement(); // Cd
                    xml.WriteEndElement(); // SvcLvl

                    xml.WriteStartElement("LclInstrm", urnCitiPain);
                    xml.WriteStartElement("Prtry", urnCitiPain);
                    xml.WriteValue("CITI574");
                    xml.WriteEndElement(); // Prtry
                    xml.WriteEndElement(); // LclInstrm

                    xml.WriteEndElement(); // PmtTpInf

                    xml.WriteStartElement("ReqdExctnDt", urnCitiPain);

                    DateTime ReqdExctnDt;
                    bool result = DateTime.TryParse(Data_Przelewu.ToString(), out ReqdExctnDt);
                    // As in the other generators, a date that fails to parse back falls back to
                    // today, and only the date is written.
                    xml.WriteValue(result ? ReqdExctnDt.ToString("yyyy-MM-dd") : DateTime.Now.ToString("yyyy-MM-dd"));
                    xml.WriteEndElement(); // ReqdExctnDt

                    xml.WriteStartElement("Dbtr", urnCitiPain);
                    xml.WriteStartElement("Nm", urnCitiPain);
                    xml.WriteValue(FIRMA_Nazwa);
                    xml.WriteEndElement(); // Nm

                    xml.WriteStartElement("PstlAdr", urnCitiPain);
                    xml.WriteStartElement("Ctry", urnCitiPain);
                    xml.WriteValue(FIRMA_Kraj);
                    xml.WriteEndElement(); // Ctry

                    xml.WriteStartElement("AdrLine", urnCitiPain);
                    xml.WriteValue(FIRMA_Adres[0]);
                    xml.WriteEndElement(); // AdrLine

                    xml.WriteStartElement("AdrLine", urnCitiPain);
                    xml.WriteValue(FIRMA_Adres[1]);
                    xml.WriteEndElement(); // AdrLine

                    xml.WriteEndElement(); // PstlAdr

                    xml.WriteEndElement(); // Dbtr

                    // FIRMA_RachunekIBAN
                    xml.WriteStartElement("DbtrAcct", urnCitiPain);
                    xml.WriteStartElement("Id", urnCitiPain);
                    xml.WriteStartElement("IBAN", urnCitiPain);
                    // The debtor IBAN still gets FIRMA_Kraj prefixed with no check, unlike the
                    // creditor IBAN further down.
                    xml.WriteValue(FIRMA_Kraj + FIRMA_RachunekIBAN.Replace(" ", ""));
                    xml.WriteEndElement(); // IBAN
                    xml.WriteEndElement(); // Id
                    xml.WriteEndElement(); // DbtrAcct

                    // FIRMA_Swift
                    xml.WriteStartElement("DbtrAgt", urnCitiPain);
                    xml.WriteStartElement("FinInstnId", urnCitiPain);
                    xml.WriteStartElement("BIC", urnCitiPain);
                    xml.WriteValue(FIRMA_Swift);
                    xml.WriteEndElement(); // BIC
                    xml.WriteEndElement(); // FinInstnId
                    xml.WriteEndElement(); // DbtrAgt

                    xml.WriteStartElement("CdtTrfTxInf", urnCitiPain);
                    xml.WriteStartElement("PmtId", urnCitiPain);
                    xml.WriteStartElement("EndToEndId", urnCitiPain);
                    xml.WriteValue(Guid.NewGuid().ToString().Substring(2, 8).ToUpper());
                    xml.WriteEndElement(); // EndToEndId
                    xml.WriteEndElement(); // PmtId

                    // This transaction-level PmtTpInf is separate from the one in PmtInf and holds
                    // only the instruction priority.
                    xml.WriteStartElement("PmtTpInf", urnCitiPain);
                    xml.WriteStartElement("InstrPrty", urnCitiPain);
                    xml.WriteValue("NORM");
                    xml.WriteEndElement(); // InstrPrty
                    xml.WriteEndElement(); // PmtTpInf

                    xml.WriteStartElement("Amt", urnCitiPain);
                    xml.WriteStartElement("InstdAmt", urnCitiPain);
                    xml.WriteAttributeString("Ccy", Waluta);
                    // Same half-to-even rounding and comma-to-dot replacement as in the domestic
                    // file, so the Waluta code does not change how the amount is formatted.
                    xml.WriteValue(Math.Round(Kwota, 2).ToString().Replace(",", "."));
                    xml.WriteEndElement(); // InstdAmt
                    xml.WriteEndElement(); // Amt

                    // Only the foreign generator writes a charge bearer element; it sits between
                    // Amt and CdtrAgt.
                    xml.WriteStartElement("ChrgBr", urnCitiPain);
                    xml.WriteValue("DEBT");
                    xml.WriteEndElement(); // ChrgBr

                    // Unlike the domestic files, the creditor agent carries the BIC from KH_SWIFT,
                    // followed by a clearing id derived from the account number.
                    xml.WriteStartElement("CdtrAgt", urnCitiPain);
                    xml.WriteStartElement("FinInstnId", urnCitiPain);
                    xml.WriteStartElement("BIC", urnCitiPain);
                    xml.WriteValue(KH_SWIFT);

                    xml.WriteEndElement(); // BIC

                    xml.WriteStartElement("ClrSysMmbId", urnCitiPain);
                    xml.WriteStartElement("MmbId", urnCitiPain);
                    // Spaces are removed, then every leading and trailing P or L is trimmed, then
                    // eight characters are taken from index 2. "PL12 3456 7890 1234 5678 9012
                    // 3456" becomes "12345678901234567890123456" and gives "34567890". The same
                    // number without "PL" gives the same id. A remainder shorter than ten
                    // characters makes Substring throw into the catch.
                    xml.WriteValue(KH_NrRachunku.Replace(" ", string.Empty).Trim('P', 'L').Substring(2, 8));
                    xml.WriteEndElement(); // MmbId
                    xml.WriteEndElement(); // ClrSysMmbId

                    xml.WriteStartElement("Nm", urnCitiPain);
                    // Bank_KH_Nazwa is written as given; the SEPA generator leaves this element
                    // out.
                    xml.WriteValue(Bank_KH_Nazwa);
                    xml.WriteEndElement(); // Nm

                    xml.WriteStartElement("PstlAdr", urnCitiPain);
                    xml.WriteStartElement("Ctry", urnCitiPain);
                    xml.WriteValue(Bank_KH_Kraj);
                    xml.WriteEndElement(); // Ctry

                    // Each entry of the array is written as its own address line.
                    foreach (String AdrLinia in Bank_KH_Adres)
                    {
                        // There is no limit on the number of lines. An empty array writes none and
                        // leaves PstlAdr with only Ctry, and a null array throws at the foreach.
                        xml.WriteStartElement("AdrLine", urnCitiPain);
                        xml.WriteValue(AdrLinia);
                        xml.WriteEndElement(); // AdrLine
                    }

                    xml.WriteEndElement(); // PstlAdr

                    xml.WriteEndElement(); // FinInstnId
                    xml.WriteEndElement(); // CdtrAgt

                    xml.WriteStartElement("Cdtr", urnCitiPain);
                    xml.WriteStartElement("Nm", urnCitiPain);
                    xml.WriteValue(KH_Nazwa);
                    xml.WriteEndElement(); // Nm

                    xml.WriteStartElement("PstlAdr", urnCitiPain);
                    xml.WriteStartElement("Ctry", urnCitiPain);
                    xml.WriteValue(KH_Kraj);
                    xml.WriteEndElement(); // Ctry

                    xml.WriteStartElement("AdrLine", urnCitiPain);
                    // Unlike the bank address above, the creditor address takes exactly entries 0
                    // and 1 of KH_Adres, so a shorter array throws and a longer one is cut.
                    xml.WriteValue(KH_Adres[0]);
                    xml.WriteEndElement(); // AdrLine

                    xml.WriteStartElement("AdrLine", urnCitiPain);
                    xml.WriteValue(KH_Adres[1]);
                    xml.WriteEndElement(); // AdrLine

                    xml.WriteEndElement(); // PstlAdr

                    xml.WriteEndElement(); // Cdtr

                    xml.WriteStartElement("CdtrAcct", urnCitiPain);
                    xml.WriteStartElement("Id", urnCitiPain);
                    xml.WriteStartElement("IBAN", urnCitiPain);
                    string x = "";
                    // The country is prefixed only when the first two characters of the raw number
                    // differ from KH_Kraj, ignoring case. With KH_Kraj "DE", "de12 3456" becomes
                    // "de123456" and "12 3456" becomes "DE123456". The comparison runs before
                    // spaces are removed, so a number starting with a space gets the prefix.
                    if (KH_NrRachunku.Substring(0, 2).ToLower() != KH_Kraj.ToLower())
                    {
                        x = KH_Kraj + KH_NrRachunku.Replace(" ", "");

                    }
                    else
                    {
                        x = KH_NrRachunku.Replace(" ", "");
                    }
                    xml.WriteValue(x);
                    xml.WriteEndElement(); // IBAN
                    xml.WriteEndElement(); // Id
                    xml.WriteEndElement(); // CdtrAcct

                    xml.WriteStartElement("RmtInf", urnCitiPain);

                    // Same split as in the domestic generator: lines of 35 characters, at most
                    // four, and text from position 140 onward dropped.
                    String SzczegolyBezPolskichZnakow = Pomocnicze.RemoveSpecialCharacters(Pomocnicze.PominPolskieZnaki(Szczegoly));
                    string[] AktualnyTytulem = new string[4];
                    int xx = 0;
                    foreach (char sYmBoL in SzczegolyBezPolskichZnakow)
                    {
                        if (xx < 35)
                            AktualnyTytulem[0] = AktualnyTytulem[0] + sYmBoL;
                        if ((xx >= 35) && (xx < 70))
                            AktualnyTytulem[1] = AktualnyTytulem[1] + sYmBoL;
                        if ((xx >= 70) && (xx < 105))
                            AktualnyTytulem[2] = AktualnyTytulem[2] + sYmBoL;
                        if ((xx >= 105) && (xx < 140))
                            AktualnyTytulem[3] = AktualnyTytulem[3] + sYmBoL;
                        xx += 1;
                    }
                    // Empty slots are skipped, so a short text writes fewer than four Ustrd lines,
                    // and empty text writes none.
                    if (AktualnyTytulem[0] != null)
                    {
                        xml.WriteStartElement("Ustrd", urnCitiPain);
                        xml.WriteValue(AktualnyTytulem[0].ToString());
                        xml.WriteEndElement(); // Ustrd
                    }
                    if (AktualnyTytulem[1] != null)
                    {
                        xml.WriteStartElement("Ustrd", urnCitiPain);
                        xml.WriteValue(AktualnyTytulem[1].ToString());
                        xml.WriteEndElement(); // Ustrd
                    }
                    if (AktualnyTytulem[2] != null)
                    {
                        xml.WriteStartElement("Ustrd", urnCitiPain);
                        xml.WriteValue(AktualnyTytulem[2].ToString());
                        xml.WriteEndElement(); // Ustrd
                    }
                    if (AktualnyTytulem[3] != null)
                    {
                        xml.WriteStartElement("Ustrd", urnCitiPain);
                        xml.WriteValue(AktualnyTytulem[3].ToString());
                        xml.WriteEndElement(); // Ustrd
                    }

                    xml.WriteEndElement(); // RmtInf

                    xml.WriteEndElement(); // CdtTrfTxInf

                    xml.WriteEndElement(); // PmtInf

                    xml.WriteEndElement(); // CstmrCdtTrfInitn

                    xml.WriteEndElement(); // Document

                    xml.WriteEndDocument();
                }

                // Same reload and resave as in the domestic generator, removing the indentation
                // from the saved file.
                XmlDocument workingDoc = new XmlDocument();
                workingDoc.Load(plik);
                workingDoc.PreserveWhitespace = true;
                workingDoc.Save(plik);

            }
            catch (Exception ex)
            {
                DialogResult dResult = MessageBox.Show("Podczas tworzenia pliku xml wystąpiły błędy: \n\n" + ex.Message + "\n\nWyświetlić szczegóły", "Tworzenie xml", MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                if (dResult == DialogResult.No)
                {
                }
                else
                {
                    MessageBox.Show(ex.StackTrace, "Wystąpił błąd przy tworzeniu xml", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Rethrown after the dialog, so the caller receives the exception and no path.
                throw;
            }

            // Returned only after the file has been written and resaved without error.
            return plik;
        }



        /// <summary>
        /// Writes a single SEPA transfer. The creditor bank block holds only the country, and the
        /// remittance text is split the same way as in the other files. When writing fails, the
        /// error is shown and thrown.
        /// </summary>
        public static String GenerujXML_SEPA(PaymentMethod3Code MetodaPlatnosci, DateTime Data_Przelewu, String ID_Zlecenia, String InicajtorId,
            String FIRMA_Nazwa, string FIRMA_Kraj, String[] FIRMA_Adres, string FIRMA_RachunekIBAN, string FIRMA_Swift, string InformacjaDodatkowa, string Referencja,
            decimal Kwota, string KH_Nazwa, string KH_Kraj, String[] KH_Adres, string KH_Kraj_OfRes,
            string KH_NrRachunku, string Szczegoly, Priority2Code1 Priority, ChargeBearerType1Code2 RozliczenieOplat,
            string Bank_KH_Nazwa, string Bank_KH_Kraj, String[] Bank_KH_Adres, String KodTypuPlatnosci, string Waluta, String OsobaDoKontaktu, String OsobaDoKontaktuEmail, String InformacjeDlaBankuZleceniodawcy, string KH_SWIFT)
        {
            var path = Path.GetTempPath();
            // Separate fixed file name for SEPA transfers; each call overwrites the previous one.
            String plik = path + "\\CITI_SEPA.xml";

            Random r = new Random();

            try
            {
                XmlWriterSettings ustawienia = new XmlWriterSettings();
                ustawienia.Indent = true;
                ustawienia.Encoding = new UTF8Encoding(false);


                using (XmlWriter xml = XmlWriter.Create(plik, ustawienia))
                {
                    const string urnCitiPain = "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03";

                    xml.WriteStartDocument();
                    xml.WriteStartElement("Document", urnCitiPain);
                    xml.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                    xml.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                    xml.WriteStartElement("CstmrCdtTrfInitn", urnCitiPain);
                    xml.WriteStartElement("GrpHdr", urnCitiPain);

                    xml.WriteStartElement("MsgId", urnCitiPain);
                    // Built like the MsgId of the other generators, so its prefix is the same in
                    // all four file kinds.
                    xml.WriteValue("CDCSEPA" + Convert.ToString(r.Next(100, 999)) + "-" + DateTime.Now.ToShortDateString() + "-" + DateTime.Now.ToShortTimeString());
                    xml.WriteEndElement(); // MsgId

                    xml.WriteStartElement("CreDtTm", urnCitiPain);
                    xml.WriteValue(DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"));
                    xml.WriteEndElement(); // CreDtTm

                    xml.WriteStartElement("NbOfTxs", urnCitiPain);
                    xml.WriteValue("1");
                    xml.WriteEndElement(); // NbOfTxs

                    xml.WriteStartElement("InitgPty", urnCitiPain);
                    xml.WriteStartElement("Nm", urnCitiPain);
                    xml.WriteValue(ID_Zlecenia);
                    xml.WriteEndElement(); // Nm
                    xml.WriteEndElement(); // InitgPty


                    xml.WriteEndElement(); // GrpHdr

                    xml.WriteStartElement("PmtInf", urnCitiPain);

                    xml.WriteStartElement("PmtInfId", urnCitiPain);
                    xml.WriteValue(Convert.ToString(r.Next(100, 999)) + "-" + DateTime.Now.ToShortDateString() + "-" + DateTime.Now.ToShortTimeString());
                    xml.WriteEndElement(); // PmtInfId

                    xml.WriteStartElement("PmtMtd", urnCitiPain);
                    xml.WriteValue("TRF");
                    xml.WriteEndElement(); // PmtMtd

                    xml.WriteStartElement("PmtTpInf", urnCitiPain);
                    xml.WriteStartElement("SvcLvl", urnCitiPain);
                    xml.WriteStartElement("Cd", urnCitiPain);
                    // The SEPA service level and the instrument value below are the only payment
                    // type codes that differ from the foreign file; there is no transaction-level
                    // priority here.
                    xml.WriteValue("SEPA");
                    xml.WriteEndElement(); // Cd
                    xml.WriteEndElement(); // SvcLvl

                    xml.WriteStartElement("LclInstrm", urnCitiPain);
                    xml.WriteStartElement("Prtry", urnCitiPain);
                    xml.WriteValue("CITI795");
                    xml.WriteEndElement(); // Prtry
                    xml.WriteEndElement(); // LclInstrm

                    xml.WriteEndElement(); // PmtTpInf

                    xml.WriteStartElement("ReqdExctnDt", urnCitiPain);

                    DateTime ReqdExctnDt;
                    bool result = DateTime.TryParse(Data_Przelewu.ToString(), out ReqdExctnDt);
                    // The date is written without time, falling back to today only when parsing
                    // the text back fails.
                    xml.WriteValue(result ? ReqdExctnDt.ToString("yyyy-MM-dd") : DateTime.Now.ToString("yyyy-MM-dd"));
                    xml.WriteEndElement(); // ReqdExctnDt

                    xml.WriteStartElement("Dbtr", urnCitiPain);
                    xml.WriteStartElement("Nm", urnCitiPain);
                    xml.WriteValue(FIRMA_Nazwa);
                    xml.WriteEndElement(); // Nm

                    xml.WriteStartElement("PstlAdr", urnCitiPain);
                    xml.WriteStartElement("Ctry", urnCitiPain);
                    xml.WriteValue(FIRMA_Kraj);
                    xml.WriteEndElement(); // Ctry

                    xml.WriteStartElement("AdrLine", urnCitiPain);
                    xml.WriteValue(FIRMA_Adres[0]);
                    xml.WriteEndElement(); // AdrLine

                    xml.WriteStartElement("AdrLine", urnCitiPain);
                    xml.WriteValue(FIRMA_Adres[1]);
                    xml.WriteEndElement(); // AdrLine

                    xml.WriteEndElement(); // PstlAdr

                    xml.WriteEndElement(); // Dbtr

                    // FIRMA_RachunekIBAN
                    xml.WriteStartElement("DbtrAcct", urnCitiPain);
                    xml.WriteStartElement("Id", urnCitiPain);
                    xml.WriteStartElement("IBAN", urnCitiPain);
                    xml.WriteValue(FIRMA_Kraj + FIRMA_RachunekIBAN.Replace(" ", ""));
                    xml.WriteEndElement(); // IBAN
                    xml.WriteEndElement(); // Id
                    xml.WriteEndElement(); // DbtrAcct

                    // FIRMA_Swift
                    xml.WriteStartElement("DbtrAgt", urnCitiPain);
                    xml.WriteStartElement("FinInstnId", urnCitiPain);
                    xml.WriteStartElement("BIC", urnCitiPain);
                    xml.WriteValue(FIRMA_Swift);
                    xml.WriteEndElement(); // BIC
                    xml.WriteEndElement(); // FinInstnId
                    xml.WriteEndElement(); // DbtrAgt

                    xml.WriteStartElement("CdtTrfTxInf", urnCitiPain);
                    xml.WriteStartElement("PmtId", urnCitiPain);
                    xml.WriteStartElement("EndToEndId", urnCitiPain);
                    xml.WriteValue(Guid.NewGuid().ToString().Substring(2, 8).ToUpper());
                    xml.WriteEndElement(); // EndToEndId
                    xml.WriteEndElement(); // PmtId

                    xml.WriteStartElement("Amt", urnCitiPain);
                    xml.WriteStartElement("InstdAmt", urnCitiPain);
                    xml.WriteAttributeString("Ccy", Waluta);
                    // Rounded half to even to two places, with commas turned into dots, as in the
                    // other generators.
                    xml.WriteValue(Math.Round(Kwota, 2).ToString().Replace(",", "."));
                    xml.WriteEndElement(); // InstdAmt
                    xml.WriteEndElement(); // Amt

                    xml.WriteStartElement("CdtrAgt", urnCitiPain);
                    xml.WriteStartElement("FinInstnId", urnCitiPain);
                    // The SEPA creditor agent has the BIC and the derived clearing id like the
                    // foreign file, but no bank name, and its address holds only the country.
                    xml.WriteStartElement("BIC", urnCitiPain);
                    xml.WriteValue(KH_SWIFT);

                    xml.WriteEndElement(); // BIC

                    xml.WriteStartElement("ClrSysMmbId", urnCitiPain);
                    xml.WriteStartElement("MmbId", urnCitiPain);
                    // Same derivation as in the foreign generator: spaces removed, P and L trimmed
                    // from both ends, then eight characters from index 2. Fewer than ten remaining
                    // characters throw into the catch.
                    xml.WriteValue(KH_NrRachunku.Replace(" ", string.Empty).Trim('P', 'L').Substring(2, 8));
                    xml.WriteEndElement(); // MmbId
                    xml.WriteEndElement(); // ClrSysMmbId

                    xml.WriteStartElement("PstlAdr", urnCitiPain);
                    xml.WriteStartElement("Ctry", urnCitiPain);
                    // Bank_KH_Kraj is the only bank address field written here; no AdrLine is
                    // emitted for the bank.
                    xml.WriteValue(Bank_KH_Kraj);
                    xml.WriteEndElement(); // Ctry

                    xml.WriteEndElement(); // PstlAdr

                    xml.WriteEndElement(); // FinInstnId
                    xml.WriteEndElement(); // CdtrAgt

                    xml.WriteStartElement("Cdtr", urnCitiPain);
                    xml.WriteStartElement("Nm", urnCitiPain);
                    xml.WriteValue(KH_Nazwa);
                    xml.WriteEndElement(); // Nm

                    xml.WriteStartElement("PstlAdr", urnCitiPain);
                    xml.WriteStartElement("Ctry", urnCitiPain);
                    xml.WriteValue(KH_Kraj);
                    xml.WriteEndElement(); // Ctry

                    xml.WriteStartElement("AdrLine", urnCitiPain);
                    // Exactly entries 0 and 1 of KH_Adres are written, so the array needs at least
                    // two entries.
                    xml.WriteValue(KH_Adres[0]);
                    xml.WriteEndElement(); // AdrLine

                    xml.WriteStartElement("AdrLine", urnCitiPain);
                    xml.WriteValue(KH_Adres[1]);
                    xml.WriteEndElement(); // AdrLine

                    xml.WriteEndElement(); // PstlAdr

                    xml.WriteEndElement(); // Cdtr

                    xml.WriteStartElement("CdtrAcct", urnCitiPain);
                    xml.WriteStartElement("Id", urnCitiPain);
                    xml.WriteStartElement("IBAN", urnCitiPain);
                    string x = "";
                    // Same case-insensitive prefix rule as in the foreign generator: KH_Kraj is
                    // added only when the raw number does not already start with it.
                    if (KH_NrRachunku.Substring(0, 2).ToLower() != KH_Kraj.ToLower())
                    {
                        x = KH_Kraj + KH_NrRachunku.Replace(" ", "");
                    }
                    else
                    {
                        x = KH_NrRachunku.Replace(" ", "");
                    }
                    xml.WriteValue(x);
                    xml.WriteEndElement(); // IBAN
                    xml.WriteEndElement(); // Id
                    xml.WriteEndElement(); // CdtrAcct

                    xml.WriteStartElement("RmtInf", urnCitiPain);
                    // Same four-line, 35-character split of the helper-processed text as in the
                    // other remittance blocks.
                    String SzczegolyBezPolskichZnakow = Pomocnicze.RemoveSpecialCharacters(Pomocnicze.PominPolskieZnaki(Szczegoly));
                    string[] AktualnyTytulem = new string[4];
                    int xx = 0;
                    foreach (char sYmBoL in SzczegolyBezPolskichZnakow)
                    {
                        if (xx < 35)
                            AktualnyTytulem[0] = AktualnyTytulem[0] + sYmBoL;
                        if ((xx >= 35) && (xx < 70))
                            AktualnyTytulem[1] = AktualnyTytulem[1] + sYmBoL;
                        if ((xx >= 70) && (xx < 105))
                            AktualnyTytulem[2] = AktualnyTytulem[2] + sYmBoL;
                        if ((xx >= 105) && (xx < 140))
                            AktualnyTytulem[3] = AktualnyTytulem[3] + sYmBoL;
                        xx += 1;
                    }
                    // A slot is written only if it received characters, so empty text leaves
                    // RmtInf without any Ustrd child.
                    if (AktualnyTytulem[0] != null)
                    {
                        xml.WriteStartElement("Ustrd", urnCitiPain);
                        xml.WriteValue(AktualnyTytulem[0].ToString());
                        xml.WriteEndElement(); // Ustrd
                    }
                    if (AktualnyTytulem[1] != null)
                    {
                        xml.WriteStartElement("Ustrd", urnCitiPain);
                        xml.WriteValue(AktualnyTytulem[1].ToString());
                        xml.WriteEndElement(); // Ustrd
                    }
                    if (AktualnyTytulem[2] != null)
                    {
                        xml.WriteStartElement("Ustrd", urnCitiPain);
                        xml.WriteValue(AktualnyTytulem[2].ToString());
                        xml.WriteEndElement(); // Ustrd
                    }
                    if (AktualnyTytulem[3] != null)
                    {
                        xml.WriteStartElement("Ustrd", urnCitiPain);
                        xml.WriteValue(AktualnyTytulem[3].ToString());
                        xml.WriteEndElement(); // Ustrd
                    }

                    xml.WriteEndElement(); // RmtInf

                    xml.WriteEndElement(); // CdtTrfTxInf

                    xml.WriteEndElement(); // PmtInf

                    xml.WriteEndElement(); // CstmrCdtTrfInitn

                    xml.WriteEndElement(); // Document

                    xml.WriteEndDocument();
                }

                // Same reload and resave as in the other generators, removing the indentation from
                // the saved file.
                XmlDocument workingDoc = new XmlDocument();
                workingDoc.Load(plik);
                workingDoc.PreserveWhitespace = true;
                workingDoc.Save(plik);

            }
            catch (Exception ex)
            {
                DialogResult dResult = MessageBox.Show("Podczas tworzenia pliku xml wystąpiły błędy: \n\n" + ex.Message + "\n\nWyświetlić szczegóły", "Tworzenie xml", MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                if (dResult == DialogResult.No)
                {
                }
                else
                {
                    MessageBox.Show(ex.StackTrace, "Wystąpił błąd przy tworzeniu xml", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Rethrown after the dialog, so the caller still sees the failure and gets no
                // path.
                throw;
            }

            // Returned only when the write and resave both succeeded.
            return plik;
        }
    }
}
