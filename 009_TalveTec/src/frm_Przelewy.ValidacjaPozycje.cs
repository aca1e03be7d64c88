/*
 * Handles deleting, checking and saving transfer items (pozycje) on the transfers form. Deleting
 * the selected items marks their tbl_Pozycje rows inactive in one UPDATE, using a temporary id
 * table on a single open connection, and drops those rows from the local Pozycje table. Saving
 * first runs split-payment checks against VAT data stored for the item, asking the user to confirm
 * any mismatch. It then runs WalidujSplitPayment, ValidacjaPozycje and finally ZapisPozycje, and
 * any of these steps can stop the save. ValidacjaPozycje stops at the first missing field, shows a
 * message and puts focus on that control.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Windows.Forms;

using Janus.Windows.UI;
using Janus.Windows.EditControls;
using Janus.Windows.GridEX;
using Janus.Windows.ExplorerBar;
using Janus.Windows.UI.Dock;

using Janus.Windows.CalendarCombo;

using System.Security.Policy;

using Newtonsoft.Json;

namespace TalveTec
{
    public partial class frm_Przelewy : System.Windows.Forms.Form
    {
        /// <summary>
        /// Removes the grid's current item from the local Pozycje table after the user confirms,
        /// then passes a zero maxId by reference to the ZapisPozycje overload.
        /// </summary>
        private void UsunPozycjeOld()
        {
            if (Ds.Tables["Pozycje"].Rows.Count < 1) return;
            String id = "0";
            id = Convert.ToString(gridEXPozycje.GetValue("Id"));
            if (MessageBox.Show("Wykonanie operacji spowoduje usunięcie przelewu z listy, jest to operacja nieodwracalna, czy kontynuować?", "Uwaga...", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) return;
            Cursor.Current = Cursors.WaitCursor;
            // The filter is built from the grid's Id value, so an Id of 15 gives "Id = 15".
            DataRow[] dr = Ds.Tables["Pozycje"].Select("Id = " + id);
            if (dr != null)
            {
                // Delete only marks the row as Deleted, so the save that follows still sees the
                // change.
                dr[0].Delete();
            }
            Int64 maxId = 0;
            ZapisPozycje(ref maxId);
        }


        /// <summary>
        /// Soft-deletes every selected grid row. Returns false only when nothing is selected or the
        /// user declines the warning.
        /// </summary>
        private bool UsunPozycje()
        {
            if (gridEXPozycje.SelectedItems.Count < 1) return false;
            if (MessageBox.Show("Wykonanie operacji spowoduje usunięcie przelewu z listy, jest to operacja nieodwracalna, czy kontynuować?", "Uwaga...", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
                return false;
            }
            // Repaints this form and the PanelSterownia window before the wait cursor and database
            // work start.
            Refresh();
            (WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia)).Refresh();
            ArrayList toDel = new ArrayList();
            // The wait cursor is reset in the finally block, so it is cleared on both success and
            // failure.
            Kursorek2 kursorek = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            GridEXSelectedItemCollection coll = gridEXPozycje.SelectedItems;
            SqlConnection conn = new SqlConnection(WelvaNex.CurrCnnStr);
            try
            {
                conn.Open();
                // #sm is a session-scoped temporary table, so every command below must run on this
                // same open connection. It collects the ids so that a single UPDATE can cover them
                // all.
                string sqlStr = "create table #sm (id int not null default 0)";
                SqlCommand sqlCmd = new SqlCommand(sqlStr, conn);
                sqlCmd.ExecuteNonQuery();
                foreach (GridEXSelectedItem row in coll)
                {
                    GridEXRow item = row.GetRow();
                    // Each id goes both into toDel, for the local removal, and into #sm, for the
                    // database update.
                    long Id = Convert.ToInt64(item.Cells["Id"].Value);
                    toDel.Add(Id);
                    sqlCmd.CommandText = "insert into #sm (id) values (" + Id.ToString() + ")";
                    sqlCmd.ExecuteNonQuery();
                }
                foreach (var it in toDel)
                {
                    DataRow[] dr = this.Ds.Tables["Pozycje"].Select("id = " + it.ToString());
                    // Ids with no matching local row are skipped.
                    if (dr.Length <= 0) continue;
                    dr[0].Delete();
                }
                // Accepting the deletions drops those rows from the DataTable for good, so no
                // pending deletion is left in it. The database side is handled by the UPDATE
                // below.
                this.Ds.Tables["Pozycje"].AcceptChanges();

                sqlCmd.CommandType = CommandType.Text;
                // (status - (status & 2) + 2) sets the 2 bit and keeps the others. For example, 5
                // becomes 5 - 0 + 2 = 7, and 6 stays 6 - 2 + 2 = 6.
                sqlCmd.CommandText = "UPDATE tbl_Pozycje set akt = 0,Usunal=" + DaneUsera.Id + ", DataUsuniecia=getdate(),status = (status - (status & 2) + 2 ) WHERE Id in (select * from #sm);";
                sqlCmd.ExecuteNonQuery();
                sqlCmd.CommandText = "drop table #sm";

                sqlCmd.ExecuteNonQuery();
                sqlCmd.Dispose();

                // When no items remain, the amount is reset to "0,00" and the execution date to
                // now.
                if (Ds.Tables["Pozycje"].Rows.Count < 1)
                {
                    txt_Kwota.Text = "0,00";
                    txt_TerminWykonania.Value = System.DateTime.Now;
                    //ustaw kwotę i termin
                }
            }
            catch
            {
                // The cursor is reset before the error box is shown. The finally block resets it
                // again.
                kursorek.ZerujKursor(this);
                MessageBox.Show("Usuwanie pozycji przelewów nie powiódło się!", "Usuwanie pozycji przelewów...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                kursorek.ZerujKursor(this);
                kursorek = null;
                conn.Close();
                conn.Dispose();
            }
            return true;
        }



        /// <summary>
        /// With split payment checked, the entered VAT is compared with the stored cap and with the
        /// FK-derived VAT. The item is saved only if every check passes. After a successful save,
        /// the save button is disabled.
        /// </summary>
        private void cmd_ZapiszPozycje_Click(object sender, System.EventArgs e)
        {
            if (cb_splitPayment.Checked)
            {
                // Doubling single quotes lets the id sit inside the SQL string literal.
                string idPozycji = txt_IDPozycje.Text.Replace("'", "''");

                // MaxVat read from the order's row caps the VAT; with no such row (a new order)
                // DajWartosc returns the text "NULL" and MaxVAT is cleared.
                if (WelvaNex.DajWartosc("Select MaxVat from tbl_pozycje where id = '" + idPozycji + "'") != "NULL")
                    MaxVAT = WelvaNex.DajWartosc("Select round( MaxVat,2) from tbl_pozycje where id = '" + idPozycji + "'");
                else
                    MaxVAT = "";

                // The stored proportion is used only when it is neither "NULL" nor empty.
                // Otherwise ProporcjaVAT keeps its current value, and the fallback below applies
                // if that is empty.
                if (WelvaNex.DajWartosc("Select ProporcjaVAT from tbl_pozycje where id = '" + idPozycji + "'") != "NULL" &&
                    WelvaNex.DajWartosc("Select ProporcjaVAT from tbl_pozycje where id = '" + idPozycji + "'") != "")
                    ProporcjaVAT = WelvaNex.DajWartosc("Select ProporcjaVAT from tbl_pozycje where id = '" + idPozycji + "'");

                // Default proportion used when no proportion is known.
                if (ProporcjaVAT == "" || ProporcjaVAT == null)
                    ProporcjaVAT = "0,18699186991869921";
                ProporcjaVAT = ProporcjaVAT.Replace(".", ",");

                if (MaxVAT == "" || MaxVAT == null)
                    MaxVAT = "0";

                // A zero cap is replaced by proportion × amount, rounded to cents. For example,
                // 0,2 × 1000 gives a cap of 200.
                if (Convert.ToDouble(MaxVAT) == 0)
                {
                    MaxVAT = (Math.Round(Convert.ToDouble(ProporcjaVAT) * Convert.ToDouble(txt_KwotaEdit.Text), 2)).ToString();
                }
                // "#.00" forces two decimals, so 200 becomes "200,00". A value below one loses its
                // leading zero, as in ",50", which still parses.
                MaxVAT = string.Format("{0:#.00}", Convert.ToDecimal(MaxVAT));
                // A VAT above a nonzero cap needs confirmation. Answering No aborts the save.
                if (Convert.ToDouble(txt_Vat.Text) > Convert.ToDouble(MaxVAT) && Convert.ToDouble(MaxVAT) != 0)
                {
                    if (MessageBox.Show("Kwota, Vat przewyższa kwotę Vat całego rozrachunku z FK, czy kontynuować mimo to?", "Split Payment", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Asterisk).ToString() == "No")
                        return;
                }

                double vatFK = Math.Round(Convert.ToDouble(txt_KwotaEdit.Text) * Convert.ToDouble(ProporcjaVAT), 2);

                bool tylko_vat = false;

                // The item's statuses are shown in lbl_status. A "tylko vat" status skips the FK
                // mismatch prompt; any other status re-enables the amount field.
                List<String> statusy = WelvaNex.DajStatusyPozycji(txt_IDPozycje.Text);
                lbl_status.Text = string.Join(", ", statusy);

                if (statusy.Contains("tylko vat"))
                {
                    tylko_vat = true;
                }
                else
                {
                    txt_KwotaEdit.Enabled = true;
                }

                // Both values are rounded to whole units before being compared. So 187,40 and
                // 187,20 both become 187 and raise no prompt, while 187,40 against 187,60 (187 vs
                // 188) does prompt.
                if (Math.Round(vatFK).ToString("########0.00") != Math.Round(Convert.ToDouble(txt_Vat.Text)).ToString("########0.00") && !tylko_vat)
                {
                    if (MessageBox.Show("Kwota Vat jest niezgodna z kwotą z rejestru FK (" + vatFK.ToString() + "), czy kontynuować mimo to", "Split Payment", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Asterisk).ToString() == "No")
                        return;
                }


            }

            // This check runs whether or not split payment is checked. Each step that returns
            // false stops the save before ZapisPozycje.
            if (!WalidujSplitPayment(txt_Vat.Text, txt_KwotaEdit.Text, cmb_WalutaPozycje.Text, txt_NipBeneficjenta.Text)) return;

            if (!ValidacjaPozycje()) return;
            if (!ZapisPozycje(txt_IDPozycje.Text)) return;
            cmd_ZapiszPozycje.Enabled = false;
            // The ampersand makes "t" the button's keyboard mnemonic.
            cmd_ListaPozycje.Text = "Lis&ta";
        }



        /// <summary>
        /// Runs the checks in a fixed order and returns false at the first failure. Along the way
        /// it may fill in the bank name or open the beneficiary search.
        /// </summary>
        private bool ValidacjaPozycje()
        {
            if (txt_FirmaEdit1.Text == "")
            {
                MessageBox.Show("Nie wypełnione pole Firma", "Sprawdzanie prawidłowości pozycji...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txt_FirmaEdit1.Select();
                return false;
            }
            if (txt_FirmaEdit3.Text == "")
            {
                MessageBox.Show("Nie wypełnione pole Ulica", "Sprawdzanie prawidłowości pozycji...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txt_FirmaEdit3.Select();
                return false;
            }
            if (txt_FirmaEdit4.Text == "")
            {
                MessageBox.Show("Nie wypełnione pole Miasto", "Sprawdzanie prawidłowości pozycji...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txt_FirmaEdit4.Select();
                return false;
            }
            Object rr;
            try
            {
                // The bank system is checked only when an account row is selected, and cell 4 of
                // that row must be at least 1. A conversion error is reported, but validation then
                // continues.
                if (multiColumnCmbKontoBankowe.DropDownList.SelectedItems.Count > 0)
                {
                    rr = Convert.ToInt32(multiColumnCmbKontoBankowe.DropDownList.GetRow(multiColumnCmbKontoBankowe.DropDownList.SelectedItems[0].Position).Cells[4].Text);
                    if (Convert.ToInt32(rr) < 1)
                    {
                        MessageBox.Show("Nie wybrany system bankowy", "Sprawdzanie prawidłowości pozycji...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        multiColumnCmbKontoBankowe.Select();
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Błąd przy pobieraniu konta bankowego: \n" + ex.Message);
            }
            // Convert.ToInt32 turns a null SelectedValue into 0, so having no operation selected
            // fails this check.
            rr = cmb_OperacjePozycje.SelectedValue;
            if (Convert.ToInt32(rr) < 1)
            {
                MessageBox.Show("Nie wybrany typ operacji dla przelewu", "Sprawdzanie prawidłowości pozycji...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                cmb_OperacjePozycje.Select();
                return false;
            }
            bool tylko_vat = false;
            List<String> statusy = WelvaNex.DajStatusyPozycji(txt_IDPozycje.Text);
            // A "tylko vat" item may have a zero amount.
            if (statusy.Contains("tylko vat")) tylko_vat = true;

            if (Convert.ToDecimal(txt_KwotaEdit.Value) <= decimal.Zero && !tylko_vat)
            {
                MessageBox.Show("Niewłaściwa kwota przelewu", "Sprawdzanie prawidłowości pozycji...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txt_KwotaEdit.Select();
                return false;
            }
            if (cmb_WalutaPozycje.Text == "")
            {
                MessageBox.Show("Nie wybrana waluta przelewu", "Sprawdzanie prawidłowości pozycji...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                cmb_WalutaPozycje.Select();
                return false;
            }
            if (txt_BeneficjentEdit1.Text == "")
            {
                MessageBox.Show("Nie wypełnione pole Nazwa Beneficjenta", "Sprawdzanie prawidłowości pozycji...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txt_BeneficjentEdit1.Select();
                return false;
            }
            if (txt_BeneficjentEdit3.Text == "")
            {
                MessageBox.Show("Nie wypełnione pole Ulica Beneficjenta", "Sprawdzanie prawidłowości pozycji...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txt_BeneficjentEdit3.Select();
                return false;
            }
            if (txt_BeneficjentEdit4.Text == "")
            {
                MessageBox.Show("Nie wypełnione pole Miasto Beneficjenta", "Sprawdzanie prawidłowości pozycji...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txt_BeneficjentEdit4.Select();
                return false;
            }
            if (txt_KontoBenEdit.Text == "")
            {
                MessageBox.Show("Nie wypełnione pole Konto Beneficjenta", "Sprawdzanie prawidłowości pozycji...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txt_KontoBenEdit.Select();
                return false;
            }
            if (cmb_WalutaPozycje.Text == "PLN")
            {
                // PLN accounts must have at least 20 characters.
                if (txt_KontoBenEdit.Text.Length < 20)
                {
                    MessageBox.Show("Pole Konto Beneficjenta zawiera zbyt krótki numer konta", "Sprawdzanie prawidłowości pozycji...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    txt_KontoBenEdit.Select();
                    return false;
                }
            }


            if (txt_BankBenEdit.Text == "")
            {
                // An empty bank name is filled with a placeholder instead of being rejected. This
                // happens even if a later check fails.
                txt_BankBenEdit.Text = "Nieznany bank beneficjenta";
            }
            // A dictionary label set while the FK id is "0" reopens the beneficiary search so the
            // user can pick again.
            if (Lab_SlownikPozycje.Text != "" && Lab_IDFKPozycje.Text == "0")
            {
                MessageBox.Show("Błędnie zdefiniowany identyfikator słownika Beneficjenta", "Sprawdzanie prawidłowości pozycji...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                cmd_WyszukajPozycje_Click(cmd_WyszukajPozycje, new System.EventArgs());
                return false;
            }


            // Transfers in any currency other than PLN need a SWIFT code.
            if (cmb_WalutaPozycje.Text != "PLN" && txt_SWIFTEdit.Text == "")
            {
                MessageBox.Show("Nie wypełnione pole SWIFT dla banku Beneficjenta", "Sprawdzanie prawidłowości pozycji...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txt_SWIFTEdit.Select();
                return false;
            }


            // All four detail fields are tested. If every one is empty, only a warning is shown
            // and validation still succeeds.
            if (txt_SzczegolEdit1.Text == "" & txt_SzczegolEdit2.Text == "" & txt_SzczegolEdit3.Text == "" & txt_SzczegolEdit4.Text == "")
            {
                MessageBox.Show("Nie wypełnione żadne z pól szczegółów płatności", "Sprawdzanie prawidłowości pozycji...", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txt_SzczegolEdit1.Select();
            };
            return true;
        }

    }
}
