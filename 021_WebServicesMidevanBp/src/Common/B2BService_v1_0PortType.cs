namespace WebServices.MidevanBp.Common
{
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://b2b.pkobp.pl", ConfigurationName="WebServices.MidevanBp.Common.B2BService_v1_0PortType")]
    public interface B2BService_v1_0PortType
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://b2b.pkobp.pl/checkGetAccountHistoryResult", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcSysException), Action="http://b2b.pkobp.pl/checkGetAccountHistoryResult", Name="B2BSvcSysException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcLogicException), Action="http://b2b.pkobp.pl/checkGetAccountHistoryResult", Name="B2BSvcLogicException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebServices.MidevanBp.Common.TaskResult))]
        WebServices.MidevanBp.Common.checkGetAccountHistoryResultResponse checkGetAccountHistoryResult(WebServices.MidevanBp.Common.checkGetAccountHistoryResultRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://b2b.pkobp.pl/initLoginWithSignature", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcSysException), Action="http://b2b.pkobp.pl/initLoginWithSignature", Name="B2BSvcSysException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcLogicException), Action="http://b2b.pkobp.pl/initLoginWithSignature", Name="B2BSvcLogicException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebServices.MidevanBp.Common.TaskResult))]
        WebServices.MidevanBp.Common.initLoginWithSignatureResponse initLoginWithSignature(WebServices.MidevanBp.Common.initLoginWithSignatureRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://b2b.pkobp.pl/loginWithSignature", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcSysException), Action="http://b2b.pkobp.pl/loginWithSignature", Name="B2BSvcSysException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcLogicException), Action="http://b2b.pkobp.pl/loginWithSignature", Name="B2BSvcLogicException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Admin.B2BSvcCmptbltException), Action="http://b2b.pkobp.pl/loginWithSignature", Name="B2BSvcCmptbltException", Namespace="http://admin.b2b.pkobp.pl")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebServices.MidevanBp.Common.TaskResult))]
        WebServices.MidevanBp.Common.loginWithSignatureResponse loginWithSignature(WebServices.MidevanBp.Common.loginWithSignatureRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://b2b.pkobp.pl/changeContext", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcSysException), Action="http://b2b.pkobp.pl/changeContext", Name="B2BSvcSysException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcLogicException), Action="http://b2b.pkobp.pl/changeContext", Name="B2BSvcLogicException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebServices.MidevanBp.Common.TaskResult))]
        WebServices.MidevanBp.Common.changeContextResponse changeContext(WebServices.MidevanBp.Common.changeContextRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://b2b.pkobp.pl/getStatement", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcSysException), Action="http://b2b.pkobp.pl/getStatement", Name="B2BSvcSysException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcLogicException), Action="http://b2b.pkobp.pl/getStatement", Name="B2BSvcLogicException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebServices.MidevanBp.Common.TaskResult))]
        WebServices.MidevanBp.Common.getStatementResponse getStatement(WebServices.MidevanBp.Common.getStatementRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://b2b.pkobp.pl/getStatementReport", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcSysException), Action="http://b2b.pkobp.pl/getStatementReport", Name="B2BSvcSysException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcLogicException), Action="http://b2b.pkobp.pl/getStatementReport", Name="B2BSvcLogicException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebServices.MidevanBp.Common.TaskResult))]
        WebServices.MidevanBp.Common.getStatementReportResponse getStatementReport(WebServices.MidevanBp.Common.getStatementReportRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://b2b.pkobp.pl/getReports", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcSysException), Action="http://b2b.pkobp.pl/getReports", Name="B2BSvcSysException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcLogicException), Action="http://b2b.pkobp.pl/getReports", Name="B2BSvcLogicException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebServices.MidevanBp.Common.TaskResult))]
        WebServices.MidevanBp.Common.getReportsResponse getReports(WebServices.MidevanBp.Common.getReportsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://b2b.pkobp.pl/realizationRevoke", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcSysException), Action="http://b2b.pkobp.pl/realizationRevoke", Name="B2BSvcSysException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcLogicException), Action="http://b2b.pkobp.pl/realizationRevoke", Name="B2BSvcLogicException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebServices.MidevanBp.Common.TaskResult))]
        WebServices.MidevanBp.Common.realizationRevokeResponse realizationRevoke(WebServices.MidevanBp.Common.realizationRevokeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://b2b.pkobp.pl/paymentValidation", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcSysException), Action="http://b2b.pkobp.pl/paymentValidation", Name="B2BSvcSysException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcLogicException), Action="http://b2b.pkobp.pl/paymentValidation", Name="B2BSvcLogicException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebServices.MidevanBp.Common.TaskResult))]
        WebServices.MidevanBp.Common.paymentValidationResponse paymentValidation(WebServices.MidevanBp.Common.paymentValidationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://b2b.pkobp.pl/getStatus", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcSysException), Action="http://b2b.pkobp.pl/getStatus", Name="B2BSvcSysException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcLogicException), Action="http://b2b.pkobp.pl/getStatus", Name="B2BSvcLogicException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebServices.MidevanBp.Common.TaskResult))]
        WebServices.MidevanBp.Common.getStatusResponse getStatus(WebServices.MidevanBp.Common.getStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://b2b.pkobp.pl/checkGetReportsResult", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcSysException), Action="http://b2b.pkobp.pl/checkGetReportsResult", Name="B2BSvcSysException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcLogicException), Action="http://b2b.pkobp.pl/checkGetReportsResult", Name="B2BSvcLogicException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebServices.MidevanBp.Common.TaskResult))]
        WebServices.MidevanBp.Common.checkGetReportsResultResponse checkGetReportsResult(WebServices.MidevanBp.Common.checkGetReportsResultRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://b2b.pkobp.pl/checkPaymentSendResult", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcSysException), Action="http://b2b.pkobp.pl/checkPaymentSendResult", Name="B2BSvcSysException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcLogicException), Action="http://b2b.pkobp.pl/checkPaymentSendResult", Name="B2BSvcLogicException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebServices.MidevanBp.Common.TaskResult))]
        WebServices.MidevanBp.Common.checkPaymentSendResultResponse checkPaymentSendResult(WebServices.MidevanBp.Common.checkPaymentSendResultRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://b2b.pkobp.pl/getOrderHistory", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcSysException), Action="http://b2b.pkobp.pl/getOrderHistory", Name="B2BSvcSysException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcLogicException), Action="http://b2b.pkobp.pl/getOrderHistory", Name="B2BSvcLogicException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebServices.MidevanBp.Common.TaskResult))]
        WebServices.MidevanBp.Common.getOrderHistoryResponse getOrderHistory(WebServices.MidevanBp.Common.getOrderHistoryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://b2b.pkobp.pl/getExchangeRateTable", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcSysException), Action="http://b2b.pkobp.pl/getExchangeRateTable", Name="B2BSvcSysException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcLogicException), Action="http://b2b.pkobp.pl/getExchangeRateTable", Name="B2BSvcLogicException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebServices.MidevanBp.Common.TaskResult))]
        WebServices.MidevanBp.Common.getExchangeRateTableResponse getExchangeRateTable(WebServices.MidevanBp.Common.getExchangeRateTableRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://b2b.pkobp.pl/saveUserConfiguration", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcSysException), Action="http://b2b.pkobp.pl/saveUserConfiguration", Name="B2BSvcSysException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcLogicException), Action="http://b2b.pkobp.pl/saveUserConfiguration", Name="B2BSvcLogicException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebServices.MidevanBp.Common.TaskResult))]
        WebServices.MidevanBp.Common.saveUserConfigurationResponse saveUserConfiguration(WebServices.MidevanBp.Common.saveUserConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://b2b.pkobp.pl/checkGetStatementResult", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcSysException), Action="http://b2b.pkobp.pl/checkGetStatementResult", Name="B2BSvcSysException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcLogicException), Action="http://b2b.pkobp.pl/checkGetStatementResult", Name="B2BSvcLogicException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebServices.MidevanBp.Common.TaskResult))]
        WebServices.MidevanBp.Common.checkGetStatementResultResponse checkGetStatementResult(WebServices.MidevanBp.Common.checkGetStatementResultRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://b2b.pkobp.pl/checkGetStatementReportResult", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcSysException), Action="http://b2b.pkobp.pl/checkGetStatementReportResult", Name="B2BSvcSysException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcLogicException), Action="http://b2b.pkobp.pl/checkGetStatementReportResult", Name="B2BSvcLogicException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebServices.MidevanBp.Common.TaskResult))]
        WebServices.MidevanBp.Common.checkGetStatementReportResultResponse checkGetStatementReportResult(WebServices.MidevanBp.Common.checkGetStatementReportResultRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://b2b.pkobp.pl/getMessageList", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcSysException), Action="http://b2b.pkobp.pl/getMessageList", Name="B2BSvcSysException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcLogicException), Action="http://b2b.pkobp.pl/getMessageList", Name="B2BSvcLogicException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebServices.MidevanBp.Common.TaskResult))]
        WebServices.MidevanBp.Common.getMessageListResponse getMessageList(WebServices.MidevanBp.Common.getMessageListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://b2b.pkobp.pl/getAccountHistory", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcSysException), Action="http://b2b.pkobp.pl/getAccountHistory", Name="B2BSvcSysException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcLogicException), Action="http://b2b.pkobp.pl/getAccountHistory", Name="B2BSvcLogicException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebServices.MidevanBp.Common.TaskResult))]
        WebServices.MidevanBp.Common.getAccountHistoryResponse getAccountHistory(WebServices.MidevanBp.Common.getAccountHistoryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://b2b.pkobp.pl/checkPaymentValidationResult", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcSysException), Action="http://b2b.pkobp.pl/checkPaymentValidationResult", Name="B2BSvcSysException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcLogicException), Action="http://b2b.pkobp.pl/checkPaymentValidationResult", Name="B2BSvcLogicException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebServices.MidevanBp.Common.TaskResult))]
        WebServices.MidevanBp.Common.checkPaymentValidationResultResponse checkPaymentValidationResult(WebServices.MidevanBp.Common.checkPaymentValidationResultRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://b2b.pkobp.pl/paymentSend", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcSysException), Action="http://b2b.pkobp.pl/paymentSend", Name="B2BSvcSysException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcLogicException), Action="http://b2b.pkobp.pl/paymentSend", Name="B2BSvcLogicException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebServices.MidevanBp.Common.TaskResult))]
        WebServices.MidevanBp.Common.paymentSendResponse paymentSend(WebServices.MidevanBp.Common.paymentSendRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://b2b.pkobp.pl/getOrderPrnt", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcSysException), Action="http://b2b.pkobp.pl/getOrderPrnt", Name="B2BSvcSysException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcLogicException), Action="http://b2b.pkobp.pl/getOrderPrnt", Name="B2BSvcLogicException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebServices.MidevanBp.Common.TaskResult))]
        WebServices.MidevanBp.Common.getOrderPrntResponse getOrderPrnt(WebServices.MidevanBp.Common.getOrderPrntRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://b2b.pkobp.pl/checkRealizationRevokeResult", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcSysException), Action="http://b2b.pkobp.pl/checkRealizationRevokeResult", Name="B2BSvcSysException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcLogicException), Action="http://b2b.pkobp.pl/checkRealizationRevokeResult", Name="B2BSvcLogicException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebServices.MidevanBp.Common.TaskResult))]
        WebServices.MidevanBp.Common.checkRealizationRevokeResultResponse checkRealizationRevokeResult(WebServices.MidevanBp.Common.checkRealizationRevokeResultRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://b2b.pkobp.pl/confirmResponseReceived", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcSysException), Action="http://b2b.pkobp.pl/confirmResponseReceived", Name="B2BSvcSysException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcLogicException), Action="http://b2b.pkobp.pl/confirmResponseReceived", Name="B2BSvcLogicException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebServices.MidevanBp.Common.TaskResult))]
        WebServices.MidevanBp.Common.confirmResponseReceivedResponse confirmResponseReceived(WebServices.MidevanBp.Common.confirmResponseReceivedRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://b2b.pkobp.pl/checkGetExchangeRateTableResult", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcSysException), Action="http://b2b.pkobp.pl/checkGetExchangeRateTableResult", Name="B2BSvcSysException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcLogicException), Action="http://b2b.pkobp.pl/checkGetExchangeRateTableResult", Name="B2BSvcLogicException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebServices.MidevanBp.Common.TaskResult))]
        WebServices.MidevanBp.Common.checkGetExchangeRateTableResultResponse checkGetExchangeRateTableResult(WebServices.MidevanBp.Common.checkGetExchangeRateTableResultRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://b2b.pkobp.pl/getAccountBalances", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcSysException), Action="http://b2b.pkobp.pl/getAccountBalances", Name="B2BSvcSysException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcLogicException), Action="http://b2b.pkobp.pl/getAccountBalances", Name="B2BSvcLogicException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebServices.MidevanBp.Common.TaskResult))]
        WebServices.MidevanBp.Common.getAccountBalancesResponse getAccountBalances(WebServices.MidevanBp.Common.getAccountBalancesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://b2b.pkobp.pl/getMessage", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcSysException), Action="http://b2b.pkobp.pl/getMessage", Name="B2BSvcSysException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcLogicException), Action="http://b2b.pkobp.pl/getMessage", Name="B2BSvcLogicException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebServices.MidevanBp.Common.TaskResult))]
        WebServices.MidevanBp.Common.getMessageResponse getMessage(WebServices.MidevanBp.Common.getMessageRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://b2b.pkobp.pl/getUserConfiguration", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcSysException), Action="http://b2b.pkobp.pl/getUserConfiguration", Name="B2BSvcSysException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcLogicException), Action="http://b2b.pkobp.pl/getUserConfiguration", Name="B2BSvcLogicException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebServices.MidevanBp.Common.TaskResult))]
        WebServices.MidevanBp.Common.getUserConfigurationResponse getUserConfiguration(WebServices.MidevanBp.Common.getUserConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://b2b.pkobp.pl/getConf", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcSysException), Action="http://b2b.pkobp.pl/getConf", Name="B2BSvcSysException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcLogicException), Action="http://b2b.pkobp.pl/getConf", Name="B2BSvcLogicException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebServices.MidevanBp.Common.TaskResult))]
        WebServices.MidevanBp.Common.getConfResponse getConf(WebServices.MidevanBp.Common.getConfRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://b2b.pkobp.pl/hello", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcLogicException), Action="http://b2b.pkobp.pl/hello", Name="B2BSvcLogicException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcSysException), Action="http://b2b.pkobp.pl/hello", Name="B2BSvcSysException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebServices.MidevanBp.Common.TaskResult))]
        WebServices.MidevanBp.Common.helloResponse hello(WebServices.MidevanBp.Common.helloRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://b2b.pkobp.pl/logout", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcSysException), Action="http://b2b.pkobp.pl/logout", Name="B2BSvcSysException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebServices.MidevanBp.Common.TaskResult))]
        WebServices.MidevanBp.Common.logoutResponse logout(WebServices.MidevanBp.Common.logoutRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://b2b.pkobp.pl/messageSend", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcSysException), Action="http://b2b.pkobp.pl/messageSend", Name="B2BSvcSysException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcLogicException), Action="http://b2b.pkobp.pl/messageSend", Name="B2BSvcLogicException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebServices.MidevanBp.Common.TaskResult))]
        WebServices.MidevanBp.Common.messageSendResponse messageSend(WebServices.MidevanBp.Common.messageSendRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://b2b.pkobp.pl/markMessagesRead", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcSysException), Action="http://b2b.pkobp.pl/markMessagesRead", Name="B2BSvcSysException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcLogicException), Action="http://b2b.pkobp.pl/markMessagesRead", Name="B2BSvcLogicException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebServices.MidevanBp.Common.TaskResult))]
        WebServices.MidevanBp.Common.markMessagesReadResponse markMessagesRead(WebServices.MidevanBp.Common.markMessagesReadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://b2b.pkobp.pl/getDictionary", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcSysException), Action="http://b2b.pkobp.pl/getDictionary", Name="B2BSvcSysException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebServices.MidevanBp.Aux.B2BSvcLogicException), Action="http://b2b.pkobp.pl/getDictionary", Name="B2BSvcLogicException", Namespace="http://auxiliary.b2b.pkobp.pl")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WebServices.MidevanBp.Common.TaskResult))]
        WebServices.MidevanBp.Common.getDictionaryResponse getDictionary(WebServices.MidevanBp.Common.getDictionaryRequest request);
    }
}
