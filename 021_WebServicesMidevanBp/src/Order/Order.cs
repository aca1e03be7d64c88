using System.Runtime.Serialization;

namespace WebServices.MidevanBp.Order
{
   [System.Diagnostics.DebuggerStepThrough()]
   [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
   [System.Runtime.Serialization.DataContractAttribute(Name = "OrderGroupTaskResult", Namespace = "http://order.b2b.pkobp.pl")]
   public partial class OrderGroupTaskResult : WebServices.MidevanBp.Aux.TaskResult
   {

      private string orderGroupIdField;

      private PaymentItemResult[] paymentResultsField;

      private WebServices.MidevanBp.Aux.B2BWSServiceProblem[] problemsField;

      [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, IsRequired = true)]
      public string orderGroupId
      {
         get
         {
            return this.orderGroupIdField;
         }
         set
         {
            this.orderGroupIdField = value;
         }
      }

      [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false)]
      public PaymentItemResult[] paymentResults
      {
         get
         {
            return this.paymentResultsField;
         }
         set
         {
            this.paymentResultsField = value;
         }
      }

      [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false)]
      public WebServices.MidevanBp.Aux.B2BWSServiceProblem[] problems
      {
         get
         {
            return this.problemsField;
         }
         set
         {
            this.problemsField = value;
         }
      }
   }

   [System.Diagnostics.DebuggerStepThrough()]
   [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
   [System.Runtime.Serialization.DataContractAttribute(Name = "PaymentItemResult", Namespace = "http://order.b2b.pkobp.pl")]
   public partial class PaymentItemResult : object, System.Runtime.Serialization.IExtensibleDataObject
   {

      private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

      private FillInfo[] fillInfoField;

      private string idField;

      private WebServices.MidevanBp.Aux.B2BWSServiceProblem[] problemsField;

      private string statusField;

      public System.Runtime.Serialization.ExtensionDataObject ExtensionData
      {
         get
         {
            return this.extensionDataField;
         }
         set
         {
            this.extensionDataField = value;
         }
      }

      [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false)]
      public FillInfo[] fillInfo
      {
         get
         {
            return this.fillInfoField;
         }
         set
         {
            this.fillInfoField = value;
         }
      }

      [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false)]
      public string id
      {
         get
         {
            return this.idField;
         }
         set
         {
            this.idField = value;
         }
      }

      [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false)]
      public WebServices.MidevanBp.Aux.B2BWSServiceProblem[] problems
      {
         get
         {
            return this.problemsField;
         }
         set
         {
            this.problemsField = value;
         }
      }

      [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false)]
      public string status
      {
         get
         {
            return this.statusField;
         }
         set
         {
            this.statusField = value;
         }
      }
   }

   [System.Diagnostics.DebuggerStepThrough()]
   [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
   [System.Runtime.Serialization.DataContractAttribute(Name = "FillInfo", Namespace = "http://order.b2b.pkobp.pl")]
   public partial class FillInfo : object, System.Runtime.Serialization.IExtensibleDataObject
   {

      private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

      private string fieldField;

      private string nameField;

      private string valueField;

      public System.Runtime.Serialization.ExtensionDataObject ExtensionData
      {
         get
         {
            return this.extensionDataField;
         }
         set
         {
            this.extensionDataField = value;
         }
      }

      [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false)]
      public string field
      {
         get
         {
            return this.fieldField;
         }
         set
         {
            this.fieldField = value;
         }
      }

      [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false)]
      public string name
      {
         get
         {
            return this.nameField;
         }
         set
         {
            this.nameField = value;
         }
      }

      [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false)]
      public string value
      {
         get
         {
            return this.valueField;
         }
         set
         {
            this.valueField = value;
         }
      }
   }
}
