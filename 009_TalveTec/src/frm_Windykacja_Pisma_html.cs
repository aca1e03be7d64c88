using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalveTec
{
    /// <summary>
    /// Letters in HTML for the chosen settlements: param = { chosen ids, action type, Delegate,
    /// Delegate }. Here the template and the options are chosen; the letters are then made by
    /// frm_Pisma_zadania with its 9-slot array, and the callers' delegates told.
    /// </summary>
    public class frm_Windykacja_Pisma_html : Form
    {
        private readonly object[] param;
        private TextBox txt_Szablon;
        private Button cmd_Szablon;
        private CheckBox chk_Print;
        private CheckBox chk_Send;
        private CheckBox chk_Znacznik;
        private Button cmd_Wykonaj;

        public frm_Windykacja_Pisma_html(object[] param)
        {
            InitializeComponent();
            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.Pisma_html, this);
            this.param = param;
        }

        private void cmd_Szablon_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = "HTML (*.htm;*.html)|*.htm;*.html" })
                if (dlg.ShowDialog() == DialogResult.OK) txt_Szablon.Text = dlg.FileName;
        }

        private void cmd_Wykonaj_Click(object sender, EventArgs e)
        {
            if (Convert.ToString(param[0]) == "" || txt_Szablon.Text == "")
            {
                MessageBox.Show("Proszę wybrać rozrachunki i szablon pisma.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            frm_Pisma_zadania pisma = new frm_Pisma_zadania(new object[] { Convert.ToString(param[0]), Convert.ToString(param[1]), txt_Szablon.Text,
                chk_Print.Checked, chk_Send.Checked, chk_Znacznik.Checked, 0, false, "" });
            pisma.ShowDialog();
            for (int i = 2; i < param.Length; i++)
                if (param[i] is Delegate d && d.Method.GetParameters().Length == 0) d.DynamicInvoke();
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            WelvaNex.UsunOkno(WelvaNex.E_Okna.Pisma_html);
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txt_Szablon = new TextBox { Location = new Point(12, 12), Size = new Size(320, 20), Name = "txt_Szablon" };
            this.cmd_Szablon = new Button { Location = new Point(338, 10), Size = new Size(85, 24), Text = "&Szablon...", Name = "cmd_Szablon" };
            this.chk_Print = new CheckBox { Location = new Point(12, 40), Size = new Size(200, 20), Text = "Drukuj", Name = "chk_Print" };
            this.chk_Send = new CheckBox { Location = new Point(12, 62), Size = new Size(200, 20), Text = "Wyślij e-mailem", Name = "chk_Send" };
            this.chk_Znacznik = new CheckBox { Location = new Point(12, 84), Size = new Size(200, 20), Text = "Zmień znacznik", Name = "chk_Znacznik" };
            this.cmd_Wykonaj = new Button { Location = new Point(338, 110), Size = new Size(85, 24), Text = "&Wykonaj", Name = "cmd_Wykonaj" };
            this.cmd_Szablon.Click += new EventHandler(this.cmd_Szablon_Click);
            this.cmd_Wykonaj.Click += new EventHandler(this.cmd_Wykonaj_Click);
            this.ClientSize = new Size(436, 146);
            this.Controls.AddRange(new Control[] { this.txt_Szablon, this.cmd_Szablon, this.chk_Print, this.chk_Send, this.chk_Znacznik, this.cmd_Wykonaj });
            this.Name = "frm_Windykacja_Pisma_html";
            this.Text = "Pisma HTML...";
        }
    }
}
