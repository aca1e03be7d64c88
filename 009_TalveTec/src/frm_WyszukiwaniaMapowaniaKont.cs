/*
 * Dialog in which the current user picks one of the company bank-account mappings they are
 * granted, a bank operation, how the payment date is set, and two transfer options. On save, the
 * choices go back to the caller through a delegate passed in at construction. Every constructor
 * calls InitializeComponent first and then ZaladujListy, which fills the shared DataSet with the
 * accounts and operations and preselects their default rows. The chosen account id is kept in
 * IdWybranegoKonta, which is updated on load, whenever the account combo changes, and once more
 * just before the delegate is called.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

using TalveTec;

namespace TalveTec
{
    public class frm_WyszukiwaniaMapowaniaKont : System.Windows.Forms.Form
    {
        System.Windows.Forms.Label label15;
        private Janus.Windows.EditControls.UIButton cmd_zapisz;
        private Janus.Windows.EditControls.UIButton cmd_anuluj;
        private Janus.Windows.EditControls.UIComboBox cmb_Operacja;
        private System.Windows.Forms.Label lab1;
        /// <summary>
        /// Id of the chosen account mapping. It comes from the id column of the default row, or of
        /// the first row, when the list loads. The combo's change handler and the save click can
        /// replace it later.
        /// </summary>
        public int IdWybranegoKonta = new int();

        /// <summary>
        /// Holds the DostepneKontoBankoweFirmy, Konta and Operacje tables. Fill appends rows, so a
        /// table is cleared before it is loaded again to avoid duplicates.
        /// </summary>
        private DataSet Ds = new DataSet();
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Callback invoked through reflection on save and set to null once it has been called.
        /// </summary>
        private Delegate Del;
        private Janus.Windows.EditControls.UIGroupBox P_Termiin;
        private Janus.Windows.CalendarCombo.CalendarCombo txt_Termin;
        private Janus.Windows.EditControls.UIRadioButton Op_Ustaw;
        private Janus.Windows.EditControls.UIRadioButton Op_FK;
        private Label Lab_Uwaga;
        private Janus.Windows.GridEX.EditControls.MultiColumnCombo multiColumnCmbKontoBankowe;
        private CheckBox cboxEPrzelewyKonta;
        private CheckBox cb_OptymalizujSzczegoly;
        private CheckBox cb_KwotyOdwrotne;

        public frm_WyszukiwaniaMapowaniaKont(Delegate del)
        {
            InitializeComponent();
            ZaladujListy();
            txt_Termin.Value = DateTime.Now;
            Del = del;
            cboxEPrzelewyKonta.Visible = false;
        }


        /// <summary>
        /// In compensation mode the user-defined payment date is forced on and the FK date option
        /// is hidden. Setting Op_Ustaw.Checked raises the handler already wired in
        /// InitializeComponent, which makes the date picker visible. The negative-amount warning
        /// label is also shown.
        /// </summary>
        public frm_WyszukiwaniaMapowaniaKont(Delegate del, bool bKompensaty)
        {
            InitializeComponent();
            ZaladujListy();
            txt_Termin.Value = DateTime.Now;
            Del = del;
            cboxEPrzelewyKonta.Visible = false;

            if (bKompensaty)
            {
                Op_Ustaw.Checked = true;
                Op_FK.Visible = false;
                txt_Termin.Value = DateTime.Now;
                Lab_Uwaga.Visible = true;
            }
        }

        public frm_WyszukiwaniaMapowaniaKont(Delegate del, bool bKompensaty, bool KontaZEprzelewów)
        {
            InitializeComponent();
            ZaladujListy();
            txt_Termin.Value = DateTime.Now;
            Del = del;
            // The e-transfer checkbox is shown here regardless of the argument values.
            cboxEPrzelewyKonta.Visible = true;//dodaj możliwośc wyboru kont powiązanych z eprzelewami

            if (bKompensaty)
            {
                Op_Ustaw.Checked = true;
                Op_FK.Visible = false;
                txt_Termin.Value = DateTime.Now;
                Lab_Uwaga.Visible = true;
            }
        }

        /// <summary>
        /// Any exception in this method is swallowed, so a failed query leaves the operation combo
        /// empty without a message. The finally block still restores the cursor.
        /// </summary>
        private void ZaladujListy()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Clear removes rows from every table already in the DataSet, so a repeated call
                // starts from empty tables.
                Ds.Clear();
                this.ZaladujDostepneKontoBankoweFirmy();

                // Fills a Konta table with the same user-filtered accounts. Nothing in this form
                // binds to it.
                var daKontoBankowe = new SqlDataAdapter("select s.nazwa +'  (' + m.konto +') - ' + m.symbol as nazwaPelna, m.Id ,s.nazwa as KontoNazwa, m.symbol, m.konto, m.bank  from tbl_WybraneSystemy s inner join tbl_mapowaniekont m on s.id = m.idsystem inner join tbl_UzytkownicyMapowanieKont k on m.id = k.IdKonta and k.uprawnienie = 1 and k.idUzytkownika = @IdUzytkownika and m.akt = 1 and s.akt = 1 order by Nazwa", WelvaNex.CurrCnnStr);
                daKontoBankowe.SelectCommand.Parameters.AddWithValue("@IdUzytkownika", DaneUsera.Id);
                daKontoBankowe.Fill(Ds, "Konta");

                // Reuses the same adapter and connection string with a new command text. The
                // @IdUzytkownika parameter stays attached but is not used by this query.
                daKontoBankowe.SelectCommand.CommandText = "Select * from tbl_Operacje where akt = 1";
                daKontoBankowe.Fill(Ds, "Operacje");

                cmb_Operacja.DataSource = Ds;
                cmb_Operacja.DataMember = "Operacje";
                cmb_Operacja.DisplayMember = "Nazwa";
                cmb_Operacja.ValueMember = "id";
                daKontoBankowe.Dispose();


                // Preselects the first operation flagged Domyslny = 1. If no row has that flag,
                // the combo keeps whatever selection binding gave it.
                DataRow[] vDR = Ds.Tables["Operacje"].Select("Domyslny = 1");
                if (vDR.Length > 0)
                    cmb_Operacja.SelectedValue = Convert.ToInt32(vDR[0]["id"]);

            }
            catch { }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }


        /// <summary>
        /// Loads the accounts the current user may use (uprawnienie = 1, both the mapping and the
        /// system active) and binds them to the account combo. The first row with domyslny = 1 is
        /// selected; if there is none, the first row overall is selected. When the list is empty,
        /// the selection and IdWybranegoKonta are left unchanged. Errors are reported in a message
        /// box rather than thrown.
        /// </summary>
        private void ZaladujDostepneKontoBankoweFirmy()
        {

            string SQL = "";
            int wybranySys = multiColumnCmbKontoBankowe.SelectedIndex;
            object oValue = null;
            if (wybranySys > -1)
            {
                // Keeps the earlier selection so it can be reassigned after the rebinding below.
                oValue = multiColumnCmbKontoBankowe.SelectedIndex;
            }

            SQL = "Select s.nazwa +'  (' + m.konto +') - ' + m.symbol as nazwa" +
            "  ,s.nazwa as KontoNazwa, s.nazwa +'  (' + m.konto +') - ' + m.symbol as PelnaNazwa" +
            ", m.symbol, m.id as id , m.konto, m.bank, m.domyslny" +
            ",s.id as IdSystemu" +
            " from tbl_WybraneSystemy s" +
            " inner join tbl_mapowaniekont m on s.id = m.idsystem" +
            " inner join tbl_UzytkownicyMapowanieKont k on m.id = k.IdKonta and k.uprawnienie = 1 and k.idUzytkownika = @IdUzytkownika" +
            " and m.akt = 1 and s.akt = 1 order by Nazwa";

            SqlDataAdapter daKontoBankowe = new SqlDataAdapter(SQL, WelvaNex.CurrCnnStr);
            daKontoBankowe.SelectCommand.Parameters.AddWithValue("@IdUzytkownika", DaneUsera.Id);
            try
            {
                if (Ds.Tables["DostepneKontoBankoweFirmy"] != null)
                {
                    Ds.Tables["DostepneKontoBankoweFirmy"].Rows.Clear();
                }
                daKontoBankowe.Fill(Ds, "DostepneKontoBankoweFirmy");

                multiColumnCmbKontoBankowe.DataSource = Ds.Tables["DostepneKontoBankoweFirmy"].DefaultView;
                multiColumnCmbKontoBankowe.DataMember = "DostepneKontoBankoweFirmy";
                multiColumnCmbKontoBankowe.ValueMember = "id";
                multiColumnCmbKontoBankowe.DisplayMember = "nazwa";

                if (wybranySys > -1)
                {
                    multiColumnCmbKontoBankowe.SelectedItem = oValue;
                }
                DataRow[] vDR = Ds.Tables["DostepneKontoBankoweFirmy"].Select("domyslny = 1");
                if (vDR.Length > 0)
                {
                    DataRow R = vDR[0];
                    multiColumnCmbKontoBankowe.SelectedItem = Convert.ToInt32(R["Id"]);
                    multiColumnCmbKontoBankowe.SelectedText = R["nazwa"].ToString();
                    // Column 4 of the query is m.id (nazwa, KontoNazwa, PelnaNazwa, symbol, id),
                    // so this stores the mapping id of the selected row.
                    IdWybranegoKonta = Convert.ToInt32(R[4]);
                    R = null;

                }
                else
                {
                    vDR = Ds.Tables["DostepneKontoBankoweFirmy"].Select();
                    if (vDR.Length > 0)
                    {
                        DataRow R = vDR[0];
                        multiColumnCmbKontoBankowe.SelectedItem = Convert.ToInt32(R["Id"]);
                        IdWybranegoKonta = Convert.ToInt32(R[4]);
                        R = null;
                    }
                }
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show("Podczas pobierania listy systemów bankowych wystąpiły błędy (" + exc.Message + ")!",
                    "Przelewy...", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            finally
            {
                daKontoBankowe.Dispose();
            }
        }

        private void cmd_anuluj_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// If no delegate is set, nothing is invoked. The button's DialogResult.OK still closes a
        /// form shown with ShowDialog.
        /// </summary>
        private void cmd_zapisz_Click(object sender, System.EventArgs e)
        {
            if (Del != null)
            {
                if (multiColumnCmbKontoBankowe.SelectedItem != null)
                {
                    // Cells[3] indexes the columns of the dropdown grid, which follow its layout
                    // and not the query's column order used with R[4]. Only the first selected
                    // item is read.
                    IdWybranegoKonta = Convert.ToInt32(multiColumnCmbKontoBankowe.DropDownList.GetRow(multiColumnCmbKontoBankowe.DropDownList.SelectedItems[0].Position).Cells[3].Text);
                }
                // The target method must take these seven values in this order: account id,
                // operation id, FK-date flag, date, e-transfer flag, optimise-details flag,
                // reverse-amounts flag. Method.Invoke checks the count and types only at run time,
                // and throws if they do not match.
                object[] o = new object[] { IdWybranegoKonta
                , cmb_Operacja.SelectedValue, Op_FK.Checked, txt_Termin.Value, cboxEPrzelewyKonta.Checked
                , cb_OptymalizujSzczegoly.Checked
                , cb_KwotyOdwrotne.Checked
                      };


                Del.Method.Invoke(Del.Target, o);
                // Cleared before Close so that a second click cannot call the target again.
                Del = null;
                this.Close();
            }
        }

        private void frm_WyszukiwaniaMapowaniaKont_Load(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Wired to both radio buttons, so the date picker is visible exactly while the
        /// user-defined date option is checked.
        /// </summary>
        private void Op_Ustaw_CheckedChanged(object sender, System.EventArgs e)
        {
            txt_Termin.Visible = Op_Ustaw.Checked;
        }

        private void multiColumnCmbKontoBankowe_ValueChanged(object sender, EventArgs e)
        {
            if (multiColumnCmbKontoBankowe.SelectedItem != null)
            {
                IdWybranegoKonta = Convert.ToInt32(multiColumnCmbKontoBankowe.DropDownList.GetRow(multiColumnCmbKontoBankowe.DropDownList.SelectedItems[0].Position).Cells[3].Text);
            }
        }

        /// <summary>
        /// While e-transfer accounts are requested, the account combo is locked. IdWybranegoKonta
        /// keeps its last value and is still passed on save.
        /// </summary>
        private void cboxEPrzelewyKonta_CheckedChanged(object sender, EventArgs e)
        {
            if (cboxEPrzelewyKonta.Checked == true)
                this.multiColumnCmbKontoBankowe.Enabled = false;
            else
                this.multiColumnCmbKontoBankowe.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez projektanta Windows Form

        /// <summary>
        /// Wymagana metoda obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            Janus.Windows.GridEX.GridEXLayout multiColumnCmbKontoBankowe_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_WyszukiwaniaMapowaniaKont));
            this.label15 = new System.Windows.Forms.Label();
            this.cmd_zapisz = new Janus.Windows.EditControls.UIButton();
            this.cmd_anuluj = new Janus.Windows.EditControls.UIButton();
            this.cmb_Operacja = new Janus.Windows.EditControls.UIComboBox();
            this.lab1 = new System.Windows.Forms.Label();
            this.P_Termiin = new Janus.Windows.EditControls.UIGroupBox();
            this.Lab_Uwaga = new System.Windows.Forms.Label();
            this.txt_Termin = new Janus.Windows.CalendarCombo.CalendarCombo();
            this.Op_Ustaw = new Janus.Windows.EditControls.UIRadioButton();
            this.Op_FK = new Janus.Windows.EditControls.UIRadioButton();
            this.multiColumnCmbKontoBankowe = new Janus.Windows.GridEX.EditControls.MultiColumnCombo();
            this.cboxEPrzelewyKonta = new System.Windows.Forms.CheckBox();
            this.cb_OptymalizujSzczegoly = new System.Windows.Forms.CheckBox();
            this.cb_KwotyOdwrotne = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.P_Termiin)).BeginInit();
            this.P_Termiin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.multiColumnCmbKontoBankowe)).BeginInit();
            this.SuspendLayout();
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(20, 29);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(133, 16);
            this.label15.TabIndex = 42;
            this.label15.Text = "Konto bankowe firmy";
            // 
            // cmd_zapisz
            // 
            this.cmd_zapisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_zapisz.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmd_zapisz.Location = new System.Drawing.Point(542, 20);
            this.cmd_zapisz.Name = "cmd_zapisz";
            this.cmd_zapisz.Size = new System.Drawing.Size(80, 24);
            this.cmd_zapisz.TabIndex = 59;
            this.cmd_zapisz.Text = "Zapisz";
            this.cmd_zapisz.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_zapisz.Click += new System.EventHandler(this.cmd_zapisz_Click);
            // 
            // cmd_anuluj
            // 
            this.cmd_anuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_anuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmd_anuluj.Location = new System.Drawing.Point(542, 50);
            this.cmd_anuluj.Name = "cmd_anuluj";
            this.cmd_anuluj.Size = new System.Drawing.Size(80, 24);
            this.cmd_anuluj.TabIndex = 60;
            this.cmd_anuluj.Text = "Anuluj";
            this.cmd_anuluj.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_anuluj.Click += new System.EventHandler(this.cmd_anuluj_Click);
            // 
            // cmb_Operacja
            // 
            this.cmb_Operacja.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmb_Operacja.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.cmb_Operacja.Location = new System.Drawing.Point(148, 53);
            this.cmb_Operacja.Name = "cmb_Operacja";
            this.cmb_Operacja.Size = new System.Drawing.Size(383, 20);
            this.cmb_Operacja.TabIndex = 60;
            this.cmb_Operacja.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // lab1
            // 
            this.lab1.BackColor = System.Drawing.SystemColors.Window;
            this.lab1.Location = new System.Drawing.Point(20, 57);
            this.lab1.Name = "lab1";
            this.lab1.Size = new System.Drawing.Size(143, 16);
            this.lab1.TabIndex = 61;
            this.lab1.Text = "Operacja bankowa";
            // 
            // P_Termiin
            // 
            this.P_Termiin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.P_Termiin.Controls.Add(this.Lab_Uwaga);
            this.P_Termiin.Controls.Add(this.txt_Termin);
            this.P_Termiin.Controls.Add(this.Op_Ustaw);
            this.P_Termiin.Controls.Add(this.Op_FK);
            this.P_Termiin.Location = new System.Drawing.Point(23, 89);
            this.P_Termiin.Name = "P_Termiin";
            this.P_Termiin.Size = new System.Drawing.Size(599, 79);
            this.P_Termiin.TabIndex = 65;
            this.P_Termiin.Text = "Termin płatności";
            this.P_Termiin.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2007;
            // 
            // Lab_Uwaga
            // 
            this.Lab_Uwaga.AutoSize = true;
            this.Lab_Uwaga.ForeColor = System.Drawing.Color.Red;
            this.Lab_Uwaga.Location = new System.Drawing.Point(8, 26);
            this.Lab_Uwaga.MaximumSize = new System.Drawing.Size(280, 0);
            this.Lab_Uwaga.Name = "Lab_Uwaga";
            this.Lab_Uwaga.Size = new System.Drawing.Size(278, 39);
            this.Lab_Uwaga.TabIndex = 66;
            this.Lab_Uwaga.Text = "Uwaga! Wybór zawiera pozycje o kwocie ujemnej, jeśli w wyniku grupowania powstaną" +
    " pozycje o ujemnej kwocie przelewu to zostaną automatycznie usunięte!";
            this.Lab_Uwaga.Visible = false;
            // 
            // txt_Termin
            // 
            this.txt_Termin.DropDownCalendar.FirstMonth = new System.DateTime(2006, 4, 1, 0, 0, 0, 0);
            this.txt_Termin.DropDownCalendar.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.txt_Termin.Location = new System.Drawing.Point(321, 45);
            this.txt_Termin.Name = "txt_Termin";
            this.txt_Termin.Size = new System.Drawing.Size(122, 20);
            this.txt_Termin.TabIndex = 67;
            this.txt_Termin.Value = new System.DateTime(2006, 4, 26, 0, 0, 0, 0);
            this.txt_Termin.Visible = false;
            this.txt_Termin.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            // 
            // Op_Ustaw
            // 
            this.Op_Ustaw.Location = new System.Drawing.Point(308, 21);
            this.Op_Ustaw.Name = "Op_Ustaw";
            this.Op_Ustaw.Size = new System.Drawing.Size(165, 18);
            this.Op_Ustaw.TabIndex = 66;
            this.Op_Ustaw.Text = "Definiowany termin płatności";
            this.Op_Ustaw.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.Op_Ustaw.CheckedChanged += new System.EventHandler(this.Op_Ustaw_CheckedChanged);
            // 
            // Op_FK
            // 
            this.Op_FK.Checked = true;
            this.Op_FK.Location = new System.Drawing.Point(11, 19);
            this.Op_FK.Name = "Op_FK";
            this.Op_FK.Size = new System.Drawing.Size(185, 20);
            this.Op_FK.TabIndex = 65;
            this.Op_FK.TabStop = true;
            this.Op_FK.Text = "Termin płatności z FK";
            this.Op_FK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.Op_FK.CheckedChanged += new System.EventHandler(this.Op_Ustaw_CheckedChanged);
            // 
            // multiColumnCmbKontoBankowe
            // 
            multiColumnCmbKontoBankowe_DesignTimeLayout.LayoutString = resources.GetString("multiColumnCmbKontoBankowe_DesignTimeLayout.LayoutString");
            this.multiColumnCmbKontoBankowe.DesignTimeLayout = multiColumnCmbKontoBankowe_DesignTimeLayout;
            this.multiColumnCmbKontoBankowe.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.multiColumnCmbKontoBankowe.Location = new System.Drawing.Point(148, 25);
            this.multiColumnCmbKontoBankowe.Name = "multiColumnCmbKontoBankowe";
            this.multiColumnCmbKontoBankowe.SelectedIndex = -1;
            this.multiColumnCmbKontoBankowe.SelectedItem = null;
            this.multiColumnCmbKontoBankowe.Size = new System.Drawing.Size(383, 20);
            this.multiColumnCmbKontoBankowe.TabIndex = 66;
            this.multiColumnCmbKontoBankowe.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // cboxEPrzelewyKonta
            // 
            this.cboxEPrzelewyKonta.AutoSize = true;
            this.cboxEPrzelewyKonta.Location = new System.Drawing.Point(23, 2);
            this.cboxEPrzelewyKonta.Name = "cboxEPrzelewyKonta";
            this.cboxEPrzelewyKonta.Size = new System.Drawing.Size(163, 17);
            this.cboxEPrzelewyKonta.TabIndex = 67;
            this.cboxEPrzelewyKonta.Text = "Pobierz konta z E-Przelewów";
            this.cboxEPrzelewyKonta.UseVisualStyleBackColor = true;
            this.cboxEPrzelewyKonta.Visible = false;
            this.cboxEPrzelewyKonta.CheckedChanged += new System.EventHandler(this.cboxEPrzelewyKonta_CheckedChanged);
            // 
            // cb_OptymalizujSzczegoly
            // 
            this.cb_OptymalizujSzczegoly.AutoSize = true;
            this.cb_OptymalizujSzczegoly.Checked = true;
            this.cb_OptymalizujSzczegoly.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_OptymalizujSzczegoly.Location = new System.Drawing.Point(23, 192);
            this.cb_OptymalizujSzczegoly.Name = "cb_OptymalizujSzczegoly";
            this.cb_OptymalizujSzczegoly.Size = new System.Drawing.Size(236, 17);
            this.cb_OptymalizujSzczegoly.TabIndex = 68;
            this.cb_OptymalizujSzczegoly.Text = "Optymalizuj szczegóły przelewu (Usuń [......])";
            this.cb_OptymalizujSzczegoly.UseVisualStyleBackColor = true;
            // 
            // cb_KwotyOdwrotne
            // 
            this.cb_KwotyOdwrotne.AutoSize = true;
            this.cb_KwotyOdwrotne.Location = new System.Drawing.Point(23, 215);
            this.cb_KwotyOdwrotne.Name = "cb_KwotyOdwrotne";
            this.cb_KwotyOdwrotne.Size = new System.Drawing.Size(83, 17);
            this.cb_KwotyOdwrotne.TabIndex = 69;
            this.cb_KwotyOdwrotne.Text = "Kwoty * (-1) ";
            this.cb_KwotyOdwrotne.UseVisualStyleBackColor = true;
            // 
            // frm_WyszukiwaniaMapowaniaKont
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(634, 244);
            this.ControlBox = false;
            this.Controls.Add(this.cb_KwotyOdwrotne);
            this.Controls.Add(this.cb_OptymalizujSzczegoly);
            this.Controls.Add(this.cboxEPrzelewyKonta);
            this.Controls.Add(this.multiColumnCmbKontoBankowe);
            this.Controls.Add(this.P_Termiin);
            this.Controls.Add(this.cmb_Operacja);
            this.Controls.Add(this.lab1);
            this.Controls.Add(this.cmd_anuluj);
            this.Controls.Add(this.cmd_zapisz);
            this.Controls.Add(this.label15);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(900, 520);
            this.MinimumSize = new System.Drawing.Size(650, 220);
            this.Name = "frm_WyszukiwaniaMapowaniaKont";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Uzgadnianie kont bankowych...";
            this.Load += new System.EventHandler(this.frm_WyszukiwaniaMapowaniaKont_Load);
            ((System.ComponentModel.ISupportInitialize)(this.P_Termiin)).EndInit();
            this.P_Termiin.ResumeLayout(false);
            this.P_Termiin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.multiColumnCmbKontoBankowe)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
