/*
 * Shows the rows of tbl_Wyjatki (WyrazZ and WyrazNa columns) in a Janus GridEX, lets the user add,
 * edit and delete them, and writes the changes back through a SqlDataAdapter. The shared DataSet
 * Ds holds the "Wyjatki" table. WypelnijDs fills it when the form is built, grid edits change it
 * in memory, and ZapisDane validates it, sends its inserts, updates and deletes, then reloads it.
 * The Enabled state of cmd_Zapisz acts as the unsaved-changes flag: edits and new rows set it, a
 * successful save clears it, and closing the form while it is set asks whether to save.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using Janus.Windows.GridEX;
using System.Runtime.InteropServices;

namespace TalveTec
{
    public class frm_Wyjatki : Form
    {
        public static bool LockWindowUpdate(System.IntPtr hWndLock) { return true; } // user32 is Windows-only: nothing to lock under Mono 
        
        /// <summary>
        /// The single DataSet behind the grid binding and the saves; its "Wyjatki" table carries
        /// the row states that dataadapter.Update turns into SQL.
        /// </summary>
        DataSet Ds = new DataSet();
        
        private System.Windows.Forms.Panel P_Czysty;
        private System.Windows.Forms.SplitContainer Splitter_Glowny;
        private GridEX gridEX1;
        private Janus.Windows.EditControls.UIButton cmd_Zapisz;
        private Janus.Windows.EditControls.UIButton cmd_Usun;
        private Janus.Windows.EditControls.UIButton cmd_Dodaj;
        private IContainer components = null;
        
        public frm_Wyjatki()
        {
            // InitializeComponent must run first, because WypelnijDs binds gridEX1, which only
            // exists after it. The E_Okna.Wyjatki key used here is also passed to UsunOkno in
            // Dispose.
            InitializeComponent();
            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.Wyjatki, this);
            WypelnijDs();
        }

        private void WypelnijDs() 
        {
            // The cursor object made with IDC_WAIT is reset through ZerujKursor on every exit path
            // in finally.
            Kursorek2 K = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            System.Data.SqlClient.SqlDataAdapter DataModul;
            DataModul = null;

            try
            {
                // Clearing before Fill stops a reload from adding a second copy of every row. On
                // the first call the table does not exist yet, and Fill creates it.
                if (Ds.Tables["Wyjatki"] != null)
                {
                    Ds.Tables["Wyjatki"].Rows.Clear();
                }
                DataModul = new System.Data.SqlClient.SqlDataAdapter("select * from tbl_Wyjatki order by wyrazz asc", WelvaNex.CurrCnnStr);
                DataModul.Fill(Ds, "Wyjatki");
                gridEX1.SetDataBinding(Ds, "Wyjatki");
                gridEX1.Refresh();
            }
            catch 
            {
                // Resets the cursor before the modal error box; finally resets it again.
                K.ZerujKursor(this);
                MessageBox.Show("Podczas pobierania listy wyjątków wystąpiły błędy!",
                                "Okno wyjątków....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally 
            {
                DataModul.Dispose();
                DataModul = null;
                K.ZerujKursor(this);
                K = null;
            }
        }

        private void cmd_Dodaj_Click(object sender, System.EventArgs e) 
        {
            // Turns on the grid's new-row feature and puts the focus on column 1 of row position
            // -1 with editing on, so typing starts a new record.
            gridEX1.RootTable.AllowAddNew = InheritableBoolean.True;
            gridEX1.Row = -1;
            gridEX1.Col = 1;
            gridEX1.DelayEditionOnClick = true;
            gridEX1.AutoEdit = true;
            gridEX1.EditMode = EditMode.EditOn;
            gridEX1.Focus();
        }

        private void gridEX1_AddingRecord(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Adding-new is switched off again once a record is being added, so each Dodaj click
            // allows one new row. Enabling Zapisz marks the data as unsaved.
            gridEX1.RootTable.AllowAddNew = InheritableBoolean.False;
            cmd_Zapisz.Enabled = true;
        }

        private void cmd_Zapisz_Click(object sender, System.EventArgs e) 
        {
            gridEX1.RootTable.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.False;
            gridEX1.EditMode = Janus.Windows.GridEX.EditMode.EditOff;
            // If the save fails, Zapisz stays enabled, so the closing prompt still fires.
            if (ZapisDane()) 
            {
                cmd_Zapisz.Enabled = false;
            }
        }

        private bool Validacja() 
        {
            // Ends the open cell edit and pushes it into the DataTable before the rows are
            // checked. Without this, the value being typed would be neither validated nor saved.
            gridEX1.EditMode = Janus.Windows.GridEX.EditMode.EditOff;
            gridEX1?.CurrentRow?.EndEdit();
            gridEX1.UpdateData();
            gridEX1.Refresh();
  
            DataRow[] FoundRows;
            // Select() with no filter returns current rows only, so rows already marked deleted
            // are skipped and their columns are never read.
            FoundRows = Ds.Tables["Wyjatki"].Select();

            foreach (DataRow Dr in FoundRows) 
            {
                object o = Dr["WyrazNa"];
                // An untouched WyrazNa on a new row is DBNull, whose ToString is "", so it is
                // stored as an empty string instead.
                if (o.ToString() == "") Dr["WyrazNa"] = "";
                // A missing WyrazZ stops validation at the first such row, and nothing is written.
                // Both DBNull and "" reach the empty-string branch.
                if (Dr["WyrazZ"] == null) 
                {
                    MessageBox.Show("Pole 'Wyraz usuwany' nie zostało wypełnione. Zapis nie może być kontynuowany!",
                                        "Zapis danych...",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else if (Dr["WyrazZ"].ToString() == "")
                {
                    MessageBox.Show("Pole 'Wyraz usuwany' nie zostało wypełnione. Zapis nie może być kontynuowany!",
                                        "Zapis danych...",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }


        private bool ZapisDane() 
        {
            if (Validacja() == false) return false;

            Kursorek2 K = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            bool zapis = false;

            try
            {
                string sql = "";

                sql = "Select * from tbl_Wyjatki";
                // This select command is used only for the reload after Update, and unlike
                // WypelnijDs it has no ORDER BY.
                SqlDataAdapter dataadapter = new SqlDataAdapter(sql, WelvaNex.CurrCnnStr);
                System.Data.SqlClient.SqlConnection sqlConnection1 = new System.Data.SqlClient.SqlConnection(WelvaNex.CurrCnnStr);
                System.Data.SqlClient.SqlCommand insertCommand = new System.Data.SqlClient.SqlCommand();
                // The insert, update and delete commands share this explicitly opened connection.
                // The select command keeps the adapter's own connection string.
                sqlConnection1.Open();

                insertCommand.CommandText = "INSERT INTO tbl_Wyjatki (WyrazZ,WyrazNa) VALUES (@WyrazZ,@WyrazNa)";
                // The parameters take their values by source column name from each changed row.
                insertCommand.Parameters.Add(new SqlParameter("@WyrazZ", SqlDbType.VarChar, 200, "WyrazZ"));
                insertCommand.Parameters.Add(new SqlParameter("@WyrazNa", SqlDbType.VarChar, 200, "WyrazNa"));
                insertCommand.Connection = sqlConnection1;

                dataadapter.InsertCommand = insertCommand;

                System.Data.SqlClient.SqlCommand updateCommand = new System.Data.SqlClient.SqlCommand();
                updateCommand.CommandText = "UPDATE  tbl_Wyjatki  SET " +
                                            "WyrazZ = @WyrazZ," +
                                            "WyrazNa = @WyrazNa " +
                                            "WHERE Id = @Original_Id;";
                updateCommand.Parameters.Add(new SqlParameter("@WyrazZ", SqlDbType.VarChar, 200, "WyrazZ"));
                updateCommand.Parameters.Add(new SqlParameter("@WyrazNa", SqlDbType.VarChar, 200, "WyrazNa"));
                // Reads the Original version of Id, the value as loaded, so UPDATE and DELETE
                // target the row as it was fetched.
                updateCommand.Parameters.Add(new SqlParameter("@Original_Id",SqlDbType.Int,4,ParameterDirection.Input,false,System.Convert.ToByte(0),System.Convert.ToByte(0),"Id",DataRowVersion.Original, null));
                updateCommand.Connection = sqlConnection1;

                dataadapter.UpdateCommand = updateCommand;

                System.Data.SqlClient.SqlCommand deleteCommand = new System.Data.SqlClient.SqlCommand();
                deleteCommand.CommandText = "Delete from  tbl_Wyjatki WHERE Id = @Original_Id;";
                deleteCommand.Parameters.Add(new SqlParameter("@Original_Id",SqlDbType.Int,4,ParameterDirection.Input,false,System.Convert.ToByte(0),System.Convert.ToByte(0),"Id",DataRowVersion.Original, null));
                deleteCommand.Connection = sqlConnection1;

                dataadapter.DeleteCommand = deleteCommand;

                // Update runs INSERT for Added rows, UPDATE for Modified rows and DELETE for
                // Deleted rows. If a command affects zero rows, it throws DBConcurrencyException,
                // and the catch below reports it.
                dataadapter.Update(Ds, "Wyjatki");

                if (Ds.Tables["Wyjatki"] != null)
                {
                    // Id is not sent by INSERT, so an inserted row has no database Id locally.
                    // Reloading supplies it. Without the reload, editing that row again would run
                    // UPDATE ... WHERE Id = @Original_Id with no stored Id, and the update would
                    // match nothing.
                    Ds.Tables["Wyjatki"].Rows.Clear();
                }
                dataadapter.Fill(Ds, "Wyjatki");

                insertCommand.Dispose();
                updateCommand.Dispose();
                deleteCommand.Dispose();
                sqlConnection1.Close();
                sqlConnection1.Dispose();
                dataadapter.Dispose();
                // Reached only when every step above completed, so any exception returns false.
                zapis = true;

            }
            catch (Exception errr)
            {
                MessageBox.Show(errr.Message);
            }
            finally 
            {
                K.ZerujKursor(this);
                K = null;
            }

            return zapis;
        }

        private void cmd_Usun_Click(object sender, System.EventArgs e) 
        {
            // Returns silently when the grid has no current row.
            if (gridEX1.GetRow() == null) return;
            DataRowView Dw;
            Dw = (DataRowView)gridEX1.GetRow().DataRow;

            if (MessageBox.Show("Wybrany rekord zostanie usunięty. Czy kontynuować?", "Usuwanie rekordu...",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
            
            if (Dw != null) Dw.Delete();
            gridEX1.RootTable.AllowAddNew = InheritableBoolean.False;
            // ZapisDane writes every pending change in Ds, not only this deletion. If validation
            // fails, the deleted row stays pending and Zapisz stays enabled.
            bool zapisano = ZapisDane();
            gridEX1.Refresh();
            cmd_Zapisz.Enabled = !zapisano;

        }

        private void frm_Frazy_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Answering No closes without saving. Answering Yes saves, and a failed save cancels
            // the close so the edits are not lost.
            if (cmd_Zapisz.Enabled) 
            {
                if (MessageBox.Show("Istnieją niezapisane rekordy. Czy zapisać?",
                                "Zamykanie okna...",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) return;
                if (ZapisDane() == false) 
                {
                    e.Cancel = true;
                }
              
            }            
        }

        private void gridEX1_CellValueChanged(object sender, ColumnActionEventArgs e)
        {
            // Any cell change marks the data unsaved.
            cmd_Zapisz.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) 
            {
                components.Dispose();
            }
            // Runs whether or not disposing is true.
            WelvaNex.UsunOkno(WelvaNex.E_Okna.Wyjatki);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a horizontal split. The top panel is fixed at 45 px and holds the three buttons
        /// anchored right; the bottom panel is filled by the grid. Zapisz starts disabled, meaning
        /// there are no unsaved changes.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_Wyjatki));
            Janus.Windows.GridEX.GridEXLayout gridEX1_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            this.P_Czysty = new System.Windows.Forms.Panel();
            this.Splitter_Glowny = new System.Windows.Forms.SplitContainer();
            this.cmd_Zapisz = new Janus.Windows.EditControls.UIButton();
            this.cmd_Usun = new Janus.Windows.EditControls.UIButton();
            this.cmd_Dodaj = new Janus.Windows.EditControls.UIButton();
            this.gridEX1 = new Janus.Windows.GridEX.GridEX();
            this.P_Czysty.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Splitter_Glowny)).BeginInit();
            this.Splitter_Glowny.Panel1.SuspendLayout();
            this.Splitter_Glowny.Panel2.SuspendLayout();
            this.Splitter_Glowny.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).BeginInit();
            this.SuspendLayout();
            // 
            // P_Czysty
            // 
            this.P_Czysty.BackColor = System.Drawing.SystemColors.Window;
            this.P_Czysty.Controls.Add(this.Splitter_Glowny);
            this.P_Czysty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P_Czysty.Location = new System.Drawing.Point(0, 0);
            this.P_Czysty.Name = "P_Czysty";
            this.P_Czysty.Size = new System.Drawing.Size(848, 469);
            this.P_Czysty.TabIndex = 0;
            // 
            // Splitter_Glowny
            // 
            this.Splitter_Glowny.BackColor = System.Drawing.SystemColors.Control;
            this.Splitter_Glowny.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Splitter_Glowny.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.Splitter_Glowny.IsSplitterFixed = true;
            this.Splitter_Glowny.Location = new System.Drawing.Point(0, 0);
            this.Splitter_Glowny.Name = "Splitter_Glowny";
            this.Splitter_Glowny.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // Splitter_Glowny.Panel1
            // 
            this.Splitter_Glowny.Panel1.BackColor = System.Drawing.SystemColors.Window;
            this.Splitter_Glowny.Panel1.Controls.Add(this.cmd_Zapisz);
            this.Splitter_Glowny.Panel1.Controls.Add(this.cmd_Usun);
            this.Splitter_Glowny.Panel1.Controls.Add(this.cmd_Dodaj);
            // 
            // Splitter_Glowny.Panel2
            // 
            this.Splitter_Glowny.Panel2.BackColor = System.Drawing.SystemColors.Window;
            this.Splitter_Glowny.Panel2.Controls.Add(this.gridEX1);
            this.Splitter_Glowny.Size = new System.Drawing.Size(848, 469);
            this.Splitter_Glowny.SplitterDistance = 45;
            this.Splitter_Glowny.TabIndex = 0;
            // 
            // cmd_Zapisz
            // 
            this.cmd_Zapisz.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cmd_Zapisz.BackColor = System.Drawing.SystemColors.Window;
            this.cmd_Zapisz.Enabled = false;
            this.cmd_Zapisz.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Zapisz.Image")));
            this.cmd_Zapisz.Location = new System.Drawing.Point(728, 14);
            this.cmd_Zapisz.Name = "cmd_Zapisz";
            this.cmd_Zapisz.Size = new System.Drawing.Size(105, 28);
            this.cmd_Zapisz.TabIndex = 18;
            this.cmd_Zapisz.Text = "Zapisz";
            this.cmd_Zapisz.ToolTipText = "Zapisuje ostatnio wprowadzone dane";
            this.cmd_Zapisz.VisualStyle = Janus.Windows.UI.VisualStyle.TwoTone;
            this.cmd_Zapisz.Click += new System.EventHandler(this.cmd_Zapisz_Click);
            // 
            // cmd_Usun
            // 
            this.cmd_Usun.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cmd_Usun.DisabledImageIndex = 9;
            this.cmd_Usun.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Usun.Image")));
            this.cmd_Usun.Location = new System.Drawing.Point(596, 14);
            this.cmd_Usun.Name = "cmd_Usun";
            this.cmd_Usun.Size = new System.Drawing.Size(124, 28);
            this.cmd_Usun.TabIndex = 17;
            this.cmd_Usun.Text = "&Usuń";
            this.cmd_Usun.ToolTipText = "Usuwa wyjątek";
            this.cmd_Usun.VisualStyle = Janus.Windows.UI.VisualStyle.TwoTone;
            this.cmd_Usun.Click += new System.EventHandler(this.cmd_Usun_Click);
            // 
            // cmd_Dodaj
            // 
            this.cmd_Dodaj.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cmd_Dodaj.DisabledImageIndex = 9;
            this.cmd_Dodaj.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Dodaj.Image")));
            this.cmd_Dodaj.Location = new System.Drawing.Point(464, 14);
            this.cmd_Dodaj.Name = "cmd_Dodaj";
            this.cmd_Dodaj.Size = new System.Drawing.Size(124, 28);
            this.cmd_Dodaj.TabIndex = 16;
            this.cmd_Dodaj.Text = "&Dodaj";
            this.cmd_Dodaj.ToolTipText = "Dodaje nowy wyjątek";
            this.cmd_Dodaj.VisualStyle = Janus.Windows.UI.VisualStyle.TwoTone;
            this.cmd_Dodaj.Click += new System.EventHandler(this.cmd_Dodaj_Click);
            // 
            // gridEX1
            // 
            this.gridEX1.AllowColumnDrag = false;
            this.gridEX1.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.gridEX1.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.gridEX1.CardHeaders = false;
            this.gridEX1.ColumnAutoResize = true;
            gridEX1_DesignTimeLayout.LayoutString = resources.GetString("gridEX1_DesignTimeLayout.LayoutString");
            this.gridEX1.DesignTimeLayout = gridEX1_DesignTimeLayout;
            this.gridEX1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEX1.DynamicFiltering = true;
            this.gridEX1.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.gridEX1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.gridEX1.GroupByBoxVisible = false;
            this.gridEX1.GroupRowVisualStyle = Janus.Windows.GridEX.GroupRowVisualStyle.WhiteGroupRows;
            this.gridEX1.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
            this.gridEX1.Location = new System.Drawing.Point(0, 0);
            this.gridEX1.Name = "gridEX1";
            this.gridEX1.Size = new System.Drawing.Size(848, 420);
            this.gridEX1.TabIndex = 10;
            this.gridEX1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.gridEX1.CellValueChanged += new Janus.Windows.GridEX.ColumnActionEventHandler(this.gridEX1_CellValueChanged);
            this.gridEX1.AddingRecord += new System.ComponentModel.CancelEventHandler(this.gridEX1_AddingRecord);
            // 
            // frm_Wyjatki
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(848, 469);
            this.Controls.Add(this.P_Czysty);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(864, 508);
            this.Name = "frm_Wyjatki";
            this.Text = "Wyjątki zamieniane w szczegółach wyciągu...";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frm_Frazy_FormClosing);
            this.P_Czysty.ResumeLayout(false);
            this.Splitter_Glowny.Panel1.ResumeLayout(false);
            this.Splitter_Glowny.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Splitter_Glowny)).EndInit();
            this.Splitter_Glowny.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
