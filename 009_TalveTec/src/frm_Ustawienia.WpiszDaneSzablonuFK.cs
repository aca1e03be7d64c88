/*
 * Loads one booking template row from the in-memory "SzablonyFK" table into the detail panel,
 * tracks edits to it, and checks it before saving. A double-click on a grid cell takes that row's
 * Id, switches to the detail panel and fills the controls. Edit events enable saving and relabel
 * the list button "Anuluj". That button's caption acts as the mode flag read by
 * cmd_ListaSzablonFK_Click. Lab_IdSzablonFK.Text holds the Id of the loaded template, so
 * cancelling and saving both work from it. Saving runs validation first and stops at the first
 * failed check.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TalveTec;
using Janus.Windows.GridEX;

namespace TalveTec
{
    public partial class frm_Ustawienia
    {
        /// <summary>
        /// Fills every detail control from the template whose Id is given, or resets them to a
        /// blank new-template state when no row matches. It ends by leaving the form unedited.
        /// </summary>
        private void WpiszDaneSzablonuFK(string s_IdSzablonFK)
        {
            // An empty Id would make the filter read "Id = ", which DataTable.Select rejects as a
            // syntax error. "0" keeps the filter valid and, unless some row has Id 0, leads to the
            // reset branch.
            if (s_IdSzablonFK == "") s_IdSzablonFK = "0";
            string[] row_wart;
            // The filter is built by concatenation, so the Id must be numeric text. Only the first
            // matching row is used below.
            DataRow[] row = Ds.Tables["SzablonyFK"].Select("Id = " + s_IdSzablonFK);
            if (row.Length != 0)
            {
                Lab_IdSzablonFK.Text = row[0]["Id"].ToString();
                txt_NazwaSzablonFK.Text = row[0]["Nazwa"].ToString();

                // Each account column stores "account?flag?number" split on '?': part 0 goes to
                // the combo, part 1 (0 or nonzero, via Int16) to the checkbox, and part 2 to the
                // text box. For example, "201?1?14" gives combo "201", checked, text "14". Once a
                // '?' is present, the value is expected to carry all three parts.
                row_wart = row[0]["WplKontoWn"].ToString().Split("?".ToCharArray());
                cmb_WplWnSzablonFK.Text = row_wart[0];
                if (row_wart.Length > 1)
                {
                    txt_PWnTr.Text = row_wart[2];
                    chk_PWnTr.Checked = Convert.ToBoolean(Convert.ToInt16(row_wart[1]));
                }
                else
                {
                    // A value with no '?' is a plain account, so the checkbox is cleared and the
                    // number falls back to "14".
                    txt_PWnTr.Text = "14";
                    chk_PWnTr.Checked = Convert.ToBoolean(0);
                }

                // Credit side of the same operation, stored in the same three-part format.
                row_wart = row[0]["WplKontoMa"].ToString().Split("?".ToCharArray());
                cmb_WplMaSzablonFK.Text = row_wart[0];
                if (row_wart.Length > 1)
                {
                    txt_PMaTr.Text = row_wart[2];
                    chk_PMaTr.Checked = Convert.ToBoolean(Convert.ToInt16(row_wart[1]));
                }
                else
                {
                    txt_PMaTr.Text = "14";
                    chk_PMaTr.Checked = Convert.ToBoolean(0);
                }

                // Debit and credit accounts for the payout operation follow, in the same format.
                row_wart = row[0]["WyplKontoWn"].ToString().Split("?".ToCharArray());
                cmb_ZaplWnSzablonFK.Text = row_wart[0];
                if (row_wart.Length > 1)
                {
                    txt_RWnTr.Text = row_wart[2];
                    chk_RWnTr.Checked = Convert.ToBoolean(Convert.ToInt16(row_wart[1]));
                }
                else
                {
                    txt_RWnTr.Text = "14";
                    chk_RWnTr.Checked = Convert.ToBoolean(0);
                }

                row_wart = row[0]["WyplKontoMa"].ToString().Split("?".ToCharArray());
                cmb_ZaplMaSzablonFK.Text = row_wart[0];
                if (row_wart.Length > 1)
                {
                    txt_RMaTr.Text = row_wart[2];
                    chk_RMaTr.Checked = Convert.ToBoolean(Convert.ToInt16(row_wart[1]));
                }
                else
                {
                    txt_RMaTr.Text = "14";
                    chk_RMaTr.Checked = Convert.ToBoolean(0);
                }

                // Accounts for the first parallel posting, still in the three-part format.
                row_wart = row[0]["KsiegowanieRownolegleWn"].ToString().Split("?".ToCharArray());
                cmb_WnSzablonFK.Text = row_wart[0];
                if (row_wart.Length > 1)
                {
                    txt_WnTrR.Text = row_wart[2];
                    chk_WnTrR.Checked = Convert.ToBoolean(Convert.ToInt16(row_wart[1]));
                }
                else
                {
                    txt_WnTrR.Text = "14";
                    chk_WnTrR.Checked = Convert.ToBoolean(0);
                }

                row_wart = row[0]["KsiegowanieRownolegleMa"].ToString().Split("?".ToCharArray());
                cmb_MaSzablonFK.Text = row_wart[0];
                if (row_wart.Length > 1)
                {
                    txt_MaTrR.Text = row_wart[2];
                    chk_MaTrR.Checked = Convert.ToBoolean(Convert.ToInt16(row_wart[1]));
                }
                else
                {
                    txt_MaTrR.Text = "14";
                    chk_MaTrR.Checked = Convert.ToBoolean(0);
                }

                // The flag column is converted directly, so it must hold a value Convert.ToBoolean
                // accepts.
                chk_RownolegleSzablonFK.Checked = Convert.ToBoolean(row[0]["KsiegowanieRownolegle"]);

                //dodatkowe księgowania
                row_wart = row[0]["KsiegowanieRownolegleWn2"].ToString().Split("?".ToCharArray());
                cmb_Wn2SzablonFK.Text = row_wart[0];
                if (row_wart.Length > 1)
                {
                    txt_Wn2TrR.Text = row_wart[2];
                    chk_Wn2TrR.Checked = Convert.ToBoolean(Convert.ToInt16(row_wart[1]));
                }
                else
                {
                    txt_Wn2TrR.Text = "14";
                    chk_Wn2TrR.Checked = Convert.ToBoolean(0);
                }

                row_wart = row[0]["KsiegowanieRownolegleMa2"].ToString().Split("?".ToCharArray());
                cmb_Ma2SzablonFK.Text = row_wart[0];
                if (row_wart.Length > 1)
                {
                    txt_Ma2TrR.Text = row_wart[2];
                    chk_Ma2TrR.Checked = Convert.ToBoolean(Convert.ToInt16(row_wart[1]));
                }
                else
                {
                    txt_Ma2TrR.Text = "14";
                    chk_Ma2TrR.Checked = Convert.ToBoolean(0);
                }

                chk_Rownolegle2SzablonFK.Checked = Convert.ToBoolean(row[0]["KsiegowanieRownolegle2"]);

                chk_RegulaSzablonFK.Checked = Convert.ToBoolean(row[0]["KsiegowanieRegula"]);

                // The second parallel-posting checkbox is shown only when the first parallel
                // posting is on. That is why this line runs after both flags are loaded.
                chk_Rownolegle2SzablonFK.Visible = chk_RownolegleSzablonFK.Checked;

                chk_SzKNaMinus.Checked = Convert.ToBoolean(row[0]["Minus"]);

                txt_FragmentKontaRegulaSzablonFK.Text = row[0]["FragmentKontaRegula"].ToString();
                txt_FragmentKontaOdSzablonFK.Text = row[0]["FragmentKontaOd"].ToString();
                txt_FragmentKontaDoSzablonFK.Text = row[0]["FragmentKontaDo"].ToString();
                // The boxed Int16 is compared with the combo's item values to choose the selected
                // item.
                cmb_znacznik.SelectedValue = Convert.ToInt16(row[0]["znacznik"]);
            }
            else
            {
                // Reset state for a new template. The Id label is emptied, so validation and
                // cancel later treat it as "0". The rule-range fields get "0" and every number
                // field gets the same "14" default used above.
                Lab_IdSzablonFK.Text = "";
                txt_NazwaSzablonFK.Text = "";
                cmb_WplWnSzablonFK.Text = "";
                cmb_WplMaSzablonFK.Text = "";
                cmb_ZaplWnSzablonFK.Text = "";
                cmb_ZaplMaSzablonFK.Text = "";
                cmb_WnSzablonFK.Text = "";
                cmb_MaSzablonFK.Text = "";
                chk_RownolegleSzablonFK.Checked = false;
                chk_RegulaSzablonFK.Checked = false;
                chk_SzKNaMinus.Checked = false;
                txt_FragmentKontaRegulaSzablonFK.Text = "";
                txt_FragmentKontaOdSzablonFK.Text = "0";
                txt_FragmentKontaDoSzablonFK.Text = "0";
                chk_PWnTr.Checked = false;
                chk_PMaTr.Checked = false;
                chk_RWnTr.Checked = false;
                chk_RMaTr.Checked = false;
                chk_WnTrR.Checked = false;
                chk_MaTrR.Checked = false;
                txt_PWnTr.Text = "14";
                txt_PMaTr.Text = "14";
                txt_RWnTr.Text = "14";
                txt_RMaTr.Text = "14";
                txt_WnTrR.Text = "14";
                txt_MaTrR.Text = "14";
                cmb_Wn2SzablonFK.Text = "";
                cmb_Ma2SzablonFK.Text = "";
                chk_Rownolegle2SzablonFK.Checked = false;
                // Hidden here to match the rule at the end of the found-row branch, since the
                // first parallel flag was just cleared.
                chk_Rownolegle2SzablonFK.Visible = false;
                chk_Wn2TrR.Checked = false;
                chk_Ma2TrR.Checked = false;
                txt_Wn2TrR.Text = "14";
                txt_Ma2TrR.Text = "14";
                // -1 leaves the marker combo with no selection.
                cmb_znacznik.SelectedIndex = -1;
            }
            row = null;
            // These steps run after the controls are filled. The form then ends with focus on the
            // name, save disabled and the list button captioned "Lista", which
            // cmd_ListaSzablonFK_Click reads as not-edited.
            txt_NazwaSzablonFK.Select();
            cmd_ZapiszSzablonFK.Enabled = false;
            cmd_ListaSzablonFK.Text = "Lista";
            P_SzablonyKontFKSzczegol.Refresh();
        }

        /// <summary>
        /// Opens the detail panel for the grid row that was double-clicked.
        /// </summary>
        private void gridEX4_DoubleClick(object sender, EventArgs e)
        {
            WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.SystemyBankowe, DaneUsera.Uprawnienia, true);
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            string s_Id = "0";

            System.Drawing.Point point;
            point = new System.Drawing.Point();
            // The Win32 cursor position is in screen coordinates. It is converted to the grid's
            // client coordinates so HitTest can tell whether the click hit a cell, and not a
            // header or empty space.
            GetCursorPos(ref point);
            ScreenToClient(gridEX4.Handle, ref point);
            GridArea gridarea = gridEX4.HitTest(point.X, point.Y);


            // Only a double-click on a cell opens a template. Elsewhere the handler just restores
            // the cursor.
            if (gridarea == GridArea.Cell)
            {
                // GetValue reads the Id column of the grid's current row.
                s_Id = Convert.ToString(gridEX4.GetValue("Id"));

                // The list is disabled and the detail panel shown before filling, so the panel
                // opens already showing that template.
                EnableSzablonyFK(false);
                UstawWidocznyPanel(frm_Ustawienia.E_Panel.SzablonyFKSzczegol);
                WpiszDaneSzablonuFK(s_Id);
            }

            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Change handler for the detail controls. Any edit enables saving and turns the list
        /// button into a cancel button.
        /// </summary>
        private void ZmianaDanychSzablonFK(object sender, EventArgs e)
        {
            cmd_ZapiszSzablonFK.Enabled = true;
            cmd_ListaSzablonFK.Text = "Anuluj";
            // The marker combo is usable only when at least one of the four transfer checkboxes is
            // checked and chk_RMaTr is enabled. For example, with only chk_PWnTr checked and
            // chk_RMaTr enabled, it is enabled. If chk_RMaTr is disabled, it stays disabled
            // whatever is checked.
            if ((chk_PWnTr.Checked || chk_PMaTr.Checked || chk_RWnTr.Checked || chk_RMaTr.Checked) && chk_RMaTr.Enabled)
                cmb_znacznik.Enabled = true;
            else
                cmb_znacznik.Enabled = false;
        }

        private void cmd_ListaSzablonFK_Click(object sender, EventArgs e)
        {
            // The caption is the mode. "Anuluj" means there are unsaved edits. They are dropped by
            // reloading the template from the stored Id, or by resetting if that Id is empty.
            if (cmd_ListaSzablonFK.Text == "Anuluj")
            {
                cmd_ListaSzablonFK.Text = "Lista";
                cmd_ZapiszSzablonFK.Enabled = false;
                WpiszDaneSzablonuFK(Lab_IdSzablonFK.Text);
            }
            else
            {
                // In list mode the detail panel is set first and then the list panel, leaving the
                // list visible.
                UstawWidocznyPanel(frm_Ustawienia.E_Panel.SzablonyFKSzczegol);
                UstawWidocznyPanel(frm_Ustawienia.E_Panel.SzablonyFK);
            }
        }

        /// <summary>
        /// Saves only when validation and the write both succeed. Either failure returns with the
        /// form still in edited mode.
        /// </summary>
        private void cmd_ZapiszSzablonFK_Click(object sender, EventArgs e)
        {
            if (!ValidacjaSzablonFK(Lab_IdSzablonFK.Text)) return;
            if (!ZapisSzablonFK(Lab_IdSzablonFK.Text)) return;
            cmd_ZapiszSzablonFK.Enabled = false;
            cmd_ListaSzablonFK.Text = "Lista";
            // After a save the form returns to the unedited state, and the available operations
            // are reloaded so they pick up the saved template.
            ZaladujDostepneOperacje();
        }

        /// <summary>
        /// Returns false at the first failed check, after showing a message and focusing the
        /// offending control. Returns true only when every check passes.
        /// </summary>
        private bool ValidacjaSzablonFK(string s_IdSzablonFK)
        {
            if (txt_NazwaSzablonFK.Text == "")
            {
                MessageBox.Show("Nie wypełnione pole Nazwa!", "Zapis szablonu księgowań...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txt_NazwaSzablonFK.Select();
                return false;
            }
            else
            {
                // Same empty-to-"0" substitution as in loading, so the filter stays valid for a
                // template that has never been saved.
                if (s_IdSzablonFK == "") s_IdSzablonFK = "0";
                // Looks for another active template with the same name, excluding the one being
                // edited. Single quotes are doubled so a name like O'Neil stays inside the
                // filter's string literal.
                DataRow[] dr = Ds.Tables["SzablonyFK"].Select("Akt = 1 and Id <> " + s_IdSzablonFK + " and nazwa = '" + txt_NazwaSzablonFK.Text.Replace("'", "''") + "'");
                if (dr.Length != 0)
                {
                    MessageBox.Show("Istnieje już szablon księgowań o nazwie " + txt_NazwaSzablonFK.Text + "!\nProszę wprowadzić inną!", "Zapis szablonu księgowań...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    dr = null;
                    txt_NazwaSzablonFK.Select();
                    return false;
                }
                else if (cmb_WplWnSzablonFK.Text != "" && cmb_WplMaSzablonFK.Text == "")
                {
                    MessageBox.Show("Nie wypełnione pole konta FK!", "Zapis szablonu księgowań...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    cmb_WplWnSzablonFK.Select();
                    return false;
                }
                else if (cmb_WplWnSzablonFK.Text == "" && cmb_WplMaSzablonFK.Text != "")
                {
                    MessageBox.Show("Nie wypełnione pole konta FK!", "Zapis szablonu księgowań...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    cmb_WplMaSzablonFK.Select();
                    return false;
                }
                else if (cmb_ZaplWnSzablonFK.Text != "" && cmb_ZaplMaSzablonFK.Text == "")
                {
                    MessageBox.Show("Nie wypełnione pole konta FK!", "Zapis szablonu księgowań...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    cmb_ZaplMaSzablonFK.Select();
                    return false;
                }
                else if (cmb_ZaplWnSzablonFK.Text == "" && cmb_ZaplMaSzablonFK.Text != "")
                {
                    MessageBox.Show("Nie wypełnione pole konta FK!", "Zapis szablonu księgowań...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    cmb_ZaplWnSzablonFK.Select();
                    return false;
                }
                else if (cmb_ZaplWnSzablonFK.Text == "" && cmb_ZaplMaSzablonFK.Text == "" && cmb_WplWnSzablonFK.Text == "" && cmb_WplMaSzablonFK.Text == "")
                {
                    MessageBox.Show("Nie wypełnione pola kont FK!", "Zapis szablonu księgowań...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    cmb_WplWnSzablonFK.Select();
                    return false;
                }
                else
                {
                    // The account rule needs an 11-character pattern and a character range. The
                    // range starts at 13–25, ends at 14–26, and its end must be greater than its
                    // start. For example, 13–14 passes, but 20–20 fails the last check.
                    if (chk_RegulaSzablonFK.Checked)
                    {
                        if (!(txt_FragmentKontaRegulaSzablonFK.Text.Length == 11))
                        {
                            MessageBox.Show("Ilość znaków w regule konta firmy jest różna od 11.!", "Zapis szablonu księgowań...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            txt_FragmentKontaRegulaSzablonFK.Select();
                            return false;
                        }

                        // An empty or "0" value is caught here before the numeric conversion and
                        // range test below.
                        if (txt_FragmentKontaOdSzablonFK.Text == "" || txt_FragmentKontaOdSzablonFK.Text == "0")
                        {
                            MessageBox.Show("Niepoprawna definicja pierwszego znaku dla reguły konta. ", "Zapis szablonu księgowań...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            txt_FragmentKontaOdSzablonFK.Select();
                            return false;
                        }

                        if ((Convert.ToInt16(txt_FragmentKontaOdSzablonFK.Text) < 13) || Convert.ToInt16(txt_FragmentKontaOdSzablonFK.Text) > 25)
                        {
                            MessageBox.Show("Niepoprawna definicja pierwszego znaku dla reguły konta (13-25). ", "Zapis szablonu księgowań...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            txt_FragmentKontaOdSzablonFK.Select();
                            return false;
                        }

                        if (txt_FragmentKontaDoSzablonFK.Text == "" || txt_FragmentKontaDoSzablonFK.Text == "0")
                        {
                            MessageBox.Show("Niepoprawna definicja ostatniego znaku dla reguły konta. ", "Zapis szablonu księgowań...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            txt_FragmentKontaDoSzablonFK.Select();
                            return false;
                        }

                        if (Convert.ToInt16(txt_FragmentKontaDoSzablonFK.Text) < 14 || Convert.ToInt16(txt_FragmentKontaDoSzablonFK.Text) > 26)
                        {
                            MessageBox.Show("Niepoprawna definicja ostatniego znaku dla reguły konta (14-26). ", "Zapis szablonu księgowań...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            txt_FragmentKontaDoSzablonFK.Select();
                            return false;
                        }

                        if (!(Convert.ToInt16(txt_FragmentKontaDoSzablonFK.Text) > Convert.ToInt16(txt_FragmentKontaOdSzablonFK.Text)))
                        {
                            MessageBox.Show("Niepoprawna definicja przedziału znaków dla reguły konta. ", "Zapis szablonu księgowań...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            txt_FragmentKontaDoSzablonFK.Select();
                            return false;
                        }
                    }

                    // When the first parallel posting is on, both of its accounts are required.
                    if (chk_RownolegleSzablonFK.Checked && (cmb_WnSzablonFK.Text == "" || cmb_MaSzablonFK.Text == ""))
                    {
                        MessageBox.Show("Nie wypełnione jedno z pól księgowania równoległego FK!", "Zapis szablonu księgowań...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        // The debit field is selected last, so when both are empty, focus lands on
                        // debit.
                        if (cmb_MaSzablonFK.Text == "") cmb_MaSzablonFK.Select();
                        if (cmb_WnSzablonFK.Text == "") cmb_WnSzablonFK.Select();
                        return false;
                    }
                    else
                        return true;
                }
            }
        }
    }
}
