/*
 * Holds the wire contracts for invoice positions, contractors and contractor contact details,
 * exchanged through the DataContractSerializer under the WfModels contract namespace. Each type
 * keeps its data in private backing fields and exposes it through DataMember properties, so the
 * serializer reads and writes the properties, not the fields. Every setter except ExtensionData's
 * compares the incoming value with the stored one. Only when they differ does it store the value
 * and raise a change notification carrying the property's name. InvoiceParallelPosition declares
 * its own notification event and extension-data slot, while Contractor and ContractorContactDetail
 * call RaisePropertyChanged on their base type ExternalSystemSyncEntity. Contractor holds its
 * ContractorContactDetail items in the ContactDetails array, and each detail refers back through
 * ContractorId.
 */
namespace TalveTec.LORLARIA {
    
    
    /// <summary>
    /// Groups a Description, a NettoValue, a PositionLevel, an MPKPosition code and three owner
    /// slots, each owner stored both as an ApplicationUser1 object and as a string id. It derives
    /// only from object, so unlike the other two types it declares its own PropertyChanged event,
    /// RaisePropertyChanged method and ExtensionData property. DebuggerStepThrough makes the
    /// debugger step over its accessors rather than into them.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="InvoiceParallelPosition", Namespace="http://schemas.datacontract.org/2004/07/WfModels")]
    [global::System.SerializableAttribute()]
    public class InvoiceParallelPosition : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// The DataContractSerializer fills this with any incoming elements that match no member
        /// here and writes them back out on the next serialization, so unknown data survives a
        /// round trip through this type. NonSerialized keeps it out of the formatter-based path
        /// that the Serializable attribute enables.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// OptionalField lets the formatter-based path accept streams that lack this field and
        /// leave it at its default. DataMember below sets no IsRequired, so the contract path also
        /// tolerates an absent element for every member.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private ApplicationUser1 MPKOwnerField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private ApplicationUser1 MPKOwner2Field;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MPKOwner2IdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private ApplicationUser1 MPKOwner3Field;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MPKOwner3IdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MPKOwnerIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MPKPositionField;
        
        /// <summary>
        /// Nullable keeps an absent or unset amount distinct from zero: null stays null, while 0m
        /// is a real amount that the setter treats as different from null.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> NettoValueField;
        
        /// <summary>
        /// Its setter compares with Equals, like the value-typed members, and a missing element
        /// leaves this at default(PositionLevel).
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private PositionLevel PositionLevelField;
        
        /// <summary>
        /// Required by IExtensibleDataObject. Its setter stores the value without comparing or
        /// notifying, unlike every data property, and Browsable(false) hides it from property
        /// grids.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// DataMember without Order or Name writes members in ordinal name order. That is why the
        /// owner group goes out as MPKOwner, MPKOwner2, MPKOwner2Id, MPKOwner3, MPKOwner3Id,
        /// MPKOwnerId: digits sort before uppercase I. Renaming a property renames its XML element
        /// and can move it in that order, so both ends of the exchange must change together.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                // ReferenceEquals compares identity, not text. A different string object holding
                // the same characters is still stored and still raises Description, while the very
                // same instance, or null over null, does nothing. The same rule holds for every
                // string, array and object-typed property below.
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        /// <summary>
        /// MPKOwner and MPKOwnerId are independent members: setting the ApplicationUser1 object
        /// never touches the id string, nor the reverse. Code that changes one must set the other
        /// itself if both are to agree, and the same applies to MPKOwner2/MPKOwner2Id and
        /// MPKOwner3/MPKOwner3Id.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ApplicationUser1 MPKOwner {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ApplicationUser1 MPKOwner2 {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ApplicationUser1 MPKOwner3 {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> NettoValue {
            get {
                return this.NettoValueField;
            }
            set {
                // Nullable<decimal>.Equals compares values: null against null is equal, and null
                // against 0m is a change. Decimal equality also ignores scale, so 12.50m set over
                // a stored 12.5m counts as no change, raises nothing and leaves 12.5m with its
                // single decimal place in the field.
                if ((this.NettoValueField.Equals(value) != true)) {
                    this.NettoValueField = value;
                    this.RaisePropertyChanged("NettoValue");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public PositionLevel PositionLevel {
            get {
                return this.PositionLevelField;
            }
            set {
                // Equals rather than ReferenceEquals, so an equal value assigned again is treated
                // as no change, not only the same reference.
                if ((this.PositionLevelField.Equals(value) != true)) {
                    this.PositionLevelField = value;
                    this.RaisePropertyChanged("PositionLevel");
                }
            }
        }
        
        /// <summary>
        /// Raised only from the setters, so changes made through ExtensionData or by writing a
        /// backing field directly reach no subscriber.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Protected, so a derived type can raise notifications too. The name passed is the
        /// property's name exactly as declared, and that is the string handlers receive in
        /// PropertyName.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot leave a null to invoke.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                // With no subscribers nothing is allocated. Otherwise each change builds a fresh
                // PropertyChangedEventArgs, and all handlers run synchronously on the setter's
                // thread before the setter returns.
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Joins a contractor's scalar data (names, NIP, PESEL, REGON, StatusVat, address and phone
    /// fields, HM export state, validation dates) with links to accounts, addresses, contact
    /// details, a parent, child contractors, a Country, a Subsidiary and a CC. It derives from
    /// ExternalSystemSyncEntity: the serializer writes that base type's data members before these,
    /// and the setters call its RaisePropertyChanged.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="Contractor", Namespace="http://schemas.datacontract.org/2004/07/WfModels")]
    [global::System.SerializableAttribute()]
    public class Contractor : ExternalSystemSyncEntity {
        
        /// <summary>
        /// Arrays are kept by reference: the setter stores the caller's array itself, so later
        /// edits to its elements change this contractor's data without any notification.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private ContractorAccount[] AccountsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private ContractorAddress[] AddressListField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ApartmentField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private DocCourtesyCopy CCField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> CCIdField;
        
        /// <summary>
        /// ChildContractors and ParentContractor make the contract recursive. The DataContract
        /// attribute here sets no IsReference, so each nested contractor is written out in full
        /// wherever it appears rather than as a shared reference.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private Contractor[] ChildContractorsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CityField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private ContractorContactDetail[] ContactDetailsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private Country CountryField;
        
        /// <summary>
        /// CountryId is a nullable long while the other keys here are Guids. Null and 0 are
        /// distinct values to its setter.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<long> CountryIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> ExportHMDateLocalField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> ExportHMDateUtcField;
        
        /// <summary>
        /// bool fields default to false, so a missing ExportedHM element reads as false rather than
        /// unknown. Only IsVeisValid keeps a third, null state.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ExportedHMField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExternalHMIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> FiscalResidenceCertValidTillUTCField;
        
        /// <summary>
        /// A plain Guid, so an absent element leaves Guid.Empty rather than null.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid IdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsPersonField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsSensitiveField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsSubsidiaryCompanyField;
        
        /// <summary>
        /// Three states: true, false and null. The setter treats null and false as different, so
        /// moving from null to false raises IsVeisValid.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> IsVeisValidField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NIPField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NumberFKField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NumberHMField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PESELField;
        
        /// <summary>
        /// Like the other object/id pairs here (CC/CCId, Country/CountryId,
        /// Subsidiary/SubsidiaryId), ParentContractor and ParentContractorId are stored separately
        /// and never kept in step by these setters.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private Contractor ParentContractorField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> ParentContractorIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PersonNameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PersonSurnameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PhoneNumber1Field;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PhoneNumber2Field;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PostField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PostalCodeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string REGONField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShortNameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StatusVatField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> StatusVatValidationDateUTCField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StreetField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private Subsidiary SubsidiaryField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SubsidiaryCompanyAccountField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> SubsidiaryIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> VeisValidationDateUTCField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ContractorAccount[] Accounts {
            get {
                return this.AccountsField;
            }
            set {
                // A new array with the same elements is a different reference and raises Accounts.
                // Replacing elements inside the current array never passes through this setter and
                // raises nothing. The same holds for AddressList, ChildContractors and
                // ContactDetails.
                if ((object.ReferenceEquals(this.AccountsField, value) != true)) {
                    this.AccountsField = value;
                    this.RaisePropertyChanged("Accounts");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ContractorAddress[] AddressList {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <summary>
        /// Setting CC leaves CCId unchanged, and setting CCId leaves CC unchanged.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public DocCourtesyCopy CC {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> CCId {
            get {
                return this.CCIdField;
            }
            set {
                // Nullable<Guid>.Equals: null over null is equal, a Guid over null or null over a
                // Guid is a change, and two Guids compare by value.
                if ((this.CCIdField.Equals(value) != true)) {
                    this.CCIdField = value;
                    this.RaisePropertyChanged("CCId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Contractor[] ChildContractors {
            get {
                return this.ChildContractorsField;
            }
            set {
                // Setting this does not set ParentContractor or ParentContractorId on the
                // children. Setting a child's ParentContractor does not add it here either, so
                // callers keep both directions consistent themselves.
                if ((object.ReferenceEquals(this.ChildContractorsField, value) != true)) {
                    this.ChildContractorsField = value;
                    this.RaisePropertyChanged("ChildContractors");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ContractorContactDetail[] ContactDetails {
            get {
                return this.ContactDetailsField;
            }
            set {
                if ((object.ReferenceEquals(this.ContactDetailsField, value) != true)) {
                    this.ContactDetailsField = value;
                    this.RaisePropertyChanged("ContactDetails");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Country Country {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> CountryId {
            get {
                return this.CountryIdField;
            }
            set {
                // Nullable<long>.Equals compares values, so 5 assigned over a stored 5 is silent,
                // while null assigned over 5 raises CountryId.
                if ((this.CountryIdField.Equals(value) != true)) {
                    this.CountryIdField = value;
                    this.RaisePropertyChanged("CountryId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> ExportHMDateLocal {
            get {
                return this.ExportHMDateLocalField;
            }
            set {
                // DateTime equality compares ticks and ignores Kind. A value with equal ticks but
                // Kind Utc, set over a stored Local one, counts as unchanged, raises nothing and
                // keeps the stored Kind.
                if ((this.ExportHMDateLocalField.Equals(value) != true)) {
                    this.ExportHMDateLocalField = value;
                    this.RaisePropertyChanged("ExportHMDateLocal");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> ExportHMDateUtc {
            get {
                return this.ExportHMDateUtcField;
            }
            set {
                // The Local and Utc export dates are separate members: neither setter derives or
                // updates the other, so code filling one must compute and set the other itself.
                if ((this.ExportHMDateUtcField.Equals(value) != true)) {
                    this.ExportHMDateUtcField = value;
                    this.RaisePropertyChanged("ExportHMDateUtc");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool ExportedHM {
            get {
                return this.ExportedHMField;
            }
            set {
                // Assigning true twice raises ExportedHM only the first time.
                if ((this.ExportedHMField.Equals(value) != true)) {
                    this.ExportedHMField = value;
                    this.RaisePropertyChanged("ExportedHM");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> FiscalResidenceCertValidTillUTC {
            get {
                return this.FiscalResidenceCertValidTillUTCField;
            }
            set {
                // As with every nullable date here, null means unset and stays distinct from
                // DateTime.MinValue, a real value with zero ticks.
                if ((this.FiscalResidenceCertValidTillUTCField.Equals(value) != true)) {
                    this.FiscalResidenceCertValidTillUTCField = value;
                    this.RaisePropertyChanged("FiscalResidenceCertValidTillUTC");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                // Guid equality compares the full value, so setting Guid.Empty on a contractor
                // whose Id was never set raises nothing: the field already holds Guid.Empty.
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <summary>
        /// Ordinal ordering puts NIP before Name, because uppercase I (0x49) sorts ahead of
        /// lowercase a (0x61), and likewise PESEL before ParentContractor. The
        /// DataContractSerializer reads elements in that order, so an element arriving out of place
        /// is not matched to its member.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <summary>
        /// Precondition for sending: if a child's ParentContractor leads back to a contractor
        /// already being written, the graph forms a cycle. Without reference preservation the
        /// DataContractSerializer refuses to write it and throws a SerializationException.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Contractor ParentContractor {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> ParentContractorId {
            get {
                return this.ParentContractorIdField;
            }
            set {
                // The setter accepts any value, including this contractor's own Id, and nothing
                // here ties it to ParentContractor.Id.
                if ((this.ParentContractorIdField.Equals(value) != true)) {
                    this.ParentContractorIdField = value;
                    this.RaisePropertyChanged("ParentContractorId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> StatusVatValidationDateUTC {
            get {
                return this.StatusVatValidationDateUTCField;
            }
            set {
                // StatusVatValidationDateUTC and VeisValidationDateUTC do not change when
                // StatusVat or IsVeisValid change. Each is set only through its own property.
                if ((this.StatusVatValidationDateUTCField.Equals(value) != true)) {
                    this.StatusVatValidationDateUTCField = value;
                    this.RaisePropertyChanged("StatusVatValidationDateUTC");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <summary>
        /// Subsidiary, SubsidiaryId, SubsidiaryCompanyAccount and IsSubsidiaryCompany are four
        /// independent members, and no setter here derives one from another.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Subsidiary Subsidiary {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
    }
    
    /// <summary>
    /// Holds a Name, Position, Email and PhoneNumber with its own Id, and ContractorId referring to
    /// a Contractor. Like Contractor it derives from ExternalSystemSyncEntity and notifies through
    /// that base type's RaisePropertyChanged.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ContractorContactDetail", Namespace="http://schemas.datacontract.org/2004/07/WfModels")]
    [global::System.SerializableAttribute()]
    public class ContractorContactDetail : ExternalSystemSyncEntity {
        
        /// <summary>
        /// A non-nullable Guid, so a missing element reads as Guid.Empty rather than null.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid ContractorIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid IdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PhoneNumberField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PositionField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ContractorId {
            get {
                return this.ContractorIdField;
            }
            set {
                // Nothing here checks that ContractorId matches the Id of the Contractor whose
                // ContactDetails array holds this detail; the two are set independently.
                if ((this.ContractorIdField.Equals(value) != true)) {
                    this.ContractorIdField = value;
                    this.RaisePropertyChanged("ContractorId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                // A different Guid raises Id, while the stored value assigned again is silent.
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PhoneNumber {
            get {
                return this.PhoneNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.PhoneNumberField, value) != true)) {
                    this.PhoneNumberField = value;
                    this.RaisePropertyChanged("PhoneNumber");
                }
            }
        }
        
        /// <summary>
        /// A plain string with no link to InvoiceParallelPosition or its MPKPosition. Because of
        /// the identity check, the same text in a new string instance still raises Position.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Position {
            get {
                return this.PositionField;
            }
            set {
                if ((object.ReferenceEquals(this.PositionField, value) != true)) {
                    this.PositionField = value;
                    this.RaisePropertyChanged("Position");
                }
            }
        }
    }
}
