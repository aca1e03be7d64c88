/*
 * Two Windows Forms windows backed by SQL Server through ADO.NET. frm_GrupowanieKwot loads the
 * active rows of tbl_GrupowanieKwot and the list of banking systems into one shared DataSet, binds
 * them to an editable grid, and tracks unsaved edits through the enabled state of the save button.
 * Its save path checks the rows first, then pushes inserts, updates and soft deletes through a
 * SqlDataAdapter, and reloads the table afterwards. frm_HistoriaAkceptacji is read-only: it loads
 * the approval and withdrawal events for one IdTr into a grid and only offers closing.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Printing;

using System.Data.OleDb;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Linq.Expressions;
using Newtonsoft.Json;
using System.Net.Http;
using Newtonsoft.Json.Linq;


namespace TalveTec
{
    /// <summary>
    /// Form for editing amount-grouping definitions. cmd_Zapisz.Enabled works as the
    /// unsaved-changes flag: edits and added records set it, a successful save clears it, and
    /// FormClosing reads it.
    /// </summary>
    public class frm_GrupowanieKwot : Form
    {
        private Panel P_Czysty;
        private SplitContainer Splitter_Glowny;
        private Janus.Windows.GridEX.GridEX gridEX1;
        private Janus.Windows.EditControls.UIButton cmd_Zapisz;
        private Janus.Windows.EditControls.UIButton cmd_Usun;
        private Janus.Windows.EditControls.UIButton cmd_Dodaj;
        public static Boolean LockWindowUpdate(IntPtr hWndLock) { return true; } // user32 is Windows-only: nothing to lock under Mono
        /// <summary>
        /// Holds the tables "GrupowanieKwot" (the edited rows) and "Systemy" (the lookup list).
        /// ZapisDane writes the pending row states of "GrupowanieKwot" back from here.
        /// </summary>
        DataSet Ds = new DataSet();
        private System.ComponentModel.IContainer components = null;

        public frm_GrupowanieKwot()
        {
            InitializeComponent();
            // Registers this window under E_Okna.GrupowanieKwot; Dispose removes it again with
            // UsunOkno.
            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.GrupowanieKwot, this);
            // Must run after InitializeComponent, because it binds gridEX1 and its "SystemBankowy"
            // drop-down.
            WypelnijDs();
        }
        private void WypelnijDs()
        {

            Kursorek2 kurs = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            SqlDataAdapter MyDataAdapter = null;
            try
            {
                // Clears the old rows before Fill, so that a reload does not add rows on top of
                // the ones already loaded.
                if (Ds.Tables["GrupowanieKwot"] != null)
                {
                    Ds.Tables["GrupowanieKwot"].Rows.Clear();
                }

                // Shows only rows with akt = 1. Deleting a row sets akt to 0 instead of removing
                // it, so deleted rows drop out of this query.
                MyDataAdapter = new SqlDataAdapter("select * from tbl_GrupowanieKwot where akt = 1", WelvaNex.CurrCnnStr);
                MyDataAdapter.Fill(Ds, "GrupowanieKwot");
                gridEX1.SetDataBinding(Ds, "GrupowanieKwot");

                // Reuses the same adapter with new SQL. nazwa is aliased to SystemBankowy so the
                // drop-down and the value list can refer to the same column names.
                MyDataAdapter.SelectCommand.CommandText = "select Id, nazwa as SystemBankowy  from tbl_WybraneSystemy where akt = 1 order by nazwa";
                MyDataAdapter.Fill(Ds, "Systemy");
                gridEX1.DropDowns["SystemBankowy"].SetDataBinding(Ds.Tables["Systemy"].DefaultView, "");

                // The value list maps the stored Id to the system name. The grid shows the name,
                // while the row keeps the int that @SystemBankowy later writes to the table.
                Janus.Windows.GridEX.GridEXColumn glCol = gridEX1.RootTable.Columns["SystemBankowy"];
                glCol.HasValueList = true;
                Janus.Windows.GridEX.GridEXValueListItemCollection vlcol = glCol.ValueList;
                vlcol.PopulateValueList(Ds.Tables["Systemy"].DefaultView, "Id", "SystemBankowy");

                gridEX1.Refresh();
            }
            catch
            {
                // Resets the wait cursor before the message box appears; the finally block resets
                // it again in every case.
                kurs.ZerujKursor(this);
                MessageBox.Show("Podczas pobierania listy wystąpiły błędy!", "Okno definicji grupowania....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                MyDataAdapter.Dispose();
                MyDataAdapter = null;
                kurs.ZerujKursor(this);
                kurs = null;
            }
        }

        private void cmd_Dodaj_Click(object sender, EventArgs e)
        {
            // Without any banking system, a new row could not get the SystemBankowy value that
            // Validacja requires, so adding is refused up front.
            if (Ds.Tables["Systemy"].Rows.Count < 1)
            {
                MessageBox.Show("Brak zdefiniowanych systemów bankowych. Operacja nie może być kontynuowana!", "Dodawanie definicji grupowania...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            this.gridEX1.RootTable.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.True;
            this.gridEX1.Row = -1;
            this.gridEX1.Col = 1;
            this.gridEX1.DelayEditionOnClick = true;
            this.gridEX1.AutoEdit = true;
            this.gridEX1.EditMode = Janus.Windows.GridEX.EditMode.Automatic;
            this.gridEX1.Focus();
        }

        private void gridEX1_AddingRecord(object sender, CancelEventArgs e)
        {
            // Runs when a new record is committed. Switching AllowAddNew back off means each Dodaj
            // click allows one new row, and enabling save marks the data as unsaved.
            this.gridEX1.RootTable.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.False;
            this.cmd_Zapisz.Enabled = true;
        }

        private void cmd_Zapisz_Click(object sender, EventArgs e)
        {
            this.gridEX1.RootTable.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.False;
            this.gridEX1.EditMode = Janus.Windows.GridEX.EditMode.SaveCurrentOnFocusLost;
            if (ZapisDane())
                this.cmd_Zapisz.Enabled = false;
        }

        /// <summary>
        /// Commits the cell being edited with UpdateData so its value is in the DataTable, then
        /// checks each row. It stops at the first empty field, shows a message and returns false.
        /// Select() with no arguments skips rows marked Deleted, so their values are never read.
        /// </summary>
        private bool Validacja()
        {
            this.gridEX1.EditMode = Janus.Windows.GridEX.EditMode.SaveCurrentOnFocusLost;
            gridEX1.UpdateData();
            gridEX1.Refresh();

            DataRow[] dr = Ds.Tables["GrupowanieKwot"].Select();
            foreach (DataRow dr2 in dr)
            {
                // DBNull.ToString() gives an empty string, so both a null Opis and an empty Opis
                // are rejected here.
                object fra = dr2["Opis"];
                if (fra.ToString() == "")
                {
                    MessageBox.Show("Pole opis nie zostało wypełnione. Zapis nie może być kontynuowany!", "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if (dr2["Kwota"] == null || dr2["Kwota"] == DBNull.Value)
                {
                    MessageBox.Show("Pole kwota nie zostało wypełnione. Zapis nie może być kontynuowany!", "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // This compares the text form of the value with "0", so it rejects a stored value
                // whose text is exactly "0".
                if (dr2["Kwota"].ToString() == "0")
                {
                    MessageBox.Show("Pole kwota nie zostało wypełnione. Zapis nie może być kontynuowany!", "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if (dr2["SystemBankowy"].ToString() == "")
                {
                    MessageBox.Show("Pole System Bankowy nie zostało wypełnione. Zapis nie może być kontynuowany!", "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Sends all pending changes of "GrupowanieKwot" in one Update call. The adapter runs the
        /// command that matches each row's state: Added rows use InsertCommand, Modified rows use
        /// UpdateCommand, and Deleted rows use DeleteCommand. It returns true only after the refill
        /// finishes. An exception shows its message and returns false, and the unsent row states
        /// stay in the DataSet.
        /// </summary>
        private bool ZapisDane()
        {
            if (!Validacja())
                return false;

            Kursorek2 kurs = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            bool Zwrot = false;
            try
            {
                string Select = "";
                Select = "Select * from tbl_grupowanieKwot where akt = 1";


                // This select command is used only for the refill after Update.
                SqlDataAdapter MyDataAdapter = new SqlDataAdapter(Select, WelvaNex.CurrCnnStr);

                // One connection is opened here and shared by the insert, update and delete
                // commands.
                SqlConnection MyConnection = new SqlConnection(WelvaNex.CurrCnnStr);
                MyConnection.Open();

                SqlCommand InsertCommand = new SqlCommand();
                InsertCommand.CommandText = "INSERT INTO tbl_GrupowanieKwot (Kwota,Opis, SystemBankowy) VALUES (@Kwota,@Opis, @SystemBankowy)";
                InsertCommand.Parameters.Add(new SqlParameter("@Kwota", System.Data.SqlDbType.Money, 8, "Kwota"));
                InsertCommand.Parameters.Add(new SqlParameter("@Opis", System.Data.SqlDbType.VarChar, 150, "Opis"));
                InsertCommand.Parameters.Add(new SqlParameter("@SystemBankowy", System.Data.SqlDbType.Int, 4, "SystemBankowy"));

                InsertCommand.Connection = MyConnection;
                MyDataAdapter.InsertCommand = InsertCommand;

                SqlCommand UpdateCommand = new SqlCommand();
                UpdateCommand.CommandText = "UPDATE  tbl_GrupowanieKwot " +
                                            " SET Kwota = @Kwota,Opis = @Opis,SystemBankowy = @SystemBankowy " +
                                            " WHERE Id = @Original_Id;";
                UpdateCommand.Parameters.Add(new SqlParameter("@Kwota", System.Data.SqlDbType.Money, 8, "Kwota"));
                UpdateCommand.Parameters.Add(new SqlParameter("@Opis", System.Data.SqlDbType.VarChar, 150, "Opis"));
                UpdateCommand.Parameters.Add(new SqlParameter("@SystemBankowy", System.Data.SqlDbType.Int, 4, "SystemBankowy"));
                // Binds to DataRowVersion.Original, so the WHERE clause matches the Id as it was
                // loaded, even if the row's current Id is different.
                UpdateCommand.Parameters.Add(new SqlParameter("@Original_Id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Id", System.Data.DataRowVersion.Original, null));

                UpdateCommand.Connection = MyConnection;
                MyDataAdapter.UpdateCommand = UpdateCommand;

                SqlCommand DeleteCommand = new SqlCommand();
                // A "delete" only sets akt = 0, which hides the row from the akt = 1 queries while
                // keeping it in the table.
                DeleteCommand.CommandText = "UPDATE  tbl_GrupowanieKwot  SET akt = 0  WHERE Id = @Original_Id;";
                DeleteCommand.Parameters.Add(new SqlParameter("@Original_Id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Id", System.Data.DataRowVersion.Original, null));

                DeleteCommand.Connection = MyConnection;
                MyDataAdapter.DeleteCommand = DeleteCommand;

                MyDataAdapter.Update(Ds, "GrupowanieKwot");
                if (Ds.Tables["GrupowanieKwot"] != null)
                {
                    Ds.Tables["GrupowanieKwot"].Rows.Clear();
                }
                // Reloading after Update brings in the Id values stored for inserted rows. Later
                // updates and soft deletes match rows by that Id.
                MyDataAdapter.Fill(Ds, "GrupowanieKwot");

                InsertCommand.Dispose();
                UpdateCommand.Dispose();
                DeleteCommand.Dispose();
                MyConnection.Close();
                MyConnection.Dispose();
                MyDataAdapter.Dispose();

                Zwrot = true;
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                kurs.ZerujKursor(this);
                kurs = null;
            }
            return Zwrot;
        }

        /// <summary>
        /// Marks the selected row as deleted, then saves at once. That save also sends any other
        /// unsaved edits and runs Validacja on the remaining rows.
        /// </summary>
        private void cmd_Usun_Click(object sender, EventArgs e)
        {
            if (gridEX1.GetRow() == null)
                return;
            DataRowView dr = (DataRowView)gridEX1.GetRow().DataRow;
            if (MessageBox.Show("Wybrany rekord zostanie usunięty. Czy kontynuować?", "Usuwanie definicji grupowania...", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;
            if (dr != null)
                dr.Delete();
            this.gridEX1.RootTable.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.False;
            bool zapisano = ZapisDane();
            gridEX1.Refresh();
            // The save button stays enabled when the save did not succeed.
            cmd_Zapisz.Enabled = !zapisano;

        }

        /// <summary>
        /// Answering No closes the window without saving. Answering Yes saves, and if the save
        /// fails, e.Cancel keeps the window open.
        /// </summary>
        private void frm_GrupowanieKwot_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (cmd_Zapisz.Enabled)
            {
                if (MessageBox.Show("Istnieją niezapisane rekordy. Czy zapisać?", "Zamykanie okna...", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                    return;
                if (!ZapisDane())
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        private void gridEX1_CellValueChanged(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
        {
            cmd_Zapisz.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Unregisters the window paired with ZapiszUchwytOkna in the constructor. This call
            // runs whatever the value of disposing.
            WelvaNex.UsunOkno(WelvaNex.E_Okna.GrupowanieKwot);
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_GrupowanieKwot));
            Janus.Windows.GridEX.GridEXLayout gridEXLayout1 = new Janus.Windows.GridEX.GridEXLayout();
            this.P_Czysty = new System.Windows.Forms.Panel();
            this.Splitter_Glowny = new System.Windows.Forms.SplitContainer();
            this.cmd_Zapisz = new Janus.Windows.EditControls.UIButton();
            this.cmd_Usun = new Janus.Windows.EditControls.UIButton();
            this.cmd_Dodaj = new Janus.Windows.EditControls.UIButton();
            this.gridEX1 = new Janus.Windows.GridEX.GridEX();
            this.P_Czysty.SuspendLayout();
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
            this.P_Czysty.Size = new System.Drawing.Size(712, 413);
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
            this.Splitter_Glowny.Size = new System.Drawing.Size(712, 413);
            this.Splitter_Glowny.SplitterDistance = 45;
            this.Splitter_Glowny.TabIndex = 0;
            // 
            // cmd_Zapisz
            // 
            this.cmd_Zapisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Zapisz.BackColor = System.Drawing.SystemColors.Window;
            this.cmd_Zapisz.Enabled = false;
            this.cmd_Zapisz.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Zapisz.Image")));
            this.cmd_Zapisz.Location = new System.Drawing.Point(612, 12);
            this.cmd_Zapisz.Name = "cmd_Zapisz";
            this.cmd_Zapisz.Size = new System.Drawing.Size(88, 24);
            this.cmd_Zapisz.TabIndex = 18;
            this.cmd_Zapisz.Text = "Zapisz";
            this.cmd_Zapisz.ToolTipText = "Zapisuje ostatnio wprowadzone dane";
            this.cmd_Zapisz.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_Zapisz.Click += new System.EventHandler(this.cmd_Zapisz_Click);
            // 
            // cmd_Usun
            // 
            this.cmd_Usun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Usun.DisabledImageIndex = 9;
            this.cmd_Usun.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Usun.Image")));
            this.cmd_Usun.Location = new System.Drawing.Point(502, 12);
            this.cmd_Usun.Name = "cmd_Usun";
            this.cmd_Usun.Size = new System.Drawing.Size(104, 24);
            this.cmd_Usun.TabIndex = 17;
            this.cmd_Usun.Text = "&Usuń";
            this.cmd_Usun.ToolTipText = "Usuwa pozycję";
            this.cmd_Usun.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_Usun.Click += new System.EventHandler(this.cmd_Usun_Click);
            // 
            // cmd_Dodaj
            // 
            this.cmd_Dodaj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Dodaj.DisabledImageIndex = 9;
            this.cmd_Dodaj.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Dodaj.Image")));
            this.cmd_Dodaj.Location = new System.Drawing.Point(392, 12);
            this.cmd_Dodaj.Name = "cmd_Dodaj";
            this.cmd_Dodaj.Size = new System.Drawing.Size(104, 24);
            this.cmd_Dodaj.TabIndex = 16;
            this.cmd_Dodaj.Text = "&Dodaj";
            this.cmd_Dodaj.ToolTipText = "Dodaje nową pozycję";
            this.cmd_Dodaj.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_Dodaj.Click += new System.EventHandler(this.cmd_Dodaj_Click);
            // 
            // gridEX1
            // 
            this.gridEX1.AllowColumnDrag = false;
            this.gridEX1.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.gridEX1.BorderStyle = Janus.Windows.GridEX.BorderStyle.Sunken;
            this.gridEX1.CardHeaders = false;
            this.gridEX1.ColumnAutoResize = true;
            gridEXLayout1.LayoutString = resources.GetString("gridEXLayout1.LayoutString");
            this.gridEX1.DesignTimeLayout = gridEXLayout1;
            this.gridEX1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEX1.DynamicFiltering = true;
            this.gridEX1.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.gridEX1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.gridEX1.GroupByBoxVisible = false;
            this.gridEX1.GroupRowVisualStyle = Janus.Windows.GridEX.GroupRowVisualStyle.Outlook2003;
            this.gridEX1.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
            this.gridEX1.Location = new System.Drawing.Point(0, 0);
            this.gridEX1.Name = "gridEX1";
            this.gridEX1.Size = new System.Drawing.Size(712, 364);
            this.gridEX1.TabIndex = 10;
            this.gridEX1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.gridEX1.CellValueChanged += new Janus.Windows.GridEX.ColumnActionEventHandler(this.gridEX1_CellValueChanged);
            this.gridEX1.AddingRecord += new System.ComponentModel.CancelEventHandler(this.gridEX1_AddingRecord);
            // 
            // frm_GrupowanieKwot
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(712, 413);
            this.Controls.Add(this.P_Czysty);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(720, 440);
            this.Name = "frm_GrupowanieKwot";
            this.Text = "Grupowanie kwot...";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frm_GrupowanieKwot_FormClosing);
            this.P_Czysty.ResumeLayout(false);
            this.Splitter_Glowny.Panel1.ResumeLayout(false);
            this.Splitter_Glowny.Panel2.ResumeLayout(false);
            this.Splitter_Glowny.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).EndInit();
            this.ResumeLayout(false);

        }
    }
    /// <summary>
    /// Read-only window listing who approved or withdrew the acceptance for one IdTr, and when,
    /// newest first.
    /// </summary>
    public class frm_HistoriaAkceptacji : Form
    {
        private Panel P_Przyciski;
        private Janus.Windows.EditControls.UIButton cmd_Zamknij;
        private Janus.Windows.GridEX.GridEX gridEX1;

        public static Boolean LockWindowUpdate(IntPtr hWndLock) { return true; } // user32 is Windows-only: nothing to lock under Mono
        private System.ComponentModel.IContainer components = null;

        DataSet Ds = new DataSet();
        public frm_HistoriaAkceptacji(int iIdTr)
        {

            // Casts the window registered as PanelSterownia to frm_MainWindow and sets its status
            // text before the controls are built.
            frm_MainWindow fm = (frm_MainWindow)WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia);
            fm.UstawPanelStatusu = "Ustalanie parametrów inicjalizacyjnych okna";

            InitializeComponent();
            ZaczytajDane(iIdTr);
        }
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


        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_HistoriaAkceptacji));
            Janus.Windows.GridEX.GridEXLayout gridEXLayout1 = new Janus.Windows.GridEX.GridEXLayout();
            this.P_Przyciski = new System.Windows.Forms.Panel();
            this.cmd_Zamknij = new Janus.Windows.EditControls.UIButton();
            this.gridEX1 = new Janus.Windows.GridEX.GridEX();
            this.P_Przyciski.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).BeginInit();
            this.SuspendLayout();
            // 
            // P_Przyciski
            // 
            this.P_Przyciski.BackColor = System.Drawing.SystemColors.Window;
            this.P_Przyciski.Controls.Add(this.cmd_Zamknij);
            this.P_Przyciski.Dock = System.Windows.Forms.DockStyle.Top;
            this.P_Przyciski.Location = new System.Drawing.Point(0, 0);
            this.P_Przyciski.Name = "P_Przyciski";
            this.P_Przyciski.Size = new System.Drawing.Size(504, 40);
            this.P_Przyciski.TabIndex = 10;
            // 
            // cmd_Zamknij
            // 
            this.cmd_Zamknij.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Zamknij.BackColor = System.Drawing.SystemColors.Window;
            this.cmd_Zamknij.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Zamknij.Image")));
            this.cmd_Zamknij.Location = new System.Drawing.Point(406, 8);
            this.cmd_Zamknij.Name = "cmd_Zamknij";
            this.cmd_Zamknij.Size = new System.Drawing.Size(88, 24);
            this.cmd_Zamknij.TabIndex = 9;
            this.cmd_Zamknij.Text = "&Zamknij";
            this.cmd_Zamknij.ToolTipText = "Zamyka okno";
            this.cmd_Zamknij.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_Zamknij.Click += new System.EventHandler(this.cmd_Zamknij_Click);
            // 
            // gridEX1
            // 
            this.gridEX1.AllowColumnDrag = false;
            this.gridEX1.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.gridEX1.BorderStyle = Janus.Windows.GridEX.BorderStyle.Sunken;
            this.gridEX1.CardHeaders = false;
            this.gridEX1.ColumnAutoResize = true;
            gridEXLayout1.LayoutString = resources.GetString("gridEXLayout1.LayoutString");
            this.gridEX1.DesignTimeLayout = gridEXLayout1;
            this.gridEX1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEX1.DynamicFiltering = true;
            this.gridEX1.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.gridEX1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.gridEX1.GroupByBoxVisible = false;
            this.gridEX1.GroupRowVisualStyle = Janus.Windows.GridEX.GroupRowVisualStyle.Outlook2003;
            this.gridEX1.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
            this.gridEX1.Location = new System.Drawing.Point(0, 40);
            this.gridEX1.Name = "gridEX1";
            this.gridEX1.Size = new System.Drawing.Size(504, 309);
            this.gridEX1.TabIndex = 12;
            this.gridEX1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // frm_HistoriaAkceptacji
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(504, 349);
            this.Controls.Add(this.gridEX1);
            this.Controls.Add(this.P_Przyciski);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(233, 385);
            this.Name = "frm_HistoriaAkceptacji";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Historia akceptacji...";
            this.P_Przyciski.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Combines two sets of events. The first is one approval event per tbl_Akceptacje row,
        /// dated DataZatw. The second adds an event dated DataUsuniecia for rows that are inactive
        /// or withdrawn: Nieaktywny = 1 is labelled "Zmiana w FKF", otherwise it is labelled
        /// "Wycofanie". For example, an approved row with Nieaktywny = 1 produces two lines,
        /// "Zatwierdzenie" and "Zmiana w FKF". A user missing from tbl_Uzytkownicy is shown as
        /// "Brak danych".
        /// </summary>
        private void ZaczytajDane(int IdTr)
        {

            Kursorek2 kurs = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            SqlDataAdapter MyDataAdapter = null;
            try
            {
                if (Ds.Tables["Historia"] != null)
                {
                    Ds.Tables["Historia"].Rows.Clear();
                }
                string Select =
@"select 
	* 
 from( 
 select 
	ISNULL(u.Nazwisko, 'Brak danych') + ' ' + ISNULL(u.Imie, '') as Osoba,
	a.DataZatw as Data,
	'Zatwierdzenie' as Akcja 
 from 
	tbl_Akceptacje a left outer join tbl_Uzytkownicy u on a.UserZatw = u.Id
 where 
	IdTr =  @IdTr 
 union all 
 select 
	ISNULL(u.Nazwisko, 'Brak danych') + ' ' + ISNULL(u.Imie, '') as Osoba,
	a.DataUsuniecia as Data,
	case 
		when a.Nieaktywny = 1 then 'Zmiana w FKF'
		else 'Wycofanie' end as Akcja
 from 
	tbl_Akceptacje a left outer join tbl_Uzytkownicy u on a.UserUsuniecia = u.Id
 where 
	IdTr =  @IdTr
	and (Nieaktywny = 1 or Wycofany = 1))x order by Data desc
";
                MyDataAdapter = new SqlDataAdapter(Select, WelvaNex.CurrCnnStr);
                // IdTr is passed as a typed int parameter and is used by both halves of the UNION
                // ALL.
                MyDataAdapter.SelectCommand.Parameters.Add(new SqlParameter("@IdTr", SqlDbType.Int)).Value = IdTr;
                MyDataAdapter.Fill(Ds, "Historia");
                gridEX1.SetDataBinding(Ds, "Historia");
                gridEX1.Refresh();

            }
            catch
            {
                kurs.ZerujKursor(this);
                MessageBox.Show("Podczas pobierania danych wystąpiły błędy!");
            }
            finally
            {
                MyDataAdapter.Dispose();
                MyDataAdapter = null;
                kurs.ZerujKursor(this);
                kurs = null;
            }
        }

        private void cmd_Zamknij_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
