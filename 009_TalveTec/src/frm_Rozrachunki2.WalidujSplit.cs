/*
 * Handles the settlement grid: building transfers from the selected rows, checking Split Payment
 * VAT amounts, status-bar totals, row formatting and reloading data from the tree. A click on
 * cmd_Uzyj can first stop on existing transfers (MPP mode only). It then validates through
 * WalidujSplit, builds a single or collective transfer and validates again. Finally it deletes the
 * remembered rows from Ds.Tables["Transakcje"] and publishes Ds through WelvaNex.DsTR.
 * WalidujSplit sends top-level transaction rows to WalidujSplitTransakcja and expanded settlement
 * rows to WalidujSplitRozliczenie; both write VAT cells back into gridEX1 and return false to stop
 * the caller. DrzewkoRun refills the shared DataSet Ds for the chosen tree node and rebinds
 * gridEX1 to the Transakcje view with Rozrachunki as its child table.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace TalveTec
{
    /// <summary>
    /// Formularz pokazuje listę rozrachunków i umożliwia generoawnie przelewu.
    /// </summary>
    public partial class frm_Rozrachunki2 : Form
    {
        #region uchwyty

        /// <summary>
        /// The button caption selects the mode: "Użyj MPP" turns on the duplicate check and later
        /// passes bMPP = true. The order of steps matters: selected transaction ids are captured
        /// before the transfer is built, and they are deleted from Ds only after it is built and
        /// validated again.
        /// </summary>
        private void cmd_Uzyj_Click(object sender, EventArgs e)
        {
            if (cmd_Uzyj.Text == "Użyj MPP")
            {
                //Sprawdzamy czy została w tym okresie już wygenerowana transakcja dla tej faktury.
                DataTable dt2 = WelvaNex.DajTabele("select * from fk.rozrachunki r where r.data BETWEEN '" + SqlTekst(DataOd) + "' and '" + SqlTekst(DataDo) + "' and KontrahentID = " + SqlLiczba(IDKH), "Rozrachunki", WelvaNex.BazaFKCnnStr);
                // dt2 holds FK settlement rows of contractor IDKH dated between DataOd and DataDo,
                // and dt3 holds that contractor's active (akt = 1) positions. SqlLiczba turns a
                // non-numeric IDKH into NULL, so "= NULL" matches no rows and the check finds
                // nothing.
                DataTable dt3 = WelvaNex.DajTabele("select * from tbl_Pozycje where idFKkontrahent = " + SqlLiczba(IDKH) + " and akt = 1", "Pozycje");

                string sKom = "W okresie [" + DataOd + "  -  " + DataDo + "]  wygenerowano już przelewy: \n\n";
                int iNlicz = 0;

                // Every settlement row is compared with every position; a position whose
                // IdTransakcji equals the settlement id counts as an existing transfer. Each match
                // appends the document symbol, the first 10 characters of the date and the
                // position amount, e.g. kwota 1234.5 shown as "1234.50".
                foreach (DataRow dr2 in dt2.Rows)
                {
                    foreach (DataRow dr3 in dt3.Rows)
                    {
                        if (dr2["id"]?.ToString() == dr3["IdTransakcji"].ToString())
                        {
                            iNlicz++;
                            //Dodajemy komunikat z informacją.
                            sKom += "   Nr dok: " + dr2["dSymbol"]?.ToString()
                                        + "   data: (" + BankOperator.MySubstring(dr2["data"].ToString(), 0, 10)
                                        + ")   kwota: " + Math.Round(Convert.ToDouble(dr3["kwota"]), 2).ToString("##########0.00") + " \n\n";
                        }
                    }
                }
                // A single match aborts the whole click, before validation or any grid change.
                if (iNlicz > 0)
                {
                    sKom += "Operacja zostanie przerwana.";
                    MessageBox.Show(sKom);
                    return;
                }
            }
            // Validation runs before UpdateData and transfer creation; a false result leaves Ds
            // and WelvaNex.DsTR untouched.
            if (!WalidujSplit()) return;

            ArrayList AJusDeleted = new ArrayList();
            if (WelvaNex.DsTR != null)
            {
                // Only rows from tables other than Rozrachunki (the top-level transaction rows)
                // have their Id remembered; child settlement rows are skipped.
                foreach (Janus.Windows.GridEX.GridEXSelectedItem myItem in gridEX1.SelectedItems)
                {
                    int iRecordID = 0;
                    if (myItem.GetRow().Table.Key != "Rozrachunki")
                    {
                        iRecordID = Convert.ToInt32(myItem.GetRow().Cells["Id"].Value);
                        AJusDeleted.Add(iRecordID);
                    }
                }
            }

            // Commits pending cell edits into the bound DataSet so the transfer is built from the
            // values just typed.
            gridEX1.UpdateData();

            
            bool bTylkoVat = cb_TylkoVat.Checked;
            
            bool bMPP = false;
            if (cmd_Uzyj.Text == "Użyj MPP") bMPP = true;
            // bMultiSelect chooses the collective transfer, which receives the MPP and VAT-only
            // flags; the single transfer gets neither.
            if (bMultiSelect)
            {
                PrzelewZbiorczy(bMPP,bTylkoVat );
            }
            else
            {
                PrzelewPojedynczy();
            }
            // Moves focus to the Kwota column of the current row; if there is no current row the
            // null-conditional chain sets CurrentColumn to null.
            gridEX1.CurrentColumn = gridEX1?.GetRow()?.Cells["Kwota"]?.Column;

            // Validation runs again on the rows left after the transfer was built; its result does
            // not stop the rest of the method.
            WalidujSplit();

            if (WelvaNex.DsTR != null)
            {
                foreach (int iVal in AJusDeleted)
                {
                    // Each remembered id must still match a row in Transakcje, otherwise indexing
                    // [0] throws.
                    Ds.Tables["Transakcje"].Select("id = " + iVal.ToString())[0].Delete();
                }
                // AcceptChanges makes the deletions final in Ds before the dataset is shared
                // through WelvaNex.DsTR.
                Ds.AcceptChanges();
                WelvaNex.DsTR = Ds;
            }

            string MyBialaIni = "";
            // Only the exact ini value "1" skips showing the white-list entries.
            MyBialaIni = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "PominSprawdzanieBialejListyFK");
            if (MyBialaIni != "1" )
            {
                BialaLista.WyswietlNieAktywne(DateTime.Now, "-2");
            }
            // Runs whether or not the list was shown, so rows marked -2 by WyswietlNieAktywne are
            // always reset to -1 afterwards.
            WelvaNex.DajWartosc("update tbl_bialaListaPodatnikow set idpozycji = -1 where idpozycji = -2");
            
        }

        /// <summary>
        /// Null becomes an empty string, and each apostrophe is doubled so the value stays inside a
        /// quoted SQL literal, e.g. a'b becomes a''b.
        /// </summary>
        private static string SqlTekst(string sWartosc)
        {
            return (sWartosc ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Returns the parsed long in canonical form, e.g. "0042" gives 42; null, empty or "12a"
        /// gives the literal NULL.
        /// </summary>
        private static string SqlLiczba(string sWartosc)
        {
            long lWartosc;
            return long.TryParse(sWartosc, out lWartosc) ? lWartosc.ToString() : "NULL";
        }
       
        private void Drzewko_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The event is ignored unless the node it carries is the one currently selected.
            if (!Drzewko.SelectedNode.Equals(e.Node)) return;
            DrzewkoRun(e.Node);
        }

        private void gridEX1_RowCountChanged(object sender, EventArgs e)
        {
            // Row count changes and selection changes both recompute the same status-bar panels.
            WyliczStatusBarPozycje();
        }

        private void gridEX1_SelectionChanged(object sender, EventArgs e)
        {
            WyliczStatusBarPozycje();
        }


        /// <summary>
        /// TypWiersz decides which validator runs; any other row type passes without checks and
        /// returns true.
        /// </summary>
        public bool WalidujSplit()
        {

            if (TypWiersz() == eTypWiersz.Standard)
            {
                return WalidujSplitTransakcja();
            }
            else if (TypWiersz() == eTypWiersz.Expand) 
            {
                return WalidujSplitRozliczenie();
            }
           
            return true ;
        }


        /// <summary>
        /// Walks every selected Record row, fills or clears its VAT cell and checks it against the
        /// amounts. The first failing row returns false, so later rows are not processed.
        /// </summary>
        public bool WalidujSplitTransakcja()
        {
            try
            {
                Janus.Windows.GridEX.GridEXSelectedItemCollection jusGridColection = gridEX1.SelectedItems;
                if (jusGridColection != null)
                {

                    foreach (Janus.Windows.GridEX.GridEXSelectedItem jusRowItem in jusGridColection)
                    {
                        Janus.Windows.GridEX.GridEXRow jusRow = jusRowItem.GetRow();
                        if (jusRow.RowType == Janus.Windows.GridEX.RowType.Record)
                        {
                            // Pending edits are committed first unless the VAT column is being
                            // edited.
                            if (gridEX1.CurrentColumn?.DataMember?.ToLower() != "vat") gridEX1.UpdateData() ;
                            jusRow.BeginEdit();

                            // nie split, wyczyść pole vat i nie wykonuj walidacji split
                            if (jusRow.Cells["czysp"]?.Value?.ToString() == "False")
                            {
                                jusRow.Cells["VAT"].Value = DBNull.Value;
                                jusRow.EndEdit();
                                continue;
                            }

                            // Sprawdzamy czy inna kwota 
                            double dVat = 0;
                            // TryParse leaves 0 on failure, so a missing or unparsable VAT or
                            // Kwota counts as 0.
                            string sVatVal = jusRow.Cells["VAT"]?.Value?.ToString() ?? "0";
                            double.TryParse(sVatVal, out dVat);

                            double dKwota = 0;
                            string sKwotaVal = jusRow.Cells["Kwota"]?.Value?.ToString() ?? "0";
                            double.TryParse(sKwotaVal, out dKwota);

                            // A row in state "N P" has its split flag cleared and fails validation
                            // without a message.
                            if (jusRow.Cells["Stan"].Value?.ToString() == "N P")
                            {
                                jusRow.Cells["CzySP"].Value = false;
                                return false;
                            }

                            // This only warns; execution continues, and the stricter check below
                            // uses the recomputed VAT.
                            if (dVat > dKwota)
                            {
                                MessageBox.Show("Kwota Vat powinna być mniejsza niż kwota transakcji.");
                            }

                            string sVatzRej = jusRow.Cells["VatzRej"].Value?.ToString();
                            string sSplitPaymentStrTrans = jusRow.Cells["CzySP"].Value?.ToString();      //  czy oznaczony znacznikiem Split Payment
                            string sNIPContr = jusRow.Cells["NIP"].Value?.ToString();                    // NIP kontrahenta
                            string sKodWaluty = jusRow.Cells["Waluta"].Value?.ToString();


                            string sPropVat = jusRow.Cells["ProporcjaVat"]?.Value?.ToString() ?? "0"; 
                            double dprop = Convert.ToDouble(sPropVat);
                            // The parsed VAT is replaced by the VAT share of Pozostalo, gross × p
                            // / (1 + p). For example, Pozostalo 123.00 with ProporcjaVat 0.23
                            // gives 123 × 0.23 / 1.23 = 23.00; a missing proportion gives 0.
                            dVat = Math.Round(Convert.ToDouble(jusRow?.Cells["Pozostalo"]?.Value) * dprop / (1 + dprop), 2); // zawsze to co pozostało do rozliczenia


                            // The computed VAT is written into the cell only when the split flag
                            // is "True" and the user is on the CzySP column. With
                            // PobierajVatZRejestru set to "1", a non-empty VatzRej then overrides
                            // it.
                            if (sSplitPaymentStrTrans == "True" && gridEX1.CurrentColumn?.DataMember?.ToLower() == "czysp")
                            {
                                jusRow.Cells["VAT"].Value = dVat;
                                string sPobierajZRejestru = WelvaNex.CzytajINI("PobierajVatZRejestru");
                                if (sPobierajZRejestru == "1" && sSplitPaymentStrTrans == "True")
                                {
                                    if (!string.IsNullOrEmpty(sVatzRej))
                                    {
                                        jusRow.Cells["VAT"].Value = sVatzRej;
                                    }
                                }

                            }


                            // Uses the recomputed VAT, and only positive amounts are checked. For
                            // example, Kwota 10 with a VAT share of 23 clears the cell, selects
                            // it, warns and returns false.
                            if ((dVat > dKwota) && (dKwota > 0))
                            {
                                jusRow.Cells["VAT"].Value = DBNull.Value;
                                jusRow.Cells["VAT"].Selected = true;
                                MessageBox.Show("Kwota podatku VAT (" + dVat.ToString() + sKodWaluty + ") nie może być większa od kwoty rozrachunku (" + dKwota.ToString() + sKodWaluty + ").", "Split Payment", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                                return false;
                            }


                            // A row not marked for split keeps no VAT value.
                            if (sSplitPaymentStrTrans == "False" && dVat > 0)
                            {
                                jusRow.Cells["VAT"].Value = DBNull.Value;
                            }


                            // nie podano NIP Kontrahenta
                            if (sSplitPaymentStrTrans == "True" && sNIPContr == "")
                            {
                                jusRow.Cells["CzySP"].Value = false;
                                MessageBox.Show("Aby utworzyć przelew Split Payment wymagany jest NIP Kontrahenta.", "Split Payment", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return false;
                            }

                            // In VAT-only mode the VAT cell takes the whole remaining amount
                            // instead of the computed share.
                            if (cb_TylkoVat.Checked && sSplitPaymentStrTrans == "True")
                            {
                                jusRow.Cells["VAT"].Value = jusRow.Cells["Pozostalo"].Value;
                            }

                            jusRow.EndEdit();
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // Shows the message, the stack trace and the line of the first frame; the line
                // number is 0 when no symbol file is available.
                MessageBox.Show("Podczas walidacji kwoty Vat wystąpiły błędy: \n"
                                + ex.Message 
                                + "\n" + ex.StackTrace
                                + "\n W linii" + (new StackTrace(ex, true).GetFrame(0).GetFileLineNumber()),"Split Payment");
                return false;
            }
        }

        /// <summary>
        /// Checks only the first selected item; an empty selection throws inside the try and
        /// returns false. Only Record rows with fewer than 16 cells are checked; wider rows return
        /// true untouched.
        /// </summary>
        public bool WalidujSplitRozliczenie()
        {
            //Sprawdzamy czy zaznaczone wiersze powinny być rozbite
            try
            {
                Janus.Windows.GridEX.GridEXRow selectedRow = gridEX1.SelectedItems[0].GetRow();

                if (selectedRow.RowType == Janus.Windows.GridEX.RowType.Record && selectedRow.Cells.Count < 16)
                {

                    selectedRow.BeginEdit();


                    double dVat = 0;
                    string sVatVal = selectedRow.Cells["VAT"]?.Value?.ToString() ?? "0";
                    double.TryParse(sVatVal, out dVat);

                    double dKwota = 0;
                    string sKwotaVal = selectedRow.Cells["Kwota"]?.Value?.ToString() ?? "0";
                    double.TryParse(sKwotaVal, out dKwota);

                    string sSplitPaymentStr = selectedRow.Cells["CzySP"].Value?.ToString().ToLower();
                    string sNIPContr = selectedRow.Cells["NIP"].Value?.ToString();
                    // The parent transaction is found through idt; a null idt gives the filter "id
                    // = ", which throws and is caught below as a failure.
                    DataRow[] drTransaction = Ds.Tables["Transakcje"].Select("id = " + selectedRow.Cells["idt"]?.Value?.ToString());

                    if ((sSplitPaymentStr == "true") && (sNIPContr == ""))
                    {
                        selectedRow.Cells["CzySP"].Value = false;
                        MessageBox.Show("Aby utworzyć przelew Split Payment wymagany jest NIP Kontrahenta.", "Split Payment", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    // The proportion comes from the parent transaction; 0 or any failure falls
                    // back to 0.23. For example, Kwota 246 × 0.23 / 1.23 gives VAT 46.00.
                    double dprop = 0;
                    try
                    {
                        string sProp = drTransaction[0]["ProporcjaVat"]?.ToString() ?? "0";
                        dprop = Convert.ToDouble(sProp);
                        if (dprop == 0)
                        {
                            dprop = 0.23;
                        }
                        dKwota = Convert.ToDouble((selectedRow.Cells["Kwota"].Value));
                        dVat = Math.Round(Convert.ToDouble(selectedRow.Cells["Kwota"].Value) * dprop / (1 + dprop), 2);
                    }
                    catch
                    { dprop = 0.23; }

                    if (gridEX1.CurrentColumn?.DataMember?.ToLower() == "czysp" || gridEX1.CurrentColumn?.Caption == "Kwota")
                    {
                        // UpdateData commits the checkbox change so the flag is read again after
                        // the click. Here the proportion is reloaded after dVat is computed and
                        // without the 0.23 fallback, and a missing parent row throws.
                        if (gridEX1.CurrentColumn?.DataMember?.ToLower() == "czysp")
                        {
                            gridEX1.UpdateData();
                            selectedRow.BeginEdit();

                            sSplitPaymentStr = selectedRow.Cells["CzySP"].Value?.ToString().ToLower();
                            dVat = Math.Round(Convert.ToDouble(selectedRow.Cells["Kwota"].Value) * dprop / (1 + dprop), 2);
                            string sProp = drTransaction[0]["ProporcjaVat"]?.ToString() ?? "0";
                            dprop = Convert.ToDouble(sProp);
                            dKwota = Convert.ToDouble((selectedRow.Cells["Kwota"].Value));
                        }


                        // When the flag is false the VAT is cleared and the whole VAT column
                        // becomes read-only; otherwise the column is made editable and the
                        // computed VAT is filled in.
                        if (sSplitPaymentStr.ToLower() == "false")
                        {
                            selectedRow.Cells["VAT"].Value = System.DBNull.Value;
                            selectedRow.Cells["VAT"].Column.EditType = Janus.Windows.GridEX.EditType.NoEdit;
                        }
                        else
                        {
                            selectedRow.Cells["VAT"].Column.EditType = Janus.Windows.GridEX.EditType.TextBox;
                            selectedRow.Cells["VAT"].Value = dVat;
                        }
                    }


                    dVat = Math.Round(Convert.ToDouble(selectedRow.Cells["Kwota"].Value) * dprop / (1 + dprop), 2);

                    // For split rows, the VAT share of the summed Kwota column is compared with
                    // the summed VAT column, both rounded to cents. For example, amounts 246 + 123
                    // = 369 give 69.00, which matches VATs 46 + 23, so the total row stays black;
                    // changing 23 to 20 turns it red.
                    if (selectedRow.Cells["czySP"].Text.ToLower() == "true")
                    {
                        double Kwota = Convert.ToDouble(
                            gridEX1.GetTotal(selectedRow.Cells["Kwota"].Column, Janus.Windows.GridEX.AggregateFunction.Sum));
                        double Vat = Math.Round(
                            Convert.ToDouble(
                            gridEX1.GetTotal(selectedRow.Cells["VAT"].Column, Janus.Windows.GridEX.AggregateFunction.Sum)),2);
                        if (Math.Round(Kwota * dprop / (1 + dprop), 2) != Math.Round(Vat, 2))
                        {
                            gridEX1.TotalRowFormatStyle.ForeColor = Color.Red;
                        }
                        else
                        {
                            gridEX1.TotalRowFormatStyle.ForeColor = Color.Black;
                        }
                    }
                    else
                    {
                        gridEX1.TotalRowFormatStyle.ForeColor = Color.Black;
                        selectedRow.Cells["VAT"].FormatStyle = new Janus.Windows.GridEX.GridEXFormatStyle();
                        selectedRow.Cells["VAT"].FormatStyle.ForeColor = Color.Black;
                    }
                    // Unless the user is on the Kwota or VAT column, edits are committed and a
                    // non-null VAT must not exceed the parent transaction's Kwota.
                    if (gridEX1.CurrentColumn?.Caption != "Kwota" && gridEX1.CurrentColumn?.Caption.ToLower() != "vat" )
                    {

                        gridEX1.UpdateData();
                        selectedRow.BeginEdit();



                        if (selectedRow.Cells["VAT"]?.Value != System.DBNull.Value)
                        {
                            if (Convert.ToDouble(selectedRow.Cells["VAT"]?.Value ?? 0) > Convert.ToDouble(drTransaction[0]["Kwota"]))
                            {
                                MessageBox.Show("Kwota rozliczenia przewyższa kwotę transakcji.");
                                return false;
                            }
                        }
                    }
                    // EndEdit runs only on the success path; the early returns leave the row in
                    // edit mode.
                    selectedRow.EndEdit();
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Podczas walidacji kwoty Vat wystąpiły błędy: \n"
                                            + ex.Message
                                            + "\n" + ex.StackTrace
                                            + "\n W linii" + (new StackTrace(ex, true).GetFrame(0).GetFileLineNumber()), "Split Payment");
                return false;
            }
        }
        #endregion uchwyty

        #region metody

        #region
        /// <summary>
        /// Sets the three panels: total rows, the sum of selected Kwota values, and the transfer
        /// sum. Any exception is logged instead of shown, so the panels may be left partly updated.
        /// </summary>
        private void WyliczStatusBarPozycje()
        {
            try
            {
                StatusBarPozycje.Panels[1].Text = "Razem wierszy: " + gridEX1.RowCount.ToString();
                Janus.Windows.GridEX.GridEXSelectedItemCollection items = gridEX1.SelectedItems;
                double sumaZaznaczone = 0;
                double sumaZaznaczone2 = 0;
                double Kwota = 0;
                double sumaPrzelewy2 = 0;
                foreach (Janus.Windows.GridEX.GridEXSelectedItem item in items)
                {
                    if (item.Table != null)
                    {
                        if (item.GetRow().Cells["Kwota"].Text?.ToString() != "0")
                            Kwota = Convert.ToDouble(item.GetRow().Cells["Kwota"].Value);
                        sumaZaznaczone += Kwota;
                        sumaZaznaczone2 += Kwota > 0 ? Kwota : 0;
                        // Only rows with more than 15 cells carry Pozostalo, and only its positive
                        // values go into the transfer sum.
                        if (item.GetRow().Cells.Count > 15)
                        {
                            Kwota = Convert.ToDouble(item.GetRow().Cells["Pozostalo"].Value);
                            sumaPrzelewy2 += Kwota > 0 ? Kwota : 0;
                        }
                    }
                }
                StatusBarPozycje.Panels[2].Text = "Suma zaznaczonych: " + sumaZaznaczone.ToString("###,###,###,##0.00");
                
                double sumaVat = 0;
                // With cmd_Uzyj hidden, the transfer sum is instead taken from Rozliczenia rows
                // marked FK "*" for every grid row's Id. Blank or unconvertible amounts are
                // written back into Ds as 0.
                if (!((Control)cmd_Uzyj).Visible)
                {
                    Janus.Windows.GridEX.GridEXRow[] rows = gridEX1.GetRows();
                    foreach (Janus.Windows.GridEX.GridEXRow row in rows)
                    {
                        if (row.Cells["Id"].Value != null)
                        {
                            DataRow[] drs = Ds.Tables["Rozliczenia"].Select("IdT = " + row.Cells["Id"].Value.ToString());

                            foreach (DataRow dr in drs)
                            {
                                if (dr["FK"].ToString() == "*")
                                {
                                    try
                                    {

                                        //Sprawdzamy czy nie ma problemów z typami liczb / zdarzaja sie wiersze z nullem na kwote
                                        if (Convert.ToString(dr["Kwota"]).Trim()=="") dr["Kwota"] = 0.00;
                                        sumaVat += Convert.ToDouble(dr["Kwota"]);
                                    }
                                    catch
                                    {
                                        //Jak są problemy z przekonwertowaniem to przypisujemy 0
                                        dr["Kwota"] = 0.00;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    sumaVat = sumaPrzelewy2;
                }
                StatusBarPozycje.Panels[3].Text = "Suma przelewów: " + sumaVat.ToString("###,###,###,##0.00");
            }
            catch (Exception ex)
            {
                log.Log("Błąd w metodzie wyliczStatusBarPozycje:" + ex.Message, "", "", "WyliczStatusBarPozycje", 6200);
            }
        }
        #endregion


        /// <summary>
        /// Cells whose MPPFLAGS is "1" or "5" get a disabled czysp cell with a fixed label, both on
        /// the first child table's current row and on the row being formatted.
        /// </summary>
        private void gridEX1_FormattingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
        {

            Janus.Windows.GridEX.GridEXRow selectedRow = null;

            if (e.Row.Table?.ChildTables?.Count > 0) selectedRow = e.Row.Table.ChildTables[0].GridEX.GetRow();
            if ((selectedRow != null) && (selectedRow.Cells.Count > 0))
            {
                if ((((selectedRow.Cells["MPPFLAGS"].Value)?.ToString() == "1") || ((selectedRow.Cells["MPPFLAGS"].Value)?.ToString() == "5")))
                {
                    selectedRow.Cells["czysp"].Enabled = false;
                    selectedRow.Cells["czysp"].Text = "Sage";
                }
            }



            // The row is fetched again by position, so the formatting below works on the grid's
            // row object rather than e.Row.
            Janus.Windows.GridEX.GridEXRow row = e.Row.GridEX.GetRow(e.Row.Position);

            string sMPPvalue = row?.Cells["MPPFLAGS"]?.Text;
            if ((sMPPvalue == "1") || (sMPPvalue == "5"))
            {
                row.Cells["czysp"].Enabled = false;
                row.Cells["czysp"].Text = "Sage";
                row.Cells["czySp"].ToolTipText = "MPP ustawione w Sage";
            }


            object objCellCount1 = e.Row.Cells.Count;
            // A row with more than 20 cells belongs to the left grid, which shows its source
            // (FK/LORLARIA) as an image.
            if (Convert.ToInt16(objCellCount1) > 20)  // lewy grid
            {
                if (row != null)
                {
                    // The source cell is drawn as an image; a 30×20 bitmap is built from resources
                    // on every formatting pass and then displayed at 10×10.
                    row.Cells["Zrodlo"].CellDisplayType = Janus.Windows.GridEX.ColumnType.Image;

                    if (row.Cells["Zrodlo"].Text == "FK")
                        row.Cells["Zrodlo"].Image = new System.Drawing.Bitmap(Properties.Resources.FK, new System.Drawing.Size(30, 20));

                    row.Cells["Zrodlo"].CellDisplayType = Janus.Windows.GridEX.ColumnType.Image;
                    if (row.Cells["Zrodlo"].Text == "LORLARIA")
                        row.Cells["Zrodlo"].Image = new System.Drawing.Bitmap(Properties.Resources.LORLARIA, new System.Drawing.Size(30, 20));
                    row.Cells["Zrodlo"].ImageSize = new Size(10, 10);
                }
            }
            // Rows with more than 11 cells get marker handling. Reading Znacznik first probes that
            // the column exists, because a missing column throws and ends formatting.
            if (Convert.ToInt16(objCellCount1) > 11)  

            {
                if (e.Row.RowType == Janus.Windows.GridEX.RowType.ColumnSetHeader)
                {
                    e.Row.Cells["kwota"].Column.Selectable = true;
                }

                try
                {
                    object Znacznik = e.Row.Cells["Znacznik"].Value;
                }
                catch {
                    return; 
                    }


                if (e.Row.Cells["Znacznik"]?.Value != null)
                {
                    if ((e.Row.Cells["Znacznik"].Value)?.ToString() != "")
                    {
                        // The image index is the marker value minus 65, e.g. 66 gives index 1;
                        // zero, negative, empty or null values show no image (-1).
                        if (Convert.ToInt32(e.Row.Cells["Znacznik"].Value) > 0)
                            e.Row.Cells["Znacznik"].ImageIndex = Convert.ToInt32(e.Row.Cells["Znacznik"].Value) - 65;
                        else
                            e.Row.Cells["Znacznik"].ImageIndex = -1;
                    }
                    else
                    {
                        e.Row.Cells["Znacznik"].ImageIndex = -1;
                    }
                }
                else
                {
                    e.Row.Cells["Znacznik"].ImageIndex = -1;
                }
            }
        }


        private void cmd_ZapiszTransakcje_Click(object sender, EventArgs e)
        {
            // Stores a copy, so later edits to Ds are not seen through WelvaNex.DsTR until it is
            // saved again.
            WelvaNex.DsTR = Ds.Copy();
        }

        /// <summary>
        /// Opens the document approval window.
        /// </summary>
        private void cmdZatwierdzanie_Click(object sender, EventArgs e) => WelvaNex.WywolajOkno(WelvaNex.E_Okna.DokumentyZatwierdzanie);

        #endregion metody
        
        #region Funkcje

        /// <summary>
        /// The root node "Rozrachunki" is ignored, and Ds is created once and reused across calls.
        /// Four node texts load FK transactions in modes 1–4 after the HBank settlements; any other
        /// node only shows a message but is still rebound.
        /// </summary>
        private void DrzewkoRun(TreeNode eNode, bool bTylkoFiltr = false)
        {
            if (eNode.Text == "Rozrachunki") return;

            if (Ds == null) Ds = new DataSet();

            if (eNode.Text == "Nie rozliczone przet.")
            {
                WpiszRozliczeniaHBank(ref Ds);

                WpiszTransakcjeFKF(1, ref Ds);

                gridEX1.DataSource = Ds;
            }
            else if (eNode.Text == "Nie rozliczone term.")
            {
                WpiszRozliczeniaHBank(ref Ds);

                WpiszTransakcjeFKF(2, ref Ds);
            }
            else if (eNode.Text == "Nie rozliczone wszystkie")
            {
                WpiszRozliczeniaHBank(ref Ds);

                WpiszTransakcjeFKF(3, ref Ds);

                gridEX1.DataSource = Ds;
            }
            else if (eNode.Text == "Pozostałe konta")
            {
                WpiszRozliczeniaHBank(ref Ds);
                gridEX1.DataSource = null;
                // Each isnull gives -2 for a missing join, so the sum is -6 when all three joined
                // ids are null.
                WpiszTransakcjeFKF(4, ref Ds, " t.rozliczona=0 and ((isnull(k.ID,-2) + isnull(p.ID,-2) + isnull(u.ID,-2))  = -6)");

                gridEX1.DataSource = Ds;
            }
            else System.Windows.Forms.MessageBox.Show("Aby zmiany zostały uwzględnione należy ponownie wykonać wyszukiwanie"
                                                        , "Okno rozrachunków...", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);

            // Every path ends here, so Ds must already contain Transakcje and the relation REL_P_K
            // that feeds the Rozrachunki child table.
            gridEX1.DataSource = Ds.Tables["Transakcje"].DefaultView;
            gridEX1.RootTable.ChildTables["Rozrachunki"].DataMember = "REL_P_K";

            Janus.Windows.GridEX.GridEXBuiltInTextList biTexts = gridEX1.BuiltInTexts;
            biTexts[Janus.Windows.GridEX.GridEXBuiltInText.CalendarNoneButton] = "";
            biTexts[Janus.Windows.GridEX.GridEXBuiltInText.CalendarTodayButton] = "Dziś";
            gridEX1.Refresh();
            ResizeGridEX1();
        }

        private void tbFiltr_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter (character 13) reloads the selected node, with bTylkoFiltr set to true.
            if (!(Convert.ToInt16(e.KeyChar) == 13)) return;
            if (Drzewko.SelectedNode == null) return;
            DrzewkoRun(Drzewko.SelectedNode, true);

        }
#endregion
    }

}
