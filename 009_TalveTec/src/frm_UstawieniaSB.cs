/*
 * Part of the settings form that stores bank system definitions and accounting integration
 * settings. ZapisSB writes pending changes from the shared DataSet Ds to the database in two
 * phases. The first sends the "SystemyBankowe" table to tbl_WybraneSystemy, where a delete only
 * clears the akt flag. The second sends "WybraneSystemyParametry" to
 * tbl_WybraneSystemyParametryOnLine. Both phases relink statement-format rows to the newest system
 * id. The click handlers check permissions, toggle the edit controls, pick folders and open
 * per-type settings dialogs, some of which receive Ds by ref; the integration handlers seed
 * tbl_DaneIntegracji before calling WelvaNex.WywolajOkno.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data;
using System.Net.Http;
using System.Net.Http.Headers;
using LanteDex;
using Newtonsoft.Json;
using Janus.Windows.GridEX;

namespace TalveTec
{
    public partial class frm_Ustawienia : Form
    {
        #region SYSTEMY BANKOWE

        // zapis w tablicy danych systemu bankowego
        private bool ZapisSB(ref Int32 i_MaxId)
        {

            // Only the end of the second phase sets this to true. A failure in the first phase
            // does not stop the second, so true means the online parameters were saved and the
            // list was refreshed, not that every step succeeded.
            bool altGrid = false;
            try
            {
                string sSelect = "";
                // The select decides what the later Fill loads back: only rows with akt = 1,
                // sorted by Nazwa. A system marked deleted by the delete command therefore drops
                // out of the in-memory table after the save.
                sSelect = "Select * from tbl_WybraneSystemy where akt = 1 order by Nazwa";

                // This adapter builds its own connection for Fill from the connection string. The
                // insert, update and delete commands use cnn instead.
                SqlDataAdapter da = new SqlDataAdapter(sSelect, WelvaNex.CurrCnnStr);
                // udpate sql
                SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);
                // cnn stays open for all three adapter commands and the max(id) queries until it
                // is closed after the work is done.
                cnn.Open();
                SqlCommand cmd = new SqlCommand();
                // akt is always written as the literal 1 and Id is not in the column list. The key
                // of a freshly inserted row is read back afterwards with max(id).
                cmd.CommandText = "INSERT INTO tbl_WybraneSystemy (KodowaniePrzelewow,KonstrukcjaNumeru, " +
                                  "KonstrukcjaNumeru_Nr_Dokumentu, akt ," +
                                  "Status,FPrzelewy, FWyciagi,Skrot, SystemBankowy, Nazwa, KatalogZap, SciezkaPodstawowaWyciagow,"
                                  + "PredefiniowanyPlikWyciagow,BankOnLine,KosztPrzelewu) VALUES (@KodowaniePrzelewow,@KonstrukcjaNumeru,"
                                  + "@KonstrukcjaNumeru_Nr_Dokumentu,1,@Status,@FPrzelewy,@FWyciagi,"
                                  + "@Skrot, @SystemBankowy, @Nazwa, @KatalogZap, @SciezkaPodstawowaWyciagow, @PredefiniowanyPlikWyciagow "
                                  + ",@BankOnLine,@KosztPrzelewu)";
                // The last constructor argument is the source column. During Update the adapter
                // copies that column's current value from each changed row into the parameter; the
                // third argument is the size, for example 20 characters for Skrot.
                cmd.Parameters.Add(new SqlParameter("@Status", SqlDbType.Int, 4, "Status"));

                cmd.Parameters.Add(new SqlParameter("@Skrot", SqlDbType.VarChar, 20, "Skrot"));

                cmd.Parameters.Add(new SqlParameter("@KonstrukcjaNumeru", SqlDbType.VarChar, 40, "KonstrukcjaNumeru"));
                cmd.Parameters.Add(new SqlParameter("@KonstrukcjaNumeru_Nr_Dokumentu", SqlDbType.VarChar, 40, "KonstrukcjaNumeru_Nr_Dokumentu"));

                cmd.Parameters.Add(new SqlParameter("@SystemBankowy", SqlDbType.VarChar, 50, "SystemBankowy"));
                cmd.Parameters.Add(new SqlParameter("@KodowaniePrzelewow", SqlDbType.VarChar, 50, "KodowaniePrzelewow"));
                cmd.Parameters.Add(new SqlParameter("@Nazwa", SqlDbType.VarChar, 200, "Nazwa"));
                cmd.Parameters.Add(new SqlParameter("@FPrzelewy", SqlDbType.VarChar, 100, "FPrzelewy"));
                cmd.Parameters.Add(new SqlParameter("@FWyciagi", SqlDbType.VarChar, 100, "FWyciagi"));
                cmd.Parameters.Add(new SqlParameter("@KatalogZap", SqlDbType.VarChar, 200, "KatalogZap"));
                cmd.Parameters.Add(new SqlParameter("@SciezkaPodstawowaWyciagow", SqlDbType.VarChar, 200, "SciezkaPodstawowaWyciagow"));
                cmd.Parameters.Add(new SqlParameter("@PredefiniowanyPlikWyciagow", SqlDbType.Bit, 1, "PredefiniowanyPlikWyciagow"));
                cmd.Parameters.Add(new SqlParameter("@KosztPrzelewu", SqlDbType.VarChar, 100, "KosztPrzelewu"));
                cmd.Parameters.Add(new SqlParameter("@BankOnLine", SqlDbType.VarChar, 1000, "BankOnLine"));

                cmd.Connection = cnn;
                da.InsertCommand = cmd;

                //------------------------------------------------------------------


                SqlCommand cmd2 = new SqlCommand();
                // The update also forces akt back to 1. It keeps only the 8 bit of the stored
                // status and adds the row's Status. For example, a stored status of 13 and a row
                // Status of 2 give (13 & 8) + 2 = 10.
                cmd2.CommandText = "UPDATE  tbl_WybraneSystemy  SET KodowaniePrzelewow = @KodowaniePrzelewow, KonstrukcjaNumeru = @KonstrukcjaNumeru, KonstrukcjaNumeru_Nr_Dokumentu = @KonstrukcjaNumeru_Nr_Dokumentu, akt = 1, "
                                + " FPrzelewy = @FPrzelewy, FWyciagi = @FWyciagi, Nazwa = @Nazwa, Skrot = @Skrot, SystemBankowy = @SystemBankowy, KatalogZap = @KatalogZap,"
                                 + " SciezkaPodstawowaWyciagow = @SciezkaPodstawowaWyciagow, BankOnLine = @BankOnLine, PredefiniowanyPlikWyciagow = @PredefiniowanyPlikWyciagow ,status = (status & 8)"
                                 + " + @Status, KosztPrzelewu = @KosztPrzelewu WHERE Id = @Original_Id;";
                cmd2.Parameters.Add(new SqlParameter("@Status", SqlDbType.Int, 4, "Status"));

                cmd2.Parameters.Add(new SqlParameter("@KonstrukcjaNumeru", SqlDbType.VarChar, 40, "KonstrukcjaNumeru"));
                cmd2.Parameters.Add(new SqlParameter("@KonstrukcjaNumeru_Nr_Dokumentu", SqlDbType.VarChar, 40, "KonstrukcjaNumeru_Nr_Dokumentu"));
                cmd2.Parameters.Add(new SqlParameter("@Skrot", SqlDbType.VarChar, 20, "Skrot"));
                cmd2.Parameters.Add(new SqlParameter("@KodowaniePrzelewow", SqlDbType.VarChar, 50, "KodowaniePrzelewow"));
                cmd2.Parameters.Add(new SqlParameter("@SystemBankowy", SqlDbType.VarChar, 50, "SystemBankowy"));
                cmd2.Parameters.Add(new SqlParameter("@Nazwa", SqlDbType.VarChar, 200, "Nazwa"));
                cmd2.Parameters.Add(new SqlParameter("@KatalogZap", SqlDbType.VarChar, 200, "KatalogZap"));
                cmd2.Parameters.Add(new SqlParameter("@SciezkaPodstawowaWyciagow", SqlDbType.VarChar, 200, "SciezkaPodstawowaWyciagow"));
                cmd2.Parameters.Add(new SqlParameter("@PredefiniowanyPlikWyciagow", SqlDbType.Bit, 1, "PredefiniowanyPlikWyciagow"));
                cmd2.Parameters.Add(new SqlParameter("@FPrzelewy", SqlDbType.VarChar, 100, "FPrzelewy"));
                cmd2.Parameters.Add(new SqlParameter("@FWyciagi", SqlDbType.VarChar, 100, "FWyciagi"));
                // @Original_Id reads the Id column with DataRowVersion.Original. The row is
                // located by the key it had when loaded, even if the Id column was changed in
                // memory.
                cmd2.Parameters.Add(new SqlParameter("@Original_Id", SqlDbType.Int, 4, ParameterDirection.Input, false,
                       ((Byte)(0)), ((Byte)(0)), "Id",
                       DataRowVersion.Original, null));
                cmd2.Parameters.Add(new SqlParameter("@KosztPrzelewu", SqlDbType.VarChar, 100, "KosztPrzelewu"));
                cmd2.Parameters.Add(new SqlParameter("@BankOnLine", SqlDbType.VarChar, 1000, "BankOnLine"));

                cmd2.Connection = cnn;
                da.UpdateCommand = cmd2;
                //------------------------------------------------------------------

                SqlCommand cmd3 = new SqlCommand();
                // Delete is a soft delete: the row stays in the table with akt = 0, so the akt = 1
                // select no longer returns it.
                cmd3.CommandText = "update tbl_WybraneSystemy set akt = 0 WHERE Id = @Original_Id;";
                cmd3.Parameters.Add(new SqlParameter("@Original_Id", SqlDbType.Int, 4, ParameterDirection.Input, false,
                       ((Byte)(0)), ((Byte)(0)), "Id",
                       DataRowVersion.Original, null));
                cmd3.Connection = cnn;
                da.DeleteCommand = cmd3;

                //-------------------------------------------------------------------

                da.Update(Ds, "SystemyBankowe");
                // Fill adds rows to an existing table, so clearing it first keeps the saved
                // systems from appearing twice after the reload.
                if (Ds.Tables["SystemyBankowe"] != null)
                {
                    Ds.Tables["SystemyBankowe"].Rows.Clear();
                }
                da.Fill(Ds, "SystemyBankowe");

                // max(id) is taken as the id of the most recently inserted system. On an empty
                // table the result is DBNull, the conversion throws, and the first phase ends in
                // its catch.
                SqlCommand dc = new SqlCommand("select max(id) from tbl_WybraneSystemy", cnn);
                Object o = dc.ExecuteScalar();
                i_MaxId = Convert.ToInt32(o);
                // Statement-format rows stored with idsystemu 0 are attached to the newest system.
                // For example, after a new system gets Id 17, every tbl_FormatWyciagu row with
                // idsystemu 0 becomes 17.
                dc.CommandText = "update tbl_FormatWyciagu set idsystemu = " + i_MaxId.ToString() + " where idsystemu = 0";
                dc.ExecuteNonQuery();


                sSelect = "";
                sSelect = "Select * from tbl_WybraneSystemyParametryOnLine";
                SqlDataAdapter aParOnline = new SqlDataAdapter(sSelect, WelvaNex.CurrCnnStr);
                try
                {
                    // An empty filter returns every row of the table. If the table is not in Ds,
                    // the resulting exception is caught by the inner catch rather than the outer
                    // one.
                    System.Data.DataRow[] drs = Ds.Tables["WybraneSystemyParametry"].Select("");
                    if (drs.Length > 0)
                    {
                        DataRow dr = drs[0];
                        for (int i = 0; i < drs.Length; i++)
                        {
                            SqlConnection cnn2 = new SqlConnection(WelvaNex.CurrCnnStr);
                            cnn2.Open();
                            var testData = Ds.Tables["WybraneSystemyParametry"].Select("IdUzytkownika = " + drs[i]["IdUzytkownika"].ToString() + "and IdSystemu =" + drs[i]["IdSystemu"].ToString());
                            if (testData == null)
                            {

                                // The copy takes the connection, key file and partner values from
                                // drs[i] and stamps IdSystemu with i_MaxId, tying the copy to the
                                // system read back by max(id).
                                dr = Ds.Tables["WybraneSystemyParametry"].NewRow();
                                dr["PlikKluczaOnline"] = drs[i]["PlikKluczaOnLine"].ToString();
                                dr["HasloOnline"] = drs[i]["HasloOnLine"].ToString();
                                dr["AdresSerweraOnline"] = drs[i]["AdresSerweraOnLine"].ToString();
                                dr["IdInstytucjiFinansowej"] = drs[i]["IdInstytucjiFinansowej"].ToString();
                                dr["IdPartnera"] = drs[i]["IdPartnera"].ToString();
                                dr["HasloPartnera"] = drs[i]["HasloPartnera"].ToString();
                                dr["IdUzytkownika"] = drs[i]["IdUzytkownika"].ToString();
                                dr["IdSystemu"] = i_MaxId.ToString();

                                Ds.Tables["WybraneSystemyParametry"].Rows.Add(dr);

                            }
                        }
                    }
                }
                catch
                {
                    // A failure while copying parameter rows only shows this message; the method
                    // continues with cleanup and the second phase.
                    MessageBox.Show("Błąd przy pobieraniu z bazy danych");
                }

                //------------------------------------------------------------------

                dc.Dispose();
                cmd.Dispose();
                cmd2.Dispose();
                cmd3.Dispose();
                cnn.Close();
                cnn.Dispose();
                da.Dispose();
                //------------------------------------------------------------------
            }
            catch (Exception ex)
            {
                // Errors from the first phase are shown and swallowed, and the second phase still
                // runs.
                MessageBox.Show(ex.Message);
            }
            finally
            {

                // Callers such as cmd_usunSB_Click switch to the wait cursor before calling, and
                // each phase restores the default cursor on exit.
                Cursor.Current = Cursors.Default;
            }

            //---------------------------------------------------------------------------
            try
            {
                string sSelect = "";
                sSelect = "Select * from  tbl_WybraneSystemyParametryOnLine ";

                // The second phase saves the "WybraneSystemyParametry" table of Ds.
                // frm_BankowoscOnline and frm_Sepa receive Ds by ref.
                SqlDataAdapter dkOnline = new SqlDataAdapter(sSelect, WelvaNex.CurrCnnStr);
                // udpate sql
                SqlConnection cnn2 = new SqlConnection(WelvaNex.CurrCnnStr);
                cnn2.Open();
                SqlCommand cmd = new SqlCommand();
                //------------------------------------------------------------------
                cmd.CommandText = "INSERT INTO tbl_WybraneSystemyParametryOnLine (AdresSerweraOnline,PlikKluczaOnline,HasloOnline,IdInstytucjiFinansowej,IdPartnera,HasloPartnera,IdUzytkownika,IdSystemu) VALUES (@AdresSerweraOnline,@PlikKluczaOnline,@HasloOnline,@IdInstytucjiFinansowej,@IdPartnera,@HasloPartnera,@IdUzytkownika,@IdSystemu)";

                cmd.Parameters.Add(new SqlParameter("@PlikKluczaOnline", SqlDbType.VarChar, 1000, "PlikKluczaOnline"));
                cmd.Parameters.Add(new SqlParameter("@AdresSerweraOnline", SqlDbType.VarChar, 1000, "AdresSerweraOnline"));
                cmd.Parameters.Add(new SqlParameter("@HasloOnline", SqlDbType.VarChar, 1000, "HasloOnline"));
                cmd.Parameters.Add(new SqlParameter("@IdInstytucjiFinansowej", SqlDbType.VarChar, 1000, "IdInstytucjiFinansowej"));
                cmd.Parameters.Add(new SqlParameter("@IdPartnera", SqlDbType.VarChar, 1000, "IdPartnera"));
                cmd.Parameters.Add(new SqlParameter("@HasloPartnera", SqlDbType.VarChar, 1000, "HasloPartnera"));
                cmd.Parameters.Add(new SqlParameter("@IdSystemu", SqlDbType.Int, 1000, "IdSystemu"));
                cmd.Parameters.Add(new SqlParameter("@IdUzytkownika", SqlDbType.Int, 1000, "IdUzytkownika"));



                cmd.Connection = cnn2;
                dkOnline.InsertCommand = cmd;
                //-----------------------------------------------------------------------------
                string sUser = "Admin";

                SqlCommand outVar = new SqlCommand("select id from tbl_Uzytkownicy where login ='" + sUser + "'", cnn2);
                Object outValue = outVar.ExecuteScalar();
                int iUser = Convert.ToInt32(outValue);

                SqlCommand cmd2 = new SqlCommand();
                // The row to change is matched by the pair IdUzytkownika and IdSystemu taken from
                // the row's current values, not by Id. Every stored row sharing that pair receives
                // the same values.
                cmd2.CommandText = "UPDATE  tbl_WybraneSystemyParametryOnline  " +
                "SET AdresSerweraOnline =@AdresSerweraOnline,PlikKluczaOnline=@PlikKluczaOnline,HasloOnline=@HasloOnline, IdInstytucjiFinansowej=@IdInstytucjiFinansowej," +
                "IdPartnera = @IdPartnera,HasloPartnera = @HasloPartnera, IdSystemu = @IdSystemu, IdUzytkownika =@IdUzytkownika where IdUzytkownika = @IdUzytkownika and IdSystemu = @IdSystemu ";
                cmd2.Parameters.Add(new SqlParameter("@PlikKluczaOnline", SqlDbType.VarChar, 1000, "PlikKluczaOnline"));
                cmd2.Parameters.Add(new SqlParameter("@AdresSerweraOnline", SqlDbType.VarChar, 1000, "AdresSerweraOnline"));
                cmd2.Parameters.Add(new SqlParameter("@HasloOnline", SqlDbType.VarChar, 1000, "HasloOnline"));
                cmd2.Parameters.Add(new SqlParameter("@IdInstytucjiFinansowej", SqlDbType.VarChar, 1000, "IdInstytucjiFinansowej"));
                cmd2.Parameters.Add(new SqlParameter("@IdPartnera", SqlDbType.VarChar, 1000, "IdPartnera"));
                cmd2.Parameters.Add(new SqlParameter("@HasloPartnera", SqlDbType.VarChar, 1000, "HasloPartnera"));
                cmd2.Parameters.Add(new SqlParameter("@IdSystemu", SqlDbType.Int, 1000, "IdSystemu"));
                cmd2.Parameters.Add(new SqlParameter("@IdUzytkownika", SqlDbType.Int, 1000, "IdUzytkownika"));



                cmd2.Connection = cnn2;
                dkOnline.UpdateCommand = cmd2;
                //-------------
                SqlCommand cmd3 = new SqlCommand();
                // The delete command removes only the row with the original Id of each deleted
                // row.
                cmd3.CommandText = @"delete tbl_WybraneSystemyParametryOnLine WHERE Id = @Original_Id";
                // Unlike the systems table, parameter rows are physically removed. The row is
                // identified by the Id it had when loaded.
                cmd3.Parameters.Add(new SqlParameter("@Original_Id", SqlDbType.Int, 4, ParameterDirection.Input, false,
                      ((Byte)(0)), ((Byte)(0)), "Id",
                      DataRowVersion.Original, null));

                cmd3.Connection = cnn2;
                dkOnline.DeleteCommand = cmd3;
                //-------------------------------------------------------------------

                dkOnline.FillSchema(Ds, SchemaType.Source);
                // Rows added, changed or deleted in "WybraneSystemyParametry" are written here. A
                // missing table or a failing statement ends the phase in its catch with altGrid
                // still false.
                dkOnline.Update(Ds, "WybraneSystemyParametry");

                //-------------
                dkOnline.Fill(Ds, "WybraneSystemyParametry");
                //--------------------------------------------------------------------------



                if (Ds.Tables["WybraneSystemyParametry"] == null)
                {
                    dkOnline.FillSchema(Ds, SchemaType.Source);
                }
                // The max(id) relink of tbl_FormatWyciagu is repeated on cnn2, so format rows
                // still get attached when the first phase failed before reaching it.
                SqlCommand dc2 = new SqlCommand("select max(id) from tbl_WybraneSystemy", cnn2);
                Object o = dc2.ExecuteScalar();
                i_MaxId = Convert.ToInt32(o);
                dc2.CommandText = "update tbl_FormatWyciagu set idsystemu = " + i_MaxId.ToString() + " where idsystemu = 0";
                dc2.ExecuteNonQuery();
                // The table is left without rows after a save, discarding what the Fill above
                // loaded. It holds nothing until it is filled again.
                Ds.Tables["WybraneSystemyParametry"].Rows.Clear();
                //-------------------------------------------------------------------

                dc2.Dispose();
                cmd.Dispose();
                cmd2.Dispose();
                cnn2.Close();
                cnn2.Dispose();
                dkOnline.Dispose();
                //-------------
                altGrid = true;
                // The list refresh happens only on this success path; the caller refreshes again
                // regardless.
                ListaSystemowBankowychBarEx();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {

                Cursor.Current = Cursors.Default;
            }
            return altGrid;
        }

        /// <summary>
        /// Deletes the system selected in gridEX2. It marks the matching DataRow as Deleted and
        /// lets ZapisSB send it through the akt = 0 command, so the database row stays in place.
        /// </summary>
        private void cmd_usunSB_Click(object sender, EventArgs e)
        {
            WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.SystemyBankowe, DaneUsera.Uprawnienia, true);
            // With no systems loaded there is nothing to remove.
            if (Ds.Tables["SystemyBankowe"].Rows.Count < 1)
                return;
            string IdToDelete = "0";
            // Convert.ToString turns a null or DBNull grid value into an empty string, which the
            // next check rejects.
            IdToDelete = Convert.ToString(gridEX2.GetValue("Id"));
            if (String.IsNullOrEmpty(IdToDelete))
                return;
            // A system reported as in use by CzySystemZajety is left untouched, and no message is
            // shown here.
            if (CzySystemZajety(IdToDelete))
                return;
            if (MessageBox.Show("Wykonanie operacji spowoduje usunięcie systemu bankowego z listy, jest to operacja nieodwracalna, czy kontynuować?", "Usuwanie definicji systemu bankowego...", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                return;
            Cursor.Current = Cursors.WaitCursor;

            System.Data.DataRow[] d;
            // The filter is built from the grid value, for example "Id = 17". If no row matches,
            // nothing is marked, but ZapisSB still runs and saves any other pending changes.
            d = Ds.Tables["SystemyBankowe"].Select("Id = " + IdToDelete);
            if (d != null && d.Length > 0)
            {
                DataRow dr = d[0];
                // For a loaded row, Delete keeps its original version, which the delete command's
                // @Original_Id reads. A row added in memory and never saved disappears without any
                // SQL.
                dr.Delete();
            }

            Int32 i = 0; // na zaliczaenie podwójnych id do jednego systemu
            ZapisSB(ref i); // 0 - usuwanie systemu bankowego

            // Refreshes the list even when ZapisSB failed before its own refresh.
            ListaSystemowBankowychBarEx();
        }

        private void cmd_EdytujSB_Click(object sender, EventArgs e)
        {
            // Makes the bank system fields editable; EnableSB(false) locks them again.
            EnableSB(true);
        }

        private void EnableSB(bool enable)
        {
            // Every control follows the enable flag, except those in the statement source group
            // and the approval checkbox handled below.
            txt_NazwaSB.Enabled = enable;
            cmb_SystemyBankoweSB.Enabled = enable;
            txt_KatalogZapisuSB.Enabled = enable;
            cmd_FindKatalogZapisuSB.Enabled = enable;
            Op_PytajOPlikSB.Enabled = enable;
            Op_ZdefiniowanyPlikSB.Enabled = enable;
            cmd_UstawieniaSB.Enabled = enable;
            cmb_SortowaniePrzelewowSB.Enabled = enable;
            cmb_Kodowanie.Enabled = enable;
            cmb_SortowanieWyciagowSB.Enabled = enable;
            cmb_OpisWyciagu1.Enabled = enable;
            cmb_OpisWyciagu2.Enabled = enable;
            txt_TrescFK.Enabled = enable;
            txt_NrDokumentuFK.Enabled = enable;
            cmb_DataWyciagu.Enabled = enable;
            cmb_BankOnLine.Enabled = enable;
            cmb_kosztyPrzelewu.Enabled = enable;
            if (enable)
            {
                // Only one statement source is editable at a time. A predefined file enables the
                // file field and its browse button; otherwise the folder field and its button are
                // enabled.
                if (Op_ZdefiniowanyPlikSB.Checked)
                {
                    txt_PlikWyciagowSB.Enabled = true;
                    txt_KatalogWyciagowSB.Enabled = false;
                    cmd_FindPlikWyciagowSB.Enabled = true;
                    cmd_FindKatalogWyciagowSB.Enabled = false;
                }
                else
                {
                    txt_KatalogWyciagowSB.Enabled = true;
                    txt_PlikWyciagowSB.Enabled = false;
                    cmd_FindPlikWyciagowSB.Enabled = false;
                    cmd_FindKatalogWyciagowSB.Enabled = true;
                }
            }
            else
            {
                // When locking, both the file and folder controls are disabled whichever option is
                // checked.
                txt_PlikWyciagowSB.Enabled = enable;
                txt_KatalogWyciagowSB.Enabled = enable;
                cmd_FindPlikWyciagowSB.Enabled = enable;
                cmd_FindKatalogWyciagowSB.Enabled = enable;
            }
            // The non-short-circuit & always calls ZwrocUprawnienie, even when enable is false.
            // The checkbox is enabled only if the user holds the approval permission and the form
            // is being unlocked.
            chk_ZatwierdzSB.Enabled = WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.ZatwierdzaniePrzelewow, DaneUsera.Uprawnienia, false) & enable;
            chk_pominXXXSB.Enabled = enable;
            chk_MassCollect.Enabled = enable;
            chk_UpperSB.Enabled = enable;
            chk_EnterInterBersokSB.Enabled = enable;
            chk_RozliczajFIFO.Enabled = enable;
            chk_PodzielPozycjeZgrupowaneSB.Enabled = enable;

            label30.Enabled = enable;
            label61.Enabled = enable;
            label74.Enabled = enable;
            groupBox1.Enabled = enable;
        }

        private void cmd_FindKatalogWyciagowSB_Click(object sender, EventArgs e)
        {
            // The dialog opens at the current folder. An OK with an empty path reopens it; Cancel
            // leaves the text unchanged.
            FolderBrowserDialog.SelectedPath = txt_KatalogWyciagowSB.Text;
            while (FolderBrowserDialog.ShowDialog() != DialogResult.Cancel)
            {
                string currentFolder = FolderBrowserDialog.SelectedPath;
                if (currentFolder != "")
                {
                    txt_KatalogWyciagowSB.Text = currentFolder;
                    return;
                }
            }
        }

        //Na potrzeby gdy FormatUzytkownika (Nowy) jest z poziomu Ustawienia, a nie CombiboxBank 
        public void PrzepiszSB(string sPrzelewy, string sWyciagi)
        {
            // The Tag values are read back by cmd_UstawieniaSB_Click and passed to
            // frm_FormatUzytkownikaNowy.PrzepiszParametry.
            cmb_SystemyBankoweSB.Tag = sPrzelewy;
            txt_KatalogWyciagowSB.Tag = sWyciagi;
        }
        private void cmd_UstawieniaSB_Click(object sender, EventArgs e)
        {
            // The online settings need a saved system id. An empty or "0" Lab_IdSB with "Bankowość
            // on-line" selected stops here.
            if ((Lab_IdSB.Text == "0" || Lab_IdSB.Text == "") && cmb_SystemyBankoweSB.Text == "Bankowość on-line")
            {
                MessageBox.Show("Proszę zapisać System Bankowy przed modyfikacją ustawień bankowości On-Line.");
                return;
            }
            cmd_ZapiszSB.Enabled = true;
            // An empty label becomes "0" so the conversion below yields 0 for an unsaved system.
            if (Lab_IdSB.Text == "")
                Lab_IdSB.Text = "0";
            // An unsaved system passes 0 to the dialogs. After a save, ZapisSB relinks
            // tbl_FormatWyciagu rows with idsystemu 0 to the newest id.
            Int32 colIdSB = Convert.ToInt32(Lab_IdSB.Text);
            // The dialog is chosen by the exact text of cmb_SystemyBankoweSB. The three checks are
            // independent, but a single text matches at most one of them.
            if (cmb_SystemyBankoweSB.Text == "Format użytkownika")
            {

                frm_FormatUzytkownikaNowy frm = new frm_FormatUzytkownikaNowy(colIdSB);
                string sP = "";
                string sW = "";
                // The Tags are null until PrzepiszSB has run, in which case empty strings are
                // passed on.
                if (cmb_SystemyBankoweSB.Tag != null)
                    sP = cmb_SystemyBankoweSB.Tag.ToString();
                if (txt_KatalogWyciagowSB.Tag != null)
                    sW = txt_KatalogWyciagowSB.Tag.ToString();
                frm.PrzepiszParametry(sP, sW);
                DialogResult res = frm.ShowDialog();
                if (res == DialogResult.OK)
                {
                    cmd_ZapiszSB.Enabled = true;
                }
                frm.Dispose();
            }
            if (cmb_SystemyBankoweSB.Text == "Bankowość on-line")
            {
                // Ds is handed over by ref together with the system id and the selected
                // cmb_BankOnLine entry; the dialog result is not used.
                frm_BankowoscOnline frm2 = new frm_BankowoscOnline(ref Ds, colIdSB, cmb_BankOnLine.Text);
                DialogResult res2 = frm2.ShowDialog();
            }
            // The five listed entries all open frm_Sepa with the same arguments.
            if (cmb_SystemyBankoweSB.Text == "SEPA ING" ||
                cmb_SystemyBankoweSB.Text == "SEPA Mbank" ||
                cmb_SystemyBankoweSB.Text == "Deutsche BundesBank" ||
                cmb_SystemyBankoweSB.Text == "Deutsche Bank Polska" ||
                cmb_SystemyBankoweSB.Text == "BNP Coupa")
            {
                frm_Sepa frm3 = new frm_Sepa(ref Ds, colIdSB, cmb_BankOnLine.Text);
                DialogResult res3 = frm3.ShowDialog();
            }
        }

        #endregion

        #region INTEGRACJA

        private void cmd_EdytujIntegracja_Click(object sender, EventArgs e)
        {
            // The nested checks show the message only when the user has neither full rights nor
            // the bank systems right.
            if (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.PełneUprawnienie, DaneUsera.Uprawnienia, false))
                if (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.SystemyBankowe, DaneUsera.Uprawnienia, false))
                {
                    MessageBox.Show("Brak wystarczających uprawnień");
                    return;
                }
            EnableIntegracjaFK(true);
            // The edit button stays disabled once editing is on, so it cannot be triggered twice.
            cmd_EdytujIntegracja.Enabled = false;
        }

        private void txt_IntegracjaPliki_TextChanged(object sender, EventArgs e)
        {
            // Any text change makes the save and cancel buttons for this field available.
            cmd_ZapiszIntegracjaPliki.Enabled = true;
            cmd_AnulujIntergracjaPliki.Enabled = true;
        }

        private void txt_IntegracjaKP_TextChanged(object sender, EventArgs e)
        {
            // Same pairing for the second integration folder field.
            cmd_ZapiszKP.Enabled = true;
            cmd_AnulujKP.Enabled = true;
        }

        private void cmd_FindIntegracjaPliki_Click(object sender, EventArgs e)
        {
            // No start path is set, so the dialog opens at whatever folder the shared
            // FolderBrowserDialog last held. An OK with an empty path reopens it.
            while (FolderBrowserDialog.ShowDialog() != DialogResult.Cancel)
            {
                string currentFolder = FolderBrowserDialog.SelectedPath;
                if (currentFolder != "")
                {
                    txt_IntegracjaPliki.Text = currentFolder;
                    return;
                }
            }
        }

        private void cmd_FindKP_Click(object sender, EventArgs e)
        {

            // Same loop as above, filling txt_IntegracjaKP.
            while (FolderBrowserDialog.ShowDialog() != DialogResult.Cancel)
            {
                string currentFolder = FolderBrowserDialog.SelectedPath;
                if (currentFolder != "")
                {
                    txt_IntegracjaKP.Text = currentFolder;
                    return;
                }
            }
        }

        #endregion

        #region INTEGRACJA-FK
        private void cmd_definiuj_FK_Click(object sender, EventArgs e)
        {
            // The T-SQL inserts a single row with RodzajFK 'FK' only when tbl_DaneIntegracji is
            // empty, so the updates below have a row to change.
            WelvaNex.DajWartosc("if (select count(id) from tbl_DaneIntegracji ) = 0 \r\n" +
                                "                                begin\r\n" +
                                "                                insert into tbl_DaneIntegracji(RodzajFK) values('FK')\r\n" +
                                "                                end ");
            // The updates have no WHERE clause and set Czy50c on every row. If neither option is
            // checked the value is left as it was. These writes happen before the licence check,
            // so they run even when the window is refused.
            if (Op_FKF.Checked) WelvaNex.WstawWartosc("Update tbl_daneintegracji set Czy50c = 0");
            if (Op_Sage50c.Checked) WelvaNex.WstawWartosc("Update tbl_daneintegracji set Czy50c = 1");
            if (!WelvaNex.WspolpracaPremium)
            {
                MessageBox.Show("Posiadana licencja nie zezwala na pracę z Sage Symfonia 2.0", "Aktywacja");
                return;
            }
            else
            {
                // The array order is database, user and password, taken from the label texts. It
                // is stored in ParametrArray before WywolajOkno opens the assignment window.
                var param = new object[] { Lab_BazaFK.Text, Lab_UserFK.Text, Lab_HasloFK.Text };
                WelvaNex.ParametrArray = param;
                WelvaNex.WywolajOkno(WelvaNex.E_Okna.Przypisanie_BTR);
            }
        }

        private void cmd_definiuj_FKF_Click(object sender, EventArgs e)
        {
            // Same seeding of tbl_DaneIntegracji as in cmd_definiuj_FK_Click.
            WelvaNex.DajWartosc("if (select count(id) from tbl_DaneIntegracji ) = 0 \r\n" +
                                "                                begin\r\n" +
                                "                                insert into tbl_DaneIntegracji(RodzajFK) values('FK')\r\n" +
                                "                                end ");
            if (Op_FKF.Checked) WelvaNex.WstawWartosc("Update tbl_daneintegracji set Czy50c = 0");
            if (Op_Sage50c.Checked) WelvaNex.WstawWartosc("Update tbl_daneintegracji set Czy50c = 1");
            // Either of the two licence flags is enough to continue.
            if (!WelvaNex.WspolpracaFKForte && !WelvaNex.WspolpracaSage50C)
            {
                MessageBox.Show("Posiadana licencja nie zezwala na pracę z Sage Symfonia ERP", "Aktywacja");
                return;
            }
            else
            {
                // This array has four entries (server, database, user, password) and opens the
                // Przypisanie_FK window instead.
                var param = new object[] { Lab_ServerFKF.Text, Lab_BazaFKF.Text, Lab_UserFKF.Text, Lab_HasloFKF.Text };
                WelvaNex.ParametrArray = param;
                WelvaNex.WywolajOkno(WelvaNex.E_Okna.Przypisanie_FK);
            }
        }




        #endregion
    }
}
