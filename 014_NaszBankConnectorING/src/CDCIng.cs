/*
 * Wraps a SOAP banking web service behind the CDCInterface contract. It covers balance queries,
 * account reports, daily PDF statements and payment status reports, and it submits domestic,
 * foreign, ZUS and US transfers. The constructor builds one client that authenticates with a
 * certificate and one request header, and each service call sends that same header with an ISO
 * 20022-style document built field by field from the arguments. All four transfer methods start
 * from PrepareBasicDomesticTrasfer, change the parts that differ, and read the reply through
 * ParsePaymentStatusReportResponse. SOAP faults usually become plain exceptions whose text comes
 * from ParseFaultException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.ServiceModel.Channels;
using System.ServiceModel.Security;
using System.ServiceModel;
using System.Xml;
using System.Xml.Serialization;
using System.Net;

using LanteDex;
using LanteDex.DataStructures;
using MelvaLixBP;


namespace NaszBankConnectorING
{
    // The cdc.ws.001.01 proxy is shared with 011, 016 and 018: NaszBankConnectorING.CALREBEXBankConnector names MelvaLix.CALREBEXBankConnector.
    using NaszBankConnectorING = MelvaLix;
    /// <summary>
    /// The client and the header are created once per instance and reused by every call. The
    /// instance holds no other state, so after construction the methods can be called in any order
    /// and as often as needed.
    /// </summary>
    public class CDCIng : CDCInterface
    {
        /// <summary>
        /// WCF client for the service port. Its binding, endpoint address, client certificate and
        /// optional endpoint behavior are all fixed in the constructor, and every service operation
        /// in this class goes through it.
        /// </summary>
        private NaszBankConnectorING.CALREBEXBankConnector.cdcws00101PortClient CALREBEXClient;
        /// <summary>
        /// Header passed as the first argument of every service operation. It carries the three
        /// identifiers given to the constructor plus a fixed product id, and nothing changes it
        /// after construction.
        /// </summary>
        private NaszBankConnectorING.CALREBEXBankConnector.CcsHeaderType ccsHeader;

        /// <summary>
        /// The certificate file must exist and the password must open it. Otherwise ReadAllBytes or
        /// the X509Certificate2 constructor throws and no instance is created. sSciezka and sBank
        /// are used only to decide on and build the extra endpoint behavior.
        /// </summary>
        public CDCIng(string endpointAddress, string certPassword, string certFile, string headerFinInstId, string headerPartnerId, string headerPassId, string sSciezka, string sBank)
        {
            // Transport mode means HTTPS, with the client certificate presented during the TLS
            // handshake. No message-level security is added, and a proxy server gets no
            // credentials.
            BasicHttpBinding httpBinding = new BasicHttpBinding();
            httpBinding.Name = "cdc.001.01SOAP";
            httpBinding.Security = new BasicHttpSecurity();
            httpBinding.Security.Mode = BasicHttpSecurityMode.Transport;
            httpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
            httpBinding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.None;
            // 268435456 bytes is 256 × 1024 × 1024, that is 256 MiB. The same figure is used for
            // the buffer pool, the buffer and the received message size. Responses up to that size
            // are accepted, and WCF rejects anything larger with a quota error.
            httpBinding.MaxBufferPoolSize = 268435456;
            httpBinding.MaxBufferSize = 268435456;
            httpBinding.MaxReceivedMessageSize = 268435456;
            // Reader quotas limit XML parsing to 64 levels of nesting and arrays of up to 500000
            // elements. MaxBytesPerRead is set to the same 256 MiB as the message limit.
            httpBinding.ReaderQuotas.MaxDepth = 64;
            httpBinding.ReaderQuotas.MaxArrayLength = 500000;
            httpBinding.ReaderQuotas.MaxBytesPerRead = 268435456;

            // The whole certificate file is read into memory and opened with the password. The
            // file must include the private key, because client authentication over TLS needs it.
            byte[] certBytes = System.IO.File.ReadAllBytes(certFile);
            X509Certificate2 certKlienta = new X509Certificate2(certBytes, certPassword);

            var epAdr = new EndpointAddress(endpointAddress);
            // The binding comes from code and the address from the string argument, so this client
            // reads no endpoint configuration from a config file.
            CALREBEXClient = new NaszBankConnectorING.CALREBEXBankConnector.cdcws00101PortClient(httpBinding, epAdr);

            // The certificate has to be set before the first call opens the channel. WCF makes
            // client credentials read-only once the client is open.
            CALREBEXClient.ClientCredentials.ClientCertificate.Certificate = certKlienta;

            // ServicePointManager settings are process-wide. They affect every HTTP connection the
            // process makes, not only this client, and they are applied again each time an
            // instance is built. From here on only TLS 1.2 is offered.
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            // The header is filled once from the constructor arguments. Every later request sends
            // these exact values.
            ccsHeader = new NaszBankConnectorING.CALREBEXBankConnector.CcsHeaderType();
            ccsHeader.FinInstID = headerFinInstId;
            ccsHeader.PartnerID = headerPartnerId;
            ccsHeader.PassID = headerPassId;
            // ProdID identifies the calling product through a fixed manufacturer attribute and
            // value.
            ccsHeader.ProdID = new NaszBankConnectorING.CALREBEXBankConnector.ProductIdType();
            ccsHeader.ProdID.manufacturer = "EXAMPLEVENDOR";
            ccsHeader.ProdID.Value = "NaszBank";

            // The behavior is added only when a path is given. A null path is also not equal to
            // "", so null adds the behavior as well.
            if (sSciezka != "")
            {
                // The behavior receives sSciezka and sBank. It is attached to this client's
                // endpoint before any call opens the channel.
                CALREBEXClient.Endpoint.EndpointBehaviors.Add(new NaszBankConnectors.MyBehavior(sSciezka, sBank));
            }
        }

        /// <summary>
        /// Turns a SOAP fault into readable text. The fault detail must deserialize as Document2.
        /// For each ErrDesc entry it writes a bracketed line ending in the rule description, then
        /// the identified elements, then a blank line. A null ErrRpt or ErrDesc makes this method
        /// throw NullReferenceException instead of returning text.
        /// </summary>
        private string ParseFaultException(FaultException ex) 
        { 
            MessageFault excerpt = ex.CreateMessageFault();
            NaszBankConnectorING.CALREBEXBankConnector.Document2 detail = excerpt.GetDetail<NaszBankConnectorING.CALREBEXBankConnector.Document2>(); 
            StringBuilder messageBuilder = new StringBuilder(); 
            foreach (NaszBankConnectorING.CALREBEXBankConnector.ValidationResult3 result in detail.ErrRpt.ErrDesc) 
            { 
                messageBuilder.Append("["); 
                messageBuilder.Append(result.Elmt); 
                messageBuilder.Append("] "); 
                messageBuilder.Append(result.RuleDesc);
                // Each element is written as "[path] name - value" with no separator between
                // elements. Several elements of one entry therefore end up on a single line after
                // the rule description.
                messageBuilder.Append("\r\n"); 
                if (result.Elmt != null)
                {
                    foreach (NaszBankConnectorING.CALREBEXBankConnector.ElementIdentification3 identification in result.Elmt)
                    {
                        messageBuilder.Append("[");
                        messageBuilder.Append(identification.ElmtPth);
                        messageBuilder.Append("] ");
                        messageBuilder.Append(identification.ElmtNm);
                        messageBuilder.Append(" - ");
                        messageBuilder.Append(identification.ElmtVal);
                    }
                }

                // Two line breaks close every entry, which leaves a blank line between entries in
                // the final text.
                messageBuilder.Append("\r\n\r\n");
            } 
            return messageBuilder.ToString();         
        }

        /// <summary>
        /// Asks for the available (AVLB) and booked (BOOK) balances of one account. ItemChoiceType
        /// is converted to the proxy enum by its member name. Every value used must exist under the
        /// same name in the proxy enum, or Enum.Parse throws ArgumentException before any request
        /// is sent.
        /// </summary>
        public GetAccountBalanceResponse GetAccountBalance(ItemChoiceType ItemChoiceType, string AccountNo)
        {
            NaszBankConnectorING.CALREBEXBankConnector.GetAccountBalanceResponseType response;
            
            NaszBankConnectorING.CALREBEXBankConnector.GetAccountBalanceRequestType request = new NaszBankConnectorING.CALREBEXBankConnector.GetAccountBalanceRequestType();
            request.Document = new NaszBankConnectorING.CALREBEXBankConnector.Document();
            request.Document.GetAcct = new NaszBankConnectorING.CALREBEXBankConnector.GetAccountV04();
            request.Document.GetAcct.MsgId = new NaszBankConnectorING.CALREBEXBankConnector.MessageIdentification();
            // The message id is a constant, so every balance query sends the same id.
            request.Document.GetAcct.MsgId.Id = "Zapytaniessss";
            request.Document.GetAcct.AcctQryDef = new NaszBankConnectorING.CALREBEXBankConnector.AccountQueryDefinition4();
            request.Document.GetAcct.AcctQryDef.AcctCrit = new NaszBankConnectorING.CALREBEXBankConnector.AccountCriteriaDefinition4Choice();

            NaszBankConnectorING.CALREBEXBankConnector.AccountCriteria4 crit = new NaszBankConnectorING.CALREBEXBankConnector.AccountCriteria4();
            request.Document.GetAcct.AcctQryDef.AcctCrit.Item = crit;
            crit.SchCrit = new NaszBankConnectorING.CALREBEXBankConnector.CashAccountSearchCriteria4[2];
            crit.SchCrit[0] = new NaszBankConnectorING.CALREBEXBankConnector.CashAccountSearchCriteria4();
            crit.SchCrit[0].AcctId = new NaszBankConnectorING.CALREBEXBankConnector.AccountIdentificationSearchCriteriaChoice[1];
            crit.SchCrit[0].AcctId[0] = new NaszBankConnectorING.CALREBEXBankConnector.AccountIdentificationSearchCriteriaChoice();
            // EQ makes the account identifier an equality criterion. The identifier kind comes
            // from ItemChoiceType and its value is AccountNo.
            crit.SchCrit[0].AcctId[0].ItemElementName = NaszBankConnectorING.CALREBEXBankConnector.ItemChoiceType1.EQ;

            crit.SchCrit[0].AcctId[0].Item = new NaszBankConnectorING.CALREBEXBankConnector.AccountIdentification1Choice();
            ((NaszBankConnectorING.CALREBEXBankConnector.AccountIdentification1Choice)crit.SchCrit[0].AcctId[0].Item).ItemElementName = (NaszBankConnectorING.CALREBEXBankConnector.ItemChoiceType)Enum.Parse(typeof(NaszBankConnectorING.CALREBEXBankConnector.ItemChoiceType), ItemChoiceType.ToString());
            ((NaszBankConnectorING.CALREBEXBankConnector.AccountIdentification1Choice)crit.SchCrit[0].AcctId[0].Item).Item = AccountNo;

            crit.SchCrit[0].Bal = new NaszBankConnectorING.CALREBEXBankConnector.BalanceDetails4[1];
            crit.SchCrit[0].Bal[0] = new NaszBankConnectorING.CALREBEXBankConnector.BalanceDetails4();
            // MULT is the counterparty type asked for. The two BalTp entries then request one
            // balance type each.
            crit.SchCrit[0].Bal[0].CtrPtyTp = NaszBankConnectorING.CALREBEXBankConnector.BalanceCounterparty1Code.MULT;
            crit.SchCrit[0].Bal[0].BalTp = new NaszBankConnectorING.CALREBEXBankConnector.BalanceType3Choice[2];
            crit.SchCrit[0].Bal[0].BalTp[0] = new NaszBankConnectorING.CALREBEXBankConnector.BalanceType3Choice();
            crit.SchCrit[0].Bal[0].BalTp[1] = new NaszBankConnectorING.CALREBEXBankConnector.BalanceType3Choice();
            NaszBankConnectorING.CALREBEXBankConnector.BalanceType10Code qType = NaszBankConnectorING.CALREBEXBankConnector.BalanceType10Code.OPNG;
            
            qType = NaszBankConnectorING.CALREBEXBankConnector.BalanceType10Code.AVLB;
            // The first requested type is AVLB and the second is BOOK. The response loop below
            // depends on that pair: any balance that is not AVLB is treated as booked.
            crit.SchCrit[0].Bal[0].BalTp[0].Item = qType;
            NaszBankConnectorING.CALREBEXBankConnector.BalanceType10Code qType2 = NaszBankConnectorING.CALREBEXBankConnector.BalanceType10Code.OPNG;
            qType2 = NaszBankConnectorING.CALREBEXBankConnector.BalanceType10Code.BOOK;
            crit.SchCrit[0].Bal[0].BalTp[1].Item = qType2;

            try
            {
                // Unlike the other operations, this one does not parse the fault detail; only
                // fe.Message is kept. Non-fault exceptions, such as communication errors or
                // timeouts, reach the caller unchanged.
                response = CALREBEXClient.GetAccountBalance(ccsHeader, request);
            }
            catch (FaultException fe)
            {
                throw new Exception(fe.Message);
            }

            GetAccountBalanceResponse result = new GetAccountBalanceResponse();

            // Only the first account report is read. RtrAcct.Item must be Accounts4 and the
            // report's Item must be CashAccountDetails4, or the casts throw InvalidCastException.
            NaszBankConnectorING.CALREBEXBankConnector.Accounts4 acct =
            (NaszBankConnectorING.CALREBEXBankConnector.Accounts4)response.Document.RtrAcct.Item;
            NaszBankConnectorING.CALREBEXBankConnector.CashAccountDetails4 accDet = (NaszBankConnectorING.CALREBEXBankConnector.CashAccountDetails4)acct.AcctRpt[0].Item;

            // AVLB fills Avlb and every other type fills Book. A later balance of the same kind
            // overwrites an earlier one. Example: MulBal [BOOK 100, AVLB 80] gives Book 100 and
            // Avlb 80. The cast throws if Tp.Item is not a BalanceType10Code.
            foreach(var bal in accDet.MulBal)
            {
                if((NaszBankConnectorING.CALREBEXBankConnector.BalanceType10Code)bal.Tp.Item == NaszBankConnectorING.CALREBEXBankConnector.BalanceType10Code.AVLB)
                    result.Avlb = bal.Amt;
                else
                    result.Book = bal.Amt;
            }

            result.Currency = accDet.Ccy;
            // AcctId.Item is cast to string, so the account must come back as a plain string
            // identifier, not as a structured one.
            result.AccountNo = (string)acct.AcctRpt[0].AcctId.Item;

            return result;
        }

        /// <summary>
        /// Always throws NotImplementedException and never contacts the service. Callers that use
        /// this connector through the interface must expect that exception.
        /// </summary>
        public CancelTransactionResponse CancelTransaction(long PrtryRef)
        {
            throw new NotImplementedException("ING nie obsługuje operacji anulowania przelewu");
        }

        /// <summary>
        /// Requests an account report for one IBAN over a date range. It maps the balances of the
        /// first report and the entries of every report. The message id is the first 20 characters
        /// of a new GUID: 8 hex digits, a hyphen, 4, a hyphen, 4, a hyphen, and one more digit.
        /// </summary>
        public GetAccountReportResponse GetAccountReport(string RachunekIBAN, DateTime startDate, DateTime endDate)
        {
            NaszBankConnectorING.CALREBEXBankConnector.GetAccountReportRequestType request = new NaszBankConnectorING.CALREBEXBankConnector.GetAccountReportRequestType();
            request.Document = new NaszBankConnectorING.CALREBEXBankConnector.Document3();
            request.Document.GetAcctRpt = new NaszBankConnectorING.CALREBEXBankConnector.GetAccountReport();
            request.Document.GetAcctRpt.MsgId = new NaszBankConnectorING.CALREBEXBankConnector.MessageIdentyfication();
            request.Document.GetAcctRpt.MsgId.Id = Guid.NewGuid().ToString().Substring(0, 20);

            request.Document.GetAcctRpt.AcctRptQryDef = new NaszBankConnectorING.CALREBEXBankConnector.AccountReportQueryDefinition();
            request.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit = new NaszBankConnectorING.CALREBEXBankConnector.AccountReportCriteria();
            request.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit = new NaszBankConnectorING.CALREBEXBankConnector.NewCriteria();
            request.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit = new NaszBankConnectorING.CALREBEXBankConnector.SearchCriteria();
            request.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.AcctId = new NaszBankConnectorING.CALREBEXBankConnector.AccountIdentification();
            request.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.AcctId.EQ = new NaszBankConnectorING.CALREBEXBankConnector.AccountIdentification3Choice();
            request.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.AcctId.EQ.ItemElementName = NaszBankConnectorING.CALREBEXBankConnector.ItemChoiceType8.IBAN;
            request.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.AcctId.EQ.Item = RachunekIBAN;
            NaszBankConnectorING.CALREBEXBankConnector.AccountReportValueSearch ARValueSearch = new NaszBankConnectorING.CALREBEXBankConnector.AccountReportValueSearch();
            ARValueSearch.DtSch = new NaszBankConnectorING.CALREBEXBankConnector.DatePeriodDetails2();
            // Both dates are sent as given, including their time of day, as the start and end of
            // the date search.
            ARValueSearch.DtSch.FrDt = startDate;
            ARValueSearch.DtSch.ToDt = endDate;
            request.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.Item = ARValueSearch;

            try
            {
                NaszBankConnectorING.CALREBEXBankConnector.GetAccountReportResponseType response = CALREBEXClient.GetAccountReport(ccsHeader, request);
                GetAccountReportResponse Glowny = new GetAccountReportResponse();

                // When Bal is present, Bal[0] is taken as the start balance and Bal[1], if any, as
                // the end balance. Without Bal, the amount becomes 0 and the dates and currencies
                // stay unset.
                if (response.Document.BkToCstmrAcctRpt.Rpt[0].Bal!=null)
                    Glowny.StartBalanceDate = response.Document.BkToCstmrAcctRpt.Rpt[0].Bal[0].Dt.Item;
                if (response.Document.BkToCstmrAcctRpt.Rpt[0].Bal != null)
                {
                    // Bal[0] is indexed without a length check. A Bal array that is present but
                    // empty throws IndexOutOfRangeException, which is not caught below.
                    Glowny.StartBalanceAmount = response.Document.BkToCstmrAcctRpt.Rpt[0].Bal[0].Amt.Value;
                }
                else
                {
                    Glowny.StartBalanceAmount = 0;
                }
                if (response.Document.BkToCstmrAcctRpt.Rpt[0].Bal != null)
                {
                    Glowny.StartBalanceCurrency = response.Document.BkToCstmrAcctRpt.Rpt[0].Bal[0].Amt.Ccy;
                }
                if (response.Document.BkToCstmrAcctRpt.Rpt[0].Bal != null && response.Document.BkToCstmrAcctRpt.Rpt[0].Bal.Length > 1)
                {
                    Glowny.EndBalanceDate = response.Document.BkToCstmrAcctRpt.Rpt[0].Bal[1].Dt.Item;
                }
                if (response.Document.BkToCstmrAcctRpt.Rpt[0].Bal != null && response.Document.BkToCstmrAcctRpt.Rpt[0].Bal.Length > 1)
                {
                    Glowny.EndBalanceAmount = response.Document.BkToCstmrAcctRpt.Rpt[0].Bal[1].Amt.Value;
                }
                if (response.Document.BkToCstmrAcctRpt.Rpt[0].Bal != null && response.Document.BkToCstmrAcctRpt.Rpt[0].Bal.Length > 1)
                    Glowny.EndBalanceCurrency = response.Document.BkToCstmrAcctRpt.Rpt[0].Bal[1].Amt.Ccy;

                    // Entries from all reports are collected into one list in report order, while
                    // the balances come from Rpt[0] only. A report whose Ntry is null adds nothing
                    // instead of throwing.
                    foreach (NaszBankConnectorING.CALREBEXBankConnector.AccountReport11 z in response.Document.BkToCstmrAcctRpt.Rpt)
                {
                    foreach (NaszBankConnectorING.CALREBEXBankConnector.ReportEntry2 item in z.Ntry ?? Enumerable.Empty<NaszBankConnectorING.CALREBEXBankConnector.ReportEntry2>())
                    {
                        getAccountReportResponsePos poz = new getAccountReportResponsePos();

                        // Status holds the name of the Sts enum value as text. The booking and
                        // operation dates take the Item of their date choices.
                        poz.Currency = item.Amt.Ccy;
                        poz.Amount = item.Amt.Value;
                        poz.Status = item.Sts.ToString();
                        poz.BookingDate = item.BookgDt.Item;
                        poz.OperationDate = item.ValDt.Item;
                        poz.BankOperationCode = item.BkTxCd.Domn.Cd;

                        // Only the first entry details and the first transaction details are read.
                        // An entry without NtryDtls, TxDtls, Refs or RmtInf throws. Only
                        // FaultException is caught, so that exception reaches the caller
                        // unchanged.
                        poz.BankReferenceNumber = item.NtryDtls[0].TxDtls[0].Refs.InstrId;
                        poz.ClientReferenceNumber = item.NtryDtls[0].TxDtls[0].Refs.EndToEndId;
                        poz.TaxId = item.NtryDtls[0].TxDtls[0].Refs.TxId;
                        poz.TransferTitle = item.NtryDtls[0].TxDtls[0].RmtInf.Ustrd;
                        // An entry with a creditor party counts as outgoing, and the creditor is
                        // the contractor. Otherwise it counts as incoming and the debtor is the
                        // contractor, so an incoming entry must carry Dbtr or this branch throws.
                        if (item.NtryDtls[0].TxDtls[0].RltdPties.Cdtr != null)
                        {
                            poz.Type = "Out";
						    poz.ContractorName = item.NtryDtls[0].TxDtls[0].RltdPties.Cdtr.Nm;
						    // Without an ultimate creditor the final name becomes "" rather than
						    // null. The debtor branch below does the same.
						    poz.ContractorNameFinal = item.NtryDtls[0].TxDtls[0].RltdPties.UltmtCdtr != null ? item.NtryDtls[0].TxDtls[0].RltdPties.UltmtCdtr.Nm : "";

                            if (item.NtryDtls[0].TxDtls[0].RltdPties.CdtrAcct != null)
                            {
                                // The creditor account id is either a plain string or a
                                // GenericAccountIdentification1. Both forms pass through
                                // MetodyString.ZamienNieDozwoloneZnaki. The debtor branch below
                                // copies its id without that call.
                                if (item.NtryDtls[0].TxDtls[0].RltdPties.CdtrAcct.Id.Item.GetType() == typeof(string))
                                {
                                    poz.ContractorAccount = MetodyString.ZamienNieDozwoloneZnaki(item.NtryDtls[0].TxDtls[0].RltdPties.CdtrAcct.Id.Item.ToString());
                                }
                                else
                                {
                                    poz.ContractorAccount = MetodyString.ZamienNieDozwoloneZnaki(((NaszBankConnectorING.CALREBEXBankConnector.GenericAccountIdentification1)item.NtryDtls[0].TxDtls[0].RltdPties.CdtrAcct.Id.Item).Id);
                                }
                            }
                            if (item.NtryDtls[0].TxDtls[0].RltdPties.Cdtr.PstlAdr != null)
                            {
                                // Address lines and country are copied only when the creditor has
                                // a postal address. Otherwise they stay unset.
                                poz.ContractorAddress = item.NtryDtls[0].TxDtls[0].RltdPties.Cdtr.PstlAdr.AdrLine;
                                poz.ContractorCountry = item.NtryDtls[0].TxDtls[0].RltdPties.Cdtr.PstlAdr.Ctry;
                            }
                        }
                        else
                        {
                            poz.Type = "In";
                            poz.ContractorName = item.NtryDtls[0].TxDtls[0].RltdPties.Dbtr.Nm;
							poz.ContractorNameFinal = item.NtryDtls[0].TxDtls[0].RltdPties.UltmtDbtr != null ? item.NtryDtls[0].TxDtls[0].RltdPties.UltmtDbtr.Nm : "";
                            if (item.NtryDtls[0].TxDtls[0].RltdPties.DbtrAcct != null)
                            {
                                // The debtor account may come as a plain string (IBAN) or as a
                                // generic id.
                                poz.ContractorAccount = item.NtryDtls[0].TxDtls[0].RltdPties.DbtrAcct.Id.Item is string ? item.NtryDtls[0].TxDtls[0].RltdPties.DbtrAcct.Id.Item.ToString() : ((NaszBankConnectorING.CALREBEXBankConnector.GenericAccountIdentification1)item.NtryDtls[0].TxDtls[0].RltdPties.DbtrAcct.Id.Item).Id;
                            }
                            if (item.NtryDtls[0].TxDtls[0].RltdPties.Dbtr.PstlAdr != null)
                            {
                                poz.ContractorAddress = item.NtryDtls[0].TxDtls[0].RltdPties.Dbtr.PstlAdr.AdrLine;
                                poz.ContractorCountry = item.NtryDtls[0].TxDtls[0].RltdPties.Dbtr.PstlAdr.Ctry;
                            }
                        }
                        // Each entry becomes exactly one position. ReportPositions must already
                        // exist on a new GetAccountReportResponse for this Add to work.
                        Glowny.ReportPositions.Add(poz);
                    }
                }
                return Glowny;
            }
            catch (FaultException fe)
            {
                // The fault detail is turned into text, and the FaultException type is lost.
                // Callers see a plain Exception whose message is that text.
                throw new Exception(ParseFaultException(fe));
            }
        }

        /// <summary>
        /// Asks for the status of an earlier message by its original message id. Here the group
        /// header MsgId is the full 36-character GUID string, not cut to 20 as in the other
        /// requests. CreDtTm is the local time.
        /// </summary>
        public GetPaymentStatusReportResponse GetPaymentStatusReport(string OrgMessageId)
        {
            NaszBankConnectorING.CALREBEXBankConnector.GetPaymentStatusReportRequestType request = new NaszBankConnectorING.CALREBEXBankConnector.GetPaymentStatusReportRequestType();
            request.Document = new NaszBankConnectorING.CALREBEXBankConnector.Document12();
            request.Document.GetPayStsRpt = new NaszBankConnectorING.CALREBEXBankConnector.GetPaymentStatusReport();
            request.Document.GetPayStsRpt.OrgnlGrpInfAndSts = new NaszBankConnectorING.CALREBEXBankConnector.OriginalGrpInfoAndStatus();
            request.Document.GetPayStsRpt.OrgnlGrpInfAndSts.OrgnlMsgId = OrgMessageId;
            request.Document.GetPayStsRpt.GrpHdr = new NaszBankConnectorING.CALREBEXBankConnector.GrpHeader();
            request.Document.GetPayStsRpt.GrpHdr.MsgId = new NaszBankConnectorING.CALREBEXBankConnector.MessageId();
            request.Document.GetPayStsRpt.GrpHdr.MsgId.Id = Guid.NewGuid().ToString();
            request.Document.GetPayStsRpt.GrpHdr.CreDtTm = DateTime.Now;

            try
            {
                NaszBankConnectorING.CALREBEXBankConnector.GetPaymentStatusReportResponseType response = CALREBEXClient.GetPaymentStatusReport(ccsHeader, request);
                GetPaymentStatusReportResponse result = new GetPaymentStatusReportResponse();
                int count = Convert.ToInt32(response.Document.CstmrPmtStsRpt.OrgnlGrpInfAndSts.OrgnlNbOfTxs);
                // OrgMessageId is taken from the first payment's OrgnlPmtInfId. The references and
                // the status come from that payment's first transaction only. A response without
                // these elements throws on indexing.
                result.OrgMessageId = response.Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].OrgnlPmtInfId;
                result.PrtryRef = response.Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].OrgnlInstrId;
                result.ClientRef = response.Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].OrgnlEndToEndId;
                // TxSts is mapped to the library enum by name. A status name that
                // TransactionIndividualStatus3Code lacks makes Enum.Parse throw ArgumentException,
                // which is not caught.
                result.Status = (TransactionIndividualStatus3Code)Enum.Parse(typeof(TransactionIndividualStatus3Code), response.Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].TxSts.ToString());
                // The null-conditional steps give a null description, instead of an exception,
                // when the reason list or its additional info is missing.
                result.Description = response.Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].StsRsnInf?.FirstOrDefault()?.AddtlInf?.FirstOrDefault();
                return result;
            }
            catch (FaultException fe)
            {
                throw new Exception(ParseFaultException(fe));
            }

        }

        /// <summary>
        /// Builds the common transfer through PrepareBasicDomesticTrasfer, then rewrites the parts
        /// that differ for a foreign payment and sends it with the service's ForeignTransfer
        /// operation. Split payment is off and the creditor clearing ids are empty. KH_SWIFT,
        /// passed in the debtor clearing-system position, is discarded when the debtor agent is
        /// rebuilt below.
        /// </summary>
        public GetPaymentStatusReportResponse ForeignTransfer(PaymentMethod3Code paymentMethod, DateTime MadeDate,
                                        string InicajtorZlecenia, string InicajtorId,
                                        string ZleceniodawcaNazwa, string ZleceniodawcaKraj, string[] ZleceniodawcaAdres, string ZleceniodawcaRachunekIBAN, string ZleceniodawcaRachunekBIC,
                                        string InformacjaDodatkowa, string EndToEndId, decimal Amount,
                                        string KontrahentNazwa, string KontrahentKraj, string [] KontrahentAdres, string KontrahentKraj_OfRes, string KontrahentNrRachunku,
                                        string TytulPrzelewu, Priority2Code1 Priority, ChargeBearerType1Code2 RozliczenieOplat,
                                        string BankKontrahentNazwa, string BankKontrahentKraj, string[] BankKontrahentAdres, string KodTypuPlatnosci, string Waluta,string OsobaDoKontaktu, string OsobaDoKontaktuEmail,
                                        string InformacjeDlaBankuZleceniodawcy, string KH_SWIFT)
        {
            NaszBankConnectorING.CALREBEXBankConnector.TransferRequestType request = PrepareBasicDomesticTrasfer(
                TransferType.Internal,
                paymentMethod,
                MadeDate,
                InicajtorZlecenia, InicajtorId,
                ZleceniodawcaNazwa, ZleceniodawcaKraj, ZleceniodawcaAdres, ZleceniodawcaRachunekIBAN, KH_SWIFT, "",
                InformacjaDodatkowa, EndToEndId, Amount,
                "", "",
                KontrahentNazwa, KontrahentKraj, KontrahentAdres, KontrahentKraj_OfRes, KontrahentNrRachunku,
                TytulPrzelewu,
                Waluta, false, "", "", "", false);

            // request2 takes the Document prepared above, and the following lines edit that
            // document in place. Only request2 is sent.
            NaszBankConnectorING.CALREBEXBankConnector.TransferRequestType request2 = new NaszBankConnectorING.CALREBEXBankConnector.TransferRequestType();
            request2.Document = request.Document;

            // The debtor account is replaced. The account id becomes the IBAN string itself
            // instead of the generic id the helper set.
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].DbtrAcct = new NaszBankConnectorING.CALREBEXBankConnector.CashAccount163();
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].DbtrAcct.Id = new NaszBankConnectorING.CALREBEXBankConnector.AccountIdentification4Choice3();
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].DbtrAcct.Id.Item = ZleceniodawcaRachunekIBAN;

            // The debtor agent's FinInstnId is rebuilt with only the BIC. The clearing-system
            // member id the helper set is dropped.
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].DbtrAgt.FinInstnId = new NaszBankConnectorING.CALREBEXBankConnector.FinancialInstitutionIdentification73();
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].DbtrAgt.FinInstnId.BIC = ZleceniodawcaRachunekBIC;

            request2.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].CdtrAgt.FinInstnId = new NaszBankConnectorING.CALREBEXBankConnector.FinancialInstitutionIdentification73();
            // The creditor agent BIC is set from KH_SWIFT; the BankKontrahent fields add name and
            // address.
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].CdtrAgt.FinInstnId.BIC = KH_SWIFT;
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].CdtrAgt.FinInstnId.Nm = BankKontrahentNazwa;
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].CdtrAgt.FinInstnId.PstlAdr = new NaszBankConnectorING.CALREBEXBankConnector.PostalAddress63();
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].CdtrAgt.FinInstnId.PstlAdr.Ctry = BankKontrahentKraj;
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].CdtrAgt.FinInstnId.PstlAdr.AdrLine = BankKontrahentAdres;

            // A new PmtTpInf replaces any the helper set. InstrPrtySpecified and ChrgBrSpecified
            // must be true, or XmlSerializer leaves the priority and the charge bearer out of the
            // message.
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf = new NaszBankConnectorING.CALREBEXBankConnector.PaymentTypeInformation19();
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.InstrPrtySpecified = true;
            // Priority and RozliczenieOplat are mapped to the proxy enums by member name, so every
            // name used must exist in both enums.
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.InstrPrty = (NaszBankConnectorING.CALREBEXBankConnector.Priority2Code1)Enum.Parse(typeof(NaszBankConnectorING.CALREBEXBankConnector.Priority2Code1), Priority.ToString());
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].ChrgBr = (NaszBankConnectorING.CALREBEXBankConnector.ChargeBearerType1Code2)Enum.Parse(typeof(NaszBankConnectorING.CALREBEXBankConnector.ChargeBearerType1Code2), RozliczenieOplat.ToString());
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].ChrgBrSpecified = true;

            request2.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.SvcLvl = new NaszBankConnectorING.CALREBEXBankConnector.ServiceLevel8Choice1();
            // The service level is sent as a code (Cd) holding KodTypuPlatnosci as given.
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.SvcLvl.ItemElementName = NaszBankConnectorING.CALREBEXBankConnector.ItemChoiceType50.Cd;
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.SvcLvl.Item = KodTypuPlatnosci;
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].InstrForDbtrAgt = InformacjaDodatkowa;


            try
            {
                // The foreign operation returns the same status report document as the domestic
                // one, so the same parser reads it.
                var response = CALREBEXClient.ForeignTransfer(ccsHeader, request2);
                return ParsePaymentStatusReportResponse(response.Document);
            }
            catch (FaultException fe)
            {
                throw new Exception(ParseFaultException(fe));
            }
        }

        /// <summary>
        /// Sends an ordinary domestic transfer. Every argument goes straight into
        /// PrepareBasicDomesticTrasfer with TransferType.Internal, and the result is sent
        /// unchanged. With SplitPayment the helper uses the SPLT category and the structured VAT
        /// remittance, which need usable VAT, NIP and NrFaktury values.
        /// </summary>
        public GetPaymentStatusReportResponse DomesticTransfer(
            PaymentMethod3Code paymentMethod, DateTime MadeDate,
            string InicajtorZlecenia, string InicajtorId,
            string ZleceniodawcaNazwa, string ZleceniodawcaKraj, string[] ZleceniodawcaAdres, string ZleceniodawcaRachunekIBAN, string ZleceniodawcaRachunekClrSysId, string ZleceniodawcaRachunekMmbid,
            string InformacjaDodatkowa, string EndToEndId, decimal Amount,
            string ClearingSystemIdentification, string ClearingSystemMemberIdentification,
            string KontrahentNazwa, string KontrahentKraj, string[] KontrahentAdres, string KontrahentKraj_OfRes, string KontrahentNrRachunku,
            string TytulPrzelewu, string Waluta, bool SplitPayment, string VAT, string NIP, string NrFaktury,
            bool Podpis_Xades)
        {
            NaszBankConnectorING.CALREBEXBankConnector.TransferRequestType request = PrepareBasicDomesticTrasfer(
                TransferType.Internal,
                paymentMethod,
                MadeDate,
                InicajtorZlecenia,InicajtorId,
                ZleceniodawcaNazwa, ZleceniodawcaKraj, ZleceniodawcaAdres, ZleceniodawcaRachunekIBAN, ZleceniodawcaRachunekClrSysId, ZleceniodawcaRachunekMmbid,
                InformacjaDodatkowa, EndToEndId, Amount, 
                ClearingSystemIdentification, ClearingSystemMemberIdentification,
                KontrahentNazwa, KontrahentKraj, KontrahentAdres, KontrahentKraj_OfRes,KontrahentNrRachunku,
                TytulPrzelewu,
                Waluta,SplitPayment,VAT,NIP, NrFaktury, 
                Podpis_Xades);

            try
            {
                // Exceptions from the helper, such as the address-count check or VAT parsing, are
                // thrown before this try. The fault handler therefore never converts them.
                var response = CALREBEXClient.DomesticTransfer(ccsHeader, request);
                return ParsePaymentStatusReportResponse(response.Document);
            }
            catch (FaultException fe)
            {
                throw new Exception(ParseFaultException(fe));
            }
        }

        /// <summary>
        /// Builds the transfer with TransferType.US, so the creditor gets only a name and no
        /// remittance information is sent. The title is empty and the currency is always PLN. The
        /// category purpose and the tax block are added afterwards, and the transfer goes through
        /// the DomesticTransfer operation.
        /// </summary>
        public GetPaymentStatusReportResponse ZUSTransfer(
                                       PaymentMethod3Code paymentMethod, DateTime MadeDate,
                                       string InicajtorZlecenia, string InicajtorId,
                                       string ZleceniodawcaNazwa, string ZleceniodawcaKraj, string[] ZleceniodawcaAdres, string ZleceniodawcaRachunekIBAN, string ZleceniodawcaRachunekClrSysId, string ZleceniodawcaRachunekMmbid,
                                       string InformacjaDodatkowa, string EndToEndId, decimal Amount,
                                       string ClearingSystemIdentification, string ClearingSystemMemberIdentification,
                                       string KontrahentNazwa, string KontrahentKraj, string[] KontrahentAdres, string KontrahentKraj_OfRes, string KontrahentNrRachunku,
                                       string CategoryPurpose, string TaxId, string RegnId,
                                       string Tp, string AddtlInf)
        {
            NaszBankConnectorING.CALREBEXBankConnector.TransferRequestType request = PrepareBasicDomesticTrasfer(
                TransferType.US,
                paymentMethod,
                MadeDate,
                InicajtorZlecenia,InicajtorId,
                ZleceniodawcaNazwa, ZleceniodawcaKraj, ZleceniodawcaAdres, ZleceniodawcaRachunekIBAN, ZleceniodawcaRachunekClrSysId, ZleceniodawcaRachunekMmbid,
                InformacjaDodatkowa, EndToEndId, Amount,
                ClearingSystemIdentification, ClearingSystemMemberIdentification,
                KontrahentNazwa, KontrahentKraj, KontrahentAdres, KontrahentKraj_OfRes, KontrahentNrRachunku,
                "", //Przelew ZUS nie ma tytułu w checstnie. 
                "PLN", 
                false, "", "", "", false);


            //Dane specyficzne dla ZUS:
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf = new NaszBankConnectorING.CALREBEXBankConnector.PaymentTypeInformation19();
            // The category purpose is sent as a code (Cd). The new PmtTpInf above replaces
            // whatever the helper set.
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.CtgyPurp = new NaszBankConnectorING.CALREBEXBankConnector.CategoryPurpose1Choice1();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.CtgyPurp.ItemElementName = NaszBankConnectorING.CALREBEXBankConnector.ItemChoiceType52.Cd;
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.CtgyPurp.Item = CategoryPurpose;
            // The tax block carries the payer's TaxId and RegnId and exactly one tax record filled
            // with Tp and AddtlInf as given.
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax = new NaszBankConnectorING.CALREBEXBankConnector.TaxInformation32();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Dbtr = new NaszBankConnectorING.CALREBEXBankConnector.TaxParty22();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Dbtr.TaxId = TaxId;
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Dbtr.RegnId = RegnId;
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd = new NaszBankConnectorING.CALREBEXBankConnector.TaxRecord12[1];
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd[0] = new NaszBankConnectorING.CALREBEXBankConnector.TaxRecord12();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd[0].Tp = Tp;
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd[0].AddtlInf = AddtlInf;

            try
            {
                // ZUS transfers use the same service operation and response parser as ordinary
                // domestic transfers.
                var response = CALREBEXClient.DomesticTransfer(ccsHeader, request);
                return ParsePaymentStatusReportResponse(response.Document);
            }
            catch (FaultException fe)
            {
                throw new Exception(ParseFaultException(fe));
            }
        }

        /// <summary>
        /// Built like ZUSTransfer: TransferType.US, empty title, PLN, a coded category purpose and
        /// the payer's tax ids. The only extra step is FrmsCd in the single tax record.
        /// </summary>
        public GetPaymentStatusReportResponse USTransfer(PaymentMethod3Code paymentMethod, DateTime MadeDate,
                                        string InicajtorZlecenia, string InicajtorId,
                                        string ZleceniodawcaNazwa, string ZleceniodawcaKraj, string[] ZleceniodawcaAdres, string ZleceniodawcaRachunekIBAN, string ZleceniodawcaRachunekClrSysId, string ZleceniodawcaRachunekMmbid,
                                        string InformacjaDodatkowa, string EndToEndId, decimal Amount,
                                        string ClearingSystemIdentification, string ClearingSystemMemberIdentification,
                                        string KontrahentNazwa, string KontrahentKraj, string[] KontrahentAdres, string KontrahentKraj_OfRes, string KontrahentNrRachunku,
                                        string CategoryPurpose, string TaxId, string RegnId, string FrmsCd, string Tp, string AddtlInf, string SplitPayment  
                                        )
        {
            NaszBankConnectorING.CALREBEXBankConnector.TransferRequestType request = PrepareBasicDomesticTrasfer(
                TransferType.US,
                paymentMethod,
                MadeDate,
                InicajtorZlecenia,InicajtorId,
                ZleceniodawcaNazwa, ZleceniodawcaKraj, ZleceniodawcaAdres, ZleceniodawcaRachunekIBAN, ZleceniodawcaRachunekClrSysId, ZleceniodawcaRachunekMmbid,
                InformacjaDodatkowa, EndToEndId, Amount,
                ClearingSystemIdentification, ClearingSystemMemberIdentification,
                KontrahentNazwa, KontrahentKraj, KontrahentAdres, KontrahentKraj_OfRes, KontrahentNrRachunku,
                "",//Przelew do US nie ma tytułu w checstnie.
                "PLN",
                false, "", "", "", false);

                //Dane specyficzne dla US:
                request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf = new NaszBankConnectorING.CALREBEXBankConnector.PaymentTypeInformation19();
                // As for ZUS, the category purpose is sent as a code, and the fresh PmtTpInf
                // replaces the helper's value.
                request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.CtgyPurp = new NaszBankConnectorING.CALREBEXBankConnector.CategoryPurpose1Choice1();
                request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.CtgyPurp.ItemElementName = NaszBankConnectorING.CALREBEXBankConnector.ItemChoiceType52.Cd;
                request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.CtgyPurp.Item = CategoryPurpose;
                request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax = new NaszBankConnectorING.CALREBEXBankConnector.TaxInformation32();
                request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Dbtr = new NaszBankConnectorING.CALREBEXBankConnector.TaxParty22();
                request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Dbtr.TaxId = TaxId;
                request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Dbtr.RegnId = RegnId;
                request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd = new NaszBankConnectorING.CALREBEXBankConnector.TaxRecord12[1];
                request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd[0] = new NaszBankConnectorING.CALREBEXBankConnector.TaxRecord12();
                request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd[0].Tp = Tp;
                // FrmsCd is the only tax field that ZUSTransfer does not set.
                request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd[0].FrmsCd = FrmsCd;
                request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd[0].AddtlInf = AddtlInf;

            try
            {
                // US transfers also go through the DomesticTransfer operation.
                var response = CALREBEXClient.DomesticTransfer(ccsHeader, request);
                return ParsePaymentStatusReportResponse(response.Document);
            }
            catch (FaultException fe)
            {
                throw new Exception(ParseFaultException(fe));
            }
        }
        
        /// <summary>
        /// Reads only the first payment and first transaction status, and the first line of its
        /// first reason. A response without StsRsnInf or AddtlInf gives no description.
        /// </summary>
        private GetPaymentStatusReportResponse ParsePaymentStatusReportResponse(NaszBankConnectorING.CALREBEXBankConnector.Document13 Document)        {
            GetPaymentStatusReportResponse result = new GetPaymentStatusReportResponse();
            int count = Convert.ToInt32(Document.CstmrPmtStsRpt.OrgnlGrpInfAndSts.OrgnlNbOfTxs);
            // OrgMessageId is the group-level OrgnlMsgId here, whereas GetPaymentStatusReport uses
            // the first payment's OrgnlPmtInfId.
            result.OrgMessageId = Document.CstmrPmtStsRpt.OrgnlGrpInfAndSts.OrgnlMsgId;
            // The first payment status and its first transaction status must exist, or indexing
            // throws. Every transfer built here contains exactly one transaction, and only that
            // one is read.
            result.PrtryRef = Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].OrgnlInstrId;
            result.ClientRef = Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].OrgnlEndToEndId;
            // The status is mapped by name into the library enum, as in GetPaymentStatusReport. An
            // unknown name throws ArgumentException.
            result.Status = (TransactionIndividualStatus3Code)Enum.Parse(typeof(TransactionIndividualStatus3Code), Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].TxSts.ToString());
            result.Description = Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].StsRsnInf?.FirstOrDefault()?.AddtlInf?.FirstOrDefault();
            return result;
        }

        /// <summary>
        /// Builds the credit transfer initiation that all four transfer methods start from: one
        /// group, one payment and one transaction. It fills in the group header, debtor, debtor
        /// agent, amount, creditor agent, creditor, purpose and remittance. With Type US the
        /// creditor has no address and no remittance is sent. SplitPayment chooses between the SPLT
        /// category with coded VAT remittance and the PLKR purpose with the plain title.
        /// </summary>
        private NaszBankConnectorING.CALREBEXBankConnector.TransferRequestType PrepareBasicDomesticTrasfer(
                                        TransferType Type,
                                        PaymentMethod3Code paymentMethod, DateTime MadeDate,
                                        string InicajtorZlecenia, string InicajtorId,
                                        string ZleceniodawcaNazwa, string ZleceniodawcaKraj, string[] ZleceniodawcaAdres, string ZleceniodawcaRachunekIBAN, string ZleceniodawcaRachunekClrSysId, string ZleceniodawcaRachunekMmbid,
                                        string InformacjaDodatkowa, string EndToEndId, decimal Amount,
                                        string ClearingSystemIdentification, string ClearingSystemMemberIdentification,
                                        string KontrahentNazwa, string KontrahentKraj, string[] KontrahentAdres, string KontrahentKraj_OfRes, string KontrahentNrRachunku,
                                        string TytulPrzelewu,
                                        string Waluta, bool SplitPayment, string VAT, string NIP, string NrFaktury, 
                                        bool Podpis_Xades)
        {
            // The check runs before anything is built. A null array, an empty array and three
            // lines all throw; one or two lines pass. Count() here is the LINQ extension on the
            // array.
            if (!(ZleceniodawcaAdres != null && ZleceniodawcaAdres.Count() >= 1 && ZleceniodawcaAdres.Count() <= 2))
            {
                throw new Exception("Adres Zleceniodawcy może zawierać od 1 do 2 elementów");
            }

            if (!(KontrahentAdres != null && KontrahentAdres.Count() >= 1 && KontrahentAdres.Count() <= 2))
            {
                throw new Exception("Adres Kontrahenta może zawierać od 1 do 2 elementów");
            }

            NaszBankConnectorING.CALREBEXBankConnector.TransferRequestType request = new NaszBankConnectorING.CALREBEXBankConnector.TransferRequestType();
            request.Document = new NaszBankConnectorING.CALREBEXBankConnector.Document17();
            request.Document.CstmrCdtTrfInitn = new NaszBankConnectorING.CALREBEXBankConnector.CustomerCreditTransferInitiationV03();
            request.Document.CstmrCdtTrfInitn.GrpHdr = new NaszBankConnectorING.CALREBEXBankConnector.GroupHeader32();
            request.Document.CstmrCdtTrfInitn.GrpHdr.MsgId = Guid.NewGuid().ToString().Substring(0, 20); //max 20char
            // CreDtTm is the local time of the machine.
            request.Document.CstmrCdtTrfInitn.GrpHdr.CreDtTm = DateTime.Now;
            // NbOfTxs is the text "1", which matches the single transaction added below.
            request.Document.CstmrCdtTrfInitn.GrpHdr.NbOfTxs = "1";
            request.Document.CstmrCdtTrfInitn.GrpHdr.InitgPty = new NaszBankConnectorING.CALREBEXBankConnector.PartyIdentification325();
            request.Document.CstmrCdtTrfInitn.GrpHdr.InitgPty.Nm = InicajtorZlecenia;
            request.Document.CstmrCdtTrfInitn.GrpHdr.InitgPty.Id = new NaszBankConnectorING.CALREBEXBankConnector.Party6Choice3();
            // The initiating party is identified as an organisation with one "other" id that holds
            // InicajtorId.
            var InitgPty = new NaszBankConnectorING.CALREBEXBankConnector.OrganisationIdentification43();
            InitgPty.Othr = new NaszBankConnectorING.CALREBEXBankConnector.GenericOrganisationIdentification13[1];
            InitgPty.Othr[0] = new NaszBankConnectorING.CALREBEXBankConnector.GenericOrganisationIdentification13();
            InitgPty.Othr[0].Id = InicajtorId;
            request.Document.CstmrCdtTrfInitn.GrpHdr.InitgPty.Id.Item = InitgPty;
            request.Document.CstmrCdtTrfInitn.PmtInf = new NaszBankConnectorING.CALREBEXBankConnector.PaymentInstructionInformation3[1];
            NaszBankConnectorING.CALREBEXBankConnector.PaymentInstructionInformation3 PmntInstr = new NaszBankConnectorING.CALREBEXBankConnector.PaymentInstructionInformation3();
            // PmtInfId is the current local time formatted by the thread's culture, so its exact
            // text depends on regional settings. Two transfers built within the same second get
            // the same value.
            PmntInstr.PmtInfId = DateTime.Now.ToString();
            // paymentMethod is converted from the library enum to the proxy enum by member name. A
            // name missing from the proxy enum makes Enum.Parse throw.
            PmntInstr.PmtMtd = (NaszBankConnectorING.CALREBEXBankConnector.PaymentMethod3Code)Enum.Parse(typeof(NaszBankConnectorING.CALREBEXBankConnector.PaymentMethod3Code), paymentMethod.ToString());
            PmntInstr.ReqdExctnDt = MadeDate;
            PmntInstr.Dbtr = new NaszBankConnectorING.CALREBEXBankConnector.PartyIdentification325();
            PmntInstr.Dbtr.Nm = ZleceniodawcaNazwa;
            PmntInstr.Dbtr.PstlAdr = new NaszBankConnectorING.CALREBEXBankConnector.PostalAddress63();
            PmntInstr.Dbtr.PstlAdr.Ctry = ZleceniodawcaKraj;
            PmntInstr.Dbtr.PstlAdr.AdrLine = ZleceniodawcaAdres;
            PmntInstr.DbtrAcct = new NaszBankConnectorING.CALREBEXBankConnector.CashAccount163();
            PmntInstr.DbtrAcct.Id = new NaszBankConnectorING.CALREBEXBankConnector.AccountIdentification4Choice3();
            // The debtor account is sent as a generic id holding the IBAN text. ForeignTransfer
            // later replaces it with the bare IBAN.
            NaszBankConnectorING.CALREBEXBankConnector.GenericAccountIdentification13 gen = new NaszBankConnectorING.CALREBEXBankConnector.GenericAccountIdentification13();
            gen.Id = ZleceniodawcaRachunekIBAN;
            PmntInstr.DbtrAcct.Id.Item = gen;
            // The debtor agent is identified by a clearing-system code (Cd) and a member id, both
            // passed through as given.
            PmntInstr.DbtrAgt = new NaszBankConnectorING.CALREBEXBankConnector.BranchAndFinancialInstitutionIdentification43();
            PmntInstr.DbtrAgt.FinInstnId = new NaszBankConnectorING.CALREBEXBankConnector.FinancialInstitutionIdentification73();
            PmntInstr.DbtrAgt.FinInstnId.ClrSysMmbId = new NaszBankConnectorING.CALREBEXBankConnector.ClearingSystemMemberIdentification23();
            PmntInstr.DbtrAgt.FinInstnId.ClrSysMmbId.ClrSysId = new NaszBankConnectorING.CALREBEXBankConnector.ClearingSystemIdentification2Choice3();
            PmntInstr.DbtrAgt.FinInstnId.ClrSysMmbId.ClrSysId.ItemElementName = NaszBankConnectorING.CALREBEXBankConnector.ItemChoiceType48.Cd;
            PmntInstr.DbtrAgt.FinInstnId.ClrSysMmbId.ClrSysId.Item = ZleceniodawcaRachunekClrSysId;
            PmntInstr.DbtrAgt.FinInstnId.ClrSysMmbId.MmbId = ZleceniodawcaRachunekMmbid;
            PmntInstr.CdtTrfTxInf = new NaszBankConnectorING.CALREBEXBankConnector.CreditTransferTransactionInformation10[1];
            PmntInstr.CdtTrfTxInf[0] = new NaszBankConnectorING.CALREBEXBankConnector.CreditTransferTransactionInformation10();
            PmntInstr.CdtTrfTxInf[0].InstrForDbtrAgt = InformacjaDodatkowa;
            PmntInstr.CdtTrfTxInf[0].PmtId = new NaszBankConnectorING.CALREBEXBankConnector.PaymentIdentification1();
            PmntInstr.CdtTrfTxInf[0].PmtId.EndToEndId = EndToEndId;
            PmntInstr.CdtTrfTxInf[0].Amt = new NaszBankConnectorING.CALREBEXBankConnector.AmountType3Choice1();
            // Amount and currency are sent as given. No rounding, sign check or currency check
            // happens here.
            NaszBankConnectorING.CALREBEXBankConnector.ActiveOrHistoricCurrencyAndAmount3 amt = new NaszBankConnectorING.CALREBEXBankConnector.ActiveOrHistoricCurrencyAndAmount3();
            amt.Ccy = Waluta;
            amt.Value = Amount;
            PmntInstr.CdtTrfTxInf[0].Amt.Item = amt;
            PmntInstr.CdtTrfTxInf[0].CdtrAgt = new NaszBankConnectorING.CALREBEXBankConnector.BranchAndFinancialInstitutionIdentification43();
            PmntInstr.CdtTrfTxInf[0].CdtrAgt.FinInstnId = new NaszBankConnectorING.CALREBEXBankConnector.FinancialInstitutionIdentification73();
            PmntInstr.CdtTrfTxInf[0].CdtrAgt.FinInstnId.ClrSysMmbId = new NaszBankConnectorING.CALREBEXBankConnector.ClearingSystemMemberIdentification23();
            PmntInstr.CdtTrfTxInf[0].CdtrAgt.FinInstnId.ClrSysMmbId.ClrSysId = new NaszBankConnectorING.CALREBEXBankConnector.ClearingSystemIdentification2Choice3();
            PmntInstr.CdtTrfTxInf[0].CdtrAgt.FinInstnId.ClrSysMmbId.ClrSysId.ItemElementName = NaszBankConnectorING.CALREBEXBankConnector.ItemChoiceType48.Cd;
            PmntInstr.CdtTrfTxInf[0].CdtrAgt.FinInstnId.ClrSysMmbId.ClrSysId.Item = ClearingSystemIdentification;
            PmntInstr.CdtTrfTxInf[0].CdtrAgt.FinInstnId.ClrSysMmbId.MmbId = ClearingSystemMemberIdentification;
            // Purp always uses the proprietary choice, but its Item is filled only in the
            // non-split branch below.
            PmntInstr.CdtTrfTxInf[0].Purp = new NaszBankConnectorING.CALREBEXBankConnector.Purpose2Choice2();
            PmntInstr.CdtTrfTxInf[0].Purp.ItemElementName = NaszBankConnectorING.CALREBEXBankConnector.ItemChoiceType54.Prtry;
            // Split payment marks the transaction with the proprietary category SPLT. Otherwise
            // the purpose item becomes PLKR and no payment type information is added.
            if (SplitPayment)
            {
                PmntInstr.CdtTrfTxInf[0].PmtTpInf = new NaszBankConnectorING.CALREBEXBankConnector.PaymentTypeInformation19();
                PmntInstr.CdtTrfTxInf[0].PmtTpInf.CtgyPurp = new NaszBankConnectorING.CALREBEXBankConnector.CategoryPurpose1Choice1();
                PmntInstr.CdtTrfTxInf[0].PmtTpInf.CtgyPurp.ItemElementName = NaszBankConnectorING.CALREBEXBankConnector.ItemChoiceType52.Prtry;
                PmntInstr.CdtTrfTxInf[0].PmtTpInf.CtgyPurp.Item = "SPLT";
            }
            else
            {
                PmntInstr.CdtTrfTxInf[0].Purp.Item = "PLKR";
            }
            PmntInstr.CdtTrfTxInf[0].Cdtr = new NaszBankConnectorING.CALREBEXBankConnector.PartyIdentification325();
            PmntInstr.CdtTrfTxInf[0].Cdtr.Nm = KontrahentNazwa;
            // For US transfers the creditor carries only the name. Other types also get the
            // country, the address lines and the country of residence.
            if (Type != TransferType.US)
            {
                PmntInstr.CdtTrfTxInf[0].Cdtr.PstlAdr = new NaszBankConnectorING.CALREBEXBankConnector.PostalAddress63();
                PmntInstr.CdtTrfTxInf[0].Cdtr.PstlAdr.Ctry = KontrahentKraj;
                PmntInstr.CdtTrfTxInf[0].Cdtr.PstlAdr.AdrLine = KontrahentAdres;
                PmntInstr.CdtTrfTxInf[0].Cdtr.CtryOfRes = KontrahentKraj_OfRes;
            }
            PmntInstr.CdtTrfTxInf[0].CdtrAcct = new NaszBankConnectorING.CALREBEXBankConnector.CashAccount163();
            PmntInstr.CdtTrfTxInf[0].CdtrAcct.Id = new NaszBankConnectorING.CALREBEXBankConnector.AccountIdentification4Choice3();
            // The creditor account is sent as a generic id holding KontrahentNrRachunku exactly as
            // passed in.
            PmntInstr.CdtTrfTxInf[0].CdtrAcct.Id.Item = new NaszBankConnectorING.CALREBEXBankConnector.GenericAccountIdentification13 { Id = KontrahentNrRachunku };

            if (Type != TransferType.US)
            {
                PmntInstr.CdtTrfTxInf[0].RmtInf = new NaszBankConnectorING.CALREBEXBankConnector.RemittanceInformation53();

                // Split payment sends structured invoice data and one coded unstructured line.
                // Ordinary transfers send only the title.
                if (SplitPayment)
                {
                    PmntInstr.CdtTrfTxInf[0].RmtInf.Strd = new NaszBankConnectorING.CALREBEXBankConnector.StructuredRemittanceInformation73[1];
                    PmntInstr.CdtTrfTxInf[0].RmtInf.Strd[0] = new NaszBankConnectorING.CALREBEXBankConnector.StructuredRemittanceInformation73();
                    PmntInstr.CdtTrfTxInf[0].RmtInf.Strd[0].RfrdDocInf = new NaszBankConnectorING.CALREBEXBankConnector.ReferredDocumentInformation33[1];
                    PmntInstr.CdtTrfTxInf[0].RmtInf.Strd[0].RfrdDocInf[0] = new NaszBankConnectorING.CALREBEXBankConnector.ReferredDocumentInformation33();
                    // The structured invoice number is the full NrFaktury. The coded line below
                    // uses a copy cut to 33 characters.
                    PmntInstr.CdtTrfTxInf[0].RmtInf.Strd[0].RfrdDocInf[0].Nb = NrFaktury;
                    PmntInstr.CdtTrfTxInf[0].RmtInf.Strd[0].RfrdDocAmt = new NaszBankConnectorING.CALREBEXBankConnector.RemittanceAmount13();
                    PmntInstr.CdtTrfTxInf[0].RmtInf.Strd[0].RfrdDocAmt.TaxAmt = new NaszBankConnectorING.CALREBEXBankConnector.ActiveOrHistoricCurrencyAndAmount3();
                    // Convert.ToDecimal throws on a null or non-numeric VAT string, so split
                    // payment requires a VAT value. A comma is read as the decimal point.
                    PmntInstr.CdtTrfTxInf[0].RmtInf.Strd[0].RfrdDocAmt.TaxAmt.Value = Convert.ToDecimal(VAT?.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                    PmntInstr.CdtTrfTxInf[0].RmtInf.Strd[0].RfrdDocAmt.TaxAmt.Ccy = "PLN";
                    PmntInstr.CdtTrfTxInf[0].RmtInf.Strd[0].Invcr = new NaszBankConnectorING.CALREBEXBankConnector.PartyIdentification325();
                    // The invoicer is identified as an organisation whose only other id is NIP.
                    PmntInstr.CdtTrfTxInf[0].RmtInf.Strd[0].Invcr.Id = new NaszBankConnectorING.CALREBEXBankConnector.Party6Choice3
                    {
                        Item = new NaszBankConnectorING.CALREBEXBankConnector.OrganisationIdentification43
                        {
                            Othr = new NaszBankConnectorING.CALREBEXBankConnector.GenericOrganisationIdentification13[]
                            {
                                new NaszBankConnectorING.CALREBEXBankConnector.GenericOrganisationIdentification13 
                                { 
                                    Id = NIP 
                                }
                            }
                        }
                    };

                    // The text starts with a quote character, which is removed again after all
                    // parts are added, and every "|" is then stripped from the result. Example:
                    // VAT "23.00", NIP "1234567890", NrFaktury "FV/15" and title "Zaplata" give
                    // "/VAT/23,00/IDC/1234567890/INV/FV/15/TXT/Zaplata".
                    string sTmp = "\"";
                    string cStr = "";
                    cStr += sTmp;
                    // VAT is written with a comma as the decimal separator here, while
                    // Convert.ToDecimal above reads either separator as the decimal point.
                    // Example: "23.00" becomes "/VAT/23,00".
                    cStr += "/VAT/" + VAT.Replace(".", ",");
                    cStr += "/IDC/" + NIP;
                    // MySubstring keeps at most 33 characters and returns "" for null. A
                    // 40-character invoice number or title is therefore cut to its first 33
                    // characters instead of being rejected.
                    NrFaktury = MySubstring(NrFaktury, 0, 33);
                    cStr += "/INV/" + NrFaktury;
                    cStr += "/TXT/" + MySubstring(TytulPrzelewu, 0, 33);
                    cStr = cStr.Remove(0, 1).Replace("|", "");
                    PmntInstr.CdtTrfTxInf[0].RmtInf.Ustrd = new string[] { cStr };
                }
                else
                {
                    // Ordinary transfers send the title unchanged as the single unstructured
                    // remittance line.
                    PmntInstr.CdtTrfTxInf[0].RmtInf.Ustrd = new string[] { TytulPrzelewu };
                }
            }
            // The finished payment fills the one-element PmtInf array created earlier. Callers
            // then index PmtInf[0] and CdtTrfTxInf[0] to change it.
            request.Document.CstmrCdtTrfInitn.PmtInf[0] = PmntInstr;            

            return request;
        }

        /// <summary>
        /// Requests the statement for one IBAN and one date in PDF format, then maps the entries of
        /// the first statement into positions. It returns null when the fault detail text contains
        /// "No operations", and GetStatementByPeriod skips those days.
        /// </summary>
        public GetStatementResponse GetStatement(string RachunekIBAN, DateTime DataWyciagu)
        {
            NaszBankConnectorING.CALREBEXBankConnector.GetStatementRequestType request = new NaszBankConnectorING.CALREBEXBankConnector.GetStatementRequestType();
            request.Document = new NaszBankConnectorING.CALREBEXBankConnector.Document5();
            request.Document.GetStmt = new NaszBankConnectorING.CALREBEXBankConnector.GetStatement();
            request.Document.GetStmt.MsgId = new NaszBankConnectorING.CALREBEXBankConnector.MessageIdentyfication1();
            request.Document.GetStmt.MsgId.Id = Guid.NewGuid().ToString().Substring(0, 20);
            request.Document.GetStmt.StmtQryDef = new NaszBankConnectorING.CALREBEXBankConnector.StatementQueryDefinition();
            request.Document.GetStmt.StmtQryDef.StmtCrit = new NaszBankConnectorING.CALREBEXBankConnector.StatementCriteria();
            request.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit = new NaszBankConnectorING.CALREBEXBankConnector.NewCriteria1();
            request.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit = new NaszBankConnectorING.CALREBEXBankConnector.SearchCriteria1();
            request.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.AcctId = new NaszBankConnectorING.CALREBEXBankConnector.AccountIdentification1();
            request.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.AcctId.EQ = new NaszBankConnectorING.CALREBEXBankConnector.AccountIdentification3Choice1();
            request.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.AcctId.EQ.ItemElementName = NaszBankConnectorING.CALREBEXBankConnector.ItemChoiceType22.IBAN;
            request.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.AcctId.EQ.Item = RachunekIBAN;
            request.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.StmtValDt = new NaszBankConnectorING.CALREBEXBankConnector.StatementValueSearch();
            request.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.StmtValDt.DtSch = new NaszBankConnectorING.CALREBEXBankConnector.DatePeriodDetails4();
            request.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.StmtValDt.DtSch.Item = new NaszBankConnectorING.CALREBEXBankConnector.DatePeriodDetails2();
            // The date search is sent as the single date DataWyciagu, so one request covers one
            // day.
            request.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.StmtValDt.DtSch.Item = DataWyciagu;
            request.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.StmtFrmt = NaszBankConnectorING.CALREBEXBankConnector.StatementFormat.PDF;

            try
            {
                var response = CALREBEXClient.GetStatement(ccsHeader, request);
                // response.Item must be a Document6, and only the first Stmt is read. Any other
                // item type makes the cast throw InvalidCastException.
                NaszBankConnectorING.CALREBEXBankConnector.Document6 doc = (NaszBankConnectorING.CALREBEXBankConnector.Document6)response.Item;
                NaszBankConnectorING.CALREBEXBankConnector.AccountStatement2 rprt=doc.BkToCstmrStmt.Stmt[0];
                GetStatementResponse glowny = new GetStatementResponse();
                int zz = 0;
                // A statement whose Ntry is null makes this foreach throw NullReferenceException.
                // That exception is not caught below.
                foreach(var item in rprt.Ntry)
                {
                    GetStatementResponsePos poz = new GetStatementResponsePos();

                    poz.DataOperacji = item.ValDt.Item;
                    poz.DataKsiegowania = item.BookgDt.Item;
                    // The creation date and time field also gets the booking date.
                    poz.DataICzasUtworzenia = item.BookgDt.Item;

                    // When both creditor and debtor are present, the debtor block runs second and
                    // its name, country and account win.
                    if (item.NtryDtls[0].TxDtls[0].RltdPties.Cdtr != null)
                    {
                        // The party name is joined directly to the first address line, with no
                        // separator.
                        poz.Kontrahent = item.NtryDtls[0].TxDtls[0].RltdPties.Cdtr.Nm + item.NtryDtls[0].TxDtls[0].RltdPties?.Cdtr?.PstlAdr?.AdrLine?[0];
                        poz.Kraj = item.NtryDtls[0].TxDtls[0].RltdPties?.Cdtr?.PstlAdr?.Ctry;
                        try
                        {
                            // The hard cast throws InvalidCastException when the account id is a
                            // plain string, and the catch then uses the item's text. A missing
                            // account gives null through the null-conditional chain and does not
                            // enter the catch.
                            poz.KontoKontrahenta = ((NaszBankConnectorING.CALREBEXBankConnector.GenericAccountIdentification11)item.NtryDtls[0].TxDtls[0].RltdPties?.CdtrAcct?.Id?.Item)?.Id;
                        }
                        catch (Exception ex)
                        {
                            poz.KontoKontrahenta = item.NtryDtls[0].TxDtls[0].RltdPties?.CdtrAcct?.Id?.Item.ToString();
                        }                        
                    }
                    if (item.NtryDtls[0].TxDtls[0].RltdPties.Dbtr != null)
                    {
                        poz.Kontrahent = item.NtryDtls[0].TxDtls[0].RltdPties.Dbtr.Nm + item.NtryDtls[0].TxDtls[0].RltdPties?.Dbtr?.PstlAdr?.AdrLine?[0];
                        poz.Kraj = item.NtryDtls[0].TxDtls[0].RltdPties?.Dbtr?.PstlAdr?.Ctry;
                        try
                        {
                            poz.KontoKontrahenta = ((NaszBankConnectorING.CALREBEXBankConnector.GenericAccountIdentification11)item.NtryDtls[0].TxDtls[0].RltdPties?.DbtrAcct?.Id?.Item)?.Id;
                        }
                        catch (Exception ex)
                        {
                            poz.KontoKontrahenta = item.NtryDtls[0].TxDtls[0].RltdPties?.DbtrAcct?.Id?.Item.ToString();
                        }
                    }

                    // If Refs is missing the reference becomes "" and IdPozycji stays null; an
                    // entry without RmtInf gets no details.
                    poz.ReferenceNumber = item?.NtryDtls[0]?.TxDtls[0].Refs?.InstrId ?? "";
                    poz.Szczegol = item.NtryDtls[0].TxDtls[0].RmtInf?.Ustrd?[0];
                    // The amount is the entry amount as sent. Typ is the name of the credit/debit
                    // indicator value.
                    poz.Kwota = item.Amt.Value;
                    poz.IdPozycji = item.NtryDtls[0].TxDtls[0].Refs?.TxId;
                    poz.Typ = item.CdtDbtInd.ToString();
                    poz.Waluta = item.Amt.Ccy;
                    // Every position and the response itself carry the statement's Id.
                    poz.NumerWyciagu = rprt.Id;
                    glowny.NumerWyciagu = rprt.Id;
                    glowny.ReportPositions.Add(poz);
                }
                return glowny;
            }
            catch (FaultException fe)
            {
                // The raw detail is read as an XmlElement so its text can be checked before
                // ParseFaultException reads the typed Document2 detail.
                MessageFault mf = fe.CreateMessageFault();
                System.Xml.XmlElement det = mf.GetDetail<System.Xml.XmlElement>();

                // A match returns null instead of throwing. Any other fault becomes a plain
                // Exception with the parsed text.
                if (det.InnerText.Contains("No operations"))
                    return null;

                throw new Exception(ParseFaultException(fe));
            }
        }

        /// <summary>
        /// Calls GetStatement once per calendar day from DataOd to DataDo, both included, and keeps
        /// only non-null results. Example: the 1st to the 3rd makes three service calls. A DataOd
        /// later than DataDo makes none and returns an empty list. An exception on any day ends the
        /// loop, and statements already fetched are not returned.
        /// </summary>
        public List<GetStatementResponse> GetStatementByPeriod(string RachunekIBAN, DateTime DataOd, DateTime DataDo)
        {
            List<GetStatementResponse> ListaWyciagow = new List<GetStatementResponse>();
            foreach (DateTime date in EachDay(DataOd, DataDo))
            {
                GetStatementResponse response = GetStatement(RachunekIBAN, date);
                if (response != null)
                    ListaWyciagow.Add(response);
            }
            return ListaWyciagow;
        }

        /// <summary>
        /// Yields each date at midnight from from.Date through thru.Date, ignoring the time parts.
        /// Example: 10:30 on the 5th through 00:00 on the 6th yields the 5th and the 6th.
        /// </summary>
        public IEnumerable<DateTime> EachDay(DateTime from, DateTime thru)
        {
            for (var day = from.Date; day.Date <= thru.Date; day = day.AddDays(1))
                yield return day;
        }

        /// <summary>
        /// Substring that does not throw. It returns up to iLength characters from iStart, or the
        /// rest of the text when fewer remain, and "" when iStart is at or past the end. Examples:
        /// ("ABCDEF", 0, 3) gives "ABC", ("AB", 0, 33) gives "AB", ("AB", 2, 1) gives "". A null
        /// text or a negative argument ends in the catch and also gives "".
        /// </summary>
        public static string MySubstring(string sTekst, int iStart, int iLength)
        {
            try
            {
                if (sTekst.Length > iStart)
                {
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
                return "";
            }
        }

        /// <summary>
        /// The body is empty, so calling this method does nothing.
        /// </summary>
        public void Rozlacz()
        {

        }
    }
}
