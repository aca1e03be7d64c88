/*
 * Edits the mapping between bank accounts and operations kept in tbl_KontoOperacjaEvvania. The
 * data is shown in a Janus grid whose Konto and Operacja columns pick Ids from the active rows of
 * tbl_MapowanieKont and tbl_OperacjeEvvania. The constructor loads all three tables into one
 * DataSet. Grid edits change the Konta table in memory and turn on the Save button, which also
 * serves as the form's unsaved-changes flag. Saving always runs Validacja before ZapisDane, which
 * writes every pending insert, update and delete through a SqlDataAdapter and then reloads the
 * active rows; deleting a row, and closing with unsaved changes after the user agrees, take the
 * same validate-then-save path.
 */
using TalveTec;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Evvania
{
    public class frm_KontoOperacja : System.Windows.Forms.Form
    {
        private Janus.Windows.GridEX.GridEX gridEX1;
        private System.Windows.Forms.Panel P_Przyciski;
        private Janus.Windows.EditControls.UIButton cmd_Zapisz;
        private Janus.Windows.EditControls.UIButton cmd_Usun;
        private Janus.Windows.EditControls.UIButton cmd_Dodaj;
        private System.Windows.Forms.Label labelInfo;

        public static bool LockWindowUpdate(IntPtr hWndLock) { return true; } // user32 is Windows-only: nothing to lock under Mono

        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Holds the grid's data in table Konta and the lookup tables KontaBankowe and Operacje
        /// that feed the two value lists; ZapisDane reloads Konta into the same DataTable, so the
        /// grid binding set up in ZaczytajDane stays in place.
        /// </summary>
        private DataSet Ds = new DataSet();
        /// <summary>
        /// Connection string given to the constructor; every adapter and the connection opened in
        /// ZapisDane use it.
        /// </summary>
        private string CurrCnnStr = "";

        /// <summary>
        /// Data is loaded only after InitializeComponent, because ZaczytajDane needs the grid's
        /// Konto and Operacja columns to set up their value lists.
        /// </summary>
        public frm_KontoOperacja( string _sConNB)
        {
            CurrCnnStr = _sConNB;
            InitializeComponent();
            ZaczytajDane();
        }

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta Windows Forms
        /// <summary>
        /// Metoda wymagana do obsługi projektanta - nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            Janus.Windows.GridEX.GridEXLayout gridEX1_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_KontoOperacja));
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
            this.gridEX1.GroupRowVisualStyle = Janus.Windows.GridEX.GroupRowVisualStyle.Outlook2003;
            this.gridEX1.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
            this.gridEX1.Location = new System.Drawing.Point(0, 42);
            this.gridEX1.Name = "gridEX1";
            this.gridEX1.Size = new System.Drawing.Size(735, 296);
            this.gridEX1.TabIndex = 11;
            this.gridEX1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.gridEX1.CellValueChanged += new Janus.Windows.GridEX.ColumnActionEventHandler(this.gridEX1_CellValueChanged);
            this.gridEX1.AddingRecord += new System.ComponentModel.CancelEventHandler(gridEX1_AddingRecord);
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
            this.cmd_Usun.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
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
            this.cmd_Dodaj.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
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
            this.cmd_Zapisz.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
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
            // frm_KontoOperacja
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(735, 338);
            this.Controls.Add(this.gridEX1);
            this.Controls.Add(this.P_Przyciski);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(400, 376);
            this.Name = "frm_KontoOperacja";
            this.Text = "Słownik przypisania kont bankowych do operacji...";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frm_Etapy_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).EndInit();
            this.P_Przyciski.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Loads only active mapping rows (akt=1) into Konta and binds the grid to it, then reuses
        /// the same adapter with new CommandText to fill the two lookup tables. Each value list
        /// stores the lookup Id in the cell and shows its text, so a Konto cell holding an Id from
        /// tbl_MapowanieKont is displayed as that row's OdpowiednikTekstowy. Any exception is shown
        /// in a message box and the steps after it are skipped.
        /// </summary>
        private void ZaczytajDane()
        {
            string sSql = "";
            sSql = "select * from tbl_KontoOperacjaEvvania where akt=1 ";
            System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(sSql, CurrCnnStr);

            try
            {
                Ds.Clear();
                da.Fill(Ds, "Konta");

                gridEX1.DataSource = Ds;
                gridEX1.DataMember = "Konta";
                gridEX1.Refresh();

                // The alias Konto makes the display column name match the one passed to
                // PopulateValueList below.
                da.SelectCommand.CommandText = "select Id, OdpowiednikTekstowy as Konto from dbo.tbl_MapowanieKont where Akt = 1 order by konto";
                da.Fill(Ds, "KontaBankowe");
                Janus.Windows.GridEX.GridEXColumn NewColumn;
                NewColumn = gridEX1.RootTable.Columns["Konto"];
                NewColumn.HasValueList = true;
                Janus.Windows.GridEX.GridEXValueListItemCollection VList;
                VList = NewColumn.ValueList;
                VList.PopulateValueList(Ds.Tables["KontaBankowe"].DefaultView, "Id", "Konto");

                da.SelectCommand.CommandText = "select Id, Operacja from dbo.tbl_OperacjeEvvania where Akt = 1 order by Operacja";
                da.Fill(Ds, "Operacje");
                NewColumn = gridEX1.RootTable.Columns["Operacja"];
                NewColumn.HasValueList = true;
                VList = NewColumn.ValueList;
                VList.PopulateValueList(Ds.Tables["Operacje"].DefaultView, "Id", "Operacja");
            }
            catch (Exception ee)
            {
                System.Windows.Forms.MessageBox.Show(ee.Message);
            }
            finally
            {
                da.Dispose();
            }
        }

        /// <summary>
        /// Allows a new record on the root table and puts the grid into edit mode with focus;
        /// gridEX1_AddingRecord turns AllowAddNew off again as soon as a record starts, so each
        /// click lets the user add one row.
        /// </summary>
        private void cmd_Dodaj_Click(object sender, System.EventArgs e)
        {
            //Włącza tryb dodawania rekordów
            gridEX1.RootTable.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.True;
            gridEX1.Row = -1;
            gridEX1.Col = 1;
            gridEX1.DelayEditionOnClick = true;
            gridEX1.AutoEdit = true;
            gridEX1.EditMode = Janus.Windows.GridEX.EditMode.EditOn;
            gridEX1.Focus();
        }

        /// <summary>
        /// Returns when no row is selected or the user answers No. DataRowView.Delete marks a
        /// loaded row as Deleted, which ZapisDane turns into a soft delete (akt = 0); a row added
        /// since the last save is dropped from the table instead and sends nothing.
        /// </summary>
        private void cmd_Usun_Click(object sender, System.EventArgs e)
        {
            if (gridEX1.GetRow() == null) return;

            DataRowView dr = (DataRowView)gridEX1.GetRow().DataRow;

            if (System.Windows.Forms.MessageBox.Show(
                                                    "Wybrany rekord zostanie usunięty. Czy kontynuować?"
                                                    ,
                                                    "Usuwanie rekordu..."
                                                    , System.Windows.Forms.MessageBoxButtons.YesNo
                                                    ) == System.Windows.Forms.DialogResult.No) return;
            if (dr != null) dr.Delete();

            gridEX1.Refresh();
            // A delete is saved at once. The adapter sends any other pending inserts and edits
            // too, so they are checked first by Validacja. Save stays on when the check or the
            // save fails, so closing still asks about the unsaved delete.
            cmd_Zapisz.Enabled = !(Validacja() && ZapisDane());
        }

        /// <summary>
        /// Runs when a new record is started; it closes add mode and marks the form as having
        /// unsaved changes.
        /// </summary>
        private void gridEX1_AddingRecord(object sender, System.ComponentModel.CancelEventArgs e)
        {
            gridEX1.RootTable.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.False;
            cmd_Zapisz.Enabled = true;
        }

        /// <summary>
        /// Has the same effect as gridEX1_AddingRecord: it closes add mode and enables Save.
        /// </summary>
        private void gridEX1_CellUpdated(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
        {
            gridEX1.RootTable.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.False;
            cmd_Zapisz.Enabled = true;
        }

        /// <summary>
        /// Ends any cell edit and pushes the grid's pending values into Konta with EndEdit and
        /// UpdateData, because otherwise the value being typed would not yet be in the table and
        /// would go unchecked. It then checks each non-deleted row (Select() with no filter skips
        /// Deleted rows) and stops at the first one with an empty Konto or Operacja, showing a
        /// message and returning false. A DBNull cell counts as empty because its ToString() is the
        /// empty string; for example, a new row with an Operacja chosen but no Konto fails the
        /// first check.
        /// </summary>
        private bool Validacja()
        {
            gridEX1.RootTable.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.False;

            gridEX1.EditMode = Janus.Windows.GridEX.EditMode.EditOff;
            if (gridEX1.CurrentRow != null) gridEX1.CurrentRow.EndEdit();
            gridEX1.UpdateData();
            gridEX1.Refresh();
            gridEX1.Refresh();

            foreach (DataRow dr in Ds.Tables["Konta"].Select())
            {
                if (dr["Konto"].ToString() == "")
                {
                    System.Windows.Forms.MessageBox.Show(
                        "Pole 'Konto' nie zostało prawidłowo wypełnione.",
                        "Zapis danych słownikowych...",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    return false;
                }
                if (dr["Operacja"].ToString() == "")
                {
                    System.Windows.Forms.MessageBox.Show(
                        "Nie wypelniono pola 'Operacja'. Zapis nie może być kontynuowany!",
                        "Zapis danych...",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Save turns itself off only after a successful save; if validation or the save fails, it
        /// stays on, so the close prompt still fires.
        /// </summary>
        private void cmd_Zapisz_Click(object sender, System.EventArgs e)
        {
            gridEX1.RootTable.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.False;
            gridEX1.EditMode = Janus.Windows.GridEX.EditMode.EditOff;
            if (!Validacja()) return;
            if (ZapisDane())
                cmd_Zapisz.Enabled = false;
        }

        /// <summary>
        /// Builds an adapter whose insert, update and delete commands share one opened connection,
        /// then lets SqlDataAdapter.Update send one command for each changed row of Konta according
        /// to its RowState. Returns true only when Update and the reload both succeed; any
        /// exception is shown in a message box and gives false. The wait cursor set up with
        /// IDC_WAIT is reset through ZerujKursor in finally in every case.
        /// </summary>
        private bool ZapisDane()
        {
            Kursorek2 objKursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            gridEX1.Refresh();
            bool rezultat = false;
            try
            {
                string sSql = "";
                sSql = "select * from tbl_KontoOperacjaEvvania where akt=1";
                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(sSql, CurrCnnStr);

                // Create a connection
                System.Data.SqlClient.SqlConnection destinationConnection = new System.Data.SqlClient.SqlConnection(CurrCnnStr);
                destinationConnection.Open();

                //TabInsert
                System.Data.SqlClient.SqlCommand cmdInsTab = new SqlCommand();
                // New rows are written with Akt = 1 so that the reload below, which selects only
                // akt=1, brings them back together with their Id column from the table.
                cmdInsTab.CommandText = "INSERT INTO tbl_KontoOperacjaEvvania " +
                                        "(Konto, Operacja, Akt) " +
                                        "VALUES (@Konto,@Operacja, 1);";
                // The source column argument binds each parameter to the row's current value in
                // the Konto or Operacja column of the same name; both columns hold lookup Ids,
                // hence SqlDbType.Int.
                cmdInsTab.Parameters.Add(new System.Data.SqlClient.SqlParameter
                                                                                ("@Konto"
                                                                                , System.Data.SqlDbType.Int
                                                                                , 4
                                                                                , "Konto"));

                cmdInsTab.Parameters.Add(new System.Data.SqlClient.SqlParameter
                                                                                ("@Operacja"
                                                                                , System.Data.SqlDbType.Int
                                                                                , 4
                                                                                , "Operacja"));

                cmdInsTab.Connection = destinationConnection;
                da.InsertCommand = cmdInsTab;

                //TabMod
                System.Data.SqlClient.SqlCommand cmdModTab = new SqlCommand();
                cmdModTab.CommandText = "UPDATE  tbl_KontoOperacjaEvvania " +
                                        "SET " +
                                        "Konto = @Konto " +
                                        ",Operacja = @Operacja " +
                                        "WHERE " +
                                        "Id = @Original_Id;";

                cmdModTab.Parameters.Add(new System.Data.SqlClient.SqlParameter
                     ("@Konto"
                     , System.Data.SqlDbType.Int
                     , 4
                     , "Konto"));

                cmdModTab.Parameters.Add(new System.Data.SqlClient.SqlParameter
                     ("@Operacja"
                     , System.Data.SqlDbType.Int
                     , 4
                     , "Operacja"));

                // Matches the row by the Id it had when it was loaded (DataRowVersion.Original),
                // not by any current value.
                cmdModTab.Parameters.Add(new System.Data.SqlClient.SqlParameter
                                                            ("@Original_Id"
                                                            , System.Data.SqlDbType.Int
                                                            , 4
                                                            , System.Data.ParameterDirection.Input
                                                            , false
                                                            , ((byte)(0))
                                                            , ((byte)(0))
                                                            , "Id"
                                                            , System.Data.DataRowVersion.Original
                                                            , null));

                cmdModTab.Connection = destinationConnection;

                da.UpdateCommand = cmdModTab;

                //TabDel
                System.Data.SqlClient.SqlCommand cmdDelTab = new SqlCommand();
                // Deleted rows are not removed from the table but marked inactive with akt = 0,
                // which hides them from both selects on this table in the form, since each filters
                // on akt=1.
                cmdDelTab.CommandText = "UPDATE  tbl_KontoOperacjaEvvania " +
                                        "SET akt = 0 " +
                                     "WHERE Id = @Original_Id;";
                cmdDelTab.Parameters.Add(new System.Data.SqlClient.SqlParameter
                                                            ("@Original_Id"
                                                            , System.Data.SqlDbType.Int
                                                            , 4
                                                            , System.Data.ParameterDirection.Input
                                                            , false
                                                            , ((byte)(0))
                                                            , ((byte)(0))
                                                            , "Id"
                                                            , System.Data.DataRowVersion.Original
                                                            , null));

                cmdDelTab.Connection = destinationConnection;
                da.DeleteCommand = cmdDelTab;

                // Update accepts each row it sends successfully; if one command throws, rows
                // already sent stay written and the rest keep their pending state for the next
                // attempt.
                da.Update(Ds, "Konta");
                if (Ds.Tables["Konta"] != null)
                {
                    // Fill here sets no primary key, so refilling without clearing would append
                    // the reloaded rows after the existing ones and show each row twice; clearing
                    // keeps the same DataTable object, so the grid binding survives.
                    Ds.Tables["Konta"].Rows.Clear();
                }
                da.Fill(Ds, "Konta");

                cmdInsTab.Dispose();
                cmdModTab.Dispose();
                cmdDelTab.Dispose();
                destinationConnection.Close(); destinationConnection.Dispose();
                da.Dispose();

                rezultat = true;
            }
            catch (Exception ee)
            {
                System.Windows.Forms.MessageBox.Show(ee.Message);
            }
            finally
            {
                objKursor.ZerujKursor(this);
                objKursor = null;
            }
            return rezultat;
        }

        /// <summary>
        /// Uses the enabled Save button as the unsaved-changes flag. Answering No closes the form
        /// and drops the pending changes; answering Yes saves through the same steps as the Save
        /// button.
        /// </summary>
        private void frm_Etapy_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (cmd_Zapisz.Enabled == true)
            {
                if (System.Windows.Forms.MessageBox.Show(
                                                        "Istnieją niezapisane dane. Czy zapisać?"
                                                        ,
                                                        "Zapis danych słownikowych..."
                                                        , System.Windows.Forms.MessageBoxButtons.YesNo
                                                        , System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No) return;

                gridEX1.RootTable.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.False;
                gridEX1.EditMode = Janus.Windows.GridEX.EditMode.EditOff;
                // If validation or the save fails, closing is cancelled so the unsaved rows are
                // not lost.
                if (!Validacja() || !ZapisDane())
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Like gridEX1_CellValueChanged, it only enables Save.
        /// </summary>
        private void gridEX1_TextChanged(object sender, System.EventArgs e)
        {
            cmd_Zapisz.Enabled = true;
        }

        /// <summary>
        /// Any cell change enables Save, which marks the data as unsaved for the close prompt in
        /// frm_Etapy_FormClosing.
        /// </summary>
        private void gridEX1_CellValueChanged(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
        {
            cmd_Zapisz.Enabled = true;
        }
    }
}
