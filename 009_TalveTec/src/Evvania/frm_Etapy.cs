/*
 * Edits the active rows of tbl_Etapy in a grid, with each row's KontoBankowe shown as text from
 * the active rows of tbl_MapowanieKont. The constructor loads both lists into the shared DataSet,
 * and grid edits switch the Save button on. Whether that button is enabled is the form's only
 * record of unsaved changes: closing the form checks it. Saving first checks the rows, then writes
 * all changes through one SqlDataAdapter and reloads the table. After that it invokes the delegate
 * given to the constructor.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using TalveTec;
using Evvania;


namespace Evvania
{
    public class frm_Etapy : Form
    {
        public static bool LockWindowUpdate(IntPtr hWndLock) { return true; } // user32 is Windows-only: nothing to lock under Mono

        /********************************************************************/
        /********************************************************************/
        private System.Data.DataSet Ds = new System.Data.DataSet();        
        /// <summary>
        /// Connection string used by every load and save; the adapters and the connection are built
        /// from it on each call.
        /// </summary>
        private string CurrCnnStr = "";
        /// <summary>
        /// Invoked with no arguments after each save that succeeds, so its target method must take
        /// no parameters.
        /// </summary>
        private Delegate dDel = null;

        private System.ComponentModel.IContainer components = null;
        private Janus.Windows.GridEX.GridEX gridEX1;
        private System.Windows.Forms.Panel P_Przyciski;
        private Janus.Windows.EditControls.UIButton cmd_Zapisz;
        private Janus.Windows.EditControls.UIButton cmd_Usun;
        private Janus.Windows.EditControls.UIButton cmd_Dodaj;
        private Label labelInfo;

        /********************************************************************/
        public frm_Etapy(string _sConNB, Delegate _dDel)
        {
            this.CurrCnnStr = _sConNB;
            this.dDel = _dDel;
            this.InitializeComponent();

            // Must run after InitializeComponent, because loading binds to gridEX1 and reads its
            // columns.
            this.ZaczytajDane();
        }

        /********************************************************************/
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /********************************************************************/
        /********************************************************************/
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Janus.Windows.GridEX.GridEXLayout gridEX1_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_Etapy));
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
            this.gridEX1.Size = new System.Drawing.Size(735, 296);
            this.gridEX1.TabIndex = 11;
            this.gridEX1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.gridEX1.CellValueChanged += new Janus.Windows.GridEX.ColumnActionEventHandler(this.gridEX1_CellValueChanged);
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
            this.cmd_Usun.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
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
            this.cmd_Dodaj.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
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
            this.cmd_Zapisz.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.cmd_Zapisz.Click += new System.EventHandler(this.cmd_Zapisz_Click);
            // 
            // frm_Etapy
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(735, 338);
            this.Controls.Add(this.gridEX1);
            this.Controls.Add(this.P_Przyciski);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(400, 376);
            this.Name = "frm_Etapy";
            this.Text = "Słownik etapów...";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frm_Etapy_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).EndInit();
            this.P_Przyciski.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region zaczytanie danych
        /********************************************************************/
        private void ZaczytajDane()
        {
            string SQL = "";
            // Only rows with akt=1 are loaded, so rows set to akt = 0 by a delete no longer
            // appear.
            SQL = "select id, NazwaEtapu, Konto,  KontoBankowe " +
                  "from tbl_Etapy " +
                  "where akt=1 " +
                  "order by nazwaetapu";

            SqlDataAdapter da = new SqlDataAdapter(SQL, CurrCnnStr);
            try
            {
                // Clear empties both tables, Etapy and KontaBankowe, so a repeated load does not
                // add the rows twice.
                Ds.Clear();
                da.Fill(Ds, "Etapy");
                this.gridEX1.DataSource = Ds;
                this.gridEX1.DataMember = "Etapy";
                this.gridEX1.Refresh();

                // The same adapter is reused with a second query to fill a separate table that
                // serves as a lookup.
                da.SelectCommand.CommandText = "select Id, OdpowiednikTekstowy as KontoBankowe from dbo.tbl_MapowanieKont where Akt = 1 order by konto";
                da.Fill(Ds, "KontaBankowe");
                // The KontoBankowe column stores an Id but displays the matching text from
                // KontaBankowe. If the column is missing, the exception is caught below like any
                // load error.
                Janus.Windows.GridEX.GridEXColumn col = this.gridEX1.RootTable.Columns["KontoBankowe"];
                col.HasValueList = true;
                Janus.Windows.GridEX.GridEXValueListItemCollection value = col.ValueList;
                value.PopulateValueList(this.Ds.Tables["KontaBankowe"].DefaultView, "Id", "KontoBankowe");
                
            }
            catch (Exception ex)
            {
                // A failed load only shows the message; the form stays open with whatever had been
                // filled before the error.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                 da.Dispose();
            }
        }
        #endregion

        #region dodanie nowego etapu
        /// <summary> 
        /// Obsługa zdarzenia rozgrywającego się wskutek naciśnięcia
        /// przycisku 'Dodaj etap'. Zdarzenie przygotowuje tabelę
        /// do wprowadzenia nowego etapu.
        /// </summary> 
        /// <param name="sender"> 
        /// Obiekt generujący zdarzenie. Nie wykorzystywany w procedurze. 
        /// </param> 
        /// <param name="e"> 
        /// Parametry zdarzenia. Nie wykorzystywany w procedurze. 
        /// </param> 
        /********************************************************************/
        private void cmd_Dodaj_Click(object sender, EventArgs e)
        {
            // Adding a record and validation both switch AddingNew off, so each click of this
            // button allows the user to add one more new row.
            this.gridEX1.RootTable.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.True;
            this.gridEX1.Row = -1;
            this.gridEX1.Col = 1;
            this.gridEX1.DelayEditionOnClick = true;
            this.gridEX1.AutoEdit = true;
            this.gridEX1.EditMode = Janus.Windows.GridEX.EditMode.Automatic;
            this.gridEX1.Focus();
        }
        #endregion

        #region usunięcie wybranego etapu
        /// <summary> 
        /// Obsługa zdarzenia rozgrywającego się wskutek naciśnięcia
        /// przycisku 'Usuń etap'. Zdarzenie usuwa zaznaczony wiersz oraz
        /// próbuje zapisać zmiany do bazy danych.
        /// </summary> 
        /// <param name="sender"> 
        /// Obiekt generujący zdarzenie. Nie wykorzystywany w procedurze. 
        /// </param> 
        /// <param name="e"> 
        /// Parametry zdarzenia. Nie wykorzystywany w procedurze. 
        /// </param> 
        /********************************************************************/
        private void cmd_Usun_Click(object sender, EventArgs e)
        {
            // Returns when no row is selected.
            if (this.gridEX1.GetRow() ==null) return;
            DataRowView currRow = (DataRowView)this.gridEX1.GetRow().DataRow;
            if (MessageBox.Show("Wybrany rekord zostanie usunięty. Czy kontynuować?", "Usuwanie rekordu...", MessageBoxButtons.YesNo) == DialogResult.No) return;

            // Delete marks a loaded row as Deleted, and the next save turns that into an update
            // that sets akt = 0. A row that was added but never saved is removed from the table at
            // once.
            if (currRow != null) currRow.Delete();
            this.gridEX1.Refresh();
            
            // Pending edits in other rows go with the delete, so they are checked first. The
            // Save button stays on when the check or the save fails.
            cmd_Zapisz.Enabled = !(Validacja() && ZapisDane());
        }
        #endregion

        #region zdarzenia grida
        /********************************************************************/
        private void gridEX1_AddingRecord(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only one new row is allowed until Dodaj is clicked again; the new row marks the data
            // as unsaved.
            this.gridEX1.RootTable.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.False;
            cmd_Zapisz.Enabled = true;
        }

        /********************************************************************/
        private void gridEX1_CellUpdated(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
        {
            this.gridEX1.RootTable.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.False;
            cmd_Zapisz.Enabled = true;
        }
        #endregion

        #region walidacja danych
        /// <summary> 
        /// Zdarzenie walidujące prawidłowość wypełnienia pól tabeli.
        /// </summary> 
        /// <returns> 
        /// Wartość 'True' - w przypadku poprawności wypełnienia, wartość 
        /// 'False' w przciwnym razie.
        /// </returns>  
        /********************************************************************/
        private bool Validacja()
        {
            // The grid's pending cell edit is ended and pushed into the DataSet first, otherwise
            // the value being typed would not be checked or saved.
            this.gridEX1.RootTable.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.False;
            gridEX1.EditMode = Janus.Windows.GridEX.EditMode.Manual;
            if (this.gridEX1.CurrentRow != null) this.gridEX1.CurrentRow.EndEdit();
            this.gridEX1.UpdateData();

            this.gridEX1.Refresh();
            this.gridEX1.Refresh();

            // Select() with no filter returns only current rows, so deleted rows, whose fields
            // cannot be read, are skipped.
            foreach (System.Data.DataRow dRow in Ds.Tables["Etapy"].Select())
            {
                // DBNull.ToString() gives "", so a null field and an empty field both fail this
                // check. Checking stops at the first bad row.
                if (dRow["NazwaEtapu"].ToString() == "")
                {
                    System.Windows.Forms.MessageBox.Show("Pole 'Nazwa Etapu' nie zostało prawidłowo wypełnione.",
                                                         "Zapis danych słownikowych...",
                                                         MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if (dRow["KontoBankowe"].ToString() == "")
                {
                    System.Windows.Forms.MessageBox.Show("Nie wypelniono pola 'Konto bankowe'. Zapis nie może być kontynuowany!",
                                                         "Zapis danych...",
                                                         MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // Konto is rejected both when it is empty and when it is 0.
                if ((dRow["Konto"].ToString() == "")
                    || (dRow["Konto"].ToString() == "0"))
                {
                    System.Windows.Forms.MessageBox.Show("Pole 'Konto' nie zostało prawidłowo wypełnione.",
                                                         "Zapis danych słownikowych...",
                                                         MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }
        #endregion
        /********************************************************************/
        private void cmd_Zapisz_Click(object sender, EventArgs e)
        {
            this.gridEX1.RootTable.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.False;
            this.gridEX1.EditMode = Janus.Windows.GridEX.EditMode.Manual;
            // When the check or the save fails, Save stays enabled so the changes are kept and can
            // be saved again.
            if (Validacja())
            {
                if (ZapisDane())
                {
                    cmd_Zapisz.Enabled = false;
                }
            }
        }

        /********************************************************************/
        /********************************************************************/
        private bool ZapisDane()
        {
            // Wait cursor for the whole save; it is reset in finally even when the save fails.
            Kursorek2 Kursorek = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            this.gridEX1.Refresh();
            
            bool Zapisano = false;
            try
            {
                string SQL = "";
                // The same query as the load, so the refill below gives the same rows in the same
                // order.
                SQL = "select id, NazwaEtapu, Konto, KontoBankowe " +
                      "from tbl_Etapy " +
                      "where akt=1 " +
                      "order by nazwaetapu";

                SqlDataAdapter da = new SqlDataAdapter(SQL, CurrCnnStr);
                // One connection is opened here and shared by the insert, update and delete
                // commands.
                SqlConnection Cnn = new SqlConnection(CurrCnnStr);
                
                Cnn.Open();

                #region Insert Commands
                SqlCommand insertCommand = new SqlCommand();
                insertCommand.CommandText = "INSERT INTO tbl_Etapy " +
                    "(NazwaEtapu,Konto, KontoBankowe) " +
                    "VALUES (@NazwaEtapu,@Konto,@KontoBankowe);";
                // Each parameter takes its value from the DataRow column of the same name, in the
                // row's current version.
                insertCommand.Parameters.Add(new SqlParameter("@NazwaEtapu", System.Data.SqlDbType.VarChar, 100, "NazwaEtapu"));
                insertCommand.Parameters.Add(new SqlParameter("@Konto", System.Data.SqlDbType.Int, 4, "Konto"));
                insertCommand.Parameters.Add(new SqlParameter("@KontoBankowe", System.Data.SqlDbType.Int, 4, "KontoBankowe"));
                insertCommand.Connection = Cnn;
                da.InsertCommand = insertCommand;

                #endregion

                #region Update Commands
                SqlCommand updateCommand = new SqlCommand();
                updateCommand.CommandText = "UPDATE  tbl_Etapy " +
                    "SET NazwaEtapu = @NazwaEtapu,Konto = @Konto ,KontoBankowe = @KontoBankowe " +
                    "WHERE Id = @Original_Id;";
                updateCommand.Parameters.Add(new SqlParameter("@NazwaEtapu", System.Data.SqlDbType.VarChar, 100, "NazwaEtapu"));
                updateCommand.Parameters.Add(new SqlParameter("@Konto", System.Data.SqlDbType.Int, 4, "Konto"));
                updateCommand.Parameters.Add(new SqlParameter("@KontoBankowe", System.Data.SqlDbType.Int, 4, "KontoBankowe"));
                // The WHERE clause uses the Original version of Id, so it matches the row as it
                // was loaded.
                updateCommand.Parameters.Add(new SqlParameter("@Original_Id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Id", System.Data.DataRowVersion.Original, null));
                updateCommand.Connection = Cnn;
                da.UpdateCommand = updateCommand;
                #endregion

                #region Delete Commands
                SqlCommand deleteCommand = new SqlCommand();
                // Delete is a soft delete: the row stays in the database with akt = 0 and is left
                // out of every later load.
                deleteCommand.CommandText = "UPDATE  tbl_Etapy  SET akt = 0  WHERE Id = @Original_Id;";
                deleteCommand.Parameters.Add(new SqlParameter("@Original_Id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Id", System.Data.DataRowVersion.Original, null));
                deleteCommand.Connection = Cnn;
                da.DeleteCommand = deleteCommand;
                #endregion
                
                // Update runs the insert, update or delete command for each row according to its
                // state; any exception goes to the catch and the method returns false.
                da.Update(Ds, "Etapy");

                // Only Etapy is emptied, so the KontaBankowe lookup behind the value list stays
                // filled. The refill gives new rows their database Id, because the insert does not
                // return it. It also leaves every row Unchanged.
                if (Ds.Tables["Etapy"] != null)
                { Ds.Tables["Etapy"].Rows.Clear(); }

                da.Fill(Ds, "Etapy");
                
                insertCommand.Dispose();
                updateCommand.Dispose();
                deleteCommand.Dispose();
                Cnn.Close(); Cnn.Dispose(); da.Dispose();

                object[] p = null;
                // The delegate is invoked through reflection with no arguments. If its target
                // throws, the exception is caught below and false is returned, even though the
                // database has already been updated.
                this.dDel.Method.Invoke(this.dDel.Target, p);
                
                Zapisano = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                Kursorek.ZerujKursor(this);
                Kursorek = null;
            }
            return Zapisano;
        }

        /********************************************************************/
        private void frm_Etapy_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // An enabled Save button means there are unsaved changes.
            if (cmd_Zapisz.Enabled)
            {
                // Answering No closes the form without saving.
                if (MessageBox.Show("Istnieją niezapisane dane. Czy zapisać?", 
                                    "Zapis danych słownikowych...", 
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) return;
                this.gridEX1.RootTable.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.False;
                this.gridEX1.EditMode = Janus.Windows.GridEX.EditMode.Manual;
                // Closing is cancelled when the check or the save fails, so the unsaved changes
                // stay in the form.
                if (!Validacja() || !ZapisDane())
                {
                e.Cancel = true ;
                }
            }
        }

        /********************************************************************/
        private void gridEX1_TextChanged(object sender, System.EventArgs e)
        {
            cmd_Zapisz.Enabled = true;
        }

        /********************************************************************/
        private void gridEX1_CellValueChanged(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
        {
            // Any cell edit marks the data as unsaved.
            cmd_Zapisz.Enabled = true;
        }

    }
}
