/*
 * Runs the settings form's application-settings and LORLARIA panels, each with an edit-then-save
 * cycle: the edit button enables the panel's inputs, and the save handler writes the values out
 * and disables the inputs again. Application settings go to three places: two tbl_ustawienia
 * columns updated through SQL text passed to WelvaNex, two Statusy_Ustawienia flags, and one
 * KonfiguracjaNB entry. The LORLARIA test button tries to start the API client with the typed GUID
 * and endpoint and reports the result. Helper handlers open a folder picker for the configuration
 * path and a separate SQL window.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using LanteDex;

namespace TalveTec
{
    public partial class frm_Ustawienia : Form
    {
        private enum E_Panel
        {
            Uzytkownicy = 90000,
            UzytkownicySzczegol = 90001,
            UzytkownicyUprawnienia= 90002,
            Integracja = 90003,
            IntegracjaPliki = 90004,
            SystemyBankowe = 90005,
            SystemyBankoweSzczegol = 90006,
            KontaBankowe = 90007,
            KontaBankoweSzczegol = 90008,
            IntegracjaKadry = 90009,
            PFirma = 90010,
            SzablonyFK = 90011,
            SzablonyFKSzczegol = 90012,
            Operacje = 90013,
            OperacjeSzczegol = 90014,
            MAP = 90015,
            UstawieniaUzytkownika = 90016,
            LORLARIA = 90017,
            UstawieniaAplikacji = 90018
        }

        private void cmd_Zapisz_LORLARIA_Click(object sender, EventArgs e)
        {            
            // Cancel is disabled and edit re-enabled before saving, so the buttons return to view
            // mode even if ZapiszLorlaria throws.
            cmd_Anuluj_LORLARIA.Enabled = false;
            cmd_edytuj_LORLARIA.Enabled = true;
            
            EnableLORLARIA(false);
            ZapiszLorlaria();
          
        }

        public void EnableLORLARIA(bool enable)
        {
            txt_Guid_LORLARIA.Enabled = enable;
            txt_Endpoint_LORLARIA.Enabled = enable; 
        }

        //test połączenia z serwerem LORLARIA
        private void cmd_test_LORLARIA_Click(object sender, EventArgs e)
        {
            // The GUID and endpoint are read straight from the text boxes, so edits can be tested
            // before they are saved.
            bool Polaczony = API_LORLARIA.InitializeClient(txt_Guid_LORLARIA.Text, txt_Endpoint_LORLARIA.Text);
            if (Polaczony)
                MessageBox.Show("Połączono poprawnie z LORLARIA.", "LORLARIA...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            else
                MessageBox.Show("Brak połączenia, sprawdź parametry i dostęp do adresu: \n" + txt_Endpoint_LORLARIA.Text, "LORLARIA...", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void cmd_ZapisUstawieniaAplikacji_Click(object sender, EventArgs e)
        {
            ZapiszUstawieniaAplikacji();
        }

        public void ZapiszUstawieniaAplikacji()
        {
            // Each single quote is doubled so the text stays inside the SQL string literal, so
            // O'Brien becomes O''Brien. The update has no WHERE clause, so it sets the column in
            // every row of tbl_ustawienia.
            WelvaNex.DajWartosc("update tbl_ustawienia set Path_config = '" + txt_SciezkaLicencjiKoniguracji.Text.Replace("'", "''") + "'");
            WelvaNex.DajWartosc("update tbl_ustawienia set Email_z_wymiaru_KH = '" + cmb_Email_z_Wymiaru_KH.Text.Replace("'", "''") + "'");
            // These two flags and the ObviRo switch are stored through Statusy_Ustawienia and
            // KonfiguracjaNB rather than tbl_ustawienia, so saving touches three stores with no
            // shared transaction.
            Statusy_Ustawienia.UstawStatus(Statusy_Ustawienia.e_Ustawienia.Email_z_Wymiaru, chk_email_z_wymiaru_kh.Checked);
            Statusy_Ustawienia.UstawStatus(Statusy_Ustawienia.e_Ustawienia.Zobowiazania_W_Windykacji, chk_ZobowiazaniaWindykacja.Checked);
            // The ObviRo switch is stored as the text "1" when checked and "0" otherwise.
            KonfiguracjaNB.Ustaw(KonfiguracjaNB.Ustawienie.OBVIRO, cb_wlaczObviRo.Checked ? "1" : "0");

            // Returns the panel to view mode only after all three stores have been written.
            Enable_UstawieniaAplikacji(false);
        }
        private void cmd_edytujUstawieniaAplikacji_Click(object sender, EventArgs e)
        {
            Enable_UstawieniaAplikacji(true);
        }

        public void Enable_UstawieniaAplikacji(bool enable)
        {
            txt_SciezkaLicencjiKoniguracji.Enabled = enable;
            chk_ZobowiazaniaWindykacja.Enabled = enable;
            chk_email_z_wymiaru_kh.Enabled = enable;
            cmb_Email_z_Wymiaru_KH.Enabled = enable;
            cb_wlaczObviRo.Enabled = enable;
        }
             

        //otwiera okno wyboru folderu
        private void cmd_wskazplik_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog songsDialog = new FolderBrowserDialog();
            // Presetting the current path means a cancelled dialog leaves SelectedPath unchanged,
            // so the text box is written back with its old value.
            songsDialog.SelectedPath = txt_SciezkaLicencjiKoniguracji.Text;
            songsDialog.ShowDialog();
            txt_SciezkaLicencjiKoniguracji.Text = songsDialog.SelectedPath;
        }

        private void chk_email_z_wymiaru_kh_CheckedChanged(object sender, EventArgs e)
        {
            // The combo box follows the checkbox only in edit mode. In view mode it stays disabled
            // whatever the checked state.
            if (chk_email_z_wymiaru_kh.Enabled)
            {
                cmb_Email_z_Wymiaru_KH.Enabled = chk_email_z_wymiaru_kh.Checked;
            }
        }

        private void uiButton2_Click(object sender, EventArgs e)
        {
            frm_SQL f = new frm_SQL();
            // Any exception from Show is swallowed, so a failed open shows no message.
            try
            {
                f.Show();
            }
            catch { }
            
        }
        public delegate void FindPrzedzialDatDelegate(DateTime DOd, DateTime DDo);
        public delegate void OnlineDelegate(object ds, string s_Uzytkownik);
        
    }
}
