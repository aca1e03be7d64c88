namespace TalveTec.LORLARIA {
    using System.Runtime.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute(Name="HolidayRequestDocument", Namespace="http://schemas.datacontract.org/2004/07/WfModels")]
    public partial class HolidayRequestDocument : TalveTec.LORLARIA.Document {
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DaysWithoutFreeDaysField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DeputyIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double DurationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime EndDateUtcField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FreeDaysCounterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FreeHoursField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsRemoteWorkingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RemoteStatementField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RemoteWorkplaceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReplacerIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime StartDateUtcField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SupervisorIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<long> TemplateNumerationIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> TypUrlopuIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.HolidayType TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool WorkInScheduleField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DaysWithoutFreeDays {
            get {
                return this.DaysWithoutFreeDaysField;
            }
            set {
                if ((this.DaysWithoutFreeDaysField.Equals(value) != true)) {
                    this.DaysWithoutFreeDaysField = value;
                    this.RaisePropertyChanged("DaysWithoutFreeDays");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeputyId {
            get {
                return this.DeputyIdField;
            }
            set {
                if ((object.ReferenceEquals(this.DeputyIdField, value) != true)) {
                    this.DeputyIdField = value;
                    this.RaisePropertyChanged("DeputyId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Duration {
            get {
                return this.DurationField;
            }
            set {
                if ((this.DurationField.Equals(value) != true)) {
                    this.DurationField = value;
                    this.RaisePropertyChanged("Duration");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime EndDateUtc {
            get {
                return this.EndDateUtcField;
            }
            set {
                if ((this.EndDateUtcField.Equals(value) != true)) {
                    this.EndDateUtcField = value;
                    this.RaisePropertyChanged("EndDateUtc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FreeDaysCounter {
            get {
                return this.FreeDaysCounterField;
            }
            set {
                if ((object.ReferenceEquals(this.FreeDaysCounterField, value) != true)) {
                    this.FreeDaysCounterField = value;
                    this.RaisePropertyChanged("FreeDaysCounter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FreeHours {
            get {
                return this.FreeHoursField;
            }
            set {
                if ((this.FreeHoursField.Equals(value) != true)) {
                    this.FreeHoursField = value;
                    this.RaisePropertyChanged("FreeHours");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsRemoteWorking {
            get {
                return this.IsRemoteWorkingField;
            }
            set {
                if ((this.IsRemoteWorkingField.Equals(value) != true)) {
                    this.IsRemoteWorkingField = value;
                    this.RaisePropertyChanged("IsRemoteWorking");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RemoteStatement {
            get {
                return this.RemoteStatementField;
            }
            set {
                if ((object.ReferenceEquals(this.RemoteStatementField, value) != true)) {
                    this.RemoteStatementField = value;
                    this.RaisePropertyChanged("RemoteStatement");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RemoteWorkplace {
            get {
                return this.RemoteWorkplaceField;
            }
            set {
                if ((object.ReferenceEquals(this.RemoteWorkplaceField, value) != true)) {
                    this.RemoteWorkplaceField = value;
                    this.RaisePropertyChanged("RemoteWorkplace");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReplacerId {
            get {
                return this.ReplacerIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ReplacerIdField, value) != true)) {
                    this.ReplacerIdField = value;
                    this.RaisePropertyChanged("ReplacerId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime StartDateUtc {
            get {
                return this.StartDateUtcField;
            }
            set {
                if ((this.StartDateUtcField.Equals(value) != true)) {
                    this.StartDateUtcField = value;
                    this.RaisePropertyChanged("StartDateUtc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SupervisorId {
            get {
                return this.SupervisorIdField;
            }
            set {
                if ((object.ReferenceEquals(this.SupervisorIdField, value) != true)) {
                    this.SupervisorIdField = value;
                    this.RaisePropertyChanged("SupervisorId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> TemplateNumerationId {
            get {
                return this.TemplateNumerationIdField;
            }
            set {
                if ((this.TemplateNumerationIdField.Equals(value) != true)) {
                    this.TemplateNumerationIdField = value;
                    this.RaisePropertyChanged("TemplateNumerationId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> TypUrlopuId {
            get {
                return this.TypUrlopuIdField;
            }
            set {
                if ((this.TypUrlopuIdField.Equals(value) != true)) {
                    this.TypUrlopuIdField = value;
                    this.RaisePropertyChanged("TypUrlopuId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.HolidayType Type {
            get {
                return this.TypeField;
            }
            set {
                if ((this.TypeField.Equals(value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserId {
            get {
                return this.UserIdField;
            }
            set {
                if ((object.ReferenceEquals(this.UserIdField, value) != true)) {
                    this.UserIdField = value;
                    this.RaisePropertyChanged("UserId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool WorkInSchedule {
            get {
                return this.WorkInScheduleField;
            }
            set {
                if ((this.WorkInScheduleField.Equals(value) != true)) {
                    this.WorkInScheduleField = value;
                    this.RaisePropertyChanged("WorkInSchedule");
                }
            }
        }
    }
}
