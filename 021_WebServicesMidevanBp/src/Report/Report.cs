using System.Runtime.Serialization;

namespace WebServices.MidevanBp.Report
{
   [System.Diagnostics.DebuggerStepThrough()]
   [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
   [System.Runtime.Serialization.DataContractAttribute(Name = "ReportTaskResult", Namespace = "http://report.b2b.pkobp.pl")]
    
   public partial class ReportTaskResult : WebServices.MidevanBp.Aux.TaskResult
   {
      private ArrayOfReport reportsField;

      private WebServices.MidevanBp.Aux.File compressedReportsField;

      [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false)]
      public ArrayOfReport reports
      {
         get
         {
            return this.reportsField;
         }
         set
         {
            this.reportsField = value;
         }
      }

      [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 1)]
      public WebServices.MidevanBp.Aux.File compressedReports
      {
         get
         {
            return this.compressedReportsField;
         }
         set
         {
            this.compressedReportsField = value;
         }
      }
   }


   [System.Diagnostics.DebuggerStepThrough()]
   [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
   [System.Runtime.Serialization.CollectionDataContractAttribute(Name = "ArrayOfReport", Namespace = "http://report.b2b.pkobp.pl", ItemName = "report")]
   public partial class ArrayOfReport : System.Collections.Generic.List<Report>
   {
      public ArrayOfReport()
      {
      }
   }

   [System.Diagnostics.DebuggerStepThrough()]
   [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
   [System.Runtime.Serialization.DataContractAttribute(Name = "Report", Namespace = "http://report.b2b.pkobp.pl")]
   public partial class Report : object, System.Runtime.Serialization.IExtensibleDataObject
   {
      private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

      private ReportMetadata metadataField;

      private byte[] contentField;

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

      [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, IsRequired = true)]
      public ReportMetadata metadata
      {
         get
         {
            return this.metadataField;
         }
         set
         {
            this.metadataField = value;
         }
      }

      [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 1)]
      public byte[] content
      {
         get
         {
            return this.contentField;
         }
         set
         {
            this.contentField = value;
         }
      }
   }

   [System.Diagnostics.DebuggerStepThrough()]
   [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
   [System.Runtime.Serialization.DataContractAttribute(Name = "ReportMetadata", Namespace = "http://report.b2b.pkobp.pl")]
   public partial class ReportMetadata : object, System.Runtime.Serialization.IExtensibleDataObject
   {
      private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

      private string contentTypeField;

      private string fileNameField;

      private string reportIdField;

      private System.DateTime reportDateField;

      private string reportTypeField;

      private string reportFormatField;

      private string accountNoField;

      private string lastTxIdField;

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

      [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, IsRequired = true)]
      public string contentType
      {
         get
         {
            return this.contentTypeField;
         }
         set
         {
            this.contentTypeField = value;
         }
      }

      [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, IsRequired = true)]
      public string fileName
      {
         get
         {
            return this.fileNameField;
         }
         set
         {
            this.fileNameField = value;
         }
      }

      [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, IsRequired = true)]
      public string reportId
      {
         get
         {
            return this.reportIdField;
         }
         set
         {
            this.reportIdField = value;
         }
      }

      [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 3)]
      public System.DateTime reportDate
      {
         get
         {
            return this.reportDateField;
         }
         set
         {
            this.reportDateField = value;
         }
      }

      [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, IsRequired = true, Order = 4)]
      public string reportType
      {
         get
         {
            return this.reportTypeField;
         }
         set
         {
            this.reportTypeField = value;
         }
      }

      [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, IsRequired = true, Order = 5)]
      public string reportFormat
      {
         get
         {
            return this.reportFormatField;
         }
         set
         {
            this.reportFormatField = value;
         }
      }

      [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, IsRequired = true, Order = 6)]
      public string accountNo
      {
         get
         {
            return this.accountNoField;
         }
         set
         {
            this.accountNoField = value;
         }
      }

      [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, IsRequired = true, Order = 7)]
      public string lastTxId
      {
         get
         {
            return this.lastTxIdField;
         }
         set
         {
            this.lastTxIdField = value;
         }
      }
   }
}
