using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TalveTec
{
    /// <summary>Shows a list of text lines under a title (e.g. who created, changed, sent and deleted a transfer).</summary>
    public class frm_LISTA : Form
    {
        private ListBox lst_Lista;
        private Button cmd_Zamknij;

        public frm_LISTA(string sTytul, List<string> lista)
        {
            InitializeComponent();
            Text = sTytul;
            lst_Lista.Items.AddRange(lista.ToArray());
        }

        private void InitializeComponent()
        {
            this.lst_Lista = new ListBox();
            this.cmd_Zamknij = new Button();
            this.SuspendLayout();
            this.lst_Lista.Dock = DockStyle.Top;
            this.lst_Lista.Name = "lst_Lista";
            this.lst_Lista.Size = new Size(360, 160);
            this.cmd_Zamknij.DialogResult = DialogResult.Cancel;
            this.cmd_Zamknij.Location = new Point(268, 168);
            this.cmd_Zamknij.Name = "cmd_Zamknij";
            this.cmd_Zamknij.Size = new Size(85, 24);
            this.cmd_Zamknij.Text = "&Zamknij";
            this.CancelButton = this.cmd_Zamknij;
            this.ClientSize = new Size(360, 200);
            this.Controls.Add(this.cmd_Zamknij);
            this.Controls.Add(this.lst_Lista);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_LISTA";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
