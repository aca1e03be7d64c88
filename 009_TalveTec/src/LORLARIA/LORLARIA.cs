using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
namespace TalveTec.LORLARIA
{
    [DebuggerStepThrough()]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [Serializable()]
    [DataContract(Name = "UserDictionaryValue", Namespace = "http://schemas.datacontract.org/2004/07/WfModels")]
    public class UserDictionaryValue : FirmAssigned
    {
        [OptionalField()]
        private string AccountNumberField;
        [OptionalField()]
        private DocCourtesyCopy CCField;
        [OptionalField()]
        private Guid? CCIdField;
        [OptionalField()]
        private int? ForPositionField;
        [OptionalField()]
        private Guid IdField;
        [OptionalField()]
        private bool IsActiveField;
        [OptionalField()]
        private string NumberMPKField;
        [OptionalField()]
        private int? ParentIndexField;
        [OptionalField()]
        private string ParentUserDictionaryValueIdField;
        [OptionalField()]
        private string ShortcutField;
        [OptionalField()]
        private Document[] TaggedDocumentsField;
        [OptionalField()]
        private long UserDictionaryIdField;
        [OptionalField()]
        private string ValueField;
        [OptionalField()]
        private ApplicationUser1 WorkflowControllerField;
        [OptionalField()]
        private ApplicationUser1 WorkflowController2Field;
        [OptionalField()]
        private string WorkflowController2IdField;
        [OptionalField()]
        private ApplicationUser1 WorkflowController3Field;
        [OptionalField()]
        private string WorkflowController3IdField;
        [OptionalField()]
        private string WorkflowControllerIdField;
        [DataMember()]
        public string AccountNumber
        {
            get
            {
                return AccountNumberField;
            }

            set
            {
                if ((ReferenceEquals(AccountNumberField, value) == false))
                {
                    AccountNumberField = value;
                    RaisePropertyChanged("AccountNumber");
                }
            }
        }

        [DataMember()]
        public DocCourtesyCopy CC
        {
            get
            {
                return CCField;
            }

            set
            {
                if (((CCField == value) == false))
                {
                    CCField = value;
                    RaisePropertyChanged("CC");
                }
            }
        }

        [DataMember()]
        public Guid? CCId
        {
            get
            {
                return CCIdField;
            }

            set
            {
                if ((CCIdField.Equals(value) == false))
                {
                    CCIdField = value;
                    RaisePropertyChanged("CCId");
                }
            }
        }

        [DataMember()]
        public int? ForPosition
        {
            get
            {
                return ForPositionField;
            }

            set
            {
                if ((ForPositionField.Equals(value) == false))
                {
                    ForPositionField = value;
                    RaisePropertyChanged("ForPosition");
                }
            }
        }

        [DataMember()]
        public Guid Id
        {
            get
            {
                return IdField;
            }

            set
            {
                if ((IdField.Equals(value) == false))
                {
                    IdField = value;
                    RaisePropertyChanged("Id");
                }
            }
        }

        [DataMember()]
        public bool IsActive
        {
            get
            {
                return IsActiveField;
            }

            set
            {
                if ((IsActiveField.Equals(value) == false))
                {
                    IsActiveField = value;
                    RaisePropertyChanged("IsActive");
                }
            }
        }

        [DataMember()]
        public string NumberMPK
        {
            get
            {
                return NumberMPKField;
            }

            set
            {
                if ((ReferenceEquals(NumberMPKField, value) == false))
                {
                    NumberMPKField = value;
                    RaisePropertyChanged("NumberMPK");
                }
            }
        }

        [DataMember()]
        public int? ParentIndex
        {
            get
            {
                return ParentIndexField;
            }

            set
            {
                if ((ParentIndexField.Equals(value) == false))
                {
                    ParentIndexField = value;
                    RaisePropertyChanged("ParentIndex");
                }
            }
        }

        [DataMember()]
        public string ParentUserDictionaryValueId
        {
            get
            {
                return ParentUserDictionaryValueIdField;
            }

            set
            {
                if ((ReferenceEquals(ParentUserDictionaryValueIdField, value) == false))
                {
                    ParentUserDictionaryValueIdField = value;
                    RaisePropertyChanged("ParentUserDictionaryValueId");
                }
            }
        }

        [DataMember()]
        public string Shortcut
        {
            get
            {
                return ShortcutField;
            }

            set
            {
                if ((ReferenceEquals(ShortcutField, value) == false))
                {
                    ShortcutField = value;
                    RaisePropertyChanged("Shortcut");
                }
            }
        }

        [DataMember()]
        public Document[] TaggedDocuments
        {
            get
            {
                return TaggedDocumentsField;
            }

            set
            {
                if (((TaggedDocumentsField == value) == false))
                {
                    TaggedDocumentsField = value;
                    RaisePropertyChanged("TaggedDocuments");
                }
            }
        }

        [DataMember()]
        public long UserDictionaryId
        {
            get
            {
                return UserDictionaryIdField;
            }

            set
            {
                if ((UserDictionaryIdField.Equals(value) == false))
                {
                    UserDictionaryIdField = value;
                    RaisePropertyChanged("UserDictionaryId");
                }
            }
        }

        [DataMember()]
        public string Value
        {
            get
            {
                return ValueField;
            }

            set
            {
                if ((ReferenceEquals(ValueField, value) == false))
                {
                    ValueField = value;
                    RaisePropertyChanged("Value");
                }
            }
        }

        [DataMember()]
        public ApplicationUser1 WorkflowController
        {
            get
            {
                return WorkflowControllerField;
            }

            set
            {
                if (((WorkflowControllerField == value) == false))
                {
                    WorkflowControllerField = value;
                    RaisePropertyChanged("WorkflowController");
                }
            }
        }

        [DataMember()]
        public ApplicationUser1 WorkflowController2
        {
            get
            {
                return WorkflowController2Field;
            }

            set
            {
                if (((WorkflowController2Field == value) == false))
                {
                    WorkflowController2Field = value;
                    RaisePropertyChanged("WorkflowController2");
                }
            }
        }

        [DataMember()]
        public string WorkflowController2Id
        {
            get
            {
                return WorkflowController2IdField;
            }

            set
            {
                if ((ReferenceEquals(WorkflowController2IdField, value) == false))
                {
                    WorkflowController2IdField = value;
                    RaisePropertyChanged("WorkflowController2Id");
                }
            }
        }

        [DataMember()]
        public ApplicationUser1 WorkflowController3
        {
            get
            {
                return WorkflowController3Field;
            }

            set
            {
                if (((WorkflowController3Field == value) == false))
                {
                    WorkflowController3Field = value;
                    RaisePropertyChanged("WorkflowController3");
                }
            }
        }

        [DataMember()]
        public string WorkflowController3Id
        {
            get
            {
                return WorkflowController3IdField;
            }

            set
            {
                if ((ReferenceEquals(WorkflowController3IdField, value) == false))
                {
                    WorkflowController3IdField = value;
                    RaisePropertyChanged("WorkflowController3Id");
                }
            }
        }

        [DataMember()]
        public string WorkflowControllerId
        {
            get
            {
                return WorkflowControllerIdField;
            }

            set
            {
                if ((ReferenceEquals(WorkflowControllerIdField, value) == false))
                {
                    WorkflowControllerIdField = value;
                    RaisePropertyChanged("WorkflowControllerId");
                }
            }
        }
    }
    [DebuggerStepThrough()]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [Serializable()]
    [DataContract(Name = "PurchaseRequestOffer", Namespace = "http://schemas.datacontract.org/2004/07/WfModels")]
    public class PurchaseRequestOffer : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized()]
        private ExtensionDataObject extensionDataField;
        [OptionalField()]
        private Guid IdField;
        [OptionalField()]
        private bool IsPrefferedField;
        [OptionalField()]
        private decimal? PriceField;
        [OptionalField()]
        private PurchaseRequestDocument PurchaseRequestDocumentField;
        [OptionalField()]
        private Guid PurchaseRequestDocumentIdField;
        [OptionalField()]
        private string RemarkFieldField;
        [OptionalField()]
        private string VendorField;
        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get
            {
                return extensionDataField;
            }

            set
            {
                extensionDataField = value;
            }
        }

        [DataMember()]
        public Guid Id
        {
            get
            {
                return IdField;
            }

            set
            {
                if ((IdField.Equals(value) == false))
                {
                    IdField = value;
                    RaisePropertyChanged("Id");
                }
            }
        }

        [DataMember()]
        public bool IsPreffered
        {
            get
            {
                return IsPrefferedField;
            }

            set
            {
                if ((IsPrefferedField.Equals(value) == false))
                {
                    IsPrefferedField = value;
                    RaisePropertyChanged("IsPreffered");
                }
            }
        }

        [DataMember()]
        public decimal? Price
        {
            get
            {
                return PriceField;
            }

            set
            {
                if ((PriceField.Equals(value) == false))
                {
                    PriceField = value;
                    RaisePropertyChanged("Price");
                }
            }
        }

        [DataMember()]
        public PurchaseRequestDocument PurchaseRequestDocument
        {
            get
            {
                return PurchaseRequestDocumentField;
            }

            set
            {
                if (((PurchaseRequestDocumentField == value) == false))
                {
                    PurchaseRequestDocumentField = value;
                    RaisePropertyChanged("PurchaseRequestDocument");
                }
            }
        }

        [DataMember()]
        public Guid PurchaseRequestDocumentId
        {
            get
            {
                return PurchaseRequestDocumentIdField;
            }

            set
            {
                if ((PurchaseRequestDocumentIdField.Equals(value) == false))
                {
                    PurchaseRequestDocumentIdField = value;
                    RaisePropertyChanged("PurchaseRequestDocumentId");
                }
            }
        }

        [DataMember()]
        public string RemarkField
        {
            get
            {
                return RemarkFieldField;
            }

            set
            {
                if ((ReferenceEquals(RemarkFieldField, value) == false))
                {
                    RemarkFieldField = value;
                    RaisePropertyChanged("RemarkField");
                }
            }
        }

        [DataMember()]
        public string Vendor
        {
            get
            {
                return VendorField;
            }

            set
            {
                if ((ReferenceEquals(VendorField, value) == false))
                {
                    VendorField = value;
                    RaisePropertyChanged("Vendor");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    [DebuggerStepThrough()]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [Serializable()]
    [DataContract(Name = "PurchaseRequestPerDivision", Namespace = "http://schemas.datacontract.org/2004/07/WfModels")]
    public class PurchaseRequestPerDivision : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized()]
        private ExtensionDataObject extensionDataField;
        [OptionalField()]
        private decimal ArticleEstimatedPriceField;
        [OptionalField()]
        private string ArticleNoField;
        [OptionalField()]
        private Division DivisionField;
        [OptionalField()]
        private Guid DivisionIdField;
        [OptionalField()]
        private Guid IdField;
        [OptionalField()]
        private PurchaseRequestDocument PurchaseRequestDocumentField;
        [OptionalField()]
        private Guid PurchaseRequestDocumentIdField;
        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get
            {
                return extensionDataField;
            }

            set
            {
                extensionDataField = value;
            }
        }

        [DataMember()]
        public decimal ArticleEstimatedPrice
        {
            get
            {
                return ArticleEstimatedPriceField;
            }

            set
            {
                if ((ArticleEstimatedPriceField.Equals(value) == false))
                {
                    ArticleEstimatedPriceField = value;
                    RaisePropertyChanged("ArticleEstimatedPrice");
                }
            }
        }

        [DataMember()]
        public string ArticleNo
        {
            get
            {
                return ArticleNoField;
            }

            set
            {
                if ((ReferenceEquals(ArticleNoField, value) == false))
                {
                    ArticleNoField = value;
                    RaisePropertyChanged("ArticleNo");
                }
            }
        }

        [DataMember()]
        public Division Division
        {
            get
            {
                return DivisionField;
            }

            set
            {
                if (((DivisionField == value) == false))
                {
                    DivisionField = value;
                    RaisePropertyChanged("Division");
                }
            }
        }

        [DataMember()]
        public Guid DivisionId
        {
            get
            {
                return DivisionIdField;
            }

            set
            {
                if ((DivisionIdField.Equals(value) == false))
                {
                    DivisionIdField = value;
                    RaisePropertyChanged("DivisionId");
                }
            }
        }

        [DataMember()]
        public Guid Id
        {
            get
            {
                return IdField;
            }

            set
            {
                if ((IdField.Equals(value) == false))
                {
                    IdField = value;
                    RaisePropertyChanged("Id");
                }
            }
        }

        [DataMember()]
        public PurchaseRequestDocument PurchaseRequestDocument
        {
            get
            {
                return PurchaseRequestDocumentField;
            }

            set
            {
                if (((PurchaseRequestDocumentField == value) == false))
                {
                    PurchaseRequestDocumentField = value;
                    RaisePropertyChanged("PurchaseRequestDocument");
                }
            }
        }

        [DataMember()]
        public Guid PurchaseRequestDocumentId
        {
            get
            {
                return PurchaseRequestDocumentIdField;
            }

            set
            {
                if ((PurchaseRequestDocumentIdField.Equals(value) == false))
                {
                    PurchaseRequestDocumentIdField = value;
                    RaisePropertyChanged("PurchaseRequestDocumentId");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    [DebuggerStepThrough()]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [Serializable()]
    [DataContract(Name = "RegisterValue", Namespace = "http://schemas.datacontract.org/2004/07/WfModels")]
    public class RegisterValue : ExternalSystemSyncEntity
    {
        [OptionalField()]
        private int FKValueField;
        [OptionalField()]
        private long IdField;
        [OptionalField()]
        private bool IsActiveField;
        [OptionalField()]
        private bool IsDefaultField;
        [OptionalField()]
        private string NameField;
        [OptionalField()]
        private decimal ValueField;
        [DataMember()]
        public int FKValue
        {
            get
            {
                return FKValueField;
            }

            set
            {
                if ((FKValueField.Equals(value) == false))
                {
                    FKValueField = value;
                    RaisePropertyChanged("FKValue");
                }
            }
        }

        [DataMember()]
        public long Id
        {
            get
            {
                return IdField;
            }

            set
            {
                if ((IdField.Equals(value) == false))
                {
                    IdField = value;
                    RaisePropertyChanged("Id");
                }
            }
        }

        [DataMember()]
        public bool IsActive
        {
            get
            {
                return IsActiveField;
            }

            set
            {
                if ((IsActiveField.Equals(value) == false))
                {
                    IsActiveField = value;
                    RaisePropertyChanged("IsActive");
                }
            }
        }

        [DataMember()]
        public bool IsDefault
        {
            get
            {
                return IsDefaultField;
            }

            set
            {
                if ((IsDefaultField.Equals(value) == false))
                {
                    IsDefaultField = value;
                    RaisePropertyChanged("IsDefault");
                }
            }
        }

        [DataMember()]
        public string Name
        {
            get
            {
                return NameField;
            }

            set
            {
                if ((ReferenceEquals(NameField, value) == false))
                {
                    NameField = value;
                    RaisePropertyChanged("Name");
                }
            }
        }

        [DataMember()]
        public decimal Value
        {
            get
            {
                return ValueField;
            }

            set
            {
                if ((ValueField.Equals(value) == false))
                {
                    ValueField = value;
                    RaisePropertyChanged("Value");
                }
            }
        }
    }
}
