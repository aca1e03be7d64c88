/*
 * Declares, inside frm_Windykacja, a switch enum with fixed numeric values and delegate types
 * whose signatures let callers pass the form callbacks that take text, amount or date ranges, a
 * data row, or a list of ints with a label.
 */
using Microsoft.Reporting.WinForms;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Net.Http;
using System.Windows.Forms;
using System.Xml.Xsl;

namespace TalveTec {
    public partial class frm_Windykacja : Form {
        enum E_Przelacznik { Pusty = 90000, ListaWindykacji = 90002, PozycjeEdycja = 90003 }
        public delegate void DzialanieDelegate();
        public delegate void KontoDelegate(string Konto);
        /// <summary>
        /// The row is passed by ref, so a handler may swap in a different DataRow for the caller.
        /// </summary>
        public delegate void SlownikDelegate(ref DataRow dr, string sRodzaj);
        public delegate void FindTextDelegate(string sTekst, string sKolumna, bool bExact);
        public delegate void FindTextDelegateII(string sTekst, bool bArchiwum );
        public delegate void FindPrzedzialKwotDelegate(double fOd, double fDo);
        public delegate void FindPrzedzialDatDelegate(DateTime DOd, DateTime DDo);
        public delegate void ZmienZnacznikiDelegate(string sTekst, int zn);
        public delegate void ZmienZnacznikiDelegateD(string sTekst, int zn);
        public delegate void OdsetkiDelegate(List<int> Lista, string napis);
    }
}
