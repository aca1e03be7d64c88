using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalveTec
{
    /// <summary>
    /// The request for activation of the company's data: what the distributor needs (NIP,
    /// company, activation data), to copy and send.
    /// </summary>
    public class frm_rAktywacja : Form
    {
        private TextBox txt_Zgloszenie;
        private Button cmd_Kopiuj;
        private Button cmd_Zamknij;

        public frm_rAktywacja()
        {
            InitializeComponent();
            txt_Zgloszenie.Text = "Zgłoszenie aktywacji danych firmy" + Environment.NewLine + Environment.NewLine
                + "NIP: " + Aktywacja.KluczNip + Environment.NewLine
                + "Firma: " + Aktywacja.KluczFirma + Environment.NewLine
                + "Dane: " + Aktywacja.KluczDane + Environment.NewLine
                + "Program: Nasz Bank " + WelvaNex.AktualnaWersjaOdmiana + Environment.NewLine
                + "Data: " + DateTime.Now.ToString("yyyy-MM-dd");
        }

        private void cmd_Kopiuj_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(txt_Zgloszenie.Text);
        }

        private void InitializeComponent()
        {
            this.txt_Zgloszenie = new TextBox();
            this.cmd_Kopiuj = new Button();
            this.cmd_Zamknij = new Button();
            this.SuspendLayout();
            this.txt_Zgloszenie.Location = new Point(12, 12);
            this.txt_Zgloszenie.Multiline = true;
            this.txt_Zgloszenie.Name = "txt_Zgloszenie";
            this.txt_Zgloszenie.ReadOnly = true;
            this.txt_Zgloszenie.Size = new Size(400, 150);
            this.cmd_Kopiuj.Location = new Point(236, 170);
            this.cmd_Kopiuj.Name = "cmd_Kopiuj";
            this.cmd_Kopiuj.Size = new Size(85, 24);
            this.cmd_Kopiuj.Text = "&Kopiuj";
            this.cmd_Kopiuj.Click += new EventHandler(this.cmd_Kopiuj_Click);
            this.cmd_Zamknij.DialogResult = DialogResult.Cancel;
            this.cmd_Zamknij.Location = new Point(327, 170);
            this.cmd_Zamknij.Name = "cmd_Zamknij";
            this.cmd_Zamknij.Size = new Size(85, 24);
            this.cmd_Zamknij.Text = "&Zamknij";
            this.CancelButton = this.cmd_Zamknij;
            this.ClientSize = new Size(424, 204);
            this.Controls.AddRange(new Control[] { this.txt_Zgloszenie, this.cmd_Kopiuj, this.cmd_Zamknij });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_rAktywacja";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Zgłoszenie aktywacji...";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
