namespace TalveTec
{
    // The lost designer half of frm_Ustawienia: its controls created and laid out in the plainest working form
    // (one scrolling flow of the controls, the commands in one menu), handlers wired by their names.
    public partial class frm_Ustawienia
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
            this.Obrazki = new System.Windows.Forms.ImageList();
            this.P_Czysty = new System.Windows.Forms.Panel();
            this.ExBar = new Janus.Windows.ExplorerBar.ExplorerBar();
            this.containerControl1 = new Janus.Windows.ExplorerBar.ExplorerBarContainerControl();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmd_zapisz_uzytkownik = new Janus.Windows.EditControls.UIButton();
            this.txt_login = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_imie = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_nazwisko = new Janus.Windows.GridEX.EditControls.EditBox();
            this.Lab_UserInfo = new System.Windows.Forms.Label();
            this.P_UzytkownicySzczegol = new System.Windows.Forms.Panel();
            this.cmd_haslo = new Janus.Windows.EditControls.UIButton();
            this.Lab_IdUsera = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txt_stanowisko = new Janus.Windows.GridEX.EditControls.EditBox();
            this.P_Uzytkownicy = new System.Windows.Forms.Panel();
            this.gridEX1 = new Janus.Windows.GridEX.GridEX();
            this.cmd_szczegolUzytkownik = new Janus.Windows.EditControls.UIButton();
            this.cmd_usun = new Janus.Windows.EditControls.UIButton();
            this.cmd_dodaj = new Janus.Windows.EditControls.UIButton();
            this.cmd_Lista_uzytkownicy = new Janus.Windows.EditControls.UIButton();
            this.cmd_uprawnienia = new Janus.Windows.EditControls.UIButton();
            this.P_UzytkownicyUprawnienia = new System.Windows.Forms.Panel();
            this.Drzewko_UzytkownicyUprawnienia = new System.Windows.Forms.TreeView();
            this.Lab_UserInfoUprawnienia = new System.Windows.Forms.Label();
            this.Lab_IdUseraUprawnienia = new System.Windows.Forms.Label();
            this.cmd_ZapiszUzytkownikUprawnienia = new Janus.Windows.EditControls.UIButton();
            this.cmd_uzytkownicy_powrot = new Janus.Windows.EditControls.UIButton();
            this.P_Integracja = new System.Windows.Forms.Panel();
            this.Op_FK = new Janus.Windows.EditControls.UIRadioButton();
            this.Op_FKF = new Janus.Windows.EditControls.UIRadioButton();
            this.cmd_anuluj_integracja = new Janus.Windows.EditControls.UIButton();
            this.cmd_zapisz_integracja = new Janus.Windows.EditControls.UIButton();
            this.label5 = new System.Windows.Forms.Label();
            this.Lab_BazaFKF = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.Lab_ServerFKF = new System.Windows.Forms.Label();
            this.Lab_UserFKF = new System.Windows.Forms.Label();
            this.Lab_HasloFKF = new System.Windows.Forms.Label();
            this.Lab_UserSV = new System.Windows.Forms.Label();
            this.Lab_HasloSV = new System.Windows.Forms.Label();
            this.Lab_InfoFKF = new System.Windows.Forms.Label();
            this.cmd_definiuj_FKF = new Janus.Windows.EditControls.UIButton();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.Lab_InfoFK = new System.Windows.Forms.Label();
            this.Lab_HasloFK = new System.Windows.Forms.Label();
            this.Lab_UserFK = new System.Windows.Forms.Label();
            this.Lab_BazaFK = new System.Windows.Forms.Label();
            this.P_IntegracjaFK = new System.Windows.Forms.Panel();
            this.P_IntegracjaFKF = new System.Windows.Forms.Panel();
            this.cmd_definiuj_FK = new Janus.Windows.EditControls.UIButton();
            this.P_IntegracjaPliki = new System.Windows.Forms.Panel();
            this.cmd_AnulujIntergracjaPliki = new Janus.Windows.EditControls.UIButton();
            this.cmd_ZapiszIntegracjaPliki = new Janus.Windows.EditControls.UIButton();
            this.label6 = new System.Windows.Forms.Label();
            this.txt_IntegracjaPliki = new Janus.Windows.GridEX.EditControls.EditBox();
            this.cmd_FindIntegracjaPliki = new Janus.Windows.EditControls.UIButton();
            this.FolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.P_SystemyBankowe = new System.Windows.Forms.Panel();
            this.cmd_SzczegolySB = new Janus.Windows.EditControls.UIButton();
            this.cmd_usunSB = new Janus.Windows.EditControls.UIButton();
            this.cmd_dodajSB = new Janus.Windows.EditControls.UIButton();
            this.gridEX2 = new Janus.Windows.GridEX.GridEX();
            this.P_SystemyBankowe_Szczegol = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txt_PlikWyciagowSB = new Janus.Windows.GridEX.EditControls.EditBox();
            this.Lab_PlikWyciagowSB = new System.Windows.Forms.Label();
            this.labeL111 = new System.Windows.Forms.Label();
            this.txt_KatalogZapisuSB = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_NazwaSB = new Janus.Windows.GridEX.EditControls.EditBox();
            this.cmd_FindPlikWyciagowSB = new Janus.Windows.EditControls.UIButton();
            this.Op_PytajOPlikSB = new Janus.Windows.EditControls.UIRadioButton();
            this.Op_ZdefiniowanyPlikSB = new Janus.Windows.EditControls.UIRadioButton();
            this.Lab_InfoSB = new System.Windows.Forms.Label();
            this.cmd_ListaSB = new Janus.Windows.EditControls.UIButton();
            this.cmd_ZapiszSB = new Janus.Windows.EditControls.UIButton();
            this.Lab_IdSB = new System.Windows.Forms.Label();
            this.cmd_FindKatalogZapisuSB = new Janus.Windows.EditControls.UIButton();
            this.OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.cmb_SystemyBankoweSB = new Janus.Windows.EditControls.UIComboBox();
            this.gridEX3 = new Janus.Windows.GridEX.GridEX();
            this.cmd_SzczegolyKB = new Janus.Windows.EditControls.UIButton();
            this.cmd_UsunKB = new Janus.Windows.EditControls.UIButton();
            this.cmd_DodajKB = new Janus.Windows.EditControls.UIButton();
            this.cmd_SynchronizujKB = new Janus.Windows.EditControls.UIButton();
            this.P_KontaBankowe = new System.Windows.Forms.Panel();
            this.P_KontaBankoweSzczegol = new System.Windows.Forms.Panel();
            this.cmd_ListaKB = new Janus.Windows.EditControls.UIButton();
            this.label10 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.cmd_ZapiszKB = new Janus.Windows.EditControls.UIButton();
            this.Lab_InfoKB = new System.Windows.Forms.Label();
            this.Lab_IdKB = new System.Windows.Forms.Label();
            this.cmb_SystemBankowyKB = new Janus.Windows.EditControls.UIComboBox();
            this.txt_NazwaBankuKB = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_KontoBankoweKB = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_SymbolKB = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txt_KrajKB = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txt_MiastoKB = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_UlicaKB = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.txt_SwiftKB = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_KontoFKKB = new Janus.Windows.GridEX.EditControls.EditBox();
            this.P_IntegracjaKP = new System.Windows.Forms.Panel();
            this.cmd_FindKP = new Janus.Windows.EditControls.UIButton();
            this.txt_IntegracjaKP = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label25 = new System.Windows.Forms.Label();
            this.cmd_AnulujKP = new Janus.Windows.EditControls.UIButton();
            this.cmd_ZapiszKP = new Janus.Windows.EditControls.UIButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.P_Firma = new System.Windows.Forms.Panel();
            this.txt_NipFirma = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_UlicaFirma = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_MiastoFirma = new Janus.Windows.GridEX.EditControls.EditBox();
            this.cmd_ZapiszFirma = new Janus.Windows.EditControls.UIButton();
            this.txt_NazwaFirma = new Janus.Windows.GridEX.EditControls.EditBox();
            this.Lab_IdFirma = new System.Windows.Forms.Label();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.cmd_SynchronizujFirma = new Janus.Windows.EditControls.UIButton();
            this.P_SzablonyKontFK = new System.Windows.Forms.Panel();
            this.gridEX4 = new Janus.Windows.GridEX.GridEX();
            this.cmd_SzczegolySzablonyFK = new Janus.Windows.EditControls.UIButton();
            this.cmd_UsunSzablonyFK = new Janus.Windows.EditControls.UIButton();
            this.cmd_DodajSzablonyFK = new Janus.Windows.EditControls.UIButton();
            this.P_SzablonyKontFKSzczegol = new System.Windows.Forms.Panel();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.label27 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.cmd_ZapiszSzablonFK = new Janus.Windows.EditControls.UIButton();
            this.cmd_ListaSzablonFK = new Janus.Windows.EditControls.UIButton();
            this.Lab_IdSzablonFK = new System.Windows.Forms.Label();
            this.txt_ZaplMaSzablonFK = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_ZaplWnSzablonFK = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_WplMaSzablonFK = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_NazwaSzablonFK = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_WplWnSzablonFK = new Janus.Windows.GridEX.EditControls.EditBox();
            this.Chk_Zintegrowane = new Janus.Windows.EditControls.UICheckBox();
            this.chk_RownolegleSzablonFK = new Janus.Windows.EditControls.UICheckBox();
            this.P_RownolegleSzablonFK = new System.Windows.Forms.Panel();
            this.txt_MaSzablonFK = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label36 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.txt_WnSzablonFK = new Janus.Windows.GridEX.EditControls.EditBox();
            this.P_Operacje = new System.Windows.Forms.Panel();
            this.gridEX5 = new Janus.Windows.GridEX.GridEX();
            this.cmd_SzczegolyOperacje = new Janus.Windows.EditControls.UIButton();
            this.cmd_UsunOperacje = new Janus.Windows.EditControls.UIButton();
            this.cmd_DodajOperacje = new Janus.Windows.EditControls.UIButton();
            this.cmd_DomyslnyOperacje = new Janus.Windows.EditControls.UIButton();
            this.P_OperacjeSzczegol = new System.Windows.Forms.Panel();
            this.cmb_SchematOperacje = new Janus.Windows.EditControls.UIComboBox();
            this.cmd_ListaOperacje = new Janus.Windows.EditControls.UIButton();
            this.label41 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.cmd_ZapiszOperacje = new Janus.Windows.EditControls.UIButton();
            this.txt_NazwaOperacje = new Janus.Windows.GridEX.EditControls.EditBox();
            this.Lab_InfoOperacje = new System.Windows.Forms.Label();
            this.Lab_IdOperacje = new System.Windows.Forms.Label();
            this.chk_DomyslnyOperacje = new Janus.Windows.EditControls.UICheckBox();
            this.cmd_EdytujUzytkownik = new Janus.Windows.EditControls.UIButton();
            this.cmd_EdytujIntegracja = new Janus.Windows.EditControls.UIButton();
            this.cmd_EdytujKP = new Janus.Windows.EditControls.UIButton();
            this.cmd_EdytujInne = new Janus.Windows.EditControls.UIButton();
            this.cmd_EdytujSB = new Janus.Windows.EditControls.UIButton();
            this.cmd_EdytujKB = new Janus.Windows.EditControls.UIButton();
            this.cmd_EdytujFirma = new Janus.Windows.EditControls.UIButton();
            this.cmd_EdytujSzablonyFK = new Janus.Windows.EditControls.UIButton();
            this.cmd_EdytujOperacje = new Janus.Windows.EditControls.UIButton();
            this.cmd_FindKatalogWyciagowSB = new Janus.Windows.EditControls.UIButton();
            this.txt_KatalogWyciagowSB = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.txt_NazwaKontaKB = new Janus.Windows.GridEX.EditControls.EditBox();
            this.Pomoc = new System.Windows.Forms.ToolTip();
            this.cmb_DokumentyKB = new Janus.Windows.EditControls.UIComboBox();
            this.label40 = new System.Windows.Forms.Label();
            this.cmd_frazy = new Janus.Windows.EditControls.UIButton();
            this.cmd_UstawieniaSB = new Janus.Windows.EditControls.UIButton();
            this.label30 = new System.Windows.Forms.Label();
            this.cmb_SortowaniePrzelewowSB = new Janus.Windows.EditControls.UIComboBox();
            this.label43 = new System.Windows.Forms.Label();
            this.cmb_SortowanieWyciagowSB = new Janus.Windows.EditControls.UIComboBox();
            this.cmb_WplWnSzablonFK = new Janus.Windows.EditControls.UIComboBox();
            this.cmb_WplMaSzablonFK = new Janus.Windows.EditControls.UIComboBox();
            this.cmb_ZaplWnSzablonFK = new Janus.Windows.EditControls.UIComboBox();
            this.cmb_ZaplMaSzablonFK = new Janus.Windows.EditControls.UIComboBox();
            this.cmb_WnSzablonFK = new Janus.Windows.EditControls.UIComboBox();
            this.cmb_MaSzablonFK = new Janus.Windows.EditControls.UIComboBox();
            this.chk_ZatwierdzSB = new Janus.Windows.EditControls.UICheckBox();
            this.P_Intro = new System.Windows.Forms.Panel();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.label47 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.chk_pominXXXSB = new Janus.Windows.EditControls.UICheckBox();
            this.Lab_KryteriaFK = new System.Windows.Forms.Label();
            this.Lab_KryteriaFKF = new System.Windows.Forms.Label();
            this.chk_RegulaSzablonFK = new Janus.Windows.EditControls.UICheckBox();
            this.P_RegulaSzablonFK = new System.Windows.Forms.Panel();
            this.label44 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.txt_RegulySzablonFK = new Janus.Windows.GridEX.EditControls.EditBox();
            this.editBox2 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_FragmentKontaRegulaSzablonFK = new Janus.Windows.GridEX.EditControls.EditBox();
            this.editBox3 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label50 = new System.Windows.Forms.Label();
            this.txt_FragmentKontaDoSzablonFK = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_FragmentKontaOdSzablonFK = new Janus.Windows.GridEX.EditControls.EditBox();
            this.chk_MassCollect = new Janus.Windows.EditControls.UICheckBox();
            this.chk_RMaTr = new Janus.Windows.EditControls.UICheckBox();
            this.chk_RWnTr = new Janus.Windows.EditControls.UICheckBox();
            this.chk_PMaTr = new Janus.Windows.EditControls.UICheckBox();
            this.chk_PWnTr = new Janus.Windows.EditControls.UICheckBox();
            this.label54 = new System.Windows.Forms.Label();
            this.txt_RMaTr = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label53 = new System.Windows.Forms.Label();
            this.txt_RWnTr = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label52 = new System.Windows.Forms.Label();
            this.txt_PMaTr = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label51 = new System.Windows.Forms.Label();
            this.txt_PWnTr = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label56 = new System.Windows.Forms.Label();
            this.txt_MaTrR = new Janus.Windows.GridEX.EditControls.EditBox();
            this.chk_MaTrR = new Janus.Windows.EditControls.UICheckBox();
            this.label55 = new System.Windows.Forms.Label();
            this.txt_WnTrR = new Janus.Windows.GridEX.EditControls.EditBox();
            this.chk_WnTrR = new Janus.Windows.EditControls.UICheckBox();
            this.cmb_OpisWyciagu2 = new Janus.Windows.EditControls.UIComboBox();
            this.cmb_OpisWyciagu1 = new Janus.Windows.EditControls.UIComboBox();
            this.label57 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.txt_TrescFK = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label59 = new System.Windows.Forms.Label();
            this.editBox1 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label60 = new System.Windows.Forms.Label();
            this.txt_KontoFKKBDni = new Janus.Windows.GridEX.EditControls.EditBox();
            this.chk_KontoFKKBTr = new Janus.Windows.EditControls.UICheckBox();
            this.cmd_DomyslneKontoBankowe = new Janus.Windows.EditControls.UIButton();
            this.chk_UpperSB = new Janus.Windows.EditControls.UICheckBox();
            this.cmd_PolitykaHasel = new Janus.Windows.EditControls.UIButton();
            this.label61 = new System.Windows.Forms.Label();
            this.cmb_Kodowanie = new Janus.Windows.EditControls.UIComboBox();
            this.P_TrybProgramu = new System.Windows.Forms.Panel();
            this.op_ZnacznikiFK = new Janus.Windows.EditControls.UIRadioButton();
            this.op_Normalny = new Janus.Windows.EditControls.UIRadioButton();
            this.label72 = new System.Windows.Forms.Label();
            this.gr_TrybProgramu = new System.Windows.Forms.GroupBox();
            this.chk_A = new Janus.Windows.EditControls.UICheckBox();
            this.label63 = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.txt_IloscAkceptacji = new System.Windows.Forms.NumericUpDown();
            this.chk_Z = new Janus.Windows.EditControls.UICheckBox();
            this.chk_Y = new Janus.Windows.EditControls.UICheckBox();
            this.chk_X = new Janus.Windows.EditControls.UICheckBox();
            this.chk_W = new Janus.Windows.EditControls.UICheckBox();
            this.chk_U = new Janus.Windows.EditControls.UICheckBox();
            this.chk_T = new Janus.Windows.EditControls.UICheckBox();
            this.chk_S = new Janus.Windows.EditControls.UICheckBox();
            this.chk_R = new Janus.Windows.EditControls.UICheckBox();
            this.chk_Q = new Janus.Windows.EditControls.UICheckBox();
            this.chk_P = new Janus.Windows.EditControls.UICheckBox();
            this.chk_O = new Janus.Windows.EditControls.UICheckBox();
            this.chk_N = new Janus.Windows.EditControls.UICheckBox();
            this.chk_M = new Janus.Windows.EditControls.UICheckBox();
            this.chk_L = new Janus.Windows.EditControls.UICheckBox();
            this.chk_K = new Janus.Windows.EditControls.UICheckBox();
            this.chk_J = new Janus.Windows.EditControls.UICheckBox();
            this.chk_I = new Janus.Windows.EditControls.UICheckBox();
            this.chk_H = new Janus.Windows.EditControls.UICheckBox();
            this.chk_G = new Janus.Windows.EditControls.UICheckBox();
            this.chk_F = new Janus.Windows.EditControls.UICheckBox();
            this.chk_E = new Janus.Windows.EditControls.UICheckBox();
            this.chk_D = new Janus.Windows.EditControls.UICheckBox();
            this.chk_C = new Janus.Windows.EditControls.UICheckBox();
            this.chk_B = new Janus.Windows.EditControls.UICheckBox();
            this.chk_Pusty = new Janus.Windows.EditControls.UICheckBox();
            this.txt_SMTPFirma = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label64 = new System.Windows.Forms.Label();
            this.txt_EmailNazwaFirma = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label68 = new System.Windows.Forms.Label();
            this.txt_EmailFirma = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label67 = new System.Windows.Forms.Label();
            this.txt_HasloFirma = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label66 = new System.Windows.Forms.Label();
            this.txt_LoginFirma = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label65 = new System.Windows.Forms.Label();
            this.cmd_HistoriaZmianUprawnien = new Janus.Windows.EditControls.UIButton();
            this.chk_EnterInterBersokSB = new Janus.Windows.EditControls.UICheckBox();
            this.chk_SzKNaMinus = new Janus.Windows.EditControls.UICheckBox();
            this.txt_ParametrFK = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label69 = new System.Windows.Forms.Label();
            this.txt_UprawnieniaTypyDokumentow = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label70 = new System.Windows.Forms.Label();
            this.chk_PodzielPozycjeZgrupowaneSB = new Janus.Windows.EditControls.UICheckBox();
            this.groupBoxKsiegowaniaRownolegle = new System.Windows.Forms.GroupBox();
            this.op_Automatyczne = new Janus.Windows.EditControls.UIRadioButton();
            this.op_Reczne = new Janus.Windows.EditControls.UIRadioButton();
            this.chk_NazwaKontrahenta = new Janus.Windows.EditControls.UICheckBox();
            this.label73 = new System.Windows.Forms.Label();
            this.cmb_znacznik = new Janus.Windows.EditControls.UIComboBox();
            this.Obrazki2 = new System.Windows.Forms.ImageList();
            this.uiButton1 = new Janus.Windows.EditControls.UIButton();
            this.LabelUzytkownicy = new System.Windows.Forms.Label();
            this.lbl_BankOnLine = new System.Windows.Forms.Label();
            this.cmb_BankOnLine = new Janus.Windows.EditControls.UIComboBox();
            this.label74 = new System.Windows.Forms.Label();
            this.cmb_kosztyPrzelewu = new Janus.Windows.EditControls.UIComboBox();
            this.cb_LogowanieZintegrowane = new System.Windows.Forms.CheckBox();
            this.p_UstawieniaUzytkownika = new System.Windows.Forms.Panel();
            this.label75 = new System.Windows.Forms.Label();
            this.label77 = new System.Windows.Forms.Label();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.Przelewy = new System.Windows.Forms.TabPage();
            this.cb_FiltryPrzelewow = new System.Windows.Forms.CheckBox();
            this.cmd_ZapiszUstawieniaUzytkownika = new Janus.Windows.EditControls.UIButton();
            this.cmd_EdytujUstawienieUzytkownika = new Janus.Windows.EditControls.UIButton();
            this.chk_czySP = new Janus.Windows.EditControls.UICheckBox();
            this.multiColumnCmbKontoBankowe = new Janus.Windows.GridEX.EditControls.MultiColumnCombo();
            this.grbx_SplitPayment = new System.Windows.Forms.GroupBox();
            this.etykieta_nazwaBanku = new System.Windows.Forms.Label();
            this.Lab_BankEdit = new System.Windows.Forms.Label();
            this.etykieta_konto = new System.Windows.Forms.Label();
            this.Lab_KontoEdit = new System.Windows.Forms.Label();
            this.tabSystemBankowy = new System.Windows.Forms.TabControl();
            this.tabPrzelewy = new System.Windows.Forms.TabPage();
            this.tabWyciagi = new System.Windows.Forms.TabPage();
            this.label71 = new System.Windows.Forms.Label();
            this.cmb_DataWyciagu = new Janus.Windows.EditControls.UIComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chk_P_Nazwa = new System.Windows.Forms.CheckBox();
            this.chk_P_User = new System.Windows.Forms.CheckBox();
            this.chk_P_Data = new System.Windows.Forms.CheckBox();
            this.chk_P_Standard = new System.Windows.Forms.CheckBox();
            this.Op_Sage50c = new Janus.Windows.EditControls.UIRadioButton();
            this.label24 = new System.Windows.Forms.Label();
            this.txt_PodzialWyciagu = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label76 = new System.Windows.Forms.Label();
            this.label78 = new System.Windows.Forms.Label();
            this.myCheckBox1 = new MyCheckBox();
            this.cb_UprawnieniaDoKont = new MyCheckBox();
            this.label79 = new System.Windows.Forms.Label();
            this.chk_Rownolegle2SzablonFK = new Janus.Windows.EditControls.UICheckBox();
            this.P_Rownolegle2SzablonFK = new System.Windows.Forms.Panel();
            this.label80 = new System.Windows.Forms.Label();
            this.txt_Ma2TrR = new Janus.Windows.GridEX.EditControls.EditBox();
            this.chk_Ma2TrR = new Janus.Windows.EditControls.UICheckBox();
            this.label81 = new System.Windows.Forms.Label();
            this.txt_Wn2TrR = new Janus.Windows.GridEX.EditControls.EditBox();
            this.chk_Wn2TrR = new Janus.Windows.EditControls.UICheckBox();
            this.cmb_Ma2SzablonFK = new Janus.Windows.EditControls.UIComboBox();
            this.cmb_Wn2SzablonFK = new Janus.Windows.EditControls.UIComboBox();
            this.editBox6 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label82 = new System.Windows.Forms.Label();
            this.label83 = new System.Windows.Forms.Label();
            this.editBox7 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.cmb_PominSprawdzanieBialejListy = new System.Windows.Forms.CheckBox();
            this.chk_PominSprawdzanieBialejListyFK = new System.Windows.Forms.CheckBox();
            this.Diagnostyka = new System.Windows.Forms.TabPage();
            this.cmd_Log = new Janus.Windows.EditControls.UIButton();
            this.cb_log = new System.Windows.Forms.CheckBox();
            this.Wyciągi = new System.Windows.Forms.TabPage();
            this.cb_rozlicz_po_id_tr = new System.Windows.Forms.CheckBox();
            this.Rozrachunki = new System.Windows.Forms.TabPage();
            this.cb_ZezwolNaNaleznosciZRozrachunkow = new System.Windows.Forms.CheckBox();
            this.cb_VatzRej = new System.Windows.Forms.CheckBox();
            this.cb_PrzecinekSP_VAT = new System.Windows.Forms.CheckBox();
            this.cb_UkryjRozlZNB = new System.Windows.Forms.CheckBox();
            this.P_LORLARIA = new System.Windows.Forms.Panel();
            this.label85 = new System.Windows.Forms.Label();
            this.label84 = new System.Windows.Forms.Label();
            this.txt_Endpoint_LORLARIA = new Janus.Windows.GridEX.EditControls.EditBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.txt_Guid_LORLARIA = new Janus.Windows.GridEX.EditControls.EditBox();
            this.cmd_Anuluj_LORLARIA = new Janus.Windows.EditControls.UIButton();
            this.cmd_Zapisz_LORLARIA = new Janus.Windows.EditControls.UIButton();
            this.cmd_edytuj_LORLARIA = new Janus.Windows.EditControls.UIButton();
            this.cmd_test_LORLARIA = new Janus.Windows.EditControls.UIButton();
            this.cb_CheckBoxWOknieRozrachunkow = new System.Windows.Forms.CheckBox();
            this.chk_kontoZTransakcji = new Janus.Windows.EditControls.UICheckBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.P_UstawieniaAplikacji = new System.Windows.Forms.Panel();
            this.cmd_wskazplik = new System.Windows.Forms.Button();
            this.txt_SciezkaLicencjiKoniguracji = new System.Windows.Forms.TextBox();
            this.label88 = new System.Windows.Forms.Label();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.cmd_edytujUstawieniaAplikacji = new Janus.Windows.EditControls.UIButton();
            this.cmd_ZapisUstawieniaAplikacji = new Janus.Windows.EditControls.UIButton();
            this.label86 = new System.Windows.Forms.Label();
            this.label87 = new System.Windows.Forms.Label();
            this.chk_RozliczajFIFO = new Janus.Windows.EditControls.UICheckBox();
            this.chk_ComboRachunekKH = new System.Windows.Forms.CheckBox();
            this.chk_ZobowiazaniaWindykacja = new System.Windows.Forms.CheckBox();
            this.chk_email_z_wymiaru_kh = new System.Windows.Forms.CheckBox();
            this.cmb_Email_z_Wymiaru_KH = new System.Windows.Forms.ComboBox();
            this.uiButton2 = new Janus.Windows.EditControls.UIButton();
            this.chk_NiePokazujST_BL = new System.Windows.Forms.CheckBox();
            this.cb_wlaczObviRo = new System.Windows.Forms.CheckBox();
            this.label89 = new System.Windows.Forms.Label();
            this.editBox4 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_NrDokumentuFK = new Janus.Windows.GridEX.EditControls.EditBox();
            this.SuspendLayout();
            // 
            // Obrazki
            // 
            // 
            // P_Czysty
            // 
            this.P_Czysty.Name = "P_Czysty";
            this.P_Czysty.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.P_Czysty);
            // 
            // ExBar
            // 
            this.ExBar.Name = "ExBar";
            this.ExBar.Size = new System.Drawing.Size(200, 120);
            this.P_Uklad.Controls.Add(this.ExBar);
            // 
            // containerControl1
            // 
            this.containerControl1.Name = "containerControl1";
            this.containerControl1.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.containerControl1);
            // 
            // splitter1
            // 
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.splitter1);
            // 
            // label3
            // 
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(160, 23);
            this.label3.Text = "label3";
            this.P_Uklad.Controls.Add(this.label3);
            // 
            // label2
            // 
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(160, 23);
            this.label2.Text = "label2";
            this.P_Uklad.Controls.Add(this.label2);
            // 
            // label1
            // 
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 23);
            this.label1.Text = "label1";
            this.P_Uklad.Controls.Add(this.label1);
            // 
            // cmd_zapisz_uzytkownik
            // 
            this.cmd_zapisz_uzytkownik.Name = "cmd_zapisz_uzytkownik";
            this.cmd_zapisz_uzytkownik.Size = new System.Drawing.Size(160, 23);
            this.cmd_zapisz_uzytkownik.Text = "cmd_zapisz_uzytkownik";
            this.P_Uklad.Controls.Add(this.cmd_zapisz_uzytkownik);
            // 
            // txt_login
            // 
            this.txt_login.Name = "txt_login";
            this.txt_login.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_login);
            // 
            // txt_imie
            // 
            this.txt_imie.Name = "txt_imie";
            this.txt_imie.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_imie);
            // 
            // txt_nazwisko
            // 
            this.txt_nazwisko.Name = "txt_nazwisko";
            this.txt_nazwisko.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_nazwisko);
            // 
            // Lab_UserInfo
            // 
            this.Lab_UserInfo.Name = "Lab_UserInfo";
            this.Lab_UserInfo.Size = new System.Drawing.Size(160, 23);
            this.Lab_UserInfo.Text = "Lab_UserInfo";
            this.P_Uklad.Controls.Add(this.Lab_UserInfo);
            // 
            // P_UzytkownicySzczegol
            // 
            this.P_UzytkownicySzczegol.Name = "P_UzytkownicySzczegol";
            this.P_UzytkownicySzczegol.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.P_UzytkownicySzczegol);
            // 
            // cmd_haslo
            // 
            this.cmd_haslo.Name = "cmd_haslo";
            this.cmd_haslo.Size = new System.Drawing.Size(160, 23);
            this.cmd_haslo.Text = "cmd_haslo";
            this.P_Uklad.Controls.Add(this.cmd_haslo);
            // 
            // Lab_IdUsera
            // 
            this.Lab_IdUsera.Name = "Lab_IdUsera";
            this.Lab_IdUsera.Size = new System.Drawing.Size(160, 23);
            this.Lab_IdUsera.Text = "Lab_IdUsera";
            this.P_Uklad.Controls.Add(this.Lab_IdUsera);
            // 
            // label4
            // 
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(160, 23);
            this.label4.Text = "label4";
            this.P_Uklad.Controls.Add(this.label4);
            // 
            // txt_stanowisko
            // 
            this.txt_stanowisko.Name = "txt_stanowisko";
            this.txt_stanowisko.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_stanowisko);
            // 
            // P_Uzytkownicy
            // 
            this.P_Uzytkownicy.Name = "P_Uzytkownicy";
            this.P_Uzytkownicy.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.P_Uzytkownicy);
            // 
            // gridEX1
            // 
            this.gridEX1.Name = "gridEX1";
            this.gridEX1.Size = new System.Drawing.Size(760, 260);
            this.P_Uklad.Controls.Add(this.gridEX1);
            // 
            // cmd_szczegolUzytkownik
            // 
            this.cmd_szczegolUzytkownik.Name = "cmd_szczegolUzytkownik";
            this.cmd_szczegolUzytkownik.Size = new System.Drawing.Size(160, 23);
            this.cmd_szczegolUzytkownik.Text = "cmd_szczegolUzytkownik";
            this.P_Uklad.Controls.Add(this.cmd_szczegolUzytkownik);
            // 
            // cmd_usun
            // 
            this.cmd_usun.Name = "cmd_usun";
            this.cmd_usun.Size = new System.Drawing.Size(160, 23);
            this.cmd_usun.Text = "cmd_usun";
            this.P_Uklad.Controls.Add(this.cmd_usun);
            // 
            // cmd_dodaj
            // 
            this.cmd_dodaj.Name = "cmd_dodaj";
            this.cmd_dodaj.Size = new System.Drawing.Size(160, 23);
            this.cmd_dodaj.Text = "cmd_dodaj";
            this.P_Uklad.Controls.Add(this.cmd_dodaj);
            // 
            // cmd_Lista_uzytkownicy
            // 
            this.cmd_Lista_uzytkownicy.Name = "cmd_Lista_uzytkownicy";
            this.cmd_Lista_uzytkownicy.Size = new System.Drawing.Size(160, 23);
            this.cmd_Lista_uzytkownicy.Text = "cmd_Lista_uzytkownicy";
            this.P_Uklad.Controls.Add(this.cmd_Lista_uzytkownicy);
            // 
            // cmd_uprawnienia
            // 
            this.cmd_uprawnienia.Name = "cmd_uprawnienia";
            this.cmd_uprawnienia.Size = new System.Drawing.Size(160, 23);
            this.cmd_uprawnienia.Text = "cmd_uprawnienia";
            this.P_Uklad.Controls.Add(this.cmd_uprawnienia);
            // 
            // P_UzytkownicyUprawnienia
            // 
            this.P_UzytkownicyUprawnienia.Name = "P_UzytkownicyUprawnienia";
            this.P_UzytkownicyUprawnienia.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.P_UzytkownicyUprawnienia);
            // 
            // Drzewko_UzytkownicyUprawnienia
            // 
            this.Drzewko_UzytkownicyUprawnienia.Name = "Drzewko_UzytkownicyUprawnienia";
            this.Drzewko_UzytkownicyUprawnienia.Size = new System.Drawing.Size(240, 260);
            this.P_Uklad.Controls.Add(this.Drzewko_UzytkownicyUprawnienia);
            // 
            // Lab_UserInfoUprawnienia
            // 
            this.Lab_UserInfoUprawnienia.Name = "Lab_UserInfoUprawnienia";
            this.Lab_UserInfoUprawnienia.Size = new System.Drawing.Size(160, 23);
            this.Lab_UserInfoUprawnienia.Text = "Lab_UserInfoUprawnienia";
            this.P_Uklad.Controls.Add(this.Lab_UserInfoUprawnienia);
            // 
            // Lab_IdUseraUprawnienia
            // 
            this.Lab_IdUseraUprawnienia.Name = "Lab_IdUseraUprawnienia";
            this.Lab_IdUseraUprawnienia.Size = new System.Drawing.Size(160, 23);
            this.Lab_IdUseraUprawnienia.Text = "Lab_IdUseraUprawnienia";
            this.P_Uklad.Controls.Add(this.Lab_IdUseraUprawnienia);
            // 
            // cmd_ZapiszUzytkownikUprawnienia
            // 
            this.cmd_ZapiszUzytkownikUprawnienia.Name = "cmd_ZapiszUzytkownikUprawnienia";
            this.cmd_ZapiszUzytkownikUprawnienia.Size = new System.Drawing.Size(160, 23);
            this.cmd_ZapiszUzytkownikUprawnienia.Text = "cmd_ZapiszUzytkownikUprawnienia";
            this.P_Uklad.Controls.Add(this.cmd_ZapiszUzytkownikUprawnienia);
            // 
            // cmd_uzytkownicy_powrot
            // 
            this.cmd_uzytkownicy_powrot.Name = "cmd_uzytkownicy_powrot";
            this.cmd_uzytkownicy_powrot.Size = new System.Drawing.Size(160, 23);
            this.cmd_uzytkownicy_powrot.Text = "cmd_uzytkownicy_powrot";
            this.P_Uklad.Controls.Add(this.cmd_uzytkownicy_powrot);
            // 
            // P_Integracja
            // 
            this.P_Integracja.Name = "P_Integracja";
            this.P_Integracja.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.P_Integracja);
            // 
            // Op_FK
            // 
            this.Op_FK.Name = "Op_FK";
            this.Op_FK.Size = new System.Drawing.Size(160, 23);
            this.Op_FK.Text = "Op_FK";
            this.P_Uklad.Controls.Add(this.Op_FK);
            // 
            // Op_FKF
            // 
            this.Op_FKF.Name = "Op_FKF";
            this.Op_FKF.Size = new System.Drawing.Size(160, 23);
            this.Op_FKF.Text = "Op_FKF";
            this.P_Uklad.Controls.Add(this.Op_FKF);
            // 
            // cmd_anuluj_integracja
            // 
            this.cmd_anuluj_integracja.Name = "cmd_anuluj_integracja";
            this.cmd_anuluj_integracja.Size = new System.Drawing.Size(160, 23);
            this.cmd_anuluj_integracja.Text = "cmd_anuluj_integracja";
            this.P_Uklad.Controls.Add(this.cmd_anuluj_integracja);
            // 
            // cmd_zapisz_integracja
            // 
            this.cmd_zapisz_integracja.Name = "cmd_zapisz_integracja";
            this.cmd_zapisz_integracja.Size = new System.Drawing.Size(160, 23);
            this.cmd_zapisz_integracja.Text = "cmd_zapisz_integracja";
            this.P_Uklad.Controls.Add(this.cmd_zapisz_integracja);
            // 
            // label5
            // 
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(160, 23);
            this.label5.Text = "label5";
            this.P_Uklad.Controls.Add(this.label5);
            // 
            // Lab_BazaFKF
            // 
            this.Lab_BazaFKF.Name = "Lab_BazaFKF";
            this.Lab_BazaFKF.Size = new System.Drawing.Size(160, 23);
            this.Lab_BazaFKF.Text = "Lab_BazaFKF";
            this.P_Uklad.Controls.Add(this.Lab_BazaFKF);
            // 
            // label7
            // 
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(160, 23);
            this.label7.Text = "label7";
            this.P_Uklad.Controls.Add(this.label7);
            // 
            // label8
            // 
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(160, 23);
            this.label8.Text = "label8";
            this.P_Uklad.Controls.Add(this.label8);
            // 
            // label9
            // 
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(160, 23);
            this.label9.Text = "label9";
            this.P_Uklad.Controls.Add(this.label9);
            // 
            // Lab_ServerFKF
            // 
            this.Lab_ServerFKF.Name = "Lab_ServerFKF";
            this.Lab_ServerFKF.Size = new System.Drawing.Size(160, 23);
            this.Lab_ServerFKF.Text = "Lab_ServerFKF";
            this.P_Uklad.Controls.Add(this.Lab_ServerFKF);
            // 
            // Lab_UserFKF
            // 
            this.Lab_UserFKF.Name = "Lab_UserFKF";
            this.Lab_UserFKF.Size = new System.Drawing.Size(160, 23);
            this.Lab_UserFKF.Text = "Lab_UserFKF";
            this.P_Uklad.Controls.Add(this.Lab_UserFKF);
            // 
            // Lab_HasloFKF
            // 
            this.Lab_HasloFKF.Name = "Lab_HasloFKF";
            this.Lab_HasloFKF.Size = new System.Drawing.Size(160, 23);
            this.Lab_HasloFKF.Text = "Lab_HasloFKF";
            this.P_Uklad.Controls.Add(this.Lab_HasloFKF);
            // 
            // Lab_UserSV
            // 
            this.Lab_UserSV.Name = "Lab_UserSV";
            this.Lab_UserSV.Size = new System.Drawing.Size(160, 23);
            this.Lab_UserSV.Text = "Lab_UserSV";
            this.P_Uklad.Controls.Add(this.Lab_UserSV);
            // 
            // Lab_HasloSV
            // 
            this.Lab_HasloSV.Name = "Lab_HasloSV";
            this.Lab_HasloSV.Size = new System.Drawing.Size(160, 23);
            this.Lab_HasloSV.Text = "Lab_HasloSV";
            this.P_Uklad.Controls.Add(this.Lab_HasloSV);
            // 
            // Lab_InfoFKF
            // 
            this.Lab_InfoFKF.Name = "Lab_InfoFKF";
            this.Lab_InfoFKF.Size = new System.Drawing.Size(160, 23);
            this.Lab_InfoFKF.Text = "Lab_InfoFKF";
            this.P_Uklad.Controls.Add(this.Lab_InfoFKF);
            // 
            // cmd_definiuj_FKF
            // 
            this.cmd_definiuj_FKF.Name = "cmd_definiuj_FKF";
            this.cmd_definiuj_FKF.Size = new System.Drawing.Size(160, 23);
            this.cmd_definiuj_FKF.Text = "cmd_definiuj_FKF";
            this.P_Uklad.Controls.Add(this.cmd_definiuj_FKF);
            // 
            // label13
            // 
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(160, 23);
            this.label13.Text = "label13";
            this.P_Uklad.Controls.Add(this.label13);
            // 
            // label14
            // 
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(160, 23);
            this.label14.Text = "label14";
            this.P_Uklad.Controls.Add(this.label14);
            // 
            // label17
            // 
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(160, 23);
            this.label17.Text = "label17";
            this.P_Uklad.Controls.Add(this.label17);
            // 
            // Lab_InfoFK
            // 
            this.Lab_InfoFK.Name = "Lab_InfoFK";
            this.Lab_InfoFK.Size = new System.Drawing.Size(160, 23);
            this.Lab_InfoFK.Text = "Lab_InfoFK";
            this.P_Uklad.Controls.Add(this.Lab_InfoFK);
            // 
            // Lab_HasloFK
            // 
            this.Lab_HasloFK.Name = "Lab_HasloFK";
            this.Lab_HasloFK.Size = new System.Drawing.Size(160, 23);
            this.Lab_HasloFK.Text = "Lab_HasloFK";
            this.P_Uklad.Controls.Add(this.Lab_HasloFK);
            // 
            // Lab_UserFK
            // 
            this.Lab_UserFK.Name = "Lab_UserFK";
            this.Lab_UserFK.Size = new System.Drawing.Size(160, 23);
            this.Lab_UserFK.Text = "Lab_UserFK";
            this.P_Uklad.Controls.Add(this.Lab_UserFK);
            // 
            // Lab_BazaFK
            // 
            this.Lab_BazaFK.Name = "Lab_BazaFK";
            this.Lab_BazaFK.Size = new System.Drawing.Size(160, 23);
            this.Lab_BazaFK.Text = "Lab_BazaFK";
            this.P_Uklad.Controls.Add(this.Lab_BazaFK);
            // 
            // P_IntegracjaFK
            // 
            this.P_IntegracjaFK.Name = "P_IntegracjaFK";
            this.P_IntegracjaFK.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.P_IntegracjaFK);
            // 
            // P_IntegracjaFKF
            // 
            this.P_IntegracjaFKF.Name = "P_IntegracjaFKF";
            this.P_IntegracjaFKF.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.P_IntegracjaFKF);
            // 
            // cmd_definiuj_FK
            // 
            this.cmd_definiuj_FK.Name = "cmd_definiuj_FK";
            this.cmd_definiuj_FK.Size = new System.Drawing.Size(160, 23);
            this.cmd_definiuj_FK.Text = "cmd_definiuj_FK";
            this.P_Uklad.Controls.Add(this.cmd_definiuj_FK);
            // 
            // P_IntegracjaPliki
            // 
            this.P_IntegracjaPliki.Name = "P_IntegracjaPliki";
            this.P_IntegracjaPliki.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.P_IntegracjaPliki);
            // 
            // cmd_AnulujIntergracjaPliki
            // 
            this.cmd_AnulujIntergracjaPliki.Name = "cmd_AnulujIntergracjaPliki";
            this.cmd_AnulujIntergracjaPliki.Size = new System.Drawing.Size(160, 23);
            this.cmd_AnulujIntergracjaPliki.Text = "cmd_AnulujIntergracjaPliki";
            this.P_Uklad.Controls.Add(this.cmd_AnulujIntergracjaPliki);
            // 
            // cmd_ZapiszIntegracjaPliki
            // 
            this.cmd_ZapiszIntegracjaPliki.Name = "cmd_ZapiszIntegracjaPliki";
            this.cmd_ZapiszIntegracjaPliki.Size = new System.Drawing.Size(160, 23);
            this.cmd_ZapiszIntegracjaPliki.Text = "cmd_ZapiszIntegracjaPliki";
            this.P_Uklad.Controls.Add(this.cmd_ZapiszIntegracjaPliki);
            // 
            // label6
            // 
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(160, 23);
            this.label6.Text = "label6";
            this.P_Uklad.Controls.Add(this.label6);
            // 
            // txt_IntegracjaPliki
            // 
            this.txt_IntegracjaPliki.Name = "txt_IntegracjaPliki";
            this.txt_IntegracjaPliki.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_IntegracjaPliki);
            // 
            // cmd_FindIntegracjaPliki
            // 
            this.cmd_FindIntegracjaPliki.Name = "cmd_FindIntegracjaPliki";
            this.cmd_FindIntegracjaPliki.Size = new System.Drawing.Size(160, 23);
            this.cmd_FindIntegracjaPliki.Text = "cmd_FindIntegracjaPliki";
            this.P_Uklad.Controls.Add(this.cmd_FindIntegracjaPliki);
            // 
            // FolderBrowserDialog
            // 
            // 
            // P_SystemyBankowe
            // 
            this.P_SystemyBankowe.Name = "P_SystemyBankowe";
            this.P_SystemyBankowe.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.P_SystemyBankowe);
            // 
            // cmd_SzczegolySB
            // 
            this.cmd_SzczegolySB.Name = "cmd_SzczegolySB";
            this.cmd_SzczegolySB.Size = new System.Drawing.Size(160, 23);
            this.cmd_SzczegolySB.Text = "cmd_SzczegolySB";
            this.P_Uklad.Controls.Add(this.cmd_SzczegolySB);
            // 
            // cmd_usunSB
            // 
            this.cmd_usunSB.Name = "cmd_usunSB";
            this.cmd_usunSB.Size = new System.Drawing.Size(160, 23);
            this.cmd_usunSB.Text = "cmd_usunSB";
            this.P_Uklad.Controls.Add(this.cmd_usunSB);
            // 
            // cmd_dodajSB
            // 
            this.cmd_dodajSB.Name = "cmd_dodajSB";
            this.cmd_dodajSB.Size = new System.Drawing.Size(160, 23);
            this.cmd_dodajSB.Text = "cmd_dodajSB";
            this.P_Uklad.Controls.Add(this.cmd_dodajSB);
            // 
            // gridEX2
            // 
            this.gridEX2.Name = "gridEX2";
            this.gridEX2.Size = new System.Drawing.Size(760, 260);
            this.P_Uklad.Controls.Add(this.gridEX2);
            // 
            // P_SystemyBankowe_Szczegol
            // 
            this.P_SystemyBankowe_Szczegol.Name = "P_SystemyBankowe_Szczegol";
            this.P_SystemyBankowe_Szczegol.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.P_SystemyBankowe_Szczegol);
            // 
            // label11
            // 
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(160, 23);
            this.label11.Text = "label11";
            this.P_Uklad.Controls.Add(this.label11);
            // 
            // label12
            // 
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(160, 23);
            this.label12.Text = "label12";
            this.P_Uklad.Controls.Add(this.label12);
            // 
            // txt_PlikWyciagowSB
            // 
            this.txt_PlikWyciagowSB.Name = "txt_PlikWyciagowSB";
            this.txt_PlikWyciagowSB.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_PlikWyciagowSB);
            // 
            // Lab_PlikWyciagowSB
            // 
            this.Lab_PlikWyciagowSB.Name = "Lab_PlikWyciagowSB";
            this.Lab_PlikWyciagowSB.Size = new System.Drawing.Size(160, 23);
            this.Lab_PlikWyciagowSB.Text = "Lab_PlikWyciagowSB";
            this.P_Uklad.Controls.Add(this.Lab_PlikWyciagowSB);
            // 
            // labeL111
            // 
            this.labeL111.Name = "labeL111";
            this.labeL111.Size = new System.Drawing.Size(160, 23);
            this.labeL111.Text = "labeL111";
            this.P_Uklad.Controls.Add(this.labeL111);
            // 
            // txt_KatalogZapisuSB
            // 
            this.txt_KatalogZapisuSB.Name = "txt_KatalogZapisuSB";
            this.txt_KatalogZapisuSB.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_KatalogZapisuSB);
            // 
            // txt_NazwaSB
            // 
            this.txt_NazwaSB.Name = "txt_NazwaSB";
            this.txt_NazwaSB.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_NazwaSB);
            // 
            // cmd_FindPlikWyciagowSB
            // 
            this.cmd_FindPlikWyciagowSB.Name = "cmd_FindPlikWyciagowSB";
            this.cmd_FindPlikWyciagowSB.Size = new System.Drawing.Size(160, 23);
            this.cmd_FindPlikWyciagowSB.Text = "cmd_FindPlikWyciagowSB";
            this.P_Uklad.Controls.Add(this.cmd_FindPlikWyciagowSB);
            // 
            // Op_PytajOPlikSB
            // 
            this.Op_PytajOPlikSB.Name = "Op_PytajOPlikSB";
            this.Op_PytajOPlikSB.Size = new System.Drawing.Size(160, 23);
            this.Op_PytajOPlikSB.Text = "Op_PytajOPlikSB";
            this.P_Uklad.Controls.Add(this.Op_PytajOPlikSB);
            // 
            // Op_ZdefiniowanyPlikSB
            // 
            this.Op_ZdefiniowanyPlikSB.Name = "Op_ZdefiniowanyPlikSB";
            this.Op_ZdefiniowanyPlikSB.Size = new System.Drawing.Size(160, 23);
            this.Op_ZdefiniowanyPlikSB.Text = "Op_ZdefiniowanyPlikSB";
            this.P_Uklad.Controls.Add(this.Op_ZdefiniowanyPlikSB);
            // 
            // Lab_InfoSB
            // 
            this.Lab_InfoSB.Name = "Lab_InfoSB";
            this.Lab_InfoSB.Size = new System.Drawing.Size(160, 23);
            this.Lab_InfoSB.Text = "Lab_InfoSB";
            this.P_Uklad.Controls.Add(this.Lab_InfoSB);
            // 
            // cmd_ListaSB
            // 
            this.cmd_ListaSB.Name = "cmd_ListaSB";
            this.cmd_ListaSB.Size = new System.Drawing.Size(160, 23);
            this.cmd_ListaSB.Text = "cmd_ListaSB";
            this.P_Uklad.Controls.Add(this.cmd_ListaSB);
            // 
            // cmd_ZapiszSB
            // 
            this.cmd_ZapiszSB.Name = "cmd_ZapiszSB";
            this.cmd_ZapiszSB.Size = new System.Drawing.Size(160, 23);
            this.cmd_ZapiszSB.Text = "cmd_ZapiszSB";
            this.P_Uklad.Controls.Add(this.cmd_ZapiszSB);
            // 
            // Lab_IdSB
            // 
            this.Lab_IdSB.Name = "Lab_IdSB";
            this.Lab_IdSB.Size = new System.Drawing.Size(160, 23);
            this.Lab_IdSB.Text = "Lab_IdSB";
            this.P_Uklad.Controls.Add(this.Lab_IdSB);
            // 
            // cmd_FindKatalogZapisuSB
            // 
            this.cmd_FindKatalogZapisuSB.Name = "cmd_FindKatalogZapisuSB";
            this.cmd_FindKatalogZapisuSB.Size = new System.Drawing.Size(160, 23);
            this.cmd_FindKatalogZapisuSB.Text = "cmd_FindKatalogZapisuSB";
            this.P_Uklad.Controls.Add(this.cmd_FindKatalogZapisuSB);
            // 
            // OpenFileDialog
            // 
            // 
            // cmb_SystemyBankoweSB
            // 
            this.cmb_SystemyBankoweSB.Name = "cmb_SystemyBankoweSB";
            this.cmb_SystemyBankoweSB.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.cmb_SystemyBankoweSB);
            this.cmb_SystemyBankoweSB.Items.Add("Bankowość on-line");
            this.cmb_SystemyBankoweSB.Items.Add("Format użytkownika");
            this.cmb_SystemyBankoweSB.Items.Add("SEPA ING");
            this.cmb_SystemyBankoweSB.Items.Add("SEPA Mbank");
            this.cmb_SystemyBankoweSB.Items.Add("Deutsche BundesBank");
            this.cmb_SystemyBankoweSB.Items.Add("Deutsche Bank Polska");
            this.cmb_SystemyBankoweSB.Items.Add("BNP Coupa");
            // 
            // gridEX3
            // 
            this.gridEX3.Name = "gridEX3";
            this.gridEX3.Size = new System.Drawing.Size(760, 260);
            this.P_Uklad.Controls.Add(this.gridEX3);
            // 
            // cmd_SzczegolyKB
            // 
            this.cmd_SzczegolyKB.Name = "cmd_SzczegolyKB";
            this.cmd_SzczegolyKB.Size = new System.Drawing.Size(160, 23);
            this.cmd_SzczegolyKB.Text = "cmd_SzczegolyKB";
            this.P_Uklad.Controls.Add(this.cmd_SzczegolyKB);
            // 
            // cmd_UsunKB
            // 
            this.cmd_UsunKB.Name = "cmd_UsunKB";
            this.cmd_UsunKB.Size = new System.Drawing.Size(160, 23);
            this.cmd_UsunKB.Text = "cmd_UsunKB";
            this.P_Uklad.Controls.Add(this.cmd_UsunKB);
            // 
            // cmd_DodajKB
            // 
            this.cmd_DodajKB.Name = "cmd_DodajKB";
            this.cmd_DodajKB.Size = new System.Drawing.Size(160, 23);
            this.cmd_DodajKB.Text = "cmd_DodajKB";
            this.P_Uklad.Controls.Add(this.cmd_DodajKB);
            // 
            // cmd_SynchronizujKB
            // 
            this.cmd_SynchronizujKB.Name = "cmd_SynchronizujKB";
            this.cmd_SynchronizujKB.Size = new System.Drawing.Size(160, 23);
            this.cmd_SynchronizujKB.Text = "cmd_SynchronizujKB";
            this.P_Uklad.Controls.Add(this.cmd_SynchronizujKB);
            // 
            // P_KontaBankowe
            // 
            this.P_KontaBankowe.Name = "P_KontaBankowe";
            this.P_KontaBankowe.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.P_KontaBankowe);
            // 
            // P_KontaBankoweSzczegol
            // 
            this.P_KontaBankoweSzczegol.Name = "P_KontaBankoweSzczegol";
            this.P_KontaBankoweSzczegol.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.P_KontaBankoweSzczegol);
            // 
            // cmd_ListaKB
            // 
            this.cmd_ListaKB.Name = "cmd_ListaKB";
            this.cmd_ListaKB.Size = new System.Drawing.Size(160, 23);
            this.cmd_ListaKB.Text = "cmd_ListaKB";
            this.P_Uklad.Controls.Add(this.cmd_ListaKB);
            // 
            // label10
            // 
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(160, 23);
            this.label10.Text = "label10";
            this.P_Uklad.Controls.Add(this.label10);
            // 
            // label15
            // 
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(160, 23);
            this.label15.Text = "label15";
            this.P_Uklad.Controls.Add(this.label15);
            // 
            // label16
            // 
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(160, 23);
            this.label16.Text = "label16";
            this.P_Uklad.Controls.Add(this.label16);
            // 
            // label18
            // 
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(160, 23);
            this.label18.Text = "label18";
            this.P_Uklad.Controls.Add(this.label18);
            // 
            // cmd_ZapiszKB
            // 
            this.cmd_ZapiszKB.Name = "cmd_ZapiszKB";
            this.cmd_ZapiszKB.Size = new System.Drawing.Size(160, 23);
            this.cmd_ZapiszKB.Text = "cmd_ZapiszKB";
            this.P_Uklad.Controls.Add(this.cmd_ZapiszKB);
            // 
            // Lab_InfoKB
            // 
            this.Lab_InfoKB.Name = "Lab_InfoKB";
            this.Lab_InfoKB.Size = new System.Drawing.Size(160, 23);
            this.Lab_InfoKB.Text = "Lab_InfoKB";
            this.P_Uklad.Controls.Add(this.Lab_InfoKB);
            // 
            // Lab_IdKB
            // 
            this.Lab_IdKB.Name = "Lab_IdKB";
            this.Lab_IdKB.Size = new System.Drawing.Size(160, 23);
            this.Lab_IdKB.Text = "Lab_IdKB";
            this.P_Uklad.Controls.Add(this.Lab_IdKB);
            // 
            // cmb_SystemBankowyKB
            // 
            this.cmb_SystemBankowyKB.Name = "cmb_SystemBankowyKB";
            this.cmb_SystemBankowyKB.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.cmb_SystemBankowyKB);
            // 
            // txt_NazwaBankuKB
            // 
            this.txt_NazwaBankuKB.Name = "txt_NazwaBankuKB";
            this.txt_NazwaBankuKB.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_NazwaBankuKB);
            // 
            // txt_KontoBankoweKB
            // 
            this.txt_KontoBankoweKB.Name = "txt_KontoBankoweKB";
            this.txt_KontoBankoweKB.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_KontoBankoweKB);
            // 
            // txt_SymbolKB
            // 
            this.txt_SymbolKB.Name = "txt_SymbolKB";
            this.txt_SymbolKB.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_SymbolKB);
            // 
            // label19
            // 
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(160, 23);
            this.label19.Text = "label19";
            this.P_Uklad.Controls.Add(this.label19);
            // 
            // txt_KrajKB
            // 
            this.txt_KrajKB.Name = "txt_KrajKB";
            this.txt_KrajKB.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_KrajKB);
            // 
            // label20
            // 
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(160, 23);
            this.label20.Text = "label20";
            this.P_Uklad.Controls.Add(this.label20);
            // 
            // txt_MiastoKB
            // 
            this.txt_MiastoKB.Name = "txt_MiastoKB";
            this.txt_MiastoKB.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_MiastoKB);
            // 
            // txt_UlicaKB
            // 
            this.txt_UlicaKB.Name = "txt_UlicaKB";
            this.txt_UlicaKB.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_UlicaKB);
            // 
            // label21
            // 
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(160, 23);
            this.label21.Text = "label21";
            this.P_Uklad.Controls.Add(this.label21);
            // 
            // label22
            // 
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(160, 23);
            this.label22.Text = "label22";
            this.P_Uklad.Controls.Add(this.label22);
            // 
            // label23
            // 
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(160, 23);
            this.label23.Text = "label23";
            this.P_Uklad.Controls.Add(this.label23);
            // 
            // txt_SwiftKB
            // 
            this.txt_SwiftKB.Name = "txt_SwiftKB";
            this.txt_SwiftKB.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_SwiftKB);
            // 
            // txt_KontoFKKB
            // 
            this.txt_KontoFKKB.Name = "txt_KontoFKKB";
            this.txt_KontoFKKB.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_KontoFKKB);
            // 
            // P_IntegracjaKP
            // 
            this.P_IntegracjaKP.Name = "P_IntegracjaKP";
            this.P_IntegracjaKP.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.P_IntegracjaKP);
            // 
            // cmd_FindKP
            // 
            this.cmd_FindKP.Name = "cmd_FindKP";
            this.cmd_FindKP.Size = new System.Drawing.Size(160, 23);
            this.cmd_FindKP.Text = "cmd_FindKP";
            this.P_Uklad.Controls.Add(this.cmd_FindKP);
            // 
            // txt_IntegracjaKP
            // 
            this.txt_IntegracjaKP.Name = "txt_IntegracjaKP";
            this.txt_IntegracjaKP.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_IntegracjaKP);
            // 
            // label25
            // 
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(160, 23);
            this.label25.Text = "label25";
            this.P_Uklad.Controls.Add(this.label25);
            // 
            // cmd_AnulujKP
            // 
            this.cmd_AnulujKP.Name = "cmd_AnulujKP";
            this.cmd_AnulujKP.Size = new System.Drawing.Size(160, 23);
            this.cmd_AnulujKP.Text = "cmd_AnulujKP";
            this.P_Uklad.Controls.Add(this.cmd_AnulujKP);
            // 
            // cmd_ZapiszKP
            // 
            this.cmd_ZapiszKP.Name = "cmd_ZapiszKP";
            this.cmd_ZapiszKP.Size = new System.Drawing.Size(160, 23);
            this.cmd_ZapiszKP.Text = "cmd_ZapiszKP";
            this.P_Uklad.Controls.Add(this.cmd_ZapiszKP);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 24);
            this.P_Uklad.Controls.Add(this.pictureBox1);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(24, 24);
            this.P_Uklad.Controls.Add(this.pictureBox2);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(24, 24);
            this.P_Uklad.Controls.Add(this.pictureBox3);
            // 
            // label26
            // 
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(160, 23);
            this.label26.Text = "label26";
            this.P_Uklad.Controls.Add(this.label26);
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
            // label34
            // 
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(160, 23);
            this.label34.Text = "label34";
            this.P_Uklad.Controls.Add(this.label34);
            // 
            // P_Firma
            // 
            this.P_Firma.Name = "P_Firma";
            this.P_Firma.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.P_Firma);
            // 
            // txt_NipFirma
            // 
            this.txt_NipFirma.Name = "txt_NipFirma";
            this.txt_NipFirma.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_NipFirma);
            // 
            // txt_UlicaFirma
            // 
            this.txt_UlicaFirma.Name = "txt_UlicaFirma";
            this.txt_UlicaFirma.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_UlicaFirma);
            // 
            // txt_MiastoFirma
            // 
            this.txt_MiastoFirma.Name = "txt_MiastoFirma";
            this.txt_MiastoFirma.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_MiastoFirma);
            // 
            // cmd_ZapiszFirma
            // 
            this.cmd_ZapiszFirma.Name = "cmd_ZapiszFirma";
            this.cmd_ZapiszFirma.Size = new System.Drawing.Size(160, 23);
            this.cmd_ZapiszFirma.Text = "cmd_ZapiszFirma";
            this.P_Uklad.Controls.Add(this.cmd_ZapiszFirma);
            // 
            // txt_NazwaFirma
            // 
            this.txt_NazwaFirma.Name = "txt_NazwaFirma";
            this.txt_NazwaFirma.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_NazwaFirma);
            // 
            // Lab_IdFirma
            // 
            this.Lab_IdFirma.Name = "Lab_IdFirma";
            this.Lab_IdFirma.Size = new System.Drawing.Size(160, 23);
            this.Lab_IdFirma.Text = "Lab_IdFirma";
            this.P_Uklad.Controls.Add(this.Lab_IdFirma);
            // 
            // pictureBox4
            // 
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(24, 24);
            this.P_Uklad.Controls.Add(this.pictureBox4);
            // 
            // cmd_SynchronizujFirma
            // 
            this.cmd_SynchronizujFirma.Name = "cmd_SynchronizujFirma";
            this.cmd_SynchronizujFirma.Size = new System.Drawing.Size(160, 23);
            this.cmd_SynchronizujFirma.Text = "cmd_SynchronizujFirma";
            this.P_Uklad.Controls.Add(this.cmd_SynchronizujFirma);
            // 
            // P_SzablonyKontFK
            // 
            this.P_SzablonyKontFK.Name = "P_SzablonyKontFK";
            this.P_SzablonyKontFK.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.P_SzablonyKontFK);
            // 
            // gridEX4
            // 
            this.gridEX4.Name = "gridEX4";
            this.gridEX4.Size = new System.Drawing.Size(760, 260);
            this.P_Uklad.Controls.Add(this.gridEX4);
            // 
            // cmd_SzczegolySzablonyFK
            // 
            this.cmd_SzczegolySzablonyFK.Name = "cmd_SzczegolySzablonyFK";
            this.cmd_SzczegolySzablonyFK.Size = new System.Drawing.Size(160, 23);
            this.cmd_SzczegolySzablonyFK.Text = "cmd_SzczegolySzablonyFK";
            this.P_Uklad.Controls.Add(this.cmd_SzczegolySzablonyFK);
            // 
            // cmd_UsunSzablonyFK
            // 
            this.cmd_UsunSzablonyFK.Name = "cmd_UsunSzablonyFK";
            this.cmd_UsunSzablonyFK.Size = new System.Drawing.Size(160, 23);
            this.cmd_UsunSzablonyFK.Text = "cmd_UsunSzablonyFK";
            this.P_Uklad.Controls.Add(this.cmd_UsunSzablonyFK);
            // 
            // cmd_DodajSzablonyFK
            // 
            this.cmd_DodajSzablonyFK.Name = "cmd_DodajSzablonyFK";
            this.cmd_DodajSzablonyFK.Size = new System.Drawing.Size(160, 23);
            this.cmd_DodajSzablonyFK.Text = "cmd_DodajSzablonyFK";
            this.P_Uklad.Controls.Add(this.cmd_DodajSzablonyFK);
            // 
            // P_SzablonyKontFKSzczegol
            // 
            this.P_SzablonyKontFKSzczegol.Name = "P_SzablonyKontFKSzczegol";
            this.P_SzablonyKontFKSzczegol.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.P_SzablonyKontFKSzczegol);
            // 
            // pictureBox5
            // 
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(24, 24);
            this.P_Uklad.Controls.Add(this.pictureBox5);
            // 
            // label27
            // 
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(160, 23);
            this.label27.Text = "label27";
            this.P_Uklad.Controls.Add(this.label27);
            // 
            // label31
            // 
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(160, 23);
            this.label31.Text = "label31";
            this.P_Uklad.Controls.Add(this.label31);
            // 
            // label32
            // 
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(160, 23);
            this.label32.Text = "label32";
            this.P_Uklad.Controls.Add(this.label32);
            // 
            // label33
            // 
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(160, 23);
            this.label33.Text = "label33";
            this.P_Uklad.Controls.Add(this.label33);
            // 
            // label35
            // 
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(160, 23);
            this.label35.Text = "label35";
            this.P_Uklad.Controls.Add(this.label35);
            // 
            // cmd_ZapiszSzablonFK
            // 
            this.cmd_ZapiszSzablonFK.Name = "cmd_ZapiszSzablonFK";
            this.cmd_ZapiszSzablonFK.Size = new System.Drawing.Size(160, 23);
            this.cmd_ZapiszSzablonFK.Text = "cmd_ZapiszSzablonFK";
            this.P_Uklad.Controls.Add(this.cmd_ZapiszSzablonFK);
            // 
            // cmd_ListaSzablonFK
            // 
            this.cmd_ListaSzablonFK.Name = "cmd_ListaSzablonFK";
            this.cmd_ListaSzablonFK.Size = new System.Drawing.Size(160, 23);
            this.cmd_ListaSzablonFK.Text = "cmd_ListaSzablonFK";
            this.P_Uklad.Controls.Add(this.cmd_ListaSzablonFK);
            // 
            // Lab_IdSzablonFK
            // 
            this.Lab_IdSzablonFK.Name = "Lab_IdSzablonFK";
            this.Lab_IdSzablonFK.Size = new System.Drawing.Size(160, 23);
            this.Lab_IdSzablonFK.Text = "Lab_IdSzablonFK";
            this.P_Uklad.Controls.Add(this.Lab_IdSzablonFK);
            // 
            // txt_ZaplMaSzablonFK
            // 
            this.txt_ZaplMaSzablonFK.Name = "txt_ZaplMaSzablonFK";
            this.txt_ZaplMaSzablonFK.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_ZaplMaSzablonFK);
            // 
            // txt_ZaplWnSzablonFK
            // 
            this.txt_ZaplWnSzablonFK.Name = "txt_ZaplWnSzablonFK";
            this.txt_ZaplWnSzablonFK.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_ZaplWnSzablonFK);
            // 
            // txt_WplMaSzablonFK
            // 
            this.txt_WplMaSzablonFK.Name = "txt_WplMaSzablonFK";
            this.txt_WplMaSzablonFK.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_WplMaSzablonFK);
            // 
            // txt_NazwaSzablonFK
            // 
            this.txt_NazwaSzablonFK.Name = "txt_NazwaSzablonFK";
            this.txt_NazwaSzablonFK.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_NazwaSzablonFK);
            // 
            // txt_WplWnSzablonFK
            // 
            this.txt_WplWnSzablonFK.Name = "txt_WplWnSzablonFK";
            this.txt_WplWnSzablonFK.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_WplWnSzablonFK);
            // 
            // Chk_Zintegrowane
            // 
            this.Chk_Zintegrowane.Name = "Chk_Zintegrowane";
            this.Chk_Zintegrowane.Size = new System.Drawing.Size(160, 23);
            this.Chk_Zintegrowane.Text = "Chk_Zintegrowane";
            this.P_Uklad.Controls.Add(this.Chk_Zintegrowane);
            // 
            // chk_RownolegleSzablonFK
            // 
            this.chk_RownolegleSzablonFK.Name = "chk_RownolegleSzablonFK";
            this.chk_RownolegleSzablonFK.Size = new System.Drawing.Size(160, 23);
            this.chk_RownolegleSzablonFK.Text = "chk_RownolegleSzablonFK";
            this.P_Uklad.Controls.Add(this.chk_RownolegleSzablonFK);
            // 
            // P_RownolegleSzablonFK
            // 
            this.P_RownolegleSzablonFK.Name = "P_RownolegleSzablonFK";
            this.P_RownolegleSzablonFK.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.P_RownolegleSzablonFK);
            // 
            // txt_MaSzablonFK
            // 
            this.txt_MaSzablonFK.Name = "txt_MaSzablonFK";
            this.txt_MaSzablonFK.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_MaSzablonFK);
            // 
            // label36
            // 
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(160, 23);
            this.label36.Text = "label36";
            this.P_Uklad.Controls.Add(this.label36);
            // 
            // label37
            // 
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(160, 23);
            this.label37.Text = "label37";
            this.P_Uklad.Controls.Add(this.label37);
            // 
            // txt_WnSzablonFK
            // 
            this.txt_WnSzablonFK.Name = "txt_WnSzablonFK";
            this.txt_WnSzablonFK.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_WnSzablonFK);
            // 
            // P_Operacje
            // 
            this.P_Operacje.Name = "P_Operacje";
            this.P_Operacje.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.P_Operacje);
            // 
            // gridEX5
            // 
            this.gridEX5.Name = "gridEX5";
            this.gridEX5.Size = new System.Drawing.Size(760, 260);
            this.P_Uklad.Controls.Add(this.gridEX5);
            // 
            // cmd_SzczegolyOperacje
            // 
            this.cmd_SzczegolyOperacje.Name = "cmd_SzczegolyOperacje";
            this.cmd_SzczegolyOperacje.Size = new System.Drawing.Size(160, 23);
            this.cmd_SzczegolyOperacje.Text = "cmd_SzczegolyOperacje";
            this.P_Uklad.Controls.Add(this.cmd_SzczegolyOperacje);
            // 
            // cmd_UsunOperacje
            // 
            this.cmd_UsunOperacje.Name = "cmd_UsunOperacje";
            this.cmd_UsunOperacje.Size = new System.Drawing.Size(160, 23);
            this.cmd_UsunOperacje.Text = "cmd_UsunOperacje";
            this.P_Uklad.Controls.Add(this.cmd_UsunOperacje);
            // 
            // cmd_DodajOperacje
            // 
            this.cmd_DodajOperacje.Name = "cmd_DodajOperacje";
            this.cmd_DodajOperacje.Size = new System.Drawing.Size(160, 23);
            this.cmd_DodajOperacje.Text = "cmd_DodajOperacje";
            this.P_Uklad.Controls.Add(this.cmd_DodajOperacje);
            // 
            // cmd_DomyslnyOperacje
            // 
            this.cmd_DomyslnyOperacje.Name = "cmd_DomyslnyOperacje";
            this.cmd_DomyslnyOperacje.Size = new System.Drawing.Size(160, 23);
            this.cmd_DomyslnyOperacje.Text = "cmd_DomyslnyOperacje";
            this.P_Uklad.Controls.Add(this.cmd_DomyslnyOperacje);
            // 
            // P_OperacjeSzczegol
            // 
            this.P_OperacjeSzczegol.Name = "P_OperacjeSzczegol";
            this.P_OperacjeSzczegol.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.P_OperacjeSzczegol);
            // 
            // cmb_SchematOperacje
            // 
            this.cmb_SchematOperacje.Name = "cmb_SchematOperacje";
            this.cmb_SchematOperacje.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.cmb_SchematOperacje);
            // 
            // cmd_ListaOperacje
            // 
            this.cmd_ListaOperacje.Name = "cmd_ListaOperacje";
            this.cmd_ListaOperacje.Size = new System.Drawing.Size(160, 23);
            this.cmd_ListaOperacje.Text = "cmd_ListaOperacje";
            this.P_Uklad.Controls.Add(this.cmd_ListaOperacje);
            // 
            // label41
            // 
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(160, 23);
            this.label41.Text = "label41";
            this.P_Uklad.Controls.Add(this.label41);
            // 
            // label42
            // 
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(160, 23);
            this.label42.Text = "label42";
            this.P_Uklad.Controls.Add(this.label42);
            // 
            // cmd_ZapiszOperacje
            // 
            this.cmd_ZapiszOperacje.Name = "cmd_ZapiszOperacje";
            this.cmd_ZapiszOperacje.Size = new System.Drawing.Size(160, 23);
            this.cmd_ZapiszOperacje.Text = "cmd_ZapiszOperacje";
            this.P_Uklad.Controls.Add(this.cmd_ZapiszOperacje);
            // 
            // txt_NazwaOperacje
            // 
            this.txt_NazwaOperacje.Name = "txt_NazwaOperacje";
            this.txt_NazwaOperacje.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_NazwaOperacje);
            // 
            // Lab_InfoOperacje
            // 
            this.Lab_InfoOperacje.Name = "Lab_InfoOperacje";
            this.Lab_InfoOperacje.Size = new System.Drawing.Size(160, 23);
            this.Lab_InfoOperacje.Text = "Lab_InfoOperacje";
            this.P_Uklad.Controls.Add(this.Lab_InfoOperacje);
            // 
            // Lab_IdOperacje
            // 
            this.Lab_IdOperacje.Name = "Lab_IdOperacje";
            this.Lab_IdOperacje.Size = new System.Drawing.Size(160, 23);
            this.Lab_IdOperacje.Text = "Lab_IdOperacje";
            this.P_Uklad.Controls.Add(this.Lab_IdOperacje);
            // 
            // chk_DomyslnyOperacje
            // 
            this.chk_DomyslnyOperacje.Name = "chk_DomyslnyOperacje";
            this.chk_DomyslnyOperacje.Size = new System.Drawing.Size(160, 23);
            this.chk_DomyslnyOperacje.Text = "chk_DomyslnyOperacje";
            this.P_Uklad.Controls.Add(this.chk_DomyslnyOperacje);
            // 
            // cmd_EdytujUzytkownik
            // 
            this.cmd_EdytujUzytkownik.Name = "cmd_EdytujUzytkownik";
            this.cmd_EdytujUzytkownik.Size = new System.Drawing.Size(160, 23);
            this.cmd_EdytujUzytkownik.Text = "cmd_EdytujUzytkownik";
            this.P_Uklad.Controls.Add(this.cmd_EdytujUzytkownik);
            // 
            // cmd_EdytujIntegracja
            // 
            this.cmd_EdytujIntegracja.Name = "cmd_EdytujIntegracja";
            this.cmd_EdytujIntegracja.Size = new System.Drawing.Size(160, 23);
            this.cmd_EdytujIntegracja.Text = "cmd_EdytujIntegracja";
            this.P_Uklad.Controls.Add(this.cmd_EdytujIntegracja);
            // 
            // cmd_EdytujKP
            // 
            this.cmd_EdytujKP.Name = "cmd_EdytujKP";
            this.cmd_EdytujKP.Size = new System.Drawing.Size(160, 23);
            this.cmd_EdytujKP.Text = "cmd_EdytujKP";
            this.P_Uklad.Controls.Add(this.cmd_EdytujKP);
            // 
            // cmd_EdytujInne
            // 
            this.cmd_EdytujInne.Name = "cmd_EdytujInne";
            this.cmd_EdytujInne.Size = new System.Drawing.Size(160, 23);
            this.cmd_EdytujInne.Text = "cmd_EdytujInne";
            this.P_Uklad.Controls.Add(this.cmd_EdytujInne);
            // 
            // cmd_EdytujSB
            // 
            this.cmd_EdytujSB.Name = "cmd_EdytujSB";
            this.cmd_EdytujSB.Size = new System.Drawing.Size(160, 23);
            this.cmd_EdytujSB.Text = "cmd_EdytujSB";
            this.P_Uklad.Controls.Add(this.cmd_EdytujSB);
            // 
            // cmd_EdytujKB
            // 
            this.cmd_EdytujKB.Name = "cmd_EdytujKB";
            this.cmd_EdytujKB.Size = new System.Drawing.Size(160, 23);
            this.cmd_EdytujKB.Text = "cmd_EdytujKB";
            this.P_Uklad.Controls.Add(this.cmd_EdytujKB);
            // 
            // cmd_EdytujFirma
            // 
            this.cmd_EdytujFirma.Name = "cmd_EdytujFirma";
            this.cmd_EdytujFirma.Size = new System.Drawing.Size(160, 23);
            this.cmd_EdytujFirma.Text = "cmd_EdytujFirma";
            this.P_Uklad.Controls.Add(this.cmd_EdytujFirma);
            // 
            // cmd_EdytujSzablonyFK
            // 
            this.cmd_EdytujSzablonyFK.Name = "cmd_EdytujSzablonyFK";
            this.cmd_EdytujSzablonyFK.Size = new System.Drawing.Size(160, 23);
            this.cmd_EdytujSzablonyFK.Text = "cmd_EdytujSzablonyFK";
            this.P_Uklad.Controls.Add(this.cmd_EdytujSzablonyFK);
            // 
            // cmd_EdytujOperacje
            // 
            this.cmd_EdytujOperacje.Name = "cmd_EdytujOperacje";
            this.cmd_EdytujOperacje.Size = new System.Drawing.Size(160, 23);
            this.cmd_EdytujOperacje.Text = "cmd_EdytujOperacje";
            this.P_Uklad.Controls.Add(this.cmd_EdytujOperacje);
            // 
            // cmd_FindKatalogWyciagowSB
            // 
            this.cmd_FindKatalogWyciagowSB.Name = "cmd_FindKatalogWyciagowSB";
            this.cmd_FindKatalogWyciagowSB.Size = new System.Drawing.Size(160, 23);
            this.cmd_FindKatalogWyciagowSB.Text = "cmd_FindKatalogWyciagowSB";
            this.P_Uklad.Controls.Add(this.cmd_FindKatalogWyciagowSB);
            // 
            // txt_KatalogWyciagowSB
            // 
            this.txt_KatalogWyciagowSB.Name = "txt_KatalogWyciagowSB";
            this.txt_KatalogWyciagowSB.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_KatalogWyciagowSB);
            // 
            // label38
            // 
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(160, 23);
            this.label38.Text = "label38";
            this.P_Uklad.Controls.Add(this.label38);
            // 
            // label39
            // 
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(160, 23);
            this.label39.Text = "label39";
            this.P_Uklad.Controls.Add(this.label39);
            // 
            // txt_NazwaKontaKB
            // 
            this.txt_NazwaKontaKB.Name = "txt_NazwaKontaKB";
            this.txt_NazwaKontaKB.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_NazwaKontaKB);
            // 
            // Pomoc
            // 
            // 
            // cmb_DokumentyKB
            // 
            this.cmb_DokumentyKB.Name = "cmb_DokumentyKB";
            this.cmb_DokumentyKB.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.cmb_DokumentyKB);
            // 
            // label40
            // 
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(160, 23);
            this.label40.Text = "label40";
            this.P_Uklad.Controls.Add(this.label40);
            // 
            // cmd_frazy
            // 
            this.cmd_frazy.Name = "cmd_frazy";
            this.cmd_frazy.Size = new System.Drawing.Size(160, 23);
            this.cmd_frazy.Text = "cmd_frazy";
            this.P_Uklad.Controls.Add(this.cmd_frazy);
            // 
            // cmd_UstawieniaSB
            // 
            this.cmd_UstawieniaSB.Name = "cmd_UstawieniaSB";
            this.cmd_UstawieniaSB.Size = new System.Drawing.Size(160, 23);
            this.cmd_UstawieniaSB.Text = "cmd_UstawieniaSB";
            this.P_Uklad.Controls.Add(this.cmd_UstawieniaSB);
            // 
            // label30
            // 
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(160, 23);
            this.label30.Text = "label30";
            this.P_Uklad.Controls.Add(this.label30);
            // 
            // cmb_SortowaniePrzelewowSB
            // 
            this.cmb_SortowaniePrzelewowSB.Name = "cmb_SortowaniePrzelewowSB";
            this.cmb_SortowaniePrzelewowSB.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.cmb_SortowaniePrzelewowSB);
            // 
            // label43
            // 
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(160, 23);
            this.label43.Text = "label43";
            this.P_Uklad.Controls.Add(this.label43);
            // 
            // cmb_SortowanieWyciagowSB
            // 
            this.cmb_SortowanieWyciagowSB.Name = "cmb_SortowanieWyciagowSB";
            this.cmb_SortowanieWyciagowSB.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.cmb_SortowanieWyciagowSB);
            // 
            // cmb_WplWnSzablonFK
            // 
            this.cmb_WplWnSzablonFK.Name = "cmb_WplWnSzablonFK";
            this.cmb_WplWnSzablonFK.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.cmb_WplWnSzablonFK);
            // 
            // cmb_WplMaSzablonFK
            // 
            this.cmb_WplMaSzablonFK.Name = "cmb_WplMaSzablonFK";
            this.cmb_WplMaSzablonFK.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.cmb_WplMaSzablonFK);
            // 
            // cmb_ZaplWnSzablonFK
            // 
            this.cmb_ZaplWnSzablonFK.Name = "cmb_ZaplWnSzablonFK";
            this.cmb_ZaplWnSzablonFK.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.cmb_ZaplWnSzablonFK);
            // 
            // cmb_ZaplMaSzablonFK
            // 
            this.cmb_ZaplMaSzablonFK.Name = "cmb_ZaplMaSzablonFK";
            this.cmb_ZaplMaSzablonFK.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.cmb_ZaplMaSzablonFK);
            // 
            // cmb_WnSzablonFK
            // 
            this.cmb_WnSzablonFK.Name = "cmb_WnSzablonFK";
            this.cmb_WnSzablonFK.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.cmb_WnSzablonFK);
            // 
            // cmb_MaSzablonFK
            // 
            this.cmb_MaSzablonFK.Name = "cmb_MaSzablonFK";
            this.cmb_MaSzablonFK.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.cmb_MaSzablonFK);
            // 
            // chk_ZatwierdzSB
            // 
            this.chk_ZatwierdzSB.Name = "chk_ZatwierdzSB";
            this.chk_ZatwierdzSB.Size = new System.Drawing.Size(160, 23);
            this.chk_ZatwierdzSB.Text = "chk_ZatwierdzSB";
            this.P_Uklad.Controls.Add(this.chk_ZatwierdzSB);
            // 
            // P_Intro
            // 
            this.P_Intro.Name = "P_Intro";
            this.P_Intro.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.P_Intro);
            // 
            // pictureBox6
            // 
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(24, 24);
            this.P_Uklad.Controls.Add(this.pictureBox6);
            // 
            // label47
            // 
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(160, 23);
            this.label47.Text = "label47";
            this.P_Uklad.Controls.Add(this.label47);
            // 
            // label48
            // 
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(160, 23);
            this.label48.Text = "label48";
            this.P_Uklad.Controls.Add(this.label48);
            // 
            // label49
            // 
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(160, 23);
            this.label49.Text = "label49";
            this.P_Uklad.Controls.Add(this.label49);
            // 
            // linkLabel1
            // 
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(160, 23);
            this.linkLabel1.Text = "linkLabel1";
            this.P_Uklad.Controls.Add(this.linkLabel1);
            // 
            // linkLabel2
            // 
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(160, 23);
            this.linkLabel2.Text = "linkLabel2";
            this.P_Uklad.Controls.Add(this.linkLabel2);
            // 
            // chk_pominXXXSB
            // 
            this.chk_pominXXXSB.Name = "chk_pominXXXSB";
            this.chk_pominXXXSB.Size = new System.Drawing.Size(160, 23);
            this.chk_pominXXXSB.Text = "chk_pominXXXSB";
            this.P_Uklad.Controls.Add(this.chk_pominXXXSB);
            // 
            // Lab_KryteriaFK
            // 
            this.Lab_KryteriaFK.Name = "Lab_KryteriaFK";
            this.Lab_KryteriaFK.Size = new System.Drawing.Size(160, 23);
            this.Lab_KryteriaFK.Text = "Lab_KryteriaFK";
            this.P_Uklad.Controls.Add(this.Lab_KryteriaFK);
            // 
            // Lab_KryteriaFKF
            // 
            this.Lab_KryteriaFKF.Name = "Lab_KryteriaFKF";
            this.Lab_KryteriaFKF.Size = new System.Drawing.Size(160, 23);
            this.Lab_KryteriaFKF.Text = "Lab_KryteriaFKF";
            this.P_Uklad.Controls.Add(this.Lab_KryteriaFKF);
            // 
            // chk_RegulaSzablonFK
            // 
            this.chk_RegulaSzablonFK.Name = "chk_RegulaSzablonFK";
            this.chk_RegulaSzablonFK.Size = new System.Drawing.Size(160, 23);
            this.chk_RegulaSzablonFK.Text = "chk_RegulaSzablonFK";
            this.P_Uklad.Controls.Add(this.chk_RegulaSzablonFK);
            // 
            // P_RegulaSzablonFK
            // 
            this.P_RegulaSzablonFK.Name = "P_RegulaSzablonFK";
            this.P_RegulaSzablonFK.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.P_RegulaSzablonFK);
            // 
            // label44
            // 
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(160, 23);
            this.label44.Text = "label44";
            this.P_Uklad.Controls.Add(this.label44);
            // 
            // label45
            // 
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(160, 23);
            this.label45.Text = "label45";
            this.P_Uklad.Controls.Add(this.label45);
            // 
            // label46
            // 
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(160, 23);
            this.label46.Text = "label46";
            this.P_Uklad.Controls.Add(this.label46);
            // 
            // txt_RegulySzablonFK
            // 
            this.txt_RegulySzablonFK.Name = "txt_RegulySzablonFK";
            this.txt_RegulySzablonFK.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_RegulySzablonFK);
            // 
            // editBox2
            // 
            this.editBox2.Name = "editBox2";
            this.editBox2.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.editBox2);
            // 
            // txt_FragmentKontaRegulaSzablonFK
            // 
            this.txt_FragmentKontaRegulaSzablonFK.Name = "txt_FragmentKontaRegulaSzablonFK";
            this.txt_FragmentKontaRegulaSzablonFK.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_FragmentKontaRegulaSzablonFK);
            // 
            // editBox3
            // 
            this.editBox3.Name = "editBox3";
            this.editBox3.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.editBox3);
            // 
            // label50
            // 
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(160, 23);
            this.label50.Text = "label50";
            this.P_Uklad.Controls.Add(this.label50);
            // 
            // txt_FragmentKontaDoSzablonFK
            // 
            this.txt_FragmentKontaDoSzablonFK.Name = "txt_FragmentKontaDoSzablonFK";
            this.txt_FragmentKontaDoSzablonFK.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_FragmentKontaDoSzablonFK);
            // 
            // txt_FragmentKontaOdSzablonFK
            // 
            this.txt_FragmentKontaOdSzablonFK.Name = "txt_FragmentKontaOdSzablonFK";
            this.txt_FragmentKontaOdSzablonFK.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_FragmentKontaOdSzablonFK);
            // 
            // chk_MassCollect
            // 
            this.chk_MassCollect.Name = "chk_MassCollect";
            this.chk_MassCollect.Size = new System.Drawing.Size(160, 23);
            this.chk_MassCollect.Text = "chk_MassCollect";
            this.P_Uklad.Controls.Add(this.chk_MassCollect);
            // 
            // chk_RMaTr
            // 
            this.chk_RMaTr.Name = "chk_RMaTr";
            this.chk_RMaTr.Size = new System.Drawing.Size(160, 23);
            this.chk_RMaTr.Text = "chk_RMaTr";
            this.P_Uklad.Controls.Add(this.chk_RMaTr);
            // 
            // chk_RWnTr
            // 
            this.chk_RWnTr.Name = "chk_RWnTr";
            this.chk_RWnTr.Size = new System.Drawing.Size(160, 23);
            this.chk_RWnTr.Text = "chk_RWnTr";
            this.P_Uklad.Controls.Add(this.chk_RWnTr);
            // 
            // chk_PMaTr
            // 
            this.chk_PMaTr.Name = "chk_PMaTr";
            this.chk_PMaTr.Size = new System.Drawing.Size(160, 23);
            this.chk_PMaTr.Text = "chk_PMaTr";
            this.P_Uklad.Controls.Add(this.chk_PMaTr);
            // 
            // chk_PWnTr
            // 
            this.chk_PWnTr.Name = "chk_PWnTr";
            this.chk_PWnTr.Size = new System.Drawing.Size(160, 23);
            this.chk_PWnTr.Text = "chk_PWnTr";
            this.P_Uklad.Controls.Add(this.chk_PWnTr);
            // 
            // label54
            // 
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(160, 23);
            this.label54.Text = "label54";
            this.P_Uklad.Controls.Add(this.label54);
            // 
            // txt_RMaTr
            // 
            this.txt_RMaTr.Name = "txt_RMaTr";
            this.txt_RMaTr.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_RMaTr);
            // 
            // label53
            // 
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(160, 23);
            this.label53.Text = "label53";
            this.P_Uklad.Controls.Add(this.label53);
            // 
            // txt_RWnTr
            // 
            this.txt_RWnTr.Name = "txt_RWnTr";
            this.txt_RWnTr.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_RWnTr);
            // 
            // label52
            // 
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(160, 23);
            this.label52.Text = "label52";
            this.P_Uklad.Controls.Add(this.label52);
            // 
            // txt_PMaTr
            // 
            this.txt_PMaTr.Name = "txt_PMaTr";
            this.txt_PMaTr.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_PMaTr);
            // 
            // label51
            // 
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(160, 23);
            this.label51.Text = "label51";
            this.P_Uklad.Controls.Add(this.label51);
            // 
            // txt_PWnTr
            // 
            this.txt_PWnTr.Name = "txt_PWnTr";
            this.txt_PWnTr.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_PWnTr);
            // 
            // label56
            // 
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(160, 23);
            this.label56.Text = "label56";
            this.P_Uklad.Controls.Add(this.label56);
            // 
            // txt_MaTrR
            // 
            this.txt_MaTrR.Name = "txt_MaTrR";
            this.txt_MaTrR.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_MaTrR);
            // 
            // chk_MaTrR
            // 
            this.chk_MaTrR.Name = "chk_MaTrR";
            this.chk_MaTrR.Size = new System.Drawing.Size(160, 23);
            this.chk_MaTrR.Text = "chk_MaTrR";
            this.P_Uklad.Controls.Add(this.chk_MaTrR);
            // 
            // label55
            // 
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(160, 23);
            this.label55.Text = "label55";
            this.P_Uklad.Controls.Add(this.label55);
            // 
            // txt_WnTrR
            // 
            this.txt_WnTrR.Name = "txt_WnTrR";
            this.txt_WnTrR.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_WnTrR);
            // 
            // chk_WnTrR
            // 
            this.chk_WnTrR.Name = "chk_WnTrR";
            this.chk_WnTrR.Size = new System.Drawing.Size(160, 23);
            this.chk_WnTrR.Text = "chk_WnTrR";
            this.P_Uklad.Controls.Add(this.chk_WnTrR);
            // 
            // cmb_OpisWyciagu2
            // 
            this.cmb_OpisWyciagu2.Name = "cmb_OpisWyciagu2";
            this.cmb_OpisWyciagu2.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.cmb_OpisWyciagu2);
            // 
            // cmb_OpisWyciagu1
            // 
            this.cmb_OpisWyciagu1.Name = "cmb_OpisWyciagu1";
            this.cmb_OpisWyciagu1.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.cmb_OpisWyciagu1);
            // 
            // label57
            // 
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(160, 23);
            this.label57.Text = "label57";
            this.P_Uklad.Controls.Add(this.label57);
            // 
            // label58
            // 
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(160, 23);
            this.label58.Text = "label58";
            this.P_Uklad.Controls.Add(this.label58);
            // 
            // txt_TrescFK
            // 
            this.txt_TrescFK.Name = "txt_TrescFK";
            this.txt_TrescFK.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_TrescFK);
            // 
            // label59
            // 
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(160, 23);
            this.label59.Text = "label59";
            this.P_Uklad.Controls.Add(this.label59);
            // 
            // editBox1
            // 
            this.editBox1.Name = "editBox1";
            this.editBox1.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.editBox1);
            // 
            // label60
            // 
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(160, 23);
            this.label60.Text = "label60";
            this.P_Uklad.Controls.Add(this.label60);
            // 
            // txt_KontoFKKBDni
            // 
            this.txt_KontoFKKBDni.Name = "txt_KontoFKKBDni";
            this.txt_KontoFKKBDni.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_KontoFKKBDni);
            // 
            // chk_KontoFKKBTr
            // 
            this.chk_KontoFKKBTr.Name = "chk_KontoFKKBTr";
            this.chk_KontoFKKBTr.Size = new System.Drawing.Size(160, 23);
            this.chk_KontoFKKBTr.Text = "chk_KontoFKKBTr";
            this.P_Uklad.Controls.Add(this.chk_KontoFKKBTr);
            // 
            // cmd_DomyslneKontoBankowe
            // 
            this.cmd_DomyslneKontoBankowe.Name = "cmd_DomyslneKontoBankowe";
            this.cmd_DomyslneKontoBankowe.Size = new System.Drawing.Size(160, 23);
            this.cmd_DomyslneKontoBankowe.Text = "cmd_DomyslneKontoBankowe";
            this.P_Uklad.Controls.Add(this.cmd_DomyslneKontoBankowe);
            // 
            // chk_UpperSB
            // 
            this.chk_UpperSB.Name = "chk_UpperSB";
            this.chk_UpperSB.Size = new System.Drawing.Size(160, 23);
            this.chk_UpperSB.Text = "chk_UpperSB";
            this.P_Uklad.Controls.Add(this.chk_UpperSB);
            // 
            // cmd_PolitykaHasel
            // 
            this.cmd_PolitykaHasel.Name = "cmd_PolitykaHasel";
            this.cmd_PolitykaHasel.Size = new System.Drawing.Size(160, 23);
            this.cmd_PolitykaHasel.Text = "cmd_PolitykaHasel";
            this.P_Uklad.Controls.Add(this.cmd_PolitykaHasel);
            // 
            // label61
            // 
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(160, 23);
            this.label61.Text = "label61";
            this.P_Uklad.Controls.Add(this.label61);
            // 
            // cmb_Kodowanie
            // 
            this.cmb_Kodowanie.Name = "cmb_Kodowanie";
            this.cmb_Kodowanie.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.cmb_Kodowanie);
            // 
            // P_TrybProgramu
            // 
            this.P_TrybProgramu.Name = "P_TrybProgramu";
            this.P_TrybProgramu.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.P_TrybProgramu);
            // 
            // op_ZnacznikiFK
            // 
            this.op_ZnacznikiFK.Name = "op_ZnacznikiFK";
            this.op_ZnacznikiFK.Size = new System.Drawing.Size(160, 23);
            this.op_ZnacznikiFK.Text = "op_ZnacznikiFK";
            this.P_Uklad.Controls.Add(this.op_ZnacznikiFK);
            // 
            // op_Normalny
            // 
            this.op_Normalny.Name = "op_Normalny";
            this.op_Normalny.Size = new System.Drawing.Size(160, 23);
            this.op_Normalny.Text = "op_Normalny";
            this.P_Uklad.Controls.Add(this.op_Normalny);
            // 
            // label72
            // 
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(160, 23);
            this.label72.Text = "label72";
            this.P_Uklad.Controls.Add(this.label72);
            // 
            // gr_TrybProgramu
            // 
            this.gr_TrybProgramu.Name = "gr_TrybProgramu";
            this.gr_TrybProgramu.Size = new System.Drawing.Size(200, 40);
            this.gr_TrybProgramu.Text = "gr_TrybProgramu";
            this.P_Uklad.Controls.Add(this.gr_TrybProgramu);
            // 
            // chk_A
            // 
            this.chk_A.Name = "chk_A";
            this.chk_A.Size = new System.Drawing.Size(160, 23);
            this.chk_A.Text = "chk_A";
            this.P_Uklad.Controls.Add(this.chk_A);
            // 
            // label63
            // 
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(160, 23);
            this.label63.Text = "label63";
            this.P_Uklad.Controls.Add(this.label63);
            // 
            // label62
            // 
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(160, 23);
            this.label62.Text = "label62";
            this.P_Uklad.Controls.Add(this.label62);
            // 
            // txt_IloscAkceptacji
            // 
            this.txt_IloscAkceptacji.Name = "txt_IloscAkceptacji";
            this.txt_IloscAkceptacji.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_IloscAkceptacji);
            // 
            // chk_Z
            // 
            this.chk_Z.Name = "chk_Z";
            this.chk_Z.Size = new System.Drawing.Size(160, 23);
            this.chk_Z.Text = "chk_Z";
            this.P_Uklad.Controls.Add(this.chk_Z);
            // 
            // chk_Y
            // 
            this.chk_Y.Name = "chk_Y";
            this.chk_Y.Size = new System.Drawing.Size(160, 23);
            this.chk_Y.Text = "chk_Y";
            this.P_Uklad.Controls.Add(this.chk_Y);
            // 
            // chk_X
            // 
            this.chk_X.Name = "chk_X";
            this.chk_X.Size = new System.Drawing.Size(160, 23);
            this.chk_X.Text = "chk_X";
            this.P_Uklad.Controls.Add(this.chk_X);
            // 
            // chk_W
            // 
            this.chk_W.Name = "chk_W";
            this.chk_W.Size = new System.Drawing.Size(160, 23);
            this.chk_W.Text = "chk_W";
            this.P_Uklad.Controls.Add(this.chk_W);
            // 
            // chk_U
            // 
            this.chk_U.Name = "chk_U";
            this.chk_U.Size = new System.Drawing.Size(160, 23);
            this.chk_U.Text = "chk_U";
            this.P_Uklad.Controls.Add(this.chk_U);
            // 
            // chk_T
            // 
            this.chk_T.Name = "chk_T";
            this.chk_T.Size = new System.Drawing.Size(160, 23);
            this.chk_T.Text = "chk_T";
            this.P_Uklad.Controls.Add(this.chk_T);
            // 
            // chk_S
            // 
            this.chk_S.Name = "chk_S";
            this.chk_S.Size = new System.Drawing.Size(160, 23);
            this.chk_S.Text = "chk_S";
            this.P_Uklad.Controls.Add(this.chk_S);
            // 
            // chk_R
            // 
            this.chk_R.Name = "chk_R";
            this.chk_R.Size = new System.Drawing.Size(160, 23);
            this.chk_R.Text = "chk_R";
            this.P_Uklad.Controls.Add(this.chk_R);
            // 
            // chk_Q
            // 
            this.chk_Q.Name = "chk_Q";
            this.chk_Q.Size = new System.Drawing.Size(160, 23);
            this.chk_Q.Text = "chk_Q";
            this.P_Uklad.Controls.Add(this.chk_Q);
            // 
            // chk_P
            // 
            this.chk_P.Name = "chk_P";
            this.chk_P.Size = new System.Drawing.Size(160, 23);
            this.chk_P.Text = "chk_P";
            this.P_Uklad.Controls.Add(this.chk_P);
            // 
            // chk_O
            // 
            this.chk_O.Name = "chk_O";
            this.chk_O.Size = new System.Drawing.Size(160, 23);
            this.chk_O.Text = "chk_O";
            this.P_Uklad.Controls.Add(this.chk_O);
            // 
            // chk_N
            // 
            this.chk_N.Name = "chk_N";
            this.chk_N.Size = new System.Drawing.Size(160, 23);
            this.chk_N.Text = "chk_N";
            this.P_Uklad.Controls.Add(this.chk_N);
            // 
            // chk_M
            // 
            this.chk_M.Name = "chk_M";
            this.chk_M.Size = new System.Drawing.Size(160, 23);
            this.chk_M.Text = "chk_M";
            this.P_Uklad.Controls.Add(this.chk_M);
            // 
            // chk_L
            // 
            this.chk_L.Name = "chk_L";
            this.chk_L.Size = new System.Drawing.Size(160, 23);
            this.chk_L.Text = "chk_L";
            this.P_Uklad.Controls.Add(this.chk_L);
            // 
            // chk_K
            // 
            this.chk_K.Name = "chk_K";
            this.chk_K.Size = new System.Drawing.Size(160, 23);
            this.chk_K.Text = "chk_K";
            this.P_Uklad.Controls.Add(this.chk_K);
            // 
            // chk_J
            // 
            this.chk_J.Name = "chk_J";
            this.chk_J.Size = new System.Drawing.Size(160, 23);
            this.chk_J.Text = "chk_J";
            this.P_Uklad.Controls.Add(this.chk_J);
            // 
            // chk_I
            // 
            this.chk_I.Name = "chk_I";
            this.chk_I.Size = new System.Drawing.Size(160, 23);
            this.chk_I.Text = "chk_I";
            this.P_Uklad.Controls.Add(this.chk_I);
            // 
            // chk_H
            // 
            this.chk_H.Name = "chk_H";
            this.chk_H.Size = new System.Drawing.Size(160, 23);
            this.chk_H.Text = "chk_H";
            this.P_Uklad.Controls.Add(this.chk_H);
            // 
            // chk_G
            // 
            this.chk_G.Name = "chk_G";
            this.chk_G.Size = new System.Drawing.Size(160, 23);
            this.chk_G.Text = "chk_G";
            this.P_Uklad.Controls.Add(this.chk_G);
            // 
            // chk_F
            // 
            this.chk_F.Name = "chk_F";
            this.chk_F.Size = new System.Drawing.Size(160, 23);
            this.chk_F.Text = "chk_F";
            this.P_Uklad.Controls.Add(this.chk_F);
            // 
            // chk_E
            // 
            this.chk_E.Name = "chk_E";
            this.chk_E.Size = new System.Drawing.Size(160, 23);
            this.chk_E.Text = "chk_E";
            this.P_Uklad.Controls.Add(this.chk_E);
            // 
            // chk_D
            // 
            this.chk_D.Name = "chk_D";
            this.chk_D.Size = new System.Drawing.Size(160, 23);
            this.chk_D.Text = "chk_D";
            this.P_Uklad.Controls.Add(this.chk_D);
            // 
            // chk_C
            // 
            this.chk_C.Name = "chk_C";
            this.chk_C.Size = new System.Drawing.Size(160, 23);
            this.chk_C.Text = "chk_C";
            this.P_Uklad.Controls.Add(this.chk_C);
            // 
            // chk_B
            // 
            this.chk_B.Name = "chk_B";
            this.chk_B.Size = new System.Drawing.Size(160, 23);
            this.chk_B.Text = "chk_B";
            this.P_Uklad.Controls.Add(this.chk_B);
            // 
            // chk_Pusty
            // 
            this.chk_Pusty.Name = "chk_Pusty";
            this.chk_Pusty.Size = new System.Drawing.Size(160, 23);
            this.chk_Pusty.Text = "chk_Pusty";
            this.P_Uklad.Controls.Add(this.chk_Pusty);
            // 
            // txt_SMTPFirma
            // 
            this.txt_SMTPFirma.Name = "txt_SMTPFirma";
            this.txt_SMTPFirma.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_SMTPFirma);
            // 
            // label64
            // 
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(160, 23);
            this.label64.Text = "label64";
            this.P_Uklad.Controls.Add(this.label64);
            // 
            // txt_EmailNazwaFirma
            // 
            this.txt_EmailNazwaFirma.Name = "txt_EmailNazwaFirma";
            this.txt_EmailNazwaFirma.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_EmailNazwaFirma);
            // 
            // label68
            // 
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(160, 23);
            this.label68.Text = "label68";
            this.P_Uklad.Controls.Add(this.label68);
            // 
            // txt_EmailFirma
            // 
            this.txt_EmailFirma.Name = "txt_EmailFirma";
            this.txt_EmailFirma.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_EmailFirma);
            // 
            // label67
            // 
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(160, 23);
            this.label67.Text = "label67";
            this.P_Uklad.Controls.Add(this.label67);
            // 
            // txt_HasloFirma
            // 
            this.txt_HasloFirma.Name = "txt_HasloFirma";
            this.txt_HasloFirma.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_HasloFirma);
            // 
            // label66
            // 
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(160, 23);
            this.label66.Text = "label66";
            this.P_Uklad.Controls.Add(this.label66);
            // 
            // txt_LoginFirma
            // 
            this.txt_LoginFirma.Name = "txt_LoginFirma";
            this.txt_LoginFirma.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_LoginFirma);
            // 
            // label65
            // 
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(160, 23);
            this.label65.Text = "label65";
            this.P_Uklad.Controls.Add(this.label65);
            // 
            // cmd_HistoriaZmianUprawnien
            // 
            this.cmd_HistoriaZmianUprawnien.Name = "cmd_HistoriaZmianUprawnien";
            this.cmd_HistoriaZmianUprawnien.Size = new System.Drawing.Size(160, 23);
            this.cmd_HistoriaZmianUprawnien.Text = "cmd_HistoriaZmianUprawnien";
            this.P_Uklad.Controls.Add(this.cmd_HistoriaZmianUprawnien);
            // 
            // chk_EnterInterBersokSB
            // 
            this.chk_EnterInterBersokSB.Name = "chk_EnterInterBersokSB";
            this.chk_EnterInterBersokSB.Size = new System.Drawing.Size(160, 23);
            this.chk_EnterInterBersokSB.Text = "chk_EnterInterBersokSB";
            this.P_Uklad.Controls.Add(this.chk_EnterInterBersokSB);
            // 
            // chk_SzKNaMinus
            // 
            this.chk_SzKNaMinus.Name = "chk_SzKNaMinus";
            this.chk_SzKNaMinus.Size = new System.Drawing.Size(160, 23);
            this.chk_SzKNaMinus.Text = "chk_SzKNaMinus";
            this.P_Uklad.Controls.Add(this.chk_SzKNaMinus);
            // 
            // txt_ParametrFK
            // 
            this.txt_ParametrFK.Name = "txt_ParametrFK";
            this.txt_ParametrFK.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_ParametrFK);
            // 
            // label69
            // 
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(160, 23);
            this.label69.Text = "label69";
            this.P_Uklad.Controls.Add(this.label69);
            // 
            // txt_UprawnieniaTypyDokumentow
            // 
            this.txt_UprawnieniaTypyDokumentow.Name = "txt_UprawnieniaTypyDokumentow";
            this.txt_UprawnieniaTypyDokumentow.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_UprawnieniaTypyDokumentow);
            // 
            // label70
            // 
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(160, 23);
            this.label70.Text = "label70";
            this.P_Uklad.Controls.Add(this.label70);
            // 
            // chk_PodzielPozycjeZgrupowaneSB
            // 
            this.chk_PodzielPozycjeZgrupowaneSB.Name = "chk_PodzielPozycjeZgrupowaneSB";
            this.chk_PodzielPozycjeZgrupowaneSB.Size = new System.Drawing.Size(160, 23);
            this.chk_PodzielPozycjeZgrupowaneSB.Text = "chk_PodzielPozycjeZgrupowaneSB";
            this.P_Uklad.Controls.Add(this.chk_PodzielPozycjeZgrupowaneSB);
            // 
            // groupBoxKsiegowaniaRownolegle
            // 
            this.groupBoxKsiegowaniaRownolegle.Name = "groupBoxKsiegowaniaRownolegle";
            this.groupBoxKsiegowaniaRownolegle.Size = new System.Drawing.Size(200, 40);
            this.groupBoxKsiegowaniaRownolegle.Text = "groupBoxKsiegowaniaRownolegle";
            this.P_Uklad.Controls.Add(this.groupBoxKsiegowaniaRownolegle);
            // 
            // op_Automatyczne
            // 
            this.op_Automatyczne.Name = "op_Automatyczne";
            this.op_Automatyczne.Size = new System.Drawing.Size(160, 23);
            this.op_Automatyczne.Text = "op_Automatyczne";
            this.P_Uklad.Controls.Add(this.op_Automatyczne);
            // 
            // op_Reczne
            // 
            this.op_Reczne.Name = "op_Reczne";
            this.op_Reczne.Size = new System.Drawing.Size(160, 23);
            this.op_Reczne.Text = "op_Reczne";
            this.P_Uklad.Controls.Add(this.op_Reczne);
            // 
            // chk_NazwaKontrahenta
            // 
            this.chk_NazwaKontrahenta.Name = "chk_NazwaKontrahenta";
            this.chk_NazwaKontrahenta.Size = new System.Drawing.Size(160, 23);
            this.chk_NazwaKontrahenta.Text = "chk_NazwaKontrahenta";
            this.P_Uklad.Controls.Add(this.chk_NazwaKontrahenta);
            // 
            // label73
            // 
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(160, 23);
            this.label73.Text = "label73";
            this.P_Uklad.Controls.Add(this.label73);
            // 
            // cmb_znacznik
            // 
            this.cmb_znacznik.Name = "cmb_znacznik";
            this.cmb_znacznik.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.cmb_znacznik);
            // 
            // Obrazki2
            // 
            // 
            // uiButton1
            // 
            this.uiButton1.Name = "uiButton1";
            this.uiButton1.Size = new System.Drawing.Size(160, 23);
            this.uiButton1.Text = "uiButton1";
            this.P_Uklad.Controls.Add(this.uiButton1);
            // 
            // LabelUzytkownicy
            // 
            this.LabelUzytkownicy.Name = "LabelUzytkownicy";
            this.LabelUzytkownicy.Size = new System.Drawing.Size(160, 23);
            this.LabelUzytkownicy.Text = "LabelUzytkownicy";
            this.P_Uklad.Controls.Add(this.LabelUzytkownicy);
            // 
            // lbl_BankOnLine
            // 
            this.lbl_BankOnLine.Name = "lbl_BankOnLine";
            this.lbl_BankOnLine.Size = new System.Drawing.Size(160, 23);
            this.lbl_BankOnLine.Text = "lbl_BankOnLine";
            this.P_Uklad.Controls.Add(this.lbl_BankOnLine);
            // 
            // cmb_BankOnLine
            // 
            this.cmb_BankOnLine.Name = "cmb_BankOnLine";
            this.cmb_BankOnLine.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.cmb_BankOnLine);
            // 
            // label74
            // 
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(160, 23);
            this.label74.Text = "label74";
            this.P_Uklad.Controls.Add(this.label74);
            // 
            // cmb_kosztyPrzelewu
            // 
            this.cmb_kosztyPrzelewu.Name = "cmb_kosztyPrzelewu";
            this.cmb_kosztyPrzelewu.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.cmb_kosztyPrzelewu);
            // 
            // cb_LogowanieZintegrowane
            // 
            this.cb_LogowanieZintegrowane.Name = "cb_LogowanieZintegrowane";
            this.cb_LogowanieZintegrowane.Size = new System.Drawing.Size(160, 23);
            this.cb_LogowanieZintegrowane.Text = "cb_LogowanieZintegrowane";
            this.P_Uklad.Controls.Add(this.cb_LogowanieZintegrowane);
            // 
            // p_UstawieniaUzytkownika
            // 
            this.p_UstawieniaUzytkownika.Name = "p_UstawieniaUzytkownika";
            this.p_UstawieniaUzytkownika.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.p_UstawieniaUzytkownika);
            // 
            // label75
            // 
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(160, 23);
            this.label75.Text = "label75";
            this.P_Uklad.Controls.Add(this.label75);
            // 
            // label77
            // 
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(160, 23);
            this.label77.Text = "label77";
            this.P_Uklad.Controls.Add(this.label77);
            // 
            // tabControl
            // 
            this.tabControl.Name = "tabControl";
            this.tabControl.Size = new System.Drawing.Size(760, 120);
            this.P_Uklad.Controls.Add(this.tabControl);
            // 
            // Przelewy
            // 
            this.Przelewy.Name = "Przelewy";
            this.Przelewy.Size = new System.Drawing.Size(160, 23);
            this.Przelewy.Text = "Przelewy";
            this.tabControl.TabPages.Add(this.Przelewy);
            // 
            // cb_FiltryPrzelewow
            // 
            this.cb_FiltryPrzelewow.Name = "cb_FiltryPrzelewow";
            this.cb_FiltryPrzelewow.Size = new System.Drawing.Size(160, 23);
            this.cb_FiltryPrzelewow.Text = "cb_FiltryPrzelewow";
            this.P_Uklad.Controls.Add(this.cb_FiltryPrzelewow);
            // 
            // cmd_ZapiszUstawieniaUzytkownika
            // 
            this.cmd_ZapiszUstawieniaUzytkownika.Name = "cmd_ZapiszUstawieniaUzytkownika";
            this.cmd_ZapiszUstawieniaUzytkownika.Size = new System.Drawing.Size(160, 23);
            this.cmd_ZapiszUstawieniaUzytkownika.Text = "cmd_ZapiszUstawieniaUzytkownika";
            this.P_Uklad.Controls.Add(this.cmd_ZapiszUstawieniaUzytkownika);
            // 
            // cmd_EdytujUstawienieUzytkownika
            // 
            this.cmd_EdytujUstawienieUzytkownika.Name = "cmd_EdytujUstawienieUzytkownika";
            this.cmd_EdytujUstawienieUzytkownika.Size = new System.Drawing.Size(160, 23);
            this.cmd_EdytujUstawienieUzytkownika.Text = "cmd_EdytujUstawienieUzytkownika";
            this.P_Uklad.Controls.Add(this.cmd_EdytujUstawienieUzytkownika);
            // 
            // chk_czySP
            // 
            this.chk_czySP.Name = "chk_czySP";
            this.chk_czySP.Size = new System.Drawing.Size(160, 23);
            this.chk_czySP.Text = "chk_czySP";
            this.P_Uklad.Controls.Add(this.chk_czySP);
            // 
            // multiColumnCmbKontoBankowe
            // 
            this.multiColumnCmbKontoBankowe.Name = "multiColumnCmbKontoBankowe";
            this.multiColumnCmbKontoBankowe.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.multiColumnCmbKontoBankowe);
            // 
            // grbx_SplitPayment
            // 
            this.grbx_SplitPayment.Name = "grbx_SplitPayment";
            this.grbx_SplitPayment.Size = new System.Drawing.Size(200, 40);
            this.grbx_SplitPayment.Text = "grbx_SplitPayment";
            this.P_Uklad.Controls.Add(this.grbx_SplitPayment);
            // 
            // etykieta_nazwaBanku
            // 
            this.etykieta_nazwaBanku.Name = "etykieta_nazwaBanku";
            this.etykieta_nazwaBanku.Size = new System.Drawing.Size(160, 23);
            this.etykieta_nazwaBanku.Text = "etykieta_nazwaBanku";
            this.P_Uklad.Controls.Add(this.etykieta_nazwaBanku);
            // 
            // Lab_BankEdit
            // 
            this.Lab_BankEdit.Name = "Lab_BankEdit";
            this.Lab_BankEdit.Size = new System.Drawing.Size(160, 23);
            this.Lab_BankEdit.Text = "Lab_BankEdit";
            this.P_Uklad.Controls.Add(this.Lab_BankEdit);
            // 
            // etykieta_konto
            // 
            this.etykieta_konto.Name = "etykieta_konto";
            this.etykieta_konto.Size = new System.Drawing.Size(160, 23);
            this.etykieta_konto.Text = "etykieta_konto";
            this.P_Uklad.Controls.Add(this.etykieta_konto);
            // 
            // Lab_KontoEdit
            // 
            this.Lab_KontoEdit.Name = "Lab_KontoEdit";
            this.Lab_KontoEdit.Size = new System.Drawing.Size(160, 23);
            this.Lab_KontoEdit.Text = "Lab_KontoEdit";
            this.P_Uklad.Controls.Add(this.Lab_KontoEdit);
            // 
            // tabSystemBankowy
            // 
            this.tabSystemBankowy.Name = "tabSystemBankowy";
            this.tabSystemBankowy.Size = new System.Drawing.Size(760, 120);
            this.P_Uklad.Controls.Add(this.tabSystemBankowy);
            // 
            // tabPrzelewy
            // 
            this.tabPrzelewy.Name = "tabPrzelewy";
            this.tabPrzelewy.Size = new System.Drawing.Size(160, 23);
            this.tabPrzelewy.Text = "tabPrzelewy";
            this.tabControl.TabPages.Add(this.tabPrzelewy);
            // 
            // tabWyciagi
            // 
            this.tabWyciagi.Name = "tabWyciagi";
            this.tabWyciagi.Size = new System.Drawing.Size(160, 23);
            this.tabWyciagi.Text = "tabWyciagi";
            this.tabControl.TabPages.Add(this.tabWyciagi);
            // 
            // label71
            // 
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(160, 23);
            this.label71.Text = "label71";
            this.P_Uklad.Controls.Add(this.label71);
            // 
            // cmb_DataWyciagu
            // 
            this.cmb_DataWyciagu.Name = "cmb_DataWyciagu";
            this.cmb_DataWyciagu.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.cmb_DataWyciagu);
            // 
            // groupBox1
            // 
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 40);
            this.groupBox1.Text = "groupBox1";
            this.P_Uklad.Controls.Add(this.groupBox1);
            // 
            // chk_P_Nazwa
            // 
            this.chk_P_Nazwa.Name = "chk_P_Nazwa";
            this.chk_P_Nazwa.Size = new System.Drawing.Size(160, 23);
            this.chk_P_Nazwa.Text = "chk_P_Nazwa";
            this.P_Uklad.Controls.Add(this.chk_P_Nazwa);
            // 
            // chk_P_User
            // 
            this.chk_P_User.Name = "chk_P_User";
            this.chk_P_User.Size = new System.Drawing.Size(160, 23);
            this.chk_P_User.Text = "chk_P_User";
            this.P_Uklad.Controls.Add(this.chk_P_User);
            // 
            // chk_P_Data
            // 
            this.chk_P_Data.Name = "chk_P_Data";
            this.chk_P_Data.Size = new System.Drawing.Size(160, 23);
            this.chk_P_Data.Text = "chk_P_Data";
            this.P_Uklad.Controls.Add(this.chk_P_Data);
            // 
            // chk_P_Standard
            // 
            this.chk_P_Standard.Name = "chk_P_Standard";
            this.chk_P_Standard.Size = new System.Drawing.Size(160, 23);
            this.chk_P_Standard.Text = "chk_P_Standard";
            this.P_Uklad.Controls.Add(this.chk_P_Standard);
            // 
            // Op_Sage50c
            // 
            this.Op_Sage50c.Name = "Op_Sage50c";
            this.Op_Sage50c.Size = new System.Drawing.Size(160, 23);
            this.Op_Sage50c.Text = "Op_Sage50c";
            this.P_Uklad.Controls.Add(this.Op_Sage50c);
            // 
            // label24
            // 
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(160, 23);
            this.label24.Text = "label24";
            this.P_Uklad.Controls.Add(this.label24);
            // 
            // txt_PodzialWyciagu
            // 
            this.txt_PodzialWyciagu.Name = "txt_PodzialWyciagu";
            this.txt_PodzialWyciagu.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_PodzialWyciagu);
            // 
            // label76
            // 
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(160, 23);
            this.label76.Text = "label76";
            this.P_Uklad.Controls.Add(this.label76);
            // 
            // label78
            // 
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(160, 23);
            this.label78.Text = "label78";
            this.P_Uklad.Controls.Add(this.label78);
            // 
            // myCheckBox1
            // 
            this.myCheckBox1.Name = "myCheckBox1";
            this.myCheckBox1.Size = new System.Drawing.Size(160, 23);
            this.myCheckBox1.Text = "myCheckBox1";
            this.P_Uklad.Controls.Add(this.myCheckBox1);
            // 
            // cb_UprawnieniaDoKont
            // 
            this.cb_UprawnieniaDoKont.Name = "cb_UprawnieniaDoKont";
            this.cb_UprawnieniaDoKont.Size = new System.Drawing.Size(160, 23);
            this.cb_UprawnieniaDoKont.Text = "cb_UprawnieniaDoKont";
            this.P_Uklad.Controls.Add(this.cb_UprawnieniaDoKont);
            // 
            // label79
            // 
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(160, 23);
            this.label79.Text = "label79";
            this.P_Uklad.Controls.Add(this.label79);
            // 
            // chk_Rownolegle2SzablonFK
            // 
            this.chk_Rownolegle2SzablonFK.Name = "chk_Rownolegle2SzablonFK";
            this.chk_Rownolegle2SzablonFK.Size = new System.Drawing.Size(160, 23);
            this.chk_Rownolegle2SzablonFK.Text = "chk_Rownolegle2SzablonFK";
            this.P_Uklad.Controls.Add(this.chk_Rownolegle2SzablonFK);
            // 
            // P_Rownolegle2SzablonFK
            // 
            this.P_Rownolegle2SzablonFK.Name = "P_Rownolegle2SzablonFK";
            this.P_Rownolegle2SzablonFK.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.P_Rownolegle2SzablonFK);
            // 
            // label80
            // 
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(160, 23);
            this.label80.Text = "label80";
            this.P_Uklad.Controls.Add(this.label80);
            // 
            // txt_Ma2TrR
            // 
            this.txt_Ma2TrR.Name = "txt_Ma2TrR";
            this.txt_Ma2TrR.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_Ma2TrR);
            // 
            // chk_Ma2TrR
            // 
            this.chk_Ma2TrR.Name = "chk_Ma2TrR";
            this.chk_Ma2TrR.Size = new System.Drawing.Size(160, 23);
            this.chk_Ma2TrR.Text = "chk_Ma2TrR";
            this.P_Uklad.Controls.Add(this.chk_Ma2TrR);
            // 
            // label81
            // 
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(160, 23);
            this.label81.Text = "label81";
            this.P_Uklad.Controls.Add(this.label81);
            // 
            // txt_Wn2TrR
            // 
            this.txt_Wn2TrR.Name = "txt_Wn2TrR";
            this.txt_Wn2TrR.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_Wn2TrR);
            // 
            // chk_Wn2TrR
            // 
            this.chk_Wn2TrR.Name = "chk_Wn2TrR";
            this.chk_Wn2TrR.Size = new System.Drawing.Size(160, 23);
            this.chk_Wn2TrR.Text = "chk_Wn2TrR";
            this.P_Uklad.Controls.Add(this.chk_Wn2TrR);
            // 
            // cmb_Ma2SzablonFK
            // 
            this.cmb_Ma2SzablonFK.Name = "cmb_Ma2SzablonFK";
            this.cmb_Ma2SzablonFK.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.cmb_Ma2SzablonFK);
            // 
            // cmb_Wn2SzablonFK
            // 
            this.cmb_Wn2SzablonFK.Name = "cmb_Wn2SzablonFK";
            this.cmb_Wn2SzablonFK.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.cmb_Wn2SzablonFK);
            // 
            // editBox6
            // 
            this.editBox6.Name = "editBox6";
            this.editBox6.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.editBox6);
            // 
            // label82
            // 
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(160, 23);
            this.label82.Text = "label82";
            this.P_Uklad.Controls.Add(this.label82);
            // 
            // label83
            // 
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(160, 23);
            this.label83.Text = "label83";
            this.P_Uklad.Controls.Add(this.label83);
            // 
            // editBox7
            // 
            this.editBox7.Name = "editBox7";
            this.editBox7.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.editBox7);
            // 
            // cmb_PominSprawdzanieBialejListy
            // 
            this.cmb_PominSprawdzanieBialejListy.Name = "cmb_PominSprawdzanieBialejListy";
            this.cmb_PominSprawdzanieBialejListy.Size = new System.Drawing.Size(160, 23);
            this.cmb_PominSprawdzanieBialejListy.Text = "cmb_PominSprawdzanieBialejListy";
            this.P_Uklad.Controls.Add(this.cmb_PominSprawdzanieBialejListy);
            // 
            // chk_PominSprawdzanieBialejListyFK
            // 
            this.chk_PominSprawdzanieBialejListyFK.Name = "chk_PominSprawdzanieBialejListyFK";
            this.chk_PominSprawdzanieBialejListyFK.Size = new System.Drawing.Size(160, 23);
            this.chk_PominSprawdzanieBialejListyFK.Text = "chk_PominSprawdzanieBialejListyFK";
            this.P_Uklad.Controls.Add(this.chk_PominSprawdzanieBialejListyFK);
            // 
            // Diagnostyka
            // 
            this.Diagnostyka.Name = "Diagnostyka";
            this.Diagnostyka.Size = new System.Drawing.Size(160, 23);
            this.Diagnostyka.Text = "Diagnostyka";
            this.tabControl.TabPages.Add(this.Diagnostyka);
            // 
            // cmd_Log
            // 
            this.cmd_Log.Name = "cmd_Log";
            this.cmd_Log.Size = new System.Drawing.Size(160, 23);
            this.cmd_Log.Text = "cmd_Log";
            this.P_Uklad.Controls.Add(this.cmd_Log);
            // 
            // cb_log
            // 
            this.cb_log.Name = "cb_log";
            this.cb_log.Size = new System.Drawing.Size(160, 23);
            this.cb_log.Text = "cb_log";
            this.P_Uklad.Controls.Add(this.cb_log);
            // 
            // Wyciągi
            // 
            this.Wyciągi.Name = "Wyciągi";
            this.Wyciągi.Size = new System.Drawing.Size(160, 23);
            this.Wyciągi.Text = "Wyciągi";
            this.tabControl.TabPages.Add(this.Wyciągi);
            // 
            // cb_rozlicz_po_id_tr
            // 
            this.cb_rozlicz_po_id_tr.Name = "cb_rozlicz_po_id_tr";
            this.cb_rozlicz_po_id_tr.Size = new System.Drawing.Size(160, 23);
            this.cb_rozlicz_po_id_tr.Text = "cb_rozlicz_po_id_tr";
            this.P_Uklad.Controls.Add(this.cb_rozlicz_po_id_tr);
            // 
            // Rozrachunki
            // 
            this.Rozrachunki.Name = "Rozrachunki";
            this.Rozrachunki.Size = new System.Drawing.Size(160, 23);
            this.Rozrachunki.Text = "Rozrachunki";
            this.tabControl.TabPages.Add(this.Rozrachunki);
            // 
            // cb_ZezwolNaNaleznosciZRozrachunkow
            // 
            this.cb_ZezwolNaNaleznosciZRozrachunkow.Name = "cb_ZezwolNaNaleznosciZRozrachunkow";
            this.cb_ZezwolNaNaleznosciZRozrachunkow.Size = new System.Drawing.Size(160, 23);
            this.cb_ZezwolNaNaleznosciZRozrachunkow.Text = "cb_ZezwolNaNaleznosciZRozrachunkow";
            this.P_Uklad.Controls.Add(this.cb_ZezwolNaNaleznosciZRozrachunkow);
            // 
            // cb_VatzRej
            // 
            this.cb_VatzRej.Name = "cb_VatzRej";
            this.cb_VatzRej.Size = new System.Drawing.Size(160, 23);
            this.cb_VatzRej.Text = "cb_VatzRej";
            this.P_Uklad.Controls.Add(this.cb_VatzRej);
            // 
            // cb_PrzecinekSP_VAT
            // 
            this.cb_PrzecinekSP_VAT.Name = "cb_PrzecinekSP_VAT";
            this.cb_PrzecinekSP_VAT.Size = new System.Drawing.Size(160, 23);
            this.cb_PrzecinekSP_VAT.Text = "cb_PrzecinekSP_VAT";
            this.P_Uklad.Controls.Add(this.cb_PrzecinekSP_VAT);
            // 
            // cb_UkryjRozlZNB
            // 
            this.cb_UkryjRozlZNB.Name = "cb_UkryjRozlZNB";
            this.cb_UkryjRozlZNB.Size = new System.Drawing.Size(160, 23);
            this.cb_UkryjRozlZNB.Text = "cb_UkryjRozlZNB";
            this.P_Uklad.Controls.Add(this.cb_UkryjRozlZNB);
            // 
            // P_LORLARIA
            // 
            this.P_LORLARIA.Name = "P_LORLARIA";
            this.P_LORLARIA.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.P_LORLARIA);
            // 
            // label85
            // 
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(160, 23);
            this.label85.Text = "label85";
            this.P_Uklad.Controls.Add(this.label85);
            // 
            // label84
            // 
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(160, 23);
            this.label84.Text = "label84";
            this.P_Uklad.Controls.Add(this.label84);
            // 
            // txt_Endpoint_LORLARIA
            // 
            this.txt_Endpoint_LORLARIA.Name = "txt_Endpoint_LORLARIA";
            this.txt_Endpoint_LORLARIA.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_Endpoint_LORLARIA);
            // 
            // pictureBox7
            // 
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(24, 24);
            this.P_Uklad.Controls.Add(this.pictureBox7);
            // 
            // txt_Guid_LORLARIA
            // 
            this.txt_Guid_LORLARIA.Name = "txt_Guid_LORLARIA";
            this.txt_Guid_LORLARIA.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_Guid_LORLARIA);
            // 
            // cmd_Anuluj_LORLARIA
            // 
            this.cmd_Anuluj_LORLARIA.Name = "cmd_Anuluj_LORLARIA";
            this.cmd_Anuluj_LORLARIA.Size = new System.Drawing.Size(160, 23);
            this.cmd_Anuluj_LORLARIA.Text = "cmd_Anuluj_LORLARIA";
            this.P_Uklad.Controls.Add(this.cmd_Anuluj_LORLARIA);
            // 
            // cmd_Zapisz_LORLARIA
            // 
            this.cmd_Zapisz_LORLARIA.Name = "cmd_Zapisz_LORLARIA";
            this.cmd_Zapisz_LORLARIA.Size = new System.Drawing.Size(160, 23);
            this.cmd_Zapisz_LORLARIA.Text = "cmd_Zapisz_LORLARIA";
            this.P_Uklad.Controls.Add(this.cmd_Zapisz_LORLARIA);
            // 
            // cmd_edytuj_LORLARIA
            // 
            this.cmd_edytuj_LORLARIA.Name = "cmd_edytuj_LORLARIA";
            this.cmd_edytuj_LORLARIA.Size = new System.Drawing.Size(160, 23);
            this.cmd_edytuj_LORLARIA.Text = "cmd_edytuj_LORLARIA";
            this.P_Uklad.Controls.Add(this.cmd_edytuj_LORLARIA);
            // 
            // cmd_test_LORLARIA
            // 
            this.cmd_test_LORLARIA.Name = "cmd_test_LORLARIA";
            this.cmd_test_LORLARIA.Size = new System.Drawing.Size(160, 23);
            this.cmd_test_LORLARIA.Text = "cmd_test_LORLARIA";
            this.P_Uklad.Controls.Add(this.cmd_test_LORLARIA);
            // 
            // cb_CheckBoxWOknieRozrachunkow
            // 
            this.cb_CheckBoxWOknieRozrachunkow.Name = "cb_CheckBoxWOknieRozrachunkow";
            this.cb_CheckBoxWOknieRozrachunkow.Size = new System.Drawing.Size(160, 23);
            this.cb_CheckBoxWOknieRozrachunkow.Text = "cb_CheckBoxWOknieRozrachunkow";
            this.P_Uklad.Controls.Add(this.cb_CheckBoxWOknieRozrachunkow);
            // 
            // chk_kontoZTransakcji
            // 
            this.chk_kontoZTransakcji.Name = "chk_kontoZTransakcji";
            this.chk_kontoZTransakcji.Size = new System.Drawing.Size(160, 23);
            this.chk_kontoZTransakcji.Text = "chk_kontoZTransakcji";
            this.P_Uklad.Controls.Add(this.chk_kontoZTransakcji);
            // 
            // pictureBox8
            // 
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(24, 24);
            this.P_Uklad.Controls.Add(this.pictureBox8);
            // 
            // P_UstawieniaAplikacji
            // 
            this.P_UstawieniaAplikacji.Name = "P_UstawieniaAplikacji";
            this.P_UstawieniaAplikacji.Size = new System.Drawing.Size(200, 40);
            this.P_Uklad.Controls.Add(this.P_UstawieniaAplikacji);
            // 
            // cmd_wskazplik
            // 
            this.cmd_wskazplik.Name = "cmd_wskazplik";
            this.cmd_wskazplik.Size = new System.Drawing.Size(160, 23);
            this.cmd_wskazplik.Text = "cmd_wskazplik";
            this.P_Uklad.Controls.Add(this.cmd_wskazplik);
            // 
            // txt_SciezkaLicencjiKoniguracji
            // 
            this.txt_SciezkaLicencjiKoniguracji.Name = "txt_SciezkaLicencjiKoniguracji";
            this.txt_SciezkaLicencjiKoniguracji.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_SciezkaLicencjiKoniguracji);
            // 
            // label88
            // 
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(160, 23);
            this.label88.Text = "label88";
            this.P_Uklad.Controls.Add(this.label88);
            // 
            // pictureBox9
            // 
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(24, 24);
            this.P_Uklad.Controls.Add(this.pictureBox9);
            // 
            // cmd_edytujUstawieniaAplikacji
            // 
            this.cmd_edytujUstawieniaAplikacji.Name = "cmd_edytujUstawieniaAplikacji";
            this.cmd_edytujUstawieniaAplikacji.Size = new System.Drawing.Size(160, 23);
            this.cmd_edytujUstawieniaAplikacji.Text = "cmd_edytujUstawieniaAplikacji";
            this.P_Uklad.Controls.Add(this.cmd_edytujUstawieniaAplikacji);
            // 
            // cmd_ZapisUstawieniaAplikacji
            // 
            this.cmd_ZapisUstawieniaAplikacji.Name = "cmd_ZapisUstawieniaAplikacji";
            this.cmd_ZapisUstawieniaAplikacji.Size = new System.Drawing.Size(160, 23);
            this.cmd_ZapisUstawieniaAplikacji.Text = "cmd_ZapisUstawieniaAplikacji";
            this.P_Uklad.Controls.Add(this.cmd_ZapisUstawieniaAplikacji);
            // 
            // label86
            // 
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(160, 23);
            this.label86.Text = "label86";
            this.P_Uklad.Controls.Add(this.label86);
            // 
            // label87
            // 
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(160, 23);
            this.label87.Text = "label87";
            this.P_Uklad.Controls.Add(this.label87);
            // 
            // chk_RozliczajFIFO
            // 
            this.chk_RozliczajFIFO.Name = "chk_RozliczajFIFO";
            this.chk_RozliczajFIFO.Size = new System.Drawing.Size(160, 23);
            this.chk_RozliczajFIFO.Text = "chk_RozliczajFIFO";
            this.P_Uklad.Controls.Add(this.chk_RozliczajFIFO);
            // 
            // chk_ComboRachunekKH
            // 
            this.chk_ComboRachunekKH.Name = "chk_ComboRachunekKH";
            this.chk_ComboRachunekKH.Size = new System.Drawing.Size(160, 23);
            this.chk_ComboRachunekKH.Text = "chk_ComboRachunekKH";
            this.P_Uklad.Controls.Add(this.chk_ComboRachunekKH);
            // 
            // chk_ZobowiazaniaWindykacja
            // 
            this.chk_ZobowiazaniaWindykacja.Name = "chk_ZobowiazaniaWindykacja";
            this.chk_ZobowiazaniaWindykacja.Size = new System.Drawing.Size(160, 23);
            this.chk_ZobowiazaniaWindykacja.Text = "chk_ZobowiazaniaWindykacja";
            this.P_Uklad.Controls.Add(this.chk_ZobowiazaniaWindykacja);
            // 
            // chk_email_z_wymiaru_kh
            // 
            this.chk_email_z_wymiaru_kh.Name = "chk_email_z_wymiaru_kh";
            this.chk_email_z_wymiaru_kh.Size = new System.Drawing.Size(160, 23);
            this.chk_email_z_wymiaru_kh.Text = "chk_email_z_wymiaru_kh";
            this.P_Uklad.Controls.Add(this.chk_email_z_wymiaru_kh);
            // 
            // cmb_Email_z_Wymiaru_KH
            // 
            this.cmb_Email_z_Wymiaru_KH.Name = "cmb_Email_z_Wymiaru_KH";
            this.cmb_Email_z_Wymiaru_KH.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.cmb_Email_z_Wymiaru_KH);
            // 
            // uiButton2
            // 
            this.uiButton2.Name = "uiButton2";
            this.uiButton2.Size = new System.Drawing.Size(160, 23);
            this.uiButton2.Text = "uiButton2";
            this.P_Uklad.Controls.Add(this.uiButton2);
            // 
            // chk_NiePokazujST_BL
            // 
            this.chk_NiePokazujST_BL.Name = "chk_NiePokazujST_BL";
            this.chk_NiePokazujST_BL.Size = new System.Drawing.Size(160, 23);
            this.chk_NiePokazujST_BL.Text = "chk_NiePokazujST_BL";
            this.P_Uklad.Controls.Add(this.chk_NiePokazujST_BL);
            // 
            // cb_wlaczObviRo
            // 
            this.cb_wlaczObviRo.Name = "cb_wlaczObviRo";
            this.cb_wlaczObviRo.Size = new System.Drawing.Size(160, 23);
            this.cb_wlaczObviRo.Text = "cb_wlaczObviRo";
            this.P_Uklad.Controls.Add(this.cb_wlaczObviRo);
            // 
            // label89
            // 
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(160, 23);
            this.label89.Text = "label89";
            this.P_Uklad.Controls.Add(this.label89);
            // 
            // editBox4
            // 
            this.editBox4.Name = "editBox4";
            this.editBox4.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.editBox4);
            // 
            // txt_NrDokumentuFK
            // 
            this.txt_NrDokumentuFK.Name = "txt_NrDokumentuFK";
            this.txt_NrDokumentuFK.Size = new System.Drawing.Size(160, 23);
            this.P_Uklad.Controls.Add(this.txt_NrDokumentuFK);
            this.Op_FK.CheckedChanged += this.Op_FK_CheckedChanged;
            this.cmb_DokumentyKB.SelectedValueChanged += this.cmb_DokumentyKB_SelectedValueChanged;
            this.cmd_HistoriaZmianUprawnien.Click += this.cmd_HistoriaZmianUprawnien_Click;
            this.txt_UprawnieniaTypyDokumentow.TextChanged += this.txt_UprawnieniaTypyDokumentow_TextChanged;
            this.cmb_MaSzablonFK.DroppingDown += this.cmb_MaSzablonFK_DroppingDown;
            this.cmb_DataWyciagu.SelectedValueChanged += this.cmb_DataWyciagu_SelectedValueChanged;
            this.Load += this.frm_Ustawienia_Load;
            this.P_SystemyBankowe_Szczegol.Paint += this.P_SystemyBankowe_Szczegol_Paint;
            this.uiButton1.Click += this.uiButton1_Click;
            this.cmb_BankOnLine.SelectedIndexChanged += this.cmb_BankOnLine_SelectedIndexChanged;
            this.cmb_BankOnLine.SelectedValueChanged += this.cmb_BankOnLine_SelectedValueChanged;
            this.cmb_kosztyPrzelewu.SelectedIndexChanged += this.cmb_kosztyPrzelewu_SelectedIndexChanged;
            this.cmb_kosztyPrzelewu.SelectedValueChanged += this.cmb_kosztyPrzelewu_SelectedValueChanged;
            this.cmb_SystemyBankoweSB.SelectedIndexChanged += this.cmb_SystemyBankoweSB_SelectedIndexChanged;
            this.cb_LogowanieZintegrowane.CheckedChanged += this.cb_LogowanieZintegrowane_CheckedChanged;
            this.cmd_ZapiszUstawieniaUzytkownika.Click += this.cmd_ZapiszUstawieniaUzytkownika_Click;
            this.cmd_EdytujUstawienieUzytkownika.Click += this.cmd_EdytujUstawienieUzytkownika_Click;
            this.grbx_SplitPayment.Enter += this.grbx_SplitPayment_Enter;
            this.multiColumnCmbKontoBankowe.ValueChanged += this.multiColumnCmbKontoBankowe_ValueChanged;
            this.myCheckBox1.CheckedChanged += this.myCheckBox1_CheckedChanged;
            this.myCheckBox1.Click += this.myCheckBox1_Click;
            this.cb_UprawnieniaDoKont.Click += this.cb_UprawnieniaDoKont_Click;
            this.chk_Rownolegle2SzablonFK.CheckedChanged += this.chk_Rownolegle2SzablonFK_CheckedChanged;
            this.editBox7.TextChanged += this.editBox7_TextChanged;
            this.editBox7.ButtonClick += this.editBox7_ButtonClick;
            this.editBox6.ButtonClick += this.editBox6_ButtonClick;
            this.cmb_BankOnLine.MouseClick += this.cmb_BankOnLine_MouseClick;
            this.cmd_Log.Click += this.cmd_Log_Click;
            this.cmd_edytuj_LORLARIA.Click += this.cmd_edytuj_LORLARIA_Click;
            this.cmd_Anuluj_LORLARIA.Click += this.cmd_Anuluj_LORLARIA_Click;
            this.cmd_Zapisz_LORLARIA.Click += this.cmd_Zapisz_LORLARIA_Click;
            this.cmd_test_LORLARIA.Click += this.cmd_test_LORLARIA_Click;
            this.cmd_ZapisUstawieniaAplikacji.Click += this.cmd_ZapisUstawieniaAplikacji_Click;
            this.cmd_edytujUstawieniaAplikacji.Click += this.cmd_edytujUstawieniaAplikacji_Click;
            this.cmd_wskazplik.Click += this.cmd_wskazplik_Click;
            this.chk_email_z_wymiaru_kh.CheckedChanged += this.chk_email_z_wymiaru_kh_CheckedChanged;
            this.uiButton2.Click += this.uiButton2_Click;
            this.FormClosing += this.frm_Ustawienia_FormClosing;
            this.cmd_DomyslnyOperacje.Click += this.cmd_DomyslnyOperacje_Click;
            this.gridEX5.FormattingRow += this.gridEX5_FormattingRow;
            this.cmd_EdytujOperacje.Click += this.cmd_EdytujOperacje_Click;
            this.cmd_DodajOperacje.Click += this.cmd_DodajOperacje_Click;
            this.gridEX5.DoubleClick += this.gridEX5_DoubleClick;
            this.cmd_ListaOperacje.Click += this.cmd_ListaOperacje_Click;
            this.cmd_ZapiszOperacje.Click += this.cmd_ZapiszOperacje_Click;
            this.cmd_UsunOperacje.Click += this.cmd_UsunOperacje_Click;
            this.cmd_ZapiszFirma.Click += this.cmd_ZapiszFirma_Click;
            this.cmd_SynchronizujFirma.Click += this.cmd_SynchronizujFirma_Click;
            this.cmd_EdytujFirma.Click += this.cmd_EdytujFirma_Click;
            this.cmd_SynchronizujKB.Click += this.cmd_SynchronizujKB_Click;
            this.cmd_ListaKB.Click += this.cmd_ListaKB_Click;
            this.gridEX3.DoubleClick += this.gridEX3_DoubleClick;
            this.cmd_ZapiszKB.Click += this.cmd_ZapiszKB_Click;
            this.cmd_EdytujKB.Click += this.cmd_EdytujKB_Click;
            this.txt_NazwaKontaKB.Enter += this.txt_NazwaKontaKB_Enter;
            this.txt_NazwaKontaKB.ButtonClick += this.txt_NazwaKontaKB_ButtonClick;
            this.chk_RownolegleSzablonFK.CheckedChanged += this.chk_RownolegleSzablonFK_CheckedChanged;
            this.cmd_SzczegolySzablonyFK.Click += this.cmd_SzczegolySzablonyFK_Click;
            this.gridEX4.DoubleClick += this.gridEX4_DoubleClick;
            this.cmd_ListaSzablonFK.Click += this.cmd_ListaSzablonFK_Click;
            this.cmd_ZapiszSzablonFK.Click += this.cmd_ZapiszSzablonFK_Click;
            this.cmd_EdytujSzablonyFK.Click += this.cmd_EdytujSzablonyFK_Click;
            this.txt_WplWnSzablonFK.ButtonClick += this.txt_WplWnSzablonFK_ButtonClick;
            this.txt_WplMaSzablonFK.ButtonClick += this.txt_WplMaSzablonFK_ButtonClick;
            this.txt_ZaplWnSzablonFK.ButtonClick += this.txt_ZaplWnSzablonFK_ButtonClick;
            this.txt_ZaplMaSzablonFK.ButtonClick += this.txt_ZaplMaSzablonFK_ButtonClick;
            this.txt_WnSzablonFK.ButtonClick += this.txt_WnSzablonFK_ButtonClick;
            this.txt_MaSzablonFK.ButtonClick += this.txt_MaSzablonFK_ButtonClick;
            this.cmd_frazy.Click += this.cmd_frazy_Click;
            this.cmd_anuluj_integracja.Click += this.cmd_anuluj_integracja_Click;
            this.cmd_zapisz_integracja.Click += this.cmd_zapisz_integracja_Click;
            this.cmd_ZapiszIntegracjaPliki.Click += this.cmd_ZapiszIntegracjaPliki_Click;
            this.cmd_ZapiszKP.Click += this.cmd_ZapiszKP_Click;
            this.cmd_EdytujKP.Click += this.cmd_EdytujKP_Click;
            this.cmd_EdytujInne.Click += this.cmd_EdytujInne_Click;
            this.cmd_EdytujUzytkownik.Click += this.cmd_EdytujUzytkownik_Click;
            this.cmd_zapisz_uzytkownik.Click += this.cmd_zapisz_uzytkownik_Click;
            this.cmd_dodaj.Click += this.cmd_dodaj_Click;
            this.cmd_Lista_uzytkownicy.Click += this.cmd_Lista_uzytkownicy_Click;
            this.gridEX1.DoubleClick += this.gridEX1_DoubleClick;
            this.cmd_usun.Click += this.cmd_usun_Click;
            this.cmd_uprawnienia.Click += this.cmd_uprawnienia_Click;
            this.cmd_uzytkownicy_powrot.Click += this.cmd_uzytkownicy_powrot_Click;
            this.cmd_haslo.Click += this.cmd_haslo_Click;
            this.cmd_AnulujKP.Click += this.cmd_AnulujKP_Click;
            this.cmd_AnulujIntergracjaPliki.Click += this.cmd_AnulujIntergracjaPliki_Click;
            this.cmd_SzczegolyKB.Click += this.cmd_SzczegolyKB_Click;
            this.cmd_ZapiszUzytkownikUprawnienia.Click += this.cmd_ZapiszUzytkownikUprawnienia_Click;
            this.linkLabel1.LinkClicked += this.linkLabel1_LinkClicked;
            this.linkLabel2.LinkClicked += this.linkLabel2_LinkClicked;
            this.gridEX5.RowCountChanged += this.gridEX5_RowCountChanged;
            this.gridEX4.RowCountChanged += this.gridEX4_RowCountChanged;
            this.gridEX3.RowCountChanged += this.gridEX3_RowCountChanged;
            this.gridEX2.RowCountChanged += this.gridEX2_RowCountChanged;
            this.gridEX1.RowCountChanged += this.gridEX1_RowCountChanged;
            this.chk_RegulaSzablonFK.CheckedChanged += this.chk_RegulaSzablonFK_CheckedChanged;
            this.txt_RegulySzablonFK.ButtonClick += this.txt_RegulySzablonFK_ButtonClick;
            this.editBox1.ButtonClick += this.editBox1_ButtonClick;
            this.cmd_DomyslneKontoBankowe.Click += this.cmd_DomyslneKontoBankowe_Click;
            this.gridEX3.FormattingRow += this.gridEX3_FormattingRow;
            this.cmb_WplWnSzablonFK.DropDown += this.cmb_WplWnSzablonFK_DropDown;
            this.cmb_WplMaSzablonFK.DropDown += this.cmb_WplMaSzablonFK_DropDown;
            this.cmb_ZaplWnSzablonFK.DropDown += this.cmb_ZaplWnSzablonFK_DropDown;
            this.cmb_ZaplMaSzablonFK.DropDown += this.cmb_ZaplMaSzablonFK_DropDown;
            this.cmb_WnSzablonFK.DropDown += this.cmb_WnSzablonFK_DropDown;
            this.cmd_PolitykaHasel.Click += this.cmd_PolitykaHasel_Click;
            this.op_Normalny.CheckedChanged += this.op_Normalny_CheckedChanged;
            this.op_ZnacznikiFK.CheckedChanged += this.op_ZnacznikiFK_CheckedChanged;
            this.cmd_usunSB.Click += this.cmd_usunSB_Click;
            this.cmd_EdytujSB.Click += this.cmd_EdytujSB_Click;
            this.cmd_FindKatalogWyciagowSB.Click += this.cmd_FindKatalogWyciagowSB_Click;
            this.cmd_UstawieniaSB.Click += this.cmd_UstawieniaSB_Click;
            this.cmd_EdytujIntegracja.Click += this.cmd_EdytujIntegracja_Click;
            this.txt_IntegracjaPliki.TextChanged += this.txt_IntegracjaPliki_TextChanged;
            this.txt_IntegracjaKP.TextChanged += this.txt_IntegracjaKP_TextChanged;
            this.cmd_FindIntegracjaPliki.Click += this.cmd_FindIntegracjaPliki_Click;
            this.cmd_FindKP.Click += this.cmd_FindKP_Click;
            this.cmd_definiuj_FK.Click += this.cmd_definiuj_FK_Click;
            this.cmd_definiuj_FKF.Click += this.cmd_definiuj_FKF_Click;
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
            // frm_Ustawienia
            // 
            this.ClientSize = new System.Drawing.Size(1000, 680);
            this.Controls.Add(this.P_Uklad);
            this.Controls.Add(this.mnu_Uklad);
            this.MainMenuStrip = this.mnu_Uklad;
            this.Name = "frm_Ustawienia";
            this.Text = "Ustawienia...";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
