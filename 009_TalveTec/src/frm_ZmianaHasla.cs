using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace TalveTec
{
    /// <summary>
    /// Sets a new password for the user whose id it is given, through sp_ZmianaHasla with the
    /// password policy checked (@sprawdz = 1). WelvaNex.ParametrArray[0] tells the caller
    /// whether the password was changed.
    /// </summary>
    public class frm_ZmianaHasla : Form
    {
        private readonly int iIdUzytkownika;
        private TextBox txt_Haslo;
        private TextBox txt_Powtorz;
        private Button cmd_OK;
        private Button cmd_Anuluj;

        public frm_ZmianaHasla(int parametr)
        {
            InitializeComponent();
            iIdUzytkownika = parametr;
            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.Haslo, this);
            WelvaNex.ParametrArray = new object[] { false };
        }

        private void cmd_OK_Click(object sender, EventArgs e)
        {
            if (txt_Haslo.Text != txt_Powtorz.Text)
            {
                MessageBox.Show("Podane hasła różnią się.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            try
            {
                using (SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr))
                using (SqlCommand cmd = new SqlCommand("sp_ZmianaHasla", cnn) { CommandType = CommandType.StoredProcedure })
                {
                    cmd.Parameters.Add("@new", SqlDbType.VarChar, 100).Value = txt_Haslo.Text;
                    cmd.Parameters.Add("@user", SqlDbType.Int, 4).Value = iIdUzytkownika;
                    cmd.Parameters.Add("@sprawdz", SqlDbType.Bit, 1).Value = 1;
                    cnn.Open();
                    string sError = Convert.ToString(cmd.ExecuteScalar());
                    if (sError != "")
                    {
                        MessageBox.Show(sError, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                WelvaNex.ParametrArray = new object[] { true };
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void Dispose(bool disposing)
        {
            WelvaNex.UsunOkno(WelvaNex.E_Okna.Haslo);
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txt_Haslo = new TextBox();
            this.txt_Powtorz = new TextBox();
            this.cmd_OK = new Button();
            this.cmd_Anuluj = new Button();
            this.SuspendLayout();
            this.txt_Haslo.Location = new Point(132, 12);
            this.txt_Haslo.Name = "txt_Haslo";
            this.txt_Haslo.PasswordChar = '*';
            this.txt_Haslo.Size = new Size(180, 20);
            this.txt_Powtorz.Location = new Point(132, 38);
            this.txt_Powtorz.Name = "txt_Powtorz";
            this.txt_Powtorz.PasswordChar = '*';
            this.txt_Powtorz.Size = new Size(180, 20);
            this.cmd_OK.Location = new Point(136, 70);
            this.cmd_OK.Name = "cmd_OK";
            this.cmd_OK.Size = new Size(85, 24);
            this.cmd_OK.Text = "&Zmień";
            this.cmd_OK.Click += new EventHandler(this.cmd_OK_Click);
            this.cmd_Anuluj.DialogResult = DialogResult.Cancel;
            this.cmd_Anuluj.Location = new Point(227, 70);
            this.cmd_Anuluj.Name = "cmd_Anuluj";
            this.cmd_Anuluj.Size = new Size(85, 24);
            this.cmd_Anuluj.Text = "&Anuluj";
            this.AcceptButton = this.cmd_OK;
            this.CancelButton = this.cmd_Anuluj;
            this.ClientSize = new Size(326, 106);
            this.Controls.AddRange(new Control[] { new Label { Text = "Nowe hasło:", Location = new Point(12, 15), Size = new Size(116, 18) }, this.txt_Haslo,
                new Label { Text = "Powtórz hasło:", Location = new Point(12, 41), Size = new Size(116, 18) }, this.txt_Powtorz, this.cmd_OK, this.cmd_Anuluj });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_ZmianaHasla";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Zmiana hasła...";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
