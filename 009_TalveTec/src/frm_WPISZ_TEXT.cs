using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalveTec
{
    /// <summary>
    /// Asks for one line of text: Kliknieto is "OK" or "Anuluj", TextWpisany the text. With
    /// bPustyDozwolony false an empty text is not accepted.
    /// </summary>
    public class frm_WPISZ_TEXT : Form
    {
        private Label lab_Opis;
        private TextBox txt_Tekst;
        private Button cmd_OK;
        private Button cmd_Anuluj;
        private readonly bool bPustyDozwolony;

        public string Kliknieto = "Anuluj";
        public string TextWpisany = "";

        public frm_WPISZ_TEXT(string sTytul, string sOpis, string sTekst, bool bPustyDozwolony)
        {
            InitializeComponent();
            Text = sTytul;
            lab_Opis.Text = sOpis;
            txt_Tekst.Text = sTekst;
            this.bPustyDozwolony = bPustyDozwolony;
        }

        private void cmd_OK_Click(object sender, EventArgs e)
        {
            if (!bPustyDozwolony && txt_Tekst.Text.Trim() == "")
            {
                MessageBox.Show(lab_Opis.Text, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            Kliknieto = "OK";
            TextWpisany = txt_Tekst.Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.lab_Opis = new Label();
            this.txt_Tekst = new TextBox();
            this.cmd_OK = new Button();
            this.cmd_Anuluj = new Button();
            this.SuspendLayout();
            this.lab_Opis.Location = new Point(12, 12);
            this.lab_Opis.Name = "lab_Opis";
            this.lab_Opis.Size = new Size(376, 20);
            this.txt_Tekst.Location = new Point(12, 36);
            this.txt_Tekst.Name = "txt_Tekst";
            this.txt_Tekst.Size = new Size(376, 20);
            this.cmd_OK.Location = new Point(212, 68);
            this.cmd_OK.Name = "cmd_OK";
            this.cmd_OK.Size = new Size(85, 24);
            this.cmd_OK.Text = "&OK";
            this.cmd_OK.Click += new EventHandler(this.cmd_OK_Click);
            this.cmd_Anuluj.DialogResult = DialogResult.Cancel;
            this.cmd_Anuluj.Location = new Point(303, 68);
            this.cmd_Anuluj.Name = "cmd_Anuluj";
            this.cmd_Anuluj.Size = new Size(85, 24);
            this.cmd_Anuluj.Text = "&Anuluj";
            this.AcceptButton = this.cmd_OK;
            this.CancelButton = this.cmd_Anuluj;
            this.ClientSize = new Size(400, 104);
            this.Controls.AddRange(new Control[] { this.lab_Opis, this.txt_Tekst, this.cmd_OK, this.cmd_Anuluj });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_WPISZ_TEXT";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
