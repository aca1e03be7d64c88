/*
 * These are the settings-form handlers. They react to the choice of accounting-integration mode,
 * to the bank document type and bank system pickers, and to per-user options. They also manage
 * which users may use which bank accounts through rows in tbl_UzytkownicyMapowanieKont. The form's
 * DataSet Ds is shared state: loaders clear and refill named tables in it, and other methods read
 * those tables later, so ZaladujKontaVAT depends on ZaladujDostepneKontaSplitPayment having filled
 * "DostepneKontoBankoweFirmy". Permission rows are created by WstawUprawnieniaDoKont before the
 * bulk updates flip their Uprawnienie flag, and the "all users" and "all accounts" checkboxes are
 * then recounted from the database. Editing follows an Edit, Save order in which Edit unlocks
 * controls and Save writes the values and locks them again.
 */
using Microsoft.CSharp;
using Newtonsoft.Json;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace TalveTec
{
    public partial class frm_Ustawienia : Form
    {

        /// <summary>
        /// Handles a change of the integration-mode checkbox. The warning appears only when the box
        /// becomes checked while the program runs in ZnacznikiFKF mode. The integration refresh and
        /// the description update run on every change, checked or unchecked.
        /// </summary>
        private void Op_FK_CheckedChanged(object sender, EventArgs e)
        {
            if (Op_FK.Checked)
                if (TalveTec.WelvaNex.TrybyProgramu == WelvaNex.E_TrybyProgramu.ZnacznikiFKF)
                {
                    // The message is shown only while bStop is false, so code that sets bStop
                    // first can change the checkbox without the popup.
                    if (bStop == false)
                        MessageBox.Show("Wybrano zmianę obsługiwanego programu Finsowo-Księgowego na wersję Sage Symfonia 2.0, co w trybie obsługi akceptacji spowoduje automatyczne przełącznie w tryb standardowy!", "Uwaga...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                }
            // Op_IntegracjaChanged runs before UstawOpisITG, so the description is written after
            // the integration state has been updated.
            Op_IntegracjaChanged(sender, e);
            UstawOpisITG();
        }

        /// <summary>
        /// Sets the requirement text for the checked integration options. Op_FKF and Op_Sage50c
        /// both write Lab_KryteriaFKF, so if both are checked the Sage50c text wins because it is
        /// assigned later. Op_FK writes the separate Lab_KryteriaFK with a fixed version limit
        /// instead of WelvaNex.ITGMAXver. A label whose option is unchecked keeps its previous
        /// text.
        /// </summary>
        public void UstawOpisITG()
        {
            if (Op_FKF.Checked == true)
            {
                // The version ceiling is taken from WelvaNex.ITGMAXver at the moment this runs, so
                // the text follows that value at run time.
                Lab_KryteriaFKF.Text = "Program do poprawnej pracy wymaga modułu Integracji ERP w wersji właściwej dla posiadanego programu Sage Symfonia ERP Finanse i Księgowość, lecz nie nowszej niż " + WelvaNex.ITGMAXver + ".Uwaga!Program WSPÓŁPRACUJE z integracją od wersji 2008b!";
            }

            if (Op_Sage50c.Checked == true)
            {
                Lab_KryteriaFKF.Text = "Program do poprawnej pracy wymaga modułu Integracji 50c w wersji właściwej dla posiadanego programu Sage Symfonia 50c Finanse i Księgowość, lecz nie nowszej niż " + WelvaNex.ITGMAXver + ".Uwaga!Program WSPÓŁPRACUJE z integracją od wersji 2008b!";
            }


            if (Op_FK.Checked == true)
            {
                Lab_KryteriaFK.Text = @"Program do poprawnej pracy wymaga modułu Integracji w wersji właściwej dla posiadanego programu Sage Symfonia 2.0 Finanse i Księgowość, lecz nie nowszej niż 2020.2
    Uwaga!Program WSPÓŁPRACUJE z integracją od wersji 2008b!";
            }

        }
        /// <summary>
        /// Adapts the account label to the marker in square brackets inside the selected document
        /// type. For example, a value containing "[WB]" ends with Tag "WB", text "Konto FK" and
        /// normal colour, while "[RK]" ends with Tag "RK", text "Konto kasy" and red colour. A
        /// value with no known marker shows "Konto kasy" in red and keeps whatever Tag was set
        /// before.
        /// </summary>
        private void cmb_DokumentyKB_SelectedValueChanged(object sender, EventArgs e)
        {

            label23.Text = "Konto kasy";
            // SelectedValue must not be null here, since ToString is called on it directly. The
            // search is a plain substring match.
            if (cmb_DokumentyKB.SelectedValue.ToString().IndexOf("[RK]") > -1)
            {
                label23.Tag = "RK";
                label23.Text = "Konto kasy";
            }
            if (cmb_DokumentyKB.SelectedValue.ToString().IndexOf("[RKW]") > -1)
            {
                label23.Tag = "RKW";
                label23.Text = "Konto kasy";
            }

            // Red is the default for cash types. Only the WB and DP branches below reset it to the
            // normal colour, which is why the colour is set between the two groups of checks.
            label23.ForeColor = Color.Red;
            if (cmb_DokumentyKB.SelectedValue.ToString().IndexOf("[WB]") > -1)
            {
                label23.Tag = "WB";
                label23.Text = "Konto FK";
                label23.ForeColor = SystemColors.ControlText;
            }

            if (cmb_DokumentyKB.SelectedValue.ToString().IndexOf("[DP]") > -1)
            {

                label23.Tag = "DP";
                label23.Text = "Konto FK";
                label23.ForeColor = SystemColors.ControlText;
            }
        }

        /// <summary>
        /// Receives the chosen date range and opens the permission-change report for it. The range
        /// is put into a SQL Server temporary table #sm. Such a table exists only for the session
        /// that created it, so the connection is left open and handed to frm_Raportowanie; closing
        /// it here would drop #sm before the report could read it.
        /// </summary>
        private void ZestawienieZmianUprawnienZaOkres(DateTime DTO, DateTime DTD)
        {
            Kursorek2 C_K = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);
            cnn.Open();
            SqlCommand cmd = cnn.CreateCommand();
            // Both dates are stored as ten-character text columns, which fits the yyyy-MM-dd
            // format written below.
            cmd.CommandText = "create table #sm (DataOd varchar(10),  DataDo varchar(10))";
            cmd.ExecuteNonQuery();
            // Each date is formatted as a four-digit year, a two-digit month and a two-digit day
            // joined by hyphens, so both values always fit the varchar(10) columns.
            cmd.CommandText = "insert into #sm values ('" + DTO.ToString("yyyy-MM-dd") + "','" + DTD.ToString("yyyy-MM-dd") + "')";
            cmd.ExecuteNonQuery();
            cmd.Dispose();
            // The wait cursor is reset before the report window opens, so it does not stay busy
            // while the report is shown.
            C_K.ZerujKursor(this); C_K = null;
            frm_Raportowanie oknoReport = new frm_Raportowanie(frm_Raportowanie.E_Raporty.WydrukHistoriiZmian, cnn);
            oknoReport.Show(WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia));

        }
        /// <summary>
        /// Opens a modal date-range dialog and passes it a delegate to
        /// ZestawienieZmianUprawnienZaOkres, which takes a start and an end date. The dialog is
        /// disposed once it closes.
        /// </summary>
        private void cmd_HistoriaZmianUprawnien_Click(object sender, EventArgs e)
        {
            FindPrzedzialDatDelegate DG = new FindPrzedzialDatDelegate(this.ZestawienieZmianUprawnienZaOkres);
            frm_WyszukiwaniePrzedzialDat DT = new frm_WyszukiwaniePrzedzialDat(DG, frm_WyszukiwaniePrzedzialDat.E_RodzajDat.PrzedzialDat);
            DT.ShowDialog();
            DT.Dispose();
            DG = null; DT = null;
        }

        /// <summary>
        /// Any edit of the document-type permissions enables saving and relabels the return button
        /// to "Anuluj", so leaving becomes a cancel of the pending change.
        /// </summary>
        private void txt_UprawnieniaTypyDokumentow_TextChanged(object sender, EventArgs e)
        {
            cmd_ZapiszUzytkownikUprawnienia.Enabled = true;
            cmd_uzytkownicy_powrot.Text = "Anuluj";
        }

        /// <summary>
        /// The bank-system list is reloaded each time the dropdown opens, so it reflects the
        /// database at that moment.
        /// </summary>
        private void cmb_MaSzablonFK_DroppingDown(object sender, CancelEventArgs e)
        {
            ZaladujListeSystemowBankowych(true);
        }

        /// <summary>
        /// Changing the statement-date option only marks the bank-system settings as having unsaved
        /// changes.
        /// </summary>
        private void cmb_DataWyciagu_SelectedValueChanged(object sender, EventArgs e)
        {
            cmd_ZapiszSB.Enabled = true;
        }

        private void frm_Ustawienia_Load(object sender, EventArgs e)
        {

        }

        private void P_SystemyBankowe_Szczegol_Paint(object sender, PaintEventArgs e)
        {

        }

        private void uiButton1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the user-permission dialog for the current bank account, but only for users with
        /// the user-administration right. An account whose symbol has no row in tbl_MapowanieKont
        /// stops the method with a prompt to save it first. The finally block closes the connection
        /// on that early return too.
        /// </summary>
        private void uiButton1_Click_1(object sender, EventArgs e)
        {
            if (WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.AdministracjaUzytkownikami, DaneUsera.Uprawnienia, true))
            {
                SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);
                cnn.Open();
                try
                {
                    SqlCommand cmd = new SqlCommand("Select * from tbl_MapowanieKont where symbol = @symbol", cnn);
                    cmd.Parameters.AddWithValue("@symbol", txt_SymbolKB.Text ?? "");
                    // ExecuteScalar gives null only when the query returns no row, so any existing
                    // row for the symbol lets the method continue.
                    if (cmd.ExecuteScalar() == null)
                    {
                        MessageBox.Show("Przed dodaniem uprawnień zapisz konto bankowe.", "Nie zapisane konto bankowe...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                catch
                {
                    MessageBox.Show("Wystąpił błąd przy pobieraniu nazwy konta bankowego.", "Uprawnienia...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                finally
                {
                    cnn.Close();
                    cnn.Dispose();
                }
                // Reached after a successful lookup, and also after the catch block's message when
                // the lookup query fails.
                frm_Uzytkownicy frm_users;
                frm_users = new frm_Uzytkownicy(Lab_IdKB.Text);
                frm_users.ShowDialog();
                // The dialog is modal, so the "all users" checkbox is recounted only after it
                // closes and reflects any changes made in it.
                PobierzUprawnienia();
            }

        }

        private void cmb_BankOnLine_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Choosing an online-banking option only enables saving of the bank-system settings.
        /// </summary>
        private void cmb_BankOnLine_SelectedValueChanged(object sender, EventArgs e)
        {

            cmd_ZapiszSB.Enabled = true;
        }

        private void cmb_kosztyPrzelewu_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Choosing a transfer-cost option only enables saving of the bank-system settings.
        /// </summary>
        private void cmb_kosztyPrzelewu_SelectedValueChanged(object sender, EventArgs e)
        {


            cmd_ZapiszSB.Enabled = true;
        }

        /// <summary>
        /// Rebuilds the transfer-cost choices for the selected bank system. The KosztyPrzelewu
        /// column of that system holds options separated by "|", so a value "A|B" becomes the two
        /// items A and B. When the system has no costs, or no row matches, the cost combo and
        /// label74 are hidden.
        /// </summary>
        private void cmb_SystemyBankoweSB_SelectedIndexChanged(object sender, EventArgs e)
        {

            String CmdText = "";
            string kosztyStr = "";
            // The typ column fixes the display order: ordinary systems get 0, a dashed separator
            // row gets 1 and the user-format entry gets 2. Sorting by typ and then nazwa places
            // the separator between the two groups.
            CmdText = @"set nocount on create table #sm(nazwa varchar(100), skrot varchar(100), typ int, kosztyPrzelewu varchar(100))
						insert into  #sm Select nazwa, skrot, 0,kosztyPrzelewu from tbl_SloSystemy where nazwa <> 'Format użytkownika'  or nazwa <> 'Bankowość on-line' order by nazwa
						insert into #sm (nazwa,skrot, typ, KosztyPrzelewu) values ('-------------------------', '',1,'')
						insert into #sm Select nazwa, skrot, 2, KosztyPrzelewu from tbl_SloSystemy where nazwa = 'Format użytkownika' 
						select nazwa, skrot, KosztyPrzelewu from #sm order by typ, nazwa ";

            SqlDataAdapter Dta = new SqlDataAdapter(CmdText, WelvaNex.CurrCnnStr);
            try
            {
                // Rows are cleared before Fill because filling an existing table without a key
                // appends rows, which would duplicate the list on every change.
                if (Ds.Tables["SloSystemyKoszty"] != null)
                {
                    Ds.Tables["SloSystemyKoszty"].Rows.Clear();
                }
                Dta.Fill(Ds, "SloSystemyKoszty");
                // The row is matched by its short code (Skrot) against the combo's selected value.
                DataRow[] res = Ds.Tables["SloSystemyKoszty"].Select("Skrot = '" + cmb_SystemyBankoweSB.SelectedValue.ToString() + "'");
                if (res.Length > 0)
                {
                    kosztyStr = res[0]["KosztyPrzelewu"].ToString();
                    string[] TabRes = kosztyStr.Split(new string[] { "|" }, StringSplitOptions.None);

                    cmb_kosztyPrzelewu.Items.Clear();
                    for (int i = 0; i < TabRes.Length; i++)
                    {
                        cmb_kosztyPrzelewu.Items.Add(TabRes[i]);
                        cmb_kosztyPrzelewu.SelectedValue = TabRes[0];
                    }

                }



                // kosztyStr stays empty when no row matched, which hides the cost controls without
                // touching the items already in the combo.
                if ((kosztyStr == "") || (kosztyStr == null))
                {
                    cmb_kosztyPrzelewu.Visible = false;
                    label74.Visible = false;
                }
                else
                {
                    cmb_kosztyPrzelewu.Visible = true;
                    label74.Visible = true;
                }
                Dta.Dispose();
            }
            catch
            {
                MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!");
            }
            finally
            {
                Dta.Dispose();
            }





        }

        private void cb_LogowanieZintegrowane_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_LogowanieZintegrowane.Checked)
            {
                if (txt_login.Text == "")
                {
                    txt_login.Text = txt_login.Text = Environment.UserDomainName + "\\" + Environment.UserName;
                }
                cmd_haslo.Visible = false;

            }
            else
            {
                txt_login.Text = "";
                cmd_haslo.Visible = true;
            }
        }

        /// <summary>
        /// Fills the application-wide settings from the database. The e-mail source combo lists the
        /// columns of fk_kontrahenci_tmp as "POLE:" entries and the ContractorClassification
        /// columns as "WYMIAR:" entries with "CDim_" removed, so a column CDim_Email becomes
        /// "WYMIAR:Email". Failures inside the try block are written to the log rather than shown
        /// to the user.
        /// </summary>
        public void WpiszUstawieniaAplikacji()
        {

            txt_SciezkaLicencjiKoniguracji.Text = WelvaNex.DajWartosc("select Path_config from tbl_ustawienia");

            // Both column lists are fetched from the accounting database through
            // WelvaNex.BazaFKCnnStr and before the try block, so their errors are not caught by
            // the log handler below.
            DataTable dt1 = WelvaNex.DajTabele("SELECT column_name FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = N'fk_kontrahenci_tmp'", "PolaKH", WelvaNex.BazaFKCnnStr);
            DataTable dt2 = WelvaNex.DajTabele("SELECT column_name FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = N'ContractorClassification'", "PolaKH", WelvaNex.BazaFKCnnStr);

            cmb_Email_z_Wymiaru_KH.Items.Clear();
            try
            {
                foreach (DataRow R in dt1.Rows)
                    cmb_Email_z_Wymiaru_KH.Items.Add("POLE:" + R["column_name"].ToString());
                foreach (DataRow R in dt2.Rows)
                    cmb_Email_z_Wymiaru_KH.Items.Add("WYMIAR:" + R["column_name"].ToString().Replace("CDim_", ""));

                chk_email_z_wymiaru_kh.Checked = Statusy_Ustawienia.SprawdzStatus(Statusy_Ustawienia.e_Ustawienia.Email_z_Wymiaru);
                chk_ZobowiazaniaWindykacja.Checked = Statusy_Ustawienia.SprawdzStatus(Statusy_Ustawienia.e_Ustawienia.Zobowiazania_W_Windykacji);
                // FindStringExact needs the stored value in exactly the prefixed form listed
                // above. When there is no match it returns -1, which leaves the combo with no
                // selection.
                cmb_Email_z_Wymiaru_KH.SelectedIndex = cmb_Email_z_Wymiaru_KH.FindStringExact(WelvaNex.DajWartosc("select email_z_wymiaru_kh from tbl_ustawienia"));

                // The ObviRo option is on only for the exact value "1".
                if (KonfiguracjaNB.Pobierz(KonfiguracjaNB.Ustawienie.OBVIRO) == "1") cb_wlaczObviRo.Checked = true;
                else cb_wlaczObviRo.Checked = false;

            }
            catch (Exception Exce)
            {
                log.Log(Exce.Message, "", "", "WpiszUstawieniaAplikacji", 13960);
            }
        }

        /// <summary>
        /// Loads per-user options in which each flag is stored as "1" or "0". Any other value,
        /// including a missing entry, unchecks the box. The first group is read from section
        /// Podstawowe of WelvaNex.GlbalIni through IniOperator, and the rest through
        /// WelvaNex.CzytajINI.
        /// </summary>
        public void WpiszUstawieniaUżytkownika()
        {
            string Odczyt = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "FiltryPrzelewow");

            if (Odczyt == "1")
            {
                cb_FiltryPrzelewow.Checked = true;
            }
            else
            {
                cb_FiltryPrzelewow.Checked = false;
            }

            Odczyt = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "PominSprawdzanieBialejListy");
            if (Odczyt == "1")
            {
                cmb_PominSprawdzanieBialejListy.Checked = true;
            }
            else
            {
                cmb_PominSprawdzanieBialejListy.Checked = false;
            }

            Odczyt = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "NiePokazujST_BL");
            if (Odczyt == "1")
            {
                chk_NiePokazujST_BL.Checked = true;
            }
            else
            {
                chk_NiePokazujST_BL.Checked = false;
            }
            Odczyt = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "PominSprawdzanieBialejListyFK");
            if (Odczyt == "1")
            {
                chk_PominSprawdzanieBialejListyFK.Checked = true;
            }
            else
            {
                chk_PominSprawdzanieBialejListyFK.Checked = false;
            }

            Odczyt = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "LOG");
            if (Odczyt == "1")
            {
                cb_log.Checked = true;
            }
            else
            {
                cb_log.Checked = false;
            }

            Odczyt = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "RozliczPoIdTR");
            if (Odczyt == "1") cb_rozlicz_po_id_tr.Checked = true;
            else cb_rozlicz_po_id_tr.Checked = false;

            Odczyt = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "ZezwolNaNaleznosciZRozrachunkow");
            if (Odczyt == "1") cb_ZezwolNaNaleznosciZRozrachunkow.Checked = true;
            else cb_ZezwolNaNaleznosciZRozrachunkow.Checked = false;



            Odczyt = WelvaNex.CzytajINI("PobierajVatZRejestru");
            if (Odczyt == "1") cb_VatzRej.Checked = true;
            else cb_VatzRej.Checked = false;

            Odczyt = WelvaNex.CzytajINI("PrzecinekVAT");
            if (Odczyt == "1") cb_PrzecinekSP_VAT.Checked = true;
            else cb_PrzecinekSP_VAT.Checked = false;


            Odczyt = WelvaNex.CzytajINI("cb_UkryjRozlZNB");
            if (Odczyt == "1") cb_UkryjRozlZNB.Checked = true;
            else cb_UkryjRozlZNB.Checked = false;


            Odczyt = WelvaNex.CzytajINI("ComboRachunek");
            if (Odczyt == "1") chk_ComboRachunekKH.Checked = true;
            else chk_ComboRachunekKH.Checked = false;


            Odczyt = WelvaNex.CzytajINI("CheckBoxWOknieRozrachunkow");
            if (Odczyt == "1") cb_CheckBoxWOknieRozrachunkow.Checked = true;
            else cb_CheckBoxWOknieRozrachunkow.Checked = false;



        }

        /// <summary>
        /// Saves the user options. Convert.ToInt32 turns true into 1 and false into 0, which
        /// matches the "1" test used when loading. Afterwards the tab control is locked again until
        /// Edit is pressed, and the log button is enabled.
        /// </summary>
        private void cmd_ZapiszUstawieniaUzytkownika_Click(object sender, EventArgs e)
        {

            IniOperator.PiszIni(WelvaNex.GlbalIni, "Podstawowe", "FiltryPrzelewow", Convert.ToInt32(cb_FiltryPrzelewow.Checked).ToString());
            IniOperator.PiszIni(WelvaNex.GlbalIni, "Podstawowe", "PominSprawdzanieBialejListy", Convert.ToInt32(cmb_PominSprawdzanieBialejListy.Checked).ToString());
            IniOperator.PiszIni(WelvaNex.GlbalIni, "Podstawowe", "PominSprawdzanieBialejListyFK", Convert.ToInt32(chk_PominSprawdzanieBialejListyFK.Checked).ToString());
            IniOperator.PiszIni(WelvaNex.GlbalIni, "Podstawowe", "NiePokazujST_BL", Convert.ToInt32(chk_NiePokazujST_BL.Checked).ToString());
            IniOperator.PiszIni(WelvaNex.GlbalIni, "Podstawowe", "Log", Convert.ToInt32(cb_log.Checked).ToString());
            IniOperator.PiszIni(WelvaNex.GlbalIni, "Podstawowe", "RozliczPoIdTR", Convert.ToInt32(cb_rozlicz_po_id_tr.Checked).ToString());
            IniOperator.PiszIni(WelvaNex.GlbalIni, "Podstawowe", "ZezwolNaNaleznosciZRozrachunkow", Convert.ToInt32(cb_ZezwolNaNaleznosciZRozrachunkow.Checked).ToString());
            IniOperator.PiszIni(WelvaNex.GlbalIni, "Podstawowe", "cb_UkryjRozlZNB", Convert.ToInt32(cb_UkryjRozlZNB.Checked).ToString());
            IniOperator.PiszIni(WelvaNex.GlbalIni, "Podstawowe", "ComboRachunek", Convert.ToInt32(chk_ComboRachunekKH.Checked).ToString());





            WelvaNex.PiszINI("PobierajVatZRejestru", Convert.ToInt32(cb_VatzRej.Checked).ToString());
            WelvaNex.PiszINI("PrzecinekVAT", Convert.ToInt32(cb_PrzecinekSP_VAT.Checked).ToString());
            WelvaNex.PiszINI("CheckBoxWOknieRozrachunkow", Convert.ToInt32(cb_CheckBoxWOknieRozrachunkow.Checked).ToString());

            tabControl.Enabled = false;
            cmd_Log.Enabled = true;

        }

        /// <summary>
        /// Unlocks the option tabs and the save button, which starts the edit-then-save cycle.
        /// </summary>
        private void cmd_EdytujUstawienieUzytkownika_Click(object sender, EventArgs e)
        {
            tabControl.Enabled = true;
            cmd_ZapiszUstawieniaUzytkownika.Enabled = true;
        }

        /// <summary>
        /// Reloads the split-payment bank accounts that the current user may use. A row is listed
        /// only when the account and its system are both active, the account has SplitPayment set
        /// and the user's permission row has uprawnienie = 1. The display text joins system name,
        /// account number and symbol, as in "Name  (account) - SYM".
        /// </summary>
        private void ZaladujDostepneKontaSplitPayment()
        {
            string CmdText = "";
            // The current selection is saved before rebinding because a new data source resets it.
            // It is restored by id afterwards only if something was selected.
            int i = multiColumnCmbKontoBankowe.SelectedIndex;
            object idKonta = null;
            if (i > -1)
            {
                idKonta = multiColumnCmbKontoBankowe.Value;
            }

            CmdText = @"Select s.nazwa +'  (' + m.konto +') - ' + m.symbol as nazwa  ,s.nazwa as KontoNazwa, s.nazwa +'  (' + m.konto +') - ' + m.symbol as PelnaNazwa,s.skrot, m.symbol, m.id as id , m.konto, m.bank, m.domyslny,s.id as IdSystemu from tbl_WybraneSystemy s inner join tbl_mapowaniekont m on s.id = m.idsystem inner join tbl_UzytkownicyMapowanieKont k on m.id=k.IdKonta and m.akt = 1 and s.akt = 1 and k.idUzytkownika =" + DaneUsera.Id.ToString() + " and k.uprawnienie = 1 and SplitPayment = 1 order by Nazwa";

            SqlDataAdapter Dta = new SqlDataAdapter(CmdText, WelvaNex.CurrCnnStr);
            try
            {
                // Rows are cleared for the same reason as in the bank-system list, so a refill
                // does not append duplicates.
                if (Ds.Tables["DostepneKontoBankoweFirmy"] != null)
                {
                    Ds.Tables["DostepneKontoBankoweFirmy"].Rows.Clear();
                }
                Dta.Fill(Ds, "DostepneKontoBankoweFirmy");
                multiColumnCmbKontoBankowe.DataSource = Ds.Tables["DostepneKontoBankoweFirmy"].DefaultView;
                multiColumnCmbKontoBankowe.DataMember = "DostepneKontoBankoweFirmy";
                multiColumnCmbKontoBankowe.DisplayMember = "nazwa";
                multiColumnCmbKontoBankowe.ValueMember = "id";

                if (i > -1)
                {
                    multiColumnCmbKontoBankowe.Value = idKonta;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Podczas pobierania listy systemów bankowych wystąpiły błędy (" + ex.Message + ")!", "Przelewy...", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Dta.Dispose();
            }
        }


        private void grbx_SplitPayment_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads the account list and then shows bank and account number for the selected
        /// account. With no selection the id falls back to "0", which matches no row and clears the
        /// labels.
        /// </summary>
        private void multiColumnCmbKontoBankowe_ValueChanged(object sender, EventArgs e)
        {
            ZaladujDostepneKontaSplitPayment();

            var drw = (DataRowView)multiColumnCmbKontoBankowe.SelectedItem;
            var IdKonta = drw?["ID"]?.ToString() ?? "0";

            ZaladujKontaVAT(IdKonta);

        }

        /// <summary>
        /// Fills the bank and account labels from the row whose Id equals idKonta. The id is placed
        /// unquoted in the filter, so it is expected to be numeric. The "DostepneKontoBankoweFirmy"
        /// table must already exist in Ds. The labels are cleared when no row matches or when
        /// chk_czySP is checked.
        /// </summary>
        public void ZaladujKontaVAT(string idKonta)
        {
            var KontoBankoweRow = Ds.Tables["DostepneKontoBankoweFirmy"].Select("Id = " + idKonta);


            if (KontoBankoweRow.Length > 0 && chk_czySP.Checked == false)
            {
                Lab_BankEdit.Text = Convert.ToString(KontoBankoweRow[0]["Bank"]);
                Lab_KontoEdit.Text = Convert.ToString(KontoBankoweRow[0]["Konto"]);
            }
            else
            {
                Lab_BankEdit.Text = "";
                Lab_KontoEdit.Text = "";
            }
        }

        private void myCheckBox1_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Grants or revokes the current account (Lab_IdKB) for every user after a yes/no prompt,
        /// taking the checkbox's Checked value as the state to apply. Users without the
        /// administration right leave the method before any change. After a "no" the database is
        /// unchanged and PobierzUprawnienia resets the checkbox to match it.
        /// </summary>
        private void myCheckBox1_Click(object sender, EventArgs e)
        {

            if (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.AdministracjaUzytkownikami, DaneUsera.Uprawnienia, true)) return;


            if (myCheckBox1.Checked)
            {
                if (MessageBox.Show("Czy chcesz nadać wszystkim użytkownikom uprawnienia do tego konta?", "Uprawnienia do Konta", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {

                    WelvaNex.WstawWartosc("Update tbl_UzytkownicyMapowanieKont set Uprawnienie = 1 where idkonta = '" + Lab_IdKB.Text + "'");
                }
            }
            else
            {
                if (MessageBox.Show("Czy chcesz odebrać wszystkim użytkownikom uprawnienia do tego konta?", "Uprawnienia do Konta", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    WelvaNex.WstawWartosc("Update tbl_UzytkownicyMapowanieKont set Uprawnienie = 0 where idkonta = '" + Lab_IdKB.Text + "'");
                }
            }
            PobierzUprawnienia();
        }
        /// <summary>
        /// The "all users" box is checked only when no permission row for the account has
        /// uprawnienie = 0. An account with no rows at all counts 0 and also shows as checked.
        /// </summary>
        public void PobierzUprawnienia()
        {
            int i = Convert.ToInt32(WelvaNex.DajWartosc("select count (*) from tbl_uzytkownicyMapowanieKont where idKonta = '" + Lab_IdKB.Text + "' and uprawnienie = 0 "));
            if (i > 0)
            {
                myCheckBox1.Checked = false;
            }
            else
            {
                myCheckBox1.Checked = true;
            }
        }

        /// <summary>
        /// First makes sure every account has a permission row for every active user, and this runs
        /// before the rights check. Then, after a prompt, it sets or clears uprawnienie on all of
        /// user Lab_IdUsera's rows. Finally it recounts so the checkbox matches the database
        /// whatever the answer was.
        /// </summary>
        private void cb_UprawnieniaDoKont_Click(object sender, EventArgs e)
        {
            #region Uwaga krytyczny kod aplikacji
            // Every account from tbl_mapowanieKont is passed on, and rows with an empty id are
            // skipped.
            var Dt_ALLy = WelvaNex.DajTabele("select * from tbl_mapowanieKont", "Konta");
            foreach (DataRow R in Dt_ALLy.Rows)
            {
                string id_konta = R["id"]?.ToString();
                if (!string.IsNullOrEmpty(id_konta)) WstawUprawnieniaDoKont(id_konta);
            }
            #endregion

            if (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.AdministracjaUzytkownikami, DaneUsera.Uprawnienia, true)) return;
            if (cb_UprawnieniaDoKont.Checked)
            {
                if (MessageBox.Show("Czy chcesz nadać uprawnienia do wszystkich kont temu użytkownikowi?", "Uprawnienia do Konta", MessageBoxButtons.YesNo) == DialogResult.Yes)

                {
                    WelvaNex.WstawWartosc("Update tbl_UzytkownicyMapowanieKont set Uprawnienie = 1 where idUzytkownika = '" + Lab_IdUsera.Text + "'");
                    WelvaNex.WstawWartosc("Update tbl_UzytkownicyMapowanieKont set Uprawnienie = 1 where idUzytkownika = '" + Lab_IdUsera.Text + "'");
                }
            }

            if (!cb_UprawnieniaDoKont.Checked)
            {
                if (MessageBox.Show("Czy chcesz odebrać wszystkie uprawnienia do kont temu użytkownikowi?", "Uprawnienia do Konta", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    WelvaNex.WstawWartosc("Update tbl_UzytkownicyMapowanieKont set Uprawnienie = 0 where idUzytkownika = '" + Lab_IdUsera.Text + "'");
                }
            }


            // Same rule as PobierzUprawnienia, applied to one user across all accounts: the box is
            // checked only when none of the user's rows has uprawnienie = 0.
            int i = Convert.ToInt32(WelvaNex.DajWartosc("select count (*) from tbl_uzytkownicyMapowanieKont where IdUzytkownika = '" + Lab_IdUsera.Text + "' and uprawnienie = 0 "));
            if (i > 0)
            {
                cb_UprawnieniaDoKont.Checked = false;
            }
            else
            {
                cb_UprawnieniaDoKont.Checked = true;
            }
        }

        /// <summary>
        /// Inserts a row for IDKonta for each active user who has none yet. For example, with three
        /// active users of whom one already has a row for the account, two rows are added. The left
        /// joins list a user once per existing mapping row, so a user can come up several times,
        /// but later passes find the row inserted earlier and add nothing. Uprawnienie is not set
        /// in the insert, and Konto is stored as an empty string.
        /// </summary>
        public void WstawUprawnieniaDoKont(string IDKonta)
        {
            SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);
            SqlCommand Storedcmd = new SqlCommand();
            DataSet Dts = new DataSet();
            SqlDataAdapter Dta = new SqlDataAdapter();
            object czyJest = null;
            string storedCommand = "Select u.login,u.imie,u.Nazwisko,k.uprawnienie, k.IdUzytkownika , k.idKonta,u.id,m.Symbol as Konto from tbl_Uzytkownicy u left join tbl_UzytkownicyMapowanieKont k on  k.IdUzytkownika=u.id left join tbl_MapowanieKont m on k.idKonta = m.id where u.akt = 1 order by u.login";
            Dta = new SqlDataAdapter(storedCommand, WelvaNex.CurrCnnStr);
            Dta.Fill(Dts, "UzytkownicyKontaWszyscy");
            DataRow[] UzytkownicyI = Dts.Tables["UzytkownicyKontaWszyscy"].Select();
            foreach (DataRow R in UzytkownicyI)
            {
                SqlConnection cnn1 = new SqlConnection(WelvaNex.CurrCnnStr);
                SqlCommand cmd1 = new SqlCommand();
                try
                {
                    cnn1.Open();
                    cmd1.Connection = cnn1;
                    cmd1.CommandText = "select * from tbl_UzytkownicyMapowanieKont where IdKonta = @IdKonta and idUzytkownika = @IdUzytkownika";
                    cmd1.Parameters.AddWithValue("@IdKonta", (object)IDKonta ?? DBNull.Value);
                    cmd1.Parameters.AddWithValue("@IdUzytkownika", Convert.ToString(R["Id"]));
                    // ExecuteScalar returns null when the user has no row for this account, and
                    // only then is the insert below run.
                    czyJest = cmd1.ExecuteScalar();
                    cnn1.Close();
                }
                catch
                {
                    MessageBox.Show("Błąd połączenia z bazą danych!", "Wczytywanie ...", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }

                if (czyJest == null)
                {

                    String UpdCmd = "INSERT INTO dbo.tbl_UzytkownicyMapowanieKont (Login,IdUzytkownika, IdKonta, Konto ) VALUES (@login, @IdUzytkownika, @IdKonta, @Konto) ";
                    using (SqlConnection UpdCnn = new SqlConnection(WelvaNex.CurrCnnStr))
                    {
                        using (SqlCommand UpdCmd1 = new SqlCommand(UpdCmd, UpdCnn))
                        {

                            UpdCmd1.Parameters.Add("@login", SqlDbType.VarChar, 500).Value = Convert.ToString(R["login"]);
                            UpdCmd1.Parameters.Add("@IdUzytkownika", SqlDbType.VarChar, 500).Value = Convert.ToString(R["Id"]);
                            UpdCmd1.Parameters.Add("@IdKonta", SqlDbType.VarChar, 500).Value = IDKonta;
                            UpdCmd1.Parameters.Add("@Konto", SqlDbType.VarChar, 500).Value = "";
                            UpdCnn.Open();

                            UpdCmd1.ExecuteNonQuery();

                            UpdCnn.Close();
                        }
                    }

                }

            }

        }

        /// <summary>
        /// Refreshes which FK template is shown, records the change as a template edit, and shows
        /// the parallel-template panel only while the box is checked.
        /// </summary>
        private void chk_Rownolegle2SzablonFK_CheckedChanged(object sender, EventArgs e)
        {
            UstawWidocznySzablonFK();

            ZmianaDanychSzablonFK(sender, e);
            P_Rownolegle2SzablonFK.Visible = chk_Rownolegle2SzablonFK.Checked;

        }

        private void editBox7_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows help text anchored to txt_MaSzablonFK, sized from the clicked edit box. It is
        /// called twice, with last arguments 1 and then 5000.
        /// </summary>
        private void editBox7_ButtonClick(object sender, EventArgs e)
        {
            Pomoc.Show(TekstPomocy(), txt_MaSzablonFK, editBox7.Size.Width, editBox7.Size.Height, 1);
            Pomoc.Show(TekstPomocy(), txt_MaSzablonFK, editBox7.Size.Width, editBox7.Size.Height, 5000);

        }

        /// <summary>
        /// Same help display as editBox7, sized from editBox6.
        /// </summary>
        private void editBox6_ButtonClick(object sender, EventArgs e)
        {
            Pomoc.Show(TekstPomocy(), txt_MaSzablonFK, editBox6.Size.Width, editBox6.Size.Height, 1);
            Pomoc.Show(TekstPomocy(), txt_MaSzablonFK, editBox6.Size.Width, editBox6.Size.Height, 5000);
        }

        /// <summary>
        /// Clicking the online-banking combo counts as a change and enables saving.
        /// </summary>
        private void cmb_BankOnLine_MouseClick(object sender, MouseEventArgs e)
        {
            cmd_ZapiszSB.Enabled = true;
        }

        /// <summary>
        /// Builds the log window from log.temp_LOG, but shows it only when frm_LOG.PokazOkno is
        /// true.
        /// </summary>
        private void cmd_Log_Click(object sender, EventArgs e)
        {
            frm_LOG LOG = new frm_LOG(log.temp_LOG);
            if(frm_LOG.PokazOkno) LOG.Show();
        }
       
        /// <summary>
        /// Enters edit mode. Edit becomes disabled while Cancel and Save become enabled, and the
        /// fields are unlocked through EnableLORLARIA.
        /// </summary>
        private void cmd_edytuj_LORLARIA_Click(object sender, EventArgs e)
        {
            cmd_edytuj_LORLARIA.Enabled = false;
            cmd_Anuluj_LORLARIA.Enabled = true;
            cmd_Zapisz_LORLARIA.Enabled = true;
            EnableLORLARIA(true);
        }

        /// <summary>
        /// Leaves edit mode by reversing those states: Edit becomes enabled again and the fields
        /// are locked.
        /// </summary>
        private void cmd_Anuluj_LORLARIA_Click(object sender, EventArgs e)
        {
            cmd_edytuj_LORLARIA.Enabled = true;
            cmd_Anuluj_LORLARIA.Enabled = false;
            cmd_Zapisz_LORLARIA.Enabled = false;
            EnableLORLARIA(false);
        }
    }
}
