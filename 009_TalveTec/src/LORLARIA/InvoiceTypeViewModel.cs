namespace TalveTec.LORLARIA {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InvoiceTypeViewModel", Namespace="http://schemas.datacontract.org/2004/07/WorkFlow.Areas.Workflow.ViewModels.Inv" +
        "oiceType")]
    public partial class InvoiceTypeViewModel : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AccountNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.EmployeeViewModel DefaultControllerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DefaultControllerIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.InvoiceAdditionalFieldNameViewModel[] InvoiceAdditionalFieldsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.InvoiceTypeDictionaryViewModel[] InvoiceTypeDictionariesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.InvoiceTypeFieldViewModel[] InvoiceTypeFieldsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsActiveField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsDefaultField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsOffBalanceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SeparatorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SubsidiaryViewModel SubsidiaryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> SubsidiaryIdField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AccountNumber {
            get {
                return this.AccountNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.AccountNumberField, value) != true)) {
                    this.AccountNumberField = value;
                    this.RaisePropertyChanged("AccountNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.EmployeeViewModel DefaultController {
            get {
                return this.DefaultControllerField;
            }
            set {
                if ((object.ReferenceEquals(this.DefaultControllerField, value) != true)) {
                    this.DefaultControllerField = value;
                    this.RaisePropertyChanged("DefaultController");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DefaultControllerId {
            get {
                return this.DefaultControllerIdField;
            }
            set {
                if ((object.ReferenceEquals(this.DefaultControllerIdField, value) != true)) {
                    this.DefaultControllerIdField = value;
                    this.RaisePropertyChanged("DefaultControllerId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.InvoiceAdditionalFieldNameViewModel[] InvoiceAdditionalFields {
            get {
                return this.InvoiceAdditionalFieldsField;
            }
            set {
                if ((object.ReferenceEquals(this.InvoiceAdditionalFieldsField, value) != true)) {
                    this.InvoiceAdditionalFieldsField = value;
                    this.RaisePropertyChanged("InvoiceAdditionalFields");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.InvoiceTypeDictionaryViewModel[] InvoiceTypeDictionaries {
            get {
                return this.InvoiceTypeDictionariesField;
            }
            set {
                if ((object.ReferenceEquals(this.InvoiceTypeDictionariesField, value) != true)) {
                    this.InvoiceTypeDictionariesField = value;
                    this.RaisePropertyChanged("InvoiceTypeDictionaries");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.InvoiceTypeFieldViewModel[] InvoiceTypeFields {
            get {
                return this.InvoiceTypeFieldsField;
            }
            set {
                if ((object.ReferenceEquals(this.InvoiceTypeFieldsField, value) != true)) {
                    this.InvoiceTypeFieldsField = value;
                    this.RaisePropertyChanged("InvoiceTypeFields");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsActive {
            get {
                return this.IsActiveField;
            }
            set {
                if ((this.IsActiveField.Equals(value) != true)) {
                    this.IsActiveField = value;
                    this.RaisePropertyChanged("IsActive");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDefault {
            get {
                return this.IsDefaultField;
            }
            set {
                if ((this.IsDefaultField.Equals(value) != true)) {
                    this.IsDefaultField = value;
                    this.RaisePropertyChanged("IsDefault");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsOffBalance {
            get {
                return this.IsOffBalanceField;
            }
            set {
                if ((this.IsOffBalanceField.Equals(value) != true)) {
                    this.IsOffBalanceField = value;
                    this.RaisePropertyChanged("IsOffBalance");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Separator {
            get {
                return this.SeparatorField;
            }
            set {
                if ((object.ReferenceEquals(this.SeparatorField, value) != true)) {
                    this.SeparatorField = value;
                    this.RaisePropertyChanged("Separator");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SubsidiaryViewModel Subsidiary {
            get {
                return this.SubsidiaryField;
            }
            set {
                if ((object.ReferenceEquals(this.SubsidiaryField, value) != true)) {
                    this.SubsidiaryField = value;
                    this.RaisePropertyChanged("Subsidiary");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> SubsidiaryId {
            get {
                return this.SubsidiaryIdField;
            }
            set {
                if ((this.SubsidiaryIdField.Equals(value) != true)) {
                    this.SubsidiaryIdField = value;
                    this.RaisePropertyChanged("SubsidiaryId");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MPKViewModel", Namespace="http://schemas.datacontract.org/2004/07/WorkFlow.Areas.Workflow.ViewModels.MPK" +
        "")]
    public partial class MPKViewModel : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsActiveField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsDefaultField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsOffBalanceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.MPKDictionaryConfigViewModel[] MPKDictionaryConfigField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NumberMPKField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SeparatorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SubsidiaryViewModel SubsidiaryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> SubsidiaryIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.EmployeeShortInfoViewModel WorkflowControllerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.EmployeeShortInfoViewModel WorkflowController2Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WorkflowController2IdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.EmployeeShortInfoViewModel WorkflowController3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WorkflowController3IdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WorkflowControllerIdField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsActive {
            get {
                return this.IsActiveField;
            }
            set {
                if ((this.IsActiveField.Equals(value) != true)) {
                    this.IsActiveField = value;
                    this.RaisePropertyChanged("IsActive");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDefault {
            get {
                return this.IsDefaultField;
            }
            set {
                if ((this.IsDefaultField.Equals(value) != true)) {
                    this.IsDefaultField = value;
                    this.RaisePropertyChanged("IsDefault");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsOffBalance {
            get {
                return this.IsOffBalanceField;
            }
            set {
                if ((this.IsOffBalanceField.Equals(value) != true)) {
                    this.IsOffBalanceField = value;
                    this.RaisePropertyChanged("IsOffBalance");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.MPKDictionaryConfigViewModel[] MPKDictionaryConfig {
            get {
                return this.MPKDictionaryConfigField;
            }
            set {
                if ((object.ReferenceEquals(this.MPKDictionaryConfigField, value) != true)) {
                    this.MPKDictionaryConfigField = value;
                    this.RaisePropertyChanged("MPKDictionaryConfig");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberMPK {
            get {
                return this.NumberMPKField;
            }
            set {
                if ((object.ReferenceEquals(this.NumberMPKField, value) != true)) {
                    this.NumberMPKField = value;
                    this.RaisePropertyChanged("NumberMPK");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Separator {
            get {
                return this.SeparatorField;
            }
            set {
                if ((object.ReferenceEquals(this.SeparatorField, value) != true)) {
                    this.SeparatorField = value;
                    this.RaisePropertyChanged("Separator");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SubsidiaryViewModel Subsidiary {
            get {
                return this.SubsidiaryField;
            }
            set {
                if ((object.ReferenceEquals(this.SubsidiaryField, value) != true)) {
                    this.SubsidiaryField = value;
                    this.RaisePropertyChanged("Subsidiary");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> SubsidiaryId {
            get {
                return this.SubsidiaryIdField;
            }
            set {
                if ((this.SubsidiaryIdField.Equals(value) != true)) {
                    this.SubsidiaryIdField = value;
                    this.RaisePropertyChanged("SubsidiaryId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.EmployeeShortInfoViewModel WorkflowController {
            get {
                return this.WorkflowControllerField;
            }
            set {
                if ((object.ReferenceEquals(this.WorkflowControllerField, value) != true)) {
                    this.WorkflowControllerField = value;
                    this.RaisePropertyChanged("WorkflowController");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.EmployeeShortInfoViewModel WorkflowController2 {
            get {
                return this.WorkflowController2Field;
            }
            set {
                if ((object.ReferenceEquals(this.WorkflowController2Field, value) != true)) {
                    this.WorkflowController2Field = value;
                    this.RaisePropertyChanged("WorkflowController2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WorkflowController2Id {
            get {
                return this.WorkflowController2IdField;
            }
            set {
                if ((object.ReferenceEquals(this.WorkflowController2IdField, value) != true)) {
                    this.WorkflowController2IdField = value;
                    this.RaisePropertyChanged("WorkflowController2Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.EmployeeShortInfoViewModel WorkflowController3 {
            get {
                return this.WorkflowController3Field;
            }
            set {
                if ((object.ReferenceEquals(this.WorkflowController3Field, value) != true)) {
                    this.WorkflowController3Field = value;
                    this.RaisePropertyChanged("WorkflowController3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WorkflowController3Id {
            get {
                return this.WorkflowController3IdField;
            }
            set {
                if ((object.ReferenceEquals(this.WorkflowController3IdField, value) != true)) {
                    this.WorkflowController3IdField = value;
                    this.RaisePropertyChanged("WorkflowController3Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WorkflowControllerId {
            get {
                return this.WorkflowControllerIdField;
            }
            set {
                if ((object.ReferenceEquals(this.WorkflowControllerIdField, value) != true)) {
                    this.WorkflowControllerIdField = value;
                    this.RaisePropertyChanged("WorkflowControllerId");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InvoiceVatRateTypeViewModel", Namespace="http://schemas.datacontract.org/2004/07/WorkFlow.Areas.Workflow.ViewModels.Inv" +
        "oice")]
    public partial class InvoiceVatRateTypeViewModel : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> BalanceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> CapitalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CarNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DriverDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TextValue1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TextValue2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TextValue3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TextValue4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> DecimalValue1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> DecimalValue2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> DecimalValue3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> DecimalValue4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> FlagValue1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> FlagValue2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> FlagValue3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> FlagValue4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> DateValue1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> DateValue2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> DateValue3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> DateValue4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> FuelAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> InterestField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.InvoiceDimensionValueViewModel[] InvoiceDimensionForVatRateValuesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private InvoiceTypeViewModel InvoiceTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long InvoiceTypeIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.InvoiceVATRatesViewModel InvoiceVATRateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long InvoiceVATRateIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.InvoiceVatRateTypeDictionaryValueViewModel[] InvoiceVatRateTypeDictionaryValuesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> MileageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> NettoField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Balance {
            get {
                return this.BalanceField;
            }
            set {
                if ((this.BalanceField.Equals(value) != true)) {
                    this.BalanceField = value;
                    this.RaisePropertyChanged("Balance");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Capital {
            get {
                return this.CapitalField;
            }
            set {
                if ((this.CapitalField.Equals(value) != true)) {
                    this.CapitalField = value;
                    this.RaisePropertyChanged("Capital");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CarNumber {
            get {
                return this.CarNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.CarNumberField, value) != true)) {
                    this.CarNumberField = value;
                    this.RaisePropertyChanged("CarNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DriverData {
            get {
                return this.DriverDataField;
            }
            set {
                if ((object.ReferenceEquals(this.DriverDataField, value) != true)) {
                    this.DriverDataField = value;
                    this.RaisePropertyChanged("DriverData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Field101")]
        public string TextValue1 {
            get {
                return this.TextValue1Field;
            }
            set {
                if ((object.ReferenceEquals(this.TextValue1Field, value) != true)) {
                    this.TextValue1Field = value;
                    this.RaisePropertyChanged("TextValue1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Field102")]
        public string TextValue2 {
            get {
                return this.TextValue2Field;
            }
            set {
                if ((object.ReferenceEquals(this.TextValue2Field, value) != true)) {
                    this.TextValue2Field = value;
                    this.RaisePropertyChanged("TextValue2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Field103")]
        public string TextValue3 {
            get {
                return this.TextValue3Field;
            }
            set {
                if ((object.ReferenceEquals(this.TextValue3Field, value) != true)) {
                    this.TextValue3Field = value;
                    this.RaisePropertyChanged("TextValue3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Field104")]
        public string TextValue4 {
            get {
                return this.TextValue4Field;
            }
            set {
                if ((object.ReferenceEquals(this.TextValue4Field, value) != true)) {
                    this.TextValue4Field = value;
                    this.RaisePropertyChanged("TextValue4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Field201")]
        public System.Nullable<decimal> DecimalValue1 {
            get {
                return this.DecimalValue1Field;
            }
            set {
                if ((this.DecimalValue1Field.Equals(value) != true)) {
                    this.DecimalValue1Field = value;
                    this.RaisePropertyChanged("DecimalValue1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Field202")]
        public System.Nullable<decimal> DecimalValue2 {
            get {
                return this.DecimalValue2Field;
            }
            set {
                if ((this.DecimalValue2Field.Equals(value) != true)) {
                    this.DecimalValue2Field = value;
                    this.RaisePropertyChanged("DecimalValue2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Field203")]
        public System.Nullable<decimal> DecimalValue3 {
            get {
                return this.DecimalValue3Field;
            }
            set {
                if ((this.DecimalValue3Field.Equals(value) != true)) {
                    this.DecimalValue3Field = value;
                    this.RaisePropertyChanged("DecimalValue3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Field204")]
        public System.Nullable<decimal> DecimalValue4 {
            get {
                return this.DecimalValue4Field;
            }
            set {
                if ((this.DecimalValue4Field.Equals(value) != true)) {
                    this.DecimalValue4Field = value;
                    this.RaisePropertyChanged("DecimalValue4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Field301")]
        public System.Nullable<bool> FlagValue1 {
            get {
                return this.FlagValue1Field;
            }
            set {
                if ((this.FlagValue1Field.Equals(value) != true)) {
                    this.FlagValue1Field = value;
                    this.RaisePropertyChanged("FlagValue1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Field302")]
        public System.Nullable<bool> FlagValue2 {
            get {
                return this.FlagValue2Field;
            }
            set {
                if ((this.FlagValue2Field.Equals(value) != true)) {
                    this.FlagValue2Field = value;
                    this.RaisePropertyChanged("FlagValue2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Field303")]
        public System.Nullable<bool> FlagValue3 {
            get {
                return this.FlagValue3Field;
            }
            set {
                if ((this.FlagValue3Field.Equals(value) != true)) {
                    this.FlagValue3Field = value;
                    this.RaisePropertyChanged("FlagValue3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Field304")]
        public System.Nullable<bool> FlagValue4 {
            get {
                return this.FlagValue4Field;
            }
            set {
                if ((this.FlagValue4Field.Equals(value) != true)) {
                    this.FlagValue4Field = value;
                    this.RaisePropertyChanged("FlagValue4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Field401")]
        public System.Nullable<System.DateTime> DateValue1 {
            get {
                return this.DateValue1Field;
            }
            set {
                if ((this.DateValue1Field.Equals(value) != true)) {
                    this.DateValue1Field = value;
                    this.RaisePropertyChanged("DateValue1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Field402")]
        public System.Nullable<System.DateTime> DateValue2 {
            get {
                return this.DateValue2Field;
            }
            set {
                if ((this.DateValue2Field.Equals(value) != true)) {
                    this.DateValue2Field = value;
                    this.RaisePropertyChanged("DateValue2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Field403")]
        public System.Nullable<System.DateTime> DateValue3 {
            get {
                return this.DateValue3Field;
            }
            set {
                if ((this.DateValue3Field.Equals(value) != true)) {
                    this.DateValue3Field = value;
                    this.RaisePropertyChanged("DateValue3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Field404")]
        public System.Nullable<System.DateTime> DateValue4 {
            get {
                return this.DateValue4Field;
            }
            set {
                if ((this.DateValue4Field.Equals(value) != true)) {
                    this.DateValue4Field = value;
                    this.RaisePropertyChanged("DateValue4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> FuelAmount {
            get {
                return this.FuelAmountField;
            }
            set {
                if ((this.FuelAmountField.Equals(value) != true)) {
                    this.FuelAmountField = value;
                    this.RaisePropertyChanged("FuelAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Interest {
            get {
                return this.InterestField;
            }
            set {
                if ((this.InterestField.Equals(value) != true)) {
                    this.InterestField = value;
                    this.RaisePropertyChanged("Interest");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.InvoiceDimensionValueViewModel[] InvoiceDimensionForVatRateValues {
            get {
                return this.InvoiceDimensionForVatRateValuesField;
            }
            set {
                if ((object.ReferenceEquals(this.InvoiceDimensionForVatRateValuesField, value) != true)) {
                    this.InvoiceDimensionForVatRateValuesField = value;
                    this.RaisePropertyChanged("InvoiceDimensionForVatRateValues");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public InvoiceTypeViewModel InvoiceType {
            get {
                return this.InvoiceTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.InvoiceTypeField, value) != true)) {
                    this.InvoiceTypeField = value;
                    this.RaisePropertyChanged("InvoiceType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long InvoiceTypeId {
            get {
                return this.InvoiceTypeIdField;
            }
            set {
                if ((this.InvoiceTypeIdField.Equals(value) != true)) {
                    this.InvoiceTypeIdField = value;
                    this.RaisePropertyChanged("InvoiceTypeId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.InvoiceVATRatesViewModel InvoiceVATRate {
            get {
                return this.InvoiceVATRateField;
            }
            set {
                if ((object.ReferenceEquals(this.InvoiceVATRateField, value) != true)) {
                    this.InvoiceVATRateField = value;
                    this.RaisePropertyChanged("InvoiceVATRate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long InvoiceVATRateId {
            get {
                return this.InvoiceVATRateIdField;
            }
            set {
                if ((this.InvoiceVATRateIdField.Equals(value) != true)) {
                    this.InvoiceVATRateIdField = value;
                    this.RaisePropertyChanged("InvoiceVATRateId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.InvoiceVatRateTypeDictionaryValueViewModel[] InvoiceVatRateTypeDictionaryValues {
            get {
                return this.InvoiceVatRateTypeDictionaryValuesField;
            }
            set {
                if ((object.ReferenceEquals(this.InvoiceVatRateTypeDictionaryValuesField, value) != true)) {
                    this.InvoiceVatRateTypeDictionaryValuesField = value;
                    this.RaisePropertyChanged("InvoiceVatRateTypeDictionaryValues");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> Mileage {
            get {
                return this.MileageField;
            }
            set {
                if ((this.MileageField.Equals(value) != true)) {
                    this.MileageField = value;
                    this.RaisePropertyChanged("Mileage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Netto {
            get {
                return this.NettoField;
            }
            set {
                if ((this.NettoField.Equals(value) != true)) {
                    this.NettoField = value;
                    this.RaisePropertyChanged("Netto");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
