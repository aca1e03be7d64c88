/*
 * Supplies stateless cryptographic and packaging helpers: GenerateAESKeys creates the key and IV
 * pair that AesEncrypt uses for AES-256-CBC, RSAEncrypt wraps small data with a certificate's
 * public key, and the digest and zip helpers return byte arrays. FindCertificates reads time-valid
 * certificates from the current user's personal store and filters them through IsQualified, which
 * searches issuer text and policy extensions for a marker word. ConvertX509ToXadesCert turns a
 * certificate into the SigningCertificate entry that Podpis_Xades signs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography.X509Certificates;
using Ionic.Zip;
using System.IO;


using System.Windows.Forms;
using Microsoft.Xades;

namespace LanteDex
{
   /// <summary>
   /// The key and IV come from GenerateAESKeys together, and CBC decryption needs the same pair.
   /// </summary>
   public class AESKeys
   {
      public byte[] Key { get; set; }
      public byte[] VectorIV { get; set; }
   }


   public static class CryptHelper
   {
      public static AESKeys GenerateAESKeys()
      {
         var aesAlg = new RijndaelManaged();
         // A 128-bit block makes Rijndael equivalent to AES, so GenerateKey gives a 32-byte key
         // and GenerateIV a 16-byte IV.
         aesAlg.KeySize = 256;
         aesAlg.BlockSize = 128;
         aesAlg.GenerateKey();
         aesAlg.GenerateIV();

         AESKeys keys = new AESKeys();
         keys.Key = aesAlg.Key;
         keys.VectorIV = aesAlg.IV;

         return keys;
      }

      /// <summary>
      /// PKCS7 padding always adds 1 to 16 bytes to fill the last 16-byte block: 20 bytes give 32,
      /// 16 give 32, 0 give 16.
      /// </summary>
      public static byte[] AesEncrypt(byte[] data, byte[] key, byte[] iv)
      {
         byte[] encryptedData = null;
         using (var msEncrypt = new MemoryStream())
         {

            using (var aesAlg = new RijndaelManaged())
            {
               aesAlg.Padding = PaddingMode.PKCS7;
               aesAlg.KeySize = 256;
               aesAlg.BlockSize = 128;
               aesAlg.Key = key;
               aesAlg.IV = iv;
               aesAlg.Mode = CipherMode.CBC;

               using (var csEncrypt = new CryptoStream(msEncrypt,
                   aesAlg.CreateEncryptor(), CryptoStreamMode.Write))
               {
                  csEncrypt.Write(data, 0, data.Length);
                  // FlushFinalBlock writes the padded last block; reading the stream before it
                  // would miss that block.
                  csEncrypt.FlushFinalBlock();
                  csEncrypt.Close();
               }
               encryptedData = msEncrypt.ToArray();
            }
         }
         return encryptedData;
      }


      /// <summary>
      /// Padding is PKCS#1 v1.5 (fOAEP false), so data may be at most key bytes minus 11, e.g. 245
      /// for a 2048-bit key.
      /// </summary>
      public static byte[] RSAEncrypt(byte[] data, System.Security.Cryptography.X509Certificates.X509Certificate2 cert)
      {
         var rsaKey = (System.Security.Cryptography.RSACryptoServiceProvider)cert.PublicKey.Key;
         return rsaKey.Encrypt(data, false);
      }


      /// <summary>
      /// Digest sizes are 32 bytes for SHA256, 20 for SHA1 and 16 for MD5.
      /// </summary>
      public static byte[] SHA256(byte[] data)
      {
         using (var sha256 = new SHA256Managed())
         {
            return sha256.ComputeHash(data);
         }
      }

      public static byte[] SHA1(byte[] data)
      {
         using (SHA1 sha1 = new SHA1CryptoServiceProvider())
         {
            return sha1.ComputeHash(data);
         }
      }

      public static byte[] MD5(byte[] data)
      {
         using (System.Security.Cryptography.MD5 md5Hash = System.Security.Cryptography.MD5.Create())
         {
            return md5Hash.ComputeHash(data);
         }
      }


      /// <summary>
      /// Returns the bytes of an in-memory zip archive that holds data as one Deflate entry named
      /// name.
      /// </summary>
      public static byte[] ZipDeflate(byte[] data, string name)
      {
         using (var outputStream = new MemoryStream())
         {
            using (var zipFile = new ZipFile())
            {
               zipFile.CompressionMethod = CompressionMethod.Deflate;
               zipFile.AddEntry(name, data);
               zipFile.Save(outputStream);
            }

            outputStream.Seek(0L, System.IO.SeekOrigin.Begin);
            outputStream.Flush();
            return outputStream.ToArray();
         }
      }


      public static X509Certificate2[] FindCertificates(bool onlyQualified = true)
      {
         var certificates = new System.Collections.Generic.List<X509Certificate2>();
         var store = new X509Store();
         store.Open(OpenFlags.ReadOnly);

         var coll2 = store.Certificates.Find(X509FindType.FindByTimeValid, DateTime.Now, false);
         var coll2Enum = coll2.GetEnumerator();
         while (coll2Enum.MoveNext())
         {
            var cert = coll2Enum.Current;
            if (cert.Issuer.Contains("DO_NOT_TRUST")) continue;

            // With onlyQualified true this reduces to IsQualified; with false every time-valid
            // certificate outside a DO_NOT_TRUST issuer is kept.
            if (!onlyQualified || (onlyQualified && IsQualified(cert)))
            {
               certificates.Add(cert);
            }
         }
         store.Close();

         return certificates.ToArray();
      }

      public static bool IsQualified(X509Certificate2 cert)
      {
         if (cert.Issuer.IndexOf("kwalifikowany", StringComparison.InvariantCultureIgnoreCase) > 0)
            return true;
         else
         {
            bool isQualifiedCertificate = false;
            var extEnum = cert.Extensions.GetEnumerator();
            while (extEnum.MoveNext())
            {
               var ext = extEnum.Current;
               if (!string.IsNullOrEmpty(ext.Oid.FriendlyName))
               {
                  // Oid.FriendlyName comes from the operating system and may be localized, so this
                  // match depends on the system language.
                  if (ext.Oid.FriendlyName.IndexOf("Zasady certyfikatu", StringComparison.InvariantCultureIgnoreCase) >= 0)
                  {
                     // RawData is DER, not text; decoding it only lets readable ASCII be searched,
                     // and when several extensions match the last one decides.
                     string s = Encoding.UTF8.GetString(ext.RawData);
                     isQualifiedCertificate = s.IndexOf("kwalifikowany", StringComparison.InvariantCultureIgnoreCase) > 0;
                  }
               }
            }

            return isQualifiedCertificate;
         }
      }

      public static Microsoft.Xades.Cert ConvertX509ToXadesCert(X509Certificate2 cert)
      {
         Microsoft.Xades.Cert xcert = new Microsoft.Xades.Cert();

         xcert.IssuerSerial.X509IssuerName = cert.IssuerName.Name;
         xcert.IssuerSerial.X509SerialNumber = cert.SerialNumber;

         // The digest is SHA-1 of the DER certificate bytes, and the serial is the hex string from
         // SerialNumber.
         xcert.CertDigest.DigestMethod.Algorithm = SignedXml.XmlDsigSHA1Url;
         xcert.CertDigest.DigestValue = SHA1(cert.RawData);

         return xcert;
      }

   }
}
