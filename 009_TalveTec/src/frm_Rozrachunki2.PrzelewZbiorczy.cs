/*
 * Turns the settlement rows the user selected in gridEX1 into bulk bank-transfer items. It loads
 * those items into a temporary #Pozycje table and then calls a grouping stored procedure on them.
 * Selected or checked rows are filtered into an array, and the user picks a mapping in a dialog.
 * Each row then becomes a DataRow built from the Ds tables: company data, the transaction, the
 * payee record and the default account. These rows are inserted through a SqlDataAdapter on one
 * open connection. Flag and VAT updates and a grouping procedure run on that same connection, then
 * non-positive items may be deleted, delR is invoked and the form closes. Fields shared with the
 * rest of the class include Ds, GKonto, GBank, GSWIFT, l_KontoDomyslne and l_OperacjaDomyslna.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using Janus.Windows.GridEX;
using System.Data.OleDb;
using System.IO.Compression;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using Newtonsoft.Json.Bson;
using System.Diagnostics.Eventing.Reader;
using System.Diagnostics;
using System.Xml.XPath;
using System.Resources;
using System.ComponentModel.Design;
using System.Xml.Serialization;
using static TalveTec.WelvaNex;
using System.Security.Policy;
using System.Linq;

namespace TalveTec
{
    public partial class frm_Rozrachunki2 : Form
    {
        /// <summary>
        /// Builds transfer items from the current grid selection and groups them. When TylkoVat is
        /// true, every item's VAT is set to its remaining amount, status bit 1024 is set, and the
        /// later removal of non-positive items is skipped. The MPP updates and the choice of MPP
        /// grouping procedure depend on the caption of cmd_Uzyj. The form closes at the end unless
        /// the selection is empty, del is null or the mapping dialog is cancelled.
        /// </summary>
        private void PrzelewZbiorczy(bool PrzelewZbiorczyMPP, bool TylkoVat)
        {
            string s;
            // Holds the transfer cost string for the current row. Each row's value comes from
            // DomyslnyKosztPrzelewu. The log call at 639 runs before that reassignment, so it
            // shows the previous row's value, or an empty string on the first row.
            string KosztPrzelewu = "";
            // Schema prefix for the fk_rozliczenia query that runs against the FK database further
            // down. For example, ItgWersja 769 queries SSCommon.fk_rozliczenia, while 770 or
            // higher queries FK.fk_rozliczenia.
            string Prefix = "SSCommon.";
            if (Integracja.ItgWersja >= 770)
                Prefix = "FK.";
            // s first holds this INI setting. The same variable is overwritten inside the row loop
            // at 554 and tested again at 801, so its meaning changes during the method.
            s = WelvaNex.CzytajINI("CheckBoxWOknieRozrachunkow");

            // When the setting is "1", the checkbox state replaces the selection. The selection is
            // cleared, and the position of each checked row is added back, so everything below
            // works only on checked rows. With any other value the user's plain selection is used
            // unchanged.
            if (s == "1")
            {
                GridEXRow[] checkedRows = gridEX1.GetCheckedRows();
                gridEX1.SelectedItems.Clear();
                foreach (var row in checkedRows)
                {
                    gridEX1.SelectedItems.Add(row.Position);
                }
            }

            // This is the grid's live selection collection. Every progress-bar total below is
            // computed from list.Count, including rows that are later filtered out by the Podpisy
            // rule or the cell-count rule.
            Janus.Windows.GridEX.GridEXSelectedItemCollection list = this.gridEX1.SelectedItems;

            // Nothing is selected, so the method returns at once. No dialog is shown and the form
            // stays open.
            if (list.Count == 0)
            {
                return;
            }
            else if (del == null)
            {
                return;
            }
            else
            {
                bool b = false;

                foreach (GridEXSelectedItem gg in list)
                {
                    if (Convert.ToDouble(gg.GetRow().Cells["Kwota"].Value) < 0)
                        b = true;
                }

                // The mapping dialog receives a delegate bound to UstawDomyslneKontoIOperacje,
                // together with the negative-amount flag.
                frm_Rozrachunki2.KontaDelegate KontaDel = new frm_Rozrachunki2.KontaDelegate(this.UstawDomyslneKontoIOperacje);
                frm_WyszukiwaniaMapowaniaKont frm = new frm_WyszukiwaniaMapowaniaKont(KontaDel, b);

                // Cancelling returns before the connection is opened or the cursor is changed, so
                // nothing needs cleaning up and the form stays open.
                if (frm.ShowDialog() == DialogResult.Cancel)
                    return;

                // Repaints the control panel window and this form after the modal dialog closes,
                // before the long-running work starts.
                DajOkno(WelvaNex.E_Okna.PanelSterownia).Refresh();
                this.Refresh();
                
                // Shows the wait cursor. The finally block restores it with ZerujKursor.
                Kursorek2 KK = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);

                // Starts the progress bar with a maximum of list.Count + 20. Later calls use
                // list.Count + 5 as the maximum, with positions 1, 2, 2 + cnt, list.Count + 3 and
                // list.Count + 5. For example, with 10 selected rows the bar ends at 15 of 15.
                PasekPostepu(list.Count + 20, 0, true);
                
                // #Pozycje is a local temporary table, so it exists only in this connection's
                // session. Every command, adapter, temporary-table read and stored procedure below
                // that touches it must use conn, and must run while conn is open.
                SqlConnection conn = new SqlConnection(WelvaNex.CurrCnnStr);
                conn.Open();

                int j = 0;
                // The temporary table's columns match the insert command built at 664. Several
                // columns are NOT NULL with no default, for example Firma1, KontoFirma,
                // IDSystemBankowy, KontoKontrahent, SWIFTKontrahent, Szczegol2, NIP and GuidSP,
                // and the insert supplies each of them. The bigint Status column later carries
                // flags 512 and 1024.
                string sql =
@"CREATE TABLE [#Pozycje](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[Firma1] [varchar](100) COLLATE Polish_CI_AS NOT NULL,
	[Firma2] [varchar](100) COLLATE Polish_CI_AS NOT NULL  DEFAULT (''),
	[Firma3] [varchar](100) COLLATE Polish_CI_AS NOT NULL,
	[Firma4] [varchar](100) COLLATE Polish_CI_AS NOT NULL,
	[BankFirma] [varchar](50) COLLATE Polish_CI_AS NOT NULL  DEFAULT (''),
	[KontoFirma] [varchar](50) COLLATE Polish_CI_AS NOT NULL,
	[SWIFTFirma] [varchar](20) COLLATE Polish_CI_AS NOT NULL  DEFAULT (''),
	[IDSystemBankowy] [int] NOT NULL,
	[Kontrahent1] [varchar](100) COLLATE Polish_CI_AS NOT NULL,
	[Kontrahent2] [varchar](100) COLLATE Polish_CI_AS NOT NULL  DEFAULT (''),
	[Kontrahent3] [varchar](100) COLLATE Polish_CI_AS NOT NULL,
	[Kontrahent4] [varchar](100) COLLATE Polish_CI_AS NOT NULL,
	[SWIFTKontrahent] [varchar](20) COLLATE Polish_CI_AS NOT NULL,
	[BankKontrahent] [varchar](50) COLLATE Polish_CI_AS NOT NULL   DEFAULT (''),
	[KontoKontrahent] [varchar](50) COLLATE Polish_CI_AS NOT NULL,
	[KontoFK] [varchar](50) COLLATE Polish_CI_AS NOT NULL  DEFAULT (''),
	[IDFKKontrahent] [int] NOT NULL  DEFAULT ((0)),
	[Pochodzenie] [int] NOT NULL DEFAULT ((3)),
	[IDTransakcji] [int] NOT NULL  DEFAULT ((0)),
	[IdOperacji] [int] NOT NULL  DEFAULT ((0)),
	[Kwota] [money] NOT NULL  DEFAULT ((0)),
	[Waluta] [varchar](20) COLLATE Polish_CI_AS NOT NULL  DEFAULT ('PLN'),
	[Szczegol1] [varchar](100) COLLATE Polish_CI_AS NOT NULL DEFAULT (''),
	[Szczegol2] [varchar](100) COLLATE Polish_CI_AS NOT NULL,
	[Szczegol3] [varchar](100) COLLATE Polish_CI_AS NOT NULL  DEFAULT (''),
	[Szczegol4] [varchar](100) COLLATE Polish_CI_AS NOT NULL,
	[Utworzyl] [int] NOT NULL DEFAULT ((-2)),
	[DataUtworzenia] [smalldatetime] NOT NULL DEFAULT (getdate()),
	[Modyfikowal] [int] NOT NULL DEFAULT ((0)),
	[DataModyfikacji] [smalldatetime] NULL,
	[UtworzylPaczke] [int] NOT NULL DEFAULT ((-2)),
	[DataUtworzeniaPaczki] [smalldatetime] NULL,
	[Wyslal] [int] NOT NULL  DEFAULT ((0)),
	[DataWyslania] [smalldatetime] NULL,
	[Usunal] [int] NOT NULL DEFAULT ((0)),
	[DataUsuniecia] [smalldatetime] NULL  ,
	[Akt] [bit] NOT NULL DEFAULT ((1)),
	[Status] [bigint] NOT NULL  DEFAULT ((0)),
	[Notatki] [varchar](1000) COLLATE Polish_CI_AS NOT NULL DEFAULT (''),
	[Slownik] [char](1) COLLATE Polish_CI_AS NOT NULL DEFAULT ('N'),
	[Termin] [smalldatetime] NOT NULL DEFAULT (getdate()),
	[Znacznik] [int] NULL DEFAULT 0,
	[KosztPrzelewu] [varchar](1000) COLLATE Polish_CI_AS NOT NULL DEFAULT (''),
	[Guid] [varchar](1000) COLLATE Polish_CI_AS NOT NULL DEFAULT (''),
	[Modul] [varchar](1000) COLLATE Polish_CI_AS NOT NULL DEFAULT (''),
	[CzySP] [bit] NOT NULL DEFAULT ((1)),
	[VAT] money default 0,
    [NIP] [varchar](100) COLLATE Polish_CI_AS NOT NULL,
    [nrfaktury] [varchar](150) COLLATE Polish_CI_AS NOT NULL,
    [GuidSP] [varchar](1000) COLLATE Polish_CI_AS NOT NULL,[ProporcjaVAT] [varchar](1000) ,
    [MaxVat] money,
	[MPPFLAGS] [varchar](1000),
	[Id_LORLARIA] [varchar](1000),
	[Pozostalo] [money] NOT NULL  DEFAULT ((0))
) ON [PRIMARY]";

                // The table must exist before the adapter at 149 reads its schema.
                SqlCommand cmd_create = new SqlCommand(sql, conn);
                cmd_create.ExecuteNonQuery();

                DataSet Dx = new DataSet();
                PasekPostepu(list.Count + 5, 1, true);

                // The 1=0 condition returns no rows but still returns the column list. The Pozycje
                // DataTable therefore gets the same columns and types as #Pozycje, and it starts
                // empty. Varchar columns such as ProporcjaVAT become string columns.
                SqlDataAdapter da = new SqlDataAdapter("select * from #Pozycje where 1=0", conn);
                da.Fill(Dx, "Pozycje");
                PasekPostepu(list.Count + 5, 2, true);

                try
                {
                    // The inner try shows any exception in a message box and lets the method go on
                    // to close the form. The outer try/finally always releases the connection, the
                    // DataSet and the cursor, on success or after an exception.
                    try
                    {
                        // Two passes over the selection: the first counts qualifying rows so the
                        // array can be sized exactly, and the second fills it. In ZnacznikiFKF
                        // mode only rows whose Podpisy is 2 or more qualify. For example, 5
                        // selected rows of which 3 have Podpisy 2 give an array of length 3.
                        int cnt = 0;

                        foreach (Janus.Windows.GridEX.GridEXSelectedItem i in list)
                        {
                            if (WelvaNex.TrybyProgramu == WelvaNex.E_TrybyProgramu.ZnacznikiFKF)
                            {
                                if (Convert.ToInt16(i.GetRow().Cells["Podpisy"].Value) >= 2)
                                    cnt++;
                            }
                            else
                            {
                                cnt++;
                            }
                        }

                        // The array gets cnt slots. The second pass must apply the same filter as
                        // the first, or the indexing would not fit the array's length.
                        GridEXRow[] arrRows = new GridEXRow[cnt];
                        cnt = 0;

                        foreach (Janus.Windows.GridEX.GridEXSelectedItem i in list)
                        {
                            if (WelvaNex.TrybyProgramu == WelvaNex.E_TrybyProgramu.ZnacznikiFKF)
                            {
                                if (Convert.ToInt16(i.GetRow().Cells["Podpisy"].Value) >= 2)
                                {
                                    arrRows[cnt] = i.GetRow();
                                    cnt++;
                                }
                            }
                            else
                            {
                                arrRows[cnt] = i.GetRow();
                                cnt++;
                            }
                        }

                        // cnt is reused from here on to count processed rows, and only drives the
                        // progress-bar position.
                        cnt = 0;
                        log.Log("cbtest0", "", "", "PrzelewZbiorczy");
                        foreach (GridEXRow row in arrRows)
                        {
                            // Zmienne globalne dla wspolnych danych (Konto bankowe kontrahenta)
                            GKonto = "";
                            GBank = "";
                            GSWIFT = "";

                            // Rows with 16 or fewer cells are skipped entirely. They add nothing
                            // to #Pozycje and do not advance the progress bar.
                            if (row.Cells.Count > 16)
                            {
                                cnt++;
                                long id = 0;
                                // The transaction id comes from the IdT column when the row
                                // belongs to the grid table keyed Rozrachunki, and from Id for any
                                // other table.
                                if (row.Table.Key != "Rozrachunki")
                                {
                                    id = Convert.ToInt64(row.Cells["Id"].Value);
                                }
                                else
                                {
                                    id = Convert.ToInt64(row.Cells["IdT"].Value);
                                }

                                // The new row stays detached until it is added at 654. If an
                                // exception is thrown before that, the row is never added, and the
                                // outer catch ends the whole run before any insert happens.
                                DataRow r = Dx.Tables["Pozycje"].NewRow();

                                // Dane firmy
                                ZaladujFirma();
                                DataRow[] dr = Ds.Tables["FirmaKonfig"].Select("Id = 1");
                                // The transaction must exist in Ds Transakcje. If no row matches,
                                // transakcja[0] throws on the next line, and the outer catch
                                // aborts the whole run before the database insert.
                                DataRow[] transakcja = Ds.Tables["Transakcje"].Select("id = " + id.ToString());
                                r["KontoFK"] = transakcja[0]["NrKonta"];

                                if (dr.Length > 0)
                                {
                                    // This value is only a placeholder. Each switch case replaces
                                    // it with K, P, U or N when it finds data. It survives only
                                    // when the K, P or U lookup returns no row.
                                    r["Slownik"] = "Kontrahent";

                                    // The company name is split at 34 characters. For example, a
                                    // 50-character key gives Firma1 its first 34 characters and
                                    // Firma2 the remaining 16. Firma2 is not shortened further
                                    // here.
                                    r["Firma1"] = Aktywacja.KluczFirma;
                                    if (Aktywacja.KluczFirma.Length > 34)
                                    {
                                        r["Firma1"] = Aktywacja.KluczFirma.Substring(0, 34);
                                        r["Firma2"] = Aktywacja.KluczFirma.Substring(34);
                                    }
                                    else
                                    {
                                        r["Firma2"] = "";
                                    }
                                    r["Firma3"] = dr[0]["Miasto"].ToString();
                                    r["Firma4"] = dr[0]["Ulica"].ToString();
                                                                       
                                }
                                else
                                {
                                    r["Firma1"] = "";
                                    r["Firma2"] = "";
                                    r["Firma3"] = "";
                                    r["Firma4"] = "";
                                }

                                // These blanks stay in place only if neither the transaction's own
                                // payment account nor the default mapping is found below.
                                r["BankFirma"] = "";
                                r["KontoFirma"] = "";
                                r["SWIFTFirma"] = "";

                                int kk = 0;
                                // Account resolution order: first the payment account assigned to
                                // the transaction, looked up in DostepneKontaBankoweFirmy. If that
                                // id is not found, kk is reset to 0 so the default mapping is used
                                // next. IDSystemBankowy takes the Id of whichever row supplied the
                                // account.
                                kk = GetKontoPlatnosciDlaTransakcji(Convert.ToInt32(id));

                                if (kk > 0)
                                {
                                    dr = Ds.Tables["DostepneKontaBankoweFirmy"].Select("id = " + kk.ToString());
                                    if (dr.Length > 0)
                                    {
                                        r["BankFirma"] = dr[0]["Bank"].ToString();
                                        r["KontoFirma"] = dr[0]["Konto"].ToString();
                                        r["SWIFTFirma"] = dr[0]["SWIFT"].ToString();
                                        r["IDSystemBankowy"] = Convert.ToInt32(dr[0]["Id"]);
                                    }
                                    else
                                        kk = 0;
                                }

                                // Fallback: the mapping whose Id equals l_KontoDomyslne. If that
                                // mapping is missing too, the company account fields stay empty
                                // and IDSystemBankowy is set to 1.
                                if (kk == 0)
                                {
                                    dr = Ds.Tables["Mapowania"].Select("Id = " + l_KontoDomyslne);

                                    if (dr.Length > 0)
                                    {
                                        r["BankFirma"] = dr[0]["bank"].ToString();
                                        r["KontoFirma"] = dr[0]["konto"].ToString();
                                        r["SWIFTFirma"] = dr[0]["SWIFT"].ToString();
                                        r["IDSystemBankowy"] = dr[0]["Id"];
                                    }
                                    else
                                    {
                                        r["BankFirma"] = "";
                                        r["KontoFirma"] = "";
                                        r["SWIFTFirma"] = "";
                                        r["IDSystemBankowy"] = 1;
                                    }

                                }

                                // The transaction's SubTyp selects which dictionary (K, P, U, or
                                // none) supplies the payee.
                                string slownik = transakcja[0]["SubTyp"].ToString();

                                try
                                {
                                    // CzySP is read from the grid's czysp cell as text, with an
                                    // empty string when the value is null. If reading the cell
                                    // throws, the row falls back to 0.
                                    r["CzySP"] = row.Cells["czysp"]?.Value?.ToString() ?? "";
                                }
                                catch
                                {
                                    r["CzySP"] = 0;
                                }

                                // VAT is rounded to two decimals, for example 23.456 becomes
                                // 23.46. A DBNull cell stays DBNull, and the insert then sends
                                // NULL to the nullable VAT column.
                                if (row.Cells["vat"].Value != DBNull.Value)
                                    r["VAT"] = Math.Round(Convert.ToDouble(row.Cells["VAT"]?.Value), 2);
                                else
                                    r["VAT"] = DBNull.Value;

                                r["NIP"] = row.Cells["NIP"]?.Value?.ToString() ?? "";

                                r["NrFaktury"] = (transakcja[0]["NrDokum"] != null ? transakcja[0]["NrDokum"].ToString() : "");
                                // GuidSP is part of the grouping key in the summary query at 754.
                                // When chk_pominGrupowanie is checked, each row gets its own new
                                // Guid, so no two rows share a group. Otherwise every row gets the
                                // same fixed value, so that column never separates them.
                                r["GuidSP"] = "";
                                if(chk_pominGrupowanie.Checked)
                                {
                                    r["GuidSP"] = Guid.NewGuid();
                                }
                                else
                                {
                                    r["GuidSP"] = "F9870E8E-1228-4D7E-96F4-81A918527EF7";
                                }
                                
                                // Turns the stored proportion p into p / (1 + p). For example,
                                // "0.08" gives about 0.0741. If parsing fails, the result is 0 and
                                // the fixed fallback fraction is used. A DBNull value becomes an
                                // empty string, fails to parse, and also falls back.
                                double procVat = 0;
                                double MaxVat = 0;
                                if (transakcja[0]["ProporcjaVAT"] != null)
                                {
                                    Double.TryParse(transakcja[0]["ProporcjaVAT"].ToString(), out procVat);
                                    procVat = procVat / (1 + procVat);
                                    if (procVat == 0)
                                        procVat = 0.186991869918699210d;
                                }
                                else
                                    procVat = 0.186991869918699210d;

                                // MaxVat is the transaction amount times procVat, rounded to two
                                // decimals. For example, an amount of 123 with a proportion of
                                // 0.08 gives 123 × 0.074074 = 9.11. An amount that cannot be
                                // parsed leaves MaxVat at 0.
                                if (transakcja[0]["Kwota"] != null)
                                {
                                    Double.TryParse(transakcja[0]["Kwota"].ToString(), out MaxVat);
                                    MaxVat = Math.Round(MaxVat*procVat, 2);
                                }

                                // ProporcjaVAT is a varchar column, so the double is stored as
                                // text using the current formatting. The MPP update at 737
                                // replaces commas with dots before casting it back to float.
                                r["ProporcjaVAT"] = procVat;
                                r["MaxVat"] = MaxVat;


                                // Payee defaults. The bank text "Nieznany bank beneficjenta" and
                                // the empty account remain unless the P or U case, or the FK Forte
                                // block, replaces them.
                                r["Kontrahent1"] = "";
                                r["Kontrahent2"] = "";
                                r["Kontrahent3"] = "";
                                r["Kontrahent4"] = "";
                                r["BankKontrahent"] = "Nieznany bank beneficjenta";
                                r["KontoKontrahent"] = "";
                                r["SWIFTKontrahent"] = "";

                                switch (slownik)
                                {
                                    case "K":
                                        try
                                        {
                                            // The detail table is cleared before loading, so k[0]
                                            // can only be the payee loaded just now. If loading
                                            // fails a message is shown and the row gets an empty
                                            // payee.
                                            if (Ds.Tables["KontrahenciSzczegol"] != null)
                                                Ds.Tables["KontrahenciSzczegol"].Rows.Clear();

                                            j = 2;
                                            ZaladujKontrahentaPoId(ref Ds, Convert.ToInt64(transakcja[0]["IdSlownika"]), j);
                                        }
                                        catch
                                        {
                                            MessageBox.Show("Podczas pobierania listy kontrahentów wystąpiły błędy!");
                                        }

                                        DataRow[] k = Ds.Tables["KontrahenciSzczegol"].Select();
                                        if (k.Length > 0)
                                        {
                                            r["Slownik"] = "K";

                                            // The name is split into two 34-character lines, and
                                            // anything past 68 characters is dropped. For example,
                                            // an 80-character name gives 34 characters plus 34
                                            // characters, and the last 12 are lost. The K case
                                            // sets no payee bank or account, so the defaults from
                                            // 345–347 remain.
                                            if (k[0]["Nazwa"].ToString().Length > 34)
                                            {
                                                r["Kontrahent1"] = k[0]["Nazwa"].ToString().Substring(0, 34);
                                                r["Kontrahent2"] = k[0]["Nazwa"].ToString().Substring(34);

                                                if (r["Kontrahent2"].ToString().Length > 34)
                                                    r["Kontrahent2"] = r["Kontrahent2"].ToString().Remove(34);
                                            }
                                            else
                                            {
                                                r["Kontrahent1"] = k[0]["Nazwa"].ToString();
                                                r["Kontrahent2"] = "";
                                            }

                                            // The postal code and city are joined with two spaces.
                                            // The street line adds " m. " and the flat number only
                                            // when the flat field is not blank after trimming.
                                            r["Kontrahent4"] = k[0]["kodPocztowy"].ToString() + "  " + k[0]["Miasto"].ToString();

                                            if (k[0]["nrMieszkania"].ToString().Trim() != "")
                                                r["Kontrahent3"] = k[0]["ulica"].ToString() + "  " + k[0]["nrDomu"].ToString() + " m. " + k[0]["nrMieszkania"].ToString();
                                            else
                                                r["Kontrahent3"] = k[0]["ulica"].ToString() + "  " + k[0]["nrDomu"].ToString();
                                        }
                                        else
                                        {
                                            r["Kontrahent1"] = "";
                                            r["Kontrahent2"] = "";
                                            r["Kontrahent3"] = "";
                                            r["Kontrahent4"] = "";
                                        };
                                        break;
                                    case "P":
                                        try
                                        {
                                            if (Ds.Tables["PracownicySzczegol"] != null)
                                                Ds.Tables["PracownicySzczegol"].Rows.Clear();

                                            ZaladujPracownikaPoId(ref Ds, Convert.ToInt64(transakcja[0]["IdSlownika"]));
                                        }
                                        catch
                                        {
                                            MessageBox.Show("Podczas pobierania listy pracowników wystąpiły błędy!");
                                        }

                                        DataRow[] p = Ds.Tables["PracownicySzczegol"].Select();

                                        if (p.Length > 0)
                                        {
                                            r["Slownik"] = "P";

                                            // The employee name is built as surname, space, first
                                            // name. Anything past 34 characters goes whole into
                                            // Kontrahent2, which this branch does not shorten
                                            // further.
                                            string nazwaPracownika = p[0]["Nazwisko"].ToString() + " " + p[0]["imie"].ToString();
                                            if (nazwaPracownika.Length > 34)
                                            {
                                                r["Kontrahent1"] = nazwaPracownika.Substring(0, 34);
                                                r["Kontrahent2"] = nazwaPracownika.Substring(34);
                                            }
                                            else
                                            {
                                                r["Kontrahent1"] = nazwaPracownika;
                                                r["Kontrahent2"] = "";
                                            }
                                            r["Kontrahent4"] = p[0]["kodPocztowy"].ToString() + "  " + p[0]["Miasto"].ToString();

                                            if (p[0]["nrMieszkania"].ToString().Trim() != "")
                                                r["Kontrahent3"] = p[0]["ulica"].ToString() + "  " + p[0]["nrDomu"].ToString() + " m. " + p[0]["nrMieszkania"].ToString();
                                            else
                                                r["Kontrahent3"] = p[0]["ulica"].ToString() + "  " + p[0]["nrDomu"].ToString();

                                            // For employees, the bank and account come from the
                                            // employee record, while SWIFT is always blank.
                                            r["BankKontrahent"] = p[0]["Bank"].ToString();
                                            r["KontoKontrahent"] = p[0]["Konto"].ToString();
                                            r["SWIFTKontrahent"] = "";
                                        }
                                        else
                                        {
                                            r["Kontrahent1"] = "";
                                            r["Kontrahent2"] = "";
                                            r["Kontrahent3"] = "";
                                            r["Kontrahent4"] = "";
                                        };
                                        break;
                                    case "U":
                                        try
                                        {
                                            if (Ds.Tables["UrzedySzczegol"] != null)
                                                Ds.Tables["UrzedySzczegol"].Rows.Clear();

                                            ZaladujUrzedyPoId(ref Ds, Convert.ToInt64(transakcja[0]["IdSlownika"]));
                                        }
                                        catch
                                        {
                                            MessageBox.Show("Podczas pobierania listy urzędów wystąpiły błędy!");
                                        }

                                        DataRow[] u = Ds.Tables["UrzedySzczegol"].Select();

                                        if (u.Length > 0)
                                        {
                                            r["Slownik"] = "U";
                                            // Office names are split with BankOperator.MySubstring
                                            // instead of Substring. The office address has no flat
                                            // number, and the bank and account come from the
                                            // office record.
                                            if (u[0]["Nazwa"].ToString().Length > 34)
                                            {
                                                r["Kontrahent1"] = BankOperator.MySubstring(u[0]["Nazwa"].ToString(), 0, 34);
                                                r["Kontrahent2"] = BankOperator.MySubstring(u[0]["Nazwa"].ToString(), 34);
                                            }
                                            else
                                            {
                                                r["Kontrahent1"] = u[0]["Nazwa"].ToString();
                                                r["Kontrahent2"] = "";
                                            }
                                            r["Kontrahent4"] = u[0]["kodPocztowy"].ToString() + "  " + u[0]["Miasto"].ToString();
                                            r["Kontrahent3"] = u[0]["ulica"].ToString() + "  " + u[0]["nrDomu"].ToString();
                                            r["BankKontrahent"] = u[0]["Bank"].ToString();
                                            r["KontoKontrahent"] = u[0]["Konto"].ToString();
                                            r["SWIFTKontrahent"] = "";
                                        }
                                        else
                                        {
                                            r["Kontrahent1"] = "";
                                            r["Kontrahent2"] = "";
                                            r["Kontrahent3"] = "";
                                            r["Kontrahent4"] = "";
                                        };
                                        break;

                                    // Without a dictionary, the payee name is the transaction's
                                    // plain Kontrahent text, with Slownik "N" and no address or
                                    // account.
                                    default:
                                        r["Slownik"] = "N";
                                        r["Kontrahent1"] = transakcja[0]["Kontrahent"].ToString();
                                        r["Kontrahent2"] = "";
                                        r["Kontrahent3"] = "";
                                        r["Kontrahent4"] = "";
                                        r["BankKontrahent"] = "Nieznany bank beneficjenta";
                                        r["KontoKontrahent"] = "";
                                        r["SWIFTKontrahent"] = "";
                                        break;
                                }

                                // obsługa FK forte
                                if (WelvaNex.FKForte)
                                {
                                    r["BankKontrahent"] = "Nieznany bank beneficjenta";
                                    r["KontoKontrahent"] = "";
                                    r["SWIFTKontrahent"] = "";

                                    DataSet PrzWewnetrznyTy = new DataSet();
                                    if (WelvaNex.CzytajINI("ComboRachunek") == "1")
                                    {
                                        // Looks up the transaction's RachunekKH in the FK
                                        // contractors' accounts, skipping account names that start
                                        // with '#' and empty account numbers. Single quotes in the
                                        // account number are doubled so the value stays inside its
                                        // string literal.
                                        sql = "select a.Id, a.BankName as Symbol, a.AccountNo as Numer, a.Swift_BIC as SWIFT from "
                                        + "sscommon.staccounts a inner join SSCommon.STContractors c on a.BankingInfosGuid=c.BankingInfoGuid "
                                        + "\tinner join fk.fk_kontrahenci_tmp k on k.Id=c.Id where substring(a.AccountName,1,1) <> '#' and a.accountno <> '' and a.accountno = '" + Convert.ToString(transakcja[0]["RachunekKH"]).Replace("'", "''") + "'";

                                        DataTable rr = WelvaNex.DajTabele(sql, "RachunkiKH", WelvaNex.BazaFKCnnStr);

                                        // GKonto is always the transaction's account number. GBank
                                        // and GSWIFT are filled only when the lookup matches, and
                                        // otherwise stay empty.
                                        GKonto = transakcja[0]["RachunekKH"].ToString();
                                        if (rr.Rows.Count > 0)
                                        {
                                            GBank = rr.Rows[0]["Symbol"].ToString();
                                            GSWIFT = rr.Rows[0]["SWIFT"].ToString();
                                        }
                                    }
                                    else
                                    {
                                        KontaBankoweDelegate DebKontaDel = new frm_Rozrachunki2.KontaBankoweDelegate(this.KontaBankowe);
                                        // The dialog is given the dictionary letter, the
                                        // dictionary id, the value 1, the KontaBankowe delegate,
                                        // the payee's formatted name and address, and a payment
                                        // title built from NrDokum and NrEwid. It is shown modally
                                        // and disposed. The account used afterwards is whatever
                                        // GKonto, GBank and GSWIFT hold when it closes.
                                        frm_RachunkiBankowe PrzelewWenetrznyTy = new frm_RachunkiBankowe(slownik, Convert.ToInt32(transakcja[0]["IdSlownika"]), 1, DebKontaDel, r["Kontrahent1"].ToString() + r["Kontrahent2"].ToString() + "\n" + r["Kontrahent3"].ToString() + ",  " + r["Kontrahent4"].ToString(), "Zapłata za: " + transakcja[0]["NrDokum"].ToString() + " (" + transakcja[0]["NrEwid"].ToString() + ")");
                                        DialogResult result = PrzelewWenetrznyTy.ShowDialog();
                                        PrzelewWenetrznyTy.Dispose();
                                        PrzelewWenetrznyTy = null;
                                    }
                                }

                                // In FK Forte mode these three assignments overwrite whatever the
                                // switch above set. GKonto, GBank and GSWIFT are cleared at the
                                // top of each loop pass, so when the account dialog sets nothing,
                                // the payee account is empty.
                                if (WelvaNex.FKForte)
                                {
                                    r["BankKontrahent"] = GBank;
                                    r["KontoKontrahent"] = GKonto;
                                    r["SWIFTKontrahent"] = GSWIFT;
                                }


                                log.Log("cbtest1", "", "", "PrzelewZbiorczy");

                                // s is overwritten with this INI value. Unless it is "1", the
                                // payee's name, NIP and account are passed to
                                // BialaLista.Check_RACHUNEK with the current time and "-2". After
                                // the loop, s still holds the value from the last processed row,
                                // which the test at 801 relies on.
                                s = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "PominSprawdzanieBialejListyFK");
                                if (s != "1")
                                {
                                    BialaLista.Check_RACHUNEK(r["kontrahent1"].ToString() + r["kontrahent2"].ToString(), r["NIP"].ToString(), r["KontoKontrahent"].ToString(), DateTime.Now, "-2");
                                }
                                // IdOperacji comes from l_OperacjaDomyslna and is the same for
                                // every row in this run.
                                r["IDFKKontrahent"] = transakcja[0]["IdSlownika"];
                                r["IdOperacji"] = l_OperacjaDomyslna;
                                r["IdTransakcji"] = id;

                                int strona = Convert.ToInt32(transakcja[0]["Strona"].ToString());
                                double DzisRoz = 0;
                                string kwotaPoczatkowa = WelvaNex.DajWartosc("select top 1 cast(kwota as decimal) from tbl_Pozycje where (status & 18) = 0  and IDTransakcji = " + id.ToString());
                                // The query reads the FK settlement for this transaction. When the
                                // settlement's strona matches the transaction's strona, the sign
                                // of kwota is flipped, and the result is cast to decimal.
                                string DzisRozStr = WelvaNex.DajWartosc("select cast( case strona when " + strona + " then kwota * (-1) else kwota end as decimal) as kwota from " + Prefix + "fk_rozliczenia where transakcja = " + id.ToString(), WelvaNex.BazaFKCnnStr);
                                PobierzRozliczeniaPozaFK(id);
                                log.Log("cbtest2", "", "", "PrzelewZbiorczy");

                                // The item amount is the transaction's pozostalo. The (double)
                                // cast unboxes the value, so the column must actually hold a
                                // System.Double. When bKwotyOdwrotne is set, the sign is flipped,
                                // for example 150.00 becomes -150.00.
                                DzisRoz += (double)(transakcja[0]["pozostalo"]);
                                if (bKwotyOdwrotne)
                                    DzisRoz = DzisRoz * (-1.0);

                                r["Kwota"] =  DzisRoz;

                                // The currency text "zł" is stored as the code PLN, and any other
                                // currency text is copied unchanged.
                                if (transakcja[0]["Waluta"].ToString() == "zł")
                                    r["Waluta"] = "PLN";
                                else
                                    r["Waluta"] = transakcja[0]["Waluta"];

                                string szczlstr = "";
                                // When bOptymalizujPrzelewy is set, every bracketed segment is
                                // removed from the document number, while a "[" and a "]" are both
                                // still present. For example, "FV 12 [A1] nr [B2]" becomes "FV 12
                                // nr [B2]" and then "FV 12  nr". Otherwise the full NrDokum is
                                // used.
                                if (bOptymalizujPrzelewy)
                                {
                                    if (transakcja[0]["NrDokum"] != null)
                                    {
                                        szczlstr = transakcja[0]["NrDokum"].ToString();
                                        int nawiasotw = szczlstr.IndexOf("[");
                                        int nawiaszamk = szczlstr.IndexOf("]");
                                        if ((nawiasotw != -1) && (nawiaszamk != -1))
                                        {
                                            do
                                            {
                                                szczlstr = szczlstr.Remove(nawiasotw, nawiaszamk + 1 - nawiasotw);
                                                nawiasotw = szczlstr.IndexOf("[");
                                                nawiaszamk = szczlstr.IndexOf("]");
                                                szczlstr = szczlstr.Trim();
                                            } while ((nawiasotw != -1) && (nawiaszamk != -1));
                                        }
                                    }
                                }
                                else
                                {
                                    szczlstr = (transakcja[0]["NrDokum"] != null ? transakcja[0]["NrDokum"].ToString() : "");
                                }
                                r["Szczegol1"] = szczlstr;
                                r["Szczegol2"] = "";
                                r["Szczegol3"] = "";
                                r["Szczegol4"] = "";

                                // Potrzebne do wyswietlania znacznikow na przelewach
                                if ((transakcja[0] != null) && (transakcja[0]["Zrodlo"] != null) && (transakcja[0]["Zrodlo"].ToString() == "LORLARIA"))
                                {
                                    r["Pochodzenie"] = 4;
                                }
                                else
                                {
                                    r["Pochodzenie"] = 0;
                                }

                                r["Znacznik"] = transakcja[0]["Znacznik"];

                                r["Notatki"] = "";

                                // With bTerminFK, each item's due date is the transaction's
                                // Termin, or the current time when Termin is empty. Otherwise
                                // every item gets the single date held in dtTerminFK.
                                if (bTerminFK)
                                {
                                    if (transakcja[0]["Termin"].ToString() == "")
                                        r["Termin"] = DateTime.Now;
                                    else
                                        r["Termin"] = transakcja[0]["Termin"];
                                }
                                else
                                {
                                    r["Termin"] = dtTerminFK;
                                }

                                log.Log("System bankowy:" + r["IDSystemBankowy"], "", "", "PrzelewZbiorczy");
                                // Maps the chosen IDSystemBankowy to its idsystem through
                                // tbl_mapowaniekont and asks for that system's default transfer
                                // cost. If the returned text is not a number, Convert.ToInt32
                                // throws, and the outer catch ends the run before anything is
                                // inserted.
                                string idsystemtemp = WelvaNex.DajWartosc("select idsystem from tbl_mapowaniekont where id = " + r["IDSystemBankowy"]);

                                log.Log("KosztPrzelewu" + KosztPrzelewu, "", "", "PrzelewZbiorczy");
                                KosztPrzelewu = WelvaNex.DomyslnyKosztPrzelewu(Convert.ToInt32(idsystemtemp));
                                r["KosztPrzelewu"] = KosztPrzelewu;

                                r["Guid"] = "";
                                r["Modul"] = "";
                                // MPPFLAGS is copied from the grid cell. A null or DBNull value is
                                // stored as "0".
                                r["MPPFLAGS"] = row.Cells["MPPFLAGS"].Value;

                                r["id_lorlaria"] = transakcja[0]["idreferencjieod"];

                                if (r["MPPFLAGS"] == null || r["MPPFLAGS"] == DBNull.Value)
                                    r["MPPFLAGS"] = "0";

                                r["Pozostalo"] = transakcja[0]["Pozostalo"];

                                // Only now does the row join the Pozycje table, with the Added
                                // state that Update at 729 turns into one insert per row.
                                Dx.Tables["Pozycje"].Rows.Add(r);

                                // Advances the progress bar by one step per processed row,
                                // starting from position 2.
                                PasekPostepu(list.Count + 5, 2 + cnt, true);
                            }
                        }
                        
                        log.Log("cbtest3", "", "", "PrzelewZbiorczy");
                        // This adapter is used only for its InsertCommand. Update sends each added
                        // row through the parameterised insert below.
                        SqlDataAdapter da2 = new SqlDataAdapter("select * from #Pozycje", conn);
                        SqlCommand sqlComm = new SqlCommand();

                        // Most values come from DataRow columns through source-column parameters.
                        // Utworzyl is the current user's id written into the SQL text,
                        // DataUtworzenia is getdate() and Status starts at 0. Spaces are stripped
                        // from KontoKontrahent, and NULLs in SWIFTFirma, IDFKKontrahent, Notatki
                        // and Slownik are replaced with defaults.
                        sqlComm.CommandText = "INSERT INTO #Pozycje (id_lorlaria,MPPFLAGS,ProporcjaVAT,MaxVat,guidSP,nip,czysp,VAT,nrFaktury" + 
                                                                    ",Znacznik,KontoFK,Firma1,Firma2,Firma3,Firma4, " +
                                                                    "BankFirma,KontoFirma,SWIFTFirma,IDSystemBankowy,Kontrahent1," +
                                                                    "Kontrahent2,Kontrahent3,Kontrahent4,BankKontrahent,KontoKontrahent," +
                                                                    "SWIFTKontrahent,IDFKKontrahent,Pochodzenie,IDTransakcji,IdOperacji,kwota," +
                                                                    "waluta,Szczegol1,Szczegol2,Szczegol3,Szczegol4,Utworzyl,DataUtworzenia,Status,Notatki," +
                                                                    "Slownik,Termin,KosztPrzelewu,Guid,Modul,Pozostalo) " +
                                                                    "VALUES (@id_lorlaria,@MPPFLAGS,@ProporcjaVAT,@MaxVat,@guidSP,@nip,@czysp,@VAT,@nrFaktury" +
                                                                    ",@Znacznik,@KontoFK,@Firma1,@Firma2,@Firma3,@Firma4, @BankFirma,@KontoFirma,isnull(@SWIFTFirma,'')," +
                                                                    "@IDSystemBankowy,@Kontrahent1,@Kontrahent2,@Kontrahent3,@Kontrahent4,@BankKontrahent,replace(@KontoKontrahent,' ','')," +
                                                                    "@SWIFTKontrahent,isnull(@IDFKKontrahent,0),@Pochodzenie,@IDTransakcji,@IdOperacji,@kwota,@waluta,@Szczegol1,@Szczegol2,"+
                                                                    "@Szczegol3,@Szczegol4," + 
                                                                    "" + Convert.ToString(DaneUsera.Id) + ",getdate(),0,isnull(@Notatki,''),isnull(@Slownik,''),@Termin,@KosztPrzelewu,@Guid,@Modul,@Pozostalo)";
                                                         
                        // Each parameter names the DataTable column it reads from. Some of these
                        // names differ from the table's column names only in letter case, such as
                        // guidSP against GuidSP, which DataTable column lookup matches without
                        // regard to case.
                        sqlComm.Parameters.Add(new SqlParameter("@ProporcjaVAT"      , System.Data.SqlDbType.VarChar,   1000   , "ProporcjaVAT"));
                        sqlComm.Parameters.Add(new SqlParameter("@MaxVat"      , System.Data.SqlDbType.Money,   1000   , "MaxVat"));
                        sqlComm.Parameters.Add(new SqlParameter("@guidSP"      , System.Data.SqlDbType.VarChar,   1000   , "guidSP"));
                        sqlComm.Parameters.Add(new SqlParameter("@NIP"         , System.Data.SqlDbType.VarChar,   100   , "NIP"));
                        sqlComm.Parameters.Add(new SqlParameter("@czysp"         , System.Data.SqlDbType.VarChar,   100   , "czysp"));
                        sqlComm.Parameters.Add(new SqlParameter("@VAT"         , System.Data.SqlDbType.Money,   100   , "VAT"));
                        sqlComm.Parameters.Add(new SqlParameter("@nrFaktury"         , System.Data.SqlDbType.VarChar,   150   , "nrFaktury"));
                        sqlComm.Parameters.Add(new SqlParameter("@Firma1"      , System.Data.SqlDbType.VarChar,   100   , "Firma1"));
                        sqlComm.Parameters.Add(new SqlParameter("@Firma2"      , System.Data.SqlDbType.VarChar,   100   , "Firma2"));
                        sqlComm.Parameters.Add(new SqlParameter("@Firma3"      , System.Data.SqlDbType.VarChar,   100   , "Firma3"));
                        sqlComm.Parameters.Add(new SqlParameter("@Firma4"      , System.Data.SqlDbType.VarChar,   100   , "Firma4"));
                        sqlComm.Parameters.Add(new SqlParameter("@KontoFK"     , System.Data.SqlDbType.VarChar	 , 50	 , "KontoFK"));
                        sqlComm.Parameters.Add(new SqlParameter("@BankFirma"   , System.Data.SqlDbType.VarChar	 , 50	 , "BankFirma"));
                        sqlComm.Parameters.Add(new SqlParameter("@KontoFirma"  , System.Data.SqlDbType.VarChar	 , 50	 , "KontoFirma"));
                        sqlComm.Parameters.Add(new SqlParameter("@SWIFTFirma" , System.Data.SqlDbType.VarChar	 , 50	 , "SWIFTFirma"));
                        sqlComm.Parameters.Add(new SqlParameter("@IDSystemBankowy" , System.Data.SqlDbType.Int, 4		 , "IDSystemBankowy"));
                        sqlComm.Parameters.Add(new SqlParameter("@Kontrahent1" , System.Data.SqlDbType.VarChar	 , 100	 , "Kontrahent1"));
                        sqlComm.Parameters.Add(new SqlParameter("@Kontrahent2" , System.Data.SqlDbType.VarChar	 , 100	 , "Kontrahent2"));
                        sqlComm.Parameters.Add(new SqlParameter("@Kontrahent3" , System.Data.SqlDbType.VarChar	 , 100	 , "Kontrahent3"));
                        sqlComm.Parameters.Add(new SqlParameter("@Kontrahent4" , System.Data.SqlDbType.VarChar	 , 100	 , "Kontrahent4"));
                        sqlComm.Parameters.Add(new SqlParameter("@BankKontrahent" , System.Data.SqlDbType.VarChar, 50	 , "BankKontrahent"));
                        sqlComm.Parameters.Add(new SqlParameter("@KontoKontrahent", System.Data.SqlDbType.VarChar	 , 50	 , "KontoKontrahent"));
                        sqlComm.Parameters.Add(new SqlParameter("@SWIFTKontrahent", System.Data.SqlDbType.VarChar	 , 20	 , "SWIFTKontrahent"));
                        sqlComm.Parameters.Add(new SqlParameter("@IDFKKontrahent" , System.Data.SqlDbType.Int      	 , 4	 , "IDFKKontrahent"));
                        sqlComm.Parameters.Add(new SqlParameter("@Pochodzenie", System.Data.SqlDbType.Int      	 , 4	 , "Pochodzenie"));
                        sqlComm.Parameters.Add(new SqlParameter("@IDTransakcji"   , System.Data.SqlDbType.Int		 , 4	 , "IDTransakcji"));
                        sqlComm.Parameters.Add(new SqlParameter("@IdOperacji"   , System.Data.SqlDbType.Int	     , 4	 , "IdOperacji"));
                        sqlComm.Parameters.Add(new SqlParameter("@Znacznik"   , System.Data.SqlDbType.Int		     , 4	 , "Znacznik"));
                        sqlComm.Parameters.Add(new SqlParameter("@kwota"   , System.Data.SqlDbType.Money		 , 20    , "kwota"));
                        sqlComm.Parameters.Add(new SqlParameter("@Waluta"  , System.Data.SqlDbType.VarChar      , 20    , "Waluta"));
                        sqlComm.Parameters.Add(new SqlParameter("@Szczegol1", System.Data.SqlDbType.VarChar	 , 100	 , "Szczegol1"));
                        sqlComm.Parameters.Add(new SqlParameter("@Szczegol2", System.Data.SqlDbType.VarChar	 , 100	 , "Szczegol2"));
                        sqlComm.Parameters.Add(new SqlParameter("@Szczegol3", System.Data.SqlDbType.VarChar	 , 100	 , "Szczegol3"));
                        sqlComm.Parameters.Add(new SqlParameter("@Szczegol4", System.Data.SqlDbType.VarChar	 , 100	 , "Szczegol4"));
                        sqlComm.Parameters.Add(new SqlParameter("@Notatki"   , System.Data.SqlDbType.VarChar		 , 1000  , "Notatki"));
                        sqlComm.Parameters.Add(new SqlParameter("@Slownik"   , System.Data.SqlDbType.Char           , 1     , "Slownik"));
                        sqlComm.Parameters.Add(new SqlParameter("@Termin"    , System.Data.SqlDbType.SmallDateTime   , 4     , "Termin"));
                        sqlComm.Parameters.Add(new SqlParameter("@KosztPrzelewu"  , System.Data.SqlDbType.VarChar	 , 100	 , "KosztPrzelewu"));
                        sqlComm.Parameters.Add(new SqlParameter("@Guid", System.Data.SqlDbType.VarChar		 , 1000  , "Guid"));
                        sqlComm.Parameters.Add(new SqlParameter("@Modul", System.Data.SqlDbType.VarChar		     , 1000  , "Modul"));
                        sqlComm.Parameters.Add(new SqlParameter("@MPPFLAGS", System.Data.SqlDbType.VarChar		     , 1000  , "MPPFLAGS"));
                        sqlComm.Parameters.Add(new SqlParameter("@Id_LORLARIA", System.Data.SqlDbType.VarChar		     , 8000  , "Id_LORLARIA"));
                        sqlComm.Parameters.Add(new SqlParameter("@Pozostalo"    , System.Data.SqlDbType.Money        , 20    , "Pozostalo"));

                        sqlComm.Connection = conn;

                        da2.InsertCommand = sqlComm;

                        log.Log("Timeout na 0", "", "", "PrzelewZbiorczy");
                        // A timeout of 0 removes the time limit, so a large selection cannot time
                        // out during the row-by-row insert.
                        da2.InsertCommand.CommandTimeout = 0;

                        // Inserts every added row into #Pozycje in a single call.
                        da2.Update(Dx, "Pozycje");
                        PasekPostepu(list.Count + 5, list.Count + 3, true);

                        // The same command object is reused for the plain SQL statements that
                        // follow, so the insert parameters must be cleared first.
                        sqlComm.Parameters.Clear();
                        sqlComm.CommandTimeout = 0;

                        if (cmd_Uzyj.Text == "Użyj MPP")
                        {
                            // In MPP mode, VAT is recomputed in SQL as kwota times proporcjaVat,
                            // rounded to two decimals. Commas in the stored text become dots
                            // before the float cast, and a NULL proportion uses the fixed fallback
                            // written in the SQL.
                            sqlComm.CommandText = " update #pozycje set vat = round( cast(kwota as float) * cast( REPLACE( isnull(proporcjaVat,'0,18699186991869921'),',','.') as float),2) ";
                            sqlComm.ExecuteNonQuery();
                            
                            // Forces bit 512 on without disturbing the other bits. Status 3 gives
                            // 3 − 0 + 512 = 515, and status 512 stays 512 − 512 + 512 = 512.
                            sqlComm.CommandText = " update #pozycje set status = status - (status & 512) + 512 ";
                            sqlComm.ExecuteNonQuery();
                        }

                        if (TylkoVat)
                        {
                            // In VAT-only mode, each item's VAT becomes its remaining amount and
                            // bit 1024 is forced on in the same way as bit 512. Because this runs
                            // after the MPP update, it overrides any MPP VAT when both apply.
                            sqlComm.CommandText = " update #pozycje set vat = pozostalo ";
                            sqlComm.ExecuteNonQuery();
                            sqlComm.CommandText = " update #pozycje set  status = status - (status & 1024) + 1024 ";
                            sqlComm.ExecuteNonQuery();
                        }

                        DataTable tt = WelvaNex.DajTabeleTymczasowa("select * from #pozycje", "test", conn);

                        // Counts items per group of payee account, first name line, currency,
                        // payee id, dictionary, due date, FK account, GuidSP and CzySP.
                        // Kontrahent1 is part of the grouping but not of the output.
                        DataTable ttt = WelvaNex.DajTabeleTymczasowa(@"select                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                
		count(*) as ile,                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                  
		kontokontrahent,                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                  
		waluta,                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                           
		idfkkontrahent,                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                   
		slownik ,                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                         
		termin,                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                           
		kontoFK,                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                          
		guidsp,
		czySp                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                           
		                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                  
	from                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                  
		#pozycje                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                          
		                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                  
	group by                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                              
		kontokontrahent,                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                  
		kontrahent1,                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                      
		waluta,                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                           
		idfkkontrahent,                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                   
		slownik ,                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                         
		termin,                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                           
		KontoFK,                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                          
		guidsp,
		czysp ", "test", conn);

                        if (cmd_Uzyj.Text == "Użyj MPP")
                        {
                            // The MPP grouping procedure gets @Zakres, which is DataOd and DataDo
                            // joined by one space. Both grouping procedures run on conn, so they
                            // can see this session's #pozycje.
                            sqlComm.CommandText = "sp_ZGRUPUJ_POZYCJE_MPP @Zakres";
                            sqlComm.Parameters.AddWithValue("@Zakres", this.DataOd + " " + this.DataDo);
                        }
                        else
                        {
                            // Without MPP, the DzielOpisy setting decides whether the grouping
                            // procedure is called with 1 (only when the setting is exactly "1") or
                            // with 0.
                            string dzielOpisy = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "DzielOpisy");
                            if (dzielOpisy == "1")
                            {
                                sqlComm.CommandText = "sp_ZGRUPUJ_POZYCJE 1";
                            }
                            else
                            {
                                sqlComm.CommandText = "sp_ZGRUPUJ_POZYCJE 0";
                            }
                        }

                        sqlComm.ExecuteNonQuery();
                        sqlComm.Parameters.Clear();


                        // s here is the value from the last row's PominSprawdzanieBialejListyFK
                        // read. If no row was processed, it is still the checkbox setting from 35.
                        // Unless it is "1" or TylkoVat is true, grouping links are deleted before
                        // their items, because the subquery needs the items' ids. The deletion
                        // covers every tbl_Pozycje row with Kwota <= 0, not only this run's rows.
                        if (!(s == "1" || TylkoVat))
                        {
                            sqlComm.CommandText = "delete from dbo.tbl_PozycjeGrupowanie where IdPozycji in (select Id from tbl_Pozycje where Kwota <= 0.0)";
                            sqlComm.ExecuteNonQuery();
                            sqlComm.CommandText = "delete from dbo.tbl_Pozycje where Kwota <= 0.0";
                            sqlComm.ExecuteNonQuery();
                        }

                        sqlComm.Dispose();

                        PasekPostepu(list.Count + 5, list.Count + 5, true);

                        // Invokes delR with no arguments after all database work has finished.
                        delR.DynamicInvoke();

                        PasekPostepu(list.Count + 5, list.Count + 5, false);
                    }
                    catch (Exception exch)
                    {
                        // The message shows the error and its stack trace, and the method
                        // continues to the finally block and then closes the form. No
                        // SqlTransaction wraps these commands, so statements that completed before
                        // the exception are not rolled back by this method.
                        MessageBox.Show(exch.Message + "\n" + exch.StackTrace);
                    }
                }
                finally
                {
                    // Runs on success and after a caught exception. It closes the connection that
                    // owns #Pozycje, empties and disposes the DataSet, and restores the cursor.
                    conn.Close();
                    conn.Dispose();

                    Dx.Clear();
                    Dx.Dispose();
                    Dx = null;

                    KK.ZerujKursor(this);
                    KK = null;
                }
            }

            // Reached after a normal run and after a caught exception, but not after the early
            // returns at 51, 55 and 71.
            this.Close();
        }
    }
}
