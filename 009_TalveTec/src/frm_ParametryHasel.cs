/*
 * Edits the single password-policy row (id 1) of table tbl_PH in a dialog. The constructor builds
 * the controls, registers the window with WelvaNex and loads the row into check boxes and up-down
 * fields. Zastosuj writes every field back with one UPDATE and closes only if that succeeds;
 * Anuluj closes without saving; Przywróć domyślne only resets the controls. Five detail group
 * boxes share one position and UstawGotFocus swaps them as the user moves between the rule check
 * boxes and their captions.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using Janus.Windows.UI.Dock;
using Janus.Windows.EditControls;
using System.Data.SqlClient;

namespace TalveTec
{
    public class frm_ParametryHasel : System.Windows.Forms.Form
    {
        private UIButton cmd_Anuluj;
        private UIButton cmd_Zastosuj;
        private UIGroupBox P_Glowny;
        private UIGroupBox P_Czas;
        private UIGroupBox P_Semantyka;
        /// <summary>
        /// The five detail group boxes are all placed at x 613, beyond P_Glowny's 516-pixel width,
        /// and start hidden. UstawGotFocus shows one of them by moving it to x 13.
        /// </summary>
        private UIGroupBox P_DlugoscHasla;
        private Label label3;
        private Label label4;
        private UIGroupBox P_TerminUtratyWaznosciHasla;
        private IntegerUpDown int_IloscCzasuDoOstrzezenia;
        private Label label11;
        private UIGroupBox P_OstatnioUzywaneHasla;
        private IntegerUpDown int_IloscZabonionychHasel;
        private Label label2;
        private UIGroupBox P_MaksymalnyWiekHasla;
        private IntegerUpDown int_MaxWiekHasla;
        private Label label1;
        private UIGroupBox P_PoziomZlozonosciHasla;
        private UICheckBox chk_WymagajDuzeMaleLitery;
        private UICheckBox chk_WymagajSpecjalnych;
        private UICheckBox chk_WymagajCyfr;
        private UICheckBox chk_WymagajLiter;
        /// <summary>
        /// T1 to T5 are read-only captions, each paired with one rule check box. Entering either
        /// member of a pair selects that rule's detail panel.
        /// </summary>
        private EditBox T5;
        private EditBox T4;
        private EditBox T3;
        private UICheckBox chk_ZblizajacyTermin;
        private UICheckBox chk_OstatnieHasla;
        private UICheckBox chk_WiekHasla;
        private EditBox T2;
        private EditBox T1;
        private UICheckBox chk_PoziomZlozonosci;
        private UICheckBox chk_DlugoscHasla;
        private IntegerUpDown int_MaxDlugoscHasla;
        private IntegerUpDown int_MinDlugoscHasla;
        private System.ComponentModel.IContainer components = null;
        #region Private Variables
   

        private UIButton cmd_Przywroc;
        #endregion

        public frm_ParametryHasel()
        {
            InitializeComponent();
            // Registers this window under PolitykaHasel. Dispose removes the same entry with
            // UsunOkno.
            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.PolitykaHasel, this);
            // Must run after InitializeComponent, because it writes into the controls created
            // there.
            this.WczytajParametry();
        }

        private void WczytajParametry()
        { 
            Cursor.Current = Cursors.WaitCursor;
            // Only row id 1 is read. If it is missing, Read returns false and the controls keep
            // their designer defaults: length 3 to 40, age 30, history 3, warning 14 days.
            string text = "select * from tbl_PH where id = 1";

            SqlConnection cnn = new System.Data.SqlClient.SqlConnection(WelvaNex.CurrCnnStr);

            try
            {
                cnn.Open();
                System.Data.SqlClient.SqlDataReader rst = default(System.Data.SqlClient.SqlDataReader);
                SqlCommand cmd = new System.Data.SqlClient.SqlCommand(text, cnn);
                rst = cmd.ExecuteReader();

                if (rst != null)
                {
                    if (rst.Read())
                    {
                        // Each column is looked up by name. A NULL value makes .Value throw
                        // SqlNullValueException, which the catch reports. Controls set before that
                        // point keep the loaded values, and this one and later ones keep their
                        // defaults.
                        this.chk_DlugoscHasla.Checked = rst.GetSqlBoolean(rst.GetOrdinal("DlugoscHasla")).Value;
                        this.int_MinDlugoscHasla.Value = rst.GetSqlInt32(rst.GetOrdinal("DlugoscHaslaMin$")).Value;
                        this.int_MaxDlugoscHasla.Value = rst.GetSqlInt32(rst.GetOrdinal("DlugoscHaslaMax$")).Value;
                        this.chk_PoziomZlozonosci.Checked = rst.GetSqlBoolean(rst.GetOrdinal("PoziomZlozonosci")).Value;
                        this.chk_WymagajCyfr.Checked = rst.GetSqlBoolean(rst.GetOrdinal("PoziomZlozonosciWymagajCyfr$")).Value;
                        this.chk_WymagajLiter.Checked = rst.GetSqlBoolean(rst.GetOrdinal("PoziomZlozonosciWymagajLiter$")).Value;
                        this.chk_WymagajSpecjalnych.Checked = rst.GetSqlBoolean(rst.GetOrdinal("PoziomZlozonosciWymagajZS$")).Value;
                        this.chk_WymagajDuzeMaleLitery.Checked = rst.GetSqlBoolean(rst.GetOrdinal("PoziomZlozonosciWymagajWMLiter$")).Value;
                        this.chk_WiekHasla.Checked = rst.GetSqlBoolean(rst.GetOrdinal("WiekHasla")).Value;

                        this.int_MaxWiekHasla.Value = rst.GetSqlInt32(rst.GetOrdinal("WiekHaslaMax$")).Value;
                        this.chk_OstatnieHasla.Checked = rst.GetSqlBoolean(rst.GetOrdinal("OstatnieHasla")).Value;
                        this.int_IloscZabonionychHasel.Value = rst.GetSqlInt32(rst.GetOrdinal("OstatnieHaslaIlosc$")).Value;
                        this.chk_ZblizajacyTermin.Checked = rst.GetSqlBoolean(rst.GetOrdinal("UtrataWaznosciHasla")).Value;
                        this.int_IloscCzasuDoOstrzezenia.Value = rst.GetSqlInt32(rst.GetOrdinal("UtrataWaznosciHaslaDni$")).Value;
                    }
                    rst.Close();
                    cmd.Dispose();
                }
            }
            catch (Exception exerr)
            {
                // Any failure (connection, unknown column, NULL) only shows a message. The form
                // still opens with whatever was loaded so far.
                MessageBox.Show("Pobranie parametrów polityki haseł nie powiodło się: " +
                                exerr.Message, "Parametry polityki haseł...", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on success and on failure, so the connection is closed and the wait cursor
                // reset even when the reader threw.
                if (cnn.State != ConnectionState.Closed) cnn.Close();
                cnn.Dispose();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns true when the UPDATE ran without an exception, and false after showing the
        /// error. The affected row count is not checked, so a missing id 1 row still yields true.
        /// </summary>
        private bool ZapisDane()
        {

            // Created with IDC_WAIT for this form and released through ZerujKursor in the finally
            // block on every path.
            Kursorek2 oKursorek = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);

            System.Data.SqlClient.SqlCommand oCmd = new System.Data.SqlClient.SqlCommand();

            System.Data.SqlClient.SqlConnection oCnn =
                new System.Data.SqlClient.SqlConnection(WelvaNex.CurrCnnStr);

            bool result = true;

            try {

                oCnn.Open();

                oCmd.Connection = oCnn;

                // Check boxes become the literals 1 or 0, and up-down values become their integer
                // text. For example, all boxes ticked with default values gives "DlugoscHasla = 1,
                // … DlugoscHaslaMin$ = 3, DlugoscHaslaMax$ = 40, … UtrataWaznosciHasla = 1 where
                // id = 1". The column list mirrors WczytajParametry, so a new setting needs both
                // places changed.
                string strSqlStmt = "update tbl_PH set \n" +
                           "  DlugoscHasla = " + ((this.chk_DlugoscHasla.Checked == true) ? "1" : "0") + ",\n" +
                           "  PoziomZlozonosci = " + ((this.chk_PoziomZlozonosci.Checked == true) ? "1" : "0") + ",\n" +
                           "  PoziomZlozonosciWymagajLiter$ = " + ((this.chk_WymagajLiter.Checked == true) ? "1" : "0") + ",\n" +
                           "  PoziomZlozonosciWymagajCyfr$ = " + ((this.chk_WymagajCyfr.Checked == true) ? "1" : "0") + ",\n" +
                           "  PoziomZlozonosciWymagajZS$ = " + ((this.chk_WymagajSpecjalnych.Checked == true) ? "1" : "0") + ",\n" +
                           "  PoziomZlozonosciWymagajWMLiter$ = " + ((this.chk_WymagajDuzeMaleLitery.Checked == true) ? "1" : "0") + ",\n" +
                           "  WiekHasla = " + ((this.chk_WiekHasla.Checked == true) ? "1" : "0") + ",\n" +
                           "  OstatnieHasla = " + ((this.chk_OstatnieHasla.Checked == true) ? "1" : "0") + ",\n" +
                           "  DlugoscHaslaMin$ = " + this.int_MinDlugoscHasla.Value.ToString() + ",\n" +
                           "  DlugoscHaslaMax$ = " + this.int_MaxDlugoscHasla.Value.ToString() + ",\n" +
                           "  WiekHaslaMax$ = " + this.int_MaxWiekHasla.Value.ToString() + ",\n" +
                           "  OstatnieHaslaIlosc$ = " + this.int_IloscZabonionychHasel.Value.ToString() + ",\n" +
                           "  UtrataWaznosciHaslaDni$ = " + this.int_IloscCzasuDoOstrzezenia.Value.ToString() + ",\n" +
                           "  UtrataWaznosciHasla = " + ((this.chk_ZblizajacyTermin.Checked == true) ? "1" : "0") + 
                           " where id = 1";

                oCmd.CommandText = strSqlStmt;

                oCmd.ExecuteNonQuery();

                oCnn.Close();

                oCnn.Dispose();

                oCmd.Dispose();

            }
            catch (Exception exp) 
            { 
                // Shows the exception text and returns false, so cmd_Zastosuj_Click keeps the form
                // open.
                MessageBox.Show("Zapis nie powiódł się (" + exp.Message + ")", 
                    "Błąd...", MessageBoxButtons.OK, MessageBoxIcon.Error); 
                result = false;
            }
            finally { oKursorek.ZerujKursor(this); oKursorek = null; }

            return result;
        }


        private void cmd_Anuluj_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Enter handler shared by T1 to T5 and the five rule check boxes. It first clears every
        /// caption highlight and hides every detail panel. Then, by the sender's Name, it
        /// highlights the paired caption and moves that rule's panel into view. Example: entering
        /// chk_WiekHasla or T3 colours T3 and shows P_MaksymalnyWiekHasla. A name not listed in the
        /// switch leaves all panels hidden.
        /// </summary>
        private void UstawGotFocus(object sender, EventArgs e)
        {
            Control c = (Control)sender;

            this.T1.BackColor = System.Drawing.SystemColors.Window;
            this.T2.BackColor = System.Drawing.SystemColors.Window;
            this.T3.BackColor = System.Drawing.SystemColors.Window;
            this.T4.BackColor = System.Drawing.SystemColors.Window;
            this.T5.BackColor = System.Drawing.SystemColors.Window;

            this.P_DlugoscHasla.Visible = false;
            this.P_PoziomZlozonosciHasla.Visible = false;
            this.P_MaksymalnyWiekHasla.Visible = false;
            this.P_OstatnioUzywaneHasla.Visible = false;
            this.P_TerminUtratyWaznosciHasla.Visible = false;

            // Cases compare Name strings set in InitializeComponent, so renaming a control there
            // requires renaming its case here.
            switch (c.Name.ToString()) {

                case "chk_DlugoscHasla":
                case "T1":

                    this.T1.BackColor = System.Drawing.SystemColors.MenuHighlight;
                    this.P_DlugoscHasla.Visible = true;
                    this.P_DlugoscHasla.Left = 13;
                    break;
                case "chk_PoziomZlozonosci":
                case "T2":

                    this.T2.BackColor = System.Drawing.SystemColors.MenuHighlight;
                    this.P_PoziomZlozonosciHasla.Visible = true;
                    this.P_PoziomZlozonosciHasla.Left = 13;
                    break;
                case "chk_WiekHasla":
                case "T3":

                    this.T3.BackColor = System.Drawing.SystemColors.MenuHighlight;
                    this.P_MaksymalnyWiekHasla.Visible = true;
                    this.P_MaksymalnyWiekHasla.Left = 13;
                    break;
                case "chk_OstatnieHasla":
                case "T4":
                    this.T4.BackColor = System.Drawing.SystemColors.MenuHighlight;
                    this.P_OstatnioUzywaneHasla.Visible = true;
                    this.P_OstatnioUzywaneHasla.Left = 13;
                    break;
                case "chk_ZblizajacyTermin":
                case "T5":
                    this.T5.BackColor = System.Drawing.SystemColors.MenuHighlight;
                    this.P_TerminUtratyWaznosciHasla.Visible = true;
                    this.P_TerminUtratyWaznosciHasla.Left = 13;
                    break;
            }
        }

        /// <summary>
        /// After a Yes answer, sets the controls to the same values as the designer defaults.
        /// Nothing is stored until Zastosuj saves.
        /// </summary>
        private void cmd_Przywroc_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Program dokona przywrócenia domyślnej polityki haseł. Czy kontynuować?",
                             "Polityka bezpieczeństwa haseł...", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No) return;
            this.chk_DlugoscHasla.Checked = true;
            this.int_MinDlugoscHasla.Value = 3;
            this.int_MaxDlugoscHasla.Value = 40;
            this.chk_PoziomZlozonosci.Checked = true;
            this.chk_WymagajCyfr.Checked = true;
            this.chk_WymagajLiter.Checked = true;
            this.chk_WymagajSpecjalnych.Checked = true;
            this.chk_WymagajDuzeMaleLitery.Checked = true;
            this.chk_WiekHasla.Checked= true;
            this.int_MaxWiekHasla.Value = 30;
            this.chk_OstatnieHasla.Checked = true;
            this.int_IloscZabonionychHasel.Value = 3;
            this.chk_ZblizajacyTermin.Checked = true;
            this.int_IloscCzasuDoOstrzezenia.Value = 14;
        }

        private void cmd_Zastosuj_Click(object sender, EventArgs e)
        {
            // The form closes only when ZapisDane returns true. On failure it stays open and the
            // edits remain.
            if (this.ZapisDane() == true) this.Close();
        }

        protected override void
        Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            // Unregisters the window after base disposal, pairing with ZapiszUchwytOkna in the
            // constructor.
            WelvaNex.UsunOkno(WelvaNex.E_Okna.PolitykaHasel);
        }

        #region InitializeComponent
        /// <summary>
        /// Creates and lays out the controls. The up-down Minimum and Maximum set here bound what
        /// can be entered: length 3 to 40, age 3 to 90 days, history 3 to 40, warning 3 to 30 days.
        /// Each check box and caption gets UstawGotFocus as its Enter handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_ParametryHasel));
            this.cmd_Anuluj = new Janus.Windows.EditControls.UIButton();
            this.cmd_Zastosuj = new Janus.Windows.EditControls.UIButton();
            this.P_Glowny = new Janus.Windows.EditControls.UIGroupBox();
            this.P_TerminUtratyWaznosciHasla = new Janus.Windows.EditControls.UIGroupBox();
            this.int_IloscCzasuDoOstrzezenia = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.P_OstatnioUzywaneHasla = new Janus.Windows.EditControls.UIGroupBox();
            this.int_IloscZabonionychHasel = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.P_MaksymalnyWiekHasla = new Janus.Windows.EditControls.UIGroupBox();
            this.int_MaxWiekHasla = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.P_PoziomZlozonosciHasla = new Janus.Windows.EditControls.UIGroupBox();
            this.chk_WymagajDuzeMaleLitery = new Janus.Windows.EditControls.UICheckBox();
            this.chk_WymagajSpecjalnych = new Janus.Windows.EditControls.UICheckBox();
            this.chk_WymagajCyfr = new Janus.Windows.EditControls.UICheckBox();
            this.chk_WymagajLiter = new Janus.Windows.EditControls.UICheckBox();
            this.P_Czas = new Janus.Windows.EditControls.UIGroupBox();
            this.T5 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.T4 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.T3 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.chk_ZblizajacyTermin = new Janus.Windows.EditControls.UICheckBox();
            this.chk_OstatnieHasla = new Janus.Windows.EditControls.UICheckBox();
            this.chk_WiekHasla = new Janus.Windows.EditControls.UICheckBox();
            this.P_Semantyka = new Janus.Windows.EditControls.UIGroupBox();
            this.T2 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.T1 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.chk_PoziomZlozonosci = new Janus.Windows.EditControls.UICheckBox();
            this.chk_DlugoscHasla = new Janus.Windows.EditControls.UICheckBox();
            this.P_DlugoscHasla = new Janus.Windows.EditControls.UIGroupBox();
            this.int_MaxDlugoscHasla = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
            this.int_MinDlugoscHasla = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmd_Przywroc = new Janus.Windows.EditControls.UIButton();
            ((System.ComponentModel.ISupportInitialize)(this.P_Glowny)).BeginInit();
            this.P_Glowny.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.P_TerminUtratyWaznosciHasla)).BeginInit();
            this.P_TerminUtratyWaznosciHasla.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.P_OstatnioUzywaneHasla)).BeginInit();
            this.P_OstatnioUzywaneHasla.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.P_MaksymalnyWiekHasla)).BeginInit();
            this.P_MaksymalnyWiekHasla.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.P_PoziomZlozonosciHasla)).BeginInit();
            this.P_PoziomZlozonosciHasla.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.P_Czas)).BeginInit();
            this.P_Czas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.P_Semantyka)).BeginInit();
            this.P_Semantyka.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.P_DlugoscHasla)).BeginInit();
            this.P_DlugoscHasla.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmd_Anuluj
            // 
            this.cmd_Anuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmd_Anuluj.Location = new System.Drawing.Point(98, 12);
            this.cmd_Anuluj.Name = "cmd_Anuluj";
            this.cmd_Anuluj.Size = new System.Drawing.Size(80, 24);
            this.cmd_Anuluj.TabIndex = 16;
            this.cmd_Anuluj.Text = "Anuluj";
            this.cmd_Anuluj.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_Anuluj.Click += new System.EventHandler(this.cmd_Anuluj_Click);
            // 
            // cmd_Zastosuj
            // 
            this.cmd_Zastosuj.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmd_Zastosuj.Location = new System.Drawing.Point(12, 12);
            this.cmd_Zastosuj.Name = "cmd_Zastosuj";
            this.cmd_Zastosuj.Size = new System.Drawing.Size(80, 24);
            this.cmd_Zastosuj.TabIndex = 15;
            this.cmd_Zastosuj.Text = "Zastosuj";
            this.cmd_Zastosuj.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_Zastosuj.Click += new System.EventHandler(this.cmd_Zastosuj_Click);
            // 
            // P_Glowny
            // 
            this.P_Glowny.Controls.Add(this.P_TerminUtratyWaznosciHasla);
            this.P_Glowny.Controls.Add(this.P_OstatnioUzywaneHasla);
            this.P_Glowny.Controls.Add(this.P_MaksymalnyWiekHasla);
            this.P_Glowny.Controls.Add(this.P_PoziomZlozonosciHasla);
            this.P_Glowny.Controls.Add(this.P_Czas);
            this.P_Glowny.Controls.Add(this.P_Semantyka);
            this.P_Glowny.Controls.Add(this.P_DlugoscHasla);
            this.P_Glowny.Location = new System.Drawing.Point(12, 42);
            this.P_Glowny.Name = "P_Glowny";
            this.P_Glowny.Size = new System.Drawing.Size(516, 287);
            this.P_Glowny.TabIndex = 17;
            this.P_Glowny.Text = "Polityka bezpieczeństwa haseł";
            this.P_Glowny.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // P_TerminUtratyWaznosciHasla
            // 
            this.P_TerminUtratyWaznosciHasla.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.P_TerminUtratyWaznosciHasla.Controls.Add(this.int_IloscCzasuDoOstrzezenia);
            this.P_TerminUtratyWaznosciHasla.Controls.Add(this.label11);
            this.P_TerminUtratyWaznosciHasla.Location = new System.Drawing.Point(613, 189);
            this.P_TerminUtratyWaznosciHasla.Name = "P_TerminUtratyWaznosciHasla";
            this.P_TerminUtratyWaznosciHasla.Size = new System.Drawing.Size(497, 92);
            this.P_TerminUtratyWaznosciHasla.TabIndex = 24;
            this.P_TerminUtratyWaznosciHasla.Text = "Ostrzeżenie o zbliżającym się terminie utraty ważności hasła";
            this.P_TerminUtratyWaznosciHasla.Visible = false;
            this.P_TerminUtratyWaznosciHasla.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // int_IloscCzasuDoOstrzezenia
            // 
            this.int_IloscCzasuDoOstrzezenia.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.int_IloscCzasuDoOstrzezenia.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.int_IloscCzasuDoOstrzezenia.Location = new System.Drawing.Point(349, 41);
            this.int_IloscCzasuDoOstrzezenia.Maximum = 30;
            this.int_IloscCzasuDoOstrzezenia.Minimum = 3;
            this.int_IloscCzasuDoOstrzezenia.Name = "int_IloscCzasuDoOstrzezenia";
            this.int_IloscCzasuDoOstrzezenia.Size = new System.Drawing.Size(62, 20);
            this.int_IloscCzasuDoOstrzezenia.TabIndex = 4;
            this.int_IloscCzasuDoOstrzezenia.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.int_IloscCzasuDoOstrzezenia.Value = 14;
            this.int_IloscCzasuDoOstrzezenia.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(15, 44);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(317, 13);
            this.label11.TabIndex = 2;
            this.label11.Text = "Okres czasu w dniach od którego będzie pojawiać się ostrzeżenie";
            // 
            // P_OstatnioUzywaneHasla
            // 
            this.P_OstatnioUzywaneHasla.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.P_OstatnioUzywaneHasla.Controls.Add(this.int_IloscZabonionychHasel);
            this.P_OstatnioUzywaneHasla.Controls.Add(this.label2);
            this.P_OstatnioUzywaneHasla.Location = new System.Drawing.Point(613, 189);
            this.P_OstatnioUzywaneHasla.Name = "P_OstatnioUzywaneHasla";
            this.P_OstatnioUzywaneHasla.Size = new System.Drawing.Size(497, 92);
            this.P_OstatnioUzywaneHasla.TabIndex = 23;
            this.P_OstatnioUzywaneHasla.Text = "Ostatnio używane hasła";
            this.P_OstatnioUzywaneHasla.Visible = false;
            this.P_OstatnioUzywaneHasla.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // int_IloscZabonionychHasel
            // 
            this.int_IloscZabonionychHasel.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.int_IloscZabonionychHasel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.int_IloscZabonionychHasel.Location = new System.Drawing.Point(251, 41);
            this.int_IloscZabonionychHasel.Maximum = 40;
            this.int_IloscZabonionychHasel.Minimum = 3;
            this.int_IloscZabonionychHasel.Name = "int_IloscZabonionychHasel";
            this.int_IloscZabonionychHasel.Size = new System.Drawing.Size(62, 20);
            this.int_IloscZabonionychHasel.TabIndex = 4;
            this.int_IloscZabonionychHasel.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.int_IloscZabonionychHasel.Value = 3;
            this.int_IloscZabonionychHasel.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(221, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Ilość zabronionych ostatnio używanych haseł";
            // 
            // P_MaksymalnyWiekHasla
            // 
            this.P_MaksymalnyWiekHasla.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.P_MaksymalnyWiekHasla.Controls.Add(this.int_MaxWiekHasla);
            this.P_MaksymalnyWiekHasla.Controls.Add(this.label1);
            this.P_MaksymalnyWiekHasla.Location = new System.Drawing.Point(613, 189);
            this.P_MaksymalnyWiekHasla.Name = "P_MaksymalnyWiekHasla";
            this.P_MaksymalnyWiekHasla.Size = new System.Drawing.Size(497, 92);
            this.P_MaksymalnyWiekHasla.TabIndex = 22;
            this.P_MaksymalnyWiekHasla.Text = "Maksymalny wiek hasła";
            this.P_MaksymalnyWiekHasla.Visible = false;
            this.P_MaksymalnyWiekHasla.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // int_MaxWiekHasla
            // 
            this.int_MaxWiekHasla.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.int_MaxWiekHasla.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.int_MaxWiekHasla.Location = new System.Drawing.Point(186, 41);
            this.int_MaxWiekHasla.Maximum = 90;
            this.int_MaxWiekHasla.Minimum = 3;
            this.int_MaxWiekHasla.Name = "int_MaxWiekHasla";
            this.int_MaxWiekHasla.Size = new System.Drawing.Size(62, 20);
            this.int_MaxWiekHasla.TabIndex = 4;
            this.int_MaxWiekHasla.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.int_MaxWiekHasla.Value = 30;
            this.int_MaxWiekHasla.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(166, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Maksymalny wiek hasła w dniach";
            // 
            // P_PoziomZlozonosciHasla
            // 
            this.P_PoziomZlozonosciHasla.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.P_PoziomZlozonosciHasla.Controls.Add(this.chk_WymagajDuzeMaleLitery);
            this.P_PoziomZlozonosciHasla.Controls.Add(this.chk_WymagajSpecjalnych);
            this.P_PoziomZlozonosciHasla.Controls.Add(this.chk_WymagajCyfr);
            this.P_PoziomZlozonosciHasla.Controls.Add(this.chk_WymagajLiter);
            this.P_PoziomZlozonosciHasla.Location = new System.Drawing.Point(613, 189);
            this.P_PoziomZlozonosciHasla.Name = "P_PoziomZlozonosciHasla";
            this.P_PoziomZlozonosciHasla.Size = new System.Drawing.Size(497, 92);
            this.P_PoziomZlozonosciHasla.TabIndex = 21;
            this.P_PoziomZlozonosciHasla.Text = "Poziom złożoności hasła";
            this.P_PoziomZlozonosciHasla.Visible = false;
            this.P_PoziomZlozonosciHasla.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // chk_WymagajDuzeMaleLitery
            // 
            this.chk_WymagajDuzeMaleLitery.Location = new System.Drawing.Point(238, 49);
            this.chk_WymagajDuzeMaleLitery.Name = "chk_WymagajDuzeMaleLitery";
            this.chk_WymagajDuzeMaleLitery.Size = new System.Drawing.Size(201, 19);
            this.chk_WymagajDuzeMaleLitery.TabIndex = 7;
            this.chk_WymagajDuzeMaleLitery.Text = "Wymagaj wielkich i małych liter";
            // 
            // chk_WymagajSpecjalnych
            // 
            this.chk_WymagajSpecjalnych.Location = new System.Drawing.Point(238, 26);
            this.chk_WymagajSpecjalnych.Name = "chk_WymagajSpecjalnych";
            this.chk_WymagajSpecjalnych.Size = new System.Drawing.Size(201, 19);
            this.chk_WymagajSpecjalnych.TabIndex = 6;
            this.chk_WymagajSpecjalnych.Text = "Wymagaj znaków specjalnych";
            // 
            // chk_WymagajCyfr
            // 
            this.chk_WymagajCyfr.Location = new System.Drawing.Point(13, 49);
            this.chk_WymagajCyfr.Name = "chk_WymagajCyfr";
            this.chk_WymagajCyfr.Size = new System.Drawing.Size(201, 19);
            this.chk_WymagajCyfr.TabIndex = 5;
            this.chk_WymagajCyfr.Text = "Wymagaj cyfr";
            // 
            // chk_WymagajLiter
            // 
            this.chk_WymagajLiter.Location = new System.Drawing.Point(13, 24);
            this.chk_WymagajLiter.Name = "chk_WymagajLiter";
            this.chk_WymagajLiter.Size = new System.Drawing.Size(201, 19);
            this.chk_WymagajLiter.TabIndex = 4;
            this.chk_WymagajLiter.Text = "Wymagaj liter";
            // 
            // P_Czas
            // 
            this.P_Czas.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.P_Czas.Controls.Add(this.T5);
            this.P_Czas.Controls.Add(this.T4);
            this.P_Czas.Controls.Add(this.T3);
            this.P_Czas.Controls.Add(this.chk_ZblizajacyTermin);
            this.P_Czas.Controls.Add(this.chk_OstatnieHasla);
            this.P_Czas.Controls.Add(this.chk_WiekHasla);
            this.P_Czas.Location = new System.Drawing.Point(13, 92);
            this.P_Czas.Name = "P_Czas";
            this.P_Czas.Size = new System.Drawing.Size(497, 91);
            this.P_Czas.TabIndex = 20;
            this.P_Czas.Text = "Reguły semantyki";
            this.P_Czas.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // T5
            // 
            this.T5.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.T5.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.T5.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            this.T5.Location = new System.Drawing.Point(34, 63);
            this.T5.Name = "T5";
            this.T5.ReadOnly = true;
            this.T5.Size = new System.Drawing.Size(448, 18);
            this.T5.TabIndex = 9;
            this.T5.Text = "Ostrzeżenie o zbliżającym się terminie utraty ważności hasła";
            this.T5.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            this.T5.Enter += new System.EventHandler(this.UstawGotFocus);
            // 
            // T4
            // 
            this.T4.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.T4.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.T4.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            this.T4.Location = new System.Drawing.Point(34, 42);
            this.T4.Name = "T4";
            this.T4.ReadOnly = true;
            this.T4.Size = new System.Drawing.Size(448, 18);
            this.T4.TabIndex = 8;
            this.T4.Text = "Ostatnio używane hasła";
            this.T4.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            this.T4.Enter += new System.EventHandler(this.UstawGotFocus);
            // 
            // T3
            // 
            this.T3.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.T3.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.T3.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            this.T3.Location = new System.Drawing.Point(34, 20);
            this.T3.Name = "T3";
            this.T3.ReadOnly = true;
            this.T3.Size = new System.Drawing.Size(448, 18);
            this.T3.TabIndex = 7;
            this.T3.Text = "Maksymalny wiek hasła";
            this.T3.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            this.T3.Enter += new System.EventHandler(this.UstawGotFocus);
            // 
            // chk_ZblizajacyTermin
            // 
            this.chk_ZblizajacyTermin.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.chk_ZblizajacyTermin.Location = new System.Drawing.Point(13, 62);
            this.chk_ZblizajacyTermin.Name = "chk_ZblizajacyTermin";
            this.chk_ZblizajacyTermin.Size = new System.Drawing.Size(15, 19);
            this.chk_ZblizajacyTermin.TabIndex = 5;
            this.chk_ZblizajacyTermin.Enter += new System.EventHandler(this.UstawGotFocus);
            // 
            // chk_OstatnieHasla
            // 
            this.chk_OstatnieHasla.Location = new System.Drawing.Point(13, 40);
            this.chk_OstatnieHasla.Name = "chk_OstatnieHasla";
            this.chk_OstatnieHasla.Size = new System.Drawing.Size(15, 19);
            this.chk_OstatnieHasla.TabIndex = 4;
            this.chk_OstatnieHasla.Enter += new System.EventHandler(this.UstawGotFocus);
            // 
            // chk_WiekHasla
            // 
            this.chk_WiekHasla.Location = new System.Drawing.Point(13, 19);
            this.chk_WiekHasla.Name = "chk_WiekHasla";
            this.chk_WiekHasla.Size = new System.Drawing.Size(15, 19);
            this.chk_WiekHasla.TabIndex = 3;
            this.chk_WiekHasla.Enter += new System.EventHandler(this.UstawGotFocus);
            // 
            // P_Semantyka
            // 
            this.P_Semantyka.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.P_Semantyka.Controls.Add(this.T2);
            this.P_Semantyka.Controls.Add(this.T1);
            this.P_Semantyka.Controls.Add(this.chk_PoziomZlozonosci);
            this.P_Semantyka.Controls.Add(this.chk_DlugoscHasla);
            this.P_Semantyka.Location = new System.Drawing.Point(13, 19);
            this.P_Semantyka.Name = "P_Semantyka";
            this.P_Semantyka.Size = new System.Drawing.Size(497, 67);
            this.P_Semantyka.TabIndex = 19;
            this.P_Semantyka.Text = "Reguły semantyki";
            this.P_Semantyka.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // T2
            // 
            this.T2.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.T2.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.T2.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            this.T2.Location = new System.Drawing.Point(34, 39);
            this.T2.Name = "T2";
            this.T2.ReadOnly = true;
            this.T2.Size = new System.Drawing.Size(448, 18);
            this.T2.TabIndex = 6;
            this.T2.Text = "Poziom złożoności hasła";
            this.T2.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            this.T2.Enter += new System.EventHandler(this.UstawGotFocus);
            // 
            // T1
            // 
            this.T1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.T1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.T1.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            this.T1.Location = new System.Drawing.Point(34, 19);
            this.T1.Name = "T1";
            this.T1.ReadOnly = true;
            this.T1.Size = new System.Drawing.Size(448, 18);
            this.T1.TabIndex = 5;
            this.T1.Text = "Długość hasła (minimum trzy znaki)";
            this.T1.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            this.T1.Enter += new System.EventHandler(this.UstawGotFocus);
            // 
            // chk_PoziomZlozonosci
            // 
            this.chk_PoziomZlozonosci.Location = new System.Drawing.Point(13, 38);
            this.chk_PoziomZlozonosci.Name = "chk_PoziomZlozonosci";
            this.chk_PoziomZlozonosci.Size = new System.Drawing.Size(15, 19);
            this.chk_PoziomZlozonosci.TabIndex = 4;
            this.chk_PoziomZlozonosci.Enter += new System.EventHandler(this.UstawGotFocus);
            // 
            // chk_DlugoscHasla
            // 
            this.chk_DlugoscHasla.Location = new System.Drawing.Point(13, 19);
            this.chk_DlugoscHasla.Name = "chk_DlugoscHasla";
            this.chk_DlugoscHasla.Size = new System.Drawing.Size(15, 19);
            this.chk_DlugoscHasla.TabIndex = 3;
            this.chk_DlugoscHasla.Enter += new System.EventHandler(this.UstawGotFocus);
            // 
            // P_DlugoscHasla
            // 
            this.P_DlugoscHasla.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.P_DlugoscHasla.Controls.Add(this.int_MaxDlugoscHasla);
            this.P_DlugoscHasla.Controls.Add(this.int_MinDlugoscHasla);
            this.P_DlugoscHasla.Controls.Add(this.label3);
            this.P_DlugoscHasla.Controls.Add(this.label4);
            this.P_DlugoscHasla.Location = new System.Drawing.Point(613, 189);
            this.P_DlugoscHasla.Name = "P_DlugoscHasla";
            this.P_DlugoscHasla.Size = new System.Drawing.Size(497, 92);
            this.P_DlugoscHasla.TabIndex = 20;
            this.P_DlugoscHasla.Text = "Długość hasła";
            this.P_DlugoscHasla.Visible = false;
            this.P_DlugoscHasla.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // int_MaxDlugoscHasla
            // 
            this.int_MaxDlugoscHasla.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.int_MaxDlugoscHasla.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.int_MaxDlugoscHasla.Location = new System.Drawing.Point(184, 49);
            this.int_MaxDlugoscHasla.Maximum = 40;
            this.int_MaxDlugoscHasla.Minimum = 3;
            this.int_MaxDlugoscHasla.Name = "int_MaxDlugoscHasla";
            this.int_MaxDlugoscHasla.Size = new System.Drawing.Size(62, 20);
            this.int_MaxDlugoscHasla.TabIndex = 4;
            this.int_MaxDlugoscHasla.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.int_MaxDlugoscHasla.Value = 40;
            this.int_MaxDlugoscHasla.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // int_MinDlugoscHasla
            // 
            this.int_MinDlugoscHasla.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.int_MinDlugoscHasla.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.int_MinDlugoscHasla.Location = new System.Drawing.Point(184, 23);
            this.int_MinDlugoscHasla.Maximum = 40;
            this.int_MinDlugoscHasla.Minimum = 3;
            this.int_MinDlugoscHasla.Name = "int_MinDlugoscHasla";
            this.int_MinDlugoscHasla.Size = new System.Drawing.Size(62, 20);
            this.int_MinDlugoscHasla.TabIndex = 3;
            this.int_MinDlugoscHasla.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.int_MinDlugoscHasla.Value = 3;
            this.int_MinDlugoscHasla.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(138, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Maksymalna długość hasła";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(21, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(126, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Minimalna długość hasła";
            // 
            // cmd_Przywroc
            // 
            this.cmd_Przywroc.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmd_Przywroc.Location = new System.Drawing.Point(184, 12);
            this.cmd_Przywroc.Name = "cmd_Przywroc";
            this.cmd_Przywroc.Size = new System.Drawing.Size(154, 24);
            this.cmd_Przywroc.TabIndex = 25;
            this.cmd_Przywroc.Text = "Przywróć domyślne";
            this.cmd_Przywroc.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_Przywroc.Click += new System.EventHandler(this.cmd_Przywroc_Click);
            // 
            // frm_ParametryHasel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(536, 389);
            this.Controls.Add(this.cmd_Przywroc);
            this.Controls.Add(this.P_Glowny);
            this.Controls.Add(this.cmd_Anuluj);
            this.Controls.Add(this.cmd_Zastosuj);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(552, 425);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(552, 425);
            this.Name = "frm_ParametryHasel";
            this.Text = "Parametry haseł...";
            ((System.ComponentModel.ISupportInitialize)(this.P_Glowny)).EndInit();
            this.P_Glowny.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.P_TerminUtratyWaznosciHasla)).EndInit();
            this.P_TerminUtratyWaznosciHasla.ResumeLayout(false);
            this.P_TerminUtratyWaznosciHasla.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.P_OstatnioUzywaneHasla)).EndInit();
            this.P_OstatnioUzywaneHasla.ResumeLayout(false);
            this.P_OstatnioUzywaneHasla.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.P_MaksymalnyWiekHasla)).EndInit();
            this.P_MaksymalnyWiekHasla.ResumeLayout(false);
            this.P_MaksymalnyWiekHasla.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.P_PoziomZlozonosciHasla)).EndInit();
            this.P_PoziomZlozonosciHasla.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.P_Czas)).EndInit();
            this.P_Czas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.P_Semantyka)).EndInit();
            this.P_Semantyka.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.P_DlugoscHasla)).EndInit();
            this.P_DlugoscHasla.ResumeLayout(false);
            this.P_DlugoscHasla.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
