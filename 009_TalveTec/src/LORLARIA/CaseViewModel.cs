namespace TalveTec.LORLARIA {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CaseViewModel", Namespace="http://schemas.datacontract.org/2004/07/WFProj.Areas.Workflow.ViewM" +
        "odels")]
    [System.SerializableAttribute()]
    public class CaseViewModel : DocumentViewModel {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ContractorShortInfoViewModel ContractorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> ContractorIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime DateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DivisionViewModel DivisionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> DivisionIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DocumentDictionaryValueViewModel TypSprawyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> TypSprawyIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ContractorShortInfoViewModel VendorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> VendorIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ContractorShortInfoViewModel Contractor {
            get {
                return this.ContractorField;
            }
            set {
                if ((object.ReferenceEquals(this.ContractorField, value) != true)) {
                    this.ContractorField = value;
                    this.RaisePropertyChanged("Contractor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> ContractorId {
            get {
                return this.ContractorIdField;
            }
            set {
                if ((this.ContractorIdField.Equals(value) != true)) {
                    this.ContractorIdField = value;
                    this.RaisePropertyChanged("ContractorId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Date {
            get {
                return this.DateField;
            }
            set {
                if ((this.DateField.Equals(value) != true)) {
                    this.DateField = value;
                    this.RaisePropertyChanged("Date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DivisionViewModel Division {
            get {
                return this.DivisionField;
            }
            set {
                if ((object.ReferenceEquals(this.DivisionField, value) != true)) {
                    this.DivisionField = value;
                    this.RaisePropertyChanged("Division");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> DivisionId {
            get {
                return this.DivisionIdField;
            }
            set {
                if ((this.DivisionIdField.Equals(value) != true)) {
                    this.DivisionIdField = value;
                    this.RaisePropertyChanged("DivisionId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DocumentDictionaryValueViewModel TypSprawy {
            get {
                return this.TypSprawyField;
            }
            set {
                if ((object.ReferenceEquals(this.TypSprawyField, value) != true)) {
                    this.TypSprawyField = value;
                    this.RaisePropertyChanged("TypSprawy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> TypSprawyId {
            get {
                return this.TypSprawyIdField;
            }
            set {
                if ((this.TypSprawyIdField.Equals(value) != true)) {
                    this.TypSprawyIdField = value;
                    this.RaisePropertyChanged("TypSprawyId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ContractorShortInfoViewModel Vendor {
            get {
                return this.VendorField;
            }
            set {
                if ((object.ReferenceEquals(this.VendorField, value) != true)) {
                    this.VendorField = value;
                    this.RaisePropertyChanged("Vendor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> VendorId {
            get {
                return this.VendorIdField;
            }
            set {
                if ((this.VendorIdField.Equals(value) != true)) {
                    this.VendorIdField = value;
                    this.RaisePropertyChanged("VendorId");
                }
            }
        }
    }
}
