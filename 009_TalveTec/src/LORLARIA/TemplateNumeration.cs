using TalveTec.LORLARIA;
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace TalveTec.LORLARIA
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "TemplateNumeration", Namespace = "http://schemas.datacontract.org/2004/07/WfModels")]
    public class TemplateNumeration : FirmAssigned
    {

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DocTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FieldOfDateField;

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
        private TemplateNumerationReset ResetField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Subsidiary SubsidiaryField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> SubsidiaryIdField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocType
        {
            get
            {
                return this.DocTypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DocTypeField, value) != true))
                {
                    this.DocTypeField = value;
                    this.RaisePropertyChanged("DocType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FieldOfDate
        {
            get
            {
                return this.FieldOfDateField;
            }
            set
            {
                if ((object.ReferenceEquals(this.FieldOfDateField, value) != true))
                {
                    this.FieldOfDateField = value;
                    this.RaisePropertyChanged("FieldOfDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id
        {
            get
            {
                return this.IdField;
            }
            set
            {
                if ((this.IdField.Equals(value) != true))
                {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAssigned
        {
            get
            {
                return this.IsAssignedField;
            }
            set
            {
                if ((this.IsAssignedField.Equals(value) != true))
                {
                    this.IsAssignedField = value;
                    this.RaisePropertyChanged("IsAssigned");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LastResetDateUtc
        {
            get
            {
                return this.LastResetDateUtcField;
            }
            set
            {
                if ((this.LastResetDateUtcField.Equals(value) != true))
                {
                    this.LastResetDateUtcField = value;
                    this.RaisePropertyChanged("LastResetDateUtc");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long LastUsedNumber
        {
            get
            {
                return this.LastUsedNumberField;
            }
            set
            {
                if ((this.LastUsedNumberField.Equals(value) != true))
                {
                    this.LastUsedNumberField = value;
                    this.RaisePropertyChanged("LastUsedNumber");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Macro
        {
            get
            {
                return this.MacroField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MacroField, value) != true))
                {
                    this.MacroField = value;
                    this.RaisePropertyChanged("Macro");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.NameField, value) != true))
                {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public TemplateNumerationReset Reset
        {
            get
            {
                return this.ResetField;
            }
            set
            {
                if ((this.ResetField.Equals(value) != true))
                {
                    this.ResetField = value;
                    this.RaisePropertyChanged("Reset");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Subsidiary Subsidiary
        {
            get
            {
                return this.SubsidiaryField;
            }
            set
            {
                if ((object.ReferenceEquals(this.SubsidiaryField, value) != true))
                {
                    this.SubsidiaryField = value;
                    this.RaisePropertyChanged("Subsidiary");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> SubsidiaryId
        {
            get
            {
                return this.SubsidiaryIdField;
            }
            set
            {
                if ((this.SubsidiaryIdField.Equals(value) != true))
                {
                    this.SubsidiaryIdField = value;
                    this.RaisePropertyChanged("SubsidiaryId");
                }
            }
        }
    }
}
