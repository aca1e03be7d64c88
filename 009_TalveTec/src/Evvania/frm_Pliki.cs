/*
 * Lets a user keep a list of import file folders, each with the import process assigned to it,
 * stored in tbl_ProcesyEvvania of a shared database. The constructor first reads the newest
 * tbl_IntegracjaEvvania row through the connection string it is given and uses that row's
 * ConnectionString as the shared-database connection. While none is found it offers the login
 * dialog again, until the user declines. WypelnijDs then loads the active rows into the DataSet Ds
 * and binds them to the grid. Edits enable cmd_Zapisz, whose Enabled state is the form's only
 * unsaved-changes flag. ZapisDane validates the rows, writes grid changes back with deletions
 * stored as akt = 0, and then reloads the table.
 */
namespace Evvania
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using Janus.Windows.GridEX;
    using Janus.Windows.UI.Dock;
    using System.Data.SqlClient;
    using Janus.Windows.EditControls;
    using System.Runtime.InteropServices;
    using Janus.Windows.GridEX.EditControls;

    /// <summary>
    /// Okno definicji ścieżek plików importu i przypisanych im procesów
    /// </summary>
    public class frm_Pliki : System.Windows.Forms.Form

    {
        private System.Windows.Forms.Panel P_Czysty;
        private Janus.Windows.UI.StatusBar.UIStatusBar StatusBar;
        private System.Windows.Forms.SplitContainer Splitter_Glowny;
        private Janus.Windows.GridEX.GridEX gridEX1;
        private Janus.Windows.EditControls.UIButton cmd_Zapisz;
        private Janus.Windows.EditControls.UIButton cmd_Usun;
        private Janus.Windows.EditControls.UIButton cmd_Dodaj;
        private System.Windows.Forms.Panel P_SzablonyKontFKSzczegol;
        private Janus.Windows.EditControls.UICheckBox chk_RownolegleSzablonFK;
        private System.Windows.Forms.Panel P_RownolegleSzablonFK;
        private Janus.Windows.GridEX.EditControls.EditBox txt_MaSzablonFK;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label37;
        private Janus.Windows.GridEX.EditControls.EditBox txt_WnSzablonFK;
        private Janus.Windows.EditControls.UIButton cmd_ListaSzablonFK;
        private System.Windows.Forms.PictureBox pictureBox5;
        private Janus.Windows.GridEX.EditControls.EditBox txt_ZaplMaSzablonFK;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label31;
        private Janus.Windows.GridEX.EditControls.EditBox txt_ZaplWnSzablonFK;
        private Janus.Windows.GridEX.EditControls.EditBox txt_WplMaSzablonFK;
        private System.Windows.Forms.Label label32;
        private Janus.Windows.GridEX.EditControls.EditBox txt_NazwaSzablonFK;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label35;
        private Janus.Windows.GridEX.EditControls.EditBox txt_WplWnSzablonFK;
        private System.Windows.Forms.Label Lab_IdSzablonFK;
        private System.Windows.Forms.OpenFileDialog OpenFileDialog;
        private System.Windows.Forms.FolderBrowserDialog FolderBrowserDialog;
        private Janus.Windows.EditControls.UIButton cmd_Server;

        public static bool LockWindowUpdate(IntPtr hWndLock) { return true; } // user32 is Windows-only: nothing to lock under Mono

        /// <summary>
        /// Shared-database connection string taken from the ConnectionString column of the
        /// integration row; every read and write of tbl_ProcesyEvvania uses it, and an empty value
        /// means no data is loaded.
        /// </summary>
        private string CurrCnnStr = "";
        /// <summary>
        /// Connection string passed to the constructor; it is used only to read
        /// tbl_IntegracjaEvvania and to open the login dialog.
        /// </summary>
        private string CurrCnnStrOrg = "";
        /// <summary>
        /// Holds two tables: "Integracja" with at most one row from PobierzItg, and "Procesy",
        /// which the grid is bound to and which ZapisDane writes back.
        /// </summary>
        private DataSet Ds = new DataSet();
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Read-only key/label pair fed to the grid's value list; PopulateValueList finds the
        /// members by the names "Key" and "Value", so these property names must not change.
        /// </summary>
        private class DictionarySource
        {
            private int _iKey;
            private string _sValue;

            public DictionarySource(int iKey, string sValue)
            {
                this._iKey = iKey;
                this._sValue = sValue;
            }

            public int Key
            {
                get
                {
                    return _iKey;
                }
            }

            public string Value
            {
                get
                {
                    return _sValue;
                }
            }
        }



        #region Metody...
        /// <summary>
        /// Konstruktor
        /// </summary>
        public frm_Pliki(string _sConNB)
        {
            CurrCnnStrOrg = _sConNB;
            this.InitializeComponent();

            // Retries until a connection string is found: each Yes opens the login dialog and then
            // reads the integration row again, while No leaves the loop with CurrCnnStr still
            // empty and the grid unfilled.
            while (true)
            {
                this.PobierzItg();
                if (CurrCnnStr == "")
                {
                    if (MessageBox.Show("Brak definicji dostępu do bazy wspólnej! Czy otworzyć okno konfiguracji", "Okno operacji....", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                    {
                        TalveTec.frm_Dolaczanie_surowa f;
                        f = new TalveTec.frm_Dolaczanie_surowa(CurrCnnStrOrg);
                        f.ShowDialog();
                        f = null;
                    }
                    else
                        break;
                }
                else
                    break;
            }
            if (CurrCnnStr != "")
                this.WypelnijDs();

        }
        /// <summary>
        /// Pobiera dane integracji
        /// </summary>
        private void PobierzItg()
        {
            // Shows the wait cursor while the query runs; ZerujKursor in finally restores it on
            // every path.
            TalveTec.Kursorek2 Kurs = new TalveTec.Kursorek2(TalveTec.Kursorek2.E_Kursorki.IDC_WAIT, this);

            SqlDataAdapter Dap = null;

            try
            {
                // Only the newest row by Id counts, so a new configuration saved through the login
                // dialog replaces older ones without deleting them.
                Dap = new SqlDataAdapter("select top 1 * from tbl_IntegracjaEvvania order by Id desc", CurrCnnStrOrg);
                // Rows are cleared first so that calling this again, from cmd_Server_Click or the
                // constructor loop, leaves one row and not an accumulation; Dr[0] then is always
                // the fresh row.
                if (Ds.Tables["Integracja"] != null)
                {
                    Ds.Tables["Integracja"].Rows.Clear();
                }
                Dap.Fill(Ds, "Integracja");

                DataRow[] Dr;
                Dr = Ds.Tables["Integracja"].Select();

                if (Dr.Length > 0)
                {
                    string sCon = Convert.ToString(Dr[0]["ConnectionString"]);
                    // CurrCnnStr is only ever overwritten with a non-empty value, so an empty
                    // stored value keeps whatever was loaded before; the add and delete buttons
                    // are enabled only here.
                    if (sCon != "")
                    {
                        CurrCnnStr = sCon;

                        cmd_Dodaj.Enabled = true;
                        cmd_Usun.Enabled = true;
                    }
                }

            }
            catch
            {
                // Restores the cursor before the message box so the wait cursor is not shown over
                // the dialog; finally calls ZerujKursor again.
                Kurs.ZerujKursor(this);
                MessageBox.Show("Podczas pobierania listy definicji plików wystąpiły błędy!", "Okno operacji....", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            finally
            {
                if (Dap != null)
                    Dap.Dispose();
                Dap = null;
                Kurs.ZerujKursor(this);
                Kurs = null;
            }

        }
        /// <summary>
        /// Wypełnia DS...
        /// </summary>
        private void WypelnijDs()
        {
            TalveTec.Kursorek2 Kurs = new TalveTec.Kursorek2(TalveTec.Kursorek2.E_Kursorki.IDC_WAIT, this);

            SqlDataAdapter Dap = null;

            try
            {
                if (Ds.Tables["Procesy"] != null)
                {
                    Ds.Tables["Procesy"].Rows.Clear();
                }

                // Only rows with akt = 1 are loaded, because ZapisDane marks deleted rows with akt
                // = 0 and does not remove them.
                Dap = new SqlDataAdapter("select * from tbl_ProcesyEvvania where akt = 1", CurrCnnStr);
                Dap.Fill(Ds, "Procesy");

                // Binding happens before the value list is built because the Proces column is read
                // from the grid's root table, which the binding sets up.
                gridEX1.SetDataBinding(Ds, "Procesy");

                ArrayList Lista = new ArrayList();

                // Maps the integer stored in the Proces column to the label shown in the grid; a
                // stored value outside 1 to 8 has no label here.
                Lista.Add(new DictionarySource(1, "Proces 1 (pliki *.csv)"));
                Lista.Add(new DictionarySource(2, "Proces 2 (pliki MT940)"));
                Lista.Add(new DictionarySource(3, "Proces 3 (pliki *.txt)"));
                Lista.Add(new DictionarySource(4, "Proces 4 (pliki Nordea)"));
                Lista.Add(new DictionarySource(5, "Proces 5 (pliki MT940-BZWBK)"));
                Lista.Add(new DictionarySource(6, "Proces 6 (pliki Nordea(26))"));
                Lista.Add(new DictionarySource(7, "Proces 7 (pliki MT940 + ENTER)"));
                Lista.Add(new DictionarySource(8, "Proces 8 (pliki Nordea z kontem w opisie)"));

                Janus.Windows.GridEX.GridEXColumn column;
                column = this.gridEX1.RootTable.Columns["Proces"];
                column.HasValueList = true;
                Janus.Windows.GridEX.GridEXValueListItemCollection collection;
                collection = column.ValueList;
                collection.PopulateValueList(Lista, "Key", "Value");

                this.gridEX1.Refresh();
            }
            catch
            {
                Kurs.ZerujKursor(this);
                MessageBox.Show("Podczas pobierania listy definicji plików wystąpiły błędy!", "Okno operacji....", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            finally
            {
                if (Dap != null)
                    Dap.Dispose();
                Dap = null;
                Kurs.ZerujKursor(this);
                Kurs = null;
            }

        }
        /// <summary>
        /// Zeruje dokowanie i widoczność paneli...
        /// </summary>
        private void ZerujDokowaniePaneli()
        {

            // Both panels are undocked and hidden, so the panel chosen afterwards is the only one
            // that fills the form.
            P_Czysty.Dock = DockStyle.None;
            P_SzablonyKontFKSzczegol.Dock = DockStyle.None;

            P_Czysty.Visible = false;
            P_SzablonyKontFKSzczegol.Visible = false;
        }
        private void UstawWidocznyPanel()
        {
            // The lock and unlock calls bracket the panel switch, and Refresh repaints the form
            // once the switch is done.
            LockWindowUpdate(this.Handle);

            ZerujDokowaniePaneli();
            P_Czysty.Dock = DockStyle.Fill;
            P_Czysty.Visible = true;

            LockWindowUpdate((IntPtr)0);
            this.Refresh();
        }
        /// <summary>
        /// Zwraca tekst do pierwszego pytajnika
        /// </summary>
        /// <param name="_sTekst"></param>
        /// <returns></returns>
        private string TekstToPytajnika(string _sTekst)
        {
            string sTemp = "";
            // The test is > 0 and not >= 0, so a '?' at the very start leaves the text unchanged:
            // "abc?x" gives "abc", while "?x" gives "?x" and "abc" gives "abc".
            if (_sTekst.IndexOf("?") > 0)
                sTemp = _sTekst.Substring(0, _sTekst.IndexOf("?"));
            else
                sTemp = _sTekst;
            return sTemp;
        }

        #endregion

        #region Zdarzenia...
        /// <summary>
        /// Dodaje definicję pliku...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmd_Dodaj_Click(object sender, EventArgs e)
        {
            // Adding is opened for one row only; gridEX1_AddingRecord turns AllowAddNew off again
            // as soon as that row is committed.
            gridEX1.RootTable.AllowAddNew = InheritableBoolean.True;

            // Row -1 with AllowAddNew on selects the grid's new-record row, and Proces is preset
            // to 1 there so the row passes the Proces check in Validacja.
            gridEX1.Row = -1;
            gridEX1.Col = 1;

            gridEX1.DelayEditionOnClick = true;
            gridEX1.SetValue("Proces", 1);
            gridEX1.AutoEdit = true;
            gridEX1.EditMode = EditMode.EditOn;
            gridEX1.Focus();
        }
        /// <summary>
        /// Dodawanie rekordu do złącza danych...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridEX1_AddingRecord(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closes the new-row slot after each added record and marks the form as having unsaved
            // data.
            gridEX1.RootTable.AllowAddNew = InheritableBoolean.False;
            cmd_Zapisz.Enabled = true;
        }
        /// <summary>
        /// Zapisuje aktualny stan rekordów...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmd_Zapisz_Click(object sender, System.EventArgs e)
        {
            gridEX1.RootTable.AllowAddNew = InheritableBoolean.False;
            // Ends editing before saving; Validacja also calls UpdateData, which commits the cell
            // still being edited into Ds.
            gridEX1.EditMode = EditMode.EditOff;
            if (this.ZapisDane())
            {
                // On failure the button stays enabled, so the changes remain marked as unsaved and
                // can be saved again.
                this.cmd_Zapisz.Enabled = false;
            }
            else
            {
                return;
            }
        }
        /// <summary>
        /// Walidacja tabeli...
        /// </summary>
        /// <returns></returns>
        private bool Validacja()
        {
            // Commits the pending grid edit into the DataTable first; without this, a value just
            // typed would not be validated or saved.
            gridEX1.EditMode = EditMode.EditOff;
            gridEX1.UpdateData();
            this.gridEX1.Refresh();

            // Select() with no filter returns current rows only, so rows already marked deleted
            // are not checked and cannot block a save.
            DataRow[] drrdr = Ds.Tables["Procesy"].Select();

            foreach (DataRow drr in drrdr)
            {
                if (drr["SciezkaPliku"].ToString() == "")
                {
                    MessageBox.Show("Pole 'Ścieżka pliku' nie zostało wypełnione. Zapis nie może być kontynuowany!", "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if (drr["Proces"].ToString() == "")
                {
                    MessageBox.Show("Nie wypelniono pola 'Proces'. Zapis nie może być kontynuowany!", "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

            }
            return true;
        }
        /// <summary>
        /// Zapisanie tabeli...
        /// </summary>
        /// <returns></returns>
        private bool ZapisDane()
        {
            // Validation runs before the wait cursor is created, so a rejected save never shows
            // that cursor.
            if (!this.Validacja())
                return false;

            TalveTec.Kursorek2 Kurs = new TalveTec.Kursorek2(TalveTec.Kursorek2.E_Kursorki.IDC_WAIT, this);

            bool bResult = false;

            try
            {
                String Zapytanie;
                Zapytanie = "";
                Zapytanie = "Select * from tbl_ProcesyEvvania where akt = 1";

                // The adapter's select command uses its own connection built from CurrCnnStr; the
                // insert, update and delete commands share con, opened here.
                SqlDataAdapter dap = new SqlDataAdapter(Zapytanie, CurrCnnStr);
                SqlConnection con = new SqlConnection(CurrCnnStr);

                con.Open();

                System.Data.SqlClient.SqlCommand cmdIns;
                cmdIns = new System.Data.SqlClient.SqlCommand();
                // Akt is fixed at 1 for new rows so they appear in the akt = 1 query; Id is not
                // supplied and is not read back.
                cmdIns.CommandText = "INSERT INTO tbl_ProcesyEvvania (SciezkaPliku, Proces, Operacja, Akt ) " +
                "VALUES (@SciezkaPliku, @Proces, @Operacja, 1)";
                cmdIns.Parameters.Add(new SqlParameter("@SciezkaPliku", System.Data.SqlDbType.VarChar, 2000, "SciezkaPliku"));
                cmdIns.Parameters.Add(new SqlParameter("@Proces", System.Data.SqlDbType.Int, 4, "Proces"));
                cmdIns.Parameters.Add(new SqlParameter("@Operacja", System.Data.SqlDbType.Int, 4, "Operacja"));
                cmdIns.Connection = con;
                dap.InsertCommand = cmdIns;

                System.Data.SqlClient.SqlCommand cmdUpd;
                cmdUpd = new System.Data.SqlClient.SqlCommand();
                cmdUpd.CommandText = "UPDATE  tbl_ProcesyEvvania  SET SciezkaPliku=@SciezkaPliku, Proces=@Proces, Operacja=@Operacja   WHERE Id = @Original_Id;";
                cmdUpd.Parameters.Add(new SqlParameter("@SciezkaPliku", System.Data.SqlDbType.VarChar, 2000, "SciezkaPliku"));
                cmdUpd.Parameters.Add(new SqlParameter("@Proces", System.Data.SqlDbType.Int, 4, "Proces"));
                cmdUpd.Parameters.Add(new SqlParameter("@Operacja", System.Data.SqlDbType.Int, 4, "Operacja"));
                // Matches the row by the Id value it had when loaded (DataRowVersion.Original), so
                // the row is found even after its Id cell has been edited.
                cmdUpd.Parameters.Add(new SqlParameter("@Original_Id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Id", System.Data.DataRowVersion.Original, null));
                cmdUpd.Connection = con;

                dap.UpdateCommand = cmdUpd;

                System.Data.SqlClient.SqlCommand cmdDel;
                cmdDel = new System.Data.SqlClient.SqlCommand();
                // A deletion only sets akt = 0; the record stays in the table and is just left out
                // of later akt = 1 loads.
                cmdDel.CommandText = "UPDATE  tbl_ProcesyEvvania  SET akt = 0  WHERE Id = @Original_Id;";
                cmdDel.Parameters.Add(new SqlParameter("@Original_Id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Id", System.Data.DataRowVersion.Original, null));
                cmdDel.Connection = con;

                dap.DeleteCommand = cmdDel;

                // Sends every added, modified and deleted row of "Procesy" through the three
                // commands above.
                dap.Update(Ds, "Procesy");

                if (Ds.Tables["Procesy"] != null)
                {
                    // Clears and reloads so that inserted rows receive their database Id, which
                    // the update and delete commands need as the Original Id, and so soft-deleted
                    // rows disappear.
                    Ds.Tables["Procesy"].Rows.Clear();
                }
                dap.Fill(Ds, "Procesy");

                cmdIns.Dispose();
                cmdUpd.Dispose();
                cmdDel.Dispose();
                con.Close();
                con.Dispose();
                dap.Dispose();

                bResult = true;
            }
            catch (Exception Ex)
            {
                // Any failure shows the exception message and the method returns false, so callers
                // keep the unsaved state.
                MessageBox.Show(Ex.Message);
            }
            finally
            {
                Kurs.ZerujKursor(this);
                Kurs = null;
            }

            return bResult;
        }
        /// <summary>
        /// Usuwa rekord...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmd_Usun_Click(object sender, System.EventArgs e)
        {
            // Does nothing when no row is selected or when the user answers No.
            if (gridEX1.GetRow() == null) return;
            if (MessageBox.Show("Wybrany rekord zostanie usunięty. Czy kontynuować?", "Usuwanie rekordu...", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No) return;

            DataRowView drr;
            drr = ((DataRowView)(gridEX1.GetRow().DataRow));
            if (drr != null)
                drr.Delete();

            gridEX1.RootTable.AllowAddNew = InheritableBoolean.False;

            bool bZapisano = this.ZapisDane();
            this.gridEX1.Refresh();
            // If the save fails, the row stays marked deleted in Ds and Zapisz stays enabled, so
            // the deletion can still be saved.
            this.cmd_Zapisz.Enabled = !bZapisano;
        }
        /// <summary>
        /// Zdarzenie wywolywane przed wywolaniem procedury zamykania formy...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frm_Operacje_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Asks only while Zapisz is enabled. No closes without saving, while Yes saves and
            // cancels the close if the save fails.
            if (this.cmd_Zapisz.Enabled)
            {
                if (MessageBox.Show("Istnieją niezapisane rekordy. Czy zapisać?", "Zamykanie okna...", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No)
                    return;

                gridEX1.RootTable.AllowAddNew = InheritableBoolean.False;
                gridEX1.EditMode = EditMode.EditOff;
                if (!this.ZapisDane())
                {
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// Zdarzenie uaktywniające przycisk 'Zapisz'....
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridEX1_CellValueChanged(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
        {
            // Any cell change marks the form dirty by enabling Zapisz.
            this.cmd_Zapisz.Enabled = true;
        }

        private void gridEX1_ColumnButtonClick(object sender, ColumnActionEventArgs e)
        {
            // Opens the folder picker at the row's current path, if it has one; a confirmed choice
            // is written into SciezkaPliku and marks the form dirty.
            if (gridEX1.GetValue("SciezkaPliku") != null)
                FolderBrowserDialog.SelectedPath = (string)gridEX1.GetValue("SciezkaPliku");
            FolderBrowserDialog.ShowNewFolderButton = true;
            FolderBrowserDialog.ShowNewFolderButton = true;

            if (FolderBrowserDialog.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
            {
                gridEX1.SetValue("SciezkaPliku", FolderBrowserDialog.SelectedPath);
                this.cmd_Zapisz.Enabled = true;
                gridEX1.Refresh();
            }
        }

        #endregion

        private void cmd_Server_Click(object sender, EventArgs e)
        {
            // Reopens the login dialog on request and then reloads the integration row and, if a
            // connection string is known, the list of definitions.
            TalveTec.frm_Dolaczanie_surowa f;
            f = new TalveTec.frm_Dolaczanie_surowa(CurrCnnStrOrg);
            f.ShowDialog();
            f = null;

            PobierzItg();
            if (CurrCnnStr != "")
                WypelnijDs();
        }

        protected override void Dispose(bool disposing)
        {
            // components is set only by designer code; the controls themselves are disposed
            // through the form's Controls collection by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. The grid starts with AllowEdit false and is made editable through
        /// EditMode, and the buttons Dodaj, Usun and Zapisz start disabled until PobierzItg or an
        /// edit enables them. The template detail panel and the status bar start hidden, and the
        /// grid's column layout, which must contain the Proces and SciezkaPliku columns, is loaded
        /// from resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_Pliki));
            Janus.Windows.GridEX.GridEXLayout gridEX1_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel1 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
            this.P_Czysty = new System.Windows.Forms.Panel();
            this.Splitter_Glowny = new System.Windows.Forms.SplitContainer();
            this.cmd_Server = new Janus.Windows.EditControls.UIButton();
            this.cmd_Zapisz = new Janus.Windows.EditControls.UIButton();
            this.cmd_Usun = new Janus.Windows.EditControls.UIButton();
            this.cmd_Dodaj = new Janus.Windows.EditControls.UIButton();
            this.gridEX1 = new Janus.Windows.GridEX.GridEX();
            this.StatusBar = new Janus.Windows.UI.StatusBar.UIStatusBar();
            this.P_SzablonyKontFKSzczegol = new System.Windows.Forms.Panel();
            this.chk_RownolegleSzablonFK = new Janus.Windows.EditControls.UICheckBox();
            this.P_RownolegleSzablonFK = new System.Windows.Forms.Panel();
            this.txt_MaSzablonFK = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label36 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.txt_WnSzablonFK = new Janus.Windows.GridEX.EditControls.EditBox();
            this.cmd_ListaSzablonFK = new Janus.Windows.EditControls.UIButton();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.txt_ZaplMaSzablonFK = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label27 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.txt_ZaplWnSzablonFK = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_WplMaSzablonFK = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label32 = new System.Windows.Forms.Label();
            this.txt_NazwaSzablonFK = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.txt_WplWnSzablonFK = new Janus.Windows.GridEX.EditControls.EditBox();
            this.Lab_IdSzablonFK = new System.Windows.Forms.Label();
            this.OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.FolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.P_Czysty.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Splitter_Glowny)).BeginInit();
            this.Splitter_Glowny.Panel1.SuspendLayout();
            this.Splitter_Glowny.Panel2.SuspendLayout();
            this.Splitter_Glowny.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).BeginInit();
            this.P_SzablonyKontFKSzczegol.SuspendLayout();
            this.P_RownolegleSzablonFK.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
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
            this.Splitter_Glowny.Panel1.Controls.Add(this.cmd_Server);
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
            // cmd_Server
            // 
            this.cmd_Server.DisabledImageIndex = 9;
            this.cmd_Server.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Server.Image")));
            this.cmd_Server.Location = new System.Drawing.Point(12, 12);
            this.cmd_Server.Name = "cmd_Server";
            this.cmd_Server.Size = new System.Drawing.Size(138, 24);
            this.cmd_Server.TabIndex = 19;
            this.cmd_Server.Text = "&Dane logowania";
            this.cmd_Server.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            this.cmd_Server.Click += new System.EventHandler(this.cmd_Server_Click);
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
            this.cmd_Zapisz.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            this.cmd_Zapisz.Click += new System.EventHandler(this.cmd_Zapisz_Click);
            // 
            // cmd_Usun
            // 
            this.cmd_Usun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Usun.DisabledImageIndex = 9;
            this.cmd_Usun.Enabled = false;
            this.cmd_Usun.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Usun.Image")));
            this.cmd_Usun.Location = new System.Drawing.Point(502, 12);
            this.cmd_Usun.Name = "cmd_Usun";
            this.cmd_Usun.Size = new System.Drawing.Size(104, 24);
            this.cmd_Usun.TabIndex = 17;
            this.cmd_Usun.Text = "&Usuń";
            this.cmd_Usun.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            this.cmd_Usun.Click += new System.EventHandler(this.cmd_Usun_Click);
            // 
            // cmd_Dodaj
            // 
            this.cmd_Dodaj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Dodaj.DisabledImageIndex = 9;
            this.cmd_Dodaj.Enabled = false;
            this.cmd_Dodaj.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Dodaj.Image")));
            this.cmd_Dodaj.Location = new System.Drawing.Point(392, 12);
            this.cmd_Dodaj.Name = "cmd_Dodaj";
            this.cmd_Dodaj.Size = new System.Drawing.Size(104, 24);
            this.cmd_Dodaj.TabIndex = 16;
            this.cmd_Dodaj.Text = "&Dodaj";
            this.cmd_Dodaj.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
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
            this.gridEX1.GroupRowVisualStyle = Janus.Windows.GridEX.GroupRowVisualStyle.UseRowStyle;
            this.gridEX1.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
            this.gridEX1.Location = new System.Drawing.Point(0, 0);
            this.gridEX1.Name = "gridEX1";
            this.gridEX1.Size = new System.Drawing.Size(712, 364);
            this.gridEX1.TabIndex = 10;
            this.gridEX1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.gridEX1.CellValueChanged += new Janus.Windows.GridEX.ColumnActionEventHandler(this.gridEX1_CellValueChanged);
            this.gridEX1.AddingRecord += new System.ComponentModel.CancelEventHandler(this.gridEX1_AddingRecord);
            this.gridEX1.ColumnButtonClick += new Janus.Windows.GridEX.ColumnActionEventHandler(this.gridEX1_ColumnButtonClick);
            // 
            // StatusBar
            // 
            this.StatusBar.Location = new System.Drawing.Point(0, 390);
            this.StatusBar.Name = "StatusBar";
            uiStatusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            uiStatusBarPanel1.BorderColor = System.Drawing.Color.Empty;
            uiStatusBarPanel1.Key = "";
            uiStatusBarPanel1.PanelType = Janus.Windows.UI.StatusBar.StatusBarPanelType.ProgressBar;
            uiStatusBarPanel1.ProgressBarValue = 0;
            uiStatusBarPanel1.Width = 691;
            this.StatusBar.Panels.AddRange(new Janus.Windows.UI.StatusBar.UIStatusBarPanel[] {
            uiStatusBarPanel1});
            this.StatusBar.PanelsBorderColor = System.Drawing.SystemColors.ControlDark;
            this.StatusBar.Size = new System.Drawing.Size(712, 23);
            this.StatusBar.TabIndex = 1;
            this.StatusBar.Visible = false;
            // 
            // P_SzablonyKontFKSzczegol
            // 
            this.P_SzablonyKontFKSzczegol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.P_SzablonyKontFKSzczegol.BackColor = System.Drawing.SystemColors.Window;
            this.P_SzablonyKontFKSzczegol.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.chk_RownolegleSzablonFK);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.P_RownolegleSzablonFK);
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
            this.P_SzablonyKontFKSzczegol.Location = new System.Drawing.Point(104, 28);
            this.P_SzablonyKontFKSzczegol.Name = "P_SzablonyKontFKSzczegol";
            this.P_SzablonyKontFKSzczegol.Size = new System.Drawing.Size(504, 308);
            this.P_SzablonyKontFKSzczegol.TabIndex = 23;
            this.P_SzablonyKontFKSzczegol.Visible = false;
            // 
            // chk_RownolegleSzablonFK
            // 
            this.chk_RownolegleSzablonFK.Location = new System.Drawing.Point(20, 218);
            this.chk_RownolegleSzablonFK.Name = "chk_RownolegleSzablonFK";
            this.chk_RownolegleSzablonFK.Size = new System.Drawing.Size(210, 18);
            this.chk_RownolegleSzablonFK.TabIndex = 6;
            this.chk_RownolegleSzablonFK.Text = "Księgowanie równoległe";
            this.chk_RownolegleSzablonFK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            // 
            // P_RownolegleSzablonFK
            // 
            this.P_RownolegleSzablonFK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.P_RownolegleSzablonFK.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.P_RownolegleSzablonFK.Controls.Add(this.txt_MaSzablonFK);
            this.P_RownolegleSzablonFK.Controls.Add(this.label36);
            this.P_RownolegleSzablonFK.Controls.Add(this.label37);
            this.P_RownolegleSzablonFK.Controls.Add(this.txt_WnSzablonFK);
            this.P_RownolegleSzablonFK.Location = new System.Drawing.Point(19, 242);
            this.P_RownolegleSzablonFK.Name = "P_RownolegleSzablonFK";
            this.P_RownolegleSzablonFK.Size = new System.Drawing.Size(469, 59);
            this.P_RownolegleSzablonFK.TabIndex = 7;
            this.P_RownolegleSzablonFK.Visible = false;
            // 
            // txt_MaSzablonFK
            // 
            this.txt_MaSzablonFK.AcceptsTab = true;
            this.txt_MaSzablonFK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_MaSzablonFK.ButtonImage = ((System.Drawing.Image)(resources.GetObject("txt_MaSzablonFK.ButtonImage")));
            this.txt_MaSzablonFK.ButtonImageSize = new System.Drawing.Size(16, 12);
            this.txt_MaSzablonFK.Location = new System.Drawing.Point(99, 30);
            this.txt_MaSzablonFK.Name = "txt_MaSzablonFK";
            this.txt_MaSzablonFK.Size = new System.Drawing.Size(198, 20);
            this.txt_MaSzablonFK.TabIndex = 9;
            this.txt_MaSzablonFK.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txt_MaSzablonFK.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // label36
            // 
            this.label36.BackColor = System.Drawing.SystemColors.Window;
            this.label36.Location = new System.Drawing.Point(18, 33);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(64, 16);
            this.label36.TabIndex = 25;
            this.label36.Text = "Konto Ma";
            // 
            // label37
            // 
            this.label37.BackColor = System.Drawing.SystemColors.Window;
            this.label37.Location = new System.Drawing.Point(18, 9);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(73, 15);
            this.label37.TabIndex = 24;
            this.label37.Text = "Konto Wn";
            // 
            // txt_WnSzablonFK
            // 
            this.txt_WnSzablonFK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_WnSzablonFK.ButtonImage = ((System.Drawing.Image)(resources.GetObject("txt_WnSzablonFK.ButtonImage")));
            this.txt_WnSzablonFK.ButtonImageSize = new System.Drawing.Size(16, 12);
            this.txt_WnSzablonFK.Location = new System.Drawing.Point(100, 7);
            this.txt_WnSzablonFK.Name = "txt_WnSzablonFK";
            this.txt_WnSzablonFK.Size = new System.Drawing.Size(198, 20);
            this.txt_WnSzablonFK.TabIndex = 8;
            this.txt_WnSzablonFK.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txt_WnSzablonFK.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // cmd_ListaSzablonFK
            // 
            this.cmd_ListaSzablonFK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_ListaSzablonFK.BackColor = System.Drawing.SystemColors.Window;
            this.cmd_ListaSzablonFK.DisabledImageIndex = 5;
            this.cmd_ListaSzablonFK.Image = ((System.Drawing.Image)(resources.GetObject("cmd_ListaSzablonFK.Image")));
            this.cmd_ListaSzablonFK.Location = new System.Drawing.Point(400, 48);
            this.cmd_ListaSzablonFK.Name = "cmd_ListaSzablonFK";
            this.cmd_ListaSzablonFK.Size = new System.Drawing.Size(88, 24);
            this.cmd_ListaSzablonFK.TabIndex = 11;
            this.cmd_ListaSzablonFK.Text = "Lista";
            this.cmd_ListaSzablonFK.ToolTipText = "Powrót do listy definiowania fraz";
            this.cmd_ListaSzablonFK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(16, 16);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(72, 56);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox5.TabIndex = 27;
            this.pictureBox5.TabStop = false;
            // 
            // txt_ZaplMaSzablonFK
            // 
            this.txt_ZaplMaSzablonFK.AcceptsTab = true;
            this.txt_ZaplMaSzablonFK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_ZaplMaSzablonFK.ButtonImage = ((System.Drawing.Image)(resources.GetObject("txt_ZaplMaSzablonFK.ButtonImage")));
            this.txt_ZaplMaSzablonFK.ButtonImageSize = new System.Drawing.Size(16, 12);
            this.txt_ZaplMaSzablonFK.Location = new System.Drawing.Point(120, 184);
            this.txt_ZaplMaSzablonFK.Name = "txt_ZaplMaSzablonFK";
            this.txt_ZaplMaSzablonFK.Size = new System.Drawing.Size(200, 20);
            this.txt_ZaplMaSzablonFK.TabIndex = 5;
            this.txt_ZaplMaSzablonFK.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txt_ZaplMaSzablonFK.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // label27
            // 
            this.label27.BackColor = System.Drawing.SystemColors.Window;
            this.label27.Location = new System.Drawing.Point(16, 184);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(100, 16);
            this.label27.TabIndex = 26;
            this.label27.Text = "Rozchody Ma";
            // 
            // label31
            // 
            this.label31.BackColor = System.Drawing.SystemColors.Window;
            this.label31.Location = new System.Drawing.Point(16, 160);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(80, 16);
            this.label31.TabIndex = 24;
            this.label31.Text = "Rozchody Wn";
            // 
            // txt_ZaplWnSzablonFK
            // 
            this.txt_ZaplWnSzablonFK.AcceptsTab = true;
            this.txt_ZaplWnSzablonFK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_ZaplWnSzablonFK.ButtonImage = ((System.Drawing.Image)(resources.GetObject("txt_ZaplWnSzablonFK.ButtonImage")));
            this.txt_ZaplWnSzablonFK.ButtonImageSize = new System.Drawing.Size(16, 12);
            this.txt_ZaplWnSzablonFK.Location = new System.Drawing.Point(120, 160);
            this.txt_ZaplWnSzablonFK.Name = "txt_ZaplWnSzablonFK";
            this.txt_ZaplWnSzablonFK.Size = new System.Drawing.Size(200, 20);
            this.txt_ZaplWnSzablonFK.TabIndex = 4;
            this.txt_ZaplWnSzablonFK.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txt_ZaplWnSzablonFK.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // txt_WplMaSzablonFK
            // 
            this.txt_WplMaSzablonFK.AcceptsTab = true;
            this.txt_WplMaSzablonFK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_WplMaSzablonFK.ButtonImage = ((System.Drawing.Image)(resources.GetObject("txt_WplMaSzablonFK.ButtonImage")));
            this.txt_WplMaSzablonFK.ButtonImageSize = new System.Drawing.Size(16, 12);
            this.txt_WplMaSzablonFK.Location = new System.Drawing.Point(120, 136);
            this.txt_WplMaSzablonFK.Name = "txt_WplMaSzablonFK";
            this.txt_WplMaSzablonFK.Size = new System.Drawing.Size(200, 20);
            this.txt_WplMaSzablonFK.TabIndex = 3;
            this.txt_WplMaSzablonFK.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txt_WplMaSzablonFK.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // label32
            // 
            this.label32.BackColor = System.Drawing.SystemColors.Window;
            this.label32.Location = new System.Drawing.Point(16, 136);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(100, 16);
            this.label32.TabIndex = 21;
            this.label32.Text = "Przychody Ma";
            // 
            // txt_NazwaSzablonFK
            // 
            this.txt_NazwaSzablonFK.AcceptsTab = true;
            this.txt_NazwaSzablonFK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_NazwaSzablonFK.Location = new System.Drawing.Point(120, 88);
            this.txt_NazwaSzablonFK.Name = "txt_NazwaSzablonFK";
            this.txt_NazwaSzablonFK.Size = new System.Drawing.Size(368, 20);
            this.txt_NazwaSzablonFK.TabIndex = 1;
            this.txt_NazwaSzablonFK.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txt_NazwaSzablonFK.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // label33
            // 
            this.label33.BackColor = System.Drawing.SystemColors.Window;
            this.label33.Location = new System.Drawing.Point(16, 88);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(80, 16);
            this.label33.TabIndex = 19;
            this.label33.Text = "Nazwa";
            // 
            // label35
            // 
            this.label35.BackColor = System.Drawing.SystemColors.Window;
            this.label35.Location = new System.Drawing.Point(16, 112);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(96, 16);
            this.label35.TabIndex = 6;
            this.label35.Text = "Przychody Wn";
            // 
            // txt_WplWnSzablonFK
            // 
            this.txt_WplWnSzablonFK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_WplWnSzablonFK.ButtonImage = ((System.Drawing.Image)(resources.GetObject("txt_WplWnSzablonFK.ButtonImage")));
            this.txt_WplWnSzablonFK.ButtonImageSize = new System.Drawing.Size(16, 12);
            this.txt_WplWnSzablonFK.Location = new System.Drawing.Point(120, 112);
            this.txt_WplWnSzablonFK.Name = "txt_WplWnSzablonFK";
            this.txt_WplWnSzablonFK.Size = new System.Drawing.Size(200, 20);
            this.txt_WplWnSzablonFK.TabIndex = 2;
            this.txt_WplWnSzablonFK.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txt_WplWnSzablonFK.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // Lab_IdSzablonFK
            // 
            this.Lab_IdSzablonFK.Location = new System.Drawing.Point(352, 8);
            this.Lab_IdSzablonFK.Name = "Lab_IdSzablonFK";
            this.Lab_IdSzablonFK.Size = new System.Drawing.Size(32, 24);
            this.Lab_IdSzablonFK.TabIndex = 11;
            this.Lab_IdSzablonFK.Visible = false;
            // 
            // OpenFileDialog
            // 
            this.OpenFileDialog.Title = "Wskaż plik wyciągów...";
            // 
            // FolderBrowserDialog
            // 
            this.FolderBrowserDialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // frm_Pliki
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(712, 413);
            this.Controls.Add(this.StatusBar);
            this.Controls.Add(this.P_Czysty);
            this.Controls.Add(this.P_SzablonyKontFKSzczegol);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(720, 440);
            this.Name = "frm_Pliki";
            this.Text = "Definicje plików...";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frm_Operacje_FormClosing);
            this.P_Czysty.ResumeLayout(false);
            this.Splitter_Glowny.Panel1.ResumeLayout(false);
            this.Splitter_Glowny.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Splitter_Glowny)).EndInit();
            this.Splitter_Glowny.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).EndInit();
            this.P_SzablonyKontFKSzczegol.ResumeLayout(false);
            this.P_SzablonyKontFKSzczegol.PerformLayout();
            this.P_RownolegleSzablonFK.ResumeLayout(false);
            this.P_RownolegleSzablonFK.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.ResumeLayout(false);
        }
    }

}
