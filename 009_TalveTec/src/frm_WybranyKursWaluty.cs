/*
 * Shows a dialog where the user enters or fetches an exchange rate for one currency, bank system
 * and date, and inserts it into tbl_KursyWalut. The constructor stores those three values and the
 * status text, and the Zapisz, Zamknij and NBP buttons drive the work. Zapisz copies the box value
 * into dKurs, checks it with Validacja, then calls ZapisDane, which looks up the currency id and
 * inserts the row. Zamknij also calls ZapisDane, with a rate of 1.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace TalveTec
{
    public partial class frm_WybranyKursWaluty : Form
    {
        private Panel P_Przyciski;
        private Janus.Windows.EditControls.UIButton cmd_Zapisz;
        private Janus.Windows.EditControls.UIButton cmd_Zamknij;
        private Label labelInfo;
        private Janus.Windows.GridEX.EditControls.NumericEditBox txt_KursWaluty;
        private Label label1;
        private Janus.Windows.EditControls.UIButton cmd_PobierzNBP;
        private Panel panel1;
        private Label label2;
        private RadioButton rb_dzis;
        private RadioButton rb_datawyciagu;

        public static bool LockWindowUpdate(IntPtr hWndLock) { return true; } // user32 is Windows-only: nothing to lock under Mono
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Currency code, bank-system id and rate date come from the constructor. dKurs is the rate
        /// ZapisDane writes and is set just before each call.
        /// </summary>
        string sWaluta = "EUR";
        int IdSystemBankowy = 0;
        DateTime dData = DateTime.Now;
        double dKurs = 0;


        public frm_WybranyKursWaluty(
            string swaluta,
            int idsystemubankowego,
            DateTime ddata,
            string StatusInfo)
        {
            InitializeComponent();

            sWaluta = swaluta;
            IdSystemBankowy = idsystemubankowego;
            dData = ddata;

            // InitializeComponent creates the NBP button disabled, so it is enabled here after
            // setup.
            this.cmd_PobierzNBP.Enabled = true;
            this.labelInfo.Text = StatusInfo;
        }


        /// <summary>
        /// Wyczyszczenie wszystkich używanych zasobów.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_WybranyKursWaluty));
            this.P_Przyciski = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmd_PobierzNBP = new Janus.Windows.EditControls.UIButton();
            this.label2 = new System.Windows.Forms.Label();
            this.rb_dzis = new System.Windows.Forms.RadioButton();
            this.rb_datawyciagu = new System.Windows.Forms.RadioButton();
            this.txt_KursWaluty = new Janus.Windows.GridEX.EditControls.NumericEditBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labelInfo = new System.Windows.Forms.Label();
            this.cmd_Zamknij = new Janus.Windows.EditControls.UIButton();
            this.cmd_Zapisz = new Janus.Windows.EditControls.UIButton();
            this.P_Przyciski.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // P_Przyciski
            // 
            this.P_Przyciski.BackColor = System.Drawing.SystemColors.Window;
            this.P_Przyciski.Controls.Add(this.panel1);
            this.P_Przyciski.Controls.Add(this.txt_KursWaluty);
            this.P_Przyciski.Controls.Add(this.label1);
            this.P_Przyciski.Controls.Add(this.labelInfo);
            this.P_Przyciski.Controls.Add(this.cmd_Zamknij);
            this.P_Przyciski.Controls.Add(this.cmd_Zapisz);
            this.P_Przyciski.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P_Przyciski.Location = new System.Drawing.Point(0, 0);
            this.P_Przyciski.Name = "P_Przyciski";
            this.P_Przyciski.Size = new System.Drawing.Size(421, 176);
            this.P_Przyciski.TabIndex = 10;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cmd_PobierzNBP);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.rb_dzis);
            this.panel1.Controls.Add(this.rb_datawyciagu);
            this.panel1.Location = new System.Drawing.Point(170, 84);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 53);
            this.panel1.TabIndex = 19;
            // 
            // cmd_PobierzNBP
            // 
            this.cmd_PobierzNBP.BackColor = System.Drawing.SystemColors.Window;
            this.cmd_PobierzNBP.Enabled = false;
            this.cmd_PobierzNBP.Image = ExcelDane._1455304818_web_refresh;
            this.cmd_PobierzNBP.Location = new System.Drawing.Point(3, 4);
            this.cmd_PobierzNBP.Name = "cmd_PobierzNBP";
            this.cmd_PobierzNBP.Size = new System.Drawing.Size(229, 20);
            this.cmd_PobierzNBP.TabIndex = 15;
            this.cmd_PobierzNBP.Text = "Pobierz z NBP";
            this.cmd_PobierzNBP.ToolTipText = "Zapisuje ostatnio wprowadzone dane";
            this.cmd_PobierzNBP.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            this.cmd_PobierzNBP.Click += new System.EventHandler(this.cmd_PobierzNBP_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(28, 13);
            this.label2.TabIndex = 18;
            this.label2.Text = "Kurs";
            // 
            // rb_dzis
            // 
            this.rb_dzis.AutoSize = true;
            this.rb_dzis.Checked = true;
            this.rb_dzis.Location = new System.Drawing.Point(47, 28);
            this.rb_dzis.Name = "rb_dzis";
            this.rb_dzis.Size = new System.Drawing.Size(70, 17);
            this.rb_dzis.TabIndex = 16;
            this.rb_dzis.TabStop = true;
            this.rb_dzis.Text = "Dzisiejszy";
            this.rb_dzis.UseVisualStyleBackColor = true;
            // 
            // rb_datawyciagu
            // 
            this.rb_datawyciagu.AutoSize = true;
            this.rb_datawyciagu.Location = new System.Drawing.Point(135, 28);
            this.rb_datawyciagu.Name = "rb_datawyciagu";
            this.rb_datawyciagu.Size = new System.Drawing.Size(97, 17);
            this.rb_datawyciagu.TabIndex = 17;
            this.rb_datawyciagu.TabStop = true;
            this.rb_datawyciagu.Text = "Z daty wyciągu";
            this.rb_datawyciagu.UseVisualStyleBackColor = true;
            // 
            // txt_KursWaluty
            // 
            this.txt_KursWaluty.FormatMask = Janus.Windows.GridEX.NumericEditFormatMask.Numeric;
            this.txt_KursWaluty.FormatString = "##0.00000000";
            this.txt_KursWaluty.Location = new System.Drawing.Point(12, 114);
            this.txt_KursWaluty.MaxLength = 20;
            this.txt_KursWaluty.Name = "txt_KursWaluty";
            this.txt_KursWaluty.Size = new System.Drawing.Size(94, 20);
            this.txt_KursWaluty.TabIndex = 0;
            this.txt_KursWaluty.Text = "0,00000000";
            this.txt_KursWaluty.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            this.txt_KursWaluty.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txt_KursWaluty.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.txt_KursWaluty.ValueChanged += new System.EventHandler(this.txt_KursWaluty_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(10, 85);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 20);
            this.label1.TabIndex = 14;
            this.label1.Text = "Kurs waluty";
            // 
            // labelInfo
            // 
            this.labelInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelInfo.Location = new System.Drawing.Point(12, 9);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(402, 72);
            this.labelInfo.TabIndex = 3;
            this.labelInfo.Text = "label1";
            this.labelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmd_Zamknij
            // 
            this.cmd_Zamknij.DisabledImageIndex = 9;
            this.cmd_Zamknij.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Zamknij.Image")));
            this.cmd_Zamknij.Location = new System.Drawing.Point(228, 142);
            this.cmd_Zamknij.Name = "cmd_Zamknij";
            this.cmd_Zamknij.Size = new System.Drawing.Size(185, 24);
            this.cmd_Zamknij.TabIndex = 2;
            this.cmd_Zamknij.Text = "&Zamknij";
            this.cmd_Zamknij.ToolTipText = "Zamyka okno";
            this.cmd_Zamknij.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            this.cmd_Zamknij.Click += new System.EventHandler(this.cmd_Zamknij_Click);
            // 
            // cmd_Zapisz
            // 
            this.cmd_Zapisz.BackColor = System.Drawing.SystemColors.Window;
            this.cmd_Zapisz.Enabled = false;
            this.cmd_Zapisz.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Zapisz.Image")));
            this.cmd_Zapisz.Location = new System.Drawing.Point(12, 143);
            this.cmd_Zapisz.Name = "cmd_Zapisz";
            this.cmd_Zapisz.Size = new System.Drawing.Size(210, 24);
            this.cmd_Zapisz.TabIndex = 1;
            this.cmd_Zapisz.Text = "Zapisz";
            this.cmd_Zapisz.ToolTipText = "Zapisuje ostatnio wprowadzone dane";
            this.cmd_Zapisz.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            this.cmd_Zapisz.Click += new System.EventHandler(this.cmd_Zapisz_Click);
            // 
            // frm_WybranyKursWaluty
            // 
            this.AcceptButton = this.cmd_Zapisz;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(421, 176);
            this.ControlBox = false;
            this.Controls.Add(this.P_Przyciski);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frm_WybranyKursWaluty";
            this.Text = "Kurs waluty...";
            this.P_Przyciski.ResumeLayout(false);
            this.P_Przyciski.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Walidacja
        /// </summary>
        private bool Validacja()
        {
            // Zero and negative rates are rejected. A box left at its initial 0 shows this message
            // and nothing is saved.
            if (this.dKurs <= 0)
            {
                MessageBox.Show("Kurs waluty musi być większy od zera!", "Zapis kursu waluty...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        #endregion

        private void cmd_Zapisz_Click(object sender, EventArgs e)
        {
            // Validacja and ZapisDane read dKurs, not the box, so the box's decimal Value is
            // copied into it first.
            this.dKurs = Convert.ToDouble(this.txt_KursWaluty.Value);
            if (this.Validacja())
            {
                // The form stays open when the insert fails, so the user can correct the value and
                // retry.
                if (ZapisDane())
                {
                    this.Close();
                }
            }
        }


        bool ZapisDane()
        {
            // The wait cursor covers the whole save, and the outer finally restores it on both
            // success and failure.
            Kursorek2 MojKursorek = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);

            try
            {

                SqlCommand MyCommand = new SqlCommand();
                SqlConnection myConnection = new SqlConnection(WelvaNex.CurrCnnStr);

                bool bOKTransakcji = false;

                try
                {
                    myConnection.Open();
                    MyCommand.Connection = myConnection;

                    string s = "select id from tbl_waluty where waluta = @Waluta";
                    MyCommand.CommandText = s;
                    // A null currency code is sent as DBNull, because AddWithValue cannot take a
                    // plain null.
                    MyCommand.Parameters.AddWithValue("@Waluta", (object)this.sWaluta ?? DBNull.Value);
                    object oID = MyCommand.ExecuteScalar();

                    // typkursu comes from the settings table. A NULL Kurs there falls back to the
                    // literal, and an empty table yields NULL.
                    s = "insert into tbl_KursyWalut (IdWaluta, IdSystem, Kurs, Data, Akt,typkursu) "
                        + " values (@IdWaluta, @IdSystem, @Kurs, @Data"
                        + ", 1, (select isnull(Kurs,'kurs sredni') from tbl_KursyWalutUstawienia))";
                    MyCommand.CommandText = s;
                    // The command object is reused, so the lookup's @Waluta is cleared before the
                    // insert parameters are added.
                    MyCommand.Parameters.Clear();
                    MyCommand.Parameters.AddWithValue("@IdWaluta", oID.ToString());
                    MyCommand.Parameters.AddWithValue("@IdSystem", this.IdSystemBankowy);
                    MyCommand.Parameters.AddWithValue("@Kurs", this.dKurs);
                    // Only the date part is stored, so the time passed to the constructor is
                    // dropped.
                    MyCommand.Parameters.AddWithValue("@Data", this.dData.Date);
                    MyCommand.ExecuteNonQuery();
                    myConnection.Close();
                    myConnection.Dispose();
                    MyCommand.Dispose();

                    bOKTransakcji = true;
                }
                catch (Exception ee)
                {
                    // Any exception lands here and leaves bOKTransakcji false. This includes an
                    // unknown currency, where ExecuteScalar returns null and oID.ToString()
                    // throws.
                    MessageBox.Show("Zapis kursu nie powiódł się (" + ee.Message + ")", "Błąd...", MessageBoxButtons.OK, MessageBoxIcon.Error);

                }

                return bOKTransakcji;

            }
            finally
            {
                MojKursorek.ZerujKursor(this);
                MojKursorek = null;
            }



        }

        private void cmd_Zamknij_Click(object sender, EventArgs e)
        {
            // Closing still inserts a row with rate 1 for the same currency, system and date. The
            // result is ignored, and the form closes either way.
            this.dKurs = 1;
            ZapisDane();

            this.Close();
        }



        private void txt_KursWaluty_ValueChanged(object sender, EventArgs e)
        {
            // Zapisz starts disabled, and any change to the rate box enables it.
            this.cmd_Zapisz.Enabled = true;
        }

        private void cmd_PobierzNBP_Click(object sender, EventArgs e)
        {
            // The rate is fetched for today or for the date passed to the constructor, per the radio choice.
            Kurs_NBP_RET MKurs = WelvaNex.DajKursZNBP(sWaluta, this.rb_dzis.Checked ? DateTime.Now : this.dData);
            // The fetched rate goes into the box as text, and Zapisz later reads the box's Value.
            this.txt_KursWaluty.Text = MKurs.Kurs;
        }
    }
}
