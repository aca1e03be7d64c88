/*
 * Manages the integration and user-list sections of the settings form. The integration part shows
 * one of two panels depending on the chosen accounting option, fills them from WelvaNex or from
 * the public WpiszFk* methods, and sends them to a stored procedure on WelvaNex.CurrCnnStr. After
 * saving it reloads WelvaNex state and locks the controls again. The user part loads
 * tbl_Uzytkownicy into the Ds table "Uzytkownicy", binds it to gridEX1 and opens a detail panel
 * from that table. A permission tree is checked from a 64-bit mask, with each node's Tag holding
 * its bit.
 */
using Janus.Windows.GridEX;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Data.OleDb;
using System.Net.Http;
using System.ServiceModel;
using Newtonsoft.Json;
namespace TalveTec
{
    public partial class frm_Ustawienia : Form
    {
        #region Integracja

        /// <summary>
        /// Fills the FKF panel from values supplied by the caller and enables save and cancel, so
        /// the user only has to confirm. The version is stored in Op_FKF.Tag as an int because
        /// ZapiszIntegracjeFK casts that Tag back with (int). Both passwords go into Tag rather
        /// than Text, since the save path reads the Tag. The label text is set to a fixed string
        /// that does not reveal the password. Always returns true.
        /// </summary>
        public bool WpiszFkForte(int wersja, string server, string baza, string info, string user, string haslo, bool bIntLog, string usersv, string haslosv)
        {
            Op_FKF.Tag = wersja;
            Lab_ServerFKF.Text = server;
            Lab_BazaFKF.Text = baza;
            Lab_InfoFKF.Text = info;
            Lab_UserFKF.Text = user;
            Lab_UserSV.Text = usersv;
            Lab_HasloSV.Tag = haslosv;
            Lab_HasloFKF.Tag = haslo;
            Lab_HasloFKF.Text = "aaaaaaaaaaaaa";
            cmd_zapisz_integracja.Enabled = true;
            cmd_anuluj_integracja.Enabled = true;
            Chk_Zintegrowane.Checked = bIntLog;
            return true;
        }
        /// <summary>
        /// Fills the FK panel in the same way as WpiszFkForte, but has no server, SQL user or
        /// integrated-login values. The password is held in Lab_HasloFK.Tag for ZapiszIntegracjeFK
        /// to read. Always returns true.
        /// </summary>
        public bool WpiszFkBTR(int wersja, string baza, string info, string user, string haslo)
        {
            Op_FK.Tag = wersja;
            Lab_BazaFK.Text = baza;
            Lab_InfoFK.Text = info;
            Lab_UserFK.Text = user;
            Lab_HasloFK.Tag = haslo;
            Lab_HasloFK.Text = "aaaaaaaaaaaaa";
            cmd_anuluj_integracja.Enabled = true;
            cmd_zapisz_integracja.Enabled = true;
            return true;
        }
        /// <summary>
        /// Save and cancel for the integration panel are always switched together through this
        /// helper.
        /// </summary>
        private void UstawPrzyciskiIntegracji(bool b_stan)
        {
            cmd_anuluj_integracja.Enabled = b_stan;
            cmd_zapisz_integracja.Enabled = b_stan;
        }
        /// <summary>
        /// Cancel only disables the buttons; the panel fields keep whatever was typed.
        /// </summary>
        private void cmd_anuluj_integracja_Click(object sender, EventArgs e)
        {
            UstawPrzyciskiIntegracji(false);
        }
        /// <summary>
        /// Shared change handler: any edit to integration data makes save and cancel available.
        /// </summary>
        private void ZmianaDanychIntegracji(object sender, EventArgs e)
        {
            UstawPrzyciskiIntegracji(true);
        }
        /// <summary>
        /// Runs when the integration option changes. It switches the panel, reloads stored values
        /// into it and locks save and cancel. The Czy50c flag in tbl_daneIntegracji is written at
        /// once, before the user presses save, and ZapiszIntegracjeFK writes it again on save.
        /// </summary>
        private void Op_IntegracjaChanged(object sender, EventArgs e)
        {
            UstawWidocznaIntegracje();
            ZaczytajDaneIntegracji();
            UstawPrzyciskiIntegracji(false);
            if (Op_Sage50c.Checked)
            {
                WelvaNex.WstawWartosc("Update tbl_daneIntegracji set Czy50c = 1");
            }
            else
            {
                WelvaNex.WstawWartosc("Update tbl_daneIntegracji set Czy50c = 0");
            }
            UstawOpisITG();
        }
        /// <summary>
        /// The Sage 50c option reuses the FKF panel. If none of the three options is checked, the
        /// current panel visibility is left unchanged.
        /// </summary>
        private void UstawWidocznaIntegracje()
        {
            if (Op_FK.Checked)
            {
                P_IntegracjaFKF.Visible = false;
                P_IntegracjaFK.Visible = true;
            }
            if (Op_FKF.Checked || Op_Sage50c.Checked)
            {
                P_IntegracjaFKF.Visible = true;
                P_IntegracjaFK.Visible = false;
            }
        }
        /// <summary>
        /// Reads the saved settings from WelvaNex into the panel matching WelvaNex.FKForte and
        /// blanks every field of the other panel. When FKForte is false, the FK panel is filled and
        /// the integrated-login box is cleared. Here passwords are written to the label Text, while
        /// the Tag values stay as they were; the FK branch sets the two FKF password Tags to empty
        /// strings.
        /// </summary>
        private void ZaczytajDaneIntegracji()
        {
            if (!WelvaNex.FKForte)
            {
                Lab_BazaFK.Text = WelvaNex.BazaFK;
                Lab_UserFK.Text = WelvaNex.UserFK;
                Lab_HasloFK.Text = WelvaNex.HasloFK;
                Lab_InfoFK.Text = WelvaNex.InfoFK;
                Op_FK.Tag = Integracja.ItgWersja;
                Lab_BazaFKF.Text = "";
                Lab_UserFKF.Text = "";
                Lab_HasloFKF.Tag = "";
                Lab_UserSV.Text = "";
                Lab_HasloSV.Tag = "";
                Lab_InfoFKF.Text = "";
                Lab_ServerFKF.Text = "";
                Chk_Zintegrowane.Checked = false;
            }
            else
            {
                Lab_BazaFKF.Text = WelvaNex.InitialCatalogFK;
                Lab_UserFKF.Text = WelvaNex.UserFK;
                Lab_HasloFKF.Text = WelvaNex.HasloFK;
                Lab_UserSV.Text = WelvaNex.UserSV;
                Lab_HasloSV.Text = WelvaNex.HasloSV;
                Lab_InfoFKF.Text = WelvaNex.InfoFK;
                Lab_ServerFKF.Text = WelvaNex.ServerFK;
                Chk_Zintegrowane.Checked = WelvaNex.ZintegrowaneLogowanieFK;
                Op_FKF.Tag = Integracja.ItgWersja;
                Lab_BazaFK.Text = "";
                Lab_UserFK.Text = "";
                Lab_HasloFK.Text = "";
                Lab_InfoFK.Text = "";
            }
        }
        /// <summary>
        /// Asks for confirmation first; answering No leaves everything untouched.
        /// </summary>
        private void cmd_zapisz_integracja_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Czy na pewno zapisać?", "Uwaga...",
            MessageBoxButtons.YesNo) == DialogResult.No)
                return;

            // The edit button is re-enabled even when saving failed, because ZapiszIntegracjeFK
            // reports errors with its own message and does not return a result.
            ZapiszIntegracjeFK();
            cmd_EdytujIntegracja.Enabled = true;
        }
        /// <summary>
        /// Builds the parameter set for sp_ZAPISZ_DANE_INTEGRACJI from whichever panel is active,
        /// then resets tbl_FirmaKonfig.Tryb for id 1 on the same connection. Both branches send
        /// RodzajFK, RodzajLogowania, Server, Baza, User, Haslo, Info, Wersja,
        /// RownolegleAutomatyczne, UserSV and HasloSV, so the procedure receives a complete set
        /// either way. If no option is checked, the procedure is called with no parameters.
        /// </summary>
        private void ZapiszIntegracjeFK()
        {
            string sSql = "sp_ZAPISZ_DANE_INTEGRACJI";
            SqlCommand mySqlCommand = new SqlCommand(sSql);
            SqlConnection myConnect = new SqlConnection(WelvaNex.CurrCnnStr);
            mySqlCommand.CommandType = CommandType.StoredProcedure;
            int iWynik = 0;

            try
            {
                myConnect.Open();
                mySqlCommand.Connection = myConnect;

                if (Op_FK.Checked)
                {
                    // The FK branch clears the Sage 50c flag up front; it is written again to 0
                    // after the procedure call.
                    WelvaNex.WstawWartosc("Update tbl_DaneIntegracji set Czy50c = 0");
                    // FK has no server, login mode or SV account, so those parameters are sent as
                    // empty strings. Text longer than a parameter's declared size is cut to that
                    // size; for example, a 40-character user name is sent as its first 30
                    // characters.
                    SqlParameter myParmPole = null;
                    myParmPole = new SqlParameter(
                    "RodzajFK", System.Data.SqlDbType.VarChar, 3, "RodzajFK");
                    myParmPole.Value = "FK";
                    mySqlCommand.Parameters.Add(myParmPole);
                    myParmPole = new SqlParameter(
                    "RodzajLogowania", System.Data.SqlDbType.VarChar, 10, "RodzajLogowania");
                    myParmPole.Value = "";
                    mySqlCommand.Parameters.Add(myParmPole);
                    myParmPole = new SqlParameter(
                    "Server", System.Data.SqlDbType.VarChar, 200, "Server");
                    myParmPole.Value = "";
                    mySqlCommand.Parameters.Add(myParmPole);
                    myParmPole = new SqlParameter(
                    "Baza", System.Data.SqlDbType.VarChar, 200, "Baza");
                    myParmPole.Value = Lab_BazaFK.Text;
                    mySqlCommand.Parameters.Add(myParmPole);
                    myParmPole = new SqlParameter(
                    "User", System.Data.SqlDbType.VarChar, 30, "User");
                    myParmPole.Value = Lab_UserFK.Text;
                    mySqlCommand.Parameters.Add(myParmPole);
                    myParmPole = new SqlParameter(
                    "Haslo", System.Data.SqlDbType.VarChar, 100, "Haslo");
                    // A null Tag means the password was never replaced through WpiszFkBTR, so the
                    // value currently held in WelvaNex.HasloFK is sent. Either value passes
                    // through IniOperator.XOREncryption before it goes to the procedure.
                    if (Lab_HasloFK.Tag == null)
                    {
                        myParmPole.Value = IniOperator.XOREncryption(WelvaNex.HasloFK);
                    }
                    else
                    {
                        myParmPole.Value = IniOperator.XOREncryption(Lab_HasloFK.Tag.ToString());
                    }
                    mySqlCommand.Parameters.Add(myParmPole);
                    myParmPole = new SqlParameter(
                    "Info", System.Data.SqlDbType.VarChar, 1000, "Info");
                    myParmPole.Value = Lab_InfoFK.Text;
                    mySqlCommand.Parameters.Add(myParmPole);
                    myParmPole = new SqlParameter(
                    "Wersja", System.Data.SqlDbType.Int, 4, "Wersja");
                    // The unboxing cast requires Op_FK.Tag to hold a boxed int; a null or other
                    // type throws and lands in the catch.
                    myParmPole.Value = (int)Op_FK.Tag;
                    mySqlCommand.Parameters.Add(myParmPole);
                    myParmPole = new SqlParameter(
                    "RownolegleAutomatyczne", System.Data.SqlDbType.Int, 4, "RownolegleAutomatyczne");
                    if (op_Automatyczne.Checked)
                    {
                        myParmPole.Value = 1;
                    }
                    else
                    {
                        myParmPole.Value = 0;
                    }
                    mySqlCommand.Parameters.Add(myParmPole);
                    myParmPole = new SqlParameter(
                    "UserSV", System.Data.SqlDbType.VarChar, 30, "UserSV");
                    myParmPole.Value = "";
                    mySqlCommand.Parameters.Add(myParmPole);
                    myParmPole = new SqlParameter(
                    "HasloSV", System.Data.SqlDbType.VarChar, 100, "HasloSV");
                    myParmPole.Value = "";
                    mySqlCommand.Parameters.Add(myParmPole);
                }
                // Sage 50c is saved under RodzajFK "FKF", which fits VarChar(3) exactly, and is
                // told apart only by the Czy50c flag set after the call.
                if (Op_FKF.Checked || Op_Sage50c.Checked)
                {
                    // Drops the reference held in WelvaNex.o_FKF_Database and forces a garbage
                    // collection, so the object held there can be reclaimed before the new
                    // settings are written.
                    WelvaNex.o_FKF_Database = null;
                    GC.Collect();
                    GC.WaitForFullGCComplete(1000);
                    SqlParameter myParmPole = null;
                    myParmPole = new SqlParameter(
                    "RodzajFK", System.Data.SqlDbType.VarChar, 3, "RodzajFK");
                    myParmPole.Value = "FKF";
                    mySqlCommand.Parameters.Add(myParmPole);
                    myParmPole = new SqlParameter(
                    "RodzajLogowania", System.Data.SqlDbType.VarChar, 10, "RodzajLogowania");
                    // A checked integrated-login box is stored as "ZINT"; otherwise the mode is
                    // "SQL".
                    if (Chk_Zintegrowane.Checked)
                    {
                        myParmPole.Value = "ZINT";
                    }
                    else
                    {
                        myParmPole.Value = "SQL";
                    }
                    mySqlCommand.Parameters.Add(myParmPole);
                    myParmPole = new SqlParameter(
                    "Server", System.Data.SqlDbType.VarChar, 200, "Server");
                    myParmPole.Value = Lab_ServerFKF.Text;
                    mySqlCommand.Parameters.Add(myParmPole);
                    myParmPole = new SqlParameter(
                    "Baza", System.Data.SqlDbType.VarChar, 200, "Baza");
                    myParmPole.Value = Lab_BazaFKF.Text;
                    mySqlCommand.Parameters.Add(myParmPole);
                    myParmPole = new SqlParameter(
                    "User", System.Data.SqlDbType.VarChar, 30, "User");
                    myParmPole.Value = Lab_UserFKF.Text;
                    mySqlCommand.Parameters.Add(myParmPole);
                    myParmPole = new SqlParameter(
                    "Haslo", System.Data.SqlDbType.VarChar, 100, "Haslo");
                    // Same fallback as the FK branch: a null Tag uses WelvaNex.HasloFK. The SV
                    // password below falls back to WelvaNex.HasloSV in the same way.
                    if (Lab_HasloFKF.Tag == null)
                    {
                        myParmPole.Value = IniOperator.XOREncryption(WelvaNex.HasloFK);
                    }
                    else
                    {
                        myParmPole.Value = IniOperator.XOREncryption(Lab_HasloFKF.Tag.ToString());
                    }
                    mySqlCommand.Parameters.Add(myParmPole);
                    myParmPole = new SqlParameter(
                    "UserSV", System.Data.SqlDbType.VarChar, 30, "UserSV");
                    myParmPole.Value = Lab_UserSV.Text;
                    mySqlCommand.Parameters.Add(myParmPole);
                    myParmPole = new SqlParameter(
                    "HasloSV", System.Data.SqlDbType.VarChar, 100, "HasloSV");
                    if (Lab_HasloSV.Tag == null)
                    {
                        myParmPole.Value = IniOperator.XOREncryption(WelvaNex.HasloSV);
                    }
                    else
                    {
                        myParmPole.Value = IniOperator.XOREncryption(Lab_HasloSV.Tag.ToString());
                    }
                    mySqlCommand.Parameters.Add(myParmPole);
                    myParmPole = new SqlParameter(
                    "Info", System.Data.SqlDbType.VarChar, 1000, "Info");
                    myParmPole.Value = Lab_InfoFKF.Text;
                    mySqlCommand.Parameters.Add(myParmPole);
                    myParmPole = new SqlParameter(
                    "Wersja", System.Data.SqlDbType.Int, 4, "Wersja");
                    myParmPole.Value = (int)Op_FKF.Tag;
                    mySqlCommand.Parameters.Add(myParmPole);
                    myParmPole = new SqlParameter(
                    "RownolegleAutomatyczne", System.Data.SqlDbType.Int, 4, "RownolegleAutomatyczne");
                    if (op_Automatyczne.Checked)
                    {
                        myParmPole.Value = 1;
                    }
                    else
                    {
                        myParmPole.Value = 0;
                    }
                    mySqlCommand.Parameters.Add(myParmPole);
                }

                // The scalar result goes into iWynik. The command object is then reused as plain
                // text for the Tryb update, keeping the parameters it already has.
                iWynik = Convert.ToInt32(mySqlCommand.ExecuteScalar());
                mySqlCommand.CommandType = CommandType.Text;
                sSql = "update tbl_FirmaKonfig set Tryb = 0 where id = 1";
                mySqlCommand.CommandText = sSql;
                mySqlCommand.ExecuteNonQuery();
                // The Sage 50c flag is written last, so it always matches the option checked at
                // save time, including when the FK branch cleared it earlier.
                if (Op_Sage50c.Checked) WelvaNex.WstawWartosc("Update tbl_DaneIntegracji set Czy50c = 1");
                else WelvaNex.WstawWartosc("Update tbl_DaneIntegracji set Czy50c = 0");
            }
            catch
            {
                MessageBox.Show("Podczas zapisu danych integracji wystąpiły błędy!",
                                "Zapis danych integracji...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {
                mySqlCommand.Dispose();
                myConnect.Close();
                myConnect.Dispose();
            }
            // These steps run whether or not the save succeeded, so WelvaNex is reloaded from the
            // database and the section is locked either way.
            WelvaNex.ZaczytajDaneFK();
            cmd_anuluj_integracja.Enabled = false;
            cmd_zapisz_integracja.Enabled = false;
            EnableIntegracjaFK(false);
        }
        /// <summary>
        /// Saves the text of txt_IntegracjaPliki through sp_ZAPISZ_DANE_INTEGRACJI_PLIKI as a
        /// single VarChar(1000) parameter. It uses the same open, catch-all and dispose pattern as
        /// ZapiszIntegracjeFK, then reloads WelvaNex and locks the section even after an error.
        /// </summary>
        private void ZapiszIntegracjePliki()
        {
            string sSql = "sp_ZAPISZ_DANE_INTEGRACJI_PLIKI";
            SqlCommand mySqlCommand = new SqlCommand(sSql);
            SqlConnection myConnect = new SqlConnection(WelvaNex.CurrCnnStr);
            mySqlCommand.CommandType = CommandType.StoredProcedure;
            int iWynik = 0;

            try
            {
                myConnect.Open();
                mySqlCommand.Connection = myConnect;
                SqlParameter myParmPole = null;
                myParmPole = new SqlParameter(
                "PlikiInne", System.Data.SqlDbType.VarChar, 1000, "PlikiInne");
                myParmPole.Value = txt_IntegracjaPliki.Text;
                mySqlCommand.Parameters.Add(myParmPole);

                iWynik = Convert.ToInt32(mySqlCommand.ExecuteScalar());
            }
            catch
            {
                MessageBox.Show("Podczas zapisu danych integracji wystąpiły błędy!",
                                "Zapis danych integracji...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {
                mySqlCommand.Dispose();
                myConnect.Close();
                myConnect.Dispose();
            }
            WelvaNex.ZaczytajDaneFK();
            EnableIntegracjaInne(false);
            cmd_AnulujIntergracjaPliki.Enabled = false;
            cmd_ZapiszIntegracjaPliki.Enabled = false;
        }
        /// <summary>
        /// Same flow as ZapiszIntegracjePliki, but it sends txt_IntegracjaKP as PlikiKP to
        /// sp_ZAPISZ_DANE_INTEGRACJI_KP.
        /// </summary>
        private void ZapiszIntegracjeKP()
        {
            string sSql = "sp_ZAPISZ_DANE_INTEGRACJI_KP";
            SqlCommand mySqlCommand = new SqlCommand(sSql);
            SqlConnection myConnect = new SqlConnection(WelvaNex.CurrCnnStr);
            mySqlCommand.CommandType = CommandType.StoredProcedure;
            int iWynik = 0;

            try
            {
                myConnect.Open();
                mySqlCommand.Connection = myConnect;
                SqlParameter myParmPole = null;
                myParmPole = new SqlParameter(
                "PlikiKP", System.Data.SqlDbType.VarChar, 1000, "PlikiKP");
                myParmPole.Value = txt_IntegracjaKP.Text;
                mySqlCommand.Parameters.Add(myParmPole);

                iWynik = Convert.ToInt32(mySqlCommand.ExecuteScalar());
            }
            catch
            {
                MessageBox.Show("Podczas zapisu danych integracji wystąpiły błędy!",
                                "Zapis danych integracji...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {
                mySqlCommand.Dispose();
                myConnect.Close();
                myConnect.Dispose();
            }
            WelvaNex.ZaczytajDaneFK();
            EnableIntegracjaKP(false);
            cmd_AnulujKP.Enabled = false;
            cmd_ZapiszKP.Enabled = false;
        }
        /// <summary>
        /// Saves only after a Yes answer; the edit button is re-enabled afterwards regardless of
        /// the outcome.
        /// </summary>
        private void cmd_ZapiszIntegracjaPliki_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Czy na pewno zapisać?", "Uwaga...",
            MessageBoxButtons.YesNo) == DialogResult.No)
                return;

            ZapiszIntegracjePliki();
            cmd_EdytujInne.Enabled = true;
        }
        private void cmd_ZapiszKP_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Czy na pewno zapisać?", "Uwaga...",
            MessageBoxButtons.YesNo) == DialogResult.No)
                return;

            ZapiszIntegracjeKP();
            cmd_EdytujKP.Enabled = true;
        }
        /// <summary>
        /// The edit button is always the opposite of the option and define controls: unlocking the
        /// section disables edit, and locking it enables edit.
        /// </summary>
        private void EnableIntegracjaFK(bool enable)
        {
            cmd_EdytujIntegracja.Enabled = !enable;
            Op_FK.Enabled = enable;
            Op_FKF.Enabled = enable;
            Op_Sage50c.Enabled = enable;
            cmd_definiuj_FK.Enabled = enable;
            cmd_definiuj_FKF.Enabled = enable;
        }
        /// <summary>
        /// cmd_EdytujKP is set to true here on every call, so the click handler disables it again
        /// right after unlocking.
        /// </summary>
        private void EnableIntegracjaKP(bool enable)
        {
            cmd_EdytujKP.Enabled = true;
            cmd_FindKP.Enabled = enable;
            txt_IntegracjaKP.Enabled = enable;
        }
        private void EnableIntegracjaInne(bool enable)
        {
            cmd_EdytujInne.Enabled = true;
            cmd_FindIntegracjaPliki.Enabled = enable;
            txt_IntegracjaPliki.Enabled = enable;
        }
        /// <summary>
        /// Editing requires either full rights or the banking-systems right, as reported by
        /// WelvaNex.ZwrocUprawnienie. Otherwise a message is shown and the controls stay locked.
        /// </summary>
        private void cmd_EdytujKP_Click(object sender, EventArgs e)
        {
            if (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.PełneUprawnienie, DaneUsera.Uprawnienia, false) &&
                !WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.SystemyBankowe, DaneUsera.Uprawnienia, false))
            {
                MessageBox.Show("Brak wystarczających uprawnień");
                return;
            }
            else
            {
                EnableIntegracjaKP(true);
                cmd_EdytujKP.Enabled = false;
            }
        }
        /// <summary>
        /// Uses the same two-right check as cmd_EdytujKP_Click, here for the other-files section.
        /// </summary>
        private void cmd_EdytujInne_Click(object sender, EventArgs e)
        {
            if (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.PełneUprawnienie, DaneUsera.Uprawnienia, false) &&
                !WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.SystemyBankowe, DaneUsera.Uprawnienia, false))
            {
                MessageBox.Show("Brak wystarczających uprawnień");
                return;
            }
            else
            {
                EnableIntegracjaInne(true);
                cmd_EdytujInne.Enabled = false;
            }
            
        }
        #endregion

        //############################# UZYTKOWNICY #########################################
        #region Użytkownicy
        private void ZaladujListeUzytkownikow(Boolean b_SelCurrent)
        {
            // The password button is hidden when integrated login is checked, since such users
            // have no password to set here.
            if (cb_LogowanieZintegrowane.Checked)
            {
                cmd_haslo.Visible = false;
            }
            else
            {
                cmd_haslo.Visible = true;
            }

            string sSql = "";

            // Either bit 1 or bit 4 of the current user's mask allows listing all active users by
            // login. For example, a mask of 5 gives 1 + 4 = 5, which is above 0. A mask of 2 gives
            // 0 + 0 = 0, so only the user's own row is loaded.
            if ((DaneUsera.Uprawnienia & 1 ) + (DaneUsera.Uprawnienia & 4) > 0)
            {
                sSql = "Select * from tbl_Uzytkownicy where akt = 1 order by login";
            }
            else
            {
                sSql = "Select * from tbl_Uzytkownicy where id = " + DaneUsera.Id;
            }
            SqlDataAdapter da = new SqlDataAdapter(sSql, WelvaNex.CurrCnnStr);

            try
            {
                // Clears the existing rows first because Fill adds to a table that already exists;
                // without this, reloading would leave old rows in the grid.
                if (Ds.Tables["Uzytkownicy"] != null)
                {
                    Ds.Tables["Uzytkownicy"].Rows.Clear();
                }
                da.Fill(Ds, "Uzytkownicy");
                // ListaUzytkownikowBarEx runs after the table is filled and before it is bound to
                // gridEX1.
                ListaUzytkownikowBarEx();
                gridEX1.DataSource = Ds.Tables["Uzytkownicy"].DefaultView;
                gridEX1.Refresh();
                da.Dispose();
            }
            catch
            {
                MessageBox.Show("Podczas pobierania listy użytkowników wystąpiły błędy!",
                                "Uwaga...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {
                da.Dispose();
            }
        }
        private void cmd_EdytujUzytkownik_Click(object sender, EventArgs e)
        {
            EnableUser(true);
        }
        private void cmd_zapisz_uzytkownik_Click(object sender, EventArgs e)
        {
            // Validation and save both take the id from Lab_IdUsera, where an empty value means a
            // new user. If either returns false, the form stays in edit mode with save still
            // enabled.
            if (!ValidacjaUzytkownika(Lab_IdUsera.Text)) return;
            if (!ZapisUzytkownika(Lab_IdUsera.Text)) return;

            cmd_zapisz_uzytkownik.Enabled = false;
            cmd_Lista_uzytkownicy.Text = "Lista";
            cmd_haslo.Enabled = true;
            cmd_uprawnienia.Enabled = true;
            String stest = KodowanieRSA.RSADecrypt("");

        }
        /// <summary>
        /// Any edit switches the list button to "Anuluj", which cmd_Lista_uzytkownicy_Click reads
        /// as the unsaved-changes state. Password and permission buttons stay disabled for a user
        /// without an id, since a new user has no row for them to act on.
        /// </summary>
        private void ZmianaDanychUzytkownika(object sender, EventArgs e)
        {
            cmd_zapisz_uzytkownik.Enabled = true;
            cmd_Lista_uzytkownicy.Text = "Anuluj";
            if (Lab_IdUsera.Text == "")
            {
                cmd_haslo.Enabled = false;
                cmd_uprawnienia.Enabled = false;
            }
            else
            {
                cmd_haslo.Enabled = true;
                cmd_uprawnienia.Enabled = true;
            }
        }
        /// <summary>
        /// Fills the detail panel from the cached "Uzytkownicy" table, not from the database. An
        /// empty id becomes "0" so the filter "Id = 0" is a valid expression. When no row matches,
        /// the fields are cleared and the panel shows the add-new-user text.
        /// </summary>
        private void WpiszDaneUsera(string s_IdUser)
        {
            if (s_IdUser == "") s_IdUser = "0";

            DataRow[] row = Ds.Tables["Uzytkownicy"].Select("Id = " + s_IdUser);

            if (row.Length > 0)
            {
                Lab_UserInfo.Text = row[0]["Nazwisko"].ToString() + "  " + row[0]["Imie"].ToString() + " (" + row[0]["Login"].ToString() + ")";
                txt_nazwisko.Text = row[0]["Nazwisko"].ToString();
                txt_imie.Text = row[0]["Imie"].ToString();
                txt_login.Text = row[0]["Login"].ToString();
                txt_stanowisko.Text = row[0]["Stanowisko"].ToString();
                Lab_IdUsera.Text = s_IdUser;
                // TypLogowania is converted with Convert.ToBoolean, so a DBNull value throws here.
                cb_LogowanieZintegrowane.Checked = Convert.ToBoolean(row[0]["TypLogowania"]);
                cmd_haslo.Enabled = true;
                cmd_uprawnienia.Enabled = true;
            }
            else
            {
                Lab_UserInfo.Text = "Dodawanie nowego użytkownika";

                Lab_IdUsera.Text = "";
                txt_nazwisko.Text = "";
                txt_imie.Text = "";
                txt_login.Text = "";
                txt_stanowisko.Text = "";
                cb_LogowanieZintegrowane.Checked = false;
                Lab_IdUsera.Text = "";
                cmd_haslo.Enabled = false;
                cmd_uprawnienia.Enabled = false;

            }
            row = null;
            txt_nazwisko.Select();
            // Loading a user always ends in the unchanged state: save is disabled and the list
            // button reads "Lista".
            cmd_zapisz_uzytkownik.Enabled = false;
            cmd_Lista_uzytkownicy.Text = "Lista";

            // Counts the user's account mappings with uprawnienie = 0. If there is at least one,
            // the account-rights box is unchecked; if there are none, it is checked. For a new
            // user, the id compared is the empty string.
            int iWynik = Convert.ToInt32(WelvaNex.DajWartosc("select count (*) from tbl_uzytkownicyMapowanieKont where idUzytkownika = '" + Lab_IdUsera.Text.Replace("'", "''") + "' and uprawnienie = 0 "));
            if (iWynik > 0)
            {
                cb_UprawnieniaDoKont.Checked = false;
            }
            else
            {
                cb_UprawnieniaDoKont.Checked = true;
            }
        }
        /// <summary>
        /// Loads the permission view for a user from the cached table. The 64-bit Uprawnienia mask
        /// drives the tree checks, and TypyDokumentow fills its text box. If no row matches the id,
        /// the permission panel is left as it was.
        /// </summary>
        private void WpiszUprawnieniaUsera(string s_IdUser)
        {
            if (s_IdUser == "") s_IdUser = "0";

            DataRow[] row = Ds.Tables["Uzytkownicy"].Select("Id = " + s_IdUser);

            if (row.Length > 0)
            {
                Lab_UserInfoUprawnienia.Text = row[0]["Nazwisko"].ToString() + "  " + row[0]["Imie"].ToString() + " (" + row[0]["Login"].ToString() + ")";
                Lab_IdUseraUprawnienia.Text = s_IdUser;
                Int64 uprawnienia = Convert.ToInt64(row[0]["Uprawnienia"]);
                txt_UprawnieniaTypyDokumentow.Text = Convert.ToString(row[0]["TypyDokumentow"]);
                UaktualnijZaznaczenieWezlowUzytkownika(uprawnienia);
                Drzewko_UzytkownicyUprawnienia.ExpandAll();
                cmd_ZapiszUzytkownikUprawnienia.Enabled = false;
                cmd_uzytkownicy_powrot.Text = "Powrót";
            }
        }
        /// <summary>
        /// bUaktualnijDrzewko is false while the nodes are set from the mask and is set back to
        /// true afterwards. Every top-level node is handed to the recursive overload below.
        /// </summary>
        private void UaktualnijZaznaczenieWezlowUzytkownika(Int64 l_Uprawnienia)
        {
            bUaktualnijDrzewko = false;
            foreach (TreeNode TN in Drzewko_UzytkownicyUprawnienia.Nodes)
            {
                UaktualnijZaznaczenieWezlowUzytkownika(TN, l_Uprawnienia);
            }
            bUaktualnijDrzewko = true;
        }
        /// <summary>
        /// Keeps the tree consistent after one node's check changes. Unchecking a node unchecks all
        /// of its ancestors, and checking a node checks all of its descendants. Unchecking leaves
        /// the descendants unchanged, because the downward pass only assigns when b_State is true.
        /// </summary>
        private void UaktualnijZaznaczenieWezlowUzytkownika(TreeNode TN, bool b_State)
        {
            TreeNode tdsTemp = TN.Parent;
            if (tdsTemp != null && !b_State)
            {
                tdsTemp.Checked = false;
                UaktualnijZaznaczenieWezlowUzytkownikaUp(tdsTemp, b_State);
            }

            foreach (TreeNode TNChild in TN.Nodes)
            {
                if (b_State) TNChild.Checked = b_State;
                UaktualnijZaznaczenieWezlowUzytkownikaDown(TNChild, b_State);
            }
        }
        /// <summary>
        /// A node is checked when its Tag bit is set in the mask, and the same test is applied to
        /// every child. For example, with a mask of 6, a node with Tag 4 gives 6 &amp; 4 = 4, so it
        /// is checked; a node with Tag 1 gives 6 &amp; 1 = 0, so it is unchecked. A null Tag
        /// converts to 0, so that node is always unchecked.
        /// </summary>
        private void UaktualnijZaznaczenieWezlowUzytkownika(TreeNode TN, Int64 lUpr)
        {
            Int64 lUprawnienie = Convert.ToInt64(TN.Tag);
            TN.Checked = ((lUpr & lUprawnienie) > 0);

            foreach (TreeNode subTN in TN.Nodes)
            {
                UaktualnijZaznaczenieWezlowUzytkownika(subTN, lUpr);
            }
        }
        /// <summary>
        /// Walks up the parent chain, unchecking each ancestor up to the root. It does nothing when
        /// b_State is true.
        /// </summary>
        private void UaktualnijZaznaczenieWezlowUzytkownikaUp(TreeNode TN, bool b_State)
        {
            TreeNode tdsTemp = TN.Parent;
            if (tdsTemp != null && !b_State)
            {
                tdsTemp.Checked = false;
                UaktualnijZaznaczenieWezlowUzytkownikaUp(tdsTemp, b_State);
            }
        }
        /// <summary>
        /// Checks every descendant when b_State is true. When b_State is false it still walks the
        /// whole subtree but changes nothing.
        /// </summary>
        private void UaktualnijZaznaczenieWezlowUzytkownikaDown(TreeNode TN, bool b_State)
        {
            foreach (TreeNode TNChild in TN.Nodes)
            {
                if (b_State) TNChild.Checked = b_State;
                UaktualnijZaznaczenieWezlowUzytkownikaDown(TNChild, b_State);
            }
        }
        private void EnableUser(bool enable)
        {
            txt_imie.Enabled = enable;
            txt_nazwisko.Enabled = enable;
            txt_stanowisko.Enabled = enable;
            cb_LogowanieZintegrowane.Enabled = enable;
            // The login box needs edit mode and the user-administration right together; the
            // non-short-circuit & evaluates both values.
            txt_login.Enabled = (WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.AdministracjaUzytkownikami, DaneUsera.Uprawnienia, false) & enable);

        }
        /// <summary>
        /// Opens details for the grid's current row. The Id read from gridEX1 goes straight into
        /// WpiszDaneUsera, and the fields start read-only.
        /// </summary>
        private void cmd_SzczegolUzytkownik_Click(object sender, EventArgs e)
        {
            string userid = "0";
            userid = Convert.ToString(gridEX1.GetValue("Id"));

            UstawWidocznyPanel(E_Panel.UzytkownicySzczegol);
            WpiszDaneUsera(userid);
            EnableUser(false);
        }
        private void cmd_dodaj_Click(object sender, EventArgs e)
        {
            // Same bit test as the list load: without bit 1 or bit 4, adding a user is refused.
            if ((DaneUsera.Uprawnienia & 1) + (DaneUsera.Uprawnienia & 4) == 0)
            {
                MessageBox.Show("Brak wymaganych uprawnień!",
                                "Uwaga...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            UstawWidocznyPanel(E_Panel.UzytkownicySzczegol);
            WpiszDaneUsera("");
        }
        private void cmd_Lista_uzytkownicy_Click(object sender, EventArgs e)
        {

            // The button text is the state flag. "Anuluj" discards edits by reloading the grid's
            // current row into the panel. "Lista" returns to the list, first selecting the user
            // shown when that user has an id.
            if (cmd_Lista_uzytkownicy.Text == "Anuluj")
            {
                cmd_Lista_uzytkownicy.Text = "Lista";
                cmd_zapisz_uzytkownik.Enabled = false;
                string userid = "0";
                userid = Convert.ToString(gridEX1.GetValue("Id"));
                WpiszDaneUsera(userid);
            }
            else
            {

                if (Lab_IdUsera.Text != "") ZaznaczUzytkownika(Convert.ToInt32(Lab_IdUsera.Text));
                UstawWidocznyPanel(E_Panel.Uzytkownicy);
            }
        }
        private void gridEX1_DoubleClick(object sender, EventArgs e)
        {
            // Converts the cursor's screen position into gridEX1 client coordinates and hit-tests
            // it, so only a double-click on a data row opens details. Double-clicks on headers or
            // empty space only reset the edit state through EnableUser(false).
            Cursor.Current = Cursors.WaitCursor;
            string userid = "0";
            Point point = new Point();
            GetCursorPos(ref point);
            ScreenToClient(gridEX1.Handle, ref point);
            GridArea area = gridEX1.HitTest(point.X, point.Y);
            if (Janus.Windows.GridEX.GridArea.Row == area)
            {
                userid = Convert.ToString(gridEX1.GetValue("Id"));
                UstawWidocznyPanel(E_Panel.UzytkownicySzczegol);
                WpiszDaneUsera(userid);
            }
            EnableUser(false);
            Cursor.Current = Cursors.Default;

        }
        #endregion
    }
}
