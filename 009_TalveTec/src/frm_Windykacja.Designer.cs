using System.Windows.Forms;
using Janus.Windows.EditControls;
using Janus.Windows.GridEX;
using Janus.Windows.UI.StatusBar;

namespace TalveTec
{
    // The lost designer half of frm_Windykacja: its controls created and laid out in the plainest working form
    // (one scrolling flow of the controls, the commands in one menu), handlers wired by their names.
    public partial class frm_Windykacja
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
            this.explorerBarContainerControl2 = new Janus.Windows.ExplorerBar.ExplorerBarContainerControl();
            this.Obrazki = new ImageList();
            this.DrzewkoWyszukiwania = new TreeView();
            this.P_Czysty = new Panel();
            this.P_PozycjeEdycja = new Panel();
            this.txt_Kwota = new Janus.Windows.GridEX.EditControls.NumericEditBox();
            this.label33 = new Label();
            this.label34 = new Label();
            this.txt_Telefon2Dl = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label36 = new Label();
            this.panel4 = new Panel();
            this.panel6 = new Panel();
            this.label41 = new Label();
            this.txt_MiastoDl = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label42 = new Label();
            this.txt_UlicaDl = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label43 = new Label();
            this.txt_NazwaDl = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label44 = new Label();
            this.txt_KodDl = new Janus.Windows.GridEX.EditControls.EditBox();
            this.cmd_ListaPozycje = new Janus.Windows.EditControls.UIButton();
            this.label46 = new Label();
            this.Lab_IDFKPozycje = new Label();
            this.label1 = new Label();
            this.label8 = new Label();
            this.label23 = new Label();
            this.txt_EmailDl = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_Telefon1Dl = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_Tresc = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label24 = new Label();
            this.txt_Numer = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_Ewidencyjny = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label48 = new Label();
            this.txt_DataDok = new Janus.Windows.GridEX.EditControls.EditBox();
            this.Lab_BankEdit = new Label();
            this.label49 = new Label();
            this.SplitContainerDanePaczki = new SplitContainer();
            this.SplitContainerPaczki = new SplitContainer();
            this.P_PrzyciskiPaczki = new Panel();
            this.cmd_Szczegoly = new Janus.Windows.EditControls.UIButton();
            this.cmd_OperacjePaczki = new Janus.Windows.EditControls.UIButton();
            this.cmd_UpDownPaczki = new Janus.Windows.EditControls.UIButton();
            this.gridEXWindykacja = new Janus.Windows.GridEX.GridEX();
            this.gridEXAkcje = new Janus.Windows.GridEX.GridEX();
            this.mnu_Operacje = new ContextMenuStrip();
            this.mnu_WydrukListy = new ToolStripMenuItem();
            this.toolStripMenuItem6 = new ToolStripSeparator();
            this.mnu_Szczegoly = new ToolStripMenuItem();
            this.StatusBarWindykacja = new Janus.Windows.UI.StatusBar.UIStatusBar();
            this.toolStripMenuItem5 = new ToolStripSeparator();
            this.mnu_Dzialania = new ToolStripMenuItem();
            this.label50 = new Label();
            this.label51 = new Label();
            this.cmb_znacznik = new Janus.Windows.EditControls.UIComboBox();
            this.label52 = new Label();
            this.txt_Beneficjent1 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_Beneficjent3 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_Beneficjent4 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_Szczegol1 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_Szczegol2 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_Szczegol3 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_Szczegol4 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_KontoBen = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_KontoBankowe = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_ID = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_DataOper = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_Waluta = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_DataWyst = new Janus.Windows.GridEX.EditControls.EditBox();
            this.gridEXTransakcje = new Janus.Windows.GridEX.GridEX();
            this.cmd_OperacjePozycje = new Janus.Windows.EditControls.UIButton();
            this.mnu_RozmowaTelefoniczna = new ToolStripMenuItem();
            this.mnu_PocztaEMail = new ToolStripMenuItem();
            this.mnu_Upomnienie = new ToolStripMenuItem();
            this.mnu_NotaOdsetkowa = new ToolStripMenuItem();
            this.mnu_Przpomnienie = new ToolStripMenuItem();
            this.mnu_RozmowaOsobista = new ToolStripMenuItem();
            this.rejestracjaDziałańToolStripMenuItem = new ToolStripMenuItem();
            this.generowanieDokumentówToolStripMenuItem = new ToolStripMenuItem();
            this.mnu_UtworzeniePrzypomnienie = new ToolStripMenuItem();
            this.mnu_WygenerowanieNoty = new ToolStripMenuItem();
            this.mnu_OperacjeAkcje = new ContextMenuStrip();
            this.mnu_SzczegolyAkcji = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.mnu_PowiazaneDokumenty = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.mnu_UsunAkcje = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.mnu_NotatkaAkcja = new ToolStripMenuItem();
            this.saveFileDialog1 = new SaveFileDialog();
            this.cmd_Alerty = new Janus.Windows.EditControls.UIButton();
            this.zbiorczaZmianaParametrówOdsetekToolStripMenuItem = new ToolStripMenuItem();
            this.mnu_WyslaniaMaila = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripMenuItem();
            this.im_Znaczniki = new ImageList();
            this.ImageList = new ImageList();
            this.cmb_ZnChange = new Janus.Windows.EditControls.UIComboBox();
            this.cmd_Znacznik = new Janus.Windows.EditControls.UIButton();
            this.toolStripMenuItem3 = new ToolStripMenuItem();
            this.cmd_ZnacznikD = new Janus.Windows.EditControls.UIButton();
            this.cmb_ZnChangeD = new Janus.Windows.EditControls.UIComboBox();
            this.cmb_znacznikD = new Janus.Windows.EditControls.UIComboBox();
            this.label2 = new Label();
            this.cmb_Rodzaj = new Janus.Windows.EditControls.UIComboBox();
            this.label3 = new Label();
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
            // explorerBarContainerControl2
            // 
            this.explorerBarContainerControl2.Name = "explorerBarContainerControl2";
            this.explorerBarContainerControl2.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.explorerBarContainerControl2);
            // 
            // Obrazki
            // 
            // 
            // DrzewkoWyszukiwania
            // 
            this.DrzewkoWyszukiwania.Name = "DrzewkoWyszukiwania";
            this.DrzewkoWyszukiwania.Size = new System.Drawing.Size(240, 260);
            this.P_Uklad.Controls.Add(this.DrzewkoWyszukiwania);
            // 
            // P_Czysty
            // 
            this.P_Czysty.Name = "P_Czysty";
            this.P_Czysty.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.P_Czysty);
            // 
            // P_PozycjeEdycja
            // 
            this.P_PozycjeEdycja.Name = "P_PozycjeEdycja";
            this.P_PozycjeEdycja.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.P_PozycjeEdycja);
            // 
            // txt_Kwota
            // 
            this.txt_Kwota.Name = "txt_Kwota";
            this.txt_Kwota.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_Kwota);
            // 
            // label33
            // 
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(160, 23);
            this.label33.Text = "label33";
            this.P_Uklad.Controls.Add(this.label33);
            // 
            // label34
            // 
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(160, 23);
            this.label34.Text = "label34";
            this.P_Uklad.Controls.Add(this.label34);
            // 
            // txt_Telefon2Dl
            // 
            this.txt_Telefon2Dl.Name = "txt_Telefon2Dl";
            this.txt_Telefon2Dl.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_Telefon2Dl);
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
            // txt_MiastoDl
            // 
            this.txt_MiastoDl.Name = "txt_MiastoDl";
            this.txt_MiastoDl.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_MiastoDl);
            // 
            // label42
            // 
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(160, 23);
            this.label42.Text = "label42";
            this.P_Uklad.Controls.Add(this.label42);
            // 
            // txt_UlicaDl
            // 
            this.txt_UlicaDl.Name = "txt_UlicaDl";
            this.txt_UlicaDl.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_UlicaDl);
            // 
            // label43
            // 
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(160, 23);
            this.label43.Text = "label43";
            this.P_Uklad.Controls.Add(this.label43);
            // 
            // txt_NazwaDl
            // 
            this.txt_NazwaDl.Name = "txt_NazwaDl";
            this.txt_NazwaDl.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_NazwaDl);
            // 
            // label44
            // 
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(160, 23);
            this.label44.Text = "label44";
            this.P_Uklad.Controls.Add(this.label44);
            // 
            // txt_KodDl
            // 
            this.txt_KodDl.Name = "txt_KodDl";
            this.txt_KodDl.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_KodDl);
            // 
            // cmd_ListaPozycje
            // 
            this.cmd_ListaPozycje.Name = "cmd_ListaPozycje";
            this.cmd_ListaPozycje.Size = new System.Drawing.Size(160, 23);
            this.cmd_ListaPozycje.Text = "cmd_ListaPozycje";
            this.P_Uklad.Controls.Add(this.cmd_ListaPozycje);
            // 
            // label46
            // 
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(160, 23);
            this.label46.Text = "label46";
            this.P_Uklad.Controls.Add(this.label46);
            // 
            // Lab_IDFKPozycje
            // 
            this.Lab_IDFKPozycje.Name = "Lab_IDFKPozycje";
            this.Lab_IDFKPozycje.Size = new System.Drawing.Size(160, 23);
            this.Lab_IDFKPozycje.Text = "Lab_IDFKPozycje";
            this.P_Uklad.Controls.Add(this.Lab_IDFKPozycje);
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
            // label23
            // 
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(160, 23);
            this.label23.Text = "label23";
            this.P_Uklad.Controls.Add(this.label23);
            // 
            // txt_EmailDl
            // 
            this.txt_EmailDl.Name = "txt_EmailDl";
            this.txt_EmailDl.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_EmailDl);
            // 
            // txt_Telefon1Dl
            // 
            this.txt_Telefon1Dl.Name = "txt_Telefon1Dl";
            this.txt_Telefon1Dl.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_Telefon1Dl);
            // 
            // txt_Tresc
            // 
            this.txt_Tresc.Name = "txt_Tresc";
            this.txt_Tresc.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_Tresc);
            // 
            // label24
            // 
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(160, 23);
            this.label24.Text = "label24";
            this.P_Uklad.Controls.Add(this.label24);
            // 
            // txt_Numer
            // 
            this.txt_Numer.Name = "txt_Numer";
            this.txt_Numer.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_Numer);
            // 
            // txt_Ewidencyjny
            // 
            this.txt_Ewidencyjny.Name = "txt_Ewidencyjny";
            this.txt_Ewidencyjny.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_Ewidencyjny);
            // 
            // label48
            // 
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(160, 23);
            this.label48.Text = "label48";
            this.P_Uklad.Controls.Add(this.label48);
            // 
            // txt_DataDok
            // 
            this.txt_DataDok.Name = "txt_DataDok";
            this.txt_DataDok.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_DataDok);
            // 
            // Lab_BankEdit
            // 
            this.Lab_BankEdit.Name = "Lab_BankEdit";
            this.Lab_BankEdit.Size = new System.Drawing.Size(160, 23);
            this.Lab_BankEdit.Text = "Lab_BankEdit";
            this.P_Uklad.Controls.Add(this.Lab_BankEdit);
            // 
            // label49
            // 
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(160, 23);
            this.label49.Text = "label49";
            this.P_Uklad.Controls.Add(this.label49);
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
            // cmd_Szczegoly
            // 
            this.cmd_Szczegoly.Name = "cmd_Szczegoly";
            this.cmd_Szczegoly.Size = new System.Drawing.Size(160, 23);
            this.cmd_Szczegoly.Text = "cmd_Szczegoly";
            this.P_Uklad.Controls.Add(this.cmd_Szczegoly);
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
            // gridEXWindykacja
            // 
            this.gridEXWindykacja.Name = "gridEXWindykacja";
            this.gridEXWindykacja.Size = new System.Drawing.Size(760, 260);
            this.P_Uklad.Controls.Add(this.gridEXWindykacja);
            // 
            // gridEXAkcje
            // 
            this.gridEXAkcje.Name = "gridEXAkcje";
            this.gridEXAkcje.Size = new System.Drawing.Size(760, 260);
            this.P_Uklad.Controls.Add(this.gridEXAkcje);
            // 
            // mnu_Operacje
            // 
            this.mnu_Operacje.Name = "mnu_Operacje";
            // 
            // mnu_WydrukListy
            // 
            this.mnu_WydrukListy.Name = "mnu_WydrukListy";
            this.mnu_WydrukListy.Text = "mnu_WydrukListy";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.mnu_WydrukListy);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.toolStripMenuItem6);
            // 
            // mnu_Szczegoly
            // 
            this.mnu_Szczegoly.Name = "mnu_Szczegoly";
            this.mnu_Szczegoly.Text = "mnu_Szczegoly";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.mnu_Szczegoly);
            // 
            // StatusBarWindykacja
            // 
            this.StatusBarWindykacja.Name = "StatusBarWindykacja";
            this.StatusBarWindykacja.Size = new System.Drawing.Size(760, 23);
            this.P_Uklad.Controls.Add(this.StatusBarWindykacja);
            this.StatusBarWindykacja.Panels.Add(new Janus.Windows.UI.StatusBar.UIStatusBarPanel() { Key = "", Width = 200 });
            this.StatusBarWindykacja.Panels.Add(new Janus.Windows.UI.StatusBar.UIStatusBarPanel() { Key = "", Width = 200 });
            this.StatusBarWindykacja.Panels.Add(new Janus.Windows.UI.StatusBar.UIStatusBarPanel() { Key = "", Width = 200 });
            this.StatusBarWindykacja.Panels.Add(new Janus.Windows.UI.StatusBar.UIStatusBarPanel() { Key = "", Width = 200 });
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.toolStripMenuItem5);
            // 
            // mnu_Dzialania
            // 
            this.mnu_Dzialania.Name = "mnu_Dzialania";
            this.mnu_Dzialania.Text = "mnu_Dzialania";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.mnu_Dzialania);
            // 
            // label50
            // 
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(160, 23);
            this.label50.Text = "label50";
            this.P_Uklad.Controls.Add(this.label50);
            // 
            // label51
            // 
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(160, 23);
            this.label51.Text = "label51";
            this.P_Uklad.Controls.Add(this.label51);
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
            // txt_Beneficjent1
            // 
            this.txt_Beneficjent1.Name = "txt_Beneficjent1";
            this.txt_Beneficjent1.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_Beneficjent1);
            // 
            // txt_Beneficjent3
            // 
            this.txt_Beneficjent3.Name = "txt_Beneficjent3";
            this.txt_Beneficjent3.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_Beneficjent3);
            // 
            // txt_Beneficjent4
            // 
            this.txt_Beneficjent4.Name = "txt_Beneficjent4";
            this.txt_Beneficjent4.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_Beneficjent4);
            // 
            // txt_Szczegol1
            // 
            this.txt_Szczegol1.Name = "txt_Szczegol1";
            this.txt_Szczegol1.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_Szczegol1);
            // 
            // txt_Szczegol2
            // 
            this.txt_Szczegol2.Name = "txt_Szczegol2";
            this.txt_Szczegol2.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_Szczegol2);
            // 
            // txt_Szczegol3
            // 
            this.txt_Szczegol3.Name = "txt_Szczegol3";
            this.txt_Szczegol3.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_Szczegol3);
            // 
            // txt_Szczegol4
            // 
            this.txt_Szczegol4.Name = "txt_Szczegol4";
            this.txt_Szczegol4.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_Szczegol4);
            // 
            // txt_KontoBen
            // 
            this.txt_KontoBen.Name = "txt_KontoBen";
            this.txt_KontoBen.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_KontoBen);
            // 
            // txt_KontoBankowe
            // 
            this.txt_KontoBankowe.Name = "txt_KontoBankowe";
            this.txt_KontoBankowe.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_KontoBankowe);
            // 
            // txt_ID
            // 
            this.txt_ID.Name = "txt_ID";
            this.txt_ID.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_ID);
            // 
            // txt_DataOper
            // 
            this.txt_DataOper.Name = "txt_DataOper";
            this.txt_DataOper.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_DataOper);
            // 
            // txt_Waluta
            // 
            this.txt_Waluta.Name = "txt_Waluta";
            this.txt_Waluta.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_Waluta);
            // 
            // txt_DataWyst
            // 
            this.txt_DataWyst.Name = "txt_DataWyst";
            this.txt_DataWyst.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_DataWyst);
            // 
            // gridEXTransakcje
            // 
            this.gridEXTransakcje.Name = "gridEXTransakcje";
            this.gridEXTransakcje.Size = new System.Drawing.Size(760, 260);
            this.P_Uklad.Controls.Add(this.gridEXTransakcje);
            // 
            // cmd_OperacjePozycje
            // 
            this.cmd_OperacjePozycje.Name = "cmd_OperacjePozycje";
            this.cmd_OperacjePozycje.Size = new System.Drawing.Size(160, 23);
            this.cmd_OperacjePozycje.Text = "cmd_OperacjePozycje";
            this.P_Uklad.Controls.Add(this.cmd_OperacjePozycje);
            // 
            // mnu_RozmowaTelefoniczna
            // 
            this.mnu_RozmowaTelefoniczna.Name = "mnu_RozmowaTelefoniczna";
            this.mnu_RozmowaTelefoniczna.Text = "mnu_RozmowaTelefoniczna";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.mnu_RozmowaTelefoniczna);
            // 
            // mnu_PocztaEMail
            // 
            this.mnu_PocztaEMail.Name = "mnu_PocztaEMail";
            this.mnu_PocztaEMail.Text = "mnu_PocztaEMail";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.mnu_PocztaEMail);
            // 
            // mnu_Upomnienie
            // 
            this.mnu_Upomnienie.Name = "mnu_Upomnienie";
            this.mnu_Upomnienie.Text = "mnu_Upomnienie";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.mnu_Upomnienie);
            // 
            // mnu_NotaOdsetkowa
            // 
            this.mnu_NotaOdsetkowa.Name = "mnu_NotaOdsetkowa";
            this.mnu_NotaOdsetkowa.Text = "mnu_NotaOdsetkowa";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.mnu_NotaOdsetkowa);
            // 
            // mnu_Przpomnienie
            // 
            this.mnu_Przpomnienie.Name = "mnu_Przpomnienie";
            this.mnu_Przpomnienie.Text = "mnu_Przpomnienie";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.mnu_Przpomnienie);
            // 
            // mnu_RozmowaOsobista
            // 
            this.mnu_RozmowaOsobista.Name = "mnu_RozmowaOsobista";
            this.mnu_RozmowaOsobista.Text = "mnu_RozmowaOsobista";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.mnu_RozmowaOsobista);
            // 
            // rejestracjaDziałańToolStripMenuItem
            // 
            this.rejestracjaDziałańToolStripMenuItem.Name = "rejestracjaDziałańToolStripMenuItem";
            this.rejestracjaDziałańToolStripMenuItem.Text = "rejestracjaDziałańToolStripMenuItem";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.rejestracjaDziałańToolStripMenuItem);
            // 
            // generowanieDokumentówToolStripMenuItem
            // 
            this.generowanieDokumentówToolStripMenuItem.Name = "generowanieDokumentówToolStripMenuItem";
            this.generowanieDokumentówToolStripMenuItem.Text = "generowanieDokumentówToolStripMenuItem";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.generowanieDokumentówToolStripMenuItem);
            // 
            // mnu_UtworzeniePrzypomnienie
            // 
            this.mnu_UtworzeniePrzypomnienie.Name = "mnu_UtworzeniePrzypomnienie";
            this.mnu_UtworzeniePrzypomnienie.Text = "mnu_UtworzeniePrzypomnienie";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.mnu_UtworzeniePrzypomnienie);
            // 
            // mnu_WygenerowanieNoty
            // 
            this.mnu_WygenerowanieNoty.Name = "mnu_WygenerowanieNoty";
            this.mnu_WygenerowanieNoty.Text = "mnu_WygenerowanieNoty";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.mnu_WygenerowanieNoty);
            // 
            // mnu_OperacjeAkcje
            // 
            this.mnu_OperacjeAkcje.Name = "mnu_OperacjeAkcje";
            // 
            // mnu_SzczegolyAkcji
            // 
            this.mnu_SzczegolyAkcji.Name = "mnu_SzczegolyAkcji";
            this.mnu_SzczegolyAkcji.Text = "mnu_SzczegolyAkcji";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.mnu_SzczegolyAkcji);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.toolStripSeparator1);
            // 
            // mnu_PowiazaneDokumenty
            // 
            this.mnu_PowiazaneDokumenty.Name = "mnu_PowiazaneDokumenty";
            this.mnu_PowiazaneDokumenty.Text = "mnu_PowiazaneDokumenty";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.mnu_PowiazaneDokumenty);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.toolStripSeparator2);
            // 
            // mnu_UsunAkcje
            // 
            this.mnu_UsunAkcje.Name = "mnu_UsunAkcje";
            this.mnu_UsunAkcje.Text = "mnu_UsunAkcje";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.mnu_UsunAkcje);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.toolStripMenuItem1);
            // 
            // mnu_NotatkaAkcja
            // 
            this.mnu_NotatkaAkcja.Name = "mnu_NotatkaAkcja";
            this.mnu_NotatkaAkcja.Text = "mnu_NotatkaAkcja";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.mnu_NotatkaAkcja);
            // 
            // saveFileDialog1
            // 
            // 
            // cmd_Alerty
            // 
            this.cmd_Alerty.Name = "cmd_Alerty";
            this.cmd_Alerty.Size = new System.Drawing.Size(160, 23);
            this.cmd_Alerty.Text = "cmd_Alerty";
            this.P_Uklad.Controls.Add(this.cmd_Alerty);
            // 
            // zbiorczaZmianaParametrówOdsetekToolStripMenuItem
            // 
            this.zbiorczaZmianaParametrówOdsetekToolStripMenuItem.Name = "zbiorczaZmianaParametrówOdsetekToolStripMenuItem";
            this.zbiorczaZmianaParametrówOdsetekToolStripMenuItem.Text = "zbiorczaZmianaParametrówOdsetekToolStripMenuItem";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.zbiorczaZmianaParametrówOdsetekToolStripMenuItem);
            // 
            // mnu_WyslaniaMaila
            // 
            this.mnu_WyslaniaMaila.Name = "mnu_WyslaniaMaila";
            this.mnu_WyslaniaMaila.Text = "mnu_WyslaniaMaila";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.mnu_WyslaniaMaila);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Text = "toolStripMenuItem2";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.toolStripMenuItem2);
            // 
            // im_Znaczniki
            // 
            // 
            // ImageList
            // 
            // 
            // cmb_ZnChange
            // 
            this.cmb_ZnChange.Name = "cmb_ZnChange";
            this.cmb_ZnChange.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.cmb_ZnChange);
            // 
            // cmd_Znacznik
            // 
            this.cmd_Znacznik.Name = "cmd_Znacznik";
            this.cmd_Znacznik.Size = new System.Drawing.Size(160, 23);
            this.cmd_Znacznik.Text = "cmd_Znacznik";
            this.P_Uklad.Controls.Add(this.cmd_Znacznik);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Text = "toolStripMenuItem3";
            this.mnu_UkladPolecenia.DropDownItems.Add(this.toolStripMenuItem3);
            // 
            // cmd_ZnacznikD
            // 
            this.cmd_ZnacznikD.Name = "cmd_ZnacznikD";
            this.cmd_ZnacznikD.Size = new System.Drawing.Size(160, 23);
            this.cmd_ZnacznikD.Text = "cmd_ZnacznikD";
            this.P_Uklad.Controls.Add(this.cmd_ZnacznikD);
            // 
            // cmb_ZnChangeD
            // 
            this.cmb_ZnChangeD.Name = "cmb_ZnChangeD";
            this.cmb_ZnChangeD.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.cmb_ZnChangeD);
            // 
            // cmb_znacznikD
            // 
            this.cmb_znacznikD.Name = "cmb_znacznikD";
            this.cmb_znacznikD.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.cmb_znacznikD);
            // 
            // label2
            // 
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(160, 23);
            this.label2.Text = "label2";
            this.P_Uklad.Controls.Add(this.label2);
            // 
            // cmb_Rodzaj
            // 
            this.cmb_Rodzaj.Name = "cmb_Rodzaj";
            this.cmb_Rodzaj.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.cmb_Rodzaj);
            this.cmb_Rodzaj.Items.Add("Wszystkie");
            this.cmb_Rodzaj.Items.Add("Należności");
            this.cmb_Rodzaj.Items.Add("Zobowiązania");
            // 
            // label3
            // 
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(160, 23);
            this.label3.Text = "label3";
            this.P_Uklad.Controls.Add(this.label3);
            this.cmd_UpDownPaczki.Click += this.cmd_UpDownPaczki_Click;
            this.cmd_OperacjePaczki.Click += this.cmd_OperacjePaczki_Click;
            this.gridEXWindykacja.RowDoubleClick += this.gridEXWindykacja_RowDoubleClick;
            this.cmd_Szczegoly.Click += this.cmd_Szczegoly_Click;
            this.cmb_znacznik.SelectedIndexChanged += this.cmb_znacznik_SelectedIndexChanged;
            this.mnu_Szczegoly.Click += this.mnu_Szczegoly_Click;
            this.mnu_RozmowaTelefoniczna.Click += this.mnu_RozmowaTelefoniczna_Click;
            this.mnu_PocztaEMail.Click += this.mnu_PocztaEMail_Click;
            this.mnu_Upomnienie.Click += this.mnu_Upomnienie_Click;
            this.mnu_NotaOdsetkowa.Click += this.mnu_NotaOdsetkowa_Click;
            this.mnu_Przpomnienie.Click += this.mnu_Przpomnienie_Click;
            this.mnu_RozmowaOsobista.Click += this.mnu_RozmowaOsobista_Click;
            this.mnu_WydrukListy.Click += this.mnu_WydrukListy_Click;
            this.gridEXTransakcje.ColumnButtonClick += this.gridEXTransakcje_ColumnButtonClick;
            this.gridEXTransakcje.FormattingRow += this.gridEXTransakcje_FormattingRow;
            this.gridEXAkcje.FormattingRow += this.gridEXAkcje_FormattingRow;
            this.mnu_WygenerowanieNoty.Click += this.mnu_WygenerowanieNoty_Click;
            this.mnu_UtworzeniePrzypomnienie.Click += this.mnu_UtworzeniePrzypomnienie_Click;
            this.gridEXAkcje.RowDoubleClick += this.gridEXAkcje_RowDoubleClick;
            this.mnu_SzczegolyAkcji.Click += this.mnu_SzczegolyAkcji_Click;
            this.mnu_PowiazaneDokumenty.Click += this.mnu_PowiazaneDokumenty_Click;
            this.gridEXAkcje.MouseClick += this.gridEXAkcje_MouseClick;
            this.mnu_UsunAkcje.Click += this.mnu_UsunAkcje_Click;
            this.mnu_NotatkaAkcja.Click += this.mnu_NotatkaAkcja_Click;
            this.cmd_Alerty.Click += this.cmd_Alerty_Click;
            this.zbiorczaZmianaParametrówOdsetekToolStripMenuItem.Click += this.zbiorczaZmianaParametrówOdsetekToolStripMenuItem_Click;
            this.mnu_Operacje.Opening += this.mnu_Operacje_Opening;
            this.mnu_WyslaniaMaila.Click += this.mnu_WyslaniaMaila_Click;
            this.gridEXWindykacja.FormattingRow += this.gridEXWindykacja_FormattingRow;
            this.cmb_ZnChange.SelectedIndexChanged += this.cmb_ZnChange_SelectedIndexChanged;
            this.cmd_Znacznik.Click += this.cmd_Znacznik_Click;
            this.generowanieDokumentówToolStripMenuItem.Click += this.generowanieDokumentówToolStripMenuItem_Click;
            this.toolStripMenuItem3.Click += this.toolStripMenuItem3_Click;
            this.cmb_znacznikD.SelectedIndexChanged += this.cmb_znacznikD_SelectedIndexChanged;
            this.cmd_ZnacznikD.Click += this.cmd_ZnacznikD_Click;
            this.cmb_Rodzaj.SelectedItemChanged += this.cmb_Rodzaj_SelectedItemChanged;
            this.cmd_ListaPozycje.Click += this.cmd_ListaPozycje_Click;
            this.gridEXWindykacja.SelectionChanged += this.gridEXWindykacja_SelectionChanged;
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
            // frm_Windykacja
            // 
            this.ClientSize = new System.Drawing.Size(1000, 680);
            this.Controls.Add(this.P_Uklad);
            this.Controls.Add(this.mnu_Uklad);
            this.MainMenuStrip = this.mnu_Uklad;
            this.Name = "frm_Windykacja";
            this.Text = "Windykacja...";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
