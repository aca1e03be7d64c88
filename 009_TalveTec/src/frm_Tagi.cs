/*
 * A Windows Forms window for viewing and editing tag definitions stored in the tbl_Tagi table,
 * each linked to a banking system from tbl_WybraneSystemy. On opening it loads the active rows of
 * both tables into one shared DataSet and binds the grid to them. Adding, editing and deleting
 * happen in memory first. Every save then checks each row's tag format and pushes all pending
 * changes to SQL Server through a single adapter. The save button's enabled state doubles as the
 * "unsaved changes" flag that the closing handler checks.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.InteropServices;


namespace TalveTec
{
    public class frm_Tagi : System.Windows.Forms.Form
    {
        public static bool LockWindowUpdate(IntPtr hWndLock) { return true; } // user32 is Windows-only: nothing to lock under Mono

        /// <summary>
        /// Shared by loading, validation and saving: the "Tagi" table is bound to the grid, and the
        /// "Systemy" table feeds the banking-system drop-down and the add-button check.
        /// </summary>
        private DataSet Ds = new DataSet();
        private Panel P_Czysty;
        private SplitContainer Splitter_Glowny;
        private GridEX gridEX1;
        private Janus.Windows.EditControls.UIButton cmd_Zapisz;
        private Janus.Windows.EditControls.UIButton cmd_Usun;
        private Janus.Windows.EditControls.UIButton cmd_Dodaj;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// WypelnijDs must run after InitializeComponent, because it binds to gridEX1 and to its
        /// "SystemBankowy" drop-down, which the designer layout creates.
        /// </summary>
        public frm_Tagi()
            {
            InitializeComponent();

            // This registration is paired with WelvaNex.UsunOkno in Dispose.
            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.Tagi, this);
            WypelnijDs();
        }
        #region Wypelnienie danych

            /// <summary>
            /// Loads the active tags and banking systems and wires the grid's SystemBankowy column
            /// so it shows a system name while the row stores the system Id. Any failure is
            /// reported in a message box, and the form stays open with whatever data was loaded.
            /// </summary>
            private void WypelnijDs()
            {
                Kursorek2 classKursorek = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
                SqlDataAdapter Da = null;
                try
                {
                    // Clearing first keeps a repeated fill from appending the same rows a second
                    // time.
                    if (Ds.Tables["Tagi"] != null) { Ds.Tables["Tagi"].Rows.Clear(); }
                    Da = new SqlDataAdapter("select * from tbl_Tagi where akt = 1", WelvaNex.CurrCnnStr);
                    Da.Fill(Ds, "Tagi");
                    gridEX1.SetDataBinding(Ds, "Tagi");

                    // The adapter is reused with a new select text, so the second fill lands in
                    // its own "Systemy" table.
                    Da.SelectCommand.CommandText = "select Id, nazwa as SystemBankowy  from tbl_WybraneSystemy where akt = 1 order by nazwa";
                    Da.Fill(Ds, "Systemy");
                    ((GridEX)gridEX1.DropDowns["SystemBankowy"]).SetDataBinding(Ds.Tables["Systemy"].DefaultView, "");
                    // The value list maps Id to SystemBankowy name, so a cell holding Id 3
                    // displays the name of system 3.
                    GridEXColumn RootTableTypKsiegowan = gridEX1.RootTable.Columns["SystemBankowy"];
                    RootTableTypKsiegowan.HasValueList = true;
                    GridEXValueListItemCollection ValueListTypKsiegowan = RootTableTypKsiegowan.ValueList;
                    ValueListTypKsiegowan.PopulateValueList(Ds.Tables["Systemy"].DefaultView, "Id", "SystemBankowy");
                    gridEX1.Refresh();



                }
                catch
                {
                    classKursorek.ZerujKursor(this);
                    MessageBox.Show("Podczas pobierania listy wystąpiły błędy!", "Okno definicji tagów....", MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
                finally
                {
                    Da.Dispose();
                    Da = null;
                    classKursorek.ZerujKursor(this);
                    classKursorek = null;
                }
            }
        #endregion
        #region Dodawanie pozycji
        /// <summary>
        /// A new tag must reference a banking system, so adding is refused while the "Systemy"
        /// table is empty.
        /// </summary>
        private void cmd_Dodaj_Click(object sender, EventArgs e)
        {
            if (Ds.Tables["Systemy"].Rows.Count < 1)
            {
                MessageBox.Show("Brak zdefiniowanych systemów bankowych. Operacja nie może być kontynuowana!", "Dodawanie definicji tagu...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Row -1 and column 1 put the cursor on the grid's new-record row, ready for typing.
            gridEX1.RootTable.AllowAddNew = InheritableBoolean.True;
            gridEX1.Row = -1;
            gridEX1.Col = 1;
            gridEX1.DelayEditionOnClick = true;
            gridEX1.AutoEdit = true;
            gridEX1.EditMode = EditMode.EditOn;
            gridEX1.Focus();


        }

        /// <summary>
        /// Switching AllowAddNew off here lets each click of Dodaj add a single row. Enabling save
        /// marks the data as unsaved.
        /// </summary>
        private void gridEX1_AddingRecord(object sender, CancelEventArgs e)
        {
            gridEX1.RootTable.AllowAddNew = InheritableBoolean.False;
            cmd_Zapisz.Enabled = true;
        }
        #endregion
        #region Zapis

        /// <summary>
        /// The save button is disabled only when the save succeeds, so a failed validation or
        /// database error leaves the changes marked as unsaved.
        /// </summary>
        private void cmd_Zapisz_Click(object sender, EventArgs e)
        {
            gridEX1.RootTable.AllowAddNew = InheritableBoolean.False;
            gridEX1.EditMode = EditMode.EditOff;
            if (ZapisDane()) { cmd_Zapisz.Enabled = false; }
        }
        /// <summary>
        /// Checks every non-deleted row of "Tagi" and stops at the first error, showing a message
        /// and returning false. Nothing is written unless all rows pass.
        /// </summary>
        private bool Validacja()
        {
            gridEX1.EditMode = EditMode.EditOff;
            // Commits any cell still being edited into the DataRow, so the checks below see the
            // typed value.
            gridEX1.UpdateData();
            gridEX1.Refresh();
            gridEX1.Refresh();
            // Select() with no arguments returns only current rows, so rows already marked deleted
            // are skipped.
            DataRow[] Wiersze = Ds.Tables["Tagi"].Select();


            foreach (DataRow Wiersz in Wiersze)
            {
                object Tag = Wiersz["Tag"];
                if (Tag.ToString() == "")
                {
                    MessageBox.Show("Pole tag nie zostało wypełnione. Zapis nie może być kontynuowany!", "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // Splitting on "[", "-" and "]" turns "abc[1-5]" into "abc", "1", "5" and "". A
                // negative number such as "abc[-1-5]" gives five tokens and fails the count check.
                string[] Tokeny = Tag.ToString().Split(new string[] { "[", "-", "]" }, StringSplitOptions.None);
                if (Tokeny.Length != 4)
                {
                    MessageBox.Show("Nieprawidłowa struktura tagu (wymagana: 'xxxxx[yy-zz]'). Zapis nie może być kontynuowany!", "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // The part before "[" must have at least three characters.
                if (Tokeny[0].Length < 3)
                {
                    MessageBox.Show("Nieprawidłowa struktura tagu (wymagana: 'xxxxx[yy-zz]' gdzie xxxx - minimum 3 znaki). Zapis nie może być kontynuowany!", "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if (Tokeny[1] == "")
                {
                    MessageBox.Show("Nieprawidłowa struktura tagu (wymagana: 'xxxxx[yy-zz]' gdzie yy - liczba > 0). Zapis nie może być kontynuowany!", "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                try
                {
                    // Values outside the Int16 range, or values that are not numbers, throw and
                    // land in the catch below with the same message.
                    if (Convert.ToInt16(Tokeny[1]) < 0)
                    {
                        MessageBox.Show("Nieprawidłowa struktura tagu (wymagana: 'xxxxx[yy-zz]' gdzie yy - liczba > 0). Zapis nie może być kontynuowany!", "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                catch
                {
                    MessageBox.Show("Nieprawidłowa struktura tagu (wymagana: 'xxxxx[yy-zz]' gdzie yy - liczba > 0). Zapis nie może być kontynuowany!", "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if (Tokeny[2] == "")
                {
                    MessageBox.Show("Nieprawidłowa struktura tagu (wymagana: 'xxxxx[yy-zz]' gdzie zz - liczba > 0). Zapis nie może być kontynuowany!", "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                try
                {
                    // The upper bound must be at least 2. For example, "abc[0-1]" is rejected
                    // here, while "abc[0-2]" passes.
                    if (Convert.ToInt16(Tokeny[2]) <= 1)
                    {
                        MessageBox.Show("Nieprawidłowa struktura tagu (wymagana: 'xxxxx[yy-zz]' gdzie zz - liczba > 0). Zapis nie może być kontynuowany!", "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                catch
                {
                    MessageBox.Show("Nieprawidłowa struktura tagu (wymagana: 'xxxxx[yy-zz]' gdzie zz - liczba > 0). Zapis nie może być kontynuowany!", "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // Both values are known to parse at this point. "abc[5-3]" is rejected, while
                // "abc[3-3]" is allowed.
                if (Convert.ToInt16(Tokeny[1]) > Convert.ToInt16(Tokeny[2]))
                {
                    MessageBox.Show("Nieprawidłowa struktura tagu (wymagana: 'xxxxx[yy-zz]' gdzie yy <= zz). Zapis nie może być kontynuowany!", "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // A non-empty last token means something follows "]", as in "abc[1-5]x".
                if (Tokeny[3] != "")
                {
                    MessageBox.Show("Nieprawidłowa struktura tagu (wymagana: 'xxxxx[yy-zz]'). Zapis nie może być kontynuowany!", "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // Every row must have a banking system chosen.
                if (Wiersz["SystemBankowy"].ToString() == "")
                {
                    MessageBox.Show("Pole System Bankowy nie zostało wypełnione. Zapis nie może być kontynuowany!", "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                

            }
            return true;


        }

        /// <summary>
        /// Validates, then sends all pending inserts, updates and deletes in "Tagi" through one
        /// adapter, and reloads the table. Returns true only when all of this completes. Errors are
        /// shown as the exception message.
        /// </summary>
        private bool ZapisDane()
        {
            if (!Validacja()) return false;

            Kursorek2 classKursorek = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            Boolean Stan = false;
            try
            {




                string SelectCommandText = "";
                SelectCommandText = "Select * from tbl_Tagi where akt = 1";

                // The select text is used again after the update to reload the table. The three
                // commands below share one opened connection.
                SqlDataAdapter Da = new SqlDataAdapter(SelectCommandText, WelvaNex.CurrCnnStr);
                SqlConnection CurrCnn = new SqlConnection(WelvaNex.CurrCnnStr);
                CurrCnn.Open();


                SqlCommand CurrComm = new SqlCommand();
                CurrComm.CommandText = "INSERT INTO tbl_Tagi (Tag, SystemBankowy) VALUES (@Tag, @SystemBankowy)";
               
                CurrComm.Parameters.Add(new SqlParameter("@Tag", SqlDbType.VarChar, 150, "Tag"));
                CurrComm.Parameters.Add(new SqlParameter("@SystemBankowy", SqlDbType.Int, 4, "SystemBankowy"));
                CurrComm.Connection = CurrCnn;
                Da.InsertCommand = CurrComm;

                SqlCommand CurrComm1 = new SqlCommand();
                CurrComm1.CommandText = "UPDATE  tbl_Tagi  SET Tag = @Tag,SystemBankowy = @SystemBankowy  WHERE Id = @Original_Id;";
                CurrComm1.Parameters.Add(new SqlParameter("@Tag", SqlDbType.VarChar, 150, "Tag"));
              
                CurrComm1.Parameters.Add(new SqlParameter("@SystemBankowy", SqlDbType.Int, 4, "SystemBankowy"));
                // The Original row version supplies the Id the row had when it was loaded, so the
                // WHERE clause targets the stored record.
                CurrComm1.Parameters.Add(new SqlParameter("@Original_Id", SqlDbType.Int, 4, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Id", DataRowVersion.Original, null));
                CurrComm1.Connection = CurrCnn;
                Da.UpdateCommand = CurrComm1;

                SqlCommand CurrComm2 = new SqlCommand();
                // A deleted grid row is not removed from the database. It is set to akt = 0, which
                // the akt = 1 filter used in loading then hides.
                CurrComm2.CommandText = "UPDATE  tbl_Tagi  SET akt = 0  WHERE Id = @Original_Id;";
                CurrComm2.Parameters.Add(new SqlParameter("@Original_Id", SqlDbType.Int, 4, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Id", DataRowVersion.Original, null));
                CurrComm2.Connection = CurrCnn;
                Da.DeleteCommand = CurrComm2;
                // Each row's RowState picks which of the three commands runs for it.
                Da.Update(Ds, "Tagi");


                //Odświeżamy DataSet
                if (Ds.Tables["Tagi"] != null) { Ds.Tables["Tagi"].Rows.Clear(); }
                // Refilling after the update replaces local rows with the stored ones, so new rows
                // carry their database-assigned values.
                Da.Fill(Ds, "Tagi");


                CurrComm.Dispose();
                CurrComm1.Dispose();
                CurrComm2.Dispose();
                CurrCnn.Close();
                CurrCnn.Dispose();
                Da.Dispose();
                Stan = true;



            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);


            }
            finally
            {
                
                classKursorek.ZerujKursor(this);
                classKursorek = null;

            }

            return Stan;
        }
        #endregion

        #region Usuwanie
        /// <summary>
        /// Deletion is saved immediately. Because ZapisDane validates every remaining row, an
        /// invalid unsaved row elsewhere blocks the save, and the deleted row then stays pending.
        /// </summary>
        private void cmd_Usun_Click(object sender, EventArgs e)
        {
            if (gridEX1.GetRow() == null) return;
            DataRowView Wiersz = (DataRowView)gridEX1.GetRow().DataRow;
            if (MessageBox.Show("Wybrany rekord zostanie usunięty. Czy kontynuować?", "Usuwanie definicji tagu...", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No) return;
            // Delete marks the row as deleted, so the following adapter update sends the
            // DeleteCommand for it.
            if (Wiersz != null) Wiersz.Delete();
            gridEX1.RootTable.AllowAddNew = InheritableBoolean.False;
            bool Zapisano = ZapisDane();
            gridEX1.Refresh();
            // After a successful immediate save nothing is left unsaved.
            cmd_Zapisz.Enabled = !Zapisano;
        }
        #endregion
        /// <summary>
        /// Runs on closing while changes are unsaved. Answering No closes without saving, and a
        /// failed save cancels the close so the data stays on screen.
        /// </summary>
        private void frm_GrupowanieKwot_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (cmd_Zapisz.Enabled)
            {
                if (System.Windows.Forms.MessageBox.Show("Istnieją niezapisane rekordy. Czy zapisać?", "Zamykanie okna...", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No) return;
                if (!ZapisDane()) { e.Cancel = true; }
            }
        }

   

    /// <summary>
    /// Any cell edit marks the data as unsaved.
    /// </summary>
    private void gridEX1_CellValueChanged(object sender, ColumnActionEventArgs e)
    {
        cmd_Zapisz.Enabled = true;
    }

    /// <summary>
    /// Disposes the designer components only when disposing is true, while the window registration
    /// is always removed before the base form is disposed.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        WelvaNex.UsunOkno(WelvaNex.E_Okna.Tagi);
        base.Dispose(disposing);
    }
    #region Windows Form Designer generated code

    /// <summary>
    /// Builds the layout: a fixed 45-pixel top strip holds the Dodaj, Usuń and Zapisz buttons, and
    /// the grid fills the rest. The grid starts read-only, its columns come from a stored layout
    /// string, and its events and the closing handler are attached here.
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_Tagi));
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
            this.gridEX1.BorderStyle = Janus.Windows.GridEX.BorderStyle.Etched;
            this.gridEX1.CardHeaders = false;
            this.gridEX1.ColumnAutoResize = true;
            gridEXLayout1.LayoutString = resources.GetString("gridEXLayout1.LayoutString");
            this.gridEX1.DesignTimeLayout = gridEXLayout1;
            this.gridEX1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEX1.DynamicFiltering = true;
            this.gridEX1.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.gridEX1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.gridEX1.GroupByBoxVisible = false;
            this.gridEX1.GroupRowVisualStyle = Janus.Windows.GridEX.GroupRowVisualStyle.Outlook;
            this.gridEX1.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
            this.gridEX1.Location = new System.Drawing.Point(0, 0);
            this.gridEX1.Name = "gridEX1";
            this.gridEX1.Size = new System.Drawing.Size(712, 364);
            this.gridEX1.TabIndex = 10;
            this.gridEX1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.gridEX1.CellValueChanged += new Janus.Windows.GridEX.ColumnActionEventHandler(this.gridEX1_CellValueChanged);
            this.gridEX1.AddingRecord += new System.ComponentModel.CancelEventHandler(this.gridEX1_AddingRecord);
            // 
            // frm_Tagi
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(712, 413);
            this.Controls.Add(this.P_Czysty);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(720, 440);
            this.Name = "frm_Tagi";
            this.Text = "Tagi księgowania...";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frm_GrupowanieKwot_FormClosing);
            this.P_Czysty.ResumeLayout(false);
            this.Splitter_Glowny.Panel1.ResumeLayout(false);
            this.Splitter_Glowny.Panel2.ResumeLayout(false);
            this.Splitter_Glowny.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).EndInit();
            this.ResumeLayout(false);

    }
    #endregion
}
}
