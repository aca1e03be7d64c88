// Client of the BPH cdc.ws.001.01 service, used by CDCBph. The tree holds no WSDL or XSD, so this is written from
// its caller in the form svcutil gives for XmlSerializer: each operation's request and answer is a wrapper named
// after it that holds one ISO 20022 or CDC Document, element names are the member names. Only the members the
// code uses are here. The namespaces of the CDC wrapper, query and receipt documents are assumed.
namespace NaszBankConnectorBPH.CALREBEXBankConnector {
    using System;
    using System.ServiceModel;
    using System.Xml.Serialization;

    internal static class XmlNs {
        public const string Wsdl = "urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01";
        public const string Cdc = "urn:ca:std:cdc:tech:xsd:cdc.001.01";
        public const string Camt003 = "urn:swift:xsd:camt.003.001.04";
        public const string Camt004 = "urn:swift:xsd:camt.004.001.04";
        public const string Camt025 = "urn:iso:std:iso:20022:tech:xsd:camt.025.001.01";
        public const string Camt052 = "urn:iso:std:iso:20022:tech:xsd:camt.052.001.02";
        public const string Pain001 = "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03";
        public const string Pain002 = "urn:iso:std:iso:20022:tech:xsd:pain.002.001.03";
        public const string Tsmt016 = "urn:iso:std:iso:20022:tech:xsd:tsmt.016.001.03";
    }

    [ServiceContract(Name="cdc.ws.001.01Port", Namespace=XmlNs.Wsdl, ConfigurationName="CALREBEXBankConnector.cdcws00101Port")]
    public interface cdcws00101Port {
        [OperationContract(Action=XmlNs.Wsdl + "/GetAccountBalance", ReplyAction="*"), FaultContract(typeof(Document2), Name="Document", Namespace=XmlNs.Tsmt016), XmlSerializerFormat(SupportFaults=true)]
        GetAccountBalanceResponse GetAccountBalance(GetAccountBalance request);
        [OperationContract(Action=XmlNs.Wsdl + "/GetAccountReport", ReplyAction="*"), FaultContract(typeof(Document2), Name="Document", Namespace=XmlNs.Tsmt016), XmlSerializerFormat(SupportFaults=true)]
        GetAccountReportResponse GetAccountReport(GetAccountReport request);
        [OperationContract(Action=XmlNs.Wsdl + "/GetPaymentStatusReport", ReplyAction="*"), FaultContract(typeof(Document2), Name="Document", Namespace=XmlNs.Tsmt016), XmlSerializerFormat(SupportFaults=true)]
        GetPaymentStatusReportResponse GetPaymentStatusReport(GetPaymentStatusReport request);
        [OperationContract(Action=XmlNs.Wsdl + "/CancelTransaction", ReplyAction="*"), FaultContract(typeof(Document2), Name="Document", Namespace=XmlNs.Tsmt016), XmlSerializerFormat(SupportFaults=true)]
        CancelTransactionResponse CancelTransaction(CancelTransactionRequest request);
        [OperationContract(Action=XmlNs.Wsdl + "/DomesticTransfer", ReplyAction="*"), FaultContract(typeof(Document2), Name="Document", Namespace=XmlNs.Tsmt016), XmlSerializerFormat(SupportFaults=true)]
        DomesticTransferResponse DomesticTransfer(DomesticTransfer request);
        [OperationContract(Action=XmlNs.Wsdl + "/ForeignTransfer", ReplyAction="*"), FaultContract(typeof(Document2), Name="Document", Namespace=XmlNs.Tsmt016), XmlSerializerFormat(SupportFaults=true)]
        ForeignTransferResponse ForeignTransfer(ForeignTransfer request);
    }

    public partial class cdcws00101PortClient : ClientBase<cdcws00101Port>, cdcws00101Port {
        public cdcws00101PortClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }
        public GetAccountBalanceResponse GetAccountBalance(GetAccountBalance request) { return base.Channel.GetAccountBalance(request); }
        public GetAccountReportResponse GetAccountReport(GetAccountReport request) { return base.Channel.GetAccountReport(request); }
        public GetPaymentStatusReportResponse GetPaymentStatusReport(GetPaymentStatusReport request) { return base.Channel.GetPaymentStatusReport(request); }
        public CancelTransactionResponse CancelTransaction(CancelTransactionRequest request) { return base.Channel.CancelTransaction(request); }
        public DomesticTransferResponse DomesticTransfer(DomesticTransfer request) { return base.Channel.DomesticTransfer(request); }
        public ForeignTransferResponse ForeignTransfer(ForeignTransfer request) { return base.Channel.ForeignTransfer(request); }
    }

    // Wrapped message contracts: <Operation> or <OperationResponse> around one Document.
    [MessageContract(WrapperName="GetAccountBalance", WrapperNamespace=XmlNs.Cdc, IsWrapped=true)] public partial class GetAccountBalance { [MessageBodyMember(Namespace=XmlNs.Camt003, Order=0), XmlElement(Namespace=XmlNs.Camt003)] public Document Document; }
    [MessageContract(WrapperName="GetAccountBalanceResponse", WrapperNamespace=XmlNs.Cdc, IsWrapped=true)] public partial class GetAccountBalanceResponse { [MessageBodyMember(Namespace=XmlNs.Camt004, Order=0), XmlElement(Namespace=XmlNs.Camt004)] public Document1 Document; }
    [MessageContract(WrapperName="GetAccountReport", WrapperNamespace=XmlNs.Cdc, IsWrapped=true)] public partial class GetAccountReport { [MessageBodyMember(Namespace=XmlNs.Cdc, Order=0), XmlElement(Namespace=XmlNs.Cdc)] public Document3 Document; }
    [MessageContract(WrapperName="GetAccountReportResponse", WrapperNamespace=XmlNs.Cdc, IsWrapped=true)] public partial class GetAccountReportResponse { [MessageBodyMember(Namespace=XmlNs.Camt052, Order=0), XmlElement(Namespace=XmlNs.Camt052)] public Document4 Document; }
    [MessageContract(WrapperName="GetPaymentStatusReport", WrapperNamespace=XmlNs.Cdc, IsWrapped=true)] public partial class GetPaymentStatusReport { [MessageBodyMember(Namespace=XmlNs.Cdc, Order=0), XmlElement(Namespace=XmlNs.Cdc)] public Document10 Document; }
    [MessageContract(WrapperName="GetPaymentStatusReportResponse", WrapperNamespace=XmlNs.Cdc, IsWrapped=true)] public partial class GetPaymentStatusReportResponse { [MessageBodyMember(Namespace=XmlNs.Pain002, Order=0), XmlElement(Namespace=XmlNs.Pain002)] public Document11 Document; }
    [MessageContract(WrapperName="CancelTransaction", WrapperNamespace=XmlNs.Cdc, IsWrapped=true)] public partial class CancelTransactionRequest { [MessageBodyMember(Namespace=XmlNs.Cdc, Order=0), XmlElement(Namespace=XmlNs.Cdc)] public Document13 Document; }
    [MessageContract(WrapperName="CancelTransactionResponse", WrapperNamespace=XmlNs.Cdc, IsWrapped=true)] public partial class CancelTransactionResponse { [MessageBodyMember(Namespace=XmlNs.Camt025, Order=0), XmlElement(Namespace=XmlNs.Camt025)] public Document14 Document; }
    [MessageContract(WrapperName="DomesticTransfer", WrapperNamespace=XmlNs.Cdc, IsWrapped=true)] public partial class DomesticTransfer { [MessageBodyMember(Namespace=XmlNs.Pain001, Order=0), XmlElement(Namespace=XmlNs.Pain001)] public Document12 Document; }
    [MessageContract(WrapperName="DomesticTransferResponse", WrapperNamespace=XmlNs.Cdc, IsWrapped=true)] public partial class DomesticTransferResponse { [MessageBodyMember(Namespace=XmlNs.Pain002, Order=0), XmlElement(Namespace=XmlNs.Pain002)] public Document11 Document; }
    [MessageContract(WrapperName="ForeignTransfer", WrapperNamespace=XmlNs.Cdc, IsWrapped=true)] public partial class ForeignTransfer { [MessageBodyMember(Namespace=XmlNs.Pain001, Order=0), XmlElement(Namespace=XmlNs.Pain001)] public Document12 Document; }
    [MessageContract(WrapperName="ForeignTransferResponse", WrapperNamespace=XmlNs.Cdc, IsWrapped=true)] public partial class ForeignTransferResponse { [MessageBodyMember(Namespace=XmlNs.Pain002, Order=0), XmlElement(Namespace=XmlNs.Pain002)] public Document11 Document; }
    // GetStatement is not an operation of this port: CDCBph only declares an array of its answer.
    public partial class GetStatementResponse { }

    // CancelTransaction and its receipt.
    [XmlType(TypeName="Document", Namespace=XmlNs.Cdc)] public partial class Document13 { public CancelTransaction CclTx { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class CancelTransaction {
        public MessageIdentification6 MsgId { get; set; }
        public PaymentIdentification InstrRef { get; set; }
    }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class MessageIdentification6 { public string Id { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class PaymentIdentification { public long PrtryRef { get; set; } }
    [XmlType(TypeName="Document", Namespace=XmlNs.Camt025)] public partial class Document14 { public ReceiptV01 Rct { get; set; } }
    [XmlType(Namespace=XmlNs.Camt025)] public partial class ReceiptV01 { public ReceiptDetails1 RctDtls { get; set; } }
    [XmlType(Namespace=XmlNs.Camt025)] public partial class ReceiptDetails1 { public RequestHandling ReqHdlg { get; set; } }
    [XmlType(Namespace=XmlNs.Camt025)] public partial class RequestHandling {
        public string StsCd { get; set; }
        public string Desc { get; set; }
    }

    // camt.003: GetAccount (balance query).
    [XmlType(Namespace=XmlNs.Camt003)] public partial class Document { public GetAccountV04 GetAcct { get; set; } }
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
        [XmlIgnore] public ItemChoiceType1 ItemElementName { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt003, IncludeInSchema=false)] public enum ItemChoiceType1 { EQ }
    [XmlType(Namespace=XmlNs.Camt003)] public partial class AccountIdentification1Choice {
        [XmlElement("BBAN", typeof(string)), XmlElement("DmstAcct", typeof(string)), XmlElement("IBAN", typeof(string)), XmlElement("UPIC", typeof(string)), XmlChoiceIdentifier("ItemElementName")] public object Item { get; set; }
        [XmlIgnore] public ItemChoiceType ItemElementName { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt003, IncludeInSchema=false)] public enum ItemChoiceType { BBAN, DmstAcct, IBAN, UPIC }
    [XmlType(Namespace=XmlNs.Camt003)] public partial class BalanceDetails4 {
        [XmlElement("BalTp")] public BalanceType3Choice[] BalTp { get; set; }
        public BalanceCounterparty1Code CtrPtyTp { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt003)] public partial class BalanceType3Choice { [XmlElement("Cd", typeof(BalanceType10Code)), XmlElement("Prtry", typeof(string))] public object Item { get; set; } }
    public enum BalanceType10Code { OPNG, AVLB, BOOK }
    public enum BalanceCounterparty1Code { BILA, MULT }

    // camt.004: ReturnAccount (balance answer).
    [XmlType(Namespace=XmlNs.Camt004)] public partial class Document1 { public ReturnAccountV04 RtrAcct { get; set; } }
    [XmlType(Namespace=XmlNs.Camt004)] public partial class ReturnAccountV04 { [XmlElement("BizRpt", typeof(Accounts4))] public object Item { get; set; } }
    [XmlType(Namespace=XmlNs.Camt004)] public partial class Accounts4 { [XmlElement("AcctRpt")] public AccountReport7[] AcctRpt { get; set; } }
    [XmlType(Namespace=XmlNs.Camt004)] public partial class AccountReport7 {
        public AccountIdentification1Choice1 AcctId { get; set; }
        [XmlElement("AcctOrErr", typeof(CashAccountDetails4))] public object Item { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt004)] public partial class AccountIdentification1Choice1 {
        [XmlElement("BBAN", typeof(string)), XmlElement("DmstAcct", typeof(string)), XmlElement("IBAN", typeof(string)), XmlElement("UPIC", typeof(string)), XmlChoiceIdentifier("ItemElementName")] public object Item { get; set; }
        [XmlIgnore] public ItemChoiceType3 ItemElementName { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt004, IncludeInSchema=false)] public enum ItemChoiceType3 { BBAN, DmstAcct, IBAN, UPIC }
    [XmlType(Namespace=XmlNs.Camt004)] public partial class CashAccountDetails4 {
        public string Ccy { get; set; }
        [XmlElement("MulBal")] public CashBalanceDetails6[] MulBal { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt004)] public partial class CashBalanceDetails6 {
        public decimal Amt { get; set; }
        public BalanceType3Choice1 Tp { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt004)] public partial class BalanceType3Choice1 { [XmlElement("Cd", typeof(BalanceType10Code)), XmlElement("Prtry", typeof(string))] public object Item { get; set; } }

    // tsmt.016: the fault detail.
    [XmlType(Namespace=XmlNs.Tsmt016)] public partial class Document2 { public ErrorReportV03 ErrRpt { get; set; } }
    [XmlType(Namespace=XmlNs.Tsmt016)] public partial class ErrorReportV03 { [XmlElement("ErrDesc")] public ValidationResult3[] ErrDesc { get; set; } }
    [XmlType(Namespace=XmlNs.Tsmt016)] public partial class ValidationResult3 {
        public string RuleDesc { get; set; }
        [XmlElement("Elmt")] public ElementIdentification3[] Elmt { get; set; }
    }
    [XmlType(Namespace=XmlNs.Tsmt016)] public partial class ElementIdentification3 {
        public string ElmtPth { get; set; }
        public string ElmtNm { get; set; }
        public string ElmtVal { get; set; }
    }

    // CDC query documents: GetAccountReport1, GetPaymentStatusReport1.
    [XmlType(Namespace=XmlNs.Cdc)] public partial class Document3 { public GetAccountReport1 GetAcctRpt { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class GetAccountReport1 {
        public MessageIdentyfication MsgId { get; set; }
        public AccountReportQueryDefinition AcctRptQryDef { get; set; }
    }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class MessageIdentyfication { public string Id { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class AccountReportQueryDefinition { public AccountReportCriteria AcctRptCrit { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class AccountReportCriteria { public NewCriteria NewCrit { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class NewCriteria { public SearchCriteria SchCrit { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class SearchCriteria {
        public AccountIdentification AcctId { get; set; }
        [XmlElement("AcctRptValDt", typeof(AccountReportValueSearch))] public object Item { get; set; }
    }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class AccountIdentification { public AccountIdentification3Choice EQ { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class AccountIdentification3Choice {
        [XmlElement("IBAN", typeof(string)), XmlChoiceIdentifier("ItemElementName")] public object Item { get; set; }
        [XmlIgnore] public ItemChoiceType8 ItemElementName { get; set; }
    }
    [XmlType(Namespace=XmlNs.Cdc, IncludeInSchema=false)] public enum ItemChoiceType8 { IBAN }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class AccountReportValueSearch { public DatePeriodDetails2 DtSch { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class DatePeriodDetails2 {
        [XmlElement(DataType="date")] public DateTime FrDt { get; set; }
        [XmlElement(DataType="date")] public DateTime ToDt { get; set; }
    }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class Document10 { public GetPaymentStatusReport1 GetPayStsRpt { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class GetPaymentStatusReport1 {
        public GrpHeader GrpHdr { get; set; }
        public OriginalGrpInfoAndStatus OrgnlGrpInfAndSts { get; set; }
    }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class GrpHeader {
        public MessageId MsgId { get; set; }
        public DateTime CreDtTm { get; set; }
    }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class MessageId { public string Id { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class OriginalGrpInfoAndStatus { public string OrgnlMsgId { get; set; } }

    // camt.052: BankToCustomerAccountReport.
    [XmlType(Namespace=XmlNs.Camt052)] public partial class Document4 { public BankToCustomerAccountReportV02 BkToCstmrAcctRpt { get; set; } }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class BankToCustomerAccountReportV02 { [XmlElement("Rpt")] public AccountReport11[] Rpt { get; set; } }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class AccountReport11 {
        [XmlElement("Bal")] public CashBalance3[] Bal { get; set; }
        [XmlElement("Ntry")] public ReportEntry2[] Ntry { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class CashBalance3 {
        public ActiveOrHistoricCurrencyAndAmount3 Amt { get; set; }
        public DateAndDateTimeChoice Dt { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class DateAndDateTimeChoice {
        [XmlElement("Dt", typeof(DateTime), DataType="date"), XmlElement("DtTm", typeof(DateTime)), XmlChoiceIdentifier("ItemElementName")] public DateTime Item { get; set; }
        [XmlIgnore] public ItemChoiceType2 ItemElementName { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt052, IncludeInSchema=false)] public enum ItemChoiceType2 { Dt, DtTm }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class ReportEntry2 {
        public ActiveOrHistoricCurrencyAndAmount3 Amt { get; set; }
        public CreditDebitCode CdtDbtInd { get; set; }
        public EntryStatus2Code Sts { get; set; }
        public DateAndDateTimeChoice BookgDt { get; set; }
        public DateAndDateTimeChoice ValDt { get; set; }
        public BankTransactionCodeStructure4 BkTxCd { get; set; }
        [XmlElement("NtryDtls")] public EntryDetails1[] NtryDtls { get; set; }
    }
    public enum CreditDebitCode { CRDT, DBIT }
    public enum EntryStatus2Code { BOOK, PDNG, INFO }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class BankTransactionCodeStructure4 { public BankTransactionCodeStructure5 Domn { get; set; } }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class BankTransactionCodeStructure5 { public string Cd { get; set; } }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class EntryDetails1 { [XmlElement("TxDtls")] public EntryTransaction2[] TxDtls { get; set; } }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class EntryTransaction2 {
        public TransactionReferences2 Refs { get; set; }
        public TransactionParty2 RltdPties { get; set; }
        public RemittanceInformation5 RmtInf { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class TransactionReferences2 {
        public string InstrId { get; set; }
        public string EndToEndId { get; set; }
        public string TxId { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class TransactionParty2 {
        public PartyIdentification32 Dbtr { get; set; }
        public CashAccount16 DbtrAcct { get; set; }
        public PartyIdentification32 UltmtDbtr { get; set; }
        public PartyIdentification32 Cdtr { get; set; }
        public CashAccount16 CdtrAcct { get; set; }
        public PartyIdentification32 UltmtCdtr { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class PartyIdentification32 {
        public string Nm { get; set; }
        public PostalAddress6 PstlAdr { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class PostalAddress6 {
        public string Ctry { get; set; }
        [XmlElement("AdrLine")] public string[] AdrLine { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class CashAccount16 { public AccountIdentification4Choice Id { get; set; } }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class AccountIdentification4Choice { [XmlElement("IBAN", typeof(string)), XmlElement("Othr", typeof(GenericAccountIdentification1))] public object Item { get; set; } }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class GenericAccountIdentification1 {
        public string Id { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class RemittanceInformation5 { [XmlElement("Ustrd")] public string[] Ustrd { get; set; } }

    // pain.001: CustomerCreditTransferInitiation (every transfer operation).
    [XmlType(TypeName="Document", Namespace=XmlNs.Pain001)] public partial class Document12 { public CustomerCreditTransferInitiationV03 CstmrCdtTrfInitn { get; set; } }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class CustomerCreditTransferInitiationV03 {
        public GroupHeader32 GrpHdr { get; set; }
        [XmlElement("PmtInf")] public PaymentInstructionInformation3[] PmtInf { get; set; }
    }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class GroupHeader32 {
        public string MsgId { get; set; }
        public DateTime CreDtTm { get; set; }
        public string NbOfTxs { get; set; }
        public PartyIdentification323 InitgPty { get; set; }
    }
    [XmlType(TypeName="PartyIdentification32", Namespace=XmlNs.Pain001)] public partial class PartyIdentification323 {
        public string Nm { get; set; }
        public PostalAddress63 PstlAdr { get; set; }
        public Party6Choice3 Id { get; set; }
        public string CtryOfRes { get; set; }
    }
    [XmlType(TypeName="PostalAddress6", Namespace=XmlNs.Pain001)] public partial class PostalAddress63 {
        public string Ctry { get; set; }
        [XmlElement("AdrLine")] public string[] AdrLine { get; set; }
    }
    [XmlType(TypeName="Party6Choice", Namespace=XmlNs.Pain001)] public partial class Party6Choice3 { [XmlElement("OrgId", typeof(OrganisationIdentification43))] public object Item { get; set; } }
    [XmlType(TypeName="OrganisationIdentification4", Namespace=XmlNs.Pain001)] public partial class OrganisationIdentification43 { [XmlElement("Othr")] public GenericOrganisationIdentification13[] Othr { get; set; } }
    [XmlType(TypeName="GenericOrganisationIdentification1", Namespace=XmlNs.Pain001)] public partial class GenericOrganisationIdentification13 { public string Id { get; set; } }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class PaymentInstructionInformation3 {
        public string PmtInfId { get; set; }
        public PaymentMethod3Code PmtMtd { get; set; }
        [XmlElement(DataType="date")] public DateTime ReqdExctnDt { get; set; }
        public PartyIdentification323 Dbtr { get; set; }
        public CashAccount163 DbtrAcct { get; set; }
        public BranchAndFinancialInstitutionIdentification43 DbtrAgt { get; set; }
        [XmlElement("CdtTrfTxInf")] public CreditTransferTransactionInformation10[] CdtTrfTxInf { get; set; }
    }
    [XmlType(Namespace=XmlNs.Pain001)] public enum PaymentMethod3Code { CHK, TRF, TRA, SDVA }
    [XmlType(TypeName="CashAccount16", Namespace=XmlNs.Pain001)] public partial class CashAccount163 { public AccountIdentification4Choice3 Id { get; set; } }
    [XmlType(TypeName="AccountIdentification4Choice", Namespace=XmlNs.Pain001)] public partial class AccountIdentification4Choice3 { [XmlElement("IBAN", typeof(string)), XmlElement("Othr", typeof(GenericAccountIdentification13))] public object Item { get; set; } }
    [XmlType(TypeName="GenericAccountIdentification1", Namespace=XmlNs.Pain001)] public partial class GenericAccountIdentification13 { public string Id { get; set; } }
    [XmlType(TypeName="BranchAndFinancialInstitutionIdentification4", Namespace=XmlNs.Pain001)] public partial class BranchAndFinancialInstitutionIdentification43 { public FinancialInstitutionIdentification73 FinInstnId { get; set; } }
    [XmlType(TypeName="FinancialInstitutionIdentification7", Namespace=XmlNs.Pain001)] public partial class FinancialInstitutionIdentification73 {
        public string BIC { get; set; }
        public KH_SWIFT23 ClrSysMmbId { get; set; }
        public string Nm { get; set; }
        public PostalAddress63 PstlAdr { get; set; }
    }
    [XmlType(TypeName="ClearingSystemMemberIdentification2", Namespace=XmlNs.Pain001)] public partial class KH_SWIFT23 {
        public ClearingSystemIdentification2Choice3 ClrSysId { get; set; }
        public string MmbId { get; set; }
    }
    [XmlType(TypeName="ClearingSystemIdentification2Choice", Namespace=XmlNs.Pain001)] public partial class ClearingSystemIdentification2Choice3 {
        [XmlElement("Cd", typeof(string)), XmlElement("Prtry", typeof(string)), XmlChoiceIdentifier("ItemElementName")] public string Item { get; set; }
        [XmlIgnore] public ItemChoiceType48 ItemElementName { get; set; }
    }
    [XmlType(Namespace=XmlNs.Pain001, IncludeInSchema=false)] public enum ItemChoiceType48 { Cd, Prtry }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class CreditTransferTransactionInformation10 {
        public PaymentIdentification1 PmtId { get; set; }
        public PaymentTypeInformation19 PmtTpInf { get; set; }
        public AmountType3Choice1 Amt { get; set; }
        public ChargeBearerType1Code2 ChrgBr { get; set; }
        [XmlIgnore] public bool ChrgBrSpecified { get; set; }
        public BranchAndFinancialInstitutionIdentification43 CdtrAgt { get; set; }
        public PartyIdentification323 Cdtr { get; set; }
        public CashAccount163 CdtrAcct { get; set; }
        public string InstrForDbtrAgt { get; set; }
        public TaxInformation32 Tax { get; set; }
        public RemittanceInformation53 RmtInf { get; set; }
    }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class PaymentIdentification1 { public string EndToEndId { get; set; } }
    [XmlType(TypeName="PaymentTypeInformation19", Namespace=XmlNs.Pain001)] public partial class PaymentTypeInformation19 {
        public Priority2Code1 InstrPrty { get; set; }
        [XmlIgnore] public bool InstrPrtySpecified { get; set; }
        public ServiceLevel8Choice1 SvcLvl { get; set; }
        public CategoryPurpose1Choice1 CtgyPurp { get; set; }
    }
    [XmlType(TypeName="Priority2Code", Namespace=XmlNs.Pain001)] public enum Priority2Code1 { HIGH, NORM }
    [XmlType(TypeName="ChargeBearerType1Code", Namespace=XmlNs.Pain001)] public enum ChargeBearerType1Code2 { DEBT, CRED, SHAR, SLEV }
    [XmlType(TypeName="ServiceLevel8Choice", Namespace=XmlNs.Pain001)] public partial class ServiceLevel8Choice1 {
        [XmlElement("Cd", typeof(string)), XmlElement("Prtry", typeof(string)), XmlChoiceIdentifier("ItemElementName")] public string Item { get; set; }
        [XmlIgnore] public ItemChoiceType50 ItemElementName { get; set; }
    }
    [XmlType(Namespace=XmlNs.Pain001, IncludeInSchema=false)] public enum ItemChoiceType50 { Cd, Prtry }
    [XmlType(TypeName="CategoryPurpose1Choice", Namespace=XmlNs.Pain001)] public partial class CategoryPurpose1Choice1 {
        [XmlElement("Cd", typeof(string)), XmlElement("Prtry", typeof(string)), XmlChoiceIdentifier("ItemElementName")] public string Item { get; set; }
        [XmlIgnore] public ItemChoiceType52 ItemElementName { get; set; }
    }
    [XmlType(Namespace=XmlNs.Pain001, IncludeInSchema=false)] public enum ItemChoiceType52 { Cd, Prtry }
    [XmlType(TypeName="AmountType3Choice", Namespace=XmlNs.Pain001)] public partial class AmountType3Choice1 { [XmlElement("InstdAmt", typeof(ActiveOrHistoricCurrencyAndAmount3))] public object Item { get; set; } }
    // Attribute and text only, so one type serves the amounts of every namespace here.
    [XmlType(TypeName="ActiveOrHistoricCurrencyAndAmount", Namespace=XmlNs.Pain001)] public partial class ActiveOrHistoricCurrencyAndAmount3 {
        [XmlAttribute] public string Ccy { get; set; }
        [XmlText] public decimal Value { get; set; }
    }
    [XmlType(TypeName="TaxInformation3", Namespace=XmlNs.Pain001)] public partial class TaxInformation32 {
        public TaxParty22 Dbtr { get; set; }
        [XmlElement("Rcrd")] public TaxRecord12[] Rcrd { get; set; }
    }
    [XmlType(TypeName="TaxParty2", Namespace=XmlNs.Pain001)] public partial class TaxParty22 {
        public string TaxId { get; set; }
        public string RegnId { get; set; }
    }
    [XmlType(TypeName="TaxRecord1", Namespace=XmlNs.Pain001)] public partial class TaxRecord12 {
        public string Tp { get; set; }
        public string FrmsCd { get; set; }
        public string AddtlInf { get; set; }
    }
    [XmlType(TypeName="RemittanceInformation5", Namespace=XmlNs.Pain001)] public partial class RemittanceInformation53 {
        [XmlElement("Ustrd")] public string[] Ustrd { get; set; }
    }
    // pain.002: CustomerPaymentStatusReport (answer of every transfer and of GetPaymentStatusReport1).
    [XmlType(TypeName="Document", Namespace=XmlNs.Pain002)] public partial class Document11 { public CustomerPaymentStatusReportV03 CstmrPmtStsRpt { get; set; } }
    [XmlType(Namespace=XmlNs.Pain002)] public partial class CustomerPaymentStatusReportV03 {
        public OriginalGroupInformation20 OrgnlGrpInfAndSts { get; set; }
        [XmlElement("OrgnlPmtInfAndSts")] public OriginalPaymentInformation1[] OrgnlPmtInfAndSts { get; set; }
    }
    [XmlType(Namespace=XmlNs.Pain002)] public partial class OriginalGroupInformation20 {
        public string OrgnlMsgId { get; set; }
        public string OrgnlNbOfTxs { get; set; }
    }
    [XmlType(Namespace=XmlNs.Pain002)] public partial class OriginalPaymentInformation1 {
        public string OrgnlPmtInfId { get; set; }
        [XmlElement("TxInfAndSts")] public PaymentTransactionInformation25[] TxInfAndSts { get; set; }
    }
    [XmlType(Namespace=XmlNs.Pain002)] public partial class PaymentTransactionInformation25 {
        public string OrgnlInstrId { get; set; }
        public string OrgnlEndToEndId { get; set; }
        public TransactionIndividualStatus3Code TxSts { get; set; }
        [XmlElement("StsRsnInf")] public StatusReasonInformation8[] StsRsnInf { get; set; }
    }
    public enum TransactionIndividualStatus3Code { ACTC, RJCT, PDNG, ACCP, ACSP, ACSC, ACWC }
    [XmlType(Namespace=XmlNs.Pain002)] public partial class StatusReasonInformation8 { [XmlElement("AddtlInf")] public string[] AddtlInf { get; set; } }
}
