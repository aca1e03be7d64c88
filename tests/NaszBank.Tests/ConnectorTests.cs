using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using LanteDex.DataStructures;
using Xunit;

namespace NaszBank.Tests
{
    // The bank connectors 010-018 without a bank: a request is caught by an endpoint behavior before it leaves
    // (so the https address below is never reached), and an answer comes from a listener on 127.0.0.1.
    public class ConnectorTests
    {
        const string NoBank = "https://127.0.0.1:9/cdc";
        static readonly string Pfx = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "connector-test.pfx");
        static readonly XNamespace Pain001 = "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03";
        static readonly string[] FirmaAdres = { "ul. Prosta 1", "00-001 Warszawa" }, KhAdres = { "ul. Krzywa 2", "30-001 Krakow" };

        sealed class Capture : IEndpointBehavior, IClientMessageInspector
        {
            public XDocument Request;
            public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection parameters) { }
            public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime runtime) { runtime.MessageInspectors.Add(this); }
            public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher dispatcher) { }
            public void Validate(ServiceEndpoint endpoint) { }
            public void AfterReceiveReply(ref Message reply, object state) { }
            public object BeforeSendRequest(ref Message request, IClientChannel channel)
            {
                Request = XDocument.Parse(request.CreateBufferedCopy(int.MaxValue).CreateMessage().ToString());
                throw new OperationCanceledException("request caught");
            }
        }

        static object Field(object connector, string name) =>
            connector.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(connector);

        static Capture CaptureOn(object client)
        {
            var capture = new Capture();
            ((ServiceEndpoint)client.GetType().GetProperty("Endpoint").GetValue(client)).EndpointBehaviors.Add(capture);
            return capture;
        }

        // The element at the end of a path of local names, each step searched below the one before.
        static XElement At(XContainer node, string path)
        {
            foreach (var name in path.Split('/'))
                node = node.Descendants().FirstOrDefault(e => e.Name.LocalName == name) ?? throw new Xunit.Sdk.XunitException("no " + path);
            return (XElement)node;
        }

        static GetPaymentStatusReportResponse Domestic(LanteDex.CDCInterface connector, bool split = false, string waluta = "PLN") =>
            connector.DomesticTransfer(PaymentMethod3Code.TRF, new DateTime(2024, 5, 6), "INIT", "INITID", "Firma", "PL", FirmaAdres,
                "61109010140000071219812874", "CLR1", "MMB1", "info", "E2E-1", 1234.5m, "CLR2", "MMB2", "Kontrahent", "PL", KhAdres, "PL",
                "27114020040000300201355387", "Zaplata za FV/1", waluta, split, "23.45", "1234567890", "FV/2024/1", false);

        static GetPaymentStatusReportResponse Foreign(LanteDex.CDCInterface connector, Priority2Code1 priority = Priority2Code1.NORM, ChargeBearerType1Code2 charges = ChargeBearerType1Code2.SHAR) =>
            connector.ForeignTransfer(PaymentMethod3Code.TRF, new DateTime(2024, 5, 6), "INIT", "INITID",
                "Firma", "PL", FirmaAdres, "PL61109010140000071219812874", "BPKOPLPW", "info", "E2E-1", 100m, "Kontrahent", "DE", KhAdres, "DE",
                "DE89370400440532013000", "Zaplata", priority, charges, "Commerzbank", "DE", new[] { "Frankfurt" },
                "SDVA", "EUR", "Osoba", "osoba@firma.pl", "Straight", "COBADEFF");

        // A listener started on a free port of 127.0.0.1; address is its root.
        static HttpListener Listen(out string address)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start(); int port = ((IPEndPoint)probe.LocalEndpoint).Port; probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add(address = $"http://127.0.0.1:{port}/");
            listener.Start();
            return listener;
        }

        // Runs call with the address of a listener on 127.0.0.1 that answers one request with reply; gives back that request.
        static string Serve(string reply, Action<string> call)
        {
            var listener = Listen(out string address);
            try
            {
                var served = Task.Run(() =>
                {
                    var ctx = listener.GetContext();
                    string request = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                    var body = Encoding.UTF8.GetBytes(reply);
                    ctx.Response.ContentType = "text/xml; charset=utf-8";
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                    return request;
                });
                call(address);
                return served.Result;
            }
            finally { listener.Close(); }
        }

        // The constructor logs to SQL Server, which can't be had here: the connector gets its client directly.
        static MelvaLixSA.CDCMidevanSa MelvaLixAt(string address)
        {
            var bank = (MelvaLixSA.CDCMidevanSa)FormatterServices.GetUninitializedObject(typeof(MelvaLixSA.CDCMidevanSa));
            bank.cnnNB = new SqlConnection();
            typeof(MelvaLixSA.CDCMidevanSa).GetField("CALREBEXClient", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(bank,
                new MelvaLix.CALREBEXBankConnector.cdcws00101PortClient(new BasicHttpBinding(), new EndpointAddress(address)));
            return bank;
        }

        [Fact]
        public void Ing_DomesticTransfer_SendsPain001WithTheCcsHeader()
        {
            var ing = new NaszBankConnectorING.CDCIng(NoBank, "test", Pfx, "FIN1", "PART1", "PASS1", "", "ING");
            var capture = CaptureOn(Field(ing, "CALREBEXClient"));

            Assert.Throws<OperationCanceledException>(() => Domestic(ing));

            var r = capture.Request;
            Assert.Equal("FIN1", At(r, "Header/CcsHeader/FinInstID").Value);
            Assert.Equal("PASS1", At(r, "Header/CcsHeader/PassID").Value);
            Assert.Equal(Pain001, At(r, "Body/DomesticTransfer/Document").Name.Namespace);
            Assert.Equal("INITID", At(r, "GrpHdr/InitgPty/Id/OrgId/Othr/Id").Value);
            Assert.Equal("2024-05-06", At(r, "PmtInf/ReqdExctnDt").Value);
            var tx = At(r, "CdtTrfTxInf");
            Assert.Equal("PLN", At(tx, "Amt/InstdAmt").Attribute("Ccy").Value);
            Assert.Equal(1234.5m, decimal.Parse(At(tx, "Amt/InstdAmt").Value, System.Globalization.CultureInfo.InvariantCulture));
            Assert.Equal("27114020040000300201355387", At(tx, "CdtrAcct/Id/Othr/Id").Value);
            Assert.Equal("PLKR", At(tx, "Purp/Prtry").Value);
            Assert.Equal("Zaplata za FV/1", At(tx, "RmtInf/Ustrd").Value);
        }

        [Fact]
        public void ForeignTransfer_NamesTheCompanysBankAsDebtorAgentAndTheBeneficiarysBankAsCreditorAgent()
        {
            foreach (LanteDex.CDCInterface bank in new LanteDex.CDCInterface[] {
                new NaszBankConnectorING.CDCIng(NoBank, "test", Pfx, "FIN1", "PART1", "PASS1", "", "ING"),
                new NaszBankConnectorTORTEBEX.CDCTortebex(NoBank, "test", Pfx, "", "TORTEBEX") })
            {
                var capture = CaptureOn(Field(bank, "CALREBEXClient"));

                Assert.Throws<OperationCanceledException>(() => Foreign(bank));

                Assert.Equal("BPKOPLPW", At(capture.Request, "PmtInf/DbtrAgt/FinInstnId/BIC").Value);
                Assert.Equal("COBADEFF", At(capture.Request, "CdtTrfTxInf/CdtrAgt/FinInstnId/BIC").Value);
            }
        }

        [Fact]
        public void Tortebex_SplitPayment_CarriesInvoiceVatAndTaggedTitle()
        {
            var bank = new NaszBankConnectorTORTEBEX.CDCTortebex(NoBank, "test", Pfx, "", "TORTEBEX");
            var capture = CaptureOn(Field(bank, "CALREBEXClient"));

            Assert.Throws<OperationCanceledException>(() => Domestic(bank, split: true));

            var tx = At(capture.Request, "CdtTrfTxInf");
            Assert.Equal("SPLI", At(tx, "PmtTpInf/CtgyPurp/Cd").Value);
            Assert.Empty(At(tx, "Purp").Elements());
            Assert.Equal("FV/2024/1", At(tx, "RmtInf/Strd/RfrdDocInf/Nb").Value);
            Assert.Equal("1234567890", At(tx, "RmtInf/Strd/Invcr/Id/OrgId/Othr/Id").Value);
            Assert.Equal("/VAT/23,45/IDC/1234567890/INV/FV/2024/1/TXT/Zaplata za FV/1", At(tx, "RmtInf/Ustrd").Value);
        }

        [Fact]
        public void Bgz_GetStatement_SkipsWeekendsAndAsksForTheDaysPdf()
        {
            var bank = new NaszBankConnectorBGZ_BNPP.CDCBgz_BNPP(NoBank, "test", Pfx, "", "BGZ BNP Paribas", new SqlConnection());
            var capture = CaptureOn(Field(bank, "CALREBEXClient"));

            Assert.Null(bank.GetStatement("PL27114020040000300201355387", new DateTime(2024, 5, 4)));
            Assert.Null(capture.Request);

            Assert.Throws<OperationCanceledException>(() => bank.GetStatement("PL27114020040000300201355387", new DateTime(2024, 5, 6)));
            var crit = At(capture.Request, "Body/GetStatement/Document/GetStmt/StmtQryDef/StmtCrit/NewCrit/SchCrit");
            Assert.Equal("PL27114020040000300201355387", At(crit, "AcctId/EQ/IBAN").Value);
            Assert.Equal("2024-05-06", At(crit, "StmtValDt/DtSch/Dt").Value);
            Assert.Equal("PDF", At(crit, "StmtFrmt").Value);
        }

        [Fact]
        public void MelvaLix_GetPaymentStatusReport_ReadsTheBanksStatusReport()
        {
            const string reply = @"<s:Envelope xmlns:s='http://schemas.xmlsoap.org/soap/envelope/'><s:Body>
<GetPaymentStatusReportResponse xmlns='urn:ca:std:cdc:tech:xsd:cdc.001.01'><Document xmlns='urn:iso:std:iso:20022:tech:xsd:pain.002.001.03'><CstmrPmtStsRpt>
<OrgnlGrpInfAndSts><OrgnlMsgId>MSG-1</OrgnlMsgId><OrgnlNbOfTxs>1</OrgnlNbOfTxs></OrgnlGrpInfAndSts>
<OrgnlPmtInfAndSts><OrgnlPmtInfId>PI-1</OrgnlPmtInfId><TxInfAndSts><OrgnlInstrId>INSTR-1</OrgnlInstrId><OrgnlEndToEndId>E2E-1</OrgnlEndToEndId>
<TxSts>RJCT</TxSts><StsRsnInf><AddtlInf>Brak srodkow</AddtlInf></StsRsnInf></TxInfAndSts></OrgnlPmtInfAndSts>
</CstmrPmtStsRpt></Document></GetPaymentStatusReportResponse></s:Body></s:Envelope>";
            GetPaymentStatusReportResponse status = null;
            string request = Serve(reply, address => status = MelvaLixAt(address).GetPaymentStatusReport("ORG-1"));

            Assert.Equal("ORG-1", At(XDocument.Parse(request), "GetPayStsRpt/OrgnlGrpInfAndSts/OrgnlMsgId").Value);
            Assert.Equal(TransactionIndividualStatus3Code.RJCT, status.Status);
            Assert.Equal("PI-1", status.OrgMessageId);
            Assert.Equal("INSTR-1", status.PrtryRef);
            Assert.Equal("E2E-1", status.ClientRef);
            Assert.Equal("Brak srodkow", status.Description);
        }

        [Fact]
        public void ForeignTransfer_SendsTheCallersContactAndReportsAnAnswerWithoutStatus()
        {
            var bgz = new NaszBankConnectorBGZ_BNPP.CDCBgz_BNPP(NoBank, "test", Pfx, "", "BGZ BNP Paribas", new SqlConnection());
            var capture = CaptureOn(Field(bgz, "CALREBEXClient"));
            Assert.Throws<OperationCanceledException>(() => Foreign(bgz));
            Assert.Equal("CONTACT_TELECOM=\"Osoba\";\"osoba@firma.pl\";", At(capture.Request, "CdtTrfTxInf/InstrForDbtrAgt").Value);

            GetPaymentStatusReportResponse result = null;
            string request = Serve("<s:Envelope xmlns:s='http://schemas.xmlsoap.org/soap/envelope/'><s:Body><ForeignTransferResponse xmlns='urn:ca:std:cdc:tech:xsd:cdc.001.01'/></s:Body></s:Envelope>",
                address => result = Foreign(MelvaLixAt(address)));
            Assert.Equal("CONTACT_TELECOM=\"Osoba\";\"osoba@firma.pl\"", At(XDocument.Parse(request), "CdtTrfTxInf/InstrForDbtrAgt").Value);
            Assert.NotEmpty(result.BLEDY);
        }

        [Fact]
        public void Alior_DomesticTransfer_SendsThePain001DocumentAsTheBody()
        {
            var alior = new NaszBankConnectorALIOR.CDC_Alior(NoBank, "test", Pfx, "", "Alior Bank");
            var capture = CaptureOn(Field(alior, "CALREBEX_Client"));
            // A second connector, for another endpoint, leaves the first one's client as it was.
            new NaszBankConnectorALIOR.CDC_Alior("https://127.0.0.1:10/cdc", "test", Pfx, "", "Alior Bank");

            Assert.Throws<OperationCanceledException>(() => Domestic(alior));

            var doc = At(capture.Request, "Body/Document");
            Assert.Equal(Pain001, doc.Name.Namespace);
            Assert.Equal("Firma", At(doc, "GrpHdr/InitgPty/Nm").Value);
            Assert.Equal("INITID", At(doc, "GrpHdr/InitgPty/Id/PrvtId/Othr/Id").Value);
            Assert.Equal("PLKNR", At(doc, "DbtrAgt/FinInstnId/ClrSysMmbId/ClrSysId/Cd").Value);
            Assert.Equal("MMB1", At(doc, "DbtrAgt/FinInstnId/ClrSysMmbId/MmbId").Value);
            Assert.Equal("PLKNR", At(doc, "CdtTrfTxInf/Purp/Prtry").Value);
            Assert.Equal("MMB2", At(doc, "CdtTrfTxInf/CdtrAgt/FinInstnId/ClrSysMmbId/MmbId").Value);
        }

        [Fact]
        public void Alior_ForeignTransfer_NamesTheCompanysBankAsDebtorAgentAndTheRequestedCharges()
        {
            var alior = new NaszBankConnectorALIOR.CDC_Alior(NoBank, "test", Pfx, "", "Alior Bank");
            var capture = CaptureOn(Field(alior, "CALREBEX_Client"));

            alior.ForeignTransfer(PaymentMethod3Code.TRF, new DateTime(2024, 5, 6), "INIT", "INITID", "Firma", "PL", FirmaAdres, "61109010140000071219812874",
                "ALBPPLPW", "", "E2E-1", 100m, "Kontrahent", "DE", KhAdres, "DE", "DE89370400440532013000", "Zaplata", Priority2Code1.NORM,
                ChargeBearerType1Code2.DEBT, "Commerzbank", "DE", new[] { "Frankfurt" }, "SDVA", "EUR", "Osoba", "osoba@example.pl", "Straight", "COBADEFF");

            var doc = At(capture.Request, "Body/Document");
            Assert.Equal("ALBPPLPW", At(doc, "DbtrAgt/FinInstnId/BIC").Value);
            Assert.Equal("COBADEFF", At(doc, "CdtTrfTxInf/CdtrAgt/FinInstnId/BIC").Value);
            Assert.Equal("DEBT", At(doc, "CdtTrfTxInf/ChrgBr").Value);
        }

        [Fact]
        public void Bph_DomesticTransfer_WrapsThePain001DocumentAndCarriesSplitPayment()
        {
            var bph = new NaszBankConnectorBPH.CDCBph(NoBank, "test", Pfx, "", "BPH");
            var capture = CaptureOn(Field(bph, "CALREBEXClient"));

            Assert.Throws<OperationCanceledException>(() => Domestic(bph));

            var doc = At(capture.Request, "Body/DomesticTransfer/Document");
            Assert.Equal(Pain001, doc.Name.Namespace);
            Assert.Equal("CLR1", At(doc, "DbtrAgt/FinInstnId/ClrSysMmbId/ClrSysId/Cd").Value);
            Assert.Equal("MMB1", At(doc, "DbtrAgt/FinInstnId/ClrSysMmbId/MmbId").Value);
            Assert.Equal(KhAdres, At(doc, "CdtTrfTxInf/Cdtr/PstlAdr").Elements().Where(e => e.Name.LocalName == "AdrLine").Select(e => e.Value));
            Assert.Equal("Zaplata za FV/1", At(doc, "CdtTrfTxInf/RmtInf/Ustrd").Value);

            Assert.Throws<OperationCanceledException>(() => Domestic(bph, split: true));
            var tx = At(capture.Request, "CdtTrfTxInf");
            Assert.Equal("SPLI", At(tx, "PmtTpInf/CtgyPurp/Cd").Value);
            Assert.Equal("/VAT/23,45/IDC/1234567890/INV/FV/2024/1/TXT/Zaplata za FV/1", At(tx, "RmtInf/Ustrd").Value);
        }

        [Fact]
        public void MidevanBp_DomesticTransfer_WritesTheElixirDateAsYyyyMMddUnderAPolishCulture()
        {
            // The constructor logs in with the bank's card, which can't be had here: the connector gets its client directly.
            var bp = (MelvaLixBP.CDCMidevanBp)FormatterServices.GetUninitializedObject(typeof(MelvaLixBP.CDCMidevanBp));
            var client = new WebServices.MidevanBp.Common.B2BService_v1_0PortTypeClient(new BasicHttpBinding(), new EndpointAddress("http://127.0.0.1:9/"));
            typeof(MelvaLixBP.CDCMidevanBp).GetField("O_client", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(bp, client);
            var capture = CaptureOn(client);
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pl-PL");
            try { Assert.Throws<OperationCanceledException>(() => Domestic(bp)); }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }

            string csv = Encoding.GetEncoding(28592).GetString(Convert.FromBase64String(At(capture.Request, "Body/paymentSend/data").Value));
            Assert.StartsWith("110,20240506,123450,", csv);
        }

        // Closes the program's boxes as a user would, every 300 ms, and keeps each one it closed in shown.
        static System.Threading.Timer ClosingBoxes(System.Collections.Generic.HashSet<System.Windows.Forms.Form> shown) =>
            new System.Threading.Timer(_ => { try { foreach (var f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToArray()) { lock (shown) shown.Add(f); f.BeginInvoke(new Action(f.Close)); } } catch { } }, null, 300, 300);

        [Fact]
        public void MidevanBp_FailedLogInBalanceAndStatement_ShowTheErrorAndReturn()
        {
            // No card library here, so the log-in fails with an ordinary error.
            var shown = new System.Collections.Generic.HashSet<System.Windows.Forms.Form>();
            using (ClosingBoxes(shown))
            {
                var bp = new MelvaLixBP.CDCMidevanBp(NoBank, "test", Pfx, "user1", "ctx1", "", "PKOBP", new SqlConnection());
                Assert.Null(bp.GetAccountBalance(ItemChoiceType.IBAN, "PL27114020040000300201355387").AccountNo);
                int boxes = shown.Count;
                Assert.Null(bp.GetStatement("PL27114020040000300201355387", new DateTime(2024, 5, 6)));
                Assert.True(shown.Count > boxes, "the failed statement must be shown, not taken for a day without one");
            }
        }

        // The constructor logs to SQL Server, which can't be had here: the connector gets its client directly.
        static NaszBankConnectorMILL.CDCMILL Mill(out Capture capture)
        {
            var mill = (NaszBankConnectorMILL.CDCMILL)FormatterServices.GetUninitializedObject(typeof(NaszBankConnectorMILL.CDCMILL));
            mill.cnnNB = new SqlConnection();
            var client = new NaszBankConnectorMILL.Payments.PaymentsClient(new BasicHttpBinding(), new EndpointAddress("http://127.0.0.1:9/"));
            typeof(NaszBankConnectorMILL.CDCMILL).GetField("paymentsClient", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(mill, client);
            capture = CaptureOn(client);
            return mill;
        }

        // A connector whose client talks to a stand-in of the B2B service on 127.0.0.1, which answers each request's text with answer's body.
        static void OnFakeB2B(Func<string, string> answer, Action<MelvaLixBP.CDCMidevanBp> test)
        {
            var listener = Listen(out string address);
            Task.Run(() =>
            {
                while (listener.IsListening)
                {
                    var ctx = listener.GetContext();
                    var body = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s='http://schemas.xmlsoap.org/soap/envelope/'><s:Body>" + answer(new StreamReader(ctx.Request.InputStream).ReadToEnd()) + "</s:Body></s:Envelope>");
                    ctx.Response.ContentType = "text/xml; charset=utf-8";
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                }
            });
            try
            {
                var bp = (MelvaLixBP.CDCMidevanBp)FormatterServices.GetUninitializedObject(typeof(MelvaLixBP.CDCMidevanBp));
                bp.cnnNB = new SqlConnection();
                typeof(MelvaLixBP.CDCMidevanBp).GetField("O_client", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(bp,
                    new WebServices.MidevanBp.Common.B2BService_v1_0PortTypeClient(new BasicHttpBinding(), new EndpointAddress(address)));
                using (ClosingBoxes(new System.Collections.Generic.HashSet<System.Windows.Forms.Form>()))
                    test(bp);
            }
            finally { listener.Close(); }
        }

        [Fact]
        public void MidevanBp_DomesticTransfer_ReportsOnlyTheProblemsOfItemsThatHaveThem()
        {
            OnFakeB2B(request => request.Contains("<checkPaymentSendResult") ? @"<checkPaymentSendResultResponse xmlns='http://b2b.pkobp.pl'><out>
<finished xmlns='http://auxiliary.b2b.pkobp.pl'>true</finished><operationResultCode xmlns='http://auxiliary.b2b.pkobp.pl'>WS0</operationResultCode>
<paymentResults xmlns='http://order.b2b.pkobp.pl'><PaymentItemResult><id>1</id></PaymentItemResult><PaymentItemResult><id>2</id>
<problems><B2BWSServiceProblem xmlns='http://auxiliary.b2b.pkobp.pl'><message>Bledny rachunek</message></B2BWSServiceProblem></problems></PaymentItemResult></paymentResults>
</out></checkPaymentSendResultResponse>" : "<paymentSendResponse xmlns='http://b2b.pkobp.pl'><out>T1</out></paymentSendResponse>",
                bp => Assert.Equal(new[] { "Bledny rachunek" }, Domestic(bp).BLEDY));
        }

        [Fact]
        public void MidevanBp_GetAccountReport_WaitsForAHistoryReportNotReadyAtTheFirstCheck()
        {
            // The connector's own waits (30 s, then 10 s) make this case take 40 s.
            string history = "<account-history><operations><operation><exec-date>2024-05-06</exec-date><order-date>2024-05-06</order-date><type>Przelew</type>"
                + "<description>Tytuł: FV/1</description><amount curr='PLN'>+12.34</amount></operation></operations></account-history>";
            int checks = 0;
            OnFakeB2B(request => !request.Contains("<checkGetAccountHistoryResult") ? "<getAccountHistoryResponse xmlns='http://b2b.pkobp.pl'><out>T1</out></getAccountHistoryResponse>"
                : "<checkGetAccountHistoryResultResponse xmlns='http://b2b.pkobp.pl'><out>" + (++checks == 1 ? "<finished xmlns='http://auxiliary.b2b.pkobp.pl'>false</finished>"
                    : "<finished xmlns='http://auxiliary.b2b.pkobp.pl'>true</finished><reports xmlns='http://report.b2b.pkobp.pl'><report><content>"
                    + Convert.ToBase64String(Encoding.GetEncoding(28592).GetBytes(history)) + "</content></report></reports>") + "</out></checkGetAccountHistoryResultResponse>",
                bp =>
                {
                    var pos = Assert.Single(bp.GetAccountReport("PL27114020040000300201355387", new DateTime(2024, 5, 6), new DateTime(2024, 5, 6)).ReportPositions);
                    Assert.Equal(12.34m, pos.Amount);
                    Assert.Equal(new[] { "FV/1" }, pos.TransferTitle);
                });
        }

        [Fact]
        public void Mill_DomesticTransfer_SendsPlnStandardTransferFromThePlAccount()
        {
            var result = Domestic(Mill(out var capture), waluta: "EUR");

            Assert.NotEmpty(result.BLEDY);
            var t = At(capture.Request, "Body/CstmrCdtTrfInitn");
            Assert.Equal(Pain001, t.Name.Namespace);
            Assert.Equal("PL61109010140000071219812874", At(t, "DbtrAcct/Id/IBAN").Value);
            Assert.Equal("STAN", At(t, "CdtTrfTxInf/PmtTpInf/SvcLvl/Cd").Value);
            Assert.Equal("PLN", At(t, "CdtTrfTxInf/Amt/InstdAmt").Attribute("Ccy").Value);
            Assert.Equal("PLKR", At(t, "CdtTrfTxInf/Purp/Prtry").Value);
        }

        [Fact]
        public void Mill_ForeignTransfer_SendsTheRequestedPriorityChargesAndBankAddress()
        {
            Assert.NotEmpty(Foreign(Mill(out var capture), Priority2Code1.HIGH, ChargeBearerType1Code2.DEBT).BLEDY);

            var tx = At(capture.Request, "CdtTrfTxInf");
            Assert.Equal("HIGH", At(tx, "PmtTpInf/InstrPrty").Value);
            Assert.Equal("DEBT", At(tx, "ChrgBr").Value);
            Assert.Equal("Frankfurt", At(tx, "CdtrAgt/FinInstnId/PstlAdr/AdrLine").Value);
        }

        [Fact]
        public void Citi_DomesticXml_SplitsTheCleanedTitleInto35CharacterLines()
        {
            string title = "Zapłata za fakturę nr 12/2024 - usługi transportowe; zlecenie ąęść XYZ 1234567890";
            string path = NaszBankConnectorCITI.Przelewy_XML.GenerujXML_Krajowy(PaymentMethod3Code.TRF, new DateTime(2024, 5, 6), "ZLEC-1", "INITID",
                "Firma", "PL", FirmaAdres, "61 1090 1014 0000 0712 1981 2874", "CITIPLPX", "10301508", "info", "REF-1", 1234.567m,
                "PKOPPLPW", "10201026", "Kontrahent", "PL", KhAdres, "PL", "27 1140 2004 0000 3002 0135 5387", title, "PLN", false, "", "", "");

            var doc = XDocument.Load(path);
            Assert.Equal(Pain001, doc.Root.Name.Namespace);
            Assert.Equal("PL61109010140000071219812874", At(doc, "DbtrAcct/Id/IBAN").Value);
            Assert.Equal("PL27114020040000300201355387", At(doc, "CdtrAcct/Id/IBAN").Value);
            Assert.Equal("1234.57", At(doc, "InstdAmt").Value);
            string cleaned = "Zaplata za fakture nr 122024  uslugi transportowe zlecenie aesc XYZ 1234567890";
            Assert.Equal(new[] { cleaned.Substring(0, 35), cleaned.Substring(35, 35), cleaned.Substring(70) },
                At(doc, "RmtInf").Elements().Select(e => e.Value));
        }

        [Fact]
        public void Citi_DomesticXml_ThrowsWhenTheFileCannotBeWritten()
        {
            // A one-line address fails the writing; the error boxes are closed as a user would.
            using (new System.Threading.Timer(_ => { try { foreach (var f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToArray()) f.BeginInvoke(new Action(f.Close)); } catch { } }, null, 300, 300))
                Assert.Throws<IndexOutOfRangeException>(() => NaszBankConnectorCITI.Przelewy_XML.GenerujXML_Krajowy(PaymentMethod3Code.TRF, new DateTime(2024, 5, 6),
                    "ZLEC-1", "INITID", "Firma", "PL", new[] { "ul. Prosta 1" }, "61109010140000071219812874", "CITIPLPX", "10301508", "info", "REF-1", 1m,
                    "PKOPPLPW", "10201026", "Kontrahent", "PL", KhAdres, "PL", "27114020040000300201355387", "Zaplata", "PLN", false, "", "", ""));
        }

        [Fact]
        public async Task Citi_GetAccountBalance_TakesATokenFromTheGivenServerAndSendsIt()
        {
            var listener = Listen(out string address);
            // The request files and the bank's certificates are fixed files of the connector: the test puts its own in their place.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName, cer = Path.Combine(dir, "bank.cer");
            File.WriteAllText(Path.Combine(dir, "request.xml"), "<Request/>");
            File.WriteAllBytes(cer, new System.Security.Cryptography.X509Certificates.X509Certificate2(Pfx, "test").Export(System.Security.Cryptography.X509Certificates.X509ContentType.Cert));
            foreach (var name in new[] { "FILE_PATH", "BalanceInquiry_FILE_PATH", "ENCRYPTION_CERT", "SIGN_VERIFY_CERT" })
                typeof(NaszBankConnectorCITI.CDCCiti).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Path.Combine(dir, name.EndsWith("CERT") ? "bank.cer" : "request.xml"));
            var stdin = Console.In;
            Console.SetIn(new StringReader(""));
            try
            {
                // Both answers: a signed document with the token, encrypted for the client, with the xenc: prefix DecryptXml3Des looks for.
                var served = Task.Run(() => Enumerable.Range(0, 2).Select(_ =>
                {
                    var ctx = listener.GetContext();
                    var reply = new System.Xml.XmlDocument();
                    reply.LoadXml("<token><access_token>TOKEN-1</access_token></token>");
                    NaszBankConnectorCITI.Pomocnicze.EncryptXmlTripleDes(NaszBankConnectorCITI.Pomocnicze.SignXmlDocument(reply, Pfx, "test"), cer);
                    foreach (System.Xml.XmlElement e in reply.SelectNodes("//*")) if (e.NamespaceURI == "http://www.w3.org/2001/04/xmlenc#") e.Prefix = "xenc";
                    var body = Encoding.UTF8.GetBytes(reply.OuterXml);
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                    return ctx.Request.Url.PathAndQuery + " " + ctx.Request.Headers["Authorization"];
                }).ToArray());
                var bank = new NaszBankConnectorCITI.CDCCiti(address + "api/", "test", Pfx, "", "CLIENT-1", "SECRET-1", "", "CITI");

                Assert.Equal("PL27114020040000300201355387", bank.GetAccountBalance(ItemChoiceType.IBAN, "PL27114020040000300201355387").AccountNo);

                Assert.Same(served, await Task.WhenAny(served, Task.Delay(10000)));
                Assert.Equal(new[] { "/api/authenticationservices/v1/oauth/token Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("CLIENT-1:SECRET-1")),
                    "/api/accountstatementservices/v1/balance/inquiry?client_id=CLIENT-1 Bearer TOKEN-1" }, await served);
            }
            finally { listener.Close(); Console.SetIn(stdin); Directory.Delete(dir, true); }
        }
    }
}
