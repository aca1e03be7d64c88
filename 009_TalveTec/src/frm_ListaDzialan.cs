/*
 * Shows one of three lists in a Janus grid, picked by the parameter array: transactions linked to
 * an action (idDzialania), actions linked to a document (idDok, idRok, idDlaRozliczen), or, in
 * notes mode, transactions whose TransNoty equals idDzialania. The constructor and Przelacz each
 * run UstawParametry first, which resets the shared id fields and flags and sets the title and
 * columns. WypelnijDs then refills the single Lista table of Ds from SQL and rebinds the grid.
 * Deleting a row, by button or by the grid's delete key, marks it deleted in Ds, and ZapisDane
 * writes that as akt = 0 on the matching link row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Janus.Windows.UI.Dock;
using Janus.Windows.GridEX;
using System.Runtime.InteropServices;
using System.Data.SqlClient;

namespace TalveTec
{
	public class frm_ListaDzialan : Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel P_Czysty;
        private Janus.Windows.UI.StatusBar.UIStatusBar StatusBar;
        private System.Windows.Forms.SplitContainer Splitter_Glowny;
        private Janus.Windows.GridEX.GridEX gridEX1;
        private Janus.Windows.EditControls.UIButton cmd_Usun;
        public static bool LockWindowUpdate(IntPtr hWndLock) { return true; } // user32 is Windows-only: nothing to lock under Mono
        /// <summary>
        /// Holds only the Lista table. It is reused across loads: rows are cleared, but the table
        /// and its columns stay.
        /// </summary>
        private DataSet Ds = new DataSet();
        /// <summary>
        /// Mode flag from param[0]. True lists transactions for an action; false lists actions for
        /// a document.
        /// </summary>
        private bool CzyTrnasakcje = false;
        private bool CzyNoty = false;
        private int idDzialania = 0;
        private int idDok = 0;
        private int idRok = 0;
        /// <summary>
        /// The id fields stay 0 when the parameter array is too short to supply them, and the
        /// queries then run with 0.
        /// </summary>
        private int idDlaRozliczen = 0;
        private Janus.Windows.EditControls.UIButton cmd_Zamknij;

        public frm_ListaDzialan(Object[] param)
        {
            InitializeComponent();
            // Registers this window under ListaDzialan. Dispose removes the same entry, so each
            // open form is paired with one removal.
            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.ListaDzialan, this);
            UstawParametry(param);
            WypelnijDs();

            // Runs after UstawParametry, so it overrides the visible state that method just gave
            // these columns in transaction mode.
            if (!WelvaNex.FKForte)
            {
                gridEX1.Tables[0].Columns["Stan"].Visible = false;
                gridEX1.Tables[0].Columns["DoRozl"].Visible = false;
                gridEX1.Tables[0].Columns["datanoty"].Visible = false;
            }
            
        }

        /// <summary>
        /// Reuses an open form for new parameters. UstawParametry clears every id and flag first,
        /// so no value from the previous list carries over.
        /// </summary>
        public void Przelacz(Object[] param)
        {
            UstawParametry(param);
            WypelnijDs();
        }

        private void UstawParametry(Object[] param)
        {
            // All six fields are reset before reading param, so a shorter array than last time
            // leaves the unread ones at 0/false.
            CzyTrnasakcje = false;
            CzyNoty = false;
            idDzialania = 0;
            idDok = 0;
            idRok = 0;
            idDlaRozliczen = 0;
            // param[0] must be a boxed bool, or the cast throws. An empty array throws on the
            // index.
            CzyTrnasakcje = (bool)param[0];
            // param[1] means different things by mode. For example, {true, 15} sets idDzialania to
            // 15, while {false, 15, 3, 7} sets idDok 15, idRok 3 and idDlaRozliczen 7.
            if (param.Length > 1)
            {
                if(CzyTrnasakcje)
                {
                    idDzialania = Convert.ToInt32(param[1]);
                    this.Text = "Lista transakcji dla działania...";
                }
                else
                {
                    idDok = Convert.ToInt32(param[1]);
                    this.Text = "Lista działań dla transakcji...";
                }
            }
            if (param.Length > 2)
            {
                idRok = Convert.ToInt32(param[2]);
            }
            if(param.Length > 3)
            {
                idDlaRozliczen = Convert.ToInt32(param[3]);
            }

            if (param.Length > 4)
            {
                CzyNoty = (bool)param[4];
            }

            // CzyNoty is reset above, so notes mode applies only to a call that passes param[4]
            // as true.
            if (CzyNoty)
            {
                this.Text = "Lista not odsetkowych dla transakcji...";
            }
            // Transaction mode shows the settlement columns and hides the action columns; the
            // other mode does the opposite. Each column is set explicitly in both branches so that
            // switching mode through Przelacz leaves no stale visibility.
            if(CzyTrnasakcje)
            {
                gridEX1.RootTable.Columns["dzialanie"].Visible = false;
                gridEX1.RootTable.Columns["datadzialania"].Visible = false;
                gridEX1.RootTable.Columns["opisoperacji"].Visible = false;
                gridEX1.RootTable.Columns["osobakontaktowa"].Visible = false;
                gridEX1.RootTable.Columns["osoba"].Visible = false;

                gridEX1.RootTable.Columns["Stan"].Visible = true;
                gridEX1.RootTable.Columns["Kwota"].Visible = true;
                gridEX1.RootTable.Columns["DoRozl"].Visible = true;
                gridEX1.RootTable.Columns["Waluta"].Visible = true;
                gridEX1.RootTable.Columns["Kontrahent"].Visible = true;
                gridEX1.RootTable.Columns["DataDok"].Visible = true;
                gridEX1.RootTable.Columns["NrEwid"].Visible = true;
                gridEX1.RootTable.Columns["NrDokum"].Visible = true;
                gridEX1.RootTable.Columns["datanoty"].Visible = true;
                gridEX1.RootTable.Columns["NrKonta"].Visible = true;
            }
            else
            {
                gridEX1.RootTable.Columns["dzialanie"].Visible = true;
                gridEX1.RootTable.Columns["datadzialania"].Visible = true;
                gridEX1.RootTable.Columns["opisoperacji"].Visible = true;
                gridEX1.RootTable.Columns["osobakontaktowa"].Visible = true;
                gridEX1.RootTable.Columns["osoba"].Visible = true;

                gridEX1.RootTable.Columns["Stan"].Visible = false;
                gridEX1.RootTable.Columns["Kwota"].Visible = false;
                gridEX1.RootTable.Columns["DoRozl"].Visible = false;
                gridEX1.RootTable.Columns["Waluta"].Visible = false;
                gridEX1.RootTable.Columns["Kontrahent"].Visible = false;
                gridEX1.RootTable.Columns["DataDok"].Visible = false;
                gridEX1.RootTable.Columns["NrEwid"].Visible = false;
                gridEX1.RootTable.Columns["NrDokum"].Visible = false;
                gridEX1.RootTable.Columns["datanoty"].Visible = false;
                gridEX1.RootTable.Columns["NrKonta"].Visible = false;

            }
            // The delete button is hidden in notes mode.
            cmd_Usun.Visible = !CzyNoty;

        } // UstawParametry

        /// <summary>
        /// Picks one of three queries from CzyNoty and CzyTrnasakcje, appends the results into
        /// Ds.Lista and binds the grid to it. Any exception is caught, reported with a message box,
        /// and leaves the grid bound as before.
        /// </summary>
        private void WypelnijDs()
        {
            // Wait cursor for the load. It is reset in finally, and also in catch so the error box
            // is not shown under it.
            Kursorek2 Kursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            SqlDataAdapter da = null;

            string prefix = "";
            // From version 770 the FK tables are schema-qualified. For example, version 770 reads
            // FK.fk_transakcje, and version 769 reads fk_transakcje.
            if (Integracja.ItgWersja >= 770)
                prefix = "FK.";

            try
            {

                // Fill appends rows, and the transaction branch fills once per link row. Clearing
                // once here keeps rows from an earlier load out, while the table schema is kept.
                if (Ds.Tables["Lista"] != null)
                {
                    Ds.Tables["Lista"].Rows.Clear();
                }

                if (CzyNoty)
                {
                    using (SqlConnection cnn = new SqlConnection(WelvaNex.BazaFKCnnStr))
                    {
                        // Stan is R when settled, B without a due date, T when the due date is
                        // after today and P when it is today or earlier. The compare works because
                        // style 120 cut to 10 characters gives yyyy-mm-dd strings. Kwota and
                        // DoRozl are negated when strona is not 0, and DoRozl is multiplied by 1 -
                        // rozliczona, so it is 0 once rozliczona is 1. NrKonta joins synt with the
                        // filled poz levels, e.g. synt 201 and poz1 01 give 201-01.
                        da = new SqlDataAdapter("select t.id id, t.Id idt,convert(varchar(10),t.Termin,120) termin, convert(varchar(10),t.datanoty,120) datanoty, " +
                  "case when t.rozliczona =1 then 'R' when isnull(t.termin,'')='' then 'B' when convert(varchar(10),t.termin,120)>convert(varchar(10),getdate(),120) then 'T' when convert(varchar(10),t.termin,120)<=convert(varchar(10),getdate(),120) then 'P' end as Stan, " +
                  "case t.strona when 0 then 1 else -1 end * (case when t.Waluta is null then t.Kwota else t.Kwota_w end) as Kwota, (1 - t.rozliczona) * case t.strona when 0 then 1 else -1 end * t.dorozlwal as DoRozl, " +
                  "isnull(t.Waluta,'PLN') as Waluta, case t.baza when 1 then p.nazwisko+ ' '+ p.imie1 when 2 then k.skrot when 4 then u.nazwa else '' end as Kontrahent, " +
                  "t.dSkrot+ ' '+ convert(varchar(20),dnumer) as NrEwid, t.dSymbol as NrDokum,convert(varchar(10),t.Data,120) as DataDok, " +
                  "case when t.synt=0 then '' when isnull(t.poz5,'')='' and isnull(t.poz4,'')='' and isnull(t.poz3,'')='' and isnull(t.poz2,'')='' and isnull(t.poz1,'')='' then convert(varchar(10),t.synt) when isnull(t.poz5,'')='' and isnull(t.poz4,'')='' and isnull(t.poz3,'')='' and isnull(t.poz2,'')='' then convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1) when isnull(t.poz5,'')='' and isnull(t.poz4,'')='' and isnull(t.poz3,'')='' then convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1)+'-'+convert(varchar(10),t.poz2) when isnull(t.poz5,'')='' and isnull(t.poz4,'')=''then convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1)+'-'+convert(varchar(10),t.poz2)+'-'+convert(varchar(10),t.poz3) when isnull(t.poz5,'')='' then convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1)+'-'+convert(varchar(10),t.poz2)+'-'+convert(varchar(10),t.poz3)+'-'+convert(varchar(10),t.poz4) when isnull(t.poz5,'')='' then convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1)+'-'+convert(varchar(10),t.poz2)+'-'+convert(varchar(10),t.poz3)+'-'+convert(varchar(10),t.poz4) else convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1)+'-'+convert(varchar(10),t.poz2)+'-'+convert(varchar(10),t.poz3)+'-'+convert(varchar(10),t.poz4)+'-'+convert(varchar(10),t.poz5) end as NrKonta from " + prefix + "rozrachunki zz(nolock) " +
                  "inner join "+ prefix + "fk_transakcje t on t.id = zz.id " +
                    "left join " + prefix + "fk_kontrahenci k(nolock) on t.kontrahentid=k.pozycja " +
                    "left join " + prefix + "fk_pracownicy p(nolock) on t.pracownikid=p.pozycja " +
                    "left join " + prefix + "fk_urzad_sk u(nolock) on t.urzadskarbowyid=u.pozycja " +
                    " where t.TransNoty = @idDzialania",
                  WelvaNex.BazaFKCnnStr);
                        // Notes mode filters on idDzialania, which UstawParametry fills from
                        // param[1] only when param[0] is true.
                        da.SelectCommand.Parameters.Add(new SqlParameter("@idDzialania", SqlDbType.Int)).Value = idDzialania;
                    
                    da.Fill(Ds, "Lista");
                   }
                }
                else
                {
                    if (CzyTrnasakcje)
                    {
                        using (SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr))
                        {

                            string sqlStr = string.Empty;
                            // Only active links (akt = 1) of this action are read. Each one names
                            // a document by idrok, iddok and iddlarozliczen.
                            sqlStr += " select * from tbl_WindykacjaDzialaniaLacznik where akt = 1 and iddzialania = @dzid";
                            cnn.Open();
                            SqlCommand myCmd = new SqlCommand(sqlStr, cnn);
                            myCmd.Parameters.Add(new SqlParameter("@dzid", SqlDbType.Int)).Value = idDzialania;
                            SqlDataReader obj = myCmd.ExecuteReader();
                            // Without FKForte, the table is given its columns from the embedded
                            // schema on the first load. The grid then binds to a defined table
                            // even if no link row is read.
                            if (!WelvaNex.FKForte && Ds.Tables["Lista"] == null)
                            {
                                System.Resources.ResourceManager resDoc =
                      new System.Resources.ResourceManager("TalveTec.ProceduryTworzace",
                      System.Reflection.Assembly.GetExecutingAssembly());

                                System.IO.TextReader streamDoc = new System.IO.StringReader(resDoc.GetString("WindykacjaPremium.Lista"));

                                Ds.ReadXmlSchema(streamDoc);

                                streamDoc.Close();
                                streamDoc.Dispose();
                            }
                            while (obj.Read())
                            {
                                if (WelvaNex.FKForte)
                                {
                                    // Same column set as the notes query. Here the rows are
                                    // limited to one document year, id and settlement id per link
                                    // row, so each link can add several rows.
                                    da = new SqlDataAdapter("select @id id, t.Id idt,convert(varchar(10),t.Termin,120) termin, convert(varchar(10),t.datanoty,120) datanoty, " +
                                    "case when t.rozliczona =1 then 'R' when isnull(t.termin,'')='' then 'B' when convert(varchar(10),t.termin,120)>convert(varchar(10),getdate(),120) then 'T' when convert(varchar(10),t.termin,120)<=convert(varchar(10),getdate(),120) then 'P' end as Stan, " +
                                    "case t.strona when 0 then 1 else -1 end * (case when t.Waluta is null then t.Kwota else t.Kwota_w end) as Kwota, (1 - t.rozliczona) * case t.strona when 0 then 1 else -1 end * t.dorozlwal as DoRozl, " +
                                    "isnull(t.Waluta,'PLN') as Waluta, case t.baza when 1 then p.nazwisko+ ' '+ p.imie1 when 2 then k.skrot when 4 then u.nazwa else '' end as Kontrahent, " +
                                    "t.dSkrot+ ' '+ convert(varchar(20),dnumer) as NrEwid, t.dSymbol as NrDokum,convert(varchar(10),t.Data,120) as DataDok, " +
                                    "case when t.synt=0 then '' when isnull(t.poz5,'')='' and isnull(t.poz4,'')='' and isnull(t.poz3,'')='' and isnull(t.poz2,'')='' and isnull(t.poz1,'')='' then convert(varchar(10),t.synt) when isnull(t.poz5,'')='' and isnull(t.poz4,'')='' and isnull(t.poz3,'')='' and isnull(t.poz2,'')='' then convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1) when isnull(t.poz5,'')='' and isnull(t.poz4,'')='' and isnull(t.poz3,'')='' then convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1)+'-'+convert(varchar(10),t.poz2) when isnull(t.poz5,'')='' and isnull(t.poz4,'')=''then convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1)+'-'+convert(varchar(10),t.poz2)+'-'+convert(varchar(10),t.poz3) when isnull(t.poz5,'')='' then convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1)+'-'+convert(varchar(10),t.poz2)+'-'+convert(varchar(10),t.poz3)+'-'+convert(varchar(10),t.poz4) when isnull(t.poz5,'')='' then convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1)+'-'+convert(varchar(10),t.poz2)+'-'+convert(varchar(10),t.poz3)+'-'+convert(varchar(10),t.poz4) else convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1)+'-'+convert(varchar(10),t.poz2)+'-'+convert(varchar(10),t.poz3)+'-'+convert(varchar(10),t.poz4)+'-'+convert(varchar(10),t.poz5) end as NrKonta from " + prefix + "rozrachunki zz(nolock) " +
                                    "inner join " + prefix + "fk_transakcje t on t.id = zz.id " +
                                      "left join " + prefix + "fk_kontrahenci k(nolock) on t.kontrahentid=k.pozycja " +
                                      "left join " + prefix + "fk_pracownicy p(nolock) on t.pracownikid=p.pozycja " +
                                      "left join " + prefix + "fk_urzad_sk u(nolock) on t.urzadskarbowyid=u.pozycja" +
                                      " where t.dokrok = @idrok and t.dokid = @iddok" +
                                      " and zz.iddlarozliczen = @iddlarozliczen",
                                      WelvaNex.BazaFKCnnStr);
                                    // The link row's own id goes into the id column of every
                                    // returned row. ZapisDane reads that value as @Original_Id, so
                                    // deleting one of these rows deactivates that link.
                                    da.SelectCommand.Parameters.AddWithValue("@id", obj["id"]);
                                    da.SelectCommand.Parameters.AddWithValue("@idrok", obj["idrok"]);
                                    da.SelectCommand.Parameters.AddWithValue("@iddok", obj["iddok"]);
                                    da.SelectCommand.Parameters.AddWithValue("@iddlarozliczen", obj["iddlarozliczen"]);

                                    da.Fill(Ds, "Lista");
                                }
                                else
                                {
                                    Integracja integ = new Integracja();
                                    // Without FKForte, the rows come from Integracja into the same
                                    // Ds, once per link row.
                                    integ.PobierzRozrachunkiDokumentu(Convert.ToInt32(obj["iddlarozliczen"]), Convert.ToInt32(obj["idrok"]), Convert.ToInt32(obj["iddok"]), Ds);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A person id of 0 is joined as user 1. Rows are ordered by action date,
                        // and id is the link row id used by ZapisDane.
                        da = new SqlDataAdapter("select l.id, d.id iddz, convert(varchar(10),DataDzialania,120) DataDzialania, OpisOperacji, OsobaKontaktowa, convert(varchar(10),Termin,120) Termin, u.nazwisko + ' ' + u.imie osoba, t.RodzajDzialania dzialanie " +
                        " from dbo.tbl_WindykacjaDzialania d " +
                        " join dbo.tbl_Uzytkownicy u on u.id = (case d.idosoby when 0 then 1 else d.IdOsoby end) " +
                        " join dbo.tbl_WindykacjaDostepneDzialania t on t.id = IdTypuDzialania " +
                        " join dbo.tbl_WindykacjaDzialaniaLacznik l on l.IdDzialania = d.id " +
                        " where l.akt = 1 and iddok = @iddok and idrok = @idrok and iddlarozliczen = @iddlarozliczen" +
                         " order by datadzialania",
                        WelvaNex.CurrCnnStr);
                        da.SelectCommand.Parameters.Add(new SqlParameter("@iddok", SqlDbType.Int)).Value = idDok;
                        da.SelectCommand.Parameters.Add(new SqlParameter("@idrok", SqlDbType.Int)).Value = idRok;
                        da.SelectCommand.Parameters.Add(new SqlParameter("@iddlarozliczen", SqlDbType.Int)).Value = idDlaRozliczen;
                        da.Fill(Ds, "Lista");
                    }
                }
                // Rebinding happens only after a successful load; a failure above skips it.
                gridEX1.SetDataBinding(Ds, "Lista");
            }
            catch
            {
                Kursor.ZerujKursor(this);
                MessageBox.Show("Podczas pobierania listy wystąpiły błędy!");
            }
            finally
            {
                if (da != null) da.Dispose();
                da = null;
                Kursor.ZerujKursor(this);
                Kursor = null;
            }
        }

        /// <summary>
        /// Writes only deletions. The adapter has a DeleteCommand alone, so Update sends one
        /// statement per row marked deleted in Lista. That statement sets akt = 0 on the link row
        /// instead of removing it. Returns true only when no exception was raised.
        /// </summary>
        private Boolean ZapisDane()
        {
            bool CzyPoprawnie = false;
            Kursorek2 Kursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);

            try
            {
                SqlDataAdapter Adapter = new SqlDataAdapter();
                SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);
                cnn.Open();

                SqlCommand cmd2 = new SqlCommand("update tbl_WindykacjaDzialaniaLacznik set akt = 0 WHERE Id = @Original_Id;" , cnn);
                // Bound to the Original version of column Id, since a deleted DataRow no longer
                // has a Current version to read.
                cmd2.Parameters.Add(
                   new SqlParameter("@Original_Id", SqlDbType.Int,
                   4, ParameterDirection.Input, false, 0, 0, "Id",
                   DataRowVersion.Original, null));
                cmd2.Connection = cnn;
                Adapter.DeleteCommand = cmd2;
                Adapter.Update(Ds, "Lista");
                cmd2.Dispose();
                cnn.Close();
                cnn.Dispose();

                Adapter.Dispose();
                CzyPoprawnie = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                Kursor.ZerujKursor(this);
                Kursor = null;
            }

            return CzyPoprawnie;
        }

        /// <summary>
        /// Asks for confirmation before marking the current row deleted. The grid is refreshed only
        /// when ZapisDane reports success. Without a current row it returns before asking.
        /// </summary>
        private void cmd_Usun_Click(System.Object sender, System.EventArgs e)
        {
            if (gridEX1.GetRow() == null) return;
            System.Data.DataRowView rwView = (System.Data.DataRowView)gridEX1.GetRow().DataRow;

            if (MessageBox.Show("Wybrane powiązanie transakcji z działaniem zostanie usunięte. Czy kontynuować?", "Usuwanie rekordu...", MessageBoxButtons.YesNo) == DialogResult.No)
            return;

            if (rwView != null)
            {
                rwView.Delete();
            }

            if (ZapisDane())
            {
                gridEX1.Refresh();
            }
        }

        /// <summary>
        /// The delete key in the grid arrives here; if the user confirms, the row is marked
        /// deleted in the data set and the update is written.
        /// </summary>
        private void gridEX1_DeletingRecord(System.Object sender, Janus.Windows.GridEX.RowActionCancelEventArgs e)
        {
            if (MessageBox.Show("Wybrane powiązanie transakcji z działaniem zostanie usunięte. Czy kontynuować?", "Usuwanie rekordu...", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                e.Cancel = true;
            }
            else
            {
                System.Data.DataRowView rwView = (System.Data.DataRowView)e.Row.DataRow;
                rwView.Delete();
                // The row is already deleted through the DataRowView, so the grid's own delete is
                // cancelled in this branch too. The change then reaches the database through
                // ZapisDane.
                e.Cancel = true;
                ZapisDane();
            }
        }

        /// <summary>
        /// In the action list, a double click shows the full OpisOperacji of the current row. The
        /// grid disallows editing, so the text cannot be read in a cell editor.
        /// </summary>
        private void gridEX1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (!CzyTrnasakcje && gridEX1.GetRow() != null)
            {
                var opis = Convert.ToString(gridEX1.GetRow().Cells["OpisOperacji"].Value);
                MessageBox.Show(opis);
            }

        }

        private void cmd_Zamknij_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Besides the designer components, this removes the ListaDzialan window entry that the
        /// constructor registered.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            WelvaNex.UsunOkno(WelvaNex.E_Okna.ListaDzialan);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The grid's columns come from the resource layout string, and
        /// UstawParametry and the constructor toggle them by name, so a column renamed there must
        /// be renamed in both places. The top splitter panel is fixed at 45 pixels for the two
        /// buttons, and the status bar starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_ListaDzialan));
            Janus.Windows.GridEX.GridEXLayout gridEX1_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel1 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
            this.P_Czysty = new System.Windows.Forms.Panel();
            this.Splitter_Glowny = new System.Windows.Forms.SplitContainer();
            this.cmd_Usun = new Janus.Windows.EditControls.UIButton();
            this.gridEX1 = new Janus.Windows.GridEX.GridEX();
            this.StatusBar = new Janus.Windows.UI.StatusBar.UIStatusBar();
            this.cmd_Zamknij = new Janus.Windows.EditControls.UIButton();
            this.P_Czysty.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Splitter_Glowny)).BeginInit();
            this.Splitter_Glowny.Panel1.SuspendLayout();
            this.Splitter_Glowny.Panel2.SuspendLayout();
            this.Splitter_Glowny.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).BeginInit();
            this.SuspendLayout();
            // 
            // P_Czysty
            // 
            this.P_Czysty.BackColor = System.Drawing.SystemColors.Window;
            this.P_Czysty.Controls.Add(this.Splitter_Glowny);
            this.P_Czysty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.P_Czysty.Location = new System.Drawing.Point(0, 0);
            this.P_Czysty.Name = "P_Czysty";
            this.P_Czysty.Size = new System.Drawing.Size(884, 589);
            this.P_Czysty.TabIndex = 0;
            // 
            // Splitter_Glowny
            // 
            this.Splitter_Glowny.BackColor = System.Drawing.SystemColors.Control;
            this.Splitter_Glowny.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Splitter_Glowny.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.Splitter_Glowny.IsSplitterFixed = true;
            this.Splitter_Glowny.Location = new System.Drawing.Point(0, 0);
            this.Splitter_Glowny.Name = "Splitter_Glowny";
            this.Splitter_Glowny.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // Splitter_Glowny.Panel1
            // 
            this.Splitter_Glowny.Panel1.BackColor = System.Drawing.SystemColors.Window;
            this.Splitter_Glowny.Panel1.Controls.Add(this.cmd_Zamknij);
            this.Splitter_Glowny.Panel1.Controls.Add(this.cmd_Usun);
            // 
            // Splitter_Glowny.Panel2
            // 
            this.Splitter_Glowny.Panel2.BackColor = System.Drawing.SystemColors.Window;
            this.Splitter_Glowny.Panel2.Controls.Add(this.gridEX1);
            this.Splitter_Glowny.Size = new System.Drawing.Size(884, 589);
            this.Splitter_Glowny.SplitterDistance = 45;
            this.Splitter_Glowny.TabIndex = 0;
            // 
            // cmd_Usun
            // 
            this.cmd_Usun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Usun.DisabledImageIndex = 9;
            this.cmd_Usun.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Usun.Image")));
            this.cmd_Usun.Location = new System.Drawing.Point(671, 12);
            this.cmd_Usun.Name = "cmd_Usun";
            this.cmd_Usun.Size = new System.Drawing.Size(104, 24);
            this.cmd_Usun.TabIndex = 19;
            this.cmd_Usun.Text = "&Odłącz";
            this.cmd_Usun.ToolTipText = "Usuwa zaznaczone uzgodnienie";
            this.cmd_Usun.VisualStyle = Janus.Windows.UI.VisualStyle.OfficeXP;
            this.cmd_Usun.Click += new System.EventHandler(this.cmd_Usun_Click);
            // 
            // gridEX1
            // 
            this.gridEX1.AllowColumnDrag = false;
            this.gridEX1.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.gridEX1.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.gridEX1.CardHeaders = false;
            this.gridEX1.ColumnAutoResize = true;
            gridEX1_DesignTimeLayout.LayoutString = resources.GetString("gridEX1_DesignTimeLayout.LayoutString");
            this.gridEX1.DesignTimeLayout = gridEX1_DesignTimeLayout;
            this.gridEX1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEX1.DynamicFiltering = true;
            this.gridEX1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.gridEX1.GroupByBoxVisible = false;
            this.gridEX1.GroupRowVisualStyle = Janus.Windows.GridEX.GroupRowVisualStyle.UseControlStyle;
            this.gridEX1.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
            this.gridEX1.Location = new System.Drawing.Point(0, 0);
            this.gridEX1.Name = "gridEX1";
            this.gridEX1.RowFormatStyle.LineAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.gridEX1.Size = new System.Drawing.Size(884, 540);
            this.gridEX1.TabIndex = 11;
            this.gridEX1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.gridEX1.DeletingRecord += new Janus.Windows.GridEX.RowActionCancelEventHandler(this.gridEX1_DeletingRecord);
            this.gridEX1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.gridEX1_MouseDoubleClick);
            // 
            // StatusBar
            // 
            this.StatusBar.Location = new System.Drawing.Point(0, 566);
            this.StatusBar.Name = "StatusBar";
            uiStatusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            uiStatusBarPanel1.BorderColor = System.Drawing.Color.Empty;
            uiStatusBarPanel1.Key = "";
            uiStatusBarPanel1.PanelType = Janus.Windows.UI.StatusBar.StatusBarPanelType.Text;
            uiStatusBarPanel1.ProgressBarValue = 0;
            uiStatusBarPanel1.Width = 863;
            this.StatusBar.Panels.AddRange(new Janus.Windows.UI.StatusBar.UIStatusBarPanel[] {
            uiStatusBarPanel1});
            this.StatusBar.PanelsBorderColor = System.Drawing.SystemColors.ControlDark;
            this.StatusBar.Size = new System.Drawing.Size(884, 23);
            this.StatusBar.TabIndex = 1;
            this.StatusBar.Visible = false;
            // 
            // cmd_Zamknij
            // 
            this.cmd_Zamknij.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Zamknij.BackColor = System.Drawing.SystemColors.Window;
            this.cmd_Zamknij.Icon = ((System.Drawing.Icon)(resources.GetObject("cmd_Zamknij.Icon")));
            this.cmd_Zamknij.Location = new System.Drawing.Point(784, 12);
            this.cmd_Zamknij.Name = "cmd_Zamknij";
            this.cmd_Zamknij.Size = new System.Drawing.Size(88, 24);
            this.cmd_Zamknij.TabIndex = 20;
            this.cmd_Zamknij.Text = "Zamknij";
            this.cmd_Zamknij.VisualStyle = Janus.Windows.UI.VisualStyle.OfficeXP;
            this.cmd_Zamknij.Click += new System.EventHandler(this.cmd_Zamknij_Click);
            // 
            // frm_ListaDzialan
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(884, 589);
            this.Controls.Add(this.StatusBar);
            this.Controls.Add(this.P_Czysty);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(720, 440);
            this.Name = "frm_ListaDzialan";
            this.Text = "Lista ";
            this.P_Czysty.ResumeLayout(false);
            this.Splitter_Glowny.Panel1.ResumeLayout(false);
            this.Splitter_Glowny.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Splitter_Glowny)).EndInit();
            this.Splitter_Glowny.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
