using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace TalveTec
{
    /// <summary>
    /// Changes the company's NIP kept in tbl_Wersja (which the licence check sends); the licence
    /// is checked again at the next log-in.
    /// </summary>
    public class frm_ZmianaFirmy : Form
    {
        private Label lab_Firma;
        private TextBox txt_Nip;
        private Button cmd_OK;
        private Button cmd_Anuluj;

        public frm_ZmianaFirmy()
        {
            InitializeComponent();
            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.ZmianaFirmy, this);
            lab_Firma.Text = "Firma: " + Aktywacja.KluczFirma;
            txt_Nip.Text = Aktywacja.KluczNip;
        }

        private void cmd_OK_Click(object sender, EventArgs e)
        {
            string nip = txt_Nip.Text.Replace("-", "").Trim();
            if (nip.Length != 10)
            {
                MessageBox.Show("Błędny numer NIP.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            try
            {
                using (SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr))
                using (SqlCommand cmd = new SqlCommand("update tbl_Wersja set nip = @nip", cnn))
                {
                    cmd.Parameters.AddWithValue("@nip", nip);
                    cnn.Open();
                    cmd.ExecuteNonQuery();
                }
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
            WelvaNex.UsunOkno(WelvaNex.E_Okna.ZmianaFirmy);
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lab_Firma = new Label();
            this.txt_Nip = new TextBox();
            this.cmd_OK = new Button();
            this.cmd_Anuluj = new Button();
            this.SuspendLayout();
            this.lab_Firma.Location = new Point(12, 12);
            this.lab_Firma.Name = "lab_Firma";
            this.lab_Firma.Size = new Size(320, 20);
            this.txt_Nip.Location = new Point(60, 38);
            this.txt_Nip.Name = "txt_Nip";
            this.txt_Nip.Size = new Size(150, 20);
            this.cmd_OK.Location = new Point(156, 70);
            this.cmd_OK.Name = "cmd_OK";
            this.cmd_OK.Size = new Size(85, 24);
            this.cmd_OK.Text = "&Zapisz";
            this.cmd_OK.Click += new EventHandler(this.cmd_OK_Click);
            this.cmd_Anuluj.DialogResult = DialogResult.Cancel;
            this.cmd_Anuluj.Location = new Point(247, 70);
            this.cmd_Anuluj.Name = "cmd_Anuluj";
            this.cmd_Anuluj.Size = new Size(85, 24);
            this.cmd_Anuluj.Text = "&Anuluj";
            this.AcceptButton = this.cmd_OK;
            this.CancelButton = this.cmd_Anuluj;
            this.ClientSize = new Size(344, 104);
            this.Controls.AddRange(new Control[] { this.lab_Firma, new Label { Text = "NIP:", Location = new Point(12, 41), Size = new Size(44, 18) }, this.txt_Nip, this.cmd_OK, this.cmd_Anuluj });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_ZmianaFirmy";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Zmiana firmy...";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
