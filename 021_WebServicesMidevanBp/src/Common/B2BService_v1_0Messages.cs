// Message wrappers of the 34 B2BService_v1_0 operations, written from the calls in
// B2BService_v1_0PortTypeClient.cs (no WSDL is in the tree): one request and one response class per
// operation, XmlSerializer format, parts in the service namespace.
namespace WebServices.MidevanBp.Common {
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="checkGetAccountHistoryResult", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class checkGetAccountHistoryResultRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public Context context;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=1)]
        public string taskId;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="checkGetAccountHistoryResultResponse", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class checkGetAccountHistoryResultResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public ReportTaskResult @out;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="initLoginWithSignature", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class initLoginWithSignatureRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public Context context;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="initLoginWithSignatureResponse", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class initLoginWithSignatureResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public InitLoginMessage @out;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="loginWithSignature", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class loginWithSignatureRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public Context context;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=1)]
        public byte[] clientSigInitAuth;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="loginWithSignatureResponse", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class loginWithSignatureResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public LoginMessage @out;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="changeContext", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class changeContextRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public Context context;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=1)]
        public string newContextId;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="changeContextResponse", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class changeContextResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getStatement", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class getStatementRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public Context context;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=1)]
        public System.DateTime from;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=2)]
        public System.DateTime to;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=3)]
        public string type;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=4)]
        public string format;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=5)]
        [System.Xml.Serialization.XmlArrayItemAttribute("string", IsNullable=false)]
        public string[] accountNo;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=6)]
        public bool lastStatement;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=7)]
        public bool compressed;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getStatementResponse", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class getStatementResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public string @out;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getStatementReport", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class getStatementReportRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public Context context;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=1)]
        public System.DateTime from;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=2)]
        public System.DateTime to;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=3)]
        public string type;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=4)]
        public string format;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=5)]
        [System.Xml.Serialization.XmlArrayItemAttribute("string", IsNullable=false)]
        public string[] accountNo;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=6)]
        public bool references;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=7)]
        public bool compressed;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getStatementReportResponse", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class getStatementReportResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public string @out;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getReports", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class getReportsRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public Context context;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=1)]
        public System.DateTime from;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=2)]
        public System.DateTime to;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=3)]
        [System.Xml.Serialization.XmlArrayItemAttribute("string", IsNullable=false)]
        public string[] reportTypes;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getReportsResponse", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class getReportsResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public string @out;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="realizationRevoke", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class realizationRevokeRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public Context context;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=1)]
        public string orderGroupId;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="realizationRevokeResponse", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class realizationRevokeResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public string @out;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="paymentValidation", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class paymentValidationRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public Context context;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=1)]
        public OrderMetadata orderMetadata;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=2)]
        public byte[] data;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="paymentValidationResponse", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class paymentValidationResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public string @out;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getStatus", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class getStatusRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public Context context;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=1)]
        public string orderGroupId;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getStatusResponse", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class getStatusResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public OrderGroupStatus @out;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="checkGetReportsResult", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class checkGetReportsResultRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public Context context;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=1)]
        public string taskId;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="checkGetReportsResultResponse", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class checkGetReportsResultResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public ReportTaskResult @out;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="checkPaymentSendResult", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class checkPaymentSendResultRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public Context context;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=1)]
        public string taskId;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=2)]
        public string clientOrderGroupId;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="checkPaymentSendResultResponse", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class checkPaymentSendResultResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public OrderGroupTaskResult @out;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getOrderHistory", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class getOrderHistoryRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public Context context;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=1)]
        public string orderGroupId;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=2)]
        public string orderId;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getOrderHistoryResponse", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class getOrderHistoryResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public OrderHistory @out;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getExchangeRateTable", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class getExchangeRateTableRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public Context context;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=1)]
        public System.DateTime from;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=2)]
        public System.DateTime to;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=3)]
        [System.Xml.Serialization.XmlArrayItemAttribute("string", IsNullable=false)]
        public string[] type;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=4)]
        public string format;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=5)]
        public bool compressed;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getExchangeRateTableResponse", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class getExchangeRateTableResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public string @out;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="saveUserConfiguration", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class saveUserConfigurationRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public Context context;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=1)]
        public string configuration;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="saveUserConfigurationResponse", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class saveUserConfigurationResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="checkGetStatementResult", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class checkGetStatementResultRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public Context context;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=1)]
        public string taskId;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="checkGetStatementResultResponse", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class checkGetStatementResultResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public ReportTaskResult @out;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="checkGetStatementReportResult", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class checkGetStatementReportResultRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public Context context;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=1)]
        public string taskId;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="checkGetStatementReportResultResponse", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class checkGetStatementReportResultResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public ReportTaskResult @out;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getMessageList", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class getMessageListRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public Context context;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getMessageListResponse", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class getMessageListResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public MessageList @out;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getAccountHistory", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class getAccountHistoryRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public Context context;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=1)]
        public System.DateTime from;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=2)]
        public System.DateTime to;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=3)]
        public string type;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=4)]
        public string format;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=5)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public account[] accounts;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=6)]
        public bool compressed;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getAccountHistoryResponse", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class getAccountHistoryResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public string @out;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="checkPaymentValidationResult", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class checkPaymentValidationResultRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public Context context;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=1)]
        public string taskId;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="checkPaymentValidationResultResponse", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class checkPaymentValidationResultResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public OrderGroupTaskResult @out;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="paymentSend", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class paymentSendRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public Context context;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=1)]
        public OrderMetadata orderMetadata;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=2)]
        public byte[] data;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=3)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public byte[][] signatures;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="paymentSendResponse", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class paymentSendResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public string @out;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getOrderPrnt", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class getOrderPrntRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public Context context;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=1)]
        public string orderGroupId;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=2)]
        public string orderId;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=3)]
        public string format;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getOrderPrntResponse", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class getOrderPrntResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public OrderPrintout @out;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="checkRealizationRevokeResult", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class checkRealizationRevokeResultRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public Context context;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=1)]
        public string taskId;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="checkRealizationRevokeResultResponse", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class checkRealizationRevokeResultResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public OrderGroupTaskResult @out;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="confirmResponseReceived", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class confirmResponseReceivedRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public ConfirmationContext confirmContext;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="confirmResponseReceivedResponse", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class confirmResponseReceivedResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="checkGetExchangeRateTableResult", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class checkGetExchangeRateTableResultRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public Context context;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=1)]
        public string taskId;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="checkGetExchangeRateTableResultResponse", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class checkGetExchangeRateTableResultResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public ReportTaskResult @out;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getAccountBalances", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class getAccountBalancesRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public Context context;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("string", IsNullable=false)]
        public string[] accountNo;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getAccountBalancesResponse", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class getAccountBalancesResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public AccountBalance[] @out;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getMessage", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class getMessageRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public Context context;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=1)]
        public string messageId;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getMessageResponse", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class getMessageResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public Message @out;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getUserConfiguration", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class getUserConfigurationRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public Context context;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getUserConfigurationResponse", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class getUserConfigurationResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public string @out;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getConf", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class getConfRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public Context context;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getConfResponse", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class getConfResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public Parameters @out;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="hello", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class helloRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public Context context;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=1)]
        public string echo;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=2)]
        public bool renewSessionToken;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="helloResponse", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class helloResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public SessionToken sessionToken;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=1)]
        public string echo;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="logout", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class logoutRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public Context context;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="logoutResponse", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class logoutResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="messageSend", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class messageSendRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public Context context;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=1)]
        public Message message;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="messageSendResponse", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class messageSendResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public string @out;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="markMessagesRead", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class markMessagesReadRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public Context context;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("string", IsNullable=false)]
        public string[] messageIds;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="markMessagesReadResponse", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class markMessagesReadResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getDictionary", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class getDictionaryRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public Context context;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=1)]
        public string name;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getDictionaryResponse", WrapperNamespace="http://b2b.pkobp.pl", IsWrapped=true)]
    public partial class getDictionaryResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://b2b.pkobp.pl", Order=0)]
        public Dictionary @out;
    }
}
