/*
 * A currency dictionary window that loads tbl_waluty into the DataSet Ds, binds it to the grid and
 * saves additions, edits and deletions through a SqlDataAdapter. The Save button is enabled by
 * cell edits and disabled after a successful save. Closing the form offers to save pending changes
 * and then invokes the optional callback passed in as param[0]. The window registers itself with
 * WelvaNex when constructed and unregisters in Dispose.
 */
namespace TalveTec;

using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Janus.Windows.EditControls;

using Janus.Windows.GridEX;

public class frm_SlownikWalut : Form
{
    public static bool LockWindowUpdate(IntPtr hWndLock) { return true; } // user32 is Windows-only: nothing to lock under Mono

    private GridEX gridEX1;
    private Panel P_Przyciski;
    private UIButton cmd_Zapisz;
    private UIButton cmd_Usun;
    private UIButton cmd_Dodaj;

    /// <summary>
    /// Holds the delegate passed by the caller. It is invoked on close by reflection with no
    /// arguments, so it must be a Delegate to a parameterless method.
    /// </summary>
    private object wywolanieZwrotne;
    private IContainer components = null;
    private DataSet Ds = new DataSet();

    /// <summary>
    /// Posts progress text to the main window's status panel while the layout and data load. A null
    /// param means no close callback.
    /// </summary>
    public frm_SlownikWalut(object[] param)
    {
        var frm_MainWindow = (frm_MainWindow)WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia);
        frm_MainWindow.UstawPanelStatusu = "Ustalanie parametrów inicjalizacyjnych okna";
        InitializeComponent();
        WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.Waluty, this);
        if (param != null)
        {
            wywolanieZwrotne = param[0];
        }
        frm_MainWindow.UstawPanelStatusu = "Pobieranie listy walut";
        ZaczytajDane();
        ResizeGridEX1();
        frm_MainWindow.UstawPanelStatusu = "Status...";
        frm_MainWindow = null;
    }

    public frm_SlownikWalut()
    {
        InitializeComponent();
        WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.Waluty, this);
        ZaczytajDane();
        ResizeGridEX1();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
            if (components != null)
                components.Dispose();

        WelvaNex.UsunOkno(WelvaNex.E_Okna.Waluty);
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        var gridEX1_DesignTimeLayout = new GridEXLayout();
        var componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(frm_SlownikWalut));
        this.gridEX1 = new Janus.Windows.GridEX.GridEX();
        this.P_Przyciski = new System.Windows.Forms.Panel();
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
        this.gridEX1.BorderStyle = Janus.Windows.GridEX.BorderStyle.RaisedLight3D;
        this.gridEX1.CardHeaders = false;
        gridEX1_DesignTimeLayout.LayoutString = componentResourceManager.GetString("gridEX1_DesignTimeLayout.LayoutString");
        this.gridEX1.DesignTimeLayout = gridEX1_DesignTimeLayout;
        this.gridEX1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.gridEX1.DynamicFiltering = true;
        this.gridEX1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
        this.gridEX1.GroupByBoxVisible = false;
        this.gridEX1.GroupRowVisualStyle = Janus.Windows.GridEX.GroupRowVisualStyle.Office2007;
        this.gridEX1.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
        this.gridEX1.Location = new System.Drawing.Point(0, 40);
        this.gridEX1.Name = "gridEX1";
        this.gridEX1.Size = new System.Drawing.Size(329, 309);
        this.gridEX1.TabIndex = 11;
        this.gridEX1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
        this.gridEX1.CellValueChanged += new Janus.Windows.GridEX.ColumnActionEventHandler(this.gridEX1_CellValueChanged);
        this.gridEX1.CellUpdated += new Janus.Windows.GridEX.ColumnActionEventHandler(this.gridEX1_CellUpdated);
        this.gridEX1.Resize += new System.EventHandler(this.gridEX1_Resize);
        // 
        // P_Przyciski
        // 
        this.P_Przyciski.BackColor = System.Drawing.SystemColors.Window;
        this.P_Przyciski.Controls.Add(this.cmd_Usun);
        this.P_Przyciski.Controls.Add(this.cmd_Dodaj);
        this.P_Przyciski.Controls.Add(this.cmd_Zapisz);
        this.P_Przyciski.Dock = System.Windows.Forms.DockStyle.Top;
        this.P_Przyciski.Location = new System.Drawing.Point(0, 0);
        this.P_Przyciski.Name = "P_Przyciski";
        this.P_Przyciski.Size = new System.Drawing.Size(329, 40);
        this.P_Przyciski.TabIndex = 10;
        // 
        // cmd_Usun
        // 
        this.cmd_Usun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.cmd_Usun.DisabledImageIndex = 9;
        this.cmd_Usun.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("cmd_Usun.Image")));
        this.cmd_Usun.Location = new System.Drawing.Point(121, 8);
        this.cmd_Usun.Name = "cmd_Usun";
        this.cmd_Usun.Size = new System.Drawing.Size(104, 24);
        this.cmd_Usun.TabIndex = 12;
        this.cmd_Usun.Text = "&Usuń";
        this.cmd_Usun.ToolTipText = "Usuwa walutę";
        this.cmd_Usun.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
        this.cmd_Usun.Click += new System.EventHandler(this.cmd_Usun_Click);
        // 
        // cmd_Dodaj
        // 
        this.cmd_Dodaj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.cmd_Dodaj.DisabledImageIndex = 9;
        this.cmd_Dodaj.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("cmd_Dodaj.Image")));
        this.cmd_Dodaj.Location = new System.Drawing.Point(11, 8);
        this.cmd_Dodaj.Name = "cmd_Dodaj";
        this.cmd_Dodaj.Size = new System.Drawing.Size(104, 24);
        this.cmd_Dodaj.TabIndex = 11;
        this.cmd_Dodaj.Text = "&Dodaj";
        this.cmd_Dodaj.ToolTipText = "Dodaje nową walutę";
        this.cmd_Dodaj.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
        this.cmd_Dodaj.Click += new System.EventHandler(this.cmd_Dodaj_Click);
        // 
        // cmd_Zapisz
        // 
        this.cmd_Zapisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.cmd_Zapisz.BackColor = System.Drawing.SystemColors.Window;
        this.cmd_Zapisz.Enabled = false;
        this.cmd_Zapisz.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("cmd_Zapisz.Image")));
        this.cmd_Zapisz.Location = new System.Drawing.Point(231, 8);
        this.cmd_Zapisz.Name = "cmd_Zapisz";
        this.cmd_Zapisz.Size = new System.Drawing.Size(88, 24);
        this.cmd_Zapisz.TabIndex = 9;
        this.cmd_Zapisz.Text = "Zapisz";
        this.cmd_Zapisz.ToolTipText = "Zapisuje ostatnio wprowadzone dane";
        this.cmd_Zapisz.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
        this.cmd_Zapisz.Click += new System.EventHandler(this.cmd_Zapisz_Click);
        // 
        // frm_SlownikWalut
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.ClientSize = new System.Drawing.Size(329, 349);
        this.Controls.Add(this.gridEX1);
        this.Controls.Add(this.P_Przyciski);
        this.Icon = ((System.Drawing.Icon)(componentResourceManager.GetObject("$this.Icon")));
        this.MinimumSize = new System.Drawing.Size(337, 376);
        this.Name = "frm_SlownikWalut";
        this.Text = "Waluty...";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frm_SlownikWalut_FormClosing);
        this.Resize += new System.EventHandler(this.frm_Pracownicy_Resize);
        ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).EndInit();
        this.P_Przyciski.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    private void ResizeGridEX1()
    {
        // Each of the two columns gets half the grid width using integer division: a width of 329
        // gives 164 per column.
        gridEX1.RootTable.Columns["Nazwa"].Width = Convert.ToInt32(gridEX1.Width) / 2;
        gridEX1.RootTable.Columns["Typ Przelewu"].Width = Convert.ToInt32(gridEX1.Width) / 2;
    }

    //Resize
    private void frm_Pracownicy_Resize(object sender, EventArgs e)
    {
        ResizeGridEX1();
    }

    /// <summary>
    /// Clears Ds before filling, so a reload does not duplicate rows. On failure the message is
    /// shown and the grid keeps its previous binding.
    /// </summary>
    private void ZaczytajDane()
    {
        var sql = "";
        sql = "Select * from tbl_waluty order by waluta";
        var sqlDataAdapter = new SqlDataAdapter(sql, WelvaNex.CurrCnnStr);
        try
        {
            Ds.Clear();
            sqlDataAdapter.Fill(Ds, "Waluty");
            gridEX1.DataSource = Ds;
            gridEX1.DataMember = "Waluty";
            gridEX1.Refresh();
        }
        catch (Exception e)
        {
           MessageBox.Show(e.Message);
        }
        finally
        {
            sqlDataAdapter.Dispose();
        }
    }

    private void cmd_Dodaj_Click(object sender, EventArgs e)
    {
        // Re-enables adding new records, which gridEX1_CellUpdated and saving switch off again. It
        // then puts the grid into in-cell editing and focuses it.
        gridEX1.RootTable.AllowAddNew = InheritableBoolean.True;
        gridEX1.Row = -1;
        gridEX1.Col = 1;
        gridEX1.DelayEditionOnClick = true;
        gridEX1.AutoEdit = true;
        gridEX1.EditMode = EditMode.InCell;
        gridEX1.Focus();
    }

    //--cmd Usun
    private void cmd_Usun_Click(object sender, EventArgs e)
    {
        if (gridEX1.GetRow() == null) return;
        // The row is only marked deleted here. The deletion reaches the table through the
        // adapter's DeleteCommand in ZapisDane, which runs at once.
        var dataRowView = (DataRowView)gridEX1.GetRow().DataRow;
        if (MessageBox.Show("Wybrany rekord zostanie usunięty. Czy kontynuować?", "Usuwanie rekordu...",
                MessageBoxButtons.YesNo) == DialogResult.No) return;
        if (dataRowView != null) dataRowView.Delete();
        gridEX1.Refresh();
        if (ZapisDane()) cmd_Zapisz.Enabled = false;
    }

    //--GridEX1_CellUpdated
    private void gridEX1_CellUpdated(object sender, ColumnActionEventArgs e)
    {
        // After the first committed cell, adding is disabled, so each new currency needs another
        // click on Dodaj.
        gridEX1.RootTable.AllowAddNew = InheritableBoolean.False;
        cmd_Zapisz.Enabled = true;
    }

    //---cmd_Zapisz
    private void cmd_Zapisz_Click(object sender, EventArgs e)
    {
        gridEX1.UpdateData();
        gridEX1.RootTable.AllowAddNew = InheritableBoolean.False;
        gridEX1.EditMode = EditMode.OnUpdateDataControl;
        if (ZapisDane()) cmd_Zapisz.Enabled = false;
    }

    /// <summary>
    /// Commits pending grid edits and writes every added, changed or deleted row of "Waluty" to
    /// tbl_Waluty. It returns true only if the update and the reload both succeed. Save is enabled
    /// first, so it stays enabled when the save fails, and callers disable it only on true.
    /// </summary>
    private bool ZapisDane()
    {
        gridEX1.UpdateData();
        gridEX1.RootTable.AllowAddNew = InheritableBoolean.False;
        gridEX1.EditMode = EditMode.OnUpdateDataControl;
        cmd_Zapisz.Enabled = true;
        //Zmiana kursora
        var oKursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
        var a = false;
        try
        {
            var sql = "";
            sql = "Select * from tbl_Waluty";
            var sqlDataAdapter = new SqlDataAdapter(sql, WelvaNex.CurrCnnStr);
            var sqlconn = new SqlConnection(WelvaNex.CurrCnnStr);
            // The adapter's three commands share this explicitly opened connection.
            sqlconn.Open();

            var c1 = new SqlCommand();
            //Komenda INSERT dla DataAdapter'a
            c1.CommandText = "INSERT INTO tbl_Waluty (Waluta,TypPrzelewu) VALUES (@Waluta,@TypPrzelewu)";
            c1.Parameters.Add(new SqlParameter("@Waluta", SqlDbType.VarChar, 20, "Waluta"));
            c1.Parameters.Add(new SqlParameter("@TypPrzelewu", SqlDbType.VarChar, 20, "TypPrzelewu"));
            c1.Connection = sqlconn;
            sqlDataAdapter.InsertCommand = c1;
            //Komenda UPDATE dla DataAdapter'a
            var c2 = new SqlCommand();
            c2.CommandText =
                "UPDATE  tbl_Waluty  SET Waluta = @Waluta, TypPrzelewu = @TypPrzelewu WHERE Id = @Original_Id;";
            c2.Parameters.Add(new SqlParameter("@Waluta", SqlDbType.VarChar, 20, "Waluta"));
            c2.Parameters.Add(new SqlParameter("@TypPrzelewu", SqlDbType.VarChar, 20, "TypPrzelewu"));
            // The Id parameter reads the row's Original version, so the WHERE clause targets the
            // row as it was loaded, even if its Id value changed in the DataSet.
            c2.Parameters.Add(new SqlParameter("@Original_Id", SqlDbType.Int, 4, ParameterDirection.Input, false, 0, 0,
                "Id", DataRowVersion.Original, null));
            c2.Connection = sqlconn;
            sqlDataAdapter.UpdateCommand = c2;
            //Komenda DELETE dla DataAdapter'a
            var c3 = new SqlCommand();
            c3.CommandText = "delete from tbl_Waluty  WHERE Id = @Original_Id;";
            c3.Parameters.Add(new SqlParameter("@Original_Id", SqlDbType.Int, 4, ParameterDirection.Input, false, 0, 0,
                "Id", DataRowVersion.Original, null));
            c3.Connection = sqlconn;
            sqlDataAdapter.DeleteCommand = c3;

            //Zapis danych w tbl_Waluty
            sqlDataAdapter.Update(Ds, "Waluty");
            // Rows are cleared and refilled after Update, so the grid shows the table as stored
            // after saving.
            if (Ds.Tables["Waluty"] != null)
                Ds.Tables["Waluty"].Rows.Clear();
            sqlDataAdapter.Fill(Ds, "Waluty");

            c1.Dispose();
            c2.Dispose();
            c3.Dispose();
            sqlconn.Close();
            sqlconn.Dispose();
            sqlDataAdapter.Dispose();
            a = true;
        }
        catch (Exception e)
        {
            MessageBox.Show(e.Message);
        }
        finally
        {
            // Restores the normal cursor whether or not the save succeeded.
            oKursor.ZerujKursor(this);
            oKursor = null;
        }

        return a;
    }

    //--frm_SlownikWalut_FormClosing
    private void frm_SlownikWalut_FormClosing(object sender, FormClosingEventArgs e)
    {
        // When there are unsaved edits, the user can save them; if the save fails the form stays
        // open.
        if (cmd_Zapisz.Enabled)
            if (MessageBox.Show("Istnieją niezapisane dane. Czy dokonać zapisu?", "Uwaga...",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                if (!ZapisDane())
                {
                    e.Cancel = true;
                    return;
                }

        // The callback runs on every close that is not cancelled, including when the user declines
        // to save.
        if (wywolanieZwrotne != null)
        {
            var del2 = (Delegate)wywolanieZwrotne;
            object[] objParam = null;
            del2.Method.Invoke(del2.Target, objParam);
        }
    }

    private void gridEX1_TextChanged(object sender, EventArgs e)
    {
        var oo = gridEX1.GetValue("Nazwa");
        if (oo == DBNull.Value) return;
        if (oo == null) return;
        cmd_Zapisz.Enabled = true;
    }

    private void gridEX1_CellValueChanged(object sender, ColumnActionEventArgs e)
    {
        // Save is enabled only when the current row's Nazwa value is neither null nor DBNull.
        var oo = gridEX1.GetValue("Nazwa");
        if (oo == DBNull.Value) return;
        if (oo == null) return;
        cmd_Zapisz.Enabled = true;
    }

    private void gridEX1_Resize(object sender, EventArgs e)
    {
        ResizeGridEX1();
    }
}
