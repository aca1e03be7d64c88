using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Cms;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Digests;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Tsp;
using Org.BouncyCastle.Utilities.Collections;
using Org.BouncyCastle.X509;
using MIDEVAN_B2B_Card.Vasco;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using AttributeTable = Org.BouncyCastle.Asn1.Cms.AttributeTable;

namespace WebServices.MidevanToken
{
    /// <summary>
    /// Signs text with the single token whose label matches and builds a detached CMS SignedData by
    /// hand, so the hash is computed over the DER of the signed attributes as CMS requires.
    /// </summary>
    public class TokenSigner
    {
        public static String DefaultLibraryPath = AppDomain.CurrentDomain.BaseDirectory.ToString() + "crypto3PKCS.dll";

        private String libPath;
        /// <summary>
        /// Compared against the token label after trimming and ignoring case.
        /// </summary>
        private const String I_MIDEVAN_BIZNES_TOKEN_LABEL = "iMIDEVAN Biznes";
        string timeStampUrl = "http://timestamp.digicert.com/";


        public TokenSigner(String libraryPath)
        {
            libPath = libraryPath;
        }

        /// <summary>
        /// Creates a detached CMS signed data structure with a SHA256 PKCS#1 RSA signature
        /// over signed attributes, without unsigned attributes.
        /// </summary>
        private CmsSignedData SignToken(Byte[] pin, byte[] bytesToSign)
        {
            // Disposing the manager unloads the library; the store's session is not disposed here.
            using (IVascoSmartCardManager vsManager = new VascoSmartCardManager(libPath, I_MIDEVAN_BIZNES_TOKEN_LABEL))
            {
                VascoSmartCardSlot vsSlot = vsManager.FindTheOnlyVascoSlot();
                VascoSmartCardStore vsStore = vsSlot.GetStore();

                CmsProcessable detachedContentToSign = new CmsProcessableByteArray(bytesToSign);

                List<VascoSmartCardCertificate> allCerts = vsStore.GetCertificates(pin);

                VascoSmartCardCertificate certNonRepudiation = null;
                // Any certificate whose subject does not start with "DN=00" replaces the choice,
                // so the last such one wins; subjects starting with "DN=00" only replace an
                // earlier pick when they expire later. If every subject starts with "DN=00"
                // nothing is chosen and the code below fails on null.
                foreach (VascoSmartCardCertificate cert in allCerts)
                {
                    if (!cert.X509Cert.Subject.StartsWith("DN=00"))
                    {
                        certNonRepudiation = cert;
                    }
                    else if (certNonRepudiation != null)
                    {
                        if (cert.X509Cert.NotAfter > certNonRepudiation.X509Cert.NotAfter)
                        {
                            certNonRepudiation = cert;
                        }
                    }
                }

                try
                {
                    Org.BouncyCastle.X509.X509Certificate signerCertificate =
                                        DotNetUtilities.FromX509Certificate(certNonRepudiation.X509Cert);

                    byte[] signedBytes = null;

                    // Create a digest prior to signing the content.
                    byte[] sha256Digest = null;
                    sha256Digest = ComputeDigest(new Sha256Digest(), bytesToSign);


                    // Create the signed attributes that should be embedded in the signature
                    Asn1Set signedAttributesAsn1Set = CreateAttributesToSign(sha256Digest);

                    // The token signs the DER encoding of the attribute set, not the message; CMS
                    // verifiers rebuild exactly this SET encoding from the signer info.
                    signedBytes = vsStore.Sign(pin, signedAttributesAsn1Set.GetDerEncoded(), certNonRepudiation);

                    var signedData = CreateSignedData(signerCertificate, signedAttributesAsn1Set, signedBytes);

                    ContentInfo ci = new ContentInfo(CmsObjectIdentifiers.SignedData, signedData);
                    CmsSignedData cms = new CmsSignedData(detachedContentToSign, ci);

                    return cms;
                }
                catch (Exception ex)
                {
                    // On failure the error is written to the console and the exception is rethrown
                    // to the caller.
                    System.Console.WriteLine("Exception caught while processing cert: id={0}, subject={1}: {2}",
                                                certNonRepudiation.ObjectHandle.ObjectId,
                                                certNonRepudiation.X509Cert.Subject,
                                                ex.ToString());
                    throw;
                }
            }
        }

        public X509Certificate2 GetCertificate(Byte[] pin)
        {
            using (IVascoSmartCardManager vsManager = new VascoSmartCardManager(libPath, I_MIDEVAN_BIZNES_TOKEN_LABEL))
            {
                VascoSmartCardSlot vsSlot = vsManager.FindTheOnlyVascoSlot();
                VascoSmartCardStore vsStore = vsSlot.GetStore();

                List<VascoSmartCardCertificate> allCerts = vsStore.GetCertificates(pin);

                // Same selection rule as in SignToken, so both return the same certificate.
                VascoSmartCardCertificate certNonRepudiation = null;
                foreach (VascoSmartCardCertificate cert in allCerts)
                {
                    if (!cert.X509Cert.Subject.StartsWith("DN=00"))
                    {
                        certNonRepudiation = cert;
                    }
                    else if (certNonRepudiation != null)
                    {
                        if (cert.X509Cert.NotAfter > certNonRepudiation.X509Cert.NotAfter)
                        {
                            certNonRepudiation = cert;
                        }
                    }
                }
                return certNonRepudiation.X509Cert;
            }
        }

        private Asn1Set CreateAttributesToSign(byte[] hashData)
        {
            Asn1Set signedAttributesAsn1Set;

            // SHA-256, which must agree with the digest computed in SignToken and with
            // CKM_SHA256_RSA_PKCS used on the token.
            DerObjectIdentifier digestAlgorithmId = new DerObjectIdentifier("2.16.840.1.101.3.4.2.1");

            // For Vasco we use SHA256
            var algorithmIdentifier = new AlgorithmIdentifier(digestAlgorithmId, null);

            var signedAttributesGenerator = new DefaultSignedAttributeTableGenerator();

            // Content type id-data, digest algorithm and message digest; the generator also adds a
            // signing time taken from the clock.
            var parameters = GetBaseParameters(
                            new DerObjectIdentifier("1.2.840.113549.1.7.1"),
                            algorithmIdentifier,
                            hashData);

            // Build the signed attribute table from the content type, digest algorithm and digest
            AttributeTable signedAttributes = signedAttributesGenerator.GetAttributes(parameters);
            // DER sorts SET members, so this encoding is the one that is signed and the same one
            // embedded in the SignerInfo.
            signedAttributesAsn1Set = new DerSet(signedAttributes.ToAsn1EncodableVector());

            return signedAttributesAsn1Set;
        }

        private SignedData CreateSignedData(Org.BouncyCastle.X509.X509Certificate signingCertificate, Asn1Set signedAttributes, byte[] signedBytes)
        {
            /*
             * Construct the SignerInfo structure.
             * Create the asn1.cms.SignedData
             * Create the DetachedContent = asn1.cms.ContentInfo - encapsulate ZERO contents
             */

            IssuerAndSerialNumber signerIdentifier = new IssuerAndSerialNumber(signingCertificate.IssuerDN, signingCertificate.SerialNumber);

            // The signature algorithm is rsaEncryption, with the hash named separately as SHA-256.
            SignerInfo signerInfo = new SignerInfo(             //create a signer:-
                                                 new SignerIdentifier(signerIdentifier),            // identifies the signer
                                                 new AlgorithmIdentifier(new DerObjectIdentifier("2.16.840.1.101.3.4.2.1")),    // identifies the hash algorithm
                                                 signedAttributes,   // attributes to be signed
                                                 new AlgorithmIdentifier(new DerObjectIdentifier("1.2.840.113549.1.1.1")),  // identifies the signature algorithm
                                                 new DerOctetString(signedBytes),   // is the signature
                                                 null               // no unsigned attributes
                                              );

            // Add the signer & digest to the SignedData:
            Asn1EncodableVector signerInfos = new Asn1EncodableVector();
            signerInfos.Add(signerInfo.ToAsn1Object());

            Asn1EncodableVector digestAlgorithms = new Asn1EncodableVector();
            digestAlgorithms.Add(new AlgorithmIdentifier(new DerObjectIdentifier("2.16.840.1.101.3.4.2.1")));

            // Create the DetachedContent without encapsulated data
            ContentInfo detachedContentToSign = new ContentInfo(new DerObjectIdentifier("1.2.840.113549.1.7.1"), null);


            // Create the asn1.cms.SignedData
            Asn1EncodableVector certificatesVector = new Asn1EncodableVector();
            // Only the signer certificate is included, without its chain.
            certificatesVector.Add(X509CertificateStructure.GetInstance(Asn1Object.FromByteArray(signingCertificate.GetEncoded())));

            var signedData = new SignedData(new DerSet(digestAlgorithms),   // Always SHA256
                                            detachedContentToSign,          // The detached content info
                                            new BerSet(certificatesVector), // set of certificates in ASN1
                                            null,                           // no CRLs
                                            new DerSet(signerInfos));       // the signer information in ASN1

            return signedData;
        }

        /// <summary>
        /// Timestamps the signature value of the first signer and stores the token as an unsigned
        /// attribute; any other signers are dropped from the result.
        /// </summary>
        private CmsSignedData AddTimestamp(CmsSignedData signedData)
        {
            IEnumerator enu = signedData.GetSignerInfos().GetSigners().GetEnumerator();
            enu.MoveNext();
            SignerInformation signerInformation = (SignerInformation)enu.Current;

            // The timestamp imprint is SHA-256 of the signature value.
            byte[] hash = ComputeDigest(new Sha256Digest(), signerInformation.GetSignature());
            TimeStampToken timeStampToken = CreateTimestamp(hash);

            ICollection signers = signedData.GetSignerInfos().GetSigners();
            IEnumerator enumerator = signers.GetEnumerator();
            enumerator.MoveNext();
            SignerInformation firstSigner = (SignerInformation)enumerator.Current; // not really meaningful - any will do!

            Asn1InputStream input = new Asn1InputStream(timeStampToken.GetEncoded());
            Asn1Object obj = input.ReadObject();
            DerSet derSet = new DerSet(obj);
            Org.BouncyCastle.Asn1.Cms.Attribute attr = new Org.BouncyCastle.Asn1.Cms.Attribute(
                                                Org.BouncyCastle.Asn1.Pkcs.PkcsObjectIdentifiers.IdAASignatureTimeStampToken, derSet);
            Asn1EncodableVector vector = new Asn1EncodableVector();
            vector.Add(attr);

            // add the unsigned attributes to the SignerInfo object
            AttributeTable unsignedAtts = new AttributeTable(vector);
            // Replaces rather than adds, so any existing unsigned attributes are lost.
            firstSigner = SignerInformation.ReplaceUnsignedAttributes(firstSigner, unsignedAtts);

            IList myList = new List<SignerInformation>();
            myList.Add(firstSigner);

            SignerInformationStore updatedSignerStore = new SignerInformationStore(myList);
            signedData = CmsSignedData.ReplaceSigners(signedData, updatedSignerStore);

            return signedData;
        }

        /// <summary>
        /// Resets first so a digest instance carrying earlier state gives the hash of data alone;
        /// 32 bytes for SHA-256.
        /// </summary>
        private byte[] ComputeDigest(IDigest digest, byte[] data)
        {
            if (digest == null)
                throw new ArgumentNullException("digest");

            if (data == null)
                throw new ArgumentNullException("data");

            var hash = new byte[digest.GetDigestSize()];
            digest.Reset();
            digest.BlockUpdate(data, 0, data.Length);
            digest.DoFinal(hash, 0);
            return hash;
        }

        static readonly char[] hexArray = "0123456789ABCDEF".ToCharArray();

        private static string bytesToHex(byte[] bytes)
        {
            char[] hexChars = new char[bytes.Length * 2];

            for (int j = 0; j < bytes.Length; j++)
            {
                int v = bytes[j] & 0xFF;
                hexChars[j * 2] = hexArray[v >> 4];
                hexChars[j * 2 + 1] = hexArray[v & 0x0F];
            }

            return new string(hexChars);
        }


        /// <summary>
        /// Return the base set of parameters from which the signed attribute table is built.
        /// <para>
        /// The parameters contain a <code>DerObjectIdentifier</code> for the content type
        /// keyed to <code>CmsAttributeTableParameter.ContentType</code>, a byte[] representing the 
        /// digest calculated on the content keyed to <code>CmsAttributeTableParameter.Digest</code>
        /// and an <code>AlgorithmIdentifier</code> for the digest keyed to <code>CmsAttributeTableParameter.DigestAlgorithmIdentifier</code>.
        /// </para>
        /// </summary>
        /// <param name="contentType">The type of the data being signed.</param>
        /// <param name="digAlgId">The <code>AlgorithmIdentifier</code> used to hash the data.</param>
        /// <param name="hash">The hash of the data being signed.</param>
        /// <returns>A <code>IDictionary</code> of signed attributes.</returns>
        protected internal virtual IDictionary GetBaseParameters(
            DerObjectIdentifier contentType,
            AlgorithmIdentifier digAlgId,
            byte[] hash)
        {
            IDictionary param = new Dictionary<object, object>();
            if (contentType != null)
            {
                param[Org.BouncyCastle.Cms.CmsAttributeTableParameter.ContentType] = contentType;
            }
            param[Org.BouncyCastle.Cms.CmsAttributeTableParameter.DigestAlgorithmIdentifier] = digAlgId;
            // A copy is stored so later changes to the caller's array do not change the attribute.
            param[Org.BouncyCastle.Cms.CmsAttributeTableParameter.Digest] = hash.Clone();
            return param;
        }

        /// <summary>
        /// Return a new set of attributes based on the given attribute table.
        /// </summary>
        /// <param name="attr">The attribute table to convert.</param>
        /// <returns>An ASN.l encodable containing the attributes.</returns>
        protected internal virtual Asn1Set GetAttributeSet(AttributeTable attr)
        {
            return attr == null
                ? null
                : new DerSet(attr.ToAsn1EncodableVector());
        }

        /// <summary>
        /// Requests a timestamp token for the given digest from the timestamp authority.
        /// </summary>
        private TimeStampToken CreateTimestamp(byte[] signedData)
        {
            TimeStampRequestGenerator requestGenerator = new TimeStampRequestGenerator();

            // The argument must already be a SHA-256 hash, 32 bytes; the request carries no nonce
            // and does not ask for the certificate.
            TimeStampRequest request = requestGenerator.Generate(TspAlgorithms.Sha256, signedData);

            byte[] binaryRequest = request.GetEncoded();

            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(timeStampUrl);
            webRequest.Method = "POST";
            webRequest.ContentType = "application/timestamp-query";
            webRequest.ContentLength = binaryRequest.Length;

            using (Stream requestStream = webRequest.GetRequestStream())
            {
                requestStream.Write(binaryRequest, 0, binaryRequest.Length);
            }

            HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();

            using (Stream responseStream = new BufferedStream(webResponse.GetResponseStream()))
            {
                TimeStampResponse response = new TimeStampResponse(responseStream);
                // Null if the service rejected the request.
                return response.TimeStampToken;
            }
        }

        public byte[] SignMessage(string message, Byte[] pin)
        {
            // The message is signed as its UTF-8 bytes, and a verifier must use the same bytes as
            // detached content.
            CmsSignedData cms = SignToken(pin, System.Text.Encoding.UTF8.GetBytes(message));

            byte[] cmsEncoded = cms.GetEncoded();

            return cmsEncoded;
        }

        /// <summary>
        /// Signs the message without supplying a PIN.
        /// </summary>
        public byte[] SignMessage(string message)
        {
            // A null PIN reaches C_Login with no PIN, which only works on tokens that take the PIN
            // by other means, such as a PIN pad.
            Byte[] pin = null;

            CmsSignedData cms = SignToken(pin, System.Text.Encoding.UTF8.GetBytes(message));

            byte[] cmsEncoded = cms.GetEncoded();

            return cmsEncoded;
        }

        public X509Certificate2 GetCertificate()
        {
            Byte[] pin = null;

            return GetCertificate(pin);
        }
    }
}
