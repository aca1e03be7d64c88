/*
 * Declares the callback delegate and enum types shared by the settlements form, and checks the
 * split-payment amount and VAT for the grid row the user has selected. WalidujSplitRozliczenieOlD
 * reads Kwota, VAT, CzySP and NIP from that row and looks up its transaction in the "Transakcje"
 * table of Ds by the idt cell. It then recomputes the VAT held in the gross amount, turns the VAT
 * column on or off, and colours the totals row. It returns false when the row cannot be saved as
 * it stands.
 */
namespace TalveTec;

using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Janus.Windows.EditControls;

using Janus.Windows.GridEX;


public partial class frm_Rozrachunki : Form
{

    /// <summary>
    /// The DataSet is passed by ref, so the handler can replace the caller's DataSet as well as
    /// change its tables.
    /// </summary>
    public delegate void DsDelegate(ref DataSet Dss);
    public enum eTrybUruchomienia
    {
        Przelewy,
        Rozrachunki
    }

    public delegate void KontaDelegate(int lkonto, int loperacja, bool bfk, DateTime DT, bool KontaZEPrzelewow, bool OptymalizujSzczegoly, bool KwotyOdwrotne);


    public delegate void KontaBankoweDelegate(string sKonto, string sBank);


    /// <summary>
    /// The handler fills or swaps the object passed by ref and reports through its bool result.
    /// </summary>
    public delegate bool FirstDelegate(ref object oRoz, string sRodzaj);

    public delegate void ProgressDelegate(long max, long wartosc, bool visible);


    public delegate void SlownikDelegate(ref DataRow dr, string sRodzaj);


    public delegate void WyszukiwanieZlozone(int StanType, int KhType, int KhId, double KwotaOd, double KwotaDo, int Synt, int Anal1, int Anal2, int Anal3, int Anal4, int Anal5, string TerminOD, string TerminDO, string DokName, int iStan, int iZnacznik);


    public enum eTypWiersz
    {
        Standard,
        Expand,
        NieZaznaczony
    }

    /// <summary>
    /// Returns true when no row is selected as a data record, or when all checks pass. Any
    /// exception is shown with its first stack frame's line and gives false.
    /// </summary>
    public bool WalidujSplitRozliczenieOlD()
    {
        bool walidujSplitRozliczenieOlD;
        try
        {
            var selectedRow = gridEX1.SelectedItems[0].GetRow();
            if (selectedRow.RowType == RowType.Record)
            {
                selectedRow.BeginEdit();
                double VatKw = 0.0;
                double.TryParse(selectedRow.Cells["VAT"]?.Value?.ToString() ?? "0", out VatKw);
                double kw = 0.0;
                double.TryParse(selectedRow.Cells["Kwota"]?.Value?.ToString() ?? "0", out kw);

                string czysp = selectedRow.Cells["CzySP"].Value?.ToString().ToLower();
                string nip = selectedRow.Cells["NIP"].Value?.ToString();

                // The filter is built by joining "id = " with the text of the row's idt cell.
                var rt = Ds.Tables["Transakcje"].Select("id = " + selectedRow.Cells["idt"]?.Value?.ToString());
                // Split payment needs the contractor's NIP. The box is cleared and the reason goes
                // into the cell tooltip.
                if (czysp == "true" && nip == "")
                {
                    selectedRow.Cells["CzySP"].Value = false;
                    selectedRow.Cells["CzySP"].ToolTipText =
                        "Aby utworzyć przelew Split Payment wymagany jest NIP Kontrahenta";
                    walidujSplitRozliczenieOlD = false;
                    return false;
                }
                else
                {
                    double proporcja = 0;
                    try
                    {
                        // An empty ProporcjaVat falls back to 0.23. The VAT is taken out of a
                        // gross amount: Kwota 123 with proportion 0.23 gives 123 * 0.23 / 1.23 =
                        // 23.00.
                        proporcja = rt[0]["ProporcjaVat"].ToString() == ""
                            ? 0.23
                            : Convert.ToDouble(rt[0]["ProporcjaVat"]); // stawka 23%
                        kw = Convert.ToDouble(selectedRow.Cells["Kwota"].Value);
                        VatKw = Math.Round(Convert.ToDouble(selectedRow.Cells["Kwota"].Value) * proporcja / (1 + proporcja), 2);
                    }
                    catch
                    {
                        // If the transaction lookup or the conversion fails, VAT and proportion
                        // both become 0. The later VAT figures are then 0 as well.
                        VatKw = 0;
                        proporcja = 0;
                    }

                    // edycja kwoty
                    if (gridEX1.CurrentColumn?.DataMember.ToLower() == "czysp" ||
                        gridEX1.CurrentColumn?.Caption == "Kwota" || gridEX1.CurrentColumn?.DataMember.ToLower() == "czysp")
                    {
                        // After toggling CzySP, the grid edit is committed first so that the new
                        // checkbox state and amount are read back.
                        if (gridEX1.CurrentColumn?.DataMember.ToLower() == "czysp")
                        {
                            gridEX1.UpdateData();
                            selectedRow.BeginEdit();
                            czysp = selectedRow.Cells["CzySP"].Value?.ToString().ToLower();
                            VatKw = Math.Round(Convert.ToDouble(selectedRow.Cells["Kwota"].Value) * proporcja / (1 + proporcja), 2);
                            kw = Convert.ToDouble(selectedRow.Cells["Kwota"].Value);
                        }


                        // When split payment is off, VAT is forced to 0 and locked. When it is on,
                        // the cell can be edited and starts from the computed value.
                        if (czysp.ToLower() == "false")
                        {
                            selectedRow.Cells["VAT"].Value = 0;
                            selectedRow.Cells["VAT"].Column.EditType = EditType.NoEdit;
                        }
                        else
                        {
                            selectedRow.Cells["VAT"].Column.EditType = EditType.TextBox;
                            selectedRow.Cells["VAT"].Value = VatKw;
                        }
                    }


                    // VAT is recomputed from the current Kwota with the same gross formula as
                    // above.
                    VatKw = Math.Round(Convert.ToDouble(selectedRow.Cells["Kwota"].Value) * proporcja / (1 + proporcja), 2);
                    if (selectedRow.Cells["czySP"].Text.ToLower() == "true")
                    {
                        double sumaKw = Convert.ToDouble(gridEX1.GetTotal(selectedRow.Cells["Kwota"].Column,
                            AggregateFunction.Sum));
                        double sumaVat =
                            Math.Round(
                                Convert.ToDouble(gridEX1.GetTotal(selectedRow.Cells["VAT"].Column, AggregateFunction.Sum)), 2);
                        // The totals row turns red when the VAT column sum differs from the VAT
                        // computed on the summed amounts. For example, 123 and 246 summed give
                        // 69.00 expected.
                        if (Math.Round(sumaKw * proporcja / (1 + proporcja), 2) != Math.Round(sumaVat, 2))
                            gridEX1.TotalRowFormatStyle.ForeColor = Color.Red;
                        else
                            gridEX1.TotalRowFormatStyle.ForeColor = Color.Black;
                    }

                    else
                    {
                        gridEX1.TotalRowFormatStyle.ForeColor = Color.Black;
                        selectedRow.Cells["VAT"].FormatStyle = new GridEXFormatStyle();
                        selectedRow.Cells["VAT"].FormatStyle.ForeColor = Color.Black;
                    }

                    // The check against the transaction amount runs only when the user is not
                    // editing the Kwota or VAT column. It uses the committed cell value.
                    if (gridEX1.CurrentColumn?.Caption != "Kwota" &&
                        gridEX1.CurrentColumn?.Caption.ToLower() != "vat")
                    {
                        gridEX1.UpdateData();
                        selectedRow.BeginEdit();
                        if (Convert.ToDouble(selectedRow.Cells["Kwota"]?.Value) > Convert.ToDouble(rt[0]["Kwota"]))
                        {
                            MessageBox.Show("Kwota rozliczenia przewyższa kwotę transakcji.");
                            walidujSplitRozliczenieOlD = false;
                            return false;
                        }
                    }
                }

                selectedRow.EndEdit();
            }

            walidujSplitRozliczenieOlD = true;
        }
        catch (Exception ex)
        {
            MessageBox.Show("Podczas walidacji kwoty Vat wystąpiły błędy: \n" + ex.Message + "\n" + ex.StackTrace +
                            "\n W linii" + new StackTrace(ex, true).GetFrame(0).GetFileLineNumber(), "Split Payment");
            walidujSplitRozliczenieOlD = false;
        }

        return walidujSplitRozliczenieOlD;
    }

    private void gridEX1_CellEdited(object sender, ColumnActionEventArgs e)
    {
    }
}
