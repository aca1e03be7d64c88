/*
 * Keeps the transfer-position editor of this form in step with the shared DataSet Ds. BindControls
 * ties the list and audit controls to the "Pozycje" table, and two loaders refill the bank-account
 * and operation lookup tables while trying to keep the user's current pick. UstawWidocznyPanel
 * docks one panel at a time to fill the form. PrzepiszDanePozycji copies one Pozycje row into the
 * edit panel, or resets that panel to defaults for a new entry, and then shows the grouping count
 * on the positions button. The "Pozycje" and "Operacje" tables must already be in Ds before
 * PrzepiszDanePozycji runs, because it selects from both without a null check.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Janus.Windows.CalendarCombo;
using Janus.Windows.EditControls;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using System.Net.Http;
using LanteDex;

namespace TalveTec
{
    public partial class frm_Przelewy : Form
    {
        // ustawianie bindowanie do tabeli przelewow
        private void BindControls()
        {
            // wstawiam dane w kontrolki na podstawie rowa
            SqlDataAdapter DaPozycje = new SqlDataAdapter("select * from tbl_Pozycje where 1=0", WelvaNex.CurrCnnStr);
            // The 1=0 filter returns no rows, so Fill only creates the Pozycje table with the
            // columns of tbl_Pozycje. The bindings below need those column names to exist when
            // they are added.
            DaPozycje.Fill(Ds, "Pozycje");

            // Every binding here uses the same source Ds and member "Pozycje", so they share one
            // CurrencyManager and all show the same current row together.
            txt_Beneficjent1.DataBindings.Add(new Binding("Text", Ds, "Pozycje.Kontrahent1"));
            txt_Beneficjent3.DataBindings.Add(new Binding("Text", Ds, "Pozycje.Kontrahent3"));
            txt_Beneficjent4.DataBindings.Add(new Binding("Text", Ds, "Pozycje.Kontrahent4"));

            txt_Szczegol1.DataBindings.Add(new Binding("Text", Ds, "Pozycje.Szczegol1"));
            // This one binding turns formatting on, so the value goes through type conversion and
            // formatting. The other bindings use the plain constructor.
            txt_Szczegol2.DataBindings.Add(new Binding("Text", Ds, "Pozycje.Szczegol2", true, DataSourceUpdateMode.OnValidation));
            txt_Szczegol3.DataBindings.Add(new Binding("Text", Ds, "Pozycje.Szczegol3"));
            txt_Szczegol4.DataBindings.Add(new Binding("Text", Ds, "Pozycje.Szczegol4"));
            // Binds the date control's Value rather than its Text, so the Termin column moves as a
            // date value.
            txt_TerminWykonania.DataBindings.Add(new Binding("Value", Ds, "Pozycje.Termin"));
            txt_KontoBankowe.DataBindings.Add(new Binding("Text", Ds, "Pozycje.KontoFirma"));
            Lab_IDFK.DataBindings.Add(new Binding("Text", Ds, "Pozycje.IDFKKontrahent"));
            Lab_SlownikFK.DataBindings.Add(new Binding("Text", Ds, "Pozycje.Slownik"));

            txt_KontoBen.DataBindings.Add(new Binding("Text", Ds, "Pozycje.KontoKontrahent"));
            txt_Kwota.DataBindings.Add(new Binding("Text", Ds, "Pozycje.Kwota"));
            txt_Waluta.DataBindings.Add(new Binding("Text", Ds, "Pozycje.Waluta"));

            // The s-prefixed audit columns (created, modified, sent, and by whom) go into labels,
            // so the user can only read them here.
            Lab_WprowadzilDnia.DataBindings.Add(new Binding("Text", Ds, "Pozycje.sDataUtworzenia"));
            Lab_ModyfikowalDnia.DataBindings.Add(new Binding("Text", Ds, "Pozycje.sDataModyfikacji"));
            Lab_WyslalDnia.DataBindings.Add(new Binding("Text", Ds, "Pozycje.sDataWyslania"));
            Lab_Wprowadzil.DataBindings.Add(new Binding("Text", Ds, "Pozycje.sUtworzyl"));
            Lab_Modyfikowal.DataBindings.Add(new Binding("Text", Ds, "Pozycje.sModyfikowal"));
            Lab_Wyslal.DataBindings.Add(new Binding("Text", Ds, "Pozycje.sWyslal"));
            txt_ID.DataBindings.Add(new Binding("Text", Ds, "Pozycje.Id"));

            // dane w panelu szegolow pozycji
            Lab_WprowadzilDniaEdit.DataBindings.Add(new Binding("Text", Ds, "Pozycje.sDataUtworzenia"));
            // The same audit columns are bound a second time to labels in the edit panel.
            // PrzepiszDanePozycji hides these labels for a new entry and shows them for an
            // existing row.
            Lab_ModyfikowalDniaEdit.DataBindings.Add(new Binding("Text", Ds, "Pozycje.sDataModyfikacji"));
            Lab_WyslalDniaEdit.DataBindings.Add(new Binding("Text", Ds, "Pozycje.sDataWyslania"));
            Lab_WprowadzilEdit.DataBindings.Add(new Binding("Text", Ds, "Pozycje.sUtworzyl"));
            Lab_ModyfikowalEdit.DataBindings.Add(new Binding("Text", Ds, "Pozycje.sModyfikowal"));
            Lab_WyslalEdit.DataBindings.Add(new Binding("Text", Ds, "Pozycje.sWyslal"));
        }
        /// <summary>
        /// Reloads the company bank accounts that the logged-on user may use into the multi-column
        /// combo, then tries to bring back the entry that was selected before the reload.
        /// </summary>
        private void ZaladujDostepneKontoBankoweFirmy()
        {
            string Sql = "";

            int cs = 0;
            try
            {
                // Reading SelectedIndex is wrapped in try, and any exception counts as no
                // selection (-1), so nothing is restored later.
                cs = multiColumnCmbKontoBankowe.SelectedIndex;
            }
            catch (Exception)
            {
                cs = -1;
            }
            object oVal = null;
            // The current Value is kept only when something is selected, so it can be put back
            // after the list is rebuilt.
            if (cs > -1)
            {
                oVal = multiColumnCmbKontoBankowe.Value;
            }


            // Builds the shown text as system name, the account number in parentheses, then the
            // symbol. For example, system "A", account "123" and symbol "PLN" give "A  (123) -
            // PLN". Rows are kept only when the mapping and the system are both active, the user
            // has uprawnienie = 1 on the account, and SplitPayment is not 1.
            Sql = "Select s.nazwa +'  (' + m.konto +') - ' + m.symbol as nazwa  ,s.nazwa as KontoNazwa, s.nazwa +'  (' + m.konto +') - ' + m.symbol as PelnaNazwa,s.skrot, m.symbol, m.id as id , m.konto, m.bank, m.domyslny,s.id as IdSystemu " +
                " from tbl_WybraneSystemy s inner join tbl_mapowaniekont m on s.id = m.idsystem "+
                "inner join tbl_UzytkownicyMapowanieKont k on m.id=k.IdKonta and m.akt = 1 and s.akt = 1 and k.idUzytkownika = @idUzytkownika and k.uprawnienie = 1 and m.SplitPayment != 1 order by Nazwa";

            log.Log(Sql, "", "", "ZaladujDostepneKontoBankoweFirmy", 375);

            SqlDataAdapter DaSystemyBankowe = new SqlDataAdapter(Sql, WelvaNex.CurrCnnStr);
            // The user id goes in as a SQL parameter, not as concatenated text.
            DaSystemyBankowe.SelectCommand.Parameters.AddWithValue("@idUzytkownika", DaneUsera.Id);
            try
            {
                try
                {
                    // Fill adds to an existing table instead of replacing it. Without clearing the
                    // rows first, a repeated load would keep rows that are gone from the database,
                    // or duplicate them when the table has no primary key.
                    if (Ds.Tables["DostepneKontoBankoweFirmy"] != null) { Ds.Tables["DostepneKontoBankoweFirmy"].Rows.Clear(); }
                    DaSystemyBankowe.Fill(Ds, "DostepneKontoBankoweFirmy");

                    // The combo gets the table's DefaultView, shows "nazwa" and uses the mapping
                    // "id" as its Value. PrzepiszDanePozycji matches on that id.
                    multiColumnCmbKontoBankowe.DataSource = Ds.Tables["DostepneKontoBankoweFirmy"].DefaultView;
                    multiColumnCmbKontoBankowe.DataMember = "DostepneKontoBankoweFirmy";
                    multiColumnCmbKontoBankowe.DisplayMember = "nazwa";
                    multiColumnCmbKontoBankowe.ValueMember = "id";
                    
                    if (cs > -1)
                    {
                        // Puts back the Value remembered before the refill, so reopening the
                        // dropdown does not lose the user's choice.
                        multiColumnCmbKontoBankowe.Value = oVal;
                    }
                }
                catch (Exception e)
                {
                    // Load errors are shown to the user and not rethrown, so callers carry on with
                    // whatever rows the table holds.
                    MessageBox.Show("Podczas pobierania listy systemów bankowych wystąpiły błędy (" + e.Message + ")!", "Przelewy...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                DaSystemyBankowe.Dispose();
            }
        }
        /// <summary>
        /// Same refill-and-restore pattern for the operation combo, using the active rows of
        /// tbl_Operacje ordered by name.
        /// </summary>
        private void ZaladujDostepneOperacje()
        {
            string Sql = "";
            object oVal = null;
            int ci = cmb_OperacjePozycje.SelectedIndex;
            if (ci > -1)
            {
                oVal = cmb_OperacjePozycje.SelectedValue;
            }
            Sql = "Select id, nazwa, domyslny  from tbl_Operacje where akt = 1 order by Nazwa ";

            SqlDataAdapter DaOperacje = new SqlDataAdapter(Sql, WelvaNex.CurrCnnStr);
            try
            {
                // Rows are cleared before Fill for the same reason as in the bank-account loader:
                // Fill appends to an existing table.
                if (Ds.Tables["Operacje"] != null) { Ds.Tables["Operacje"].Rows.Clear(); }
                DaOperacje.Fill(Ds, "Operacje");

                cmb_OperacjePozycje.DataSource = Ds.Tables["Operacje"].DefaultView;
                cmb_OperacjePozycje.DisplayMember = "nazwa";
                // "Id" matches the selected "id" column because DataTable column lookup ignores
                // case.
                cmb_OperacjePozycje.ValueMember = "Id";
                cmb_OperacjePozycje.Refresh();

                if (ci > -1)
                {
                    cmb_OperacjePozycje.SelectedValue = oVal;
                }
                DaOperacje.Dispose();
            }
            catch
            {
                // The bare catch shows a fixed message without the exception details.
                MessageBox.Show("Podczas pobierania listy szablonów księgować wystąpiły błędy!", "Przelewy...", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                DaOperacje.Dispose();
            }
        }

        /// <summary>
        /// Handles F6 only. While the edit panel is visible, the split-payment check runs first,
        /// and ValidacjaPozycje runs only if it passes. A success box appears only when both pass.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            Keys c = keyData;
            switch (c)
            {
                case Keys.F6:
                    if (P_PozycjeEdycja.Visible)
                    {
                        // A failed split-payment check returns false, so this handler does not
                        // count F6 as processed.
                        if (WalidujSplitPayment(txt_Vat.Text, txt_KwotaEdit.Text, txt_Waluta.Text, txt_NipBeneficjenta.Text) == false) return false;

                        if (ValidacjaPozycje()) MessageBox.Show("Pozycja prawidłowa!", "Sprawdzanie prawidłowości pozycji...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    // When the edit panel is hidden, F6 is still returned as handled and does
                    // nothing. Every other key returns false at the end.
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Undocks and hides all four content panels, so the caller can dock exactly one of them to
        /// Fill without another panel competing for the space.
        /// </summary>
        private void ZerujDokowaniePaneli()
        {
            P_Czysty.Dock = DockStyle.None;
            SplitContainerDane.Dock = DockStyle.None;
            SplitContainerDanePaczki.Dock = DockStyle.None;
            P_PozycjeEdycja.Dock = DockStyle.None;
            P_Czysty.Visible = false;
            SplitContainerDane.Visible = false;
            SplitContainerDanePaczki.Visible = false;
            P_PozycjeEdycja.Visible = false;
        }
        private void UstawWidocznyPanel(E_Przelacznik E_P)
        {
            // LockWindowUpdate stops the form from repainting while the panels are rearranged. The
            // call with a zero handle at the end turns repainting back on.
            LockWindowUpdate(this.Handle);
            ZerujDokowaniePaneli();
            switch (E_P)
            {
                case E_Przelacznik.Pusty:
                    P_Czysty.Dock = DockStyle.Fill;
                    P_Czysty.Visible = true;
                    E_LastPanel = E_Przelacznik.Pusty;
                    break;
                case E_Przelacznik.Pozycje:
                    // The list panels reload their data before they are shown. Each of them
                    // records itself in E_LastPanel.
                    PobierzDanePozycji();
                    SplitContainerDane.Dock = DockStyle.Fill;
                    SplitContainerDane.Visible = true;
                    E_LastPanel = E_Przelacznik.Pozycje;
                    break;
                case E_Przelacznik.PozycjeEdycja:
                    // The edit case does not update E_LastPanel, so it still names the list panel
                    // that was shown before the edit panel opened.
                    EnablePozycje(false);
                    cmd_EdytujPozycje.Enabled = true;
                    P_PozycjeEdycja.Dock = DockStyle.Fill;
                    P_PozycjeEdycja.Visible = true;
                    cmd_ListaPozycje.Text = "Lis&ta";
                    // The edit button is enabled only when the edit panel was opened from a panel
                    // other than Archiwum. This setting overrides the line above it.
                    cmd_EdytujPozycje.Enabled = (E_LastPanel != E_Przelacznik.Archiwum);
                    break;
                case E_Przelacznik.Paczki:
                    PobierzDanePaczek();
                    SplitContainerDanePaczki.Dock = DockStyle.Fill;
                    SplitContainerDanePaczki.Visible = true;
                    E_LastPanel = E_Przelacznik.Paczki;
                    // Switching between Paczki and Archiwum toggles the archive label and the
                    // hidden-items checkbox, which share the same container.
                    Lab_Archiwum.Visible = false;
                    chk_Ukryte.Visible = false;
                    break;
                case E_Przelacznik.Archiwum:
                    PobierzDaneArchiwum();
                    SplitContainerDanePaczki.Dock = DockStyle.Fill;
                    SplitContainerDanePaczki.Visible = true;
                    E_LastPanel = E_Przelacznik.Archiwum;
                    Lab_Archiwum.Visible = true;
                    chk_Ukryte.Visible = true;
                    break;
            }
            LockWindowUpdate(new IntPtr(0));
            this.Refresh();
            // After every switch, the package grid scrolls back to the top-left.
            gridEXPaczki.HorizontalScrollPosition = 0;
            gridEXPaczki.VerticalScrollPosition = 0;
        }
        private void cmb_SystemBankowyPozycje_DroppingDown(object sender, CancelEventArgs e)
        {
            // The account list reloads every time the dropdown opens, so it reflects the current
            // accounts and permissions.
            ZaladujDostepneKontoBankoweFirmy();
        }

        /// <summary>
        /// Fills the edit panel from the Pozycje row whose Id is sID. When no such row exists, it
        /// resets the panel to defaults for a new position. It always ends by updating the grouping
        /// count on cmd_Pozycje.
        /// </summary>
        private void PrzepiszDanePozycji(string sID)
        {
            // An empty id becomes "0" so the filter below is still a valid expression. Unless a
            // row has Id 0, this leads to the new-entry branch.
            if (sID == "") sID = "0";

            txt_IDPozycje.Text = sID;
            string sSql, sIle;
            // The filter is made by joining strings, so sID must be numeric text or Select throws.
            DataRow[] ddr = Ds.Tables["Pozycje"].Select("Id = " + sID);
            if (ddr.Length != 0)
            {
                DataRow dr = ddr[0];

                //status pozycji
                List<string> statusy = WelvaNex.DajStatusyPozycji(sID);
                lbl_status.Text = string.Join(", ", statusy);

                // A position with the status "tylko vat" cannot have its amount edited.
                if (statusy.Contains("tylko vat"))
                {
                    txt_KwotaEdit.Enabled = false;
                }
                else
                {
                    txt_KwotaEdit.Enabled = true;
                }

                // A non-empty BialaLista value shows the icon, keeps the value in its Tag, and
                // narrows the beneficiary account box from 220 to 200 to make room for the icon.
                if (dr["BialaLista"].ToString().Length > 0)
                {
                    pb_BialaLista.Visible = true;
                    pb_BialaLista.BackColor = Color.Transparent;
                    pb_BialaLista.Tag = dr["BialaLista"].ToString();
                    pb_BialaLista.BringToFront();
                    txt_KontoBenEdit.Width = 200;
                }
                else
                {
                    txt_KontoBenEdit.Width = 220;
                    pb_BialaLista.Visible = false;
                }
                
                txt_IDPozycje.Text = sID;
                // Convert.ToInt16 throws on DBNull, so Znacznik must hold a value for existing
                // rows.
                cmb_znacznik.SelectedValue = Convert.ToInt16(dr["Znacznik"]);

                txt_Vat.Text = Convert.ToString(dr["Vat"]);

                bool czySP = false;
                // TryParse leaves false for anything other than "True" or "False", for example
                // DBNull, which converts to "".
                bool.TryParse(Convert.ToString(dr["CzySP"]), out czySP);

                cb_splitPayment.Checked = czySP;

                var mppSage = dr["MPP_SAGE"].ToString();

                // The MPP_SAGE codes pick how the split-payment checkbox looks. "0", "4" or empty:
                // white and editable. "1" or "5": forced on, locked and red. "3" or "7": yellow
                // and editable, following CzySp. Any other code keeps the enabled state, tooltip
                // and colour left from the previously shown row.
                if (mppSage == "0" || mppSage == "4" || mppSage == "" )
                {
                    //ZIELONY
                    cb_splitPayment.Enabled = true;
                    cb_splitPayment.ToolTipText = "";
                    cb_splitPayment.BackColor = Color.White;
                }

                if (mppSage == "1" || mppSage == "5")
                {
                    //CZERWONY (.Checked)
                    cb_splitPayment.Checked = true;
                    cb_splitPayment.Enabled = false;
                    cb_splitPayment.ToolTipText = "MPP pobrane z Sage";
                    cb_splitPayment.BackColor = Color.Red;
                }
                // In the yellow case the check mark is set from CzySp again, by comparing its text
                // with "True".
                if (mppSage == "3" || mppSage == "7")
                {
                    //ZOLTY
                    if (dr["CzySp"].ToString()=="True")
                    {
                        cb_splitPayment.Checked = true;
                    }
                    else
                    {
                        cb_splitPayment.Checked= false;
                    }
                    
                    cb_splitPayment.Enabled = true;
                    cb_splitPayment.ToolTipText = "MPP pobrane z Sage";
                    cb_splitPayment.BackColor = Color.Yellow;
                }

                lab_idTRFK.Text = Convert.ToString(dr["IDtransakcji"]);
                txt_NipBeneficjenta.Text = Convert.ToString(dr["NIP"]);

                txt_FirmaEdit1.Text = Convert.ToString(dr["Firma1"]);
                txt_FirmaEdit2.Text = Convert.ToString(dr["Firma2"]);
                txt_FirmaEdit4.Text = Convert.ToString(dr["Firma3"]);
                txt_FirmaEdit3.Text = Convert.ToString(dr["Firma4"]);
                txt_BeneficjentEdit1.Text = Convert.ToString(dr["Kontrahent1"]);
                txt_BeneficjentEdit2.Text = Convert.ToString(dr["Kontrahent2"]);
                txt_BeneficjentEdit3.Text = Convert.ToString(dr["Kontrahent3"]);
                txt_BeneficjentEdit4.Text = Convert.ToString(dr["Kontrahent4"]);
                txt_KontoBenEdit.Text = Convert.ToString(dr["KontoKontrahent"]);
                txt_BankBenEdit.Text = Convert.ToString(dr["BankKontrahent"]);
                txt_SWIFTEdit.Text = Convert.ToString(dr["SWIFTKontrahent"]);

                // The row's MaxVat value is kept as text in the form field MaxVAT.
                MaxVAT = Convert.ToString(dr["MaxVat"]);

                txt_SzczegolEdit1.Text = Convert.ToString(dr["Szczegol1"]);
                txt_SzczegolEdit2.Text = Convert.ToString(dr["Szczegol2"]);
                txt_SzczegolEdit3.Text = Convert.ToString(dr["Szczegol3"]);
                txt_SzczegolEdit4.Text = Convert.ToString(dr["Szczegol4"]);

                Lab_IdT.Text = Convert.ToString(dr["IdTransakcji"]);

                string[] sSplit;

                // KontoFK is split on '?'. For example, "201?1?30" gives account "201", the
                // checkbox on and 30 days. When a '?' is present, index 2 is read, so the value
                // must then have at least three parts. Without a '?', the days default to 14 and
                // the checkbox is off.
                sSplit = dr["KontoFK"].ToString().Split("?".ToCharArray());
                txt_KontoFK.Text = sSplit[0];
                if (sSplit.Length > 1)
                {
                    txt_KontoFKDni.Text = sSplit[2];
                    chk_KontoFKTr.Checked = Convert.ToBoolean(Convert.ToInt16(sSplit[1]));
                }
                else
                {
                    txt_KontoFKDni.Text = "14";
                    chk_KontoFKTr.Checked = Convert.ToBoolean(0);
                }

                // The FK account can be edited only when the position has no transaction id,
                // meaning empty or "0".
                if (Lab_IdT.Text != "" && Lab_IdT.Text != "0") { txt_KontoFK.Enabled = false; } else { txt_KontoFK.Enabled = true; }

                Lab_Pochodzenie.Text = Convert.ToString(dr["Pochodzenie"]);
                Lab_KontoFK.Text = Convert.ToString(dr["KontoFK"]);

                // A dictionary value of "N" is shown as a blank label.
                if (Convert.ToString(dr["Slownik"]) == "N") { Lab_SlownikPozycje.Text = ""; } else { Lab_SlownikPozycje.Text = Convert.ToString(dr["Slownik"]); }
                Lab_IDFKPozycje.Text = Convert.ToString(dr["IDFKKontrahent"]);

                // Convert.ToDateTime, ToInt32 and ToDecimal throw on DBNull, so Termin, IdOperacji
                // and Kwota must be filled for existing rows.
                txt_TerminWykonaniaEdit.Value = Convert.ToDateTime(dr["Termin"]);
                cmb_OperacjePozycje.SelectedValue = Convert.ToInt32(dr["IdOperacji"]);
                txt_KwotaEdit.Value = Convert.ToDecimal(dr["Kwota"]);
                cmb_WalutaPozycje.Text = Convert.ToString(dr["Waluta"]);
                Lab_WprowadzilDniaEdit.Visible = true;
                Lab_ModyfikowalDniaEdit.Visible = true;
                Lab_WyslalDniaEdit.Visible = true;

                Lab_WprowadzilEdit.Visible = true;
                Lab_ModyfikowalEdit.Visible = true;
                Lab_WyslalEdit.Visible = true;

                long l_IDT = Convert.ToInt64(dr["IdTransakcji"]);
                // The currency combo's Tag is true only when the row has no transaction id (value
                // 0 or less).
                cmb_WalutaPozycje.Tag = l_IDT <= 0;

                long iStatus = Convert.ToInt64(dr["Status"]);
                // Bit 64 of Status locks the amount and the edit button. For example, status 66
                // has 66 & 64 = 64, so the Tag is false and the button is disabled. Status 2
                // leaves the button enabled, and the Tag is true without a transaction or
                // WersjaForte with one.
                if ((iStatus & 64L) > 0L)    //- Rozksiegowane
                {
                    txt_KwotaEdit.Tag = false;
                }
                else
                {
                    if (l_IDT > 0L)
                    {
                        txt_KwotaEdit.Tag = WelvaNex.WersjaForte;
                    }
                    else
                    {
                        txt_KwotaEdit.Tag = true;
                    }
                }
                cmd_EdytujPozycje.Enabled = ((iStatus & 64L) > 0L) == false;

                // The combo is detached and emptied before the reload. The account for this row is
                // then chosen explicitly from IdSystemBankowy below.
                multiColumnCmbKontoBankowe.DataSource = null;
                multiColumnCmbKontoBankowe.Clear();

                ZaladujDostepneKontoBankoweFirmy();

                multiColumnCmbKontoBankowe.DataSource = Ds.Tables["DostepneKontoBankoweFirmy"].DefaultView;
                multiColumnCmbKontoBankowe.DataMember = "DostepneKontoBankoweFirmy";
                multiColumnCmbKontoBankowe.DisplayMember = "nazwa";
                multiColumnCmbKontoBankowe.ValueMember = "id";

                Lab_BankEdit.Text = "";
                Lab_KontoEdit.Text = "";

                // IdSystemBankowy is matched against the mapping "id" column. Because the filter
                // is built from the raw column text, that column must hold a number here.
                ddr = Ds.Tables["DostepneKontoBankoweFirmy"].Select("id = " + Convert.ToString(dr["IdSystemBankowy"]).ToString());
                if (ddr.Length != 0)
                {
                    multiColumnCmbKontoBankowe.Tag = 0;
                    multiColumnCmbKontoBankowe.Value = Convert.ToInt32(ddr[0]["id"]);

                    // Bank and account labels are filled only when the row's account is in the
                    // user's list. Otherwise they stay blank from the reset above.
                    Lab_BankEdit.Text = Convert.ToString(ddr[0]["Bank"]);
                    Lab_KontoEdit.Text = Convert.ToString(ddr[0]["Konto"]);
                }
                // The Tag ends as 0 whether or not the account was found.
                multiColumnCmbKontoBankowe.Tag = 0;


                int idSystemB = 0;
                // TryParse gives 0 when IdSystemBankowy is null or not numeric, so the
                // transfer-cost lookup still gets a number.
                int.TryParse(dr["IdSystemBankowy"]?.ToString(), out idSystemB);
                log.Log("IdKonta:" + idSystemB.ToString(), "", "", "PrzepiszDanePozycji", 785);

                ZaczytajKosztyPrzelewu(idSystemB, true);
            }
            else
            {
                // New entry: the status label reads "Nowy", the transfer-cost controls are hidden,
                // and all text fields are cleared.
                lbl_status.Text = "Nowy";


                label53.Visible = false;
                cmb_KosztPrzelewu.Visible = false;

                cmb_znacznik.SelectedValue = 0;
                txt_BeneficjentEdit1.Text = "";
                txt_BeneficjentEdit2.Text = "";
                txt_BeneficjentEdit3.Text = "";
                txt_BeneficjentEdit4.Text = "";
                // Transaction id "0" keeps the FK account editable under the same rule used for
                // existing rows. The origin label is preset to 3.
                Lab_IdT.Text = "0";
                Lab_Pochodzenie.Text = "3";
                Lab_KontoFK.Text = "";
                Lab_SlownikPozycje.Text = "";
                Lab_IDFKPozycje.Text = "0";
                txt_KontoBenEdit.Text = "";
                txt_BankBenEdit.Text = "";
                txt_SWIFTEdit.Text = "";
                txt_SzczegolEdit1.Text = "";
                txt_SzczegolEdit2.Text = "";
                txt_SzczegolEdit3.Text = "";
                txt_SzczegolEdit4.Text = "";
                txt_NipBeneficjenta.Text = "";

                txt_KontoFK.Text = "";

                // The operation combo picks the first operation marked Domyslny = 1. If there is
                // none, the combo keeps its current selection.
                ddr = Ds.Tables["Operacje"].Select("Domyslny = 1");
                if (ddr.Length != 0)
                {
                    DataRow dcs = ddr[0];
                    cmb_OperacjePozycje.SelectedValue = Convert.ToInt32(dcs["Id"]);
                    dcs = null;
                }
                ddr = null;

                Lab_BankEdit.Text = "";
                Lab_KontoEdit.Text = "";

                multiColumnCmbKontoBankowe.DataSource = null;
                multiColumnCmbKontoBankowe.Clear();

                ZaladujDostepneKontoBankoweFirmy();

                multiColumnCmbKontoBankowe.DataSource = Ds.Tables["DostepneKontoBankoweFirmy"].DefaultView;
                multiColumnCmbKontoBankowe.DataMember = "DostepneKontoBankoweFirmy";
                multiColumnCmbKontoBankowe.DisplayMember = "nazwa";
                multiColumnCmbKontoBankowe.ValueMember = "id";
                

                int iid = 0;

                // The account choice falls back step by step: the first account marked domyslny,
                // then the first row Select returns, then none. For example, with ids 7 (not
                // default) and 9 (default) it picks 9. With no default it picks 7.
                ddr = Ds.Tables["DostepneKontoBankoweFirmy"].Select("domyslny = 1");
                if (ddr.Length != 0)
                {
                    iid = Convert.ToInt32(ddr[0]["id"]);
                }

                if (iid == 0) 
                {
                    ddr = Ds.Tables["DostepneKontoBankoweFirmy"].Select();
                    if (ddr.Length != 0)
                    {
                        iid = Convert.ToInt32(ddr[0]["id"]);

                    }
                }
                if (iid > 0)
                {
                    // The chosen id is looked up again only to read its Bank and Konto for the
                    // labels.
                    ddr = Ds.Tables["DostepneKontoBankoweFirmy"].Select("id=" + iid.ToString());
                    if (ddr.Length != 0)
                    {
                        multiColumnCmbKontoBankowe.Tag = 0;
                        multiColumnCmbKontoBankowe.Value = iid;

                        Lab_BankEdit.Text = Convert.ToString(ddr[0]["Bank"]);
                        Lab_KontoEdit.Text = Convert.ToString(ddr[0]["Konto"]);
                    }
                }

                // New positions start with today's date, an amount of 0 and PLN, and their audit
                // labels are hidden.
                txt_TerminWykonaniaEdit.Value = DateTime.Now;
                txt_KwotaEdit.Value = 0;
                cmb_WalutaPozycje.Text = "PLN";

                Lab_WprowadzilDniaEdit.Visible = false;
                Lab_ModyfikowalDniaEdit.Visible = false;
                Lab_WyslalDniaEdit.Visible = false;

                Lab_WprowadzilEdit.Visible = false;
                Lab_ModyfikowalEdit.Visible = false;
                Lab_WyslalEdit.Visible = false;

                // The amount Tag is true for a new entry, the same as for an unbooked row without
                // a transaction.
                txt_KwotaEdit.Tag = true;
            }

            // ile grupowań

            long idPozycji = 0;
            // The id is read back from the text box, so a new entry counts groupings for position
            // 0. Only the parsed long goes into the SQL. A count of 3 gives the caption "Pozycje
            // (3)", and only the exact text "0" gives the plain caption.
            long.TryParse(txt_IDPozycje.Text, out idPozycji);
            sSql = "select count(*) as ile from tbl_pozycjeGrupowanie where idPozycji =" + idPozycji.ToString();
            sIle = WelvaNex.DajWartosc(sSql);
            if (sIle == "0")
                cmd_Pozycje.Text = "Pozycje";
            else
                cmd_Pozycje.Text = "Pozycje (" + sIle + ")";
        }
    }
}
