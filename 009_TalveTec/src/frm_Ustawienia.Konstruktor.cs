/*
 * Builds and fills the settings window, and stores or reads the LORLARIA integration data. The
 * constructor shows a wait cursor, then runs a fixed series of loaders, updating the main window's
 * status text before each group, and then sets radio buttons, the starting panel and which items
 * are visible from WelvaNex flags and the current user. bStop stays true for that whole sequence.
 * The window registers itself with WelvaNex when built and unregisters in Dispose. ZaladujLORLARIA
 * and ZapiszLorlaria read and write the same two columns of tbl_DaneIntegracji.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace TalveTec
{
    public partial class frm_Ustawienia : Form
    {
        /// <summary>
        /// Blokuje operacje, kiedy jest bStop = true, np. gdy ladowane sa jakies ustawienia z inicjalizacji
        /// </summary>
        private bool bStop = false;

        /// <summary>
        /// Okresla czy tablica drzewka ma być uaktualniana
        /// </summary>
        private bool bUaktualnijDrzewko = true;

        private System.Data.DataSet Ds = new DataSet();

        private string systemSkrot = "";

        public frm_Ustawienia(ref DataSet _ds)
        {
            Kursorek2 kursorek = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            frm_MainWindow MainWindow = (frm_MainWindow)WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia);
            MainWindow.UstawPanelStatusu = "Ustalanie parametrów inicjalizacyjnych okna";

            InitializeComponent();
            // The grid filters rows automatically, and its filter row reapplies as soon as a value
            // changes.
            gridEX2.FilterMode = Janus.Windows.GridEX.FilterMode.Automatic;
            gridEX2.DynamicFiltering = true;
            gridEX2.FilterRowUpdateMode = Janus.Windows.GridEX.FilterRowUpdateMode.WhenValueChanges;

            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.Ustawienia, this);
            // Raised after InitializeComponent and lowered only at the end of the constructor, so
            // it covers every load step and the radio-button setup below.
            bStop = true;

            Pomoc.SetToolTip(txt_WplWnSzablonFK, TekstPomocy());
            Pomoc.SetToolTip(txt_WplMaSzablonFK, TekstPomocy());
            Pomoc.SetToolTip(txt_ZaplWnSzablonFK, TekstPomocy());
            Pomoc.SetToolTip(txt_ZaplMaSzablonFK, TekstPomocy());
            Pomoc.SetToolTip(txt_MaSzablonFK, TekstPomocy());
            Pomoc.SetToolTip(txt_WnSzablonFK, TekstPomocy());
            Pomoc.SetToolTip(txt_NazwaKontaKB, "W polu tym należy wprowadzić nazwę konta używaną do jego identyfikacji w systemie bankowym,\n" +
                "zazwyczaj będzie to numer konta lecz w szczególnych przypadkach może to być inna nazwa definiowana przez Użytkownika\n" +
                "można ją uzyskać od administratora systemu lub poprzez analizę pliku wyciągów");
            Pomoc.SetToolTip(cmb_WplWnSzablonFK, TekstPomocy());
            Pomoc.SetToolTip(cmb_WplMaSzablonFK, TekstPomocy());
            Pomoc.SetToolTip(cmb_ZaplWnSzablonFK, TekstPomocy());
            Pomoc.SetToolTip(cmb_ZaplMaSzablonFK, TekstPomocy());
            Pomoc.SetToolTip(cmb_WnSzablonFK, TekstPomocy());
            Pomoc.SetToolTip(cmb_WnSzablonFK, TekstPomocy());

            MainWindow.UstawPanelStatusu = "Pobieranie listy użytkowników";
            ZaladujListeUzytkownikow(false);

            MainWindow.UstawPanelStatusu = "Pobieranie listy systemów bankowych";
            ZaladujListeSystemowBankowych(false);
            ZaladujDostepneSystemyBankowe();

            MainWindow.UstawPanelStatusu = "Pobieranie listy kont bankowych firmy";
            ZaladujDostepneKontaBankowe();
            ZaladujKontaBankowe();

            MainWindow.UstawPanelStatusu = "Pobieranie listy szablonów FK";
            ZaladujListeSzablonowFK(false);

            ZaladujFirma();

            MainWindow.UstawPanelStatusu = "Pobieranie listy operacji";
            ZaladujDostepneOperacje();
            ZaladujListeOperacje();

            MainWindow.UstawPanelStatusu = "Pobieranie dat wyciągów";
            ZaladujDatyWyciagow();

            ZaladujLORLARIA();

            // The choice works like this: FKForte with Sage50c checks Op_Sage50c, FKForte alone
            // checks Op_FKF, and no FKForte checks Op_FK whatever Sage50c holds.
            if (WelvaNex.FKForte)
            {
                if (WelvaNex.Sage50c)
                {
                    Op_Sage50c.Checked = true;
                }
                else
                {
                    Op_FKF.Checked = true;
                }
            }
            else
            {
                Op_FK.Checked = true;
            }

            if (WelvaNex.RownolegleAutomatyczne)
            {
                op_Automatyczne.Checked = true;
            }
            else
            {
                op_Reczne.Checked = true;
            }

            UstawWidocznyPanel(E_Panel.Uzytkownicy);

            MainWindow.UstawPanelStatusu = "Status";

            txt_IntegracjaPliki.Text = WelvaNex.PlikiInne;
            txt_IntegracjaKP.Text = WelvaNex.PlikiKP;
            // These buttons are disabled after the two text boxes receive the stored paths, so the
            // form opens with nothing pending to save or cancel.
            cmd_ZapiszKP.Enabled = false;
            cmd_AnulujKP.Enabled = false;
            cmd_ZapiszIntegracjaPliki.Enabled = false;
            cmd_AnulujIntergracjaPliki.Enabled = false;

            
            // Integration items are addressed by position, so reordering them in the designer
            // changes which flag controls which item. Item 0 appears if any of the three
            // cooperation flags is set.
            ExBar.Groups["Integracja"].Items[2].Visible = WelvaNex.WersjaForte;
            ExBar.Groups["Integracja"].Items[1].Visible = WelvaNex.WspolpracaKD;
            ExBar.Groups["Integracja"].Items[0].Visible = WelvaNex.WspolpracaFKForte || WelvaNex.WspolpracaPremium || WelvaNex.WspolpracaSage50C;

            //zmiana kolorów wierszy kodów modułu
            label49.ForeColor = Color.FromArgb(0, 37, 108);
            linkLabel1.LinkColor = Color.FromArgb(0, 37, 108);
            linkLabel2.LinkColor = Color.FromArgb(0, 37, 108);
            // The bit test checks only the lowest bit. For example, Uprawnienia 5 (binary 101)
            // shows the button, while 4 (binary 100) hides it unless Id is 1.
            cmd_PolitykaHasel.Visible = DaneUsera.Id == 1 || (DaneUsera.Uprawnienia & 1) == 1; //użytkownicy z nazwą admin i uprawnieniami do zmiany uprawnień (domyślne uprawnienia)
            cmd_HistoriaZmianUprawnien.Visible = DaneUsera.Id == 1 || (DaneUsera.Uprawnienia & 1) == 1;

            bStop = false;
            kursorek.ZerujKursor(this);
            kursorek = null;
        }

        public void ZaladujLORLARIA()
        {
            // Only the first row of the integration table is read; with no rows the LORLARIA fields
            // keep their designer values.
            DataTable Dt = WelvaNex.DajTabele("select * from tbl_DaneIntegracji", "LORLARIA");

            if (Dt.Rows.Count>0)
            {
                // Only row 0 is read. A DBNull value becomes an empty string through ToString.
                txt_Guid_LORLARIA.Text = Dt.Rows[0]["LORLARIA_GuidFirmy"].ToString();
                txt_Endpoint_LORLARIA.Text = Dt.Rows[0]["LORLARIA_Endpoint"].ToString();
            }
        }

        public void ZapiszLorlaria()
        {
            // Each single quote is doubled to fit inside the SQL literal, so O'Brien becomes
            // O''Brien. A null Text becomes an empty string. The UPDATE has no WHERE clause, so it
            // sets both columns on every row, and ZaladujLORLARIA then reads the first of them.
            WelvaNex.DajWartosc("Update tbl_daneIntegracji set LORLARIA_GuidFirmy = '" + (txt_Guid_LORLARIA.Text ?? "").Replace("'", "''") + "', LORLARIA_Endpoint ='"+ (txt_Endpoint_LORLARIA.Text ?? "").Replace("'", "''") +"'");
        }
        
        /// <summary>
        /// Nadpisanie destrytkora
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The ini save and UsunOkno run on both the disposing and finalizer paths. Only
            // component disposal depends on disposing.
            WelvaNex.ZapiszInformacjeOBazieISerwerzeDoIni();
            
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            // Reverses the ZapiszUchwytOkna registration made in the constructor.
            WelvaNex.UsunOkno(WelvaNex.E_Okna.Ustawienia);
            base.Dispose(disposing);
        }
    }
}
