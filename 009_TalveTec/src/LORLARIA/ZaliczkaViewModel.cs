namespace TalveTec.LORLARIA {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ZaliczkaViewModel", Namespace="http://schemas.datacontract.org/2004/07/WFProj.ViewModels")]
    public class ZaliczkaViewModel : TalveTec.LORLARIA.DocumentViewModel {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal AmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BankAccountNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.UserDictionaryValueViewModel CostDictionaryValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.UserDictionaryValueViewModel CostDictionaryValueIIField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> CostDictionaryValueIIIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> CostDictionaryValueIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.CurrencyViewModel CurrencyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> CurrencyIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.InvoiceViewModel[] InvoiceBoundsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> NotPaidField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NumerKPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NumerKWField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> PaidByPaybackField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> PaybackConfirmationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.EmployeeShortInfoViewModel PaybackConfirmationByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PaybackConfirmationByIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> PaybackConfirmationDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<PayoutMethod> PayoutMethodField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SimpleEnumList[] PayoutMethodsDictionaryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.TemplateNumerationViewModel TemplateNumerationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.EmployeeShortInfoViewModel ToPersonField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ToPersonIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.ZaliczkaViewModel[] ZaliczkiBoundsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Amount {
            get {
                return this.AmountField;
            }
            set {
                if ((this.AmountField.Equals(value) != true)) {
                    this.AmountField = value;
                    this.RaisePropertyChanged("Amount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BankAccountNumber {
            get {
                return this.BankAccountNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.BankAccountNumberField, value) != true)) {
                    this.BankAccountNumberField = value;
                    this.RaisePropertyChanged("BankAccountNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.UserDictionaryValueViewModel CostDictionaryValue {
            get {
                return this.CostDictionaryValueField;
            }
            set {
                if ((object.ReferenceEquals(this.CostDictionaryValueField, value) != true)) {
                    this.CostDictionaryValueField = value;
                    this.RaisePropertyChanged("CostDictionaryValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.UserDictionaryValueViewModel CostDictionaryValueII {
            get {
                return this.CostDictionaryValueIIField;
            }
            set {
                if ((object.ReferenceEquals(this.CostDictionaryValueIIField, value) != true)) {
                    this.CostDictionaryValueIIField = value;
                    this.RaisePropertyChanged("CostDictionaryValueII");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> CostDictionaryValueIIId {
            get {
                return this.CostDictionaryValueIIIdField;
            }
            set {
                if ((this.CostDictionaryValueIIIdField.Equals(value) != true)) {
                    this.CostDictionaryValueIIIdField = value;
                    this.RaisePropertyChanged("CostDictionaryValueIIId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> CostDictionaryValueId {
            get {
                return this.CostDictionaryValueIdField;
            }
            set {
                if ((this.CostDictionaryValueIdField.Equals(value) != true)) {
                    this.CostDictionaryValueIdField = value;
                    this.RaisePropertyChanged("CostDictionaryValueId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.CurrencyViewModel Currency {
            get {
                return this.CurrencyField;
            }
            set {
                if ((object.ReferenceEquals(this.CurrencyField, value) != true)) {
                    this.CurrencyField = value;
                    this.RaisePropertyChanged("Currency");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> CurrencyId {
            get {
                return this.CurrencyIdField;
            }
            set {
                if ((this.CurrencyIdField.Equals(value) != true)) {
                    this.CurrencyIdField = value;
                    this.RaisePropertyChanged("CurrencyId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.InvoiceViewModel[] InvoiceBounds {
            get {
                return this.InvoiceBoundsField;
            }
            set {
                if ((object.ReferenceEquals(this.InvoiceBoundsField, value) != true)) {
                    this.InvoiceBoundsField = value;
                    this.RaisePropertyChanged("InvoiceBounds");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> NotPaid {
            get {
                return this.NotPaidField;
            }
            set {
                if ((this.NotPaidField.Equals(value) != true)) {
                    this.NotPaidField = value;
                    this.RaisePropertyChanged("NotPaid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumerKP {
            get {
                return this.NumerKPField;
            }
            set {
                if ((object.ReferenceEquals(this.NumerKPField, value) != true)) {
                    this.NumerKPField = value;
                    this.RaisePropertyChanged("NumerKP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumerKW {
            get {
                return this.NumerKWField;
            }
            set {
                if ((object.ReferenceEquals(this.NumerKWField, value) != true)) {
                    this.NumerKWField = value;
                    this.RaisePropertyChanged("NumerKW");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> PaidByPayback {
            get {
                return this.PaidByPaybackField;
            }
            set {
                if ((this.PaidByPaybackField.Equals(value) != true)) {
                    this.PaidByPaybackField = value;
                    this.RaisePropertyChanged("PaidByPayback");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> PaybackConfirmation {
            get {
                return this.PaybackConfirmationField;
            }
            set {
                if ((this.PaybackConfirmationField.Equals(value) != true)) {
                    this.PaybackConfirmationField = value;
                    this.RaisePropertyChanged("PaybackConfirmation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.EmployeeShortInfoViewModel PaybackConfirmationBy {
            get {
                return this.PaybackConfirmationByField;
            }
            set {
                if ((object.ReferenceEquals(this.PaybackConfirmationByField, value) != true)) {
                    this.PaybackConfirmationByField = value;
                    this.RaisePropertyChanged("PaybackConfirmationBy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PaybackConfirmationById {
            get {
                return this.PaybackConfirmationByIdField;
            }
            set {
                if ((object.ReferenceEquals(this.PaybackConfirmationByIdField, value) != true)) {
                    this.PaybackConfirmationByIdField = value;
                    this.RaisePropertyChanged("PaybackConfirmationById");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> PaybackConfirmationDate {
            get {
                return this.PaybackConfirmationDateField;
            }
            set {
                if ((this.PaybackConfirmationDateField.Equals(value) != true)) {
                    this.PaybackConfirmationDateField = value;
                    this.RaisePropertyChanged("PaybackConfirmationDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<PayoutMethod> PayoutMethod {
            get {
                return this.PayoutMethodField;
            }
            set {
                if ((this.PayoutMethodField.Equals(value) != true)) {
                    this.PayoutMethodField = value;
                    this.RaisePropertyChanged("PayoutMethod");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SimpleEnumList[] PayoutMethodsDictionary {
            get {
                return this.PayoutMethodsDictionaryField;
            }
            set {
                if ((object.ReferenceEquals(this.PayoutMethodsDictionaryField, value) != true)) {
                    this.PayoutMethodsDictionaryField = value;
                    this.RaisePropertyChanged("PayoutMethodsDictionary");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.TemplateNumerationViewModel TemplateNumeration {
            get {
                return this.TemplateNumerationField;
            }
            set {
                if ((object.ReferenceEquals(this.TemplateNumerationField, value) != true)) {
                    this.TemplateNumerationField = value;
                    this.RaisePropertyChanged("TemplateNumeration");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.EmployeeShortInfoViewModel ToPerson {
            get {
                return this.ToPersonField;
            }
            set {
                if ((object.ReferenceEquals(this.ToPersonField, value) != true)) {
                    this.ToPersonField = value;
                    this.RaisePropertyChanged("ToPerson");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ToPersonId {
            get {
                return this.ToPersonIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ToPersonIdField, value) != true)) {
                    this.ToPersonIdField = value;
                    this.RaisePropertyChanged("ToPersonId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.ZaliczkaViewModel[] ZaliczkiBounds {
            get {
                return this.ZaliczkiBoundsField;
            }
            set {
                if ((object.ReferenceEquals(this.ZaliczkiBoundsField, value) != true)) {
                    this.ZaliczkiBoundsField = value;
                    this.RaisePropertyChanged("ZaliczkiBounds");
                }
            }
        }
    }
}
