/*
 * Lets the user pick one of the company bank accounts they are permitted to use and hands its id
 * back to the caller. The constructor fills the combo from a query joining active systems, account
 * mappings and the current user's permissions, then preselects the account flagged as default if
 * it is in that list. Each change of the combo's value looks the row up in the shared DataSet
 * table, shows its account number and symbol, and stores its id in IdKonta. The select button
 * closes with OK and the cancel button closes with Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Net.NetworkInformation;

namespace TalveTec
{
	public class frm_KontaFirmy : System.Windows.Forms.Form
	{
		/// <summary>
		/// Id of the account last shown in the labels; stays 0 until a value change finds a
		/// matching row.
		/// </summary>
		public int IdKonta;

		private Janus.Windows.GridEX.EditControls.MultiColumnCombo CmbKonto;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lbl_Bank;
		private System.Windows.Forms.Label lbl_Konto;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Data.SqlClient.SqlDataAdapter Da = new System.Data.SqlClient.SqlDataAdapter();
		/// <summary>
		/// Holds the table "DostepneKontoBankoweFirmy", which both the loader and the ValueChanged
		/// handler read by that name.
		/// </summary>
		private System.Data.DataSet Ds = new System.Data.DataSet();

		private Janus.Windows.EditControls.UIButton cmd_Wczytaj;
		private Janus.Windows.EditControls.UIButton cmd_Zamknij;
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components = null;

		public frm_KontaFirmy()
		{
			InitializeComponent();

			ZaladujDostepneKontoBankoweFirmy();
		}

		private void ZaladujDostepneKontoBankoweFirmy()
		{
			CmbKonto.DataSource = null;
			CmbKonto.Clear();

			string SQLString = "";
			int LastIndex = CmbKonto.SelectedIndex;
			object LastValue = null;

			if (LastIndex > -1)
			{
				LastValue = CmbKonto.SelectedIndex;
			}

			#region SQLString (zapytanie SQL)

			// Display text joins system name, account and symbol, e.g. "A", "123", "X" gives "A
			// (123) - X". Only rows with an active mapping and system, permission 1 for the
			// current user and SplitPayment not 1 are returned.
			SQLString = "Select s.nazwa +'  (' + m.konto +') - ' + m.symbol as nazwa  ,s.nazwa as KontoNazwa, s.nazwa +'  (' + m.konto +') - ' + m.symbol as PelnaNazwa,s.skrot, m.symbol, m.id as id , m.konto, m.bank, m.domyslny,s.id as IdSystemu " +
						"from tbl_WybraneSystemy s " +
						"inner join tbl_mapowaniekont m on s.id = m.idsystem " +
						"inner join tbl_UzytkownicyMapowanieKont k on m.id=k.IdKonta and m.akt = 1 and s.akt = 1 and k.idUzytkownika =" + DaneUsera.Id.ToString() + " and k.uprawnienie = 1 and m.SplitPayment != 1 " +
						"order by Nazwa";

			#endregion

			SqlDataAdapter Da = new SqlDataAdapter(SQLString, WelvaNex.CurrCnnStr);

			try
			{
				if (Ds.Tables["DostepneKontoBankoweFirmy"] != null)
				{
					// Emptying the rows before Fill keeps a reload from appending duplicates.
					Ds.Tables["DostepneKontoBankoweFirmy"].Rows.Clear();
				}

				Da.Fill(Ds, "DostepneKontoBankoweFirmy");

				CmbKonto.DataSource = Ds.Tables["DostepneKontoBankoweFirmy"].DefaultView;
				CmbKonto.DataMember = "DostepneKontoBankoweFirmy";
				CmbKonto.DisplayMember = "nazwa";
				CmbKonto.ValueMember = "id";

				if (LastIndex > -1)
				{
					CmbKonto.SelectedItem = LastValue;
				}

				CmbKonto.DataSource = Ds.Tables["DostepneKontoBankoweFirmy"];
				CmbKonto.DataMember = "DostepneKontoBankoweFirmy";
				CmbKonto.DisplayMember = "nazwa";
				CmbKonto.ValueMember = "id";

				// If the default account is not among the user's rows, the Select finds nothing
				// and no account is preselected.
				string domyslny_id_konta = WelvaNex.DajWartosc("select id from tbl_MapowanieKont where domyslny = 1");

				DataRow[] rows = Ds.Tables["DostepneKontoBankoweFirmy"].Select("id = " + domyslny_id_konta);

				if (rows.Length > 0)
					CmbKonto.Value = Convert.ToInt32(rows[0]["id"]);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Podczas pobierania listy systemów bankowych wystąpiły błędy (" + ex.Message + ")!", "Przelewy...", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				Da.Dispose();
			}
		}

		private void cmd_Zamknij_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			Close();
		}

		private void CmbKonto_ValueChanged(object sender, System.EventArgs e)
		{
			// A null value becomes 0 so the filter expression stays well formed; a value with no
			// matching row leaves the labels and IdKonta unchanged.
			if (CmbKonto.Value == null)
			{
				CmbKonto.Value = 0;
			}

			DataRow[] wybrane = Ds.Tables["DostepneKontoBankoweFirmy"].Select("id=" + CmbKonto.Value?.ToString());

			if (wybrane.Length == 0)
				return;

			lbl_Konto.Text = wybrane[0]["Konto"].ToString();
			lbl_Bank.Text = wybrane[0]["Symbol"].ToString();

			IdKonta = (int)wybrane[0]["id"];
		}

		private void cmd_Wczytaj_Click(object sender, System.EventArgs e)
		{
			// Sets OK explicitly, since the designer gives this button Cancel.
			this.DialogResult = DialogResult.OK;
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Janus.Windows.GridEX.GridEXLayout CmbKonto_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_KontaFirmy));
			this.CmbKonto = new Janus.Windows.GridEX.EditControls.MultiColumnCombo();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lbl_Bank = new System.Windows.Forms.Label();
			this.lbl_Konto = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.cmd_Wczytaj = new Janus.Windows.EditControls.UIButton();
			this.cmd_Zamknij = new Janus.Windows.EditControls.UIButton();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.CmbKonto)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// CmbKonto
			// 
			this.CmbKonto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			CmbKonto_DesignTimeLayout.LayoutString = resources.GetString("CmbKonto_DesignTimeLayout.LayoutString");
			this.CmbKonto.DesignTimeLayout = CmbKonto_DesignTimeLayout;
			this.CmbKonto.DisabledBackColor = System.Drawing.SystemColors.Control;
			this.CmbKonto.Location = new System.Drawing.Point(21, 24);
			this.CmbKonto.Name = "CmbKonto";
			this.CmbKonto.SelectedIndex = -1;
			this.CmbKonto.SelectedItem = null;
			this.CmbKonto.Size = new System.Drawing.Size(606, 20);
			this.CmbKonto.TabIndex = 1021;
			this.CmbKonto.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
			this.CmbKonto.ValueChanged += new System.EventHandler(this.CmbKonto_ValueChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(18, 54);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 13);
			this.label1.TabIndex = 1024;
			this.label1.Text = "Konto";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(18, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(32, 13);
			this.label3.TabIndex = 1025;
			this.label3.Text = "Bank";
			// 
			// lbl_Bank
			// 
			this.lbl_Bank.AutoSize = true;
			this.lbl_Bank.Location = new System.Drawing.Point(127, 80);
			this.lbl_Bank.Name = "lbl_Bank";
			this.lbl_Bank.Size = new System.Drawing.Size(10, 13);
			this.lbl_Bank.TabIndex = 1027;
			this.lbl_Bank.Text = "-";
			// 
			// lbl_Konto
			// 
			this.lbl_Konto.AutoSize = true;
			this.lbl_Konto.Location = new System.Drawing.Point(127, 54);
			this.lbl_Konto.Name = "lbl_Konto";
			this.lbl_Konto.Size = new System.Drawing.Size(10, 13);
			this.lbl_Konto.TabIndex = 1026;
			this.lbl_Konto.Text = "-";
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.CmbKonto);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.lbl_Bank);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.lbl_Konto);
			this.groupBox2.Location = new System.Drawing.Point(12, 12);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(661, 103);
			this.groupBox2.TabIndex = 1033;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Konto bankowe";
			// 
			// cmd_Wczytaj
			// 
			this.cmd_Wczytaj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmd_Wczytaj.BackColor = System.Drawing.SystemColors.Window;
			this.cmd_Wczytaj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmd_Wczytaj.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Wczytaj.Image")));
			this.cmd_Wczytaj.Location = new System.Drawing.Point(679, 15);
			this.cmd_Wczytaj.Name = "cmd_Wczytaj";
			this.cmd_Wczytaj.Size = new System.Drawing.Size(134, 54);
			this.cmd_Wczytaj.TabIndex = 1034;
			this.cmd_Wczytaj.Text = "Wybierz";
			this.cmd_Wczytaj.ToolTipText = "Wybierz";
			this.cmd_Wczytaj.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.cmd_Wczytaj.Click += new System.EventHandler(this.cmd_Wczytaj_Click);
			// 
			// cmd_Zamknij
			// 
			this.cmd_Zamknij.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmd_Zamknij.BackColor = System.Drawing.SystemColors.Window;
			this.cmd_Zamknij.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmd_Zamknij.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Zamknij.Image")));
			this.cmd_Zamknij.Location = new System.Drawing.Point(679, 84);
			this.cmd_Zamknij.Name = "cmd_Zamknij";
			this.cmd_Zamknij.Size = new System.Drawing.Size(134, 31);
			this.cmd_Zamknij.TabIndex = 1020;
			this.cmd_Zamknij.Text = "&Anuluj";
			this.cmd_Zamknij.ToolTipText = "Zamyka okno";
			this.cmd_Zamknij.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.cmd_Zamknij.Click += new System.EventHandler(this.cmd_Zamknij_Click);
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 60000;
			// 
			// frm_KontaFirmy
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.ClientSize = new System.Drawing.Size(825, 165);
			this.Controls.Add(this.cmd_Wczytaj);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.cmd_Zamknij);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frm_KontaFirmy";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Konta bankowe firmy";
			((System.ComponentModel.ISupportInitialize)(this.CmbKonto)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
