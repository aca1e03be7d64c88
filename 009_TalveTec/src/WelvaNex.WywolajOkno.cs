/*
 * Opens or re-activates the application's MDI child windows and modal dialogs, picked by the
 * E_Okna value passed to the static WywolajOkno. For most values the method checks a static h_
 * member of the same class. When that member is null it builds a new form, parents it to the form
 * DajOkno returns for E_Okna.PanelSterownia, and shows it; otherwise it restores the existing form
 * and brings it forward. Many forms read the shared static paramArray, either in their constructor
 * or later through Przelacz, so paramArray must hold the wanted arguments before the call. A few
 * entries are gated by licence flags and an integration check, and several entries do nothing.
 */
using System.Windows.Forms;
using System.Net.Http;
using Okna = TalveTec;

namespace TalveTec
{
    public partial class WelvaNex
    {
        /// <summary>
        /// Dispatches on e_okienko alone: form arguments are not parameters here but come from the
        /// class's static paramArray and parametr. Most cases either create a form when their h_
        /// member is null or restore the form that member holds. This method reads those members
        /// but never assigns them, so an open window is reused only after something outside this
        /// method has stored it in its h_ member.
        /// </summary>
        public static void WywolajOkno(E_Okna e_okienko)
        {
            // Values with no case of their own fall to the empty default branch, as do the entries
            // listed near the end, so calling with them has no effect.
            switch (e_okienko)
            {
                // The control panel is the MDI parent of the other forms, so this case never
                // creates it. When h_PanelSterowania is null the call does nothing at all.
                case E_Okna.PanelSterownia:
                    if (h_PanelSterowania != null)
                    {
                        // BringToFront runs before the state change, so a minimized or maximized
                        // panel is moved forward first and then set to Normal.
                        h_PanelSterowania.BringToFront();
                        h_PanelSterowania.WindowState = FormWindowState.Normal;
                    }
                    break;

                case E_Okna.Dolaczanie:
                    // The null test on h_Dolaczanie is the only thing that decides between opening
                    // a new form and restoring an existing one. The new myform is not stored in
                    // h_Dolaczanie here.
                    if (h_Dolaczanie == null)
                    {
                        Okna.frm_Dolaczanie_Dodaj myform = new Okna.frm_Dolaczanie_Dodaj();
                        // MdiParent is set before Show, so the form opens inside the panel rather
                        // than as a top-level window. WinForms throws ArgumentException if the
                        // form given as MdiParent is not an MDI container.
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        myform.Show();
                    }
                    else
                    {
                        // Restoring only brings the form forward and forces Normal; the open form
                        // is not given any new arguments.
                        h_Dolaczanie.BringToFront();
                        h_Dolaczanie.WindowState = FormWindowState.Normal;
                    }
                    break;

                // Uses the same create-or-restore pattern as Dolaczanie, guarded by h_Odlaczanie
                // and opening frm_Odlacz.
                case E_Okna.Odlaczanie:
                    if (h_Odlaczanie == null)
                    {
                        Okna.frm_Odlacz myform = new Okna.frm_Odlacz();
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        myform.Show();
                    }
                    else
                    {
                        h_Odlaczanie.BringToFront();
                        h_Odlaczanie.WindowState = FormWindowState.Normal;
                    }
                    break;

                // Opens frm_Dolaczanie_Nowa with no constructor arguments, so nothing from
                // paramArray reaches it.
                case E_Okna.Nowa_Firma:
                    if (h_Nowa_Firma == null)
                    {
                        Okna.frm_Dolaczanie_Nowa myform = new Okna.frm_Dolaczanie_Nowa();
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        myform.Show();
                    }
                    else
                    {
                        h_Nowa_Firma.BringToFront();
                        h_Nowa_Firma.WindowState = FormWindowState.Normal;
                    }
                    break;

                // The DEMO entry has its own h_Nowa_FirmaDEMO member and its own form type. Its
                // window is therefore tracked apart from the one opened by Nowa_Firma.
                case E_Okna.Nowa_Firma_DEMO:
                    if (h_Nowa_FirmaDEMO == null)
                    {
                        Okna.frm_Dolaczanie_NowaDEMO myform = new Okna.frm_Dolaczanie_NowaDEMO();
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        myform.Show();
                    }
                    else
                    {
                        h_Nowa_FirmaDEMO.BringToFront();
                        h_Nowa_FirmaDEMO.WindowState = FormWindowState.Normal;
                    }
                    break;

                case E_Okna.Alerty:
                    if (h_Alerty == null)
                    {
                        // frm_Alerty receives paramArray only when it is created. An alerts window
                        // that is already open is just restored and keeps the arguments it was
                        // built with.
                        Okna.frm_Alerty myform = new Okna.frm_Alerty(paramArray);
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        myform.Show();
                    }
                    else
                    {
                        h_Alerty.BringToFront();
                        h_Alerty.WindowState = FormWindowState.Normal;
                    }

                    break;

                case E_Okna.Logowanie:
                    if (h_Logowanie == null)
                    {
                        Okna.frm_Logowanie myform = new Okna.frm_Logowanie();
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        myform.Show();
                    }
                    else
                    {
                        h_Logowanie.BringToFront();
                        h_Logowanie.WindowState = FormWindowState.Normal;
                    }
                    break;

                case E_Okna.Rozrachunki:
                    // The wait cursor is set before the constructor, which may be slow. This
                    // method never resets it; WinForms restores the cursor once the message loop
                    // processes messages again.
                    Cursor.Current = Cursors.WaitCursor;
                    if (h_Rozrachunki == null)
                    {
                        Okna.frm_Rozrachunki myform = new Okna.frm_Rozrachunki(paramArray);
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        myform.Show();
                    }
                    else
                    {
                        h_Rozrachunki.BringToFront();
                        // The cast requires h_Rozrachunki to hold a frm_Rozrachunki; any other
                        // type throws InvalidCastException before Przelacz is reached.
                        Okna.frm_Rozrachunki o_frm = (Okna.frm_Rozrachunki)h_Rozrachunki;
                        h_Rozrachunki.WindowState = FormWindowState.Normal;
                        // Przelacz hands the current paramArray to the window that is already
                        // open. A second call with different arguments therefore reuses that
                        // window instead of opening a new one. Przelacz runs after the state is
                        // set to Normal, so the window is already restored when it switches.
                        o_frm.Przelacz(paramArray);
                    }
                    break;

                // ListaDzialan restores through the native window handle instead of assigning
                // WindowState, and it passes paramArray to an open window.
                case E_Okna.ListaDzialan:
                    Cursor.Current = Cursors.WaitCursor;
                    if (h_ListaDzialan == null)
                    {
                        frm_ListaDzialan myform = new frm_ListaDzialan(paramArray);
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        myform.Show();
                    }
                    else
                    {
                        frm_ListaDzialan o_frm = (frm_ListaDzialan)h_ListaDzialan;
                        // Here Przelacz runs before the window is restored, whereas in Rozrachunki
                        // it runs after.
                        o_frm.Przelacz(paramArray);
                        // A minimized window is sent ShowWindow command 9, and any other state
                        // gets command 5. BringToFront then raises it above its sibling MDI
                        // children. Many later cases repeat this same choice.
                        if (h_ListaDzialan.WindowState == FormWindowState.Minimized)
                        {
                            ShowWindow(h_ListaDzialan.Handle, 9);
                        }
                        else
                        {
                            ShowWindow(h_ListaDzialan.Handle, 5);
                        }

                        h_ListaDzialan.BringToFront();
                    }
                    break;

                case E_Okna.DefiniowanieOdsetek:
                    Cursor.Current = Cursors.WaitCursor;
                    if (h_DefiniowanieOdsetek == null)
                    {
                        // frm_DefiniowanieOdsetek gets paramArray only in its constructor.
                        frm_DefiniowanieOdsetek myform = new frm_DefiniowanieOdsetek(paramArray);
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        myform.Show();
                    }
                    else
                    {
                        // The open window is cast but not handed the current paramArray, so a
                        // repeated call with new arguments leaves its contents as they were.
                        frm_DefiniowanieOdsetek o_frm = (frm_DefiniowanieOdsetek)h_DefiniowanieOdsetek;
                        if (h_DefiniowanieOdsetek.WindowState == FormWindowState.Minimized)
                        {
                            ShowWindow(h_DefiniowanieOdsetek.Handle, 9);
                        }
                        else
                        {
                            ShowWindow(h_DefiniowanieOdsetek.Handle, 5);
                        }

                        h_DefiniowanieOdsetek.BringToFront();
                    }
                    break;

                case E_Okna.Dzialanie:
                    Cursor.Current = Cursors.WaitCursor;
                    if (h_Dzialanie == null)
                    {
                        // As in DefiniowanieOdsetek, only a newly created frm_Dzialanie sees
                        // paramArray; the restore branch passes nothing.
                        frm_Dzialanie myform = new frm_Dzialanie(paramArray);
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        myform.Show();
                    }
                    else
                    {
                        // The 9 or 5 choice depends only on whether the window is minimized; a
                        // maximized window takes the 5 branch like a normal one.
                        if (h_Dzialanie.WindowState == FormWindowState.Minimized)
                        {
                            ShowWindow(h_Dzialanie.Handle, 9);
                        }
                        else
                        {
                            ShowWindow(h_Dzialanie.Handle, 5);
                        }

                        h_Dzialanie.BringToFront();
                    }
                    break;

                // Rozrachunki2 mirrors Rozrachunki but has its own h_Rozrachunki2 member and form
                // type. The two windows are tracked separately.
                case E_Okna.Rozrachunki2:
                    Cursor.Current = Cursors.WaitCursor;
                    if (h_Rozrachunki2 == null)
                    {
                        frm_Rozrachunki2 myform = new frm_Rozrachunki2(paramArray);
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        myform.Show();
                    }
                    else
                    {
                        h_Rozrachunki2.BringToFront();
                        // The cast requires h_Rozrachunki2 to hold a frm_Rozrachunki2 so that
                        // Przelacz below can pass it the new paramArray.
                        Okna.frm_Rozrachunki2 o_frm = (Okna.frm_Rozrachunki2)h_Rozrachunki2;
                        h_Rozrachunki2.WindowState = FormWindowState.Normal;
                        o_frm.Przelacz(paramArray);
                    }
                    break;

                // The enum name and the form class differ here: DokumentyZatwierdzanie opens
                // frm_ListaZatwierdzen.
                case E_Okna.DokumentyZatwierdzanie:
                    Cursor.Current = Cursors.WaitCursor;
                    if (h_DokumentyZatwierdzanie == null)
                    {
                        frm_ListaZatwierdzen myform = new frm_ListaZatwierdzen(paramArray);
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        myform.Show();
                    }
                    else
                    {
                        h_DokumentyZatwierdzanie.BringToFront();
                        // The cast throws InvalidCastException if h_DokumentyZatwierdzanie holds
                        // anything other than a frm_ListaZatwierdzen.
                        Okna.frm_ListaZatwierdzen o_frm = (Okna.frm_ListaZatwierdzen)h_DokumentyZatwierdzanie;
                        h_DokumentyZatwierdzanie.WindowState = FormWindowState.Normal;
                        o_frm.BringToFront();
                    }
                    break;

                // The password-policy entry opens frm_ParametryHasel, which takes no arguments.
                case E_Okna.PolitykaHasel:
                    Cursor.Current = Cursors.WaitCursor;
                    if (h_PolitykaHasel == null)
                    {
                        frm_ParametryHasel myform = new frm_ParametryHasel();
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        myform.Show();
                    }
                    else
                    {
                        // Restoring only brings the window forward and sets it to Normal; no
                        // settings are passed to it.
                        h_PolitykaHasel.BringToFront();
                        frm_ParametryHasel o_frm = (frm_ParametryHasel)h_PolitykaHasel;
                        h_PolitykaHasel.WindowState = FormWindowState.Normal;
                    }
                    break;

                case E_Okna.Haslo:
                    // The password change is modal, and when h_Haslo is not null the call does
                    // nothing because this case has no restore branch.
                    if (h_Haslo == null)
                    {
                        // This form takes the static parametr instead of paramArray. ShowDialog
                        // blocks until the dialog closes, so the rest of the caller waits for it.
                        frm_ZmianaHasla myform = new frm_ZmianaHasla(parametr);
                        myform.ShowDialog();
                    }
                    break;

                case E_Okna.Ustawienia:
                    // The wait cursor is set only inside the creation branch, so restoring an open
                    // settings window does not change the cursor.
                    if (h_Ustawienia == null)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        // A fresh, empty DataSet is passed by ref, so the constructor may replace
                        // the reference. dane is local to this case and is not read again after
                        // the call.
                        System.Data.DataSet dane = new System.Data.DataSet();
                        frm_Ustawienia myform = new frm_Ustawienia(ref dane);
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        myform.Show();
                    }
                    else
                    {
                        // Uses the same 9 for minimized, 5 otherwise ShowWindow choice, followed
                        // by BringToFront.
                        if (h_Ustawienia.WindowState == FormWindowState.Minimized)
                        {
                            ShowWindow(h_Ustawienia.Handle, 9);
                        }
                        else
                        {
                            ShowWindow(h_Ustawienia.Handle, 5);
                        }
                        h_Ustawienia.BringToFront();
                    }
                    break;

                // The interest dictionary opens frm_Odsetki with no arguments.
                case E_Okna.SlownikOdsetek:
                    if (h_SlownikOdsetek == null)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        frm_Odsetki myform = new frm_Odsetki();
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        myform.Show();
                    }
                    else
                    {
                        if (h_SlownikOdsetek.WindowState == FormWindowState.Minimized)
                        {
                            ShowWindow(h_SlownikOdsetek.Handle, 9);
                        }
                        else
                        {
                            ShowWindow(h_SlownikOdsetek.Handle, 5);
                        }
                        h_SlownikOdsetek.BringToFront();
                    }
                    break;

                // The transfers window opens frm_Przelewy with no arguments.
                case E_Okna.Przelewy:
                    if (h_Przelewy == null)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        frm_Przelewy myform = new frm_Przelewy();
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        myform.Show();
                    }
                    else
                    {
                        if (h_Przelewy.WindowState == FormWindowState.Minimized)
                        {
                            ShowWindow(h_Przelewy.Handle, 9);
                        }
                        else
                        {
                            ShowWindow(h_Przelewy.Handle, 5);
                        }
                        h_Przelewy.BringToFront();
                    }
                    break;

                // Three checks run in order, and any failure returns from the method without
                // opening anything: a licence flag, then the integration check, then FKForte. For
                // example, with WspolpracaSage50C true and FKForte false, the first check passes
                // and SprawdzCzyIntegracjaJestOK runs; if that returns true, the call stops at the
                // second message box.
                case E_Okna.Windykacja:

                    // The window is refused only when both flags are false; either one being true
                    // lets the call go on.
                    if (!WspolpracaFKForte && !WspolpracaSage50C)
                    {
                        MessageBox.Show("Posiadana licencja nie zezwala na wyświetlenie okna windykacji", "Aktywacja...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // A false result returns silently. This method shows no message of its own for
                    // a failed integration check.
                    if (!Integracja.SprawdzCzyIntegracjaJestOK())
                        return;

                    if (!FKForte)
                    {
                        MessageBox.Show("Moduł windykacji współpracuje tylko z Systemem Zarządzania ERP Finanse i Księgowość!", "Integracja...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // The creation and restore steps after the checks match the pattern used for
                    // Przelewy.
                    if (h_Windykacja == null)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        frm_Windykacja myform = new frm_Windykacja();
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        myform.Show();
                    }
                    else
                    {
                        if (h_Windykacja.WindowState == FormWindowState.Minimized)
                        {
                            ShowWindow(h_Windykacja.Handle, 9);
                        }
                        else
                        {
                            ShowWindow(h_Windykacja.Handle, 5);
                        }
                        h_Windykacja.BringToFront();
                    }

                    break;

                // This modal dialog is opened only when h_Przypisanie_FK is null; otherwise the
                // call does nothing.
                case E_Okna.Przypisanie_FK:
                    if (h_Przypisanie_FK == null)
                    {
                        Okna.frm_Dolaczanie_FK myform = new Okna.frm_Dolaczanie_FK();
                        myform.ShowDialog();
                        // ShowDialog blocks, so UsunOkno for this same entry runs only after the
                        // dialog has closed.
                        UsunOkno(E_Okna.Przypisanie_FK);
                    }
                    break;

                case E_Okna.Przypisanie_BTR:
                    if (h_Przypisanie_BTR == null)
                    {
                        Okna.frm_Dolaczanie_BTR myform = new Okna.frm_Dolaczanie_BTR();
                        // PrzepiszParametry runs before ShowDialog so the three values are in
                        // place when the dialog opens. paramArray must have at least three
                        // elements, each non-null: a missing index or a null element throws before
                        // the dialog appears.
                        myform.PrzepiszParametry(paramArray[0].ToString(), paramArray[1].ToString(), paramArray[2].ToString());
                        myform.ShowDialog();
                        // As with Przypisanie_FK, UsunOkno runs only after the modal dialog has
                        // returned.
                        UsunOkno(E_Okna.Przypisanie_BTR);
                    }
                    break;
                // This case is also a modal dialog guarded by its h_ member. Unlike the two cases
                // above, it does not call UsunOkno after the dialog closes.
                case E_Okna.UzgadnianieKont:
                    if (h_UzgadnianieKont == null)
                    {
                        // frm_UzgadnianieKont receives the whole paramArray in its constructor.
                        Okna.frm_UzgadnianieKont myform = new Okna.frm_UzgadnianieKont(paramArray);
                        myform.ShowDialog();
                    }
                    break;

                case E_Okna.ZestawieniePrzelewow:
                    Cursor.Current = Cursors.WaitCursor;
                    if (h_ZestawieniePrzelewow == null)
                    {
                        Okna.frm_ZestawieniePrzelewow myform = new Okna.frm_ZestawieniePrzelewow();
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        myform.Show();
                    }
                    else
                    {
                        // The cast comes before ShowWindow and BringToFront, so a wrong type in
                        // h_ZestawieniePrzelewow throws InvalidCastException before anything is
                        // shown.
                        Okna.frm_ZestawieniePrzelewow o_frm = (Okna.frm_ZestawieniePrzelewow)h_ZestawieniePrzelewow;
                        if (o_frm.WindowState == FormWindowState.Minimized)
                        {
                            ShowWindow(o_frm.Handle, 9);
                        }
                        else
                        {
                            ShowWindow(o_frm.Handle, 5);
                        }
                        o_frm.BringToFront();
                    }
                    break;

                // GrupowanieKwot follows the same pattern as ZestawieniePrzelewow: no constructor
                // arguments, and restore through the cast form.
                case E_Okna.GrupowanieKwot:
                    Cursor.Current = Cursors.WaitCursor;
                    if (h_GrupowanieKwot == null)
                    {
                        Okna.frm_GrupowanieKwot myform = new Okna.frm_GrupowanieKwot();
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        myform.Show();
                    }
                    else
                    {
                        Okna.frm_GrupowanieKwot o_frm = (Okna.frm_GrupowanieKwot)h_GrupowanieKwot;
                        if (o_frm.WindowState == FormWindowState.Minimized)
                        {
                            ShowWindow(o_frm.Handle, 9);
                        }
                        else
                        {
                            ShowWindow(o_frm.Handle, 5);
                        }
                        o_frm.BringToFront();
                    }
                    break;

                // Tagi uses the same pattern, with frm_Tagi and h_Tagi.
                case E_Okna.Tagi:
                    Cursor.Current = Cursors.WaitCursor;
                    if (h_Tagi == null)
                    {
                        Okna.frm_Tagi myform = new Okna.frm_Tagi();
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        myform.Show();
                    }
                    else
                    {
                        Okna.frm_Tagi o_frm = (Okna.frm_Tagi)h_Tagi;
                        if (o_frm.WindowState == FormWindowState.Minimized)
                        {
                            ShowWindow(o_frm.Handle, 9);
                        }
                        else
                        {
                            ShowWindow(o_frm.Handle, 5);
                        }
                        o_frm.BringToFront();
                    }
                    break;

                case E_Okna.Kontrahenci:
                    // Any one of the three flags allows the window; the message shows only when
                    // all three are false. For example, WspolpracaFKForte false and
                    // WspolpracaPremium true make the condition false, so the window opens.
                    if (!WspolpracaFKForte && !WspolpracaPremium && !bWspolpraca50C)
                    {
                        MessageBox.Show("Posiadana licencja nie zezwala na wyświetlenie okna", "Aktywacja");
                        return;
                    }
                    else
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        if (h_Kontrahenci == null)
                        {
                            // On first open the form takes paramArray in its constructor; later
                            // calls pass it through Przelacz before the window is restored.
                            Okna.frm_Kontrahenci myform = new Okna.frm_Kontrahenci(paramArray);
                            myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                            myform.Show();
                        }
                        else
                        {
                            Okna.frm_Kontrahenci o_frm = (Okna.frm_Kontrahenci)h_Kontrahenci;
                            o_frm.Przelacz(paramArray);
                            if (o_frm.WindowState == FormWindowState.Minimized)
                            {
                                ShowWindow(o_frm.Handle, 9);
                            }
                            else
                            {
                                ShowWindow(o_frm.Handle, 5);
                            }
                            o_frm.BringToFront();
                        }
                    }
                    break;

                case E_Okna.Pracownicy:
                    // Pracownicy applies a three-flag licence test of the same shape as
                    // Kontrahenci's, then uses the same create-or-switch steps.
                    if (!WspolpracaFKForte && !WspolpracaPremium && !WspolpracaSage50C)
                    {
                        MessageBox.Show("Posiadana licencja nie zezwala na wyświetlenie okna", "Aktywacja");
                        return;
                    }
                    else
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        if (h_Pracownicy == null)
                        {
                            Okna.frm_Pracownicy myform = new Okna.frm_Pracownicy(paramArray);
                            myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                            myform.Show();
                        }
                        else
                        {
                            // Przelacz gives the open employees window the current paramArray
                            // before ShowWindow restores it.
                            Okna.frm_Pracownicy o_frm = (Okna.frm_Pracownicy)h_Pracownicy;
                            o_frm.Przelacz(paramArray);
                            if (o_frm.WindowState == FormWindowState.Minimized)
                            {
                                ShowWindow(o_frm.Handle, 9);
                            }
                            else
                            {
                                ShowWindow(o_frm.Handle, 5);
                            }
                            o_frm.BringToFront();
                        }
                    }
                    break;
                case E_Okna.Urzedy:
                    // Urzedy uses the same licence gate as Pracownicy and the same
                    // Przelacz-then-restore steps.
                    if (!WspolpracaFKForte && !WspolpracaPremium && !WspolpracaSage50C)
                    {
                        MessageBox.Show("Posiadana licencja nie zezwala na wyświetlenie okna", "Aktywacja");
                        return;
                    }
                    else
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        if (h_Urzedy == null)
                        {
                            Okna.frm_Urzedy myform = new Okna.frm_Urzedy(paramArray);
                            myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                            myform.Show();
                        }
                        else
                        {
                            Okna.frm_Urzedy o_frm = (Okna.frm_Urzedy)h_Urzedy;
                            o_frm.Przelacz(paramArray);
                            if (o_frm.WindowState == FormWindowState.Minimized)
                            {
                                ShowWindow(o_frm.Handle, 9);
                            }
                            else
                            {
                                ShowWindow(o_frm.Handle, 5);
                            }
                            o_frm.BringToFront();
                        }
                    }
                    break;
                // Frazy, Wyjatki and DefinicjaSWIFT have no licence gate and no arguments; an open
                // form is only restored and brought forward.
                case E_Okna.Frazy:
                    Cursor.Current = Cursors.WaitCursor;
                    if (h_Frazy == null)
                    {
                        Okna.frm_Frazy myform = new Okna.frm_Frazy();
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        myform.Show();
                    }
                    else
                    {
                        Okna.frm_Frazy o_frm = (Okna.frm_Frazy)h_Frazy;
                        if (o_frm.WindowState == FormWindowState.Minimized)
                        {
                            ShowWindow(o_frm.Handle, 9);
                        }
                        else
                        {
                            ShowWindow(o_frm.Handle, 5);
                        }
                        o_frm.BringToFront();
                    }
                    break;
                case E_Okna.Wyjatki:
                    Cursor.Current = Cursors.WaitCursor;
                    if (h_Wyjatki == null)
                    {
                        Okna.frm_Wyjatki myform = new Okna.frm_Wyjatki();
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        myform.Show();
                    }
                    else
                    {
                        Okna.frm_Wyjatki o_frm = (Okna.frm_Wyjatki)h_Wyjatki;
                        if (o_frm.WindowState == FormWindowState.Minimized)
                        {
                            ShowWindow(o_frm.Handle, 9);
                        }
                        else
                        {
                            ShowWindow(o_frm.Handle, 5);
                        }
                        o_frm.BringToFront();
                    }
                    break;
                case E_Okna.DefinicjaSWIFT:
                    Cursor.Current = Cursors.WaitCursor;
                    if (h_DefinicjaSWIFT == null)
                    {
                        frm_SWIFTDefinicje myform = new frm_SWIFTDefinicje();
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        myform.Show();
                    }
                    else
                    {
                        frm_SWIFTDefinicje o_frm = (frm_SWIFTDefinicje)h_DefinicjaSWIFT;
                        if (o_frm.WindowState == FormWindowState.Minimized)
                        {
                            ShowWindow(o_frm.Handle, 9);
                        }
                        else
                        {
                            ShowWindow(o_frm.Handle, 5);
                        }
                        o_frm.BringToFront();
                    }
                    break;
                // BrakujaceKonta has no licence gate but, like Kontrahenci, passes paramArray to
                // an open window through Przelacz.
                case E_Okna.BrakujaceKonta:
                    Cursor.Current = Cursors.WaitCursor;
                    if (h_BrakujaceKonta == null)
                    {
                        Okna.frm_BrakujaceKonta myform = new Okna.frm_BrakujaceKonta(paramArray);
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        myform.Show();
                    }
                    else
                    {
                        Okna.frm_BrakujaceKonta o_frm = (Okna.frm_BrakujaceKonta)h_BrakujaceKonta;
                        o_frm.Przelacz(paramArray);
                        if (o_frm.WindowState == FormWindowState.Minimized)
                        {
                            ShowWindow(o_frm.Handle, 9);
                        }
                        else
                        {
                            ShowWindow(o_frm.Handle, 5);
                        }
                        o_frm.BringToFront();
                    }
                    break;
                // Wyciagi_UzgodnieniaKtr opens frm_Uzgodnienia, so h_Wyciagi_UzgodnieniaKtr must
                // hold that type for the cast below.
                case E_Okna.Wyciagi_UzgodnieniaKtr:
                    Cursor.Current = Cursors.WaitCursor;
                    if (h_Wyciagi_UzgodnieniaKtr == null)
                    {
                        Okna.frm_Uzgodnienia myform = new Okna.frm_Uzgodnienia();
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        myform.Show();
                    }
                    else
                    {
                        Okna.frm_Uzgodnienia o_frm = (Okna.frm_Uzgodnienia)h_Wyciagi_UzgodnieniaKtr;
                        if (o_frm.WindowState == FormWindowState.Minimized)
                        {
                            ShowWindow(o_frm.Handle, 9);
                        }
                        else
                        {
                            ShowWindow(o_frm.Handle, 5);
                        }
                        o_frm.BringToFront();
                    }
                    break;

                // The currency dictionary takes paramArray only when it is created; an open one is
                // restored without new arguments.
                case E_Okna.Waluty:
                    if (h_Waluty == null)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        Okna.frm_SlownikWalut myform = new Okna.frm_SlownikWalut(paramArray);
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        myform.Show();
                    }
                    else
                    {
                        if (h_Waluty.WindowState == FormWindowState.Minimized)
                        {
                            ShowWindow(h_Waluty.Handle, 9);
                        }
                        else
                        {
                            ShowWindow(h_Waluty.Handle, 5);
                        }
                        h_Waluty.BringToFront();
                    }
                    break;

                // Exchange rates follow the same pattern as Waluty. A new frm_KursWaluty gets
                // paramArray plus a second constructor argument.
                case E_Okna.KursyWalut:
                    if (h_KursyWalut == null)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        Okna.frm_KursWaluty myform = new Okna.frm_KursWaluty(paramArray, "");
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        myform.Show();
                    }
                    else
                    {
                        if (h_KursyWalut.WindowState == FormWindowState.Minimized)
                        {
                            ShowWindow(h_KursyWalut.Handle, 9);
                        }
                        else
                        {
                            ShowWindow(h_KursyWalut.Handle, 5);
                        }
                        h_KursyWalut.BringToFront();
                    }
                    break;

                // Wyciagi is shown through the native ShowWindow call rather than Form.Show.
                case E_Okna.Wyciagi:
                    if (h_Wyciagi == null)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        Okna.frm_Wyciagi myform = new Okna.frm_Wyciagi();
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        // Reading Handle makes WinForms create the native window if it does not
                        // exist yet, so ShowWindow receives a real handle. Command 1 is used for
                        // this first display, while later calls use 9 or 5.
                        ShowWindow(myform.Handle, 1);
                    }
                    else
                    {
                        if (h_Wyciagi.WindowState == FormWindowState.Minimized)
                        {
                            ShowWindow(h_Wyciagi.Handle, 9);
                        }
                        else
                        {
                            ShowWindow(h_Wyciagi.Handle, 5);
                        }
                        h_Wyciagi.BringToFront();
                    }
                    break;
                // NotaOdsetkowa follows the Wyciagi pattern: it is created, parented to the panel,
                // and displayed through ShowWindow with command 1.
                case E_Okna.NotaOdsetkowa:
                    if (h_NotaOdsetkowa == null)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        Okna.frm_WystawianieNotyOdsetkowej myform = new Okna.frm_WystawianieNotyOdsetkowej();
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        ShowWindow(myform.Handle, 1);
                    }
                    else
                    {
                        if (h_NotaOdsetkowa.WindowState == FormWindowState.Minimized)
                        {
                            ShowWindow(h_NotaOdsetkowa.Handle, 9);
                        }
                        else
                        {
                            ShowWindow(h_NotaOdsetkowa.Handle, 5);
                        }
                        h_NotaOdsetkowa.BringToFront();
                    }
                    break;

                // Pisma follows the same ShowWindow-based display and also passes paramArray to
                // the new form only.
                case E_Okna.Pisma:
                    if (h_Pisma == null)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        Okna.frm_Windykacja_Pisma myform = new Okna.frm_Windykacja_Pisma(paramArray);
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        ShowWindow(myform.Handle, 1);
                    }
                    else
                    {
                        if (h_Pisma.WindowState == FormWindowState.Minimized)
                        {
                            ShowWindow(h_Pisma.Handle, 9);
                        }
                        else
                        {
                            ShowWindow(h_Pisma.Handle, 5);
                        }
                        h_Pisma.BringToFront();
                    }
                    break;

                // Pisma_html has its own h_Pisma_html member and form type, so it is tracked apart
                // from Pisma.
                case E_Okna.Pisma_html:
                    if (h_Pisma_html == null)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        Okna.frm_Windykacja_Pisma_html myform = new Okna.frm_Windykacja_Pisma_html(paramArray);
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        ShowWindow(myform.Handle, 1);
                    }
                    else
                    {
                        if (h_Pisma_html.WindowState == FormWindowState.Minimized)
                        {
                            ShowWindow(h_Pisma_html.Handle, 9);
                        }
                        else
                        {
                            ShowWindow(h_Pisma_html.Handle, 5);
                        }
                        h_Pisma_html.BringToFront();
                    }
                    break;

                // PlanKont sets the wait cursor for both branches and passes paramArray to an open
                // form through Przelacz.
                case E_Okna.PlanKont:
                    Cursor.Current = Cursors.WaitCursor;
                    if (h_PlanKont == null)
                    {
                        Okna.frm_PlanKont myform = new Okna.frm_PlanKont(paramArray);
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        myform.Show();
                    }
                    else
                    {
                        Okna.frm_PlanKont o_frm = (Okna.frm_PlanKont)h_PlanKont;
                        o_frm.Przelacz(paramArray);
                        if (o_frm.WindowState == FormWindowState.Minimized)
                        {
                            ShowWindow(o_frm.Handle, 9);
                        }
                        else
                        {
                            ShowWindow(o_frm.Handle, 5);
                        }
                        o_frm.BringToFront();
                    }
                    break;

                // DefinicjaZadania takes no arguments; the wait cursor is set only when a new form
                // is built.
                case E_Okna.DefinicjaZadania:
                    if (h_DefinicjaZadania == null)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        Okna.frm_DefinicjaZadan myform = new Okna.frm_DefinicjaZadan();
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        myform.Show();
                    }
                    else
                    {
                        if (h_DefinicjaZadania.WindowState == FormWindowState.Minimized)
                        {
                            ShowWindow(h_DefinicjaZadania.Handle, 9);
                        }
                        else
                        {
                            ShowWindow(h_DefinicjaZadania.Handle, 5);
                        }
                        h_DefinicjaZadania.BringToFront();
                    }
                    break;
                // EPrzelewy receives paramArray only at creation; the open window is brought
                // forward and set to Normal.
                case E_Okna.EPrzelewy:
                    Cursor.Current = Cursors.WaitCursor;
                    if (h_EPrzelewy == null)
                    {
                        Okna.frm_EPrzelewy myform = new Okna.frm_EPrzelewy(paramArray);
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        myform.Show();
                    }
                    else
                    {
                        h_EPrzelewy.BringToFront();
                        Okna.frm_EPrzelewy o_frm = (Okna.frm_EPrzelewy)h_EPrzelewy;
                        h_EPrzelewy.WindowState = FormWindowState.Normal;
                    }
                    break;

                // The history window always ends up maximized: on creation and on every later
                // call.
                case E_Okna.Historia:
                    Cursor.Current = Cursors.WaitCursor;
                    if (h_Historia == null)
                    {
                        Okna.frm_Historia myform = new Okna.frm_Historia();
                        // WindowState is set before MdiParent and Show, so the new child opens
                        // already maximized.
                        myform.WindowState = FormWindowState.Maximized;
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        myform.Show();
                    }
                    else
                    {
                        h_Historia.BringToFront();
                        Okna.frm_Historia o_frm = (Okna.frm_Historia)h_Historia;
                        // Unlike most cases, which restore to Normal, an open history window is
                        // forced to Maximized again.
                        h_Historia.WindowState = FormWindowState.Maximized;
                    }
                    break;
                case E_Okna.DaneLicencji:

                    Cursor.Current = Cursors.WaitCursor;
                    if (h_DaneLicencji == null)
                    {

                        // The licence-data window is also created maximized inside the panel, in
                        // the same order as Historia.
                        Okna.frm_CRMLicencja myform = new Okna.frm_CRMLicencja();
                        myform.WindowState = FormWindowState.Maximized;
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        myform.Show();
                    }
                    else
                    {
                        h_DaneLicencji.BringToFront();
                        Okna.frm_CRMLicencja o_frm = (Okna.frm_CRMLicencja)h_DaneLicencji;
                        // MdiParent is assigned again on the open form, so it is reattached to
                        // whatever DajOkno returns for the panel at this moment before being
                        // maximized.
                        o_frm.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        h_DaneLicencji.WindowState = FormWindowState.Maximized;
                    }
                    break;

                // BialaLista uses the ShowWindow command 1 display for a new form built with
                // paramArray, and 9 or 5 when restoring.
                case E_Okna.BialaLista:
                    if (h_BialaLista == null)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        Okna.frm_BialaLista myform = new Okna.frm_BialaLista(paramArray);
                        myform.MdiParent = DajOkno(E_Okna.PanelSterownia);
                        ShowWindow(myform.Handle, 1);
                    }
                    else
                    {
                        if (h_BialaLista.WindowState == FormWindowState.Minimized)
                        {
                            ShowWindow(h_BialaLista.Handle, 9);
                        }
                        else
                        {
                            ShowWindow(h_BialaLista.Handle, 5);
                        }
                        h_BialaLista.BringToFront();
                    }
                    break;
                // These entries, like default, have no action here; calling with them returns
                // without opening anything.
                case E_Okna.WindykacjaPremium:
                    break;
                case E_Okna.ListaZadan:
                    break;
                case E_Okna.Aktywacja:
                    break;
                case E_Okna.ZmianaLicencji:
                    break;
                case E_Okna.ZmianaFirmy:
                    break;
                case E_Okna.AktywacjaKoncowa:
                    break;
                case E_Okna.OProgramie:
                    break;

                default:
                    break;
            }
        }
    }
}
