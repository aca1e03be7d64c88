namespace TalveTec.LORLARIA {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ExternalSystemSyncEntity", Namespace="http://schemas.datacontract.org/2004/07/WfModels")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TalveTec.LORLARIA.Department))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TalveTec.LORLARIA.Subsidiary))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TalveTec.LORLARIA.Division))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TalveTec.LORLARIA.Position))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TalveTec.LORLARIA.AccountingScheme))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TalveTec.LORLARIA.MPK))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TalveTec.LORLARIA.ContractorAccount))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TalveTec.LORLARIA.Currency))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TalveTec.LORLARIA.InvoiceType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TalveTec.LORLARIA.Contractor))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TalveTec.LORLARIA.ContractorContactDetail))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TalveTec.LORLARIA.InvoiceVatRateType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TalveTec.LORLARIA.InvoiceVATRate))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TalveTec.LORLARIA.BudgetStructureValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TalveTec.LORLARIA.BudgetStructure))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TalveTec.LORLARIA.Budget))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TalveTec.LORLARIA.RegisterValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TalveTec.LORLARIA.Register))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TalveTec.LORLARIA.Document))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TalveTec.LORLARIA.HolidayRequestDocument))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TalveTec.LORLARIA.PurchaseRequestDocument))]
    public class ExternalSystemSyncEntity : TalveTec.LORLARIA.FirmAssigned {
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Nullable<System.DateTime> ExportDateLocalField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Nullable<System.DateTime> ExportDateUtcField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool ExportedField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string ExternalIdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Nullable<System.DateTime> LastModifyDateLocalField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Nullable<System.DateTime> LastModifyDateUtcField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool ModifiedField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> ExportDateLocal {
            get {
                return this.ExportDateLocalField;
            }
            set {
                if ((this.ExportDateLocalField.Equals(value) != true)) {
                    this.ExportDateLocalField = value;
                    this.RaisePropertyChanged("ExportDateLocal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> ExportDateUtc {
            get {
                return this.ExportDateUtcField;
            }
            set {
                if ((this.ExportDateUtcField.Equals(value) != true)) {
                    this.ExportDateUtcField = value;
                    this.RaisePropertyChanged("ExportDateUtc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Exported {
            get {
                return this.ExportedField;
            }
            set {
                if ((this.ExportedField.Equals(value) != true)) {
                    this.ExportedField = value;
                    this.RaisePropertyChanged("Exported");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExternalId {
            get {
                return this.ExternalIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ExternalIdField, value) != true)) {
                    this.ExternalIdField = value;
                    this.RaisePropertyChanged("ExternalId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LastModifyDateLocal {
            get {
                return this.LastModifyDateLocalField;
            }
            set {
                if ((this.LastModifyDateLocalField.Equals(value) != true)) {
                    this.LastModifyDateLocalField = value;
                    this.RaisePropertyChanged("LastModifyDateLocal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LastModifyDateUtc {
            get {
                return this.LastModifyDateUtcField;
            }
            set {
                if ((this.LastModifyDateUtcField.Equals(value) != true)) {
                    this.LastModifyDateUtcField = value;
                    this.RaisePropertyChanged("LastModifyDateUtc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Modified {
            get {
                return this.ModifiedField;
            }
            set {
                if ((this.ModifiedField.Equals(value) != true)) {
                    this.ModifiedField = value;
                    this.RaisePropertyChanged("Modified");
                }
            }
        }
    }
}
