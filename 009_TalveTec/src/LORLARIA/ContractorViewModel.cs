namespace TalveTec.LORLARIA {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ContractorViewModel", Namespace="http://schemas.datacontract.org/2004/07/WorkFlow.Areas.Workflow.ViewModels.Cont" +
        "ractor")]
    [System.SerializableAttribute()]
    public class ContractorViewModel : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.ContractorAddressViewModel[] AddressListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ApartmentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.DocCourtesyCopyViewModel CCField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> CCIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.ContractorViewModel[] ChildContractorsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.ContractorAccountViewModel[] ContractorAccountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.ContractorContactDetailViewModel[] ContractorContactDetailsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.CountryViewModel CountryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<long> CountryIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> ExportDateUtcField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> ExportHMDateLocalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> ExportHMDateUtcField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ExportedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ExportedHMField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExternalHMIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExternalIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long FirmIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> FiscalResidenceCertValidTillUTCField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsPersonField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsSensitiveField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsSubsidiaryCompanyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> IsVeisValidField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> LastModifyDateUtcField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NIPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NumberFKField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NumberHMField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PESELField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.ContractorViewModel ParentContractorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> ParentContractorIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PersonNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PersonSurnameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PhoneNumber1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PhoneNumber2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PostField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PostalCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string REGONField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShortNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StatusVatField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> StatusVatValidationDateUTCField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StreetField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.SubsidiaryViewModel SubsidiaryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SubsidiaryCompanyAccountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> SubsidiaryIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> VeisValidationDateUTCField;
        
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
        public TalveTec.LORLARIA.ContractorAddressViewModel[] AddressList {
            get {
                return this.AddressListField;
            }
            set {
                if ((object.ReferenceEquals(this.AddressListField, value) != true)) {
                    this.AddressListField = value;
                    this.RaisePropertyChanged("AddressList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Apartment {
            get {
                return this.ApartmentField;
            }
            set {
                if ((object.ReferenceEquals(this.ApartmentField, value) != true)) {
                    this.ApartmentField = value;
                    this.RaisePropertyChanged("Apartment");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.DocCourtesyCopyViewModel CC {
            get {
                return this.CCField;
            }
            set {
                if ((object.ReferenceEquals(this.CCField, value) != true)) {
                    this.CCField = value;
                    this.RaisePropertyChanged("CC");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> CCId {
            get {
                return this.CCIdField;
            }
            set {
                if ((this.CCIdField.Equals(value) != true)) {
                    this.CCIdField = value;
                    this.RaisePropertyChanged("CCId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.ContractorViewModel[] ChildContractors {
            get {
                return this.ChildContractorsField;
            }
            set {
                if ((object.ReferenceEquals(this.ChildContractorsField, value) != true)) {
                    this.ChildContractorsField = value;
                    this.RaisePropertyChanged("ChildContractors");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string City {
            get {
                return this.CityField;
            }
            set {
                if ((object.ReferenceEquals(this.CityField, value) != true)) {
                    this.CityField = value;
                    this.RaisePropertyChanged("City");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.ContractorAccountViewModel[] ContractorAccount {
            get {
                return this.ContractorAccountField;
            }
            set {
                if ((object.ReferenceEquals(this.ContractorAccountField, value) != true)) {
                    this.ContractorAccountField = value;
                    this.RaisePropertyChanged("ContractorAccount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.ContractorContactDetailViewModel[] ContractorContactDetails {
            get {
                return this.ContractorContactDetailsField;
            }
            set {
                if ((object.ReferenceEquals(this.ContractorContactDetailsField, value) != true)) {
                    this.ContractorContactDetailsField = value;
                    this.RaisePropertyChanged("ContractorContactDetails");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.CountryViewModel Country {
            get {
                return this.CountryField;
            }
            set {
                if ((object.ReferenceEquals(this.CountryField, value) != true)) {
                    this.CountryField = value;
                    this.RaisePropertyChanged("Country");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> CountryId {
            get {
                return this.CountryIdField;
            }
            set {
                if ((this.CountryIdField.Equals(value) != true)) {
                    this.CountryIdField = value;
                    this.RaisePropertyChanged("CountryId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Email {
            get {
                return this.EmailField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailField, value) != true)) {
                    this.EmailField = value;
                    this.RaisePropertyChanged("Email");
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
        public System.Nullable<System.DateTime> ExportHMDateLocal {
            get {
                return this.ExportHMDateLocalField;
            }
            set {
                if ((this.ExportHMDateLocalField.Equals(value) != true)) {
                    this.ExportHMDateLocalField = value;
                    this.RaisePropertyChanged("ExportHMDateLocal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> ExportHMDateUtc {
            get {
                return this.ExportHMDateUtcField;
            }
            set {
                if ((this.ExportHMDateUtcField.Equals(value) != true)) {
                    this.ExportHMDateUtcField = value;
                    this.RaisePropertyChanged("ExportHMDateUtc");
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
        public bool ExportedHM {
            get {
                return this.ExportedHMField;
            }
            set {
                if ((this.ExportedHMField.Equals(value) != true)) {
                    this.ExportedHMField = value;
                    this.RaisePropertyChanged("ExportedHM");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExternalHMId {
            get {
                return this.ExternalHMIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ExternalHMIdField, value) != true)) {
                    this.ExternalHMIdField = value;
                    this.RaisePropertyChanged("ExternalHMId");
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
        public long FirmId {
            get {
                return this.FirmIdField;
            }
            set {
                if ((this.FirmIdField.Equals(value) != true)) {
                    this.FirmIdField = value;
                    this.RaisePropertyChanged("FirmId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> FiscalResidenceCertValidTillUTC {
            get {
                return this.FiscalResidenceCertValidTillUTCField;
            }
            set {
                if ((this.FiscalResidenceCertValidTillUTCField.Equals(value) != true)) {
                    this.FiscalResidenceCertValidTillUTCField = value;
                    this.RaisePropertyChanged("FiscalResidenceCertValidTillUTC");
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
        public bool IsPerson {
            get {
                return this.IsPersonField;
            }
            set {
                if ((this.IsPersonField.Equals(value) != true)) {
                    this.IsPersonField = value;
                    this.RaisePropertyChanged("IsPerson");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSensitive {
            get {
                return this.IsSensitiveField;
            }
            set {
                if ((this.IsSensitiveField.Equals(value) != true)) {
                    this.IsSensitiveField = value;
                    this.RaisePropertyChanged("IsSensitive");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSubsidiaryCompany {
            get {
                return this.IsSubsidiaryCompanyField;
            }
            set {
                if ((this.IsSubsidiaryCompanyField.Equals(value) != true)) {
                    this.IsSubsidiaryCompanyField = value;
                    this.RaisePropertyChanged("IsSubsidiaryCompany");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsVeisValid {
            get {
                return this.IsVeisValidField;
            }
            set {
                if ((this.IsVeisValidField.Equals(value) != true)) {
                    this.IsVeisValidField = value;
                    this.RaisePropertyChanged("IsVeisValid");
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
        public string NumberFK {
            get {
                return this.NumberFKField;
            }
            set {
                if ((object.ReferenceEquals(this.NumberFKField, value) != true)) {
                    this.NumberFKField = value;
                    this.RaisePropertyChanged("NumberFK");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberHM {
            get {
                return this.NumberHMField;
            }
            set {
                if ((object.ReferenceEquals(this.NumberHMField, value) != true)) {
                    this.NumberHMField = value;
                    this.RaisePropertyChanged("NumberHM");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PESEL {
            get {
                return this.PESELField;
            }
            set {
                if ((object.ReferenceEquals(this.PESELField, value) != true)) {
                    this.PESELField = value;
                    this.RaisePropertyChanged("PESEL");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.ContractorViewModel ParentContractor {
            get {
                return this.ParentContractorField;
            }
            set {
                if ((object.ReferenceEquals(this.ParentContractorField, value) != true)) {
                    this.ParentContractorField = value;
                    this.RaisePropertyChanged("ParentContractor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> ParentContractorId {
            get {
                return this.ParentContractorIdField;
            }
            set {
                if ((this.ParentContractorIdField.Equals(value) != true)) {
                    this.ParentContractorIdField = value;
                    this.RaisePropertyChanged("ParentContractorId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PersonName {
            get {
                return this.PersonNameField;
            }
            set {
                if ((object.ReferenceEquals(this.PersonNameField, value) != true)) {
                    this.PersonNameField = value;
                    this.RaisePropertyChanged("PersonName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PersonSurname {
            get {
                return this.PersonSurnameField;
            }
            set {
                if ((object.ReferenceEquals(this.PersonSurnameField, value) != true)) {
                    this.PersonSurnameField = value;
                    this.RaisePropertyChanged("PersonSurname");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PhoneNumber1 {
            get {
                return this.PhoneNumber1Field;
            }
            set {
                if ((object.ReferenceEquals(this.PhoneNumber1Field, value) != true)) {
                    this.PhoneNumber1Field = value;
                    this.RaisePropertyChanged("PhoneNumber1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PhoneNumber2 {
            get {
                return this.PhoneNumber2Field;
            }
            set {
                if ((object.ReferenceEquals(this.PhoneNumber2Field, value) != true)) {
                    this.PhoneNumber2Field = value;
                    this.RaisePropertyChanged("PhoneNumber2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Post {
            get {
                return this.PostField;
            }
            set {
                if ((object.ReferenceEquals(this.PostField, value) != true)) {
                    this.PostField = value;
                    this.RaisePropertyChanged("Post");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PostalCode {
            get {
                return this.PostalCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.PostalCodeField, value) != true)) {
                    this.PostalCodeField = value;
                    this.RaisePropertyChanged("PostalCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string REGON {
            get {
                return this.REGONField;
            }
            set {
                if ((object.ReferenceEquals(this.REGONField, value) != true)) {
                    this.REGONField = value;
                    this.RaisePropertyChanged("REGON");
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
        public string StatusVat {
            get {
                return this.StatusVatField;
            }
            set {
                if ((object.ReferenceEquals(this.StatusVatField, value) != true)) {
                    this.StatusVatField = value;
                    this.RaisePropertyChanged("StatusVat");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> StatusVatValidationDateUTC {
            get {
                return this.StatusVatValidationDateUTCField;
            }
            set {
                if ((this.StatusVatValidationDateUTCField.Equals(value) != true)) {
                    this.StatusVatValidationDateUTCField = value;
                    this.RaisePropertyChanged("StatusVatValidationDateUTC");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Street {
            get {
                return this.StreetField;
            }
            set {
                if ((object.ReferenceEquals(this.StreetField, value) != true)) {
                    this.StreetField = value;
                    this.RaisePropertyChanged("Street");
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
        public string SubsidiaryCompanyAccount {
            get {
                return this.SubsidiaryCompanyAccountField;
            }
            set {
                if ((object.ReferenceEquals(this.SubsidiaryCompanyAccountField, value) != true)) {
                    this.SubsidiaryCompanyAccountField = value;
                    this.RaisePropertyChanged("SubsidiaryCompanyAccount");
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
        public System.Nullable<System.DateTime> VeisValidationDateUTC {
            get {
                return this.VeisValidationDateUTCField;
            }
            set {
                if ((this.VeisValidationDateUTCField.Equals(value) != true)) {
                    this.VeisValidationDateUTCField = value;
                    this.RaisePropertyChanged("VeisValidationDateUTC");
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
