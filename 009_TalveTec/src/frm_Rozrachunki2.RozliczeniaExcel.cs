/*
 * Settlements window code: gathers settlements from three sources for the selected grid rows into
 * one table, toggles row checks by keyboard, saves column widths on close and exports rows to an
 * .xls file. The queries bind one shared list of row ids as parameters @p0, @p1 and so on,
 * appending their names to a fixed IN list. The INI key "CheckBoxWOknieRozrachunkow" sets whether
 * checked rows or selected rows count, both for the Alt key and for the export.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.Export;

namespace TalveTec
{
    public partial class frm_Rozrachunki2 : Form
    {
        public delegate void WyszukiwanieZlozone(int StanType, int KhType, int KhId, double KwotaOd, double KwotaDo, int Synt, int Anal1, int Anal2, int Anal3, int Anal4, int Anal5, string TerminOD, string TerminDO, string DokName, int iStan, int iZnacznik);
        public delegate void KontaBankoweDelegate(string sKonto, string sBank, string sSWIFT);
        public delegate void ProgressDelegate(long max, long wartosc, bool visible);
        public delegate void DsDelegate(ref DataSet Dss);
        public delegate void KontaDelegate(int lkonto, int loperacja, bool bfk, DateTime DT, bool KontaZEPrzelewow, bool OptymalizujPrzelewy, bool KwotyOdwrotne);
        public delegate void SlownikDelegate(ref DataRow dr, string sRodzaj);
        public delegate bool FirstDelegate(ref object oRoz, string sRodzaj);
        public enum eTrybUruchomienia
        {
            Przelewy,
            Rozrachunki
        }

        public enum eTypWiersz
        {
            Standard,
            Expand,
            NieZaznaczony
        }
        private void cmd_Rozliczenia_Click(object sender, EventArgs e)
        {
            // Fill appends to an existing table, so the table is dropped and re-added to keep rows
            // from an earlier click out of the result.
            if (Ds.Tables.Contains("Rozliczenia_z_NB_FK")) Ds.Tables.Remove("Rozliczenia_z_NB_FK");
            Ds.Tables.Add("Rozliczenia_z_NB_FK");
            // Seeding the list with "-1" keeps the IN clause valid SQL when nothing is selected;
            // two selected rows give "-1,@p0,@p1".
            var sSel = "-1";
            var iCounter = 0;
            var lWartosci = new List<object>();
            foreach (GridEXSelectedItem item in gridEX1.SelectedItems)
            {
                sSel += ",@p" + iCounter;
                // A null id is stored as DBNull.Value so the parameter is sent as SQL NULL.
                lWartosci.Add(item.GetRow().Cells["id"].Value ?? DBNull.Value);
                iCounter++;
            }

            // The amount and transaction id come from the grouping row when one is joined, else
            // from the position itself; (status & 18) = 0 drops positions that have bit 2 or bit
            // 16 set.
            var da = new SqlDataAdapter("SELECT * FROM (Select 'NB' as Pochodzenie,ISNULL(G.kwota,P.KWOTA) as Kwota, '' as NrEwid,'' as NrDokum, P.Termin as Data, ISNULL(G.IdTransakcjiFK,p.IDTransakcji) as IdT from  tbl_Pozycje P LEFT OUTER JOIN tbl_PozycjeGrupowanie G ON P.ID = G.IdPozycji where  (status & 18) = 0   ) T WHERE IDT in ( " + sSel + ")", WelvaNex.CurrCnnStr);
            // Reads the separate FK database; an amount is negated when the settlement's side
            // equals the side of its transaction.
            var da2 = new SqlDataAdapter("select 'FK' as Pochodzenie,transakcja as idt,data,case strona when (select t.strona from fk.fk_transakcje t where t.id = r.transakcja) then kwota * (-1) else kwota end as kwota, dSkrot+' '+convert(varchar(10),dNumer) as NrEwid, dSymbol as NrDokum from fk.fk_rozliczenia r where transakcja in(" + sSel + ")", WelvaNex.BazaFKCnnStr);
            // Settlements are found through the reference ids of the transfer records whose id is
            // in the list.
            var da3 = new SqlDataAdapter(" select 'LORLARIA' as Pochodzenie,e.id as idt,data, r.kwotaRozl as kwota ,  NrEwid, NrDokum from\r\n tbl_LORLARIA_rozliczenia r left join tbl_Lorlaria_Przelewy e on r.guidDokLorlaria = e.IdReferencjiLORLARIA\r\n where r.guidDokLorlaria in (select IdReferencjiLORLARIA from tbl_Lorlaria_Przelewy where id in ( " + sSel + "))", WelvaNex.CurrCnnStr);
            // Each adapter owns its own command, so the same values are bound three times under
            // the names built in the loop above.
            DodajParametryId(da, lWartosci);
            DodajParametryId(da2, lWartosci);
            DodajParametryId(da3, lWartosci);
            // When "cb_UkryjRozlZNB" is "1" the NB rows are skipped, and only the FK and LORLARIA
            // rows are loaded.
            if (WelvaNex.CzytajINI("cb_UkryjRozlZNB") == "1")
            {

            }
            else
            {
                da.Fill(Ds, "Rozliczenia_z_NB_FK");
            }

            // All three fills target the same table, so their rows are merged by column name.
            da2.Fill(Ds, "Rozliczenia_z_NB_FK");
            da3.Fill(Ds, "Rozliczenia_z_NB_FK");
            new frm_TabelaSQL("Rozliczenia...",
                Ds.Tables["Rozliczenia_z_NB_FK"], 900, 500).Show();
        }

        private static void DodajParametryId(SqlDataAdapter da, List<object> lWartosci)
        {
            for (var i = 0; i < lWartosci.Count; i++)
            {
                da.SelectCommand.Parameters.AddWithValue("@p" + i, lWartosci[i]);
            }
        }

        private void cb_TylkoVat_CheckedChanged(object sender, EventArgs e)
        {
            WalidujSplit();
        }

        private void gridEX1_CurrentCellChanged(object sender, EventArgs e)
        {
          
            
        }

        private void gridEX1_MouseUp(object sender, MouseEventArgs e)
        {
            
        }

        private void gridEX1_RowCheckStateChanged(object sender, RowCheckStateChangeEventArgs e)
        {

        }

        private void gridEX1_KeyDown(object sender, KeyEventArgs e)
        {
            // Space inverts the check state of every selected row and pushes it to the data source
            // after each row.
            if (e.KeyCode == Keys.Space)
            {
                foreach (GridEXSelectedItem it in gridEX1.SelectedItems)
                {
                    var drw = gridEX1.GetRow(it.Position);
                    // A failure on one row is swallowed, so the remaining rows are still toggled.
                    try
                    {
                        drw.BeginEdit();
                        drw.IsChecked = !drw.IsChecked;
                        drw.EndEdit();
                        gridEX1.UpdateData();
                    }
                    catch
                    {
                    }
                }
            }

            // Keys.Menu is the Alt key: when the option is on, the selection is replaced by the
            // checked rows.
            if (e.KeyCode == Keys.Menu)
            {
                if (WelvaNex.CzytajINI("CheckBoxWOknieRozrachunkow") == "1")
                {
                    var rCh = gridEX1.GetCheckedRows();
                    gridEX1.SelectedItems.Clear();
                    foreach (GridEXRow rw in rCh)
                    {
                        gridEX1.SelectedItems.Add(rw.Position);
                    }
                }
            }
        }


        private void frm_Rozrachunki2_FormClosing(object sender, FormClosingEventArgs e)
        {
            foreach (GridEXColumn col in gridEX1.RootTable.Columns)
            {
                // Only columns wider than 5 are saved, under the lower-cased column key plus
                // "_width"; narrower columns keep their stored width.
                if (col.Width > 5) IniOperator.PiszIni(WelvaNex.GlbalIni, "Gridex_Rozrachunki",
                    col.Key.ToLower() + "_width",col.Width.ToString());

            }

        }

        private void cmd_Excel_Click(object sender, EventArgs e)
        {
            FileStream stream = null;
            try
            {
                var gr = new GridEXExporter();
                // Exports the checked rows when the checkbox option is on, else the selected rows.
                if (WelvaNex.CzytajINI("CheckBoxWOknieRozrachunkow") == "1")
                    gr.ExportMode = ExportMode.CheckedRows;
                else
                    gr.ExportMode = ExportMode.SelectedRows;
                gr.IncludeExcelProcessingInstruction = true;
                gr.IncludeHeaders = true;
                gr.SheetName = "Lista rozrachunków";
                gr.GridEX = gridEX1;
                gr.IncludeCollapsedRows = false;
                gr.IncludeChildTables = true;
                gr.IncludeFormatStyle = true;
                if (!Directory.Exists(Application.StartupPath + @"\Raporty"))
                {
                    Directory.CreateDirectory(Application.StartupPath + @"\Raporty");
                }
                // The file name comes from the sheet name, and FileMode.Create overwrites the
                // previous export in the Raporty folder.
                stream = new FileStream(
                    Application.StartupPath + @"\Raporty\" + gr.SheetName + ".xls",
                    FileMode.Create);
                gr.Export(stream);
                // Opens the exported file with the program the shell associates with .xls files.
                Process.Start(Application.StartupPath + @"\Raporty\" + gr.SheetName + ".xls");

            }
            catch (Exception x)
            {
                WelvaNex.ObslugaBledow(x, "Błąd podczas ekportu do Excela");
            }
            finally
            {
                // The stream is null if the failure came before it was created, hence the null
                // check.
                stream?.Close();
            }
        }
    }
}
