/*
 * Wraps a SOAP account and payment service behind the CDCInterface operations. Each public method
 * builds a nested request object for the generated WCF client, sends it, and flattens the reply
 * into a DataStructures type. The constructor sets up one HTTPS client with a client certificate,
 * and every later call goes through that single field. All transfer operations start from
 * PrepareBasicDomesticTrasfer, edit the first payment block and first transaction of the returned
 * request, and read the reply with ParsePaymentStatusReportResponse. SOAP faults are rethrown as
 * plain Exception objects, mostly with text built by ParseFaultException, while other
 * communication errors propagate unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Security;
using NaszBankConnectorBPH.CALREBEXBankConnector;
using LanteDex;
using DataStructures = LanteDex.DataStructures;
using System.Security.Cryptography.X509Certificates;

namespace NaszBankConnectorBPH
{
    /// <summary>
    /// Holds only the service client created in the constructor, so an instance carries no data
    /// between calls apart from that client and its channel.
    /// </summary>
    public class CDCBph : CDCInterface
    {
        private CALREBEXBankConnector.cdcws00101PortClient CALREBEXClient;

        /// <summary>
        /// Reads the whole certificate file at certFile and opens it with certPassword. A missing
        /// file or a wrong password throws from File.ReadAllBytes or the X509Certificate2
        /// constructor, so no partly built instance is returned. Because the binding uses transport
        /// security, endpointAddress must use the https scheme.
        /// </summary>
        public CDCBph(string endpointAddress, string certPassword, string certFile, string sSciezka, string sBank)
        {
            // BasicHttpBinding sends SOAP 1.1 over HTTP. The Name only labels the binding and does
            // not change the wire format.
            BasicHttpBinding Binding = new BasicHttpBinding();

            Binding.Name = "cdc.001.01SOAP";

            Binding.Security = new BasicHttpSecurity();
            // Transport mode secures the HTTPS connection itself rather than the SOAP message.
            // ClientCredentialType Certificate makes the TLS handshake present the certificate
            // that is attached to the client below.
            Binding.Security.Mode = BasicHttpSecurityMode.Transport;
            Binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
            Binding.Security.Transport.ProxyCredentialType = System.ServiceModel.HttpProxyCredentialType.None;

            // The pool, buffer and received-message limits share one value, 268435456 bytes (2^28,
            // 256 MiB), so large replies such as account reports are not rejected by WCF's
            // 65536-byte default. In buffered mode MaxBufferSize must equal
            // MaxReceivedMessageSize, which holds here.
            Binding.MaxBufferPoolSize = 268435456;
            Binding.MaxBufferSize = 268435456;
            Binding.MaxReceivedMessageSize = 268435456;
            // The reader quotas bound the XML reader at 64 levels of element nesting, arrays of up
            // to 500000 items, and reads of up to the same 2^28 bytes. A reply that breaks any of
            // them fails while it is being deserialized.
            Binding.ReaderQuotas.MaxDepth = 64;
            Binding.ReaderQuotas.MaxArrayLength = 500000;
            Binding.ReaderQuotas.MaxBytesPerRead = 268435456;

            byte[] cert = System.IO.File.ReadAllBytes(certFile);

            var certificate = new X509Certificate2(cert, certPassword);

            EndpointAddress endpoint = new EndpointAddress(endpointAddress);

            CALREBEXClient = new CALREBEXBankConnector.cdcws00101PortClient(Binding, endpoint);
            // The certificate must be assigned before the first call, because ClientCredentials
            // becomes read-only once the channel factory opens. The binding and endpoint are
            // passed in code, so no client section in a configuration file is needed.
            CALREBEXClient.ClientCredentials.ClientCertificate.Certificate = certificate;

            // ServicePointManager is static, so both settings apply to every HTTP connection the
            // process opens afterwards, not only to this client. SecurityProtocol is replaced by
            // TLS 1.2 alone rather than having TLS 1.2 added to it.
            System.Net.ServicePointManager.Expect100Continue = true;
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
        }

        /// <summary>
        /// Turns a SOAP fault into text by reading its detail as Document2 and walking
        /// ErrRpt.ErrDesc. Each validation result gives a header line ending with RuleDesc, then
        /// one '[ElmtPth] ElmtNm - ElmtVal' piece per element, then a blank line. Example: a rule
        /// 'Invalid amount' with one element of path P, name N and value V gives a header with
        /// 'Invalid amount', then '[P] N - V', then '\r\n\r\n'. If ErrRpt or ErrDesc is null, the
        /// loop throws NullReferenceException, and that exception leaves the caller's catch block
        /// in place of the fault.
        /// </summary>
        private string ParseFaultException(FaultException ex)
        {
            System.ServiceModel.Channels.MessageFault messageFault = ex.CreateMessageFault();
            CALREBEXBankConnector.Document2 document2 = messageFault.GetDetail<CALREBEXBankConnector.Document2>();
            var exceptionDetails = new System.Text.StringBuilder();
            foreach (CALREBEXBankConnector.ValidationResult3 validationResult3 in document2.ErrRpt.ErrDesc)
            {
                exceptionDetails.Append("[");
                exceptionDetails.Append(validationResult3.Elmt);
                exceptionDetails.Append("] ");
                exceptionDetails.Append(validationResult3.RuleDesc);
                exceptionDetails.Append("\r\n");
                // Element pieces are appended with no line break between them, so all elements of
                // one result end up on the same line before the closing blank line.
                foreach (CALREBEXBankConnector.ElementIdentification3 elementIdentification3 in validationResult3.Elmt)
                {
                    exceptionDetails.Append("[");
                    exceptionDetails.Append(elementIdentification3.ElmtPth);
                    exceptionDetails.Append("] ");
                    exceptionDetails.Append(elementIdentification3.ElmtNm);
                    exceptionDetails.Append(" - ");
                    exceptionDetails.Append(elementIdentification3.ElmtVal);
                }

                exceptionDetails.Append("\r\n\r\n");
            }

            return exceptionDetails.ToString();
        }
        
        /// <summary>
        /// Asks for the AVLB and BOOK balances of one account and returns them with the currency
        /// and account number. ItemChoiceType chooses which identification kind AccountNo is sent
        /// as. Only the first account report in the reply is read. A reply whose RtrAcct item is
        /// not Accounts4 throws InvalidCastException, and one with no reports throws
        /// IndexOutOfRangeException.
        /// </summary>
        public DataStructures.GetAccountBalanceResponse GetAccountBalance(DataStructures.ItemChoiceType ItemChoiceType, string AccountNo)
        {
            CALREBEXBankConnector.GetAccountBalanceResponse result;
            CALREBEXBankConnector.GetAccountBalance request = new CALREBEXBankConnector.GetAccountBalance();
            request.Document = new CALREBEXBankConnector.Document();
            request.Document.GetAcct = new CALREBEXBankConnector.GetAccountV04();
            request.Document.GetAcct.MsgId = new CALREBEXBankConnector.MessageIdentification();
            // Unlike the other operations, this message id is the same fixed string on every call
            // rather than a new Guid.
            request.Document.GetAcct.MsgId.Id = "Zapytaniessss";
            request.Document.GetAcct.AcctQryDef = new CALREBEXBankConnector.AccountQueryDefinition4();
            request.Document.GetAcct.AcctQryDef.AcctCrit = new CALREBEXBankConnector.AccountCriteriaDefinition4Choice();
            CALREBEXBankConnector.AccountCriteria4 accountCriteria4 = new CALREBEXBankConnector.AccountCriteria4();
            request.Document.GetAcct.AcctQryDef.AcctCrit.Item = accountCriteria4;
            accountCriteria4.SchCrit = new CALREBEXBankConnector.CashAccountSearchCriteria4[2];
            accountCriteria4.SchCrit[0] = new CALREBEXBankConnector.CashAccountSearchCriteria4();
            accountCriteria4.SchCrit[0].AcctId = new CALREBEXBankConnector.AccountIdentificationSearchCriteriaChoice[1];
            accountCriteria4.SchCrit[0].AcctId[0] = new CALREBEXBankConnector.AccountIdentificationSearchCriteriaChoice();
            // EQ selects an equality match on the account identification, and the identification
            // itself is the choice object filled just below.
            accountCriteria4.SchCrit[0].AcctId[0].ItemElementName = CALREBEXBankConnector.ItemChoiceType1.EQ;
            CALREBEXBankConnector.AccountIdentification1Choice accountIdentification1Choice = new CALREBEXBankConnector.AccountIdentification1Choice();
            accountCriteria4.SchCrit[0].AcctId[0].Item = accountIdentification1Choice;
            // The caller's enum is mapped to the generated enum by member name, and the chosen
            // member tells the serializer which element AccountNo is written as. A name missing
            // from the generated enum makes Enum.Parse throw ArgumentException before anything is
            // sent.
            accountIdentification1Choice.ItemElementName = (CALREBEXBankConnector.ItemChoiceType)Enum.Parse(typeof(CALREBEXBankConnector.ItemChoiceType), ItemChoiceType.ToString());
            accountIdentification1Choice.Item = AccountNo;
            accountCriteria4.SchCrit[0].Bal = new CALREBEXBankConnector.BalanceDetails4[1];
            accountCriteria4.SchCrit[0].Bal[0] = new CALREBEXBankConnector.BalanceDetails4();
            accountCriteria4.SchCrit[0].Bal[0].CtrPtyTp = CALREBEXBankConnector.BalanceCounterparty1Code.MULT;
            accountCriteria4.SchCrit[0].Bal[0].BalTp = new CALREBEXBankConnector.BalanceType3Choice[2];
            accountCriteria4.SchCrit[0].Bal[0].BalTp[0] = new CALREBEXBankConnector.BalanceType3Choice();
            accountCriteria4.SchCrit[0].Bal[0].BalTp[1] = new CALREBEXBankConnector.BalanceType3Choice();
            // Each local is first given OPNG and then overwritten, so the request lists AVLB in
            // the first balance-type slot and BOOK in the second.
            CALREBEXBankConnector.BalanceType10Code balanceType10Code = CALREBEXBankConnector.BalanceType10Code.OPNG;
            balanceType10Code = CALREBEXBankConnector.BalanceType10Code.AVLB;
            accountCriteria4.SchCrit[0].Bal[0].BalTp[0].Item = balanceType10Code;
            CALREBEXBankConnector.BalanceType10Code balanceType10Code2 = CALREBEXBankConnector.BalanceType10Code.OPNG;
            balanceType10Code2 = CALREBEXBankConnector.BalanceType10Code.BOOK;
            accountCriteria4.SchCrit[0].Bal[0].BalTp[1].Item = balanceType10Code2;
            
            DataStructures.GetAccountBalanceResponse getAccountBalanceResponse;

            try
            {
                // Only FaultException is caught. Unlike the other operations, ParseFaultException
                // is not used here, so the exception text is only the fault's Message. Timeouts
                // and other communication errors pass through unchanged.
                result = CALREBEXClient.GetAccountBalance(request);
            }
            catch (FaultException ex)
            {
                throw new Exception(ex.Message);
            }

            getAccountBalanceResponse = new DataStructures.GetAccountBalanceResponse();
            // The account item is cast without a type check, and only AcctRpt[0] is read. A reply
            // covering several accounts therefore yields only the first one, and an empty AcctRpt
            // throws IndexOutOfRangeException.
            CALREBEXBankConnector.Accounts4 accounts4 = (CALREBEXBankConnector.Accounts4)result.Document.RtrAcct.Item;
            CALREBEXBankConnector.CashAccountDetails4 cashAccountDetails4 = (CALREBEXBankConnector.CashAccountDetails4)accounts4.AcctRpt[0].Item;
            
            // A balance of type AVLB sets Avlb, and every other type sets Book. If the bank
            // returned, say, BOOK and then OPNG, Book would end up holding the OPNG amount; with
            // repeated types the last one wins. A null MulBal throws NullReferenceException.
            foreach (CALREBEXBankConnector.CashBalanceDetails6 cashBalanceDetails6 in cashAccountDetails4.MulBal)
            {
                // Tp.Item is unboxed straight to BalanceType10Code, so if it holds any other type
                // the cast throws InvalidCastException.
                if ((CALREBEXBankConnector.BalanceType10Code)cashBalanceDetails6.Tp.Item == CALREBEXBankConnector.BalanceType10Code.AVLB)
                {
                    getAccountBalanceResponse.Avlb = cashBalanceDetails6.Amt;
                }
                else
                {
                    getAccountBalanceResponse.Book = cashBalanceDetails6.Amt;
                }
            }
            getAccountBalanceResponse.Currency = cashAccountDetails4.Ccy;
            // The account number is read back from the reply's identification and cast to string.
            // If the bank identified the account with a choice object instead of a string, the
            // cast throws.
            getAccountBalanceResponse.AccountNo = (string)accounts4.AcctRpt[0].AcctId.Item;
            return getAccountBalanceResponse;
        }
        
        /// <summary>
        /// Cancels an earlier instruction identified by the numeric PrtryRef. The message id is a
        /// full 36-character Guid string, while the transfer and report requests cut theirs to 20.
        /// success is true only when the status code is exactly '0000'. Any other code, for example
        /// '0001', gives false, and the bank's Desc is still copied into Message.
        /// </summary>
        public DataStructures.CancelTransactionResponse CancelTransaction(long PrtryRef)
        {
            var bankReq = new CALREBEXBankConnector.CancelTransactionRequest();
            bankReq.Document = new CALREBEXBankConnector.Document13();
            bankReq.Document.CclTx = new CALREBEXBankConnector.CancelTransaction();
            bankReq.Document.CclTx.MsgId = new CALREBEXBankConnector.MessageIdentification6();
            bankReq.Document.CclTx.MsgId.Id = Guid.NewGuid().ToString();
            bankReq.Document.CclTx.InstrRef = new CALREBEXBankConnector.PaymentIdentification();
            bankReq.Document.CclTx.InstrRef.PrtryRef = PrtryRef;
            try
            {
                // Rct, RctDtls and ReqHdlg are read without null checks. A reply missing any of
                // these levels throws NullReferenceException, which is not caught because only
                // FaultException is handled.
                var response = CALREBEXClient.CancelTransaction(bankReq);
                var res = new DataStructures.CancelTransactionResponse();
                res.success = response.Document.Rct.RctDtls.ReqHdlg.StsCd == "0000";
                res.Message = response.Document.Rct.RctDtls.ReqHdlg.Desc;
                return res;
            }
            catch (FaultException ex)
            {
                throw new Exception(ParseFaultException(ex));
            }
        }
        
        /// <summary>
        /// Requests the account report for RachunekIBAN between startDate and endDate and flattens
        /// it. The opening and closing balances come from the first report, and every entry of
        /// every report becomes one getAccountReportResponsePos. A reply with no Rpt or no Bal
        /// throws IndexOutOfRangeException before any entry is read.
        /// </summary>
        public DataStructures.GetAccountReportResponse GetAccountReport(string RachunekIBAN,DateTime startDate, DateTime endDate)
        {
            var request = new CALREBEXBankConnector.GetAccountReport();
            request.Document = new CALREBEXBankConnector.Document3();
            request.Document.GetAcctRpt = new CALREBEXBankConnector.GetAccountReport1();
            request.Document.GetAcctRpt.MsgId = new CALREBEXBankConnector.MessageIdentyfication();
            // Guid.ToString() gives 36 characters in 8-4-4-4-12 form. Taking the first 20 keeps
            // three groups, their hyphens and one more hex digit, e.g. '3f2504e0-4f89-11d3-9'.
            request.Document.GetAcctRpt.MsgId.Id = Guid.NewGuid().ToString().Substring(0, 20);
            request.Document.GetAcctRpt.AcctRptQryDef = new CALREBEXBankConnector.AccountReportQueryDefinition();
            request.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit = new CALREBEXBankConnector.AccountReportCriteria();
            request.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit = new CALREBEXBankConnector.NewCriteria();
            request.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit = new CALREBEXBankConnector.SearchCriteria();
            request.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.AcctId = new CALREBEXBankConnector.AccountIdentification();
            request.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.AcctId.EQ = new CALREBEXBankConnector.AccountIdentification3Choice();
            // The IBAN choice is fixed, so RachunekIBAN is always sent as an IBAN and no other
            // identification form is offered for reports.
            request.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.AcctId.EQ.ItemElementName = CALREBEXBankConnector.ItemChoiceType8.IBAN;
            request.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.AcctId.EQ.Item = RachunekIBAN;
            CALREBEXBankConnector.AccountReportValueSearch accountReportValueSearch = new CALREBEXBankConnector.AccountReportValueSearch();
            accountReportValueSearch.DtSch = new CALREBEXBankConnector.DatePeriodDetails2();
            accountReportValueSearch.DtSch.FrDt = startDate;
            accountReportValueSearch.DtSch.ToDt = endDate;
            
            // AccountReportValueSearch is the choice item of SchCrit. It carries the FrDt and ToDt
            // period next to the account id set above.
            request.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.Item = accountReportValueSearch;

            try
            {
                var result = CALREBEXClient.GetAccountReport(request);
                DataStructures.GetAccountReportResponse GetAccountReportResponse = new DataStructures.GetAccountReportResponse();
                // Bal[0] is taken as the opening balance and Bal[1] as the closing balance, and
                // both come from the first report only. This depends on the order in which the
                // bank lists balances. With a single balance the closing fields stay at their defaults.
                GetAccountReportResponse.StartBalanceDate = result.Document.BkToCstmrAcctRpt.Rpt[0].Bal[0].Dt.Item;
                GetAccountReportResponse.StartBalanceAmount = result.Document.BkToCstmrAcctRpt.Rpt[0].Bal[0].Amt.Value;
                GetAccountReportResponse.StartBalanceCurrency = result.Document.BkToCstmrAcctRpt.Rpt[0].Bal[0].Amt.Ccy;
                if (result.Document.BkToCstmrAcctRpt.Rpt[0].Bal.Length > 1)
                {
                    GetAccountReportResponse.EndBalanceDate = result.Document.BkToCstmrAcctRpt.Rpt[0].Bal[1].Dt.Item;
                    GetAccountReportResponse.EndBalanceAmount = result.Document.BkToCstmrAcctRpt.Rpt[0].Bal[1].Amt.Value;
                    GetAccountReportResponse.EndBalanceCurrency = result.Document.BkToCstmrAcctRpt.Rpt[0].Bal[1].Amt.Ccy;
                }

                // Entries from all reports are appended in report order and then entry order into
                // the single ReportPositions list, so the result does not show which report an
                // entry came from. A report with a null Ntry contributes nothing instead of
                // throwing.
                foreach (CALREBEXBankConnector.AccountReport11 report in result.Document.BkToCstmrAcctRpt.Rpt)
                {
                    foreach (CALREBEXBankConnector.ReportEntry2 entry in report.Ntry ?? Enumerable.Empty<CALREBEXBankConnector.ReportEntry2>())
                    {
                        DataStructures.getAccountReportResponsePos record = new DataStructures.getAccountReportResponsePos();
                        record.Currency = entry.Amt.Ccy;
                        record.Amount = entry.Amt.Value;
                        // Status is the member name of entry.Sts as text, not its numeric value.
                        record.Status = entry.Sts.ToString();
                        // BookgDt and ValDt are choice types, and Item holds whichever date form
                        // the bank sent. A missing BookgDt or ValDt throws NullReferenceException.
                        record.BookingDate = entry.BookgDt.Item;
                        record.OperationDate = entry.ValDt.Item;
                        record.BankOperationCode = entry.BkTxCd.Domn.Cd;
                        // Only the first entry detail and its first transaction detail are read.
                        // An entry holding several transactions is reported with the references,
                        // title and parties of its first transaction only. Refs and RmtInf must be
                        // present or the mapping throws.
                        record.BankReferenceNumber = entry.NtryDtls[0].TxDtls[0].Refs.InstrId;
                        record.ClientReferenceNumber = entry.NtryDtls[0].TxDtls[0].Refs.EndToEndId;
                        record.TaxId = entry.NtryDtls[0].TxDtls[0].Refs.TxId;
                        record.TransferTitle = entry.NtryDtls[0].TxDtls[0].RmtInf.Ustrd;

                        // The direction depends on which party is present. A creditor block gives
                        // 'Out' with the creditor as contractor; otherwise the entry is 'In' and
                        // the debtor block must exist. Example: an entry with both Cdtr and Dbtr
                        // set gives 'Out' and the creditor's name. An entry with neither throws
                        // NullReferenceException on Dbtr.Nm.
                        if (entry.NtryDtls[0].TxDtls[0].RltdPties.Cdtr != null)
                        {
                            record.Type = "Out";
                            record.ContractorName = entry.NtryDtls[0].TxDtls[0].RltdPties.Cdtr.Nm;
                            // ContractorNameFinal falls back to an empty string, not null, when
                            // there is no ultimate creditor. The incoming branch does the same
                            // with the ultimate debtor.
                            record.ContractorNameFinal = entry.NtryDtls[0].TxDtls[0].RltdPties.UltmtCdtr != null ? entry.NtryDtls[0].TxDtls[0].RltdPties.UltmtCdtr.Nm : "";

                            if (entry.NtryDtls[0].TxDtls[0].RltdPties.CdtrAcct != null)
                            {
                                // The creditor account id is read only through a cast to
                                // GenericAccountIdentification1. Any other item type throws
                                // InvalidCastException.
                                record.ContractorAccount = ((CALREBEXBankConnector.GenericAccountIdentification1)entry.NtryDtls[0].TxDtls[0].RltdPties.CdtrAcct.Id.Item).Id;
                            }
                            if (entry.NtryDtls[0].TxDtls[0].RltdPties.Cdtr.PstlAdr != null)
                            {
                                // The address lines and country are copied only when the party has
                                // a postal address. Otherwise ContractorAddress and
                                // ContractorCountry keep the values the new record starts with.
                                record.ContractorAddress = entry.NtryDtls[0].TxDtls[0].RltdPties.Cdtr.PstlAdr.AdrLine;
                                record.ContractorCountry = entry.NtryDtls[0].TxDtls[0].RltdPties.Cdtr.PstlAdr.Ctry;
                            }
                        }
                        else
                        {
                            record.Type = "In";
                            record.ContractorName = entry.NtryDtls[0].TxDtls[0].RltdPties.Dbtr.Nm;
                            record.ContractorNameFinal = entry.NtryDtls[0].TxDtls[0].RltdPties.UltmtDbtr != null ? entry.NtryDtls[0].TxDtls[0].RltdPties.UltmtDbtr.Nm : "";

                            if (entry.NtryDtls[0].TxDtls[0].RltdPties.DbtrAcct != null)
                            {
                                // For debtor accounts both forms are handled. A string item is
                                // used as it is; otherwise the item is cast to
                                // GenericAccountIdentification1 and its Id is taken.
                                record.ContractorAccount = entry.NtryDtls[0].TxDtls[0].RltdPties.DbtrAcct.Id.Item is string ? entry.NtryDtls[0].TxDtls[0].RltdPties.DbtrAcct.Id.Item.ToString() : ((CALREBEXBankConnector.GenericAccountIdentification1)entry.NtryDtls[0].TxDtls[0].RltdPties.DbtrAcct.Id.Item).Id;
                            }
                            if (entry.NtryDtls[0].TxDtls[0].RltdPties.Dbtr.PstlAdr != null)
                            {
                                record.ContractorAddress = entry.NtryDtls[0].TxDtls[0].RltdPties.Dbtr.PstlAdr.AdrLine;
                                record.ContractorCountry = entry.NtryDtls[0].TxDtls[0].RltdPties.Dbtr.PstlAdr.Ctry;
                            }
                        }
                        GetAccountReportResponse.ReportPositions.Add(record);
                    }
                }

                return GetAccountReportResponse;


            }
            catch (FaultException ex)
            {
                throw new Exception(ParseFaultException(ex));
            }
        }
        
        /// <summary>
        /// Asks for the status of an earlier payment message by its original message id and maps
        /// the first transaction status in the reply. The request's own message id is a full Guid
        /// string, and CreDtTm is the local time of the call, taken from DateTime.Now.
        /// </summary>
        public DataStructures.GetPaymentStatusReportResponse GetPaymentStatusReport(string OrgMessageId)
        {
            var request = new CALREBEXBankConnector.GetPaymentStatusReport();
            
            request.Document = new CALREBEXBankConnector.Document10();
            request.Document.GetPayStsRpt = new CALREBEXBankConnector.GetPaymentStatusReport1();
            request.Document.GetPayStsRpt.OrgnlGrpInfAndSts = new CALREBEXBankConnector.OriginalGrpInfoAndStatus();
            request.Document.GetPayStsRpt.OrgnlGrpInfAndSts.OrgnlMsgId = OrgMessageId;

            request.Document.GetPayStsRpt.GrpHdr = new CALREBEXBankConnector.GrpHeader();
            request.Document.GetPayStsRpt.GrpHdr.MsgId = new CALREBEXBankConnector.MessageId();
            request.Document.GetPayStsRpt.GrpHdr.MsgId.Id = Guid.NewGuid().ToString();
            request.Document.GetPayStsRpt.GrpHdr.CreDtTm = System.DateTime.Now;

            try
            {
                var result = CALREBEXClient.GetPaymentStatusReport(request);
                DataStructures.GetPaymentStatusReportResponse PaymentStatusReport = new DataStructures.GetPaymentStatusReportResponse();

                int PozycjeWyciagu = Convert.ToInt32(result.Document.CstmrPmtStsRpt.OrgnlGrpInfAndSts.OrgnlNbOfTxs);
                // Only the first payment-information block and its first transaction are mapped.
                // Empty lists throw IndexOutOfRangeException. A missing StsRsnInf or AddtlInf
                // gives an empty Description.
                PaymentStatusReport.OrgMessageId = result.Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].OrgnlPmtInfId;
                PaymentStatusReport.PrtryRef = result.Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].OrgnlInstrId;
                PaymentStatusReport.ClientRef = result.Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].OrgnlEndToEndId;
                // TxSts is converted by member name into the DataStructures enum. A status that
                // enum lacks makes Enum.Parse throw ArgumentException, which escapes because only
                // FaultException is caught.
                PaymentStatusReport.Status = (DataStructures.TransactionIndividualStatus3Code)Enum.Parse(typeof(DataStructures.TransactionIndividualStatus3Code), result.Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].TxSts.ToString());
                // The null-conditional chain also returns '' for an empty StsRsnInf or an empty
                // AddtlInf. When several reasons or lines exist, only the first line of the first
                // reason is kept.
                PaymentStatusReport.Description = result.Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].StsRsnInf?.FirstOrDefault()?.AddtlInf?.FirstOrDefault() ?? "";

                return PaymentStatusReport;
            }
            catch (FaultException ex)
            {
                throw new Exception(ParseFaultException(ex));
            }
        }
        
        /// <summary>
        /// Builds a foreign credit transfer from the shared skeleton and then replaces both agents'
        /// clearing-system identifications with BIC-based ones. It also adds priority, charge
        /// bearer and service level, and submits through the ForeignTransfer operation. The
        /// skeleton is built as TransferType.Standard, so the creditor address, residence country
        /// and title line are all present. Waluta is passed through, so the currency is whatever
        /// the caller gives rather than the PLN default.
        /// </summary>
        public DataStructures.GetPaymentStatusReportResponse ForeignTransfer(DataStructures.PaymentMethod3Code paymentMethod, DateTime MadeDate, string InicajtorZlecenia, string InicajtorId, string ZleceniodawcaNazwa, string ZleceniodawcaKraj, string[] ZleceniodawcaAdres, string ZleceniodawcaRachunekIBAN, string ZleceniodawcaRachunekBIC,
                                                                                        string InformacjaDodatkowa, string EndToEndId, decimal Amount,

                                                                                        string KontrahentNazwa, string KontrahentKraj, string[] KontrahentAdres, string KontrahentKraj_OfRes, string KontrahentNrRachunku, string TytulPrzelewu,
                                                                                        DataStructures.Priority2Code1 Priority, DataStructures.ChargeBearerType1Code2 RozliczenieOplat, string BankKontrahentNazwa, string BankKontrahentKraj, string[] BankKontrahentAdres, string KodTypuPlatnosci,

                                                                                         string Waluta, string OsobaDoKontaktuImieINazwisko, string OsobaDoKontaktuEmail, string InformacjeDlaBankuZleceniodawcy, string KH_SWIFT)
        {
            // By position, KH_SWIFT lands in the skeleton's ZleceniodawcaRachunekClrSysId
            // parameter, and empty strings fill ZleceniodawcaSWIFT, ClearingSystemIdentification
            // and the creditor's KH_SWIFT. These clearing-member values never reach the bank,
            // because both agents get new FinInstnId objects below.
            var request = PrepareBasicDomesticTrasfer(DataStructures.TransferType.Standard, paymentMethod, MadeDate, InicajtorZlecenia, InicajtorId, ZleceniodawcaNazwa, ZleceniodawcaKraj, ZleceniodawcaAdres, ZleceniodawcaRachunekIBAN, KH_SWIFT, "",
                InformacjaDodatkowa, EndToEndId, Amount, "", "", KontrahentNazwa, KontrahentKraj, KontrahentAdres, KontrahentKraj_OfRes, KontrahentNrRachunku, TytulPrzelewu, Waluta);
                       
            var foreignTransferRequest = new CALREBEXBankConnector.ForeignTransfer();
            // The domestic request serves only to build the Document, which is placed into the
            // ForeignTransfer message. All the changes below go through
            // foreignTransferRequest.Document.
            foreignTransferRequest.Document = request.Document;
            
            // The debtor account is rebuilt with the bare IBAN string as the choice item, instead
            // of the GenericAccountIdentification13 wrapper the skeleton used. The debtor agent
            // keeps its branch object, but its institution id becomes the BIC alone.
            foreignTransferRequest.Document.CstmrCdtTrfInitn.PmtInf[0].DbtrAcct = new CALREBEXBankConnector.CashAccount163();
            foreignTransferRequest.Document.CstmrCdtTrfInitn.PmtInf[0].DbtrAcct.Id = new CALREBEXBankConnector.AccountIdentification4Choice3();
            foreignTransferRequest.Document.CstmrCdtTrfInitn.PmtInf[0].DbtrAcct.Id.Item = ZleceniodawcaRachunekIBAN;
            foreignTransferRequest.Document.CstmrCdtTrfInitn.PmtInf[0].DbtrAgt.FinInstnId = new CALREBEXBankConnector.FinancialInstitutionIdentification73();
            foreignTransferRequest.Document.CstmrCdtTrfInitn.PmtInf[0].DbtrAgt.FinInstnId.BIC = ZleceniodawcaRachunekBIC;
            // Replaces the creditor agent's clearing-member identification with the bank's BIC,
            // name and postal address.
            foreignTransferRequest.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].CdtrAgt.FinInstnId = new CALREBEXBankConnector.FinancialInstitutionIdentification73();
            foreignTransferRequest.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].CdtrAgt.FinInstnId.BIC = KH_SWIFT;
            foreignTransferRequest.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].CdtrAgt.FinInstnId.Nm = BankKontrahentNazwa;
            foreignTransferRequest.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].CdtrAgt.FinInstnId.PstlAdr = new CALREBEXBankConnector.PostalAddress63();
            foreignTransferRequest.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].CdtrAgt.FinInstnId.PstlAdr.Ctry = BankKontrahentKraj;
            foreignTransferRequest.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].CdtrAgt.FinInstnId.PstlAdr.AdrLine = BankKontrahentAdres;

            // PmtTpInf is created here, so this must come before SvcLvl is filled below.
            // InstrPrtySpecified and ChrgBrSpecified follow the XmlSerializer pattern for optional
            // value-type fields. Unless they are true, priority and charge bearer are left out of
            // the XML.
            foreignTransferRequest.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf = new CALREBEXBankConnector.PaymentTypeInformation19();
            foreignTransferRequest.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.InstrPrtySpecified = true;
            // Priority and RozliczenieOplat are mapped by member name from the DataStructures
            // enums to the generated ones. A name with no match throws ArgumentException before
            // anything is sent.
            foreignTransferRequest.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.InstrPrty = (CALREBEXBankConnector.Priority2Code1)Enum.Parse(typeof(CALREBEXBankConnector.Priority2Code1), Priority.ToString());
            foreignTransferRequest.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].ChrgBr = (CALREBEXBankConnector.ChargeBearerType1Code2)Enum.Parse(typeof(CALREBEXBankConnector.ChargeBearerType1Code2), RozliczenieOplat.ToString());
            foreignTransferRequest.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].ChrgBrSpecified = true;
            foreignTransferRequest.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.SvcLvl = new CALREBEXBankConnector.ServiceLevel8Choice1();
            foreignTransferRequest.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.SvcLvl.ItemElementName = CALREBEXBankConnector.ItemChoiceType50.Cd;
            // KodTypuPlatnosci is sent as a service-level code through the Cd choice, with no
            // check on its value.
            foreignTransferRequest.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.SvcLvl.Item = KodTypuPlatnosci;

            try
            {
                var response = CALREBEXClient.ForeignTransfer(foreignTransferRequest);
                return ParsePaymentStatusReportResponse(response.Document);
            }
            catch (FaultException ex)
            {
                throw new Exception(ParseFaultException(ex));
            }
        }

        /// <summary>
        /// Sends a standard domestic credit transfer built by PrepareBasicDomesticTrasfer through
        /// the DomesticTransfer operation, optionally turned into a split payment. When
        /// SplitPayment is false, VAT, NIP and NrFaktury are ignored, and the title is
        /// TytulPrzelewu as a single line.
        /// </summary>
        public DataStructures.GetPaymentStatusReportResponse DomesticTransfer(DataStructures.PaymentMethod3Code paymentMethod, DateTime MadeDate, 
            string InicajtorZlecenia, string InicajtorId, 
            string ZleceniodawcaNazwa, string ZleceniodawcaKraj, string[] ZleceniodawcaAdres, string ZleceniodawcaRachunekIBAN, string ZleceniodawcaRachunekClrSysId, string ZleceniodawcaSWIFT,
            string InformacjaDodatkowa, string EndToEndId, decimal Amount,
            string ClearingSystemIdentification, string KH_SWIFT,
            string KontrahentNazwa, string KontrahentKraj, string[] KontrahentAdres, string KontrahentKraj_OfRes, string KontrahentNrRachunku, string TytulPrzelewu,
            string Waluta, bool SplitPayment, string VAT, string NIP, string NrFaktury, bool Podpis)
        {
            // The signature parameter is not used. A split payment gets category purpose SPLI and
            // the title "/VAT/<VAT>/IDC/<NIP>/INV/<invoice>/TXT/<title>", invoice and title cut to
            // 33 characters, as in the other connectors.
            var request = PrepareBasicDomesticTrasfer(DataStructures.TransferType.Standard, paymentMethod, MadeDate, InicajtorZlecenia, InicajtorId, ZleceniodawcaNazwa, ZleceniodawcaKraj, ZleceniodawcaAdres, ZleceniodawcaRachunekIBAN, ZleceniodawcaRachunekClrSysId, ZleceniodawcaSWIFT,
                InformacjaDodatkowa, EndToEndId, Amount,
                ClearingSystemIdentification, KH_SWIFT,
                KontrahentNazwa, KontrahentKraj, KontrahentAdres, KontrahentKraj_OfRes, KontrahentNrRachunku, TytulPrzelewu, Waluta);
            // Example: VAT '23.50', NIP '1234567890', NrFaktury 'FV/17' and title 'Payment' give
            // '/VAT/23,50/IDC/1234567890/INV/FV/17/TXT/Payment'. The dot in VAT becomes a comma,
            // and every '|' in the finished string is removed. VAT must not be null because
            // Replace is called on it, while a null NIP is concatenated as empty.
            if (SplitPayment)
            {
                // The skeleton never sets PmtTpInf, so creating it here loses nothing. The new
                // Ustrd array replaces the single title line the skeleton put in RmtInf, which
                // exists because the transfer type is Standard.
                request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf = new CALREBEXBankConnector.PaymentTypeInformation19();
                request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.CtgyPurp = new CALREBEXBankConnector.CategoryPurpose1Choice1();
                request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.CtgyPurp.ItemElementName = CALREBEXBankConnector.ItemChoiceType52.Cd;
                request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.CtgyPurp.Item = "SPLI";
                request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].RmtInf.Ustrd = new string[] { ("/VAT/" + VAT.Replace(".", ",") + "/IDC/" + NIP +
                    "/INV/" + new string((NrFaktury ?? "").Take(33).ToArray()) + "/TXT/" + new string((TytulPrzelewu ?? "").Take(33).ToArray())).Replace("|", "") };
            }

            try
            {
                var response = CALREBEXClient.DomesticTransfer(request);
                return ParsePaymentStatusReportResponse(response.Document);
            }
            catch (FaultException ex)
            {
                throw new Exception(ParseFaultException(ex));
            }
        }

        /// <summary>
        /// Sends a transfer carrying tax information through the DomesticTransfer operation. The
        /// skeleton is built as TransferType.US_Transfer, so the creditor gets no postal address,
        /// no residence country and no remittance information. A category purpose code and a tax
        /// block are then added: the debtor's TaxId and RegnId plus one record of Tp and AddtlInf.
        /// KontrahentAdres must still hold one or two lines, because the skeleton checks it before
        /// looking at the type.
        /// </summary>
        public DataStructures.GetPaymentStatusReportResponse ZUSTransfer(DataStructures.PaymentMethod3Code paymentMethod, DateTime MadeDate, 
                          string InicajtorZlecenia, string InicajtorId, 
                          string ZleceniodawcaNazwa, string ZleceniodawcaKraj, string[] ZleceniodawcaAdres, string ZleceniodawcaRachunekIBAN, string ZleceniodawcaRachunekClrSysId, string ZleceniodawcaSWIFT,
                          string InformacjaDodatkowa, string EndToEndId, decimal Amount,
                          string ClearingSystemIdentification, string KH_SWIFT,
                          string KontrahentNazwa, string KontrahentKraj, string[] KontrahentAdres, string KontrahentKraj_OfRes, string KontrahentNrRachunku,
                          string CategoryPurpose, string TaxId, string RegnId, string Tp, string AddtlInf)
        {
            // The empty title and the fixed 'PLN' are passed explicitly because the title
            // parameter comes before Waluta. The title itself is never used, since US_Transfer
            // skips RmtInf.
            var request = PrepareBasicDomesticTrasfer(DataStructures.TransferType.US_Transfer, paymentMethod, MadeDate, InicajtorZlecenia, InicajtorId, ZleceniodawcaNazwa, ZleceniodawcaKraj, ZleceniodawcaAdres, ZleceniodawcaRachunekIBAN, ZleceniodawcaRachunekClrSysId, ZleceniodawcaSWIFT,
                         InformacjaDodatkowa, EndToEndId, Amount,
                         ClearingSystemIdentification, KH_SWIFT,
                         KontrahentNazwa, KontrahentKraj, KontrahentAdres, KontrahentKraj_OfRes, KontrahentNrRachunku, "", "PLN");
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf = new CALREBEXBankConnector.PaymentTypeInformation19();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.CtgyPurp = new CALREBEXBankConnector.CategoryPurpose1Choice1();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.CtgyPurp.ItemElementName = CALREBEXBankConnector.ItemChoiceType52.Cd;
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.CtgyPurp.Item = CategoryPurpose;

            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax = new CALREBEXBankConnector.TaxInformation32();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Dbtr = new CALREBEXBankConnector.TaxParty22();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Dbtr.TaxId = TaxId;
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Dbtr.RegnId = RegnId;
            // Rcrd is a one-element array, so exactly one tax record is sent.
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd = new CALREBEXBankConnector.TaxRecord12[1];
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd[0] = new CALREBEXBankConnector.TaxRecord12();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd[0].Tp = Tp;
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd[0].AddtlInf = AddtlInf;

            try
            {
                var response = CALREBEXClient.DomesticTransfer(request);
                return ParsePaymentStatusReportResponse(response.Document);
            }
            catch (FaultException ex)
            {
                throw new Exception(ParseFaultException(ex));
            }
        }
        /// <summary>
        /// Builds the same request as ZUSTransfer, except that the single tax record also carries
        /// FrmsCd. It is sent through the same DomesticTransfer operation, so only the category
        /// purpose and the tax block set here differ from a plain domestic transfer.
        /// </summary>
        public DataStructures.GetPaymentStatusReportResponse USTransfer(DataStructures.PaymentMethod3Code paymentMethod, DateTime MadeDate, 
                          string InicajtorZlecenia, string InicajtorId, 
                          string ZleceniodawcaNazwa, string ZleceniodawcaKraj, string[] ZleceniodawcaAdres, string ZleceniodawcaRachunekIBAN, string ZleceniodawcaRachunekClrSysId, string ZleceniodawcaSWIFT,
                          string InformacjaDodatkowa, string EndToEndId, decimal Amount,
                          string ClearingSystemIdentification, string KH_SWIFT,
                          string KontrahentNazwa, string KontrahentKraj, string[] KontrahentAdres, string KontrahentKraj_OfRes, string KontrahentNrRachunku,
                          string CategoryPurpose, string TaxId, string RegnId, string FrmsCd, string Tp, string AddtlInf)
        {
            var request = PrepareBasicDomesticTrasfer(DataStructures.TransferType.US_Transfer, paymentMethod, MadeDate, InicajtorZlecenia, InicajtorId, ZleceniodawcaNazwa, ZleceniodawcaKraj, ZleceniodawcaAdres, ZleceniodawcaRachunekIBAN, ZleceniodawcaRachunekClrSysId, ZleceniodawcaSWIFT,
                         InformacjaDodatkowa, EndToEndId, Amount,
                         ClearingSystemIdentification, KH_SWIFT,
                         KontrahentNazwa, KontrahentKraj, KontrahentAdres, KontrahentKraj_OfRes, KontrahentNrRachunku, "", "PLN");
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf = new CALREBEXBankConnector.PaymentTypeInformation19();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.CtgyPurp = new CALREBEXBankConnector.CategoryPurpose1Choice1();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.CtgyPurp.ItemElementName = CALREBEXBankConnector.ItemChoiceType52.Cd;
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.CtgyPurp.Item = CategoryPurpose;
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax = new CALREBEXBankConnector.TaxInformation32();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Dbtr = new CALREBEXBankConnector.TaxParty22();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Dbtr.TaxId = TaxId;
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Dbtr.RegnId = RegnId;
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd = new CALREBEXBankConnector.TaxRecord12[1];
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd[0] = new CALREBEXBankConnector.TaxRecord12();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd[0].Tp = Tp;
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd[0].FrmsCd = FrmsCd;
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd[0].AddtlInf = AddtlInf;

            try
            {
                var response = CALREBEXClient.DomesticTransfer(request);
                return ParsePaymentStatusReportResponse(response.Document);
            }
            catch (FaultException ex)
            {
                throw new Exception(ParseFaultException(ex));
            }
        }

        /// <summary>
        /// Shared by all transfer operations. It applies the same first-block, first-transaction
        /// mapping as GetPaymentStatusReport, with the same exceptions on empty lists and an empty
        /// Description when the reason is missing.
        /// </summary>
        private DataStructures.GetPaymentStatusReportResponse ParsePaymentStatusReportResponse(CALREBEXBankConnector.Document11 Document)
        {
            DataStructures.GetPaymentStatusReportResponse GetPaymentStatusReportResponse = new DataStructures.GetPaymentStatusReportResponse();

            int PozycjeWyciagu = Convert.ToInt32(Document.CstmrPmtStsRpt.OrgnlGrpInfAndSts.OrgnlNbOfTxs);
            GetPaymentStatusReportResponse.OrgMessageId = Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].OrgnlPmtInfId;
            GetPaymentStatusReportResponse.PrtryRef = Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].OrgnlInstrId;
            GetPaymentStatusReportResponse.ClientRef = Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].OrgnlEndToEndId;
            // TxSts is matched by member name into the DataStructures status enum. A status absent
            // there throws ArgumentException, which reaches the caller unchanged because the
            // callers' try blocks catch only FaultException.
            GetPaymentStatusReportResponse.Status = (DataStructures.TransactionIndividualStatus3Code)Enum.Parse(typeof(DataStructures.TransactionIndividualStatus3Code), Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].TxSts.ToString());
            GetPaymentStatusReportResponse.Description = Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].StsRsnInf?.FirstOrDefault()?.AddtlInf?.FirstOrDefault() ?? "";

            return GetPaymentStatusReportResponse;
        }

        /// <summary>
        /// Builds the skeleton of a single credit transfer: one group header, one payment block and
        /// one transaction. The callers then edit it through PmtInf[0].CdtTrfTxInf[0]. Each agent
        /// is identified by clearing-system membership, a Cd choice plus a member id. Nothing is
        /// sent here; the method only validates the two address arrays and fills the request.
        /// </summary>
        private CALREBEXBankConnector.DomesticTransfer PrepareBasicDomesticTrasfer(DataStructures.TransferType Type, DataStructures.PaymentMethod3Code paymentMethod, DateTime MadeDate,
            string InicajtorZlecenia, string InicajtorId,
            string ZleceniodawcaNazwa, string ZleceniodawcaKraj, string[] ZleceniodawcaAdres, string ZleceniodawcaRachunekIBAN, string ZleceniodawcaRachunekClrSysId, string ZleceniodawcaSWIFT,
            string InformacjaDodatkowa, string EndToEndId, decimal Amount,
            string ClearingSystemIdentification, string KH_SWIFT,
            string KontrahentNazwa, string KontrahentKraj, string[] KontrahentAdres, string KontrahentKraj_OfRes, string KontrahentNrRachunku, string TytulPrzelewu,
             string Waluta = "PLN")
        {
            // Both address arrays must hold one or two lines. Null, empty or three-line arrays
            // throw before any request object is built. Example: { 'Street 1', '00-001 City' }
            // passes, and new string[0] throws. The creditor address is checked even for
            // US_Transfer, where it is later left out.
            if (!(ZleceniodawcaAdres != null && ZleceniodawcaAdres.Count() >= 1 && ZleceniodawcaAdres.Count() <= 2))
            {
                throw new Exception("Adres Zleceniodawcy może zawierać od 1 do 2 elementów");
            }
            if (!(KontrahentAdres != null && KontrahentAdres.Count() >= 1 && KontrahentAdres.Count() <= 2))
            {
                throw new Exception("Adres Kontrahenta może zawierać od 1 do 2 elementów");
            }

            var request = new CALREBEXBankConnector.DomesticTransfer();

            request.Document = new CALREBEXBankConnector.Document12();

            request.Document.CstmrCdtTrfInitn = new CALREBEXBankConnector.CustomerCreditTransferInitiationV03();
            request.Document.CstmrCdtTrfInitn.GrpHdr = new CALREBEXBankConnector.GroupHeader32();
            // The message id is the first 20 characters of a new Guid string. NbOfTxs is the text
            // '1', matching the single transaction built below.
            request.Document.CstmrCdtTrfInitn.GrpHdr.MsgId = Guid.NewGuid().ToString().Substring(0, 20);
            // CreDtTm is local time from DateTime.Now, not UTC.
            request.Document.CstmrCdtTrfInitn.GrpHdr.CreDtTm = System.DateTime.Now;
            request.Document.CstmrCdtTrfInitn.GrpHdr.NbOfTxs = "1";

            // The initiating party is named by InicajtorZlecenia and identified as an organisation
            // whose single Othr entry has the id InicajtorId.
            request.Document.CstmrCdtTrfInitn.GrpHdr.InitgPty = new CALREBEXBankConnector.PartyIdentification323();
            request.Document.CstmrCdtTrfInitn.GrpHdr.InitgPty.Nm = InicajtorZlecenia;
            request.Document.CstmrCdtTrfInitn.GrpHdr.InitgPty.Id = new CALREBEXBankConnector.Party6Choice3();
            CALREBEXBankConnector.OrganisationIdentification43 organisationIdentification43 = new CALREBEXBankConnector.OrganisationIdentification43();
            organisationIdentification43.Othr = new CALREBEXBankConnector.GenericOrganisationIdentification13[1];
            organisationIdentification43.Othr[0] = new CALREBEXBankConnector.GenericOrganisationIdentification13();
            organisationIdentification43.Othr[0].Id = InicajtorId;
            request.Document.CstmrCdtTrfInitn.GrpHdr.InitgPty.Id.Item = organisationIdentification43;

            request.Document.CstmrCdtTrfInitn.PmtInf = new CALREBEXBankConnector.PaymentInstructionInformation3[1];
            CALREBEXBankConnector.PaymentInstructionInformation3 paymentInstructionInformation3 = new CALREBEXBankConnector.PaymentInstructionInformation3();

            // PmtInfId is the current local time formatted by DateTime.ToString() under the
            // current culture, so its exact text depends on the machine's culture settings.
            paymentInstructionInformation3.PmtInfId = System.DateTime.Now.ToString();
            // PmtMtd is mapped by enum member name and throws ArgumentException when no member
            // matches. ReqdExctnDt is MadeDate as given.
            paymentInstructionInformation3.PmtMtd = (CALREBEXBankConnector.PaymentMethod3Code)Enum.Parse(typeof(CALREBEXBankConnector.PaymentMethod3Code), paymentMethod.ToString());
            paymentInstructionInformation3.ReqdExctnDt = MadeDate;
            paymentInstructionInformation3.Dbtr = new CALREBEXBankConnector.PartyIdentification323();
            paymentInstructionInformation3.Dbtr.Nm = ZleceniodawcaNazwa;
            paymentInstructionInformation3.Dbtr.PstlAdr = new CALREBEXBankConnector.PostalAddress63();
            paymentInstructionInformation3.Dbtr.PstlAdr.Ctry = ZleceniodawcaKraj;
            paymentInstructionInformation3.Dbtr.PstlAdr.AdrLine = ZleceniodawcaAdres;
            paymentInstructionInformation3.DbtrAcct = new CALREBEXBankConnector.CashAccount163();
            paymentInstructionInformation3.DbtrAcct.Id = new CALREBEXBankConnector.AccountIdentification4Choice3();
            // The debtor IBAN is wrapped as the Id of a GenericAccountIdentification13.
            // ForeignTransfer later replaces this with the bare IBAN string.
            CALREBEXBankConnector.GenericAccountIdentification13 genericAccountIdentification13 = new CALREBEXBankConnector.GenericAccountIdentification13();
            genericAccountIdentification13.Id = ZleceniodawcaRachunekIBAN;
            paymentInstructionInformation3.DbtrAcct.Id.Item = genericAccountIdentification13;
            paymentInstructionInformation3.DbtrAgt = new CALREBEXBankConnector.BranchAndFinancialInstitutionIdentification43();
            paymentInstructionInformation3.DbtrAgt.FinInstnId = new CALREBEXBankConnector.FinancialInstitutionIdentification73();
            // ZleceniodawcaRachunekClrSysId becomes the debtor agent's clearing-system code, and
            // ZleceniodawcaSWIFT becomes its member id.
            paymentInstructionInformation3.DbtrAgt.FinInstnId.ClrSysMmbId = new CALREBEXBankConnector.KH_SWIFT23();
            paymentInstructionInformation3.DbtrAgt.FinInstnId.ClrSysMmbId.ClrSysId = new CALREBEXBankConnector.ClearingSystemIdentification2Choice3();
            paymentInstructionInformation3.DbtrAgt.FinInstnId.ClrSysMmbId.ClrSysId.ItemElementName = CALREBEXBankConnector.ItemChoiceType48.Cd;
            paymentInstructionInformation3.DbtrAgt.FinInstnId.ClrSysMmbId.ClrSysId.Item = ZleceniodawcaRachunekClrSysId;
            paymentInstructionInformation3.DbtrAgt.FinInstnId.ClrSysMmbId.MmbId = ZleceniodawcaSWIFT;
            paymentInstructionInformation3.CdtTrfTxInf = new CALREBEXBankConnector.CreditTransferTransactionInformation10[1];
            paymentInstructionInformation3.CdtTrfTxInf[0] = new CALREBEXBankConnector.CreditTransferTransactionInformation10();
            paymentInstructionInformation3.CdtTrfTxInf[0].InstrForDbtrAgt = InformacjaDodatkowa;
            paymentInstructionInformation3.CdtTrfTxInf[0].PmtId = new CALREBEXBankConnector.PaymentIdentification1();
            paymentInstructionInformation3.CdtTrfTxInf[0].PmtId.EndToEndId = EndToEndId;
            // The amount is a currency-and-amount pair: Waluta, which defaults to 'PLN' when
            // omitted, and Amount with no rounding or sign check.
            paymentInstructionInformation3.CdtTrfTxInf[0].Amt = new CALREBEXBankConnector.AmountType3Choice1();
            CALREBEXBankConnector.ActiveOrHistoricCurrencyAndAmount3 activeOrHistoricCurrencyAndAmount3 = new CALREBEXBankConnector.ActiveOrHistoricCurrencyAndAmount3();
            activeOrHistoricCurrencyAndAmount3.Ccy = Waluta;
            activeOrHistoricCurrencyAndAmount3.Value = Amount;
            paymentInstructionInformation3.CdtTrfTxInf[0].Amt.Item = activeOrHistoricCurrencyAndAmount3;
            paymentInstructionInformation3.CdtTrfTxInf[0].CdtrAgt = new CALREBEXBankConnector.BranchAndFinancialInstitutionIdentification43();
            paymentInstructionInformation3.CdtTrfTxInf[0].CdtrAgt.FinInstnId = new CALREBEXBankConnector.FinancialInstitutionIdentification73();
            // The creditor agent mirrors the debtor agent, with ClearingSystemIdentification as
            // the clearing-system code and KH_SWIFT as the member id.
            paymentInstructionInformation3.CdtTrfTxInf[0].CdtrAgt.FinInstnId.ClrSysMmbId = new CALREBEXBankConnector.KH_SWIFT23();
            paymentInstructionInformation3.CdtTrfTxInf[0].CdtrAgt.FinInstnId.ClrSysMmbId.ClrSysId = new CALREBEXBankConnector.ClearingSystemIdentification2Choice3();
            paymentInstructionInformation3.CdtTrfTxInf[0].CdtrAgt.FinInstnId.ClrSysMmbId.ClrSysId.ItemElementName = CALREBEXBankConnector.ItemChoiceType48.Cd;
            paymentInstructionInformation3.CdtTrfTxInf[0].CdtrAgt.FinInstnId.ClrSysMmbId.ClrSysId.Item = ClearingSystemIdentification;
            paymentInstructionInformation3.CdtTrfTxInf[0].CdtrAgt.FinInstnId.ClrSysMmbId.MmbId = KH_SWIFT;
            paymentInstructionInformation3.CdtTrfTxInf[0].Cdtr = new CALREBEXBankConnector.PartyIdentification323();
            paymentInstructionInformation3.CdtTrfTxInf[0].Cdtr.Nm = KontrahentNazwa;

            // US_Transfer leaves the creditor without a postal address or residence country. Every
            // other type gets KontrahentKraj, the KontrahentAdres lines and KontrahentKraj_OfRes.
            if(Type != DataStructures.TransferType.US_Transfer)
            {
                paymentInstructionInformation3.CdtTrfTxInf[0].Cdtr.PstlAdr = new CALREBEXBankConnector.PostalAddress63();
                paymentInstructionInformation3.CdtTrfTxInf[0].Cdtr.PstlAdr.Ctry = KontrahentKraj;
                paymentInstructionInformation3.CdtTrfTxInf[0].Cdtr.PstlAdr.AdrLine = KontrahentAdres;
                paymentInstructionInformation3.CdtTrfTxInf[0].Cdtr.CtryOfRes = KontrahentKraj_OfRes;
            }            

            paymentInstructionInformation3.CdtTrfTxInf[0].CdtrAcct = new CALREBEXBankConnector.CashAccount163();
            paymentInstructionInformation3.CdtTrfTxInf[0].CdtrAcct.Id = new CALREBEXBankConnector.AccountIdentification4Choice3();
            // The creditor account number is always wrapped as a generic id, whatever its format,
            // so no IBAN-specific form is chosen here.
            paymentInstructionInformation3.CdtTrfTxInf[0].CdtrAcct.Id.Item = new CALREBEXBankConnector.GenericAccountIdentification13() { Id = KontrahentNrRachunku };

            // Only non-US_Transfer requests get remittance information, a single unstructured line
            // holding TytulPrzelewu. DomesticTransfer relies on RmtInf existing when it writes the
            // split-payment title.
            if (Type != DataStructures.TransferType.US_Transfer)
            {
                paymentInstructionInformation3.CdtTrfTxInf[0].RmtInf = new CALREBEXBankConnector.RemittanceInformation53();
                paymentInstructionInformation3.CdtTrfTxInf[0].RmtInf.Ustrd = new string[] { TytulPrzelewu };
            }

            // The finished block fills the only slot of PmtInf, so the callers' PmtInf[0] and
            // CdtTrfTxInf[0] lookups always find an object.
            request.Document.CstmrCdtTrfInitn.PmtInf[0] = paymentInstructionInformation3;

            return request;
        }

        public DataStructures.GetStatementResponse GetStatement(string RachunekIBAN, DateTime DataWyciagu)
        {
             return null;
        }

        public List<DataStructures.GetStatementResponse> GetStatementByPeriod(string RachunekIBAN, DateTime DataOd, DateTime DataDo)
        {
            CALREBEXBankConnector.GetStatementResponse[] list = new CALREBEXBankConnector.GetStatementResponse[10];

            return null;
        }
                
        public void Rozlacz()
        {

        }
    }
}
