using System.Windows.Forms;
using Janus.Windows.EditControls;
using Janus.Windows.GridEX;
using Janus.Windows.UI.StatusBar;

namespace TalveTec
{
    // The lost designer half of frm_Rozrachunki2: its controls created and laid out in the plainest working form
    // (one scrolling flow of the controls, the commands in one menu), handlers wired by their names.
    public partial class frm_Rozrachunki2
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.FlowLayoutPanel P_Uklad;
        private System.Windows.Forms.MenuStrip mnu_Uklad;
        private System.Windows.Forms.ToolStripMenuItem mnu_UkladPolecenia;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.P_Uklad = new System.Windows.Forms.FlowLayoutPanel();
            this.mnu_Uklad = new System.Windows.Forms.MenuStrip();
            this.mnu_UkladPolecenia = new System.Windows.Forms.ToolStripMenuItem();
            this.gridEX1 = new GridEX();
            this.Drzewko = new TreeView();
            this.StatusBar = new UIStatusBar();
            this.StatusBarPozycje = new UIStatusBar();
            this.cmd_Zapisz = new UIButton();
            this.cmd_Uzyj = new UIButton();
            this.cmd_Dodaj = new UIButton();
            this.cmd_Usun = new UIButton();
            this.cmd_ZapiszTransakcje = new UIButton();
            this.cmd_Rozliczenia = new UIButton();
            this.cmd_Excel = new UIButton();
            this.cmdZatwierdzanie = new UIButton();
            this.chk_pominGrupowanie = new UICheckBox();
            this.cb_TylkoVat = new UICheckBox();
            this.tbFiltr = new TextBox();
            this.Lab_IdSzczegol = new Label();
            this.SuspendLayout();
            // 
            // gridEX1
            // 
            this.gridEX1.Name = "gridEX1";
            this.gridEX1.Size = new System.Drawing.Size(760, 260);
            this.P_Uklad.Controls.Add(this.gridEX1);
            // 
            // Drzewko
            // 
            this.Drzewko.Name = "Drzewko";
            this.Drzewko.Size = new System.Drawing.Size(240, 260);
            this.P_Uklad.Controls.Add(this.Drzewko);
            // 
            // StatusBar
            // 
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.Size = new System.Drawing.Size(760, 23);
            this.P_Uklad.Controls.Add(this.StatusBar);
            this.StatusBar.Panels.Add(new Janus.Windows.UI.StatusBar.UIStatusBarPanel() { Key = "", Width = 200 });
            // 
            // StatusBarPozycje
            // 
            this.StatusBarPozycje.Name = "StatusBarPozycje";
            this.StatusBarPozycje.Size = new System.Drawing.Size(760, 23);
            this.P_Uklad.Controls.Add(this.StatusBarPozycje);
            this.StatusBarPozycje.Panels.Add(new Janus.Windows.UI.StatusBar.UIStatusBarPanel() { Key = "", Width = 200 });
            this.StatusBarPozycje.Panels.Add(new Janus.Windows.UI.StatusBar.UIStatusBarPanel() { Key = "", Width = 200 });
            this.StatusBarPozycje.Panels.Add(new Janus.Windows.UI.StatusBar.UIStatusBarPanel() { Key = "", Width = 200 });
            this.StatusBarPozycje.Panels.Add(new Janus.Windows.UI.StatusBar.UIStatusBarPanel() { Key = "", Width = 200 });
            // 
            // cmd_Zapisz
            // 
            this.cmd_Zapisz.Name = "cmd_Zapisz";
            this.cmd_Zapisz.Size = new System.Drawing.Size(160, 23);
            this.cmd_Zapisz.Text = "cmd_Zapisz";
            this.P_Uklad.Controls.Add(this.cmd_Zapisz);
            // 
            // cmd_Uzyj
            // 
            this.cmd_Uzyj.Name = "cmd_Uzyj";
            this.cmd_Uzyj.Size = new System.Drawing.Size(160, 23);
            this.cmd_Uzyj.Text = "cmd_Uzyj";
            this.P_Uklad.Controls.Add(this.cmd_Uzyj);
            // 
            // cmd_Dodaj
            // 
            this.cmd_Dodaj.Name = "cmd_Dodaj";
            this.cmd_Dodaj.Size = new System.Drawing.Size(160, 23);
            this.cmd_Dodaj.Text = "cmd_Dodaj";
            this.P_Uklad.Controls.Add(this.cmd_Dodaj);
            // 
            // cmd_Usun
            // 
            this.cmd_Usun.Name = "cmd_Usun";
            this.cmd_Usun.Size = new System.Drawing.Size(160, 23);
            this.cmd_Usun.Text = "cmd_Usun";
            this.P_Uklad.Controls.Add(this.cmd_Usun);
            // 
            // cmd_ZapiszTransakcje
            // 
            this.cmd_ZapiszTransakcje.Name = "cmd_ZapiszTransakcje";
            this.cmd_ZapiszTransakcje.Size = new System.Drawing.Size(160, 23);
            this.cmd_ZapiszTransakcje.Text = "cmd_ZapiszTransakcje";
            this.P_Uklad.Controls.Add(this.cmd_ZapiszTransakcje);
            // 
            // cmd_Rozliczenia
            // 
            this.cmd_Rozliczenia.Name = "cmd_Rozliczenia";
            this.cmd_Rozliczenia.Size = new System.Drawing.Size(160, 23);
            this.cmd_Rozliczenia.Text = "cmd_Rozliczenia";
            this.P_Uklad.Controls.Add(this.cmd_Rozliczenia);
            // 
            // cmd_Excel
            // 
            this.cmd_Excel.Name = "cmd_Excel";
            this.cmd_Excel.Size = new System.Drawing.Size(160, 23);
            this.cmd_Excel.Text = "cmd_Excel";
            this.P_Uklad.Controls.Add(this.cmd_Excel);
            // 
            // cmdZatwierdzanie
            // 
            this.cmdZatwierdzanie.Name = "cmdZatwierdzanie";
            this.cmdZatwierdzanie.Size = new System.Drawing.Size(160, 23);
            this.cmdZatwierdzanie.Text = "cmdZatwierdzanie";
            this.P_Uklad.Controls.Add(this.cmdZatwierdzanie);
            // 
            // chk_pominGrupowanie
            // 
            this.chk_pominGrupowanie.Name = "chk_pominGrupowanie";
            this.chk_pominGrupowanie.Size = new System.Drawing.Size(160, 23);
            this.chk_pominGrupowanie.Text = "chk_pominGrupowanie";
            this.P_Uklad.Controls.Add(this.chk_pominGrupowanie);
            // 
            // cb_TylkoVat
            // 
            this.cb_TylkoVat.Name = "cb_TylkoVat";
            this.cb_TylkoVat.Size = new System.Drawing.Size(160, 23);
            this.cb_TylkoVat.Text = "cb_TylkoVat";
            this.P_Uklad.Controls.Add(this.cb_TylkoVat);
            // 
            // tbFiltr
            // 
            this.tbFiltr.Name = "tbFiltr";
            this.tbFiltr.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.tbFiltr);
            // 
            // Lab_IdSzczegol
            // 
            this.Lab_IdSzczegol.Name = "Lab_IdSzczegol";
            this.Lab_IdSzczegol.Size = new System.Drawing.Size(160, 23);
            this.Lab_IdSzczegol.Text = "Lab_IdSzczegol";
            this.P_Uklad.Controls.Add(this.Lab_IdSzczegol);
            this.cmd_Rozliczenia.Click += this.cmd_Rozliczenia_Click;
            this.cb_TylkoVat.CheckedChanged += this.cb_TylkoVat_CheckedChanged;
            this.gridEX1.CurrentCellChanged += this.gridEX1_CurrentCellChanged;
            this.gridEX1.MouseUp += this.gridEX1_MouseUp;
            this.gridEX1.RowCheckStateChanged += this.gridEX1_RowCheckStateChanged;
            this.gridEX1.KeyDown += this.gridEX1_KeyDown;
            this.FormClosing += this.frm_Rozrachunki2_FormClosing;
            this.cmd_Excel.Click += this.cmd_Excel_Click;
            this.Drzewko.NodeMouseClick += this.Drzewko_NodeMouseClick;
            this.gridEX1.ExpandingRow += this.gridEX1_ExpandingRow;
            this.cmd_Dodaj.Click += this.cmd_Dodaj_Click;
            this.gridEX1.EditingCell += this.gridEX1_EditingCell;
            this.cmd_Usun.Click += this.cmd_Usun_Click;
            this.cmd_Zapisz.Click += this.cmd_Zapisz_Click;
            this.gridEX1.CellValueChanged += this.gridEX1_CellValueChanged;
            this.cmd_Uzyj.Click += this.cmd_Uzyj_Click;
            this.Drzewko.AfterSelect += this.Drzewko_AfterSelect;
            this.gridEX1.RowCountChanged += this.gridEX1_RowCountChanged;
            this.gridEX1.SelectionChanged += this.gridEX1_SelectionChanged;
            this.gridEX1.FormattingRow += this.gridEX1_FormattingRow;
            this.cmd_ZapiszTransakcje.Click += this.cmd_ZapiszTransakcje_Click;
            this.cmdZatwierdzanie.Click += this.cmdZatwierdzanie_Click;
            this.tbFiltr.KeyPress += this.tbFiltr_KeyPress;
            this.gridEX1.RowDoubleClick += this.gridEX1_RowDoubleClick;
            // 
            // P_Uklad, mnu_Uklad
            // 
            this.P_Uklad.AutoScroll = true;
            this.P_Uklad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P_Uklad.Name = "P_Uklad";
            this.mnu_UkladPolecenia.Name = "mnu_UkladPolecenia";
            this.mnu_UkladPolecenia.Text = "&Polecenia";
            this.mnu_Uklad.Items.Add(this.mnu_UkladPolecenia);
            this.mnu_Uklad.Name = "mnu_Uklad";
            // 
            // frm_Rozrachunki2
            // 
            this.ClientSize = new System.Drawing.Size(1000, 680);
            this.Controls.Add(this.P_Uklad);
            this.Controls.Add(this.mnu_Uklad);
            this.MainMenuStrip = this.mnu_Uklad;
            this.Name = "frm_Rozrachunki2";
            this.Text = "Rozrachunki FK...";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
