using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TalveTec
{
    /// <summary>
    /// Asks for the period and the company accounts (tbl_MapowanieKont of the banking system) whose
    /// statements are fetched on line: sDataOd, sDataDo (yyyy-MM-dd) and sWybraneKonta.
    /// </summary>
    public class frm_PodajDateWyciagu : Form
    {
        private Label lab_Od;
        private Label lab_Do;
        private DateTimePicker txt_Od;
        private DateTimePicker txt_Do;
        private CheckedListBox lst_Konta;
        private Button cmd_OK;
        private Button cmd_Anuluj;

        public string sDataOd = "";
        public string sDataDo = "";
        public string[] sWybraneKonta = new string[0];

        public frm_PodajDateWyciagu(int idSystemu)
        {
            InitializeComponent();
            txt_Od.Value = DateTime.Today.AddDays(-1);
            txt_Do.Value = DateTime.Today;
            try
            {
                SqlDataAdapter da = new SqlDataAdapter("select Konto from tbl_MapowanieKont where IDSystem = @idSystemu and akt = 1 order by Konto", WelvaNex.CurrCnnStr);
                da.SelectCommand.Parameters.AddWithValue("@idSystemu", idSystemu);
                DataTable dt = new DataTable();
                da.Fill(dt);
                foreach (DataRow dr in dt.Rows) lst_Konta.Items.Add(Convert.ToString(dr["Konto"]), true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmd_OK_Click(object sender, EventArgs e)
        {
            if (txt_Od.Value.Date > txt_Do.Value.Date)
            {
                MessageBox.Show("Data początkowa jest późniejsza niż końcowa.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            sDataOd = txt_Od.Value.ToString("yyyy-MM-dd");
            sDataDo = txt_Do.Value.ToString("yyyy-MM-dd");
            sWybraneKonta = lst_Konta.CheckedItems.Cast<object>().Select(o => o.ToString()).ToArray();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.lab_Od = new Label();
            this.lab_Do = new Label();
            this.txt_Od = new DateTimePicker();
            this.txt_Do = new DateTimePicker();
            this.lst_Konta = new CheckedListBox();
            this.cmd_OK = new Button();
            this.cmd_Anuluj = new Button();
            this.SuspendLayout();
            this.lab_Od.Location = new Point(12, 14);
            this.lab_Od.Size = new Size(60, 20);
            this.lab_Od.Text = "Od dnia:";
            this.txt_Od.Format = DateTimePickerFormat.Short;
            this.txt_Od.Location = new Point(76, 10);
            this.txt_Od.Name = "txt_Od";
            this.txt_Od.Size = new Size(110, 20);
            this.lab_Do.Location = new Point(196, 14);
            this.lab_Do.Size = new Size(60, 20);
            this.lab_Do.Text = "Do dnia:";
            this.txt_Do.Format = DateTimePickerFormat.Short;
            this.txt_Do.Location = new Point(260, 10);
            this.txt_Do.Name = "txt_Do";
            this.txt_Do.Size = new Size(110, 20);
            this.lst_Konta.CheckOnClick = true;
            this.lst_Konta.Location = new Point(12, 40);
            this.lst_Konta.Name = "lst_Konta";
            this.lst_Konta.Size = new Size(358, 124);
            this.cmd_OK.Location = new Point(194, 172);
            this.cmd_OK.Name = "cmd_OK";
            this.cmd_OK.Size = new Size(85, 24);
            this.cmd_OK.Text = "&Pobierz";
            this.cmd_OK.Click += new EventHandler(this.cmd_OK_Click);
            this.cmd_Anuluj.DialogResult = DialogResult.Cancel;
            this.cmd_Anuluj.Location = new Point(285, 172);
            this.cmd_Anuluj.Name = "cmd_Anuluj";
            this.cmd_Anuluj.Size = new Size(85, 24);
            this.cmd_Anuluj.Text = "&Anuluj";
            this.AcceptButton = this.cmd_OK;
            this.CancelButton = this.cmd_Anuluj;
            this.ClientSize = new Size(382, 206);
            this.Controls.AddRange(new Control[] { this.lab_Od, this.txt_Od, this.lab_Do, this.txt_Do, this.lst_Konta, this.cmd_OK, this.cmd_Anuluj });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_PodajDateWyciagu";
            this.Text = "Pobieranie wyciągów...";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
