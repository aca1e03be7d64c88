namespace TalveTec.LORLARIA
{
    using System.Runtime.Serialization;
    using System;
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InvoiceAPIViewModel", Namespace="http://schemas.datacontract.org/2004/07/API.Areas.Workflow.ViewModels.Invoic" +
        "e")]
    public partial class InvoiceAPIViewModel : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> AcquisitionDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AllowedToEmployeeNamesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BankAccountNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BankNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool BudgetConfigField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.BudgetStructureValueViewModel BudgetStructureValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> BudgetStructureValueIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> BudgetStructureValueNettoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.ContractorAccountViewModel ContractorAccountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> ContractorAccountIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.EmployeeShortInfoViewModel CreatedByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CreatedByIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CreatedByReportConditionAttributeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime CreationDateUtcField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.CurrencyViewModel CurrencyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> CurrencyIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> DateOfReceiptUtcField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.DocumentStatus? DocumentStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.UserDictionaryValueViewModel EmployeeFromFKField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> EmployeeFromFKIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EvidentionNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ExchangeRateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> ExchangeRateDateUTCField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExchangeRateTableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExternalIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.InvoiceCorrectionViewModel[] InvoiceCorrectedByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.InvoiceCorrectionViewModel InvoiceCorrectionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> InvoiceCorrectionIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.InvoiceCorrectionViewModel[] InvoiceCorrectionsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> InvoiceDateUtcField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> InvoiceFromNettoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InvoiceNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.InvoiceOptimaVATRateViewModel[] InvoiceOptimaVATRatesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.InvoiceAPIViewModel[] InvoicePositionsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InvoiceReferenceNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> InvoicingDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsInvoiceCorrectionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsOriginalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsPaidField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsReInvoiceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsRootField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsSplitPaymentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsVoluntarySplitPaymentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KsefReferenceNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> LastModifyDateLocalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> LastModifyDateUtcField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MPKDescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> MPKIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.EmployeeShortInfoViewModel MPKOwnerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.EmployeeShortInfoViewModel MPKOwner2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MPKOwner2IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.EmployeeShortInfoViewModel MPKOwner3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MPKOwner3IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MPKOwnerIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> PaidInTotalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.PartnerLocation PartnerLocationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> PartnerLocationIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.PartnerLocation[] PartnerLocationsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> PaymentDateUtcField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> PaymentDeadlineUtcField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.PaymentMethod? PaymentMethodField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReferenceNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RemarkFieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> RootInvoiceDocumentIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> SaleDateUtcField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SchemaStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.WorkflowSchemaViewModel SchemeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SchemeCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SchemeNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SerialNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.SubsidiaryViewModel SubsidiaryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> SubsidiaryIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> TotalBruttoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> TotalNettoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool TotalNettoTowaroweField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> TotalVATField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> UseOptimaModelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VAT7AttributesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VAT7GTUAttributesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.InvoiceVATRatesViewModel[] VATRatesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.ContractorShortInfoViewModel VendorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> VendorIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.EmployeeShortInfoViewModel WorkflowControllerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WorkflowControllerIdField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> AcquisitionDate
        {
            get
            {
                return this.AcquisitionDateField;
            }
            set
            {
                if ((this.AcquisitionDateField.Equals(value) != true))
                {
                    this.AcquisitionDateField = value;
                    this.RaisePropertyChanged("AcquisitionDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AllowedToEmployeeNames
        {
            get
            {
                return this.AllowedToEmployeeNamesField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AllowedToEmployeeNamesField, value) != true))
                {
                    this.AllowedToEmployeeNamesField = value;
                    this.RaisePropertyChanged("AllowedToEmployeeNames");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BankAccountNumber
        {
            get
            {
                return this.BankAccountNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.BankAccountNumberField, value) != true))
                {
                    this.BankAccountNumberField = value;
                    this.RaisePropertyChanged("BankAccountNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BankName
        {
            get
            {
                return this.BankNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.BankNameField, value) != true))
                {
                    this.BankNameField = value;
                    this.RaisePropertyChanged("BankName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool BudgetConfig
        {
            get
            {
                return this.BudgetConfigField;
            }
            set
            {
                if ((this.BudgetConfigField.Equals(value) != true))
                {
                    this.BudgetConfigField = value;
                    this.RaisePropertyChanged("BudgetConfig");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.BudgetStructureValueViewModel BudgetStructureValue
        {
            get
            {
                return this.BudgetStructureValueField;
            }
            set
            {
                if ((object.ReferenceEquals(this.BudgetStructureValueField, value) != true))
                {
                    this.BudgetStructureValueField = value;
                    this.RaisePropertyChanged("BudgetStructureValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> BudgetStructureValueId
        {
            get
            {
                return this.BudgetStructureValueIdField;
            }
            set
            {
                if ((this.BudgetStructureValueIdField.Equals(value) != true))
                {
                    this.BudgetStructureValueIdField = value;
                    this.RaisePropertyChanged("BudgetStructureValueId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> BudgetStructureValueNetto
        {
            get
            {
                return this.BudgetStructureValueNettoField;
            }
            set
            {
                if ((this.BudgetStructureValueNettoField.Equals(value) != true))
                {
                    this.BudgetStructureValueNettoField = value;
                    this.RaisePropertyChanged("BudgetStructureValueNetto");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.ContractorAccountViewModel ContractorAccount
        {
            get
            {
                return this.ContractorAccountField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ContractorAccountField, value) != true))
                {
                    this.ContractorAccountField = value;
                    this.RaisePropertyChanged("ContractorAccount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> ContractorAccountId
        {
            get
            {
                return this.ContractorAccountIdField;
            }
            set
            {
                if ((this.ContractorAccountIdField.Equals(value) != true))
                {
                    this.ContractorAccountIdField = value;
                    this.RaisePropertyChanged("ContractorAccountId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.EmployeeShortInfoViewModel CreatedBy
        {
            get
            {
                return this.CreatedByField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CreatedByField, value) != true))
                {
                    this.CreatedByField = value;
                    this.RaisePropertyChanged("CreatedBy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CreatedById
        {
            get
            {
                return this.CreatedByIdField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CreatedByIdField, value) != true))
                {
                    this.CreatedByIdField = value;
                    this.RaisePropertyChanged("CreatedById");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CreatedByReportConditionAttribute
        {
            get
            {
                return this.CreatedByReportConditionAttributeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CreatedByReportConditionAttributeField, value) != true))
                {
                    this.CreatedByReportConditionAttributeField = value;
                    this.RaisePropertyChanged("CreatedByReportConditionAttribute");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreationDateUtc
        {
            get
            {
                return this.CreationDateUtcField;
            }
            set
            {
                if ((this.CreationDateUtcField.Equals(value) != true))
                {
                    this.CreationDateUtcField = value;
                    this.RaisePropertyChanged("CreationDateUtc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.CurrencyViewModel Currency
        {
            get
            {
                return this.CurrencyField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CurrencyField, value) != true))
                {
                    this.CurrencyField = value;
                    this.RaisePropertyChanged("Currency");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> CurrencyId
        {
            get
            {
                return this.CurrencyIdField;
            }
            set
            {
                if ((this.CurrencyIdField.Equals(value) != true))
                {
                    this.CurrencyIdField = value;
                    this.RaisePropertyChanged("CurrencyId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> DateOfReceiptUtc
        {
            get
            {
                return this.DateOfReceiptUtcField;
            }
            set
            {
                if ((this.DateOfReceiptUtcField.Equals(value) != true))
                {
                    this.DateOfReceiptUtcField = value;
                    this.RaisePropertyChanged("DateOfReceiptUtc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description
        {
            get
            {
                return this.DescriptionField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true))
                {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.DocumentStatus? DocumentStatus
        {
            get
            {
                return this.DocumentStatusField;
            }
            set
            {
                if ((this.DocumentStatusField.Equals(value) != true))
                {
                    this.DocumentStatusField = value;
                    this.RaisePropertyChanged("DocumentStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.UserDictionaryValueViewModel EmployeeFromFK
        {
            get
            {
                return this.EmployeeFromFKField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EmployeeFromFKField, value) != true))
                {
                    this.EmployeeFromFKField = value;
                    this.RaisePropertyChanged("EmployeeFromFK");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> EmployeeFromFKId
        {
            get
            {
                return this.EmployeeFromFKIdField;
            }
            set
            {
                if ((this.EmployeeFromFKIdField.Equals(value) != true))
                {
                    this.EmployeeFromFKIdField = value;
                    this.RaisePropertyChanged("EmployeeFromFKId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EvidentionNumber
        {
            get
            {
                return this.EvidentionNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EvidentionNumberField, value) != true))
                {
                    this.EvidentionNumberField = value;
                    this.RaisePropertyChanged("EvidentionNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ExchangeRate
        {
            get
            {
                return this.ExchangeRateField;
            }
            set
            {
                if ((this.ExchangeRateField.Equals(value) != true))
                {
                    this.ExchangeRateField = value;
                    this.RaisePropertyChanged("ExchangeRate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> ExchangeRateDateUTC
        {
            get
            {
                return this.ExchangeRateDateUTCField;
            }
            set
            {
                if ((this.ExchangeRateDateUTCField.Equals(value) != true))
                {
                    this.ExchangeRateDateUTCField = value;
                    this.RaisePropertyChanged("ExchangeRateDateUTC");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExchangeRateTable
        {
            get
            {
                return this.ExchangeRateTableField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ExchangeRateTableField, value) != true))
                {
                    this.ExchangeRateTableField = value;
                    this.RaisePropertyChanged("ExchangeRateTable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExternalId
        {
            get
            {
                return this.ExternalIdField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ExternalIdField, value) != true))
                {
                    this.ExternalIdField = value;
                    this.RaisePropertyChanged("ExternalId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Id
        {
            get
            {
                return this.IdField;
            }
            set
            {
                if ((this.IdField.Equals(value) != true))
                {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.InvoiceCorrectionViewModel[] InvoiceCorrectedBy
        {
            get
            {
                return this.InvoiceCorrectedByField;
            }
            set
            {
                if ((object.ReferenceEquals(this.InvoiceCorrectedByField, value) != true))
                {
                    this.InvoiceCorrectedByField = value;
                    this.RaisePropertyChanged("InvoiceCorrectedBy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.InvoiceCorrectionViewModel InvoiceCorrection
        {
            get
            {
                return this.InvoiceCorrectionField;
            }
            set
            {
                if ((object.ReferenceEquals(this.InvoiceCorrectionField, value) != true))
                {
                    this.InvoiceCorrectionField = value;
                    this.RaisePropertyChanged("InvoiceCorrection");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> InvoiceCorrectionId
        {
            get
            {
                return this.InvoiceCorrectionIdField;
            }
            set
            {
                if ((this.InvoiceCorrectionIdField.Equals(value) != true))
                {
                    this.InvoiceCorrectionIdField = value;
                    this.RaisePropertyChanged("InvoiceCorrectionId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.InvoiceCorrectionViewModel[] InvoiceCorrections
        {
            get
            {
                return this.InvoiceCorrectionsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.InvoiceCorrectionsField, value) != true))
                {
                    this.InvoiceCorrectionsField = value;
                    this.RaisePropertyChanged("InvoiceCorrections");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> InvoiceDateUtc
        {
            get
            {
                return this.InvoiceDateUtcField;
            }
            set
            {
                if ((this.InvoiceDateUtcField.Equals(value) != true))
                {
                    this.InvoiceDateUtcField = value;
                    this.RaisePropertyChanged("InvoiceDateUtc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> InvoiceFromNetto
        {
            get
            {
                return this.InvoiceFromNettoField;
            }
            set
            {
                if ((this.InvoiceFromNettoField.Equals(value) != true))
                {
                    this.InvoiceFromNettoField = value;
                    this.RaisePropertyChanged("InvoiceFromNetto");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InvoiceNumber
        {
            get
            {
                return this.InvoiceNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.InvoiceNumberField, value) != true))
                {
                    this.InvoiceNumberField = value;
                    this.RaisePropertyChanged("InvoiceNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.InvoiceOptimaVATRateViewModel[] InvoiceOptimaVATRates
        {
            get
            {
                return this.InvoiceOptimaVATRatesField;
            }
            set
            {
                if ((object.ReferenceEquals(this.InvoiceOptimaVATRatesField, value) != true))
                {
                    this.InvoiceOptimaVATRatesField = value;
                    this.RaisePropertyChanged("InvoiceOptimaVATRates");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.InvoiceAPIViewModel[] InvoicePositions
        {
            get
            {
                return this.InvoicePositionsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.InvoicePositionsField, value) != true))
                {
                    this.InvoicePositionsField = value;
                    this.RaisePropertyChanged("InvoicePositions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InvoiceReferenceNumber
        {
            get
            {
                return this.InvoiceReferenceNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.InvoiceReferenceNumberField, value) != true))
                {
                    this.InvoiceReferenceNumberField = value;
                    this.RaisePropertyChanged("InvoiceReferenceNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> InvoicingDate
        {
            get
            {
                return this.InvoicingDateField;
            }
            set
            {
                if ((this.InvoicingDateField.Equals(value) != true))
                {
                    this.InvoicingDateField = value;
                    this.RaisePropertyChanged("InvoicingDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsInvoiceCorrection
        {
            get
            {
                return this.IsInvoiceCorrectionField;
            }
            set
            {
                if ((this.IsInvoiceCorrectionField.Equals(value) != true))
                {
                    this.IsInvoiceCorrectionField = value;
                    this.RaisePropertyChanged("IsInvoiceCorrection");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsOriginal
        {
            get
            {
                return this.IsOriginalField;
            }
            set
            {
                if ((this.IsOriginalField.Equals(value) != true))
                {
                    this.IsOriginalField = value;
                    this.RaisePropertyChanged("IsOriginal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsPaid
        {
            get
            {
                return this.IsPaidField;
            }
            set
            {
                if ((this.IsPaidField.Equals(value) != true))
                {
                    this.IsPaidField = value;
                    this.RaisePropertyChanged("IsPaid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsReInvoice
        {
            get
            {
                return this.IsReInvoiceField;
            }
            set
            {
                if ((this.IsReInvoiceField.Equals(value) != true))
                {
                    this.IsReInvoiceField = value;
                    this.RaisePropertyChanged("IsReInvoice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsRoot
        {
            get
            {
                return this.IsRootField;
            }
            set
            {
                if ((this.IsRootField.Equals(value) != true))
                {
                    this.IsRootField = value;
                    this.RaisePropertyChanged("IsRoot");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSplitPayment
        {
            get
            {
                return this.IsSplitPaymentField;
            }
            set
            {
                if ((this.IsSplitPaymentField.Equals(value) != true))
                {
                    this.IsSplitPaymentField = value;
                    this.RaisePropertyChanged("IsSplitPayment");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsVoluntarySplitPayment
        {
            get
            {
                return this.IsVoluntarySplitPaymentField;
            }
            set
            {
                if ((this.IsVoluntarySplitPaymentField.Equals(value) != true))
                {
                    this.IsVoluntarySplitPaymentField = value;
                    this.RaisePropertyChanged("IsVoluntarySplitPayment");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KsefReferenceNumber
        {
            get
            {
                return this.KsefReferenceNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.KsefReferenceNumberField, value) != true))
                {
                    this.KsefReferenceNumberField = value;
                    this.RaisePropertyChanged("KsefReferenceNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LastModifyDateLocal
        {
            get
            {
                return this.LastModifyDateLocalField;
            }
            set
            {
                if ((this.LastModifyDateLocalField.Equals(value) != true))
                {
                    this.LastModifyDateLocalField = value;
                    this.RaisePropertyChanged("LastModifyDateLocal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LastModifyDateUtc
        {
            get
            {
                return this.LastModifyDateUtcField;
            }
            set
            {
                if ((this.LastModifyDateUtcField.Equals(value) != true))
                {
                    this.LastModifyDateUtcField = value;
                    this.RaisePropertyChanged("LastModifyDateUtc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MPKDescription
        {
            get
            {
                return this.MPKDescriptionField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MPKDescriptionField, value) != true))
                {
                    this.MPKDescriptionField = value;
                    this.RaisePropertyChanged("MPKDescription");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> MPKId
        {
            get
            {
                return this.MPKIdField;
            }
            set
            {
                if ((this.MPKIdField.Equals(value) != true))
                {
                    this.MPKIdField = value;
                    this.RaisePropertyChanged("MPKId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.EmployeeShortInfoViewModel MPKOwner
        {
            get
            {
                return this.MPKOwnerField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MPKOwnerField, value) != true))
                {
                    this.MPKOwnerField = value;
                    this.RaisePropertyChanged("MPKOwner");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.EmployeeShortInfoViewModel MPKOwner2
        {
            get
            {
                return this.MPKOwner2Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.MPKOwner2Field, value) != true))
                {
                    this.MPKOwner2Field = value;
                    this.RaisePropertyChanged("MPKOwner2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MPKOwner2Id
        {
            get
            {
                return this.MPKOwner2IdField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MPKOwner2IdField, value) != true))
                {
                    this.MPKOwner2IdField = value;
                    this.RaisePropertyChanged("MPKOwner2Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.EmployeeShortInfoViewModel MPKOwner3
        {
            get
            {
                return this.MPKOwner3Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.MPKOwner3Field, value) != true))
                {
                    this.MPKOwner3Field = value;
                    this.RaisePropertyChanged("MPKOwner3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MPKOwner3Id
        {
            get
            {
                return this.MPKOwner3IdField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MPKOwner3IdField, value) != true))
                {
                    this.MPKOwner3IdField = value;
                    this.RaisePropertyChanged("MPKOwner3Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MPKOwnerId
        {
            get
            {
                return this.MPKOwnerIdField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MPKOwnerIdField, value) != true))
                {
                    this.MPKOwnerIdField = value;
                    this.RaisePropertyChanged("MPKOwnerId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.NameField, value) != true))
                {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Number
        {
            get
            {
                return this.NumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.NumberField, value) != true))
                {
                    this.NumberField = value;
                    this.RaisePropertyChanged("Number");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> PaidInTotal
        {
            get
            {
                return this.PaidInTotalField;
            }
            set
            {
                if ((this.PaidInTotalField.Equals(value) != true))
                {
                    this.PaidInTotalField = value;
                    this.RaisePropertyChanged("PaidInTotal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.PartnerLocation PartnerLocation
        {
            get
            {
                return this.PartnerLocationField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PartnerLocationField, value) != true))
                {
                    this.PartnerLocationField = value;
                    this.RaisePropertyChanged("PartnerLocation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> PartnerLocationId
        {
            get
            {
                return this.PartnerLocationIdField;
            }
            set
            {
                if ((this.PartnerLocationIdField.Equals(value) != true))
                {
                    this.PartnerLocationIdField = value;
                    this.RaisePropertyChanged("PartnerLocationId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.PartnerLocation[] PartnerLocations
        {
            get
            {
                return this.PartnerLocationsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PartnerLocationsField, value) != true))
                {
                    this.PartnerLocationsField = value;
                    this.RaisePropertyChanged("PartnerLocations");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> PaymentDateUtc
        {
            get
            {
                return this.PaymentDateUtcField;
            }
            set
            {
                if ((this.PaymentDateUtcField.Equals(value) != true))
                {
                    this.PaymentDateUtcField = value;
                    this.RaisePropertyChanged("PaymentDateUtc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> PaymentDeadlineUtc
        {
            get
            {
                return this.PaymentDeadlineUtcField;
            }
            set
            {
                if ((this.PaymentDeadlineUtcField.Equals(value) != true))
                {
                    this.PaymentDeadlineUtcField = value;
                    this.RaisePropertyChanged("PaymentDeadlineUtc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.PaymentMethod? PaymentMethod
        {
            get
            {
                return this.PaymentMethodField;
            }
            set
            {
                if ((this.PaymentMethodField.Equals(value) != true))
                {
                    this.PaymentMethodField = value;
                    this.RaisePropertyChanged("PaymentMethod");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReferenceNumber
        {
            get
            {
                return this.ReferenceNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ReferenceNumberField, value) != true))
                {
                    this.ReferenceNumberField = value;
                    this.RaisePropertyChanged("ReferenceNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RemarkField
        {
            get
            {
                return this.RemarkFieldField;
            }
            set
            {
                if ((object.ReferenceEquals(this.RemarkFieldField, value) != true))
                {
                    this.RemarkFieldField = value;
                    this.RaisePropertyChanged("RemarkField");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> RootInvoiceDocumentId
        {
            get
            {
                return this.RootInvoiceDocumentIdField;
            }
            set
            {
                if ((this.RootInvoiceDocumentIdField.Equals(value) != true))
                {
                    this.RootInvoiceDocumentIdField = value;
                    this.RaisePropertyChanged("RootInvoiceDocumentId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> SaleDateUtc
        {
            get
            {
                return this.SaleDateUtcField;
            }
            set
            {
                if ((this.SaleDateUtcField.Equals(value) != true))
                {
                    this.SaleDateUtcField = value;
                    this.RaisePropertyChanged("SaleDateUtc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SchemaStatus
        {
            get
            {
                return this.SchemaStatusField;
            }
            set
            {
                if ((object.ReferenceEquals(this.SchemaStatusField, value) != true))
                {
                    this.SchemaStatusField = value;
                    this.RaisePropertyChanged("SchemaStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.WorkflowSchemaViewModel Scheme
        {
            get
            {
                return this.SchemeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.SchemeField, value) != true))
                {
                    this.SchemeField = value;
                    this.RaisePropertyChanged("Scheme");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SchemeCode
        {
            get
            {
                return this.SchemeCodeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.SchemeCodeField, value) != true))
                {
                    this.SchemeCodeField = value;
                    this.RaisePropertyChanged("SchemeCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SchemeName
        {
            get
            {
                return this.SchemeNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.SchemeNameField, value) != true))
                {
                    this.SchemeNameField = value;
                    this.RaisePropertyChanged("SchemeName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SerialNumber
        {
            get
            {
                return this.SerialNumberField;
            }
            set
            {
                if ((this.SerialNumberField.Equals(value) != true))
                {
                    this.SerialNumberField = value;
                    this.RaisePropertyChanged("SerialNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.SubsidiaryViewModel Subsidiary
        {
            get
            {
                return this.SubsidiaryField;
            }
            set
            {
                if ((object.ReferenceEquals(this.SubsidiaryField, value) != true))
                {
                    this.SubsidiaryField = value;
                    this.RaisePropertyChanged("Subsidiary");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> SubsidiaryId
        {
            get
            {
                return this.SubsidiaryIdField;
            }
            set
            {
                if ((this.SubsidiaryIdField.Equals(value) != true))
                {
                    this.SubsidiaryIdField = value;
                    this.RaisePropertyChanged("SubsidiaryId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> TotalBrutto
        {
            get
            {
                return this.TotalBruttoField;
            }
            set
            {
                if ((this.TotalBruttoField.Equals(value) != true))
                {
                    this.TotalBruttoField = value;
                    this.RaisePropertyChanged("TotalBrutto");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> TotalNetto
        {
            get
            {
                return this.TotalNettoField;
            }
            set
            {
                if ((this.TotalNettoField.Equals(value) != true))
                {
                    this.TotalNettoField = value;
                    this.RaisePropertyChanged("TotalNetto");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool TotalNettoTowarowe
        {
            get
            {
                return this.TotalNettoTowaroweField;
            }
            set
            {
                if ((this.TotalNettoTowaroweField.Equals(value) != true))
                {
                    this.TotalNettoTowaroweField = value;
                    this.RaisePropertyChanged("TotalNettoTowarowe");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> TotalVAT
        {
            get
            {
                return this.TotalVATField;
            }
            set
            {
                if ((this.TotalVATField.Equals(value) != true))
                {
                    this.TotalVATField = value;
                    this.RaisePropertyChanged("TotalVAT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> UseOptimaModel
        {
            get
            {
                return this.UseOptimaModelField;
            }
            set
            {
                if ((this.UseOptimaModelField.Equals(value) != true))
                {
                    this.UseOptimaModelField = value;
                    this.RaisePropertyChanged("UseOptimaModel");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VAT7Attributes
        {
            get
            {
                return this.VAT7AttributesField;
            }
            set
            {
                if ((object.ReferenceEquals(this.VAT7AttributesField, value) != true))
                {
                    this.VAT7AttributesField = value;
                    this.RaisePropertyChanged("VAT7Attributes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VAT7GTUAttributes
        {
            get
            {
                return this.VAT7GTUAttributesField;
            }
            set
            {
                if ((object.ReferenceEquals(this.VAT7GTUAttributesField, value) != true))
                {
                    this.VAT7GTUAttributesField = value;
                    this.RaisePropertyChanged("VAT7GTUAttributes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.InvoiceVATRatesViewModel[] VATRates
        {
            get
            {
                return this.VATRatesField;
            }
            set
            {
                if ((object.ReferenceEquals(this.VATRatesField, value) != true))
                {
                    this.VATRatesField = value;
                    this.RaisePropertyChanged("VATRates");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.ContractorShortInfoViewModel Vendor
        {
            get
            {
                return this.VendorField;
            }
            set
            {
                if ((object.ReferenceEquals(this.VendorField, value) != true))
                {
                    this.VendorField = value;
                    this.RaisePropertyChanged("Vendor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> VendorId
        {
            get
            {
                return this.VendorIdField;
            }
            set
            {
                if ((this.VendorIdField.Equals(value) != true))
                {
                    this.VendorIdField = value;
                    this.RaisePropertyChanged("VendorId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.EmployeeShortInfoViewModel WorkflowController
        {
            get
            {
                return this.WorkflowControllerField;
            }
            set
            {
                if ((object.ReferenceEquals(this.WorkflowControllerField, value) != true))
                {
                    this.WorkflowControllerField = value;
                    this.RaisePropertyChanged("WorkflowController");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WorkflowControllerId
        {
            get
            {
                return this.WorkflowControllerIdField;
            }
            set
            {
                if ((object.ReferenceEquals(this.WorkflowControllerIdField, value) != true))
                {
                    this.WorkflowControllerIdField = value;
                    this.RaisePropertyChanged("WorkflowControllerId");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
