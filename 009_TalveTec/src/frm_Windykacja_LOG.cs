using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TalveTec
{
    /// <summary>
    /// Lists what stands in the way of a collection step (e.g. contractors with no e-mail
    /// address); Dalej (OK) goes on with the step, Anuluj (Cancel) stops it.
    /// </summary>
    public class frm_Windykacja_LOG : Form
    {
        private Label lab_Opis;
        private ListBox lst_Lista;
        private Button cmd_Dalej;
        private Button cmd_Anuluj;

        public frm_Windykacja_LOG(string sOpis, List<string> lista)
        {
            InitializeComponent();
            lab_Opis.Text = sOpis;
            lst_Lista.Items.AddRange(lista.ToArray());
        }

        private void InitializeComponent()
        {
            this.lab_Opis = new Label();
            this.lst_Lista = new ListBox();
            this.cmd_Dalej = new Button();
            this.cmd_Anuluj = new Button();
            this.SuspendLayout();
            this.lab_Opis.Location = new Point(12, 9);
            this.lab_Opis.Name = "lab_Opis";
            this.lab_Opis.Size = new Size(436, 20);
            this.lst_Lista.Location = new Point(12, 32);
            this.lst_Lista.Name = "lst_Lista";
            this.lst_Lista.Size = new Size(436, 212);
            this.cmd_Dalej.DialogResult = DialogResult.OK;
            this.cmd_Dalej.Location = new Point(272, 252);
            this.cmd_Dalej.Name = "cmd_Dalej";
            this.cmd_Dalej.Size = new Size(85, 24);
            this.cmd_Dalej.Text = "&Dalej";
            this.cmd_Anuluj.DialogResult = DialogResult.Cancel;
            this.cmd_Anuluj.Location = new Point(363, 252);
            this.cmd_Anuluj.Name = "cmd_Anuluj";
            this.cmd_Anuluj.Size = new Size(85, 24);
            this.cmd_Anuluj.Text = "&Anuluj";
            this.AcceptButton = this.cmd_Dalej;
            this.CancelButton = this.cmd_Anuluj;
            this.ClientSize = new Size(460, 286);
            this.Controls.AddRange(new Control[] { this.lab_Opis, this.lst_Lista, this.cmd_Dalej, this.cmd_Anuluj });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_Windykacja_LOG";
            this.Text = "Windykacja...";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
