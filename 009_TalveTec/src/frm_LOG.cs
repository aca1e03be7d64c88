using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalveTec
{
    /// <summary>
    /// Shows the session's status log (log.temp_LOG). One at a time: PokazOkno is false while
    /// one is open.
    /// </summary>
    public class frm_LOG : Form
    {
        public static bool PokazOkno = true;
        private TextBox txt_Log;

        public frm_LOG(string sLog)
        {
            InitializeComponent();
            txt_Log.Text = (sLog ?? "").Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
            Shown += (s, e) => PokazOkno = false;
            FormClosed += (s, e) => PokazOkno = true;
        }

        private void InitializeComponent()
        {
            this.txt_Log = new TextBox();
            this.SuspendLayout();
            this.txt_Log.Dock = DockStyle.Fill;
            this.txt_Log.Multiline = true;
            this.txt_Log.Name = "txt_Log";
            this.txt_Log.ReadOnly = true;
            this.txt_Log.ScrollBars = ScrollBars.Both;
            this.txt_Log.WordWrap = false;
            this.ClientSize = new Size(700, 400);
            this.Controls.Add(this.txt_Log);
            this.Name = "frm_LOG";
            this.Text = "LOG...";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
