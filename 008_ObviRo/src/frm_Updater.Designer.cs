namespace ObviRo
{
    partial class frm_Updater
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_Updater));
            this.cmd_Instaluj = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lbl_Status = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbl_NB_Path = new System.Windows.Forms.LinkLabel();
            this.lbl_ver_zainstalowana = new System.Windows.Forms.Label();
            this.lbl_ver_aktualna = new System.Windows.Forms.Label();
            this.timer_sprawdzWersje = new System.Windows.Forms.Timer(this.components);
            this.cmd_SprawdzDostepnosc = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.cmd_PobierzExe = new System.Windows.Forms.Button();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // cmd_Instaluj
            // 
            this.cmd_Instaluj.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.cmd_Instaluj.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmd_Instaluj.Location = new System.Drawing.Point(159, 82);
            this.cmd_Instaluj.Name = "cmd_Instaluj";
            this.cmd_Instaluj.Size = new System.Drawing.Size(626, 38);
            this.cmd_Instaluj.TabIndex = 2;
            this.cmd_Instaluj.Text = "Instaluj Nasz Bank";
            this.cmd_Instaluj.UseVisualStyleBackColor = false;
            this.cmd_Instaluj.Click += new System.EventHandler(this.cmd_Instaluj_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label10.Location = new System.Drawing.Point(159, 26);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(158, 20);
            this.label10.TabIndex = 4;
            this.label10.Text = "Aktualna wersja FTP:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label4.Location = new System.Drawing.Point(159, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(165, 20);
            this.label4.TabIndex = 7;
            this.label4.Text = "Zainstalowana wersja:";
            // 
            // lbl_Status
            // 
            this.lbl_Status.AutoSize = true;
            this.lbl_Status.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbl_Status.Location = new System.Drawing.Point(163, 132);
            this.lbl_Status.Name = "lbl_Status";
            this.lbl_Status.Size = new System.Drawing.Size(24, 20);
            this.lbl_Status.TabIndex = 12;
            this.lbl_Status.Text = "---";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.Location = new System.Drawing.Point(159, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(139, 20);
            this.label2.TabIndex = 14;
            this.label2.Text = "Katalog programu:";
            // 
            // lbl_NB_Path
            // 
            this.lbl_NB_Path.AutoSize = true;
            this.lbl_NB_Path.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbl_NB_Path.Location = new System.Drawing.Point(330, 46);
            this.lbl_NB_Path.Name = "lbl_NB_Path";
            this.lbl_NB_Path.Size = new System.Drawing.Size(80, 20);
            this.lbl_NB_Path.TabIndex = 15;
            this.lbl_NB_Path.TabStop = true;
            this.lbl_NB_Path.Text = "linkLabel1";
            this.lbl_NB_Path.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbl_NB_Path_LinkClicked_1);
            // 
            // lbl_ver_zainstalowana
            // 
            this.lbl_ver_zainstalowana.AutoSize = true;
            this.lbl_ver_zainstalowana.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbl_ver_zainstalowana.Location = new System.Drawing.Point(330, 4);
            this.lbl_ver_zainstalowana.Name = "lbl_ver_zainstalowana";
            this.lbl_ver_zainstalowana.Size = new System.Drawing.Size(24, 20);
            this.lbl_ver_zainstalowana.TabIndex = 16;
            this.lbl_ver_zainstalowana.Text = "---";
            // 
            // lbl_ver_aktualna
            // 
            this.lbl_ver_aktualna.AutoSize = true;
            this.lbl_ver_aktualna.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbl_ver_aktualna.Location = new System.Drawing.Point(330, 26);
            this.lbl_ver_aktualna.Name = "lbl_ver_aktualna";
            this.lbl_ver_aktualna.Size = new System.Drawing.Size(24, 20);
            this.lbl_ver_aktualna.TabIndex = 17;
            this.lbl_ver_aktualna.Text = "---";
            // 
            // timer_sprawdzWersje
            // 
            this.timer_sprawdzWersje.Enabled = true;
            this.timer_sprawdzWersje.Interval = 60000000;
            this.timer_sprawdzWersje.Tag = "co sekundę - pozniej co 10 min";
            this.timer_sprawdzWersje.Tick += new System.EventHandler(this.timer_sprawdzWersje_Tick);
            // 
            // cmd_SprawdzDostepnosc
            // 
            this.cmd_SprawdzDostepnosc.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.cmd_SprawdzDostepnosc.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmd_SprawdzDostepnosc.Location = new System.Drawing.Point(476, 6);
            this.cmd_SprawdzDostepnosc.Name = "cmd_SprawdzDostepnosc";
            this.cmd_SprawdzDostepnosc.Size = new System.Drawing.Size(309, 40);
            this.cmd_SprawdzDostepnosc.TabIndex = 18;
            this.cmd_SprawdzDostepnosc.Text = "Sprawdź dostępność nowej wersji";
            this.cmd_SprawdzDostepnosc.UseVisualStyleBackColor = false;
            this.cmd_SprawdzDostepnosc.Click += new System.EventHandler(this.cmd_SprawdzDostepnosc_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(2, -17);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(151, 188);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 19;
            this.pictureBox1.TabStop = false;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(163, 173);
            this.progressBar1.Maximum = 95;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(622, 23);
            this.progressBar1.TabIndex = 20;
            // 
            // cmd_PobierzExe
            // 
            this.cmd_PobierzExe.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.cmd_PobierzExe.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmd_PobierzExe.Location = new System.Drawing.Point(2, 161);
            this.cmd_PobierzExe.Name = "cmd_PobierzExe";
            this.cmd_PobierzExe.Size = new System.Drawing.Size(151, 35);
            this.cmd_PobierzExe.TabIndex = 21;
            this.cmd_PobierzExe.Text = "Uaktualnij plik exe (opcjonalnie)";
            this.cmd_PobierzExe.UseVisualStyleBackColor = false;
            this.cmd_PobierzExe.Click += new System.EventHandler(this.cmd_PobierzExe_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Text = "notifyIcon1";
            this.notifyIcon1.Visible = true;
            // 
            // frm_Updater
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.ClientSize = new System.Drawing.Size(797, 198);
            this.Controls.Add(this.cmd_PobierzExe);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.cmd_SprawdzDostepnosc);
            this.Controls.Add(this.lbl_ver_aktualna);
            this.Controls.Add(this.lbl_ver_zainstalowana);
            this.Controls.Add(this.lbl_NB_Path);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lbl_Status);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.cmd_Instaluj);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(1000, 300);
            this.Name = "frm_Updater";
            this.Text = "ObviRo - Nasz Bank";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Click += new System.EventHandler(this.frm_Updater_Click);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button cmd_Instaluj;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lbl_Status;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel lbl_NB_Path;
        private System.Windows.Forms.Label lbl_ver_zainstalowana;
        private System.Windows.Forms.Label lbl_ver_aktualna;
        private System.Windows.Forms.Timer timer_sprawdzWersje;
        private System.Windows.Forms.Button cmd_SprawdzDostepnosc;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button cmd_PobierzExe;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
    }
}
