/*
 * Handles the add, remove and save buttons of the settlements form, working on the in-memory
 * DataSet Ds shown in gridEX1, where each Transakcje row can have child Rozliczenia rows linked by
 * idt. Adding works out what is still unsettled on the chosen transaction, appends a local row
 * with a negative id and the default company bank account, then selects that row in the grid.
 * Removing first marks the record deleted in tbl_Pozycje with a direct UPDATE, then drops it from
 * the DataSet. Saving runs Validacja over added and modified settlement rows before
 * ZapiszPrzelewy. Two helpers reload company configuration and store complex-search parameters in
 * form fields.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Janus.Windows.EditControls;
using System.Data.SqlClient;

namespace TalveTec
{
    public partial class frm_Rozrachunki : Form
    {
        /// <summary>
        /// A root grid row is a transaction, a child row is one of its settlements, and a group row
        /// is replaced by its parent. The offered amount is the transaction's Pozostalo minus the
        /// settlements for it marked FK "*". Example: Pozostalo 1000 with starred settlements of
        /// 300 and 200 gives 500; a total of 1000 or more leaves nothing to add.
        /// </summary>
        private void cmd_Dodaj_Click(object sender, EventArgs e)
        {
            if (Ds.Tables["Transakcje"].Rows.Count < 1) return;

            Kursorek2 kr  = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            double d_Kwota = 0;
            string s_NIP = "";
            bool b_CalyPrzelew = false;
            
            long l_mojeID = -1;
            int iParentID = 0;

            try
            {
                gridEX1.Refresh();

                GridEXRow dr = gridEX1.GetRow();
                if (dr.RowType == Janus.Windows.GridEX.RowType.GroupRow)
                {
                    dr = dr.Parent;
                }

                s_NIP = dr.Cells["nip"].Text;
                // An empty Kwota cell is reset to 0 and the click is ignored; a zero or negative
                // amount is also ignored, with no message.
                if (dr.Cells["Kwota"].Value.ToString().Trim() == "")
                {
                    dr.Cells["Kwota"].Value = 0.0;
                    kr.ZerujKursor(this);
                    kr = null;
                    return;
                }

                if (Convert.ToDouble(dr.Cells["Kwota"].Value) <= 0)
                {
                    kr.ZerujKursor(this);
                    kr = null;
                    return;
                }

                if (dr != null && Convert.ToDouble(dr.Cells["Kwota"].Value) > 0)
                {
                    // A row with no parent table is a transaction: it is expanded so the new child
                    // row shows, and its own Id becomes the new settlement's idt.
                    if (dr.Table.ParentTable == null)
                    {
                        dr.Expanded = true;
                        
                        iParentID = (int)dr.Cells["Id"].Value;                        
                        d_Kwota = (double)dr.Cells["Pozostalo"].Value;
                        
                        DataRow[] Rozliczenia = Ds.Tables["Rozliczenia"].Select("idt = "+iParentID.ToString() );
                        foreach (DataRow r in Rozliczenia )
                        {
                            if (r["FK"].ToString() == "*") d_Kwota -= Convert.ToDouble(r["kwota"]);
                        }

                        // Outside the Forte version the child amount column is locked, so a new
                        // settlement keeps the full remaining amount.
                        if (!WelvaNex.WersjaForte)
                        {
                            gridEX1.RootTable.ChildTables[0].Columns["kwota"].EditType = Janus.Windows.GridEX.EditType.NoEdit;
                            gridEX1.RootTable.ChildTables[0].Columns["kwota"].Selectable = false;
                        }                        
                    }
                    else
                    {
                        gridEX1.Refresh();
                        
                        // For a settlement row the transaction is found through IdT; the starred
                        // total T is subtracted only after the Standard-version branch.
                        iParentID =(int) dr.Cells["IdT"].Value;
                        
                        double T = 0;
                        DataRow[] Rozliczenia = Ds.Tables["Rozliczenia"].Select("idt = "+iParentID.ToString() );
                        foreach (DataRow r in Rozliczenia)
                        {
                            if (r["FK"].ToString() == "*") T += Convert.ToDouble(r["kwota"]);
                        }

                        DataRow[] Transakcje = Ds.Tables["Transakcje"].Select("id = "+iParentID.ToString() );

                        d_Kwota = (double)Transakcje[0]["Pozostalo"];
                        if (!WelvaNex.WersjaForte)
                        {
                            // On a settlement row in the Standard version, b_CalyPrzelew makes the
                            // click add no row: the transaction's kwota is set to its whole
                            // Pozostalo, the column is locked and the user is told partial
                            // transfers are unavailable, with the wait cursor cleared around the
                            // message box.
                            b_CalyPrzelew = true;
                            Transakcje[0]["kwota"] = d_Kwota;                             
                            l_mojeID = Convert.ToInt64(Transakcje[0]["kwota"]);
                                                   
                            dr.Cells["kwota"].Column.EditType = Janus.Windows.GridEX.EditType.NoEdit;
                            dr.Cells["kwota"].Column.Selectable = false;


                            kr.ZerujKursor(this);
                            MessageBox.Show("Wersja Standard programu nie umożliwia częściowych przelewów!", "Tworzenie przelewów...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            kr.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);
                        }
                        d_Kwota -= T; 
                    }

                    // Save is enabled once a positive amount is processed, even if the check below
                    // then finds nothing left to add.
                    cmd_Zapisz.Enabled = true;
                }
                else
                {
                    return;
                }

            }
            catch
            {
                // Any exception above, such as a missing cell or a failed cast, shows one generic
                // error and ends the click.
                kr.ZerujKursor(this);
                MessageBox.Show("W trakcie dodawania przelewu wystąpiły błędy!", "Tworzenie przelewów...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // d_Kwota of 0 stops here with the "exhausted" message.
            if (!b_CalyPrzelew)
            {
                if (d_Kwota <= 0)
                {
                    kr.ZerujKursor(this);
                    kr = null;
                    MessageBox.Show("Istniejąca kwota rozliczeń wyczerpuje kwotę transakcji. Dodanie nowej pozycji nie jest możliwe!", "Tworzenie przelewów...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }


                DataRow newRow = Ds.Tables["Rozliczenia"].NewRow();
                newRow["idt"] = iParentID;                
                // Rounded to two decimals, e.g. 123.456 becomes 123.46.
                newRow["kwota"] = Math.Round(d_Kwota, 2);

                // Rows not yet saved get negative ids so they cannot collide with database ids;
                // the new row gets one below the lowest id in the table (or -1), so the number
                // keeps moving away from zero even after rows are removed.
                l_mojeID = -1;
                // Example: ids 7, -1 and -4 give -5; with only positive ids the result stays -1.
                // Deleted rows and rows without an Id are skipped.
                foreach (DataRow r in Ds.Tables["Rozliczenia"].Rows)
                {
                    if (r.RowState != DataRowState.Deleted && r["Id"] != DBNull.Value && Convert.ToInt64(r["Id"]) <= l_mojeID)
                        l_mojeID = Convert.ToInt64(r["Id"]) - 1;
                }
                newRow["Id"] = l_mojeID;

                newRow["Strona"] = 0;
                newRow["Data"] = DateTime.Now;
                newRow["Operacje"] = l_OperacjaDomyslna;
                newRow["FK"] = "*";
                newRow["nip"] = s_NIP;
                
                // l_KontoDomyslne is a form field. It stays 0 and Konto stays empty when no
                // account has domyslny = 1, and Validacja then refuses to save. Only the first
                // marked account is used.
                l_KontoDomyslne = 0;
                DataRow[] Konta = Ds.Tables["DostepneKontaBankoweFirmy"].Select("domyslny = 1");
                if (Konta.Length > 0)
                {
                    l_KontoDomyslne = Convert.ToInt32(Konta[0]["id"]);
                    newRow["Konto"] = l_KontoDomyslne;
                }
                

                Ds.Tables["Rozliczenia"].Rows.Add(newRow);
                gridEX1.Refresh();
            }

            // When no row was added, the search uses the value assigned from the transaction's
            // kwota.
            ZaznaczPozycje(l_mojeID);
            kr.ZerujKursor(this);
            kr = null;
        }

        private void ZaznaczPozycje(long i_ID)
        {
            // The id is cast to int and matched against the Id column of the Rozrachunki child
            // table.
            GridEXColumn A = gridEX1.RootTable.ChildTables["Rozrachunki"].Columns["Id"];
            gridEX1.Find(A, Janus.Windows.GridEX.ConditionOperator.Equal, (int)i_ID, -1, 1);
        }

        private void gridEX1_EditingCell(object sender, EditingCellEventArgs e)
        {
            
        }




        /// <summary>
        /// Only settlement rows (table key Rozrachunki) with FK empty or "*" are removed, each
        /// after its own Yes/No prompt. The database UPDATE runs first, then the row is deleted and
        /// AcceptChanges detaches it, so a later save has no pending deletion for it. Any exception
        /// ends the loop without a message.
        /// </summary>
        private void cmd_Usun_Click(object sender, EventArgs e)
        {
          GridEXSelectedItemCollection KL =   gridEX1.SelectedItems;

          try
          {
              foreach (GridEXSelectedItem G in KL)
              {
                  Janus.Windows.GridEX.GridEXRow DZ = G.GetRow();

                  if (DZ.Table.Key == "Rozrachunki")
                  {
                      if (DZ.Cells["FK"].Value.ToString() == "" || DZ.Cells["FK"].Value.ToString() == "*")
                      {
                          if (MessageBox.Show("Operacja spowoduje usunięcie zaznaczonego rekordu. Czy kontynuować?", "Usuwanie...", MessageBoxButtons.YesNo) == DialogResult.Yes)
                          {
                              DataRowView X = (DataRowView)DZ.DataRow;
                              UsunPrzelew(Convert.ToInt64(X["Id"]));
                              X.Delete();
                              X.Row.AcceptChanges();

                              gridEX1.Refresh();
                              X = null;
                              DZ = null;
                          }
                      }
                  }
              }

          }
          catch
          {
          }
        }


        /// <summary>
        /// The button is disabled only when ZapiszPrzelewy reports success, so after a failure the
        /// user can save again.
        /// </summary>
        private void cmd_Zapisz_Click(object sender, EventArgs e)
        {
            // sprawdzenie poprawności wprowadzonych danych w tabeli przelewów            
            if(!Validacja()) return;
            if (ZapiszPrzelewy())
                cmd_Zapisz.Enabled = false;

        }

        /// <summary>
        /// Added rows marked FK "*", and every modified row, must have Konto and Operacje set; a
        /// DBNull converts to an empty string and fails. Each missing field shows its own message,
        /// so one row can give two. Checking stops at the first failing row, and modified rows are
        /// checked only if all added rows pass.
        /// </summary>
        private bool Validacja() 
        {
            bool b_Sprawdzone = true;

            // Moves the current row one up and back; at row 0 both assignments leave it unchanged.
            int iRw = gridEX1.Row;
            gridEX1.Row = gridEX1.Row > 0 ? gridEX1.Row - 1 : gridEX1.Row;
            gridEX1.Row = iRw;
            
            DataRow[] drRzAdded = Ds.Tables["Rozliczenia"].Select("", "", DataViewRowState.Added);
            if (drRzAdded.Length > 0)
            {
                foreach (DataRow r in drRzAdded)
                {
                    string fk = r["FK"].ToString();
                    if (fk == "*")
                    {
                        string s_Konto = r["Konto"].ToString();
                        if (s_Konto == "")
                        {
                            MessageBox.Show("Konto bankowe firmy nie zostało wybrane, zapis nie jest możliwy");
                            b_Sprawdzone = false;
                        }

                        string s_Operacja = r["Operacje"].ToString();
                        if (s_Operacja == "")
                        {
                            MessageBox.Show("Operacja dla pozycji przelewu nie została wybrana, zapis nie jest możliwy");
                            b_Sprawdzone = false;
                        }
                    }

                    if (!b_Sprawdzone) return b_Sprawdzone;
                }
            }

            drRzAdded = Ds.Tables["Rozliczenia"].Select("", "", DataViewRowState.ModifiedCurrent);
            if (drRzAdded.Length > 0)
            {
                foreach (DataRow r in drRzAdded)
                {
                    string s_Konto = r["Konto"].ToString();
                    if (s_Konto == "")
                    {
                        MessageBox.Show("Konto bankowe firmy nie zostało wybrane, zapis nie jest możliwy");
                        b_Sprawdzone = false;
                    }

                    string s_Operacja = r["Operacje"].ToString();
                    if (s_Operacja == "")
                    {
                        MessageBox.Show("Operacja dla pozycji przelewu nie została wybrana, zapis nie jest możliwy");
                        b_Sprawdzone = false;
                    }

                    if (!b_Sprawdzone)
                    {
                        break;
                    }
                }
            }

            return b_Sprawdzone;
        }



        /// <summary>
        /// Existing FirmaKonfig rows are cleared first, so the reload does not add to the old rows.
        /// A failure shows a message instead of throwing.
        /// </summary>
        private void ZaladujFirma()
        {
            string sqlCmd = "";

            sqlCmd = "exec sp_FIRMAKONFIG";
            SqlDataAdapter Da = new SqlDataAdapter(sqlCmd, WelvaNex.CurrCnnStr);

            try
            {
                try
                {
                    if (Ds.Tables["FirmaKonfig"] != null)
                        Ds.Tables["FirmaKonfig"].Rows.Clear();

                    Da.Fill(Ds, "FirmaKonfig");
                    Da.Dispose();
                }
                catch
                {
                    MessageBox.Show("Podczas pobierania danych firmy wystąpiły błędy!");
                }
            }
            finally
            {
                Da.Dispose();
            }

        }


        /// <summary>
        /// Soft-deletes a tbl_Pozycje row: akt becomes 0, Usunal gets the current user,
        /// DataUsuniecia the server time, and bit 2 of status is forced on. Example: status 5 gives
        /// 5 - 0 + 2 = 7; status 6 gives 6 - 2 + 2 = 6. Returns true when the UPDATE raises no
        /// exception, even if it matched no row; an error shows its message and gives false.
        /// </summary>
        private bool UsunPrzelew(long idPrzelew)
        {
            bool bRez = false;
            try
            {
                try
                {

                    SqlConnection SqlCnn = new SqlConnection(WelvaNex.CurrCnnStr);
                    SqlCnn.Open();

                    SqlCommand SqlCmd = new SqlCommand();
                    SqlCmd.CommandText = "UPDATE tbl_Pozycje set akt = 0,Usunal=@Usunal, DataUsuniecia=getdate(),"+
                                         "status = (status - (status & 2) + 2 ) WHERE Id = @Id;";
                    SqlCmd.Parameters.Add(new SqlParameter("@Id", System.Data.SqlDbType.Int, 4));
                    SqlCmd.Parameters.AddWithValue("@Usunal", DaneUsera.Id);
                    SqlCmd.Connection = SqlCnn;

                    SqlCmd.Parameters["@Id"].Value = idPrzelew;

                    SqlCmd.ExecuteNonQuery();
                    
                    SqlCmd.Dispose();

                    SqlCnn.Close();
                    SqlCnn.Dispose();
                    bRez = true;
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message);
                }
            }
            finally
            { 
            
            }
            return bRez;
        }



        /// <summary>
        /// Only copies the complex-search criteria into form fields; it does not run the search
        /// itself.
        /// </summary>
        public void ParametryWyszukiwaniaZlozonego(
           int StanType, int KhType, int KhId, double KwotaOd, double KwotaDo,
            int Synt, int Anal1, int Anal2, int Anal3, int Anal4, int Anal5,
            string TerminOD, string TerminDO, string DokName, int ZNW, int Znacznik)
        {
            
            this.iStanType = StanType;
            this.iKhType = KhType;
            this.iKhId = KhId;
            this.dKwotaOd = KwotaOd;
            this.dKwotaDo = KwotaDo;
            this.iSynt = Synt;
            this.iAnal1 = Anal1;
            this.iAnal2 = Anal2;
            this.iAnal3 = Anal3;
            this.iAnal4 = Anal4;
            this.iAnal5 = Anal5;
            this.sTerminOD = TerminOD;
            this.sTerminDO = TerminDO;
            this.sDokName = DokName;
            this.iZNW = ZNW;
            this.iZnacznik = Znacznik;
            
        }
    }
}
