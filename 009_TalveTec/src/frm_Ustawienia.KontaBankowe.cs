/*
 * Handles the bank-account settings of the form, plus loading, listing and opening the details of
 * FK account templates. A bank account is edited in the detail controls, checked by ValidacjaKB
 * and copied into the KontaBankowe table of the shared DataSet Ds by ZapisKB(string). ZapisKB(ref
 * int) then writes it to tbl_MapowanieKont. That call sends all pending row changes, reloads the
 * table from sp_KONTABANKOWE and returns the highest Id. Deleting only marks the DataRow deleted
 * and relies on the same save, which turns it into setting akt to 0. Templates are loaded into the
 * SzablonyFK table of Ds, listed in the explorer bar and bound to gridEX4.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using Janus.Windows.ExplorerBar;
using Janus.Windows.EditControls;
using System.Net.NetworkInformation;
using System.Security.Principal;
using LanteDex;


namespace TalveTec
{
    public partial class frm_Ustawienia : System.Windows.Forms.Form
    {        

        #region Konta bankowe

        /// <summary>
        /// Validation runs first, then the save. The save button is disabled and the list button
        /// reset to "Lista" only when both succeed, so a failed check or save leaves the form
        /// editable for correction.
        /// </summary>
        private void cmd_ZapiszKB_Click(object sender, System.EventArgs e)
        {
            if (!ValidacjaKB(Lab_IdKB.Text)) return;
            if (!ZapisKB(this.Lab_IdKB.Text)) return;
            cmd_ZapiszKB.Enabled = false;
            cmd_ListaKB.Text = "Lista";
        }

        /// <summary>
        /// Checks run in a fixed order. The first failure shows a message, moves focus to the
        /// offending control and returns false. s_IdKB is the Id of the account being edited and is
        /// empty for a new one.
        /// </summary>
        private bool ValidacjaKB(string s_IdKB)
        {
            if (txt_SymbolKB.Text == "")
            {
                MessageBox.Show("Nie wypełnione pole 'Symbol'!", "Zapis kont bankowych...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                txt_SymbolKB.Select();
                return false;
            }
            else if ((this.label23.Tag != null && this.label23.Tag.ToString() == "RK") && txt_KontoFKKB.Text == "")
            {
                // The FK cash account is required only when label23.Tag holds "RK"; a null Tag
                // skips this check.
                MessageBox.Show("Nie wypełnione pole 'Konto kasy'!", "Zapis kont bankowych...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                txt_KontoFKKB.Select();
                return false;
            }
            // A new account has no Id yet, and "0" keeps the filter expression valid, so it reads
            // "Id <> 0".
            if (s_IdKB == "") s_IdKB = "0";
            // Looks for another active row with the same symbol. Single quotes are doubled for the
            // DataTable filter syntax, so O'Neil becomes 'O''Neil'. Excluding the current Id lets
            // an edited account keep its own symbol.
            DataRow[] r = this.Ds.Tables["KontaBankowe"].Select("Akt = 1 and Id <> " + s_IdKB + " and symbol = '" + txt_SymbolKB.Text.Replace("'", "''") + "'");
            if (r.Length != 0)
            {
                MessageBox.Show("Istnieje już konto bankowe o symbolu " + txt_SymbolKB.Text + "!\nProszę wprowadzić inny!", "Zapis kont bankowych...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                r = null;
                txt_SymbolKB.Select();
                return false;
            }
            else if (cmb_SystemBankowyKB.Text == "")
            {
                MessageBox.Show("Nie wypełnione pole System Bankowy!", "Zapis kont bankowych...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                cmb_SystemBankowyKB.Select();
                return false;
            }
            else if (this.txt_KontoBankoweKB.Text == "")
            {
                MessageBox.Show("Nie wypełnione pole Konto bankowe!", "Zapis kont bankowych...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                this.txt_KontoBankoweKB.Select();
                return false;
            }
            else if ((this.txt_KontoBankoweKB.Text.Length) < 4)
            {
                // An account number of 1 to 3 characters is rejected; 4 or more passes.
                MessageBox.Show("Numer konta bankowego nie może być krótszy niż 4 znaki!", "Zapis kont bankowych...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                this.txt_KontoBankoweKB.Select();
                return false;
            }

            // An empty display name defaults to the account number, so validation also changes the
            // form before the save.
            if (txt_NazwaKontaKB.Text == "")
            {
                this.txt_NazwaKontaKB.Text = this.txt_KontoBankoweKB.Text;
            }


            return true;
        }

        /// <summary>
        /// Copies the detail controls into the KontaBankowe table of Ds, as a new row when s_IdKB
        /// is empty or "0" and onto the matching row otherwise. It then calls ZapisKB(ref int) to
        /// write to the database. Returns false when that write fails or when an exception is
        /// raised while filling the row.
        /// </summary>
        private bool ZapisKB(string s_IdKB)
        {

            Cursor.Current = Cursors.WaitCursor;

            {
                try
                {
                    if (s_IdKB == "" || s_IdKB == "0")
                    {
                        DataRow dr = Ds.Tables["KontaBankowe"].NewRow();
                        dr["IDSystem"] = Convert.ToString(cmb_SystemBankowyKB.SelectedValue);
                        dr["Symbol"] = this.txt_SymbolKB.Text;
                        dr["Konto"] = this.txt_KontoBankoweKB.Text;
                        dr["Bank"] = this.txt_NazwaBankuKB.Text;
                        dr["Kraj"] = this.txt_KrajKB.Text;
                        dr["Miasto"] = this.txt_MiastoKB.Text;
                        dr["TypDKFK"] = this.label23.Tag.ToString();
                        dr["Ulica"] = this.txt_UlicaKB.Text;
                        dr["SWIFT"] = this.txt_SwiftKB.Text;
                        dr["SplitPayment"] = this.chk_czySP.Checked;
                        DataRowView kontoVat = (DataRowView)this.multiColumnCmbKontoBankowe.SelectedItem;
                        // When no split-payment account is selected, SelectedItem is null and the
                        // column gets DBNull.
                        dr["IdKontaVAT"] = kontoVat?.Row?["ID"] ?? DBNull.Value;
                        dr["OdpowiednikTekstowy"] = this.txt_NazwaKontaKB.Text;
                        // DokumentFK keeps only the code before the dash and also drops the
                        // character just before it. For "WB - Wyciąg", IndexOf gives 3 and
                        // Substring(0, 2) yields "WB". A text with no dash, or one starting with a
                        // dash, is stored whole.
                        if (this.cmb_DokumentyKB.Text.IndexOf("-") > 0)
                        {
                            dr["DokumentFK"] = this.cmb_DokumentyKB.Text.Substring(0, this.cmb_DokumentyKB.Text.IndexOf("-") - 1);
                        }
                        else
                        {
                            dr["DokumentFK"] = this.cmb_DokumentyKB.Text;
                        }
                        // KontoFK packs three values separated by '?': the account, the checkbox
                        // as 0 or 1, and the day count, with empty meaning 0, e.g. "131?1?14". A
                        // non-numeric day count throws here, before the row is added, and the
                        // catch below reports it and returns false.
                        dr["KontoFK"] = this.txt_KontoFKKB.Text + "?" + Convert.ToInt32(this.chk_KontoFKKBTr.Checked).ToString() + "?" + Convert.ToInt32(this.txt_KontoFKKBDni.Text == "" ? "0" : this.txt_KontoFKKBDni.Text).ToString();
                        Ds.Tables["KontaBankowe"].Rows.Add(dr);
                        dr = null;
                        int i_Id = 0;
                        // The new row is sent together with any other pending changes. i_Id
                        // receives the largest Id after the reload and is taken as the Id of the
                        // inserted account. It is stored in Lab_IdKB so that the next save updates
                        // the row instead of inserting it again.
                        if (ZapisKB(ref i_Id))
                        {
                            this.Lab_InfoKB.Text = txt_SymbolKB.Text + " (" + txt_KontoBankoweKB.Text + ")";
                            this.Lab_IdKB.Text = i_Id.ToString();
                            // Moves the gridEX3 selection to the new account.
                            ZaznaczKB(i_Id);
                        }
                        else
                        {
                            Cursor.Current = Cursors.Default;
                            return false;
                        }
                    }
                    else
                    {

                        // s_IdKB goes straight into the filter, so it must be numeric text. If no
                        // row matches, nothing is changed here, but pending changes are still
                        // saved below.
                        DataRow[] dr = Ds.Tables["KontaBankowe"].Select("Id = " + s_IdKB);
                        if (dr.Length != 0)
                        {
                            DataRow drx = dr[0];
                            drx["SplitPayment"] = this.chk_czySP.Checked;
                            DataRowView kontoVat = (DataRowView)this.multiColumnCmbKontoBankowe.SelectedItem;
                            drx["IdKontaVAT"] = kontoVat?.Row?["ID"] ?? DBNull.Value;
                            drx["IDSystem"] = Convert.ToString(cmb_SystemBankowyKB.SelectedValue);
                            drx["Symbol"] = this.txt_SymbolKB.Text;
                            drx["Konto"] = this.txt_KontoBankoweKB.Text;
                            drx["Bank"] = this.txt_NazwaBankuKB.Text;
                            drx["Kraj"] = this.txt_KrajKB.Text;
                            drx["Miasto"] = this.txt_MiastoKB.Text;
                            drx["TypDKFK"] = this.label23.Tag.ToString();
                            drx["Ulica"] = this.txt_UlicaKB.Text;
                            drx["SWIFT"] = this.txt_SwiftKB.Text;
                            drx["OdpowiednikTekstowy"] = this.txt_NazwaKontaKB.Text;
                            if (this.cmb_DokumentyKB.Text.IndexOf("-") > 0)
                            {
                                drx["DokumentFK"] = this.cmb_DokumentyKB.Text.Substring(0, this.cmb_DokumentyKB.Text.IndexOf("-") - 1);
                            }
                            else
                            {
                                drx["DokumentFK"] = this.cmb_DokumentyKB.Text;
                            }
                            drx["KontoFK"] = this.txt_KontoFKKB.Text + "?" + Convert.ToInt32(this.chk_KontoFKKBTr.Checked).ToString() + "?" + Convert.ToInt32(this.txt_KontoFKKBDni.Text == "" ? "0" : this.txt_KontoFKKBDni.Text).ToString();
                            drx = null;
                        }
                        dr = null;
                        int i_Id = 0;
                        // i_Id is not used on this path; the Id of the edited account stays in
                        // Lab_IdKB.
                        if (!ZapisKB(ref i_Id))
                        {
                            Cursor.Current = Cursors.Default;
                            return false;
                        }
                    }
                    // After a successful save the detail controls are locked and the explorer bar
                    // list is rebuilt.
                    EnableKB(false);
                    this.ListaKontBankowychBarEx();

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return false;
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }

                // This is reached only after a successful save, since every failure returns above.
                // It looks up the short name of the chosen bank system through the account
                // mappings that use it. With several rows the last one read sets systemSkrot; with
                // none, systemSkrot keeps its earlier value.
                if (cmb_SystemBankowyKB.SelectedValue != null)
                {
                    DataSet ds = new DataSet();
                    SqlConnection conn = new SqlConnection(WelvaNex.CurrCnnStr);
                    SqlDataAdapter nazwaSkrotu = new SqlDataAdapter("SELECT w.Skrot FROM tbl_WybraneSystemy w inner join tbl_MapowanieKont m  on w.id =m.IDSystem where m.IDSystem = @IDSystem", conn);
                    nazwaSkrotu.SelectCommand.Parameters.AddWithValue("@IDSystem", cmb_SystemBankowyKB.SelectedValue.ToString());



                    try
                    {

                        nazwaSkrotu.Fill(ds, "TabelaMapowanie");

                        foreach (DataRow row in ds.Tables["TabelaMapowanie"].Rows)
                        {
                            systemSkrot = Convert.ToString(row["Skrot"]);
                        }

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.ToString());
                    }

                    // The system with short name "BO" requires a SWIFT code, but the account is
                    // already saved at this point. The message only reopens editing, and the
                    // method still returns true.
                    if (systemSkrot == "BO" && txt_SwiftKB.Text == "")
                    {
                        MessageBox.Show("Proszę wypełnić pole Swift!", "Nie wypełnione pola...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        EnableKB(true);
                    }
                }

            }

            return true;
        }

        /// <summary>
        /// Searches the Id column of gridEX3 for i_ID with an equality condition to make that row
        /// current.
        /// </summary>
        private void ZaznaczKB(int i_ID)
        {
            GridEXColumn c = gridEX3.RootTable.Columns["Id"];
            gridEX3.Find(c, Janus.Windows.GridEX.ConditionOperator.Equal, i_ID, -1, 1);
        }

        /// <summary>
        /// Writes every pending change in the KontaBankowe table of Ds to tbl_MapowanieKont and
        /// reloads the table. Added rows go through the INSERT and modified rows through the
        /// UPDATE. Deleted rows go through the delete command, which only sets akt to 0. i_MaxId
        /// receives the highest Id in tbl_MapowanieKont, not the Id of a particular row. Returns
        /// true only if all of this completes.
        /// </summary>
        private bool ZapisKB(ref int i_MaxId)
        {
            bool created = false;
            try
            {
                string sql = "";
                sql = "exec sp_KONTABANKOWE";

                // The stored procedure is the adapter's select command and serves only the reload
                // by Fill.
                SqlDataAdapter da = new SqlDataAdapter(sql, WelvaNex.CurrCnnStr);

                // This explicitly opened connection is shared by the three change commands and the
                // max(id) query.
                SqlConnection MyCnn = new SqlConnection(WelvaNex.CurrCnnStr);
                MyCnn.Open();

                SqlCommand insertCommand = new SqlCommand();
                insertCommand.CommandText = "INSERT INTO tbl_MapowanieKont (SplitPayment,IdKontaVat,TypDKFK,DokumentFK,OdpowiednikTekstowy,Symbol, Konto, Bank, Kraj, Miasto, Ulica,SWIFT, KontoFK,IDSystem) VALUES (@SplitPayment,@IdKontaVat,@TypDKFK, @DokumentFK,@OdpowiednikTekstowy,@Symbol, @Konto, @Bank, @Kraj, @Miasto, @Ulica,@SWIFT,@KontoFK,@IDSystem)";
                insertCommand.Parameters.Add(new SqlParameter("@SplitPayment", SqlDbType.VarChar, 20, "SplitPayment"));
                insertCommand.Parameters.Add(new SqlParameter("@IdKontaVat", SqlDbType.VarChar, 50, "IdKontaVat"));
                insertCommand.Parameters.Add(new SqlParameter("@Symbol", SqlDbType.VarChar, 20, "Symbol"));
                insertCommand.Parameters.Add(new SqlParameter("@Konto", SqlDbType.VarChar, 50, "Konto"));
                insertCommand.Parameters.Add(new SqlParameter("@Bank", SqlDbType.VarChar, 200, "Bank"));
                insertCommand.Parameters.Add(new SqlParameter("@Kraj", SqlDbType.VarChar, 200, "Kraj"));
                insertCommand.Parameters.Add(new SqlParameter("@Miasto", SqlDbType.VarChar, 200, "Miasto"));
                insertCommand.Parameters.Add(new SqlParameter("@TypDKFK", SqlDbType.VarChar, 2, "TypDKFK"));
                insertCommand.Parameters.Add(new SqlParameter("@Ulica", SqlDbType.VarChar, 200, "Ulica"));
                insertCommand.Parameters.Add(new SqlParameter("@SWIFT", SqlDbType.VarChar, 200, "SWIFT"));
                insertCommand.Parameters.Add(new SqlParameter("@KontoFK", SqlDbType.VarChar, 200, "KontoFK"));
                insertCommand.Parameters.Add(new SqlParameter("@OdpowiednikTekstowy", SqlDbType.VarChar, 50, "OdpowiednikTekstowy"));
                insertCommand.Parameters.Add(new SqlParameter("@DokumentFK", SqlDbType.VarChar, 10, "DokumentFK"));
                insertCommand.Parameters.Add(new SqlParameter("@IDSystem", SqlDbType.Int, 4, "IDSystem"));

                insertCommand.Connection = MyCnn;
                da.InsertCommand = insertCommand;

                SqlCommand updateCommand = new SqlCommand();
                updateCommand.CommandText = "UPDATE  tbl_MapowanieKont  SET SplitPayment = @SplitPayment,IdKontaVat = @IdKontaVat,TypDKFK = @TypDKFK, DokumentFK = @DokumentFK, OdpowiednikTekstowy = @OdpowiednikTekstowy, Symbol = @Symbol, Konto = @Konto, Bank = @Bank, Kraj = @Kraj, Miasto = @Miasto, Ulica = @Ulica,SWIFT = @SWIFT,KontoFK = @KontoFK, IDSystem = @IDSystem  WHERE Id = @Original_Id;";
                updateCommand.Parameters.Add(new SqlParameter("@SplitPayment", SqlDbType.VarChar, 20, "SplitPayment"));
                updateCommand.Parameters.Add(new SqlParameter("@IdKontaVat", SqlDbType.VarChar, 20, "IdKontaVat"));
                updateCommand.Parameters.Add(new SqlParameter("@Symbol", SqlDbType.VarChar, 20, "Symbol"));
                updateCommand.Parameters.Add(new SqlParameter("@Konto", SqlDbType.VarChar, 50, "Konto"));
                updateCommand.Parameters.Add(new SqlParameter("@Bank", SqlDbType.VarChar, 200, "Bank"));
                updateCommand.Parameters.Add(new SqlParameter("@Kraj", SqlDbType.VarChar, 200, "Kraj"));
                updateCommand.Parameters.Add(new SqlParameter("@Miasto", SqlDbType.VarChar, 200, "Miasto"));
                updateCommand.Parameters.Add(new SqlParameter("@TypDKFK", SqlDbType.VarChar, 2, "TypDKFK"));
                updateCommand.Parameters.Add(new SqlParameter("@Ulica", SqlDbType.VarChar, 200, "Ulica"));
                updateCommand.Parameters.Add(new SqlParameter("@SWIFT", SqlDbType.VarChar, 200, "SWIFT"));
                updateCommand.Parameters.Add(new SqlParameter("@KontoFK", SqlDbType.VarChar, 200, "KontoFK"));
                updateCommand.Parameters.Add(new SqlParameter("@OdpowiednikTekstowy", SqlDbType.VarChar, 50, "OdpowiednikTekstowy"));
                updateCommand.Parameters.Add(new SqlParameter("@DokumentFK", SqlDbType.VarChar, 10, "DokumentFK"));
                updateCommand.Parameters.Add(new SqlParameter("@IDSystem", SqlDbType.Int, 1, "IDSystem"));
                // Rows are matched by the Original version of Id, the key the row was loaded with.
                updateCommand.Parameters.Add(new SqlParameter("@Original_Id", SqlDbType.Int, 4, ParameterDirection.Input, false, 0, 0, "Id", DataRowVersion.Original, null));

                updateCommand.Connection = MyCnn;
                da.UpdateCommand = updateCommand;

                SqlCommand deleteCommand = new SqlCommand();
                deleteCommand.CommandText = "update tbl_MapowanieKont set akt = 0 WHERE Id = @Original_Id;";
                // A deleted DataRow has only its Original version, so the Id must be read from it.
                // The record stays in the table with akt = 0.
                deleteCommand.Parameters.Add(new SqlParameter("@Original_Id", SqlDbType.Int, 4, ParameterDirection.Input, false, 0, 0, "Id", DataRowVersion.Original, null));

                deleteCommand.Connection = MyCnn;
                da.DeleteCommand = deleteCommand;
                da.Update(Ds, "KontaBankowe");

                if (Ds.Tables["KontaBankowe"] != null)
                {
                    // Clearing before Fill keeps the reloaded rows from being added next to the
                    // old ones.
                    Ds.Tables["KontaBankowe"].Rows.Clear();
                }
                da.Fill(Ds, "KontaBankowe");

                SqlCommand comm = new SqlCommand("select max(id) from tbl_MapowanieKont", MyCnn);
                // max(id) runs over the whole table, active rows or not.
                i_MaxId = Convert.ToInt32(comm.ExecuteScalar());

                comm.Dispose();
                insertCommand.Dispose();
                updateCommand.Dispose();
                deleteCommand.Dispose();
                MyCnn.Close();
                MyCnn.Dispose();
                da.Dispose();
                created = true;
                ListaKontBankowychBarEx();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // The cursor is reset and the split-payment account list reloaded whether or not
                // the save succeeded.
                Cursor.Current = Cursors.Default;
                ZaladujDostepneKontaSplitPayment();
            }
            return created;
        }

        /// <summary>
        /// Deletes the account in the current grid row once it passes the in-use check and the user
        /// confirms. The row is marked deleted in Ds, and ZapisKB(ref int) turns that into akt = 0
        /// in the database and reloads the list.
        /// </summary>
        private void cmd_usunKB_Click(object sender, System.EventArgs e)
        {
            WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.SystemyBankowe, DaneUsera.Uprawnienia, true);
            if (Ds.Tables["KontaBankowe"].Rows.Count < 1) return;
            string s_Id = "0";
            // Reads the Id from the current row of gridEX3; the result is empty when no row is
            // current.
            s_Id = Convert.ToString(gridEX3.GetValue("Id"));
            if (String.IsNullOrEmpty(s_Id)) return;
            // When CzyKontoZajete returns true for this Id, the deletion stops before the
            // confirmation prompt.
            if (CzyKontoZajete(s_Id)) return;
            if (MessageBox.Show("Wykonanie operacji spowoduje usunięcie konta bankowego firmy z listy, jest to operacja nieodwracalna, czy kontynuować?", "Usuwanie definicji konta bankowego...", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No) return;
            // ZapisKB resets the cursor in its finally block.
            Cursor.Current = Cursors.WaitCursor;

            {
                DataRow[] dr = Ds.Tables["KontaBankowe"].Select("Id = " + s_Id);
                // Select never returns null. When no row matches the Id, nothing is deleted.
                if (dr != null && dr.Length > 0)
                {
                    DataRow drx = dr[0];
                    drx.Delete();
                }
                int i_ID = 0;
                // The return value and i_ID are not used here; a failed save is reported by
                // ZapisKB itself.
                ZapisKB(ref i_ID);
                ListaKontBankowychBarEx();
            }
        }

        private void cmd_dodajKB_Click(object sender, System.EventArgs e)
        {
            // In demo mode the count of active accounts is compared with
            // BazaDemo.MaxKontBankowych. Adding is blocked only when the count is already greater,
            // so with a limit of 3 and 3 active accounts the form still opens.
            if (BazaDemo.CzyDEMO)
            {
                int i_IleKont = Convert.ToInt32(WelvaNex.DajWartosc("select count(id) from tbl_MapowanieKont where akt = 1"));
                if (i_IleKont > BazaDemo.MaxKontBankowych)
                {
                    MessageBox.Show("Przekroczono maksymalną ilość kont bankowych - " + BazaDemo.MaxKontBankowych.ToString() + ". W celu zakupu pełnej wersji skontaktuj się z Przykładowa Firma (00) 000 00 00 .", "Ograniczenia wersji Demo...");
                    return;
                }
            }
            WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.SystemyBankowe, DaneUsera.Uprawnienia, true);
            // Opens the detail panel, loads it with an empty Id for a new account, unlocks editing
            // and puts focus on the symbol.
            UstawWidocznyPanel(E_Panel.KontaBankoweSzczegol);
            WpiszDaneKB("");
            EnableKB(true);            
            this.txt_SymbolKB.Select();
        }

        /// <summary>
        /// Locks or unlocks all edit controls of the bank account details together. It is called
        /// with false after a save, and with true for add, edit and the SWIFT reminder.
        /// </summary>
        private void EnableKB(bool enable)
        {
            this.txt_KontoBankoweKB.Enabled = enable;
            this.txt_KontoFKKB.Enabled = enable;
            this.txt_KontoFKKBDni.Enabled = enable;
            this.chk_KontoFKKBTr.Enabled = enable;
            this.txt_KrajKB.Enabled = enable;
            this.txt_MiastoKB.Enabled = enable;
            this.txt_NazwaBankuKB.Enabled = enable;
            txt_NazwaSB.Enabled = enable;
            this.txt_NazwaKontaKB.Enabled = enable;
            this.txt_UlicaKB.Enabled = enable;
            cmb_SystemBankowyKB.Enabled = enable;
            this.cmb_DokumentyKB.Enabled = enable;
            this.txt_SymbolKB.Enabled = enable;
            this.txt_SwiftKB.Enabled = enable;
            this.chk_czySP.Enabled = enable;
            this.multiColumnCmbKontoBankowe.Enabled = enable;
            this.Lab_BankEdit.Enabled = enable;
            this.Lab_KontoEdit.Enabled = enable;
            this.etykieta_konto.Enabled = enable;
            this.etykieta_nazwaBanku.Enabled = enable;
        }

        #endregion
        
        /// <summary>
        /// Unlocks the details for editing and reloads the list of available accounts. The
        /// split-payment group stays disabled while the account itself is marked as split payment.
        /// </summary>
        private void cmd_EdytujKB_Click(object sender, EventArgs e)
        {

            EnableKB(true);
           
            if (this.chk_czySP.Checked == true)
            {
                this.grbx_SplitPayment.Enabled = false;
            }
            else
                this.grbx_SplitPayment.Enabled = true;

            ZaladujDostepneKontaSplitPayment();
        }

        /// <summary>
        /// Applies the same default as validation: entering an empty name field fills it with the
        /// account number.
        /// </summary>
        private void txt_NazwaKontaKB_Enter(object sender, EventArgs e)
        {
            if (this.txt_NazwaKontaKB.Text == "") this.txt_NazwaKontaKB.Text = this.txt_KontoBankoweKB.Text;
        }

        /// <summary>
        /// Shows the help text next to the field through Pomoc.Show. It is called twice with the
        /// same text and size, with last arguments 1 and then 5000.
        /// </summary>
        private void txt_NazwaKontaKB_ButtonClick(object sender, EventArgs e)
        {
            string s_Pomoc = "W polu tym należy wprowadzić nazwę konta używaną do jego identyfikacji w systemie bankowym,\nzazwyczaj będzie to numer konta lecz w szczególnych przypadkach może to być inna nazwa definiowana przez Użytkownika\nmożna ją uzyskać od administratora systemu lub poprzez analizę pliku wyciągów";
            Pomoc.Show(s_Pomoc, txt_NazwaKontaKB, txt_NazwaKontaKB.Size.Width, txt_NazwaKontaKB.Size.Height, 1);
            Pomoc.Show(s_Pomoc, txt_NazwaKontaKB, txt_NazwaKontaKB.Size.Width, txt_NazwaKontaKB.Size.Height, 5000);
        }




        #region Szablony kont FK

        /// <summary>
        /// The second parallel panel depends on the first. Unchecking the first hides the second
        /// panel and clears its checkbox, even if the second was checked.
        /// </summary>
        private void UstawWidocznySzablonFK()
        {
            P_RownolegleSzablonFK.Visible = chk_RownolegleSzablonFK.Checked;
            P_Rownolegle2SzablonFK.Visible = chk_Rownolegle2SzablonFK.Checked;
            if (!chk_RownolegleSzablonFK.Checked)
            {
                P_Rownolegle2SzablonFK.Visible = false;
                chk_Rownolegle2SzablonFK.Checked = false;
            }
            
        }

        private void UstawWidocznyRegulaSzablonFK()
        {
            P_RegulaSzablonFK.Visible = chk_RegulaSzablonFK.Checked;
        }





        /// <summary>
        /// After updating visibility, the change is reported through ZmianaDanychSzablonFK. The
        /// second checkbox itself is shown only while the first is checked.
        /// </summary>
        private void chk_RownolegleSzablonFK_CheckedChanged(object sender, EventArgs e)
        {
            UstawWidocznySzablonFK();
            ZmianaDanychSzablonFK(sender, e);
            chk_Rownolegle2SzablonFK.Visible = chk_RownolegleSzablonFK.Checked;
      
        }

        /// <summary>
        /// Reloads active templates from tbl_SzablonyKontFK, ordered by name, into the SzablonyFK
        /// table of Ds. It then rebuilds the explorer bar list and rebinds gridEX4.
        /// </summary>
        private void ZaladujListeSzablonowFK(bool b_SelCurrent)
        {
            string s_Sql = "";
            // Each of the four account columns gets an X copy holding only the text before the
            // first '?', the same packed format as KontoFK, so "202?1?30" gives "202". Without a
            // '?' the first 100 characters are kept, and the * keeps the full columns as well.
            s_Sql = "Select substring(WplKontoWn,1,case when Charindex('?',WplKontoWn,1) > 0 then Charindex('?',WplKontoWn,1) - 1 else 100 end ) as WplKontoWnX, substring(WplKontoMa,1,case when Charindex('?',WplKontoMa,1) > 0 then Charindex('?',WplKontoMa,1) - 1 else 100 end ) as WplKontoMaX, substring(WyplKontoWn,1,case when Charindex('?',WyplKontoWn,1) > 0 then Charindex('?',WyplKontoWn,1) - 1 else 100 end ) as WyplKontoWnX, substring(WyplKontoMa,1,case when Charindex('?',WyplKontoMa,1) > 0 then Charindex('?',WyplKontoMa,1) - 1 else 100 end ) as WyplKontoMaX, * from tbl_SzablonyKontFK where akt = 1 order by Nazwa";
            SqlDataAdapter da = new SqlDataAdapter(s_Sql, WelvaNex.CurrCnnStr);
            try
            {
                // Rows are cleared so the fill replaces the previous list instead of adding to it.
                if (Ds.Tables["SzablonyFK"] != null)
                {
                    Ds.Tables["SzablonyFK"].Rows.Clear();
                }
                da.Fill(Ds, "SzablonyFK");
                ListaSzablonyFKBarEx();
                gridEX4.DataSource = Ds.Tables["SzablonyFK"].DefaultView;
                gridEX4.Refresh();
                da.Dispose();
            }
            catch(Exception ex)
            {
                // A failure shows the exception text first and then a general message.
                MessageBox.Show(ex.Message);
                MessageBox.Show("Podczas pobierania szablonów kont FK wystąpiły błędy!");
            }
            finally
            {
                da.Dispose();
            }
        }

        /// <summary>
        /// Rebuilds the "Szablony" explorer bar group with one item per template row, showing Nazwa
        /// and carrying the Id as a string in Tag. Any exception is swallowed, leaving the group
        /// with the items added so far.
        /// </summary>
        private void ListaSzablonyFKBarEx()
        {
            try
            {
                ExBar.Groups["Szablony"].Items.Clear();
                DataRow[] dr = Ds.Tables["SzablonyFK"].Select();
                foreach (DataRow drx in dr)
                {
                    ExplorerBarItem ebx = new ExplorerBarItem(Convert.ToString(drx["Nazwa"]), 22);
                    ebx.Key = "Szablony";
                    ebx.Tag = Convert.ToString(drx["Id"]);
                    ExBar.Groups["Szablony"].Items.Add(ebx);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Opens the template in the current gridEX4 row in read-only mode, since editing is locked
        /// before its data is loaded.
        /// </summary>
        private void cmd_SzczegolySzablonyFK_Click(object sender, System.EventArgs e)
        {
            WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.SystemyBankowe, DaneUsera.Uprawnienia, true);
            string s_Id = "0";
            s_Id = Convert.ToString(gridEX4.GetValue("Id"));
            EnableSzablonyFK(false);
            UstawWidocznyPanel(E_Panel.SzablonyFKSzczegol);
            WpiszDaneSzablonuFK(s_Id);
        }

        /// <summary>
        /// A new template starts from an empty Id, with editing unlocked and focus on the name.
        /// </summary>
        private void cmd_DodajSzablonFK_Click(object sender, System.EventArgs e)
        {
            WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.SystemyBankowe, DaneUsera.Uprawnienia, true);
            UstawWidocznyPanel(E_Panel.SzablonyFKSzczegol);
            WpiszDaneSzablonuFK("");
            EnableSzablonyFK(true);
            txt_NazwaSzablonFK.Select();
        }



        #endregion
    }
}
