/*
 * Connects the program to one bank's SOAP services over HTTPS, using a client certificate. The
 * constructor builds three WCF clients once, for accounts, statements and payments, and the
 * methods that call the bank share them. Each such method maps flat parameters into ISO
 * 20022-style request objects from the generated Accounts, Statements and Payments proxies, makes
 * one service call and copies selected reply fields into the program's own response types.
 * Balances and account reports come from the accounts service. Daily statements come as MT940 text
 * from the statements service and are parsed by MT940. Transfers and status queries go to the
 * payments service. Failures are handled per method: some return null, some fill BLEDY, some show
 * a message box, and several steps are written through log.Log with the connection string held in
 * cnnNB.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using LanteDex;
using LanteDex.DataStructures;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using NaszBankConnectors;
using System.ServiceModel.Description;
using System.Collections;
using System.Data.SqlClient;
using MelvaLixBP;

namespace NaszBankConnectorMILL
{
#pragma warning disable CS0648
    /// <summary>
    /// Implements CDCInterface for this bank. An instance holds its three service clients for its
    /// whole life, so one instance is meant to serve many calls. Rozlacz does nothing, so the
    /// clients are never closed here.
    /// </summary>
    public class CDCMILL : CDCInterface
    {
        /// <summary>
        /// Client for the accounts service. GetAccountBalance calls its GetAccount operation and
        /// GetAccountReport calls its GetAccountHistory operation.
        /// </summary>
        Accounts.AccountsClient accountsClient;
        /// <summary>
        /// Client for the statements service. Only GetStatement uses it, and through that method
        /// GetStatementByPeriod.
        /// </summary>
        Statements.StatementsClient statementsClient;
        /// <summary>
        /// Client for the payments service. The status report query and the foreign and domestic
        /// transfers send their requests through it.
        /// </summary>
        Payments.PaymentsClient paymentsClient;
        /// <summary>
        /// Its ConnectionString is passed to every log.Log call in this class. The connection
        /// object itself is handed to the MT940 parser in GetStatement.
        /// </summary>
        public SqlConnection cnnNB;
        /// <summary>
        /// Folder path taken from the constructor. When it is not "", the constructor attaches
        /// MyBehavior to each client, and GetStatement writes the raw statement text under its
        /// Service subfolder.
        /// </summary>
        public string _sSciezka;

        /// <summary>
        /// Builds three SOAP 1.1 clients with UTF-8 text encoding over HTTPS, each of which
        /// requires a client certificate. Each endpoint address is fixed in code. A certificate
        /// file that is missing or has the wrong password makes the X509Certificate2 constructor
        /// throw, and the object is then not created.
        /// </summary>
        public CDCMILL(string endpointAddress, string certPassword, string certFile, string sSciezka, string sBank, SqlConnection ConnectionStringNB)
        {
            #region konfiguracja połączeń

            _sSciezka = sSciezka;
            cnnNB = ConnectionStringNB;
            // Each client gets its own binding element collection and custom binding, built from a
            // text encoder followed by the HTTPS transport, in that order.
            BindingElementCollection bel = new BindingElementCollection();

            bel.Add(new TextMessageEncodingBindingElement(MessageVersion.Soap11, System.Text.Encoding.UTF8));
            HttpsTransportBindingElement httpsTransportBindingElement = new HttpsTransportBindingElement();
            httpsTransportBindingElement.RequireClientCertificate = true;
            // Buffer, buffer pool and received message limits are raised to 64,000,000 bytes, so
            // large replies such as long account histories or statement files fit in one message.
            httpsTransportBindingElement.MaxBufferSize = 64000000;
            httpsTransportBindingElement.MaxBufferPoolSize = 64000000;
            httpsTransportBindingElement.MaxReceivedMessageSize = 64000000;
            bel.Add(httpsTransportBindingElement);

            CustomBinding customBinding = new CustomBinding(bel);
            customBinding.Name = "WsHttpBinding";

            // Accounts service endpoint. This client serves both balance queries and account
            // history queries.
            EndpointAddress ea = new EndpointAddress("https://millenetlink.bankmillennium.pl/AccountsService.svc");
            accountsClient = new Accounts.AccountsClient(customBinding, ea);

            // The certificate is loaded once from certFile with certPassword. The same
            // X509Certificate2 object is then assigned to all three clients.
            var certs = new System.Security.Cryptography.X509Certificates.X509Certificate2(certFile, certPassword);
            accountsClient.ClientCredentials.ClientCertificate.Certificate = certs;
            BindingElementCollection bel1 = new BindingElementCollection();

            bel1.Add(new TextMessageEncodingBindingElement(MessageVersion.Soap11, System.Text.Encoding.UTF8));
            HttpsTransportBindingElement httpsTransportBindingElement1 = new HttpsTransportBindingElement();
            httpsTransportBindingElement1.MaxBufferSize = 64000000;
            httpsTransportBindingElement1.MaxBufferPoolSize = 64000000;
            httpsTransportBindingElement1.MaxReceivedMessageSize = 64000000;
            httpsTransportBindingElement1.RequireClientCertificate = true;

            bel1.Add(httpsTransportBindingElement1);

            CustomBinding customBinding1 = new CustomBinding(bel1);
            customBinding1.Name = "WsHttpBinding";

            // Statements service endpoint. It is paired with the second binding.
            EndpointAddress ea1 = new EndpointAddress("https://millenetlink.bankmillennium.pl/StatementsService.svc");
            statementsClient = new Statements.StatementsClient(customBinding1, ea1);
            statementsClient.ClientCredentials.ClientCertificate.Certificate = certs;

            BindingElementCollection bel2 = new BindingElementCollection();

            bel2.Add(new TextMessageEncodingBindingElement(MessageVersion.Soap11, System.Text.Encoding.UTF8));
            HttpsTransportBindingElement httpsTransportBindingElement2 = new HttpsTransportBindingElement();
            httpsTransportBindingElement2.MaxBufferSize = 64000000;
            httpsTransportBindingElement2.MaxBufferPoolSize = 64000000;
            httpsTransportBindingElement2.MaxReceivedMessageSize = 64000000;
            httpsTransportBindingElement2.RequireClientCertificate = true;
            bel2.Add(httpsTransportBindingElement2);

            CustomBinding customBinding2 = new CustomBinding(bel1);
            customBinding2.Name = "WsHttpBinding";

            // Payments service endpoint. It receives credit transfers and payment status queries.
            EndpointAddress ea2 = new EndpointAddress("https://millenetlink.bankmillennium.pl/PaymentsService.svc");
            paymentsClient = new Payments.PaymentsClient(customBinding2, ea2);
            paymentsClient.ClientCredentials.ClientCertificate.Certificate = certs;

            // Writes the payments endpoint URI to the log when the connector is created.
            log.Log(ea2.Uri.AbsoluteUri.ToString(), "", "", cnnNB.ConnectionString, "Millenium", ".ctor", 120);
            #endregion

            // The extra endpoint behaviour is attached only when a path is given. A null sSciezka
            // also passes this test, because null != "" is true.
            if (sSciezka != "")
            {
                accountsClient.Endpoint.EndpointBehaviors.Add(new MyBehavior(sSciezka, sBank));
                statementsClient.Endpoint.EndpointBehaviors.Add(new MyBehavior(sSciezka, sBank));
                paymentsClient.Endpoint.EndpointBehaviors.Add(new MyBehavior(sSciezka, sBank));
            }
        }

        /// <summary>
        /// Asks the accounts service for one account, matched exactly by AccountNo, whose
        /// identifier kind is ItemChoiceType. From the reply it fills Avlb, Book, AccountNo and
        /// Currency. Any exception shows a message box and returns the response as filled so far. A
        /// caller therefore cannot tell a failure from a reply without balances, except by its
        /// default field values.
        /// </summary>
        public GetAccountBalanceResponse GetAccountBalance(ItemChoiceType ItemChoiceType, string AccountNo)
        {
            GetAccountBalanceResponse response = new GetAccountBalanceResponse();

            try
            {
                {

                    var x = accountsClient.GetAccount(new Accounts.Document2
                    {
                        GetAcct = new Accounts.GetAccountV04
                        {
                            MsgId = new Accounts.MessageIdentification() { Id = System.Guid.NewGuid().ToString() },
                            AcctQryDef = new Accounts.AccountQueryDefinition4
                            {
                                AcctCrit = new Accounts.AccountCriteriaDefinition4Choice
                                {
                                    Item = new Accounts.AccountCriteria4
                                    {
                                        SchCrit = new Accounts.CashAccountSearchCriteria4[]{
                                            new Accounts.CashAccountSearchCriteria4{
                                                // A single account criterion: the identifier must be
                                                // equal (EQ) to AccountNo.
                                                AcctId = new Accounts.AccountIdentificationSearchCriteriaChoice[]{
                                                    new Accounts.AccountIdentificationSearchCriteriaChoice{
                                                        ItemElementName=Accounts.ItemChoiceType15.EQ,
                                                        Item= new Accounts.AccountIdentification1Choice{
                                                            ItemElementName=ItemChoiceType,
                                                            Item =AccountNo,
                                                        },
                                                    },
                                                },
                                                Bal = new Accounts.BalanceDetails4[]{
                                                    new Accounts.BalanceDetails4{                             
                                                        // The request asks for the AVLB balance type with
                                                        // counterparty type MULT. The reply may still hold
                                                        // other balance types, and the loop below handles
                                                        // those.
                                                        BalTp = new Accounts.BalanceType3Choice[]{
                                                            new Accounts.BalanceType3Choice{       
                                                                Item=Accounts.BalanceType10Code.AVLB
                                                            },
                                                        },
                                                        CtrPtyTp = Accounts.BalanceCounterparty1Code.MULT
                                                    },
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        },

                    });

                    // Writes the reply object to the console. For a generated proxy type this is
                    // normally just the type name.
                    Console.WriteLine(x);

                    // The reply item is cast to Accounts4. Any other shape raises
                    // InvalidCastException, and the catch below handles it.
                    var rtrAcc = (Accounts.Accounts4)x.RtrAcct.Item;
                    // Only the first account report is read, even if the bank returns more than
                    // one.
                    var cashAcctRpt = (Accounts.CashAccountDetails4)rtrAcc.AcctRpt[0].Item;

                    // A null MulBal makes foreach throw a NullReferenceException, and the catch
                    // handles it.
                    foreach (Accounts.CashBalanceDetails6 MulBal in cashAcctRpt.MulBal)
                    {
                        // Example: balances AVLB 100 and ITBD 120 give Avlb = 100 and Book = 120.
                        // If several balances are not AVLB, the last one in the array ends up in
                        // Book.
                        if ((Accounts.BalanceType10Code)MulBal.Tp.Item == Accounts.BalanceType10Code.AVLB)
                        {
                            response.Avlb = MulBal.Amt;
                        }
                        else
                        {
                            response.Book = MulBal.Amt;
                        }
                    }

                    // Account number and currency are set here. Avlb and Book keep the values set
                    // by the loop.
                    var rtrAcc1 = (Accounts.Accounts4)x.RtrAcct.Item;
                    // Reads the same first account report again to get its currency.
                    var cashAcctRpt1 = rtrAcc1.AcctRpt[0];
                    var cashAccount1 = (Accounts.CashAccountDetails4)cashAcctRpt1.Item;

                    // The returned account number is the one the caller passed, not one taken from
                    // the reply.
                    response.AccountNo = AccountNo;
                    response.Currency = cashAccount1.Ccy;

                    return response;
                }
            }
            catch (Exception ex)
            {
                // Shows the error in a dialog. This blocks until a user closes it, so a caller
                // running without a user interface would wait here.
                MessageBox.Show(ex?.Message);
                return response;
            }

        }

        /// <summary>
        /// Cancelling a transfer is not offered by this connector. Every call throws
        /// NotImplementedException with a Polish message.
        /// </summary>
        public CancelTransactionResponse CancelTransaction(long PrtryRef)
        {
            throw new NotImplementedException("Millenium nie obsługuje operacji anulowania przelewu");
        }

        /// <summary>
        /// Requests the booked history of one IBAN between startDate and endDate, using
        /// GetAccountHistory. It returns opening and closing balances from the first report and one
        /// position for every entry of every report. A FaultException shows a message box and
        /// returns null. Any other exception, such as a missing element in the reply, propagates to
        /// the caller.
        /// </summary>
        public GetAccountReportResponse GetAccountReport(string RachunekIBAN, DateTime startDate, DateTime endDate)
        {
            var request = new Accounts.Document();
            request.GetAcctRpt = new NaszBankConnectorMILL.Accounts.GetAccountReport();
            request.GetAcctRpt.MsgId = new NaszBankConnectorMILL.Accounts.MessageIdentyfication();
            // The message id is the first 20 characters of a hyphenated GUID with its hyphens
            // removed. Those 20 characters hold three hyphens, so the id is always 17 hexadecimal
            // characters.
            request.GetAcctRpt.MsgId.Id = System.Guid.NewGuid().ToString().Substring(0, 20).Replace("-", "");

            request.GetAcctRpt.AcctRptQryDef = new Accounts.AccountReportQueryDefinition();
            request.GetAcctRpt.AcctRptQryDef.AcctRptCrit = new Accounts.AccountReportCriteria();
            request.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit = new Accounts.NewCriteria();
            request.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit = new Accounts.SearchCriteria();
            request.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.AcctId = new Accounts.AccountIdentification();
            request.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.AcctId.EQ = new Accounts.AccountIdentification3Choice();
            // The account is matched as an IBAN, so RachunekIBAN must be in the form the bank uses
            // for IBANs.
            request.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.AcctId.EQ.ItemElementName = Accounts.ItemChoiceType.IBAN;
            request.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.AcctId.EQ.Item = RachunekIBAN;
            // The date range is sent as given, with FrDt and ToDt taken from startDate and
            // endDate.
            Accounts.AccountReportValueSearch x = new Accounts.AccountReportValueSearch();
            x.DtSch = new Accounts.DatePeriodDetails();
            x.DtSch.FrDt = startDate;
            x.DtSch.ToDt = endDate;
            request.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.Item = x;
            try
            {
                var xx = accountsClient.GetAccountHistory(request);


                GetAccountReportResponse response = new GetAccountReportResponse();
                // Bal[0] is read as the opening balance and Bal[1], if any, as the closing one. When
                // Bal is null only the opening amount is set, to zero, and the other balance fields
                // stay at their defaults.
                if (xx.BkToCstmrAcctRpt.Rpt[0].Bal != null)
                    response.StartBalanceDate = xx.BkToCstmrAcctRpt.Rpt[0].Bal[0].Dt.Item;
                if (xx.BkToCstmrAcctRpt.Rpt[0].Bal != null)
                {
                    response.StartBalanceAmount = xx.BkToCstmrAcctRpt.Rpt[0].Bal[0].Amt.Value;
                }
                else
                {
                    response.StartBalanceAmount = decimal.Zero;
                }
                if (xx.BkToCstmrAcctRpt.Rpt[0].Bal != null)
                {
                    response.StartBalanceCurrency = xx.BkToCstmrAcctRpt.Rpt[0].Bal[0].Amt.Ccy;
                }
                // The closing balance fields are read only when the bank returned at least two
                // balances. With one balance the End* fields keep their defaults.
                if (xx.BkToCstmrAcctRpt.Rpt[0].Bal != null && xx.BkToCstmrAcctRpt.Rpt[0].Bal.Length > 1)
                {
                    response.EndBalanceDate = xx.BkToCstmrAcctRpt.Rpt[0].Bal[1].Dt.Item;
                }
                if (xx.BkToCstmrAcctRpt.Rpt[0].Bal != null && xx.BkToCstmrAcctRpt.Rpt[0].Bal.Length > 1)
                {
                    response.EndBalanceAmount = xx.BkToCstmrAcctRpt.Rpt[0].Bal[1].Amt.Value;
                }
                if (xx.BkToCstmrAcctRpt.Rpt[0].Bal != null && xx.BkToCstmrAcctRpt.Rpt[0].Bal.Length > 1)
                {
                    response.EndBalanceCurrency = xx.BkToCstmrAcctRpt.Rpt[0].Bal[1].Amt.Ccy;
                }



                // Positions come from every report in Rpt, while the balances come only from
                // Rpt[0].
                foreach (Accounts.AccountReport11 AccountReport in xx.BkToCstmrAcctRpt.Rpt)
                {
                    // A report whose Ntry is null contributes no positions instead of throwing.
                    foreach (Accounts.ReportEntry2 ReportEntry2 in AccountReport.Ntry ?? Enumerable.Empty<Accounts.ReportEntry2>())
                    {

                        getAccountReportResponsePos position = new getAccountReportResponsePos();

                        position.Currency = ReportEntry2.Amt.Ccy;
                        position.Amount = ReportEntry2.Amt.Value;
                        // Status is the text of the entry status enum member name.
                        position.Status = ReportEntry2.Sts.ToString();
                        position.BookingDate = ReportEntry2.BookgDt.Item;
                        position.OperationDate = ReportEntry2.ValDt.Item;
                        position.BankOperationCode = ReportEntry2.BkTxCd.Domn.Cd;

                        // Only the first entry details and the first transaction details are read.
                        // If NtryDtls, TxDtls, Refs or RmtInf is missing, the resulting exception
                        // is not a FaultException and leaves the method.
                        position.BankReferenceNumber = ReportEntry2.NtryDtls[0].TxDtls[0].Refs.InstrId;
                        position.ClientReferenceNumber = ReportEntry2.NtryDtls[0].TxDtls[0].Refs.EndToEndId;
                        position.TaxId = ReportEntry2.NtryDtls[0].TxDtls[0].Refs.TxId;
                        position.TransferTitle = ReportEntry2.NtryDtls[0].TxDtls[0].RmtInf.Ustrd;

                        // Direction is decided by whether a creditor is present. With a creditor,
                        // the entry is outgoing and the counterparty is the creditor. Otherwise it
                        // is incoming and the counterparty is the debtor, which must then be
                        // present.
                        if (ReportEntry2.NtryDtls[0].TxDtls[0].RltdPties.Cdtr != null)//Przelew wychodzący 
                        {
                            position.Type = "Out";
                            position.ContractorName = ReportEntry2.NtryDtls[0].TxDtls[0].RltdPties.Cdtr.Nm;
                            // When there is no ultimate creditor, ContractorNameFinal is the empty
                            // string rather than null.
                            position.ContractorNameFinal = ReportEntry2.NtryDtls[0].TxDtls[0].RltdPties.UltmtCdtr != null ? ReportEntry2.NtryDtls[0].TxDtls[0].RltdPties.UltmtCdtr.Nm : "";

                            if (ReportEntry2.NtryDtls[0].TxDtls[0].RltdPties.CdtrAcct != null)
                            {
                                if (ReportEntry2.NtryDtls[0].TxDtls[0].RltdPties.CdtrAcct.Id.Item != null)
                                {
                                    // The account identifier is a choice item. A string holds the
                                    // IBAN form, and any other item is taken to be a
                                    // GenericAccountIdentification1, whose Id is used. Any other
                                    // item type would fail the cast.
                                    if (ReportEntry2.NtryDtls[0].TxDtls[0].RltdPties.CdtrAcct.Id.Item.GetType() == typeof(string))
                                    {
                                        position.ContractorAccount = ReportEntry2.NtryDtls[0].TxDtls[0].RltdPties.CdtrAcct.Id.Item.ToString();
                                    }
                                    else
                                    {
                                        position.ContractorAccount = ((Accounts.GenericAccountIdentification1)ReportEntry2.NtryDtls[0].TxDtls[0].RltdPties.CdtrAcct.Id.Item).Id;
                                    }
                                }
                            }
                            if (ReportEntry2.NtryDtls[0].TxDtls[0].RltdPties.Cdtr.PstlAdr != null)
                            {
                                // AdrLine is copied as an array of address lines, not joined into
                                // one string.
                                position.ContractorAddress = ReportEntry2.NtryDtls[0].TxDtls[0].RltdPties.Cdtr.PstlAdr.AdrLine;
                                position.ContractorCountry = ReportEntry2.NtryDtls[0].TxDtls[0].RltdPties.Cdtr.PstlAdr.Ctry;
                            }
                        }
                        else//przelew przychodzący
                        {
                            position.Type = "In";
                            position.ContractorName = ReportEntry2.NtryDtls[0].TxDtls[0].RltdPties.Dbtr.Nm;
                            position.ContractorNameFinal = ReportEntry2.NtryDtls[0].TxDtls[0].RltdPties.UltmtDbtr != null ? ReportEntry2.NtryDtls[0].TxDtls[0].RltdPties.UltmtDbtr.Nm : "";

                            if (ReportEntry2.NtryDtls[0].TxDtls[0].RltdPties.DbtrAcct != null)
                            {
                                // Same string-or-generic choice as on the creditor side. The
                                // null-conditional after the cast gives null when the item itself
                                // is null.
                                position.ContractorAccount = ReportEntry2.NtryDtls[0].TxDtls[0].RltdPties.DbtrAcct.Id.Item is string ? ReportEntry2.NtryDtls[0].TxDtls[0].RltdPties.DbtrAcct.Id.Item.ToString() : ((Accounts.GenericAccountIdentification1)ReportEntry2.NtryDtls[0].TxDtls[0].RltdPties.DbtrAcct.Id.Item)?.Id;

                            }
                            if (ReportEntry2.NtryDtls[0].TxDtls[0].RltdPties.Dbtr.PstlAdr != null)
                            {
                                position.ContractorAddress = ReportEntry2.NtryDtls[0].TxDtls[0].RltdPties.Dbtr.PstlAdr.AdrLine;
                                position.ContractorCountry = ReportEntry2.NtryDtls[0].TxDtls[0].RltdPties.Dbtr.PstlAdr.Ctry;
                            }
                        }

                        response.ReportPositions.Add(position);
                    }
                }
                return response;
            }
            catch (FaultException ex)
            {
                // Only service faults are caught here. The caller gets null after the message box
                // is closed.
                MessageBox.Show(ex.Message);

                return null;
            }

        }

        /// <summary>
        /// Asks the payments service for the status of a message sent earlier, identified by
        /// OrgMessageId. It returns the bank's identifiers, the status of the first transaction and
        /// its first reason text. A FaultException returns null, and other exceptions propagate.
        /// </summary>
        public GetPaymentStatusReportResponse GetPaymentStatusReport(string OrgMessageId)
        {
            Payments.GetPaymentStatusReport request = new Payments.GetPaymentStatusReport();
            request.GrpHdr = new Payments.GrpHeader1();
            request.GrpHdr.MsgId = new Payments.MessageId1();
            // A fresh message id made from a GUID without hyphens, 32 hexadecimal characters.
            request.GrpHdr.MsgId.Id = System.Guid.NewGuid().ToString().Replace("-", "");
            request.OrgnlGrpInfAndSts = new Payments.OriginalGrpInfoAndStatus1();
            request.OrgnlGrpInfAndSts.OrgnlMsgId = OrgMessageId;

            try
            {
                var xx = paymentsClient.GetPaymentStatusReport(request);
                GetPaymentStatusReportResponse response = new GetPaymentStatusReportResponse();
                response.OrgMessageId = xx.OrgnlGrpInfAndSts?.OrgnlMsgNmId;
                // Only the first transaction's data is read. A missing TxInfAndSts yields null
                // values through the null-conditional chain.
                response.PrtryRef = xx?.TxInfAndSts?[0]?.OrgnlInstrId;
                response.ClientRef = xx?.TxInfAndSts?[0]?.OrgnlEndToEndId;
                try
                {
                    // The bank's status is turned into the program's enum by member name. An
                    // unknown name, or a null text when the transaction is missing, throws inside
                    // this try and is ignored, so Status keeps its default value.
                    response.Status = (TransactionIndividualStatus3Code)Enum.Parse(typeof(TransactionIndividualStatus3Code), xx?.TxInfAndSts?[0]?.TxSts.ToString());
                }
                catch
                {
                }
                // Description is the first additional reason line of the first status reason, or
                // null when any level is absent.
                response.Description = xx?.TxInfAndSts?[0]?.StsRsnInf?[0]?.AddtlStsRsnInf?[0];
                return response;
            }
            catch (FaultException)
            {
                return null;
            }

        }



        /// <summary>
        /// Sends one foreign transfer. The numbered log entries record how far the request was
        /// built before a failure. Any exception is logged and put in BLEDY of the response.
        /// </summary>
        public GetPaymentStatusReportResponse ForeignTransfer(PaymentMethod3Code paymentMethod, DateTime MadeDate,
            string InicajtorZlecenia, string InicajtorId,
            string ZleceniodawcaNazwa, string ZleceniodawcaKraj, string[] ZleceniodawcaAdres, string ZleceniodawcaRachunekIBAN, string ZleceniodawcaRachunekBIC, string InformacjaDodatkowa,
            string EndToEndId, decimal Amount,
            string KontrahentNazwa, string KontrahentKraj, string[] KontrahentAdres, string KontrahentKraj_OfRes, string KontrahentNrRachunku,
            string TytulPrzelewu, Priority2Code1 Priority, ChargeBearerType1Code2 RozliczenieOplat,
            string BankKontrahentNazwa, string BankKontrahentKraj, string[] BankKontrahentAdres, string KodTypuPlatnosci, string Waluta, string OsobaDoKontaktu, string OsobaDoKontaktuEmail, string InformacjeDlaBankuZleceniodawcy
            , string KH_SWIFT)
        {

            try
            {
                log.Log(
                 "1",
                 "", "", cnnNB.ConnectionString, "Millenium", "ForeignTransfer", 424);
                // Builds a pain.001-style credit transfer initiation with one group header, one
                // payment information block and one transaction.
                Payments.CustomerCreditTransferInitiationV03 request = new Payments.CustomerCreditTransferInitiationV03();
                #region naguwek
                #region Payments.CustomerCreditTransferInitiationV03 request = new CustomerCreditTransferInitiationV03();
                request = new Payments.CustomerCreditTransferInitiationV03();
                request.GrpHdr = new Payments.GroupHeader32();
                // The message id is a new 32-character GUID string without hyphens, so each call
                // sends a different id.
                request.GrpHdr.MsgId = System.Guid.NewGuid().ToString().Replace("-", "");
                // The creation time is the local time of this machine.
                request.GrpHdr.CreDtTm = System.DateTime.Now;
                // The transaction count is the text "1". It matches the single PmtInf and the
                // single CdtTrfTxInf built below.
                request.GrpHdr.NbOfTxs = "1";

                request.GrpHdr.InitgPty = new Payments.PartyIdentification32();
                request.GrpHdr.InitgPty.Nm = InicajtorZlecenia;
                #endregion
                #endregion

                request.PmtInf = new Payments.PaymentInstructionInformation3[1];
                Payments.PaymentInstructionInformation3 PmtInf = new Payments.PaymentInstructionInformation3();
                // The payment information id is today's date as yyyy-MM-dd, so every transfer sent
                // on the same day carries the same value.
                PmtInf.PmtInfId = System.DateTime.Now.ToString("yyyy-MM-dd");
                // The program's payment method is mapped to the proxy enum by member name. A name
                // with no matching member throws, and the outer catch puts the message in BLEDY.
                PmtInf.PmtMtd = (Payments.PaymentMethod3Code)Enum.Parse(typeof(Payments.PaymentMethod3Code), paymentMethod.ToString());
                PmtInf.ReqdExctnDt = MadeDate;
                log.Log(
                  "2",
                  "", "", cnnNB.ConnectionString, "Millenium", "ForeignTransfer", 439);
                #region Dane zleceniodawcy
                PmtInf.Dbtr = new Payments.PartyIdentification32();
                PmtInf.Dbtr.Nm = ZleceniodawcaNazwa;
                PmtInf.Dbtr.PstlAdr = new Payments.PostalAddress6();
                PmtInf.Dbtr.PstlAdr.AdrLine = ZleceniodawcaAdres;

                PmtInf.DbtrAcct = new Payments.CashAccount16();
                PmtInf.DbtrAcct.Id = new Payments.AccountIdentification4Choice();
                Payments.GenericAccountIdentification1 ap = new Payments.GenericAccountIdentification1();
                // The debtor account is sent as a generic identifier with the text "PL" removed.
                // For example, "PL12345" becomes "12345".
                ap.Id = ZleceniodawcaRachunekIBAN.Replace("PL", "");
                PmtInf.DbtrAcct.Id.Item = ap;
                #endregion
                log.Log(
                  "3",
                  "", "", cnnNB.ConnectionString, "Millenium", "ForeignTransfer", 454);
                #region bank zleceniodawcy
                // The debtor bank is described by a clearing system code and a member id, both
                // fixed in code here.
                PmtInf.DbtrAgt = new Payments.BranchAndFinancialInstitutionIdentification4();
                PmtInf.DbtrAgt.FinInstnId = new Payments.FinancialInstitutionIdentification7();
                PmtInf.DbtrAgt.FinInstnId.ClrSysMmbId = new Payments.ClearingSystemMemberIdentification2();
                PmtInf.DbtrAgt.FinInstnId.ClrSysMmbId.ClrSysId = new Payments.ClearingSystemIdentification2Choice();
                PmtInf.DbtrAgt.FinInstnId.ClrSysMmbId.ClrSysId.ItemElementName = Payments.ItemChoiceType2.Cd;
                PmtInf.DbtrAgt.FinInstnId.ClrSysMmbId.ClrSysId.Item = "PLKNR";
                PmtInf.DbtrAgt.FinInstnId.ClrSysMmbId.MmbId = "BIGBPLPWXXX";
                #endregion
                #region informacja o przelewie

                log.Log(
                "4",
                "", "", cnnNB.ConnectionString, "Millenium", "ForeignTransfer", 463);

                PmtInf.ChrgsAcct = new Payments.CashAccount16();
                PmtInf.ChrgsAcct.Id = new Payments.AccountIdentification4Choice();
                // The charges account carries ZleceniodawcaRachunekIBAN unchanged as a string
                // item.
                PmtInf.ChrgsAcct.Id.Item = ZleceniodawcaRachunekIBAN;
                log.Log(
                 "5",
                 "", "", cnnNB.ConnectionString, "Millenium", "ForeignTransfer", 471);

                PmtInf.CdtTrfTxInf = new Payments.CreditTransferTransactionInformation10[1];
                PmtInf.CdtTrfTxInf[0] = new Payments.CreditTransferTransactionInformation10();

                PmtInf.CdtTrfTxInf[0].PmtId = new Payments.PaymentIdentification1();
                PmtInf.CdtTrfTxInf[0].PmtId.EndToEndId = EndToEndId;
                log.Log(
                  "6",
                  "", "", cnnNB.ConnectionString, "Millenium", "ForeignTransfer", 486);

                PmtInf.CdtTrfTxInf[0].Amt = new Payments.AmountType3Choice();
                Payments.ActiveOrHistoricCurrencyAndAmount activeOrHistoricCurrencyAndAmount = new Payments.ActiveOrHistoricCurrencyAndAmount();
                // The amount is sent in the currency given by Waluta, with the value taken from
                // Amount.
                activeOrHistoricCurrencyAndAmount.Ccy = Waluta;
                activeOrHistoricCurrencyAndAmount.Value = Amount;
                PmtInf.CdtTrfTxInf[0].Amt.Item = activeOrHistoricCurrencyAndAmount;

                PmtInf.CdtTrfTxInf[0].CdtrAgt = new Payments.BranchAndFinancialInstitutionIdentification4();
                PmtInf.CdtTrfTxInf[0].CdtrAgt.FinInstnId = new Payments.FinancialInstitutionIdentification7();
                // The creditor's bank is identified by its BIC from KH_SWIFT, together with its
                // name, country and address lines.
                PmtInf.CdtTrfTxInf[0].CdtrAgt.FinInstnId.BIC = KH_SWIFT;
                PmtInf.CdtTrfTxInf[0].CdtrAgt.FinInstnId.Nm = BankKontrahentNazwa;
                PmtInf.CdtTrfTxInf[0].CdtrAgt.FinInstnId.PstlAdr = new Payments.PostalAddress6();
                PmtInf.CdtTrfTxInf[0].CdtrAgt.FinInstnId.PstlAdr.Ctry = BankKontrahentKraj;
                PmtInf.CdtTrfTxInf[0].CdtrAgt.FinInstnId.PstlAdr.AdrLine = BankKontrahentAdres;
                log.Log(
                 "7",
                 "", "", cnnNB.ConnectionString, "Millenium", "ForeignTransfer", 503);


                PmtInf.CdtTrfTxInf[0].Purp = new Payments.Purpose2Choice();
                PmtInf.CdtTrfTxInf[0].Purp.ItemElementName = Payments.ItemChoiceType8.Prtry;
                // The purpose is the proprietary code "FRGN", fixed for this method.
                PmtInf.CdtTrfTxInf[0].Purp.Item = "FRGN";//Kod typu płatności

                // tt is fixed to Standard, so the blocks guarded by tt != TransferType.Hidden
                // always run and the creditor address and remittance text are always sent.
                TransferType tt = TransferType.Standard;

                PmtInf.CdtTrfTxInf[0].Cdtr = new Payments.PartyIdentification32();
                PmtInf.CdtTrfTxInf[0].Cdtr.Nm = KontrahentNazwa;
                if (tt != TransferType.Hidden)
                {
                    PmtInf.CdtTrfTxInf[0].Cdtr.PstlAdr = new Payments.PostalAddress6();
                    PmtInf.CdtTrfTxInf[0].Cdtr.PstlAdr.Ctry = KontrahentKraj;
                }
                PmtInf.CdtTrfTxInf[0].CdtrAcct = new Payments.CashAccount16();
                PmtInf.CdtTrfTxInf[0].CdtrAcct.Id = new Payments.AccountIdentification4Choice();

                // The creditor account number is sent as a plain string item, the same choice
                // shape as the charges account.
                PmtInf.CdtTrfTxInf[0].CdtrAcct.Id.Item = KontrahentNrRachunku;
                log.Log(
              "8",
              "", "", cnnNB.ConnectionString, "Millenium", "ForeignTransfer", 528);

                PmtInf.CdtTrfTxInf[0].PmtTpInf = new Payments.PaymentTypeInformation19();
                PmtInf.CdtTrfTxInf[0].PmtTpInf.SvcLvl = new Payments.ServiceLevel8Choice();
                PmtInf.CdtTrfTxInf[0].PmtTpInf.SvcLvl.ItemElementName = Payments.ItemChoiceType4.Cd;
                // The service level is a fixed value in this request; the priority and the charge
                // bearer are mapped from Priority and RozliczenieOplat by member name.
                PmtInf.CdtTrfTxInf[0].PmtTpInf.SvcLvl.Item = "SDVA";
                // The *Specified flags tell XmlSerializer to emit InstrPrty and ChrgBr. Without
                // them these value-type fields would be left out of the request.
                PmtInf.CdtTrfTxInf[0].PmtTpInf.InstrPrtySpecified = true;
                // Priority and charge bearer are mapped by enum member name, so the program's
                // enums must have members with the same names as the proxy enums.
                PmtInf.CdtTrfTxInf[0].PmtTpInf.InstrPrty = (Payments.Priority2Code)Enum.Parse(typeof(Payments.Priority2Code), Priority.ToString());
                PmtInf.CdtTrfTxInf[0].ChrgBr = (Payments.ChargeBearerType1Code)Enum.Parse(typeof(Payments.ChargeBearerType1Code), RozliczenieOplat.ToString());
                PmtInf.CdtTrfTxInf[0].ChrgBrSpecified = true;
                if (tt != TransferType.Hidden)
                {
                    PmtInf.CdtTrfTxInf[0].RmtInf = new Payments.RemittanceInformation5();
                    PmtInf.CdtTrfTxInf[0].RmtInf.Ustrd = new string[1];
                    // The transfer title is sent as a single unstructured remittance line.
                    PmtInf.CdtTrfTxInf[0].RmtInf.Ustrd[0] = TytulPrzelewu;
                }

                #endregion
                request.PmtInf[0] = PmtInf;
                log.Log(
              "9",
              "", "", cnnNB.ConnectionString, "Millenium", "ForeignTransfer", 546);



                // Sends the transfer. The reply is read in the same way as a payment status
                // report.
                var x = paymentsClient.CreditTransfer(request);
                GetPaymentStatusReportResponse response = new GetPaymentStatusReportResponse();

                // Fields are taken from the first transaction status. Missing levels give null
                // instead of throwing, except for x itself.
                response.OrgMessageId = x.OrgnlGrpInfAndSts?.OrgnlMsgNmId;
                response.PrtryRef = x?.TxInfAndSts?[0]?.OrgnlInstrId;
                response.ClientRef = x?.TxInfAndSts?[0]?.OrgnlEndToEndId;
                log.Log(
                "10",
                "", "", cnnNB.ConnectionString, "Millenium", "ForeignTransfer", 553);
                try
                {
                    // A status that cannot be mapped is only logged, so the transfer result is
                    // still returned, with the default Status.
                    response.Status = (TransactionIndividualStatus3Code)Enum.Parse(typeof(TransactionIndividualStatus3Code), x?.TxInfAndSts?[0]?.TxSts.ToString());
                    log.Log(
                   "status" + response?.Status.ToString(),
                   "", "", cnnNB.ConnectionString, "Millenium", "ForeignTransfer", 557);
                }
                catch (Exception ex)
                {
                    { log.Log("0:", "", "", cnnNB.ConnectionString, "Millenium", "ForeignTransfer", 561); }
                    ; { log.Log("1:" + ex.Message + ex?.InnerException?.Message, "", "", cnnNB.ConnectionString, "Millenium", "ForeignTransfer", 562); };
                }
                // The first additional reason line, if any, becomes Description and is also
                // logged.
                response.Description = x?.TxInfAndSts?[0]?.StsRsnInf?[0]?.AddtlStsRsnInf?[0];
                log.Log(
                response?.Description?.ToString(),
                "", "", cnnNB.ConnectionString, "Millenium", "ForeignTransfer", 565);

                return response;
            }
            catch (Exception ex)
            {
                { log.Log("2:", "", "", cnnNB.ConnectionString, "Millenium", "ForeignTransfer", 570); }
                ; { log.Log("3:" + ex.Message + ex?.InnerException?.Message, "", "", cnnNB.ConnectionString, "Millenium", "ForeignTransfer", 571); };
                // On any failure a new response is returned whose only content is the exception
                // message in BLEDY. Nothing partly filled from the reply is kept.
                GetPaymentStatusReportResponse failed = new GetPaymentStatusReportResponse();
                failed.BLEDY.Add(ex.Message);
                return failed;
            }
        }

        /// <summary>
        /// Sends one domestic transfer in PLN through the same credit transfer operation as the
        /// foreign transfer. Its purpose code and remittance part depend on SplitPayment. It always
        /// returns a response: bank reasons, a rejected status and every exception are added to
        /// BLEDY instead of being thrown.
        /// </summary>
        public GetPaymentStatusReportResponse DomesticTransfer(PaymentMethod3Code paymentMethod, DateTime MadeDate,
            string InicajtorZlecenia, string InicajtorId,
            string ZleceniodawcaNazwa, string ZleceniodawcaKraj, string[] ZleceniodawcaAdres, string ZleceniodawcaRachunekIBAN, string ZleceniodawcaRachunekClrSysId, string ZleceniodawcaSWIFT, string InformacjaDodatkowa,
            string EndToEndId, decimal Amount, string ClearingSystemIdentification, string KH_SWIFT,
            string KontrahentNazwa, string KontrahentKraj, string[] KontrahentAdres, string KontrahentKraj_OfRes, string KontrahentNrRachunku,
            string TytulPrzelewu,
            string Waluta, bool SplitPayment, string VAT, string NIP, string NrFaktury, bool Podpis)
        {
            // The response is created before the try, so both catch blocks add to the same object
            // and the method always returns it.
            GetPaymentStatusReportResponse response = new GetPaymentStatusReportResponse();
            try
            {
                #region naguwek
                #region Payments.CustomerCreditTransferInitiationV03 request = new CustomerCreditTransferInitiationV03();
                Payments.CustomerCreditTransferInitiationV03 request = new Payments.CustomerCreditTransferInitiationV03();
                request = new Payments.CustomerCreditTransferInitiationV03();
                request.GrpHdr = new Payments.GroupHeader32();
                request.GrpHdr.MsgId = System.Guid.NewGuid().ToString().Replace("-", "");
                request.GrpHdr.CreDtTm = System.DateTime.Now;
                request.GrpHdr.NbOfTxs = "1";

                request.GrpHdr.InitgPty = new Payments.PartyIdentification32();
                request.GrpHdr.InitgPty.Nm = InicajtorZlecenia;
                #endregion
                #endregion

                request.PmtInf = new Payments.PaymentInstructionInformation3[1];
                Payments.PaymentInstructionInformation3 PmtInf = new Payments.PaymentInstructionInformation3();
                PmtInf.PmtInfId = System.DateTime.Now.ToString("yyyy-MM-dd");    //identyfikator grupy pozycji
                PmtInf.PmtMtd = (Payments.PaymentMethod3Code)Enum.Parse(typeof(Payments.PaymentMethod3Code), paymentMethod.ToString());  //tryb przekazania do realizacji; CCT - realizacja jako pojedyncze przelewy, CHK - jako jeden zbiorczy
                PmtInf.ReqdExctnDt = MadeDate;

                #region Dane zleceniodawcy
                PmtInf.Dbtr = new Payments.PartyIdentification32();
                PmtInf.Dbtr.Nm = ZleceniodawcaNazwa;
                PmtInf.Dbtr.PstlAdr = new Payments.PostalAddress6();
                PmtInf.Dbtr.PstlAdr.Ctry = ZleceniodawcaKraj;
                PmtInf.Dbtr.PstlAdr.AdrLine = ZleceniodawcaAdres;

                PmtInf.DbtrAcct = new Payments.CashAccount16();
                PmtInf.DbtrAcct.Id = new Payments.AccountIdentification4Choice();
                // "PL" is put in front of the number, so the caller passes the IBAN without its
                // country prefix. For example, "1234" becomes "PL1234".
                PmtInf.DbtrAcct.Id.Item = "PL" + ZleceniodawcaRachunekIBAN;
                #endregion

                #region bank zleceniodawcy
                PmtInf.DbtrAgt = new Payments.BranchAndFinancialInstitutionIdentification4();    //dane banku zleceniodawcy
                PmtInf.DbtrAgt.FinInstnId = new Payments.FinancialInstitutionIdentification7();
                PmtInf.DbtrAgt.FinInstnId.ClrSysMmbId = new Payments.ClearingSystemMemberIdentification2();  //dane banku zleceniodawcy
                PmtInf.DbtrAgt.FinInstnId.ClrSysMmbId.ClrSysId = new Payments.ClearingSystemIdentification2Choice();  //dane banku zleceniodawcy
                PmtInf.DbtrAgt.FinInstnId.ClrSysMmbId.ClrSysId.ItemElementName = Payments.ItemChoiceType2.Cd;  //"identyfikator systemu rozliczeniowego sektora prywatnego
                // Unlike the foreign transfer, the debtor bank's clearing system and member id
                // come from the parameters.
                PmtInf.DbtrAgt.FinInstnId.ClrSysMmbId.ClrSysId.Item = ZleceniodawcaRachunekClrSysId;  //"kod identyfikujący system rozliczeniowy sektora prywatnego; obowiązujące kody są przekazywane w ramach oddzielnego dokumentu "External Codes"
                PmtInf.DbtrAgt.FinInstnId.ClrSysMmbId.MmbId = ZleceniodawcaSWIFT;  //"BIC - Bank Identifier Code"
                #endregion

                #region informacja o przelewie
                {
                    PmtInf.CdtTrfTxInf = new Payments.CreditTransferTransactionInformation10[1];
                    PmtInf.CdtTrfTxInf[0] = new Payments.CreditTransferTransactionInformation10();

                    PmtInf.CdtTrfTxInf[0].PmtId = new Payments.PaymentIdentification1();
                    PmtInf.CdtTrfTxInf[0].PmtId.EndToEndId = EndToEndId;

                    PmtInf.CdtTrfTxInf[0].PmtTpInf = new Payments.PaymentTypeInformation19();
                    PmtInf.CdtTrfTxInf[0].PmtTpInf.SvcLvl = new Payments.ServiceLevel8Choice();
                    PmtInf.CdtTrfTxInf[0].PmtTpInf.SvcLvl.ItemElementName = Payments.ItemChoiceType4.Cd;
                    // The service level is the fixed code "STAN".
                    PmtInf.CdtTrfTxInf[0].PmtTpInf.SvcLvl.Item = "STAN";

                    PmtInf.CdtTrfTxInf[0].Amt = new Payments.AmountType3Choice();
                    Payments.ActiveOrHistoricCurrencyAndAmount activeOrHistoricCurrencyAndAmount = new Payments.ActiveOrHistoricCurrencyAndAmount();
                    // The amount is always sent in PLN.
                    activeOrHistoricCurrencyAndAmount.Ccy = "PLN";
                    activeOrHistoricCurrencyAndAmount.Value = Amount;
                    PmtInf.CdtTrfTxInf[0].Amt.Item = activeOrHistoricCurrencyAndAmount;

                    PmtInf.CdtTrfTxInf[0].CdtrAgt = new Payments.BranchAndFinancialInstitutionIdentification4();    //dane banku kontrahenta
                    PmtInf.CdtTrfTxInf[0].CdtrAgt.FinInstnId = new Payments.FinancialInstitutionIdentification7();
                    PmtInf.CdtTrfTxInf[0].CdtrAgt.FinInstnId.ClrSysMmbId = new Payments.ClearingSystemMemberIdentification2();
                    // The creditor's bank is identified only by a clearing member id taken from
                    // KH_SWIFT.
                    PmtInf.CdtTrfTxInf[0].CdtrAgt.FinInstnId.ClrSysMmbId.MmbId = KH_SWIFT;

                    PmtInf.CdtTrfTxInf[0].Purp = new Payments.Purpose2Choice();
                    PmtInf.CdtTrfTxInf[0].Purp.ItemElementName = Payments.ItemChoiceType8.Prtry;

                    // The split payment flag selects the purpose code: "SPKR" when it is set,
                    // "PLKR" otherwise.
                    if (SplitPayment)
                    {
                        PmtInf.CdtTrfTxInf[0].Purp.Item = "SPKR";
                    }
                    else
                    {
                        PmtInf.CdtTrfTxInf[0].Purp.Item = "PLKR";//Kod typu płatności
                    }

                    TransferType tt = TransferType.Standard;

                    PmtInf.CdtTrfTxInf[0].Cdtr = new Payments.PartyIdentification32();
                    PmtInf.CdtTrfTxInf[0].Cdtr.Nm = KontrahentNazwa;
                    if (tt != TransferType.Hidden)
                    {
                        PmtInf.CdtTrfTxInf[0].Cdtr.PstlAdr = new Payments.PostalAddress6();
                        PmtInf.CdtTrfTxInf[0].Cdtr.PstlAdr.Ctry = KontrahentKraj;
                        PmtInf.CdtTrfTxInf[0].Cdtr.PstlAdr.AdrLine = KontrahentAdres;
                        // When tt is Standard, the creditor's country, address lines and country
                        // of residence are all sent.
                        PmtInf.CdtTrfTxInf[0].Cdtr.CtryOfRes = KontrahentKraj_OfRes;
                    }

                    PmtInf.CdtTrfTxInf[0].CdtrAcct = new Payments.CashAccount16();
                    PmtInf.CdtTrfTxInf[0].CdtrAcct.Id = new Payments.AccountIdentification4Choice();
                    // The creditor account is wrapped in a GenericAccountIdentification1, not sent
                    // as a plain string as in the foreign transfer.
                    PmtInf.CdtTrfTxInf[0].CdtrAcct.Id.Item = new Payments.GenericAccountIdentification1 { Id = KontrahentNrRachunku };

                    if (tt != TransferType.Hidden)
                    {
                        PmtInf.CdtTrfTxInf[0].RmtInf = new Payments.RemittanceInformation5();
                        // For a split payment the remittance is structured: invoice number
                        // NrFaktury, VAT amount in PLN and the NIP as the invoicer's organisation
                        // id. TytulPrzelewu is not sent in this case.
                        if (SplitPayment)
                        {
                            PmtInf.CdtTrfTxInf[0].RmtInf.Strd = new Payments.StructuredRemittanceInformation7[1];
                            PmtInf.CdtTrfTxInf[0].RmtInf.Strd[0] = new Payments.StructuredRemittanceInformation7();
                            PmtInf.CdtTrfTxInf[0].RmtInf.Strd[0].RfrdDocInf = new Payments.ReferredDocumentInformation3[1];
                            PmtInf.CdtTrfTxInf[0].RmtInf.Strd[0].RfrdDocInf[0] = new Payments.ReferredDocumentInformation3();
                            PmtInf.CdtTrfTxInf[0].RmtInf.Strd[0].RfrdDocInf[0].Nb = NrFaktury;
                            PmtInf.CdtTrfTxInf[0].RmtInf.Strd[0].RfrdDocAmt = new Payments.RemittanceAmount1();

                            PmtInf.CdtTrfTxInf[0].RmtInf.Strd[0].RfrdDocAmt.TaxAmt = new Payments.ActiveOrHistoricCurrencyAndAmount();
                            // VAT is parsed with the invariant culture after a comma is turned into
                            // a dot, so "12,50" and "12.50" read the same. A null string gives
                            // 0. Unparsable text throws and ends up in BLEDY.
                            PmtInf.CdtTrfTxInf[0].RmtInf.Strd[0].RfrdDocAmt.TaxAmt.Value = Convert.ToDecimal(VAT?.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                            PmtInf.CdtTrfTxInf[0].RmtInf.Strd[0].RfrdDocAmt.TaxAmt.Ccy = "PLN";

                            PmtInf.CdtTrfTxInf[0].RmtInf.Strd[0].Invcr = new Payments.PartyIdentification32();
                            PmtInf.CdtTrfTxInf[0].RmtInf.Strd[0].Invcr.Id = new Payments.Party6Choice
                            {
                                Item = new Payments.OrganisationIdentification4
                                {
                                    Othr = new Payments.GenericOrganisationIdentification1[]
                                    {
                                   new Payments.GenericOrganisationIdentification1
                                   {
                                        // The NIP is the only other-identification entry of the
                                        // invoicer organisation.
                                        Id=NIP
                                   }
                               }
                                }
                            };
                        }
                        else
                        {
                            // Without split payment, the title goes as one unstructured remittance
                            // line.
                            PmtInf.CdtTrfTxInf[0].RmtInf.Ustrd = new string[1];
                            PmtInf.CdtTrfTxInf[0].RmtInf.Ustrd[0] = TytulPrzelewu;
                        }
                    }
                }
                #endregion

                request.PmtInf[0] = PmtInf;
                
                // Sends the transfer. If the reply has no OrgnlGrpInfAndSts, reading GrpSts below
                // throws, and the general catch records that in BLEDY.
                var x = paymentsClient.CreditTransfer(request);
                response.OrgMessageId = x.OrgnlGrpInfAndSts?.OrgnlMsgNmId;
                response.PrtryRef = x?.TxInfAndSts?[0]?.OrgnlInstrId;
                response.ClientRef = x?.TxInfAndSts?[0]?.OrgnlEndToEndId;

                // Adds an error when the first reason line exists and is not empty. Count() counts
                // the characters of the string. Any null level makes the comparison false. For
                // example, "ABC" gives 3 > 0 and adds the message, while a null line adds nothing.
                if (x.TxInfAndSts != null && x?.TxInfAndSts[0]?.StsRsnInf?[0]?.AddtlStsRsnInf?[0]?.Count() > 0)
                {
                    response.BLEDY.Add("Podczas zapisu przelewu wystąpił błąd : " + x?.TxInfAndSts[0]?.StsRsnInf[0]?.AddtlStsRsnInf[0].ToString());
                }
                // Status comes from the group status, not the transaction status, and is mapped by
                // member name. An unknown name throws, and the message lands in BLEDY.
                response.Status = (TransactionIndividualStatus3Code)Enum.Parse(typeof(TransactionIndividualStatus3Code), x.OrgnlGrpInfAndSts.GrpSts.ToString());
                // A rejected group adds its own entry, so a rejection with a reason line leaves
                // two entries in BLEDY.
                if (response?.Status == TransactionIndividualStatus3Code.RJCT)
                {
                    response.BLEDY.Add("Odrzucony Status RJCT");
                }
                response.Description = x?.TxInfAndSts?[0]?.StsRsnInf?[0]?.AddtlStsRsnInf?[0];
            }
            catch (System.ServiceModel.FaultException ex)
            {
                // Service faults and all other exceptions are treated the same way: the message is
                // added to BLEDY, and any fields already set stay in the response.
                response.BLEDY.Add(ex.Message);
            }
            catch (Exception ex)
            {

                response.BLEDY.Add(ex.Message);
            }


            return response;


        }

        public GetPaymentStatusReportResponse ZUSTransfer(PaymentMethod3Code paymentMethod, DateTime MadeDate,
string InicajtorZlecenia, string InicajtorId,
string ZleceniodawcaNazwa, string ZleceniodawcaKraj, string[] ZleceniodawcaAdres, string ZleceniodawcaRachunekIBAN, string ZleceniodawcaRachunekClrSysId, string ZleceniodawcaSWIFT, string InformacjaDodatkowa,
string EndToEndId, decimal Amount, string ClearingSystemIdentification, string KH_SWIFT,
string KontrahentNazwa, string KontrahentKraj, string[] KontrahentAdres, string KontrahentKraj_OfRes, string KontrahentNrRachunku, string CategoryPurpose, string TaxId, string RegnId, string Tp, string AddtlInf)
        {
            GetPaymentStatusReportResponse response = new GetPaymentStatusReportResponse();
            return response;
        }

        public GetPaymentStatusReportResponse USTransfer(PaymentMethod3Code paymentMethod, DateTime MadeDate,
string InicajtorZlecenia, string InicajtorId,
string ZleceniodawcaNazwa, string ZleceniodawcaKraj, string[] ZleceniodawcaAdres, string ZleceniodawcaRachunekIBAN, string ZleceniodawcaRachunekClrSysId, string ZleceniodawcaSWIFT, string InformacjaDodatkowa,
string EndToEndId, decimal Amount, string ClearingSystemIdentification, string KH_SWIFT,
string KontrahentNazwa, string KontrahentKraj, string[] KontrahentAdres, string KontrahentKraj_OfRes, string KontrahentNrRachunku, string CategoryPurpose, string TaxId, string RegnId, string FrmsCd, string Tp, string AddtlInf)
        {
            GetPaymentStatusReportResponse response = new GetPaymentStatusReportResponse();
            return response;
        }


        private GetPaymentStatusReportResponse ParsePaymentStatusReportResponse(Accounts.Document3 Document)
        {
            GetPaymentStatusReportResponse response = new GetPaymentStatusReportResponse();


            return response;
        }

        /// <summary>
        /// Fetches the MT940 statement of one IBAN for one day and parses it with MT940. It returns
        /// null when the call fails, which is logged, or when the reply has no report.
        /// </summary>
        public GetStatementResponse GetStatement(string RachunekIBAN, DateTime DataWyciagu)
        {
            var request = new Statements.Document();
            request.GetStmt = new Statements.GetStatement();
            request.GetStmt = new NaszBankConnectorMILL.Statements.GetStatement();
            request.GetStmt.MsgId = new NaszBankConnectorMILL.Statements.MessageIdentyfication();
            // The message id is the first 30 characters of a hyphenated GUID, which still include
            // its first four hyphens.
            request.GetStmt.MsgId.Id = System.Guid.NewGuid().ToString().Substring(0, 30);
            request.GetStmt.StmtQryDef = new Statements.StatementQueryDefinition();
            request.GetStmt.StmtQryDef.StmtCrit = new Statements.StatementCriteria();
            request.GetStmt.StmtQryDef.StmtCrit.NewCrit = new Statements.NewCriteria();
            request.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit = new Statements.SearchCriteria();
            request.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.AcctId = new Statements.AccountIdentification();
            request.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.AcctId.EQ = new Statements.AccountIdentification3Choice();
            request.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.AcctId.EQ.ItemElementName = Statements.ItemChoiceType.IBAN;
            request.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.AcctId.EQ.Item = RachunekIBAN;
            request.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.StmtValDt = new Statements.StatementValueSearch();
            request.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.StmtValDt.DtSch = new Statements.DatePeriodDetails();
            // FrDt and ToDt are the same date, so the request covers one statement date.
            request.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.StmtValDt.DtSch.FrDt = DataWyciagu;
            request.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.StmtValDt.DtSch.ToDt = DataWyciagu;
            // The statement is requested in MT940 format, which is why the file is parsed with
            // MT940 below.
            request.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.StmtFrmt = Statements.StatementFormat.MT940;
            Statements.Document1 response = null;
            try
            {
                // A failure of the call is logged with the date and the message and is then
                // swallowed. response stays null, so the method returns null.
                response = statementsClient.GetStatement(request);
            }
            catch (Exception ex)
            {
                log.Log("Błąd w metodzie GetStatement z dnia :" + DataWyciagu.ToShortDateString(), "", "", cnnNB.ConnectionString, "Millenium", "GetStatement", 926);
                log.Log(ex.Message, "", "", cnnNB.ConnectionString, "Millenium", "GetStatement", 927);
            }

            Statements.BankToCustomerDocument x = response?.Rpt;
            GetStatementResponse S = null;
            byte[] plik = null;
            {
                if (x != null)
                {
                    // Only the file of the first report detail is used.
                    plik = x.RptDtls[0].RptFile;
                    // The file bytes are converted from code page 852 to UTF-8 before being
                    // decoded as text. Decoding them directly as UTF-8 would corrupt the
                    // characters that code page encodes differently.
                    plik = System.Text.Encoding.Convert(System.Text.Encoding.GetEncoding(852), Encoding.UTF8, plik);
                    string strPlik = System.Text.Encoding.UTF8.GetString(plik, 0, plik.Length);

                    MT940 mt940 = new MT940();
                    if (_sSciezka != "")
                    {
                        // The raw text is appended to a file under the Service subfolder. Its name
                        // ends with the current time's default string form, with dashes and colons
                        // removed.
                        System.IO.File.AppendAllText(_sSciezka + "\\Service\\MT940_MILLENIUM" + System.DateTime.Now.ToString().Replace("-", string.Empty).Replace(":", string.Empty) + ".txt", strPlik);
                    }
                    // Parsing is done by MT940_To_Object, which also receives the connection.
                    S = mt940.MT940_To_Object(strPlik, cnnNB);

                }
            }

            return S;
        }

        /// <summary>
        /// Calls GetStatement once for each day from DataOd to DataDo, both included, and keeps
        /// only the days that returned a statement. Each kept statement is logged with its number
        /// and position count.
        /// </summary>
        public List<GetStatementResponse> GetStatementByPeriod(string RachunekIBAN, DateTime DataOd, DateTime DataDo)
        {
            List<GetStatementResponse> response = new List<GetStatementResponse>();

            foreach (DateTime day in EachDay(DataOd, DataDo))
            {
                var resp = GetStatement(RachunekIBAN, day);
                // Days that have no statement, or whose call failed, are skipped without any entry
                // in the list.
                if (resp != null)
                {
                    log.Log("Jest wyciąg " + resp.NumerWyciagu + " z dnia :" + day.ToShortDateString() + "zawierający " + resp.ReportPositions.Count.ToString() + " pozycji", "", "", cnnNB.ConnectionString, "Millenium", "GetStatementByPeriod", 972);
                    response.Add(resp);
                }
            }
            return response;
        }

        /// <summary>
        /// Yields each calendar date from from to thru, both included, as midnight values. For
        /// example, the 1st at 15:00 to the 3rd at 09:00 yields the 1st, the 2nd and the 3rd. When
        /// from falls after thru, it yields nothing.
        /// </summary>
        public IEnumerable<DateTime> EachDay(DateTime from, DateTime thru)
        {
            // Both ends are compared by date only, so the time of day never removes the last day.
            for (var day = from.Date; day.Date <= thru.Date; day = day.AddDays(1))
                yield return day;
        }
        public void Rozlacz()
        {
        }
    }
#pragma warning restore CS0648
}
