using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Globalization;

namespace TalveTec
{
    public class frm_Logowanie : System.Windows.Forms.Form
    {
        private string[] a_bazy;
        private string[] a_servery;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolTip toolTipLogowanie;
        private Janus.Windows.EditControls.UIButton cmd_loguj;
        private Janus.Windows.EditControls.UIButton cmd_anuluj;
        private Janus.Windows.GridEX.EditControls.EditBox txt_user;
        private Janus.Windows.GridEX.EditControls.EditBox txt_haslo;
        public Janus.Windows.EditControls.UIComboBox cmb_bazy;
        private System.Data.OleDb.OleDbConnection oleDbConnection1;
        private System.Windows.Forms.Label lab_wersja;
        private CheckBox checkBox1;

        private System.ComponentModel.IContainer components;

        public static short GetKeyState(int nVirtKey) { return (short)(nVirtKey == 0x10 && (Control.ModifierKeys & Keys.Shift) != 0 ? -0x8000 : 0); } // user32's, for Shift only

        public frm_Logowanie()
        {

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.Logowanie, this);
            WpiszZarejestorwaneBazy();

            PobierzDaneLogowania();


            string temp = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "UserZintegrowany");

            if (temp == "true")
            {
                checkBox1.Checked = true;  
            }
            else
            {
                checkBox1.Checked = false;

  
            }

            txt_haslo.Focus();
            CenterToParent();
            CenterToScreen();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
            WelvaNex.UsunOkno(WelvaNex.E_Okna.Logowanie);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_Logowanie));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.toolTipLogowanie = new System.Windows.Forms.ToolTip(this.components);
            this.txt_user = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_haslo = new Janus.Windows.GridEX.EditControls.EditBox();
            this.cmb_bazy = new Janus.Windows.EditControls.UIComboBox();
            this.cmd_loguj = new Janus.Windows.EditControls.UIButton();
            this.cmd_anuluj = new Janus.Windows.EditControls.UIButton();
            // Never used; Mono has no OleDb, whose constructor throws there.
            // this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.lab_wersja = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(16, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 16);
            this.label1.TabIndex = 6;
            this.label1.Text = "Użytkownik";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.Location = new System.Drawing.Point(16, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 16);
            this.label2.TabIndex = 7;
            this.label2.Text = "Hasło";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label3.Location = new System.Drawing.Point(16, 94);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(104, 16);
            this.label3.TabIndex = 8;
            this.label3.Text = "Baza danych";
            // 
            // txt_user
            // 
            this.txt_user.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_user.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txt_user.Location = new System.Drawing.Point(112, 34);
            this.txt_user.Name = "txt_user";
            this.txt_user.Size = new System.Drawing.Size(248, 22);
            this.txt_user.TabIndex = 2;
            this.txt_user.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.toolTipLogowanie.SetToolTip(this.txt_user, "Nazwa użytkownika");
            this.txt_user.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.txt_user.Enter += new System.EventHandler(this.txt_user_Enter);
            // 
            // txt_haslo
            // 
            this.txt_haslo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_haslo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txt_haslo.Location = new System.Drawing.Point(112, 63);
            this.txt_haslo.Name = "txt_haslo";
            this.txt_haslo.PasswordChar = '*';
            this.txt_haslo.Size = new System.Drawing.Size(248, 22);
            this.txt_haslo.TabIndex = 1;
            this.txt_haslo.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.toolTipLogowanie.SetToolTip(this.txt_haslo, "Hasło logowania nie może być krótsze niż 4 znaków");
            this.txt_haslo.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // cmb_bazy
            // 
            this.cmb_bazy.AllowDrop = true;
            this.cmb_bazy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmb_bazy.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmb_bazy.Location = new System.Drawing.Point(112, 92);
            this.cmb_bazy.Name = "cmb_bazy";
            this.cmb_bazy.Size = new System.Drawing.Size(248, 22);
            this.cmb_bazy.TabIndex = 3;
            this.toolTipLogowanie.SetToolTip(this.cmb_bazy, "Okno wyboru firmy");
            this.cmb_bazy.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmb_bazy.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmb_firma_KeyPress);
            // 
            // cmd_loguj
            // 
            this.cmd_loguj.ButtonStyle = Janus.Windows.EditControls.ButtonStyle.Default;
            this.cmd_loguj.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmd_loguj.Location = new System.Drawing.Point(16, 128);
            this.cmd_loguj.Name = "cmd_loguj";
            this.cmd_loguj.Size = new System.Drawing.Size(254, 24);
            this.cmd_loguj.TabIndex = 4;
            this.cmd_loguj.Text = "Zaloguj";
            this.cmd_loguj.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_loguj.Click += new System.EventHandler(this.cmd_loguj_Click);
            // 
            // cmd_anuluj
            // 
            this.cmd_anuluj.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_anuluj.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmd_anuluj.Location = new System.Drawing.Point(276, 128);
            this.cmd_anuluj.Name = "cmd_anuluj";
            this.cmd_anuluj.Size = new System.Drawing.Size(84, 24);
            this.cmd_anuluj.TabIndex = 5;
            this.cmd_anuluj.Text = "Anuluj";
            this.cmd_anuluj.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_anuluj.Click += new System.EventHandler(this.cmd_zamknij_Click);
            // 
            // lab_wersja
            // 
            this.lab_wersja.AutoSize = true;
            this.lab_wersja.BackColor = System.Drawing.Color.Transparent;
            this.lab_wersja.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lab_wersja.Location = new System.Drawing.Point(12, 154);
            this.lab_wersja.Name = "lab_wersja";
            this.lab_wersja.Size = new System.Drawing.Size(40, 13);
            this.lab_wersja.TabIndex = 9;
            this.lab_wersja.Text = "Wersja";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.BackColor = System.Drawing.Color.Transparent;
            this.checkBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkBox1.Location = new System.Drawing.Point(16, 6);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(175, 20);
            this.checkBox1.TabIndex = 12;
            this.checkBox1.Text = "Logowanie zintegrowane";
            this.checkBox1.UseVisualStyleBackColor = false;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // frm_Logowanie
            // 
            this.AcceptButton = this.cmd_loguj;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ClientSize = new System.Drawing.Size(384, 195);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.lab_wersja);
            this.Controls.Add(this.cmb_bazy);
            this.Controls.Add(this.txt_haslo);
            this.Controls.Add(this.txt_user);
            this.Controls.Add(this.cmd_anuluj);
            this.Controls.Add(this.cmd_loguj);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_Logowanie";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Logowanie...";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.frm_Logowanie_Shown);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frm_Logowanie_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void cmd_zamknij_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        protected virtual void cmd_loguj_Click(object sender, System.EventArgs e)
        {
            Kursorek2 ObslugaKursora = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            ObslugaKursora.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);


            string haslo = KodowanieRSA.RSADecrypt("");

            string password = KodowanieRSA.RSAEncrypt("admin");


            int index;



            //pierwsze sprawdzenie czy format daty jest yyyy-mm-dd
            bool wynik = ZweryfikujFormatDaty();

            if (txt_user.Text == "")
            {
                MessageBox.Show("Proszę wypełnić pole UŻYTKOWNIK", "Logowanie użytkownika...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txt_user.Focus();
            }
            else if (cmb_bazy.Text == "")
            {
                MessageBox.Show("Proszę wypełnić pole BAZA DANYCH", "Logowanie użytkownika...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                cmb_bazy.Focus();
            }
            else
            {
                #region Obsluga super usera
                //SUPER USER
                //{Obsługa superusera =uprawnienia administratora dla dowolnej bazy}

                index = cmb_bazy.SelectedIndex;
                Cursor.Current = Cursors.WaitCursor;
 
                string _loginUser = KodowanieRSA.RSADecrypt(IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "Uzytkownik" + a_servery[index] + a_bazy[index]));
                if (_loginUser == "")
                {
                    IniOperator.PiszIni(WelvaNex.GlbalIni, "Podstawowe", "LogowanieZintegrowane" + a_servery[index] + a_bazy[index], "0");
                    IniOperator.PiszIni(WelvaNex.GlbalIni, "Podstawowe", "Uzytkownik" + a_servery[index] + a_bazy[index], KodowanieRSA.RSAEncrypt("HBUser"));
                    IniOperator.PiszIni(WelvaNex.GlbalIni, "Podstawowe", "Haslo" + a_servery[index] + a_bazy[index], KodowanieRSA.RSAEncrypt("DEFAULT_SQL_PASSWORD"));
                }

                SqlConnectionStringBuilder sqlConn = new SqlConnectionStringBuilder();

                string zintegrowane = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "LogowanieZintegrowane" + a_servery[index] + a_bazy[index]);
                sqlConn.Password = KodowanieRSA.RSADecrypt(IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "Haslo" + a_servery[index] + a_bazy[index]));
                sqlConn.UserID = KodowanieRSA.RSADecrypt(IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "Uzytkownik" + a_servery[index] + a_bazy[index]));
                sqlConn.ConnectTimeout = 20;
                sqlConn.PersistSecurityInfo = false;

                zintegrowane = "0";
                if (zintegrowane == "1" || zintegrowane == "")
                {
                    sqlConn.IntegratedSecurity = true;
                    sqlConn.Password = "";
                    sqlConn.UserID = WelvaNex.ZalogowanyUzytkownik;
                }
                else
                {
                    sqlConn.IntegratedSecurity = false;
                }

                sqlConn.InitialCatalog = a_bazy[index];
                sqlConn.DataSource = a_servery[index];

                WelvaNex.SUPERUSER = false;
                short state = GetKeyState(0x10);
                if ((state & 0xf0000000) > 0)
                {
                    //shift is pressed
                    if (txt_user.Text == "superuser" && txt_haslo.Text == "SUPERUSER_PASSWORD")
                    {
                        WelvaNex.SUPERUSER = true;
                        //sprawdzamy połączenie z bazą
                        try
                        {
                            SqlConnection msSqlConnection2 = new SqlConnection(sqlConn.ConnectionString);
                            msSqlConnection2.Open();
                            SqlCommand msSqlCommand2 = new SqlCommand("", msSqlConnection2);
                            msSqlCommand2.CommandText = "select top 1 wersja from tbl_wersja ";
                            WelvaNex.WersjaBazy = Convert.ToInt32((msSqlCommand2.ExecuteScalar()));

                            msSqlCommand2.Dispose();
                            msSqlConnection2.Close();
                            msSqlConnection2.Dispose();
                        }
                        catch
                        {
                            MessageBox.Show("Błąd łączenia z serwerem!\n" +
                                "Upewnij się że:\n" +
                                "Serwer pracuje poprawnie\n" +
                                "Baza danych " + cmb_bazy.Text + " znajduje się na serwerze\n" +
                                "Ewentualnie skontaktuj się z administratorem serwera SQL.", "Logowanie użytkownika...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        DaneUsera.Id = 0;
                        DaneUsera.Nazwisko = "Administrator";
                        DaneUsera.Imie = "";
                        DaneUsera.Stanowisko = "Administrator";
                        DaneUsera.Login = "Admin";
                        DaneUsera.DostepneTypyDokumentow = "";
                        DaneUsera.Uprawnienia = 8388607; //Maksymalne uprawnienie

                        WelvaNex.CurrCnnStr = sqlConn.ConnectionString;
                        IniOperator.PiszIni(WelvaNex.GlbalIni, "DanePodstawowe", "OstatniaFirma", cmb_bazy.Text);

                        frm_MainWindow frm_MainWindow_v = ((frm_MainWindow)WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia));
                        frm_MainWindow_v.Zaloguj("Admin", cmb_bazy.Text);

                        if (WelvaNex.SUPERUSER == false)
                        {
                            if (WelvaNex.KonvertujBaze() < 0) return;
                        }
                        else
                        {
                            MessageBox.Show("Pominięto konwersja bazy (logowanie superuser).");
                        }

                        WelvaNex.ZaczytajDaneFK();

                        if (WelvaNex.WspolpracaFKForte || WelvaNex.WspolpracaPremium)
                        {
                            string aktualnyRok = WelvaNex.AktualnyRokFK;
                            if (WelvaNex.IndeksRokuFK == -1)
                            {
                                MessageBox.Show("Rok " + aktualnyRok.Substring(0, 4) + " nie istnieje w programie FK!", "Uwaga....", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }

                          Aktywacja.ZaczytajDaneAktywacji();
               
                        Cursor.Current = Cursors.WaitCursor;
                        this.Close();
                        return;
                    }
                }
                #endregion
                #region Reszta
                SqlConnection msSqlConnection = new SqlConnection(sqlConn.ConnectionString);
                SqlCommand msSqlCommand = new SqlCommand("select top 1 wersja from tbl_wersja");
                msSqlCommand.Connection = msSqlConnection;
                try
                {
                    msSqlCommand.Connection.Open();
                    WelvaNex.WersjaBazy = Convert.ToInt32((msSqlCommand.ExecuteScalar()));
                }
                catch (Exception ex2)
                {
                    MessageBox.Show("Błąd łączenia z serwerem!\n" +
                        "Upewnij się że:\n" +
                        "Serwer pracuje poprawnie\n" +
                        "Baza danych " + cmb_bazy.Text + " znajduje się na serwerze\n" +
                        "Ewentualnie skontaktuj się z administratorem serwera SQL." + ex2.ToString(), "Logowanie użytkownika...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                try
                {
                    string sCmd = "";
                    WelvaNex.CurrCnnStr = msSqlConnection.ConnectionString;

                    bool kolumnyLogowaniaIstnieja = false;
                    try
                    {
                        msSqlCommand = new SqlCommand("IF EXISTS(SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'tbl_uzytkownicy' AND COLUMN_NAME = 'typLogowania') begin select 1 end else select 0");
                        msSqlCommand.Connection = msSqlConnection;
                        kolumnyLogowaniaIstnieja = Convert.ToBoolean((msSqlCommand.ExecuteScalar()));
                        checkBox1.Enabled = true;
                    }
                    catch (Exception)
                    {
                        checkBox1.Enabled = false;
                    }

                    if (checkBox1.Checked == false)
                    {
                        if (kolumnyLogowaniaIstnieja == false)
                        {
                            if (WelvaNex.WersjaBazy < 710)
                            {
                                //dla bazy nie z FK
                                sCmd = "select u.* from  dbo.tbl_Uzytkownicy u where ((u.Uprawnienia & 2) +(u.Uprawnienia & 1)) > 0" +
                                " and u.Login = @login and pwdcompare(@haslo, u.Haslo,0) > 0  and u.Akt = 1";
                            }
                            else
                            {
                                //dla bazy z FK
                                sCmd = "select u.*, x.WiekHasla, x.WiekHaslaMax$, x.UtrataWaznosciHaslaDni$, x.UtrataWaznosciHasla, (select max(DataZmiany) from tbl_OH where iduser = u.id) as DataZmiany " +
                                " from  dbo.tbl_Uzytkownicy u cross join (select top 1 * from tbl_PH) x where ((u.Uprawnienia & 2) +(u.Uprawnienia & 1)) > 0" +
                                " and u.Login = @login and pwdcompare(@haslo, u.Haslo,0) > 0   and u.Akt = 1";
                            }
                        }
                        else
                        {
                            if (WelvaNex.WersjaBazy < 710)
                            {
                                //dla bazy nie z FK
                                sCmd = "select u.* from  dbo.tbl_Uzytkownicy u where ((u.Uprawnienia & 2) +(u.Uprawnienia & 1)) > 0" +
                                " and u.Login = @login and pwdcompare(@haslo, u.Haslo,0) > 0 and TypLogowania = " + Convert.ToInt32(checkBox1.Checked).ToString() + " and u.Akt = 1";
                            }
                            else
                            {
                                //dla bazy z FK
                                sCmd = "select u.*, x.WiekHasla, x.WiekHaslaMax$, x.UtrataWaznosciHaslaDni$, x.UtrataWaznosciHasla, (select max(DataZmiany) from tbl_OH where iduser = u.id) as DataZmiany " +
                                " from  dbo.tbl_Uzytkownicy u cross join (select top 1 * from tbl_PH) x where ((u.Uprawnienia & 2) +(u.Uprawnienia & 1)) > 0" +
                                " and u.Login = @login and pwdcompare(@haslo, u.Haslo,0) > 0 and TypLogowania = " + Convert.ToInt32(checkBox1.Checked).ToString() + " and u.Akt = 1";
                            }
                        }
                    }
                    else
                    {
                        if (kolumnyLogowaniaIstnieja == false)
                        {
                            if (WelvaNex.WersjaBazy < 710)
                            {
                                sCmd = "select u.* from  dbo.tbl_Uzytkownicy u where ((u.Uprawnienia & 2) +(u.Uprawnienia & 1)) > 0" +
                                    " and u.Login = @login and pwdcompare('INTEGRATED_LOGIN_SECRET', u.Haslo,0) > 0 and u.Akt = 1";
                            }
                            else
                            {
                                sCmd = "select u.*, x.WiekHasla, x.WiekHaslaMax$, x.UtrataWaznosciHaslaDni$, x.UtrataWaznosciHasla, (select max(DataZmiany) from tbl_OH where iduser = u.id) as DataZmiany " +
                                    " from  dbo.tbl_Uzytkownicy u cross join (select top 1 * from tbl_PH) x where ((u.Uprawnienia & 2) +(u.Uprawnienia & 1)) > 0" +
                                    " and u.Login = @login and pwdcompare('INTEGRATED_LOGIN_SECRET', u.Haslo,0) > 0 and u.Akt = 1";
                            }
                        }
                        else
                        {
                            if (WelvaNex.WersjaBazy < 710)
                            {
                                sCmd = "select u.* from  dbo.tbl_Uzytkownicy u where ((u.Uprawnienia & 2) +(u.Uprawnienia & 1)) > 0" +
                              " and u.Login = @login and pwdcompare('INTEGRATED_LOGIN_SECRET', u.Haslo,0) > 0 and TypLogowania = " + Convert.ToInt32(checkBox1.Checked).ToString() + " and u.Akt = 1";
                            }
                            else
                            {
                                sCmd = "select u.*, x.WiekHasla, x.WiekHaslaMax$, x.UtrataWaznosciHaslaDni$, x.UtrataWaznosciHasla, (select max(DataZmiany) from tbl_OH where iduser = u.id) as DataZmiany " +
                                   " from  dbo.tbl_Uzytkownicy u cross join (select top 1 * from tbl_PH) x where ((u.Uprawnienia & 2) +(u.Uprawnienia & 1)) > 0" +
                                   " and u.Login = @login and pwdcompare('INTEGRATED_LOGIN_SECRET', u.Haslo,0) > 0  and TypLogowania = " + Convert.ToInt32(checkBox1.Checked).ToString() + " and u.Akt = 1";
                            }
                        }
                    }


                    string loginUzytkownika = checkBox1.Checked
                        ? System.Environment.UserDomainName + "\\" + System.Environment.UserName
                        : txt_user.Text;

                    SqlDataAdapter SqlDAapter = new SqlDataAdapter(sCmd, msSqlConnection);
                    SqlDAapter.SelectCommand.Parameters.AddWithValue("@login", loginUzytkownika);
                    SqlDAapter.SelectCommand.Parameters.AddWithValue("@haslo", txt_haslo.Text);
                    DataSet dataSet = new DataSet();
                    SqlDAapter.Fill(dataSet, "Uzytkownik");
                    SqlDAapter.Dispose();
                    SqlDAapter = null;
                    DataRow[] f;
                    f = dataSet.Tables["Uzytkownik"].Select();

                    if (f.Length != 0)
                    {
                        if (WelvaNex.WersjaBazy >= 710)
                        {
                            if (Convert.ToBoolean(f[0]["WiekHasla"]) && f[0]["TypLogowania"]?.ToString() == "0")
                            {
                                int WiekHaslaMax           = Convert.ToInt16(f[0]["WiekHaslaMax$"]);
                                int UtrataWaznosciHaslaDni = Convert.ToInt16(f[0]["UtrataWaznosciHaslaDni$"]);
                                object DataZmiany = f[0]["DataZmiany"];
                                if (DataZmiany.ToString() == "")
                                {
                                    MessageBox.Show("Data ostatniej zmiany hasła nie może być ustalona. Ustawienia polityki bezpieczeństwa haseł wymagają zmiany hasła.", "Zmiana hasła...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    WelvaNex.CurrCnnStr = sqlConn.ConnectionString;

                                    int iIndex;
                                    iIndex = Convert.ToInt32(f[0]["id"]);
                                    DaneUsera.Id = iIndex;
                                    WelvaNex.ParametrWywolania = iIndex;
                                    this.Hide();
                                    WelvaNex.WywolajOkno(WelvaNex.E_Okna.Haslo);
                                    if (Convert.ToBoolean(WelvaNex.ParametrArray[0]) == false)
                                    {
                                        this.Show();
                                        return;
                                    }
                                }
                                else
                                {
                                    DateTime d = Convert.ToDateTime(DataZmiany);
                                    if (d.AddDays(WiekHaslaMax) <= DateTime.Now)
                                    {
                                        MessageBox.Show($"Wygasł okres ważności hasła ({d.AddDays(WiekHaslaMax).ToString()}). Ustawienia polityki bezpieczeństwa haseł wymagają wprowadzenia nowego.", "Zmiana hasła...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        WelvaNex.CurrCnnStr = sqlConn.ConnectionString;

                                        int iIndex;
                                        iIndex = Convert.ToInt32(f[0]["id"]);
                                        DaneUsera.Id = iIndex;
                                        WelvaNex.ParametrWywolania = iIndex;
                                        this.Hide();
                                        WelvaNex.WywolajOkno(WelvaNex.E_Okna.Haslo);
                                        if (Convert.ToBoolean(WelvaNex.ParametrArray[0]) == false)
                                        {
                                            this.Show();
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        if (Convert.ToBoolean(f[0]["UtrataWaznosciHasla"]))
                                        {
                                            if (d.AddDays(WiekHaslaMax - UtrataWaznosciHaslaDni) <= DateTime.Now)
                                            {
                                                if (MessageBox.Show($"Zbliża się koniec okresu ważności hasła ({d.AddDays(WiekHaslaMax).ToString()}). Czy chcesz je teraz zmienić?", "Zmiana hasła...", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                                {
                                                    WelvaNex.CurrCnnStr = sqlConn.ConnectionString;

                                                    int iIndex;
                                                    iIndex = Convert.ToInt32(f[0]["id"]);
                                                    DaneUsera.Id = iIndex;
                                                    WelvaNex.ParametrWywolania = iIndex;
                                                    this.Hide();
                                                    WelvaNex.WywolajOkno(WelvaNex.E_Okna.Haslo);
                                                    this.Show();
                                               }
                                            }
                                        }
                                     }
                                }
                            }
                        }

                        DaneUsera.Id = Convert.ToInt64(f[0]["id"]);
                        DaneUsera.Nazwisko = Convert.ToString(f[0]["Nazwisko"]);
                        DaneUsera.Imie = Convert.ToString(f[0]["imie"]);
                        DaneUsera.Stanowisko = Convert.ToString(f[0]["Stanowisko"]);
                        DaneUsera.Login = Convert.ToString(f[0]["Login"]);
                        DaneUsera.Uprawnienia = Convert.ToInt64(f[0]["Uprawnienia"]);
                        try
                        {
                            DaneUsera.DostepneTypyDokumentow = Convert.ToString(f[0]["TypyDokumentow"]);
                        }
                        catch { }
                    }
                    else
                    {
                        MessageBox.Show("Użytkownik nie istnieje, wybrano niewłaściwe hasło lub zabroniono dostępu do danych dla Użytkownika ", "Logowanie użytkownika...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txt_haslo.Text = "";
                        return;
                    }
                    dataSet.Dispose();
                    dataSet = null;

                }
                catch (Exception ex)
                {
                    if (ex.GetType().ToString() == "SqlException")
                    {
                        MessageBox.Show("System napotkał błąd podczas dostępu do danych - proszę spróbować ponownie za chwilę, sprawdzić konfigurację serwera lub skontaktować się z administratorem", "Logowanie użytkownika...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show(ex.Message + " - System napotkał nieznany błąd natury technicznej - proszę skontaktować się z administratorem!", "Logowanie użytkownika...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return;
                }
                finally
                {
                    msSqlCommand.Connection.Close();
                    Cursor.Current = Cursors.Default;
                }

                WelvaNex.BazaNB = sqlConn.InitialCatalog;
                WelvaNex.SerwerNB = sqlConn.DataSource;
                WelvaNex.CurrCnnStr = sqlConn.ConnectionString;
                IniOperator.PiszIni(WelvaNex.GlbalIni, "DanePodstawowe", "OstatnieLogowanie", txt_user.Text);
                IniOperator.PiszIni(WelvaNex.GlbalIni, "DanePodstawowe", "OstatniaFirma", cmb_bazy.Text);

                //--------------------------------------------
                if (WelvaNex.KonvertujBaze() < 0 ) return;
                //--------------------------------------------
                WelvaNex.ZaczytajDaneFK();

                if (WelvaNex.WspolpracaFKForte || WelvaNex.WspolpracaPremium)
                {
                    if (Integracja.FKx != "BRAK")
                    {
                        string aktualnyRok = WelvaNex.AktualnyRokFK;
                        if (WelvaNex.IndeksRokuFK == -1)
                        {
                            MessageBox.Show("Rok " + aktualnyRok.Substring(0, 4) + " nie istnieje w programie FK!", "Uwaga....", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }

                //Zapisanie do ini informacji o bazie, hoście itd. potrzebne do odtworzenia currCnnStr
                //-----------------------------------------
                WelvaNex.ZapiszInformacjeOBazieISerwerzeDoIni();
                //-----------------------------------------
 
                string STRING_TO_CONNECT_PROBLEM = string.Empty;
                STRING_TO_CONNECT_PROBLEM = WelvaNex.CurrCnnStr;

                lab_wersja.Text = "Wersja : " + WelvaNex.AktualnaWersjaOdmiana + "\n" +
                               "Kompilacja : " + Application.ProductVersion + "\n";

                WelvaNex.Licence_Path = WelvaNex.DajWartosc("select Path_config from tbl_ustawienia");

                Aktywacja.UstawCnnBazyGlownej();
                
                double days = 0.0;
                string guid = "";
                string nip = "";
                string ipadress = "";
                
                if (WelvaNex.BazaGlownaCnnStr != "")
                {
                    try
                    {

                        try
                        {

                            SqlConnection sqlConn_crm_2 = new SqlConnection(WelvaNex.BazaGlownaCnnStr);
                            sqlConn_crm_2.Open();
                            sqlConn_crm_2.Close();
                        }
                        catch (Exception)
                        {
                            MessageBox.Show($"Nie można połączyć się z bazą główną licencji:\n\n{WelvaNex.BazaGlownaCnnStr}\n");
                            var frm_CRMLicencja = new frm_CRMLicencja();
                            frm_CRMLicencja.Show();
                            return;
                        }

                        nip =  WelvaNex.DajWartosc("select nip from dbo.tbl_Wersja", WelvaNex.BazaGlownaCnnStr);
                        guid = WelvaNex.DajWartosc("select guid from dbo.tbl_Licencje", WelvaNex.BazaGlownaCnnStr);
   
                    }
                    catch (Exception ef)
                    {
                        MessageBox.Show($"Błąd połączenia z bazą główną {ef.Message}");
                    }
                }
                else
                {
                    nip = WelvaNex.DajWartosc("select nip from dbo.tbl_Wersja");
                    guid = WelvaNex.DajWartosc("select guid from dbo.tbl_Licencje");
                }


                if (guid.Length > 10)
                {
                    Exception wyjatek = new Exception();
                    CrmLicencja.PobierzDaneLicencji(guid, nip, ipadress, ref wyjatek, false);
                    days = (CrmLicencja.DataWygasniecia - DateTime.Now).TotalDays;
                }
                string ds = "";

                int res = -2; //zakladam ze brak licencji.
                NB.auth auth = new NB.auth(WelvaNex.AktualnaWersja.ToString());

                if (days > 0 && WelvaNex.StareLicencje == false)
                {
                    if (WelvaNex.StareLicencje == false)
                    {
                        res = Convert.ToInt32(days);

                        if (WelvaNex.BazaGlownaCnnStr == "")
                        {
                            ds = "BAZA CRM";
                        }
                        else
                        {
                            ds = "BAZA CRM AKTYWACYJNA";

                            bool isWielofirmowosc = CrmLicencja.SprawdzWaznoscModulu(CrmLicencja.eModuly.Wielofirmowosc);
                            if (isWielofirmowosc == false)
                            {
                                res = -4; //wielofirmowosc prosze
                            }
                        }
                    }
                }
                else
                {
                    ds = "BAZA NB";
                    res = -2;//stare
                }

                if (days < 0 && WelvaNex.StareLicencje == true)
                {
                   
                    res =  auth.fnCmd("CheckCRNrSeryjny", ref STRING_TO_CONNECT_PROBLEM,
                    ref STRING_TO_CONNECT_PROBLEM,
                    ref STRING_TO_CONNECT_PROBLEM, ref STRING_TO_CONNECT_PROBLEM, ref STRING_TO_CONNECT_PROBLEM,
                    ref STRING_TO_CONNECT_PROBLEM, ref STRING_TO_CONNECT_PROBLEM, ref STRING_TO_CONNECT_PROBLEM,
                   ref STRING_TO_CONNECT_PROBLEM, ref STRING_TO_CONNECT_PROBLEM);

                    ds = "BAZA NB";

                }


                if (res == -3 && string.IsNullOrEmpty(WelvaNex.BazaGlownaCnnStr))
                {
                    MessageBox.Show("Zmieniony zegar systemowy.", "Autoryzacja", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    WelvaNex.WywolajOkno(WelvaNex.E_Okna.AktywacjaKoncowa, true);
                    WelvaNex.UsunOkno(WelvaNex.E_Okna.AktywacjaKoncowa);
                    Close();
                }
                else
                {
                    if (!string.IsNullOrEmpty(WelvaNex.BazaGlownaCnnStr))
                    {
                        if (WelvaNex.StareLicencje)
                        {
                            STRING_TO_CONNECT_PROBLEM = WelvaNex.BazaGlownaCnnStr;
                            res = auth.fnCmd("CheckCRNrSeryjny", ref STRING_TO_CONNECT_PROBLEM,
                                ref STRING_TO_CONNECT_PROBLEM,
                                ref STRING_TO_CONNECT_PROBLEM, ref STRING_TO_CONNECT_PROBLEM, ref STRING_TO_CONNECT_PROBLEM,
                                ref STRING_TO_CONNECT_PROBLEM, ref STRING_TO_CONNECT_PROBLEM, ref STRING_TO_CONNECT_PROBLEM,
                               ref STRING_TO_CONNECT_PROBLEM, ref STRING_TO_CONNECT_PROBLEM);

                            ds = "BAZA NB AKTYWACYJNA";
                        }
                    }

                    if (res > 0)
                    {
                        if (res < 30)
                        {
                            MessageBox.Show($"Pozostało jeszcze {res.ToString()} dni do wygaśnięcia licencji", "Licencje zapewnia " + ds, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        }
                        res = 0;
                    }
                    else if (res == -3 && WelvaNex.StareLicencje)
                    {
                        MessageBox.Show("Zmieniony zegar systemowy.", "Autoryzacja", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Close();
                    }
                    else if (res == -2 && WelvaNex.StareLicencje)
                    {
                        string Path = WelvaNex.Licence_Path;
                        if (Path == "")
                            Path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory);
                        MessageBox.Show("Brak aktywacji, sprawdź uprawnienia zapisu w katalogu:\n\n" + Path
                            + "\n\nlub uruchom program jako administrator.", "Autoryzacja", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (res == -1 && WelvaNex.StareLicencje)
                    {
                        MessageBox.Show("Błąd danych autoryzacyjnych.", "Autoryzacja", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (res < 0 && WelvaNex.StareLicencje == false)
                    {
                        MessageBox.Show("Brak aktywacji, sprawdź uprawnienia zapisu w katalogu Nasz Bank lub uruchom program jako administrator.", "Autoryzacja", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (res == -4 && WelvaNex.StareLicencje)
                    {
                        MessageBox.Show("Licencja z bazy aktywacyjnej, nie posiada wielofirmowości.", "Autoryzacja", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Close();
                    }
                    if (res == 0)
                    {
                        frm_MainWindow frm_MainWindow_v = ((frm_MainWindow)WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia));
                        frm_MainWindow_v.Zaloguj(txt_user.Text, cmb_bazy.Text);
                        frm_MainWindow_v.WriteProgramStatus();
                        ObslugaKursora.ZerujKursor(this);
                        this.Close();
                    }
                    else
                    {
                        if (WelvaNex.StareLicencje)
                            WelvaNex.WywolajOkno(WelvaNex.E_Okna.Aktywacja, true);
                        else
                            WelvaNex.WywolajOkno(WelvaNex.E_Okna.DaneLicencji, true);
                        ObslugaKursora.ZerujKursor(this);
                    }

                    //dodaj do tbl_uzytkownicyUprawnienia tbl_mapowanie kont, dla uprawnienia =0 
                    Wypelnij_Tbl_UzytkownicyUprawnienia();

                    ObslugaKursora.ZerujKursor(this);


                    try
                    {
                        if (KonfiguracjaNB.Pobierz(KonfiguracjaNB.Ustawienie.OBVIRO) == "1")
                        {
                            Thread test = new Thread(UruchomOBVIRO);
                            test.Start();
                        }
                    }
                    catch { }


                }
#endregion
            }
        }

        public static void UruchomOBVIRO()
        {
            bool alreadyRunning = false;
            foreach (var process in Process.GetProcessesByName("ObviRo"))
            {
                alreadyRunning = true;
            }

            if (!alreadyRunning)
                Process.Start("Obviro.exe");

        }
        /// <summary>
        /// Metoda pobiera dane z tbl_UzytkownicyUpawnienia i jeżeli jakichś danych brakuje to wypełnia tabele domyślnymi danymi.
        /// </summary> 
        public void Wypelnij_Tbl_UzytkownicyUprawnienia()
        {

            DataTable tbl_MapowanieKont = WelvaNex.DajTabele("select * from tbl_MapowanieKont", "konto");
            DataTable tbl_UzytkownicyUprawnienia = WelvaNex.DajTabele("select * from tbl_Uzytkownicy", "Uzytkownicy");

            foreach (DataRow rowKonto in tbl_MapowanieKont.Rows)
            {
                foreach (DataRow rowUzytkownik in tbl_UzytkownicyUprawnienia.Rows)
                {
                    string konto = rowKonto["symbol"].ToString();
                    string idKonto = rowKonto["id"].ToString();

                    string idUzytkownik = rowUzytkownik["id"].ToString();
                    string login = rowUzytkownik["login"].ToString();

                    if (Convert.ToInt32(WelvaNex.DajWartosc("select count(*) as ile from tbl_UzytkownicyMapowanieKont where IdUzytkownika = '" + idUzytkownik.Replace("'", "''") + "' and IdKonta = '" + idKonto.Replace("'", "''") + "' ")) == 0)
                    {
                        WelvaNex.DajWartosc(
                            "INSERT INTO[dbo].[tbl_UzytkownicyMapowanieKont] ([Login],[Konto],[IdUzytkownika],[IdKonta],[Uprawnienie]) VALUES(" +
                             "'" + login.Replace("'", "''") + "', '" + konto.Replace("'", "''") + "', '" + idUzytkownik.Replace("'", "''") + "', '" + idKonto.Replace("'", "''") + "', '0')");

                    }


                }
            }

        }

        private void PobierzDaneLogowania()
        {

            lab_wersja.Text = "Wersja : " + WelvaNex.AktualnaWersjaOdmiana + "\n" +
                               "Kompilacja : " + Application.ProductVersion + "\n";

            txt_user.Text = IniOperator.CzytajIni(WelvaNex.GlbalIni, "DanePodstawowe", "OstatnieLogowanie");
            if (txt_user.Text == "")
            {
                txt_user.Text = WelvaNex.ZalogowanyUzytkownik;
            }

            if (cmb_bazy.Items.Count == 0)
            {
                cmb_bazy.Text = "";
            }
            else
            {
                cmb_bazy.Text = IniOperator.CzytajIni(WelvaNex.GlbalIni, "DanePodstawowe", "OstatniaFirma");
                if (cmb_bazy.NotInList) cmb_bazy.ResetText();
            }
        }

        protected virtual int SprawdzLogowanie(string sUser, string sHaslo, ref long lUprawniena, ref int Iid)
        {
            int iRetVal = 0;
            return iRetVal;
        }

        private void WpiszZarejestorwaneBazy()
        {
            string sBazy, sServery;

            sServery = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "Serwery");
            sBazy = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "Bazy");
            a_bazy = sBazy.Split(";".ToCharArray());
            a_servery = sServery.Split(";".ToCharArray());
            cmb_bazy.Items.Clear();
            for (int i = 0; i < a_bazy.Length; i++)
            {
                cmb_bazy.Items.Add(a_bazy[i]);
            }
            if (cmb_bazy.Items.Count > 0) cmb_bazy.SelectedIndex = 0;

            cmd_loguj.Enabled = cmb_bazy.Text != "";
        }
        private void cmb_firma_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
            {
                e.Handled = true;
            }
        }

        private void txt_user_Enter(object sender, System.EventArgs e)
        {
            txt_user.TabIndex = 0;
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                IniOperator.PiszIni(WelvaNex.GlbalIni, "Podstawowe", "UserZintegrowany", "true");
                txt_user.Text = System.Environment.UserDomainName + "\\" + System.Environment.UserName;
                txt_user.Enabled = false;
                txt_haslo.Enabled = false;

            }
            else
            {
                IniOperator.PiszIni(WelvaNex.GlbalIni, "Podstawowe", "UserZintegrowany", "false");
                txt_user.Text = "admin";
                txt_haslo.Text = "";
                txt_user.Enabled = true;
                txt_haslo.Enabled = true;
            }
        }

        //---------------------------------------------------------------------------------
        public bool ZweryfikujFormatDaty()
        {
            // globalizacja - ustalanie pierwszego dnia tygodnia
            CultureInfo ci = new CultureInfo(System.Threading.Thread.CurrentThread.CurrentCulture.ToString());
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;

            string aktualnyFormatKulturyDaty = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;

            if (aktualnyFormatKulturyDaty == "yyyy-MM-dd" || aktualnyFormatKulturyDaty == "rrrr-MM-dd")
            {
                //all good, nie ma sensu więcej sprawdzać.
            }
            else
            {
                CultureInfo c = new CultureInfo(System.Globalization.CultureInfo.CurrentCulture.Name);
                c.DateTimeFormat.ShortDatePattern = "yyyy-MM-dd";
                System.Threading.Thread.CurrentThread.CurrentCulture = c;
                DateTime date = DateTime.Now;
            }
            return true;
        }


        private void frm_Logowanie_Shown(object sender, EventArgs e)
        {
            //// ustawia okno nad belka
            this.Location = new Point((Screen.FromControl(this).WorkingArea.Width - this.Width) / 2, (Screen.FromControl(this).WorkingArea.Height - this.Height - 200) / 2);


            /// Logowanie automatyczne - dane z sekcji [Podstawowe]
            string auto_pass = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "Auto_Login");
            string auto_user = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "Auto_Pass");


            if (auto_pass != "")
            {
                txt_haslo.Text = auto_pass;
                txt_user.Text = auto_user;
                System.Threading.Thread test = new System.Threading.Thread(ThreadProc);
                test.Start();

                Thread.Sleep(10);
                if (test.IsAlive) test.Abort();
            }
            ///-------------------------------
        }


        void ThreadProc()
        {
        }

        private void frm_Logowanie_Paint(object sender, PaintEventArgs e)
        {
            this.DoubleBuffered = true; // Reduce flicker on resize
            using (LinearGradientBrush linearGradientBrush = new LinearGradientBrush(
            this.ClientRectangle, Color.LightGray, Color.SteelBlue, 90.0F))
            {
                e.Graphics.FillRectangle(linearGradientBrush, this.ClientRectangle);
            }
        }

       
    }
}
