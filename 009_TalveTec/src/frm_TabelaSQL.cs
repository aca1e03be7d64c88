/*
 * Generic read-only grid window with a title and size given by the caller. It is filled either by
 * running an SQL statement on WelvaNex.CurrCnnStr or from a DataTable the caller already has. Both
 * constructors run in the same order: designer setup, centring and sizing, binding and
 * RetrieveStructure, then locking edits and right-aligning cells of a column captioned kwota in
 * any letter case. They differ in column sizing: the SQL path autosizes right after binding, while
 * the DataTable path switches to AllCells mode and autosizes last. Errors in either are caught and
 * shown as a message box.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace TalveTec
{
    public class frm_TabelaSQL : Form
    {
        private Janus.Windows.GridEX.GridEX gridEXUniwersalny;
        private System.ComponentModel.IContainer components = null;

        public frm_TabelaSQL(string TytulOkna, string Sql, int X, int Y)
        {

            try
            {
                InitializeComponent();
                this.CenterToScreen();
                // Size is set after centring, so the top-left corner stays where the design size
                // was centred and the window grows right and down.
                this.Width = X;
                this.Height = Y;
                this.Text = TytulOkna;

                DataSet ds = new DataSet();
                // Sql runs as given on WelvaNex.CurrCnnStr. Fill opens and closes the connection
                // itself and loads the rows into a table named TBL.
                SqlDataAdapter da = new SqlDataAdapter(Sql, WelvaNex.CurrCnnStr);

                if (ds.Tables["TBL"] != null)
                {
                    ds.Tables["TBL"].Rows.Clear();
                }
                da.Fill(ds, "TBL");

                gridEXUniwersalny.DataSource = ds.Tables["TBL"];
                gridEXUniwersalny.DataMember = "TBL";
                gridEXUniwersalny.SetDataBinding(ds.Tables["TBL"], "");
                // RetrieveStructure builds the columns from the loaded table, so AutoSizeColumns
                // and the kwota loop need it to run first.
                gridEXUniwersalny.RetrieveStructure();
                gridEXUniwersalny.AutoSizeColumns();

                // ustawienie edycji
                gridEXUniwersalny.RootTable.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
                gridEXUniwersalny.CellSelectionMode = Janus.Windows.GridEX.CellSelectionMode.CellOnly;

                // Formatting is set cell by cell, so only rows present now are aligned; an empty
                // result leaves nothing formatted.
                foreach (Janus.Windows.GridEX.GridEXRow gridEXRow in gridEXUniwersalny.GetRows())
                {
                    foreach (Janus.Windows.GridEX.GridEXCell gridEXCell in gridEXRow.Cells)
                    {
                        if (gridEXCell.Column.Caption.ToLower() == "kwota")
                        {
                            gridEXCell.FormatStyle = new Janus.Windows.GridEX.GridEXFormatStyle();
                            gridEXCell.FormatStyle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
                           
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("Błąd w oknie TabelaSql: " + ex.Message);
            }
        }
        /// <summary>
        /// Shows a table the caller already has, with no database query; DataMember is set to TBL
        /// as on the SQL path.
        /// </summary>
        public frm_TabelaSQL(string TytulOkna, DataTable dt, int X, int Y)
        {
            try
            {
                InitializeComponent();
                this.CenterToScreen();
                this.Width = X;
                this.Height = Y;
                this.Text = TytulOkna;

                gridEXUniwersalny.DataSource = dt;
                gridEXUniwersalny.DataMember = "TBL";
                gridEXUniwersalny.SetDataBinding(dt, "");
                gridEXUniwersalny.RetrieveStructure();

                // ustawienie edycji
                gridEXUniwersalny.RootTable.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
                gridEXUniwersalny.CellSelectionMode = Janus.Windows.GridEX.CellSelectionMode.CellOnly;

                foreach (Janus.Windows.GridEX.GridEXRow gridEXRow in gridEXUniwersalny.GetRows())
                {
                    foreach (Janus.Windows.GridEX.GridEXCell gridEXCell in gridEXRow.Cells)
                    {
                        if (gridEXCell.Column.Caption.ToLower() == "kwota")
                        {
                            gridEXCell.FormatStyle = new Janus.Windows.GridEX.GridEXFormatStyle();
                            gridEXCell.FormatStyle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
                            
                        }
                    }
                }
                // Sizing runs last, after the kwota styling, and fits each column to the contents
                // of all its cells.
                gridEXUniwersalny.ColumnAutoSizeMode = Janus.Windows.GridEX.ColumnAutoSizeMode.AllCells;
                gridEXUniwersalny.ColumnAutoResize = true;
                gridEXUniwersalny.AutoSizeColumns();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Błąd w oknie TabelaSql: " + ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Janus.Windows.GridEX.GridEXLayout gridEXUniwersalny_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_TabelaSQL));
            this.gridEXUniwersalny = new Janus.Windows.GridEX.GridEX();
            ((System.ComponentModel.ISupportInitialize)(this.gridEXUniwersalny)).BeginInit();
            this.SuspendLayout();
            // 
            // gridEXUniwersalny
            // 
            this.gridEXUniwersalny.AllowColumnDrag = false;
            this.gridEXUniwersalny.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.gridEXUniwersalny.CardHeaders = false;
            this.gridEXUniwersalny.ColumnAutoResize = true;
            gridEXUniwersalny_DesignTimeLayout.LayoutString = resources.GetString("gridEXUniwersalny_DesignTimeLayout.LayoutString");
            this.gridEXUniwersalny.DesignTimeLayout = gridEXUniwersalny_DesignTimeLayout;
            this.gridEXUniwersalny.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEXUniwersalny.DynamicFiltering = true;
            this.gridEXUniwersalny.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.gridEXUniwersalny.GroupByBoxVisible = false;
            this.gridEXUniwersalny.GroupRowVisualStyle = Janus.Windows.GridEX.GroupRowVisualStyle.Outlook2003;
            this.gridEXUniwersalny.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
            this.gridEXUniwersalny.Hierarchical = true;
            this.gridEXUniwersalny.Location = new System.Drawing.Point(0, 0);
            this.gridEXUniwersalny.Name = "gridEXUniwersalny";
            this.gridEXUniwersalny.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
            this.gridEXUniwersalny.Size = new System.Drawing.Size(1144, 597);
            this.gridEXUniwersalny.TabIndex = 10;
            this.gridEXUniwersalny.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
            this.gridEXUniwersalny.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // frm_TabelaSQL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1144, 597);
            this.Controls.Add(this.gridEXUniwersalny);
            this.Name = "frm_TabelaSQL";
            this.Text = "!!! Okno do wykorzystania z różnych miejsc programu - wyświetla tabele z zapytania SQL";
            ((System.ComponentModel.ISupportInitialize)(this.gridEXUniwersalny)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
