namespace TalveTec.LORLARIA {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InvoiceNoteNBViewModel", Namespace="http://schemas.datacontract.org/2004/07/WorkFlow.Areas.Workflow.ViewModels.Inv" +
        "oice")]
    [System.SerializableAttribute()]
    public partial class InvoiceNoteNBViewModel : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CzySpField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime DataDokField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IdReferencjiLORLARIAField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdSlownikaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KontrahentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int KorektaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal KwotaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MPPFLAGSField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NIPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NrDokumField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NrEwidField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NrKontaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OpisPozycjiField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PodpisyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal PozostaloField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal ProporcjaVATField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RachunekField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RachunekIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SWIFTField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StanField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StronaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SubtypField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime TerminField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal VATField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal VATzRejField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WalutaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ZnacznikField;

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
        public bool CzySp {
            get {
                return this.CzySpField;
            }
            set {
                if ((this.CzySpField.Equals(value) != true)) {
                    this.CzySpField = value;
                    this.RaisePropertyChanged("CzySp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DataDok {
            get {
                return this.DataDokField;
            }
            set {
                if ((this.DataDokField.Equals(value) != true)) {
                    this.DataDokField = value;
                    this.RaisePropertyChanged("DataDok");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdReferencjiLORLARIA {
            get {
                return this.IdReferencjiLORLARIAField;
            }
            set {
                if ((object.ReferenceEquals(this.IdReferencjiLORLARIAField, value) != true)) {
                    this.IdReferencjiLORLARIAField = value;
                    this.RaisePropertyChanged("IdReferencjiLORLARIA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IdSlownika {
            get {
                return this.IdSlownikaField;
            }
            set {
                if ((this.IdSlownikaField.Equals(value) != true)) {
                    this.IdSlownikaField = value;
                    this.RaisePropertyChanged("IdSlownika");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Kontrahent {
            get {
                return this.KontrahentField;
            }
            set {
                if ((object.ReferenceEquals(this.KontrahentField, value) != true)) {
                    this.KontrahentField = value;
                    this.RaisePropertyChanged("Kontrahent");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Korekta {
            get {
                return this.KorektaField;
            }
            set {
                if ((this.KorektaField.Equals(value) != true)) {
                    this.KorektaField = value;
                    this.RaisePropertyChanged("Korekta");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Kwota {
            get {
                return this.KwotaField;
            }
            set {
                if ((this.KwotaField.Equals(value) != true)) {
                    this.KwotaField = value;
                    this.RaisePropertyChanged("Kwota");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MPPFLAGS {
            get {
                return this.MPPFLAGSField;
            }
            set {
                if ((this.MPPFLAGSField.Equals(value) != true)) {
                    this.MPPFLAGSField = value;
                    this.RaisePropertyChanged("MPPFLAGS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NIP {
            get {
                return this.NIPField;
            }
            set {
                if ((object.ReferenceEquals(this.NIPField, value) != true)) {
                    this.NIPField = value;
                    this.RaisePropertyChanged("NIP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Nr {
            get {
                return this.NrField;
            }
            set {
                if ((object.ReferenceEquals(this.NrField, value) != true)) {
                    this.NrField = value;
                    this.RaisePropertyChanged("Nr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NrDokum {
            get {
                return this.NrDokumField;
            }
            set {
                if ((object.ReferenceEquals(this.NrDokumField, value) != true)) {
                    this.NrDokumField = value;
                    this.RaisePropertyChanged("NrDokum");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NrEwid {
            get {
                return this.NrEwidField;
            }
            set {
                if ((object.ReferenceEquals(this.NrEwidField, value) != true)) {
                    this.NrEwidField = value;
                    this.RaisePropertyChanged("NrEwid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NrKonta {
            get {
                return this.NrKontaField;
            }
            set {
                if ((object.ReferenceEquals(this.NrKontaField, value) != true)) {
                    this.NrKontaField = value;
                    this.RaisePropertyChanged("NrKonta");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OpisPozycji {
            get {
                return this.OpisPozycjiField;
            }
            set {
                if ((object.ReferenceEquals(this.OpisPozycjiField, value) != true)) {
                    this.OpisPozycjiField = value;
                    this.RaisePropertyChanged("OpisPozycji");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Podpisy {
            get {
                return this.PodpisyField;
            }
            set {
                if ((this.PodpisyField.Equals(value) != true)) {
                    this.PodpisyField = value;
                    this.RaisePropertyChanged("Podpisy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Pozostalo {
            get {
                return this.PozostaloField;
            }
            set {
                if ((this.PozostaloField.Equals(value) != true)) {
                    this.PozostaloField = value;
                    this.RaisePropertyChanged("Pozostalo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ProporcjaVAT {
            get {
                return this.ProporcjaVATField;
            }
            set {
                if ((this.ProporcjaVATField.Equals(value) != true)) {
                    this.ProporcjaVATField = value;
                    this.RaisePropertyChanged("ProporcjaVAT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Rachunek {
            get {
                return this.RachunekField;
            }
            set {
                if ((object.ReferenceEquals(this.RachunekField, value) != true)) {
                    this.RachunekField = value;
                    this.RaisePropertyChanged("Rachunek");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RachunekId {
            get {
                return this.RachunekIdField;
            }
            set {
                if ((this.RachunekIdField.Equals(value) != true)) {
                    this.RachunekIdField = value;
                    this.RaisePropertyChanged("RachunekId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SWIFT {
            get {
                return this.SWIFTField;
            }
            set {
                if ((object.ReferenceEquals(this.SWIFTField, value) != true)) {
                    this.SWIFTField = value;
                    this.RaisePropertyChanged("SWIFT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Stan {
            get {
                return this.StanField;
            }
            set {
                if ((object.ReferenceEquals(this.StanField, value) != true)) {
                    this.StanField = value;
                    this.RaisePropertyChanged("Stan");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Strona {
            get {
                return this.StronaField;
            }
            set {
                if ((object.ReferenceEquals(this.StronaField, value) != true)) {
                    this.StronaField = value;
                    this.RaisePropertyChanged("Strona");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Subtyp {
            get {
                return this.SubtypField;
            }
            set {
                if ((object.ReferenceEquals(this.SubtypField, value) != true)) {
                    this.SubtypField = value;
                    this.RaisePropertyChanged("Subtyp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Termin {
            get {
                return this.TerminField;
            }
            set {
                if ((this.TerminField.Equals(value) != true)) {
                    this.TerminField = value;
                    this.RaisePropertyChanged("Termin");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal VAT {
            get {
                return this.VATField;
            }
            set {
                if ((this.VATField.Equals(value) != true)) {
                    this.VATField = value;
                    this.RaisePropertyChanged("VAT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal VATzRej {
            get {
                return this.VATzRejField;
            }
            set {
                if ((this.VATzRejField.Equals(value) != true)) {
                    this.VATzRejField = value;
                    this.RaisePropertyChanged("VATzRej");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Waluta {
            get {
                return this.WalutaField;
            }
            set {
                if ((object.ReferenceEquals(this.WalutaField, value) != true)) {
                    this.WalutaField = value;
                    this.RaisePropertyChanged("Waluta");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Znacznik {
            get {
                return this.ZnacznikField;
            }
            set {
                if ((object.ReferenceEquals(this.ZnacznikField, value) != true)) {
                    this.ZnacznikField = value;
                    this.RaisePropertyChanged("Znacznik");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InvoiceParallelPositionViewModel", Namespace="http://schemas.datacontract.org/2004/07/WorkFlow.Areas.Workflow.ViewModels.Inv" +
        "oice")]
    [System.SerializableAttribute()]
    public partial class InvoiceParallelPositionViewModel : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid InvoiceIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.EmployeeViewModel MPKOwnerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.EmployeeViewModel MPKOwner2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MPKOwner2IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.EmployeeViewModel MPKOwner3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MPKOwner3IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MPKOwnerIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MPKPositionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> NettoValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.PositionLevel1 PositionLevelField;
        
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
        public System.Guid InvoiceId {
            get {
                return this.InvoiceIdField;
            }
            set {
                if ((this.InvoiceIdField.Equals(value) != true)) {
                    this.InvoiceIdField = value;
                    this.RaisePropertyChanged("InvoiceId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.EmployeeViewModel MPKOwner {
            get {
                return this.MPKOwnerField;
            }
            set {
                if ((object.ReferenceEquals(this.MPKOwnerField, value) != true)) {
                    this.MPKOwnerField = value;
                    this.RaisePropertyChanged("MPKOwner");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.EmployeeViewModel MPKOwner2 {
            get {
                return this.MPKOwner2Field;
            }
            set {
                if ((object.ReferenceEquals(this.MPKOwner2Field, value) != true)) {
                    this.MPKOwner2Field = value;
                    this.RaisePropertyChanged("MPKOwner2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MPKOwner2Id {
            get {
                return this.MPKOwner2IdField;
            }
            set {
                if ((object.ReferenceEquals(this.MPKOwner2IdField, value) != true)) {
                    this.MPKOwner2IdField = value;
                    this.RaisePropertyChanged("MPKOwner2Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.EmployeeViewModel MPKOwner3 {
            get {
                return this.MPKOwner3Field;
            }
            set {
                if ((object.ReferenceEquals(this.MPKOwner3Field, value) != true)) {
                    this.MPKOwner3Field = value;
                    this.RaisePropertyChanged("MPKOwner3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MPKOwner3Id {
            get {
                return this.MPKOwner3IdField;
            }
            set {
                if ((object.ReferenceEquals(this.MPKOwner3IdField, value) != true)) {
                    this.MPKOwner3IdField = value;
                    this.RaisePropertyChanged("MPKOwner3Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MPKOwnerId {
            get {
                return this.MPKOwnerIdField;
            }
            set {
                if ((object.ReferenceEquals(this.MPKOwnerIdField, value) != true)) {
                    this.MPKOwnerIdField = value;
                    this.RaisePropertyChanged("MPKOwnerId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MPKPosition {
            get {
                return this.MPKPositionField;
            }
            set {
                if ((object.ReferenceEquals(this.MPKPositionField, value) != true)) {
                    this.MPKPositionField = value;
                    this.RaisePropertyChanged("MPKPosition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> NettoValue {
            get {
                return this.NettoValueField;
            }
            set {
                if ((this.NettoValueField.Equals(value) != true)) {
                    this.NettoValueField = value;
                    this.RaisePropertyChanged("NettoValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.PositionLevel1 PositionLevel {
            get {
                return this.PositionLevelField;
            }
            set {
                if ((this.PositionLevelField.Equals(value) != true)) {
                    this.PositionLevelField = value;
                    this.RaisePropertyChanged("PositionLevel");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BudgetStructureViewModel", Namespace="http://schemas.datacontract.org/2004/07/WorkFlow.Areas.Budget.ViewModels")]
    [System.SerializableAttribute()]
    public partial class BudgetStructureViewModel : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid BudgetIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.BudgetStructureValueViewModel[] BudgetStructureValuesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.BudgetViewModel BudgetVMField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.BudgetStructureViewModel[] ChildrenField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ChildrenValuesSumField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> EstimatedStructureValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> ExpandedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsActiveField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsDefaultField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NamePathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.BudgetStructureViewModel ParentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> ParentIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShortNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ValuesSumField;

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
        public System.Guid BudgetId {
            get {
                return this.BudgetIdField;
            }
            set {
                if ((this.BudgetIdField.Equals(value) != true)) {
                    this.BudgetIdField = value;
                    this.RaisePropertyChanged("BudgetId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.BudgetStructureValueViewModel[] BudgetStructureValues {
            get {
                return this.BudgetStructureValuesField;
            }
            set {
                if ((object.ReferenceEquals(this.BudgetStructureValuesField, value) != true)) {
                    this.BudgetStructureValuesField = value;
                    this.RaisePropertyChanged("BudgetStructureValues");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.BudgetViewModel BudgetVM {
            get {
                return this.BudgetVMField;
            }
            set {
                if ((object.ReferenceEquals(this.BudgetVMField, value) != true)) {
                    this.BudgetVMField = value;
                    this.RaisePropertyChanged("BudgetVM");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.BudgetStructureViewModel[] Children {
            get {
                return this.ChildrenField;
            }
            set {
                if ((object.ReferenceEquals(this.ChildrenField, value) != true)) {
                    this.ChildrenField = value;
                    this.RaisePropertyChanged("Children");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ChildrenValuesSum {
            get {
                return this.ChildrenValuesSumField;
            }
            set {
                if ((this.ChildrenValuesSumField.Equals(value) != true)) {
                    this.ChildrenValuesSumField = value;
                    this.RaisePropertyChanged("ChildrenValuesSum");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> EstimatedStructureValue {
            get {
                return this.EstimatedStructureValueField;
            }
            set {
                if ((this.EstimatedStructureValueField.Equals(value) != true)) {
                    this.EstimatedStructureValueField = value;
                    this.RaisePropertyChanged("EstimatedStructureValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> Expanded {
            get {
                return this.ExpandedField;
            }
            set {
                if ((this.ExpandedField.Equals(value) != true)) {
                    this.ExpandedField = value;
                    this.RaisePropertyChanged("Expanded");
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
        public string NamePath {
            get {
                return this.NamePathField;
            }
            set {
                if ((object.ReferenceEquals(this.NamePathField, value) != true)) {
                    this.NamePathField = value;
                    this.RaisePropertyChanged("NamePath");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.BudgetStructureViewModel Parent {
            get {
                return this.ParentField;
            }
            set {
                if ((object.ReferenceEquals(this.ParentField, value) != true)) {
                    this.ParentField = value;
                    this.RaisePropertyChanged("Parent");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> ParentId {
            get {
                return this.ParentIdField;
            }
            set {
                if ((this.ParentIdField.Equals(value) != true)) {
                    this.ParentIdField = value;
                    this.RaisePropertyChanged("ParentId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ShortName {
            get {
                return this.ShortNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ShortNameField, value) != true)) {
                    this.ShortNameField = value;
                    this.RaisePropertyChanged("ShortName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ValuesSum {
            get {
                return this.ValuesSumField;
            }
            set {
                if ((this.ValuesSumField.Equals(value) != true)) {
                    this.ValuesSumField = value;
                    this.RaisePropertyChanged("ValuesSum");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BudgetStructureValueCorrectionViewModel", Namespace="http://schemas.datacontract.org/2004/07/WorkFlow.Areas.Budget.ViewModels")]
    [System.SerializableAttribute()]
    public partial class BudgetStructureValueCorrectionViewModel : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.EmployeeViewModel AcceptedByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AcceptedByIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid BudgetStructureValueIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.EmployeeViewModel ByWhoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ByWhoIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime CorrectionDateUTCField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal CorrectionValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsNotAcceptedField;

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
        public TalveTec.LORLARIA.EmployeeViewModel AcceptedBy {
            get {
                return this.AcceptedByField;
            }
            set {
                if ((object.ReferenceEquals(this.AcceptedByField, value) != true)) {
                    this.AcceptedByField = value;
                    this.RaisePropertyChanged("AcceptedBy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AcceptedById {
            get {
                return this.AcceptedByIdField;
            }
            set {
                if ((object.ReferenceEquals(this.AcceptedByIdField, value) != true)) {
                    this.AcceptedByIdField = value;
                    this.RaisePropertyChanged("AcceptedById");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid BudgetStructureValueId {
            get {
                return this.BudgetStructureValueIdField;
            }
            set {
                if ((this.BudgetStructureValueIdField.Equals(value) != true)) {
                    this.BudgetStructureValueIdField = value;
                    this.RaisePropertyChanged("BudgetStructureValueId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.EmployeeViewModel ByWho {
            get {
                return this.ByWhoField;
            }
            set {
                if ((object.ReferenceEquals(this.ByWhoField, value) != true)) {
                    this.ByWhoField = value;
                    this.RaisePropertyChanged("ByWho");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ByWhoId {
            get {
                return this.ByWhoIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ByWhoIdField, value) != true)) {
                    this.ByWhoIdField = value;
                    this.RaisePropertyChanged("ByWhoId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CorrectionDateUTC {
            get {
                return this.CorrectionDateUTCField;
            }
            set {
                if ((this.CorrectionDateUTCField.Equals(value) != true)) {
                    this.CorrectionDateUTCField = value;
                    this.RaisePropertyChanged("CorrectionDateUTC");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal CorrectionValue {
            get {
                return this.CorrectionValueField;
            }
            set {
                if ((this.CorrectionValueField.Equals(value) != true)) {
                    this.CorrectionValueField = value;
                    this.RaisePropertyChanged("CorrectionValue");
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
        public bool IsNotAccepted {
            get {
                return this.IsNotAcceptedField;
            }
            set {
                if ((this.IsNotAcceptedField.Equals(value) != true)) {
                    this.IsNotAcceptedField = value;
                    this.RaisePropertyChanged("IsNotAccepted");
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
