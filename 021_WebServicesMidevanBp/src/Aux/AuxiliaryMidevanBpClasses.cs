namespace WebServices.MidevanBp.Aux {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="B2BSvcLogicException", Namespace="http://auxiliary.b2b.pkobp.pl")]
    public partial class B2BSvcLogicException : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string messageField;
        
        private string codeField;
        
        private ArrayOfString paramsField;
        
        private B2BWSServiceProblem[] problemsField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false)]
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public ArrayOfString @params {
            get {
                return this.paramsField;
            }
            set {
                this.paramsField = value;
            }
        }
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public B2BWSServiceProblem[] problems {
            get {
                return this.problemsField;
            }
            set {
                this.problemsField = value;
            }
        }
    }
}
namespace WebServices.MidevanBp.Common {
    using System.Xml.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.2558.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://auxiliary.b2b.pkobp.pl")]
    public partial class Context {
        
        private string userLoginField;
        
        private string authenticationTokenField;
        
        private string clientInfoField;
        
        private string clientVersionField;
        
        private string contextIdField;
        
        private string languageField;
        
        private System.DateTime operationStartTimestampField;
        
        private long requestIdField;
        
        private System.DateTime requestTimestampField;
        
        private string versionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string userLogin {
            get {
                return this.userLoginField;
            }
            set {
                this.userLoginField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string authenticationToken {
            get {
                return this.authenticationTokenField;
            }
            set {
                this.authenticationTokenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string clientInfo {
            get {
                return this.clientInfoField;
            }
            set {
                this.clientInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string clientVersion {
            get {
                return this.clientVersionField;
            }
            set {
                this.clientVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string contextId {
            get {
                return this.contextIdField;
            }
            set {
                this.contextIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="language", Order=5)]
        public string language {
            get {
                return this.languageField;
            }
            set {
                this.languageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public System.DateTime operationStartTimestamp {
            get {
                return this.operationStartTimestampField;
            }
            set {
                this.operationStartTimestampField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public long requestId {
            get {
                return this.requestIdField;
            }
            set {
                this.requestIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public System.DateTime requestTimestamp {
            get {
                return this.requestTimestampField;
            }
            set {
                this.requestTimestampField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.2558.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://auxiliary.b2b.pkobp.pl")]
    public partial class LocalizedString {
        
        private string languageField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="language")]
        public string language {
            get {
                return this.languageField;
            }
            set {
                this.languageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.2558.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://auxiliary.b2b.pkobp.pl")]
    public partial class DictionaryEntry {
        
        private string keyField;
        
        private LocalizedString[] labelsField;
        
        private bool activeField;
        
        private int indexField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("string", IsNullable=false)]
        public LocalizedString[] labels {
            get {
                return this.labelsField;
            }
            set {
                this.labelsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool active {
            get {
                return this.activeField;
            }
            set {
                this.activeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int index {
            get {
                return this.indexField;
            }
            set {
                this.indexField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.2558.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://auxiliary.b2b.pkobp.pl")]
    public partial class Dictionary {
        
        private string nameField;
        
        private DictionaryEntry[] entriesField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("entry", IsNullable=false)]
        public DictionaryEntry[] entries {
            get {
                return this.entriesField;
            }
            set {
                this.entriesField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.2558.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://admin.b2b.pkobp.pl")]
    public partial class Parameters {
        
        private bool confirmationsRequiredField;
        
        private bool confirmationsRequiredFieldSpecified;
        
        private int sessionTimeoutField;
        
        private bool sessionTimeoutFieldSpecified;
        
        private int minExchangeRateRequestIntervalField;
        
        private bool minExchangeRateRequestIntervalFieldSpecified;
        
        private int minReportRequestIntervalField;
        
        private bool minReportRequestIntervalFieldSpecified;
        
        private int minAccountHistoryRequestIntervalField;
        
        private bool minAccountHistoryRequestIntervalFieldSpecified;
        
        private int minAccountBalanceRequestIntervalField;
        
        private bool minAccountBalanceRequestIntervalFieldSpecified;
        
        private int minOrderHistoryRequestIntervalField;
        
        private bool minOrderHistoryRequestIntervalFieldSpecified;
        
        private int minStatementsRequestIntervalField;
        
        private bool minStatementsRequestIntervalFieldSpecified;
        
        private int minTaskCheckRequestIntervalField;
        
        private bool minTaskCheckRequestIntervalFieldSpecified;
        
        private int dataRetransmissionIntervalField;
        
        private bool dataRetransmissionIntervalFieldSpecified;
        
        private int maxOrdersInGroupField;
        
        private bool maxOrdersInGroupFieldSpecified;
        
        private long maxRequestSizeField;
        
        private bool maxRequestSizeFieldSpecified;
        
        private int minDataRequestIntervalField;
        
        private bool minDataRequestIntervalFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool confirmationsRequired {
            get {
                return this.confirmationsRequiredField;
            }
            set {
                this.confirmationsRequiredField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool confirmationsRequiredSpecified {
            get {
                return this.confirmationsRequiredFieldSpecified;
            }
            set {
                this.confirmationsRequiredFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int sessionTimeout {
            get {
                return this.sessionTimeoutField;
            }
            set {
                this.sessionTimeoutField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sessionTimeoutSpecified {
            get {
                return this.sessionTimeoutFieldSpecified;
            }
            set {
                this.sessionTimeoutFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int minExchangeRateRequestInterval {
            get {
                return this.minExchangeRateRequestIntervalField;
            }
            set {
                this.minExchangeRateRequestIntervalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minExchangeRateRequestIntervalSpecified {
            get {
                return this.minExchangeRateRequestIntervalFieldSpecified;
            }
            set {
                this.minExchangeRateRequestIntervalFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int minReportRequestInterval {
            get {
                return this.minReportRequestIntervalField;
            }
            set {
                this.minReportRequestIntervalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minReportRequestIntervalSpecified {
            get {
                return this.minReportRequestIntervalFieldSpecified;
            }
            set {
                this.minReportRequestIntervalFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int minAccountHistoryRequestInterval {
            get {
                return this.minAccountHistoryRequestIntervalField;
            }
            set {
                this.minAccountHistoryRequestIntervalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minAccountHistoryRequestIntervalSpecified {
            get {
                return this.minAccountHistoryRequestIntervalFieldSpecified;
            }
            set {
                this.minAccountHistoryRequestIntervalFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int minAccountBalanceRequestInterval {
            get {
                return this.minAccountBalanceRequestIntervalField;
            }
            set {
                this.minAccountBalanceRequestIntervalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minAccountBalanceRequestIntervalSpecified {
            get {
                return this.minAccountBalanceRequestIntervalFieldSpecified;
            }
            set {
                this.minAccountBalanceRequestIntervalFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int minOrderHistoryRequestInterval {
            get {
                return this.minOrderHistoryRequestIntervalField;
            }
            set {
                this.minOrderHistoryRequestIntervalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minOrderHistoryRequestIntervalSpecified {
            get {
                return this.minOrderHistoryRequestIntervalFieldSpecified;
            }
            set {
                this.minOrderHistoryRequestIntervalFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int minStatementsRequestInterval {
            get {
                return this.minStatementsRequestIntervalField;
            }
            set {
                this.minStatementsRequestIntervalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minStatementsRequestIntervalSpecified {
            get {
                return this.minStatementsRequestIntervalFieldSpecified;
            }
            set {
                this.minStatementsRequestIntervalFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public int minTaskCheckRequestInterval {
            get {
                return this.minTaskCheckRequestIntervalField;
            }
            set {
                this.minTaskCheckRequestIntervalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minTaskCheckRequestIntervalSpecified {
            get {
                return this.minTaskCheckRequestIntervalFieldSpecified;
            }
            set {
                this.minTaskCheckRequestIntervalFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public int dataRetransmissionInterval {
            get {
                return this.dataRetransmissionIntervalField;
            }
            set {
                this.dataRetransmissionIntervalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dataRetransmissionIntervalSpecified {
            get {
                return this.dataRetransmissionIntervalFieldSpecified;
            }
            set {
                this.dataRetransmissionIntervalFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public int maxOrdersInGroup {
            get {
                return this.maxOrdersInGroupField;
            }
            set {
                this.maxOrdersInGroupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxOrdersInGroupSpecified {
            get {
                return this.maxOrdersInGroupFieldSpecified;
            }
            set {
                this.maxOrdersInGroupFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public long maxRequestSize {
            get {
                return this.maxRequestSizeField;
            }
            set {
                this.maxRequestSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxRequestSizeSpecified {
            get {
                return this.maxRequestSizeFieldSpecified;
            }
            set {
                this.maxRequestSizeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public int minDataRequestInterval {
            get {
                return this.minDataRequestIntervalField;
            }
            set {
                this.minDataRequestIntervalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minDataRequestIntervalSpecified {
            get {
                return this.minDataRequestIntervalFieldSpecified;
            }
            set {
                this.minDataRequestIntervalFieldSpecified = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.2558.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://msg.b2b.pkobp.pl")]
    public partial class Message {
        
        private File[] attachmentsField;
        
        private string contentField;
        
        private string messageIdField;
        
        private System.DateTime sentDateField;
        
        private string titleField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("file", Namespace="http://auxiliary.b2b.pkobp.pl", IsNullable=false)]
        public File[] attachments {
            get {
                return this.attachmentsField;
            }
            set {
                this.attachmentsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string content {
            get {
                return this.contentField;
            }
            set {
                this.contentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string messageId {
            get {
                return this.messageIdField;
            }
            set {
                this.messageIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime sentDate {
            get {
                return this.sentDateField;
            }
            set {
                this.sentDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.2558.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://auxiliary.b2b.pkobp.pl")]
    public partial class File {
        
        private byte[] contentField;
        
        private string filenameField;
        
        private string contentTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=0)]
        public byte[] content {
            get {
                return this.contentField;
            }
            set {
                this.contentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string filename {
            get {
                return this.filenameField;
            }
            set {
                this.filenameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string contentType {
            get {
                return this.contentTypeField;
            }
            set {
                this.contentTypeField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.2558.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://report.b2b.pkobp.pl")]
    public partial class AccountBalance {
        
        private string accountNoField;
        
        private decimal ctTurnoverField;
        
        private bool ctTurnoverFieldSpecified;
        
        private decimal currentBalanceField;
        
        private System.DateTime currentBalanceDateField;
        
        private decimal dtTurnoverField;
        
        private bool dtTurnoverFieldSpecified;
        
        private decimal openingBalanceField;
        
        private System.DateTime openingBalanceDateField;
        
        private decimal availableFundsField;
        
        private System.DateTime availableFundsDateField;
        
        private decimal blockedFundsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string accountNo {
            get {
                return this.accountNoField;
            }
            set {
                this.accountNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal ctTurnover {
            get {
                return this.ctTurnoverField;
            }
            set {
                this.ctTurnoverField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ctTurnoverSpecified {
            get {
                return this.ctTurnoverFieldSpecified;
            }
            set {
                this.ctTurnoverFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal currentBalance {
            get {
                return this.currentBalanceField;
            }
            set {
                this.currentBalanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime currentBalanceDate {
            get {
                return this.currentBalanceDateField;
            }
            set {
                this.currentBalanceDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public decimal dtTurnover {
            get {
                return this.dtTurnoverField;
            }
            set {
                this.dtTurnoverField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dtTurnoverSpecified {
            get {
                return this.dtTurnoverFieldSpecified;
            }
            set {
                this.dtTurnoverFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public decimal openingBalance {
            get {
                return this.openingBalanceField;
            }
            set {
                this.openingBalanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public System.DateTime openingBalanceDate {
            get {
                return this.openingBalanceDateField;
            }
            set {
                this.openingBalanceDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public decimal availableFunds {
            get {
                return this.availableFundsField;
            }
            set {
                this.availableFundsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public System.DateTime availableFundsDate {
            get {
                return this.availableFundsDateField;
            }
            set {
                this.availableFundsDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public decimal blockedFunds {
            get {
                return this.blockedFundsField;
            }
            set {
                this.blockedFundsField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.2558.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://auxiliary.b2b.pkobp.pl")]
    public partial class ConfirmationContext {
        
        private string requestIdField;
        
        private System.DateTime responseTimestampField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string requestId {
            get {
                return this.requestIdField;
            }
            set {
                this.requestIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime responseTimestamp {
            get {
                return this.responseTimestampField;
            }
            set {
                this.responseTimestampField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.2558.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://order.b2b.pkobp.pl")]
    public partial class OrderPrintout {
        
        private string orderGroupIdField;
        
        private string orderIdField;
        
        private File printoutField;
        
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
        public string orderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public File printout {
            get {
                return this.printoutField;
            }
            set {
                this.printoutField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.2558.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://auxiliary.b2b.pkobp.pl")]
    public partial class account {
        
        private string lastTxIdField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string lastTxId {
            get {
                return this.lastTxIdField;
            }
            set {
                this.lastTxIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.2558.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://msg.b2b.pkobp.pl")]
    public partial class MessageListItem {
        
        private string messageIdField;
        
        private System.DateTime sentDateField;
        
        private bool sentDateFieldSpecified;
        
        private string titleField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string messageId {
            get {
                return this.messageIdField;
            }
            set {
                this.messageIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime sentDate {
            get {
                return this.sentDateField;
            }
            set {
                this.sentDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sentDateSpecified {
            get {
                return this.sentDateFieldSpecified;
            }
            set {
                this.sentDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.2558.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://msg.b2b.pkobp.pl")]
    public partial class MessageList {
        
        private MessageListItem[] messagesField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public MessageListItem[] messages {
            get {
                return this.messagesField;
            }
            set {
                this.messagesField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.2558.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://order.b2b.pkobp.pl")]
    public partial class OrderHistoryEntry {
        
        private string actionNameField;
        
        private System.DateTime dateField;
        
        private string userNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string actionName {
            get {
                return this.actionNameField;
            }
            set {
                this.actionNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string userName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.2558.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://order.b2b.pkobp.pl")]
    public partial class OrderHistory {
        
        private string orderGroupIdField;
        
        private string orderIdField;
        
        private OrderHistoryEntry[] historyEntriesField;
        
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
        public string orderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public OrderHistoryEntry[] historyEntries {
            get {
                return this.historyEntriesField;
            }
            set {
                this.historyEntriesField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.2558.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://order.b2b.pkobp.pl")]
    public partial class OrderStatus {
        
        private string denialErrorCodeField;
        
        private string denialErrorMessageField;
        
        private System.DateTime lastAuthDateField;
        
        private bool lastAuthDateFieldSpecified;
        
        private string lastAuthUserNameField;
        
        private string orderIdField;
        
        private string statusKeyField;
        
        private string packageStatusKeyField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string denialErrorCode {
            get {
                return this.denialErrorCodeField;
            }
            set {
                this.denialErrorCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string denialErrorMessage {
            get {
                return this.denialErrorMessageField;
            }
            set {
                this.denialErrorMessageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime lastAuthDate {
            get {
                return this.lastAuthDateField;
            }
            set {
                this.lastAuthDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lastAuthDateSpecified {
            get {
                return this.lastAuthDateFieldSpecified;
            }
            set {
                this.lastAuthDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string lastAuthUserName {
            get {
                return this.lastAuthUserNameField;
            }
            set {
                this.lastAuthUserNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string orderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string statusKey {
            get {
                return this.statusKeyField;
            }
            set {
                this.statusKeyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string packageStatusKey {
            get {
                return this.packageStatusKeyField;
            }
            set {
                this.packageStatusKeyField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.2558.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://order.b2b.pkobp.pl")]
    public partial class OrderGroupStatus {
        
        private string orderGroupIdField;
        
        private string orderGroupStatusKeyField;
        
        private OrderStatus[] orderStatusesField;
        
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
        public string orderGroupStatusKey {
            get {
                return this.orderGroupStatusKeyField;
            }
            set {
                this.orderGroupStatusKeyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("orderStatus", IsNullable=false)]
        public OrderStatus[] orderStatuses {
            get {
                return this.orderStatusesField;
            }
            set {
                this.orderStatusesField = value;
            }
        }
    }
}
