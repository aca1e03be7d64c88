/*
 * Saves the pending rows of the dataset's Rozliczenia table into tbl_Pozycje on SQL Server in
 * three passes whose order matters. Added rows marked FK "*" are inserted, with payer data from
 * FirmaKonfig and DostepneKontaBankoweFirmy and counterparty data loaded through Integracja
 * according to the transaction's SubTyp; each receives its new database id and is accepted.
 * Modified rows with an empty FK then update their stored record by Id. Finally each row still
 * marked "*" lowers its parent's Pozostalo by its amount and loses the mark. Errors stop the save
 * with a message box and a false result.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using Newtonsoft.Json;
using System.Data.SqlClient;
namespace TalveTec
{
    public partial class frm_Rozrachunki : Form
    {
        /// <summary>
        /// Returns true only after all three passes finish without an exception; on an exception
        /// the message has already been shown and false is returned. It expects Ds to hold
        /// Rozliczenia, Transakcje and DostepneKontaBankoweFirmy, and each Rozliczenia row to carry
        /// FK, Konto, idt, Operacje, kwota, Data, czysp and VAT, plus nip, NrDokum and Id for the
        /// update pass.
        /// </summary>
        private bool ZapiszPrzelewy()
        {
            // Stays false unless the end of the try block is reached.
            bool rv = false;
            // Puts the wait cursor on the form; the finally block resets it on every exit, and the
            // dialog for choosing a counterparty account clears and restores it around itself.
            Kursorek2 k = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            try
            {
                // One open connection is shared by the commands for the whole save. No transaction
                // is used, so each insert or update is committed as soon as it runs.
                SqlConnection sqlCnn = new SqlConnection(WelvaNex.CurrCnnStr);
                sqlCnn.Open();

                SqlCommand sqlInsert = new SqlCommand();
                // The insert fills some values itself: Pochodzenie is always 0, DataUtworzenia is
                // getdate() and Utworzyl is @IdUsera. isnull turns a null @SWIFTFirma,
                // @Kontrahent1, @Kontrahent2 or @Notatki into '' and a null @IDFKKontrahent into
                // 0. "set nocount on" suppresses the row-count message, so the trailing "select
                // @@identity" is the result ExecuteScalar reads as the new row's id.
                sqlInsert.CommandText = "set nocount on INSERT INTO tbl_Pozycje (guidSP,nip,czysp,VAT,nrFaktury,Znacznik,KontoFK,Firma1,Firma2,Firma3,Firma4, BankFirma,KontoFirma,SWIFTFirma,IDSystemBankowy,Kontrahent1,Kontrahent2,Kontrahent3,Kontrahent4,BankKontrahent,KontoKontrahent,SWIFTKontrahent,IDFKKontrahent,Pochodzenie,IDTransakcji,IdOperacji,kwota,waluta,Szczegol1,Szczegol2,Szczegol3,Szczegol4,Utworzyl,DataUtworzenia,Status,Notatki,Slownik,Termin) VALUES (@guidSP,@nip,@czysp,@VAT,@nrFaktury,@Znacznik,@KontoFK,@Firma1,@Firma2,@Firma3,@Firma4, @BankFirma,@KontoFirma,isnull(@SWIFTFirma,''),@IDSystemBankowy,isnull(@Kontrahent1,''),isnull(@Kontrahent2,''),@Kontrahent3,@Kontrahent4,@BankKontrahent,@KontoKontrahent,@SWIFTKontrahent,isnull(@IDFKKontrahent,0),0,@IDTransakcji,@IdOperacji,@kwota,@waluta,@Szczegol1,@Szczegol2,@Szczegol3,@Szczegol4,@IdUsera,getdate(),@status,isnull(@Notatki,''),@Slownik,@Termin) select @@identity as id";

                // The parameters are declared once with their types and sizes and reused for every
                // row; their source-column names are not used, because each value is assigned
                // explicitly in the loop. A value not reassigned on some path keeps the previous
                // row's value, so any parameter added here needs an assignment on every path
                // below.
                sqlInsert.Parameters.Add(new SqlParameter("@guidSP", SqlDbType.VarChar, 100, "guidSP"));
                sqlInsert.Parameters.Add(new SqlParameter("@nip", SqlDbType.VarChar, 100, "nip"));
                sqlInsert.Parameters.Add(new SqlParameter("@czysp", SqlDbType.VarChar, 100, "czysp"));
                sqlInsert.Parameters.Add(new SqlParameter("@VAT", SqlDbType.Money, 100, "VAT"));
                sqlInsert.Parameters.Add(new SqlParameter("@nrFaktury", SqlDbType.VarChar, 100, "nrFaktury"));
                sqlInsert.Parameters.Add(new SqlParameter("@Firma1", SqlDbType.VarChar, 100, "Firma1"));
                sqlInsert.Parameters.Add(new SqlParameter("@Firma2", SqlDbType.VarChar, 100, "Firma2"));
                sqlInsert.Parameters.Add(new SqlParameter("@Firma3", SqlDbType.VarChar, 100, "Firma3"));
                sqlInsert.Parameters.Add(new SqlParameter("@Firma4", SqlDbType.VarChar, 100, "Firma4"));
                sqlInsert.Parameters.Add(new SqlParameter("@KontoFK", SqlDbType.VarChar, 50, "KontoFK"));
                sqlInsert.Parameters.Add(new SqlParameter("@BankFirma", SqlDbType.VarChar, 50, "BankFirma"));
                sqlInsert.Parameters.Add(new SqlParameter("@KontoFirma", SqlDbType.VarChar, 50, "KontoFirma"));
                sqlInsert.Parameters.Add(new SqlParameter("@SWIFTFirma", SqlDbType.VarChar, 50, "SWIFTFirma"));
                sqlInsert.Parameters.Add(new SqlParameter("@IDSystemBankowy", SqlDbType.Int, 4, "IDSystemBankowy"));
                sqlInsert.Parameters.Add(new SqlParameter("@Kontrahent1", SqlDbType.VarChar, 100, "Kontrahent1"));
                sqlInsert.Parameters.Add(new SqlParameter("@Kontrahent2", SqlDbType.VarChar, 100, "Kontrahent2"));
                sqlInsert.Parameters.Add(new SqlParameter("@Kontrahent3", SqlDbType.VarChar, 100, "Kontrahent3"));
                sqlInsert.Parameters.Add(new SqlParameter("@Kontrahent4", SqlDbType.VarChar, 100, "Kontrahent4"));
                sqlInsert.Parameters.Add(new SqlParameter("@BankKontrahent", SqlDbType.VarChar, 50, "BankKontrahent"));
                sqlInsert.Parameters.Add(new SqlParameter("@KontoKontrahent", SqlDbType.VarChar, 50, "KontoKontrahent"));
                sqlInsert.Parameters.Add(new SqlParameter("@SWIFTKontrahent", SqlDbType.VarChar, 20, "SWIFTKontrahent"));
                sqlInsert.Parameters.Add(new SqlParameter("@IDFKKontrahent", SqlDbType.Int, 4, "IDFKKontrahent"));
                sqlInsert.Parameters.Add(new SqlParameter("@IDTransakcji", SqlDbType.Int, 4, "IDTransakcji"));
                sqlInsert.Parameters.Add(new SqlParameter("@Znacznik", SqlDbType.Int, 4, "Znacznik"));
                sqlInsert.Parameters.Add(new SqlParameter("@IdOperacji", SqlDbType.Int, 4, "IdOperacji"));
                sqlInsert.Parameters.Add(new SqlParameter("@kwota", SqlDbType.Money, 8, "kwota"));
                sqlInsert.Parameters.Add(new SqlParameter("@Waluta", SqlDbType.VarChar, 20, "Waluta"));
                sqlInsert.Parameters.Add(new SqlParameter("@Szczegol1", SqlDbType.VarChar, 100, "Szczegol1"));
                sqlInsert.Parameters.Add(new SqlParameter("@Szczegol2", SqlDbType.VarChar, 100, "Szczegol2"));
                sqlInsert.Parameters.Add(new SqlParameter("@Szczegol3", SqlDbType.VarChar, 100, "Szczegol3"));
                sqlInsert.Parameters.Add(new SqlParameter("@Szczegol4", SqlDbType.VarChar, 100, "Szczegol4"));
                sqlInsert.Parameters.Add(new SqlParameter("@Status", SqlDbType.Int, 4, "Status"));
                sqlInsert.Parameters.Add(new SqlParameter("@Notatki", SqlDbType.VarChar, 1000, "Notatki"));
                sqlInsert.Parameters.Add(new SqlParameter("@Slownik", SqlDbType.Char, 1, "Slownik"));
                sqlInsert.Parameters.Add(new SqlParameter("@Termin", SqlDbType.SmallDateTime, 4, "Termin"));
                // The user id is bound once and is the same for every row of this save.
                sqlInsert.Parameters.AddWithValue("@IdUsera", DaneUsera.Id);

                sqlInsert.Connection = sqlCnn;

                SqlCommand sqlUpdate = new SqlCommand();
                // The Status expression sets bit 1 and clears bit 32 while keeping the other bits:
                // Status 32 gives (32 - 0 + 1) - 32 = 1, and Status 3 gives (3 - 1 + 1) - 0 = 3.
                // isnull on @nip, @CzySP and @guidSP keeps the stored column when the parameter is
                // null, while VAT, Notatki, Termin and the bank fields are always overwritten.
                sqlUpdate.CommandText = "UPDATE tbl_Pozycje set BankFirma = @BankFirma,KontoFirma = @KontoFirma,SWIFTFirma = @SWIFTFirma,IDSystemBankowy = @IDSystemBankowy,IdOperacji = @IdOperacji,kwota = @kwota,Modyfikowal = @IdUsera,DataModyfikacji = getdate(),Status = (Status - (Status & 1) + 1)  - (Status & 32)  ,Notatki = @Notatki,Termin = @Termin,nip = isnull(@nip,nip),czysp = isnull(@CzySP,czysp),VAT = @Vat,guidSP = isnull(@guidSP,guidSP)  WHERE Id = @Id;";

                // The update takes its values from the modified row and from the company account
                // table; the counterparty columns are not touched by it.
                sqlUpdate.Parameters.Add(new SqlParameter("@BankFirma", SqlDbType.VarChar, 50, "BankFirma"));
                sqlUpdate.Parameters.Add(new SqlParameter("@KontoFirma", SqlDbType.VarChar, 50, "KontoFirma"));
                sqlUpdate.Parameters.Add(new SqlParameter("@SWIFTFirma", SqlDbType.VarChar, 50, "SWIFTFirma"));

                sqlUpdate.Parameters.Add(new SqlParameter("@guidSP", SqlDbType.VarChar, 100, "guidSP"));
                sqlUpdate.Parameters.Add(new SqlParameter("@nip", SqlDbType.VarChar, 100, "nip"));
                sqlUpdate.Parameters.Add(new SqlParameter("@Vat", SqlDbType.Money, 100, "Vat"));
                sqlUpdate.Parameters.Add(new SqlParameter("@CzySP", SqlDbType.VarChar, 100, "CzySP"));
                sqlUpdate.Parameters.Add(new SqlParameter("@nrFaktury", SqlDbType.VarChar, 100, "nrFaktury"));
                sqlUpdate.Parameters.Add(new SqlParameter("@IDSystemBankowy", SqlDbType.Int, 4, "IDSystemBankowy"));

                sqlUpdate.Parameters.Add(new SqlParameter("@IdOperacji", SqlDbType.Int, 4, "IdOperacji"));
                sqlUpdate.Parameters.Add(new SqlParameter("@kwota", SqlDbType.Money, 8, "kwota"));

                sqlUpdate.Parameters.Add(new SqlParameter("@Termin", SqlDbType.SmallDateTime, 4, "Termin"));
                sqlUpdate.Parameters.Add(new SqlParameter("@Notatki", SqlDbType.VarChar, 1000, "Notatki"));
                sqlUpdate.Parameters.Add(new SqlParameter("@Id", SqlDbType.Int, 4, "Id"));
                // Modyfikowal is set from this user id and DataModyfikacji from the server clock
                // on every update.
                sqlUpdate.Parameters.AddWithValue("@IdUsera", DaneUsera.Id);
                sqlUpdate.Connection = sqlCnn;

                SqlCommand sqlDelete = new SqlCommand();
                sqlDelete.CommandText = "UPDATE tbl_Pozycje set akt = 0,Usunal=@IdUsera, DataUsuniecia=getdate(),status = (status - (status & 2) + 2 ) WHERE Id = @Id;";
                sqlDelete.Parameters.Add(new SqlParameter("@Id", SqlDbType.Int, 4, ParameterDirection.Input, false, 0, 0, "Id", DataRowVersion.Original, null));
                sqlDelete.Parameters.AddWithValue("@IdUsera", DaneUsera.Id);
                sqlDelete.Connection = sqlCnn;

                // Reloads the company configuration before it is read, so the payer fields below
                // use the current settings.
                ZaladujFirma();
                // Only the configuration row with Id 1 is used; when it is missing the payer gets
                // just Firma1, with city and street left empty.
                DataRow[] FirmaRow = Ds.Tables["FirmaKonfig"].Select("Id = 1");
                // Only rows in the Added state are picked, that is rows created in the dataset and
                // not yet accepted; rows in any other state are skipped by this pass.
                DataRow[] CTRow = Ds.Tables["Rozliczenia"].Select("", "", System.Data.DataViewRowState.Added);
                if (CTRow.Length > 0)
                {
                    // Integracja loads counterparty detail records into Ds by dictionary id; one
                    // instance serves the whole loop and is disposed after it.
                    Integracja i = new Integracja(true);

                    foreach (DataRow DR in CTRow)
                    {
                        // Only added rows whose FK is "*" are inserted; an added row with any
                        // other FK is left untouched and stays in the Added state.
                        if (DR["FK"].ToString() == "*")
                        {
                            // Counterparty fields and Status are reset for each row because the
                            // parameters are shared across iterations; when SubTyp matches none of
                            // the switch cases, these blanks and the default bank text are what
                            // gets saved.
                            sqlInsert.Parameters["@Kontrahent1"].Value = "";
                            sqlInsert.Parameters["@Kontrahent2"].Value = "";
                            sqlInsert.Parameters["@Kontrahent3"].Value = "";
                            sqlInsert.Parameters["@Kontrahent4"].Value = "";
                            sqlInsert.Parameters["@BankKontrahent"].Value = "Nieznany bank beneficjenta";
                            sqlInsert.Parameters["@KontoKontrahent"].Value = "";
                            sqlInsert.Parameters["@SWIFTKontrahent"].Value = "";
                            sqlInsert.Parameters["@Status"].Value = 0;
                            if (DR["FK"].ToString() == "*")
                            {
                                if (FirmaRow.Length > 0)
                                {
                                    sqlInsert.Parameters["@Firma1"].Value = Aktywacja.KluczFirma;
                                    // Aktywacja.KluczFirma is split over two 34-character lines: a
                                    // 50-character value gives Firma1 the first 34 characters and
                                    // Firma2 the remaining 16, while a value of 34 or fewer goes
                                    // whole into Firma1 with an empty Firma2.
                                    if (Aktywacja.KluczFirma.Length > 34)
                                    {
                                        sqlInsert.Parameters["@Firma1"].Value = Aktywacja.KluczFirma.Substring(0, 34);
                                        sqlInsert.Parameters["@Firma2"].Value = Aktywacja.KluczFirma.Substring(34);
                                    }
                                    else
                                        sqlInsert.Parameters["@Firma2"].Value = "";
                                    // Firma3 and Firma4 take the city and the street of the
                                    // configuration row.
                                    sqlInsert.Parameters["@Firma3"].Value = FirmaRow[0]["Miasto"].ToString();
                                    sqlInsert.Parameters["@Firma4"].Value = FirmaRow[0]["Ulica"].ToString();
                                }
                                else
                                {
                                    // Without a configuration row the value is stored whole in
                                    // Firma1, with no split at 34 characters.
                                    sqlInsert.Parameters["@Firma1"].Value = Aktywacja.KluczFirma;
                                    sqlInsert.Parameters["@Firma2"].Value = "";
                                    sqlInsert.Parameters["@Firma3"].Value = "";
                                    sqlInsert.Parameters["@Firma4"].Value = "";
                                }

                                // The row's Konto value is placed into the filter text as it is,
                                // so it must be a valid filter value such as a number; the
                                // matching company account supplies bank name and number, and
                                // SWIFT is always left empty.
                                DataRow[] Bankrow = Ds.Tables["DostepneKontaBankoweFirmy"].Select("id =" + DR["Konto"].ToString() + "");
                                if (Bankrow.Length > 0)
                                {
                                    sqlInsert.Parameters["@BankFirma"].Value = Bankrow[0]["bank"];
                                    sqlInsert.Parameters["@KontoFirma"].Value = Bankrow[0]["Konto"];
                                    sqlInsert.Parameters["@SWIFTFirma"].Value = "";
                                }
                                else
                                {
                                    sqlInsert.Parameters["@BankFirma"].Value = "";
                                    sqlInsert.Parameters["@KontoFirma"].Value = "";
                                    sqlInsert.Parameters["@SWIFTFirma"].Value = "";
                                }

                                // IDSystemBankowy stores the Konto id itself, even when no account
                                // row matched and the bank fields are empty.
                                sqlInsert.Parameters["@IDSystemBankowy"].Value = DR["Konto"];

                                // The transaction row is looked up by the row's idt; TRow[0]
                                // assumes a match, and without one the index error ends the save
                                // through the catch block.
                                DataRow[] TRow = Ds.Tables["Transakcje"].Select("id = " + DR["idt"].ToString());
                                sqlInsert.Parameters["@KontoFK"].Value = Convert.ToString(TRow[0]["NrKonta"]);
                                // SubTyp selects which loader fills the Kontrahent parameters: "K"
                                // uses ZaladujKontrahentaPoId, "P" ZaladujPracownikaPoId and "U"
                                // ZaladujUrzedyPoId, each keyed by the transaction's IdSlownika.
                                // Any other value keeps the blanks set at the start of the row.
                                string IdT = TRow[0]["SubTyp"].ToString();
                                switch (IdT)
                                {
                                    case "K":
                                        try
                                        {
                                            // The detail table is emptied first so that after
                                            // loading, Select() returns only the record for this
                                            // row; otherwise KR[0] could be a record left over
                                            // from an earlier row.
                                            if (Ds.Tables["KontrahenciSzczegol"] != null)
                                            {
                                                Ds.Tables["KontrahenciSzczegol"].Rows.Clear();
                                            }
                                            int pIDPelny = 2;
                                            i.ZaladujKontrahentaPoId(ref Ds, Convert.ToInt64(TRow[0]["IdSlownika"]), pIDPelny);
                                        }
                                        catch
                                        { MessageBox.Show("Podczas pobierania listy kontrahentów wystąpiły błędy!"); }
                                        // If the load failed, the message has been shown and the
                                        // code goes on with whatever the cleared table holds, so
                                        // an empty table leads to the blank counterparty values in
                                        // the else branch.
                                        DataRow[] KR = Ds.Tables["KontrahenciSzczegol"].Select();
                                        if (KR.Length > 0)
                                        {
                                            // Names are split at 34 characters like the company
                                            // name: the first 34 go to Kontrahent1, the rest to
                                            // Kontrahent2.
                                            if (KR[0]["Nazwa"].ToString().Length > 34)
                                            {
                                                sqlInsert.Parameters["@Kontrahent1"].Value = KR[0]["Nazwa"].ToString().Substring(0, 34);
                                                sqlInsert.Parameters["@Kontrahent2"].Value = KR[0]["Nazwa"].ToString().Substring(34);
                                            }
                                            else
                                            {
                                                sqlInsert.Parameters["@Kontrahent1"].Value = KR[0]["Nazwa"].ToString();
                                                sqlInsert.Parameters["@Kontrahent2"].Value = "";
                                            }
                                            // Kontrahent4 is postal code and city joined by two
                                            // spaces; Kontrahent3 is street and house number
                                            // joined by two spaces, followed by " m. " and the
                                            // flat number only when that number is not blank after
                                            // trimming.
                                            sqlInsert.Parameters["@Kontrahent4"].Value = KR[0]["kodPocztowy"].ToString() + "  " + KR[0]["Miasto"].ToString();
                                            if (KR[0]["nrMieszkania"].ToString().Trim() != "")
                                            {
                                                sqlInsert.Parameters["@Kontrahent3"].Value = KR[0]["ulica"].ToString() + "  " + KR[0]["nrDomu"].ToString() + " m. " + KR[0]["nrMieszkania"].ToString();
                                            }
                                            else
                                            {
                                                sqlInsert.Parameters["@Kontrahent3"].Value = KR[0]["ulica"].ToString() + "  " + KR[0]["nrDomu"].ToString();
                                            }
                                            string[] Bank = new string[6];

                                            string[] Konto = new string[2];
                                            string[] BankTab = new string[2];

                                            // Both accounts and both bank names are cut to 34
                                            // characters before they are compared or shown.
                                            Konto[0] = Convert.ToString(KR[0]["Konto1"]);
                                            if (Konto[0].Length > 34) Konto[0] = Konto[0].Substring(0, 34);

                                            Konto[1] = Convert.ToString(KR[0]["Konto2"]);
                                            if (Konto[1].Length > 34) Konto[1] = Konto[1].Substring(0, 34);

                                            BankTab[0] = Convert.ToString(KR[0]["Bank1"]);
                                            if (BankTab[0].Length > 34) BankTab[0] = BankTab[0].Substring(0, 34);
                                            BankTab[1] = Convert.ToString(KR[0]["Bank2"]);
                                            if (BankTab[1].Length > 34) BankTab[1] = BankTab[1].Substring(0, 34);

                                            // When only one of Konto1 and Konto2 is filled, that
                                            // account and its bank are used. When both are empty
                                            // the second check runs last and picks the second
                                            // pair, giving an empty account, which later sets
                                            // Status to 32. When both are filled the user is
                                            // asked.
                                            if (Konto[1].Length == 0)
                                            {
                                                Bank[5] = BankTab[0];
                                                Bank[4] = Konto[0];
                                            }
                                            if (Konto[0].Length == 0)
                                            {
                                                Bank[5] = BankTab[1];
                                                Bank[4] = Konto[1];
                                            }
                                            if (Konto[0].Length > 0 && Konto[1].Length > 0)
                                            {
                                                // The wait cursor is cleared so the dialog shows the
                                                // normal pointer, and it is restored after the
                                                // choice.
                                                k.ZerujKursor(this);
                                                string pZapytanie = "Kontrahent posiada dwa zdefiniowane konta bankowe\n\n           Nazwa banku 1 - " + BankTab[0] + "\n           Numer rachunku 1 - " + Konto[0] + "\n\n           Nazwa banku 2 - " + BankTab[1] + "\n           Numer rachunku 2 - " + Konto[1] + ".\n\nKtórego konta użyć?";
                                                frm_wyborKonta akt = new frm_wyborKonta(pZapytanie, "Pierwszego", "Drugiego");
                                                // A Yes result picks the first account; any other
                                                // result, including closing the dialog, picks the
                                                // second.
                                                System.Windows.Forms.DialogResult wynik = akt.ShowDialog();
                                                akt.Dispose();
                                                akt = null;

                                                if (wynik == System.Windows.Forms.DialogResult.Yes)
                                                {
                                                    Bank[5] = BankTab[0];
                                                    Bank[4] = Konto[0];
                                                }
                                                else
                                                {
                                                    Bank[5] = BankTab[1];
                                                    Bank[4] = Konto[1];
                                                }
                                                // An empty bank name becomes the default text here
                                                // only in the dialog case; the other cases rely on
                                                // the same check after the switch.
                                                if (Bank[5] == "") Bank[5] = "Nieznany bank beneficjenta";
                                                k.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);
                                            }
                                            sqlInsert.Parameters["@BankKontrahent"].Value = Bank[5];
                                            sqlInsert.Parameters["@KontoKontrahent"].Value = Bank[4];
                                            sqlInsert.Parameters["@SWIFTKontrahent"].Value = "";
                                        }
                                        else
                                        {
                                            // Without a detail record the counterparty fields are
                                            // blank and the account is empty, so Status becomes 32
                                            // below.
                                            sqlInsert.Parameters["@Kontrahent1"].Value = "";
                                            sqlInsert.Parameters["@Kontrahent2"].Value = "";
                                            sqlInsert.Parameters["@Kontrahent3"].Value = "";
                                            sqlInsert.Parameters["@Kontrahent4"].Value = "";
                                            sqlInsert.Parameters["@BankKontrahent"].Value = "Nieznany bank beneficjenta";
                                            sqlInsert.Parameters["@KontoKontrahent"].Value = "";
                                            sqlInsert.Parameters["@SWIFTKontrahent"].Value = "";
                                        }
                                        break;
                                    case "P":
                                        try
                                        {
                                            if (Ds.Tables["PracownicySzczegol"] != null)
                                            {
                                                Ds.Tables["PracownicySzczegol"].Rows.Clear();
                                            }
                                            i.ZaladujPracownikaPoId(ref Ds, Convert.ToInt64(TRow[0]["IdSlownika"]));
                                        }
                                        catch
                                        {
                                            MessageBox.Show("Podczas pobierania listy pracowników wystąpiły błędy!");
                                        }
                                        DataRow[] PR = Ds.Tables["PracownicySzczegol"].Select();
                                        if (PR.Length > 0)
                                        {
                                            // For this sub-type the name is Nazwisko and imie
                                            // joined by one space, split at 34 characters like the
                                            // other names; a 40-character result puts 34
                                            // characters in Kontrahent1 and 6 in Kontrahent2.
                                            string Wynik = PR[0]["Nazwisko"].ToString() + " " + PR[0]["imie"].ToString();
                                            if (Wynik.Length > 34)
                                            {
                                                sqlInsert.Parameters["@Kontrahent1"].Value = Wynik.Substring(0, 34);
                                                sqlInsert.Parameters["@Kontrahent2"].Value = Wynik.Substring(34);
                                            }
                                            else
                                            {
                                                sqlInsert.Parameters["@Kontrahent1"].Value = Wynik;
                                                sqlInsert.Parameters["@Kontrahent2"].Value = "";
                                            }
                                            sqlInsert.Parameters["@Kontrahent4"].Value = PR[0]["kodPocztowy"].ToString() + "  " + PR[0]["Miasto"].ToString();
                                            if (PR[0]["nrMieszkania"].ToString().Trim() != "")
                                            {
                                                sqlInsert.Parameters["@Kontrahent3"].Value = PR[0]["ulica"].ToString() + "  " + PR[0]["nrDomu"].ToString() + " m. " + PR[0]["nrMieszkania"].ToString();
                                            }
                                            else
                                            {
                                                sqlInsert.Parameters["@Kontrahent3"].Value = PR[0]["ulica"].ToString() + "  " + PR[0]["nrDomu"].ToString();
                                            }

                                            // Bank and account come straight from the detail
                                            // record, without the 34-character cut applied to the
                                            // "K" accounts.
                                            sqlInsert.Parameters["@BankKontrahent"].Value = PR[0]["Bank"].ToString();
                                            sqlInsert.Parameters["@KontoKontrahent"].Value = PR[0]["Konto"].ToString();
                                            sqlInsert.Parameters["@SWIFTKontrahent"].Value = "";
                                        }
                                        else
                                        {
                                            sqlInsert.Parameters["@Kontrahent1"].Value = "";
                                            sqlInsert.Parameters["@Kontrahent2"].Value = "";
                                            sqlInsert.Parameters["@Kontrahent3"].Value = "";
                                            sqlInsert.Parameters["@Kontrahent4"].Value = "";
                                            sqlInsert.Parameters["@BankKontrahent"].Value = "Nieznany bank beneficjenta";
                                            sqlInsert.Parameters["@KontoKontrahent"].Value = "";
                                            sqlInsert.Parameters["@SWIFTKontrahent"].Value = "";
                                        }
                                        break;
                                    case "U":
                                        try
                                        {
                                            if (Ds.Tables["UrzedySzczegol"] != null)
                                            {
                                                Ds.Tables["UrzedySzczegol"].Rows.Clear();
                                            }
                                            i.ZaladujUrzedyPoId(ref Ds, Convert.ToInt64(TRow[0]["IdSlownika"]));
                                        }
                                        catch
                                        {
                                            MessageBox.Show("Podczas pobierania listy urzędów wystąpiły błędy!");
                                        }
                                        DataRow[] UR = Ds.Tables["UrzedySzczegol"].Select();
                                        if (UR.Length > 0)
                                        {
                                            if (UR[0]["Nazwa"].ToString().Length > 34)
                                            {
                                                sqlInsert.Parameters["@Kontrahent1"].Value = UR[0]["Nazwa"].ToString().Substring(0, 34);
                                                sqlInsert.Parameters["@Kontrahent2"].Value = UR[0]["Nazwa"].ToString().Substring(34);
                                            }
                                            else
                                            {
                                                sqlInsert.Parameters["@Kontrahent1"].Value = UR[0]["Nazwa"].ToString();
                                                sqlInsert.Parameters["@Kontrahent2"].Value = "";
                                            }
                                            sqlInsert.Parameters["@Kontrahent4"].Value = UR[0]["kodPocztowy"].ToString() + "  " + UR[0]["Miasto"].ToString();
                                            // For this sub-type the address line holds street and
                                            // house number only, with no flat number part.
                                            sqlInsert.Parameters["@Kontrahent3"].Value = UR[0]["ulica"].ToString() + "  " + UR[0]["nrDomu"].ToString();
                                            sqlInsert.Parameters["@BankKontrahent"].Value = UR[0]["Bank"].ToString();
                                            sqlInsert.Parameters["@KontoKontrahent"].Value = UR[0]["Konto"].ToString();
                                            sqlInsert.Parameters["@SWIFTKontrahent"].Value = "";
                                        }
                                        else
                                        {
                                            sqlInsert.Parameters["@Kontrahent1"].Value = "";
                                            sqlInsert.Parameters["@Kontrahent2"].Value = "";
                                            sqlInsert.Parameters["@Kontrahent3"].Value = "";
                                            sqlInsert.Parameters["@Kontrahent4"].Value = "";
                                            sqlInsert.Parameters["@BankKontrahent"].Value = "Nieznany bank beneficjenta";
                                            sqlInsert.Parameters["@KontoKontrahent"].Value = "";
                                            sqlInsert.Parameters["@SWIFTKontrahent"].Value = "";
                                        }
                                        break;
                                }
                                // The transaction's dictionary id becomes IDFKKontrahent; a null
                                // here is stored as 0 by the insert's isnull.
                                sqlInsert.Parameters["@IDFKKontrahent"].Value = TRow[0]["IdSlownika"];
                                sqlInsert.Parameters["@IdOperacji"].Value = DR["Operacje"];
                                sqlInsert.Parameters["@IdTransakcji"].Value = DR["Idt"];
                                sqlInsert.Parameters["@Kwota"].Value = DR["kwota"];
                                // A transaction currency of "zł" is stored as "PLN"; any other
                                // value is stored unchanged.
                                if (TRow[0]["Waluta"].ToString() == "zł")
                                {
                                    sqlInsert.Parameters["@Waluta"].Value = "PLN";
                                }
                                else
                                {
                                    sqlInsert.Parameters["@Waluta"].Value = TRow[0]["Waluta"];
                                }

                                #region
                                // The saved row's own table decides, not the grid's selection. For
                                // a top-level row, the split-payment flag is read from the
                                // transaction row as "True"/"False". For a settlement row (a child
                                // of its transaction), it is read from the settlement row itself,
                                // compared case-insensitively. In both cases VAT is 0 and the fixed
                                // marker value is used unless the flag is true.
                                if (DR.Table.ParentRelations.Count == 0)
                                {
                                    sqlInsert.Parameters["@guidSP"].Value = "F9870E8E-1228-4D7E-96F4-81A918527EF7";
                                    sqlInsert.Parameters["@nip"].Value = TRow[0]["nip"];
                                    sqlInsert.Parameters["@czysp"].Value = DR["czysp"];

                                    sqlInsert.Parameters["@VAT"].Value = 0;
                                    sqlInsert.Parameters["@nrFaktury"].Value = (TRow[0]["NrDokum"] != null ? TRow[0]["NrDokum"].ToString() : "");

                                    // ToString of a boolean gives exactly "True" or "False", so
                                    // only those texts match; a DBNull flag gives "" and keeps the
                                    // defaults set just above. A true flag stores a new GUID and
                                    // the row's VAT rounded to two decimals, for example 23.456
                                    // becoming 23.46.
                                    if (TRow[0]["czySP"]?.ToString() == "True")
                                    {
                                        sqlInsert.Parameters["@guidSP"].Value = System.Guid.NewGuid().ToString(); //SP
                                        sqlInsert.Parameters["@nip"].Value = TRow[0]["nip"];
                                        sqlInsert.Parameters["@czysp"].Value = DR["czysp"];

                                        sqlInsert.Parameters["@VAT"].Value = Math.Round(Convert.ToDouble(DR["VAT"]), 2); //Kwota VAT
                                        sqlInsert.Parameters["@nrFaktury"].Value = (TRow[0]["NrDokum"] != null ? TRow[0]["NrDokum"].ToString() : "");
                                    }

                                    if (TRow[0]["czySP"]?.ToString() == "False")
                                    {
                                        sqlInsert.Parameters["@guidSP"].Value = "F9870E8E-1228-4D7E-96F4-81A918527EF7"; //nieSP
                                        sqlInsert.Parameters["@nip"].Value = TRow[0]["nip"];
                                        sqlInsert.Parameters["@czysp"].Value = DR["czysp"];

                                        sqlInsert.Parameters["@VAT"].Value = 0;
                                        sqlInsert.Parameters["@nrFaktury"].Value = (TRow[0]["NrDokum"] != null ? TRow[0]["NrDokum"].ToString() : "");
                                    }

                                }
                                else
                                {
                                    sqlInsert.Parameters["@guidSP"].Value = "F9870E8E-1228-4D7E-96F4-81A918527EF7";
                                    sqlInsert.Parameters["@nip"].Value = TRow[0]["nip"];
                                    sqlInsert.Parameters["@czysp"].Value = DR["czysp"];

                                    sqlInsert.Parameters["@VAT"].Value = 0;
                                    sqlInsert.Parameters["@nrFaktury"].Value = (TRow[0]["NrDokum"] != null ? TRow[0]["NrDokum"].ToString() : "");

                                    // Each row with a true flag gets its own newly generated GUID,
                                    // and its VAT is rounded to two decimals the same way as in
                                    // the top-level case.
                                    if (DR["czysp"].ToString().ToLower() == "true")
                                    {
                                        sqlInsert.Parameters["@guidSP"].Value = System.Guid.NewGuid().ToString();
                                        sqlInsert.Parameters["@nip"].Value = TRow[0]["nip"];
                                        sqlInsert.Parameters["@czysp"].Value = DR["czysp"];

                                        sqlInsert.Parameters["@VAT"].Value = Math.Round(Convert.ToDouble(DR["VAT"]), 2);
                                        sqlInsert.Parameters["@nrFaktury"].Value = (TRow[0]["NrDokum"] != null ? TRow[0]["NrDokum"].ToString() : "");
                                    }

                                    if (DR["czysp"].ToString().ToLower() == "false")
                                    {
                                        sqlInsert.Parameters["@guidSP"].Value = "F9870E8E-1228-4D7E-96F4-81A918527EF7";
                                        sqlInsert.Parameters["@nip"].Value = TRow[0]["nip"];
                                        sqlInsert.Parameters["@czysp"].Value = DR["czysp"];

                                        sqlInsert.Parameters["@VAT"].Value = 0;
                                        sqlInsert.Parameters["@nrFaktury"].Value = (TRow[0]["NrDokum"] != null ? TRow[0]["NrDokum"].ToString() : "");
                                    }

                                    #endregion
                                }

                                // Szczegol1 receives NrDokum as stored, DBNull included, whereas
                                // nrFaktury above gets its ToString form, which is "" for DBNull.
                                sqlInsert.Parameters["@Szczegol1"].Value = TRow[0]["NrDokum"];
                                sqlInsert.Parameters["@Szczegol2"].Value = "";
                                sqlInsert.Parameters["@Szczegol3"].Value = "";
                                sqlInsert.Parameters["@Szczegol4"].Value = "";
                                sqlInsert.Parameters["@Notatki"].Value = "";

                                // Whatever path filled the counterparty, an empty bank name is
                                // replaced by the default text, and an empty account sets Status
                                // to 32 instead of the 0 set at the start of the row; the update
                                // statement clears that bit again.
                                if (sqlInsert.Parameters["@BankKontrahent"].Value.ToString() == "") sqlInsert.Parameters["@BankKontrahent"].Value = "Nieznany bank beneficjenta";
                                if (sqlInsert.Parameters["@KontoKontrahent"].Value.ToString() == "") sqlInsert.Parameters["@Status"].Value = 32;

                                // Slownik stores the SubTyp, or "N" when it is empty; the
                                // parameter is one character wide.
                                if (TRow[0]["SubTyp"].ToString() == "") sqlInsert.Parameters["@Slownik"].Value = "N"; else sqlInsert.Parameters["@Slownik"].Value = TRow[0]["SubTyp"];

                                // Znacznik is copied from the transaction row, and Termin takes
                                // the row's Data.
                                sqlInsert.Parameters["@Znacznik"].Value = TRow[0]["Znacznik"];
                                sqlInsert.Parameters["@Termin"].Value = DR["Data"];

                                // ExecuteScalar returns the identity selected at the end of the
                                // insert; writing it into the row's id lets the update pass of a
                                // later save address this record by Id.
                                DR["id"] = Convert.ToInt32(sqlInsert.ExecuteScalar());
                                // Accepting turns the row Unchanged, so it is neither inserted
                                // again by a later save nor picked up by the ModifiedCurrent pass
                                // below.
                                DR.AcceptChanges();
                            }
                        }
                    }
                    i.Dispose();
                    i = null;
                }
                // The same variable now holds rows edited since they were last accepted; rows
                // inserted above are already Unchanged and do not appear.
                CTRow = Ds.Tables["Rozliczenia"].Select("", "", DataViewRowState.ModifiedCurrent);
                if (CTRow.Length > 0)
                {
                    foreach (DataRow DR in CTRow)
                    {
                        // Only rows with an empty FK, the state the final pass gives rows after
                        // their insert, are updated; rows still marked "*" are skipped here.
                        if (DR["FK"].ToString() == "")
                        {
                            sqlUpdate.Parameters["@nip"].Value = DR["nip"];
                            // Vat is converted to double without the two-decimal rounding used on
                            // insert; a DBNull value throws here and ends the save through the
                            // catch block.
                            sqlUpdate.Parameters["@Vat"].Value = Convert.ToDouble(DR["Vat"]);
                            sqlUpdate.Parameters["@CzySP"].Value = DR["CzySP"];
                            sqlUpdate.Parameters["@nrFaktury"].Value = (DR["NrDokum"] != null ? DR["NrDokum"].ToString() : "");
                            // guidSP starts as DBNull so the statement's isnull keeps the stored
                            // value when czySP is neither "true" nor "false" in any letter case;
                            // "true" replaces it with a new GUID on every save of the row, and
                            // "false" with the fixed GUID string.
                            sqlUpdate.Parameters["@guidSP"].Value = DBNull.Value;

                            if (DR["czySP"]?.ToString().ToLower() == "true")
                            {
                                sqlUpdate.Parameters["@guidSP"].Value = System.Guid.NewGuid().ToString();
                            }

                            if (DR["czySP"]?.ToString().ToLower() == "false")
                            {
                                sqlUpdate.Parameters["@guidSP"].Value = "F9870E8E-1228-4D7E-96F4-81A918527EF7";
                            }

                            // Same lookup as in the insert pass: the company account matching
                            // Konto supplies bank name and number, or both become empty when none
                            // matches.
                            DataRow[] BRow = Ds.Tables["DostepneKontaBankoweFirmy"].Select("id =" + DR["Konto"].ToString());
                            if (BRow.Length > 0)
                            {
                                sqlUpdate.Parameters["@BankFirma"].Value = BRow[0]["bank"];
                                sqlUpdate.Parameters["@KontoFirma"].Value = BRow[0]["Konto"];
                                sqlUpdate.Parameters["@SWIFTFirma"].Value = "";
                            }
                            else
                            {
                                sqlUpdate.Parameters["@BankFirma"].Value = "";
                                sqlUpdate.Parameters["@KontoFirma"].Value = "";
                                sqlUpdate.Parameters["@SWIFTFirma"].Value = "";
                            }
                            sqlUpdate.Parameters["@IDSystemBankowy"].Value = DR["Konto"];
                            sqlUpdate.Parameters["@IdOperacji"].Value = DR["Operacje"];

                            sqlUpdate.Parameters["@Kwota"].Value = DR["kwota"];

                            sqlUpdate.Parameters["@Termin"].Value = DR["Data"];
                            sqlUpdate.Parameters["@Notatki"].Value = "";
                            // The Id of the current row, which for rows inserted by this method
                            // came from the identity returned by the insert.
                            sqlUpdate.Parameters["@Id"].Value = DR["Id"];
                            sqlUpdate.ExecuteNonQuery();
                            // Accepting clears the Modified state so the same edit is not written
                            // again by the next save.
                            DR.AcceptChanges();
                        }
                    }
                }


                // This pass takes every current row still marked "*", which at this point includes
                // the rows just inserted. For each, the parent row linked through REL_P_K has its
                // Pozostalo reduced by the row's kwota: a parent with 1000 and a row of 250 is
                // left with 750.
                CTRow = Ds.Tables["Rozliczenia"].Select("FK='*'");
                if (CTRow.Length > 0)
                {
                    foreach (DataRow DR in CTRow)
                    {
                        DataRow DR1 = DR.GetParentRow("REL_P_K");
                        DR1["Pozostalo"] = Convert.ToDouble(DR1["Pozostalo"]) - Convert.ToDouble(DR["kwota"]);
                        // Clearing the mark makes a later save treat the row as stored, so it goes
                        // to the update pass and its amount is not subtracted again.
                        DR["FK"] = "";
                        // Both rows are accepted so these bookkeeping edits do not leave them
                        // Modified, which would make the next save send an update for the child.
                        DR.AcceptChanges();
                        DR1.AcceptChanges();
                    }
                }

                sqlInsert.Dispose();
                sqlUpdate.Dispose();
                sqlDelete.Dispose();
                sqlCnn.Close();
                sqlCnn.Dispose();
                // Reached only when all three passes have run; the commands and the connection are
                // released just before it.
                rv = true;
            }
            catch (Exception e)
            {
                // An exception at any point shows its message and leaves rv false. Rows written
                // before the failure stay in the database and their DataRows stay accepted, while
                // later rows keep their pending state.
                k.ZerujKursor(this);
                MessageBox.Show(e.Message);
            }
            finally
            {
                // Runs after both success and failure, so the cursor is always reset before
                // returning.
                k.ZerujKursor(this);
                k = null;
            }
            return rv;
        }
    }
}
