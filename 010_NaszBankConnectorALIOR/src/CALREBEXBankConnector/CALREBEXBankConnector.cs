// Client of the Alior cdc.ws.001.01 service ("services" port), used by CDC_Alior. The tree holds no WSDL or XSD,
// so this is written from its caller in the form svcutil gives for XmlSerializer: unwrapped message contracts,
// element names are the member names, ISO 20022 documents sit in their message namespaces. Only the members
// the code uses are here. The namespaces of the CDC query, receipt and error documents are assumed.
namespace NaszBankConnectorALIOR.CALREBEXBankConnector {
    using System;
    using System.ServiceModel;
    using System.Xml.Serialization;

    internal static class XmlNs {
        public const string Wsdl = "urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01";
        public const string Cdc = "urn:ca:std:cdc:tech:xsd:cdc.001.01";
        public const string Camt003 = "urn:swift:xsd:camt.003.001.04";
        public const string Camt004 = "urn:swift:xsd:camt.004.001.04";
        public const string Camt025 = "urn:iso:std:iso:20022:tech:xsd:camt.025.001.01";
        public const string Camt052 = "urn:iso:std:iso:20022:tech:xsd:camt.052.001.01";
        public const string Camt053 = "urn:iso:std:iso:20022:tech:xsd:camt.053.001.01";
        public const string Pain001 = "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03";
    }

    [ServiceContract(Name="services", Namespace=XmlNs.Wsdl, ConfigurationName="CALREBEXBankConnector.services")]
    public interface services {
        [OperationContract(Action=XmlNs.Wsdl + "/GetAccountBalance", ReplyAction="*"), XmlSerializerFormat(SupportFaults=true)]
        GetAccountBalanceResponse GetAccountBalance(GetAccountBalanceRequest request);
        [OperationContract(Action=XmlNs.Wsdl + "/CancelTransaction", ReplyAction="*"), XmlSerializerFormat(SupportFaults=true)]
        CancelTransactionResponse CancelTransaction(CancelTransactionRequest request);
        [OperationContract(Action=XmlNs.Wsdl + "/GetOperationsHistory", ReplyAction="*"), XmlSerializerFormat(SupportFaults=true)]
        GetOperationsHistoryResponse GetOperationsHistory(GetOperationsHistoryRequest request);
        [OperationContract(Action=XmlNs.Wsdl + "/GetStatement", ReplyAction="*"), XmlSerializerFormat(SupportFaults=true)]
        GetStatementResponse GetStatement(GetStatementRequest request);
        [OperationContract(Action=XmlNs.Wsdl + "/GetPaymentStatusReport", ReplyAction="*"), XmlSerializerFormat(SupportFaults=true)]
        GetPaymentStatusReportResponse GetPaymentStatusReport(GetPaymentStatusReportRequest request);
        [OperationContract(Action=XmlNs.Wsdl + "/DomesticTransfer", ReplyAction="*"), XmlSerializerFormat(SupportFaults=true)]
        DomesticTransferResponse DomesticTransfer(DomesticTransferRequest request);
        [OperationContract(Action=XmlNs.Wsdl + "/ForeignTransfer", ReplyAction="*"), XmlSerializerFormat(SupportFaults=true)]
        ForeignTransferResponse ForeignTransfer(ForeignTransferRequest request);
    }

    public partial class servicesClient : ClientBase<services>, services {
        public servicesClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }
        public GetAccountBalanceResponse GetAccountBalance(GetAccountBalanceRequest request) { return base.Channel.GetAccountBalance(request); }
        public CancelTransactionResponse CancelTransaction(CancelTransactionRequest request) { return base.Channel.CancelTransaction(request); }
        public GetOperationsHistoryResponse GetOperationsHistory(GetOperationsHistoryRequest request) { return base.Channel.GetOperationsHistory(request); }
        public GetStatementResponse GetStatement(GetStatementRequest request) { return base.Channel.GetStatement(request); }
        public GetPaymentStatusReportResponse GetPaymentStatusReport(GetPaymentStatusReportRequest request) { return base.Channel.GetPaymentStatusReport(request); }
        public DomesticTransferResponse DomesticTransfer(DomesticTransferRequest request) { return base.Channel.DomesticTransfer(request); }
        public ForeignTransferResponse ForeignTransfer(ForeignTransferRequest request) { return base.Channel.ForeignTransfer(request); }
    }

    // Message contracts: each body is one ISO or CDC Document. The XmlElement beside MessageBodyMember repeats
    // the body namespace, which Mono's WCF reads only from there.
    [MessageContract(IsWrapped=false)] public partial class GetAccountBalanceRequest { [MessageBodyMember(Namespace=XmlNs.Camt003, Order=0), XmlElement(Namespace=XmlNs.Camt003)] public Document9 Document; }
    [MessageContract(IsWrapped=false)] public partial class GetAccountBalanceResponse { [MessageBodyMember(Namespace=XmlNs.Camt004, Order=0), XmlElement(Namespace=XmlNs.Camt004)] public Document10 Document; }
    [MessageContract(IsWrapped=false)] public partial class CancelTransactionRequest { [MessageBodyMember(Namespace=XmlNs.Cdc, Order=0), XmlElement(Namespace=XmlNs.Cdc)] public Document11 Document; }
    [MessageContract(IsWrapped=false)] public partial class CancelTransactionResponse { [MessageBodyMember(Namespace=XmlNs.Camt025, Order=0), XmlElement(Namespace=XmlNs.Camt025)] public Document12 Document; }
    [MessageContract(IsWrapped=false)] public partial class GetOperationsHistoryRequest { [MessageBodyMember(Namespace=XmlNs.Cdc, Order=0), XmlElement(Namespace=XmlNs.Cdc)] public Document1 Document; }
    [MessageContract(IsWrapped=false)] public partial class GetOperationsHistoryResponse { [MessageBodyMember(Name="Document", Namespace=XmlNs.Camt052, Order=0), XmlElement("Document", typeof(Document2), Namespace=XmlNs.Camt052)] public object Item; }
    [MessageContract(IsWrapped=false)] public partial class GetStatementRequest { [MessageBodyMember(Namespace=XmlNs.Cdc, Order=0), XmlElement(Namespace=XmlNs.Cdc)] public Document3 Document; }
    [MessageContract(IsWrapped=false)] public partial class GetStatementResponse { [MessageBodyMember(Name="Document", Namespace=XmlNs.Camt053, Order=0), XmlElement("Document", typeof(Document4), Namespace=XmlNs.Camt053), XmlElement("DocumentError", typeof(DocumentError), Namespace=XmlNs.Cdc)] public object Item; }
    [MessageContract(IsWrapped=false)] public partial class GetPaymentStatusReportRequest { [MessageBodyMember(Name="Document", Namespace=XmlNs.Cdc, Order=0), XmlElement("Document", Namespace=XmlNs.Cdc)] public Document7 Item; }
    [MessageContract(IsWrapped=false)] public partial class GetPaymentStatusReportResponse { [MessageBodyMember(Name="Document", Namespace=XmlNs.Pain001, Order=0), XmlElement("Document", typeof(Document), Namespace=XmlNs.Pain001)] public object Item; }
    [MessageContract(IsWrapped=false)] public partial class DomesticTransferRequest { [MessageBodyMember(Name="Document", Namespace=XmlNs.Pain001, Order=0), XmlElement("Document", Namespace=XmlNs.Pain001)] public Document Item; }
    [MessageContract(IsWrapped=false)] public partial class DomesticTransferResponse { [MessageBodyMember(Name="Document", Namespace=XmlNs.Pain001, Order=0), XmlElement("Document", typeof(Document), Namespace=XmlNs.Pain001)] public object Item; }
    [MessageContract(IsWrapped=false)] public partial class ForeignTransferRequest { [MessageBodyMember(Name="Document", Namespace=XmlNs.Pain001, Order=0), XmlElement("Document", Namespace=XmlNs.Pain001)] public Document Item; }
    [MessageContract(IsWrapped=false)] public partial class ForeignTransferResponse { [MessageBodyMember(Name="Document", Namespace=XmlNs.Pain001, Order=0), XmlElement("Document", typeof(Document), Namespace=XmlNs.Pain001)] public object Item; }

    // The error answer of GetStatement.
    [XmlType(Namespace=XmlNs.Cdc)] public partial class DocumentError { public ErrorHandling OprlErr { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class ErrorHandling { public string Desc { get; set; } }

    // camt.003: GetAccount (balance query).
    [XmlType(TypeName="Document", Namespace=XmlNs.Camt003)] public partial class Document9 { public GetAccountV04 GetAcct { get; set; } }
    [XmlType(Namespace=XmlNs.Camt003)] public partial class GetAccountV04 {
        public MessageIdentification MsgId { get; set; }
        public AccountQueryDefinition4 AcctQryDef { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt003)] public partial class MessageIdentification { public string Id { get; set; } }
    [XmlType(Namespace=XmlNs.Camt003)] public partial class AccountQueryDefinition4 { public AccountCriteriaDefinition4Choice AcctCrit { get; set; } }
    [XmlType(Namespace=XmlNs.Camt003)] public partial class AccountCriteriaDefinition4Choice { [XmlElement("NewCrit", typeof(AccountCriteria4))] public object Item { get; set; } }
    [XmlType(Namespace=XmlNs.Camt003)] public partial class AccountCriteria4 { [XmlElement("SchCrit")] public CashAccountSearchCriteria4[] SchCrit { get; set; } }
    [XmlType(Namespace=XmlNs.Camt003)] public partial class CashAccountSearchCriteria4 {
        [XmlElement("AcctId")] public AccountIdentificationSearchCriteriaChoice[] AcctId { get; set; }
        [XmlElement("Bal")] public BalanceDetails4[] Bal { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt003)] public partial class AccountIdentificationSearchCriteriaChoice {
        [XmlElement("EQ", typeof(AccountIdentification1Choice)), XmlChoiceIdentifier("ItemElementName")] public object Item { get; set; }
        [XmlIgnore] public ItemChoiceType42 ItemElementName { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt003, IncludeInSchema=false)] public enum ItemChoiceType42 { EQ }
    [XmlType(Namespace=XmlNs.Camt003)] public partial class AccountIdentification1Choice {
        [XmlElement("BBAN", typeof(string)), XmlElement("DmstAcct", typeof(string)), XmlElement("IBAN", typeof(string)), XmlElement("UPIC", typeof(string)), XmlChoiceIdentifier("ItemElementName")] public object Item { get; set; }
        [XmlIgnore] public ItemChoiceType41 ItemElementName { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt003, IncludeInSchema=false)] public enum ItemChoiceType41 { BBAN, DmstAcct, IBAN, UPIC }
    [XmlType(Namespace=XmlNs.Camt003)] public partial class BalanceDetails4 {
        [XmlElement("BalTp")] public BalanceType3Choice[] BalTp { get; set; }
        public BalanceCounterparty1Code CtrPtyTp { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt003)] public partial class BalanceType3Choice { [XmlElement("Cd", typeof(BalanceType10Code)), XmlElement("Prtry", typeof(string))] public object Item { get; set; } }
    public enum BalanceType10Code { OPNG, AVLB, BOOK }
    public enum BalanceCounterparty1Code { BILA, MULT }

    // camt.004: ReturnAccount (balance answer).
    [XmlType(TypeName="Document", Namespace=XmlNs.Camt004)] public partial class Document10 { public ReturnAccountV04 RtrAcct { get; set; } }
    [XmlType(Namespace=XmlNs.Camt004)] public partial class ReturnAccountV04 { [XmlElement("BizRpt", typeof(Accounts4))] public object Item { get; set; } }
    [XmlType(Namespace=XmlNs.Camt004)] public partial class Accounts4 { [XmlElement("AcctRpt")] public AccountReport7[] AcctRpt { get; set; } }
    [XmlType(Namespace=XmlNs.Camt004)] public partial class AccountReport7 {
        public AccountIdentification1Choice1 AcctId { get; set; }
        [XmlElement("AcctOrErr", typeof(CashAccountDetails4))] public object Item { get; set; }
    }
    [XmlType(TypeName="AccountIdentification1Choice", Namespace=XmlNs.Camt004)] public partial class AccountIdentification1Choice1 {
        [XmlElement("BBAN", typeof(string)), XmlElement("DmstAcct", typeof(string)), XmlElement("IBAN", typeof(string)), XmlElement("UPIC", typeof(string)), XmlChoiceIdentifier("ItemElementName")] public object Item { get; set; }
        [XmlIgnore] public ItemChoiceType43 ItemElementName { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt004, IncludeInSchema=false)] public enum ItemChoiceType43 { BBAN, DmstAcct, IBAN, UPIC }
    [XmlType(Namespace=XmlNs.Camt004)] public partial class CashAccountDetails4 {
        public string Ccy { get; set; }
        [XmlElement("MulBal")] public CashBalanceDetails6[] MulBal { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt004)] public partial class CashBalanceDetails6 {
        public decimal Amt { get; set; }
        public BalanceType3Choice1 Tp { get; set; }
    }
    [XmlType(TypeName="BalanceType3Choice", Namespace=XmlNs.Camt004)] public partial class BalanceType3Choice1 { [XmlElement("Cd", typeof(BalanceType10Code)), XmlElement("Prtry", typeof(string))] public object Item { get; set; } }

    // CancelTransaction and its receipt.
    [XmlType(TypeName="Document", Namespace=XmlNs.Cdc)] public partial class Document11 { public CancelTransaction CclTx { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class CancelTransaction {
        public MessageIdentification3 MsgId { get; set; }
        public PaymentIdentification InstrRef { get; set; }
    }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class MessageIdentification3 { public string Id { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class PaymentIdentification { public long PrtryRef { get; set; } }
    [XmlType(TypeName="Document", Namespace=XmlNs.Camt025)] public partial class Document12 { public ReceiptV01 Rct { get; set; } }
    [XmlType(Namespace=XmlNs.Camt025)] public partial class ReceiptV01 { public ReceiptDetails1 RctDtls { get; set; } }
    [XmlType(Namespace=XmlNs.Camt025)] public partial class ReceiptDetails1 { public RequestHandling ReqHdlg { get; set; } }
    [XmlType(Namespace=XmlNs.Camt025)] public partial class RequestHandling {
        public string StsCd { get; set; }
        public string Desc { get; set; }
    }

    // CDC query documents: GetAccountReport (GetOperationsHistory), GetStatement, GetPaymentStatusReport.
    [XmlType(TypeName="Document", Namespace=XmlNs.Cdc)] public partial class Document1 { public GetAccountReport GetAcctRpt { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class GetAccountReport {
        public MessageIdentyfication1 MsgId { get; set; }
        public AccountReportQueryDefinition AcctRptQryDef { get; set; }
    }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class MessageIdentyfication1 { public string Id { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class AccountReportQueryDefinition { public AccountReportCriteria AcctRptCrit { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class AccountReportCriteria { public NewCriteria NewCrit { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class NewCriteria { public SearchCriteria SchCrit { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class SearchCriteria {
        public AccountIdentification AcctId { get; set; }
        public AccountReportValueSearch AcctRptValDt { get; set; }
    }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class AccountIdentification { public AccountIdentification3Choice EQ { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class AccountIdentification3Choice {
        [XmlElement("IBAN", typeof(string)), XmlChoiceIdentifier("ItemElementName")] public object Item { get; set; }
        [XmlIgnore] public ItemChoiceType9 ItemElementName { get; set; }
    }
    [XmlType(Namespace=XmlNs.Cdc, IncludeInSchema=false)] public enum ItemChoiceType9 { IBAN }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class AccountReportValueSearch { public DatePeriodDetails1 DtSch { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class DatePeriodDetails1 {
        [XmlElement(DataType="date")] public DateTime FrDt { get; set; }
        [XmlElement(DataType="date")] public DateTime ToDt { get; set; }
    }
    [XmlType(TypeName="Document", Namespace=XmlNs.Cdc)] public partial class Document3 { public GetStatement GetStmt { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class GetStatement {
        public MessageIdentyfication2 MsgId { get; set; }
        public StatementQueryDefinition StmtQryDef { get; set; }
    }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class MessageIdentyfication2 { public string Id { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class StatementQueryDefinition { public StatementCriteria StmtCrit { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class StatementCriteria { public NewCriteria1 NewCrit { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class NewCriteria1 { public SearchCriteria1 SchCrit { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class SearchCriteria1 {
        public AccountIdentification1 AcctId { get; set; }
        public StatementValueSearch StmtValDt { get; set; }
    }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class AccountIdentification1 { public AccountIdentification3Choice2 EQ { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class AccountIdentification3Choice2 {
        [XmlElement("IBAN", typeof(string)), XmlChoiceIdentifier("ItemElementName")] public object Item { get; set; }
        [XmlIgnore] public ItemChoiceType19 ItemElementName { get; set; }
    }
    [XmlType(Namespace=XmlNs.Cdc, IncludeInSchema=false)] public enum ItemChoiceType19 { IBAN }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class StatementValueSearch { public DatePeriodDetails2 DtSch { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class DatePeriodDetails2 {
        [XmlElement(DataType="date")] public DateTime FrDt { get; set; }
        [XmlElement(DataType="date")] public DateTime ToDt { get; set; }
    }
    [XmlType(TypeName="Document", Namespace=XmlNs.Cdc)] public partial class Document7 { public GetPaymentStatusReport GetPayStsRpt { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class GetPaymentStatusReport {
        public GrpHeader GrpHdr { get; set; }
        public OriginalGrpInfoAndStatus1 OrgnlGrpInfAndSts { get; set; }
    }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class GrpHeader { public MessageId MsgId { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class MessageId { public string Id { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class OriginalGrpInfoAndStatus1 { public string OrgnlMsgId { get; set; } }

    // Amounts and dates: attribute and text, or a date choice, shared by the camt answers below.
    [XmlType(Namespace=XmlNs.Pain001)] public partial class ActiveOrHistoricCurrencyAndAmount {
        [XmlAttribute] public string Ccy { get; set; }
        [XmlText] public decimal Value { get; set; }
    }
    public enum CreditDebitCode { CRDT, DBIT }
    public enum EntryStatus2Code { BOOK, PDNG, INFO }

    // camt.052.001.01: BankToCustomerAccountReport (GetOperationsHistory answer).
    [XmlType(TypeName="Document", Namespace=XmlNs.Camt052)] public partial class Document2 { public BankToCustomerAccountReportV01 BkToCstmrAcctRptV01 { get; set; } }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class BankToCustomerAccountReportV01 { [XmlElement("Rpt")] public AccountReport1[] Rpt { get; set; } }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class AccountReport1 {
        [XmlElement("Bal")] public CashBalance1[] Bal { get; set; }
        [XmlElement("Ntry")] public ReportEntry1[] Ntry { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class CashBalance1 {
        public ActiveOrHistoricCurrencyAndAmount Amt { get; set; }
        public DateAndDateTimeChoice Dt { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class DateAndDateTimeChoice {
        [XmlElement("Dt", typeof(DateTime), DataType="date"), XmlElement("DtTm", typeof(DateTime)), XmlChoiceIdentifier("ItemElementName")] public DateTime Item { get; set; }
        [XmlIgnore] public ItemChoiceType10 ItemElementName { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt052, IncludeInSchema=false)] public enum ItemChoiceType10 { Dt, DtTm }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class ReportEntry1 {
        public ActiveOrHistoricCurrencyAndAmount Amt { get; set; }
        public EntryStatus2Code Sts { get; set; }
        public DateAndDateTimeChoice BookgDt { get; set; }
        public DateAndDateTimeChoice ValDt { get; set; }
        public BankTransactionCodeStructure1 BkTxCd { get; set; }
        [XmlElement("TxDtls")] public TransactionDetails1[] TxDtls { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class BankTransactionCodeStructure1 { public BankTransactionCodeStructure2 Domn { get; set; } }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class BankTransactionCodeStructure2 { public string Cd { get; set; } }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class TransactionDetails1 {
        public TransactionReferences1 Refs { get; set; }
        public TransactionParty1 RltdPties { get; set; }
        public RemittanceInformation1 RmtInf { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class TransactionReferences1 {
        public string InstrId { get; set; }
        public string EndToEndId { get; set; }
        public string TxId { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class TransactionParty1 {
        public PartyIdentification8 Dbtr { get; set; }
        public CashAccount7 DbtrAcct { get; set; }
        public PartyIdentification8 UltmtDbtr { get; set; }
        public PartyIdentification8 Cdtr { get; set; }
        public CashAccount7 CdtrAcct { get; set; }
        public PartyIdentification8 UltmtCdtr { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class PartyIdentification8 {
        public string Nm { get; set; }
        public PostalAddress1 PstlAdr { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class PostalAddress1 {
        [XmlElement("AdrLine")] public string[] AdrLine { get; set; }
        public string Ctry { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class CashAccount7 { public AccountIdentification3Choice1 Id { get; set; } }
    [XmlType(TypeName="AccountIdentification3Choice", Namespace=XmlNs.Camt052)] public partial class AccountIdentification3Choice1 { [XmlElement("IBAN", typeof(string)), XmlElement("Othr", typeof(GenericAccountIdentification12))] public object Item { get; set; } }
    [XmlType(TypeName="GenericAccountIdentification1", Namespace=XmlNs.Camt052)] public partial class GenericAccountIdentification12 {
        public string Id { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class RemittanceInformation1 { [XmlElement("Ustrd")] public string[] Ustrd { get; set; } }

    // camt.053.001.01: BankToCustomerStatement (GetStatement answer).
    [XmlType(TypeName="Document", Namespace=XmlNs.Camt053)] public partial class Document4 { public BankToCustomerStatementV01 BkToCstmrStmtV01 { get; set; } }
    [XmlType(Namespace=XmlNs.Camt053)] public partial class BankToCustomerStatementV01 { [XmlElement("Stmt")] public AccountStatement1[] Stmt { get; set; } }
    [XmlType(Namespace=XmlNs.Camt053)] public partial class AccountStatement1 {
        public string Id { get; set; }
        [XmlElement("Ntry")] public StatementEntry1[] Ntry { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt053)] public partial class StatementEntry1 {
        public ActiveOrHistoricCurrencyAndAmount Amt { get; set; }
        public CreditDebitCode CdtDbtInd { get; set; }
        public DateAndDateTimeChoice1 BookgDt { get; set; }
        public DateAndDateTimeChoice1 ValDt { get; set; }
        [XmlElement("TxDtls")] public TransactionDetails11[] TxDtls { get; set; }
    }
    [XmlType(TypeName="DateAndDateTimeChoice", Namespace=XmlNs.Camt053)] public partial class DateAndDateTimeChoice1 {
        [XmlElement("Dt", typeof(DateTime), DataType="date"), XmlElement("DtTm", typeof(DateTime)), XmlChoiceIdentifier("ItemElementName")] public DateTime Item { get; set; }
        [XmlIgnore] public ItemChoiceType20 ItemElementName { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt053, IncludeInSchema=false)] public enum ItemChoiceType20 { Dt, DtTm }
    [XmlType(TypeName="TransactionDetails1", Namespace=XmlNs.Camt053)] public partial class TransactionDetails11 {
        public TransactionReferences11 Refs { get; set; }
        public TransactionParty11 RltdPties { get; set; }
        public RemittanceInformation11 RmtInf { get; set; }
    }
    [XmlType(TypeName="TransactionReferences1", Namespace=XmlNs.Camt053)] public partial class TransactionReferences11 {
        public string InstrId { get; set; }
        public string TxId { get; set; }
    }
    [XmlType(TypeName="TransactionParty1", Namespace=XmlNs.Camt053)] public partial class TransactionParty11 {
        public PartyIdentification81 Dbtr { get; set; }
        public CashAccount71 DbtrAcct { get; set; }
        public PartyIdentification81 Cdtr { get; set; }
        public CashAccount71 CdtrAcct { get; set; }
    }
    [XmlType(TypeName="PartyIdentification8", Namespace=XmlNs.Camt053)] public partial class PartyIdentification81 {
        public string Nm { get; set; }
        public PostalAddress11 PstlAdr { get; set; }
    }
    [XmlType(TypeName="PostalAddress1", Namespace=XmlNs.Camt053)] public partial class PostalAddress11 {
        [XmlElement("AdrLine")] public string[] AdrLine { get; set; }
        public string Ctry { get; set; }
    }
    [XmlType(TypeName="CashAccount7", Namespace=XmlNs.Camt053)] public partial class CashAccount71 { public AccountIdentification3Choice3 Id { get; set; } }
    [XmlType(TypeName="AccountIdentification3Choice", Namespace=XmlNs.Camt053)] public partial class AccountIdentification3Choice3 { [XmlElement("IBAN", typeof(string)), XmlElement("Othr", typeof(GenericAccountIdentification11))] public object Item { get; set; } }
    [XmlType(TypeName="GenericAccountIdentification1", Namespace=XmlNs.Camt053)] public partial class GenericAccountIdentification11 { public string Id { get; set; } }
    [XmlType(TypeName="RemittanceInformation1", Namespace=XmlNs.Camt053)] public partial class RemittanceInformation11 { [XmlElement("Ustrd")] public string[] Ustrd { get; set; } }

    // pain.001: CustomerCreditTransferInitiation (transfers, and Alior's answer to them).
    [XmlType(Namespace=XmlNs.Pain001)] public partial class Document { public CustomerCreditTransferInitiationV03 CstmrCdtTrfInitn { get; set; } }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class CustomerCreditTransferInitiationV03 {
        public GroupHeader32 GrpHdr { get; set; }
        [XmlElement("PmtInf")] public PaymentInstructionInformation3[] PmtInf { get; set; }
    }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class GroupHeader32 {
        public string MsgId { get; set; }
        public DateTime CreDtTm { get; set; }
        public string NbOfTxs { get; set; }
        public PartyIdentification32 InitgPty { get; set; }
    }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class PartyIdentification32 {
        public string Nm { get; set; }
        public PostalAddress6 PstlAdr { get; set; }
        public Party6Choice Id { get; set; }
        public string CtryOfRes { get; set; }
    }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class PostalAddress6 {
        public string Ctry { get; set; }
        [XmlElement("AdrLine")] public string[] AdrLine { get; set; }
    }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class Party6Choice { [XmlElement("PrvtId", typeof(PersonIdentification5))] public object Item { get; set; } }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class PersonIdentification5 { [XmlElement("Othr")] public GenericPersonIdentification1[] Othr { get; set; } }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class GenericPersonIdentification1 { public string Id { get; set; } }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class PaymentInstructionInformation3 {
        public string PmtInfId { get; set; }
        public PaymentMethod3Code PmtMtd { get; set; }
        [XmlElement(DataType="date")] public DateTime ReqdExctnDt { get; set; }
        public PartyIdentification32 Dbtr { get; set; }
        public CashAccount16 DbtrAcct { get; set; }
        public BranchAndFinancialInstitutionIdentification4 DbtrAgt { get; set; }
        public CashAccount16 ChrgsAcct { get; set; }
        [XmlElement("CdtTrfTxInf")] public CreditTransferTransactionInformation10[] CdtTrfTxInf { get; set; }
    }
    [XmlType(Namespace=XmlNs.Pain001)] public enum PaymentMethod3Code { CHK, TRF, TRA, SDVA }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class CashAccount16 { public AccountIdentification4Choice Id { get; set; } }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class AccountIdentification4Choice { [XmlElement("IBAN", typeof(string)), XmlElement("Othr", typeof(GenericAccountIdentification1))] public object Item { get; set; } }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class GenericAccountIdentification1 { public string Id { get; set; } }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class BranchAndFinancialInstitutionIdentification4 { public FinancialInstitutionIdentification7 FinInstnId { get; set; } }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class FinancialInstitutionIdentification7 {
        public string BIC { get; set; }
        public ClearingSystemMemberIdentification2 ClrSysMmbId { get; set; }
    }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class ClearingSystemMemberIdentification2 {
        public ClearingSystemIdentification2Choice ClrSysId { get; set; }
        public string MmbId { get; set; }
    }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class ClearingSystemIdentification2Choice {
        [XmlElement("Cd", typeof(string)), XmlElement("Prtry", typeof(string)), XmlChoiceIdentifier("ItemElementName")] public string Item { get; set; }
        [XmlIgnore] public ItemChoiceType2 ItemElementName { get; set; }
    }
    [XmlType(Namespace=XmlNs.Pain001, IncludeInSchema=false)] public enum ItemChoiceType2 { Cd, Prtry }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class CreditTransferTransactionInformation10 {
        public PaymentIdentification1 PmtId { get; set; }
        public PaymentTypeInformation19 PmtTpInf { get; set; }
        public AmountType3Choice Amt { get; set; }
        public ChargeBearerType1Code ChrgBr { get; set; }
        [XmlIgnore] public bool ChrgBrSpecified { get; set; }
        public BranchAndFinancialInstitutionIdentification4 CdtrAgt { get; set; }
        public PartyIdentification32 Cdtr { get; set; }
        public CashAccount16 CdtrAcct { get; set; }
        public string InstrForDbtrAgt { get; set; }
        public Purpose2Choice Purp { get; set; }
        public RemittanceInformation5 RmtInf { get; set; }
    }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class PaymentIdentification1 { public string EndToEndId { get; set; } }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class PaymentTypeInformation19 {
        // The priority enum is LanteDex's own copy of the pain.001 Priority2Code.
        public LanteDex.DataStructures.Priority2Code1 InstrPrty { get; set; }
        [XmlIgnore] public bool InstrPrtySpecified { get; set; }
        public ServiceLevel8Choice SvcLvl { get; set; }
        public CategoryPurpose1Choice CtgyPurp { get; set; }
    }
    [XmlType(Namespace=XmlNs.Pain001)] public enum ChargeBearerType1Code { DEBT, CRED, SHAR, SLEV }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class ServiceLevel8Choice {
        [XmlElement("Cd", typeof(string)), XmlElement("Prtry", typeof(string)), XmlChoiceIdentifier("ItemElementName")] public string Item { get; set; }
        [XmlIgnore] public ItemChoiceType4 ItemElementName { get; set; }
    }
    [XmlType(Namespace=XmlNs.Pain001, IncludeInSchema=false)] public enum ItemChoiceType4 { Cd, Prtry }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class CategoryPurpose1Choice {
        [XmlElement("Cd", typeof(string)), XmlElement("Prtry", typeof(string)), XmlChoiceIdentifier("ItemElementName")] public string Item { get; set; }
        [XmlIgnore] public ItemChoiceType6 ItemElementName { get; set; }
    }
    [XmlType(Namespace=XmlNs.Pain001, IncludeInSchema=false)] public enum ItemChoiceType6 { Cd, Prtry }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class AmountType3Choice { [XmlElement("InstdAmt", typeof(ActiveOrHistoricCurrencyAndAmount))] public object Item { get; set; } }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class Purpose2Choice {
        [XmlElement("Cd", typeof(string)), XmlElement("Prtry", typeof(string)), XmlChoiceIdentifier("ItemElementName")] public string Item { get; set; }
        [XmlIgnore] public ItemChoiceType8 ItemElementName { get; set; }
    }
    [XmlType(Namespace=XmlNs.Pain001, IncludeInSchema=false)] public enum ItemChoiceType8 { Cd, Prtry }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class RemittanceInformation5 {
        [XmlElement("Ustrd")] public string[] Ustrd { get; set; }
        [XmlElement("Strd")] public StructuredRemittanceInformation7[] Strd { get; set; }
    }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class StructuredRemittanceInformation7 {
        [XmlElement("RfrdDocInf")] public ReferredDocumentInformation3[] RfrdDocInf { get; set; }
        public RemittanceAmount1 RfrdDocAmt { get; set; }
        public PartyIdentification32 Invcr { get; set; }
    }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class ReferredDocumentInformation3 { public string Nb { get; set; } }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class RemittanceAmount1 { public ActiveOrHistoricCurrencyAndAmount TaxAmt { get; set; } }
}
