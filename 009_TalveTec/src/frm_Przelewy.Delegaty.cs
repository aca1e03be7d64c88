/*
 * Declares the form's callback delegate signatures, five private mode codes numbered 90000 to
 * 90004, and an SQL column fragment named bialaLista.
 */
using System;
using System.Data;
using System.Windows.Forms;


namespace TalveTec
{
    public partial class frm_Przelewy : Form
    {
        #region Delegaty
        public delegate void SlownikDelegate(ref DataRow dr, string sRodzaj);
        public delegate void KontoDelegate(string Konto);
        public delegate void KontaBankoweDelegate(string sKonto, string sBank, string sSWIFT);
        public delegate void WalutyDelegate();
        public delegate void FindPozycjeDelegate(string nazwa, long id);
        public delegate void ZnacznikDelegate(ref DataSet dtx, int iZnacznik);
        public delegate void FindPrzedzialDatDelegate(DateTime DOd, DateTime DDo);
        #endregion

        private enum E_Przelacznik
        {
            Pusty = 90000,
            Pozycje = 90001,
            Paczki = 90002,
            PozycjeEdycja = 90003,
            Archiwum = 90004
        }


        /// <summary>
        /// The outer query must alias its table as p. Dashes are removed from p.NIP, and both
        /// accounts are compared from their first digit onward, so 'PL12 3' matches '12 3'. Only
        /// the newest DataSprawdzenia row counts: it yields KluczAPI when Response is 'OK' and an
        /// empty string otherwise, and no matching row yields NULL.
        /// </summary>
        static string sqlBL = @"(select top 1 (case when Response = 'OK' then KluczAPI else '' end) from tbl_BialaListaPodatnikow b where b.NIP = replace(p.NIP,'-','') and substring(b.Rachunek, PatIndex('%[0-9]%', b.Rachunek), len(b.Rachunek))  = substring(p.KontoKontrahent, PatIndex('%[0-9]%', p.KontoKontrahent), len(p.KontoKontrahent)) order by DataSprawdzenia desc) as bialaLista";
    }
}
