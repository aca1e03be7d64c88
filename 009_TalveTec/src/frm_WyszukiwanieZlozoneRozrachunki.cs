using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TalveTec
{
    /// <summary>
    /// Composite search of settlements (sibling of frm_WyszukiwanieZlozonePozycje). On OK it calls
    /// the caller's WyszukiwanieZlozone delegate with (StanType 0-4, KhType -1/0/1/2/4, KhId,
    /// KwotaOd, KwotaDo, Synt, Anal1..Anal5, TerminOD, TerminDO yyyy-MM-dd or "", DokName, ZNW
    /// 0/1/3, Znacznik).
    /// </summary>
    public class frm_WyszukiwanieZlozoneRozrachunki : Form
    {
        public delegate void SlownikDelegate(ref DataRow dr, string sRodzaj);

        private readonly Delegate del;
        private int iKhId = 0;
        private ComboBox cmb_Stan;
        private ComboBox cmb_Rodzaj;
        private ComboBox cmb_Podmiot;
        private Button cmd_Wybierz;
        private Label lab_Podmiot;
        private NumericUpDown txt_KwotaOd;
        private NumericUpDown txt_KwotaDo;
        private TextBox txt_Konto;
        private DateTimePicker txt_TerminOd;
        private DateTimePicker txt_TerminDo;
        private TextBox txt_Dokument;
        private NumericUpDown txt_Znacznik;
        private Button cmd_Szukaj;
        private Button cmd_Anuluj;

        public frm_WyszukiwanieZlozoneRozrachunki(Delegate dDel)
        {
            InitializeComponent();
            del = dDel;
        }

        private void cmd_Wybierz_Click(object sender, EventArgs e)
        {
            iKhId = -1;
            object[] param = { true, 0, new SlownikDelegate(WpiszDaneBeneficjenta), "" };
            Form okno = null;
            if (cmb_Podmiot.SelectedIndex == 2) okno = new frm_Kontrahenci(param);
            if (cmb_Podmiot.SelectedIndex == 3) okno = new frm_Pracownicy(param);
            if (cmb_Podmiot.SelectedIndex == 4) okno = new frm_Urzedy(param);
            if (okno != null) okno.ShowDialog();
        }

        public void WpiszDaneBeneficjenta(ref DataRow dr, string sRodzaj)
        {
            iKhId = Convert.ToInt32(dr["Id"]);
            lab_Podmiot.Text = Convert.ToString(dr.Table.Columns.Contains("Nazwa") ? dr["Nazwa"] : dr["Nazwisko"]);
        }

        private void cmb_Podmiot_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmd_Wybierz.Enabled = cmb_Podmiot.SelectedIndex >= 2;
            iKhId = 0;
            lab_Podmiot.Text = "";
        }

        private void cmd_Szukaj_Click(object sender, EventArgs e)
        {
            int[] konto = new int[6];
            string[] czesci = txt_Konto.Text.Split('-');
            for (int i = 0; i < czesci.Length && i < 6; i++) int.TryParse(czesci[i], out konto[i]);
            int[] kody = { -1, 0, 2, 1, 4 };
            del.DynamicInvoke(cmb_Stan.SelectedIndex, kody[cmb_Podmiot.SelectedIndex], iKhId,
                (double)txt_KwotaOd.Value, (double)txt_KwotaDo.Value, konto[0], konto[1], konto[2], konto[3], konto[4], konto[5],
                txt_TerminOd.Checked ? txt_TerminOd.Value.ToString("yyyy-MM-dd") : "", txt_TerminDo.Checked ? txt_TerminDo.Value.ToString("yyyy-MM-dd") : "",
                txt_Dokument.Text, new[] { 0, 1, 3 }[cmb_Rodzaj.SelectedIndex], (int)txt_Znacznik.Value);
            DialogResult = DialogResult.OK;
            Close();
        }

        private static Label Etykieta(string tekst, int y)
        {
            return new Label { Text = tekst, Location = new Point(12, y + 3), Size = new Size(120, 18) };
        }

        private void InitializeComponent()
        {
            this.cmb_Stan = new ComboBox();
            this.cmb_Rodzaj = new ComboBox();
            this.cmb_Podmiot = new ComboBox();
            this.cmd_Wybierz = new Button();
            this.lab_Podmiot = new Label();
            this.txt_KwotaOd = new NumericUpDown();
            this.txt_KwotaDo = new NumericUpDown();
            this.txt_Konto = new TextBox();
            this.txt_TerminOd = new DateTimePicker();
            this.txt_TerminDo = new DateTimePicker();
            this.txt_Dokument = new TextBox();
            this.txt_Znacznik = new NumericUpDown();
            this.cmd_Szukaj = new Button();
            this.cmd_Anuluj = new Button();
            this.SuspendLayout();
            this.cmb_Stan.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb_Stan.Items.AddRange(new object[] { "Wszystkie", "Rozliczone", "Nierozliczone", "Nierozliczone w terminie", "Nierozliczone po terminie" });
            this.cmb_Stan.Location = new Point(136, 12);
            this.cmb_Stan.Name = "cmb_Stan";
            this.cmb_Stan.Size = new Size(240, 21);
            this.cmb_Stan.SelectedIndex = 2;
            this.cmb_Rodzaj.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb_Rodzaj.Items.AddRange(new object[] { "Należności", "Zobowiązania", "Wszystkie" });
            this.cmb_Rodzaj.Location = new Point(136, 40);
            this.cmb_Rodzaj.Name = "cmb_Rodzaj";
            this.cmb_Rodzaj.Size = new Size(240, 21);
            this.cmb_Rodzaj.SelectedIndex = 1;
            this.cmb_Podmiot.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb_Podmiot.Items.AddRange(new object[] { "Wszystkie", "Bez podmiotu", "Kontrahent", "Pracownik", "Urząd" });
            this.cmb_Podmiot.Location = new Point(136, 68);
            this.cmb_Podmiot.Name = "cmb_Podmiot";
            this.cmb_Podmiot.Size = new Size(150, 21);
            this.cmb_Podmiot.SelectedIndex = 0;
            this.cmb_Podmiot.SelectedIndexChanged += new EventHandler(this.cmb_Podmiot_SelectedIndexChanged);
            this.cmd_Wybierz.Enabled = false;
            this.cmd_Wybierz.Location = new Point(292, 67);
            this.cmd_Wybierz.Name = "cmd_Wybierz";
            this.cmd_Wybierz.Size = new Size(84, 23);
            this.cmd_Wybierz.Text = "&Wybierz...";
            this.cmd_Wybierz.Click += new EventHandler(this.cmd_Wybierz_Click);
            this.lab_Podmiot.Location = new Point(136, 94);
            this.lab_Podmiot.Name = "lab_Podmiot";
            this.lab_Podmiot.Size = new Size(240, 18);
            foreach (NumericUpDown n in new[] { this.txt_KwotaOd, this.txt_KwotaDo })
            {
                n.DecimalPlaces = 2;
                n.Maximum = 999999999999M;
                n.Size = new Size(115, 20);
            }
            this.txt_KwotaOd.Location = new Point(136, 118);
            this.txt_KwotaOd.Name = "txt_KwotaOd";
            this.txt_KwotaDo.Location = new Point(261, 118);
            this.txt_KwotaDo.Name = "txt_KwotaDo";
            this.txt_Konto.Location = new Point(136, 146);
            this.txt_Konto.Name = "txt_Konto";
            this.txt_Konto.Size = new Size(240, 20);
            foreach (DateTimePicker d in new[] { this.txt_TerminOd, this.txt_TerminDo })
            {
                d.Checked = false;
                d.Format = DateTimePickerFormat.Short;
                d.ShowCheckBox = true;
                d.Size = new Size(115, 20);
            }
            this.txt_TerminOd.Location = new Point(136, 174);
            this.txt_TerminOd.Name = "txt_TerminOd";
            this.txt_TerminDo.Location = new Point(261, 174);
            this.txt_TerminDo.Name = "txt_TerminDo";
            this.txt_Dokument.Location = new Point(136, 202);
            this.txt_Dokument.Name = "txt_Dokument";
            this.txt_Dokument.Size = new Size(240, 20);
            this.txt_Znacznik.Location = new Point(136, 230);
            this.txt_Znacznik.Maximum = 99;
            this.txt_Znacznik.Name = "txt_Znacznik";
            this.txt_Znacznik.Size = new Size(60, 20);
            this.cmd_Szukaj.Location = new Point(200, 262);
            this.cmd_Szukaj.Name = "cmd_Szukaj";
            this.cmd_Szukaj.Size = new Size(85, 24);
            this.cmd_Szukaj.Text = "&Szukaj";
            this.cmd_Szukaj.Click += new EventHandler(this.cmd_Szukaj_Click);
            this.cmd_Anuluj.DialogResult = DialogResult.Cancel;
            this.cmd_Anuluj.Location = new Point(291, 262);
            this.cmd_Anuluj.Name = "cmd_Anuluj";
            this.cmd_Anuluj.Size = new Size(85, 24);
            this.cmd_Anuluj.Text = "&Anuluj";
            this.AcceptButton = this.cmd_Szukaj;
            this.CancelButton = this.cmd_Anuluj;
            this.ClientSize = new Size(390, 298);
            this.Controls.AddRange(new Control[] { Etykieta("Stan:", 12), Etykieta("Rodzaj:", 40), Etykieta("Podmiot:", 68), Etykieta("Kwota od / do:", 118),
                Etykieta("Konto (synt-an1-...):", 146), Etykieta("Termin od / do:", 174), Etykieta("Dokument (*):", 202), Etykieta("Znacznik:", 230),
                this.cmb_Stan, this.cmb_Rodzaj, this.cmb_Podmiot, this.cmd_Wybierz, this.lab_Podmiot, this.txt_KwotaOd, this.txt_KwotaDo,
                this.txt_Konto, this.txt_TerminOd, this.txt_TerminDo, this.txt_Dokument, this.txt_Znacznik, this.cmd_Szukaj, this.cmd_Anuluj });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_WyszukiwanieZlozoneRozrachunki";
            this.Text = "Wyszukiwanie złożone rozrachunków...";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
