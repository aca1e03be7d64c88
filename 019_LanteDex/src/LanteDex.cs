using System;
using System.Xml;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Collections.Generic;
using System.ServiceModel.Description;
using LanteDex.DataStructures;

namespace LanteDex
{
    public interface CDCInterface
    {
        GetAccountBalanceResponse GetAccountBalance(ItemChoiceType ItemChoiceType, string AccountNo);
        CancelTransactionResponse CancelTransaction(long PrtryRef);
        GetAccountReportResponse GetAccountReport(string RachunekIBAN, DateTime startDate, DateTime endDate);
        GetStatementResponse GetStatement(string RachunekIBAN, DateTime DataWyciagu);
        List<GetStatementResponse> GetStatementByPeriod(string RachunekIBAN, DateTime DataOd, DateTime DataDo);
        GetPaymentStatusReportResponse GetPaymentStatusReport(string OrgMessageId);
        GetPaymentStatusReportResponse ForeignTransfer(PaymentMethod3Code paymentMethod
        , DateTime MadeDate
        , string InicajtorZlecenia
        , string InicajtorId
        , string ZleceniodawcaNazwa
        , string ZleceniodawcaKraj
        , string[] ZleceniodawcaAdres
        , string ZleceniodawcaRachunekIBAN
        , string ZleceniodawcaSWIFT
        , string InformacjaDodatkowa
        , string EndToEndId
        , decimal Amount
        , string KontrahentNazwa
        , string KontrahentKraj
        , string[] KontrahentAdres
        , string KontrahentKraj_OfRes
        , string KontrahentNrRachunku
        , string TytulPrzelewu
        , Priority2Code1 Priority
        , ChargeBearerType1Code2 RozliczenieOplat
        , string BankKontrahentNazwa
        , string BankKontrahentKraj
        , string[] BankKontrahentAdres
        , string KodTypuPlatnosci
        , string Waluta
        , string OsobaDoKontaktuImieINazwisko
        , string OsobaDoKontaktuEmail
        , string InstrukcjeDlaBankuZleceniodawcy
        , string KH_SWIFT);

        GetPaymentStatusReportResponse DomesticTransfer(PaymentMethod3Code MetodaPlatnosci
        , DateTime Data_Przelewu
        , string ID_Zlecenia
        , string InicajtorId
        , string FIRMA_Nazwa
        , string FIRMA_Kraj
        , string[] FIRMA_Adres
        , string FIRMA_RachunekIBAN
        , string FIRMA_Swift
        , string FIRMA_KOD_2_8_ZKONTA
        , string InformacjaDodatkowa
        , string Referencja
        , decimal Kwota
        , string KH_Swift
        , string KH_KOD_2_8_ZKONTA
        , string KH_Nazwa
        , string KH_Kraj
        , string[] KH_Adres
        , string KH_Kraj_OfRes
        , string KH_NrRachunku
        , string Szczegoly
        , string Waluta
        , bool SplitPayment
        , string VAT
        , string NIP
        , string NrFaktury
        , bool Podpis_Xades);

        void Rozlacz();
    }
    namespace DataStructures
    {
        public class CancelTransactionResponse
        {

            public bool success { get; set; }
            public string Message { get; set; }
        }
        public class GetAccountBalanceResponse
        {
            public decimal Avlb { get; set; }
            public decimal Book { get; set; }
            public string Currency { get; set; }
            public string AccountNo { get; set; }
        }
        public class GetStatementResponsePos
        {
            public decimal Kwota { get; set; }
            public string Typ { get; set; }
            public string Waluta { get; set; }
            public string KontoKontrahenta { get; set; }
            public DateTime DataOperacji { get; set; }
            public DateTime DataICzasUtworzenia { get; set; }
            public DateTime DataKsiegowania { get; set; }
            public string Kontrahent { get; set; }
            public string NumerWyciagu { get; set; }
            public string KontoFirmy { get; set; }
            public string Szczegol { get; set; }
            public string IdPozycji { get; set; }
            public string Dodatkowe { get; set; }
            public string ReferenceNumber { get; set; }
            public string Kraj { get; set; }
        }
        public class GetStatementResponse
        {
            public string NumerWyciagu { get; set; }
            public List<GetStatementResponsePos> ReportPositions { get; set; }
            public GetStatementResponse()
            {
                ReportPositions = new List<GetStatementResponsePos>();
            }
        }
        public class GetAccountReportResponse
        {
            public List<getAccountReportResponsePos> ReportPositions { get; set; }
            public DateTime StartBalanceDate { get; set; }
            public decimal StartBalanceAmount { get; set; }
            public string StartBalanceCurrency { get; set; }
            public DateTime EndBalanceDate { get; set; }
            public decimal EndBalanceAmount { get; set; }
            public string EndBalanceCurrency { get; set; }
            public GetAccountReportResponse()
            {
                ReportPositions = new List<getAccountReportResponsePos>();
            }

        }
        public class getAccountReportResponsePos
        {
            public string Currency { get; set; }
            public decimal Amount { get; set; }
            public string Status { get; set; }
            public DateTime BookingDate { get; set; }
            public DateTime OperationDate { get; set; }
            public string BankOperationCode { get; set; }
            public string BankReferenceNumber { get; set; }
            public string ClientReferenceNumber { get; set; }
            public string TaxId { get; set; }
            public string Type { get; set; }
            public string ContractorName { get; set; }
            public string ContractorAccount { get; set; }
            public string[] ContractorAddress { get; set; }
            public string ContractorCountry { get; set; }
            public string[] TransferTitle { get; set; }

            public string ContractorNameFinal { get; set; }
        }
        public class GetPaymentStatusReportResponse
        {
            public string ClientRef { get; set; }
            public string Description { get; set; }
            public string OrgMessageId { get; set; }
            public string PrtryRef { get; set; }
            public TransactionIndividualStatus3Code Status { get; set; }
            public List<string> BLEDY { get; set; }
            public GetPaymentStatusReportResponse()
            {
                BLEDY = new List<string>();
            }
        }
        public enum TransactionIndividualStatus3Code
        {
            ACTC,
            RJCT,
            PDNG,
            ACCP,
            ACSP,
            ACSC,
            ACWC
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.79.0")]
        [System.SerializableAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(TypeName = "ChargeBearerType1Code", Namespace = "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
        public enum ChargeBearerType1Code2 {

            /// <remarks/>
            DEBT,

            /// <remarks/>
            CRED,

            /// <remarks/>
            SHAR,

            /// <remarks/>
            SLEV,
        }


        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.79.0")]
        [System.SerializableAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:swift:xsd:camt.003.001.04", IncludeInSchema = false)]
        public enum ItemChoiceType
        {

            /// <remarks/>
            BBAN,

            /// <remarks/>
            DmstAcct,

            /// <remarks/>
            IBAN,

            /// <remarks/>
            UPIC,
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.79.0")]
        [System.SerializableAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
        public enum PaymentMethod3Code
        {

            /// <remarks/>
            CHK,

            /// <remarks/>
            TRF,

            /// <remarks/>
            TRA,

            /// <remarks/>
            SDVA,
        }
        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.79.0")]
        [System.SerializableAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(TypeName = "Priority2Code", Namespace = "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
        public enum Priority2Code1
        {

            /// <remarks/>
            HIGH,

            /// <remarks/>
            NORM,
        }

        public enum TransferType
        {
            Domestic,
            ZUS,
            US,
            Foreign,
            DomesticTransfer,
            JednostkaPozabudzetowa,
            Standard,
            US_Transfer,
            Krajowy,
            Zagraniczny,
            Internal,
            Hidden,
            Basic,
            TransferInternational,
            TransferZUS
        }

    }
}
