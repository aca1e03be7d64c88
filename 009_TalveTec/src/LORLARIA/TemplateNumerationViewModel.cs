namespace TalveTec.LORLARIA {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TemplateNumerationViewModel", Namespace="http://schemas.datacontract.org/2004/07/WorkFlow.Areas.Workflow.ViewModels.Temp" +
        "lateNumeration")]
    [System.SerializableAttribute()]
    public class TemplateNumerationViewModel : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DocTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DocTypeDisplayField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DocumentClassNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DocumentTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FieldOfDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FieldOfDateDisplayField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsAssignedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> LastResetDateUtcField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long LastUsedNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MacroField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.TemplateNumerationReset ResetField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.SubsidiaryViewModel SubsidiaryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> SubsidiaryIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.WorkflowSchemaViewModel WorkflowSchemeField;
        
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
        public string DocType {
            get {
                return this.DocTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.DocTypeField, value) != true)) {
                    this.DocTypeField = value;
                    this.RaisePropertyChanged("DocType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocTypeDisplay {
            get {
                return this.DocTypeDisplayField;
            }
            set {
                if ((object.ReferenceEquals(this.DocTypeDisplayField, value) != true)) {
                    this.DocTypeDisplayField = value;
                    this.RaisePropertyChanged("DocTypeDisplay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocumentClassName {
            get {
                return this.DocumentClassNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DocumentClassNameField, value) != true)) {
                    this.DocumentClassNameField = value;
                    this.RaisePropertyChanged("DocumentClassName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocumentType {
            get {
                return this.DocumentTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.DocumentTypeField, value) != true)) {
                    this.DocumentTypeField = value;
                    this.RaisePropertyChanged("DocumentType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FieldOfDate {
            get {
                return this.FieldOfDateField;
            }
            set {
                if ((object.ReferenceEquals(this.FieldOfDateField, value) != true)) {
                    this.FieldOfDateField = value;
                    this.RaisePropertyChanged("FieldOfDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FieldOfDateDisplay {
            get {
                return this.FieldOfDateDisplayField;
            }
            set {
                if ((object.ReferenceEquals(this.FieldOfDateDisplayField, value) != true)) {
                    this.FieldOfDateDisplayField = value;
                    this.RaisePropertyChanged("FieldOfDateDisplay");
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
        public bool IsAssigned {
            get {
                return this.IsAssignedField;
            }
            set {
                if ((this.IsAssignedField.Equals(value) != true)) {
                    this.IsAssignedField = value;
                    this.RaisePropertyChanged("IsAssigned");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LastResetDateUtc {
            get {
                return this.LastResetDateUtcField;
            }
            set {
                if ((this.LastResetDateUtcField.Equals(value) != true)) {
                    this.LastResetDateUtcField = value;
                    this.RaisePropertyChanged("LastResetDateUtc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long LastUsedNumber {
            get {
                return this.LastUsedNumberField;
            }
            set {
                if ((this.LastUsedNumberField.Equals(value) != true)) {
                    this.LastUsedNumberField = value;
                    this.RaisePropertyChanged("LastUsedNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Macro {
            get {
                return this.MacroField;
            }
            set {
                if ((object.ReferenceEquals(this.MacroField, value) != true)) {
                    this.MacroField = value;
                    this.RaisePropertyChanged("Macro");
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
        public TalveTec.LORLARIA.TemplateNumerationReset Reset {
            get {
                return this.ResetField;
            }
            set {
                if ((this.ResetField.Equals(value) != true)) {
                    this.ResetField = value;
                    this.RaisePropertyChanged("Reset");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.SubsidiaryViewModel Subsidiary {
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
        public TalveTec.LORLARIA.WorkflowSchemaViewModel WorkflowScheme {
            get {
                return this.WorkflowSchemeField;
            }
            set {
                if ((object.ReferenceEquals(this.WorkflowSchemeField, value) != true)) {
                    this.WorkflowSchemeField = value;
                    this.RaisePropertyChanged("WorkflowScheme");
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
