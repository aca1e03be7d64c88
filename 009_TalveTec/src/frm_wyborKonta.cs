/*
 * Shows a small dialog with a message and two caller-captioned buttons, and the caller reads the
 * choice from DialogResult after it closes. The first button gives Yes and the second gives No.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace TalveTec
{
    public class frm_wyborKonta : Form
    {
        private System.Windows.Forms.Label lab_info;
        private Janus.Windows.EditControls.UIButton cmd_Jeden;
        private Janus.Windows.EditControls.UIButton cmd_Dwa;
        private System.ComponentModel.IContainer components = null;

        public frm_wyborKonta(string sInfo, string PrzyciskJedenText, string PrzyciskDwaText)
        {
            InitializeComponent();

            // Cancel is the result when the form closes without either button being clicked.
            this.DialogResult = DialogResult.Cancel;
            this.lab_info.Text = sInfo;
            this.cmd_Jeden.Text = PrzyciskJedenText;
            this.cmd_Dwa.Text = PrzyciskDwaText;
        }

        private void cmd_Jeden_Click(System.Object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void cmd_Dwa_Click(System.Object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The label and button texts set here are overwritten by the constructor's arguments.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_wyborKonta));
            this.lab_info = new System.Windows.Forms.Label();
            this.cmd_Jeden = new Janus.Windows.EditControls.UIButton();
            this.cmd_Dwa = new Janus.Windows.EditControls.UIButton();
            this.SuspendLayout();
            // 
            // lab_info
            // 
            this.lab_info.AutoSize = true;
            this.lab_info.Location = new System.Drawing.Point(21, 19);
            this.lab_info.MaximumSize = new System.Drawing.Size(470, 120);
            this.lab_info.MinimumSize = new System.Drawing.Size(470, 120);
            this.lab_info.Name = "lab_info";
            this.lab_info.Size = new System.Drawing.Size(470, 120);
            this.lab_info.TabIndex = 0;
            this.lab_info.Text = "Lab_info";
            // 
            // cmd_Jeden
            // 
            this.cmd_Jeden.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Jeden.BackColor = System.Drawing.SystemColors.Window;
            this.cmd_Jeden.DisabledImageIndex = 5;
            this.cmd_Jeden.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Jeden.Image")));
            this.cmd_Jeden.Location = new System.Drawing.Point(18, 148);
            this.cmd_Jeden.Name = "cmd_Jeden";
            this.cmd_Jeden.Size = new System.Drawing.Size(200, 24);
            this.cmd_Jeden.TabIndex = 11;
            this.cmd_Jeden.Text = "Lista";
            this.cmd_Jeden.ToolTipText = "Otwiera listę systemów bankowych";
            this.cmd_Jeden.VisualStyle = (Janus.Windows.UI.VisualStyle)5;
            this.cmd_Jeden.Click += new System.EventHandler(this.cmd_Jeden_Click);
            // 
            // cmd_Dwa
            // 
            this.cmd_Dwa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Dwa.BackColor = System.Drawing.SystemColors.Window;
            this.cmd_Dwa.DisabledImageIndex = 5;
            this.cmd_Dwa.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Dwa.Image")));
            this.cmd_Dwa.Location = new System.Drawing.Point(299, 147);
            this.cmd_Dwa.Name = "cmd_Dwa";
            this.cmd_Dwa.Size = new System.Drawing.Size(192, 24);
            this.cmd_Dwa.TabIndex = 12;
            this.cmd_Dwa.Text = "Lista";
            this.cmd_Dwa.ToolTipText = "Otwiera listę systemów bankowych";
            this.cmd_Dwa.VisualStyle = (Janus.Windows.UI.VisualStyle)5;
            this.cmd_Dwa.Click += new System.EventHandler(this.cmd_Dwa_Click);
            // 
            // frm_wyborKonta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(518, 179);
            this.ControlBox = false;
            this.Controls.Add(this.cmd_Dwa);
            this.Controls.Add(this.cmd_Jeden);
            this.Controls.Add(this.lab_info);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_wyborKonta";
            this.Text = "Wybór konta...";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
