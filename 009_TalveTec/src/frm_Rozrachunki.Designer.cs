using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.EditControls;
using Janus.Windows.GridEX;
using Janus.Windows.UI.StatusBar;

namespace TalveTec
{
    /// <summary>
    /// The lost main piece of frm_Rozrachunki (window E_Okna.Rozrachunki): its fields, constructor
    /// and Przelacz. param = { Delegate taking the chosen settlements (null: browsing only), bool
    /// several at once, Delegate refreshing the caller }.
    /// </summary>
    public partial class frm_Rozrachunki : Form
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
        private UICheckBox chk_pominGrupowanie;
        private Label Lab_IdSzczegol;

        private DataSet Ds = new DataSet();
        private Delegate del = null;
        private Delegate delR = null;
        private bool bMultiSelect = false;
        private int IdSlownika = -1;
        private long l_KontoDomyslne = 0;
        private long l_OperacjaDomyslna = 0;
        private string GKonto = "";
        private string GBank = "";
        private bool bTerminFK = false;
        private DateTime dtTerminFK = DateTime.Now;
        private bool bOptymalizujSzczegoly = false;
        private int iStanType = 0, iKhType = -1, iKhId = 0, iZNW = 3, iZnacznik = 0;
        private int iSynt = 0, iAnal1 = 0, iAnal2 = 0, iAnal3 = 0, iAnal4 = 0, iAnal5 = 0;
        private double dKwotaOd = 0, dKwotaDo = 0;
        private string sTerminOD = "", sTerminDO = "", sDokName = "";

        public frm_Rozrachunki(object[] paramArray)
        {
            InitializeComponent();
            CreateDateTable();
            BindControls();
            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.Rozrachunki, this);
            Drzewko.Nodes.Add("Rozrachunki").Nodes.AddRange(new[] { "Nie rozliczone przet.", "Nie rozliczone term.", "Nie rozliczone wszystkie",
                "Kontrahent", "Pracownik", "Urząd Skarbowy", "Konto", "Znacznik", "Złożone", "Zapamiętane" }.Select(t => new TreeNode(t)).ToArray());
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

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            WelvaNex.UsunOkno(WelvaNex.E_Okna.Rozrachunki);
            base.Dispose(disposing);
        }
    }
}
