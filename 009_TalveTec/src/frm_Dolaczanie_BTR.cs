using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalveTec
{
    /// <summary>
    /// Links the FK database reached through the FK program's own objects (BTR): database, operator
    /// and password, handed to the settings window (WpiszFkBTR).
    /// </summary>
    public class frm_Dolaczanie_BTR : Form
    {
        private TextBox txt_baza;
        private TextBox txt_user;
        private TextBox txt_haslo;
        private Button cmd_OK;
        private Button cmd_anuluj;

        public frm_Dolaczanie_BTR()
        {
            InitializeComponent();
            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.Przypisanie_BTR, this);
        }

        public void PrzepiszParametry(string sBaza, string sUser, string sHaslo)
        {
            txt_baza.Text = sBaza;
            txt_user.Text = sUser;
            txt_haslo.Text = sHaslo;
        }

        private void cmd_OK_Click(object sender, EventArgs e)
        {
            if (txt_baza.Text == "")
            {
                MessageBox.Show("Proszę podać bazę FK.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (WelvaNex.DajOkno(WelvaNex.E_Okna.Ustawienia) == null) WelvaNex.WywolajOkno(WelvaNex.E_Okna.Ustawienia);
            frm_Ustawienia ustawienia = WelvaNex.DajOkno(WelvaNex.E_Okna.Ustawienia) as frm_Ustawienia;
            if (ustawienia != null) ustawienia.WpiszFkBTR(Integracja.ItgWersja, txt_baza.Text, txt_baza.Text, txt_user.Text, txt_haslo.Text);
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            WelvaNex.UsunOkno(WelvaNex.E_Okna.Przypisanie_BTR);
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txt_baza = new TextBox();
            this.txt_user = new TextBox();
            this.txt_haslo = new TextBox();
            this.cmd_OK = new Button();
            this.cmd_anuluj = new Button();
            this.SuspendLayout();
            this.txt_baza.Location = new Point(132, 8);
            this.txt_baza.Name = "txt_baza";
            this.txt_baza.Size = new Size(208, 20);
            this.txt_user.Location = new Point(132, 34);
            this.txt_user.Name = "txt_user";
            this.txt_user.Size = new Size(208, 20);
            this.txt_haslo.Location = new Point(132, 60);
            this.txt_haslo.Name = "txt_haslo";
            this.txt_haslo.PasswordChar = '*';
            this.txt_haslo.Size = new Size(208, 20);
            this.cmd_OK.Location = new Point(360, 8);
            this.cmd_OK.Name = "cmd_OK";
            this.cmd_OK.Size = new Size(88, 24);
            this.cmd_OK.Text = "&OK";
            this.cmd_OK.Click += new EventHandler(this.cmd_OK_Click);
            this.cmd_anuluj.DialogResult = DialogResult.Cancel;
            this.cmd_anuluj.Location = new Point(360, 38);
            this.cmd_anuluj.Name = "cmd_anuluj";
            this.cmd_anuluj.Size = new Size(88, 24);
            this.cmd_anuluj.Text = "&Anuluj";
            this.AcceptButton = this.cmd_OK;
            this.CancelButton = this.cmd_anuluj;
            this.ClientSize = new Size(456, 92);
            this.Controls.AddRange(new Control[] { new Label { Text = "Baza FK:", Location = new Point(8, 11), Size = new Size(120, 18) }, this.txt_baza,
                new Label { Text = "Operator FK:", Location = new Point(8, 37), Size = new Size(120, 18) }, this.txt_user,
                new Label { Text = "Hasło operatora:", Location = new Point(8, 63), Size = new Size(120, 18) }, this.txt_haslo, this.cmd_OK, this.cmd_anuluj });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_Dolaczanie_BTR";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Przypisanie bazy FK (BTR)...";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
