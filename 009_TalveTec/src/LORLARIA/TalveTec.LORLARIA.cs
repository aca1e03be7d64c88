namespace TalveTec.LORLARIA
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Payment methods
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="PaymentMethod", Namespace="http://schemas.datacontract.org/2004/07/WfModels.Enums")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum PaymentMethod
    {
        
        /// <summary>
        /// Transfer
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Transfer = 0,
        
        /// <summary>
        /// Cash
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cash = 1,
        
        /// <summary>
        /// CreditCard
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CreditCard = 2,
        
        /// <summary>
        /// Check
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Check = 3,
        
        /// <summary>
        /// Other
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 4,
        
        /// <summary>
        /// Barter
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Barter = 5,
        
        /// <summary>
        /// InvoiceNote
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvoiceNote = 6,
        
        /// <summary>
        /// NoPayment
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoPayment = 7,
        
        /// <summary>
        /// PaidByAdvance
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PaidByAdvance = 8,
        
        /// <summary>
        /// Prepayment
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Prepayment = 9,
        
        /// <summary>
        /// PrivateCreditCard
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PrivateCreditCard = 10,
        
        /// <summary>
        /// Compensation
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Compensation = 11,
    }
    
    /// <summary>
    /// Numer sequence reset
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="TemplateNumerationReset", Namespace="http://schemas.datacontract.org/2004/07/WfModels")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum TemplateNumerationReset
    {
        
        /// <summary>
        /// None
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        /// <summary>
        /// Monthly
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Monthly = 1,
        
        /// <summary>
        /// Yearly
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Yearly = 2,
        
        /// <summary>
        /// Daily
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Daily = 3,
    }
    
    /// <summary>
    /// Transition classifier
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="TransitionClassifier", Namespace="http://schemas.datacontract.org/2004/07/OptimaJet.Workflow.Core.Model")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum TransitionClassifier
    {
        
        /// <summary>
        /// NotSpecified
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotSpecified = 0,
        
        /// <summary>
        /// Direct
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Direct = 1,
        
        /// <summary>
        /// Reverse
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Reverse = 2,
    }
    
    /// <summary>
    /// Attribute type
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="TypeEnum", Namespace="http://schemas.datacontract.org/2004/07/WfModels.Enums")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum TypeEnum
    {
        
        /// <summary>
        /// Bool
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Bool = 0,
        
        /// <summary>
        /// Long
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Long = 1,
        
        /// <summary>
        /// String
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        String = 2,
        
        /// <summary>
        /// DateTime
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DateTime = 3,
        
        /// <summary>
        /// Decimal
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Decimal = 4,
        
        /// <summary>
        /// UnSet
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnSet = 100,
    }
}
