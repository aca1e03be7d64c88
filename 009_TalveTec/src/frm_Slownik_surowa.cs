using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace TalveTec
{
    /// <summary>
    /// Base of the FK dictionary pickers (frm_Kontrahenci, frm_Pracownicy, frm_Urzedy, frm_Rachunki,
    /// frm_Slowniki), laid out as frm_PlanKont: param = { bool Uzyj, long id to show, Delegate
    /// taking the picked row, string info, ..., bool multiselect }. The picked row goes back
    /// through the delegate: (ref DataRow, string rodzaj), (string nazwa, int id) or (string id).
    /// </summary>
    public class frm_Slownik_surowa : Form
    {
        protected Panel P_Gorny;
        protected Label label1;
        protected TextBox txt_Szukaj;
        protected Button cmd_Uzyj;
        protected Button cmd_Zamknij;
        protected DataGridView gridEX1;
        protected StatusStrip StatusBar1;
        protected ToolStripStatusLabel lbl_Status;
        protected ToolStripProgressBar ProgressBar;

        protected DataSet Ds = new DataSet();
        protected bool b_Uzyj = false;
        protected long lAktRecord = 0;
        protected Delegate D_Uzyj = null;
        protected string sInfo = "";
        protected bool bMultiSelect = false;
        protected string sRodzaj = "";
        protected string sTabela = "";
        private readonly WelvaNex.E_Okna? eOkno;

        public delegate void ProgressDelegate(long max, long wartosc, bool visible);

        protected frm_Slownik_surowa()
        {
            InitializeComponent();
        }

        protected frm_Slownik_surowa(object[] param, WelvaNex.E_Okna? okno, string tytul, string rodzaj, string tabela) : this()
        {
            eOkno = okno;
            if (okno != null) WelvaNex.ZapiszUchwytOkna(okno.Value, this);
            Text = tytul;
            label1.Text = tytul;
            sRodzaj = rodzaj;
            sTabela = tabela;
            Przelacz(param);
        }

        public void Przelacz(object[] param)
        {
            b_Uzyj = param.Length > 0 && param[0] is bool && (bool)param[0];
            lAktRecord = param.Length > 1 ? Convert.ToInt64(param[1]) : 0;
            D_Uzyj = param.Length > 2 ? param[2] as Delegate : null;
            sInfo = param.Length > 3 ? param[3] as string ?? "" : "";
            bMultiSelect = param.Length > 5 && param[5] is bool && (bool)param[5];
            gridEX1.MultiSelect = bMultiSelect;
            cmd_Uzyj.Visible = D_Uzyj != null;
            if (sInfo != "" && !sInfo.Contains("=")) lbl_Status.Text = sInfo;
            PokazWybrany();
        }

        /// <summary>Reads the rows into Ds.Tables[sTabela]; each picker fills it from the FK database.</summary>
        protected virtual void ZaladujDane()
        {
        }

        protected void Postep(long max, long wartosc, bool visible)
        {
            ProgressBar.Visible = visible;
            ProgressBar.Maximum = (int)Math.Max(max, 1);
            ProgressBar.Value = (int)Math.Min(Math.Max(wartosc, 0), ProgressBar.Maximum);
            StatusBar1.Refresh();
        }

        protected void Zaladuj()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (Ds.Tables[sTabela] == null || Ds.Tables[sTabela].Rows.Count == 0) ZaladujDane();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            if (Ds.Tables[sTabela] != null)
            {
                gridEX1.DataSource = new DataView(Ds.Tables[sTabela]);
                if (gridEX1.Columns["MultiselectKH"] != null) gridEX1.Columns["MultiselectKH"].Visible = false;
            }
            lbl_Status.Text = (sInfo != "" && !sInfo.Contains("=") ? sInfo + "  " : "") + "Pozycji: " + gridEX1.Rows.Count;
            PokazWybrany();
            Cursor.Current = Cursors.Default;
        }

        private void PokazWybrany()
        {
            foreach (DataGridViewRow row in gridEX1.Rows)
                if (lAktRecord != 0 && Convert.ToString(((DataRowView)row.DataBoundItem)["Id"]) == lAktRecord.ToString())
                {
                    gridEX1.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                    break;
                }
        }

        private void txt_Szukaj_TextChanged(object sender, EventArgs e)
        {
            DataView dv = gridEX1.DataSource as DataView;
            if (dv == null) return;
            string tekst = txt_Szukaj.Text.Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]");
            dv.RowFilter = tekst == "" ? "" : string.Join(" or ", dv.Table.Columns.Cast<DataColumn>()
                .Where(c => c.DataType == typeof(string)).Select(c => "[" + c.ColumnName + "] like '%" + tekst + "%'"));
        }

        /// <summary>Hands the picked row to the caller's delegate, in the form that delegate takes.</summary>
        protected void Wybierz(DataRow dr)
        {
            ParameterInfo[] p = D_Uzyj.Method.GetParameters();
            object[] args;
            if (p.Length == 2 && p[0].ParameterType == typeof(DataRow).MakeByRefType()) args = new object[] { dr, sRodzaj };
            else if (p.Length == 2) args = new object[] { Convert.ToString(dr.Table.Columns.Contains("Nazwa") ? dr["Nazwa"] : dr[1]), Convert.ToInt32(dr["Id"]) };
            else args = new object[] { Convert.ToString(dr["Id"]) };
            D_Uzyj.Method.Invoke(D_Uzyj.Target, args);
        }

        private void cmd_Uzyj_Click(object sender, EventArgs e)
        {
            if (D_Uzyj == null || gridEX1.CurrentRow == null) return;
            var wybrane = gridEX1.SelectedRows.Cast<DataGridViewRow>().Select(r => ((DataRowView)r.DataBoundItem).Row).ToList();
            DataRow biezacy = ((DataRowView)gridEX1.CurrentRow.DataBoundItem).Row;
            if (!wybrane.Contains(biezacy)) wybrane.Insert(0, biezacy);
            if (bMultiSelect) WelvaNex.sDsKh = string.Join(",", wybrane.Select(r => Convert.ToString(r["Id"])));
            else if (this is frm_Kontrahenci) WelvaNex.sDsKh = "";
            Wybierz(biezacy);
            DialogResult = DialogResult.OK;
            WelvaNex.ParametrArray = new object[] { DialogResult.OK };
            Close();
        }

        private void cmd_Zamknij_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void gridEX1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && D_Uzyj != null) cmd_Uzyj_Click(sender, e);
        }

        private void frm_Slownik_surowa_Load(object sender, EventArgs e)
        {
            Zaladuj();
        }

        protected override void Dispose(bool disposing)
        {
            if (eOkno != null) WelvaNex.UsunOkno(eOkno.Value);
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.P_Gorny = new Panel();
            this.label1 = new Label();
            this.txt_Szukaj = new TextBox();
            this.cmd_Uzyj = new Button();
            this.cmd_Zamknij = new Button();
            this.gridEX1 = new DataGridView();
            this.StatusBar1 = new StatusStrip();
            this.lbl_Status = new ToolStripStatusLabel();
            this.ProgressBar = new ToolStripProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).BeginInit();
            this.P_Gorny.SuspendLayout();
            this.SuspendLayout();
            // 
            // P_Gorny
            // 
            this.P_Gorny.Controls.Add(this.label1);
            this.P_Gorny.Controls.Add(this.txt_Szukaj);
            this.P_Gorny.Controls.Add(this.cmd_Uzyj);
            this.P_Gorny.Controls.Add(this.cmd_Zamknij);
            this.P_Gorny.Dock = DockStyle.Top;
            this.P_Gorny.Name = "P_Gorny";
            this.P_Gorny.Size = new Size(752, 43);
            // 
            // label1
            // 
            this.label1.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold);
            this.label1.Location = new Point(5, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(300, 24);
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txt_Szukaj
            // 
            this.txt_Szukaj.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.txt_Szukaj.Location = new Point(315, 11);
            this.txt_Szukaj.Name = "txt_Szukaj";
            this.txt_Szukaj.Size = new Size(220, 20);
            this.txt_Szukaj.TextChanged += new EventHandler(this.txt_Szukaj_TextChanged);
            // 
            // cmd_Uzyj
            // 
            this.cmd_Uzyj.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmd_Uzyj.Location = new Point(545, 9);
            this.cmd_Uzyj.Name = "cmd_Uzyj";
            this.cmd_Uzyj.Size = new Size(104, 24);
            this.cmd_Uzyj.Text = "&Użyj";
            this.cmd_Uzyj.Click += new EventHandler(this.cmd_Uzyj_Click);
            // 
            // cmd_Zamknij
            // 
            this.cmd_Zamknij.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmd_Zamknij.DialogResult = DialogResult.Cancel;
            this.cmd_Zamknij.Location = new Point(655, 9);
            this.cmd_Zamknij.Name = "cmd_Zamknij";
            this.cmd_Zamknij.Size = new Size(88, 24);
            this.cmd_Zamknij.Text = "&Zamknij";
            this.cmd_Zamknij.Click += new EventHandler(this.cmd_Zamknij_Click);
            // 
            // gridEX1
            // 
            this.gridEX1.AllowUserToAddRows = false;
            this.gridEX1.AllowUserToDeleteRows = false;
            this.gridEX1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.gridEX1.Dock = DockStyle.Fill;
            this.gridEX1.Name = "gridEX1";
            this.gridEX1.ReadOnly = true;
            this.gridEX1.RowHeadersVisible = false;
            this.gridEX1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridEX1.CellDoubleClick += new DataGridViewCellEventHandler(this.gridEX1_CellDoubleClick);
            // 
            // StatusBar1
            // 
            this.ProgressBar.Visible = false;
            this.lbl_Status.Spring = true;
            this.lbl_Status.TextAlign = ContentAlignment.MiddleLeft;
            this.StatusBar1.Items.AddRange(new ToolStripItem[] { this.lbl_Status, this.ProgressBar });
            this.StatusBar1.Name = "StatusBar1";
            // 
            // frm_Slownik_surowa
            // 
            this.CancelButton = this.cmd_Zamknij;
            this.ClientSize = new Size(752, 414);
            this.Controls.Add(this.gridEX1);
            this.Controls.Add(this.StatusBar1);
            this.Controls.Add(this.P_Gorny);
            this.MinimumSize = new Size(600, 300);
            this.Name = "frm_Slownik_surowa";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.frm_Slownik_surowa_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).EndInit();
            this.P_Gorny.ResumeLayout(false);
            this.P_Gorny.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
