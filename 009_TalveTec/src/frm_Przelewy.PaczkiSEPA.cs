/*
 * Handles part of the transfer form: writing selected transfer packages to disk in SEPA form,
 * printing a list of package positions with their latest white-list check, marking positions as
 * deleted or restored, and several smaller grid and menu handlers. Both save handlers take the
 * same path. They open one SQL connection, record each selected package id in the session temp
 * table #sm, and check the user's rights against the package types reported by dbo._fn_TypPaczki.
 * They then load the bank parameter list from sp_ListaParametrowDoZapisu and pass both the table
 * and the still-open connection to BankOperator.ZapiszPrzelewy. The print handler fills the form
 * fields BitMapList, bmIm, iloscStron, AktualnaStrona and HasMorePage before
 * printDocument1_PrintPage runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Newtonsoft.Json;
using TalveTec.Properties;

namespace TalveTec
{
    public partial class frm_Przelewy : Form
    {
        /// <summary>
        /// Saves the packages selected in gridEXPaczki without asking first. It does nothing when
        /// no row is selected. The user needs either full rights or the package-sending right, and
        /// further rights depending on what the packages contain.
        /// </summary>
        private void mnu_ZapiszZaznaczonePaczkiJakoSEPA_Click(object sender, EventArgs e)
        {
            if (gridEXPaczki.SelectedItems.Count < 1)
                return;
            // Two separate rights are accepted here, and either one is enough. The checks by
            // package content come later, once the types have been read from the database.
            if (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.PełneUprawnienie, DaneUsera.Uprawnienia, false)
                && !WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.WysylaniePaczekPrzelewow,
                    DaneUsera.Uprawnienia, false))
            {
                MessageBox.Show("Brak wystarczających uprawnień", "Zapis paczek przelewów...",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Creating the cursor object with IDC_WAIT happens before any database work.
            // ZerujKursor is called on the exit paths below so the cursor does not stay in its
            // waiting state.
            Kursorek2 mojkursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            // Repaints this form and the control panel window before the blocking database calls,
            // so neither shows stale content while the work runs.
            Refresh();
            WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia).Refresh();

            var zaznaczonopaczek = gridEXPaczki.SelectedItems;

            // Create conection
            System.Data.SqlClient.SqlConnection conn = new SqlConnection(WelvaNex.CurrCnnStr);
            // Local var
            DataSet ds = new DataSet();
            try // Check
            {
                // The same open connection is used for every step down to ZapiszPrzelewy. #sm is a
                // local temp table, so it exists only in this connection's session.
                conn.Open();
                string sqlsm = "create table #sm (id int not null default 0)";
                System.Data.SqlClient.SqlCommand sm = new SqlCommand(sqlsm, conn);
                sm.ExecuteNonQuery();

                object r = null;
                string czypaczkazawieraPozycjeKontrahentow = "";
                string czypaczkazawieraPozycjePracowników = "";
                // Each pass inserts one package id into #sm and reads its type in the same batch.
                // "set nocount on" keeps the insert's row count from being returned ahead of the
                // select, so ExecuteScalar gets the TypPaczki value.
                foreach (GridEXSelectedItem item in zaznaczonopaczek)
                {
                    GridEXRow dr = item.GetRow();
                    Int64 IDPaczki = Convert.ToInt64(dr.Cells["Id"].Value);
                    sm.CommandText = "set nocount on insert into #sm (id ) values (" + IDPaczki.ToString() +
                                     ") select dbo._fn_TypPaczki(" + IDPaczki.ToString() + ") as TypPaczki";
                    r = sm.ExecuteScalar();

                    // The flags are only ever set, never cleared. Across the selection they end up
                    // as the union of types. For example, one "K" package and one "P" package set
                    // both flags, just as a single "M" package does. Any other returned value sets
                    // neither flag. A null result makes r.ToString() throw, and that lands in the
                    // catch below.
                    if (r.ToString() == "M")
                    {
                        czypaczkazawieraPozycjeKontrahentow = "K";
                        czypaczkazawieraPozycjePracowników = "P";
                    }
                    else
                    {
                        if (r.ToString() == "K")
                        {
                            czypaczkazawieraPozycjeKontrahentow = "K";
                        }

                        if (r.ToString() == "P")
                        {
                            czypaczkazawieraPozycjePracowników = "P";
                        }
                    }
                }

                sm.Dispose();
                // Checks are made only for the kinds actually present. A selection with only "P"
                // packages needs no contractor-settlement right.
                if (czypaczkazawieraPozycjeKontrahentow == "K")
                {
                    if (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.RozrachunkiZKontrahentami,
                        DaneUsera.Uprawnienia, false))
                    {
                        mojkursor.ZerujKursor(this);
                        MessageBox.Show(
                            "Brak uprawnienień do zapisu paczek zawierajacych pozycje oparte na rozrachunkach z kontrahentami, operacja nie może być kontynuowana....",
                            "Zapis paczek przelewów...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                if (czypaczkazawieraPozycjePracowników == "P")
                {
                    if (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.RozrachunkiZPracownikami, DaneUsera.Uprawnienia,
                        false))
                    {
                        mojkursor.ZerujKursor(this);
                        MessageBox.Show(
                            "Brak uprawnienień do zapisu paczek zawierajacych pozycje oparte na rozrachunkach z pracownikami (w tym z pobranymi z KiP), operacja nie może być kontynuowana....",
                            "Zapis paczek przelewów...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
            catch
            {
                // Any failure while creating #sm, reading package types or checking rights ends
                // the operation here with a generic save error.
                mojkursor.ZerujKursor(this);
                MessageBox.Show("Zapis paczek nie powiódł się!", "Zapis paczek przelewów...", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }


            try
            {
                // Loads the bank-system parameters into the "Paczki" table of ds. That table is
                // what is handed to ZapiszPrzelewy below.
                string storedprocedure = "sp_ListaParametrowDoZapisu";
                // Create command and set properties
                SqlCommand cmd = new SqlCommand(storedprocedure, conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // Create adapter
                SqlDataAdapter ad = new SqlDataAdapter(cmd);
                // Fill
                ad.Fill(ds, "Paczki");
                ad.Dispose();
                cmd.Dispose();
            }
            catch
            {
                mojkursor.ZerujKursor(this);
                MessageBox.Show("Wykonanie operacji pobrania danych systemów bankowych nie powiodło się!", "Przelewy...",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            BankOperator PrzelewyDoBankow = new BankOperator();
            DataTable dt = ds.Tables["Paczki"];
            // The connection is passed by ref while still open, with #sm holding the selected
            // package ids from this session. It is closed only after the call returns.
            PrzelewyDoBankow.ZapiszPrzelewy(ref dt, ref conn,true);
            PrzelewyDoBankow = null;
            ds.Dispose();
            conn.Close();
            conn.Dispose();

            mojkursor.ZerujKursor(this);
            mojkursor = null;
            // Re-shows whichever panel was last active, Paczki or otherwise Archiwum, so the grid
            // is reloaded after the save.
            if (E_LastPanel == E_Przelacznik.Paczki)
                UstawWidocznyPanel(E_Przelacznik.Paczki);
            else
                UstawWidocznyPanel(E_Przelacznik.Archiwum);
        }

        /// <summary>
        /// Same flow as mnu_ZapiszZaznaczonePaczkiJakoSEPA_Click. The difference is that it first
        /// asks for confirmation that an already-sent transfer should be written to disk again, and
        /// it returns on "No" before any other check.
        /// </summary>
        private void toolStripMenuItem13_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Ten przelew był już wykonywany, czy ponownie zapisać na dysk?", "Zapis paczek przelewów...",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                DialogResult.No)
                return;
            // The confirmation appears even when nothing is selected, because the selection check
            // comes after it.
            if (gridEXPaczki.SelectedItems.Count < 1)
                return;
            if (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.PełneUprawnienie, DaneUsera.Uprawnienia, false)
                && !WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.WysylaniePaczekPrzelewow,
                    DaneUsera.Uprawnienia, false))
            {
                MessageBox.Show("Brak wystarczających uprawnień", "Zapis paczek przelewów...",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Kursorek2 mojkursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            Refresh();
            WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia).Refresh();

            var zaznaczonopaczek = gridEXPaczki.SelectedItems;
            // Create conection
            System.Data.SqlClient.SqlConnection conn = new SqlConnection(WelvaNex.CurrCnnStr);
            // Local var
            DataSet ds = new DataSet();
            try // Check
            {
                conn.Open();
                string sqlsm = "create table #sm (id int not null default 0)";
                System.Data.SqlClient.SqlCommand sm = new SqlCommand(sqlsm, conn);
                sm.ExecuteNonQuery();
                object r = null;
                string czypaczkazawieraPozycjeKontrahentow = "";
                string czypaczkazawieraPozycjePracowników = "";

                foreach (GridEXSelectedItem item in zaznaczonopaczek)
                {
                    GridEXRow dr = item.GetRow();
                    Int64 IDPaczki = Convert.ToInt64(dr.Cells["Id"].Value);
                    // Inserts the id into #sm and reads the package type in one batch, as in the
                    // first save handler. The results drive the contractor and employee rights
                    // checks below.
                    sm.CommandText = "set nocount on insert into #sm (id ) values (" + IDPaczki.ToString() +
                                     ") select dbo._fn_TypPaczki(" + IDPaczki.ToString() + ") as TypPaczki";
                    r = sm.ExecuteScalar();

                    // "M" requires both settlement rights, while "K" and "P" each require one.
                    // Flags accumulate over all selected packages.
                    if (r.ToString() == "M")
                    {
                        czypaczkazawieraPozycjeKontrahentow = "K";
                        czypaczkazawieraPozycjePracowników = "P";
                    }
                    else
                    {
                        if (r.ToString() == "K")
                        {
                            czypaczkazawieraPozycjeKontrahentow = "K";
                        }

                        if (r.ToString() == "P")
                        {
                            czypaczkazawieraPozycjePracowników = "P";
                        }
                    }
                }

                sm.Dispose();
                if (czypaczkazawieraPozycjeKontrahentow == "K")
                {
                    if (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.RozrachunkiZKontrahentami,
                        DaneUsera.Uprawnienia, false))
                    {
                        mojkursor.ZerujKursor(this);
                        MessageBox.Show(
                            "Brak uprawnienień do zapisu paczek zawierajacych pozycje oparte na rozrachunkach z kontrahentami, operacja nie może być kontynuowana....",
                            "Zapis paczek przelewów...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                if (czypaczkazawieraPozycjePracowników == "P")
                {
                    if (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.RozrachunkiZPracownikami, DaneUsera.Uprawnienia,
                        false))
                    {
                        mojkursor.ZerujKursor(this);
                        MessageBox.Show(
                            "Brak uprawnienień do zapisu paczek zawierajacych pozycje oparte na rozrachunkach z pracownikami (w tym z pobranymi z KiP), operacja nie może być kontynuowana....",
                            "Zapis paczek przelewów...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
            catch
            {
                mojkursor.ZerujKursor(this);
                MessageBox.Show("Zapis paczek nie powiódł się!", "Zapis paczek przelewów...", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }
            try
            {
                string storedprocedure = "sp_ListaParametrowDoZapisu";
                // Create command and set properties
                SqlCommand cmd = new SqlCommand(storedprocedure, conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // Create adapter
                SqlDataAdapter ad = new SqlDataAdapter(cmd);
                // Fill
                ad.Fill(ds, "Paczki");
                ad.Dispose();
                cmd.Dispose();
            }
            catch
            {
                mojkursor.ZerujKursor(this);
                MessageBox.Show("Wykonanie operacji pobrania danych systemów bankowych nie powiodło się!", "Przelewy...",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            BankOperator PrzelewyDoBankow = new BankOperator();
            DataTable dt = ds.Tables["Paczki"];
            // Hands over the parameter table and the open connection. #sm is still present because
            // the session has not been closed.
            PrzelewyDoBankow.ZapiszPrzelewy(ref dt, ref conn,true);
            PrzelewyDoBankow = null;
            ds.Dispose();
            conn.Close();
            conn.Dispose();
            mojkursor.ZerujKursor(this);
            mojkursor = null;
            if (E_LastPanel == E_Przelacznik.Paczki)
                UstawWidocznyPanel(E_Przelacznik.Paczki);
            else
                UstawWidocznyPanel(E_Przelacznik.Archiwum);
        }

        /// <summary>
        /// The Delete key on the positions grid runs the same removal as UsunPozycje.
        /// </summary>
        private void gridEXPozycje_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                UsunPozycje();
            }
        }

        /// <summary>
        /// Opens a window listing the members of a grouped (collective) transfer position whose id
        /// is typed in txt_IDPozycje. A non-numeric id does nothing.
        /// </summary>
        private void cmd_Pozycje_Click(object sender, EventArgs e)
        {
            const int VK_SHIFT = 0x10;
            if (!Int64.TryParse(txt_IDPozycje.Text, out long idPozycji))
                return;
            string tekstsql =
                "select IDtransakcjiFK,kwota,Waluta,Szczegol1 +Szczegol2 +Szczegol3+Szczegol4 as Szczegoly, KontoFK from tbl_pozycjeGrupowanie where idPozycji =" +
                idPozycji.ToString();
            // GetKeyState sets the high bit of its short result while the key is down, which makes
            // the value negative. Promoted to long, it is sign-extended, so masking with
            // 0xF0000000 gives a positive result exactly when Shift is held. Holding Shift
            // switches the query to sp_StatusyPozycji for that position.
            short shortKeyState = GetKeyState(VK_SHIFT);
            if ((shortKeyState & 0xF0000000L) > 0)
            {
                tekstsql = "exec sp_StatusyPozycji " + idPozycji.ToString();
            }
            // The window gets a fixed title and a size of 700 by 400, and it runs whichever query
            // was chosen above.
            frm_POZYCJE g = new frm_POZYCJE("Pozycje przelewu zbiorczego", tekstsql, 700, 400);
            g.Show();
        }

        /// <summary>
        /// Opens the file recorded in tbl_paczki.Plik for the double-clicked package. A path
        /// containing ".xml" goes to a browser executable, and anything else goes to a text editor.
        /// </summary>
        private void gridEXPaczki_RowDoubleClick(object sender, RowActionEventArgs e)
        {
            try
            {
                string vpaczka = e.Row.Cells["id"].Text;
                // The package id is read from the "id" cell's text and appended to the query as
                // is.
                string plikPaczki = WelvaNex.DajWartosc("select Plik from tbl_paczki where id = " + vpaczka);
                if (plikPaczki.Contains(".xml"))
                    System.Diagnostics.Process.Start("chrome.exe", plikPaczki);
                else
                    System.Diagnostics.Process.Start("notepad.exe", plikPaczki);
            }
            catch
            {
                // A missing path, or a program that cannot be started, lands here.
                MessageBox.Show("Wystąpił błąd podczas otwierania pliku tekstowego");
            }
        }

        private void uiButton1_Click(object sender, EventArgs e)
        {
            // Opens an in-app browser window on a fixed partner page. It then records one use of
            // the matching module through ModulyUzycie.OdpiszUzycie.
            frm_WebBrowser web = new frm_WebBrowser("Faktoria", "https://faktoria.pl/partner?a_aid=AFFILIATE_ID&a_bid=BANNER_ID");
            web.Show();
            ModulyUzycie.OdpiszUzycie(ModulyUzycie.E_Moduly.Faktoria);
        }

        private void ExBar_ItemClick(object sender, Janus.Windows.ExplorerBar.ItemEventArgs e)
        {
        }

        private void mnu_OperacjeArchiwum_Opening(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// Draws the rows of gridEXPaczkiPozycje onto 700x1000 bitmaps, at most 60 rows per bitmap.
        /// Each finished bitmap is added to BitMapList and the print dialog is then shown. The
        /// drawing of pages on paper happens in printDocument1_PrintPage, which reads the fields
        /// set here.
        /// </summary>
        private void GenerujzestawieniePDF_Click(object sender, EventArgs e)
        {
            try
            {
                Kursorek2 mojkursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
                Janus.Windows.GridEX.GridEXRow[] gridEXRows = gridEXPaczkiPozycje.GetRows();
                Font drukFont = new Font("Times New Roman", 7);
                Font drukFontBold = new Font("Times New Roman", 9, FontStyle.Bold);
                Image bmp = new Bitmap(700, 1000); // tworze obiekt rysujący do rozm arkusza
                Graphics gph = Graphics.FromImage(bmp);
                gph.Clear(Color.White);
                Brush drukBrush = new SolidBrush(Color.Black);
                int licznik = 0, licznik_wspolrzedna_y = 0;
                // These form fields are reset on each run so the page handler starts from page 0.
                // iloscStron counts the pages that will be produced.
                iloscStron = 1;
                HasMorePage = true;
                AktualnaStrona = 0;
                int ilosc_rekordow_do_wydruku = 0;
                // Only the first bitmap gets the title and column headers. Later bitmaps start at
                // y = 0 with data rows only.
                gph.DrawString("Zestawienia przelewów", drukFontBold, drukBrush, 180, licznik_wspolrzedna_y - 20);
                gph.DrawString("Kontrahent", drukFontBold, drukBrush, 0, licznik_wspolrzedna_y + 20);
                gph.DrawString("Kwota", drukFontBold, drukBrush, 100, licznik_wspolrzedna_y + 20);
                gph.DrawString("Status", drukFontBold, drukBrush, 180, licznik_wspolrzedna_y + 20);
                gph.DrawString("Data sprawdzenia", drukFontBold, drukBrush, 280, licznik_wspolrzedna_y + 20);
                gph.DrawString("KluczApi", drukFontBold, drukBrush, 400, licznik_wspolrzedna_y + 20);

                iloscPrzelewow = 0;
                ilosc_rekordow_do_wydruku = gridEXRows.Length;

                foreach (GridEXRow dr in gridEXRows)
                {
                    // idpaczki is taken from each row in turn. The total printed at a page break
                    // therefore uses the package of the last row on that page.
                    var idpaczki = WelvaNex.DajWartosc("select IdPaczki from tbl_PaczkiPozycje where IdPozycji = " + dr.Cells["id"].Text);
                    // Only the most recent white-list check for the position, by DataSprawdzenia,
                    // is shown. With no check on record, the Status, Data sprawdzenia and KluczApi
                    // columns stay blank for that row.
                    var tabelaBialejListy =
                        WelvaNex.DajTabele("select top 1 * from tbl_BialaListaPodatnikow where idpozycji = " +
                                           dr.Cells["id"].Text + " order by datasprawdzenia desc", "tbl_bialalista");

                    // The contractor name is cut to 17 characters so it fits before the Kwota
                    // column at x = 100.
                    gph.DrawString(BankOperator.MySubstring(dr.Cells["kontrahent"].Text, 0, 17), drukFont, drukBrush,
                        0, licznik_wspolrzedna_y + 65);
                    gph.DrawString(dr.Cells["kwota"].Text + " " + dr.Cells["waluta"].Text,
                        drukFont, drukBrush, 100, licznik_wspolrzedna_y + 65);
                    if (tabelaBialejListy.Rows.Count > 0)
                    {
                        gph.DrawString(tabelaBialejListy.Rows[0]["Response"].ToString(), drukFont, drukBrush, 180,
                            licznik_wspolrzedna_y + 65);
                        gph.DrawString(tabelaBialejListy.Rows[0]["DataSprawdzenia"].ToString(), drukFont, drukBrush,
                            280, licznik_wspolrzedna_y + 65);
                        gph.DrawString(tabelaBialejListy.Rows[0]["KluczApi"].ToString(), drukFont, drukBrush,
                            400, licznik_wspolrzedna_y + 65);
                    }

                    // Each row moves down 10 pixels from a base of 65. On a page of 60 rows, the
                    // last row is drawn at y = 65 + 590 = 655 and the total at 600 + 100 = 700.
                    licznik_wspolrzedna_y += 10;
                    licznik++;
                    iloscPrzelewow++;
                    // Page counting: with 130 rows, rows 61 and 121 each push iloscPrzelewow past
                    // 60. It is reset to 1 and iloscStron ends at 3, matching the three bitmaps
                    // flushed after rows 60, 120 and 130.
                    if (iloscPrzelewow > 60)
                    {
                        iloscPrzelewow = 1;
                        iloscStron++;
                        AktualnaStrona++;
                    }

                    gph.Save();
                    // A page is closed every 60 rows and after the last row. The last row always
                    // triggers a flush, so the final partial page is never left out of BitMapList.
                    if ((licznik % 60) == 0 || ilosc_rekordow_do_wydruku == licznik)
                    {
                        var zapytaniekwota =
                            "select round(sum(kwota),2) from tbl_pozycje where id in(select idpozycji from tbl_paczkipozycje where idpaczki = " +
                            idpaczki + ")";
                        // The total is summed in SQL from all positions of the package and then
                        // rounded again in .NET to 2 places before printing.
                        decimal kwota = Convert.ToDecimal(WelvaNex.DajWartosc(zapytaniekwota));
                        kwota = Math.Round(kwota, 2);
                        gph.DrawString("Całkowita kwota: " + kwota.ToString(), drukFont, drukBrush, 400,
                            licznik_wspolrzedna_y + 100);
                        // A clone is stored so that disposing bmp and its Graphics right after
                        // does not affect the stored page. A fresh white bitmap and brush then
                        // start the next page at y = 0.
                        BitMapList.Add((Bitmap)bmp.Clone());
                        bmp.Dispose();
                        gph.Dispose();
                        bmp = new Bitmap(700, 1000); // tworze obiekt rysujący do rozm arkusza
                        gph = Graphics.FromImage(bmp);
                        gph.Clear(Color.White);
                        drukBrush = new SolidBrush(Color.Black);
                        licznik_wspolrzedna_y = 0;
                    }
                }

                // Resets the page index back to 0 after the counting done in the loop, ready for
                // printing.
                AktualnaStrona = 0;
                drukBrush.Dispose();
                gph.Dispose();
                // When there were rows, bmp is now the blank bitmap created by the last flush.
                // With no rows it is the header-only bitmap, which was never added to BitMapList.
                bmIm = bmp;

                System.Drawing.Printing.PrintDocument printDocument1 = new System.Drawing.Printing.PrintDocument();
                printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
                printDocument1.DefaultPageSettings.Landscape = true;
                PrintDialog pd = new PrintDialog();
                // Cancelling the dialog empties BitMapList so pages from this run are not carried
                // into the next one.
                if (pd.ShowDialog() != DialogResult.OK)
                {
                    BitMapList.Clear();
                    return;
                }
                printDocument1.PrinterSettings = pd.PrinterSettings;
                printDocument1.Print();
            }
            catch (Exception ex)
            {
                // Any failure in drawing, queries or printing is reported with the exception text.
                MessageBox.Show("Błąd podczas generowania listy przelewów \n" + ex.Message);
            }
        }

        private void gridEXPaczkiPozycje_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Marks the first selected position of the package as removed, together with a reason
        /// typed by the user. It throws if nothing is selected, because SelectedItems[0] is read at
        /// once.
        /// </summary>
        private void usunToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int x = gridEXPaczkiPozycje.SelectedItems[0].Position;
            string idpozycji = gridEXPaczkiPozycje.GetRow(x).Cells[0].Text;
            frm_WPISZ_TEXT NAPISOK = new frm_WPISZ_TEXT("Usuwanie pozycji z paczki...", "Podaj przyczynę usunięcia", "",
                false);
            NAPISOK.ShowDialog();
            // Only an "OK" result from the dialog continues. Any other value leaves the position
            // unchanged.
            if (NAPISOK.Kliknieto != "OK")
                return;
            string TXT_WPISANY = NAPISOK.TextWpisany;
            // Sets bit 2048 of status and leaves the other bits alone. For example, 5 - (5 & 2048)
            // + 2048 = 2053, and 2053 - 2048 + 2048 = 2053, so repeating the action changes
            // nothing. Quotes in the reason are doubled so it stays one SQL string literal, and a
            // null reason becomes empty.
            WelvaNex.DajWartosc("Update tbl_Pozycje set status = status - (status & 2048) + 2048, przyczynaUsuniecia = '" +
                                (TXT_WPISANY ?? "").Replace("'", "''") + "', usunal = " + DaneUsera.Id + " where id = " + idpozycji);
            // Updates the grid row directly instead of reloading: the row is struck through, while
            // the reason cell is shown in red without strikeout.
            gridEXPaczkiPozycje.GetRow(x).RowStyle = new GridEXFormatStyle();
            gridEXPaczkiPozycje.GetRow(x).RowStyle.FontStrikeout = Janus.Windows.GridEX.TriState.True;
            gridEXPaczkiPozycje.GetRow(x).Cells["PrzyczynaUsuniecia"].FormatStyle = new GridEXFormatStyle();
            gridEXPaczkiPozycje.GetRow(x).Cells["PrzyczynaUsuniecia"].FormatStyle.ForeColor = Color.Red;
            gridEXPaczkiPozycje.GetRow(x).Cells["PrzyczynaUsuniecia"].FormatStyle.FontStrikeout =
                Janus.Windows.GridEX.TriState.False;
            gridEXPaczkiPozycje.GetRow(x).Cells["PrzyczynaUsuniecia"].Text = TXT_WPISANY;
        }

        /// <summary>
        /// Reverses the removal for the first selected position. It clears bit 2048 of status and
        /// empties the reason, for example 2053 - 2048 = 2053 with the bit gone, giving 5, while a
        /// status without the bit is unchanged.
        /// </summary>
        private void przywrocToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int x = gridEXPaczkiPozycje.SelectedItems[0].Position;
            string idpozycji = gridEXPaczkiPozycje.GetRow(x).Cells[0].Text;
            WelvaNex.DajWartosc("Update tbl_Pozycje set status = status - (status & 2048), przyczynaUsuniecia = ''  where id = " +
                                idpozycji);
            // Removes the strikeout and red reason in place so the grid matches the database
            // without a reload.
            gridEXPaczkiPozycje.GetRow(x).RowStyle = new GridEXFormatStyle();
            gridEXPaczkiPozycje.GetRow(x).RowStyle.FontStrikeout = Janus.Windows.GridEX.TriState.False;
            gridEXPaczkiPozycje.GetRow(x).Cells["PrzyczynaUsuniecia"].FormatStyle = new GridEXFormatStyle();
            gridEXPaczkiPozycje.GetRow(x).Cells["PrzyczynaUsuniecia"].FormatStyle.ForeColor = Color.Black;
            gridEXPaczkiPozycje.GetRow(x).Cells["PrzyczynaUsuniecia"].FormatStyle.FontStrikeout =
                Janus.Windows.GridEX.TriState.False;
            gridEXPaczkiPozycje.GetRow(x).Cells["PrzyczynaUsuniecia"].Text = "";
        }

        /// <summary>
        /// Shows the logins of the users who created, modified, sent and removed the first selected
        /// position. Each is fetched by its own query that looks up tbl_Uzytkownicy by the user id
        /// stored in that column.
        /// </summary>
        private void szczegolyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int x = gridEXPaczkiPozycje.SelectedItems[0].Position;
            string idpozycji = gridEXPaczkiPozycje.GetRow(x).Cells[0].Text;
            string util = WelvaNex.DajWartosc(@"select(select login from tbl_Uzytkownicy where id = utworzyl) from tbl_pozycje where id =" +
                                              idpozycji);
            string modyf = WelvaNex.DajWartosc(
                @"select(select login from tbl_Uzytkownicy where id = Modyfikowal) from tbl_pozycje where id =" + idpozycji);
            string ws = WelvaNex.DajWartosc(@"select(select login from tbl_Uzytkownicy where id = Wyslal) from tbl_pozycje where id =" +
                                            idpozycji);
            string rus = WelvaNex.DajWartosc(
                @"select(select login from tbl_Uzytkownicy where id = Usunal) from tbl_pozycje where id =" + idpozycji);
            List<string> oknoDanychPozycji = new List<string>();
            oknoDanychPozycji.Add("Utworzył:" + util);
            oknoDanychPozycji.Add("Modyfikowal:" + modyf);
            oknoDanychPozycji.Add("Wysłał:" + ws);
            oknoDanychPozycji.Add("Usunął:" + rus);
            frm_LISTA c = new frm_LISTA("Dane pozycji", oknoDanychPozycji);
            c.ShowDialog();
        }

        /// <summary>
        /// Any edit of the beneficiary account re-evaluates whether the save button may be enabled.
        /// </summary>
        private void txt_KontoBenEdit_TextChanged(object sender, EventArgs e)
        {
            OdblokowaniePrzyciskuZapisz(sender,e);
        }

        /// <summary>
        /// Refills the account drop-down every time it opens. It fills only when an FK database
        /// connection string is set and Lab_SlownikFK is "K" in any case, and otherwise the list
        /// stays empty.
        /// </summary>
        private void txt_KontoBenEdit_DropDown(object sender, EventArgs e)
        {
            txt_KontoBenEdit.Items.Clear();
            if (!String.IsNullOrEmpty(WelvaNex.BazaFKCnnStr) && Lab_SlownikFK.Text.ToUpper() == "K")
            {
                // Gathers the bank accounts of the contractor whose position in
                // fk.fk_kontrahenci_tmp equals Lab_IDFK. The query joins through the contractor's
                // banking info and is ordered by account id, which fixes the order of the list.
                string ttk1 = "select a.Id, a.BankName as Symbol, a.AccountNo as Numer, a.SWIFT_BIC as SWIFT " +
                    "from SSCommon.staccounts a " +
                    "inner join SSCommon.STContractors c on a.BankingInfosGuid=c.BankingInfoGuid " +
                    "inner join fk.fk_kontrahenci_tmp k on k.Id=c.Id " +
                    "where k.Pozycja=" + Lab_IDFK.Text + " order by a.id";
                var dtRachunki = WelvaNex.DajTabele(ttk1, "RachunkiKH", WelvaNex.BazaFKCnnStr);
                foreach (DataRow dr in dtRachunki.Rows)
                {
                    // Spaces are stripped so the numbers appear as continuous digits in the list.
                    txt_KontoBenEdit.Items.Add(dr["Numer"].ToString().Replace(" ",""));
                }

            }
            else
            {
                txt_KontoBenEdit.Items.Clear();
            }

        }

        private void frm_Przelewy_Shown(object sender, EventArgs e)
        {
        }

        private void zaczytajDaneZSymfoniiPłaceToolStripMenuItem_MouseHover(object sender, EventArgs e)
        {
            // The tooltip shows the current value of WelvaNex.PlikiKP. It is read on each hover,
            // so a change to that value appears the next time the pointer rests on the item.
            zaczytajDaneZSymfoniiPłaceToolStripMenuItem.AutoToolTip = true;
            zaczytajDaneZSymfoniiPłaceToolStripMenuItem.ToolTipText = WelvaNex.PlikiKP;
        }

        /// <summary>
        /// Runs a white-list check for each position selected in gridEXPozycje, using its
        /// contractor name, NIP, the account stored in tbl_pozycje and the current time.
        /// </summary>
        private void cmd_BialaLista_Click(object sender, EventArgs e)
        {
            //pozycje
            var vpozycja = gridEXPozycje.SelectedItems;
            foreach (GridEXSelectedItem item in vpozycja)
            {
                GridEXRow dr = item.GetRow();
                string idpozycji=dr.Cells["ID"].Value.ToString();
                string kh = dr.Cells["Kontrahent"].Value.ToString();
                // NIP may be empty in the grid, so a null value is passed on as null instead of
                // throwing.
                string nip = dr.Cells["NIP"].Value?.ToString();
                string konto = WelvaNex.DajWartosc("select kontokontrahent from tbl_pozycje where id =  " + idpozycji);
                BialaLista.Check_RACHUNEK(kh, nip, konto, DateTime.Now, idpozycji);
            }
            // After the checks, reruns the positions tree with a node tagged "APZ" so the
            // displayed positions are reloaded.
            TreeNode tn = new TreeNode("APZ");
            tn.Tag = "APZ";
            DrzewkoPozycjeRun(tn);
        }

        /// <summary>
        /// Removes this form from WelvaNex's window registry via UsunOkno. This happens even when
        /// disposing is false, while the designer components are released only when disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            WelvaNex.UsunOkno(WelvaNex.E_Okna.Przelewy);
            base.Dispose(disposing);
        }
    }
}
