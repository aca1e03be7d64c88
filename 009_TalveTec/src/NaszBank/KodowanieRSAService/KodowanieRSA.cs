using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace NaszBank.KodowanieRSAService
{
    /// <summary>
    /// Encrypts the logins and passwords kept in the settings file. The RSA key pair is made on
    /// first use and kept beside the program in NaszBank.klucz; values written with another key
    /// cannot be read back.
    /// </summary>
    public static class KodowanieRSA
    {
        private static readonly object blokada = new object();
        private static RSACryptoServiceProvider rsa;

        // Where the key is kept: beside the program.
        private static readonly string PlikKlucza = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NaszBank.klucz");

        private static RSACryptoServiceProvider Klucz()
        {
            lock (blokada)
            {
                if (rsa == null)
                {
                    var r = new RSACryptoServiceProvider(2048);
                    if (File.Exists(PlikKlucza))
                        r.FromXmlString(File.ReadAllText(PlikKlucza));
                    else
                        File.WriteAllText(PlikKlucza, r.ToXmlString(true));
                    rsa = r;
                }
                return rsa;
            }
        }

        /// <summary>Base64 of the encrypted UTF-8 text; "" stays "".</summary>
        public static string RSAEncrypt(string tekst)
        {
            if (string.IsNullOrEmpty(tekst)) return "";
            return Convert.ToBase64String(Klucz().Encrypt(Encoding.UTF8.GetBytes(tekst), true));
        }

        /// <summary>
        /// The text back from RSAEncrypt's result. "" and anything this key cannot decrypt give
        /// "", which the callers treat as a value not set yet.
        /// </summary>
        public static string RSADecrypt(string zaszyfrowany)
        {
            if (string.IsNullOrEmpty(zaszyfrowany)) return "";
            try
            {
                return Encoding.UTF8.GetString(Klucz().Decrypt(Convert.FromBase64String(zaszyfrowany), true));
            }
            catch (FormatException) { return ""; }
            catch (CryptographicException) { return ""; }
        }
    }
}
