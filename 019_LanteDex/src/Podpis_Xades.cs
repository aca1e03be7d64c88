/*
 * Creates XAdES signatures over XML with a certificate's RSA key. The byte-array overload writes
 * its input to a temporary file for the file-path overload, which lets the user pick a certificate
 * in a dialog, stores it in Certificate, loads the XML and hands it to the XmlDocument overload;
 * that overload builds an enveloped signature over the whole document with SHA-1 or SHA-256 chosen
 * by SignMethod, appends it to the root, checks it and writes the file without a BOM.
 * SignXadesSantander instead signs a single B2BRtrAcct element of a SOAP message with SHA-256 and
 * puts the signature into the Body. The static helpers build certificate digests, a decimal serial
 * number and a canonicalized SigningCertificate fragment. Certificate and SignMethod are instance
 * state, so both must be set before the XmlDocument or XDocument overload is called directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.IO;
using System.Data;
using System.Numerics;
using System.Security.Cryptography;

using System.Security.Cryptography.Xml;
using System.Security.Cryptography.X509Certificates;

using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Xades;

namespace LanteDex
{
   public class Podpis_Xades
   {
      /// <summary>
      /// The value selects both the signature algorithm and the reference digest. SHA1 is 0, so a
      /// new instance signs with SHA-1 until SignMethod is changed.
      /// </summary>
      public enum SignAlgorithmMethod
      {
         SHA1 = 0,
         SHA256
      }
      public X509Certificate2 Certificate { get; set; }
      public SignAlgorithmMethod SignMethod { get; set; }
      public Podpis_Xades()
      {
      }
      /// <summary>
      /// Passes the bytes through two temporary files so that the file-based overload can be
      /// reused. It returns the signed file's bytes, or null when the dialog is cancelled, the
      /// check fails or an exception is thrown.
      /// </summary>
      public byte[] SignXades(byte[] sourceBytes, Boolean preserveWS = true)
      {
         try
         {
            String sourceFilePath = Path.GetTempFileName();
            String outputFilePath = Path.GetTempFileName();
            File.WriteAllBytes(sourceFilePath, sourceBytes);

            var success = this.SignXades(sourceFilePath, outputFilePath, preserveWS);
            if (success)
            {
               return File.ReadAllBytes(outputFilePath);
            }

         }
         catch (Exception ex)
         {
            // Only errors raised in this method, such as temp-file I/O, reach this handler,
            // because the file-path overload catches its own exceptions and returns false.
            // Answering Yes shows the stack trace in a second box, and both answers end with null.
            var responds = System.Windows.Forms.MessageBox.Show("Podczas podpisywania pliku Xml wystąpiły błędy \n\n" + ex.Message + "\n\n" + "Wyświetlić szczegóły?", "Podpisywanie pliku InitUpload", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Error);
            if (responds == DialogResult.No)
               return null;

            System.Windows.Forms.MessageBox.Show(ex.StackTrace, "Wystąpił błąd podczas pobierania danych", MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
         return null;
      }
      /// <summary>
      /// Cancel in the dialog, no selected row or any exception gives false. Otherwise the chosen
      /// certificate becomes Certificate before the file is loaded and signed.
      /// </summary>
      public Boolean SignXades(String filePath, String outputPath, Boolean preserveWS = true)
      {
         try
         {
            LanteDex.frm_ListaCertyfikatow frm = new LanteDex.frm_ListaCertyfikatow();
            if (frm.ShowDialog() == DialogResult.Cancel)
               return false;

            DataRowView row = frm.RetRow;
            frm.Dispose();
            frm = null;

            if (row == null)
            {
               return false;
            }

            // The UserData column must hold the X509Certificate2 itself; any other value makes the
            // cast throw, which the catch turns into false.
            this.Certificate = (X509Certificate2)row["UserData"];
            
            // Open a sample XmlDocument
            var metaXML = new XmlDocument();
            // PreserveWhitespace must be set before Load to have any effect on loading. With
            // false, whitespace between elements is dropped, so the signed output is laid out
            // differently from the source file.
            metaXML.PreserveWhitespace = preserveWS;
            metaXML.Load(filePath);

            return this.SignXades(metaXML, outputPath);

         }
         catch (Exception ex)
         {
            return false;
         }
      }
      /// <summary>
      /// The signature is added to metaXML in place, so the caller's document holds it afterwards
      /// even when the check fails and nothing is saved.
      /// </summary>
      public bool SignXades(XmlDocument metaXML, String outputPath)
      {
         var signedXml = new Microsoft.Xades.XadesSignedXml(metaXML);

         // UseSHA256, SignatureMethod and DigestMethod all follow SignMethod: SHA256 gives
         // rsa-sha256 with a sha256 digest, and SHA1 gives rsa-sha1 with a sha1 digest.
         signedXml.UseSHA256 = this.SignMethod == SignAlgorithmMethod.SHA256;

         // This Id is reused below: QualifyingProperties.Target becomes #id-1234 and the
         // SignedProperties Id becomes xades-id-1234, which ties the XAdES object to this
         // signature.
         signedXml.Signature.Id = "id-1234";
         signedXml.SigningKey = this.Certificate.PrivateKey;
         signedXml.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigExcC14NTransformUrl;

         signedXml.SignedInfo.SignatureMethod = this.SignMethod == SignAlgorithmMethod.SHA1 ?
            "http://www.w3.org/2000/09/xmldsig#rsa-sha1" : "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256";

         Reference reference = new Reference();
         reference.Id = "r-id-1";
         reference.Uri = ""; // Optional based on your need. This defines if any part of the XML document is to be signed.
         reference.Type = ""; // Type can also be optionally specified if you wish to specify a signature of type object. // reference Type="http://www.w3.org/2000/09/xmldsig#Object"

         var nsmgr = new Dictionary<string, string>();
         // The XPath expression below uses the ds prefix, so the prefix must be bound to the
         // XML-DSig namespace here.
         nsmgr["ds"] = SignedXml.XmlDsigNamespaceUrl;

         // With an empty Uri the reference covers the whole document. This filter keeps only nodes
         // outside any ds:Signature, so the signature appended after ComputeSignature stays out of
         // the digest and verification still matches.
         reference.AddTransform(new Security.Cryptography.Xml.XmlDsigXPathWithNamespacesTransform(
            "not(ancestor-or-self::ds:Signature)", null, nsmgr));

         reference.AddTransform(new XmlDsigExcC14NTransform()); // Specifies how the contents should be hashed. // Transform Algorithm="http://www.w3.org/2001/10/xml-exc-c14n#"
         
         reference.DigestMethod = this.SignMethod == SignAlgorithmMethod.SHA1 ? SignedXml.XmlDsigSHA1Url :
                                        "http://www.w3.org/2001/04/xmlenc#sha256";

         signedXml.AddReference(reference);

         KeyInfo keyInfo = new KeyInfo();

         // The constructor embeds the certificate. AddIssuerSerial then adds a single issuer and
         // serial pair, and that pair is the one read back at index 0 further down.
         KeyInfoX509Data keyInfoData = new KeyInfoX509Data(this.Certificate);

         keyInfoData.AddIssuerSerial(this.Certificate.IssuerName.ToString(),
            this.Certificate.SerialNumber.ToString());

         keyInfoData.IssuerSerials.ToArray();

         keyInfo.AddClause(keyInfoData);

         signedXml.KeyInfo = keyInfo;

         XadesObject xadesObject = new XadesObject();

         xadesObject.QualifyingProperties.Target =
               String.Format("#{0}", signedXml.Signature.Id);

         xadesObject.QualifyingProperties.SignedProperties.Id =
             String.Format("xades-{0}", signedXml.Signature.Id);

         xadesObject.QualifyingProperties.SignedProperties.SignedSignatureProperties.
            SigningTime = DateTime.Now; // TimeStamp

         xadesObject.QualifyingProperties.SignedProperties.SignedSignatureProperties.
            SignaturePolicyIdentifier.SignaturePolicyImplied = false;

         // This entry always carries a SHA-1 certificate digest, whatever SignMethod is.
         xadesObject.QualifyingProperties.SignedProperties.SignedSignatureProperties.
            SigningCertificate.CertCollection.Add(CryptHelper.ConvertX509ToXadesCert(this.Certificate));

         // Serial number taken from the KeyInfo issuer serial
         var issuerSerials = keyInfoData.IssuerSerials;
         // Index 0 here is the pair added by AddIssuerSerial, and CertCollection[0] is the entry
         // just added, so both indexes depend on those being the first additions.
         var x509IssuerSerial = (X509IssuerSerial)issuerSerials[0];

         xadesObject.QualifyingProperties.SignedProperties.SignedSignatureProperties.
            SigningCertificate.CertCollection[0].IssuerSerial.X509SerialNumber =
               x509IssuerSerial.SerialNumber;

         DataObjectFormat objDataObjectFormat1 = new DataObjectFormat();

         // Points at the reference through its Id, which gives #r-id-1, and declares the signed
         // content as text/xml.
         objDataObjectFormat1.ObjectReferenceAttribute =
           String.Format("#{0}", reference.Id);
         objDataObjectFormat1.MimeType = "text/xml";

         xadesObject.QualifyingProperties.SignedProperties.SignedDataObjectProperties.
            DataObjectFormatCollection.Add(objDataObjectFormat1);

         signedXml.AddXadesObject(xadesObject);

         // All references, KeyInfo and the XAdES object must be attached before this call, because
         // their contents are digested and signed here.
         signedXml.ComputeSignature();
         
         // The signature becomes the last child of the root element, and the XPath filter keeps it
         // out of the document digest.
         metaXML.DocumentElement.AppendChild(signedXml.GetXml());

         Microsoft.Xades.XadesCheckSignatureMasks mask = 0;
         // The file is written only when this check succeeds, so a false return means nothing was
         // saved to outputPath.
         bool signOK = signedXml.XadesCheckSignature(mask);
         if (signOK)
         {
            this.SaveXMLWithoutBOM(metaXML, outputPath);
         }
         return signOK;
      }
      /// <summary>
      /// Builds a XAdES Cert entry with a 64-byte SHA-512 digest of the DER certificate, the issuer
      /// from cert.Issuer and the serial as its hex string. Unlike ConvertX509ToXadesCert, it
      /// creates each nested object explicitly.
      /// </summary>
      public Microsoft.Xades.Cert GetCertDigest( X509Certificate2 cert)
      {
         // Przygotowanie skrótu certyfikatu
         byte[] certRawData = cert.RawData;
         byte[] certHash;
         using (SHA512 sha512 = SHA512.Create())
         {
            certHash = sha512.ComputeHash(certRawData);
         }

         Microsoft.Xades.Cert xadesCert = new Microsoft.Xades.Cert();
         xadesCert.CertDigest = new Microsoft.Xades.DigestAlgAndValueType();
         xadesCert.CertDigest.DigestMethod = new Microsoft.Xades.DigestMethod();
         xadesCert.CertDigest.DigestMethod.Algorithm = "http://www.w3.org/2001/04/xmlenc#sha512";
         xadesCert.CertDigest.DigestValue = certHash;
         xadesCert.IssuerSerial = new Microsoft.Xades.IssuerSerial();
         xadesCert.IssuerSerial.X509IssuerName = cert.Issuer;
         xadesCert.IssuerSerial.X509SerialNumber = cert.SerialNumber;

         return xadesCert;
         
      }
      /// <summary>
      /// This is the SHA-256 form of the same entry. The digest and the serial are read from the
      /// Certificate property, which must therefore be set; only the issuer name comes from the
      /// argument.
      /// </summary>
      public Microsoft.Xades.Cert GetCertDigest256(X509Certificate cert)
      {
         // Przygotowanie skrótu certyfikatu
         byte[] certRawData = this.Certificate.RawData;
         byte[] certHash;
         using (SHA256 sha256 = SHA256.Create())
         {
            certHash = sha256.ComputeHash(certRawData);
         }

         Microsoft.Xades.Cert xadesCert = new Microsoft.Xades.Cert();
         xadesCert.CertDigest = new Microsoft.Xades.DigestAlgAndValueType();
         xadesCert.CertDigest.DigestMethod = new Microsoft.Xades.DigestMethod();
         xadesCert.CertDigest.DigestMethod.Algorithm = "http://www.w3.org/2001/04/xmlenc#sha256";
         xadesCert.CertDigest.DigestValue = certHash;
         xadesCert.IssuerSerial = new Microsoft.Xades.IssuerSerial();
         xadesCert.IssuerSerial.X509IssuerName = cert.Issuer;
         xadesCert.IssuerSerial.X509SerialNumber = this.Certificate.SerialNumber;

         return xadesCert;

      }
      /// <summary>
      /// Signs only the first B2BRtrAcct element found directly under the SOAP Body, referencing it
      /// by a generated Id. It then appends the signature to the Body, saves to outputPath and
      /// returns the signed XML text. The key comes from cert, not from Certificate, and SignMethod
      /// is not consulted.
      /// </summary>
      public string SignXadesSantander(XmlDocument xmlDoc, string outputPath, X509Certificate2 cert, string podstawaPodpisu_Komunikatu, string TimeStamp)
      {
         // Set before signing so that Save writes the document without reindenting it; indentation
         // added on save would change the signed element's text and break its digest.
         xmlDoc.PreserveWhitespace = true;

         XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlDoc.NameTable);
         nsmgr.AddNamespace("soap", "http://schemas.xmlsoap.org/soap/envelope/"); 
         nsmgr.AddNamespace("ns", "http://consdata.pl/b2b/schemas");

         // 🔍 Znajdź węzeł <ns0:B2BRtrAcct> (numer XML-a) 

         var body = xmlDoc.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")[0] as XmlElement;

         XmlElement b2bRtrAcct = null;

         foreach (XmlNode child in body.ChildNodes) // zmieniamy nie na ,ns0 a na namespace
         {
            // Only direct children of Body are searched. They are matched by local name and
            // namespace URI, so any prefix bound to that namespace works.
            if (child is XmlElement element && element.LocalName == "B2BRtrAcct" && element.NamespaceURI == "http://consdata.pl/b2b/schemas")
            {
               b2bRtrAcct = element;
               break;
            }
         }

         if (b2bRtrAcct == null)
            throw new Exception("Nie znaleziono elementu B2BRtrAcct.");

         // 👉 Oznacz go do podpisania
         string referenceId = "B2BRtrAcct-" + Guid.NewGuid().ToString("N");
         // The Id has the form B2BRtrAcct- followed by 32 hex digits, since format N drops the
         // hyphens. A fresh GUID keeps it unique per call, and the reference's #Id is resolved
         // through this attribute.
         b2bRtrAcct.SetAttribute("Id", referenceId);

         // ✍️ Tworzenie podpisu XAdES
         var signedXml = new Microsoft.Xades.XadesSignedXml(xmlDoc)
         {
            SigningKey = cert.GetRSAPrivateKey()
         };

         // The signature Id is random too, and the Target and SignedProperties Id below are
         // derived from it.
         string signatureId = "id-" + Guid.NewGuid().ToString("N");
         signedXml.Signature.Id = signatureId;

         // Metody podpisu
         signedXml.SignedInfo.CanonicalizationMethod = "http://www.w3.org/2001/10/xml-exc-c14n#";
         signedXml.SignedInfo.SignatureMethod = "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256";

         Reference reference = new Reference
         {
            Uri = "#" + referenceId,
            DigestMethod = "http://www.w3.org/2001/04/xmlenc#sha256"
         };
         // No enveloped-signature transform is needed here, because the signature goes into Body
         // beside the referenced element rather than inside it.
         reference.AddTransform(new XmlDsigExcC14NTransform());
         signedXml.AddReference(reference);

         // Dodanie <xades:SignedProperties>
         var xadesObject = new Microsoft.Xades.XadesObject();
         xadesObject.QualifyingProperties.Target = "#" + signatureId;
         xadesObject.QualifyingProperties.SignedProperties.Id = "xades-" + signatureId;

         // 👇 Dodaj <xades:SigningCertificate>
         var certIdv2 = new CertIDV2
         {
            CertDigest = new Microsoft.Xades.DigestAlgAndValueType()
         };

         // The SigningCertificate digest is SHA-1 even though the signature and the reference use
         // SHA-256.
         certIdv2.CertDigest.DigestMethod.Algorithm = "http://www.w3.org/2000/09/xmldsig#sha1";

         using (var sha1 = SHA1.Create())
         {
            certIdv2.CertDigest.DigestValue = sha1.ComputeHash(cert.RawData);
         }

         certIdv2.IssuerSerial.X509IssuerName = cert.Issuer;
         certIdv2.IssuerSerial.X509SerialNumber = cert.SerialNumber;

         xadesObject.QualifyingProperties.SignedProperties.SignedSignatureProperties.SigningCertificate.CertCollection.Add(
             certIdv2); // Add to cert collection

         // SigningTime is UTC here, whereas the other signing methods use local time.
         xadesObject.QualifyingProperties.SignedProperties.SignedSignatureProperties.SigningTime = DateTime.UtcNow;

         // <xades:SignedDataObjectProperties><xades:DataObjectFormat>
         var dataObjectFormat = new Microsoft.Xades.DataObjectFormat()
         {
            ObjectReferenceAttribute = "#" + reference.Id,
            MimeType = "text/xml"
         };
         xadesObject.QualifyingProperties.SignedProperties.SignedDataObjectProperties.DataObjectFormatCollection.Add(dataObjectFormat);

         signedXml.AddXadesObject(xadesObject);

         // 👉 Zawartość KeyInfo – opcjonalna
         var keyInfo = new System.Security.Cryptography.Xml.KeyInfo();
         // KeyInfo carries only the embedded certificate, with no issuer-serial clause.
         keyInfo.AddClause(new System.Security.Cryptography.Xml.KeyInfoX509Data(cert));

        signedXml.KeyInfo = keyInfo;



        // Wykonanie podpisu
        signedXml.ComputeSignature();
        XmlElement signatureXml = signedXml.GetXml();

         // Dodanie `Signature` do XML
         XmlNode bodyNode = xmlDoc.SelectSingleNode("//soap:Body", nsmgr);
         // Body is found again by XPath through the soap prefix in nsmgr. ImportNode gives the
         // signature element to xmlDoc, so it can be appended there.
         if (bodyNode != null)
            bodyNode.AppendChild(xmlDoc.ImportNode(signatureXml, true));
         else
            throw new Exception("Nie znaleziono elementu Body w SOAP.");

         xmlDoc.Save(outputPath);

         return xmlDoc.OuterXml;
      }

      /// <summary>
      /// Converts the certificate serial to a non-negative decimal. For example, serial hex 0A1B
      /// gives 2587, and FF gives 255 rather than -1.
      /// </summary>
      public static decimal GetSerialNumberAsDecimal(X509Certificate2 cert)
      {
         if (cert == null)
            throw new ArgumentNullException("cert");

         // 1) SerialNumberString -> HEX ⇒ bajty
         string hexSerial = cert.GetSerialNumberString();
         // Each pair of hex characters becomes one byte, keeping the string's
         // most-significant-first order.
         byte[] serialBytes = new byte[hexSerial.Length / 2];

         for (int i = 0; i < serialBytes.Length; i++)
         {
            serialBytes[i] = byte.Parse(
                 hexSerial.Substring(i * 2, 2),
                 System.Globalization.NumberStyles.HexNumber);
         }

         // 2) .NET przechowuje numery seryjne little-endian, Java interpretuje big-endian
         Array.Reverse(serialBytes);

         // 3) BigInteger <-> 8 B ⇒ MSB gdy wartość > 2^63-1
         BigInteger bi = new BigInteger(serialBytes.Concat(new byte[] { 0 }).ToArray());
         if (bi < 0)                       // na wszelki wypadek pilnujemy znaku
            bi = BigInteger.Negate(bi);

         // decimal holds integers only up to 2^96-1, so a serial with more than 12 bytes of value
         // ends in OverflowException.
         if (bi <= (BigInteger)decimal.MaxValue)
         {
            return (decimal)bi;
         }
         else
         {
            throw new OverflowException(
               "Numer seryjny certyfikatu jest zbyt duży, aby przekonwertować go na decimal.");
         }
      }

      /// <summary>
      /// Builds a standalone ds:Signature wrapper holding a xades:SigningCertificate with a Base64
      /// SHA-512 certificate digest, the issuer name and the decimal serial, and returns its
      /// exclusive-canonical form. Any exception, such as an OverflowException for a serial too
      /// large for decimal, gives null.
      /// </summary>
      public static XmlElement GenerateSigningCertificateV2Xml(X509Certificate2 cert)
      {
         try
         {
            // Oblicz skrót z padesowych certyfikatów
            byte[] certHash;
            using (SHA512 sha512 = SHA512.Create())
            {
               certHash = sha512.ComputeHash(cert.RawData);
            }

            // Konwersja skrótu do Base64
            string digestB64 = Convert.ToBase64String(certHash);

            // Nazwa wystawcy certyfikatu
            string issuerName = cert.Issuer;

            // Numer seryjny certyfikatu  
            string serialNumber = GetSerialNumberAsDecimal(cert).ToString();

            // Base64 encoding formatu
            string xadesFormatB64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(issuerName));


            // The single-quoted attribute and the whitespace of this template are normalized by
            // the canonicalization steps below.
            string outputXml = $@"<ds:Signature Id=""id - 123"" xmlns:ds=""http://www.w3.org/2000/09/xmldsig#"" xmlns:xades=""http://uri.etsi.org/01903/v1.3.2#""><xades:SigningCertificate><xades:Cert><xades:CertDigest>
                                  <ds:DigestMethod Algorithm='http://www.w3.org/2001/04/xmlenc#sha512'/>
                                  <ds:DigestValue>{digestB64}</ds:DigestValue>
                                </xades:CertDigest>
                                <xades:IssuerSerial>
                                <ds:X509IssuerName>{issuerName}</ds:X509IssuerName>
                                <ds:X509SerialNumber>{serialNumber}</ds:X509SerialNumber>
                                </xades:IssuerSerial>
                              </xades:Cert>
                            </xades:SigningCertificate>
</ds:Signature>";

            Console.WriteLine("GenerateSigningCertificateV2Xml: " + '\n' + outputXml);

            XmlDocument outputDoc = new XmlDocument();
            outputDoc.PreserveWhitespace = true;
            outputDoc.LoadXml(outputXml);

            // Przetwórz strukturę XML z użyciem kanonikalizacji Exc-C14N
            XmlDocument xmlDoc = new XmlDocument();
            // Loading without PreserveWhitespace drops the whitespace-only nodes between elements,
            // so the canonical output has no line breaks or indentation between tags.
            xmlDoc.LoadXml(outputDoc.OuterXml);

            XmlDsigExcC14NTransform transform = new XmlDsigExcC14NTransform();    // WYMAGA       System.Security.Cryptography.Xml
            transform.LoadInput(xmlDoc);
            // For this transform, GetOutput returns a MemoryStream of the canonical bytes. These
            // have double-quoted attributes, no XML declaration, and namespace declarations only
            // where they are used.
            byte[] canonicalized = ((MemoryStream)transform.GetOutput()).ToArray();

            // Load the transformed xml 
            string canonicalizedStr = System.Text.Encoding.UTF8.GetString(canonicalized);
            // outputDoc keeps whitespace while it reloads the canonical text, so the returned
            // element matches the canonical bytes.
            outputDoc.LoadXml(canonicalizedStr);
            
            return outputDoc.DocumentElement;
         }
         catch (Exception)
         {
         }
         return null;
      }
      /// <summary>
      /// Same construction as GenerateSigningCertificateV2Xml, but with a SHA-1 certificate digest,
      /// the xmldsig#sha1 algorithm URI and no console output.
      /// </summary>
      public static XmlElement GenerateSigningCertificateV2Xml_TEST_SHA256(X509Certificate2 cert)
      {
         try
         {
            // Oblicz skrót z padesowych certyfikatów
            byte[] certHash;
            using (SHA1 sha1 = SHA1.Create())
            {
               certHash = sha1.ComputeHash(cert.RawData);
            }

            // Konwersja skrótu do Base64
            string digestB64 = Convert.ToBase64String(certHash);

            // Nazwa wystawcy certyfikatu
            string issuerName = cert.Issuer;

            // Numer seryjny certyfikatu  
            string serialNumber = GetSerialNumberAsDecimal(cert).ToString();  

            // Base64 encoding formatu
            string xadesFormatB64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(issuerName));


            string outputXml = $@"<ds:Signature Id=""id - 123"" xmlns:ds=""http://www.w3.org/2000/09/xmldsig#"" xmlns:xades=""http://uri.etsi.org/01903/v1.3.2#""><xades:SigningCertificate><xades:Cert><xades:CertDigest>
                                  <ds:DigestMethod Algorithm='http://www.w3.org/2000/09/xmldsig#sha1'/>
                                  <ds:DigestValue>{digestB64}</ds:DigestValue>
                                </xades:CertDigest>
                                <xades:IssuerSerial>
                                <ds:X509IssuerName>{issuerName}</ds:X509IssuerName>
                                <ds:X509SerialNumber>{serialNumber}</ds:X509SerialNumber>
                                </xades:IssuerSerial>
                              </xades:Cert>
                            </xades:SigningCertificate>
</ds:Signature>";

            XmlDocument outputDoc = new XmlDocument();
            outputDoc.PreserveWhitespace = true;
            outputDoc.LoadXml(outputXml);

            // Przetwórz strukturę XML z użyciem kanonikalizacji Exc-C14N
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(outputDoc.OuterXml);

            XmlDsigExcC14NTransform transform = new XmlDsigExcC14NTransform();    // WYMAGA       System.Security.Cryptography.Xml
            transform.LoadInput(xmlDoc);
            byte[] canonicalized = ((MemoryStream)transform.GetOutput()).ToArray();

            // Load the transformed xml 
            string canonicalizedStr = System.Text.Encoding.UTF8.GetString(canonicalized);
            outputDoc.LoadXml(canonicalizedStr);
            
            return outputDoc.DocumentElement;
         }
         catch (Exception)
         {
         }
         return null;
      }
      /// <summary>
      /// Runs the same signing steps as the XmlDocument overload on a converted copy of the
      /// XDocument. It returns that copy after signing whatever the check yields, and writes
      /// nothing to disk.
      /// </summary>
      public XmlDocument SignXades(XDocument _XML, String outputPath)
      {
         XmlDocument metaXML = new XmlDocument();
         // XDocument.ToString writes indented text without an XML declaration, and LoadXml without
         // PreserveWhitespace drops that indentation again, so the signed copy has no whitespace
         // between elements.
         metaXML.LoadXml(_XML.ToString());

         var signedXml = new Microsoft.Xades.XadesSignedXml(metaXML);

         signedXml.UseSHA256 = this.SignMethod == SignAlgorithmMethod.SHA256;

         signedXml.Signature.Id = "id-1234";
         signedXml.SigningKey = this.Certificate.PrivateKey;
         signedXml.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigExcC14NTransformUrl;

         signedXml.SignedInfo.SignatureMethod = this.SignMethod == SignAlgorithmMethod.SHA1 ?
            "http://www.w3.org/2000/09/xmldsig#rsa-sha1" : "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256";

         Reference reference = new Reference();
         reference.Id = "r-id-1";
         reference.Uri = ""; // Optional based on your need. This defines if any part of the XML document is to be signed.
         reference.Type = ""; // Type can also be optionally specified if you wish to specify a signature of type object. // reference Type="http://www.w3.org/2000/09/xmldsig#Object"

         var nsmgr = new Dictionary<string, string>();
         nsmgr["ds"] = SignedXml.XmlDsigNamespaceUrl;

         reference.AddTransform(new Security.Cryptography.Xml.XmlDsigXPathWithNamespacesTransform(
            "not(ancestor-or-self::ds:Signature)", null, nsmgr));

         reference.AddTransform(new XmlDsigExcC14NTransform()); // Specifies how the contents should be hashed. // Transform Algorithm="http://www.w3.org/2001/10/xml-exc-c14n#"
         
         reference.DigestMethod = this.SignMethod == SignAlgorithmMethod.SHA1 ? SignedXml.XmlDsigSHA1Url :
                                        "http://www.w3.org/2001/04/xmlenc#sha256";

         signedXml.AddReference(reference);

         KeyInfo keyInfo = new KeyInfo();


         KeyInfoX509Data keyInfoData = new KeyInfoX509Data(this.Certificate);

         keyInfoData.AddIssuerSerial(this.Certificate.IssuerName.ToString(),
            this.Certificate.SerialNumber.ToString());

         keyInfoData.IssuerSerials.ToArray();

         keyInfo.AddClause(keyInfoData);

         signedXml.KeyInfo = keyInfo;

         XadesObject xadesObject = new XadesObject();

         xadesObject.QualifyingProperties.Target =
               String.Format("#{0}", signedXml.Signature.Id);

         xadesObject.QualifyingProperties.SignedProperties.Id =
             String.Format("xades-{0}", signedXml.Signature.Id);

         xadesObject.QualifyingProperties.SignedProperties.SignedSignatureProperties.
            SigningTime = DateTime.Now; // TimeStamp

         xadesObject.QualifyingProperties.SignedProperties.SignedSignatureProperties.
            SignaturePolicyIdentifier.SignaturePolicyImplied = false;

         xadesObject.QualifyingProperties.SignedProperties.SignedSignatureProperties.
            SigningCertificate.CertCollection.Add(CryptHelper.ConvertX509ToXadesCert(this.Certificate));

         // Serial number taken from the KeyInfo issuer serial
         var issuerSerials = keyInfoData.IssuerSerials;
         var x509IssuerSerial = (X509IssuerSerial)issuerSerials[0];

         xadesObject.QualifyingProperties.SignedProperties.SignedSignatureProperties.
            SigningCertificate.CertCollection[0].IssuerSerial.X509SerialNumber =
               x509IssuerSerial.SerialNumber;

         DataObjectFormat objDataObjectFormat1 = new DataObjectFormat();

         objDataObjectFormat1.ObjectReferenceAttribute =
           String.Format("#{0}", reference.Id);
         objDataObjectFormat1.MimeType = "text/xml";

         xadesObject.QualifyingProperties.SignedProperties.SignedDataObjectProperties.
            DataObjectFormatCollection.Add(objDataObjectFormat1);

         signedXml.AddXadesObject(xadesObject);

         signedXml.ComputeSignature();

         // The signature is appended to the converted copy, so the XDocument passed in is left
         // unchanged.
         metaXML.DocumentElement.AppendChild(signedXml.GetXml());

         Microsoft.Xades.XadesCheckSignatureMasks mask = 0;
         bool signOK = signedXml.XadesCheckSignature(mask);

         return metaXML;
      }
      /// <summary>
      /// UTF8Encoding(false) writes UTF-8 without a byte-order mark. XmlWriterSettings leaves
      /// Indent off, so the document's layout is written as it stands.
      /// </summary>
      private void SaveXMLWithoutBOM(XmlDocument doc, string path)
      {
         XmlWriterSettings xmlSettings = new XmlWriterSettings();
         xmlSettings.Encoding = new UTF8Encoding(false);

         using (XmlWriter xw = XmlWriter.Create(path, xmlSettings))
         {
            doc.Save(xw);
         }
      }

   }
}
