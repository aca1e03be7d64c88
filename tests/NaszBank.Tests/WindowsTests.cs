using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TalveTec;
using Xunit;
using Xunit.Abstractions;
using E = TalveTec.WelvaNex.E_Okna;

namespace NaszBank.Tests
{
    // 009's windows open under Xvfb through WelvaNex.WywolajOkno, inside the main frame, as the program
    // opens them. Behind the log-in: as the test's own setup, it marks the session logged in and sets the licence
    // and FK flags that a log-in would have read (the log-in's licence check itself is not touched). No SQL Server:
    // the connection points at 127.0.0.1 where nothing listens; the program's own error boxes are closed and
    // written to the output, while exceptions and boxes telling of a runtime fault fail the test.
    public class WindowsTests : IClassFixture<WindowsTests.WatekOkien>
    {
        private readonly ITestOutputHelper wyjscie;
        private readonly WatekOkien watekOkien;
        public WindowsTests(ITestOutputHelper wyjscie, WatekOkien watekOkien) { this.wyjscie = wyjscie; this.watekOkien = watekOkien; }

        // Each window with the ParametrArray its callers hand it; null marks the modal-only ones.
        private static readonly Dictionary<E, object[]> Parametry = new Dictionary<E, object[]>
        {
            [E.Logowanie] = new object[0], [E.Dolaczanie] = new object[0], [E.Odlaczanie] = new object[0],
            [E.Nowa_Firma] = new object[0], [E.Nowa_Firma_DEMO] = new object[0], [E.Haslo] = null,
            [E.Ustawienia] = new object[0], [E.Przypisanie_FK] = new object[] { "127.0.0.1", "FK", "", "" },
            [E.Przypisanie_BTR] = new object[] { "", "", "" }, [E.UzgadnianieKont] = new string[] { "", "", "", "", "" },
            [E.Kontrahenci] = new object[] { false, 0, null }, [E.Pracownicy] = new object[] { false, 0, null },
            [E.Urzedy] = new object[] { false, 0, null }, [E.Przelewy] = new object[0],
            [E.Rozrachunki] = new object[] { null, false }, [E.Rozrachunki2] = new object[] { null, false },
            [E.Waluty] = new object[] { null }, [E.KursyWalut] = new object[] { null }, [E.Wyciagi] = new object[0],
            [E.Frazy] = new object[0], [E.Wyciagi_UzgodnieniaKtr] = new object[0], [E.BrakujaceKonta] = new object[0],
            [E.Aktywacja] = null, [E.ZmianaLicencji] = null, [E.ZmianaFirmy] = null, [E.AktywacjaKoncowa] = null,
            [E.OProgramie] = null, [E.ZestawieniePrzelewow] = new object[0], [E.GrupowanieKwot] = new object[0],
            [E.PlanKont] = new object[] { false, 0, null }, [E.Wyjatki] = new object[0], [E.Tagi] = new object[0],
            [E.PolitykaHasel] = new object[0], [E.DokumentyZatwierdzanie] = new object[0], [E.Windykacja] = new object[0],
            [E.SlownikOdsetek] = new object[0], [E.ListaDzialan] = new object[] { false },
            [E.Dzialanie] = new object[] { "", "", null, 0 }, [E.DefiniowanieOdsetek] = new object[] { "T", 0 },
            [E.Alerty] = new object[] { "A" }, [E.Pisma] = new object[] { "" }, [E.NotaOdsetkowa] = new object[0],
            [E.Pisma_html] = new object[] { "", "", null, null }, [E.DefinicjaZadania] = new object[0],
            [E.DefinicjaSWIFT] = new object[0], [E.EPrzelewy] = new object[] { null }, [E.Historia] = new object[0],
            [E.DaneLicencji] = new object[0], [E.BialaLista] = new object[0],
        };

        // Windows that can't open here, and where they stop: the method that throws, or the program's message.
        private static readonly Dictionary<E, string> Zatrzymanie = new Dictionary<E, string>
        {
            [E.NotaOdsetkowa] = "GetKontoOds",          // reads the FK database in its constructor
            [E.Przelewy] = "BindControls",              // reads the program's database in its constructor
            [E.Ustawienia] = "ZaladujLORLARIA",         // reads tbl_DaneIntegracji's first row from the table DajTabele gives null for
            [E.Pisma] = "cmd_DodajPlikZ3_Click",        // its template dialog starts from the entry assembly's folder; the test host has none
            [E.Windykacja] = "obiektu integracji",      // the FK program's integration object (COM) is not installed
        };

        // PanelSterownia is the main frame that every case here opens first; WindykacjaPremium and ListaZadan have no window.
        public static IEnumerable<object[]> Okna => Parametry.Keys.Select(e => new object[] { e });

        [Theory]
        [MemberData(nameof(Okna))]
        public void WindowOpensAndShowsItsControls(E okno)
        {
            object[] parametry = Parametry[okno];
            var pokazane = new List<string>();
            Przebieg p = Uruchom(() =>
            {
                WelvaNex.ParametrArray = parametry;
                if (parametry == null) WelvaNex.WywolajOkno(okno, true);
                else WelvaNex.WywolajOkno(okno);
            }, f => pokazane.Add(f.Name + ": " + Kontrolki(f).Count(c => c.Visible && c.Width > 0 && c.Height > 0)));

            string gdzie;
            if (!Zatrzymanie.TryGetValue(okno, out gdzie))
            {
                Assert.True(p.Bledy.Count + p.Wyjatki.Count == 0, string.Join("\n", p.Bledy.Concat(p.Wyjatki.Select(w => w.ToString()))));
                Assert.NotEmpty(pokazane);
                Assert.DoesNotContain(pokazane, o => o.EndsWith(": 0"));
            }
            else if (p.Wyjatki.Count > 0)
                Assert.Contains("." + gdzie + " ", (p.Wyjatki.Single().StackTrace ?? "").Split('\n').First(l => l.Contains("TalveTec.")));
            else
            {
                Assert.Contains(p.Komunikaty, k => k.Contains(gdzie));
                Assert.Empty(pokazane);
            }
            wyjscie.WriteLine(string.Join("\n", pokazane));
        }

        [Fact]
        public void SearchDialogReturnsTheTypedPhrase()
        {
            string zwrocone = null;
            Przebieg p = Uruchom(() =>
            {
                var f = new frm_WyszukiwanieText(new Action<string, string, bool>((fraza, kolumna, dokladne) => zwrocone = fraza + "|" + kolumna + "|" + dokladne), "NrDokumentu", "Numer dokumentu");
                f.Shown += (s, e) => { Kontrolka<Control>(f, "txt_Fraza").Text = "FV 12/2024"; Kontrolka<Button>(f, "cmd_Find").PerformClick(); };
                Assert.Equal(DialogResult.OK, f.ShowDialog());
            }, null);

            Assert.Empty(p.Bledy.Concat(p.Wyjatki.Select(w => w.ToString())));
            Assert.Equal("FV 12/2024|NrDokumentu|False", zwrocone);
        }

        [Fact]
        public void ContractorPickerHandsTheChosenRowToTheCaller()
        {
            // The contractors read at an earlier opening stay in WelvaNex.DsKh until log-out; the picker reuses them.
            var ds = new DataSet();
            DataTable t = ds.Tables.Add("Kontrahenci");
            t.Columns.Add("Id", typeof(int));
            t.Columns.Add("Skrot", typeof(string));
            t.Columns.Add("Nazwa", typeof(string));
            t.Rows.Add(7, "ALFA", "Alfa sp. z o.o.");
            t.Rows.Add(9, "BETA", "Beta S.A.");
            string wybrany = null;
            Przebieg p = Uruchom(() =>
            {
                WelvaNex.DsKh = ds;
                WelvaNex.ParametrArray = new object[] { true, 9, new Action<string, int>((nazwa, id) => wybrany = id + " " + nazwa) };
                WelvaNex.WywolajOkno(E.Kontrahenci);
                Form f = WelvaNex.DajOkno(E.Kontrahenci);
                Kontrolka<Button>(f, "cmd_Uzyj").PerformClick();
            }, null);

            Assert.Empty(p.Bledy.Concat(p.Wyjatki.Select(w => w.ToString())));
            Assert.Equal("9 Beta S.A.", wybrany);
        }

        [Fact]
        public void TaxOfficeLevelOfAnAccountTakesTheChosenTaxOffice()
        {
            // Account 222-x whose analytic level is the tax-office dictionary (type 1000004). The pickers reuse the
            // tax offices and employees read at an earlier opening; the user takes the one row shown.
            var plan = new DataTable();
            plan.Columns.Add("Id", typeof(int));
            plan.Columns.Add("syntet", typeof(string));
            for (int i = 1; i <= 5; i++) { plan.Columns.Add("typ" + i, typeof(int)); plan.Columns.Add("wart" + i, typeof(string)); }
            DataRow konto = plan.Rows.Add(1, "222", 1000004, "0", 0, "", 0, "", 0, "", 0, "");
            var slowniki = new DataSet();
            slowniki.Tables.Add("Urzedy").Columns.Add("Id", typeof(int)).Table.Rows.Add(31);
            slowniki.Tables.Add("Pracownicy").Columns.Add("Id", typeof(int)).Table.Rows.Add(17);
            WelvaNex.DsUz = WelvaNex.DsPr = slowniki;
            string numer = null;
            Przebieg p = Uruchom(() =>
            {
                WelvaNex.ParametrArray = new object[] { false, 0, null };
                WelvaNex.WywolajOkno(E.PlanKont);
                numer = (string)typeof(frm_PlanKont).GetMethod("DrToKonto", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(DataRow) }, null)
                    .Invoke(WelvaNex.DajOkno(E.PlanKont), new object[] { konto });
            }, f => { if (f.Modal) Kontrolka<Button>(f, "cmd_Uzyj").PerformClick(); });
            WelvaNex.DsUz = WelvaNex.DsPr = null;

            Assert.Empty(p.Bledy.Concat(p.Wyjatki.Select(w => w.ToString())));
            Assert.Equal("222-31", numer);
        }

        [Fact]
        public void AlertsKeepTheirTickWhenItCannotBeSaved()
        {
            // A ticked alert as sp_MAP_ALERTY would list it. The tick-all button's first click unticks every row, which
            // can't be saved with no SQL Server, so the row stays ticked.
            var alerty = new DataTable("Alerty");
            alerty.Columns.Add("Id", typeof(int));
            alerty.Columns.Add("x", typeof(bool));
            alerty.Rows.Add(4, true);
            Przebieg p = Uruchom(() =>
            {
                WelvaNex.ParametrArray = new object[] { "A" };
                WelvaNex.WywolajOkno(E.Alerty);
                Form f = WelvaNex.DajOkno(E.Alerty);
                ((DataSet)typeof(frm_Alerty).GetField("Ds", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f)).Tables.Add(alerty);
                typeof(frm_Alerty).GetMethod("cmd_x_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { null, EventArgs.Empty });
            }, null);

            Assert.True((bool)alerty.Rows[0]["x"]);
            Assert.Empty(p.Bledy.Concat(p.Wyjatki.Select(w => w.ToString())));
        }

        [Fact]
        public void SwiftDefinitionsOpenBesideTheExceptionsWindow()
        {
            Form swift = null;
            Przebieg p = Uruchom(() =>
            {
                WelvaNex.ParametrArray = new object[0];
                WelvaNex.WywolajOkno(E.Wyjatki);
                WelvaNex.WywolajOkno(E.DefinicjaSWIFT);
                swift = WelvaNex.DajOkno(E.DefinicjaSWIFT);
            }, null);

            Assert.Empty(p.Bledy.Concat(p.Wyjatki.Select(w => w.ToString())));
            Assert.IsType<frm_SWIFTDefinicje>(swift);
        }

        private class Przebieg
        {
            public readonly List<string> Bledy = new List<string>();
            public readonly List<string> Komunikaty = new List<string>();
            public readonly List<Exception> Wyjatki = new List<Exception>();
            public readonly HashSet<Form> Obejrzane = new HashSet<Form>();
            public Action<Form> Ogladaj;
        }

        private static IEnumerable<Control> Kontrolki(Control c) => c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(Kontrolki(k)));

        private static T Kontrolka<T>(Control f, string nazwa) where T : Control => (T)Kontrolki(f).First(c => c.Name == nazwa);

        private static readonly string[] ObjawyAwarii = { "Object reference", "resource", "entry point", "DllNotFound", "Unable to load",
            "not implemented", "NotImplemented", "cast is not valid", "Index was outside", "NullReference", "TypeLoad", "MissingMethod" };

        // A foreign dialog is answered with its first button of these, as a user would decline it.
        private static readonly string[] Zamykajace = { "No", "Cancel", "OK" };

        private static bool Programu(Form f) => f.GetType().Assembly == typeof(WelvaNex).Assembly;

        // One UI thread for all the windows, as the program has: it runs the message loop, and its timer closes the
        // foreign dialogs (message boxes, file dialogs, exception dialogs) and hands each modal window of the program
        // to the current run, then closes it. The loop ends after the last test.
        public sealed class WatekOkien : IDisposable
        {
            public readonly Control Okno;
            private readonly Thread watek;
            public bool Zablokowany;

            public WatekOkien()
            {
                var gotowy = new ManualResetEvent(false);
                Control okno = null;
                watek = new Thread(() =>
                {
                    okno = new Control();
                    okno.CreateControl();
                    Application.ThreadException += (s, e) => { Przebieg p = biezacy; if (p != null) lock (p) p.Wyjatki.Add(e.Exception); };
                    var zegar = new System.Windows.Forms.Timer { Interval = 150 };
                    zegar.Tick += (s, e) => ZamknijObce();
                    zegar.Start();
                    gotowy.Set();
                    Application.Run();
                    zegar.Dispose();
                });
                watek.IsBackground = true;
                watek.SetApartmentState(ApartmentState.STA);
                watek.Start();
                gotowy.WaitOne();
                Okno = okno;
            }

            public void Dispose()
            {
                if (!Zablokowany) Okno.BeginInvoke(new Action(Application.ExitThread));
                watek.Join(TimeSpan.FromSeconds(10));
            }
        }

        private static Przebieg biezacy;

        private static void ZamknijObce()
        {
            Przebieg p = biezacy;
            if (p == null) return;
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f.IsDisposed || !f.Visible || f is frm_MainWindow) continue;
                if (!Programu(f))
                {
                    string tekst = TekstOkna(f);
                    lock (p)
                    {
                        p.Komunikaty.Add(tekst);
                        if (ObjawyAwarii.Any(o => tekst.IndexOf(o, StringComparison.OrdinalIgnoreCase) >= 0)) p.Bledy.Add("box: " + tekst + " from " + WywolujacyProgramu());
                    }
                    Button b = Kontrolki(f).OfType<Button>().Where(k => Zamykajace.Contains(k.Text.Replace("&", ""))).OrderBy(k => Array.IndexOf(Zamykajace, k.Text.Replace("&", ""))).FirstOrDefault();
                    if (b != null) b.PerformClick();
                    else f.Close();
                }
                else if (p.Ogladaj != null && f.Modal && p.Obejrzane.Add(f))
                {
                    p.Ogladaj(f);
                    f.Close();
                }
            }
        }

        // Runs praca on the UI thread with the main frame shown as Program.Main shows it (its log-in window closed
        // first), hands ogladaj each window of the program that opens, then closes them all and logs out as the
        // frame's Wyloguj does. A run has 60 s.
        private Przebieg Uruchom(Action praca, Action<Form> ogladaj)
        {
            Assert.False(watekOkien.Zablokowany, "an earlier window blocked the UI thread");
            var p = new Przebieg { Ogladaj = ogladaj };
            var koniec = new ManualResetEvent(false);
            watekOkien.Okno.BeginInvoke(new Action(() =>
            {
                biezacy = p;
                string cnn = WelvaNex.CurrCnnStr, ini = WelvaNex.GlbalIni;
                UstawSesje();
                var glowne = new frm_MainWindow();
                glowne.Shown += (s, e) =>
                {
                    WelvaNex.ZamknijOkno(E.Logowanie);
                    var przed = new HashSet<Form>(Application.OpenForms.Cast<Form>());
                    try
                    {
                        praca();
                        Application.DoEvents();
                        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => Programu(f) && f.Visible && !przed.Contains(f) && !p.Obejrzane.Contains(f)).ToList())
                            ogladaj?.Invoke(f);
                    }
                    catch (Exception ex) { lock (p) p.Wyjatki.Add(ex); }
                    glowne.Close();
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(Programu).ToList()) f.Dispose();
                    foreach (E okno in Enum.GetValues(typeof(E))) WelvaNex.UsunOkno(okno);
                    WelvaNex.Wyloguj();
                    WelvaNex.DsKh = null;
                    WelvaNex.StatusZalogowania = WelvaNex.StareLicencje = false;
                    WelvaNex.CurrCnnStr = cnn;
                    WelvaNex.UstalGlobalIni(ini);
                    koniec.Set();
                };
                glowne.Show();
            }));
            if (!koniec.WaitOne(TimeSpan.FromSeconds(60)))
            {
                watekOkien.Zablokowany = true;
                lock (p) p.Wyjatki.Add(new TimeoutException("the window did not close within 60 s"));
            }
            lock (p) foreach (string k in p.Komunikaty) wyjscie.WriteLine("message box: " + k);
            return p;
        }

        // The program's methods on the UI thread's stack under the box: the timer ticks inside the box's own loop.
        private static string WywolujacyProgramu() => string.Join(" < ", new System.Diagnostics.StackTrace().GetFrames()
            .Select(r => r.GetMethod()).Where(m => m.DeclaringType != null && m.DeclaringType.Assembly == typeof(WelvaNex).Assembly)
            .Select(m => m.DeclaringType.Name + "." + m.Name));

        private static string TekstOkna(Form f)
        {
            FieldInfo pole = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return f.Text + ": " + (pole != null ? pole.GetValue(f) : string.Join(" ", Kontrolki(f).Select(c => c.Text)));
        }

        // The state a log-in leaves: the settings file, the program's database, old-style licence flags and the FK Forte link.
        private static void UstawSesje()
        {
            string ini = Path.Combine(Path.GetTempPath(), "naszbank-okna-test.ini");
            File.WriteAllText(ini, "[Podstawowe]\r\nSerwery=127.0.0.1,1\r\nBazy=NaszBank\r\n");
            WelvaNex.UstalGlobalIni(ini);
            WelvaNex.CurrCnnStr = "Data Source=127.0.0.1,1;Initial Catalog=NaszBank;User ID=nb;Password=nb;Connect Timeout=2";
            WelvaNex.StatusZalogowania = true;
            WelvaNex.StareLicencje = true;
            WelvaNex.WspolpracaFKForte = true;
            WelvaNex.WspolpracaPremium = true;
            WelvaNex.WspolpracaSage50C = true;
            WelvaNex.FKForte = true;
            foreach (var pole in new Dictionary<string, string> { ["bazaFK"] = "Driver=SQL Server;Server=127.0.0.1,1;Database=FK;",
                ["serverFK"] = "127.0.0.1,1", ["initialCatalogFK"] = "FK", ["bazaFKFCnnStr"] = "Data Source=127.0.0.1,1;Initial Catalog=FK;Connect Timeout=2" })
                typeof(WelvaNex).GetField(pole.Key, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, pole.Value);
        }
    }
}
