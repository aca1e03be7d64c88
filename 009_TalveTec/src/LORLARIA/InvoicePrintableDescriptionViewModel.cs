namespace TalveTec.LORLARIA
{
    [System.Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContract(Name = "InvoicePrintableDescriptionViewModel", Namespace = "http://schemas.datacontract.org/2004/07/WorkFlow.Areas.Workflow.ViewModels.Invoice")]
    public class InvoicePrintableDescriptionViewModel : DocumentHistoryListViewModel
    {
        [System.Runtime.Serialization.OptionalField]
        private System.Guid Id1Field;

        [System.Runtime.Serialization.OptionalField]
        private InvoiceAccountingViewModel InvoiceAccountingField;

        [System.Runtime.Serialization.DataMember(Name = "Id")]
        public System.Guid Id1
        {
            get { return Id1Field; }
            set
            {
                if (!Id1Field.Equals(value))
                {
                    Id1Field = value;
                    RaisePropertyChanged("Id1");
                }
            }
        }

        [System.Runtime.Serialization.DataMember]
        public InvoiceAccountingViewModel InvoiceAccounting
        {
            get { return InvoiceAccountingField; }
            set
            {
                if (!object.ReferenceEquals(InvoiceAccountingField, value))
                {
                    InvoiceAccountingField = value;
                    RaisePropertyChanged("InvoiceAccounting");
                }
            }
        }
    }
}
