using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace TalveTec
{
    /// <summary>
    /// Picks one of a contractor's bank accounts in the FK program (by the queries the settlement
    /// windows use); the chosen number, bank and SWIFT go back through the caller's
    /// KontaBankoweDelegate (sKonto, sBank[, sSWIFT]). sOpis and sTytul, when given, tell whom and
    /// what for the transfer is.
    /// </summary>
    public class frm_RachunkiBankowe : Form
    {
        private readonly Delegate del;
        private Label lab_Opis;
        private DataGridView gridEX1;
        private Button cmd_Uzyj;
        private Button cmd_Zamknij;

        public frm_RachunkiBankowe(string sRodzaj, long lIdSlownika, int iTryb, Delegate dDel) : this(sRodzaj, lIdSlownika, iTryb, dDel, "", "")
        {
        }

        public frm_RachunkiBankowe(string sRodzaj, long lIdSlownika, int iTryb, Delegate dDel, string sOpis, string sTytul)
        {
            InitializeComponent();
            del = dDel;
            lab_Opis.Text = sOpis + (sTytul != "" ? Environment.NewLine + sTytul : "");
            string sql = Integracja.ItgWersja > 600
                ? "select a.Id, a.BankName as Symbol, a.AccountNo as Numer, a.Swift_BIC as SWIFT from SSCommon.staccounts a inner join SSCommon.STContractors c on a.BankingInfosGuid=c.BankingInfoGuid inner join "
                  + (Integracja.ItgWersja >= 770 ? "FK." : "SSCommon.") + "fk_kontrahenci_tmp k on k.Id=c.Id where substring(a.AccountName,1,1) <> '#' and a.accountno <> '' and k.Pozycja=@id order by a.id"
                : "select r.symbol as Symbol, r.numer as Numer, '' as SWIFT from dbo.fk_rachunkiKontrahentow r inner join dbo.fk_kontrahenci k on r.kontrahentid = k.id where r.aktywny = 1 and k.id=@id order by r.symbol";
            DataTable dt = new DataTable("Rachunki");
            try
            {
                SqlDataAdapter da = new SqlDataAdapter(sql, WelvaNex.BazaFKCnnStr);
                da.SelectCommand.Parameters.AddWithValue("@id", lIdSlownika);
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            gridEX1.DataSource = dt;
        }

        private void cmd_Uzyj_Click(object sender, EventArgs e)
        {
            if (gridEX1.CurrentRow == null) return;
            DataRow dr = ((DataRowView)gridEX1.CurrentRow.DataBoundItem).Row;
            object[] args = del.Method.GetParameters().Length == 3
                ? new object[] { Convert.ToString(dr["Numer"]), Convert.ToString(dr["Symbol"]), Convert.ToString(dr["SWIFT"]) }
                : new object[] { Convert.ToString(dr["Numer"]), Convert.ToString(dr["Symbol"]) };
            del.Method.Invoke(del.Target, args);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.lab_Opis = new Label();
            this.gridEX1 = new DataGridView();
            this.cmd_Uzyj = new Button();
            this.cmd_Zamknij = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).BeginInit();
            this.SuspendLayout();
            this.lab_Opis.Location = new Point(12, 8);
            this.lab_Opis.Name = "lab_Opis";
            this.lab_Opis.Size = new Size(500, 36);
            this.gridEX1.AllowUserToAddRows = false;
            this.gridEX1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.gridEX1.Location = new Point(12, 48);
            this.gridEX1.Name = "gridEX1";
            this.gridEX1.ReadOnly = true;
            this.gridEX1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridEX1.Size = new Size(500, 200);
            this.gridEX1.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) cmd_Uzyj_Click(s, e); };
            this.cmd_Uzyj.Location = new Point(336, 256);
            this.cmd_Uzyj.Name = "cmd_Uzyj";
            this.cmd_Uzyj.Size = new Size(85, 24);
            this.cmd_Uzyj.Text = "&Użyj";
            this.cmd_Uzyj.Click += new EventHandler(this.cmd_Uzyj_Click);
            this.cmd_Zamknij.DialogResult = DialogResult.Cancel;
            this.cmd_Zamknij.Location = new Point(427, 256);
            this.cmd_Zamknij.Name = "cmd_Zamknij";
            this.cmd_Zamknij.Size = new Size(85, 24);
            this.cmd_Zamknij.Text = "&Zamknij";
            this.CancelButton = this.cmd_Zamknij;
            this.ClientSize = new Size(524, 290);
            this.Controls.AddRange(new Control[] { this.lab_Opis, this.gridEX1, this.cmd_Uzyj, this.cmd_Zamknij });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_RachunkiBankowe";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Rachunki bankowe...";
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
