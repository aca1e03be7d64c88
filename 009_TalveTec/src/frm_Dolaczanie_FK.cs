using System;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.EditControls;

namespace TalveTec
{
    /// <summary>
    /// Links the FK (ERP) database: its server and database with the SQL login, and the FK
    /// operator's name and password. Reads { server, database, operator, password } from
    /// WelvaNex.ParametrArray; on OK hands the data to the settings window (WpiszFkForte).
    /// </summary>
    public class frm_Dolaczanie_FK : frm_Dolaczanie_surowa
    {
        private TextBox txt_userFK;
        private TextBox txt_hasloFK;
        private UIButton cmd_OK;

        public frm_Dolaczanie_FK()
        {
            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.Przypisanie_FK, this);
            Text = "Przypisanie bazy FK...";
            txt_userFK = new TextBox { Location = new Point(132, 112), Size = new Size(208, 20), Name = "txt_userFK" };
            txt_hasloFK = new TextBox { Location = new Point(132, 138), Size = new Size(208, 20), Name = "txt_hasloFK", PasswordChar = '*' };
            cmd_OK = new UIButton { Location = new Point(360, 8), Size = new Size(88, 24), Name = "cmd_OK", Text = "&OK" };
            cmd_OK.Click += new EventHandler(cmd_OK_Click);
            Controls.AddRange(new Control[] { new Label { Text = "Operator FK:", Location = new Point(8, 115), Size = new Size(120, 18) }, txt_userFK,
                new Label { Text = "Hasło operatora:", Location = new Point(8, 141), Size = new Size(120, 18) }, txt_hasloFK, cmd_OK });
            ClientSize = new Size(456, 168);
            AcceptButton = cmd_OK;
            object[] p = WelvaNex.ParametrArray;
            if (p != null && p.Length > 3)
            {
                cmb_servery.Text = Convert.ToString(p[0]);
                cmb_bazy.Text = Convert.ToString(p[1]);
                txt_userFK.Text = Convert.ToString(p[2]);
            }
        }

        private void cmd_OK_Click(object sender, EventArgs e)
        {
            if (!Validacja())
            {
                MessageBox.Show("Wskazana baza nie została odnaleziona, serwer nie istnieje lub podane nieprawidłowe dane dostępu!", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (WelvaNex.DajOkno(WelvaNex.E_Okna.Ustawienia) == null) WelvaNex.WywolajOkno(WelvaNex.E_Okna.Ustawienia);
            frm_Ustawienia ustawienia = WelvaNex.DajOkno(WelvaNex.E_Okna.Ustawienia) as frm_Ustawienia;
            if (ustawienia != null)
                ustawienia.WpiszFkForte(Integracja.ItgWersja, cmb_servery.Text, cmb_bazy.Text, cmb_bazy.Text, txt_userFK.Text, txt_hasloFK.Text, txt_user.Text == "", txt_user.Text, txt_haslo.Text);
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            WelvaNex.UsunOkno(WelvaNex.E_Okna.Przypisanie_FK);
            base.Dispose(disposing);
        }
    }
}
