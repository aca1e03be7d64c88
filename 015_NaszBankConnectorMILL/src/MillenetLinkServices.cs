// Clients of the Millennium Accounts, Statements and Payments services, used by CDCMILL. The tree holds no WSDL
// or XSD, so these are written from their caller in the form svcutil gives for XmlSerializer: each operation sends
// and receives one document as the SOAP body, element names are the member names, ISO 20022 documents sit in
// their message namespaces. Only the members the code uses are here. The contract names and actions (WCF's
// defaults) and the namespaces of the bank's own query documents are assumed.
namespace NaszBankConnectorMILL {
    internal static class XmlNs {
        public const string Cdc = "urn:ca:std:cdc:tech:xsd:cdc.001.01";
        public const string Camt003 = "urn:swift:xsd:camt.003.001.04";
        public const string Camt004 = "urn:swift:xsd:camt.004.001.04";
        public const string Camt052 = "urn:iso:std:iso:20022:tech:xsd:camt.052.001.02";
        public const string Pain001 = "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03";
        public const string Pain002 = "urn:iso:std:iso:20022:tech:xsd:pain.002.001.02";
    }
}

namespace NaszBankConnectorMILL.Accounts {
    using System;
    using System.ServiceModel;
    using System.Xml.Serialization;

    [ServiceContract(Name="IAccounts", ConfigurationName="Accounts.IAccounts")]
    public interface IAccounts {
        [OperationContract, XmlSerializerFormat(SupportFaults=true)] GetAccountResponse GetAccount(GetAccountRequest request);
        [OperationContract, XmlSerializerFormat(SupportFaults=true)] GetAccountHistoryResponse GetAccountHistory(GetAccountHistoryRequest request);
    }
    public partial class AccountsClient : ClientBase<IAccounts>, IAccounts {
        public AccountsClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }
        GetAccountResponse IAccounts.GetAccount(GetAccountRequest request) { return base.Channel.GetAccount(request); }
        GetAccountHistoryResponse IAccounts.GetAccountHistory(GetAccountHistoryRequest request) { return base.Channel.GetAccountHistory(request); }
        public Document3 GetAccount(Document2 Document) { return ((IAccounts)this).GetAccount(new GetAccountRequest { Document = Document }).Document; }
        public Document1 GetAccountHistory(Document Document) { return ((IAccounts)this).GetAccountHistory(new GetAccountHistoryRequest { Document = Document }).Document; }
    }
    // The XmlElement beside MessageBodyMember repeats the body namespace, which Mono's WCF reads only from there.
    [MessageContract(IsWrapped=false)] public partial class GetAccountRequest { [MessageBodyMember(Namespace=XmlNs.Camt003, Order=0), XmlElement(Namespace=XmlNs.Camt003)] public Document2 Document; }
    [MessageContract(IsWrapped=false)] public partial class GetAccountResponse { [MessageBodyMember(Namespace=XmlNs.Camt004, Order=0), XmlElement(Namespace=XmlNs.Camt004)] public Document3 Document; }
    [MessageContract(IsWrapped=false)] public partial class GetAccountHistoryRequest { [MessageBodyMember(Namespace=XmlNs.Cdc, Order=0), XmlElement(Namespace=XmlNs.Cdc)] public Document Document; }
    [MessageContract(IsWrapped=false)] public partial class GetAccountHistoryResponse { [MessageBodyMember(Namespace=XmlNs.Camt052, Order=0), XmlElement(Namespace=XmlNs.Camt052)] public Document1 Document; }

    // camt.003: GetAccount.
    [XmlType(TypeName="Document", Namespace=XmlNs.Camt003)] public partial class Document2 { public GetAccountV04 GetAcct { get; set; } }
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
        [XmlIgnore] public ItemChoiceType15 ItemElementName { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt003, IncludeInSchema=false)] public enum ItemChoiceType15 { EQ }
    [XmlType(Namespace=XmlNs.Camt003)] public partial class AccountIdentification1Choice {
        [XmlElement("BBAN", typeof(string)), XmlElement("DmstAcct", typeof(string)), XmlElement("IBAN", typeof(string)), XmlElement("UPIC", typeof(string)), XmlChoiceIdentifier("ItemElementName")] public object Item { get; set; }
        // The choice enum is LanteDex's own copy of the camt.003 one.
        [XmlIgnore] public LanteDex.DataStructures.ItemChoiceType ItemElementName { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt003)] public partial class BalanceDetails4 {
        [XmlElement("BalTp")] public BalanceType3Choice[] BalTp { get; set; }
        public BalanceCounterparty1Code CtrPtyTp { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt003)] public partial class BalanceType3Choice { [XmlElement("Cd", typeof(BalanceType10Code)), XmlElement("Prtry", typeof(string))] public object Item { get; set; } }
    public enum BalanceType10Code { OPNG, AVLB, BOOK }
    public enum BalanceCounterparty1Code { BILA, MULT }

    // camt.004: ReturnAccount.
    [XmlType(TypeName="Document", Namespace=XmlNs.Camt004)] public partial class Document3 { public ReturnAccountV04 RtrAcct { get; set; } }
    [XmlType(Namespace=XmlNs.Camt004)] public partial class ReturnAccountV04 { [XmlElement("BizRpt", typeof(Accounts4))] public object Item { get; set; } }
    [XmlType(Namespace=XmlNs.Camt004)] public partial class Accounts4 { [XmlElement("AcctRpt")] public AccountReport7[] AcctRpt { get; set; } }
    [XmlType(Namespace=XmlNs.Camt004)] public partial class AccountReport7 { [XmlElement("AcctOrErr", typeof(CashAccountDetails4))] public object Item { get; set; } }
    [XmlType(Namespace=XmlNs.Camt004)] public partial class CashAccountDetails4 {
        public string Ccy { get; set; }
        [XmlElement("MulBal")] public CashBalanceDetails6[] MulBal { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt004)] public partial class CashBalanceDetails6 {
        public decimal Amt { get; set; }
        public BalanceType3Choice1 Tp { get; set; }
    }
    [XmlType(TypeName="BalanceType3Choice", Namespace=XmlNs.Camt004)] public partial class BalanceType3Choice1 { [XmlElement("Cd", typeof(BalanceType10Code)), XmlElement("Prtry", typeof(string))] public object Item { get; set; } }

    // The bank's account report query.
    [XmlType(TypeName="Document", Namespace=XmlNs.Cdc)] public partial class Document { public GetAccountReport GetAcctRpt { get; set; } }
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
        [XmlIgnore] public ItemChoiceType ItemElementName { get; set; }
    }
    [XmlType(Namespace=XmlNs.Cdc, IncludeInSchema=false)] public enum ItemChoiceType { IBAN }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class AccountReportValueSearch { public DatePeriodDetails DtSch { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class DatePeriodDetails {
        [XmlElement(DataType="date")] public DateTime FrDt { get; set; }
        [XmlElement(DataType="date")] public DateTime ToDt { get; set; }
    }

    // camt.052: BankToCustomerAccountReport.
    [XmlType(TypeName="Document", Namespace=XmlNs.Camt052)] public partial class Document1 { public BankToCustomerAccountReportV02 BkToCstmrAcctRpt { get; set; } }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class BankToCustomerAccountReportV02 { [XmlElement("Rpt")] public AccountReport11[] Rpt { get; set; } }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class AccountReport11 {
        [XmlElement("Bal")] public CashBalance3[] Bal { get; set; }
        [XmlElement("Ntry")] public ReportEntry2[] Ntry { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class CashBalance3 {
        public ActiveOrHistoricCurrencyAndAmount Amt { get; set; }
        public DateAndDateTimeChoice Dt { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class ActiveOrHistoricCurrencyAndAmount {
        [XmlAttribute] public string Ccy { get; set; }
        [XmlText] public decimal Value { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class DateAndDateTimeChoice {
        [XmlElement("Dt", typeof(DateTime), DataType="date"), XmlElement("DtTm", typeof(DateTime)), XmlChoiceIdentifier("ItemElementName")] public DateTime Item { get; set; }
        [XmlIgnore] public ItemChoiceType1 ItemElementName { get; set; }
    }
    [XmlType(Namespace=XmlNs.Camt052, IncludeInSchema=false)] public enum ItemChoiceType1 { Dt, DtTm }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class ReportEntry2 {
        public ActiveOrHistoricCurrencyAndAmount Amt { get; set; }
        public EntryStatus2Code Sts { get; set; }
        public DateAndDateTimeChoice BookgDt { get; set; }
        public DateAndDateTimeChoice ValDt { get; set; }
        public BankTransactionCodeStructure4 BkTxCd { get; set; }
        [XmlElement("NtryDtls")] public EntryDetails1[] NtryDtls { get; set; }
    }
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
    [XmlType(Namespace=XmlNs.Camt052)] public partial class GenericAccountIdentification1 { public string Id { get; set; } }
    [XmlType(Namespace=XmlNs.Camt052)] public partial class RemittanceInformation5 { [XmlElement("Ustrd")] public string[] Ustrd { get; set; } }
}

namespace NaszBankConnectorMILL.Statements {
    using System;
    using System.ServiceModel;
    using System.Xml.Serialization;

    [ServiceContract(Name="IStatements", ConfigurationName="Statements.IStatements")]
    public interface IStatements {
        [OperationContract, XmlSerializerFormat(SupportFaults=true)] GetStatementResponse GetStatement(GetStatementRequest request);
    }
    public partial class StatementsClient : ClientBase<IStatements>, IStatements {
        public StatementsClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }
        GetStatementResponse IStatements.GetStatement(GetStatementRequest request) { return base.Channel.GetStatement(request); }
        public Document1 GetStatement(Document Document) { return ((IStatements)this).GetStatement(new GetStatementRequest { Document = Document }).Document; }
    }
    [MessageContract(IsWrapped=false)] public partial class GetStatementRequest { [MessageBodyMember(Namespace=XmlNs.Cdc, Order=0), XmlElement(Namespace=XmlNs.Cdc)] public Document Document; }
    [MessageContract(IsWrapped=false)] public partial class GetStatementResponse { [MessageBodyMember(Namespace=XmlNs.Cdc, Order=0), XmlElement(Namespace=XmlNs.Cdc)] public Document1 Document; }

    // The statement query and its answer, the statement file (MT940 when StmtFrmt asks for it).
    [XmlType(TypeName="Document", Namespace=XmlNs.Cdc)] public partial class Document { public GetStatement GetStmt { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class GetStatement {
        public MessageIdentyfication MsgId { get; set; }
        public StatementQueryDefinition StmtQryDef { get; set; }
    }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class MessageIdentyfication { public string Id { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class StatementQueryDefinition { public StatementCriteria StmtCrit { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class StatementCriteria { public NewCriteria NewCrit { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class NewCriteria { public SearchCriteria SchCrit { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class SearchCriteria {
        public AccountIdentification AcctId { get; set; }
        public StatementValueSearch StmtValDt { get; set; }
        public StatementFormat StmtFrmt { get; set; }
    }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class AccountIdentification { public AccountIdentification3Choice EQ { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class AccountIdentification3Choice {
        [XmlElement("IBAN", typeof(string)), XmlChoiceIdentifier("ItemElementName")] public object Item { get; set; }
        [XmlIgnore] public ItemChoiceType ItemElementName { get; set; }
    }
    [XmlType(Namespace=XmlNs.Cdc, IncludeInSchema=false)] public enum ItemChoiceType { IBAN }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class StatementValueSearch { public DatePeriodDetails DtSch { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class DatePeriodDetails {
        [XmlElement(DataType="date")] public DateTime FrDt { get; set; }
        [XmlElement(DataType="date")] public DateTime ToDt { get; set; }
    }
    public enum StatementFormat { XML, PDF, MT940 }
    [XmlType(TypeName="Document", Namespace=XmlNs.Cdc)] public partial class Document1 { public BankToCustomerDocument Rpt { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class BankToCustomerDocument { [XmlElement("RptDtls")] public ReportDetails[] RptDtls { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class ReportDetails { [XmlElement(DataType="base64Binary")] public byte[] RptFile { get; set; } }
}

namespace NaszBankConnectorMILL.Payments {
    using System;
    using System.ServiceModel;
    using System.Xml.Serialization;

    [ServiceContract(Name="IPayments", ConfigurationName="Payments.IPayments")]
    public interface IPayments {
        [OperationContract, XmlSerializerFormat(SupportFaults=true)] PaymentStatusReportResponse CreditTransfer(CreditTransferRequest request);
        [OperationContract, XmlSerializerFormat(SupportFaults=true)] PaymentStatusReportResponse GetPaymentStatusReport(GetPaymentStatusReportRequest request);
    }
    public partial class PaymentsClient : ClientBase<IPayments>, IPayments {
        public PaymentsClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }
        PaymentStatusReportResponse IPayments.CreditTransfer(CreditTransferRequest request) { return base.Channel.CreditTransfer(request); }
        PaymentStatusReportResponse IPayments.GetPaymentStatusReport(GetPaymentStatusReportRequest request) { return base.Channel.GetPaymentStatusReport(request); }
        public pain00200102 CreditTransfer(CustomerCreditTransferInitiationV03 CstmrCdtTrfInitn) { return ((IPayments)this).CreditTransfer(new CreditTransferRequest { CstmrCdtTrfInitn = CstmrCdtTrfInitn }).PmtStsRpt; }
        public pain00200102 GetPaymentStatusReport(GetPaymentStatusReport GetPayStsRpt) { return ((IPayments)this).GetPaymentStatusReport(new GetPaymentStatusReportRequest { GetPayStsRpt = GetPayStsRpt }).PmtStsRpt; }
    }
    [MessageContract(IsWrapped=false)] public partial class CreditTransferRequest { [MessageBodyMember(Namespace=XmlNs.Pain001, Order=0), XmlElement(Namespace=XmlNs.Pain001)] public CustomerCreditTransferInitiationV03 CstmrCdtTrfInitn; }
    [MessageContract(IsWrapped=false)] public partial class GetPaymentStatusReportRequest { [MessageBodyMember(Namespace=XmlNs.Cdc, Order=0), XmlElement(Namespace=XmlNs.Cdc)] public GetPaymentStatusReport GetPayStsRpt; }
    [MessageContract(IsWrapped=false)] public partial class PaymentStatusReportResponse { [MessageBodyMember(Name="pain.002.001.02", Namespace=XmlNs.Pain002, Order=0), XmlElement("pain.002.001.02", Namespace=XmlNs.Pain002)] public pain00200102 PmtStsRpt; }

    // The status query.
    [XmlType(Namespace=XmlNs.Cdc)] public partial class GetPaymentStatusReport {
        public GrpHeader1 GrpHdr { get; set; }
        public OriginalGrpInfoAndStatus1 OrgnlGrpInfAndSts { get; set; }
    }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class GrpHeader1 { public MessageId1 MsgId { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class MessageId1 { public string Id { get; set; } }
    [XmlType(Namespace=XmlNs.Cdc)] public partial class OriginalGrpInfoAndStatus1 { public string OrgnlMsgId { get; set; } }

    // pain.002.001.02: the status report (answer of both operations).
    [XmlType(TypeName="pain.002.001.02", Namespace=XmlNs.Pain002)] public partial class pain00200102 {
        public OriginalGroupReferenceInformation1 OrgnlGrpInfAndSts { get; set; }
        [XmlElement("TxInfAndSts")] public PaymentTransactionInformation1[] TxInfAndSts { get; set; }
    }
    [XmlType(Namespace=XmlNs.Pain002)] public partial class OriginalGroupReferenceInformation1 {
        public string OrgnlMsgNmId { get; set; }
        public TransactionGroupStatus1Code GrpSts { get; set; }
    }
    public enum TransactionGroupStatus1Code { ACTC, RCVD, PART, RJCT, PDNG, ACCP, ACSP, ACSC, ACWC }
    [XmlType(Namespace=XmlNs.Pain002)] public partial class PaymentTransactionInformation1 {
        public string OrgnlInstrId { get; set; }
        public string OrgnlEndToEndId { get; set; }
        public TransactionIndividualStatus1Code TxSts { get; set; }
        [XmlElement("StsRsnInf")] public StatusReasonInformation1[] StsRsnInf { get; set; }
    }
    public enum TransactionIndividualStatus1Code { ACTC, RJCT, PDNG, ACCP, ACSP, ACSC, ACWC }
    [XmlType(Namespace=XmlNs.Pain002)] public partial class StatusReasonInformation1 { [XmlElement("AddtlStsRsnInf")] public string[] AddtlStsRsnInf { get; set; } }

    // pain.001: CustomerCreditTransferInitiation.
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
    [XmlType(Namespace=XmlNs.Pain001)] public partial class Party6Choice { [XmlElement("OrgId", typeof(OrganisationIdentification4))] public object Item { get; set; } }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class OrganisationIdentification4 { [XmlElement("Othr")] public GenericOrganisationIdentification1[] Othr { get; set; } }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class GenericOrganisationIdentification1 { public string Id { get; set; } }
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
        public string Nm { get; set; }
        public PostalAddress6 PstlAdr { get; set; }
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
        public Purpose2Choice Purp { get; set; }
        public RemittanceInformation5 RmtInf { get; set; }
    }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class PaymentIdentification1 { public string EndToEndId { get; set; } }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class PaymentTypeInformation19 {
        public Priority2Code InstrPrty { get; set; }
        [XmlIgnore] public bool InstrPrtySpecified { get; set; }
        public ServiceLevel8Choice SvcLvl { get; set; }
    }
    [XmlType(Namespace=XmlNs.Pain001)] public enum Priority2Code { HIGH, NORM }
    [XmlType(Namespace=XmlNs.Pain001)] public enum ChargeBearerType1Code { DEBT, CRED, SHAR, SLEV }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class ServiceLevel8Choice {
        [XmlElement("Cd", typeof(string)), XmlElement("Prtry", typeof(string)), XmlChoiceIdentifier("ItemElementName")] public string Item { get; set; }
        [XmlIgnore] public ItemChoiceType4 ItemElementName { get; set; }
    }
    [XmlType(Namespace=XmlNs.Pain001, IncludeInSchema=false)] public enum ItemChoiceType4 { Cd, Prtry }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class AmountType3Choice { [XmlElement("InstdAmt", typeof(ActiveOrHistoricCurrencyAndAmount))] public object Item { get; set; } }
    [XmlType(Namespace=XmlNs.Pain001)] public partial class ActiveOrHistoricCurrencyAndAmount {
        [XmlAttribute] public string Ccy { get; set; }
        [XmlText] public decimal Value { get; set; }
    }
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
