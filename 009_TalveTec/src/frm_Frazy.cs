/*
 * Edits the active rows of tbl_Frazy in a GridEX grid, showing the SystemBankowy and SzablonFK
 * columns through value lists filled from tbl_WybraneSystemy and tbl_SzablonyKontFK. All three
 * tables live in the shared DataSet Ds. The constructor fills it once, grid edits go into its
 * "Frazy" table, and ZapisDane sends inserts, updates and soft deletes back through a
 * SqlDataAdapter and then reloads. The Enabled state of cmd_Zapisz acts as the unsaved-changes
 * flag: cell changes and new records set it, successful saves clear it, and closing the form asks
 * to save while it is set. A second panel shows the fields of the template used by the current
 * row, and UstawWidocznyPanel swaps between that panel and the list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Janus.Windows.EditControls;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using Janus.Windows.UI.StatusBar;

namespace TalveTec
{
    public class frm_Frazy : Form
    {
        /// <summary>
        /// P_Czysty holds the splitter with the buttons and the grid. UstawWidocznyPanel docks
        /// either this panel or P_SzablonyKontFKSzczegol to fill the form, never both at once.
        /// </summary>
        private Panel P_Czysty;
        private UIStatusBar StatusBar;
        private SplitContainer Splitter_Glowny;
        private GridEX gridEX1;
        private UIButton cmd_Zapisz;
        private UIButton cmd_Usun;
        private UIButton cmd_Dodaj;
        private Panel P_SzablonyKontFKSzczegol;
        private UICheckBox chk_RownolegleSzablonFK;
        private Panel P_RownolegleSzablonFK;
        private EditBox txt_MaSzablonFK;
        private Label label36;
        private Label label37;
        private EditBox txt_WnSzablonFK;
        private UIButton cmd_ListaSzablonFK;
        private PictureBox pictureBox5;
        private EditBox txt_ZaplMaSzablonFK;
        private Label label27;
        private Label label31;
        private EditBox txt_ZaplWnSzablonFK;
        private EditBox txt_WplMaSzablonFK;
        private Label label32;
        private EditBox txt_NazwaSzablonFK;
        private Label label33;
        private Label label35;
        private EditBox txt_WplWnSzablonFK;
        private Label Lab_IdSzablonFK;
        private UIButton cmd_szczegolyFK;

        public static bool LockWindowUpdate(IntPtr hWndLock) { return true; } // user32 is Windows-only: nothing to lock under Mono

        /// <summary>
        /// Holds the tables "Frazy", "Systemy" and "Szablony". The grid is bound to "Frazy", so
        /// edits stay here until ZapisDane writes them.
        /// </summary>
        private DataSet Ds = new DataSet();

        private IContainer components = null;

        /// <summary>
        /// Registers this window with WelvaNex under E_Okna.Frazy; Dispose removes the same entry,
        /// so the two calls must stay paired.
        /// </summary>
        public frm_Frazy()
        {
            InitializeComponent();
            // The window is registered before WypelnijDs runs. WypelnijDs catches its own errors,
            // so a failed load still leaves the window registered and open.
            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.Frazy, this);
            WypelnijDs();
        }

        private void WypelnijDs()
        {
            // Created with IDC_WAIT and reset through ZerujKursor in the finally block, so the
            // reset happens on every exit path.
            Kursorek2 kursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            SqlDataAdapter adapter = null;
            try
            {
                try
                {
                    // On a repeat call the old rows are dropped first, so Fill loads a fresh copy
                    // instead of adding to the old rows.
                    if (Ds.Tables["Frazy"] != null)
                    {
                        Ds.Tables["Frazy"].Rows.Clear();
                    }
                    adapter = new SqlDataAdapter("select * from tbl_Frazy where akt = 1", WelvaNex.CurrCnnStr);
                    adapter.Fill(Ds, "Frazy");
                    gridEX1.SetDataBinding(Ds, "Frazy");

                    // The same adapter is reused by swapping CommandText. The nazwa column is
                    // aliased to SystemBankowy to match the grid column name. The value list maps
                    // each stored Id to its name, so a cell holding Id 3 shows that system's name.
                    adapter.SelectCommand.CommandText = "select Id, nazwa as SystemBankowy  from tbl_WybraneSystemy where akt = 1 order by nazwa";
                    adapter.Fill(Ds, "Systemy");
                    gridEX1.DropDowns["SystemBankowy"].SetDataBinding(Ds.Tables["Systemy"].DefaultView, "");
                    GridEXColumn kolumna = gridEX1.RootTable.Columns["SystemBankowy"];
                    kolumna.HasValueList = true;
                    GridEXValueListItemCollection listaWartosci = kolumna.ValueList;
                    listaWartosci.PopulateValueList((IEnumerable)Ds.Tables["Systemy"].DefaultView, "Id", "SystemBankowy");

                    // All columns are loaded, not only Id and Nazwa, because WpiszDaneSzablonuFK
                    // later reads the account columns of the chosen template from this table.
                    adapter.SelectCommand.CommandText = "select * from tbl_SzablonyKontFK where akt = 1 order by nazwa";
                    adapter.Fill(Ds, "Szablony");
                    gridEX1.DropDowns["SzablonFK"].SetDataBinding(Ds.Tables["Szablony"].DefaultView, "");
                    kolumna = gridEX1.RootTable.Columns["SzablonFK"];
                    kolumna.HasValueList = true;
                    listaWartosci = kolumna.ValueList;
                    listaWartosci.PopulateValueList((IEnumerable)Ds.Tables["Szablony"].DefaultView, "Id", "Nazwa");

                    gridEX1.Refresh();
                }
                catch
                {
                    // The cursor is reset before the message box, so the wait cursor does not stay
                    // up over the dialog. Tables filled before the failure stay in Ds.
                    kursor.ZerujKursor(this);
                    MessageBox.Show("Podczas pobierania listy fraz wystąpiły błędy!", "Okno fraz....", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            finally
            {
                adapter.Dispose();
                adapter = null;
                kursor.ZerujKursor(this);
                kursor = null;
            }
        }

        /// <summary>
        /// Undocks and hides both panels, so the caller can then show exactly one of them.
        /// </summary>
        private void ZerujDokowaniePaneli()
        {
            P_Czysty.Dock = DockStyle.None;
            P_SzablonyKontFKSzczegol.Dock = DockStyle.None;
            P_Czysty.Visible = false;
            P_SzablonyKontFKSzczegol.Visible = false;
        }

        /// <summary>
        /// Any value other than the two handled cases leaves both panels hidden after
        /// ZerujDokowaniePaneli.
        /// </summary>
        private void UstawWidocznyPanel(E_Panel e_P)
        {
            LockWindowUpdate(this.Handle);
            ZerujDokowaniePaneli();
            switch (e_P)
            {
                case E_Panel.SzablonyFK:
                    P_Czysty.Dock = DockStyle.Fill;
                    P_Czysty.Visible = true;
                    break;
                case E_Panel.SzablonyFKSzczegol:
                    P_SzablonyKontFKSzczegol.Dock = DockStyle.Fill;
                    // The detail inputs are disabled, so this panel only displays the template.
                    EnableSzablonyFK(false);
                    P_SzablonyKontFKSzczegol.Visible = true;
                    break;
            }
            LockWindowUpdate(IntPtr.Zero);
            this.Refresh();
        }

        private void EnableSzablonyFK(bool enable)
        {
            txt_WnSzablonFK.Enabled = enable;
            txt_WplMaSzablonFK.Enabled = enable;
            txt_WplWnSzablonFK.Enabled = enable;
            txt_ZaplMaSzablonFK.Enabled = enable;
            txt_ZaplWnSzablonFK.Enabled = enable;
            chk_RownolegleSzablonFK.Enabled = enable;
            txt_NazwaSzablonFK.Enabled = enable;
            P_RownolegleSzablonFK.Enabled = enable;
        }

        /// <summary>
        /// The argument is concatenated into a DataTable.Select filter, so it must be a plain
        /// number: "12" becomes "Id = 12". An empty string turns into "Id = 0", which keeps the
        /// expression valid. When no row matches, every field is cleared.
        /// </summary>
        private void WpiszDaneSzablonuFK(string s_IdSystem)
        {
            if (s_IdSystem == "") s_IdSystem = "0";
            DataRow[] wiersze = Ds.Tables["Szablony"].Select("Id = " + s_IdSystem);
            if (wiersze.Length != 0)
            {
                Lab_IdSzablonFK.Text = wiersze[0]["Id"].ToString();
                txt_NazwaSzablonFK.Text = wiersze[0]["Nazwa"].ToString();
                txt_WplWnSzablonFK.Text = wiersze[0]["WplKontoWn"].ToString();
                txt_WplMaSzablonFK.Text = wiersze[0]["WplKontoMa"].ToString();
                txt_ZaplWnSzablonFK.Text = wiersze[0]["WyplKontoWn"].ToString();
                txt_ZaplMaSzablonFK.Text = wiersze[0]["WyplKontoMa"].ToString();
                txt_WnSzablonFK.Text = wiersze[0]["KsiegowanieRownolegleWn"].ToString();
                txt_MaSzablonFK.Text = wiersze[0]["KsiegowanieRownolegleMa"].ToString();
                // Convert.ToBoolean throws on DBNull. Both callers catch and drop exceptions, so
                // in that case the panel is simply not switched.
                chk_RownolegleSzablonFK.Checked = Convert.ToBoolean(wiersze[0]["KsiegowanieRownolegle"]);
            }
            else
            {
                Lab_IdSzablonFK.Text = "";
                txt_NazwaSzablonFK.Text = "";
                txt_WplWnSzablonFK.Text = "";
                txt_WplMaSzablonFK.Text = "";
                txt_ZaplWnSzablonFK.Text = "";
                txt_ZaplMaSzablonFK.Text = "";
                txt_WnSzablonFK.Text = "";
                txt_MaSzablonFK.Text = "";
                chk_RownolegleSzablonFK.Checked = false;
            }
            wiersze = null;
        }

        private void UstawWidocznySzablonFK()
        {
            // Runs from the CheckedChanged handler, so setting Checked in WpiszDaneSzablonuFK also
            // updates this visibility whenever the value actually changes.
            P_RownolegleSzablonFK.Visible = chk_RownolegleSzablonFK.Checked;
        }

        private void chk_RownolegleSzablonFK_CheckedChanged(object sender, EventArgs e)
        {
            UstawWidocznySzablonFK();
        }

        /// <summary>
        /// Opens the template panel for the current row. A row with no SzablonFK yet (null or
        /// DBNull) returns early. That return is inside the try, so the finally block still resets
        /// the cursor.
        /// </summary>
        private void gridEX1_RowDoubleClick(object sender, RowActionEventArgs e)
        {
            Kursorek2 kursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            try
            {
                try
                {
                    object wartosc = gridEX1.GetValue("SzablonFK");
                    if (wartosc == null) return;
                    if (wartosc == DBNull.Value) return;
                    long idSzablonu = Convert.ToInt64(wartosc);
                    WpiszDaneSzablonuFK(idSzablonu.ToString());
                    UstawWidocznyPanel(E_Panel.SzablonyFKSzczegol);
                }
                catch
                {
                }
            }
            finally
            {
                kursor.ZerujKursor(this);
                kursor = null;
            }
        }

        private void gridEX1_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Both lookup tables must have rows, because Validacja rejects rows without SystemBankowy
        /// or SzablonFK. AllowAddNew is turned on only here and turned off again by AddingRecord,
        /// saving and deleting.
        /// </summary>
        private void cmd_Dodaj_Click(object sender, EventArgs e)
        {
            if (Ds.Tables["Szablony"].Rows.Count < 1)
            {
                MessageBox.Show("Brak zdefiniowanych szablonów księgowań. Operacja nie może być kontynuowana!", "Dodawanie frazy...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (Ds.Tables["Systemy"].Rows.Count < 1)
            {
                MessageBox.Show("Brak zdefiniowanych systemów bankowych. Operacja nie może być kontynuowana!", "Dodawanie frazy...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                gridEX1.RootTable.AllowAddNew = InheritableBoolean.True;
                gridEX1.Row = -1;
                gridEX1.Col = 1;
                gridEX1.DelayEditionOnClick = true;
                gridEX1.AutoEdit = true;
                gridEX1.EditMode = EditMode.EditOn;
                gridEX1.Focus();
            }
        }

        /// <summary>
        /// Switching AllowAddNew off after each record means one Dodaj click allows one new row.
        /// Enabling Zapisz marks the data as unsaved.
        /// </summary>
        private void gridEX1_AddingRecord(object sender, CancelEventArgs e)
        {
            gridEX1.RootTable.AllowAddNew = InheritableBoolean.False;
            cmd_Zapisz.Enabled = true;
        }

        /// <summary>
        /// If ZapisDane fails, on validation or in the database, Zapisz stays enabled, so closing
        /// the form still offers to save.
        /// </summary>
        private void cmd_Zapisz_Click(object sender, EventArgs e)
        {
            gridEX1.RootTable.AllowAddNew = InheritableBoolean.False;
            gridEX1.EditMode = EditMode.EditOff;
            if (ZapisDane())
            {
                cmd_Zapisz.Enabled = false;
            }
        }

        /// <summary>
        /// Leaves edit mode and calls UpdateData, so a cell still being edited is committed to its
        /// DataRow before checking. Select() with no filter returns only current rows, so deleted
        /// rows are skipped. It stops at the first invalid row and shows one message.
        /// </summary>
        private bool Validacja()
        {
            gridEX1.EditMode = EditMode.EditOff;
            gridEX1.UpdateData();
            gridEX1.Refresh();
            DataRow[] wiersze = Ds.Tables["Frazy"].Select();
            foreach (DataRow wiersz in wiersze)
            {
                object frazaDodatkowa = wiersz["FrazaDodatkowa"];
                // DBNull.ToString() gives "", so a missing FrazaDodatkowa is replaced by an empty
                // string before the insert or update sends it.
                if (frazaDodatkowa.ToString() == "")
                {
                    wiersz["FrazaDodatkowa"] = "";
                }
                if (wiersz["Fraza"] == null)
                {
                    MessageBox.Show("Pole fraza nie zostało wypełnione. Zapis nie może być kontynuowany!", "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                // A DBNull Fraza also gives "" here, so an empty or missing phrase is caught by
                // this check.
                if (wiersz["Fraza"].ToString() == "")
                {
                    MessageBox.Show("Pole fraza nie zostało wypełnione. Zapis nie może być kontynuowany!", "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                if (wiersz["SystemBankowy"].ToString() == "")
                {
                    MessageBox.Show("Pole System Bankowy nie zostało wypełnione. Zapis nie może być kontynuowany!", "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                if (wiersz["SzablonFK"].ToString() == "")
                {
                    MessageBox.Show("Pole SzablonFK nie zostało wypełnione. Zapis nie może być kontynuowany!", "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Validates first. adapter.Update then sends Added rows through insertCmd, Modified rows
        /// through updateCmd and Deleted rows through deleteCmd. The method returns true only when
        /// the update and the reload both finish without an exception.
        /// </summary>
        private bool ZapisDane()
        {
            if (!Validacja()) return false;

            Kursorek2 kursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            bool zapisano = false;
            try
            {
                try
                {
                    string zapytanie = "";
                    zapytanie = "Select * from tbl_frazy where akt = 1";
                    SqlDataAdapter adapter = new SqlDataAdapter(zapytanie, WelvaNex.CurrCnnStr);
                    // The three write commands share this connection, which is opened explicitly.
                    // Fill uses the adapter's own connection, built from the query's connection
                    // string.
                    SqlConnection polaczenie = new SqlConnection(WelvaNex.CurrCnnStr);
                    polaczenie.Open();

                    SqlCommand insertCmd = new SqlCommand();
                    insertCmd.CommandText = "INSERT INTO tbl_frazy (Fraza,FrazaDodatkowa, SystemBankowy, SzablonFK) VALUES (@Fraza,@FrazaDodatkowa, @SystemBankowy, @SzablonFK)";
                    insertCmd.Parameters.Add(new SqlParameter("@Fraza", SqlDbType.VarChar, 50, "Fraza"));
                    insertCmd.Parameters.Add(new SqlParameter("@FrazaDodatkowa", SqlDbType.VarChar, 50, "FrazaDodatkowa"));
                    insertCmd.Parameters.Add(new SqlParameter("@SystemBankowy", SqlDbType.Int, 4, "SystemBankowy"));
                    insertCmd.Parameters.Add(new SqlParameter("@SzablonFK", SqlDbType.Int, 4, "SzablonFK"));
                    insertCmd.Connection = polaczenie;
                    adapter.InsertCommand = insertCmd;

                    SqlCommand updateCmd = new SqlCommand();
                    updateCmd.CommandText = "UPDATE  tbl_frazy  SET Fraza = @Fraza,FrazaDodatkowa = @FrazaDodatkowa,SystemBankowy = @SystemBankowy,SzablonFK = @SzablonFK   WHERE Id = @Original_Id;";
                    updateCmd.Parameters.Add(new SqlParameter("@Fraza", SqlDbType.VarChar, 50, "Fraza"));
                    updateCmd.Parameters.Add(new SqlParameter("@FrazaDodatkowa", SqlDbType.VarChar, 50, "FrazaDodatkowa"));
                    updateCmd.Parameters.Add(new SqlParameter("@SystemBankowy", SqlDbType.Int, 4, "SystemBankowy"));
                    updateCmd.Parameters.Add(new SqlParameter("@SzablonFK", SqlDbType.Int, 4, "SzablonFK"));
                    // Reads the Original version of Id, so the WHERE clause matches the row as it
                    // was loaded from the database.
                    updateCmd.Parameters.Add(new SqlParameter("@Original_Id", SqlDbType.Int, 4, ParameterDirection.Input, false, 0, 0, "Id", DataRowVersion.Original, null));
                    updateCmd.Connection = polaczenie;
                    adapter.UpdateCommand = updateCmd;

                    SqlCommand deleteCmd = new SqlCommand();
                    // Deletion is soft: the row stays in tbl_frazy with akt = 0. Every select here
                    // filters on akt = 1, so the row disappears after the reload.
                    deleteCmd.CommandText = "UPDATE  tbl_frazy  SET akt = 0  WHERE Id = @Original_Id;";
                    deleteCmd.Parameters.Add(new SqlParameter("@Original_Id", SqlDbType.Int, 4, ParameterDirection.Input, false, 0, 0, "Id", DataRowVersion.Original, null));
                    deleteCmd.Connection = polaczenie;
                    adapter.DeleteCommand = deleteCmd;

                    adapter.Update(Ds, "Frazy");
                    // The table is cleared and refilled because insertCmd returns no new Id. After
                    // the reload, newly inserted rows carry their database Ids, and later updates
                    // and deletes can find them.
                    if (Ds.Tables["Frazy"] != null)
                    {
                        Ds.Tables["Frazy"].Rows.Clear();
                    }
                    adapter.Fill(Ds, "Frazy");

                    insertCmd.Dispose();
                    updateCmd.Dispose();
                    deleteCmd.Dispose();
                    polaczenie.Close();
                    polaczenie.Dispose();
                    adapter.Dispose();
                    zapisano = true;
                }
                catch (Exception ex)
                {
                    // Any database error lands here. zapisano stays false, and the caller keeps
                    // the data marked as unsaved.
                    MessageBox.Show(ex.Message);
                }
            }
            finally
            {
                kursor.ZerujKursor(this);
                kursor = null;
            }
            return zapisano;
        }

        /// <summary>
        /// Marks the current row as deleted in Ds and saves right away. If the save fails, Zapisz
        /// stays enabled and the deletion remains pending in the table.
        /// </summary>
        private void cmd_Usun_Click(object sender, EventArgs e)
        {
            if (gridEX1.GetRow() == null) return;
            DataRowView wiersz = (DataRowView)gridEX1.GetRow().DataRow;
            // Answering No returns before anything is changed.
            if (MessageBox.Show("Wybrany rekord zostanie usunięty. Czy kontynuować?", "Usuwanie rekordu...", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
            if (wiersz != null) wiersz.Delete();
            gridEX1.RootTable.AllowAddNew = InheritableBoolean.False;
            bool zapisano = ZapisDane();
            gridEX1.Refresh();
            cmd_Zapisz.Enabled = !zapisano;
        }

        /// <summary>
        /// Asks only while there are unsaved changes. No closes and discards them, Yes saves them,
        /// and a failed save cancels the close so the edits are kept.
        /// </summary>
        private void frm_Frazy_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (cmd_Zapisz.Enabled)
            {
                if (MessageBox.Show("Istnieją niezapisane rekordy. Czy zapisać?", "Zamykanie okna...", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No) return;
                if (!ZapisDane())
                {
                    e.Cancel = true;
                }
            }
        }

        private void cmd_ListaSzablonFK_Click(object sender, EventArgs e)
        {
            UstawWidocznyPanel(E_Panel.SzablonyFK);
        }

        /// <summary>
        /// Same steps as the row double-click, but without the wait cursor.
        /// </summary>
        private void cmd_szczegolyFK_Click(object sender, EventArgs e)
        {
            try
            {
                object wartosc = gridEX1.GetValue("SzablonFK");
                if (wartosc == null) return;
                if (wartosc == DBNull.Value) return;
                long idSzablonu = Convert.ToInt64(wartosc);
                WpiszDaneSzablonuFK(idSzablonu.ToString());
                UstawWidocznyPanel(E_Panel.SzablonyFKSzczegol);
            }
            catch
            {
            }
        }

        private void gridEX1_CellValueChanged(object sender, ColumnActionEventArgs e)
        {
            // Any cell change, including one made while adding a row, marks the data as unsaved.
            cmd_Zapisz.Enabled = true;
        }

        /// <summary>
        /// Removes this window's entry from WelvaNex on every dispose, including disposes where
        /// disposing is false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            WelvaNex.UsunOkno(WelvaNex.E_Okna.Frazy);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. The grid's column layout, including the SystemBankowy and SzablonFK
        /// columns and the drop-downs that WypelnijDs looks up by key, comes from the resource
        /// string gridEX1_DesignTimeLayout.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frm_Frazy));
            GridEXLayout gridEX1_DesignTimeLayout = new GridEXLayout();
            UIStatusBarPanel uiStatusBarPanel1 = new UIStatusBarPanel();
            this.P_Czysty = new Panel();
            this.Splitter_Glowny = new SplitContainer();
            this.cmd_Dodaj = new UIButton();
            this.cmd_szczegolyFK = new UIButton();
            this.cmd_Zapisz = new UIButton();
            this.cmd_Usun = new UIButton();
            this.gridEX1 = new GridEX();
            this.StatusBar = new UIStatusBar();
            this.P_SzablonyKontFKSzczegol = new Panel();
            this.P_RownolegleSzablonFK = new Panel();
            this.txt_MaSzablonFK = new EditBox();
            this.label36 = new Label();
            this.label37 = new Label();
            this.txt_WnSzablonFK = new EditBox();
            this.chk_RownolegleSzablonFK = new UICheckBox();
            this.cmd_ListaSzablonFK = new UIButton();
            this.pictureBox5 = new PictureBox();
            this.txt_ZaplMaSzablonFK = new EditBox();
            this.label27 = new Label();
            this.label31 = new Label();
            this.txt_ZaplWnSzablonFK = new EditBox();
            this.txt_WplMaSzablonFK = new EditBox();
            this.label32 = new Label();
            this.txt_NazwaSzablonFK = new EditBox();
            this.label33 = new Label();
            this.label35 = new Label();
            this.txt_WplWnSzablonFK = new EditBox();
            this.Lab_IdSzablonFK = new Label();
            this.P_Czysty.SuspendLayout();
            ((ISupportInitialize)this.Splitter_Glowny).BeginInit();
            this.Splitter_Glowny.Panel1.SuspendLayout();
            this.Splitter_Glowny.Panel2.SuspendLayout();
            this.Splitter_Glowny.SuspendLayout();
            ((ISupportInitialize)this.gridEX1).BeginInit();
            this.P_SzablonyKontFKSzczegol.SuspendLayout();
            this.P_RownolegleSzablonFK.SuspendLayout();
            ((ISupportInitialize)this.pictureBox5).BeginInit();
            this.SuspendLayout();
            // 
            // P_Czysty
            // 
            this.P_Czysty.BackColor = SystemColors.Window;
            this.P_Czysty.Controls.Add(this.Splitter_Glowny);
            this.P_Czysty.Location = new Point(0, 0);
            this.P_Czysty.Name = "P_Czysty";
            this.P_Czysty.Size = new Size(712, 413);
            this.P_Czysty.TabIndex = 0;
            // 
            // Splitter_Glowny
            // 
            this.Splitter_Glowny.BackColor = SystemColors.Control;
            this.Splitter_Glowny.Dock = DockStyle.Fill;
            this.Splitter_Glowny.FixedPanel = FixedPanel.Panel1;
            this.Splitter_Glowny.IsSplitterFixed = true;
            this.Splitter_Glowny.Location = new Point(0, 0);
            this.Splitter_Glowny.Name = "Splitter_Glowny";
            this.Splitter_Glowny.Orientation = Orientation.Horizontal;
            this.Splitter_Glowny.Panel1.BackColor = SystemColors.Window;
            this.Splitter_Glowny.Panel1.Controls.Add(this.cmd_Dodaj);
            this.Splitter_Glowny.Panel1.Controls.Add(this.cmd_szczegolyFK);
            this.Splitter_Glowny.Panel1.Controls.Add(this.cmd_Zapisz);
            this.Splitter_Glowny.Panel1.Controls.Add(this.cmd_Usun);
            this.Splitter_Glowny.Panel2.BackColor = SystemColors.Window;
            this.Splitter_Glowny.Panel2.Controls.Add(this.gridEX1);
            this.Splitter_Glowny.Size = new Size(712, 413);
            this.Splitter_Glowny.SplitterDistance = 45;
            this.Splitter_Glowny.TabIndex = 0;
            // 
            // cmd_Dodaj
            // 
            this.cmd_Dodaj.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmd_Dodaj.DisabledImageIndex = 9;
            this.cmd_Dodaj.Image = (Image)resources.GetObject("cmd_Dodaj.Image");
            this.cmd_Dodaj.Location = new Point(392, 12);
            this.cmd_Dodaj.Name = "cmd_Dodaj";
            this.cmd_Dodaj.Size = new Size(104, 24);
            this.cmd_Dodaj.TabIndex = 16;
            this.cmd_Dodaj.Text = "&Dodaj";
            this.cmd_Dodaj.ToolTipText = "Dodaje nową frazę";
            this.cmd_Dodaj.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_Dodaj.Click += new EventHandler(this.cmd_Dodaj_Click);
            // 
            // cmd_szczegolyFK
            // 
            this.cmd_szczegolyFK.DisabledImageIndex = 9;
            this.cmd_szczegolyFK.Image = (Image)resources.GetObject("cmd_szczegolyFK.Image");
            this.cmd_szczegolyFK.Location = new Point(12, 12);
            this.cmd_szczegolyFK.Name = "cmd_szczegolyFK";
            this.cmd_szczegolyFK.Size = new Size(104, 24);
            this.cmd_szczegolyFK.TabIndex = 19;
            this.cmd_szczegolyFK.Text = "&Szczegóły";
            this.cmd_szczegolyFK.ToolTipText = "Otwiera panel szczegółów użytego szablonu księgowania";
            this.cmd_szczegolyFK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_szczegolyFK.Click += new EventHandler(this.cmd_szczegolyFK_Click);
            // 
            // cmd_Zapisz
            // 
            this.cmd_Zapisz.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmd_Zapisz.BackColor = SystemColors.Window;
            this.cmd_Zapisz.Enabled = false;
            this.cmd_Zapisz.Image = (Image)resources.GetObject("cmd_Zapisz.Image");
            this.cmd_Zapisz.Location = new Point(612, 12);
            this.cmd_Zapisz.Name = "cmd_Zapisz";
            this.cmd_Zapisz.Size = new Size(88, 24);
            this.cmd_Zapisz.TabIndex = 18;
            this.cmd_Zapisz.Text = "Zapisz";
            this.cmd_Zapisz.ToolTipText = "Zapisuje ostatnio wprowadzone dane";
            this.cmd_Zapisz.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_Zapisz.Click += new EventHandler(this.cmd_Zapisz_Click);
            // 
            // cmd_Usun
            // 
            this.cmd_Usun.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmd_Usun.DisabledImageIndex = 9;
            this.cmd_Usun.Image = (Image)resources.GetObject("cmd_Usun.Image");
            this.cmd_Usun.Location = new Point(502, 12);
            this.cmd_Usun.Name = "cmd_Usun";
            this.cmd_Usun.Size = new Size(104, 24);
            this.cmd_Usun.TabIndex = 17;
            this.cmd_Usun.Text = "&Usuń";
            this.cmd_Usun.ToolTipText = "Usuwa frazę";
            this.cmd_Usun.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_Usun.Click += new EventHandler(this.cmd_Usun_Click);
            // 
            // gridEX1
            // 
            this.gridEX1.AllowColumnDrag = false;
            this.gridEX1.AllowEdit = InheritableBoolean.False;
            this.gridEX1.BorderStyle = Janus.Windows.GridEX.BorderStyle.SunkenLight3D;
            this.gridEX1.CardHeaders = false;
            this.gridEX1.ColumnAutoResize = true;
            gridEX1_DesignTimeLayout.LayoutString = resources.GetString("gridEX1_DesignTimeLayout.LayoutString");
            this.gridEX1.DesignTimeLayout = gridEX1_DesignTimeLayout;
            this.gridEX1.Dock = DockStyle.Fill;
            this.gridEX1.DynamicFiltering = true;
            this.gridEX1.EditorsControlStyle.ButtonAppearance = ButtonAppearance.Regular;
            this.gridEX1.FilterMode = FilterMode.Automatic;
            this.gridEX1.FilterRowUpdateMode = FilterRowUpdateMode.WhenValueChanges;
            this.gridEX1.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.gridEX1.GroupByBoxVisible = false;
            this.gridEX1.GroupRowVisualStyle = GroupRowVisualStyle.Outlook2003;
            this.gridEX1.HideSelection = HideSelection.Highlight;
            this.gridEX1.Location = new Point(0, 0);
            this.gridEX1.Name = "gridEX1";
            this.gridEX1.Size = new Size(712, 364);
            this.gridEX1.TabIndex = 10;
            this.gridEX1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.gridEX1.RowDoubleClick += new RowActionEventHandler(this.gridEX1_RowDoubleClick);
            this.gridEX1.CellValueChanged += new ColumnActionEventHandler(this.gridEX1_CellValueChanged);
            this.gridEX1.AddingRecord += new CancelEventHandler(this.gridEX1_AddingRecord);
            this.gridEX1.KeyPress += new KeyPressEventHandler(this.gridEX1_KeyPress);
            // 
            // StatusBar
            // 
            this.StatusBar.Location = new Point(0, 390);
            this.StatusBar.Name = "StatusBar";
            uiStatusBarPanel1.AutoSize = StatusBarPanelAutoSize.Spring;
            uiStatusBarPanel1.BorderColor = Color.Empty;
            uiStatusBarPanel1.Key = "";
            uiStatusBarPanel1.PanelType = StatusBarPanelType.ProgressBar;
            uiStatusBarPanel1.ProgressBarValue = 0;
            uiStatusBarPanel1.Width = 691;
            this.StatusBar.Panels.AddRange(new UIStatusBarPanel[] { uiStatusBarPanel1 });
            this.StatusBar.PanelsBorderColor = SystemColors.ControlDark;
            this.StatusBar.Size = new Size(712, 23);
            this.StatusBar.TabIndex = 1;
            this.StatusBar.Visible = false;
            // 
            // P_SzablonyKontFKSzczegol
            // 
            this.P_SzablonyKontFKSzczegol.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.P_SzablonyKontFKSzczegol.BackColor = SystemColors.Window;
            this.P_SzablonyKontFKSzczegol.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.P_RownolegleSzablonFK);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.chk_RownolegleSzablonFK);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.cmd_ListaSzablonFK);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.pictureBox5);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.txt_ZaplMaSzablonFK);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.label27);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.label31);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.txt_ZaplWnSzablonFK);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.txt_WplMaSzablonFK);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.label32);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.txt_NazwaSzablonFK);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.label33);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.label35);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.txt_WplWnSzablonFK);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.Lab_IdSzablonFK);
            this.P_SzablonyKontFKSzczegol.Location = new Point(104, 28);
            this.P_SzablonyKontFKSzczegol.Name = "P_SzablonyKontFKSzczegol";
            this.P_SzablonyKontFKSzczegol.Size = new Size(504, 308);
            this.P_SzablonyKontFKSzczegol.TabIndex = 23;
            this.P_SzablonyKontFKSzczegol.Visible = false;
            // 
            // P_RownolegleSzablonFK
            // 
            this.P_RownolegleSzablonFK.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.P_RownolegleSzablonFK.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.P_RownolegleSzablonFK.Controls.Add(this.txt_MaSzablonFK);
            this.P_RownolegleSzablonFK.Controls.Add(this.label36);
            this.P_RownolegleSzablonFK.Controls.Add(this.label37);
            this.P_RownolegleSzablonFK.Controls.Add(this.txt_WnSzablonFK);
            this.P_RownolegleSzablonFK.Location = new Point(19, 242);
            this.P_RownolegleSzablonFK.Name = "P_RownolegleSzablonFK";
            this.P_RownolegleSzablonFK.Size = new Size(469, 59);
            this.P_RownolegleSzablonFK.TabIndex = 7;
            this.P_RownolegleSzablonFK.Visible = false;
            // 
            // txt_MaSzablonFK
            // 
            this.txt_MaSzablonFK.AcceptsTab = true;
            this.txt_MaSzablonFK.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txt_MaSzablonFK.ButtonImage = (Image)resources.GetObject("txt_MaSzablonFK.ButtonImage");
            this.txt_MaSzablonFK.ButtonImageSize = new Size(16, 12);
            this.txt_MaSzablonFK.Location = new Point(99, 30);
            this.txt_MaSzablonFK.Name = "txt_MaSzablonFK";
            this.txt_MaSzablonFK.Size = new Size(198, 20);
            this.txt_MaSzablonFK.TabIndex = 9;
            this.txt_MaSzablonFK.TextAlignment = TextAlignment.Near;
            this.txt_MaSzablonFK.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // label36
            // 
            this.label36.BackColor = SystemColors.Window;
            this.label36.Location = new Point(18, 33);
            this.label36.Name = "label36";
            this.label36.Size = new Size(64, 16);
            this.label36.TabIndex = 25;
            this.label36.Text = "Konto Ma";
            // 
            // label37
            // 
            this.label37.BackColor = SystemColors.Window;
            this.label37.Location = new Point(18, 9);
            this.label37.Name = "label37";
            this.label37.Size = new Size(73, 15);
            this.label37.TabIndex = 24;
            this.label37.Text = "Konto Wn";
            // 
            // txt_WnSzablonFK
            // 
            this.txt_WnSzablonFK.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txt_WnSzablonFK.ButtonImage = (Image)resources.GetObject("txt_WnSzablonFK.ButtonImage");
            this.txt_WnSzablonFK.ButtonImageSize = new Size(16, 12);
            this.txt_WnSzablonFK.Location = new Point(100, 7);
            this.txt_WnSzablonFK.Name = "txt_WnSzablonFK";
            this.txt_WnSzablonFK.Size = new Size(198, 20);
            this.txt_WnSzablonFK.TabIndex = 8;
            this.txt_WnSzablonFK.TextAlignment = TextAlignment.Near;
            this.txt_WnSzablonFK.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // chk_RownolegleSzablonFK
            // 
            this.chk_RownolegleSzablonFK.Location = new Point(20, 218);
            this.chk_RownolegleSzablonFK.Name = "chk_RownolegleSzablonFK";
            this.chk_RownolegleSzablonFK.Size = new Size(210, 18);
            this.chk_RownolegleSzablonFK.TabIndex = 6;
            this.chk_RownolegleSzablonFK.Text = "Księgowanie równoległe";
            this.chk_RownolegleSzablonFK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.chk_RownolegleSzablonFK.CheckedChanged += new EventHandler(this.chk_RownolegleSzablonFK_CheckedChanged);
            // 
            // cmd_ListaSzablonFK
            // 
            this.cmd_ListaSzablonFK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmd_ListaSzablonFK.BackColor = SystemColors.Window;
            this.cmd_ListaSzablonFK.DisabledImageIndex = 5;
            this.cmd_ListaSzablonFK.Image = (Image)resources.GetObject("cmd_ListaSzablonFK.Image");
            this.cmd_ListaSzablonFK.Location = new Point(400, 48);
            this.cmd_ListaSzablonFK.Name = "cmd_ListaSzablonFK";
            this.cmd_ListaSzablonFK.Size = new Size(88, 24);
            this.cmd_ListaSzablonFK.TabIndex = 11;
            this.cmd_ListaSzablonFK.Text = "Lista";
            this.cmd_ListaSzablonFK.ToolTipText = "Powrót do listy definiowania fraz";
            this.cmd_ListaSzablonFK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_ListaSzablonFK.Click += new EventHandler(this.cmd_ListaSzablonFK_Click);
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = (Image)resources.GetObject("pictureBox5.Image");
            this.pictureBox5.Location = new Point(16, 16);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new Size(72, 56);
            this.pictureBox5.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox5.TabIndex = 27;
            this.pictureBox5.TabStop = false;
            // 
            // txt_ZaplMaSzablonFK
            // 
            this.txt_ZaplMaSzablonFK.AcceptsTab = true;
            this.txt_ZaplMaSzablonFK.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txt_ZaplMaSzablonFK.ButtonImage = (Image)resources.GetObject("txt_ZaplMaSzablonFK.ButtonImage");
            this.txt_ZaplMaSzablonFK.ButtonImageSize = new Size(16, 12);
            this.txt_ZaplMaSzablonFK.Location = new Point(120, 184);
            this.txt_ZaplMaSzablonFK.Name = "txt_ZaplMaSzablonFK";
            this.txt_ZaplMaSzablonFK.Size = new Size(200, 20);
            this.txt_ZaplMaSzablonFK.TabIndex = 5;
            this.txt_ZaplMaSzablonFK.TextAlignment = TextAlignment.Near;
            this.txt_ZaplMaSzablonFK.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // label27
            // 
            this.label27.BackColor = SystemColors.Window;
            this.label27.Location = new Point(16, 184);
            this.label27.Name = "label27";
            this.label27.Size = new Size(100, 16);
            this.label27.TabIndex = 26;
            this.label27.Text = "Rozchody Ma";
            // 
            // label31
            // 
            this.label31.BackColor = SystemColors.Window;
            this.label31.Location = new Point(16, 160);
            this.label31.Name = "label31";
            this.label31.Size = new Size(80, 16);
            this.label31.TabIndex = 24;
            this.label31.Text = "Rozchody Wn";
            // 
            // txt_ZaplWnSzablonFK
            // 
            this.txt_ZaplWnSzablonFK.AcceptsTab = true;
            this.txt_ZaplWnSzablonFK.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txt_ZaplWnSzablonFK.ButtonImage = (Image)resources.GetObject("txt_ZaplWnSzablonFK.ButtonImage");
            this.txt_ZaplWnSzablonFK.ButtonImageSize = new Size(16, 12);
            this.txt_ZaplWnSzablonFK.Location = new Point(120, 160);
            this.txt_ZaplWnSzablonFK.Name = "txt_ZaplWnSzablonFK";
            this.txt_ZaplWnSzablonFK.Size = new Size(200, 20);
            this.txt_ZaplWnSzablonFK.TabIndex = 4;
            this.txt_ZaplWnSzablonFK.TextAlignment = TextAlignment.Near;
            this.txt_ZaplWnSzablonFK.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // txt_WplMaSzablonFK
            // 
            this.txt_WplMaSzablonFK.AcceptsTab = true;
            this.txt_WplMaSzablonFK.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txt_WplMaSzablonFK.ButtonImage = (Image)resources.GetObject("txt_WplMaSzablonFK.ButtonImage");
            this.txt_WplMaSzablonFK.ButtonImageSize = new Size(16, 12);
            this.txt_WplMaSzablonFK.Location = new Point(120, 136);
            this.txt_WplMaSzablonFK.Name = "txt_WplMaSzablonFK";
            this.txt_WplMaSzablonFK.Size = new Size(200, 20);
            this.txt_WplMaSzablonFK.TabIndex = 3;
            this.txt_WplMaSzablonFK.TextAlignment = TextAlignment.Near;
            this.txt_WplMaSzablonFK.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // label32
            // 
            this.label32.BackColor = SystemColors.Window;
            this.label32.Location = new Point(16, 136);
            this.label32.Name = "label32";
            this.label32.Size = new Size(100, 16);
            this.label32.TabIndex = 21;
            this.label32.Text = "Przychody Ma";
            // 
            // txt_NazwaSzablonFK
            // 
            this.txt_NazwaSzablonFK.AcceptsTab = true;
            this.txt_NazwaSzablonFK.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txt_NazwaSzablonFK.Location = new Point(120, 88);
            this.txt_NazwaSzablonFK.Name = "txt_NazwaSzablonFK";
            this.txt_NazwaSzablonFK.Size = new Size(368, 20);
            this.txt_NazwaSzablonFK.TabIndex = 1;
            this.txt_NazwaSzablonFK.TextAlignment = TextAlignment.Near;
            this.txt_NazwaSzablonFK.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // label33
            // 
            this.label33.BackColor = SystemColors.Window;
            this.label33.Location = new Point(16, 88);
            this.label33.Name = "label33";
            this.label33.Size = new Size(80, 16);
            this.label33.TabIndex = 19;
            this.label33.Text = "Nazwa";
            // 
            // label35
            // 
            this.label35.BackColor = SystemColors.Window;
            this.label35.Location = new Point(16, 112);
            this.label35.Name = "label35";
            this.label35.Size = new Size(96, 16);
            this.label35.TabIndex = 6;
            this.label35.Text = "Przychody Wn";
            // 
            // txt_WplWnSzablonFK
            // 
            this.txt_WplWnSzablonFK.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txt_WplWnSzablonFK.ButtonImage = (Image)resources.GetObject("txt_WplWnSzablonFK.ButtonImage");
            this.txt_WplWnSzablonFK.ButtonImageSize = new Size(16, 12);
            this.txt_WplWnSzablonFK.Location = new Point(120, 112);
            this.txt_WplWnSzablonFK.Name = "txt_WplWnSzablonFK";
            this.txt_WplWnSzablonFK.Size = new Size(200, 20);
            this.txt_WplWnSzablonFK.TabIndex = 2;
            this.txt_WplWnSzablonFK.TextAlignment = TextAlignment.Near;
            this.txt_WplWnSzablonFK.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // Lab_IdSzablonFK
            // 
            this.Lab_IdSzablonFK.Location = new Point(352, 8);
            this.Lab_IdSzablonFK.Name = "Lab_IdSzablonFK";
            this.Lab_IdSzablonFK.Size = new Size(32, 24);
            this.Lab_IdSzablonFK.TabIndex = 11;
            this.Lab_IdSzablonFK.Visible = false;
            // 
            // frm_Frazy
            // 
            this.AutoScaleBaseSize = new Size(5, 13);
            this.ClientSize = new Size(712, 413);
            this.Controls.Add(this.StatusBar);
            this.Controls.Add(this.P_Czysty);
            this.Controls.Add(this.P_SzablonyKontFKSzczegol);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MinimumSize = new Size(720, 440);
            this.Name = "frm_Frazy";
            this.Text = "Stałe frazy...";
            this.FormClosing += new FormClosingEventHandler(this.frm_Frazy_FormClosing);
            this.P_Czysty.ResumeLayout(false);
            this.Splitter_Glowny.Panel1.ResumeLayout(false);
            this.Splitter_Glowny.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.Splitter_Glowny).EndInit();
            this.Splitter_Glowny.ResumeLayout(false);
            ((ISupportInitialize)this.gridEX1).EndInit();
            this.P_SzablonyKontFKSzczegol.ResumeLayout(false);
            this.P_SzablonyKontFKSzczegol.PerformLayout();
            this.P_RownolegleSzablonFK.ResumeLayout(false);
            this.P_RownolegleSzablonFK.PerformLayout();
            ((ISupportInitialize)this.pictureBox5).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// UstawWidocznyPanel switches on the members, and no code in this file reads the numeric
        /// values.
        /// </summary>
        private enum E_Panel
        {
            SzablonyFK = 90011,
            SzablonyFKSzczegol = 90012,
        }
    }
}
