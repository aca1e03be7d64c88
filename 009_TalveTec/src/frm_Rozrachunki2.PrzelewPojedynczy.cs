/*
 * Builds a single bank transfer from the current transaction grid row on this settlements form.
 * Editing a grid cell re-enables saving in one mode and re-runs the split check. PrzelewPojedynczy
 * checks the row's amount, approvals and transaction id, then makes one empty row with the column
 * layout of a temporary #Pozycje table. It fills that row from the shared DataSet Ds (company
 * configuration, transactions, company bank accounts, payee details) and from the fields GBank,
 * GKonto and GSWIFT. The finished row is passed to the del delegate and the form closes.
 */
using System;
using System.Windows.Forms;

using Janus.Windows.GridEX;
using Janus.Windows.EditControls;
using System.Data;
using System.Data.SqlClient;
using System.Reflection.Emit;
using LanteDex;
namespace TalveTec
{
    public partial class frm_Rozrachunki2 : Form
    {
        /// <summary>
        /// Runs after any cell value in gridEX1 changes. The split check runs on every edit,
        /// whatever column changed.
        /// </summary>
        private void gridEX1_CellValueChanged(object sender, ColumnActionEventArgs e)
        {
            // Saving is unlocked only when the form runs in Rozrachunki mode. In any other mode
            // cmd_Zapisz keeps its current state.
            if (TrybUruchomienia() == eTrybUruchomienia.Rozrachunki)
                cmd_Zapisz.Enabled = true;

            //Metoda sprawdza czy podział spełnia warunki przelewu podzielonego
            WalidujSplit();

            // The column name is lowercased before comparing, so "CzySP", "czySP" or "czysp" all
            // match. Only a change in that column pushes the grid's pending edit to its data
            // source.
            if (e.Column.DataMember.ToLower() == "czysp")
            {
                gridEX1.UpdateData();
            }
        }


        /// <summary>
        /// Runs only when the del field is set. It builds the transfer row, passes it to that
        /// delegate and closes the form. Every early return leaves the form open and calls nothing.
        /// </summary>
        private void PrzelewPojedynczy()
        {
            //Procedura realizuje obsługę przelewu pojedynczego. Mozliwe przypadki Rozrachunki, Rzeczywisty pojedynczy, deklaracja

            #region Sparametryzowana nazwa bazy FK
            string fk = "SSCommon.";
            if (Integracja.ItgWersja >= 770)
                fk = "FK."; 
        #endregion
        // Works on the grid's current row. With no row selected there is nothing to transfer.
        GridEXRow row = gridEX1.GetRow();
            if (row == null) return;

            // Amounts of zero or below stop here, so a transfer is never built for a settled or
            // negative balance.
            if (Convert.ToDouble(row.Cells["Kwota"].Value) <= 0) return; //Nie reagujemy gdy kwota wynosi 0 

            // Pobieramy podpisy tylko przy znacznikach FK bo w innym przypaden pojedynczy TB jest dokumentem ostatecznym ]
            if (WelvaNex.TrybyProgramu == WelvaNex.E_TrybyProgramu.ZnacznikiFKF)
            {
                // In this program mode a row needs at least two signatures. One or zero shows a
                // stop message and no transfer is built.
                if (Convert.ToInt16(row.Cells["Podpisy"].Value ) < 2)
                {//FK dwa podpisy 
                    System.Windows.Forms.MessageBox.Show("Brak wymaganej liczby zatwierdzeń!", "Uwaga...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
            }
            

            // f is the transaction id. It is later used to look up the row in the Transakcje
            // table, to pick the company account and to fill IdTransakcji.
            long f = 0;
            // The grid has more than one table level. Rows of the Rozrachunki level hold the
            // transaction id in IdT; rows of every other level hold it in Id.
            if (row.Table.Key != "Rozrachunki")
                f = Convert.ToInt64(row.Cells["Id"].Value);
            else
                f = Convert.ToInt64(row.Cells["IdT"].Value);


            // An id of 0 means there is no transaction to pay, so nothing else runs.
            if (f == 0) return;
            
            //Jeżeli delegat jest podpinany z okna Rozrachunków wartość null - wracamy bez przepisywania danych do dodawania   
            if (del != null)
            {
                // The wait cursor stays on while the database and dictionaries are read. It is set
                // back to the default before the whitelist check and the delegate call.
                Cursor.Current = Cursors.WaitCursor;
                //Dodajemy Tabelę Tmp Pozycje pozwalającą wpisać wartości 
                DataSet ddd = new DataSet();
                // The temporary table exists only for this connection's session. It is used only
                // to get a row with the Pozycje schema, so cnn is closed once the schema is
                // loaded.
                string kwerenda = "CREATE TABLE [#Pozycje]( [Id] [int] IDENTITY(1,1) NOT NULL,[Firma1] [varchar](100) COLLATE Polish_CI_AS NOT NULL,[Firma2] [varchar](100) COLLATE Polish_CI_AS NOT NULL  DEFAULT (''),[Firma3] [varchar](100) COLLATE Polish_CI_AS NOT NULL, [Firma4] [varchar](100) COLLATE Polish_CI_AS NOT NULL, [BankFirma] [varchar](50) COLLATE Polish_CI_AS NOT NULL  DEFAULT (''),[KontoFirma] [varchar](50) COLLATE Polish_CI_AS NOT NULL,[SWIFTFirma] [varchar](20) COLLATE Polish_CI_AS NOT NULL  DEFAULT (''),[IDSystemBankowy] [int] NOT NULL,[Kontrahent1] [varchar](100) COLLATE Polish_CI_AS NOT NULL,[Kontrahent2] [varchar](100) COLLATE Polish_CI_AS NOT NULL  DEFAULT (''),[Kontrahent3] [varchar](100) COLLATE Polish_CI_AS NOT NULL,[Kontrahent4] [varchar](100) COLLATE Polish_CI_AS NOT NULL,[SWIFTKontrahent] [varchar](20) COLLATE Polish_CI_AS NOT NULL,[BankKontrahent] [varchar](50) COLLATE Polish_CI_AS NOT NULL   DEFAULT (''),[KontoKontrahent] [varchar](50) COLLATE Polish_CI_AS NOT NULL,[KontoFK] [varchar](50) COLLATE Polish_CI_AS NOT NULL  DEFAULT (''),[IDFKKontrahent] [int] NOT NULL  DEFAULT ((0)),[Pochodzenie] [int] NOT NULL DEFAULT ((3)),[IDTransakcji] [int] NOT NULL  DEFAULT ((0)),[IdOperacji] [int] NOT NULL  DEFAULT ((0)),[Kwota] [money] NOT NULL  DEFAULT ((0)),[Waluta] [varchar](20) COLLATE Polish_CI_AS NOT NULL  DEFAULT ('PLN'),[Szczegol1] [varchar](100) COLLATE Polish_CI_AS NOT NULL DEFAULT (''),[Szczegol2] [varchar](100) COLLATE Polish_CI_AS NOT NULL,[Szczegol3] [varchar](100) COLLATE Polish_CI_AS NOT NULL  DEFAULT (''),[Szczegol4] [varchar](100) COLLATE Polish_CI_AS NOT NULL,[Utworzyl] [int] NOT NULL DEFAULT ((-2)),[DataUtworzenia] [smalldatetime] NOT NULL DEFAULT (getdate()),[Modyfikowal] [int] NOT NULL DEFAULT ((0)),[DataModyfikacji] [smalldatetime] NULL,[UtworzylPaczke] [int] NOT NULL DEFAULT ((-2)),[DataUtworzeniaPaczki] [smalldatetime] NULL,[Wyslal] [int] NOT NULL  DEFAULT ((0)),[DataWyslania] [smalldatetime] NULL,[Usunal] [int] NOT NULL DEFAULT ((0)),[DataUsuniecia] [smalldatetime] NULL  ,[Akt] [bit] NOT NULL DEFAULT ((1)),[Status] [bigint] NOT NULL  DEFAULT ((0)),[Notatki] [varchar](1000) COLLATE Polish_CI_AS NOT NULL DEFAULT (''),[Slownik] [char](1) COLLATE Polish_CI_AS NOT NULL DEFAULT ('N'),[Termin] [smalldatetime] NOT NULL DEFAULT (getdate()),[Znacznik] [int] NULL DEFAULT 0,[KosztPrzelewu] [varchar](1000) COLLATE Polish_CI_AS NOT NULL DEFAULT (''),[Guid] [varchar](1000) COLLATE Polish_CI_AS NOT NULL DEFAULT (''),[Modul] [varchar](1000) COLLATE Polish_CI_AS NOT NULL DEFAULT (''),[CzySP] [bit] NOT NULL DEFAULT ((1)),[VAT] money default 0,[NIP] [varchar](100) COLLATE Polish_CI_AS NOT NULL,[nrfaktury] [varchar](150) COLLATE Polish_CI_AS NOT NULL,[GuidSP] [varchar](1000) COLLATE Polish_CI_AS NOT NULL,[ProporcjaVAT] [varchar](1000) ,[MaxVat] money,[MPPFLAGS] [varchar](1000),[Id_LORLARIA] [varchar](1000)) ON [PRIMARY]";
                // The connection comes from WelvaNex.CurrCnnStr. The CREATE and the schema select
                // run on this same connection, because the #-table is visible only in that
                // session.
                SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);
                cnn.Open();
                SqlCommand cmd = new SqlCommand(kwerenda,cnn);
                try
                {
                    // Any error from the CREATE is caught and dropped. The select that follows
                    // then decides whether a schema can be loaded.
                    cmd.ExecuteNonQuery();

                }
                catch (Exception e)
                {
                   
 
                }
                // The condition 1=0 returns no rows, so Fill only adds a Pozycje table with the
                // temp table's columns. NewRow then gives a row with every column this method
                // writes.
                SqlDataAdapter ad = new SqlDataAdapter("select * from #Pozycje where 1=0", cnn);
                ad.Fill(ddd, "Pozycje");
                ad.Dispose(); cmd.Dispose(); cnn.Close();
                DataRow dr = ddd.Tables["Pozycje"].NewRow();
            

                #region Pozyskanie danych firmy
                // Called before FirmaKonfig is read, so the company settings are loaded into Ds
                // first.
                ZaladujFirma(); 
                #endregion

                #region Dopisanie danych firmy do przelewu zewnętrznego
                // Only the configuration row with Id = 1 is used. With no such row, the company
                // name and address lines are set to empty strings below.
                DataRow[] rFirma = Ds.Tables["FirmaKonfig"].Select("Id = 1");
                #endregion

                #region Pozyskanie danych kontrahenta

                // The Select filter is built by string concatenation with the numeric id f. Every
                // later read of transaction data uses the first match, rTrans[0].
                DataRow[] rTrans = Ds.Tables["Transakcje"].Select("id = " + f);

          

                // The transaction's NrKonta value goes into KontoFK as it is, with no conversion.
                dr["KontoFK"] = rTrans[0]["NrKonta"];

                // A DBNull value becomes "" here, so it falls into the non-split branch. Only "1"
                // or "true" in any letter case marks a split payment.
                string czysp = rTrans[0]["czysp"] != null ? rTrans[0]["czysp"].ToString():"0";
                if (czysp == "1" || czysp.ToLower() == "true")
                {
                    dr["CzySP"] = true;
                }
                else
                {
                    dr["CzySP"] =0 ;
                }
                // An empty or null VAT is stored as "0". Any other text is stored unchanged and
                // converted by the money column.
                dr["VAT"] = String.IsNullOrEmpty(rTrans[0]["VAT"]?.ToString()) ? "0" : (rTrans[0]["VAT"]?.ToString()); // VAT w FK > 0 psuje zobowiązania, a VAT = 0 psuje przelew
                // NIP and the invoice number are copied as text. They also feed the whitelist
                // check near the end.
                dr["NIP"] = rTrans[0]["NIP"] != null ? rTrans[0]["NIP"].ToString() : "";
                dr["NrFaktury"] = rTrans[0]["NrDokum"] != null ? rTrans[0]["NrDokum"].ToString() : "";
                // GuidSP starts empty. One of the two checks below then overwrites it, depending
                // on how CzySP reads back.
                dr["GuidSP"] = "";
                // CzySP was set from true or from 0, and the DataRow converts it
                // to a bit, so it reads back as "True" or "False". Only then does one of these two
                // branches assign GuidSP.
                if (dr["czySP"]?.ToString() == "True")
                {
                    // Each split-payment transfer gets a freshly generated GUID.
                    dr["GuidSP"] = System.Guid.NewGuid();
                }
                if (dr["czySP"]?.ToString() == "False")
                {
                    // Rows that are not split payments all share this one fixed value.
                    dr["GuidSP"] = "F9870E8E-1228-4D7E-96F4-81A918527EF7";
                }
                // proporcjaVat turns a stored VAT rate into the VAT share of a gross amount, and
                // maxVat applies that share to the transaction amount. For example, rate 0.08
                // gives 0.08 / 1.08 ≈ 0.0741, and Kwota 108 gives maxVat = Math.Round(108 ×
                // 0.0741, 2) = 8.00.
                double proporcjaVat = 0;
                double maxVat = 0;
                if (rTrans[0]["ProporcjaVAT"]!= null)
                {
                    // A value that cannot be parsed leaves proporcjaVat at 0.
                    double.TryParse(rTrans[0]["ProporcjaVAT"].ToString(), out proporcjaVat);
                    proporcjaVat = proporcjaVat / ( 1 + proporcjaVat);
                    // A rate that parses to 0, or fails to parse, falls back to the same constant
                    // used when the value is null.
                    if (proporcjaVat == 0) proporcjaVat = 0.1869918699186992;
                }
                else
                {
                    proporcjaVat = 0.1869918699186992;
                }
                if (rTrans[0]["Kwota"] != null)
                {
                    // If Kwota cannot be parsed, maxVat stays 0 and rounds to 0.
                    double.TryParse(rTrans[0]["Kwota"].ToString(), out maxVat);
                    maxVat = Math.Round(maxVat * proporcjaVat,2);

                }
                dr["ProporcjaVat"] = proporcjaVat;
                dr["MaxVat"] = maxVat;

                // The company name comes from Aktywacja.KluczFirma. The address lines come from
                // the configuration row, with street in Firma3 and city in Firma4.
                if (rFirma.Length != 0)
                {
                    dr["Slownik"] = "Kontrahent";
                    // rozsikawa nazwy na dwie linie
                    dr["Firma1"] = Aktywacja.KluczFirma;
                    // Names longer than 34 characters are split. For example, a 50-character name
                    // puts characters 0–33 in Firma1 and the remaining 16 in Firma2.
                    if (Aktywacja.KluczFirma.Length > 34)
                    {
                        dr["Firma1"] = Aktywacja.KluczFirma.Substring(0, 34);
                        dr["Firma2"] = Aktywacja.KluczFirma.Substring(34);
                    }
                    else
                        dr["Firma2"] = "";

                    dr["Firma4"] = rFirma[0]["Miasto"].ToString();
                    dr["Firma3"] = rFirma[0]["Ulica"].ToString();
                }
                else
                {
                    // Without a configuration row, all four company lines are blank strings, which
                    // keeps the NOT NULL columns filled.
                    dr["Firma1"] = "";
                    dr["Firma2"] = "";
                    dr["Firma3"] = "";
                    dr["Firma4"] = "";
                }
                // Bank, account and SWIFT start empty. They are replaced only if a payment account
                // is found for the transaction.
                dr["BankFirma"] = "";
                dr["KontoFirma"] = "";

           
                         dr["SWIFTFirma"] = ""; ;


                    #region Warunki zaliczenia przy rachunkach bankowych (wybór typu realizacji)

                    // 1 is the default bank system id. It is used unless the account lookup below
                    // finds a matching row.
                    dr["IDSystemBankowy"] = 1;

                    // Only a positive result is looked up in DostepneKontaBankoweFirmy. A result
                    // of 0 or below keeps the empty bank fields and system id 1.
                    int id2 = GetKontoPlatnosciDlaTransakcji(Convert.ToInt32(f));
                    if (id2 > 0)
                    {
                        DataRow[] rKont = Ds.Tables["DostepneKontaBankoweFirmy"].Select("id = " + id2);
                        if (rKont.Length != 0)
                        {
                            dr["BankFirma"] = rKont[0]["Bank"].ToString();
                            dr["KontoFirma"] = rKont[0]["Konto"].ToString();
                            dr["SWIFTFirma"] = rKont[0]["SWIFT"].ToString();
                            // The bank system id becomes the Id of the account row found, not a
                            // separate bank code.
                            dr["IDSystemBankowy"] = Convert.ToInt32(rKont[0]["Id"]);
                        }
                    }
                    
                // Payee lines and payee bank data start blank, with a placeholder bank name. The
                // dictionary branches below overwrite them when details are found.
                dr["Kontrahent1"] = ""; dr["Kontrahent2"] = ""; dr["Kontrahent3"] = ""; dr["Kontrahent4"] = "";
                dr["KontoKontrahent"] = "";dr["BankKontrahent"] = "Nieznany bank beneficjenta"; dr["SWIFTKontrahent"] = "";
               
                #endregion

                #endregion

                DataRow[] r = null;
                #region Dopisanie danych kontrahenta
                //Szczegóły dla poszczególnych kontrahentów

                string ff = rTrans[0]["SubTyp"].ToString();
                // The payee bank data is reset again just before the account source is chosen.
                dr["BankKontrahent"] = "Nieznany bank beneficjenta"; dr["KontoKontrahent"] = ""; dr["SWIFTKontrahent"] = "";
                // An ini value of "1" looks up the payee account in the database by the
                // transaction's RachunekKH. Any other value opens the bank account dialog instead.
                if (WelvaNex.CzytajINI("ComboRachunek") == "1")
                {

                    string sql;
                    DataTable BFK;
                    // Single quotes in RachunekKH are doubled before being put into the string
                    // literal. Only accounts with a non-empty number, whose name does not start
                    // with '#', and that are linked to a contractor in the FK table are matched.
                    sql = "select a.Id, a.BankName as Symbol, a.AccountNo as Numer, a.Swift_BIC as SWIFT from sscommon.staccounts a inner join SSCommon.STContractors c on a.BankingInfosGuid=c.BankingInfoGuid " +
                        "\tinner join fk.fk_kontrahenci_tmp k on k.Id=c.Id where substring(a.AccountName,1,1) <> '#' and a.accountno <> '' and a.accountno = '" + rTrans[0]["RachunekKH"]?.ToString().Replace("'", "''") + "'";
                    BFK = WelvaNex.DajTabele(sql, "RachunkiKH", WelvaNex.BazaFKCnnStr);
                    // The account number always comes from the transaction. The bank name and
                    // SWIFT are set only when a matching row is found. With no match, GBank and
                    // GSWIFT keep whatever values they held before.
                    GKonto = rTrans[0]["RachunekKH"].ToString();
                    if (BFK.Rows.Count > 0)
                    {
                        GBank = BFK.Rows[0]["Symbol"].ToString();
                        GSWIFT = BFK.Rows[0]["SWIFT"].ToString();
                    }
                    

                }
                else
                {
                    // The dialog gets SubTyp, the dictionary id, the payee text built from the row
                    // and a payment title made from NrDokum and NrEwid. It is shown modally and
                    // disposed as soon as it closes.
                    KontaBankoweDelegate del = new KontaBankoweDelegate(KontaBankowe);
                    frm_RachunkiBankowe frm = new frm_RachunkiBankowe(ff, Convert.ToInt32(rTrans[0]["IdSlownika"]), 1, del, dr["Kontrahent1"].ToString() + dr["Kontrahent2"].ToString() + "\n" + dr["Kontrahent3"].ToString() + ",  " + dr["Kontrahent4"].ToString(), "Zapłata za: " + rTrans[0]["NrDokum"].ToString() + " (" + rTrans[0]["NrEwid"].ToString() + ")");
                    DialogResult result = frm.ShowDialog();
                    frm.Dispose(); frm = null;
                }
                    // Both branches end here: the row takes GBank, GKonto and GSWIFT. For "P" and
                    // "U" payees, the bank and account are overwritten again from their detail
                    // rows further down.
                    dr["BankKontrahent"] = GBank;
                    dr["KontoKontrahent"] = GKonto;
                    dr["SWIFTKontrahent"] = GSWIFT;

                // SubTyp chooses which dictionary to load: "K" for contractors, "P" for employees,
                // "U" for offices. Any other value loads nothing and leaves the payee lines blank.
                switch (ff)
                {
                    case "K":
                        {
                            try
                            {
                                if (Ds.Tables["KontrahenciSzczegol"] != null)
                                {
                                    // The detail table is cleared first so Select() below sees
                                    // only the payee loaded now. If loading throws, a message is
                                    // shown, the table stays empty and the blank fallback applies.
                                    Ds.Tables["KontrahenciSzczegol"].Rows.Clear();
                                }
                                // Contractor details are loaded with account type 2 for the
                                // transaction's dictionary id.
                                int IdTypKonta = 2;
                                ZaladujKontrahentaPoId(ref Ds, Convert.ToInt64(rTrans[0]["IdSlownika"]), IdTypKonta);
                            }
                            catch
                            {
                                MessageBox.Show("Podczas pobierania listy kontrahentów wystąpiły błędy!");
                            }



                            break;
                        }
                    case "P":
                        {
                            try
                            {
                                try
                                {
                                    // As with contractors, the table is cleared first so only the
                                    // selected employee remains. A loading error shows a message
                                    // and leaves the table empty.
                                    if (Ds.Tables["PracownicySzczegol"] != null)
                                    {
                                        Ds.Tables["PracownicySzczegol"].Rows.Clear();
                                    }
                                    ZaladujPracownikaPoId(ref Ds, Convert.ToInt64(rTrans[0]["IdSlownika"]));

                                }
                                catch
                                {

                                    MessageBox.Show("Podczas pobierania listy pracowników wystąpiły błędy!");
                                }
                            }
                            finally
                            {

                            }
                            break;
                        }

                    case "U":
                        {
                            try
                            {
                                try
                                {
                                    // Offices follow the same steps: clear, load by dictionary id,
                                    // and show a message on error.
                                    if (Ds.Tables["UrzedySzczegol"] != null)
                                    {
                                        Ds.Tables["UrzedySzczegol"].Rows.Clear();
                                    }
                                    ZaladujUrzedyPoId(ref Ds, Convert.ToInt64(rTrans[0]["IdSlownika"]));

                                }
                                catch
                                {

                                    MessageBox.Show("Podczas pobierania listy urzędów wystąpiły błędy!");
                                }
                            }
                            finally
                            {

                            }
                            break;
                        }
                }
                // Only the first detail row is used. For "K", the payee's bank and account keep
                // the values taken from GBank, GKonto and GSWIFT.
                if (ff == "K")
                {
                    r = Ds.Tables["KontrahenciSzczegol"].Select();
                    if (r.Length != 0)
                    {
                        dr["Slownik"] = "Kontrahent";
                        //rozsikawa nazwy na dwie linie
                        if (r[0]["Nazwa"].ToString().Length > 34)
                        {
                            dr["Kontrahent1"] = r[0]["Nazwa"].ToString().Substring(0, 34);
                            dr["Kontrahent2"] = r[0]["Nazwa"].ToString().Substring(34);
                        }
                        else
                        {
                            dr["Kontrahent1"] = r[0]["Nazwa"].ToString();
                            dr["Kontrahent2"] = "";
                        }

                        // The fourth line is postal code, two spaces, then city. For example,
                        // "00-001" and "Miasto" give "00-001  Miasto".
                        dr["Kontrahent4"] = r[0]["kodPocztowy"].ToString() + "  " + r[0]["Miasto"].ToString();
                        // The flat number is added after " m. " only when it is not blank after
                        // trimming. For example, street "Prosta", house "5" and flat "12" give
                        // "Prosta  5 m. 12".
                        if (r[0]["nrMieszkania"].ToString().Trim() != "")
                        {
                            dr["Kontrahent3"] = r[0]["ulica"].ToString() + "  " + r[0]["nrDomu"].ToString() + " m. " + r[0]["nrMieszkania"].ToString();
                        }
                        else
                        {
                            dr["Kontrahent3"] = r[0]["ulica"].ToString() + "  " + r[0]["nrDomu"].ToString();
                        }
                        DataSet bds = new DataSet();

                    }
                    else
                    {
                        dr["Kontrahent1"] = ""; dr["Kontrahent2"] = ""; dr["Kontrahent3"] = ""; dr["Kontrahent4"] = "";
                    }
                }
                else if (ff == "P")
                {
                    r = Ds.Tables["PracownicySzczegol"].Select();
                    if (r.Length != 0)
                    {
                        dr["Slownik"] = "Pracownik";
                        // For an employee, the name is surname, a space, then first name. It is
                        // split at 34 characters the same way as other names.
                        string s = r[0]["Nazwisko"].ToString() + " " + r[0]["imie"].ToString();
                        //rozsikawa nazwy na dwie linie
                        if (s.Length > 34)
                        {
                            dr["Kontrahent1"] = s.Substring(0, 34);
                            dr["Kontrahent2"] = s.Substring(34);
                        }
                        else
                        {
                            dr["Kontrahent1"] = s;
                            dr["Kontrahent2"] = "";
                        }

                        dr["Kontrahent4"] = r[0]["kodPocztowy"].ToString() + "  " + r[0]["Miasto"].ToString();
                        if (r[0]["nrMieszkania"].ToString().Trim() != "")
                        {
                            dr["Kontrahent3"] = r[0]["ulica"].ToString() + "  " + r[0]["nrDomu"].ToString() + " m. " + r[0]["nrMieszkania"].ToString();
                        }
                        else
                        {
                            dr["Kontrahent3"] = r[0]["ulica"].ToString() + "  " + r[0]["nrDomu"].ToString();
                        }
                        // For employees the bank and account come from the detail row, and SWIFT
                        // is cleared.
                        dr["BankKontrahent"] = r[0]["Bank"].ToString();
                        dr["KontoKontrahent"] = r[0]["Konto"].ToString();
                        dr["SWIFTKontrahent"] = "";
                    }
                    else
                    {
                        dr["Kontrahent1"] = "";
                        dr["Kontrahent2"] = "";
                        dr["Kontrahent3"] = "";
                        dr["Kontrahent4"] = "";
                        // With no employee details, the payee is blank and the bank gets the
                        // placeholder name.
                        dr["BankKontrahent"] = "Nieznany bank beneficjenta";
                        dr["KontoKontrahent"] = "";
                        dr["SWIFTKontrahent"] = "";
                    }
                }
                else if (ff == "U")
                {
                    // Office addresses use street and house number only, with no flat number.
                    r = Ds.Tables["UrzedySzczegol"].Select();
                    if (r.Length != 0)
                    {
                        dr["Slownik"] = "Urząd";

                        //rozsikawa nazwy na dwie linie
                        if (r[0]["Nazwa"].ToString().Length > 34)
                        {
                            dr["Kontrahent1"] = r[0]["Nazwa"].ToString().Substring(0, 34);
                            dr["Kontrahent2"] = r[0]["Nazwa"].ToString().Substring(34);
                        }
                        else
                        {
                            dr["Kontrahent1"] = r[0]["Nazwa"].ToString();
                            dr["Kontrahent2"] = "";
                        }

                        dr["Kontrahent4"] = r[0]["kodPocztowy"].ToString() + "  " + r[0]["Miasto"].ToString();
                        dr["Kontrahent3"] = r[0]["ulica"].ToString() + "  " + r[0]["nrDomu"].ToString();
                        // For offices, as for employees, the bank and account come from the detail
                        // row, not from the dialog or database lookup.
                        dr["BankKontrahent"] = r[0]["Bank"].ToString();
                        dr["KontoKontrahent"] = r[0]["Konto"].ToString();
                        dr["SWIFTKontrahent"] = "";
                    }
                    else
                    {
                        dr["Kontrahent1"] = "";
                        dr["Kontrahent2"] = "";
                        dr["Kontrahent3"] = "";
                        dr["Kontrahent4"] = "";
                        dr["BankKontrahent"] = "Nieznany bank beneficjenta";
                        dr["KontoKontrahent"] = "";
                        dr["SWIFTKontrahent"] = "";
                    }
                }


                #endregion
               
                // The dictionary id of the payee is stored in IDFKKontrahent.
                dr["IDFKKontrahent"] = rTrans[0]["IdSlownika"];

                #region Dane specyficzne przelewu do FK
                dr["IdOperacji"] = 0;
                // IdOperacji is 0 and IdTransakcji links the transfer to transaction f.
                dr["IdTransakcji"] = f;

                // Called before the amount is read, with the same transaction id.
                PobierzRozliczeniaPozaFK(f);

                // The explicit cast unboxes the value, so pozostalo must hold a double. DBNull or
                // any other numeric type would throw InvalidCastException. The amount sent is the
                // remaining balance, not Kwota.
                dr["Kwota"] = (double)rTrans[0]["pozostalo"];

                // The currency symbol "zł" is stored as the code "PLN". Any other currency text is
                // copied as it is.
                if (rTrans[0]["Waluta"].ToString() == "zł")
                {
                    dr["Waluta"] = "PLN";
                }
                else
                {
                    dr["Waluta"] = rTrans[0]["Waluta"];
                }
                // The first detail line carries the document number. The other three are empty
                // strings.
                dr["Szczegol1"] = rTrans[0]["NrDokum"];
                dr["Szczegol2"] = "";
                dr["Szczegol3"] = "";
                dr["Szczegol4"] = "";

                // #BUG7285 aktualizacja pola pochodzenie na wartość Zrodlo z widoku PodgladTransakcji
                if ( rTrans[0]?["Zrodlo"]?.ToString() == "LORLARIA")
                {
                    // Only the one Zrodlo value checked above gives Pochodzenie 4. Every other
                    // source, including null, gives 0.
                    dr["Pochodzenie"] = 4;
                }
                else
                {
                    dr["Pochodzenie"] = 0;
                }
                // The transaction's reference id is copied as text. A DBNull value becomes "".
                dr["id_lorlaria"] = rTrans[0]["idreferencjieod"].ToString();
                #endregion

                dr["Notatki"] = "";
                // This final assignment replaces the Slownik values set in the payee branches. The
                // result is SubTyp, or "N" when SubTyp is empty.
                if (rTrans[0]["SubTyp"].ToString() == "")
                    dr["Slownik"] = "N";
                else
                    dr["Slownik"] = rTrans[0]["SubTyp"];


                // bTerminFK chooses the due date: the transaction's own Termin, or the dtTerminFK
                // value.
                if (bTerminFK)
                    dr["Termin"] = rTrans[0]["Termin"];
                else
                    dr["Termin"] = dtTerminFK;


                dr["Znacznik"] = rTrans[0]["Znacznik"];

                // A DBNull flag becomes "" through ToString, so the check below catches it and
                // stores "0".
                dr["MPPFLAGS"] = rTrans[0]["MPPFLAGS"].ToString();
                //Wstawiamy domyślną wartość MPPFlags - jeżeli brak - bez podatków nie da się wykonać poprawnie przelewu
                if (dr["MPPFLAGS"]==null || dr["MPPFLAGS"] == System.DBNull.Value || dr["MPPFLAGS"].ToString() == "")
                {
                    dr["MPPFLAGS"] = "0"; //Domyślnie 0
                }
              


                // The cursor is reset here because the whitelist check and the delegate run in the
                // steps below.
                Cursor.Current = Cursors.Default;

                // Sypałem warninami o niezawyfikowanym rachunku odbiorcy, itp. Dodałem sprawdzenie ini, aby nie puszczać tego komunikatu w produkcji
                // A value of 1 in the global ini skips the whitelist check of the payee's account.
                if (IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "PominSprawdzanieBialejListyFK") != "1")
                {
                    // The whitelist check gets the full payee name from both lines, the NIP, the
                    // payee account, the current time and "-2". It runs only when the ini setting
                    // is not "1".
                    BialaLista.Check_RACHUNEK(dr["kontrahent1"].ToString() + dr["kontrahent2"].ToString(), dr["NIP"]?.ToString(), dr["KontoKontrahent"]?.ToString(), DateTime.Now, "-2");
                }
                // The delegate is called through reflection with two arguments: the filled row and
                // an empty string. Its target method must take (DataRow, string). Exceptions it
                // throws come back wrapped in TargetInvocationException.
                object[] parameters = { dr, "" };
                System.Delegate d = this.del;
                d.Method.Invoke(d.Target, parameters);
                d = null;

                // The temporary DataSet is cleared and disposed after the delegate returns. The
                // form then closes, which ends the single-transfer flow.
                ddd.Clear();
                ddd.Dispose();
                ddd=null;
                this.Close();
            }
        }

    }
}
