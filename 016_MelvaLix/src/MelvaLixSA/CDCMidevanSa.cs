/*
 * Connects a banking interface to a SOAP service over HTTPS with a client certificate. The
 * constructor builds one port client that every bank call then reuses. Each public operation fills
 * a generated request document, sends it through that client and maps the reply into LanteDex data
 * structures. All transfer methods build their common credit-transfer document with
 * PrepareBasicDomesticTrasfer, add their own fields, and read the reply with
 * ParsePaymentStatusReportResponse. Most operations turn SOAP faults into plain exceptions whose
 * text comes from ParseFaultException. Statements are fetched one day at a time, and
 * GetStatementByPeriod calls GetStatement once for each day that EachDay yields.
 */
using MelvaLix.CALREBEXBankConnector;
using LanteDex;
using LanteDex.DataStructures;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Xml.Serialization;

using System.Windows.Forms;
using System.ServiceModel.Description;
using NaszBankConnectors;
using System.Data.SqlClient;
using MelvaLixBP;
using GetAccountBalanceResponse = LanteDex.DataStructures.GetAccountBalanceResponse;
using GetAccountReportResponse = LanteDex.DataStructures.GetAccountReportResponse;
using GetPaymentStatusReportResponse = LanteDex.DataStructures.GetPaymentStatusReportResponse;
using GetStatementResponse = LanteDex.DataStructures.GetStatementResponse;

namespace MelvaLixSA
{
    /// <summary>
    /// Conforms to LanteDex.CDCInterface. An instance keeps one port client and one SQL connection
    /// for its whole life, and every operation below shares them. The connection is only used to
    /// pass its connection string to the log calls.
    /// </summary>
    public class CDCMidevanSa : LanteDex.CDCInterface
    {

        /// <summary>
        /// Every bank operation goes through this client. It gets its binding, endpoint,
        /// certificate and behavior once in the constructor, and no method replaces it afterwards.
        /// Dispose reaches the certificate through it.
        /// </summary>
        MelvaLix.CALREBEXBankConnector.cdcws00101PortClient CALREBEXClient;
        /// <summary>
        /// Only ConnectionString is read from this connection, and it is passed as an argument to
        /// log.Log. Some callers use ?. on it and some do not.
        /// </summary>
        public SqlConnection cnnNB;

        /// <summary>
        /// Builds a SOAP client with a transport-secured basic HTTP binding and a client
        /// certificate loaded from a PKCS#12 file with the given password. Any failure is shown in
        /// a message box and logged but not rethrown. The object then exists, and CALREBEXClient is null
        /// if the failure came before its creation.
        /// </summary>
        public CDCMidevanSa(string endpointAddress, string certPassword, string certFile,string sSciezka, string sBank, System.Data.SqlClient.SqlConnection ConnectionStringNB)
        {
            try
            {
                // Stored before the first log call so that the start entry and the catch block can
                // already pass the connection string.
                cnnNB = ConnectionStringNB;
                log.Log("CDCMidevanSa: START ", "", "", cnnNB?.ConnectionString, "PKOSA", ".ctor", 33);
                BasicHttpBinding Binding = new BasicHttpBinding();
                // A new GUID suffix gives each instance's binding a distinct name, so two
                // instances never share a binding name.
                Binding.Name = "cdc.001.01SOAP" + Guid.NewGuid().ToString();
                Binding.Security = new BasicHttpSecurity();
                // Transport mode sends messages over HTTPS. The Certificate credential type means
                // the client proves its identity with the X509 certificate attached below rather
                // than with a user name or Windows credentials.
                Binding.Security.Mode = BasicHttpSecurityMode.Transport;
                Binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
                Binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.None;
                // 256 * 1024 * 1024 is 268,435,456 bytes. The buffer pool, the buffer and the
                // largest accepted message are all capped at that size. A bigger reply fails on
                // receive instead of being read.
                Binding.MaxBufferPoolSize = 256 * 1024 * 1024;
                Binding.MaxBufferSize = 256 * 1024 * 1024;
                Binding.MaxReceivedMessageSize = 256 * 1024 * 1024;
                // The reader quotas let the XML reader accept nesting up to 64 levels, arrays up
                // to 500,000 elements and reads of up to 268,435,456 bytes. A reply that goes past
                // any of these fails on deserialization.
                Binding.ReaderQuotas.MaxDepth = 64;
                Binding.ReaderQuotas.MaxArrayLength = 500000;
                Binding.ReaderQuotas.MaxBytesPerRead = 256 * 1024 * 1024;

                // The whole PKCS#12 file is read into memory first. A missing file throws from
                // ReadAllBytes and a wrong password throws from the X509Certificate2 constructor.
                // Both go to the catch below before the endpoint or the client are built.
                byte[] byteCertificate = File.ReadAllBytes(certFile);
                X509Certificate2 certificate = new X509Certificate2(byteCertificate, certPassword);

                // An endpoint string that is not a valid absolute URI throws UriFormatException
                // here. Like every other failure in the constructor, it goes to the catch.
                EndpointAddress endpoint = new EndpointAddress(endpointAddress);

                CALREBEXClient = new MelvaLix.CALREBEXBankConnector.cdcws00101PortClient(Binding, endpoint);
                // The Certificate credential type set on the binding needs a certificate on the
                // client credentials. This assignment supplies it for every call that this client
                // makes.
                CALREBEXClient.ClientCredentials.ClientCertificate.Certificate = certificate;
                
                // ServicePointManager settings apply to the whole process. Setting
                // SecurityProtocol to Tls12 replaces any protocol set earlier, for all later
                // HttpWebRequest-based connections, including ones made by other code.
                // Expect100Continue makes POST requests ask for a 100-continue answer before the
                // body is sent.
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                // An endpoint behavior has to be added before the client channel opens. Adding it
                // here, before any call, means it applies to every message this client sends. It
                // is built from a fixed directory and sBank.
                CALREBEXClient.Endpoint.EndpointBehaviors.Add(new MyBehavior(@"C:\TWMP", sBank));


                // Forces a blocking full garbage collection at the end of construction. The client
                // and its settings are not affected.
                GC.Collect();
                log.Log("CDCMidevanSa: END ", "", "", cnnNB?.ConnectionString, "PKOSA", ".ctor", 71);
            }
            catch(Exception ex)
            {
                // MessageBox.Show blocks the calling thread until the user closes the box. Logging
                // only happens after that, so a failed construction in an interactive session
                // waits here.
                MessageBox.Show("CDCMidevanSa: " + ex.Message + "\n" + ex.StackTrace);
                // The message and the stack trace are written as two separate log entries. Both
                // entries carry the same method tag.
                log.Log("CDCMidevanSa: " + ex.Message, "", "", cnnNB?.ConnectionString, "PKOSA", ".ctor", 76);
                log.Log("CDCMidevanSa: " + ex.StackTrace, "", "", cnnNB?.ConnectionString, "PKOSA", ".ctor", 77);
            }
        }

        /// <summary>
        /// Releases only the client certificate that was attached in the constructor. The port
        /// client itself is not closed or aborted here.
        /// </summary>
        public void Dispose()
        {
            CALREBEXClient.ClientCredentials.ClientCertificate.Certificate.Dispose();

        }

        /// <summary>
        /// Builds readable text from the bank's validation fault detail, read as Document2. Each
        /// error contributes a bracketed element part, then its rule description, then one "[path]
        /// name - value" part per element, and ends with a blank line. Any failure while reading
        /// the detail is logged, and the text collected so far is returned, or the fault's own
        /// message when nothing was collected.
        /// </summary>
        private string ParseFaultException(FaultException ex)
        {
            StringBuilder sb = new StringBuilder();
            
            try
            {
                // CreateMessageFault exposes the fault's detail, and GetDetail deserializes it as
                // Document2. A detail that cannot be read as that type throws, and the catch then
                // takes over.
                MessageFault ex2 = ex.CreateMessageFault();
                Document2 d = ex2.GetDetail<Document2>();

                // Goes through each validation result in the bank's error report. If ErrRpt or
                // ErrDesc is null, the loop throws at once, so the text is empty and the catch
                // returns the fault message.
                foreach (ValidationResult3 p1 in d.ErrRpt.ErrDesc)
                {
                    
                    sb.Append("[");
                    sb.Append(p1.Elmt);
                    sb.Append("] ");
                    sb.Append(p1.RuleDesc);
                    sb.Append("\r\n");
                    // Both log calls run once per error and record the whole text built so far.
                    // With three errors, the third pair of entries also repeats the first two.
                    log.Log("ParseFault" + sb.ToString(), "", "", "", "", "ParseFaultException", 104);
                    log.Log("sb.Append", sb.ToString(), "", cnnNB?.ConnectionString??"", "PKOSA", "ParseFaultException", 105);
                    // The element parts of one error are written back to back with no separator
                    // between them. For example, two elements give "[p/a] A - 1[p/b] B - 2", and
                    // only the final blank line separates this error from the next.
                    foreach (ElementIdentification3 p2 in p1.Elmt)
                    {
                        sb.Append("[");
                        sb.Append(p2.ElmtPth);
                        sb.Append("] ");
                        sb.Append(p2.ElmtNm);
                        sb.Append(" - ");
                        sb.Append(p2.ElmtVal);
                    }
                    sb.Append("\r\n\r\n");
                }



            }
            catch(Exception ex2)
            {
                log.Log("ParseFaultException:", ex2?.Message, "", cnnNB?.ConnectionString??"", "PKOSA", "ParseFaultException", 121);
                // The fault's own message is used only when nothing was appended before the
                // failure. If the failure came part way through, the partial text is returned on
                // its own, without the fault message.
                if (sb.Length == 0)
                    sb.Append(ex.Message);
            }

            return sb.ToString();

        }
       

        /// <summary>
        /// Everything in this method runs inside a catch-all. Faults, missing data and mapping
        /// errors are logged and then rethrown to the caller.
        /// </summary>
        public GetAccountBalanceResponse GetAccountBalance(LanteDex.DataStructures.ItemChoiceType ItemChoiceType, string AccountNo)
        {
            log.Log("GetAccountBalance: START ", "", "", cnnNB?.ConnectionString, "PKOSA", "GetAccountBalance", 129);
            // The request, the reply and the mapped values are dynamic, so every member access on
            // them is bound at run time. An unknown member fails only when that line runs, with a
            // RuntimeBinderException that the outer catch logs and rethrows.
            dynamic request = new GetAccountBalanceRequestType();
            dynamic res;
            dynamic rep;
            dynamic account;
            dynamic response = new GetAccountBalanceResponse();
            request.Document = new Document();

            try
            {
                request.Document.GetAcct = new GetAccountV04();
                request.Document.GetAcct.MsgId = new MessageIdentification();
                // The message id is a fixed prefix plus the current local date-time text in the
                // current culture's default format. That format includes seconds but no fractions,
                // so two requests sent in the same second get the same id.
                request.Document.GetAcct.MsgId.Id = "Zapytanie " + DateTime.Now.ToString();
                request.Document.GetAcct.AcctQryDef = new AccountQueryDefinition4();
                request.Document.GetAcct.AcctQryDef.AcctCrit = new AccountCriteriaDefinition4Choice();
                AccountCriteria4 searchCriteria = new AccountCriteria4();
                request.Document.GetAcct.AcctQryDef.AcctCrit.Item = searchCriteria;
                searchCriteria.SchCrit = new CashAccountSearchCriteria4[2];
                searchCriteria.SchCrit[0] = new CashAccountSearchCriteria4();
                searchCriteria.SchCrit[0].AcctId = new AccountIdentificationSearchCriteriaChoice[1];
                searchCriteria.SchCrit[0].AcctId[0] = new AccountIdentificationSearchCriteriaChoice();
                // EQ asks for the account whose identifier equals the given value. Only one
                // identifier condition is given.
                searchCriteria.SchCrit[0].AcctId[0].ItemElementName = ItemChoiceType1.EQ;
                AccountIdentification1Choice s = new AccountIdentification1Choice();
                searchCriteria.SchCrit[0].AcctId[0].Item = s;
                // The LanteDex enum value is mapped to the connector's enum by its member name. A
                // name that the connector enum lacks makes Enum.Parse throw ArgumentException,
                // which reaches the outer catch.
                s.ItemElementName = (MelvaLix.CALREBEXBankConnector.ItemChoiceType)Enum.Parse(typeof(MelvaLix.CALREBEXBankConnector.ItemChoiceType), ItemChoiceType.ToString());
                s.Item = AccountNo;

                searchCriteria.SchCrit[0].Bal = new BalanceDetails4[1];
                searchCriteria.SchCrit[0].Bal[0] = new BalanceDetails4();
                
                // The query asks for the MULT counterparty type and two balance types. After the
                // reassignments below, slot 0 holds AVLB and slot 1 holds BOOK, and the reply
                // mapping relies on exactly these two.
                searchCriteria.SchCrit[0].Bal[0].CtrPtyTp = BalanceCounterparty1Code.MULT;
                searchCriteria.SchCrit[0].Bal[0].BalTp = new BalanceType3Choice[2];
                searchCriteria.SchCrit[0].Bal[0].BalTp[0] = new BalanceType3Choice();
                searchCriteria.SchCrit[0].Bal[0].BalTp[1] = new BalanceType3Choice();
                BalanceType10Code item = BalanceType10Code.OPNG;
                item = BalanceType10Code.AVLB;
                searchCriteria.SchCrit[0].Bal[0].BalTp[0].Item = item;
                BalanceType10Code item2 = BalanceType10Code.OPNG;
                item2 = BalanceType10Code.BOOK;
                searchCriteria.SchCrit[0].Bal[0].BalTp[1].Item = item2;

                try
                {
                    log.Log("res = start", "", "", cnnNB?.ConnectionString, "PKOSA", "GetAccountBalance", 173);
                    // Only FaultException is handled by the inner catch. Timeouts and
                    // communication errors go straight to the outer catch, which logs them and
                    // rethrows them unchanged.
                    res = CALREBEXClient.GetAccountBalance(request);
                    log.Log("res = end", "", "", cnnNB?.ConnectionString, "PKOSA", "GetAccountBalance", 175);
                    log.Log("aaaaaa:" + res?.ToString(), "", "", cnnNB?.ConnectionString, "PKOSA");
                    log.Log("bbbbbb:" + res?.Document?.ToString(), "", "", cnnNB?.ConnectionString, "PKOSA");

                    // Because res is dynamic, ToXml's T is bound at run time to the actual type of
                    // the reply document. The XML text is used only for the log entry below.
                    dynamic by = ToXml(res.Document);

                    log.Log("XML -ODEBRANO", "", "", cnnNB?.ConnectionString, "PKOSA", "GetAccountBalance", 183);
                    log.Log(by, "", "", cnnNB?.ConnectionString, "PKOSA");
                }
                catch (FaultException faultExc)
                {
                    log.Log("GetAccountBalance: FaultException " + faultExc.Message, "", "", cnnNB?.ConnectionString, "PKOSA", "GetAccountBalance", 188);
                    log.Log("GetAccountBalance: FaultException " + faultExc.StackTrace, "", "", cnnNB?.ConnectionString, "PKOSA", "GetAccountBalance", 189);
                    // The fault is rethrown as a plain Exception. The outer catch below then
                    // catches it, logs it and rethrows it to the caller.
                    throw new Exception(faultExc.Message);
                }

                // The null-conditional reads stop at the first null. If the reply has no account
                // report, rep becomes null, and enumerating rep.MulBal then throws into the outer
                // catch.
                account = res.Document?.RtrAcct?.Item;
                rep = account?.AcctRpt[0]?.Item;
                // Any balance whose type is not AVLB is stored as Book, so if several such entries
                // arrive, the last one wins. For example, AVLB 100 and BOOK 120 give Avlb 100 and
                // Book 120.
                foreach (var item3 in rep.MulBal)
                {
                    if ((BalanceType10Code)item3.Tp.Item == BalanceType10Code.AVLB)
                    {
                        response.Avlb = item3.Amt;
                    }
                    else
                    {
                        response.Book = item3.Amt;
                    }
                }
                response.Currency = rep.Ccy;
                // The account number is read back from the first report in the reply rather than
                // copied from AccountNo. The cast to string throws if the reply holds any other
                // kind of identifier.
                response.AccountNo = (string)account.AcctRpt[0].AcctId.Item;

                log.Log("GetAccountBalance: START ", "", "", cnnNB?.ConnectionString, "PKOSA", "GetAccountBalance", 210);
            }
            catch (Exception e)
            {
                log.Log("GetAccountBalance: ERROR " + e.Message, "", "", cnnNB?.ConnectionString, "PKOSA", "GetAccountBalance", 214);
                log.Log("GetAccountBalance: ERROR " + e.StackTrace, "", "", cnnNB?.ConnectionString, "PKOSA", "GetAccountBalance", 215);
                // A bare throw keeps the original stack trace. Callers therefore see the first
                // failure, including the plain Exception created from a SOAP fault.
                throw;
            }


            
            return response;
        }

        /// <summary>
        /// Serializes obj with XmlSerializer for the static type T. Because the writer is a
        /// StringWriter, the XML declaration names UTF-16 as the encoding. A type that
        /// XmlSerializer cannot handle throws InvalidOperationException from the constructor.
        /// </summary>
        public static string ToXml<T>(T obj)
        {
            XmlSerializer ser = new XmlSerializer(typeof(T));
            StringWriter writer = new StringWriter();
            ser.Serialize(writer, obj);
            return writer.ToString();
        }


        /// <summary>
        /// Always throws, whatever the reference passed in. Callers must not route cancellations to
        /// this connector.
        /// </summary>
        public CancelTransactionResponse CancelTransaction(long PrtryRef)
        {
            throw new NotImplementedException("MIDEVAN nie obsługuje operacji anulowania przelewu");
        }

        /// <summary>
        /// Queries one IBAN between two dates. Balances come from the first returned report, and
        /// the entries of every report are flattened into ReportPositions.
        /// </summary>
        public GetAccountReportResponse GetAccountReport(string RachunekIBAN, DateTime startDate, DateTime endDate)
        {
            var request = new GetAccountReportRequestType();
            request.Document = new Document3();
            request.Document.GetAcctRpt = new GetAccountReport();
            request.Document.GetAcctRpt.MsgId = new MessageIdentyfication();
            // The message id is the first 20 characters of a new GUID's dashed text, in the form
            // xxxxxxxx-xxxx-xxxx-x. That is 17 hex digits and three dashes.
            request.Document.GetAcctRpt.MsgId.Id = Guid.NewGuid().ToString().Substring(0, 20);
            request.Document.GetAcctRpt.AcctRptQryDef = new AccountReportQueryDefinition();
            request.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit = new AccountReportCriteria();
            request.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit = new NewCriteria();
            request.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit = new SearchCriteria();
            request.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.AcctId = new AccountIdentification();
            request.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.AcctId.EQ = new AccountIdentification3Choice();
            // The account is matched by IBAN, chosen through the item element name, with
            // RachunekIBAN as the value.
            request.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.AcctId.EQ.ItemElementName = ItemChoiceType8.IBAN;
            request.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.AcctId.EQ.Item = RachunekIBAN;
            AccountReportValueSearch accountReportValueSearch = new AccountReportValueSearch();
            accountReportValueSearch.DtSch = new DatePeriodDetails2();
            accountReportValueSearch.DtSch.FrDt = startDate;
            accountReportValueSearch.DtSch.ToDt = endDate;
            request.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.Item = accountReportValueSearch;


            try
            {
                // Only FaultException is caught below. Communication errors, timeouts and any null
                // or index exception from the mapping reach the caller unchanged, and a missing
                // Rpt[0] throws before any balance is read.
                GetAccountReportResponseType response = CALREBEXClient.GetAccountReport(request);
                GetAccountReportResponse res = new GetAccountReportResponse();

                // Balances come only from the first report. Bal[0] is taken as the opening balance
                // and Bal[1], if any, as the closing balance. When the list is null, the start
                // amount is 0 and the dates and currencies keep their defaults.
                if (response.Document.BkToCstmrAcctRpt.Rpt[0].Bal != null)
                    res.StartBalanceDate = response.Document.BkToCstmrAcctRpt.Rpt[0].Bal[0].Dt.Item;

                if (response.Document.BkToCstmrAcctRpt.Rpt[0].Bal != null)
                {
                    res.StartBalanceAmount = response.Document.BkToCstmrAcctRpt.Rpt[0].Bal[0].Amt.Value;
                }
                else
                {
                    res.StartBalanceAmount = 0m;
                }
                if (response.Document.BkToCstmrAcctRpt.Rpt[0].Bal != null)
                {
                    res.StartBalanceCurrency = response.Document.BkToCstmrAcctRpt.Rpt[0].Bal[0].Amt.Ccy;
                }
                if (response.Document.BkToCstmrAcctRpt.Rpt[0].Bal != null && response.Document.BkToCstmrAcctRpt.Rpt[0].Bal.Length > 1)
                {
                    res.EndBalanceDate = response.Document.BkToCstmrAcctRpt.Rpt[0].Bal[1].Dt.Item;
                }
                if (response.Document.BkToCstmrAcctRpt.Rpt[0].Bal != null && response.Document.BkToCstmrAcctRpt.Rpt[0].Bal.Length > 1)
                {
                    res.EndBalanceAmount = response.Document.BkToCstmrAcctRpt.Rpt[0].Bal[1].Amt.Value;
                }
                if (response.Document.BkToCstmrAcctRpt.Rpt[0].Bal != null && response.Document.BkToCstmrAcctRpt.Rpt[0].Bal.Length > 1)
                {
                    res.EndBalanceCurrency = response.Document.BkToCstmrAcctRpt.Rpt[0].Bal[1].Amt.Ccy;
                }
                

                // Entries are collected from every report. Each entry reads only its first detail
                // and its first transaction; a report without entries adds none.
                foreach (AccountReport11 resPos in response.Document.BkToCstmrAcctRpt.Rpt)
                {
                    foreach (ReportEntry2 entry in resPos.Ntry ?? Enumerable.Empty<ReportEntry2>())
                    {
                        getAccountReportResponsePos dPos = new getAccountReportResponsePos();
                        dPos.Currency = entry.Amt.Ccy;
                        dPos.Amount = entry.Amt.Value;
                        // Sts is stored as the text of its enum member name, not as a number.
                        dPos.Status = entry.Sts.ToString();
                        dPos.BookingDate = entry.BookgDt.Item;
                        dPos.OperationDate = entry.ValDt.Item;
                        dPos.BankOperationCode = entry.BkTxCd.Domn.Cd;
                        // Each reference comes from the Refs of the first transaction detail:
                        // InstrId becomes the bank reference, EndToEndId the client reference and
                        // TxId the TaxId field. An entry without NtryDtls or TxDtls throws here.
                        dPos.BankReferenceNumber = entry.NtryDtls[0].TxDtls[0].Refs.InstrId;
                        dPos.ClientReferenceNumber = entry.NtryDtls[0].TxDtls[0].Refs.EndToEndId;
                        dPos.TaxId = entry.NtryDtls[0].TxDtls[0].Refs.TxId;
                        dPos.TransferTitle = entry.NtryDtls[0].TxDtls[0].RmtInf.Ustrd;
                        // The direction depends only on whether a creditor is present. With a
                        // creditor the entry is "Out" and every counterparty field comes from the
                        // creditor side. Otherwise it is "In" and the fields come from the debtor
                        // side.
                        if (entry.NtryDtls[0].TxDtls[0].RltdPties.Cdtr != null)
                        {
                            dPos.Type = "Out";
                            dPos.ContractorName = entry.NtryDtls[0].TxDtls[0].RltdPties.Cdtr.Nm;
                            dPos.ContractorNameFinal = (entry.NtryDtls[0].TxDtls[0].RltdPties.UltmtCdtr != null) ? entry.NtryDtls[0].TxDtls[0].RltdPties.UltmtCdtr.Nm : "";
                            if (entry.NtryDtls[0].TxDtls[0].RltdPties.CdtrAcct != null)
                            {
                                // Id.Item holds a choice. ToString on a plain string gives the
                                // account number itself. On a generated account object it gives
                                // the type's full name, which contains the connector namespace and
                                // triggers the replacement below.
                                dPos.ContractorAccount = entry.NtryDtls[0].TxDtls[0].RltdPties.CdtrAcct.Id.Item.ToString();
                                if (dPos.ContractorAccount != null && dPos.ContractorAccount.ToString().Contains("CALREBEXBankConnector"))
                                {
                                    // In that case the item is cast to
                                    // GenericAccountIdentification1 and its Id is used, or an
                                    // empty string if there is none. An item of any other
                                    // generated type makes the cast throw.
                                    dPos.ContractorAccount = ((GenericAccountIdentification1)entry.NtryDtls[0].TxDtls[0].RltdPties.CdtrAcct?.Id?.Item)?.Id ?? "";
                                }
                            }
                            if (entry.NtryDtls[0].TxDtls[0].RltdPties.Cdtr.PstlAdr != null)
                            {
                                // AdrLine is copied as the whole array of address lines. The
                                // country is taken from the same postal address.
                                dPos.ContractorAddress = entry.NtryDtls[0].TxDtls[0].RltdPties.Cdtr.PstlAdr.AdrLine;
                                dPos.ContractorCountry = entry.NtryDtls[0].TxDtls[0].RltdPties.Cdtr.PstlAdr.Ctry;
                            }
                        }
                        else
                        {
                            dPos.Type = "In";
                            // The debtor branch reads Dbtr.Nm directly, so an entry that has
                            // neither a creditor nor a debtor throws here and fails the whole
                            // report.
                            dPos.ContractorName = entry.NtryDtls[0].TxDtls[0].RltdPties.Dbtr.Nm;
                            dPos.ContractorNameFinal = (entry.NtryDtls[0].TxDtls[0].RltdPties.UltmtDbtr != null) ? entry.NtryDtls[0].TxDtls[0].RltdPties.UltmtDbtr.Nm : "";
                            if (entry.NtryDtls[0].TxDtls[0].RltdPties.DbtrAcct != null)
                            {
                                dPos.ContractorAccount = entry.NtryDtls[0].TxDtls[0].RltdPties.DbtrAcct.Id.Item.ToString();
                                if (dPos.ContractorAccount != null && dPos.ContractorAccount.ToString().Contains("CALREBEXBankConnector"))
                                {
                                    dPos.ContractorAccount = ((GenericAccountIdentification1)entry.NtryDtls[0].TxDtls[0].RltdPties.DbtrAcct?.Id?.Item)?.Id ?? "";
                                }
                            }
                            if (entry.NtryDtls[0].TxDtls[0].RltdPties.Dbtr.PstlAdr != null)
                            {
                                dPos.ContractorAddress = entry.NtryDtls[0].TxDtls[0].RltdPties.Dbtr.PstlAdr.AdrLine;
                                dPos.ContractorCountry = entry.NtryDtls[0].TxDtls[0].RltdPties.Dbtr.PstlAdr.Ctry;
                            }
                            
                        }
                        // Each entry gives exactly one position, so the position count equals the
                        // total number of entries across all reports.
                        res.ReportPositions.Add(dPos);
                    }
                }

                return res;
            }
            catch (FaultException faultExc)
            {
                // The fault becomes a plain Exception that carries the parsed validation text.
                // Callers no longer see the FaultException type or its detail.
                throw new Exception(ParseFaultException(faultExc));
            }
        }

        /// <summary>
        /// Asks for the status of an earlier message by its original id. Only the first transaction
        /// of the first payment block in the reply is mapped.
        /// </summary>
        public GetPaymentStatusReportResponse GetPaymentStatusReport(string OrgMessageId)
        {
            var request = new GetPaymentStatusReportRequestType();
            request.Document = new Document12();
            request.Document.GetPayStsRpt = new GetPaymentStatusReport();
            request.Document.GetPayStsRpt.OrgnlGrpInfAndSts = new OriginalGrpInfoAndStatus();
            request.Document.GetPayStsRpt.OrgnlGrpInfAndSts.OrgnlMsgId = OrgMessageId;
            request.Document.GetPayStsRpt.GrpHdr = new GrpHeader();
            request.Document.GetPayStsRpt.GrpHdr.MsgId = new MessageId();
            // The id is the 32 hex digits of a new GUID with the dashes removed, so it is unique
            // for each request.
            request.Document.GetPayStsRpt.GrpHdr.MsgId.Id = Guid.NewGuid().ToString().Replace("-", "");
            // The creation time is the local time with no UTC offset applied by this code.
            request.Document.GetPayStsRpt.GrpHdr.CreDtTm = DateTime.Now;

            try
            {
                GetPaymentStatusReportResponseType response = CALREBEXClient.GetPaymentStatusReport(request);
                GetPaymentStatusReportResponse Status = new GetPaymentStatusReportResponse();
                int rowsCount = Convert.ToInt32(response.Document.CstmrPmtStsRpt.OrgnlGrpInfAndSts.OrgnlNbOfTxs);

                

                // Here OrgMessageId comes from OrgnlPmtInfId of the first payment block.
                // ParsePaymentStatusReportResponse instead reads the group-level OrgnlMsgId.
                Status.OrgMessageId = response.Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].OrgnlPmtInfId;
                Status.PrtryRef = response.Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].OrgnlInstrId;
                Status.ClientRef = response.Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].OrgnlEndToEndId;
                // The status code is mapped by member name. A code that the LanteDex enum lacks
                // throws ArgumentException, which is not a FaultException and so leaves this
                // method as it is.
                Status.Status = (LanteDex.DataStructures.TransactionIndividualStatus3Code)Enum.Parse(typeof(LanteDex.DataStructures.TransactionIndividualStatus3Code),
                    response.Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].TxSts.ToString());
                // Missing reasons or missing lines give a null description. An empty reason array
                // or an empty line array still throws IndexOutOfRangeException, because ?[0]
                // guards only against null.
                Status.Description = response.Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].StsRsnInf?[0]?.AddtlInf?[0];
                return Status;

            }
            catch (FaultException faultExc)
            {
                throw new Exception(ParseFaultException(faultExc));
            }
        }

        /// <summary>
        /// Builds the shared transfer document, then rewrites the debtor account and agent. It also
        /// adds creditor-agent, priority, charge-bearer and service-level data before sending it
        /// through the foreign-transfer operation.
        /// </summary>
        public GetPaymentStatusReportResponse ForeignTransfer(LanteDex.DataStructures.PaymentMethod3Code paymentMethod, DateTime MadeDate, string InicajtorZlecenia, string InicajtorId, string ZleceniodawcaNazwa, string ZleceniodawcaKraj, string[] ZleceniodawcaAdres, string ZleceniodawcaRachunekIBAN, string ZleceniodawcaRachunekBIC, string InformacjaDodatkowa, string EndToEndId, decimal Amount, string KontrahentNazwa, string KontrahentKraj, string[] KontrahentAdres, string KontrahentKraj_OfRes, string KontrahentNrRachunku, string TytulPrzelewu, LanteDex.DataStructures.Priority2Code1 Priority, LanteDex.DataStructures.ChargeBearerType1Code2 RozliczenieOplat, string BankKontrahentNazwa, string BankKontrahentKraj, string[] BankKontrahentAdres, string KodTypuPlatnosci, string Waluta, string OsobaDoKontaktu, string OsobaDoKontaktuEmail, string InformacjeDlaBankuZleceniodawcy, string KH_SWIFT)
        {
          
            // The clearing ids, the creditor-agent code and the split-payment data are passed
            // empty or false. The lines below then set both agents by BIC.
            var request = PrepareBasicDomesticTrasfer(TransferType.TransferInternational, paymentMethod, MadeDate, InicajtorZlecenia, InicajtorId, ZleceniodawcaNazwa, ZleceniodawcaKraj,
          ZleceniodawcaAdres, ZleceniodawcaRachunekIBAN, "", "", InformacjaDodatkowa, EndToEndId, Amount, "", "",
       KontrahentNazwa, KontrahentKraj, KontrahentAdres, KontrahentKraj_OfRes, KontrahentNrRachunku, TytulPrzelewu, Waluta, false, "", "", "");


            // request2 takes the same Document object as request. Every edit below therefore also
            // changes request.Document.
            var request2 = new TransferRequestType();
            request2.Document = request.Document;

            // The debtor account that the shared method built, a GenericAccountIdentification13
            // holding the IBAN, is replaced. The choice item is now the bare IBAN string.
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].DbtrAcct = new CashAccount163();
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].DbtrAcct.Id = new AccountIdentification4Choice3();
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].DbtrAcct.Id.Item = ZleceniodawcaRachunekIBAN;
            // Replacing FinInstnId drops the clearing-system member id that the shared method set,
            // so the debtor agent keeps only the BIC.
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].DbtrAgt.FinInstnId = new FinancialInstitutionIdentification73();
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].DbtrAgt.FinInstnId.BIC = ZleceniodawcaRachunekBIC;
            // The creditor agent is also rebuilt, so only the BIC, the bank name and the address
            // given here remain. The empty clearing data from the shared method is gone.
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].CdtrAgt.FinInstnId = new FinancialInstitutionIdentification73();
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].CdtrAgt.FinInstnId.BIC = KH_SWIFT;
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].CdtrAgt.FinInstnId.Nm = BankKontrahentNazwa;
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].CdtrAgt.FinInstnId.PstlAdr = new PostalAddress63();
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].CdtrAgt.FinInstnId.PstlAdr.Ctry = BankKontrahentKraj;
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].CdtrAgt.FinInstnId.PstlAdr.AdrLine = BankKontrahentAdres;
            // A new PmtTpInf replaces whatever was there before. Split payment was passed as
            // false, so the shared method had set none.
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf = new PaymentTypeInformation19();
            // XmlSerializer writes an optional enum field only when its Specified flag is true.
            // Without these two flags, the priority and the charge bearer would be left out of the
            // message.
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.InstrPrtySpecified = true;
            // The priority and the charge bearer are both mapped to the connector enums by member
            // name. A name that the connector enum lacks throws ArgumentException, before any call
            // is made.
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.InstrPrty = (MelvaLix.CALREBEXBankConnector.Priority2Code1)Enum.Parse(typeof(MelvaLix.CALREBEXBankConnector.Priority2Code1), Priority.ToString());
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].ChrgBr = (MelvaLix.CALREBEXBankConnector.ChargeBearerType1Code2)Enum.Parse(typeof(MelvaLix.CALREBEXBankConnector.ChargeBearerType1Code2), RozliczenieOplat.ToString());
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].ChrgBrSpecified = true;
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.SvcLvl = new ServiceLevel8Choice1();
            // The service level is sent as a code choice whose value is KodTypuPlatnosci, passed
            // through unchanged.
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.SvcLvl.ItemElementName = MelvaLix.CALREBEXBankConnector.ItemChoiceType50.Cd;
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.SvcLvl.Item = KodTypuPlatnosci;
            // The caller's contact person and e-mail overwrite the InformacjaDodatkowa text that
            // the shared builder placed in InstrForDbtrAgt.
            request2.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].InstrForDbtrAgt = "CONTACT_TELECOM=\"" + OsobaDoKontaktu + "\";\"" + OsobaDoKontaktuEmail + "\"";

            try
            {
                // The foreign-transfer operation answers with a payment status report. That report
                // is mapped the same way as the replies of the other transfers.
                GetPaymentStatusReportResponseType response = CALREBEXClient.ForeignTransfer(request2);
                return ParsePaymentStatusReportResponse(response.Document);
            }
            catch (FaultException faultExc)
            {
                throw new Exception(ParseFaultException(faultExc));
            }
        }

        /// <summary>
        /// Sends the shared transfer document through the domestic-transfer operation without
        /// adding any fields of its own.
        /// </summary>
        public GetPaymentStatusReportResponse DomesticTransfer(LanteDex.DataStructures.PaymentMethod3Code paymentMethod, DateTime MadeDate, string InicajtorZlecenia, string InicajtorId, string ZleceniodawcaNazwa, string ZleceniodawcaKraj, string[] ZleceniodawcaAdres, string ZleceniodawcaRachunekIBAN, string ZleceniodawcaRachunekClrSysId, string ZleceniodawcaSWIFT, string InformacjaDodatkowa, string EndToEndId, decimal Amount, string ClearingSystemIdentification, string KH_SWIFT, string KontrahentNazwa, string KontrahentKraj, string[] KontrahentAdres, string KontrahentKraj_OfRes, string KontrahentNrRachunku, string TytulPrzelewu, string Waluta, bool SplitPayment, string VAT, string NIP, string NrFaktury, bool Podpis)
        {

            

            // TransferInternational is passed as the type. PrepareBasicDomesticTrasfer only tests
            // for TransferZUS, so any other value adds the creditor address and the remittance
            // title.
            var request = PrepareBasicDomesticTrasfer(TransferType.TransferInternational, paymentMethod, MadeDate, InicajtorZlecenia, InicajtorId, ZleceniodawcaNazwa, ZleceniodawcaKraj,
           ZleceniodawcaAdres, ZleceniodawcaRachunekIBAN, ZleceniodawcaRachunekClrSysId, ZleceniodawcaSWIFT, InformacjaDodatkowa, EndToEndId, Amount, ClearingSystemIdentification, KH_SWIFT,
           KontrahentNazwa, KontrahentKraj, KontrahentAdres, KontrahentKraj_OfRes, KontrahentNrRachunku, TytulPrzelewu, Waluta, SplitPayment, VAT, NIP, NrFaktury);
            try
            {
                log.Log("CALREBEXClient.DomesticTransfer", "", "", cnnNB?.ConnectionString, "PKOSA", "DomesticTransfer", 578);
                GetPaymentStatusReportResponseType response = CALREBEXClient.DomesticTransfer(request);
                // Blocks the calling thread for 15,000 ms, that is 15 seconds, after the reply
                // arrives and before it is parsed. Every domestic transfer therefore takes at
                // least that long.
                System.Threading.Thread.Sleep(15000);
                log.Log("CALREBEXClient.DomesticTransfer -END", "", "", cnnNB?.ConnectionString, "PKOSA", "DomesticTransfer", 586);
                // response?.Document passes null when no reply object came back. The parser then
                // fails on its first read and returns a response with the error in BLEDY instead
                // of throwing.
                return ParsePaymentStatusReportResponse(response?.Document);
                
            }
            catch (FaultException faultExc)
            {
                log.Log("Błąd w DomesticTransfer()  : ", faultExc?.Message, "", cnnNB?.ConnectionString??"", "PKOSA", "DomesticTransfer", 591);
                throw new Exception(ParseFaultException(faultExc));
            }
        }

        /// <summary>
        /// Builds the shared document as TransferZUS, with the currency fixed to PLN, an empty
        /// title and split payment off. It then adds a category purpose and one tax record holding
        /// the tax party and Tp and AddtlInf.
        /// </summary>
        public GetPaymentStatusReportResponse ZUSTransfer(LanteDex.DataStructures.PaymentMethod3Code paymentMethod, DateTime MadeDate, string InicajtorZlecenia, string InicajtorId, string ZleceniodawcaNazwa, string ZleceniodawcaKraj, string[] ZleceniodawcaAdres, string ZleceniodawcaRachunekIBAN, string ZleceniodawcaRachunekClrSysId, string ZleceniodawcaSWIFT, string InformacjaDodatkowa, string EndToEndId, decimal Amount, string ClearingSystemIdentification, string KH_SWIFT, string KontrahentNazwa, string KontrahentKraj, string[] KontrahentAdres, string KontrahentKraj_OfRes, string KontrahentNrRachunku, string CategoryPurpose, string TaxId, string RegnId, string Tp, string AddtlInf)
        {
            // TransferZUS makes the shared method leave out the creditor's postal address and
            // country of residence. It also leaves out RmtInf, so no unstructured title is sent.
            var request = PrepareBasicDomesticTrasfer(TransferType.TransferZUS, paymentMethod, MadeDate, InicajtorZlecenia, InicajtorId, ZleceniodawcaNazwa, ZleceniodawcaKraj,
           ZleceniodawcaAdres, ZleceniodawcaRachunekIBAN, ZleceniodawcaRachunekClrSysId, ZleceniodawcaSWIFT, InformacjaDodatkowa, EndToEndId, Amount, ClearingSystemIdentification, KH_SWIFT,
           KontrahentNazwa, KontrahentKraj, KontrahentAdres, KontrahentKraj_OfRes, KontrahentNrRachunku, "", "PLN", false, "", "", "");
            // PmtTpInf is created fresh. With split payment off, the shared method had set only
            // Purp.Item and no payment-type information.
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf = new PaymentTypeInformation19();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.CtgyPurp = new CategoryPurpose1Choice1();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.CtgyPurp.ItemElementName = MelvaLix.CALREBEXBankConnector.ItemChoiceType52.Cd;
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.CtgyPurp.Item = CategoryPurpose;
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax = new TaxInformation32();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Dbtr = new TaxParty22();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Dbtr.TaxId = TaxId;
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Dbtr.RegnId = RegnId;
            // Exactly one tax record is sent. It carries Tp and AddtlInf, while the tax party
            // carries TaxId and RegnId.
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd = new TaxRecord12[1];
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd[0] = new TaxRecord12();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd[0].Tp = Tp;
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd[0].AddtlInf = AddtlInf;

            try
            {
                // This goes through the DomesticTransfer operation directly, so it skips the
                // 15-second wait that the DomesticTransfer method adds.
                GetPaymentStatusReportResponseType response = CALREBEXClient.DomesticTransfer(request);
                return ParsePaymentStatusReportResponse(response.Document);
            }
            catch (FaultException faultExc)
            {
                throw new Exception(ParseFaultException(faultExc));
            }
        }

        /// <summary>
        /// Builds the same document as ZUSTransfer, including the PLN currency and the missing
        /// creditor address. The only difference is that the single tax record also carries FrmsCd.
        /// </summary>
        public GetPaymentStatusReportResponse USTransfer(LanteDex.DataStructures.PaymentMethod3Code paymentMethod, DateTime MadeDate, string InicajtorZlecenia, string InicajtorId, string ZleceniodawcaNazwa, string ZleceniodawcaKraj, string[] ZleceniodawcaAdres, string ZleceniodawcaRachunekIBAN, string ZleceniodawcaRachunekClrSysId, string ZleceniodawcaSWIFT, string InformacjaDodatkowa, string EndToEndId, decimal Amount, string ClearingSystemIdentification, string KH_SWIFT, string KontrahentNazwa, string KontrahentKraj, string[] KontrahentAdres, string KontrahentKraj_OfRes, string KontrahentNrRachunku, string CategoryPurpose, string TaxId, string RegnId, string FrmsCd, string Tp, string AddtlInf)
        {

            // TransferZUS is passed here too, so this transfer gets the same omissions as
            // ZUSTransfer in the shared document.
            var request = PrepareBasicDomesticTrasfer(TransferType.TransferZUS, paymentMethod, MadeDate, InicajtorZlecenia, InicajtorId, ZleceniodawcaNazwa, ZleceniodawcaKraj,
           ZleceniodawcaAdres, ZleceniodawcaRachunekIBAN, ZleceniodawcaRachunekClrSysId, ZleceniodawcaSWIFT, InformacjaDodatkowa, EndToEndId, Amount, ClearingSystemIdentification, KH_SWIFT,
           KontrahentNazwa, KontrahentKraj, KontrahentAdres, KontrahentKraj_OfRes, KontrahentNrRachunku, "", "PLN", false, "", "", "");
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf = new PaymentTypeInformation19();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.CtgyPurp = new CategoryPurpose1Choice1();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.CtgyPurp.ItemElementName = MelvaLix.CALREBEXBankConnector.ItemChoiceType52.Cd;
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].PmtTpInf.CtgyPurp.Item = CategoryPurpose;
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax = new TaxInformation32();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Dbtr = new TaxParty22();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Dbtr.TaxId = TaxId;
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Dbtr.RegnId = RegnId;
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd = new TaxRecord12[1];
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd[0] = new TaxRecord12();
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd[0].Tp = Tp;
            // FrmsCd is the one field this method adds beyond ZUSTransfer's tax record.
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd[0].FrmsCd = FrmsCd;
            request.Document.CstmrCdtTrfInitn.PmtInf[0].CdtTrfTxInf[0].Tax.Rcrd[0].AddtlInf = AddtlInf;

            try
            {
                // Sent through the DomesticTransfer operation, with no wait before parsing.
                GetPaymentStatusReportResponseType response = CALREBEXClient.DomesticTransfer(request);
                return ParsePaymentStatusReportResponse(response.Document);
            }
            catch (FaultException faultExc)
            {
                throw new Exception(ParseFaultException(faultExc));
            }
        }

        /// <summary>
        /// Any failure while reading the reply is logged and put in BLEDY. The caller then receives
        /// a response holding whatever was filled before the failure. Status is read first, so a
        /// reply without a transaction status yields default values and the error in BLEDY.
        /// </summary>
        private GetPaymentStatusReportResponse ParsePaymentStatusReportResponse(Document13 Document)
        {
            GetPaymentStatusReportResponse response = new GetPaymentStatusReportResponse();
            try
            {
                int rowsCount = Convert.ToInt32(Document.CstmrPmtStsRpt?.OrgnlGrpInfAndSts?.OrgnlNbOfTxs);
                // The transaction status is mapped by member name. A status code that the LanteDex
                // enum lacks throws, and the catch then records it in BLEDY.
                response.Status = (LanteDex.DataStructures.TransactionIndividualStatus3Code)Enum.Parse(typeof(LanteDex.DataStructures.TransactionIndividualStatus3Code),
                    Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].TxSts.ToString());

                
                // OrgMessageId comes from the group-level original message id. Null-conditionals
                // leave it null when that part is missing.
                response.OrgMessageId = Document.CstmrPmtStsRpt?.OrgnlGrpInfAndSts?.OrgnlMsgId;
                
                response.PrtryRef = Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].OrgnlInstrId;
                response.ClientRef = Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].OrgnlEndToEndId;
                // Only the first reason and its first additional-information line become the
                // description. A reply without reasons gives no description.
                response.Description = Document.CstmrPmtStsRpt.OrgnlPmtInfAndSts[0].TxInfAndSts[0].StsRsnInf?[0]?.AddtlInf?[0];
                return response;
            }
            catch(Exception ex)
            {
                // The log entry holds only fixed text. The exception's message goes only into
                // BLEDY.
                log.Log("Błąd pobierania statusu: ", "", "", cnnNB.ConnectionString, "PKOSA", "ParsePaymentStatusReportResponse", 794);
                response.BLEDY.Add("Błąd pobierania statusu: " + ex.Message);
                return response;
            }

        }

        /// <summary>
        /// Builds a credit-transfer initiation with one payment block and one transaction, and
        /// every transfer method starts from it. Type only decides whether the creditor's address
        /// and the remittance text are included. If either address has no lines or more than two,
        /// it throws a plain Exception before building anything.
        /// </summary>
        private TransferRequestType PrepareBasicDomesticTrasfer(TransferType Type, LanteDex.DataStructures.PaymentMethod3Code paymentMethod, DateTime MadeDate, string InicajtorZlecenia, string InicajtorId, string ZleceniodawcaNazwa, string ZleceniodawcaKraj, string[] ZleceniodawcaAdres, string ZleceniodawcaRachunekIBAN, string ZleceniodawcaRachunekClrSysId, string ZleceniodawcaSWIFT, string InformacjaDodatkowa, string EndToEndId, decimal Amount, string ClearingSystemIdentification, string KH_SWIFT, string KontrahentNazwa, string KontrahentKraj, string[] KontrahentAdres, string KontrahentKraj_OfRes, string KontrahentNrRachunku, string TytulPrzelewu, string Waluta, bool SplitPayment, string VAT, string NIP, string NrFaktury)
        {
            
            log.Log("Domestic transfer start", "", "", cnnNB.ConnectionString, "PKOSA", "PrepareBasicDomesticTrasfer", 833);
            // Count<string>() on an array returns its length. Arrays of one or two lines pass,
            // while null, empty or three-line arrays throw.
            if (ZleceniodawcaAdres == null || ZleceniodawcaAdres.Count<string>() == 0 || ZleceniodawcaAdres.Count<string>() > 2)
            {
                throw new Exception("Adres Zleceniodawcy może zawierać od 1 do 2 elementów");
            }
            if (KontrahentAdres == null || KontrahentAdres.Count<string>() == 0 || KontrahentAdres.Count<string>() > 2)
            {
                throw new Exception("Adres Kontrahenta może zawierać od 1 do 2 elementów");
            }

            var request = new MelvaLix.CALREBEXBankConnector.TransferRequestType();
            request.Document = new Document17();
            request.Document.CstmrCdtTrfInitn = new CustomerCreditTransferInitiationV03();
            request.Document.CstmrCdtTrfInitn.GrpHdr = new GroupHeader32();
            // The message id is the first 20 characters of a new GUID's dashed text.
            request.Document.CstmrCdtTrfInitn.GrpHdr.MsgId = Guid.NewGuid().ToString().Substring(0, 20);
            request.Document.CstmrCdtTrfInitn.GrpHdr.CreDtTm = DateTime.Now;
            // NbOfTxs is the text "1", which matches the single transaction created below.
            request.Document.CstmrCdtTrfInitn.GrpHdr.NbOfTxs = "1";
            request.Document.CstmrCdtTrfInitn.GrpHdr.InitgPty = new PartyIdentification325();
            request.Document.CstmrCdtTrfInitn.GrpHdr.InitgPty.Nm = InicajtorZlecenia;
            request.Document.CstmrCdtTrfInitn.GrpHdr.InitgPty.Id = new Party6Choice3();
            // The initiating party is identified by one "other" organisation id, which holds
            // InicajtorId.
            OrganisationIdentification43 u2 = new OrganisationIdentification43();
            u2.Othr = new GenericOrganisationIdentification13[1];
            u2.Othr[0] = new GenericOrganisationIdentification13();
            u2.Othr[0].Id = InicajtorId;
            request.Document.CstmrCdtTrfInitn.GrpHdr.InitgPty.Id.Item = u2;

            request.Document.CstmrCdtTrfInitn.PmtInf = new PaymentInstructionInformation3[1];
            var PmtInf = new PaymentInstructionInformation3();
            // PmtInfId is the local date-time text in the current culture's format. Two transfers
            // prepared in the same second therefore get the same id.
            PmtInf.PmtInfId = DateTime.Now.ToString();
            // The payment method is mapped to the connector enum by member name. A name the
            // connector lacks throws ArgumentException.
            PmtInf.PmtMtd = (MelvaLix.CALREBEXBankConnector.PaymentMethod3Code)Enum.Parse(typeof(MelvaLix.CALREBEXBankConnector.PaymentMethod3Code), paymentMethod.ToString());
            PmtInf.ReqdExctnDt = MadeDate;
            PmtInf.Dbtr = new PartyIdentification325();
            PmtInf.Dbtr.Nm = ZleceniodawcaNazwa;
            PmtInf.Dbtr.PstlAdr = new PostalAddress63();
            PmtInf.Dbtr.PstlAdr.Ctry = ZleceniodawcaKraj;
            PmtInf.Dbtr.PstlAdr.AdrLine = ZleceniodawcaAdres;
            PmtInf.DbtrAcct = new CashAccount163();
            PmtInf.DbtrAcct.Id = new AccountIdentification4Choice3();


            // The debtor account is wrapped in a generic identification that holds the given
            // account text. ForeignTransfer later replaces it with the bare IBAN.
            GenericAccountIdentification13 u = new GenericAccountIdentification13();
            u.Id = ZleceniodawcaRachunekIBAN;
            PmtInf.DbtrAcct.Id.Item = u;


            PmtInf.DbtrAgt = new BranchAndFinancialInstitutionIdentification43();
            PmtInf.DbtrAgt.FinInstnId = new FinancialInstitutionIdentification73();
            PmtInf.DbtrAgt.FinInstnId.ClrSysMmbId = new ClearingSystemMemberIdentification23();
            PmtInf.DbtrAgt.FinInstnId.ClrSysMmbId.ClrSysId = new ClearingSystemIdentification2Choice3();
            // Both agents are identified by a clearing-system code choice plus a member id. The
            // member ids come from the SWIFT parameters.
            PmtInf.DbtrAgt.FinInstnId.ClrSysMmbId.ClrSysId.ItemElementName = MelvaLix.CALREBEXBankConnector.ItemChoiceType48.Cd;
            PmtInf.DbtrAgt.FinInstnId.ClrSysMmbId.ClrSysId.Item = ZleceniodawcaRachunekClrSysId;
            PmtInf.DbtrAgt.FinInstnId.ClrSysMmbId.MmbId = ZleceniodawcaSWIFT;
            log.Log("1-", "", "", cnnNB.ConnectionString, "PKOSA", "PrepareBasicDomesticTrasfer", 896);

            PmtInf.CdtTrfTxInf = new CreditTransferTransactionInformation10[1];
            PmtInf.CdtTrfTxInf[0] = new CreditTransferTransactionInformation10();
            PmtInf.CdtTrfTxInf[0].InstrForDbtrAgt = InformacjaDodatkowa;
            PmtInf.CdtTrfTxInf[0].PmtId = new PaymentIdentification1();
            PmtInf.CdtTrfTxInf[0].PmtId.EndToEndId = EndToEndId;
            PmtInf.CdtTrfTxInf[0].Amt = new AmountType3Choice1();
            // The amount and the currency are copied exactly as given. No rounding, sign check or
            // currency check happens here.
            ActiveOrHistoricCurrencyAndAmount3 item = new ActiveOrHistoricCurrencyAndAmount3();
            item.Ccy = Waluta;
            item.Value = Amount;
            PmtInf.CdtTrfTxInf[0].Amt.Item = item;

            PmtInf.CdtTrfTxInf[0].CdtrAgt = new BranchAndFinancialInstitutionIdentification43();
            PmtInf.CdtTrfTxInf[0].CdtrAgt.FinInstnId = new FinancialInstitutionIdentification73();
            PmtInf.CdtTrfTxInf[0].CdtrAgt.FinInstnId.ClrSysMmbId = new ClearingSystemMemberIdentification23();
            PmtInf.CdtTrfTxInf[0].CdtrAgt.FinInstnId.ClrSysMmbId.ClrSysId = new ClearingSystemIdentification2Choice3();
            PmtInf.CdtTrfTxInf[0].CdtrAgt.FinInstnId.ClrSysMmbId.ClrSysId.ItemElementName = MelvaLix.CALREBEXBankConnector.ItemChoiceType48.Cd;
            PmtInf.CdtTrfTxInf[0].CdtrAgt.FinInstnId.ClrSysMmbId.ClrSysId.Item = ClearingSystemIdentification;
            PmtInf.CdtTrfTxInf[0].CdtrAgt.FinInstnId.ClrSysMmbId.MmbId = KH_SWIFT;
            log.Log("2-", "", "", cnnNB.ConnectionString, "PKOSA", "PrepareBasicDomesticTrasfer", 918);

            // Purp always gets the proprietary choice name. Without split payment its value is
            // PLKR. With split payment the category purpose VATX is set and Purp.Item stays unset.
            PmtInf.CdtTrfTxInf[0].Purp = new Purpose2Choice2();
            PmtInf.CdtTrfTxInf[0].Purp.ItemElementName = MelvaLix.CALREBEXBankConnector.ItemChoiceType54.Prtry;
            if (SplitPayment)
            {
                //split payment
                PmtInf.CdtTrfTxInf[0].PmtTpInf = new PaymentTypeInformation19();
                PmtInf.CdtTrfTxInf[0].PmtTpInf.CtgyPurp = new CategoryPurpose1Choice1();
                PmtInf.CdtTrfTxInf[0].PmtTpInf.CtgyPurp.ItemElementName = MelvaLix.CALREBEXBankConnector.ItemChoiceType52.Cd;
                PmtInf.CdtTrfTxInf[0].PmtTpInf.CtgyPurp.Item = "VATX";
            }
            else
            {
                PmtInf.CdtTrfTxInf[0].Purp.Item = "PLKR";
            }
            log.Log("3-", "", "", cnnNB.ConnectionString, "PKOSA", "PrepareBasicDomesticTrasfer", 933);

            PmtInf.CdtTrfTxInf[0].Cdtr = new PartyIdentification325();
            PmtInf.CdtTrfTxInf[0].Cdtr.Nm = KontrahentNazwa;
            // TransferZUS leaves the creditor with only a name. The postal address and the country
            // of residence are added only for other types.
            if (Type != TransferType.TransferZUS)
            {
                PmtInf.CdtTrfTxInf[0].Cdtr.PstlAdr = new PostalAddress63();
                PmtInf.CdtTrfTxInf[0].Cdtr.PstlAdr.Ctry = KontrahentKraj;
                PmtInf.CdtTrfTxInf[0].Cdtr.PstlAdr.AdrLine = KontrahentAdres;
                PmtInf.CdtTrfTxInf[0].Cdtr.CtryOfRes = KontrahentKraj_OfRes;
            }
            PmtInf.CdtTrfTxInf[0].CdtrAcct = new CashAccount163();
            PmtInf.CdtTrfTxInf[0].CdtrAcct.Id = new AccountIdentification4Choice3();
            PmtInf.CdtTrfTxInf[0].CdtrAcct.Id.Item = new MelvaLix.CALREBEXBankConnector.GenericAccountIdentification13
            {
                Id = KontrahentNrRachunku
            };
            log.Log("4-", "", "", cnnNB.ConnectionString, "PKOSA", "PrepareBasicDomesticTrasfer", 949);
            if (Type != TransferType.TransferZUS)
            {
                PmtInf.CdtTrfTxInf[0].RmtInf = new RemittanceInformation53();

                // For split payment, the title becomes one structured line. For example, VAT
                // "23.50", NIP "1234567890", invoice "F/1" and title "Rent" give
                // /VAT/23,50/IDC/1234567890/INV/F/1/TXT/Rent. A null VAT throws at the Replace
                // call.
                if (SplitPayment)
                {
                    log.Log("5-", "", "", cnnNB.ConnectionString, "PKOSA", "PrepareBasicDomesticTrasfer", 978);
                    string cudzyslow = "\"";
                    string tytulPrzelewu = "";
                    tytulPrzelewu += cudzyslow;
                    tytulPrzelewu += $"/VAT/{VAT.Replace(".", ",")}";
                    tytulPrzelewu += $"/IDC/{NIP}";
                    // The invoice number and the title are each cut to at most 33 characters. A
                    // 40-character invoice number keeps its first 33, and a null one becomes
                    // empty.
                    NrFaktury = MySubstring(NrFaktury, 0, 33);
                    tytulPrzelewu += $"/INV/{NrFaktury}";
                    tytulPrzelewu += $"/TXT/{MySubstring(TytulPrzelewu, 0, 33)}";
                    // Remove(0, 1) drops the leading quote that was added first. Every '|' is then
                    // stripped from the whole line, including any inside the VAT, NIP, invoice or
                    // title values.
                    tytulPrzelewu = tytulPrzelewu.Remove(0, 1).Replace("|", "");

                    PmtInf.CdtTrfTxInf[0].RmtInf.Ustrd = new string[] { tytulPrzelewu };//bez przecinka na końcu

                    log.Log("6-", "", "", cnnNB.ConnectionString, "PKOSA", "PrepareBasicDomesticTrasfer", 992);
                }
                else
                {
                    // Without split payment, the title is sent as the single unstructured line,
                    // untruncated.
                    PmtInf.CdtTrfTxInf[0].RmtInf.Ustrd = new string[] { TytulPrzelewu };
                }

            }
            log.Log("7-", "", "", cnnNB.ConnectionString, "PKOSA", "PrepareBasicDomesticTrasfer", 1002);
            // PmtInf is stored into the array only at the end. If any step above throws, no
            // request is returned.
            request.Document.CstmrCdtTrfInitn.PmtInf[0] = PmtInf;

            log.Log("8-", "", "", cnnNB.ConnectionString, "PKOSA", "PrepareBasicDomesticTrasfer", 1004);
            return request;
        }

        /// <summary>
        /// Asks for the statement of one IBAN on one date in PDF format. The entries of the first
        /// returned statement are mapped. A failing call returns null instead of throwing.
        /// </summary>
        public GetStatementResponse GetStatement(string RachunekIBAN, DateTime DataWyciagu)
        {
            log.Log("GetStatement() start", "", "", cnnNB.ConnectionString, "PKOSA", "GetStatement", 1009);
            var request = new MelvaLix.CALREBEXBankConnector.GetStatementRequestType();
            request.Document = new MelvaLix.CALREBEXBankConnector.Document5();
            request.Document.GetStmt = new MelvaLix.CALREBEXBankConnector.GetStatement();
            request.Document.GetStmt.MsgId = new MelvaLix.CALREBEXBankConnector.MessageIdentyfication1();
            // The message id is the first 20 characters of a new GUID's dashed text.
            request.Document.GetStmt.MsgId.Id = Guid.NewGuid().ToString().Substring(0, 20);
            request.Document.GetStmt.StmtQryDef = new MelvaLix.CALREBEXBankConnector.StatementQueryDefinition();
            request.Document.GetStmt.StmtQryDef.StmtCrit = new MelvaLix.CALREBEXBankConnector.StatementCriteria();
            request.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit = new MelvaLix.CALREBEXBankConnector.NewCriteria1();
            request.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit = new MelvaLix.CALREBEXBankConnector.SearchCriteria1();
            request.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.AcctId = new MelvaLix.CALREBEXBankConnector.AccountIdentification1();
            request.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.AcctId.EQ = new MelvaLix.CALREBEXBankConnector.AccountIdentification3Choice1();
            request.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.AcctId.EQ.ItemElementName = MelvaLix.CALREBEXBankConnector.ItemChoiceType22.IBAN;
            request.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.AcctId.EQ.Item = RachunekIBAN;
            request.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.StmtValDt = new MelvaLix.CALREBEXBankConnector.StatementValueSearch();
            request.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.StmtValDt.DtSch = new MelvaLix.CALREBEXBankConnector.DatePeriodDetails4();
            request.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.StmtValDt.DtSch.Item = new MelvaLix.CALREBEXBankConnector.DatePeriodDetails2();
            // The statement date is sent as a single DateTime held in the date-search choice item.
            request.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.StmtValDt.DtSch.Item = DataWyciagu;
            // PDF format is requested, but the mapping below reads only the structured entries of
            // the reply.
            request.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.StmtFrmt = MelvaLix.CALREBEXBankConnector.StatementFormat.PDF;

            try
            {
                MelvaLix.CALREBEXBankConnector.GetStatementResponseType response = null;

                // Every exception from this call, fault or not, is logged and makes the method
                // return null. String.Contains is case-sensitive, so only a message containing
                // exactly "No operation" skips the message box.
                try
                {
                    log.Log("CALREBEXClient.GetStatement", "", "", cnnNB.ConnectionString, "PKOSA", "GetStatement", 1037);
                    response = CALREBEXClient.GetStatement(request);
                }
                catch (Exception ex)
                {
                    log.Log("1:" + ex?.Message, "", "", cnnNB.ConnectionString, "PKOSA", "GetStatement", 1042);
                    if (!ex.Message.Contains("No operation"))
                        MessageBox.Show(ex.Message);
                    return null;
                }

                // response.Item is cast to Document6. Any other reply type throws
                // InvalidCastException, which the outer FaultException catch does not take, so it
                // reaches the caller.
                var document = (Document6)response.Item;
                // Only the first statement in the reply is used. A reply with no statements throws
                // here.
                var stmt = document.BkToCstmrStmt.Stmt[0];
                GetStatementResponse getStatementResponse = new GetStatementResponse();

                // licznik numbers the entries from 1, and it is used only in the log text.
                int licznik = 0;
                if (stmt?.Ntry != null)
                {
                    foreach (ReportEntry21 resPos in stmt?.Ntry)
                    {
                        licznik++;

                        string txt = "Wyciag z dnia " + DataWyciagu.ToString() + " Pozycja Nr" + licznik.ToString();
                        log.Log(txt, "", "", cnnNB.ConnectionString, "PKOSA", "GetStatement", 1061);
                        GetStatementResponsePos dPos = new GetStatementResponsePos();

                        dPos.DataOperacji = resPos.ValDt.Item;
                        dPos.DataKsiegowania = resPos.BookgDt.Item;
                        dPos.DataICzasUtworzenia = resPos.BookgDt.Item;
                        // The creditor branch and the debtor branch are tested independently. When
                        // both parties are present, the debtor branch runs second and its values
                        // win.
                        if (resPos.NtryDtls[0].TxDtls[0].RltdPties.Cdtr != null)
                        {//obciążenie - wychodzący
                            // The name and the first address line are joined with no separator.
                            // For example, "ACME" and "Main St 1" give "ACMEMain St 1".
                            dPos.Kontrahent = resPos.NtryDtls[0].TxDtls[0].RltdPties.Cdtr.Nm + resPos.NtryDtls[0].TxDtls[0].RltdPties?.Cdtr?.PstlAdr?.AdrLine?[0];
                            dPos.Kraj = resPos.NtryDtls[0].TxDtls[0].RltdPties?.Cdtr?.PstlAdr?.Ctry;
                            dPos.KontoKontrahenta = resPos.NtryDtls[0].TxDtls[0]?.RltdPties?.CdtrAcct?.Id?.Item?.ToString() ?? ""; //IBAN
                        }
                        if (resPos.NtryDtls[0].TxDtls[0].RltdPties.Dbtr != null)
                        {//uznanie - przychodzący
                            dPos.Kontrahent = resPos.NtryDtls[0].TxDtls[0].RltdPties.Dbtr.Nm + resPos?.NtryDtls[0]?.TxDtls[0].RltdPties?.Dbtr?.PstlAdr?.AdrLine?[0];
                            dPos.Kraj = resPos.NtryDtls[0].TxDtls[0].RltdPties?.Dbtr?.PstlAdr?.Ctry;
                            dPos.KontoKontrahenta = resPos.NtryDtls[0].TxDtls[0]?.RltdPties?.Dbtr?.Id?.Item?.ToString() ?? ""; //IBAN
                        }
                        dPos.ReferenceNumber = resPos?.NtryDtls[0]?.TxDtls[0].Refs?.InstrId ?? "";
                        dPos.Szczegol = resPos.NtryDtls[0].TxDtls[0]?.RmtInf?.Ustrd[0];
                        // Convert.ToDecimal of a missing amount, a null boxed value, gives 0
                        // rather than throwing.
                        dPos.Kwota = Convert.ToDecimal(resPos?.Amt?.Value);
                        dPos.IdPozycji = resPos?.NtryDtls[0]?.TxDtls[0]?.Refs?.TxId;
                        // Typ is the text of the CdtDbtInd enum member name.
                        dPos.Typ = resPos?.CdtDbtInd.ToString(); //Debit =  Obciazenie = charakter OUT, Credit = Uznanie = charakter IN
                        dPos.Waluta = resPos?.Amt?.Ccy;
                        // Every position copies the same statement id, so entries from one day
                        // share NumerWyciagu.
                        dPos.NumerWyciagu = stmt?.Id;

                        txt = "Zapisywanie";
                        log.Log(txt, "", "", cnnNB.ConnectionString, "PKOSA", "GetStatement", 1107);
                        getStatementResponse.ReportPositions.Add(dPos);

                        txt = "Zapisano";
                        log.Log(txt, "", "", cnnNB.ConnectionString, "PKOSA", "GetStatement", 1112);
                        log.Log("GetStatement() end", "", "", cnnNB.ConnectionString, "PKOSA", "GetStatement", 1113);
                    }
                }

                try
                {
                    response = CALREBEXClient.GetStatement(request);
                }
                catch
                {

                }

                return getStatementResponse;
            }
            catch(FaultException faultExc)
            {
                log.Log("Błąd w getStatement()  :" + faultExc?.Message, "", "", cnnNB.ConnectionString, "PKOSA", "GetStatement", 1132);
                if (!faultExc.Message.Contains("No operation"))
                    MessageBox.Show("Bląd w metodzie GetStatement" + faultExc?.Message + "\n" + faultExc?.InnerException?.Message);
                return null;
            }
        }

        /// <summary>
        /// Collects one statement per calendar day from DataOd to DataDo inclusive, with one bank
        /// call per day made in order. Days for which GetStatement returns null are skipped, so
        /// three days give at most three statements.
        /// </summary>
        public List<GetStatementResponse> GetStatementByPeriod(string RachunekIBAN, DateTime DataOd, DateTime DataDo)
        {
            try
            {
                List<GetStatementResponse> getStatementResponse = new List<GetStatementResponse>();
                // Only the date part counts. A range that starts and ends on the same day makes
                // exactly one call.
                foreach (DateTime day in EachDay(DataOd, DataDo))
                {
                    GetStatementResponse ressss = GetStatement(RachunekIBAN, day);
                    string txt = "Wczytuje wyciąg " + ressss?.NumerWyciagu;
                    log.Log(txt, "", "", cnnNB?.ConnectionString, "PKOSA", "GetStatementByPeriod", 1150);
                    // A null result, either a failed call or an unreadable reply, is left out of
                    // the list rather than stopping the loop.
                    if (ressss != null)
                    {
                        txt = "Pozycje wyciąg = " + ressss?.ReportPositions?.Count;
                        log.Log(txt, "", "", cnnNB?.ConnectionString, "PKOSA", "GetStatementByPeriod", 1155);
                        getStatementResponse.Add(ressss);
                    }

                }
                return getStatementResponse;
            }
            catch (Exception exc)
            {
                // Any exception that reaches this point discards every statement gathered so far
                // and returns null.
                log.Log("1.Bląd w metodzie GetStatementByPeriod" + exc?.Message, "", "", cnnNB.ConnectionString, "PKOSA", "GetStatementByPeriod", 1167);

                if (!exc.Message.Contains("no operation"))
                    MessageBox.Show("Bląd w metodzie GetStatementByPeriod" + exc?.Message + "\n" + exc?.InnerException?.Message);
                return null;
            }

        }
        /// <summary>
        /// Yields midnight of each day from from to thru inclusive, ignoring time parts. For
        /// example, day X at 10:30 to day X+2 at 08:00 yields three dates. If thru's date is before
        /// from's date, it yields nothing. Dates are produced only while the sequence is being
        /// enumerated.
        /// </summary>
        public IEnumerable<DateTime> EachDay(DateTime from, DateTime thru)
        {
            for (var day = from.Date; day.Date <= thru.Date; day = day.AddDays(1))
                yield return day;
        }

        /// <summary>
        /// Returns at most iLength characters starting at iStart, or an empty string when iStart is
        /// at or past the end. For example, "ABCDE", 1, 3 gives "BCD", "ABC", 1, 5 gives "BC" and
        /// "ABC", 3, 2 gives "". Null text or a negative argument throws inside and also yields "".
        /// </summary>
        public static string MySubstring(string sTekst, int iStart, int iLength)
        {
            try
            {
                if (sTekst.Length > iStart)
                {
                    if (sTekst.Length > (iStart + iLength))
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
        /// Does nothing. The client and the connection stay as they are.
        /// </summary>
        public void Rozlacz()
        {

        }

    }
}
