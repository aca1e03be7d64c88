/*
 * Builds the SQL that lists transactions for the collection screen, runs the searches chosen from
 * the search tree, and handles the actions taken on the rows found. Each tree node is dispatched
 * by its Tag in DrzewkoWindykacjeRun. Most nodes open a criteria dialog that is given one of the
 * Find... methods as a delegate; that method writes a filtered query into the shared sSqlDane
 * field through WpiszTransakcjeFKF. PobierzDanePozycji runs only if the dialog is not cancelled.
 * Row actions collect the selected Ids into a comma-separated string and put it in
 * WelvaNex.ParametrArray before WelvaNex.WywolajOkno opens the target window. The callbacks passed
 * along with it (DelegataDoDzialn, ZmienZnacznik, DelegataDoOdsetek) refresh this form afterwards.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace TalveTec
{
    public partial class frm_Windykacja : System.Windows.Forms.Form
    {
        #region Procedury i fnkcje obsługi drzewa searcha

        /// <summary>
        /// 2009-10-04
        /// Pozycjonuje grida w pozycji wskazanej przez ID paczki.
        /// </summary>
        private void ZaznaczPaczke(long i_IDPaczki, long i_IDPozycji)
        {
            // Moves the main grid to the row whose Id equals the package id, then repeats the same
            // lookup on the actions grid for the position id; both ids are cast to int before the
            // search.
            GridEXColumn eCol = gridEXWindykacja.RootTable.Columns["Id"];
            gridEXWindykacja.Find(eCol, ConditionOperator.Equal, (int)i_IDPaczki, -1, 1);
        
            eCol = gridEXAkcje.RootTable.Columns["Id"];
            gridEXAkcje.Find(eCol, ConditionOperator.Equal, (int)i_IDPozycji, -1, 1);

        }
        
        /// <summary>
        /// Delegata zwracająca dane, z obsługą przedziału data-data
        /// </summary>
        private void FindWindykacjeDatyT(DateTime DTO, DateTime DTD)
        {
            // Filters on the due date (Termin). The lower bound is the start day at midnight and
            // the upper bound is the end day at 00:01:01, both written as yyyy-MM-dd text and read
            // back with style 120. The archive flag is false, so only unsettled rows are kept.
            sSqlDane = WpiszTransakcjeFKF(" and t.Termin between convert(smalldatetime, '" + DTO.ToString("yyyy-MM-dd") + " 00:00:00',120) and convert(smalldatetime, '" + DTD.ToString("yyyy-MM-dd") + " 00:01:01',120)",false);
        }
        //DWS
        private void FindWindykacjeDatyW(DateTime DTO, DateTime DTD)
        {
            // Same range filter as the due-date search, but on the document date t.Data; the DWS
            // tree node uses it.
            sSqlDane = WpiszTransakcjeFKF(" and t.Data between convert(smalldatetime, '" + DTO.ToString("yyyy-MM-dd") + " 00:00:00',120) and convert(smalldatetime, '" + DTD.ToString("yyyy-MM-dd") + " 00:01:01',120)",false );
        }

        /// <summary>
        /// Delegata zwracająca dane z obsługą przedziału kwot
        /// </summary>
        private void FindWindykacjeKwoty(double fOd, double fDo)
        {
            // Compares the same signed expression the list shows as Kwota. It uses Kwota_w when
            // Waluta is set and Kwota otherwise; strona 0 ends up positive and strona 1 negative.
            // Example: strona 1 with Kwota 100 gives -100, which falls outside a range of 0 to
            // 500. Bounds are formatted with two decimals and any comma is replaced by a dot, so
            // 1234,5 becomes 1234.50 in the SQL.
            sSqlDane = WpiszTransakcjeFKF(" and ((-1.0) * case t.strona when 0 then (case when t.Waluta is null then t.Kwota else t.Kwota_w end)*(-1) when 1 then (case when t.Waluta is null then t.Kwota else t.Kwota_w end) end) between " + fOd.ToString("######0.00").Replace(",", ".") + "  and  " + fDo.ToString("######0.00").Replace(",","."),false );
        }

        /// <summary>
        /// Wyszuwanie pozycji według tekstu
        /// </summary>
        private void FindWindykacjeTekst(string sSql, string sKolumna, bool bExact)
        {
            // Prefix match on dSymbol: single quotes are doubled and % is appended, so "FV/1"
            // matches every symbol that starts with it. A null text becomes empty and matches all
            // symbols.
            sSqlDane = WpiszTransakcjeFKF(" and t.dSymbol like '" + (sSql ?? "").Replace("'", "''") + "%'",false);
        }

        /// <summary>
        /// Used by the complex search dialog, which supplies the whole where fragment itself. When
        /// bArchiwim is true, settled rows are not excluded.
        /// </summary>
        private void FindWindykacjeTekstII(string sSql, bool bArchiwim)
        {
            sSqlDane = WpiszTransakcjeFKF(sSql, bArchiwim);
        }

        #endregion

        #region Pozostałe procedury obsługi
        /// <summary>
        /// Rozwijanie i zwijanie dolnego panelu - szczegółów paczki
        /// </summary>
        private void cmd_UpDownPaczki_Click(object sender, System.EventArgs e)
        {
            // Toggles the details panel; the button's image index then follows the new collapsed
            // state.
            SplitContainerDanePaczki.Panel2Collapsed = !SplitContainerDanePaczki.Panel2Collapsed;
            if (SplitContainerDanePaczki.Panel2Collapsed)
                cmd_UpDownPaczki.ImageIndex = 10;
            else
                cmd_UpDownPaczki.ImageIndex = 9;
        }

        /// <summary>
        /// Wywołanie menu w obszarze nad szczegółami paczki
        /// </summary>
        private void cmd_OperacjePaczki_Click(object sender, System.EventArgs e)
        {
            // Places the menu just below the button's left edge, in the coordinates of the
            // button's parent.
            System.Drawing.Point eP = new Point(cmd_OperacjePaczki.Location.X, cmd_OperacjePaczki.Location.Y + cmd_OperacjePaczki.Size.Height);
            mnu_Operacje.Show(cmd_OperacjePaczki.Parent, eP);
        }

        /// <summary>
        /// Returns the full list query: "set dateformat ymd", then the select, with baza = 2 and a
        /// positive kontrahentid always required. After these come the caller's fragment, the
        /// allowed document types and the side filter. Fragments must begin with " and" because
        /// they are appended straight after the fixed condition. Callers store the result in
        /// sSqlDane.
        /// </summary>
        private string WpiszTransakcjeFKF(string sWhereString, bool bZArchiwum)
        {
            string sTypyDok = DaneUsera.DostepneTypyDokumentow;
            string sTypyDokSql = "";
            // Turns the user's document type list into an IN list. Example: "FV, KP;KW" becomes
            // "FV',' KP','KW", then loses its spaces, giving in ('FV','KP','KW'). An empty setting
            // adds no restriction.
            if (sTypyDok != "") 
                sTypyDokSql=" and t.dSkrot in ('" + sTypyDok.Replace(",", "','").Replace(";", "','").Replace(" ", "") + "')";

            string sSql = "set dateformat ymd ";
            string sFK = "";
            // From integration version 770 up, tables are qualified with the FK. schema; below
            // that they are left unqualified.
            if (Integracja.ItgWersja >= 770)
                sFK = "FK.";

            // Without the archive flag only unsettled transactions (rozliczona = 0) are listed.
            if (!bZArchiwum) sWhereString += " and  t.rozliczona=0 ";
            // The email column starts as the contractor's own address followed by ';', or empty
            // when there is none.
            string email = "case when len (k.email) >0 then k.email + ';' else '' end";
            if (Statusy_Ustawienia.SprawdzStatus(Statusy_Ustawienia.e_Ustawienia.Email_z_Wymiaru))
            {
                // When the setting is on, the configured source is read. A "WYMIAR:" value names a
                // classification column in c with a CDIM_ prefix, so "WYMIAR:Email" becomes
                // [CDIM_Email]. A "POLE:" value names a column of kt. Each non-empty value found
                // is appended with its own ';'.
                string email_kh = WelvaNex.DajWartosc("Select Email_z_Wymiaru_Kh from tbl_ustawienia");
                if (email_kh.Contains("WYMIAR:")) {
                    email_kh = "CDIM_" + email_kh.Replace("WYMIAR:", "");
                    // The name is bracket-quoted by NazwaKolumnySql before it is spliced into the
                    // expression.
                    string kolumnaC = NazwaKolumnySql(email_kh);
                    email = email + "+  case when len(isnull(c." + kolumnaC + ",'')) >0 then  (isnull(c." + kolumnaC + ",'') +';')  else '' end";
                }
                   
                if (email_kh.Contains("POLE:")) {
                    email_kh = email_kh.Replace("POLE:", "");
                    string kolumnaKt = NazwaKolumnySql(email_kh);
                    email = email + "+  case when len(isnull(kt." + kolumnaKt + ",'')) >0 then  (isnull(kt." + kolumnaKt + ",'') +';')  else '' end";
                }
                                
            }

            email = email.Replace(";;", "").Replace(";;", "").Replace(";;", "").Replace(";;", "");

            string filtrSymbol = "";

            // The side filter follows the combo text exactly. "Wszystkie" allows strona 0 or 1,
            // and the other two texts pick one side. Any other text adds no side filter.
            if (cmb_Rodzaj.Text == "Wszystkie")
            {
                filtrSymbol = " and (t.strona = 0 or t.strona = 1)  ";
            }
            if (cmb_Rodzaj.Text == "Należności")
            {
                 filtrSymbol = " and t.strona = 0 ";
            }
            if (cmb_Rodzaj.Text == "Zobowiązania")
            {
                filtrSymbol = " and t.strona = 1 ";
            }

            // Stan is N or Z for strona 0 or 1, followed by R (settled), B (no due date), T (due
            // after today) or P (due today or earlier). Dates are compared as yyyy-mm-dd text, so
            // the time of day is ignored. DoRozl is forced to 0 for settled rows. Nr is prefixed
            // by baza, and dni counts the days since the due date. Upomnienie, Nota and Emaile are
            // returned as constant 0 ints.
            sSql = sSql + @"select  
case when t.strona=0 and t.rozliczona=1 then 'N R' when t.strona=0 and isnull(t.termin,'')='' then 'N B' when t.strona=0 and convert(varchar(10),t.termin,120)>convert(varchar(10),getdate(),120) then 'N T' when t.strona=0 and convert(varchar(10),t.termin,120)<=convert(varchar(10),getdate(),120) then 'N P' when t.strona=1 and t.rozliczona=1 then 'Z R' when t.strona=1 and isnull(t.termin,'')='' then 'Z B' when t.strona=1 and convert(varchar(10),t.termin,120)>convert(varchar(10),getdate(),120) then 'Z T' when t.strona=1 and convert(varchar(10),t.termin,120)<=convert(varchar(10),getdate(),120) then 'Z P' end as Stan,    cast(0 as int) as Upomnienie, 
   cast(0 as int) as Nota, 
   cast(0 as int) as Emaile, 
   t.Id, 
   t.DokRok, 
   isnull(t.DokId,0) dokid, 
   isnull(r.IdDlaRozliczen,0) iddlarozliczen, 
   t.Termin, 
   k.skrot as Kontrahent, 
" + email + @" as email, 
   k.www as www, 
   t.dSymbol as Faktura, 
   t.dSkrot + ' ' + convert(varchar(max),dNumer) as FakturaEw, 
   t.Synt as Konto, 
   t.Data as DataDok, 
t.pozycja as idSlownika, isnull(d.tresc,'') as opis, (select opisZapisu from fk.fk_rozdata where id =r.id)  as opiszapisu, case t.baza when 1 then 'P ' when 2 then 'K ' when 4 then 'U ' else '' end + convert(varchar(10),t.pozycja) as Nr,    (-1.0) * case t.strona when 0 then (case when t.Waluta is null then t.Kwota else t.Kwota_w end)*(-1) when 1 then (case when t.Waluta is null then t.Kwota else t.Kwota_w end) end as Kwota, 
   case when t.rozliczona = 1 then 0 else -1.0 end  * case t.strona when 0 then (case when t.Waluta is null then t.DoRozlzl else t.DoRozlWal end)*(-1) when 1 then (case when t.Waluta is null then t.DoRozlZl else t.DoRozlWal end) end as DoRozl, 
   isnull(t.Waluta,'PLN') as Waluta, 
   DATEDIFF(day, t.Termin, getdate()) as dni, 
   case t.TypOdsetek when 0 then 'Brak' when 2 then 'Dzienne' else 'Ustawowe' end as TypOdsetek, 
   isnull(t.Znacznik,0) as Znacznik, 
   isnull(d.Znacznik,0) as ZnacznikD 
from 
    " + sFK + @"fk_transakcje t(nolock) 
   inner join " + sFK + @"rozrachunki r(nolock) on t.id=r.id 
      left join " + sFK + @"fk_kontrahenci k(nolock) on t.pozycja=k.pozycja and t.baza=2 
           left join " + sFK + @"fk_pracownicy p(nolock) on t.pozycja=p.pozycja and t.baza=1 
               left join " + sFK + @"fk_urzad_sk u(nolock) on t.pozycja=u.pozycja and t.baza=4  
                  left join " + sFK + @"dokumenty d(nolock) on r.dokId = d.id and r.dokRok = d.rokId  
                     left join SSCommon.ContractorClassification c on k.id = c.ElementId and t.baza = 2 
                       left join FK.fk_kontrahenci_tmp kt(nolock) on t.pozycja = kt.pozycja and t.baza = 2 
Where t.baza = 2 and 
 isnull(t.kontrahentid, 0) > 0 " + sWhereString + "  " + sTypyDokSql + "  " + filtrSymbol;

            // Every built query is written to the log before it is returned.
            log.Log(sSql, "", "", "WpiszTransakcjeFKF");
            return sSql;
        }

        private static string NazwaKolumnySql(string sNazwa)
        {
            // Trims the name, doubles any ] and wraps it in brackets, so "Email]x" becomes
            // [Email]]x]; null gives [].
            return "[" + (sNazwa ?? "").Trim().Replace("]", "]]") + "]";
        }

        private void DrzewkoWindykacja_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Clearing the selection after the search lets a later click on the same node select
            // it again and raise AfterSelect again.
            DrzewkoWindykacjeRun(e.Node);
            DrzewkoWyszukiwania.SelectedNode = null;
        }

        private void DrzewkoWindykacja_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A mouse click reruns the search only when the clicked node is already the selected
            // one.
            if (DrzewkoWyszukiwania.SelectedNode == null) return;
            if (!DrzewkoWyszukiwania.SelectedNode.Equals(e.Node)) return;
            DrzewkoWindykacjeRun(e.Node);
        }

        private void DrzewkoWindykacjeRun(TreeNode eNode)
        {
            // Defaults to dbo. here; only the contractor lookup in the DLZ branch uses this
            // prefix.
            string sFK = "dbo.";
            if (Integracja.ItgWersja >= 770)
                sFK = "FK.";

            if (eNode == null) return;
            if (eNode.Tag == null) return;

            // Needs no dialog: it lists unsettled transactions whose due day is today or earlier.
            if (eNode.Tag.ToString() == "TPT")     //Terminy płatności w terminie
            {
                Kursorek2 eKursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
                sSqlDane = WpiszTransakcjeFKF(" and convert(varchar(10),t.termin,120)<=convert(varchar(10),getdate(),120) ", false);
                PobierzDanePozycji();
                eKursor.ZerujKursor(this); eKursor = null;
            }
            
            // The cursor is reset before the dialog opens and set to wait again only while
            // loading. The dialog receives FindWindykacjeDatyT, which writes sSqlDane; loading
            // happens only if the dialog does not return Cancel.
            if (eNode.Tag.ToString() == "TPL")     //Termiony płatności do daty
            { 
                Kursorek2 eKursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
                FindPrzedzialDatDelegate Delegata = new FindPrzedzialDatDelegate(FindWindykacjeDatyT);
                frm_WyszukiwaniePrzedzialDat eForm = new frm_WyszukiwaniePrzedzialDat(Delegata, frm_WyszukiwaniePrzedzialDat.E_RodzajDat.PrzedzialDat);
                eKursor.ZerujKursor(this);
                if (eForm.ShowDialog() != DialogResult.Cancel)
                {
                    eKursor.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);
                    PobierzDanePozycji();
                    eKursor.ZerujKursor(this);
                }
                eForm.Dispose();
                eKursor = null; Delegata = null; eForm = null;
            }

            // Same flow as the due-date range, but with FindWindykacjeDatyW, which filters on the
            // document date.
            if (eNode.Tag.ToString() == "DWS")     //Daty wygenrowania
            {
                Kursorek2 eKursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
                FindPrzedzialDatDelegate Delegata = new FindPrzedzialDatDelegate(FindWindykacjeDatyW);
                frm_WyszukiwaniePrzedzialDat eForm = new frm_WyszukiwaniePrzedzialDat(Delegata, frm_WyszukiwaniePrzedzialDat.E_RodzajDat.PrzedzialDat);
                eKursor.ZerujKursor(this);
                if (eForm.ShowDialog() != DialogResult.Cancel)
                {
                    eKursor.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);
                    PobierzDanePozycji();
                    eKursor.ZerujKursor(this);
                }
                eForm.Dispose();
                eKursor = null; Delegata = null; eForm = null;
            }

            // Same flow, with a text dialog for a document number prefix.
            if (eNode.Tag.ToString() == "NFR")     //Numery dokumentów
            {
                Kursorek2 eKursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
                FindTextDelegate Delegata = new FindTextDelegate(FindWindykacjeTekst);
                frm_WyszukiwanieText eForm = new frm_WyszukiwanieText(Delegata, "", "Numer dokumentu");
                eKursor.ZerujKursor(this);
                if (eForm.ShowDialog() != DialogResult.Cancel)
                {
                    eKursor.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);
                    PobierzDanePozycji();
                    eKursor.ZerujKursor(this);
                }
                eForm.Dispose();
                eKursor = null; Delegata = null; eForm = null;
            }

            if (eNode.Tag.ToString() == "DLZ")      //Wyszukiwanie po zakresie dat w module LZ wg daty lub uwagi
            {
                // Requires either full rights or dictionary-data rights. Otherwise it shows an
                // error and returns before the list panel is switched.
                if ((!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.PełneUprawnienie, DaneUsera.Uprawnienia, false)) && (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.DaneSlownikowe, DaneUsera.Uprawnienia, false)))
                {
                    MessageBox.Show("Brak wystarczających uprawnień", "Wyszukiwanie rozrachunków...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return; 
                }

                // Opens the contractor picker with WpiszDaneBeneficjenta as its callback. Cancel,
                // or an IdSlownika of -1 afterwards, ends the search without switching panels.
                SlownikDelegate Delegata = new SlownikDelegate(WpiszDaneBeneficjenta);
                //Opcja do łatwego przepinania na kontrahentów
                frm_Kontrahenci eForm = new frm_Kontrahenci(new object[]{true, 0, Delegata, string.Empty, false, true});
                if (eForm.ShowDialog() == DialogResult.Cancel) return;

                if (IdSlownika == -1) return;
                // Below integration version 600 this branch finds nothing.
                if (Integracja.ItgWersja >= 600)
                {
                    if (!string.IsNullOrEmpty(WelvaNex.sDsKh))     //w zmiennej może być string na postć "id,id,id" dlatego powinien znaleźć wszystkie rozrachunki a nie tylko jeden rozrachunek
                    {
                        // The id list is placed unchanged into an IN on t.pozycja.
                        sSqlDane = WpiszTransakcjeFKF(" and t.pozycja in (" + WelvaNex.sDsKh + ")", false);
                        PobierzDanePozycji();
                    }
                    else
                    {
                        // Maps the chosen pozycja to the contractor id with a scalar query and
                        // overwrites IdSlownika with it. If no row comes back, Convert.ToInt32 of
                        // null gives 0, so the filter becomes k.id = 0.
                        SqlConnection ConnectionSap = new SqlConnection(WelvaNex.BazaFKCnnStr);
                        ConnectionSap.Open();
                        SqlCommand comSap = new SqlCommand("select id from " + sFK + "fk_kontrahenci where pozycja = " + Convert.ToString(IdSlownika), ConnectionSap);
                        IdSlownika = Convert.ToInt32(comSap.ExecuteScalar());
                        ConnectionSap.Close(); ConnectionSap.Dispose(); comSap.Dispose();
                        sSqlDane = WpiszTransakcjeFKF(" and k.id = " + Convert.ToString(IdSlownika), false);
                        PobierzDanePozycji();
                    }
                }
            }

            // Same dialog flow, with an amount-range dialog driving FindWindykacjeKwoty.
            if (eNode.Tag.ToString() == "WWR")  //wyszukiwanie wg przedziału wartości rozrachunków
            {
                Kursorek2 eKursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
                FindPrzedzialKwotDelegate Delegata = new FindPrzedzialKwotDelegate(FindWindykacjeKwoty);
                frm_WyszukiwaniePrzedzialKwot eForm = new frm_WyszukiwaniePrzedzialKwot(Delegata);
                eKursor.ZerujKursor(this);
                if (eForm.ShowDialog() != DialogResult.Cancel)
                {
                    eKursor.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);
                    PobierzDanePozycji();
                    eKursor.ZerujKursor(this);
                }
                eForm.Dispose();
                eKursor = null; Delegata = null; eForm = null;
            }

            // Complex search. After loading, the side combo is set to the dialog's Rodzaj when it
            // is one of the three known texts; any other value leaves the combo as it was.
            if (eNode.Tag.ToString() == "ZPC")     //złożone pozycje
            {
                Kursorek2 eKursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
                FindTextDelegateII Delegata = new FindTextDelegateII(FindWindykacjeTekstII);
                frm_WyszukiwanieZlozoneWindykacja eForm = new frm_WyszukiwanieZlozoneWindykacja(Delegata);
                eKursor.ZerujKursor(this);
                if (eForm.ShowDialog() != DialogResult.Cancel)
                {
                    eKursor.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);
                    PobierzDanePozycji();
                    eKursor.ZerujKursor(this);

                    if (eForm.Rodzaj == "Należności") cmb_Rodzaj.Text = "Należności";
                    if (eForm.Rodzaj == "Zobowiązania") cmb_Rodzaj.Text = "Zobowiązania";
                    if (eForm.Rodzaj == "Wszystkie") cmb_Rodzaj.Text = "Wszystkie";

                }
                eForm.Dispose();
                eKursor = null; Delegata = null; eForm = null;
            }

            // Every path that does not return early, including unknown tags, ends by showing the
            // list panel.
            UstawWidocznyPanel(E_Przelacznik.ListaWindykacji);
        }
        #endregion

        #region Procedura MySubstring
        /// <summary>
        /// A Substring clamped to the string's bounds. It returns "" for an empty string or a start
        /// past the end, and the remaining text when start plus count reaches the end. Examples:
        /// ("ABCDE", 3, 5) gives "DE" and ("ABCDE", 1, 2) gives "BC". A null string throws on
        /// Length.
        /// </summary>
        private string MySubstring(string Wyraz, int OdZnaku, int Znakow)
        {
            if (Wyraz.Length == 0) return "";
            else if (OdZnaku >= Wyraz.Length) return "";
            else if ((OdZnaku + Znakow) >= Wyraz.Length) return Wyraz.Substring(OdZnaku);
            else return Wyraz.Substring(OdZnaku, Znakow);
        }
        #endregion

        #region Procedury modułu wyszukiwarki indywidualnej

        /// <summary>
        /// Dwuklik na pozycji wyszukanej otwiera tranzycję
        /// </summary>
        private void gridEXWindykacja_RowDoubleClick(object sender, RowActionEventArgs e)
        {
            // Double-clicking a row opens the same transaction details as the button and the menu
            // item.
            OtworzSzczegolyTransakcji();
        }

        private void cmd_Szczegoly_Click(object sender, EventArgs e)
        {
            OtworzSzczegolyTransakcji();
        }

        /// <summary>
        /// 2008-12-11 
        /// Procedura zewnętrzna otwierajaca pozycje rozrachunku
        /// </summary>
        private void OtworzSzczegolyTransakcji()
        {
            // Needs a current row with a non-null Id. It reads Id and DokRok from that row, loads
            // the details with PrzepiszDanePozycji and then switches to the edit panel.
            if (gridEXWindykacja.GetRow() == null) return;
            if (gridEXWindykacja.GetRow().Cells["Id"].Value == null) return;
            Kursorek2 eKursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);

            int IDTransakcji = Convert.ToInt32(gridEXWindykacja.GetRow().Cells["Id"].Value);
            int IDRokTransakcji = Convert.ToInt32(gridEXWindykacja.GetRow().Cells["DokRok"].Value);
            PrzepiszDanePozycji(IDTransakcji, IDRokTransakcji);
            UstawWidocznyPanel(E_Przelacznik.PozycjeEdycja);
            eKursor.ZerujKursor(this); eKursor = null;
        }

        /// <summary>
        /// 2008-12-11 
        /// Procedura umożliwiająca zmianę znacznika na rozrachunku
        /// </summary>
        private void cmb_znacznik_SelectedIndexChanged(object sender, EventArgs e)
        {
            // bStop stops the handler from running again when the code itself sets SelectedValue
            // to restore the old marker.
            if (bStop) return;

            // On No, the combo goes back to the value kept in Tag, which is the last marker saved.
            if (MessageBox.Show("Program zmieni znacznik transakcji. Czy kontynuować?", "Uwaga....", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                bStop = true;
                cmb_znacznik.SelectedValue = Convert.ToInt16(cmb_znacznik.Tag);
                bStop = false;
            }
            else
            {
                string sFK = "";
                if (Integracja.ItgWersja >= 770)
                    sFK = "FK.";

                SqlConnection MyOpenCnn = new SqlConnection(WelvaNex.BazaFKCnnStr);
                MyOpenCnn.Open();
                // Updates the transaction held in IdTransakcji, not the grid's current row; the
                // marker goes in as a parameter.
                SqlCommand cmd = new SqlCommand("Update " + sFK + "rozrachunki set znacznik = @znacznik where id = " + IdTransakcji.ToString(), MyOpenCnn);
                cmd.Parameters.AddWithValue("@znacznik", cmb_znacznik.SelectedItem.Value);
                try
                {
                    cmd.ExecuteNonQuery();
                    // Tag is updated only after the update succeeds, so it always holds the last
                    // saved value. The matching Pozycje row is then changed so the list shows the
                    // new marker.
                    cmb_znacznik.Tag = Convert.ToInt16(cmb_znacznik.SelectedValue);
                    //zmiana znacznika w głównej tabeli
                    DataRow[] eRow = Ds.Tables["Pozycje"].Select("id=" + IdTransakcji.ToString());
                    eRow[0]["Znacznik"] = cmb_znacznik.SelectedItem.Value;
                }
                catch (Exception ex)
                {
                    // On any failure the combo is restored from Tag, with bStop set so the handler
                    // does not fire again, and the error text is shown.
                    bStop = true;
                    cmb_znacznik.SelectedValue = Convert.ToInt16(cmb_znacznik.Tag);
                    bStop = false;
                    MessageBox.Show(ex.Message, "Uwaga....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    MyOpenCnn.Close(); MyOpenCnn.Dispose();
                    cmd.Dispose();
                }
            }
        }

        private void mnu_Szczegoly_Click(object sender, EventArgs e)
        {
            OtworzSzczegolyTransakcji();
        }
        #endregion

        #region Procedury menu "szczegóły działania" - odnotowanie okreslonego działania dla wpisów windykacyjnych

        /// <summary>
        /// Callback from the action window: reloads the actions grid for the current row, then
        /// calls PoliczNoty.
        /// </summary>
        private void DelegataDoDzialn()
        {
           ZaladujDzialania();
           PoliczNoty();
        }
        
        /// <summary>
        /// Callback from the interest definition window: writes the given text into TypOdsetek of
        /// each listed row.
        /// </summary>
        private void DelegataDoOdsetek(List<int> Lista, string napis)
        {
            PrzeliczWindykacje(Lista, napis);
        }

        private void ZmienZnacznik(string sTekst, int zn)
        {
            // sTekst is a comma-separated id list; "12,15" selects id in (12,15), and every
            // matching row gets the marker.
            foreach (DataRow r in Ds.Tables["Pozycje"].Select("id in (" + sTekst + ")"))
            {
                r["Znacznik"] = zn;
            }
        }

        /// <summary>
        /// 2009-03-14
        /// Procedura wywoływana w momencie wywołania windykowanej transakcji
        /// </summary>
        private void OdnotujDzialanie(string sTypDzialania)
        {
            try
            {
                // Commits pending grid edits first, then runs FindAll on the Wybor column, so that
                // SelectedItems is read after it. Any exception in the method is swallowed.
                gridEXWindykacja.UpdateData();
                gridEXWindykacja.FindAll(gridEXWindykacja.Tables[0].Columns["Wybor"], ConditionOperator.Equal, true);

                //Delegata umożliwiająca odświezanie głównych ustawień formy
                DzialanieDelegate Delegata = new DzialanieDelegate(DelegataDoDzialn);
                // A current row with an Id is required, even though the ids themselves are taken
                // from the selection.
                if (gridEXWindykacja.GetRow() == null) return;
                if (gridEXWindykacja.GetRow().Cells["Id"].Value == null) return;
                string sWybor = "";
                GridEXSelectedItemCollection isic = gridEXWindykacja.SelectedItems;
                if (isic.Count == 0) return;
                foreach (GridEXSelectedItem gsi in isic)
                {
                    try
                    {
                        // Builds "id1,id2,..."; a row whose Id cannot be read is skipped by the
                        // empty catch.
                        sWybor += (sWybor == "") ? gsi.GetRow().Cells["Id"].Value.ToString() : "," + gsi.GetRow().Cells["Id"].Value.ToString();
                    }
                    catch { }
                }
                // Parameter order for the action window: the type code, then the ids, then the
                // refresh callback.
                WelvaNex.ParametrArray = new object[] { sTypDzialania, sWybor, Delegata };
                WelvaNex.WywolajOkno(WelvaNex.E_Okna.Dzialanie);
            }
            catch (Exception) { }
        }
        //generowanie działań
        private void GenerujDzialanie(string sTypDzialania)
        {
            // Same selection step as OdnotujDzialanie, but FindAll runs only when the grid has
            // rows, and two callbacks are prepared: one to refresh actions and one to change
            // markers.
            gridEXWindykacja.UpdateData();
            if (gridEXWindykacja.RowCount > 0) gridEXWindykacja.FindAll(gridEXWindykacja.Tables[0].Columns["Wybor"], ConditionOperator.Equal, true);
 
            //Delegata umożliwiająca odświezanie głównych ustawień formy
            DzialanieDelegate Delegata = new DzialanieDelegate(DelegataDoDzialn);
            ZmienZnacznikiDelegate Del = new ZmienZnacznikiDelegate(ZmienZnacznik); 
            if (gridEXWindykacja.GetRow() == null) return;
            if (gridEXWindykacja.GetRow().Cells["Id"].Value == null) return;

            string sWybor = "";
            GridEXSelectedItemCollection isic = gridEXWindykacja.SelectedItems;
            
            if (isic.Count == 0) return;
            foreach (GridEXSelectedItem gsi in isic)
            {
                try
                {
                    sWybor += (sWybor == "") ? gsi.GetRow().Cells["Id"].Value.ToString() : "," + gsi.GetRow().Cells["Id"].Value.ToString();
                }
                catch { }
            }
            // "Ods" opens interest definition with the "L" code, the ids, the interest callback
            // and the marker callback.
            if (sTypDzialania == "Ods")
            {
                OdsetkiDelegate del = new OdsetkiDelegate(DelegataDoOdsetek);
                WelvaNex.ParametrArray = new object[] {"L", sWybor, del,Del};
                WelvaNex.WywolajOkno(WelvaNex.E_Okna.DefiniowanieOdsetek,true);
            }
            else
            {
                List<string> kontrahenciBezEmaila = new List<string>();
                // For the "M" type, collects each distinct contractor name among the selected rows
                // whose email text is empty. If there is any, the names are listed in a dialog
                // where Cancel stops the whole operation.
                if (sTypDzialania == "M")
                {
                    foreach (GridEXRow row in gridEXWindykacja.GetRows())
                    {
                        if (row.Selected)
                        {
                            string email = row.Cells["email"].Text;
                            string kontrahent = row.Cells["kontrahent"].Text;
                            if (email == "" && !kontrahenciBezEmaila.Contains(kontrahent))
                                kontrahenciBezEmaila.Add(kontrahent);
                        }
                    }

                    if (kontrahenciBezEmaila.Count > 0)
                    {
                        frm_Windykacja_LOG oknoLog = new frm_Windykacja_LOG("Kontrahenci bez podanego adresu email...", kontrahenciBezEmaila);
                        DialogResult result = oknoLog.ShowDialog();

                        if (result == DialogResult.Cancel) // Nie chce kontynuowac operacji
                        {
                            return;
                        }
                        try { oknoLog.Close(); } catch { }
                    }
                }
                // Parameter order for the letter window: the ids, then the type code, then the
                // refresh callback and the marker callback.
                WelvaNex.ParametrArray = new object[] { sWybor, sTypDzialania, Delegata,Del };
                WelvaNex.WywolajOkno(WelvaNex.E_Okna.Pisma_html);
            }
        }

        private void mnu_RozmowaTelefoniczna_Click(object sender, EventArgs e)
        {
            // Each of the menu handlers below passes its own one-letter code to OdnotujDzialanie;
            // this one passes T.
            OdnotujDzialanie("T");
        }

        private void mnu_PocztaEMail_Click(object sender, EventArgs e)
        {
            OdnotujDzialanie("M");
        }

        private void mnu_Upomnienie_Click(object sender, EventArgs e)
        {
            OdnotujDzialanie("U");
        }

        private void mnu_NotaOdsetkowa_Click(object sender, EventArgs e)
        {
            OdnotujDzialanie("N");
        }

        private void mnu_Przpomnienie_Click(object sender, EventArgs e)
        {
            OdnotujDzialanie("P");
        }

        private void mnu_RozmowaOsobista_Click(object sender, EventArgs e)
        {
            OdnotujDzialanie("R");
        }

        private void mnu_WydrukListy_Click(object sender, EventArgs e)
        {
            // Exports every grid row, with headers and formatting, as an Excel XML sheet. A
            // cancelled dialog or an empty file name stops before any file is created.
            Janus.Windows.GridEX.Export.GridEXExporter eExporter = new Janus.Windows.GridEX.Export.GridEXExporter();
            eExporter.ExportMode = ExportMode.AllRows;
            eExporter.IncludeExcelProcessingInstruction = true;
            eExporter.IncludeFormatStyle = true;
            eExporter.IncludeHeaders = true;
            eExporter.SheetName = "Zestawienie wierzytelności";
            eExporter.GridEX = gridEXWindykacja;

            saveFileDialog1.AddExtension = true;
            saveFileDialog1.Filter = "Pliki .xml (*.xml)|*.xml";
            if (saveFileDialog1.ShowDialog() == DialogResult.Cancel) return;
            if (saveFileDialog1.FileName == "") return;

            FileStream file = new FileStream(saveFileDialog1.FileName, FileMode.Create);
            eExporter.Export(file);
            file.Close();
            MessageBox.Show("Dane zostały zapisane do pliku " + saveFileDialog1.FileName, "Informacja....", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void gridEXTransakcje_ColumnButtonClick(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
        {
            // The Id of the current transaction row is read for every button. The "Dzialania" case
            // passes the form's IdDok, IdRok and IdDlaRozliczen fields rather than that Id.
            int iIdTrans = Convert.ToInt32(gridEXTransakcje.GetRow().Cells["Id"].Value);
            switch (e.Column.Key.ToString())
            {
                //okno z ostatnią listą działań
                case "Dzialania":
                    WelvaNex.ParametrArray = new object[] { false, IdDok, IdRok,IdDlaRozliczen };
                    WelvaNex.WywolajOkno(WelvaNex.E_Okna.ListaDzialan);
                    break;
                case "Noty":
                //okno z listą not
                    WelvaNex.ParametrArray = new object[] { true, iIdTrans, 0, 0, true };
                    WelvaNex.WywolajOkno(WelvaNex.E_Okna.ListaDzialan);
                    break;
                case "Definiowanie":
                    // A char 'T' and the transaction id are passed here, unlike the list mode "L"
                    // used from GenerujDzialanie.
                    WelvaNex.ParametrArray = new object[] { 'T', iIdTrans};
                    WelvaNex.WywolajOkno(WelvaNex.E_Okna.DefiniowanieOdsetek,true);
                    break;
            }
        }

        private void gridEXTransakcje_FormattingRow(object sender, RowLoadEventArgs e)
        {
            // The notes button is usable only when the count cell text is not "0".
            e.Row.Cells["Noty"].ButtonEnabled = e.Row.Cells["Noty"].Text != "0";
        }

        private void PrzeliczWindykacje(List<int> Lista, string napis)
        {
            for (int i = 0; i < Lista.Count; i++)
            {
                // Each listed id must have a row in Pozycje; an id with no row makes the [0] index
                // throw IndexOutOfRangeException.
                Ds.Tables["Pozycje"].Select("id=" + Lista[i].ToString())[0]["TypOdsetek"] = napis;
            }
        }
        #endregion

        #region Procedury obsługi grida pokazującego działania
        private void ZaladujDzialania()
        {
            if (gridEXWindykacja.GetRow() == null) return;
                
            // Reads the document id, year and settlement id from the current row. The query
            // returns the active links (akt = 1) for that triple, and an idosoby of 0 is joined to
            // user 1.
            int iIdTrans = Convert.ToInt32(gridEXWindykacja.GetRow().Cells["Id"].Value);
            int IdRoku = Convert.ToInt32(gridEXWindykacja.GetRow().Cells["DokRok"].Value);
            int IIdDok = Convert.ToInt32(gridEXWindykacja.GetRow().Cells["DokId"].Value);
            int iIdDlaRozliczen = Convert.ToInt32(gridEXWindykacja.GetRow().Cells["IdDlaRozliczen"].Value);
            sSqlDane = @"select 
 	d.Id, 
 	dd.RodzajDzialania as Rodzaj, 
 	dd.OpisDzialania, 
 	u.Nazwisko + ' ' + u.Imie as Osoba, 
 	d.Data as DataOperacji,  
 	d.DataDzialania  
 from 
 	 dbo.tbl_WindykacjaDzialania d 
 		inner join dbo.tbl_WindykacjaDzialaniaLacznik l on d.id = l.IdDzialania 
 			inner join dbo.tbl_WindykacjaDostepneDzialania dd on dd.id = d.IdTypuDzialania 
 				inner join tbl_Uzytkownicy u on (case d.idosoby when 0 then 1 else d.idosoby end) = u.id 
where 
  l.akt = 1 and l.iddok = " + IIdDok.ToString() + " and l.idrok = " + IdRoku.ToString() + " and l.iddlarozliczen = " + iIdDlaRozliczen.ToString();

            // Reads from the database behind CurrCnnStr, not the FK connection used for the
            // transaction list.
            SqlDataAdapter eAdapter = new SqlDataAdapter(sSqlDane, WelvaNex.CurrCnnStr);
            try
            {
                if(Ds.Tables["AkcjeTransakcji"] != null)
                {
                    // Existing rows are cleared first, because Fill into an existing table adds
                    // rows rather than replacing them.
                    Ds.Tables["AkcjeTransakcji"].Rows.Clear();
                }
                eAdapter.Fill(Ds, "AkcjeTransakcji");
                gridEXAkcje.DataSource = Ds;
                gridEXAkcje.DataMember = "AkcjeTransakcji";
                gridEXAkcje.Refresh();
            }
            catch (Exception) 
            {
                MessageBox.Show("Podczas pobierania listy działań wystąpiły błędy!", "Windykacja...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return; 
            }
            finally
            {
                eAdapter.Dispose();
            }
         
        }
        #endregion

        #region zarządzanie listą działań
        private void gridEXAkcje_FormattingRow(object sender, RowLoadEventArgs e)
        {
            // Every action row gets the same image index in the Rodzaj cell.
            e.Row.Cells["Rodzaj"].ImageIndex = 39;
        }

        private void mnu_WygenerowanieNoty_Click(object sender, EventArgs e)
        {
            // Generates notes with type N; the reminder menu item below uses U.
            GenerujDzialanie("N");
        }

        private void mnu_UtworzeniePrzypomnienie_Click(object sender, EventArgs e)
        {
            GenerujDzialanie("U");
        }

        private void gridEXAkcje_RowDoubleClick(object sender, RowActionEventArgs e)
        {
            // Opens an existing action: the type and ids are left empty, and the action Id is
            // passed as a fourth element.
            int iIdD = Convert.ToInt32(e.Row.Cells["Id"].Value);
            DzialanieDelegate Delegata = new DzialanieDelegate(DelegataDoDzialn);
            WelvaNex.ParametrArray = new object[]{"","",Delegata,iIdD};
            WelvaNex.WywolajOkno(WelvaNex.E_Okna.Dzialanie);
        }

        private void mnu_SzczegolyAkcji_Click(object sender, EventArgs e)
        {
            // Same as the double-click, but it uses the actions grid's current row.
            int iIdD = Convert.ToInt32(gridEXAkcje.GetRow().Cells["Id"].Value);
            DzialanieDelegate Delegata = new DzialanieDelegate(DelegataDoDzialn);
            WelvaNex.ParametrArray = new object[] { "", "", Delegata,iIdD };
            WelvaNex.WywolajOkno(WelvaNex.E_Okna.Dzialanie);
        }

        #endregion

        #region Powiązane dokumenty
        private void mnu_PowiazaneDokumenty_Click(object sender, EventArgs e)
        {
            // Opens the list window in its related-documents form, with true and the action Id.
            int iIdDzialania = Convert.ToInt32(gridEXAkcje.GetRow().Cells["Id"].Value);
            WelvaNex.ParametrArray = new object[]{true,iIdDzialania};
            WelvaNex.WywolajOkno(WelvaNex.E_Okna.ListaDzialan);
        }
        #endregion

    }
}
