using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace TalveTec.LORLARIA
{
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ContractorAccount", Namespace = "http://schemas.datacontract.org/2004/07/WfModels")]
    public class ContractorAccount : ExternalSystemSyncEntity
    {
        [OptionalField]
        private string BankAccountNumberField;

        [OptionalField]
        private string BankNameField;

        [OptionalField]
        private Guid ContractorIdField;

        [OptionalField]
        private string ContractorNumberFKField;

        [OptionalField]
        private int? FKRachunekIdField;

        [OptionalField]
        private Guid IdField;

        [OptionalField]
        private string SWIFTField;

        [OptionalField]
        private string StatusKasField;

        [OptionalField]
        private DateTime? StatusKasValidationDateUTCField;

        [DataMember]
        public string BankAccountNumber
        {
            get { return this.BankAccountNumberField; }
            set
            {
                if (!ReferenceEquals(this.BankAccountNumberField, value))
                {
                    this.BankAccountNumberField = value;
                    this.RaisePropertyChanged("BankAccountNumber");
                }
            }
        }

        [DataMember]
        public string BankName
        {
            get { return this.BankNameField; }
            set
            {
                if (!ReferenceEquals(this.BankNameField, value))
                {
                    this.BankNameField = value;
                    this.RaisePropertyChanged("BankName");
                }
            }
        }

        [DataMember]
        public Guid ContractorId
        {
            get { return this.ContractorIdField; }
            set
            {
                if (!this.ContractorIdField.Equals(value))
                {
                    this.ContractorIdField = value;
                    this.RaisePropertyChanged("ContractorId");
                }
            }
        }

        [DataMember]
        public string ContractorNumberFK
        {
            get { return this.ContractorNumberFKField; }
            set
            {
                if (!ReferenceEquals(this.ContractorNumberFKField, value))
                {
                    this.ContractorNumberFKField = value;
                    this.RaisePropertyChanged("ContractorNumberFK");
                }
            }
        }

        [DataMember]
        public int? FKRachunekId
        {
            get { return this.FKRachunekIdField; }
            set
            {
                if (!this.FKRachunekIdField.Equals(value))
                {
                    this.FKRachunekIdField = value;
                    this.RaisePropertyChanged("FKRachunekId");
                }
            }
        }

        [DataMember]
        public Guid Id
        {
            get { return this.IdField; }
            set
            {
                if (!this.IdField.Equals(value))
                {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }

        [DataMember]
        public string SWIFT
        {
            get { return this.SWIFTField; }
            set
            {
                if (!ReferenceEquals(this.SWIFTField, value))
                {
                    this.SWIFTField = value;
                    this.RaisePropertyChanged("SWIFT");
                }
            }
        }

        [DataMember]
        public string StatusKas
        {
            get { return this.StatusKasField; }
            set
            {
                if (!ReferenceEquals(this.StatusKasField, value))
                {
                    this.StatusKasField = value;
                    this.RaisePropertyChanged("StatusKas");
                }
            }
        }

        [DataMember]
        public DateTime? StatusKasValidationDateUTC
        {
            get { return this.StatusKasValidationDateUTCField; }
            set
            {
                if (!this.StatusKasValidationDateUTCField.Equals(value))
                {
                    this.StatusKasValidationDateUTCField = value;
                    this.RaisePropertyChanged("StatusKasValidationDateUTC");
                }
            }
        }

        public ContractorAccount()
        {
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "InvoiceDimensionValue", Namespace = "http://schemas.datacontract.org/2004/07/WfModels")]
    public class InvoiceDimensionValue : FirmAssigned
    {
        [OptionalField]
        private Guid IdField;

        [OptionalField]
        private InvoiceDimension InvoiceDimensionField;

        [OptionalField]
        private Guid InvoiceDimensionIdField;

        [OptionalField]
        private InvoiceDocument[] InvoiceDocumentField;

        [OptionalField]
        private InvoiceNoteDocument[] InvoiceNoteDocumentField;

        [OptionalField]
        private InvoiceVatRateType[] InvoiceVATRatesField;

        [OptionalField]
        private bool IsActiveField;

        [OptionalField]
        private bool IsDefaultField;

        [OptionalField]
        private UserDictionaryValue UserDictionaryValueField;

        [OptionalField]
        private Guid UserDictionaryValueIdField;

        [DataMember]
        public Guid Id
        {
            get { return this.IdField; }
            set
            {
                if (!this.IdField.Equals(value))
                {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }

        [DataMember]
        public InvoiceDimension InvoiceDimension
        {
            get { return this.InvoiceDimensionField; }
            set
            {
                if (!ReferenceEquals(this.InvoiceDimensionField, value))
                {
                    this.InvoiceDimensionField = value;
                    this.RaisePropertyChanged("InvoiceDimension");
                }
            }
        }

        [DataMember]
        public Guid InvoiceDimensionId
        {
            get { return this.InvoiceDimensionIdField; }
            set
            {
                if (!this.InvoiceDimensionIdField.Equals(value))
                {
                    this.InvoiceDimensionIdField = value;
                    this.RaisePropertyChanged("InvoiceDimensionId");
                }
            }
        }

        [DataMember]
        public InvoiceDocument[] InvoiceDocument
        {
            get { return this.InvoiceDocumentField; }
            set
            {
                if (this.InvoiceDocumentField != value)
                {
                    this.InvoiceDocumentField = value;
                    this.RaisePropertyChanged("InvoiceDocument");
                }
            }
        }

        [DataMember]
        public InvoiceNoteDocument[] InvoiceNoteDocument
        {
            get { return this.InvoiceNoteDocumentField; }
            set
            {
                if (this.InvoiceNoteDocumentField != value)
                {
                    this.InvoiceNoteDocumentField = value;
                    this.RaisePropertyChanged("InvoiceNoteDocument");
                }
            }
        }

        [DataMember]
        public InvoiceVatRateType[] InvoiceVATRates
        {
            get { return this.InvoiceVATRatesField; }
            set
            {
                if (this.InvoiceVATRatesField != value)
                {
                    this.InvoiceVATRatesField = value;
                    this.RaisePropertyChanged("InvoiceVATRates");
                }
            }
        }

        [DataMember]
        public bool IsActive
        {
            get { return this.IsActiveField; }
            set
            {
                if (!this.IsActiveField.Equals(value))
                {
                    this.IsActiveField = value;
                    this.RaisePropertyChanged("IsActive");
                }
            }
        }

        [DataMember]
        public bool IsDefault
        {
            get { return this.IsDefaultField; }
            set
            {
                if (!this.IsDefaultField.Equals(value))
                {
                    this.IsDefaultField = value;
                    this.RaisePropertyChanged("IsDefault");
                }
            }
        }

        [DataMember]
        public UserDictionaryValue UserDictionaryValue
        {
            get { return this.UserDictionaryValueField; }
            set
            {
                if (!ReferenceEquals(this.UserDictionaryValueField, value))
                {
                    this.UserDictionaryValueField = value;
                    this.RaisePropertyChanged("UserDictionaryValue");
                }
            }
        }

        [DataMember]
        public Guid UserDictionaryValueId
        {
            get { return this.UserDictionaryValueIdField; }
            set
            {
                if (!this.UserDictionaryValueIdField.Equals(value))
                {
                    this.UserDictionaryValueIdField = value;
                    this.RaisePropertyChanged("UserDictionaryValueId");
                }
            }
        }

        public InvoiceDimensionValue()
        {
        }
    }
}
