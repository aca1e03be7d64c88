/*
 * Wraps a certificate-authenticated SOAP bank service, reached through the cdcws00101PortClient
 * proxy, behind CDCInterface. The constructor builds one HTTPS client, and each service method
 * builds an ISO 20022-style request document, sends it through that shared client and maps the
 * reply into LanteDex.DataStructures result types. ForeignTransfer, ZUSTransfer and USTransfer
 * start from the document PrepareBasicDomesticTrasfer returns, then overwrite or add parts of it
 * before sending. Every transfer reply is reduced by ParsePaymentStatusReportResponse. Service
 * faults become plain Exceptions, mostly with text from ParseFaultException; GetStatement instead
 * returns null for weekends and certain fault texts, which GetStatementByPeriod uses to skip days.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Xml;
using LanteDex;
using NaszBankConnectors;
using System.ServiceModel;
using LanteDex.DataStructures;
using NaszBankConnectorING = MelvaLixBP;
using MelvaLixBP;
using MelvaLix.CALREBEXBankConnector;
using CALREBEXBankConnector = MelvaLix.CALREBEXBankConnector;
using GetAccountBalanceResponse = LanteDex.DataStructures.GetAccountBalanceResponse;
using GetAccountReportResponse = LanteDex.DataStructures.GetAccountReportResponse;
using GetPaymentStatusReportResponse = LanteDex.DataStructures.GetPaymentStatusReportResponse;
using GetStatementResponse = LanteDex.DataStructures.GetStatementResponse;
using PartyIdentification324 = MelvaLix.CALREBEXBankConnector.PartyIdentification325;

namespace NaszBankConnectorBGZ_BNPP
{
    /// <summary>
    /// All service calls go through the single CALREBEXClient set up in the constructor, so
    /// endpoint, certificate and message behavior are fixed for the lifetime of an instance.
    /// </summary>
    public class CDCBgz_BNPP : CDCInterface
    {
        /// <summary>
        /// Proxy shared by every service method; it is assigned only in the constructor, together
        /// with its binding, endpoint and client certificate.
        /// </summary>
        private cdcws00101PortClient CALREBEXClient;
        /// <summary>
        /// Only its ConnectionString is read, and only as an argument to log.Log in
        /// PrepareBasicDomesticTrasfer and GetStatement; the connection itself is not opened in
        /// this class.
        /// </summary>
        public System.Data.SqlClient.SqlConnection cnnNB;

        /// <summary>
        /// certFile is read as raw bytes and opened with certPassword before the client exists, so
        /// a missing file or a wrong password throws here. sSciezka and sBank are only handed on to
        /// MyBehavior.
        /// </summary>
        public CDCBgz_BNPP(string endpointAddress, string certPassword, string certFile, string sSciezka, string sBank, System.Data.SqlClient.SqlConnection ConnectionStringNB)
        {
            cnnNB = ConnectionStringNB;
            // Transport mode means HTTPS, with the client authenticated by the X.509 certificate
            // placed on ClientCredentials below rather than by message-level security.
            BasicHttpBinding httpsBinding = new BasicHttpBinding();
            httpsBinding.Name = "cdc.001.01SOAP";
            httpsBinding.Security = new BasicHttpSecurity();
            httpsBinding.Security.Mode = BasicHttpSecurityMode.Transport;
            httpsBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
            httpsBinding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.None;
            // 256 * 1024 * 1024 is 268,435,456 bytes. The buffer size and the received-message
            // size are raised together because a buffered BasicHttpBinding requires MaxBufferSize
            // to equal MaxReceivedMessageSize.
            httpsBinding.MaxBufferPoolSize = 256 * 1024 * 1024;
            httpsBinding.MaxBufferSize = 256 * 1024 * 1024;
            httpsBinding.MaxReceivedMessageSize = 256 * 1024 * 1024;
            // Reader quotas cap XML nesting at 64 levels and arrays at 500000 elements when large
            // replies are deserialized.
            httpsBinding.ReaderQuotas.MaxDepth = 64;
            httpsBinding.ReaderQuotas.MaxArrayLength = 500000;
            httpsBinding.ReaderQuotas.MaxBytesPerRead = 256 * 1024 * 1024;

            // The certificate is built from the file bytes plus password, so the file must contain
            // the private key for client authentication to work.
            byte[] rawData = System.IO.File.ReadAllBytes(certFile);
            System.Security.Cryptography.X509Certificates.X509Certificate2 cert = new System.Security.Cryptography.X509Certificates.X509Certificate2(rawData, certPassword);

            EndpointAddress serviceEndpoint = new EndpointAddress(endpointAddress);

            // The proxy is created from the code-built binding and address, not from a
            // configuration file.
            CALREBEXClient = new cdcws00101PortClient(httpsBinding, serviceEndpoint);
            CALREBEXClient.ClientCredentials.ClientCertificate.Certificate = cert;
            // Both ServicePointManager settings are static and apply to every HTTP connection the
            // process opens afterwards, not only to this client. SecurityProtocol is set to TLS
            // 1.2 alone, replacing any other enabled protocols.
            System.Net.ServicePointManager.Expect100Continue = true;
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

            // Only an empty string skips the behavior; a null sSciezka is not equal to "" and
            // still leads to MyBehavior being added.
            if (sSciezka != "")
            {
                CALREBEXClient.Endpoint.EndpointBehaviors.Add(new MyBehavior(sSciezka, sBank));
            }
        }
        /// <summary>
        /// Turns a service fault into readable text for the exceptions thrown by the query and
        /// transfer methods.
        /// </summary>
        private string ParseFaultException(FaultException ex)
        {
            System.ServiceModel.Channels.MessageFault fx = ex.CreateMessageFault();

            // The fault detail is deserialized as Document2, whose ErrRpt.ErrDesc list carries one
            // entry per validation problem reported by the service.
            Document2 Document = fx.GetDetail<Document2>();
            StringBuilder sb = new StringBuilder();
            // Each validation result becomes a bracketed header with its rule description on one
            // line, and results are separated by a blank line.
            foreach (ValidationResult3 vr in Document.ErrRpt.ErrDesc)
            {
                sb.Append("[");
                sb.Append(vr.Elmt);
                sb.Append("] ");
                sb.Append(vr.RuleDesc);
                sb.Append("\r\n");

                // Element lines are written only when the result names elements; all of them
                // follow the header on a single line, each as [path] name - value.
                if (vr.Elmt != null)
                    foreach (ElementIdentification3 ei in vr.Elmt)
                    {
                        sb.Append("[");
                        sb.Append(ei.ElmtPth);
                        sb.Append("] ");
                        sb.Append(ei.ElmtNm);
                        sb.Append(" - ");
                        sb.Append(ei.ElmtVal);
                    }
                sb.Append("\r\n\r\n");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Asks for the available and booked balances of one account and returns them with the
        /// currency and the account number the bank echoes back. ItemChoiceType tells how AccountNo
        /// is identified and is mapped to the proxy's enum by member name, so a member missing
        /// there makes Enum.Parse throw ArgumentException.
        /// </summary>
        public GetAccountBalanceResponse GetAccountBalance(LanteDex.DataStructures.ItemChoiceType ItemChoiceType, String AccountNo)
        {
            GetAccountBalanceResponseType gabrt;
            GetAccountBalanceRequestType gabt = new GetAccountBalanceRequestType();
            gabt.Document = new Document();
            gabt.Document.GetAcct = new GetAccountV04();
            gabt.Document.GetAcct.MsgId = new MessageIdentification();
            // Every balance request carries this same fixed message id, while the other queries
            // generate a GUID-based one.
            gabt.Document.GetAcct.MsgId.Id = "Zapytaniessss";
            gabt.Document.GetAcct.AcctQryDef = new AccountQueryDefinition4();
            gabt.Document.GetAcct.AcctQryDef.AcctCrit = new AccountCriteriaDefinition4Choice();
            AccountCriteria4 acct = new AccountCriteria4();
            gabt.Document.GetAcct.AcctQryDef.AcctCrit.Item = acct;
            acct.SchCrit = new CashAccountSearchCriteria4[2];
            acct.SchCrit[0] = new CashAccountSearchCriteria4();
            acct.SchCrit[0].AcctId = new AccountIdentificationSearchCriteriaChoice[1];
            acct.SchCrit[0].AcctId[0] = new AccountIdentificationSearchCriteriaChoice();
            acct.SchCrit[0].AcctId[0].ItemElementName = ItemChoiceType1.EQ;
            AccountIdentification1Choice ac = new AccountIdentification1Choice();
            acct.SchCrit[0].AcctId[0].Item = ac;
            ac.ItemElementName = (CALREBEXBankConnector.ItemChoiceType)Enum.Parse(typeof(CALREBEXBankConnector.ItemChoiceType), ItemChoiceType.ToString());
            ac.Item = AccountNo;
            acct.SchCrit[0].Bal = new BalanceDetails4[1];
            acct.SchCrit[0].Bal[0] = new BalanceDetails4();
            // MULT together with the two balance types asks for both the AVLB and the BOOK
            // balance, which the loop after the call splits into Avlb and Book.
            acct.SchCrit[0].Bal[0].CtrPtyTp = BalanceCounterparty1Code.MULT;
            acct.SchCrit[0].Bal[0].BalTp = new BalanceType3Choice[2];
            acct.SchCrit[0].Bal[0].BalTp[0] = new BalanceType3Choice();
            acct.SchCrit[0].Bal[0].BalTp[1] = new BalanceType3Choice();
            acct.SchCrit[0].Bal[0].BalTp[0].Item = BalanceType10Code.AVLB;
            acct.SchCrit[0].Bal[0].BalTp[1].Item = BalanceType10Code.BOOK;

            try
            {
                gabrt = CALREBEXClient.GetAccountBalance(gabt);
            }
            catch (FaultException ex)
            {
                // Here the fault is rethrown with only its message, not the detailed text from
                // ParseFaultException, and the original exception is not kept as InnerException.
                throw new Exception(ex.Message);
            }
            GetAccountBalanceResponse c = new GetAccountBalanceResponse();
            // Only the first account report is read, and the casts throw InvalidCastException if
            // the reply carries a different choice item.
            Accounts4 account = (Accounts4)gabrt.Document.RtrAcct.Item;
            CashAccountDetails4 x = (CashAccountDetails4)account.AcctRpt[0].Item;
            // Any balance whose type is not AVLB lands in Book. With MulBal = [AVLB 100.00, BOOK
            // 120.00] the result is Avlb 100.00 and Book 120.00; with two AVLB entries the later
            // one wins and Book keeps its default.
            foreach (CashBalanceDetails6 cbd in x.MulBal)
            {
                if ((BalanceType10Code)cbd.Tp.Item == BalanceType10Code.AVLB)
                    c.Avlb = cbd.Amt;
                else
                    c.Book = cbd.Amt;
            }
            c.Currency = x.Ccy;
            // The returned account number is the identifier string from the reply, not the
            // AccountNo argument.
            c.AccountNo = (String)account.AcctRpt[0].AcctId.Item;
            return c;
        }

        /// <summary>
        /// Always throws NotImplementedException; no cancel request is ever sent to the service.
        /// </summary>
        public CancelTransactionResponse CancelTransaction(long PrtryRef)
        {
            throw new NotImplementedException("ING nie obsługuje operacji anulowania przelewu");
        }

        /// <summary>
        /// Fetches the account report for one IBAN between two dates and flattens every entry into
        /// a getAccountReportResponsePos, along with the opening and closing balances of the first
        /// report.
        /// </summary>
        public GetAccountReportResponse GetAccountReport(string RachunekIBAN, DateTime startDate, DateTime endDate)
        {
            GetAccountReportRequestType garrt = new GetAccountReportRequestType();
            garrt.Document = new Document3();
            garrt.Document.GetAcctRpt = new GetAccountReport();
            garrt.Document.GetAcctRpt.MsgId = new MessageIdentyfication();
            // The message id is the first 20 characters of a GUID string: eight hex digits, a
            // dash, four, a dash, four, a dash and one more hex digit.
            garrt.Document.GetAcctRpt.MsgId.Id = System.Guid.NewGuid().ToString().Substring(0, 20);
            garrt.Document.GetAcctRpt.AcctRptQryDef = new AccountReportQueryDefinition();
            garrt.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit = new AccountReportCriteria();
            garrt.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit = new NewCriteria();
            garrt.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit = new SearchCriteria();
            garrt.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.AcctId = new AccountIdentification();
            garrt.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.AcctId.EQ = new AccountIdentification3Choice();
            // The account is identified only by IBAN here, whereas GetAccountBalance lets the
            // caller choose the identifier kind.
            garrt.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.AcctId.EQ.ItemElementName = ItemChoiceType8.IBAN;
            garrt.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.AcctId.EQ.Item = RachunekIBAN;
            AccountReportValueSearch si = new AccountReportValueSearch();
            // startDate and endDate go into the request as given, time of day included; their
            // order is not checked.
            si.DtSch = new DatePeriodDetails2();
            si.DtSch.FrDt = startDate;
            si.DtSch.ToDt = endDate;
            garrt.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.Item = si;
            try
            {
                GetAccountReportResponseType resp = CALREBEXClient.GetAccountReport(garrt);
                GetAccountReportResponse rep = new GetAccountReportResponse();
                // Bal[0] is read as the opening balance and Bal[1], if any, as the closing balance.
                if (resp.Document.BkToCstmrAcctRpt.Rpt[0].Bal != null)
                    rep.StartBalanceDate = resp.Document.BkToCstmrAcctRpt.Rpt[0].Bal[0].Dt.Item;

                if (resp.Document.BkToCstmrAcctRpt.Rpt[0].Bal != null)
                {
                    rep.StartBalanceAmount = resp.Document.BkToCstmrAcctRpt.Rpt[0].Bal[0].Amt.Value;
                }
                else
                {
                    rep.StartBalanceAmount = 0;
                }
                if (resp.Document.BkToCstmrAcctRpt.Rpt[0].Bal != null)
                {
                    rep.StartBalanceCurrency = resp.Document.BkToCstmrAcctRpt.Rpt[0].Bal[0].Amt.Ccy;
                }
                // Closing date, amount and currency need a second balance; with only one balance
                // just the opening side is filled.
                if (resp.Document.BkToCstmrAcctRpt.Rpt[0].Bal != null && resp.Document.BkToCstmrAcctRpt.Rpt[0].Bal.Length > 1)
                    rep.EndBalanceDate = resp.Document.BkToCstmrAcctRpt.Rpt[0].Bal[1].Dt.Item;

                if (resp.Document.BkToCstmrAcctRpt.Rpt[0].Bal != null && resp.Document.BkToCstmrAcctRpt.Rpt[0].Bal.Length > 1)
                    rep.EndBalanceAmount = resp.Document.BkToCstmrAcctRpt.Rpt[0].Bal[1].Amt.Value;

                if (resp.Document.BkToCstmrAcctRpt.Rpt[0].Bal != null && resp.Document.BkToCstmrAcctRpt.Rpt[0].Bal.Length > 1)
                    rep.EndBalanceCurrency = resp.Document.BkToCstmrAcctRpt.Rpt[0].Bal[1].Amt.Ccy;

                // Balances come from the first report only, but entries are collected from every
                // report in the reply.
                foreach (AccountReport11 arp in resp.Document.BkToCstmrAcctRpt.Rpt)
                {
                    // A report without entries contributes nothing instead of throwing.
                    foreach (ReportEntry2 re in arp.Ntry ?? Enumerable.Empty<ReportEntry2>())
                    {
                        getAccountReportResponsePos rpt = new getAccountReportResponsePos();
                        rpt.Currency = re.Amt.Ccy;
                        rpt.Amount = re.Amt.Value;
                        // Sts is stored through ToString, so Status holds the enum member name.
                        rpt.Status = re.Sts.ToString();
                        rpt.BookingDate = re.BookgDt.Item;
                        rpt.OperationDate = re.ValDt.Item;
                        rpt.BankOperationCode = re.BkTxCd.Domn.Cd;
                        // Only the first entry-details block and its first transaction are mapped,
                        // so an entry bundling several transactions becomes one position with the
                        // first one's references, title and parties.
                        rpt.BankReferenceNumber = re.NtryDtls[0].TxDtls[0].Refs.InstrId;
                        rpt.ClientReferenceNumber = re.NtryDtls[0].TxDtls[0].Refs.EndToEndId;
                        rpt.TaxId = re.NtryDtls[0].TxDtls[0].Refs.TxId;
                        rpt.TransferTitle = re.NtryDtls[0].TxDtls[0].RmtInf.Ustrd;
                        // A present creditor marks the entry as outgoing with the creditor as
                        // counterparty; otherwise it is treated as incoming and the debtor is
                        // read, which throws NullReferenceException if the debtor is absent too.
                        if (re.NtryDtls[0].TxDtls[0].RltdPties.Cdtr != null)
                        {
                            rpt.Type = "Out";
                            rpt.ContractorName = re.NtryDtls[0].TxDtls[0].RltdPties.Cdtr.Nm;
                            // A missing ultimate creditor gives an empty string rather than null.
                            rpt.ContractorNameFinal = re.NtryDtls[0].TxDtls[0].RltdPties.UltmtCdtr != null ? re.NtryDtls[0].TxDtls[0].RltdPties.UltmtCdtr.Nm : "";
                            if (re.NtryDtls[0].TxDtls[0].RltdPties.CdtrAcct != null)
                            {
                                if (re.NtryDtls[0].TxDtls[0].RltdPties.CdtrAcct.Id.Item != null)
                                {
                                    // The creditor account id is either a plain string or a
                                    // GenericAccountIdentification1, and both forms go through
                                    // MetodyString.ZamienNieDozwoloneZnaki; the incoming branch
                                    // below stores the debtor account without that call.
                                    if (re.NtryDtls[0].TxDtls[0].RltdPties.CdtrAcct.Id.Item.GetType() == typeof(string))
                                    {
                                        rpt.ContractorAccount = NaszBankConnectorING.MetodyString.ZamienNieDozwoloneZnaki(re.NtryDtls[0].TxDtls[0].RltdPties.CdtrAcct.Id.Item.ToString());
                                    }
                                    else
                                    {
                                        rpt.ContractorAccount = NaszBankConnectorING.MetodyString.ZamienNieDozwoloneZnaki(((GenericAccountIdentification1)re.NtryDtls[0].TxDtls[0].RltdPties.CdtrAcct.Id.Item).Id);
                                    }
                                }
                            }
                            // Address lines and country are set only when a postal address exists;
                            // otherwise both keep their defaults.
                            if (re.NtryDtls[0].TxDtls[0].RltdPties.Cdtr.PstlAdr != null)
                            {
                                rpt.ContractorAddress = re.NtryDtls[0].TxDtls[0].RltdPties.Cdtr.PstlAdr.AdrLine;
                                rpt.ContractorCountry = re.NtryDtls[0].TxDtls[0].RltdPties.Cdtr.PstlAdr.Ctry;
                            }
                        }
                        else
                        {
                            rpt.Type = "In";
                            rpt.ContractorName = re.NtryDtls[0].TxDtls[0].RltdPties.Dbtr.Nm;
                            // A missing ultimate debtor gives an empty string rather than null, as
                            // on the outgoing side.
                            rpt.ContractorNameFinal = re.NtryDtls[0].TxDtls[0].RltdPties.UltmtDbtr != null ? re.NtryDtls[0].TxDtls[0].RltdPties.UltmtDbtr.Nm : "";
                            if (re.NtryDtls[0].TxDtls[0].RltdPties.DbtrAcct != null)
                            {
                                // The debtor account is a plain IBAN string or a
                                // GenericAccountIdentification1. The null-conditional only covers
                                // a missing Item.
                                rpt.ContractorAccount = re.NtryDtls[0].TxDtls[0].RltdPties.DbtrAcct.Id.Item is string ? re.NtryDtls[0].TxDtls[0].RltdPties.DbtrAcct.Id.Item.ToString() : ((GenericAccountIdentification1)re.NtryDtls[0].TxDtls[0].RltdPties.DbtrAcct.Id.Item)?.Id;
                            }
                            if (re.NtryDtls[0].TxDtls[0].RltdPties.Dbtr.PstlAdr != null)
                            {
                                rpt.ContractorAddress = re.NtryDtls[0].TxDtls[0].RltdPties.Dbtr.PstlAdr.AdrLine;
                                rpt.ContractorCountry = re.NtryDtls[0].TxDtls[0].RltdPties.Dbtr.PstlAdr.Ctry;
                            }
                        }
                        rep.ReportPositions.Add(rpt);
                    }

                }
                return rep;
            }
            catch (FaultException ex)
            {
                // Faults become plain Exceptions whose message is the validation text assembled by
                // ParseFaultException.
                throw new Exception(ParseFaultException(ex));
            }
        }

        /// <summary>
        /// Asks for the status of an earlier payment message, identified by OrgMessageId, and
        /// returns the references, status and first reason of its first transaction.
        /// </summary>
        public GetPaymentStatusReportResponse GetPaymentStatusReport(string OrgMessageId)
        {
            GetPaymentStatusReportRequestType gmrt = new GetPaymentStatusReportRequestType();
            gmrt.Document = new Document12();
            gmrt.Document.GetPayStsRpt = new GetPaymentStatusReport();
            gmrt.Document.GetPayStsRpt.OrgnlGrpInfAndSts = new OriginalGrpInfoAndStatus();
            gmrt.Document.GetPayStsRpt.OrgnlGrpInfAndSts.OrgnlMsgId = OrgMessageId;
            gmrt.Document.GetPayStsRpt.GrpHdr = new GrpHeader();
            gmrt.Document.GetPayStsRpt.GrpHdr.MsgId = new MessageId();
            // The header id is a full 36-character GUID string passed through
            // MetodyString.ZamienNieDozwoloneZnaki, not the 20-character prefix the report and
            // statement queries use.
            gmrt.Document.GetPayStsRpt.GrpHdr.MsgId.Id = NaszBankConnectorING.MetodyString.ZamienNieDozwoloneZnaki(System.Guid.NewGuid().ToString());
            // The creation time is local time taken from DateTime.Now.
            gmrt.Document.GetPayStsRpt.GrpHdr.CreDtTm = DateTime.Now;

            try
            {
                GetPaymentStatusReportResponseType response = CALREBEXClient.GetPaymentStatusReport(gmrt);
                GetPaymentStatusReportResponse res = new GetPaymentStatusReportResponse();
                int iRefTrans = Convert.ToInt32(response.Document.CstmrPmtStsRpt.OrgnlGrpInfAndSts.OrgnlNbOfTxs);

                // Unlike ParsePaymentStatusReportResponse, the message id returned here is the
                // payment-information id of the first block; only the first transaction's
                // references and status are read.
                res.OrgMessageId = response.Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].OrgnlPmtInfId;
                res.PrtryRef = response.Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].OrgnlInstrId;
                res.ClientRef = response.Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].OrgnlEndToEndId;
                // TxSts is converted by member name, so whatever name it holds must also exist in
                // LanteDex's TransactionIndividualStatus3Code, or Enum.Parse throws
                // ArgumentException.
                res.Status = (LanteDex.DataStructures.TransactionIndividualStatus3Code)Enum.Parse(typeof(LanteDex.DataStructures.TransactionIndividualStatus3Code), response.Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].TxSts.ToString());
                // The description is the first additional-info line of the first status reason, or
                // null when the response carries no reason.
                res.Description = response.Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].StsRsnInf?.FirstOrDefault()?.AddtlInf?.FirstOrDefault();

                return res;
            }
            catch (FaultException ex)
            {
                throw new Exception(ParseFaultException(ex));
            }
        }

        /// <summary>
        /// Sends a foreign transfer by building a domestic-style document first and then replacing
        /// the account, bank, priority, charge, service-level and contact parts that differ.
        /// </summary>
        public GetPaymentStatusReportResponse ForeignTransfer(LanteDex.DataStructures.PaymentMethod3Code paymentMethod, DateTime MadeDate, string InicajtorZlecenia, string InicajtorId, string ZleceniodawcaNazwa, string ZleceniodawcaKraj, string[] ZleceniodawcaAdres, string ZleceniodawcaRachunekIBAN,
                string ZleceniodawcaRachunekBIC, string InformacjaDodatkowa, string EndToEndId, decimal Amount, string KontrahentNazwa, string KontrahentKraj, string[] KontrahentAdres, string KontrahentKraj_OfRes,
                string KontrahentNrRachunku, string TytulPrzelewu, LanteDex.DataStructures.Priority2Code1 Priority, LanteDex.DataStructures.ChargeBearerType1Code2 RozliczenieOplat, string BankKontrahentNazwa, string BankKontrahentKraj, string[] BankKontrahentAdres,
    string KodTypuPlatnosci, string Waluta, string OsobaDoKontaktu, string OsobaDoKontaktuEmail, string InformacjeDlaBankuZleceniodawcy, string KH_SWIFT)
        {

            // Names, address lines, additional information and title are stripped of Polish
            // diacritics first. The builder gets TransferType.Krajowy, no split payment, KH_SWIFT
            // in its originator clearing-code slot and empty strings in the clearing-member and
            // counterparty clearing slots; the assignments below replace those bank blocks.
            TransferRequestType basicTransfer = PrepareBasicDomesticTrasfer(TransferType.Krajowy, paymentMethod, MadeDate, InicajtorZlecenia, InicajtorId, ZamienPolskieZnaki(ZleceniodawcaNazwa), ZleceniodawcaKraj, ZamienPolskieZnakiwTablicy(ZleceniodawcaAdres),
                ZleceniodawcaRachunekIBAN, KH_SWIFT, "", ZamienPolskieZnaki(InformacjaDodatkowa), EndToEndId, Amount,
                "", "", ZamienPolskieZnaki(KontrahentNazwa), KontrahentKraj, ZamienPolskieZnakiwTablicy(KontrahentAdres), KontrahentKraj_OfRes, KontrahentNrRachunku, ZamienPolskieZnaki(TytulPrzelewu), Waluta, false,
                "", "", "", false);//odjąent od tego, że nie wykorzystywany w dokumencie jest również wyliczany na podstawie waluty -> trzeba było przekazać z palca, że ma nie wchodzić w ten fragment obojętnie, co by tam nie było

            TransferRequestType transfer = new TransferRequestType();
            // transfer shares the builder's Document object, so the edits below change that same
            // document.
            transfer.Document = basicTransfer.Document;

            // The debtor account is replaced with the IBAN as a plain string item instead of the
            // builder's GenericAccountIdentification13.
            transfer.Document.CstmrCdtTrfInitn.PmtInf[0].DbtrAcct = new CashAccount163();
            transfer.Document.CstmrCdtTrfInitn.PmtInf[0].DbtrAcct.Id = new AccountIdentification4Choice3();
            transfer.Document.CstmrCdtTrfInitn.PmtInf[0].DbtrAcct.Id.Item = ZleceniodawcaRachunekIBAN;
            // New FinInstnId objects discard the clearing-member blocks the builder created,
            // leaving the debtor bank identified by BIC only and the creditor bank by BIC, name
            // and postal address.
            transfer.Document.CstmrCdtTrfInitn.PmtInf[0].DbtrAgt.FinInstnId = new FinancialInstitutionIdentification73();
            transfer.Document.CstmrCdtTrfInitn.PmtInf[0].DbtrAgt.FinInstnId.BIC = ZleceniodawcaRachunekBIC;
            transfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].CdtrAgt.FinInstnId = new FinancialInstitutionIdentification73();
            transfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].CdtrAgt.FinInstnId.BIC = KH_SWIFT;
            transfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].CdtrAgt.FinInstnId.Nm = BankKontrahentNazwa;
            transfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].CdtrAgt.FinInstnId.PstlAdr = new PostalAddress63();
            transfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].CdtrAgt.FinInstnId.PstlAdr.Ctry = BankKontrahentKraj;
            transfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].CdtrAgt.FinInstnId.PstlAdr.AdrLine = BankKontrahentAdres;
            // PaymentTypeInformation19 is created fresh here; the builder left it unset because
            // split payment was off, so nothing is lost.
            transfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf = new PaymentTypeInformation19();
            // XmlSerializer writes an optional value-type element only when its Specified flag is
            // true, so without these two flags priority and charge bearer would be left out of the
            // request.
            transfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.InstrPrtySpecified = true;
            // Priority is mapped to the proxy enum by member name, and a name missing there makes
            // Enum.Parse throw ArgumentException.
            transfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.InstrPrty = (CALREBEXBankConnector.Priority2Code1)Enum.Parse(typeof(CALREBEXBankConnector.Priority2Code1), Priority.ToString());
            // Charges are mapped from RozliczenieOplat by member name.
            transfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].ChrgBr = (CALREBEXBankConnector.ChargeBearerType1Code2)Enum.Parse(typeof(CALREBEXBankConnector.ChargeBearerType1Code2), RozliczenieOplat.ToString());
            transfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].ChrgBrSpecified = true;
            transfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.SvcLvl = new ServiceLevel8Choice1();
            transfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.SvcLvl.ItemElementName = ItemChoiceType50.Cd;
            // KodTypuPlatnosci becomes the service-level code of the transaction.
            transfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.SvcLvl.Item = KodTypuPlatnosci;
            transfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].CdtrAcct = new CashAccount163();
            transfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].CdtrAcct.Id = new AccountIdentification4Choice3();
            // Char.IsLetter counts letters anywhere in the number. "1234567890" with
            // KontrahentKraj "CZ" is sent as "CZ1234567890"; a number that already contains any
            // letter is sent unchanged.
            if (KontrahentNrRachunku.Count(Char.IsLetter) == 0) // To wyjątek

            {
                transfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].CdtrAcct.Id.Item = new GenericAccountIdentification13() { Id = KontrahentKraj + KontrahentNrRachunku }; // Do Czeskich adrwsów trzeba przesyłać jako numer rachiunku kraj+numer rachiunku 

            }
            else
                transfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].CdtrAcct.Id.Item = new GenericAccountIdentification13() { Id = KontrahentNrRachunku };
            // The caller's contact person and e-mail replace the InformacjaDodatkowa value the
            // base builder put in InstrForDbtrAgt.
            transfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].InstrForDbtrAgt = "CONTACT_TELECOM=\"" + OsobaDoKontaktu + "\";\"" + OsobaDoKontaktuEmail + "\";";

            try
            {
                // The document goes through the ForeignTransfer operation, and only the first
                // transaction's status is returned.
                GetPaymentStatusReportResponseType response = CALREBEXClient.ForeignTransfer(transfer);
                return ParsePaymentStatusReportResponse(response.Document);
            }
            catch (FaultException ex)
            {
                throw new Exception(ParseFaultException(ex));
            }

        }
        /// <summary>
        /// Replaces the nine lowercase and nine uppercase Polish diacritic letters with their base
        /// Latin letters, so "Łódź" becomes "Lodz". Every other character is kept, and a null
        /// argument throws NullReferenceException on the first Replace.
        /// </summary>
        public string ZamienPolskieZnaki(string s)
        {
            string x = s;

            x = x.Replace("ą", "a");
            x = x.Replace("ć", "c");
            x = x.Replace("ę", "e");
            x = x.Replace("ł", "l");
            x = x.Replace("ń", "n");
            x = x.Replace("ó", "o");
            x = x.Replace("ś", "s");
            x = x.Replace("ź", "z");
            x = x.Replace("ż", "z");


            x = x.Replace("Ą", "A");
            x = x.Replace("Ć", "C");
            x = x.Replace("Ę", "E");
            x = x.Replace("Ł", "L");
            x = x.Replace("Ń", "N");
            x = x.Replace("Ó", "O");
            x = x.Replace("Ś", "S");
            x = x.Replace("Ź", "Z");
            x = x.Replace("Ż", "Z");

            return x;

        }

        /// <summary>
        /// x is the same array object as s, so every element is rewritten in place, the caller's
        /// array changes too, and the return value is that same array. A null array or a null
        /// element throws NullReferenceException.
        /// </summary>
        public string[] ZamienPolskieZnakiwTablicy(string[] s)
        {
            string[] x = s;

            int i = 0;
            foreach (var item in s)
            {
                x[i] = item;


                x[i] = x[i].Replace("ą", "a");
                x[i] = x[i].Replace("ć", "c");
                x[i] = x[i].Replace("ę", "e");
                x[i] = x[i].Replace("ł", "l");
                x[i] = x[i].Replace("ń", "n");
                x[i] = x[i].Replace("ó", "o");
                x[i] = x[i].Replace("ś", "s");
                x[i] = x[i].Replace("ź", "z");
                x[i] = x[i].Replace("ż", "z");


                x[i] = x[i].Replace("Ą", "A");
                x[i] = x[i].Replace("Ć", "C");
                x[i] = x[i].Replace("Ę", "E");
                x[i] = x[i].Replace("Ł", "L");
                x[i] = x[i].Replace("Ń", "N");
                x[i] = x[i].Replace("Ó", "O");
                x[i] = x[i].Replace("Ś", "S");
                x[i] = x[i].Replace("Ź", "Z");
                x[i] = x[i].Replace("Ż", "Z");

                i++;
            }
            return x;

        }


        /// <summary>
        /// Passes every argument positionally to PrepareBasicDomesticTrasfer as a Krajowy transfer
        /// and sends the result unchanged through the DomesticTransfer operation. VAT, NIP and
        /// NrFaktury only take effect when SplitPayment is true, and the builder always receives
        /// false as its last flag.
        /// </summary>
        public GetPaymentStatusReportResponse DomesticTransfer(LanteDex.DataStructures.PaymentMethod3Code MetodaPlatnosci, DateTime Data_Przelewu, string ID_Zlecenia, string InicajtorId, string FIRMA_Nazwa,
            string FIRMA_Kraj, string[] FIRMA_Adres, string FIRMA_RachunekIBAN, string FIRMA_Swift, string FIRMA_KOD_2_8_ZKONTA, string InformacjaDodatkowa, string Referencja, decimal Kwota, string KH_Swift, string KH_KOD_2_8_ZKONTA,
            string KH_Nazwa, string KH_Kraj, string[] KH_Adres, string KH_Kraj_OfRes, string KH_NrRachunku, string Szczegoly, string Waluta, bool SplitPayment, string VAT, string NIP, string NrFaktury, bool Podpis)
        {
            TransferRequestType basicTransfer = PrepareBasicDomesticTrasfer(TransferType.Krajowy, MetodaPlatnosci, Data_Przelewu, ID_Zlecenia, InicajtorId, FIRMA_Nazwa,
                  FIRMA_Kraj, FIRMA_Adres, FIRMA_RachunekIBAN, FIRMA_Swift, FIRMA_KOD_2_8_ZKONTA, InformacjaDodatkowa, Referencja, Kwota, KH_Swift, KH_KOD_2_8_ZKONTA, KH_Nazwa,
                  KH_Kraj, KH_Adres, KH_Kraj_OfRes, KH_NrRachunku, Szczegoly, Waluta, SplitPayment, VAT, NIP, NrFaktury, false);
            try
            {
                GetPaymentStatusReportResponseType response = CALREBEXClient.DomesticTransfer(basicTransfer);
                return ParsePaymentStatusReportResponse(response.Document);
            }
            catch (FaultException ex)
            {
                throw new Exception(ParseFaultException(ex));
            }
        }


        /// <summary>
        /// Builds a tax payment as a Zagraniczny transfer in PLN with an empty title, so the
        /// builder adds no remittance text and no creditor postal address. Arguments reach the
        /// builder by position: ZleceniodawcaRachunekClrSysId becomes the debtor clearing code,
        /// ZleceniodawcaSWIFT the debtor member id, ClearingSystemIdentification the creditor
        /// clearing code and KH_SWIFT the creditor member id.
        /// </summary>
        public GetPaymentStatusReportResponse ZUSTransfer(LanteDex.DataStructures.PaymentMethod3Code paymentMethod, DateTime MadeDate, string InicajtorZlecenia, string InicajtorId, string ZleceniodawcaNazwa, string ZleceniodawcaKraj, string[] ZleceniodawcaAdres, string ZleceniodawcaRachunekIBAN, string ZleceniodawcaRachunekClrSysId, string ZleceniodawcaSWIFT,
            string InformacjaDodatkowa, string EndToEndId, decimal Amount, string ClearingSystemIdentification, string KH_SWIFT, string KontrahentNazwa, string KontrahentKraj, string[] KontrahentAdres, string KontrahentKraj_OfRes, string KontrahentNrRachunku,
            string CategoryPurpose, string TaxId, string RegnId, string Tp, string AddtlInf)
        {
            TransferRequestType basicTransfer = PrepareBasicDomesticTrasfer(TransferType.Zagraniczny, paymentMethod, MadeDate, InicajtorZlecenia, InicajtorId, ZleceniodawcaNazwa, ZleceniodawcaKraj, ZleceniodawcaAdres, ZleceniodawcaRachunekIBAN, ZleceniodawcaRachunekClrSysId, ZleceniodawcaSWIFT,
                InformacjaDodatkowa, EndToEndId, Amount, ClearingSystemIdentification, KH_SWIFT, KontrahentNazwa, KontrahentKraj, KontrahentAdres, KontrahentKraj_OfRes, KontrahentNrRachunku, "", "PLN", false,
                "", "", "", false);

            // The builder left PmtTpInf unset because split payment is off, so nothing is
            // overwritten here; Purp still carries the PLKR item the builder set.
            basicTransfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf = new PaymentTypeInformation19();
            basicTransfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.CtgyPurp = new CategoryPurpose1Choice1();
            basicTransfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.CtgyPurp.ItemElementName = ItemChoiceType52.Cd;
            basicTransfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.CtgyPurp.Item = CategoryPurpose;
            // The tax block identifies the debtor by TaxId and RegnId.
            basicTransfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax = new TaxInformation32();
            basicTransfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Dbtr = new TaxParty22();
            basicTransfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Dbtr.TaxId = TaxId;
            basicTransfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Dbtr.RegnId = RegnId;
            // Exactly one tax record is sent, holding Tp and AddtlInf.
            basicTransfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd = new TaxRecord12[1];
            basicTransfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd[0] = new TaxRecord12();
            basicTransfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd[0].Tp = Tp;
            basicTransfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd[0].AddtlInf = AddtlInf;



            try
            {
                // The tax payment goes through the DomesticTransfer operation, the same one
                // DomesticTransfer uses.
                GetPaymentStatusReportResponseType response = CALREBEXClient.DomesticTransfer(basicTransfer);
                return ParsePaymentStatusReportResponse(response.Document);
            }
            catch (FaultException ex)
            {
                throw new Exception(ParseFaultException(ex));
            }
        }

        /// <summary>
        /// Works like ZUSTransfer, with the same positional mapping into the builder and the same
        /// Zagraniczny, PLN and empty-title settings, except that the single tax record also
        /// carries FrmsCd.
        /// </summary>
        public GetPaymentStatusReportResponse USTransfer(LanteDex.DataStructures.PaymentMethod3Code paymentMethod, DateTime MadeDate, string InicajtorZlecenia, string InicajtorId, string ZleceniodawcaNazwa, string ZleceniodawcaKraj, string[] ZleceniodawcaAdres, string ZleceniodawcaRachunekIBAN, string ZleceniodawcaRachunekClrSysId, string ZleceniodawcaSWIFT,
            string InformacjaDodatkowa, string EndToEndId, decimal Amount, string ClearingSystemIdentification, string KH_SWIFT, string KontrahentNazwa, string KontrahentKraj, string[] KontrahentAdres, string KontrahentKraj_OfRes, string KontrahentNrRachunku,
            string CategoryPurpose, string TaxId, string RegnId, string FrmsCd, string Tp, string AddtlInf)
        {
            TransferRequestType basicTransfer = PrepareBasicDomesticTrasfer(TransferType.Zagraniczny, paymentMethod, MadeDate, InicajtorZlecenia, InicajtorId, ZleceniodawcaNazwa, ZleceniodawcaKraj, ZleceniodawcaAdres, ZleceniodawcaRachunekIBAN, ZleceniodawcaRachunekClrSysId, ZleceniodawcaSWIFT,
                InformacjaDodatkowa, EndToEndId, Amount, ClearingSystemIdentification, KH_SWIFT, KontrahentNazwa, KontrahentKraj, KontrahentAdres, KontrahentKraj_OfRes, KontrahentNrRachunku, "", "PLN", false,
                "", "", "", false);

            basicTransfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf = new PaymentTypeInformation19();
            basicTransfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.CtgyPurp = new CategoryPurpose1Choice1();
            basicTransfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.CtgyPurp.ItemElementName = ItemChoiceType52.Cd;
            basicTransfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.CtgyPurp.Item = CategoryPurpose;
            basicTransfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax = new TaxInformation32();
            basicTransfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Dbtr = new TaxParty22();
            basicTransfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Dbtr.TaxId = TaxId;
            basicTransfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Dbtr.RegnId = RegnId;
            basicTransfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd = new TaxRecord12[1];
            basicTransfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd[0] = new TaxRecord12();
            basicTransfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd[0].Tp = Tp;
            // FrmsCd is the only field this method adds beyond what ZUSTransfer sends.
            basicTransfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd[0].FrmsCd = FrmsCd;
            basicTransfer.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd[0].AddtlInf = AddtlInf;



            try
            {
                // Sent through the DomesticTransfer operation and reduced to the first
                // transaction's status.
                GetPaymentStatusReportResponseType response = CALREBEXClient.DomesticTransfer(basicTransfer);
                return ParsePaymentStatusReportResponse(response.Document);
            }
            catch (FaultException ex)
            {
                throw new Exception(ParseFaultException(ex));
            }
        }

        /// <summary>
        /// Reduces a transfer reply to one result: the original message id from the group
        /// information, plus the references, status and first reason text of the first transaction
        /// in the first payment block. Further blocks or transactions are ignored, and a reply
        /// without at least one of each throws.
        /// </summary>
        private GetPaymentStatusReportResponse ParsePaymentStatusReportResponse(Document13 Document)
        {
            GetPaymentStatusReportResponse res = new GetPaymentStatusReportResponse();
            int iRefTrans = Convert.ToInt32(Document.CstmrPmtStsRpt.OrgnlGrpInfAndSts.OrgnlNbOfTxs);

            res.OrgMessageId = Document.CstmrPmtStsRpt.OrgnlGrpInfAndSts.OrgnlMsgId;

            res.PrtryRef = Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].OrgnlInstrId;
            res.ClientRef = Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].OrgnlEndToEndId;
            // The status is mapped by member name, as in GetPaymentStatusReport, and an unknown
            // name makes Enum.Parse throw ArgumentException.
            res.Status = (LanteDex.DataStructures.TransactionIndividualStatus3Code)Enum.Parse(typeof(LanteDex.DataStructures.TransactionIndividualStatus3Code), Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].TxSts.ToString());
            // The null-conditionals make Description null when there is no reason or no additional
            // info, instead of throwing.
            res.Description = Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].StsRsnInf?.FirstOrDefault()?.AddtlInf?.FirstOrDefault();

            return res;
        }

        /// <summary>
        /// Builds a credit-transfer initiation with one group header, one payment block and one
        /// transaction, used by all four transfer methods. Type Zagraniczny drops the plain
        /// remittance title and the creditor postal address. SplitPayment switches purpose and
        /// remittance to the structured split-payment form. Both banks are identified by a
        /// clearing-system code plus member id.
        /// </summary>
        private TransferRequestType PrepareBasicDomesticTrasfer(TransferType Type, LanteDex.DataStructures.PaymentMethod3Code paymentMethod, DateTime MadeDate, string InicajtorZlecenia, string InicajtorId, string ZleceniodawcaNazwa, string ZleceniodawcaKraj, string[] ZleceniodawcaAdres, string ZleceniodawcaRachunekIBAN, string ZleceniodawcaSWIFT,
            string FIRMA_KOD_2_8_ZKONTA, string InformacjaDodatkowa, string EndToEndId, decimal Amount, string KH_SWIFT, string KH_KOD_2_8_ZKONTA, string KontrahentNazwa, string KontrahentKraj, string[] KontrahentAdres, string KontrahentKraj_OfRes, string KontrahentNrRachunku,
            string TytulPrzelewu, string Waluta, bool SplitPayment, string VAT, string NIP, string NrFaktury, bool PodpisXades)
        {

            // Backslashes in the title and counterparty name become forward slashes before
            // anything else, so the split-payment text and the logged title also carry slashes; a
            // null title or name throws NullReferenceException here.
            TytulPrzelewu = TytulPrzelewu.Replace(@"\", "/");
            KontrahentNazwa = KontrahentNazwa.Replace(@"\", "/");
            // These calls record the incoming clearing codes, additional information and
            // end-to-end id through log.Log before any validation.
            log.Log("start", "", "", cnnNB.ConnectionString, "BGZ_BNPP", "PrepareBasicDomesticTrasfer", 818);

            log.Log("FIRMA_KOD_2_8_ZKONTA", FIRMA_KOD_2_8_ZKONTA, "", cnnNB.ConnectionString, "BGZ_BNPP", "PrepareBasicDomesticTrasfer", 819);
            log.Log("ZleceniodawcaSWIFT", ZleceniodawcaSWIFT, "", cnnNB.ConnectionString, "BGZ_BNPP", "PrepareBasicDomesticTrasfer", 820);
            log.Log("KH_KOD_2_8_ZKONTA", KH_KOD_2_8_ZKONTA, "", cnnNB.ConnectionString, "BGZ_BNPP", "PrepareBasicDomesticTrasfer", 821);
            log.Log("KH_SWIFT", KH_SWIFT, "", cnnNB.ConnectionString, "BGZ_BNPP", "PrepareBasicDomesticTrasfer", 822);
            log.Log("InformacjaDodatkowa", InformacjaDodatkowa, "", cnnNB.ConnectionString, "BGZ_BNPP", "PrepareBasicDomesticTrasfer", 823);
            log.Log("EndToEndId", EndToEndId, "", cnnNB.ConnectionString, "BGZ_BNPP", "PrepareBasicDomesticTrasfer", 824);

            // Both address arrays must hold one or two lines; null, empty or three-line arrays
            // throw before any document is built, so a failing call sends nothing to the bank.
            if ((ZleceniodawcaAdres == null) || (ZleceniodawcaAdres.Count() < 1 || ZleceniodawcaAdres.Count() > 2))
                throw new Exception("Adres Zleceniodawcy może zawierać od 1 do 2 elementów");

            if ((KontrahentAdres == null) || KontrahentAdres.Count() < 1 || KontrahentAdres.Count() > 2)
                throw new Exception("Adres Kontrahenta może zawierać od 1 do 2 elementów");

            TransferRequestType trr = new TransferRequestType();
            trr.Document = new Document17();
            trr.Document.CstmrCdtTrfInitn = new CustomerCreditTransferInitiationV03();

            trr.Document.CstmrCdtTrfInitn.GrpHdr = new GroupHeader32();
            // The group message id is the first 20 characters of a new GUID string, dashes
            // included.
            trr.Document.CstmrCdtTrfInitn.GrpHdr.MsgId = System.Guid.NewGuid().ToString().Substring(0, 20); //godzina-minuta-milisekunda lub lepiej guid
            trr.Document.CstmrCdtTrfInitn.GrpHdr.CreDtTm = System.DateTime.Now;
            // NbOfTxs is the string "1" because exactly one transaction is built below.
            trr.Document.CstmrCdtTrfInitn.GrpHdr.NbOfTxs = "1";
            trr.Document.CstmrCdtTrfInitn.GrpHdr.InitgPty = new PartyIdentification324();
            trr.Document.CstmrCdtTrfInitn.GrpHdr.InitgPty.Nm = InicajtorZlecenia;
            trr.Document.CstmrCdtTrfInitn.GrpHdr.InitgPty.Id = new Party6Choice3();
            OrganisationIdentification43 oi = new OrganisationIdentification43();
            oi.Othr = new GenericOrganisationIdentification13[1];
            oi.Othr[0] = new GenericOrganisationIdentification13();
            oi.Othr[0].Id = InicajtorId;
            trr.Document.CstmrCdtTrfInitn.GrpHdr.InitgPty.Id.Item = oi;


            trr.Document.CstmrCdtTrfInitn.PmtInf = new PaymentInstructionInformation3[1];


            PaymentInstructionInformation3 pi = new PaymentInstructionInformation3();
            // PmtInfId is MadeDate formatted by DateTime.ToString() in the current thread culture,
            // so two transfers with the same MadeDate get the same payment-information id.
            pi.PmtInfId = MadeDate.ToString();
            // The payment method is mapped to the proxy enum by member name.
            pi.PmtMtd = (CALREBEXBankConnector.PaymentMethod3Code)Enum.Parse(typeof(CALREBEXBankConnector.PaymentMethod3Code), paymentMethod.ToString());
            pi.ReqdExctnDt = MadeDate;
            pi.Dbtr = new PartyIdentification324();
            pi.Dbtr.Nm = ZleceniodawcaNazwa;
            pi.Dbtr.PstlAdr = new PostalAddress63();
            pi.Dbtr.PstlAdr.Ctry = ZleceniodawcaKraj;
            pi.Dbtr.PstlAdr.AdrLine = ZleceniodawcaAdres;
            pi.DbtrAcct = new CashAccount163();
            pi.DbtrAcct.Id = new AccountIdentification4Choice3();
            // The debtor IBAN is wrapped as a generic account identification; ForeignTransfer
            // replaces it with a plain string.
            GenericAccountIdentification13 gai = new GenericAccountIdentification13();
            gai.Id = ZleceniodawcaRachunekIBAN;
            pi.DbtrAcct.Id.Item = gai;
            pi.DbtrAgt = new BranchAndFinancialInstitutionIdentification43();
            pi.DbtrAgt.FinInstnId = new FinancialInstitutionIdentification73();
            pi.DbtrAgt.FinInstnId.ClrSysMmbId = new ClearingSystemMemberIdentification23();
            pi.DbtrAgt.FinInstnId.ClrSysMmbId.ClrSysId = new ClearingSystemIdentification2Choice3();
            // The debtor bank is a clearing-system member: the value in the ZleceniodawcaSWIFT
            // parameter becomes the clearing-system code and FIRMA_KOD_2_8_ZKONTA the member id.
            pi.DbtrAgt.FinInstnId.ClrSysMmbId.ClrSysId.ItemElementName = ItemChoiceType48.Cd;
            pi.DbtrAgt.FinInstnId.ClrSysMmbId.ClrSysId.Item = ZleceniodawcaSWIFT;
            pi.DbtrAgt.FinInstnId.ClrSysMmbId.MmbId = FIRMA_KOD_2_8_ZKONTA;


            pi.CdtTrfTxInf = new CreditTransferTransactionInformation10[1];
            pi.CdtTrfTxInf[0] = new CreditTransferTransactionInformation10();
            // InformacjaDodatkowa goes into the instructions for the debtor's bank.
            pi.CdtTrfTxInf[0].InstrForDbtrAgt = InformacjaDodatkowa;
            pi.CdtTrfTxInf[0].PmtId = new PaymentIdentification1();

            // A null or empty end-to-end id is sent as the literal "not provided".
            if (string.IsNullOrEmpty(EndToEndId))
                EndToEndId = "not provided";

            pi.CdtTrfTxInf[0].PmtId.EndToEndId = EndToEndId;
            pi.CdtTrfTxInf[0].Amt = new AmountType3Choice1();

            // The amount is sent with Waluta as its currency, exactly as passed in.
            ActiveOrHistoricCurrencyAndAmount3 aoh = new ActiveOrHistoricCurrencyAndAmount3();
            aoh.Ccy = Waluta;
            aoh.Value = Amount;
            pi.CdtTrfTxInf[0].Amt.Item = aoh;

            pi.CdtTrfTxInf[0].CdtrAgt = new BranchAndFinancialInstitutionIdentification43();
            pi.CdtTrfTxInf[0].CdtrAgt.FinInstnId = new FinancialInstitutionIdentification73();
            pi.CdtTrfTxInf[0].CdtrAgt.FinInstnId.ClrSysMmbId = new ClearingSystemMemberIdentification23();
            pi.CdtTrfTxInf[0].CdtrAgt.FinInstnId.ClrSysMmbId.ClrSysId = new ClearingSystemIdentification2Choice3();
            pi.CdtTrfTxInf[0].CdtrAgt.FinInstnId.ClrSysMmbId.ClrSysId.ItemElementName = ItemChoiceType48.Cd;
            // The creditor bank is described the same way, with KH_SWIFT as clearing-system code
            // and KH_KOD_2_8_ZKONTA as member id.
            pi.CdtTrfTxInf[0].CdtrAgt.FinInstnId.ClrSysMmbId.ClrSysId.Item = KH_SWIFT;
            pi.CdtTrfTxInf[0].CdtrAgt.FinInstnId.ClrSysMmbId.MmbId = KH_KOD_2_8_ZKONTA;

            // Purp always gets the Prtry element name, but its item is PLKR only for ordinary
            // transfers; split payment leaves it empty and sets category purpose SPLI instead.
            pi.CdtTrfTxInf[0].Purp = new Purpose2Choice2();
            pi.CdtTrfTxInf[0].Purp.ItemElementName = ItemChoiceType54.Prtry;
            if (SplitPayment)
            {
                pi.CdtTrfTxInf[0].PmtTpInf = new PaymentTypeInformation19();
                pi.CdtTrfTxInf[0].PmtTpInf.CtgyPurp = new CategoryPurpose1Choice1();
                pi.CdtTrfTxInf[0].PmtTpInf.CtgyPurp.ItemElementName = ItemChoiceType52.Cd;
                pi.CdtTrfTxInf[0].PmtTpInf.CtgyPurp.Item = "SPLI";
            }
            else
            {
                pi.CdtTrfTxInf[0].Purp.Item = "PLKR";
            }


            if (SplitPayment)
            {
                log.Log("Split Payment", "", "", cnnNB.ConnectionString, "BGZ_BNPP", "PrepareBasicDomesticTrasfer", 927);
                // The structured remittance carries the invoice number, the VAT amount in PLN and
                // the NIP as the invoicer's organisation id; the same data is repeated below as
                // one unstructured line.
                pi.CdtTrfTxInf[0].RmtInf = new RemittanceInformation53();
                pi.CdtTrfTxInf[0].RmtInf.Strd = new StructuredRemittanceInformation73[1];
                pi.CdtTrfTxInf[0].RmtInf.Strd[0] = new StructuredRemittanceInformation73();
                pi.CdtTrfTxInf[0].RmtInf.Strd[0].RfrdDocInf = new ReferredDocumentInformation33[1];
                pi.CdtTrfTxInf[0].RmtInf.Strd[0].RfrdDocInf[0] = new ReferredDocumentInformation33();
                pi.CdtTrfTxInf[0].RmtInf.Strd[0].RfrdDocInf[0].Nb = NrFaktury;
                log.Log("vat", "", "", cnnNB.ConnectionString, "BGZ_BNPP", "PrepareBasicDomesticTrasfer", 936);

                pi.CdtTrfTxInf[0].RmtInf.Strd[0].RfrdDocAmt = new RemittanceAmount13();
                pi.CdtTrfTxInf[0].RmtInf.Strd[0].RfrdDocAmt.TaxAmt = new ActiveOrHistoricCurrencyAndAmount3();
                // VAT is parsed with either separator as the decimal point for the tax amount, and
                // the tax currency is always PLN.
                pi.CdtTrfTxInf[0].RmtInf.Strd[0].RfrdDocAmt.TaxAmt.Value = Convert.ToDecimal(VAT?.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);

                pi.CdtTrfTxInf[0].RmtInf.Strd[0].RfrdDocAmt.TaxAmt.Ccy = "PLN";
                log.Log("nip", "", "", cnnNB.ConnectionString, "BGZ_BNPP", "PrepareBasicDomesticTrasfer", 942);

                pi.CdtTrfTxInf[0].RmtInf.Strd[0].Invcr = new PartyIdentification324();
                pi.CdtTrfTxInf[0].RmtInf.Strd[0].Invcr.Id = new Party6Choice3() { Item = new OrganisationIdentification43() { Othr = new GenericOrganisationIdentification13[] { new GenericOrganisationIdentification13() { Id = NIP } } } };
                // The opening quote is added and later removed by Remove(0, 1), then every | is
                // stripped. VAT "23.50", NIP "1234567890", invoice "FV/1" and title "Towar" give
                // /VAT/23,50/IDC/1234567890/INV/FV/1/TXT/Towar.
                string s = "\"";
                string tytulp = "";
                tytulp += s;
                tytulp += "/VAT/" + VAT.Replace(".", ",");
                tytulp += "/IDC/" + NIP;
                // The invoice number is cut to 33 characters only here, after its full value was
                // already put into RfrdDocInf above.
                NrFaktury = MySubstring(NrFaktury, 0, 33);
                tytulp += "/INV/" + NrFaktury;

                //to dodałem ze względu na wymogi banku dla takich przelewów
                tytulp += "/TXT/" + MySubstring(TytulPrzelewu, 0, 33);

                tytulp = tytulp.Remove(0, 1).Replace("|", "");

                log.Log("SplitText:" + tytulp, "", "", cnnNB.ConnectionString, "BGZ_BNPP", "PrepareBasicDomesticTrasfer", 960);
                pi.CdtTrfTxInf[0].RmtInf.Ustrd = new string[] { tytulp };

            }
            else
            {
                // For a Zagraniczny transfer without split payment no remittance information is
                // sent at all.
                if (Type != TransferType.Zagraniczny)
                {
                    log.Log("TytulPrzelewu:" + TytulPrzelewu, "", "", cnnNB.ConnectionString, "BGZ_BNPP", "PrepareBasicDomesticTrasfer", 968);
                    pi.CdtTrfTxInf[0].RmtInf = new RemittanceInformation53();
                    pi.CdtTrfTxInf[0].RmtInf.Ustrd = new string[] { TytulPrzelewu };
                }
            }

            pi.CdtTrfTxInf[0].Cdtr = new PartyIdentification324();
            pi.CdtTrfTxInf[0].Cdtr.Nm = KontrahentNazwa;
            // The creditor name is always sent, but postal address and country of residence only
            // for non-Zagraniczny transfers.
            if (Type != TransferType.Zagraniczny)
            {
                pi.CdtTrfTxInf[0].Cdtr.PstlAdr = new PostalAddress63();
                pi.CdtTrfTxInf[0].Cdtr.PstlAdr.Ctry = KontrahentKraj;
                pi.CdtTrfTxInf[0].Cdtr.PstlAdr.AdrLine = KontrahentAdres;
                pi.CdtTrfTxInf[0].Cdtr.CtryOfRes = KontrahentKraj_OfRes;

            }
            pi.CdtTrfTxInf[0].CdtrAcct = new CashAccount163();
            pi.CdtTrfTxInf[0].CdtrAcct.Id = new AccountIdentification4Choice3();
            // The creditor account number is sent as given, as a generic id; ForeignTransfer
            // replaces this item.
            pi.CdtTrfTxInf[0].CdtrAcct.Id.Item = new GenericAccountIdentification13() { Id = KontrahentNrRachunku };

            // Callers edit PmtInf[0] and CdtTrfTxInf[0] of the returned document directly after
            // this point.
            trr.Document.CstmrCdtTrfInitn.PmtInf[0] = pi;

            return trr;
        }

        /// <summary>
        /// Returns at most iLength characters from iStart without throwing. ("ABCDEF", 0, 3) gives
        /// "ABC", ("AB", 0, 33) gives "AB", and ("AB", 5, 3) gives "".
        /// </summary>
        public static string MySubstring(string sTekst, int iStart, int iLength)
        {
            string sRet;
            try
            {
                // A start at or past the end gives an empty string; a range running past the end
                // is shortened to the rest of the text.
                if (sTekst.Length > iStart)
                {
                    if (sTekst.Length > (iStart + iLength))
                    {
                        sRet = sTekst.Substring(iStart, iLength);
                    }
                    else
                    {
                        sRet = sTekst.Substring(iStart);
                    }
                }
                else
                {
                    sRet = "";
                }
            }
            catch
            {
                // Any exception, such as a null text or a negative start or length, yields an
                // empty string.
                sRet = "";
            }

            return sRet;
        }

        /// <summary>
        /// Fetches the statement of one IBAN for one date and maps each entry into a
        /// GetStatementResponsePos. Returns null for Saturdays and Sundays and for the no-data
        /// faults handled in the catch.
        /// </summary>
        public GetStatementResponse GetStatement(string RachunekIBAN, DateTime DataWyciagu)
        {
            GetStatementRequestType getSTRT = new GetStatementRequestType();
            getSTRT.Document = new Document5();
            getSTRT.Document.GetStmt = new GetStatement();
            getSTRT.Document.GetStmt.MsgId = new MessageIdentyfication1();
            // Same 20-character GUID prefix scheme as the account report query.
            getSTRT.Document.GetStmt.MsgId.Id = System.Guid.NewGuid().ToString().Substring(0, 20);
            getSTRT.Document.GetStmt.StmtQryDef = new StatementQueryDefinition();
            getSTRT.Document.GetStmt.StmtQryDef.StmtCrit = new StatementCriteria();
            getSTRT.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit = new NewCriteria1();
            getSTRT.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit = new SearchCriteria1();

            getSTRT.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.AcctId = new AccountIdentification1();
            getSTRT.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.AcctId.EQ = new AccountIdentification3Choice1();
            getSTRT.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.AcctId.EQ.ItemElementName = ItemChoiceType22.IBAN;
            getSTRT.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.AcctId.EQ.Item = RachunekIBAN;

            getSTRT.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.StmtValDt = new StatementValueSearch();
            getSTRT.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.StmtValDt.DtSch = new DatePeriodDetails4();
            getSTRT.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.StmtValDt.DtSch.Item = new DatePeriodDetails2();
            // The statement date itself is the value sent in DtSch.Item.
            getSTRT.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.StmtValDt.DtSch.Item = DataWyciagu;
            // The PDF format is requested, while only the structured entries of the reply are
            // mapped below.
            getSTRT.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.StmtFrmt = StatementFormat.PDF;


            // Saturdays and Sundays return null without calling the service; GetStatementByPeriod
            // treats that null as no statement and skips the day.
            if ((DataWyciagu.DayOfWeek == DayOfWeek.Saturday) || (DataWyciagu.DayOfWeek == DayOfWeek.Sunday)) return null;
            try
            {
                GetStatementResponseType response = CALREBEXClient.GetStatement(getSTRT);
                // The reply item is cast to Document6, and only the first statement in it is read.
                Document6 Response = (Document6)response.Item;
                AccountStatement2 account = Response.BkToCstmrStmt.Stmt[0];
                GetStatementResponse res = new GetStatementResponse();
                // Each entry becomes one position; an entry-less statement gives a result with no
                // positions and no statement number set.
                foreach (ReportEntry21 stat in account.Ntry)
                {
                    GetStatementResponsePos rpt = new GetStatementResponsePos();
                    // DataOperacji is the requested statement date, while both booking fields come
                    // from the entry's booking date.
                    rpt.DataOperacji = DataWyciagu;
                    rpt.DataKsiegowania = stat.BookgDt.Item;
                    rpt.DataICzasUtworzenia = stat.BookgDt.Item;

                    // The bank transaction domain code is kept as a fallback for empty details
                    // below.
                    string operacja = stat?.BkTxCd?.Domn?.Cd;
                    // Creditor is checked first and debtor second, so when both exist the debtor's
                    // data wins. Kontrahent is the name followed directly by the first address
                    // line: "ABC" and "Street 1" give "ABCStreet 1".
                    if (stat.NtryDtls[0].TxDtls[0]?.RltdPties?.Cdtr != null)
                    {
                        rpt.Kontrahent = stat?.NtryDtls[0]?.TxDtls[0]?.RltdPties?.Cdtr?.Nm + stat?.NtryDtls[0]?.TxDtls[0]?.RltdPties?.Cdtr?.PstlAdr?.AdrLine?[0];
                        rpt.Kraj = stat?.NtryDtls[0]?.TxDtls[0]?.RltdPties?.Cdtr?.PstlAdr?.Ctry ?? "";
                        rpt.KontoKontrahenta = stat?.NtryDtls[0]?.TxDtls[0].RltdPties?.CdtrAcct?.Id?.Item?.ToString() ?? "";
                    }
                    if (stat.NtryDtls[0].TxDtls[0]?.RltdPties?.Dbtr != null)
                    {
                        rpt.Kontrahent = stat?.NtryDtls[0]?.TxDtls[0]?.RltdPties?.Dbtr?.Nm + stat?.NtryDtls[0]?.TxDtls[0]?.RltdPties.Dbtr?.PstlAdr?.AdrLine?[0];
                        rpt.Kraj = stat?.NtryDtls[0]?.TxDtls[0]?.RltdPties.Dbtr?.PstlAdr?.Ctry ?? "";
                        // In the debtor branch a missing account leaves KontoKontrahenta null
                        // instead of empty.
                        rpt.KontoKontrahenta = stat?.NtryDtls[0]?.TxDtls[0].RltdPties?.DbtrAcct?.Id?.Item?.ToString();
                    }


                    // The reference falls back to an empty string when the entry has no
                    // references.
                    rpt.ReferenceNumber = stat?.NtryDtls[0].TxDtls[0].Refs?.InstrId ?? "";

                    rpt.Szczegol = stat.NtryDtls[0].TxDtls[0].RmtInf?.Ustrd?[0];
                    // Empty or "|||" details fall back to the bank transaction domain code, while
                    // a null detail stays null.
                    if (rpt.Szczegol == "" || rpt.Szczegol == "|||") rpt.Szczegol = operacja;
                    log.Log(stat.Amt.Value.ToString(), "", "", cnnNB.ConnectionString, "", "GetStatement", 1086);
                    rpt.Kwota = stat.Amt.Value;
                    rpt.IdPozycji = stat.NtryDtls[0].TxDtls[0].Refs?.TxId;
                    // Typ is the credit/debit indicator's enum member name.
                    rpt.Typ = stat.CdtDbtInd.ToString();
                    rpt.Waluta = stat.Amt.Ccy;
                    rpt.NumerWyciagu = account.Id;

                    // The result's statement number is rewritten for every entry with the same
                    // account.Id.
                    res.NumerWyciagu = account.Id;
                    res.ReportPositions.Add(rpt);
                }
                return res;
            }
            catch (FaultException ex)
            {

                // The detail is read as raw XML so its text can be searched; "No operations" or
                // "niedostępny" anywhere in it means there is no statement for the day, and null
                // is returned.
                System.ServiceModel.Channels.MessageFault fx = ex.CreateMessageFault();
                System.Xml.XmlElement elem = fx.GetDetail<System.Xml.XmlElement>();
                string elem2 = elem.InnerText;
                if (elem2.Contains("No operations") || elem2.Contains("niedostępny"))
                { // zwróc nulla
                    return null;
                }
                // A server-error text, matched case-insensitively, is also treated as no statement
                // and returns null.
                if (elem?.InnerText?.ToLower().Contains("server error while getting statement") ?? false) return null;


                // Any other fault shows three modal WinForms message boxes, each blocking the
                // calling thread until closed, and then throws with the ParseFaultException text.
                System.Windows.Forms.MessageBox.Show("Błąd w metodzie GetStatement" + ex?.Message);
                System.Windows.Forms.MessageBox.Show("Błąd w metodzie GetStatement" + ex?.InnerException?.Message);
                System.Windows.Forms.MessageBox.Show("Błąd w metodzie GetStatement" + elem?.InnerText);

                throw new Exception(ParseFaultException(ex));
            }
        }

        /// <summary>
        /// Calls GetStatement once per calendar day from DataOd to DataDo inclusive and keeps only
        /// non-null results. A Friday-to-Monday range makes four calls and returns at most two
        /// statements. A fault GetStatement rethrows stops the loop and discards the statements
        /// already fetched.
        /// </summary>
        public List<GetStatementResponse> GetStatementByPeriod(string RachunekIBAN, DateTime DataOd, DateTime DataDo)
        {
            List<GetStatementResponse> lres = new List<GetStatementResponse>();
            foreach (DateTime day in EachDay(DataOd, DataDo))
            {
                GetStatementResponse res = GetStatement(RachunekIBAN, day);
                if (res != null)
                {
                    lres.Add(res);
                }
            }
            return lres;
        }

        /// <summary>
        /// Lazily yields midnight of each day from from through thru, ignoring times of day;
        /// nothing is yielded when from is after thru. From 10:00 on one day to 08:00 two days
        /// later yields three dates.
        /// </summary>
        public IEnumerable<DateTime> EachDay(DateTime from, DateTime thru)
        {
            for (var day = from.Date; day.Date <= thru.Date; day = day.AddDays(1))
                yield return day;
        }
        /// <summary>
        /// Returns at once without touching CALREBEXClient or the connection.
        /// </summary>
        public void Rozlacz()
        {

            return;
        }
    }
}
