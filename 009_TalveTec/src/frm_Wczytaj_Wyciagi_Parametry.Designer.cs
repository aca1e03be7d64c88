using System;
using System.Drawing;

using System.Windows.Forms;
using Janus.Windows.GridEX;

using Janus.Windows.GridEX.Export;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Microsoft.Win32;

namespace TalveTec
{
    partial class frm_Wczytaj_Wyciagi_Parametry
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.Windows.Forms.Label labelSystemBankowy1;
        private System.Windows.Forms.Label labelNrWyciagu1;
        private System.Windows.Forms.Label labelSeriaDokumentuFK1;
        private System.Windows.Forms.Label labelDataWyciagu1;
        private System.Windows.Forms.Label label1;
        private Janus.Windows.EditControls.UIButton cmd_Wczytaj;
        private Janus.Windows.EditControls.UIButton cmb_Pomin;
        private Janus.Windows.EditControls.UICheckBox chk_uzgadniajKH;
        private Janus.Windows.EditControls.UIComboBox cmb_Szablon;
        private Janus.Windows.GridEX.EditControls.EditBox labelSystemBankowy;
        private Janus.Windows.GridEX.EditControls.EditBox labelNrWyciagu;
        private Janus.Windows.GridEX.EditControls.EditBox labelSeriaDokumentuFK;
        private Janus.Windows.GridEX.EditControls.EditBox labelDataWyciagu;
        private Janus.Windows.EditControls.UIButton uiButton1;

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
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_Wczytaj_Wyciagi_Parametry));
            this.labelSystemBankowy1 = new System.Windows.Forms.Label();
            this.labelNrWyciagu1 = new System.Windows.Forms.Label();
            this.labelSeriaDokumentuFK1 = new System.Windows.Forms.Label();
            this.labelDataWyciagu1 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmd_Wczytaj = new Janus.Windows.EditControls.UIButton();
            this.cmb_Pomin = new Janus.Windows.EditControls.UIButton();
            this.chk_uzgadniajKH = new Janus.Windows.EditControls.UICheckBox();
            this.cmb_Szablon = new Janus.Windows.EditControls.UIComboBox();
            this.labelSystemBankowy = new Janus.Windows.GridEX.EditControls.EditBox();
            this.labelNrWyciagu = new Janus.Windows.GridEX.EditControls.EditBox();
            this.labelSeriaDokumentuFK = new Janus.Windows.GridEX.EditControls.EditBox();
            this.labelDataWyciagu = new Janus.Windows.GridEX.EditControls.EditBox();
            this.uiButton1 = new Janus.Windows.EditControls.UIButton();
            this.SuspendLayout();
            // 
            // labelSystemBankowy1
            // 
            this.labelSystemBankowy1.Location = new System.Drawing.Point(12, 14);
            this.labelSystemBankowy1.Name = "labelSystemBankowy1";
            this.labelSystemBankowy1.Size = new System.Drawing.Size(110, 15);
            this.labelSystemBankowy1.TabIndex = 0;
            this.labelSystemBankowy1.Text = "System Bankowy:";
            // 
            // labelNrWyciagu1
            // 
            this.labelNrWyciagu1.Location = new System.Drawing.Point(12, 36);
            this.labelNrWyciagu1.Name = "labelNrWyciagu1";
            this.labelNrWyciagu1.Size = new System.Drawing.Size(110, 15);
            this.labelNrWyciagu1.TabIndex = 4;
            this.labelNrWyciagu1.Text = "Numer wyciągu:";
            // 
            // labelSeriaDokumentuFK1
            // 
            this.labelSeriaDokumentuFK1.Location = new System.Drawing.Point(12, 57);
            this.labelSeriaDokumentuFK1.Name = "labelSeriaDokumentuFK1";
            this.labelSeriaDokumentuFK1.Size = new System.Drawing.Size(131, 15);
            this.labelSeriaDokumentuFK1.TabIndex = 5;
            this.labelSeriaDokumentuFK1.Text = "Skrót dokumentu w FK:";
            // 
            // labelDataWyciagu1
            // 
            this.labelDataWyciagu1.Location = new System.Drawing.Point(12, 79);
            this.labelDataWyciagu1.Name = "labelDataWyciagu1";
            this.labelDataWyciagu1.Size = new System.Drawing.Size(110, 16);
            this.labelDataWyciagu1.TabIndex = 6;
            this.labelDataWyciagu1.Text = "Data wyciągu:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 112);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(131, 15);
            this.label1.TabIndex = 7;
            this.label1.Text = "Szablon kont księgowych";
            // 
            // cmd_Wczytaj
            // 
            this.cmd_Wczytaj.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmd_Wczytaj.Location = new System.Drawing.Point(171, 157);
            this.cmd_Wczytaj.Name = "cmd_Wczytaj";
            this.cmd_Wczytaj.Size = new System.Drawing.Size(80, 24);
            this.cmd_Wczytaj.TabIndex = 9;
            this.cmd_Wczytaj.Text = "Wczytaj";
            this.cmd_Wczytaj.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            this.cmd_Wczytaj.Click += new System.EventHandler(this.cmd_Wczytaj_Click);
            // 
            // cmb_Pomin
            // 
            this.cmb_Pomin.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmb_Pomin.Location = new System.Drawing.Point(257, 158);
            this.cmb_Pomin.Name = "cmb_Pomin";
            this.cmb_Pomin.Size = new System.Drawing.Size(80, 24);
            this.cmb_Pomin.TabIndex = 10;
            this.cmb_Pomin.Text = "Pomiń";
            this.cmb_Pomin.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            this.cmb_Pomin.Click += new System.EventHandler(this.cmb_Pomin_Click);
            // 
            // chk_uzgadniajKH
            // 
            this.chk_uzgadniajKH.Location = new System.Drawing.Point(11, 158);
            this.chk_uzgadniajKH.Name = "chk_uzgadniajKH";
            this.chk_uzgadniajKH.Size = new System.Drawing.Size(145, 16);
            this.chk_uzgadniajKH.TabIndex = 11;
            this.chk_uzgadniajKH.Text = "Uzgadniaj kontrahentów";
            this.chk_uzgadniajKH.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            // 
            // cmb_Szablon
            // 
            this.cmb_Szablon.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmb_Szablon.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.cmb_Szablon.Location = new System.Drawing.Point(11, 131);
            this.cmb_Szablon.Name = "cmb_Szablon";
            this.cmb_Szablon.Size = new System.Drawing.Size(412, 20);
            this.cmb_Szablon.TabIndex = 61;
            this.cmb_Szablon.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            // 
            // labelSystemBankowy
            // 
            this.labelSystemBankowy.AcceptsTab = true;
            this.labelSystemBankowy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSystemBankowy.Enabled = false;
            this.labelSystemBankowy.Location = new System.Drawing.Point(145, 9);
            this.labelSystemBankowy.Name = "labelSystemBankowy";
            this.labelSystemBankowy.ReadOnly = true;
            this.labelSystemBankowy.Size = new System.Drawing.Size(278, 20);
            this.labelSystemBankowy.TabIndex = 62;
            this.labelSystemBankowy.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            this.labelSystemBankowy.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // labelNrWyciagu
            // 
            this.labelNrWyciagu.AcceptsTab = true;
            this.labelNrWyciagu.Enabled = false;
            this.labelNrWyciagu.Location = new System.Drawing.Point(145, 32);
            this.labelNrWyciagu.Name = "labelNrWyciagu";
            this.labelNrWyciagu.ReadOnly = true;
            this.labelNrWyciagu.Size = new System.Drawing.Size(129, 20);
            this.labelNrWyciagu.TabIndex = 63;
            this.labelNrWyciagu.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            this.labelNrWyciagu.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // labelSeriaDokumentuFK
            // 
            this.labelSeriaDokumentuFK.AcceptsTab = true;
            this.labelSeriaDokumentuFK.Enabled = false;
            this.labelSeriaDokumentuFK.Location = new System.Drawing.Point(145, 55);
            this.labelSeriaDokumentuFK.Name = "labelSeriaDokumentuFK";
            this.labelSeriaDokumentuFK.ReadOnly = true;
            this.labelSeriaDokumentuFK.Size = new System.Drawing.Size(129, 20);
            this.labelSeriaDokumentuFK.TabIndex = 64;
            this.labelSeriaDokumentuFK.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            this.labelSeriaDokumentuFK.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // labelDataWyciagu
            // 
            this.labelDataWyciagu.AcceptsTab = true;
            this.labelDataWyciagu.Enabled = false;
            this.labelDataWyciagu.Location = new System.Drawing.Point(145, 78);
            this.labelDataWyciagu.Name = "labelDataWyciagu";
            this.labelDataWyciagu.ReadOnly = true;
            this.labelDataWyciagu.Size = new System.Drawing.Size(129, 20);
            this.labelDataWyciagu.TabIndex = 65;
            this.labelDataWyciagu.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            this.labelDataWyciagu.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // uiButton1
            // 
            this.uiButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.uiButton1.Location = new System.Drawing.Point(343, 158);
            this.uiButton1.Name = "uiButton1";
            this.uiButton1.Size = new System.Drawing.Size(80, 24);
            this.uiButton1.TabIndex = 11;
            this.uiButton1.Text = "Przerwij";
            this.uiButton1.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            this.uiButton1.Click += new System.EventHandler(this.cmd_Przerwij);
            // 
            // frm_Wczytaj_Wyciagi_Parametry
            // 
            this.AcceptButton = this.cmd_Wczytaj;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(435, 191);
            this.Controls.Add(this.uiButton1);
            this.Controls.Add(this.labelDataWyciagu);
            this.Controls.Add(this.labelSeriaDokumentuFK);
            this.Controls.Add(this.labelNrWyciagu);
            this.Controls.Add(this.labelSystemBankowy);
            this.Controls.Add(this.cmb_Szablon);
            this.Controls.Add(this.chk_uzgadniajKH);
            this.Controls.Add(this.cmb_Pomin);
            this.Controls.Add(this.cmd_Wczytaj);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelDataWyciagu1);
            this.Controls.Add(this.labelSeriaDokumentuFK1);
            this.Controls.Add(this.labelNrWyciagu1);
            this.Controls.Add(this.labelSystemBankowy1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "frm_Wczytaj_Wyciagi_Parametry";
            this.Padding = new System.Windows.Forms.Padding(9);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Uzgodnienie parametrów wyciągu...";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frm_Wczytaj_Wyciagi_Parametry_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
