namespace TalveTec.LORLARIA {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PurchaseRequestViewModel", Namespace="http://schemas.datacontract.org/2004/07/WorkFlow.Areas.Workflow.Vie" +
        "wModels.PurchaseRequest")]
    public class PurchaseRequestViewModel : TalveTec.LORLARIA.DocumentViewModel {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AccNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArticleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArticleDescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> ArticleEstimationDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ArticleEstimationPriceBruttoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ArticleEstimationPriceNettoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.UserDictionaryValueViewModel CPVField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> CPVIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.UserDictionaryValueViewModel CostDictionaryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> CostDictionaryIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CreateRWField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.DepartmentViewModel DepartmentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> DepartmentIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.DivisionViewModel DivisionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> DivisionIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasOfferPatternField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsContractRequiredField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsRootField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsSettledField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsSpecificVendorOfferedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> OfferWasValidFromLocalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> OfferWasValidFromUTCField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> OfferWasValidToLocalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> OfferWasValidToUTCField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Offer_CenaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Offer_CheckboxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Offer_DostawcaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Offer_NrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Offer_UwagiField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OwnNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.PRPermisionsViewModel Permisions1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.PurchaseRequestOfferViewModel[] PurchaseRequestOffersField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PurchaseRequestOffersPermissionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.UserDictionaryValueViewModel PurchaseRequestProcedureField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> PurchaseRequestProcedureIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.UserDictionaryValueViewModel PurchaseRequestTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> PurchaseRequestTypeIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> RealizationEstimationDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReasonField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<long> RegisterValueIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.RegisterValue RegisterValueViewModelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RegulationPointField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool StartWorkflowField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SupplierPropositionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool WasSentToSpecificVendorField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AccNumber {
            get {
                return this.AccNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.AccNumberField, value) != true)) {
                    this.AccNumberField = value;
                    this.RaisePropertyChanged("AccNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Article {
            get {
                return this.ArticleField;
            }
            set {
                if ((object.ReferenceEquals(this.ArticleField, value) != true)) {
                    this.ArticleField = value;
                    this.RaisePropertyChanged("Article");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArticleDescription {
            get {
                return this.ArticleDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.ArticleDescriptionField, value) != true)) {
                    this.ArticleDescriptionField = value;
                    this.RaisePropertyChanged("ArticleDescription");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> ArticleEstimationDate {
            get {
                return this.ArticleEstimationDateField;
            }
            set {
                if ((this.ArticleEstimationDateField.Equals(value) != true)) {
                    this.ArticleEstimationDateField = value;
                    this.RaisePropertyChanged("ArticleEstimationDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ArticleEstimationPriceBrutto {
            get {
                return this.ArticleEstimationPriceBruttoField;
            }
            set {
                if ((this.ArticleEstimationPriceBruttoField.Equals(value) != true)) {
                    this.ArticleEstimationPriceBruttoField = value;
                    this.RaisePropertyChanged("ArticleEstimationPriceBrutto");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ArticleEstimationPriceNetto {
            get {
                return this.ArticleEstimationPriceNettoField;
            }
            set {
                if ((this.ArticleEstimationPriceNettoField.Equals(value) != true)) {
                    this.ArticleEstimationPriceNettoField = value;
                    this.RaisePropertyChanged("ArticleEstimationPriceNetto");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.UserDictionaryValueViewModel CPV {
            get {
                return this.CPVField;
            }
            set {
                if ((object.ReferenceEquals(this.CPVField, value) != true)) {
                    this.CPVField = value;
                    this.RaisePropertyChanged("CPV");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> CPVId {
            get {
                return this.CPVIdField;
            }
            set {
                if ((this.CPVIdField.Equals(value) != true)) {
                    this.CPVIdField = value;
                    this.RaisePropertyChanged("CPVId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.UserDictionaryValueViewModel CostDictionary {
            get {
                return this.CostDictionaryField;
            }
            set {
                if ((object.ReferenceEquals(this.CostDictionaryField, value) != true)) {
                    this.CostDictionaryField = value;
                    this.RaisePropertyChanged("CostDictionary");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> CostDictionaryId {
            get {
                return this.CostDictionaryIdField;
            }
            set {
                if ((this.CostDictionaryIdField.Equals(value) != true)) {
                    this.CostDictionaryIdField = value;
                    this.RaisePropertyChanged("CostDictionaryId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CreateRW {
            get {
                return this.CreateRWField;
            }
            set {
                if ((this.CreateRWField.Equals(value) != true)) {
                    this.CreateRWField = value;
                    this.RaisePropertyChanged("CreateRW");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.DepartmentViewModel Department {
            get {
                return this.DepartmentField;
            }
            set {
                if ((object.ReferenceEquals(this.DepartmentField, value) != true)) {
                    this.DepartmentField = value;
                    this.RaisePropertyChanged("Department");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> DepartmentId {
            get {
                return this.DepartmentIdField;
            }
            set {
                if ((this.DepartmentIdField.Equals(value) != true)) {
                    this.DepartmentIdField = value;
                    this.RaisePropertyChanged("DepartmentId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.DivisionViewModel Division {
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
        public bool HasOfferPattern {
            get {
                return this.HasOfferPatternField;
            }
            set {
                if ((this.HasOfferPatternField.Equals(value) != true)) {
                    this.HasOfferPatternField = value;
                    this.RaisePropertyChanged("HasOfferPattern");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsContractRequired {
            get {
                return this.IsContractRequiredField;
            }
            set {
                if ((this.IsContractRequiredField.Equals(value) != true)) {
                    this.IsContractRequiredField = value;
                    this.RaisePropertyChanged("IsContractRequired");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsRoot {
            get {
                return this.IsRootField;
            }
            set {
                if ((this.IsRootField.Equals(value) != true)) {
                    this.IsRootField = value;
                    this.RaisePropertyChanged("IsRoot");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSettled {
            get {
                return this.IsSettledField;
            }
            set {
                if ((this.IsSettledField.Equals(value) != true)) {
                    this.IsSettledField = value;
                    this.RaisePropertyChanged("IsSettled");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSpecificVendorOffered {
            get {
                return this.IsSpecificVendorOfferedField;
            }
            set {
                if ((this.IsSpecificVendorOfferedField.Equals(value) != true)) {
                    this.IsSpecificVendorOfferedField = value;
                    this.RaisePropertyChanged("IsSpecificVendorOffered");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> OfferWasValidFromLocal {
            get {
                return this.OfferWasValidFromLocalField;
            }
            set {
                if ((this.OfferWasValidFromLocalField.Equals(value) != true)) {
                    this.OfferWasValidFromLocalField = value;
                    this.RaisePropertyChanged("OfferWasValidFromLocal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> OfferWasValidFromUTC {
            get {
                return this.OfferWasValidFromUTCField;
            }
            set {
                if ((this.OfferWasValidFromUTCField.Equals(value) != true)) {
                    this.OfferWasValidFromUTCField = value;
                    this.RaisePropertyChanged("OfferWasValidFromUTC");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> OfferWasValidToLocal {
            get {
                return this.OfferWasValidToLocalField;
            }
            set {
                if ((this.OfferWasValidToLocalField.Equals(value) != true)) {
                    this.OfferWasValidToLocalField = value;
                    this.RaisePropertyChanged("OfferWasValidToLocal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> OfferWasValidToUTC {
            get {
                return this.OfferWasValidToUTCField;
            }
            set {
                if ((this.OfferWasValidToUTCField.Equals(value) != true)) {
                    this.OfferWasValidToUTCField = value;
                    this.RaisePropertyChanged("OfferWasValidToUTC");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Offer_Cena {
            get {
                return this.Offer_CenaField;
            }
            set {
                if ((object.ReferenceEquals(this.Offer_CenaField, value) != true)) {
                    this.Offer_CenaField = value;
                    this.RaisePropertyChanged("Offer_Cena");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Offer_Checkbox {
            get {
                return this.Offer_CheckboxField;
            }
            set {
                if ((object.ReferenceEquals(this.Offer_CheckboxField, value) != true)) {
                    this.Offer_CheckboxField = value;
                    this.RaisePropertyChanged("Offer_Checkbox");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Offer_Dostawca {
            get {
                return this.Offer_DostawcaField;
            }
            set {
                if ((object.ReferenceEquals(this.Offer_DostawcaField, value) != true)) {
                    this.Offer_DostawcaField = value;
                    this.RaisePropertyChanged("Offer_Dostawca");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Offer_Nr {
            get {
                return this.Offer_NrField;
            }
            set {
                if ((object.ReferenceEquals(this.Offer_NrField, value) != true)) {
                    this.Offer_NrField = value;
                    this.RaisePropertyChanged("Offer_Nr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Offer_Uwagi {
            get {
                return this.Offer_UwagiField;
            }
            set {
                if ((object.ReferenceEquals(this.Offer_UwagiField, value) != true)) {
                    this.Offer_UwagiField = value;
                    this.RaisePropertyChanged("Offer_Uwagi");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OwnNumber {
            get {
                return this.OwnNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.OwnNumberField, value) != true)) {
                    this.OwnNumberField = value;
                    this.RaisePropertyChanged("OwnNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Permisions")]
        public TalveTec.LORLARIA.PRPermisionsViewModel Permisions1 {
            get {
                return this.Permisions1Field;
            }
            set {
                if ((object.ReferenceEquals(this.Permisions1Field, value) != true)) {
                    this.Permisions1Field = value;
                    this.RaisePropertyChanged("Permisions1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.PurchaseRequestOfferViewModel[] PurchaseRequestOffers {
            get {
                return this.PurchaseRequestOffersField;
            }
            set {
                if ((object.ReferenceEquals(this.PurchaseRequestOffersField, value) != true)) {
                    this.PurchaseRequestOffersField = value;
                    this.RaisePropertyChanged("PurchaseRequestOffers");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PurchaseRequestOffersPermission {
            get {
                return this.PurchaseRequestOffersPermissionField;
            }
            set {
                if ((this.PurchaseRequestOffersPermissionField.Equals(value) != true)) {
                    this.PurchaseRequestOffersPermissionField = value;
                    this.RaisePropertyChanged("PurchaseRequestOffersPermission");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.UserDictionaryValueViewModel PurchaseRequestProcedure {
            get {
                return this.PurchaseRequestProcedureField;
            }
            set {
                if ((object.ReferenceEquals(this.PurchaseRequestProcedureField, value) != true)) {
                    this.PurchaseRequestProcedureField = value;
                    this.RaisePropertyChanged("PurchaseRequestProcedure");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> PurchaseRequestProcedureId {
            get {
                return this.PurchaseRequestProcedureIdField;
            }
            set {
                if ((this.PurchaseRequestProcedureIdField.Equals(value) != true)) {
                    this.PurchaseRequestProcedureIdField = value;
                    this.RaisePropertyChanged("PurchaseRequestProcedureId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.UserDictionaryValueViewModel PurchaseRequestType {
            get {
                return this.PurchaseRequestTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.PurchaseRequestTypeField, value) != true)) {
                    this.PurchaseRequestTypeField = value;
                    this.RaisePropertyChanged("PurchaseRequestType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> PurchaseRequestTypeId {
            get {
                return this.PurchaseRequestTypeIdField;
            }
            set {
                if ((this.PurchaseRequestTypeIdField.Equals(value) != true)) {
                    this.PurchaseRequestTypeIdField = value;
                    this.RaisePropertyChanged("PurchaseRequestTypeId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> RealizationEstimationDate {
            get {
                return this.RealizationEstimationDateField;
            }
            set {
                if ((this.RealizationEstimationDateField.Equals(value) != true)) {
                    this.RealizationEstimationDateField = value;
                    this.RaisePropertyChanged("RealizationEstimationDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Reason {
            get {
                return this.ReasonField;
            }
            set {
                if ((object.ReferenceEquals(this.ReasonField, value) != true)) {
                    this.ReasonField = value;
                    this.RaisePropertyChanged("Reason");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> RegisterValueId {
            get {
                return this.RegisterValueIdField;
            }
            set {
                if ((this.RegisterValueIdField.Equals(value) != true)) {
                    this.RegisterValueIdField = value;
                    this.RaisePropertyChanged("RegisterValueId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.RegisterValue RegisterValueViewModel {
            get {
                return this.RegisterValueViewModelField;
            }
            set {
                if ((object.ReferenceEquals(this.RegisterValueViewModelField, value) != true)) {
                    this.RegisterValueViewModelField = value;
                    this.RaisePropertyChanged("RegisterValueViewModel");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RegulationPoint {
            get {
                return this.RegulationPointField;
            }
            set {
                if ((object.ReferenceEquals(this.RegulationPointField, value) != true)) {
                    this.RegulationPointField = value;
                    this.RaisePropertyChanged("RegulationPoint");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool StartWorkflow {
            get {
                return this.StartWorkflowField;
            }
            set {
                if ((this.StartWorkflowField.Equals(value) != true)) {
                    this.StartWorkflowField = value;
                    this.RaisePropertyChanged("StartWorkflow");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SupplierProposition {
            get {
                return this.SupplierPropositionField;
            }
            set {
                if ((object.ReferenceEquals(this.SupplierPropositionField, value) != true)) {
                    this.SupplierPropositionField = value;
                    this.RaisePropertyChanged("SupplierProposition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool WasSentToSpecificVendor {
            get {
                return this.WasSentToSpecificVendorField;
            }
            set {
                if ((this.WasSentToSpecificVendorField.Equals(value) != true)) {
                    this.WasSentToSpecificVendorField = value;
                    this.RaisePropertyChanged("WasSentToSpecificVendor");
                }
            }
        }
    }
}
