namespace MelvaLix.CALREBEXBankConnector {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Name="cdc.ws.001.01Port", Namespace="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01", ConfigurationName="CALREBEXBankConnector.cdcws00101Port")]
    public interface cdcws00101Port {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/GetAccountBalance", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(MelvaLix.CALREBEXBankConnector.Document2), Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/GetAccountBalance", Name="Document", Namespace="urn:iso:std:iso:20022:tech:xsd:tsmt.016.001.03")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MelvaLix.CALREBEXBankConnector.GetAccountBalanceResponse GetAccountBalance(MelvaLix.CALREBEXBankConnector.GetAccountBalanceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/GetAccountBalance", ReplyAction="*")]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.GetAccountBalanceResponse> GetAccountBalanceAsync(MelvaLix.CALREBEXBankConnector.GetAccountBalanceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/GetAccountReport", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(MelvaLix.CALREBEXBankConnector.Document2), Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/GetAccountReport", Name="Document", Namespace="urn:iso:std:iso:20022:tech:xsd:tsmt.016.001.03")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MelvaLix.CALREBEXBankConnector.GetAccountReportResponse GetAccountReport(MelvaLix.CALREBEXBankConnector.GetAccountReportRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/GetAccountReport", ReplyAction="*")]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.GetAccountReportResponse> GetAccountReportAsync(MelvaLix.CALREBEXBankConnector.GetAccountReportRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/GetIncrementalAccountReport", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(MelvaLix.CALREBEXBankConnector.Document2), Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/GetIncrementalAccountReport", Name="Document", Namespace="urn:iso:std:iso:20022:tech:xsd:tsmt.016.001.03")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MelvaLix.CALREBEXBankConnector.GetIncrementalAccountReportResponse GetIncrementalAccountReport(MelvaLix.CALREBEXBankConnector.GetIncrementalAccountReportRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/GetIncrementalAccountReport", ReplyAction="*")]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.GetIncrementalAccountReportResponse> GetIncrementalAccountReportAsync(MelvaLix.CALREBEXBankConnector.GetIncrementalAccountReportRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/GetStatement", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(MelvaLix.CALREBEXBankConnector.Document2), Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/GetStatement", Name="Document", Namespace="urn:iso:std:iso:20022:tech:xsd:tsmt.016.001.03")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MelvaLix.CALREBEXBankConnector.GetStatementResponse GetStatement(MelvaLix.CALREBEXBankConnector.GetStatementRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/GetStatement", ReplyAction="*")]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.GetStatementResponse> GetStatementAsync(MelvaLix.CALREBEXBankConnector.GetStatementRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/GetDocumentList", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(MelvaLix.CALREBEXBankConnector.Document2), Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/GetDocumentList", Name="Document", Namespace="urn:iso:std:iso:20022:tech:xsd:tsmt.016.001.03")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MelvaLix.CALREBEXBankConnector.GetDocumentListResponse GetDocumentList(MelvaLix.CALREBEXBankConnector.GetDocumentListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/GetDocumentList", ReplyAction="*")]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.GetDocumentListResponse> GetDocumentListAsync(MelvaLix.CALREBEXBankConnector.GetDocumentListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/PrepareReport", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(MelvaLix.CALREBEXBankConnector.Document2), Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/PrepareReport", Name="Document", Namespace="urn:iso:std:iso:20022:tech:xsd:tsmt.016.001.03")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MelvaLix.CALREBEXBankConnector.PrepareReportResponse PrepareReport(MelvaLix.CALREBEXBankConnector.PrepareReportRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/PrepareReport", ReplyAction="*")]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.PrepareReportResponse> PrepareReportAsync(MelvaLix.CALREBEXBankConnector.PrepareReportRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/GetDocument", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(MelvaLix.CALREBEXBankConnector.Document2), Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/GetDocument", Name="Document", Namespace="urn:iso:std:iso:20022:tech:xsd:tsmt.016.001.03")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MelvaLix.CALREBEXBankConnector.GetDocumentResponse GetDocument(MelvaLix.CALREBEXBankConnector.GetDocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/GetDocument", ReplyAction="*")]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.GetDocumentResponse> GetDocumentAsync(MelvaLix.CALREBEXBankConnector.GetDocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/GetPaymentStatusReport", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(MelvaLix.CALREBEXBankConnector.Document2), Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/GetPaymentStatusReport", Name="Document", Namespace="urn:iso:std:iso:20022:tech:xsd:tsmt.016.001.03")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MelvaLix.CALREBEXBankConnector.GetPaymentStatusReportResponse GetPaymentStatusReport(MelvaLix.CALREBEXBankConnector.GetPaymentStatusReportRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/GetPaymentStatusReport", ReplyAction="*")]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.GetPaymentStatusReportResponse> GetPaymentStatusReportAsync(MelvaLix.CALREBEXBankConnector.GetPaymentStatusReportRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/ImportTransfersInitiation", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(MelvaLix.CALREBEXBankConnector.Document2), Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/ImportTransfersInitiation", Name="Document", Namespace="urn:iso:std:iso:20022:tech:xsd:tsmt.016.001.03")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MelvaLix.CALREBEXBankConnector.ImportTransfersInitiationResponse ImportTransfersInitiation(MelvaLix.CALREBEXBankConnector.ImportTransfersInitiationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/ImportTransfersInitiation", ReplyAction="*")]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.ImportTransfersInitiationResponse> ImportTransfersInitiationAsync(MelvaLix.CALREBEXBankConnector.ImportTransfersInitiationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/FileTransferInitiation", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(MelvaLix.CALREBEXBankConnector.Document2), Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/FileTransferInitiation", Name="Document", Namespace="urn:iso:std:iso:20022:tech:xsd:tsmt.016.001.03")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MelvaLix.CALREBEXBankConnector.FileTransferInitiationResponse FileTransferInitiation(MelvaLix.CALREBEXBankConnector.FileTransferInitiationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/FileTransferInitiation", ReplyAction="*")]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.FileTransferInitiationResponse> FileTransferInitiationAsync(MelvaLix.CALREBEXBankConnector.FileTransferInitiationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/DomesticTransfer", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(MelvaLix.CALREBEXBankConnector.Document2), Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/DomesticTransfer", Name="Document", Namespace="urn:iso:std:iso:20022:tech:xsd:tsmt.016.001.03")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MelvaLix.CALREBEXBankConnector.DomesticTransferResponse DomesticTransfer(MelvaLix.CALREBEXBankConnector.DomesticTransferRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/DomesticTransfer", ReplyAction="*")]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.DomesticTransferResponse> DomesticTransferAsync(MelvaLix.CALREBEXBankConnector.DomesticTransferRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/CashWithdrawalTransfer", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(MelvaLix.CALREBEXBankConnector.Document2), Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/CashWithdrawalTransfer", Name="Document", Namespace="urn:iso:std:iso:20022:tech:xsd:tsmt.016.001.03")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MelvaLix.CALREBEXBankConnector.CashWithdrawalTransferResponse CashWithdrawalTransfer(MelvaLix.CALREBEXBankConnector.CashWithdrawalTransferRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/CashWithdrawalTransfer", ReplyAction="*")]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.CashWithdrawalTransferResponse> CashWithdrawalTransferAsync(MelvaLix.CALREBEXBankConnector.CashWithdrawalTransferRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/ForeignTransfer", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(MelvaLix.CALREBEXBankConnector.Document2), Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/ForeignTransfer", Name="Document", Namespace="urn:iso:std:iso:20022:tech:xsd:tsmt.016.001.03")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MelvaLix.CALREBEXBankConnector.ForeignTransferResponse ForeignTransfer(MelvaLix.CALREBEXBankConnector.ForeignTransferRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/ForeignTransfer", ReplyAction="*")]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.ForeignTransferResponse> ForeignTransferAsync(MelvaLix.CALREBEXBankConnector.ForeignTransferRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/InternalTransfer", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(MelvaLix.CALREBEXBankConnector.Document2), Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/InternalTransfer", Name="Document", Namespace="urn:iso:std:iso:20022:tech:xsd:tsmt.016.001.03")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MelvaLix.CALREBEXBankConnector.InternalTransferResponse InternalTransfer(MelvaLix.CALREBEXBankConnector.InternalTransferRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/InternalTransfer", ReplyAction="*")]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.InternalTransferResponse> InternalTransferAsync(MelvaLix.CALREBEXBankConnector.InternalTransferRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/SEPATransfer", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(MelvaLix.CALREBEXBankConnector.Document2), Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/SEPATransfer", Name="Document", Namespace="urn:iso:std:iso:20022:tech:xsd:tsmt.016.001.03")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MelvaLix.CALREBEXBankConnector.SEPATransferResponse SEPATransfer(MelvaLix.CALREBEXBankConnector.SEPATransferRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/SEPATransfer", ReplyAction="*")]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.SEPATransferResponse> SEPATransferAsync(MelvaLix.CALREBEXBankConnector.SEPATransferRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/MT101Transfer", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(MelvaLix.CALREBEXBankConnector.Document2), Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/MT101Transfer", Name="Document", Namespace="urn:iso:std:iso:20022:tech:xsd:tsmt.016.001.03")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MelvaLix.CALREBEXBankConnector.MT101TransferResponse MT101Transfer(MelvaLix.CALREBEXBankConnector.MT101TransferRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/MT101Transfer", ReplyAction="*")]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.MT101TransferResponse> MT101TransferAsync(MelvaLix.CALREBEXBankConnector.MT101TransferRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/DirectDebitInitiation", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(MelvaLix.CALREBEXBankConnector.Document2), Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/DirectDebitInitiation", Name="Document", Namespace="urn:iso:std:iso:20022:tech:xsd:tsmt.016.001.03")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MelvaLix.CALREBEXBankConnector.DirectDebitInitiationResponse DirectDebitInitiation(MelvaLix.CALREBEXBankConnector.DirectDebitInitiationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/DirectDebitInitiation", ReplyAction="*")]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.DirectDebitInitiationResponse> DirectDebitInitiationAsync(MelvaLix.CALREBEXBankConnector.DirectDebitInitiationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/GetExchangeRate", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(MelvaLix.CALREBEXBankConnector.Document2), Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/GetExchangeRate", Name="Document", Namespace="urn:iso:std:iso:20022:tech:xsd:tsmt.016.001.03")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MelvaLix.CALREBEXBankConnector.GetExchangeRateResponse GetExchangeRate(MelvaLix.CALREBEXBankConnector.GetExchangeRateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/GetExchangeRate", ReplyAction="*")]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.GetExchangeRateResponse> GetExchangeRateAsync(MelvaLix.CALREBEXBankConnector.GetExchangeRateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/ExchangeTransfer", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(MelvaLix.CALREBEXBankConnector.Document2), Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/ExchangeTransfer", Name="Document", Namespace="urn:iso:std:iso:20022:tech:xsd:tsmt.016.001.03")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MelvaLix.CALREBEXBankConnector.ExchangeTransferResponse ExchangeTransfer(MelvaLix.CALREBEXBankConnector.ExchangeTransferRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/ExchangeTransfer", ReplyAction="*")]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.ExchangeTransferResponse> ExchangeTransferAsync(MelvaLix.CALREBEXBankConnector.ExchangeTransferRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/GetIntrestRate", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(MelvaLix.CALREBEXBankConnector.Document2), Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/GetIntrestRate", Name="Document", Namespace="urn:iso:std:iso:20022:tech:xsd:tsmt.016.001.03")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MelvaLix.CALREBEXBankConnector.GetIntrestRateResponse GetIntrestRate(MelvaLix.CALREBEXBankConnector.GetIntrestRateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/GetIntrestRate", ReplyAction="*")]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.GetIntrestRateResponse> GetIntrestRateAsync(MelvaLix.CALREBEXBankConnector.GetIntrestRateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/DepositTransfer", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(MelvaLix.CALREBEXBankConnector.Document2), Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/DepositTransfer", Name="Document", Namespace="urn:iso:std:iso:20022:tech:xsd:tsmt.016.001.03")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MelvaLix.CALREBEXBankConnector.DepositTransferResponse DepositTransfer(MelvaLix.CALREBEXBankConnector.DepositTransferRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ca:std:cdc:tech:wsdl:cdc.ws.001.01/DepositTransfer", ReplyAction="*")]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.DepositTransferResponse> DepositTransferAsync(MelvaLix.CALREBEXBankConnector.DepositTransferRequest request);
    }
}
