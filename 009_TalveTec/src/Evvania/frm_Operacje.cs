/*
 * Edits a list of operations stored in tbl_OperacjeEvvania, each tied to up to three posting
 * templates, together with the mapped accounts assigned to each operation. WypelnijDs loads four
 * tables into the shared DataSet Ds: Operacje and Szablony feed the main grid and its template
 * lookups, Konta feeds the account checkbox grid, and Przypisania holds the operation-account
 * links. The checkbox grid shows one operation at a time: a selection change flushes its ticks
 * into Przypisania (ZapiszDaneDoTemp) and reloads it for the new row (WpiszPrzypisaneKonta).
 * Saving writes operations first and links second, because links of new operations carry a
 * negative temporary id that ZapisDaneKonta resolves through the Idy column written by
 * ZapisDaneOperacje.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TalveTec;
using Janus.Windows.GridEX;
using Janus.Windows.UI.Dock;
using System.Data.SqlClient;
using System.Xml.Xsl;
using System.Data.OleDb;
using Janus.Windows.GridEX.EditControls;

namespace Evvania
{
    public partial class frm_Operacje : Form
    {

        #region "Deklaracje"


        public static bool LockWindowUpdate(IntPtr hWndLock) { return true; } // user32 is Windows-only: nothing to lock under Mono

        /// <summary>
        /// Connection string handed in by the caller; every load and save opens its own adapter or
        /// connection with it.
        /// </summary>
        private string CurrCnnStr = "";

        /// <summary>
        /// Holds the Operacje, Szablony, Konta and Przypisania tables; the grids bind directly to
        /// it, so edits land here before any save.
        /// </summary>
        private DataSet Ds = new DataSet();

        /// <summary>
        /// Callback run after each successful save of operations, called by reflection on its
        /// Method and Target with no arguments, so the target method must take no parameters.
        /// </summary>
        private Delegate dDel;



        /// <summary>
        /// InitializeComponent must run before WypelnijDs, because the load binds data to grids and
        /// columns that it creates.
        /// </summary>
        public frm_Operacje(string _sConNB, Delegate _dDel)
        {
            CurrCnnStr = _sConNB;

            dDel = _dDel;
            InitializeComponent();
            WypelnijDs();
        }


        /// <summary>
        /// Fills all four tables and wires the grids and lookups. Any failure shows a single error
        /// message and leaves whichever tables were already filled in place.
        /// </summary>
        void WypelnijDs()
        {
           Kursorek2 kursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            SqlDataAdapter a = null;
            try
            {
                // Fill appends to an existing table that has no primary key, so clearing first
                // keeps a reload from duplicating rows.
                if (Ds.Tables["Operacje"] != null)
                {
                    Ds.Tables["Operacje"].Rows.Clear();
                }

                // Idx copies id for saved rows; new rows get a negative Idx from WyliczIdX, so
                // saved and unsaved operations are keyed the same way but never collide.
                a = new SqlDataAdapter("select *, id as Idx from tbl_OperacjeEvvania where akt = 1", CurrCnnStr);
                a.Fill(Ds, "Operacje");

                gridEX1.SetDataBinding(Ds, "Operacje");


                a.SelectCommand.CommandText = "select * from tbl_SzablonyKontFK where akt = 1 order by nazwa";
                a.Fill(Ds, "Szablony");

                ((GridEX)gridEX1.DropDowns["SzablonFK"]).SetDataBinding(Ds.Tables["Szablony"].DefaultView, "");


                // The same template list backs all three SzablonFK columns, so each shows a
                // template name while storing its Id.
                GridEXColumn c1 = gridEX1.RootTable.Columns["SzablonFK1"];
                c1.HasValueList = true;
                GridEXValueListItemCollection coll1 = c1.ValueList;
                coll1.PopulateValueList(Ds.Tables["Szablony"].DefaultView, "Id", "Nazwa");

                c1 = gridEX1.RootTable.Columns["SzablonFK2"];
                c1.HasValueList = true;
                coll1 = c1.ValueList;
                coll1.PopulateValueList(Ds.Tables["Szablony"].DefaultView, "Id", "Nazwa");

                c1 = gridEX1.RootTable.Columns["SzablonFK3"];
                c1.HasValueList = true;
                coll1 = c1.ValueList;
                coll1.PopulateValueList(Ds.Tables["Szablony"].DefaultView, "Id", "Nazwa");





                // Every active mapped account appears once with IdOperacji 0 and X false; these
                // two columns are working fields that ZerujGridKonta and WpiszGridKonta rewrite
                // for whichever operation is selected.
                a.SelectCommand.CommandText = "select 0 as IdOperacji,  m.OdpowiednikTekstowy, m.Id, CAST(0 as bit) as X from tbl_MapowanieKont m where akt = 1";
                a.Fill(Ds, "Konta");

                gridEX_Konto.SetDataBinding(Ds, "Konta");



                // Only links whose account is still active are loaded, so links to deactivated
                // accounts never appear as ticks.
                a.SelectCommand.CommandText = "select o.* from tbl_KontoOperacjaEvvania o inner join tbl_MapowanieKont k on o.konto = k.id where o.akt = 1 and k.akt = 1";
                a.Fill(Ds, "Przypisania");

                gridEX1.Refresh();

            }
            catch
            {
                kursor.ZerujKursor(this);
                MessageBox.Show("Podczas pobierania listy operacji wystąpiły błędy!",
                "Okno operacji....", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            finally
            {
                a.Dispose();
                a = null;
                kursor.ZerujKursor(this);
                kursor = null;
            }


        }


        /// <summary>
        /// Hides and undocks both panels so that UstawWidocznyPanel can then dock and show exactly
        /// one of them.
        /// </summary>
        void ZerujDokowaniePaneli()
        {
                P_Czysty.Dock = DockStyle.None;
                P_SzablonyKontFKSzczegol.Dock = DockStyle.None;
				
                P_Czysty.Visible = false;
                P_SzablonyKontFKSzczegol.Visible = false;


        }


        enum E_Panel
        {
            SzablonyFK = 90011,
            SzablonyFKSzczegol = 90012,
        }

        /// <summary>
        /// Switches between the list view and the template detail view; the detail panel is shown
        /// with its inputs disabled, so it only displays data.
        /// </summary>
        void UstawWidocznyPanel(E_Panel e_P)
        {
            {
                LockWindowUpdate(Handle);
                ZerujDokowaniePaneli();
                switch (e_P)
                {
                    case E_Panel.SzablonyFK:
                        P_Czysty.Dock = DockStyle.Fill;
                        P_Czysty.Visible = true;
                        break;

                    case E_Panel.SzablonyFKSzczegol:
                        P_SzablonyKontFKSzczegol.Dock = DockStyle.Fill;
                        EnableSzablonyFK(false);
                        P_SzablonyKontFKSzczegol.Visible = true;
                        break;

                }
                LockWindowUpdate(IntPtr.Zero);
                Refresh();
            }
        }



        /// <summary>
        /// Toggles every input of the template detail panel together.
        /// </summary>
        void EnableSzablonyFK(bool enable)
        {
            txt_WnSzablonFK.Enabled = enable;
            txt_WplMaSzablonFK.Enabled = enable;
            txt_WplWnSzablonFK.Enabled = enable;
            txt_ZaplMaSzablonFK.Enabled = enable;
            txt_ZaplWnSzablonFK.Enabled = enable;
            chk_RownolegleSzablonFK.Enabled = enable;
            txt_NazwaSzablonFK.Enabled = enable;
            P_RownolegleSzablonFK.Enabled =  enable;
        }


        /// <summary>
        /// Returns the text before the first question mark, e.g. "201-1?x" gives "201-1". Text with
        /// no question mark, or with one only at index 0, is returned unchanged.
        /// </summary>
        private string TekstToPytajnika(string _sTekst)
        {
            string s = "";
            if (_sTekst.IndexOf("?") > 0)
                s = _sTekst.Substring(0, _sTekst.IndexOf("?"));
            else
                s = _sTekst;

            return s;
        }


        /// <summary>
        /// Copies one template row from Szablony into the detail panel, or blanks every field when
        /// no row matches. An empty id becomes "0" so the filter expression stays valid. Account
        /// fields go through TekstToPytajnika, so only the part before any question mark is shown.
        /// </summary>
        void WpiszDaneSzablonuFK(string s_IdSystem)
        {
            if (s_IdSystem == "") s_IdSystem = "0";

            DataRow[] dr = Ds.Tables["Szablony"].Select("Id = " + s_IdSystem);
            if (dr.Length > 0)
            {
                Lab_IdSzablonFK.Text = dr[0]["Id"].ToString();

                txt_NazwaSzablonFK.Text = dr[0]["Nazwa"].ToString();
                txt_WplWnSzablonFK.Text = TekstToPytajnika(dr[0]["WplKontoWn"].ToString());
                txt_WplMaSzablonFK.Text = TekstToPytajnika(dr[0]["WplKontoMa"].ToString());
                txt_ZaplWnSzablonFK.Text = TekstToPytajnika(dr[0]["WyplKontoWn"].ToString());
                txt_ZaplMaSzablonFK.Text = TekstToPytajnika(dr[0]["WyplKontoMa"].ToString());
                txt_WnSzablonFK.Text = TekstToPytajnika(dr[0]["KsiegowanieRownolegleWn"].ToString());
                txt_MaSzablonFK.Text = TekstToPytajnika(dr[0]["KsiegowanieRownolegleMa"].ToString());
                chk_RownolegleSzablonFK.Checked = Convert.ToBoolean(dr[0]["KsiegowanieRownolegle"]);
            }
            else    // wyzeruj dane
            {
                Lab_IdSzablonFK.Text = "";
                txt_NazwaSzablonFK.Text = "";
                txt_WplWnSzablonFK.Text = "";
                txt_WplMaSzablonFK.Text = "";
                txt_ZaplWnSzablonFK.Text = "";
                txt_ZaplMaSzablonFK.Text = "";
                txt_WnSzablonFK.Text = "";
                txt_MaSzablonFK.Text = "";
                chk_RownolegleSzablonFK.Checked = false;
            }
            dr = null;
        }



        /// <summary>
        /// The parallel-posting accounts are visible only while the checkbox is ticked, whether it
        /// was set by the user or by WpiszDaneSzablonuFK.
        /// </summary>
        void UstawWidocznySzablonFK()
        {
            P_RownolegleSzablonFK.Visible = chk_RownolegleSzablonFK.Checked;
        }



        private void chk_RownolegleSzablonFK_CheckedChanged(object sender, EventArgs e)
        {
            UstawWidocznySzablonFK();
        }


        #endregion

        /// <summary>
        /// Opens the template detail panel for the template id read from the current row's
        /// SzablonFK value; a null or DBNull value does nothing, and any exception is swallowed so
        /// a double-click never raises an error.
        /// </summary>
        private void gridEX1_RowDoubleClick(object sender, RowActionEventArgs e)
        {
           Kursorek2 kursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            try
            {
                object o = gridEX1.GetValue("SzablonFK") ;

                if(o == null) return;
                if (o == System.DBNull.Value) return;

                Int64 l = Convert.ToInt64(o);
                WpiszDaneSzablonuFK(l.ToString());
                UstawWidocznyPanel(E_Panel.SzablonyFKSzczegol);

            }
            catch
            {
            }
            finally
            {
                kursor.ZerujKursor(this);
                kursor = null;
            }
        }

        /// <summary>
        /// Starts one new operation row; refused outright while no templates exist, since
        /// validation requires at least one template per operation.
        /// </summary>
        private void cmd_Dodaj_Click(object sender, EventArgs e)
        {
            if (Ds.Tables["Szablony"].Rows.Count < 1)
            {
                MessageBox.Show("Brak zdefiniowanych szablonów księgowań. Operacja nie może być kontynuowana!",
                "Dodawanie operacji...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // AllowAddNew is switched back off in gridEX1_AddingRecord, so each click permits a
            // single new row.
            gridEX1.RootTable.AllowAddNew = InheritableBoolean.True;
            gridEX1.Row = -1;
            gridEX1.Col = 1;
            gridEX1.DelayEditionOnClick = true;
            gridEX1.AutoEdit = true;
            gridEX1.EditMode = (EditMode)0;


            // The new row's Idx is the temporary negative id; the account grid is pointed at it
            // with no ticks, so accounts ticked now are linked to that id.
            int x = WyliczIdX();
            gridEX1.SetValue("Idx", x);
            WpiszPrzypisaneKonta(x);

            WyliczIdX();
            gridEX1.Focus();
        }

        /// <summary>
        /// Fires when the new row is committed; closes add-new again and marks the form as having
        /// unsaved changes.
        /// </summary>
        private void gridEX1_AddingRecord(object sender, CancelEventArgs e)
        {
            gridEX1.RootTable.AllowAddNew = InheritableBoolean.False;
            cmd_Zapisz.Enabled = true;

        }

        /// <summary>
        /// Flushes the account ticks into Przypisania first, then saves links only after operations
        /// saved, because links of new operations need the Idy values those inserts write. Save
        /// stays enabled when the operation save fails.
        /// </summary>
        private void cmd_Zapisz_Click(object sender, EventArgs e)
        {
            gridEX1.RootTable.AllowAddNew = InheritableBoolean.False;
            gridEX1.EditMode = (EditMode)1;
            ZapiszDaneDoTemp();

            if ((ZapisDaneOperacje()))
            {
                ZapisDaneKonta();
                cmd_Zapisz.Enabled = false;
            }
        }


        /// <summary>
        /// Commits any pending grid edit into Ds, then checks every current row; Select() with no
        /// arguments skips deleted rows, so they are not checked. The first row missing Operacja,
        /// all three templates, or Fraza stops the save with a message.
        /// </summary>
        bool Validacja()
        {
            gridEX1.EditMode = (EditMode)1;
            if (gridEX1.CurrentRow != null) gridEX1.CurrentRow.EndEdit();
            gridEX1.UpdateData();
            gridEX1.Refresh();

            DataRow[] aa = Ds.Tables["Operacje"].Select();

            foreach (DataRow a in aa)
            {
                if (a["Operacja"].ToString() == "")
                {
                    MessageBox.Show("Pole Operacja nie zostało wypełnione. Zapis nie może być kontynuowany!",
                  "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if ((a["SzablonFK1"].ToString() == "") && (a["SzablonFK2"].ToString() == "") && (a["SzablonFK3"].ToString() == ""))
               {
                    MessageBox.Show("Nie wypelniono pola 'Szablon FK'. Zapis nie może być kontynuowany!",
                  "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }


                if (a["Fraza"].ToString() == "")
                {
                    MessageBox.Show("Pole Fraza nie zostało wypełnione. Zapis nie może być kontynuowany!",
                  "Zapis danych...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }


            }

            return true;

        }

        /// <summary>
        /// Pushes Przypisania changes, runs server-side fix-ups, then reloads the link and account
        /// tables. Returns false and shows the exception text on any failure.
        /// </summary>
        bool ZapisDaneKonta()
        {
           Kursorek2 kursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            gridEX1.Refresh();
            bool _ok = false;
            try
            {

                string sSql = "";
                sSql = "select * from tbl_KontoOperacjaEvvania where akt = 1";
                SqlDataAdapter a = new SqlDataAdapter(sSql, CurrCnnStr);

                SqlConnection c = new SqlConnection(CurrCnnStr);
                c.Open();

                SqlCommand Cmd = new SqlCommand();

                // Konto and Operacja are inserted as they stand in Ds; for operations saved in
                // this same round Operacja is still the negative temporary id here.
                Cmd.CommandText = "INSERT INTO tbl_KontoOperacjaEvvania (Konto, Operacja, Akt) "
                                + "VALUES (@Konto, @Operacja, @Akt);";
                Cmd.Parameters.Add(new SqlParameter("@Konto", SqlDbType.Int, 4, "Konto"));
                Cmd.Parameters.Add(new SqlParameter("@Operacja", SqlDbType.Int, 4, "Operacja"));
                Cmd.Parameters.Add(new SqlParameter("@Akt", SqlDbType.Bit, 1, "Akt"));

                Cmd.Connection = c;
                a.InsertCommand = Cmd;

                SqlCommand Cmd1 = new SqlCommand();
                Cmd1.CommandText = "UPDATE  tbl_KontoOperacjaEvvania "
                            + "SET Akt = @Akt "
                            + "WHERE Id = @Original_Id;";
                Cmd1.Parameters.Add(new SqlParameter("@Akt", SqlDbType.Bit, 1, "Akt"));

                // The original row version is used so that deleted rows, whose current values
                // cannot be read, still supply their Id.
                Cmd1.Parameters.Add(new SqlParameter("@Original_Id", SqlDbType.Int, 4, ParameterDirection.Input,
                    false, 0, 0, "Id", DataRowVersion.Original, null));

                Cmd1.Connection = c;
                a.UpdateCommand = Cmd1;

                SqlCommand Cmd2 = new SqlCommand();
                // Deleting a link only clears akt; rows are never removed from the table.
                Cmd2.CommandText = "UPDATE  tbl_KontoOperacjaEvvania  SET akt = 0  WHERE Id = @Original_Id;";

                Cmd2.Parameters.Add(new SqlParameter("@Original_Id", SqlDbType.Int, 4, ParameterDirection.Input,
                    false, 0, 0, "Id", DataRowVersion.Original, null));

                Cmd2.Connection = c;
                a.DeleteCommand = Cmd2;

                a.Update(Ds, "Przypisania");

                Cmd1.Parameters.Clear();

                // Replaces each negative temporary Operacja with the real id of the operation
                // whose Idy matches it. Example: a new operation saved with Idy -1 that received
                // id 42 turns links with Operacja -1 into 42.
                Cmd1.CommandText = "update tbl_KontoOperacjaEvvania set operacja = x.id " +
    "from tbl_KontoOperacjaEvvania o inner join tbl_OperacjeEvvania x on o.operacja = x.idy and o.operacja < 0";

                Cmd1.ExecuteNonQuery();

                // Deactivates links whose account has itself been deactivated.
                Cmd1.CommandText = "Update tbl_KontoOperacjaEvvania set akt = 0 where konto in (select id from tbl_MapowanieKont where akt = 0)";
                Cmd1.ExecuteNonQuery();

                // Clears every Idy once the join is done; after the reload all Idx are positive,
                // so WyliczIdX hands out -1 again and must not match an older operation.
                Cmd1.CommandText = "update tbl_OperacjeEvvania set idy = 0";
                Cmd1.ExecuteNonQuery();

                if (Ds.Tables["Przypisania"] != null)
                {
                    Ds.Tables["Przypisania"].Rows.Clear();
                }

                // The adapter's select command still reads tbl_KontoOperacjaEvvania here, so links
                // come back with their real operation ids.
                a.Fill(Ds, "Przypisania");


                // After this reload every account is unticked with IdOperacji 0 until the
                // selection changes again.
                Ds.Tables["Konta"].Clear();

                a.SelectCommand.CommandText = "select 0 as IdOperacji,  m.OdpowiednikTekstowy, m.Id, CAST(0 as bit) as X from tbl_MapowanieKont m where akt = 1";
                a.Fill(Ds, "Konta");

                Cmd.Dispose();
                Cmd1.Dispose();
                Cmd2.Dispose();
                c.Close();
                c.Dispose();
                a.Dispose();

                _ok = true;
            }
            catch (Exception exx)
            {
                MessageBox.Show(exx.Message);

            }
            finally
            {
                kursor.ZerujKursor(this);
                kursor = null;
            }

            return _ok;
        }
        /// <summary>
        /// Validates, then pushes Operacje changes, inserting new rows with Idy set to their
        /// temporary Idx. On success the table is reloaded from the server and the callback runs.
        /// Returns false on failed validation or any exception.
        /// </summary>
        bool ZapisDaneOperacje()
        {
            if (!Validacja())
                return false;

           Kursorek2 kursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            bool _ok = false;
            try
            {

                string sSql = "";
                sSql = "select *, id as Idx from tbl_OperacjeEvvania where akt = 1";
                SqlDataAdapter a = new SqlDataAdapter(sSql, CurrCnnStr);

                SqlConnection c = new SqlConnection(CurrCnnStr);
                c.Open();

                SqlCommand Cmd = new SqlCommand();

                Cmd.CommandText = "INSERT INTO tbl_OperacjeEvvania (Idy, Operacja, SzablonFK1, SzablonFK2, SzablonFK3, Fraza, FrazaDod , Fraza2, FrazaDod2 , Akt ) "
                                + "VALUES (@Idx, @Operacja, @SzablonFK1, @SzablonFK2, @SzablonFK3, @Fraza, @FrazaDod, @Fraza2, @FrazaDod2 , 1)";
                Cmd.Parameters.Add(new SqlParameter("@Operacja", SqlDbType.VarChar, 100, "Operacja"));
                Cmd.Parameters.Add(new SqlParameter("@SzablonFK1", SqlDbType.Int, 4, "SzablonFK1"));
                Cmd.Parameters.Add(new SqlParameter("@SzablonFK2", SqlDbType.Int, 4, "SzablonFK2"));
                Cmd.Parameters.Add(new SqlParameter("@SzablonFK3", SqlDbType.Int, 4, "SzablonFK3"));       
                
                Cmd.Parameters.Add(new SqlParameter("@Fraza", SqlDbType.VarChar, 100, "Fraza"));
                Cmd.Parameters.Add(new SqlParameter("@FrazaDod", SqlDbType.VarChar, 100, "FrazaDod"));

                Cmd.Parameters.Add(new SqlParameter("@Fraza2", SqlDbType.VarChar, 100, "Fraza2"));
                Cmd.Parameters.Add(new SqlParameter("@FrazaDod2", SqlDbType.VarChar, 100, "FrazaDod2"));
                Cmd.Parameters.Add(new SqlParameter("@Idx", SqlDbType.Int, 4, "Idx"));

                Cmd.Connection = c;
                a.InsertCommand = Cmd;

                SqlCommand Cmd1 = new SqlCommand();
                Cmd1.CommandText =
                    "UPDATE  tbl_OperacjeEvvania  SET Fraza2 = @Fraza2, FrazaDod2=@FrazaDod2, Fraza = @Fraza, FrazaDod=@FrazaDod, Operacja = @Operacja, SzablonFK1 = @SzablonFK1, SzablonFK2 = @SzablonFK2, SzablonFK3 = @SzablonFK3 "
                    + "WHERE Id = @Original_Id;";


                Cmd1.Parameters.Add(new SqlParameter("@Operacja", SqlDbType.VarChar, 100, "Operacja"));
                Cmd1.Parameters.Add(new SqlParameter("@SzablonFK1", SqlDbType.Int, 4, "SzablonFK1"));
                Cmd1.Parameters.Add(new SqlParameter("@SzablonFK2", SqlDbType.Int, 4, "SzablonFK2"));
                Cmd1.Parameters.Add(new SqlParameter("@SzablonFK3", SqlDbType.Int, 4, "SzablonFK3"));
                
                Cmd1.Parameters.Add(new SqlParameter("@Fraza", SqlDbType.VarChar, 100, "Fraza"));
                Cmd1.Parameters.Add(new SqlParameter("@FrazaDod", SqlDbType.VarChar, 100, "FrazaDod"));

                Cmd1.Parameters.Add(new SqlParameter("@Fraza2", SqlDbType.VarChar, 100, "Fraza2"));
                Cmd1.Parameters.Add(new SqlParameter("@FrazaDod2", SqlDbType.VarChar, 100, "FrazaDod2"));




                Cmd1.Parameters.Add(new SqlParameter("@Original_Id", SqlDbType.Int, 4, ParameterDirection.Input,
                    false, 0, 0, "Id", DataRowVersion.Original, null));

                Cmd1.Connection = c;
                a.UpdateCommand = Cmd1;

                SqlCommand Cmd2 = new SqlCommand();
                // Deleting an operation clears akt on the operation and on all its account links
                // in one batch.
                Cmd2.CommandText =
                    "UPDATE  tbl_OperacjeEvvania  SET akt = 0  WHERE Id = @Original_Id; UPDATE  tbl_KontoOperacjaEvvania  SET akt = 0  WHERE Operacja = @Original_Id";


                Cmd2.Parameters.Add(new SqlParameter("@Original_Id", SqlDbType.Int, 4, ParameterDirection.Input,
                    false, 0, 0, "Id", DataRowVersion.Original, null));

                Cmd2.Connection = c;
                a.DeleteCommand = Cmd2;

                // Inserts, updates and soft deletes are all sent in this one call, each row
                // according to its state.
                a.Update(Ds, "Operacje");

                if (Ds.Tables["Operacje"] != null)
                {
                    Ds.Tables["Operacje"].Rows.Clear();
                }
                // Reloaded rows carry their real id as Idx, so no negative Idx remains after this
                // point.
                a.Fill(Ds, "Operacje");

                Cmd.Dispose();
                Cmd1.Dispose();
                Cmd2.Dispose();
                c.Close();
                c.Dispose();
                a.Dispose();

                object[] _objs = null;
                // Reached only after the write and reload succeeded.
                dDel.Method.Invoke(dDel.Target, _objs);

                _ok = true;
            }
            catch (Exception exx)
            {
                MessageBox.Show(exx.Message);

            }
            finally
            {
                kursor.ZerujKursor(this);
                kursor = null;
            }

            return _ok;


        }

        /// <summary>
        /// Marks the current row deleted after confirmation and saves at once; if the save fails,
        /// Save stays enabled so the pending deletion can be retried.
        /// </summary>
        private void cmd_Usun_Click(object sender, EventArgs e)
        {
            if (gridEX1.GetRow() == null) return;

            DataRowView r = (DataRowView)gridEX1.GetRow().DataRow;

            if (MessageBox.Show("Wybrany rekord zostanie usunięty. Czy kontynuować?", "Usuwanie rekordu...", 
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return ;
            if (r != null) r.Delete();


            gridEX1.RootTable.AllowAddNew = InheritableBoolean.False;
            
            if (ZapisDaneOperacje())
            {
                ZapisDaneKonta();
                cmd_Zapisz.Enabled = false;
            }
            else
                cmd_Zapisz.Enabled = true;
            gridEX1.Refresh();








        }

        /// <summary>
        /// Unsaved changes are tracked only by whether Save is enabled. Answering No closes without
        /// saving; a failed operation save cancels the close.
        /// </summary>
        private void frm_Operacje_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (cmd_Zapisz.Enabled)
            {
                if (MessageBox.Show("Istnieją niezapisane rekordy. Czy zapisać?", "Zamykanie okna...", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    return;


                gridEX1.RootTable.AllowAddNew = InheritableBoolean.False;
                gridEX1.EditMode = (EditMode)1;
                ZapiszDaneDoTemp();

                if (ZapisDaneOperacje())
                {
                    ZapisDaneKonta();
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }



        /// <summary>
        /// Returns from the template detail panel to the list.
        /// </summary>
        private void cmd_ListaSzablonFK_Click(object sender, EventArgs e)
        {
            UstawWidocznyPanel(E_Panel.SzablonyFK);
        }

        /// <summary>
        /// Shows the template chosen in the current cell, but only when the current column is
        /// SzablonFK1, SzablonFK2 or SzablonFK3; any other column or an empty cell does nothing,
        /// and exceptions are swallowed.
        /// </summary>
        private void cmd_szczegolyFK_Click(object sender, EventArgs e)
        {

            try
            {
                object o = null;

                if (gridEX1.Col < 0) return;
                if (gridEX1.RootTable.Columns[gridEX1.Col].Key.ToString() == "SzablonFK1") o = gridEX1.GetValue("SzablonFK1");
                if (gridEX1.RootTable.Columns[gridEX1.Col].Key.ToString() == "SzablonFK2") o = gridEX1.GetValue("SzablonFK2");
                if (gridEX1.RootTable.Columns[gridEX1.Col].Key.ToString() == "SzablonFK3") o = gridEX1.GetValue("SzablonFK3");



                if (o == null) return;
                if (o == System.DBNull.Value) return;

                Int64 l = Convert.ToInt64(o);
                WpiszDaneSzablonuFK(l.ToString());
                UstawWidocznyPanel(E_Panel.SzablonyFKSzczegol);

            }
            catch
            {
            }

        }

        /// <summary>
        /// Shared by both grids: any cell edit, account ticks included, marks the form as having
        /// unsaved changes.
        /// </summary>
        private void gridEX_CellValueChanged(object sender, ColumnActionEventArgs e)
        {
            cmd_Zapisz.Enabled = true;
        }


        /// <summary>
        /// Flushes the ticks still held in Konta, which at this point belong to the previously
        /// shown operation, then reloads Konta for the new row's Idx. Rows whose Idx is null or
        /// DBNull are ignored.
        /// </summary>
        private void gridEX1_SelectionChanged(object sender, EventArgs e)
        {
           Kursorek2 kursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            try
            {
                object o = gridEX1.GetValue("Idx");

                if (o == null) return;
                if (o == System.DBNull.Value) return;

                Int32 x = Convert.ToInt32(o);
                ZapiszDaneDoTemp();
                WpiszPrzypisaneKonta(x);

            }
            catch
            {
            }
            finally
            {
                kursor.ZerujKursor(this);
                kursor = null;
            }
        }


        /// <summary>
        /// Mirrors the account grid into Przypisania for the operation in IdOperacji: a ticked
        /// account reactivates its existing link or adds one, an unticked account deactivates an
        /// existing link, and unticked accounts with no link are skipped. A failure on one account
        /// is swallowed and the loop goes on.
        /// </summary>
        void ZapiszDaneDoTemp()
        {
            DataRow[] a = Ds.Tables["Konta"].Select();

            foreach (DataRow r in a)
            {
                try
                {
                    // Example: account 7 ticked while operation -1 is shown, with no match, adds a
                    // Przypisania row Konto 7, Operacja -1, Akt true.
                    DataRow[] s = Ds.Tables["Przypisania"].Select("Konto=" + r["Id"].ToString() + " and Operacja=" + r["IdOperacji"].ToString());
                    if (Convert.ToBoolean(r["X"]))
                    {
                        if (s.Length > 0)
                        {
                            s[0]["Akt"] = true;
                        }
                        else
                        {
                            DataRow _new = Ds.Tables["Przypisania"].NewRow();
                            _new["Akt"] = true;
                            _new["Konto"] = r["Id"];
                            _new["Operacja"] = r["IdOperacji"];
                            Ds.Tables["Przypisania"].Rows.Add(_new);

                        }
                    }
                    else
                    {
                        if (s.Length > 0)
                        {
                            s[0]["Akt"] = false;
                        }

                    }
                }
                catch
                {
                }
            }
        }


        /// <summary>
        /// The grid is cleared first so ticks from the previously shown operation do not survive.
        /// </summary>
        void WpiszPrzypisaneKonta(int iId)
        {
            ZerujGridKonta();
            WpiszGridKonta(iId);
        }


        /// <summary>
        /// Ticks every account with an active link to iId, then stamps iId on all Konta rows so
        /// ZapiszDaneDoTemp knows which operation the ticks belong to.
        /// </summary>
        void WpiszGridKonta(int iId)
        {

            DataRow[] a = Ds.Tables["Przypisania"].Select("Operacja=" + iId.ToString() + " and Akt = true");

            foreach (DataRow r in a)
            {
                DataRow[] r1 = Ds.Tables["Konta"].Select("Id=" + r["Konto"].ToString());
                r1[0]["X"] = true ;

            }

            a = Ds.Tables["Konta"].Select();
            foreach (DataRow r in a)
            {
                r["IdOperacji"] = iId;
            }

        }

        void ZerujGridKonta()
        {
            DataRow[] a = Ds.Tables["Konta"].Select();
            foreach (DataRow r in a)
            {
                r["X"] = false;
                r["IdOperacji"] = 0;
            }
        }


        /// <summary>
        /// Returns one below the smallest Idx, and never more than -1. Example: Idx values 5 and 7
        /// give -1; with a new row at -1 already present the result is -2.
        /// </summary>
        int WyliczIdX()
        {
            int iId = 0;
            DataRow[] a = Ds.Tables["Operacje"].Select();

            foreach (DataRow r in a)
            {
                if (iId > Convert.ToInt32(r["Idx"]))
                    iId = Convert.ToInt32(r["Idx"]);
            }

            return iId - 1;
        }


        /// <summary>
        /// Immutable pair of an integer key and a string value, exposed through read-only
        /// properties.
        /// </summary>
        private class DictionarySource
        {
            private int _iKey;
            private string _sValue;

            public DictionarySource(int iKey, string sValue)
            {
                _iKey = iKey;
                _sValue = sValue;
            }

            public int Key
            {
                get { return _iKey; }
            }

            public string Value
            {
                get { return _sValue; }
            }
        }



    }
}
