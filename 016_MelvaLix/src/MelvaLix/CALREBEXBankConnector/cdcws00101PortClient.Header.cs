namespace MelvaLix.CALREBEXBankConnector {

    // The operations that the ING connector (014) calls with its CcsHeader, in the form svcutil gives
    // for a SOAP header: the header goes into the request message beside the body.
    public partial class cdcws00101PortClient {

        public GetAccountBalanceResponseType GetAccountBalance(CcsHeaderType CcsHeader, GetAccountBalanceRequestType GetAccountBalance1) {
            return ((cdcws00101Port)(this)).GetAccountBalance(new GetAccountBalanceRequest { CcsHeader = CcsHeader, GetAccountBalance = GetAccountBalance1 }).GetAccountBalanceResponse1;
        }

        public GetAccountReportResponseType GetAccountReport(CcsHeaderType CcsHeader, GetAccountReportRequestType GetAccountReport1) {
            return ((cdcws00101Port)(this)).GetAccountReport(new GetAccountReportRequest { CcsHeader = CcsHeader, GetAccountReport = GetAccountReport1 }).GetAccountReportResponse1;
        }

        public GetStatementResponseType GetStatement(CcsHeaderType CcsHeader, GetStatementRequestType GetStatement1) {
            return ((cdcws00101Port)(this)).GetStatement(new GetStatementRequest { CcsHeader = CcsHeader, GetStatement = GetStatement1 }).GetStatementResponse1;
        }

        public GetPaymentStatusReportResponseType GetPaymentStatusReport(CcsHeaderType CcsHeader, GetPaymentStatusReportRequestType GetPaymentStatusReport1) {
            return ((cdcws00101Port)(this)).GetPaymentStatusReport(new GetPaymentStatusReportRequest { CcsHeader = CcsHeader, GetPaymentStatusReport = GetPaymentStatusReport1 }).GetPaymentStatusReportResponse1;
        }

        public GetPaymentStatusReportResponseType DomesticTransfer(CcsHeaderType CcsHeader, TransferRequestType DomesticTransfer1) {
            return ((cdcws00101Port)(this)).DomesticTransfer(new DomesticTransferRequest { CcsHeader = CcsHeader, DomesticTransfer = DomesticTransfer1 }).DomesticTransferResponse1;
        }

        public GetPaymentStatusReportResponseType ForeignTransfer(CcsHeaderType CcsHeader, TransferRequestType ForeignTransfer1) {
            return ((cdcws00101Port)(this)).ForeignTransfer(new ForeignTransferRequest { CcsHeader = CcsHeader, ForeignTransfer = ForeignTransfer1 }).ForeignTransferResponse1;
        }
    }
}
