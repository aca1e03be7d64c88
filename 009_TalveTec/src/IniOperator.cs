/*
 * Reads and writes key=value settings in ini files using plain managed file I/O, behind the same
 * signatures as the Win32 profile calls. GetPrivateProfileString scans the file for the first
 * matching key in a section. WritePrivateProfileString loads every line, replaces, inserts or
 * removes lines, and writes the whole file back. CzytajIni and PiszIni wrap those two calls and
 * clear WelvaNex.PokazujKomunikat_O_Ini when a call reports an error. The Encrypt pair XOR each
 * character with a repeating key and store the result as '^'-separated decimal codes. The shared
 * error field holds only the outcome of the latest call.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TalveTec
{
    public class IniOperator
    {
        // Managed reader and writer of the ini format in place of kernel32's (missing under Mono):
        // [section] lines, key=value lines, ';' comments, names matched without case, and a Windows
        // path's '\\' read as the folder separator. iOstatniBlad plays the Win32 last error: 0 after
        // a success, 2 when the file is missing, the exception's HResult when a write fails.
        static int iOstatniBlad;

        /// <summary>
        /// On Windows the separator is already '\\', so the path is unchanged; elsewhere "a\\b.ini"
        /// becomes "a/b.ini".
        /// </summary>
        static string Sciezka(string plik) { return plik.Replace('\\', Path.DirectorySeparatorChar); }

        /// <summary>
        /// Only the first '=' splits the line, so values may contain '='; a line such as "=x", or
        /// one with no '=', never matches.
        /// </summary>
        static bool CzyKlucz(string linia, string klucz) { return linia.IndexOf('=') > 0 && string.Equals(linia.Substring(0, linia.IndexOf('=')).Trim(), klucz, StringComparison.OrdinalIgnoreCase); }

        /// <summary>
        /// "[]" yields an empty name rather than null, so it still ends the previous section.
        /// </summary>
        static string CzySekcja(string linia) { linia = linia.Trim(); return linia.StartsWith("[") && linia.EndsWith("]") ? linia.Substring(1, linia.Length - 2).Trim() : null; }

        public static UInt32 GetPrivateProfileString(String lpApplicationName, String lpKeyName, String lpDefault, StringBuilder lpReturnedString, UInt32 nSize, String lpFileName)
        {
            string wartosc = lpDefault ?? "", sekcja = null, plik = Sciezka(lpFileName);
            // When the file is missing, the default is returned and the error is 2.
            iOstatniBlad = File.Exists(plik) ? 0 : 2;
            if (iOstatniBlad == 0)
                foreach (string linia in File.ReadAllLines(plik, Encoding.Default))
                {
                    // Lines before any header have a null section, which matches only when
                    // lpApplicationName is null.
                    if (CzySekcja(linia) != null) sekcja = CzySekcja(linia);
                    else if (!linia.TrimStart().StartsWith(";") && string.Equals(sekcja, lpApplicationName, StringComparison.OrdinalIgnoreCase) && CzyKlucz(linia, lpKeyName))
                    {
                        wartosc = linia.Substring(linia.IndexOf('=') + 1).Trim();
                        // One pair of matching outer quotes is stripped, so 'abc' gives abc; a
                        // single quote character alone is kept.
                        if (wartosc.Length > 1 && (wartosc[0] == '"' || wartosc[0] == '\'') && wartosc[wartosc.Length - 1] == wartosc[0]) wartosc = wartosc.Substring(1, wartosc.Length - 2);
                        break;
                    }
                }
            // Keeps at most nSize-1 characters, as if room were left for a terminator; with nSize
            // 255, a 300-character value shrinks to 254.
            if (wartosc.Length >= nSize) wartosc = wartosc.Substring(0, (int)nSize - 1);
            lpReturnedString.Clear().Append(wartosc);
            // Zero is returned both for an empty value and for a missing key, so only iOstatniBlad
            // shows whether the file was missing.
            return (UInt32)wartosc.Length;
        }

        public static uint WritePrivateProfileString(string lpApplicationName, string lpKeyName, string lpValue, string lpFileName)
        {
            try
            {
                string plik = Sciezka(lpFileName);
                var linie = File.Exists(plik) ? File.ReadAllLines(plik, Encoding.Default).ToList() : new System.Collections.Generic.List<string>();
                // poczatek is the header of the section, koniec the next header or the end of the
                // file, and klucz the first matching key line inside the section.
                int poczatek = -1, koniec = linie.Count, klucz = -1;
                for (int i = 0; i < linie.Count; i++)
                {
                    if (CzySekcja(linie[i]) != null)
                    {
                        // The scan stops at the next header, so only the first section with that
                        // name is edited.
                        if (poczatek >= 0) { koniec = i; break; }
                        if (string.Equals(CzySekcja(linie[i]), lpApplicationName, StringComparison.OrdinalIgnoreCase)) poczatek = i;
                    }
                    else if (poczatek >= 0 && klucz < 0 && lpKeyName != null && CzyKlucz(linie[i], lpKeyName)) klucz = i;
                }
                while (koniec > poczatek + 1 && linie[koniec - 1].Trim() == "") koniec--;
                // koniec has been pulled back past trailing blank lines, so removing a section or
                // adding a key keeps the blank lines before the next header.
                if (lpKeyName == null) { if (poczatek >= 0) linie.RemoveRange(poczatek, koniec - poczatek); }
                else if (lpValue == null) { if (klucz >= 0) linie.RemoveAt(klucz); }
                else if (klucz >= 0) linie[klucz] = lpKeyName + "=" + lpValue;
                else if (poczatek >= 0) linie.Insert(koniec, lpKeyName + "=" + lpValue);
                else linie.AddRange(new[] { "[" + lpApplicationName + "]", lpKeyName + "=" + lpValue });
                // The file is rewritten even when nothing changed, and it is created if it was
                // missing.
                File.WriteAllLines(plik, linie, Encoding.Default);
                iOstatniBlad = 0;
                return 1;
            }
            catch (Exception ex)
            {
                // Any exception's HResult becomes the error, and 0 is returned.
                iOstatniBlad = ex.HResult;
                return 0;
            }
        }

        public static uint GetComputerNameA(StringBuilder lpReturnedString, ref Int32 nSize)
        {
            // Appends without clearing, and sets nSize to the builder's whole length.
            lpReturnedString.Append(Environment.MachineName);
            nSize = lpReturnedString.Length;
            return 1;
        }

        public static String CzytajIni(String plik, String sekcja, String klucz)
        {
            if (plik == null) return "";
            StringBuilder sb = new StringBuilder(20055);
            UInt32 ini_out = GetPrivateProfileString(sekcja, klucz, "", sb, 20055, plik);
            if (ini_out == 0)
            {
                if (iOstatniBlad == 0)
                {
                    return sb.ToString();
                }
                // The flag is only ever switched off here, on the first failed read.
                if (WelvaNex.PokazujKomunikat_O_Ini) WelvaNex.PokazujKomunikat_O_Ini = false;
            }
            return sb.ToString();
        }
        public static uint PiszIni(string plik, string sekcja, string klucz, string wartosc)
        {
            uint ini_out = WritePrivateProfileString(sekcja, klucz, wartosc, plik);
            if (ini_out == 0)
            {
                if (iOstatniBlad == 0)
                {
                    return ini_out;
                }
                if (WelvaNex.PokazujKomunikat_O_Ini) WelvaNex.PokazujKomunikat_O_Ini = false;
            }
            return ini_out;
        }
        public static string GetKompName()
        {
            StringBuilder sb = new StringBuilder(255);
            UInt32 ini_out;
            Int32 int_out = 255;

            ini_out = GetComputerNameA(sb, ref int_out);

            return sb.ToString();

        }
        /// <summary>
        /// An empty file name, section or key returns 0 and writes nothing.
        /// </summary>
        public static uint PiszIniEncrypt(string plik, string sekcja, string klucz, string wartosc)
        {
            uint ini_out;

            string toBase = "";

            if (plik.Length == 0)
            {
                return 0;
            }
            else if (sekcja.Length == 0)
            {
                return 0;
            }
            else if (klucz.Length == 0)
            {
                return 0;
            }
            else
            {
                wartosc = XOREncryption(wartosc);

                // Each scrambled character becomes "^" plus its decimal code; for codes 10 and 3,
                // toBase is "^10^3", and Substring(1) stores "10^3".
                for (int i = 0; i < wartosc.Length; i++)
                {
                    char toAscii = Convert.ToChar(wartosc.Substring(i, 1));
                    toBase = toBase + "^" + Convert.ToInt32(toAscii).ToString();
                }

                // An empty value writes an empty string, so the key remains with an empty value
                // instead of being removed.
                if (toBase == "")
                {
                    StringBuilder toIni2 = new StringBuilder("");

                    ini_out = WritePrivateProfileString(sekcja, klucz, toIni2.ToString(), plik);
                }
                else
                {
                    StringBuilder toIni = new StringBuilder(toBase.Substring(1));

                    ini_out = WritePrivateProfileString(sekcja, klucz, toIni.ToString(), plik);
                }
                return ini_out;
            }
        }
        public static string CzytajIniEncrypt(string plik, string sekcja, string klucz)
        {
            StringBuilder res = new StringBuilder(255);
            // Only 254 characters of the stored code text are read.
            uint ini_out = GetPrivateProfileString(sekcja, klucz, "", res, 255, plik);

            string resS;

            if (res.ToString() == "")
            {
                return "";
            }
            else
            {

                resS = res.ToString();

                // Splitting on '^' reverses the writer's joining, and each piece is parsed back to
                // a character code.
                string[] tmpParsedRes = resS.Split('^');
                resS = "";

                if (tmpParsedRes.Length != 0)
                {
                    foreach (string t in tmpParsedRes)
                    {
                        resS = resS + Convert.ToChar(Convert.ToInt32(t)).ToString();
                    }
                }
                // XOR with the same key character at the same position cancels out, so this
                // restores the value written by PiszIniEncrypt.
                return XOREncryption(resS);
            }
        }

        public static string XOREncryption(string strDataIn)
        {
            string keyBuffer = "kODOWANIEmap";
            int strDataChr;
            int strKeyChr;
            string sAux = "";

            for (int i = 0; i < strDataIn.Length; i++)
            {
                strDataChr = Convert.ToChar(strDataIn.Substring(i, 1));
                // The key repeats, since position i uses key character i modulo its length, so
                // this one function both scrambles and restores.
                strKeyChr = Convert.ToChar(keyBuffer.Substring(i % keyBuffer.Length, 1));
                sAux = sAux + Convert.ToChar(strDataChr ^ strKeyChr).ToString();
            }
            return sAux;
        }
    }
}
