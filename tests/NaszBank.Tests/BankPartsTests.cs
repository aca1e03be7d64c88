using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using LanteDex;
using MelvaLixBP;
using Net.Pkcs11Interop.Common;
using Net.Pkcs11Interop.HighLevelAPI;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using WebServices.MidevanBp;
using WebServices.MidevanToken;
using Xunit;

namespace NaszBank.Tests
{
    // Bank parts that need no bank: 019's XAdES signing, 017's MT940 text rules, 021's request context,
    // 020's login signature on a SoftHSM token (Debian's softhsm2) in place of the bank's card.
    public class BankPartsTests
    {
        const string XadesNs = "http://uri.etsi.org/01903/v1.3.2#";

        // A self-made RSA certificate with its private key.
        static X509Certificate2 NowyCertyfikat() => NowyCertyfikat(out _);

        static X509Certificate2 NowyCertyfikat(out AsymmetricCipherKeyPair keys)
        {
            var generator = new RsaKeyPairGenerator();
            generator.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
            keys = generator.GenerateKeyPair();
            var name = new X509Name("CN=Test Podpisu");
            var builder = new X509V3CertificateGenerator();
            builder.SetSerialNumber(BigInteger.ValueOf(4711));
            builder.SetIssuerDN(name);
            builder.SetSubjectDN(name);
            builder.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            builder.SetNotAfter(DateTime.UtcNow.AddDays(1));
            builder.SetPublicKey(keys.Public);
            var store = new Pkcs12StoreBuilder().Build();
            var entry = new X509CertificateEntry(builder.Generate(new Asn1SignatureFactory("SHA256WithRSA", keys.Private)));
            store.SetKeyEntry("podpis", new AsymmetricKeyEntry(keys.Private), new[] { entry });
            using (var pfx = new MemoryStream())
            {
                store.Save(pfx, "haslo".ToCharArray(), new SecureRandom());
                return new X509Certificate2(pfx.ToArray(), "haslo", X509KeyStorageFlags.Exportable);
            }
        }

        static XmlDocument Wczytaj(string path)
        {
            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.Load(path);
            return doc;
        }

        // Verifies as any XML-DSig reader would, opting in to the XPath filter the signature uses.
        static bool PodpisPoprawny(XmlDocument doc, X509Certificate2 cert)
        {
            var signed = new SignedXml(doc);
            bool added = !signed.SafeCanonicalizationMethods.Contains(SignedXml.XmlDsigXPathTransformUrl);
            if (added) signed.SafeCanonicalizationMethods.Add(SignedXml.XmlDsigXPathTransformUrl);
            try
            {
                signed.LoadXml((XmlElement)doc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0]);
                return signed.CheckSignature(cert, true);
            }
            finally
            {
                if (added) signed.SafeCanonicalizationMethods.Remove(SignedXml.XmlDsigXPathTransformUrl);
            }
        }

        [Fact]
        public void XadesSignature_CoversTheDocumentAndItsSignedProperties()
        {
            var cert = NowyCertyfikat();
            var podpis = new Podpis_Xades { Certificate = cert, SignMethod = Podpis_Xades.SignAlgorithmMethod.SHA256 };
            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.LoadXml("<Przelewy xmlns=\"urn:test\"><Kwota>12.50</Kwota></Przelewy>");
            string path = Path.GetTempFileName();

            Assert.True(podpis.SignXades(doc, path));

            var signed = Wczytaj(path);
            Assert.True(PodpisPoprawny(signed, cert));
            var properties = (XmlElement)signed.GetElementsByTagName("QualifyingProperties", XadesNs)[0];
            Assert.Equal("#id-1234", properties.GetAttribute("Target"));
            Assert.Equal("#r-id-1", ((XmlElement)signed.GetElementsByTagName("DataObjectFormat", XadesNs)[0]).GetAttribute("ObjectReference"));

            var changedAmount = Wczytaj(path);
            changedAmount.GetElementsByTagName("Kwota")[0].InnerText = "99.00";
            Assert.False(PodpisPoprawny(changedAmount, cert));

            var changedTime = Wczytaj(path);
            changedTime.GetElementsByTagName("SigningTime", XadesNs)[0].InnerText = "2001-01-01T00:00:00Z";
            Assert.False(PodpisPoprawny(changedTime, cert));
        }

        [Fact]
        public void MT940_TextRules_ClipInsteadOfThrowingAndReadTheLeadingAmount()
        {
            Assert.Equal("BC", MT940.MySubstring("ABC", 1, 10));
            Assert.Equal("", MT940.MySubstring("ABC", 3, 1));
            Assert.Equal("", MT940.MySubstring("ABC", -1, 2));
            Assert.Equal("AB", MT940.MySubstring("ABCD", 0, 2));
            Assert.Equal("C230115PLN", MT940.MySubstring(":60F:C230115PLN", 5));
            Assert.Equal("", MT940.MySubstring(":60F:", 5));

            Assert.Equal("123,45", MT940.KwotaDoZnaku("123,45NTRF"));
            Assert.Equal("-7.10", MT940.KwotaDoZnaku("-7.10"));
            Assert.Equal("", MT940.KwotaDoZnaku("NTRF1"));
        }

        [Fact]
        public void MidevanContext_CarriesTheSessionWithWholeSecondsAndAUtcRequestId()
        {
            DateTime before = DateTime.UtcNow;
            var context = MidevanBpContext.CreateContext("user1", "ctx1", "token1");
            DateTime after = DateTime.UtcNow;

            Assert.Equal("token1", context.authenticationToken);
            Assert.Equal("user1", context.userLogin);
            Assert.Equal("ctx1", context.contextId);
            Assert.Equal("iMIDEVAN biznes Integra", context.clientInfo);
            Assert.Equal("1.0.6", context.version);
            Assert.Equal(0, context.requestTimestamp.Ticks % TimeSpan.TicksPerSecond);
            Assert.Equal(context.requestTimestamp, context.operationStartTimestamp);

            string id = context.requestId.ToString();
            Assert.Equal(17, id.Length);
            DateTime stamp = DateTime.ParseExact(id, "yyyyMMddHHmmssfff", System.Globalization.CultureInfo.InvariantCulture);
            Assert.InRange(stamp, before.AddMilliseconds(-1), after.AddMilliseconds(1));
        }
    
        const string SoftHsm = "/usr/lib/softhsm/libsofthsm2.so";

        // A SoftHSM token labelled as the bank's card, holding the certificate and its RSA key under one CKA_ID.
        static void NowyToken(X509Certificate2 cert, AsymmetricCipherKeyPair keys)
        {
            string dir = Path.Combine(Path.GetTempPath(), "softhsm-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "tokens"));
            string conf = Path.Combine(dir, "softhsm2.conf");
            File.WriteAllText(conf, "directories.tokendir = " + Path.Combine(dir, "tokens") + "\nobjectstore.backend = file\n");
            Environment.SetEnvironmentVariable("SOFTHSM2_CONF", conf);
            var init = new ProcessStartInfo("softhsm2-util", "--init-token --free --label \"iMIDEVAN Biznes\" --so-pin 5678 --pin 1234") { UseShellExecute = false };
            init.EnvironmentVariables["SOFTHSM2_CONF"] = conf;
            using (var p = Process.Start(init)) { p.WaitForExit(); Assert.Equal(0, p.ExitCode); }

            var factories = new Pkcs11InteropFactories();
            using (IPkcs11Library library = factories.Pkcs11LibraryFactory.LoadPkcs11Library(factories, SoftHsm, AppType.MultiThreaded))
            using (ISession session = library.GetSlotList(SlotsType.WithTokenPresent).First(s => s.GetTokenInfo().Label.Trim() == "iMIDEVAN Biznes").OpenSession(SessionType.ReadWrite))
            {
                session.Login(CKU.CKU_USER, "1234");
                var a = session.Factories.ObjectAttributeFactory;
                var key = (Org.BouncyCastle.Crypto.Parameters.RsaPrivateCrtKeyParameters)keys.Private;
                byte[] id = { 1 };
                session.CreateObject(new List<IObjectAttribute> {
                    a.Create(CKA.CKA_CLASS, CKO.CKO_CERTIFICATE), a.Create(CKA.CKA_CERTIFICATE_TYPE, CKC.CKC_X_509), a.Create(CKA.CKA_TOKEN, true),
                    a.Create(CKA.CKA_ID, id), a.Create(CKA.CKA_SUBJECT, cert.SubjectName.RawData), a.Create(CKA.CKA_VALUE, cert.RawData) });
                session.CreateObject(new List<IObjectAttribute> {
                    a.Create(CKA.CKA_CLASS, CKO.CKO_PRIVATE_KEY), a.Create(CKA.CKA_KEY_TYPE, CKK.CKK_RSA), a.Create(CKA.CKA_TOKEN, true),
                    a.Create(CKA.CKA_PRIVATE, true), a.Create(CKA.CKA_SIGN, true), a.Create(CKA.CKA_ID, id),
                    a.Create(CKA.CKA_MODULUS, key.Modulus.ToByteArrayUnsigned()), a.Create(CKA.CKA_PUBLIC_EXPONENT, key.PublicExponent.ToByteArrayUnsigned()),
                    a.Create(CKA.CKA_PRIVATE_EXPONENT, key.Exponent.ToByteArrayUnsigned()), a.Create(CKA.CKA_PRIME_1, key.P.ToByteArrayUnsigned()),
                    a.Create(CKA.CKA_PRIME_2, key.Q.ToByteArrayUnsigned()), a.Create(CKA.CKA_EXPONENT_1, key.DP.ToByteArrayUnsigned()),
                    a.Create(CKA.CKA_EXPONENT_2, key.DQ.ToByteArrayUnsigned()), a.Create(CKA.CKA_COEFFICIENT, key.QInv.ToByteArrayUnsigned()) });
            }
        }

        [Fact]
        public void TokenSigner_SignsTheLoginChallengeWithTheCardsKey()
        {
            var cert = NowyCertyfikat(out var keys);
            NowyToken(cert, keys);
            var signer = new TokenSigner(SoftHsm);
            byte[] pin = Encoding.ASCII.GetBytes("1234");

            Assert.Equal(cert.Thumbprint, signer.GetCertificate(pin).Thumbprint);

            byte[] cms = signer.SignMessage("wyzwanie-logowania", pin);
            var bcCert = DotNetUtilities.FromX509Certificate(cert);
            SignerInformation info = new CmsSignedData(new CmsProcessableByteArray(Encoding.UTF8.GetBytes("wyzwanie-logowania")), cms)
                .GetSignerInfos().GetSigners().Cast<SignerInformation>().Single();
            Assert.True(info.Verify(bcCert));
            SignerInformation other = new CmsSignedData(new CmsProcessableByteArray(Encoding.UTF8.GetBytes("inne")), cms)
                .GetSignerInfos().GetSigners().Cast<SignerInformation>().Single();
            Assert.ThrowsAny<CmsException>(() => other.Verify(bcCert));
        }
    }
}
