using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.EditControls;
using Janus.Windows.GridEX;
using Janus.Windows.UI.StatusBar;

namespace TalveTec
{
    /// <summary>
    /// The lost main piece of frm_Rozrachunki2 (window E_Okna.Rozrachunki2, the FK settlements):
    /// its fields, constructor and Przelacz, param as in frm_Rozrachunki, and the wrappers of the
    /// Integracja look-ups that its code calls.
    /// </summary>
    public partial class frm_Rozrachunki2 : Form
    {
        private GridEX gridEX1;
        private TreeView Drzewko;
        private UIStatusBar StatusBar;
        private UIStatusBar StatusBarPozycje;
        private UIButton cmd_Zapisz;
        private UIButton cmd_Uzyj;
        private UIButton cmd_Dodaj;
        private UIButton cmd_Usun;
        private UIButton cmd_ZapiszTransakcje;
        private UIButton cmd_Rozliczenia;
        private UIButton cmd_Excel;
        private UIButton cmdZatwierdzanie;
        private UICheckBox chk_pominGrupowanie;
        private UICheckBox cb_TylkoVat;
        private TextBox tbFiltr;
        private Label Lab_IdSzczegol;

        private DataSet Ds = new DataSet();
        private SqlDataAdapter Da_LORLARIA;
        private Delegate del = null;
        private Delegate delR = null;
        private bool bMultiSelect = false;
        private int IdSlownika = -1;
        private long l_KontoDomyslne = 0;
        private long l_OperacjaDomyslna = 0;
        private string GKonto = "", GBank = "", GSWIFT = "";
        private bool bTerminFK = false;
        private DateTime dtTerminFK = DateTime.Now;
        private bool bOptymalizujPrzelewy = false, bKwotyOdwrotne = false;
        private int iStanType = 0, iKhType = -1, iKhId = 0, iZNW = 3, iZnacznik = 0;
        private int iSynt = 0, iAnal1 = 0, iAnal2 = 0, iAnal3 = 0, iAnal4 = 0, iAnal5 = 0;
        private double dKwotaOd = 0, dKwotaDo = 0;
        private string sTerminOD = "", sTerminDO = "", sDokName = "";
        private string DataOd = "", DataDo = "", KH = "", IDKH = "";
        private string PoleNazwa = "k.Skrot";

        public frm_Rozrachunki2(object[] paramArray)
        {
            InitializeComponent();
            CreateDateTable();
            BindControls();
            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.Rozrachunki2, this);
            Drzewko.Nodes.Add("Rozrachunki").Nodes.AddRange(new[] { "Nie rozliczone przet.", "Nie rozliczone term.", "Nie rozliczone wszystkie",
                "Kontrahent", "Pracownik", "Urząd skarbowy", "Pozostałe konta", "LORLARIA", "Złożone", "Wyszukiwanie po znaczniku", "Zbiorczy MPP",
                "Zapamiętane" }.Select(t => new TreeNode(t)).ToArray());
            Drzewko.ExpandAll();
            Przelacz(paramArray);
        }

        public void Przelacz(object[] paramArray)
        {
            del = paramArray != null && paramArray.Length > 0 ? paramArray[0] as Delegate : null;
            bMultiSelect = paramArray != null && paramArray.Length > 1 && paramArray[1] is bool && (bool)paramArray[1];
            delR = paramArray != null && paramArray.Length > 2 ? paramArray[2] as Delegate : null;
            cmd_Uzyj.Visible = del != null;
            cmd_Zapisz.Enabled = false;
        }

        private eTrybUruchomienia TrybUruchomienia()
        {
            return del == null ? eTrybUruchomienia.Rozrachunki : eTrybUruchomienia.Przelewy;
        }

        /// <summary>Standard: a settlement (Transakcje) row is current; Expand: one of its Rozliczenia rows; else none.</summary>
        private eTypWiersz TypWiersz()
        {
            GridEXRow row = gridEX1.GetRow();
            DataRowView dr = row == null ? null : row.DataRow as DataRowView;
            if (dr == null) return eTypWiersz.NieZaznaczony;
            return dr.Row.Table.TableName == "Rozliczenia" ? eTypWiersz.Expand : eTypWiersz.Standard;
        }

        /// <summary>The company setting "contractor's name instead of its short name" (tbl_FirmaKonfig.CzyNazwaKontrahenta1).</summary>
        private string MAPCzyNazwaKontrahenta()
        {
            string s = WelvaNex.DajWartosc("select CzyNazwaKontrahenta1 from tbl_FirmaKonfig where id = 1");
            return s == "" ? "0" : s;
        }

        /// <summary>The rights filter on the settlements' subtype, as frm_Rozrachunki's.</summary>
        private string UstawFiltrRozrachunkiKontrahentPracownik()
        {
            bool k = WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.RozrachunkiZKontrahentami, DaneUsera.Uprawnienia, false);
            bool p = WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.RozrachunkiZPracownikami, DaneUsera.Uprawnienia, false);
            if (k && p) return "";
            return "(Subtyp='' or Subtyp='U'" + (k ? " or Subtyp='K'" : "") + (p ? " or Subtyp='P'" : "") + ")";
        }

        private void ZaladujKontrahentaPoId(ref DataSet ds, long id, int TypKh)
        {
            new Integracja().ZaladujKontrahentaPoId(ref ds, id, TypKh);
        }

        private void ZaladujPracownikaPoId(ref DataSet ds, long id)
        {
            new Integracja().ZaladujPracownikaPoId(ref ds, id);
        }

        private void ZaladujUrzedyPoId(ref DataSet ds, long id)
        {
            new Integracja().ZaladujUrzedyPoId(ref ds, id);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            WelvaNex.UsunOkno(WelvaNex.E_Okna.Rozrachunki2);
            base.Dispose(disposing);
        }
    }
}
