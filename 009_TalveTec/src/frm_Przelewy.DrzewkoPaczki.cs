/*
 * Dispatches node selections from two trees on the transfer form: one for packages with no
 * DataZapisaniaPliku value, and an archive for packages that have one. Each run method reads the
 * node's Tag string. It then either assigns a package query to sSqlPaczki, or refills a lookup
 * table in the shared DataSet Ds and opens a modal search dialog that receives a Find... method
 * through a delegate. After any dialog that is not cancelled, and directly for the APC tag, it
 * calls UstawWidocznyPanel with the Paczki or Archiwum switch, with the wait cursor set around
 * that step. The rest of the code keeps the status bars of three Janus grids in step with their
 * row counts and selections by summing the Kwota of selected rows, and adds two string helpers and
 * a menu handler.
 */
using Janus.Windows.GridEX;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace TalveTec
{
    public partial class frm_Przelewy : Form
    {
        /// <summary>
        /// Runs the action chosen by a node's Tag in the packages tree. The tag tests are separate
        /// if statements, but each compares the same string with a different literal, so at most
        /// one branch runs. A tag that matches none falls through to the final ZPC test and
        /// returns, having only hidden the column. Every branch except APC opens a modal dialog and
        /// switches to the Paczki panel only when that dialog is not cancelled.
        /// </summary>
        private void DrzewkoPaczkiRun(TreeNode eNode)
        {
            // A node without a Tag carries no action, so both null checks return before the grid
            // is touched.
            if (eNode == null)
                return;
            if (eNode.Tag == null)
                return;
            // The save-date column is hidden for every tag reached here, unknown ones included.
            // DrzewkoArchiwum_AfterSelect turns it back on, so the tree used last decides its
            // visibility.
            this.gridEXPaczki.RootTable.Columns["DataZapisaniaPliku"].Visible = false;
            if (eNode.Tag.ToString() == "APC")
            {
                Kursorek2 kursorek2 = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
                // PaczkaOK is the sign of the smallest number made from the first ten characters
                // of IdReferencjiOnline over the package's positions. It is 1 if every such number
                // is positive, 0 or -1 if the smallest is zero or negative, and NULL when the
                // package has no positions; a non-numeric prefix makes the cast and the whole
                // query fail. Kwota sums only links with a.akt = 1, while PaczkaOK ignores that
                // flag. The isnull wrappers turn a missing creator into sUtworzyl '  ()'. Only
                // active packages whose DataZapisaniaPliku is null or 0 are kept.
                this.sSqlPaczki = "Select p.* ,(select sign(min(cast (Left(IdReferencjiOnline,10) as bigint))) from tbl_pozycje k inner join tbl_PaczkiPozycje a on k.id= a.idPozycji where a.idPaczki = p.id ) as PaczkaOK,\t(select sum(k.kwota) as Kwota from tbl_pozycje k inner join tbl_PaczkiPozycje a on k.id= a.idPozycji where a.idPaczki = p.id and a.akt = 1) as Kwota, isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') + ' (' + isnull(u1.login,'') + ')' as sUtworzyl,isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') as sZapisal,isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') as sUsunal, s.Nazwa as SystemBankowy from tbl_Paczki p(nolock) left outer join tbl_MapowanieKont w on p.idSystemBankowy = w.id  left outer join Tbl_WybraneSystemy s on w.idSystem = s.id left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id left outer join tbl_uzytkownicy u2 on p.ZapisalPlik = u2.id left outer join tbl_uzytkownicy u3 on p.Usunal = u3.id where p.akt = 1  and isnull(DataZapisaniaPliku,0) = 0";
                // No query runs in this branch. The text is assigned first, so it is already in
                // sSqlPaczki when UstawWidocznyPanel is called.
                this.UstawWidocznyPanel(frm_Przelewy.E_Przelacznik.Paczki);
                kursorek2.ZerujKursor(this);
                kursorek2 = null;
            }
            if (eNode.Tag.ToString() == "RHC")
            {
                Kursorek2 kursorek2 = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
                // Lists each distinct KontoFirma of positions linked to a package whose status has
                // bit 2 clear and bit 4 set. For example, status 5 qualifies, while 6 does not
                // because 6 & 2 = 2. Status 12 qualifies here and also in the archive list, which
                // tests bit 8. Every row gets id 0, so entries differ only by name.
                string selectCommandText = "select distinct 0 as id, KontoFirma as nazwa from tbl_Pozycje inner join tbl_PaczkiPozycje on tbl_Pozycje.id = tbl_PaczkiPozycje.idPozycji where  tbl_Pozycje.akt = 1 and  (tbl_Pozycje.status & 2) = 0 and (tbl_Pozycje.status & 4) > 0 order by nazwa";
                using (SqlDataAdapter db = new SqlDataAdapter(selectCommandText, WelvaNex.CurrCnnStr))
                {
                    try
                    {
                        // Fill appends to an existing table, so rows left from an earlier click
                        // are cleared first; otherwise the list would repeat its entries.
                        if (Ds.Tables["SlownikBankow"] != null)
                        {
                            Ds.Tables["SlownikBankow"].Rows.Clear();
                        }
                        db.Fill(Ds, "SlownikBankow");
                    }
                    catch
                    {
                        // The failure is only reported. Execution goes on, and the dialog opens
                        // with whatever Ds holds under this table name.
                        MessageBox.Show("Podczas pobierania listy rachunków bankowych wystąpiły błędy.", "Wyszukiwanie przelewów...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                DataTable slownik = Ds.Tables["SlownikBankow"];
                // FindPaczkiRachunek is not called here; it is handed to the dialog through the
                // delegate.
                frm_Przelewy.FindPozycjeDelegate findPozycjeDelegate = new FindPozycjeDelegate(FindPaczkiRachunek);
                // slownik is passed by ref, so the table disposed below is whatever the variable
                // refers to after the dialog constructor returns.
                frm_WyszukiwanieZapytanieIDTekstRachunek form = new frm_WyszukiwanieZapytanieIDTekstRachunek(findPozycjeDelegate, ref slownik, "Proszę wybrać konto bankowe", true);
                // The wait cursor is cleared before the modal dialog opens and set again only
                // around the panel switch.
                kursorek2.ZerujKursor(this);
                // Any result other than Cancel, not only OK, leads to the Paczki panel.
                if (form.ShowDialog() != DialogResult.Cancel)
                {
                    kursorek2.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);
                    this.UstawWidocznyPanel(frm_Przelewy.E_Przelacznik.Paczki);
                    kursorek2.ZerujKursor(this);
                }
                // The dialog and the lookup table are disposed whatever the dialog result was. The
                // locals are then set to null.
                form.Dispose();
                slownik.Dispose();
                kursorek2 = null;
                findPozycjeDelegate = null;
                form = null;
            }
            if (eNode.Tag.ToString() == "WPC")
            {
                Kursorek2 kursorek2 = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
                // Same status filter as the account list, but it lists distinct Waluta values,
                // again each with id 0.
                string selectCommandText = "select distinct 0 as id, Waluta as nazwa from tbl_Pozycje inner join tbl_PaczkiPozycje on tbl_Pozycje.id = tbl_PaczkiPozycje.idPozycji where tbl_Pozycje.akt = 1 and  (tbl_Pozycje.status & 2) = 0 and (tbl_Pozycje.status & 4) > 0 order by nazwa";
                using (SqlDataAdapter db = new SqlDataAdapter(selectCommandText, WelvaNex.CurrCnnStr))
                {
                    try
                    {
                        if (Ds.Tables["SlownikWalut"] != null)
                        {
                            Ds.Tables["SlownikWalut"].Rows.Clear();
                        }
                        db.Fill(Ds, "SlownikWalut");
                    }
                    catch
                    {
                        MessageBox.Show("Podczas pobierania listy walut wystąpiły błędy.", "Wyszukiwanie przelewów...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                DataTable slownik = Ds.Tables["SlownikWalut"];
                // The currency search uses the plain frm_WyszukiwanieZapytanieIDTekst, whereas the
                // account branch uses the Rachunek variant.
                frm_Przelewy.FindPozycjeDelegate findPozycjeDelegate = new FindPozycjeDelegate(FindPaczkiWaluty);
                frm_WyszukiwanieZapytanieIDTekst wyszukiwanieZapytanieIdTekst = new frm_WyszukiwanieZapytanieIDTekst(findPozycjeDelegate, ref slownik, "Proszę wybrać walutę", true);
                kursorek2.ZerujKursor(this);
                if (wyszukiwanieZapytanieIdTekst.ShowDialog() != DialogResult.Cancel)
                {
                    kursorek2.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);
                    this.UstawWidocznyPanel(frm_Przelewy.E_Przelacznik.Paczki);
                    kursorek2.ZerujKursor(this);
                }
                wyszukiwanieZapytanieIdTekst.Dispose();
                slownik.Dispose();
                kursorek2 = null;
                findPozycjeDelegate = null;
                wyszukiwanieZapytanieIdTekst = null;
            }
            if (eNode.Tag.ToString() == "DPC")
            {
                Kursorek2 kursorek2 = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
                // Unlike the other dialog branches, this one fills no lookup table and disposes
                // nothing but the form. Its dialog takes a FindPrzedzialDatDelegate instead of a
                // FindPozycjeDelegate.
                frm_Przelewy.FindPrzedzialDatDelegate findDatyDelegate = new FindPrzedzialDatDelegate(FindPaczkiDaty);
                frm_WyszukiwaniePrzedzialDat form = new frm_WyszukiwaniePrzedzialDat(findDatyDelegate, frm_WyszukiwaniePrzedzialDat.E_RodzajDat.PrzedzialDat);
                kursorek2.ZerujKursor(this);
                if (form.ShowDialog() != DialogResult.Cancel)
                {
                    kursorek2.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);
                    this.UstawWidocznyPanel(frm_Przelewy.E_Przelacznik.Paczki);
                    kursorek2.ZerujKursor(this);
                }
                form.Dispose();
                kursorek2 = null;
                findDatyDelegate = null;
                form = null;
            }
            if (eNode.Tag.ToString() == "KPC")
            {
                Kursorek2 kursorek2 = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
                // Lists users who created a position in a package where the position status has
                // bit 2 clear and bit 4 set, keyed by their real id. There is no isnull here, so
                // under SQL Server's default null concatenation a NULL nazwisko, imie or Login
                // makes the whole nazwa NULL; otherwise a user appears as, say, 'A B(c)'. Users
                // with u.akt other than 1 are left out even if they created such positions.
                string selectCommandText = "select distinct u.id, u.nazwisko + ' ' + u.imie + '(' + u.Login + ')'  as nazwa from tbl_Uzytkownicy u inner join tbl_Pozycje p on u.id = p.Utworzyl inner join tbl_PaczkiPozycje on p.id = tbl_PaczkiPozycje.idPozycji  where u.akt = 1 and  (p.status & 2) = 0 and (p.status & 4) > 0 order by u.nazwisko + ' ' + u.imie + '(' + u.Login + ')'";
                using (SqlDataAdapter db = new SqlDataAdapter(selectCommandText, WelvaNex.CurrCnnStr))
                {
                    try
                    {
                        if (Ds.Tables["SlownikWprowadzajacy"] != null)
                        {
                            Ds.Tables["SlownikWprowadzajacy"].Rows.Clear();
                        }
                        db.Fill(Ds, "SlownikWprowadzajacy");
                    }
                    catch
                    {
                        MessageBox.Show("Podczas pobierania listy użytkowników wystąpiły błędy.", "Wyszukiwanie przelewów...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                DataTable slownik = Ds.Tables["SlownikWprowadzajacy"];
                frm_Przelewy.FindPozycjeDelegate findPozycjeDelegate = new FindPozycjeDelegate(FindPaczkiSkladajacy);
                frm_WyszukiwanieZapytanieIDTekst wyszukiwanieZapytanieIdTekst = new frm_WyszukiwanieZapytanieIDTekst(findPozycjeDelegate, ref slownik, "Proszę wybrać użytkownika", true);
                kursorek2.ZerujKursor(this);
                if (wyszukiwanieZapytanieIdTekst.ShowDialog() != DialogResult.Cancel)
                {
                    kursorek2.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);
                    this.UstawWidocznyPanel(frm_Przelewy.E_Przelacznik.Paczki);
                    kursorek2.ZerujKursor(this);
                }
                wyszukiwanieZapytanieIdTekst.Dispose();
                slownik.Dispose();
                kursorek2 = null;
                findPozycjeDelegate = null;
                wyszukiwanieZapytanieIdTekst = null;
            }
            if (eNode.Tag.ToString() == "SPC")
            {
                Kursorek2 kursorek2 = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
                // This lookup applies no status filter. It lists every active system, plus any
                // inactive one that an active position in some package still reaches through
                // tbl_mapowaniekont.
                string selectCommandText = "select distinct id, nazwa  from tbl_WybraneSystemy where akt = 1 or id in (select s.idsystem from tbl_mapowaniekont s inner join tbl_pozycje p on s.id = p.idsystembankowy inner join tbl_paczkipozycje a on p.id = a.idpozycji where p.akt = 1 ) order by nazwa";
                using (SqlDataAdapter db = new SqlDataAdapter(selectCommandText, WelvaNex.CurrCnnStr))
                {
                    try
                    {
                        if (Ds.Tables["SlownikSystemow"] != null)
                        {
                            Ds.Tables["SlownikSystemow"].Rows.Clear();
                        }
                        db.Fill(Ds, "SlownikSystemow");
                    }
                    catch
                    {
                        MessageBox.Show("Podczas pobierania listy systemów bankowych wystąpiły błędy.", "Wyszukiwanie przelewów...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                DataTable slownik = Ds.Tables["SlownikSystemow"];
                frm_Przelewy.FindPozycjeDelegate findPozycjeDelegate = new FindPozycjeDelegate(FindPaczkiSystemBankowy);
                frm_WyszukiwanieZapytanieIDTekst wyszukiwanieZapytanieIdTekst = new frm_WyszukiwanieZapytanieIDTekst(findPozycjeDelegate, ref slownik, "Proszę wybrać system bankowy", true);
                kursorek2.ZerujKursor(this);
                if (wyszukiwanieZapytanieIdTekst.ShowDialog() != DialogResult.Cancel)
                {
                    kursorek2.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);
                    this.UstawWidocznyPanel(frm_Przelewy.E_Przelacznik.Paczki);
                    kursorek2.ZerujKursor(this);
                }
                wyszukiwanieZapytanieIdTekst.Dispose();
                slownik.Dispose();
                kursorek2 = null;
                findPozycjeDelegate = null;
                wyszukiwanieZapytanieIdTekst = null;
            }
            // Every tag other than ZPC stops here, including the tags already handled above.
            if (eNode.Tag.ToString() != "ZPC")
                return;
            // ZPC opens the compound search without a wait cursor beforehand; sSqlPaczki0 goes to
            // the dialog together with FindPaczkiSql.
            frm_Przelewy.FindPozycjeDelegate findPozycjeDelegate1 = new FindPozycjeDelegate(FindPaczkiSql);
            frm_WyszukiwanieZlozonePaczki wyszukiwanieZlozonePaczki = new frm_WyszukiwanieZlozonePaczki(findPozycjeDelegate1, this.sSqlPaczki0);
            // Only this dialog is given an owner window: the one that WelvaNex.DajOkno returns for
            // PanelSterownia.
            if (wyszukiwanieZlozonePaczki.ShowDialog(WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia)) != DialogResult.Cancel)
            {
                // Here the cursor object is created only after the dialog succeeds, and it covers
                // just the panel switch.
                Kursorek2 kursorek2 = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
                this.UstawWidocznyPanel(frm_Przelewy.E_Przelacznik.Paczki);
                kursorek2.ZerujKursor(this);
                kursorek2 = null;
            }
            wyszukiwanieZlozonePaczki.Dispose();
            findPozycjeDelegate1 = null;
            wyszukiwanieZlozonePaczki = null;
        }

        /// <summary>
        /// Acts only when the clicked node is the tree's current selection. A click on an
        /// unselected node, or with nothing selected, does nothing here.
        /// </summary>
        private void DrzewkoArchiwum_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (this.DrzewkoArchiwum.SelectedNode == null)
                return;
            if (!this.DrzewkoArchiwum.SelectedNode.Equals(e.Node))
                return;
            this.DrzewkoArchiwumRun(e.Node);
        }

        /// <summary>
        /// Shows the save-date column that DrzewkoPaczkiRun hides, and does so before the node's
        /// action runs.
        /// </summary>
        private void DrzewkoArchiwum_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.gridEXPaczki.RootTable.Columns["DataZapisaniaPliku"].Visible = true;
            this.DrzewkoArchiwumRun(e.Node);
            // Clearing the selection lets the same node raise AfterSelect again the next time it
            // is clicked.
            this.DrzewkoArchiwum.SelectedNode = null;
        }

        /// <summary>
        /// Mirrors DrzewkoPaczkiRun for the archive: the lookups test status bit 8 instead of bit
        /// 4, the delegates point to the FindArchiwum methods, and successful dialogs switch to the
        /// Archiwum panel. It never changes the DataZapisaniaPliku column itself; only
        /// DrzewkoArchiwum_AfterSelect shows it, and NodeMouseClick calls this method without doing
        /// so.
        /// </summary>
        private void DrzewkoArchiwumRun(TreeNode eNode)
        {
            if (eNode == null)
                return;
            if (eNode.Tag == null)
                return;
            if (eNode.Tag.ToString() == "APC")
            {
                Kursorek2 kursorek2 = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
                // Compared with the packages query, PaczkaOK is absent and SystemBankowy is Symbol
                // taken from Tbl_MapowanieKont directly. The filter keeps packages whose
                // DataZapisaniaPliku is above 0, ordered newest first.
                this.sSqlPaczki = "Select p.*,(select sum(k.kwota) as Kwota from tbl_pozycje k inner join tbl_PaczkiPozycje a on k.id= a.idPozycji where a.idPaczki = p.id and a.akt = 1) as Kwota, isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') + ' (' + isnull(u1.login,'') + ')' as sUtworzyl,isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') as sZapisal,isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') as sUsunal, s.Symbol as SystemBankowy from tbl_Paczki p(nolock) left outer join Tbl_MapowanieKont s on p.idSystemBankowy = s.id left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id left outer join tbl_uzytkownicy u2 on p.ZapisalPlik = u2.id left outer join tbl_uzytkownicy u3 on p.Usunal = u3.id where p.akt = 1  and isnull(DataZapisaniaPliku,0) > 0 order by DataZapisaniaPliku desc ";
                this.UstawWidocznyPanel(frm_Przelewy.E_Przelacznik.Archiwum);
                kursorek2.ZerujKursor(this);
                kursorek2 = null;
            }
            if (eNode.Tag.ToString() == "RHC")
            {
                Kursorek2 kursorek2 = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
                // Same account list as in the packages tree, except that status bit 8 must be set.
                // For example, status 8 or 12 qualifies, while 4 does not.
                string selectCommandText = "select distinct 0 as id, KontoFirma as nazwa from tbl_Pozycje inner join tbl_PaczkiPozycje on tbl_Pozycje.id = tbl_PaczkiPozycje.idPozycji where  tbl_Pozycje.akt = 1 and  (tbl_Pozycje.status & 2) = 0 and (tbl_Pozycje.status & 8) > 0 order by nazwa";
                using (SqlDataAdapter db = new SqlDataAdapter(selectCommandText, WelvaNex.CurrCnnStr))
                {
                    try
                    {
                        if (Ds.Tables["SlownikBankow"] != null)
                        {
                            Ds.Tables["SlownikBankow"].Rows.Clear();
                        }
                        db.Fill(Ds, "SlownikBankow");
                    }
                    catch
                    {
                        MessageBox.Show("Podczas pobierania listy rachunków bankowych wystąpiły błędy.", "Wyszukiwanie przelewów...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                DataTable slownik = Ds.Tables["SlownikBankow"];
                // FindArchiwumRachunek replaces the packages tree's delegate target; the rest of
                // the flow is identical.
                frm_Przelewy.FindPozycjeDelegate findPozycjeDelegate = new FindPozycjeDelegate(FindArchiwumRachunek);
                frm_WyszukiwanieZapytanieIDTekstRachunek form = new frm_WyszukiwanieZapytanieIDTekstRachunek(findPozycjeDelegate, ref slownik, "Proszę wybrać konto bankowe", true);
                kursorek2.ZerujKursor(this);
                if (form.ShowDialog() != DialogResult.Cancel)
                {
                    kursorek2.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);
                    this.UstawWidocznyPanel(frm_Przelewy.E_Przelacznik.Archiwum);
                    kursorek2.ZerujKursor(this);
                }
                form.Dispose();
                slownik.Dispose();
                kursorek2 = null;
                findPozycjeDelegate = null;
                form = null;
            }
            if (eNode.Tag.ToString() == "WPC")
            {
                Kursorek2 kursorek2 = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
                // Currency list for the archive, using the same bit 8 test.
                string selectCommandText = "select distinct 0 as id, Waluta as nazwa from tbl_Pozycje inner join tbl_PaczkiPozycje on tbl_Pozycje.id = tbl_PaczkiPozycje.idPozycji where tbl_Pozycje.akt = 1 and  (tbl_Pozycje.status & 2) = 0 and (tbl_Pozycje.status & 8) > 0 order by nazwa";
                using (SqlDataAdapter db = new SqlDataAdapter(selectCommandText, WelvaNex.CurrCnnStr))
                {
                    try
                    {
                        if (Ds.Tables["SlownikWalut"] != null)
                        {
                            Ds.Tables["SlownikWalut"].Rows.Clear();
                        }
                        db.Fill(Ds, "SlownikWalut");
                    }
                    catch
                    {
                        MessageBox.Show("Podczas pobierania listy walut wystąpiły błędy.", "Wyszukiwanie przelewów...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                DataTable slownik = Ds.Tables["SlownikWalut"];
                frm_Przelewy.FindPozycjeDelegate findPozycjeDelegate = new FindPozycjeDelegate(FindArchiwumWaluty);
                frm_WyszukiwanieZapytanieIDTekst wyszukiwanieZapytanieIdTekst = new frm_WyszukiwanieZapytanieIDTekst(findPozycjeDelegate, ref slownik, "Proszę wybrać walutę", true);
                kursorek2.ZerujKursor(this);
                if (wyszukiwanieZapytanieIdTekst.ShowDialog() != DialogResult.Cancel)
                {
                    kursorek2.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);
                    this.UstawWidocznyPanel(frm_Przelewy.E_Przelacznik.Archiwum);
                    kursorek2.ZerujKursor(this);
                }
                wyszukiwanieZapytanieIdTekst.Dispose();
                slownik.Dispose();
                kursorek2 = null;
                findPozycjeDelegate = null;
                wyszukiwanieZapytanieIdTekst = null;
            }
            if (eNode.Tag.ToString() == "DPC")
            {
                Kursorek2 kursorek2 = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
                // Date search for the archive; like its counterpart, it fills no lookup table.
                frm_Przelewy.FindPrzedzialDatDelegate findDatyDelegate = new FindPrzedzialDatDelegate(FindArchiwumDaty);
                frm_WyszukiwaniePrzedzialDat form = new frm_WyszukiwaniePrzedzialDat(findDatyDelegate, frm_WyszukiwaniePrzedzialDat.E_RodzajDat.PrzedzialDat);
                kursorek2.ZerujKursor(this);
                if (form.ShowDialog() != DialogResult.Cancel)
                {
                    kursorek2.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);
                    this.UstawWidocznyPanel(frm_Przelewy.E_Przelacznik.Archiwum);
                    kursorek2.ZerujKursor(this);
                }
                form.Dispose();
                kursorek2 = null;
                findDatyDelegate = null;
                form = null;
            }
            if (eNode.Tag.ToString() == "KPC")
            {
                Kursorek2 kursorek2 = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
                // Users who created positions in packages where the position status has bit 8 set;
                // the same null concatenation and u.akt rules apply.
                string selectCommandText = "select distinct u.id, u.nazwisko + ' ' + u.imie + '(' + u.Login + ')'  as nazwa from tbl_Uzytkownicy u inner join tbl_Pozycje p on u.id = p.Utworzyl inner join tbl_PaczkiPozycje on p.id = tbl_PaczkiPozycje.idPozycji  where u.akt = 1 and  (p.status & 2) = 0 and (p.status & 8) > 0 order by u.nazwisko + ' ' + u.imie + '(' + u.Login + ')'";
                using (SqlDataAdapter db = new SqlDataAdapter(selectCommandText, WelvaNex.CurrCnnStr))
                {
                    try
                    {
                        if (Ds.Tables["SlownikWprowadzajacy"] != null)
                        {
                            Ds.Tables["SlownikWprowadzajacy"].Rows.Clear();
                        }
                        db.Fill(Ds, "SlownikWprowadzajacy");
                    }
                    catch
                    {
                        MessageBox.Show("Podczas pobierania listy użytkowników wystąpiły błędy.", "Wyszukiwanie przelewów...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                DataTable slownik = Ds.Tables["SlownikWprowadzajacy"];
                frm_Przelewy.FindPozycjeDelegate findPozycjeDelegate = new FindPozycjeDelegate(FindArchiwumSkladajacy);
                frm_WyszukiwanieZapytanieIDTekst wyszukiwanieZapytanieIdTekst = new frm_WyszukiwanieZapytanieIDTekst(findPozycjeDelegate, ref slownik, "Proszę wybrać użytkownika", true);
                kursorek2.ZerujKursor(this);
                if (wyszukiwanieZapytanieIdTekst.ShowDialog() != DialogResult.Cancel)
                {
                    kursorek2.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);
                    this.UstawWidocznyPanel(frm_Przelewy.E_Przelacznik.Archiwum);
                    kursorek2.ZerujKursor(this);
                }
                wyszukiwanieZapytanieIdTekst.Dispose();
                slownik.Dispose();
                kursorek2 = null;
                findPozycjeDelegate = null;
                wyszukiwanieZapytanieIdTekst = null;
            }
            if (eNode.Tag.ToString() == "SPC")
            {
                Kursorek2 kursorek2 = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
                // Identical to the packages tree's system query, so both trees offer the same
                // systems.
                string selectCommandText = "select distinct id, nazwa  from tbl_WybraneSystemy where akt = 1 or id in (select s.idsystem from tbl_mapowaniekont s inner join tbl_pozycje p on s.id = p.idsystembankowy inner join tbl_paczkipozycje a on p.id = a.idpozycji where p.akt = 1 ) order by nazwa";
                using (SqlDataAdapter db = new SqlDataAdapter(selectCommandText, WelvaNex.CurrCnnStr))
                {
                    try
                    {
                        if (Ds.Tables["SlownikSystemow"] != null)
                        {
                            Ds.Tables["SlownikSystemow"].Rows.Clear();
                        }
                        db.Fill(Ds, "SlownikSystemow");
                    }
                    catch
                    {
                        MessageBox.Show("Podczas pobierania listy systemów bankowych wystąpiły błędy.", "Wyszukiwanie przelewów...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                DataTable slownik = Ds.Tables["SlownikSystemow"];
                // Only the delegate target, FindArchiwumSystemBankowy, and the Archiwum panel
                // differ from the packages branch.
                frm_Przelewy.FindPozycjeDelegate findPozycjeDelegate = new FindPozycjeDelegate(FindArchiwumSystemBankowy);
                frm_WyszukiwanieZapytanieIDTekst wyszukiwanieZapytanieIdTekst = new frm_WyszukiwanieZapytanieIDTekst(findPozycjeDelegate, ref slownik, "Proszę wybrać system bankowy", true);
                kursorek2.ZerujKursor(this);
                if (wyszukiwanieZapytanieIdTekst.ShowDialog() != DialogResult.Cancel)
                {
                    kursorek2.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);
                    this.UstawWidocznyPanel(frm_Przelewy.E_Przelacznik.Archiwum);
                    kursorek2.ZerujKursor(this);
                }
                wyszukiwanieZapytanieIdTekst.Dispose();
                slownik.Dispose();
                kursorek2 = null;
                findPozycjeDelegate = null;
                wyszukiwanieZapytanieIdTekst = null;
            }
            if (eNode.Tag.ToString() != "ZPC")
                return;
            frm_Przelewy.FindPozycjeDelegate findPozycjeDelegate1 = new FindPozycjeDelegate(FindArchiwumSql);
            // The compound search here gets sSqlArchiwum0 and FindArchiwumSql instead of the
            // package versions.
            frm_WyszukiwanieZlozonePaczki wyszukiwanieZlozonePaczki = new frm_WyszukiwanieZlozonePaczki(findPozycjeDelegate1, this.sSqlArchiwum0);
            if (wyszukiwanieZlozonePaczki.ShowDialog(WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia)) != DialogResult.Cancel)
            {
                Kursorek2 kursorek2 = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
                this.UstawWidocznyPanel(frm_Przelewy.E_Przelacznik.Archiwum);
                kursorek2.ZerujKursor(this);
                kursorek2 = null;
            }
            wyszukiwanieZlozonePaczki.Dispose();
            findPozycjeDelegate1 = null;
            wyszukiwanieZlozonePaczki = null;
        }

        /// <summary>
        /// Wraps the word in double quotes, so abc becomes "abc". Quotes inside the word are left
        /// as they are, and a null word yields just the two quotes.
        /// </summary>
        private string WCiapy(string slowo)
        {
            return "\"" + slowo + "\"";
        }

        /// <summary>
        /// Returns up to Znakow characters starting at OdZnaku, clamping at the end of the word
        /// instead of throwing. For "abcdef": (2, 3) gives "cde" because 5 &lt; 6; (4, 5) gives
        /// "ef" because 9 &gt;= 6 takes the rest; (6, 1) gives "", as does any empty word. A null
        /// word still throws on Length. A negative OdZnaku, or a negative Znakow with OdZnaku +
        /// Znakow below the length, still throws from Substring.
        /// </summary>
        private string MySubstring(string Wyraz, int OdZnaku, int Znakow)
        {
            if (Wyraz.Length == 0)
                return "";
            if (OdZnaku >= Wyraz.Length)
                return "";
            return OdZnaku + Znakow >= Wyraz.Length ? Wyraz.Substring(OdZnaku) : Wyraz.Substring(OdZnaku, Znakow);
        }

        /// <summary>
        /// Refreshes the positions status bar: panel 1 shows the total row count, panel 2 the
        /// selected count and panel 3 the Kwota sum of selected rows. Both buttons are enabled only
        /// while the grid has at least one row.
        /// </summary>
        private void gridEXPozycje_RowCountChanged(object sender, EventArgs e)
        {
            this.StatusBarPozycje.Panels[1].Text = "Razem wierszy: " + this.gridEXPozycje.RowCount.ToString();
            this.cmd_SzczegolyPozycje.Enabled = this.gridEXPozycje.RowCount > 0;
            this.cmd_Edytuj.Enabled = this.gridEXPozycje.RowCount > 0;
            GridEXSelectedItemCollection selectedItems = this.gridEXPozycje.SelectedItems;
            int iloscZaznaczonych = selectedItems.Count;
            this.StatusBarPozycje.Panels[2].Text = "Zaznaczonych wierszy: " + iloscZaznaczonych.ToString();
            double suma = 0.0;
            foreach (GridEXSelectedItem gridExSelectedItem in selectedItems)
            {
                // Rows whose GetRow is null or whose Position is negative are skipped. A Kwota
                // that cannot be converted, DBNull included, throws inside the try and counts as
                // 0.
                if (gridExSelectedItem.GetRow() != null && gridExSelectedItem.GetRow().Position >= 0)
                {
                    double kwota = 0.0;
                    try
                    {
                        kwota = Convert.ToDouble(gridExSelectedItem.GetRow().Cells["Kwota"].Value);
                    }
                    catch
                    {
                    }
                    suma += kwota;
                }
            }
            // The format keeps at least one integer digit and always two decimals, using the
            // current culture's separators. So 0 shows as 0.00, and 1234567.891 shows as
            // 1,234,567.89 where a comma groups and a dot marks decimals.
            this.StatusBarPozycje.Panels[3].Text = "Suma zaznaczonych: " + suma.ToString("###,###,###,##0.00");
        }

        /// <summary>
        /// Updates only the two selection panels; the total and the buttons are left to the
        /// RowCountChanged handler.
        /// </summary>
        private void gridEXPozycje_SelectionChanged(object sender, EventArgs e)
        {
            GridEXSelectedItemCollection selectedItems = this.gridEXPozycje.SelectedItems;
            this.StatusBarPozycje.Panels[2].Text = "Zaznaczonych wierszy: " + selectedItems.Count.ToString();
            double Suma = 0.0;
            foreach (GridEXSelectedItem gridExSelectedItem in selectedItems)
                Suma += gridExSelectedItem.GetRow().Cells["Kwota"].Value is DBNull ? 0.0 : Convert.ToDouble(gridExSelectedItem.GetRow().Cells["Kwota"].Value);
            this.StatusBarPozycje.Panels[3].Text = "Suma zaznaczonych: " + Suma.ToString("###,###,###,##0.00");
        }

        /// <summary>
        /// Same status bar layout for the packages grid; only cmd_SzczegolyPaczki depends on the
        /// row count here.
        /// </summary>
        private void gridEXPaczki_RowCountChanged(object sender, EventArgs e)
        {
            this.StatusBarPaczki.Panels[1].Text = "Razem wierszy: " + this.gridEXPaczki.RowCount.ToString();
            this.cmd_SzczegolyPaczki.Enabled = this.gridEXPaczki.RowCount > 0;
            GridEXSelectedItemCollection selectedItems = this.gridEXPaczki.SelectedItems;
            int iloscZaznaczonych = selectedItems.Count;
            this.StatusBarPaczki.Panels[2].Text = "Zaznaczonych wierszy: " + iloscZaznaczonych.ToString();
            double suma = 0.0;
            foreach (GridEXSelectedItem gridExSelectedItem in selectedItems)
            {
                try
                {
                    // Every conversion is inside the try, so any amount that fails to convert,
                    // DBNull included, is left out of the sum.
                    suma += Convert.ToDouble(gridExSelectedItem.GetRow().Cells["Kwota"].Value);
                }
                catch
                {
                }
            }
            this.StatusBarPaczki.Panels[3].Text = "Suma zaznaczonych: " + suma.ToString("###,###,###,##0.00");
        }

        /// <summary>
        /// This grid's status bar is shifted one panel left: 0 holds the total, 1 the selected
        /// count and 2 the sum. It also sets cmd_SzczegolyPaczki, the same button
        /// gridEXPaczki_RowCountChanged sets, so whichever of the two grids changed its row count
        /// last decides that button.
        /// </summary>
        private void gridEXPaczkiPozycje_RowCountChanged(object sender, EventArgs e)
        {
            this.StatusBarPaczkiPozycje.Panels[0].Text = "Razem wierszy: " + this.gridEXPaczkiPozycje.RowCount.ToString();
            this.cmd_SzczegolyPaczki.Enabled = this.gridEXPaczkiPozycje.RowCount > 0;
            GridEXSelectedItemCollection selectedItems = this.gridEXPaczkiPozycje.SelectedItems;
            int iloscZaznaczonych = selectedItems.Count;
            this.StatusBarPaczkiPozycje.Panels[1].Text = "Zaznaczonych wierszy: " + iloscZaznaczonych.ToString();
            double suma = 0.0;
            foreach (GridEXSelectedItem gridExSelectedItem in selectedItems)
            {
                // A row counts only if its cell at index 3 is not null. The amount itself is read
                // from Kwota by name, with DBNull taken as 0.
                object obj = gridExSelectedItem.GetRow().Cells[3].Value;
                if (obj != null)
                    suma += gridExSelectedItem.GetRow().Cells["Kwota"].Value is DBNull ? 0.0 : Convert.ToDouble(gridExSelectedItem.GetRow().Cells["Kwota"].Value);
            }
            this.StatusBarPaczkiPozycje.Panels[2].Text = "Suma zaznaczonych: " + suma.ToString("###,###,###,##0.00");
        }

        /// <summary>
        /// Selection counterpart for the package positions grid. It uses panels 1 and 2 and has no
        /// cell 3 check.
        /// </summary>
        private void gridEXPaczkiPozycje_SelectionChanged(object sender, EventArgs e)
        {
            GridEXSelectedItemCollection selectedItems = this.gridEXPaczkiPozycje.SelectedItems;
            this.StatusBarPaczkiPozycje.Panels[1].Text = "Zaznaczonych wierszy: " + selectedItems.Count.ToString();
            double Suma = 0.0;
            foreach (GridEXSelectedItem gridExSelectedItem in selectedItems)
                Suma += gridExSelectedItem.GetRow().Cells["Kwota"].Value is DBNull ? 0.0 : Convert.ToDouble(gridExSelectedItem.GetRow().Cells["Kwota"].Value);
            this.StatusBarPaczkiPozycje.Panels[2].Text = "Suma zaznaczonych: " + Suma.ToString("###,###,###,##0.00");
        }

        /// <summary>
        /// Menu click handler; all the work is in the parameterless method of the same name.
        /// </summary>
        private void okresoweZestawienieWykonanychPrzelewów_Click(object sender, EventArgs e)
        {
            this.okresoweZestawienieWykonanychPrzelewów();
        }

        /// <summary>
        /// The periodic transfer summary is a separate window opened through WelvaNex, so this form
        /// passes it no filter.
        /// </summary>
        private void okresoweZestawienieWykonanychPrzelewów()
        {
            WelvaNex.WywolajOkno(WelvaNex.E_Okna.ZestawieniePrzelewow);
        }
    }
}
