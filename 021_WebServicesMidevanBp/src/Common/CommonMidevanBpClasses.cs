// Data types of WebServices.MidevanBp.Common that the port and client use but the tree lacked, in the
// style of AuxiliaryMidevanBpClasses.cs. Where the same class stands in the Aux, Report, Order or Admin
// namespaces (DataContract), its members and wire names are taken from there.
namespace WebServices.MidevanBp.Common {
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReportTaskResult))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrderGroupTaskResult))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://auxiliary.b2b.pkobp.pl")]
    public partial class TaskResult {
        
        private bool finishedField;
        
        private string operationResultCodeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool finished {
            get {
                return this.finishedField;
            }
            set {
                this.finishedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string operationResultCode {
            get {
                return this.operationResultCodeField;
            }
            set {
                this.operationResultCodeField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://report.b2b.pkobp.pl")]
    public partial class ReportTaskResult : TaskResult {
        
        private Report[] reportsField;
        
        private File compressedReportsField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("report", IsNullable=false)]
        public Report[] reports {
            get {
                return this.reportsField;
            }
            set {
                this.reportsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public File compressedReports {
            get {
                return this.compressedReportsField;
            }
            set {
                this.compressedReportsField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://report.b2b.pkobp.pl")]
    public partial class Report {
        
        private ReportMetadata metadataField;
        
        private byte[] contentField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ReportMetadata metadata {
            get {
                return this.metadataField;
            }
            set {
                this.metadataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=1)]
        public byte[] content {
            get {
                return this.contentField;
            }
            set {
                this.contentField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://report.b2b.pkobp.pl")]
    public partial class ReportMetadata {
        
        private string contentTypeField;
        
        private string fileNameField;
        
        private string reportIdField;
        
        private System.DateTime reportDateField;
        
        private string reportTypeField;
        
        private string reportFormatField;
        
        private string accountNoField;
        
        private string lastTxIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string contentType {
            get {
                return this.contentTypeField;
            }
            set {
                this.contentTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string fileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string reportId {
            get {
                return this.reportIdField;
            }
            set {
                this.reportIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime reportDate {
            get {
                return this.reportDateField;
            }
            set {
                this.reportDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string reportType {
            get {
                return this.reportTypeField;
            }
            set {
                this.reportTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string reportFormat {
            get {
                return this.reportFormatField;
            }
            set {
                this.reportFormatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string accountNo {
            get {
                return this.accountNoField;
            }
            set {
                this.accountNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string lastTxId {
            get {
                return this.lastTxIdField;
            }
            set {
                this.lastTxIdField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://order.b2b.pkobp.pl")]
    public partial class OrderGroupTaskResult : TaskResult {
        
        private string orderGroupIdField;
        
        private PaymentItemResult[] paymentResultsField;
        
        private B2BWSServiceProblem[] problemsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string orderGroupId {
            get {
                return this.orderGroupIdField;
            }
            set {
                this.orderGroupIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public PaymentItemResult[] paymentResults {
            get {
                return this.paymentResultsField;
            }
            set {
                this.paymentResultsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://auxiliary.b2b.pkobp.pl", IsNullable=false)]
        public B2BWSServiceProblem[] problems {
            get {
                return this.problemsField;
            }
            set {
                this.problemsField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://order.b2b.pkobp.pl")]
    public partial class PaymentItemResult {
        
        private FillInfo[] fillInfoField;
        
        private string idField;
        
        private B2BWSServiceProblem[] problemsField;
        
        private string statusField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public FillInfo[] fillInfo {
            get {
                return this.fillInfoField;
            }
            set {
                this.fillInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://auxiliary.b2b.pkobp.pl", IsNullable=false)]
        public B2BWSServiceProblem[] problems {
            get {
                return this.problemsField;
            }
            set {
                this.problemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://order.b2b.pkobp.pl")]
    public partial class FillInfo {
        
        private string fieldField;
        
        private string nameField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string field {
            get {
                return this.fieldField;
            }
            set {
                this.fieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://auxiliary.b2b.pkobp.pl")]
    public partial class B2BWSServiceProblem {
        
        private string codeField;
        
        private bool errorField;
        
        private string fieldField;
        
        private string messageField;
        
        private string objectIdField;
        
        private string[] paramsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string field {
            get {
                return this.fieldField;
            }
            set {
                this.fieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string objectId {
            get {
                return this.objectIdField;
            }
            set {
                this.objectIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=5)]
        [System.Xml.Serialization.XmlArrayItemAttribute("string", IsNullable=false)]
        public string[] @params {
            get {
                return this.paramsField;
            }
            set {
                this.paramsField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://admin.b2b.pkobp.pl")]
    public partial class InitLoginMessage {
        
        private string initField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string init {
            get {
                return this.initField;
            }
            set {
                this.initField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://admin.b2b.pkobp.pl")]
    public partial class LoginMessage {
        
        private SessionToken sessionTokenField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public SessionToken sessionToken {
            get {
                return this.sessionTokenField;
            }
            set {
                this.sessionTokenField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://admin.b2b.pkobp.pl")]
    public partial class SessionToken {
        
        private string ValueField;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.ValueField;
            }
            set {
                this.ValueField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://order.b2b.pkobp.pl")]
    public partial class OrderMetadata {
        
        private string orderGroupIdField;
        
        private bool editableField;
        
        private string fileNameField;
        
        private string formatField;
        
        private bool aggregatedPaymentField;
        
        private System.DateTime modificationDateField;
        
        private bool orderAwaitingFundsField;
        
        private OrderMetadataPaymentType paymentTypeField;
        
        private byte[] sha1Field;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string orderGroupId {
            get {
                return this.orderGroupIdField;
            }
            set {
                this.orderGroupIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool editable {
            get {
                return this.editableField;
            }
            set {
                this.editableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string fileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string format {
            get {
                return this.formatField;
            }
            set {
                this.formatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool aggregatedPayment {
            get {
                return this.aggregatedPaymentField;
            }
            set {
                this.aggregatedPaymentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime modificationDate {
            get {
                return this.modificationDateField;
            }
            set {
                this.modificationDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool orderAwaitingFunds {
            get {
                return this.orderAwaitingFundsField;
            }
            set {
                this.orderAwaitingFundsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public OrderMetadataPaymentType paymentType {
            get {
                return this.paymentTypeField;
            }
            set {
                this.paymentTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=8)]
        public byte[] sha1 {
            get {
                return this.sha1Field;
            }
            set {
                this.sha1Field = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://order.b2b.pkobp.pl")]
    public enum OrderMetadataPaymentType {
        
        KRAJOWE,
    }
}
