/*
 * Keeps one static form reference per window kind in the h_ fields and works on them through four
 * methods: WywolajOkno opens a kind as a dialog, DajOkno reads the stored form, UsunOkno forgets
 * it, and ZamknijOkno closes and forgets it. WywolajOkno first asks TylkoKomunikat whether the
 * kind only answers with a message box; if not, it calls ZamknijOkno so that kind's field is
 * cleared, then its switch builds the form and usually blocks in ShowDialog until the user closes
 * it. None of these methods ever stores a new form into an h_ field; they only read a field or set
 * it to null. The kind lists in the four switches differ, so a kind can be readable, clearable or
 * closable here without being openable, and the reverse.
 */
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace TalveTec
{
    public partial class WelvaNex
    {
        /// <summary>
        /// Opens the window of the given kind as a modal dialog. Unless the kind only shows the
        /// message below, it first closes any open window of that kind, so the h_ null checks below
        /// only let the dialog open when the closing step
        /// cleared that handle. Kinds that are not offered modally only show a message box and open
        /// nothing. Kinds with no case here do nothing at all.
        /// </summary>
        public static void WywolajOkno(E_Okna e_okienko, bool Modal)
        {
            // Closing first means that a non-modal window of this kind, if one is open, does not
            // stay alongside the new modal dialog. Kinds that only show the message keep their window.
            if (!TylkoKomunikat(e_okienko))
                ZamknijOkno(e_okienko);

            // For every kind that ZamknijOkno handles, the field is null by the time this switch
            // runs, so each "h_X == null" check below passes. DaneLicencji has no case in
            // ZamknijOkno, so its check depends on what h_DaneLicencji held before the call. Kinds
            // with no case in this switch, such as Pisma or EPrzelewy, still lose any open window
            // to ZamknijOkno above and then get nothing new. Historia is in neither switch, so a
            // call with it changes nothing. If a form constructor below throws, the exception
            // reaches the caller after the old window of that kind has already been closed.
            switch (e_okienko)
            {
                // Each message-only case shows the same box and leaves any open window of the kind
                // alone, because TylkoKomunikat returns true for exactly these kinds and the close
                // step is skipped. For example, with a Przelewy window open, a call with
                // E_Okna.Przelewy only shows the box and that window stays open. Any new case of
                // this shape must also be listed in TylkoKomunikat, or the window would be closed
                // before the message appears.
                case E_Okna.PanelSterownia:
                    {
                        MessageBox.Show("Modalne wywołanie okna nie jest możliwe");
                    }
                    break;

                case E_Okna.ZestawieniePrzelewow:
                    {
                        MessageBox.Show("Modalne wywołanie okna nie jest możliwe");
                    }
                    break;

                case E_Okna.GrupowanieKwot:
                    {
                        MessageBox.Show("Modalne wywołanie okna nie jest możliwe");
                    }
                    break;
                case E_Okna.SlownikOdsetek:
                    {
                        MessageBox.Show("Modalne wywołanie okna nie jest możliwe");
                    }
                    break;
                case E_Okna.Dolaczanie:
                    {
                        MessageBox.Show("Modalne wywołanie okna nie jest możliwe");
                    }
                    break;
                case E_Okna.Alerty:
                    {
                        MessageBox.Show("Modalne wywołanie okna nie jest możliwe");
                    }
                    break;
                case E_Okna.Odlaczanie:
                    {
                        MessageBox.Show("Modalne wywołanie okna nie jest możliwe");
                    }
                    break;
                case E_Okna.Nowa_Firma:
                    {
                        MessageBox.Show("Modalne wywołanie okna nie jest możliwe");
                    }
                    break;
                case E_Okna.Nowa_Firma_DEMO:
                    {
                        MessageBox.Show("Modalne wywołanie okna nie jest możliwe");
                    }
                    break;
                case E_Okna.Logowanie:
                    {
                        MessageBox.Show("Modalne wywołanie okna nie jest możliwe");
                    }
                    break;
                case E_Okna.Rozrachunki:
                    {
                        MessageBox.Show("Modalne wywołanie okna nie jest możliwe");
                    }
                    break;
                case E_Okna.Rozrachunki2:
                    {
                        MessageBox.Show("Modalne wywołanie okna nie jest możliwe");
                    }
                    break;
                case E_Okna.DokumentyZatwierdzanie:
                    {
                        MessageBox.Show("Modalne wywołanie okna nie jest możliwe");
                    }
                    break;
                // The one case that clears its own field after the dialog ends. The other cases
                // leave their field as it is.
                case E_Okna.DefiniowanieOdsetek:
                    {
                        ZamknijOkno(e_okienko);
                        // The wait cursor is set before the form is constructed. Nothing in this
                        // method sets it back afterwards.
                        Cursor.Current = Cursors.WaitCursor;
                        if (h_DefiniowanieOdsetek == null)
                        {
                            frm_DefiniowanieOdsetek frm_definiowanieodsetek = new frm_DefiniowanieOdsetek(paramArray);
                            // Without a taskbar button of its own, the dialog appears only through
                            // the window it is modal to.
                            frm_definiowanieodsetek.ShowInTaskbar = false;
                            // ShowDialog blocks until the dialog closes, so the UsunOkno call
                            // below runs only after the user has finished with it.
                            frm_definiowanieodsetek.ShowDialog();
                            // Setting h_DefiniowanieOdsetek to null here means DajOkno returns
                            // null for this kind once the dialog is gone, whatever the field held
                            // while it was open.
                            UsunOkno(E_Okna.DefiniowanieOdsetek);
                        }
                    }
                    break;
                case E_Okna.PolitykaHasel:
                    {
                        MessageBox.Show("Modalne wywołanie okna nie jest możliwe");
                    }
                    break;
                case E_Okna.Wyciagi:
                    {
                        MessageBox.Show("Modalne wywołanie okna nie jest możliwe");
                    }
                    break;
                case E_Okna.ListaDzialan:
                    {
                        MessageBox.Show("Modalne wywołanie okna nie jest możliwe");
                    }
                    break;
                case E_Okna.Dzialanie:
                    {
                        MessageBox.Show("Modalne wywołanie okna nie jest możliwe");
                    }
                    break;
                case E_Okna.Haslo:
                    {
                        // Haslo passes the parametr field rather than paramArray. Like OProgramie
                        // below, it leaves ShowInTaskbar at its default, so these two dialogs may
                        // get their own taskbar button.
                        if (h_Haslo == null)
                        {
                            frm_ZmianaHasla frm_zmianahasla = new frm_ZmianaHasla(parametr);
                            // With no owner argument, ShowDialog still blocks this method until
                            // the dialog closes, so the break runs only after the user is done.
                            frm_zmianahasla.ShowDialog();
                        }
                        break;
                    }
                case E_Okna.OProgramie:
                    {
                        if (h_OProgramie == null)
                        {
                            // The about form is built with no arguments, so nothing from
                            // paramArray reaches it.
                            frm_OProgramie frm_oprogramie = new frm_OProgramie();
                            frm_oprogramie.ShowDialog();
                        }
                        break;
                    }
                case E_Okna.Ustawienia:
                    {
                        MessageBox.Show("Modalne wywołanie okna nie jest możliwe");
                    }
                    break;
                case E_Okna.Przelewy:
                    {
                        MessageBox.Show("Modalne wywołanie okna nie jest możliwe");
                    }
                    break;
                case E_Okna.Windykacja:
                    {
                        MessageBox.Show("Modalne wywołanie okna nie jest możliwe");
                    }
                    break;
                case E_Okna.Przypisanie_FK:
                    {
                        MessageBox.Show("Modalne wywołanie okna nie jest możliwe");
                    }
                    break;
                // This case closes the kind and sets the wait cursor the same way as
                // DefiniowanieOdsetek, but it does not call UsunOkno after the dialog. h_PlanKont
                // therefore keeps whatever it holds when the dialog ends.
                case E_Okna.PlanKont:
                    {
                        ZamknijOkno(e_okienko);
                        Cursor.Current = Cursors.WaitCursor;
                        if (h_PlanKont == null)
                        {
                            // paramArray is passed to the constructor as it stands. This method
                            // neither fills nor checks it.
                            frm_PlanKont frm_plankont = new frm_PlanKont(paramArray);
                            frm_plankont.ShowInTaskbar = false;
                            frm_plankont.ShowDialog();
                        }
                    }
                    break;
                // Przypisanie_BTR gets its values through PrzepiszParametry instead of the
                // constructor. That call comes before ShowDialog, so the values are in place when
                // the form loads.
                case E_Okna.Przypisanie_BTR:
                    {
                        if (h_Przypisanie_BTR == null)
                        {
                            frm_Dolaczanie_BTR frm_trybbtr = new frm_Dolaczanie_BTR();
                            frm_trybbtr.ShowInTaskbar = false;
                            // paramArray must have at least three elements, and elements 0 to 2
                            // must be non-null. Otherwise indexing throws
                            // IndexOutOfRangeException, or ToString throws NullReferenceException,
                            // before any dialog is shown.
                            frm_trybbtr.PrzepiszParametry(paramArray[0].ToString(), paramArray[1].ToString(), paramArray[2].ToString());
                            frm_trybbtr.ShowDialog();
                        }
                    }
                    break;
                case E_Okna.UzgadnianieKont:
                    {
                        if (h_UzgadnianieKont == null)
                        {
                            frm_UzgadnianieKont frm_uzgadnianiekont = new frm_UzgadnianieKont(paramArray);
                            frm_uzgadnianiekont.ShowInTaskbar = false;
                            // TopMost keeps this dialog above every window that is not itself
                            // topmost. It is the only dialog opened here with that flag.
                            frm_uzgadnianiekont.TopMost = true;
                            frm_uzgadnianiekont.ShowDialog();
                        }
                    }
                    break;
                // DajOkno has no case for Aktywacja or UzgadnianieKont. Their fields are only
                // touched by this switch, UsunOkno and ZamknijOkno.
                case E_Okna.Aktywacja:
                    {
                        if (h_Aktywacja == null)
                        {
                            frm_Aktywacja frm_aktywacja = new frm_Aktywacja();
                            frm_aktywacja.ShowInTaskbar = false;
                            frm_aktywacja.ShowDialog();
                        }
                    }
                    break;
                case E_Okna.AktywacjaKoncowa:
                    {
                        if (h_AktywacjaKoncowa == null)
                        {
                            // AktywacjaKoncowa, ZmianaLicencji and ZmianaFirmy are built with no
                            // arguments and shown the same way as Aktywacja.
                            frm_AktywacjaKoncowa frm_aktywacjaKoncowa = new frm_AktywacjaKoncowa();
                            frm_aktywacjaKoncowa.ShowInTaskbar = false;
                            frm_aktywacjaKoncowa.ShowDialog();
                        }
                    }
                    break;
                case E_Okna.ZmianaLicencji:
                    {
                        if (h_ZmianaLicencji == null)
                        {
                            frm_ZmianaLicencji frm_ZmianaLicencji = new frm_ZmianaLicencji();
                            frm_ZmianaLicencji.ShowInTaskbar = false;
                            frm_ZmianaLicencji.ShowDialog();
                        }
                    }
                    break;
                case E_Okna.ZmianaFirmy:
                    {
                        if (h_ZmianaFirmy == null)
                        {
                            frm_ZmianaFirmy frm_ZmianaFirmy = new frm_ZmianaFirmy();
                            frm_ZmianaFirmy.ShowInTaskbar = false;
                            frm_ZmianaFirmy.ShowDialog();
                        }
                    }
                    break;
                case E_Okna.Frazy:
                    {
                        // From here on, each case sets the wait cursor before it constructs its
                        // form, as DefiniowanieOdsetek and PlanKont do. None of them reset it.
                        Cursor.Current = Cursors.WaitCursor;
                        if (h_Frazy == null)
                        {
                            frm_Frazy frm_dolaczfrazy = new frm_Frazy();
                            frm_dolaczfrazy.ShowInTaskbar = false;
                            frm_dolaczfrazy.ShowDialog();
                        }
                    }
                    break;
                case E_Okna.Tagi:
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        if (h_Tagi == null)
                        {
                            frm_Tagi frm_tagi = new frm_Tagi();
                            frm_tagi.ShowInTaskbar = false;
                            frm_tagi.ShowDialog();
                        }
                    }
                    break;
                case E_Okna.Wyjatki:
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        if (h_Wyjatki == null)
                        {
                            frm_Wyjatki frm_wyjatki = new frm_Wyjatki();
                            frm_wyjatki.ShowInTaskbar = false;
                            frm_wyjatki.ShowDialog();
                        }
                    }
                    break;
                case E_Okna.DefinicjaSWIFT:
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        if (h_DefinicjaSWIFT == null)
                        {
                            frm_SWIFTDefinicje frm_swiftdefinicje = new frm_SWIFTDefinicje();
                            frm_swiftdefinicje.ShowInTaskbar = false;
                            frm_swiftdefinicje.ShowDialog();
                        }
                    }
                    break;
                case E_Okna.BrakujaceKonta:
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        if (h_BrakujaceKonta == null)
                        {
                            // BrakujaceKonta passes ParametrArray, a different field from the
                            // paramArray used by Kontrahenci, PlanKont and others. Whichever of
                            // the two is filled must match the kind being opened.
                            frm_BrakujaceKonta frm_brakujacekonta = new frm_BrakujaceKonta(ParametrArray);
                            frm_brakujacekonta.ShowInTaskbar = false;
                            frm_brakujacekonta.ShowDialog();
                        }
                    }
                    break;
                case E_Okna.Wyciagi_UzgodnieniaKtr:
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        if (h_Wyciagi_UzgodnieniaKtr == null)
                        {
                            // Wyciagi_UzgodnieniaKtr opens a form of class frm_Uzgodnienia. The
                            // class name does not follow the kind name.
                            frm_Uzgodnienia frm_uzgodnienia = new frm_Uzgodnienia();
                            frm_uzgodnienia.ShowInTaskbar = false;
                            frm_uzgodnienia.ShowDialog();
                        }
                    }
                    break;
                case E_Okna.Kontrahenci:
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        if (h_Kontrahenci == null)
                        {
                            // Kontrahenci, Pracownicy and Urzedy each receive the same shared
                            // paramArray in their constructor.
                            frm_Kontrahenci frmkontrahenci = new frm_Kontrahenci(paramArray);
                            frmkontrahenci.ShowInTaskbar = false;
                            frmkontrahenci.ShowDialog();
                        }
                    }
                    break;
                case E_Okna.Pracownicy:
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        if (h_Pracownicy == null)
                        {
                            frm_Pracownicy frmpracownicy = new frm_Pracownicy(paramArray);
                            frmpracownicy.ShowInTaskbar = false;
                            frmpracownicy.ShowDialog();
                        }
                    }
                    break;
                case E_Okna.Urzedy:
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        if (h_Urzedy == null)
                        {
                            frm_Urzedy frmurzedy = new frm_Urzedy(paramArray);
                            frmurzedy.ShowInTaskbar = false;
                            frmurzedy.ShowDialog();
                        }
                    }
                    break;
                // DaneLicencji is shown with Show, not ShowDialog, so this method returns at once
                // and the window stays open as an MDI child. Because ZamknijOkno has no
                // DaneLicencji case, an earlier window of this kind is not closed here. In this
                // file, only UsunOkno resets h_DaneLicencji.
                case E_Okna.DaneLicencji:
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        if (h_DaneLicencji == null)
                        {
                            frm_CRMLicencja frmLicencja = new frm_CRMLicencja();
                            // The MDI parent is whatever h_PanelSterowania holds via DajOkno. A
                            // form assigned as MdiParent must be an MDI container, or WinForms
                            // throws ArgumentException.
                            frmLicencja.MdiParent = DajOkno(E_Okna.PanelSterownia);
                            frmLicencja.ShowInTaskbar = false;
                            frmLicencja.Show();
                        }
                    }
                    break;
                // Waluty, KursyWalut and DefinicjaZadania are message-only kinds as well. They are
                // the last three entries in TylkoKomunikat.
                case E_Okna.Waluty:
                    {
                        MessageBox.Show("Modalne wywołanie okna nie jest możliwe");
                    }
                    break;
                case E_Okna.KursyWalut:
                    {
                        MessageBox.Show("Modalne wywołanie okna nie jest możliwe");
                    }
                    break;
                case E_Okna.DefinicjaZadania:
                    {
                        MessageBox.Show("Modalne wywołanie okna nie jest możliwe");
                    }
                    break;
                // BialaLista uses the same non-modal MDI pattern as DaneLicencji. Unlike that
                // kind, it has a case in ZamknijOkno, so any earlier BialaLista window was closed
                // above and the null check here always passes.
                case E_Okna.BialaLista:
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        if (h_BialaLista == null)
                        {
                            frm_BialaLista frmbialalista = new frm_BialaLista(paramArray);
                            frmbialalista.MdiParent = DajOkno(E_Okna.PanelSterownia);
                            frmbialalista.ShowInTaskbar = false;
                            frmbialalista.Show();
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns true for exactly the 24 kinds whose WywolajOkno case only shows the message box,
        /// and false for every other kind. This list and those cases must stay in step. A kind
        /// listed here but given a real case there would open without its old window being closed
        /// first. A message-only kind missing from this list would have its open window closed
        /// before the message appears.
        /// </summary>
        private static bool TylkoKomunikat(E_Okna e_okienko)
        {
            switch (e_okienko)
            {
                case E_Okna.PanelSterownia:
                case E_Okna.ZestawieniePrzelewow:
                case E_Okna.GrupowanieKwot:
                case E_Okna.SlownikOdsetek:
                case E_Okna.Dolaczanie:
                case E_Okna.Alerty:
                case E_Okna.Odlaczanie:
                case E_Okna.Nowa_Firma:
                case E_Okna.Nowa_Firma_DEMO:
                case E_Okna.Logowanie:
                case E_Okna.Rozrachunki:
                case E_Okna.Rozrachunki2:
                case E_Okna.DokumentyZatwierdzanie:
                case E_Okna.PolitykaHasel:
                case E_Okna.Wyciagi:
                case E_Okna.ListaDzialan:
                case E_Okna.Dzialanie:
                case E_Okna.Ustawienia:
                case E_Okna.Przelewy:
                case E_Okna.Windykacja:
                case E_Okna.Przypisanie_FK:
                case E_Okna.Waluty:
                case E_Okna.KursyWalut:
                case E_Okna.DefinicjaZadania:
                    return true;
                // Every other kind goes through ZamknijOkno in WywolajOkno, including kinds that
                // have no case there.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns the form held in the kind's field, or null when the field is null or the kind
        /// has no case here, such as Aktywacja, UzgadnianieKont, DaneLicencji or Historia. It does
        /// not check whether the form is still open or already disposed.
        /// </summary>
        public static Form DajOkno(E_Okna e_okienko)
        {
            // Starts as null so that any unmatched kind falls through to return null.
            Form frm = null;
            switch (e_okienko)
            {
                // Most field names are the kind name with an h_ prefix. PanelSterownia maps to
                // h_PanelSterowania, and Nowa_Firma_DEMO to h_Nowa_FirmaDEMO.
                case E_Okna.PanelSterownia:
                    {
                        frm = h_PanelSterowania;
                        break;
                    }
                case E_Okna.Logowanie:
                    {
                        frm = h_Logowanie;
                        break;
                    }
                case E_Okna.ZmianaLicencji:
                    {
                        frm = h_ZmianaLicencji;
                        break;
                    }

                case E_Okna.AktywacjaKoncowa:
                    {
                        frm = h_AktywacjaKoncowa;
                        break;
                    }
                case E_Okna.Alerty:
                    {
                        frm = h_Alerty;
                        break;
                    }
                case E_Okna.ZmianaFirmy:
                    {
                        frm = h_ZmianaFirmy;
                        break;
                    }
                case E_Okna.ListaDzialan:
                    {
                        frm = h_ListaDzialan;
                        break;
                    }
                case E_Okna.SlownikOdsetek:
                    {
                        frm = h_SlownikOdsetek;
                        break;
                    }
                case E_Okna.Dolaczanie:
                    {
                        frm = h_Dolaczanie;
                        break;
                    }
                case E_Okna.Odlaczanie:
                    {
                        frm = h_Odlaczanie;
                        break;
                    }
                case E_Okna.Nowa_Firma:
                    {
                        frm = h_Nowa_Firma;
                        break;
                    }
                // The field name here drops the underscore before DEMO. A new kind needs its own
                // field spelled consistently in all four switches.
                case E_Okna.Nowa_Firma_DEMO:
                    {
                        frm = h_Nowa_FirmaDEMO;
                        break;
                    }
                case E_Okna.DefiniowanieOdsetek:
                    {
                        frm = h_DefiniowanieOdsetek;
                        break;
                    }
                case E_Okna.Haslo:
                    {
                        frm = h_Haslo;
                        break;
                    }
                case E_Okna.Ustawienia:
                    {
                        frm = h_Ustawienia;
                        break;
                    }
                case E_Okna.Przypisanie_FK:
                    {
                        frm = h_Przypisanie_FK;
                        break;
                    }
                case E_Okna.Przypisanie_BTR:
                    {
                        frm = h_Przypisanie_BTR;
                        break;
                    }
                case E_Okna.ZestawieniePrzelewow:
                    {
                        frm = h_ZestawieniePrzelewow;
                        break;
                    }
                case E_Okna.GrupowanieKwot:
                    {
                        frm = h_GrupowanieKwot;
                        break;
                    }
                case E_Okna.Frazy:
                    {
                        frm = h_Frazy;
                        break;
                    }
                case E_Okna.Tagi:
                    {
                        frm = h_Tagi;
                        break;
                    }
                case E_Okna.Wyjatki:
                    {
                        frm = h_Wyjatki;
                        break;
                    }
                case E_Okna.DefinicjaSWIFT:
                    {
                        frm = h_DefinicjaSWIFT;
                        break;
                    }
                case E_Okna.Wyciagi_UzgodnieniaKtr:
                    {
                        frm = h_Wyciagi_UzgodnieniaKtr;
                        break;
                    }

                case E_Okna.Kontrahenci:
                    {
                        frm = h_Kontrahenci;
                        break;
                    }
                case E_Okna.Pracownicy:
                    {
                        frm = h_Pracownicy;
                        break;
                    }
                case E_Okna.Urzedy:
                    {
                        frm = h_Urzedy;
                        break;
                    }
                case E_Okna.Przelewy:
                    {
                        frm = h_Przelewy;
                        break;
                    }
                case E_Okna.Windykacja:
                    {
                        frm = h_Windykacja;
                        break;
                    }
                case E_Okna.Rozrachunki:
                    {
                        frm = h_Rozrachunki;
                        break;
                    }
                case E_Okna.Rozrachunki2:
                    {
                        frm = h_Rozrachunki2;
                        break;
                    }
                case E_Okna.DokumentyZatwierdzanie:
                    {
                        frm = h_DokumentyZatwierdzanie;
                        break;
                    }
                case E_Okna.Waluty:
                    {
                        frm = h_Waluty;
                        break;
                    }
                case E_Okna.KursyWalut:
                    {
                        frm = h_KursyWalut;
                        break;
                    }
                case E_Okna.Wyciagi:
                    {
                        frm = h_Wyciagi;
                        break;
                    }
                case E_Okna.BrakujaceKonta:
                    {
                        frm = h_BrakujaceKonta;
                        break;
                    }
                case E_Okna.OProgramie:
                    {
                        frm = h_OProgramie;
                        break;
                    }
                case E_Okna.PlanKont:
                    {
                        frm = h_PlanKont;
                        break;
                    }
                case E_Okna.PolitykaHasel:
                    {
                        frm = h_PolitykaHasel;
                        break;
                    }
                case E_Okna.Dzialanie:
                    {
                        frm = h_Dzialanie;
                        break;
                    }
                // Pisma, Pisma_html, NotaOdsetkowa and EPrzelewy have cases here, in UsunOkno and
                // in ZamknijOkno, but none in WywolajOkno, so nothing in WywolajOkno opens them.
                case E_Okna.Pisma:
                    {
                        frm = h_Pisma;
                        break;
                    }
                case E_Okna.Pisma_html:
                    {
                        frm = h_Pisma_html;
                        break;
                    }
                case E_Okna.NotaOdsetkowa:
                    {
                        frm = h_NotaOdsetkowa;
                        break;
                    }
                case E_Okna.DefinicjaZadania:
                    {
                        frm = h_DefinicjaZadania;
                        break;
                    }
                case E_Okna.EPrzelewy:
                    {
                        frm = h_EPrzelewy;
                        break;
                    }
                case E_Okna.BialaLista:
                    {
                        frm = h_BialaLista;
                        break;
                    }

            }
            // The same reference as the field, not a copy. Closing the returned form does not
            // clear the field; use ZamknijOkno for both.
            return frm;
        }

        /// <summary>
        /// Forgets the stored form without closing it. An open window stays on screen, but the null
        /// checks in WywolajOkno and the result of DajOkno then treat the kind as absent. It covers
        /// every kind named in this file, including Historia and DaneLicencji, which ZamknijOkno
        /// lacks. An unmatched kind does nothing.
        /// </summary>
        public static void UsunOkno(E_Okna e_okienko)
        {
            switch (e_okienko)
            {
                // Clearing the panel field makes DajOkno(PanelSterownia) return null. The
                // BialaLista and DaneLicencji cases in WywolajOkno then use that value as their
                // MdiParent.
                case E_Okna.PanelSterownia:
                    h_PanelSterowania = null;
                    break;
                case E_Okna.Aktywacja:
                    h_Aktywacja = null;
                    break;
                case E_Okna.AktywacjaKoncowa:
                    h_AktywacjaKoncowa = null;
                    break;
                case E_Okna.ZmianaLicencji:
                    h_ZmianaLicencji = null;
                    break;
                case E_Okna.ZmianaFirmy:
                    h_ZmianaFirmy = null;
                    break;
                case E_Okna.Alerty:
                    h_Alerty = null;
                    break;
                case E_Okna.SlownikOdsetek:
                    h_SlownikOdsetek = null;
                    break;
                case E_Okna.ListaDzialan:
                    h_ListaDzialan = null;
                    break;
                case E_Okna.Logowanie:
                    h_Logowanie = null;
                    break;
                case E_Okna.Dolaczanie:
                    h_Dolaczanie = null;
                    break;
                case E_Okna.Odlaczanie:
                    h_Odlaczanie = null;
                    break;
                case E_Okna.Nowa_Firma:
                    h_Nowa_Firma = null;
                    break;
                case E_Okna.Nowa_Firma_DEMO:
                    h_Nowa_FirmaDEMO = null;
                    break;
                case E_Okna.DefiniowanieOdsetek:
                    h_DefiniowanieOdsetek = null;
                    break;
                case E_Okna.Haslo:
                    h_Haslo = null;
                    break;
                case E_Okna.Ustawienia:
                    h_Ustawienia = null;
                    break;
                case E_Okna.Przypisanie_FK:
                    h_Przypisanie_FK = null;
                    break;
                case E_Okna.Przypisanie_BTR:
                    h_Przypisanie_BTR = null;
                    break;
                // UzgadnianieKont has a case here and in ZamknijOkno, but none in DajOkno. Its
                // form can be cleared but never read through this class.
                case E_Okna.UzgadnianieKont:
                    h_UzgadnianieKont = null;
                    break;
                case E_Okna.ZestawieniePrzelewow:
                    h_ZestawieniePrzelewow = null;
                    break;
                case E_Okna.GrupowanieKwot:
                    h_GrupowanieKwot = null;
                    break;
                case E_Okna.Frazy:
                    h_Frazy = null;
                    break;
                case E_Okna.Tagi:
                    h_Tagi = null;
                    break;
                case E_Okna.Wyjatki:
                    h_Wyjatki = null;
                    break;
                case E_Okna.DefinicjaSWIFT:
                    h_DefinicjaSWIFT = null;
                    break;
                case E_Okna.Wyciagi_UzgodnieniaKtr:
                    h_Wyciagi_UzgodnieniaKtr = null;
                    break;

                case E_Okna.Kontrahenci:
                    h_Kontrahenci = null;
                    break;
                case E_Okna.Pracownicy:
                    h_Pracownicy = null;
                    break;
                case E_Okna.Urzedy:
                    h_Urzedy = null;
                    break;
                case E_Okna.Przelewy:
                    h_Przelewy = null;
                    break;
                case E_Okna.Windykacja:
                    h_Windykacja = null;
                    break;

                case E_Okna.Rozrachunki:
                    h_Rozrachunki = null;
                    break;
                case E_Okna.Rozrachunki2:
                    h_Rozrachunki2 = null;
                    break;
                case E_Okna.DokumentyZatwierdzanie:
                    h_DokumentyZatwierdzanie = null;
                    break;

                case E_Okna.PolitykaHasel:
                    h_PolitykaHasel = null;
                    break;
                case E_Okna.Waluty:
                    h_Waluty = null;
                    break;
                case E_Okna.KursyWalut:
                    h_KursyWalut = null;
                    break;
                case E_Okna.Wyciagi:
                    h_Wyciagi = null;
                    break;
                case E_Okna.BrakujaceKonta:
                    h_BrakujaceKonta = null;
                    break;

                case E_Okna.OProgramie:
                    h_OProgramie = null;
                    break;
                case E_Okna.PlanKont:
                    h_PlanKont = null;
                    break;
                case E_Okna.Dzialanie:
                    h_Dzialanie = null;
                    break;
                case E_Okna.Pisma:
                    h_Pisma = null;
                    break;
                case E_Okna.Pisma_html:
                    h_Pisma_html = null;
                    break;
                case E_Okna.NotaOdsetkowa:
                    h_NotaOdsetkowa = null;
                    break;
                case E_Okna.DefinicjaZadania:
                    h_DefinicjaZadania = null;
                    break;
                case E_Okna.EPrzelewy:
                    h_EPrzelewy = null;
                    break;
                // Historia appears only in this switch among the methods shown. UsunOkno is the
                // only one of them that touches h_Historia.
                case E_Okna.Historia:
                    h_Historia = null;
                    break;
                // This is the only reset for h_DaneLicencji in this file, because ZamknijOkno has
                // no DaneLicencji case.
                case E_Okna.DaneLicencji:
                    h_DaneLicencji = null;
                    break;
                case E_Okna.BialaLista:
                    h_BialaLista = null;
                    break;
            }
        }
        /// <summary>
        /// For each kind, closes the stored form if there is one, then sets the field to null
        /// either way. Afterwards the field is null even if it was already null, so calling this
        /// twice in a row is harmless. Close raises FormClosing, and a handler can cancel it; the
        /// field is cleared anyway, so a form that stayed open is then no longer tracked. Kinds
        /// without a case, Historia and DaneLicencji among them, reach the default and nothing
        /// changes.
        /// </summary>
        public static void ZamknijOkno(E_Okna e_okienko)
        {
            switch (e_okienko)
            {
                case E_Okna.PanelSterownia:
                    {
                        // The null check is needed because calling Close on a null reference would
                        // throw NullReferenceException.
                        if (h_PanelSterowania != null)
                            h_PanelSterowania.Close();

                        h_PanelSterowania = null;

                        break;
                    }
                case E_Okna.Aktywacja:
                    {
                        if (h_Aktywacja != null)
                            h_Aktywacja.Close();

                        h_Aktywacja = null;

                        break;
                    }
                case E_Okna.AktywacjaKoncowa:
                    {
                        if (h_AktywacjaKoncowa != null)
                            h_AktywacjaKoncowa.Close();

                        h_AktywacjaKoncowa = null;

                        break;
                    }
                case E_Okna.Alerty:
                    {
                        if (h_Alerty != null)
                            h_Alerty.Close();

                        h_Alerty = null;

                        break;
                    }
                case E_Okna.SlownikOdsetek:
                    {
                        if (h_SlownikOdsetek != null)
                            h_SlownikOdsetek.Close();

                        h_SlownikOdsetek = null;

                        break;
                    }
                case E_Okna.ListaDzialan:
                    {
                        if (h_ListaDzialan != null)
                            h_ListaDzialan.Close();

                        h_ListaDzialan = null;

                        break;
                    }
                case E_Okna.ZmianaLicencji:
                    {
                        if (h_ZmianaLicencji != null)
                            h_ZmianaLicencji.Close();

                        h_ZmianaLicencji = null;

                        break;
                    }
                case E_Okna.ZmianaFirmy:
                    {
                        if (h_ZmianaFirmy != null)
                            h_ZmianaFirmy.Close();

                        h_ZmianaFirmy = null;

                        break;
                    }

                // Logowanie and PanelSterownia can be closed here, but WywolajOkno never closes
                // them, because TylkoKomunikat lists both.
                case E_Okna.Logowanie:
                    {
                        if (h_Logowanie != null)
                            h_Logowanie.Close();

                        h_Logowanie = null;

                        break;
                    }
                case E_Okna.Dolaczanie:
                    {
                        if (h_Dolaczanie != null)
                            h_Dolaczanie.Close();

                        h_Dolaczanie = null;

                        break;
                    }
                // Leaving h_DefiniowanieOdsetek null is what lets WywolajOkno's
                // DefiniowanieOdsetek case pass its null check and open a fresh dialog.
                case E_Okna.DefiniowanieOdsetek:
                    {
                        if (h_DefiniowanieOdsetek != null)
                            h_DefiniowanieOdsetek.Close();

                        h_DefiniowanieOdsetek = null;

                        break;
                    }
                case E_Okna.Odlaczanie:
                    {
                        if (h_Odlaczanie != null)
                            h_Odlaczanie.Close();
                        h_Odlaczanie = null;
                        break;
                    }
                case E_Okna.Nowa_Firma:
                    {
                        if (h_Nowa_Firma != null)
                            h_Nowa_Firma.Close();
                        h_Nowa_Firma = null;
                        break;
                    }
                case E_Okna.Nowa_Firma_DEMO:
                    {
                        if (h_Nowa_FirmaDEMO != null)
                            h_Nowa_FirmaDEMO.Close();

                        h_Nowa_FirmaDEMO = null;
                        break;
                    }
                case E_Okna.Haslo:
                    {
                        if (h_Haslo != null)
                            h_Haslo.Close();
                        h_Haslo = null;
                        break;
                    }
                case E_Okna.Ustawienia:
                    {
                        if (h_Ustawienia != null)
                            h_Ustawienia.Close();
                        h_Ustawienia = null;
                        break;
                    }
                case E_Okna.Przypisanie_FK:
                    {
                        if (h_Przypisanie_FK != null)
                            h_Przypisanie_FK.Close();
                        h_Przypisanie_FK = null;
                        break;
                    }
                // Closing an open Przypisanie_BTR window here is what lets WywolajOkno open a new
                // one with the parameters taken from paramArray.
                case E_Okna.Przypisanie_BTR:
                    {
                        if (h_Przypisanie_BTR != null)
                            h_Przypisanie_BTR.Close();
                        h_Przypisanie_BTR = null;
                        break;
                    }
                case E_Okna.UzgadnianieKont:
                    {
                        if (h_UzgadnianieKont != null)
                            h_UzgadnianieKont.Close();
                        h_UzgadnianieKont = null;
                        break;
                    }
                case E_Okna.ZestawieniePrzelewow:
                    {
                        if (h_ZestawieniePrzelewow != null)
                            h_ZestawieniePrzelewow.Close();
                        h_ZestawieniePrzelewow = null;
                        break;
                    }
                case E_Okna.GrupowanieKwot:
                    {
                        if (h_GrupowanieKwot != null)
                            h_GrupowanieKwot.Close();
                        h_GrupowanieKwot = null;
                        break;
                    }
                case E_Okna.Frazy:
                    {
                        if (h_Frazy != null)
                            h_Frazy.Close();
                        h_Frazy = null;
                        break;
                    }
                case E_Okna.Tagi:
                    {
                        if (h_Tagi != null)
                            h_Tagi.Close();
                        h_Tagi = null;
                        break;
                    }
                case E_Okna.Wyjatki:
                    {
                        if (h_Wyjatki != null)
                            h_Wyjatki.Close();
                        h_Wyjatki = null;
                        break;
                    }
                case E_Okna.DefinicjaSWIFT:
                    {
                        if (h_DefinicjaSWIFT != null)
                            h_DefinicjaSWIFT.Close();
                        h_DefinicjaSWIFT = null;
                        break;
                    }
                case E_Okna.Wyciagi_UzgodnieniaKtr:
                    {
                        if (h_Wyciagi_UzgodnieniaKtr != null)
                            h_Wyciagi_UzgodnieniaKtr.Close();
                        h_Wyciagi_UzgodnieniaKtr = null;
                        break;
                    }

                case E_Okna.Kontrahenci:
                    {
                        if (h_Kontrahenci != null)
                            h_Kontrahenci.Close();
                        h_Kontrahenci = null;
                        break;
                    }
                case E_Okna.Pracownicy:
                    {
                        if (h_Pracownicy != null)
                            h_Pracownicy.Close();
                        h_Pracownicy = null;
                        break;
                    }
                case E_Okna.Urzedy:
                    {
                        if (h_Urzedy != null)
                            h_Urzedy.Close();
                        h_Urzedy = null;
                        break;
                    }
                case E_Okna.Przelewy:
                    {
                        if (h_Przelewy != null)
                            h_Przelewy.Close();
                        h_Przelewy = null;
                        break;
                    }
                case E_Okna.Windykacja:
                    {
                        if (h_Windykacja != null)
                            h_Windykacja.Close();
                        h_Windykacja = null;
                        break;
                    }

                // Rozrachunki and Rozrachunki2 have separate fields and are closed independently.
                // Closing one leaves the other open.
                case E_Okna.Rozrachunki:
                    {
                        if (h_Rozrachunki != null)
                            h_Rozrachunki.Close();
                        h_Rozrachunki = null;
                        break;
                    }
                case E_Okna.Rozrachunki2:
                    {
                        if (h_Rozrachunki2 != null)
                            h_Rozrachunki2.Close();
                        h_Rozrachunki2 = null;
                        break;
                    }
                case E_Okna.DokumentyZatwierdzanie:
                    {
                        if (h_DokumentyZatwierdzanie != null)
                            h_DokumentyZatwierdzanie.Close();
                        h_DokumentyZatwierdzanie = null;
                        break;
                    }

                case E_Okna.PolitykaHasel:
                    {
                        if (h_PolitykaHasel != null)
                            h_PolitykaHasel.Close();
                        h_PolitykaHasel = null;
                        break;
                    }
                case E_Okna.Waluty:
                    {
                        if (h_Waluty != null)
                            h_Waluty.Close();
                        h_Waluty = null;
                        break;
                    }
                case E_Okna.KursyWalut:
                    {
                        if (h_KursyWalut != null)
                            h_KursyWalut.Close();
                        h_KursyWalut = null;
                        break;
                    }
                case E_Okna.Wyciagi:
                    {
                        if (h_Wyciagi != null)
                            h_Wyciagi.Close();
                        h_Wyciagi = null;
                        break;
                    }
                case E_Okna.BrakujaceKonta:
                    {
                        if (h_BrakujaceKonta != null)
                            h_BrakujaceKonta.Close();
                        h_BrakujaceKonta = null;
                        break;
                    }
                case E_Okna.OProgramie:
                    {
                        if (h_OProgramie != null)
                            h_OProgramie.Close();
                        h_OProgramie = null;
                        break;
                    }
                // h_PlanKont is null after this. Any value it holds later did not come from
                // WywolajOkno, which never assigns it.
                case E_Okna.PlanKont:
                    {
                        if (h_PlanKont != null)
                            h_PlanKont.Close();
                        h_PlanKont = null;
                        break;
                    }
                case E_Okna.Dzialanie:
                    {
                        if (h_Dzialanie != null)
                            h_Dzialanie.Close();
                        h_Dzialanie = null;
                        break;
                    }
                case E_Okna.Pisma:
                    {
                        if (h_Pisma != null)
                            h_Pisma.Close();
                        h_Pisma = null;
                        break;
                    }
                case E_Okna.Pisma_html:
                    {
                        if (h_Pisma_html != null)
                            h_Pisma_html.Close();
                        h_Pisma_html = null;
                        break;
                    }
                case E_Okna.NotaOdsetkowa:
                    {
                        if (h_NotaOdsetkowa != null)
                            h_NotaOdsetkowa.Close();
                        h_NotaOdsetkowa = null;
                        break;
                    }
                case E_Okna.DefinicjaZadania:
                    {
                        if (h_DefinicjaZadania != null)
                            h_DefinicjaZadania.Close();
                        h_DefinicjaZadania = null;
                        break;
                    }
                case E_Okna.EPrzelewy:
                    {
                        if (h_EPrzelewy != null)
                            h_EPrzelewy.Close();
                        h_EPrzelewy = null;
                        break;
                    }
                // Because this case exists, WywolajOkno's BialaLista branch always finds
                // h_BialaLista null when it checks it.
                case E_Okna.BialaLista:
                    {
                        if (h_BialaLista != null)
                            h_BialaLista.Close();
                        h_BialaLista = null;
                        break;
                    }
                // Historia, DaneLicencji and any kind not listed above land here, and no field is
                // changed.
                default:
                    break;
            }
        }
    }
}
