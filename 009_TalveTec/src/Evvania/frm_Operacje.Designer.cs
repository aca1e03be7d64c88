namespace Evvania
{
    partial class frm_Operacje
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_Operacje));
            Janus.Windows.GridEX.GridEXLayout gridEX1_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            Janus.Windows.GridEX.GridEXLayout gridEX_Konto_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            this.P_Czysty = new System.Windows.Forms.Panel();
            this.Splitter_Glowny = new System.Windows.Forms.SplitContainer();
            this.cmd_szczegolyFK = new Janus.Windows.EditControls.UIButton();
            this.cmd_Zapisz = new Janus.Windows.EditControls.UIButton();
            this.cmd_Usun = new Janus.Windows.EditControls.UIButton();
            this.cmd_Dodaj = new Janus.Windows.EditControls.UIButton();
            this.Splitter_Konta = new System.Windows.Forms.SplitContainer();
            this.gridEX1 = new Janus.Windows.GridEX.GridEX();
            this.gridEX_Konto = new Janus.Windows.GridEX.GridEX();
            this.P_SzablonyKontFKSzczegol = new System.Windows.Forms.Panel();
            this.chk_RownolegleSzablonFK = new Janus.Windows.EditControls.UICheckBox();
            this.P_RownolegleSzablonFK = new System.Windows.Forms.Panel();
            this.txt_MaSzablonFK = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label36 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.txt_WnSzablonFK = new Janus.Windows.GridEX.EditControls.EditBox();
            this.cmd_ListaSzablonFK = new Janus.Windows.EditControls.UIButton();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.txt_ZaplMaSzablonFK = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label27 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.txt_ZaplWnSzablonFK = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_WplMaSzablonFK = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label32 = new System.Windows.Forms.Label();
            this.txt_NazwaSzablonFK = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.txt_WplWnSzablonFK = new Janus.Windows.GridEX.EditControls.EditBox();
            this.Lab_IdSzablonFK = new System.Windows.Forms.Label();
            this.P_Czysty.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Splitter_Glowny)).BeginInit();
            this.Splitter_Glowny.Panel1.SuspendLayout();
            this.Splitter_Glowny.Panel2.SuspendLayout();
            this.Splitter_Glowny.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Splitter_Konta)).BeginInit();
            this.Splitter_Konta.Panel1.SuspendLayout();
            this.Splitter_Konta.Panel2.SuspendLayout();
            this.Splitter_Konta.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEX_Konto)).BeginInit();
            this.P_SzablonyKontFKSzczegol.SuspendLayout();
            this.P_RownolegleSzablonFK.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.SuspendLayout();
            // 
            // P_Czysty
            // 
            this.P_Czysty.BackColor = System.Drawing.SystemColors.Window;
            this.P_Czysty.Controls.Add(this.Splitter_Glowny);
            this.P_Czysty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P_Czysty.Location = new System.Drawing.Point(0, 0);
            this.P_Czysty.Name = "P_Czysty";
            this.P_Czysty.Size = new System.Drawing.Size(1009, 413);
            this.P_Czysty.TabIndex = 0;
            // 
            // Splitter_Glowny
            // 
            this.Splitter_Glowny.BackColor = System.Drawing.SystemColors.Control;
            this.Splitter_Glowny.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Splitter_Glowny.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.Splitter_Glowny.IsSplitterFixed = true;
            this.Splitter_Glowny.Location = new System.Drawing.Point(0, 0);
            this.Splitter_Glowny.Name = "Splitter_Glowny";
            this.Splitter_Glowny.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // Splitter_Glowny.Panel1
            // 
            this.Splitter_Glowny.Panel1.BackColor = System.Drawing.SystemColors.Window;
            this.Splitter_Glowny.Panel1.Controls.Add(this.cmd_szczegolyFK);
            this.Splitter_Glowny.Panel1.Controls.Add(this.cmd_Zapisz);
            this.Splitter_Glowny.Panel1.Controls.Add(this.cmd_Usun);
            this.Splitter_Glowny.Panel1.Controls.Add(this.cmd_Dodaj);
            // 
            // Splitter_Glowny.Panel2
            // 
            this.Splitter_Glowny.Panel2.BackColor = System.Drawing.SystemColors.Window;
            this.Splitter_Glowny.Panel2.Controls.Add(this.Splitter_Konta);
            this.Splitter_Glowny.Size = new System.Drawing.Size(1009, 413);
            this.Splitter_Glowny.SplitterDistance = 45;
            this.Splitter_Glowny.TabIndex = 0;
            // 
            // cmd_szczegolyFK
            // 
            this.cmd_szczegolyFK.DisabledImageIndex = 9;
            this.cmd_szczegolyFK.Image = ((System.Drawing.Image)(resources.GetObject("cmd_szczegolyFK.Image")));
            this.cmd_szczegolyFK.Location = new System.Drawing.Point(12, 12);
            this.cmd_szczegolyFK.Name = "cmd_szczegolyFK";
            this.cmd_szczegolyFK.Size = new System.Drawing.Size(104, 24);
            this.cmd_szczegolyFK.TabIndex = 19;
            this.cmd_szczegolyFK.Text = "&Szczegóły";
            this.cmd_szczegolyFK.ToolTipText = "Otwiera panel szczegółów użytego szablonu księgowania";
            this.cmd_szczegolyFK.VisualStyle = (Janus.Windows.UI.VisualStyle)5;
            this.cmd_szczegolyFK.Click += new System.EventHandler(this.cmd_szczegolyFK_Click);
            // 
            // cmd_Zapisz
            // 
            this.cmd_Zapisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Zapisz.BackColor = System.Drawing.SystemColors.Window;
            this.cmd_Zapisz.Enabled = false;
            this.cmd_Zapisz.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Zapisz.Image")));
            this.cmd_Zapisz.Location = new System.Drawing.Point(909, 12);
            this.cmd_Zapisz.Name = "cmd_Zapisz";
            this.cmd_Zapisz.Size = new System.Drawing.Size(88, 24);
            this.cmd_Zapisz.TabIndex = 18;
            this.cmd_Zapisz.Text = "Zapisz";
            this.cmd_Zapisz.ToolTipText = "Zapisuje ostatnio wprowadzone dane";
            this.cmd_Zapisz.VisualStyle = (Janus.Windows.UI.VisualStyle)5;
            this.cmd_Zapisz.Click += new System.EventHandler(this.cmd_Zapisz_Click);
            // 
            // cmd_Usun
            // 
            this.cmd_Usun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Usun.DisabledImageIndex = 9;
            this.cmd_Usun.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Usun.Image")));
            this.cmd_Usun.Location = new System.Drawing.Point(799, 12);
            this.cmd_Usun.Name = "cmd_Usun";
            this.cmd_Usun.Size = new System.Drawing.Size(104, 24);
            this.cmd_Usun.TabIndex = 17;
            this.cmd_Usun.Text = "&Usuń";
            this.cmd_Usun.ToolTipText = "Usuwa frazę";
            this.cmd_Usun.VisualStyle = (Janus.Windows.UI.VisualStyle)5;
            this.cmd_Usun.Click += new System.EventHandler(this.cmd_Usun_Click);
            // 
            // cmd_Dodaj
            // 
            this.cmd_Dodaj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Dodaj.DisabledImageIndex = 9;
            this.cmd_Dodaj.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Dodaj.Image")));
            this.cmd_Dodaj.Location = new System.Drawing.Point(689, 12);
            this.cmd_Dodaj.Name = "cmd_Dodaj";
            this.cmd_Dodaj.Size = new System.Drawing.Size(104, 24);
            this.cmd_Dodaj.TabIndex = 16;
            this.cmd_Dodaj.Text = "&Dodaj";
            this.cmd_Dodaj.ToolTipText = "Dodaje nową frazę";
            this.cmd_Dodaj.VisualStyle = (Janus.Windows.UI.VisualStyle)5;
            this.cmd_Dodaj.Click += new System.EventHandler(this.cmd_Dodaj_Click);
            // 
            // Splitter_Konta
            // 
            this.Splitter_Konta.BackColor = System.Drawing.SystemColors.Control;
            this.Splitter_Konta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Splitter_Konta.Location = new System.Drawing.Point(0, 0);
            this.Splitter_Konta.Name = "Splitter_Konta";
            // 
            // Splitter_Konta.Panel1
            // 
            this.Splitter_Konta.Panel1.Controls.Add(this.gridEX1);
            // 
            // Splitter_Konta.Panel2
            // 
            this.Splitter_Konta.Panel2.Controls.Add(this.gridEX_Konto);
            this.Splitter_Konta.Size = new System.Drawing.Size(1009, 364);
            this.Splitter_Konta.SplitterDistance = 841;
            this.Splitter_Konta.TabIndex = 11;
            // 
            // gridEX1
            // 
            this.gridEX1.AllowColumnDrag = false;
            this.gridEX1.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.gridEX1.BorderStyle = (Janus.Windows.GridEX.BorderStyle)5;
            this.gridEX1.CardHeaders = false;
            this.gridEX1.ColumnAutoResize = true;
            gridEX1_DesignTimeLayout.LayoutString = resources.GetString("gridEX1_DesignTimeLayout.LayoutString");
            this.gridEX1.DesignTimeLayout = gridEX1_DesignTimeLayout;
            this.gridEX1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEX1.DynamicFiltering = true;
            this.gridEX1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.gridEX1.GroupByBoxVisible = false;
            this.gridEX1.GroupRowVisualStyle = (Janus.Windows.GridEX.GroupRowVisualStyle)1;
            this.gridEX1.HideSelection = (Janus.Windows.GridEX.HideSelection)2;
            this.gridEX1.Location = new System.Drawing.Point(0, 0);
            this.gridEX1.Name = "gridEX1";
            this.gridEX1.Size = new System.Drawing.Size(841, 364);
            this.gridEX1.TabIndex = 10;
            this.gridEX1.VisualStyle = (Janus.Windows.GridEX.VisualStyle)2;
            this.gridEX1.RowDoubleClick += new Janus.Windows.GridEX.RowActionEventHandler(this.gridEX1_RowDoubleClick);
            this.gridEX1.CellValueChanged += new Janus.Windows.GridEX.ColumnActionEventHandler(this.gridEX_CellValueChanged);
            this.gridEX1.AddingRecord += new System.ComponentModel.CancelEventHandler(this.gridEX1_AddingRecord);
            this.gridEX1.SelectionChanged += new System.EventHandler(this.gridEX1_SelectionChanged);
            // 
            // gridEX_Konto
            // 
            this.gridEX_Konto.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.True;
            this.gridEX_Konto.AllowColumnDrag = false;
            this.gridEX_Konto.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
            this.gridEX_Konto.AutoEdit = true;
            this.gridEX_Konto.AutomaticSort = false;
            this.gridEX_Konto.BorderStyle = (Janus.Windows.GridEX.BorderStyle)5;
            this.gridEX_Konto.CardHeaders = false;
            this.gridEX_Konto.ColumnAutoResize = true;
            gridEX_Konto_DesignTimeLayout.LayoutString = resources.GetString("gridEX_Konto_DesignTimeLayout.LayoutString");
            this.gridEX_Konto.DesignTimeLayout = gridEX_Konto_DesignTimeLayout;
            this.gridEX_Konto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEX_Konto.DynamicFiltering = true;
            this.gridEX_Konto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.gridEX_Konto.GroupByBoxVisible = false;
            this.gridEX_Konto.GroupRowVisualStyle = (Janus.Windows.GridEX.GroupRowVisualStyle)1;
            this.gridEX_Konto.HideSelection = (Janus.Windows.GridEX.HideSelection)2;
            this.gridEX_Konto.Location = new System.Drawing.Point(0, 0);
            this.gridEX_Konto.Name = "gridEX_Konto";
            this.gridEX_Konto.Size = new System.Drawing.Size(164, 364);
            this.gridEX_Konto.TabIndex = 12;
            this.gridEX_Konto.VisualStyle = (Janus.Windows.GridEX.VisualStyle)2;
            this.gridEX_Konto.CellValueChanged += new Janus.Windows.GridEX.ColumnActionEventHandler(this.gridEX_CellValueChanged);
            // 
            // P_SzablonyKontFKSzczegol
            // 
            this.P_SzablonyKontFKSzczegol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.P_SzablonyKontFKSzczegol.BackColor = System.Drawing.SystemColors.Window;
            this.P_SzablonyKontFKSzczegol.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.chk_RownolegleSzablonFK);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.P_RownolegleSzablonFK);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.cmd_ListaSzablonFK);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.pictureBox5);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.txt_ZaplMaSzablonFK);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.label27);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.label31);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.txt_ZaplWnSzablonFK);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.txt_WplMaSzablonFK);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.label32);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.txt_NazwaSzablonFK);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.label33);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.label35);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.txt_WplWnSzablonFK);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.Lab_IdSzablonFK);
            this.P_SzablonyKontFKSzczegol.Location = new System.Drawing.Point(401, 28);
            this.P_SzablonyKontFKSzczegol.Name = "P_SzablonyKontFKSzczegol";
            this.P_SzablonyKontFKSzczegol.Size = new System.Drawing.Size(504, 308);
            this.P_SzablonyKontFKSzczegol.TabIndex = 23;
            this.P_SzablonyKontFKSzczegol.Visible = false;
            // 
            // chk_RownolegleSzablonFK
            // 
            this.chk_RownolegleSzablonFK.Location = new System.Drawing.Point(20, 218);
            this.chk_RownolegleSzablonFK.Name = "chk_RownolegleSzablonFK";
            this.chk_RownolegleSzablonFK.Size = new System.Drawing.Size(210, 18);
            this.chk_RownolegleSzablonFK.TabIndex = 6;
            this.chk_RownolegleSzablonFK.Text = "Księgowanie równoległe";
            this.chk_RownolegleSzablonFK.VisualStyle = (Janus.Windows.UI.VisualStyle)5;
            this.chk_RownolegleSzablonFK.CheckedChanged += new System.EventHandler(this.chk_RownolegleSzablonFK_CheckedChanged);
            // 
            // P_RownolegleSzablonFK
            // 
            this.P_RownolegleSzablonFK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.P_RownolegleSzablonFK.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.P_RownolegleSzablonFK.Controls.Add(this.txt_MaSzablonFK);
            this.P_RownolegleSzablonFK.Controls.Add(this.label36);
            this.P_RownolegleSzablonFK.Controls.Add(this.label37);
            this.P_RownolegleSzablonFK.Controls.Add(this.txt_WnSzablonFK);
            this.P_RownolegleSzablonFK.Location = new System.Drawing.Point(19, 242);
            this.P_RownolegleSzablonFK.Name = "P_RownolegleSzablonFK";
            this.P_RownolegleSzablonFK.Size = new System.Drawing.Size(469, 59);
            this.P_RownolegleSzablonFK.TabIndex = 7;
            this.P_RownolegleSzablonFK.Visible = false;
            // 
            // txt_MaSzablonFK
            // 
            this.txt_MaSzablonFK.AcceptsTab = true;
            this.txt_MaSzablonFK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_MaSzablonFK.ButtonImage = ((System.Drawing.Image)(resources.GetObject("txt_MaSzablonFK.ButtonImage")));
            this.txt_MaSzablonFK.ButtonImageSize = new System.Drawing.Size(16, 12);
            this.txt_MaSzablonFK.Location = new System.Drawing.Point(99, 30);
            this.txt_MaSzablonFK.Name = "txt_MaSzablonFK";
            this.txt_MaSzablonFK.Size = new System.Drawing.Size(198, 20);
            this.txt_MaSzablonFK.TabIndex = 9;
            this.txt_MaSzablonFK.TextAlignment = (Janus.Windows.GridEX.TextAlignment)1;
            this.txt_MaSzablonFK.VisualStyle = (Janus.Windows.GridEX.VisualStyle)2;
            // 
            // label36
            // 
            this.label36.BackColor = System.Drawing.SystemColors.Window;
            this.label36.Location = new System.Drawing.Point(18, 33);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(64, 16);
            this.label36.TabIndex = 25;
            this.label36.Text = "Konto Ma";
            // 
            // label37
            // 
            this.label37.BackColor = System.Drawing.SystemColors.Window;
            this.label37.Location = new System.Drawing.Point(18, 9);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(73, 15);
            this.label37.TabIndex = 24;
            this.label37.Text = "Konto Wn";
            // 
            // txt_WnSzablonFK
            // 
            this.txt_WnSzablonFK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_WnSzablonFK.ButtonImage = ((System.Drawing.Image)(resources.GetObject("txt_WnSzablonFK.ButtonImage")));
            this.txt_WnSzablonFK.ButtonImageSize = new System.Drawing.Size(16, 12);
            this.txt_WnSzablonFK.Location = new System.Drawing.Point(100, 7);
            this.txt_WnSzablonFK.Name = "txt_WnSzablonFK";
            this.txt_WnSzablonFK.Size = new System.Drawing.Size(198, 20);
            this.txt_WnSzablonFK.TabIndex = 8;
            this.txt_WnSzablonFK.TextAlignment = (Janus.Windows.GridEX.TextAlignment)1;
            this.txt_WnSzablonFK.VisualStyle = (Janus.Windows.GridEX.VisualStyle)2;
            // 
            // cmd_ListaSzablonFK
            // 
            this.cmd_ListaSzablonFK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_ListaSzablonFK.BackColor = System.Drawing.SystemColors.Window;
            this.cmd_ListaSzablonFK.DisabledImageIndex = 5;
            this.cmd_ListaSzablonFK.Image = ((System.Drawing.Image)(resources.GetObject("cmd_ListaSzablonFK.Image")));
            this.cmd_ListaSzablonFK.Location = new System.Drawing.Point(400, 48);
            this.cmd_ListaSzablonFK.Name = "cmd_ListaSzablonFK";
            this.cmd_ListaSzablonFK.Size = new System.Drawing.Size(88, 24);
            this.cmd_ListaSzablonFK.TabIndex = 11;
            this.cmd_ListaSzablonFK.Text = "Lista";
            this.cmd_ListaSzablonFK.ToolTipText = "Powrót do listy definiowania fraz";
            this.cmd_ListaSzablonFK.VisualStyle = (Janus.Windows.UI.VisualStyle)5;
            this.cmd_ListaSzablonFK.Click += new System.EventHandler(this.cmd_ListaSzablonFK_Click);
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(16, 16);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(72, 56);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox5.TabIndex = 27;
            this.pictureBox5.TabStop = false;
            // 
            // txt_ZaplMaSzablonFK
            // 
            this.txt_ZaplMaSzablonFK.AcceptsTab = true;
            this.txt_ZaplMaSzablonFK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_ZaplMaSzablonFK.ButtonImage = ((System.Drawing.Image)(resources.GetObject("txt_ZaplMaSzablonFK.ButtonImage")));
            this.txt_ZaplMaSzablonFK.ButtonImageSize = new System.Drawing.Size(16, 12);
            this.txt_ZaplMaSzablonFK.Location = new System.Drawing.Point(120, 184);
            this.txt_ZaplMaSzablonFK.Name = "txt_ZaplMaSzablonFK";
            this.txt_ZaplMaSzablonFK.Size = new System.Drawing.Size(200, 20);
            this.txt_ZaplMaSzablonFK.TabIndex = 5;
            this.txt_ZaplMaSzablonFK.TextAlignment = (Janus.Windows.GridEX.TextAlignment)1;
            this.txt_ZaplMaSzablonFK.VisualStyle = (Janus.Windows.GridEX.VisualStyle)2;
            // 
            // label27
            // 
            this.label27.BackColor = System.Drawing.SystemColors.Window;
            this.label27.Location = new System.Drawing.Point(16, 184);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(100, 16);
            this.label27.TabIndex = 26;
            this.label27.Text = "Rozchody Ma";
            // 
            // label31
            // 
            this.label31.BackColor = System.Drawing.SystemColors.Window;
            this.label31.Location = new System.Drawing.Point(16, 160);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(80, 16);
            this.label31.TabIndex = 24;
            this.label31.Text = "Rozchody Wn";
            // 
            // txt_ZaplWnSzablonFK
            // 
            this.txt_ZaplWnSzablonFK.AcceptsTab = true;
            this.txt_ZaplWnSzablonFK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_ZaplWnSzablonFK.ButtonImage = ((System.Drawing.Image)(resources.GetObject("txt_ZaplWnSzablonFK.ButtonImage")));
            this.txt_ZaplWnSzablonFK.ButtonImageSize = new System.Drawing.Size(16, 12);
            this.txt_ZaplWnSzablonFK.Location = new System.Drawing.Point(120, 160);
            this.txt_ZaplWnSzablonFK.Name = "txt_ZaplWnSzablonFK";
            this.txt_ZaplWnSzablonFK.Size = new System.Drawing.Size(200, 20);
            this.txt_ZaplWnSzablonFK.TabIndex = 4;
            this.txt_ZaplWnSzablonFK.TextAlignment = (Janus.Windows.GridEX.TextAlignment)1;
            this.txt_ZaplWnSzablonFK.VisualStyle = (Janus.Windows.GridEX.VisualStyle)2;
            // 
            // txt_WplMaSzablonFK
            // 
            this.txt_WplMaSzablonFK.AcceptsTab = true;
            this.txt_WplMaSzablonFK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_WplMaSzablonFK.ButtonImage = ((System.Drawing.Image)(resources.GetObject("txt_WplMaSzablonFK.ButtonImage")));
            this.txt_WplMaSzablonFK.ButtonImageSize = new System.Drawing.Size(16, 12);
            this.txt_WplMaSzablonFK.Location = new System.Drawing.Point(120, 136);
            this.txt_WplMaSzablonFK.Name = "txt_WplMaSzablonFK";
            this.txt_WplMaSzablonFK.Size = new System.Drawing.Size(200, 20);
            this.txt_WplMaSzablonFK.TabIndex = 3;
            this.txt_WplMaSzablonFK.TextAlignment = (Janus.Windows.GridEX.TextAlignment)1;
            this.txt_WplMaSzablonFK.VisualStyle = (Janus.Windows.GridEX.VisualStyle)2;
            // 
            // label32
            // 
            this.label32.BackColor = System.Drawing.SystemColors.Window;
            this.label32.Location = new System.Drawing.Point(16, 136);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(100, 16);
            this.label32.TabIndex = 21;
            this.label32.Text = "Przychody Ma";
            // 
            // txt_NazwaSzablonFK
            // 
            this.txt_NazwaSzablonFK.AcceptsTab = true;
            this.txt_NazwaSzablonFK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_NazwaSzablonFK.Location = new System.Drawing.Point(120, 88);
            this.txt_NazwaSzablonFK.Name = "txt_NazwaSzablonFK";
            this.txt_NazwaSzablonFK.Size = new System.Drawing.Size(368, 20);
            this.txt_NazwaSzablonFK.TabIndex = 1;
            this.txt_NazwaSzablonFK.TextAlignment = (Janus.Windows.GridEX.TextAlignment)1;
            this.txt_NazwaSzablonFK.VisualStyle = (Janus.Windows.GridEX.VisualStyle)2;
            // 
            // label33
            // 
            this.label33.BackColor = System.Drawing.SystemColors.Window;
            this.label33.Location = new System.Drawing.Point(16, 88);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(80, 16);
            this.label33.TabIndex = 19;
            this.label33.Text = "Nazwa";
            // 
            // label35
            // 
            this.label35.BackColor = System.Drawing.SystemColors.Window;
            this.label35.Location = new System.Drawing.Point(16, 112);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(96, 16);
            this.label35.TabIndex = 6;
            this.label35.Text = "Przychody Wn";
            // 
            // txt_WplWnSzablonFK
            // 
            this.txt_WplWnSzablonFK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_WplWnSzablonFK.ButtonImage = ((System.Drawing.Image)(resources.GetObject("txt_WplWnSzablonFK.ButtonImage")));
            this.txt_WplWnSzablonFK.ButtonImageSize = new System.Drawing.Size(16, 12);
            this.txt_WplWnSzablonFK.Location = new System.Drawing.Point(120, 112);
            this.txt_WplWnSzablonFK.Name = "txt_WplWnSzablonFK";
            this.txt_WplWnSzablonFK.Size = new System.Drawing.Size(200, 20);
            this.txt_WplWnSzablonFK.TabIndex = 2;
            this.txt_WplWnSzablonFK.TextAlignment = (Janus.Windows.GridEX.TextAlignment)1;
            this.txt_WplWnSzablonFK.VisualStyle = (Janus.Windows.GridEX.VisualStyle)2;
            // 
            // Lab_IdSzablonFK
            // 
            this.Lab_IdSzablonFK.Location = new System.Drawing.Point(352, 8);
            this.Lab_IdSzablonFK.Name = "Lab_IdSzablonFK";
            this.Lab_IdSzablonFK.Size = new System.Drawing.Size(32, 24);
            this.Lab_IdSzablonFK.TabIndex = 11;
            this.Lab_IdSzablonFK.Visible = false;
            // 
            // frm_Operacje
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(1009, 413);
            this.Controls.Add(this.P_Czysty);
            this.Controls.Add(this.P_SzablonyKontFKSzczegol);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(720, 440);
            this.Name = "frm_Operacje";
            this.Text = "Operacje...";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frm_Operacje_FormClosing);
            this.P_Czysty.ResumeLayout(false);
            this.Splitter_Glowny.Panel1.ResumeLayout(false);
            this.Splitter_Glowny.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Splitter_Glowny)).EndInit();
            this.Splitter_Glowny.ResumeLayout(false);
            this.Splitter_Konta.Panel1.ResumeLayout(false);
            this.Splitter_Konta.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Splitter_Konta)).EndInit();
            this.Splitter_Konta.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEX_Konto)).EndInit();
            this.P_SzablonyKontFKSzczegol.ResumeLayout(false);
            this.P_SzablonyKontFKSzczegol.PerformLayout();
            this.P_RownolegleSzablonFK.ResumeLayout(false);
            this.P_RownolegleSzablonFK.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel P_Czysty;
        private System.Windows.Forms.SplitContainer Splitter_Glowny;
        private Janus.Windows.GridEX.GridEX gridEX1;
        private Janus.Windows.EditControls.UIButton cmd_Zapisz;
        private Janus.Windows.EditControls.UIButton cmd_Usun;
        private Janus.Windows.EditControls.UIButton cmd_Dodaj;
        private System.Windows.Forms.Panel P_SzablonyKontFKSzczegol;
        private Janus.Windows.EditControls.UICheckBox chk_RownolegleSzablonFK;
        private System.Windows.Forms.Panel P_RownolegleSzablonFK;
        private Janus.Windows.GridEX.EditControls.EditBox txt_MaSzablonFK;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label37;
        private Janus.Windows.GridEX.EditControls.EditBox txt_WnSzablonFK;
        private Janus.Windows.EditControls.UIButton cmd_ListaSzablonFK;
        private System.Windows.Forms.PictureBox pictureBox5;
        private Janus.Windows.GridEX.EditControls.EditBox txt_ZaplMaSzablonFK;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label31;
        private Janus.Windows.GridEX.EditControls.EditBox txt_ZaplWnSzablonFK;
        private Janus.Windows.GridEX.EditControls.EditBox txt_WplMaSzablonFK;
        private System.Windows.Forms.Label label32;
        private Janus.Windows.GridEX.EditControls.EditBox txt_NazwaSzablonFK;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label35;
        private Janus.Windows.GridEX.EditControls.EditBox txt_WplWnSzablonFK;
        private System.Windows.Forms.Label Lab_IdSzablonFK;
        private Janus.Windows.EditControls.UIButton cmd_szczegolyFK;
        private System.Windows.Forms.SplitContainer Splitter_Konta;
        private Janus.Windows.GridEX.GridEX gridEX_Konto;
    }
}
