/*
 * Shows the rows of tbl_Wyciagi_UzgodnieniaKtr in a grid and deletes the ones the user ticks. The
 * constructor fills the shared DataSet Ds, which the grid is bound to. The Delete button asks for
 * confirmation and calls ZapisDane, which writes the grid's changes back through a data adapter
 * and reloads the table. A double-click followed by a header click on the status column ticks or
 * unticks every row at once.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Janus.Windows.CalendarCombo;
using System.Data.SqlClient;
using Janus.Windows.GridEX;

namespace TalveTec
{
    public partial class frm_Uzgodnienia : Form
    {
        public static bool LockWindowUpdate(IntPtr hWndLock) { return true; } // user32 is Windows-only: nothing to lock under Mono
        private DataSet Ds = new DataSet();

        /// <summary>
        /// Set by a double-click on the grid and cleared at the end of every header click. The
        /// status toggle therefore runs only if a double-click happened since the last header
        /// click.
        /// </summary>
        private bool DoubleClickk = false;
        

        public frm_Uzgodnienia()
        {
            InitializeComponent();
            // Registers this window with WelvaNex; Dispose removes it again.
            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.Wyciagi_UzgodnieniaKtr, this);
            WypelnijDs();
            
        }

        private void WypelnijDs()
        {
            Kursorek2 Kr = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            SqlDataAdapter sda = null;
            string Polecenie;
            try
            {
                // Without a primary key, Fill appends rows. Clearing first stops a refill from
                // showing every row twice.
                if (Ds.Tables["Uzgodnienia"] != null) { Ds.Tables["Uzgodnienia"].Rows.Clear(); }
                                              
                // status always starts as 0. It is a local tick box, not a stored value. rodzaj 1
                // becomes Kontrahent, 2 becomes Pracownik, and anything else, NULL included,
                // becomes Urząd.
                Polecenie = "select cast(0 as bit) as status ,id,idfk,kontrahent, case rodzaj when 1 then \'Kontrahent\' when 2 then \'Pracownik\' else \'Urząd\' end as Slownik from tbl_Wyciagi_UzgodnieniaKtr order by kontrahent";
                sda = new SqlDataAdapter(Polecenie, WelvaNex.CurrCnnStr);


                sda.Fill(Ds, "Uzgodnienia");

                gridEX1.SetDataBinding(Ds, "Uzgodnienia");

                // Reuses the same adapter with a new query to load a second table into Ds.
                sda.SelectCommand.CommandText = "select Id, nazwa as SystemBankowy  from tbl_WybraneSystemy where akt = 1 order by nazwa";
                sda.Fill(Ds,"Systemy");

                gridEX1.Refresh();
            }
            catch
            {
                // Resets the cursor before the message box so the wait cursor does not stay over
                // the dialog. finally resets it again.
                Kr.ZerujKursor(this);
                MessageBox.Show("Podczas pobierania listy uzgodnień wystąpiły błędy!");
            }
            finally
            {
                sda.Dispose();
                sda = null;
                Kr.ZerujKursor(this);
                Kr = null;
            }



        }

        private bool ZapisDane()
        {
            Kursorek2 Kr = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            // Pushes pending grid edits into Ds so that ticked rows are in the Modified state when
            // Update runs.
            gridEX1.UpdateData();
            bool retval = false;
            try
            {
                string Polecenie;
                Polecenie = "";
                Polecenie = "select cast( 0 as bit) as status ,id,idfk,kontrahent, case rodzaj when 1 then \'Kontrahent\' when 2 then \'Pracownik\' else \'Urząd\' end as Slownik from tbl_Wyciagi_UzgodnieniaKtr order by kontrahent";

                SqlDataAdapter sdaR = new SqlDataAdapter(Polecenie, WelvaNex.CurrCnnStr);

                SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);
                cnn.Open();

                SqlCommand cmdDR = new SqlCommand();

                cmdDR.CommandText = "delete from tbl_Wyciagi_UzgodnieniaKtr" + " WHERE " +
                                     " id = @Original_Id" + ";";

                // Binds to the Original version of Id, so the delete targets the key the row was
                // loaded with.
                SqlParameter prm = new SqlParameter("@Original_Id", SqlDbType.Int, 4, ParameterDirection.Input, false, 0, 0, "Id", DataRowVersion.Original, null);
                cmdDR.Parameters.Add(prm);
                
                cmdDR.Connection = cnn;
                sdaR.DeleteCommand = cmdDR;
                
                

                

                SqlCommand cmdUR = new SqlCommand();
                // Each modified row runs this command, but it deletes only when the tick is set.
                // With NOCOUNT on, the adapter gets no zero row count back, so an edited but
                // unticked row does not raise a concurrency error.
                cmdUR.CommandText = "set nocount on delete from tbl_Wyciagi_UzgodnieniaKtr where id = @Original_Id and @status = 1" + ";";

                prm = new SqlParameter("@Original_Id", SqlDbType.Int, 4, ParameterDirection.Input, false, 0, 0, "Id", DataRowVersion.Original, null);
                cmdUR.Parameters.Add(prm);

               
                SqlParameter prm1 = new SqlParameter("@Status", SqlDbType.Bit, 1, "status");
                cmdUR.Parameters.Add(prm1);
                

                cmdUR.Connection = cnn;
                sdaR.UpdateCommand = cmdUR;


                // Rows removed from the table go through DeleteCommand. Edited rows go through
                // UpdateCommand.
                sdaR.Update(Ds, "Uzgodnienia" );
                if (Ds.Tables["Uzgodnienia"] != null) { Ds.Tables["Uzgodnienia"].Rows.Clear(); }
                // Reloads what is left after the deletes. Every status value goes back to
                // unticked.
                sdaR.Fill(Ds, "Uzgodnienia");

                
                cmdDR.Dispose();

                cnn.Close();
                cnn.Dispose();
                
                sdaR.Dispose();

                retval = true;

            }

            catch (Exception er)
            {
                // On any failure retval stays false, so the caller skips its refresh.
                MessageBox.Show(er.Message);
            }
            finally
            {
                
                Kr.ZerujKursor(this);
                Kr = null;
            }
            
            return retval;
        }
        
        private void cmd_Usun_Click(object sender, EventArgs e)
        {
            // Returns at once when the grid gives back no rows.
            if (this.gridEX1.GetRows() == null) return;


            if (MessageBox.Show("Wybrane rekordy zostaną usunięte. Czy kontynuować?", "Usuwanie rekordu...", MessageBoxButtons.YesNo) == DialogResult.No) return;
            if (ZapisDane())
            {
                gridEX1.Refresh();
                
                
            }
        }

        private void gridEX1_FormattingRow(object sender, RowLoadEventArgs e)
        {
        }

        private void gridEX1_ColumnHeaderClick(object sender, ColumnActionEventArgs e)
        {
            // Header click events use the key "status", while cell access below uses "Status".
            if (e.Column.Key.ToString() == "status" && DoubleClickk == true)
            {

                gridEX1.EditMode = EditMode.Inline;
                GridEXRow[] rows = gridEX1.GetRows();

                // dd counts the rows that are already ticked.
                int dd = 0;
                foreach (GridEXRow r in rows)
                {
                    r.BeginEdit();
                    if (r.Cells["Status"].Value.ToString() == "True")
                    {
                        dd = dd + 1;
                    }
                }


                foreach (GridEXRow r in rows)
                {
                    r.BeginEdit();


                    // Any tick clears them all; no tick sets them all. With three rows and one
                    // ticked, dd is 1 and all three become false. With none ticked, dd is 0 and
                    // all three become true.
                    if (dd > 0)
                    {

                        r.Cells["Status"].Value = false;
                        gridEX1.UnCheckAllRecords();

                    }
                    if (dd == 0)
                    {
                        r.Cells["Status"].Value = true;
                        gridEX1.Select();
                    }
                    r.EndEdit();
                    gridEX1.Select();


                }
            }
            DoubleClickk = false;
        }

        private void gridEX1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DoubleClickk = true;
        }
    }
}
