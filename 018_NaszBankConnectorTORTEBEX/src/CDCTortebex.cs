/*
 * Wraps a generated SOAP client for a bank's cash-management web service behind CDCInterface,
 * covering balances, account reports, statements, payment status and credit transfers. The
 * constructor builds the one client every method uses, over HTTPS with a client certificate loaded
 * from a file, and also changes process-wide TLS settings. Each public operation builds a nested
 * request document, calls the client, and copies selected fields of the reply into LanteDex data
 * structures; most turn a FaultException into a plain Exception with text from
 * ParseFaultException. All four transfer methods start from the document
 * PrepareBasicDomesticTrasfer builds, patch parts of it, and read the reply through
 * ParsePaymentStatusReportResponse. GetStatementByPeriod issues one GetStatement call per day
 * produced by EachDay.
 */
using LanteDex;
using LanteDex.DataStructures;
using MelvaLix.CALREBEXBankConnector;
using CALREBEXBankConnector = MelvaLix.CALREBEXBankConnector;
using GetAccountBalanceResponse = LanteDex.DataStructures.GetAccountBalanceResponse;
using GetAccountReportResponse = LanteDex.DataStructures.GetAccountReportResponse;
using GetPaymentStatusReportResponse = LanteDex.DataStructures.GetPaymentStatusReportResponse;
using GetStatementResponse = LanteDex.DataStructures.GetStatementResponse;
using PartyIdentification323 = MelvaLix.CALREBEXBankConnector.PartyIdentification325;
using KH_SWIFT23 = MelvaLix.CALREBEXBankConnector.ClearingSystemMemberIdentification23;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using ItemChoiceType = LanteDex.DataStructures.ItemChoiceType;
using PaymentMethod3Code = LanteDex.DataStructures.PaymentMethod3Code;
using Priority2Code1 = LanteDex.DataStructures.Priority2Code1;
using ChargeBearerType1Code2 = LanteDex.DataStructures.ChargeBearerType1Code2;
using TransactionIndividualStatus3Code = LanteDex.DataStructures.TransactionIndividualStatus3Code;

namespace NaszBankConnectorTORTEBEX
{
    /// <summary>
    /// Implements CDCInterface on top of a single service client. The instance keeps no state
    /// besides that client, so its methods can be called in any order once the constructor has
    /// finished.
    /// </summary>
    public class CDCTortebex : CDCInterface
    {
        /// <summary>
        /// Set once in the constructor and used by every service call below; it is never replaced.
        /// </summary>
        cdcws00101PortClient CALREBEXClient = null;

        /// <summary>
        /// Throws straight from the constructor when the certificate file cannot be read or the
        /// password does not open it, before any client exists.
        /// </summary>
        public CDCTortebex(string endpointAddress, string certPassword, string certFile, string sSciezka, string sBank)
        {
            BasicHttpBinding httpBinding = new BasicHttpBinding();
            httpBinding.Name = "cdc.001.01SOAP";
            httpBinding.Security = new BasicHttpSecurity();
            // Transport security means the messages travel over HTTPS, so endpointAddress is
            // expected to be an https address for this binding.
            httpBinding.Security.Mode = BasicHttpSecurityMode.Transport;
            // The certificate loaded below is presented by the client during the TLS handshake;
            // there is no message-level signing.
            httpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
            httpBinding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.None;

            // 268435456 bytes is 256 MB. With WCF's default buffered transfer mode, MaxBufferSize
            // has to equal MaxReceivedMessageSize, which is why both get the same value.
            httpBinding.MaxBufferPoolSize = 268435456;
            httpBinding.MaxBufferSize = 268435456;
            httpBinding.MaxReceivedMessageSize = 268435456;
            // Reader quotas cap the parsed reply at 64 levels of nested elements and 500000 items
            // per array, independent of the byte limits above.
            httpBinding.ReaderQuotas.MaxDepth = 64;
            httpBinding.ReaderQuotas.MaxArrayLength = 500000;
            httpBinding.ReaderQuotas.MaxBytesPerRead = 268435456;

            // get cert
            byte[] certBytes = File.ReadAllBytes(certFile);
            // The whole file is read into memory and opened with the password, so it must be a
            // container that holds the private key, for example a PFX file.
            var certKey = new X509Certificate2(certBytes, certPassword);

            var endpoint = new EndpointAddress(endpointAddress);

            // The client is built from the binding and address made in code, so no endpoint
            // configuration from a config file is needed.
            CALREBEXClient = new cdcws00101PortClient(httpBinding, endpoint);

            #region Set Client Certificate
            // The certificate has to be assigned before the first call; WCF fixes client
            // credentials once the channel factory is opened.
            CALREBEXClient.ClientCredentials.ClientCertificate.Certificate = certKey;
            #endregion

            // ServicePointManager is static, so these two lines affect every HTTP connection in
            // the process. Assigning Tls12 alone leaves TLS 1.2 as the only enabled protocol, and
            // Expect100Continue makes POST requests wait for a 100-continue reply before sending
            // the body.
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        }


        // tu zwracać błąd jako tekst
        string ParseFaultException(FaultException ex)
        {
            // The fault detail is deserialized as Document2; GetDetail throws when the detail
            // holds another element. The loop below also needs ErrRpt and ErrDesc to be present.
            MessageFault messageFault = ex.CreateMessageFault();
            Document2 Document = messageFault.GetDetail<CALREBEXBankConnector.Document2>();

            StringBuilder sb = new StringBuilder();

            // Each validation result adds one header line ending in the rule description, then its
            // element details, then a blank line. For example, one detail with path "/a/b", name
            // "B" and value "1" adds "[/a/b] B - 1" under the header.
            foreach (ValidationResult3 e in Document.ErrRpt.ErrDesc)
            {
                sb.Append("[");
                sb.Append(e.Elmt);
                sb.Append("] ");
                sb.Append(e.RuleDesc);
                sb.Append("\r\n");

                // Details of one result are appended back to back, with no separator between them.
                foreach (ElementIdentification3 walidationResult3Detail in e.Elmt)
                {
                    sb.Append("[");
                    sb.Append(walidationResult3Detail.ElmtPth);
                    sb.Append("] ");
                    sb.Append(walidationResult3Detail.ElmtNm);
                    sb.Append(" - ");
                    sb.Append(walidationResult3Detail.ElmtVal);
                }
                sb.Append("\r\n\r\n");
            }
            return sb.ToString();
        }

        #region Metody interfejsu

        /// <summary>
        /// Asks for one account's available and booked balances and returns them with the account's
        /// currency and number. Only the first account report in the reply is read.
        /// </summary>
        public GetAccountBalanceResponse GetAccountBalance(ItemChoiceType ItemChoiceType, string AccountNo)
        {

            GetAccountBalanceRequestType request = new GetAccountBalanceRequestType();

            request.Document = new Document();
            request.Document.GetAcct = new GetAccountV04();

            request.Document.GetAcct.MsgId = new MessageIdentification();
            request.Document.GetAcct.MsgId.Id = "Zapytaniessss";

            request.Document.GetAcct.AcctQryDef = new AccountQueryDefinition4();

            request.Document.GetAcct.AcctQryDef.AcctCrit = new AccountCriteriaDefinition4Choice();

            AccountCriteria4 accTemp = new AccountCriteria4();
            request.Document.GetAcct.AcctQryDef.AcctCrit.Item = accTemp;


            accTemp.SchCrit = new CashAccountSearchCriteria4[2];


            accTemp.SchCrit[0] = new CashAccountSearchCriteria4();
            accTemp.SchCrit[0].AcctId = new AccountIdentificationSearchCriteriaChoice[1];
            accTemp.SchCrit[0].AcctId[0] = new AccountIdentificationSearchCriteriaChoice();
            accTemp.SchCrit[0].AcctId[0].ItemElementName = ItemChoiceType1.EQ;
            AccountIdentification1Choice ac = new AccountIdentification1Choice();
            accTemp.SchCrit[0].AcctId[0].Item = ac;
            // The LanteDex enum value is mapped to the generated enum by its name, so IBAN becomes
            // IBAN. Enum.Parse throws ArgumentException if the generated enum has no member with
            // that name.
            ac.ItemElementName = (CALREBEXBankConnector.ItemChoiceType)Enum.Parse(typeof(CALREBEXBankConnector.ItemChoiceType), ItemChoiceType.ToString());
            ac.Item = AccountNo;

            accTemp.SchCrit[0].Bal = new BalanceDetails4[1];
            accTemp.SchCrit[0].Bal[0] = new BalanceDetails4();
            // The balance query asks for two balance types, with MULT as the counterparty code.
            accTemp.SchCrit[0].Bal[0].CtrPtyTp = BalanceCounterparty1Code.MULT;
            accTemp.SchCrit[0].Bal[0].BalTp = new BalanceType3Choice[2];
            accTemp.SchCrit[0].Bal[0].BalTp[0] = new BalanceType3Choice();
            accTemp.SchCrit[0].Bal[0].BalTp[1] = new BalanceType3Choice();
            BalanceType10Code bt = BalanceType10Code.OPNG;
            bt = BalanceType10Code.AVLB;
            // The first requested type is AVLB (available) and the second is BOOK (booked); these
            // are the values stored in bt and bt2 when they are assigned.
            accTemp.SchCrit[0].Bal[0].BalTp[0].Item = bt;
            BalanceType10Code bt2 = BalanceType10Code.OPNG;
            bt2 = BalanceType10Code.BOOK;
            accTemp.SchCrit[0].Bal[0].BalTp[1].Item = bt2;

            GetAccountBalanceResponse result;
            GetAccountBalanceResponseType response;
            // Unlike the other operations, this one rethrows only the fault's Message, without the
            // validation details from ParseFaultException.
            try
            {
                response = CALREBEXClient.GetAccountBalance(request);
            }
            catch (FaultException exc)
            {
                throw new Exception(exc.Message);
            }

            result = new GetAccountBalanceResponse();

            // Both casts assume the reply chose the account-list form and a cash-account detail.
            // Any other choice throws InvalidCastException, which is not caught here.
            Accounts4 pom = (Accounts4)response.Document.RtrAcct.Item;
            CashAccountDetails4 pom2 = (CashAccountDetails4)pom.AcctRpt[0].Item;
            // Every AVLB balance goes to Avlb and every other type goes to Book, and a later entry
            // of the same kind overwrites an earlier one. For example, [BOOK 100, AVLB 80] gives
            // Book 100 and Avlb 80.
            foreach (CashBalanceDetails6 p in pom2.MulBal)
            {

                if ((BalanceType10Code)p.Tp.Item == BalanceType10Code.AVLB) //ustawienia bledne w iterfejsie  typ nie powienien byc kodowany
                    result.Avlb = p.Amt;
                else
                    result.Book = p.Amt;
            }

            result.Currency = pom2.Ccy;

            // The account id is read back by casting the choice item to string.
            result.AccountNo = (string)pom.AcctRpt[0].AcctId.Item;


            return result;

        }

        public CancelTransactionResponse CancelTransaction(long PrtryRef)
        {
            throw new NotImplementedException("ING nie obsługuje operacji anulowania przelewu");
        }

        /// <summary>
        /// Returns the report's opening and closing balances and one position per entry in the date
        /// range for one IBAN.
        /// </summary>
        public GetAccountReportResponse GetAccountReport(string RachunekIBAN, DateTime startDate, DateTime endDate)
        {
            GetAccountReportRequestType GetAccountReportRequestType = new GetAccountReportRequestType();
            GetAccountReportRequestType.Document = new Document3();
            GetAccountReportRequestType.Document.GetAcctRpt = new GetAccountReport();
            GetAccountReportRequestType.Document.GetAcctRpt.MsgId = new MessageIdentyfication();
            // The 36-character GUID text is cut to its first 20 characters (8 hex, hyphen, 4 hex,
            // hyphen, 4 hex, hyphen, 1 hex), giving a new message id on every call.
            GetAccountReportRequestType.Document.GetAcctRpt.MsgId.Id = Guid.NewGuid().ToString().Substring(0, 20);
            GetAccountReportRequestType.Document.GetAcctRpt.AcctRptQryDef = new AccountReportQueryDefinition();
            GetAccountReportRequestType.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit = new AccountReportCriteria();
            GetAccountReportRequestType.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit = new NewCriteria();
            GetAccountReportRequestType.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit = new SearchCriteria();
            GetAccountReportRequestType.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.AcctId = new AccountIdentification();
            GetAccountReportRequestType.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.AcctId.EQ = new AccountIdentification3Choice();
            // The account is matched by an exact IBAN criterion.
            GetAccountReportRequestType.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.AcctId.EQ.ItemElementName = ItemChoiceType8.IBAN;
            GetAccountReportRequestType.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.AcctId.EQ.Item = RachunekIBAN;

            // startDate and endDate are sent unchanged; nothing here checks that the start comes
            // before the end.
            AccountReportValueSearch arvs = new AccountReportValueSearch();
            arvs.DtSch = new DatePeriodDetails2();
            arvs.DtSch.FrDt = startDate;
            arvs.DtSch.ToDt = endDate;

            GetAccountReportRequestType.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.Item = arvs;

            // Only FaultException is converted. Missing elements or failed casts while the reply
            // is mapped escape as their own exception types.
            try
            {
                GetAccountReportResponseType gart = CALREBEXClient.GetAccountReport(GetAccountReportRequestType);
                GetAccountReportResponse response = new GetAccountReportResponse();
                // Bal[0] is taken as the opening balance and Bal[1] as the closing balance. The
                // opening balance is read only when the Bal array is present, and the closing
                // balance only when it has a second entry.
                if (gart.Document.BkToCstmrAcctRpt.Rpt[0].Bal != null)
                    response.StartBalanceDate = gart.Document.BkToCstmrAcctRpt.Rpt[0].Bal[0].Dt.Item;
                if (gart.Document.BkToCstmrAcctRpt.Rpt[0].Bal != null)
                {
                    response.StartBalanceAmount = gart.Document.BkToCstmrAcctRpt.Rpt[0].Bal[0].Amt.Value;
                }
                else
                {
                    // Without balances the opening amount becomes zero, while the opening date and
                    // currency keep their defaults.
                    response.StartBalanceAmount = decimal.Zero;
                }
                if (gart.Document.BkToCstmrAcctRpt.Rpt[0].Bal != null)
                {
                    response.StartBalanceCurrency = gart.Document.BkToCstmrAcctRpt.Rpt[0].Bal[0].Amt.Ccy;
                }

                // Count() is the LINQ extension over the array. The closing date, amount and
                // currency are set only when there are at least two balances.
                if (gart.Document.BkToCstmrAcctRpt.Rpt[0].Bal != null && gart.Document.BkToCstmrAcctRpt.Rpt[0].Bal.Count() > 1)
                {
                    response.EndBalanceDate = gart.Document.BkToCstmrAcctRpt.Rpt[0].Bal[1].Dt.Item;
                }

                if (gart.Document.BkToCstmrAcctRpt.Rpt[0].Bal != null && gart.Document.BkToCstmrAcctRpt.Rpt[0].Bal.Count() > 1)
                {
                    response.EndBalanceAmount = gart.Document.BkToCstmrAcctRpt.Rpt[0].Bal[1].Amt.Value;
                }

                if (gart.Document.BkToCstmrAcctRpt.Rpt[0].Bal != null && gart.Document.BkToCstmrAcctRpt.Rpt[0].Bal.Count() > 1)
                {
                    response.EndBalanceCurrency = gart.Document.BkToCstmrAcctRpt.Rpt[0].Bal[1].Amt.Ccy;
                }
  

                // Balances come only from the first report, but entries are collected from every
                // report. A report without entries adds nothing.
                foreach (AccountReport11 ar11 in gart.Document.BkToCstmrAcctRpt.Rpt)
                {


                    if (ar11.Ntry == null)
                        continue;

                    // Each entry becomes one position, and only its first entry-details and first
                    // transaction-details element is read. Further transactions inside a batched
                    // entry are not reported.
                    foreach (ReportEntry2 re2 in ar11.Ntry)
                    {
                        // Tworznie nowej pozycji
                        getAccountReportResponsePos grp = new getAccountReportResponsePos();

                        grp.Currency = re2.Amt.Ccy;
                        grp.Amount = re2.Amt.Value;
                        // The status is stored as the name of the generated enum value.
                        grp.Status = re2.Sts.ToString();

                        grp.BookingDate = re2.BookgDt.Item;
                        grp.OperationDate = re2.ValDt.Item;


                        grp.BankOperationCode = re2.BkTxCd.Domn.Cd;

                        // The instruction id is reported as the bank reference, the end-to-end id
                        // as the client reference, and the transaction id as TaxId.
                        grp.BankReferenceNumber = re2.NtryDtls[0].TxDtls[0].Refs.InstrId;
                        grp.ClientReferenceNumber = re2.NtryDtls[0].TxDtls[0].Refs.EndToEndId;

                        grp.TaxId = re2.NtryDtls[0].TxDtls[0].Refs.TxId;


                        grp.TransferTitle = re2.NtryDtls[0].TxDtls[0].RmtInf.Ustrd;

                        // The direction depends only on whether a creditor is present. With a
                        // creditor the entry is "Out" and the counterparty is that creditor;
                        // otherwise it is "In" and the counterparty is the debtor, which then has
                        // to be present.
                        if (re2.NtryDtls[0].TxDtls[0].RltdPties.Cdtr != null)
                        {
                            grp.Type = "Out";

                            grp.ContractorName = re2.NtryDtls[0].TxDtls[0].RltdPties.Cdtr.Nm;
                            // An empty string is used when no ultimate creditor is given.
                            grp.ContractorNameFinal = re2.NtryDtls[0].TxDtls[0].RltdPties.UltmtCdtr != null ? re2.NtryDtls[0].TxDtls[0].RltdPties.UltmtCdtr.Nm : "";

                            if (re2.NtryDtls[0].TxDtls[0].RltdPties.CdtrAcct != null)
                            {
                                // In the outgoing branch the creditor account is always cast to
                                // the generic-identifier form; an IBAN choice arriving as a string
                                // makes this cast throw.
                                grp.ContractorAccount = ((GenericAccountIdentification1)re2.NtryDtls[0].TxDtls[0].RltdPties.CdtrAcct.Id.Item).Id;
                            }
                            if (re2.NtryDtls[0].TxDtls[0].RltdPties.Cdtr.PstlAdr != null)
                            {
                                grp.ContractorAddress = re2.NtryDtls[0].TxDtls[0].RltdPties.Cdtr.PstlAdr.AdrLine;
                                grp.ContractorCountry = re2.NtryDtls[0].TxDtls[0].RltdPties.Cdtr.PstlAdr.Ctry;
                            }
                        }
                        else
                        {
                            grp.Type = "In";

                            grp.ContractorName = re2.NtryDtls[0].TxDtls[0].RltdPties.Dbtr.Nm;
                            grp.ContractorNameFinal = re2.NtryDtls[0].TxDtls[0].RltdPties.UltmtDbtr != null ? re2.NtryDtls[0].TxDtls[0].RltdPties.UltmtDbtr.Nm : "";

                            if (re2.NtryDtls[0].TxDtls[0].RltdPties.DbtrAcct != null)
                            {
                                // In the incoming branch the debtor account may be either form: a
                                // string item (the IBAN choice) is used as is, anything else is
                                // read as a generic identifier.
                                grp.ContractorAccount = re2.NtryDtls[0].TxDtls[0].RltdPties.DbtrAcct.Id.Item is string ? re2.NtryDtls[0].TxDtls[0].RltdPties.DbtrAcct.Id.Item.ToString() : ((GenericAccountIdentification1)re2.NtryDtls[0].TxDtls[0].RltdPties.DbtrAcct.Id.Item).Id;
                            }
                            if (re2.NtryDtls[0].TxDtls[0].RltdPties.Dbtr.PstlAdr != null)
                            {
                                grp.ContractorAddress = re2.NtryDtls[0].TxDtls[0].RltdPties.Dbtr.PstlAdr.AdrLine;
                                grp.ContractorCountry = re2.NtryDtls[0].TxDtls[0].RltdPties.Dbtr.PstlAdr.Ctry;
                            }
                        }

                        // Wstawianie pozycji do słownika
                        response.ReportPositions.Add(grp);
                    }
                }

                return response;
            }
            catch (FaultException e)
            {
                // The exception message carries the formatted validation errors from the fault
                // detail.
                throw new Exception(ParseFaultException(e));

            }
        }

        /// <summary>
        /// Queries the status of a previously sent message and maps the first transaction of the
        /// reply, as ParsePaymentStatusReportResponse does for transfer replies.
        /// </summary>
        public GetPaymentStatusReportResponse GetPaymentStatusReport(string OrgMessageId)
        {
            GetPaymentStatusReportRequestType fmlRequest = new GetPaymentStatusReportRequestType();
            fmlRequest.Document = new Document12();

            fmlRequest.Document.GetPayStsRpt = new GetPaymentStatusReport();
            fmlRequest.Document.GetPayStsRpt.OrgnlGrpInfAndSts = new OriginalGrpInfoAndStatus();

            // OrgMessageId identifies the earlier message whose status is requested.
            fmlRequest.Document.GetPayStsRpt.OrgnlGrpInfAndSts.OrgnlMsgId = OrgMessageId;

            //Generated field's
            fmlRequest.Document.GetPayStsRpt.GrpHdr = new GrpHeader();
            fmlRequest.Document.GetPayStsRpt.GrpHdr.MsgId = new MessageId();
            // Here the full 36-character GUID is used as the message id, unlike the 20-character
            // ids in the other requests.
            fmlRequest.Document.GetPayStsRpt.GrpHdr.MsgId.Id = Guid.NewGuid().ToString();
            // The creation time is local time taken from the machine clock.
            fmlRequest.Document.GetPayStsRpt.GrpHdr.CreDtTm = System.DateTime.Now;

            try
            {
                GetPaymentStatusReportResponseType gpsrr = CALREBEXClient.GetPaymentStatusReport(fmlRequest);

                GetPaymentStatusReportResponse odp = new GetPaymentStatusReportResponse();

                int iloscOper = Convert.ToInt32(gpsrr.Document.CstmrPmtStsRpt.OrgnlGrpInfAndSts.OrgnlNbOfTxs);
                // Only the first payment-information block and its first transaction are read; an
                // empty array throws IndexOutOfRangeException.
                odp.OrgMessageId = gpsrr.Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].OrgnlPmtInfId;
                odp.PrtryRef = gpsrr.Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].OrgnlInstrId;
                odp.ClientRef = gpsrr.Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].OrgnlEndToEndId;
                // The generated status is turned into the LanteDex enum by name; a name missing
                // from the target enum throws ArgumentException.
                odp.Status = (TransactionIndividualStatus3Code)Enum.Parse(typeof(TransactionIndividualStatus3Code), gpsrr.Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].TxSts.ToString());
                // The description is taken from the first status reason's additional info, or
                // left null when none is present.
                odp.Description = gpsrr.Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].StsRsnInf?[0]?.AddtlInf?[0];

                return odp;
            }
            catch (FaultException e)
            {
                throw new Exception(ParseFaultException(e));

            }
        }

        /// <summary>
        /// Sends a foreign transfer. The basic domestic document is built first and then changed to
        /// identify banks by BIC instead of clearing-system membership.
        /// </summary>
        public GetPaymentStatusReportResponse ForeignTransfer(PaymentMethod3Code paymentMethod, DateTime MadeDate, string InicajtorZlecenia, string InicajtorId, string ZleceniodawcaNazwa, string ZleceniodawcaKraj, string[] ZleceniodawcaAdres, string ZleceniodawcaRachunekIBAN, string ZleceniodawcaRachunekBIC, string InformacjaDodatkowa, string EndToEndId, decimal Amount, string KontrahentNazwa, string KontrahentKraj, string[] KontrahentAdres, string KontrahentKraj_OfRes, string KontrahentNrRachunku, string TytulPrzelewu, Priority2Code1 Priority, ChargeBearerType1Code2 RozliczenieOplat, string BankKontrahentNazwa, string BankKontrahentKraj, string[] BankKontrahentAdres, string KodTypuPlatnosci, string Waluta, string OsobaDoKontaktu, string OsobaDoKontaktuEmail, string InformacjeDlaBankuZleceniodawcy, string KH_SWIFT)
        {
            // The helper gets empty clearing and SWIFT values and SplitPayment false, so its
            // domestic agent data and remittance block are built with blanks before being patched
            // below. The address checks in the helper still apply.
            TransferRequestType basic = PrepareBasicDomesticTrasfer(TransferType.Basic, paymentMethod, MadeDate, InicajtorZlecenia, InicajtorId, ZleceniodawcaNazwa, ZleceniodawcaKraj, ZleceniodawcaAdres, ZleceniodawcaRachunekIBAN, "", "", InformacjaDodatkowa, EndToEndId, Amount, "", "", KontrahentNazwa, KontrahentKraj, KontrahentAdres, KontrahentKraj_OfRes, KontrahentNrRachunku, TytulPrzelewu, Waluta, false, ""
                , "", "");

            // The new wrapper shares the same Document object, so the changes below also affect
            // the document inside basic.
            TransferRequestType request = new TransferRequestType();
            request.Document = basic.Document;
            // The debtor account is replaced by the plain IBAN form of the choice, instead of the
            // generic identifier the helper set.
            request.Document.CstmrCdtTrfInitn.PmtInf[0].DbtrAcct = new CashAccount163();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].DbtrAcct.Id = new AccountIdentification4Choice3();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].DbtrAcct.Id.Item = ZleceniodawcaRachunekIBAN;
            // A new FinInstnId replaces the helper's clearing-member identification of the
            // debtor's bank, leaving only the BIC.
            request.Document.CstmrCdtTrfInitn.PmtInf[0].DbtrAgt.FinInstnId = new FinancialInstitutionIdentification73();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].DbtrAgt.FinInstnId.BIC = ZleceniodawcaRachunekBIC;

            // The creditor's bank is identified by BIC, name and postal address; the helper's
            // clearing-member data is dropped.
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].CdtrAgt.FinInstnId = new FinancialInstitutionIdentification73();
            // The creditor agent's BIC is set to the beneficiary bank's code (KH_SWIFT).
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].CdtrAgt.FinInstnId.BIC = KH_SWIFT;
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].CdtrAgt.FinInstnId.Nm = BankKontrahentNazwa;
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].CdtrAgt.FinInstnId.PstlAdr = new PostalAddress63();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].CdtrAgt.FinInstnId.PstlAdr.Ctry = BankKontrahentKraj;
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].CdtrAgt.FinInstnId.PstlAdr.AdrLine = BankKontrahentAdres;

            // A new PmtTpInf replaces whatever the helper set. Following the XmlSerializer
            // convention, the *Specified flags must be true or the value-type InstrPrty and ChrgBr
            // elements are left out of the XML.
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf = new PaymentTypeInformation19();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.InstrPrtySpecified = true;
            // Priority and charge bearer are mapped between the LanteDex and generated enums by
            // name; Enum.Parse throws ArgumentException for a name the target lacks.
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.InstrPrty = (CALREBEXBankConnector.Priority2Code1)Enum.Parse(typeof(CALREBEXBankConnector.Priority2Code1), Priority.ToString());
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].ChrgBr = (CALREBEXBankConnector.ChargeBearerType1Code2)Enum.Parse(typeof(CALREBEXBankConnector.ChargeBearerType1Code2), RozliczenieOplat.ToString());
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].ChrgBrSpecified = true;

            // KodTypuPlatnosci is sent as the service-level code.
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.SvcLvl = new ServiceLevel8Choice1();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.SvcLvl.ItemElementName = ItemChoiceType50.Cd;
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.SvcLvl.Item = KodTypuPlatnosci;

            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].InstrForDbtrAgt = InformacjaDodatkowa;

            try
            {
                // The foreign operation of the service is used, and its reply is mapped like every
                // other transfer reply.
                GetPaymentStatusReportResponseType gpsrr = CALREBEXClient.ForeignTransfer(request);
                return this.ParsePaymentStatusReportResponse(gpsrr.Document);
            }
            catch (FaultException e)
            {
                throw new Exception(ParseFaultException(e));
            }
        }

        /// <summary>
        /// Sends a domestic transfer built entirely by the helper, including the split-payment
        /// variant when SplitPayment is true.
        /// </summary>
        public GetPaymentStatusReportResponse DomesticTransfer(PaymentMethod3Code paymentMethod, DateTime MadeDate, string InicajtorZlecenia, string InicajtorId, string ZleceniodawcaNazwa, string ZleceniodawcaKraj, string[] ZleceniodawcaAdres, string ZleceniodawcaRachunekIBAN, string ZleceniodawcaRachunekClrSysId, string ZleceniodawcaSWIFT, string InformacjaDodatkowa, string EndToEndId, decimal Amount, string ClearingSystemIdentification, string KH_SWIFT, string KontrahentNazwa, string KontrahentKraj, string[] KontrahentAdres, string KontrahentKraj_OfRes, string KontrahentNrRachunku, string TytulPrzelewu, string Waluta, bool SplitPayment, string VAT, string NIP, string NrFaktury, bool Podpis)
        {
            // The helper throws a plain Exception for invalid address arrays before any request is
            // sent.
            TransferRequestType request = PrepareBasicDomesticTrasfer(TransferType.Basic, paymentMethod, MadeDate, InicajtorZlecenia, InicajtorId, ZleceniodawcaNazwa, ZleceniodawcaKraj, ZleceniodawcaAdres, ZleceniodawcaRachunekIBAN, ZleceniodawcaRachunekClrSysId, ZleceniodawcaSWIFT, InformacjaDodatkowa, EndToEndId, Amount, ClearingSystemIdentification, KH_SWIFT, KontrahentNazwa, KontrahentKraj, KontrahentAdres, KontrahentKraj_OfRes, KontrahentNrRachunku, TytulPrzelewu, Waluta, SplitPayment, VAT, NIP, NrFaktury);

            try
            {
                // A status-report document comes back from the transfer call and is mapped to the
                // first transaction's status.
                GetPaymentStatusReportResponseType gpsrr = CALREBEXClient.DomesticTransfer(request);
                return this.ParsePaymentStatusReportResponse(gpsrr.Document);
            }
            catch (FaultException e)
            {
                throw new Exception(ParseFaultException(e));
            }
        }

        /// <summary>
        /// Sends a social-insurance payment: a ZUS-type base document plus a category purpose and a
        /// tax block.
        /// </summary>
        public GetPaymentStatusReportResponse ZUSTransfer(PaymentMethod3Code paymentMethod, DateTime MadeDate, string InicajtorZlecenia, string InicajtorId, string ZleceniodawcaNazwa, string ZleceniodawcaKraj, string[] ZleceniodawcaAdres, string ZleceniodawcaRachunekIBAN, string ZleceniodawcaRachunekClrSysId, string ZleceniodawcaSWIFT, string InformacjaDodatkowa, string EndToEndId, decimal Amount, string ClearingSystemIdentification, string KH_SWIFT, string KontrahentNazwa, string KontrahentKraj, string[] KontrahentAdres, string KontrahentKraj_OfRes, string KontrahentNrRachunku, string CategoryPurpose, string TaxId, string RegnId, string Tp, string AddtlInf, string Waluta, bool SplitPayment)
        {
            // TransferType.ZUS makes the helper leave out the creditor's address, country of
            // residence and the whole remittance block; title, VAT, NIP and invoice are passed
            // empty.
            TransferRequestType request = PrepareBasicDomesticTrasfer(TransferType.ZUS, paymentMethod, MadeDate, InicajtorZlecenia, InicajtorId, ZleceniodawcaNazwa, ZleceniodawcaKraj, ZleceniodawcaAdres, ZleceniodawcaRachunekIBAN, ZleceniodawcaRachunekClrSysId, ZleceniodawcaSWIFT, InformacjaDodatkowa, EndToEndId, Amount, ClearingSystemIdentification, KH_SWIFT, KontrahentNazwa, KontrahentKraj, KontrahentAdres, KontrahentKraj_OfRes, KontrahentNrRachunku, "", Waluta, SplitPayment
                , "", "", "");

            // A new PmtTpInf replaces the one the helper sets for SplitPayment, so the category
            // purpose sent is always CategoryPurpose.
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf = new PaymentTypeInformation19();

            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.CtgyPurp = new CategoryPurpose1Choice1();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.CtgyPurp.ItemElementName = ItemChoiceType52.Cd;
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.CtgyPurp.Item = CategoryPurpose;

            // The tax block names the payer by tax id and registration id and carries one tax
            // record with type Tp and AddtlInf.
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax = new TaxInformation32();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Dbtr = new TaxParty22();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Dbtr.TaxId = TaxId;
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Dbtr.RegnId = RegnId;

            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd = new TaxRecord12[1];
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd[0] = new TaxRecord12();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd[0].Tp = Tp;
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd[0].AddtlInf = AddtlInf;

            try
            {
                // This payment goes through the same DomesticTransfer operation as an ordinary
                // domestic transfer.
                GetPaymentStatusReportResponseType gpsrr = CALREBEXClient.DomesticTransfer(request);
                return this.ParsePaymentStatusReportResponse(gpsrr.Document);
            }
            catch (FaultException e)
            {
                throw new Exception(ParseFaultException(e));
            }
        }

        /// <summary>
        /// Sends a tax payment shaped like the ZUS one, with a form code added to the tax record.
        /// The SplitPayment argument is not passed on; false is used.
        /// </summary>
        public GetPaymentStatusReportResponse USTransfer(PaymentMethod3Code paymentMethod, DateTime MadeDate, string InicajtorZlecenia, string InicajtorId, string ZleceniodawcaNazwa, string ZleceniodawcaKraj, string[] ZleceniodawcaAdres, string ZleceniodawcaRachunekIBAN, string ZleceniodawcaRachunekClrSysId, string ZleceniodawcaSWIFT, string InformacjaDodatkowa, string EndToEndId, decimal Amount, string ClearingSystemIdentification, string KH_SWIFT, string KontrahentNazwa, string KontrahentKraj, string[] KontrahentAdres, string KontrahentKraj_OfRes, string KontrahentNrRachunku, string CategoryPurpose, string TaxId, string RegnId, string FrmsCd, string Tp, string AddtlInf, string Waluta, string SplitPayment)
        {
            // This also uses TransferType.ZUS, so the creditor address and the remittance
            // information are left out.
            TransferRequestType request = PrepareBasicDomesticTrasfer(TransferType.ZUS, paymentMethod, MadeDate, InicajtorZlecenia, InicajtorId, ZleceniodawcaNazwa, ZleceniodawcaKraj, ZleceniodawcaAdres, ZleceniodawcaRachunekIBAN, ZleceniodawcaRachunekClrSysId, ZleceniodawcaSWIFT, InformacjaDodatkowa, EndToEndId, Amount, ClearingSystemIdentification, KH_SWIFT, KontrahentNazwa, KontrahentKraj, KontrahentAdres, KontrahentKraj_OfRes, KontrahentNrRachunku, "", Waluta, false, "", "", "");

            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf = new PaymentTypeInformation19();

            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.CtgyPurp = new CategoryPurpose1Choice1();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.CtgyPurp.ItemElementName = ItemChoiceType52.Cd;
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.CtgyPurp.Item = CategoryPurpose;

            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax = new TaxInformation32();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Dbtr = new TaxParty22();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Dbtr.TaxId = TaxId;
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Dbtr.RegnId = RegnId;

            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd = new TaxRecord12[1];
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd[0] = new TaxRecord12();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd[0].Tp = Tp;
            // FrmsCd is the only field this method adds to the tax record compared with
            // ZUSTransfer.
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd[0].FrmsCd = FrmsCd;
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd[0].AddtlInf = AddtlInf;

            try
            {
                GetPaymentStatusReportResponseType gpsrr = CALREBEXClient.DomesticTransfer(request);
                return this.ParsePaymentStatusReportResponse(gpsrr.Document);
            }
            catch (FaultException e)
            {
                throw new Exception(ParseFaultException(e));
            }
        }

        /// <summary>
        /// Reduces a transfer reply to the original payment-information id, references, status and
        /// first reason text of its first transaction. Missing arrays throw NullReferenceException
        /// or IndexOutOfRangeException, which the callers do not catch.
        /// </summary>
        private GetPaymentStatusReportResponse ParsePaymentStatusReportResponse(Document13 Document)
        {
            GetPaymentStatusReportResponse odp = new GetPaymentStatusReportResponse();

            int iloscOper = Convert.ToInt32(Document.CstmrPmtStsRpt.OrgnlGrpInfAndSts.OrgnlNbOfTxs);
            odp.OrgMessageId = Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].OrgnlPmtInfId;
            odp.PrtryRef = Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].OrgnlInstrId;
            odp.ClientRef = Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].OrgnlEndToEndId;
            // The status is converted by enum name; a name missing from the LanteDex enum throws
            // ArgumentException.
            odp.Status = (TransactionIndividualStatus3Code)Enum.Parse(typeof(TransactionIndividualStatus3Code), Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].TxSts.ToString());
            // The description is the first additional-info line of the first status reason, or
            // null when either list is missing.
            odp.Description = Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].StsRsnInf?[0]?.AddtlInf?[0];

            return odp;
        }


        /// <summary>
        /// Builds a complete one-transaction credit transfer request that the public transfer
        /// methods then send or patch. Type only decides whether creditor address and remittance
        /// information are added.
        /// </summary>
        private TransferRequestType PrepareBasicDomesticTrasfer(TransferType Type, PaymentMethod3Code paymentMethod, DateTime MadeDate, string InicajtorZlecenia, string InicajtorId, string ZleceniodawcaNazwa, string ZleceniodawcaKraj, string[] ZleceniodawcaAdres, string ZleceniodawcaRachunekIBAN, string ZleceniodawcaRachunekClrSysId, string ZleceniodawcaSWIFT, string InformacjaDodatkowa, string EndToEndId, decimal Amount, string ClearingSystemIdentification, string KH_SWIFT, string KontrahentNazwa, string KontrahentKraj, string[] KontrahentAdres, string KontrahentKraj_OfRes, string KontrahentNrRachunku, string TytulPrzelewu, string Waluta, bool SplitPayment, string VAT, string NIP, string NrFaktury)
        {

            // Both address arrays must hold one or two lines. Null, empty or three-line arrays
            // throw a plain Exception; for example, three lines give the debtor message.
            if (!(ZleceniodawcaAdres != null && ZleceniodawcaAdres.Count() >= 1) || ZleceniodawcaAdres.Count() > 2)
            {
                throw new Exception("Adres Zleceniodawcy może zawierać od 1 do 2 elementów");
            }
            if (!(KontrahentAdres != null && KontrahentAdres.Count() >= 1) || KontrahentAdres.Count() > 2)
            {
                throw new Exception("Adres Kontrahenta może zawierać od 1 do 2 elementów");
            }



            TransferRequestType request = new TransferRequestType();

            request.Document = new Document17();
            request.Document.CstmrCdtTrfInitn = new CustomerCreditTransferInitiationV03();
            request.Document.CstmrCdtTrfInitn.GrpHdr = new GroupHeader32();

            // A 20-character prefix of a new GUID serves as the message id.
            request.Document.CstmrCdtTrfInitn.GrpHdr.MsgId = Guid.NewGuid().ToString().Substring(0, 20);
            request.Document.CstmrCdtTrfInitn.GrpHdr.CreDtTm = DateTime.Now;

            // NbOfTxs is "1" because exactly one payment-information block with one transaction is
            // built below.
            request.Document.CstmrCdtTrfInitn.GrpHdr.NbOfTxs = "1";
            request.Document.CstmrCdtTrfInitn.GrpHdr.InitgPty = new PartyIdentification323();
            request.Document.CstmrCdtTrfInitn.GrpHdr.InitgPty.Nm = InicajtorZlecenia;
            request.Document.CstmrCdtTrfInitn.GrpHdr.InitgPty.Id = new Party6Choice3();
            // The initiating party is identified by a single "other" organisation id holding
            // InicajtorId.
            OrganisationIdentification43 orgIde = new OrganisationIdentification43();
            orgIde.Othr = new GenericOrganisationIdentification13[1];
            orgIde.Othr[0] = new GenericOrganisationIdentification13();
            orgIde.Othr[0].Id = InicajtorId;
            request.Document.CstmrCdtTrfInitn.GrpHdr.InitgPty.Id.Item = orgIde;

            request.Document.CstmrCdtTrfInitn.PmtInf = new PaymentInstructionInformation3[1];
            PaymentInstructionInformation3 paymentInstrutInf3 = new PaymentInstructionInformation3();

            // The payment-information id is the current local time as text in the current
            // culture's format, so it changes with culture settings and repeats for calls made
            // within the same second.
            paymentInstrutInf3.PmtInfId = DateTime.Now.ToString();
            // The payment method is mapped between the two enums by name, with ArgumentException
            // for an unknown name.
            paymentInstrutInf3.PmtMtd = (CALREBEXBankConnector.PaymentMethod3Code)Enum.Parse(typeof(CALREBEXBankConnector.PaymentMethod3Code), paymentMethod.ToString());
            paymentInstrutInf3.ReqdExctnDt = MadeDate;

            paymentInstrutInf3.Dbtr = new PartyIdentification323();
            paymentInstrutInf3.Dbtr.Nm = ZleceniodawcaNazwa;
            paymentInstrutInf3.Dbtr.PstlAdr = new PostalAddress63();
            paymentInstrutInf3.Dbtr.PstlAdr.Ctry = ZleceniodawcaKraj;
            paymentInstrutInf3.Dbtr.PstlAdr.AdrLine = ZleceniodawcaAdres;

            paymentInstrutInf3.DbtrAcct = new CashAccount163();
            paymentInstrutInf3.DbtrAcct.Id = new AccountIdentification4Choice3();

            // The debtor IBAN is sent inside the generic-identifier form of the account choice;
            // ForeignTransfer swaps this for the IBAN form.
            GenericAccountIdentification13 gai = new GenericAccountIdentification13();
            gai.Id = ZleceniodawcaRachunekIBAN;
            paymentInstrutInf3.DbtrAcct.Id.Item = gai;

            // The debtor's bank is identified by a clearing-system code and a member id, with
            // ZleceniodawcaSWIFT as the member id.
            paymentInstrutInf3.DbtrAgt = new BranchAndFinancialInstitutionIdentification43();
            paymentInstrutInf3.DbtrAgt.FinInstnId = new FinancialInstitutionIdentification73();
            paymentInstrutInf3.DbtrAgt.FinInstnId.ClrSysMmbId = new KH_SWIFT23();
            paymentInstrutInf3.DbtrAgt.FinInstnId.ClrSysMmbId.ClrSysId = new ClearingSystemIdentification2Choice3();
            paymentInstrutInf3.DbtrAgt.FinInstnId.ClrSysMmbId.ClrSysId.ItemElementName = ItemChoiceType48.Cd;
            paymentInstrutInf3.DbtrAgt.FinInstnId.ClrSysMmbId.ClrSysId.Item = ZleceniodawcaRachunekClrSysId;
            paymentInstrutInf3.DbtrAgt.FinInstnId.ClrSysMmbId.MmbId = ZleceniodawcaSWIFT;
            paymentInstrutInf3.CdtTrfTxInf = new CreditTransferTransactionInformation10[1];
            paymentInstrutInf3.CdtTrfTxInf[0] = new CreditTransferTransactionInformation10();


            paymentInstrutInf3.CdtTrfTxInf[0].InstrForDbtrAgt = InformacjaDodatkowa;
            paymentInstrutInf3.CdtTrfTxInf[0].PmtId = new PaymentIdentification1();
            paymentInstrutInf3.CdtTrfTxInf[0].PmtId.EndToEndId = EndToEndId;

            // Currency and amount are copied as given; nothing checks that the amount is positive
            // or the currency code well formed.
            paymentInstrutInf3.CdtTrfTxInf[0].Amt = new AmountType3Choice1();

            ActiveOrHistoricCurrencyAndAmount3 aohcaa3 = new ActiveOrHistoricCurrencyAndAmount3();
            aohcaa3.Ccy = Waluta;
            aohcaa3.Value = Amount;
            paymentInstrutInf3.CdtTrfTxInf[0].Amt.Item = aohcaa3;



            // The creditor's bank uses the same clearing-member form as the debtor's, with
            // ClearingSystemIdentification as the code and KH_SWIFT as the member id.
            paymentInstrutInf3.CdtTrfTxInf[0].CdtrAgt = new BranchAndFinancialInstitutionIdentification43();
            paymentInstrutInf3.CdtTrfTxInf[0].CdtrAgt.FinInstnId = new FinancialInstitutionIdentification73();
            paymentInstrutInf3.CdtTrfTxInf[0].CdtrAgt.FinInstnId.ClrSysMmbId = new KH_SWIFT23();
            paymentInstrutInf3.CdtTrfTxInf[0].CdtrAgt.FinInstnId.ClrSysMmbId.ClrSysId = new ClearingSystemIdentification2Choice3();
            paymentInstrutInf3.CdtTrfTxInf[0].CdtrAgt.FinInstnId.ClrSysMmbId.ClrSysId.ItemElementName = ItemChoiceType48.Cd;
            paymentInstrutInf3.CdtTrfTxInf[0].CdtrAgt.FinInstnId.ClrSysMmbId.ClrSysId.Item = ClearingSystemIdentification;
            paymentInstrutInf3.CdtTrfTxInf[0].CdtrAgt.FinInstnId.ClrSysMmbId.MmbId = KH_SWIFT;



            // Purp is always created with the proprietary element name, but its value is filled
            // only in the non-split branch below.
            paymentInstrutInf3.CdtTrfTxInf[0].Purp = new Purpose2Choice2();
            paymentInstrutInf3.CdtTrfTxInf[0].Purp.ItemElementName = ItemChoiceType54.Prtry;
            if (SplitPayment) //....UOKI-1100 SplitPayment - Przelewy zawierające wyróżnik służący do identyfikacji płatności w ramach mechanizmu podzielonej płatności na rzecz VAT nie będą mogły zawierać w tagu "<Pmt"> wartości <Purp><Cd>CORT</Cd></Purp>. 
            {
                // Split payments are marked by the category purpose code SPLI instead of the PLKR
                // purpose.
                paymentInstrutInf3.CdtTrfTxInf[0].PmtTpInf = new PaymentTypeInformation19();
                paymentInstrutInf3.CdtTrfTxInf[0].PmtTpInf.CtgyPurp = new CategoryPurpose1Choice1();
                paymentInstrutInf3.CdtTrfTxInf[0].PmtTpInf.CtgyPurp.ItemElementName = ItemChoiceType52.Cd;
                paymentInstrutInf3.CdtTrfTxInf[0].PmtTpInf.CtgyPurp.Item = "SPLI";
            }
            else
            {
                paymentInstrutInf3.CdtTrfTxInf[0].Purp.Item = "PLKR";
            }

            paymentInstrutInf3.CdtTrfTxInf[0].Cdtr = new PartyIdentification323();
            paymentInstrutInf3.CdtTrfTxInf[0].Cdtr.Nm = KontrahentNazwa;
            // For ZUS-type transfers the creditor is identified by name only.
            if (Type != TransferType.ZUS)
            {
                paymentInstrutInf3.CdtTrfTxInf[0].Cdtr.PstlAdr = new PostalAddress63();
                paymentInstrutInf3.CdtTrfTxInf[0].Cdtr.PstlAdr.Ctry = KontrahentKraj;
                paymentInstrutInf3.CdtTrfTxInf[0].Cdtr.PstlAdr.AdrLine = KontrahentAdres;
                paymentInstrutInf3.CdtTrfTxInf[0].Cdtr.CtryOfRes = KontrahentKraj_OfRes;
            }


            paymentInstrutInf3.CdtTrfTxInf[0].CdtrAcct = new CashAccount163();
            paymentInstrutInf3.CdtTrfTxInf[0].CdtrAcct.Id = new AccountIdentification4Choice3();
            // The creditor account number is sent in the generic-identifier form, whatever its
            // format.
            paymentInstrutInf3.CdtTrfTxInf[0].CdtrAcct.Id.Item = new GenericAccountIdentification13() { Id = KontrahentNrRachunku };


            // ZUS-type transfers carry no remittance information at all.
            if (Type != TransferType.ZUS)
            {
                paymentInstrutInf3.CdtTrfTxInf[0].RmtInf = new RemittanceInformation53();

                if (SplitPayment)//....UOKI-1100 SplitPayment - W przelewach SplitPayment w bloku <RmtInf>, w której do tej pory stosowano tag <Ustrd>, stosowac bedzie się tag <Strd> ze zdefiniowanymi podtagami
                {
                    // The structured block carries the invoice number, the VAT amount and the
                    // invoicer's NIP as an organisation id.
                    paymentInstrutInf3.CdtTrfTxInf[0].RmtInf.Strd = new StructuredRemittanceInformation73[1];
                    paymentInstrutInf3.CdtTrfTxInf[0].RmtInf.Strd[0] = new StructuredRemittanceInformation73();

                    paymentInstrutInf3.CdtTrfTxInf[0].RmtInf.Strd[0].RfrdDocInf = new ReferredDocumentInformation33[1];
                    paymentInstrutInf3.CdtTrfTxInf[0].RmtInf.Strd[0].RfrdDocInf[0] = new ReferredDocumentInformation33();
                    // The invoice number goes here in full; it is shortened to 33 characters only
                    // in the text line built below.
                    paymentInstrutInf3.CdtTrfTxInf[0].RmtInf.Strd[0].RfrdDocInf[0].Nb = NrFaktury;

                    paymentInstrutInf3.CdtTrfTxInf[0].RmtInf.Strd[0].RfrdDocAmt = new RemittanceAmount13();
                    paymentInstrutInf3.CdtTrfTxInf[0].RmtInf.Strd[0].RfrdDocAmt.TaxAmt = new ActiveOrHistoricCurrencyAndAmount3();
                    // VAT is parsed with the invariant culture, a comma being read as the decimal
                    // point. A null VAT gives zero, and text that cannot be parsed throws
                    // FormatException. Unlike a FaultException, that exception escapes the transfer
                    // methods unchanged.
                    paymentInstrutInf3.CdtTrfTxInf[0].RmtInf.Strd[0].RfrdDocAmt.TaxAmt.Value = Convert.ToDecimal(VAT?.Replace(",", "."), CultureInfo.InvariantCulture);
                    // The VAT currency is always PLN, independent of Waluta.
                    paymentInstrutInf3.CdtTrfTxInf[0].RmtInf.Strd[0].RfrdDocAmt.TaxAmt.Ccy = "PLN";


                    // The invoicer is identified only by NIP in a single "other" organisation id.
                    paymentInstrutInf3.CdtTrfTxInf[0].RmtInf.Strd[0].Invcr = new PartyIdentification323();
                    paymentInstrutInf3.CdtTrfTxInf[0].RmtInf.Strd[0].Invcr.Id = new Party6Choice3()
                    {
                        Item = new OrganisationIdentification43()
                        {
                            Othr = new GenericOrganisationIdentification13[] { new GenericOrganisationIdentification13() { Id = NIP } }
                        }
                    };


                    // Builds the tagged text line. For VAT "23.00", NIP "1234567890", invoice
                    // "FV/1" and title "Opłata" the result is
                    // "/VAT/23,00/IDC/1234567890/INV/FV/1/TXT/Opłata". A null VAT, which the
                    // conversion above turns into zero, throws NullReferenceException here.
                    string v = "\"";
                    string tytul = "";
                    tytul += v;
                    // Decimal point becomes a comma in the VAT amount, so "123.45" is written as
                    // "/VAT/123,45". Convert.ToDecimal above parses the same string using the
                    // invariant culture.
                    tytul += "/VAT/" + VAT.Replace(".", ",");
                    tytul += "/IDC/" + NIP;
                    // MySubstring keeps at most 33 characters of the invoice number, and the same
                    // limit is applied to the title.
                    NrFaktury = MySubstring(NrFaktury, 0, 33);
                    tytul += "/INV/" + NrFaktury;
                    tytul += "/TXT/" + MySubstring(TytulPrzelewu, 0, 33);
                    // Removes the leading quote added at the start, so the text begins with
                    // "/VAT/".
                    tytul = tytul.Remove(0, 1);
                    // Every pipe character is removed from the whole line, including any inside
                    // the NIP, the invoice number or the title.
                    tytul = tytul.Replace("|", "");

                    // The tagged line is sent as the single unstructured line, next to the
                    // structured block.
                    paymentInstrutInf3.CdtTrfTxInf[0].RmtInf.Ustrd = new string[] { tytul };
                }
                else
                {
                    // Outside split payments the title is sent as given, without truncation.
                    paymentInstrutInf3.CdtTrfTxInf[0].RmtInf.Ustrd = new string[] { TytulPrzelewu };
                }
            }



            // Fills the one-element array created for PmtInf earlier.
            request.Document.CstmrCdtTrfInitn.PmtInf[0] = paymentInstrutInf3;

            return request;
        }

        /// <summary>
        /// Fetches the statement for one IBAN and one date and returns one position per entry, or
        /// an empty position list when the statement has no entries.
        /// </summary>
        public GetStatementResponse GetStatement(string RachunekIBAN, DateTime DataWyciagu)
        {
            GetStatementRequestType GetStatementRequestType = new GetStatementRequestType();
            GetStatementRequestType.Document = new Document5();
            GetStatementRequestType.Document.GetStmt = new GetStatement();
            GetStatementRequestType.Document.GetStmt.MsgId = new MessageIdentyfication1();
            // A 20-character GUID prefix serves as the message id.
            GetStatementRequestType.Document.GetStmt.MsgId.Id = Guid.NewGuid().ToString().Substring(0, 20);
            GetStatementRequestType.Document.GetStmt.StmtQryDef = new StatementQueryDefinition();
            GetStatementRequestType.Document.GetStmt.StmtQryDef.StmtCrit = new StatementCriteria();
            GetStatementRequestType.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit = new NewCriteria1();
            GetStatementRequestType.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit = new SearchCriteria1();

            GetStatementRequestType.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.AcctId = new AccountIdentification1();
            GetStatementRequestType.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.AcctId.EQ = new AccountIdentification3Choice1();

            GetStatementRequestType.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.AcctId.EQ.ItemElementName = ItemChoiceType22.IBAN;
            GetStatementRequestType.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.AcctId.EQ.Item = RachunekIBAN;


            GetStatementRequestType.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.StmtValDt = new StatementValueSearch();
            // XML format is requested; the reply is cast to Document6 below, which throws
            // InvalidCastException if the reply's item has another type.
            GetStatementRequestType.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.StmtFrmt = StatementFormat.XML;

            GetStatementRequestType.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.StmtValDt.DtSch = new DatePeriodDetails4();

            // The search sends the single date DataWyciagu.
            GetStatementRequestType.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.StmtValDt.DtSch.Item = DataWyciagu;

            try
            {
                GetStatementResponseType gart = CALREBEXClient.GetStatement(GetStatementRequestType);

                Document6 d6 = (Document6)gart.Item;

                // Only the first statement in the reply is read.
                AccountStatement2 acst2 = d6.BkToCstmrStmt.Stmt[0];
                GetStatementResponse response = new GetStatementResponse();



                if (acst2.Ntry != null)
                {
                    foreach (ReportEntry21 re in acst2.Ntry)
                    {
                        GetStatementResponsePos grp = new GetStatementResponsePos();
                        grp.DataOperacji = DataWyciagu;
                        //Zmienna zawiera datę wystawienia rachunku, niekoniecznie datę operacji!!! Dlatego też w kolejnej zmiennej zwracana jest data księgowania
                        grp.DataKsiegowania = re.BookgDt.Item;
                        // The creation time is also taken from the booking date.
                        grp.DataICzasUtworzenia = re.BookgDt.Item;

                        //Ustalanie, czy ewentualny kontrahent, tj. autor przychodu lub odbiorca przelewu, istnieje
                        if (re.NtryDtls[0].TxDtls[0].RltdPties.Cdtr != null)
                        {
                            grp.Kontrahent = re.NtryDtls[0].TxDtls[0].RltdPties.Cdtr.Nm + re.NtryDtls[0].TxDtls[0].RltdPties.Cdtr.PstlAdr?.AdrLine?[0];
                            grp.Kraj = re.NtryDtls[0].TxDtls[0].RltdPties.Cdtr.PstlAdr?.Ctry;
                            // The null-conditional chain gives null when the creditor account or
                            // its id is missing.
                            grp.KontoKontrahenta = ((GenericAccountIdentification11)(re.NtryDtls[0].TxDtls[0].RltdPties?.CdtrAcct?.Id?.Item))?.Id;

                        }

                        // Checked after the creditor, so when both parties are present the
                        // debtor's name, country and account overwrite the creditor's.
                        if (re.NtryDtls[0].TxDtls[0].RltdPties.Dbtr != null)
                        {
                            grp.Kontrahent = re.NtryDtls[0].TxDtls[0].RltdPties.Dbtr.Nm + re.NtryDtls[0].TxDtls[0].RltdPties.Dbtr.PstlAdr?.AdrLine?[0];
                            grp.Kraj = re.NtryDtls[0].TxDtls[0].RltdPties.Dbtr.PstlAdr?.Ctry;
                            grp.KontoKontrahenta = re.NtryDtls[0].TxDtls[0].RltdPties?.DbtrAcct?.Id?.Item.ToString();
                        }

                        // An empty string is stored when the references or the instruction id are
                        // missing.
                        grp.ReferenceNumber = re?.NtryDtls[0]?.TxDtls[0].Refs?.InstrId ?? "";

                        // Only the first unstructured remittance line is kept, or null when there
                        // is none.
                        grp.Szczegol = re.NtryDtls[0].TxDtls[0].RmtInf?.Ustrd?[0];
                        grp.Kwota = re.Amt.Value;
                        // IdPozycji is read from Refs and left null when the references block is
                        // absent.
                        grp.IdPozycji = re.NtryDtls[0].TxDtls[0].Refs?.TxId;
                        // The credit/debit indicator is stored as its enum name.
                        grp.Typ = re.CdtDbtInd.ToString();

                        grp.Waluta = re.Amt.Ccy;

                        // Every position carries the id of the statement it came from.
                        grp.NumerWyciagu = acst2.Id;

                        response.ReportPositions.Add(grp);
                    }
                }



                return response;
            }
            catch (FaultException e)
            {
                throw new Exception(ParseFaultException(e));

            }
        }

        /// <summary>
        /// Calls GetStatement once per calendar day from DataOd through DataDo, both included, so a
        /// three-day range makes three service calls. A later start than end gives an empty list,
        /// and an exception on any day discards the statements already fetched.
        /// </summary>
        public List<GetStatementResponse> GetStatementByPeriod(string RachunekIBAN, DateTime DataOd, DateTime DataDo)
        {
            List<GetStatementResponse> odp = new List<GetStatementResponse>();

            foreach (DateTime day in EachDay(DataOd, DataDo))
            {
                var oneday = GetStatement(RachunekIBAN, day);

                if (oneday != null)
                    odp.Add(oneday);
            }


            return odp;
        }

        #endregion


        //Generate methods as yield return
        public IEnumerable<DateTime> EachDay(DateTime from, DateTime thru)
        {
            // Time parts are dropped and both ends are included: from 10:00 on one day to 08:00
            // two days later yields three midnights. The sequence is produced lazily, one day per
            // iteration.
            for (var day = from.Date; day.Date <= thru.Date; day = day.AddDays(1))
                yield return day;
        }

        /// <summary>
        /// Returns at most iLength characters from iStart and never throws. ("abcdef", 0, 3) gives
        /// "abc", ("ab", 0, 3) gives "ab", and ("ab", 5, 3) gives "". A null string or a negative
        /// argument raises an exception that the catch turns into "".
        /// </summary>
        public static string MySubstring(string sTekst, int iStart, int iLength)
        {
            try
            {
                if (sTekst.Length > iStart)
                {
                    // When the text ends exactly at iStart + iLength, the else branch runs, and
                    // Substring(iStart) returns the same characters.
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
                    return "";
            }
            catch
            {
                return "";
            }
        }

        public void Rozlacz()
        {
        }
    }
}
