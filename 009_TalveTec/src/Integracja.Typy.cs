/*
 * Declares shared types for the integration: an enum of integer record operation codes and two
 * callback signatures. It also defines plain data holders for entries, with fields for
 * identifiers, amounts, currency, rate and accounts. The holders have no behaviour beyond
 * constructor defaults, so callers fill and read their public fields directly.
 */
using System.Data;
using System.Data.Odbc;
using System.IO.Compression;
using System.Net.Http;
using System.Net.Http.Headers;

using System.Windows.Forms;

using TalveTec;
using System.Linq.Expressions;
using System.Dynamic;
using System.Diagnostics.CodeAnalysis;

namespace TalveTec
{
    public partial class Integracja
    {
        /// <summary>
        /// Backed by int so members cast straight to integer codes; the values are not sequential,
        /// so members must not be renumbered or reordered.
        /// </summary>
        public enum E_BtRecEnum : int
        {
            GETEQ = 5,
            GETFIRST = 12,
            GETNEXT = 6,
            GETGE = 9,
        }

        public delegate void ParametryDelegate(long IdSzablonu, bool CzyUzgadniacKontrahenta, int Przycisk);

        /// <summary>
        /// The row is passed by ref, so a handler may replace the DataRow the caller holds, not
        /// only edit its columns.
        /// </summary>
        public delegate void SlownikDelegate(ref DataRow dr, string sRodzaj);
    }

    /// <summary>
    /// Both identifiers start null because the empty constructor assigns nothing.
    /// </summary>
    internal class ZapisanaTransakcja
    {
        public string idTransakcjiPierwotnej { get; set; }
        public string idDlaRozliczen { get; set; }

        public ZapisanaTransakcja()
        {
        }
    }

    public class DtZapisy
    {
        public int Id;
        public int IdDok;
        public int IdKtr;
        public int IdPrac;
        public int IdUrz;
        public int IdTr;
        public string Strona;
        public double Kwota;
        public double WKwota;
        public string Waluta;
        public double Kurs;
        public string Pozycja;
        public string Opis;
        public string Rozbicie;
        public string IdDlaRozliczen;
        public string ZapisRownolegly;
        public string Konto;
        public string KontoTrFK;
        public int Znacznik;
        public string ID_XXX;
        public int kontoRAP;
        public string numerDOK;    // do wyszukania po id dokmentu

        public int XA;
        public int XB;
        public int XC;
        public int XD;
        public int XE;
        public int XF;
        public int XG;
        public int XH;
        public int XI;
        public int XJ;
        public int XK;
        public int XL;
        public int XM;
        public int XN;
        public int XO;
        public int XP;
        public int XQ;
        public int XR;
        public int XS;
        public int XT;
        public int XU;
        public int XW;
        public int XX;
        public int XY;
        public int XZ;

        public int Znak;

        public string Kontrahent;
        public string DataOperacji;
        public string NrDokum;

        public Kurs_NBP_RET Kurs_NBP_DANE;
        public string KontoWnG;

        public string Dodatkowe;

        /// <summary>
        /// Only these five strings start empty; Pozycja, Konto, Rozbicie and the other strings, and
        /// Kurs_NBP_DANE, stay null until set.
        /// </summary>
        public DtZapisy()
        {
            Kontrahent = "";
            Strona = "";
            Waluta = "";
            Opis = "";
            NrDokum = "";
        }
    }

    public class DtZapisyR
    {
        public int Id;
        public int IdDok;
        public int IdKtr;
        public int IdPrac;
        public int IdUrz;
        public int IdTr;
        public double Kwota;
        public double WKwota;
        public string Waluta;
        public double Kurs;
        public string KontoWn;
        public string KontoWnG;
        public string KontoMa;
        public string Opis;
        public string NrDokum;
        /// <summary>
        /// Assigns nothing, so every string here, including NrDokum, starts null, unlike DtZapisy.
        /// </summary>
        public DtZapisyR()
        {
        }
    }

    public class Integracja_tblobj
    {
        /// <summary>
        /// Rok and Fk_Dok only forward to the public fields tRok and o_fk, so writing either name
        /// changes the same value.
        /// </summary>
        public string Rok { get => tRok; set => tRok = value; }
        public object Fk_Dok { get => o_fk; set => o_fk = value; }
        public string tRok = "";
        public object o_fk = null;
    }
}
