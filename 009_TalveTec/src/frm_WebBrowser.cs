using System;
using System.Windows.Forms;

namespace TalveTec
{
    /// <summary>A page (e.g. the factoring partner's) in a browser window.</summary>
    public class frm_WebBrowser : Form
    {
        private WebBrowser webBrowser1;

        public frm_WebBrowser(string sTytul, string sAdres)
        {
            InitializeComponent();
            Text = sTytul;
            try
            {
                webBrowser1.Navigate(sAdres);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, sTytul, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InitializeComponent()
        {
            this.webBrowser1 = new WebBrowser();
            this.SuspendLayout();
            this.webBrowser1.Dock = DockStyle.Fill;
            this.webBrowser1.Name = "webBrowser1";
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.webBrowser1);
            this.Name = "frm_WebBrowser";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
