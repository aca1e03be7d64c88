/*
 * A window for bank transfer orders, called positions here (tbl_Pozycje), and for the packages
 * that group them (tbl_Paczki, linked through tbl_PaczkiPozycje). Packages whose file has not yet
 * been written sit apart from archived ones whose file has. The constructor reads ini settings and
 * builds the controls. It then narrows the position query to the current user's permissions and
 * loads company accounts, operations and currencies. Next it binds the controls, opens a SQL
 * connection and shows every position through the "Wszystko" tree node. The SQL text fields, Ds,
 * xCon and the bank fields set by KontaBankowe are state shared by the rest of the class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Janus.Windows.GridEX;

namespace TalveTec
	{
	public partial class frm_Przelewy : Form
		{

		#region  "PRYWATNE"
		
		private System.Drawing.Image bmIm;
		
		/// <summary>
		/// Starts empty; nothing in the constructor fills it, so its contents come from other
		/// members of the class.
		/// </summary>
		private List<Bitmap> BitMapList = new List<Bitmap>();
		public bool HasMorePage = false ;

		/// <summary>
		/// These counters start at zero and are public, so code outside the form can read and reset
		/// them.
		/// </summary>
		public int iloscPrzelewow = 0;
		public int iloscStron = 0;
		public int AktualnaStrona = 0;

		public bool NiePokazujST_BL = false;
		/// <summary>
		/// Filled only through KontaBankowe, so they stay null until that method is first called.
		/// </summary>
		string GKonto, GBank, GSWIFT;
		string MaxVAT, ProporcjaVAT;
		/// <summary>
		/// A separate instance from the local ToolTipVAT built in the constructor; the two do not
		/// share settings.
		/// </summary>
		ToolTip ToolTipVATSP = new ToolTip();

		int IdSystemu = 0;
		int IdKonta = 0;
		string Skrot = "";

		/// <summary>
		/// Zbiór danych.
		/// </summary>
		private DataSet Ds = new DataSet();

		/// <summary>
		/// Obiekt Connection , dla obsługi SQL
		/// </summary>
		private SqlConnection xCon = null;

		string sSqlPozycje = "Select   DATEDIFF(day, Termin, getdate()) as dni , cast((p.status & 256) as bit) as ZT,"+
													"p.*,convert(varchar(19), datautworzenia,121 ) as sDataUtworzenia ,"+
													"convert(varchar(19), dataModyfikacji,121 ) as sDataModyfikacji,"+
													"convert(varchar(19), dataWyslania,121 ) as sDataWyslania, "+
													"isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'')  + ' (' + isnull(u1.login,'') + ')' as sUtworzyl,"+
													"isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') + case when isnull(u2.login,'^^^^') <> '^^^^' then ' (' else '' end + isnull(u2.login,'') + case when isnull(u2.login,'^^^^') <> '^^^^' then ')' else '' end as sModyfikowal,"+
													"isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') + case when isnull(u3.login,'^^^^') <> '^^^^' then ' (' else '' end + isnull(u3.login,'') + case when isnull(u3.login,'^^^^') <> '^^^^' then ')' else '' end  as sWyslal, s.Nazwa as SystemBankowy,s.KosztPrzelewu, "+sqlBL+
													" from tbl_Pozycje p(nolock) "+
													"left outer join tbl_MapowanieKont k on p.idSystemBankowy = k.id"+
													" left outer join Tbl_WybraneSystemy s on k.idSystem = s.id "+
													"left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id "+
													"left outer join tbl_uzytkownicy u2 on p.Modyfikowal = u2.id "+
													"left outer join tbl_uzytkownicy u3 on p.Wyslal = u3.id "+
													"where (p.status & 6) = 0   ";

		/// <summary>
		/// Active packages whose file has not been saved, meaning DataZapisaniaPliku is null or
		/// zero. PaczkaOK is the sign of the smallest numeric prefix of IdReferencjiOnline over the
		/// package's positions: 1 when all are positive, 0 or -1 otherwise, and NULL when the
		/// package has none. Kwota sums only links with akt = 1 and is NULL for an empty package.
		/// </summary>
		string sSqlPaczki = "Select p.* ,(select sign(min(cast (Left(IdReferencjiOnline,10) as bigint))) from tbl_pozycje k "+
												"inner join tbl_PaczkiPozycje a on k.id= a.idPozycji where a.idPaczki = p.id ) as PaczkaOK,"+
												"\t(select sum(k.kwota) as Kwota from tbl_pozycje k "+
												"inner join tbl_PaczkiPozycje a on k.id= a.idPozycji where a.idPaczki = p.id and a.akt = 1 ) as Kwota, "+
												"isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') as sUtworzyl,"+
												"isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') as sZapisal,"+
												"isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') as sUsunal, s.Nazwa as SystemBankowy "+
												"from tbl_Paczki p(nolock) "+
												"left outer join tbl_MapowanieKont k on p.idSystemBankowy = k.id "+
												"left outer join Tbl_WybraneSystemy s on k.idSystem = s.id "+
												"left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id "+
												"left outer join tbl_uzytkownicy u2 on p.ZapisalPlik = u2.id "+
												"left outer join tbl_uzytkownicy u3 on p.Usunal = u3.id "+
												"where p.akt = 1  and isnull(DataZapisaniaPliku,0) = 0  ";

		/// <summary>
		/// Same shape as the package query, but it takes packages whose DataZapisaniaPliku is
		/// greater than zero, that is, ones whose file was already saved. It has no PaczkaOK
		/// column.
		/// </summary>
		string sSqlArchiwum = "Select p.* ,"+
												"\t(select sum(k.kwota) as Kwota from tbl_pozycje k "+
												"inner join tbl_PaczkiPozycje a on k.id= a.idPozycji where a.idPaczki = p.id and a.akt = 1 ) as Kwota, "+
												"isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') as sUtworzyl,"+
												"isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') as sZapisal,"+
												"isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') as sUsunal, s.Nazwa as SystemBankowy "+
												"from tbl_Paczki p(nolock) "+
												"left outer join tbl_MapowanieKont k on p.idSystemBankowy = k.id "+
												"left outer join Tbl_WybraneSystemy s on k.idSystem = s.id "+
												"left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id "+
												"left outer join tbl_uzytkownicy u2 on p.ZapisalPlik = u2.id "+
												"left outer join tbl_uzytkownicy u3 on p.Usunal = u3.id "+
												"where p.akt = 1  and isnull(DataZapisaniaPliku,0) > 0 ";

		/// <summary>
		/// The same pending-package filter as sSqlPaczki, but without the PaczkaOK subquery.
		/// </summary>
		string sSqlPaczki0 = "Select p.*  ,(select sum(k.kwota) as Kwota from tbl_pozycje k "+
												"inner join tbl_PaczkiPozycje a on k.id= a.idPozycji where a.idPaczki = p.id and a.akt = 1 ) as Kwota, "+
												"isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') as sUtworzyl,"+
												"isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') as sZapisal,"+
												"isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') as sUsunal, s.Nazwa as SystemBankowy "+
												"from tbl_Paczki p(nolock) "+
												"left outer join tbl_MapowanieKont k on p.idSystemBankowy = k.id "+
												"left outer join Tbl_WybraneSystemy s on k.idSystem = s.id "+
												"left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id "+
												"left outer join tbl_uzytkownicy u2 on p.ZapisalPlik = u2.id "+
												"left outer join tbl_uzytkownicy u3 on p.Usunal = u3.id "+
												"where p.akt = 1  and isnull(DataZapisaniaPliku,0) = 0  ";

		/// <summary>
		/// The same archive filter as sSqlArchiwum, with the Kwota subquery written on the first
		/// line.
		/// </summary>
		string sSqlArchiwum0 = "Select p.* ,(select sum(k.kwota) as Kwota from tbl_pozycje k "+
												"inner join tbl_PaczkiPozycje a on k.id= a.idPozycji where a.idPaczki = p.id and a.akt = 1 ) as Kwota, "+
												"isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') as sUtworzyl,"+
												"isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') as sZapisal,"+
												"isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') as sUsunal, s.Nazwa as SystemBankowy "+
												"from tbl_Paczki p(nolock) "+
												"left outer join tbl_MapowanieKont k on p.idSystemBankowy = k.id "+
												"left outer join Tbl_WybraneSystemy s on k.idSystem = s.id "+
												"left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id "+
												"left outer join tbl_uzytkownicy u2 on p.ZapisalPlik = u2.id "+
												"left outer join tbl_uzytkownicy u3 on p.Usunal = u3.id "+
												"where p.akt = 1  and isnull(DataZapisaniaPliku,0) > 0 ";

		#region "Slowniki"
		/// <summary>
		/// Reports only the Shift virtual key (0x10), and only while Shift is held. It then returns
		/// -0x8000, the high bit of a short (-32768). Every other key, and Shift when released,
		/// reads as 0.
		/// </summary>
		public static short GetKeyState(int nVirtKey) { return (short)(nVirtKey == 0x10 && (Control.ModifierKeys & Keys.Shift) != 0 ? -0x8000 : 0); } // user32's, for Shift only
		#endregion

		#region "Pozostałe zmienne"
		/// <summary>
		/// Holds the code returned by DajUprawnieniaRozrachunkiKontrahentPracownik. The constructor
		/// compares it with "BRAK", "K" and "P"; any other value adds no filter.
		/// </summary>
		private string Uprawnienia = "";
		/// <summary>
		/// Starts as Pusty; the constructor then switches the form to the Pozycje panel.
		/// </summary>
		private E_Przelacznik E_LastPanel = E_Przelacznik.Pusty;
        /// <summary>
        /// Does nothing and always reports success, so callers may keep their lock/unlock pairs
        /// unchanged.
        /// </summary>
        public static bool LockWindowUpdate(IntPtr hWndLock) { return true; } // user32 is Windows-only: nothing to lock under Mono
		#endregion
		#endregion

		#region "Kontrolki"
		private System.ComponentModel.IContainer components = null;
		private SplitContainer SplitContainerAll;
		private Janus.Windows.ExplorerBar.ExplorerBar ExBar;
		private Janus.Windows.ExplorerBar.ExplorerBarContainerControl explorerBarContainerControl1;
		private Janus.Windows.ExplorerBar.ExplorerBarContainerControl explorerBarContainerControl2;
		private Janus.Windows.ExplorerBar.ExplorerBarContainerControl explorerBarContainerControl3;
		private TreeView DrzewkoPozycje;
		private ImageList Obrazki;
		private TreeView DrzewkoPaczki;
		private SplitContainer SplitContainerDane;
		private Panel P_Czysty;
		private SplitContainer SplitContainerPozycje;
		private Panel P_Przyciski;
		private Janus.Windows.EditControls.UIButton cmd_OperacjePozycje;
		private Janus.Windows.GridEX.GridEX gridEXPozycje;
		private Janus.Windows.GridEX.EditControls.EditBox txt_Beneficjent1;
		private Label label25;
		private Label label2;
		private Janus.Windows.GridEX.EditControls.EditBox txt_Beneficjent4;
		private Label label3;
		private Janus.Windows.GridEX.EditControls.EditBox txt_Beneficjent3;
		private Panel panel1;
		private Label label4;
		private Janus.Windows.GridEX.EditControls.EditBox txt_Szczegol4;
		private Label label5;
		private Janus.Windows.GridEX.EditControls.EditBox txt_Szczegol3;
		private Label label6;
		private Janus.Windows.GridEX.EditControls.EditBox txt_Szczegol2;
		private Label label7;
		private Janus.Windows.GridEX.EditControls.EditBox txt_Szczegol1;
		private Panel panel2;
		private Label label9;
		private Janus.Windows.GridEX.EditControls.EditBox txt_KontoBen;
		private Panel panel3;
		private Label label12;
		private Label label10;
		private Janus.Windows.GridEX.EditControls.EditBox txt_Waluta;
		private Label label11;
		private Janus.Windows.GridEX.EditControls.NumericEditBox txt_Kwota;
		private Label Lab_WyslalDnia;
		private Label Lab_ModyfikowalDnia;
		private Label Lab_WprowadzilDnia;
		private Label Lab_Wyslal;
		private Label Lab_Modyfikowal;
		private Label Lab_Wprowadzil;
		private Label label18;
		private Label label17;
		private Label label16;
		private Label label15;
		private Label label14;
		private Label label13;
		private Panel P_PozycjeEdycja;
		private Label label45;
		private Label Lab_WyslalDniaEdit;
		private Label Lab_ModyfikowalDniaEdit;
		private Label Lab_WprowadzilDniaEdit;
		private Label Lab_WyslalEdit;
		private Label Lab_ModyfikowalEdit;
		private Label Lab_WprowadzilEdit;
		private Label label26;
		private Label label27;
		private Label label28;
		private Label label29;
		private Label label30;
		private Label label31;
		private Janus.Windows.GridEX.EditControls.NumericEditBox txt_KwotaEdit;
		private Label label32;
		private Label label34;
		private Label label35;
		private Janus.Windows.GridEX.EditControls.EditBox txt_BankBenEdit;
		private Label label36;
		private Panel panel4;
		private Panel panel5;
		private Label label37;
		private Janus.Windows.GridEX.EditControls.EditBox txt_SzczegolEdit4;
		private Label label38;
		private Janus.Windows.GridEX.EditControls.EditBox txt_SzczegolEdit3;
		private Label label39;
		private Janus.Windows.GridEX.EditControls.EditBox txt_SzczegolEdit2;
		private Label label40;
		private Janus.Windows.GridEX.EditControls.EditBox txt_SzczegolEdit1;
		private Panel panel6;
		private Label label41;
		private Janus.Windows.GridEX.EditControls.EditBox txt_BeneficjentEdit4;
		private Label label42;
		private Janus.Windows.GridEX.EditControls.EditBox txt_BeneficjentEdit3;
		private Label label43;
		private Janus.Windows.GridEX.EditControls.EditBox txt_BeneficjentEdit2;
		private Label label44;
		private Janus.Windows.GridEX.EditControls.EditBox txt_BeneficjentEdit1;
		private Janus.Windows.EditControls.UIButton cmd_ListaPozycje;
		private Janus.Windows.EditControls.UIButton cmd_ZapiszPozycje;
		private Janus.Windows.EditControls.UIButton cmd_WyszukajPozycje;
		private Label label46;
		private Janus.Windows.EditControls.UIComboBox cmb_WalutaPozycje;
		private Label Lab_IDFKPozycje;
		private Label Lab_SlownikPozycje;
		private ContextMenuStrip mnu_SlownikFKPozycje;
		private ToolStripMenuItem slownikKontrahentowToolStripMenuItem;
		private ToolStripMenuItem slownikPracownikowToolStripMenuItem;
		private ToolStripMenuItem slownikUrzedowToolStripMenuItem;
		private Janus.Windows.GridEX.EditControls.EditBox txt_KontoBankowe;
		private Label label19;
		private Label Lab_IDFK;
		private Label Lab_SlownikFK;
		private Label label20;
		private Label label22;
		private Janus.Windows.EditControls.UIButton cmd_UpDown;
		private Janus.Windows.CalendarCombo.CalendarCombo txt_TerminWykonania;
		private Janus.Windows.CalendarCombo.CalendarCombo txt_TerminWykonaniaEdit;
		private Label label1;
		private Label label8;
		private Label Lab_KontoEdit;
		private Label label23;
		private Janus.Windows.GridEX.EditControls.EditBox txt_SWIFTEdit;
		private Janus.Windows.EditControls.UIButton cmd_EdytujPozycje;
		private Janus.Windows.EditControls.UIButton cmd_SzczegolyPozycje;
		private Label label21;
		private Janus.Windows.GridEX.EditControls.EditBox txt_FirmaEdit4;
		private Label label24;
		private Janus.Windows.GridEX.EditControls.EditBox txt_FirmaEdit3;
		private Label label47;
		private Janus.Windows.GridEX.EditControls.EditBox txt_FirmaEdit2;
		private Label label48;
		private Janus.Windows.GridEX.EditControls.EditBox txt_FirmaEdit1;
		private Janus.Windows.EditControls.UIButton cmd_FirmaPozycje;
		private TextBox txt_IDPozycje;
		private Label Lab_BankEdit;
		private Janus.Windows.EditControls.UIComboBox cmb_OperacjePozycje;
		private Label label49;
		private ToolStripMenuItem nieSkojarzonyToolStripMenuItem;
		private Janus.Windows.GridEX.EditControls.EditBox txt_ID;
		private SplitContainer SplitContainerDanePaczki;
		private SplitContainer SplitContainerPaczki;
		private Panel P_PrzyciskiPaczki;
		private Janus.Windows.EditControls.UIButton cmd_SzczegolyPaczki;
		private Janus.Windows.EditControls.UIButton cmd_OperacjePaczki;
		private Janus.Windows.EditControls.UIButton cmd_UpDownPaczki;
		private Janus.Windows.GridEX.GridEX gridEXPaczki;
		private Janus.Windows.GridEX.GridEX gridEXPaczkiPozycje;
		private ContextMenuStrip mnu_OperacjePaczki;
		private ToolStripMenuItem mnu_UsunPaczke;
		private ToolStripMenuItem mnu_UsunPozycje;
		private ToolStripSeparator toolStripMenuItem6;
		private ToolStripMenuItem mnu_ZapiszZaznaczonePaczki;
		private TreeView DrzewkoArchiwum;
		private ContextMenuStrip mnu_OperacjeArchiwum;
		private ToolStripMenuItem toolStripMenuItem7;
		private Label Lab_Archiwum;
		private Janus.Windows.EditControls.UIButton cmd_Waluty;
		private Label Lab_Pochodzenie;
		private Label Lab_IdT;
		private OpenFileDialog OpenFileDialog;
		private Janus.Windows.UI.StatusBar.UIStatusBar StatusBarPozycje;
		private Janus.Windows.UI.StatusBar.UIStatusBar StatusBarPaczki;
		private Janus.Windows.UI.StatusBar.UIStatusBar StatusBarPaczkiPozycje;
		private ToolStripMenuItem toolStripMenuItem1;
		private ToolStripMenuItem definiujPrzelewZSymfoniiFKToolStripMenuItem;
		private ToolStripMenuItem definiujGrupowePrzelewyZSymfoniiFKToolStripMenuItem;
		private ToolStripMenuItem usuńPrzelewToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem2;
		private ToolStripMenuItem zaczytajDaneZSymfoniiPłaceToolStripMenuItem;
		private ToolStripMenuItem importujZewnętrznePoleceniaPrzelewówToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem4;
		private ToolStripMenuItem grupujPoleceniaToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem3;
		private ToolStripMenuItem okresoweZestawienieWykonanychPrzelewówToolStripMenuItem;
		private ContextMenuStrip mnu_OperacjePozycje;
		private ToolStripSeparator toolStripMenuItem5;
		private ToolStripMenuItem okresoweZestawienieWykonanychPrzelewówToolStripMenuItem1;
		private ToolStripSeparator toolStripMenuItem8;
		private ToolStripMenuItem okresoweZestawienieWykonanychPrzelewówToolStripMenuItem2;
		private Label Lab_KontoFK;
		private ToolStripSeparator toolStripMenuItem9;
		private ToolStripMenuItem CofnijZaznaczonePaczki;
		private ToolStripMenuItem UkryjZaznaczonePaczki;
		private ToolStripMenuItem UsunZaznaczonePaczki;
		private ToolStripMenuItem mnuZatwierdzZaznaczone;
		private HotKey.SystemHotkey SystemHotkeyCTRLA;
		private Janus.Windows.EditControls.UICheckBox chk_Ukryte;
		private Label label50;
		private Janus.Windows.GridEX.EditControls.EditBox txt_KontoFK;
		private Label label60;
		private Janus.Windows.GridEX.EditControls.EditBox txt_KontoFKDni;
		private Janus.Windows.EditControls.UICheckBox chk_KontoFKTr;
		private Label label51;
		private ToolStripSeparator toolStripMenuItem10;
		private ToolStripSeparator toolStripMenuItem11;
		private Janus.Windows.EditControls.UIComboBox cmb_znacznik;
		private Label label52;
		private ToolStripSeparator toolStripMenuItem12;
		private ToolStripMenuItem mnuUstawianieZnacznika;
		private ToolStripMenuItem mnuZestawienieAkceptacji;
		private ToolStripMenuItem mnuZestawienieAkceptacjiExt;
		private ToolStripMenuItem generujPlikiToolStripMenuItem;
		private ToolStripMenuItem bezpośrednioNaDyskToolStripMenuItem;
		private ContextMenuStrip mnu_PaczkiPozycje;
		private ToolStripMenuItem sprawdzStatusToolStripMenuItem;
		private Janus.Windows.GridEX.EditControls.MultiColumnCombo multiColumnCmbKontoBankowe;
		private Janus.Windows.EditControls.UIComboBox cmb_KosztPrzelewu;
		private Label label53;
		private ToolStripMenuItem wczytajEPrzelewyToolStripMenuItem;
		private Janus.Windows.EditControls.UIButton cmd_Edytuj;
		private ToolStripMenuItem toolStripMenuItem13;
		private ToolStripMenuItem mnu_eksportujListęDoExcelaToolStripMenuItem;
		private Label label33;
		private Janus.Windows.GridEX.EditControls.NumericEditBox txt_Vat;
		private Janus.Windows.EditControls.UICheckBox cb_splitPayment;
		private Label label54;
		private Janus.Windows.GridEX.EditControls.EditBox txt_NipBeneficjenta;
		private System.Drawing.Printing.PrintDocument printDocument1;
		private ToolStripMenuItem mnu_wydrukToolStripMenuItem;
		private PictureBox pb_BialaLista;
		private ToolStripMenuItem mnu_ZapiszZaznaczonePaczkiJakoSEPA;
		private Janus.Windows.EditControls.UIButton cmd_Pozycje;
		private Label lbl_status;
		private Label label55;
		private Label lab_idTRFK;
		private Label label;
		private Janus.Windows.EditControls.UIButton uiButton1;
		private ToolStripMenuItem GenerujzestawieniePDF;
		private ToolStripMenuItem usunToolStripMenuItem;
		private ToolStripMenuItem przywrocToolStripMenuItem;
		private ToolStripMenuItem szczegolyToolStripMenuItem;
		private ComboBox txt_KontoBenEdit;
		private ToolStripMenuItem cmd_BialaLista;
		#endregion

		#region  "Właściwości i Funkcje"

		/// <summary>
		/// Konstruktor obiektu formularza.
		/// </summary>
		public frm_Przelewy()
		   {

				// The main window's status panel is updated at each stage of construction. The
				// reference is dropped before the grid data loads.
				frm_MainWindow mf = (frm_MainWindow)WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia);
				mf.UstawPanelStatusu = "Ustalanie parametrów inicjalizacyjnych okna";

				// Read before InitializeComponent; only the exact value "1" turns the flag on, and
				// anything else, including a missing key, leaves it false.
				string temp = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "NiePokazujST_BL");
				if (temp == "1") { NiePokazujST_BL = true; }
				InitializeComponent();

				// Only a plain Shift held while the form is created counts; Shift combined with
				// Ctrl or Alt does not match. In that case sqlBL is replaced by an expression that
				// yields an empty bialaLista column.
				if (ModifierKeys == Keys.Shift )
					{
					sqlBL = "'' as bialaLista";
					}

					// The white-list picture starts hidden but is brought to the front, so it sits
					// above overlapping controls once made visible.
					pb_BialaLista.Visible = false ;
					pb_BialaLista.BringToFront();
				


				// ustaw opisy Vat
				ToolTip ToolTipVAT = new ToolTip();
					ToolTipVAT.InitialDelay = 10;
					ToolTipVAT.ReshowDelay = 500;
					ToolTipVAT.ShowAlways = true;
					// Explains the colour states of the split-payment checkbox: white means any,
					// yellow means voluntary and red means mandatory split payment.
					ToolTipVAT.SetToolTip(cb_splitPayment, " Biały - dowolne,\n"+
																									" Żółty MPP dobrowolne,\n "+
																									"Czerwony MPP przymusowe ");
					ToolTipVAT.Show("", cb_splitPayment);


				// These buttons reflect the grid as it stands now, before any rows are loaded by
				// DrzewkoPozycjeRun further down.
				cmd_SzczegolyPozycje.Enabled = gridEXPozycje.RowCount > 0;
				cmd_Edytuj.Enabled = gridEXPozycje.RowCount > 0;

				// Przygotowanie SQLa tj ograniczenie uzytkowników o słabych uprawnieniach
				Uprawnienia = DajUprawnieniaRozrachunkiKontrahentPracownik();
				// "BRAK" hides positions from both the K and P dictionaries and those with
				// Pochodzenie 1. "K" hides only P entries and Pochodzenie 1. "P" hides only K
				// entries.
				if (Uprawnienia == "BRAK")
					{
                        sSqlPozycje += " and p.Slownik<>'P' and p.Slownik<>'K' and Pochodzenie <> 1 ";
					}

				if (Uprawnienia == "K")
					{
                        sSqlPozycje += " and p.Slownik<>'P' and Pochodzenie <> 1 ";
					}

				if (Uprawnienia == "P")
					{
						sSqlPozycje += " and p.Slownik<>'K'";
					}
				
				// usunięcie opcji niedostępnych w nie forte
				if (!WelvaNex.WersjaForte)
					{
						// Outside the Forte edition the Import node under Pochodzenie is removed,
						// the external-import and package undo/hide menus are hidden, and the
						// hidden-items checkbox is hidden.
						DrzewkoPozycje.Nodes["Pochodzenie"].Nodes["Import"].Remove();
						//usuń menu 
						
						importujZewnętrznePoleceniaPrzelewówToolStripMenuItem.Visible = false;
						CofnijZaznaczonePaczki.Visible = false;
						UkryjZaznaczonePaczki.Visible = false;

						chk_Ukryte.Visible = false;
					}

				mf.UstawPanelStatusu = "Pobieranie listy kont firmy i schematów księgowań";
				// Accounts and operations are loaded before binding, so the bound controls find
				// their lists already filled.
				ZaladujDostepneKontoBankoweFirmy();
				ZaladujDostepneOperacje();

				//Inicjalizacja listy Ewaluty
				if (!WelvaNex.WersjaForte)
					{
						// Outside Forte the currency list holds only PLN and cannot be changed.
						cmb_WalutaPozycje.DataSource = new string[] { "PLN" };
						cmb_WalutaPozycje.Enabled = false;
					}
				else
					{
						AktualizujWaluty();
					}

				mf.UstawPanelStatusu = "Ładowanie danych";
				// Registers this instance as the Przelewy window so other code can reach it
				// through WelvaNex.
				WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.Przelewy, this);



				// związanie kontrolek z bazą
				BindControls();

				mf.UstawPanelStatusu = "Status....";
				mf = null;




				// doczytanie uzytkowników do zapytań sql-owych
				sSqlPozycje = "Select top 0 cast((p.status & 256) as bit) as ZT, p.*,convert(varchar(19), datautworzenia,121 ) as sDataUtworzenia ,"+
												"convert(varchar(19), dataModyfikacji,121 ) as sDataModyfikacji,"+
												"convert(varchar(19), dataWyslania,121 ) as sDataWyslania, "+
												"isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') + ' (' + isnull(u1.login,'') + ')' as sUtworzyl,"+
												"isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') + case when isnull(u2.login,'^^^^') <> '^^^^' then ' (' else '' end + isnull(u2.login,'') + case when isnull(u2.login,'^^^^') <> '^^^^' then ')' else '' end  as sModyfikowal,"+
												"isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') + case when isnull(u3.login,'^^^^') <> '^^^^' then ' (' else '' end + isnull(u3.login,'') + case when isnull(u3.login,'^^^^') <> '^^^^' then ')' else '' end  as sWyslal, s.Nazwa as SystemBankowy,s.KosztPrzelewu,"+
												"(select top 1 KluczAPI from tbl_BialaListaPodatnikow b "+
												"where b.NIP = replace(p.NIP,'-','') and substring(b.Rachunek, PatIndex('%[0-9]%', b.Rachunek), len(b.Rachunek))  = substring(p.KontoKontrahent, PatIndex('%[0-9]%', p.KontoKontrahent), len(p.KontoKontrahent))  and Response ='OK' order by DataSprawdzenia desc) as bialaLista "+
												"from tbl_Pozycje p(nolock) "+
												"left outer join tbl_MapowanieKont k on p.idSystemBankowy = k.id"+
												" left outer join Tbl_WybraneSystemy s on k.idSystem = s.id "+
												"left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id "+
												"left outer join tbl_uzytkownicy u2 on p.Modyfikowal = u2.id "+
												"left outer join tbl_uzytkownicy u3 on p.Wyslal = u3.id "+
												"where (p.status & 6) = 0  ";

				// Because sSqlPozycje was replaced above, the permission filters are appended
				// again. A change to either block must be mirrored in the other.
				Uprawnienia = DajUprawnieniaRozrachunkiKontrahentPracownik();
				if (Uprawnienia == "BRAK")
					{
						sSqlPozycje += " and p.Slownik<>'P' and p.Slownik<>'K' and Pochodzenie <> 1 ";
					}

				if (Uprawnienia == "K")
					{
						sSqlPozycje += " and p.Slownik<>'P' and Pochodzenie <> 1 ";
					}

				if (Uprawnienia == "P")
					{
						sSqlPozycje += " and p.Slownik<>'K'";
					}



				// Must run before DrzewkoPozycjeRun so the positions panel is the one showing when
				// the data arrives.
				UstawWidocznyPanel(E_Przelacznik.Pozycje);



				// ustalenie uprawnień realizacji archiwum
				if ((!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.PełneUprawnienie, DaneUsera.Uprawnienia, false))
					&& (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.Archiwum, DaneUsera.Uprawnienia, false)))
					{
					chk_Ukryte.Enabled = false;
					}

				//ustalenie uprawnień zatwierdzania przelewów
				if ((!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.ZatwierdzaniePrzelewow, DaneUsera.Uprawnienia, false)))
				  {
					mnuZatwierdzZaznaczone.Visible = false;
					gridEXPozycje.RootTable.Columns["Zatw"].EditType = EditType.NoEdit;
				  }

				// Kept open for the form's later queries. A failed Open is swallowed here, so the
				// connection stays closed and the constructor still finishes.
				xCon = new SqlConnection(WelvaNex.CurrCnnStr);
				try { xCon.Open(); }catch { }

				// In ZnacznikiFKF mode the Zatw column is hidden whatever the user's approval
				// permission.
				if (WelvaNex.TrybyProgramu == WelvaNex.E_TrybyProgramu.ZnacznikiFKF)
				  {
					gridEXPozycje.RootTable.Columns["Zatw"].Visible = false;
				  }

				// Called by hand with null event arguments to lay out the lower panel once before
				// the first data load.
				SplitContainerPozycje_Panel2_Resize(this, null);

				// pokaż wszystkie przelewy
				TreeNode node = DrzewkoPozycje.Nodes["Wszystko"];
				DrzewkoPozycjeRun(node);

				//ustalenie domyśnego trybu filtrowania
				temp = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "FiltryPrzelewow");
				if (temp == "1")
					{ gridEXPozycje.FilterMode = FilterMode.Automatic; }
				else
					{ gridEXPozycje.FilterMode = FilterMode.None; }

			   }

		/// <summary>
		/// Stores the company account, bank and SWIFT code in the shared fields in one call,
		/// overwriting whatever an earlier call left there.
		/// </summary>
		private void KontaBankowe(string sKonto, string sBank, string sSWIFT)
			{
				GKonto = sKonto;
				GBank  = sBank;
				GSWIFT = sSWIFT;
			}


		#endregion
		}
	}
