/*
 * Runs the settlements grid on this form: it forwards tree selection, turns the selected grid rows
 * into transfers, keeps the status bar totals current, draws row marker images, builds a Subtyp
 * filter from user permissions and checks split-payment VAT. cmd_Uzyj_Click drives the main path.
 * It collects Ids of the selected rows, builds the transfers, validates them through WalidujSplit,
 * then deletes the matching Transakcje rows and stores the result in WelvaNex.DsTR. WalidujSplit
 * branches on TypWiersz(): transaction rows go to WalidujSplitTransakcja and settlement rows to
 * WalidujSplitRozliczenie. Both validators read and write grid cells of gridEX1 directly and
 * depend on gridEX1.CurrentColumn, so the column the user is in changes what they do. The status
 * bar, the validators and the save button all share gridEX1, the Ds tables and WelvaNex.DsTR.
 */
using Janus.Windows.GridEX;
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TalveTec
{
    public partial class frm_Rozrachunki : Form
    {
        private void Drzewko_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Passes the newly selected node to DrzewkoRun.
            DrzewkoRun(e.Node);
        }
       
        /// <summary>
        /// The matching Transakcje rows are deleted only after the transfers are built and
        /// WalidujSplit has run.
        /// </summary>
        private void cmd_Uzyj_Click(object sender, System.EventArgs e)
        {
            System.Collections.ArrayList al = new System.Collections.ArrayList();
            // Ids are gathered only when WelvaNex.DsTR is set, and the same check guards the
            // deletion below. When it is null, the list stays empty and nothing is removed or
            // stored.
            if (WelvaNex.DsTR != null)
            {

                Janus.Windows.GridEX.GridEXSelectedItemCollection selectedItems = gridEX1.SelectedItems;
                foreach (Janus.Windows.GridEX.GridEXSelectedItem item in selectedItems)
                {
                    int iId = 0;
                    // Rows from the table keyed Rozrachunki are skipped. Every other selected row
                    // adds its Id cell, and Convert.ToInt32 throws if that cell holds DBNull.
                    if (item.GetRow().Table.Key != "Rozrachunki")
                    {
                        iId = Convert.ToInt32(item.GetRow().Cells["Id"].Value);
                        al.Add(iId);
                    }

                }
            }
            // UpdateData commits any pending cell edit to the data source before the transfer
            // methods run.
            gridEX1.UpdateData();

            // bMultiSelect chooses between the combined transfer path and the single transfer
            // path.
            if (bMultiSelect) PrzelewZbiorczy();
            else PrzelewPojedynczy();

            // The validators branch on CurrentColumn, so making Kwota current skips the steps that
            // run only in the czysp column. If there is no current row, the null-conditional chain
            // sets CurrentColumn to null.
            gridEX1.CurrentColumn = gridEX1?.GetRow()?.Cells["Kwota"]?.Column;

            // The result of WalidujSplit is ignored; the deletion and storing below run whatever
            // it returns.
            WalidujSplit();

            if (WelvaNex.DsTR != null)
            {
                System.Collections.IEnumerator enumerator = al.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    // Each id is matched by a Select filter and the first hit is deleted. If no
                    // Transakcje row has that id, the [0] index throws IndexOutOfRangeException.
                    Ds.Tables["Transakcje"].Select("id = " + enumerator.Current.ToString())[0].Delete();
                }

                // AcceptChanges turns the deletions into the new baseline before Ds is stored back
                // into WelvaNex.
                Ds.AcceptChanges();
                WelvaNex.DsTR = Ds;
            }

        }

        /// <summary>
        /// A change in row count and a change in selection both recompute all status bar panels.
        /// </summary>
        private void gridEX1_RowCountChanged(object sender, System.EventArgs e)
        {
            WyliczStatusBarPozycje();
        }

        private void gridEX1_SelectionChanged(object sender, System.EventArgs e)
        {
            WyliczStatusBarPozycje();
        }

        /// <summary>
        /// Panel 1 shows the grid row count and panel 2 the sum of Kwota over the selected rows.
        /// Panel 3 shows a transfer sum: from the Rozliczenia table while cmd_Uzyj is hidden,
        /// otherwise from the positive Pozostalo values of the selected rows.
        /// </summary>
        private void WyliczStatusBarPozycje()
        {
            StatusBarPozycje.Panels[1].Text = "Razem wierszy: " + gridEX1.RowCount.ToString();
            Janus.Windows.GridEX.GridEXSelectedItemCollection si = gridEX1.SelectedItems;
            double suma = 0;
            double sumaDod = 0;
            double wartosc = 0;
            double wartoscNP = 0;
            foreach (Janus.Windows.GridEX.GridEXSelectedItem item in si)
            {
                // Selected items that have no table, such as group rows, add nothing.
                if (item.Table != null)
                {
                    wartosc = System.Convert.ToDouble(item.GetRow().Cells["Kwota"].Value);
                    suma += wartosc;

                    sumaDod += (wartosc > 0) ? wartosc : 0;

                    // Only rows with more than 15 cells are read for Pozostalo, and only positive
                    // values count. With Pozostalo values of 100, -20 and 50, wartoscNP becomes
                    // 150.
                    if (item.GetRow().Cells.Count > 15)
                    {
                        wartosc = System.Convert.ToDouble(item.GetRow().Cells["Pozostalo"].Value);
                        wartoscNP += (wartosc > 0) ? wartosc : 0;
                    }
                }
            }
            // The format inserts group separators, keeps two decimals and shows at least 0.00. For
            // example, 1234.5 becomes 1,234.50 under a culture that groups with commas.
            StatusBarPozycje.Panels[2].Text = "Suma zaznaczonych: " + suma.ToString("###,###,###,##0.00");
            var sumaPrzelewNP = 0d;
            // While cmd_Uzyj is hidden, the sum covers every grid row, not only the selected ones.
            // For each row with an Id, the Rozliczenia rows whose IdT matches and whose FK is "*"
            // add their Kwota.
            if (!cmd_Uzyj.Visible)
            {
                var gridRows = gridEX1.GetRows();
                foreach (var dr in gridRows)
                {
                    if (dr.Cells["Id"].Value != null)
                    {
                        // The filter is built by joining the Id value into the text, so it expects
                        // a numeric Id.
                        var wierszeRozliczenia = Ds.Tables["Rozliczenia"].Select("IdT = " + dr.Cells["Id"].Value.ToString());

                        foreach (DataRow vatRow in wierszeRozliczenia)
                        {
                            if (vatRow["FK"].ToString() == "*")
                            {
                                try
                                {
                                    // A blank amount is written back as 0 before summing, and an
                                    // amount that fails to convert is set to 0 in the catch. This
                                    // status bar pass can therefore change Rozliczenia data.
                                    if (Convert.ToString(vatRow["Kwota"]).Trim() == "") vatRow["Kwota"] = 0.00;
                                    sumaPrzelewNP += Convert.ToDouble(vatRow["Kwota"]);
                                }
                                catch
                                {
                                    vatRow["Kwota"] = 0.00;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Otherwise the panel shows the positive Pozostalo total of the selected rows,
                // gathered in the loop above.
                sumaPrzelewNP = wartoscNP;
            }
            StatusBarPozycje.Panels[3].Text = "Suma przelewów: " + sumaPrzelewNP.ToString("###,###,###,##0.00");
        }

        private void gridEX1_FormattingRow(object sender, RowLoadEventArgs e)
        {
            if (Convert.ToInt16(e.Row.Cells.Count) > 15) //kolumna znacznik wystepuje tylko te szubtable
            {
                // A marker value above 0 sets the image index to that value minus 65. DBNull, a
                // missing value (read as "0") or any value up to 0 clears the image with -1.
                if (!(e.Row.Cells["Znacznik"]?.Value is DBNull) && Convert.ToInt32(e.Row.Cells["Znacznik"]?.Value ?? "0") > 0)
                    e.Row.Cells["Znacznik"].ImageIndex = Convert.ToInt32(e.Row.Cells["Znacznik"].Value) - 65;
                else
                    e.Row.Cells["Znacznik"].ImageIndex = -1;
            }
        }

        private void cmd_ZapiszTransakcje_Click(object sender, EventArgs e)
        {
            // Stores the result of Ds.Copy() in WelvaNex.DsTR, whereas cmd_Uzyj_Click assigns Ds
            // itself.
            WelvaNex.DsTR = Ds.Copy();
        }
        /// <summary>
        /// Returns a Subtyp filter built from two permissions. With both, the filter is empty and
        /// nothing is filtered. With the Kontrahentami permission alone, K is also allowed, and
        /// with the Pracownikami one alone, P. With neither, only '' and U pass.
        /// </summary>
        private string UstawFiltrRozrachunkiKontrahentPracownik()
        {
            string filtr = "";

            if (WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.RozrachunkiZKontrahentami, DaneUsera.Uprawnienia, false))
            {
                if (WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.RozrachunkiZPracownikami, DaneUsera.Uprawnienia, false))
                {
                    filtr = "";
                }
                else
                {
                    filtr = "(Subtyp='' or Subtyp='U' or Subtyp='K')";
                }
            }
            else
            {
                if (WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.RozrachunkiZPracownikami, DaneUsera.Uprawnienia, false))
                {
                    filtr = "(Subtyp='' or Subtyp='U' or Subtyp='P')";
                }
                else
                {
                    filtr = "(Subtyp='' or Subtyp='U')";
                }
            }

            return filtr;
        }

        #region Funkcje walidacji VAT

        /// <summary>
        /// Standard rows go to the transaction check and Expand rows to the settlement check; any
        /// other row type passes with true. TypWiersz() may be evaluated twice.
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
            else return true;
        }

        /// <summary>
        /// Walks each selected record row and returns false at the first row that fails, leaving
        /// later rows unchecked. Returns true when all rows pass or nothing is selected. Any
        /// exception shows the message, stack trace and line, then returns false.
        /// </summary>
        public bool WalidujSplitTransakcja()
        {
            try
            {
                var selectedRows = gridEX1.SelectedItems;

                if (selectedRows != null)
                {
                    foreach (GridEXSelectedItem row in selectedRows)
                    {
                        var selectedGridRow = row.GetRow();
                        if (selectedGridRow.RowType == RowType.Record)
                        {
                            // Pending edits are committed unless the user is in the VAT column,
                            // where an edit may still be in progress.
                            if (gridEX1.CurrentColumn?.DataMember?.ToLower() != "vat")
                            {
                                gridEX1.UpdateData();
                            }
                            selectedGridRow.BeginEdit();
                            // When a row is not marked for split payment, its VAT is cleared and
                            // the next selected row is checked.
                            if (selectedGridRow.Cells["czysp"]?.Value?.ToString() == "False")
                            {
                                selectedGridRow.Cells["VAT"].Value = DBNull.Value;
                                selectedGridRow.EndEdit();
                                continue;
                            }
                            var vat = 0d;
                            var cost = selectedGridRow.Cells["VAT"]?.Value?.ToString() ?? "0";
                            // TryParse uses the current culture, and on failure it leaves vat at
                            // 0.
                            double.TryParse(cost, out vat);

                            var kwota = 0d;
                            var currentValue = selectedGridRow.Cells["Kwota"]?.Value?.ToString() ?? "0";
                            double.TryParse(currentValue, out kwota);

                            // A row whose Stan is "N P" gets CzySP unset, and the whole pass stops
                            // with false.
                            if (selectedGridRow.Cells["Stan"].Value?.ToString() == "N P")
                            {
                                selectedGridRow.Cells["CzySP"].Value = false;
                                return false;
                            }

                            // This warning does not stop the check, and vat here is still the cell
                            // value, which is replaced with a computed one below.
                            if (vat > kwota)
                            {
                                MessageBox.Show("Kwota Vat powinna być mniejsza niż kwota transakcji.");
                            }
                            var czy_spl_payment = selectedGridRow.Cells["CzySP"].Value?.ToString();
                            var nip_kontrahenta = selectedGridRow.Cells["NIP"].Value?.ToString();
                            var symbol = selectedGridRow?.Cells["Waluta"].Value?.ToString();
                            var proporcja_vat_txt = selectedGridRow.Cells["ProporcjaVat"]?.Value?.ToString() ?? "0";
                            // An empty ProporcjaVat falls back to the fixed proportion on this
                            // line. A missing cell or null value gives "0", which makes the
                            // computed vat 0.
                            if(proporcja_vat_txt == "") proporcja_vat_txt = "0.1869918699186992";
                            // Commas are turned into dots and the text is read with the invariant
                            // culture, whatever the current culture.
                            var proporcja_vat = Convert.ToDouble(proporcja_vat_txt.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);

                            // The remaining amount times the proportion is rounded to 2 places,
                            // with no (1 + p) divisor. For example, 250.40 * 0.2 = 50.08.
                            vat = Math.Round(Convert.ToDouble(selectedGridRow?.Cells["Pozostalo"]?.Value) * proporcja_vat, 2);

                            // The computed vat is written only when CzySP is True and the user is
                            // in the czysp column. Otherwise the cell keeps its value, but the
                            // checks below still use the computed one.
                            if (czy_spl_payment == "True"
                                && gridEX1.CurrentColumn?.DataMember.ToLower() == "czysp")
                            {
                                selectedGridRow.Cells["VAT"].Value = vat;
                            }

                            // With Kwota 100 and a computed vat of 120, VAT is cleared and
                            // selected, a warning is shown and false is returned. A Kwota of 0 or
                            // less skips this check.
                            if (vat > kwota && kwota > 0)
                            {
                                selectedGridRow.Cells["VAT"].Value = DBNull.Value;
                                selectedGridRow.Cells["VAT"].Selected = true;
                                MessageBox.Show("Kwota podatku VAT (" + vat.ToString() + symbol + ") nie może być większa od kwoty rozrachunku (" + kwota.ToString() + symbol + ").",
                                    "Split Payment",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                                return false;
                            }
                            else if (czy_spl_payment == "False" && vat > 0)
                            {
                                selectedGridRow.Cells["VAT"].Value = DBNull.Value;
                            }

                            if (czy_spl_payment == "True" && symbol.ToLower() != "pln")
                            {
                            }

                            // Only an empty NIP triggers this check; a null NIP passes. CzySP is
                            // unset, a warning shown and false returned.
                            if (czy_spl_payment == "True" && nip_kontrahenta == "")
                            {
                                selectedGridRow.Cells["CzySP"].Value = false;
                                MessageBox.Show("Aby utworzyć przelew Split Payment wymagany jest NIP Kontrahenta.", "Split Payment",
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return false;
                            }
                            selectedGridRow.EndEdit();
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // GetFileLineNumber returns 0 when no debug symbols are available, so the appended
                // line may read 0.
                MessageBox.Show("Podczas walidacji kwoty Vat wystąpiły błędy: \n" + ex.Message + "\n" + ex.StackTrace + "\n W linii" + new System.Diagnostics.StackTrace(ex, true).GetFrame(0).GetFileLineNumber(), "Split Payment");
                return false;
            }
        }

        /// <summary>
        /// Checks only the first selected item. VAT is recomputed from the row's Kwota with the
        /// gross formula p / (1 + p), using ProporcjaVat from the parent Transakcje row found
        /// through idt. The total row turns red when the column totals disagree, and a VAT above
        /// the parent's Kwota is rejected.
        /// </summary>
        public bool WalidujSplitRozliczenie()
        {
            try
            {
                // With nothing selected, indexing throws and the outer catch returns false.
                var selectedRow = gridEX1.SelectedItems[0].GetRow();

                if (selectedRow.RowType == RowType.Record)
                {
                    selectedRow.BeginEdit();
                    var vat = 0d;
                    var cost = selectedRow.Cells["VAT"]?.Value?.ToString() ?? "0";
                    double.TryParse(cost, out vat);

                    var kwota = 0d;
                    var currentValue = selectedRow.Cells["Kwota"]?.Value?.ToString() ?? "0";
                    double.TryParse(currentValue, out kwota);
                    var czy_spl_payment = selectedRow.Cells["CzySP"].Value?.ToString().ToLower();
                    var nip = selectedRow.Cells["NIP"].Value?.ToString();

                    // A null or empty idt leaves the filter as "id = ", which Select rejects with
                    // an exception that the outer catch handles.
                    var tmp_transakcja = Ds.Tables["Transakcje"].Select("id = " + selectedRow.Cells["idt"]?.Value?.ToString());

                    // The flag was lowercased above, so this compares against "true".
                    if (czy_spl_payment == "true" && nip == "")
                    {
                        selectedRow.Cells["CzySP"].Value = false;
                        MessageBox.Show("Aby utworzyć przelew Split Payment wymagany jest NIP Kontrahenta.", "Split Payment",
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                    var proporcja = 0.0;
                    try
                    {
                        proporcja = Convert.ToDouble(tmp_transakcja[0]["ProporcjaVat"]?.ToString() ?? "0");
                        kwota = Convert.ToDouble(selectedRow.Cells["Kwota"].Value);
                        vat = Math.Round((Convert.ToDouble(selectedRow.Cells["Kwota"].Value) * proporcja / (1 + proporcja)), 2);
                    }
                    catch
                    {
                        // When the proportion or amount cannot be read, VAT drops to 0 and the
                        // default rate of 23% is used for the steps that follow.
                        vat = 0;
                        proporcja = 0.23;
                    }

                    // The VAT cell is rewritten only when the current column is czysp or is
                    // captioned Kwota; any other column leaves the cell as it is.
                    if (gridEX1.CurrentColumn?.DataMember.ToLower() == "czysp" || gridEX1.CurrentColumn?.Caption == "Kwota")
                    {
                        if (gridEX1.CurrentColumn?.DataMember.ToLower() == "czysp")
                        {
                            // The CzySP toggle is committed first and the flag is read again, so
                            // the branch below sees the new value.
                            gridEX1.UpdateData();
                            selectedRow.BeginEdit();

                            czy_spl_payment = selectedRow.Cells["CzySP"].Value?.ToString().ToLower();

                            // Right after CzySP is toggled, VAT is computed with the same gross
                            // formula. With p = 0.25 and Kwota = 100 this gives 20.00, and that is
                            // the value written to the cell below.
                            vat = Math.Round(Convert.ToDouble(selectedRow.Cells["Kwota"].Value) * proporcja / (1 + proporcja), 2);
                            kwota = Convert.ToDouble(selectedRow.Cells["Kwota"].Value);
                        }

                        if (czy_spl_payment.ToLower() == "false")
                        {
                            selectedRow.Cells["VAT"].Value = DBNull.Value;
                            // EditType is set on the column, so making VAT read-only or editable
                            // applies to every row of that column.
                            selectedRow.Cells["VAT"].Column.EditType = EditType.NoEdit;
                        }
                        else
                        {
                            selectedRow.Cells["VAT"].Column.EditType = EditType.TextBox;
                            selectedRow.Cells["VAT"].Value = vat;
                        }
                    }

                    // vat is recomputed from Kwota whichever branch ran above, and the totals
                    // check below uses this value.
                    vat = Math.Round(Convert.ToDouble(selectedRow.Cells["Kwota"].Value) * proporcja / (1 + proporcja), 2);

                    // The flag is read from the cell Text, not its Value.
                    if (selectedRow.Cells["czySP"].Text.ToLower() == "true")
                    {
                        var totalKwota = Convert.ToDouble(gridEX1.GetTotal(selectedRow.Cells["Kwota"].Column, AggregateFunction.Sum));
                        var totalVat = Math.Round(Convert.ToDouble(gridEX1.GetTotal(selectedRow.Cells["VAT"].Column, AggregateFunction.Sum)), 2);

                        // Grid totals are checked with the same formula after rounding. With p =
                        // 0.23, a Kwota total of 123 and a VAT total of 23.00 match, so the total
                        // row is black; a VAT total of 23.01 turns it red.
                        if (Math.Round(totalKwota * proporcja / (1 + proporcja), 2) != Math.Round(totalVat, 2))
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
                        // With split payment off, the total row goes back to black and the VAT
                        // cell gets a fresh black style.
                        gridEX1.TotalRowFormatStyle.ForeColor = Color.Black;
                        selectedRow.Cells["VAT"].FormatStyle = new GridEXFormatStyle();
                        selectedRow.Cells["VAT"].FormatStyle.ForeColor = Color.Black;
                    }

                    // The check against the parent runs only when the current column is captioned
                    // neither Kwota nor VAT. It commits edits first, then compares the VAT cell
                    // with the parent row's Kwota.
                    if (gridEX1.CurrentColumn?.Caption != "Kwota" && gridEX1.CurrentColumn?.Caption.ToLower() != "vat")
                    {
                        gridEX1.UpdateData();
                        selectedRow.BeginEdit();

                        if (selectedRow.Cells["VAT"]?.Value != DBNull.Value)
                        {
                            if (Convert.ToDouble(selectedRow.Cells["VAT"]?.Value ?? 0) > Convert.ToDouble(tmp_transakcja[0]["Kwota"]))
                            {
                                MessageBox.Show("Kwota rozliczenia przewyższa kwotę transakcji.");
                                return false;
                            }
                        }
                    }
                    selectedRow.EndEdit();
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Podczas walidacji kwoty Vat wystąpiły błędy: \n" + ex.Message + "\n" + ex.StackTrace + "\n W linii" + new System.Diagnostics.StackTrace(ex, true).GetFrame(0).GetFileLineNumber(), "Split Payment");
                return false;
            }
        }

        #endregion

        #region older funkcje

        /// <summary>
        /// Uses the same loop over selected record rows as WalidujSplitTransakcja, but VAT comes
        /// from the gross formula Pozostalo * p / (1 + p). Here an unchecked row with a positive
        /// vat returns false, and a missing NIP sets a tooltip instead of showing a message.
        /// </summary>
        public bool WalidujSplitTransakcjaOLd()
        {
            try
            {
                var selectedRows = gridEX1.SelectedItems;

                if (selectedRows != null)
                {
                    foreach (GridEXSelectedItem row in selectedRows)
                    {
                        var selectedGridRow = row.GetRow();
                        if (selectedGridRow.RowType == RowType.Record)
                        {
                            if (gridEX1.CurrentColumn?.DataMember?.ToLower() != "vat")
                            {
                                gridEX1.UpdateData();
                            }
                            selectedGridRow.BeginEdit();
                            var vat = 0d;
                            var cost = selectedGridRow.Cells["VAT"]?.Value?.ToString() ?? "0";
                            double.TryParse(cost, out vat);

                            var kwota = 0d;
                            var currentValue = selectedGridRow.Cells["Kwota"]?.Value?.ToString() ?? "0";
                            double.TryParse(currentValue, out kwota);

                            if (selectedGridRow.Cells["Stan"].Value?.ToString() == "N P")
                            {
                                selectedGridRow.Cells["CzySP"].Value = false;
                                return false;
                            }

                            // The first warning is skipped while the current column is VAT.
                            if (vat > kwota && gridEX1.CurrentColumn.DataMember?.ToLower() != "vat")
                            {
                                MessageBox.Show("Kwota Vat powinna być mniejsza niż kwota transakcji.");
                            }
                            var czy_spl_payment = selectedGridRow.Cells["CzySP"].Value?.ToString();
                            var nip_kontrahenta = selectedGridRow.Cells["NIP"].Value?.ToString();
                            var symbol = selectedGridRow.Cells["Waluta"].Value?.ToString();
                            var proporcja_vat_txt = selectedGridRow.Cells["ProporcjaVat"]?.Value?.ToString() ?? "0";
                            var proporcja_vat = 0d;

                            // Any non-empty text is parsed with the current culture; only an empty
                            // string falls back to 0.23.
                            if (proporcja_vat_txt != "" || proporcja_vat_txt == "0")
                            {
                                proporcja_vat = Convert.ToDouble(proporcja_vat_txt);
                            }
                            else
                            {
                                proporcja_vat = 0.23;
                            }

                            // With Pozostalo 123 and p 0.23, this gives 123 * 0.23 / 1.23 = 23.00.
                            vat = Math.Round(Convert.ToDouble(selectedGridRow?.Cells["Pozostalo"]?.Value) * proporcja_vat / (1 + proporcja_vat), 2);

                            if (czy_spl_payment == "True"
                                && gridEX1.CurrentColumn?.DataMember.ToLower() == "czysp")
                            {
                                selectedGridRow.Cells["VAT"].Value = vat;
                            }

                            if (vat > kwota && kwota > 0)
                            {
                                selectedGridRow.Cells["VAT"].Value = DBNull.Value;
                                selectedGridRow.Cells["VAT"].Selected = true;
                                MessageBox.Show("Kwota podatku VAT (" + vat.ToString() + symbol + ") nie może być większa od kwoty rozrachunku (" + kwota.ToString() + symbol + ").",
                                    "Split Payment",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                                return false;
                            }
                            else if (czy_spl_payment == "False" && vat > 0)
                            {
                                selectedGridRow.Cells["VAT"].Value = DBNull.Value;
                                return false;
                            }

                            if (czy_spl_payment == "True" && symbol.ToLower() != "pln")
                            {
                            }

                            if (czy_spl_payment == "True" && nip_kontrahenta == "")
                            {
                                selectedGridRow.Cells["CzySP"].Value = false;
                                // The NIP requirement is shown as the cell's tooltip, with no
                                // message box.
                                selectedGridRow.Cells["CzySP"].ToolTipText = "Aby utworzyć przelew Split Payment wymagany jest NIP Kontrahenta";
                                return false;
                            }
                            selectedGridRow.EndEdit();
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Podczas walidacji kwoty Vat wystąpiły błędy: \n" + ex.Message + "\n" + ex.StackTrace + "\n W linii" + new System.Diagnostics.StackTrace(ex, true).GetFrame(0).GetFileLineNumber(), "Split Payment");
                return false;
            }
        }

        #endregion
    }
}
