using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace TalveTec
{
    /// <summary>
    /// Composite search of the collection list: builds the condition on the FK settlements (t.)
    /// from the kind, the amount left and the due dates, and hands it with the archive flag to
    /// the caller's FindTextDelegateII; Rodzaj tells the kind chosen.
    /// </summary>
    public class frm_WyszukiwanieZlozoneWindykacja : Form
    {
        private readonly Delegate del;
        private ComboBox cmb_Rodzaj;
        private NumericUpDown txt_KwotaOd;
        private NumericUpDown txt_KwotaDo;
        private DateTimePicker txt_TerminOd;
        private DateTimePicker txt_TerminDo;
        private CheckBox chk_Archiwum;
        private Button cmd_Szukaj;
        private Button cmd_Anuluj;

        public string Rodzaj = "";

        public frm_WyszukiwanieZlozoneWindykacja(Delegate dDel)
        {
            InitializeComponent();
            del = dDel;
        }

        private void cmd_Szukaj_Click(object sender, EventArgs e)
        {
            Rodzaj = cmb_Rodzaj.Text;
            string sWarunek = "";
            if (Rodzaj == "Należności") sWarunek += " and t.strona = 0 ";
            if (Rodzaj == "Zobowiązania") sWarunek += " and t.strona = 1 ";
            if (txt_KwotaOd.Value > 0) sWarunek += " and abs(t.pozostalo) >= " + txt_KwotaOd.Value.ToString("0.00", CultureInfo.InvariantCulture);
            if (txt_KwotaDo.Value > 0) sWarunek += " and abs(t.pozostalo) <= " + txt_KwotaDo.Value.ToString("0.00", CultureInfo.InvariantCulture);
            if (txt_TerminOd.Checked) sWarunek += " and convert(varchar(10),t.termin,120) >= '" + txt_TerminOd.Value.ToString("yyyy-MM-dd") + "'";
            if (txt_TerminDo.Checked) sWarunek += " and convert(varchar(10),t.termin,120) <= '" + txt_TerminDo.Value.ToString("yyyy-MM-dd") + "'";
            del.DynamicInvoke(sWarunek, chk_Archiwum.Checked);
            DialogResult = DialogResult.OK;
            Close();
        }

        private static Label Etykieta(string tekst, int y)
        {
            return new Label { Text = tekst, Location = new Point(12, y + 3), Size = new Size(110, 18) };
        }

        private void InitializeComponent()
        {
            this.cmb_Rodzaj = new ComboBox();
            this.txt_KwotaOd = new NumericUpDown();
            this.txt_KwotaDo = new NumericUpDown();
            this.txt_TerminOd = new DateTimePicker();
            this.txt_TerminDo = new DateTimePicker();
            this.chk_Archiwum = new CheckBox();
            this.cmd_Szukaj = new Button();
            this.cmd_Anuluj = new Button();
            this.SuspendLayout();
            this.cmb_Rodzaj.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb_Rodzaj.Items.AddRange(new object[] { "Należności", "Zobowiązania", "Wszystkie" });
            this.cmb_Rodzaj.Location = new Point(126, 12);
            this.cmb_Rodzaj.Name = "cmb_Rodzaj";
            this.cmb_Rodzaj.Size = new Size(240, 21);
            this.cmb_Rodzaj.SelectedIndex = 0;
            foreach (NumericUpDown n in new[] { this.txt_KwotaOd, this.txt_KwotaDo })
            {
                n.DecimalPlaces = 2;
                n.Maximum = 999999999999M;
                n.Size = new Size(115, 20);
            }
            this.txt_KwotaOd.Location = new Point(126, 40);
            this.txt_KwotaOd.Name = "txt_KwotaOd";
            this.txt_KwotaDo.Location = new Point(251, 40);
            this.txt_KwotaDo.Name = "txt_KwotaDo";
            foreach (DateTimePicker d in new[] { this.txt_TerminOd, this.txt_TerminDo })
            {
                d.Checked = false;
                d.Format = DateTimePickerFormat.Short;
                d.ShowCheckBox = true;
                d.Size = new Size(115, 20);
            }
            this.txt_TerminOd.Location = new Point(126, 68);
            this.txt_TerminOd.Name = "txt_TerminOd";
            this.txt_TerminDo.Location = new Point(251, 68);
            this.txt_TerminDo.Name = "txt_TerminDo";
            this.chk_Archiwum.Location = new Point(126, 96);
            this.chk_Archiwum.Name = "chk_Archiwum";
            this.chk_Archiwum.Size = new Size(240, 20);
            this.chk_Archiwum.Text = "Także rozliczone (archiwum)";
            this.cmd_Szukaj.Location = new Point(190, 126);
            this.cmd_Szukaj.Name = "cmd_Szukaj";
            this.cmd_Szukaj.Size = new Size(85, 24);
            this.cmd_Szukaj.Text = "&Szukaj";
            this.cmd_Szukaj.Click += new EventHandler(this.cmd_Szukaj_Click);
            this.cmd_Anuluj.DialogResult = DialogResult.Cancel;
            this.cmd_Anuluj.Location = new Point(281, 126);
            this.cmd_Anuluj.Name = "cmd_Anuluj";
            this.cmd_Anuluj.Size = new Size(85, 24);
            this.cmd_Anuluj.Text = "&Anuluj";
            this.AcceptButton = this.cmd_Szukaj;
            this.CancelButton = this.cmd_Anuluj;
            this.ClientSize = new Size(380, 162);
            this.Controls.AddRange(new Control[] { Etykieta("Rodzaj:", 12), Etykieta("Pozostało od / do:", 40), Etykieta("Termin od / do:", 68),
                this.cmb_Rodzaj, this.txt_KwotaOd, this.txt_KwotaDo, this.txt_TerminOd, this.txt_TerminDo, this.chk_Archiwum, this.cmd_Szukaj, this.cmd_Anuluj });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_WyszukiwanieZlozoneWindykacja";
            this.Text = "Wyszukiwanie złożone...";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
