#pragma warning disable 1591

namespace TalveTec.LORLARIA {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserDictionaryExtViewModel", Namespace="http://schemas.datacontract.org/2004/07/WorkFlow.Areas.Workflow.ViewModels.User" +
        "Dictionary")]
    public class UserDictionaryExtViewModel : UserDictionaryViewModel {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DictionaryValuesViewModel[] DictionaryValuesField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DynamicFormDefinitionViewModel[] DynamicFormDefinitionsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DynamicFormValuesViewModel[] DynamicFormValuesField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid SelectedDynamicFormDefinitionIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DictionaryValuesViewModel[] DictionaryValues {
            get {
                return this.DictionaryValuesField;
            }
            set {
                if ((object.ReferenceEquals(this.DictionaryValuesField, value) != true)) {
                    this.DictionaryValuesField = value;
                    this.RaisePropertyChanged("DictionaryValues");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DynamicFormDefinitionViewModel[] DynamicFormDefinitions {
            get {
                return this.DynamicFormDefinitionsField;
            }
            set {
                if ((object.ReferenceEquals(this.DynamicFormDefinitionsField, value) != true)) {
                    this.DynamicFormDefinitionsField = value;
                    this.RaisePropertyChanged("DynamicFormDefinitions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DynamicFormValuesViewModel[] DynamicFormValues {
            get {
                return this.DynamicFormValuesField;
            }
            set {
                if ((object.ReferenceEquals(this.DynamicFormValuesField, value) != true)) {
                    this.DynamicFormValuesField = value;
                    this.RaisePropertyChanged("DynamicFormValues");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid SelectedDynamicFormDefinitionId {
            get {
                return this.SelectedDynamicFormDefinitionIdField;
            }
            set {
                if ((this.SelectedDynamicFormDefinitionIdField.Equals(value) != true)) {
                    this.SelectedDynamicFormDefinitionIdField = value;
                    this.RaisePropertyChanged("SelectedDynamicFormDefinitionId");
                }
            }
        }
    }
}

#pragma warning restore 1591
