using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalveTec
{
    /// <summary>About the program: its version, the database version and the licence period.</summary>
    public class frm_OProgramie : Form
    {
        private Label lab_Opis;
        private Button cmd_OK;

        public frm_OProgramie()
        {
            InitializeComponent();
            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.OProgramie, this);
            lab_Opis.Text = "Nasz Bank\n\nWersja: " + WelvaNex.AktualnaWersjaOdmiana + " (" + WelvaNex.AktualnaWersja + ")\nWersja bazy danych: " + WelvaNex.AktualnaWersjaBazy
                + (WelvaNex.StatusZalogowania ? "\nUżytkownik: " + DaneUsera.Login : "")
                + (CrmLicencja.DataWygasniecia > DateTime.MinValue ? "\nLicencja ważna do: " + CrmLicencja.DataWygasniecia.ToString("yyyy-MM-dd") : "");
        }

        protected override void Dispose(bool disposing)
        {
            WelvaNex.UsunOkno(WelvaNex.E_Okna.OProgramie);
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lab_Opis = new Label();
            this.cmd_OK = new Button();
            this.SuspendLayout();
            this.lab_Opis.Location = new Point(12, 12);
            this.lab_Opis.Name = "lab_Opis";
            this.lab_Opis.Size = new Size(316, 110);
            this.cmd_OK.DialogResult = DialogResult.OK;
            this.cmd_OK.Location = new Point(243, 128);
            this.cmd_OK.Name = "cmd_OK";
            this.cmd_OK.Size = new Size(85, 24);
            this.cmd_OK.Text = "&OK";
            this.AcceptButton = this.cmd_OK;
            this.CancelButton = this.cmd_OK;
            this.ClientSize = new Size(340, 162);
            this.Controls.AddRange(new Control[] { this.lab_Opis, this.cmd_OK });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_OProgramie";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "O programie...";
            this.ResumeLayout(false);
        }
    }
}
