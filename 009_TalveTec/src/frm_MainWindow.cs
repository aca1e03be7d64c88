using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TalveTec
{
    /// <summary>
    /// The main frame (E_Okna.PanelSterownia): the MDI parent of every window, its menu opens them
    /// through WelvaNex.WywolajOkno, its status bar is set through UstawPanelStatusu.
    /// </summary>
    public class frm_MainWindow : Form
    {
        private MenuStrip menuStrip1;
        private ToolStripMenuItem mnu_Okno;
        private ToolStripMenuItem mnu_Zaloguj;
        private ToolStripMenuItem mnu_Wyloguj;
        private StatusStrip StatusBar;
        private ToolStripStatusLabel lbl_Status;
        private ToolStripStatusLabel lbl_Uzytkownik;
        private ToolStripStatusLabel lbl_Baza;
        private ToolStripStatusLabel lbl_Program;
        private readonly List<ToolStripMenuItem> pozycjePoZalogowaniu = new List<ToolStripMenuItem>();

        public frm_MainWindow()
        {
            InitializeComponent();
            WelvaNex.OknoGlowne = this;
            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.PanelSterownia, this);
            UstawMenu();
        }

        public string UstawPanelStatusu
        {
            set
            {
                lbl_Status.Text = value;
                StatusBar.Refresh();
            }
        }

        public void Zaloguj(string login, string baza)
        {
            if (Aktywacja.SprawdzAktywacjeDoUsuniecia() < 0) return;
            WelvaNex.StatusZalogowania = true;
            WelvaNex.UstalTrybProgamu();
            lbl_Uzytkownik.Text = "Użytkownik: " + login;
            lbl_Baza.Text = "Baza: " + baza;
            UstawMenu();
        }

        public void WriteProgramStatus()
        {
            lbl_Program.Text = "Nasz Bank " + WelvaNex.AktualnaWersjaOdmiana + (WelvaNex.WersjaForte ? " Professional" : " Standard")
                + (string.IsNullOrEmpty(WelvaNex.InfoFK) ? "" : " | FK: " + WelvaNex.InfoFK);
            Refresh();
        }

        private void UstawMenu()
        {
            foreach (ToolStripMenuItem pozycja in pozycjePoZalogowaniu) pozycja.Enabled = WelvaNex.StatusZalogowania;
            mnu_Zaloguj.Enabled = !WelvaNex.StatusZalogowania;
            mnu_Wyloguj.Enabled = WelvaNex.StatusZalogowania;
        }

        private void frm_MainWindow_Shown(object sender, EventArgs e)
        {
            WelvaNex.WywolajOkno(WelvaNex.E_Okna.Logowanie);
        }

        private void mnu_Wyloguj_Click(object sender, EventArgs e)
        {
            WelvaNex.ForceClose = true;
            WelvaNex.ZamknijOkno();
            WelvaNex.ForceClose = false;
            WelvaNex.Wyloguj();
            WelvaNex.StatusZalogowania = false;
            lbl_Uzytkownik.Text = "";
            lbl_Baza.Text = "";
            lbl_Program.Text = "";
            UstawMenu();
            WelvaNex.WywolajOkno(WelvaNex.E_Okna.Logowanie);
        }

        private void mnu_Zamknij_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frm_MainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            WelvaNex.ForceClose = true;
            WelvaNex.ZamknijOkno();
        }

        private void mnu_Okno_DropDownOpening(object sender, EventArgs e)
        {
            mnu_Okno.DropDownItems.Clear();
            IEnumerator okna = WelvaNex.GetWindowsEnumerator();
            while (okna.MoveNext())
            {
                Form okno = (Form)okna.Current;
                if (okno == this || okno.IsDisposed) continue;
                ToolStripMenuItem pozycja = new ToolStripMenuItem(okno.Text);
                pozycja.Checked = okno == ActiveMdiChild;
                pozycja.Click += (s, a) => { okno.WindowState = okno.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : okno.WindowState; okno.BringToFront(); okno.Activate(); };
                mnu_Okno.DropDownItems.Add(pozycja);
            }
            if (mnu_Okno.DropDownItems.Count == 0) mnu_Okno.DropDownItems.Add(new ToolStripMenuItem("(brak otwartych okien)") { Enabled = false });
        }

        private void mnu_Evvania_Click(object sender, EventArgs e)
        {
            new Evvania.cStart().UruchomFunkcjonalnosc(WelvaNex.CurrCnnStr, this, WelvaNex.BazaFKCnnStr, new Func<bool>(PoImporcieWyciagow));
        }

        /// <summary>
        /// Called by the Evvania buffer once its rows are in tbl_Wyciagi: shows the statements window.
        /// </summary>
        private bool PoImporcieWyciagow()
        {
            WelvaNex.WywolajOkno(WelvaNex.E_Okna.Wyciagi);
            return true;
        }

        private ToolStripMenuItem Menu(string tekst)
        {
            ToolStripMenuItem menu = new ToolStripMenuItem(tekst);
            menuStrip1.Items.Add(menu);
            return menu;
        }

        /// <summary>
        /// A menu item that opens the window okno; parametry, when given, is set as ParametrArray
        /// first; a modal window is unregistered after it closes, as its other callers do.
        /// </summary>
        private ToolStripMenuItem Pozycja(ToolStripMenuItem menu, string tekst, WelvaNex.E_Okna okno, Func<object[]> parametry = null, bool modalne = false, bool poZalogowaniu = true)
        {
            ToolStripMenuItem pozycja = new ToolStripMenuItem(tekst);
            pozycja.Name = "mnu_" + okno.ToString();
            pozycja.Tag = okno;
            pozycja.Click += (s, e) =>
            {
                if (parametry != null) WelvaNex.ParametrArray = parametry();
                if (modalne)
                {
                    WelvaNex.WywolajOkno(okno, true);
                    WelvaNex.UsunOkno(okno);
                }
                else WelvaNex.WywolajOkno(okno);
            };
            if (poZalogowaniu) pozycjePoZalogowaniu.Add(pozycja);
            menu.DropDownItems.Add(pozycja);
            return pozycja;
        }

        /// <summary>
        /// The menu holds the windows that WelvaNex.WywolajOkno opens, but not those that the code opens only
        /// behind a licence check of their caller: Rozrachunki, Rozrachunki2 and DokumentyZatwierdzanie (transfers,
        /// FK), Przypisanie_FK and Przypisanie_BTR (settings), and the windows opened from the debt-collection window.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new MenuStrip();
            this.StatusBar = new StatusStrip();
            this.lbl_Status = new ToolStripStatusLabel();
            this.lbl_Uzytkownik = new ToolStripStatusLabel();
            this.lbl_Baza = new ToolStripStatusLabel();
            this.lbl_Program = new ToolStripStatusLabel();
            this.SuspendLayout();

            ToolStripMenuItem m = Menu("&Program");
            mnu_Zaloguj = Pozycja(m, "&Logowanie", WelvaNex.E_Okna.Logowanie, null, false, false);
            mnu_Wyloguj = new ToolStripMenuItem("&Wyloguj", null, mnu_Wyloguj_Click);
            m.DropDownItems.Add(mnu_Wyloguj);
            Pozycja(m, "Zmiana &hasła", WelvaNex.E_Okna.Haslo, () => { WelvaNex.ParametrWywolania = (int)DaneUsera.Id; return WelvaNex.ParametrArray; });
            m.DropDownItems.Add(new ToolStripSeparator());
            Pozycja(m, "&Dołączanie firmy", WelvaNex.E_Okna.Dolaczanie, null, false, false);
            Pozycja(m, "&Odłączanie firmy", WelvaNex.E_Okna.Odlaczanie, null, false, false);
            Pozycja(m, "&Nowa firma", WelvaNex.E_Okna.Nowa_Firma, null, false, false);
            Pozycja(m, "Nowa firma &DEMO", WelvaNex.E_Okna.Nowa_Firma_DEMO, null, false, false);
            m.DropDownItems.Add(new ToolStripSeparator());
            m.DropDownItems.Add(new ToolStripMenuItem("&Zamknij", null, mnu_Zamknij_Click));

            m = Menu("P&rzelewy");
            Pozycja(m, "&Przelewy", WelvaNex.E_Okna.Przelewy);
            Pozycja(m, "&Zestawienie przelewów", WelvaNex.E_Okna.ZestawieniePrzelewow);
            Pozycja(m, "&E-przelewy", WelvaNex.E_Okna.EPrzelewy, () => new object[] { null });
            Pozycja(m, "&Biała lista VAT", WelvaNex.E_Okna.BialaLista, () => new object[0]);
            Pozycja(m, "&Historia", WelvaNex.E_Okna.Historia);

            m = Menu("&Wyciągi");
            Pozycja(m, "&Wyciągi", WelvaNex.E_Okna.Wyciagi);
            Pozycja(m, "&Uzgodnienia kontrahentów", WelvaNex.E_Okna.Wyciagi_UzgodnieniaKtr);
            Pozycja(m, "&Brakujące konta", WelvaNex.E_Okna.BrakujaceKonta, () => new object[0]);
            Pozycja(m, "Uzgadnianie &kont", WelvaNex.E_Okna.UzgadnianieKont, () => new string[] { "", "", "", "", "" });
            Pozycja(m, "&Grupowanie kwot", WelvaNex.E_Okna.GrupowanieKwot);
            Pozycja(m, "&Frazy", WelvaNex.E_Okna.Frazy);
            Pozycja(m, "&Tagi", WelvaNex.E_Okna.Tagi);
            Pozycja(m, "W&yjątki", WelvaNex.E_Okna.Wyjatki);
            Pozycja(m, "Definicje &SWIFT", WelvaNex.E_Okna.DefinicjaSWIFT);

            m = Menu("W&indykacja");
            Pozycja(m, "&Windykacja", WelvaNex.E_Okna.Windykacja);
            Pozycja(m, "&Pisma", WelvaNex.E_Okna.Pisma, () => new object[] { "" });
            Pozycja(m, "&Nota odsetkowa", WelvaNex.E_Okna.NotaOdsetkowa);
            Pozycja(m, "&Słownik odsetek", WelvaNex.E_Okna.SlownikOdsetek);
            Pozycja(m, "Definicja &zadania", WelvaNex.E_Okna.DefinicjaZadania);

            m = Menu("&Słowniki");
            Pozycja(m, "&Kontrahenci", WelvaNex.E_Okna.Kontrahenci, () => new object[] { false, 0, null });
            Pozycja(m, "&Pracownicy", WelvaNex.E_Okna.Pracownicy, () => new object[] { false, 0, null });
            Pozycja(m, "&Urzędy", WelvaNex.E_Okna.Urzedy, () => new object[] { false, 0, null });
            Pozycja(m, "Plan &kont", WelvaNex.E_Okna.PlanKont, () => new object[] { false, 0, null });
            Pozycja(m, "&Waluty", WelvaNex.E_Okna.Waluty, () => new object[] { null });
            Pozycja(m, "Kursy &walut", WelvaNex.E_Okna.KursyWalut, () => new object[] { null });

            m = Menu("&Ustawienia");
            Pozycja(m, "&Ustawienia", WelvaNex.E_Okna.Ustawienia);
            Pozycja(m, "&Polityka haseł", WelvaNex.E_Okna.PolitykaHasel);

            m = Menu("&Licencja");
            Pozycja(m, "&Dane licencji", WelvaNex.E_Okna.DaneLicencji, null, false, false);
            Pozycja(m, "&Aktywacja", WelvaNex.E_Okna.Aktywacja, null, true, false);
            Pozycja(m, "Aktywacja &końcowa", WelvaNex.E_Okna.AktywacjaKoncowa, null, true, false);
            Pozycja(m, "&Zmiana licencji", WelvaNex.E_Okna.ZmianaLicencji, null, true, false);
            Pozycja(m, "Zmiana &firmy", WelvaNex.E_Okna.ZmianaFirmy, null, true, false);

            m = Menu("&Dodatki");
            ToolStripMenuItem evvania = new ToolStripMenuItem(new Evvania.cStart().MenuTekst(), null, mnu_Evvania_Click);
            evvania.Name = "mnu_Evvania";
            pozycjePoZalogowaniu.Add(evvania);
            m.DropDownItems.Add(evvania);

            mnu_Okno = Menu("&Okno");
            mnu_Okno.DropDownOpening += new EventHandler(mnu_Okno_DropDownOpening);
            mnu_Okno.DropDownItems.Add(new ToolStripMenuItem("(brak otwartych okien)") { Enabled = false });

            m = Menu("&Pomoc");
            Pozycja(m, "&O programie", WelvaNex.E_Okna.OProgramie, null, true, false);

            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Dock = DockStyle.Top;
            this.lbl_Status.Name = "lbl_Status";
            this.lbl_Status.Spring = true;
            this.lbl_Status.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_Status.Text = "Status";
            this.lbl_Uzytkownik.Name = "lbl_Uzytkownik";
            this.lbl_Baza.Name = "lbl_Baza";
            this.lbl_Program.Name = "lbl_Program";
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.Items.AddRange(new ToolStripItem[] { this.lbl_Status, this.lbl_Uzytkownik, this.lbl_Baza, this.lbl_Program });

            this.ClientSize = new System.Drawing.Size(1024, 700);
            this.Controls.Add(this.StatusBar);
            this.Controls.Add(this.menuStrip1);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frm_MainWindow";
            this.Text = "Nasz Bank...";
            this.WindowState = FormWindowState.Maximized;
            this.Shown += new EventHandler(this.frm_MainWindow_Shown);
            this.FormClosing += new FormClosingEventHandler(this.frm_MainWindow_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
