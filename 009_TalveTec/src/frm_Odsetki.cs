/*
 * A window for editing a list of dated percentage rates held in tbl_Odsetki. The constructor loads
 * the active rows into the "Odsetki" table of Ds, and the grid is bound to that table, so grid
 * edits change its rows. Adding a record or changing a cell turns on cmd_Zapisz, and its Enabled
 * state serves as the unsaved-changes flag that saving, deleting and closing all read. Saving
 * first checks every row with Validacja. ZapisDane then sends the changes through a
 * SqlDataAdapter, using a soft delete for removed rows, and reloads the table.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using Janus.Windows.EditControls;
using Janus.Windows.GridEX;
using System.Runtime.InteropServices;
using Janus.Windows.CalendarCombo;

namespace TalveTec
{
	public class frm_Odsetki : System.Windows.Forms.Form
	{
		private Janus.Windows.GridEX.GridEX gridEX1;
		private System.Windows.Forms.Panel P_Przyciski;
		private Janus.Windows.EditControls.UIButton cmd_Zapisz;
		private Janus.Windows.EditControls.UIButton cmd_Usun;
		private Janus.Windows.EditControls.UIButton cmd_Dodaj;
		private System.Windows.Forms.Label labelInfo;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// The single "Odsetki" table here is shared by loading, validation and saving.
		/// </summary>
		private System.Data.DataSet Ds = new DataSet();

		public static bool LockWindowUpdate(IntPtr hWndLock) { return true; } // user32 is Windows-only: nothing to lock under Mono

   
		public frm_Odsetki()
		{
			InitializeComponent();
			// Registers this window under SlownikOdsetek; Dispose removes that entry through
			// UsunOkno.
			WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.SlownikOdsetek, this);

			Janus.Windows.GridEX.GridEXBuiltInTextList L_TextList = gridEX1.BuiltInTexts;
			L_TextList[Janus.Windows.GridEX.GridEXBuiltInText.ClearValueButton] = "";
			L_TextList[Janus.Windows.GridEX.GridEXBuiltInText.TodayButton] = "Dziś";

			//	
			// Zaczytuje dane
			//
			ZaczytajDane();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			WelvaNex.UsunOkno(WelvaNex.E_Okna.SlownikOdsetek);	
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			Janus.Windows.GridEX.GridEXLayout gridEX1_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_Odsetki));
			this.gridEX1 = new Janus.Windows.GridEX.GridEX();
			this.P_Przyciski = new System.Windows.Forms.Panel();
			this.labelInfo = new System.Windows.Forms.Label();
			this.cmd_Usun = new Janus.Windows.EditControls.UIButton();
			this.cmd_Dodaj = new Janus.Windows.EditControls.UIButton();
			this.cmd_Zapisz = new Janus.Windows.EditControls.UIButton();
			((System.ComponentModel.ISupportInitialize)(this.gridEX1)).BeginInit();
			this.P_Przyciski.SuspendLayout();
			this.SuspendLayout();
			// 
			// gridEX1
			// 
			this.gridEX1.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.True;
			this.gridEX1.AllowColumnDrag = false;
			this.gridEX1.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
			this.gridEX1.AutoEdit = true;
			this.gridEX1.AutomaticSort = false;
			this.gridEX1.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.gridEX1.CardHeaders = false;
			this.gridEX1.ColumnAutoResize = true;
			gridEX1_DesignTimeLayout.LayoutString = resources.GetString("gridEX1_DesignTimeLayout.LayoutString");
			this.gridEX1.DesignTimeLayout = gridEX1_DesignTimeLayout;
			this.gridEX1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridEX1.DynamicFiltering = true;
			this.gridEX1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.gridEX1.GroupByBoxVisible = false;
			this.gridEX1.GroupRowVisualStyle = Janus.Windows.GridEX.GroupRowVisualStyle.UseControlStyle;
			this.gridEX1.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
			this.gridEX1.Location = new System.Drawing.Point(0, 42);
			this.gridEX1.Name = "gridEX1";
			this.gridEX1.Size = new System.Drawing.Size(384, 296);
			this.gridEX1.TabIndex = 11;
			this.gridEX1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
			this.gridEX1.CellValueChanged += new Janus.Windows.GridEX.ColumnActionEventHandler(this.gridEX1_CellValueChanged);
			this.gridEX1.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridEX1_FormattingRow);
			this.gridEX1.AddingRecord += new System.ComponentModel.CancelEventHandler(this.gridEX1_AddingRecord);
			// 
			// P_Przyciski
			// 
			this.P_Przyciski.BackColor = System.Drawing.SystemColors.Window;
			this.P_Przyciski.Controls.Add(this.labelInfo);
			this.P_Przyciski.Controls.Add(this.cmd_Usun);
			this.P_Przyciski.Controls.Add(this.cmd_Dodaj);
			this.P_Przyciski.Controls.Add(this.cmd_Zapisz);
			this.P_Przyciski.Dock = System.Windows.Forms.DockStyle.Top;
			this.P_Przyciski.Location = new System.Drawing.Point(0, 0);
			this.P_Przyciski.Name = "P_Przyciski";
			this.P_Przyciski.Size = new System.Drawing.Size(384, 42);
			this.P_Przyciski.TabIndex = 10;
			// 
			// labelInfo
			// 
			this.labelInfo.Location = new System.Drawing.Point(3, 0);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new System.Drawing.Size(16, 40);
			this.labelInfo.TabIndex = 13;
			// 
			// cmd_Usun
			// 
			this.cmd_Usun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmd_Usun.DisabledImageIndex = 9;
			this.cmd_Usun.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Usun.Image")));
			this.cmd_Usun.Location = new System.Drawing.Point(174, 8);
			this.cmd_Usun.Name = "cmd_Usun";
			this.cmd_Usun.Size = new System.Drawing.Size(104, 24);
			this.cmd_Usun.TabIndex = 12;
			this.cmd_Usun.Text = "&Usuń";
			this.cmd_Usun.ToolTipText = "Usuwa stopę procentową";
			this.cmd_Usun.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.cmd_Usun.Click += new System.EventHandler(this.cmd_Usun_Click);
			// 
			// cmd_Dodaj
			// 
			this.cmd_Dodaj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmd_Dodaj.DisabledImageIndex = 9;
			this.cmd_Dodaj.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Dodaj.Image")));
			this.cmd_Dodaj.Location = new System.Drawing.Point(64, 8);
			this.cmd_Dodaj.Name = "cmd_Dodaj";
			this.cmd_Dodaj.Size = new System.Drawing.Size(104, 24);
			this.cmd_Dodaj.TabIndex = 11;
			this.cmd_Dodaj.Text = "&Dodaj";
			this.cmd_Dodaj.ToolTipText = "Dodaje nową stopę procentową";
			this.cmd_Dodaj.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.cmd_Dodaj.Click += new System.EventHandler(this.cmd_Dodaj_Click);
			// 
			// cmd_Zapisz
			// 
			this.cmd_Zapisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmd_Zapisz.BackColor = System.Drawing.SystemColors.Window;
			this.cmd_Zapisz.Enabled = false;
			this.cmd_Zapisz.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Zapisz.Image")));
			this.cmd_Zapisz.Location = new System.Drawing.Point(284, 8);
			this.cmd_Zapisz.Name = "cmd_Zapisz";
			this.cmd_Zapisz.Size = new System.Drawing.Size(88, 24);
			this.cmd_Zapisz.TabIndex = 9;
			this.cmd_Zapisz.Text = "Zapisz";
			this.cmd_Zapisz.ToolTipText = "Zapisuje ostatnio wprowadzone dane";
			this.cmd_Zapisz.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.cmd_Zapisz.Click += new System.EventHandler(this.cmd_Zapisz_Click);
			// 
			// frm_Odsetki
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(384, 338);
			this.Controls.Add(this.gridEX1);
			this.Controls.Add(this.P_Przyciski);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(400, 376);
			this.Name = "frm_Odsetki";
			this.Text = "Odsetki ustawowe...";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frm_SlownikWalut_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.gridEX1)).EndInit();
			this.P_Przyciski.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Zaczytuje dane z bazy
		/// </summary>
		private void ZaczytajDane()
		{
			string SqlStatement = "";

			// Only rows with akt=1 are loaded, because deleted rows are only flagged with akt=0.
			// Rows are sorted by date.
			SqlStatement = "select k.Id,k.data, k.procent from tbl_Odsetki k "+
				"where k.akt=1 order by data";

			SqlDataAdapter DaPrgDnty = new SqlDataAdapter(SqlStatement,WelvaNex.CurrCnnStr);
			try
			{
				// Clearing first stops a reload from appending the fetched rows after the existing
				// ones.
				this.Ds.Clear();
				DaPrgDnty.Fill(Ds,"Odsetki"); 
				this.gridEX1.DataSource	= Ds;
				this.gridEX1.DataMember	= "Odsetki";
				this.gridEX1.Refresh();
			}
			catch(Exception e)
			{
				//
				// Jeżeli wystąpił błąd wypisz informacje o błedzie
				//
				MessageBox.Show(e.Message);
			}
			finally
			{
				// Fill opens and closes its own connection, so only the adapter needs disposing.
				DaPrgDnty.Dispose();
			}
		}

		private void cmd_Dodaj_Click(object sender, System.EventArgs e)
		{
			// Adding is turned back on here because AddingRecord, Validacja and saving all switch
			// it off. Moving to row -1 and column 1 and focusing the grid lets typing start the
			// new record at once.
			gridEX1.RootTable.AllowAddNew = InheritableBoolean.True;
			gridEX1.Row = -1;
			gridEX1.Col = 1;
			gridEX1.DelayEditionOnClick = true;
			gridEX1.AutoEdit = true;
			gridEX1.EditMode = EditMode.Automatic;
			gridEX1.Focus();

		}

		private void cmd_Usun_Click(object sender, System.EventArgs e)
		{
			if (this.gridEX1.GetRow() == null)
				return;
			// The grid row's DataRow is the bound DataRowView of the Odsetki table.
			DataRowView RowDel = (DataRowView)this.gridEX1.GetRow().DataRow;

			//
			// Potwierdź operację usunięcia
			//
			if(MessageBox.Show("Wybrany rekord zostanie usunięty. Czy kontynuować?","Usuwanie rekordu...",MessageBoxButtons.YesNo)==DialogResult.No)
				return;

			// Delete only marks a loaded row as Deleted, and ZapisDane turns that into akt=0. A
			// row added but not yet saved is removed outright.
			if(RowDel!=null)
				RowDel.Delete();

			this.gridEX1.Refresh();
			// Deleting saves straight away after the confirmation, so any other pending edits are
			// validated and written to the database too; Zapisz stays on if that fails.
			cmd_Zapisz.Enabled  = !Validacja() || !ZapisDane();
		}


		private void gridEX1_AddingRecord(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Only one new record can be entered until it is saved or Dodaj is pressed again.
			gridEX1.RootTable.AllowAddNew = InheritableBoolean.False;
			cmd_Zapisz.Enabled		= true;


		}

		private void gridEX1_CellUpdated(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
		{
			gridEX1.RootTable.AllowAddNew = InheritableBoolean.False;
			cmd_Zapisz.Enabled		= true;
		}

		private bool Validacja()
		{
			gridEX1.RootTable.AllowAddNew = InheritableBoolean.False;

			// Ending edit mode and calling UpdateData commits the cell being typed into the
			// DataSet; otherwise that value would escape the checks below.
			gridEX1.EditMode = EditMode.Off;
			gridEX1.CurrentRow?.EndEdit();
			gridEX1.UpdateData();
			gridEX1.Refresh();
			gridEX1.Refresh();


			// Select() with no filter returns current rows only, so rows marked Deleted are
			// skipped and their values are never read.
			foreach(DataRow Row in Ds.Tables["Odsetki"].Select())
			{
				// A null cell is DBNull, and its ToString() is "", so this also catches cells left
				// empty.
				if (Row["Data"].ToString()=="")
				{
					MessageBox.Show("Pole data nie zostało prawidłowo wypełnione.", "Zapis odsetek...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return false;
				}

				if (Row["Procent"].ToString()=="")
				{
					MessageBox.Show("Pole procent nie zostało prawidłowo wypełnione.", "Zapis odsetek...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return false;
				}
				// A negative number is detected by its text form, e.g. -1.5 gives "-1.5", whose
				// first character is "-". Checking stops at the first bad row.
				if (Row["Procent"].ToString().Substring(0,1)=="-")
				{
					MessageBox.Show("Pole procent nie może być wartością ujemną.", "Zapis odsetek...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return false;
				}
				
			}

			return true;

		}

		private void cmd_Zapisz_Click(object sender, System.EventArgs e)
		{
			gridEX1.RootTable.AllowAddNew = InheritableBoolean.False;

			gridEX1.EditMode = EditMode.Off;
			
			if (Validacja())
			{

				// The button is turned off only after a successful save, so a failed validation or
				// save leaves the changes flagged as unsaved.
				if (ZapisDane())
				{
					cmd_Zapisz.Enabled	  = false;
				}
			}


		}

		/// <summary>
		/// Zapisuje dane
		/// </summary>
		private bool ZapisDane()
		{
			//
			// Wstaw kursor klepsydry
			//
			Kursorek2 CurKursorek2 = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT,this);

			this.gridEX1.Refresh();

			bool RetValue = false;
			try
			{
				string SqlStatement = "";

				// This query is used only for the reload after Update. It has no ORDER BY, so
				// reloaded rows come back in the order the database returns them.
				SqlStatement =
					"select k.Id, k.data,k.procent from tbl_Odsetki k "+					"where k.akt=1";

				SqlDataAdapter DaKalendarzWalut = new SqlDataAdapter(SqlStatement,WelvaNex.CurrCnnStr);

				SqlConnection cn = new SqlConnection(WelvaNex.CurrCnnStr);
				cn.Open();
				
				SqlCommand insertCommand = new SqlCommand();
				insertCommand.CommandText = "INSERT INTO tbl_Odsetki (Data,Procent) VALUES (@Data,@Procent);";
				insertCommand.Parameters.Add(new SqlParameter("@Data", SqlDbType.SmallDateTime,4,"data"));
				insertCommand.Parameters.Add(new SqlParameter("@Procent", SqlDbType.Float,8,"procent"));
				insertCommand.Connection = cn;
				DaKalendarzWalut.InsertCommand =insertCommand ;
				
				
				SqlCommand updateCommand = new SqlCommand();
				updateCommand.CommandText = "UPDATE  tbl_Odsetki SET Data = @Data,Procent = @procent WHERE Id = @Original_Id;";
				updateCommand.Parameters.Add(new SqlParameter("@Data", SqlDbType.SmallDateTime,4,"data"));
				updateCommand.Parameters.Add(new SqlParameter("@Procent", SqlDbType.Float,8,"procent"));
				// Reading the Original version of Id makes the update target the row as it was
				// loaded.
				updateCommand.Parameters.Add(new SqlParameter("@Original_Id", SqlDbType.Int, 4,  System.Data.ParameterDirection.Input,false,(System.Byte) (0),(System.Byte) (0), "Id", System.Data.DataRowVersion.Original,null));
				updateCommand.Connection = cn;
				DaKalendarzWalut.UpdateCommand = updateCommand;
				
				SqlCommand deleteCommand = new SqlCommand();
				
				// Deletion is a soft delete: akt is set to 0, so the row drops out of later loads
				// but stays in the table.
				deleteCommand.CommandText = "UPDATE  tbl_Odsetki  SET akt = 0  WHERE Id = @Original_Id;";
				deleteCommand.Parameters.Add(new SqlParameter("@Original_Id", SqlDbType.Int,4,System.Data.ParameterDirection.Input,false,(System.Byte) (0),(System.Byte) (0),"Id",System.Data.DataRowVersion.Original,null));
				deleteCommand.Connection = cn;
				DaKalendarzWalut.DeleteCommand = deleteCommand;
				
				// Update picks the insert, update or delete command from each row's state. Any SQL
				// error goes to the catch, so the method returns false.
				DaKalendarzWalut.Update(this.Ds,"Odsetki");

				if (Ds.Tables["Odsetki"]!= null)
				{
					// The table is reloaded so that inserted rows get their database Id, which
					// later update and soft-delete commands rely on.
					Ds.Tables["Odsetki"].Rows.Clear();
				}
				DaKalendarzWalut.Fill(Ds,"Odsetki");

				insertCommand.Dispose();updateCommand.Dispose();deleteCommand.Dispose();
				cn.Close();cn.Dispose();
				DaKalendarzWalut.Dispose();
				RetValue = true;
			}
			catch(Exception e)
			{
				//
				// Jeżeli wystąpił błąd wypisz informacje o błędzie
				//
				MessageBox.Show(e.Message);
			}
			finally
			{
				//
				// Usuń kursor klepsydry
				//
				CurKursorek2.ZerujKursor(this);
				CurKursorek2 = null;
			}


		
			return RetValue;
		}


		private void frm_SlownikWalut_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// An enabled Zapisz means there are unsaved edits. Answering No closes the window
			// without saving; answering Yes saves, and a failed validation or save cancels the
			// close.
			if (this.cmd_Zapisz.Enabled == true)
			{
				if (MessageBox.Show("Istnieją niezapisane dane. Czy zapisać?",
					"Uwaga...",
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Warning)==DialogResult.No)
					return;

				gridEX1.RootTable.AllowAddNew = InheritableBoolean.False;

				gridEX1.EditMode = EditMode.Off;
				if (!this.Validacja() || !this.ZapisDane())
				{
					e.Cancel = true;
				}
			}
		}

		

		private void gridEX1_TextChanged(object sender, System.EventArgs e)
		{
			cmd_Zapisz.Enabled = true;
		}

		private void gridEX1_CellValueChanged(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
		{
			cmd_Zapisz.Enabled = true;
		}
		private void gridEX1_FormattingRow(object sender, RowLoadEventArgs e)
		{
			return;
		}

	}
}
