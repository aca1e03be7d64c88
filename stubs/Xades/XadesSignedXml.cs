// Stand-in for Microsoft.Xades (the source-only "XAdES Starter Kit", served by no package). Written
// from 019's callers (Podpis_Xades.cs, CertIDV2.cs, CryptHelper.cs): only the members they use, on
// System.Security.Cryptography.Xml. XadesSignedXml puts the QualifyingProperties into a ds:Object
// of the signature and signs its SignedProperties through a reference of the XAdES type.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace Microsoft.Xades
{
   [Flags]
   public enum XadesCheckSignatureMasks
   {
      CheckXmldsigSignature = 1,
      CheckQualifyingPropertiesTarget = 2,
      CheckSigningCertificate = 4,
      AllChecks = CheckXmldsigSignature | CheckQualifyingPropertiesTarget | CheckSigningCertificate
   }

   public class XadesSignedXml : SignedXml
   {
      public const string XadesNamespaceUri = "http://uri.etsi.org/01903/v1.3.2#";
      public const string SignedPropertiesType = "http://uri.etsi.org/01903#SignedProperties";

      private XmlElement _qualifyingProperties;
      private XadesObject _xadesObject;

      public XadesSignedXml(XmlDocument document) : base(document) { }

      /// <summary>Digest of the SignedProperties reference: SHA-256 when set, else SHA-1.</summary>
      public bool UseSHA256 { get; set; }

      public void AddXadesObject(XadesObject xadesObject)
      {
         _xadesObject = xadesObject;
         var doc = new XmlDocument { PreserveWhitespace = true };
         _qualifyingProperties = xadesObject.QualifyingProperties.GetXml(doc);
         doc.AppendChild(_qualifyingProperties);

         var dataObject = new DataObject();
         dataObject.Data = doc.ChildNodes;
         AddObject(dataObject);

         var reference = new Reference("#" + xadesObject.QualifyingProperties.SignedProperties.Id);
         reference.Type = SignedPropertiesType;
         reference.AddTransform(new XmlDsigExcC14NTransform());
         reference.DigestMethod = UseSHA256 ? "http://www.w3.org/2001/04/xmlenc#sha256" : XmlDsigSHA1Url;
         AddReference(reference);
      }

      /// <summary>Finds an Id in the document, else in the QualifyingProperties not yet appended to it.</summary>
      public override XmlElement GetIdElement(XmlDocument document, string idValue)
      {
         var found = document == null ? null : base.GetIdElement(document, idValue);
         if (found == null && _qualifyingProperties != null)
            found = _qualifyingProperties.SelectSingleNode("descendant-or-self::*[@Id='" + idValue + "']") as XmlElement;
         return found;
      }

      /// <summary>A zero mask runs every check.</summary>
      public bool XadesCheckSignature(XadesCheckSignatureMasks mask)
      {
         if (mask == 0) mask = XadesCheckSignatureMasks.AllChecks;
         if (_xadesObject == null) return false;
         var certificate = SigningCertificateFromKeyInfo();

         if (mask.HasFlag(XadesCheckSignatureMasks.CheckXmldsigSignature) && !CheckXmldsig(certificate))
            return false;

         if (mask.HasFlag(XadesCheckSignatureMasks.CheckQualifyingPropertiesTarget)
             && _xadesObject.QualifyingProperties.Target != "#" + Signature.Id)
            return false;

         if (mask.HasFlag(XadesCheckSignatureMasks.CheckSigningCertificate))
         {
            var certs = _xadesObject.QualifyingProperties.SignedProperties.SignedSignatureProperties.SigningCertificate.CertCollection;
            if (certificate == null || certs.Count == 0) return false;
            var digest = certs[0].CertDigest;
            var hash = CryptoConfig.CreateFromName(digest.DigestMethod.Algorithm) as HashAlgorithm;
            if (hash == null || digest.DigestValue == null) return false;
            var expected = hash.ComputeHash(certificate.RawData);
            if (Convert.ToBase64String(expected) != Convert.ToBase64String(digest.DigestValue)) return false;
         }
         return true;
      }

      // The signing code filters its references with the XPath transform, which the framework's
      // check refuses unless listed as safe. That list is shared by every SignedXml, so the entry
      // is added for this check only.
      private bool CheckXmldsig(X509Certificate2 certificate)
      {
         bool added = !SafeCanonicalizationMethods.Contains(XmlDsigXPathTransformUrl);
         if (added) SafeCanonicalizationMethods.Add(XmlDsigXPathTransformUrl);
         try
         {
            return certificate != null ? CheckSignature(certificate, true) : CheckSignature();
         }
         finally
         {
            if (added) SafeCanonicalizationMethods.Remove(XmlDsigXPathTransformUrl);
         }
      }

      private X509Certificate2 SigningCertificateFromKeyInfo()
      {
         if (KeyInfo == null) return null;
         foreach (var clause in KeyInfo)
            if (clause is KeyInfoX509Data data && data.Certificates != null && data.Certificates.Count > 0)
               return (X509Certificate2)data.Certificates[0];
         return null;
      }
   }

   public class XadesObject
   {
      public QualifyingProperties QualifyingProperties { get; set; } = new QualifyingProperties();
   }

   public class QualifyingProperties
   {
      public string Target { get; set; }
      public SignedProperties SignedProperties { get; set; } = new SignedProperties();

      internal XmlElement GetXml(XmlDocument doc)
      {
         var el = X.El(doc, "QualifyingProperties");
         el.SetAttribute("xmlns:xades", XadesSignedXml.XadesNamespaceUri);
         if (Target != null) el.SetAttribute("Target", Target);
         el.AppendChild(SignedProperties.GetXml(doc));
         return el;
      }
   }

   public class SignedProperties
   {
      public string Id { get; set; }
      public SignedSignatureProperties SignedSignatureProperties { get; set; } = new SignedSignatureProperties();
      public SignedDataObjectProperties SignedDataObjectProperties { get; set; } = new SignedDataObjectProperties();

      internal XmlElement GetXml(XmlDocument doc)
      {
         var el = X.El(doc, "SignedProperties");
         if (Id != null) el.SetAttribute("Id", Id);
         el.AppendChild(SignedSignatureProperties.GetXml(doc));
         if (SignedDataObjectProperties.DataObjectFormatCollection.Count > 0)
            el.AppendChild(SignedDataObjectProperties.GetXml(doc));
         return el;
      }
   }

   public class SignedSignatureProperties
   {
      public DateTime SigningTime { get; set; }
      public SigningCertificate SigningCertificate { get; set; } = new SigningCertificate();
      public SignaturePolicyIdentifier SignaturePolicyIdentifier { get; set; } = new SignaturePolicyIdentifier();

      internal XmlElement GetXml(XmlDocument doc)
      {
         var el = X.El(doc, "SignedSignatureProperties");
         el.AppendChild(X.El(doc, "SigningTime", XmlConvert.ToString(SigningTime, XmlDateTimeSerializationMode.RoundtripKind)));
         var certs = X.El(doc, "SigningCertificate");
         foreach (var cert in SigningCertificate.CertCollection) certs.AppendChild(cert.GetXml(doc));
         el.AppendChild(certs);
         if (SignaturePolicyIdentifier.SignaturePolicyImplied)
            el.AppendChild(X.El(doc, "SignaturePolicyIdentifier")).AppendChild(X.El(doc, "SignaturePolicyImplied"));
         return el;
      }
   }

   public class SignaturePolicyIdentifier
   {
      public bool SignaturePolicyImplied { get; set; }
   }

   public class SigningCertificate
   {
      public List<Cert> CertCollection { get; } = new List<Cert>();
   }

   public class SignedDataObjectProperties
   {
      public List<DataObjectFormat> DataObjectFormatCollection { get; } = new List<DataObjectFormat>();

      internal XmlElement GetXml(XmlDocument doc)
      {
         var el = X.El(doc, "SignedDataObjectProperties");
         foreach (var f in DataObjectFormatCollection)
         {
            var fe = X.El(doc, "DataObjectFormat");
            if (f.ObjectReferenceAttribute != null) fe.SetAttribute("ObjectReference", f.ObjectReferenceAttribute);
            if (f.MimeType != null) fe.AppendChild(X.El(doc, "MimeType", f.MimeType));
            el.AppendChild(fe);
         }
         return el;
      }
   }

   public class DataObjectFormat
   {
      public string ObjectReferenceAttribute { get; set; }
      public string MimeType { get; set; }
   }

   public class Cert
   {
      public DigestAlgAndValueType CertDigest { get; set; } = new DigestAlgAndValueType();
      public IssuerSerial IssuerSerial { get; set; } = new IssuerSerial();

      internal XmlElement GetXml(XmlDocument doc)
      {
         var el = X.El(doc, "Cert");
         var digest = el.AppendChild(X.El(doc, "CertDigest"));
         var method = X.Ds(doc, "DigestMethod", null);
         method.SetAttribute("Algorithm", CertDigest.DigestMethod.Algorithm);
         digest.AppendChild(method);
         digest.AppendChild(X.Ds(doc, "DigestValue", CertDigest.DigestValue == null ? "" : Convert.ToBase64String(CertDigest.DigestValue)));
         var serial = el.AppendChild(X.El(doc, "IssuerSerial"));
         serial.AppendChild(X.Ds(doc, "X509IssuerName", IssuerSerial.X509IssuerName));
         serial.AppendChild(X.Ds(doc, "X509SerialNumber", IssuerSerial.X509SerialNumber));
         return el;
      }
   }

   public class DigestAlgAndValueType
   {
      public DigestMethod DigestMethod { get; set; } = new DigestMethod();
      public byte[] DigestValue { get; set; }
   }

   public class DigestMethod
   {
      public string Algorithm { get; set; }
   }

   public class IssuerSerial
   {
      public string X509IssuerName { get; set; }
      public string X509SerialNumber { get; set; }
   }

   internal static class X
   {
      internal static XmlElement El(XmlDocument doc, string name, string text = null)
      {
         var el = doc.CreateElement("xades", name, XadesSignedXml.XadesNamespaceUri);
         if (text != null) el.InnerText = text;
         return el;
      }

      internal static XmlElement Ds(XmlDocument doc, string name, string text)
      {
         var el = doc.CreateElement("ds", name, SignedXml.XmlDsigNamespaceUrl);
         if (text != null) el.InnerText = text;
         return el;
      }
   }
}
