/*
 * Handles the collection window's action grid and its marker (znacznik) commands, with changes
 * written to two databases. A right click on an action row opens a menu. From it, deleting an
 * action deactivates its link rows and reloads the actions, and the note item shows the action's
 * description. Marker commands gather the ids of the chosen transactions from gridEXWindykacja and
 * update the rozrachunki or dokumenty table through WelvaNex.BazaFKCnnStr. They then patch the
 * matching rows of Ds.Tables["Pozycje"] so the grid shows the new value without reloading. The
 * document marker combo uses bStop and its Tag to put back the previous choice without re-entering
 * its own handler.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Janus.Windows.UI.Dock;
using System.Data.SqlClient;
using Janus.Windows.GridEX.EditControls;
using Microsoft.Win32;
using System.Net.Mail;

namespace TalveTec
{
    public partial class frm_Windykacja : Form
    {
        private void gridEXAkcje_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a right click over a data row opens the menu. Clicks on headers, group rows or
            // empty grid space are ignored.
            if (e.Button != MouseButtons.Right) return;
            if (!(gridEXAkcje.HitTest() == GridArea.Row)) return;
            Point point = new Point(e.X, e.Y);
            // The menu is placed at the click coordinates, with the grid's parent passed as the
            // reference control.
            mnu_OperacjeAkcje.Show(gridEXAkcje.Parent, point);
        }

        private void mnu_UsunAkcje_Click(object sender, EventArgs e)
        {
            // Answering No returns before any connection is opened, so nothing changes.
            if (MessageBox.Show("Operacja usunie działanie dla wszystkich powiązanych transakcji, czy kontynuować?", "Uwaga....", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
            SqlConnection mySqlConnection = new SqlConnection(WelvaNex.CurrCnnStr);
            mySqlConnection.Open();
            int iD = Convert.ToInt32(gridEXAkcje.GetRow().Cells["Id"].Value);
            // Deletion is soft: akt is set to 0 on every link row for this action Id, so every
            // transaction tied to the action loses it in one statement.
            SqlCommand mySqlCommand = new SqlCommand("Update tbl_WindykacjaDzialaniaLacznik set akt = 0 where IdDzialania = " + iD.ToString(), mySqlConnection);
            // An error from the update is discarded, and the action grid is still reloaded
            // afterwards.
            try
            {
                mySqlCommand.ExecuteNonQuery();
            }
            catch
            {
            }
            finally
            {
                mySqlConnection.Close();
                mySqlConnection.Dispose();
                mySqlCommand.Dispose();
            }
            // Reloads the action grid after the update attempt, whether or not the update
            // succeeded.
            ZaladujDzialania();
        }

        private void mnu_NotatkaAkcja_Click(object sender, EventArgs e)
        {
            SqlConnection mySqlConnection = new SqlConnection(WelvaNex.CurrCnnStr);
            mySqlConnection.Open();
            int iD = Convert.ToInt32(gridEXAkcje.GetRow().Cells["Id"].Value);
            SqlCommand mySqlCommand = new SqlCommand("Select OpisOperacji from dbo.tbl_WindykacjaDzialania where Id = " + iD.ToString(), mySqlConnection);
            try
            {
                object oOpis = mySqlCommand.ExecuteScalar();
                // The box appears only for a non-empty description. A null scalar (no row) makes
                // ToString throw, which the empty catch absorbs, so nothing is shown.
                if (oOpis.ToString() != "") MessageBox.Show(oOpis.ToString());
            }
            catch
            {
            }
            finally
            {
                mySqlConnection.Close();
                mySqlConnection.Dispose();
                mySqlCommand.Dispose();
            }
        }

        private void cmd_Alerty_Click(object sender, EventArgs e)
        {
            // The shared parameter array is filled first because the window is opened right
            // afterwards through the same WelvaNex object.
            WelvaNex.ParametrArray = new object[] { "A" };
            WelvaNex.WywolajOkno(WelvaNex.E_Okna.Alerty);
        }

        private void zbiorczaZmianaParametrówOdsetekToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This item and the mail item both go through GenerujDzialanie and differ only by the
            // code string passed.
            GenerujDzialanie("Ods");
        }

        private void mnu_Operacje_Opening(object sender, CancelEventArgs e)
        {
        }

        private void mnu_WyslaniaMaila_Click(object sender, EventArgs e)
        {
            GenerujDzialanie("M");
        }

        private void gridEXWindykacja_FormattingRow(object sender, RowLoadEventArgs e)
        {
            object oC = e.Row.Cells.Count;
            // Marker columns are read only when the row has more than 11 cells. Rows with fewer
            // cells keep their default images.
            if (Convert.ToInt16(oC) > 11)
            {
                // A positive marker value becomes an image index by subtracting 65, so 67 gives
                // index 2. Zero or a negative value clears the image with -1.
                if (Convert.ToInt32(e.Row.Cells["Znacznik"].Value) > 0)
                    e.Row.Cells["Znacznik"].ImageIndex = (Convert.ToInt32(e.Row.Cells["Znacznik"].Value) - 65);
                else
                    e.Row.Cells["Znacznik"].ImageIndex = -1;
                // Same mapping for the document marker column, e.g. 66 gives image index 1.
                if (Convert.ToInt32(e.Row.Cells["ZnacznikD"].Value) > 0)
                    e.Row.Cells["ZnacznikD"].ImageIndex = (Convert.ToInt32(e.Row.Cells["ZnacznikD"].Value) - 65);
                else
                    e.Row.Cells["ZnacznikD"].ImageIndex = -1;
            }
        }

        private void cmb_ZnChange_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void cmd_Znacznik_Click(object sender, EventArgs e)
        {
            // UpdateData commits pending cell edits so ticked Wybor boxes are in the data before
            // the search. The ids used below are then read from SelectedItems.
            gridEXWindykacja.UpdateData();
            gridEXWindykacja.FindAll(gridEXWindykacja.Tables[0].Columns["Wybor"], ConditionOperator.Equal, true);
            // Stops when there is no current row or its Id is null.
            if (gridEXWindykacja.GetRow() == null) return;
            if (gridEXWindykacja.GetRow().Cells["Id"].Value == null) return;
            if (MessageBox.Show("Program zmieni znacznik dla zaznaczonych transakcji. Czy kontynuować?", "Uwaga....", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
            }
            else
            {
                string sWhere = "";
                GridEXSelectedItemCollection GESIc = gridEXWindykacja.SelectedItems;
                // With nothing selected, no connection is opened and nothing is written.
                if (GESIc.Count == 0) return;
                foreach (GridEXSelectedItem item in GESIc)
                {
                    try
                    {
                        // Builds a comma-separated id list, e.g. rows 12, 15 and 20 give
                        // "12,15,20". A row whose Id cannot convert to Int64 is left out by the
                        // empty catch.
                        sWhere = sWhere + (sWhere == "" ? Convert.ToInt64(item.GetRow().Cells["Id"].Value).ToString() : "," + Convert.ToInt64(item.GetRow().Cells["Id"].Value).ToString());
                    }
                    catch
                    { }
                }
                string itgFK = "";
                // From integration version 770 onward the tables are qualified with "FK.". Lower
                // versions use bare table names.
                if (Integracja.ItgWersja >= 770) itgFK = "FK.";
                SqlConnection mySqlConnection = new SqlConnection(WelvaNex.BazaFKCnnStr);
                mySqlConnection.Open();
                // The id list goes into the IN clause, and the marker value is passed as a
                // parameter. The same list filters the local Pozycje rows below.
                SqlCommand mySqlCommand = new SqlCommand("Update " + itgFK + "rozrachunki set znacznik = @znacznik where id in (" + sWhere + ")", mySqlConnection);
                mySqlCommand.Parameters.AddWithValue("@znacznik", cmb_ZnChange.SelectedItem.Value);
                try
                {
                    mySqlCommand.ExecuteNonQuery();
                    // Local rows are patched only after ExecuteNonQuery returns. If it throws, the
                    // loop is skipped and the grid keeps the old markers.
                    foreach (DataRow dr in Ds.Tables["Pozycje"].Select("id in (" + sWhere + ")"))
                    {
                        dr["Znacznik"] = cmb_ZnChange.SelectedItem.Value;
                    }
                }
                catch
                {
                }
                finally
                {
                    // This runs in finally, so the Tag takes the current cmb_znacznik selection
                    // whether or not the update worked.
                    cmb_znacznik.Tag = Convert.ToInt16(cmb_znacznik.SelectedValue);
                    mySqlConnection.Close();
                    mySqlConnection.Dispose();
                    mySqlCommand.Dispose();
                }
            }
        }

        private void generowanieDokumentówToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            OdnotujDzialanie("K");
        }

        private void cmb_znacznikD_SelectedIndexChanged(object sender, EventArgs e)
        {
            // bStop is raised while this handler resets SelectedValue itself, so the reset does
            // not bring up a second prompt and update.
            if (bStop) return;

            if (MessageBox.Show("Program zmieni znacznik dokumentu. Czy kontynuować?", "Uwaga....", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                bStop = true;
                // Tag holds the last accepted value, so answering No puts the combo back to it.
                cmb_znacznikD.SelectedValue = Convert.ToInt16(cmb_znacznikD.Tag);
                bStop = false;
            }
            else
            {

                string itgFK = "";
                if (Integracja.ItgWersja >= 770) itgFK = "FK.";
                SqlConnection mySqlConnection = new SqlConnection(WelvaNex.BazaFKCnnStr);
                mySqlConnection.Open();
                // A document is matched by a combined key of id*1000+rokid against the
                // transaction's dokid*1000+dokrok. For example, document 42 in year id 5 gives
                // 42005. Only the single transaction IdTransakcji is used.
                SqlCommand mySqlCommand = new SqlCommand("Update " + itgFK + "dokumenty set znacznik = @znacznik where id*1000+rokid = (select dokid*1000+dokrok from  " + itgFK + "rozrachunki where id = " + IdTransakcji.ToString() + ")", mySqlConnection);
                mySqlCommand.Parameters.AddWithValue("@znacznik", cmb_znacznikD.SelectedItem.Value);
                try
                {
                    mySqlCommand.ExecuteNonQuery();
                    // Tag moves to the new value only after the database update succeeds, so it
                    // stays the last value written.
                    cmb_znacznikD.Tag = Convert.ToInt16(cmb_znacznikD.SelectedValue);
                    // If no Pozycje row has this id, dr[0] throws, and the catch below reverts the
                    // combo and shows the message.
                    DataRow[] dr = Ds.Tables["Pozycje"].Select("id=" + IdTransakcji.ToString());
                    dr[0]["ZnacznikD"] = cmb_znacznikD.SelectedItem.Value;
                }
                catch (Exception ex)
                {
                    // On any failure the combo goes back to the Tag value under bStop, then the
                    // error text is shown.
                    bStop = true;
                    cmb_znacznikD.SelectedValue = Convert.ToInt16(cmb_znacznikD.Tag);
                    bStop = false;
                    MessageBox.Show(ex.Message, "Uwaga....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    mySqlConnection.Close();
                    mySqlConnection.Dispose();
                    mySqlCommand.Dispose();
                }
            }
        }

        private void cmd_ZnacznikD_Click(object sender, EventArgs e)
        {
            gridEXWindykacja.UpdateData();
            gridEXWindykacja.FindAll(gridEXWindykacja.Tables[0].Columns["Wybor"], ConditionOperator.Equal, true);
            if (gridEXWindykacja.GetRow() == null) return;
            if (gridEXWindykacja.GetRow().Cells["Id"].Value == null) return;
            if (MessageBox.Show("Program zmieni znacznik dokumentu dla zaznaczonych transakcji. Czy kontynuować?", "Uwaga....", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
            }
            else
            {
                string sWhere = "";
                GridEXSelectedItemCollection GESIc = gridEXWindykacja.SelectedItems;
                if (GESIc.Count == 0) return;
                foreach (GridEXSelectedItem item in GESIc)
                {
                    try
                    {
                        sWhere = sWhere + (sWhere == "" ? Convert.ToInt64(item.GetRow().Cells["Id"].Value).ToString() : "," + Convert.ToInt64(item.GetRow().Cells["Id"].Value).ToString());
                    }
                    catch
                    { }
                }
                string itgFK = "";
                if (Integracja.ItgWersja >= 770) itgFK = "FK.";
                SqlConnection mySqlConnection = new SqlConnection(WelvaNex.BazaFKCnnStr);
                mySqlConnection.Open();
                // Same combined document key as the single update, but with IN over the subquery,
                // so every document behind the chosen transactions is changed at once.
                SqlCommand mySqlCommand = new SqlCommand("Update " + itgFK + "dokumenty set znacznik = @znacznik where id*1000+rokid in (select dokid*1000+dokrok from  " + itgFK + "rozrachunki where id in (" + sWhere + "))", mySqlConnection);
                mySqlCommand.Parameters.AddWithValue("@znacznik", cmb_ZnChangeD.SelectedItem.Value);
                try
                {
                    mySqlCommand.ExecuteNonQuery();
                    // Patches ZnacznikD on the local rows only after the update returns, as in the
                    // transaction marker command.
                    foreach (DataRow dr in Ds.Tables["Pozycje"].Select("id in (" + sWhere + ")"))
                    {
                        dr["ZnacznikD"] = cmb_ZnChangeD.SelectedItem.Value;
                    }
                }
                catch
                {
                }
                finally
                {
                    cmb_znacznik.Tag = Convert.ToInt16(cmb_znacznik.SelectedValue);
                    mySqlConnection.Close();
                    mySqlConnection.Dispose();
                    mySqlCommand.Dispose();
                }
            }

        }

        private void cmb_Rodzaj_SelectedItemChanged(object sender, EventArgs e)
        {
            // A wait cursor is shown while the data query is rebuilt and the positions reloaded.
            Kursorek2 eKursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            // Keeps only transactions due today or earlier. Both dates are compared as style-120
            // strings cut to 10 characters, so the time of day is ignored.
            sSqlDane = WpiszTransakcjeFKF(" and convert(varchar(10),t.termin,120)<=convert(varchar(10),getdate(),120) ", false);
            PobierzDanePozycji();
            eKursor.ZerujKursor(this);
            eKursor = null;
        }

        protected override void Dispose(bool disposing)
        {
            // The designer components are released only on explicit disposal, not when called from
            // a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Removes the window from WelvaNex's window registry when the form is disposed, so it
            // can be opened again.
            WelvaNex.UsunOkno(WelvaNex.E_Okna.Windykacja);
            // Base disposal runs last, after the window has been unregistered.
            base.Dispose(disposing);
        }

    }
}
