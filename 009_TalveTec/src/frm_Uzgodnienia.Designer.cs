namespace TalveTec
{
    partial class frm_Uzgodnienia
    {
        private System.Windows.Forms.Panel P_Czysty;
        private Janus.Windows.UI.StatusBar.UIStatusBar StatusBar;
        private System.Windows.Forms.SplitContainer Splitter_Glowny;
        private Janus.Windows.GridEX.GridEX gridEX1;
        private Janus.Windows.EditControls.UIButton cmd_Usun;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            WelvaNex.UsunOkno(WelvaNex.E_Okna.Wyciagi_UzgodnieniaKtr);
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_Uzgodnienia));
            Janus.Windows.GridEX.GridEXLayout gridEX1_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel1 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
            this.P_Czysty = new System.Windows.Forms.Panel();
            this.Splitter_Glowny = new System.Windows.Forms.SplitContainer();
            this.cmd_Usun = new Janus.Windows.EditControls.UIButton();
            this.gridEX1 = new Janus.Windows.GridEX.GridEX();
            this.StatusBar = new Janus.Windows.UI.StatusBar.UIStatusBar();
            this.P_Czysty.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Splitter_Glowny)).BeginInit();
            this.Splitter_Glowny.Panel1.SuspendLayout();
            this.Splitter_Glowny.Panel2.SuspendLayout();
            this.Splitter_Glowny.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).BeginInit();
            this.SuspendLayout();
            // 
            // P_Czysty
            // 
            this.P_Czysty.BackColor = System.Drawing.SystemColors.Window;
            this.P_Czysty.Controls.Add(this.Splitter_Glowny);
            this.P_Czysty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P_Czysty.Location = new System.Drawing.Point(0, 0);
            this.P_Czysty.Name = "P_Czysty";
            this.P_Czysty.Size = new System.Drawing.Size(712, 413);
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
            this.Splitter_Glowny.Panel1.Controls.Add(this.cmd_Usun);
            // 
            // Splitter_Glowny.Panel2
            // 
            this.Splitter_Glowny.Panel2.BackColor = System.Drawing.SystemColors.Window;
            this.Splitter_Glowny.Panel2.Controls.Add(this.gridEX1);
            this.Splitter_Glowny.Size = new System.Drawing.Size(712, 413);
            this.Splitter_Glowny.SplitterDistance = 45;
            this.Splitter_Glowny.TabIndex = 0;
            // 
            // cmd_Usun
            // 
            this.cmd_Usun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Usun.DisabledImageIndex = 9;
            this.cmd_Usun.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Usun.Image")));
            this.cmd_Usun.Location = new System.Drawing.Point(596, 12);
            this.cmd_Usun.Name = "cmd_Usun";
            this.cmd_Usun.Size = new System.Drawing.Size(104, 24);
            this.cmd_Usun.TabIndex = 19;
            this.cmd_Usun.Text = "&Usuń";
            this.cmd_Usun.ToolTipText = "Usuwa zaznaczone uzgodnienie";
            this.cmd_Usun.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            this.cmd_Usun.Click += new System.EventHandler(this.cmd_Usun_Click);
            // 
            // gridEX1
            // 
            this.gridEX1.AllowColumnDrag = false;
            this.gridEX1.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.gridEX1.CardHeaders = false;
            this.gridEX1.ColumnAutoResize = true;
            gridEX1_DesignTimeLayout.LayoutString = resources.GetString("gridEX1_DesignTimeLayout.LayoutString");
            this.gridEX1.DesignTimeLayout = gridEX1_DesignTimeLayout;
            this.gridEX1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEX1.DynamicFiltering = true;
            this.gridEX1.FilterMode = Janus.Windows.GridEX.FilterMode.Automatic;
            this.gridEX1.FilterRowUpdateMode = Janus.Windows.GridEX.FilterRowUpdateMode.WhenValueChanges;
            this.gridEX1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.gridEX1.GroupByBoxVisible = false;
            this.gridEX1.GroupRowVisualStyle = Janus.Windows.GridEX.GroupRowVisualStyle.UseRowStyle;
            this.gridEX1.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
            this.gridEX1.Location = new System.Drawing.Point(0, 0);
            this.gridEX1.Name = "gridEX1";
            this.gridEX1.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
            this.gridEX1.Size = new System.Drawing.Size(712, 364);
            this.gridEX1.TabIndex = 11;
            this.gridEX1.VisualStyle = Janus.Windows.GridEX.VisualStyle.VS2005;
            this.gridEX1.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridEX1_FormattingRow);
            this.gridEX1.ColumnHeaderClick += new Janus.Windows.GridEX.ColumnActionEventHandler(this.gridEX1_ColumnHeaderClick);
            this.gridEX1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.gridEX1_MouseDoubleClick);
            // 
            // StatusBar
            // 
            this.StatusBar.Location = new System.Drawing.Point(0, 390);
            this.StatusBar.Name = "StatusBar";
            uiStatusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            uiStatusBarPanel1.BorderColor = System.Drawing.Color.Empty;
            uiStatusBarPanel1.Key = "";
            uiStatusBarPanel1.PanelType = Janus.Windows.UI.StatusBar.StatusBarPanelType.ProgressBar;
            uiStatusBarPanel1.ProgressBarValue = 0;
            uiStatusBarPanel1.Width = 691;
            this.StatusBar.Panels.AddRange(new Janus.Windows.UI.StatusBar.UIStatusBarPanel[] {
            uiStatusBarPanel1});
            this.StatusBar.PanelsBorderColor = System.Drawing.SystemColors.ControlDark;
            this.StatusBar.Size = new System.Drawing.Size(712, 23);
            this.StatusBar.TabIndex = 1;
            this.StatusBar.Visible = false;
            // 
            // frm_Uzgodnienia
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(712, 413);
            this.Controls.Add(this.StatusBar);
            this.Controls.Add(this.P_Czysty);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(720, 440);
            this.Name = "frm_Uzgodnienia";
            this.Text = "Tabela uzgodnień...";
            this.P_Czysty.ResumeLayout(false);
            this.Splitter_Glowny.Panel1.ResumeLayout(false);
            this.Splitter_Glowny.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Splitter_Glowny)).EndInit();
            this.Splitter_Glowny.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
