namespace TalveTec.LORLARIA {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="KsiazkaPocztowaViewModel", Namespace="http://schemas.datacontract.org/2004/07/WorkFlow.Areas.Workflow" +
        ".ViewModels")]
    [System.SerializableAttribute()]
    public class KsiazkaPocztowaViewModel : DocumentViewModel {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AdresatField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CaseViewModel CaseField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> CaseIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ContractorShortInfoViewModel ContractorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> ContractorIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime DataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> DataWyslaniaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> DataWyslaniaLocalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DivisionViewModel DivisionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> DivisionIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DivisionViewModel[] DwDivisionsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsActiveField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsDefaultField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private UserDictionaryValueViewModel KategoriaDokumentuField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> KategoriaDokumentuIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> KwotaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> KwotaPobraniaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> MasaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MiejscePrzeznaczeniaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NrNadawczyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> OplataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PoleconyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PotwierdzenieOdbioruField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PriorytetField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EmployeeViewModel ResponsibleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ResponsibleIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RodzajKsiazkiPocztowej RodzajField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> SendDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> SendDateLocalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EmployeeViewModel SenderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SenderIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private UserDictionaryValueViewModel SposobWysylkiOdbioruField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> SposobWysylkiOdbioruIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TemplateNumerationViewModel TemplateNumerationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private UserDictionaryValueViewModel TypPismaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> TypPismaIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UwagiField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ContractorShortInfoViewModel VendorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> VendorIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> WymagaOdpDoLocalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> WymagaOdpDoUTCField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Adresat {
            get {
                return this.AdresatField;
            }
            set {
                if ((object.ReferenceEquals(this.AdresatField, value) != true)) {
                    this.AdresatField = value;
                    this.RaisePropertyChanged("Adresat");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CaseViewModel Case {
            get {
                return this.CaseField;
            }
            set {
                if ((object.ReferenceEquals(this.CaseField, value) != true)) {
                    this.CaseField = value;
                    this.RaisePropertyChanged("Case");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> CaseId {
            get {
                return this.CaseIdField;
            }
            set {
                if ((this.CaseIdField.Equals(value) != true)) {
                    this.CaseIdField = value;
                    this.RaisePropertyChanged("CaseId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ContractorShortInfoViewModel Contractor {
            get {
                return this.ContractorField;
            }
            set {
                if ((object.ReferenceEquals(this.ContractorField, value) != true)) {
                    this.ContractorField = value;
                    this.RaisePropertyChanged("Contractor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> ContractorId {
            get {
                return this.ContractorIdField;
            }
            set {
                if ((this.ContractorIdField.Equals(value) != true)) {
                    this.ContractorIdField = value;
                    this.RaisePropertyChanged("ContractorId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Data {
            get {
                return this.DataField;
            }
            set {
                if ((this.DataField.Equals(value) != true)) {
                    this.DataField = value;
                    this.RaisePropertyChanged("Data");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> DataWyslania {
            get {
                return this.DataWyslaniaField;
            }
            set {
                if ((this.DataWyslaniaField.Equals(value) != true)) {
                    this.DataWyslaniaField = value;
                    this.RaisePropertyChanged("DataWyslania");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> DataWyslaniaLocal {
            get {
                return this.DataWyslaniaLocalField;
            }
            set {
                if ((this.DataWyslaniaLocalField.Equals(value) != true)) {
                    this.DataWyslaniaLocalField = value;
                    this.RaisePropertyChanged("DataWyslaniaLocal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DivisionViewModel Division {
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
        public DivisionViewModel[] DwDivisions {
            get {
                return this.DwDivisionsField;
            }
            set {
                if ((object.ReferenceEquals(this.DwDivisionsField, value) != true)) {
                    this.DwDivisionsField = value;
                    this.RaisePropertyChanged("DwDivisions");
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
        public UserDictionaryValueViewModel KategoriaDokumentu {
            get {
                return this.KategoriaDokumentuField;
            }
            set {
                if ((object.ReferenceEquals(this.KategoriaDokumentuField, value) != true)) {
                    this.KategoriaDokumentuField = value;
                    this.RaisePropertyChanged("KategoriaDokumentu");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> KategoriaDokumentuId {
            get {
                return this.KategoriaDokumentuIdField;
            }
            set {
                if ((this.KategoriaDokumentuIdField.Equals(value) != true)) {
                    this.KategoriaDokumentuIdField = value;
                    this.RaisePropertyChanged("KategoriaDokumentuId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Kwota {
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
        public System.Nullable<decimal> KwotaPobrania {
            get {
                return this.KwotaPobraniaField;
            }
            set {
                if ((this.KwotaPobraniaField.Equals(value) != true)) {
                    this.KwotaPobraniaField = value;
                    this.RaisePropertyChanged("KwotaPobrania");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Masa {
            get {
                return this.MasaField;
            }
            set {
                if ((this.MasaField.Equals(value) != true)) {
                    this.MasaField = value;
                    this.RaisePropertyChanged("Masa");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MiejscePrzeznaczenia {
            get {
                return this.MiejscePrzeznaczeniaField;
            }
            set {
                if ((object.ReferenceEquals(this.MiejscePrzeznaczeniaField, value) != true)) {
                    this.MiejscePrzeznaczeniaField = value;
                    this.RaisePropertyChanged("MiejscePrzeznaczenia");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NrNadawczy {
            get {
                return this.NrNadawczyField;
            }
            set {
                if ((object.ReferenceEquals(this.NrNadawczyField, value) != true)) {
                    this.NrNadawczyField = value;
                    this.RaisePropertyChanged("NrNadawczy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Oplata {
            get {
                return this.OplataField;
            }
            set {
                if ((this.OplataField.Equals(value) != true)) {
                    this.OplataField = value;
                    this.RaisePropertyChanged("Oplata");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Polecony {
            get {
                return this.PoleconyField;
            }
            set {
                if ((this.PoleconyField.Equals(value) != true)) {
                    this.PoleconyField = value;
                    this.RaisePropertyChanged("Polecony");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PotwierdzenieOdbioru {
            get {
                return this.PotwierdzenieOdbioruField;
            }
            set {
                if ((this.PotwierdzenieOdbioruField.Equals(value) != true)) {
                    this.PotwierdzenieOdbioruField = value;
                    this.RaisePropertyChanged("PotwierdzenieOdbioru");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Priorytet {
            get {
                return this.PriorytetField;
            }
            set {
                if ((this.PriorytetField.Equals(value) != true)) {
                    this.PriorytetField = value;
                    this.RaisePropertyChanged("Priorytet");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public EmployeeViewModel Responsible {
            get {
                return this.ResponsibleField;
            }
            set {
                if ((object.ReferenceEquals(this.ResponsibleField, value) != true)) {
                    this.ResponsibleField = value;
                    this.RaisePropertyChanged("Responsible");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResponsibleId {
            get {
                return this.ResponsibleIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ResponsibleIdField, value) != true)) {
                    this.ResponsibleIdField = value;
                    this.RaisePropertyChanged("ResponsibleId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RodzajKsiazkiPocztowej Rodzaj {
            get {
                return this.RodzajField;
            }
            set {
                if ((this.RodzajField.Equals(value) != true)) {
                    this.RodzajField = value;
                    this.RaisePropertyChanged("Rodzaj");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> SendDate {
            get {
                return this.SendDateField;
            }
            set {
                if ((this.SendDateField.Equals(value) != true)) {
                    this.SendDateField = value;
                    this.RaisePropertyChanged("SendDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> SendDateLocal {
            get {
                return this.SendDateLocalField;
            }
            set {
                if ((this.SendDateLocalField.Equals(value) != true)) {
                    this.SendDateLocalField = value;
                    this.RaisePropertyChanged("SendDateLocal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public EmployeeViewModel Sender {
            get {
                return this.SenderField;
            }
            set {
                if ((object.ReferenceEquals(this.SenderField, value) != true)) {
                    this.SenderField = value;
                    this.RaisePropertyChanged("Sender");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SenderId {
            get {
                return this.SenderIdField;
            }
            set {
                if ((object.ReferenceEquals(this.SenderIdField, value) != true)) {
                    this.SenderIdField = value;
                    this.RaisePropertyChanged("SenderId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UserDictionaryValueViewModel SposobWysylkiOdbioru {
            get {
                return this.SposobWysylkiOdbioruField;
            }
            set {
                if ((object.ReferenceEquals(this.SposobWysylkiOdbioruField, value) != true)) {
                    this.SposobWysylkiOdbioruField = value;
                    this.RaisePropertyChanged("SposobWysylkiOdbioru");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> SposobWysylkiOdbioruId {
            get {
                return this.SposobWysylkiOdbioruIdField;
            }
            set {
                if ((this.SposobWysylkiOdbioruIdField.Equals(value) != true)) {
                    this.SposobWysylkiOdbioruIdField = value;
                    this.RaisePropertyChanged("SposobWysylkiOdbioruId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TemplateNumerationViewModel TemplateNumeration {
            get {
                return this.TemplateNumerationField;
            }
            set {
                if ((object.ReferenceEquals(this.TemplateNumerationField, value) != true)) {
                    this.TemplateNumerationField = value;
                    this.RaisePropertyChanged("TemplateNumeration");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UserDictionaryValueViewModel TypPisma {
            get {
                return this.TypPismaField;
            }
            set {
                if ((object.ReferenceEquals(this.TypPismaField, value) != true)) {
                    this.TypPismaField = value;
                    this.RaisePropertyChanged("TypPisma");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> TypPismaId {
            get {
                return this.TypPismaIdField;
            }
            set {
                if ((this.TypPismaIdField.Equals(value) != true)) {
                    this.TypPismaIdField = value;
                    this.RaisePropertyChanged("TypPismaId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Uwagi {
            get {
                return this.UwagiField;
            }
            set {
                if ((object.ReferenceEquals(this.UwagiField, value) != true)) {
                    this.UwagiField = value;
                    this.RaisePropertyChanged("Uwagi");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ContractorShortInfoViewModel Vendor {
            get {
                return this.VendorField;
            }
            set {
                if ((object.ReferenceEquals(this.VendorField, value) != true)) {
                    this.VendorField = value;
                    this.RaisePropertyChanged("Vendor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> VendorId {
            get {
                return this.VendorIdField;
            }
            set {
                if ((this.VendorIdField.Equals(value) != true)) {
                    this.VendorIdField = value;
                    this.RaisePropertyChanged("VendorId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> WymagaOdpDoLocal {
            get {
                return this.WymagaOdpDoLocalField;
            }
            set {
                if ((this.WymagaOdpDoLocalField.Equals(value) != true)) {
                    this.WymagaOdpDoLocalField = value;
                    this.RaisePropertyChanged("WymagaOdpDoLocal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> WymagaOdpDoUTC {
            get {
                return this.WymagaOdpDoUTCField;
            }
            set {
                if ((this.WymagaOdpDoUTCField.Equals(value) != true)) {
                    this.WymagaOdpDoUTCField = value;
                    this.RaisePropertyChanged("WymagaOdpDoUTC");
                }
            }
        }
    }
}
