namespace TalveTec
{
    partial class frm_PlanKont
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            WelvaNex.UsunOkno(WelvaNex.E_Okna.PlanKont);
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_PlanKont));
            Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel1 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
            this.P_Czysty = new System.Windows.Forms.Panel();
            this.P_Prawy = new System.Windows.Forms.Panel();
            this.P_PrawyDolny = new System.Windows.Forms.Panel();
            this.axMXDK = new AxMXGRIDLib.AxMXGrid();
            this.S_Prawy = new System.Windows.Forms.Splitter();
            this.P_PrawyGorny = new System.Windows.Forms.Panel();
            this.cmd_kartoteka = new Janus.Windows.EditControls.UIButton();
            this.cmd_Zamknij = new Janus.Windows.EditControls.UIButton();
            this.cmd_Uzyj = new Janus.Windows.EditControls.UIButton();
            this.S_Glowny = new System.Windows.Forms.Splitter();
            this.P_Lewy = new System.Windows.Forms.Panel();
            this.P_LewyDolny = new System.Windows.Forms.Panel();
            this.axMXPK = new AxMXGRIDLib.AxMXGrid();
            this.StatusBar1 = new Janus.Windows.UI.StatusBar.UIStatusBar();
            this.S_Lewy = new System.Windows.Forms.Splitter();
            this.label1 = new System.Windows.Forms.Label();
            this.FindTimer = new System.Windows.Forms.Timer(this.components);
            this.P_Czysty.SuspendLayout();
            this.P_Prawy.SuspendLayout();
            this.P_PrawyDolny.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axMXDK)).BeginInit();
            this.P_PrawyGorny.SuspendLayout();
            this.P_Lewy.SuspendLayout();
            this.P_LewyDolny.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axMXPK)).BeginInit();
            this.SuspendLayout();
            // 
            // P_Czysty
            // 
            this.P_Czysty.BackColor = System.Drawing.SystemColors.Window;
            this.P_Czysty.Controls.Add(this.P_Prawy);
            this.P_Czysty.Controls.Add(this.S_Glowny);
            this.P_Czysty.Controls.Add(this.P_Lewy);
            this.P_Czysty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P_Czysty.Location = new System.Drawing.Point(0, 0);
            this.P_Czysty.Name = "P_Czysty";
            this.P_Czysty.Size = new System.Drawing.Size(752, 414);
            this.P_Czysty.TabIndex = 0;
            // 
            // P_Prawy
            // 
            this.P_Prawy.Controls.Add(this.P_PrawyDolny);
            this.P_Prawy.Controls.Add(this.S_Prawy);
            this.P_Prawy.Controls.Add(this.P_PrawyGorny);
            this.P_Prawy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P_Prawy.Location = new System.Drawing.Point(304, 0);
            this.P_Prawy.Name = "P_Prawy";
            this.P_Prawy.Size = new System.Drawing.Size(448, 414);
            this.P_Prawy.TabIndex = 4;
            // 
            // P_PrawyDolny
            // 
            this.P_PrawyDolny.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.P_PrawyDolny.Controls.Add(this.axMXDK);
            this.P_PrawyDolny.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P_PrawyDolny.Location = new System.Drawing.Point(0, 44);
            this.P_PrawyDolny.Name = "P_PrawyDolny";
            this.P_PrawyDolny.Size = new System.Drawing.Size(448, 370);
            this.P_PrawyDolny.TabIndex = 2;
            // 
            // axMXDK
            // 
            this.axMXDK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axMXDK.Enabled = true;
            this.axMXDK.Location = new System.Drawing.Point(0, 0);
            this.axMXDK.Name = "axMXDK";
            this.axMXDK.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axMXDK.OcxState")));
            this.axMXDK.Size = new System.Drawing.Size(446, 368);
            this.axMXDK.TabIndex = 3;
            this.axMXDK.KeyPressEvent += new AxMXGRIDLib._DMXGridEvents_KeyPressEventHandler(this.axMXDK_KeyPressEvent);
            // 
            // S_Prawy
            // 
            this.S_Prawy.Dock = System.Windows.Forms.DockStyle.Top;
            this.S_Prawy.Enabled = false;
            this.S_Prawy.Location = new System.Drawing.Point(0, 43);
            this.S_Prawy.Name = "S_Prawy";
            this.S_Prawy.Size = new System.Drawing.Size(448, 1);
            this.S_Prawy.TabIndex = 1;
            this.S_Prawy.TabStop = false;
            // 
            // P_PrawyGorny
            // 
            this.P_PrawyGorny.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.P_PrawyGorny.Controls.Add(this.cmd_kartoteka);
            this.P_PrawyGorny.Controls.Add(this.cmd_Zamknij);
            this.P_PrawyGorny.Controls.Add(this.cmd_Uzyj);
            this.P_PrawyGorny.Dock = System.Windows.Forms.DockStyle.Top;
            this.P_PrawyGorny.Location = new System.Drawing.Point(0, 0);
            this.P_PrawyGorny.Name = "P_PrawyGorny";
            this.P_PrawyGorny.Size = new System.Drawing.Size(448, 43);
            this.P_PrawyGorny.TabIndex = 0;
            // 
            // cmd_kartoteka
            // 
            this.cmd_kartoteka.DisabledImageIndex = 9;
            this.cmd_kartoteka.Image = ((System.Drawing.Image)(resources.GetObject("cmd_kartoteka.Image")));
            this.cmd_kartoteka.Location = new System.Drawing.Point(5, 9);
            this.cmd_kartoteka.Name = "cmd_kartoteka";
            this.cmd_kartoteka.Size = new System.Drawing.Size(104, 24);
            this.cmd_kartoteka.TabIndex = 22;
            this.cmd_kartoteka.Text = "&Kartoteka";
            this.cmd_kartoteka.Visible = false;
            this.cmd_kartoteka.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_kartoteka.Click += new System.EventHandler(this.cmd_kartoteka_Click);
            // 
            // cmd_Zamknij
            // 
            this.cmd_Zamknij.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Zamknij.BackColor = System.Drawing.SystemColors.Window;
            this.cmd_Zamknij.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmd_Zamknij.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Zamknij.Image")));
            this.cmd_Zamknij.Location = new System.Drawing.Point(349, 9);
            this.cmd_Zamknij.Name = "cmd_Zamknij";
            this.cmd_Zamknij.Size = new System.Drawing.Size(88, 24);
            this.cmd_Zamknij.TabIndex = 21;
            this.cmd_Zamknij.Text = "&Zamknij";
            this.cmd_Zamknij.ToolTipText = "Zamyka okno";
            this.cmd_Zamknij.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_Zamknij.Click += new System.EventHandler(this.cmd_Zamknij_Click);
            // 
            // cmd_Uzyj
            // 
            this.cmd_Uzyj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Uzyj.DisabledImageIndex = 9;
            this.cmd_Uzyj.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Uzyj.Image")));
            this.cmd_Uzyj.Location = new System.Drawing.Point(239, 9);
            this.cmd_Uzyj.Name = "cmd_Uzyj";
            this.cmd_Uzyj.Size = new System.Drawing.Size(104, 24);
            this.cmd_Uzyj.TabIndex = 8;
            this.cmd_Uzyj.Text = "&Użyj";
            this.cmd_Uzyj.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_Uzyj.Click += new System.EventHandler(this.cmd_Uzyj_Click);
            // 
            // S_Glowny
            // 
            this.S_Glowny.Location = new System.Drawing.Point(300, 0);
            this.S_Glowny.MinExtra = 300;
            this.S_Glowny.MinSize = 300;
            this.S_Glowny.Name = "S_Glowny";
            this.S_Glowny.Size = new System.Drawing.Size(4, 414);
            this.S_Glowny.TabIndex = 3;
            this.S_Glowny.TabStop = false;
            // 
            // P_Lewy
            // 
            this.P_Lewy.Controls.Add(this.P_LewyDolny);
            this.P_Lewy.Controls.Add(this.S_Lewy);
            this.P_Lewy.Controls.Add(this.label1);
            this.P_Lewy.Dock = System.Windows.Forms.DockStyle.Left;
            this.P_Lewy.Location = new System.Drawing.Point(0, 0);
            this.P_Lewy.Name = "P_Lewy";
            this.P_Lewy.Size = new System.Drawing.Size(300, 414);
            this.P_Lewy.TabIndex = 2;
            // 
            // P_LewyDolny
            // 
            this.P_LewyDolny.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.P_LewyDolny.Controls.Add(this.axMXPK);
            this.P_LewyDolny.Controls.Add(this.StatusBar1);
            this.P_LewyDolny.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P_LewyDolny.Location = new System.Drawing.Point(0, 34);
            this.P_LewyDolny.Name = "P_LewyDolny";
            this.P_LewyDolny.Size = new System.Drawing.Size(300, 380);
            this.P_LewyDolny.TabIndex = 6;
            // 
            // axMXPK
            // 
            this.axMXPK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axMXPK.Enabled = true;
            this.axMXPK.Location = new System.Drawing.Point(0, 23);
            this.axMXPK.Name = "axMXPK";
            this.axMXPK.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axMXPK.OcxState")));
            this.axMXPK.Size = new System.Drawing.Size(298, 355);
            this.axMXPK.TabIndex = 2;
            this.axMXPK.KeyPressEvent += new AxMXGRIDLib._DMXGridEvents_KeyPressEventHandler(this.axMXPK_KeyPressEvent);
            this.axMXPK.OnChangePosition += new AxMXGRIDLib._DMXGridEvents_OnChangePositionEventHandler(this.axMXPK_OnChangePosition);
            // 
            // StatusBar1
            // 
            this.StatusBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.StatusBar1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.StatusBar1.Location = new System.Drawing.Point(0, 0);
            this.StatusBar1.Name = "StatusBar1";
            uiStatusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            uiStatusBarPanel1.BorderColor = System.Drawing.Color.Empty;
            uiStatusBarPanel1.Key = "";
            uiStatusBarPanel1.ProgressBarValue = 0;
            uiStatusBarPanel1.Width = 292;
            this.StatusBar1.Panels.AddRange(new Janus.Windows.UI.StatusBar.UIStatusBarPanel[] {
            uiStatusBarPanel1});
            this.StatusBar1.PanelsBorderColor = System.Drawing.SystemColors.ControlDark;
            this.StatusBar1.Size = new System.Drawing.Size(298, 23);
            this.StatusBar1.TabIndex = 1;
            // 
            // S_Lewy
            // 
            this.S_Lewy.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.S_Lewy.Dock = System.Windows.Forms.DockStyle.Top;
            this.S_Lewy.Enabled = false;
            this.S_Lewy.Location = new System.Drawing.Point(0, 33);
            this.S_Lewy.Name = "S_Lewy";
            this.S_Lewy.Size = new System.Drawing.Size(300, 1);
            this.S_Lewy.TabIndex = 5;
            this.S_Lewy.TabStop = false;
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 33);
            this.label1.TabIndex = 4;
            this.label1.Text = "Struktura planu kont";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FindTimer
            // 
            this.FindTimer.Interval = 1000;
            this.FindTimer.Tick += new System.EventHandler(this.FindTimer_Tick);
            // 
            // frm_PlanKont
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(752, 414);
            this.Controls.Add(this.P_Czysty);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(768, 450);
            this.Name = "frm_PlanKont";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Plan kont...";
            this.Leave += new System.EventHandler(this.frm_PlanKont_Leave);
            this.P_Czysty.ResumeLayout(false);
            this.P_Prawy.ResumeLayout(false);
            this.P_PrawyDolny.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axMXDK)).EndInit();
            this.P_PrawyGorny.ResumeLayout(false);
            this.P_Lewy.ResumeLayout(false);
            this.P_LewyDolny.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axMXPK)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel P_Czysty;
        private Janus.Windows.UI.StatusBar.UIStatusBar StatusBar1;
        private System.Windows.Forms.Splitter S_Glowny;
        private System.Windows.Forms.Panel P_Lewy;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel P_LewyDolny;
        private System.Windows.Forms.Splitter S_Lewy;
        private System.Windows.Forms.Panel P_Prawy;
        private System.Windows.Forms.Panel P_PrawyDolny;
        private System.Windows.Forms.Splitter S_Prawy;
        private System.Windows.Forms.Panel P_PrawyGorny;
        private Janus.Windows.EditControls.UIButton cmd_Uzyj;
        private Janus.Windows.EditControls.UIButton cmd_Zamknij;
        private AxMXGRIDLib.AxMXGrid axMXPK;
        private AxMXGRIDLib.AxMXGrid axMXDK;
        private Janus.Windows.EditControls.UIButton cmd_kartoteka;
        private System.Windows.Forms.Timer FindTimer;
    }
}
