/*
 * Copies a data row into the item editing panel of the transfers form and builds the SQL that
 * lists items in the grid. PrzepiszDanePozycji copies one row into the edit controls, sets the
 * split-payment checkbox from MPPFLAGS and picks a company bank account. PobierzRecordZDr wraps
 * it, switches to the edit panel and enables controls by program mode. The FindPozycje methods
 * only write the shared field sSqlPozycje, each adding the same permission filter, and
 * PobierzDanePozycji fills the Pozycje table in Ds and binds the grid. The list-button handler
 * returns to the list, package or archive panel and selects the previous rows again after
 * UstawWidocznyPanel refreshes the grids.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Reflection.Emit;
using System.Windows.Forms;

using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;


namespace TalveTec
{
    public partial class frm_Przelewy : Form
    {
        /// <summary>
        /// Copies the row's fields one by one into the edit controls. Columns read with
        /// Convert.ToInt16, ToInt32, ToDecimal or ToDateTime (Znacznik, IdOperacji, Kwota and a
        /// non-empty Termin) must not be DBNull, or the conversion throws part-way through and
        /// leaves the panel partly filled. Text columns that hold DBNull become "" through
        /// Convert.ToString.
        /// </summary>
        private void PrzepiszDanePozycji(ref DataRow dr)
        {
            // Przepisuje dane wybranej pozycji

            txt_IDPozycje.Text = "0";

            cmb_znacznik.SelectedValue = Convert.ToInt16(dr["Znacznik"]);

            txt_FirmaEdit1.Text = Convert.ToString(dr["Firma1"]);
            txt_FirmaEdit2.Text = Convert.ToString(dr["Firma2"]);
            txt_FirmaEdit4.Text = Convert.ToString(dr["Firma4"]);

            txt_FirmaEdit3.Text = Convert.ToString(dr["Firma3"]);


            txt_BeneficjentEdit1.Text = Convert.ToString(dr["Kontrahent1"]);
            txt_BeneficjentEdit2.Text = Convert.ToString(dr["Kontrahent2"]);

            txt_BeneficjentEdit3.Text = Convert.ToString(dr["Kontrahent3"]);
            txt_BeneficjentEdit4.Text = Convert.ToString(dr["Kontrahent4"]);

            // mpp treść i walidacja
            txt_Vat.Text = Convert.ToString(dr["Vat"]);
            bool czySP = false;
            // TryParse accepts "True" or "False" in any letter case. DBNull, an empty string or
            // any other text leaves czySP false.
            bool.TryParse(Convert.ToString(dr["CzySP"]), out czySP);
            cb_splitPayment.Checked = czySP;
            // DBNull.ToString() returns "", so a missing flag falls into the first branch below,
            // as "0" and "4" do.
            var mpp = dr["MPPFLAGS"].ToString();

            // The three checks are separate ifs, but their value sets do not overlap, so at most
            // one branch runs. A value outside all of them, such as "2", leaves the checkbox as
            // the steps above set it.
            if ((mpp == "0" || mpp == "4") || mpp == "")
            {
                cb_splitPayment.Enabled = true;
                cb_splitPayment.ToolTipText = "";
                cb_splitPayment.BackColor = Color.White;
            }
            // Values 1 and 5 force split payment on, lock the checkbox and colour it red. Values 3
            // and 7 do the same in yellow.
            if (mpp == "1" || mpp == "5")
            {
                cb_splitPayment.Checked = true;
                cb_splitPayment.Enabled = false;
                cb_splitPayment.ToolTipText = "MPP pobrane z Sage";
                cb_splitPayment.BackColor = Color.Red;
            }
            if (mpp == "3" || mpp == "7")
            {
                cb_splitPayment.Checked = true;
                cb_splitPayment.Enabled = false;
                cb_splitPayment.ToolTipText = "MPP pobrane z Sage";
                cb_splitPayment.BackColor = Color.Yellow;
            }

            txt_NipBeneficjenta.Text = Convert.ToString(dr["NIP"]);

            // MaxVAT and ProporcjaVAT are form fields kept as strings, not shown in a control.
            MaxVAT = Convert.ToString(dr["MaxVat"]);
            ProporcjaVAT = Convert.ToString(dr["ProporcjaVAT"]);

            txt_KontoBenEdit.Text = Convert.ToString(dr["KontoKontrahent"]);
            txt_BankBenEdit.Text = Convert.ToString(dr["BankKontrahent"]);
            txt_SWIFTEdit.Text = Convert.ToString(dr["SWIFTKontrahent"]);

            Lab_IdT.Text = Convert.ToString(dr["IdTransakcji"]);
            // When the row has a transaction id other than "" or "0", the row's FK account is
            // copied in and locked. Otherwise the field stays editable and keeps whatever text it
            // already had.
            if ((Lab_IdT.Text != "") && (Lab_IdT.Text != "0"))
            {
                txt_KontoFK.Text = Convert.ToString(dr["KontoFK"]);
                txt_KontoFK.Enabled = false;
            }
            else
                txt_KontoFK.Enabled = true;

            Lab_Pochodzenie.Text = Convert.ToString(dr["Pochodzenie"]);

            // The label always gets the row's FK account, even when the text box above was not
            // updated.
            Lab_KontoFK.Text = Convert.ToString(dr["KontoFK"]);
            txt_SzczegolEdit1.Text = Convert.ToString(dr["Szczegol1"]);
            txt_SzczegolEdit2.Text = Convert.ToString(dr["Szczegol2"]);
            txt_SzczegolEdit3.Text = Convert.ToString(dr["Szczegol3"]);
            txt_SzczegolEdit4.Text = Convert.ToString(dr["Szczegol4"]);

            // A dictionary code of "N" is shown as a blank label. Any other code is shown as it
            // is.
            if (Convert.ToString(dr["Slownik"]) == "N")
            {
                Lab_SlownikPozycje.Text = "";
            }
            else
            {
                Lab_SlownikPozycje.Text = Convert.ToString(dr["Slownik"]);
            }
            Lab_IDFKPozycje.Text = Convert.ToString(dr["IDFKKontrahent"]);

            // An empty Termin, which includes DBNull, defaults the execution date to the current
            // time instead of throwing in Convert.ToDateTime.
            if (dr["Termin"].ToString() == "")
                txt_TerminWykonaniaEdit.Value = DateTime.Now;
            else
                txt_TerminWykonaniaEdit.Value = Convert.ToDateTime(dr["Termin"]);

            // This value is replaced below whenever Operacje has a row with Domyslny = 1. The
            // row's own operation only stays selected when no default operation exists.
            cmb_OperacjePozycje.SelectedValue = Convert.ToInt32(dr["IdOperacji"]);
            txt_KwotaEdit.Value = Convert.ToDecimal(dr["Kwota"]);
            cmb_WalutaPozycje.Text = Convert.ToString(dr["Waluta"]);
            Lab_WprowadzilDniaEdit.Visible = false;
            Lab_ModyfikowalDniaEdit.Visible = false;
            Lab_WyslalDniaEdit.Visible = false;
            Lab_WprowadzilEdit.Visible = false;
            Lab_ModyfikowalEdit.Visible = false;
            Lab_WyslalEdit.Visible = false;

            // If several operations are marked default, the first one returned by Select wins.
            DataRow[] ifound = Ds.Tables["Operacje"].Select("Domyslny = 1");
            if (ifound.Length > 0)
            {
                DataRow nr = ifound[0];
                cmb_OperacjePozycje.SelectedValue = Convert.ToInt32(nr["Id"]);
                nr = null;
            }
            ifound = null;

            // The combo is unbound and cleared before ZaladujDostepneKontoBankoweFirmy refills the
            // table, so the rebind below shows only the fresh rows.
            multiColumnCmbKontoBankowe.DataSource = null;
            multiColumnCmbKontoBankowe.Clear();

            ZaladujDostepneKontoBankoweFirmy();
            multiColumnCmbKontoBankowe.DataSource = Ds.Tables["DostepneKontoBankoweFirmy"].DefaultView;
            multiColumnCmbKontoBankowe.DataMember = "DostepneKontoBankoweFirmy";
            multiColumnCmbKontoBankowe.DisplayMember = "nazwa";
            multiColumnCmbKontoBankowe.ValueMember = "id";

            // The company account is picked in up to three steps, stopping at the first that
            // yields a non-zero id. First the row's KontoFirma is matched, then the account with
            // domyslny = 1, then the first row of the table. For example, an empty KontoFirma with
            // a default account of id 5 gives 5.
            int iKontoFirma = 0;
            if (Convert.ToString(dr["KontoFirma"]) != "")
            {
                // KontoFirma is placed inside the filter's quotes as it is.
                ifound = Ds.Tables["DostepneKontoBankoweFirmy"].Select("konto = '" + Convert.ToString(dr["KontoFirma"]) + "'");
                if (ifound.Length > 0)
                {
                    iKontoFirma = Convert.ToInt32(ifound[0]["id"]);
                }
            }

            if (iKontoFirma == 0)
            {
                ifound = Ds.Tables["DostepneKontoBankoweFirmy"].Select("domyslny = 1");
                if (ifound.Length > 0)
                {
                    iKontoFirma = Convert.ToInt32(ifound[0]["id"]);
                }
            }

            if (iKontoFirma == 0)
            {
                ifound = Ds.Tables["DostepneKontoBankoweFirmy"].Select();
                if (ifound.Length > 0)
                {
                    iKontoFirma = Convert.ToInt32(ifound[0]["id"]);
                }
            }

            // The id is looked up again to read the Bank and Konto columns for the labels. Tag is
            // set to 0 before Value each time the selection is set here.
            if (iKontoFirma > 0)
            {
                ifound = Ds.Tables["DostepneKontoBankoweFirmy"].Select("id=" + iKontoFirma.ToString());
                if (ifound.Length > 0)
                {
                    multiColumnCmbKontoBankowe.Tag = 0;
                    multiColumnCmbKontoBankowe.Value = iKontoFirma;
                    Lab_BankEdit.Text = Convert.ToString(ifound[0]["Bank"]);
                    Lab_KontoEdit.Text = Convert.ToString(ifound[0]["Konto"]);
                }
            }


            // This step runs only when the table has no default account. In that case the id
            // returned by WelvaNex.ZnajdzKontoNalezaceDoTegoSamegoBanku for the beneficiary
            // account replaces the pick above, but only if that id exists in the table.
            ifound = Ds.Tables["DostepneKontoBankoweFirmy"].Select("domyslny = 1");
            if (ifound.Length == 0)
            {
                int idkontofirma;
                idkontofirma = WelvaNex.ZnajdzKontoNalezaceDoTegoSamegoBanku(txt_KontoBenEdit.Text);

                ifound = Ds.Tables["DostepneKontoBankoweFirmy"].Select("id =" + idkontofirma.ToString());
                if (ifound.Length > 0)
                {
                    iKontoFirma = Convert.ToInt32(ifound[0]["id"]);
                    multiColumnCmbKontoBankowe.Tag = 0;
                    multiColumnCmbKontoBankowe.Value = iKontoFirma;
                    Lab_BankEdit.Text = Convert.ToString(ifound[0]["Bank"]);
                    Lab_KontoEdit.Text = Convert.ToString(ifound[0]["Konto"]);
                }
            }

            // The checkbox's final enabled state depends only on whether MPPFLAGS is exactly "1".
            // Every other value sets Enabled to true here, after the MPP block above has run.
            if (dr["MPPFLAGS"].ToString() == "1")
            {
                cb_splitPayment.Checked = true;
                cb_splitPayment.Enabled = false;
            }
            else
            {
                cb_splitPayment.Enabled = true;
            }


            cmd_ZapiszPozycje.Enabled = true;

            // A Kursorek2 is created with IDC_WAIT, and ZerujKursor is called on this form before
            // the method returns.
            Kursorek2 K;
            K = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            K.ZerujKursor(this);
        }

        private void PobierzDanePozycji()
        {
            // The adapter is built from the text sSqlPozycje holds at this moment. Strings are
            // immutable, so later appends to the field do not change this adapter's command.
            SqlDataAdapter sqlPozycje = new SqlDataAdapter(sSqlPozycje, WelvaNex.CurrCnnStr);

            try
            {
                // The old rows are cleared first so that Fill does not add the new result to rows
                // loaded earlier.
                if (Ds.Tables["Pozycje"] != null)
                {
                    Ds.Tables["Pozycje"].Rows.Clear();
                }

                // The permission code selects extra conditions. BRAK excludes dictionaries P and K
                // and Pochodzenie 1. K excludes P and Pochodzenie 1. P excludes K. Any other code
                // adds nothing. The same block is repeated in each FindPozycje method.
                Uprawnienia = DajUprawnieniaRozrachunkiKontrahentPracownik();

                if (Uprawnienia == "BRAK")
                {
                    sSqlPozycje += " and p.Slownik<>'P' and p.Slownik<>'K' and Pochodzenie <> 1 ";
                }
                if (Uprawnienia == "K")
                {
                    sSqlPozycje += " and p.Slownik<>'P' and Pochodzenie <> 1 ";
                }
                if (Uprawnienia == "P")
                {
                    sSqlPozycje += " and p.Slownik<>'K'";
                }

                log.Log("sSqlPozycje 1:" + sSqlPozycje, "", "", "PobierzDanePozycji", 1136);

                sqlPozycje.Fill(Ds, "Pozycje");
                gridEXPozycje.DataSource = Ds;
                gridEXPozycje.DataMember = "Pozycje";

                // With no rows, the summary amount and date are reset. The amount "0,00" is
                // written with a comma as the decimal separator.
                if (Ds.Tables["Pozycje"].Rows.Count < 1)
                {
                    txt_Kwota.Text = "0,00";
                    txt_TerminWykonania.Value = DateTime.Now;
                }
                gridEXPozycje.Refresh();
            }
            catch (Exception ex)
            {
                // A failed fetch logs the query and the exception message, then shows an error
                // box. The grid keeps its previous binding.
                log.Log("sqlPozycje_ :" + sSqlPozycje, "", "", "PobierzDanePozycji", 1152);
                log.Log(ex.Message, "", "", "PobierzDanePozycji", 1153);
                MessageBox.Show("Podczas pobierania listy operacji wystąpiły błędy!", "Przelewy...", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The adapter is disposed in finally, so it is released on both success and
                // failure.
                sqlPozycje.Dispose();
            }
        }

        /// <summary>
        /// Double-clicking a row loads the item whose id is in txt_ID through the string overload
        /// and opens the edit panel read-only, with save off. In ZnacznikiFKF mode the edit button
        /// is also disabled.
        /// </summary>
        private void gridEXPozycje_RowDoubleClick(object sender, RowActionEventArgs e)
        {

            Kursorek2 K;
            K = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            PrzepiszDanePozycji(txt_ID.Text);

            UstawWidocznyPanel(E_Przelacznik.PozycjeEdycja);

            cmd_ZapiszPozycje.Enabled = false;
            if (WelvaNex.TrybyProgramu == WelvaNex.E_TrybyProgramu.ZnacznikiFKF)
            {
                cmd_EdytujPozycje.Enabled = false;
            }
            K.ZerujKursor(this);
            K = null;
        }

        /// <summary>
        /// The button works as a toggle. While its text is "Anuluj", clicking cancels editing by
        /// reloading the item in txt_IDPozycje. Otherwise it returns to the panel stored in
        /// E_LastPanel.
        /// </summary>
        private void cmd_ListaPozycje_Click(object sender, EventArgs e)
        {
            if (cmd_ListaPozycje.Text == "Anuluj")
            {
                PrzepiszDanePozycji(txt_IDPozycje.Text);
                // The ampersand makes "t" the button's keyboard mnemonic.
                cmd_ListaPozycje.Text = "Lis&ta";
                cmd_ZapiszPozycje.Enabled = false;
            }
            else
            {
                if (E_LastPanel == E_Przelacznik.Pozycje)
                {
                    // The list and package paths unlock the record whose id is in txt_IDPozycje,
                    // which must therefore be numeric. The archive path does not unlock.
                    if (txt_ID.Text != "")
                    {
                        WelvaNex.UnLockRecord(ref xCon, 1, Convert.ToInt32(txt_IDPozycje.Text));
                        // The id is read before switching panels, because UstawWidocznyPanel
                        // refills the grid. The row is then found again by id.
                        long idpozycji = Convert.ToInt64(txt_ID.Text);
                        UstawWidocznyPanel(E_Przelacznik.Pozycje); // wywoła też wypełnienie gridPozycji
                        ZaznaczPozycje(idpozycji);
                    }
                    else
                    {
                        UstawWidocznyPanel(E_Przelacznik.Pozycje);
                    }
                }
                if (E_LastPanel == E_Przelacznik.Paczki)
                {
                    WelvaNex.UnLockRecord(ref xCon, 1, Convert.ToInt32(txt_IDPozycje.Text));
                    // GetRow() must return a current row in both package grids. The ids are
                    // captured before the panel switch reloads those grids.
                    long idpaczki = Convert.ToInt64(gridEXPaczki.GetRow().Cells["Id"].Value);
                    long idpaczkipozycje = Convert.ToInt64(gridEXPaczkiPozycje.GetRow().Cells["Id"].Value);
                    UstawWidocznyPanel(E_Przelacznik.Paczki); // wywoła też wypełnienie paczek, gridpaczkipozycji
                    ZaznaczPaczke(idpaczki, idpaczkipozycje);
                }
                if (E_LastPanel == E_Przelacznik.Archiwum)
                {
                    long idpaczki = Convert.ToInt64(gridEXPaczki.GetRow().Cells["Id"].Value);
                    long idpaczkipozycje = Convert.ToInt64(gridEXPaczkiPozycje.GetRow().Cells["Id"].Value);
                    UstawWidocznyPanel(E_Przelacznik.Archiwum); // wywoła też wypełnienie paczek, gridpaczkipozycji
                    ZaznaczPaczke(idpaczki, idpaczkipozycje);
                }
            }
        }


        /// <summary>
        /// Public entry that fills the edit panel from a caller-supplied row and leaves save
        /// enabled. sIdPozycji is not read.
        /// </summary>
        public void PobierzRecordZDr(ref DataRow dr, string sIdPozycji)
        {
            // Przepisuje dane wybranej pozycji

            PrzepiszDanePozycji(ref dr);
            UstawWidocznyPanel(E_Przelacznik.PozycjeEdycja);
            cmd_ZapiszPozycje.Enabled = true;

            // Both Tags are set after PrzepiszDanePozycji, so they hold these values once the
            // panel has been filled.
            txt_KwotaEdit.Tag = WelvaNex.WersjaForte; // do gridEXPozycje_SelectionChanged
            cmb_WalutaPozycje.Tag = false;
            if (WelvaNex.TrybyProgramu == WelvaNex.E_TrybyProgramu.Normalny)
            {
                EnablePozycje(true); // by uwzględnić blokady z DaneDocelowe
            }
            if (WelvaNex.TrybyProgramu == WelvaNex.E_TrybyProgramu.ZnacznikiFKF)
            {
                // Save is enabled again after EnablePozycje(false), so it ends enabled in
                // ZnacznikiFKF mode whatever EnablePozycje changed. The edit button stays off.
                EnablePozycje(false);
                cmd_ZapiszPozycje.Enabled = true;
                cmd_EdytujPozycje.Enabled = false;

            }
        }

        private void ZaznaczPozycje(long i_ID)
        {
            Janus.Windows.GridEX.GridEXColumn ColumnName = gridEXPozycje.RootTable.Columns["Id"];
            // The long id is narrowed to int to match the grid's Id column, and Find selects the
            // matching row.
            gridEXPozycje.Find(ColumnName, Janus.Windows.GridEX.ConditionOperator.Equal, (int)i_ID, -1, 1);
        }

        private void cmd_WyszukajPozycje_Click(object sender, EventArgs e)
        {
            // The point is the button's bottom-left corner in its parent's coordinates. For
            // example, a button at (10, 40) with height 23 gives (10, 63), and the menu opens
            // there over P_PozycjeEdycja.
            System.Drawing.Point PointToClient = new Point(cmd_WyszukajPozycje.Location.X, cmd_WyszukajPozycje.Location.Y + cmd_WyszukajPozycje.Size.Height);
            // Each dictionary menu item is enabled only if the user's permissions include the
            // matching settlement right.
            mnu_SlownikFKPozycje.Items["slownikPracownikowToolStripMenuItem"].Enabled = WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.RozrachunkiZPracownikami, DaneUsera.Uprawnienia, false);
            mnu_SlownikFKPozycje.Items["slownikKontrahentowToolStripMenuItem"].Enabled = WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.RozrachunkiZKontrahentami, DaneUsera.Uprawnienia, false);
            mnu_SlownikFKPozycje.Show(P_PozycjeEdycja, PointToClient);
        }

        /// <summary>
        /// The Find methods only set sSqlPozycje and do not query the database. lId is not used
        /// here.
        /// </summary>
        private void FindPozycjeSql(string sSql, long lId)
        {
            sSqlPozycje = sSql;

            Uprawnienia = DajUprawnieniaRozrachunkiKontrahentPracownik();

            if (Uprawnienia == "BRAK")
            {
                sSqlPozycje += " and p.Slownik<>'P' and p.Slownik<>'K' and Pochodzenie <> 1 ";
            }
            if (Uprawnienia == "K")
            {
                sSqlPozycje += " and p.Slownik<>'P' and Pochodzenie <> 1 ";
            }
            if (Uprawnienia == "P")
            {
                sSqlPozycje += " and p.Slownik<>'K'";
            }
        }

        private void FindPozycjeKontrahent(string sNazwa, long lId)
        {
            // Only rows where (status & 6) = 0 are listed. ZT is bit 256 of status. Style 121 cut
            // to varchar(19) gives dates as yyyy-mm-dd hh:mi:ss. Parentheses always wrap the
            // creator's login, but for the modifier and sender they appear only when the login is
            // not null, tested through the '^^^^' substitute. The name is matched with LIKE
            // against Kontrahent1 and Kontrahent2 joined together. Asterisks become % and quotes
            // are doubled, so "Nowak*" becomes like 'Nowak%'.
            sSqlPozycje = "Select cast((p.status & 256) as bit) as ZT, " + sqlBL + " , p.*,convert(varchar(19), datautworzenia,121 ) as sDataUtworzenia ,convert(varchar(19), dataModyfikacji,121 ) as sDataModyfikacji,convert(varchar(19), dataWyslania,121 ) as sDataWyslania, isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') + ' (' + isnull(u1.login,'') + ')' as sUtworzyl,isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') + case when isnull(u2.login,'^^^^') <> '^^^^' then ' (' else '' end + isnull(u2.login,'') + case when isnull(u2.login,'^^^^') <> '^^^^' then ')' else '' end  as sModyfikowal,isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') + case when isnull(u3.login,'^^^^') <> '^^^^' then ' (' else '' end + isnull(u3.login,'') + case when isnull(u3.login,'^^^^') <> '^^^^' then ')' else '' end  as sWyslal, s.Nazwa as SystemBankowy from tbl_Pozycje p(nolock) left outer join tbl_MapowanieKont k on p.idSystemBankowy = k.id left outer join Tbl_WybraneSystemy s on k.idSystem = s.id left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id left outer join tbl_uzytkownicy u2 on p.Modyfikowal = u2.id left outer join tbl_uzytkownicy u3 on p.Wyslal = u3.id where (p.status & 6) = 0 and (kontrahent1 + kontrahent2) like '" + sNazwa.Replace('*','%').Replace("'", "''") + "'";

            Uprawnienia = DajUprawnieniaRozrachunkiKontrahentPracownik();

            if (Uprawnienia == "BRAK")
            {
                sSqlPozycje += " and p.Slownik<>'P' and p.Slownik<>'K' and Pochodzenie <> 1 ";
            }
            if (Uprawnienia == "K")
            {
                sSqlPozycje += " and p.Slownik<>'P' and Pochodzenie <> 1 ";
            }
            if (Uprawnienia == "P")
            {
                sSqlPozycje += " and p.Slownik<>'K'";
            }
        }

        private void FindPozycjeRachunek(string sNazwa, long lId)

        {
            // An empty sNazwa lists all rows without an account condition. A null sNazwa passes
            // the != "" test and filters on kontoFirma = ''. Unlike the name, currency and creator
            // queries, this one also returns s.KosztPrzelewu.
            if (sNazwa != "") sSqlPozycje = "Select cast((p.status & 256) as bit) as ZT, " + sqlBL + ",  p.*,convert(varchar(19), datautworzenia,121 ) as sDataUtworzenia ,convert(varchar(19), dataModyfikacji,121 ) as sDataModyfikacji,convert(varchar(19), dataWyslania,121 ) as sDataWyslania, isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') + ' (' + isnull(u1.login,'') + ')' as sUtworzyl,isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') + case when isnull(u2.login,'^^^^') <> '^^^^' then ' (' else '' end + isnull(u2.login,'') + case when isnull(u2.login,'^^^^') <> '^^^^' then ')' else '' end  as sModyfikowal,isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') + case when isnull(u3.login,'^^^^') <> '^^^^' then ' (' else '' end + isnull(u3.login,'') + case when isnull(u3.login,'^^^^') <> '^^^^' then ')' else '' end  as sWyslal,s.Nazwa as SystemBankowy, s.KosztPrzelewu   from tbl_Pozycje p(nolock) left outer join tbl_MapowanieKont k on p.idSystemBankowy = k.id left outer join Tbl_WybraneSystemy s on k.idSystem = s.id left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id left outer join tbl_uzytkownicy u2 on p.Modyfikowal = u2.id left outer join tbl_uzytkownicy u3 on p.Wyslal = u3.id where (p.status & 6) = 0 and kontoFirma = '" + (sNazwa ?? "").Replace("'", "''") + "'";
            else
                sSqlPozycje = "Select cast((p.status & 256) as bit) as ZT, " + sqlBL + ",  p.*,convert(varchar(19), datautworzenia,121 ) as sDataUtworzenia ,convert(varchar(19), dataModyfikacji,121 ) as sDataModyfikacji,convert(varchar(19), dataWyslania,121 ) as sDataWyslania, isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') + ' (' + isnull(u1.login,'') + ')' as sUtworzyl,isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') + case when isnull(u2.login,'^^^^') <> '^^^^' then ' (' else '' end + isnull(u2.login,'') + case when isnull(u2.login,'^^^^') <> '^^^^' then ')' else '' end  as sModyfikowal,isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') + case when isnull(u3.login,'^^^^') <> '^^^^' then ' (' else '' end + isnull(u3.login,'') + case when isnull(u3.login,'^^^^') <> '^^^^' then ')' else '' end  as sWyslal,s.Nazwa as SystemBankowy, s.KosztPrzelewu   from tbl_Pozycje p(nolock) left outer join tbl_MapowanieKont k on p.idSystemBankowy = k.id left outer join Tbl_WybraneSystemy s on k.idSystem = s.id left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id left outer join tbl_uzytkownicy u2 on p.Modyfikowal = u2.id left outer join tbl_uzytkownicy u3 on p.Wyslal = u3.id where (p.status & 6) = 0 ";


            Uprawnienia = DajUprawnieniaRozrachunkiKontrahentPracownik();

            if (Uprawnienia == "BRAK")
            {
                sSqlPozycje += " and p.Slownik<>'P' and p.Slownik<>'K' and Pochodzenie <> 1 ";
            }
            if (Uprawnienia == "K")
            {
                sSqlPozycje += " and p.Slownik<>'P' and Pochodzenie <> 1 ";
            }
            if (Uprawnienia == "P")
            {
                sSqlPozycje += " and p.Slownik<>'K'";
            }
        }


        /// <summary>
        /// Szuka pozycji po walucie
        /// </summary>
        /// <param name="sNazwa">Ciąg do wyszukania</param>
        private void FindPozycjeWaluty(string sNazwa, long lId)
        {
            // An empty sNazwa lists every currency. Otherwise Waluta must match exactly, with
            // quotes doubled.
            if (sNazwa != "") sSqlPozycje = "Select cast((p.status & 256) as bit) as ZT, " + sqlBL + ",  p.*,convert(varchar(19), datautworzenia,121 ) as sDataUtworzenia ,convert(varchar(19), dataModyfikacji,121 ) as sDataModyfikacji,convert(varchar(19), dataWyslania,121 ) as sDataWyslania, isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') + ' (' + isnull(u1.login,'') + ')' as sUtworzyl,isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') + case when isnull(u2.login,'^^^^') <> '^^^^' then ' (' else '' end + isnull(u2.login,'') + case when isnull(u2.login,'^^^^') <> '^^^^' then ')' else '' end  as sModyfikowal,isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') + case when isnull(u3.login,'^^^^') <> '^^^^' then ' (' else '' end + isnull(u3.login,'') + case when isnull(u3.login,'^^^^') <> '^^^^' then ')' else '' end  as sWyslal, s.Nazwa as SystemBankowy from tbl_Pozycje p(nolock) left outer join tbl_MapowanieKont k on p.idSystemBankowy = k.id left outer join Tbl_WybraneSystemy s on k.idSystem = s.id left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id left outer join tbl_uzytkownicy u2 on p.Modyfikowal = u2.id left outer join tbl_uzytkownicy u3 on p.Wyslal = u3.id where (p.status & 6) = 0 and Waluta = '" + (sNazwa ?? "").Replace("'", "''") + "'";
            else
                sSqlPozycje = "Select cast((p.status & 256) as bit) as ZT, " + sqlBL + ",  p.*,convert(varchar(19), datautworzenia,121 ) as sDataUtworzenia ,convert(varchar(19), dataModyfikacji,121 ) as sDataModyfikacji,convert(varchar(19), dataWyslania,121 ) as sDataWyslania, isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') + ' (' + isnull(u1.login,'') + ')' as sUtworzyl,isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') + case when isnull(u2.login,'^^^^') <> '^^^^' then ' (' else '' end + isnull(u2.login,'') + case when isnull(u2.login,'^^^^') <> '^^^^' then ')' else '' end  as sModyfikowal,isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') + case when isnull(u3.login,'^^^^') <> '^^^^' then ' (' else '' end + isnull(u3.login,'') + case when isnull(u3.login,'^^^^') <> '^^^^' then ')' else '' end  as sWyslal, s.Nazwa as SystemBankowy from tbl_Pozycje p(nolock) left outer join tbl_MapowanieKont k on p.idSystemBankowy = k.id left outer join Tbl_WybraneSystemy s on k.idSystem = s.id left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id left outer join tbl_uzytkownicy u2 on p.Modyfikowal = u2.id left outer join tbl_uzytkownicy u3 on p.Wyslal = u3.id where (p.status & 6) = 0 ";

            Uprawnienia = DajUprawnieniaRozrachunkiKontrahentPracownik();

            if (Uprawnienia == "BRAK")
            {
                sSqlPozycje += " and p.Slownik<>'P' and p.Slownik<>'K' and Pochodzenie <> 1 ";
            }
            if (Uprawnienia == "K")
            {
                sSqlPozycje += " and p.Slownik<>'P' and Pochodzenie <> 1 ";
            }
            if (Uprawnienia == "P")
            {
                sSqlPozycje += " and p.Slownik<>'K'";
            }
        }

        private void FindPozycjeWprowadzajacy(string sNazwa, long lId)
        {
            // A positive lId limits rows to those created by that user id. Because lId is numeric,
            // it is appended without quotes. Zero or a negative lId lists all rows.
            if (lId > 0)
                sSqlPozycje = "Select cast((p.status & 256) as bit) as ZT, " + sqlBL + ",  p.*,convert(varchar(19), datautworzenia,121 ) as sDataUtworzenia ,convert(varchar(19), dataModyfikacji,121 ) as sDataModyfikacji,convert(varchar(19), dataWyslania,121 ) as sDataWyslania, isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') + ' (' + isnull(u1.login,'') + ')' as sUtworzyl,isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') + case when isnull(u2.login,'^^^^') <> '^^^^' then ' (' else '' end + isnull(u2.login,'') + case when isnull(u2.login,'^^^^') <> '^^^^' then ')' else '' end  as sModyfikowal,isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') + case when isnull(u3.login,'^^^^') <> '^^^^' then ' (' else '' end + isnull(u3.login,'') + case when isnull(u3.login,'^^^^') <> '^^^^' then ')' else '' end  as sWyslal, s.Nazwa as SystemBankowy from tbl_Pozycje p(nolock) left outer join tbl_MapowanieKont k on p.idSystemBankowy = k.id left outer join Tbl_WybraneSystemy s on k.idSystem = s.id left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id left outer join tbl_uzytkownicy u2 on p.Modyfikowal = u2.id left outer join tbl_uzytkownicy u3 on p.Wyslal = u3.id where (p.status & 6) = 0 and p.utworzyl = " + lId;
            else
                sSqlPozycje = "Select cast((p.status & 256) as bit) as ZT, " + sqlBL + ",  p.*,convert(varchar(19), datautworzenia,121 ) as sDataUtworzenia ,convert(varchar(19), dataModyfikacji,121 ) as sDataModyfikacji,convert(varchar(19), dataWyslania,121 ) as sDataWyslania, isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') + ' (' + isnull(u1.login,'') + ')' as sUtworzyl,isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') + case when isnull(u2.login,'^^^^') <> '^^^^' then ' (' else '' end + isnull(u2.login,'') + case when isnull(u2.login,'^^^^') <> '^^^^' then ')' else '' end  as sModyfikowal,isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') + case when isnull(u3.login,'^^^^') <> '^^^^' then ' (' else '' end + isnull(u3.login,'') + case when isnull(u3.login,'^^^^') <> '^^^^' then ')' else '' end  as sWyslal, s.Nazwa as SystemBankowy from tbl_Pozycje p(nolock) left outer join tbl_MapowanieKont k on p.idSystemBankowy = k.id left outer join Tbl_WybraneSystemy s on k.idSystem = s.id left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id left outer join tbl_uzytkownicy u2 on p.Modyfikowal = u2.id left outer join tbl_uzytkownicy u3 on p.Wyslal = u3.id where (p.status & 6) = 0 ";

            Uprawnienia = DajUprawnieniaRozrachunkiKontrahentPracownik();

            if (Uprawnienia == "BRAK")
            {
                sSqlPozycje += " and p.Slownik<>'P' and p.Slownik<>'K' and Pochodzenie <> 1 ";
            }
            if (Uprawnienia == "K")
            {
                sSqlPozycje += " and p.Slownik<>'P' and Pochodzenie <> 1 ";
            }
            if (Uprawnienia == "P")
            {
                sSqlPozycje += " and p.Slownik<>'K'";
            }
        }
    }//form

} // Namespace
