/*
 * Opens a read-only grid window whose title, size and SQL statement come from the caller, with the
 * query run on WelvaNex.CurrCnnStr. The constructor does all the work: it loads the result into a
 * DataSet table named TBL, binds the grid, autosizes the columns and right-aligns cells of a
 * column captioned kwota. Any failure is shown as a message box, and the window still opens with
 * whatever was built.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace TalveTec
{
    public class frm_POZYCJE : Form
    {
        private Janus.Windows.GridEX.GridEX gridEXUniwersalny;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// X and Y are applied after CenterToScreen, so the window keeps the top-left corner of its
        /// centred design size and grows right and down.
        /// </summary>
        public frm_POZYCJE(string TytulOkna, string Sql, int X, int Y)
        {

            try
            {
                InitializeComponent();
                this.CenterToScreen();
                this.Width = X;
                this.Height = Y;
                this.Text = TytulOkna;

                DataSet ds = new DataSet();
                SqlDataAdapter da = new SqlDataAdapter(Sql, WelvaNex.CurrCnnStr);

                if (ds.Tables["TBL"] != null)
                {
                    ds.Tables["TBL"].Rows.Clear();
                }
                da.Fill(ds, "TBL");

                gridEXUniwersalny.DataSource = ds.Tables["TBL"];
                gridEXUniwersalny.DataMember = "TBL";
                gridEXUniwersalny.SetDataBinding(ds.Tables["TBL"], "");
                gridEXUniwersalny.RetrieveStructure();
                gridEXUniwersalny.AutoSizeColumns();
                // ustawienie edycji
                gridEXUniwersalny.RootTable.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
                gridEXUniwersalny.CellSelectionMode = Janus.Windows.GridEX.CellSelectionMode.CellOnly;

                foreach (Janus.Windows.GridEX.GridEXRow gridEXRow in gridEXUniwersalny.GetRows())
                {
                    foreach (Janus.Windows.GridEX.GridEXCell gridEXCell in gridEXRow.Cells)
                    {
                        // ToLower makes the match case-insensitive, so Kwota and KWOTA are both
                        // right-aligned.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_POZYCJE));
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
            // frm_POZYCJE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(1144, 597);
            this.Controls.Add(this.gridEXUniwersalny);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frm_Pozycje";
            this.Text = "frm_Pozycje";
            ((System.ComponentModel.ISupportInitialize)(this.gridEXUniwersalny)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
