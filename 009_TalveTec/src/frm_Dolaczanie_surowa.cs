using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.EditControls;

namespace TalveTec
{
    /// <summary>
    /// Base of the windows that point the program at a SQL Server database: server and database
    /// (the lists come from the settings file), SQL user and password; Validacja tries the
    /// connection, CNNSTR gives its connection string. Opened with a connection string itself
    /// (the Evvania add-on), Zapisz stores the chosen database as that add-on's shared database
    /// (tbl_IntegracjaEvvania).
    /// </summary>
    public class frm_Dolaczanie_surowa : Form
    {
        protected UIComboBox cmb_servery;
        protected UIComboBox cmb_bazy;
        protected TextBox txt_user;
        protected TextBox txt_haslo;
        protected UIButton cmd_anuluj;
        protected UIButton cmd_zapisz;
        private Label lab_server;
        private Label lab_baza;
        private Label lab_user;
        private Label lab_haslo;
        private readonly string sCnnDocelowy = "";

        public frm_Dolaczanie_surowa()
        {
            InitializeComponent();
            foreach (string s in IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "Serwery").Split(';').Where(s => s != "").Distinct()) cmb_servery.Items.Add(s);
            foreach (string s in IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "Bazy").Split(';').Where(s => s != "").Distinct()) cmb_bazy.Items.Add(s);
        }

        public frm_Dolaczanie_surowa(string cnn) : this()
        {
            sCnnDocelowy = cnn;
            cmd_zapisz.Visible = true;
            Text = "Baza wspólna...";
        }

        public string CNNSTR()
        {
            SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder();
            csb.DataSource = cmb_servery.Text;
            csb.InitialCatalog = cmb_bazy.Text;
            csb.ConnectTimeout = 20;
            csb.PersistSecurityInfo = false;
            csb.IntegratedSecurity = txt_user.Text == "";
            if (txt_user.Text != "")
            {
                csb.UserID = txt_user.Text;
                csb.Password = txt_haslo.Text;
            }
            return csb.ConnectionString;
        }

        public bool Validacja()
        {
            if (cmb_servery.Text == "" || cmb_bazy.Text == "") return false;
            try
            {
                using (SqlConnection cnn = new SqlConnection(CNNSTR()))
                {
                    cnn.Open();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>Adds the server and database to the lists of the settings file, with the user and password (RSA) of this database.</summary>
        protected void ZapiszDoIni()
        {
            string ini = WelvaNex.GlbalIni, klucz = cmb_servery.Text + cmb_bazy.Text;
            string serwery = IniOperator.CzytajIni(ini, "Podstawowe", "Serwery"), bazy = IniOperator.CzytajIni(ini, "Podstawowe", "Bazy");
            IniOperator.PiszIni(ini, "Podstawowe", "Serwery", serwery == "" ? cmb_servery.Text : serwery + ";" + cmb_servery.Text);
            IniOperator.PiszIni(ini, "Podstawowe", "Bazy", bazy == "" ? cmb_bazy.Text : bazy + ";" + cmb_bazy.Text);
            IniOperator.PiszIni(ini, "Podstawowe", "LogowanieZintegrowane" + klucz, txt_user.Text == "" ? "1" : "0");
            IniOperator.PiszIni(ini, "Podstawowe", "Uzytkownik" + klucz, KodowanieRSA.RSAEncrypt(txt_user.Text));
            IniOperator.PiszIni(ini, "Podstawowe", "Haslo" + klucz, KodowanieRSA.RSAEncrypt(txt_haslo.Text));
        }

        protected bool CzyJuzWIni()
        {
            string[] serwery = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "Serwery").Split(';');
            string[] bazy = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "Bazy").Split(';');
            for (int i = 0; i < serwery.Length && i < bazy.Length; i++)
                if (string.Equals(serwery[i], cmb_servery.Text, StringComparison.OrdinalIgnoreCase) && string.Equals(bazy[i], cmb_bazy.Text, StringComparison.OrdinalIgnoreCase)) return true;
            return false;
        }

        private void cmd_zapisz_Click(object sender, EventArgs e)
        {
            if (!Validacja())
            {
                MessageBox.Show("Wskazana baza nie została odnaleziona, serwer nie istnieje lub podane nieprawidłowe dane dostępu!", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                using (SqlConnection cnn = new SqlConnection(sCnnDocelowy))
                using (SqlCommand cmd = new SqlCommand("insert into tbl_IntegracjaEvvania (Serwer, Baza, Uzytkownik, Haslo, ConnectionString) values (@serwer, @baza, @uzytkownik, @haslo, @cnn)", cnn))
                {
                    cmd.Parameters.AddWithValue("@serwer", cmb_servery.Text);
                    cmd.Parameters.AddWithValue("@baza", cmb_bazy.Text);
                    cmd.Parameters.AddWithValue("@uzytkownik", txt_user.Text);
                    cmd.Parameters.AddWithValue("@haslo", IniOperator.XOREncryption(txt_haslo.Text));
                    cmd.Parameters.AddWithValue("@cnn", CNNSTR());
                    cnn.Open();
                    cmd.ExecuteNonQuery();
                }
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmd_anuluj_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.cmb_servery = new UIComboBox();
            this.cmb_bazy = new UIComboBox();
            this.txt_user = new TextBox();
            this.txt_haslo = new TextBox();
            this.cmd_anuluj = new UIButton();
            this.cmd_zapisz = new UIButton();
            this.lab_server = new Label();
            this.lab_baza = new Label();
            this.lab_user = new Label();
            this.lab_haslo = new Label();
            this.SuspendLayout();
            this.lab_server.Location = new Point(8, 11);
            this.lab_server.Size = new Size(120, 18);
            this.lab_server.Text = "Serwer SQL:";
            this.cmb_servery.Location = new Point(132, 8);
            this.cmb_servery.Name = "cmb_servery";
            this.cmb_servery.Size = new Size(208, 21);
            this.cmb_servery.TabIndex = 0;
            this.lab_baza.Location = new Point(8, 37);
            this.lab_baza.Size = new Size(120, 18);
            this.lab_baza.Text = "Baza danych:";
            this.cmb_bazy.Location = new Point(132, 34);
            this.cmb_bazy.Name = "cmb_bazy";
            this.cmb_bazy.Size = new Size(208, 21);
            this.cmb_bazy.TabIndex = 1;
            this.lab_user.Location = new Point(8, 63);
            this.lab_user.Size = new Size(120, 18);
            this.lab_user.Text = "Użytkownik SQL:";
            this.txt_user.Location = new Point(132, 60);
            this.txt_user.Name = "txt_user";
            this.txt_user.Size = new Size(208, 20);
            this.txt_user.TabIndex = 2;
            this.lab_haslo.Location = new Point(8, 89);
            this.lab_haslo.Size = new Size(120, 18);
            this.lab_haslo.Text = "Hasło:";
            this.txt_haslo.Location = new Point(132, 86);
            this.txt_haslo.Name = "txt_haslo";
            this.txt_haslo.PasswordChar = '*';
            this.txt_haslo.Size = new Size(208, 20);
            this.txt_haslo.TabIndex = 3;
            this.cmd_zapisz.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmd_zapisz.Location = new Point(360, 8);
            this.cmd_zapisz.Name = "cmd_zapisz";
            this.cmd_zapisz.Size = new Size(88, 24);
            this.cmd_zapisz.TabIndex = 4;
            this.cmd_zapisz.Text = "&Zapisz";
            this.cmd_zapisz.Visible = false;
            this.cmd_zapisz.Click += new EventHandler(this.cmd_zapisz_Click);
            this.cmd_anuluj.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmd_anuluj.DialogResult = DialogResult.Cancel;
            this.cmd_anuluj.Location = new Point(360, 38);
            this.cmd_anuluj.Name = "cmd_anuluj";
            this.cmd_anuluj.Size = new Size(88, 24);
            this.cmd_anuluj.TabIndex = 5;
            this.cmd_anuluj.Text = "&Anuluj";
            this.cmd_anuluj.Click += new EventHandler(this.cmd_anuluj_Click);
            this.CancelButton = this.cmd_anuluj;
            this.ClientSize = new Size(456, 114);
            this.Controls.AddRange(new Control[] { this.lab_server, this.cmb_servery, this.lab_baza, this.cmb_bazy, this.lab_user, this.txt_user,
                this.lab_haslo, this.txt_haslo, this.cmd_zapisz, this.cmd_anuluj });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_Dolaczanie_surowa";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Dołączanie bazy danych...";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
