/*
 * Keeps a grid of bank statement rows from tbl_BuforWyciagow with Status 0, and exports the
 * checked rows into tbl_Wyciagi. The filter combo picks which rows and which operations load.
 * Every read, edit and save goes through the shared DataSet Ds: the Bufor table feeds the grid,
 * and Operacje, Szablony, Etapy and Filtr feed its value lists, drop-downs and the filter.
 * ZapisDane writes the Bufor table back and reloads it. cmd_Generuj_Click holds a database lock
 * for the whole export, inserts the rows in one transaction on the long-lived xCon, runs the
 * injected delegate, and then marks the exported rows with Status 1. The enabled state of
 * cmd_Zapisz is the form's only flag for unsaved changes, and FormClosing checks it before the
 * window closes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using Janus.Windows.UI;
using Janus.Windows.UI.StatusBar;
using System.Data.SqlClient;
using System.Data;
using System.Runtime.InteropServices;
using TalveTec;



namespace Evvania
{
    public partial class frm_BuforPrzelewow : System.Windows.Forms.Form
    {
        private UIStatusBar StatusBar;
        private Panel P_Czysty;
        /// <summary>
        /// MDI parent given to the contractor picker opened from a grid column button.
        /// </summary>
        private Form fr0;

        /// <summary>
        /// Shared DataSet used by every method. It holds the tables Bufor, Operacje, Szablony,
        /// Etapy and Filtr, each filled by name and emptied before each refill.
        /// </summary>
        private DataSet Ds = new DataSet();
        
        /// <summary>
        /// Connection string for every query in this form, including those of the configuration
        /// dialogs it opens.
        /// </summary>
        private string CurrCnnStr = "";
        /// <summary>
        /// Passed on only to frm_Kontrahenci. No query in this form uses it.
        /// </summary>
        private string FKFCnnStr = "";

        /// <summary>
        /// Long-lived connection opened in the constructor and closed in FormClosing. It carries
        /// the sp_MAPLock/sp_MAPUnLock calls and the export transaction, so the lock and the
        /// inserts share one session.
        /// </summary>
        private SqlConnection xCon = null;

        /// <summary>
        /// Called by reflection after the export transaction commits, with no arguments. Its return
        /// value is converted to bool, and false stops the Status update.
        /// </summary>
        private Delegate dDel = null;

        private SplitContainer Splitter_Glowny;
        private Janus.Windows.GridEX.GridEX gridEX1;
        private Janus.Windows.EditControls.UIButton cmd_Zapisz;
        private Janus.Windows.EditControls.UIButton cmd_Usun;
        private Janus.Windows.EditControls.UIButton cmd_Generuj;
        private Janus.Windows.EditControls.UIButton cmd_Konfiguracja;
        private ImageList imageList1;
        private ContextMenuStrip mnu_Konfiguracja;
        private ToolStripMenuItem mnu_Etapy;
        private ToolStripMenuItem mnu_Operacje;
        private ToolStripMenuItem mnu_BazaWspolna;
        private ToolStripMenuItem mnu_Procesy;
        private ToolStripMenuItem mnu_KontoSI;
        private ToolStripMenuItem mnu_KontoOperacja;
        private Janus.Windows.GridEX.EditControls.MultiColumnCombo cmb_Filtr;
        private Label label2;
        private ContextMenuStrip mnu_Operations;
        private System.ComponentModel.IContainer components;

        public static bool LockWindowUpdate(IntPtr hWndLock) { return true; } // user32 is Windows-only: nothing to lock under Mono

        #region DictionarySource

        /// <summary>
        /// Key/value pair for the Janus PopulateValueList call, which reads the properties by the
        /// names "Key" and "Value".
        /// </summary>
        private class DictionarySource
        {
            int _iKey;
            string _sValue;


            public DictionarySource(int iKey, string sValue)
            {
                _iKey = iKey;
                _sValue = sValue;
            }

            public int Key
            {
                get { return _iKey; }
            }

            public string Value
            {
                get { return _sValue; }
            }
        }

        #endregion

        /// <summary>
        /// Callback signature handed to frm_Kontrahenci. WpiszTekst matches it and receives the
        /// chosen name and id.
        /// </summary>
        public delegate void FindDelegate(string sTextInsert, int iIdInsert);
        /// <summary>
        /// Callback handed to the stage and operation dialogs so they can trigger OdswiezEtapy or
        /// OdswiezOperacje.
        /// </summary>
        public delegate void RefreshData();

        #region Konstruktor

        /// <summary>
        /// _sConNB becomes CurrCnnStr and _sConFKF becomes FKFCnnStr. _dDel must return something
        /// convertible to bool, because cmd_Generuj_Click uses it as a success flag.
        /// </summary>
        public frm_BuforPrzelewow(string _sConNB, Form _fr0, string _sConFKF, Delegate _dDel)
        {
            CurrCnnStr = _sConNB;
            FKFCnnStr = _sConFKF;

            fr0 = _fr0;
            dDel = _dDel;

            // InitializeComponent must run before WypelnijDs, which binds gridEX1 and reads its
            // columns and drop-downs.
            InitializeComponent();
            WypelnijDs();

            // The open error is swallowed. A failed open surfaces later, when LockRecord catches
            // the exception and reports the lock as not granted.
            xCon = new SqlConnection(CurrCnnStr);

            try
            {
                xCon.Open();
            }
            catch
            { }
        }

        #endregion

        #region WypelnijDs

        /// <summary>
        /// Builds the initial data binding. It fills Bufor, then the Operacje, Szablony and Etapy
        /// lookup tables, and attaches each lookup to its grid column as a value list mapping
        /// stored ids to display names. Finally it loads the filter entries. Any failure shows one
        /// generic message, and the wait cursor is reset in finally.
        /// </summary>
        private void WypelnijDs()
        {
            Kursorek2 k = new TalveTec.Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);

            SqlDataAdapter iDa = null;
            try
            {
                // Rows are cleared rather than the table dropped, so the grid binding and the
                // column schema survive a reload.
                if (Ds.Tables[ "Bufor" ] != null)
                {
                    Ds.Tables[ "Bufor" ].Rows.Clear();
                }

                // This is the same query ZapisDane uses for filter value 0. Because of the b.id =
                // -1 condition, the grid gets the table's columns before any filter is chosen.
                // Znak is sign(Strona), or sign(Kwota) when Strona is null. For example, Strona
                // null and Kwota -120.5 give Znak -1.
                iDa = new SqlDataAdapter("select b.*, sign(isnull(b.strona, b.kwota)) as Znak from tbl_BuforWyciagow b where b.Status = 0 and b.id = -1", CurrCnnStr);
                iDa.Fill(Ds, "Bufor");
                gridEX1.SetDataBinding(Ds, "Bufor");

                // Fixed lookup for the Przychod column. Stored value 1 shows "Przychód" and -1
                // shows "Rozchód". Any other stored value has no label.
                ArrayList lstZnak = new ArrayList();
                lstZnak.Add(new DictionarySource(1, "Przychód"));
                lstZnak.Add(new DictionarySource(-1, "Rozchód"));

                // Indexing Columns by name throws if the designer layout has no such column, and
                // the catch below turns that into the generic error.
                Janus.Windows.GridEX.GridEXColumn xCol = gridEX1.RootTable.Columns[ "Przychod" ];
                xCol.HasValueList = true;

                Janus.Windows.GridEX.GridEXValueListItemCollection col = xCol.ValueList;
                col.PopulateValueList(lstZnak, "Key", "Value");

                // The same adapter is reused by swapping its CommandText. Each Fill then creates
                // or appends to a differently named table.
                iDa.SelectCommand.CommandText = "select * from tbl_OperacjeEvvania where akt = 1 order by Operacja";
                iDa.Fill(Ds, "Operacje");

                xCol = gridEX1.RootTable.Columns[ "Operacja" ];
                xCol.HasValueList = true;

                col = xCol.ValueList;
                col.PopulateValueList(Ds.Tables[ "Operacje" ].DefaultView, "Id", "Operacja");


                // The Szablony table serves both the SzablonFK drop-down grid and the value list
                // that maps Id to Nazwa.
                iDa.SelectCommand.CommandText = "select * from tbl_SzablonyKontFK where akt = 1 order by nazwa";
                iDa.Fill(Ds, "Szablony");
                ((Janus.Windows.GridEX.GridEX)gridEX1.DropDowns["SzablonFK"]).SetDataBinding(Ds.Tables[ "Szablony" ].DefaultView, "");

                xCol = gridEX1.RootTable.Columns[ "SzablonFK" ];
                xCol.HasValueList = true;

                col = xCol.ValueList;
                col.PopulateValueList(Ds.Tables[ "Szablony" ].DefaultView, "Id", "Nazwa");

                // Stages are keyed by Konto rather than by an Id. The Etap column therefore stores
                // a Konto value, which PrzepiszDoTblWyciagi later copies into XE.
                iDa.SelectCommand.CommandText = "select Konto, NazwaEtapu from tbl_Etapy where Akt = 1";
                iDa.Fill(Ds, "Etapy");
                ((Janus.Windows.GridEX.GridEX)gridEX1.DropDowns["NazwaEtapu"]).SetDataBinding(Ds.Tables[ "Etapy" ].DefaultView, "");

                xCol = gridEX1.RootTable.Columns[ "Etap" ];
                xCol.HasValueList = true;

                col = xCol.ValueList;
                col.PopulateValueList(Ds.Tables[ "Etapy" ].DefaultView, "Konto", "NazwaEtapu");

                gridEX1.Refresh();

                // The filter list loads after the grid is bound, so a ValueChanged raised while it
                // loads can already find the Bufor and Operacje tables.
                ZaladujDaneFiltra();
                cmb_Filtr.SelectedText = "";

            }
            catch
            {
                // The cursor is reset before the message box so the dialog does not show with the
                // wait cursor. Finally resets it again.
                k.ZerujKursor(this);
                MessageBox.Show("Podczas pobierania danych wystąpiły błędy!", "Okno bufora dokumentów....", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {
                iDa.Dispose();
                iDa = null;

                k.ZerujKursor(this);
                k = null;
            }
        }

        #endregion

        #region cmd_Zapisz_Click

        /// <summary>
        /// Saves all pending grid changes. Save stays enabled when ZapisDane fails, so FormClosing
        /// will still ask about unsaved rows.
        /// </summary>
        private void cmd_Zapisz_Click(object sender, EventArgs e)
        {
            // Turns on new-row entry and editing in the grid before the save.
            gridEX1.RootTable.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.True;
            gridEX1.EditMode = Janus.Windows.GridEX.EditMode.EditOn;

            Kursorek2 k = new TalveTec.Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);

            if (ZapisDane())
            {
                cmd_Zapisz.Enabled = false;
            }

            k.ZerujKursor(this);
            k = null;
        }
        #endregion

        #region Validacja

        /// <summary>
        /// Checks the rows in order and stops at the first bad field, showing one message. Per row
        /// it checks DataWyciagu, KontoBankowe, Kwota, then Kwota not zero, Operacja, then Etap.
        /// DBNull.ToString() gives "", so both null and empty text fail. PrzepiszDoTblWyciagi
        /// depends on Operacja being set, because it builds a Select filter from that value.
        /// </summary>
        private bool Validacja(Janus.Windows.GridEX.GridEXRow[] aDr)
        {
            foreach (Janus.Windows.GridEX.GridEXRow dr in aDr)
            {
                // Reads the bound DataRowView, so values are those pushed in by UpdateData, not
                // uncommitted cell edits.
                DataRowView r = (DataRowView)dr.DataRow;
                object a = r[ "DataWyciagu" ];

                if (a.ToString() == "")
                {
                    MessageBox.Show("Pole 'Data wyciągu' nie zostało wypełnione. Operacja nie może być kontynuowana!", "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }

                a = r[ "KontoBankowe" ];
                if (a.ToString() == "")
                {
                    MessageBox.Show("Pole 'Konto bankowe' nie zostało wypełnione. Operacja nie może być kontynuowana!", "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }

                a = r[ "Kwota" ];
                if (a.ToString() == "")
                {
                    MessageBox.Show("Pole 'Kwota' nie zostało wypełnione. Operacja nie może być kontynuowana!", "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }

                // Kwota is already known to be non-empty here. A value such as 0 or 0.00 is
                // rejected.
                if (Convert.ToDouble(a) == 0)
                {
                    MessageBox.Show("Pole 'Kwota' nie zawiera wartość zerową. Operacja nie może być kontynuowana!", "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }

                a = r[ "Operacja" ];
                if (a.ToString() == "")
                {
                    MessageBox.Show("Pole 'Operacja' nie zostało wypełnione. Operacja nie może być kontynuowana!", "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }

                a = r[ "Etap" ];
                if (a.ToString() == "")
                {
                    MessageBox.Show("Pole 'Etap' nie zostało wypełnione. Operacja nie może być kontynuowana!", "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
            }

            return true;
        }
        #endregion

        #region ZapisDane

        /// <summary>
        /// Writes every added, modified or deleted Bufor row through an adapter built for this call
        /// on its own connection. It then clears Bufor and refills it with the select that matches
        /// the current filter, so rows now outside Status 0 drop off the grid. It returns true only
        /// when the update and the refill both finish; any exception is shown by its message and
        /// gives false.
        /// </summary>
        private bool ZapisDane()
        {
            // Pushes pending cell edits into the DataSet first. Without this, the row being edited
            // would be missing from the update.
            gridEX1.UpdateData();

            Boolean rt = false;

            try
            {
                string s = "";
                // The filter value chooses the refill query: "0" for the blank entry, "-1" for
                // 'Wszystko', and anything else is an account id.
                string f = cmb_Filtr.Value.ToString();

                // This branch and the one below must stay in step with the same branches in
                // cmb_Filtr_ValueChanged, or a save would reload a different set of rows than the
                // filter shows.
                if (f == "0")
                {
                    s = "select b.*, sign(isnull(b.strona, b.kwota)) as Znak from tbl_BuforWyciagow b where b.Status = 0 and b.id = -1";
                }
                if (f == "-1")
                {
                    s = "select b.*, sign(isnull(b.strona, b.kwota)) as Znak from tbl_BuforWyciagow b where b.Status = 0 ";
                }
                if (f != "-1" && f != "0")
                {
                    s = "select b.*, sign(isnull(b.strona, b.kwota)) as Znak from tbl_BuforWyciagow b where  b.Status = 0 and b.idKonta = @IdKonta";
                }

                SqlDataAdapter iDA = new SqlDataAdapter(s, CurrCnnStr);
                // The parameter is added in every case. Only the per-account query refers to
                // @IdKonta.
                iDA.SelectCommand.Parameters.AddWithValue("@IdKonta", f);
                SqlConnection cnn = new SqlConnection(CurrCnnStr);

                cnn.Open();

                // UPDATE
                System.Data.SqlClient.SqlCommand sqlUpdateCommand = new System.Data.SqlClient.SqlCommand();
                // The grid's Znak column is written back to Strona. A sign the user picks in the
                // grid is therefore stored, and the next load reads it back through
                // sign(isnull(strona, kwota)).
                sqlUpdateCommand.CommandText = "UPDATE  tbl_BuforWyciagow  SET Blad=@Blad, OpisBledu=@OpisBledu, DataWyciagu = @DataWyciagu, KontoBankowe = @KontoBankowe, Wplacajacy = @Wplacajacy, Opis = @Opis, Kwota = @Kwota, Strona = @Znak, Kontrahent = @Kontrahent, IdKontrahent = @IdKontrahent, SzablonFK = @SzablonFK, Operacja = @Operacja, Etap = @Etap, Status = @Status WHERE Id = @Original_Id;";
                sqlUpdateCommand.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@DataWyciagu", System.Data.SqlDbType.SmallDateTime, 4, "DataWyciagu" ) );
                sqlUpdateCommand.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@KontoBankowe", System.Data.SqlDbType.VarChar, 50, "KontoBankowe" ) );
                sqlUpdateCommand.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@Wplacajacy", System.Data.SqlDbType.VarChar, 50, "Wplacajacy" ) );
                sqlUpdateCommand.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@Opis", System.Data.SqlDbType.VarChar, 250, "Opis" ) );
                sqlUpdateCommand.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@Kwota", System.Data.SqlDbType.Float, 8, "Kwota" ) );
                sqlUpdateCommand.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@Znak", System.Data.SqlDbType.Int, 4, "Znak" ) );
                sqlUpdateCommand.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@Kontrahent", System.Data.SqlDbType.VarChar, 250, "Kontrahent" ) );
                sqlUpdateCommand.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@IdKontrahent", System.Data.SqlDbType.Int, 4, "IdKontrahent" ) );
                sqlUpdateCommand.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@SzablonFK", System.Data.SqlDbType.Int, 4, "SzablonFK" ) );
                sqlUpdateCommand.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@Operacja", System.Data.SqlDbType.Int, 4, "Operacja" ) );
                sqlUpdateCommand.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@Etap", System.Data.SqlDbType.Int, 4, "Etap" ) );
                sqlUpdateCommand.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@Status", System.Data.SqlDbType.Int, 4, "Status" ) );

                sqlUpdateCommand.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@Blad", System.Data.SqlDbType.Bit, 1, "Blad" ) );
                sqlUpdateCommand.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@OpisBledu", System.Data.SqlDbType.VarChar, 100 , "OpisBledu" ) );

                // Uses the Original row version of Id, so the WHERE clause still finds the row
                // even if Id changed in the DataSet.
                sqlUpdateCommand.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@Original_Id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ( (byte)( 0 ) ), ( (byte)( 0 ) ), "Id", System.Data.DataRowVersion.Original, null ) );
                sqlUpdateCommand.Connection = cnn;
                iDA.UpdateCommand = sqlUpdateCommand;

                // INSERT
                System.Data.SqlClient.SqlCommand sqlInsertCommand = new System.Data.SqlClient.SqlCommand();
                // New rows get the same columns as the update, with Znak stored in Strona again.
                // The database supplies Id.
                sqlInsertCommand.CommandText = "INSERT INTO tbl_BuforWyciagow (Blad, OpisBledu, DataWyciagu,KontoBankowe, Wplacajacy, Opis, Kwota, Strona, Kontrahent, IdKontrahent, SzablonFK, Operacja, Etap, Status) VALUES (@Blad, @OpisBledu, @DataWyciagu, @KontoBankowe, @Wplacajacy, @Opis, @Kwota, @Znak, @Kontrahent, @IdKontrahent, @SzablonFK, @Operacja, @Etap, @Status)";
                sqlInsertCommand.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@DataWyciagu", System.Data.SqlDbType.SmallDateTime, 4, "DataWyciagu" ) );
                sqlInsertCommand.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@KontoBankowe", System.Data.SqlDbType.VarChar, 50, "KontoBankowe" ) );
                sqlInsertCommand.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@Wplacajacy", System.Data.SqlDbType.VarChar, 50, "Wplacajacy" ) );
                sqlInsertCommand.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@Opis", System.Data.SqlDbType.VarChar, 250, "Opis" ) );
                sqlInsertCommand.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@Kwota", System.Data.SqlDbType.Float, 8, "Kwota" ) );
                sqlInsertCommand.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@Znak", System.Data.SqlDbType.Int, 4, "Znak" ) );
                sqlInsertCommand.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@Kontrahent", System.Data.SqlDbType.VarChar, 250, "Kontrahent" ) );
                sqlInsertCommand.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@IdKontrahent", System.Data.SqlDbType.Int, 4, "IdKontrahent" ) );
                sqlInsertCommand.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@SzablonFK", System.Data.SqlDbType.Int, 4, "SzablonFK" ) );
                sqlInsertCommand.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@Operacja", System.Data.SqlDbType.Int, 4, "Operacja" ) );
                sqlInsertCommand.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@Etap", System.Data.SqlDbType.Int, 4, "Etap" ) );
                sqlInsertCommand.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@Blad", System.Data.SqlDbType.Bit, 1, "Blad" ) );
                sqlInsertCommand.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@OpisBledu", System.Data.SqlDbType.VarChar, 100, "OpisBledu" ) );
                sqlInsertCommand.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@Status", System.Data.SqlDbType.Int, 4, "Status" ) );
                sqlInsertCommand.Connection = cnn;
                iDA.InsertCommand = sqlInsertCommand;

                // DELETE
                System.Data.SqlClient.SqlCommand sqlDeleteCommand = new System.Data.SqlClient.SqlCommand();
                // Deleting is a soft delete: the row gets status 2. Every load filters on Status =
                // 0, so such a row disappears after the refill but stays in the table.
                sqlDeleteCommand.CommandText = "UPDATE  tbl_BuforWyciagow  SET status = 2  WHERE Id = @Original_Id;";
                sqlDeleteCommand.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@Original_Id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ( (byte)( 0 ) ), ( (byte)( 0 ) ), "Id", System.Data.DataRowVersion.Original, null ) );
                sqlDeleteCommand.Connection = cnn;
                iDA.DeleteCommand = sqlDeleteCommand;

                // Update sends each changed row's command one by one. Nothing wraps them in a
                // transaction, so a failure part-way leaves the earlier rows written.
                iDA.Update( Ds, "Bufor" );
                
                // The refill replaces every row, including those just written, so the grid shows
                // database state and ids generated by the inserts.
                if( Ds.Tables[ "Bufor" ] != null )
                { 
                    Ds.Tables[ "Bufor" ].Rows.Clear();
                }

                iDA.Fill(Ds, "Bufor");

                sqlInsertCommand.Dispose();
                sqlUpdateCommand.Dispose();
                sqlDeleteCommand.Dispose();

                cnn.Close();
                cnn.Dispose();

                iDA.Dispose();
                // This is reached only after the update and the refill both succeeded.
                rt = true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            return rt;
        }
        #endregion

        #region cmd_Usun_Click

        /// <summary>
        /// Marks the checked rows as deleted in the DataSet and saves at once. ZapisDane's delete
        /// command turns each deletion into status 2.
        /// </summary>
        private void cmd_Usun_Click(object sender, EventArgs e)
        {
            // Checked rows mirror the current selection (see gridEX1_SelectionChanged), so this
            // acts on the selected records.
            Janus.Windows.GridEX.GridEXRow[] drCol = gridEX1.GetCheckedRows();

            if (drCol.Length == 0) return;

            if (MessageBox.Show("Zaznaczone rekordy zostaną usunięte. Czy kontynuować?", "Usuwanie rekordu...", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

            // The save after this loop also writes any other pending edits, not just the
            // deletions.
            foreach (Janus.Windows.GridEX.GridEXRow dr in drCol)
            {
                if (dr != null) dr.Delete();
            }

            Kursorek2 k = new TalveTec.Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);

            // The Save button ends disabled when the write succeeded and stays enabled when it
            // failed.
            bool bZapisano = ZapisDane();
            gridEX1.Refresh();
            cmd_Zapisz.Enabled = !bZapisano;

            k.ZerujKursor(this);
            k = null;
        }

        #endregion

        /// <summary>
        /// Any cell edit turns Save on. FormClosing reads that as unsaved changes.
        /// </summary>
        private void gridEX1_CellValueChanged(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
        {
            cmd_Zapisz.Enabled = true;
        }

        #region OdswiezEtapy

        /// <summary>
        /// Reloads the stages after frm_Etapy changes them. It refreshes the NazwaEtapu drop-down
        /// and rebuilds the Etap value list as Konto mapped to NazwaEtapu.
        /// </summary>
        public void OdswiezEtapy()
        {
            Kursorek2 k = new TalveTec.Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);

            SqlDataAdapter iDa = null;

            try
            {
                if (Ds.Tables[ "Etapy" ] != null)
                {
                    Ds.Tables[ "Etapy" ].Rows.Clear();
                }

                // Uses the same query as WypelnijDs, so the Etap value list keeps the same key
                // column.
                iDa = new SqlDataAdapter("select Konto, NazwaEtapu from tbl_Etapy where Akt = 1", CurrCnnStr);
                iDa.Fill(Ds, "Etapy");
                ((Janus.Windows.GridEX.GridEX)gridEX1.DropDowns["NazwaEtapu"]).SetDataBinding(Ds.Tables[ "Etapy" ].DefaultView, "");

                Janus.Windows.GridEX.GridEXColumn xCol = gridEX1.RootTable.Columns[ "Etap" ];
                xCol.HasValueList = true;

                Janus.Windows.GridEX.GridEXValueListItemCollection col = xCol.ValueList;
                col.PopulateValueList(Ds.Tables[ "Etapy" ].DefaultView, "Konto", "NazwaEtapu");
            }
            catch
            {
                k.ZerujKursor(this);
                MessageBox.Show("Podczas pobierania danych wystąpiły błędy!", "Okno bufora dokumentów....", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {
                iDa.Dispose();
                iDa = null;

                k.ZerujKursor(this);
                k = null;
            }
        }

        #endregion

        #region OdswiezOperacje

        /// <summary>
        /// Reloads the active operations after frm_Operacje changes them, and rebuilds the Operacja
        /// value list mapping Id to Operacja. Unlike the filter-driven load, it does not restrict
        /// operations by account.
        /// </summary>
        public void OdswiezOperacje()
        {
            Kursorek2 k = new TalveTec.Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);

            SqlDataAdapter iDa = null;

            try
            {
                if (Ds.Tables[ "Operacje" ] != null)
                {
                    Ds.Tables["Operacje"].Rows.Clear();
                }
                // Only Id and Operacja are selected. The table keeps its existing columns, so
                // SzablonFK1..3 stay in the schema but are not filled by this query.
                iDa = new SqlDataAdapter("select Id, Operacja from tbl_OperacjeEvvania where Akt = 1", CurrCnnStr);
                iDa.Fill(Ds, "Operacje");

                Janus.Windows.GridEX.GridEXColumn xCol = gridEX1.RootTable.Columns["Operacja"];
                xCol.HasValueList = true;

                Janus.Windows.GridEX.GridEXValueListItemCollection col = xCol.ValueList;
                col.PopulateValueList(Ds.Tables["Operacje"].DefaultView, "Id", "Operacja");
            }
            catch
            {
                k.ZerujKursor(this);
                MessageBox.Show("Podczas pobierania danych wystąpiły błędy!", "Okno bufora dokumentów....", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {
                iDa.Dispose();
                iDa = null;

                k.ZerujKursor(this);
                k = null;
            }
        }

        #endregion

        /// <summary>
        /// Opens the configuration menu right below its button.
        /// </summary>
        private void cmd_Konfiguracja_Click(object sender, EventArgs e)
        {
            // The point is in Panel1 coordinates because the button sits in Panel1. Adding the
            // height puts the menu under the button's bottom edge.
            Point xPoint = new Point(cmd_Konfiguracja.Location.X, cmd_Konfiguracja.Location.Y + cmd_Konfiguracja.Size.Height);

            this.mnu_Konfiguracja.Show(this.Splitter_Glowny.Panel1, xPoint);
        }


        #region gridEX1_ColumnButtonClick

        /// <summary>
        /// Opens the contractor picker as a non-modal MDI child. The picker is handed WpiszTekst as
        /// its callback, together with true, 0 and FKFCnnStr.
        /// </summary>
        private void gridEX1_ColumnButtonClick(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
        {
            
            FindDelegate fDel;
            fDel = new FindDelegate(WpiszTekst);

            // The picker reports a choice later through fDel, so this method returns at once and
            // the grid row is filled only when the callback runs.
            frm_Kontrahenci p = new frm_Kontrahenci(new Object[] { true, 0, fDel, FKFCnnStr });
            p.MdiParent = fr0;
            p.Show();

        }

        #endregion

        #region WpiszTekst

        /// <summary>
        /// Callback from frm_Kontrahenci. It writes the chosen name and id into the grid's current
        /// row, clears Blad and OpisBledu, and enables Save. Any exception is swallowed.
        /// </summary>
        public void WpiszTekst( string sNazwa, int iId )
        {
            try
            {
                // Takes the row that is current when the callback runs. If the user moves to
                // another row while the picker is open, the result goes there.
                Janus.Windows.GridEX.GridEXRow dr = gridEX1.GetRow();
                if (dr != null)
                {
                    dr.Cells[ "Kontrahent" ].Value = sNazwa;
                    dr.Cells[ "IdKontrahent" ].Value = iId;
                    // Picking a contractor clears the row's error flag and text, which
                    // FormattingRow shows as the Blad icon and RowDoubleClick shows as the
                    // message.
                    dr.Cells["Blad"].Value = 0;
                    dr.Cells["OpisBledu"].Value = "";
                    cmd_Zapisz.Enabled = true;
                }
            }
            catch
            {
            }
        }
        #endregion

        #region LockRecord

        /// <summary>
        /// Calls sp_MAPLock on the given connection and returns true when the procedure's scalar
        /// result is 0. Any exception, including an unopened connection, returns false.
        /// </summary>
        private bool LockRecord(ref SqlConnection scn, int iTyp, int iId)
        {
            bool rt = false;
            try
            {
                // Only int values are concatenated into the command text; the 1 and 2 at either
                // end are passed to the procedure as they stand.
                string sSql = "exec sp_MAPLock 1, " + iTyp.ToString() + ", " + iId.ToString() + ", 2";

                SqlCommand sCom = new SqlCommand(sSql, scn);
                int i = Convert.ToInt16(sCom.ExecuteScalar());
                sCom.Dispose();
                
                // Convert.ToInt16 maps a null scalar to 0, so a procedure that returns nothing
                // counts as a granted lock.
                rt = (i == 0);
            }
            catch
            { }

            return rt;
        }

        #endregion

        #region UnLockRecord

        /// <summary>
        /// Counterpart of LockRecord. It calls sp_MAPUnLock and returns true when the scalar is
        /// non-zero, and false on any exception. Every caller in this form ignores the result.
        /// </summary>
        private bool UnLockRecord(ref SqlConnection scn, int iTyp, int iId)
        {
            bool rt = false;
            try
            {
                string sSql = "exec sp_MAPUnLock 1, " + iTyp.ToString() + ", " + iId.ToString() + ", 2";
                SqlCommand sCom = new SqlCommand(sSql, scn);
                int i = Convert.ToInt16(sCom.ExecuteScalar());
                sCom.Dispose();
                
                // The success test is the reverse of LockRecord's: here a non-zero result means
                // true.
                rt = (i != 0);
            }
            catch
            { }

            return rt;
        }

        #endregion


        /// <summary>
        /// Exports the checked rows. The steps are: take the (99, 1) lock on xCon, commit grid
        /// edits, validate, confirm, insert into tbl_Wyciagi in one transaction, run dDel, set
        /// Status 1, save. The lock blocks a second workstation from running this at the same time.
        /// Every early return and the catch release it.
        /// </summary>
        private void cmd_Generuj_Click(object sender, EventArgs e)
        {
            try
            {
                // Releases (99, 1) before asking for it and ignores the result. A lock this
                // session already holds therefore does not block it.
                UnLockRecord(ref xCon, 99, 1);
                if (!LockRecord(ref xCon, 99, 1))
                {
                    MessageBox.Show("W tej chwili wykonywany jest import wyciągów na innym stanowisku - współbieżna praca nie jest możliwa!", "Import wyciągów....", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Ends the current row's edit and pushes grid values into the DataSet. Validacja
                // and the export read DataRowView values, so they see the latest edits.
                gridEX1.EditMode = Janus.Windows.GridEX.EditMode.EditOn;
                if (gridEX1.CurrentRow != null) gridEX1.CurrentRow.EndEdit();
                gridEX1.UpdateData();

                Janus.Windows.GridEX.GridEXRow[] drCol = gridEX1.GetCheckedRows();

                if (drCol.Length == 0)
                {
                    UnLockRecord(ref xCon, 99, 1);
                    return;
                }

                Kursorek2 k = new TalveTec.Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);

                // The wait cursor is reset before any message box. The validation message itself
                // comes from Validacja.
                if (!Validacja( drCol ))
                {
                    UnLockRecord(ref xCon, 99, 1);
                    k.ZerujKursor(this);
                    k = null;
                    return;
                }

                k.ZerujKursor(this);

                if (MessageBox.Show("Zaznaczone rekordy zostaną wyeksportowane do programu finansowo-księgowego. Czy kontynuować?", "Bufor wyciągów bankowych...", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    UnLockRecord(ref xCon, 99, 1);
                    return;
                }

                k.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);

                // The transaction belongs to xCon. PrzepiszDoTblWyciagi builds its commands on
                // that same field, which they need in order to enlist.
                SqlTransaction sTr = xCon.BeginTransaction();

                foreach (Janus.Windows.GridEX.GridEXRow dr in drCol)
                {
                    DataRowView r = (DataRowView)dr.DataRow;

                    // The first row that fails rolls back every insert made so far in this run.
                    // Its error was already shown inside PrzepiszDoTblWyciagi.
                    if (!PrzepiszDoTblWyciagi(r, sTr))
                    {
                        sTr.Rollback();

                        UnLockRecord( ref xCon, 99, 1 );
                        k.ZerujKursor(this);
                        k = null;
                        return;
                    }
                }

                // After the commit the tbl_Wyciagi rows are permanent. The later steps that can
                // fail skip only the Status update and the save.
                sTr.Commit();

                object[] oPar = null;

                // Invoke with a null argument array suits a delegate with no parameters. A false
                // result leaves the buffer rows with Status 0.
                if (!Convert.ToBoolean(dDel.Method.Invoke(dDel.Target, oPar)))
                {
                    UnLockRecord(ref xCon, 99, 1);
                    k.ZerujKursor(this);
                    k = null;
                    return;
                }

                // Status 1 takes the rows out of every Status = 0 query, so the refill in
                // ZapisDane drops them from the grid.
                foreach (Janus.Windows.GridEX.GridEXRow dr in drCol)
                {
                    DataRowView r = (DataRowView)dr.DataRow;
                    r.BeginEdit();
                    r[ "Status" ] = 1;
                    r.EndEdit();
                }

                // If saving fails, Save is re-enabled so the Status change can be saved later or
                // is flagged on close.
                if (!ZapisDane())
                {
                    cmd_Zapisz.Enabled = true;
                    UnLockRecord(ref xCon, 99, 1);
                    k.ZerujKursor(this);
                    k = null;
                    return;
                }

                gridEX1.Refresh();
                cmd_Zapisz.Enabled = false;

                // This is the normal-path release, after the save and before the success message.
                UnLockRecord(ref xCon, 99, 1);
                k.ZerujKursor(this);
                k = null;

                MessageBox.Show("Operacja wykonana prawidłowo!", "Bufor wyciągów bankowych...", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception er)
            {
                // Reached by exceptions thrown outside PrzepiszDoTblWyciagi, for example from
                // BeginTransaction, Commit or the delegate. The transaction is not rolled back
                // here.
                UnLockRecord(ref xCon, 99, 1);
                MessageBox.Show("Podczas operacji napotkano błędy: " + er.Message);
            }
        }

        #region PrzepiszDoTblWyciagi
        /// <summary>
        /// Copies one buffer row into tbl_Wyciagi, once for each non-empty SzablonFK1..3 of its
        /// operation, all inside sTr. Example: an operation with SzablonFK1 = 5, SzablonFK2 empty
        /// and SzablonFK3 = 7 gives two inserts, with IdSzablonuFK set to 5 and 7. It returns false
        /// and shows the error on any exception. An operation id not found in Operacje inserts
        /// nothing and still returns true.
        /// </summary>
        private bool PrzepiszDoTblWyciagi(DataRowView Dr, SqlTransaction sTr)
        {
            Boolean rt = true;

            try
            {
                string sSql = "";

                // INSERT…SELECT from tbl_MapowanieKont. Konto, id, idSystem and DokumentFK come
                // from the mapping row whose id is the buffer's IdKonta. When no mapping row
                // matches, zero rows are inserted and no error is raised. Waluta is always 'PLN'.
                // Etap goes to XE, IdKontrahent to XK, the template to IdSzablonuFK and Znak to
                // Przychod.
                sSql = "INSERT INTO [dbo].[tbl_Wyciagi] \n" +
                "            ([Kontrahent] \n" +
                "            ,[Szczegoly] \n" +
                "            ,[Kwota] \n" +
                "            ,[Waluta] \n" +
                "            ,[IDZapisu] \n" +
                "            ,[IDTransakcjiFK] \n" +
                "            ,[KontoFirmy] \n" +
                "            ,[IDMapowaniaKonta] \n" +
                "            ,[IDSystemuBankowego] \n" +
                "            ,[NrWyciagu] \n" +
                "            ,[KontoBankoweKontrahenta] \n" +
                "            ,[DataWyciagu] \n" +
                "            ,[SeriaDokumentuFK] \n" +
                "            ,[Status] \n" +
                "            ,[Wczytal] \n" +
                "            ,[DataWczytania] \n" +
                "            ,[WczytalFK] \n" +
                "            ,[DataWczytaniaFK] \n" +
                "            ,[XE] \n" +
                "            ,[XK] \n" +
                "            ,[IdSzablonuFK] \n" +
                "            ,[XS] \n" +
                "            ,[DodValue] \n" +
                "            ,[Przychod] \n" +
                "            ,[Dodatkowe]) \n" +
                "      Select \n" +
                "            @Kontrahent \n" +
                "            ,@Szczegoly \n" +
                "            ,@Kwota \n" +
                "            ,'PLN' \n" +
                "            ,0 \n" +
                "            ,0 \n" +
                "            ,Konto \n" +
                "            ,id \n" +
                "            ,idSystem \n" +
                "            ,@NrWyciagu \n" +
                "            ,'' \n" +
                "            ,@DataWyciagu \n" +
                "            ,DokumentFK \n" +
                "            ,0 \n" +
                "            ,1 \n" +
                "            ,getdate() \n" +
                "            ,'' \n" +
                "            ,null \n" +
                "            ,@Etap \n" +
                "            ,@IdKontrahent \n" +
                "            , @FKF \n" +
                "            ,0 \n" +
                "           ,0 \n" +
                "            ,@Znak \n" +
                "            ,'Dodatkowe' from tbl_MapowanieKont where id = @IdKonta";

                SqlCommand sCom = new SqlCommand();
                // The command must carry the transaction, because a connection with an open
                // transaction rejects commands that are not enlisted in it.
                sCom.Transaction = sTr;
                sCom.Connection = xCon;
                sCom.CommandText = sSql;

                // When no contractor is picked, the payer name Wplacajacy is stored as Kontrahent.
                sCom.Parameters.AddWithValue("@Kontrahent", (Dr["Kontrahent"].ToString() == "" ? Dr["Wplacajacy"].ToString() : Dr["Kontrahent"].ToString()));
                sCom.Parameters.AddWithValue("@Szczegoly", Dr["Opis"].ToString());
                sCom.Parameters.AddWithValue("@Kwota", Dr["Kwota"]);
                sCom.Parameters.AddWithValue("@NrWyciagu", Dr["NumerWyciagu"].ToString());
                sCom.Parameters.AddWithValue("@DataWyciagu", Dr["DataWyciagu"]);
                sCom.Parameters.AddWithValue("@Etap", Dr["Etap"]);
                // An empty IdKontrahent is sent as -1 instead of DBNull.
                sCom.Parameters.AddWithValue("@IdKontrahent", (Dr["IdKontrahent"].ToString() == "" ? (object)(-1) : Dr["IdKontrahent"]));
                // This is only a placeholder. Each insert below overwrites it with one template
                // value.
                sCom.Parameters.AddWithValue("@FKF", DBNull.Value);
                sCom.Parameters.AddWithValue("@Znak", Dr["Znak"]);
                sCom.Parameters.AddWithValue("@IdKonta", Dr["IdKonta"].ToString());

                /* wczytywanie listy na podstawie danych bufora */
                System.Data.DataRow[] DaRo = Ds.Tables[ "Operacje" ].Select("Id=" + Dr["Operacja"].ToString());
                
                /* sprawdzanie czy w buforze wybrano operacje */
                if( DaRo.Length != 0 )
                {
                    /* pobranie wartosci szablonu1 */
                    Object FKF = null;
                    // A DataRow returns DBNull, not null, for an empty field. DBNull.ToString() is
                    // "", so the inner check below is what skips a missing template.
                    FKF = DaRo[ 0 ][ "SzablonFK1" ];

                    /* sprawdzanie czy szablon nie jest pusty */
                    if( FKF != null )
                    {
                        /* sprawdzanie czy lancuch nie jest pusty */
                        if( FKF.ToString() != "" )
                        {
                            /* wykonywanie funkcji */
                            sCom.Parameters[ "@FKF" ].Value = FKF;
                            // The same command runs once for each template. Only @FKF changes
                            // between runs, so the rows differ only in IdSzablonuFK.
                            sCom.ExecuteNonQuery();
                        }
                    }

                    /* pobranie wartosci szablonu2 */
                    FKF = DaRo[ 0 ][ "SzablonFK2" ];

                    /* sprawdzanie czy szablon nie jest pusty */
                    if( FKF != null )
                    {
                        /* sprawdzanie czy lancuch nie jest pusty */
                        if( FKF.ToString() != "" )
                        {
                            /* wykonywanie funkcji */
                            sCom.Parameters[ "@FKF" ].Value = FKF;
                            sCom.ExecuteNonQuery();
                        }
                    }

                    /* pobranie wartosci szablonu3 */
                    FKF = DaRo[ 0 ][ "SzablonFK3" ];

                    /* sprawdzanie czy szablon nie jest pusty */
                    if( FKF != null )
                    {
                        /* sprawdzanie czy lancuch nie jest pusty */
                        if( FKF.ToString() != "" )
                        {
                            /* wykonywanie funkcji */
                            sCom.Parameters[ "@FKF" ].Value = FKF;
                            sCom.ExecuteNonQuery();
                        }
                    }
                }

            }
            catch (Exception e)
            {
                // The message is shown here. The caller only rolls back and releases the lock.
                rt = false;
                MessageBox.Show("Podczas operacji napotkano błąd: " + e.Message, "Bufor wyciągów....", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

            return rt;
        }
        #endregion

        #region frm_BuforPrzelewow_FormClosing

        /// <summary>
        /// When Save is enabled, it asks whether to save. Answering No returns straight away, and a
        /// failed save cancels the close. The xCon cleanup at the end runs when nothing was pending
        /// or the save succeeded.
        /// </summary>
        private void frm_BuforPrzelewow_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (cmd_Zapisz.Enabled)
            {
                if (MessageBox.Show("Istnieją niezapisane rekordy. Czy zapisać?", "Zamykanie okna...", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) return;

                Kursorek2 k = new TalveTec.Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);

                // Cancelling keeps the form open with its data, so the user can fix the rows and
                // try again.
                if (!ZapisDane())
                {
                    e.Cancel = true;
                    k.ZerujKursor(this);
                    k = null;

                    return;
               }

                k.ZerujKursor(this);
                k = null;
            }

            // Close errors are ignored so they cannot block the window from closing.
            try
            {
                xCon.Close();
                xCon.Dispose();
                xCon = null;
            }
            catch
            { }
        }

        #endregion

        #region gridEX1_FormattingRow

        /// <summary>
        /// Shows image 1 of imageList1 in the Blad cell of rows whose Blad is true, and no image
        /// when it is false.
        /// </summary>
        private void gridEX1_FormattingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
        {
            if (e.Row.RowType == Janus.Windows.GridEX.RowType.Record)
            {
                // A null or DBNull Blad leaves the cell as it is. The cast below would throw on
                // DBNull.
                if (e.Row.Cells["Blad"].Value == null || e.Row.Cells["Blad"].Value is DBNull) return;

                if ((bool)e.Row.Cells["Blad"].Value)
                {
                    e.Row.Cells["Blad"].ImageIndex = 1;
                }
                else
                {
                    e.Row.Cells["Blad"].ImageIndex = -1;
                }
            }
        }
        #endregion
        
        #region gridEX1_RowDoubleClick

        /// <summary>
        /// Shows the row's OpisBledu text in a message box, so the user can read the error behind
        /// the Blad icon.
        /// </summary>
        private void gridEX1_RowDoubleClick(object sender, Janus.Windows.GridEX.RowActionEventArgs e)
        {
            Janus.Windows.GridEX.GridEXRow r = e.Row;

            // Convert.ToString turns null and DBNull into "", so rows without an error text show
            // nothing.
            string s = Convert.ToString(r.Cells[ "OpisBledu" ].Value);

            if (s != "") MessageBox.Show(s);
        }

        #endregion

        #region mnu_Etapy_Click

        /// <summary>
        /// The stage editor is modal. It gets OdswiezEtapy as its refresh callback, so the Etap
        /// value list follows its changes.
        /// </summary>
        private void mnu_Etapy_Click(object sender, EventArgs e)
        {
            RefreshData rd = new RefreshData(OdswiezEtapy);
            frm_Etapy f = new frm_Etapy(CurrCnnStr, rd);
            f.ShowDialog();
        }
        #endregion

        #region mnu_Operacje_Click

        /// <summary>
        /// Like mnu_Etapy_Click, but for operations, through OdswiezOperacje.
        /// </summary>
        private void mnu_Operacje_Click(object sender, EventArgs e)
        {
            RefreshData rd = new RefreshData(OdswiezOperacje);
            frm_Operacje f = new frm_Operacje(CurrCnnStr, rd);
            f.ShowDialog();
        }

        #endregion

        #region mnu_Procesy_Click

        /// <summary>
        /// Opens frm_Pliki modally with the main connection string. Nothing is reloaded here
        /// afterwards.
        /// </summary>
        private void mnu_Procesy_Click(object sender, EventArgs e)
        {
            frm_Pliki p = new frm_Pliki(CurrCnnStr);
            p.ShowDialog();
        }

        #endregion

        #region mnu_BazaWspolna_Click

        /// <summary>
        /// Opens frm_Dolaczanie_surowa modally. Nothing is refreshed afterwards.
        /// </summary>
        private void mnu_BazaWspolna_Click(object sender, EventArgs e)
        {
            frm_Dolaczanie_surowa p = new frm_Dolaczanie_surowa(CurrCnnStr);
            p.ShowDialog();
            p = null;
        }

        #endregion

        #region mnu_KontoSI_Click

        /// <summary>
        /// Opens frm_KontoSI modally with the main connection string.
        /// </summary>
        private void mnu_KontoSI_Click(object sender, EventArgs e)
        {
            frm_KontoSI p = new frm_KontoSI(CurrCnnStr);
            p.ShowDialog();
        }

        #endregion

        #region mnu_KontoOperacja_Click

        /// <summary>
        /// The designer hides this menu item, so this handler runs only if the item is made
        /// visible.
        /// </summary>
        private void mnu_KontoOperacja_Click(object sender, EventArgs e)
        {
            frm_KontoOperacja p = new frm_KontoOperacja(CurrCnnStr);
            p.ShowDialog();
        }

        #endregion

        #region cmb_Filtr_Click

        /// <summary>
        /// Reloads the filter entries each time the combo is clicked, so accounts that newly appear
        /// in the buffer show up.
        /// </summary>
        private void cmb_Filtr_Click(object sender, EventArgs e)
        {
            ZaladujDaneFiltra();
        }

        #endregion

        #region ZaladujDaneFiltra

        /// <summary>
        /// Fills the Filtr table and binds it to cmb_Filtr with id as the value and
        /// OdpowiednikTekstowy as the text. Errors are swallowed, so the combo keeps whatever list
        /// it had before.
        /// </summary>
        private void ZaladujDaneFiltra()
        {
            // The union gives three kinds of entry, sorted by Typ. First comes the blank entry
            // with id 0 (Typ 0), then the mapped accounts that have active buffer rows (Typ 1),
            // then 'Wszystko' with id -1 (Typ 2). These ids are the values tested by ZapisDane and
            // cmb_Filtr_ValueChanged.
            string sSql = "select  " +
                        "	* " + 
                        "from " +
                        "( " +
                        "	select  " +
                        "		Id,  " +
                        "		Konto,  " +
                        "		OdpowiednikTekstowy , " +
                        "		1 as Typ " +
                        "	from  " +
                        "		tbl_MapowanieKont  " +
                        "	where  " +
                        "		id in (select distinct idkonta from tbl_BuforWyciagow where akt = 1) and Akt = 1 " +
                        "	union " +
                        "	select " +
                        "		0, " +
                        "		'', " +
                        "		'', " +
                        "		0 " +
                        "	union " +
                        "	select " +
                        "		-1, " +
                        "		'Wszystko', " +
                        "		'Wszystko', " +
                        "		2 " +
                        ") x " +
                        " order by  " +
                        "	Typ asc ";

            // The adapter is disposed in finally even if the fill fails.
            SqlDataAdapter sDa = new SqlDataAdapter(sSql, CurrCnnStr);

            try
            {
                // Clearing before the fill stops the entries from doubling on every click.
                if (Ds.Tables[ "Filtr" ] != null)
                {
                    Ds.Tables[ "Filtr" ].Rows.Clear();
                }

                sDa.Fill(Ds, "Filtr");
                cmb_Filtr.DataSource = Ds.Tables[ "Filtr" ].DefaultView;
                // Setting DataSource on every reload can raise ValueChanged, which reloads the
                // grid.
                cmb_Filtr.ValueMember = "id";
                cmb_Filtr.DisplayMember = "OdpowiednikTekstowy";
            }
            catch
            { }
            finally
            {
                sDa.Dispose();
            }
        }
        #endregion

        #region cmb_Filtr_ValueChanged

        /// <summary>
        /// Reloads Bufor and Operacje for the chosen filter entry and rebuilds the Operacja value
        /// list. Unsaved grid edits are dropped when Bufor is cleared. Errors show their message.
        /// </summary>
        private void cmb_Filtr_ValueChanged(object sender, EventArgs e)
        {
            string f = cmb_Filtr.Value.ToString();

            SqlDataAdapter iDa = null;

            try
            {
                if (Ds.Tables[ "Bufor" ] != null)
                {
                    Ds.Tables[ "Bufor" ].Rows.Clear();
                }

                string s = "";
                string o = "";

                // Value "0" is the blank entry, "-1" is 'Wszystko', and any other value is treated
                // as an account id for @IdKonta.
                if (f == "0")
                {
                    s = "select b.*, sign(isnull(b.strona, b.kwota)) as Znak from tbl_BuforWyciagow b where b.Status = 0 and b.id = -1";
                    o = "select * from tbl_OperacjeEvvania where id = -1";

                }
                if (f == "-1")
                {
                    s = "select b.*, sign(isnull(b.strona, b.kwota)) as Znak from tbl_BuforWyciagow b where b.Status = 0 ";
                    o = "select * from tbl_OperacjeEvvania where akt = 1 order by Operacja";
                }
                if (f != "-1" && f != "0")
                {
                    s = "select b.*, sign(isnull(b.strona, b.kwota)) as Znak from tbl_BuforWyciagow b where  b.Status = 0 and b.idKonta = @IdKonta";
                    // For one account, only operations linked to it in tbl_KontoOperacjaEvvania
                    // are loaded. For the blank entry, no operations are loaded. The Operacja
                    // value list is rebuilt from this, so a row whose operation is not in the list
                    // shows no name.
                    o = "select distinct o.* from tbl_OperacjeEvvania o inner join tbl_KontoOperacjaEvvania r on r.operacja = o.id and r.akt = 1 where o.akt = 1 and r.konto = @IdKonta order by o.Operacja";
                }

                iDa = new SqlDataAdapter(s, CurrCnnStr);
                // The parameter stays on the SelectCommand, so the operations query below can use
                // the same @IdKonta after its CommandText is swapped.
                iDa.SelectCommand.Parameters.AddWithValue("@IdKonta", f);
                iDa.Fill(Ds, "Bufor");

                // The Bufor rows are loaded first, then the operations. Until the value list is
                // rebuilt, the grid may show ids without names.
                iDa.SelectCommand.CommandText = o;

                // Operacje is cleared and refilled in place. Its rows also feed
                // ZaladujMenuOperacje and PrzepiszDoTblWyciagi.
                if( Ds.Tables[ "Operacje" ] != null )
                { 
                    Ds.Tables[ "Operacje" ].Rows.Clear();
                }
                
                iDa.Fill(Ds, "Operacje");

                // The value list is rebuilt from the reduced operation set, which limits the names
                // available in the Operacja column.
                Janus.Windows.GridEX.GridEXColumn xCol = gridEX1.RootTable.Columns[ "Operacja" ];
                xCol.HasValueList = true;

                Janus.Windows.GridEX.GridEXValueListItemCollection col = xCol.ValueList;
                col.PopulateValueList(Ds.Tables[ "Operacje" ].DefaultView, "Id", "Operacja");

                gridEX1.Refresh();
            }
            catch( Exception er )
            {
                MessageBox.Show("Podczas pobierania danych wystąpiły błędy: "+er.Message, "Okno bufora dokumentów....", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {
                iDa.Dispose();
                iDa = null;
            }
        }
        #endregion

        #region gridEX1_SelectionChanged

        /// <summary>
        /// Keeps check marks equal to the selection. Usun and Generuj act on GetCheckedRows, so the
        /// selected records are the ones processed.
        /// </summary>
        private void gridEX1_SelectionChanged(object sender, EventArgs e)
        {
            // Every row is unchecked first, so rows that leave the selection lose their mark.
            foreach( Janus.Windows.GridEX.GridEXRow rInner in gridEX1.GetRows() )
            {
                rInner.IsChecked = false;
            }

            // Only Record rows get a check, so group or other non-data rows in the selection are
            // skipped.
            foreach( Janus.Windows.GridEX.GridEXSelectedItem r in gridEX1.SelectedItems )
            {
                if( r.GetRow().RowType == Janus.Windows.GridEX.RowType.Record )
                    r.GetRow().IsChecked = true;
            }
        }
        #endregion

        #region ZaladujMenuOperacje

        /// <summary>
        /// Fills the right-click menu with one item per row of the Operacje table, the first time
        /// it is empty. Each item's Tag holds the operation Id as text, and a click goes to
        /// WywolanieMnu_Operations.
        /// </summary>
        private void ZaladujMenuOperacje()
        {

            Kursorek2 k = new TalveTec.Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);

            // Items are built only when the menu is empty. After that the same items are reused
            // even if Operacje has been reloaded by the filter.
            if (mnu_Operations.Items.Count == 0)
            {
                mnu_Operations.Items.Clear();

                System.Data.DataRow[] dr = Ds.Tables[ "Operacje" ].Select();

                foreach( System.Data.DataRow d in dr )
                {
                    // Items.Add(string) returns a ToolStripMenuItem, which WywolanieMnu_Operations
                    // casts the sender back to.
                    ToolStripItem ts = mnu_Operations.Items.Add( d[ "Operacja" ].ToString() );
                    ts.Click += new System.EventHandler( WywolanieMnu_Operations );
                    ts.Tag = d[ "Id" ].ToString();
                }
                dr = null;
            }

            k.ZerujKursor(this);
            k = null;

        }

        #endregion

        #region WywolanieMnu_Operations

        /// <summary>
        /// Sets the clicked operation's Id on every selected grid row through the underlying
        /// DataRow, then enables Save. The change reaches the database only on the next ZapisDane.
        /// </summary>
        private void WywolanieMnu_Operations(object sender, EventArgs e)
        {
            ToolStripMenuItem ts = (ToolStripMenuItem)sender;
            // The Tag was stored as the Id's string form, so Convert.ToInt32 turns it back into
            // the int value.
            int iIdOperacji = Convert.ToInt32(ts.Tag);

            foreach (Janus.Windows.GridEX.GridEXSelectedItem i in gridEX1.SelectedItems)
            {
                Janus.Windows.GridEX.GridEXRow r = i.GetRow();
                DataRowView dr = (DataRowView)r.DataRow;
                System.Data.DataRow rInner = dr.Row;

                // The value is written to the DataRow directly rather than through the grid cell,
                // so CellValueChanged does not fire. The explicit enable below keeps Save in step.
                rInner[ "Operacja" ] = iIdOperacji;
            }


            cmd_Zapisz.Enabled = true;
        }

        #endregion

        #region gridEX1_MouseDown

        /// <summary>
        /// A right click builds or reuses the operations menu and opens it at the pointer.
        /// </summary>
        private void gridEX1_MouseDown(object sender, MouseEventArgs e)
        {

            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                ZaladujMenuOperacje();
                // MouseEventArgs coordinates are relative to gridEX1, which is the control the
                // menu is shown against.
                Point p = new Point(e.X, e.Y);
                this.mnu_Operations.Show(this.gridEX1, p);
            }
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Disposes the designer's component container, which owns imageList1 and both context
        /// menus.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Designer

        /// <summary>
        /// Designer-built layout. A fixed 45-pixel top panel holds the buttons and the filter
        /// combo, and the grid fills the panel below. The grid allows multiple selection and uses
        /// imageList1 for the Blad icon. The handlers used above are wired up here. cmd_Zapisz
        /// starts disabled, and the mnu_KontoOperacja menu item starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Janus.Windows.GridEX.GridEXLayout cmb_Filtr_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_BuforPrzelewow));
            Janus.Windows.GridEX.GridEXLayout gridEX1_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel1 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
            this.P_Czysty = new System.Windows.Forms.Panel();
            this.Splitter_Glowny = new System.Windows.Forms.SplitContainer();
            this.cmb_Filtr = new Janus.Windows.GridEX.EditControls.MultiColumnCombo();
            this.label2 = new System.Windows.Forms.Label();
            this.cmd_Konfiguracja = new Janus.Windows.EditControls.UIButton();
            this.cmd_Generuj = new Janus.Windows.EditControls.UIButton();
            this.cmd_Zapisz = new Janus.Windows.EditControls.UIButton();
            this.cmd_Usun = new Janus.Windows.EditControls.UIButton();
            this.gridEX1 = new Janus.Windows.GridEX.GridEX();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.StatusBar = new Janus.Windows.UI.StatusBar.UIStatusBar();
            this.mnu_Konfiguracja = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnu_Etapy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Operacje = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_BazaWspolna = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Procesy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_KontoSI = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_KontoOperacja = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Operations = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.P_Czysty.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Splitter_Glowny)).BeginInit();
            this.Splitter_Glowny.Panel1.SuspendLayout();
            this.Splitter_Glowny.Panel2.SuspendLayout();
            this.Splitter_Glowny.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_Filtr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).BeginInit();
            this.mnu_Konfiguracja.SuspendLayout();
            this.SuspendLayout();
            // 
            // P_Czysty
            // 
            this.P_Czysty.BackColor = System.Drawing.SystemColors.Window;
            this.P_Czysty.Controls.Add(this.Splitter_Glowny);
            this.P_Czysty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P_Czysty.Location = new System.Drawing.Point(0, 0);
            this.P_Czysty.Name = "P_Czysty";
            this.P_Czysty.Size = new System.Drawing.Size(1161, 413);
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
            this.Splitter_Glowny.Panel1.Controls.Add(this.cmb_Filtr);
            this.Splitter_Glowny.Panel1.Controls.Add(this.label2);
            this.Splitter_Glowny.Panel1.Controls.Add(this.cmd_Konfiguracja);
            this.Splitter_Glowny.Panel1.Controls.Add(this.cmd_Generuj);
            this.Splitter_Glowny.Panel1.Controls.Add(this.cmd_Zapisz);
            this.Splitter_Glowny.Panel1.Controls.Add(this.cmd_Usun);
            // 
            // Splitter_Glowny.Panel2
            // 
            this.Splitter_Glowny.Panel2.BackColor = System.Drawing.SystemColors.Window;
            this.Splitter_Glowny.Panel2.Controls.Add(this.gridEX1);
            this.Splitter_Glowny.Size = new System.Drawing.Size(1161, 413);
            this.Splitter_Glowny.SplitterDistance = 45;
            this.Splitter_Glowny.TabIndex = 0;
            // 
            // cmb_Filtr
            // 
            this.cmb_Filtr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmb_Filtr.ComboStyle = Janus.Windows.GridEX.ComboStyle.DropDownList;
            cmb_Filtr_DesignTimeLayout.LayoutString = resources.GetString("cmb_Filtr_DesignTimeLayout.LayoutString");
            this.cmb_Filtr.DesignTimeLayout = cmb_Filtr_DesignTimeLayout;
            this.cmb_Filtr.Location = new System.Drawing.Point(298, 15);
            this.cmb_Filtr.Name = "cmb_Filtr";
            this.cmb_Filtr.SelectedIndex = -1;
            this.cmb_Filtr.SelectedItem = null;
            this.cmb_Filtr.Size = new System.Drawing.Size(587, 20);
            this.cmb_Filtr.TabIndex = 124;
            this.cmb_Filtr.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.cmb_Filtr.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.cmb_Filtr.ValueChanged += new System.EventHandler(this.cmb_Filtr_ValueChanged);
            this.cmb_Filtr.Click += new System.EventHandler(this.cmb_Filtr_Click);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(267, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 18);
            this.label2.TabIndex = 123;
            this.label2.Text = "Filtr";
            // 
            // cmd_Konfiguracja
            // 
            this.cmd_Konfiguracja.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Konfiguracja.Image")));
            this.cmd_Konfiguracja.Location = new System.Drawing.Point(122, 12);
            this.cmd_Konfiguracja.Name = "cmd_Konfiguracja";
            this.cmd_Konfiguracja.Size = new System.Drawing.Size(125, 24);
            this.cmd_Konfiguracja.TabIndex = 21;
            this.cmd_Konfiguracja.Text = "&Konfiguracja";
            this.cmd_Konfiguracja.ToolTipText = "Otwiera menu konfiguracji";
            this.cmd_Konfiguracja.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            this.cmd_Konfiguracja.Click += new System.EventHandler(this.cmd_Konfiguracja_Click);
            // 
            // cmd_Generuj
            // 
            this.cmd_Generuj.DisabledImageIndex = 9;
            this.cmd_Generuj.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Generuj.Image")));
            this.cmd_Generuj.Location = new System.Drawing.Point(12, 12);
            this.cmd_Generuj.Name = "cmd_Generuj";
            this.cmd_Generuj.Size = new System.Drawing.Size(104, 24);
            this.cmd_Generuj.TabIndex = 19;
            this.cmd_Generuj.Text = "&Generuj";
            this.cmd_Generuj.ToolTipText = "Generuje wyciągi bankowe ";
            this.cmd_Generuj.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            this.cmd_Generuj.Click += new System.EventHandler(this.cmd_Generuj_Click);
            // 
            // cmd_Zapisz
            // 
            this.cmd_Zapisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Zapisz.BackColor = System.Drawing.SystemColors.Window;
            this.cmd_Zapisz.Enabled = false;
            this.cmd_Zapisz.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Zapisz.Image")));
            this.cmd_Zapisz.Location = new System.Drawing.Point(1061, 12);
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
            this.cmd_Usun.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Usun.Image")));
            this.cmd_Usun.Location = new System.Drawing.Point(951, 12);
            this.cmd_Usun.Name = "cmd_Usun";
            this.cmd_Usun.Size = new System.Drawing.Size(104, 24);
            this.cmd_Usun.TabIndex = 17;
            this.cmd_Usun.Text = "&Usuń";
            this.cmd_Usun.ToolTipText = "Usuwa frazę";
            this.cmd_Usun.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            this.cmd_Usun.Click += new System.EventHandler(this.cmd_Usun_Click);
            // 
            // gridEX1
            // 
            this.gridEX1.AllowColumnDrag = false;
            this.gridEX1.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.True;
            this.gridEX1.BorderStyle = Janus.Windows.GridEX.BorderStyle.NoBorders;
            this.gridEX1.CardHeaders = false;
            this.gridEX1.ColumnAutoResize = true;
            gridEX1_DesignTimeLayout.LayoutString = resources.GetString("gridEX1_DesignTimeLayout.LayoutString");
            this.gridEX1.DesignTimeLayout = gridEX1_DesignTimeLayout;
            this.gridEX1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEX1.DynamicFiltering = true;
            this.gridEX1.FilterMode = Janus.Windows.GridEX.FilterMode.Automatic;
            this.gridEX1.FilterRowFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridEX1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.gridEX1.GroupByBoxVisible = false;
            this.gridEX1.GroupRowVisualStyle = Janus.Windows.GridEX.GroupRowVisualStyle.Office2007;
            this.gridEX1.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
            this.gridEX1.ImageList = this.imageList1;
            this.gridEX1.Location = new System.Drawing.Point(0, 0);
            this.gridEX1.Name = "gridEX1";
            this.gridEX1.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
            this.gridEX1.Size = new System.Drawing.Size(1161, 364);
            this.gridEX1.TabIndex = 10;
            this.gridEX1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.gridEX1.RowDoubleClick += new Janus.Windows.GridEX.RowActionEventHandler(this.gridEX1_RowDoubleClick);
            this.gridEX1.CellValueChanged += new Janus.Windows.GridEX.ColumnActionEventHandler(this.gridEX1_CellValueChanged);
            this.gridEX1.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridEX1_FormattingRow);
            this.gridEX1.ColumnButtonClick += new Janus.Windows.GridEX.ColumnActionEventHandler(this.gridEX1_ColumnButtonClick);
            this.gridEX1.SelectionChanged += new System.EventHandler(this.gridEX1_SelectionChanged);
            this.gridEX1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridEX1_MouseDown);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "W95MBX01.ICO");
            this.imageList1.Images.SetKeyName(1, "znacznik.ico");
            // 
            // StatusBar
            // 
            this.StatusBar.Location = new System.Drawing.Point(0, 390);
            this.StatusBar.Name = "StatusBar";
            uiStatusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            uiStatusBarPanel1.BorderColor = System.Drawing.Color.Empty;
            uiStatusBarPanel1.Key = "";
            uiStatusBarPanel1.PanelType = Janus.Windows.UI.StatusBar.StatusBarPanelType.Text;
            uiStatusBarPanel1.ProgressBarValue = 0;
            uiStatusBarPanel1.Width = 1140;
            this.StatusBar.Panels.AddRange(new Janus.Windows.UI.StatusBar.UIStatusBarPanel[] {
            uiStatusBarPanel1});
            this.StatusBar.PanelsBorderColor = System.Drawing.SystemColors.ControlDark;
            this.StatusBar.Size = new System.Drawing.Size(1161, 23);
            this.StatusBar.TabIndex = 1;
            this.StatusBar.Visible = false;
            // 
            // mnu_Konfiguracja
            // 
            this.mnu_Konfiguracja.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_Etapy,
            this.mnu_Operacje,
            this.mnu_BazaWspolna,
            this.mnu_Procesy,
            this.mnu_KontoSI,
            this.mnu_KontoOperacja});
            this.mnu_Konfiguracja.Name = "mnu_Konfiguracja";
            this.mnu_Konfiguracja.Size = new System.Drawing.Size(173, 136);
            // 
            // mnu_Etapy
            // 
            this.mnu_Etapy.Image = ((System.Drawing.Image)(resources.GetObject("mnu_Etapy.Image")));
            this.mnu_Etapy.Name = "mnu_Etapy";
            this.mnu_Etapy.Size = new System.Drawing.Size(172, 22);
            this.mnu_Etapy.Text = "Etapy";
            this.mnu_Etapy.Click += new System.EventHandler(this.mnu_Etapy_Click);
            // 
            // mnu_Operacje
            // 
            this.mnu_Operacje.Image = ((System.Drawing.Image)(resources.GetObject("mnu_Operacje.Image")));
            this.mnu_Operacje.Name = "mnu_Operacje";
            this.mnu_Operacje.Size = new System.Drawing.Size(172, 22);
            this.mnu_Operacje.Text = "Operacje";
            this.mnu_Operacje.Click += new System.EventHandler(this.mnu_Operacje_Click);
            // 
            // mnu_BazaWspolna
            // 
            this.mnu_BazaWspolna.Image = ((System.Drawing.Image)(resources.GetObject("mnu_BazaWspolna.Image")));
            this.mnu_BazaWspolna.Name = "mnu_BazaWspolna";
            this.mnu_BazaWspolna.Size = new System.Drawing.Size(172, 22);
            this.mnu_BazaWspolna.Text = "Baza wspólna";
            this.mnu_BazaWspolna.Click += new System.EventHandler(this.mnu_BazaWspolna_Click);
            // 
            // mnu_Procesy
            // 
            this.mnu_Procesy.Image = ((System.Drawing.Image)(resources.GetObject("mnu_Procesy.Image")));
            this.mnu_Procesy.Name = "mnu_Procesy";
            this.mnu_Procesy.Size = new System.Drawing.Size(172, 22);
            this.mnu_Procesy.Text = "Procesy";
            this.mnu_Procesy.Click += new System.EventHandler(this.mnu_Procesy_Click);
            // 
            // mnu_KontoSI
            // 
            this.mnu_KontoSI.Image = ((System.Drawing.Image)(resources.GetObject("mnu_KontoSI.Image")));
            this.mnu_KontoSI.Name = "mnu_KontoSI";
            this.mnu_KontoSI.Size = new System.Drawing.Size(172, 22);
            this.mnu_KontoSI.Text = "Konto -> SI";
            this.mnu_KontoSI.Click += new System.EventHandler(this.mnu_KontoSI_Click);
            // 
            // mnu_KontoOperacja
            // 
            this.mnu_KontoOperacja.Image = ((System.Drawing.Image)(resources.GetObject("mnu_KontoOperacja.Image")));
            this.mnu_KontoOperacja.Name = "mnu_KontoOperacja";
            this.mnu_KontoOperacja.Size = new System.Drawing.Size(172, 22);
            this.mnu_KontoOperacja.Text = "Konto -> Operacja";
            this.mnu_KontoOperacja.Visible = false;
            this.mnu_KontoOperacja.Click += new System.EventHandler(this.mnu_KontoOperacja_Click);
            // 
            // mnu_Operations
            // 
            this.mnu_Operations.Name = "mnu_Konfiguracja";
            this.mnu_Operations.Size = new System.Drawing.Size(61, 4);
            // 
            // frm_BuforPrzelewow
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(1161, 413);
            this.Controls.Add(this.StatusBar);
            this.Controls.Add(this.P_Czysty);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(720, 440);
            this.Name = "frm_BuforPrzelewow";
            this.Text = "Bufor wyciągów bankowych...";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frm_BuforPrzelewow_FormClosing);
            this.P_Czysty.ResumeLayout(false);
            this.Splitter_Glowny.Panel1.ResumeLayout(false);
            this.Splitter_Glowny.Panel1.PerformLayout();
            this.Splitter_Glowny.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Splitter_Glowny)).EndInit();
            this.Splitter_Glowny.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmb_Filtr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).EndInit();
            this.mnu_Konfiguracja.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
