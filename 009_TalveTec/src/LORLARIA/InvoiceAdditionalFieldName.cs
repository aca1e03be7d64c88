namespace TalveTec.LORLARIA {
    using System.Runtime.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute(Name="InvoiceAdditionalFieldName", Namespace="http://schemas.datacontract.org/2004/07/WfModels")]
    public partial class InvoiceAdditionalFieldName : TalveTec.LORLARIA.FirmAssigned {
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OriginalFieldNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserFieldNameField;
        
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
        public string OriginalFieldName {
            get {
                return this.OriginalFieldNameField;
            }
            set {
                if ((object.ReferenceEquals(this.OriginalFieldNameField, value) != true)) {
                    this.OriginalFieldNameField = value;
                    this.RaisePropertyChanged("OriginalFieldName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserFieldName {
            get {
                return this.UserFieldNameField;
            }
            set {
                if ((object.ReferenceEquals(this.UserFieldNameField, value) != true)) {
                    this.UserFieldNameField = value;
                    this.RaisePropertyChanged("UserFieldName");
                }
            }
        }
    }
}
