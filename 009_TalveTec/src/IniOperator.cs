using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TalveTec
{
    public class IniOperator
    {
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileString", SetLastError = true)]
        public static extern UInt32 GetPrivateProfileString(String lpApplicationName, String lpKeyName, String lpDefault, StringBuilder lpReturnedString, UInt32 nSize, String lpFileName);
        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileString", SetLastError = true)]
        public static extern uint WritePrivateProfileString(string lpApplicationName, string lpKeyName, string lpValue, string lpFileName);

        [DllImport("kernel32.dll", EntryPoint = "GetComputerName")]
        public static extern uint GetComputerNameA(StringBuilder lpReturnedString, ref Int32 nSize);

        public static String CzytajIni(String plik, String sekcja, String klucz)
        {
            if (plik == null) return "";
            StringBuilder sb = new StringBuilder(20055);
            UInt32 ini_out = GetPrivateProfileString(sekcja, klucz, "", sb, 20055, plik);
            if (ini_out == 0)
            {
                Exception ex = Marshal.GetExceptionForHR(Marshal.GetHRForLastWin32Error());
                if (ex.Message.Contains("Operacja ukończona pomyślnie"))
                {
                    return sb.ToString();
                }
                if (WelvaNex.PokazujKomunikat_O_Ini) WelvaNex.PokazujKomunikat_O_Ini = false;
            }
            return sb.ToString();
        }
        public static uint PiszIni(string plik, string sekcja, string klucz, string wartosc)
        {
            uint ini_out = WritePrivateProfileString(sekcja, klucz, wartosc, plik);
            if (ini_out == 0)
            {
                Exception ex = Marshal.GetExceptionForHR(Marshal.GetHRForLastWin32Error());
                if (ex.Message.Contains("Operacja ukończona pomyślnie"))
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

                for (int i = 0; i < wartosc.Length; i++)
                {
                    char toAscii = Convert.ToChar(wartosc.Substring(i, 1));
                    toBase = toBase + "^" + Convert.ToInt32(toAscii).ToString();
                }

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
            uint ini_out = GetPrivateProfileString(sekcja, klucz, "", res, 255, plik);

            string resS;

            if (res.ToString() == "")
            {
                return "";
            }
            else
            {

                resS = res.ToString();

                string[] tmpParsedRes = resS.Split('^');
                resS = "";

                if (tmpParsedRes.Length != 0)
                {
                    foreach (string t in tmpParsedRes)
                    {
                        resS = resS + Convert.ToChar(Convert.ToInt32(t)).ToString();
                    }
                }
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
                strKeyChr = Convert.ToChar(keyBuffer.Substring(i % keyBuffer.Length, 1));
                sAux = sAux + Convert.ToChar(strDataChr ^ strKeyChr).ToString();
            }
            return sAux;
        }
    }
}
