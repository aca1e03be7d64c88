namespace MelvaLix.CALREBEXBankConnector {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class cdcws00101PortClient : System.ServiceModel.ClientBase<MelvaLix.CALREBEXBankConnector.cdcws00101Port>, cdcws00101Port {
        
        public cdcws00101PortClient() {
        }
        
        public cdcws00101PortClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public cdcws00101PortClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public cdcws00101PortClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public cdcws00101PortClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MelvaLix.CALREBEXBankConnector.GetAccountBalanceResponse MelvaLix.CALREBEXBankConnector.cdcws00101Port.GetAccountBalance(MelvaLix.CALREBEXBankConnector.GetAccountBalanceRequest request) {
            return base.Channel.GetAccountBalance(request);
        }
        
        public MelvaLix.CALREBEXBankConnector.GetAccountBalanceResponseType GetAccountBalance(MelvaLix.CALREBEXBankConnector.GetAccountBalanceRequestType GetAccountBalance1) {
            MelvaLix.CALREBEXBankConnector.GetAccountBalanceRequest inValue = new MelvaLix.CALREBEXBankConnector.GetAccountBalanceRequest();
            inValue.GetAccountBalance = GetAccountBalance1;
            MelvaLix.CALREBEXBankConnector.GetAccountBalanceResponse retVal = ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).GetAccountBalance(inValue);
            return retVal.GetAccountBalanceResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.GetAccountBalanceResponse> MelvaLix.CALREBEXBankConnector.cdcws00101Port.GetAccountBalanceAsync(MelvaLix.CALREBEXBankConnector.GetAccountBalanceRequest request) {
            return base.Channel.GetAccountBalanceAsync(request);
        }
        
        public System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.GetAccountBalanceResponse> GetAccountBalanceAsync(MelvaLix.CALREBEXBankConnector.GetAccountBalanceRequestType GetAccountBalance) {
            MelvaLix.CALREBEXBankConnector.GetAccountBalanceRequest inValue = new MelvaLix.CALREBEXBankConnector.GetAccountBalanceRequest();
            inValue.GetAccountBalance = GetAccountBalance;
            return ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).GetAccountBalanceAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MelvaLix.CALREBEXBankConnector.GetAccountReportResponse MelvaLix.CALREBEXBankConnector.cdcws00101Port.GetAccountReport(MelvaLix.CALREBEXBankConnector.GetAccountReportRequest request) {
            return base.Channel.GetAccountReport(request);
        }
        
        public MelvaLix.CALREBEXBankConnector.GetAccountReportResponseType GetAccountReport(MelvaLix.CALREBEXBankConnector.GetAccountReportRequestType GetAccountReport1) {
            MelvaLix.CALREBEXBankConnector.GetAccountReportRequest inValue = new MelvaLix.CALREBEXBankConnector.GetAccountReportRequest();
            inValue.GetAccountReport = GetAccountReport1;
            MelvaLix.CALREBEXBankConnector.GetAccountReportResponse retVal = ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).GetAccountReport(inValue);
            return retVal.GetAccountReportResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.GetAccountReportResponse> MelvaLix.CALREBEXBankConnector.cdcws00101Port.GetAccountReportAsync(MelvaLix.CALREBEXBankConnector.GetAccountReportRequest request) {
            return base.Channel.GetAccountReportAsync(request);
        }
        
        public System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.GetAccountReportResponse> GetAccountReportAsync(MelvaLix.CALREBEXBankConnector.GetAccountReportRequestType GetAccountReport) {
            MelvaLix.CALREBEXBankConnector.GetAccountReportRequest inValue = new MelvaLix.CALREBEXBankConnector.GetAccountReportRequest();
            inValue.GetAccountReport = GetAccountReport;
            return ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).GetAccountReportAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MelvaLix.CALREBEXBankConnector.GetIncrementalAccountReportResponse MelvaLix.CALREBEXBankConnector.cdcws00101Port.GetIncrementalAccountReport(MelvaLix.CALREBEXBankConnector.GetIncrementalAccountReportRequest request) {
            return base.Channel.GetIncrementalAccountReport(request);
        }
        
        public MelvaLix.CALREBEXBankConnector.GetAccountReportResponseType GetIncrementalAccountReport(MelvaLix.CALREBEXBankConnector.GetAccountReportRequestType GetIncrementalAccountReport1) {
            MelvaLix.CALREBEXBankConnector.GetIncrementalAccountReportRequest inValue = new MelvaLix.CALREBEXBankConnector.GetIncrementalAccountReportRequest();
            inValue.GetIncrementalAccountReport = GetIncrementalAccountReport1;
            MelvaLix.CALREBEXBankConnector.GetIncrementalAccountReportResponse retVal = ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).GetIncrementalAccountReport(inValue);
            return retVal.GetIncrementalAccountReportResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.GetIncrementalAccountReportResponse> MelvaLix.CALREBEXBankConnector.cdcws00101Port.GetIncrementalAccountReportAsync(MelvaLix.CALREBEXBankConnector.GetIncrementalAccountReportRequest request) {
            return base.Channel.GetIncrementalAccountReportAsync(request);
        }
        
        public System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.GetIncrementalAccountReportResponse> GetIncrementalAccountReportAsync(MelvaLix.CALREBEXBankConnector.GetAccountReportRequestType GetIncrementalAccountReport) {
            MelvaLix.CALREBEXBankConnector.GetIncrementalAccountReportRequest inValue = new MelvaLix.CALREBEXBankConnector.GetIncrementalAccountReportRequest();
            inValue.GetIncrementalAccountReport = GetIncrementalAccountReport;
            return ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).GetIncrementalAccountReportAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MelvaLix.CALREBEXBankConnector.GetStatementResponse MelvaLix.CALREBEXBankConnector.cdcws00101Port.GetStatement(MelvaLix.CALREBEXBankConnector.GetStatementRequest request) {
            return base.Channel.GetStatement(request);
        }
        
        public MelvaLix.CALREBEXBankConnector.GetStatementResponseType GetStatement(MelvaLix.CALREBEXBankConnector.GetStatementRequestType GetStatement1) {
            MelvaLix.CALREBEXBankConnector.GetStatementRequest inValue = new MelvaLix.CALREBEXBankConnector.GetStatementRequest();
            inValue.GetStatement = GetStatement1;
            MelvaLix.CALREBEXBankConnector.GetStatementResponse retVal = ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).GetStatement(inValue);
            return retVal.GetStatementResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.GetStatementResponse> MelvaLix.CALREBEXBankConnector.cdcws00101Port.GetStatementAsync(MelvaLix.CALREBEXBankConnector.GetStatementRequest request) {
            return base.Channel.GetStatementAsync(request);
        }
        
        public System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.GetStatementResponse> GetStatementAsync(MelvaLix.CALREBEXBankConnector.GetStatementRequestType GetStatement) {
            MelvaLix.CALREBEXBankConnector.GetStatementRequest inValue = new MelvaLix.CALREBEXBankConnector.GetStatementRequest();
            inValue.GetStatement = GetStatement;
            return ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).GetStatementAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MelvaLix.CALREBEXBankConnector.GetDocumentListResponse MelvaLix.CALREBEXBankConnector.cdcws00101Port.GetDocumentList(MelvaLix.CALREBEXBankConnector.GetDocumentListRequest request) {
            return base.Channel.GetDocumentList(request);
        }
        
        public MelvaLix.CALREBEXBankConnector.DocumentListResponseType GetDocumentList(MelvaLix.CALREBEXBankConnector.GetDocumentListType GetDocumentList1) {
            MelvaLix.CALREBEXBankConnector.GetDocumentListRequest inValue = new MelvaLix.CALREBEXBankConnector.GetDocumentListRequest();
            inValue.GetDocumentList = GetDocumentList1;
            MelvaLix.CALREBEXBankConnector.GetDocumentListResponse retVal = ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).GetDocumentList(inValue);
            return retVal.GetDocumentListResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.GetDocumentListResponse> MelvaLix.CALREBEXBankConnector.cdcws00101Port.GetDocumentListAsync(MelvaLix.CALREBEXBankConnector.GetDocumentListRequest request) {
            return base.Channel.GetDocumentListAsync(request);
        }
        
        public System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.GetDocumentListResponse> GetDocumentListAsync(MelvaLix.CALREBEXBankConnector.GetDocumentListType GetDocumentList) {
            MelvaLix.CALREBEXBankConnector.GetDocumentListRequest inValue = new MelvaLix.CALREBEXBankConnector.GetDocumentListRequest();
            inValue.GetDocumentList = GetDocumentList;
            return ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).GetDocumentListAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MelvaLix.CALREBEXBankConnector.PrepareReportResponse MelvaLix.CALREBEXBankConnector.cdcws00101Port.PrepareReport(MelvaLix.CALREBEXBankConnector.PrepareReportRequest request) {
            return base.Channel.PrepareReport(request);
        }
        
        public MelvaLix.CALREBEXBankConnector.PrepareReportResponseType PrepareReport(MelvaLix.CALREBEXBankConnector.PrepareReportType PrepareReport1) {
            MelvaLix.CALREBEXBankConnector.PrepareReportRequest inValue = new MelvaLix.CALREBEXBankConnector.PrepareReportRequest();
            inValue.PrepareReport = PrepareReport1;
            MelvaLix.CALREBEXBankConnector.PrepareReportResponse retVal = ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).PrepareReport(inValue);
            return retVal.PrepareReportResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.PrepareReportResponse> MelvaLix.CALREBEXBankConnector.cdcws00101Port.PrepareReportAsync(MelvaLix.CALREBEXBankConnector.PrepareReportRequest request) {
            return base.Channel.PrepareReportAsync(request);
        }
        
        public System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.PrepareReportResponse> PrepareReportAsync(MelvaLix.CALREBEXBankConnector.PrepareReportType PrepareReport) {
            MelvaLix.CALREBEXBankConnector.PrepareReportRequest inValue = new MelvaLix.CALREBEXBankConnector.PrepareReportRequest();
            inValue.PrepareReport = PrepareReport;
            return ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).PrepareReportAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MelvaLix.CALREBEXBankConnector.GetDocumentResponse MelvaLix.CALREBEXBankConnector.cdcws00101Port.GetDocument(MelvaLix.CALREBEXBankConnector.GetDocumentRequest request) {
            return base.Channel.GetDocument(request);
        }
        
        public MelvaLix.CALREBEXBankConnector.GetDocumentResponseType GetDocument(MelvaLix.CALREBEXBankConnector.GetDocumentType GetDocument1) {
            MelvaLix.CALREBEXBankConnector.GetDocumentRequest inValue = new MelvaLix.CALREBEXBankConnector.GetDocumentRequest();
            inValue.GetDocument = GetDocument1;
            MelvaLix.CALREBEXBankConnector.GetDocumentResponse retVal = ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).GetDocument(inValue);
            return retVal.GetDocumentResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.GetDocumentResponse> MelvaLix.CALREBEXBankConnector.cdcws00101Port.GetDocumentAsync(MelvaLix.CALREBEXBankConnector.GetDocumentRequest request) {
            return base.Channel.GetDocumentAsync(request);
        }
        
        public System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.GetDocumentResponse> GetDocumentAsync(MelvaLix.CALREBEXBankConnector.GetDocumentType GetDocument) {
            MelvaLix.CALREBEXBankConnector.GetDocumentRequest inValue = new MelvaLix.CALREBEXBankConnector.GetDocumentRequest();
            inValue.GetDocument = GetDocument;
            return ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).GetDocumentAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MelvaLix.CALREBEXBankConnector.GetPaymentStatusReportResponse MelvaLix.CALREBEXBankConnector.cdcws00101Port.GetPaymentStatusReport(MelvaLix.CALREBEXBankConnector.GetPaymentStatusReportRequest request) {
            return base.Channel.GetPaymentStatusReport(request);
        }
        
        public MelvaLix.CALREBEXBankConnector.GetPaymentStatusReportResponseType GetPaymentStatusReport(MelvaLix.CALREBEXBankConnector.GetPaymentStatusReportRequestType GetPaymentStatusReport1) {
            MelvaLix.CALREBEXBankConnector.GetPaymentStatusReportRequest inValue = new MelvaLix.CALREBEXBankConnector.GetPaymentStatusReportRequest();
            inValue.GetPaymentStatusReport = GetPaymentStatusReport1;
            MelvaLix.CALREBEXBankConnector.GetPaymentStatusReportResponse retVal = ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).GetPaymentStatusReport(inValue);
            return retVal.GetPaymentStatusReportResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.GetPaymentStatusReportResponse> MelvaLix.CALREBEXBankConnector.cdcws00101Port.GetPaymentStatusReportAsync(MelvaLix.CALREBEXBankConnector.GetPaymentStatusReportRequest request) {
            return base.Channel.GetPaymentStatusReportAsync(request);
        }
        
        public System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.GetPaymentStatusReportResponse> GetPaymentStatusReportAsync(MelvaLix.CALREBEXBankConnector.GetPaymentStatusReportRequestType GetPaymentStatusReport) {
            MelvaLix.CALREBEXBankConnector.GetPaymentStatusReportRequest inValue = new MelvaLix.CALREBEXBankConnector.GetPaymentStatusReportRequest();
            inValue.GetPaymentStatusReport = GetPaymentStatusReport;
            return ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).GetPaymentStatusReportAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MelvaLix.CALREBEXBankConnector.ImportTransfersInitiationResponse MelvaLix.CALREBEXBankConnector.cdcws00101Port.ImportTransfersInitiation(MelvaLix.CALREBEXBankConnector.ImportTransfersInitiationRequest request) {
            return base.Channel.ImportTransfersInitiation(request);
        }
        
        public MelvaLix.CALREBEXBankConnector.ImportTransfersInitiationResponseType ImportTransfersInitiation(MelvaLix.CALREBEXBankConnector.ImportTransfersInitiationRequestType ImportTransfersInitiation1) {
            MelvaLix.CALREBEXBankConnector.ImportTransfersInitiationRequest inValue = new MelvaLix.CALREBEXBankConnector.ImportTransfersInitiationRequest();
            inValue.ImportTransfersInitiation = ImportTransfersInitiation1;
            MelvaLix.CALREBEXBankConnector.ImportTransfersInitiationResponse retVal = ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).ImportTransfersInitiation(inValue);
            return retVal.ImportTransfersInitiationResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.ImportTransfersInitiationResponse> MelvaLix.CALREBEXBankConnector.cdcws00101Port.ImportTransfersInitiationAsync(MelvaLix.CALREBEXBankConnector.ImportTransfersInitiationRequest request) {
            return base.Channel.ImportTransfersInitiationAsync(request);
        }
        
        public System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.ImportTransfersInitiationResponse> ImportTransfersInitiationAsync(MelvaLix.CALREBEXBankConnector.ImportTransfersInitiationRequestType ImportTransfersInitiation) {
            MelvaLix.CALREBEXBankConnector.ImportTransfersInitiationRequest inValue = new MelvaLix.CALREBEXBankConnector.ImportTransfersInitiationRequest();
            inValue.ImportTransfersInitiation = ImportTransfersInitiation;
            return ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).ImportTransfersInitiationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MelvaLix.CALREBEXBankConnector.FileTransferInitiationResponse MelvaLix.CALREBEXBankConnector.cdcws00101Port.FileTransferInitiation(MelvaLix.CALREBEXBankConnector.FileTransferInitiationRequest request) {
            return base.Channel.FileTransferInitiation(request);
        }
        
        public MelvaLix.CALREBEXBankConnector.FileTransferInitiationResponseType FileTransferInitiation(MelvaLix.CALREBEXBankConnector.FileTransferInitiationRequestType FileTransferInitiation1) {
            MelvaLix.CALREBEXBankConnector.FileTransferInitiationRequest inValue = new MelvaLix.CALREBEXBankConnector.FileTransferInitiationRequest();
            inValue.FileTransferInitiation = FileTransferInitiation1;
            MelvaLix.CALREBEXBankConnector.FileTransferInitiationResponse retVal = ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).FileTransferInitiation(inValue);
            return retVal.FileTransferInitiationResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.FileTransferInitiationResponse> MelvaLix.CALREBEXBankConnector.cdcws00101Port.FileTransferInitiationAsync(MelvaLix.CALREBEXBankConnector.FileTransferInitiationRequest request) {
            return base.Channel.FileTransferInitiationAsync(request);
        }
        
        public System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.FileTransferInitiationResponse> FileTransferInitiationAsync(MelvaLix.CALREBEXBankConnector.FileTransferInitiationRequestType FileTransferInitiation) {
            MelvaLix.CALREBEXBankConnector.FileTransferInitiationRequest inValue = new MelvaLix.CALREBEXBankConnector.FileTransferInitiationRequest();
            inValue.FileTransferInitiation = FileTransferInitiation;
            return ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).FileTransferInitiationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MelvaLix.CALREBEXBankConnector.DomesticTransferResponse MelvaLix.CALREBEXBankConnector.cdcws00101Port.DomesticTransfer(MelvaLix.CALREBEXBankConnector.DomesticTransferRequest request) {
            return base.Channel.DomesticTransfer(request);
        }
        
        public MelvaLix.CALREBEXBankConnector.GetPaymentStatusReportResponseType DomesticTransfer(MelvaLix.CALREBEXBankConnector.TransferRequestType DomesticTransfer1) {
            MelvaLix.CALREBEXBankConnector.DomesticTransferRequest inValue = new MelvaLix.CALREBEXBankConnector.DomesticTransferRequest();
            inValue.DomesticTransfer = DomesticTransfer1;
            MelvaLix.CALREBEXBankConnector.DomesticTransferResponse retVal = ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).DomesticTransfer(inValue);
            return retVal.DomesticTransferResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.DomesticTransferResponse> MelvaLix.CALREBEXBankConnector.cdcws00101Port.DomesticTransferAsync(MelvaLix.CALREBEXBankConnector.DomesticTransferRequest request) {
            return base.Channel.DomesticTransferAsync(request);
        }
        
        public System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.DomesticTransferResponse> DomesticTransferAsync(MelvaLix.CALREBEXBankConnector.TransferRequestType DomesticTransfer) {
            MelvaLix.CALREBEXBankConnector.DomesticTransferRequest inValue = new MelvaLix.CALREBEXBankConnector.DomesticTransferRequest();
            inValue.DomesticTransfer = DomesticTransfer;
            return ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).DomesticTransferAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MelvaLix.CALREBEXBankConnector.CashWithdrawalTransferResponse MelvaLix.CALREBEXBankConnector.cdcws00101Port.CashWithdrawalTransfer(MelvaLix.CALREBEXBankConnector.CashWithdrawalTransferRequest request) {
            return base.Channel.CashWithdrawalTransfer(request);
        }
        
        public MelvaLix.CALREBEXBankConnector.GetPaymentStatusReportResponseType CashWithdrawalTransfer(MelvaLix.CALREBEXBankConnector.TransferRequestType CashWithdrawalTransfer1) {
            MelvaLix.CALREBEXBankConnector.CashWithdrawalTransferRequest inValue = new MelvaLix.CALREBEXBankConnector.CashWithdrawalTransferRequest();
            inValue.CashWithdrawalTransfer = CashWithdrawalTransfer1;
            MelvaLix.CALREBEXBankConnector.CashWithdrawalTransferResponse retVal = ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).CashWithdrawalTransfer(inValue);
            return retVal.CashWithdrawalTransferResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.CashWithdrawalTransferResponse> MelvaLix.CALREBEXBankConnector.cdcws00101Port.CashWithdrawalTransferAsync(MelvaLix.CALREBEXBankConnector.CashWithdrawalTransferRequest request) {
            return base.Channel.CashWithdrawalTransferAsync(request);
        }
        
        public System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.CashWithdrawalTransferResponse> CashWithdrawalTransferAsync(MelvaLix.CALREBEXBankConnector.TransferRequestType CashWithdrawalTransfer) {
            MelvaLix.CALREBEXBankConnector.CashWithdrawalTransferRequest inValue = new MelvaLix.CALREBEXBankConnector.CashWithdrawalTransferRequest();
            inValue.CashWithdrawalTransfer = CashWithdrawalTransfer;
            return ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).CashWithdrawalTransferAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MelvaLix.CALREBEXBankConnector.ForeignTransferResponse MelvaLix.CALREBEXBankConnector.cdcws00101Port.ForeignTransfer(MelvaLix.CALREBEXBankConnector.ForeignTransferRequest request) {
            return base.Channel.ForeignTransfer(request);
        }
        
        public MelvaLix.CALREBEXBankConnector.GetPaymentStatusReportResponseType ForeignTransfer(MelvaLix.CALREBEXBankConnector.TransferRequestType ForeignTransfer1) {
            MelvaLix.CALREBEXBankConnector.ForeignTransferRequest inValue = new MelvaLix.CALREBEXBankConnector.ForeignTransferRequest();
            inValue.ForeignTransfer = ForeignTransfer1;
            MelvaLix.CALREBEXBankConnector.ForeignTransferResponse retVal = ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).ForeignTransfer(inValue);
            return retVal.ForeignTransferResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.ForeignTransferResponse> MelvaLix.CALREBEXBankConnector.cdcws00101Port.ForeignTransferAsync(MelvaLix.CALREBEXBankConnector.ForeignTransferRequest request) {
            return base.Channel.ForeignTransferAsync(request);
        }
        
        public System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.ForeignTransferResponse> ForeignTransferAsync(MelvaLix.CALREBEXBankConnector.TransferRequestType ForeignTransfer) {
            MelvaLix.CALREBEXBankConnector.ForeignTransferRequest inValue = new MelvaLix.CALREBEXBankConnector.ForeignTransferRequest();
            inValue.ForeignTransfer = ForeignTransfer;
            return ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).ForeignTransferAsync(inValue);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MelvaLix.CALREBEXBankConnector.InternalTransferResponse MelvaLix.CALREBEXBankConnector.cdcws00101Port.InternalTransfer(MelvaLix.CALREBEXBankConnector.InternalTransferRequest request) {
            return base.Channel.InternalTransfer(request);
        }
        
        public MelvaLix.CALREBEXBankConnector.GetPaymentStatusReportResponseType InternalTransfer(MelvaLix.CALREBEXBankConnector.TransferRequestType InternalTransfer1) {
            MelvaLix.CALREBEXBankConnector.InternalTransferRequest inValue = new MelvaLix.CALREBEXBankConnector.InternalTransferRequest();
            inValue.InternalTransfer = InternalTransfer1;
            MelvaLix.CALREBEXBankConnector.InternalTransferResponse retVal = ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).InternalTransfer(inValue);
            return retVal.InternalTransferResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.InternalTransferResponse> MelvaLix.CALREBEXBankConnector.cdcws00101Port.InternalTransferAsync(MelvaLix.CALREBEXBankConnector.InternalTransferRequest request) {
            return base.Channel.InternalTransferAsync(request);
        }
        
        public System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.InternalTransferResponse> InternalTransferAsync(MelvaLix.CALREBEXBankConnector.TransferRequestType InternalTransfer) {
            MelvaLix.CALREBEXBankConnector.InternalTransferRequest inValue = new MelvaLix.CALREBEXBankConnector.InternalTransferRequest();
            inValue.InternalTransfer = InternalTransfer;
            return ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).InternalTransferAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MelvaLix.CALREBEXBankConnector.SEPATransferResponse MelvaLix.CALREBEXBankConnector.cdcws00101Port.SEPATransfer(MelvaLix.CALREBEXBankConnector.SEPATransferRequest request) {
            return base.Channel.SEPATransfer(request);
        }
        
        public MelvaLix.CALREBEXBankConnector.GetPaymentStatusReportResponseType SEPATransfer(MelvaLix.CALREBEXBankConnector.TransferRequestType SEPATransfer1) {
            MelvaLix.CALREBEXBankConnector.SEPATransferRequest inValue = new MelvaLix.CALREBEXBankConnector.SEPATransferRequest();
            inValue.SEPATransfer = SEPATransfer1;
            MelvaLix.CALREBEXBankConnector.SEPATransferResponse retVal = ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).SEPATransfer(inValue);
            return retVal.SEPATransferResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.SEPATransferResponse> MelvaLix.CALREBEXBankConnector.cdcws00101Port.SEPATransferAsync(MelvaLix.CALREBEXBankConnector.SEPATransferRequest request) {
            return base.Channel.SEPATransferAsync(request);
        }
        
        public System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.SEPATransferResponse> SEPATransferAsync(MelvaLix.CALREBEXBankConnector.TransferRequestType SEPATransfer) {
            MelvaLix.CALREBEXBankConnector.SEPATransferRequest inValue = new MelvaLix.CALREBEXBankConnector.SEPATransferRequest();
            inValue.SEPATransfer = SEPATransfer;
            return ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).SEPATransferAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MelvaLix.CALREBEXBankConnector.MT101TransferResponse MelvaLix.CALREBEXBankConnector.cdcws00101Port.MT101Transfer(MelvaLix.CALREBEXBankConnector.MT101TransferRequest request) {
            return base.Channel.MT101Transfer(request);
        }
        
        public MelvaLix.CALREBEXBankConnector.GetPaymentStatusReportResponseType MT101Transfer(MelvaLix.CALREBEXBankConnector.TransferRequestType MT101Transfer1) {
            MelvaLix.CALREBEXBankConnector.MT101TransferRequest inValue = new MelvaLix.CALREBEXBankConnector.MT101TransferRequest();
            inValue.MT101Transfer = MT101Transfer1;
            MelvaLix.CALREBEXBankConnector.MT101TransferResponse retVal = ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).MT101Transfer(inValue);
            return retVal.MT101TransferResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.MT101TransferResponse> MelvaLix.CALREBEXBankConnector.cdcws00101Port.MT101TransferAsync(MelvaLix.CALREBEXBankConnector.MT101TransferRequest request) {
            return base.Channel.MT101TransferAsync(request);
        }
        
        public System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.MT101TransferResponse> MT101TransferAsync(MelvaLix.CALREBEXBankConnector.TransferRequestType MT101Transfer) {
            MelvaLix.CALREBEXBankConnector.MT101TransferRequest inValue = new MelvaLix.CALREBEXBankConnector.MT101TransferRequest();
            inValue.MT101Transfer = MT101Transfer;
            return ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).MT101TransferAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MelvaLix.CALREBEXBankConnector.DirectDebitInitiationResponse MelvaLix.CALREBEXBankConnector.cdcws00101Port.DirectDebitInitiation(MelvaLix.CALREBEXBankConnector.DirectDebitInitiationRequest request) {
            return base.Channel.DirectDebitInitiation(request);
        }
        
        public MelvaLix.CALREBEXBankConnector.GetPaymentStatusReportResponseType DirectDebitInitiation(MelvaLix.CALREBEXBankConnector.DirectDebitInitiationRequestType DirectDebitInitiation1) {
            MelvaLix.CALREBEXBankConnector.DirectDebitInitiationRequest inValue = new MelvaLix.CALREBEXBankConnector.DirectDebitInitiationRequest();
            inValue.DirectDebitInitiation = DirectDebitInitiation1;
            MelvaLix.CALREBEXBankConnector.DirectDebitInitiationResponse retVal = ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).DirectDebitInitiation(inValue);
            return retVal.DirectDebitInitiationResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.DirectDebitInitiationResponse> MelvaLix.CALREBEXBankConnector.cdcws00101Port.DirectDebitInitiationAsync(MelvaLix.CALREBEXBankConnector.DirectDebitInitiationRequest request) {
            return base.Channel.DirectDebitInitiationAsync(request);
        }
        
        public System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.DirectDebitInitiationResponse> DirectDebitInitiationAsync(MelvaLix.CALREBEXBankConnector.DirectDebitInitiationRequestType DirectDebitInitiation) {
            MelvaLix.CALREBEXBankConnector.DirectDebitInitiationRequest inValue = new MelvaLix.CALREBEXBankConnector.DirectDebitInitiationRequest();
            inValue.DirectDebitInitiation = DirectDebitInitiation;
            return ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).DirectDebitInitiationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MelvaLix.CALREBEXBankConnector.GetExchangeRateResponse MelvaLix.CALREBEXBankConnector.cdcws00101Port.GetExchangeRate(MelvaLix.CALREBEXBankConnector.GetExchangeRateRequest request) {
            return base.Channel.GetExchangeRate(request);
        }
        
        public MelvaLix.CALREBEXBankConnector.GetExchangeRateResponseType GetExchangeRate(MelvaLix.CALREBEXBankConnector.GetExchangeRateRequestType GetExchangeRate1) {
            MelvaLix.CALREBEXBankConnector.GetExchangeRateRequest inValue = new MelvaLix.CALREBEXBankConnector.GetExchangeRateRequest();
            inValue.GetExchangeRate = GetExchangeRate1;
            MelvaLix.CALREBEXBankConnector.GetExchangeRateResponse retVal = ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).GetExchangeRate(inValue);
            return retVal.GetExchangeRateResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.GetExchangeRateResponse> MelvaLix.CALREBEXBankConnector.cdcws00101Port.GetExchangeRateAsync(MelvaLix.CALREBEXBankConnector.GetExchangeRateRequest request) {
            return base.Channel.GetExchangeRateAsync(request);
        }
        
        public System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.GetExchangeRateResponse> GetExchangeRateAsync(MelvaLix.CALREBEXBankConnector.GetExchangeRateRequestType GetExchangeRate) {
            MelvaLix.CALREBEXBankConnector.GetExchangeRateRequest inValue = new MelvaLix.CALREBEXBankConnector.GetExchangeRateRequest();
            inValue.GetExchangeRate = GetExchangeRate;
            return ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).GetExchangeRateAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MelvaLix.CALREBEXBankConnector.ExchangeTransferResponse MelvaLix.CALREBEXBankConnector.cdcws00101Port.ExchangeTransfer(MelvaLix.CALREBEXBankConnector.ExchangeTransferRequest request) {
            return base.Channel.ExchangeTransfer(request);
        }
        
        public MelvaLix.CALREBEXBankConnector.ExchangeTransferResponseType ExchangeTransfer(MelvaLix.CALREBEXBankConnector.ExchangeTransferRequestType ExchangeTransfer1) {
            MelvaLix.CALREBEXBankConnector.ExchangeTransferRequest inValue = new MelvaLix.CALREBEXBankConnector.ExchangeTransferRequest();
            inValue.ExchangeTransfer = ExchangeTransfer1;
            MelvaLix.CALREBEXBankConnector.ExchangeTransferResponse retVal = ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).ExchangeTransfer(inValue);
            return retVal.ExchangeTransferResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.ExchangeTransferResponse> MelvaLix.CALREBEXBankConnector.cdcws00101Port.ExchangeTransferAsync(MelvaLix.CALREBEXBankConnector.ExchangeTransferRequest request) {
            return base.Channel.ExchangeTransferAsync(request);
        }
        
        public System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.ExchangeTransferResponse> ExchangeTransferAsync(MelvaLix.CALREBEXBankConnector.ExchangeTransferRequestType ExchangeTransfer) {
            MelvaLix.CALREBEXBankConnector.ExchangeTransferRequest inValue = new MelvaLix.CALREBEXBankConnector.ExchangeTransferRequest();
            inValue.ExchangeTransfer = ExchangeTransfer;
            return ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).ExchangeTransferAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MelvaLix.CALREBEXBankConnector.GetIntrestRateResponse MelvaLix.CALREBEXBankConnector.cdcws00101Port.GetIntrestRate(MelvaLix.CALREBEXBankConnector.GetIntrestRateRequest request) {
            return base.Channel.GetIntrestRate(request);
        }
        
        public MelvaLix.CALREBEXBankConnector.GetIntrestRateResponseType GetIntrestRate(MelvaLix.CALREBEXBankConnector.GetIntrestRateRequestType GetIntrestRate1) {
            MelvaLix.CALREBEXBankConnector.GetIntrestRateRequest inValue = new MelvaLix.CALREBEXBankConnector.GetIntrestRateRequest();
            inValue.GetIntrestRate = GetIntrestRate1;
            MelvaLix.CALREBEXBankConnector.GetIntrestRateResponse retVal = ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).GetIntrestRate(inValue);
            return retVal.GetIntrestRateResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.GetIntrestRateResponse> MelvaLix.CALREBEXBankConnector.cdcws00101Port.GetIntrestRateAsync(MelvaLix.CALREBEXBankConnector.GetIntrestRateRequest request) {
            return base.Channel.GetIntrestRateAsync(request);
        }
        
        public System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.GetIntrestRateResponse> GetIntrestRateAsync(MelvaLix.CALREBEXBankConnector.GetIntrestRateRequestType GetIntrestRate) {
            MelvaLix.CALREBEXBankConnector.GetIntrestRateRequest inValue = new MelvaLix.CALREBEXBankConnector.GetIntrestRateRequest();
            inValue.GetIntrestRate = GetIntrestRate;
            return ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).GetIntrestRateAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MelvaLix.CALREBEXBankConnector.DepositTransferResponse MelvaLix.CALREBEXBankConnector.cdcws00101Port.DepositTransfer(MelvaLix.CALREBEXBankConnector.DepositTransferRequest request) {
            return base.Channel.DepositTransfer(request);
        }
        
        public MelvaLix.CALREBEXBankConnector.DepositTransferResponseType DepositTransfer(MelvaLix.CALREBEXBankConnector.DepositTransferRequestType DepositTransfer1) {
            MelvaLix.CALREBEXBankConnector.DepositTransferRequest inValue = new MelvaLix.CALREBEXBankConnector.DepositTransferRequest();
            inValue.DepositTransfer = DepositTransfer1;
            MelvaLix.CALREBEXBankConnector.DepositTransferResponse retVal = ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).DepositTransfer(inValue);
            return retVal.DepositTransferResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.DepositTransferResponse> MelvaLix.CALREBEXBankConnector.cdcws00101Port.DepositTransferAsync(MelvaLix.CALREBEXBankConnector.DepositTransferRequest request) {
            return base.Channel.DepositTransferAsync(request);
        }
        
        public System.Threading.Tasks.Task<MelvaLix.CALREBEXBankConnector.DepositTransferResponse> DepositTransferAsync(MelvaLix.CALREBEXBankConnector.DepositTransferRequestType DepositTransfer) {
            MelvaLix.CALREBEXBankConnector.DepositTransferRequest inValue = new MelvaLix.CALREBEXBankConnector.DepositTransferRequest();
            inValue.DepositTransfer = DepositTransfer;
            return ((MelvaLix.CALREBEXBankConnector.cdcws00101Port)(this)).DepositTransferAsync(inValue);
        }
    }
}
