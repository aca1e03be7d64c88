/*
 * Static helpers for exchanging signed and 3DES-encrypted XML, plus small string utilities. On the
 * way out, SignXMLDoc or SignXmlDocument appends an enveloped XML-DSig signature to the root.
 * EncryptXmlTripleDes then replaces the whole root, signature included, with an EncryptedData
 * element that carries the 3DES key wrapped under the recipient's RSA public key. On the way in,
 * DecryptXml3Des unwraps that key with the private key and parses the plaintext into a new
 * document, which a VerifySignedXml overload can then check. The class keeps no state, so each
 * method works only on its arguments.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography;


namespace NaszBankConnectorCITI
{
    public static class Pomocnicze
    {

        #region Base64

        /// <summary>
        /// Encodes the UTF-8 bytes of the text, so "ab" (0x61 0x62) becomes "YWI=".
        /// </summary>
        public static string Base64Encode(string plainText)
        {


            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainTextBytes);
        }

        /// <summary>
        /// Reverses Base64Encode; text that is not valid Base64 throws FormatException.
        /// </summary>
        public static string Base64Decode(string base64EncodedData)
        {
            var base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
            return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
        }

        #endregion

        #region Decrypt
        /// <summary>
        /// Expects the document element itself to be the EncryptedData element, as
        /// EncryptXmlTripleDes leaves it. It also needs a descendant whose qualified name is
        /// exactly "xenc:EncryptedKey", because GetElementsByTagName matches the prefix literally;
        /// with any other prefix, encryptedKey is null.
        /// </summary>
        public static XmlDocument DecryptXml3Des(XmlDocument encryptedXmlDoc, string DECRYPTION_CERT, string CERT_PASSWORD)
        {
            try
            {
                X509Certificate2 tdx = new X509Certificate2(DECRYPTION_CERT, CERT_PASSWORD);
                bool valid = tdx.Verify();

                // The cast throws unless the certificate file carries an RSA private key of this
                // provider type.
                RSACryptoServiceProvider rsaKey = (RSACryptoServiceProvider)tdx.PrivateKey;

                TripleDESCryptoServiceProvider myKey = new TripleDESCryptoServiceProvider();

                XmlElement encryptedKey = encryptedXmlDoc.GetElementsByTagName("xenc:EncryptedKey")[0] as XmlElement;
                XmlElement cipherValue = encryptedKey.GetElementsByTagName("xenc:CipherValue")[0] as XmlElement;

                // A useOAEP value of false means PKCS#1 v1.5 unwrapping, matching the false flag
                // and the RSA 1.5 method used when EncryptXmlTripleDes wraps the key.
                byte[] key = EncryptedXml.DecryptKey(Convert.FromBase64String(cipherValue.InnerText), rsaKey, false);

                myKey.Key = key;

                EncryptedXml encryptedXml = new EncryptedXml(encryptedXmlDoc);
                EncryptedData encryptedData = new EncryptedData();

                encryptedData.LoadXml(encryptedXmlDoc.DocumentElement);

                // DecryptData takes the 3DES IV from the start of the cipher value, so only the
                // key has to be set on myKey.
                byte[] decryptedBytes = encryptedXml.DecryptData(encryptedData, myKey);

                String decryptedStr = System.Text.Encoding.UTF8.GetString(decryptedBytes);

                XmlDocument readydoc = new XmlDocument();
                // The plaintext is read as UTF-8 and must form a single well-formed document, or
                // LoadXml throws XmlException.
                readydoc.LoadXml(decryptedStr);

                return readydoc;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Core


        /// <summary>
        /// PreserveWhitespace is set before Load because whitespace is part of the canonicalized
        /// bytes, and dropping it would change the digest.
        /// </summary>
        public static XmlDocument SignXMLDoc(string rawXmlPath, X509Certificate2 oursPrivateKey, X509Certificate2 oursPubKey)
        {
            //load document
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = true;
            doc.Load(rawXmlPath);

            //signature
            //first need reference tranformation and namespace


            Reference reference = new Reference("");
            // The empty reference URI covers the whole document. The enveloped transform removes
            // the Signature element from that input, so the signature can be appended inside the
            // very root it signs.
            XmlDsigEnvelopedSignatureTransform transform = new XmlDsigEnvelopedSignatureTransform();

            reference.AddTransform(transform);//needed as I have to create a new doc with P3 data, sign it,encrypt it

            XmlDsigC14NTransform canTran = new XmlDsigC14NTransform(true);
            // The transform is written with the same canonicalization identifier as SignedInfo
            // below.
            canTran.Algorithm = "http://www.w3.org/TR/2001/REC-xml-c14n-20010315";

            reference.AddTransform(canTran);

            // Creating the KeyInfo element
            KeyInfo keyInfo = new KeyInfo();
            // WholeChain embeds the certificate with its chain certificates, and the issuer name
            // and serial are added so a receiver can match the certificate.
            KeyInfoX509Data keyinfo_data = new KeyInfoX509Data(oursPubKey, X509IncludeOption.WholeChain);
            keyinfo_data.AddIssuerSerial(oursPubKey.IssuerName.Name, oursPubKey.SerialNumber);

            keyInfo.AddClause(keyinfo_data);
            // Creating the SignedXml object
            SignedXml signedXml = new SignedXml(doc);

            signedXml.SignedInfo.CanonicalizationMethod = "http://www.w3.org/TR/2001/REC-xml-c14n-20010315";


            // Only the private key comes from oursPrivateKey, while KeyInfo describes oursPubKey.
            // The two must be one key pair, or the signature cannot be checked against the
            // embedded certificate.
            signedXml.SigningKey = oursPrivateKey.PrivateKey;

            // Add the reference
            signedXml.AddReference(reference);
            signedXml.KeyInfo = keyInfo;


            // compute sig
            signedXml.ComputeSignature();



            // add signed doc to root nodec
            doc.DocumentElement.AppendChild(doc.ImportNode(signedXml.GetXml(), true));

            return doc;
        }

        /// <summary>
        /// Finds the first element named "Signature" without a prefix, as SignedXml.GetXml emits
        /// it; a prefixed ds:Signature is not found. Passing false to CheckSignature also validates
        /// the certificate, not only the signature value.
        /// </summary>
        public static bool VerifySignedXml(string signedXmlPath, X509Certificate2 SIGN_VERIFY_CERT)
        {
            var doc = new XmlDocument();
            doc.PreserveWhitespace = true;
            doc.Load(signedXmlPath);
            XmlElement signature = (XmlElement)doc.GetElementsByTagName("Signature")[0];
            var signedXml = new SignedXml(doc);
            signedXml.LoadXml(signature);
            return signedXml.CheckSignature(SIGN_VERIFY_CERT, false);
        }

        /// <summary>
        /// Keeps only ASCII letters, digits, '.', '_' and space, dropping accented letters rather
        /// than mapping them, so "Zażółć 1-2" gives "Za 12".
        /// </summary>
        public static string RemoveSpecialCharacters(this string str)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in str)
            {
                if ((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || c == '.' || c == '_' || c == ' ')
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Maps each listed accented letter to its base letter and '*' to '+', and copies every
        /// other character unchanged, so "Łódź*" becomes "Lodz+". Matching is per UTF-16 unit, so a
        /// letter written as a base plus a combining mark is not mapped. Empty input returns "".
        /// </summary>
        public static string PominPolskieZnaki(String zmienna)
        {
            int I;
            string ret = "";
            for (I = 0; I <= zmienna.Length - 1; I++)
            {
                string Zn = zmienna.Substring(I, 1);
                if (Zn == "ń") Zn = "n";
                if (Zn == "Ń") Zn = "N";
                if (Zn == "Ą") Zn = "A";
                if (Zn == "ą") Zn = "a";
                if (Zn == "Ć") Zn = "C";
                if (Zn == "ć") Zn = "c";
                if (Zn == "Ę") Zn = "E";
                if (Zn == "ę") Zn = "e";
                if (Zn == "Ł") Zn = "L";
                if (Zn == "ł") Zn = "l";
                if (Zn == "Ó") Zn = "O";
                if (Zn == "ó") Zn = "o";
                if (Zn == "Ś") Zn = "S";
                if (Zn == "ś") Zn = "s";
                if (Zn == "Ź") Zn = "Z";
                if (Zn == "ź") Zn = "z";
                if (Zn == "Ż") Zn = "Z";
                if (Zn == "ż") Zn = "z";
                if (Zn == "*") Zn = "+";

                ret += Zn;
            }

            return ret;
        }

        #endregion


        #region verify

        /// <summary>
        /// The certificate file is opened without a password, and only its public key is needed.
        /// Passing true to CheckSignature checks just the signature value, not the certificate
        /// chain, unlike the path-based overload.
        /// </summary>
        public static bool VerifySignedXml(XmlDocument xmldoc, string SIGN_VERIFY_CERT)
        {
            try
            {
				X509Certificate2 tdx = new X509Certificate2(SIGN_VERIFY_CERT);    //cert for verify signature

				bool valid = tdx.Verify();

				XmlElement signature = (XmlElement)xmldoc.GetElementsByTagName("Signature")[0];
                var signedXml = new SignedXml(xmldoc);
                signedXml.LoadXml(signature);
                return signedXml.CheckSignature(tdx, true);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Works in place and returns nothing: after the call the document element is the
        /// EncryptedData element. A new TripleDESCryptoServiceProvider supplies a fresh random key
        /// and IV for each call.
        /// </summary>
        public static void EncryptXmlTripleDes(XmlDocument xmldoc, string ENCRYPTION_CERT)
        {
            try
            {
                X509Certificate2 tdx = new X509Certificate2(ENCRYPTION_CERT);

                bool valid = tdx.Verify();
                // The cast requires the recipient certificate to hold an RSA public key.
                RSACryptoServiceProvider rsaKey = (RSACryptoServiceProvider)tdx.PublicKey.Key;
                TripleDESCryptoServiceProvider myKey = new TripleDESCryptoServiceProvider();

                XmlElement elementToEncrypt = xmldoc.DocumentElement;

                EncryptedXml exml = new EncryptedXml();

                // Passing false encrypts the root element itself rather than only its content, and
                // the result begins with the IV, which DecryptData later reads back.
                byte[] encryptedElement = exml.EncryptData(elementToEncrypt, myKey, false);

                EncryptedData ed = new EncryptedData();

                ed.Type = EncryptedXml.XmlEncElementUrl;
                ed.EncryptionMethod = new EncryptionMethod(EncryptedXml.XmlEncTripleDESUrl);
                // The 3DES key is wrapped with PKCS#1 v1.5 (false means no OAEP), which the
                // XmlEncRSA15Url method declares.
                byte[] bb = EncryptedXml.EncryptKey(myKey.Key, rsaKey, false);
                EncryptedKey ek = new EncryptedKey();
                ek.CipherData = new CipherData(bb);
                ek.EncryptionMethod = new EncryptionMethod(EncryptedXml.XmlEncRSA15Url);
                ed.KeyInfo = new KeyInfo();
                ed.KeyInfo.AddClause(new KeyInfoEncryptedKey(ek));
                ed.CipherData.CipherValue = encryptedElement;

                // Passing false replaces the element rather than its content, matching the
                // element-type EncryptedData built above.
                EncryptedXml.ReplaceElement(elementToEncrypt, ed, false);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds the same enveloped signature as SignXMLDoc, but on an in-memory document that the
        /// caller loaded, so whitespace handling is the caller's choice. The same instance is
        /// returned after the Signature is appended to its root.
        /// </summary>
        public static XmlDocument SignXmlDocument(XmlDocument xmldoc, string SIGN_CERT, string CERT_PASSWORD)
        {
            try
            {

                X509Certificate2 tdx = new X509Certificate2(SIGN_CERT, CERT_PASSWORD, X509KeyStorageFlags.Exportable);
                bool valid = tdx.Verify();


                Reference reference = new Reference("");
                XmlDsigEnvelopedSignatureTransform transform = new XmlDsigEnvelopedSignatureTransform();

                reference.AddTransform(transform);

                XmlDsigC14NTransform canTran = new XmlDsigC14NTransform(true);
                canTran.Algorithm = "http://www.w3.org/TR/2001/REC-xml-c14n-20010315";
                reference.AddTransform(canTran);

                KeyInfo keyInfo = new KeyInfo();
                KeyInfoX509Data keyinfo_data = new KeyInfoX509Data(tdx, X509IncludeOption.WholeChain);
                keyinfo_data.AddIssuerSerial(tdx.IssuerName.Name, tdx.SerialNumber);

                keyInfo.AddClause(keyinfo_data);

                SignedXml signedXml = new SignedXml(xmldoc);

                // PrivateKey is null if the certificate file holds no private key, and
                // ComputeSignature then fails.
                signedXml.SigningKey = tdx.PrivateKey;
                signedXml.SignedInfo.CanonicalizationMethod = "http://www.w3.org/TR/2001/REC-xml-c14n-20010315";

                // Add the reference
                signedXml.AddReference(reference);


                signedXml.KeyInfo = keyInfo;

                // Compute the signatur
                signedXml.ComputeSignature();
                // Appending the XML


                xmldoc.DocumentElement.AppendChild(xmldoc.ImportNode(signedXml.GetXml(), true));

                return xmldoc;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
