/*
 * Drives a form with three switchable panels: a list grid filled from SQL, a detail view of one
 * transaction's open rozrachunki rows, and an empty panel. All loaded data lives in the shared
 * DataSet Ds, in the tables "Pozycje" (list) and "DaneDokumentu" (detail). The SQL for both passes
 * through the field sSqlDane, which PrzepiszDanePozycji rewrites and PobierzDanePozycji executes.
 * A list load fills "Pozycje" from the accounting database, then PoliczNoty adds per-row action
 * counts read through WelvaNex.CurrCnnStr. UstawZnacznik writes one marker value to many rows,
 * both locally and in tbl_pozycje, and the marker combo boxes get their texts from amxtfk once, in
 * the constructor.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace TalveTec
{
    public partial class frm_Windykacja : Form
    {
        private SplitContainer SplitContainerAll;
        private Janus.Windows.ExplorerBar.ExplorerBar ExBar;
        private Janus.Windows.ExplorerBar.ExplorerBarContainerControl explorerBarContainerControl2;
        private ImageList Obrazki;
        private TreeView DrzewkoWyszukiwania;
        private Panel P_Czysty;
        private Panel P_PozycjeEdycja;
        private Janus.Windows.GridEX.EditControls.NumericEditBox txt_Kwota;
        private Label label33;
        private Label label34;
        private Janus.Windows.GridEX.EditControls.EditBox txt_Telefon2Dl;
        private Label label36;
        private Panel panel4;
        private Panel panel6;
        private Label label41;
        private Janus.Windows.GridEX.EditControls.EditBox txt_MiastoDl;
        private Label label42;
        private Janus.Windows.GridEX.EditControls.EditBox txt_UlicaDl;
        private Label label43;
        private Janus.Windows.GridEX.EditControls.EditBox txt_NazwaDl;
        private Label label44;
        private Janus.Windows.GridEX.EditControls.EditBox txt_KodDl;
        private Janus.Windows.EditControls.UIButton cmd_ListaPozycje;
        private Label label46;
        private Label Lab_IDFKPozycje;
        private Label label1;
        private Label label8;
        private Label label23;
        private Janus.Windows.GridEX.EditControls.EditBox txt_EmailDl;
        private Janus.Windows.GridEX.EditControls.EditBox txt_Telefon1Dl;
        private Janus.Windows.GridEX.EditControls.EditBox txt_Tresc;
        private Label label24;
        private Janus.Windows.GridEX.EditControls.EditBox txt_Numer;
        private Janus.Windows.GridEX.EditControls.EditBox txt_Ewidencyjny;
        private Label label48;
        private Janus.Windows.GridEX.EditControls.EditBox txt_DataDok;
        private Label Lab_BankEdit;
        private Label label49;
        private SplitContainer SplitContainerDanePaczki;
        private SplitContainer SplitContainerPaczki;
        private Panel P_PrzyciskiPaczki;
        private Janus.Windows.EditControls.UIButton cmd_Szczegoly;
        private Janus.Windows.EditControls.UIButton cmd_OperacjePaczki;
        private Janus.Windows.EditControls.UIButton cmd_UpDownPaczki;
        /// <summary>
        /// List grid bound to the Ds table "Pozycje"; each selection change updates the status-bar
        /// count and sum.
        /// </summary>
        private Janus.Windows.GridEX.GridEX gridEXWindykacja;
        private Janus.Windows.GridEX.GridEX gridEXAkcje;
        private ContextMenuStrip mnu_Operacje;
        private ToolStripMenuItem mnu_WydrukListy;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem mnu_Szczegoly;
        private Janus.Windows.UI.StatusBar.UIStatusBar StatusBarWindykacja;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem mnu_Dzialania;
        private Label label50;
        private Label label51;
        /// <summary>
        /// Holds the detail row's Znacznik in both SelectedValue and Tag; its item texts come from
        /// amxtfk rows with super = 200.
        /// </summary>
        private Janus.Windows.EditControls.UIComboBox cmb_znacznik;
        private Label label52;
        private Janus.Windows.GridEX.EditControls.EditBox txt_Beneficjent1;
        private Janus.Windows.GridEX.EditControls.EditBox txt_Beneficjent3;
        private Janus.Windows.GridEX.EditControls.EditBox txt_Beneficjent4;
        private Janus.Windows.GridEX.EditControls.EditBox txt_Szczegol1;
        private Janus.Windows.GridEX.EditControls.EditBox txt_Szczegol2;
        private Janus.Windows.GridEX.EditControls.EditBox txt_Szczegol3;
        private Janus.Windows.GridEX.EditControls.EditBox txt_Szczegol4;
        private Janus.Windows.GridEX.EditControls.EditBox txt_KontoBen;
        private Janus.Windows.GridEX.EditControls.EditBox txt_KontoBankowe;
        private Janus.Windows.GridEX.EditControls.EditBox txt_ID;
        private Janus.Windows.GridEX.EditControls.EditBox txt_DataOper;
        private Janus.Windows.GridEX.EditControls.EditBox txt_Waluta;
        private Janus.Windows.GridEX.EditControls.EditBox txt_DataWyst;
        /// <summary>
        /// Detail grid bound to the Ds table "DaneDokumentu"; its KhTr column is shown only when
        /// the header contractor code is empty.
        /// </summary>
        private Janus.Windows.GridEX.GridEX gridEXTransakcje;
        private Janus.Windows.EditControls.UIButton cmd_OperacjePozycje;
        private ToolStripMenuItem mnu_RozmowaTelefoniczna;
        private ToolStripMenuItem mnu_PocztaEMail;
        private ToolStripMenuItem mnu_Upomnienie;
        private ToolStripMenuItem mnu_NotaOdsetkowa;
        private ToolStripMenuItem mnu_Przpomnienie;
        private ToolStripMenuItem mnu_RozmowaOsobista;
        private ToolStripMenuItem rejestracjaDziałańToolStripMenuItem;
        private ToolStripMenuItem generowanieDokumentówToolStripMenuItem;
        private ToolStripMenuItem mnu_UtworzeniePrzypomnienie;
        private ToolStripMenuItem mnu_WygenerowanieNoty;
        private ContextMenuStrip mnu_OperacjeAkcje;
        private ToolStripMenuItem mnu_SzczegolyAkcji;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mnu_PowiazaneDokumenty;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem mnu_UsunAkcje;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem mnu_NotatkaAkcja;
        private SaveFileDialog saveFileDialog1;
        private Janus.Windows.EditControls.UIButton cmd_Alerty;
        private ToolStripMenuItem zbiorczaZmianaParametrówOdsetekToolStripMenuItem;
        private ToolStripMenuItem mnu_WyslaniaMaila;
        private ToolStripMenuItem toolStripMenuItem2;
        private ImageList im_Znaczniki;
        private ImageList ImageList;
        private Janus.Windows.EditControls.UIComboBox cmb_ZnChange;
        private Janus.Windows.EditControls.UIButton cmd_Znacznik;
        private ToolStripMenuItem toolStripMenuItem3;
        private Janus.Windows.EditControls.UIButton cmd_ZnacznikD;
        private Janus.Windows.EditControls.UIComboBox cmb_ZnChangeD;
        /// <summary>
        /// Holds the detail row's ZnacznikD the same way as cmb_znacznik, with item texts from
        /// amxtfk rows with super = 100.
        /// </summary>
        private Janus.Windows.EditControls.UIComboBox cmb_znacznikD;
        private Label label2;
        private Janus.Windows.EditControls.UIComboBox cmb_Rodzaj;
        private Label label3;

        public static bool LockWindowUpdate(IntPtr hWndLock) { return true; } // user32 is Windows-only: nothing to lock under Mono

        /// <summary>
        /// Shared by both grids, and each load clears and refills only its own table, "Pozycje" or
        /// "DaneDokumentu".
        /// </summary>
        private DataSet Ds = new DataSet();
        /// <summary>
        /// Run by PobierzDanePozycji; it starts as a query returning a single 0 and is overwritten
        /// with the detail query on every PrzepiszDanePozycji call.
        /// </summary>
        private string sSqlDane = "set dateformat ymd select 0 ";
        /// <summary>
        /// IdTransakcji, IdDok, IdRok and IdDlaRozliczen are set by PrzepiszDanePozycji and reset
        /// to 0 whenever the list panel is shown; IdSlownika is set only by WpiszDaneBeneficjenta.
        /// </summary>
        int IdSlownika = 0, IdTransakcji = 0, IdDok = 0, IdRok = 0, IdDlaRozliczen = 0;
        /// <summary>
        /// True from the start of PrzepiszDanePozycji until every detail control has been filled.
        /// </summary>
        private bool bStop = false;
        private System.ComponentModel.IContainer components = null;

        public frm_Windykacja()
        {
            // The main window's status panel reports progress while the form is built; the cast
            // throws if DajOkno returns another type.
            frm_MainWindow okno = (frm_MainWindow)WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia);
            okno.UstawPanelStatusu = "Ustalanie parametrów inicjalizacyjnych okna";
            // Creates every control, so it must run before any of the control calls below.
            InitializeComponent();
            ModulyUzycie.OdpiszUzycie(ModulyUzycie.E_Moduly.Windykacja);
            okno.UstawPanelStatusu = "Ładowanie danych";
            // The form registers itself so that other parts of the program can reach this window
            // through WelvaNex.
            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.Windykacja, this);
            okno.UstawPanelStatusu = "Status....";
            okno = null;
            DrzewkoWyszukiwania.ExpandAll();
            // Showing the list panel first also zeroes the detail ids.
            UstawWidocznyPanel(E_Przelacznik.ListaWindykacji);
            // Queries the database, so opening the form needs a reachable accounting database, and
            // an error here escapes the constructor.
            NazwijZnaczniki();
            // When this setting is off, cmb_Rodzaj is fixed to "Należności" and disabled;
            // otherwise the user may pick any item.
            if (Statusy_Ustawienia.SprawdzStatus(Statusy_Ustawienia.e_Ustawienia.Zobowiazania_W_Windykacji))
            {
                cmb_Rodzaj.Enabled = true;
            }
            else
            {
                cmb_Rodzaj.Text = "Należności";
                cmb_Rodzaj.Enabled = false;
            }
        }

        /// <summary>
        /// F6 is reported as handled and so swallowed. Every other key returns false without
        /// calling the base method, so the form adds no command-key handling of its own.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F6)
                return true;
            return false;
        }

        /// <summary>
        /// Undocks and hides all three panels so UstawWidocznyPanel can dock exactly one with Fill;
        /// a switch value with no case leaves all three hidden.
        /// </summary>
        private void ZerujDokowaniePaneli()
        {
            P_Czysty.Dock = DockStyle.None;
            SplitContainerDanePaczki.Dock = DockStyle.None;
            P_PozycjeEdycja.Dock = DockStyle.None;
            P_Czysty.Visible = false;
            SplitContainerDanePaczki.Visible = false;
            P_PozycjeEdycja.Visible = false;
        }

        /// <summary>
        /// Shows one panel docked to fill the form. LockWindowUpdate only returns true here, so the
        /// closing Refresh is what repaints the new layout.
        /// </summary>
        private void UstawWidocznyPanel(E_Przelacznik E_P)
        {
            LockWindowUpdate(this.Handle);
            ZerujDokowaniePaneli();
            switch (E_P)
            {
                case E_Przelacznik.Pusty:
                    P_Czysty.Dock = DockStyle.Fill;
                    P_Czysty.Visible = true;
                    break;
                case E_Przelacznik.PozycjeEdycja:
                    P_PozycjeEdycja.Dock = DockStyle.Fill;
                    P_PozycjeEdycja.Visible = true;
                    // The & makes T the button's access key (Alt+T).
                    cmd_ListaPozycje.Text = "Lis&ta";
                    break;
                case E_Przelacznik.ListaWindykacji:
                    // Returning to the list clears the keys of the detail row shown before.
                    IdTransakcji = 0;
                    IdDok = 0;
                    IdRok = 0;
                    IdDlaRozliczen = 0;
                    SplitContainerDanePaczki.Dock = DockStyle.Fill;
                    SplitContainerDanePaczki.Visible = true;
                    break;
            }
            LockWindowUpdate(IntPtr.Zero);
            this.Refresh();
        }

        /// <summary>
        /// Loads the detail view for transaction iId of year RokId. It picks one of two SQL texts
        /// and stores it in sSqlDane, fills "DaneDokumentu" for gridEXTransakcje, and copies the
        /// first result row into the header controls and the IdDok, IdRok and IdDlaRozliczen
        /// fields. Both texts return the same column aliases, so the later steps work whichever one
        /// ran. Errors end in a message box and a return, not an exception.
        /// </summary>
        private void PrzepiszDanePozycji(int iId, int RokId)
        {
            bStop = true;
            string ox_DbPfxFK = "";
            // Object names get the "FK." schema prefix from integration version 770 on, and are
            // used bare below it.
            if (Integracja.ItgWersja >= 770) ox_DbPfxFK = "FK.";
            IdTransakcji = iId;
            // Counts dokumenty rows linked through rozrachunki.dokId to transaction iId. A
            // positive count selects the document-based query, and zero selects the query over the
            // single rozrachunki row.
            int iIleDokumentow = System.Convert.ToInt32(WelvaNex.DajWartosc("select count(*) from fk.dokumenty d inner join fk.rozrachunki r on d.id = r.dokId where r.id in ( " + iId.ToString() + ")", WelvaNex.BazaFKCnnStr));
            if (iIleDokumentow > 0)
            {
                // Returns every rozrachunki row of the document holding iId with czyRozliczenie =
                // 0, strona = 0 and the given year. CONVERT style 121 cut to varchar(10) gives
                // yyyy-mm-dd. KwotaTr takes kwota_w unless it is 0.0, so kwota_w 0.0 with kwota
                // 150 gives 150. DoRozlWal becomes 0 when rozliczona is 1, DataOdsTr is dataods
                // plus one day, and IleNot counts rows whose transNoty points at this row.
                sSqlDane = "set nocount on \n set dateformat ymd \n  \n select \n \td.nazwa as Faktura, \n \td.skrot + ' ' + CAST(numer as varchar(10)) as NumerEwid, \n \td.kwota as Kwota, \n \tCONVERT(varchar(10), d.DataDok,121) as DataDok,  \n \tCONVERT(varchar(10), d.DataWpr,121) as DataWpr,  \n \tCONVERT(varchar(10), d.DataOper,121) as DataOper,  \n \td.tresc as opis, \n \tisnull(r.znacznik, 0) as Znacznik, \n \tisnull(d.znacznik, 0) as ZnacznikD, \n \td.rokId  as IdRok, \n \td.id as IdDok, \n \tr.IdDlaRozliczen, \n \tisnull(k.skrot,'') as Kod, \n \tisnull(k.nazwa,'') as Nazwa, \n \tisnull(k.kod,'') + ' ' + isnull(k.Miejscowosc,'') as Miasto, \n \tisnull(k.ulica,'') + ' ' + isnull(k.numerDomu,'') + ' ' + case isnull(k.NumerMieszk,'') when '' then '' else ' m. ' + isnull(k.numerMieszk,'') end as Ulica, \n \tisnull(k.telefon1,'') as Telefon1,  \n \tisnull(k.telefon2,'') as Telefon2, \n \tisnull(k.email,'') as Email, \n \tr.id as IdTr, \n \tcase r.kwota_w when 0.0 then r.kwota else r.kwota_w end as KwotaTr, \n \tISNULL(r.Waluta, 'PLN') as WalutaTr, \n \t(1-rozliczona) * r.DoRozlWal DoRozlWal, \n \tisnull(x.ile, 0) as IleNot, \n \tCONVERT(varchar(10), r.termin,121) as TerminTr, \n \tCONVERT(varchar(10),dateadd(d,1,r.dataods),121) as DataOdsTr, \n \tisnull(kr.skrot, '') as KhTr, \n \tK.pozycja as Kid \n from  \n \t" + ox_DbPfxFK + "dokumenty d  \n \t\tinner join " + ox_DbPfxFK + "rozrachunki r on r.dokId = d.id and r.dokRok = d.rokId  \n \t\t\tleft outer join " + ox_DbPfxFK + "kursy w on isnull(d.tabela, -1) = w.id \n \t\t\t\tleft outer join " + ox_DbPfxFK + "fk_kontrahenci k on d.kontrahent = k.pozycja \n    \t\t\t\tleft outer join " + ox_DbPfxFK + "fk_kontrahenci kr on r.kontrahentid = kr.pozycja \n       \t\t\t    \tleft outer join (select count(*) as ile, transNoty from " + ox_DbPfxFK + "rozrachunki where isnull(transNoty, 0) > 0 group by transNoty) x  on x.transNoty = r.id \n where  \n \td.id in (select dx.id from " + ox_DbPfxFK + "dokumenty dx inner join " + ox_DbPfxFK + "rozrachunki rx on rx.dokId = dx.id and rx.dokRok = dx.rokId and rx.id = " + iId.ToString() + ") and \n \tr.czyRozliczenie = 0 and r.strona = 0 and d.rokid = " + RokId.ToString() + " \n ";
            }
            else
            {
                // Builds the same columns from the one rozrachunki row alone: the header fields
                // come from dSymbol, data, datawpr, dataOstat and Uwagi, IdDok is 0, ZnacznikD
                // repeats Znacznik and KhTr repeats the contractor code.
                sSqlDane = "\r\n\r\nset nocount on\r\n set dateformat ymd\r\n\r\n\r\n select\r\n\r\n    r.dSymbol as Faktura, \r\n \tr.dSymbol as NumerEwid, \r\n \tr.kwota as Kwota, \r\n \tCONVERT(varchar(10), r.data, 121) as DataDok,  \r\n \tCONVERT(varchar(10), r.datawpr, 121) as DataWpr,  \r\n \tCONVERT(varchar(10), r.dataOstat, 121) as DataOper,  \r\n \tr.Uwagi as opis, \r\n \tisnull(r.znacznik, 0) as Znacznik, \r\n \tisnull(r.znacznik, 0) as ZnacznikD, \r\n \tr.dokRok as IdRok, \r\n \t0 as IdDok, \r\n    isnull(r.IdDlaRozliczen,'') as IdDlaRozliczen,  \r\n \tisnull(k.skrot, '') as Kod, \r\n \tisnull(k.nazwa, '') as Nazwa, \r\n \tisnull(k.kod, '') + ' ' + isnull(k.Miejscowosc, '') as Miasto, \r\n \tisnull(k.ulica, '') + ' ' + isnull(k.numerDomu, '') + ' ' + case isnull(k.NumerMieszk, '') when '' then '' else ' m. ' + isnull(k.numerMieszk, '') end as Ulica, \r\n \tisnull(k.telefon1, '') as Telefon1,  \r\n \tisnull(k.telefon2, '') as Telefon2, \r\n \tisnull(k.email, '') as Email, \r\n \tr.id as IdTr, \r\n \tcase r.kwota_w when 0.0 then r.kwota else r.kwota_w end as KwotaTr, \r\n \tISNULL(r.Waluta, 'PLN') as WalutaTr, \r\n \t(1 - rozliczona) * r.DoRozlWal DoRozlWal, \r\n \tisnull(x.ile, 0) as IleNot, \r\n \tCONVERT(varchar(10), r.termin, 121) as TerminTr, \r\n \tCONVERT(varchar(10), dateadd(d, 1, r.dataods), 121) as DataOdsTr, \r\n \tisnull(k.skrot, '') as KhTr, \r\n \tK.pozycja as Kid\r\n from\r\n     FK.rozrachunki r\r\n\r\n\r\n                    left outer join FK.fk_kontrahenci k on r.kontrahentid = k.pozycja\r\n\r\n                           left outer join(select count(*) as ile, transNoty from FK.rozrachunki where isnull(transNoty, 0) > 0 group by transNoty) x on x.transNoty = r.id\r\n where\r\n\r\n     r.id = " + iId.ToString() + " and r.czyRozliczenie = 0 and r.strona = 0 and r.dokRok = " + RokId.ToString() + " \n ";
            }
            SqlDataAdapter da = new SqlDataAdapter(sSqlDane, WelvaNex.BazaFKCnnStr);
            try
            {
                // Old rows are cleared first so that Fill does not add to the previous document's
                // rows.
                if (Ds.Tables["DaneDokumentu"] != null)
                    Ds.Tables["DaneDokumentu"].Rows.Clear();
                da.Fill(Ds, "DaneDokumentu");
                gridEXTransakcje.DataSource = Ds;
                gridEXTransakcje.DataMember = "DaneDokumentu";
                gridEXTransakcje.Refresh();
                // Scrolls the rebound grid back to its first row.
                gridEXTransakcje.FirstRow = 0;
            }
            catch (Exception ex)
            {
                // On a query failure the header controls keep their old values, IdTransakcji
                // already holds iId and bStop stays true.
                MessageBox.Show("Podczas pobierania listy transakcji wystąpiły błędy!" + ex.Message, "Windykacje...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            finally
            {
                da.Dispose();
            }
            try
            {
                // Only the first row feeds the header. Select()[0] throws on an empty result, and
                // so does converting a NULL numeric field; both end in the no-data message below.
                DataRow dr = Ds.Tables["DaneDokumentu"].Select()[0];
                IdDok = System.Convert.ToInt32(dr["IdDok"]);
                IdRok = System.Convert.ToInt16(dr["IdRok"]);
                IdDlaRozliczen = System.Convert.ToInt16(dr["IdDlaRozliczen"]);
                cmb_znacznik.SelectedValue = System.Convert.ToInt16(dr["Znacznik"]);
                // Tag keeps the marker value as loaded, apart from SelectedValue, which the user
                // can change.
                cmb_znacznik.Tag = System.Convert.ToInt16(dr["Znacznik"]);
                cmb_znacznikD.SelectedValue = System.Convert.ToInt16(dr["ZnacznikD"]);
                cmb_znacznikD.Tag = System.Convert.ToInt16(dr["ZnacznikD"]);
                txt_DataDok.Text = System.Convert.ToString(dr["DataDok"]);
                txt_DataOper.Text = System.Convert.ToString(dr["DataOper"]);
                txt_DataWyst.Text = System.Convert.ToString(dr["DataWpr"]);
                txt_Ewidencyjny.Text = System.Convert.ToString(dr["NumerEwid"]);
                txt_Tresc.Text = System.Convert.ToString(dr["Opis"]);
                txt_Numer.Text = System.Convert.ToString(dr["Faktura"]);
                txt_Waluta.Text = System.Convert.ToString(dr["WalutaTr"]);
                txt_Kwota.Value = System.Convert.ToDouble(dr["Kwota"]);
                txt_KodDl.Text = System.Convert.ToString(dr["Kod"]);
                txt_NazwaDl.Text = System.Convert.ToString(dr["Nazwa"]);
                // Ulica joins street, house number and, for a non-empty NumerMieszk, " m. " plus
                // that value: Polna, 5, 3 gives "Polna 5  m. 3".
                txt_UlicaDl.Text = System.Convert.ToString(dr["Ulica"]);
                txt_MiastoDl.Text = System.Convert.ToString(dr["Miasto"]);
                txt_Telefon1Dl.Text = System.Convert.ToString(dr["Telefon1"]);
                txt_Telefon2Dl.Text = System.Convert.ToString(dr["Telefon2"]);
                txt_EmailDl.Text = System.Convert.ToString(dr["Email"]);
                Lab_IDFKPozycje.Text = System.Convert.ToString(dr["Kid"]);
                // The per-row contractor column KhTr is shown only when the header Kod came back
                // empty.
                gridEXTransakcje.RootTable.Columns["KhTr"].Visible = txt_KodDl.Text == "";
                bStop = false;
            }
            catch
            {
                MessageBox.Show("Brak danych do wyświatlenia!", "Windykacje...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            finally
            {
                da.Dispose();
            }
        }

        /// <summary>
        /// Adds per-row action counts to the already filled "Pozycje" table. One grouped query
        /// counts actions of kinds U, N and M per IdDok, IdRok and IdDlaRozliczen. Each result is
        /// matched to Pozycje rows by idDlaRozliczen, DokRok and DokId. It only writes into
        /// existing rows, and PobierzDanePozycji calls it inside its try, so its errors surface
        /// there.
        /// </summary>
        private void PoliczNoty()
        {
            using (SqlConnection SqlCnn = new SqlConnection(WelvaNex.CurrCnnStr))
            {
                string sSql = string.Empty;
                // Each sum counts one RodzajDzialania: two 'U' rows and one 'M' row for a key give
                // U = 2, N = 0, M = 1.
                sSql += "SELECT IdDok, IdRok, IdDlaRozliczen, sum(case when RodzajDzialania = 'U' then 1 else 0 end) U,  sum(case when RodzajDzialania = 'N' then 1 else 0 end) N,  sum(case when RodzajDzialania = 'M' then 1 else 0 end) M \n";
                sSql += " FROM tbl_WindykacjaDzialaniaLacznik \n";
                sSql += " join dbo.tbl_WindykacjaDzialania d on d.id= IdDzialania \n";
                sSql += " join dbo.tbl_WindykacjaDostepneDzialania t on t.id=IdTypuDzialania \n";
                sSql += " where akt = 1";
                sSql += " group by IdDok, IdRok, IdDlaRozliczen";
                SqlCnn.Open();
                SqlCommand cmd = new SqlCommand(sSql, SqlCnn);
                SqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // The reader's key values are pasted into the DataTable filter; a key with no
                    // matching list row changes nothing.
                    foreach (DataRow row in Ds.Tables["Pozycje"].Select("idDlaRozliczen = " + reader["idDlaRozliczen"].ToString() + " and DokRok = " + reader["IdRok"].ToString() + " and DokId = " + reader["idDok"].ToString()))
                    {
                        // Zero counts are skipped and the cell keeps its value, so with U = 2, N =
                        // 0, M = 1 only Upomnienie and emaile are written.
                        if (reader["U"].ToString() != "0") row["Upomnienie"] = reader["U"].ToString();
                        if (reader["N"].ToString() != "0") row["Nota"] = reader["N"].ToString();
                        if (reader["M"].ToString() != "0") row["emaile"] = reader["M"].ToString();
                    }
                }
                gridEXWindykacja.Refresh();
            }
        }

        /// <summary>
        /// Loads the list grid. It runs the current sSqlDane text against the accounting database
        /// into "Pozycje", rebinds gridEXWindykacja, then adds action counts through PoliczNoty.
        /// Any failure, including one inside PoliczNoty, ends in one error message, and the adapter
        /// is disposed either way.
        /// </summary>
        private void PobierzDanePozycji()
        {
            SqlDataAdapter da = new SqlDataAdapter(sSqlDane, WelvaNex.BazaFKCnnStr);
            try
            {
                // Old rows are cleared first so that Fill does not add to the previous list.
                if (Ds.Tables["Pozycje"] != null)
                    Ds.Tables["Pozycje"].Rows.Clear();
                da.Fill(Ds, "Pozycje");
                gridEXWindykacja.DataSource = Ds;
                gridEXWindykacja.DataMember = "Pozycje";
                gridEXWindykacja.Refresh();
                PoliczNoty();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Podczas pobierania listy wierzytelności wystąpiły błędy! \n" + ex.Message, "Windykacje...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                da.Dispose();
            }
        }

        private void cmd_ListaPozycje_Click(object sender, EventArgs e)
        {
            UstawWidocznyPanel(E_Przelacznik.ListaWindykacji);
        }

        /// <summary>
        /// Searches the list grid's Id column for a row equal to i_ID, narrowed to int for the
        /// comparison.
        /// </summary>
        private void ZaznaczPozycje(long i_ID)
        {
            Janus.Windows.GridEX.GridEXColumn kolumna = gridEXWindykacja.RootTable.Columns["Id"];
            gridEXWindykacja.Find(kolumna, Janus.Windows.GridEX.ConditionOperator.Equal, (int)i_ID, -1, 1);
        }

        /// <summary>
        /// Sets one marker value on many rows. The ids in the first column of dax.Tables[0] go into
        /// a session temp table while matching local "Pozycje" rows get the new Znacznik, then one
        /// joined update writes it to tbl_pozycje. The caller's DataSet is disposed here, and the
        /// list panel is shown on success. A wait cursor covers the whole call.
        /// </summary>
        public void UstawZnacznik(ref DataSet dax, int iZnacznik)
        {
            Kursorek2 kursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            SqlConnection SqlCnn = new SqlConnection(WelvaNex.CurrCnnStr);
            try
            {
                SqlCnn.Open();
                // #sm exists only in this connection's session, so every following command reuses
                // cmd on the same open SqlCnn.
                string sSql = "create table #sm (id int not null default 0)";
                SqlCommand cmd = new SqlCommand(sSql, SqlCnn);
                cmd.ExecuteNonQuery();
                // One insert per id. An id missing from "Pozycje" still goes into #sm and is
                // updated in the database.
                foreach (DataRow row in dax.Tables[0].Select())
                {
                    int id = System.Convert.ToInt32(row[0]);
                    cmd.CommandText = "insert into #sm (id) values (" + id.ToString() + ")";
                    cmd.ExecuteNonQuery();
                    DataRow[] pozycje = Ds.Tables["Pozycje"].Select("id = " + id.ToString());
                    if (pozycje.Length != 0) pozycje[0]["Znacznik"] = iZnacznik;
                }
                // Marks the edited Znacznik values as unchanged, so the local table does not keep
                // them as pending modifications.
                Ds.Tables["Pozycje"].AcceptChanges();
                dax.Dispose();
                // One set-based update: ids 7 and 9 in #sm with iZnacznik 53 set znacznik = 53 on
                // just those two tbl_pozycje rows.
                sSql = "update tbl_pozycje set znacznik = " + iZnacznik.ToString() + " from tbl_pozycje p inner join #sm s on p.id  = s.id";
                cmd.CommandText = sSql;
                cmd.ExecuteNonQuery();
                // Switching to the list also resets IdTransakcji, IdDok, IdRok and IdDlaRozliczen
                // to 0.
                UstawWidocznyPanel(E_Przelacznik.ListaWindykacji);
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Podczas ustawiania znacznika wystąpiły błędy! \n" + ex.Message, "Windykacje...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                // Runs after success and failure alike, so the connection is released and the
                // cursor reset even after an error.
                SqlCnn.Dispose();
                kursor.ZerujKursor(this);
                kursor = null;
            }
        }

        /// <summary>
        /// Copies the row's Id into IdSlownika. A missing column or a value that cannot be
        /// converted is swallowed, leaving the previous IdSlownika.
        /// </summary>
        public void WpiszDaneBeneficjenta(ref DataRow dr, string sRodzaj)
        {
            try
            {
                IdSlownika = System.Convert.ToInt32(dr["Id"]);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Chooses cell images per row. Znacznik and ZnacznikD map to an image index by subtracting
        /// 51, and Status picks among images 11, 12 and 13 by its 32 and 64 bits.
        /// </summary>
        private void gridEXPozycje_FormattingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
        {
            // Values above 0 are shifted down by 51, so 52 shows image 1 and 53 shows image 2; 0
            // clears the image with -1.
            if (System.Convert.ToInt16(e.Row.Cells["Znacznik"].Value) > 0)
                e.Row.Cells["Znacznik"].ImageIndex = System.Convert.ToInt32(e.Row.Cells["Znacznik"].Value) - 51;
            else
                e.Row.Cells["Znacznik"].ImageIndex = -1;
            if (System.Convert.ToInt16(e.Row.Cells["ZnacznikD"].Value) > 0)
                e.Row.Cells["ZnacznikD"].ImageIndex = System.Convert.ToInt32(e.Row.Cells["ZnacznikD"].Value) - 51;
            else
                e.Row.Cells["ZnacznikD"].ImageIndex = -1;
            // A NULL Status leaves its image untouched; the marker images above are already set.
            if (e.Row.Cells["Status"].Value == System.DBNull.Value)
                return;
            // Both bits set is checked first: Status 100 (64 + 32 + 4) gives image 13 and skips
            // the single-bit checks.
            if ((Convert.ToInt32(e.Row.Cells["Status"].Value) & 96) == 96)
            {
                e.Row.Cells["Status"].ImageIndex = 13;
                return;
            }
            // After the return above, at most one of bits 32 and 64 is set. 40 gives image 11, 72
            // gives image 12, and a value with neither bit keeps the existing image.
            if ((Convert.ToInt32(e.Row.Cells["Status"].Value) & 32) > 0)
                e.Row.Cells["Status"].ImageIndex = 11;
            if ((Convert.ToInt32(e.Row.Cells["Status"].Value) & 64) <= 0)
                return;
            e.Row.Cells["Status"].ImageIndex = 12;
        }

        /// <summary>
        /// Replaces the texts of four marker combo boxes with kod values from amxtfk, one query per
        /// item, using the item's Value as subtyp. cmb_ZnChange and cmb_znacznik use super = 200,
        /// and the two D boxes use super = 100. It has no error handling of its own.
        /// </summary>
        private void NazwijZnaczniki()
        {
            SqlConnection SqlCnn = new SqlConnection(WelvaNex.BazaFKCnnStr);
            SqlCnn.Open();
            SqlCommand cmd = null;
            string ox_DbPfxFK = "";
            // Uses the same schema-prefix rule as PrzepiszDanePozycji.
            if (Integracja.ItgWersja >= 770) ox_DbPfxFK = "FK.";
            foreach (Janus.Windows.EditControls.UIComboBoxItem item in cmb_ZnChange.Items)
            {
                string sSql = "select kod from " + ox_DbPfxFK + "amxtfk where super = 200 and subtyp = " + item.Value;
                cmd = new SqlCommand(sSql, SqlCnn);
                object obj = cmd.ExecuteScalar();
                // ExecuteScalar returns null when no row matches, so the item keeps its designer
                // text; a NULL kod comes back as DBNull, whose ToString is empty.
                if (obj != null)
                    item.Text = obj.ToString();
            }
            foreach (Janus.Windows.EditControls.UIComboBoxItem item in cmb_znacznik.Items)
            {
                string sSql = "select kod from " + ox_DbPfxFK + "amxtfk where super = 200 and subtyp = " + item.Value;
                cmd = new SqlCommand(sSql, SqlCnn);
                object obj = cmd.ExecuteScalar();
                if (obj != null)
                    item.Text = obj.ToString();
            }
            foreach (Janus.Windows.EditControls.UIComboBoxItem item in cmb_ZnChangeD.Items)
            {
                string sSql = "select kod from " + ox_DbPfxFK + "amxtfk where super = 100 and subtyp = " + item.Value;
                cmd = new SqlCommand(sSql, SqlCnn);
                object obj = cmd.ExecuteScalar();
                if (obj != null)
                    item.Text = obj.ToString();
            }
            foreach (Janus.Windows.EditControls.UIComboBoxItem item in cmb_znacznikD.Items)
            {
                string sSql = "select kod from " + ox_DbPfxFK + "amxtfk where super = 100 and subtyp = " + item.Value;
                cmd = new SqlCommand(sSql, SqlCnn);
                object obj = cmd.ExecuteScalar();
                if (obj != null)
                    item.Text = obj.ToString();
            }
            SqlCnn.Close();
            SqlCnn.Dispose();
            cmd.Dispose();
        }

        /// <summary>
        /// Refreshes the status bar for the current selection: panel 2 gets the selected row count
        /// and panel 3 the sum of their Kwota cells. ZaladujDzialania then runs on every selection
        /// change.
        /// </summary>
        private void gridEXWindykacja_SelectionChanged(object sender, EventArgs e)
        {
            int TotalSelectedItems = 0;
            Janus.Windows.GridEX.GridEXSelectedItemCollection sic = gridEXWindykacja.SelectedItems;
            TotalSelectedItems = sic.Count;
            StatusBarWindykacja.Panels[2].Text = "Zaznaczonych wierszy: " + TotalSelectedItems;
            double suma = 0; 
            foreach (Janus.Windows.GridEX.GridEXSelectedItem x in sic)
                try
                {
                    // A Kwota that cannot be converted is skipped by the empty catch and adds
                    // nothing.
                    suma += System.Convert.ToDouble(x.GetRow().Cells["Kwota"].Value);
                }
                catch { }

            // Groups thousands and keeps two decimals with the current culture's separators:
            // 1234.5 prints as 1,234.50 under an English culture, and an empty selection gives
            // 0.00.
            StatusBarWindykacja.Panels[3].Text = "Suma zaznaczonych: " + suma.ToString("###,###,###,##0.00");

            ZaladujDzialania();

        }

        /// <summary>
        /// Runs the same search as ZaznaczPozycje, on the same grid and Id column.
        /// </summary>
        private void ZaznaczPaczke(long i_IDPaczki)
        {
            Janus.Windows.GridEX.GridEXColumn kolumna = gridEXWindykacja.RootTable.Columns["Id"];
            gridEXWindykacja.Find(kolumna, Janus.Windows.GridEX.ConditionOperator.Equal, (int)i_IDPaczki, -1, 1);
        }

    }

}
