/*
 * Connects to a bank's XML API: it builds request XML from template files or from Przelewy_XML,
 * runs it through the Pomocnicze sign, encrypt, decrypt and verify helpers, and posts it over
 * HTTPS with a client certificate. The constructor overwrites the URL, credential and certificate
 * fields, so it must run before any call that uses them. GetAccountBalance first calls
 * PobierzToken, then sends its inquiry with that token as a bearer header. The transfer and
 * statement paths save every intermediate document beside the input path and read the bank's reply
 * from a fixed file. Several methods return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;

using LanteDex;
using LanteDex.DataStructures;
using System.Net;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;


using System.Net.Security;
using System.Xml.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Configuration;
using NaszBankConnectors;
namespace NaszBankConnectorCITI
{
    /// <summary>
    /// Endpoint, credential and certificate settings are per instance, but the encryption and
    /// verify certificate paths, the template paths and the token are static, so every instance
    /// shares them.
    /// </summary>
    public class CDCCiti : CDCInterface
    {
        /// <summary>
        /// The constructor overwrites this field and the other non-static fields down to
        /// CERT_PASSWORD, so these initial values never reach a request.
        /// </summary>
        private string END_POINT_URL = "https://tts.sit.apib2b.citi.com/citiconnect/uat1/authenticationservices/v1/oauth/token";
        private string BalanceInquiry_END_POINT_URL = "https://tts.sit.apib2b.citi.com/citiconnect/uat1/accountstatementservices/v1/balance/inquiry?client_id=<CLIENT_ID>";
        private string CLIENT_ID = "<CLIENT_ID>";
        private string SECRET_ID = "<CLIENT_SECRET>";
        private string SSL_CERT = @"..\..\..\..\Certificate\ccapi1.test.ssl.p12";
        private string SIGN_CERT = @"..\..\..\..\Certificate\test_client_sign.p12";
        /// <summary>
        /// This field is static and the constructor never assigns it, so every instance uses this
        /// relative path as written.
        /// </summary>
        static private string ENCRYPTION_CERT = @"..\..\..\..\Certificate\apim_dedicated_encrypt_cert.cer";
        private string DECRYPTION_CERT = @"..\..\..\..\Certificate\test_client_decrypt.p12";
        /// <summary>
        /// Loaded with new X509Certificate2 and no password, as a public certificate for checking
        /// the bank's signatures. The relative path resolves against the process's current
        /// directory.
        /// </summary>
        static private string SIGN_VERIFY_CERT = @"..\..\..\..\Certificate\apim_dedicated_signverify_cert.cer";
        private string CERT_PASSWORD = "<CERT_PASSWORD>";

        /// <summary>
        /// XmlDocument.Load resolves both relative template paths against the current directory, so
        /// starting the process from another folder makes the loads throw.
        /// </summary>
        static private string FILE_PATH = @"..\..\..\..\Xmls\Authentication\AuthorizationRequest_V2_Plain.xml";
        static private string BalanceInquiry_FILE_PATH = @"..\..\..\..\xmls\BalanceInquiry\BalanceInquiryRequest_Plain.xml";

        /// <summary>
        /// Holds the token from the latest PobierzToken call. Because it is static, every instance
        /// shares it, and each GetAccountBalance call replaces it.
        /// </summary>
        static private string s_strAccessToken = "";      


        // endpointAddress is the bank API's address before the service paths; certFile, with certPassword, is the
        // client's key for TLS, signing and decryption; headerPartnerId and headerPassId are the client id and secret.
        public CDCCiti(string endpointAddress, string certPassword, string certFile, string headerFinInstId, string headerPartnerId, string headerPassId, string sSciezka, string sBank) : base()
        {
            CLIENT_ID = headerPartnerId;
            SECRET_ID = headerPassId;
            // TrimEnd('/') lets the caller pass the base address with or without a trailing slash:
            // "base/" and "base" both give "base/authenticationservices/v1/oauth/token".
            END_POINT_URL = endpointAddress.TrimEnd('/') + "/authenticationservices/v1/oauth/token";
            // This must follow the CLIENT_ID assignment above so that the query string carries the
            // caller's id rather than the placeholder. The id is appended without URL escaping.
            BalanceInquiry_END_POINT_URL = endpointAddress.TrimEnd('/') + "/accountstatementservices/v1/balance/inquiry?client_id=" + CLIENT_ID;
            // One certificate file serves mutual TLS, request signing and response decryption, and
            // each use opens it with CERT_PASSWORD.
            SSL_CERT = SIGN_CERT = DECRYPTION_CERT = certFile;
            CERT_PASSWORD = certPassword;
        }

        // Gets the access token from the authentication service with the client id and secret. The
        // request and the answer are signed, encrypted and decrypted as the balance inquiry's are.
        private string PobierzToken()
        {
            // The template is reloaded from disk on every token request, and nothing here edits it
            // before signing.
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(FILE_PATH);
            XmlDocument signedXml = Pomocnicze.SignXmlDocument(xmldoc, SIGN_CERT, CERT_PASSWORD);
            Pomocnicze.EncryptXmlTripleDes(signedXml, ENCRYPTION_CERT);
            // The document that EncryptXmlTripleDes received is the one serialized here. Its UTF-8
            // bytes form the POST body.
            byte[] byteArray = Encoding.UTF8.GetBytes(signedXml.InnerXml);

            HttpWebRequest wr = (HttpWebRequest)WebRequest.Create(new Uri(END_POINT_URL));
            wr.ClientCertificates.Add(new X509Certificate2(SSL_CERT, CERT_PASSWORD, X509KeyStorageFlags.Exportable));
            // Uses the system default proxy with the current security context's credentials, so
            // the call can pass an authenticating proxy.
            wr.Proxy = WebProxy.GetDefaultProxy();
            wr.Proxy.Credentials = CredentialCache.DefaultCredentials;
            // HTTP Basic auth is the base64 of "id:secret" in UTF-8. For example, id "a" and
            // secret "b" give "Basic YTpi".
            wr.Headers.Add(HttpRequestHeader.Authorization, "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(CLIENT_ID + ":" + SECRET_ID)));
            wr.ContentType = "application/xml";
            wr.Method = "POST";
            // HttpWebRequest needs the body written and its stream disposed before GetResponse is
            // called.
            using (Stream stream = wr.GetRequestStream())
                stream.Write(byteArray, 0, byteArray.Length);

            XmlDocument doc = new XmlDocument();
            // GetResponse throws WebException on a non-success status, so an HTTP error reaches
            // the caller as an exception rather than as an empty document.
            using (HttpWebResponse httpWebResponse = (HttpWebResponse)wr.GetResponse())
                doc.Load(httpWebResponse.GetResponseStream());
            // Only the first access_token element is read. If the decrypted reply has none, the
            // indexer yields null and reading InnerText throws NullReferenceException.
            return Pomocnicze.DecryptXml3Des(doc, DECRYPTION_CERT, CERT_PASSWORD).GetElementsByTagName("access_token")[0].InnerText;
        }

        #region Synchornous methods for Electronic Baning System (Operacje Przelewow)

        /// <summary>
        /// Loads the inquiry template, passes it through SignXmlDocument and EncryptXmlTripleDes,
        /// fetches a new token, posts with mutual TLS and a bearer header, then decrypts the reply
        /// and checks its signature. The returned object carries AccountNo with Avlb zero and
        /// Currency "PLN". The decrypted reply is only printed to the console.
        /// </summary>
        public GetAccountBalanceResponse GetAccountBalance(ItemChoiceType ItemChoiceType, string AccountNo)
        {
            try
            {
                string responseStr;

				// Read balanceInquiry plain xml

				XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(BalanceInquiry_FILE_PATH);

                #region Sign It
                // From here on only the returned document is used; xmldoc is not read again.
                XmlDocument decryptCoupooledXml = Pomocnicze.SignXmlDocument(xmldoc, SIGN_CERT, CERT_PASSWORD);
                #endregion

                //encrypt data
                Pomocnicze.EncryptXmlTripleDes(decryptCoupooledXml, ENCRYPTION_CERT);

                byte[] byteArray = Encoding.UTF8.GetBytes(decryptCoupooledXml.InnerXml);


                // The token is requested before the ServicePointManager settings below are
                // changed. On the first call, the token request therefore runs under whatever
                // process settings were already in place.
                s_strAccessToken = PobierzToken();
                string token = "Bearer " + s_strAccessToken;

                // Both settings are process-wide and apply to every later HttpWebRequest,
                // including the next PobierzToken call. The callback accepts a server certificate
                // only when the platform reports no policy errors.
                ServicePointManager.ServerCertificateValidationCallback = (sender, cert, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;


                HttpWebRequest wr = (HttpWebRequest)WebRequest.Create(new Uri(BalanceInquiry_END_POINT_URL));
                // The client p12 is opened again here, separately from the copy PobierzToken
                // loaded.
                X509Certificate2 x509Cert = new X509Certificate2(SSL_CERT, CERT_PASSWORD, X509KeyStorageFlags.Exportable);

                // Ensure that the certificate supporing TLS mutual Authentication has been verified
                bool bCertVerification = x509Cert.Verify();

                //To use the certificate for MTLS add the certificate to the request 
                wr.ClientCertificates.Add(x509Cert);
                wr.Proxy = WebProxy.GetDefaultProxy();
                wr.Proxy.Credentials = CredentialCache.DefaultCredentials;
                wr.Headers.Add(HttpRequestHeader.Authorization, token);
                wr.ContentType = " application/xml";
                wr.Method = "POST";



                using (Stream stream = wr.GetRequestStream())
                {
                    stream.Write(byteArray, 0, byteArray.Length);
                    stream.Close();
                }

                // The whole body is read into a string while the response is open, so LoadXml can
                // parse it after the response has been disposed.
                using (HttpWebResponse httpWebResponse = (HttpWebResponse)wr.GetResponse())
                using (StreamReader sr = new StreamReader(httpWebResponse.GetResponseStream()))
                {
                    responseStr = sr.ReadToEnd();
                }


                #region Decrypt,Verfiy signature and Save the file

                XmlDocument doc = new XmlDocument();
                doc.LoadXml(responseStr);

                // DECRYPTION_CERT is the same file the constructor gave to SSL_CERT and SIGN_CERT.
                XmlDocument decryptResponseDoc = Pomocnicze.DecryptXml3Des(doc, DECRYPTION_CERT, CERT_PASSWORD);

                // The signature is checked on the decrypted document, so decryption has to come
                // first.
                bool bValidSignatureResponse = Pomocnicze.VerifySignedXml(decryptResponseDoc, SIGN_VERIFY_CERT);

				#endregion End Signing, Encryption ,Cert Chaining

                // ReadLine then waits for a line on standard input before the method can return.
                System.Console.WriteLine(decryptResponseDoc.OuterXml);
                System.Console.ReadLine();              

                return new GetAccountBalanceResponse { Avlb = decimal.Zero, Currency = "PLN", AccountNo = AccountNo };
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns null for any input, so callers must handle a null report.
        /// </summary>
        public GetAccountReportResponse GetAccountReport(string RachunekIBAN, DateTime startDate, DateTime endDate)
        {
            return null;
        }

        public GetPaymentStatusReportResponse GetPaymentStatusReport(string OrgMessageId)
        {
            return null;
        }

        /// <summary>
        /// SplitPayment picks the generator: false uses GenerujXML_Krajowy and true uses
        /// GenerujXML_Krajowy_SPLIT_PAYMENT, with identical arguments. Wyslij_XML_DO_CITI loads its
        /// argument with XmlDocument.Load, so the generator's string is used as a file path or URI,
        /// not as XML text.
        /// </summary>
        public GetPaymentStatusReportResponse DomesticTransfer(LanteDex.DataStructures.PaymentMethod3Code MetodaPlatnosci, DateTime Data_Przelewu, string ID_Zlecenia, string InicajtorId, string FIRMA_Nazwa, string FIRMA_Kraj, string[] FIRMA_Adres, string FIRMA_RachunekIBAN, string FIRMA_Swift, string FIRMA_KOD_2_8_ZKONTA, string InformacjaDodatkowa, string Referencja, decimal Kwota, string KH_Swift, string KH_KOD_2_8_ZKONTA, string KH_Nazwa, string KH_Kraj, string[] KH_Adres, string KH_Kraj_OfRes, string KH_NrRachunku, string Szczegoly, string Waluta, bool SplitPayment, string VAT, string NIP, string NrFaktury, bool Podpis)
        {
            string xml_data;

            if (SplitPayment == false)
                xml_data = Przelewy_XML.GenerujXML_Krajowy(MetodaPlatnosci, Data_Przelewu, ID_Zlecenia, InicajtorId, FIRMA_Nazwa, FIRMA_Kraj, FIRMA_Adres, FIRMA_RachunekIBAN, FIRMA_Swift, FIRMA_KOD_2_8_ZKONTA, InformacjaDodatkowa, Referencja, Kwota, KH_Swift, KH_KOD_2_8_ZKONTA, KH_Nazwa, KH_Kraj, KH_Adres, KH_Kraj_OfRes, KH_NrRachunku, Szczegoly, Waluta, SplitPayment, VAT, NIP, NrFaktury);

            else
                xml_data = Przelewy_XML.GenerujXML_Krajowy_SPLIT_PAYMENT(MetodaPlatnosci, Data_Przelewu, ID_Zlecenia, InicajtorId, FIRMA_Nazwa, FIRMA_Kraj, FIRMA_Adres, FIRMA_RachunekIBAN, FIRMA_Swift, FIRMA_KOD_2_8_ZKONTA, InformacjaDodatkowa, Referencja, Kwota, KH_Swift, KH_KOD_2_8_ZKONTA, KH_Nazwa, KH_Kraj, KH_Adres, KH_Kraj_OfRes, KH_NrRachunku, Szczegoly, Waluta, SplitPayment, VAT, NIP, NrFaktury);



            // The bool result is ignored. Wyslij_XML_DO_CITI reports failures itself in a message
            // box, and this method returns null either way.
            Wyslij_XML_DO_CITI(xml_data);            

			return null;
        }

        /// <summary>
        /// Follows the same flow as DomesticTransfer, but with the single generator
        /// GenerujXML_Zagraniczny and no split-payment branch. Null is returned whatever the send
        /// reports.
        /// </summary>
        public GetPaymentStatusReportResponse ForeignTransfer(LanteDex.DataStructures.PaymentMethod3Code MetodaPlatnosci, DateTime Data_Przelewu, string ID_Zlecenia, string InicajtorId, string FIRMA_Nazwa, string FIRMA_Kraj, string[] FIRMA_Adres, string FIRMA_RachunekIBAN, string FIRMA_Swift, string InformacjaDodatkowa, string Referencja, decimal Kwota, string KH_Nazwa, string KH_Kraj, string[] KH_Adres, string KH_Kraj_OfRes, string KH_NrRachunku, string Szczegoly, Priority2Code1 Priority, ChargeBearerType1Code2 RozliczenieOplat, string Bank_KH_Nazwa, string Bank_KH_Kraj, string[] Bank_KH_Adres, string KodTypuPlatnosci, string Waluta, string OsobaDoKontaktu, string OsobaDoKontaktuEmail, string InformacjeDlaBankuZleceniodawcy, string KH_SWIFT)
        {

            string xml_data;


            xml_data = Przelewy_XML.GenerujXML_Zagraniczny(MetodaPlatnosci, Data_Przelewu, ID_Zlecenia, InicajtorId, FIRMA_Nazwa, FIRMA_Kraj, FIRMA_Adres, FIRMA_RachunekIBAN, FIRMA_Swift, InformacjaDodatkowa, Referencja, Kwota, KH_Nazwa, KH_Kraj, KH_Adres, KH_Kraj_OfRes, KH_NrRachunku, Szczegoly, Priority, RozliczenieOplat, Bank_KH_Nazwa, Bank_KH_Kraj, Bank_KH_Adres, KodTypuPlatnosci, Waluta, OsobaDoKontaktu, OsobaDoKontaktuEmail, InformacjeDlaBankuZleceniodawcy, KH_SWIFT);

            Wyslij_XML_DO_CITI(xml_data);
            
			return null;
        }

        /// <summary>
        /// Wraps the document at xml_Path in a new Request/paymentBase64 document holding the
        /// base64 of its markup. That wrapper goes through SignXMLDoc and EncryptXmlTripleDes, and
        /// each stage is saved beside the input with the suffixes B64, signed and enc3des. The
        /// method then decrypts the reply file, decodes the base64 in the root's first child, and
        /// saves dec and raw copies. It returns true once every step finishes and false after any
        /// exception.
        /// </summary>
        public bool Wyslij_XML_DO_CITI(string xml_Path)
        {
            try
            {
                // The reply file read later in this method. Its dec and raw copies are written
                // next to it.
                string ResponseP3xml = @"h:\WORK\crypto_test\authentication\response_pain.xmlenc";



				//create clean Xml wit only signature, then sign it                      
				            //read document to be signed and encrypted
				            XmlDocument xmlDoc2 = new XmlDocument();
				            // Keeping whitespace means the InnerXml encoded below includes the
				            // file's original spacing.
				            xmlDoc2.PreserveWhitespace = true;
				
				            xmlDoc2.Load(xml_Path);
				
				
				            XmlDocument newXmlDoc = new XmlDocument();
				            newXmlDoc.PreserveWhitespace = true;
				            // The root element has no namespace. Its only child will hold the
				            // base64 text of the whole source document's InnerXml.
				            var new_root = newXmlDoc.CreateElement("Request");
				            var new_signed_path = newXmlDoc.CreateElement("paymentBase64");
				            newXmlDoc.AppendChild(new_root);
				            var new_root_e2 = new_root.AppendChild(new_signed_path);
				            new_root_e2.InnerText = Pomocnicze.Base64Encode(xmlDoc2.InnerXml);
				            // Saved so that SignXMLDoc can load the wrapper by path. For example,
				            // "pay.xml" produces "pay.xmlB64".
				            newXmlDoc.Save(xml_Path + "B64");
				
				            // The same signing file is opened twice and passed as both certificate
				            // arguments.
				            XmlDocument newXmlDoc3 = Pomocnicze.SignXMLDoc(xml_Path + "B64",
				            new X509Certificate2(SIGN_CERT, CERT_PASSWORD), new X509Certificate2(SIGN_CERT, CERT_PASSWORD));
				            // Saved before encryption because the signature check below reads this
				            // signed file, not the encrypted document.
				            newXmlDoc3.Save(xml_Path + "signed");
				
				
				            //encrypt signed xml doc         
				            #region encrypt Xml
				            Pomocnicze.EncryptXmlTripleDes(newXmlDoc3, ENCRYPTION_CERT);
				            newXmlDoc3.Save(xml_Path + "enc3des");
				            #endregion
				
				            bool bValidSignature = Pomocnicze.VerifySignedXml(xml_Path + "signed", new X509Certificate2(SIGN_VERIFY_CERT));
				

				// #################################################################
				#region response
				// #################################################################

				// read encrypted response from file
				XmlDocument xDoc = new XmlDocument();
				// Whitespace is preserved when reading the reply, as it was when building the
				// request.
				xDoc.PreserveWhitespace = true;
				xDoc.Load(ResponseP3xml);// the response was enrypted and sent to us -> file location hardocoded here

				// Decrypt response
				XmlDocument decryptResponseDoc = Pomocnicze.DecryptXml3Des(xDoc, DECRYPTION_CERT, CERT_PASSWORD);

				// save it as decrypted
				decryptResponseDoc.Save(ResponseP3xml + "dec");


				// read decrypted file Base64 text from nodes
				string b64FromFile = decryptResponseDoc.DocumentElement.FirstChild.InnerText;

				// decode it
				string b64contents = Pomocnicze.Base64Decode(b64FromFile);

				// re-create the xml doc from it
				XmlDocument doc = new XmlDocument();
				doc.PreserveWhitespace = true;
				// Assigning InnerXml parses the decoded text. If that text is not well-formed XML,
				// an XmlException is caught below and the method returns false.
				doc.InnerXml = b64contents;
				doc.Save(ResponseP3xml + "raw");

				// The check reads the saved dec file, which is the decrypted wrapper, not the raw
				// decoded content.
				bool bValidSignatureResponse = Pomocnicze.VerifySignedXml(ResponseP3xml + "dec", new X509Certificate2(SIGN_VERIFY_CERT));

                System.Console.WriteLine("response pain signature verification: " + bValidSignatureResponse.ToString());
				#endregion

                return true;




            }
            catch (Exception ex)
            {
                // Every failure in building, sending or reading the reply ends here. The message
                // box shows the fixed text followed by ex.Message.
                MessageBox.Show("Wystąpił błąd podczas wysyłania przelewu" + ex.Message);
            }


            return false;
        }

        public GetPaymentStatusReportResponse ZUSTransfer(PaymentMethod3Code paymentMethod, DateTime MadeDate, string InicajtorZlecenia, string InicajtorId, string ZleceniodawcaNazwa, string ZleceniodawcaKraj, string[] ZleceniodawcaAdres, string ZleceniodawcaRachunekIBAN, string ZleceniodawcaRachunekClrSysId, string ZleceniodawcaRachunekMmbid, string InformacjaDodatkowa, string EndToEndId, decimal Amount, string ClearingSystemIdentification, string ClearingSystemMemberIdentification, string KontrahentNazwa, string KontrahentKraj, string[] KontrahentAdres, string KontrahentKraj_OfRes, string KontrahentNrRachunku, string CategoryPurpose, string TaxId, string RegnId, string Tp, string AddtlInf)
        {
			return null;
        }

        public GetPaymentStatusReportResponse USTransfer(PaymentMethod3Code paymentMethod, DateTime MadeDate, string InicajtorZlecenia, string InicajtorId, string ZleceniodawcaNazwa, string ZleceniodawcaKraj, string[] ZleceniodawcaAdres, string ZleceniodawcaRachunekIBAN, string ZleceniodawcaRachunekClrSysId, string ZleceniodawcaRachunekMmbid, string InformacjaDodatkowa, string EndToEndId, decimal Amount, string ClearingSystemIdentification, string ClearingSystemMemberIdentification, string KontrahentNazwa, string KontrahentKraj, string[] KontrahentAdres, string KontrahentKraj_OfRes, string KontrahentNrRachunku, string CategoryPurpose, string TaxId, string RegnId, string FrmsCd, string Tp, string AddtlInf, string SplitPayment)
        {
            return null;
        }

        /// <summary>
        /// Returns null whatever Document holds.
        /// </summary>
        private GetPaymentStatusReportResponse ParsePaymentStatusReportResponse(Object Document)
        {
            return null;
        }

        /// <summary>
        /// Runs the same sign, encrypt and verify steps as Wyslij_XML_DO_CITI, but on the plain
        /// document without base64 wrapping. It then decrypts a fixed reply file, checks its
        /// signature and returns null.
        /// </summary>
        public GetStatementResponse GetStatement(string RachunekIBAN, DateTime DataWyciagu)
        {
            string plainXmlFilePath = @"";



            XmlDocument newXmlDoc = new XmlDocument();
            newXmlDoc.PreserveWhitespace = true;
            newXmlDoc.Load(plainXmlFilePath);


            #region Sign It
            // Saved with the suffix "signed" so that the verification below can load it by path.
            XmlDocument SignedxmlDocument = Pomocnicze.SignXmlDocument(newXmlDoc, SIGN_CERT, CERT_PASSWORD);

            SignedxmlDocument.Save(plainXmlFilePath + "signed");
            #endregion

            #region encrypt Xml
            Pomocnicze.EncryptXmlTripleDes(SignedxmlDocument, ENCRYPTION_CERT); 
            // The encrypted copy gets its own suffix, so the signed file stays intact for the
            // check that follows.
            SignedxmlDocument.Save(plainXmlFilePath + "enc3des");
            #endregion

            #region signature verification
            bool bValidSignature = Pomocnicze.VerifySignedXml(plainXmlFilePath + "signed", new X509Certificate2(SIGN_VERIFY_CERT));
            #endregion

            #region Read encrypted response from file
            
            string strxmlPath = @"h:\WORK\crypto_test\authentication\response_stmt.xmlenc";
            
            XmlDocument xDoc = new XmlDocument();
            xDoc.PreserveWhitespace = true;
            xDoc.Load(strxmlPath);

            // Decrypts with the same certFile that the constructor assigned for signing and TLS.
            XmlDocument decryptResponseDoc = Pomocnicze.DecryptXml3Des(xDoc, DECRYPTION_CERT, CERT_PASSWORD);

            decryptResponseDoc.Save(strxmlPath + "dec");

            #endregion

            #region verify signature
            // As in the transfer path, the decrypted file saved just above is what gets verified.
            bool bValidSignatureResponse = Pomocnicze.VerifySignedXml(strxmlPath+"dec", new X509Certificate2(SIGN_VERIFY_CERT));

            System.Console.WriteLine("response statement signature verification: " + bValidSignatureResponse.ToString());
            #endregion
            return null;

        }

        /// <summary>
        /// Returns null for any period.
        /// </summary>
        public List<GetStatementResponse> GetStatementByPeriod(string RachunekIBAN, DateTime DataOd, DateTime DataDo)
        {
            return null;
        }





        public CancelTransactionResponse CancelTransaction(Int64 PrtryRef)
        {
            // This operation always throws, so callers must catch NotImplementedException rather
            // than test for a null result.
            throw new NotImplementedException("CITI nie obsługuje operacji anulowania przelewu");

        }

        /// <summary>
        /// Does nothing. The only state kept between calls is the static token, and this method
        /// leaves it unchanged.
        /// </summary>
        public void Rozlacz() 
        {
        }





        #endregion

    }
}
