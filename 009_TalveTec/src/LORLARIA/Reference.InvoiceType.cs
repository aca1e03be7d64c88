namespace TalveTec.LORLARIA {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="InvoiceVatRateType", Namespace="http://schemas.datacontract.org/2004/07/WfModels")]
    [System.SerializableAttribute()]
    public partial class InvoiceVatRateType : ExternalSystemSyncEntity {
        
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
        private string Field101Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Field102Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Field103Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Field104Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> Field201Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> Field202Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> Field203Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> Field204Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> Field301Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> Field302Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> Field303Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> Field304Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> Field401Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> Field402Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> Field403Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> Field404Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> FuelAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> InterestField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private InvoiceDimensionValue[] InvoiceDimensionsValuesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private InvoiceType InvoiceTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long InvoiceTypeIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private InvoiceVATRate InvoiceVATRateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long InvoiceVATRateIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private InvoiceVatRateTypeDictionaryValue[] InvoiceVatRateTypeDictionaryValuesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> MileageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal NettoField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field101 {
            get {
                return this.Field101Field;
            }
            set {
                if ((object.ReferenceEquals(this.Field101Field, value) != true)) {
                    this.Field101Field = value;
                    this.RaisePropertyChanged("Field101");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field102 {
            get {
                return this.Field102Field;
            }
            set {
                if ((object.ReferenceEquals(this.Field102Field, value) != true)) {
                    this.Field102Field = value;
                    this.RaisePropertyChanged("Field102");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field103 {
            get {
                return this.Field103Field;
            }
            set {
                if ((object.ReferenceEquals(this.Field103Field, value) != true)) {
                    this.Field103Field = value;
                    this.RaisePropertyChanged("Field103");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field104 {
            get {
                return this.Field104Field;
            }
            set {
                if ((object.ReferenceEquals(this.Field104Field, value) != true)) {
                    this.Field104Field = value;
                    this.RaisePropertyChanged("Field104");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Field201 {
            get {
                return this.Field201Field;
            }
            set {
                if ((this.Field201Field.Equals(value) != true)) {
                    this.Field201Field = value;
                    this.RaisePropertyChanged("Field201");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Field202 {
            get {
                return this.Field202Field;
            }
            set {
                if ((this.Field202Field.Equals(value) != true)) {
                    this.Field202Field = value;
                    this.RaisePropertyChanged("Field202");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Field203 {
            get {
                return this.Field203Field;
            }
            set {
                if ((this.Field203Field.Equals(value) != true)) {
                    this.Field203Field = value;
                    this.RaisePropertyChanged("Field203");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Field204 {
            get {
                return this.Field204Field;
            }
            set {
                if ((this.Field204Field.Equals(value) != true)) {
                    this.Field204Field = value;
                    this.RaisePropertyChanged("Field204");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> Field301 {
            get {
                return this.Field301Field;
            }
            set {
                if ((this.Field301Field.Equals(value) != true)) {
                    this.Field301Field = value;
                    this.RaisePropertyChanged("Field301");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> Field302 {
            get {
                return this.Field302Field;
            }
            set {
                if ((this.Field302Field.Equals(value) != true)) {
                    this.Field302Field = value;
                    this.RaisePropertyChanged("Field302");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> Field303 {
            get {
                return this.Field303Field;
            }
            set {
                if ((this.Field303Field.Equals(value) != true)) {
                    this.Field303Field = value;
                    this.RaisePropertyChanged("Field303");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> Field304 {
            get {
                return this.Field304Field;
            }
            set {
                if ((this.Field304Field.Equals(value) != true)) {
                    this.Field304Field = value;
                    this.RaisePropertyChanged("Field304");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> Field401 {
            get {
                return this.Field401Field;
            }
            set {
                if ((this.Field401Field.Equals(value) != true)) {
                    this.Field401Field = value;
                    this.RaisePropertyChanged("Field401");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> Field402 {
            get {
                return this.Field402Field;
            }
            set {
                if ((this.Field402Field.Equals(value) != true)) {
                    this.Field402Field = value;
                    this.RaisePropertyChanged("Field402");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> Field403 {
            get {
                return this.Field403Field;
            }
            set {
                if ((this.Field403Field.Equals(value) != true)) {
                    this.Field403Field = value;
                    this.RaisePropertyChanged("Field403");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> Field404 {
            get {
                return this.Field404Field;
            }
            set {
                if ((this.Field404Field.Equals(value) != true)) {
                    this.Field404Field = value;
                    this.RaisePropertyChanged("Field404");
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
        public InvoiceDimensionValue[] InvoiceDimensionsValues {
            get {
                return this.InvoiceDimensionsValuesField;
            }
            set {
                if ((object.ReferenceEquals(this.InvoiceDimensionsValuesField, value) != true)) {
                    this.InvoiceDimensionsValuesField = value;
                    this.RaisePropertyChanged("InvoiceDimensionsValues");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public InvoiceType InvoiceType {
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
        public InvoiceVATRate InvoiceVATRate {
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
        public InvoiceVatRateTypeDictionaryValue[] InvoiceVatRateTypeDictionaryValues {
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
        public decimal Netto {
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="InvoiceType", Namespace="http://schemas.datacontract.org/2004/07/WfModels")]
    [System.SerializableAttribute()]
    public partial class InvoiceType : ExternalSystemSyncEntity {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AccountNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DefaultControllerIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long IdField;
        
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
    }
}
