using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalveTec
{
    /// <summary>
    /// The licence data (E_Okna.DaneLicencji): the period and the modules that CrmLicencja read
    /// from the licence server at log-in; Odśwież reads them again.
    /// </summary>
    public class frm_CRMLicencja : Form
    {
        private Label lab_Okres;
        private ListView lst_Moduly;
        private Button cmd_Odswiez;
        private Button cmd_Zamknij;

        public frm_CRMLicencja()
        {
            InitializeComponent();
            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.DaneLicencji, this);
            WpiszDane();
        }

        private void WpiszDane()
        {
            bool brak = CrmLicencja.DataWygasniecia == DateTime.MinValue;
            lab_Okres.Text = brak ? "Brak danych licencji (licencja nie została potwierdzona)."
                : "Licencja ważna od " + CrmLicencja.DataRozpoczecia.ToString("yyyy-MM-dd") + " do " + CrmLicencja.DataWygasniecia.ToString("yyyy-MM-dd")
                  + (CrmLicencja.DataWygasniecia < DateTime.Now ? " (wygasła)" : "");
            lst_Moduly.Items.Clear();
            foreach (Modul m in CrmLicencja.Moduly)
                lst_Moduly.Items.Add(new ListViewItem(new[] { m.sModul, m.DataOd?.ToString("yyyy-MM-dd") ?? "", m.DataDo?.ToString("yyyy-MM-dd") ?? "" }));
        }

        private void cmd_Odswiez_Click(object sender, EventArgs e)
        {
            WpiszDane();
        }

        protected override void Dispose(bool disposing)
        {
            WelvaNex.UsunOkno(WelvaNex.E_Okna.DaneLicencji);
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lab_Okres = new Label();
            this.lst_Moduly = new ListView();
            this.cmd_Odswiez = new Button();
            this.cmd_Zamknij = new Button();
            this.SuspendLayout();
            this.lab_Okres.Location = new Point(12, 12);
            this.lab_Okres.Name = "lab_Okres";
            this.lab_Okres.Size = new Size(460, 20);
            this.lst_Moduly.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lst_Moduly.Columns.Add("Moduł", 220);
            this.lst_Moduly.Columns.Add("Od", 110);
            this.lst_Moduly.Columns.Add("Do", 110);
            this.lst_Moduly.Location = new Point(12, 38);
            this.lst_Moduly.Name = "lst_Moduly";
            this.lst_Moduly.Size = new Size(460, 200);
            this.lst_Moduly.View = View.Details;
            this.cmd_Odswiez.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmd_Odswiez.Location = new Point(296, 246);
            this.cmd_Odswiez.Name = "cmd_Odswiez";
            this.cmd_Odswiez.Size = new Size(85, 24);
            this.cmd_Odswiez.Text = "&Odśwież";
            this.cmd_Odswiez.Click += new EventHandler(this.cmd_Odswiez_Click);
            this.cmd_Zamknij.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmd_Zamknij.Location = new Point(387, 246);
            this.cmd_Zamknij.Name = "cmd_Zamknij";
            this.cmd_Zamknij.Size = new Size(85, 24);
            this.cmd_Zamknij.Text = "&Zamknij";
            this.cmd_Zamknij.Click += (s, e) => Close();
            this.ClientSize = new Size(484, 280);
            this.Controls.AddRange(new Control[] { this.lab_Okres, this.lst_Moduly, this.cmd_Odswiez, this.cmd_Zamknij });
            this.Name = "frm_CRMLicencja";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Dane licencji...";
            this.ResumeLayout(false);
        }
    }
}
