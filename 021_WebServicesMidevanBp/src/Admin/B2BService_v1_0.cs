using System.Runtime.Serialization;

namespace WebServices.MidevanBp.Admin
{
   [System.Diagnostics.DebuggerStepThrough()]
   [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
   [System.Runtime.Serialization.DataContractAttribute(Name = "InitLoginMessage", Namespace = "http://admin.b2b.pkobp.pl")]
   public partial class InitLoginMessage : object, System.Runtime.Serialization.IExtensibleDataObject
   {

      private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

      private string initField;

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
      public string init
      {
         get
         {
            return this.initField;
         }
         set
         {
            this.initField = value;
         }
      }
   }

   [System.Diagnostics.DebuggerStepThrough()]
   [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
   [System.Runtime.Serialization.DataContractAttribute(Name = "B2BSvcCmptbltException", Namespace = "http://admin.b2b.pkobp.pl")]
   public partial class B2BSvcCmptbltException : object, System.Runtime.Serialization.IExtensibleDataObject
   {
      private ExtensionDataObject extensionDataField;
      private string internalCodeField;
      private string messageField;
      private string operationResultCodeField;

      private WebServices.MidevanBp.Aux.ArrayOfString paramsField;

      private WebServices.MidevanBp.Aux.B2BWSServiceProblem[] problemsField;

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
      public string internalCode
      {
         get
         {
            return this.internalCodeField;
         }
         set
         {
            this.internalCodeField = value;
         }
      }

      [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false)]
      public string message
      {
         get
         {
            return this.messageField;
         }
         set
         {
            this.messageField = value;
         }
      }

      [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false)]
      public string operationResultCode
      {
         get
         {
            return this.operationResultCodeField;
         }
         set
         {
            this.operationResultCodeField = value;
         }
      }

      [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false)]
      public WebServices.MidevanBp.Aux.ArrayOfString @params
      {
         get
         {
            return this.paramsField;
         }
         set
         {
            this.paramsField = value;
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
}
