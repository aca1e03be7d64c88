namespace WebServices.MidevanBp.Common {
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.ComponentModel;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class B2BService_v1_0PortTypeClient : System.ServiceModel.ClientBase<WebServices.MidevanBp.Common.B2BService_v1_0PortType>, WebServices.MidevanBp.Common.B2BService_v1_0PortType {
        
        public B2BService_v1_0PortTypeClient() {
        }
        
        public B2BService_v1_0PortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public B2BService_v1_0PortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public B2BService_v1_0PortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public B2BService_v1_0PortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServices.MidevanBp.Common.checkGetAccountHistoryResultResponse WebServices.MidevanBp.Common.B2BService_v1_0PortType.checkGetAccountHistoryResult(WebServices.MidevanBp.Common.checkGetAccountHistoryResultRequest request) {
            return base.Channel.checkGetAccountHistoryResult(request);
        }
        
        public WebServices.MidevanBp.Common.ReportTaskResult checkGetAccountHistoryResult(WebServices.MidevanBp.Common.Context context, string taskId) {
            WebServices.MidevanBp.Common.checkGetAccountHistoryResultRequest inValue = new WebServices.MidevanBp.Common.checkGetAccountHistoryResultRequest();
            inValue.context = context;
            inValue.taskId = taskId;
            WebServices.MidevanBp.Common.checkGetAccountHistoryResultResponse retVal = ((WebServices.MidevanBp.Common.B2BService_v1_0PortType)(this)).checkGetAccountHistoryResult(inValue);
            return retVal.@out;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServices.MidevanBp.Common.initLoginWithSignatureResponse WebServices.MidevanBp.Common.B2BService_v1_0PortType.initLoginWithSignature(WebServices.MidevanBp.Common.initLoginWithSignatureRequest request) {
            LOG_MAP("Request:" + request.ToString());
            return base.Channel.initLoginWithSignature(request);
        }

        public void LOG_MAP(string s)
        {
            try
            {
                string exeDir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                var outputFile = Path.Combine(exeDir, "Dane_PKOBP.txt");
                if (!System.IO.File.Exists(outputFile))
                    System.IO.File.Create(outputFile).Dispose();

                using (var stream = System.IO.File.AppendText(outputFile))
                {
                    stream.WriteLine(s);
                }

                Console.WriteLine("LOG_MAP:" + s);
            }
            catch { }
        }

        public WebServices.MidevanBp.Common.InitLoginMessage initLoginWithSignature(WebServices.MidevanBp.Common.Context context) {
            try
            {
                LOG_MAP("initLoginWithSignature 1");
                WebServices.MidevanBp.Common.initLoginWithSignatureRequest inValue = new WebServices.MidevanBp.Common.initLoginWithSignatureRequest();
                LOG_MAP("initLoginWithSignature 2");
                inValue.context = context;

                LOG_MAP("initLoginWithSignature 3:" + inValue.context.contextId.ToString());
                WebServices.MidevanBp.Common.initLoginWithSignatureResponse retVal = ((WebServices.MidevanBp.Common.B2BService_v1_0PortType)(this)).initLoginWithSignature(inValue);
                LOG_MAP("initLoginWithSignature 4");
                return retVal.@out;
            }
            catch (Exception ex)
            {
                LOG_MAP("initLoginWithSignature Błąd:" + ex.Message);
                LOG_MAP("initLoginWithSignature Błąd INNER EXCEPTION:" + ex.InnerException?.ToString());
                LOG_MAP("initLoginWithSignature Błąd:" + ex.StackTrace?.ToString());
                throw new Exception(ex.Message);
            }


        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServices.MidevanBp.Common.loginWithSignatureResponse WebServices.MidevanBp.Common.B2BService_v1_0PortType.loginWithSignature(WebServices.MidevanBp.Common.loginWithSignatureRequest request) {
            return base.Channel.loginWithSignature(request);
        }
        
        public WebServices.MidevanBp.Common.LoginMessage loginWithSignature(WebServices.MidevanBp.Common.Context context, byte[] clientSigInitAuth) {
            WebServices.MidevanBp.Common.loginWithSignatureRequest inValue = new WebServices.MidevanBp.Common.loginWithSignatureRequest();
            inValue.context = context;
            inValue.clientSigInitAuth = clientSigInitAuth;
            WebServices.MidevanBp.Common.loginWithSignatureResponse retVal = ((WebServices.MidevanBp.Common.B2BService_v1_0PortType)(this)).loginWithSignature(inValue);
            return retVal.@out;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServices.MidevanBp.Common.changeContextResponse WebServices.MidevanBp.Common.B2BService_v1_0PortType.changeContext(WebServices.MidevanBp.Common.changeContextRequest request) {
            return base.Channel.changeContext(request);
        }
        
        public void changeContext(WebServices.MidevanBp.Common.Context context, string newContextId) {
            WebServices.MidevanBp.Common.changeContextRequest inValue = new WebServices.MidevanBp.Common.changeContextRequest();
            inValue.context = context;
            inValue.newContextId = newContextId;
            WebServices.MidevanBp.Common.changeContextResponse retVal = ((WebServices.MidevanBp.Common.B2BService_v1_0PortType)(this)).changeContext(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServices.MidevanBp.Common.getStatementResponse WebServices.MidevanBp.Common.B2BService_v1_0PortType.getStatement(WebServices.MidevanBp.Common.getStatementRequest request) {
            return base.Channel.getStatement(request);
        }
        
        public string getStatement(WebServices.MidevanBp.Common.Context context, System.DateTime from, System.DateTime to, string type, string format, string[] accountNo, bool lastStatement, bool compressed) {
            WebServices.MidevanBp.Common.getStatementRequest inValue = new WebServices.MidevanBp.Common.getStatementRequest();
            inValue.context = context;
            inValue.from = from;
            inValue.to = to;
            inValue.type = type;
            inValue.format = format;
            inValue.accountNo = accountNo;
            inValue.lastStatement = lastStatement;
            inValue.compressed = compressed;
            WebServices.MidevanBp.Common.getStatementResponse retVal = ((WebServices.MidevanBp.Common.B2BService_v1_0PortType)(this)).getStatement(inValue);
            return retVal.@out;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServices.MidevanBp.Common.getStatementReportResponse WebServices.MidevanBp.Common.B2BService_v1_0PortType.getStatementReport(WebServices.MidevanBp.Common.getStatementReportRequest request) {
            return base.Channel.getStatementReport(request);
        }
        
        public string getStatementReport(WebServices.MidevanBp.Common.Context context, System.DateTime from, System.DateTime to, string type, string format, string[] accountNo, bool references, bool compressed) {

            try
            {
                LOG_MAP("1getStatementReport");
                WebServices.MidevanBp.Common.getStatementReportRequest inValue = new WebServices.MidevanBp.Common.getStatementReportRequest();
                inValue.context = context;
                inValue.from = from;
                inValue.to = to;
                inValue.type = type;
                inValue.format = format;
                inValue.accountNo = accountNo;
                inValue.references = references;
                inValue.compressed = compressed;
                LOG_MAP("2getStatementReport");
                WebServices.MidevanBp.Common.getStatementReportResponse retVal = ((WebServices.MidevanBp.Common.B2BService_v1_0PortType)(this)).getStatementReport(inValue);
                LOG_MAP("3getStatementReport");
                return retVal.@out;
            }
            catch (Exception ex)
            {
                LOG_MAP("Błąd w metodzie: getStatementReport" + ex.Message);
                LOG_MAP("Błąd w metodzie: getStatementReport" + ex?.StackTrace?.ToString());
                throw;

            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServices.MidevanBp.Common.getReportsResponse WebServices.MidevanBp.Common.B2BService_v1_0PortType.getReports(WebServices.MidevanBp.Common.getReportsRequest request) {
            return base.Channel.getReports(request);
        }
        
        public string getReports(WebServices.MidevanBp.Common.Context context, System.DateTime from, System.DateTime to, string[] reportTypes) {
            WebServices.MidevanBp.Common.getReportsRequest inValue = new WebServices.MidevanBp.Common.getReportsRequest();
            inValue.context = context;
            inValue.from = from;
            inValue.to = to;
            inValue.reportTypes = reportTypes;
            WebServices.MidevanBp.Common.getReportsResponse retVal = ((WebServices.MidevanBp.Common.B2BService_v1_0PortType)(this)).getReports(inValue);
            return retVal.@out;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServices.MidevanBp.Common.realizationRevokeResponse WebServices.MidevanBp.Common.B2BService_v1_0PortType.realizationRevoke(WebServices.MidevanBp.Common.realizationRevokeRequest request) {
            return base.Channel.realizationRevoke(request);
        }
        
        public string realizationRevoke(WebServices.MidevanBp.Common.Context context, string orderGroupId) {
            WebServices.MidevanBp.Common.realizationRevokeRequest inValue = new WebServices.MidevanBp.Common.realizationRevokeRequest();
            inValue.context = context;
            inValue.orderGroupId = orderGroupId;
            WebServices.MidevanBp.Common.realizationRevokeResponse retVal = ((WebServices.MidevanBp.Common.B2BService_v1_0PortType)(this)).realizationRevoke(inValue);
            return retVal.@out;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServices.MidevanBp.Common.paymentValidationResponse WebServices.MidevanBp.Common.B2BService_v1_0PortType.paymentValidation(WebServices.MidevanBp.Common.paymentValidationRequest request) {
            return base.Channel.paymentValidation(request);
        }
        
        public string paymentValidation(WebServices.MidevanBp.Common.Context context, WebServices.MidevanBp.Common.OrderMetadata orderMetadata, byte[] data) {
            WebServices.MidevanBp.Common.paymentValidationRequest inValue = new WebServices.MidevanBp.Common.paymentValidationRequest();
            inValue.context = context;
            inValue.orderMetadata = orderMetadata;
            inValue.data = data;
            WebServices.MidevanBp.Common.paymentValidationResponse retVal = ((WebServices.MidevanBp.Common.B2BService_v1_0PortType)(this)).paymentValidation(inValue);
            return retVal.@out;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServices.MidevanBp.Common.getStatusResponse WebServices.MidevanBp.Common.B2BService_v1_0PortType.getStatus(WebServices.MidevanBp.Common.getStatusRequest request) {
            return base.Channel.getStatus(request);
        }
        
        public WebServices.MidevanBp.Common.OrderGroupStatus getStatus(WebServices.MidevanBp.Common.Context context, string orderGroupId) {
            WebServices.MidevanBp.Common.getStatusRequest inValue = new WebServices.MidevanBp.Common.getStatusRequest();
            inValue.context = context;
            inValue.orderGroupId = orderGroupId;
            WebServices.MidevanBp.Common.getStatusResponse retVal = ((WebServices.MidevanBp.Common.B2BService_v1_0PortType)(this)).getStatus(inValue);
            return retVal.@out;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServices.MidevanBp.Common.checkGetReportsResultResponse WebServices.MidevanBp.Common.B2BService_v1_0PortType.checkGetReportsResult(WebServices.MidevanBp.Common.checkGetReportsResultRequest request) {
            return base.Channel.checkGetReportsResult(request);
        }
        
        public WebServices.MidevanBp.Common.ReportTaskResult checkGetReportsResult(WebServices.MidevanBp.Common.Context context, string taskId) {
            WebServices.MidevanBp.Common.checkGetReportsResultRequest inValue = new WebServices.MidevanBp.Common.checkGetReportsResultRequest();
            inValue.context = context;
            inValue.taskId = taskId;
            WebServices.MidevanBp.Common.checkGetReportsResultResponse retVal = ((WebServices.MidevanBp.Common.B2BService_v1_0PortType)(this)).checkGetReportsResult(inValue);
            return retVal.@out;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServices.MidevanBp.Common.checkPaymentSendResultResponse WebServices.MidevanBp.Common.B2BService_v1_0PortType.checkPaymentSendResult(WebServices.MidevanBp.Common.checkPaymentSendResultRequest request) {
            return base.Channel.checkPaymentSendResult(request);
        }
        
        public WebServices.MidevanBp.Common.OrderGroupTaskResult checkPaymentSendResult(WebServices.MidevanBp.Common.Context context, string taskId, string clientOrderGroupId) {
            WebServices.MidevanBp.Common.checkPaymentSendResultRequest inValue = new WebServices.MidevanBp.Common.checkPaymentSendResultRequest();
            inValue.context = context;
            inValue.taskId = taskId;
            inValue.clientOrderGroupId = clientOrderGroupId;
            WebServices.MidevanBp.Common.checkPaymentSendResultResponse retVal = ((WebServices.MidevanBp.Common.B2BService_v1_0PortType)(this)).checkPaymentSendResult(inValue);
            return retVal.@out;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServices.MidevanBp.Common.getOrderHistoryResponse WebServices.MidevanBp.Common.B2BService_v1_0PortType.getOrderHistory(WebServices.MidevanBp.Common.getOrderHistoryRequest request) {
            return base.Channel.getOrderHistory(request);
        }
        
        public WebServices.MidevanBp.Common.OrderHistory getOrderHistory(WebServices.MidevanBp.Common.Context context, string orderGroupId, string orderId) {
            WebServices.MidevanBp.Common.getOrderHistoryRequest inValue = new WebServices.MidevanBp.Common.getOrderHistoryRequest();
            inValue.context = context;
            inValue.orderGroupId = orderGroupId;
            inValue.orderId = orderId;
            WebServices.MidevanBp.Common.getOrderHistoryResponse retVal = ((WebServices.MidevanBp.Common.B2BService_v1_0PortType)(this)).getOrderHistory(inValue);
            return retVal.@out;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServices.MidevanBp.Common.getExchangeRateTableResponse WebServices.MidevanBp.Common.B2BService_v1_0PortType.getExchangeRateTable(WebServices.MidevanBp.Common.getExchangeRateTableRequest request) {
            return base.Channel.getExchangeRateTable(request);
        }
        
        public string getExchangeRateTable(WebServices.MidevanBp.Common.Context context, System.DateTime from, System.DateTime to, string[] type, string format, bool compressed) {
            WebServices.MidevanBp.Common.getExchangeRateTableRequest inValue = new WebServices.MidevanBp.Common.getExchangeRateTableRequest();
            inValue.context = context;
            inValue.from = from;
            inValue.to = to;
            inValue.type = type;
            inValue.format = format;
            inValue.compressed = compressed;
            WebServices.MidevanBp.Common.getExchangeRateTableResponse retVal = ((WebServices.MidevanBp.Common.B2BService_v1_0PortType)(this)).getExchangeRateTable(inValue);
            return retVal.@out;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServices.MidevanBp.Common.saveUserConfigurationResponse WebServices.MidevanBp.Common.B2BService_v1_0PortType.saveUserConfiguration(WebServices.MidevanBp.Common.saveUserConfigurationRequest request) {
            return base.Channel.saveUserConfiguration(request);
        }
        
        public void saveUserConfiguration(WebServices.MidevanBp.Common.Context context, string configuration) {
            WebServices.MidevanBp.Common.saveUserConfigurationRequest inValue = new WebServices.MidevanBp.Common.saveUserConfigurationRequest();
            inValue.context = context;
            inValue.configuration = configuration;
            WebServices.MidevanBp.Common.saveUserConfigurationResponse retVal = ((WebServices.MidevanBp.Common.B2BService_v1_0PortType)(this)).saveUserConfiguration(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServices.MidevanBp.Common.checkGetStatementResultResponse WebServices.MidevanBp.Common.B2BService_v1_0PortType.checkGetStatementResult(WebServices.MidevanBp.Common.checkGetStatementResultRequest request) {
            return base.Channel.checkGetStatementResult(request);
        }
        
        public WebServices.MidevanBp.Common.ReportTaskResult checkGetStatementResult(WebServices.MidevanBp.Common.Context context, string taskId) {
            WebServices.MidevanBp.Common.checkGetStatementResultRequest inValue = new WebServices.MidevanBp.Common.checkGetStatementResultRequest();
            inValue.context = context;
            inValue.taskId = taskId;
            WebServices.MidevanBp.Common.checkGetStatementResultResponse retVal = ((WebServices.MidevanBp.Common.B2BService_v1_0PortType)(this)).checkGetStatementResult(inValue);
            return retVal.@out;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServices.MidevanBp.Common.checkGetStatementReportResultResponse WebServices.MidevanBp.Common.B2BService_v1_0PortType.checkGetStatementReportResult(WebServices.MidevanBp.Common.checkGetStatementReportResultRequest request) {
            return base.Channel.checkGetStatementReportResult(request);
        }
        
        public WebServices.MidevanBp.Common.ReportTaskResult checkGetStatementReportResult(WebServices.MidevanBp.Common.Context context, string taskId) {
            WebServices.MidevanBp.Common.checkGetStatementReportResultRequest inValue = new WebServices.MidevanBp.Common.checkGetStatementReportResultRequest();
            inValue.context = context;
            inValue.taskId = taskId;
            WebServices.MidevanBp.Common.checkGetStatementReportResultResponse retVal = ((WebServices.MidevanBp.Common.B2BService_v1_0PortType)(this)).checkGetStatementReportResult(inValue);
            return retVal.@out;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServices.MidevanBp.Common.getMessageListResponse WebServices.MidevanBp.Common.B2BService_v1_0PortType.getMessageList(WebServices.MidevanBp.Common.getMessageListRequest request) {
            return base.Channel.getMessageList(request);
        }
        
        public WebServices.MidevanBp.Common.MessageList getMessageList(WebServices.MidevanBp.Common.Context context) {
            WebServices.MidevanBp.Common.getMessageListRequest inValue = new WebServices.MidevanBp.Common.getMessageListRequest();
            inValue.context = context;
            WebServices.MidevanBp.Common.getMessageListResponse retVal = ((WebServices.MidevanBp.Common.B2BService_v1_0PortType)(this)).getMessageList(inValue);
            return retVal.@out;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServices.MidevanBp.Common.getAccountHistoryResponse WebServices.MidevanBp.Common.B2BService_v1_0PortType.getAccountHistory(WebServices.MidevanBp.Common.getAccountHistoryRequest request) {
            return base.Channel.getAccountHistory(request);
        }
        
        public string getAccountHistory(WebServices.MidevanBp.Common.Context context, System.DateTime from, System.DateTime to, string type, string format, WebServices.MidevanBp.Common.account[] accounts, bool compressed) {
            WebServices.MidevanBp.Common.getAccountHistoryRequest inValue = new WebServices.MidevanBp.Common.getAccountHistoryRequest();
            inValue.context = context;
            inValue.from = from;
            inValue.to = to;
            inValue.type = type;
            inValue.format = format;
            inValue.accounts = accounts;
            inValue.compressed = compressed;
            WebServices.MidevanBp.Common.getAccountHistoryResponse retVal = ((WebServices.MidevanBp.Common.B2BService_v1_0PortType)(this)).getAccountHistory(inValue);
            return retVal.@out;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServices.MidevanBp.Common.checkPaymentValidationResultResponse WebServices.MidevanBp.Common.B2BService_v1_0PortType.checkPaymentValidationResult(WebServices.MidevanBp.Common.checkPaymentValidationResultRequest request) {
            return base.Channel.checkPaymentValidationResult(request);
        }
        
        public WebServices.MidevanBp.Common.OrderGroupTaskResult checkPaymentValidationResult(WebServices.MidevanBp.Common.Context context, string taskId) {
            WebServices.MidevanBp.Common.checkPaymentValidationResultRequest inValue = new WebServices.MidevanBp.Common.checkPaymentValidationResultRequest();
            inValue.context = context;
            inValue.taskId = taskId;
            WebServices.MidevanBp.Common.checkPaymentValidationResultResponse retVal = ((WebServices.MidevanBp.Common.B2BService_v1_0PortType)(this)).checkPaymentValidationResult(inValue);
            return retVal.@out;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServices.MidevanBp.Common.paymentSendResponse WebServices.MidevanBp.Common.B2BService_v1_0PortType.paymentSend(WebServices.MidevanBp.Common.paymentSendRequest request) {
            return base.Channel.paymentSend(request);
        }
        
        public string paymentSend(WebServices.MidevanBp.Common.Context context, WebServices.MidevanBp.Common.OrderMetadata orderMetadata, byte[] data, byte[][] signatures) {
            WebServices.MidevanBp.Common.paymentSendRequest inValue = new WebServices.MidevanBp.Common.paymentSendRequest();
            inValue.context = context;
            inValue.orderMetadata = orderMetadata;
            inValue.data = data;
            inValue.signatures = signatures;
            WebServices.MidevanBp.Common.paymentSendResponse retVal = ((WebServices.MidevanBp.Common.B2BService_v1_0PortType)(this)).paymentSend(inValue);
            return retVal.@out;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServices.MidevanBp.Common.getOrderPrntResponse WebServices.MidevanBp.Common.B2BService_v1_0PortType.getOrderPrnt(WebServices.MidevanBp.Common.getOrderPrntRequest request) {
            return base.Channel.getOrderPrnt(request);
        }
        
        public WebServices.MidevanBp.Common.OrderPrintout getOrderPrnt(WebServices.MidevanBp.Common.Context context, string orderGroupId, string orderId, string format) {
            WebServices.MidevanBp.Common.getOrderPrntRequest inValue = new WebServices.MidevanBp.Common.getOrderPrntRequest();
            inValue.context = context;
            inValue.orderGroupId = orderGroupId;
            inValue.orderId = orderId;
            inValue.format = format;
            WebServices.MidevanBp.Common.getOrderPrntResponse retVal = ((WebServices.MidevanBp.Common.B2BService_v1_0PortType)(this)).getOrderPrnt(inValue);
            return retVal.@out;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServices.MidevanBp.Common.checkRealizationRevokeResultResponse WebServices.MidevanBp.Common.B2BService_v1_0PortType.checkRealizationRevokeResult(WebServices.MidevanBp.Common.checkRealizationRevokeResultRequest request) {
            return base.Channel.checkRealizationRevokeResult(request);
        }
        
        public WebServices.MidevanBp.Common.OrderGroupTaskResult checkRealizationRevokeResult(WebServices.MidevanBp.Common.Context context, string taskId) {
            WebServices.MidevanBp.Common.checkRealizationRevokeResultRequest inValue = new WebServices.MidevanBp.Common.checkRealizationRevokeResultRequest();
            inValue.context = context;
            inValue.taskId = taskId;
            WebServices.MidevanBp.Common.checkRealizationRevokeResultResponse retVal = ((WebServices.MidevanBp.Common.B2BService_v1_0PortType)(this)).checkRealizationRevokeResult(inValue);
            return retVal.@out;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServices.MidevanBp.Common.confirmResponseReceivedResponse WebServices.MidevanBp.Common.B2BService_v1_0PortType.confirmResponseReceived(WebServices.MidevanBp.Common.confirmResponseReceivedRequest request) {
            return base.Channel.confirmResponseReceived(request);
        }
        
        public void confirmResponseReceived(WebServices.MidevanBp.Common.ConfirmationContext confirmContext) {
            WebServices.MidevanBp.Common.confirmResponseReceivedRequest inValue = new WebServices.MidevanBp.Common.confirmResponseReceivedRequest();
            inValue.confirmContext = confirmContext;
            WebServices.MidevanBp.Common.confirmResponseReceivedResponse retVal = ((WebServices.MidevanBp.Common.B2BService_v1_0PortType)(this)).confirmResponseReceived(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServices.MidevanBp.Common.checkGetExchangeRateTableResultResponse WebServices.MidevanBp.Common.B2BService_v1_0PortType.checkGetExchangeRateTableResult(WebServices.MidevanBp.Common.checkGetExchangeRateTableResultRequest request) {
            return base.Channel.checkGetExchangeRateTableResult(request);
        }
        
        public WebServices.MidevanBp.Common.ReportTaskResult checkGetExchangeRateTableResult(WebServices.MidevanBp.Common.Context context, string taskId) {
            WebServices.MidevanBp.Common.checkGetExchangeRateTableResultRequest inValue = new WebServices.MidevanBp.Common.checkGetExchangeRateTableResultRequest();
            inValue.context = context;
            inValue.taskId = taskId;
            WebServices.MidevanBp.Common.checkGetExchangeRateTableResultResponse retVal = ((WebServices.MidevanBp.Common.B2BService_v1_0PortType)(this)).checkGetExchangeRateTableResult(inValue);
            return retVal.@out;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServices.MidevanBp.Common.getAccountBalancesResponse WebServices.MidevanBp.Common.B2BService_v1_0PortType.getAccountBalances(WebServices.MidevanBp.Common.getAccountBalancesRequest request) {
            return base.Channel.getAccountBalances(request);
        }
        
        public WebServices.MidevanBp.Common.AccountBalance[] getAccountBalances(WebServices.MidevanBp.Common.Context context, string[] accountNo) {
            WebServices.MidevanBp.Common.getAccountBalancesRequest inValue = new WebServices.MidevanBp.Common.getAccountBalancesRequest();

            LOG_MAP("Pobieranie salda");

            LOG_MAP("userLogin:   " + context.userLogin);
            LOG_MAP("contextId:   " + context.contextId);
            LOG_MAP("authenticationToken:   " + (context.authenticationToken != null ? "***" : ""));
            inValue.context = context;
            inValue.accountNo = accountNo;
            WebServices.MidevanBp.Common.getAccountBalancesResponse retVal = ((WebServices.MidevanBp.Common.B2BService_v1_0PortType)(this)).getAccountBalances(inValue);
            return retVal.@out;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServices.MidevanBp.Common.getMessageResponse WebServices.MidevanBp.Common.B2BService_v1_0PortType.getMessage(WebServices.MidevanBp.Common.getMessageRequest request) {
            return base.Channel.getMessage(request);
        }
        
        public WebServices.MidevanBp.Common.Message getMessage(WebServices.MidevanBp.Common.Context context, string messageId) {
            WebServices.MidevanBp.Common.getMessageRequest inValue = new WebServices.MidevanBp.Common.getMessageRequest();
            inValue.context = context;
            inValue.messageId = messageId;
            WebServices.MidevanBp.Common.getMessageResponse retVal = ((WebServices.MidevanBp.Common.B2BService_v1_0PortType)(this)).getMessage(inValue);
            return retVal.@out;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServices.MidevanBp.Common.getUserConfigurationResponse WebServices.MidevanBp.Common.B2BService_v1_0PortType.getUserConfiguration(WebServices.MidevanBp.Common.getUserConfigurationRequest request) {
            return base.Channel.getUserConfiguration(request);
        }
        
        public string getUserConfiguration(WebServices.MidevanBp.Common.Context context) {
            WebServices.MidevanBp.Common.getUserConfigurationRequest inValue = new WebServices.MidevanBp.Common.getUserConfigurationRequest();
            inValue.context = context;
            WebServices.MidevanBp.Common.getUserConfigurationResponse retVal = ((WebServices.MidevanBp.Common.B2BService_v1_0PortType)(this)).getUserConfiguration(inValue);
            return retVal.@out;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServices.MidevanBp.Common.getConfResponse WebServices.MidevanBp.Common.B2BService_v1_0PortType.getConf(WebServices.MidevanBp.Common.getConfRequest request) {
            return base.Channel.getConf(request);
        }
        
        public WebServices.MidevanBp.Common.Parameters getConf(WebServices.MidevanBp.Common.Context context) {
            WebServices.MidevanBp.Common.getConfRequest inValue = new WebServices.MidevanBp.Common.getConfRequest();
            inValue.context = context;
            WebServices.MidevanBp.Common.getConfResponse retVal = ((WebServices.MidevanBp.Common.B2BService_v1_0PortType)(this)).getConf(inValue);
            return retVal.@out;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServices.MidevanBp.Common.helloResponse WebServices.MidevanBp.Common.B2BService_v1_0PortType.hello(WebServices.MidevanBp.Common.helloRequest request) {
            return base.Channel.hello(request);
        }
        
        public WebServices.MidevanBp.Common.SessionToken hello(WebServices.MidevanBp.Common.Context context, ref string echo, bool renewSessionToken) {
            WebServices.MidevanBp.Common.helloRequest inValue = new WebServices.MidevanBp.Common.helloRequest();
            inValue.context = context;
            inValue.echo = echo;
            inValue.renewSessionToken = renewSessionToken;
            WebServices.MidevanBp.Common.helloResponse retVal = ((WebServices.MidevanBp.Common.B2BService_v1_0PortType)(this)).hello(inValue);
            echo = retVal.echo;
            return retVal.sessionToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServices.MidevanBp.Common.logoutResponse WebServices.MidevanBp.Common.B2BService_v1_0PortType.logout(WebServices.MidevanBp.Common.logoutRequest request) {
            return base.Channel.logout(request);
        }
        
        public void logout(WebServices.MidevanBp.Common.Context context) {
            WebServices.MidevanBp.Common.logoutRequest inValue = new WebServices.MidevanBp.Common.logoutRequest();
            inValue.context = context;
            WebServices.MidevanBp.Common.logoutResponse retVal = ((WebServices.MidevanBp.Common.B2BService_v1_0PortType)(this)).logout(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServices.MidevanBp.Common.messageSendResponse WebServices.MidevanBp.Common.B2BService_v1_0PortType.messageSend(WebServices.MidevanBp.Common.messageSendRequest request) {
            return base.Channel.messageSend(request);
        }
        
        public string messageSend(WebServices.MidevanBp.Common.Context context, WebServices.MidevanBp.Common.Message message) {
            WebServices.MidevanBp.Common.messageSendRequest inValue = new WebServices.MidevanBp.Common.messageSendRequest();
            inValue.context = context;
            inValue.message = message;
            WebServices.MidevanBp.Common.messageSendResponse retVal = ((WebServices.MidevanBp.Common.B2BService_v1_0PortType)(this)).messageSend(inValue);
            return retVal.@out;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServices.MidevanBp.Common.markMessagesReadResponse WebServices.MidevanBp.Common.B2BService_v1_0PortType.markMessagesRead(WebServices.MidevanBp.Common.markMessagesReadRequest request) {
            return base.Channel.markMessagesRead(request);
        }
        
        public void markMessagesRead(WebServices.MidevanBp.Common.Context context, string[] messageIds) {
            WebServices.MidevanBp.Common.markMessagesReadRequest inValue = new WebServices.MidevanBp.Common.markMessagesReadRequest();
            inValue.context = context;
            inValue.messageIds = messageIds;
            WebServices.MidevanBp.Common.markMessagesReadResponse retVal = ((WebServices.MidevanBp.Common.B2BService_v1_0PortType)(this)).markMessagesRead(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServices.MidevanBp.Common.getDictionaryResponse WebServices.MidevanBp.Common.B2BService_v1_0PortType.getDictionary(WebServices.MidevanBp.Common.getDictionaryRequest request) {
            return base.Channel.getDictionary(request);
        }
        
        public WebServices.MidevanBp.Common.Dictionary getDictionary(WebServices.MidevanBp.Common.Context context, string name) {
            WebServices.MidevanBp.Common.getDictionaryRequest inValue = new WebServices.MidevanBp.Common.getDictionaryRequest();
            inValue.context = context;
            inValue.name = name;
            WebServices.MidevanBp.Common.getDictionaryResponse retVal = ((WebServices.MidevanBp.Common.B2BService_v1_0PortType)(this)).getDictionary(inValue);
            return retVal.@out;
        }
    }
}
