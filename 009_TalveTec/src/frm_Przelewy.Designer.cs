using System.Windows.Forms;
using Janus.Windows.EditControls;
using Janus.Windows.GridEX;
using Janus.Windows.UI.StatusBar;

namespace TalveTec
{
    // The lost designer half of frm_Przelewy: its controls created and laid out in the plainest working form
    // (one scrolling flow of the controls, the commands in one menu), handlers wired by their names.
    public partial class frm_Przelewy
    {
        private System.Windows.Forms.FlowLayoutPanel P_Uklad;
        private System.Windows.Forms.MenuStrip mnu_Uklad;
        private System.Windows.Forms.ToolStripMenuItem mnu_UkladPolecenia;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.P_Uklad = new System.Windows.Forms.FlowLayoutPanel();
            this.mnu_Uklad = new System.Windows.Forms.MenuStrip();
            this.mnu_UkladPolecenia = new System.Windows.Forms.ToolStripMenuItem();
            this.SplitContainerAll = new SplitContainer();
            this.ExBar = new Janus.Windows.ExplorerBar.ExplorerBar();
            this.explorerBarContainerControl1 = new Janus.Windows.ExplorerBar.ExplorerBarContainerControl();
            this.explorerBarContainerControl2 = new Janus.Windows.ExplorerBar.ExplorerBarContainerControl();
            this.explorerBarContainerControl3 = new Janus.Windows.ExplorerBar.ExplorerBarContainerControl();
            this.DrzewkoPozycje = new TreeView();
            this.Obrazki = new ImageList();
            this.DrzewkoPaczki = new TreeView();
            this.SplitContainerDane = new SplitContainer();
            this.P_Czysty = new Panel();
            this.SplitContainerPozycje = new SplitContainer();
            this.P_Przyciski = new Panel();
            this.cmd_OperacjePozycje = new Janus.Windows.EditControls.UIButton();
            this.gridEXPozycje = new Janus.Windows.GridEX.GridEX();
            this.txt_Beneficjent1 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label25 = new Label();
            this.label2 = new Label();
            this.txt_Beneficjent4 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label3 = new Label();
            this.txt_Beneficjent3 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.panel1 = new Panel();
            this.label4 = new Label();
            this.txt_Szczegol4 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label5 = new Label();
            this.txt_Szczegol3 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label6 = new Label();
            this.txt_Szczegol2 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label7 = new Label();
            this.txt_Szczegol1 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.panel2 = new Panel();
            this.label9 = new Label();
            this.txt_KontoBen = new Janus.Windows.GridEX.EditControls.EditBox();
            this.panel3 = new Panel();
            this.label12 = new Label();
            this.label10 = new Label();
            this.txt_Waluta = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label11 = new Label();
            this.txt_Kwota = new Janus.Windows.GridEX.EditControls.NumericEditBox();
            this.Lab_WyslalDnia = new Label();
            this.Lab_ModyfikowalDnia = new Label();
            this.Lab_WprowadzilDnia = new Label();
            this.Lab_Wyslal = new Label();
            this.Lab_Modyfikowal = new Label();
            this.Lab_Wprowadzil = new Label();
            this.label18 = new Label();
            this.label17 = new Label();
            this.label16 = new Label();
            this.label15 = new Label();
            this.label14 = new Label();
            this.label13 = new Label();
            this.P_PozycjeEdycja = new Panel();
            this.label45 = new Label();
            this.Lab_WyslalDniaEdit = new Label();
            this.Lab_ModyfikowalDniaEdit = new Label();
            this.Lab_WprowadzilDniaEdit = new Label();
            this.Lab_WyslalEdit = new Label();
            this.Lab_ModyfikowalEdit = new Label();
            this.Lab_WprowadzilEdit = new Label();
            this.label26 = new Label();
            this.label27 = new Label();
            this.label28 = new Label();
            this.label29 = new Label();
            this.label30 = new Label();
            this.label31 = new Label();
            this.txt_KwotaEdit = new Janus.Windows.GridEX.EditControls.NumericEditBox();
            this.label32 = new Label();
            this.label34 = new Label();
            this.label35 = new Label();
            this.txt_BankBenEdit = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label36 = new Label();
            this.panel4 = new Panel();
            this.panel5 = new Panel();
            this.label37 = new Label();
            this.txt_SzczegolEdit4 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label38 = new Label();
            this.txt_SzczegolEdit3 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label39 = new Label();
            this.txt_SzczegolEdit2 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label40 = new Label();
            this.txt_SzczegolEdit1 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.panel6 = new Panel();
            this.label41 = new Label();
            this.txt_BeneficjentEdit4 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label42 = new Label();
            this.txt_BeneficjentEdit3 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label43 = new Label();
            this.txt_BeneficjentEdit2 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label44 = new Label();
            this.txt_BeneficjentEdit1 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.cmd_ListaPozycje = new Janus.Windows.EditControls.UIButton();
            this.cmd_ZapiszPozycje = new Janus.Windows.EditControls.UIButton();
            this.cmd_WyszukajPozycje = new Janus.Windows.EditControls.UIButton();
            this.label46 = new Label();
            this.cmb_WalutaPozycje = new Janus.Windows.EditControls.UIComboBox();
            this.Lab_IDFKPozycje = new Label();
            this.Lab_SlownikPozycje = new Label();
            this.mnu_SlownikFKPozycje = new ContextMenuStrip();
            this.slownikKontrahentowToolStripMenuItem = new ToolStripMenuItem();
            this.slownikPracownikowToolStripMenuItem = new ToolStripMenuItem();
            this.slownikUrzedowToolStripMenuItem = new ToolStripMenuItem();
            this.txt_KontoBankowe = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label19 = new Label();
            this.Lab_IDFK = new Label();
            this.Lab_SlownikFK = new Label();
            this.label20 = new Label();
            this.label22 = new Label();
            this.cmd_UpDown = new Janus.Windows.EditControls.UIButton();
            this.txt_TerminWykonania = new Janus.Windows.CalendarCombo.CalendarCombo();
            this.txt_TerminWykonaniaEdit = new Janus.Windows.CalendarCombo.CalendarCombo();
            this.label1 = new Label();
            this.label8 = new Label();
            this.Lab_KontoEdit = new Label();
            this.label23 = new Label();
            this.txt_SWIFTEdit = new Janus.Windows.GridEX.EditControls.EditBox();
            this.cmd_EdytujPozycje = new Janus.Windows.EditControls.UIButton();
            this.cmd_SzczegolyPozycje = new Janus.Windows.EditControls.UIButton();
            this.label21 = new Label();
            this.txt_FirmaEdit4 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label24 = new Label();
            this.txt_FirmaEdit3 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label47 = new Label();
            this.txt_FirmaEdit2 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label48 = new Label();
            this.txt_FirmaEdit1 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.cmd_FirmaPozycje = new Janus.Windows.EditControls.UIButton();
            this.txt_IDPozycje = new TextBox();
            this.Lab_BankEdit = new Label();
            this.cmb_OperacjePozycje = new Janus.Windows.EditControls.UIComboBox();
            this.label49 = new Label();
            this.nieSkojarzonyToolStripMenuItem = new ToolStripMenuItem();
            this.txt_ID = new Janus.Windows.GridEX.EditControls.EditBox();
            this.SplitContainerDanePaczki = new SplitContainer();
            this.SplitContainerPaczki = new SplitContainer();
            this.P_PrzyciskiPaczki = new Panel();
            this.cmd_SzczegolyPaczki = new Janus.Windows.EditControls.UIButton();
            this.cmd_OperacjePaczki = new Janus.Windows.EditControls.UIButton();
            this.cmd_UpDownPaczki = new Janus.Windows.EditControls.UIButton();
            this.gridEXPaczki = new Janus.Windows.GridEX.GridEX();
            this.gridEXPaczkiPozycje = new Janus.Windows.GridEX.GridEX();
            this.mnu_OperacjePaczki = new ContextMenuStrip();
            this.mnu_UsunPaczke = new ToolStripMenuItem();
            this.mnu_UsunPozycje = new ToolStripMenuItem();
            this.toolStripMenuItem6 = new ToolStripSeparator();
            this.mnu_ZapiszZaznaczonePaczki = new ToolStripMenuItem();
            this.DrzewkoArchiwum = new TreeView();
            this.mnu_OperacjeArchiwum = new ContextMenuStrip();
            this.toolStripMenuItem7 = new ToolStripMenuItem();
            this.Lab_Archiwum = new Label();
            this.cmd_Waluty = new Janus.Windows.EditControls.UIButton();
            this.Lab_Pochodzenie = new Label();
            this.Lab_IdT = new Label();
            this.OpenFileDialog = new OpenFileDialog();
            this.StatusBarPozycje = new Janus.Windows.UI.StatusBar.UIStatusBar();
            this.StatusBarPaczki = new Janus.Windows.UI.StatusBar.UIStatusBar();
            this.StatusBarPaczkiPozycje = new Janus.Windows.UI.StatusBar.UIStatusBar();
            this.toolStripMenuItem1 = new ToolStripMenuItem();
            this.definiujPrzelewZSymfoniiFKToolStripMenuItem = new ToolStripMenuItem();
            this.definiujGrupowePrzelewyZSymfoniiFKToolStripMenuItem = new ToolStripMenuItem();
            this.usuńPrzelewToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.zaczytajDaneZSymfoniiPłaceToolStripMenuItem = new ToolStripMenuItem();
            this.importujZewnętrznePoleceniaPrzelewówToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem4 = new ToolStripSeparator();
            this.grupujPoleceniaToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem3 = new ToolStripSeparator();
            this.okresoweZestawienieWykonanychPrzelewówToolStripMenuItem = new ToolStripMenuItem();
            this.mnu_OperacjePozycje = new ContextMenuStrip();
            this.toolStripMenuItem5 = new ToolStripSeparator();
            this.okresoweZestawienieWykonanychPrzelewówToolStripMenuItem1 = new ToolStripMenuItem();
            this.toolStripMenuItem8 = new ToolStripSeparator();
            this.okresoweZestawienieWykonanychPrzelewówToolStripMenuItem2 = new ToolStripMenuItem();
            this.Lab_KontoFK = new Label();
            this.toolStripMenuItem9 = new ToolStripSeparator();
            this.CofnijZaznaczonePaczki = new ToolStripMenuItem();
            this.UkryjZaznaczonePaczki = new ToolStripMenuItem();
            this.UsunZaznaczonePaczki = new ToolStripMenuItem();
            this.mnuZatwierdzZaznaczone = new ToolStripMenuItem();
            this.SystemHotkeyCTRLA = new HotKey.SystemHotkey();
            this.chk_Ukryte = new Janus.Windows.EditControls.UICheckBox();
            this.label50 = new Label();
            this.txt_KontoFK = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label60 = new Label();
            this.txt_KontoFKDni = new Janus.Windows.GridEX.EditControls.EditBox();
            this.chk_KontoFKTr = new Janus.Windows.EditControls.UICheckBox();
            this.label51 = new Label();
            this.toolStripMenuItem10 = new ToolStripSeparator();
            this.toolStripMenuItem11 = new ToolStripSeparator();
            this.cmb_znacznik = new Janus.Windows.EditControls.UIComboBox();
            this.label52 = new Label();
            this.toolStripMenuItem12 = new ToolStripSeparator();
            this.mnuUstawianieZnacznika = new ToolStripMenuItem();
            this.mnuZestawienieAkceptacji = new ToolStripMenuItem();
            this.mnuZestawienieAkceptacjiExt = new ToolStripMenuItem();
            this.generujPlikiToolStripMenuItem = new ToolStripMenuItem();
            this.bezpośrednioNaDyskToolStripMenuItem = new ToolStripMenuItem();
            this.mnu_PaczkiPozycje = new ContextMenuStrip();
            this.sprawdzStatusToolStripMenuItem = new ToolStripMenuItem();
            this.multiColumnCmbKontoBankowe = new Janus.Windows.GridEX.EditControls.MultiColumnCombo();
            this.cmb_KosztPrzelewu = new Janus.Windows.EditControls.UIComboBox();
            this.label53 = new Label();
            this.wczytajEPrzelewyToolStripMenuItem = new ToolStripMenuItem();
            this.cmd_Edytuj = new Janus.Windows.EditControls.UIButton();
            this.toolStripMenuItem13 = new ToolStripMenuItem();
            this.mnu_eksportujListęDoExcelaToolStripMenuItem = new ToolStripMenuItem();
            this.label33 = new Label();
            this.txt_Vat = new Janus.Windows.GridEX.EditControls.NumericEditBox();
            this.cb_splitPayment = new Janus.Windows.EditControls.UICheckBox();
            this.label54 = new Label();
            this.txt_NipBeneficjenta = new Janus.Windows.GridEX.EditControls.EditBox();
            this.mnu_wydrukToolStripMenuItem = new ToolStripMenuItem();
            this.pb_BialaLista = new PictureBox();
            this.mnu_ZapiszZaznaczonePaczkiJakoSEPA = new ToolStripMenuItem();
            this.cmd_Pozycje = new Janus.Windows.EditControls.UIButton();
            this.lbl_status = new Label();
            this.label55 = new Label();
            this.lab_idTRFK = new Label();
            this.label = new Label();
            this.uiButton1 = new Janus.Windows.EditControls.UIButton();
            this.GenerujzestawieniePDF = new ToolStripMenuItem();
            this.usunToolStripMenuItem = new ToolStripMenuItem();
            this.przywrocToolStripMenuItem = new ToolStripMenuItem();
            this.szczegolyToolStripMenuItem = new ToolStripMenuItem();
            this.txt_KontoBenEdit = new ComboBox();
            this.cmd_BialaLista = new ToolStripMenuItem();
            this.SuspendLayout();
            // 
            // SplitContainerAll
            // 
            this.SplitContainerAll.Name = "SplitContainerAll";
            this.SplitContainerAll.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.SplitContainerAll);
            // 
            // ExBar
            // 
            this.ExBar.Name = "ExBar";
            this.ExBar.Size = new System.Drawing.Size(200, 120);
            this.P_Uklad.Controls.Add(this.ExBar);
            // 
            // explorerBarContainerControl1
            // 
            this.explorerBarContainerControl1.Name = "explorerBarContainerControl1";
            this.explorerBarContainerControl1.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.explorerBarContainerControl1);
            // 
            // explorerBarContainerControl2
            // 
            this.explorerBarContainerControl2.Name = "explorerBarContainerControl2";
            this.explorerBarContainerControl2.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.explorerBarContainerControl2);
            // 
            // explorerBarContainerControl3
            // 
            this.explorerBarContainerControl3.Name = "explorerBarContainerControl3";
            this.explorerBarContainerControl3.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.explorerBarContainerControl3);
            // 
            // DrzewkoPozycje
            // 
            this.DrzewkoPozycje.Name = "DrzewkoPozycje";
            this.DrzewkoPozycje.Size = new System.Drawing.Size(240, 260);
            this.DrzewkoPozycje.Nodes.Add("Wszystko", "Wszystkie przelewy").Tag = "APZ";
            this.DrzewkoPozycje.Nodes.Add("Kontrahenci", "Kontrahenci").Tag = "KPZ";
            this.DrzewkoPozycje.Nodes.Add("Rachunki", "Rachunki bankowe").Tag = "RHZ";
            this.DrzewkoPozycje.Nodes.Add("Waluty", "Waluty").Tag = "WPZ";
            this.DrzewkoPozycje.Nodes.Add("Data", "Data").Tag = "DPZ";
            this.DrzewkoPozycje.Nodes.Add("Wprowadzajacy", "Wprowadzający").Tag = "UPZ";
            this.DrzewkoPozycje.Nodes.Add("Zlozony", "Wyszukiwanie złożone").Tag = "ZPZ";
            TreeNode pochodzenie = this.DrzewkoPozycje.Nodes.Add("Pochodzenie", "Pochodzenie");
            pochodzenie.Nodes.Add("Szablon", "Z szablonu").Tag = "FPZ";
            pochodzenie.Nodes.Add("System", "Z innego systemu").Tag = "PPZ";
            pochodzenie.Nodes.Add("Import", "Z importu").Tag = "IPZ";
            pochodzenie.Nodes.Add("Podzielone", "Płatności podzielone").Tag = "SPZ";
            this.P_Uklad.Controls.Add(this.DrzewkoPozycje);
            // 
            // Obrazki
            // 
            // 
            // DrzewkoPaczki
            // 
            this.DrzewkoPaczki.Name = "DrzewkoPaczki";
            this.DrzewkoPaczki.Size = new System.Drawing.Size(240, 260);
            this.P_Uklad.Controls.Add(this.DrzewkoPaczki);
            // 
            // SplitContainerDane
            // 
            this.SplitContainerDane.Name = "SplitContainerDane";
            this.SplitContainerDane.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.SplitContainerDane);
            // 
            // P_Czysty
            // 
            this.P_Czysty.Name = "P_Czysty";
            this.P_Czysty.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.P_Czysty);
            // 
            // SplitContainerPozycje
            // 
            this.SplitContainerPozycje.Name = "SplitContainerPozycje";
            this.SplitContainerPozycje.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.SplitContainerPozycje);
            // 
            // P_Przyciski
            // 
            this.P_Przyciski.Name = "P_Przyciski";
            this.P_Przyciski.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.P_Przyciski);
            // 
            // cmd_OperacjePozycje
            // 
            this.cmd_OperacjePozycje.Name = "cmd_OperacjePozycje";
            this.cmd_OperacjePozycje.Size = new System.Drawing.Size(160, 23);
            this.cmd_OperacjePozycje.Text = "cmd_OperacjePozycje";
            this.P_Uklad.Controls.Add(this.cmd_OperacjePozycje);
            // 
            // gridEXPozycje
            // 
            this.gridEXPozycje.Name = "gridEXPozycje";
            this.gridEXPozycje.Size = new System.Drawing.Size(760, 260);
            this.P_Uklad.Controls.Add(this.gridEXPozycje);
            // 
            // txt_Beneficjent1
            // 
            this.txt_Beneficjent1.Name = "txt_Beneficjent1";
            this.txt_Beneficjent1.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_Beneficjent1);
            // 
            // label25
            // 
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(160, 23);
            this.label25.Text = "label25";
            this.P_Uklad.Controls.Add(this.label25);
            // 
            // label2
            // 
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(160, 23);
            this.label2.Text = "label2";
            this.P_Uklad.Controls.Add(this.label2);
            // 
            // txt_Beneficjent4
            // 
            this.txt_Beneficjent4.Name = "txt_Beneficjent4";
            this.txt_Beneficjent4.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_Beneficjent4);
            // 
            // label3
            // 
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(160, 23);
            this.label3.Text = "label3";
            this.P_Uklad.Controls.Add(this.label3);
            // 
            // txt_Beneficjent3
            // 
            this.txt_Beneficjent3.Name = "txt_Beneficjent3";
            this.txt_Beneficjent3.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_Beneficjent3);
            // 
            // panel1
            // 
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.panel1);
            // 
            // label4
            // 
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(160, 23);
            this.label4.Text = "label4";
            this.P_Uklad.Controls.Add(this.label4);
            // 
            // txt_Szczegol4
            // 
            this.txt_Szczegol4.Name = "txt_Szczegol4";
            this.txt_Szczegol4.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_Szczegol4);
            // 
            // label5
            // 
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(160, 23);
            this.label5.Text = "label5";
            this.P_Uklad.Controls.Add(this.label5);
            // 
            // txt_Szczegol3
            // 
            this.txt_Szczegol3.Name = "txt_Szczegol3";
            this.txt_Szczegol3.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_Szczegol3);
            // 
            // label6
            // 
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(160, 23);
            this.label6.Text = "label6";
            this.P_Uklad.Controls.Add(this.label6);
            // 
            // txt_Szczegol2
            // 
            this.txt_Szczegol2.Name = "txt_Szczegol2";
            this.txt_Szczegol2.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_Szczegol2);
            // 
            // label7
            // 
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(160, 23);
            this.label7.Text = "label7";
            this.P_Uklad.Controls.Add(this.label7);
            // 
            // txt_Szczegol1
            // 
            this.txt_Szczegol1.Name = "txt_Szczegol1";
            this.txt_Szczegol1.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_Szczegol1);
            // 
            // panel2
            // 
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.panel2);
            // 
            // label9
            // 
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(160, 23);
            this.label9.Text = "label9";
            this.P_Uklad.Controls.Add(this.label9);
            // 
            // txt_KontoBen
            // 
            this.txt_KontoBen.Name = "txt_KontoBen";
            this.txt_KontoBen.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_KontoBen);
            // 
            // panel3
            // 
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.panel3);
            // 
            // label12
            // 
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(160, 23);
            this.label12.Text = "label12";
            this.P_Uklad.Controls.Add(this.label12);
            // 
            // label10
            // 
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(160, 23);
            this.label10.Text = "label10";
            this.P_Uklad.Controls.Add(this.label10);
            // 
            // txt_Waluta
            // 
            this.txt_Waluta.Name = "txt_Waluta";
            this.txt_Waluta.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_Waluta);
            // 
            // label11
            // 
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(160, 23);
            this.label11.Text = "label11";
            this.P_Uklad.Controls.Add(this.label11);
            // 
            // txt_Kwota
            // 
            this.txt_Kwota.Name = "txt_Kwota";
            this.txt_Kwota.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_Kwota);
            // 
            // Lab_WyslalDnia
            // 
            this.Lab_WyslalDnia.Name = "Lab_WyslalDnia";
            this.Lab_WyslalDnia.Size = new System.Drawing.Size(160, 23);
            this.Lab_WyslalDnia.Text = "Lab_WyslalDnia";
            this.P_Uklad.Controls.Add(this.Lab_WyslalDnia);
            // 
            // Lab_ModyfikowalDnia
            // 
            this.Lab_ModyfikowalDnia.Name = "Lab_ModyfikowalDnia";
            this.Lab_ModyfikowalDnia.Size = new System.Drawing.Size(160, 23);
            this.Lab_ModyfikowalDnia.Text = "Lab_ModyfikowalDnia";
            this.P_Uklad.Controls.Add(this.Lab_ModyfikowalDnia);
            // 
            // Lab_WprowadzilDnia
            // 
            this.Lab_WprowadzilDnia.Name = "Lab_WprowadzilDnia";
            this.Lab_WprowadzilDnia.Size = new System.Drawing.Size(160, 23);
            this.Lab_WprowadzilDnia.Text = "Lab_WprowadzilDnia";
            this.P_Uklad.Controls.Add(this.Lab_WprowadzilDnia);
            // 
            // Lab_Wyslal
            // 
            this.Lab_Wyslal.Name = "Lab_Wyslal";
            this.Lab_Wyslal.Size = new System.Drawing.Size(160, 23);
            this.Lab_Wyslal.Text = "Lab_Wyslal";
            this.P_Uklad.Controls.Add(this.Lab_Wyslal);
            // 
            // Lab_Modyfikowal
            // 
            this.Lab_Modyfikowal.Name = "Lab_Modyfikowal";
            this.Lab_Modyfikowal.Size = new System.Drawing.Size(160, 23);
            this.Lab_Modyfikowal.Text = "Lab_Modyfikowal";
            this.P_Uklad.Controls.Add(this.Lab_Modyfikowal);
            // 
            // Lab_Wprowadzil
            // 
            this.Lab_Wprowadzil.Name = "Lab_Wprowadzil";
            this.Lab_Wprowadzil.Size = new System.Drawing.Size(160, 23);
            this.Lab_Wprowadzil.Text = "Lab_Wprowadzil";
            this.P_Uklad.Controls.Add(this.Lab_Wprowadzil);
            // 
            // label18
            // 
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(160, 23);
            this.label18.Text = "label18";
            this.P_Uklad.Controls.Add(this.label18);
            // 
            // label17
            // 
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(160, 23);
            this.label17.Text = "label17";
            this.P_Uklad.Controls.Add(this.label17);
            // 
            // label16
            // 
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(160, 23);
            this.label16.Text = "label16";
            this.P_Uklad.Controls.Add(this.label16);
            // 
            // label15
            // 
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(160, 23);
            this.label15.Text = "label15";
            this.P_Uklad.Controls.Add(this.label15);
            // 
            // label14
            // 
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(160, 23);
            this.label14.Text = "label14";
            this.P_Uklad.Controls.Add(this.label14);
            // 
            // label13
            // 
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(160, 23);
            this.label13.Text = "label13";
            this.P_Uklad.Controls.Add(this.label13);
            // 
            // P_PozycjeEdycja
            // 
            this.P_PozycjeEdycja.Name = "P_PozycjeEdycja";
            this.P_PozycjeEdycja.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.P_PozycjeEdycja);
            // 
            // label45
            // 
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(160, 23);
            this.label45.Text = "label45";
            this.P_Uklad.Controls.Add(this.label45);
            // 
            // Lab_WyslalDniaEdit
            // 
            this.Lab_WyslalDniaEdit.Name = "Lab_WyslalDniaEdit";
            this.Lab_WyslalDniaEdit.Size = new System.Drawing.Size(160, 23);
            this.Lab_WyslalDniaEdit.Text = "Lab_WyslalDniaEdit";
            this.P_Uklad.Controls.Add(this.Lab_WyslalDniaEdit);
            // 
            // Lab_ModyfikowalDniaEdit
            // 
            this.Lab_ModyfikowalDniaEdit.Name = "Lab_ModyfikowalDniaEdit";
            this.Lab_ModyfikowalDniaEdit.Size = new System.Drawing.Size(160, 23);
            this.Lab_ModyfikowalDniaEdit.Text = "Lab_ModyfikowalDniaEdit";
            this.P_Uklad.Controls.Add(this.Lab_ModyfikowalDniaEdit);
            // 
            // Lab_WprowadzilDniaEdit
            // 
            this.Lab_WprowadzilDniaEdit.Name = "Lab_WprowadzilDniaEdit";
            this.Lab_WprowadzilDniaEdit.Size = new System.Drawing.Size(160, 23);
            this.Lab_WprowadzilDniaEdit.Text = "Lab_WprowadzilDniaEdit";
            this.P_Uklad.Controls.Add(this.Lab_WprowadzilDniaEdit);
            // 
            // Lab_WyslalEdit
            // 
            this.Lab_WyslalEdit.Name = "Lab_WyslalEdit";
            this.Lab_WyslalEdit.Size = new System.Drawing.Size(160, 23);
            this.Lab_WyslalEdit.Text = "Lab_WyslalEdit";
            this.P_Uklad.Controls.Add(this.Lab_WyslalEdit);
            // 
            // Lab_ModyfikowalEdit
            // 
            this.Lab_ModyfikowalEdit.Name = "Lab_ModyfikowalEdit";
            this.Lab_ModyfikowalEdit.Size = new System.Drawing.Size(160, 23);
            this.Lab_ModyfikowalEdit.Text = "Lab_ModyfikowalEdit";
            this.P_Uklad.Controls.Add(this.Lab_ModyfikowalEdit);
            // 
            // Lab_WprowadzilEdit
            // 
            this.Lab_WprowadzilEdit.Name = "Lab_WprowadzilEdit";
            this.Lab_WprowadzilEdit.Size = new System.Drawing.Size(160, 23);
            this.Lab_WprowadzilEdit.Text = "Lab_WprowadzilEdit";
            this.P_Uklad.Controls.Add(this.Lab_WprowadzilEdit);
            // 
            // label26
            // 
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(160, 23);
            this.label26.Text = "label26";
            this.P_Uklad.Controls.Add(this.label26);
            // 
            // label27
            // 
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(160, 23);
            this.label27.Text = "label27";
            this.P_Uklad.Controls.Add(this.label27);
            // 
            // label28
            // 
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(160, 23);
            this.label28.Text = "label28";
            this.P_Uklad.Controls.Add(this.label28);
            // 
            // label29
            // 
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(160, 23);
            this.label29.Text = "label29";
            this.P_Uklad.Controls.Add(this.label29);
            // 
            // label30
            // 
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(160, 23);
            this.label30.Text = "label30";
            this.P_Uklad.Controls.Add(this.label30);
            // 
            // label31
            // 
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(160, 23);
            this.label31.Text = "label31";
            this.P_Uklad.Controls.Add(this.label31);
            // 
            // txt_KwotaEdit
            // 
            this.txt_KwotaEdit.Name = "txt_KwotaEdit";
            this.txt_KwotaEdit.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_KwotaEdit);
            // 
            // label32
            // 
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(160, 23);
            this.label32.Text = "label32";
            this.P_Uklad.Controls.Add(this.label32);
            // 
            // label34
            // 
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(160, 23);
            this.label34.Text = "label34";
            this.P_Uklad.Controls.Add(this.label34);
            // 
            // label35
            // 
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(160, 23);
            this.label35.Text = "label35";
            this.P_Uklad.Controls.Add(this.label35);
            // 
            // txt_BankBenEdit
            // 
            this.txt_BankBenEdit.Name = "txt_BankBenEdit";
            this.txt_BankBenEdit.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_BankBenEdit);
            // 
            // label36
            // 
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(160, 23);
            this.label36.Text = "label36";
            this.P_Uklad.Controls.Add(this.label36);
            // 
            // panel4
            // 
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.panel4);
            // 
            // panel5
            // 
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.panel5);
            // 
            // label37
            // 
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(160, 23);
            this.label37.Text = "label37";
            this.P_Uklad.Controls.Add(this.label37);
            // 
            // txt_SzczegolEdit4
            // 
            this.txt_SzczegolEdit4.Name = "txt_SzczegolEdit4";
            this.txt_SzczegolEdit4.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_SzczegolEdit4);
            // 
            // label38
            // 
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(160, 23);
            this.label38.Text = "label38";
            this.P_Uklad.Controls.Add(this.label38);
            // 
            // txt_SzczegolEdit3
            // 
            this.txt_SzczegolEdit3.Name = "txt_SzczegolEdit3";
            this.txt_SzczegolEdit3.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_SzczegolEdit3);
            // 
            // label39
            // 
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(160, 23);
            this.label39.Text = "label39";
            this.P_Uklad.Controls.Add(this.label39);
            // 
            // txt_SzczegolEdit2
            // 
            this.txt_SzczegolEdit2.Name = "txt_SzczegolEdit2";
            this.txt_SzczegolEdit2.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_SzczegolEdit2);
            // 
            // label40
            // 
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(160, 23);
            this.label40.Text = "label40";
            this.P_Uklad.Controls.Add(this.label40);
            // 
            // txt_SzczegolEdit1
            // 
            this.txt_SzczegolEdit1.Name = "txt_SzczegolEdit1";
            this.txt_SzczegolEdit1.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_SzczegolEdit1);
            // 
            // panel6
            // 
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.panel6);
            // 
            // label41
            // 
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(160, 23);
            this.label41.Text = "label41";
            this.P_Uklad.Controls.Add(this.label41);
            // 
            // txt_BeneficjentEdit4
            // 
            this.txt_BeneficjentEdit4.Name = "txt_BeneficjentEdit4";
            this.txt_BeneficjentEdit4.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_BeneficjentEdit4);
            // 
            // label42
            // 
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(160, 23);
            this.label42.Text = "label42";
            this.P_Uklad.Controls.Add(this.label42);
            // 
            // txt_BeneficjentEdit3
            // 
            this.txt_BeneficjentEdit3.Name = "txt_BeneficjentEdit3";
            this.txt_BeneficjentEdit3.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_BeneficjentEdit3);
            // 
            // label43
            // 
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(160, 23);
            this.label43.Text = "label43";
            this.P_Uklad.Controls.Add(this.label43);
            // 
            // txt_BeneficjentEdit2
            // 
            this.txt_BeneficjentEdit2.Name = "txt_BeneficjentEdit2";
            this.txt_BeneficjentEdit2.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_BeneficjentEdit2);
            // 
            // label44
            // 
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(160, 23);
            this.label44.Text = "label44";
            this.P_Uklad.Controls.Add(this.label44);
            // 
            // txt_BeneficjentEdit1
            // 
            this.txt_BeneficjentEdit1.Name = "txt_BeneficjentEdit1";
            this.txt_BeneficjentEdit1.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_BeneficjentEdit1);
            // 
            // cmd_ListaPozycje
            // 
            this.cmd_ListaPozycje.Name = "cmd_ListaPozycje";
            this.cmd_ListaPozycje.Size = new System.Drawing.Size(160, 23);
            this.cmd_ListaPozycje.Text = "cmd_ListaPozycje";
            this.P_Uklad.Controls.Add(this.cmd_ListaPozycje);
            // 
            // cmd_ZapiszPozycje
            // 
            this.cmd_ZapiszPozycje.Name = "cmd_ZapiszPozycje";
            this.cmd_ZapiszPozycje.Size = new System.Drawing.Size(160, 23);
            this.cmd_ZapiszPozycje.Text = "cmd_ZapiszPozycje";
            this.P_Uklad.Controls.Add(this.cmd_ZapiszPozycje);
            // 
            // cmd_WyszukajPozycje
            // 
            this.cmd_WyszukajPozycje.Name = "cmd_WyszukajPozycje";
            this.cmd_WyszukajPozycje.Size = new System.Drawing.Size(160, 23);
            this.cmd_WyszukajPozycje.Text = "cmd_WyszukajPozycje";
            this.P_Uklad.Controls.Add(this.cmd_WyszukajPozycje);
            // 
            // label46
            // 
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(160, 23);
            this.label46.Text = "label46";
            this.P_Uklad.Controls.Add(this.label46);
            // 
            // cmb_WalutaPozycje
            // 
            this.cmb_WalutaPozycje.Name = "cmb_WalutaPozycje";
            this.cmb_WalutaPozycje.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.cmb_WalutaPozycje);
            this.cmb_WalutaPozycje.Items.Add("PLN");
            // 
            // Lab_IDFKPozycje
            // 
            this.Lab_IDFKPozycje.Name = "Lab_IDFKPozycje";
            this.Lab_IDFKPozycje.Size = new System.Drawing.Size(160, 23);
            this.Lab_IDFKPozycje.Text = "Lab_IDFKPozycje";
            this.P_Uklad.Controls.Add(this.Lab_IDFKPozycje);
            // 
            // Lab_SlownikPozycje
            // 
            this.Lab_SlownikPozycje.Name = "Lab_SlownikPozycje";
            this.Lab_SlownikPozycje.Size = new System.Drawing.Size(160, 23);
            this.Lab_SlownikPozycje.Text = "Lab_SlownikPozycje";
            this.P_Uklad.Controls.Add(this.Lab_SlownikPozycje);
            // 
            // mnu_SlownikFKPozycje
            // 
            this.mnu_SlownikFKPozycje.Name = "mnu_SlownikFKPozycje";
            // 
            // slownikKontrahentowToolStripMenuItem
            // 
            this.slownikKontrahentowToolStripMenuItem.Name = "slownikKontrahentowToolStripMenuItem";
            this.slownikKontrahentowToolStripMenuItem.Text = "slownikKontrahentowToolStripMenuItem";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.slownikKontrahentowToolStripMenuItem);
            // 
            // slownikPracownikowToolStripMenuItem
            // 
            this.slownikPracownikowToolStripMenuItem.Name = "slownikPracownikowToolStripMenuItem";
            this.slownikPracownikowToolStripMenuItem.Text = "slownikPracownikowToolStripMenuItem";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.slownikPracownikowToolStripMenuItem);
            // 
            // slownikUrzedowToolStripMenuItem
            // 
            this.slownikUrzedowToolStripMenuItem.Name = "slownikUrzedowToolStripMenuItem";
            this.slownikUrzedowToolStripMenuItem.Text = "slownikUrzedowToolStripMenuItem";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.slownikUrzedowToolStripMenuItem);
            // 
            // txt_KontoBankowe
            // 
            this.txt_KontoBankowe.Name = "txt_KontoBankowe";
            this.txt_KontoBankowe.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_KontoBankowe);
            // 
            // label19
            // 
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(160, 23);
            this.label19.Text = "label19";
            this.P_Uklad.Controls.Add(this.label19);
            // 
            // Lab_IDFK
            // 
            this.Lab_IDFK.Name = "Lab_IDFK";
            this.Lab_IDFK.Size = new System.Drawing.Size(160, 23);
            this.Lab_IDFK.Text = "Lab_IDFK";
            this.P_Uklad.Controls.Add(this.Lab_IDFK);
            // 
            // Lab_SlownikFK
            // 
            this.Lab_SlownikFK.Name = "Lab_SlownikFK";
            this.Lab_SlownikFK.Size = new System.Drawing.Size(160, 23);
            this.Lab_SlownikFK.Text = "Lab_SlownikFK";
            this.P_Uklad.Controls.Add(this.Lab_SlownikFK);
            // 
            // label20
            // 
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(160, 23);
            this.label20.Text = "label20";
            this.P_Uklad.Controls.Add(this.label20);
            // 
            // label22
            // 
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(160, 23);
            this.label22.Text = "label22";
            this.P_Uklad.Controls.Add(this.label22);
            // 
            // cmd_UpDown
            // 
            this.cmd_UpDown.Name = "cmd_UpDown";
            this.cmd_UpDown.Size = new System.Drawing.Size(160, 23);
            this.cmd_UpDown.Text = "cmd_UpDown";
            this.P_Uklad.Controls.Add(this.cmd_UpDown);
            // 
            // txt_TerminWykonania
            // 
            this.txt_TerminWykonania.Name = "txt_TerminWykonania";
            this.txt_TerminWykonania.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_TerminWykonania);
            // 
            // txt_TerminWykonaniaEdit
            // 
            this.txt_TerminWykonaniaEdit.Name = "txt_TerminWykonaniaEdit";
            this.txt_TerminWykonaniaEdit.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_TerminWykonaniaEdit);
            // 
            // label1
            // 
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 23);
            this.label1.Text = "label1";
            this.P_Uklad.Controls.Add(this.label1);
            // 
            // label8
            // 
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(160, 23);
            this.label8.Text = "label8";
            this.P_Uklad.Controls.Add(this.label8);
            // 
            // Lab_KontoEdit
            // 
            this.Lab_KontoEdit.Name = "Lab_KontoEdit";
            this.Lab_KontoEdit.Size = new System.Drawing.Size(160, 23);
            this.Lab_KontoEdit.Text = "Lab_KontoEdit";
            this.P_Uklad.Controls.Add(this.Lab_KontoEdit);
            // 
            // label23
            // 
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(160, 23);
            this.label23.Text = "label23";
            this.P_Uklad.Controls.Add(this.label23);
            // 
            // txt_SWIFTEdit
            // 
            this.txt_SWIFTEdit.Name = "txt_SWIFTEdit";
            this.txt_SWIFTEdit.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_SWIFTEdit);
            // 
            // cmd_EdytujPozycje
            // 
            this.cmd_EdytujPozycje.Name = "cmd_EdytujPozycje";
            this.cmd_EdytujPozycje.Size = new System.Drawing.Size(160, 23);
            this.cmd_EdytujPozycje.Text = "cmd_EdytujPozycje";
            this.P_Uklad.Controls.Add(this.cmd_EdytujPozycje);
            // 
            // cmd_SzczegolyPozycje
            // 
            this.cmd_SzczegolyPozycje.Name = "cmd_SzczegolyPozycje";
            this.cmd_SzczegolyPozycje.Size = new System.Drawing.Size(160, 23);
            this.cmd_SzczegolyPozycje.Text = "cmd_SzczegolyPozycje";
            this.P_Uklad.Controls.Add(this.cmd_SzczegolyPozycje);
            // 
            // label21
            // 
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(160, 23);
            this.label21.Text = "label21";
            this.P_Uklad.Controls.Add(this.label21);
            // 
            // txt_FirmaEdit4
            // 
            this.txt_FirmaEdit4.Name = "txt_FirmaEdit4";
            this.txt_FirmaEdit4.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_FirmaEdit4);
            // 
            // label24
            // 
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(160, 23);
            this.label24.Text = "label24";
            this.P_Uklad.Controls.Add(this.label24);
            // 
            // txt_FirmaEdit3
            // 
            this.txt_FirmaEdit3.Name = "txt_FirmaEdit3";
            this.txt_FirmaEdit3.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_FirmaEdit3);
            // 
            // label47
            // 
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(160, 23);
            this.label47.Text = "label47";
            this.P_Uklad.Controls.Add(this.label47);
            // 
            // txt_FirmaEdit2
            // 
            this.txt_FirmaEdit2.Name = "txt_FirmaEdit2";
            this.txt_FirmaEdit2.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_FirmaEdit2);
            // 
            // label48
            // 
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(160, 23);
            this.label48.Text = "label48";
            this.P_Uklad.Controls.Add(this.label48);
            // 
            // txt_FirmaEdit1
            // 
            this.txt_FirmaEdit1.Name = "txt_FirmaEdit1";
            this.txt_FirmaEdit1.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_FirmaEdit1);
            // 
            // cmd_FirmaPozycje
            // 
            this.cmd_FirmaPozycje.Name = "cmd_FirmaPozycje";
            this.cmd_FirmaPozycje.Size = new System.Drawing.Size(160, 23);
            this.cmd_FirmaPozycje.Text = "cmd_FirmaPozycje";
            this.P_Uklad.Controls.Add(this.cmd_FirmaPozycje);
            // 
            // txt_IDPozycje
            // 
            this.txt_IDPozycje.Name = "txt_IDPozycje";
            this.txt_IDPozycje.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_IDPozycje);
            // 
            // Lab_BankEdit
            // 
            this.Lab_BankEdit.Name = "Lab_BankEdit";
            this.Lab_BankEdit.Size = new System.Drawing.Size(160, 23);
            this.Lab_BankEdit.Text = "Lab_BankEdit";
            this.P_Uklad.Controls.Add(this.Lab_BankEdit);
            // 
            // cmb_OperacjePozycje
            // 
            this.cmb_OperacjePozycje.Name = "cmb_OperacjePozycje";
            this.cmb_OperacjePozycje.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.cmb_OperacjePozycje);
            // 
            // label49
            // 
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(160, 23);
            this.label49.Text = "label49";
            this.P_Uklad.Controls.Add(this.label49);
            // 
            // nieSkojarzonyToolStripMenuItem
            // 
            this.nieSkojarzonyToolStripMenuItem.Name = "nieSkojarzonyToolStripMenuItem";
            this.nieSkojarzonyToolStripMenuItem.Text = "nieSkojarzonyToolStripMenuItem";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.nieSkojarzonyToolStripMenuItem);
            // 
            // txt_ID
            // 
            this.txt_ID.Name = "txt_ID";
            this.txt_ID.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_ID);
            // 
            // SplitContainerDanePaczki
            // 
            this.SplitContainerDanePaczki.Name = "SplitContainerDanePaczki";
            this.SplitContainerDanePaczki.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.SplitContainerDanePaczki);
            // 
            // SplitContainerPaczki
            // 
            this.SplitContainerPaczki.Name = "SplitContainerPaczki";
            this.SplitContainerPaczki.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.SplitContainerPaczki);
            // 
            // P_PrzyciskiPaczki
            // 
            this.P_PrzyciskiPaczki.Name = "P_PrzyciskiPaczki";
            this.P_PrzyciskiPaczki.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.P_PrzyciskiPaczki);
            // 
            // cmd_SzczegolyPaczki
            // 
            this.cmd_SzczegolyPaczki.Name = "cmd_SzczegolyPaczki";
            this.cmd_SzczegolyPaczki.Size = new System.Drawing.Size(160, 23);
            this.cmd_SzczegolyPaczki.Text = "cmd_SzczegolyPaczki";
            this.P_Uklad.Controls.Add(this.cmd_SzczegolyPaczki);
            // 
            // cmd_OperacjePaczki
            // 
            this.cmd_OperacjePaczki.Name = "cmd_OperacjePaczki";
            this.cmd_OperacjePaczki.Size = new System.Drawing.Size(160, 23);
            this.cmd_OperacjePaczki.Text = "cmd_OperacjePaczki";
            this.P_Uklad.Controls.Add(this.cmd_OperacjePaczki);
            // 
            // cmd_UpDownPaczki
            // 
            this.cmd_UpDownPaczki.Name = "cmd_UpDownPaczki";
            this.cmd_UpDownPaczki.Size = new System.Drawing.Size(160, 23);
            this.cmd_UpDownPaczki.Text = "cmd_UpDownPaczki";
            this.P_Uklad.Controls.Add(this.cmd_UpDownPaczki);
            // 
            // gridEXPaczki
            // 
            this.gridEXPaczki.Name = "gridEXPaczki";
            this.gridEXPaczki.Size = new System.Drawing.Size(760, 260);
            this.P_Uklad.Controls.Add(this.gridEXPaczki);
            // 
            // gridEXPaczkiPozycje
            // 
            this.gridEXPaczkiPozycje.Name = "gridEXPaczkiPozycje";
            this.gridEXPaczkiPozycje.Size = new System.Drawing.Size(760, 260);
            this.P_Uklad.Controls.Add(this.gridEXPaczkiPozycje);
            // 
            // mnu_OperacjePaczki
            // 
            this.mnu_OperacjePaczki.Name = "mnu_OperacjePaczki";
            // 
            // mnu_UsunPaczke
            // 
            this.mnu_UsunPaczke.Name = "mnu_UsunPaczke";
            this.mnu_UsunPaczke.Text = "mnu_UsunPaczke";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.mnu_UsunPaczke);
            // 
            // mnu_UsunPozycje
            // 
            this.mnu_UsunPozycje.Name = "mnu_UsunPozycje";
            this.mnu_UsunPozycje.Text = "mnu_UsunPozycje";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.mnu_UsunPozycje);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.toolStripMenuItem6);
            // 
            // mnu_ZapiszZaznaczonePaczki
            // 
            this.mnu_ZapiszZaznaczonePaczki.Name = "mnu_ZapiszZaznaczonePaczki";
            this.mnu_ZapiszZaznaczonePaczki.Text = "mnu_ZapiszZaznaczonePaczki";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.mnu_ZapiszZaznaczonePaczki);
            // 
            // DrzewkoArchiwum
            // 
            this.DrzewkoArchiwum.Name = "DrzewkoArchiwum";
            this.DrzewkoArchiwum.Size = new System.Drawing.Size(240, 260);
            this.P_Uklad.Controls.Add(this.DrzewkoArchiwum);
            foreach (TreeView drzewko in new[] { this.DrzewkoPaczki, this.DrzewkoArchiwum })
            {
                drzewko.Nodes.Add("Wszystko", "Wszystkie paczki").Tag = "APC";
                drzewko.Nodes.Add("Rachunki", "Rachunki bankowe").Tag = "RHC";
                drzewko.Nodes.Add("Waluty", "Waluty").Tag = "WPC";
                drzewko.Nodes.Add("Data", "Data").Tag = "DPC";
                drzewko.Nodes.Add("Wprowadzajacy", "Wprowadzający").Tag = "KPC";
                drzewko.Nodes.Add("Systemy", "Systemy bankowe").Tag = "SPC";
            }
            // 
            // mnu_OperacjeArchiwum
            // 
            this.mnu_OperacjeArchiwum.Name = "mnu_OperacjeArchiwum";
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Text = "toolStripMenuItem7";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.toolStripMenuItem7);
            // 
            // Lab_Archiwum
            // 
            this.Lab_Archiwum.Name = "Lab_Archiwum";
            this.Lab_Archiwum.Size = new System.Drawing.Size(160, 23);
            this.Lab_Archiwum.Text = "Lab_Archiwum";
            this.P_Uklad.Controls.Add(this.Lab_Archiwum);
            // 
            // cmd_Waluty
            // 
            this.cmd_Waluty.Name = "cmd_Waluty";
            this.cmd_Waluty.Size = new System.Drawing.Size(160, 23);
            this.cmd_Waluty.Text = "cmd_Waluty";
            this.P_Uklad.Controls.Add(this.cmd_Waluty);
            // 
            // Lab_Pochodzenie
            // 
            this.Lab_Pochodzenie.Name = "Lab_Pochodzenie";
            this.Lab_Pochodzenie.Size = new System.Drawing.Size(160, 23);
            this.Lab_Pochodzenie.Text = "Lab_Pochodzenie";
            this.P_Uklad.Controls.Add(this.Lab_Pochodzenie);
            // 
            // Lab_IdT
            // 
            this.Lab_IdT.Name = "Lab_IdT";
            this.Lab_IdT.Size = new System.Drawing.Size(160, 23);
            this.Lab_IdT.Text = "Lab_IdT";
            this.P_Uklad.Controls.Add(this.Lab_IdT);
            // 
            // OpenFileDialog
            // 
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
            // StatusBarPaczki
            // 
            this.StatusBarPaczki.Name = "StatusBarPaczki";
            this.StatusBarPaczki.Size = new System.Drawing.Size(760, 23);
            this.P_Uklad.Controls.Add(this.StatusBarPaczki);
            this.StatusBarPaczki.Panels.Add(new Janus.Windows.UI.StatusBar.UIStatusBarPanel() { Key = "", Width = 200 });
            this.StatusBarPaczki.Panels.Add(new Janus.Windows.UI.StatusBar.UIStatusBarPanel() { Key = "", Width = 200 });
            this.StatusBarPaczki.Panels.Add(new Janus.Windows.UI.StatusBar.UIStatusBarPanel() { Key = "", Width = 200 });
            this.StatusBarPaczki.Panels.Add(new Janus.Windows.UI.StatusBar.UIStatusBarPanel() { Key = "", Width = 200 });
            // 
            // StatusBarPaczkiPozycje
            // 
            this.StatusBarPaczkiPozycje.Name = "StatusBarPaczkiPozycje";
            this.StatusBarPaczkiPozycje.Size = new System.Drawing.Size(760, 23);
            this.P_Uklad.Controls.Add(this.StatusBarPaczkiPozycje);
            this.StatusBarPaczkiPozycje.Panels.Add(new Janus.Windows.UI.StatusBar.UIStatusBarPanel() { Key = "", Width = 200 });
            this.StatusBarPaczkiPozycje.Panels.Add(new Janus.Windows.UI.StatusBar.UIStatusBarPanel() { Key = "", Width = 200 });
            this.StatusBarPaczkiPozycje.Panels.Add(new Janus.Windows.UI.StatusBar.UIStatusBarPanel() { Key = "", Width = 200 });
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Text = "toolStripMenuItem1";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.toolStripMenuItem1);
            // 
            // definiujPrzelewZSymfoniiFKToolStripMenuItem
            // 
            this.definiujPrzelewZSymfoniiFKToolStripMenuItem.Name = "definiujPrzelewZSymfoniiFKToolStripMenuItem";
            this.definiujPrzelewZSymfoniiFKToolStripMenuItem.Text = "definiujPrzelewZSymfoniiFKToolStripMenuItem";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.definiujPrzelewZSymfoniiFKToolStripMenuItem);
            // 
            // definiujGrupowePrzelewyZSymfoniiFKToolStripMenuItem
            // 
            this.definiujGrupowePrzelewyZSymfoniiFKToolStripMenuItem.Name = "definiujGrupowePrzelewyZSymfoniiFKToolStripMenuItem";
            this.definiujGrupowePrzelewyZSymfoniiFKToolStripMenuItem.Text = "definiujGrupowePrzelewyZSymfoniiFKToolStripMenuItem";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.definiujGrupowePrzelewyZSymfoniiFKToolStripMenuItem);
            // 
            // usuńPrzelewToolStripMenuItem
            // 
            this.usuńPrzelewToolStripMenuItem.Name = "usuńPrzelewToolStripMenuItem";
            this.usuńPrzelewToolStripMenuItem.Text = "usuńPrzelewToolStripMenuItem";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.usuńPrzelewToolStripMenuItem);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.toolStripMenuItem2);
            // 
            // zaczytajDaneZSymfoniiPłaceToolStripMenuItem
            // 
            this.zaczytajDaneZSymfoniiPłaceToolStripMenuItem.Name = "zaczytajDaneZSymfoniiPłaceToolStripMenuItem";
            this.zaczytajDaneZSymfoniiPłaceToolStripMenuItem.Text = "zaczytajDaneZSymfoniiPłaceToolStripMenuItem";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.zaczytajDaneZSymfoniiPłaceToolStripMenuItem);
            // 
            // importujZewnętrznePoleceniaPrzelewówToolStripMenuItem
            // 
            this.importujZewnętrznePoleceniaPrzelewówToolStripMenuItem.Name = "importujZewnętrznePoleceniaPrzelewówToolStripMenuItem";
            this.importujZewnętrznePoleceniaPrzelewówToolStripMenuItem.Text = "importujZewnętrznePoleceniaPrzelewówToolStripMenuItem";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.importujZewnętrznePoleceniaPrzelewówToolStripMenuItem);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.toolStripMenuItem4);
            // 
            // grupujPoleceniaToolStripMenuItem
            // 
            this.grupujPoleceniaToolStripMenuItem.Name = "grupujPoleceniaToolStripMenuItem";
            this.grupujPoleceniaToolStripMenuItem.Text = "grupujPoleceniaToolStripMenuItem";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.grupujPoleceniaToolStripMenuItem);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.toolStripMenuItem3);
            // 
            // okresoweZestawienieWykonanychPrzelewówToolStripMenuItem
            // 
            this.okresoweZestawienieWykonanychPrzelewówToolStripMenuItem.Name = "okresoweZestawienieWykonanychPrzelewówToolStripMenuItem";
            this.okresoweZestawienieWykonanychPrzelewówToolStripMenuItem.Text = "okresoweZestawienieWykonanychPrzelewówToolStripMenuItem";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.okresoweZestawienieWykonanychPrzelewówToolStripMenuItem);
            // 
            // mnu_OperacjePozycje
            // 
            this.mnu_OperacjePozycje.Name = "mnu_OperacjePozycje";
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.toolStripMenuItem5);
            // 
            // okresoweZestawienieWykonanychPrzelewówToolStripMenuItem1
            // 
            this.okresoweZestawienieWykonanychPrzelewówToolStripMenuItem1.Name = "okresoweZestawienieWykonanychPrzelewówToolStripMenuItem1";
            this.okresoweZestawienieWykonanychPrzelewówToolStripMenuItem1.Text = "okresoweZestawienieWykonanychPrzelewówToolStripMenuItem1";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.okresoweZestawienieWykonanychPrzelewówToolStripMenuItem1);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.toolStripMenuItem8);
            // 
            // okresoweZestawienieWykonanychPrzelewówToolStripMenuItem2
            // 
            this.okresoweZestawienieWykonanychPrzelewówToolStripMenuItem2.Name = "okresoweZestawienieWykonanychPrzelewówToolStripMenuItem2";
            this.okresoweZestawienieWykonanychPrzelewówToolStripMenuItem2.Text = "okresoweZestawienieWykonanychPrzelewówToolStripMenuItem2";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.okresoweZestawienieWykonanychPrzelewówToolStripMenuItem2);
            // 
            // Lab_KontoFK
            // 
            this.Lab_KontoFK.Name = "Lab_KontoFK";
            this.Lab_KontoFK.Size = new System.Drawing.Size(160, 23);
            this.Lab_KontoFK.Text = "Lab_KontoFK";
            this.P_Uklad.Controls.Add(this.Lab_KontoFK);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.toolStripMenuItem9);
            // 
            // CofnijZaznaczonePaczki
            // 
            this.CofnijZaznaczonePaczki.Name = "CofnijZaznaczonePaczki";
            this.CofnijZaznaczonePaczki.Text = "CofnijZaznaczonePaczki";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.CofnijZaznaczonePaczki);
            // 
            // UkryjZaznaczonePaczki
            // 
            this.UkryjZaznaczonePaczki.Name = "UkryjZaznaczonePaczki";
            this.UkryjZaznaczonePaczki.Text = "UkryjZaznaczonePaczki";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.UkryjZaznaczonePaczki);
            // 
            // UsunZaznaczonePaczki
            // 
            this.UsunZaznaczonePaczki.Name = "UsunZaznaczonePaczki";
            this.UsunZaznaczonePaczki.Text = "UsunZaznaczonePaczki";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.UsunZaznaczonePaczki);
            // 
            // mnuZatwierdzZaznaczone
            // 
            this.mnuZatwierdzZaznaczone.Name = "mnuZatwierdzZaznaczone";
            this.mnuZatwierdzZaznaczone.Text = "mnuZatwierdzZaznaczone";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.mnuZatwierdzZaznaczone);
            // 
            // SystemHotkeyCTRLA
            // 
            // 
            // chk_Ukryte
            // 
            this.chk_Ukryte.Name = "chk_Ukryte";
            this.chk_Ukryte.Size = new System.Drawing.Size(160, 23);
            this.chk_Ukryte.Text = "chk_Ukryte";
            this.P_Uklad.Controls.Add(this.chk_Ukryte);
            // 
            // label50
            // 
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(160, 23);
            this.label50.Text = "label50";
            this.P_Uklad.Controls.Add(this.label50);
            // 
            // txt_KontoFK
            // 
            this.txt_KontoFK.Name = "txt_KontoFK";
            this.txt_KontoFK.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_KontoFK);
            // 
            // label60
            // 
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(160, 23);
            this.label60.Text = "label60";
            this.P_Uklad.Controls.Add(this.label60);
            // 
            // txt_KontoFKDni
            // 
            this.txt_KontoFKDni.Name = "txt_KontoFKDni";
            this.txt_KontoFKDni.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_KontoFKDni);
            // 
            // chk_KontoFKTr
            // 
            this.chk_KontoFKTr.Name = "chk_KontoFKTr";
            this.chk_KontoFKTr.Size = new System.Drawing.Size(160, 23);
            this.chk_KontoFKTr.Text = "chk_KontoFKTr";
            this.P_Uklad.Controls.Add(this.chk_KontoFKTr);
            // 
            // label51
            // 
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(160, 23);
            this.label51.Text = "label51";
            this.P_Uklad.Controls.Add(this.label51);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.toolStripMenuItem10);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.toolStripMenuItem11);
            // 
            // cmb_znacznik
            // 
            this.cmb_znacznik.Name = "cmb_znacznik";
            this.cmb_znacznik.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.cmb_znacznik);
            // 
            // label52
            // 
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(160, 23);
            this.label52.Text = "label52";
            this.P_Uklad.Controls.Add(this.label52);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.toolStripMenuItem12);
            // 
            // mnuUstawianieZnacznika
            // 
            this.mnuUstawianieZnacznika.Name = "mnuUstawianieZnacznika";
            this.mnuUstawianieZnacznika.Text = "mnuUstawianieZnacznika";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.mnuUstawianieZnacznika);
            // 
            // mnuZestawienieAkceptacji
            // 
            this.mnuZestawienieAkceptacji.Name = "mnuZestawienieAkceptacji";
            this.mnuZestawienieAkceptacji.Text = "mnuZestawienieAkceptacji";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.mnuZestawienieAkceptacji);
            // 
            // mnuZestawienieAkceptacjiExt
            // 
            this.mnuZestawienieAkceptacjiExt.Name = "mnuZestawienieAkceptacjiExt";
            this.mnuZestawienieAkceptacjiExt.Text = "mnuZestawienieAkceptacjiExt";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.mnuZestawienieAkceptacjiExt);
            // 
            // generujPlikiToolStripMenuItem
            // 
            this.generujPlikiToolStripMenuItem.Name = "generujPlikiToolStripMenuItem";
            this.generujPlikiToolStripMenuItem.Text = "generujPlikiToolStripMenuItem";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.generujPlikiToolStripMenuItem);
            // 
            // bezpośrednioNaDyskToolStripMenuItem
            // 
            this.bezpośrednioNaDyskToolStripMenuItem.Name = "bezpośrednioNaDyskToolStripMenuItem";
            this.bezpośrednioNaDyskToolStripMenuItem.Text = "bezpośrednioNaDyskToolStripMenuItem";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.bezpośrednioNaDyskToolStripMenuItem);
            // 
            // mnu_PaczkiPozycje
            // 
            this.mnu_PaczkiPozycje.Name = "mnu_PaczkiPozycje";
            // 
            // sprawdzStatusToolStripMenuItem
            // 
            this.sprawdzStatusToolStripMenuItem.Name = "sprawdzStatusToolStripMenuItem";
            this.sprawdzStatusToolStripMenuItem.Text = "sprawdzStatusToolStripMenuItem";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.sprawdzStatusToolStripMenuItem);
            // 
            // multiColumnCmbKontoBankowe
            // 
            this.multiColumnCmbKontoBankowe.Name = "multiColumnCmbKontoBankowe";
            this.multiColumnCmbKontoBankowe.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.multiColumnCmbKontoBankowe);
            // 
            // cmb_KosztPrzelewu
            // 
            this.cmb_KosztPrzelewu.Name = "cmb_KosztPrzelewu";
            this.cmb_KosztPrzelewu.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.cmb_KosztPrzelewu);
            // 
            // label53
            // 
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(160, 23);
            this.label53.Text = "label53";
            this.P_Uklad.Controls.Add(this.label53);
            // 
            // wczytajEPrzelewyToolStripMenuItem
            // 
            this.wczytajEPrzelewyToolStripMenuItem.Name = "wczytajEPrzelewyToolStripMenuItem";
            this.wczytajEPrzelewyToolStripMenuItem.Text = "wczytajEPrzelewyToolStripMenuItem";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.wczytajEPrzelewyToolStripMenuItem);
            // 
            // cmd_Edytuj
            // 
            this.cmd_Edytuj.Name = "cmd_Edytuj";
            this.cmd_Edytuj.Size = new System.Drawing.Size(160, 23);
            this.cmd_Edytuj.Text = "cmd_Edytuj";
            this.P_Uklad.Controls.Add(this.cmd_Edytuj);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Text = "toolStripMenuItem13";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.toolStripMenuItem13);
            // 
            // mnu_eksportujListęDoExcelaToolStripMenuItem
            // 
            this.mnu_eksportujListęDoExcelaToolStripMenuItem.Name = "mnu_eksportujListęDoExcelaToolStripMenuItem";
            this.mnu_eksportujListęDoExcelaToolStripMenuItem.Text = "mnu_eksportujListęDoExcelaToolStripMenuItem";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.mnu_eksportujListęDoExcelaToolStripMenuItem);
            // 
            // label33
            // 
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(160, 23);
            this.label33.Text = "label33";
            this.P_Uklad.Controls.Add(this.label33);
            // 
            // txt_Vat
            // 
            this.txt_Vat.Name = "txt_Vat";
            this.txt_Vat.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_Vat);
            // 
            // cb_splitPayment
            // 
            this.cb_splitPayment.Name = "cb_splitPayment";
            this.cb_splitPayment.Size = new System.Drawing.Size(160, 23);
            this.cb_splitPayment.Text = "cb_splitPayment";
            this.P_Uklad.Controls.Add(this.cb_splitPayment);
            // 
            // label54
            // 
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(160, 23);
            this.label54.Text = "label54";
            this.P_Uklad.Controls.Add(this.label54);
            // 
            // txt_NipBeneficjenta
            // 
            this.txt_NipBeneficjenta.Name = "txt_NipBeneficjenta";
            this.txt_NipBeneficjenta.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_NipBeneficjenta);
            // 
            // mnu_wydrukToolStripMenuItem
            // 
            this.mnu_wydrukToolStripMenuItem.Name = "mnu_wydrukToolStripMenuItem";
            this.mnu_wydrukToolStripMenuItem.Text = "mnu_wydrukToolStripMenuItem";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.mnu_wydrukToolStripMenuItem);
            // 
            // pb_BialaLista
            // 
            this.pb_BialaLista.Name = "pb_BialaLista";
            this.pb_BialaLista.Size = new System.Drawing.Size(24, 24);
            this.P_Uklad.Controls.Add(this.pb_BialaLista);
            // 
            // mnu_ZapiszZaznaczonePaczkiJakoSEPA
            // 
            this.mnu_ZapiszZaznaczonePaczkiJakoSEPA.Name = "mnu_ZapiszZaznaczonePaczkiJakoSEPA";
            this.mnu_ZapiszZaznaczonePaczkiJakoSEPA.Text = "mnu_ZapiszZaznaczonePaczkiJakoSEPA";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.mnu_ZapiszZaznaczonePaczkiJakoSEPA);
            // 
            // cmd_Pozycje
            // 
            this.cmd_Pozycje.Name = "cmd_Pozycje";
            this.cmd_Pozycje.Size = new System.Drawing.Size(160, 23);
            this.cmd_Pozycje.Text = "cmd_Pozycje";
            this.P_Uklad.Controls.Add(this.cmd_Pozycje);
            // 
            // lbl_status
            // 
            this.lbl_status.Name = "lbl_status";
            this.lbl_status.Size = new System.Drawing.Size(160, 23);
            this.lbl_status.Text = "lbl_status";
            this.P_Uklad.Controls.Add(this.lbl_status);
            // 
            // label55
            // 
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(160, 23);
            this.label55.Text = "label55";
            this.P_Uklad.Controls.Add(this.label55);
            // 
            // lab_idTRFK
            // 
            this.lab_idTRFK.Name = "lab_idTRFK";
            this.lab_idTRFK.Size = new System.Drawing.Size(160, 23);
            this.lab_idTRFK.Text = "lab_idTRFK";
            this.P_Uklad.Controls.Add(this.lab_idTRFK);
            // 
            // label
            // 
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(160, 23);
            this.label.Text = "label";
            this.P_Uklad.Controls.Add(this.label);
            // 
            // uiButton1
            // 
            this.uiButton1.Name = "uiButton1";
            this.uiButton1.Size = new System.Drawing.Size(160, 23);
            this.uiButton1.Text = "uiButton1";
            this.P_Uklad.Controls.Add(this.uiButton1);
            // 
            // GenerujzestawieniePDF
            // 
            this.GenerujzestawieniePDF.Name = "GenerujzestawieniePDF";
            this.GenerujzestawieniePDF.Text = "GenerujzestawieniePDF";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.GenerujzestawieniePDF);
            // 
            // usunToolStripMenuItem
            // 
            this.usunToolStripMenuItem.Name = "usunToolStripMenuItem";
            this.usunToolStripMenuItem.Text = "usunToolStripMenuItem";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.usunToolStripMenuItem);
            // 
            // przywrocToolStripMenuItem
            // 
            this.przywrocToolStripMenuItem.Name = "przywrocToolStripMenuItem";
            this.przywrocToolStripMenuItem.Text = "przywrocToolStripMenuItem";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.przywrocToolStripMenuItem);
            // 
            // szczegolyToolStripMenuItem
            // 
            this.szczegolyToolStripMenuItem.Name = "szczegolyToolStripMenuItem";
            this.szczegolyToolStripMenuItem.Text = "szczegolyToolStripMenuItem";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.szczegolyToolStripMenuItem);
            // 
            // txt_KontoBenEdit
            // 
            this.txt_KontoBenEdit.Name = "txt_KontoBenEdit";
            this.txt_KontoBenEdit.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_KontoBenEdit);
            // 
            // cmd_BialaLista
            // 
            this.cmd_BialaLista.Name = "cmd_BialaLista";
            this.cmd_BialaLista.Text = "cmd_BialaLista";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.cmd_BialaLista);
            this.cmd_OperacjePaczki.Click += this.cmd_OperacjePaczki_Click;
            this.cmd_Waluty.Click += this.cmd_Waluty_Click;
            this.DrzewkoPozycje.NodeMouseClick += this.DrzewkoPozycje_NodeMouseClick;
            this.DrzewkoPozycje.AfterSelect += this.DrzewkoPozycje_AfterSelect;
            this.DrzewkoPaczki.NodeMouseClick += this.DrzewkoPaczki_NodeMouseClick;
            this.DrzewkoPaczki.AfterSelect += this.DrzewkoPaczki_AfterSelect;
            this.DrzewkoArchiwum.NodeMouseClick += this.DrzewkoArchiwum_NodeMouseClick;
            this.DrzewkoArchiwum.AfterSelect += this.DrzewkoArchiwum_AfterSelect;
            this.gridEXPozycje.RowCountChanged += this.gridEXPozycje_RowCountChanged;
            this.gridEXPozycje.SelectionChanged += this.gridEXPozycje_SelectionChanged;
            this.gridEXPaczki.RowCountChanged += this.gridEXPaczki_RowCountChanged;
            this.gridEXPaczkiPozycje.RowCountChanged += this.gridEXPaczkiPozycje_RowCountChanged;
            this.gridEXPaczkiPozycje.SelectionChanged += this.gridEXPaczkiPozycje_SelectionChanged;
            this.FormClosing += this.frm_Przelewy_FormClosing;
            this.Deactivate += this.frm_Przelewy_Deactivate;
            this.Activated += this.frm_Przelewy_Activated;
            this.UsunZaznaczonePaczki.Click += this.UsunZaznaczonePaczki_Click;
            this.UkryjZaznaczonePaczki.Click += this.UkryjZaznaczonePaczki_Click;
            this.CofnijZaznaczonePaczki.Click += this.CofnijZaznaczonePaczki_Click;
            this.chk_Ukryte.CheckedChanged += this.chk_Ukryte_CheckedChanged;
            this.gridEXPozycje.CellValueChanged += this.gridEXPozycje_CellValueChanged;
            this.mnuZatwierdzZaznaczone.Click += this.mnuZatwierdzZaznaczone_Click;
            this.cmb_OperacjePozycje.DroppingDown += this.cmb_OperacjePozycje_DroppingDown;
            this.SystemHotkeyCTRLA.Pressed += this.SystemHotkeyCTRLA_Pressed;
            this.txt_KontoFK.ButtonClick += this.txt_KontoFK_ButtonClick;
            this.txt_SzczegolEdit1.KeyPress += this.txt_SzczegolEdit1_KeyPress;
            this.txt_SzczegolEdit2.KeyPress += this.txt_SzczegolEdit2_KeyPress;
            this.txt_SzczegolEdit3.KeyPress += this.txt_SzczegolEdit3_KeyPress;
            this.txt_SzczegolEdit4.KeyPress += this.txt_SzczegolEdit4_KeyPress;
            this.Resize += this.frm_Przelewy_Resize;
            this.gridEXPozycje.DeletingRecords += this.gridEXPozycje_DeletingRecords;
            this.gridEXPaczkiPozycje.FormattingRow += this.gridEXPaczkiPozycje_FormattingRow;
            this.mnuZestawienieAkceptacji.Click += this.mnuZestawienieAkceptacji_Click;
            this.mnuZestawienieAkceptacjiExt.Click += this.mnuZestawienieAkceptacjiExt_Click;
            this.generujPlikiToolStripMenuItem.Click += this.generujPlikiToolStripMenuItem_Click;
            this.gridEXPaczkiPozycje.MouseDown += this.gridEXPaczkiPozycje_MouseDown;
            this.cmb_KosztPrzelewu.SelectedIndexChanged += this.cmb_KosztPrzelewu_SelectedIndexChanged;
            this.P_PozycjeEdycja.Paint += this.P_PozycjeEdycja_Paint;
            this.cmd_Edytuj.Click += this.cmd_Edytuj_Click;
            this.mnu_eksportujListęDoExcelaToolStripMenuItem.Click += this.mnu_eksportujListęDoExcelaToolStripMenuItem_Click;
            this.cb_splitPayment.CheckStateChanged += this.cb_splitPayment_CheckStateChanged;
            this.txt_KwotaEdit.KeyUp += this.txt_KwotaEdit_KeyUp;
            this.mnu_wydrukToolStripMenuItem.Click += this.mnu_wydrukToolStripMenuItem_Click;
            this.pb_BialaLista.Click += this.pb_BialaLista_Click;
            this.mnu_ZapiszZaznaczonePaczkiJakoSEPA.Click += this.mnu_ZapiszZaznaczonePaczkiJakoSEPA_Click;
            this.toolStripMenuItem13.Click += this.toolStripMenuItem13_Click;
            this.gridEXPozycje.KeyDown += this.gridEXPozycje_KeyDown;
            this.cmd_Pozycje.Click += this.cmd_Pozycje_Click;
            this.gridEXPaczki.RowDoubleClick += this.gridEXPaczki_RowDoubleClick;
            this.uiButton1.Click += this.uiButton1_Click;
            this.ExBar.ItemClick += this.ExBar_ItemClick;
            this.mnu_OperacjeArchiwum.Opening += this.mnu_OperacjeArchiwum_Opening;
            this.GenerujzestawieniePDF.Click += this.GenerujzestawieniePDF_Click;
            this.gridEXPaczkiPozycje.MouseClick += this.gridEXPaczkiPozycje_MouseClick;
            this.usunToolStripMenuItem.Click += this.usunToolStripMenuItem_Click;
            this.przywrocToolStripMenuItem.Click += this.przywrocToolStripMenuItem_Click;
            this.szczegolyToolStripMenuItem.Click += this.szczegolyToolStripMenuItem_Click;
            this.txt_KontoBenEdit.TextChanged += this.txt_KontoBenEdit_TextChanged;
            this.txt_KontoBenEdit.DropDown += this.txt_KontoBenEdit_DropDown;
            this.Shown += this.frm_Przelewy_Shown;
            this.cmd_BialaLista.Click += this.cmd_BialaLista_Click;
            this.gridEXPozycje.RowDoubleClick += this.gridEXPozycje_RowDoubleClick;
            this.cmd_ListaPozycje.Click += this.cmd_ListaPozycje_Click;
            this.cmd_WyszukajPozycje.Click += this.cmd_WyszukajPozycje_Click;
            this.cmd_UpDown.Click += this.cmd_UpDown_Click;
            this.cmd_EdytujPozycje.Click += this.cmd_EdytujPozycje_Click;
            this.cmd_SzczegolyPozycje.Click += this.cmd_SzczegolyPozycje_Click;
            this.cmd_ZapiszPozycje.Click += this.cmd_ZapiszPozycje_Click;
            this.cmd_FirmaPozycje.Click += this.cmd_FirmaPozycje_Click;
            this.multiColumnCmbKontoBankowe.ValueChanged += this.multiColumnCmbKontoBankowe_ValueChanged;
            this.cmd_OperacjePozycje.Click += this.cmd_OperacjePozycje_Click;
            this.gridEXPozycje.FormattingRow += this.gridEXPozycje_FormattingRow;
            this.gridEXPaczki.SelectionChanged += this.gridEXPaczki_SelectionChanged;
            this.gridEXPaczkiPozycje.RowDoubleClick += this.gridEXPaczkiPozycje_RowDoubleClick;
            this.cmd_SzczegolyPaczki.Click += this.cmd_SzczegolyPaczki_Click;
            this.cmd_UpDownPaczki.Click += this.cmd_UpDownPaczki_Click;
            this.mnu_UsunPozycje.Click += this.mnu_UsunPozycje_Click;
            this.mnu_UsunPaczke.Click += this.mnu_UsunPaczke_Click;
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
            // frm_Przelewy
            // 
            this.ClientSize = new System.Drawing.Size(1000, 680);
            this.Controls.Add(this.P_Uklad);
            this.Controls.Add(this.mnu_Uklad);
            this.MainMenuStrip = this.mnu_Uklad;
            this.Name = "frm_Przelewy";
            this.Text = "Przelewy...";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
