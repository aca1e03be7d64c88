using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace TalveTec
{
    /// <summary>Runs a query typed by the administrator on the program's database and shows its rows (as frm_TabelaSQL).</summary>
    public class frm_SQL : Form
    {
        private TextBox txt_SQL;
        private Button cmd_Wykonaj;
        private DataGridView gridEX1;
        private Label lab_Status;

        public frm_SQL()
        {
            InitializeComponent();
        }

        private void cmd_Wykonaj_Click(object sender, EventArgs e)
        {
            DataSet ds = new DataSet();
            try
            {
                new SqlDataAdapter(txt_SQL.Text, WelvaNex.CurrCnnStr).Fill(ds, "TBL");
                gridEX1.DataSource = ds.Tables.Count > 0 ? ds.Tables[0] : null;
                lab_Status.Text = "Wierszy: " + (ds.Tables.Count > 0 ? ds.Tables[0].Rows.Count : 0);
            }
            catch (Exception ex)
            {
                lab_Status.Text = ex.Message;
            }
        }

        private void InitializeComponent()
        {
            this.txt_SQL = new TextBox();
            this.cmd_Wykonaj = new Button();
            this.gridEX1 = new DataGridView();
            this.lab_Status = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).BeginInit();
            this.SuspendLayout();
            this.txt_SQL.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txt_SQL.Location = new Point(8, 8);
            this.txt_SQL.Multiline = true;
            this.txt_SQL.Name = "txt_SQL";
            this.txt_SQL.ScrollBars = ScrollBars.Vertical;
            this.txt_SQL.Size = new Size(584, 90);
            this.cmd_Wykonaj.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmd_Wykonaj.Location = new Point(600, 8);
            this.cmd_Wykonaj.Name = "cmd_Wykonaj";
            this.cmd_Wykonaj.Size = new Size(92, 24);
            this.cmd_Wykonaj.Text = "&Wykonaj";
            this.cmd_Wykonaj.Click += new EventHandler(this.cmd_Wykonaj_Click);
            this.gridEX1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridEX1.Location = new Point(8, 106);
            this.gridEX1.Name = "gridEX1";
            this.gridEX1.ReadOnly = true;
            this.gridEX1.Size = new Size(684, 300);
            this.lab_Status.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lab_Status.Location = new Point(8, 412);
            this.lab_Status.Name = "lab_Status";
            this.lab_Status.Size = new Size(684, 20);
            this.ClientSize = new Size(700, 440);
            this.Controls.AddRange(new Control[] { this.txt_SQL, this.cmd_Wykonaj, this.gridEX1, this.lab_Status });
            this.Name = "frm_SQL";
            this.Text = "SQL...";
            this.StartPosition = FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
