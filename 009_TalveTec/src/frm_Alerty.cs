/*
 * Lists rows returned by the stored procedure sp_MAP_ALERTY in a grid and lets the user open one,
 * tick or untick its reminder flag, or change its due date. The constructor's optional argument
 * sets Typ, which chooses the procedure's 1 or 0 argument and whether the mark-all button is
 * shown. Loading fills the shared DataSet Ds, which the grid is bound to. Later edits are written
 * straight to tbl_WindykacjaDzialania by Id, opening one connection per update. Opening a row
 * passes its Id through WelvaNex.ParametrArray to the Dzialanie window.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Janus.Windows.EditControls;
using Janus.Windows.GridEX;

namespace TalveTec
{
    public class frm_Alerty : Form
    {
        private System.Windows.Forms.SplitContainer splitContainerPrzeglady;
        private Janus.Windows.EditControls.UIButton cmd_Zamknij;
        private Janus.Windows.EditControls.UIButton cmd_Lista;
        private Janus.Windows.GridEX.GridEX gridEXAlerty;
        private Janus.Windows.EditControls.UIButton cmd_x;
        /// <summary>
        /// Holds the single "Alerty" table that the grid is bound to and that cmd_x_Click walks.
        /// </summary>
        private DataSet Ds = new DataSet();
        /// <summary>
        /// Stays "A" unless the constructor receives exactly one argument. Any other value sends 0
        /// to the procedure and hides cmd_x.
        /// </summary>
        private string Typ = "A";
        private System.ComponentModel.IContainer components = null;

        public frm_Alerty(object[] param)
        {
            InitializeComponent();
            ModulyUzycie.OdpiszUzycie(ModulyUzycie.E_Moduly.Windykacja);
            // The form is recorded under E_Okna.Alerty, and Dispose removes that entry again.
            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.Alerty, this);

            if (param.Length == 1)
                Typ = param[0].ToString();
        }

        private void cmd_Zamknij_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frm_Alerty_Load(object sender, EventArgs e)
        {
            ZaladujAlerty();

            // This runs after loading, so cmd_x can be disabled by a failed load and then hidden
            // here.
            if (Typ != "A") this.cmd_x.Visible = false;
        }

        private void ZaladujAlerty()
        {
            Kursorek2 Kursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);

            string Zap = "exec sp_MAP_ALERTY";

            // For example, Typ "A" gives "exec sp_MAP_ALERTY 1", and Typ "B" gives "exec
            // sp_MAP_ALERTY 0".
            if (Typ == "A")
                Zap += " 1";
            else
                Zap += " 0";

            SqlDataAdapter Da = new SqlDataAdapter(Zap, WelvaNex.CurrCnnStr);

            try
            {
                // Fill adds rows to an existing table, so the old rows are cleared first to keep a
                // repeated load from showing them twice.
                if (Ds.Tables["Alerty"] != null)
                {
                    Ds.Tables["Alerty"].Rows.Clear();
                }

                Da.Fill(Ds, "Alerty");
                this.gridEXAlerty.DataSource = Ds;
                this.gridEXAlerty.DataMember = "Alerty";
            }
            catch (Exception ex)
            {
                // Disabling cmd_x keeps its handler from reading a table that may never have been
                // filled.
                this.cmd_x.Enabled = false;
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Da.Dispose();
                // Resets the wait cursor on both success and failure.
                Kursor.ZerujKursor(this); Kursor = null;
            }
        }

        private void cmd_Lista_Click(object sender, EventArgs e)
        {
            // A result of 0 means no current row, so nothing is opened.
            int iIdAlertu = PobierzId();
            if (iIdAlertu > 0)
            {
                Kursorek2 Kursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
                PokazAlert(iIdAlertu); Kursor.ZerujKursor(this); Kursor = null;
            }
        }

        private void PokazAlert(int IdAlertu)
        {
            // The Id must be stored at index 3 before WywolajOkno is called, because the Dzialanie
            // window receives its arguments through this shared array.
            WelvaNex.ParametrArray = new object[] { "", "", null, IdAlertu };
            WelvaNex.WywolajOkno(WelvaNex.E_Okna.Dzialanie);
        }

        private int PobierzId()
        {
            int iIdAlertu = 0;
            GridEXRow grw = gridEXAlerty.GetRow();
            if (grw != null)
            {
                // The cast expects the Id cell to hold a boxed int.
                iIdAlertu = (int)grw.Cells["Id"].Value;
            }
            return iIdAlertu;
        }

        private void gridEXAlerty_RowDoubleClick(object sender, RowActionEventArgs e)
        {
            int iIdAlertu = PobierzId();
            if (iIdAlertu > 0)
            {
                Kursorek2 Kursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
                PokazAlert(iIdAlertu); Kursor.ZerujKursor(this); Kursor = null;
            }
        }

        private void cmd_x_Click(object sender, EventArgs e)
        {
            bool bZaznacz = false;

            // Tag "1", the value set at design time, means the next click clears every flag. Any
            // other value means it sets every flag. The Tag flips after each click.
            if (this.cmd_x.Tag.ToString() == "1")
                bZaznacz = false;
            else bZaznacz = true;

            Kursorek2 Kursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            DataRow[] drs = Ds.Tables["Alerty"].Select();

            foreach (DataRow dr in drs)
            {
                // The row is updated in memory only once it is saved; the first failed save ends
                // the loop, so the grid shows only what the database holds.
                if (!OdpiszZaznaczenie(bZaznacz, Convert.ToInt32(dr["Id"]))) break;
                dr["x"] = bZaznacz;
            }
            // The rows already match the database, so their changes are accepted to keep them from
            // counting as pending edits.
            Ds.Tables["Alerty"].AcceptChanges();
            gridEXAlerty.Refresh();

            if (this.cmd_x.Tag.ToString() == "1")
                this.cmd_x.Tag = "0";
            else
                this.cmd_x.Tag = "1";

            Kursor.ZerujKursor(this); Kursor = null;

        }

        /// <summary>
        /// Shows any database error and returns false, otherwise returns true. The grid's "x"
        /// column is saved here as CzyPrzypomnienia.
        /// </summary>
        private bool OdpiszZaznaczenie(bool bZaznacz, int iIdAlertu)
        {
            SqlConnection Cnn = new SqlConnection(WelvaNex.CurrCnnStr);
            SqlCommand Cmd = new SqlCommand("Update tbl_WindykacjaDzialania set CzyPrzypomnienia = @CzyPrzypomnienia where Id = @Id", Cnn);
            Cmd.Parameters.Add("@CzyPrzypomnienia", SqlDbType.Bit).Value = bZaznacz;
            Cmd.Parameters.Add("@Id", SqlDbType.Int).Value = iIdAlertu;

            try
            {
                Cnn.Open();
                Cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                Cnn.Close(); Cnn.Dispose(); Cmd.Dispose();
            }
            return true;
        }

        private void gridEXAlerty_CellValueChanged(object sender, ColumnActionEventArgs e)
        {
            if (e.Column.Key == "x")
            {
                // UpdateData moves the edited cell into the bound row before the values are read
                // back.
                gridEXAlerty.UpdateData();
                GridEXRow grw = gridEXAlerty.GetRow();

                if (grw != null)
                {
                    int iIdAlertu = (int)grw.Cells["Id"].Value;
                    bool bOdznacz = (bool)grw.Cells["x"].Value;

                    // A tick that was not saved is taken back.
                    if (!OdpiszZaznaczenie(bOdznacz, iIdAlertu)) ((DataRowView)grw.DataRow)["x"] = !bOdznacz;
                }

                // Returning here skips the Termin branch for ticks.
                return;
            }

            if (e.Column.Key == "Termin")
            {
                gridEXAlerty.UpdateData();
                GridEXRow grw = gridEXAlerty.GetRow();

                if (grw != null)
                {
                    int iIdAlertu = (int)grw.Cells["Id"].Value;
                    DateTime bxTermin = (DateTime)grw.Cells["Termin"].Value;

                    // Unlike a failed tick, a failed date save is not reverted in the grid.
                    OdpiszNowyTermin(bxTermin, iIdAlertu);
                }
            }

        }

        private void OdpiszNowyTermin(DateTime bx, int iIdAlertu)
        {
            SqlConnection Cnn = new SqlConnection(WelvaNex.CurrCnnStr);

            SqlCommand Cmd = new SqlCommand("set dateformat ymd Update tbl_WindykacjaDzialania set termin = @Termin where Id = @Id", Cnn);
            // Only the date part is saved. A value with a time of 14:30 is stored as midnight of
            // the same day.
            Cmd.Parameters.Add("@Termin", SqlDbType.DateTime).Value = bx.Date;
            Cmd.Parameters.Add("@Id", SqlDbType.Int).Value = iIdAlertu;

            try
            {
                Cnn.Open();
                Cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cnn.Close(); Cnn.Dispose(); Cmd.Dispose();
            }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The window entry is removed whether or not disposing is true.
            WelvaNex.UsunOkno(WelvaNex.E_Okna.Alerty);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the buttons sit in the fixed top panel, the grid fills the lower panel,
        /// and its column layout is loaded from resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_Alerty));
            Janus.Windows.GridEX.GridEXLayout gridEXAlerty_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            this.splitContainerPrzeglady = new System.Windows.Forms.SplitContainer();
            this.cmd_x = new Janus.Windows.EditControls.UIButton();
            this.cmd_Zamknij = new Janus.Windows.EditControls.UIButton();
            this.cmd_Lista = new Janus.Windows.EditControls.UIButton();
            this.gridEXAlerty = new Janus.Windows.GridEX.GridEX();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerPrzeglady)).BeginInit();
            this.splitContainerPrzeglady.Panel1.SuspendLayout();
            this.splitContainerPrzeglady.Panel2.SuspendLayout();
            this.splitContainerPrzeglady.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEXAlerty)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerPrzeglady
            // 
            this.splitContainerPrzeglady.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainerPrzeglady.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerPrzeglady.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerPrzeglady.IsSplitterFixed = true;
            this.splitContainerPrzeglady.Location = new System.Drawing.Point(0, 0);
            this.splitContainerPrzeglady.Name = "splitContainerPrzeglady";
            this.splitContainerPrzeglady.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerPrzeglady.Panel1
            // 
            this.splitContainerPrzeglady.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainerPrzeglady.Panel1.Controls.Add(this.cmd_x);
            this.splitContainerPrzeglady.Panel1.Controls.Add(this.cmd_Zamknij);
            this.splitContainerPrzeglady.Panel1.Controls.Add(this.cmd_Lista);
            // 
            // splitContainerPrzeglady.Panel2
            // 
            this.splitContainerPrzeglady.Panel2.BackColor = System.Drawing.SystemColors.Window;
            this.splitContainerPrzeglady.Panel2.Controls.Add(this.gridEXAlerty);
            this.splitContainerPrzeglady.Size = new System.Drawing.Size(764, 343);
            this.splitContainerPrzeglady.SplitterDistance = 47;
            this.splitContainerPrzeglady.TabIndex = 123;
            // 
            // cmd_x
            // 
            this.cmd_x.BackColor = System.Drawing.SystemColors.Window;
            this.cmd_x.DisabledImageIndex = 5;
            this.cmd_x.Icon = ((System.Drawing.Icon)(resources.GetObject("cmd_x.Icon")));
            this.cmd_x.Location = new System.Drawing.Point(11, 11);
            this.cmd_x.Name = "cmd_x";
            this.cmd_x.Size = new System.Drawing.Size(45, 24);
            this.cmd_x.TabIndex = 18;
            this.cmd_x.Tag = "1";
            this.cmd_x.Text = "x";
            this.cmd_x.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_x.Click += new System.EventHandler(this.cmd_x_Click);
            // 
            // cmd_Zamknij
            // 
            this.cmd_Zamknij.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Zamknij.BackColor = System.Drawing.SystemColors.Window;
            this.cmd_Zamknij.Icon = ((System.Drawing.Icon)(resources.GetObject("cmd_Zamknij.Icon")));
            this.cmd_Zamknij.Location = new System.Drawing.Point(660, 11);
            this.cmd_Zamknij.Name = "cmd_Zamknij";
            this.cmd_Zamknij.Size = new System.Drawing.Size(88, 24);
            this.cmd_Zamknij.TabIndex = 16;
            this.cmd_Zamknij.Text = "Zamknij";
            this.cmd_Zamknij.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_Zamknij.Click += new System.EventHandler(this.cmd_Zamknij_Click);
            // 
            // cmd_Lista
            // 
            this.cmd_Lista.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Lista.BackColor = System.Drawing.SystemColors.Window;
            this.cmd_Lista.DisabledImageIndex = 5;
            this.cmd_Lista.Icon = ((System.Drawing.Icon)(resources.GetObject("cmd_Lista.Icon")));
            this.cmd_Lista.Location = new System.Drawing.Point(477, 11);
            this.cmd_Lista.Name = "cmd_Lista";
            this.cmd_Lista.Size = new System.Drawing.Size(177, 24);
            this.cmd_Lista.TabIndex = 17;
            this.cmd_Lista.Text = "Przejdź do okna";
            this.cmd_Lista.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_Lista.Click += new System.EventHandler(this.cmd_Lista_Click);
            // 
            // gridEXAlerty
            // 
            this.gridEXAlerty.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.gridEXAlerty.CardHeaders = false;
            this.gridEXAlerty.ColumnAutoResize = true;
            gridEXAlerty_DesignTimeLayout.LayoutString = resources.GetString("gridEXAlerty_DesignTimeLayout.LayoutString");
            this.gridEXAlerty.DesignTimeLayout = gridEXAlerty_DesignTimeLayout;
            this.gridEXAlerty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEXAlerty.DynamicFiltering = true;
            this.gridEXAlerty.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.gridEXAlerty.FilterMode = Janus.Windows.GridEX.FilterMode.Automatic;
            this.gridEXAlerty.FilterRowFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridEXAlerty.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.gridEXAlerty.GroupByBoxVisible = false;
            this.gridEXAlerty.GroupRowVisualStyle = Janus.Windows.GridEX.GroupRowVisualStyle.UseRowStyle;
            this.gridEXAlerty.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
            this.gridEXAlerty.Location = new System.Drawing.Point(0, 0);
            this.gridEXAlerty.Name = "gridEXAlerty";
            this.gridEXAlerty.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
            this.gridEXAlerty.Size = new System.Drawing.Size(762, 290);
            this.gridEXAlerty.TabIndex = 45;
            this.gridEXAlerty.TabKeyBehavior = Janus.Windows.GridEX.TabKeyBehavior.ControlNavigation;
            this.gridEXAlerty.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.gridEXAlerty.RowDoubleClick += new Janus.Windows.GridEX.RowActionEventHandler(this.gridEXAlerty_RowDoubleClick);
            this.gridEXAlerty.CellValueChanged += new Janus.Windows.GridEX.ColumnActionEventHandler(this.gridEXAlerty_CellValueChanged);
            // 
            // frm_Alerty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(764, 343);
            this.Controls.Add(this.splitContainerPrzeglady);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(772, 370);
            this.Name = "frm_Alerty";
            this.Text = "Lista działań...";
            this.Load += new System.EventHandler(this.frm_Alerty_Load);
            this.splitContainerPrzeglady.Panel1.ResumeLayout(false);
            this.splitContainerPrzeglady.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerPrzeglady)).EndInit();
            this.splitContainerPrzeglady.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridEXAlerty)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
