/*
 * Describes RSA signatures with PKCS#1 v1.5 padding over SHA-256. The constructor records the type
 * names of the key, digest, formatter and deformatter, and the overrides build those objects, each
 * set to SHA-256.
 */
using System.Security.Cryptography;

namespace LanteDex
{
    public class RSAPKCS1SHA256SignatureDescription : SignatureDescription
    {
        public RSAPKCS1SHA256SignatureDescription()
        {
            KeyAlgorithm = typeof(RSACryptoServiceProvider).FullName;
            DigestAlgorithm = typeof(SHA256CryptoServiceProvider).FullName;
            FormatterAlgorithm = typeof(RSAPKCS1SignatureFormatter).FullName;
            DeformatterAlgorithm = typeof(RSAPKCS1SignatureDeformatter).FullName;
        }

        public override AsymmetricSignatureDeformatter CreateDeformatter(AsymmetricAlgorithm key)
        {
            AsymmetricSignatureDeformatter item = new RSAPKCS1SignatureDeformatter(key);
            // The hash name must match the SHA-256 digest from CreateDigest, because PKCS#1
            // verification checks the digest's algorithm identifier; a mismatch makes valid
            // signatures fail.
            item.SetHashAlgorithm("SHA256");
            return item;
        }

        public override AsymmetricSignatureFormatter CreateFormatter(AsymmetricAlgorithm key)
        {
            AsymmetricSignatureFormatter item = new RSAPKCS1SignatureFormatter(key);
            item.SetHashAlgorithm("SHA256");
            return item;
        }

        public override HashAlgorithm CreateDigest()
        {
            return SHA256.Create();
        }
    }
}
