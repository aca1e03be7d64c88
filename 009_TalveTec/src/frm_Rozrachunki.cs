/*
 * Loads financial transactions into the shared DataSet Ds and shows them in a master–detail grid:
 * a tree-node click runs DrzewkoRun, which either copies the saved WelvaNex.DsTR or asks
 * Integracja to load transactions. Integracja receives three callbacks: UstawParametryWyszukiwania
 * configures its late-bound search object, PrzepiszDataSeta copies the result into Ds and
 * PasekPostepu drives the status-bar progress. DrzewkoRun then filters Transakcje by the user's
 * permissions and binds the grid. Expanding a grid row loads its child rows into Rozliczenia,
 * which the grid reads through the REL_P_K relation that CreateDateTable must create first.
 * IdSlownika carries the id chosen in a dictionary dialog from WpiszDaneBeneficjenta to
 * UstawParametryWyszukiwania.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Reflection;
using System.Resources;
using System.IO;
using Janus.Windows.GridEX;

namespace TalveTec
{
    public partial class frm_Rozrachunki : Form
    {
        #region Delegaty

        /// <summary>
        /// Callback target that stores the chosen account number and bank name in GKonto and GBank
        /// for later use by the form.
        /// </summary>
        private void KontaBankowe(string sKonto, string sBank)
        {
            GKonto = sKonto;
            GBank = sBank;
        }

        /// <summary>
        /// Stores the caller's default account, default operation, FK due-date flag and date, and
        /// the detail-optimisation flag in form fields. ZaladujDostepneListy later recomputes
        /// l_OperacjaDomyslna from the database, so when both run, the later call decides the
        /// value.
        /// </summary>
        public void UstawDomyslneKontoIOperacje(int lKonto, int lOperacja,bool bFK,DateTime dt, bool KontaZEPrzelewow, bool OptymalizujSzczegoly, bool kwotyOdwrotne)
        {
            l_KontoDomyslne = lKonto;
            l_OperacjaDomyslna = lOperacja;
            bTerminFK       = bFK;
            dtTerminFK      = dt;

            bOptymalizujSzczegoly = OptymalizujSzczegoly;
        }

        #endregion

        #region Eventy okna

        private void BindControls()
        {
            // Binds the label's Text to the Id of the current Transakcje row, so it follows the
            // row position of that table in the form's binding context.
            Lab_IdSzczegol.DataBindings.Add(
                new System.Windows.Forms.Binding("Text", Ds,
                "Transakcje.Id"));
        }

        private void CreateDateTable()
        {
            // The DataSet schema comes from the string resource Transakcje.DataSetSchema in the
            // TalveTec.ProceduryTworzace resource set, so the Transakcje and Rozliczenia tables
            // and their columns exist before any data is loaded.
            ResourceManager resMgr = new ResourceManager("TalveTec.ProceduryTworzace",
    Assembly.GetExecutingAssembly());
            StringReader stRdr = new StringReader(resMgr.GetString(
                                                  "Transakcje.DataSetSchema"));
            Ds.ReadXmlSchema(stRdr);
            stRdr.Close();
            stRdr.Dispose();
            DataColumn parentColumn =
                Ds.Tables["Transakcje"].Columns["Id"];
            DataColumn childColumn =
                Ds.Tables["Rozliczenia"].Columns["IdT"];
            // By default a DataRelation also adds a unique constraint on Transakcje.Id and a
            // foreign-key constraint on Rozliczenia.IdT, so with constraints enforced each child
            // row needs a matching parent. DrzewkoRun binds the grid's Rozrachunki child table
            // through this relation's name.
            DataRelation relation = new
                DataRelation("REL_P_K", parentColumn,
                              childColumn);
            // Clearing first lets the method run again without a duplicate-name error for REL_P_K.
            Ds.Relations.Clear();
            Ds.Relations.Add(relation);
        }

        /// <summary>
        /// Callback passed to Integracja.ZaladujTransakcje that prepares the late-bound search
        /// object oIntegracja for the search kind sRodzaj, the tree node's text. Every setting goes
        /// through reflection, so a property or method name not found on the object fails only at
        /// run time. Returns false when a dialog is cancelled or nothing is picked; DrzewkoRun then
        /// skips filtering and binding.
        /// </summary>
        public bool UstawParametryWyszukiwania(ref object oIntegracja, string sRodzaj)
        {
            bool bWynik = true;

            // Clears the previous search so no parameter from an earlier run carries over.
            oIntegracja.GetType().InvokeMember("ClearParams",
                    BindingFlags.InvokeMethod, null, oIntegracja, null);


            // Picks the Type value from permissions; each later test overrides the earlier one.
            // Trace: only Zobowiazania gives 1, only Naleznosci gives 0, both give 3, neither
            // leaves 2.
            int iT = 2;
            if (WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.Zobowiazania, DaneUsera.Uprawnienia))
                iT = 1;

            if (WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.Naleznosci, DaneUsera.Uprawnienia))
                iT = 0;

            if (WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.Naleznosci, DaneUsera.Uprawnienia)
                && WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.Zobowiazania, DaneUsera.Uprawnienia))
                iT = 3;
            
            oIntegracja.GetType().InvokeMember("Type",
                    BindingFlags.SetProperty, null, oIntegracja, new Object[] { iT });

            oIntegracja.GetType().InvokeMember("BezDaty",
                    BindingFlags.SetProperty, null, oIntegracja, new Object[] { true });



                // The three "Nie rozliczone" kinds differ only in StanType (4, 3 and 2) and all
                // pass SubjectType -1.
                if (sRodzaj == "Nie rozliczone przet.")
                {

                    oIntegracja.GetType().InvokeMember("StanType",
                    BindingFlags.SetProperty, null, oIntegracja, new Object[] { 4 });
                    
                    oIntegracja.GetType().InvokeMember("SubjectType",
                    BindingFlags.SetProperty, null, oIntegracja, new Object[] { -1 });

                }
                if (sRodzaj == "Nie rozliczone term.")
                {
                    oIntegracja.GetType().InvokeMember("StanType",
                    BindingFlags.SetProperty, null, oIntegracja, new Object[] { 3 });

                    oIntegracja.GetType().InvokeMember("SubjectType",
                    BindingFlags.SetProperty, null, oIntegracja, new Object[] { -1 });

                }
                if (sRodzaj == "Nie rozliczone wszystkie")
                {
                    oIntegracja.GetType().InvokeMember("StanType",
                    BindingFlags.SetProperty, null, oIntegracja, new Object[] { 2 });

                    oIntegracja.GetType().InvokeMember("SubjectType",
                    BindingFlags.SetProperty, null, oIntegracja, new Object[] { -1 });

                }
                // Reset before the dictionary dialogs so a value left from an earlier search
                // cannot pass as a new choice; -1 after a dialog means WpiszDaneBeneficjenta set
                // nothing.
                IdSlownika = -1;
                if (sRodzaj == "Kontrahent")
                {
                    SlownikDelegate dx = new SlownikDelegate(WpiszDaneBeneficjenta);
                    frm_Kontrahenci frm = new frm_Kontrahenci(new object[] { true, 0, dx});
                    // The dialog reports its choice through the callback dx, which writes
                    // IdSlownika; a cancel or no choice only makes the method return false, the
                    // subject parameters below are still set.
                    if (frm.ShowDialog() == DialogResult.Cancel) bWynik = false;

                    if (IdSlownika == -1) bWynik = false;

                    // With FK integration at version 601 or above, the dictionary position is
                    // translated into the FK table's id. If no row matches, ExecuteScalar returns
                    // null and Convert.ToInt32 turns that into 0.
                    if (WelvaNex.FKForte && Integracja.ItgWersja >= 601)
                    {
                        SqlConnection cnn = new SqlConnection(WelvaNex.BazaFKCnnStr);
                        cnn.Open();
                        SqlCommand cmd = new SqlCommand("select id from dbo.fk_kontrahenci where pozycja = @pozycja", cnn);
                        cmd.Parameters.AddWithValue("@pozycja", IdSlownika);
                        IdSlownika = Convert.ToInt32(cmd.ExecuteScalar());
                        cnn.Close();
                        cnn.Dispose();
                        cmd.Dispose();
                    }

                    oIntegracja.GetType().InvokeMember("StanType",
                 BindingFlags.SetProperty, null, oIntegracja, new Object[] { 2 });

                    oIntegracja.GetType().InvokeMember("SubjectType",
                 BindingFlags.SetProperty, null, oIntegracja, new Object[] { 2 });

                    oIntegracja.GetType().InvokeMember("SubjectId",
                 BindingFlags.SetProperty, null, oIntegracja, new Object[] { IdSlownika });


                }
                // Same flow as the Kontrahent branch but with the employee dictionary, SubjectType
                // 1 and the fk_pracownicy lookup; here SubjectType is set before the FK
                // translation.
                if (sRodzaj == "Pracownik")
                {
                    SlownikDelegate dx = new SlownikDelegate(WpiszDaneBeneficjenta);
                    frm_Pracownicy frm = new frm_Pracownicy(new object[] { true, 0, dx });
                    if (frm.ShowDialog() == DialogResult.Cancel)
                    {
                        bWynik = false;
                    }
                    if (IdSlownika == -1)
                    {
                        bWynik = false;
                    }

                    oIntegracja.GetType().InvokeMember("StanType",
                   BindingFlags.SetProperty, null, oIntegracja, new Object[] { 2 });

                    oIntegracja.GetType().InvokeMember("SubjectType",
                    BindingFlags.SetProperty, null, oIntegracja, new Object[] { 1 });

                    if (WelvaNex.FKForte && Integracja.ItgWersja >= 601)
                    {
                        SqlConnection cnn = new SqlConnection(WelvaNex.BazaFKCnnStr);
                        cnn.Open();
                        SqlCommand cmd = new SqlCommand("select id from dbo.fk_pracownicy where pozycja = @pozycja", cnn);
                        cmd.Parameters.AddWithValue("@pozycja", IdSlownika);
                        IdSlownika = Convert.ToInt32(cmd.ExecuteScalar());
                        cnn.Close();
                        cnn.Dispose();
                        cmd.Dispose();
                    }

                    oIntegracja.GetType().InvokeMember("SubjectId",
                    BindingFlags.SetProperty, null, oIntegracja, new Object[] { IdSlownika });
                }
                // Same flow again with the tax-office dictionary, SubjectType 4 and the
                // fk_urzad_sk lookup.
                if (sRodzaj == "Urząd Skarbowy")
                {
                    SlownikDelegate dx = new SlownikDelegate(WpiszDaneBeneficjenta);
                    frm_Urzedy frm = new frm_Urzedy(new object[] { true, 0, dx });
                    if (frm.ShowDialog() == DialogResult.Cancel) bWynik = false;

                    if (IdSlownika == -1) bWynik = false;
                    oIntegracja.GetType().InvokeMember("StanType",
                    BindingFlags.SetProperty, null, oIntegracja, new Object[] { 2 });

                    oIntegracja.GetType().InvokeMember("SubjectType",
                    BindingFlags.SetProperty, null, oIntegracja, new Object[] { 4 });

                    if (WelvaNex.FKForte && Integracja.ItgWersja >= 601)
                    {
                        SqlConnection cnn = new SqlConnection(WelvaNex.BazaFKCnnStr);
                        cnn.Open();
                        SqlCommand cmd = new SqlCommand("select id from dbo.fk_urzad_sk where pozycja = @pozycja", cnn);
                        cmd.Parameters.AddWithValue("@pozycja", IdSlownika);
                        IdSlownika = Convert.ToInt32(cmd.ExecuteScalar());
                        cnn.Close();
                        cnn.Dispose();
                        cmd.Dispose();
                    }

                    oIntegracja.GetType().InvokeMember("SubjectId",
                    BindingFlags.SetProperty, null, oIntegracja, new Object[] { IdSlownika });
                }
                // Searches by account without a dialog: StanType 2 and SubjectType 0, with no
                // SubjectId.
                if (sRodzaj == "Konto")
                {
                    oIntegracja.GetType().InvokeMember("StanType",
                   BindingFlags.SetProperty, null, oIntegracja, new Object[] { 2 });

                    oIntegracja.GetType().InvokeMember("SubjectType",
                    BindingFlags.SetProperty, null, oIntegracja, new Object[] { 0 });
                }

                // Only shows a message box; no search parameter is added for this kind.
                if (sRodzaj == "Znacznik")
                {
                    MessageBox.Show("Znacznik");
                }


                if (sRodzaj == "Złożone")
                {
                    // The complex-search dialog gets the ParametryWyszukiwaniaZlozonego delegate;
                    // the values applied below are read from this form's fields after the dialog
                    // closes.
                    WyszukiwanieZlozone ZapParam = new WyszukiwanieZlozone(ParametryWyszukiwaniaZlozonego);

                    frm_WyszukiwanieZlozoneRozrachunki frm = new frm_WyszukiwanieZlozoneRozrachunki(ZapParam);

                    if (frm.ShowDialog() == DialogResult.Cancel)
                    {
                        bWynik = false;
                    }
                    frm = null;




                    // Overrides the permission-based Type set earlier with iZNW.
                    oIntegracja.GetType().InvokeMember("Type",
                    BindingFlags.SetProperty, null, oIntegracja, new Object[] { iZNW });

                    oIntegracja.GetType().InvokeMember("StanType",

                    BindingFlags.SetProperty, null, oIntegracja, new Object[] { iStanType });

                    oIntegracja.GetType().InvokeMember("SubjectType",

                    BindingFlags.SetProperty, null, oIntegracja, new Object[] { iKhType });

                    // Each optional criterion is sent only when set: a non-zero subject id, a
                    // positive marker, positive amounts, a positive synthetic account, non-empty
                    // date or document-name strings.
                    if (iKhId != 0)
                        oIntegracja.GetType().InvokeMember("SubjectId",

                        BindingFlags.SetProperty, null, oIntegracja, new Object[] { iKhId });


                    // A single marker is passed as a range whose start and end are equal, for
                    // example 5 gives ZnacznikOd 5 and ZnacznikDo 5.
                    if (iZnacznik > 0)
                    {
                        oIntegracja.GetType().InvokeMember("ZnacznikOd",
                        BindingFlags.SetProperty, null, oIntegracja, new Object[] { iZnacznik });

                        oIntegracja.GetType().InvokeMember("ZnacznikDo",
                        BindingFlags.SetProperty, null, oIntegracja, new Object[] { iZnacznik });
                    }

                    if (dKwotaOd > 0)
                        oIntegracja.GetType().InvokeMember("KWOTAOD",
                        BindingFlags.SetProperty, null, oIntegracja, new Object[] { dKwotaOd });

                    if (dKwotaDo > 0)
                        oIntegracja.GetType().InvokeMember("KWOTADO",
                        BindingFlags.SetProperty, null, oIntegracja, new Object[] { dKwotaDo });

                    // SetKonto is a method call, not a property, and takes the synthetic account
                    // plus five analytic levels in this order.
                    if (iSynt > 0)
                        oIntegracja.GetType().InvokeMember("SetKonto",
                        BindingFlags.InvokeMethod, null, oIntegracja, new Object[] { iSynt, iAnal1, iAnal2, iAnal3, iAnal4, iAnal5 });

                    if (sTerminOD != "")
                        oIntegracja.GetType().InvokeMember("DataOd",
                        BindingFlags.SetProperty, null, oIntegracja, new Object[] { sTerminOD });

                    if (sTerminDO != "")
                        oIntegracja.GetType().InvokeMember("DataDo",
                        BindingFlags.SetProperty, null, oIntegracja, new Object[] { sTerminDO });

                    if (sDokName != "")
                        oIntegracja.GetType().InvokeMember("DocumentName",
                        BindingFlags.SetProperty, null, oIntegracja, new Object[] { sDokName });
                }
            this.Refresh();
            WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia).Refresh();
            // On success the grid is detached from its old data so it shows nothing stale while
            // Integracja loads the new result.
            if (bWynik)
            {
                gridEX1.DataSource = null;
                gridEX1.Refresh();
                this.Refresh();
            }
            return bWynik;
        }

        /// <summary>
        /// Callback that replaces the Transakcje rows of Ds with those of the DataSet Integracja
        /// loaded. Rows are cleared first because merging only adds or matches rows and would
        /// otherwise keep the previous search's transactions.
        /// </summary>
        public void PrzepiszDataSeta(ref System.Data.DataSet DDs)
        {
            try
            {
                if (Ds.Tables["Transakcje"] != null)
                {
                    Ds.Tables["Transakcje"].Rows.Clear();
                }

                // Merging a row array puts the rows into the table of the same name in Ds. Any
                // exception from the clear or the merge is caught and dropped, so the caller gets
                // no error signal.
                Ds.Merge(DDs.Tables["Transakcje"].Select());

            }
            catch
            {

            }
        }

        /// <summary>
        /// Runs the search only when the clicked node is the selected node; for any other node the
        /// handler returns at once.
        /// </summary>
        private void Drzewko_NodeMouseClick(object sender,
            TreeNodeMouseClickEventArgs e)
        {
            if (Drzewko.SelectedNode.Equals(e.Node) == false) return;
            DrzewkoRun(e.Node);
            return;


        }
        /// <summary>
        /// Runs one search for a tree node and shows the result. The node's text decides the
        /// source: the root does nothing, "Zapamiętane" uses the saved DataSet, and any other text
        /// is passed to Integracja as the search kind. Afterwards a permission-based row filter is
        /// applied and the grid is bound to the filtered view.
        /// </summary>
        private void DrzewkoRun(TreeNode eNode)
        {
            if (eNode.Text == "Rozrachunki") return;

            // Dictionary-based searches need full rights or dictionary-data rights; without either
            // the user sees a message and nothing is loaded.
            if (eNode.Text == "Kontrahent" ||
            eNode.Text == "Pracownik" || eNode.Text == "Urząd Skarbowy")
            {
                if (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.PełneUprawnienie,
                    DaneUsera.Uprawnienia, false)
                    && !WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.DaneSlownikowe,
                    DaneUsera.Uprawnienia, false))
                {
                    MessageBox.Show("Brak wystarczających uprawnień",
                    "Wyszukiwanie rozrachunków...", MessageBoxButtons.OK,
                    MessageBoxIcon.Stop);
                    return;
                }
            }

            if (eNode.Text == "Zapamiętane")
            {
                // The saved result is copied so that edits in this window do not change
                // WelvaNex.DsTR. The copy replaces Ds, so later filters work on the copy.
                if (WelvaNex.DsTR == null)
                {
                    Ds.Tables["Rozliczenia"].Clear();
                    Ds.Tables["Transakcje"].Clear();
                }
                else
                   Ds=WelvaNex.DsTR.Copy();

                gridEX1.DataSource = null;
                gridEX1.DataSource = Ds;
            }
            else
            {
                // The three delegates let Integracja call back into this form during the load: one
                // sets the search parameters, one copies the result into Ds and one moves the
                // progress bar.
                Integracja Inte = new Integracja();
                FirstDelegate dx = new FirstDelegate(UstawParametryWyszukiwania);
                DsDelegate d = new DsDelegate(PrzepiszDataSeta);
                ProgressDelegate p = new ProgressDelegate(PasekPostepu);
                if (Ds == null) Ds = new DataSet();

                // Child rows are removed before a new load so the expanded rows cannot show
                // positions from the previous result; PobierzPozycjeFK reloads them on demand.
                if (Ds.Tables["Rozliczenia"] != null)
                {
                    Ds.Tables["Rozliczenia"].Rows.Clear();
                }

                bool odp = Inte.ZaladujTransakcje(dx, d, p, Convert.ToString(eNode.Text));
                Inte = null;

                // A false result, for example from a cancelled dialog, leaves the grid unbound,
                // since UstawParametryWyszukiwania already cleared it.
                if (odp == false) return;
            }


            // As with Type above, each permission block overrides the filter of the one before, so
            // the last matching block wins. Trace: a Zobowiazania-only user sees rows with Kwota
            // above 0 and Pozostalo at least 0.009, so 0.005 left is hidden. A Naleznosci-only
            // user sees every row with a negative Kwota. A user with both sees either kind.
            string sFP = UstawFiltrRozrachunkiKontrahentPracownik();
            bool bTakFP = false;

            if (WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.Zobowiazania,
                DaneUsera.Uprawnienia))
            {
                if (sFP == "")
                {
                    Ds.Tables["Transakcje"].DefaultView.RowFilter =
                      "Pozostalo>=0.009 and Kwota>0.0";
                    bTakFP = true;
                }
                else
                {
                    Ds.Tables["Transakcje"].DefaultView.RowFilter =
                    "Pozostalo>=0.009 and Kwota>0.0 and " + sFP;
                    bTakFP = true;
                }


            }

            if (WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.Naleznosci,
                DaneUsera.Uprawnienia))
            {
                if (sFP == "")
                {
                    Ds.Tables["Transakcje"].DefaultView.RowFilter =
                      "Kwota<0.0";
                    bTakFP = true;
                }
                else
                {
                    Ds.Tables["Transakcje"].DefaultView.RowFilter =
                    "Kwota<0.0 and " + sFP;
                    bTakFP = true;
                }
            }

            if (WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.Naleznosci,
            DaneUsera.Uprawnienia) &&
            WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.Zobowiazania,
            DaneUsera.Uprawnienia))
            {
                if (sFP == "")
                {
                    Ds.Tables["Transakcje"].DefaultView.RowFilter =
                      "Pozostalo>=0.009 or kwota < 0.0";
                    bTakFP = true;
                }
                else
                {
                    Ds.Tables["Transakcje"].DefaultView.RowFilter =
                    "(Pozostalo>=0.009 or kwota < 0.0) and " + sFP;
                    bTakFP = true;
                }
            }

            // Without either permission, only the extra filter returned by
            // UstawFiltrRozrachunkiKontrahentPracownik is applied, if it is non-empty.
            if (bTakFP == false && sFP != "")
                Ds.Tables["Transakcje"].DefaultView.RowFilter = sFP;

            // StanType 1 removes every filter, including the permission-based one, so all loaded
            // rows are shown.
            if (iStanType == 1)
            {
                Ds.Tables["transakcje"].DefaultView.RowFilter = "";
            }

            // Binding to DefaultView makes the grid show only the rows that pass the RowFilter set
            // above.
            gridEX1.DataSource = Ds.Tables["Transakcje"].DefaultView;
            gridEX1.RootTable.ChildTables["Rozrachunki"].DataMember = "REL_P_K";


            // Replaces two calendar button captions: the "none" button gets an empty caption and
            // the "today" button gets "Dziś".
            Janus.Windows.GridEX.GridEXBuiltInTextList textList =
            gridEX1.BuiltInTexts;
            textList[Janus.Windows.GridEX.GridEXBuiltInText.CalendarNoneButtonText] = "";
            textList[Janus.Windows.GridEX.GridEXBuiltInText.CalendarTodayButtonText] = "Dziś";

            gridEX1.Refresh();
            ResizeGridEX1();
            return;
        }
        #region Expanding row

        /// <summary>
        /// Loads the child rows of transaction IdT into Rozliczenia when its grid row is expanded.
        /// The SQL part reads positions from tbl_Pozycje, then Integracja.ZaladujRozliczenia adds
        /// more rows for the same transaction and side iStrona.
        /// </summary>
        private void PobierzPozycjeFK(long IdT, int iStrona)
        {
            // Acts as a cache: if any child row for IdT is already loaded, nothing is queried
            // again. A transaction whose query returned no rows is queried again at its next
            // expansion.
            DataRow[] rr = Ds.Tables["Rozliczenia"].Select("IdT = " + IdT.ToString());
            if (rr.Length > 0)
            {
                rr = null;
                return;
            }

            // The left join lets a grouping row replace both the transaction id and the amount of
            // a position; ungrouped positions keep their own. The outer WHERE tests the derived
            // IdT, so a grouped position appears under the grouping's FK transaction. Positions
            // with status bit 2 or 16 set (mask 18) are left out, and bit 8 is shown as 'ZR'.
            SqlDataAdapter dApterates =
             new SqlDataAdapter(
             @"SELECT * FROM
            (Select     
                (select top 1 id from tbl_MapowanieKont where konto = kontofirma)  as konto,
                idOperacji as Operacje,
               case when (status & 8) > 0 then 'ZR' else '' end as FK,
               P.Id, 
               ISNULL(G.IdTransakcjiFK,p.IDTransakcji) as IdT, 
                ISNULL(G.kwota,P.KWOTA) as Kwota, 
                '' as NrEwid,
               '' as NrDokum, 
                P.Termin as Data,
                0 as Strona 
             from 
                 tbl_Pozycje P LEFT OUTER JOIN tbl_PozycjeGrupowanie G ON P.ID = G.IdPozycji
            where 
                 (status & 18) = 0 
              ) T WHERE IDT = @IdT", WelvaNex.CurrCnnStr);
            dApterates.SelectCommand.Parameters.AddWithValue("@IdT", IdT);

            try
            {
                // Fill appends the result to Rozliczenia; a database error is shown in a message
                // box and the method still goes on to the Integracja load.
                dApterates.Fill(Ds, "Rozliczenia");
                dApterates.Dispose();

            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
            finally
            {
                dApterates.Dispose();
            }
            try
            {
                // Any exception from the Integracja load is caught and ignored, so the SQL rows
                // already added stay visible.
                Integracja Inte = new Integracja();
                Inte.ZaladujRozliczenia(ref Ds, IdT, iStrona);
                Inte = null;

            }
            catch
            {

            }
        }

        /// <summary>
        /// Reloads the child rows of IdT directly from tbl_Pozycje without the grouping join.
        /// Unlike PobierzPozycjeFK it always refreshes: earlier rows for IdT are deleted first.
        /// </summary>
        private void PobierzRozliczeniaPozaFK(long IdT)
        {
            DataRow[] rr = Ds.Tables["Rozliczenia"].Select("IdT = " + IdT.ToString());

            foreach (DataRow r in rr)
            {
                r.Delete();
            }


            // AcceptChanges removes the rows marked deleted from the table, so the new Fill does
            // not meet them as pending deletions.
            Ds.Tables["Rozliczenia"].AcceptChanges();

            SqlDataAdapter dApterates =
             new SqlDataAdapter(
             "Select (select top 1 id from tbl_MapowanieKont where konto = kontofirma)  as konto, idOperacji as Operacje,case when (status & 8) > 0 then 'ZR' else '' end as FK,Id,IDTransakcji as IdT, kwota as Kwota, '' as NrEwid,'' as NrDokum, Termin as Data, 0 as Strona   from tbl_Pozycje where (status & 18) = 0  and IDTransakcji = @IdT", WelvaNex.CurrCnnStr);
            dApterates.SelectCommand.Parameters.AddWithValue("@IdT", IdT);
            try
            {
                dApterates.Fill(Ds, "Rozliczenia");
                dApterates.Dispose();

            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
            finally
            {
                dApterates.Dispose();
            }
        }

        #endregion

        /// <summary>
        /// Fills the lookup tables used by the child grid: company bank accounts, operations and
        /// account mappings. It also binds the two drop-downs and value lists to the first two. One
        /// adapter is reused by changing its command text; any failure shows a single message and
        /// skips the remaining loads, leaving tables filled earlier in place.
        /// </summary>
        private void ZaladujDostepneListy()
        {
            string sSQL = "";


            // Each display name joins system name, account and symbol; for example system "A",
            // account "123" and symbol "X" give "A  (123) - X". Only active mappings are listed.
            sSQL =
            "Select s.nazwa +'  (' + m.konto +') - ' + m.symbol as nazwa  , m.id as id , m.konto, m.bank, m.domyslny " +
            "from " +
            "tbl_WybraneSystemy s inner join tbl_mapowaniekont m " +
            "on s.id = m.idsystem and m.akt = 1 order by Nazwa";


            SqlDataAdapter dApter =
                new SqlDataAdapter(sSQL, WelvaNex.CurrCnnStr);

            try
            {
                // Rows are cleared before each Fill so a repeated call does not duplicate list
                // entries.
                if (Ds.Tables["DostepneKontaBankoweFirmy"] != null)
                {
                    Ds.Tables["DostepneKontaBankoweFirmy"].Rows.Clear();
                }



                dApter.Fill(Ds, "DostepneKontaBankoweFirmy");

                ((GridEX)gridEX1.DropDowns["KontaBankowe"]).SetDataBinding(
                      Ds.Tables["DostepneKontaBankoweFirmy"].DefaultView, "");



                Janus.Windows.GridEX.GridEXColumn bankColumn;

                bankColumn = gridEX1.RootTable.ChildTables["Rozrachunki"].Columns["KontaBankowe"];
                

     
                // The value list translates the stored account id into its display name in the
                // child column.
                bankColumn.HasValueList = true;
                

                Janus.Windows.GridEX.GridEXValueListItemCollection values;
                values = bankColumn.ValueList;

                // Populate the value list from a data table.
                values.PopulateValueList(Ds.Tables["DostepneKontaBankoweFirmy"].DefaultView, "Id", "nazwa");

                // Add items to the value list.
                values.Add(new Janus.Windows.GridEX.GridEXValueListItem(0, ""));

                dApter.SelectCommand.CommandText = "Select id, nazwa, domyslny " +
                        " from tbl_Operacje where akt = 1 order by Nazwa ";

                if (Ds.Tables["Operacje"] != null)
                    Ds.Tables["Operacje"].Rows.Clear();

                dApter.Fill(Ds, "Operacje");

                

                // The default operation is the first active operation marked domyslny = 1; if none
                // is marked it stays 0.
                l_OperacjaDomyslna = 0;

                DataRow[] rr = Ds.Tables["Operacje"].Select("domyslny = 1");
                if (rr.Length > 0)
                {
                    l_OperacjaDomyslna = Convert.ToInt64(rr[0]["id"]);
                }

                ((GridEX)gridEX1.DropDowns["Operacje"]).SetDataBinding(
                      Ds.Tables["Operacje"].DefaultView, "");


                bankColumn = gridEX1.RootTable.ChildTables["Rozrachunki"].Columns["Operacje"];


                bankColumn.HasValueList = true;

                values = bankColumn.ValueList;

                // Populate the value list from a data table.
                values.PopulateValueList(Ds.Tables["Operacje"].DefaultView, "Id", "nazwa");

                // Add items to the value list.
                values.Add(new Janus.Windows.GridEX.GridEXValueListItem(0, ""));
                dApter.SelectCommand.CommandText = "Select *  from tbl_MapowanieKont where akt = 1 ";
                if (Ds.Tables["Mapowania"] != null)
                    Ds.Tables["Mapowania"].Rows.Clear();
                dApter.Fill(Ds, "Mapowania");
            }
            catch
            {
                MessageBox.Show("Podczas pobierania listy kont bankowych wystąpiły błędy!");

            }

            finally
            {
                dApter.Dispose();
            }
        }


        /// <summary>
        /// Sizes the main grid's columns as fractions of the grid's width, e.g. at 1000 pixels
        /// Termin gets 90, Kwota 100, Nr Dokum 200 and Kontrahent 140 - 32 = 108; Znacznik stays
        /// fixed at 20.
        /// </summary>
        private void ResizeGridEX1()
        {
            gridEX1.RootTable.Columns["Znacznik"].Width = 20;
            gridEX1.RootTable.Columns["Termin"].Width =
                Convert.ToInt32(gridEX1.Width * 0.09);
            gridEX1.RootTable.Columns["Stan"].Width =
                Convert.ToInt32(gridEX1.Width * 0.05);
            gridEX1.RootTable.Columns["Kwota"].Width =
                Convert.ToInt32(gridEX1.Width * 0.1);
            gridEX1.RootTable.Columns["Waluta"].Width =
                Convert.ToInt32(gridEX1.Width * 0.05);
            gridEX1.RootTable.Columns["Nr"].Width =
                Convert.ToInt32(gridEX1.Width * 0.05);
            gridEX1.RootTable.Columns["Kontrahent"].Width =
                Convert.ToInt32(gridEX1.Width * 0.14) - 
                32;
            gridEX1.RootTable.Columns["Nr Ewid"].Width =
                Convert.ToInt32(gridEX1.Width * 0.1);
            gridEX1.RootTable.Columns["Nr Dokum"].Width =
                Convert.ToInt32(gridEX1.Width * 0.2);
            gridEX1.RootTable.Columns["Data Dok"].Width =
                Convert.ToInt32(gridEX1.Width * 0.09);
            gridEX1.RootTable.Columns["Nr Konta"].Width =
                Convert.ToInt32(gridEX1.Width * 0.1);
            gridEX1.RootTable.Columns["Pozostalo"].Width =
                Convert.ToInt32(gridEX1.Width * 0.1);
        }


        /// <summary>
        /// Progress callback for the Integracja load: shows or hides the status bar and sets the
        /// first panel's progress. Visibility is set only when it changes.
        /// </summary>
        private void PasekPostepu(long max, long wartosc, bool visible)
        {
            if (StatusBar.Visible != visible)
                StatusBar.Visible = visible;
            StatusBar.Panels[0].ProgressBarMaxValue = (int)max;
            // If the value exceeds the maximum, the maximum is raised to the value first, so e.g.
            // max 100 and value 120 end with max 120 and value 120.
            if (wartosc > max)
            {
                StatusBar.Panels[0].ProgressBarMaxValue = (int)wartosc;
            }
            StatusBar.Panels[0].ProgressBarValue = (int)wartosc;
        }


        private void gridEX1_RowDoubleClick(object sender,
            Janus.Windows.GridEX.RowActionEventArgs e)
        {
            // A double click starts a single transfer only when multi-select is off and the "use"
            // button is visible.
            if (!bMultiSelect && cmd_Uzyj.Visible)
                PrzelewPojedynczy();

        }

        /// <summary>
        /// Dictionary-dialog callback that records the chosen row's Id in IdSlownika. If the row
        /// has no convertible Id, the exception is swallowed and IdSlownika keeps -1, which
        /// UstawParametryWyszukiwania treats as no choice.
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
        #endregion

        #region Menu kontekstowe

        /// <summary>
        /// Loads a transaction's child rows before the grid expands it, so the REL_P_K child table
        /// already has data; the row's Id and Strona pick the transaction and side, with a wait
        /// cursor shown during the load.
        /// </summary>
        private void gridEX1_ExpandingRow(object sender, Janus.Windows.GridEX.RowActionCancelEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            long lId = Convert.ToInt64(e.Row.Cells["Id"].Value);

            int iS = Convert.ToInt32(e.Row.Cells["Strona"].Value);
            PobierzPozycjeFK(lId, iS);

            Cursor.Current = Cursors.Default;

        }

        #endregion


    }
}
