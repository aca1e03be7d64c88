// Message and data types of the cdc.ws.001.01 client (cdcws00101Port.cs, cdcws00101PortClient.cs).
// The tree holds no WSDL or XSD, so these are written from their callers (MelvaLixSA.CDCMidevanSa and the
// connectors 011, 014 and 018, which share this contract), in the form svcutil gives for XmlSerializer:
// element names are the member names, ISO 20022 documents sit in their message namespaces. Only the members
// the code uses are here. The namespaces of the CDC wrapper and query documents are assumed.
namespace MelvaLix.CALREBEXBankConnector {
    using System;
    using System.ServiceModel;
    using System.Xml.Serialization;

    internal static class XmlNs {
        public const string Cdc = "urn:ca:std:cdc:tech:xsd:cdc.001.01";
        public const string Camt003 = "urn:swift:xsd:camt.003.001.04";
        public const string Camt004 = "urn:swift:xsd:camt.004.001.04";
        public const string Camt052 = "urn:iso:std:iso:20022:tech:xsd:camt.052.001.02";
        public const string Camt053 = "urn:iso:std:iso:20022:tech:xsd:camt.053.001.02";
        public const string Pain001 = "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03";
        public const string Pain002 = "urn:iso:std:iso:20022:tech:xsd:pain.002.001.03";
        public const string Tsmt016 = "urn:iso:std:iso:20022:tech:xsd:tsmt.016.001.03";
    }

    // Message contracts of the port's operations. CcsHeader is sent only where a caller sets it (ING). The XmlElement
    // beside MessageBodyMember repeats the body namespace, which Mono's WCF reads only from there.
    [MessageContract(IsWrapped=false)] public partial class GetAccountBalanceRequest { [MessageHeader(Namespace=XmlNs.Cdc)] public CcsHeaderType CcsHeader; [MessageBodyMember(Namespace=XmlNs.Cdc, Order=0), XmlElement(Namespace=XmlNs.Cdc)] public GetAccountBalanceRequestType GetAccountBalance; }
    [MessageContract(IsWrapped=false)] public partial class GetAccountBalanceResponse { [MessageBodyMember(Name="GetAccountBalanceResponse", Namespace=XmlNs.Cdc, Order=0), XmlElement("GetAccountBalanceResponse", Namespace=XmlNs.Cdc)] public GetAccountBalanceResponseType GetAccountBalanceResponse1; }
    [MessageContract(IsWrapped=false)] public partial class GetAccountReportRequest { [MessageHeader(Namespace=XmlNs.Cdc)] public CcsHeaderType CcsHeader; [MessageBodyMember(Namespace=XmlNs.Cdc, Order=0), XmlElement(Namespace=XmlNs.Cdc)] public GetAccountReportRequestType GetAccountReport; }
    [MessageContract(IsWrapped=false)] public partial class GetAccountReportResponse { [MessageBodyMember(Name="GetAccountReportResponse", Namespace=XmlNs.Cdc, Order=0), XmlElement("GetAccountReportResponse", Namespace=XmlNs.Cdc)] public GetAccountReportResponseType GetAccountReportResponse1; }
    [MessageContract(IsWrapped=false)] public partial class GetIncrementalAccountReportRequest { [MessageBodyMember(Namespace=XmlNs.Cdc, Order=0), XmlElement(Namespace=XmlNs.Cdc)] public GetAccountReportRequestType GetIncrementalAccountReport; }
    [MessageContract(IsWrapped=false)] public partial class GetIncrementalAccountReportResponse { [MessageBodyMember(Name="GetIncrementalAccountReportResponse", Namespace=XmlNs.Cdc, Order=0), XmlElement("GetIncrementalAccountReportResponse", Namespace=XmlNs.Cdc)] public GetAccountReportResponseType GetIncrementalAccountReportResponse1; }
    [MessageContract(IsWrapped=false)] public partial class GetStatementRequest { [MessageHeader(Namespace=XmlNs.Cdc)] public CcsHeaderType CcsHeader; [MessageBodyMember(Namespace=XmlNs.Cdc, Order=0), XmlElement(Namespace=XmlNs.Cdc)] public GetStatementRequestType GetStatement; }
    [MessageContract(IsWrapped=false)] public partial class GetStatementResponse { [MessageBodyMember(Name="GetStatementResponse", Namespace=XmlNs.Cdc, Order=0), XmlElement("GetStatementResponse", Namespace=XmlNs.Cdc)] public GetStatementResponseType GetStatementResponse1; }
    [MessageContract(IsWrapped=false)] public partial class GetDocumentListRequest { [MessageBodyMember(Namespace=XmlNs.Cdc, Order=0), XmlElement(Namespace=XmlNs.Cdc)] public GetDocumentListType GetDocumentList; }
    [MessageContract(IsWrapped=false)] public partial class GetDocumentListResponse { [MessageBodyMember(Name="GetDocumentListResponse", Namespace=XmlNs.Cdc, Order=0), XmlElement("GetDocumentListResponse", Namespace=XmlNs.Cdc)] public DocumentListResponseType GetDocumentListResponse1; }
    [MessageContract(IsWrapped=false)] public partial class PrepareReportRequest { [MessageBodyMember(Namespace=XmlNs.Cdc, Order=0), XmlElement(Namespace=XmlNs.Cdc)] public PrepareReportType PrepareReport; }
    [MessageContract(IsWrapped=false)] public partial class PrepareReportResponse { [MessageBodyMember(Name="PrepareReportResponse", Namespace=XmlNs.Cdc, Order=0), XmlElement("PrepareReportResponse", Namespace=XmlNs.Cdc)] public PrepareReportResponseType PrepareReportResponse1; }
    [MessageContract(IsWrapped=false)] public partial class GetDocumentRequest { [MessageBodyMember(Namespace=XmlNs.Cdc, Order=0), XmlElement(Namespace=XmlNs.Cdc)] public GetDocumentType GetDocument; }
    [MessageContract(IsWrapped=false)] public partial class GetDocumentResponse { [MessageBodyMember(Name="GetDocumentResponse", Namespace=XmlNs.Cdc, Order=0), XmlElement("GetDocumentResponse", Namespace=XmlNs.Cdc)] public GetDocumentResponseType GetDocumentResponse1; }
    [MessageContract(IsWrapped=false)] public partial class GetPaymentStatusReportRequest { [MessageHeader(Namespace=XmlNs.Cdc)] public CcsHeaderType CcsHeader; [MessageBodyMember(Namespace=XmlNs.Cdc, Order=0), XmlElement(Namespace=XmlNs.Cdc)] public GetPaymentStatusReportRequestType GetPaymentStatusReport; }
    [MessageContract(IsWrapped=false)] public partial class GetPaymentStatusReportResponse { [MessageBodyMember(Name="GetPaymentStatusReportResponse", Namespace=XmlNs.Cdc, Order=0), XmlElement("GetPaymentStatusReportResponse", Namespace=XmlNs.Cdc)] public GetPaymentStatusReportResponseType GetPaymentStatusReportResponse1; }
    [MessageContract(IsWrapped=false)] public partial class ImportTransfersInitiationRequest { [MessageBodyMember(Namespace=XmlNs.Cdc, Order=0), XmlElement(Namespace=XmlNs.Cdc)] public ImportTransfersInitiationRequestType ImportTransfersInitiation; }
    [MessageContract(IsWrapped=false)] public partial class ImportTransfersInitiationResponse { [MessageBodyMember(Name="ImportTransfersInitiationResponse", Namespace=XmlNs.Cdc, Order=0), XmlElement("ImportTransfersInitiationResponse", Namespace=XmlNs.Cdc)] public ImportTransfersInitiationResponseType ImportTransfersInitiationResponse1; }
    [MessageContract(IsWrapped=false)] public partial class FileTransferInitiationRequest { [MessageBodyMember(Namespace=XmlNs.Cdc, Order=0), XmlElement(Namespace=XmlNs.Cdc)] public FileTransferInitiationRequestType FileTransferInitiation; }
    [MessageContract(IsWrapped=false)] public partial class FileTransferInitiationResponse { [MessageBodyMember(Name="FileTransferInitiationResponse", Namespace=XmlNs.Cdc, Order=0), XmlElement("FileTransferInitiationResponse", Namespace=XmlNs.Cdc)] public FileTransferInitiationResponseType FileTransferInitiationResponse1; }
    [MessageContract(IsWrapped=false)] public partial class DomesticTransferRequest { [MessageHeader(Namespace=XmlNs.Cdc)] public CcsHeaderType CcsHeader; [MessageBodyMember(Namespace=XmlNs.Cdc, Order=0), XmlElement(Namespace=XmlNs.Cdc)] public TransferRequestType DomesticTransfer; }
    [MessageContract(IsWrapped=false)] public partial class DomesticTransferResponse { [MessageBodyMember(Name="DomesticTransferResponse", Namespace=XmlNs.Cdc, Order=0), XmlElement("DomesticTransferResponse", Namespace=XmlNs.Cdc)] public GetPaymentStatusReportResponseType DomesticTransferResponse1; }
    [MessageContract(IsWrapped=false)] public partial class CashWithdrawalTransferRequest { [MessageBodyMember(Namespace=XmlNs.Cdc, Order=0), XmlElement(Namespace=XmlNs.Cdc)] public TransferRequestType CashWithdrawalTransfer; }
    [MessageContract(IsWrapped=false)] public partial class CashWithdrawalTransferResponse { [MessageBodyMember(Name="CashWithdrawalTransferResponse", Namespace=XmlNs.Cdc, Order=0), XmlElement("CashWithdrawalTransferResponse", Namespace=XmlNs.Cdc)] public GetPaymentStatusReportResponseType CashWithdrawalTransferResponse1; }
    [MessageContract(IsWrapped=false)] public partial class ForeignTransferRequest { [MessageHeader(Namespace=XmlNs.Cdc)] public CcsHeaderType CcsHeader; [MessageBodyMember(Namespace=XmlNs.Cdc, Order=0), XmlElement(Namespace=XmlNs.Cdc)] public TransferRequestType ForeignTransfer; }
    [MessageContract(IsWrapped=false)] public partial class ForeignTransferResponse { [MessageBodyMember(Name="ForeignTransferResponse", Namespace=XmlNs.Cdc, Order=0), XmlElement("ForeignTransferResponse", Namespace=XmlNs.Cdc)] public GetPaymentStatusReportResponseType ForeignTransferResponse1; }
    [MessageContract(IsWrapped=false)] public partial class InternalTransferRequest { [MessageBodyMember(Namespace=XmlNs.Cdc, Order=0), XmlElement(Namespace=XmlNs.Cdc)] public TransferRequestType InternalTransfer; }
    [MessageContract(IsWrapped=false)] public partial class InternalTransferResponse { [MessageBodyMember(Name="InternalTransferResponse", Namespace=XmlNs.Cdc, Order=0), XmlElement("InternalTransferResponse", Namespace=XmlNs.Cdc)] public GetPaymentStatusReportResponseType InternalTransferResponse1; }
    [MessageContract(IsWrapped=false)] public partial class SEPATransferRequest { [MessageBodyMember(Namespace=XmlNs.Cdc, Order=0), XmlElement(Namespace=XmlNs.Cdc)] public TransferRequestType SEPATransfer; }
    [MessageContract(IsWrapped=false)] public partial class SEPATransferResponse { [MessageBodyMember(Name="SEPATransferResponse", Namespace=XmlNs.Cdc, Order=0), XmlElement("SEPATransferResponse", Namespace=XmlNs.Cdc)] public GetPaymentStatusReportResponseType SEPATransferResponse1; }
    [MessageContract(IsWrapped=false)] public partial class MT101TransferRequest { [MessageBodyMember(Namespace=XmlNs.Cdc, Order=0), XmlElement(Namespace=XmlNs.Cdc)] public TransferRequestType MT101Transfer; }
    [MessageContract(IsWrapped=false)] public partial class MT101TransferResponse { [MessageBodyMember(Name="MT101TransferResponse", Namespace=XmlNs.Cdc, Order=0), XmlElement("MT101TransferResponse", Namespace=XmlNs.Cdc)] public GetPaymentStatusReportResponseType MT101TransferResponse1; }
    [MessageContract(IsWrapped=false)] public partial class DirectDebitInitiationRequest { [MessageBodyMember(Namespace=XmlNs.Cdc, Order=0), XmlElement(Namespace=XmlNs.Cdc)] public DirectDebitInitiationRequestType DirectDebitInitiation; }
    [MessageContract(IsWrapped=false)] public partial class DirectDebitInitiationResponse { [MessageBodyMember(Name="DirectDebitInitiationResponse", Namespace=XmlNs.Cdc, Order=0), XmlElement("DirectDebitInitiationResponse", Namespace=XmlNs.Cdc)] public GetPaymentStatusReportResponseType DirectDebitInitiationResponse1; }
    [MessageContract(IsWrapped=false)] public partial class GetExchangeRateRequest { [MessageBodyMember(Namespace=XmlNs.Cdc, Order=0), XmlElement(Namespace=XmlNs.Cdc)] public GetExchangeRateRequestType GetExchangeRate; }
    [MessageContract(IsWrapped=false)] public partial class GetExchangeRateResponse { [MessageBodyMember(Name="GetExchangeRateResponse", Namespace=XmlNs.Cdc, Order=0), XmlElement("GetExchangeRateResponse", Namespace=XmlNs.Cdc)] public GetExchangeRateResponseType GetExchangeRateResponse1; }
    [MessageContract(IsWrapped=false)] public partial class ExchangeTransferRequest { [MessageBodyMember(Namespace=XmlNs.Cdc, Order=0), XmlElement(Namespace=XmlNs.Cdc)] public ExchangeTransferRequestType ExchangeTransfer; }
    [MessageContract(IsWrapped=false)] public partial class ExchangeTransferResponse { [MessageBodyMember(Name="ExchangeTransferResponse", Namespace=XmlNs.Cdc, Order=0), XmlElement("ExchangeTransferResponse", Namespace=XmlNs.Cdc)] public ExchangeTransferResponseType ExchangeTransferResponse1; }
    [MessageContract(IsWrapped=false)] public partial class GetIntrestRateRequest { [MessageBodyMember(Namespace=XmlNs.Cdc, Order=0), XmlElement(Namespace=XmlNs.Cdc)] public GetIntrestRateRequestType GetIntrestRate; }
    [MessageContract(IsWrapped=false)] public partial class GetIntrestRateResponse { [MessageBodyMember(Name="GetIntrestRateResponse", Namespace=XmlNs.Cdc, Order=0), XmlElement("GetIntrestRateResponse", Namespace=XmlNs.Cdc)] public GetIntrestRateResponseType GetIntrestRateResponse1; }
    [MessageContract(IsWrapped=false)] public partial class DepositTransferRequest { [MessageBodyMember(Namespace=XmlNs.Cdc, Order=0), XmlElement(Namespace=XmlNs.Cdc)] public DepositTransferRequestType DepositTransfer; }
    [MessageContract(IsWrapped=false)] public partial class DepositTransferResponse { [MessageBodyMember(Name="DepositTransferResponse", Namespace=XmlNs.Cdc, Order=0), XmlElement("DepositTransferResponse", Namespace=XmlNs.Cdc)] public DepositTransferResponseType DepositTransferResponse1; }

    // Operations that no caller uses: their documents are not modelled.
    [XmlType(Namespace=XmlNs.Cdc)] public partial class GetDocumentListType { }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class DocumentListResponseType { }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class PrepareReportType { }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class PrepareReportResponseType { }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class GetDocumentType { }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class GetDocumentResponseType { }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class ImportTransfersInitiationRequestType { }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class ImportTransfersInitiationResponseType { }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class FileTransferInitiationRequestType { }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class FileTransferInitiationResponseType { }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class DirectDebitInitiationRequestType { }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class GetExchangeRateRequestType { }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class GetExchangeRateResponseType { }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class ExchangeTransferRequestType { }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class ExchangeTransferResponseType { }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class GetIntrestRateRequestType { }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class GetIntrestRateResponseType { }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class DepositTransferRequestType { }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class DepositTransferResponseType { }

    // CDC header (ING) and the request/response types of the used operations.
    [XmlType(Namespace=XmlNs.Cdc)] public partial class CcsHeaderType {
        public string FinInstID { get; set; }
        public string PartnerID { get; set; }
        public string PassID { get; set; }
        public ProductIdType ProdID { get; set; }
    }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class ProductIdType {
        [XmlAttribute] public string manufacturer { get; set; }
        [XmlText] public string Value { get; set; }
    }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class GetAccountBalanceRequestType { [XmlElement(Namespace=XmlNs.Camt003)] public Document Document { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class GetAccountBalanceResponseType { [XmlElement(Namespace=XmlNs.Camt004)] public Document1 Document { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class GetAccountReportRequestType { public Document3 Document { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class GetAccountReportResponseType { [XmlElement(Namespace=XmlNs.Camt052)] public Document4 Document { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class GetStatementRequestType { public Document5 Document { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class GetStatementResponseType { [XmlElement("Document", typeof(Document6), Namespace=XmlNs.Camt053)] public object Item { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class GetPaymentStatusReportRequestType { public Document12 Document { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class GetPaymentStatusReportResponseType { [XmlElement(Namespace=XmlNs.Pain002)] public Document13 Document { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class TransferRequestType { [XmlElement(Namespace=XmlNs.Pain001)] public Document17 Document { get; set; } }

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

    // CDC query documents: GetAccountReport, GetStatement, GetPaymentStatusReport.
    [XmlType(Namespace=XmlNs.Cdc)] public partial class Document3 { public GetAccountReport GetAcctRpt { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class GetAccountReport {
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
    [XmlType(Namespace=XmlNs.Cdc)] public partial class Document5 { public GetStatement GetStmt { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class GetStatement {
        public MessageIdentyfication1 MsgId { get; set; }
        public StatementQueryDefinition StmtQryDef { get; set; }
    }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class MessageIdentyfication1 { public string Id { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class StatementQueryDefinition { public StatementCriteria StmtCrit { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class StatementCriteria { public NewCriteria1 NewCrit { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class NewCriteria1 { public SearchCriteria1 SchCrit { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class SearchCriteria1 {
        public AccountIdentification1 AcctId { get; set; }
        public StatementValueSearch StmtValDt { get; set; }
        public StatementFormat StmtFrmt { get; set; }
    }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class AccountIdentification1 { public AccountIdentification3Choice1 EQ { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class AccountIdentification3Choice1 {
        [XmlElement("IBAN", typeof(string)), XmlChoiceIdentifier("ItemElementName")] public object Item { get; set; }
        [XmlIgnore] public ItemChoiceType22 ItemElementName { get; set; }
    }
    [XmlType(Namespace=XmlNs.Cdc, IncludeInSchema=false)] public enum ItemChoiceType22 { IBAN }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class StatementValueSearch { public DatePeriodDetails4 DtSch { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class DatePeriodDetails4 { [XmlElement("Dt", typeof(DateTime), DataType="date"), XmlElement("FrToDt", typeof(DatePeriodDetails2))] public object Item { get; set; } }
    public enum StatementFormat { XML, PDF }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class Document12 { public GetPaymentStatusReport GetPayStsRpt { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class GetPaymentStatusReport {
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

    // camt.053: BankToCustomerStatement.
    [XmlType(Namespace=XmlNs.Camt053)] public partial class Document6 { public BankToCustomerStatementV02 BkToCstmrStmt { get; set; } }
    [XmlType(Namespace=XmlNs.Camt053)] public partial class BankToCustomerStatementV02 { [XmlElement("Stmt")] public AccountStatement2[] Stmt { get; set; } }
    [XmlType(Namespace=XmlNs.Camt053)] public partial class AccountStatement2 {
        public string Id { get; set; }
        [XmlElement("Ntry")] public ReportEntry21[] Ntry { get; set; }
    }
    [XmlType(TypeName="ReportEntry2", Namespace=XmlNs.Camt053)] public partial class ReportEntry21 {
        public ActiveOrHistoricCurrencyAndAmount3 Amt { get; set; }
        public CreditDebitCode CdtDbtInd { get; set; }
        public DateAndDateTimeChoice1 BookgDt { get; set; }
        public DateAndDateTimeChoice1 ValDt { get; set; }
        public BankTransactionCodeStructure41 BkTxCd { get; set; }
        [XmlElement("NtryDtls")] public EntryDetails11[] NtryDtls { get; set; }
    }
    [XmlType(TypeName="BankTransactionCodeStructure4", Namespace=XmlNs.Camt053)] public partial class BankTransactionCodeStructure41 { public BankTransactionCodeStructure51 Domn { get; set; } }
    [XmlType(TypeName="BankTransactionCodeStructure5", Namespace=XmlNs.Camt053)] public partial class BankTransactionCodeStructure51 { public string Cd { get; set; } }
    [XmlType(TypeName="DateAndDateTimeChoice", Namespace=XmlNs.Camt053)] public partial class DateAndDateTimeChoice1 {
        [XmlElement("Dt", typeof(DateTime), DataType="date"), XmlElement("DtTm", typeof(DateTime)), XmlChoiceIdentifier("ItemElementName")] public DateTime Item { get; set; }
        [XmlIgnore] public ItemChoiceType4 ItemElementName { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt053, IncludeInSchema=false)] public enum ItemChoiceType4 { Dt, DtTm }
    [XmlType(TypeName="EntryDetails1", Namespace=XmlNs.Camt053)] public partial class EntryDetails11 { [XmlElement("TxDtls")] public EntryTransaction21[] TxDtls { get; set; } }
    [XmlType(TypeName="EntryTransaction2", Namespace=XmlNs.Camt053)] public partial class EntryTransaction21 {
        public TransactionReferences21 Refs { get; set; }
        public TransactionParty21 RltdPties { get; set; }
        public RemittanceInformation51 RmtInf { get; set; }
    }
    [XmlType(TypeName="TransactionReferences2", Namespace=XmlNs.Camt053)] public partial class TransactionReferences21 {
        public string InstrId { get; set; }
        public string TxId { get; set; }
    }
    [XmlType(TypeName="TransactionParty2", Namespace=XmlNs.Camt053)] public partial class TransactionParty21 {
        public PartyIdentification321 Dbtr { get; set; }
        public CashAccount161 DbtrAcct { get; set; }
        public PartyIdentification321 Cdtr { get; set; }
        public CashAccount161 CdtrAcct { get; set; }
    }
    [XmlType(TypeName="PartyIdentification32", Namespace=XmlNs.Camt053)] public partial class PartyIdentification321 {
        public string Nm { get; set; }
        public PostalAddress61 PstlAdr { get; set; }
        public Party6Choice1 Id { get; set; }
    }
    [XmlType(TypeName="PostalAddress6", Namespace=XmlNs.Camt053)] public partial class PostalAddress61 {
        public string Ctry { get; set; }
        [XmlElement("AdrLine")] public string[] AdrLine { get; set; }
    }
    [XmlType(TypeName="Party6Choice", Namespace=XmlNs.Camt053)] public partial class Party6Choice1 { [XmlElement("OrgId", typeof(OrganisationIdentification41))] public object Item { get; set; } }
    [XmlType(TypeName="OrganisationIdentification4", Namespace=XmlNs.Camt053)] public partial class OrganisationIdentification41 { }
    [XmlType(TypeName="CashAccount16", Namespace=XmlNs.Camt053)] public partial class CashAccount161 { public AccountIdentification4Choice1 Id { get; set; } }
    [XmlType(TypeName="AccountIdentification4Choice", Namespace=XmlNs.Camt053)] public partial class AccountIdentification4Choice1 { [XmlElement("IBAN", typeof(string)), XmlElement("Othr", typeof(GenericAccountIdentification11))] public object Item { get; set; } }
    [XmlType(TypeName="GenericAccountIdentification1", Namespace=XmlNs.Camt053)] public partial class GenericAccountIdentification11 { public string Id { get; set; } }
    [XmlType(TypeName="RemittanceInformation5", Namespace=XmlNs.Camt053)] public partial class RemittanceInformation51 { [XmlElement("Ustrd")] public string[] Ustrd { get; set; } }

    // pain.001: CustomerCreditTransferInitiation (every transfer operation).
    [XmlType(TypeName="Document", Namespace=XmlNs.Pain001)] public partial class Document17 { public CustomerCreditTransferInitiationV03 CstmrCdtTrfInitn { get; set; } }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class CustomerCreditTransferInitiationV03 {
        public GroupHeader32 GrpHdr { get; set; }
        [XmlElement("PmtInf")] public PaymentInstructionInformation3[] PmtInf { get; set; }
    }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class GroupHeader32 {
        public string MsgId { get; set; }
        public DateTime CreDtTm { get; set; }
        public string NbOfTxs { get; set; }
        public PartyIdentification325 InitgPty { get; set; }
    }
    [XmlType(TypeName="PartyIdentification32", Namespace=XmlNs.Pain001)] public partial class PartyIdentification325 {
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
        public PartyIdentification325 Dbtr { get; set; }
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
        public ClearingSystemMemberIdentification23 ClrSysMmbId { get; set; }
        public string Nm { get; set; }
        public PostalAddress63 PstlAdr { get; set; }
    }
    [XmlType(TypeName="ClearingSystemMemberIdentification2", Namespace=XmlNs.Pain001)] public partial class ClearingSystemMemberIdentification23 {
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
        public PartyIdentification325 Cdtr { get; set; }
        public CashAccount163 CdtrAcct { get; set; }
        public string InstrForDbtrAgt { get; set; }
        public Purpose2Choice2 Purp { get; set; }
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
    [XmlType(TypeName="Purpose2Choice", Namespace=XmlNs.Pain001)] public partial class Purpose2Choice2 {
        [XmlElement("Cd", typeof(string)), XmlElement("Prtry", typeof(string)), XmlChoiceIdentifier("ItemElementName")] public string Item { get; set; }
        [XmlIgnore] public ItemChoiceType54 ItemElementName { get; set; }
    }
    [XmlType(Namespace=XmlNs.Pain001, IncludeInSchema=false)] public enum ItemChoiceType54 { Cd, Prtry }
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
        [XmlElement("Strd")] public StructuredRemittanceInformation73[] Strd { get; set; }
    }
    [XmlType(TypeName="StructuredRemittanceInformation7", Namespace=XmlNs.Pain001)] public partial class StructuredRemittanceInformation73 {
        [XmlElement("RfrdDocInf")] public ReferredDocumentInformation33[] RfrdDocInf { get; set; }
        public RemittanceAmount13 RfrdDocAmt { get; set; }
        public PartyIdentification325 Invcr { get; set; }
    }
    [XmlType(TypeName="ReferredDocumentInformation3", Namespace=XmlNs.Pain001)] public partial class ReferredDocumentInformation33 { public string Nb { get; set; } }
    [XmlType(TypeName="RemittanceAmount1", Namespace=XmlNs.Pain001)] public partial class RemittanceAmount13 { public ActiveOrHistoricCurrencyAndAmount3 TaxAmt { get; set; } }

    // pain.002: CustomerPaymentStatusReport (answer of every transfer and of GetPaymentStatusReport).
    [XmlType(TypeName="Document", Namespace=XmlNs.Pain002)] public partial class Document13 { public CustomerPaymentStatusReportV03 CstmrPmtStsRpt { get; set; } }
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
