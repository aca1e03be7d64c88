/*
 * Adds, deletes and saves settlement rows (the "Rozliczenia" table) for transactions shown in the
 * grid, and stores search parameters for the form. A new row's amount is what remains of the
 * selected transaction after its pending rows (FK "*") are subtracted. Its split flags and VAT
 * come from the transaction, and its company bank account is picked through a chain of fallbacks
 * that can query the database. Deleting marks the row inactive in tbl_Pozycje, then removes it
 * from the local table. Saving runs WalidujSplit, then Validacja, then PrzelewZbiorczy2, and the
 * save button is turned off only when the last one succeeds.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Data.SqlClient;
using Janus.Windows.GridEX;

namespace TalveTec
{
    public partial class frm_Rozrachunki2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Reads the transaction from the current grid row, works out the amount still free for
        /// payment, and appends one pending row to "Rozliczenia". A wait cursor is set first, and
        /// each exit path resets it through ZerujKursor. If the remaining amount is zero or less,
        /// or the Standard version refuses partial payments, no row is added.
        /// </summary>
        private void cmd_Dodaj_Click(object sender, System.EventArgs e)
        {
            // With no transactions loaded there is nothing to pay, so the method returns before
            // the cursor is created.
            if (Ds.Tables["Transakcje"].Rows.Count < 1) return;
            Kursorek2 kursorek = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            double kwota = 0;
            string sNip = "";
            string sSP = "";
            string szMPPFLAGS = "";
            double fProcSP = 0;
            int typeVat = 0;
            bool sprawdz = false;
            long lId = -1;
            int iID = 0;

            try
            {

                gridEX1.Refresh();
                GridEXRow gerZrodlo = gridEX1.GetRow();

                // When the cursor is on a record row that has a parent, its Parent is used, so the
                // amount and flags below come from that row's parent.
                if (gerZrodlo.RowType == RowType.Record && gerZrodlo.Parent != null)
                    gerZrodlo = gerZrodlo.Parent;
                #region walidacja pustych kwot

                // An empty amount cell is set to 0 and the method stops without a message.
                if (gerZrodlo.Cells["Kwota"].Value.ToString().Trim() == "")
                {
                    gerZrodlo.Cells["Kwota"].Value = 0d;
                    kursorek.ZerujKursor(this); kursorek = null;
                    return;
                }
                // A zero or negative amount also ends the method silently.
                if (Convert.ToDouble(gerZrodlo.Cells["Kwota"].Value) <= 0)
                {
                    kursorek.ZerujKursor(this); kursorek = null;
                    return;
                }
                #endregion

                if (gerZrodlo != null && Convert.ToDouble(gerZrodlo.Cells["Kwota"].Value) > 0)
                {
                    // In the ZnacznikiFKF mode a transaction needs a "Podpisy" value of at least 2
                    // before a payment row can be created.
                    if (WelvaNex.TrybyProgramu == WelvaNex.E_TrybyProgramu.ZnacznikiFKF)
                    {
                        if (Convert.ToInt16(gerZrodlo.Cells["Podpisy"].Value) < 2)
                        {
                            kursorek.ZerujKursor(this); kursorek = null;
                            MessageBox.Show("Brak wymaganej liczby zatwierdzeń!", "Uwaga...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    // A row whose table has no parent table is a transaction row. Any other row is
                    // a child settlement row, and its transaction is then found through IdT.
                    if (gerZrodlo.Table.ParentTable == null)
                    {
                        gerZrodlo.Expanded = true;
                        iID = (int)gerZrodlo.Cells["Id"].Value;
                        // The remaining amount starts from the transaction's "Pozostalo". Every
                        // pending row (FK "*") already created for it is subtracted below.
                        // Example: Pozostalo 1000 with pending rows of 300 and 200 leaves 500.
                        kwota = (double)gerZrodlo.Cells["Pozostalo"].Value;
                        sNip = gerZrodlo.Cells["Nip"]?.Value?.ToString() ?? "";
                        sSP = gerZrodlo.Cells["CzySP"]?.Value?.ToString().ToLower() ?? "false";
                        szMPPFLAGS = gerZrodlo.Cells["MPPFLAGS"].Value.ToString();


                        try
                        {
                            // A missing or non-numeric ProporcjaVat becomes 0, and the VAT written
                            // on the new row is then 0.00.
                            fProcSP = Convert.ToDouble(gerZrodlo.Cells["ProporcjaVat"]?.Value ?? 0);
                        }
                        catch
                        {
                            fProcSP = 0;
                        }

                        DataRow[] droJednaTransakcja;
                        droJednaTransakcja = Ds.Tables["Rozliczenia"].Select("idt = " + iID.ToString());
                        foreach (DataRow dro in droJednaTransakcja)
                        {
                            string sId = dro["id"].ToString();

                            if (dro["FK"].ToString() == "*")
                                kwota -= Convert.ToDouble(dro["kwota"]);

                            // sNip is overwritten on every loop pass, so when settlement rows
                            // exist the Nip of the last one returned by Select is used.
                            sNip = dro["Nip"]?.ToString() ?? "";
                        }

                        // Outside the Forte version, the amount column of the child rows is made
                        // read-only and unselectable, so a new row keeps its computed amount.
                        if (!WelvaNex.WersjaForte)
                        {
                            gridEX1.RootTable.ChildTables[0].Columns["kwota"].EditType = EditType.NoEdit;
                            gridEX1.RootTable.ChildTables[0].Columns["kwota"].Selectable = false;
                        }
                    }
                    else
                    {
                        gridEX1.Refresh();
                        sNip = gerZrodlo.Cells["Nip"]?.Value?.ToString() ?? "";
                        sSP = gerZrodlo.Cells["CzySP"]?.Value?.ToString().ToLower() ?? "false";
                        szMPPFLAGS = gerZrodlo.Cells["MPPFLAGS"].Value.ToString();

                        try
                        {
                            fProcSP = Convert.ToDouble(gerZrodlo.Cells["ProporcjaVat"]?.Value ?? 0);
                        }
                        catch
                        {
                            fProcSP = 0;
                        }
                        // On a child row the transaction id comes from IdT. The pending total of
                        // that transaction is summed first, and its Pozostalo is then read from
                        // the first matching "Transakcje" row.
                        iID = (int)gerZrodlo.Cells["IdT"].Value;
                        double dPobranoJuzZTransakcji = 0;

                        DataRow[] droJednaTransakcja;
                        droJednaTransakcja = Ds.Tables["Rozliczenia"].Select("idt = " + iID.ToString());
                        foreach (DataRow dro in droJednaTransakcja)
                        {
                            if (dro["FK"].ToString() == "*")
                                dPobranoJuzZTransakcji += Convert.ToDouble(dro["kwota"]);
                        }

                        droJednaTransakcja = Ds.Tables["Transakcje"].Select("id = " + iID.ToString());
                        kwota = (double)droJednaTransakcja[0]["Pozostalo"];

                        // In the Standard version the transaction's remaining amount is written
                        // back to its "kwota" and a message refuses partial payments. sprawdz is
                        // set so that the row-adding block after the try is skipped. The cursor is
                        // reset for the message and set to wait again afterwards.
                        if (!WelvaNex.WersjaForte)
                        {
                            sprawdz = true;
                            droJednaTransakcja[0]["kwota"] = kwota;
                            lId = Convert.ToInt64(droJednaTransakcja[0]["kwota"]);
                            gerZrodlo.Cells["kwota"].Column.EditType = EditType.NoEdit;
                            gerZrodlo.Cells["kwota"].Column.Selectable = false;
                            kursorek.ZerujKursor(this);
                            MessageBox.Show("Wersja Standard programu nie umożliwia częściowych przelewów!", "Tworzenie przelewów...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            kursorek.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);
                        }

                        // Same subtraction as in the root branch. Example: Pozostalo 800 with 800
                        // already pending gives 0, and the add is then refused below.
                        kwota -= dPobranoJuzZTransakcji;
                    }
                    // Saving is enabled once a transaction has been read, even if no row ends up
                    // being added.
                    cmd_Zapisz.Enabled = true;
                }
                else
                {
                    kursorek.ZerujKursor(this); kursorek = null;
                    MessageBox.Show("Przelew nie może zostać zrealizowany!", "Uwaga...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            catch (Exception thr)
            {
                // After an error no row is added.
                kursorek.ZerujKursor(this); kursorek = null;
                MessageBox.Show("W trakcie dodawania przelewu wystąpiły błędy! " + thr.Message, "Tworzenie przelewów...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!sprawdz)
            {
                // Nothing is added when the pending rows already use up the whole remaining
                // amount.
                if (kwota <= 0)
                {
                    kursorek.ZerujKursor(this); kursorek = null;
                    MessageBox.Show("Istniejąca kwota rozliczeń wyczerpuje kwotę transakcji. Dodanie nowej pozycji nie jest możliwe!");
                    return;
                }
                DataRow dr = Ds.Tables["Rozliczenia"].NewRow();
                dr["idt"] = iID;
                // The amount is rounded to two decimals before it is stored.
                dr["kwota"] = Math.Round(kwota, 2);
                // New rows get negative ids that do not clash with saved positive ids: one below
                // the lowest id in the table (or -1), so the number does not come back after a delete.
                lId = -1;
                foreach (DataRow r in Ds.Tables["Rozliczenia"].Rows)
                {
                    if (r.RowState != DataRowState.Deleted && r["Id"] != DBNull.Value && Convert.ToInt64(r["Id"]) <= lId)
                        lId = Convert.ToInt64(r["Id"]) - 1;
                }
                dr["Id"] = lId;
                dr["Strona"] = 0;
                dr["Data"] = DateTime.Now;
                dr["Operacje"] = l_OperacjaDomyslna;
                dr["FK"] = "*";
                dr["Nip"] = sNip;

                // The transaction's MPPFLAGS is mapped onto the new row: "1" and "5" become "1",
                // "0" and "4" become "0", and "3" and "7" become "3". Only the "1" and "3" results
                // set czySp and VAT. Any other value leaves all three columns unset.
                if (szMPPFLAGS == "1" || szMPPFLAGS == "5")
                {
                    dr["czySp"] = "true";
                    dr["MPPFLAGS"] = "1";
                    // VAT is taken out of the gross amount as rate × gross / (1 + rate) and stored
                    // as a two-decimal string. Example: rate 0.23 on 123.00 gives 23.00.
                    dr["VAT"] = Math.Round(fProcSP * kwota / (1 + fProcSP), 2).ToString("###########0.00");
                }
                if (szMPPFLAGS == "0" || szMPPFLAGS == "4")
                {
                    dr["MPPFLAGS"] = "0";
                }
                if (szMPPFLAGS == "3" || szMPPFLAGS == "7")
                {
                    dr["MPPFLAGS"] = "3";
                    dr["czySp"] = "true";
                    dr["VAT"] = Math.Round(fProcSP * kwota / (1 + fProcSP), 2).ToString("###########0.00"); ;
                }


                // The account is chosen in this order: the account mapped for this transaction in
                // the database, then the company account flagged domyslny = 1, then a company
                // account found through the counterparty's bank, then the first available company
                // account. The l_KontoDomyslne field is overwritten on the way.
                l_KontoDomyslne = GetKontoPlatnosciDlaTransakcji(iID);

                if (l_KontoDomyslne > 0)
                {
                    dr["Konto"] = l_KontoDomyslne;
                }
                else
                {
                    DataRow[] dra = Ds.Tables["DostepneKontaBankoweFirmy"].Select("domyslny = 1");
                    if (dra.Length > 0)
                    {
                        l_KontoDomyslne = Convert.ToInt32(dra[0]["id"]);
                        dr["Konto"] = l_KontoDomyslne;
                    }
                    else
                    {
                        DataRow[] dra2 = Ds.Tables["Transakcje"].Select("id=" + iID.ToString());
                        int KrId = Convert.ToInt32(dra2[0]["IdSlownika"]);
                        string sTyp = dra2[0]["SubTYP"].ToString();
                        int TYP_SUBTYPE = 0;
                        // SubTYP K, P and U map to 2, 1 and 4. Any other letter passes 0 to
                        // ZaladujKontrahentaPoId, which fills "kontrahenciSzczegol".
                        if (sTyp == "K")
                            TYP_SUBTYPE = 2;
                        if (sTyp == "P")
                            TYP_SUBTYPE = 1;
                        if (sTyp == "U")
                            TYP_SUBTYPE = 4;
                        ZaladujKontrahentaPoId(ref Ds, KrId, TYP_SUBTYPE);
                        // The first counterparty detail row with a non-empty bank1 gives the
                        // account number. When there is none, an empty number is passed to the
                        // bank lookup.
                        DataRow[] dra3 = Ds.Tables["kontrahenciSzczegol"].Select("bank1 <> ''");
                        string sBank = "";
                        string sNrKonta = "";
                        if (dra3.Length > 0)
                        {
                            sBank = dra3[0]["bank1"].ToString();
                            sNrKonta = dra3[0]["konto1"].ToString();
                        }

                        int IdKontaKontrahenta = WelvaNex.ZnajdzKontoNalezaceDoTegoSamegoBanku(sNrKonta);
                        dra = Ds.Tables["DostepneKontaBankoweFirmy"].Select();
                        // A non-zero id from the bank lookup is used. Otherwise the first row of
                        // "DostepneKontaBankoweFirmy" is used.
                        if (IdKontaKontrahenta != 0)
                        {
                            dr["Konto"] = IdKontaKontrahenta;
                        }
                        else
                        {
                            dr["Konto"] = dra[0]["id"];
                        }
                    }
                }

                Ds.Tables["Rozliczenia"].Rows.Add(dr);

                // The refresh makes the grid show the new row before ZaznaczPozycje searches for
                // it.
                gridEX1.Refresh();
            }
            // On the add path lId is the new row's negative id, which ZaznaczPozycje looks for in
            // the grid. On the Standard-version path it holds the value set in that branch.
            ZaznaczPozycje(lId);
            kursorek.ZerujKursor(this); kursorek = null;
        }

        #region EditDocOperation
        /// <summary>
        /// Returns the id of the company account to use for a transaction, or 0 when none can be
        /// determined. A stored procedure gives an account number for the transaction, and
        /// tbl_MapowanieKont (akt = 1) turns it into an id. A null or empty procedure result gives
        /// 0.
        /// </summary>
        private int GetKontoPlatnosciDlaTransakcji(int iIdTr)
        {
            SqlConnection MyConnection = new SqlConnection(WelvaNex.CurrCnnStr);
            MyConnection.Open();
            SqlCommand MyCommand = new SqlCommand("exec dbo._sp_PrivateUserAccountModyfication @IdTr", MyConnection);
            MyCommand.Parameters.AddWithValue("@IdTr", iIdTr);

            object x = null;
            try
            {
                x = MyCommand.ExecuteScalar();
                if (x == null)
                {
                    MyConnection.Close();
                    MyCommand.Dispose();
                    MyConnection.Dispose();
                    return 0;
                }
                if (x.ToString() == "")
                {
                    MyConnection.Close();
                    MyCommand.Dispose();
                    MyConnection.Dispose();
                    return 0;
                }
            }
            catch
            {
                return 0;
            }
            string sMyKonto = x.ToString();
            try
            {
                // The parameters are cleared before the second query because the same command
                // object is reused for it.
                MyCommand.CommandText = "select id from dbo.tbl_MapowanieKont where akt = 1 and konto = @Konto";
                MyCommand.Parameters.Clear();
                MyCommand.Parameters.AddWithValue("@Konto", sMyKonto);
                x = MyCommand.ExecuteScalar();
                if (x != null)
                {
                    MyConnection.Close();
                    MyCommand.Dispose();
                    MyConnection.Dispose();
                    return Convert.ToInt32(x);
                }
                // When the number has no active mapping, the BrakujaceKonta window is opened with
                // the number in ParametrArray. The same query is then run again; @Konto is still
                // attached because the parameters are not cleared here.
                if (x == null)
                {
                    WelvaNex.ParametrArray = new object[] { sMyKonto };
                    WelvaNex.WywolajOkno(WelvaNex.E_Okna.BrakujaceKonta, true);
                    MyCommand.CommandText = "select id from dbo.tbl_MapowanieKont where akt = 1 and konto = @Konto";
                    x = MyCommand.ExecuteScalar();
                    if (x == null)
                    {
                        MessageBox.Show("Dodanie konta nie zostało zakończone prawidłowo...", "Uwaga....", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        MyConnection.Close();
                        MyCommand.Dispose();
                        MyConnection.Dispose();
                        return 0;
                    }

                    // After a mapping has been added through the window, the available lists are
                    // reloaded by ZaladujDostepneListy before the id is returned.
                    ZaladujDostepneListy();
                    MyConnection.Close();
                    MyCommand.Dispose();
                    MyConnection.Dispose();
                    return Convert.ToInt32(x);
                }
            }
            catch
            { }
            MyConnection.Close();
            MyCommand.Dispose();
            MyConnection.Dispose();
            return 0;
        }
        #endregion


        /// <summary>
        /// Searches the "Rozrachunki" child table of the grid for the row whose Id equals i_ID. The
        /// id is cast to int for the Find call.
        /// </summary>
        private void ZaznaczPozycje(long i_ID)
        {
            /*i_ID - ID dodawanego rekordu*/
            GridEXColumn GC_ID = gridEX1.RootTable.ChildTables["Rozrachunki"].Columns["Id"];
            gridEX1.Find(GC_ID, ConditionOperator.Equal, (int)i_ID, -1, 1);
        }


        private void gridEX1_EditingCell(object sender, Janus.Windows.GridEX.EditingCellEventArgs es)
        {
        }

        /// <summary>
        /// For each selected grid row from the "Rozrachunki" table whose FK is empty or "*", the
        /// user is asked to confirm. The row is then soft-deleted in the database by UsunPrzelew
        /// and deleted locally. Rows with any other FK are skipped, and any exception is swallowed.
        /// </summary>
        private void cmd_Usun_Click(object sender, System.EventArgs e)
        {
            GridEXSelectedItemCollection grisSelectedRows = gridEX1.SelectedItems;
            try
            {
                foreach (GridEXSelectedItem grisRow in grisSelectedRows)
                {
                    GridEXRow grColumn = grisRow.GetRow();
                    if (grColumn.Table.Key == "Rozrachunki")
                    {
                        if (grColumn.Cells["FK"].Value.ToString() == "" || grColumn.Cells["FK"].Value.ToString() == "*")
                        {
                            if (MessageBox.Show("Operacja spowoduje usunięcie zaznaczonego rekordu. Czy kontynuować?", "Usuwanie...", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                DataRowView rowview = (DataRowView)grColumn.DataRow;

                                UsunPrzelew(Convert.ToInt64(rowview["Id"]));
                                // AcceptChanges after Delete removes the row from the DataTable
                                // for good. It is then no longer seen as a pending deletion by
                                // later Select calls on row state.
                                rowview.Delete();
                                rowview.Row.AcceptChanges();
                                gridEX1.Refresh();
                                rowview = null;
                                grColumn = null;
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// The checks run in order and each can stop the save. The save button is disabled only
        /// when PrzelewZbiorczy2 reports success.
        /// </summary>
        private void cmd_Zapisz_Click(object sender, System.EventArgs e)
        {
            if (!WalidujSplit()) return;
            if (!Validacja()) return;
            if (PrzelewZbiorczy2()) cmd_Zapisz.Enabled = false;
        }

        /// <summary>
        /// Returns false on the first invalid added or modified row in "Rozliczenia", showing a
        /// message for each failed check. A row fails if its amount exceeds the transaction's
        /// "Kwota" (example: a row of 1200 against a transaction of 1000 fails), or if it lacks a
        /// bank account or an operation. The account and operation checks on added rows apply only
        /// to pending rows (FK "*").
        /// </summary>
        private bool Validacja()
        {
            bool bRet = true;
            int i = gridEX1.Row;
            // The grid row is moved back one position and then restored, so the current row index
            // ends where it started.
            gridEX1.Row = gridEX1.Row > 0 ? gridEX1.Row - 1 : gridEX1.Row;
            gridEX1.Row = i;
            // DataViewRowState.Added selects only rows added since the last AcceptChanges, which
            // means the new payment rows.
            DataRow[] dra = Ds.Tables["Rozliczenia"].Select("", "", DataViewRowState.Added);
            if (dra.Length != 0)
            {
                foreach (DataRow dr in dra)
                {
                    #region Split payment - walidacja kwota przelewu <= kwota rozlicznea
                    try
                    {

                        DataRow[] dr_Transakcja = Ds.Tables["Transakcje"].Select("id = " + dr["idt"].ToString());

                        if (Convert.ToDouble(dr_Transakcja[0]["Kwota"]) < Convert.ToDouble(dr["Kwota"]))
                        {
                            MessageBox.Show("Kwota rozliczenia przewyższa kwotę transakcji .");
                            return false;
                        }
                    }
                    catch { }
                    #endregion
                    string sPKOID = dr["FK"].ToString();
                    if (sPKOID == "*")
                    {
                        string sKonto = dr["Konto"].ToString();
                        if (sKonto == "")
                        {
                            MessageBox.Show("Konto bankowe firmy nie zostało wybrane, zapis nie jest możliwy");
                            bRet = false;
                        }
                        string sOperacja = dr["Operacje"].ToString();
                        if (sOperacja == "")
                        {
                            MessageBox.Show("Operacja dla pozycji przelewu nie została wybrana, zapis nie jest możliwy");
                            bRet = false;
                        }
                    }
                    // Both messages can appear for one row before the method returns false.
                    if (!bRet) return bRet;
                }
            }
            // Modified rows get the same checks, but without the FK filter, and the loop breaks on
            // the first failing row.
            dra = Ds.Tables["Rozliczenia"].Select("", "", DataViewRowState.ModifiedCurrent);
            if (dra.Length != 0)
            {
                foreach (DataRow dr in dra)
                {
                    #region Split payment - walidacja kwota przelewu <= kwota rozlicznea
                    try
                    {

                        DataRow[] dr_Transakcja = Ds.Tables["Transakcje"].Select("id = " + dr["idt"].ToString());

                        if (Convert.ToDouble(dr_Transakcja[0]["Kwota"]) < Convert.ToDouble(dr["Kwota"]))
                        {
                            MessageBox.Show("Kwota rozliczenia przewyższa kwotę transakcji .");
                            return false;
                        }
                    }
                    catch { }
                    #endregion
                    string sKonto = dr["Konto"].ToString();
                    if (sKonto == "")
                    {
                        MessageBox.Show("Konto bankowe firmy nie zostało wybrane, zapis nie jest możliwy");
                        bRet = false;
                    }
                    string sOperacja = dr["Operacje"].ToString();
                    if (sOperacja == "")
                    {
                        MessageBox.Show("Operacja dla pozycji przelewu nie została wybrana, zapis nie jest możliwy");
                        bRet = false;
                    }
                    if (!bRet) break;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Loads company configuration from sp_FIRMAKONFIG into the "FirmaKonfig" table. A load
        /// error is reported in a message box.
        /// </summary>
        private void ZaladujFirma()
        {
            string sLokalneDaneFirmy = "";
            sLokalneDaneFirmy = "exec sp_FIRMAKONFIG";

            SqlDataAdapter Adapter = new SqlDataAdapter(sLokalneDaneFirmy, WelvaNex.CurrCnnStr);
            try
            {
                if (Ds.Tables["FirmaKonfig"] != null)
                {
                    // The old rows are cleared first so that the refill does not add to them.
                    Ds.Tables["FirmaKonfig"].Rows.Clear();
                }
                Adapter.Fill(Ds, "FirmaKonfig");
                Adapter.Dispose();
            }
            catch
            {
                MessageBox.Show("Podczas pobierania danych firmy wystąpiły błędy!");
            }
            finally
            {
                Adapter.Dispose();
            }
        }
        /// <summary>
        /// Soft-deletes one payment row in tbl_Pozycje. It sets akt to 0, records the current user
        /// and the time, and sets the bit of value 2 in status. Returns true only if the update ran
        /// without an exception; an error message is shown otherwise.
        /// </summary>
        private bool UsunPrzelew(long idPrzelew)
        {
            bool ret = false;

            try
            {
                try
                {
                    SqlConnection sqlConnection1 = new SqlConnection(WelvaNex.CurrCnnStr);
                    sqlConnection1.Open();
                    SqlCommand updateCommand = new SqlCommand();
                    // status - (status & 2) + 2 clears the bit of value 2 and then adds it back,
                    // so the bit is set whatever it was before. Example: 5 gives 7, and 7 stays 7.
                    updateCommand.CommandText = "UPDATE tbl_Pozycje set akt = 0,Usunal=@Usunal, DataUsuniecia=getdate(),status = (status - (status & 2) + 2 ) WHERE Id = @Id;";
                    updateCommand.Parameters.AddWithValue("@Usunal", DaneUsera.Id);
                    updateCommand.Parameters.Add(new SqlParameter("@Id", SqlDbType.Int, 4));
                    updateCommand.Connection = sqlConnection1;
                    updateCommand.Parameters["@Id"].Value = idPrzelew;
                    updateCommand.ExecuteNonQuery();
                    updateCommand.Dispose();
                    sqlConnection1.Close();
                    sqlConnection1.Dispose();
                    ret = true;
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message);
                }
            }
            finally
            { }
            return ret;
        }

        /// <summary>
        /// Only copies the search criteria into the form's fields. No query is run here, so the
        /// criteria take effect when other code reads those fields.
        /// </summary>
        public void ParametryWyszukiwaniaZlozonego(int StanType, int KhType, int KhId, double KwotaOd, double KwotaDo,
            int Synt, int Anal1, int Anal2, int Anal3, int Anal4, int Anal5, string TerminOD, string TerminDO,
            string DokName, int ZNW, int Znacznik)
        {
            iStanType = StanType; iKhType = KhType; iKhId = KhId; dKwotaOd = KwotaOd; dKwotaDo = KwotaDo;
            iSynt = Synt; iAnal1 = Anal1; iAnal2 = Anal2; iAnal3 = Anal3; iAnal4 = Anal4; iAnal5 = Anal5;
            sTerminOD = TerminOD; sTerminDO = TerminDO; sDokName = DokName; iZNW = ZNW;
            iZnacznik = Znacznik;
        }

    }
}
