namespace TalveTec.LORLARIA {
    using System.Runtime.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute(Name="InvoiceTypeField", Namespace="http://schemas.datacontract.org/2004/07/WfModels")]
    public partial class InvoiceTypeField : TalveTec.LORLARIA.FirmAssigned {
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.InvoiceAdditionalFieldName InvoiceAdditionalFieldNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long InvoiceAdditionalFieldNameIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.InvoiceType InvoiceTypeFieldMember;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long InvoiceTypeIdField;
        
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
        public TalveTec.LORLARIA.InvoiceAdditionalFieldName InvoiceAdditionalFieldName {
            get {
                return this.InvoiceAdditionalFieldNameField;
            }
            set {
                if ((object.ReferenceEquals(this.InvoiceAdditionalFieldNameField, value) != true)) {
                    this.InvoiceAdditionalFieldNameField = value;
                    this.RaisePropertyChanged("InvoiceAdditionalFieldName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long InvoiceAdditionalFieldNameId {
            get {
                return this.InvoiceAdditionalFieldNameIdField;
            }
            set {
                if ((this.InvoiceAdditionalFieldNameIdField.Equals(value) != true)) {
                    this.InvoiceAdditionalFieldNameIdField = value;
                    this.RaisePropertyChanged("InvoiceAdditionalFieldNameId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.InvoiceType InvoiceType {
            get {
                return this.InvoiceTypeFieldMember;
            }
            set {
                if ((object.ReferenceEquals(this.InvoiceTypeFieldMember, value) != true)) {
                    this.InvoiceTypeFieldMember = value;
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
    }
}
