/*
 * Shows the active rows of tbl_KontoSIEvvania in a grid for editing, each pairing an account Id
 * from tbl_MapowanieKont with the name of a stored procedure. The grid is bound to the in-memory
 * table "Konta". The constructor calls ZaczytajDane, which loads that table and fills two lookup
 * tables that drive the Konto and SI drop-downs. Edits stay in the DataSet until Validacja passes
 * and ZapisDane writes inserts, updates and soft deletes through a SqlDataAdapter, then reloads
 * the table. The Enabled state of cmd_Zapisz acts as the unsaved-changes flag: edit events turn it
 * on, a successful save turns it off, and closing the form while it is on asks whether to save.
 */
#region using declarations
using Janus.Windows.GridEX;
using Janus.Windows.UI.Dock;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Xml.Serialization;
using TalveTec;
using System.Data.SqlClient;
using System.ServiceModel;
#endregion using declarations

namespace Evvania
{
	/// <summary>
	/// Słownik przypisania kont bankowych do procedur obsługi operacji.
	/// </summary>
	public class frm_KontoSI: System.Windows.Forms.Form
	{
		#region deklaracje uzywanych kontrolek
		private Janus.Windows.GridEX.GridEX gridEX1;		//deklaracja kontrolki
		private System.Windows.Forms.Panel P_Przyciski;		//deklaracja kontrolki
        private Janus.Windows.EditControls.UIButton cmd_Zapisz;
        private Janus.Windows.EditControls.UIButton cmd_Usun;
        private Janus.Windows.EditControls.UIButton cmd_Dodaj;
        private System.ComponentModel.IContainer components = null;
        private Label labelInfo;

        public static bool LockWindowUpdate(IntPtr hWndLock) { return true; } // user32 is Windows-only: nothing to lock under Mono

        #endregion
        #region Zmienne
        /// <summary>
        /// Holds "Konta", which is bound to the grid and saved, plus the lookup tables
        /// "KontaBankowe" and "SI", which feed the column value lists.
        /// </summary>
        private System.Data.DataSet Ds = new DataSet();
		#endregion
		#region Deklaracje zmiennych
		/// <summary>
		/// SQL Server connection string passed to the constructor and used by every load and save.
		/// </summary>
		private string CurrCnnStr = "";
		#endregion

		/// <summary>
		/// InitializeComponent must run before ZaczytajDane, because loading binds the grid and
		/// looks up its RootTable columns.
		/// </summary>
		public frm_KontoSI( string _sConNB)
		{
			CurrCnnStr = _sConNB;
			InitializeComponent();
			ZaczytajDane();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            Janus.Windows.GridEX.GridEXLayout gridEX1_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_KontoSI));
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
            this.gridEX1.BorderStyle = Janus.Windows.GridEX.BorderStyle.FixedSingle;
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
            this.gridEX1.Size = new System.Drawing.Size(735, 296);
            this.gridEX1.TabIndex = 11;
            this.gridEX1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.gridEX1.CellValueChanged += new Janus.Windows.GridEX.ColumnActionEventHandler(this.gridEX1_CellValueChanged);
            this.gridEX1.EditingCell += new Janus.Windows.GridEX.EditingCellEventHandler(this.gridEX1_EditingCell);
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
            this.P_Przyciski.Size = new System.Drawing.Size(735, 42);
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
            this.cmd_Usun.Location = new System.Drawing.Point(525, 8);
            this.cmd_Usun.Name = "cmd_Usun";
            this.cmd_Usun.Size = new System.Drawing.Size(104, 24);
            this.cmd_Usun.TabIndex = 12;
            this.cmd_Usun.Text = "&Usuń";
            this.cmd_Usun.ToolTipText = "Usuwa wskazany rekord";
            this.cmd_Usun.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_Usun.Click += new System.EventHandler(this.cmd_Usun_Click);
            // 
            // cmd_Dodaj
            // 
            this.cmd_Dodaj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Dodaj.DisabledImageIndex = 9;
            this.cmd_Dodaj.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Dodaj.Image")));
            this.cmd_Dodaj.Location = new System.Drawing.Point(415, 8);
            this.cmd_Dodaj.Name = "cmd_Dodaj";
            this.cmd_Dodaj.Size = new System.Drawing.Size(104, 24);
            this.cmd_Dodaj.TabIndex = 11;
            this.cmd_Dodaj.Text = "&Dodaj";
            this.cmd_Dodaj.ToolTipText = "Dodaje nowy etap";
            this.cmd_Dodaj.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_Dodaj.Click += new System.EventHandler(this.cmd_Dodaj_Click);
            // 
            // cmd_Zapisz
            // 
            this.cmd_Zapisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Zapisz.BackColor = System.Drawing.SystemColors.Window;
            this.cmd_Zapisz.Enabled = false;
            this.cmd_Zapisz.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Zapisz.Image")));
            this.cmd_Zapisz.Location = new System.Drawing.Point(635, 8);
            this.cmd_Zapisz.Name = "cmd_Zapisz";
            this.cmd_Zapisz.Size = new System.Drawing.Size(88, 24);
            this.cmd_Zapisz.TabIndex = 9;
            this.cmd_Zapisz.Text = "Zapisz";
            this.cmd_Zapisz.ToolTipText = "Zapisuje ostatnio wprowadzone dane";
            this.cmd_Zapisz.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_Zapisz.Click += new System.EventHandler(this.cmd_Zapisz_Click);
            // 
            // frm_KontoSI
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(735, 338);
            this.Controls.Add(this.gridEX1);
            this.Controls.Add(this.P_Przyciski);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(400, 376);
            this.Name = "frm_KontoSI";
            this.Text = "Słownik przypisania kont bankowych do operacji...";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frm_Etapy_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).EndInit();
            this.P_Przyciski.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

	
		/// <summary>
		/// One adapter runs three queries in turn by swapping its command text, and each Fill opens
		/// and closes the connection itself. On an error a message box is shown and the grid keeps
		/// whatever was loaded before the failure. The adapter is disposed in finally.
		/// </summary>
		private void ZaczytajDane()
		{
			string SQL = "";
            SQL = "select id, konto, SI from tbl_KontoSIEvvania where akt=1 ";

			SqlDataAdapter Da = new SqlDataAdapter(SQL, CurrCnnStr);
			try
			{
				Ds.Clear();
				Da.Fill(Ds, "Konta");
				//ustawienia gridex'a
				gridEX1.DataSource = Ds;
				gridEX1.DataMember = "Konta";
				gridEX1.Refresh();
                //standardowe konta bankowe
                Da.SelectCommand.CommandText = "select Id, OdpowiednikTekstowy as Konto from dbo.tbl_MapowanieKont where Akt = 1 order by konto";
                Da.Fill(Ds, "KontaBankowe");

                // The Konto column stores an Id from tbl_MapowanieKont, and the value list shows
                // that Id's OdpowiednikTekstowy text, for example a stored 7 is displayed as the
                // text of the mapping row with Id 7.
                Janus.Windows.GridEX.GridEXColumn columnK = gridEX1.RootTable.Columns["Konto"];
                columnK.HasValueList = true;
                GridEXValueListItemCollection vliK = columnK.ValueList;
                vliK.PopulateValueList(Ds.Tables["KontaBankowe"].DefaultView, "Id", "Konto");


                // Offered procedures are read from the database catalog: every stored procedure
                // whose name starts with _sp_EvvaniaSI, shown with that prefix removed. The full
                // name is what gets stored in the SI column.
                Da.SelectCommand.CommandText = "select name as SI, REPLACE(name, '_sp_EvvaniaSI', '') as Opis from sys.all_objects where name like '_sp_EvvaniaSI%' and type_desc = 'SQL_STORED_PROCEDURE'";
				Da.Fill(Ds, "SI");
                Janus.Windows.GridEX.GridEXColumn column = gridEX1.RootTable.Columns["SI"];
				column.HasValueList = true;
				GridEXValueListItemCollection vli = column.ValueList;
				vli.PopulateValueList(Ds.Tables["SI"].DefaultView, "SI", "Opis");


            }
			catch(System.Exception excep)
			{
				System.Windows.Forms.MessageBox.Show(excep.Message);
			}
			finally
			{
				Da.Dispose();
			}
		}

		/// <summary>
		/// Turns add-new back on for the root table, sets the current position to row -1, column 1,
		/// and gives the grid focus. gridEX1_AddingRecord turns add-new off again once a record is
		/// started.
		/// </summary>
		private void cmd_Dodaj_Click(object sender, System.EventArgs e)
		{
			gridEX1.RootTable.AllowAddNew = InheritableBoolean.True;
			gridEX1.Row = -1;
			gridEX1.Col = 1;
			gridEX1.DelayEditionOnClick = true;
			gridEX1.AutoEdit = true;
			gridEX1.Focus();
		}

		private void cmd_Usun_Click(object sender, System.EventArgs e)
		{
			// With no current row there is nothing to delete, so the handler returns before asking
			// the user.
			if(gridEX1.GetRow() == null) return;
			System.Data.DataRowView row = (System.Data.DataRowView)gridEX1.GetRow().DataRow;
			if(System.Windows.Forms.MessageBox.Show("Wybrany rekord zostanie usunięty. Czy kontynuować?", "Usuwanie rekordu...", MessageBoxButtons.YesNo) == DialogResult.No) return;
			// The deletion is saved straight away, after Validacja; any other pending edits are
			// written in the same save.
			if(row!=null) row.Delete();
			gridEX1.Refresh();
			// Stays on if the check or the save failed, so closing the form still asks about the
			// unsaved changes.
			cmd_Zapisz.Enabled = !(Validacja() && ZapisDane());
		}

		/// <summary>
		/// Starting a new record closes add-new, so each further row needs another press of Dodaj,
		/// and marks the data as unsaved.
		/// </summary>
		private void gridEX1_AddingRecord(object sender, System.ComponentModel.CancelEventArgs e)
		{
			gridEX1.RootTable.AllowAddNew = InheritableBoolean.False;
			cmd_Zapisz.Enabled = true;
		}

		/// <summary>
		/// Same effect as gridEX1_AddingRecord, but triggered by a cell update: it closes add-new
		/// and enables saving.
		/// </summary>
		private void gridEX1_CellUpdated(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
		{
			gridEX1.RootTable.AllowAddNew = InheritableBoolean.False;
			cmd_Zapisz.Enabled = true;
		}

		/// <summary>
		/// Returns false at the first rule a row breaks and shows a message. The rules are that
		/// Konto must be filled, SI must be filled, and Konto must be unique among current rows.
		/// </summary>
		private bool Validacja()
		{
			gridEX1.RootTable.AllowAddNew = InheritableBoolean.False;
			// EndEdit and UpdateData push a cell still being edited into the DataTable, so the
			// checks below and the later save both see it.
			if(gridEX1.CurrentRow != null) gridEX1.CurrentRow.EndEdit();
			gridEX1.UpdateData();
			gridEX1.Refresh();
			gridEX1.Refresh();
            // last holds the previous Konto in sorted order, so duplicates end up next to each
            // other. For example, 3,1,3 sorts to 1,3,3, and the third row equals last. Select
            // returns current rows only, so rows deleted in the grid are not counted.
            string last = "";

			//pomocnicza
			foreach(System.Data.DataRow wPom in Ds.Tables["Konta"].Select("", "Konto asc"))
			{
                // A null Konto converts to "" through ToString, so an unchosen value fails here
                // too.
                if (wPom["Konto"].ToString() == "")
                {
                    MessageBox.Show("Pole 'Konto' nie zostało prawidłowo wypełnione.", "Zapis danych słownikowych...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else if (wPom["SI"].ToString() == "")
                {
                    MessageBox.Show("Nie wypelniono pola 'SI'. Zapis nie może być kontynuowany!", "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else if (wPom["Konto"].ToString() == last)
                {
                    MessageBox.Show("Pole 'konto' nie jest unikalne. Zapis nie może być kontynuowany!", "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                last = wPom["Konto"].ToString();
            }

            return true;
		}


		/// <summary>
		/// cmd_Zapisz is disabled only when both the checks and the write succeed. Otherwise it
		/// stays on and the changes still count as unsaved.
		/// </summary>
		private void cmd_Zapisz_Click(object sender, System.EventArgs e)
		{
			gridEX1.RootTable.AllowAddNew = InheritableBoolean.False;
			//dokonaj procesu weryfikacyjnego wprowadzonych do tabelki danych
			if(Validacja())
			{
				if(ZapisDane())
				{
					cmd_Zapisz.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Sends every pending change in "Konta" to the database and reloads the table. Returns
		/// true only if all steps complete without an exception. Any error is shown in a message
		/// box.
		/// </summary>
		private bool ZapisDane()
		{
			// Shows the wait cursor. It is reset in finally, so it is reset even when the save
			// fails.
			Kursorek2 k = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
			gridEX1.Refresh();

			bool bStatus = false;
			try
			{
                string SQL = "";
                SQL = "select id, konto, SI from tbl_KontoSIEvvania where akt=1";

                //Tworzenie adaptera danych
                SqlDataAdapter da = new SqlDataAdapter(SQL, CurrCnnStr);

                //Otwarcie połączenia
				SqlConnection Cnn2 = new SqlConnection(CurrCnnStr);
                Cnn2.Open();

                //---------------------------------------------------------------------------
                // Tworzenie Komendy Insert dla przypisań kont.
                //---------------------------------------------------------------------------

                SqlCommand commandOrders = new SqlCommand();
                // New rows are always written with Akt = 1 so the akt=1 reload picks them up. Id
                // is not sent.
                commandOrders.CommandText = "INSERT INTO tbl_KontoSIEvvania (Konto, SI, Akt) VALUES (@Konto, @SI, 1) ";
 
                commandOrders.Parameters.Add(
                    new SqlParameter("@Konto", SqlDbType.Int, 4, "Konto"));
                commandOrders.Parameters.Add(
                    new SqlParameter("@SI", SqlDbType.VarChar, 100, "SI"));

                commandOrders.Connection = Cnn2;

                // Skojarzenie insertCommand z obiektem SqlDataAdapter
                da.InsertCommand = commandOrders;

                //---------------------------------------------------------------------------
                //Tworzenie Komendy Update dla przypisań kont.
                //---------------------------------------------------------------------------

                SqlCommand commandOrders1 = new SqlCommand();
                commandOrders1.CommandText = "UPDATE  tbl_KontoSIEvvania SET Konto = @Konto ,SI =@SI  WHERE Id = @Original_Id;";
                commandOrders1.Parameters.Add(new SqlParameter("@Konto", SqlDbType.Int, 4, "Konto"));
                commandOrders1.Parameters.Add(new SqlParameter("@SI", SqlDbType.VarChar, 100, "SI"));
                // The Original version matches the row by the Id it had when loaded, not by an
                // edited value.
                commandOrders1.Parameters.Add(new SqlParameter("@Original_Id", SqlDbType.Int, 4, ParameterDirection.Input, false, 0, 0, "Id", DataRowVersion.Original, null));

                commandOrders1.Connection = Cnn2;

                // Skojarzenie updateCommand z obiektem SqlDataAdapter
                da.UpdateCommand = commandOrders1;



                //---------------------------------------------------------------------------
                //Tworzenie Komendy Delete dla przypisań kont.
                //---------------------------------------------------------------------------

                SqlCommand commandOrders2 = new SqlCommand();
                // A delete is only a soft delete: it sets akt to 0, so the row drops out of every
                // akt=1 query but stays in the table.
                commandOrders2.CommandText = "UPDATE  tbl_KontoSIEvvania  SET akt = 0" +
                " WHERE Id = @Original_Id ";
                commandOrders2.Parameters.Add(new SqlParameter("@Original_Id", SqlDbType.Int, 4, ParameterDirection.Input, false, 0, 0, "Id", DataRowVersion.Original, null));
                commandOrders2.Parameters.Add(new SqlParameter("@SI", SqlDbType.VarChar, 100, "SI"));

                commandOrders2.Connection = Cnn2;

                // Skojarzenie deleteCommand z obiektem SqlDataAdapter
                da.DeleteCommand = commandOrders2;

                //---------------------------------------------------------------------------
                //Update
                //---------------------------------------------------------------------------
                da.Update(Ds, "Konta");
				// Clearing the rows first keeps the reload from adding them to the ones already
				// there. The reload also gives rows inserted in this save their database Id, which
				// later updates and deletes match on.
				if(Ds.Tables["Konta"]!=null){Ds.Tables["Konta"].Rows.Clear();}
				da.Fill(Ds, "Konta");

                //Zwolnienie zasobów
                commandOrders.Dispose();
                commandOrders1.Dispose();
                commandOrders2.Dispose();

                //Zamknięcie połączenia
                Cnn2.Close();
                Cnn2.Dispose();
                da.Dispose();
                bStatus = true;
			}
			catch(System.Exception excep)
			{
				System.Windows.Forms.MessageBox.Show(excep.Message);
			}
			finally
			{
				k.ZerujKursor(this);
				k = null;
			}
			return bStatus;
		}

		/// <summary>
		/// Asks about unsaved changes only while cmd_Zapisz is enabled.
		/// </summary>
		private void frm_Etapy_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if(cmd_Zapisz.Enabled)
			{
				// Answering No closes the form and drops the changes. Answering Yes runs Validacja
				// and then saves.
				if(MessageBox.Show("Istnieją niezapisane dane. Czy zapisać?", "Zapis danych słownikowych...", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) return;
				gridEX1.RootTable.AllowAddNew = InheritableBoolean.False;
				// If the check or the save fails, the close is cancelled, so the user can correct
				// the data or answer No next time.
				if(!Validacja() || !ZapisDane())
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Marks any text change in the grid as an unsaved change.
		/// </summary>
		private void gridEX1_TextChanged(object sender, System.EventArgs e)
		{
			cmd_Zapisz.Enabled = true;
		}

        /// <summary>
        /// Attached in InitializeComponent, so any cell value change enables saving and makes
        /// closing the form ask about it.
        /// </summary>
        private void gridEX1_CellValueChanged(object sender, ColumnActionEventArgs e)
        {
            cmd_Zapisz.Enabled = true;
        }

        private void gridEX1_EditingCell(object sender, EditingCellEventArgs e)
        {

        }
    }
}
