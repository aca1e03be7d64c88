/*
 * Fills the settlements form's transaction grid according to the tree node the user picks, and
 * loads settlement rows and lookup lists on demand. DrzewkoRun maps each node caption to a search.
 * It may first ask for permissions or open a selection dialog, then builds two SQL filter strings
 * and passes them with a mode code to WpiszTransakcjeFKF, after WpiszRozliczeniaHBank has filled
 * the settlements. All searches share the form-level DataSet Ds, with tables "Transakcje" and
 * "Rozliczenia" linked by relation REL_P_K. The FK and bank settlements of a transaction are read
 * only when its grid row is expanded.
 */
using Janus.Windows.GridEX;
using LanteDex;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TalveTec
{
    public partial class frm_Rozrachunki2 : Form
    {
        /// <summary>
        /// Doubles every apostrophe so the value can sit inside a quoted SQL literal, e.g. ab'c
        /// becomes ab''c; null is returned unchanged.
        /// </summary>
        private static string ZabezpieczSql(string sTekst)
        {
            if (sTekst == null)
                return null;
            return sTekst.Replace("'", "''");
        }

        /// <summary>
        /// Dispatches on the clicked node's caption. Each search branch refills the settlements,
        /// rebinds the grid and runs WpiszTransakcjeFKF with a mode code (1 to 4) and two filters.
        /// The first filter uses the k, p and u join aliases, the second the t.subtyp and
        /// t.IDslownika columns. Branches that return early, on cancel, no selection or missing
        /// rights, skip the final grid binding at the end of the method.
        /// </summary>
        void DrzewkoRun(TreeNode eNode)
        {
            // Second-query filter; only the "Złożone" branch adds to it, and every other branch
            // passes its own literal.
            string WarunekNieRozliczoneTransakcje = " 1=1 ";
            // The button's caption and colour are reset on each run because the "Zbiorczy MPP"
            // branch changes them to "Użyj MPP" in red.
            cmd_Uzyj.Text = "Użyj";
            cmd_Uzyj.StateStyles.FormatStyle.ForeColor = Color.Black;
            // Schema prefix put in front of the fk_ dictionary tables in the queries below; from
            // integration version 770 on, the FK schema is used instead of dbo.
            string WlaciwaTabela = "dbo.";
            if (Integracja.ItgWersja >= 770)
                WlaciwaTabela = "FK.";
            // The root node starts no search and returns before Ds is created or the grid is
            // rebound.
            if (eNode.Text == "Rozrachunki") return;
            if (Ds == null)
                Ds = new DataSet();
            if (eNode.Text == "Nie rozliczone przet.")
            {
                // Modes 1, 2 and 3 need no filter strings, so both filters are passed empty.
                WpiszRozliczeniaHBank(ref Ds);
                WpiszTransakcjeFKF(1, ref Ds, "", "");
                gridEX1.DataSource = Ds;
            }
            else if (eNode.Text == "Nie rozliczone term.")
            {
                WpiszRozliczeniaHBank(ref Ds);
                WpiszTransakcjeFKF(2, ref Ds, "", "");
            }
            else if (eNode.Text == "Nie rozliczone wszystkie")
            {
                WpiszRozliczeniaHBank(ref Ds);
                gridEX1.DataSource = Ds;
                WpiszTransakcjeFKF(3, ref Ds, "", "");
            }
            else if (eNode.Text == "Kontrahent")
            {
                // The caption is already known to be "Kontrahent" here, so this test holds and the
                // rights check always runs: the user needs full rights or dictionary-data rights.
                if (new string[] { "Kontrahent", "Pracownik", "Urząd Skarbowy" }
                .Contains(eNode.Text))
                {
                    if (WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.PełneUprawnienie, DaneUsera.Uprawnienia, false) == false)
                        if (WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.DaneSlownikowe, DaneUsera.Uprawnienia, false) == false)
                        {
                            MessageBox.Show("Brak wystarczających uprawnień", "Wyszukiwanie rozrachunków...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                }

                // The contractor dialog gets WpiszDaneBeneficjenta as its callback; IdSlownika is
                // read after the dialog closes, and -1 there ends the search.
                SlownikDelegate akt = WpiszDaneBeneficjenta;
                frm_Kontrahenci eForm = new frm_Kontrahenci(new object[] { true, 0, akt, string.Empty, false, true });
                if (eForm.ShowDialog() == DialogResult.Cancel) return;
                if (IdSlownika == -1)
                {
                    return;
                } 
                else
                {
                    // From integration version 600 on, dictionary positions are turned into FK
                    // ids. WelvaNex.sDsKh can hold a comma-separated list of positions from a
                    // multi-selection; otherwise the single IdSlownika is translated.
                    if (Integracja.ItgWersja >= 600)
                    {
                        if (string.IsNullOrEmpty(WelvaNex.sDsKh) == false)
                        {
                            SqlConnection CnnFK = new SqlConnection(WelvaNex.BazaFKCnnStr);
                            CnnFK.Open();
                            // The list is rebuilt from the ids returned: positions "12,15" mapping
                            // to ids 101 and 102 give "101,102," and the trailing comma is then
                            // cut off. If no row matches, sDsKh stays empty.
                            SqlCommand ceCnn = new SqlCommand("select id from " + WlaciwaTabela + "fk_kontrahenci where pozycja in (" + WelvaNex.sDsKh + ")", CnnFK);
                            WelvaNex.sDsKh = string.Empty;
                            SqlDataReader dr = ceCnn.ExecuteReader();
                            while (dr.Read())
                            {
                                WelvaNex.sDsKh = WelvaNex.sDsKh + dr["id"].ToString() + ",";
                            }
                            if (string.IsNullOrEmpty(WelvaNex.sDsKh) == false)
                                WelvaNex.sDsKh = WelvaNex.sDsKh.Substring(0, WelvaNex.sDsKh.Length - 1);
                            dr.Dispose();
                            CnnFK.Close();
                            CnnFK.Dispose();
                            ceCnn.Dispose();
                        }
                        else
                        {
                            SqlConnection CnnFK = new SqlConnection(WelvaNex.BazaFKCnnStr);
                            CnnFK.Open();
                            SqlCommand ceCnn = new SqlCommand("select id from " + WlaciwaTabela + "fk_kontrahenci where pozycja = " + Convert.ToString(IdSlownika), CnnFK);
                            // ExecuteScalar returns the id of the first matching row. With no
                            // match it returns null and Convert.ToInt32 turns that into 0.
                            IdSlownika = Convert.ToInt32(ceCnn.ExecuteScalar());
                            CnnFK.Close();
                            CnnFK.Dispose();
                            ceCnn.Dispose();
                        }
                    }
                    WpiszRozliczeniaHBank(ref Ds);
                    // The grid is detached before the DataSet is refilled and bound again
                    // afterwards.
                    gridEX1.DataSource = null;
                    // When a list of ids is present it takes precedence over the single
                    // IdSlownika. Both filters limit rows to contractor transactions ('K') that
                    // are not settled or still have an amount left.
                    if (string.IsNullOrEmpty(WelvaNex.sDsKh) == false)
                        WpiszTransakcjeFKF(4, ref Ds, " t.rozliczona=0 and isnull(k.ID,-2) in (" + WelvaNex.sDsKh + ")", " t.pozostalo>0 and t.subtyp = 'K 'and isnull(t.IDslownika,-2) in (" + WelvaNex.sDsKh + ")");
                    else
                        WpiszTransakcjeFKF(4, ref Ds, " t.rozliczona=0 and isnull(k.ID,-2) in (" + IdSlownika.ToString() + ")", " t.pozostalo>0 and t.subtyp = 'K' and isnull(t.IDslownika,-2) in (" + IdSlownika.ToString() + ")");
                    gridEX1.DataSource = Ds;
                }
                
            }
            else if (eNode.Text == "Pracownik")
            {
                // As in the contractor branch, the caption is in the list, so the rights check
                // always applies.
                if (new string[] { "Kontrahent", "Pracownik", "Urząd Skarbowy" }
                .Contains(eNode.Text))
                {
                    if (WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.PełneUprawnienie, DaneUsera.Uprawnienia, false) == false)
                        if (WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.DaneSlownikowe, DaneUsera.Uprawnienia, false) == false)
                        {
                            MessageBox.Show("Brak wystarczających uprawnień", "Wyszukiwanie rozrachunków...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                }

                SlownikDelegate akt = WpiszDaneBeneficjenta;
                // The employee dialog works the same way as the contractor one, but only a single
                // IdSlownika is handled; there is no list form.
                frm_Pracownicy eForm = new frm_Pracownicy(new object[] { true, 0, akt });
                if (eForm.ShowDialog() == DialogResult.Cancel) return;
                if (IdSlownika == -1)
                {
                    return;
                }
                else
                {
                    // Translates the employee position into its FK id from fk_pracownicy before
                    // filtering.
                    if (Integracja.ItgWersja >= 600)
                    {
                        SqlConnection CnnFK = new SqlConnection(WelvaNex.BazaFKCnnStr);
                        CnnFK.Open();
                        SqlCommand ceCnn = new SqlCommand("select id from " + WlaciwaTabela + "fk_pracownicy where pozycja = " + Convert.ToString(IdSlownika), CnnFK);
                        IdSlownika = Convert.ToInt32(ceCnn.ExecuteScalar());
                        CnnFK.Close();
                        CnnFK.Dispose();
                        ceCnn.Dispose();
                    }
                    WpiszRozliczeniaHBank(ref Ds);
                    gridEX1.DataSource = null;
                    // Employee transactions are matched through alias p and subtype 'P'. The
                    // second filter accepts any nonzero remaining amount, negative ones included.
                    WpiszTransakcjeFKF(4, ref Ds, " t.rozliczona=0 and isnull(p.ID,-2) = " + IdSlownika.ToString(), " t.pozostalo <> 0 and t.subtyp = 'P' and isnull(t.IDslownika, -2) = " + IdSlownika.ToString());
                    gridEX1.DataSource = Ds;
                }
            }
            else if (eNode.Text == "Urząd skarbowy")
            {
                if (new string[] { "Kontrahent", "Pracownik", "Urząd skarbowy" }
                .Contains(eNode.Text))
                {
                    if (WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.PełneUprawnienie, DaneUsera.Uprawnienia, false) == false)
                        if (WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.DaneSlownikowe, DaneUsera.Uprawnienia, false) == false)
                        {
                            MessageBox.Show("Brak wystarczających uprawnień", "Wyszukiwanie rozrachunków...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                }

                SlownikDelegate akt = WpiszDaneBeneficjenta;
                // The tax office dialog fills IdSlownika through the same callback.
                frm_Urzedy eForm = new frm_Urzedy(new object[] { true, 0, akt });
                if (eForm.ShowDialog() == DialogResult.Cancel) return;
                if (IdSlownika == -1) 
                {
                    return;
                }
                else
                {
                    // This translation starts at integration version 601, not 600 as for
                    // contractors and employees.
                    if (Integracja.ItgWersja >= 601)
                    {
                        SqlConnection CnnFK = new SqlConnection(WelvaNex.BazaFKCnnStr);
                        CnnFK.Open();
                        SqlCommand ceCnn = new SqlCommand("select id from " + WlaciwaTabela + "fk_urzad_sk where pozycja = " + Convert.ToString(IdSlownika), CnnFK);
                        IdSlownika = Convert.ToInt32(ceCnn.ExecuteScalar());
                        CnnFK.Close();
                        CnnFK.Dispose();
                        ceCnn.Dispose();
                    }
                    WpiszRozliczeniaHBank(ref Ds);
                    gridEX1.DataSource = null;
                    // Tax office transactions are matched through alias u and subtype 'U'.
                    WpiszTransakcjeFKF(4, ref Ds, " t.rozliczona=0 and isnull(u.ID,-2) = " + IdSlownika.ToString(), " t.pozostalo <> 0 and t.subtyp = 'U' and isnull(t.idslownika,-2) = " + IdSlownika.ToString());
                    gridEX1.DataSource = Ds;
                }
            }
            else if (eNode.Text == "Pozostałe konta")
            {
                WpiszRozliczeniaHBank(ref Ds);
                gridEX1.DataSource = null;
                // With each missing ID counted as -2, three unmatched joins add up to -6. The
                // second filter keeps rows whose dictionary id is null or empty.
                WpiszTransakcjeFKF(4, ref Ds, " t.rozliczona=0 and ((isnull(k.ID,-2) + isnull(p.ID,-2) + isnull(u.ID,-2)) " + " = -6)", " t.pozostalo <> 0 and (((t.idSlownika) is null) or t.idslownika ='')");
                gridEX1.DataSource = Ds;
            }
            else if (eNode.Text == "LORLARIA")
            {
                WpiszRozliczeniaHBank(ref Ds);
                gridEX1.DataSource = null;
                // "1=0" leaves out every row from the first query and "1=1" keeps all rows of the
                // second. The view is then narrowed to the LORLARIA source by extending the
                // RowFilter that WpiszTransakcjeFKF left on the view.
                WpiszTransakcjeFKF(4, ref Ds, "1=0", "1=1");
                Ds.Tables["Transakcje"].DefaultView.RowFilter = Ds.Tables["Transakcje"].DefaultView.RowFilter + " and Zrodlo ='LORLARIA'";
                gridEX1.DataSource = Ds;
            }
            else if (eNode.Text == "Zapamiętane")
            {
                // Shows the stored result set. The current tables are emptied, then Ds is replaced
                // by a DataSet.Copy of WelvaNex.DsTR, so filtering here does not change the shared
                // set.
                Ds.Tables["Rozliczenia"].Clear();
                Ds.Tables["Transakcje"].Clear();
                if (WelvaNex.DsTR == null)
                {
                    gridEX1.DataSource = null;
                    ResizeGridEX1();
                    return;
                }
                Ds = WelvaNex.DsTR.Copy();
                if (Ds == null)
                {
                    gridEX1.DataSource = null;
                    ResizeGridEX1();
                    return;
                }
                gridEX1.DataSource = null;
                gridEX1.DataSource = Ds;
                // The three permission checks run in order, and each one overwrites RowFilter, so
                // the last match wins. Payables only shows positive amounts with at least 0.009
                // left. Receivables only shows negative amounts. Both rights together show either
                // kind.
                if (WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.Zobowiazania, DaneUsera.Uprawnienia, false) == true)
                {
                    Ds.Tables["Transakcje"].DefaultView.RowFilter = "Pozostalo>=0.009 and Kwota>0.0";
                }
                if (WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.Naleznosci, DaneUsera.Uprawnienia, false) == true)
                {
                    Ds.Tables["Transakcje"].DefaultView.RowFilter = " Kwota<0.0";
                }
                if (WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.Naleznosci, DaneUsera.Uprawnienia, false) == true && WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.Zobowiazania, DaneUsera.Uprawnienia, false) == true)
                {
                    Ds.Tables["Transakcje"].DefaultView.RowFilter = "Pozostalo>=0.009 or kwota < 0.0";
                }
            }
            else if (eNode.Text =="Złożone")
            {
                // The complex-search dialog gets a new WyszukiwanieZlozone built from the form's
                // stored parameters. On cancel nothing is searched; otherwise the search fields
                // iStanType, iZNW, iKhType and the others are read to build both filters.
                WyszukiwanieZlozone ParametryWyszukiwaniaZlozonego = new WyszukiwanieZlozone(this.ParametryWyszukiwaniaZlozonego);
                frm_WyszukiwanieZlozoneRozrachunki s = new frm_WyszukiwanieZlozoneRozrachunki(ParametryWyszukiwaniaZlozonego);
                if (s.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                    return;
                WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia).Refresh();

                    #region  wyszukiwanie złożonym

                string WarunekSelectFK = " 1=1 ";
                // iStanType picks the state: 1 settled, 2 unsettled, 3 unsettled and not yet due
                // (or with no due date), 4 unsettled and due today or earlier. Dates are compared
                // as yyyy-mm-dd text (style 120), so the time of day is ignored.
                if (iStanType == 1)
                {
                    WarunekSelectFK += " and t.rozliczona = 1 ";
                    WarunekNieRozliczoneTransakcje += " and t.rozliczona = 1 ";
                }
                if (iStanType == 2)
                {
                    WarunekSelectFK += " and t.rozliczona = 0 ";
                    WarunekNieRozliczoneTransakcje += " and t.rozliczona = 0 ";
                }
                if(iStanType == 3)
                {
                    WarunekSelectFK += " and t.rozliczona = 0 and (t.termin is null or convert(varchar(10),t.termin,120)>convert(varchar(10),getdate(),120)) ";
                    WarunekNieRozliczoneTransakcje += " and t.rozliczona = 0 and (t.termin is null or convert(varchar(10),t.termin,120)>convert(varchar(10),getdate(),120)) ";
                }
                if (iStanType == 4)
                {
                    WarunekSelectFK += " and t.rozliczona = 0 and (convert(varchar(10),t.termin,120)<=convert(varchar(10),getdate(),120)) ";
                    WarunekNieRozliczoneTransakcje += " and t.rozliczona = 0 and (convert(varchar(10),t.termin,120)<=convert(varchar(10),getdate(),120)) ";
                }
                // The signed amount negates side 0 and keeps side 1. For example, side 0 with
                // Kwota 100 gives -100, which fails "> 0.001". The first filter takes Kwota_w when
                // a currency is set. If iZNW is 1, only positive amounts are kept.
                if (iZNW == 1)
                {
                    // Setting the INI key PokazKorektyWZobowiazaniach to "1" also lets side-1 FVZ
                    // documents through the first filter, whatever their sign.
                    string PokazKorektyWZobowiazaniach = WelvaNex.CzytajINI("PokazKorektyWZobowiazaniach");
                    if (PokazKorektyWZobowiazaniach != "1")
                    {
                        WarunekSelectFK += " and (case t.strona when 0 then (case when t.Waluta is null then t.Kwota else t.Kwota_w end)*(-1) when 1 then " +
                        "(case when t.Waluta is null then t.Kwota else t.Kwota_w end) end) > 0.001 ";

                        WarunekNieRozliczoneTransakcje += " and (case t.strona when 0 then (case when t.Waluta is null then t.Kwota else t.Kwota end)*(-1) when 1 then " +
                        "(case when t.Waluta is null then t.Kwota else t.Kwota end) end) > 0.001 ";
                    }
                    else
                    {
                        WarunekSelectFK += "  and ((case t.strona when 0 then (case when t.Waluta is null then t.Kwota else t.Kwota_w end)*(-1) when 1 then " +
                                            "(case when t.Waluta is null then t.Kwota else t.Kwota_w end) end) > 0.001  or( t.strona = 1 and dSkrot = 'FVZ')) ";

                        WarunekNieRozliczoneTransakcje += " and(case t.strona when 0 then(case when t.Waluta is null then t.Kwota else t.Kwota end) * (-1) when 1 then" +
                                                            "(case when t.Waluta is null then t.Kwota else t.Kwota end) end) > 0.001";

                    }
                }
                // If iZNW is 0, only zero or negative signed amounts are kept, and only in the
                // first filter.
                if (iZNW == 0)
                    WarunekSelectFK += " and (case t.strona when 0 then (case when t.Waluta is null then t.Kwota else t.Kwota_w end)*(-1) when 1 then " +
                        "(case when t.Waluta is null then t.Kwota else t.Kwota_w end) end) <= 0.0 ";

                // iKhType picks the party kind: 2 contractor, 1 employee, 4 tax office, 0 none.
                // For contractors, a list in sDsKh is used when present, and "-1" there leaves out
                // only the -2 placeholder; otherwise the single iKhId is used.
                if (iKhType == 2)
                    if (string.IsNullOrEmpty(WelvaNex.sDsKh) == false)
                    {
                        if (WelvaNex.sDsKh == "-1") 
                        {
                            WarunekSelectFK += "and k.id not in (-2) ";
                            WarunekNieRozliczoneTransakcje += "and t.idslownika not in (-2) and t.SubTyp = 'K'";
                        }
                        else 
                        {
                            WarunekSelectFK += " and isnull(k.id, -2) in (" + WelvaNex.sDsKh + ") ";
                            WarunekNieRozliczoneTransakcje += " and isnull(t.idslownika, -2) in (" + WelvaNex.sDsKh + ") and t.SubTyp = 'K' ";
                        }
                    }
                    else
                    {
                        WarunekSelectFK += " and isnull(k.id, -2) = " + iKhId.ToString() + " ";
                        WarunekNieRozliczoneTransakcje += " and isnull(t.idslownika, -2) = " + iKhId.ToString() + " and t.SubTyp = 'K' ";
                    }
                if (iKhType == 1)
                {
                    WarunekSelectFK += " and isnull(p.id, -2) = " + iKhId.ToString() + " ";
                    WarunekNieRozliczoneTransakcje += " and isnull(t.idslownika, -2) = " + iKhId.ToString() + " and t.SubTyp = 'P' ";
                }
                if (iKhType == 4)
                {
                    WarunekSelectFK += " and isnull(u.id, -2) = " + iKhId.ToString() + " ";
                    WarunekNieRozliczoneTransakcje += " and isnull(t.idslownika, -2) = " + iKhId.ToString() + " and t.SubTyp = 'U' ";
                }
                if (iKhType == 0)
                {
                    WarunekSelectFK += " and ((isnull(k.ID,-2) + isnull(p.ID,-2) + isnull(u.ID,-2)) " + " = -6) ";
                    // For "no party", the second filter requires a dictionary id of 0.
                    WarunekNieRozliczoneTransakcje += " and t.idslownika = 0";
                }
                // The marker is compared as text, so iZnacznik 66 matches a stored '66'.
                if (iZnacznik > 0)
                {
                    WarunekSelectFK += " and isnull(t.znacznik, '0') = '" + iZnacznik.ToString() + "'";
                    WarunekNieRozliczoneTransakcje += " and isnull(t.znacznik, '0') = '" + iZnacznik.ToString() + "'";
                }
                // Account segment filters (synthetic and analytic levels 1 to 5) go only into the
                // first filter; 0 or less means the segment is not restricted.
                if (iSynt > 0)
                    WarunekSelectFK += " and t.synt = " + iSynt.ToString();
                if (iAnal1 > 0)
                    WarunekSelectFK += " and isnull(t.poz1,0) = " + iAnal1.ToString();
                if (iAnal2 > 0)
                    WarunekSelectFK += " and isnull(t.poz2,0) = " + iAnal2.ToString();
                if (iAnal3 > 0)
                    WarunekSelectFK += " and isnull(t.poz3,0) = " + iAnal3.ToString();
                if (iAnal4 > 0)
                    WarunekSelectFK += " and isnull(t.poz4,0) = " + iAnal4.ToString();
                if (iAnal5 > 0)
                    WarunekSelectFK += " and isnull(t.poz5,0) = " + iAnal5.ToString();
                // A '*' in the document name becomes the SQL LIKE wildcard '%' before apostrophes
                // are doubled.
                if (sDokName != "")
                    WarunekSelectFK += " and t.dSymbol like '" + ZabezpieczSql(sDokName.Replace("*", "%")) + "'";
                if (sTerminOD != "")
                {
                    // A missing due date is replaced by a far boundary, so rows without a date
                    // always pass the lower and upper bounds.
                    WarunekSelectFK += " and isnull(t.termin, '1950-01-01') >= '" + ZabezpieczSql(sTerminOD) + "'";
                    WarunekNieRozliczoneTransakcje += " and isnull(t.termin, '1950-01-01') >= '" + ZabezpieczSql(sTerminOD) + "'";
                }
                if (sTerminDO != "")
                {
                    WarunekSelectFK += " and isnull(t.termin, '2050-01-01') <= '" + ZabezpieczSql(sTerminDO) + "'";
                    WarunekNieRozliczoneTransakcje += " and isnull(t.termin, '2050-01-01') <= '" + ZabezpieczSql(sTerminDO) + "'";
                }
                // The amount is formatted with two decimals and any comma is swapped for a dot, so
                // with a comma decimal separator 1234.5 gives "1234,50" and then "1234.50". A
                // bound of 0 or less is not applied.
                if (dKwotaOd > 0)
                {
                    WarunekSelectFK += " and (case t.strona when 0 then (case when t.Waluta is null then t.Kwota else t.Kwota_w end)*(-1) when 1 then " +
                        "(case when t.Waluta is null then t.Kwota else t.Kwota_w end) end) >= " + dKwotaOd.ToString("###########0.00").Replace(",", ".");

                    WarunekNieRozliczoneTransakcje += " and (case t.strona when 0 then (case when t.Waluta is null then t.Kwota else t.Kwota end)*(-1) when 1 then " +
                        "(case when t.Waluta is null then t.Kwota else t.Kwota end) end) >= " + dKwotaOd.ToString("###########0.00").Replace(",", ".");
                }
                if (dKwotaDo > 0)
                {
                    WarunekSelectFK += " and (case t.strona when 0 then (case when t.Waluta is null then t.Kwota else t.Kwota_w end)*(-1) when 1 then " +
                        "(case when t.Waluta is null then t.Kwota else t.Kwota_w end) end) <= " + dKwotaDo.ToString("###########0.00").Replace(",", ".");
                    WarunekNieRozliczoneTransakcje += " and (case t.strona when 0 then (case when t.Waluta is null then t.Kwota else t.Kwota end)*(-1) when 1 then " +
                        "(case when t.Waluta is null then t.Kwota else t.Kwota end) end) <= " + dKwotaDo.ToString("###########0.00").Replace(",", ".");
                }

                WpiszRozliczeniaHBank(ref Ds);
                gridEX1.DataSource = null;
                WpiszTransakcjeFKF(4, ref Ds, WarunekSelectFK, WarunekNieRozliczoneTransakcje);
                gridEX1.DataSource = Ds;
                  #endregion
            }
            else if (eNode.Text == "Wyszukiwanie po znaczniku")
            {
                // Rebuilds the child list on each click: ".Pusty" and then the characters with
                // codes 65 to 89, that is A to Y. Picking a child brings it back into this method
                // through the one-character branch below.
                eNode.Nodes.Clear();
                eNode.Nodes.Add(".Pusty");
                for (int l = 65; l <= 89; l++)
                {
                    eNode.Nodes.Add(Convert.ToChar(l).ToString());
                }
                eNode.ExpandAll();
            }
            else if (eNode.Text == "Zbiorczy MPP")
            {
                // Available only when the form is in multi-select mode; otherwise a message is
                // shown and nothing is loaded.
                if (!bMultiSelect)
                {
                    MessageBox.Show("Ta opcja jest obsługiwana tylko w trybie definiowania grupowych przelewów z Symfonii w oknie przelewów.");
                    return;
                }
                // The dialog's result is not checked. Contractor, dates and ids are stored in form
                // fields, and settlements are loaded and bound before the contractor id is tested.
                frm_WyszukiwaniePrzedzialDatKontrahent FormaWyszPrzedziałDat = new frm_WyszukiwaniePrzedzialDatKontrahent();
                FormaWyszPrzedziałDat.ShowDialog();
                KH = FormaWyszPrzedziałDat.Kontrahent;
                DataOd = FormaWyszPrzedziałDat.DataOd;
                DataDo = FormaWyszPrzedziałDat.DataDo;
                IDKH = FormaWyszPrzedziałDat.IdKH;
                WpiszRozliczeniaHBank(ref Ds);
                gridEX1.DataSource = Ds;

                if (FormaWyszPrzedziałDat.IdKH == null)
                    return;

                // The range may not be longer than the number of days in DataDo's month. With
                // DataDo in a 30-day month, a 31-day span is rejected.
                TimeSpan Różnica = Convert.ToDateTime(DataDo) - Convert.ToDateTime(DataOd);
                DateTime dpoczatek = Convert.ToDateTime(FormaWyszPrzedziałDat.DataDo);
                int dni = DateTime.DaysInMonth(dpoczatek.Year, dpoczatek.Month);

                if (Różnica.Days > dni)
                {
                    MessageBox.Show("Zakres dat nie może przekraczać " + dni + " dni.");
                    return;
                }

                // Both filters limit to the chosen contractors and the date range, the first on
                // t.data and the second on t.datadok.
                WpiszTransakcjeFKF(4, ref Ds, "isnull(k.id, -2) in ("+ FormaWyszPrzedziałDat.IdKH + ") and t.data BETWEEN '"+ ZabezpieczSql(DataOd) + "' and '"+ ZabezpieczSql(DataDo) + "'", "isnull(k.id, -2) in (" + FormaWyszPrzedziałDat.IdKH + ") and t.datadok BETWEEN '" + ZabezpieczSql(DataOd) + "' and '" + ZabezpieczSql(DataDo) + "'");

                // Marks the button as the MPP variant until the next run resets it.
                cmd_Uzyj.Text = "Użyj MPP";
                cmd_Uzyj.StateStyles.FormatStyle.ForeColor = Color.Red;

            }

            else if (eNode.Text.Length == 1 || eNode.Text == ".Pusty")
            {
                int iZnacznikTMP = 0;
                string filtr = " ";
                if (eNode.Text != ".Pusty")
                {
                    // The one-letter caption is turned into its character code, so "B" gives 66
                    // and the filter compares t.znacznik with '66'. For ".Pusty", iZnacznikTMP
                    // stays 0.
                    iZnacznikTMP = (Convert.ToChar(eNode.Text.ToString()));
                    filtr = " isnull(t.znacznik, '0') = '" + iZnacznikTMP.ToString() + "'";
                }
                else
                {
                    // Only transactions without a marker (stored as 0), as in the second filter.
                    filtr = " isnull(t.znacznik, '0') = '0'";
                }
                WpiszRozliczeniaHBank(ref Ds);
                gridEX1.DataSource = null;
                WpiszTransakcjeFKF(4, ref Ds, filtr, " isnull(t.znacznik, '0') = '" + iZnacznikTMP.ToString() + "'");
                gridEX1.DataSource = Ds;

            }

            // The grid is bound to the transactions view, and the child table is linked to
            // settlements through relation REL_P_K, so expanding a row shows that transaction's
            // settlements.
            gridEX1.DataSource = Ds.Tables["Transakcje"].DefaultView;
            gridEX1.RootTable.ChildTables["Rozrachunki"].DataMember = "REL_P_K";

            GridEXBuiltInTextList eGridEXBuiltInTextList = gridEX1.BuiltInTexts;
            // The calendar's None button gets an empty caption and Today gets the Polish "Dziś".
            eGridEXBuiltInTextList[GridEXBuiltInText.CalendarNoneButton] = "";
            eGridEXBuiltInTextList[GridEXBuiltInText.CalendarTodayButton] = "Dziś";
            gridEX1.Refresh();

            ResizeGridEX1();
        }
        /// <summary>
        /// Loads the settlements of one transaction, from FK and from the bank side, into Ds
        /// "Rozliczenia". It does nothing if rows for IdT are already there, so each transaction is
        /// read at most once until those rows are removed.
        /// </summary>
        private void PobierzRozliczenia_z_FK_i_NB(long IdT, int iStrona)
        {
            // Unlike DrzewkoRun, the prefix stays empty below version 770 rather than "dbo.".
            string WlaciwaTabela = "";
            if (Integracja.ItgWersja >= 770)
                WlaciwaTabela = "FK.";
            DataRow[] RowRoz = Ds.Tables["Rozliczenia"].Select("IdT = " + IdT.ToString());
            if (RowRoz.Length > 0)
            {
                return;
            }
            // Uses the foreign-currency amount when it is present and nonzero, otherwise Kwota.
            // The sign flips when the settlement's side equals iStrona, so amounts are shown from
            // the expanded transaction's side. OPIS_ZAPISU holds the description of the matching
            // ledger entry, and FK marks the source.
            string sSQZap = "select id, transakcja as idt, (select isnull(opis,'') from fk.zapisy where dokument = r.dokid and idDlaRozliczen = poznum) as OPIS_ZAPISU,data,strona,case when kwota_w is not null and kwota_w <> 0 then " +
                        " case strona when " + iStrona.ToString() + 
                        " then " +
                        "		cast(kwota_w * (-1)  as decimal (16,2)) " +
                        "	else " +
                        "		cast(kwota_w  as decimal (16,2))" +
                        "	end " +
                        " else" +
                        "	case strona when " + iStrona.ToString() + " then kwota * (-1) else kwota  end end as kwota," +
                        " dSkrot+' '+convert(varchar(10),dNumer) as NrEwid, dSymbol as NrDokum,'FK' as FK from " + WlaciwaTabela + "fk_rozliczenia r where transakcja=" + IdT.ToString();

            SqlDataAdapter SDaZap = new SqlDataAdapter(sSQZap, WelvaNex.BazaFKCnnStr);
            SDaZap.Fill(Ds, "Rozliczenia");
            // Builds an id list for "not in": starting from "-1", one id parsed from each
            // description of every row in the table, then a closing ",-1". One id 17 gives
            // "-1,17,-1".
            string sWarunek = "-1";


            foreach (DataRow R in Ds.Tables["Rozliczenia"].Rows)
            {
                sWarunek = sWarunek + "," + WelvaNex.Daj_ID_XXX_ZE_SZCZEGOLOW(R["opis_zapisu"].ToString()).ToString();
            }
            sWarunek = sWarunek + ",-1";
            // Reads bank-side items for IdT that are not already in the id list, leaving out items
            // whose status has any bit of 18 set. The grouping table, when joined, supplies the FK
            // transaction id and amount; status bit 8 labels the row 'ZR', otherwise 'NB'.
            string sSQLNie = "SELECT * FROM(" +
                  "Select(select top 1 id from tbl_MapowanieKont where konto = kontofirma)  as konto, idOperacji as Operacje," +
                  "case when (status & 8) > 0 then 'ZR' else 'NB' end as FK,P.Id,P.ID as ID_XXX,ISNULL(G.IdTransakcjiFK,p.IDTransakcji) as IdT, ISNULL(G.kwota,P.KWOTA) as Kwota, '' as NrEwid,'' as NrDokum, P.Termin as Data, 0 as Strona, " +
                  " p.czysp, " +
                  " p.nrFaktury, " +
                  " p.vat, " +
                  " p.nip" +
                  " from " +
                  " tbl_Pozycje P LEFT OUTER JOIN tbl_PozycjeGrupowanie G ON P.ID = G.IdPozycji" +
                  " where " +
                  " p. id not in (" + sWarunek + ") and (status & 18) = 0 " +
                  ") T WHERE IDT = " + IdT.ToString();
            SqlDataAdapter SDaNieZap = new SqlDataAdapter(sSQLNie, WelvaNex.CurrCnnStr);
            try
            {
                // Bank-side rows are skipped when INI key cb_UkryjRozlZNB is "1"; fill errors are
                // shown in a message box.
                string cb_UkryjRozlZNB = WelvaNex.CzytajINI("cb_UkryjRozlZNB");
                if (cb_UkryjRozlZNB != "1")
                {
                    SDaNieZap.Fill(Ds, "Rozliczenia");
                }
                SDaNieZap.Dispose();
                SDaZap.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                SDaNieZap.Dispose();
                SDaZap.Dispose();
            }
        }
        /// <summary>
        /// Replaces the settlements of one transaction with bank-side items only. Its existing rows
        /// are deleted and AcceptChanges removes them from the table before the reload.
        /// </summary>
        private void PobierzRozliczeniaPozaFK(long IdT)
        {
            DataRow[] RowRoz = Ds.Tables["Rozliczenia"].Select("IdT = " + IdT.ToString());
            foreach (DataRow R in RowRoz)
            {
                R.Delete();
            }
            Ds.Tables["Rozliczenia"].AcceptChanges();
            // The same status rule as above applies, but the rows are matched directly on
            // IDTransakcji, with no grouping table, and non-'ZR' rows get an empty FK label.
            SqlDataAdapter SDaNieZap = new SqlDataAdapter("Select (select top 1 id from tbl_MapowanieKont where konto = kontofirma)  as konto, idOperacji as Operacje," +
                "case when (status & 8) > 0 then 'ZR' else '' end as FK,Id,IDTransakcji as IdT, kwota as Kwota, '' as NrEwid,'' as NrDokum, Termin as Data, 0 as Strona " +
                "  from tbl_Pozycje where (status & 18) = 0  and IDTransakcji = " + IdT.ToString(), WelvaNex.CurrCnnStr);
            try
            {
                SDaNieZap.Fill(Ds, "Rozliczenia");
                SDaNieZap.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                SDaNieZap.Dispose();
            }
        }
        /// <summary>
        /// Loads three lookup tables into Ds with one adapter, switching its command text: company
        /// bank accounts, operations and account mappings. Rows are cleared first so a repeat call
        /// does not add the same rows twice. Any failure shows one message, and the tables filled
        /// before it stay loaded.
        /// </summary>
        private void ZaladujDostepneListy()
        {
            string sSQLQuery = "";
            sSQLQuery = "Select s.nazwa +'  (' + m.konto +') - ' + m.symbol as nazwa  , m.id as id , m.konto, m.bank, m.domyslny, m.SWIFT, m.IDSystem from tbl_WybraneSystemy s inner join tbl_mapowaniekont m on s.id = m.idsystem and m.akt = 1 order by Nazwa";                
            SqlDataAdapter SDACommon = new SqlDataAdapter(sSQLQuery, WelvaNex.CurrCnnStr);
            try
            {
                if (Ds.Tables["DostepneKontaBankoweFirmy"] != null)
                {
                    Ds.Tables["DostepneKontaBankoweFirmy"].Rows.Clear();
                }
                SDACommon.Fill(Ds, "DostepneKontaBankoweFirmy");
                ((GridEX)gridEX1.DropDowns["KontaBankowe"]).SetDataBinding(Ds.Tables["DostepneKontaBankoweFirmy"].DefaultView, "");
                GridEXColumn ColKontaBankowe = gridEX1.RootTable.ChildTables["Rozrachunki"].Columns["KontaBankowe"];
                ColKontaBankowe.HasValueList = true;
                GridEXValueListItemCollection New_List = ColKontaBankowe.ValueList;
                New_List.PopulateValueList(Ds.Tables["DostepneKontaBankoweFirmy"].DefaultView, "Id", "nazwa");
                New_List.Add(new GridEXValueListItem(0, ""));
                SDACommon.SelectCommand.CommandText = "Select id, nazwa, domyslny  from tbl_Operacje where akt = 1 order by Nazwa ";
                if (Ds.Tables["Operacje"] != null)
                {
                    Ds.Tables["Operacje"].Rows.Clear();
                }
                SDACommon.Fill(Ds, "Operacje");
                // The default operation is the first row with domyslny = 1, or 0 when there is
                // none.
                l_OperacjaDomyslna = 0;
                DataRow[] RowOperacje = Ds.Tables["Operacje"].Select("domyslny = 1");
                if (RowOperacje.Length > 0)
                {
                    l_OperacjaDomyslna = Convert.ToInt64(RowOperacje[0]["id"]);
                }
                ((GridEX)gridEX1.DropDowns["Operacje"]).SetDataBinding(Ds.Tables["Operacje"].DefaultView, "");
                // The variable is reused here for the "Operacje" column, which gets the same
                // value-list setup as the bank accounts.
                ColKontaBankowe = gridEX1.RootTable.ChildTables["Rozrachunki"].Columns["Operacje"];
                ColKontaBankowe.HasValueList = true;
                New_List = ColKontaBankowe.ValueList;
                New_List.PopulateValueList(Ds.Tables["Operacje"].DefaultView, "Id", "nazwa");
                New_List.Add(new GridEXValueListItem(0, ""));
                SDACommon.SelectCommand.CommandText = "Select * from tbl_MapowanieKont where akt = 1 ";
                if (Ds.Tables["Mapowania"] != null)
                {
                    Ds.Tables["Mapowania"].Rows.Clear();
                }
                // The mappings are only loaded into Ds; no grid column is bound to them here.
                SDACommon.Fill(Ds, "Mapowania");
            }
            catch
            {
                MessageBox.Show("Podczas pobierania listy kont bankowych wystąpiły błędy!");
            }
            finally
            {
                SDACommon.Dispose();
            }
        }
        /// <summary>
        /// Loads the expanded transaction's settlements on demand, using its Id and side, while
        /// showing a wait cursor.
        /// </summary>
        private void gridEX1_ExpandingRow(object sender, RowActionCancelEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            long l_ID = Convert.ToInt64(e.Row.Cells["Id"].Value);
            int iStrona = Convert.ToInt32(e.Row.Cells["Strona"].Value);
            PobierzRozliczenia_z_FK_i_NB(l_ID, iStrona);
            Cursor.Current = Cursors.Default;
        }
    }
}
