/*
 * Connects to a bank web service through a token-signed login and serves account balances, account
 * history, daily statements and domestic transfers through the CDCInterface contract. The
 * constructor asks for a PIN, signs a login challenge with it and keeps the prepared service
 * client and a call context, which every service method passes along. The history and statement
 * methods start a report task, wait with blocking sleeps and poll for the result, then turn the
 * returned XML or MT940 text into response objects one day at a time. DomesticTransfer builds one
 * CSV payment record, hashes it, sends it with metadata and checks the result once. The
 * constructor, balance, history and statement methods log failures through cnnNB's connection
 * string, show them in message boxes and return partial or null results, while DomesticTransfer
 * lets exceptions reach its caller.
 */
using LanteDex;
using LanteDex.DataStructures;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using WebServices.MidevanBp;
using WebServices.MidevanBp.Common;
using WebServices.MidevanToken;
using System.IO;
using System.Data.SqlClient;
using System.Threading;
using NaszBankConnectors;

namespace MelvaLixBP
{
    /// <summary>
    /// Each instance holds one logged-in session, because the whole login happens in the
    /// constructor. Service methods use O_client and context without checking them, so they depend
    /// on a construction that succeeded.
    /// </summary>
    public class CDCMidevanBp : CDCInterface
    {
        /// <summary>
        /// Login-side client, set only in the constructor; it runs the challenge exchange and
        /// supplies UserId, ContextId and SessionValue for the context.
        /// </summary>
        private readonly WebServices.MidevanBp.MidevanBpWeb client;
        /// <summary>
        /// Service client from PrepareClient; every remote call in the class goes through it. It
        /// stays null when construction fails before it is assigned.
        /// </summary>
        private WebServices.MidevanBp.Common.B2BService_v1_0PortTypeClient O_client;
        /// <summary>
        /// Call context built once after login and passed as the first argument of every service
        /// call.
        /// </summary>
        private readonly Context context;
        /// <summary>
        /// Its ConnectionString is passed to each log call, so it must not be null: the first log
        /// call in the constructor runs before the try block.
        /// </summary>
        public SqlConnection cnnNB = null;
        /// <summary>
        /// Runs the login in a fixed order: PIN dialog, token signer, challenge from StartLogin,
        /// signature, FinishLogin, PrepareClient and then the context. The context comes last
        /// because it reads UserId, ContextId and SessionValue from the client after FinishLogin.
        /// Any exception in the try block is shown and logged, and the constructor still returns;
        /// fields not yet assigned stay null, so later calls fail inside their own catch blocks, or
        /// in the caller for DomesticTransfer.
        /// </summary>
        public CDCMidevanBp(string endpointAddress, string certPassword, string certFile, string userid, string ContextId, string sSciezka, string sBank, SqlConnection ConnectionStringNB)
        {
            this.cnnNB = ConnectionStringNB;
            log.Log("CDCMidevanBp()", "", "", cnnNB.ConnectionString, "PKOBP");
            try
            {
                log.Log("NowyCzytnik()", "", "", cnnNB.ConnectionString, "PKOBP");
                // Wprowadzenie hasła do karty kryptograficznej
                string input = "";
                // Blocks on a modal dialog whose result is discarded, so Cancel still goes on with
                // whatever text the box held, possibly empty.
                ShowInputDialog(ref input);

                var signer = new TokenSigner(TokenSigner.DefaultLibraryPath); // wskazujemy miejsce z biblioteką obsługującą token, słowniki i wersje mogą być różne
                log.Log("DefaultLibraryPath=" + TokenSigner.DefaultLibraryPath, "", "", cnnNB.ConnectionString, "PKOBP");
                // ASCII encoding turns any non-ASCII character into '?'. The same byte array is
                // used for the certificate lookup and for signing the challenge.
                var pin = Encoding.ASCII.GetBytes(input); // pobierz od użytkownika kod PIN

                var certificate = signer.GetCertificate(pin);

                log.Log("ServerCertificateValidationCallback()", "", "", cnnNB.ConnectionString, "PKOBP");

                // Endpoint, user and context identifiers and the key store path and password all
                // come from the constructor arguments; StartLogin and FinishLogin below run on
                // this object.
                client = new WebServices.MidevanBp.MidevanBpWeb
                {
                    Url = endpointAddress,
                    UserId = userid,
                    ContextId = ContextId,
                    PrivateKeyStorePath = certFile,
                    PrivateKeyStorePassword = certPassword
                };
                log.Log("client.StartLogin();", "", "", cnnNB.ConnectionString, "PKOBP");
                var finishLoginValue = client.StartLogin();// podpisanie rozpoczyna się od pobrania od MIDEVAN BP wartości do podpisania (certyfikat, który został użyty, jest powiązany z danym użytkownikiem i kontekstem)
                log.Log("StartLogin -end()", "", "", cnnNB.ConnectionString, "PKOBP");
                var signatureOfFinishLoginValue = signer.SignMessage(finishLoginValue, pin);
                log.Log("SignMessage()", "", "", cnnNB.ConnectionString, "PKOBP");
                client.FinishLogin(signatureOfFinishLoginValue); // po podpisaniu dalsze operacje są dozwolone
                log.Log("FinishLogin()", "", "", cnnNB.ConnectionString, "PKOBP");
                this.O_client = client.PrepareClient();
                // The behavior is added to the endpoint before any service call, so it takes part
                // in every request sent through O_client.
                this.O_client.Endpoint.EndpointBehaviors.Add(new NaszBankConnectors.MyBehavior("C:\\TWMP", sBank));
                log.Log("PrepareClient()", "", "", cnnNB.ConnectionString, "PKOBP");
                // Tworzenie parametrów kontekstowych, dostępnych w każdym wywołaniu (używamy wartości, które uzyskaliśmy podczas logowania)
                this.context = MidevanBpContext.CreateContext(client.UserId, client.ContextId, client.SessionValue);
                log.Log("CreateContext()", "", "", cnnNB.ConnectionString, "PKOBP");
            }
            catch (Exception ex)
            {
                // Both the exception message and the inner exception's message are shown and
                // logged; without an inner exception the second box shows only the prefix.
                MessageBox.Show("Bląd::" + ex?.Message);
                log.Log("Bląd::" + ex?.Message, "", "", cnnNB.ConnectionString, "PKOBP");
                MessageBox.Show("Bląd::" + ex?.InnerException?.Message);
                log.Log("Bląd::" + ex?.InnerException?.Message, "", "", cnnNB.ConnectionString, "PKOBP");
                // The reflection check limits the dynamic access to exception types that expose a
                // Detail property, such as a typed SOAP FaultException, whose code and message are
                // then shown.
                dynamic fault = ex;
                if (ex.GetType().GetProperty("Detail") != null)
                    MessageBox.Show("Błąd w metodzie CDCPKOBP():\n" + fault.Detail.code + "\n" + fault.Detail.message);
            }
            log.Log("CDCMidevanBp()-end", "", "", cnnNB.ConnectionString, "PKOBP");
        }

        // Dostępne działania:

        public GetAccountBalanceResponse GetAccountBalance(ItemChoiceType ItemChoiceType, string AccountNo)
        {
            // Asks the service for one account's balance and copies the account number and
            // available funds of the first returned entry. On any failure, including an empty
            // result array, the error is shown and logged and the pre-created response is returned
            // holding only the fields set before the failure.
            log.Log("GetAccountBalance()", "", "", cnnNB.ConnectionString, "PKOBP");
            log.Log("konto" + AccountNo, "", "", cnnNB.ConnectionString, "PKOBP");
            GetAccountBalanceResponse s = new GetAccountBalanceResponse();
            log.Log("1", "", "", cnnNB.ConnectionString, "PKOBP");
            try
            {
                log.Log("2", "", "", cnnNB.ConnectionString, "PKOBP");
                account[] accounts = new account[]
                {
                  new account()
                };
                accounts[0].Value = AccountNo;
                log.Log("3" + this.context?.ToString(), "", "", cnnNB.ConnectionString, "PKOBP");
                AccountBalance[] r = this.O_client.getAccountBalances(this.context, new string[1] { AccountNo });
                log.Log("4", "", "", cnnNB.ConnectionString, "PKOBP");

                s.AccountNo = r[0].accountNo;
                s.Avlb = r[0].availableFunds;
                log.Log("saldo:" + s.Avlb.ToString(), "", "", cnnNB.ConnectionString, "PKOBP");
                // Currency is set to "PLN" whatever the response contains.
                s.Currency = "PLN";

            }
            catch (Exception ex)
            {
                MessageBox.Show("Błąd w metodzie GetAccountBalance():" + ex.Message);
                log.Log(ex.Message, "", "", cnnNB.ConnectionString, "PKOBP");
                log.Log(ex.InnerException?.Message, "", "", cnnNB.ConnectionString, "PKOBP");
                dynamic fault = ex;
                if (ex.GetType().GetProperty("Detail") != null)
                    MessageBox.Show("Błąd w metodzie GetAccountBalance():\n" + fault.Detail.code + "\n" + fault.Detail.message);

            }
            return s;
        }

        /// <summary>
        /// Throws NotImplementedException on every call, outside any try block, so the caller
        /// receives the exception.
        /// </summary>
        public CancelTransactionResponse CancelTransaction(long PrtryRef)
        {
            throw new NotImplementedException("MIDEVAN nie obsługuje operacji anulowania przelewu");
        }

        /// <summary>
        /// Builds one report from per-day history requests over the inclusive date range, adding a
        /// position for each operation element. An exception on any day stops the loop, and the
        /// catch shows the message and returns the positions added before it, which to the caller
        /// looks like a complete report.
        /// </summary>
        public GetAccountReportResponse GetAccountReport(string RachunekIBAN, DateTime startDate, DateTime endDate)
        {
            log.Log("GetAccountReport()", "", "", cnnNB.ConnectionString, "PKOBP");
            GetAccountReportResponse getAccountReportResponse = new GetAccountReportResponse();
            try
            {
                foreach (DateTime day in EachDay(startDate, endDate))
                {
                    log.Log("day :" + day.ToString(), "", "", cnnNB.ConnectionString, "PKOBP");
                    WebServices.MidevanBp.Common.account[] accounts = new WebServices.MidevanBp.Common.account[]
                    {
                      new WebServices.MidevanBp.Common.account()
                    };
                    // Every "PL" in the IBAN is removed and then the ends are trimmed, so "
                    // PL12345 " becomes "12345"; inner spaces stay.
                    accounts[0].Value = RachunekIBAN.Replace("PL", "").Trim();
                    log.Log("getAccountHistory() start :", "", "", cnnNB.ConnectionString, "PKOBP");
                    // History is requested one day at a time, as a single-day range. Each day
                    // waits 30 seconds and checks; a report not yet there is checked again every
                    // 10 seconds, up to 10 times, until it comes or the task has finished. So a
                    // 7-day range takes at least 3.5 minutes.
                    string reportTaskId = this.O_client.getAccountHistory(this.context, day, day, "ACCOUNT_HISTORY", "XML", accounts, false);
                    log.Log("getAccountHistory() end", "", "", cnnNB.ConnectionString, "PKOBP");
                    Thread.Sleep(TimeSpan.FromSeconds(30.0));
                    ReportTaskResult reportTaskResult1 = this.O_client.checkGetAccountHistoryResult(this.context, reportTaskId);
                    // A null result counts as having no reports and not being finished, so polling
                    // continues; once reports arrive or finished is true, the loop stops early.
                    for (int a = 0; a < 10 && (reportTaskResult1?.reports?.Length ?? 0) == 0 && reportTaskResult1?.finished != true; a++)
                    {
                        Thread.Sleep(TimeSpan.FromSeconds(10));
                        reportTaskResult1 = this.O_client.checkGetAccountHistoryResult(this.context, reportTaskId);
                    }
                    // The null-conditional covers only a null result: null reports or an empty
                    // array throws here, and a null content reaches the decoder below, which
                    // throws. Either case ends the whole report through the outer catch.
                    byte[] content = reportTaskResult1?.reports[0]?.content;
                    // The saved copy is optional. A failure to write it is only logged.
                    try
                    {
                        // Every day writes to the same file, so after the loop it holds only the
                        // last day's report.
                        System.IO.File.WriteAllBytes("C:\\test.txt", content);
                    }
                    catch (Exception ex)
                    {
                        log.Log("Nie zapisano do pliku (opcjonalne): " + ex.Message, "", "", cnnNB.ConnectionString, "PKOBP");
                    }
                    // The bytes are decoded with code page 28592, the same page DomesticTransfer
                    // uses to encode payments.
                    string historyRaport = Encoding.GetEncoding(28592).GetString(content);
                    XmlDocument document = new XmlDocument();
                    document.LoadXml(historyRaport);
                    // The absolute path needs a root account-history element with an operations
                    // child; without one, operations is null and the foreach throws, ending the
                    // report.
                    XmlNode operations = document.DocumentElement.SelectSingleNode("/account-history/operations");
                    // Each child node of operations is treated as one operation. A child missing
                    // exec-date, order-date, type, description or amount makes Item(0) return
                    // null, and the InnerText access then throws.
                    foreach (XmlNode operation in operations)
                    {
                        string execDate = operation.SelectNodes("exec-date").Item(0).InnerText;
                        string orderDate = operation.SelectNodes("order-date").Item(0).InnerText;
                        string type = operation.SelectNodes("type").Item(0).InnerText;
                        string description = operation.SelectNodes("description").Item(0).InnerText;
                        string tytul = "";
                        string rachunek = "";
                        string daneAdresowe = "";
                        string waluta = "";
                        // The description is split on "\n" only, and the values below get only
                        // TrimStart, so a "\r" at the end of a line stays in the extracted value.
                        string[] lines = description.Split(new string[] { "\n" }, StringSplitOptions.None);
                        for (int i = 0; i < lines.Length; i++)
                        {
                            // Each label is removed wherever it appears in the line, so "Tytuł:
                            // Faktura 12" gives "Faktura 12". If a label occurs on several lines,
                            // the last one wins; a label never found leaves its value empty.
                            if (lines[i].Contains("Nr rach. przeciwst.:"))
                                rachunek = lines[i].Replace("Nr rach. przeciwst.:", "").TrimStart();
                            if (lines[i].Contains("Dane adr. rach. przeciwst.:"))
                                daneAdresowe = lines[i].Replace("Dane adr. rach. przeciwst.:", "").TrimStart();
                            if (lines[i].Contains("Tytuł:"))
                                tytul = lines[i].Replace("Tytuł:", "").TrimStart();
                        }
                        // The "+" sign and quotes are removed and a "," becomes ".", so "+1234.56"
                        // becomes "1234.56". It is then read with the invariant culture, whatever
                        // the current culture.
                        string kwota = operation.SelectNodes("amount").Item(0).InnerText.Replace("+", "");
                        // The currency comes from the curr attribute of the amount element;
                        // without that attribute GetNamedItem returns null and the next access
                        // throws.
                        waluta = operation.SelectNodes("amount").Item(0).Attributes.GetNamedItem("curr").InnerText;
                        log.Log(execDate, "", "", cnnNB.ConnectionString, "PKOBP");
                        log.Log(orderDate, "", "", cnnNB.ConnectionString, "PKOBP");
                        log.Log(rachunek, "", "", cnnNB.ConnectionString, "PKOBP");
                        log.Log(daneAdresowe, "", "", cnnNB.ConnectionString, "PKOBP");
                        log.Log(tytul, "", "", cnnNB.ConnectionString, "PKOBP");
                        log.Log(kwota, "", "", cnnNB.ConnectionString, "PKOBP");
                        log.Log(waluta, "", "", cnnNB.ConnectionString, "PKOBP");
                        log.Log("Ustawienie obiektu getAccountReportResponsePos", "", "", cnnNB.ConnectionString, "PKOBP");
                        getAccountReportResponsePos reportResponsePos = new getAccountReportResponsePos();
                        // Both dates come from exec-date, and order-date is only logged.
                        // Convert.ToDateTime parses with the current culture, unlike the amount
                        // below.
                        reportResponsePos.OperationDate = Convert.ToDateTime(execDate);
                        reportResponsePos.BookingDate = Convert.ToDateTime(execDate);
                        reportResponsePos.BankOperationCode = type;
                        reportResponsePos.ContractorAccount = rachunek;
                        reportResponsePos.ContractorName = daneAdresowe;
                        reportResponsePos.TransferTitle = new string[] { tytul };
                        // A debit such as "-50,00" keeps its sign and becomes -50.00.
                        reportResponsePos.Amount = Convert.ToDecimal(kwota.Replace("\"", "").Replace(",", "."), CultureInfo.InvariantCulture);
                        reportResponsePos.Currency = waluta;
                        log.Log("Ustawienie obiektu getAccountReportResponsePos end", "", "", cnnNB.ConnectionString, "PKOBP");
                        getAccountReportResponse.ReportPositions.Add(reportResponsePos);
                    }
                }
                return getAccountReportResponse;
            }
            catch (Exception ex)
            {
                // The error is shown but not logged here, and the response keeps the positions
                // added before the failure.
                MessageBox.Show("Błąd w metodzie GetAccountReport()" + ex.Message);
                return getAccountReportResponse;
            }
            finally
            {
            }
        }
        public GetPaymentStatusReportResponse GetPaymentStatusReport(string OrgMessageId)
        {
            return null;
        }

        //Przelewy:

        /// <summary>
        /// Zagraniczny przelew MT103
        /// </summary>
        public GetPaymentStatusReportResponse ForeignTransfer(PaymentMethod3Code paymentMethod, DateTime MadeDate, string InicajtorZlecenia, string InicajtorId, string ZleceniodawcaNazwa, string ZleceniodawcaKraj, string[] ZleceniodawcaAdres, string ZleceniodawcaRachunekIBAN, string ZleceniodawcaRachunekBIC, string InformacjaDodatkowa, string EndToEndId, decimal Amount, string KontrahentNazwa, string KontrahentKraj, string[] KontrahentAdres, string KontrahentKraj_OfRes, string KontrahentNrRachunku, string TytulPrzelewu, Priority2Code1 Priority, ChargeBearerType1Code2 RozliczenieOplat, string BankKontrahentNazwa, string BankKontrahentKraj, string[] BankKontrahentAdres, string KodTypuPlatnosci, string Waluta, string OsobaDoKontaktu, string OsobaDoKontaktuEmail, string InformacjeDlaBankuZleceniodawcy, string KH_SWIFT)
        {
            return null;
        }

        /// <summary>
        /// Sends one domestic payment as a one-record CSV file: it builds the record, encodes and
        /// hashes it, sends it with metadata and checks the result once. Nothing here is caught, so
        /// service, encoding and index errors reach the caller. ZleceniodawcaAdres and
        /// KontrahentAdres each need at least two elements, because indexes 0 and 1 are read.
        /// </summary>
        public GetPaymentStatusReportResponse DomesticTransfer(PaymentMethod3Code paymentMethod, DateTime MadeDate, string InicajtorZlecenia, string InicajtorId, string ZleceniodawcaNazwa, string ZleceniodawcaKraj, string[] ZleceniodawcaAdres, string ZleceniodawcaRachunekIBAN, string ZleceniodawcaRachunekClrSysId, string ZleceniodawcaRachunekMmbid, string InformacjaDodatkowa, string EndToEndId, decimal Amount, string ClearingSystemIdentification, string ClearingSystemMemberIdentification, string KontrahentNazwa, string KontrahentKraj, string[] KontrahentAdres, string KontrahentKraj_OfRes, string KontrahentNrRachunku, string TytulPrzelewu, string Waluta, bool SplitPayment, string VAT, string NIP, string NrFaktury, bool Podpis)
        {
            // q holds one double-quote character and wraps the text fields of the record.
            string q = "\"";
            SHA1 sha1 = SHA1.Create();
            // A split payment gets structured text from GenerujSplitText with "," as the VAT
            // separator; otherwise TytulPrzelewu goes through MT940.MySubstring with start 0 and
            // length 35.
            string tytul = SplitPayment
                ? GenerujSplitText(VAT, NIP, NrFaktury, TytulPrzelewu, ",", false)
                : MT940.MySubstring(TytulPrzelewu, 0, 35);
            // The record built next has 17 comma-separated fields, and this code fills the
            // fifteenth. The amount field is Amount times 100 formatted with "########", so
            // 1234.56 becomes "123456", and an amount of zero gives an empty field because "#"
            // prints no zero digit. Name and address parts are joined with "|" inside one quoted
            // field.
            string kodPrzelewu = SplitPayment ? "53" : "51";

            // Przelew w formacie ELIXIR-CSV
            string przelew = "110," + MadeDate.ToString("yyyyMMdd") + "," + (Amount * 100).ToString("########") + ",00000000,0,"
                + q + ZleceniodawcaRachunekIBAN + q + ","
                + q + KontrahentNrRachunku + q + ","
                + q + MT940.MySubstring(ZleceniodawcaNazwa, 0, 35) + "|" + MT940.MySubstring(ZleceniodawcaAdres[0], 0, 35) + "|" + MT940.MySubstring(ZleceniodawcaAdres[1], 0, 35) + q + ","
                + q + MT940.MySubstring(KontrahentNazwa, 0, 35) + "|" + MT940.MySubstring(KontrahentAdres[0], 0, 35) + "|" + MT940.MySubstring(KontrahentAdres[1], 0, 35) + q
                + ",0,00000000," + q + tytul + q + ",\"\",\"\",\"" + kodPrzelewu + "\",\"\",\"\"";

            // These bytes are both the uploaded file and the input to the SHA-1 hash, so the hash
            // covers exactly what is sent.
            byte[] plik = Encoding.GetEncoding(28592).GetBytes(przelew);
            byte[] hash = sha1.ComputeHash(plik);
            // Random.Next excludes its upper bound, so the id is a number from 1000000 to
            // 98999999, seven or eight digits. The same id goes into the metadata and into the
            // result check.
            string orderGroupId = new Random().Next(1000000, 99000000).ToString();

            // modificationDate is the current local time minus one hour, passed through
            // MidevanBpContext.Truncate.
            OrderMetadata metadata = new OrderMetadata
            {
                orderGroupId = orderGroupId,
                editable = true,
                fileName = "przelewy.csv",
                format = "ELIXIR-CSV",
                aggregatedPayment = false,
                modificationDate = MidevanBpContext.Truncate(DateTime.Now.AddHours(-1.0)),
                orderAwaitingFunds = false,
                paymentType = default(OrderMetadataPaymentType),
                sha1 = hash
            };
            // No attachments are sent, because the last argument is an empty array of byte arrays.
            string taskId = this.O_client.paymentSend(this.context, metadata, plik, new byte[0][]);
            // The result is checked once after a fixed 3-second wait and never polled again, so
            // the state the service reports at that moment is final for this method.
            Thread.Sleep(TimeSpan.FromSeconds(3.0));
            OrderGroupTaskResult wynikWysylki = this.O_client.checkPaymentSendResult(this.context, taskId, orderGroupId);

            GetPaymentStatusReportResponse wynik = new GetPaymentStatusReportResponse();
            // Errors are collected only when the result code equals "ws0", ignoring case. Each
            // payment item that has problems contributes the message of its first problem. An
            // empty BLEDY list is returned in every other case.
            if (wynikWysylki.operationResultCode?.ToLower() == "ws0")
            {
                if (wynikWysylki != null && wynikWysylki.paymentResults?.Count() > 0)
                {
                    foreach (PaymentItemResult pozycja in wynikWysylki.paymentResults)
                    {
                        if (pozycja?.problems?.Length > 0)
                            wynik.BLEDY.Add(pozycja.problems[0]?.message);
                    }
                }
            }
            return wynik;
        }
        public GetPFXPaymentStatusResponse DomesticTransferPFX(PaymentMethod3Code paymentMethod, DateTime MadeDate, string InicajtorZlecenia, string InicajtorId, string ZleceniodawcaNazwa, string ZleceniodawcaKraj, string[] ZleceniodawcaAdres, string ZleceniodawcaRachunekIBAN, string ZleceniodawcaRachunekClrSysId, string ZleceniodawcaRachunekMmbid, string InformacjaDodatkowa, string EndToEndId, decimal Amount, string ClearingSystemIdentification, string ClearingSystemMemberIdentification, string KontrahentNazwa, string KontrahentKraj, string[] KontrahentAdres, string KontrahentKraj_OfRes, string KontrahentNrRachunku, string TytulPrzelewu, string Waluta, bool SplitPayment, string VAT, string NIP, string NrFaktury, bool Podpis)
        {
            return null;
        }
        /// <summary>
        /// Builds split-payment text from VAT, IDC, INV and TXT, each behind a slash-delimited tag,
        /// then cuts it into four 35-character pieces joined with "|". With SeparatorVAT ",", the
        /// values VAT "23.00", IDC "1234567890", INV "FV 1 [x]" and TXT "Zapłata" give the
        /// 46-character "/VAT/23,00/IDC/1234567890/INV/FV 1/TXT/Zapłata", which is returned as
        /// "/VAT/23,00/IDC/1234567890/INV/FV 1/|TXT/Zapłata||". A null VAT throws, since Replace is
        /// called on it outside any try.
        /// </summary>
        public string GenerujSplitText(string VAT, string IDC, string INV, string TXT, string SeparatorVAT, bool zgrupowany)
        {
            // INV is cut to 33 characters before the bracketed parts are removed, so a "[" whose
            // "]" falls past the cut is kept.
            INV = WytnijWNawiasach(MySubstring(INV, 0, 33));//[]
            // Only an empty IDC is replaced; a null IDC stays null and adds nothing after "/IDC/".
            if (IDC == "")
                IDC = MySubstring(TXT, 0, 33);

            // When zgrupowany is true, the cleaned INV is discarded and the first 33 characters of
            // TXT are used instead.
            if (zgrupowany)
            {
                INV = MySubstring(TXT, 0, 33);
            }

            // Both "." and "," become SeparatorVAT, so "1,234.50" with "," gives "1,234,50".
            VAT = VAT.Replace(".", SeparatorVAT).Replace(",", SeparatorVAT);

            string splitPayment = "";
            splitPayment += "/VAT/" + VAT;
            splitPayment += "/IDC/" + IDC;
            splitPayment += "/INV/" + INV;
            splitPayment += "/TXT/" + MySubstring(TXT, 0, 33);

            // Content past 140 characters is dropped, and pieces that start past the end come back
            // empty, so the three joining "|" characters are present even for short text.
            splitPayment =
            MySubstring(splitPayment, 0, 35) + "|" +
            MySubstring(splitPayment, 35, 35) + "|" +
            MySubstring(splitPayment, 70, 35) + "|" +
            MySubstring(splitPayment, 105, 35);

            return splitPayment;
        }

        /// <summary>
        /// Removes each span from the first "[" to the first "]" inclusive, repeating while both
        /// are present, and trims after each removal. "A [x] B [y]" becomes "A  B [y]" and then "A
        /// B"; the inner double space stays, and a string with no bracket pair comes back
        /// untrimmed. In "a]b[c]" the "]" comes first, so Remove gets a negative count and the
        /// catch returns the text as it stood; a null input also returns through the catch, as
        /// null.
        /// </summary>
        public static string WytnijWNawiasach(string Szczegol)
        {
            try
            {
                int start = Szczegol.IndexOf("[");
                int end = Szczegol.IndexOf("]");

                if ((start != -1)
                    && (end != -1))
                {
                    do
                    {
                        Szczegol = Szczegol.Remove(start, end + 1 - start);

                        start = Szczegol.IndexOf("[");
                        end = Szczegol.IndexOf("]");
                        Szczegol = Szczegol.Trim();
                    }
                    while ((start != -1) && (end != -1));
                }

                return Szczegol;
            }
            catch
            {
                return Szczegol;
            }
        }

        /// <summary>
        /// Bounded substring that never throws: ("abcdef", 2, 3) gives "cde", ("abcdef", 4, 5)
        /// gives "ef", and a start at or past the end gives "". A null text or a negative start or
        /// length ends in the catch, which also returns "".
        /// </summary>
        public static string MySubstring(string sTekst, int iStart, int iLength)
        {
            try
            {
                if (sTekst.Length > iStart)
                {
                    if (sTekst.Length > iStart + iLength)
                        return sTekst.Substring(iStart, iLength);
                    return sTekst.Substring(iStart);
                }
                return "";
            }
            catch
            {
                return "";
            }
        }

        public GetPaymentStatusReportResponse ZUSTransfer(PaymentMethod3Code paymentMethod, DateTime MadeDate, string InicajtorZlecenia, string InicajtorId, string ZleceniodawcaNazwa, string ZleceniodawcaKraj, string[] ZleceniodawcaAdres, string ZleceniodawcaRachunekIBAN, string ZleceniodawcaRachunekClrSysId, string ZleceniodawcaRachunekMmbid, string InformacjaDodatkowa, string EndToEndId, decimal Amount, string ClearingSystemIdentification, string ClearingSystemMemberIdentification, string KontrahentNazwa, string KontrahentKraj, string[] KontrahentAdres, string KontrahentKraj_OfRes, string KontrahentNrRachunku, string CategoryPurpose, string TaxId, string RegnId, string Tp, string AddtlInf)
        {
            return null;
        }

        public GetPaymentStatusReportResponse USTransfer(PaymentMethod3Code paymentMethod, DateTime MadeDate, string InicajtorZlecenia, string InicajtorId, string ZleceniodawcaNazwa, string ZleceniodawcaKraj, string[] ZleceniodawcaAdres, string ZleceniodawcaRachunekIBAN, string ZleceniodawcaRachunekClrSysId, string ZleceniodawcaRachunekMmbid, string InformacjaDodatkowa, string EndToEndId, decimal Amount, string ClearingSystemIdentification, string ClearingSystemMemberIdentification, string KontrahentNazwa, string KontrahentKraj, string[] KontrahentAdres, string KontrahentKraj_OfRes, string KontrahentNrRachunku, string CategoryPurpose, string TaxId, string RegnId, string FrmsCd, string Tp, string AddtlInf)
        {
            return null;
        }

        private void PrepareBasicDomesticTrasfer(TransferType Type, PaymentMethod3Code paymentMethod, DateTime MadeDate, string InicajtorZlecenia, string InicajtorId, string ZleceniodawcaNazwa, string ZleceniodawcaKraj, string[] ZleceniodawcaAdres, string ZleceniodawcaRachunekIBAN, string ZleceniodawcaRachunekClrSysId, string ZleceniodawcaRachunekMmbid, string InformacjaDodatkowa, string EndToEndId, decimal Amount, string ClearingSystemIdentification, string ClearingSystemMemberIdentification, string KontrahentNazwa, string KontrahentKraj, string[] KontrahentAdres, string KontrahentKraj_OfRes, string KontrahentNrRachunku, string TytulPrzelewu, string Waluta = "PLN")
        {
        }

        /// <summary>
        /// Requests an MT940 statement for one account and one day, polls for it and parses it with
        /// the MT940 class. "PL" is removed everywhere in the IBAN, but unlike GetAccountReport
        /// nothing is trimmed.
        /// </summary>
        public GetStatementResponse GetStatement(string RachunekIBAN, DateTime DataWyciagu)
        {
            try
            {
                RachunekIBAN = RachunekIBAN.Replace("PL", "");
                log.Log("getStatementReport()     " + RachunekIBAN + "     " + DataWyciagu.ToString(), "", "", cnnNB.ConnectionString, "PKOBP");
                // Zapytanie o generowanie wyciągu

                // Wyciągamy parametr raportu
                string taskId = this.O_client.getStatementReport(this.context, DataWyciagu, DataWyciagu, "STATEMENT_REPORT", "MT940", new string[] { RachunekIBAN }, false, false);
                log.Log("getStatementReport() -end", "", "", cnnNB.ConnectionString, "PKOBP");
                log.Log("PLIK WYCIAGU:" + taskId, "", "", cnnNB.ConnectionString, "PKOBP");
                // It starts as null, so the first pass of the loop always polls.
                ReportTaskResult reportTaskResult1 = null;//Struktura przechowująca dane wyciągu
                log.Log("Odpytuje w pętli co 10s - czy jest plik?", "", "", cnnNB.ConnectionString, "PKOBP");
                int a = 0;
                // The loop runs all ten passes and never breaks: once reports arrive or finished
                // is true, the remaining passes only log and do not sleep. At most ten checks are
                // made, each after a ten-second wait, so a missing statement costs about 100
                // seconds.
                while (a < 10)
                {
                    a++;
                    if ((reportTaskResult1 != null) && (reportTaskResult1.reports != null) && (reportTaskResult1.reports.Length != 0))
                    {
                        log.Log("b != NULL OK, MAMY Wyciąg", "", "", cnnNB.ConnectionString, "PKOBP");
                    }
                    else if ((reportTaskResult1 != null) && reportTaskResult1.finished)
                    {
                        log.Log("Finished", "", "", cnnNB.ConnectionString, "PKOBP");
                    }
                    else
                    {
                        // W pętli odpytujemy co 10s, najwyżej 10 razy
                        log.Log("Sprawdzenie nr" + a.ToString(), "", "", cnnNB.ConnectionString, "PKOBP");
                        if (reportTaskResult1?.reports != null)
                            log.Log("Length =" + reportTaskResult1.reports.Length.ToString(), "", "", cnnNB.ConnectionString, "PKOBP");
                        log.Log("Czekam 10s", "", "", cnnNB.ConnectionString, "PKOBP");
                        Thread.Sleep(TimeSpan.FromSeconds(10));
                        log.Log("Mineło 10s", "", "", cnnNB.ConnectionString, "PKOBP");
                        log.Log("Wykonuję checkGetStatementReportResult()", "", "", cnnNB.ConnectionString, "PKOBP");
                        reportTaskResult1 = this.O_client.checkGetStatementReportResult(this.context, taskId);
                        log.Log("Wykonuję checkGetStatementReportResult()", "", "", cnnNB.ConnectionString, "PKOBP");
                        // Lets the Windows Forms message loop run between waits so the UI can
                        // repaint; the thread stays blocked during each Sleep.
                        Application.DoEvents();
                        log.Log("Zakończono Sprawdzenie nr" + a.ToString(), "", "", cnnNB.ConnectionString, "PKOBP");
                    }
                }
                log.Log("s1", "", "", cnnNB.ConnectionString, "PKOBP");

                // Pobieramy plik
                try
                {
                    log.Log("Próba zapisania wyciągu C:\\dane\\service\\dane.txt", "", "", cnnNB.ConnectionString, "PKOBP");
                    // With no result or no reports this line throws and the inner catch logs it;
                    // the check below then returns null.
                    System.IO.File.WriteAllBytes(@"C:\dane\service\dane.txt", reportTaskResult1.reports[0].content);
                    log.Log("Zapisano", "", "", cnnNB.ConnectionString, "PKOBP");
                }
                catch (Exception ex)
                {
                    log.Log("Nie zapisano  do pliku (opcjonalne): " + ex.Message, "", "", cnnNB.ConnectionString, "PKOBP");
                }

                // A null return means there is no statement for that day, or an error that the
                // catch below has shown. GetStatementByPeriod relies on this to skip the day.
                if ((reportTaskResult1 == null) || (reportTaskResult1.reports == null) || (reportTaskResult1.reports.Length == 0))
                {
                    log.Log("Brak Wyciągu", "", "", cnnNB.ConnectionString, "PKOBP");
                    return null; //Jak nie ma wyciągu za ten dzień
                }
                else
                {
                    log.Log("s2", "", "", cnnNB.ConnectionString, "PKOBP");
                    byte[] fileContent = reportTaskResult1.reports[0].content;
                    log.Log("s3", "", "", cnnNB.ConnectionString, "PKOBP");
                    // Zamieniamy plik tekstowy na string
                    string MT940string = "";
                    log.Log("s4", "", "", cnnNB.ConnectionString, "PKOBP");
                    // The content is read line by line as Windows-1250 and rejoined with "\n", so
                    // CRLF endings become LF and any non-empty text ends with "\n".
                    using (MemoryStream ms = new MemoryStream(fileContent))
                    using (StreamReader sr = new StreamReader(ms, System.Text.Encoding.GetEncoding("Windows-1250")))
                    {
                        int b = 0;
                        string line;
                        while ((line = sr.ReadLine()) != null)
                        {
                            MT940string += line + "\n";
                            b++;
                        }
                    }
                    // Zamieniamy string na obiekt
                    MT940 m = new MT940();
                    log.Log("s5", "", "", cnnNB.ConnectionString, "PKOBP");
                    // All exceptions, including parse errors, end in the catch below, which shows
                    // the error and returns null, so the period method goes on with the next day.
                    return m.MT940_To_Object(MT940string, cnnNB);
                }
            }
            catch (Exception err)
            {
                // Any exception, including one from a null O_client, is logged with its stack
                // trace, shown in a message box and turned into a null return.
                log.Log("Błąd w Metodzie GetStatement" + err.Message, "", "", cnnNB.ConnectionString, "PKOBP");
                log.Log("Błąd w Metodzie GetStatement" + err?.StackTrace?.ToString(), "", "", cnnNB.ConnectionString, "PKOBP");
                MessageBox.Show("Błąd w metodzie GetStatement():" + err.Message);
                return null;
            }
        }

        /// <summary>
        /// Calls GetStatement for each date from DataOd to DataDo inclusive, one after another, and
        /// keeps only non-null results, so the list holds one entry per day that produced a
        /// statement. Each day can block for about 100 seconds of polling, and a reversed range
        /// returns an empty list.
        /// </summary>
        public List<GetStatementResponse> GetStatementByPeriod(string RachunekIBAN, DateTime DataOd, DateTime DataDo)
        {
            List<GetStatementResponse> wynik = new List<GetStatementResponse>();
            foreach (DateTime day in EachDay(DataOd, DataDo))
            {
                GetStatementResponse r = GetStatement(RachunekIBAN, day);
                if (r != null)
                {
                    wynik.Add(r);
                }

            }
            return wynik;
        }

        /// <summary>
        /// Returns a fixed one-record payment file of the same kind DomesticTransfer builds,
        /// encoded with the same code page. The verbatim literal includes the line break and
        /// indentation before its closing quote.
        /// </summary>
        private static byte[] GetPrzelewy()
        {
            byte[] bytes = Encoding.GetEncoding(28592).GetBytes(@"110,20180511,1,00000000,0,""45102010260000190203960093"",""00000000000000000000000000"",""Podmiot||Ul. Nazwa ulicy 10|00-000 Miasto"",""Podmiot||Ul. Nazwa ulicy 10|00-000 Miasto"",0,00000000,""Tytuł przelewu|Druga linia|Trzecia linia"","""","""",""51"",""Ref:ABC00001""
            ");
            //Tu zdefiniowany jest przelew pośrodku definiujemy:
            // id rachunku zleceniodawcy
            // id rachunku nadawcy
            // właścicieli rachunków 
            // oraz opis przelewu
            return bytes;
        }

        /// <summary>
        /// Yields each date from from.Date through thru.Date at midnight, so times are dropped:
        /// 10:30 on one day to 08:00 two days later yields three dates. Nothing is yielded when
        /// from is after thru, and dates are produced lazily as the caller enumerates.
        /// </summary>
        public IEnumerable<DateTime> EachDay(DateTime from, DateTime thru)
        {
            for (var day = from.Date; day.Date <= thru.Date; day = day.AddDays(1))
                yield return day;
        }

        /// <summary>
        /// Shows a modal 210 by 90 PIN form with a masked text box and OK and Cancel buttons, then
        /// copies the box's text back through input whichever button closed it. The DialogResult is
        /// returned for callers that need it.
        /// </summary>
        private static DialogResult ShowInputDialog(ref string input)
        {
            System.Drawing.Size size = new System.Drawing.Size(210, 90);
            System.Drawing.Point point = new System.Drawing.Point(Screen.PrimaryScreen.Bounds.Width * 3, Screen.PrimaryScreen.Bounds.Height * 3);
            Form inputBox = new Form();

            inputBox.FormBorderStyle = FormBorderStyle.FixedDialog;
            inputBox.ClientSize = size;
            inputBox.Location = point;
            inputBox.Text = "Podaj PIN:";

            TextBox textBox = new TextBox();
            textBox.Size = new System.Drawing.Size(size.Width - 20, 23);
            textBox.Location = new System.Drawing.Point(10, 10);
            textBox.Text = input;
            // UseSystemPasswordChar takes precedence over PasswordChar, so the system mask
            // character is shown.
            textBox.PasswordChar = '*';
            textBox.UseSystemPasswordChar = true;
            inputBox.Controls.Add(textBox);

            Button okButton = new Button();
            okButton.DialogResult = DialogResult.OK;
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(90, 23);
            okButton.Text = "&OK";
            // With a client area 210 wide, OK sits at x 10 and Cancel at x 100, each 90 wide, so
            // the two buttons touch and leave 20 pixels on the right.
            okButton.Location = new System.Drawing.Point(size.Width - 200, 39);
            inputBox.Controls.Add(okButton);

            Button cancelButton = new Button();
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(90, 23);
            cancelButton.Text = "&Cancel";
            cancelButton.Location = new System.Drawing.Point(size.Width - 110, 39);
            inputBox.Controls.Add(cancelButton);

            // Enter triggers OK and Escape triggers Cancel, and the DialogResult of each button
            // closes the modal form.
            inputBox.AcceptButton = okButton;
            inputBox.CancelButton = cancelButton;

            DialogResult result = inputBox.ShowDialog();
            input = textBox.Text;
            return result;
        }

        public void Rozlacz()
        {

        }
    }
}
