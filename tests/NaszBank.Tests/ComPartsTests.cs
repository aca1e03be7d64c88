using System;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using AxMXGRIDLib;
using MXGRIDLib;
using TalveTec;
using Xunit;

namespace NaszBank.Tests
{
    // 009's callers of the COM parts, on their stand-ins: the chart of accounts on the grid (004/006, stubs/MXGrid)
    // and the activation check on the licence component (003, stubs/VelriTro).
    public class ComPartsTests
    {
        [Fact]
        public void ChartOfAccountsShowsTheAccountsAndExpandsTheBranchOfTheTypedNumber()
        {
            RowExpanded przed = RowExpanded.reNone;
            RowExpanded[] po = null;
            string status = null, skrot = null;
            int wiersz = -1;
            WatekOkna.Uruchom(() =>
            {
                // Its FK query fails here (no SQL Server) and the box is closed: the accounts are handed as ZaladujPlanKont reads them.
                var f = new frm_PlanKont(new object[] { false, 0, null });
                DataTable t = ((DataSet)Pole(f, "Ds")).Tables.Add("PlanKont");
                foreach (string k in "id syntet typ1 wart1 typ2 wart2 typ3 wart3 typ4 wart4 typ5 wart5 Flagi KontrolaSaldaWB rvat Typ PodTyp".Split(' ')) t.Columns.Add(k, typeof(int));
                t.Columns.Add("skrot");
                t.Columns.Add("Nazwa");
                var grid = (AxMXGrid)Pole(f, "axMXPK");
                Row[] ro = new Row[3];
                foreach (var (id, syntet, wart1, wart2, nazwa) in new[] { (1, 201, 0, 0, "Rozrachunki z odbiorcami"), (2, 201, 1, 0, "Odbiorcy krajowi"),
                    (3, 201, 2, 0, "Odbiorcy zagraniczni"), (4, 201, 2, 5, "Odbiorcy z UE"), (5, 202, 0, 0, "Rozrachunki z dostawcami"), (6, 202, 1, 0, "Dostawcy krajowi") })
                {
                    int poziom = (wart1 > 0 ? 1 : 0) + (wart2 > 0 ? 1 : 0);
                    t.Rows.Add(id, syntet, wart1 > 0 ? 1 : 0, wart1, wart2 > 0 ? 1 : 0, wart2, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, nazwa, nazwa);
                    ro[poziom] = poziom == 0 ? grid.InsertRow(grid.RowCount) : ro[poziom - 1].InsertChildRow(-1);
                    string s = Convert.ToString(poziom == 0 ? syntet : poziom == 1 ? wart1 : wart2);
                    ro[poziom].Cell(0).Value = s + "      " + nazwa;
                    ro[poziom].Cell(1).Value = id;
                    ro[poziom].Cell(2).Value = "";
                    ro[poziom].UserData = s;
                }
                for (int i = 0; i < grid.RowCount; i++) grid.Rows(i).Expanded = RowExpanded.rowCollapsed;
                f.Show();
                przed = grid.Rows(0).Expanded;

                MethodInfo naKlawisz = typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic);
                foreach (char c in "201-2") naKlawisz.Invoke(grid, new object[] { new KeyPressEventArgs(c) });
                var czas = Stopwatch.StartNew();
                while (grid.CurRow < 0 && czas.Elapsed.TotalSeconds < 10) Application.DoEvents();

                wiersz = grid.CurRow;
                po = new[] { grid.Rows(0).Expanded, grid.Rows(2).Expanded, grid.Rows(4).Expanded };
                status = ((Janus.Windows.UI.StatusBar.UIStatusBar)Pole(f, "StatusBar1")).Panels[0].Text;
                skrot = Convert.ToString(((AxMXGrid)Pole(f, "axMXDK")).Rows(3).Cell(1).Value);
                f.Close();
            });

            Assert.Equal(RowExpanded.reCollapsed, przed);
            Assert.Equal(3, wiersz);
            Assert.Equal(new[] { RowExpanded.reExpanded, RowExpanded.reExpanded, RowExpanded.reCollapsed }, po);
            Assert.Equal("201-2-5    Odbiorcy z UE", status);
            Assert.Equal("Odbiorcy z UE", skrot);
        }

        private static object Pole(object o, string nazwa) => o.GetType().GetField(nazwa, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        [Fact]
        public void ActivationKeyIsRefusedByTheLicenceComponent()
        {
            var stan = Aktywacja.E_StatusKlucza.eFullKl;

            Assert.NotEqual(0, Aktywacja.SprawdzAktywacjeDoUsuniecia("NB2024ABCDEFGHIJ", "1234-5678-9012", true, ref stan));
            Assert.Equal(Aktywacja.E_StatusKlucza.eNoKl, stan);
            Assert.Equal(-300, Aktywacja.SprawdzAktywacjeDoUsuniecia("XX2024ABCDEFGHIJ", "1234-5678-9012", true, ref stan));
        }
    }
}
