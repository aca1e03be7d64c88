using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using TalveTec;
using Xunit;
using E = TalveTec.WelvaNex.E_Okna;

namespace NaszBank.Tests
{
    // 009's start (Program.Main and its main frame), the frame's menu, the settings file.
    public class MainWindowTests
    {
        [Fact]
        public void MainShowsTheMainFrameWithTheLogInWindowInside()
        {
            frm_MainWindow glowne = null;
            Form logowanie = null;
            string ini = WelvaNex.GlbalIni;
            WatekOkna.Uruchom(() =>
            {
                int tykniecia = 0;
                var zegar = new System.Windows.Forms.Timer { Interval = 100 };
                zegar.Tick += (s, e) =>
                {
                    glowne = Application.OpenForms.OfType<frm_MainWindow>().FirstOrDefault();
                    logowanie = glowne?.MdiChildren.OfType<frm_Logowanie>().FirstOrDefault(f => f.Visible);
                    if (logowanie == null && ++tykniecia < 100) return;
                    zegar.Stop();
                    glowne?.Close();
                };
                zegar.Start();
                typeof(WelvaNex).Assembly.GetType("TalveTec.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new string[0] });
            });
            WelvaNex.UsunOkno(E.PanelSterownia);
            WelvaNex.ForceClose = false;
            WelvaNex.UstalGlobalIni(ini);

            Assert.NotNull(logowanie);
            Assert.Same(glowne, logowanie.MdiParent);
            Assert.Same(glowne, WelvaNex.OknoGlowne);
        }

        // Windows that the code opens only behind a licence check of its caller (frm_Przelewy, frm_UstawieniaSB, frm_Windykacja).
        private static readonly E[] ZaLicencja = { E.Rozrachunki, E.Rozrachunki2, E.DokumentyZatwierdzanie, E.Przypisanie_FK, E.Przypisanie_BTR,
            E.Alerty, E.ListaDzialan, E.Dzialanie, E.DefiniowanieOdsetek, E.Pisma_html };

        [Fact]
        public void MenuHoldsEachWindowThatTheCodeOpensFreelyAndTheAddOn()
        {
            var glowne = new frm_MainWindow();
            try
            {
                var pozycje = Pozycje(glowne.MainMenuStrip.Items).ToList();
                var oczekiwane = Enum.GetValues(typeof(E)).Cast<E>().Except(new[] { E.PanelSterownia, E.WindykacjaPremium, E.ListaZadan }).Except(ZaLicencja);

                Assert.Equal(oczekiwane.OrderBy(e => e), pozycje.Select(p => p.Tag).OfType<E>().OrderBy(e => e));
                Assert.Contains(pozycje, p => p.Text == new Evvania.cStart().MenuTekst());
            }
            finally
            {
                glowne.Dispose();
                WelvaNex.UsunOkno(E.PanelSterownia);
            }
        }

        private static System.Collections.Generic.IEnumerable<ToolStripItem> Pozycje(ToolStripItemCollection c) =>
            c.Cast<ToolStripItem>().SelectMany(p => new[] { p }.Concat(p is ToolStripMenuItem m ? Pozycje(m.DropDownItems) : new ToolStripItem[0]));

        [Fact]
        public void SettingsFileIsReadAndWrittenInTheIniFormat()
        {
            string plik = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ini");
            string sciezka = Path.GetDirectoryName(plik) + "\\" + Path.GetFileName(plik);   // joined as UstalGlobalIni joins it
            File.WriteAllText(plik, "; NaszBank\r\n[Podstawowe]\r\nSerwery=127.0.0.1\r\n;Bazy=Stara\r\n\r\n[DanePodstawowe]\r\nOstatniaFirma = NaszBank \r\n");
            try
            {
                Assert.Equal("127.0.0.1", IniOperator.CzytajIni(sciezka, "podstawowe", "SERWERY"));
                Assert.Equal("NaszBank", IniOperator.CzytajIni(sciezka, "DanePodstawowe", "OstatniaFirma"));
                Assert.Equal("", IniOperator.CzytajIni(sciezka, "Podstawowe", "Bazy"));

                IniOperator.PiszIni(sciezka, "Podstawowe", "Bazy", "NaszBank;Demo");
                IniOperator.PiszIni(sciezka, "Podstawowe", "Serwery", "127.0.0.1;127.0.0.1");
                IniOperator.PiszIni(sciezka, "PozycjeOkien", "SlownikX", "40");

                Assert.Equal(new[] { "; NaszBank", "[Podstawowe]", "Serwery=127.0.0.1;127.0.0.1", ";Bazy=Stara", "Bazy=NaszBank;Demo", "",
                    "[DanePodstawowe]", "OstatniaFirma = NaszBank ", "[PozycjeOkien]", "SlownikX=40" }, File.ReadAllLines(plik));
                Assert.Equal("", IniOperator.CzytajIni(sciezka + ".brak", "Podstawowe", "Serwery"));
            }
            finally
            {
                File.Delete(plik);
            }
        }
    }

    // Runs praca on a UI thread of its own whose timer closes the message boxes the program shows (no SQL Server
    // here), as a user would; the run has 60 s.
    internal static class WatekOkna
    {
        public static void Uruchom(Action praca)
        {
            Exception blad = null;
            var watek = new Thread(() =>
            {
                var zegar = new System.Windows.Forms.Timer { Interval = 200 };
                zegar.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Assembly == typeof(Form).Assembly).ToList()) f.Close();
                };
                zegar.Start();
                try { praca(); }
                catch (Exception ex) { blad = ex; }
                zegar.Dispose();
            });
            watek.IsBackground = true;
            watek.SetApartmentState(ApartmentState.STA);
            watek.Start();
            Assert.True(watek.Join(TimeSpan.FromSeconds(60)), "the windows did not close within 60 s");
            if (blad != null) ExceptionDispatchInfo.Capture(blad).Throw();
        }
    }
}
