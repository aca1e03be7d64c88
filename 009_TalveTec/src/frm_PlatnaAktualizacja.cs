/*
 * Lets the user enter a new serial number and, if it is accepted, stores it in the database. A
 * local format check runs first, then the auth component's "ZbadajNrSeryjny" command. Only when
 * both pass does the form request a program code from the auth component, set the login date and
 * write the encrypted serial number, extra data and code to tbl_Wersja. The Close button leaves
 * with DialogResult.No.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using NB;

namespace TalveTec
{
    public partial class frm_PlatnaAktualizacja : Form
    {
        public frm_PlatnaAktualizacja()
        {
            InitializeComponent();
        }
        public frm_PlatnaAktualizacja(String sInfo)
        {
            InitializeComponent();
            // Replaces the designer's resource text with the caller's message; the label's
            // MaximumSize wraps long text at 315 pixels.
            lab_informacja.Text = sInfo;
        }
        private void cmd_ZmianaLicencji_Click(object sender, EventArgs e)
        {
            string missingCert = "";
            string cnnString = WelvaNex.CurrCnnStr;
            string nrSeriiProgramu = txt_prefiks.Text;
            // Stays true unless every check below passes, so any failed step ends at the error
            // message.
            Boolean niePoprawny = true;
            NB.auth naszBankAuth = new auth(WelvaNex.AktualnaWersja.ToString());
            // The trimmed value must be exactly 15 characters: "NB", then three characters
            // matching the current version, then ten more.
            if (txt_prefiks.Text.Trim().Length == 15)
            {
                if (txt_prefiks.Text.Trim().Substring(0, 2) == "NB")
                {
                    // Passes only when the version's string form has exactly three characters,
                    // since exactly three are compared.
                    if (txt_prefiks.Text.Trim().Substring(2, 3) == WelvaNex.AktualnaWersja.ToString())
                    {
                        // A return value of 0 is the only result treated as a valid serial number.
                        if (naszBankAuth.fnCmd("ZbadajNrSeryjny", ref missingCert, ref missingCert, ref missingCert, ref missingCert, ref missingCert, ref missingCert, ref missingCert, ref nrSeriiProgramu, ref missingCert, ref cnnString) == 0)
                        {
                            niePoprawny = false;
                        }
                    }
                }
            }
            if(niePoprawny)
                MessageBox.Show("Błędny numer seryjny.", "Uwaga...", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
            {
                string kodProgramu = string.Empty;
                string missingParameter = String.Empty;
                string pomNip = Aktywacja.KluczNip;
                string baseString = WelvaNex.CurrCnnStr;
                // kodProgramu is passed by ref and receives the code that is later written to the
                // KodProgramu column.
                int wynik = naszBankAuth.fnCmd("KodujKodBazyDB", ref kodProgramu, ref pomNip, ref missingParameter, ref missingParameter, ref missingParameter, ref missingParameter, ref missingParameter, ref missingParameter, ref missingParameter, ref baseString);
                wynik = naszBankAuth.fnCmd("UstawDateLogowania", ref missingParameter, ref missingParameter, ref missingParameter, ref missingParameter, ref missingParameter, ref missingParameter, ref missingParameter, ref missingParameter, ref missingParameter, ref baseString);
                string DaneDod = string.Empty;
                // Builds the current date as yyyyMMdd, followed by ";30".
                DaneDod = DateTime.Now.ToString("yyyyMMdd") + ";" + "30";
                SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);
                SqlCommand cmd = null;
                try
                {
                    cnn.Open();
                    cmd = new SqlCommand("", cnn);
                    cmd.CommandTimeout = 2000;
                    // Errors from building or running the update are caught here, so only a
                    // failure to open the connection reaches the outer handler.
                    try
                    {
                        cmd.CommandText = "update [dbo].[tbl_Wersja] set [nrSeryjny] = @nrSeryjny, ";
                        cmd.CommandText += "[DaneDod] = @DaneDod, ";
                        cmd.CommandText += "[KodProgramu] = @KodProgramu,";
                        cmd.CommandText += "[Aktywacja] = ''";
                        // The value stored is the trimmed serial number, encrypted.
                        cmd.Parameters.AddWithValue("@nrSeryjny", (object)KodowanieRSA.RSAEncrypt(txt_prefiks.Text.Trim()) ?? DBNull.Value);
                        cmd.Parameters.AddWithValue("@DaneDod", (object)KodowanieRSA.RSAEncrypt(DaneDod) ?? DBNull.Value);
                        cmd.Parameters.AddWithValue("@KodProgramu", (object)kodProgramu ?? DBNull.Value);
                        cmd.ExecuteNonQuery();
                    }
                    catch { }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Podczas zapisu danych napotkano błędy ("+ex.Message+")", "Uwaga...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                finally
                {
                    // Runs on every path, including the early return after an error message.
                    cnn.Close();
                    if (cmd != null)
                        cmd.Dispose();
                    cnn.Dispose();
                }
                MessageBox.Show("Numer seryjny został zmieniony", "Uwaga...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
        }

        private void cmd_Zamknij_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.No;
            this.Close();
        }
    }
}
