/*
 * XAdES Cert subtype that hides CertDigest with its own property and adds an IssuerSerialV2
 * string.
 */
namespace LanteDex
{
   internal class CertIDV2 : Microsoft.Xades.Cert
   {
      public new Microsoft.Xades.DigestAlgAndValueType CertDigest { get; set; }
      public string IssuerSerialV2 { get; set; }
      public CertIDV2()
      {
      }
   }
}
