using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace TalveTec
{
    /// <summary>
    /// Base of the plain table windows (Historia, DefinicjaZadan, Dzialanie, EPrzelewy, Uzytkownicy,
    /// BankowoscOnline, Sepa, FormatUzytkownikaNowy): the rows of one parameterised query of the
    /// program's database in a grid; when editable, Zapisz writes the changes back through a
    /// SqlCommandBuilder.
    /// </summary>
    public class frm_Tabela_surowa : Form
    {
        protected DataGridView gridEX1;
        protected Button cmd_Zapisz;
        protected Button cmd_Zamknij;
        protected Panel P_Gorny;
        protected DataTable Tabela = new DataTable("Tabela");
        protected SqlDataAdapter Da;
        private readonly WelvaNex.E_Okna? eOkno;

        protected frm_Tabela_surowa(WelvaNex.E_Okna? okno, string tytul, bool edycja)
        {
            InitializeComponent();
            eOkno = okno;
            if (okno != null) WelvaNex.ZapiszUchwytOkna(okno.Value, this);
            Text = tytul;
            gridEX1.ReadOnly = !edycja;
            gridEX1.AllowUserToAddRows = edycja;
            cmd_Zapisz.Visible = edycja;
        }

        /// <summary>Reads the rows of sql (its values given as @name pairs) into the grid; a failure is shown.</summary>
        protected void Zaladuj(string sql, params object[] parametry)
        {
            try
            {
                Da = new SqlDataAdapter(sql, WelvaNex.CurrCnnStr);
                for (int i = 0; i + 1 < parametry.Length; i += 2) Da.SelectCommand.Parameters.AddWithValue((string)parametry[i], parametry[i + 1] ?? DBNull.Value);
                Tabela.Clear();
                Da.Fill(Tabela);
                gridEX1.DataSource = Tabela;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected virtual void PoZapisie()
        {
        }

        private void cmd_Zapisz_Click(object sender, EventArgs e)
        {
            try
            {
                gridEX1.EndEdit();
                new SqlCommandBuilder(Da);
                Da.Update(Tabela);
                PoZapisie();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (eOkno != null) WelvaNex.UsunOkno(eOkno.Value);
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gridEX1 = new DataGridView();
            this.cmd_Zapisz = new Button();
            this.cmd_Zamknij = new Button();
            this.P_Gorny = new Panel();
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).BeginInit();
            this.SuspendLayout();
            this.P_Gorny.Controls.Add(this.cmd_Zapisz);
            this.P_Gorny.Controls.Add(this.cmd_Zamknij);
            this.P_Gorny.Dock = DockStyle.Top;
            this.P_Gorny.Name = "P_Gorny";
            this.P_Gorny.Size = new Size(800, 40);
            this.cmd_Zapisz.Location = new Point(8, 8);
            this.cmd_Zapisz.Name = "cmd_Zapisz";
            this.cmd_Zapisz.Size = new Size(88, 24);
            this.cmd_Zapisz.Text = "&Zapisz";
            this.cmd_Zapisz.Click += new EventHandler(this.cmd_Zapisz_Click);
            this.cmd_Zamknij.Location = new Point(102, 8);
            this.cmd_Zamknij.Name = "cmd_Zamknij";
            this.cmd_Zamknij.Size = new Size(88, 24);
            this.cmd_Zamknij.Text = "&Zamknij";
            this.cmd_Zamknij.Click += (s, e) => Close();
            this.gridEX1.Dock = DockStyle.Fill;
            this.gridEX1.Name = "gridEX1";
            this.ClientSize = new Size(800, 450);
            this.Controls.Add(this.gridEX1);
            this.Controls.Add(this.P_Gorny);
            this.Name = "frm_Tabela_surowa";
            this.StartPosition = FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
