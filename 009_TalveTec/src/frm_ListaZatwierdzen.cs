/*
 * A window that lists open ledger transactions for approval and records or withdraws the current
 * user's approvals in tbl_Akceptacje. The constructor builds the query text once, and the grid
 * stays empty until a search runs. A search, started by the search button or by double-clicking an
 * option, calls PrzypiszDs. PrzypiszDs loads the rows into the shared DataSet, works out each
 * row's Filtr, Podpisy and Status, and binds the grid to the rows whose Filtr is 1. Accept and
 * reject run one statement per selected row, then reload through PrzypiszDs and return to the row
 * that was current. The iZmiany counter carries those changes to the Leave notice.
 */
namespace TalveTec
{
	using System;
	using System.Text;
	using System.Drawing;
	using System.Data;
	using System.Data.SqlClient;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using Janus.Windows.GridEX;
	using Janus.Windows.EditControls;
	using Janus.Windows.CalendarCombo;
	using Janus.Windows.UI.StatusBar;


	public class frm_ListaZatwierdzen : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel P_Czysty;
		private System.Windows.Forms.ImageList ImageList;
		private System.ComponentModel.IContainer components;
		public delegate void SlownikDelegate (ref System.Data.DataRow dr, string sRodzaj);	

		private System.Windows.Forms.Panel P_Dodatkowy;
		private Janus.Windows.UI.StatusBar.UIStatusBar StatusBarPozycje;
		private Janus.Windows.EditControls.UIButton cmd_UpDown;
		private Janus.Windows.GridEX.GridEX gridEX1;
		private System.Windows.Forms.Splitter SplitterDod;
		private System.Windows.Forms.Panel P_Przyciski;
		private Janus.Windows.EditControls.UIButton cmd_Akceptuj;
		private Janus.Windows.EditControls.UIButton cmd_Zamknij;
		private System.Windows.Forms.Splitter Splitter;
		private System.Windows.Forms.Panel P_Szczegol;
		private Janus.Windows.EditControls.UIButton cmd_Odrzuc;
		private Janus.Windows.EditControls.UIButton cmd_Find;
		private Janus.Windows.EditControls.UIGroupBox G_Akceptacja;
		private Janus.Windows.EditControls.UIRadioButton AK_D;
		private Janus.Windows.EditControls.UIRadioButton AK_B;
		private Janus.Windows.EditControls.UIRadioButton AK_C;
		private System.Windows.Forms.ToolTip Pomoc;
		private Janus.Windows.EditControls.UIRadioButton AK_F;
		private Janus.Windows.EditControls.UIRadioButton AK_E;
		private Janus.Windows.EditControls.UIComboBox cmb_znacznik;
		private System.Windows.Forms.ImageList Obrazki;
		private System.Windows.Forms.Label label52;
		private System.Windows.Forms.ImageList im_Znaczniki;
		private Janus.Windows.EditControls.UIRadioButton AK_A;

		[DllImport("user32.dll")]
		static extern bool GetCursorPos(ref Point pt);

		public static bool LockWindowUpdate(IntPtr hWndLock) { return true; } // user32 is Windows-only: nothing to lock under Mono

		// UTWORZENIE DataSetu
		DataSet Ds = new DataSet();
		/// <summary>
		/// Set once by UstawSql. PrzypiszDs appends its ORDER BY to a local copy, so this text is
		/// the same on every refresh.
		/// </summary>
		string sSql = "";
		/// <summary>
		/// Increases once per selected row before that row's statement runs, so a statement that
		/// then fails still counts. Any value above zero makes the Leave handler show its notice.
		/// </summary>
		int iZmiany = 0;


		/// <summary>
		/// Registers the window with WelvaNex and turns on multi-row selection, because accept and
		/// reject act on every selected row. It also builds the query, but loads no data.
		/// </summary>
		public frm_ListaZatwierdzen(object[] param)
		{
			InitializeComponent();
			WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.DokumentyZatwierdzanie, this);
			gridEX1.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
			UstawSql();
		}

		/// <summary>
		/// Builds the query once per form. From integration version 770 the ledger tables live
		/// under the FK schema. The temp table #sm holds code 0 and codes 65 to 89, trimmed to the
		/// markers allowed by WelvaNex.ZnacznikiTrybu. The inner join then drops rows with any
		/// other marker.
		/// </summary>
		private void UstawSql()
		{
			string sPrefix = "";
			if (Integracja.ItgWersja >= 770) sPrefix = "FK.";

			// Stan joins the side letter (strona 1 gives Z, strona 0 gives N) with B for no date,
			// T for a date after today, or P for today or earlier, so strona 1 due tomorrow gives
			// 'Z T'. Kwota takes Kwota_w when Waluta is set and is negated for strona 0. NrKonta
			// joins synt and the filled poz levels with dashes: synt 201 with only poz1 = 3 gives
			// "201-3", and synt 0 gives an empty string. Status, Podpisy and Filtr start at 0, 0
			// and 1 for PrzypiszDs to overwrite.
			sSql =
				@"set nocount on 
				create table #sm (znacznik int) 
				insert into #sm values (0) 
				insert into #sm values (65) 
				insert into #sm values (66) 
				insert into #sm values (67) 
				insert into #sm values (68) 
				insert into #sm values (69) 
				insert into #sm values (70) 
				insert into #sm values (71) 
				insert into #sm values (72) 
				insert into #sm values (73) 
				insert into #sm values (74) 
				insert into #sm values (75) 
				insert into #sm values (76) 
				insert into #sm values (77) 
				insert into #sm values (78) 
				insert into #sm values (79) 
				insert into #sm values (80) 
				insert into #sm values (81) 
				insert into #sm values (82) 
				insert into #sm values (83) 
				insert into #sm values (84) 
				insert into #sm values (85) 
				insert into #sm values (86) 
				insert into #sm values (87) 
				insert into #sm values (88) 
				insert into #sm values (89) 
				delete from #sm where znacznik not in  (" + WelvaNex.ZnacznikiTrybu + @") 
				
				select * from 
					(select t.dokid, t.dokrok, t.poznum, t.Id,
					replace(convert(varchar(10),isnull(t.Termin, ''),121),'1900-01-01','') as Termin,
						case when t.strona=1 and isnull(t.termin,'')='' then 'Z B'
							when t.strona=1 and convert(varchar(10),t.termin,120)>convert(varchar(10),getdate(),120) then 'Z T'
							when t.strona=1 and convert(varchar(10),t.termin,120)<=convert(varchar(10),getdate(),120) then 'Z P'
							when t.strona=0 and isnull(t.termin,'')='' then 'N B'
							when t.strona=0 and convert(varchar(10),t.termin,120)>convert(varchar(10),getdate(),120) then 'N T'
							when t.strona=0 and convert(varchar(10),t.termin,120)<=convert(varchar(10),getdate(),120) then 'N P'
							end as Stan,
						case strona when 0 then (case when t.Waluta is null then t.Kwota else t.Kwota_w end)*(-1)
							when 1 then (case when t.Waluta is null then t.Kwota else t.Kwota_w end)
							end as Kwota,
						isnull(t.Waluta,'PLN') as Waluta,
						case t.baza when 1 then 'P' when 2 then 'K'  when 4 then 'U' else '' end as Subtyp,	
						t.pozycja as idSlownika, case t.baza when 1 then 'P ' when 2 then 'K ' when 4 then 'U ' else '' end + convert(varchar(10),t.pozycja) as Nr, 
						case t.baza when 1 then p.nazwisko+ ' '+ p.imie1 when 2 then k.skrot  when 4 then u.nazwa else '' end as Kontrahent,
						t.dSkrot+ ' '+ convert(varchar(20),dnumer) as NrEwid,  dSymbol as NrDokum,convert(varchar(10),Data,121) as DataDok,
						case 
							when t.synt=0 then ''
							when isnull(t.poz5,'')='' and isnull(t.poz4,'')='' and isnull(t.poz3,'')='' and isnull(t.poz2,'')='' and isnull(t.poz1,'')='' then convert(varchar(10),t.synt)
							when isnull(t.poz5,'')='' and isnull(t.poz4,'')='' and isnull(t.poz3,'')='' and isnull(t.poz2,'')=''  then convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1)
							when isnull(t.poz5,'')='' and isnull(t.poz4,'')='' and isnull(t.poz3,'')=''  then convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1)+'-'+convert(varchar(10),t.poz2)
							when isnull(t.poz5,'')='' and isnull(t.poz4,'')=''then convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1)+'-'+convert(varchar(10),t.poz2)+'-'+convert(varchar(10),t.poz3)
							when isnull(t.poz5,'')='' then convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1)+'-'+convert(varchar(10),t.poz2)+'-'+convert(varchar(10),t.poz3)+'-'+convert(varchar(10),t.poz4)
							when isnull(t.poz5,'')='' then convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1)+'-'+convert(varchar(10),t.poz2)+'-'+convert(varchar(10),t.poz3)+'-'+convert(varchar(10),t.poz4)
							else convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1)+'-'+convert(varchar(10),t.poz2)+'-'+convert(varchar(10),t.poz3)+'-'+convert(varchar(10),t.poz4)+'-'+convert(varchar(10),t.poz5)
							end as NrKonta,							
						0 as Status,0 as Podpisy,1 as Filtr,isnull(d.tresc , '') as Tresc,isnull(t.Znacznik,0) as Znacznik
					 from " + sPrefix + @"fk_transakcje t left outer join " + sPrefix + @"dokumenty d on t.dokId = d.id and t.dokRok = d.rokId 
					left join " + sPrefix + @"fk_kontrahenci k on t.pozycja=k.pozycja  and t.baza=2 
					left join " + sPrefix + @"fk_pracownicy p on t.pozycja=p.pozycja and t.baza=1 
					left join " + sPrefix + @"fk_urzad_sk u on t.pozycja=u.pozycja and t.baza=4 
					where t.rozliczona=0 ) x
					inner join #sm i on x.znacznik = i.znacznik 
				where substring(stan, 1, 1) = 'Z' and Kwota <> 0.0
				";
		
		}

		/// <summary>
		/// Releases this form's window registration in WelvaNex on every dispose call, not only
		/// when disposing is true.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}

			WelvaNex.UsunOkno(WelvaNex.E_Okna.DokumentyZatwierdzanie);

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// The combo items carry the marker codes 0 and 65 to 89, the same codes the query's #sm
		/// table holds. Options AK_B to AK_E enable the combo, AK_A and AK_F disable it, and
		/// double-clicking any option runs the search. The grid draws marker and status icons from
		/// im_Znaczniki.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel1 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
			Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel2 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_ListaZatwierdzen));
			Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel3 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
			Janus.Windows.GridEX.GridEXLayout gridEXLayout2 = new Janus.Windows.GridEX.GridEXLayout();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem1 = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem2 = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem3 = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem4 = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem5 = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem6 = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem7 = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem8 = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem9 = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem10 = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem11 = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem12 = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem13 = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem14 = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem15 = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem16 = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem17 = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem18 = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem19 = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem20 = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem21 = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem22 = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem23 = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem24 = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem25 = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem26 = new Janus.Windows.EditControls.UIComboBoxItem();
			this.cmd_UpDown = new Janus.Windows.EditControls.UIButton();
			this.P_Czysty = new System.Windows.Forms.Panel();
			this.P_Dodatkowy = new System.Windows.Forms.Panel();
			this.StatusBarPozycje = new Janus.Windows.UI.StatusBar.UIStatusBar();
			this.gridEX1 = new Janus.Windows.GridEX.GridEX();
			this.im_Znaczniki = new System.Windows.Forms.ImageList(this.components);
			this.SplitterDod = new System.Windows.Forms.Splitter();
			this.P_Przyciski = new System.Windows.Forms.Panel();
			this.cmd_Odrzuc = new Janus.Windows.EditControls.UIButton();
			this.cmd_Akceptuj = new Janus.Windows.EditControls.UIButton();
			this.cmd_Zamknij = new Janus.Windows.EditControls.UIButton();
			this.Splitter = new System.Windows.Forms.Splitter();
			this.P_Szczegol = new System.Windows.Forms.Panel();
			this.G_Akceptacja = new Janus.Windows.EditControls.UIGroupBox();
			this.cmb_znacznik = new Janus.Windows.EditControls.UIComboBox();
			this.Obrazki = new System.Windows.Forms.ImageList(this.components);
			this.label52 = new System.Windows.Forms.Label();
			this.AK_F = new Janus.Windows.EditControls.UIRadioButton();
			this.AK_E = new Janus.Windows.EditControls.UIRadioButton();
			this.AK_D = new Janus.Windows.EditControls.UIRadioButton();
			this.AK_B = new Janus.Windows.EditControls.UIRadioButton();
			this.AK_C = new Janus.Windows.EditControls.UIRadioButton();
			this.AK_A = new Janus.Windows.EditControls.UIRadioButton();
			this.cmd_Find = new Janus.Windows.EditControls.UIButton();
			this.ImageList = new System.Windows.Forms.ImageList(this.components);
			this.Pomoc = new System.Windows.Forms.ToolTip(this.components);
			this.P_Czysty.SuspendLayout();
			this.P_Dodatkowy.SuspendLayout();
			this.StatusBarPozycje.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridEX1)).BeginInit();
			this.P_Przyciski.SuspendLayout();
			this.P_Szczegol.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.G_Akceptacja)).BeginInit();
			this.G_Akceptacja.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmd_UpDown
			// 
			this.cmd_UpDown.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.cmd_UpDown.ImageIndex = 9;
			this.cmd_UpDown.Location = new System.Drawing.Point(3, 2);
			this.cmd_UpDown.Name = "cmd_UpDown";
			this.cmd_UpDown.Size = new System.Drawing.Size(20, 19);
			this.cmd_UpDown.TabIndex = 16;
			this.cmd_UpDown.TabStop = false;
			this.cmd_UpDown.Tag = "Down";
			this.cmd_UpDown.ToolTipText = "Zwija lub rozwija panel podglądu szczegółów przelewu";
			this.cmd_UpDown.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// P_Czysty
			// 
			this.P_Czysty.BackColor = System.Drawing.SystemColors.Window;
			this.P_Czysty.Controls.Add(this.P_Dodatkowy);
			this.P_Czysty.Controls.Add(this.Splitter);
			this.P_Czysty.Controls.Add(this.P_Szczegol);
			this.P_Czysty.Dock = System.Windows.Forms.DockStyle.Fill;
			this.P_Czysty.Location = new System.Drawing.Point(0, 0);
			this.P_Czysty.Name = "P_Czysty";
			this.P_Czysty.Size = new System.Drawing.Size(1138, 495);
			this.P_Czysty.TabIndex = 0;
			// 
			// P_Dodatkowy
			// 
			this.P_Dodatkowy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.P_Dodatkowy.Controls.Add(this.StatusBarPozycje);
			this.P_Dodatkowy.Controls.Add(this.gridEX1);
			this.P_Dodatkowy.Controls.Add(this.SplitterDod);
			this.P_Dodatkowy.Controls.Add(this.P_Przyciski);
			this.P_Dodatkowy.Dock = System.Windows.Forms.DockStyle.Fill;
			this.P_Dodatkowy.Location = new System.Drawing.Point(204, 0);
			this.P_Dodatkowy.Name = "P_Dodatkowy";
			this.P_Dodatkowy.Size = new System.Drawing.Size(934, 495);
			this.P_Dodatkowy.TabIndex = 11;
			// 
			// StatusBarPozycje
			// 
			this.StatusBarPozycje.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.StatusBarPozycje.Controls.Add(this.cmd_UpDown);
			this.StatusBarPozycje.Location = new System.Drawing.Point(0, 470);
			this.StatusBarPozycje.Name = "StatusBarPozycje";
			uiStatusBarPanel1.BorderColor = System.Drawing.Color.Empty;
			uiStatusBarPanel1.Control = this.cmd_UpDown;
			uiStatusBarPanel1.Key = "";
			uiStatusBarPanel1.PanelType = Janus.Windows.UI.StatusBar.StatusBarPanelType.Control;
			uiStatusBarPanel1.ProgressBarValue = 0;
			uiStatusBarPanel1.Width = 20;
			uiStatusBarPanel2.BorderColor = System.Drawing.Color.Empty;
			uiStatusBarPanel2.Icon = ((System.Drawing.Icon)(resources.GetObject("uiStatusBarPanel5.Icon")));
			uiStatusBarPanel2.Key = "";
			uiStatusBarPanel2.MinWidth = 160;
			uiStatusBarPanel2.ProgressBarValue = 0;
			uiStatusBarPanel2.Text = "Razem wierszy: 0";
			uiStatusBarPanel2.Width = 160;
			uiStatusBarPanel3.BorderColor = System.Drawing.Color.Empty;
			uiStatusBarPanel3.Icon = ((System.Drawing.Icon)(resources.GetObject("uiStatusBarPanel6.Icon")));
			uiStatusBarPanel3.Key = "";
			uiStatusBarPanel3.MinWidth = 200;
			uiStatusBarPanel3.ProgressBarValue = 0;
			uiStatusBarPanel3.Text = "Suma zaznaczonych: 0";
			uiStatusBarPanel3.Width = 200;
			this.StatusBarPozycje.Panels.AddRange(new Janus.Windows.UI.StatusBar.UIStatusBarPanel[] {
            uiStatusBarPanel1,
            uiStatusBarPanel2,
            uiStatusBarPanel3});
			this.StatusBarPozycje.PanelsBorderColor = System.Drawing.SystemColors.ControlDark;
			this.StatusBarPozycje.Size = new System.Drawing.Size(932, 23);
			this.StatusBarPozycje.TabIndex = 18;
			// 
			// gridEX1
			// 
			this.gridEX1.AllowColumnDrag = false;
			this.gridEX1.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
			this.gridEX1.BorderStyle = Janus.Windows.GridEX.BorderStyle.Sunken;
			this.gridEX1.CardHeaders = false;
			this.gridEX1.ColumnAutoResize = true;
			gridEXLayout2.LayoutString = resources.GetString("gridEXLayout2.LayoutString");
			this.gridEX1.DesignTimeLayout = gridEXLayout2;
			this.gridEX1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridEX1.DynamicFiltering = true;
			this.gridEX1.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.gridEX1.ImageList = this.im_Znaczniki;
			this.gridEX1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.gridEX1.GroupByBoxVisible = false;
			this.gridEX1.GroupRowVisualStyle = Janus.Windows.GridEX.GroupRowVisualStyle.UseControlStyles;
			this.gridEX1.HideSelection = Janus.Windows.GridEX.HideSelection.WithoutFocus;
			this.gridEX1.Hierarchical = true;
			this.gridEX1.Location = new System.Drawing.Point(0, 41);
			this.gridEX1.Name = "gridEX1";
			this.gridEX1.Size = new System.Drawing.Size(932, 452);
			this.gridEX1.TabIndex = 14;
			this.gridEX1.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
			this.gridEX1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
			this.gridEX1.RowDoubleClick += new Janus.Windows.GridEX.RowActionEventHandler(this.gridEX1_RowDoubleClick);
			this.gridEX1.RowCountChanged += new System.EventHandler(this.gridEX1_RowCountChanged);
			this.gridEX1.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridEX1_FormattingRow);
			this.gridEX1.SelectionChanged += new System.EventHandler(this.gridEX1_SelectionChanged);
			this.gridEX1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridEX1_MouseMove);
			// 
			// im_Znaczniki
			// 
			this.im_Znaczniki.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("im_Znaczniki.ImageStream")));
			this.im_Znaczniki.TransparentColor = System.Drawing.Color.Transparent;
			this.im_Znaczniki.Images.SetKeyName(0, "A.ICO");
			this.im_Znaczniki.Images.SetKeyName(1, "B.ICO");
			this.im_Znaczniki.Images.SetKeyName(2, "C.ICO");
			this.im_Znaczniki.Images.SetKeyName(3, "D.ICO");
			this.im_Znaczniki.Images.SetKeyName(4, "E.ICO");
			this.im_Znaczniki.Images.SetKeyName(5, "F.ICO");
			this.im_Znaczniki.Images.SetKeyName(6, "G.ICO");
			this.im_Znaczniki.Images.SetKeyName(7, "H.ICO");
			this.im_Znaczniki.Images.SetKeyName(8, "I.ICO");
			this.im_Znaczniki.Images.SetKeyName(9, "J.ICO");
			this.im_Znaczniki.Images.SetKeyName(10, "K.ICO");
			this.im_Znaczniki.Images.SetKeyName(11, "L.ICO");
			this.im_Znaczniki.Images.SetKeyName(12, "M.ICO");
			this.im_Znaczniki.Images.SetKeyName(13, "N.ICO");
			this.im_Znaczniki.Images.SetKeyName(14, "O.ICO");
			this.im_Znaczniki.Images.SetKeyName(15, "P.ICO");
			this.im_Znaczniki.Images.SetKeyName(16, "Q.ICO");
			this.im_Znaczniki.Images.SetKeyName(17, "R.ICO");
			this.im_Znaczniki.Images.SetKeyName(18, "S.ICO");
			this.im_Znaczniki.Images.SetKeyName(19, "T.ICO");
			this.im_Znaczniki.Images.SetKeyName(20, "U.ICO");
			this.im_Znaczniki.Images.SetKeyName(21, "W.ICO");
			this.im_Znaczniki.Images.SetKeyName(22, "X.ICO");
			this.im_Znaczniki.Images.SetKeyName(23, "Y.ICO");
			this.im_Znaczniki.Images.SetKeyName(24, "Z.ICO");
			this.im_Znaczniki.Images.SetKeyName(25, "Icon_33.ico");
			// 
			// SplitterDod
			// 
			this.SplitterDod.BackColor = System.Drawing.SystemColors.Control;
			this.SplitterDod.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.SplitterDod.Dock = System.Windows.Forms.DockStyle.Top;
			this.SplitterDod.Enabled = false;
			this.SplitterDod.Location = new System.Drawing.Point(0, 40);
			this.SplitterDod.Name = "SplitterDod";
			this.SplitterDod.Size = new System.Drawing.Size(932, 1);
			this.SplitterDod.TabIndex = 10;
			this.SplitterDod.TabStop = false;
			// 
			// P_Przyciski
			// 
			this.P_Przyciski.BackColor = System.Drawing.SystemColors.Window;
			this.P_Przyciski.Controls.Add(this.cmd_Odrzuc);
			this.P_Przyciski.Controls.Add(this.cmd_Akceptuj);
			this.P_Przyciski.Controls.Add(this.cmd_Zamknij);
			this.P_Przyciski.Dock = System.Windows.Forms.DockStyle.Top;
			this.P_Przyciski.Location = new System.Drawing.Point(0, 0);
			this.P_Przyciski.Name = "P_Przyciski";
			this.P_Przyciski.Size = new System.Drawing.Size(932, 40);
			this.P_Przyciski.TabIndex = 8;
			// 
			// cmd_Odrzuc
			// 
			this.cmd_Odrzuc.DisabledImageIndex = 9;
			this.cmd_Odrzuc.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Odrzuc.Image")));
			this.cmd_Odrzuc.Location = new System.Drawing.Point(115, 8);
			this.cmd_Odrzuc.Name = "cmd_Odrzuc";
			this.cmd_Odrzuc.Size = new System.Drawing.Size(104, 24);
			this.cmd_Odrzuc.TabIndex = 11;
			this.cmd_Odrzuc.Text = "&Odrzuć/Cofnij";
			this.cmd_Odrzuc.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.cmd_Odrzuc.Click += new System.EventHandler(this.cmd_Odrzuc_Click);
			// 
			// cmd_Akceptuj
			// 
			this.cmd_Akceptuj.DisabledImageIndex = 9;
			this.cmd_Akceptuj.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Akceptuj.Image")));
			this.cmd_Akceptuj.Location = new System.Drawing.Point(5, 8);
			this.cmd_Akceptuj.Name = "cmd_Akceptuj";
			this.cmd_Akceptuj.Size = new System.Drawing.Size(104, 24);
			this.cmd_Akceptuj.TabIndex = 12;
			this.cmd_Akceptuj.Text = "&Zatwierdź";
			this.cmd_Akceptuj.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.cmd_Akceptuj.Click += new System.EventHandler(this.cmd_Akceptuj_Click);
			// 
			// cmd_Zamknij
			// 
			this.cmd_Zamknij.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.cmd_Zamknij.BackColor = System.Drawing.SystemColors.Window;
			this.cmd_Zamknij.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmd_Zamknij.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Zamknij.Image")));
			this.cmd_Zamknij.Location = new System.Drawing.Point(834, 8);
			this.cmd_Zamknij.Name = "cmd_Zamknij";
			this.cmd_Zamknij.Size = new System.Drawing.Size(88, 24);
			this.cmd_Zamknij.TabIndex = 9;
			this.cmd_Zamknij.Text = "&Zamknij";
			this.cmd_Zamknij.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.cmd_Zamknij.Click += new System.EventHandler(this.cmd_Zamknij_Click);
			// 
			// Splitter
			// 
			this.Splitter.BackColor = System.Drawing.SystemColors.Control;
			this.Splitter.Enabled = false;
			this.Splitter.Location = new System.Drawing.Point(200, 0);
			this.Splitter.MinExtra = 500;
			this.Splitter.MinSize = 200;
			this.Splitter.Name = "Splitter";
			this.Splitter.Size = new System.Drawing.Size(4, 495);
			this.Splitter.TabIndex = 10;
			this.Splitter.TabStop = false;
			// 
			// P_Szczegol
			// 
			this.P_Szczegol.BackColor = System.Drawing.SystemColors.Window;
			this.P_Szczegol.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.P_Szczegol.Controls.Add(this.G_Akceptacja);
			this.P_Szczegol.Controls.Add(this.cmd_Find);
			this.P_Szczegol.Dock = System.Windows.Forms.DockStyle.Left;
			this.P_Szczegol.Location = new System.Drawing.Point(0, 0);
			this.P_Szczegol.Name = "P_Szczegol";
			this.P_Szczegol.Size = new System.Drawing.Size(200, 495);
			this.P_Szczegol.TabIndex = 9;
			// 
			// G_Akceptacja
			// 
			this.G_Akceptacja.Controls.Add(this.cmb_znacznik);
			this.G_Akceptacja.Controls.Add(this.label52);
			this.G_Akceptacja.Controls.Add(this.AK_F);
			this.G_Akceptacja.Controls.Add(this.AK_E);
			this.G_Akceptacja.Controls.Add(this.AK_D);
			this.G_Akceptacja.Controls.Add(this.AK_B);
			this.G_Akceptacja.Controls.Add(this.AK_C);
			this.G_Akceptacja.Controls.Add(this.AK_A);
			this.G_Akceptacja.Location = new System.Drawing.Point(8, 8);
			this.G_Akceptacja.Name = "G_Akceptacja";
			this.G_Akceptacja.Size = new System.Drawing.Size(185, 450);
			this.G_Akceptacja.TabIndex = 6;
			this.G_Akceptacja.Text = "Parametry wyszukiwania";
			this.G_Akceptacja.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2007;
			// 
			// cmb_znacznik
			// 
			this.cmb_znacznik.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			this.cmb_znacznik.Enabled = false;
			this.cmb_znacznik.ImageList = this.Obrazki;
			uiComboBoxItem1.FormatStyle.Alpha = 0;
			uiComboBoxItem1.Text = ".Pusty";
			uiComboBoxItem1.Value = ((short)(0));
			uiComboBoxItem2.FormatStyle.Alpha = 0;
			uiComboBoxItem2.ImageIndex = 14;
			uiComboBoxItem2.Text = "A";
			uiComboBoxItem2.Value = ((short)(65));
			uiComboBoxItem3.FormatStyle.Alpha = 0;
			uiComboBoxItem3.ImageIndex = 15;
			uiComboBoxItem3.Text = "B";
			uiComboBoxItem3.Value = ((short)(66));
			uiComboBoxItem4.FormatStyle.Alpha = 0;
			uiComboBoxItem4.ImageIndex = 16;
			uiComboBoxItem4.Text = "C";
			uiComboBoxItem4.Value = ((short)(67));
			uiComboBoxItem5.FormatStyle.Alpha = 0;
			uiComboBoxItem5.ImageIndex = 17;
			uiComboBoxItem5.Text = "D";
			uiComboBoxItem5.Value = ((short)(68));
			uiComboBoxItem6.FormatStyle.Alpha = 0;
			uiComboBoxItem6.ImageIndex = 18;
			uiComboBoxItem6.Text = "E";
			uiComboBoxItem6.Value = ((short)(69));
			uiComboBoxItem7.FormatStyle.Alpha = 0;
			uiComboBoxItem7.ImageIndex = 19;
			uiComboBoxItem7.Text = "F";
			uiComboBoxItem7.Value = ((short)(70));
			uiComboBoxItem8.FormatStyle.Alpha = 0;
			uiComboBoxItem8.ImageIndex = 20;
			uiComboBoxItem8.Text = "G";
			uiComboBoxItem8.Value = ((short)(71));
			uiComboBoxItem9.FormatStyle.Alpha = 0;
			uiComboBoxItem9.ImageIndex = 21;
			uiComboBoxItem9.Text = "H";
			uiComboBoxItem9.Value = ((short)(72));
			uiComboBoxItem10.FormatStyle.Alpha = 0;
			uiComboBoxItem10.ImageIndex = 22;
			uiComboBoxItem10.Text = "I";
			uiComboBoxItem10.Value = ((short)(73));
			uiComboBoxItem11.FormatStyle.Alpha = 0;
			uiComboBoxItem11.ImageIndex = 23;
			uiComboBoxItem11.Text = "J";
			uiComboBoxItem11.Value = ((short)(74));
			uiComboBoxItem12.FormatStyle.Alpha = 0;
			uiComboBoxItem12.ImageIndex = 24;
			uiComboBoxItem12.Text = "K";
			uiComboBoxItem12.Value = "75";
			uiComboBoxItem13.FormatStyle.Alpha = 0;
			uiComboBoxItem13.ImageIndex = 25;
			uiComboBoxItem13.Text = "L";
			uiComboBoxItem13.Value = ((short)(76));
			uiComboBoxItem14.FormatStyle.Alpha = 0;
			uiComboBoxItem14.ImageIndex = 26;
			uiComboBoxItem14.Text = "M";
			uiComboBoxItem14.Value = ((short)(77));
			uiComboBoxItem15.FormatStyle.Alpha = 0;
			uiComboBoxItem15.ImageIndex = 27;
			uiComboBoxItem15.Text = "N";
			uiComboBoxItem15.Value = ((short)(78));
			uiComboBoxItem16.FormatStyle.Alpha = 0;
			uiComboBoxItem16.ImageIndex = 28;
			uiComboBoxItem16.Text = "O";
			uiComboBoxItem16.Value = ((short)(79));
			uiComboBoxItem17.FormatStyle.Alpha = 0;
			uiComboBoxItem17.ImageIndex = 29;
			uiComboBoxItem17.Text = "P";
			uiComboBoxItem17.Value = ((short)(80));
			uiComboBoxItem18.FormatStyle.Alpha = 0;
			uiComboBoxItem18.ImageIndex = 30;
			uiComboBoxItem18.Text = "Q";
			uiComboBoxItem18.Value = ((short)(81));
			uiComboBoxItem19.FormatStyle.Alpha = 0;
			uiComboBoxItem19.ImageIndex = 31;
			uiComboBoxItem19.Text = "R";
			uiComboBoxItem19.Value = ((short)(82));
			uiComboBoxItem20.FormatStyle.Alpha = 0;
			uiComboBoxItem20.ImageIndex = 32;
			uiComboBoxItem20.Text = "S";
			uiComboBoxItem20.Value = ((short)(83));
			uiComboBoxItem21.FormatStyle.Alpha = 0;
			uiComboBoxItem21.ImageIndex = 33;
			uiComboBoxItem21.Text = "T";
			uiComboBoxItem21.Value = ((short)(84));
			uiComboBoxItem22.FormatStyle.Alpha = 0;
			uiComboBoxItem22.ImageIndex = 34;
			uiComboBoxItem22.Text = "U";
			uiComboBoxItem22.Value = ((short)(85));
			uiComboBoxItem23.FormatStyle.Alpha = 0;
			uiComboBoxItem23.ImageIndex = 35;
			uiComboBoxItem23.Text = "W";
			uiComboBoxItem23.Value = ((short)(86));
			uiComboBoxItem24.FormatStyle.Alpha = 0;
			uiComboBoxItem24.ImageIndex = 36;
			uiComboBoxItem24.Text = "X";
			uiComboBoxItem24.Value = ((short)(87));
			uiComboBoxItem25.FormatStyle.Alpha = 0;
			uiComboBoxItem25.ImageIndex = 37;
			uiComboBoxItem25.Text = "Y";
			uiComboBoxItem25.Value = ((short)(88));
			uiComboBoxItem26.FormatStyle.Alpha = 0;
			uiComboBoxItem26.ImageIndex = 38;
			uiComboBoxItem26.Text = "Z";
			uiComboBoxItem26.Value = ((short)(89));
			this.cmb_znacznik.Items.AddRange(new Janus.Windows.EditControls.UIComboBoxItem[] {
            uiComboBoxItem1,
            uiComboBoxItem2,
            uiComboBoxItem3,
            uiComboBoxItem4,
            uiComboBoxItem5,
            uiComboBoxItem6,
            uiComboBoxItem7,
            uiComboBoxItem8,
            uiComboBoxItem9,
            uiComboBoxItem10,
            uiComboBoxItem11,
            uiComboBoxItem12,
            uiComboBoxItem13,
            uiComboBoxItem14,
            uiComboBoxItem15,
            uiComboBoxItem16,
            uiComboBoxItem17,
            uiComboBoxItem18,
            uiComboBoxItem19,
            uiComboBoxItem20,
            uiComboBoxItem21,
            uiComboBoxItem22,
            uiComboBoxItem23,
            uiComboBoxItem24,
            uiComboBoxItem25,
            uiComboBoxItem26});
			this.cmb_znacznik.Location = new System.Drawing.Point(13, 346);
			this.cmb_znacznik.Name = "cmb_znacznik";
			this.cmb_znacznik.SelectedIndex = 0;
			this.cmb_znacznik.Size = new System.Drawing.Size(158, 22);
			this.cmb_znacznik.TabIndex = 1013;
			this.cmb_znacznik.Text = ".Pusty";
			this.cmb_znacznik.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// Obrazki
			// 
			this.Obrazki.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Obrazki.ImageStream")));
			this.Obrazki.TransparentColor = System.Drawing.Color.Transparent;
			this.Obrazki.Images.SetKeyName(0, "");
			this.Obrazki.Images.SetKeyName(1, "");
			this.Obrazki.Images.SetKeyName(2, "");
			this.Obrazki.Images.SetKeyName(3, "");
			this.Obrazki.Images.SetKeyName(4, "");
			this.Obrazki.Images.SetKeyName(5, "123.ico");
			this.Obrazki.Images.SetKeyName(6, "123p.ico");
			this.Obrazki.Images.SetKeyName(7, "BOOK01A.ICO");
			this.Obrazki.Images.SetKeyName(8, "BOOK04.ICO");
			this.Obrazki.Images.SetKeyName(9, "ARW02DN.ICO");
			this.Obrazki.Images.SetKeyName(10, "ARW02UP.ICO");
			this.Obrazki.Images.SetKeyName(11, "znacznik_maly.ico");
			this.Obrazki.Images.SetKeyName(12, "zgrupowany.ico");
			this.Obrazki.Images.SetKeyName(13, "zgrupowany1.ico");
			this.Obrazki.Images.SetKeyName(14, "A.ICO");
			this.Obrazki.Images.SetKeyName(15, "B.ICO");
			this.Obrazki.Images.SetKeyName(16, "C.ICO");
			this.Obrazki.Images.SetKeyName(17, "D.ICO");
			this.Obrazki.Images.SetKeyName(18, "E.ICO");
			this.Obrazki.Images.SetKeyName(19, "F.ICO");
			this.Obrazki.Images.SetKeyName(20, "G.ICO");
			this.Obrazki.Images.SetKeyName(21, "H.ICO");
			this.Obrazki.Images.SetKeyName(22, "I.ICO");
			this.Obrazki.Images.SetKeyName(23, "J.ICO");
			this.Obrazki.Images.SetKeyName(24, "K.ICO");
			this.Obrazki.Images.SetKeyName(25, "L.ICO");
			this.Obrazki.Images.SetKeyName(26, "M.ICO");
			this.Obrazki.Images.SetKeyName(27, "N.ICO");
			this.Obrazki.Images.SetKeyName(28, "O.ICO");
			this.Obrazki.Images.SetKeyName(29, "P.ICO");
			this.Obrazki.Images.SetKeyName(30, "Q.ICO");
			this.Obrazki.Images.SetKeyName(31, "R.ICO");
			this.Obrazki.Images.SetKeyName(32, "S.ICO");
			this.Obrazki.Images.SetKeyName(33, "T.ICO");
			this.Obrazki.Images.SetKeyName(34, "U.ICO");
			this.Obrazki.Images.SetKeyName(35, "W.ICO");
			this.Obrazki.Images.SetKeyName(36, "X.ICO");
			this.Obrazki.Images.SetKeyName(37, "Y.ICO");
			this.Obrazki.Images.SetKeyName(38, "Z.ICO");
			// 
			// label52
			// 
			this.label52.Location = new System.Drawing.Point(10, 326);
			this.label52.Name = "label52";
			this.label52.Size = new System.Drawing.Size(59, 17);
			this.label52.TabIndex = 1014;
			this.label52.Text = "Znacznik";
			// 
			// AK_F
			// 
			this.AK_F.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.AK_F.Location = new System.Drawing.Point(11, 388);
			this.AK_F.Name = "AK_F";
			this.AK_F.Size = new System.Drawing.Size(160, 45);
			this.AK_F.TabIndex = 5;
			this.AK_F.TabStop = false;
			this.AK_F.Tag = "2";
			this.AK_F.Text = "Pozycje dla których wykonano przelewy w niepełnej wysokości";
			this.AK_F.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.AK_F.CheckedChanged += new System.EventHandler(this.WyborBezZnacznika);
			this.AK_F.DoubleClick += new System.EventHandler(this.cmd_Find_Click);
			// 
			// AK_E
			// 
			this.AK_E.Location = new System.Drawing.Point(11, 254);
			this.AK_E.Name = "AK_E";
			this.AK_E.Size = new System.Drawing.Size(160, 64);
			this.AK_E.TabIndex = 4;
			this.AK_E.TabStop = false;
			this.AK_E.Tag = "2";
			this.AK_E.Text = "Wybrany znacznik dla pozycji z ktorych nie wygenerowano przelewów (2 podpisy)";
			this.AK_E.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.AK_E.CheckedChanged += new System.EventHandler(this.WyborZeZnacznikiem);
			this.AK_E.DoubleClick += new System.EventHandler(this.cmd_Find_Click);
			// 
			// AK_D
			// 
			this.AK_D.Location = new System.Drawing.Point(11, 184);
			this.AK_D.Name = "AK_D";
			this.AK_D.Size = new System.Drawing.Size(160, 64);
			this.AK_D.TabIndex = 3;
			this.AK_D.TabStop = false;
			this.AK_D.Tag = "2";
			this.AK_D.Text = "Wybrany znacznik dla pozycji z ktorych nie wygenerowano przelewów (1 podpis)";
			this.AK_D.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.AK_D.CheckedChanged += new System.EventHandler(this.WyborZeZnacznikiem);
			this.AK_D.DoubleClick += new System.EventHandler(this.cmd_Find_Click);
			// 
			// AK_B
			// 
			this.AK_B.Location = new System.Drawing.Point(11, 66);
			this.AK_B.Name = "AK_B";
			this.AK_B.Size = new System.Drawing.Size(168, 48);
			this.AK_B.TabIndex = 1;
			this.AK_B.TabStop = false;
			this.AK_B.Tag = "1";
			this.AK_B.Text = "Wybrany znacznik dla pozycji z ktorych nie wygenerowano przelewów";
			this.AK_B.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.AK_B.CheckedChanged += new System.EventHandler(this.WyborZeZnacznikiem);
			this.AK_B.DoubleClick += new System.EventHandler(this.cmd_Find_Click);
			// 
			// AK_C
			// 
			this.AK_C.Location = new System.Drawing.Point(11, 120);
			this.AK_C.Name = "AK_C";
			this.AK_C.Size = new System.Drawing.Size(160, 58);
			this.AK_C.TabIndex = 2;
			this.AK_C.TabStop = false;
			this.AK_C.Tag = "2";
			this.AK_C.Text = "Wybrany znacznik dla pozycji z ktorych nie wygenerowano przelewów (bez podpisów)";
			this.AK_C.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.AK_C.CheckedChanged += new System.EventHandler(this.WyborZeZnacznikiem);
			this.AK_C.DoubleClick += new System.EventHandler(this.cmd_Find_Click);
			// 
			// AK_A
			// 
			this.AK_A.Checked = true;
			this.AK_A.Location = new System.Drawing.Point(11, 13);
			this.AK_A.Name = "AK_A";
			this.AK_A.Size = new System.Drawing.Size(168, 47);
			this.AK_A.TabIndex = 0;
			this.AK_A.Tag = "0";
			this.AK_A.Text = "Wszystkie pozycje z których nie wygenerowano przelewów";
			this.AK_A.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.AK_A.CheckedChanged += new System.EventHandler(this.WyborBezZnacznika);
			this.AK_A.DoubleClick += new System.EventHandler(this.cmd_Find_Click);
			// 
			// cmd_Find
			// 
			this.cmd_Find.Icon = ((System.Drawing.Icon)(resources.GetObject("cmd_Find.Icon")));
			this.cmd_Find.Location = new System.Drawing.Point(83, 464);
			this.cmd_Find.Name = "cmd_Find";
			this.cmd_Find.Size = new System.Drawing.Size(104, 24);
			this.cmd_Find.TabIndex = 7;
			this.cmd_Find.Text = "&Wyszukaj";
			this.cmd_Find.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.cmd_Find.Click += new System.EventHandler(this.cmd_Find_Click);
			// 
			// ImageList
			// 
			this.ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList.ImageStream")));
			this.ImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.ImageList.Images.SetKeyName(0, "");
			this.ImageList.Images.SetKeyName(1, "");
			this.ImageList.Images.SetKeyName(2, "");
			this.ImageList.Images.SetKeyName(3, "symfonia.ico");
			this.ImageList.Images.SetKeyName(4, "CLIP01.ICO");
			// 
			// Pomoc
			// 
			this.Pomoc.AutomaticDelay = 10000;
			this.Pomoc.AutoPopDelay = 10000;
			this.Pomoc.InitialDelay = 500;
			this.Pomoc.IsBalloon = true;
			this.Pomoc.ReshowDelay = 1000;
			this.Pomoc.ShowAlways = true;
			this.Pomoc.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
			// 
			// frm_ListaZatwierdzen
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1138, 495);
			this.Controls.Add(this.P_Czysty);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(1144, 531);
			this.Name = "frm_ListaZatwierdzen";
			this.Text = "Zatwierdzenia....";
			this.Leave += new System.EventHandler(this.frm_ListaZatwierdzen_Leave);
			this.P_Czysty.ResumeLayout(false);
			this.P_Dodatkowy.ResumeLayout(false);
			this.StatusBarPozycje.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridEX1)).EndInit();
			this.P_Przyciski.ResumeLayout(false);
			this.P_Szczegol.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.G_Akceptacja)).EndInit();
			this.G_Akceptacja.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Row count changes and selection changes both call the same recount, so the two status
		/// panels stay in step after a reload and after each click.
		/// </summary>
		private void gridEX1_RowCountChanged(object sender, System.EventArgs e)
		{
			WyliczStatusBarPozycje();
		
		}
		private void gridEX1_SelectionChanged(object sender, System.EventArgs e)
		{
			WyliczStatusBarPozycje();
		}

		/// <summary>
		/// Panel 1 shows the grid's row count, and panel 2 shows the total Kwota of the selected
		/// rows. Kwota here is the signed amount built by the query.
		/// </summary>
		private void WyliczStatusBarPozycje()
		{
			StatusBarPozycje.Panels[1].Text = "Razem wierszy: "+gridEX1.RowCount;
			Janus.Windows.GridEX.GridEXSelectedItemCollection coll = gridEX1.SelectedItems;
			double dSuma=0, dPlus=0, d;

			foreach (Janus.Windows.GridEX.GridEXSelectedItem selItem in coll)
			{
				try
				{
					// A selected item whose Kwota cell can't be read or converted is skipped by
					// the empty catch and adds nothing to the total.
					d = Convert.ToDouble(selItem.GetRow().Cells["Kwota"].Value);
					dSuma += d;
					dPlus += (d>0 ? d: 0);
				}
				catch{}
			}

			// The format adds group separators and two decimals, so a total of 1234.5 is shown as
			// 1,234.50 with the culture's separators.
			StatusBarPozycje.Panels[2].Text = "Suma zaznaczonych: "+dSuma.ToString("###,###,###,##0.00");
		}

		/// <summary>
		/// Withdraws only the current user's own active approvals on the selected rows. Approvals
		/// by other users are left untouched. An error during the loop is reported, and some rows
		/// may be withdrawn and others not.
		/// </summary>
		private void cmd_Odrzuc_Click(object sender, System.EventArgs e)
		{

			if (MessageBox.Show(@"Zaznaczone pozycje zostaną uznane za odrzucone, czy kontynuować?","Akceptacja dokumentu...",MessageBoxButtons.YesNo,MessageBoxIcon.Question)== DialogResult.No) return;
		

			Kursorek2 kursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
			Janus.Windows.GridEX.GridEXSelectedItemCollection coll = gridEX1.SelectedItems;
			SqlConnection MyCn = new SqlConnection(WelvaNex.CurrCnnStr);
			SqlCommand cmd = new SqlCommand("",MyCn);
			
	
			try
			{
				
				MyCn.Open();
				// Keeps the current row's Id so that row can be found again after the reload; it
				// stays -1 when there is no current row.
				Janus.Windows.GridEX.GridEXRow row = gridEX1.GetRow();
				int iId = -1;
				/// Zapamiętanie numerru
				if (row != null)
				{
					iId = Convert.ToInt32(row.Cells["Id"].Value);
				}
				foreach(Janus.Windows.GridEX.GridEXSelectedItem selItem in coll)
				{
					Janus.Windows.GridEX.GridEXRow row1 = selItem.GetRow();
					int idtr = Convert.ToInt32(row1.Cells["Id"].Value);
					// Each selected row gets its own UPDATE on the one open connection. A row with
					// no matching active approval by this user changes nothing.
					cmd.CommandText = "update tbl_Akceptacje set Wycofany = 1, datausuniecia = getdate(), userusuniecia = "+ DaneUsera.Id +" where IdTr = "+idtr+" and UserZatw = "+DaneUsera.Id+" and Nieaktywny = 0 and Wycofany = 0 ";
					iZmiany++;
					cmd.ExecuteNonQuery();
				}

				/// odświeżenie grida
				PrzypiszDs();
				// PrzypiszDs rebinds the grid, so FindAll moves back to the remembered Id; with -1
				// no row matches.
				gridEX1.FindAll(gridEX1.RootTable.Columns["Id"], Janus.Windows.GridEX.ConditionOperator.Equal, iId);
			}
			catch (Exception ee)
			{
				kursor.ZerujKursor(this);
				MessageBox.Show("Podczas odrzucania pozycji wystąpiły błędy: "+ee.Message, "Akceptacja dokumentu...",MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Reloads after a failure so the grid shows the rows whose updates were already
				// committed.
				PrzypiszDs();
			}
			finally
			{
				// The wait cursor is reset both here and in the catch; the connection and command
				// are released on every path.
				kursor.ZerujKursor(this);
				MyCn.Close();
				MyCn.Dispose();
				cmd.Dispose();
			}

		}

		private void cmd_Find_Click(object sender, System.EventArgs e)
		{
			PrzypiszDs();
		}

		/// <summary>
		/// Refills both DataSet tables, then marks rows with Filtr 0 to hide them, depending on the
		/// amount already covered, the number of approvals and the chosen option and marker. It
		/// finally binds the grid to a view that shows only Filtr = 1. Transactions come from the
		/// FK database (BazaFKCnnStr); covered amounts and approvals come from CurrCnnStr.
		/// </summary>
		private void PrzypiszDs()
		{
			Kursorek2 kursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
			string sSqlDs = sSql;

			sSqlDs += "  order by termin asc ";
			SqlDataAdapter DaDs =	new SqlDataAdapter(sSqlDs, WelvaNex.BazaFKCnnStr);
			
			try
			{
				// Fill appends to an existing table, so without clearing first a second search
				// would add every row again. Each reload also brings fresh Filtr, Podpisy and
				// Status values from the query.
				if (Ds.Tables["Dokumenty"] != null)
				{
					Ds.Tables["Dokumenty"].Rows.Clear();
				}
				DaDs.Fill(Ds, "Dokumenty");

				SqlConnection MyCn = new SqlConnection(WelvaNex.CurrCnnStr);
				MyCn.Open();
				SqlCommand cmd = new SqlCommand("", MyCn);
				
				///Odczyt kwoty zatwierdzonej
				string sSqlKw = "select isnull(sum(kwota),0.0) as kwota, idtr from (select isnull(sum(kwota),0.0) as kwota, idTransakcji as idtr from tbl_pozycje where (status & 2) = 0 group by idTransakcji union all select isnull(sum(g.kwota),0.0) as kwota, g.idTransakcjiFK as idtr from tbl_pozycje p inner join tbl_pozycjegrupowanie g on p.id = g.IdPozycji where (p.status & 2) = 0 group by idTransakcjiFK) x group by idtr";
				// For each transaction id, Kwoty sums the tbl_pozycje amounts whose status bit 2
				// is clear, plus the amounts of grouped positions linked through
				// tbl_pozycjegrupowanie.
				SqlDataAdapter DaSum = new SqlDataAdapter(sSqlKw, WelvaNex.CurrCnnStr);
				if (Ds.Tables["Kwoty"] != null)
				{
					Ds.Tables["Kwoty"].Rows.Clear();
				}
				
				DaSum.Fill(Ds, "Kwoty");
				
				///Petla po rekordach
				foreach ( DataRow dr in Ds.Tables["Dokumenty"].Select())
				{
					int idtr = Convert.ToInt32(dr["Id"]);
					/// tylko Należności
					object wynik = null;
					double kwota;
					// Rows whose Stan starts with Z and whose Kwota is negative skip the
					// covered-amount check and go straight to the approval counts.
					if (Convert.ToString(dr["Stan"]).Substring(0,1) == "Z" && Convert.ToDouble(dr["Kwota"]) < 0)
					{

					}
					else if (AK_A.Checked || AK_B.Checked || AK_C.Checked || AK_D.Checked || AK_E.Checked || AK_F.Checked)
					{
						DataRow[] drs = Ds.Tables["Kwoty"].Select("idtr = "+idtr);
						// The covered amount is taken from the first Kwoty row for this id; the
						// string "0,0" is used when there is no such row.
						if (drs.Length > 0) wynik = drs[0]["kwota"]; else wynik = "0,0";
						// Option F keeps only partly covered rows. With Kwota 1000, covered 400 is
						// kept, while covered 0 or covered 1000 is hidden.
						if (AK_F.Checked)
						{
							if (wynik != null)
							{
								if (Convert.ToDouble(dr["Kwota"]) <= Convert.ToDouble(wynik) || Convert.ToDouble(wynik) == 0)
								{
									dr["Filtr"] = 0;
									continue;
								}
							}
						}
						else
						{
							if (wynik != null)
							{
								// The other options hide rows that are fully covered. With Kwota
								// 1000, covered 1000 or more is hidden and covered 400 is kept.
								// Rows hidden here skip the approval queries.
								if (Convert.ToDouble(dr["Kwota"]) <= Convert.ToDouble(wynik))
								{
									dr["Filtr"] = 0;
									continue;
								}
							}
						}
					}
					// Podpisy becomes the number of active approvals for this transaction,
					// counting every user.
					sSqlDs = "select count(*) as ile from tbl_Akceptacje where IdTr =  "+idtr+" and Nieaktywny = 0 and Wycofany = 0";
					cmd.CommandText = sSqlDs;					
					wynik = cmd.ExecuteScalar();
					if (wynik != null )
					{
						dr["Podpisy"]= Convert.ToInt32(wynik);
					}

					// sign(count) gives Status the value 1 when the current user has an active
					// approval and 0 otherwise; the grid draws the status icon from this value.
					sSqlDs = "select sign(count(*)) as ile from tbl_Akceptacje where IdTr =  "+idtr+" and Nieaktywny = 0 and Wycofany = 0 and [UserZatw] = "+DaneUsera.Id ;
					cmd.CommandText = sSqlDs;					
					wynik = cmd.ExecuteScalar();
					if (wynik != null)
					{
						dr["Status"]= Convert.ToInt16(wynik);
					}

					kwota = Convert.ToDouble(dr["Kwota"]);

					///filtr na oznaczenia 
					if (AK_B.Checked || AK_C.Checked || AK_D.Checked || AK_E.Checked )
					{
						// Options B to E hide any row whose marker differs from the combo's
						// selected code; for example, code 66 keeps only rows with Znacznik 66.
						if (Convert.ToInt16(dr["Znacznik"]) != Convert.ToInt16(cmb_znacznik.SelectedValue))
						{
							dr["Filtr"] = 0;
						}
						else 
						{
							// Among rows with the matching marker, C, D and E also require exactly
							// 0, 1 or 2 active approvals.
							if (AK_C.Checked) {if(Convert.ToInt16(dr["Podpisy"]) != 0 ) dr["Filtr"] = 0;}
							if (AK_D.Checked) {if(Convert.ToInt16(dr["Podpisy"]) != 1 ) dr["Filtr"] = 0;}
							if (AK_E.Checked) {if(Convert.ToInt16(dr["Podpisy"]) != 2 ) dr["Filtr"] = 0;}
						}
					}
				}
				cmd.Dispose();
				MyCn.Close();
				MyCn.Dispose();
				// The filter works on the view, so hidden rows stay in the table and the Select
				// lookup in the accept handler can still reach them.
				Ds.Tables["Dokumenty"].DefaultView.RowFilter = "Filtr = 1";
				gridEX1.DataSource = Ds.Tables["Dokumenty"].DefaultView;
				gridEX1.Refresh();
			}
			catch (Exception ee)
			{
				kursor.ZerujKursor(this);
				MessageBox.Show("Podczas pobierania listy dokumentów wystąpiły błędy: "+ee.Message, "Zatwierdzenia...",MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally{
				// The wait cursor is reset and the default cursor restored whether or not the load
				// failed.
				kursor.ZerujKursor(this);
				kursor = null;
				Cursor.Current = Cursors.Default;
			}
		}

		private void cmd_Zamknij_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// For each selected row, inserts an approval by the current user unless that user already
		/// has an active one for the transaction, so repeating the action adds no duplicates. It
		/// then reloads and returns to the row that was current.
		/// </summary>
		private void cmd_Akceptuj_Click(object sender, System.EventArgs e)
		{

			if (MessageBox.Show(@"Zaznaczone pozycje zostaną uznane za zaakceptowane, czy kontynuować?","Akceptacja dokumentu...",MessageBoxButtons.YesNo,MessageBoxIcon.Question)== DialogResult.No) return;
			Janus.Windows.GridEX.GridEXSelectedItemCollection coll = gridEX1.SelectedItems;

			Kursorek2 kursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
			SqlConnection MyCn = new SqlConnection(WelvaNex.CurrCnnStr);
			SqlCommand cmd = new SqlCommand("",MyCn);
	
			try
			{
				MyCn.Open();
				Janus.Windows.GridEX.GridEXRow row = gridEX1.GetRow();
				int iId = -1;
				/// Zapamiętanie numerru
				if (row != null)
				{
					iId = Convert.ToInt32(row.Cells["Id"].Value);
				}

				foreach(Janus.Windows.GridEX.GridEXSelectedItem selItem in coll)
				{
					Janus.Windows.GridEX.GridEXRow row1 = selItem.GetRow();
					int idtr = Convert.ToInt32(row1.Cells["Id"].Value);
					// Document id, year, position, number and amount are read from the loaded
					// DataSet row with the same Id, not from the grid cells.
					DataRow[] dr = Ds.Tables["Dokumenty"].Select("Id="+idtr);
					int iddok = Convert.ToInt32(dr[0]["dokid"]);
					string iddok_nr = Convert.ToString(dr[0]["NrEwid"]);
					int iddokrok = Convert.ToInt32(dr[0]["dokrok"]);
					int iddokpoz = Convert.ToInt32(dr[0]["poznum"]);
					double dKwota = Convert.ToDouble(dr[0]["Kwota"]);
					// Replace turns a comma decimal into a dot for the SQL literal: 1234,5 becomes
					// 1234.5. The document number goes in as the @Dok parameter.
					cmd.CommandText = "if not exists (select * from tbl_Akceptacje where IdTr = "+idtr+" and UserZatw = "+DaneUsera.Id+" and Nieaktywny = 0 and Wycofany = 0) \n  begin \n        insert into tbl_Akceptacje (IdTr, Dok, IdDok, IdRok, PozNum, Kwota, UserZatw) values ( \n"+idtr+",\n@Dok,\n"+iddok+",\n"+iddokrok+",\n"+iddokpoz+",\n"+dKwota.ToString().Replace(",",".")+",\n"+DaneUsera.Id+")\n end";
					// The command is reused for every row, so the previous row's @Dok must be
					// removed before it is added again.
					cmd.Parameters.Clear();
					cmd.Parameters.AddWithValue("@Dok", iddok_nr);
					iZmiany++;
					cmd.ExecuteNonQuery();
				}

				/// odświeżenie grida
				PrzypiszDs();
				gridEX1.FindAll(gridEX1.RootTable.Columns["Id"], Janus.Windows.GridEX.ConditionOperator.Equal, iId);
			}
			catch (Exception ee)
			{
				kursor.ZerujKursor(this);
				MessageBox.Show("Podczas zatwierdzania pozycji wystąpiły błędy: "+ee.Message, "Akceptacja dokumentu...",MessageBoxButtons.OK, MessageBoxIcon.Error);
				PrzypiszDs();
			}
			finally
			{
				kursor.ZerujKursor(this);
				MyCn.Close();
				MyCn.Dispose();
				cmd.Dispose();
			}
				
		}


		/// <summary>
		/// Marker codes 65 and up map to im_Znaczniki entries by subtracting 65, so 67 gives index
		/// 2 (C.ICO). Code 0 shows no image. A positive Status shows index 25.
		/// </summary>
		private void gridEX1_FormattingRow(object sender, RowLoadEventArgs e)
		{
			if (Convert.ToInt32(e.Row.Cells["Znacznik"].Value) > 0)
				e.Row.Cells["Znacznik"].ImageIndex = Convert.ToInt32(e.Row.Cells["Znacznik"].Value)-65;
			else
				e.Row.Cells["Znacznik"].ImageIndex = -1;
			if (Convert.ToInt32(e.Row.Cells["Status"].Value) > 0)
				e.Row.Cells["Status"].ImageIndex = 25;
			else
				e.Row.Cells["Status"].ImageIndex = -1;
		}

		private void gridEX1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}
		/// <summary>
		/// The options that don't filter by marker disable the marker combo, and PrzypiszDs then
		/// ignores its value.
		/// </summary>
		private void WyborBezZnacznika(object sender, System.EventArgs e)
		{
			cmb_znacznik.Enabled = false;
		}

		private void WyborZeZnacznikiem(object sender, System.EventArgs e)
		{
			cmb_znacznik.Enabled = true;
		}

		/// <summary>
		/// Opens the approval history for the clicked transaction's Id as a modal dialog. The cast
		/// expects the Id cell to hold an int.
		/// </summary>
		private void gridEX1_RowDoubleClick(object sender, Janus.Windows.GridEX.RowActionEventArgs e)
		{
			int iid = (int) e.Row.Cells["Id"].Value;
			frm_HistoriaAkceptacji frm = new frm_HistoriaAkceptacji(iid);
			frm.ShowDialog();
			frm = null;
		}

		/// <summary>
		/// Shown only when at least one accept or reject row was processed while this window was
		/// open.
		/// </summary>
		private void frm_ListaZatwierdzen_Leave(object sender, System.EventArgs e)
		{
			if (iZmiany > 0) MessageBox.Show("Zmiany w oknie rozrachunków zostaną uwidocznione po odświeżeniu danych.", "Uwaga...",MessageBoxButtons.OK, MessageBoxIcon.Information);		
		}
	}
}
