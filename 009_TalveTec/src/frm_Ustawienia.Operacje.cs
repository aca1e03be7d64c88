/*
 * Manages the operation definitions on the settings form, and on closing asks whether to save each
 * settings section that has unsaved edits. Active rows of tbl_Operacje are loaded into the shared
 * Ds table Operacje, which feeds the grid gridEX5, the explorer bar group and every local lookup.
 * The detail panel is filled from that table by id, and edits are tracked through the save button
 * and the Lista/Anuluj caption. Saving or deleting first changes rows in Ds, then
 * ZapisOperacje(ref int) pushes all pending changes with one DataAdapter.Update and reloads the
 * table. Deletions set akt = 0 rather than removing the row, and are blocked while tbl_Pozycje
 * still references the operation.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using System.Xml.XPath;
using System.Xml.Xsl;

using System.Net.Sockets;
using System.Drawing;


using Microsoft.Reporting.WinForms;

using LanteDex;

namespace TalveTec
{
    public partial class frm_Ustawienia : Form
    {
        /// <summary>
        /// Each settings section marks unsaved edits by enabling its save button, so Enabled acts
        /// as the dirty flag. For each dirty section the user gets Yes, No or Cancel. No skips that
        /// section without saving. Cancel, or a failed validation or save, keeps the window open
        /// unless WelvaNex.ForceClose is set, and returns before later sections are asked.
        /// </summary>
        private void frm_Ustawienia_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The users and permissions sections are checked on Enabled alone. Every later section
            // also requires its save button to be Visible, so a section whose button is hidden is
            // never prompted for.
            if (cmd_zapisz_uzytkownik.Enabled)
            {
                DialogResult dr = MessageBox.Show("Istnieją niezapisane dane użytkowników, czy dokonać zapisu?", "Uwaga...", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                if (dr == DialogResult.Cancel)
                {
                    if (!WelvaNex.ForceClose) e.Cancel = true;
                    return;
                }
                if (dr == DialogResult.Yes)
                {
                    // Validation runs before saving, and both use the user id shown in
                    // Lab_IdUsera. A false from either ends the close sequence here, so sections
                    // further down are not offered.
                    if (!ValidacjaUzytkownika(Lab_IdUsera.Text))
                    {
                        if (!WelvaNex.ForceClose) e.Cancel = true;
                        return;
                    }
                    if (!ZapisUzytkownika(Lab_IdUsera.Text))
                    {
                        if (!WelvaNex.ForceClose) e.Cancel = true;
                        return;
                    }
                }
            }

            if (cmd_ZapiszUzytkownikUprawnienia.Enabled)
            {
                DialogResult dr = MessageBox.Show("Istnieją niezapisane dane uprawnień użytkowników, czy dokonać zapisu?", "Uwaga...", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                if (dr == DialogResult.Cancel)
                {
                    if (!WelvaNex.ForceClose) e.Cancel = true;
                    return;
                }
                // For permissions and the three integration sections, Yes calls the save method
                // and the sequence moves on to the next section.
                if (dr == DialogResult.Yes) ZapiszUprawnienia();
            }

            if (cmd_zapisz_integracja.Visible && cmd_zapisz_integracja.Enabled)
            {
                DialogResult dr = MessageBox.Show("Istnieją niezapisane dane integracji, czy dokonać zapisu?", "Uwaga...", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                if (dr == DialogResult.Cancel)
                {
                    if (!WelvaNex.ForceClose) e.Cancel = true;
                    return;
                }
                if (dr == DialogResult.Yes) ZapiszIntegracjeFK();
            }

            if (cmd_ZapiszIntegracjaPliki.Visible && cmd_ZapiszIntegracjaPliki.Enabled)
            {
                DialogResult dr = MessageBox.Show("Istnieją niezapisane dane integracji, czy dokonać zapisu?", "Uwaga...", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                if (dr == DialogResult.Cancel)
                {
                    if (!WelvaNex.ForceClose) e.Cancel = true;
                    return;
                }
                if (dr == DialogResult.Yes) ZapiszIntegracjePliki();
            }

            if (cmd_ZapiszKP.Visible && cmd_ZapiszKP.Enabled)
            {
                DialogResult dr = MessageBox.Show("Istnieją niezapisane dane integracji, czy dokonać zapisu?", "Uwaga...", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                if (dr == DialogResult.Cancel)
                {
                    if (!WelvaNex.ForceClose) e.Cancel = true;
                    return;
                }
                if (dr == DialogResult.Yes) ZapiszIntegracjeKP();
            }

            if (cmd_ZapiszSB.Visible && cmd_ZapiszSB.Enabled)
            {
                DialogResult dr = MessageBox.Show("Istnieją niezapisane dane definiowania systemów bankowych, czy dokonać zapisu?", "Uwaga...", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                if (dr == DialogResult.Cancel)
                {
                    if (!WelvaNex.ForceClose) e.Cancel = true;
                    return;
                }
                if (dr == DialogResult.Yes)
                {
                    // Same validate-then-save pair as for users, keyed by the id held in Lab_IdSB.
                    if (!ValidacjaSB(Lab_IdSB.Text))
                    {
                        if (!WelvaNex.ForceClose) e.Cancel = true;
                        return;
                    }
                    if (!ZapisSB(Lab_IdSB.Text))
                    {
                        if (!WelvaNex.ForceClose) e.Cancel = true;
                        return;
                    }
                }
            }

            if (cmd_ZapiszKB.Visible && cmd_ZapiszKB.Enabled)
            {
                DialogResult dr = MessageBox.Show("Istnieją niezapisane dane kont bankowych, czy dokonać zapisu?", "Uwaga...", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                if (dr == DialogResult.Cancel)
                {
                    if (!WelvaNex.ForceClose) e.Cancel = true;
                    return;
                }
                if (dr == DialogResult.Yes)
                {
                    if (!ValidacjaKB(Lab_IdKB.Text))
                    {
                        if (!WelvaNex.ForceClose) e.Cancel = true;
                        return;
                    }
                    if (!ZapisKB(Lab_IdKB.Text))
                    {
                        if (!WelvaNex.ForceClose) e.Cancel = true;
                        return;
                    }
                }
            }

            if (cmd_ZapiszFirma.Visible && cmd_ZapiszFirma.Enabled)
            {
                DialogResult dr = MessageBox.Show("Istnieją niezapisane dane firmy, czy dokonać zapisu?", "Uwaga...", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                if (dr == DialogResult.Cancel)
                {
                    if (!WelvaNex.ForceClose) e.Cancel = true;
                    return;
                }
                if (dr == DialogResult.Yes)
                {
                    // The company section has no separate validation step; only the save result
                    // decides whether closing continues.
                    if (!ZapisFirma())
                    {
                        if (!WelvaNex.ForceClose) e.Cancel = true;
                        return;
                    }
                }
            }

            if (cmd_ZapiszOperacje.Visible && cmd_ZapiszOperacje.Enabled)
            {
                DialogResult dr = MessageBox.Show("Istnieją niezapisane dane definiowania operacji, czy dokonać zapisu?", "Uwaga...", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                if (dr == DialogResult.Cancel)
                {
                    if (!WelvaNex.ForceClose) e.Cancel = true;
                    return;
                }
                if (dr == DialogResult.Yes)
                {
                    // ValidacjaOperacje and ZapisOperacje are the same pair the operations save
                    // button uses, so answering Yes here behaves like pressing save.
                    if (!ValidacjaOperacje(Lab_IdOperacje.Text))
                    {
                        if (!WelvaNex.ForceClose) e.Cancel = true;
                        return;
                    }
                    if (!ZapisOperacje(Lab_IdOperacje.Text))
                    {
                        if (!WelvaNex.ForceClose) e.Cancel = true;
                        return;
                    }
                }
            }

            if (cmd_ZapiszSzablonFK.Visible && cmd_ZapiszSzablonFK.Enabled)
            {
                DialogResult dr = MessageBox.Show("Istnieją niezapisane dane definiowania szablonów kont FK, czy dokonać zapisu?", "Uwaga...", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                if (dr == DialogResult.Cancel)
                {
                    if (!WelvaNex.ForceClose) e.Cancel = true;
                    return;
                }
                if (dr == DialogResult.Yes)
                {
                    if (!ValidacjaSzablonFK(Lab_IdSzablonFK.Text))
                    {
                        if (!WelvaNex.ForceClose) e.Cancel = true;
                        return;
                    }
                    // As this is the last section, a failed save only sets the cancel flag; there
                    // is nothing left to skip.
                    if (!ZapisSzablonFK(Lab_IdSzablonFK.Text))
                    {
                        if (!WelvaNex.ForceClose) e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the booking-template choices from the in-memory SzablonyFK table. The first
        /// entry is an empty caption with value 0. WpiszDaneOperacje selects it by index 0 for a
        /// new operation, and ZapisOperacje then stores SchematKsiegowania as 0. A missing table or
        /// a bad row ends in the catch, which only shows a message and keeps whatever entries were
        /// already added.
        /// </summary>
        private void ZaladujDostepneOperacje()
        {
            try
            {
                cmb_SchematOperacje.Items.Clear();
                DataRow[] r = Ds.Tables["SzablonyFK"].Select();
                cmb_SchematOperacje.Items.Add("", 0);
                foreach (DataRow dr in r)
                {
                    cmb_SchematOperacje.Items.Add(dr["Nazwa"].ToString(), dr["Id"]);
                }

                r = null;
                cmb_SchematOperacje.Refresh();
            }
            catch
            {
                MessageBox.Show("Podczas pobierania listy szablonów księgowań wystąpiły błędy!");
                return;
            }
        }

        /// <summary>
        /// Reloads active operations (akt = 1) sorted by name, each with its template name in
        /// sSzablon. The left join keeps operations without a template, and isnull turns their
        /// missing name into an empty string. The grid, the explorer bar and the later Select calls
        /// all read this same Ds table.
        /// </summary>
        private void ZaladujListeOperacje()
        {
            string s_Sql = "";
            s_Sql = "Select o.*, isnull(s.nazwa,'') as sSzablon from tbl_Operacje o left outer join tbl_SzablonyKontFK s on o.schematKsiegowania =s.id  where o.akt = 1 order by o.Nazwa";

            SqlDataAdapter da = new SqlDataAdapter(s_Sql, WelvaNex.CurrCnnStr);
            try 
            { 
                // Existing rows are cleared first, so Fill leaves exactly the freshly queried rows
                // rather than adding them to the old ones.
                if (Ds.Tables["Operacje"] != null)
                {
                    Ds.Tables["Operacje"].Rows.Clear();
                }

                da.Fill(Ds, "Operacje");
                // The explorer bar is rebuilt from the table before the grid is bound.
                // ResizeGridEX5 runs last so it sizes the bound columns.
                ListaOperacjiBarEx();
                gridEX5.DataSource = Ds.Tables["Operacje"].DefaultView;
                gridEX5.Refresh();
                ResizeGridEX5();
            }
            catch (Exception exe)
            {
                // On failure the raw exception text is shown before the generic message.
                MessageBox.Show(exe.Message);
                MessageBox.Show("Podczas pobierania listy operacji wystąpiły błędy!");
                return;
            }
            finally
            {
                da.Dispose();
            }
        }

        /// <summary>
        /// Mirrors each row of the Operacje table as an item in the explorer bar's Operacje group,
        /// with image index 12 and the row's Id as a string in Tag. Any exception is swallowed, so
        /// a missing group or table leaves the bar partly or fully empty without a message.
        /// </summary>
        private void ListaOperacjiBarEx()
        {
            try
            {
                ExBar.Groups["Operacje"].Items.Clear();
                System.Data.DataRow[] r = Ds.Tables["Operacje"].Select();
                foreach (System.Data.DataRow dr in r)
                {
                    Janus.Windows.ExplorerBar.ExplorerBarItem item = new Janus.Windows.ExplorerBar.ExplorerBarItem(Convert.ToString(dr["Nazwa"]), 12);
                    item.Key = "Operacje";
                    item.Tag = Convert.ToString(dr["Id"]);
                    ExBar.Groups["Operacje"].Items.Add(item);
                }
            }
            catch { }
        }

        /// <summary>
        /// Makes the operation in the grid's current row the default through
        /// sp_ZAPISZ_OPERACJE_DOMYSLNA, then reloads the list and reselects that row by Id. Nothing
        /// happens when the table is empty.
        /// </summary>
        private void cmd_DomyslnyOperacje_Click(object sender, EventArgs e)
        {
            if (Ds.Tables["Operacje"].Rows.Count < 1) return;

            string s_Sql = "sp_ZAPISZ_OPERACJE_DOMYSLNA";
            SqlCommand cmdpg = new SqlCommand(s_Sql);
            SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);
            cmdpg.CommandType = CommandType.StoredProcedure;

            try
            {
                // The cast throws when the current row has no Id value. The catch then reports a
                // save error, and the connection is still closed in finally.
                int Id = (int)gridEX5.GetValue("Id");

                cnn.Open();
                cmdpg.Connection = cnn;

                SqlParameter param = null;
                param = new SqlParameter("@Id", SqlDbType.Int, 4, "Id");
                param.Value = Id;
                cmdpg.Parameters.Add(param);

                cmdpg.ExecuteNonQuery();

                // Reloading replaces the table, so the Domyslny values shown afterwards come from
                // the database.
                ZaladujListeOperacje();
                ZaznaczOperacje(Id);
            }
            catch
            {
                MessageBox.Show("Podczas zapisu wystąpiły błędy!");
                return;
            }
            finally
            {
                cmdpg.Dispose();
                cnn.Close();
                cnn.Dispose();
            }
        }

        /// <summary>
        /// Shows image 24 in the Domyslny cell when its value is greater than zero, e.g. 1.
        /// ImageIndex -1 clears the image for 0.
        /// </summary>
        private void gridEX5_FormattingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
        {
            if (Convert.ToInt32(e.Row.Cells["Domyslny"].Value) > 0) 
                e.Row.Cells["Domyslny"].ImageIndex = 24;
            else
                e.Row.Cells["Domyslny"].ImageIndex = -1;
        }

        /// <summary>
        /// Splits the grid width between the two columns. For a 600-pixel grid, Nazwa gets 300 and
        /// SchematKsiegowania gets 300 - 20 = 280, so the pair is 20 pixels narrower than the grid.
        /// </summary>
        void ResizeGridEX5()
        {
            gridEX5.RootTable.Columns["Nazwa"].Width = Convert.ToInt32(gridEX5.Width * 0.5);
            gridEX5.RootTable.Columns["SchematKsiegowania"].Width = Convert.ToInt32(gridEX5.Width * 0.5) - 20;
        }

        /// <summary>
        /// Opens the selected operation in the detail panel read-only: the fields are disabled
        /// first, the panel is shown, then the row's values are loaded. If the grid gives no Id,
        /// the text is empty and WpiszDaneOperacje resets the panel as for a new record.
        /// </summary>
        private void cmd_EdytujOperacje_Click(object sender, EventArgs e)
        {
            WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.SystemyBankowe, DaneUsera.Uprawnienia, true);
            string s_Id = "0";
            s_Id = Convert.ToString(gridEX5.GetValue("Id"));

            EnableOperacje(false);
            UstawWidocznyPanel(E_Panel.OperacjeSzczegol);
            WpiszDaneOperacje(s_Id);
        }

        /// <summary>
        /// Opens an empty detail panel for a new operation. WpiszDaneOperacje("") resets the fields
        /// and leaves Lab_IdOperacje empty, which later makes ZapisOperacje insert instead of
        /// update. The fields are enabled only after the reset, and the name box gets focus.
        /// </summary>
        private void cmd_DodajOperacje_Click(object sender, EventArgs e)
        {
            WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.SystemyBankowe, DaneUsera.Uprawnienia, true);
            UstawWidocznyPanel(E_Panel.OperacjeSzczegol);
            WpiszDaneOperacje("");
            EnableOperacje(true);
            txt_NazwaOperacje.Select();
        }

        /// <summary>
        /// Fills the detail panel from the Operacje row with the given Id, or resets it for a new
        /// record when no row matches. An empty id is looked up as Id 0. The id text goes straight
        /// into the Select filter, so it has to be numeric, as grid Ids and Lab_IdOperacje are.
        /// </summary>
        private void WpiszDaneOperacje(string s_IdOperacje)
        {
            if (s_IdOperacje == "") s_IdOperacje = "0";

            DataRow[] r = Ds.Tables["Operacje"].Select("Id = " + s_IdOperacje);
            if (r.Length != 0)
            {
                Lab_InfoOperacje.Text = r[0]["Nazwa"].ToString();
                txt_NazwaOperacje.Text = r[0]["Nazwa"].ToString();
                chk_DomyslnyOperacje.Checked = Convert.ToBoolean(r[0]["Domyslny"]);
                cmb_SchematOperacje.SelectedValue = r[0]["SchematKsiegowania"].ToString();

                Lab_IdOperacje.Text = s_IdOperacje;
            }
            else
            {
                Lab_InfoOperacje.Text = "Dodawanie nowej operacji";
                txt_NazwaOperacje.Text = "";
                cmb_SchematOperacje.SelectedIndex = 0;
                chk_DomyslnyOperacje.Checked = false;
                // An empty Lab_IdOperacje is the new-record marker that ValidacjaOperacje and
                // ZapisOperacje read.
                Lab_IdOperacje.Text = "";
            }

            r = null;
            txt_NazwaOperacje.Select();
            // Disabling save and restoring the Lista caption come after the fields are written.
            // That way, values set here do not leave the panel marked as edited, even if change
            // handlers fired while they were being set.
            cmd_ZapiszOperacje.Enabled = false;
            cmd_ListaOperacje.Text = "Lista";
        }

        /// <summary>
        /// Opens the clicked operation only when the double-click lands on a data cell. The screen
        /// cursor position is converted to grid client coordinates and hit-tested, so double-clicks
        /// on headers or empty grid space do nothing. The wait cursor is reset at the end either
        /// way.
        /// </summary>
        private void gridEX5_DoubleClick(object sender, EventArgs e)
        {
            WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.SystemyBankowe, DaneUsera.Uprawnienia, true);
            Cursor.Current = Cursors.WaitCursor;
            string s_Id = "0";

            System.Drawing.Point p;
            p = new Point();

            GetCursorPos(ref p);
            ScreenToClient(gridEX5.Handle, ref p);

            Janus.Windows.GridEX.GridArea area = gridEX5.HitTest(p.X, p.Y);
            if (area == Janus.Windows.GridEX.GridArea.Cell)
            {
                s_Id = Convert.ToString(gridEX5.GetValue("Id"));

                EnableOperacje(false);
                UstawWidocznyPanel(frm_Ustawienia.E_Panel.OperacjeSzczegol);
                WpiszDaneOperacje(s_Id);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Marks the detail panel as edited by enabling save and switching the list button caption
        /// to Anuluj. That caption is the state cmd_ListaOperacje_Click tests, so the text must
        /// match exactly.
        /// </summary>
        private void ZmianaDanychOperacje(object sender, EventArgs e)
        {
            cmd_ZapiszOperacje.Enabled = true;
            cmd_ListaOperacje.Text = "Anuluj";
        }

        /// <summary>
        /// One button with two roles, chosen by its caption. With unsaved edits (Anuluj), it
        /// discards them by reloading the fields from the stored row for Lab_IdOperacje, or
        /// resetting them if that label is empty. Otherwise it leaves the detail view and ends with
        /// the Operacje list panel shown.
        /// </summary>
        private void cmd_ListaOperacje_Click(object sender, EventArgs e)
        {
            if (cmd_ListaOperacje.Text == "Anuluj")
            {
                cmd_ListaOperacje.Text = "Lista";
                cmd_ZapiszOperacje.Enabled = false;
                WpiszDaneOperacje(Lab_IdOperacje.Text);
            }
            else
            {
                UstawWidocznyPanel(frm_Ustawienia.E_Panel.OperacjeSzczegol);
                UstawWidocznyPanel(frm_Ustawienia.E_Panel.Operacje);
            }
        }

        /// <summary>
        /// Validation and save both use the id in Lab_IdOperacje, and the panel is marked clean
        /// only after both succeed. On failure the save button stays enabled, so the edit can be
        /// retried or cancelled.
        /// </summary>
        private void cmd_ZapiszOperacje_Click(object sender, EventArgs e)
        {
            if (!ValidacjaOperacje(Lab_IdOperacje.Text)) return;
            if (!ZapisOperacje(Lab_IdOperacje.Text)) return;

            cmd_ZapiszOperacje.Enabled = false;
            cmd_ListaOperacje.Text = "Lista";
        }

        /// <summary>
        /// Rejects an empty name and any name already used by another active operation in the
        /// Operacje table. The id of the record being edited is excluded, so saving an unchanged
        /// name passes. A new record's empty id becomes 0 and is compared against every row.
        /// </summary>
        private bool ValidacjaOperacje(string s_IdOperacje)
        {
            if (txt_NazwaOperacje.Text == "")
            {
                MessageBox.Show("Nie wypełnione pole Nazwa!", "Zapis definicji operacji...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                txt_NazwaOperacje.Select();
                return false;
            }

            if (s_IdOperacje == "") s_IdOperacje = "0";
            // Apostrophes are doubled because the name is embedded as a quoted literal in the
            // filter: O'Brien becomes 'O''Brien'. The message shows the unescaped text.
            string s_Nazwa = txt_NazwaOperacje.Text.Replace("'", "''");
            DataRow[] r = Ds.Tables["Operacje"].Select("Akt = 1 and Id <> " + s_IdOperacje + " and nazwa = '" + s_Nazwa + "'");
            if (r.Length != 0)
            {
                MessageBox.Show("Istnieje już definicja operacji o nazwie " + txt_NazwaOperacje.Text + "!\nProszę wprowadzić inną!", "Zapis definicji operacji...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                r = null;
                txt_NazwaOperacje.Select();
                return false;
            }
            else return true;
        }

        /// <summary>
        /// Applies the panel to the Operacje table and pushes it to the database through the
        /// ZapisOperacje(ref int) overload. An empty id adds a new row, and after the write the
        /// largest Id in tbl_Operacje is taken as that operation's id. That id is written to
        /// Lab_IdOperacje, so further saves become updates, and the row is selected in the grid. A
        /// non-empty id edits the matching row in place.
        /// </summary>
        private bool ZapisOperacje(string s_IdOperacje)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                if (s_IdOperacje == "")
                {
                    DataRow newrow = Ds.Tables["Operacje"].NewRow();
                    newrow["Nazwa"] = txt_NazwaOperacje.Text;
                    newrow["SchematKsiegowania"] = Convert.ToInt32(cmb_SchematOperacje.SelectedValue);
                    // The checkbox is stored as 1 or 0.
                    newrow["Domyslny"] = Convert.ToInt32(chk_DomyslnyOperacje.Checked);

                    Ds.Tables["Operacje"].Rows.Add(newrow);
                    newrow = null;

                    int MaxId = 0;

                    if (ZapisOperacje(ref MaxId))
                    {
                        Lab_InfoOperacje.Text = txt_NazwaOperacje.Text;
                        Lab_IdOperacje.Text = MaxId.ToString();
                        ZaznaczOperacje(MaxId);
                    }
                    else
                    {
                        Cursor.Current = Cursors.Default;
                        return false;
                    }
                }
                else
                {
                    // If no row matches, nothing is changed locally, but the overload still runs
                    // and sends any other pending changes in the table.
                    DataRow[] r = Ds.Tables["Operacje"].Select("Id = " + s_IdOperacje);
                    if (r.Length != 0)
                    {
                        DataRow row = r[0];
                        row["SchematKsiegowania"] = Convert.ToInt32(cmb_SchematOperacje.SelectedValue);
                        row["Nazwa"] = txt_NazwaOperacje.Text;
                        row["Domyslny"] = Convert.ToInt32(chk_DomyslnyOperacje.Checked);
                        // Id is written back with the value parsed from the label. The overload's
                        // update command reads Id from the row's Original version in any case.
                        row["Id"] = Convert.ToInt32(Lab_IdOperacje.Text);
                        row = null;
                    }
                    r = null;

                    int MaxId = 0;
                    if (!ZapisOperacje(ref MaxId))
                    {
                        Cursor.Current = Cursors.Default;
                        return false;
                    }
                }
                ListaOperacjiBarEx();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            return true;
        }

        /// <summary>
        /// Moves the grid to the row whose Id column equals i_ID, using the grid's Find. It is
        /// called after a reload so the saved or defaulted operation stays selected.
        /// </summary>
        private void ZaznaczOperacje(int i_ID)
        {
            Janus.Windows.GridEX.GridEXColumn col = gridEX5.RootTable.Columns["Id"];

            gridEX5.Find(col, Janus.Windows.GridEX.ConditionOperator.Equal, i_ID, -1, 1);
        }

        /// <summary>
        /// Locks or unlocks the three editable detail fields; the save and list buttons are left as
        /// they are.
        /// </summary>
        private void EnableOperacje(bool enable)
        {
            txt_NazwaOperacje.Enabled = enable;
            cmb_SchematOperacje.Enabled = enable;
            chk_DomyslnyOperacje.Enabled = enable;
        }

        /// <summary>
        /// Unlocks the detail fields of the operation already shown, without reloading it.
        /// </summary>
        private void cmd_EdytujOperacje_Click_1(object sender, EventArgs e)
        {
            EnableOperacje(true);
        }

        private bool ZapisOperacje(ref int i_MaxId)
        {
            bool r = false;
            try
            {
                string s_Sql = "";
                s_Sql = "Select o.*, isnull(s.nazwa,'') as sSzablon from tbl_Operacje o left outer join tbl_SzablonyKontFK s on o.schematKsiegowania =s.id  where o.akt = 1 order by o.Nazwa";

                // The adapter's select uses its own connection, which Fill opens and closes. The
                // insert, update and delete commands share cnn, opened here before Update.
                SqlDataAdapter da = new SqlDataAdapter(s_Sql, WelvaNex.CurrCnnStr);
                SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);
                cnn.Open();

                SqlCommand cmdpg = new SqlCommand("sp_ZAPISZ_OPERACJE");
                cmdpg.CommandType = CommandType.StoredProcedure;
                cmdpg.Parameters.Add(new SqlParameter("@SchematKsiegowania", SqlDbType.Int, 4, "SchematKsiegowania"));
                cmdpg.Parameters.Add(new SqlParameter("@Nazwa", SqlDbType.VarChar, 200, "Nazwa"));
                cmdpg.Parameters.Add(new SqlParameter("@Domyslny", SqlDbType.Bit, 1, "Domyslny"));
                cmdpg.Connection = cnn;
                da.InsertCommand = cmdpg;

                SqlCommand cmdpg1 = new SqlCommand();
                cmdpg1.CommandType = CommandType.StoredProcedure;
                cmdpg1.CommandText = "sp_ZAPISZ_OPERACJE";
                cmdpg1.Parameters.Add(new SqlParameter("@SchematKsiegowania", SqlDbType.Int, 4, "SchematKsiegowania"));
                cmdpg1.Parameters.Add(new SqlParameter("@Nazwa", SqlDbType.VarChar, 200, "Nazwa"));
                cmdpg1.Parameters.Add(new SqlParameter("@Domyslny", SqlDbType.Bit, 1, "Domyslny"));
                // @Id and @Original_Id take the row's Original version, which is the value loaded
                // from the database, not any later edit of the Id column.
                cmdpg1.Parameters.Add(new SqlParameter("@Id", SqlDbType.Int, 4, ParameterDirection.Input, false, 0, 0, "Id", System.Data.DataRowVersion.Original, null));
                cmdpg1.Connection = cnn;
                da.UpdateCommand = cmdpg1;

                SqlCommand cmdpg2 = new SqlCommand();
                cmdpg2.CommandText = "update tbl_Operacje set akt = 0 WHERE Id = @Original_Id;";
                cmdpg2.Parameters.Add(new SqlParameter("@Original_Id", SqlDbType.Int, 4, ParameterDirection.Input, false, 0, 0, "Id", System.Data.DataRowVersion.Original, null));
                cmdpg2.Connection = cnn;
                da.DeleteCommand = cmdpg2;


                // Update picks the command by row state: Added rows through InsertCommand,
                // Modified through UpdateCommand and Deleted through DeleteCommand. Unchanged rows
                // send nothing.
                da.Update(Ds, "Operacje");

                if (Ds.Tables["Operacje"] != null)
                {
                    // Clearing and refilling drops local rows and their pending states, so the
                    // table afterwards matches the database, including ids created on insert.
                    Ds.Tables["Operacje"].Rows.Clear();
                }

                da.Fill(Ds, "Operacje");

                SqlCommand myCommand = new SqlCommand("select max(id) from tbl_Operacje", cnn);
                // The maximum id is read after the write, so a caller that just added one row uses
                // it as that row's id. Callers that only update or delete ignore it.
                i_MaxId = Convert.ToInt32(myCommand.ExecuteScalar());
                myCommand.Dispose();

                cmdpg.Dispose();
                cmdpg1.Dispose();
                cmdpg2.Dispose();
                cnn.Close();
                cnn.Dispose();
                da.Dispose();
                r = true;
                ListaOperacjiBarEx();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            return r;
        }

        /// <summary>
        /// Reports whether a bank system is still referenced by an active row in tbl_MapowanieKont,
        /// and tells the user deletion is blocked when it is. sign(count) gives 1 for any number of
        /// matches and 0 for none, so i == 1 means in use. A null id is sent as DBNull and matches
        /// no rows. Any exception, such as a failed connection, is ignored and false is returned.
        /// </summary>
        private bool CzySystemZajety(string sIdSystemu)
        {
            bool czyZajety = false;
            SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);
            try
            {
                cnn.Open();

                string s_instrukcja = "select sign(isnull(count(*),0)) from tbl_MapowanieKont where akt = 1 and idSystem = @Id";
                SqlCommand cmdpg = new SqlCommand(s_instrukcja, cnn);
                cmdpg.Parameters.AddWithValue("@Id", (object)sIdSystemu ?? DBNull.Value);
                int i = Convert.ToInt16(cmdpg.ExecuteScalar());
                cmdpg.Dispose();
                czyZajety = (i == 1);

                if (czyZajety)
                {
                    s_instrukcja = "Usunięcie nie jest możliwe ze względu na istniejące powiązania z kontami bankowymi!";
                    MessageBox.Show(s_instrukcja, "Usuwanie definicji systemu bankowego...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            catch
            {
            }
            finally
            {
                cnn.Close();
                cnn.Dispose();
            }
            return czyZajety;
        }

        /// <summary>
        /// Same pattern as CzySystemZajety, but checks tbl_Pozycje rows by idSystemBankowy, and the
        /// message refers to transfer positions.
        /// </summary>
        private bool CzyKontoZajete(string sIdKonta)
        {
            bool czyZajety = false;
            SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);
            try
            {
                cnn.Open();

                // status & 2 = 0 counts only rows whose bit with value 2 is clear: status 5 is
                // counted, status 6 is not.
                string s_instrukcja = "select sign(isnull(count(*),0)) from tbl_Pozycje where status & 2 = 0 and idSystemBankowy = @Id";
                SqlCommand cmdpg = new SqlCommand(s_instrukcja, cnn);
                cmdpg.Parameters.AddWithValue("@Id", (object)sIdKonta ?? DBNull.Value);
                int i = Convert.ToInt16(cmdpg.ExecuteScalar());
                cmdpg.Dispose();
                czyZajety = (i == 1);

                if (czyZajety)
                {
                    s_instrukcja = "Usunięcie nie jest możliwe ze względu na istniejące powiązania z pozycjami przelewów!";
                    MessageBox.Show(s_instrukcja, "Usuwanie definicji konta bankowego...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            catch
            {
            }
            finally
            {
                cnn.Close();
                cnn.Dispose();
            }
            return czyZajety;
        }

        /// <summary>
        /// Same check as CzyKontoZajete, matched on idOperacji; it guards cmd_UsunOperacje_Click.
        /// </summary>
        private bool CzyOperacjaZajeta(string sIdOperacji)
        {
            bool czyZajete = false;
            SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);
            try
            {
                cnn.Open();

                string s_instrukcja = "select sign(isnull(count(*),0)) from tbl_Pozycje where status & 2 = 0 and idOperacji = @Id";
                SqlCommand cmdpg = new SqlCommand(s_instrukcja, cnn);
                cmdpg.Parameters.AddWithValue("@Id", (object)sIdOperacji ?? DBNull.Value);
                int i = Convert.ToInt16(cmdpg.ExecuteScalar());
                cmdpg.Dispose();
                czyZajete = (i == 1);

                if (czyZajete)
                {
                    s_instrukcja = "Usunięcie nie jest możliwe ze względu na istniejące powiązania z pozycjami przelewów!";
                    MessageBox.Show(s_instrukcja, "Usuwanie definicji operacji...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            catch
            {
            }
            finally
            {
                cnn.Close();
                cnn.Dispose();
            }
            return czyZajete;
        }

        /// <summary>
        /// Deletes the selected operation after several guards: a non-empty table, a non-empty grid
        /// Id, no linked positions in tbl_Pozycje, and a Yes answer to the confirmation. The row is
        /// only marked Deleted in the DataSet. ZapisOperacje(ref int) then sends that as akt = 0
        /// and reloads the table. The wait cursor set here is reset in that method's finally.
        /// </summary>
        private void cmd_UsunOperacje_Click(object sender, EventArgs e)
        {
            WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.SystemyBankowe, DaneUsera.Uprawnienia, true);
            if (Ds.Tables["Operacje"].Rows.Count < 1) return;
            string s_ID = "0";


            s_ID = Convert.ToString(gridEX5.GetValue("Id"));
            if (String.IsNullOrEmpty(s_ID)) return;

            if (CzyOperacjaZajeta(s_ID)) return;

            if (MessageBox.Show("Wykonanie operacji spowoduje usunięcie operacji z listy, jest to operacja nieodwracalna, czy kontynuować?", "Usuwanie definicji operacji...", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No) return;

            Cursor.Current = Cursors.WaitCursor;

            DataRow[] r = Ds.Tables["Operacje"].Select("Id = " + s_ID);
            if (r != null && r.Length > 0)
            {
                DataRow row = r[0];
                row.Delete();
            }

            int MaxId = 0;
            // The overload needs MaxId by its signature, but a delete has no use for the value.
            ZapisOperacje(ref MaxId);
            ListaOperacjiBarEx();
        }
    }
}
