/*
 * A Windows Forms window for listing, adding, editing and deleting rows of tbl_SWIFTDefinicje,
 * using a Janus GridEX bound to the DataSet table "SWIFTDefinicje". The constructor registers the
 * window with WelvaNex and loads the table through WypelnijDs. Grid edits mark pending changes by
 * enabling cmd_Zapisz, and that button's Enabled state is the "unsaved" flag read on close. Saving
 * always goes through ZapisDane, which runs Validacja first, then sends added, changed and deleted
 * rows back through one SqlDataAdapter and reloads the table. Deleting a row saves at once.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Janus.Windows.GridEX;

namespace TalveTec
{
    public class frm_SWIFTDefinicje : Form
    {
        private System.Windows.Forms.Panel P_Czysty;
        private System.Windows.Forms.SplitContainer Splitter_Glowny;
        private GridEX gridEX1;
        private Janus.Windows.EditControls.UIButton cmd_Zapisz;
        private Janus.Windows.EditControls.UIButton cmd_Usun;
        private Janus.Windows.EditControls.UIButton cmd_Dodaj;

        /// <summary>
        /// Holds the one table "SWIFTDefinicje" that loading, validation and saving all share. The
        /// grid is bound to it, so the row states kept here (Added, Modified, Deleted) decide which
        /// SQL commands SqlDataAdapter.Update runs.
        /// </summary>
        DataSet Ds = new DataSet();
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Deklaracja funkcji z bibliotek DLL
        public static bool LockWindowUpdate(IntPtr hWndLock) { return true; } // user32 is Windows-only: nothing to lock under Mono
        #endregion Deklaracja funkcji z bibliotek DLL

        public frm_SWIFTDefinicje()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Registers this instance under E_Okna.DefinicjaSWIFT. Dispose removes it with
            // UsunOkno, so the two calls must stay paired.
            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.DefinicjaSWIFT,this);
            // Must follow InitializeComponent, because loading binds data into gridEX1.
            WypelnijDs();
        }

        /// <summary>
        /// Loads all definitions sorted by SWIFT ascending and rebinds the grid. Existing rows are
        /// cleared before Fill, so a repeated load replaces the contents instead of appending to
        /// them. On error, a message is shown and the grid keeps whatever it already held.
        /// </summary>
        private void WypelnijDs()
        {
            // Shows the wait cursor while loading. It is reset in catch before the message box, so
            // the message is not shown under a busy cursor, and reset again in finally.
            Kursorek2 Kursorek = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            SqlDataAdapter Adapter=null;
            try
            {                
                if (Ds.Tables["SWIFTDefinicje"]!=null)
                {
                    Ds.Tables["SWIFTDefinicje"].Rows.Clear();
                }
                Adapter = new SqlDataAdapter("select * from tbl_SWIFTDefinicje order by SWIFT asc", WelvaNex.CurrCnnStr);
                Adapter.Fill(Ds, "SWIFTDefinicje");

                gridEX1.SetDataBinding(Ds, "SWIFTDefinicje");       
                gridEX1.Refresh();
            }
            catch
            {
                Kursorek.ZerujKursor(this);
                MessageBox.Show("Podczas pobierania listy kodów SWIFT wystąpiły błędy!", "Okno SWIFT....", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {
                Adapter.Dispose();
                Adapter = null;
                Kursorek.ZerujKursor(this);
                Kursorek = null;
            }            
        }

        /// <summary>
        /// Turns on the grid's add-new row, moves the current position to row -1 and column 1, and
        /// switches editing on so the user can start typing the new record at once.
        /// </summary>
        private void cmd_Dodaj_Click(object sender, System.EventArgs e)
        {
            gridEX1.RootTable.AllowAddNew=InheritableBoolean.True;
            gridEX1.Row = -1;
            gridEX1.Col = 1;
            gridEX1.DelayEditionOnClick = true;
            gridEX1.AutoEdit = true;
            gridEX1.EditMode = EditMode.EditOn;
            gridEX1.Focus();
        }

        /// <summary>
        /// Add-new is switched off again as soon as a record starts being added, so each click of
        /// Dodaj allows one new row. Enabling Zapisz marks the data as unsaved.
        /// </summary>
        private void gridEX1_AddingRecord(object sender, System.ComponentModel.CancelEventArgs e)
        {
            gridEX1.RootTable.AllowAddNew=InheritableBoolean.False;
            cmd_Zapisz.Enabled=true;
        }

        /// <summary>
        /// Zapisz is disabled only when ZapisDane reports success. After a failed save it stays
        /// enabled, so closing the window still prompts.
        /// </summary>
        private void cmd_Zapisz_Click(object sender, System.EventArgs e)
        {
            gridEX1.RootTable.AllowAddNew = InheritableBoolean.False;
            gridEX1.EditMode = EditMode.EditOff;
            if (ZapisDane())
            {
                cmd_Zapisz.Enabled = false;
            }
        }
        /// <summary>
        /// The current grid edit is committed first (EndEdit, UpdateData) so the DataTable sees the
        /// value still being typed. Select() with no filter returns current rows, so rows already
        /// marked deleted are not checked.
        /// </summary>
        private bool Validacja()
        {
            gridEX1.EditMode = EditMode.EditOff;
            if (gridEX1.CurrentRow != null) gridEX1.CurrentRow.EndEdit();
            gridEX1.UpdateData();
            gridEX1.Refresh();
            
            DataRow[] Result = Ds.Tables["SWIFTDefinicje"].Select();
            foreach (DataRow Wiersz in Result)
            {
                // DBNull.ToString() gives "", so a missing address such as DBNull in AdresBanku2
                // is stored as an empty string rather than NULL.
                if (Wiersz["AdresBanku1"].ToString()=="")
                {
                    Wiersz["AdresBanku1"] = "";
                }    
                if (Wiersz["AdresBanku2"].ToString()=="")
                {
                    Wiersz["AdresBanku2"] = "";
                }    
                if (Wiersz["AdresBanku3"].ToString()=="")
                {
                    Wiersz["AdresBanku3"] = "";
                }    

                // Checks run in the order Kraj, SWIFT, Nazwa banku, row by row. The first empty
                // required field shows its message and stops the save.
                if (Wiersz["KrajBanku"] == null || Wiersz["KrajBanku"].ToString() == "")
                {
                    MessageBox.Show("Pole 'Kraj' nie zostało wypełnione. Zapis nie może być kontynuowany!", "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
                if (Wiersz["SWIFT"].ToString()=="")
                {
                    MessageBox.Show("Pole 'SWIFT' nie zostało wypełnione. Zapis nie może być kontynuowany!", "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
                if (Wiersz["NazwaBanku"].ToString() == "")
                {
                    MessageBox.Show("Pole 'Nazwa banku' nie zostało wypełnione. Zapis nie może być kontynuowany!", "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }

                // For each table row that already has an id, every grid row whose Id cell is empty
                // is compared by SWIFT. For example, a new grid row with SWIFT "X" is rejected
                // when a saved row with id 5 also holds "X". Grid rows with a null Id cell are
                // skipped.
                GridEXRow[] Rows = gridEX1.GetRows();
                foreach (GridEXRow Row in Rows)
                {
                    if (Row.Cells["Id"].Value != null)
                    {
                        if (Row.Cells["Id"].Value.ToString() == "")    //Sprawdzamy nie tylko nowe rekordy, ale takie, które nie zostały jeszcze zapisane (czyli nową wartość SWIFT wpisaną do istniejącego rekordu)
                        {
                            if (Wiersz["id"].ToString() != "")        //Nowy rekord od razu nie ma nadanego id, zatem opuścimy takie rekordy
                            {
                                if (Row.Cells["SWIFT"].Value.ToString()==Wiersz["SWIFT"].ToString())
                                {
                                    MessageBox.Show("Wybrana wartość 'SWIFT' już istnieje. Zapis nie może być kontynuowany!", "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns false without touching the database if validation fails. Otherwise it builds
        /// explicit INSERT, UPDATE and DELETE commands on one connection, applies all pending row
        /// changes and reloads the table.
        /// </summary>
        private bool ZapisDane()
        {
            if (!Validacja()) return false;

            Kursorek2 Kursorek = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            bool Result = false;

            try
            {        
                string Zapytanie="";
                Zapytanie="Select * from tbl_SWIFTDefinicje";
                SqlDataAdapter Adapter = new SqlDataAdapter(Zapytanie,WelvaNex.CurrCnnStr);
                
                SqlConnection con = new SqlConnection(WelvaNex.CurrCnnStr);
                    con.Open();
                SqlCommand cmd = new SqlCommand();
                    cmd.CommandText
=                        "INSERT INTO tbl_SWIFTDefinicje (SWIFT, NazwaBanku, KrajBanku, AdresBanku1, AdresBanku2, AdresBanku3) " +
                        "VALUES (@SWIFT, @NazwaBanku, @KrajBanku, @AdresBanku1, @AdresBanku2, @AdresBanku3)";
                    // Each parameter's source column takes its value from the matching DataRow
                    // column. Size limits what is sent: 50 characters for SWIFT, 2 for KrajBanku,
                    // 250 for the name and addresses.
                    cmd.Parameters.Add(new SqlParameter("@SWIFT", SqlDbType.VarChar,  50, "SWIFT"));
                    cmd.Parameters.Add(new SqlParameter("@NazwaBanku", SqlDbType.VarChar, 250, "NazwaBanku"));
                    cmd.Parameters.Add(new SqlParameter("@KrajBanku", SqlDbType.VarChar,  2, "KrajBanku"));
                    cmd.Parameters.Add(new SqlParameter("@AdresBanku1", SqlDbType.VarChar, 250, "AdresBanku1"));
                    cmd.Parameters.Add(new SqlParameter("@AdresBanku2", SqlDbType.VarChar, 250, "AdresBanku2"));
                    cmd.Parameters.Add(new SqlParameter("@AdresBanku3", SqlDbType.VarChar, 250, "AdresBanku3"));

                    cmd.Connection = con;
                    Adapter.InsertCommand = cmd;

                SqlCommand cmd2 = new SqlCommand();
                    // Id is never written. The row is found by @Original_Id, which reads the
                    // Original version of Id, meaning the value loaded from the database.
                    cmd2.CommandText
=                        "UPDATE  tbl_SWIFTDefinicje  SET SWIFT=@SWIFT, NazwaBanku=@NazwaBanku, KrajBanku=@KrajBanku, AdresBanku1=@AdresBanku1, AdresBanku2=@AdresBanku2, AdresBanku3=@AdresBanku3 " +
                        "WHERE Id = @Original_Id;";
                    cmd2.Parameters.Add(new SqlParameter("@SWIFT", SqlDbType.VarChar, 50, "SWIFT"));
                    cmd2.Parameters.Add(new SqlParameter("@NazwaBanku", SqlDbType.VarChar, 250, "NazwaBanku"));
                    cmd2.Parameters.Add(new SqlParameter("@KrajBanku", SqlDbType.VarChar, 2, "KrajBanku"));
                    cmd2.Parameters.Add(new SqlParameter("@AdresBanku1", SqlDbType.VarChar, 250, "AdresBanku1"));
                    cmd2.Parameters.Add(new SqlParameter("@AdresBanku2", SqlDbType.VarChar, 250, "AdresBanku2"));
                    cmd2.Parameters.Add(new SqlParameter("@AdresBanku3", SqlDbType.VarChar, 250, "AdresBanku3"));
                    cmd2.Parameters.Add(new SqlParameter("@Original_Id", SqlDbType.Int, 4, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Id", DataRowVersion.Original, null));
                    cmd2.Connection = con;
                    Adapter.UpdateCommand = cmd2;

                SqlCommand cmd3 = new SqlCommand();
                    // Rows in tbl_SWIFTPowiazania that point at the definition through IdSWIFT are
                    // deleted first, in the same batch, and then the definition itself.
                    cmd3.CommandText
=                       "Delete from  tbl_SWIFTPowiazania WHERE IdSWIFT = @Original_Id "+
                        "Delete from  tbl_SWIFTDefinicje WHERE Id = @Original_Id;";    
                    cmd3.Parameters.Add(new SqlParameter("@Original_Id", SqlDbType.Int, 4, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Id", DataRowVersion.Original, null));
                    cmd3.Connection = con;
                    Adapter.DeleteCommand = cmd3;

                // Update runs INSERT for Added rows, UPDATE for Modified and DELETE for Deleted.
                // The refill that follows brings in the Ids assigned to new rows, which Validacja
                // needs, because it skips rows with an empty id.
                Adapter.Update(Ds,"SWIFTDefinicje");
                if (Ds.Tables["SWIFTDefinicje"]!=null)
                {
                    Ds.Tables["SWIFTDefinicje"].Rows.Clear();
                }
                Adapter.Fill(Ds,"SWIFTDefinicje");

                cmd.Dispose();
                cmd2.Dispose();
                cmd3.Dispose();

                con.Close();
                con.Dispose();
                Adapter.Dispose();

                Result=true;
            }
            catch (System.Exception e)
            {
                // Any failure leaves Result false, so callers keep Zapisz enabled. The wait cursor
                // is still reset in finally.
                MessageBox.Show("Błąd zapisu definicji SWIFT: "+e.Message);
            }
            finally
            {
                Kursorek.ZerujKursor(this);
                Kursorek = null;
            }
            return Result;
        }

        /// <summary>
        /// Does nothing when no row is current. Otherwise, after confirmation, it marks the
        /// selected row deleted and saves at once. ZapisDane sends every pending change, so other
        /// unsaved edits are written in the same call.
        /// </summary>
        private void cmd_Usun_Click(object sender, System.EventArgs e)
        {
            if (gridEX1.GetRow()==null) {return;}

            //Wyciągamy aktualnie zaznaczony wiersz
            System.Data.DataRowView selRow = (System.Data.DataRowView)gridEX1.GetRow().DataRow;
            
            if (MessageBox.Show("Wybrany rekord zostanie usunięty. Czy kontynuować?","Usuwanie rekordu...",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.No) {return;}

            if (selRow != null) selRow.Delete();
            gridEX1.RootTable.AllowAddNew=InheritableBoolean.False;
            bool Zapisano = ZapisDane();
            
            gridEX1.Refresh();
            // Left enabled when the save failed, so closing the window still asks about unsaved
            // rows after that.
            cmd_Zapisz.Enabled=!Zapisano;
        }
        /// <summary>
        /// Answering No closes the window without saving. Answering Yes saves, and the close is
        /// cancelled only if that save fails.
        /// </summary>
        private void frm_Frazy_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (cmd_Zapisz.Enabled)
            {
                if (MessageBox.Show("Istnieją niezapisane rekordy. Czy zapisać?","Zamykanie okna...",MessageBoxButtons.YesNo,MessageBoxIcon.Warning)==DialogResult.No) {return;}
                if (!ZapisDane())
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Any edited cell marks the data as unsaved, which the close handler checks.
        /// </summary>
        private void gridEX1_CellValueChanged(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
        {
            cmd_Zapisz.Enabled = true;
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }

            // Runs whether or not disposing is true, undoing the registration made in the
            // constructor.
            WelvaNex.UsunOkno(WelvaNex.E_Okna.DefinicjaSWIFT);
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_SWIFTDefinicje));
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
            this.cmd_Zapisz.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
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
            this.cmd_Usun.ToolTipText = "Usuwa definicję SWIFT";
            this.cmd_Usun.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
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
            this.cmd_Dodaj.ToolTipText = "Dodaje nową definicję";
            this.cmd_Dodaj.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.cmd_Dodaj.Click += new System.EventHandler(this.cmd_Dodaj_Click);
            // 
            // gridEX1
            // 
            this.gridEX1.AllowColumnDrag = false;
            this.gridEX1.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.gridEX1.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            this.gridEX1.CardHeaders = false;
            this.gridEX1.ColumnAutoResize = true;
            gridEX1_DesignTimeLayout.LayoutString = resources.GetString("gridEX1_DesignTimeLayout.LayoutString");
            this.gridEX1.DesignTimeLayout = gridEX1_DesignTimeLayout;
            this.gridEX1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEX1.DynamicFiltering = true;
            this.gridEX1.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Default;
            this.gridEX1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.gridEX1.GroupByBoxVisible = false;
            this.gridEX1.GroupRowVisualStyle = Janus.Windows.GridEX.GroupRowVisualStyle.Outlook2003;
            this.gridEX1.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
            this.gridEX1.Location = new System.Drawing.Point(0, 0);
            this.gridEX1.Name = "gridEX1";
            this.gridEX1.Size = new System.Drawing.Size(712, 364);
            this.gridEX1.TabIndex = 10;
            this.gridEX1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.gridEX1.CellValueChanged += new Janus.Windows.GridEX.ColumnActionEventHandler(this.gridEX1_CellValueChanged);
            this.gridEX1.AddingRecord += new System.ComponentModel.CancelEventHandler(this.gridEX1_AddingRecord);
            // 
            // frm_SWIFTDefinicje
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(712, 413);
            this.Controls.Add(this.P_Czysty);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(720, 440);
            this.Name = "frm_SWIFTDefinicje";
            this.Text = "Definicja danych bankowych...";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frm_Frazy_FormClosing);
            this.P_Czysty.ResumeLayout(false);
            this.Splitter_Glowny.Panel1.ResumeLayout(false);
            this.Splitter_Glowny.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Splitter_Glowny)).EndInit();
            this.Splitter_Glowny.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
