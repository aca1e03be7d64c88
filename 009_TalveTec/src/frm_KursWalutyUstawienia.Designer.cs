namespace TalveTec
{
    partial class frm_KursWalutyUstawienia
    {
        private System.Windows.Forms.Panel P_Przyciski;
        private Janus.Windows.EditControls.UIButton cmd_Zapisz;
        private Janus.Windows.EditControls.UIButton cmd_Zamknij;
        private System.Windows.Forms.RadioButton rb_kursSprzedazy;
        private System.Windows.Forms.RadioButton rb_kursZakupu;
        private System.Windows.Forms.RadioButton rb_kursSredni;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.RadioButton rb_dataAktualna;
        private System.Windows.Forms.RadioButton rb_datawyciagu;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rb_DataOperacji;
        private System.Windows.Forms.CheckBox cb_NBP;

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
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_KursWalutyUstawienia));
            this.P_Przyciski = new System.Windows.Forms.Panel();
            this.cb_NBP = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rb_DataOperacji = new System.Windows.Forms.RadioButton();
            this.rb_datawyciagu = new System.Windows.Forms.RadioButton();
            this.rb_dataAktualna = new System.Windows.Forms.RadioButton();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.rb_kursSprzedazy = new System.Windows.Forms.RadioButton();
            this.rb_kursZakupu = new System.Windows.Forms.RadioButton();
            this.rb_kursSredni = new System.Windows.Forms.RadioButton();
            this.cmd_Zamknij = new Janus.Windows.EditControls.UIButton();
            this.cmd_Zapisz = new Janus.Windows.EditControls.UIButton();
            this.P_Przyciski.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // P_Przyciski
            // 
            this.P_Przyciski.BackColor = System.Drawing.SystemColors.Window;
            this.P_Przyciski.Controls.Add(this.cb_NBP);
            this.P_Przyciski.Controls.Add(this.panel1);
            this.P_Przyciski.Controls.Add(this.rb_kursSprzedazy);
            this.P_Przyciski.Controls.Add(this.rb_kursZakupu);
            this.P_Przyciski.Controls.Add(this.rb_kursSredni);
            this.P_Przyciski.Controls.Add(this.cmd_Zamknij);
            this.P_Przyciski.Controls.Add(this.cmd_Zapisz);
            this.P_Przyciski.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P_Przyciski.Location = new System.Drawing.Point(0, 0);
            this.P_Przyciski.Name = "P_Przyciski";
            this.P_Przyciski.Size = new System.Drawing.Size(421, 288);
            this.P_Przyciski.TabIndex = 10;
            // 
            // cb_NBP
            // 
            this.cb_NBP.AutoSize = true;
            this.cb_NBP.Location = new System.Drawing.Point(12, 13);
            this.cb_NBP.Name = "cb_NBP";
            this.cb_NBP.Size = new System.Drawing.Size(191, 17);
            this.cb_NBP.TabIndex = 24;
            this.cb_NBP.Text = "Pobieraj kurs automatycznie z NBP";
            this.cb_NBP.UseVisualStyleBackColor = true;
            this.cb_NBP.CheckedChanged += new System.EventHandler(this.cb_NBP_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rb_DataOperacji);
            this.panel1.Controls.Add(this.rb_datawyciagu);
            this.panel1.Controls.Add(this.rb_dataAktualna);
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Location = new System.Drawing.Point(9, 45);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(403, 119);
            this.panel1.TabIndex = 23;
            // 
            // rb_DataOperacji
            // 
            this.rb_DataOperacji.AutoSize = true;
            this.rb_DataOperacji.Location = new System.Drawing.Point(4, 84);
            this.rb_DataOperacji.Name = "rb_DataOperacji";
            this.rb_DataOperacji.Size = new System.Drawing.Size(88, 17);
            this.rb_DataOperacji.TabIndex = 20;
            this.rb_DataOperacji.Text = "Data operacji";
            this.rb_DataOperacji.UseVisualStyleBackColor = true;
            // 
            // rb_datawyciagu
            // 
            this.rb_datawyciagu.AutoSize = true;
            this.rb_datawyciagu.Location = new System.Drawing.Point(4, 61);
            this.rb_datawyciagu.Name = "rb_datawyciagu";
            this.rb_datawyciagu.Size = new System.Drawing.Size(90, 17);
            this.rb_datawyciagu.TabIndex = 17;
            this.rb_datawyciagu.Text = "Data wyciągu";
            this.rb_datawyciagu.UseVisualStyleBackColor = true;
            this.rb_datawyciagu.CheckedChanged += new System.EventHandler(this.ZmianaStanuCB);
            // 
            // rb_dataAktualna
            // 
            this.rb_dataAktualna.AutoSize = true;
            this.rb_dataAktualna.Checked = true;
            this.rb_dataAktualna.Location = new System.Drawing.Point(4, 38);
            this.rb_dataAktualna.Name = "rb_dataAktualna";
            this.rb_dataAktualna.Size = new System.Drawing.Size(92, 17);
            this.rb_dataAktualna.TabIndex = 16;
            this.rb_dataAktualna.TabStop = true;
            this.rb_dataAktualna.Text = "Data aktualna";
            this.rb_dataAktualna.UseVisualStyleBackColor = true;
            this.rb_dataAktualna.CheckedChanged += new System.EventHandler(this.ZmianaStanuCB);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(50, 9);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(67, 20);
            this.textBox1.TabIndex = 18;
            this.textBox1.TextChanged += new System.EventHandler(this.ZmianaStanuCB);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 13);
            this.label2.TabIndex = 19;
            this.label2.Text = "+/-  dni";
            // 
            // rb_kursSprzedazy
            // 
            this.rb_kursSprzedazy.AutoSize = true;
            this.rb_kursSprzedazy.Location = new System.Drawing.Point(12, 226);
            this.rb_kursSprzedazy.Name = "rb_kursSprzedazy";
            this.rb_kursSprzedazy.Size = new System.Drawing.Size(96, 17);
            this.rb_kursSprzedazy.TabIndex = 22;
            this.rb_kursSprzedazy.Text = "Kurs sprzedaży";
            this.rb_kursSprzedazy.UseVisualStyleBackColor = true;
            this.rb_kursSprzedazy.CheckedChanged += new System.EventHandler(this.ZmianaStanuCB);
            // 
            // rb_kursZakupu
            // 
            this.rb_kursZakupu.AutoSize = true;
            this.rb_kursZakupu.Checked = true;
            this.rb_kursZakupu.Location = new System.Drawing.Point(12, 180);
            this.rb_kursZakupu.Name = "rb_kursZakupu";
            this.rb_kursZakupu.Size = new System.Drawing.Size(84, 17);
            this.rb_kursZakupu.TabIndex = 20;
            this.rb_kursZakupu.TabStop = true;
            this.rb_kursZakupu.Text = "Kurs zakupu";
            this.rb_kursZakupu.UseVisualStyleBackColor = true;
            this.rb_kursZakupu.CheckedChanged += new System.EventHandler(this.ZmianaStanuCB);
            // 
            // rb_kursSredni
            // 
            this.rb_kursSredni.AutoSize = true;
            this.rb_kursSredni.Location = new System.Drawing.Point(12, 203);
            this.rb_kursSredni.Name = "rb_kursSredni";
            this.rb_kursSredni.Size = new System.Drawing.Size(77, 17);
            this.rb_kursSredni.TabIndex = 21;
            this.rb_kursSredni.TabStop = true;
            this.rb_kursSredni.Text = "Kurs średni";
            this.rb_kursSredni.UseVisualStyleBackColor = true;
            this.rb_kursSredni.CheckedChanged += new System.EventHandler(this.ZmianaStanuCB);
            // 
            // cmd_Zamknij
            // 
            this.cmd_Zamknij.DisabledImageIndex = 9;
            this.cmd_Zamknij.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Zamknij.Image")));
            this.cmd_Zamknij.Location = new System.Drawing.Point(225, 252);
            this.cmd_Zamknij.Name = "cmd_Zamknij";
            this.cmd_Zamknij.Size = new System.Drawing.Size(185, 24);
            this.cmd_Zamknij.TabIndex = 2;
            this.cmd_Zamknij.Text = "&Zamknij";
            this.cmd_Zamknij.ToolTipText = "Zamyka okno";
            this.cmd_Zamknij.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            this.cmd_Zamknij.Click += new System.EventHandler(this.cmd_Zamknij_Click);
            // 
            // cmd_Zapisz
            // 
            this.cmd_Zapisz.BackColor = System.Drawing.SystemColors.Window;
            this.cmd_Zapisz.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Zapisz.Image")));
            this.cmd_Zapisz.Location = new System.Drawing.Point(9, 253);
            this.cmd_Zapisz.Name = "cmd_Zapisz";
            this.cmd_Zapisz.Size = new System.Drawing.Size(210, 24);
            this.cmd_Zapisz.TabIndex = 1;
            this.cmd_Zapisz.Text = "Zapisz";
            this.cmd_Zapisz.ToolTipText = "Zapisuje ostatnio wprowadzone dane";
            this.cmd_Zapisz.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            this.cmd_Zapisz.Click += new System.EventHandler(this.cmd_Zapisz_Click);
            // 
            // frm_KursWalutyUstawienia
            // 
            this.AcceptButton = this.cmd_Zapisz;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(421, 288);
            this.Controls.Add(this.P_Przyciski);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frm_KursWalutyUstawienia";
            this.Text = "Kurs waluty...";
            this.P_Przyciski.ResumeLayout(false);
            this.P_Przyciski.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
