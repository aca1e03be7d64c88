namespace TalveTec
{
    partial class frm_PlatnaAktualizacja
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_PlatnaAktualizacja));
            this.cmd_ZmianaLicencji = new Janus.Windows.EditControls.UIButton();
            this.txt_prefiks = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmd_Zamknij = new Janus.Windows.EditControls.UIButton();
            this.lab_informacja = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cmd_ZmianaLicencji
            // 
            this.cmd_ZmianaLicencji.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_ZmianaLicencji.Location = new System.Drawing.Point(12, 238);
            this.cmd_ZmianaLicencji.Name = "cmd_ZmianaLicencji";
            this.cmd_ZmianaLicencji.Size = new System.Drawing.Size(209, 23);
            this.cmd_ZmianaLicencji.TabIndex = 17;
            this.cmd_ZmianaLicencji.Text = "Zmiana licencji";
            this.cmd_ZmianaLicencji.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_ZmianaLicencji.Click += new System.EventHandler(this.cmd_ZmianaLicencji_Click);
            // 
            // txt_prefiks
            // 
            this.txt_prefiks.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.txt_prefiks.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.txt_prefiks.Location = new System.Drawing.Point(12, 212);
            this.txt_prefiks.Name = "txt_prefiks";
            this.txt_prefiks.Size = new System.Drawing.Size(306, 20);
            this.txt_prefiks.TabIndex = 15;
            this.txt_prefiks.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.txt_prefiks.VisualStyle = Janus.Windows.GridEX.VisualStyle.VS2005;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 196);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "Numer seryjny";
            // 
            // cmd_Zamknij
            // 
            this.cmd_Zamknij.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Zamknij.Location = new System.Drawing.Point(227, 238);
            this.cmd_Zamknij.Name = "cmd_Zamknij";
            this.cmd_Zamknij.Size = new System.Drawing.Size(91, 23);
            this.cmd_Zamknij.TabIndex = 18;
            this.cmd_Zamknij.Text = "Zamknij";
            this.cmd_Zamknij.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_Zamknij.Click += new System.EventHandler(this.cmd_Zamknij_Click);
            // 
            // lab_informacja
            // 
            this.lab_informacja.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lab_informacja.AutoSize = true;
            this.lab_informacja.Location = new System.Drawing.Point(9, 9);
            this.lab_informacja.MaximumSize = new System.Drawing.Size(315, 300);
            this.lab_informacja.Name = "lab_informacja";
            this.lab_informacja.Size = new System.Drawing.Size(313, 117);
            this.lab_informacja.TabIndex = 19;
            this.lab_informacja.Text = resources.GetString("lab_informacja.Text");
            // 
            // frm_PlatnaAktualizacja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(330, 264);
            this.Controls.Add(this.lab_informacja);
            this.Controls.Add(this.cmd_Zamknij);
            this.Controls.Add(this.cmd_ZmianaLicencji);
            this.Controls.Add(this.txt_prefiks);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_PlatnaAktualizacja";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Numer programu...";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Janus.Windows.EditControls.UIButton cmd_ZmianaLicencji;
        private Janus.Windows.GridEX.EditControls.EditBox txt_prefiks;
        private System.Windows.Forms.Label label1;
        private Janus.Windows.EditControls.UIButton cmd_Zamknij;
        private System.Windows.Forms.Label lab_informacja;
    }
}
