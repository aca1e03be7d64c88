/*
 * Turns the selected rows of gridEX1 into bulk transfer items. It asks the user for a default
 * account mapping and operation, then builds one Pozycje row per selected transaction. Each row
 * draws on the company settings, the bank mapping, the transaction itself and the payee's details
 * from the contractor, employee or office dictionaries. The rows are inserted into the session
 * temp table #Pozycje, sp_ZGRUPUJ_POZYCJE is run on them, and the delR callback is invoked. The
 * order matters: the temp table, the insert and the procedure must all run on the single
 * connection opened here, and the loop relies on the l_KontoDomyslne and l_OperacjaDomyslna values
 * in place after the mapping dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Resources;

namespace TalveTec
{
    /// <summary>
    /// Class frm_Rozrachunki
    /// </summary>
    public partial class frm_Rozrachunki : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns early without closing the form when nothing is selected, when del is null or
        /// when the mapping dialog is cancelled. Every other path, including an exception inside
        /// the try block, ends with Close(). Reads several fields shared with the rest of the form:
        /// Ds, l_KontoDomyslne, l_OperacjaDomyslna, GKonto, GBank, bOptymalizujSzczegoly, bTerminFK
        /// and dtTerminFK.
        /// </summary>
        private void PrzelewZbiorczy()
        {
            // zaznaczone elementy
            Janus.Windows.GridEX.GridEXSelectedItemCollection items = gridEX1.SelectedItems;

            // jeżeli nie ma nic zaznaczonego - przerwij
            if (items.Count == 0) return;

            // jeżeli a sprawie akcji nic nie ustawiono - przerwij i zainformuj użytkownika
            if (del == null) { MessageBox.Show("Nie można zapisać, ponieważ nie przekazano akcji docelowej " + "Skontaktuj się z producentem programu", "Komunikat systemu", MessageBoxButtons.OK, MessageBoxIcon.Information); return; }

            // flaga inkasa - o ile jest jakaś pozycja z plusem to nie będzie to inkaso
            bool bInkasoFlag = false;
            // The flag becomes true as soon as any selected row has a negative Kwota, and it is
            // passed to the mapping dialog. Example: amounts 100 and -20 give true, while 100 and
            // 50 leave it false.
            foreach (Janus.Windows.GridEX.GridEXSelectedItem item in items)
            {
                // tylko dla kwot minusowych
                if (Convert.ToDouble(item.GetRow().Cells["Kwota"].Value) < 0) bInkasoFlag = true;
            }

            //dla wskazanych przez użytkownika pól ustal domyślne konta i operację
            KontaDelegate delKonta = new KontaDelegate(UstawDomyslneKontoIOperacje);

            // The dialog receives the UstawDomyslneKontoIOperacje delegate, and the loop below
            // later reads l_KontoDomyslne and l_OperacjaDomyslna. Only a Cancel result stops the
            // operation; any other dialog result continues.
            frm_WyszukiwaniaMapowaniaKont f = new frm_WyszukiwaniaMapowaniaKont(delKonta, bInkasoFlag);
            // jeżeli anulowano - przerwij
            if (f.ShowDialog() == DialogResult.Cancel) return;

            // załaduj ekran powiązany
            WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia).Refresh();
            // załaduj AktualnyRozrachunek
            this.Refresh();

            // The wait cursor is reset around the two-account question further down, so the user
            // sees a normal pointer while choosing, and it is cleared for good in the finally
            // block.
            Kursorek2 c = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);

            // Each PasekPostepu call passes a total and a current step. The per-row loop advances
            // the step once per row, starting after step 2, so the step reaches items.Count + 2
            // when the loop ends.
            PasekPostepu(items.Count + 20, 0, true);

            // A single connection is used for the whole save. #Pozycje is a local temp table, so
            // it is visible only within this connection's session, including to the stored
            // procedure called on it later.
            SqlConnection polaczenie = new SqlConnection(WelvaNex.CurrCnnStr);

            polaczenie.Open();

            // Many columns have defaults, but the INSERT below supplies most of them explicitly.
            // Utworzyl, DataUtworzenia, Status and Pochodzenie are fixed in that INSERT statement
            // rather than taken from the row.
            string sql = @"CREATE TABLE [#Pozycje](
	                        [Id] [int] IDENTITY(1,1) NOT NULL,[Firma1] [varchar](100) COLLATE Polish_CI_AS NOT NULL,[Firma2] [varchar](100) COLLATE Polish_CI_AS NOT NULL  DEFAULT (''),[Firma3] [varchar](100) COLLATE Polish_CI_AS NOT NULL, [Firma4] [varchar](100) COLLATE Polish_CI_AS NOT NULL, [BankFirma] [varchar](50) COLLATE Polish_CI_AS NOT NULL  DEFAULT (''),[KontoFirma] [varchar](50) COLLATE Polish_CI_AS NOT NULL,[SWIFTFirma] [varchar](20) COLLATE Polish_CI_AS NOT NULL  DEFAULT (''),[IDSystemBankowy] [int] NOT NULL,[Kontrahent1] [varchar](100) COLLATE Polish_CI_AS NOT NULL,[Kontrahent2] [varchar](100) COLLATE Polish_CI_AS NOT NULL  DEFAULT (''),[Kontrahent3] [varchar](100) COLLATE Polish_CI_AS NOT NULL,[Kontrahent4] [varchar](100) COLLATE Polish_CI_AS NOT NULL,[SWIFTKontrahent] [varchar](20) COLLATE Polish_CI_AS NOT NULL,[BankKontrahent] [varchar](50) COLLATE Polish_CI_AS NOT NULL   DEFAULT (''),[KontoKontrahent] [varchar](50) COLLATE Polish_CI_AS NOT NULL,[KontoFK] [varchar](50) COLLATE Polish_CI_AS NOT NULL  DEFAULT (''),[IDFKKontrahent] [int] NOT NULL  DEFAULT ((0)),[Pochodzenie] [int] NOT NULL DEFAULT ((3)),[IDTransakcji] [int] NOT NULL  DEFAULT ((0)),[IdOperacji] [int] NOT NULL  DEFAULT ((0)),[Kwota] [money] NOT NULL  DEFAULT ((0)),[Waluta] [varchar](20) COLLATE Polish_CI_AS NOT NULL  DEFAULT ('PLN'),[Szczegol1] [varchar](100) COLLATE Polish_CI_AS NOT NULL DEFAULT (''),[Szczegol2] [varchar](100) COLLATE Polish_CI_AS NOT NULL,[Szczegol3] [varchar](100) COLLATE Polish_CI_AS NOT NULL  DEFAULT (''),[Szczegol4] [varchar](100) COLLATE Polish_CI_AS NOT NULL,[Utworzyl] [int] NOT NULL DEFAULT ((-2)),[DataUtworzenia] [smalldatetime] NOT NULL DEFAULT (getdate()),[Modyfikowal] [int] NOT NULL DEFAULT ((0)),[Znacznik] [int] NOT NULL DEFAULT ((0)),[DataModyfikacji] [smalldatetime] NULL,[UtworzylPaczke] [int] NOT NULL DEFAULT ((-2)),[DataUtworzeniaPaczki] [smalldatetime] NULL,[Wyslal] [int] NOT NULL  DEFAULT ((0)),[DataWyslania] [smalldatetime] NULL,[Usunal] [int] NOT NULL DEFAULT ((0)),[DataUsuniecia] [smalldatetime] NULL  ,[Akt] [bit] NOT NULL DEFAULT ((1)),[Status] [bigint] NOT NULL  DEFAULT ((0)),[Notatki] [varchar](1000) COLLATE Polish_CI_AS NOT NULL DEFAULT (''),[Slownik] [char](1) COLLATE Polish_CI_AS NOT NULL DEFAULT ('N'),[Termin] [smalldatetime] NOT NULL DEFAULT (getdate()),[KosztPrzelewu] [varchar](1000) COLLATE Polish_CI_AS NOT NULL  DEFAULT (''),[Guid] [varchar](1000) COLLATE Polish_CI_AS NOT NULL  DEFAULT (''),[Modul] [varchar](1000) COLLATE Polish_CI_AS NOT NULL  DEFAULT (''),[CzySP] [bit] NOT NULL DEFAULT ((1)),[VAT] money default 0,[NIP] [varchar](100) COLLATE Polish_CI_AS NOT NULL,[nrfaktury] [varchar](150) COLLATE Polish_CI_AS NOT NULL,[GuidSP] [varchar](1000) COLLATE Polish_CI_AS NOT NULL,[ProporcjaVAT] [varchar](1000) ,[MaxVat] money,[MPPFlags] varchar(1000) not null default '0',
                        ) ON [PRIMARY]";

            SqlCommand cmd = new SqlCommand(sql, polaczenie);
            cmd.ExecuteNonQuery();

            // Holds the in-memory Pozycje table whose rows the data adapter inserts into #Pozycje.
            // Its column names must match the SourceColumn names of the insert parameters.
            DataSet DstempX = new DataSet();

            PasekPostepu(items.Count + 5, 1, true);

            // The Pozycje table layout is loaded from the embedded resource
            // "Pozycje.DataSetSchema" in the TalveTec.ProceduryTworzace resources, rather than
            // being built in code.
            ResourceManager transakcjeResManager = new ResourceManager("TalveTec.ProceduryTworzace", Assembly.GetExecutingAssembly());
            TextReader myXMLTextReader = new StringReader(transakcjeResManager.GetString("Pozycje.DataSetSchema"));
            DstempX.ReadXmlSchema(myXMLTextReader);
            myXMLTextReader.Close();
            myXMLTextReader.Dispose();

            PasekPostepu(items.Count + 5, 2, true);

            try
            {
                // Used only by the K, P and U branches to load payee details into Ds. It is
                // disposed after the loop when the loop completes normally.
                Integracja itg = new Integracja(true);

                int a = 0;
                a = items.Count;
                // The selected rows are copied into an array first, so the loop below works on a
                // fixed list of rows.
                Janus.Windows.GridEX.GridEXRow[] tab = new Janus.Windows.GridEX.GridEXRow[a];

                a = 0;
                foreach (Janus.Windows.GridEX.GridEXSelectedItem item in items)
                {
                    tab[a] = item.GetRow();
                    a++;
                }

                a = 0;
                foreach (Janus.Windows.GridEX.GridEXRow row in tab)
                {
                    a++;
                    long i = 0;
                    // Rows from the "Rozrachunki" table carry the transaction id in IdT, while
                    // rows from any other child table carry it in Id. The resulting i selects the
                    // Transakcje row and becomes IdTransakcji.
                    if (row.Table.Key != "Rozrachunki") i = Convert.ToInt64(row.Cells["Id"].Value); else i = Convert.ToInt64(row.Cells["IdT"].Value);

                    DataRow dr = DstempX.Tables["Pozycje"].NewRow();

                    DataRow[] drFirma;

                    ZaladujFirma();

                    // The company data comes from the FirmaKonfig row with Id = 1, reloaded by
                    // ZaladujFirma on each pass. When that row is missing, all four Firma fields
                    // stay empty.
                    drFirma = Ds.Tables["FirmaKonfig"].Select("Id = 1");

                    DataRow[] drTransakcja = Ds.Tables["Transakcje"].Select("id = " + i);
                    // The lookup assumes exactly one Transakcje row exists for id i. Index 0 is
                    // used throughout the rest of the loop.
                    dr["KontoFK"] = drTransakcja[0]["NrKonta"];

                    if (drFirma.Length != 0)
                    {
                        // This Slownik value is overwritten by the switch below in the default
                        // branch, and in the K, P and U branches when the payee's details are
                        // found.
                        dr["Slownik"] = "Kontrahent";
                        dr["Firma1"] = Aktywacja.KluczFirma;

                        // Names longer than 34 characters are split at character 34. Example: a
                        // 40-character name puts 34 characters in Firma1 and the remaining 6 in
                        // Firma2.
                        if (Aktywacja.KluczFirma.Length > 34)
                        {
                            dr["Firma1"] = Aktywacja.KluczFirma.Substring(0, 34);
                            dr["Firma2"] = Aktywacja.KluczFirma.Substring(34);
                        }
                        else
                        {
                            dr["Firma2"] = "";
                        }

                        dr["Firma3"] = drFirma[0]["Miasto"].ToString();
                        dr["Firma4"] = drFirma[0]["Ulica"].ToString();
                    }
                    else
                    {
                        dr["Firma1"] = "";
                        dr["Firma2"] = "";
                        dr["Firma3"] = "";
                        dr["Firma4"] = "";
                    }

                    dr["BankFirma"] = "";
                    dr["KontoFirma"] = "";
                    dr["SWIFTFirma"] = "";

                    // l_KontoDomyslne picks the company's own bank mapping. With no match the bank
                    // fields stay empty and IDSystemBankowy falls back to 1, which also drives
                    // KosztPrzelewu further down.
                    DataRow[] drMapowania = Ds.Tables["Mapowania"].Select("Id = " + l_KontoDomyslne);
                    if (drMapowania.Length != 0)
                    {
                        dr["BankFirma"] = drMapowania[0]["bank"].ToString();
                        dr["KontoFirma"] = drMapowania[0]["konto"].ToString();
                        dr["SWIFTFirma"] = drMapowania[0]["SWIFT"].ToString();
                        dr["IDSystemBankowy"] = drMapowania[0]["Id"];
                    }
                    else
                    {
                        dr["BankFirma"] = "";
                        dr["KontoFirma"] = "";
                        dr["SWIFTFirma"] = "";
                        dr["IDSystemBankowy"] = 1;
                    }

                    // SubTyp chooses the switch branch: K loads a contractor, P an employee, U an
                    // office, and any other value uses the transaction's free-text Kontrahent.
                    string pw = drTransakcja[0]["SubTyp"].ToString();

                    // czysp and MPPFLAGS are copied from the grid row as text, with "" used when
                    // the cell value is null. The GuidSP rules below compare czysp against the
                    // strings "True" and "False".
                    dr["czysp"] = row.Cells["czysp"]?.Value?.ToString() ?? "";
                    dr["MPPFLAGS"] = row.Cells["MPPFLAGS"]?.Value?.ToString() ?? "";
                    // VAT is rounded to two decimals, for example 23.456 becomes 23.46, while a
                    // DBNull cell is stored as DBNull.
                    if (row.Cells["vat"].Value != DBNull.Value)
                    {
                        dr["VAT"] = Math.Round(Convert.ToDouble(row.Cells["VAT"]?.Value), 2);
                    }
                    else
                    {
                        dr["VAT"] = DBNull.Value;
                    }
                    dr["NIP"] = row.Cells["NIP"]?.Value?.ToString() ?? "";
                    dr["NrFaktury"] = drTransakcja[0]["NrDokum"] == null ? "" : drTransakcja[0]["NrDokum"].ToString();
                    dr["GuidSP"] = "";
                    // The two checks run in this order, so the "False" case wins even when
                    // chk_pominGrupowanie is checked. Otherwise a "True" value or the checked box
                    // gives each row its own new GUID, and any other value keeps "".
                    if (dr["czySP"].ToString() == "True" || chk_pominGrupowanie.Checked == true)
                    {
                        dr["GuidSP"] = Guid.NewGuid();
                    }
                    if (dr["czySP"].ToString() == "False")
                    {
                        dr["GuidSP"] = "F9870E8E-1228-4D7E-96F4-81A918527EF7";
                    }


                    double wartosc = 0;
                    double maxVat = 0;
                    // A DBNull value is not null, so it enters this branch; its empty text fails
                    // TryParse and leaves 0, which falls back to the constant. Example:
                    // ProporcjaVAT 0.08 gives 0.08 / 1.08 ≈ 0.0741, and with Kwota 108 MaxVat
                    // becomes 8.00.
                    if (drTransakcja[0]["ProporcjaVAT"] != null)
                    {
                        double.TryParse(drTransakcja[0]["ProporcjaVAT"].ToString(), out wartosc);
                        wartosc = wartosc / (1 + wartosc);
                        if (wartosc == 0)
                        {
                            wartosc = 0.1869918699186992;
                        }
                    }
                    else
                    {
                        wartosc = 0.1869918699186992;
                    }
                    // If Kwota does not parse, maxVat stays 0, so MaxVat is 0 whatever proportion
                    // was computed.
                    if (drTransakcja[0]["Kwota"] != null)
                    {
                        double.TryParse(drTransakcja[0]["Kwota"].ToString(), out maxVat);
                        maxVat = Math.Round(maxVat * wartosc, 2);
                    }
                    dr["ProporcjaVAT"] = wartosc;
                    dr["MaxVat"] = maxVat;

                    // These defaults apply whenever a branch below does not overwrite them.
                    dr["Kontrahent1"] = "";
                    dr["Kontrahent2"] = "";
                    dr["Kontrahent3"] = "";
                    dr["Kontrahent4"] = "";
                    dr["BankKontrahent"] = "Nieznany bank beneficjenta";
                    dr["KontoKontrahent"] = "";
                    dr["SWIFTKontrahent"] = "";

                    switch (pw)
                    {
                        case "K":

                            try
                            {
                                if (Ds.Tables["KontrahenciSzczegol"] != null)
                                {
                                    // The detail table is cleared first so rows from the previous
                                    // payee cannot be reused. If the load then fails, a message
                                    // is shown and the payee is treated as unknown.
                                    Ds.Tables["KontrahenciSzczegol"].Rows.Clear();
                                }
                                // The detail loader fills Ds.Tables["KontrahenciSzczegol"]. A
                                // failure only shows a message, and the Select below then finds no
                                // rows, so the payee is written as unknown.
                                int a1 = 2; itg.ZaladujKontrahentaPoId(ref Ds, Convert.ToInt64(drTransakcja[0]["IdSlownika"]), a1);
                            }
                            catch
                            {
                                MessageBox.Show("Podczas pobierania listy kontrahentów wystąpiły błędy!");
                            }

                            // Select() with no filter returns every row in the table, and only the
                            // first row is used.
                            DataRow[] drKontrahenci = Ds.Tables["KontrahenciSzczegol"].Select();

                            if (drKontrahenci.Length != 0)
                            {
                                dr["Slownik"] = "K";
                                // The name is split at 34 characters before "&" is removed, so
                                // Kontrahent1 can end up shorter than 34 when the first part
                                // contains "&".
                                if (drKontrahenci[0]["Nazwa"].ToString().Length > 34)
                                {
                                    dr["Kontrahent1"] = drKontrahenci[0]["Nazwa"].ToString().Substring(0, 34).Replace("&", string.Empty);
                                    dr["Kontrahent2"] = drKontrahenci[0]["Nazwa"].ToString().Substring(34).Replace("&", string.Empty);
                                }
                                else
                                {
                                    dr["Kontrahent1"] = drKontrahenci[0]["Nazwa"].ToString().Replace("&", string.Empty);
                                    dr["Kontrahent2"] = "";
                                }

                                // Kontrahent4 holds the postcode and the city separated by two
                                // spaces. Kontrahent3 holds the street and house number, with " m.
                                // " and the flat number added only when the flat number is not
                                // blank.
                                dr["Kontrahent4"] = drKontrahenci[0]["kodPocztowy"].ToString() + "  " + drKontrahenci[0]["Miasto"].ToString();
                                if (drKontrahenci[0]["nrMieszkania"].ToString().Trim() != "")
                                    dr["Kontrahent3"] = drKontrahenci[0]["ulica"].ToString() + "  " + drKontrahenci[0]["nrDomu"].ToString() + " m. " + drKontrahenci[0]["nrMieszkania"].ToString();
                                else
                                    dr["Kontrahent3"] = drKontrahenci[0]["ulica"].ToString() + "  " + drKontrahenci[0]["nrDomu"].ToString();

                                // Only indexes 4 (account number) and 5 (bank name) of Konta are
                                // written and read below.
                                string[] Konta = new string[6];
                                string[] NrRach = new string[2];
                                string[] Banki = new string[2];

                                // 2016.04.19 - pobierz z Symfonii, w przypadku wszystkich innych wyciągów konto jest wyciągane z jednego z dwóch pól

                                if (WelvaNex.FKForte == true)
                                {
                                    // When FKForte is set, the contractor's accounts are read from
                                    // the FK database instead of the Konto1 and Konto2 fields.
                                    // ItgWersja above 600 selects the query on the SSCommon
                                    // tables; otherwise the query on dbo.fk_rachunkiKontrahentow
                                    // is used.
                                    DataSet DS = new DataSet();
                                    string sql2 = "";

                                    if (Integracja.ItgWersja > 600)
                                    {
                                        sql2 = @"select a.Id, a.BankName as Symbol, a.AccountNo as Numer from SSCommon.staccounts a inner join SSCommon.STContractors c on a.BankingInfosGuid=c.BankingInfoGuid 
	inner join SSCommon.fk_kontrahenci_tmp k on k.Id=c.Id where substring(a.AccountName,1,1) <> '#' and a.accountno <> '' and k.Pozycja=@IdSlownika order by a.id";
                                    }
                                    else
                                    {
                                        sql2 = "select r.symbol as Symbol, r.numer as Numer from dbo.fk_rachunkiKontrahentow r inner join dbo.fk_kontrahenci k on r.kontrahentid = k.id where r.aktywny = 1 and k.id=@IdSlownika order by r.symbol";
                                    }

                                    SqlDataAdapter SqlDa = new SqlDataAdapter(sql2, WelvaNex.BazaFKCnnStr);
                                    SqlDa.SelectCommand.Parameters.AddWithValue("@IdSlownika", drTransakcja[0]["IdSlownika"]);

                                    try
                                    {
                                        DS.Clear();
                                        DataTable tempRachunki = new DataTable("Rachunki");

                                        // The Rachunki table is predefined with Id, Symbol and
                                        // Numer, so Fill adds rows to it. The older query returns
                                        // no Id column, which leaves Id empty.
                                        tempRachunki.Columns.Add("Id", Type.GetType("System.Int32"));
                                        tempRachunki.Columns.Add("Symbol", Type.GetType("System.String"));
                                        tempRachunki.Columns.Add("Numer", Type.GetType("System.String"));

                                        DS.Tables.Add(tempRachunki);

                                        SqlDa.Fill(DS, "Rachunki");

                                        // With more than one account the user chooses in
                                        // frm_RachunkiBankowe. GBank and GKonto are cleared first,
                                        // so if nothing is chosen the bank and account stay empty.
                                        if (DS.Tables["Rachunki"].Rows.Count > 1)
                                        {
                                            GKonto = "";
                                            GBank = "";

                                            KontaBankoweDelegate delm2 = new KontaBankoweDelegate(KontaBankowe);
                                            frm_RachunkiBankowe OknoKontaBankowe = new frm_RachunkiBankowe("", Convert.ToInt64(drTransakcja[0]["IdSlownika"]), 1, delm2);

                                            DialogResult t = OknoKontaBankowe.ShowDialog();

                                            OknoKontaBankowe.Dispose();
                                            OknoKontaBankowe = null;

                                            Konta[5] = GBank;
                                            Konta[4] = GKonto;
                                        }
                                        else if (DS.Tables["Rachunki"].Rows.Count == 1)
                                        {
                                            // With exactly one account, its Symbol becomes the
                                            // bank name and its Numer becomes the account number.
                                            foreach (DataRow dr1 in DS.Tables["Rachunki"].Rows)
                                            {
                                                Konta[5] = Convert.ToString(dr1["Symbol"]);
                                                Konta[4] = Convert.ToString(dr1["Numer"]);
                                            }
                                        }
                                        else
                                        {
                                            Konta[5] = "";
                                            Konta[4] = "";
                                        }
                                    }
                                    catch (System.Exception e3)
                                    {
                                        // A failed query only shows its message. Konta[4] and
                                        // Konta[5] may then still be unset when they are copied
                                        // into the row below.
                                        System.Windows.Forms.MessageBox.Show(e3.Message);
                                    }
                                    finally
                                    {
                                        SqlDa.Dispose();
                                    }
                                }
                                else
                                {
                                    // wszystkie inne wyciągi
                                    NrRach[0] = Convert.ToString(drKontrahenci[0]["Konto1"]);
                                    // Each account number and bank name is cut to at most 34
                                    // characters.
                                    if (NrRach[0].Length > 34)
                                        NrRach[0] = NrRach[0].Substring(0, 34);

                                    NrRach[1] = Convert.ToString(drKontrahenci[0]["Konto2"]);
                                    if (NrRach[1].Length > 34)
                                        NrRach[1] = NrRach[1].Substring(0, 34);

                                    Banki[0] = Convert.ToString(drKontrahenci[0]["Bank1"]);
                                    if (Banki[0].Length > 34)
                                        Banki[0] = Banki[0].Substring(0, 34);

                                    Banki[1] = Convert.ToString(drKontrahenci[0]["Bank2"]);
                                    if (Banki[1].Length > 34)
                                        Banki[1] = Banki[1].Substring(0, 34);

                                    // When only one account is filled in, that account is used.
                                    // When both are empty, both ifs run and the second wins,
                                    // leaving Banki[1] with an empty account number.
                                    if (NrRach[1].Length == 0)
                                    {
                                        Konta[5] = Banki[0];
                                        Konta[4] = NrRach[0];

                                    }

                                    if (NrRach[0].Length == 0)
                                    {
                                        Konta[5] = Banki[1];
                                        Konta[4] = NrRach[1];
                                    }

                                    // Only when both accounts are filled in does the user choose
                                    // between them. The Yes result ("Pierwszego") selects account
                                    // 1, and any other result selects account 2.
                                    if (NrRach[0].Length > 0 && NrRach[1].Length > 0)
                                    {
                                        c.ZerujKursor(this);
                                        string Pytanie = "Kontrahent posiada dwa zdefiniowane konta bankowe\n\n" +
                                                         "           Nazwa banku 1 - " + Banki[0] + "\n" +
                                                         "           Numer rachunku 1 - " + NrRach[0] + "\n\n" +
                                                         "           Nazwa banku 2 - " + Banki[1] + "\n" +
                                                         "           Numer rachunku 2 - " + NrRach[1] + "." +
                                                         "\n\nKtórego konta użyć?";

                                        frm_wyborKonta du = new frm_wyborKonta(Pytanie, "Pierwszego", "Drugiego");
                                        DialogResult k = du.ShowDialog();

                                        du.Dispose();
                                        du = null;

                                        if (k == DialogResult.Yes)
                                        {
                                            Konta[5] = Banki[0];
                                            Konta[4] = NrRach[0];
                                        }
                                        else
                                        {
                                            Konta[5] = Banki[1];
                                            Konta[4] = NrRach[1];
                                        }

                                        // The placeholder bank name is applied only on this
                                        // two-account path. The single-account paths can leave
                                        // BankKontrahent empty.
                                        if (Konta[5] == "") Konta[5] = "Nieznany bank beneficjenta";

                                        c.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);
                                    }
                                }

                                dr["BankKontrahent"] = Konta[5];
                                dr["KontoKontrahent"] = Konta[4];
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

                            break;

                        case "P":

                            try
                            {
                                if (Ds.Tables["PracownicySzczegol"] != null)
                                {
                                    Ds.Tables["PracownicySzczegol"].Rows.Clear();
                                }
                                itg.ZaladujPracownikaPoId(ref Ds, Convert.ToInt64(drTransakcja[0]["IdSlownika"]));
                            }
                            catch
                            {
                                MessageBox.Show("Podczas pobierania listy pracowników wystąpiły błędy!");
                            }

                            DataRow[] drPracownicy = Ds.Tables["PracownicySzczegol"].Select();

                            if (drPracownicy.Length != 0)
                            {
                                // The same 34-character split and "&" removal as for contractors
                                // are applied to the surname and first name joined by a space.
                                dr["Slownik"] = "P";

                                string PracNazwa = drPracownicy[0]["Nazwisko"].ToString() + " " + drPracownicy[0]["imie"].ToString();

                                if (PracNazwa.Length > 34)
                                {
                                    dr["Kontrahent1"] = PracNazwa.Substring(0, 34).Replace("&", string.Empty);
                                    dr["Kontrahent2"] = PracNazwa.Substring(34).Replace("&", string.Empty);
                                }
                                else
                                {
                                    dr["Kontrahent1"] = PracNazwa.Replace("&", string.Empty);
                                    dr["Kontrahent2"] = "";
                                }

                                dr["Kontrahent4"] = drPracownicy[0]["kodPocztowy"].ToString() + "  " + drPracownicy[0]["Miasto"].ToString();
                                if (drPracownicy[0]["nrMieszkania"].ToString().Trim() != "")
                                    dr["Kontrahent3"] = drPracownicy[0]["ulica"].ToString() + "  " + drPracownicy[0]["nrDomu"].ToString() + " m. " + drPracownicy[0]["nrMieszkania"].ToString();
                                else
                                    dr["Kontrahent3"] = drPracownicy[0]["ulica"].ToString() + "  " + drPracownicy[0]["nrDomu"].ToString();

                                // Employees carry a single bank and account in their detail row,
                                // so no choice between accounts is offered.
                                dr["BankKontrahent"] = drPracownicy[0]["Bank"].ToString();
                                dr["KontoKontrahent"] = drPracownicy[0]["Konto"].ToString();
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

                            break;

                        case "U":

                            try
                            {
                                if (Ds.Tables["UrzedySzczegol"] != null)
                                {
                                    Ds.Tables["UrzedySzczegol"].Rows.Clear();
                                }
                                // Offices are loaded the same way as employees. A load failure
                                // likewise leaves the payee written as unknown.
                                itg.ZaladujUrzedyPoId(ref Ds, Convert.ToInt64(drTransakcja[0]["IdSlownika"]));
                            }
                            catch
                            {
                                MessageBox.Show("Podczas pobierania listy urzędów wystąpiły błędy!");
                            }

                            DataRow[] drUrzedy = Ds.Tables["UrzedySzczegol"].Select();

                            if (drUrzedy.Length != 0)
                            {
                                dr["Slownik"] = "U";
                                if (drUrzedy[0]["Nazwa"].ToString().Length > 34)
                                {
                                    dr["Kontrahent1"] = drUrzedy[0]["Nazwa"].ToString().Substring(0, 34).Replace("&", string.Empty);
                                    dr["Kontrahent2"] = drUrzedy[0]["Nazwa"].ToString().Substring(34).Replace("&", string.Empty);
                                }
                                else
                                {
                                    dr["Kontrahent1"] = drUrzedy[0]["Nazwa"].ToString().Replace("&", string.Empty);
                                    dr["Kontrahent2"] = "";
                                }

                                dr["Kontrahent4"] = drUrzedy[0]["kodPocztowy"].ToString() + "  " + drUrzedy[0]["Miasto"].ToString();
                                // Office addresses never include a flat number.
                                dr["Kontrahent3"] = drUrzedy[0]["ulica"].ToString() + "  " + drUrzedy[0]["nrDomu"].ToString();
                                dr["BankKontrahent"] = drUrzedy[0]["Bank"].ToString();
                                dr["KontoKontrahent"] = drUrzedy[0]["Konto"].ToString();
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

                            break;

                        // With no dictionary payee, only the transaction's own Kontrahent text is
                        // used, with "&" removed and without the 34-character split. No account
                        // number is filled in.
                        default:
                            dr["Slownik"] = "N";
                            dr["Kontrahent1"] = drTransakcja[0]["Kontrahent"].ToString().Replace("&", string.Empty);
                            dr["Kontrahent2"] = "";
                            dr["Kontrahent3"] = "";
                            dr["Kontrahent4"] = "";
                            dr["BankKontrahent"] = "Nieznany bank beneficjenta";
                            dr["KontoKontrahent"] = "";
                            dr["SWIFTKontrahent"] = "";
                            break;
                    }

                    // IDFKKontrahent holds the dictionary id from the transaction. IdOperacji
                    // holds the default operation read from l_OperacjaDomyslna.
                    dr["IDFKKontrahent"] = drTransakcja[0]["IdSlownika"];
                    dr["IdOperacji"] = l_OperacjaDomyslna;
                    dr["IdTransakcji"] = i;

                    // This runs for the same transaction id before the amount is taken from its
                    // pozostalo column.
                    PobierzRozliczeniaPozaFK(i);

                    dr["Kwota"] = (double)drTransakcja[0]["pozostalo"];

                    // The currency text "zł" is stored as "PLN", and any other currency text is
                    // copied unchanged.
                    if (drTransakcja[0]["Waluta"].ToString() == "zł")
                    {
                        dr["Waluta"] = "PLN";
                    }
                    else
                    {
                        dr["Waluta"] = drTransakcja[0]["Waluta"];
                    }

                    string xs = "";
                    // With bOptymalizujSzczegoly set, every "[...]" segment is cut from NrDokum.
                    // Example: "FV 1/5 [abc]" loses "[abc]" and is trimmed to "FV 1/5". Without
                    // the option, the full text is kept.
                    if (bOptymalizujSzczegoly)
                    {
                        if (drTransakcja[0]["NrDokum"] != null)
                        {
                            xs = drTransakcja[0]["NrDokum"].ToString();

                            int k = xs.IndexOf("[");
                            int n = xs.IndexOf("]");

                            if (k != -1 && n != -1)
                            {
                                do
                                {
                                    xs = xs.Remove(k, (n + 1 - k));

                                    k = xs.IndexOf("[");
                                    n = xs.IndexOf("]");

                                    xs = xs.Trim();
                                } while (k != -1 && n != -1);
                            }
                        }
                    }
                    else
                    {
                        xs = drTransakcja[0]["NrDokum"] == null ? "" : drTransakcja[0]["NrDokum"].ToString();
                    }
                    dr["Szczegol1"] = xs;
                    dr["Szczegol2"] = "";
                    dr["Szczegol3"] = "";
                    dr["Szczegol4"] = "";

                    dr["Pochodzenie"] = 0;
                    dr["Notatki"] = "";
                    dr["Znacznik"] = drTransakcja[0]["Znacznik"];

                    // When bTerminFK is set, each row keeps its own transaction due date, or the
                    // current time when that date is empty. Otherwise every row gets dtTerminFK.
                    if (bTerminFK)
                    {
                        if (drTransakcja[0]["Termin"].ToString() == "")
                        {
                            dr["Termin"] = DateTime.Now;
                        }
                        else
                        {
                            dr["Termin"] = drTransakcja[0]["Termin"];
                        }
                    }
                    else
                    {
                        dr["Termin"] = dtTerminFK;
                    }

                    // The default transfer cost depends on IDSystemBankowy, so it follows the
                    // company mapping chosen above, or system 1 when there is none.
                    dr["KosztPrzelewu"] = WelvaNex.DomyslnyKosztPrzelewu(Convert.ToInt32(dr["IDSystemBankowy"]));

                    dr["Guid"] = "";
                    dr["Modul"] = "";

                    // Runs a check for each row with the joined payee name, NIP and payee account.
                    // Nothing from this call is stored in the row.
                    BialaLista.Check_RACHUNEK(dr["kontrahent1"].ToString() + dr["kontrahent2"].ToString(), dr["NIP"].ToString(), dr["KontoKontrahent"].ToString(), DateTime.Now, "-2");

                    // The row is added in the Added state, which is what makes Da_f.Update send it
                    // through the InsertCommand.
                    DstempX.Tables["Pozycje"].Rows.Add(dr);

                    PasekPostepu(items.Count + 5, 2 + a, true);

                }////// ok - dodano

                itg.Dispose();
                itg = null;

                // The adapter's select text is not executed by Update. Only InsertCommand is used,
                // because every row in Pozycje is newly added.
                SqlDataAdapter Da_f = new SqlDataAdapter("select * from #Pozycje", polaczenie);
                SqlCommand Cm_f = new SqlCommand();

                // DaneUsera.Id is written into the SQL text as Utworzyl. Pochodzenie is inserted
                // as 0, Status as 0 and DataUtworzenia as the server time. Null SWIFTFirma,
                // IDFKKontrahent and Notatki fall back to '', 0 and ''.
                Cm_f.CommandText = @"INSERT INTO #Pozycje (MPPFLAGS,proporcjaVat,maxvat,guidSP,nip,czysp,VAT,nrFaktury,Znacznik,KontoFK,Firma1,Firma2,Firma3,Firma4, BankFirma,KontoFirma,SWIFTFirma,IDSystemBankowy,Kontrahent1,Kontrahent2,Kontrahent3,Kontrahent4,BankKontrahent,KontoKontrahent,SWIFTKontrahent,IDFKKontrahent,Pochodzenie,IDTransakcji,IdOperacji,kwota,waluta,Szczegol1,Szczegol2,Szczegol3,Szczegol4,Utworzyl,DataUtworzenia,Status,Notatki,Slownik,Termin,KosztPrzelewu,Guid,Modul) VALUES (@MPPFLAGS,@proporcjaVat,@maxvat,@guidSP,@nip,@czysp,@VAT,@nrFaktury,@Znacznik,@KontoFK,@Firma1,@Firma2,@Firma3,@Firma4, @BankFirma,@KontoFirma,isnull(@SWIFTFirma,''),@IDSystemBankowy,@Kontrahent1,@Kontrahent2,@Kontrahent3,@Kontrahent4,@BankKontrahent,@KontoKontrahent,@SWIFTKontrahent,isnull(@IDFKKontrahent,0),0,@IDTransakcji,@IdOperacji,@kwota,@waluta,@Szczegol1,@Szczegol2,@Szczegol3,@Szczegol4," + DaneUsera.Id + ",getdate(),0,isnull(@Notatki,''),@Slownik,@Termin,@KosztPrzelewu,@Guid,@Modul)";

                // Each parameter takes its value from the DataRow column named in its last
                // argument, so a renamed column in the schema resource would break the insert.
                Cm_f.Parameters.Add(new SqlParameter("@MPPFLAGS", SqlDbType.VarChar, 1000, "MPPFLAGS"));
                Cm_f.Parameters.Add(new SqlParameter("@proporcjaVat", SqlDbType.VarChar, 200, "proporcjaVat"));
                Cm_f.Parameters.Add(new SqlParameter("@maxvat", SqlDbType.Money, 1000, "maxvat"));
                Cm_f.Parameters.Add(new SqlParameter("@guidSP", SqlDbType.VarChar, 1000, "guidSP"));
                Cm_f.Parameters.Add(new SqlParameter("@NIP", SqlDbType.VarChar, 100, "NIP"));
                Cm_f.Parameters.Add(new SqlParameter("@czysp", SqlDbType.VarChar, 100, "czysp"));
                Cm_f.Parameters.Add(new SqlParameter("@VAT", SqlDbType.Money, 100, "VAT"));
                Cm_f.Parameters.Add(new SqlParameter("@nrFaktury", SqlDbType.VarChar, 150, "nrFaktury"));
                Cm_f.Parameters.Add(new SqlParameter("@Firma1", SqlDbType.VarChar, 100, "Firma1"));
                Cm_f.Parameters.Add(new SqlParameter("@Firma2", SqlDbType.VarChar, 100, "Firma2"));
                Cm_f.Parameters.Add(new SqlParameter("@Firma3", SqlDbType.VarChar, 100, "Firma3"));
                Cm_f.Parameters.Add(new SqlParameter("@Firma4", SqlDbType.VarChar, 100, "Firma4"));
                Cm_f.Parameters.Add(new SqlParameter("@KontoFK", SqlDbType.VarChar, 50, "KontoFK"));
                Cm_f.Parameters.Add(new SqlParameter("@BankFirma", SqlDbType.VarChar, 50, "BankFirma"));
                Cm_f.Parameters.Add(new SqlParameter("@KontoFirma", SqlDbType.VarChar, 50, "KontoFirma"));
                Cm_f.Parameters.Add(new SqlParameter("@SWIFTFirma", SqlDbType.VarChar, 50, "SWIFTFirma"));
                Cm_f.Parameters.Add(new SqlParameter("@IDSystemBankowy", SqlDbType.Int, 4, "IDSystemBankowy"));
                Cm_f.Parameters.Add(new SqlParameter("@Kontrahent1", SqlDbType.VarChar, 100, "Kontrahent1"));
                Cm_f.Parameters.Add(new SqlParameter("@Kontrahent2", SqlDbType.VarChar, 100, "Kontrahent2"));
                Cm_f.Parameters.Add(new SqlParameter("@Kontrahent3", SqlDbType.VarChar, 100, "Kontrahent3"));
                Cm_f.Parameters.Add(new SqlParameter("@Kontrahent4", SqlDbType.VarChar, 100, "Kontrahent4"));
                Cm_f.Parameters.Add(new SqlParameter("@BankKontrahent", SqlDbType.VarChar, 50, "BankKontrahent"));
                Cm_f.Parameters.Add(new SqlParameter("@KontoKontrahent", SqlDbType.VarChar, 50, "KontoKontrahent"));
                Cm_f.Parameters.Add(new SqlParameter("@SWIFTKontrahent", SqlDbType.VarChar, 20, "SWIFTKontrahent"));
                Cm_f.Parameters.Add(new SqlParameter("@IDFKKontrahent", SqlDbType.Int, 4, "IDFKKontrahent"));
                Cm_f.Parameters.Add(new SqlParameter("@IDTransakcji", SqlDbType.Int, 4, "IDTransakcji"));
                Cm_f.Parameters.Add(new SqlParameter("@Znacznik", SqlDbType.Int, 4, "Znacznik"));
                Cm_f.Parameters.Add(new SqlParameter("@IdOperacji", SqlDbType.Int, 4, "IdOperacji"));
                Cm_f.Parameters.Add(new SqlParameter("@kwota", SqlDbType.Money, 8, "kwota"));
                Cm_f.Parameters.Add(new SqlParameter("@Waluta", SqlDbType.VarChar, 20, "Waluta"));
                Cm_f.Parameters.Add(new SqlParameter("@Szczegol1", SqlDbType.VarChar, 100, "Szczegol1"));
                Cm_f.Parameters.Add(new SqlParameter("@Szczegol2", SqlDbType.VarChar, 100, "Szczegol2"));
                Cm_f.Parameters.Add(new SqlParameter("@Szczegol3", SqlDbType.VarChar, 100, "Szczegol3"));
                Cm_f.Parameters.Add(new SqlParameter("@Szczegol4", SqlDbType.VarChar, 100, "Szczegol4"));
                Cm_f.Parameters.Add(new SqlParameter("@Notatki", SqlDbType.VarChar, 1000, "Notatki"));
                Cm_f.Parameters.Add(new SqlParameter("@Slownik", SqlDbType.Char, 1, "Slownik"));
                Cm_f.Parameters.Add(new SqlParameter("@Termin", SqlDbType.SmallDateTime, 4, "Termin"));
                Cm_f.Parameters.Add(new SqlParameter("@KosztPrzelewu", SqlDbType.VarChar, 1000, "KosztPrzelewu"));
                Cm_f.Parameters.Add(new SqlParameter("@Guid", SqlDbType.VarChar, 1000, "Guid"));
                Cm_f.Parameters.Add(new SqlParameter("@Modul", SqlDbType.VarChar, 1000, "Modul"));

                 Cm_f.Connection = polaczenie;
                Da_f.InsertCommand = Cm_f;

                // Runs the INSERT once per row of Pozycje on the open connection. This must happen
                // before the grouping procedure runs.
                Da_f.Update(DstempX, "Pozycje");

                PasekPostepu(items.Count + 5, items.Count + 3, true);

                // The insert parameters are removed so the same command object can run the
                // procedure text below without them.
                Cm_f.Parameters.Clear();

                // Only the ini value "1" under Podstawowe/DzielOpisy runs the procedure with
                // argument 1. A missing or any other value runs it with 0.
                string Grupuj = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "DzielOpisy");

                if (Grupuj == "1")
                {
                    Cm_f.CommandText = "sp_ZGRUPUJ_POZYCJE 1";
                }
                else
                {
                    Cm_f.CommandText = "sp_ZGRUPUJ_POZYCJE 0";
                }

                // The procedure runs on the same connection, which is the only session where
                // #Pozycje exists.
                Cm_f.ExecuteNonQuery();

                Cm_f.Dispose();

                PasekPostepu(items.Count + 5, items.Count + 5, true);

                // delR is called through reflection with no arguments, so its target method must
                // take no parameters. Any exception it throws is caught below and shown as a
                // message.
                Delegate xDel = delR;
                xDel.Method.Invoke(xDel.Target, null);
                xDel = null;

                PasekPostepu(items.Count + 5, items.Count + 5, false);
            }///// try zapis
            catch (System.Exception e7)
            {
                // Errors in the save are shown as a message only. The finally block still runs and
                // the form still closes afterwards.
                System.Windows.Forms.MessageBox.Show(e7.Message);
            }
            finally
            {
                // Closing the connection ends the work on #Pozycje. The in-memory DataSet is also
                // cleared and disposed here.
                polaczenie.Close();
                polaczenie.Dispose();

                DstempX.Clear();
                DstempX.Dispose();
                DstempX = null;

                // The cursor is reset on every path out of the try block, so the wait cursor never
                // stays on after an error.
                c.ZerujKursor(this);
                c = null;
            }

            // Reached after both a successful save and a caught error.
            Close();
        }
    }
}
