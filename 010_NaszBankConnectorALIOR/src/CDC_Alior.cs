/*
 * Connects the program's CDCInterface to a bank's SOAP web service that authenticates clients by
 * certificate, translating between LanteDex data structures and the service's generated message
 * types. The constructor builds one HTTPS client. The query and transfer methods each assemble a
 * deeply nested request object, send it through that shared client and copy the needed fields from
 * the reply into a LanteDex result. Domestic and foreign transfers send a one-transaction
 * credit-transfer document, then pass the reply to ParsePaymentStatusReportResponse, which makes a
 * second call to look up the payment status. Statements are fetched one day per call, and
 * GetStatementByPeriod walks the days produced by EachDay. Most methods turn SOAP faults into
 * plain exceptions carrying the reason from ParseFaultException, while ForeignTransfer collects
 * error messages in its returned result instead.
 */
using LanteDex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ServiceModel;
using System.Xml;
using NaszBankConnectorALIOR.CALREBEXBankConnector;
using LanteDex.DataStructures;
using System.IO;
using System.Globalization;
using System.Security.Cryptography.X509Certificates;

namespace NaszBankConnectorALIOR
{
    using NaszBankConnectorALIOR.CALREBEXBankConnector;
    using NaszBankConnectors;
    using System.ServiceModel.Description;

    /// <summary>
    /// Implements CDCInterface for one bank endpoint. An instance holds no state beyond the client
    /// created in the constructor, so calls on one instance are independent of each other and all
    /// share the same channel configuration and client certificate.
    /// </summary>
    public class CDC_Alior : CDCInterface
    {
        /// <summary>
        /// Each connector has its own client, with the endpoint and certificate it was built with.
        /// </summary>
        public servicesClient CALREBEX_Client;

        public CDC_Alior(string endpointAddress, string certPassword, string certFile, string sSciezka, string sBank)
        {
            // The binding uses transport security (HTTPS) with a client certificate as the
            // credential, so the server identifies this connector by the certificate loaded below
            // rather than by a user name or password. No proxy credentials are sent.
            BasicHttpBinding httpsBinding = new BasicHttpBinding();
            httpsBinding.Name = "cdc.001.01SOAP";
            httpsBinding.Security = new BasicHttpSecurity();
            httpsBinding.Security.Mode = BasicHttpSecurityMode.Transport;
            httpsBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
            httpsBinding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.None;
            // Buffer and message size limits are raised to 256 MiB so that large replies, such as
            // reports or statements with many entries, fit. A reply larger than this still fails
            // with a quota error.
            httpsBinding.MaxBufferPoolSize = 256 * 1024 * 1024; // 268435456;
            httpsBinding.MaxBufferSize = 256 * 1024 * 1024; // 268435456;
            httpsBinding.MaxReceivedMessageSize = 256 * 1024 * 1024; // 268435456;
            // Reader quotas cap XML nesting at 64 levels and any single array in the message at
            // 500000 elements. A reply beyond either limit fails during deserialization.
            httpsBinding.ReaderQuotas.MaxDepth = 64;
            httpsBinding.ReaderQuotas.MaxArrayLength = 500000;
            httpsBinding.ReaderQuotas.MaxBytesPerRead = 256 * 1024 * 1024; // 268435456;

            // The certificate file is read in full and opened with the given password. A missing
            // file or a wrong password throws here, so the constructor fails and no client is
            // created.
            byte[] certData = File.ReadAllBytes(certFile);
            X509Certificate2 clientCert = new X509Certificate2(certData, certPassword);

            EndpointAddress endpointToUse = new EndpointAddress(endpointAddress);
            // The client is bound to the one endpoint address passed in. Talking to a different
            // endpoint means constructing a new connector.
            CALREBEX_Client = new servicesClient(httpsBinding, endpointToUse);

            CALREBEX_Client.ClientCredentials.ClientCertificate.Certificate = clientCert;

            // These static ServicePointManager settings apply to the whole process, not only to
            // this client. Every connector constructed sets them again.
            System.Net.ServicePointManager.Expect100Continue = true;
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

            // The extra endpoint behavior is attached only when sSciezka differs from the empty
            // string, and a null value also passes this test. Both sSciezka and sBank are handed
            // to MyBehavior.
            if (sSciezka != "")
            {
                CALREBEX_Client.Endpoint.EndpointBehaviors.Add(new MyBehavior(sSciezka, sBank));
            }
        }

        /// <summary>
        /// Asks the service for the available and booked balances of one account and returns them
        /// with the account's currency and identifier. The kind of account number is given by
        /// ItemChoiceType, whose member name must also exist in the service's ItemChoiceType41
        /// enum.
        /// </summary>
        public LanteDex.DataStructures.GetAccountBalanceResponse GetAccountBalance(LanteDex.DataStructures.ItemChoiceType ItemChoiceType, string AccountNo)
        {
            GetAccountBalanceResponse Resp;
            GetAccountBalanceRequest req = new GetAccountBalanceRequest();

            req.Document = new Document9();
            req.Document.GetAcct = new GetAccountV04();

            req.Document.GetAcct.MsgId = new MessageIdentification();
            req.Document.GetAcct.MsgId.Id = "Zapytaniessss";

            req.Document.GetAcct.AcctQryDef = new AccountQueryDefinition4();
            req.Document.GetAcct.AcctQryDef.AcctCrit = new AccountCriteriaDefinition4Choice();
            AccountCriteria4 Crit = new AccountCriteria4();

            req.Document.GetAcct.AcctQryDef.AcctCrit.Item = Crit;

            Crit.SchCrit = new CashAccountSearchCriteria4[2];
            Crit.SchCrit[0] = new CashAccountSearchCriteria4();
            Crit.SchCrit[0].AcctId = new AccountIdentificationSearchCriteriaChoice[1];
            Crit.SchCrit[0].AcctId[0] = new AccountIdentificationSearchCriteriaChoice();
            // The search criterion is an equality match on the account identifier.
            Crit.SchCrit[0].AcctId[0].ItemElementName = ItemChoiceType42.EQ;

            AccountIdentification1Choice I = new AccountIdentification1Choice();
            Crit.SchCrit[0].AcctId[0].Item = I;
            // Enum.Parse converts by member name, not by numeric value, so a LanteDex member named
            // X becomes the service member named X. A name with no counterpart throws
            // ArgumentException before any request is sent.
            I.ItemElementName = (ItemChoiceType41)Enum.Parse(typeof(ItemChoiceType41), ItemChoiceType.ToString());
            I.Item = AccountNo;
            
            Crit.SchCrit[0].Bal = new BalanceDetails4[1];
            Crit.SchCrit[0].Bal[0] = new BalanceDetails4();
            // The counterparty type and the two balance types set below define which balances are
            // requested. The parsing loop further down expects exactly these two types.
            Crit.SchCrit[0].Bal[0].CtrPtyTp = BalanceCounterparty1Code.MULT;


            Crit.SchCrit[0].Bal[0].BalTp = new BalanceType3Choice[2];
            Crit.SchCrit[0].Bal[0].BalTp[0] = new BalanceType3Choice();
            Crit.SchCrit[0].Bal[0].BalTp[1] = new BalanceType3Choice();

            // Two balance types are requested: AVLB in slot 0 and BOOK in slot 1. Only the second
            // assignment to each variable reaches the request.
            BalanceType10Code B0 = BalanceType10Code.OPNG;
            B0 = BalanceType10Code.AVLB;
            Crit.SchCrit[0].Bal[0].BalTp[0].Item = B0;
            BalanceType10Code B1 = BalanceType10Code.OPNG;
            B1 = BalanceType10Code.BOOK;
            Crit.SchCrit[0].Bal[0].BalTp[1].Item = B1;

            // Only SOAP faults are caught here, and only their Message text is kept. Communication
            // and timeout errors propagate with their original type.
            try
            {
                Resp = CALREBEX_Client.GetAccountBalance(req);
            }
            catch (FaultException ex)
            {
                throw new Exception(ex.Message);
            }

            LanteDex.DataStructures.GetAccountBalanceResponse ret = new LanteDex.DataStructures.GetAccountBalanceResponse();

            // The reply is read without null checks. It must contain an Accounts4 item with at
            // least one account report whose item is CashAccountDetails4. Otherwise an
            // InvalidCastException, NullReferenceException or IndexOutOfRangeException escapes.
            // Only the first account report is used.
            Accounts4 x = (Accounts4)Resp.Document.RtrAcct.Item;
            CashAccountDetails4 BB = (CashAccountDetails4)x.AcctRpt[0].Item;
            // A balance of type AVLB goes to Avlb, and every other type goes to Book. A reply with
            // AVLB 100.00 and BOOK 120.00 gives Avlb 100.00 and Book 120.00. If a type appears
            // twice, the later entry wins.
            foreach (var b in BB.MulBal)
            {
                if ((BalanceType10Code)b.Tp.Item == BalanceType10Code.AVLB)
                {
                    ret.Avlb = b.Amt;
                }
                else
                {
                    ret.Book = b.Amt;
                }
            }

            ret.Currency = BB.Ccy;
            // The account number returned is the one echoed in the reply, cast to string. A
            // non-string identifier item throws InvalidCastException.
            ret.AccountNo = (string)x.AcctRpt[0].AcctId.Item;


            return ret;
        }




        /// <summary>
        /// Asks the service to cancel the instruction identified by PrtryRef. It reports whether
        /// the bank's receipt carries status code 0000, together with the bank's description.
        /// </summary>
        public LanteDex.DataStructures.CancelTransactionResponse CancelTransaction(long PrtryRef)
        {
            CancelTransactionRequest req = new CancelTransactionRequest();
            req.Document = new Document11();
            req.Document.CclTx = new CancelTransaction();
            req.Document.CclTx.MsgId = new MessageIdentification3();
            // A fresh GUID string (36 characters with hyphens) identifies the cancel message, so
            // each call sends a new identifier.
            req.Document.CclTx.MsgId.Id = System.Guid.NewGuid().ToString();
            req.Document.CclTx.InstrRef = new PaymentIdentification();
            req.Document.CclTx.InstrRef.PrtryRef = PrtryRef;
            try
            {
                CancelTransactionResponse x = CALREBEX_Client.CancelTransaction(req);

                LanteDex.DataStructures.CancelTransactionResponse Resp = new LanteDex.DataStructures.CancelTransactionResponse();
                // Success means the status code equals "0000" exactly. Any other code, including
                // null, yields success false with the bank's description as Message. Exceptions
                // other than SOAP faults raised while reading the receipt are not caught here.
                Resp.success = x.Document.Rct.RctDtls.ReqHdlg.StsCd == "0000";
                Resp.Message = x.Document.Rct.RctDtls.ReqHdlg.Desc;

                return Resp;
            }
            catch (FaultException ex)
            {
                throw new Exception(ParseFaultException(ex));
            }
        }

        /// <summary>
        /// Fetches operations for an IBAN between startDate and endDate. It flattens every entry of
        /// every report into one position list and adds the opening balance of the first report.
        /// </summary>
        public LanteDex.DataStructures.GetAccountReportResponse GetAccountReport(string RachunekIBAN, DateTime startDate, DateTime endDate)
        {
            GetOperationsHistoryRequest Req = new GetOperationsHistoryRequest();

            Req.Document = new Document1();
            Req.Document.GetAcctRpt = new GetAccountReport();
            Req.Document.GetAcctRpt.MsgId = new MessageIdentyfication1();
            // The message id is the first 20 characters of a hyphenated GUID: three hyphens and 17
            // hex digits.
            Req.Document.GetAcctRpt.MsgId.Id = System.Guid.NewGuid().ToString().Substring(0, 20);

            Req.Document.GetAcctRpt.AcctRptQryDef = new AccountReportQueryDefinition();
            Req.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit = new AccountReportCriteria();
            Req.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit = new NewCriteria();
            Req.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit = new SearchCriteria();
            Req.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.AcctId = new AccountIdentification();
            Req.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.AcctId.EQ = new AccountIdentification3Choice();
            // The account criterion is an equality match on the IBAN.
            Req.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.AcctId.EQ.ItemElementName = ItemChoiceType9.IBAN;
            Req.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.AcctId.EQ.Item = RachunekIBAN;


            AccountReportValueSearch TransDate = new AccountReportValueSearch();
            TransDate.DtSch = new DatePeriodDetails1();
            TransDate.DtSch.FrDt = startDate;
            TransDate.DtSch.ToDt = endDate;
            // The date range the request actually carries is the one set on AcctRptValDt. Both
            // dates are passed as given, including any time component.
            Req.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.AcctRptValDt = new AccountReportValueSearch();
            Req.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.AcctRptValDt.DtSch = new DatePeriodDetails1();
            Req.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.AcctRptValDt.DtSch.FrDt = startDate;
            Req.Document.GetAcctRpt.AcctRptQryDef.AcctRptCrit.NewCrit.SchCrit.AcctRptValDt.DtSch.ToDt = endDate;

            try
            {
                GetOperationsHistoryResponse Resp = CALREBEX_Client.GetOperationsHistory(Req);

                LanteDex.DataStructures.GetAccountReportResponse Report = new LanteDex.DataStructures.GetAccountReportResponse();
                // The reply item must be a Document2. Any other item type throws
                // InvalidCastException here, and the FaultException handler below does not catch
                // it.
                Document2 x2 = (Document2)Resp.Item;
                BankToCustomerAccountReportV01 report = x2.BkToCstmrAcctRptV01;

                // The start balance values come from the first balance of the first report. A
                // reply without reports or balances throws before any entry is read.
                Report.StartBalanceDate = report.Rpt[0].Bal[0].Dt.Item;
                Report.StartBalanceAmount = report.Rpt[0].Bal[0].Amt.Value;
                Report.StartBalanceCurrency = report.Rpt[0].Bal[0].Amt.Ccy;

                foreach (var rep in report.Rpt)
                {
                    // Reports without entries are skipped. An empty period therefore yields a
                    // result that has the start balance but no added positions.
                    if (rep.Ntry == null)
                        continue;
                    foreach (var NtryReprt in rep.Ntry)
                    {
                        LanteDex.DataStructures.getAccountReportResponsePos pos = new LanteDex.DataStructures.getAccountReportResponsePos();
                        pos.Currency = NtryReprt.Amt.Ccy;
                        pos.Amount = NtryReprt.Amt.Value;
                        // Status is the entry status enum's member name as text. OperationDate
                        // comes from the value date and BookingDate from the booking date.
                        pos.Status = NtryReprt.Sts.ToString();
                        pos.BookingDate = NtryReprt.BookgDt.Item;
                        pos.OperationDate = NtryReprt.ValDt.Item;
                        pos.BankOperationCode = NtryReprt.BkTxCd.Domn.Cd;

                        // Only the first transaction detail of each entry is read. The ?. after
                        // TxDtls[0] handles a null element, but a null or empty TxDtls array
                        // throws. Missing references leave BankReferenceNumber and TaxId null,
                        // while ClientReferenceNumber falls back to an empty string.
                        pos.BankReferenceNumber = NtryReprt.TxDtls[0]?.Refs?.InstrId;
                        pos.ClientReferenceNumber = NtryReprt.TxDtls[0]?.Refs?.EndToEndId ?? "";
                        pos.TaxId = NtryReprt.TxDtls[0]?.Refs?.TxId;
                        pos.TransferTitle = NtryReprt.TxDtls[0]?.RmtInf?.Ustrd;
                        // The direction is inferred from which related party is present. A
                        // creditor means money went out: Type is "Out" and the counterparty comes
                        // from the creditor fields. Otherwise the entry is treated as incoming and
                        // the debtor fields are read. When RltdPties is null, the direction and
                        // counterparty fields are left unset.
                        if (NtryReprt.TxDtls[0].RltdPties != null)
                        {
                            if (NtryReprt.TxDtls[0].RltdPties?.Cdtr != null)
                            {
                                pos.Type = "Out";
                                pos.ContractorName = NtryReprt.TxDtls[0].RltdPties.Cdtr.Nm;
                                pos.ContractorNameFinal = NtryReprt.TxDtls[0].RltdPties.UltmtCdtr != null ? NtryReprt.TxDtls[0].RltdPties.UltmtCdtr.Nm : "";

                                if (NtryReprt.TxDtls[0].RltdPties.CdtrAcct != null)
                                {
                                    // The account is the string form of the identifier item, or an
                                    // empty string when the Id or its item is missing.
                                    pos.ContractorAccount = NtryReprt.TxDtls[0].RltdPties?.CdtrAcct.Id?.Item?.ToString() ?? "";
                                }
                                if (NtryReprt.TxDtls[0].RltdPties.Cdtr.PstlAdr != null)
                                {
                                    // The whole address-line array is copied, with the country
                                    // code alongside it.
                                    pos.ContractorAddress = NtryReprt.TxDtls[0].RltdPties.Cdtr.PstlAdr.AdrLine;
                                    pos.ContractorCountry = NtryReprt.TxDtls[0].RltdPties.Cdtr.PstlAdr.Ctry;
                                }
                            }
                            else
                            {
                                pos.Type = "In";
                                // In this branch Dbtr is dereferenced without a check. Related
                                // parties with neither a creditor nor a debtor throw
                                // NullReferenceException.
                                pos.ContractorName = NtryReprt.TxDtls[0].RltdPties.Dbtr.Nm;
                                pos.ContractorNameFinal = NtryReprt.TxDtls[0].RltdPties.UltmtDbtr != null ? NtryReprt.TxDtls[0].RltdPties.UltmtDbtr.Nm : "";
                                if (NtryReprt.TxDtls[0].RltdPties.DbtrAcct != null)
                                {
                                    pos.ContractorAccount = NtryReprt.TxDtls[0].RltdPties?.DbtrAcct.Id?.Item?.ToString() ?? "";
                                }
                                if (NtryReprt.TxDtls[0].RltdPties.Dbtr.PstlAdr != null)
                                {
                                    pos.ContractorAddress = NtryReprt.TxDtls[0].RltdPties.Dbtr.PstlAdr.AdrLine;
                                    pos.ContractorCountry = NtryReprt.TxDtls[0].RltdPties.Dbtr.PstlAdr.Ctry;
                                }
                            }

                        }
                        Report.ReportPositions.Add(pos);
                    }
                }

                return Report;
            }
            catch (FaultException ex)
            {
                throw new Exception(ParseFaultException(ex));
            }
        }

        /// <summary>
        /// Queries the status of a previously sent message by its original message id. The service
        /// call sits outside the try block, so SOAP faults and communication errors reach the
        /// caller unchanged.
        /// </summary>
        public LanteDex.DataStructures.GetPaymentStatusReportResponse GetPaymentStatusReport(string OrgMessageId)
        {
            GetPaymentStatusReport Payments = new GetPaymentStatusReport();

            Payments.GrpHdr = new GrpHeader();
            Payments.GrpHdr.MsgId = new MessageId();
            // Removing the hyphens from a GUID leaves 32 hex digits as the new message id.
            Payments.GrpHdr.MsgId.Id = System.Guid.NewGuid().ToString().Replace("-", "");
            Payments.OrgnlGrpInfAndSts = new OriginalGrpInfoAndStatus1();
            Payments.OrgnlGrpInfAndSts.OrgnlMsgId = OrgMessageId;

            Document7 Doc7 = new Document7();
            Doc7.GetPayStsRpt = Payments;

            GetPaymentStatusReportRequest req = new GetPaymentStatusReportRequest();
            req.Item = Doc7;

            GetPaymentStatusReportResponse resp3 = CALREBEX_Client.GetPaymentStatusReport(req);

            LanteDex.DataStructures.GetPaymentStatusReportResponse ReturnPaymentStatus = new LanteDex.DataStructures.GetPaymentStatusReportResponse();
            try
            {
                // The status is decided from the shape of the reply. It is RJCT when the echoed
                // credit-transfer document has an empty message id, and ACSC when casting or
                // reading that document throws. In any other case the result's default Status is
                // left in place.
                Document DDD = (Document)resp3.Item;
                if (DDD.CstmrCdtTrfInitn.GrpHdr.MsgId == "")
                {
                    ReturnPaymentStatus.Status = LanteDex.DataStructures.TransactionIndividualStatus3Code.RJCT;
                }
            }
            catch
            {
                ReturnPaymentStatus.Status = LanteDex.DataStructures.TransactionIndividualStatus3Code.ACSC;
            }
            return ReturnPaymentStatus;
        }

        /// <summary>
        /// Builds and sends a single foreign credit transfer, then confirms it through a status
        /// query. Validation errors, SOAP faults and other exceptions are caught, their messages
        /// are appended to BLEDY, and the result object is returned as filled so far.
        /// </summary>
        public LanteDex.DataStructures.GetPaymentStatusReportResponse ForeignTransfer(
        LanteDex.DataStructures.PaymentMethod3Code paymentMethod,
        DateTime MadeDate,
        string InicajtorZlecenia,
        string InicajtorId,

        string ZleceniodawcaNazwa,
        string ZleceniodawcaKraj,
        string[] ZleceniodawcaAdres, // OK: 1-2 linie

        string Rachunek_FIRMA, // nadawcza
        string Swift_FIRMA, // nadawczy

        string InformacjaDodatkowa, // 140 znaków

        string EndToEndId, // 35

        decimal Amount,

        string KontrahentNazwa,
        string KontrahentKraj,
        string[] KontrahentAdres, // 2 linie
        string KontrahentKraj_OfRes, // 2
        string KontrahentNrRachunku, // 28

        string TytulPrzelewu, // 140 znaków
        LanteDex.DataStructures.Priority2Code1 Priority,
        LanteDex.DataStructures.ChargeBearerType1Code2 RozliczenieOplat,

        string BankKontrahentNazwa,
        string BankKontrahentKraj,
        string[] BankKontrahentAdres,

        string KodTypuPlatnosci,
        string Waluta, ////PLN, GBP, USD, CHF, EUR, GBP, DKK, BGN, CZK, HUF, CZK, NOK, SEK

        string OsobaDoKontaktu, // lub email
        string OsobaDoKontaktuEmail, // lub email
        string InformacjeDlaBankuZleceniodawcy,
        string KH_SWIFT

)
        {
            ForeignTransferRequest req = new ForeignTransferRequest();

            LanteDex.DataStructures.GetPaymentStatusReportResponse ReturnPaymentStatus = new LanteDex.DataStructures.GetPaymentStatusReportResponse();


            try
            {
                // Both address arrays must have one or two lines. The exception thrown here is
                // caught by the handler at the end of the method and reported through BLEDY, so
                // nothing is sent.
                if (ZleceniodawcaAdres == null || ZleceniodawcaAdres.Count() < 1 || ZleceniodawcaAdres.Count() > 2)
                {
                    throw new Exception("Adres Zleceniodawcy może zawierać od 1 do 2 elementów");
                }
                if (KontrahentAdres == null || KontrahentAdres.Count() < 1 || KontrahentAdres.Count() > 2)
                {
                    throw new Exception("Adres Kontrahenta może zawierać od 1 do 2 elementów");
                }
                Document Doc = new Document();

                Doc.CstmrCdtTrfInitn = new CustomerCreditTransferInitiationV03();

                Doc.CstmrCdtTrfInitn.GrpHdr = new GroupHeader32();
                // The group header declares one transaction, which matches the single payment
                // instruction and single transaction built below. The message id is cut to the
                // first 20 GUID characters.
                Doc.CstmrCdtTrfInitn.GrpHdr.MsgId = System.Guid.NewGuid().ToString().Substring(0, 20);
                Doc.CstmrCdtTrfInitn.GrpHdr.CreDtTm = DateTime.Now;
                Doc.CstmrCdtTrfInitn.GrpHdr.NbOfTxs = "1";
                Doc.CstmrCdtTrfInitn.GrpHdr.InitgPty = new PartyIdentification32();
                Doc.CstmrCdtTrfInitn.GrpHdr.InitgPty.Nm = ZleceniodawcaNazwa;
                PersonIdentification5 p1 = new PersonIdentification5();
                p1.Othr = new GenericPersonIdentification1[1];
                p1.Othr[0] = new GenericPersonIdentification1();
                Party6Choice p6 = new Party6Choice();
                Doc.CstmrCdtTrfInitn.GrpHdr.InitgPty.Id = new Party6Choice();
                PersonIdentification5 p2 = new PersonIdentification5();
                p2.Othr = new GenericPersonIdentification1[1];
                p2.Othr[0] = new GenericPersonIdentification1();
                // The initiator is identified by InicajtorId, set as the single "other"
                // identification of a person.
                p2.Othr[0].Id = InicajtorId;

                Doc.CstmrCdtTrfInitn.GrpHdr.InitgPty.Id.Item = p2;


                Doc.CstmrCdtTrfInitn.PmtInf = new PaymentInstructionInformation3[1];

                PaymentInstructionInformation3 pmtInstr = new PaymentInstructionInformation3();
                // PmtInfId is the current local time formatted with the thread's current culture,
                // so its text depends on the machine's regional settings.
                pmtInstr.PmtInfId = DateTime.Now.ToString();
                // The LanteDex payment method is mapped to the service enum by member name. An
                // unmatched name throws ArgumentException, which ends up in BLEDY.
                pmtInstr.PmtMtd = (PaymentMethod3Code)Enum.Parse(typeof(PaymentMethod3Code), paymentMethod.ToString());
                pmtInstr.ReqdExctnDt = MadeDate;
                pmtInstr.Dbtr = new PartyIdentification32();
                pmtInstr.Dbtr.Nm = ZleceniodawcaNazwa;
                pmtInstr.Dbtr.PstlAdr = new PostalAddress6();
                pmtInstr.Dbtr.PstlAdr.Ctry = ZleceniodawcaKraj;
                pmtInstr.Dbtr.PstlAdr.AdrLine = ZleceniodawcaAdres;

                pmtInstr.DbtrAcct = new CashAccount16();
                pmtInstr.DbtrAcct.Id = new AccountIdentification4Choice();
                GenericAccountIdentification1 a1 = new GenericAccountIdentification1();
                a1.Id = Rachunek_FIRMA;
                pmtInstr.DbtrAcct.Id.Item = a1;

                pmtInstr.DbtrAgt = new BranchAndFinancialInstitutionIdentification4();
                pmtInstr.DbtrAgt.FinInstnId = new FinancialInstitutionIdentification7();
                pmtInstr.DbtrAgt.FinInstnId.ClrSysMmbId = new ClearingSystemMemberIdentification2();
                pmtInstr.DbtrAgt.FinInstnId.ClrSysMmbId.ClrSysId = new ClearingSystemIdentification2Choice();
                pmtInstr.DbtrAgt.FinInstnId.ClrSysMmbId.ClrSysId.ItemElementName = ItemChoiceType2.Cd;
                pmtInstr.DbtrAgt.FinInstnId.ClrSysMmbId.ClrSysId.Item = "PLKNR";
                pmtInstr.DbtrAgt.FinInstnId.ClrSysMmbId.MmbId = "ALBPPLPW";

                pmtInstr.CdtTrfTxInf = new CreditTransferTransactionInformation10[1];
                pmtInstr.CdtTrfTxInf[0] = new CreditTransferTransactionInformation10();

                pmtInstr.CdtTrfTxInf[0].InstrForDbtrAgt = InformacjaDodatkowa;


                pmtInstr.CdtTrfTxInf[0].PmtId = new PaymentIdentification1();
                pmtInstr.CdtTrfTxInf[0].PmtId.EndToEndId = EndToEndId;


                pmtInstr.CdtTrfTxInf[0].Amt = new AmountType3Choice();
                ActiveOrHistoricCurrencyAndAmount a2 = new ActiveOrHistoricCurrencyAndAmount();
                // The amount is sent with the currency code from Waluta; no conversion or rounding
                // happens here.
                a2.Ccy = Waluta;
                a2.Value = Amount;
                pmtInstr.CdtTrfTxInf[0].Amt.Item = a2;


                pmtInstr.CdtTrfTxInf[0].CdtrAgt = new BranchAndFinancialInstitutionIdentification4();
                pmtInstr.CdtTrfTxInf[0].CdtrAgt.FinInstnId = new FinancialInstitutionIdentification7();
                pmtInstr.CdtTrfTxInf[0].CdtrAgt.FinInstnId.ClrSysMmbId = new ClearingSystemMemberIdentification2();

                // The creditor agent first gets KH_SWIFT as a clearing member id. The later block
                // replaces the whole FinInstnId, so the request finally carries KH_SWIFT as a BIC
                // only.
                pmtInstr.CdtTrfTxInf[0].CdtrAgt.FinInstnId.ClrSysMmbId.MmbId = KH_SWIFT; 


                pmtInstr.CdtTrfTxInf[0].Cdtr = new PartyIdentification32();
                pmtInstr.CdtTrfTxInf[0].Cdtr.Nm = KontrahentNazwa;
                pmtInstr.CdtTrfTxInf[0].Cdtr.PstlAdr = new PostalAddress6();
                pmtInstr.CdtTrfTxInf[0].Cdtr.PstlAdr.Ctry = KontrahentKraj;
                // The caller's address array is passed on after the one-to-two-line check. The
                // residence country is set separately from the postal country.
                pmtInstr.CdtTrfTxInf[0].Cdtr.PstlAdr.AdrLine = KontrahentAdres;
                pmtInstr.CdtTrfTxInf[0].Cdtr.CtryOfRes = KontrahentKraj_OfRes;

                pmtInstr.CdtTrfTxInf[0].RmtInf = new RemittanceInformation5();
                // The transfer title becomes a single unstructured remittance line, and its length
                // is not checked here.
                pmtInstr.CdtTrfTxInf[0].RmtInf.Ustrd = new string[] { TytulPrzelewu };
                pmtInstr.CdtTrfTxInf[0].CdtrAcct = new CashAccount16();
                pmtInstr.CdtTrfTxInf[0].CdtrAcct.Id = new AccountIdentification4Choice();
                pmtInstr.CdtTrfTxInf[0].CdtrAcct.Id.Item = new GenericAccountIdentification1() { Id = KontrahentNrRachunku };

                Doc.CstmrCdtTrfInitn.PmtInf[0] = pmtInstr;

                req.Item = Doc;

                // These assignments replace the debtor account and debtor agent built above. The
                // request finally carries the account as a bare string, and the agent as Swift_FIRMA
                // in BIC with no clearing-system member. Both objects are changed in place after
                // req.Item = Doc, which still affects the request because it holds the same Doc.
                pmtInstr.DbtrAcct = new CashAccount16();
                pmtInstr.DbtrAcct.Id = new AccountIdentification4Choice();
                pmtInstr.DbtrAcct.Id.Item = Rachunek_FIRMA;

                pmtInstr.DbtrAgt.FinInstnId = new FinancialInstitutionIdentification7();
                pmtInstr.DbtrAgt.FinInstnId.BIC = Swift_FIRMA;

                // Charges are taken from the same company account as the payment.
                pmtInstr.ChrgsAcct = new CashAccount16();
                pmtInstr.ChrgsAcct.Id = new AccountIdentification4Choice();
                pmtInstr.ChrgsAcct.Id.Item = Rachunek_FIRMA;

                pmtInstr.CdtTrfTxInf[0].CdtrAgt.FinInstnId = new FinancialInstitutionIdentification7();
                pmtInstr.CdtTrfTxInf[0].CdtrAgt.FinInstnId.BIC = KH_SWIFT;

                pmtInstr.CdtTrfTxInf[0].PmtTpInf = new PaymentTypeInformation19();
                // InstrPrtySpecified and ChrgBrSpecified must be true for the XML serializer to
                // emit these value-type fields. Without them, the priority and charge bearer are
                // left out of the message.
                pmtInstr.CdtTrfTxInf[0].PmtTpInf.InstrPrtySpecified = true;
                pmtInstr.CdtTrfTxInf[0].PmtTpInf.InstrPrty = Priority;
                // The charge bearer is mapped from RozliczenieOplat by member name.
                pmtInstr.CdtTrfTxInf[0].ChrgBr = (ChargeBearerType1Code)Enum.Parse(typeof(ChargeBearerType1Code), RozliczenieOplat.ToString());
                pmtInstr.CdtTrfTxInf[0].ChrgBrSpecified = true;
                pmtInstr.CdtTrfTxInf[0].PmtTpInf.SvcLvl = new ServiceLevel8Choice();
                pmtInstr.CdtTrfTxInf[0].PmtTpInf.SvcLvl.ItemElementName = ItemChoiceType4.Cd;
                // The service level code is the payment method enum's member name, so it depends
                // on the LanteDex member names.
                pmtInstr.CdtTrfTxInf[0].PmtTpInf.SvcLvl.Item = paymentMethod.ToString();
                pmtInstr.CdtTrfTxInf[0].InstrForDbtrAgt = InformacjaDodatkowa;


                // After a successful send, ParsePaymentStatusReportResponse makes a second call.
                // If that call throws, including the exception it raises for a fault, the general
                // handler below catches it.
                ForeignTransferResponse Resp = CALREBEX_Client.ForeignTransfer(req);

                ReturnPaymentStatus = ParsePaymentStatusReportResponse((Document)Resp.Item);
            }

            catch (FaultException ex)
            {
                // FaultException is caught before Exception because it derives from it. Its reason
                // text goes into BLEDY, and any other exception contributes its Message.
                ReturnPaymentStatus.BLEDY.Add(ParseFaultException(ex).ToString());
            }
            catch (Exception ex)
            {
                ReturnPaymentStatus.BLEDY.Add(ex.Message);

            }

            return ReturnPaymentStatus;
        }

        /// <summary>
        /// Sends one domestic transfer, optionally as a split payment, and confirms it through a
        /// status query. Address validation errors from PrepareBasicDomesticTrasfer and SOAP faults
        /// reach the caller as plain exceptions, unlike ForeignTransfer, which collects them.
        /// </summary>
        public LanteDex.DataStructures.GetPaymentStatusReportResponse DomesticTransfer(
    LanteDex.DataStructures.PaymentMethod3Code MetodaPlatnosci,
    DateTime Data_Przelewu,
    string ID_Zlecenia,
    string InicajtorId,
    string FIRMA_Nazwa,
    string FIRMA_Kraj,
    string[] FIRMA_Adres, // 2 linie
    string FIRMA_RachunekIBAN, // 32
    string FIRMA_Swift, // 35
    string FIRMA_KOD_2_8_ZKONTA, // KOD BANKU
    string InformacjaDodatkowa,
    string Referencja, // 35

    decimal Kwota,

    string KH_Swift,
    string KH_KOD_2_8_ZKONTA, // KOD BANKU
    string KH_Nazwa,
    string KH_Kraj,
    string[] KH_Adres,
    string KH_Kraj_OfRes,
    string KH_NrRachunku, // 30 // 32
    string Szczegoly,
    string Waluta

    // obsługa splitpayment:
    , bool SplitPayment,

    string VAT,
    string NIP,
    string NrFaktury,
    bool Podpis
)
        {

            // The request is built with TransferType.DomesticTransfer, so the
            // JednostkaPozabudzetowa branches in PrepareBasicDomesticTrasfer are not taken from
            // here. The final flag passed is false.
            DomesticTransferRequest req = PrepareBasicDomesticTrasfer(
                    LanteDex.DataStructures.TransferType.DomesticTransfer,
                    MetodaPlatnosci ,
                     Data_Przelewu ,
                     ID_Zlecenia  ,
                     InicajtorId ,
                     FIRMA_Nazwa  ,
                     FIRMA_Kraj ,
                     FIRMA_Adres ,
                     FIRMA_RachunekIBAN ,
                     FIRMA_Swift ,
                     FIRMA_KOD_2_8_ZKONTA , 
                     InformacjaDodatkowa , 
                     Referencja ,
                     Kwota ,    
                     KH_Swift ,
                     KH_KOD_2_8_ZKONTA ,
                     KH_Nazwa ,
                     KH_Kraj ,
                     KH_Adres ,
                     KH_Kraj_OfRes ,
                     KH_NrRachunku ,
                     Szczegoly ,
                     Waluta,
                     SplitPayment,
                     VAT,
                     NIP,
                     NrFaktury,
                     false
                    );

            try
            {
                DomesticTransferResponse Resp = CALREBEX_Client.DomesticTransfer(req);

                // The reply item is cast to Document before parsing. A different item type throws
                // InvalidCastException, which is not converted the way SOAP faults are.
                return ParsePaymentStatusReportResponse((Document)Resp.Item);
            }
            catch (FaultException ex)
            {
                throw new Exception(ParseFaultException(ex));
            }
        }

        /// <summary>
        /// Builds the credit-transfer request for a domestic transfer without sending it. Both
        /// parties' banks are identified by clearing-system member ids under a fixed
        /// clearing-system code. The branching below depends on SplitPayment and on whether Type is
        /// JednostkaPozabudzetowa.
        /// </summary>
        private DomesticTransferRequest PrepareBasicDomesticTrasfer(
         LanteDex.DataStructures.TransferType Type,
         LanteDex.DataStructures.PaymentMethod3Code paymentMethod,
         DateTime MadeDate,
         string InicajtorZlecenia,
         string InicajtorId,

         string ZleceniodawcaNazwa,
         string ZleceniodawcaKraj,
         string[] ZleceniodawcaAdres, // 1-2 linie

         string KontoFirma, // 34
         string ZleceniodawcaSWIFT, // 8
         string FIRMA_KOD_2_8_ZKONTA,
         string InformacjaDodatkowa, // 140 znaków

         string EndToEndId, // 35
         decimal Amount,

         string KH_SWIFT,
         string KH_KOD_2_8_ZKONTA,
         string KontrahentNazwa,
         string KontrahentKraj, // 2
         string[] KontrahentAdres, // 2 linie
         string KontrahentKraj_OfRes, // 2

         string KontoKH, // 34
         string TytulPrzelewu,
         string Waluta, // PLN
         bool SplitPayment,
         string VAT,
         string NIP,
         string NrFaktury,
         bool PodpisXades
        )
        {
            // The address arrays are checked first and throw before any request object exists, so
            // invalid input never produces a partial request.
            if (ZleceniodawcaAdres == null || ZleceniodawcaAdres.Count() < 1 || ZleceniodawcaAdres.Count() > 2)
            {
                throw new Exception("Adres Zleceniodawcy może zawierać od 1 do 2 elementów");
            }
            if (KontrahentAdres == null || KontrahentAdres.Count() < 1 || KontrahentAdres.Count() > 2)
            {
                throw new Exception("Adres Kontrahenta może zawierać od 1 do 2 elementów");
            }


            DomesticTransferRequest req = new DomesticTransferRequest();

            Document Doc = new Document();

            Doc.CstmrCdtTrfInitn = new CustomerCreditTransferInitiationV03();

            Doc.CstmrCdtTrfInitn.GrpHdr = new GroupHeader32();
            // This is the same header as in ForeignTransfer: a 20-character GUID prefix as message
            // id, the local creation time, and a transaction count of 1 matching the single
            // instruction below.
            Doc.CstmrCdtTrfInitn.GrpHdr.MsgId = System.Guid.NewGuid().ToString().Substring(0, 20);
            Doc.CstmrCdtTrfInitn.GrpHdr.CreDtTm = DateTime.Now;
            Doc.CstmrCdtTrfInitn.GrpHdr.NbOfTxs = "1";
            Doc.CstmrCdtTrfInitn.GrpHdr.InitgPty = new PartyIdentification32();
            Doc.CstmrCdtTrfInitn.GrpHdr.InitgPty.Nm = ZleceniodawcaNazwa;
            PersonIdentification5 p1 = new PersonIdentification5();
            p1.Othr = new GenericPersonIdentification1[1];
            p1.Othr[0] = new GenericPersonIdentification1();
            Party6Choice p6 = new Party6Choice();
            Doc.CstmrCdtTrfInitn.GrpHdr.InitgPty.Id = new Party6Choice();
            PersonIdentification5 p2 = new PersonIdentification5();
            p2.Othr = new GenericPersonIdentification1[1];
            p2.Othr[0] = new GenericPersonIdentification1();
            p2.Othr[0].Id = InicajtorId;

            Doc.CstmrCdtTrfInitn.GrpHdr.InitgPty.Id.Item = p2;


            Doc.CstmrCdtTrfInitn.PmtInf = new PaymentInstructionInformation3[1];
            PaymentInstructionInformation3 pmtInstr = new PaymentInstructionInformation3();

            pmtInstr.PmtInfId = DateTime.Now.ToString();
            pmtInstr.PmtMtd = (PaymentMethod3Code)Enum.Parse(typeof(PaymentMethod3Code), paymentMethod.ToString());
            pmtInstr.ReqdExctnDt = MadeDate;
            pmtInstr.Dbtr = new PartyIdentification32();
            pmtInstr.Dbtr.Nm = ZleceniodawcaNazwa;
            pmtInstr.Dbtr.PstlAdr = new PostalAddress6();
            pmtInstr.Dbtr.PstlAdr.Ctry = ZleceniodawcaKraj;
            pmtInstr.Dbtr.PstlAdr.AdrLine = ZleceniodawcaAdres;
            pmtInstr.DbtrAcct = new CashAccount16();
            pmtInstr.DbtrAcct.Id = new AccountIdentification4Choice();
            GenericAccountIdentification1 a1 = new GenericAccountIdentification1();
            a1.Id = KontoFirma;
            pmtInstr.DbtrAcct.Id.Item = a1;
            pmtInstr.DbtrAgt = new BranchAndFinancialInstitutionIdentification4();
            pmtInstr.DbtrAgt.FinInstnId = new FinancialInstitutionIdentification7();
            pmtInstr.DbtrAgt.FinInstnId.ClrSysMmbId = new ClearingSystemMemberIdentification2();
            pmtInstr.DbtrAgt.FinInstnId.ClrSysMmbId.ClrSysId = new ClearingSystemIdentification2Choice();
            pmtInstr.DbtrAgt.FinInstnId.ClrSysMmbId.ClrSysId.ItemElementName = ItemChoiceType2.Cd;
            pmtInstr.DbtrAgt.FinInstnId.ClrSysMmbId.ClrSysId.Item = "PLKNR";
            // The debtor's bank is identified by FIRMA_KOD_2_8_ZKONTA as clearing member id.
            // Unlike in ForeignTransfer, no BIC replaces it later.
            pmtInstr.DbtrAgt.FinInstnId.ClrSysMmbId.MmbId = FIRMA_KOD_2_8_ZKONTA;

            pmtInstr.CdtTrfTxInf = new CreditTransferTransactionInformation10[1];
            pmtInstr.CdtTrfTxInf[0] = new CreditTransferTransactionInformation10();

            pmtInstr.CdtTrfTxInf[0].InstrForDbtrAgt = InformacjaDodatkowa;


            pmtInstr.CdtTrfTxInf[0].PmtId = new PaymentIdentification1();
            pmtInstr.CdtTrfTxInf[0].PmtId.EndToEndId = EndToEndId;


            pmtInstr.CdtTrfTxInf[0].Amt = new AmountType3Choice();
            ActiveOrHistoricCurrencyAndAmount a2 = new ActiveOrHistoricCurrencyAndAmount();
            a2.Ccy = Waluta;
            a2.Value = Amount;
            pmtInstr.CdtTrfTxInf[0].Amt.Item = a2;

            pmtInstr.CdtTrfTxInf[0].CdtrAgt = new BranchAndFinancialInstitutionIdentification4();
            pmtInstr.CdtTrfTxInf[0].CdtrAgt.FinInstnId = new FinancialInstitutionIdentification7();
            pmtInstr.CdtTrfTxInf[0].CdtrAgt.FinInstnId.ClrSysMmbId = new ClearingSystemMemberIdentification2();
            pmtInstr.CdtTrfTxInf[0].CdtrAgt.FinInstnId.ClrSysMmbId.ClrSysId = new ClearingSystemIdentification2Choice();
            pmtInstr.CdtTrfTxInf[0].CdtrAgt.FinInstnId.ClrSysMmbId.ClrSysId.ItemElementName = ItemChoiceType2.Cd;
            pmtInstr.CdtTrfTxInf[0].CdtrAgt.FinInstnId.ClrSysMmbId.ClrSysId.Item = "PLKNR";
            pmtInstr.CdtTrfTxInf[0].CdtrAgt.FinInstnId.ClrSysMmbId.MmbId = KH_KOD_2_8_ZKONTA;


            // Purp is created with the proprietary element name in both cases, but its value is
            // filled only for ordinary transfers. For a split payment, the category purpose SPLI
            // is set instead.
            pmtInstr.CdtTrfTxInf[0].Purp = new Purpose2Choice();
            pmtInstr.CdtTrfTxInf[0].Purp.ItemElementName = ItemChoiceType8.Prtry;

            if (SplitPayment)
            {
                pmtInstr.CdtTrfTxInf[0].PmtTpInf = new PaymentTypeInformation19();
                pmtInstr.CdtTrfTxInf[0].PmtTpInf.CtgyPurp = new CategoryPurpose1Choice();
                pmtInstr.CdtTrfTxInf[0].PmtTpInf.CtgyPurp.ItemElementName = ItemChoiceType6.Cd;
                pmtInstr.CdtTrfTxInf[0].PmtTpInf.CtgyPurp.Item = "SPLI";
            }
            else
            {
                pmtInstr.CdtTrfTxInf[0].Purp.Item = "PLKNR";
            }

            // A split payment carries a structured part, holding the invoice number and tax
            // amount. It also carries one unstructured line that encodes VAT, tax id, invoice and
            // title as tagged segments.
            if (SplitPayment)
            {
                pmtInstr.CdtTrfTxInf[0].RmtInf = new RemittanceInformation5();
                pmtInstr.CdtTrfTxInf[0].RmtInf.Strd = new StructuredRemittanceInformation7[1];
                pmtInstr.CdtTrfTxInf[0].RmtInf.Strd[0] = new StructuredRemittanceInformation7();
                pmtInstr.CdtTrfTxInf[0].RmtInf.Strd[0].RfrdDocInf = new ReferredDocumentInformation3[1];
                pmtInstr.CdtTrfTxInf[0].RmtInf.Strd[0].RfrdDocInf[0] = new ReferredDocumentInformation3(); //Faktura
                pmtInstr.CdtTrfTxInf[0].RmtInf.Strd[0].RfrdDocInf[0].Nb = NrFaktury;
                pmtInstr.CdtTrfTxInf[0].RmtInf.Strd[0].RfrdDocAmt = new RemittanceAmount1();
                pmtInstr.CdtTrfTxInf[0].RmtInf.Strd[0].RfrdDocAmt.TaxAmt = new ActiveOrHistoricCurrencyAndAmount();
                // VAT is normalized to a dot and parsed with the invariant culture, so "23,50" and
                // "23.50" both give 23.50. "1.234,50" becomes "1.234.50" and throws
                // FormatException. A null VAT yields 0 here but throws at the text step below, so
                // split payments need a VAT value.
                pmtInstr.CdtTrfTxInf[0].RmtInf.Strd[0].RfrdDocAmt.TaxAmt.Value = Convert.ToDecimal(VAT?.Replace(",", "."), CultureInfo.InvariantCulture);
                // The tax currency is always PLN, whatever Waluta holds.
                pmtInstr.CdtTrfTxInf[0].RmtInf.Strd[0].RfrdDocAmt.TaxAmt.Ccy = "PLN";
                pmtInstr.CdtTrfTxInf[0].RmtInf.Strd[0].Invcr = new PartyIdentification32();

                // Take VAT "23.50", NIP "1234567890", invoice "FV/17" and title "Faktura". The
                // line becomes /VAT/23,50/IDC/1234567890/INV/FV/17/TXT/Faktura. The leading quote
                // added first is removed again, and any "|" characters are stripped from the whole
                // line after it is assembled.
                string Sep = "\"";
                string Items = "";
                Items += Sep;
                // The decimal point becomes a comma only in this text field. TaxAmt above is
                // parsed from the same VAT string with Convert.ToDecimal, reading either separator
                // as the decimal point.
                Items += "/VAT/" + VAT.Replace(".", ",");
                Items += "/IDC/" + NIP;

                // The invoice number is cut to 33 characters only for the text line, while the
                // structured Nb above already holds the full value. The title is cut to 33
                // characters the same way, and a null title or invoice becomes empty through
                // MySubstring.
                NrFaktury = MySubstring(NrFaktury, 0, 33);
                Items += "/INV/" + NrFaktury;
                Items += "/TXT/" + MySubstring(TytulPrzelewu, 0, 33);
                Items = Items.Remove(0, 1);//usuwamy pierwszy
                Items = Items.Replace("|", "");

                pmtInstr.CdtTrfTxInf[0].RmtInf.Ustrd = new string[] { Items };
            }
            else
            {
                // An ordinary non-split transfer sends the title as its only unstructured line.
                // For JednostkaPozabudzetowa, no remittance information is attached at all.
                if (Type != LanteDex.DataStructures.TransferType.JednostkaPozabudzetowa)
                {
                    pmtInstr.CdtTrfTxInf[0].RmtInf = new RemittanceInformation5();
                    pmtInstr.CdtTrfTxInf[0].RmtInf.Ustrd = new string[] { TytulPrzelewu };
                }
            }

            pmtInstr.CdtTrfTxInf[0].Cdtr = new PartyIdentification32();
            pmtInstr.CdtTrfTxInf[0].Cdtr.Nm = KontrahentNazwa;
            // For JednostkaPozabudzetowa, the creditor's postal address and residence country are
            // omitted and only the name is sent.
            if (Type != LanteDex.DataStructures.TransferType.JednostkaPozabudzetowa)
            {
                pmtInstr.CdtTrfTxInf[0].Cdtr.PstlAdr = new PostalAddress6();
                pmtInstr.CdtTrfTxInf[0].Cdtr.PstlAdr.Ctry = KontrahentKraj;
                pmtInstr.CdtTrfTxInf[0].Cdtr.PstlAdr.AdrLine = KontrahentAdres;
                pmtInstr.CdtTrfTxInf[0].Cdtr.CtryOfRes = KontrahentKraj_OfRes;
            }
            pmtInstr.CdtTrfTxInf[0].CdtrAcct = new CashAccount16();
            pmtInstr.CdtTrfTxInf[0].CdtrAcct.Id = new AccountIdentification4Choice();
            // The creditor account is wrapped in a generic account identification rather than
            // typed as an IBAN, so the account text passes through unchanged.
            pmtInstr.CdtTrfTxInf[0].CdtrAcct.Id.Item = new GenericAccountIdentification1() { Id = KontoKH };

            Doc.CstmrCdtTrfInitn.PmtInf[0] = pmtInstr;

            req.Item = Doc;

            return req;
        }


        /// <summary>
        /// Returns up to iLength characters starting at iStart, without throwing. "ABCDEF",0,3
        /// gives "ABC". "AB",0,3 gives "AB", because the text is shorter than start plus length.
        /// "AB",5,3 gives "". Null text, a negative start or a negative length raise inside the try
        /// and also give "".
        /// </summary>
        public static string MySubstring(string sTekst, int iStart, int iLength)
        {
            try
            {
                if (sTekst.Length > iStart)
                    if (sTekst.Length > iStart + iLength)
                    {
                        return sTekst.Substring(iStart, iLength);
                    }
                    else
                        return sTekst.Substring(iStart);
                else
                    return "";
            }
            catch
            {
                return "";
            }
        }


        public LanteDex.DataStructures.GetPaymentStatusReportResponse ZUSTransfer(
        LanteDex.DataStructures.PaymentMethod3Code paymentMethod,
        DateTime MadeDate,
        string InicajtorZlecenia,
        string InicajtorId,
        string ZleceniodawcaNazwa,
        string ZleceniodawcaKraj,
        string[] ZleceniodawcaAdres, // 1-2 linie

        string ZleceniodawcaRachunekIBAN, // 34
        string ZleceniodawcaRachunekClrSysId,
        string ZleceniodawcaSWIFT, // 8
        string InformacjaDodatkowa, // 140 znaków
        string EndToEndId, // 35

        decimal Amount,

        string ClearingSystemIdentification, // Typ klienta: płatnik składek (P), płatnik zaległości (Z), płatnik egzekucji (E)
        string KH_SWIFT,
        string KontrahentNazwa,
        string KontrahentKraj,
        string[] KontrahentAdres, // 2 linie
        string KontrahentKraj_OfRes, // 4
        string KontrahentNrRachunku, // 34
        string CategoryPurpose,

        string TaxId,
        string RegnId,

        string Tp,
        string AddtlInf

        )
        {
            return null;
        }

        public LanteDex.DataStructures.GetPaymentStatusReportResponse USTransfer(
        LanteDex.DataStructures.PaymentMethod3Code paymentMethod,
        DateTime MadeDate,
        string InicajtorZlecenia,
        string InicajtorId,
        string ZleceniodawcaNazwa,
        string ZleceniodawcaKraj,
        string[] ZleceniodawcaAdres, // 1-2 linie


        string ZleceniodawcaRachunekIBAN, // 34
        string ZleceniodawcaRachunekClrSysId,
        string ZleceniodawcaSWIFT, // 8
        string InformacjaDodatkowa, // 140 znaków
        string EndToEndId, // 35

        decimal Amount,

        string ClearingSystemIdentification, // Typ klienta: płatnik składek (P), płatnik zaległości (Z), płatnik egzekucji (E)
        string KH_SWIFT,
        string KontrahentNazwa,
        string KontrahentKraj,
        string[] KontrahentAdres, // 2 linie
        string KontrahentKraj_OfRes, // 4
        string KontrahentNrRachunku, // 34
        string CategoryPurpose, // 4

        string TaxId, // 20
        string RegnId, // 20
        string FrmsCd, // 6
        string Tp,
        string AddtlInf // 34
        )
        {
            return null;
        }

        /// <summary>
        /// Takes the document returned by a transfer call, reads its message id and asks the
        /// service for the status report of that id. The result carries the message id echoed in
        /// the status reply, plus an error entry when the reply reports fewer than one transaction.
        /// </summary>
        private LanteDex.DataStructures.GetPaymentStatusReportResponse ParsePaymentStatusReportResponse(Document Document)
        {
            // sprawdzamy czy wszystkie ok 

            LanteDex.DataStructures.GetPaymentStatusReportResponse ReturnPaymentStatus = new LanteDex.DataStructures.GetPaymentStatusReportResponse();

            string MessageId = Document.CstmrCdtTrfInitn.GrpHdr.MsgId.ToString();

            // Unlike GetPaymentStatusReport, this follow-up query sets only the original message
            // id and no group header of its own.
            GetPaymentStatusReportRequest req2 = new GetPaymentStatusReportRequest();
            req2.Item = new Document7();
            req2.Item.GetPayStsRpt = new GetPaymentStatusReport();
            req2.Item.GetPayStsRpt.OrgnlGrpInfAndSts = new OriginalGrpInfoAndStatus1();
            req2.Item.GetPayStsRpt.OrgnlGrpInfAndSts.OrgnlMsgId = MessageId;
            try
            {

                GetPaymentStatusReportResponse resp3 = CALREBEX_Client.GetPaymentStatusReport(req2);

                Document D3 = (Document)resp3.Item;
                // NbOfTxs is a string. A null value converts to 0 and is reported as an empty
                // batch, while non-numeric text throws FormatException, which is not caught here.
                int ile_trans = Convert.ToInt32(D3.CstmrCdtTrfInitn.GrpHdr.NbOfTxs);

                ReturnPaymentStatus.OrgMessageId = D3.CstmrCdtTrfInitn.GrpHdr.MsgId.ToString();

                if (ile_trans < 1)
                    ReturnPaymentStatus.BLEDY.Add("Nie znaleziono przelewów w paczce.");
            }
            catch (FaultException ex)
            {
                // On a SOAP fault the error is added to the local result, but the method then
                // throws an Exception with the fault reason. Callers therefore see only the
                // exception.
                ReturnPaymentStatus.BLEDY.Add(ex.Message + ex?.InnerException?.Message);
                throw new Exception(ParseFaultException(ex));
            }

            return ReturnPaymentStatus;
        }

        /// <summary>
        /// Reduces a SOAP fault to the text of its Reason, dropping the fault code and any detail
        /// element. StringBuilder.Append receives the FaultReason object, so callers get its
        /// ToString text.
        /// </summary>
        private string ParseFaultException(FaultException ex)
        {
            System.ServiceModel.Channels.MessageFault messageFault = ex.CreateMessageFault();
            StringBuilder sb = new StringBuilder();
            sb.Append(messageFault.Reason);
            return sb.ToString();
        }


        /// <summary>
        /// Fetches the statement for one IBAN and one day and maps each entry into a position. It
        /// returns null when the bank reports that there are no operations, either as an error
        /// document or as a SOAP fault whose detail says so.
        /// </summary>
        public LanteDex.DataStructures.GetStatementResponse GetStatement(string RachunekIBAN, DateTime DataWyciagu)
        {
            GetStatementRequest Req = new GetStatementRequest();

            Req.Document = new Document3();
            Req.Document.GetStmt = new GetStatement();
            Req.Document.GetStmt.MsgId = new MessageIdentyfication2();
            Req.Document.GetStmt.MsgId.Id = Guid.NewGuid().ToString().Substring(0, 20);

            Req.Document.GetStmt.StmtQryDef = new StatementQueryDefinition();
            Req.Document.GetStmt.StmtQryDef.StmtCrit = new StatementCriteria();
            Req.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit = new NewCriteria1();
            Req.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit = new SearchCriteria1();
            Req.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.AcctId = new AccountIdentification1();
            Req.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.AcctId.EQ = new AccountIdentification3Choice2();
            Req.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.AcctId.EQ.ItemElementName = ItemChoiceType19.IBAN;
            Req.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.AcctId.EQ.Item = RachunekIBAN;
            

            Req.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.StmtValDt = new StatementValueSearch();
            Req.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.StmtValDt.DtSch = new DatePeriodDetails2();
            // Both ends of the date range hold the same value, so one call covers a single
            // statement date. GetStatementByPeriod relies on this to query day by day.
            Req.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.StmtValDt.DtSch.FrDt = DataWyciagu;
            Req.Document.GetStmt.StmtQryDef.StmtCrit.NewCrit.SchCrit.StmtValDt.DtSch.ToDt = DataWyciagu;
            try
            {
                GetStatementResponse Resp = CALREBEX_Client.GetStatement(Req);

                // Error replies are recognized by their runtime type name containing "Error". Only
                // an error whose description contains "No operations" returns null. Any other
                // error falls through to the Document4 cast below and throws InvalidCastException.
                if (Resp.Item.GetType().Name.Contains("Error"))
                {
                    if (((DocumentError)Resp.Item).OprlErr.Desc.Contains("No operations"))
                        return null;
                }


                Document4 Doc = (Document4)Resp.Item;

                // Only the first statement in the reply is mapped, and every position gets that
                // statement's Id as its statement number.
                var stmt = Doc.BkToCstmrStmtV01.Stmt[0];

                var Statement = new LanteDex.DataStructures.GetStatementResponse();
                foreach (var _pos in stmt.Ntry)
                {
                    LanteDex.DataStructures.GetStatementResponsePos pos = new LanteDex.DataStructures.GetStatementResponsePos();
                    pos.DataOperacji = _pos.ValDt.Item;
                    pos.DataKsiegowania = _pos.BookgDt.Item;
                    // Both the booking date and the creation date-time come from BookgDt, while
                    // ValDt supplies the operation date.
                    pos.DataICzasUtworzenia = _pos.BookgDt.Item;

                    // When both a creditor and a debtor are present, the debtor block runs second
                    // and its values overwrite the creditor's. The counterparty text is the name
                    // followed directly by the first address line, with no separator.
                    if (_pos.TxDtls[0]?.RltdPties?.Cdtr != null)
                    {
                        pos.Kontrahent = _pos.TxDtls[0].RltdPties.Cdtr.Nm + _pos.TxDtls[0].RltdPties?.Cdtr?.PstlAdr?.AdrLine?[0];
                        pos.Kraj = _pos.TxDtls[0].RltdPties?.Cdtr?.PstlAdr?.Ctry;
                        try
                        {
                            // The account id is read as GenericAccountIdentification11 when the
                            // item has that type. Any other type makes the cast throw, and the
                            // catch falls back to the item's ToString text.
                            pos.KontoKontrahenta = ((GenericAccountIdentification11)_pos.TxDtls[0].RltdPties?.CdtrAcct?.Id?.Item)?.Id;
                        }
                        catch
                        {
                            pos.KontoKontrahenta = _pos.TxDtls[0].RltdPties?.CdtrAcct?.Id?.Item.ToString();
                        }
                    }
                    if (_pos.TxDtls[0]?.RltdPties?.Dbtr != null)
                    {
                        pos.Kontrahent = _pos.TxDtls[0].RltdPties.Dbtr.Nm + _pos.TxDtls[0].RltdPties?.Dbtr?.PstlAdr?.AdrLine?[0];
                        pos.Kraj = _pos.TxDtls[0].RltdPties?.Dbtr?.PstlAdr?.Ctry;
                        try
                        {
                            pos.KontoKontrahenta = ((GenericAccountIdentification11)_pos.TxDtls[0].RltdPties?.DbtrAcct?.Id?.Item)?.Id;
                        }
                        catch
                        {
                            pos.KontoKontrahenta = _pos.TxDtls[0].RltdPties?.DbtrAcct?.Id?.Item.ToString();
                        }
                    }
                    // The reference, title and position id come from the first transaction detail.
                    // A missing InstrId becomes an empty string, while a missing TxId leaves
                    // IdPozycji null.
                    pos.ReferenceNumber = _pos?.TxDtls[0].Refs?.InstrId ?? "";
                    // This reads the first unstructured remittance line, or null when the entry
                    // has no RmtInf.
                    pos.Szczegol = _pos.TxDtls[0].RmtInf?.Ustrd?[0];
                    pos.Kwota = _pos.Amt.Value;

                    pos.IdPozycji = _pos.TxDtls[0].Refs?.TxId;
                    // Typ holds the credit/debit indicator's enum member name as text.
                    pos.Typ = _pos.CdtDbtInd.ToString(); // TransactionIndicator

                    pos.Waluta = _pos.Amt.Ccy;
                    pos.NumerWyciagu = stmt.Id;
                    // The statement number is written on the result once per entry, always with
                    // the same value. For a statement with an empty entry list it stays unset.
                    Statement.NumerWyciagu = stmt.Id;
                    Statement.ReportPositions.Add(pos);
                }

                return Statement;
            }
            catch (FaultException ex)
            {
                System.ServiceModel.Channels.MessageFault messageFault = ex.CreateMessageFault();

                // The fault detail is read as a raw XML element and searched for "No operations",
                // so a day with no activity returns null instead of throwing. Other faults become
                // an Exception with the reason text.
                System.Xml.XmlElement d = messageFault.GetDetail<System.Xml.XmlElement>();
                if (d.InnerText.Contains("No operations"))
                    return null;

                throw new Exception(ParseFaultException(ex));
            }
        }

        

        /// <summary>
        /// Yields every calendar date from from to thru inclusive, at midnight, ignoring time
        /// parts. For example, 10:00 on one day to 08:00 two days later yields three dates. If from
        /// is after thru, nothing is yielded. The sequence is lazy, so dates are produced as the
        /// caller iterates.
        /// </summary>
        public IEnumerable<DateTime> EachDay(DateTime from, DateTime thru)
        {
            for (var day = from.Date; day.Date <= thru.Date; day = day.AddDays(1))
                yield return day;
        }



        /// <summary>
        /// This explicit interface implementation is reachable only through a CDCInterface
        /// reference. It calls GetStatement once per day in order and skips days that return null.
        /// An exception on any day stops the loop, and the statements gathered so far are
        /// discarded.
        /// </summary>
        List<LanteDex.DataStructures.GetStatementResponse> CDCInterface.GetStatementByPeriod(string RachunekIBAN, DateTime DataOd, DateTime DataDo)
        {


            List<LanteDex.DataStructures.GetStatementResponse> ret = new List<LanteDex.DataStructures.GetStatementResponse>();
            foreach (DateTime Day in EachDay(DataOd, DataDo))
            {
                LanteDex.DataStructures.GetStatementResponse tmp = GetStatement(RachunekIBAN, Day);

                if (tmp != null)
                {
                    ret.Add(tmp);
                }
            }
            return ret;
        }


        public void Rozlacz()
        {

        }
    }
}
