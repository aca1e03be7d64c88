namespace TalveTec.LORLARIA {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <summary>
    /// Przedstawia zakupowe zapotrzebowanie
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PurchaseRequestDocument", Namespace="http://schemas.datacontract.org/2004/07/WfModels")]
    public class PurchaseRequestDocument : TalveTec.LORLARIA.Document {
        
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
        private TalveTec.LORLARIA.BudgetStructure BudgetStructureField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> BudgetStructureIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.UserDictionaryValue CPVField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> CPVIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> CostDictionaryIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.Department DepartmentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> DepartmentIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.Division DivisionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> DivisionIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasOfferPatternField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsContractRequiredField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsSettledField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsSpecificVendorOfferedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> OfferWasValidFromUTCField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> OfferWasValidToUTCField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OwnNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.PurchaseRequestOffer[] PurchaseRequestOffersField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PurchaseRequestOffersPermissionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.PurchaseRequestPerDivision[] PurchaseRequestPerDivisionsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.UserDictionaryValue PurchaseRequestProcedureField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> PurchaseRequestProcedureIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.UserDictionaryValue PurchaseRequestTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> PurchaseRequestTypeIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> RealizationEstimationDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReasonField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.RegisterValue RegisterValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<long> RegisterValueIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RegulationPointField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SupplierPropositionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool WasSentToSpecificVendorField;
        
        /// <summary>
        /// Dotyczy konta
        /// </summary>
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
        
        /// <summary>
        /// Dotyczy materiału
        /// </summary>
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
        
        /// <summary>
        /// Dotyczy opisu materiału w zapytaniu ofertowym
        /// </summary>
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
        
        /// <summary>
        /// Dotyczy szacunkowej daty kupna artykułu
        /// </summary>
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
        
        /// <summary>
        /// Cena brutto szacunkowa artykułu
        /// </summary>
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
        
        /// <summary>
        /// Cena netto szacunkowa artykułu
        /// </summary>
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
        
        /// <summary>
        /// Dotyczy struktury budżetowej
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.BudgetStructure BudgetStructure {
            get {
                return this.BudgetStructureField;
            }
            set {
                if ((object.ReferenceEquals(this.BudgetStructureField, value) != true)) {
                    this.BudgetStructureField = value;
                    this.RaisePropertyChanged("BudgetStructure");
                }
            }
        }
        
        /// <summary>
        /// Dotyczy id struktury budżetowej
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> BudgetStructureId {
            get {
                return this.BudgetStructureIdField;
            }
            set {
                if ((this.BudgetStructureIdField.Equals(value) != true)) {
                    this.BudgetStructureIdField = value;
                    this.RaisePropertyChanged("BudgetStructureId");
                }
            }
        }
        
        /// <summary>
        /// Dotyczy CPV
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.UserDictionaryValue CPV {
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
        
        /// <summary>
        /// Dotyczy id wartości wstępnie odkodowanej w słowniku CPV
        /// </summary>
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
        
        /// <summary>
        /// Dotyczy id odniesienia kosztowego wstępnie odkodowanego w słowniku
        /// </summary>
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
        
        /// <summary>
        /// Dotyczy departamentu
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.Department Department {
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
        
        /// <summary>
        /// Dotyczy id departamentu
        /// </summary>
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
        
        /// <summary>
        /// Dotyczy działu
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.Division Division {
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
        
        /// <summary>
        /// Dotyczy id działu
        /// </summary>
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
        
        /// <summary>
        /// Dotyczy informacji czy wybrano system generowania wzoru zapytania ofertowego
        /// </summary>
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
        
        /// <summary>
        /// Dotyczy informacji czy będzie wymagana umowa
        /// </summary>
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
        
        /// <summary>
        /// Dotyczy flagi 'Rozliczone' na wniosku zakupowym
        /// </summary>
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
        
        /// <summary>
        /// Dotyczy informacji czy wysłano do konkretnego dostawcy
        /// </summary>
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
        
        /// <summary>
        /// Dotyczy oferty ważna od
        /// </summary>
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
        
        /// <summary>
        /// Dotyczy ważności oferty do
        /// </summary>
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
        
        /// <summary>
        /// Dotyczy numeru własnego
        /// </summary>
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
        
        /// <summary>
        /// Dotyczy listy ofert na wniosku zakupowym
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.PurchaseRequestOffer[] PurchaseRequestOffers {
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
        
        /// <summary>
        /// Dotyczy uprawnienia do modyfikacji ofert
        /// </summary>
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
        
        /// <summary>
        /// Dotyczy listy zamówień na wniosku zakupowym
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.PurchaseRequestPerDivision[] PurchaseRequestPerDivisions {
            get {
                return this.PurchaseRequestPerDivisionsField;
            }
            set {
                if ((object.ReferenceEquals(this.PurchaseRequestPerDivisionsField, value) != true)) {
                    this.PurchaseRequestPerDivisionsField = value;
                    this.RaisePropertyChanged("PurchaseRequestPerDivisions");
                }
            }
        }
        
        /// <summary>
        /// Dotyczy trybu procedowania
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.UserDictionaryValue PurchaseRequestProcedure {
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
        
        /// <summary>
        /// Dotyczy id wskazanej wartości wstępnie odkodowanej z listy określającej tryb procedowania zakupu
        /// </summary>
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
        
        /// <summary>
        /// Dotyczy typu zapotrzebowania
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.UserDictionaryValue PurchaseRequestType {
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
        
        /// <summary>
        /// Dotyczy id typu zakupu
        /// </summary>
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
        
        /// <summary>
        /// Dotyczy szacunkowej daty realizacji
        /// </summary>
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
        
        /// <summary>
        /// Dotyczy uzasadnienia
        /// </summary>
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
        
        /// <summary>
        /// Dotyczy przypisanej wartości rejestrowej z zewnętrznego systemu
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.RegisterValue RegisterValue {
            get {
                return this.RegisterValueField;
            }
            set {
                if ((object.ReferenceEquals(this.RegisterValueField, value) != true)) {
                    this.RegisterValueField = value;
                    this.RaisePropertyChanged("RegisterValue");
                }
            }
        }
        
        /// <summary>
        /// Dotyczy id odnalezionej przy inicjacji zewnętrznej wartości rejestrowej
        /// </summary>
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
        
        /// <summary>
        /// Dotyczy punktu regulaminu
        /// </summary>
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
        
        /// <summary>
        /// Dotyczy propozycji dostawcy
        /// </summary>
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
        
        /// <summary>
        /// Dotyczy flagi wysłane do konkretnego dostawcy na wniosku zakupowym
        /// </summary>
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
