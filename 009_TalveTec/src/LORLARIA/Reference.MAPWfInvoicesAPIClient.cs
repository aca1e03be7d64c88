#pragma warning disable 1591

namespace TalveTec.LORLARIA {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.comarch.pl/dms/services/wf")]
    public partial class ArrayOfVatRegisterCpInStatementViewModel {
        
        private VatRegisterCpInStatementViewModel[] itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("VatRegisterCpInStatementViewModel", Order=0)]
        public VatRegisterCpInStatementViewModel[] Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.comarch.pl/dms/services/wf")]
    public partial class VatRegisterCpInStatementViewModel {
        
        private string invoiceNumberField;
        
        private string invoiceNumberOriginalField;
        
        private System.Nullable<System.DateTime> dateOfIssueField;
        
        private System.Nullable<decimal> netPrice22Field;
        
        private System.Nullable<decimal> vAT22Field;
        
        private System.Nullable<decimal> netPrice7Field;
        
        private System.Nullable<decimal> vAT7Field;
        
        private System.Nullable<decimal> netPrice3Field;
        
        private System.Nullable<decimal> vAT3Field;
        
        private System.Nullable<decimal> netPrice0Field;
        
        private System.Nullable<decimal> netPriceZwField;
        
        private System.Nullable<decimal> netPriceNpField;
        
        private System.Nullable<decimal> netPriceOtherField;
        
        private System.Nullable<decimal> totalPriceField;
        
        private System.Nullable<decimal> totalVATField;
        
        private string registerNumberField;
        
        private string contractorNameField;
        
        private string contractorNIPField;
        
        private System.Nullable<decimal> totalPriceOriginalField;
        
        private string currencyISOCodeField;
        
        private System.Nullable<decimal> wNTCurrencyUsageField;
        
        private System.Nullable<decimal> iMPOSTravelAgencyUsageField;
        
        private string invoiceNumberCorrectedField;
        
        private string invoiceNumberOriginalCorrectedField;
        
        private System.Nullable<System.DateTime> dateOfIssueCorrectedField;
        
        private string internalTransactionField;
        
        private string otherOperationsField;
        
        private System.Nullable<decimal> netPriceSaleOfServicesToIndividualsConsumersFromOSSField;
        
        private System.Nullable<decimal> vATSaleOfServicesToIndividualsConsumersFromOSSField;
        
        private System.Nullable<decimal> netPriceSaleOfGoodsToIndividualsConsumersFromOSSField;
        
        private System.Nullable<decimal> vATSaleOfGoodsToIndividualsConsumersFromOSSField;
        
        private bool selfInvoicingField;
        
        private bool settlementFlatRateFarmersField;
        
        private bool acceptedFKSIField;
        
        private bool correctingTheInvoiceField;
        
        private bool cashAccountingMethodField;
        
        private string settlementInvoiceJPKField;
        
        private string eKSORNumberField;
        
        private System.Nullable<long> totalNumberGroupField;
        
        private System.Nullable<decimal> totalNetAmountGroupField;
        
        private System.Nullable<decimal> totalTaxAmountGroupField;
        
        private System.Guid vatRegisterIdField;
        
        /// <remarks/>
        public string InvoiceNumber {
            get {
                return this.invoiceNumberField;
            }
            set {
                this.invoiceNumberField = value;
            }
        }
        
        /// <remarks/>
        public string InvoiceNumberOriginal {
            get {
                return this.invoiceNumberOriginalField;
            }
            set {
                this.invoiceNumberOriginalField = value;
            }
        }
        
        /// <remarks/>
        public System.Nullable<System.DateTime> DateOfIssue {
            get {
                return this.dateOfIssueField;
            }
            set {
                this.dateOfIssueField = value;
            }
        }
        
        /// <remarks/>
        public System.Nullable<decimal> NetPrice22 {
            get {
                return this.netPrice22Field;
            }
            set {
                this.netPrice22Field = value;
            }
        }
        
        /// <remarks/>
        public System.Nullable<decimal> VAT22 {
            get {
                return this.vAT22Field;
            }
            set {
                this.vAT22Field = value;
            }
        }
        
        /// <remarks/>
        public System.Nullable<decimal> NetPrice7 {
            get {
                return this.netPrice7Field;
            }
            set {
                this.netPrice7Field = value;
            }
        }
        
        /// <remarks/>
        public System.Nullable<decimal> VAT7 {
            get {
                return this.vAT7Field;
            }
            set {
                this.vAT7Field = value;
            }
        }
        
        /// <remarks/>
        public System.Nullable<decimal> NetPrice3 {
            get {
                return this.netPrice3Field;
            }
            set {
                this.netPrice3Field = value;
            }
        }
        
        /// <remarks/>
        public System.Nullable<decimal> VAT3 {
            get {
                return this.vAT3Field;
            }
            set {
                this.vAT3Field = value;
            }
        }
        
        /// <remarks/>
        public System.Nullable<decimal> NetPrice0 {
            get {
                return this.netPrice0Field;
            }
            set {
                this.netPrice0Field = value;
            }
        }
        
        /// <remarks/>
        public System.Nullable<decimal> NetPriceZw {
            get {
                return this.netPriceZwField;
            }
            set {
                this.netPriceZwField = value;
            }
        }
        
        /// <remarks/>
        public System.Nullable<decimal> NetPriceNp {
            get {
                return this.netPriceNpField;
            }
            set {
                this.netPriceNpField = value;
            }
        }
        
        /// <remarks/>
        public System.Nullable<decimal> NetPriceOther {
            get {
                return this.netPriceOtherField;
            }
            set {
                this.netPriceOtherField = value;
            }
        }
        
        /// <remarks/>
        public System.Nullable<decimal> TotalPrice {
            get {
                return this.totalPriceField;
            }
            set {
                this.totalPriceField = value;
            }
        }
        
        /// <remarks/>
        public System.Nullable<decimal> TotalVAT {
            get {
                return this.totalVATField;
            }
            set {
                this.totalVATField = value;
            }
        }
        
        /// <remarks/>
        public string RegisterNumber {
            get {
                return this.registerNumberField;
            }
            set {
                this.registerNumberField = value;
            }
        }
        
        /// <remarks/>
        public string ContractorName {
            get {
                return this.contractorNameField;
            }
            set {
                this.contractorNameField = value;
            }
        }
        
        /// <remarks/>
        public string ContractorNIP {
            get {
                return this.contractorNIPField;
            }
            set {
                this.contractorNIPField = value;
            }
        }
        
        /// <remarks/>
        public System.Nullable<decimal> TotalPriceOriginal {
            get {
                return this.totalPriceOriginalField;
            }
            set {
                this.totalPriceOriginalField = value;
            }
        }
        
        /// <remarks/>
        public string CurrencyISOCode {
            get {
                return this.currencyISOCodeField;
            }
            set {
                this.currencyISOCodeField = value;
            }
        }
        
        /// <remarks/>
        public System.Nullable<decimal> WNTCurrencyUsage {
            get {
                return this.wNTCurrencyUsageField;
            }
            set {
                this.wNTCurrencyUsageField = value;
            }
        }
        
        /// <remarks/>
        public System.Nullable<decimal> IMPOSTravelAgencyUsage {
            get {
                return this.iMPOSTravelAgencyUsageField;
            }
            set {
                this.iMPOSTravelAgencyUsageField = value;
            }
        }
        
        /// <remarks/>
        public string InvoiceNumberCorrected {
            get {
                return this.invoiceNumberCorrectedField;
            }
            set {
                this.invoiceNumberCorrectedField = value;
            }
        }
        
        /// <remarks/>
        public string InvoiceNumberOriginalCorrected {
            get {
                return this.invoiceNumberOriginalCorrectedField;
            }
            set {
                this.invoiceNumberOriginalCorrectedField = value;
            }
        }
        
        /// <remarks/>
        public System.Nullable<System.DateTime> DateOfIssueCorrected {
            get {
                return this.dateOfIssueCorrectedField;
            }
            set {
                this.dateOfIssueCorrectedField = value;
            }
        }
        
        /// <remarks/>
        public string InternalTransaction {
            get {
                return this.internalTransactionField;
            }
            set {
                this.internalTransactionField = value;
            }
        }
        
        /// <remarks/>
        public string OtherOperations {
            get {
                return this.otherOperationsField;
            }
            set {
                this.otherOperationsField = value;
            }
        }
        
        /// <remarks/>
        public System.Nullable<decimal> NetPriceSaleOfServicesToIndividualsConsumersFromOSS {
            get {
                return this.netPriceSaleOfServicesToIndividualsConsumersFromOSSField;
            }
            set {
                this.netPriceSaleOfServicesToIndividualsConsumersFromOSSField = value;
            }
        }
        
        /// <remarks/>
        public System.Nullable<decimal> VATSaleOfServicesToIndividualsConsumersFromOSS {
            get {
                return this.vATSaleOfServicesToIndividualsConsumersFromOSSField;
            }
            set {
                this.vATSaleOfServicesToIndividualsConsumersFromOSSField = value;
            }
        }
        
        /// <remarks/>
        public System.Nullable<decimal> NetPriceSaleOfGoodsToIndividualsConsumersFromOSS {
            get {
                return this.netPriceSaleOfGoodsToIndividualsConsumersFromOSSField;
            }
            set {
                this.netPriceSaleOfGoodsToIndividualsConsumersFromOSSField = value;
            }
        }
        
        /// <remarks/>
        public System.Nullable<decimal> VATSaleOfGoodsToIndividualsConsumersFromOSS {
            get {
                return this.vATSaleOfGoodsToIndividualsConsumersFromOSSField;
            }
            set {
                this.vATSaleOfGoodsToIndividualsConsumersFromOSSField = value;
            }
        }
        
        /// <remarks/>
        public bool SelfInvoicing {
            get {
                return this.selfInvoicingField;
            }
            set {
                this.selfInvoicingField = value;
            }
        }
        
        /// <remarks/>
        public bool SettlementFlatRateFarmers {
            get {
                return this.settlementFlatRateFarmersField;
            }
            set {
                this.settlementFlatRateFarmersField = value;
            }
        }
        
        /// <remarks/>
        public bool AcceptedFKSI {
            get {
                return this.acceptedFKSIField;
            }
            set {
                this.acceptedFKSIField = value;
            }
        }
        
        /// <remarks/>
        public bool CorrectingTheInvoice {
            get {
                return this.correctingTheInvoiceField;
            }
            set {
                this.correctingTheInvoiceField = value;
            }
        }
        
        /// <remarks/>
        public bool CashAccountingMethod {
            get {
                return this.cashAccountingMethodField;
            }
            set {
                this.cashAccountingMethodField = value;
            }
        }
        
        /// <remarks/>
        public string SettlementInvoiceJPK {
            get {
                return this.settlementInvoiceJPKField;
            }
            set {
                this.settlementInvoiceJPKField = value;
            }
        }
        
        /// <remarks/>
        public string EKSORNumber {
            get {
                return this.eKSORNumberField;
            }
            set {
                this.eKSORNumberField = value;
            }
        }
        
        /// <remarks/>
        public System.Nullable<long> TotalNumberGroup {
            get {
                return this.totalNumberGroupField;
            }
            set {
                this.totalNumberGroupField = value;
            }
        }
        
        /// <remarks/>
        public System.Nullable<decimal> TotalNetAmountGroup {
            get {
                return this.totalNetAmountGroupField;
            }
            set {
                this.totalNetAmountGroupField = value;
            }
        }
        
        /// <remarks/>
        public System.Nullable<decimal> TotalTaxAmountGroup {
            get {
                return this.totalTaxAmountGroupField;
            }
            set {
                this.totalTaxAmountGroupField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid VatRegisterId {
            get {
                return this.vatRegisterIdField;
            }
            set {
                this.vatRegisterIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.comarch.pl/dms/services/wf")]
    public partial class ArrayOfEntryPaymentRegisterViewModel {
        
        private EntryPaymentRegisterViewModel[] itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("EntryPaymentRegisterViewModel", Order=0)]
        public EntryPaymentRegisterViewModel[] Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.comarch.pl/dms/services/wf")]
    public partial class EntryPaymentRegisterViewModel {
        
        private string invoiceNumberField;
        
        private System.DateTime dateField;
        
        private decimal totalAmountField;
        
        private decimal totalAmountORGField;
        
        private string settlementDocumentTypeNameField;
        
        private string settlementDocumentDescriptionField;
        
        private System.Guid settlementDocumentTypeIdField;
        
        private System.Guid registerIdField;
        
        private System.Guid contractorIdField;
        
        private System.Nullable<System.Guid> currencyIdField;
        
        private System.Guid invoiceDocumentIdField;
        
        private System.Guid invoiceTypeIdField;
        
        private System.Guid mPKIdField;
        
        private System.Guid paymentIdField;
        
        /// <remarks/>
        public string InvoiceNumber {
            get {
                return this.invoiceNumberField;
            }
            set {
                this.invoiceNumberField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime Date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
        
        /// <remarks/>
        public decimal TotalAmount {
            get {
                return this.totalAmountField;
            }
            set {
                this.totalAmountField = value;
            }
        }
        
        /// <remarks/>
        public decimal TotalAmountORG {
            get {
                return this.totalAmountORGField;
            }
            set {
                this.totalAmountORGField = value;
            }
        }
        
        /// <remarks/>
        public string SettlementDocumentTypeName {
            get {
                return this.settlementDocumentTypeNameField;
            }
            set {
                this.settlementDocumentTypeNameField = value;
            }
        }
        
        /// <remarks/>
        public string SettlementDocumentDescription {
            get {
                return this.settlementDocumentDescriptionField;
            }
            set {
                this.settlementDocumentDescriptionField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid SettlementDocumentTypeId {
            get {
                return this.settlementDocumentTypeIdField;
            }
            set {
                this.settlementDocumentTypeIdField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid RegisterId {
            get {
                return this.registerIdField;
            }
            set {
                this.registerIdField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid ContractorId {
            get {
                return this.contractorIdField;
            }
            set {
                this.contractorIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.Guid> CurrencyId {
            get {
                return this.currencyIdField;
            }
            set {
                this.currencyIdField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid InvoiceDocumentId {
            get {
                return this.invoiceDocumentIdField;
            }
            set {
                this.invoiceDocumentIdField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid InvoiceTypeId {
            get {
                return this.invoiceTypeIdField;
            }
            set {
                this.invoiceTypeIdField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid MPKId {
            get {
                return this.mPKIdField;
            }
            set {
                this.mPKIdField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid PaymentId {
            get {
                return this.paymentIdField;
            }
            set {
                this.paymentIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.comarch.pl/dms/services/wf")]
    public partial class AccountingStatementViewModel {
        
        private AccountingStatementListViewModel importSummaryField;
        
        private AccountingStatementRealizedListViewModel realizedIncomeField;
        
        private AccountingStatementRealizedListViewModel realizedCostsField;
        
        /// <remarks/>
        public AccountingStatementListViewModel ImportSummary {
            get {
                return this.importSummaryField;
            }
            set {
                this.importSummaryField = value;
            }
        }
        
        /// <remarks/>
        public AccountingStatementRealizedListViewModel RealizedIncome {
            get {
                return this.realizedIncomeField;
            }
            set {
                this.realizedIncomeField = value;
            }
        }
        
        /// <remarks/>
        public AccountingStatementRealizedListViewModel RealizedCosts {
            get {
                return this.realizedCostsField;
            }
            set {
                this.realizedCostsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.comarch.pl/dms/services/wf")]
    public partial class AccountingStatementListViewModel {
        
        private AccountingStatementDataViewModel invoiceField;
        
        private AccountingStatementDataViewModel cashRegisterField;
        
        private AccountingStatementDataViewModel mileageAllowanceField;
        
        private AccountingStatementDataViewModel combinationOfInvoiceByPaymentsField;
        
        private AccountingStatementDataViewModel combinationOfMileageAllowanceField;
        
        /// <remarks/>
        public AccountingStatementDataViewModel Invoice {
            get {
                return this.invoiceField;
            }
            set {
                this.invoiceField = value;
            }
        }
        
        /// <remarks/>
        public AccountingStatementDataViewModel CashRegister {
            get {
                return this.cashRegisterField;
            }
            set {
                this.cashRegisterField = value;
            }
        }
        
        /// <remarks/>
        public AccountingStatementDataViewModel MileageAllowance {
            get {
                return this.mileageAllowanceField;
            }
            set {
                this.mileageAllowanceField = value;
            }
        }
        
        /// <remarks/>
        public AccountingStatementDataViewModel CombinationOfInvoiceByPayments {
            get {
                return this.combinationOfInvoiceByPaymentsField;
            }
            set {
                this.combinationOfInvoiceByPaymentsField = value;
            }
        }
        
        /// <remarks/>
        public AccountingStatementDataViewModel CombinationOfMileageAllowance {
            get {
                return this.combinationOfMileageAllowanceField;
            }
            set {
                this.combinationOfMileageAllowanceField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.comarch.pl/dms/services/wf")]
    public partial class AccountingStatementDataViewModel {
        
        private int totalImportDocField;
        
        private int transferedInvoiceCountField;
        
        private int transferedMpkCountField;
        
        private decimal transferedAmountField;
        
        private decimal transferedAmountVatField;
        
        /// <remarks/>
        public int TotalImportDoc {
            get {
                return this.totalImportDocField;
            }
            set {
                this.totalImportDocField = value;
            }
        }
        
        /// <remarks/>
        public int TransferedInvoiceCount {
            get {
                return this.transferedInvoiceCountField;
            }
            set {
                this.transferedInvoiceCountField = value;
            }
        }
        
        /// <remarks/>
        public int TransferedMpkCount {
            get {
                return this.transferedMpkCountField;
            }
            set {
                this.transferedMpkCountField = value;
            }
        }
        
        /// <remarks/>
        public decimal TransferedAmount {
            get {
                return this.transferedAmountField;
            }
            set {
                this.transferedAmountField = value;
            }
        }
        
        /// <remarks/>
        public decimal TransferedAmountVat {
            get {
                return this.transferedAmountVatField;
            }
            set {
                this.transferedAmountVatField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.comarch.pl/dms/services/wf")]
    public partial class AccountingStatementRealizedListViewModel {
        
        private AccountingStatementDataViewModel invoiceField;
        
        private AccountingStatementDataViewModel cashRegisterField;
        
        private AccountingStatementDataViewModel combinationOfInvoiceByPaymentsField;
        
        /// <remarks/>
        public AccountingStatementDataViewModel Invoice {
            get {
                return this.invoiceField;
            }
            set {
                this.invoiceField = value;
            }
        }
        
        /// <remarks/>
        public AccountingStatementDataViewModel CashRegister {
            get {
                return this.cashRegisterField;
            }
            set {
                this.cashRegisterField = value;
            }
        }
        
        /// <remarks/>
        public AccountingStatementDataViewModel CombinationOfInvoiceByPayments {
            get {
                return this.combinationOfInvoiceByPaymentsField;
            }
            set {
                this.combinationOfInvoiceByPaymentsField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class MAPWfInvoicesAPIClient : System.ServiceModel.ClientBase<IMAPWfInvoicesAPI>, IMAPWfInvoicesAPI {
        
        public MAPWfInvoicesAPIClient() {
        }
        
        public MAPWfInvoicesAPIClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public MAPWfInvoicesAPIClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MAPWfInvoicesAPIClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MAPWfInvoicesAPIClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public ApplicationUser[] GetWFLocalDictEntities_Users(Auth auth) {
            return base.Channel.GetWFLocalDictEntities_Users(auth);
        }
        
        public System.Threading.Tasks.Task<ApplicationUser[]> GetWFLocalDictEntities_UsersAsync(Auth auth) {
            return base.Channel.GetWFLocalDictEntities_UsersAsync(auth);
        }
        
        public string[] GetDocumentStatusesList(Auth auth) {
            return base.Channel.GetDocumentStatusesList(auth);
        }
        
        public System.Threading.Tasks.Task<string[]> GetDocumentStatusesListAsync(Auth auth) {
            return base.Channel.GetDocumentStatusesListAsync(auth);
        }
        
        public System.Collections.Generic.Dictionary<string, int> GetEnumDictionary(Auth auth, string EnumTypeName) {
            return base.Channel.GetEnumDictionary(auth, EnumTypeName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, int>> GetEnumDictionaryAsync(Auth auth, string EnumTypeName) {
            return base.Channel.GetEnumDictionaryAsync(auth, EnumTypeName);
        }
        
        public InvoiceViewModel[] GetInvoices(Auth auth, System.Nullable<System.Guid> Id, System.Nullable<bool> Exported, System.Nullable<DocumentStatus> DocumentStatus, System.Nullable<System.DateTime> CratedFrom, System.Nullable<System.DateTime> CratedTo, string NumberDoc, string DocumentId, bool IsRoot) {
            return base.Channel.GetInvoices(auth, Id, Exported, DocumentStatus, CratedFrom, CratedTo, NumberDoc, DocumentId, IsRoot);
        }
        
        public System.Threading.Tasks.Task<InvoiceViewModel[]> GetInvoicesAsync(Auth auth, System.Nullable<System.Guid> Id, System.Nullable<bool> Exported, System.Nullable<DocumentStatus> DocumentStatus, System.Nullable<System.DateTime> CratedFrom, System.Nullable<System.DateTime> CratedTo, string NumberDoc, string DocumentId, bool IsRoot) {
            return base.Channel.GetInvoicesAsync(auth, Id, Exported, DocumentStatus, CratedFrom, CratedTo, NumberDoc, DocumentId, IsRoot);
        }
        
        public InvoiceViewModel[] GetInvoices4Subs(Auth auth, System.Nullable<System.Guid> Id, System.Nullable<bool> Exported, System.Nullable<DocumentStatus> DocumentStatus, System.Nullable<System.DateTime> CratedFrom, System.Nullable<System.DateTime> CratedTo, string NumberDoc, string DocumentId, bool IsRoot, string SubNIP) {
            return base.Channel.GetInvoices4Subs(auth, Id, Exported, DocumentStatus, CratedFrom, CratedTo, NumberDoc, DocumentId, IsRoot, SubNIP);
        }
        
        public System.Threading.Tasks.Task<InvoiceViewModel[]> GetInvoices4SubsAsync(Auth auth, System.Nullable<System.Guid> Id, System.Nullable<bool> Exported, System.Nullable<DocumentStatus> DocumentStatus, System.Nullable<System.DateTime> CratedFrom, System.Nullable<System.DateTime> CratedTo, string NumberDoc, string DocumentId, bool IsRoot, string SubNIP) {
            return base.Channel.GetInvoices4SubsAsync(auth, Id, Exported, DocumentStatus, CratedFrom, CratedTo, NumberDoc, DocumentId, IsRoot, SubNIP);
        }
        
        public InvoiceViewModel[] GetInvoicesv2(Auth auth, System.Nullable<System.Guid> Id, System.Nullable<bool> Exported, System.Nullable<DocumentStatus> DocumentStatus, System.Nullable<System.DateTime> CreatedFrom, System.Nullable<System.DateTime> CreatedTo, string NumberDoc, string DocumentID, bool IsRoot, System.Nullable<System.DateTime> ExportDateUTCFrom, System.Nullable<System.DateTime> ExportDateUTCTo, System.Nullable<System.DateTime> LastModifyDateUTCFrom, System.Nullable<System.DateTime> LastModifyDateUTCTo) {
            return base.Channel.GetInvoicesv2(auth, Id, Exported, DocumentStatus, CreatedFrom, CreatedTo, NumberDoc, DocumentID, IsRoot, ExportDateUTCFrom, ExportDateUTCTo, LastModifyDateUTCFrom, LastModifyDateUTCTo);
        }
        
        public System.Threading.Tasks.Task<InvoiceViewModel[]> GetInvoicesv2Async(Auth auth, System.Nullable<System.Guid> Id, System.Nullable<bool> Exported, System.Nullable<DocumentStatus> DocumentStatus, System.Nullable<System.DateTime> CreatedFrom, System.Nullable<System.DateTime> CreatedTo, string NumberDoc, string DocumentID, bool IsRoot, System.Nullable<System.DateTime> ExportDateUTCFrom, System.Nullable<System.DateTime> ExportDateUTCTo, System.Nullable<System.DateTime> LastModifyDateUTCFrom, System.Nullable<System.DateTime> LastModifyDateUTCTo) {
            return base.Channel.GetInvoicesv2Async(auth, Id, Exported, DocumentStatus, CreatedFrom, CreatedTo, NumberDoc, DocumentID, IsRoot, ExportDateUTCFrom, ExportDateUTCTo, LastModifyDateUTCFrom, LastModifyDateUTCTo);
        }
        
        public InvoiceFkCoreViewModel[] GetFkCoreInvoices(Auth auth, System.Nullable<System.Guid> Id, System.Nullable<bool> Exported, System.Nullable<DocumentStatus> DocumentStatus, System.Nullable<System.DateTime> CratedFrom, System.Nullable<System.DateTime> CratedTo, string NumberDoc, string DocumentId, bool IsRoot) {
            return base.Channel.GetFkCoreInvoices(auth, Id, Exported, DocumentStatus, CratedFrom, CratedTo, NumberDoc, DocumentId, IsRoot);
        }
        
        public System.Threading.Tasks.Task<InvoiceFkCoreViewModel[]> GetFkCoreInvoicesAsync(Auth auth, System.Nullable<System.Guid> Id, System.Nullable<bool> Exported, System.Nullable<DocumentStatus> DocumentStatus, System.Nullable<System.DateTime> CratedFrom, System.Nullable<System.DateTime> CratedTo, string NumberDoc, string DocumentId, bool IsRoot) {
            return base.Channel.GetFkCoreInvoicesAsync(auth, Id, Exported, DocumentStatus, CratedFrom, CratedTo, NumberDoc, DocumentId, IsRoot);
        }
        
        public InvoiceFkCoreViewModel[] GetFkCoreInvoices4Subs(Auth auth, System.Nullable<System.Guid> Id, System.Nullable<bool> Exported, System.Nullable<DocumentStatus> DocumentStatus, System.Nullable<System.DateTime> CratedFrom, System.Nullable<System.DateTime> CratedTo, string NumberDoc, string DocumentId, bool IsRoot, string SubNIP) {
            return base.Channel.GetFkCoreInvoices4Subs(auth, Id, Exported, DocumentStatus, CratedFrom, CratedTo, NumberDoc, DocumentId, IsRoot, SubNIP);
        }
        
        public System.Threading.Tasks.Task<InvoiceFkCoreViewModel[]> GetFkCoreInvoices4SubsAsync(Auth auth, System.Nullable<System.Guid> Id, System.Nullable<bool> Exported, System.Nullable<DocumentStatus> DocumentStatus, System.Nullable<System.DateTime> CratedFrom, System.Nullable<System.DateTime> CratedTo, string NumberDoc, string DocumentId, bool IsRoot, string SubNIP) {
            return base.Channel.GetFkCoreInvoices4SubsAsync(auth, Id, Exported, DocumentStatus, CratedFrom, CratedTo, NumberDoc, DocumentId, IsRoot, SubNIP);
        }
        
        public bool SetInvoiceStatus(Auth auth, System.Guid Id, string ExternalId, System.Nullable<DocumentStatus> DocumentStatus, string EvidentionNumber) {
            return base.Channel.SetInvoiceStatus(auth, Id, ExternalId, DocumentStatus, EvidentionNumber);
        }
        
        public System.Threading.Tasks.Task<bool> SetInvoiceStatusAsync(Auth auth, System.Guid Id, string ExternalId, System.Nullable<DocumentStatus> DocumentStatus, string EvidentionNumber) {
            return base.Channel.SetInvoiceStatusAsync(auth, Id, ExternalId, DocumentStatus, EvidentionNumber);
        }
        
        public bool SetInvoicePayment(Auth auth, System.Guid Id, decimal PaidInTotal, bool IsPaid, System.Nullable<System.DateTime> PaymentDate) {
            return base.Channel.SetInvoicePayment(auth, Id, PaidInTotal, IsPaid, PaymentDate);
        }
        
        public System.Threading.Tasks.Task<bool> SetInvoicePaymentAsync(Auth auth, System.Guid Id, decimal PaidInTotal, bool IsPaid, System.Nullable<System.DateTime> PaymentDate) {
            return base.Channel.SetInvoicePaymentAsync(auth, Id, PaidInTotal, IsPaid, PaymentDate);
        }
        
        public InvoiceTypeField[] GetInvoiceUserDefFieldsConfig(Auth auth) {
            return base.Channel.GetInvoiceUserDefFieldsConfig(auth);
        }
        
        public System.Threading.Tasks.Task<InvoiceTypeField[]> GetInvoiceUserDefFieldsConfigAsync(Auth auth) {
            return base.Channel.GetInvoiceUserDefFieldsConfigAsync(auth);
        }
        
        public System.Collections.Generic.Dictionary<System.Guid, string> GetPrintableDescriptions(Auth auth, System.Guid[] InvoiceList) {
            return base.Channel.GetPrintableDescriptions(auth, InvoiceList);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<System.Guid, string>> GetPrintableDescriptionsAsync(Auth auth, System.Guid[] InvoiceList) {
            return base.Channel.GetPrintableDescriptionsAsync(auth, InvoiceList);
        }
        
        public InvoiceNoteNBViewModel[] GetInvoiceNotes(Auth auth, System.Nullable<System.Guid> Id, System.Nullable<bool> Exported, System.Nullable<DocumentStatus> DocumentStatus, System.Nullable<System.DateTime> CratedFrom, System.Nullable<System.DateTime> CratedTo, string NumberDoc, string DocumentId, bool IsRoot, System.Nullable<bool> IsPaid) {
            return base.Channel.GetInvoiceNotes(auth, Id, Exported, DocumentStatus, CratedFrom, CratedTo, NumberDoc, DocumentId, IsRoot, IsPaid);
        }
        
        public System.Threading.Tasks.Task<InvoiceNoteNBViewModel[]> GetInvoiceNotesAsync(Auth auth, System.Nullable<System.Guid> Id, System.Nullable<bool> Exported, System.Nullable<DocumentStatus> DocumentStatus, System.Nullable<System.DateTime> CratedFrom, System.Nullable<System.DateTime> CratedTo, string NumberDoc, string DocumentId, bool IsRoot, System.Nullable<bool> IsPaid) {
            return base.Channel.GetInvoiceNotesAsync(auth, Id, Exported, DocumentStatus, CratedFrom, CratedTo, NumberDoc, DocumentId, IsRoot, IsPaid);
        }
        
        public InvoiceNoteNBViewModel[] GetInvoiceNotes4Subs(Auth auth, System.Nullable<System.Guid> Id, System.Nullable<bool> Exported, System.Nullable<DocumentStatus> DocumentStatus, System.Nullable<System.DateTime> CratedFromUTC, System.Nullable<System.DateTime> CratedToUTC, string NumberDoc, string DocumentId, bool IsRoot, System.Nullable<bool> IsPaid, string SubNIP) {
            return base.Channel.GetInvoiceNotes4Subs(auth, Id, Exported, DocumentStatus, CratedFromUTC, CratedToUTC, NumberDoc, DocumentId, IsRoot, IsPaid, SubNIP);
        }
        
        public System.Threading.Tasks.Task<InvoiceNoteNBViewModel[]> GetInvoiceNotes4SubsAsync(Auth auth, System.Nullable<System.Guid> Id, System.Nullable<bool> Exported, System.Nullable<DocumentStatus> DocumentStatus, System.Nullable<System.DateTime> CratedFromUTC, System.Nullable<System.DateTime> CratedToUTC, string NumberDoc, string DocumentId, bool IsRoot, System.Nullable<bool> IsPaid, string SubNIP) {
            return base.Channel.GetInvoiceNotes4SubsAsync(auth, Id, Exported, DocumentStatus, CratedFromUTC, CratedToUTC, NumberDoc, DocumentId, IsRoot, IsPaid, SubNIP);
        }
        
        public LicenseServerModels.ViewModels.ResponseMessage<bool> SetInvoiceNotePayment(Auth auth, System.Guid Id, decimal PaidInTotal, bool IsPaid, System.Nullable<System.DateTime> PaymentDate) {
            return base.Channel.SetInvoiceNotePayment(auth, Id, PaidInTotal, IsPaid, PaymentDate);
        }
        
        public System.Threading.Tasks.Task<LicenseServerModels.ViewModels.ResponseMessage<bool>> SetInvoiceNotePaymentAsync(Auth auth, System.Guid Id, decimal PaidInTotal, bool IsPaid, System.Nullable<System.DateTime> PaymentDate) {
            return base.Channel.SetInvoiceNotePaymentAsync(auth, Id, PaidInTotal, IsPaid, PaymentDate);
        }
        
        public HolidayRequestDocument[] GetHolidayRequests(Auth auth, System.Nullable<System.Guid> Id, System.Nullable<bool> Exported, System.Nullable<DocumentStatus> DocumentStatus, System.Nullable<System.DateTime> CratedFrom, System.Nullable<System.DateTime> CratedTo) {
            return base.Channel.GetHolidayRequests(auth, Id, Exported, DocumentStatus, CratedFrom, CratedTo);
        }
        
        public System.Threading.Tasks.Task<HolidayRequestDocument[]> GetHolidayRequestsAsync(Auth auth, System.Nullable<System.Guid> Id, System.Nullable<bool> Exported, System.Nullable<DocumentStatus> DocumentStatus, System.Nullable<System.DateTime> CratedFrom, System.Nullable<System.DateTime> CratedTo) {
            return base.Channel.GetHolidayRequestsAsync(auth, Id, Exported, DocumentStatus, CratedFrom, CratedTo);
        }
        
        public bool SetHolidayRequestStatus(Auth auth, System.Guid Id, string ExternalId, System.Nullable<DocumentStatus> DocumentStatus) {
            return base.Channel.SetHolidayRequestStatus(auth, Id, ExternalId, DocumentStatus);
        }
        
        public System.Threading.Tasks.Task<bool> SetHolidayRequestStatusAsync(Auth auth, System.Guid Id, string ExternalId, System.Nullable<DocumentStatus> DocumentStatus) {
            return base.Channel.SetHolidayRequestStatusAsync(auth, Id, ExternalId, DocumentStatus);
        }
        
        public bool UpdateWFLocalDictEntities_Contractor(Auth auth, Contractor[] entities) {
            return base.Channel.UpdateWFLocalDictEntities_Contractor(auth, entities);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateWFLocalDictEntities_ContractorAsync(Auth auth, Contractor[] entities) {
            return base.Channel.UpdateWFLocalDictEntities_ContractorAsync(auth, entities);
        }
        
        public bool UpdateWFLocalDictEntities_Contractor4Subs(Auth auth, Contractor[] entities, string SubNIP) {
            return base.Channel.UpdateWFLocalDictEntities_Contractor4Subs(auth, entities, SubNIP);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateWFLocalDictEntities_Contractor4SubsAsync(Auth auth, Contractor[] entities, string SubNIP) {
            return base.Channel.UpdateWFLocalDictEntities_Contractor4SubsAsync(auth, entities, SubNIP);
        }
        
        public bool UpdateWFLocalById_Contractor(Auth auth, System.Guid Id, string ExternalId, string NumberFK) {
            return base.Channel.UpdateWFLocalById_Contractor(auth, Id, ExternalId, NumberFK);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateWFLocalById_ContractorAsync(Auth auth, System.Guid Id, string ExternalId, string NumberFK) {
            return base.Channel.UpdateWFLocalById_ContractorAsync(auth, Id, ExternalId, NumberFK);
        }
        
        public bool UpdateWFLocalByExtId_Contractor(Auth auth, System.Guid Id, string ExternalId, string NumberFK) {
            return base.Channel.UpdateWFLocalByExtId_Contractor(auth, Id, ExternalId, NumberFK);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateWFLocalByExtId_ContractorAsync(Auth auth, System.Guid Id, string ExternalId, string NumberFK) {
            return base.Channel.UpdateWFLocalByExtId_ContractorAsync(auth, Id, ExternalId, NumberFK);
        }
        
        public Contractor[] GetWFLocalDictEntities_ContractorWithInvoices(Auth auth, System.Nullable<System.DateTime> ModifFrom, System.Nullable<System.DateTime> ModifTo) {
            return base.Channel.GetWFLocalDictEntities_ContractorWithInvoices(auth, ModifFrom, ModifTo);
        }
        
        public System.Threading.Tasks.Task<Contractor[]> GetWFLocalDictEntities_ContractorWithInvoicesAsync(Auth auth, System.Nullable<System.DateTime> ModifFrom, System.Nullable<System.DateTime> ModifTo) {
            return base.Channel.GetWFLocalDictEntities_ContractorWithInvoicesAsync(auth, ModifFrom, ModifTo);
        }
        
        public Contractor[] GetWFLocalDictEntities_ContractorWithInvoices4Subs(Auth auth, System.Nullable<System.DateTime> ModifFrom, System.Nullable<System.DateTime> ModifTo, string SubNIP) {
            return base.Channel.GetWFLocalDictEntities_ContractorWithInvoices4Subs(auth, ModifFrom, ModifTo, SubNIP);
        }
        
        public System.Threading.Tasks.Task<Contractor[]> GetWFLocalDictEntities_ContractorWithInvoices4SubsAsync(Auth auth, System.Nullable<System.DateTime> ModifFrom, System.Nullable<System.DateTime> ModifTo, string SubNIP) {
            return base.Channel.GetWFLocalDictEntities_ContractorWithInvoices4SubsAsync(auth, ModifFrom, ModifTo, SubNIP);
        }
        
        public Contractor[] GetWFLocalDictEntities_Contractor(Auth auth, System.Nullable<bool> Exported, string Name, string NIP, string NumberFK, string ContractorID) {
            return base.Channel.GetWFLocalDictEntities_Contractor(auth, Exported, Name, NIP, NumberFK, ContractorID);
        }
        
        public System.Threading.Tasks.Task<Contractor[]> GetWFLocalDictEntities_ContractorAsync(Auth auth, System.Nullable<bool> Exported, string Name, string NIP, string NumberFK, string ContractorID) {
            return base.Channel.GetWFLocalDictEntities_ContractorAsync(auth, Exported, Name, NIP, NumberFK, ContractorID);
        }
        
        public Contractor[] GetWFLocalDictEntities_Contractorv2(Auth auth, System.Nullable<bool> Exported, string Name, string NIP, string NumberFK, string ContractorID, System.Nullable<System.DateTime> ExportDateUTCFrom, System.Nullable<System.DateTime> ExportDateUTCTo, System.Nullable<System.DateTime> LastModifyDateUTCFrom, System.Nullable<System.DateTime> LastModifyDateUTCTo) {
            return base.Channel.GetWFLocalDictEntities_Contractorv2(auth, Exported, Name, NIP, NumberFK, ContractorID, ExportDateUTCFrom, ExportDateUTCTo, LastModifyDateUTCFrom, LastModifyDateUTCTo);
        }
        
        public System.Threading.Tasks.Task<Contractor[]> GetWFLocalDictEntities_Contractorv2Async(Auth auth, System.Nullable<bool> Exported, string Name, string NIP, string NumberFK, string ContractorID, System.Nullable<System.DateTime> ExportDateUTCFrom, System.Nullable<System.DateTime> ExportDateUTCTo, System.Nullable<System.DateTime> LastModifyDateUTCFrom, System.Nullable<System.DateTime> LastModifyDateUTCTo) {
            return base.Channel.GetWFLocalDictEntities_Contractorv2Async(auth, Exported, Name, NIP, NumberFK, ContractorID, ExportDateUTCFrom, ExportDateUTCTo, LastModifyDateUTCFrom, LastModifyDateUTCTo);
        }
        
        public Contractor[] GetWFLocalDictEntities_Contractor4Subs(Auth auth, System.Nullable<bool> Exported, string Name, string NIP, string NumberFK, string ContractorID, string SubNIP, int Page, int Limit) {
            return base.Channel.GetWFLocalDictEntities_Contractor4Subs(auth, Exported, Name, NIP, NumberFK, ContractorID, SubNIP, Page, Limit);
        }
        
        public System.Threading.Tasks.Task<Contractor[]> GetWFLocalDictEntities_Contractor4SubsAsync(Auth auth, System.Nullable<bool> Exported, string Name, string NIP, string NumberFK, string ContractorID, string SubNIP, int Page, int Limit) {
            return base.Channel.GetWFLocalDictEntities_Contractor4SubsAsync(auth, Exported, Name, NIP, NumberFK, ContractorID, SubNIP, Page, Limit);
        }
        
        public Contractor[] GetWFLocalDictEntities_Contractorv24Subs(Auth auth, System.Nullable<bool> Exported, string Name, string NIP, string NumberFK, string ContractorID, System.Nullable<System.DateTime> ExportDateUTCFrom, System.Nullable<System.DateTime> ExportDateUTCTo, System.Nullable<System.DateTime> LastModifyDateUTCFrom, System.Nullable<System.DateTime> LastModifyDateUTCTo, string SubNIP) {
            return base.Channel.GetWFLocalDictEntities_Contractorv24Subs(auth, Exported, Name, NIP, NumberFK, ContractorID, ExportDateUTCFrom, ExportDateUTCTo, LastModifyDateUTCFrom, LastModifyDateUTCTo, SubNIP);
        }
        
        public System.Threading.Tasks.Task<Contractor[]> GetWFLocalDictEntities_Contractorv24SubsAsync(Auth auth, System.Nullable<bool> Exported, string Name, string NIP, string NumberFK, string ContractorID, System.Nullable<System.DateTime> ExportDateUTCFrom, System.Nullable<System.DateTime> ExportDateUTCTo, System.Nullable<System.DateTime> LastModifyDateUTCFrom, System.Nullable<System.DateTime> LastModifyDateUTCTo, string SubNIP) {
            return base.Channel.GetWFLocalDictEntities_Contractorv24SubsAsync(auth, Exported, Name, NIP, NumberFK, ContractorID, ExportDateUTCFrom, ExportDateUTCTo, LastModifyDateUTCFrom, LastModifyDateUTCTo, SubNIP);
        }
        
        public LicenseServerModels.ViewModels.ResponseMessage<int> Update_ContractorAccountsRachunekFK_old(Auth auth, System.Collections.Generic.Dictionary<string, int> entities) {
            return base.Channel.Update_ContractorAccountsRachunekFK_old(auth, entities);
        }
        
        public System.Threading.Tasks.Task<LicenseServerModels.ViewModels.ResponseMessage<int>> Update_ContractorAccountsRachunekFK_oldAsync(Auth auth, System.Collections.Generic.Dictionary<string, int> entities) {
            return base.Channel.Update_ContractorAccountsRachunekFK_oldAsync(auth, entities);
        }
        
        public LicenseServerModels.ViewModels.ResponseMessage<int> Update_ContractorAccountsRachunekFK(Auth auth, ContractorAccount[] entities) {
            return base.Channel.Update_ContractorAccountsRachunekFK(auth, entities);
        }
        
        public System.Threading.Tasks.Task<LicenseServerModels.ViewModels.ResponseMessage<int>> Update_ContractorAccountsRachunekFKAsync(Auth auth, ContractorAccount[] entities) {
            return base.Channel.Update_ContractorAccountsRachunekFKAsync(auth, entities);
        }
        
        public InvoiceType[] UpdateWFLocalDictEntities_InvoiceType(Auth auth, InvoiceType[] entities) {
            return base.Channel.UpdateWFLocalDictEntities_InvoiceType(auth, entities);
        }
        
        public System.Threading.Tasks.Task<InvoiceType[]> UpdateWFLocalDictEntities_InvoiceTypeAsync(Auth auth, InvoiceType[] entities) {
            return base.Channel.UpdateWFLocalDictEntities_InvoiceTypeAsync(auth, entities);
        }
        
        public InvoiceType[] GetWFLocalDictEntities_InvoiceType(Auth auth, System.Nullable<bool> Exported) {
            return base.Channel.GetWFLocalDictEntities_InvoiceType(auth, Exported);
        }
        
        public System.Threading.Tasks.Task<InvoiceType[]> GetWFLocalDictEntities_InvoiceTypeAsync(Auth auth, System.Nullable<bool> Exported) {
            return base.Channel.GetWFLocalDictEntities_InvoiceTypeAsync(auth, Exported);
        }
        
        public Register[] UpdateWFLocalDictEntities_Register(Auth auth, Register[] entities) {
            return base.Channel.UpdateWFLocalDictEntities_Register(auth, entities);
        }
        
        public System.Threading.Tasks.Task<Register[]> UpdateWFLocalDictEntities_RegisterAsync(Auth auth, Register[] entities) {
            return base.Channel.UpdateWFLocalDictEntities_RegisterAsync(auth, entities);
        }
        
        public Register[] GetWFLocalDictEntities_Register(Auth auth, System.Nullable<bool> Exported) {
            return base.Channel.GetWFLocalDictEntities_Register(auth, Exported);
        }
        
        public System.Threading.Tasks.Task<Register[]> GetWFLocalDictEntities_RegisterAsync(Auth auth, System.Nullable<bool> Exported) {
            return base.Channel.GetWFLocalDictEntities_RegisterAsync(auth, Exported);
        }
        
        public RegisterViewModel GetRegisterByName4Subs(Auth auth, string Name, string SubNIP) {
            return base.Channel.GetRegisterByName4Subs(auth, Name, SubNIP);
        }
        
        public System.Threading.Tasks.Task<RegisterViewModel> GetRegisterByName4SubsAsync(Auth auth, string Name, string SubNIP) {
            return base.Channel.GetRegisterByName4SubsAsync(auth, Name, SubNIP);
        }
        
        public RegisterViewModel[] GetAllRegisters4Subs(Auth auth, string SubNIP) {
            return base.Channel.GetAllRegisters4Subs(auth, SubNIP);
        }
        
        public System.Threading.Tasks.Task<RegisterViewModel[]> GetAllRegisters4SubsAsync(Auth auth, string SubNIP) {
            return base.Channel.GetAllRegisters4SubsAsync(auth, SubNIP);
        }
        
        public MessageWithDataOfRegisterViewModelxyuY2XSu AddUpdateRegisterList4Subs(Auth auth, RegisterViewModel[] RegistersList, string SubNIP) {
            return base.Channel.AddUpdateRegisterList4Subs(auth, RegistersList, SubNIP);
        }
        
        public System.Threading.Tasks.Task<MessageWithDataOfRegisterViewModelxyuY2XSu> AddUpdateRegisterList4SubsAsync(Auth auth, RegisterViewModel[] RegistersList, string SubNIP) {
            return base.Channel.AddUpdateRegisterList4SubsAsync(auth, RegistersList, SubNIP);
        }
        
        public Currency[] UpdateWFLocalDictEntities_Currency(Auth auth, Currency[] entities) {
            return base.Channel.UpdateWFLocalDictEntities_Currency(auth, entities);
        }
        
        public System.Threading.Tasks.Task<Currency[]> UpdateWFLocalDictEntities_CurrencyAsync(Auth auth, Currency[] entities) {
            return base.Channel.UpdateWFLocalDictEntities_CurrencyAsync(auth, entities);
        }
        
        public Currency[] GetWFLocalDictEntities_Currency(Auth auth, System.Nullable<bool> Exported) {
            return base.Channel.GetWFLocalDictEntities_Currency(auth, Exported);
        }
        
        public System.Threading.Tasks.Task<Currency[]> GetWFLocalDictEntities_CurrencyAsync(Auth auth, System.Nullable<bool> Exported) {
            return base.Channel.GetWFLocalDictEntities_CurrencyAsync(auth, Exported);
        }
        
        public Department[] UpdateWFLocalDictEntities_Department(Auth auth, Department[] entities) {
            return base.Channel.UpdateWFLocalDictEntities_Department(auth, entities);
        }
        
        public System.Threading.Tasks.Task<Department[]> UpdateWFLocalDictEntities_DepartmentAsync(Auth auth, Department[] entities) {
            return base.Channel.UpdateWFLocalDictEntities_DepartmentAsync(auth, entities);
        }
        
        public Department[] GetWFLocalDictEntities_Department(Auth auth, System.Nullable<bool> Exported) {
            return base.Channel.GetWFLocalDictEntities_Department(auth, Exported);
        }
        
        public System.Threading.Tasks.Task<Department[]> GetWFLocalDictEntities_DepartmentAsync(Auth auth, System.Nullable<bool> Exported) {
            return base.Channel.GetWFLocalDictEntities_DepartmentAsync(auth, Exported);
        }
        
        public Division[] UpdateWFLocalDictEntities_Division(Auth auth, Division[] entities) {
            return base.Channel.UpdateWFLocalDictEntities_Division(auth, entities);
        }
        
        public System.Threading.Tasks.Task<Division[]> UpdateWFLocalDictEntities_DivisionAsync(Auth auth, Division[] entities) {
            return base.Channel.UpdateWFLocalDictEntities_DivisionAsync(auth, entities);
        }
        
        public Division[] GetWFLocalDictEntities_Division(Auth auth, System.Nullable<bool> Exported) {
            return base.Channel.GetWFLocalDictEntities_Division(auth, Exported);
        }
        
        public System.Threading.Tasks.Task<Division[]> GetWFLocalDictEntities_DivisionAsync(Auth auth, System.Nullable<bool> Exported) {
            return base.Channel.GetWFLocalDictEntities_DivisionAsync(auth, Exported);
        }
        
        public Position[] UpdateWFLocalDictEntities_Position(Auth auth, Position[] entities) {
            return base.Channel.UpdateWFLocalDictEntities_Position(auth, entities);
        }
        
        public System.Threading.Tasks.Task<Position[]> UpdateWFLocalDictEntities_PositionAsync(Auth auth, Position[] entities) {
            return base.Channel.UpdateWFLocalDictEntities_PositionAsync(auth, entities);
        }
        
        public Position[] GetWFLocalDictEntities_Position(Auth auth, System.Nullable<bool> Exported) {
            return base.Channel.GetWFLocalDictEntities_Position(auth, Exported);
        }
        
        public System.Threading.Tasks.Task<Position[]> GetWFLocalDictEntities_PositionAsync(Auth auth, System.Nullable<bool> Exported) {
            return base.Channel.GetWFLocalDictEntities_PositionAsync(auth, Exported);
        }
        
        public MPK[] UpdateWFLocalDictEntities_MPK(Auth auth, MPK[] entities) {
            return base.Channel.UpdateWFLocalDictEntities_MPK(auth, entities);
        }
        
        public System.Threading.Tasks.Task<MPK[]> UpdateWFLocalDictEntities_MPKAsync(Auth auth, MPK[] entities) {
            return base.Channel.UpdateWFLocalDictEntities_MPKAsync(auth, entities);
        }
        
        public MPK[] GetWFLocalDictEntities_MPK(Auth auth, System.Nullable<bool> Exported) {
            return base.Channel.GetWFLocalDictEntities_MPK(auth, Exported);
        }
        
        public System.Threading.Tasks.Task<MPK[]> GetWFLocalDictEntities_MPKAsync(Auth auth, System.Nullable<bool> Exported) {
            return base.Channel.GetWFLocalDictEntities_MPKAsync(auth, Exported);
        }
        
        public UserDictionaryViewModel[] GetAllDictionaries(Auth auth) {
            return base.Channel.GetAllDictionaries(auth);
        }
        
        public System.Threading.Tasks.Task<UserDictionaryViewModel[]> GetAllDictionariesAsync(Auth auth) {
            return base.Channel.GetAllDictionariesAsync(auth);
        }
        
        public UserDictionaryViewModel GetDictionaryByShortcut(Auth auth, string Shortcut) {
            return base.Channel.GetDictionaryByShortcut(auth, Shortcut);
        }
        
        public System.Threading.Tasks.Task<UserDictionaryViewModel> GetDictionaryByShortcutAsync(Auth auth, string Shortcut) {
            return base.Channel.GetDictionaryByShortcutAsync(auth, Shortcut);
        }
        
        public MessageWithDataOfArrayOfUserDictionaryViewModelWtN1tRs0 AddUpdateDictionaries(Auth auth, UserDictionaryViewModel[] Dictionaries) {
            return base.Channel.AddUpdateDictionaries(auth, Dictionaries);
        }
        
        public System.Threading.Tasks.Task<MessageWithDataOfArrayOfUserDictionaryViewModelWtN1tRs0> AddUpdateDictionariesAsync(Auth auth, UserDictionaryViewModel[] Dictionaries) {
            return base.Channel.AddUpdateDictionariesAsync(auth, Dictionaries);
        }
        
        public UserDictionaryViewModel[] GetAllDictionaries4Subs(Auth auth, string SubNIP) {
            return base.Channel.GetAllDictionaries4Subs(auth, SubNIP);
        }
        
        public System.Threading.Tasks.Task<UserDictionaryViewModel[]> GetAllDictionaries4SubsAsync(Auth auth, string SubNIP) {
            return base.Channel.GetAllDictionaries4SubsAsync(auth, SubNIP);
        }
        
        public UserDictionaryViewModel GetDictionaryByShortcut4Subs(Auth auth, string Shortcut, string SubNIP) {
            return base.Channel.GetDictionaryByShortcut4Subs(auth, Shortcut, SubNIP);
        }
        
        public System.Threading.Tasks.Task<UserDictionaryViewModel> GetDictionaryByShortcut4SubsAsync(Auth auth, string Shortcut, string SubNIP) {
            return base.Channel.GetDictionaryByShortcut4SubsAsync(auth, Shortcut, SubNIP);
        }
        
        public MessageWithDataOfArrayOfUserDictionaryViewModelWtN1tRs0 AddUpdateDictionaries4Subs(Auth auth, UserDictionaryViewModel[] Dictionaries, string SubNIP) {
            return base.Channel.AddUpdateDictionaries4Subs(auth, Dictionaries, SubNIP);
        }
        
        public System.Threading.Tasks.Task<MessageWithDataOfArrayOfUserDictionaryViewModelWtN1tRs0> AddUpdateDictionaries4SubsAsync(Auth auth, UserDictionaryViewModel[] Dictionaries, string SubNIP) {
            return base.Channel.AddUpdateDictionaries4SubsAsync(auth, Dictionaries, SubNIP);
        }
        
        public RegisterViewModel GetRegisterByName(Auth auth, string Name) {
            return base.Channel.GetRegisterByName(auth, Name);
        }
        
        public System.Threading.Tasks.Task<RegisterViewModel> GetRegisterByNameAsync(Auth auth, string Name) {
            return base.Channel.GetRegisterByNameAsync(auth, Name);
        }
        
        public RegisterViewModel[] GetAllRegisters(Auth auth) {
            return base.Channel.GetAllRegisters(auth);
        }
        
        public System.Threading.Tasks.Task<RegisterViewModel[]> GetAllRegistersAsync(Auth auth) {
            return base.Channel.GetAllRegistersAsync(auth);
        }
        
        public MessageWithDataOfRegisterViewModelxyuY2XSu AddUpdateRegisterList(Auth auth, RegisterViewModel[] RegistersList) {
            return base.Channel.AddUpdateRegisterList(auth, RegistersList);
        }
        
        public System.Threading.Tasks.Task<MessageWithDataOfRegisterViewModelxyuY2XSu> AddUpdateRegisterListAsync(Auth auth, RegisterViewModel[] RegistersList) {
            return base.Channel.AddUpdateRegisterListAsync(auth, RegistersList);
        }
        
        public AccountingSchemeSideListViewModel[] GetAccountingFromInvoice(Auth auth, System.Guid InvoiceGuid) {
            return base.Channel.GetAccountingFromInvoice(auth, InvoiceGuid);
        }
        
        public System.Threading.Tasks.Task<AccountingSchemeSideListViewModel[]> GetAccountingFromInvoiceAsync(Auth auth, System.Guid InvoiceGuid) {
            return base.Channel.GetAccountingFromInvoiceAsync(auth, InvoiceGuid);
        }
        
        public InvoiceDocument[] UpdateWFLocalDictEntities_Document(Auth auth, InvoiceViewModel[] entities) {
            return base.Channel.UpdateWFLocalDictEntities_Document(auth, entities);
        }
        
        public System.Threading.Tasks.Task<InvoiceDocument[]> UpdateWFLocalDictEntities_DocumentAsync(Auth auth, InvoiceViewModel[] entities) {
            return base.Channel.UpdateWFLocalDictEntities_DocumentAsync(auth, entities);
        }
        
        public AndroidAuthenticationResponse AndroidAuthenticationAndGetFirmAttachmentsPath(Auth auth, LoginViewModel model) {
            return base.Channel.AndroidAuthenticationAndGetFirmAttachmentsPath(auth, model);
        }
        
        public System.Threading.Tasks.Task<AndroidAuthenticationResponse> AndroidAuthenticationAndGetFirmAttachmentsPathAsync(Auth auth, LoginViewModel model) {
            return base.Channel.AndroidAuthenticationAndGetFirmAttachmentsPathAsync(auth, model);
        }
        
        public int GetWFLocalDictEntities_Contractor4SubsGetTotal(Auth auth, string SubNIP) {
            return base.Channel.GetWFLocalDictEntities_Contractor4SubsGetTotal(auth, SubNIP);
        }
        
        public System.Threading.Tasks.Task<int> GetWFLocalDictEntities_Contractor4SubsGetTotalAsync(Auth auth, string SubNIP) {
            return base.Channel.GetWFLocalDictEntities_Contractor4SubsGetTotalAsync(auth, SubNIP);
        }
        
        public string TestServiceNoParameters() {
            return base.Channel.TestServiceNoParameters();
        }
        
        public System.Threading.Tasks.Task<string> TestServiceNoParametersAsync() {
            return base.Channel.TestServiceNoParametersAsync();
        }
        
        public string TestServiceWithParameters(Auth auth) {
            return base.Channel.TestServiceWithParameters(auth);
        }
        
        public System.Threading.Tasks.Task<string> TestServiceWithParametersAsync(Auth auth) {
            return base.Channel.TestServiceWithParametersAsync(auth);
        }
        
        public MessageWithDataOfKsiazkaPocztowaViewModelkzCiAG3I AddKPIn(Auth auth, string userEmail, System.Nullable<System.Guid> contractorId, string description, string EmailID, UserFile[] userFileList, System.Nullable<System.DateTime> DateEmail) {
            return base.Channel.AddKPIn(auth, userEmail, contractorId, description, EmailID, userFileList, DateEmail);
        }
        
        public System.Threading.Tasks.Task<MessageWithDataOfKsiazkaPocztowaViewModelkzCiAG3I> AddKPInAsync(Auth auth, string userEmail, System.Nullable<System.Guid> contractorId, string description, string EmailID, UserFile[] userFileList, System.Nullable<System.DateTime> DateEmail) {
            return base.Channel.AddKPInAsync(auth, userEmail, contractorId, description, EmailID, userFileList, DateEmail);
        }
    }
}

#pragma warning restore 1591
