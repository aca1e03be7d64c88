namespace TalveTec
{
    partial class frm_WystawianieNotyOdsetkowej
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem1 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem2 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem3 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem4 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem5 = new Janus.Windows.EditControls.UIComboBoxItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txt_NumerRachunku = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_Bank = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label1 = new System.Windows.Forms.Label();
            this.Lab_Do = new System.Windows.Forms.Label();
            this.Lab_Od = new System.Windows.Forms.Label();
            this.cmd_Uzyj = new Janus.Windows.EditControls.UIButton();
            this.txt_KontoOdsetek = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_NaDzien = new Janus.Windows.CalendarCombo.CalendarCombo();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_TerminLiczbaDni = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txt_NumerNoty = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cmd_Anuluj = new Janus.Windows.EditControls.UIButton();
            this.cmb_Dok = new Janus.Windows.EditControls.UIComboBox();
            this.txt_kurs = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label7 = new System.Windows.Forms.Label();
            this.chkWaluta = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txt_NumerRachunku);
            this.groupBox1.Controls.Add(this.txt_Bank);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.Lab_Do);
            this.groupBox1.Controls.Add(this.Lab_Od);
            this.groupBox1.Location = new System.Drawing.Point(12, 203);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(400, 120);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Bank";
            this.groupBox1.Visible = false;
            // 
            // txt_NumerRachunku
            // 
            this.txt_NumerRachunku.AcceptsTab = true;
            this.txt_NumerRachunku.Enabled = false;
            this.txt_NumerRachunku.Location = new System.Drawing.Point(92, 84);
            this.txt_NumerRachunku.Name = "txt_NumerRachunku";
            this.txt_NumerRachunku.ReadOnly = true;
            this.txt_NumerRachunku.Size = new System.Drawing.Size(298, 20);
            this.txt_NumerRachunku.TabIndex = 64;
            this.txt_NumerRachunku.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txt_NumerRachunku.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // txt_Bank
            // 
            this.txt_Bank.AcceptsTab = true;
            this.txt_Bank.Enabled = false;
            this.txt_Bank.Location = new System.Drawing.Point(92, 56);
            this.txt_Bank.Name = "txt_Bank";
            this.txt_Bank.ReadOnly = true;
            this.txt_Bank.Size = new System.Drawing.Size(298, 20);
            this.txt_Bank.TabIndex = 63;
            this.txt_Bank.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txt_Bank.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(19, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 17);
            this.label1.TabIndex = 12;
            this.label1.Text = "Nasze konto bankowe :";
            // 
            // Lab_Do
            // 
            this.Lab_Do.Location = new System.Drawing.Point(19, 88);
            this.Lab_Do.Name = "Lab_Do";
            this.Lab_Do.Size = new System.Drawing.Size(67, 16);
            this.Lab_Do.TabIndex = 9;
            this.Lab_Do.Text = "Nr rachunku";
            // 
            // Lab_Od
            // 
            this.Lab_Od.Location = new System.Drawing.Point(19, 60);
            this.Lab_Od.Name = "Lab_Od";
            this.Lab_Od.Size = new System.Drawing.Size(54, 16);
            this.Lab_Od.TabIndex = 8;
            this.Lab_Od.Text = "W banku";
            // 
            // cmd_Uzyj
            // 
            this.cmd_Uzyj.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmd_Uzyj.Location = new System.Drawing.Point(59, 122);
            this.cmd_Uzyj.Name = "cmd_Uzyj";
            this.cmd_Uzyj.Size = new System.Drawing.Size(80, 24);
            this.cmd_Uzyj.TabIndex = 8;
            this.cmd_Uzyj.Text = "Wystaw";
            this.cmd_Uzyj.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_Uzyj.Click += new System.EventHandler(this.cmd_Uzyj_Click);
            // 
            // txt_KontoOdsetek
            // 
            this.txt_KontoOdsetek.AcceptsTab = true;
            this.txt_KontoOdsetek.Location = new System.Drawing.Point(103, 12);
            this.txt_KontoOdsetek.Name = "txt_KontoOdsetek";
            this.txt_KontoOdsetek.Size = new System.Drawing.Size(289, 20);
            this.txt_KontoOdsetek.TabIndex = 66;
            this.txt_KontoOdsetek.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txt_KontoOdsetek.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(21, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 16);
            this.label2.TabIndex = 65;
            this.label2.Text = "Konto odsetek";
            // 
            // txt_NaDzien
            // 
            this.txt_NaDzien.DropDownCalendar.FirstMonth = new System.DateTime(2006, 4, 1, 0, 0, 0, 0);
            this.txt_NaDzien.DropDownCalendar.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.txt_NaDzien.Location = new System.Drawing.Point(145, 122);
            this.txt_NaDzien.Name = "txt_NaDzien";
            this.txt_NaDzien.Size = new System.Drawing.Size(97, 20);
            this.txt_NaDzien.TabIndex = 67;
            this.txt_NaDzien.TodayButtonText = "Dziś";
            this.txt_NaDzien.Visible = false;
            this.txt_NaDzien.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(21, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 16);
            this.label3.TabIndex = 68;
            this.label3.Text = "Dokument";
            // 
            // txt_TerminLiczbaDni
            // 
            this.txt_TerminLiczbaDni.AcceptsTab = true;
            this.txt_TerminLiczbaDni.Location = new System.Drawing.Point(355, 38);
            this.txt_TerminLiczbaDni.Name = "txt_TerminLiczbaDni";
            this.txt_TerminLiczbaDni.Size = new System.Drawing.Size(37, 20);
            this.txt_TerminLiczbaDni.TabIndex = 70;
            this.txt_TerminLiczbaDni.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            this.txt_TerminLiczbaDni.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(206, 42);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(143, 16);
            this.label4.TabIndex = 69;
            this.label4.Text = "Termin zapłaty (liczba dni)";
            // 
            // txt_NumerNoty
            // 
            this.txt_NumerNoty.AcceptsTab = true;
            this.txt_NumerNoty.Enabled = false;
            this.txt_NumerNoty.Location = new System.Drawing.Point(103, 322);
            this.txt_NumerNoty.Name = "txt_NumerNoty";
            this.txt_NumerNoty.ReadOnly = true;
            this.txt_NumerNoty.Size = new System.Drawing.Size(97, 20);
            this.txt_NumerNoty.TabIndex = 72;
            this.txt_NumerNoty.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txt_NumerNoty.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(21, 326);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 17);
            this.label5.TabIndex = 71;
            this.label5.Text = "Numer noty";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(12, 89);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(389, 30);
            this.label6.TabIndex = 73;
            this.label6.Text = "Uwaga: Po naciśnięciu klawisza \"Wystaw\" nie będzie można przerwać wykonywania operacji. Wystawiony dokument będzie można usunąć z FK.";
            this.label6.Click += new System.EventHandler(this.label6_Click);
            // 
            // cmd_Anuluj
            // 
            this.cmd_Anuluj.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmd_Anuluj.Location = new System.Drawing.Point(269, 122);
            this.cmd_Anuluj.Name = "cmd_Anuluj";
            this.cmd_Anuluj.Size = new System.Drawing.Size(80, 24);
            this.cmd_Anuluj.TabIndex = 74;
            this.cmd_Anuluj.Text = "Anuluj";
            this.cmd_Anuluj.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_Anuluj.Click += new System.EventHandler(this.cmd_Anuluj_Click);
            // 
            // cmb_Dok
            // 
            this.cmb_Dok.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            uiComboBoxItem1.FormatStyle.Alpha = 0;
            uiComboBoxItem1.IsSeparator = false;
            uiComboBoxItem1.Text = "Windows 1250";
            uiComboBoxItem1.Value = "Windows 1250";
            uiComboBoxItem2.FormatStyle.Alpha = 0;
            uiComboBoxItem2.IsSeparator = false;
            uiComboBoxItem2.Text = "ISO-8859-2";
            uiComboBoxItem2.Value = "ISO-8859-2";
            uiComboBoxItem3.FormatStyle.Alpha = 0;
            uiComboBoxItem3.IsSeparator = false;
            uiComboBoxItem3.Text = "CP852";
            uiComboBoxItem3.Value = "CP852";
            uiComboBoxItem4.FormatStyle.Alpha = 0;
            uiComboBoxItem4.IsSeparator = false;
            uiComboBoxItem4.Text = "UTF-8";
            uiComboBoxItem4.Value = "UTF-8";
            uiComboBoxItem5.FormatStyle.Alpha = 0;
            uiComboBoxItem5.IsSeparator = false;
            uiComboBoxItem5.Text = "Bez polskich znaków";
            uiComboBoxItem5.Value = "Bez polskich znaków";
            this.cmb_Dok.Items.AddRange(new Janus.Windows.EditControls.UIComboBoxItem[] {
            uiComboBoxItem1,
            uiComboBoxItem2,
            uiComboBoxItem3,
            uiComboBoxItem4,
            uiComboBoxItem5});
            this.cmb_Dok.Location = new System.Drawing.Point(104, 38);
            this.cmb_Dok.Name = "cmb_Dok";
            this.cmb_Dok.Size = new System.Drawing.Size(96, 20);
            this.cmb_Dok.TabIndex = 75;
            this.cmb_Dok.Text = "DP";
            this.cmb_Dok.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // txt_kurs
            // 
            this.txt_kurs.AcceptsTab = true;
            this.txt_kurs.Location = new System.Drawing.Point(355, 64);
            this.txt_kurs.Name = "txt_kurs";
            this.txt_kurs.Size = new System.Drawing.Size(37, 20);
            this.txt_kurs.TabIndex = 77;
            this.txt_kurs.Text = "1,00";
            this.txt_kurs.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            this.txt_kurs.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(308, 68);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(39, 16);
            this.label7.TabIndex = 76;
            this.label7.Text = "Kurs";
            // 
            // chkWaluta
            // 
            this.chkWaluta.AutoSize = true;
            this.chkWaluta.Location = new System.Drawing.Point(209, 67);
            this.chkWaluta.Name = "chkWaluta";
            this.chkWaluta.Size = new System.Drawing.Size(76, 17);
            this.chkWaluta.TabIndex = 78;
            this.chkWaluta.Text = "W walucie";
            this.chkWaluta.UseVisualStyleBackColor = true;
            // 
            // frm_WystawianieNotyOdsetkowej
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(402, 161);
            this.Controls.Add(this.chkWaluta);
            this.Controls.Add(this.txt_kurs);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cmb_Dok);
            this.Controls.Add(this.cmd_Anuluj);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txt_NumerNoty);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txt_TerminLiczbaDni);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txt_NaDzien);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txt_KontoOdsetek);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmd_Uzyj);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_WystawianieNotyOdsetkowej";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Wystawianie noty odsetkowej - kryteria wyboru";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label Lab_Do;
        private System.Windows.Forms.Label Lab_Od;
        private Janus.Windows.EditControls.UIButton cmd_Uzyj;
        private Janus.Windows.GridEX.EditControls.EditBox txt_NumerRachunku;
        private Janus.Windows.GridEX.EditControls.EditBox txt_Bank;
        private Janus.Windows.GridEX.EditControls.EditBox txt_KontoOdsetek;
        private System.Windows.Forms.Label label2;
        private Janus.Windows.CalendarCombo.CalendarCombo txt_NaDzien;
        private System.Windows.Forms.Label label3;
        private Janus.Windows.GridEX.EditControls.EditBox txt_TerminLiczbaDni;
        private System.Windows.Forms.Label label4;
        private Janus.Windows.GridEX.EditControls.EditBox txt_NumerNoty;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private Janus.Windows.EditControls.UIButton cmd_Anuluj;
        private Janus.Windows.EditControls.UIComboBox cmb_Dok;
        private Janus.Windows.GridEX.EditControls.EditBox txt_kurs;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox chkWaluta;
    }
}
