namespace TalveTec.LORLARIA {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DynamicFormValuesViewModel", Namespace="http://schemas.datacontract.org/2004/07/WFProj.Areas.App.ViewModels.Dynami" +
        "cForm")]
    [System.SerializableAttribute()]
    public class DynamicFormValuesViewModel : DocumentViewModel {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DictionaryValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DynamicFormDefinitionViewModel DynamicFormDefinitionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DynamicFormDefinitionIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsActiveField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsAttachemntEnabledField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsWorkflowEnabledField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string JsonValuesStringField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<long> UserDictionaryIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long VersionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Xml.XmlElement XmlField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string XmlStringField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomName {
            get {
                return this.CustomNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomNameField, value) != true)) {
                    this.CustomNameField = value;
                    this.RaisePropertyChanged("CustomName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DictionaryValue {
            get {
                return this.DictionaryValueField;
            }
            set {
                if ((object.ReferenceEquals(this.DictionaryValueField, value) != true)) {
                    this.DictionaryValueField = value;
                    this.RaisePropertyChanged("DictionaryValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DynamicFormDefinitionViewModel DynamicFormDefinition {
            get {
                return this.DynamicFormDefinitionField;
            }
            set {
                if ((object.ReferenceEquals(this.DynamicFormDefinitionField, value) != true)) {
                    this.DynamicFormDefinitionField = value;
                    this.RaisePropertyChanged("DynamicFormDefinition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DynamicFormDefinitionId {
            get {
                return this.DynamicFormDefinitionIdField;
            }
            set {
                if ((this.DynamicFormDefinitionIdField.Equals(value) != true)) {
                    this.DynamicFormDefinitionIdField = value;
                    this.RaisePropertyChanged("DynamicFormDefinitionId");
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
        public bool IsAttachemntEnabled {
            get {
                return this.IsAttachemntEnabledField;
            }
            set {
                if ((this.IsAttachemntEnabledField.Equals(value) != true)) {
                    this.IsAttachemntEnabledField = value;
                    this.RaisePropertyChanged("IsAttachemntEnabled");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsWorkflowEnabled {
            get {
                return this.IsWorkflowEnabledField;
            }
            set {
                if ((this.IsWorkflowEnabledField.Equals(value) != true)) {
                    this.IsWorkflowEnabledField = value;
                    this.RaisePropertyChanged("IsWorkflowEnabled");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string JsonValuesString {
            get {
                return this.JsonValuesStringField;
            }
            set {
                if ((object.ReferenceEquals(this.JsonValuesStringField, value) != true)) {
                    this.JsonValuesStringField = value;
                    this.RaisePropertyChanged("JsonValuesString");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> UserDictionaryId {
            get {
                return this.UserDictionaryIdField;
            }
            set {
                if ((this.UserDictionaryIdField.Equals(value) != true)) {
                    this.UserDictionaryIdField = value;
                    this.RaisePropertyChanged("UserDictionaryId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Version {
            get {
                return this.VersionField;
            }
            set {
                if ((this.VersionField.Equals(value) != true)) {
                    this.VersionField = value;
                    this.RaisePropertyChanged("Version");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Xml.XmlElement Xml {
            get {
                return this.XmlField;
            }
            set {
                if ((object.ReferenceEquals(this.XmlField, value) != true)) {
                    this.XmlField = value;
                    this.RaisePropertyChanged("Xml");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string XmlString {
            get {
                return this.XmlStringField;
            }
            set {
                if ((object.ReferenceEquals(this.XmlStringField, value) != true)) {
                    this.XmlStringField = value;
                    this.RaisePropertyChanged("XmlString");
                }
            }
        }
    }
}
