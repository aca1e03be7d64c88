/*
 * Holds the invoice-specific fields of a serializable data contract that extends
 * DocumentFkCoreViewModel with dates, identifiers, supplier and vendor references, money totals
 * and arrays of dimension values and VAT rates. Each private field backs one public property. Each
 * setter stores a new value only when it differs from the stored one, then calls the inherited
 * RaisePropertyChanged with the property's own name. Value-typed members are compared by value and
 * reference-typed members by identity, so the same assignment can notify or stay silent depending
 * on the member's type.
 */
namespace TalveTec.LORLARIA
{
    /// <summary>
    /// Debuggers step over these accessors, so breakpoints inside them can be hit but stepping into
    /// a property from calling code skips its body.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="InvoiceFkCoreViewModel", Namespace="http://schemas.datacontract.org/2004/07/WorkFlow.Areas.Workflow.ViewModels.Inv"+
        "oice")]
    [global::System.SerializableAttribute()]
    public class InvoiceFkCoreViewModel : TalveTec.LORLARIA.DocumentFkCoreViewModel
    {
        
        /// <summary>
        /// OptionalField lets formatters that use Serializable read a stream that lacks this field;
        /// the field then keeps its default, here null.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> DateOfReceiptUtcField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EvidentionNumberField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExternalIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> InvoiceDateUtcField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.InvoiceDimensionValueViewModel[] InvoiceDimensionValuesField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InvoiceNumberField;
        
        /// <summary>
        /// When the field is absent from an incoming stream it stays false, the same value as an
        /// explicit false, so the two cases cannot be told apart.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsRootField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> PaymentDateUtcField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> PaymentDeadlineUtcField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReferenceNumberField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> SaleDateUtcField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.ContractorViewModel SupplierField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> SupplierIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> TotalBruttoField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> TotalNettoField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> TotalVATField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.InvoiceVATRatesViewModel[] VATRatesField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private TalveTec.LORLARIA.ContractorViewModel VendorField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> VendorIdField;
        
        /// <summary>
        /// DataMember is placed on the properties and not on the fields, so DataContractSerializer
        /// reads and writes through these accessors, and the setter logic, notifications included,
        /// runs while an object is being read.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> DateOfReceiptUtc
        {
            get
            {
                return this.DateOfReceiptUtcField;
            }
            set
            {
                // Nullable<DateTime>.Equals treats two nulls as equal and otherwise compares only
                // ticks, ignoring DateTimeKind. A Local value with the same ticks as the stored
                // Utc value is therefore judged equal, is not stored and raises nothing.
                if ((this.DateOfReceiptUtcField.Equals(value) != true))
                {
                    this.DateOfReceiptUtcField = value;
                    // The string passed must match the property name exactly; it sits after the
                    // assignment so that any handler reading the property sees the new value.
                    this.RaisePropertyChanged("DateOfReceiptUtc");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string EvidentionNumber
        {
            get
            {
                return this.EvidentionNumberField;
            }
            set
            {
                // Strings are compared by reference, not by content. Assigning "A1" built at
                // runtime over a stored "A1" literal usually counts as a change and raises a
                // notification even though the text is the same.
                if ((object.ReferenceEquals(this.EvidentionNumberField, value) != true))
                {
                    this.EvidentionNumberField = value;
                    this.RaisePropertyChanged("EvidentionNumber");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ExternalId
        {
            get
            {
                return this.ExternalIdField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ExternalIdField, value) != true))
                {
                    this.ExternalIdField = value;
                    this.RaisePropertyChanged("ExternalId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> InvoiceDateUtc
        {
            get
            {
                return this.InvoiceDateUtcField;
            }
            set
            {
                if ((this.InvoiceDateUtcField.Equals(value) != true))
                {
                    this.InvoiceDateUtcField = value;
                    this.RaisePropertyChanged("InvoiceDateUtc");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.InvoiceDimensionValueViewModel[] InvoiceDimensionValues
        {
            get
            {
                return this.InvoiceDimensionValuesField;
            }
            set
            {
                // Only a new array instance counts as a change. Writing into the elements of the
                // stored array, or assigning the same array again, raises no notification.
                if ((object.ReferenceEquals(this.InvoiceDimensionValuesField, value) != true))
                {
                    this.InvoiceDimensionValuesField = value;
                    this.RaisePropertyChanged("InvoiceDimensionValues");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string InvoiceNumber
        {
            get
            {
                return this.InvoiceNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.InvoiceNumberField, value) != true))
                {
                    this.InvoiceNumberField = value;
                    this.RaisePropertyChanged("InvoiceNumber");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsRoot
        {
            get
            {
                return this.IsRootField;
            }
            set
            {
                // A bool compared by value: assigning true over true does nothing, and only a real
                // flip stores the value and notifies.
                if ((this.IsRootField.Equals(value) != true))
                {
                    this.IsRootField = value;
                    this.RaisePropertyChanged("IsRoot");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> PaymentDateUtc
        {
            get
            {
                return this.PaymentDateUtcField;
            }
            set
            {
                if ((this.PaymentDateUtcField.Equals(value) != true))
                {
                    this.PaymentDateUtcField = value;
                    this.RaisePropertyChanged("PaymentDateUtc");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> PaymentDeadlineUtc
        {
            get
            {
                return this.PaymentDeadlineUtcField;
            }
            set
            {
                if ((this.PaymentDeadlineUtcField.Equals(value) != true))
                {
                    this.PaymentDeadlineUtcField = value;
                    this.RaisePropertyChanged("PaymentDeadlineUtc");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ReferenceNumber
        {
            get
            {
                return this.ReferenceNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ReferenceNumberField, value) != true))
                {
                    this.ReferenceNumberField = value;
                    this.RaisePropertyChanged("ReferenceNumber");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> SaleDateUtc
        {
            get
            {
                return this.SaleDateUtcField;
            }
            set
            {
                if ((this.SaleDateUtcField.Equals(value) != true))
                {
                    this.SaleDateUtcField = value;
                    this.RaisePropertyChanged("SaleDateUtc");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.ContractorViewModel Supplier
        {
            get
            {
                return this.SupplierField;
            }
            set
            {
                // Identity comparison: a different ContractorViewModel instance with identical
                // contents still counts as a change, and editing the stored instance in place
                // raises nothing for Supplier.
                if ((object.ReferenceEquals(this.SupplierField, value) != true))
                {
                    this.SupplierField = value;
                    this.RaisePropertyChanged("Supplier");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> SupplierId
        {
            get
            {
                return this.SupplierIdField;
            }
            set
            {
                // Nullable<Guid> equality: null over null and a Guid over an equal Guid are both
                // ignored, while null over any Guid, or the reverse, counts as a change.
                if ((this.SupplierIdField.Equals(value) != true))
                {
                    this.SupplierIdField = value;
                    this.RaisePropertyChanged("SupplierId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> TotalBrutto
        {
            get
            {
                return this.TotalBruttoField;
            }
            set
            {
                // Decimal equality ignores scale, so with 1.0m stored, assigning 1.00m counts as
                // equal: the field keeps 1.0m and no notification is raised, so the value read
                // back can keep the old scale.
                if ((this.TotalBruttoField.Equals(value) != true))
                {
                    this.TotalBruttoField = value;
                    this.RaisePropertyChanged("TotalBrutto");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> TotalNetto
        {
            get
            {
                return this.TotalNettoField;
            }
            set
            {
                if ((this.TotalNettoField.Equals(value) != true))
                {
                    this.TotalNettoField = value;
                    this.RaisePropertyChanged("TotalNetto");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> TotalVAT
        {
            get
            {
                return this.TotalVATField;
            }
            set
            {
                if ((this.TotalVATField.Equals(value) != true))
                {
                    this.TotalVATField = value;
                    this.RaisePropertyChanged("TotalVAT");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.InvoiceVATRatesViewModel[] VATRates
        {
            get
            {
                return this.VATRatesField;
            }
            set
            {
                // As with the other arrays, only replacing the array instance notifies; setting it
                // to null over a stored array counts as a change.
                if ((object.ReferenceEquals(this.VATRatesField, value) != true))
                {
                    this.VATRatesField = value;
                    this.RaisePropertyChanged("VATRates");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTec.LORLARIA.ContractorViewModel Vendor
        {
            get
            {
                return this.VendorField;
            }
            set
            {
                // Vendor keeps its own instance and does not share or compare with Supplier;
                // assigning the same object to both properties stores two references to it.
                if ((object.ReferenceEquals(this.VendorField, value) != true))
                {
                    this.VendorField = value;
                    this.RaisePropertyChanged("Vendor");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> VendorId
        {
            get
            {
                return this.VendorIdField;
            }
            set
            {
                // Compared by value like SupplierId, and kept independently of the Vendor object.
                if ((this.VendorIdField.Equals(value) != true))
                {
                    this.VendorIdField = value;
                    this.RaisePropertyChanged("VendorId");
                }
            }
        }
    }
}
