namespace TalveTec.LORLARIA {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Country", Namespace="http://schemas.datacontract.org/2004/07/WfModels")]
    public class Country : FirmAssigned {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string currencyCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string currencyNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal dietAmountAboardField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dietCurrencyCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string iSO2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string iSO3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool isActiveField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool isDefaultField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string nameENField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string namePLField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal overnightLimitAboardField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CurrencyCode {
            get {
                return this.currencyCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.currencyCodeField, value) != true)) {
                    this.currencyCodeField = value;
                    this.RaisePropertyChanged("CurrencyCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CurrencyName {
            get {
                return this.currencyNameField;
            }
            set {
                if ((object.ReferenceEquals(this.currencyNameField, value) != true)) {
                    this.currencyNameField = value;
                    this.RaisePropertyChanged("CurrencyName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal DietAmountAboard {
            get {
                return this.dietAmountAboardField;
            }
            set {
                if ((this.dietAmountAboardField.Equals(value) != true)) {
                    this.dietAmountAboardField = value;
                    this.RaisePropertyChanged("DietAmountAboard");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DietCurrencyCode {
            get {
                return this.dietCurrencyCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.dietCurrencyCodeField, value) != true)) {
                    this.dietCurrencyCodeField = value;
                    this.RaisePropertyChanged("DietCurrencyCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ISO2 {
            get {
                return this.iSO2Field;
            }
            set {
                if ((object.ReferenceEquals(this.iSO2Field, value) != true)) {
                    this.iSO2Field = value;
                    this.RaisePropertyChanged("ISO2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ISO3 {
            get {
                return this.iSO3Field;
            }
            set {
                if ((object.ReferenceEquals(this.iSO3Field, value) != true)) {
                    this.iSO3Field = value;
                    this.RaisePropertyChanged("ISO3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id {
            get {
                return this.idField;
            }
            set {
                if ((this.idField.Equals(value) != true)) {
                    this.idField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsActive {
            get {
                return this.isActiveField;
            }
            set {
                if ((this.isActiveField.Equals(value) != true)) {
                    this.isActiveField = value;
                    this.RaisePropertyChanged("IsActive");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDefault {
            get {
                return this.isDefaultField;
            }
            set {
                if ((this.isDefaultField.Equals(value) != true)) {
                    this.isDefaultField = value;
                    this.RaisePropertyChanged("IsDefault");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NameEN {
            get {
                return this.nameENField;
            }
            set {
                if ((object.ReferenceEquals(this.nameENField, value) != true)) {
                    this.nameENField = value;
                    this.RaisePropertyChanged("NameEN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NamePL {
            get {
                return this.namePLField;
            }
            set {
                if ((object.ReferenceEquals(this.namePLField, value) != true)) {
                    this.namePLField = value;
                    this.RaisePropertyChanged("NamePL");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal OvernightLimitAboard {
            get {
                return this.overnightLimitAboardField;
            }
            set {
                if ((this.overnightLimitAboardField.Equals(value) != true)) {
                    this.overnightLimitAboardField = value;
                    this.RaisePropertyChanged("OvernightLimitAboard");
                }
            }
        }
    }
}
