using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using Janus.Windows.GridEX;
using System.Runtime.InteropServices;
using Janus.Windows.EditControls;
using Janus.Windows.GridEX.EditControls;
using Janus.Windows.UI.Dock;

namespace TalveTec
{
    public class frm_KursWaluty : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            WelvaNex.UsunOkno(WelvaNex.E_Okna.KursyWalut);
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Janus.Windows.GridEX.GridEXLayout gridEX1_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_KursWaluty));
            this.gridEX1 = new Janus.Windows.GridEX.GridEX();
            this.P_Przyciski = new System.Windows.Forms.Panel();
            this.labelInfo = new System.Windows.Forms.Label();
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
            this.gridEX1.AutomaticSort = false;
            this.gridEX1.BorderStyle = Janus.Windows.GridEX.BorderStyle.FixedDouble;
            this.gridEX1.CardHeaders = false;
            this.gridEX1.ColumnAutoResize = true;
            gridEX1_DesignTimeLayout.LayoutString = resources.GetString("gridEX1_DesignTimeLayout.LayoutString");
            this.gridEX1.DesignTimeLayout = gridEX1_DesignTimeLayout;
            this.gridEX1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEX1.DynamicFiltering = true;
            this.gridEX1.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.gridEX1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.gridEX1.GroupByBoxVisible = false;
            this.gridEX1.GroupRowVisualStyle = Janus.Windows.GridEX.GroupRowVisualStyle.Outlook2003;
            this.gridEX1.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
            this.gridEX1.Location = new System.Drawing.Point(0, 40);
            this.gridEX1.Name = "gridEX1";
            this.gridEX1.Size = new System.Drawing.Size(942, 313);
            this.gridEX1.TabIndex = 11;
            this.gridEX1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.gridEX1.CellValueChanged += new Janus.Windows.GridEX.ColumnActionEventHandler(this.gridEX1_CellValueChanged);
            this.gridEX1.AddingRecord += new System.ComponentModel.CancelEventHandler(this.gridEX1_AddingRecord);
            // 
            // P_Przyciski
            // 
            this.P_Przyciski.BackColor = System.Drawing.SystemColors.Window;
            this.P_Przyciski.Controls.Add(this.labelInfo);
            this.P_Przyciski.Controls.Add(this.cmd_Usun);
            this.P_Przyciski.Controls.Add(this.cmd_Dodaj);
            this.P_Przyciski.Controls.Add(this.cmd_Zapisz);
            this.P_Przyciski.Dock = System.Windows.Forms.DockStyle.Top;
            this.P_Przyciski.Location = new System.Drawing.Point(0, 0);
            this.P_Przyciski.Name = "P_Przyciski";
            this.P_Przyciski.Size = new System.Drawing.Size(942, 40);
            this.P_Przyciski.TabIndex = 10;
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new System.Drawing.Point(3, 0);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(402, 40);
            this.labelInfo.TabIndex = 13;
            this.labelInfo.Text = "label1";
            // 
            // cmd_Usun
            // 
            this.cmd_Usun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Usun.DisabledImageIndex = 9;
            this.cmd_Usun.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Usun.Image")));
            this.cmd_Usun.Location = new System.Drawing.Point(734, 8);
            this.cmd_Usun.Name = "cmd_Usun";
            this.cmd_Usun.Size = new System.Drawing.Size(104, 24);
            this.cmd_Usun.TabIndex = 12;
            this.cmd_Usun.Text = "&Usuń";
            this.cmd_Usun.ToolTipText = "Usuwa walutę";
            this.cmd_Usun.VisualStyle = Janus.Windows.UI.VisualStyle.OfficeXP;
            this.cmd_Usun.Click += new System.EventHandler(this.cmd_Usun_Click);
            // 
            // cmd_Dodaj
            // 
            this.cmd_Dodaj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Dodaj.DisabledImageIndex = 9;
            this.cmd_Dodaj.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Dodaj.Image")));
            this.cmd_Dodaj.Location = new System.Drawing.Point(624, 8);
            this.cmd_Dodaj.Name = "cmd_Dodaj";
            this.cmd_Dodaj.Size = new System.Drawing.Size(104, 24);
            this.cmd_Dodaj.TabIndex = 11;
            this.cmd_Dodaj.Text = "&Dodaj";
            this.cmd_Dodaj.ToolTipText = "Dodaje nową walutę";
            this.cmd_Dodaj.VisualStyle = Janus.Windows.UI.VisualStyle.OfficeXP;
            this.cmd_Dodaj.Click += new System.EventHandler(this.cmd_Dodaj_Click);
            // 
            // cmd_Zapisz
            // 
            this.cmd_Zapisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Zapisz.BackColor = System.Drawing.SystemColors.Window;
            this.cmd_Zapisz.Enabled = false;
            this.cmd_Zapisz.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Zapisz.Image")));
            this.cmd_Zapisz.Location = new System.Drawing.Point(844, 8);
            this.cmd_Zapisz.Name = "cmd_Zapisz";
            this.cmd_Zapisz.Size = new System.Drawing.Size(88, 24);
            this.cmd_Zapisz.TabIndex = 9;
            this.cmd_Zapisz.Text = "Zapisz";
            this.cmd_Zapisz.ToolTipText = "Zapisuje ostatnio wprowadzone dane";
            this.cmd_Zapisz.VisualStyle = Janus.Windows.UI.VisualStyle.OfficeXP;
            this.cmd_Zapisz.Click += new System.EventHandler(this.cmd_Zapisz_Click);
            // 
            // frm_KursWaluty
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(942, 353);
            this.Controls.Add(this.gridEX1);
            this.Controls.Add(this.P_Przyciski);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(745, 376);
            this.Name = "frm_KursWaluty";
            this.Text = "Kursy walut...";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frm_SlownikWalut_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).EndInit();
            this.P_Przyciski.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private void ZaczytajDane()
        {
            string Query = "";

            Query = "select k.Id,k.data,k.kurs,k.IdWaluta as Waluta,k.IdSystem as [System], typkursu, tabela " +
                    "from tbl_KursyWalut k where k.akt=1";
            SqlDataAdapter Da = new SqlDataAdapter(Query, WelvaNex.CurrCnnStr);

            try
            {
                Ds.Clear();
                Da.Fill(Ds, "Waluty");


                this.gridEX1.DataSource = Ds;
                this.gridEX1.DataMember = "Waluty";


                this.DaneList();

                this.gridEX1.Refresh();
                
            }
            catch (Exception Blad)
            {
                MessageBox.Show(Blad.Message);
            }
            finally
            {
                Da.Dispose();
            }

        }



        public static bool LockWindowUpdate(IntPtr hWndLock) { return true; } // user32 is Windows-only: nothing to lock under Mono

        public frm_KursWaluty(object[] param, String StatusInfo)
        {
            ((frm_MainWindow)WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia)).UstawPanelStatusu = "Ustalanie parametrów inicjalizacyjnych okna";

            InitializeComponent();
            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.KursyWalut, this);
            wywolanieZwrotne = param[0];
            ((frm_MainWindow)WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia)).UstawPanelStatusu = "Pobieranie listy walut";
            ZaczytajDane();
            labelInfo.Text = StatusInfo;
            GridEXBuiltInTextList textlist = gridEX1.BuiltInTexts;
            textlist[Janus.Windows.GridEX.GridEXBuiltInText.FilterRowEqualsText] = "";
            textlist[Janus.Windows.GridEX.GridEXBuiltInText.FilterRowGreaterThanOrEqualText] = "Dziś";
            ((frm_MainWindow)WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia)).UstawPanelStatusu = "Status...";
        }

        public frm_KursWaluty()
        {
            InitializeComponent();
            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.KursyWalut, this);
            GridEXBuiltInTextList textlist = gridEX1.BuiltInTexts;
            textlist[Janus.Windows.GridEX.GridEXBuiltInText.FilterRowEqualsText] = "";
            textlist[Janus.Windows.GridEX.GridEXBuiltInText.FilterRowGreaterThanOrEqualText] = "Dziś";
            ZaczytajDane();
        }

        /// <summary>
        /// Control przycisku Dodaj
        /// </summary>
        /// <param name="sender">Obiekt wywołujący Event</param>
        /// <param name="e">Paramtry Eventu</param>
        private void cmd_Dodaj_Click(object sender, EventArgs e)
        {
            gridEX1.RootTable.AllowAddNew = InheritableBoolean.True;
            gridEX1.Row = -1;
            gridEX1.Col = 1;
            gridEX1.DelayEditionOnClick = true;
            gridEX1.AutoEdit = true;
            gridEX1.EditMode = EditMode.EditOff;           
            gridEX1.Focus();
        }

        /// <summary>
        /// Control przycisku Usuń
        /// </summary>
        /// <param name="sender">Obiekt wywołujący Event</param>
        /// <param name="e">Paramtry Eventu</param>
        private void cmd_Usun_Click(object sender, EventArgs e)
        {
            if (gridEX1.GetRow() == null) return;            
            DataRowView Wiersz;
            Wiersz = (DataRowView)gridEX1.GetRow().DataRow;
            if (MessageBox.Show("Wybrany rekord zostanie usunięty. Czy kontynuować?", "Usuwanie rekordu...", MessageBoxButtons.YesNo) == DialogResult.No) return;
            if (Wiersz != null) Wiersz.Delete();
            gridEX1.Refresh();
            cmd_Zapisz.Enabled = !Validacja() || !ZapisDane();
        }

        private void gridEX1_AddingRecord(object sender, CancelEventArgs e)
        {
            gridEX1.RootTable.AllowAddNew = InheritableBoolean.False;
            cmd_Zapisz.Enabled = true;
        }

        private void gridEX1_CellUpdated(object sender, ColumnActionEventArgs e)
        {
            gridEX1.RootTable.AllowAddNew = InheritableBoolean.False;
            cmd_Zapisz.Enabled = true;
        }

        private bool Validacja()
        {
            gridEX1.RootTable.AllowAddNew = InheritableBoolean.False;
            gridEX1.EditMode = EditMode.EditOn;
            gridEX1.CurrentRow?.EndEdit();
            gridEX1.UpdateData();
            gridEX1.Refresh();
            gridEX1.Refresh();
            foreach (DataRow dr in Ds.Tables["Waluty"].Select())
            {
                string T = dr["Waluta"].ToString();

                if (dr["System"].ToString() == "")
                {
                    MessageBox.Show("Pole System nie zostało prawidłowo wypełnione.", "Zapis kursu waluty...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                };
                if (dr["Data"].ToString() == "")
                {
                    MessageBox.Show("Pole data nie zostało prawidłowo wypełnione.", "Zapis kursu waluty...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                };
                if (dr["Waluta"].ToString() == "")
                {
                    MessageBox.Show("Pole Waluta nie zostało prawidłowo wypełnione.", "Zapis kursu waluty...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                };
                if (dr.RowState != DataRowState.Unchanged && Ds.Tables["ListaWaluty"].Select("Id = " + Convert.ToInt32(dr["Waluta"])).Any(w => w["Waluta"].ToString().Trim() == "PLN"))
                {
                    MessageBox.Show("Nie jest możliwe dodanie kursu dla waluty PLN.", "Zapis kursu waluty...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                };
                if (dr["Kurs"].ToString() == "")
                {
                    MessageBox.Show("Pole Kurs nie zostało prawidłowo wypełnione.", "Zapis kursu waluty...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                };
                if (dr["Kurs"].ToString().Substring(0, 1) == "-")
                {
                    MessageBox.Show("Pole Kurs nie może być wartością ujemną.", "Zapis kursu waluty...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                };
            }
            return true;
        }


        /// <summary>
        /// Control przycisku Zapisz
        /// </summary>
        /// <param name="sender">Obiekt wywołujący Event</param>
        /// <param name="e">Paramtry Eventu</param>
        private void cmd_Zapisz_Click(object sender, EventArgs e)
        {
            gridEX1.RootTable.AllowAddNew = InheritableBoolean.False;
            gridEX1.EditMode = EditMode.EditOn;
            if (Validacja())
            {                
                if (ZapisDane()) 
                {
                    cmd_Zapisz.Enabled = false;
                };
            };
        }

        /// <summary>
        /// Zapisuje dane do bazy
        /// </summary>
        private bool ZapisDane()
        {
            Kursorek2 Kursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            gridEX1.Refresh();
            bool Rezultat = false;
            try
            {
                String sSQL = "";
                sSQL = "select k.Id, k.data,k.kurs,k.IdWaluta as Waluta,k.IdSystem as [System] from tbl_KursyWalut k where k.akt=1";
                SqlDataAdapter DA = new SqlDataAdapter(sSQL, WelvaNex.CurrCnnStr);
                SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);
                cnn.Open();
                SqlCommand _InsertCommand = new SqlCommand();
                _InsertCommand.CommandText = "INSERT INTO tbl_KursyWalut (IdSystem,IdWaluta,Data,Kurs) " +
                    "VALUES (@SystemBankowy,@Waluta,@Data,@Kurs);";
                _InsertCommand.Parameters.Add(new SqlParameter("@SystemBankowy", System.Data.SqlDbType.Int, 4, "System"));
                _InsertCommand.Parameters.Add(new SqlParameter("@Waluta", System.Data.SqlDbType.Int, 4, "Waluta"));
                _InsertCommand.Parameters.Add(new SqlParameter("@Data", System.Data.SqlDbType.SmallDateTime, 4, "data"));
                _InsertCommand.Parameters.Add(new SqlParameter("@Kurs", System.Data.SqlDbType.Float, 8, "kurs"));
                _InsertCommand.Connection = cnn;
                DA.InsertCommand = _InsertCommand;

                SqlCommand _UpdateCommand = new SqlCommand();
                _UpdateCommand.CommandText = "UPDATE  tbl_KursyWalut SET IdWaluta = @Waluta,IdSystem = @SystemBankowy,Data = @Data,Kurs = @Kurs WHERE Id = @Original_Id;";
                _UpdateCommand.Parameters.Add(new SqlParameter("@Waluta", System.Data.SqlDbType.Int, 4, "Waluta"));
                _UpdateCommand.Parameters.Add(new SqlParameter("@SystemBankowy", System.Data.SqlDbType.Int, 4, "System"));
                _UpdateCommand.Parameters.Add(new SqlParameter("@Data", System.Data.SqlDbType.SmallDateTime, 4, "data"));
                _UpdateCommand.Parameters.Add(new SqlParameter("@Kurs", System.Data.SqlDbType.Float, 8, "kurs"));
                _UpdateCommand.Parameters.Add(new SqlParameter("@Original_Id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "Id", System.Data.DataRowVersion.Original, null));
                _UpdateCommand.Connection = cnn;
                DA.UpdateCommand = _UpdateCommand;

                SqlCommand _DeleteCommand = new SqlCommand();
                _DeleteCommand.CommandText = "UPDATE  tbl_KursyWalut  SET akt = 0  WHERE Id = @Original_Id;";
                _DeleteCommand.Parameters.Add(new SqlParameter("@Original_Id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "Id", System.Data.DataRowVersion.Original, null));
                _DeleteCommand.Connection = cnn;
                DA.DeleteCommand = _DeleteCommand;

                DA.Update(Ds, "Waluty");
                if (Ds.Tables["Waluty"] != null) { Ds.Tables["Waluty"].Rows.Clear(); } ;
                DA.Fill(Ds, "Waluty");
                _InsertCommand.Dispose();
                _UpdateCommand.Dispose();
                _DeleteCommand.Dispose();
                cnn.Close();
                cnn.Dispose();
                DA.Dispose();
                Rezultat = true;
            }
            catch (Exception Blad)
            {
                MessageBox.Show(Blad.Message);
            }
            finally
            {
                Kursor.ZerujKursor(this);
                Kursor = null;
            }


            return Rezultat;
        }

        private void frm_SlownikWalut_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (cmd_Zapisz.Enabled)
            {

                if (MessageBox.Show("Istnieją niezapisane dane. Czy dokonać zapisu?", "Uwaga...", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) return;
                gridEX1.RootTable.AllowAddNew = InheritableBoolean.False;
                gridEX1.EditMode = EditMode.EditOn;
                if (!ZapisDane()) { e.Cancel = true; return; }
            }
            if (wywolanieZwrotne != null)
            {
                Delegate mi = (Delegate)wywolanieZwrotne;
                object[] parametry = null;
                mi.Method.Invoke(mi.Target, parametry);
            }
        }

        private void gridEX1_TextChanged(object sender, EventArgs e)
        {
            cmd_Zapisz.Enabled = true;
        }

        private void gridEX1_CellValueChanged(object sender, ColumnActionEventArgs e)
        {
            cmd_Zapisz.Enabled = true;
        }

        private Janus.Windows.GridEX.GridEX gridEX1;

        private Panel P_Przyciski;
        private UIButton cmd_Zapisz;
        private UIButton cmd_Usun;
        private UIButton cmd_Dodaj;
        private DataSet Ds = new DataSet();
        private object wywolanieZwrotne;
        private Label labelInfo;

        /// <summary>
        /// Wyszukuje listy. ListaSystemy, ListaWaluty
        /// </summary>
        private void DaneList()
        {
            String Query = "";
            Query = "select Id,Nazwa as SystemBankowy from tbl_WybraneSystemy where Akt=1 order by Nazwa";
            SqlDataAdapter da = new SqlDataAdapter(Query, WelvaNex.CurrCnnStr);
            try
            {
                da.Fill(Ds, "ListaSystemy");
                Query = "select Id,Waluta from tbl_Waluty order by Waluta";
                da.SelectCommand.CommandText = Query;
                da.Fill(Ds, "ListaWaluty");
                GridEXColumn col0 = gridEX1.RootTable.Columns["System"];
                col0.HasValueList = true;
                GridEXValueListItemCollection coll0 = col0.ValueList;
                coll0.PopulateValueList(Ds.Tables["ListaSystemy"].DefaultView, "Id", "SystemBankowy");
                col0.EditType = Janus.Windows.GridEX.EditType.Combo;
                col0.CompareTarget = ColumnCompareTarget.AllData;
                col0.DefaultGroupInterval = GroupInterval.ExactValue;

                GridEXColumn col1 = gridEX1.RootTable.Columns["Waluta"];
                col1.HasValueList = true;
                GridEXValueListItemCollection coll1 = col1.ValueList;
                coll1.PopulateValueList(Ds.Tables["ListaWaluty"].DefaultView, "Id", "Waluta");
                col1.EditType = Janus.Windows.GridEX.EditType.Combo;
                col1.CompareTarget = ColumnCompareTarget.AllData;
                col1.DefaultGroupInterval = GroupInterval.ExactValue;

                gridEX1.Refresh();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                da.Dispose();
            }

        }
    }
}
