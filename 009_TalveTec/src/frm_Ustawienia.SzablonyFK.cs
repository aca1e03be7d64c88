/*
 * Manages the account templates held in tbl_SzablonyKontFK from the settings form. The grid edits
 * the data-set table "SzablonyFK" in memory, and ZapisSzablonFK sends that table's pending
 * inserts, updates and deletes to the database, reloads it and reports the largest Id. The delete
 * handler refuses templates still referenced in the "Operacje" table and asks for confirmation. It
 * then marks the row deleted and relies on ZapisSzablonFK to issue the actual DELETE.
 * EnableSzablonyFK switches every template editing control together, and each account field's
 * button shows the shared help text from TekstPomocy. The methods share the form's Ds data set,
 * the grid gridEX4 and the connection string WelvaNex.CurrCnnStr.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace TalveTec
{
    public partial class frm_Ustawienia : Form
    {
        /// <summary>
        /// Saves the pending changes of Ds table "SzablonyFK", then reloads it. Returns true only
        /// when every step succeeds; on any exception it shows the message and returns false.
        /// i_MaxId receives the largest Id in the table after the save, or -1 when the table has no
        /// rows. The cursor is reset to default in finally, so callers can set a wait cursor
        /// beforehand.
        /// </summary>
        private bool ZapisSzablonFK(ref int i_MaxId)
        {
            bool blnresult = false;
            try
            {
                string SQLCommand = "";
                // Each *X column is the account text up to, but not including, the first '?'. For
                // "131-?" CHARINDEX gives 5, so SUBSTRING(...,1,4) returns "131-". With no '?' it
                // takes up to 100 characters, the same length as the VarChar(100) parameters
                // below. Only rows with akt = 1 are loaded, ordered by Nazwa, and the same query
                // serves the Fill after the save.
                SQLCommand = "Select substring(WplKontoWn,1,case when Charindex('?',WplKontoWn,1) > 0 then Charindex('?',WplKontoWn,1) - 1 else 100 end ) as WplKontoWnX, substring(WplKontoMa,1,case when Charindex('?',WplKontoMa,1) > 0 then Charindex('?',WplKontoMa,1) - 1 else 100 end ) as WplKontoMaX, substring(WyplKontoWn,1,case when Charindex('?',WyplKontoWn,1) > 0 then Charindex('?',WyplKontoWn,1) - 1 else 100 end ) as WyplKontoWnX, substring(WyplKontoMa,1,case when Charindex('?',WyplKontoMa,1) > 0 then Charindex('?',WyplKontoMa,1) - 1 else 100 end ) as WyplKontoMaX, * from tbl_SzablonyKontFK where akt = 1 order by Nazwa";
                SqlDataAdapter DA = new SqlDataAdapter(SQLCommand, WelvaNex.CurrCnnStr);
                SqlConnection Cnn = new SqlConnection(WelvaNex.CurrCnnStr);
                // The connection is opened once and shared by all three adapter commands and the
                // MAX query. Because it is already open, Update and Fill use it as it is instead
                // of opening and closing it themselves.
                Cnn.Open();

                SqlCommand cmd1 = new SqlCommand();
                // Akt is written as the literal 1, so every inserted template is active and
                // appears in the akt = 1 select. Id is not in the column list and is not read back
                // here. A new row gets its database Id only through the refill below.
                cmd1.CommandText = "INSERT INTO tbl_SzablonyKontFK (Minus, WplKontoWnNowaTr,WplKontoMaNowaTr,WyplKontoWnNowaTr,WyplKontoMaNowaTr,KsiegowanieRownolegleWnNowaTr,KsiegowanieRownolegleMaNowaTr,WplKontoWnDni,WplKontoMaDni,WyplKontoWnDni,WyplKontoMaDni,KsiegowanieRownolegleWnDni,KsiegowanieRownolegleMaDni,KsiegowanieRegula,FragmentKontaRegula, FragmentKontaOd,FragmentKontaDo, Akt,Nazwa,WplKontoWn,WplKontoMa,WyplKontoWn, WyplKontoMa,KsiegowanieRownolegle,KsiegowanieRownolegleWn,KsiegowanieRownolegleMa,znacznik,KsiegowanieRownolegleWn2NowaTr, KsiegowanieRownolegleMa2NowaTr, KsiegowanieRownolegleWn2Dni, KsiegowanieRownolegleMa2Dni ,KsiegowanieRownolegle2,KsiegowanieRownolegleWn2,KsiegowanieRownolegleMa2) VALUES (@Minus, @WplKontoWnNowaTr,@WplKontoMaNowaTr,@WyplKontoWnNowaTr,@WyplKontoMaNowaTr,@KsiegowanieRownolegleWnNowaTr,@KsiegowanieRownolegleMaNowaTr,@WplKontoWnDni,@WplKontoMaDni,@WyplKontoWnDni,@WyplKontoMaDni,@KsiegowanieRownolegleWnDni,@KsiegowanieRownolegleMaDni,@KsiegowanieRegula,@FragmentKontaRegula, @FragmentKontaOd,@FragmentKontaDo, 1,@Nazwa, @WplKontoWn, @WplKontoMa, @WyplKontoWn,@WyplKontoMa,@KsiegowanieRownolegle,@KsiegowanieRownolegleWn,@KsiegowanieRownolegleMa,@znacznik,@KsiegowanieRownolegleWn2NowaTr, @KsiegowanieRownolegleMa2NowaTr, @KsiegowanieRownolegleWn2Dni, @KsiegowanieRownolegleMa2Dni, @KsiegowanieRownolegle2,@KsiegowanieRownolegleWn2,@KsiegowanieRownolegleMa2)";

                // The last argument of each parameter is the DataTable column the adapter copies
                // from the row when it runs the command. The same list is repeated for the update
                // command, so a new template column needs a parameter in both lists and a name in
                // both SQL texts.
                cmd1.Parameters.Add(new SqlParameter("@Nazwa", SqlDbType.VarChar, 100, "Nazwa"));
                cmd1.Parameters.Add(new SqlParameter("@Minus", SqlDbType.Bit, 1, "Minus"));
                cmd1.Parameters.Add(new SqlParameter("@WplKontoWn", SqlDbType.VarChar, 100, "WplKontoWn"));
                cmd1.Parameters.Add(new SqlParameter("@WplKontoMa", SqlDbType.VarChar, 100, "WplKontoMa"));
                cmd1.Parameters.Add(new SqlParameter("@WyplKontoWn", SqlDbType.VarChar, 100, "WyplKontoWn"));
                cmd1.Parameters.Add(new SqlParameter("@WyplKontoMa", SqlDbType.VarChar, 100, "WyplKontoMa"));
                cmd1.Parameters.Add(new SqlParameter("@KsiegowanieRownolegle", SqlDbType.Bit, 1, "KsiegowanieRownolegle"));
                cmd1.Parameters.Add(new SqlParameter("@KsiegowanieRownolegleWn", SqlDbType.VarChar, 100, "KsiegowanieRownolegleWn"));
                cmd1.Parameters.Add(new SqlParameter("@KsiegowanieRownolegleMa", SqlDbType.VarChar, 100, "KsiegowanieRownolegleMa"));
                cmd1.Parameters.Add(new SqlParameter("@KsiegowanieRegula", SqlDbType.Bit, 1, "KsiegowanieRegula"));
                cmd1.Parameters.Add(new SqlParameter("@FragmentKontaRegula", SqlDbType.VarChar, 50, "FragmentKontaRegula"));
                cmd1.Parameters.Add(new SqlParameter("@FragmentKontaOd", SqlDbType.VarChar, 50, "FragmentKontaOd"));
                cmd1.Parameters.Add(new SqlParameter("@FragmentKontaDo", SqlDbType.VarChar, 50, "FragmentKontaDo"));
                cmd1.Parameters.Add(new SqlParameter("@WplKontoWnNowaTr", SqlDbType.Bit, 1, "WplKontoWnNowaTr"));
                cmd1.Parameters.Add(new SqlParameter("@WplKontoMaNowaTr", SqlDbType.Bit, 1, "WplKontoMaNowaTr"));
                cmd1.Parameters.Add(new SqlParameter("@WyplKontoWnNowaTr", SqlDbType.Bit, 1, "WyplKontoWnNowaTr"));
                cmd1.Parameters.Add(new SqlParameter("@WyplKontoMaNowaTr", SqlDbType.Bit, 1, "WyplKontoMaNowaTr"));
                cmd1.Parameters.Add(new SqlParameter("@KsiegowanieRownolegleWnNowaTr", SqlDbType.Bit, 1, "KsiegowanieRownolegleWnNowaTr"));
                cmd1.Parameters.Add(new SqlParameter("@KsiegowanieRownolegleMaNowaTr", SqlDbType.Bit, 1, "KsiegowanieRownolegleMaNowaTr"));

                // The *Dni values are integer day counts. According to the help text, the payment
                // due date of a new transaction is the document date plus this number.
                cmd1.Parameters.Add(new SqlParameter("@WplKontoWnDni", SqlDbType.Int, 4, "WplKontoWnDni"));
                cmd1.Parameters.Add(new SqlParameter("@WplKontoMaDni", SqlDbType.Int, 4, "WplKontoMaDni"));
                cmd1.Parameters.Add(new SqlParameter("@WyplKontoWnDni", SqlDbType.Int, 4, "WyplKontoWnDni"));
                cmd1.Parameters.Add(new SqlParameter("@WyplKontoMaDni", SqlDbType.Int, 4, "WyplKontoMaDni"));
                cmd1.Parameters.Add(new SqlParameter("@KsiegowanieRownolegleWnDni", SqlDbType.Int, 4, "KsiegowanieRownolegleWnDni"));
                cmd1.Parameters.Add(new SqlParameter("@KsiegowanieRownolegleMaDni", SqlDbType.Int, 4, "KsiegowanieRownolegleMaDni"));

                cmd1.Parameters.Add(new SqlParameter("@znacznik", SqlDbType.Int, 4, "znacznik"));
                
                // The second parallel-posting group (the ...2 columns) mirrors the first: an
                // on/off flag, Wn and Ma accounts, new-transaction flags and day counts.
                cmd1.Parameters.Add(new SqlParameter("@KsiegowanieRownolegleWn2", SqlDbType.VarChar, 100, "KsiegowanieRownolegleWn2"));
                cmd1.Parameters.Add(new SqlParameter("@KsiegowanieRownolegleMa2", SqlDbType.VarChar, 100, "KsiegowanieRownolegleMa2"));
                cmd1.Parameters.Add(new SqlParameter("@KsiegowanieRownolegle2", SqlDbType.Bit, 1, "KsiegowanieRownolegle2"));
                cmd1.Parameters.Add(new SqlParameter("@KsiegowanieRownolegleWn2NowaTr", SqlDbType.Bit, 1, "KsiegowanieRownolegleWn2NowaTr"));
                cmd1.Parameters.Add(new SqlParameter("@KsiegowanieRownolegleMa2NowaTr", SqlDbType.Bit, 1, "KsiegowanieRownolegleMa2NowaTr"));
                cmd1.Parameters.Add(new SqlParameter("@KsiegowanieRownolegleWn2Dni", SqlDbType.Int, 4, "KsiegowanieRownolegleWn2Dni"));
                cmd1.Parameters.Add(new SqlParameter("@KsiegowanieRownolegleMa2Dni", SqlDbType.Int, 4, "KsiegowanieRownolegleMa2Dni"));

                cmd1.Connection = Cnn;
                DA.InsertCommand = cmd1;

                SqlCommand cmd2 = new SqlCommand();
                // The update finds the row by @Original_Id and again forces Akt=1. Every other
                // listed column is overwritten from the row's current values. The WHERE clause
                // compares only the Id, so the values last saved replace whatever the database
                // held.
                cmd2.CommandText =
"UPDATE  tbl_SzablonyKontFK  SET Minus=@Minus, WplKontoWnNowaTr=@WplKontoWnNowaTr, " +
"WplKontoMaNowaTr=@WplKontoMaNowaTr,WyplKontoWnNowaTr=@WyplKontoWnNowaTr, " +
"WyplKontoMaNowaTr=@WyplKontoMaNowaTr, KsiegowanieRownolegleWnNowaTr=@KsiegowanieRownolegleWnNowaTr, " +
"KsiegowanieRownolegleMaNowaTr=@KsiegowanieRownolegleMaNowaTr,WplKontoWnDni=@WplKontoWnDni, " +
"WplKontoMaDni=@WplKontoMaDni,WyplKontoWnDni=@WyplKontoWnDni, WyplKontoMaDni=@WyplKontoMaDni, " +
"KsiegowanieRownolegleWnDni=@KsiegowanieRownolegleWnDni, KsiegowanieRownolegleMaDni=@KsiegowanieRownolegleMaDni, " +
"KsiegowanieRegula = @KsiegowanieRegula,FragmentKontaRegula = @FragmentKontaRegula, FragmentKontaOd = @FragmentKontaOd," +
"FragmentKontaDo = @FragmentKontaDo,  Akt=1, Nazwa = @Nazwa, WplKontoWn = @WplKontoWn, WplKontoMa = @WplKontoMa, " +
"WyplKontoWn = @WyplKontoWn, WyplKontoMa = @WyplKontoMa,KsiegowanieRownolegle=@KsiegowanieRownolegle," +
"KsiegowanieRownolegleWn=@KsiegowanieRownolegleWn,KsiegowanieRownolegleMa=@KsiegowanieRownolegleMa,znacznik=@znacznik , " +
"KsiegowanieRownolegleWn2NowaTr=@KsiegowanieRownolegleWn2NowaTr, KsiegowanieRownolegleMa2NowaTr=@KsiegowanieRownolegleMa2NowaTr, " +
"KsiegowanieRownolegleWn2Dni=@KsiegowanieRownolegleWn2Dni, KsiegowanieRownolegleMa2Dni=@KsiegowanieRownolegleMa2Dni , KsiegowanieRownolegle2=@KsiegowanieRownolegle2,KsiegowanieRownolegleWn2=@KsiegowanieRownolegleWn2," +
"KsiegowanieRownolegleMa2=@KsiegowanieRownolegleMa2 " +
"WHERE Id = @Original_Id;"; 
                cmd2.Parameters.Add(new SqlParameter("@Nazwa", SqlDbType.VarChar, 100, "Nazwa"));
                cmd2.Parameters.Add(new SqlParameter("@Minus", SqlDbType.Bit, 1, "Minus"));
                cmd2.Parameters.Add(new SqlParameter("@WplKontoWn", SqlDbType.VarChar, 100, "WplKontoWn"));
                cmd2.Parameters.Add(new SqlParameter("@WplKontoMa", SqlDbType.VarChar, 100, "WplKontoMa"));
                cmd2.Parameters.Add(new SqlParameter("@WyplKontoWn", SqlDbType.VarChar, 100, "WyplKontoWn"));
                cmd2.Parameters.Add(new SqlParameter("@WyplKontoMa", SqlDbType.VarChar, 100, "WyplKontoMa"));
                // Bound to the Original version of Id, so the WHERE clause uses the key the row
                // was loaded with, even if the Id column was changed in memory.
                cmd2.Parameters.Add(new SqlParameter("@Original_Id", SqlDbType.Int, 4, ParameterDirection.Input, false, 0, 0, "Id", DataRowVersion.Original, null));
                cmd2.Parameters.Add(new SqlParameter("@KsiegowanieRownolegle", SqlDbType.Bit, 1, "KsiegowanieRownolegle"));
                cmd2.Parameters.Add(new SqlParameter("@KsiegowanieRownolegleWn", SqlDbType.VarChar, 100, "KsiegowanieRownolegleWn"));
                cmd2.Parameters.Add(new SqlParameter("@KsiegowanieRownolegleMa", SqlDbType.VarChar, 100, "KsiegowanieRownolegleMa"));
                cmd2.Parameters.Add(new SqlParameter("@KsiegowanieRegula", SqlDbType.Bit, 1, "KsiegowanieRegula"));
                cmd2.Parameters.Add(new SqlParameter("@FragmentKontaRegula", SqlDbType.VarChar, 50, "FragmentKontaRegula"));
                cmd2.Parameters.Add(new SqlParameter("@FragmentKontaOd", SqlDbType.VarChar, 50, "FragmentKontaOd"));
                cmd2.Parameters.Add(new SqlParameter("@FragmentKontaDo", SqlDbType.VarChar, 50, "FragmentKontaDo"));
                cmd2.Parameters.Add(new SqlParameter("@WplKontoWnNowaTr", SqlDbType.Bit, 1, "WplKontoWnNowaTr"));
                cmd2.Parameters.Add(new SqlParameter("@WplKontoMaNowaTr", SqlDbType.Bit, 1, "WplKontoMaNowaTr"));
                cmd2.Parameters.Add(new SqlParameter("@WyplKontoWnNowaTr", SqlDbType.Bit, 1, "WyplKontoWnNowaTr"));
                cmd2.Parameters.Add(new SqlParameter("@WyplKontoMaNowaTr", SqlDbType.Bit, 1, "WyplKontoMaNowaTr"));
                cmd2.Parameters.Add(new SqlParameter("@KsiegowanieRownolegleWnNowaTr", SqlDbType.Bit, 1, "KsiegowanieRownolegleWnNowaTr"));
                cmd2.Parameters.Add(new SqlParameter("@KsiegowanieRownolegleMaNowaTr", SqlDbType.Bit, 1, "KsiegowanieRownolegleMaNowaTr"));

                cmd2.Parameters.Add(new SqlParameter("@WplKontoWnDni", SqlDbType.Int, 4, "WplKontoWnDni"));
                cmd2.Parameters.Add(new SqlParameter("@WplKontoMaDni", SqlDbType.Int, 4, "WplKontoMaDni"));
                cmd2.Parameters.Add(new SqlParameter("@WyplKontoWnDni", SqlDbType.Int, 4, "WyplKontoWnDni"));
                cmd2.Parameters.Add(new SqlParameter("@WyplKontoMaDni", SqlDbType.Int, 4, "WyplKontoMaDni"));
                cmd2.Parameters.Add(new SqlParameter("@KsiegowanieRownolegleWnDni", SqlDbType.Int, 4, "KsiegowanieRownolegleWnDni"));
                cmd2.Parameters.Add(new SqlParameter("@KsiegowanieRownolegleMaDni", SqlDbType.Int, 4, "KsiegowanieRownolegleMaDni"));

                cmd2.Parameters.Add(new SqlParameter("@znacznik", SqlDbType.Int, 4, "znacznik"));


                cmd2.Parameters.Add(new SqlParameter("@KsiegowanieRownolegleWn2", SqlDbType.VarChar, 100, "KsiegowanieRownolegleWn2"));
                cmd2.Parameters.Add(new SqlParameter("@KsiegowanieRownolegleMa2", SqlDbType.VarChar, 100, "KsiegowanieRownolegleMa2"));
                cmd2.Parameters.Add(new SqlParameter("@KsiegowanieRownolegle2", SqlDbType.Bit, 1, "KsiegowanieRownolegle2"));
                cmd2.Parameters.Add(new SqlParameter("@KsiegowanieRownolegleWn2NowaTr", SqlDbType.Bit, 1, "KsiegowanieRownolegleWn2NowaTr"));
                cmd2.Parameters.Add(new SqlParameter("@KsiegowanieRownolegleMa2NowaTr", SqlDbType.Bit, 1, "KsiegowanieRownolegleMa2NowaTr"));
                cmd2.Parameters.Add(new SqlParameter("@KsiegowanieRownolegleWn2Dni", SqlDbType.Int, 4, "KsiegowanieRownolegleWn2Dni"));
                cmd2.Parameters.Add(new SqlParameter("@KsiegowanieRownolegleMa2Dni", SqlDbType.Int, 4, "KsiegowanieRownolegleMa2Dni"));


                cmd2.Connection = Cnn;
                DA.UpdateCommand = cmd2;

                SqlCommand cmd3 = new SqlCommand();
                // A deleted template is removed from the table outright rather than deactivated by
                // clearing Akt.
                cmd3.CommandText = "delete from tbl_SzablonyKontFK  WHERE Id = @Original_Id;";

                cmd3.Parameters.Add(new SqlParameter("@Original_Id", SqlDbType.Int, 4, ParameterDirection.Input, false, 0, 0, "Id", DataRowVersion.Original, null));
                cmd3.Connection = Cnn;
                DA.DeleteCommand = cmd3;

                // Sends each Added, Modified and Deleted row of "SzablonyFK" through the matching
                // command above. This must come before the Rows.Clear below, or the pending
                // changes would be discarded without reaching the database.
                DA.Update(Ds, "SzablonyFK");

                // Clearing before Fill leaves the table holding only what the akt = 1 query
                // returns now, including newly inserted rows with their stored Ids.
                if (Ds.Tables["SzablonyFK"] != null)
                    Ds.Tables["SzablonyFK"].Rows.Clear();

                DA.Fill(Ds, "SzablonyFK");

                // MAX(id) runs over the whole table, inactive rows included, not only the akt = 1
                // rows that were just loaded.
                SqlCommand cmd = new SqlCommand("select max(id) from tbl_SzablonyKontFK", Cnn);
                object obj;
                obj = cmd.ExecuteScalar();
                // An empty table makes MAX return NULL, which arrives as DBNull and is mapped to
                // -1.
                if (obj != System.DBNull.Value)
                {
                    i_MaxId = Convert.ToInt32(obj);
                }
                else
                    i_MaxId = -1;
                cmd.Dispose();

                cmd1.Dispose();
                cmd2.Dispose();
                cmd3.Dispose();
                Cnn.Close();
                Cnn.Dispose();
                DA.Dispose();
                // Success is set only after every step above has completed. ListaSzablonyFKBarEx
                // runs only on this path.
                blnresult = true;
                ListaSzablonyFKBarEx();
            }
            catch (Exception ex)
            {
                // Any failure, including one inside Update or Fill, is shown to the user and
                // leaves blnresult false. The in-memory changes in Ds are not rolled back here.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Restores the default cursor on both the success and failure paths, which ends
                // the wait cursor set by the delete handler.
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
            return blnresult;
        }



        /// <summary>
        /// Deletes the template selected in gridEX4. The steps run in this order: rights call,
        /// empty-table check, selected Id, references in Operacje, user confirmation, then marking
        /// the row deleted and saving.
        /// </summary>
        private void cmd_usunSzablonFK_Click(object sender, EventArgs e)
        {

            // Called with the banking-systems right, the current user's rights and true before any
            // other step. Its return value is not used in this handler.
            WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.SystemyBankowe, DaneUsera.Uprawnienia, true);

            // There is nothing to delete when the template table is empty.
            if (Ds.Tables["SzablonyFK"].Rows.Count < 1) return;


            String SzablonId = "0";
            // Reads the Id of gridEX4's current row. A null value converts to an empty string,
            // which stops the handler.
            SzablonId = Convert.ToString(gridEX4.GetValue("Id"));
            if (String.IsNullOrEmpty(SzablonId)) return;

            DataRow[] foundRows;
            // A template referenced by any operation definition in the in-memory Operacje table
            // cannot be deleted. The Id is inserted into the filter as text, for example
            // "SchematKsiegowania = 12".
            foundRows = Ds.Tables["Operacje"].Select("SchematKsiegowania = " + SzablonId);

            if (foundRows.Length > 0)
            {
                MessageBox.Show("Usunięcie nie jest możliwe ze względu na powiązanie z definicjami operacji bankowych", "Usuwanie szablonu księgowania...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            if (MessageBox.Show("Wykonanie operacji spowoduje usunięcie szablonu FK z listy, jest to operacja nieodwracalna, czy kontynuować?", "Usuwanie szablonu księgowania...", MessageBoxButtons.YesNo) == DialogResult.No)
                return;

            // The wait cursor stays on until the finally block in ZapisSzablonFK resets it.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;


            DataRow[] foundRows4;
            // Delete only marks the row as Deleted; the database row goes away when ZapisSzablonFK
            // runs the delete command. If no row matches, the save still runs and stores whatever
            // else is pending.
            foundRows4 = Ds.Tables["SzablonyFK"].Select("Id = " + SzablonId);

            if (foundRows4 != null && foundRows4.Length > 0)
            {
                DataRow row = foundRows4[0];
                row.Delete();
            }

            int Idx = 0;
            // The largest Id written to Idx is not needed after a delete. The bool result is not
            // checked, so the calls below run whether or not the save succeeded.
            ZapisSzablonFK(ref Idx);
            ListaSzablonyFKBarEx();

            // Runs last, after the template table has been reloaded by the save.
            ZaladujDostepneOperacje();
        }


        /// <summary>
        /// Only turns editing on; this handler contains no disabling path.
        /// </summary>
        private void cmd_EdytujSzablonyFK_Click(object sender, EventArgs e)
        {
            EnableSzablonyFK(true);
        }

        /// <summary>
        /// Sets Enabled on every template input together: account text boxes and their combo boxes,
        /// new-transaction checkboxes, day-count fields, the three panels and cmb_znacznik. A
        /// control added to the template editor has to be added here as well, or it will not follow
        /// edit mode.
        /// </summary>
        private void EnableSzablonyFK(bool enable)
        {
            txt_WnSzablonFK.Enabled = enable;
            txt_MaSzablonFK.Enabled = enable;

            txt_WplMaSzablonFK.Enabled = enable;
            txt_WplWnSzablonFK.Enabled = enable;
            txt_ZaplMaSzablonFK.Enabled = enable;
            txt_ZaplWnSzablonFK.Enabled = enable;

            chk_RownolegleSzablonFK.Enabled = enable;
            chk_RegulaSzablonFK.Enabled = enable;


            txt_NazwaSzablonFK.Enabled = enable;
            chk_SzKNaMinus.Enabled = enable;

            chk_RWnTr.Enabled = enable;
            chk_RMaTr.Enabled = enable;
            chk_PWnTr.Enabled = enable;
            chk_PMaTr.Enabled = enable;

            chk_WnTrR.Enabled = enable;
            chk_MaTrR.Enabled = enable;



            txt_RWnTr.Enabled = enable;
            txt_RMaTr.Enabled = enable;
            txt_PWnTr.Enabled = enable;
            txt_PMaTr.Enabled = enable;

            txt_WnTrR.Enabled = enable;
            txt_MaTrR.Enabled = enable;


            cmb_WplWnSzablonFK.Enabled = enable;
            cmb_WplMaSzablonFK.Enabled = enable;
            cmb_ZaplWnSzablonFK.Enabled = enable;
            cmb_ZaplMaSzablonFK.Enabled = enable;
            cmb_WnSzablonFK.Enabled = enable;
            cmb_MaSzablonFK.Enabled = enable;


            P_RownolegleSzablonFK.Enabled = enable;
            P_Rownolegle2SzablonFK.Enabled = enable;
            P_RegulaSzablonFK.Enabled = enable;

            cmb_znacznik.Enabled = enable;
            chk_Rownolegle2SzablonFK.Enabled = enable;
        }

        /// <summary>
        /// Help text shared by all six account-field buttons. It lists the macro letters users may
        /// type into those fields, so it has to be kept in step with the macros that are actually
        /// supported.
        /// </summary>
        private string TekstPomocy()
        {
            return "Pola (Przychody, Rozchody, Konto) powinny zawierać konto Symfonii FK lub FKF z ewentualnym uwzględnieniem makr:\n K - Kontrahent, P - Pracownik, U - Urząd, B - konto bankowe, T - konto z transakcji, R - reguła konta firmy (np. 131-R), G - konto z tagu księgowania, SQL - parametr zwracany z procedury uzytkownika." +
            "\nUstawienie checkboxu 'Nowa transakcja' spowoduje, że o ile podane konto jest kontem rozrachunkowym to do zapisu będzie dodawana nowa transakcja." +
            "\nPole liczba dni służy do wyliczania terminu płatności dla tworzonej transakcji. Termin płatności zostanie wyliczony ze wzoru: DataDok + Liczba dni.";
        }





        /// <summary>
        /// Shows the help text anchored to this text box, passing the box's width and height.
        /// Pomoc.Show is called twice with the same text and box, first with 1 and then with 5000
        /// as the last argument. The five handlers below repeat this pattern for their own boxes.
        /// </summary>
        private void txt_WplWnSzablonFK_ButtonClick(object sender, EventArgs e)
        {
            Pomoc.Show(TekstPomocy(), txt_WplWnSzablonFK, txt_WplWnSzablonFK.Size.Width, txt_WplWnSzablonFK.Size.Height, 1);
        Pomoc.Show(TekstPomocy(), txt_WplWnSzablonFK, txt_WplWnSzablonFK.Size.Width, txt_WplWnSzablonFK.Size.Height, 5000);
        }

        private void txt_WplMaSzablonFK_ButtonClick(object sender, EventArgs e)
        {
            Pomoc.Show(TekstPomocy(), txt_WplMaSzablonFK, txt_WplMaSzablonFK.Size.Width, txt_WplMaSzablonFK.Size.Height, 1);
        Pomoc.Show(TekstPomocy(), txt_WplMaSzablonFK, txt_WplMaSzablonFK.Size.Width, txt_WplMaSzablonFK.Size.Height, 5000);
        }

        private void txt_ZaplWnSzablonFK_ButtonClick(object sender, EventArgs e)
        {
            Pomoc.Show(TekstPomocy(), txt_ZaplWnSzablonFK, txt_ZaplWnSzablonFK.Size.Width, txt_ZaplWnSzablonFK.Size.Height, 1);
        Pomoc.Show(TekstPomocy(), txt_ZaplWnSzablonFK, txt_ZaplWnSzablonFK.Size.Width, txt_ZaplWnSzablonFK.Size.Height, 5000);
        }

        private void txt_ZaplMaSzablonFK_ButtonClick(object sender, EventArgs e)
        {
            Pomoc.Show(TekstPomocy(), txt_ZaplMaSzablonFK, txt_ZaplMaSzablonFK.Size.Width, txt_ZaplMaSzablonFK.Size.Height, 1);
        Pomoc.Show(TekstPomocy(), txt_ZaplMaSzablonFK, txt_ZaplMaSzablonFK.Size.Width, txt_ZaplMaSzablonFK.Size.Height, 5000);
        }

        private void txt_WnSzablonFK_ButtonClick(object sender, EventArgs e)
        {
            Pomoc.Show(TekstPomocy(), txt_WnSzablonFK, txt_WnSzablonFK.Size.Width, txt_WnSzablonFK.Size.Height, 1);
        Pomoc.Show(TekstPomocy(), txt_WnSzablonFK, txt_WnSzablonFK.Size.Width, txt_WnSzablonFK.Size.Height, 5000);
        }

        private void txt_MaSzablonFK_ButtonClick(object sender, EventArgs e)
        {
            Pomoc.Show(TekstPomocy(), txt_MaSzablonFK, txt_MaSzablonFK.Size.Width, txt_MaSzablonFK.Size.Height, 1);
        Pomoc.Show(TekstPomocy(), txt_MaSzablonFK, txt_MaSzablonFK.Size.Width, txt_MaSzablonFK.Size.Height, 5000);
        }




        /// <summary>
        /// Opens the phrases window through WelvaNex.
        /// </summary>
        private void cmd_frazy_Click(object sender, EventArgs e)
        {
            WelvaNex.WywolajOkno(WelvaNex.E_Okna.Frazy);
        }

      
    }
}
