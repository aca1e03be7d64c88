/*
 * Saves the payment rows of the Rozliczenia table to tbl_Pozycje, then settles them against their
 * parent rows in memory. SQL commands are built once on one connection and reused, with fresh
 * parameter values for each row. Three passes run in order. Added rows marked FK "*" are inserted
 * with payer, payee, VAT and currency data gathered from Transakcje, FirmaKonfig, the company
 * account list, the FK database and the dictionary loaders. Modified rows with an empty FK are
 * updated, and every row still marked "*" then lowers its parent's Pozostalo and loses the mark.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Data.SqlClient;
using Janus.Windows.GridEX;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Janus.Windows.GridEX.EditControls;

namespace TalveTec
{
    public partial class frm_Rozrachunki2 : Form
    {
        /// <summary>
        /// Returns true only when all three passes reach the end. Any exception shows its message
        /// and returns false. Each statement runs on its own, with no enclosing transaction. Rows
        /// written before a failure therefore stay in the database, and they have already been
        /// accepted in the DataSet, so a second save does not send them again.
        /// </summary>
        private bool PrzelewZbiorczy2()
        {
            // The result stays false unless the last statement of the try block is reached.
            bool zwrot = false;
            // Created with IDC_WAIT for this form. The finally block resets it through ZerujKursor
            // on both the success path and the error path.
            var KursorX = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            // Schema prefix joined into the payee bank lookup query so that fk_kontrahenci_tmp is
            // read from that schema.
            var wys = "FK.";

            try
            {

                // One connection serves every command below, so the whole save runs on a single
                // open session.
                var myConn = new SqlConnection(WelvaNex.CurrCnnStr);
                myConn.Open();
                var myCommand = new SqlCommand();
                // Creator and creation time are stamped in the SQL: Utworzyl is the current user's
                // Id and DataUtworzenia is getdate(). The isnull wrappers give defaults for
                // missing values: MPP_Sage and czysp become 0, SWIFTFirma, Kontrahent1,
                // Kontrahent2 and Notatki become '', and IDFKKontrahent becomes 0. The trailing
                // select @@identity makes ExecuteScalar return the new row's Id, and set nocount
                // on stops row-count messages from coming back first.
                myCommand.CommandText = "set nocount on INSERT INTO tbl_Pozycje (Id_LORLARIA,MPP_Sage,ProporcjaVat,MaxVat,nip,czysp,VAT,nrFaktury,Znacznik,KontoFK,Firma1,Firma2,Firma3,Firma4, BankFirma,KontoFirma,SWIFTFirma,IDSystemBankowy,Kontrahent1,Kontrahent2,Kontrahent3,Kontrahent4,BankKontrahent,KontoKontrahent,SWIFTKontrahent,IDFKKontrahent,Pochodzenie,IDTransakcji,IdOperacji,kwota,waluta,Szczegol1,Szczegol2,Szczegol3,Szczegol4,Utworzyl,DataUtworzenia,Status,Notatki,Slownik,Termin)" +
              " VALUES (@Id_LORLARIA, isnull(@MPPFlags,0),@ProporcjaVat,@MaxVat,@nip,isnull(@czysp,0),@VAT,@nrFaktury,@Znacznik,@KontoFK,@Firma1,@Firma2,@Firma3,@Firma4, @BankFirma,@KontoFirma,isnull(@SWIFTFirma,''),@IDSystemBankowy,isnull(@Kontrahent1,''),isnull(@Kontrahent2,''),@Kontrahent3,@Kontrahent4,@BankKontrahent,@KontoKontrahent,@SWIFTKontrahent,isnull(@IDFKKontrahent,0),@Pochodzenie ,@IDTransakcji,@IdOperacji,@kwota,@waluta,@Szczegol1,@Szczegol2,@Szczegol3,@Szczegol4," + DaneUsera.Id.ToString() + ",getdate(),@status,isnull(@Notatki,''),@Slownik,@Termin) select @@identity as id";
                // Every parameter is declared once here and given a new Value for each row in the
                // insert loop. Any value not overwritten for a row keeps the previous row's value,
                // which is why the loop resets the payee fields first.
                myCommand.Parameters.Add(new SqlParameter("@Id_LORLARIA", SqlDbType.VarChar, 200, "Id_LORLARIA"));
                myCommand.Parameters.Add(new SqlParameter("@ProporcjaVat", SqlDbType.VarChar, 200, "ProporcjaVat"));
                myCommand.Parameters.Add(new SqlParameter("@MaxVat", SqlDbType.Money, 100, "MaxVat"));
                myCommand.Parameters.Add(new SqlParameter("@guidSP", SqlDbType.VarChar, 100, "guidSP"));
                myCommand.Parameters.Add(new SqlParameter("@nip", SqlDbType.VarChar, 100, "nip"));
                myCommand.Parameters.Add(new SqlParameter("@czysp", SqlDbType.VarChar, 100, "czysp"));
                myCommand.Parameters.Add(new SqlParameter("@VAT", SqlDbType.Money, 100, "VAT"));
                myCommand.Parameters.Add(new SqlParameter("@nrFaktury", SqlDbType.VarChar, 100, "nrFaktury"));
                myCommand.Parameters.Add(new SqlParameter("@Firma1", SqlDbType.VarChar, 100, "Firma1"));
                myCommand.Parameters.Add(new SqlParameter("@Firma2", SqlDbType.VarChar, 100, "Firma2"));
                myCommand.Parameters.Add(new SqlParameter("@Firma3", SqlDbType.VarChar, 100, "Firma3"));
                myCommand.Parameters.Add(new SqlParameter("@Firma4", SqlDbType.VarChar, 100, "Firma4"));
                myCommand.Parameters.Add(new SqlParameter("@KontoFK", SqlDbType.VarChar, 50, "KontoFK"));
                myCommand.Parameters.Add(new SqlParameter("@BankFirma", SqlDbType.VarChar, 50, "BankFirma"));
                myCommand.Parameters.Add(new SqlParameter("@KontoFirma", SqlDbType.VarChar, 50, "KontoFirma"));
                myCommand.Parameters.Add(new SqlParameter("@SWIFTFirma", SqlDbType.VarChar, 50, "SWIFTFirma"));
                myCommand.Parameters.Add(new SqlParameter("@Pochodzenie", SqlDbType.TinyInt, 1, "Pochodzenie"));
                myCommand.Parameters.Add(new SqlParameter("@IDSystemBankowy", SqlDbType.Int, 4, "IDSystemBankowy"));
                myCommand.Parameters.Add(new SqlParameter("@Kontrahent1", SqlDbType.VarChar, 100, "Kontrahent1"));
                myCommand.Parameters.Add(new SqlParameter("@Kontrahent2", SqlDbType.VarChar, 100, "Kontrahent2"));
                myCommand.Parameters.Add(new SqlParameter("@Kontrahent3", SqlDbType.VarChar, 100, "Kontrahent3"));
                myCommand.Parameters.Add(new SqlParameter("@Kontrahent4", SqlDbType.VarChar, 100, "Kontrahent4"));
                myCommand.Parameters.Add(new SqlParameter("@BankKontrahent", SqlDbType.VarChar, 50, "BankKontrahent"));
                myCommand.Parameters.Add(new SqlParameter("@KontoKontrahent", SqlDbType.VarChar, 50, "KontoKontrahent"));
                myCommand.Parameters.Add(new SqlParameter("@SWIFTKontrahent", SqlDbType.VarChar, 20, "SWIFTKontrahent"));
                myCommand.Parameters.Add(new SqlParameter("@IDFKKontrahent", SqlDbType.Int, 4, "IDFKKontrahent"));
                myCommand.Parameters.Add(new SqlParameter("@Znacznik", SqlDbType.Int, 4, "Znacznik"));
                myCommand.Parameters.Add(new SqlParameter("@IDTransakcji", SqlDbType.Int, 4, "IDTransakcji"));
                myCommand.Parameters.Add(new SqlParameter("@IdOperacji", SqlDbType.Int, 4, "IdOperacji"));
                // Money parameter carrying the settlement amount of the row, not the transaction's
                // total.
                myCommand.Parameters.Add(new SqlParameter("@kwota", SqlDbType.Money, 8, "kwota"));
                myCommand.Parameters.Add(new SqlParameter("@Waluta", SqlDbType.VarChar, 20, "Waluta"));
                myCommand.Parameters.Add(new SqlParameter("@Szczegol1", SqlDbType.VarChar, 100, "Szczegol1"));
                myCommand.Parameters.Add(new SqlParameter("@Szczegol2", SqlDbType.VarChar, 100, "Szczegol2"));
                myCommand.Parameters.Add(new SqlParameter("@Szczegol3", SqlDbType.VarChar, 100, "Szczegol3"));
                myCommand.Parameters.Add(new SqlParameter("@Szczegol4", SqlDbType.VarChar, 100, "Szczegol4"));
                myCommand.Parameters.Add(new SqlParameter("@Status", SqlDbType.Int, 4, "Status"));
                myCommand.Parameters.Add(new SqlParameter("@Notatki", SqlDbType.VarChar, 1000, "Notatki"));
                myCommand.Parameters.Add(new SqlParameter("@Slownik", SqlDbType.Char, 1, "Slownik"));
                myCommand.Parameters.Add(new SqlParameter("@Termin", SqlDbType.SmallDateTime, 4, "Termin"));
                myCommand.Parameters.Add(new SqlParameter("@MPPFlags", SqlDbType.VarChar, 1000, "MPPFlags"));
                myCommand.Connection = myConn;

                var myCommand2 = new SqlCommand();
                // Stamps Modyfikowal and DataModyfikacji, then rewrites Status by setting bit 1
                // and clearing bit 32. Traced: Status 32 gives (32 - 0 + 1) - 32 = 1, Status 33
                // gives (33 - 1 + 1) - 32 = 1, and Status 0 gives 1. The bit 32 that the insert
                // pass sets for a missing payee account is therefore removed once the row is
                // updated. Vat becomes 0 when the parameter is null.
                myCommand2.CommandText = "UPDATE tbl_Pozycje set BankFirma = @BankFirma,KontoFirma = @KontoFirma,SWIFTFirma = @SWIFTFirma,IDSystemBankowy = @IDSystemBankowy,IdOperacji = @IdOperacji,nip = @nip,vat = isnull(@vat,0),czysp = @czysp,ProporcjaVat = @ProporcjaVat,MaxVat = @MaxVat,nrFaktury = @nrFaktury,kwota = @kwota,Modyfikowal = " + DaneUsera.Id.ToString() + ",DataModyfikacji = getdate(),Status = (Status - (Status & 1) + 1)  - (Status & 32)  ,Notatki = @Notatki,Termin = @Termin" +
                  "  WHERE Id = @Id;";
                // Only the fields that an edited settlement can change are bound here. Payee
                // names, the payer company and the currency are not touched by the update.
                myCommand2.Parameters.Add(new SqlParameter("@ProporcjaVat", SqlDbType.VarChar, 200, "ProporcjaVat"));
                myCommand2.Parameters.Add(new SqlParameter("@MaxVat", SqlDbType.Money, 100, "MaxVat"));
                myCommand2.Parameters.Add(new SqlParameter("@nip", SqlDbType.VarChar, 100, "nip"));
                myCommand2.Parameters.Add(new SqlParameter("@czysp", SqlDbType.VarChar, 100, "czysp"));
                myCommand2.Parameters.Add(new SqlParameter("@VAT", SqlDbType.Money, 100, "VAT"));
                myCommand2.Parameters.Add(new SqlParameter("@nrFaktury", SqlDbType.VarChar, 100, "nrFaktury"));
                myCommand2.Parameters.Add(new SqlParameter("@guidsp", SqlDbType.VarChar, 100, "guidsp"));
                myCommand2.Parameters.Add(new SqlParameter("@BankFirma", SqlDbType.VarChar, 50, "BankFirma"));
                myCommand2.Parameters.Add(new SqlParameter("@KontoFirma", SqlDbType.VarChar, 50, "KontoFirma"));
                myCommand2.Parameters.Add(new SqlParameter("@SWIFTFirma", SqlDbType.VarChar, 50, "SWIFTFirma"));
                myCommand2.Parameters.Add(new SqlParameter("@Pochodzenie", SqlDbType.TinyInt, 1, "Pochodzenie"));
                myCommand2.Parameters.Add(new SqlParameter("@IDSystemBankowy", SqlDbType.Int, 4, "IDSystemBankowy"));
                myCommand2.Parameters.Add(new SqlParameter("@IdOperacji", SqlDbType.Int, 4, "IdOperacji"));
                myCommand2.Parameters.Add(new SqlParameter("@kwota", SqlDbType.Money, 8, "kwota"));
                myCommand2.Parameters.Add(new SqlParameter("@Termin", SqlDbType.SmallDateTime, 4, "Termin"));
                myCommand2.Parameters.Add(new SqlParameter("@Notatki", SqlDbType.VarChar, 1000, "Notatki"));
                myCommand2.Parameters.Add(new SqlParameter("@Id", SqlDbType.Int, 4, "Id"));
                myCommand2.Connection = myConn;

                var myCommand3 = new SqlCommand();
                myCommand3.CommandText = "UPDATE tbl_Pozycje set akt = 0,Usunal=" + DaneUsera.Id.ToString() + ", DataUsuniecia=getdate(),status = (status - (status & 2) + 2 ) WHERE Id = @Id;";
                myCommand3.Parameters.Add(new SqlParameter("@Id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Id", System.Data.DataRowVersion.Original, null));
                myCommand3.Connection = myConn;
                // Loads company data before the FirmaKonfig row with Id 1 is read on the next
                // line.
                ZaladujFirma();
                var temp = Ds.Tables["FirmaKonfig"].Select("Id = 1");
                // Picks only the rows added since the last AcceptChanges. Rows saved earlier are
                // in the Unchanged state and are skipped.
                var tem = Ds.Tables["Rozliczenia"].Select("", "", DataViewRowState.Added);

                if (tem.Length != 0)
                {
                    foreach (DataRow dw1 in tem)
                    {
                        // Cleared for each row so that bank, account and SWIFT found for the
                        // previous row cannot carry over when the lookup below finds nothing.
                        GBank = "";
                        GKonto = "";
                        GSWIFT = "";
                        // Only added rows marked FK "*" are inserted. The whole insert body sits
                        // inside this check, and added rows without the mark are left unsaved in
                        // this pass.
                        if (dw1["FK"].ToString() == "*")
                        {
                            // The command is reused across rows, so the payee fields and Status
                            // are reset before each insert. Status starts at 0 here and may become
                            // 32 further down.
                            myCommand.Parameters["@Kontrahent1"].Value = "";
                            myCommand.Parameters["@Kontrahent2"].Value = "";
                            myCommand.Parameters["@Kontrahent3"].Value = "";
                            myCommand.Parameters["@Kontrahent4"].Value = "";

                            myCommand.Parameters["@BankKontrahent"].Value = "Nieznany bank beneficjenta";
                            myCommand.Parameters["@KontoKontrahent"].Value = "";
                            myCommand.Parameters["@SWIFTKontrahent"].Value = "";
                            myCommand.Parameters["@Status"].Value = 0;

                        if (dw1["FK"].ToString() == "*")
                        {
                            if (temp.Length != 0)
                            {

                                // The company name from Aktywacja.KluczFirma is split across
                                // Firma1 and Firma2 at 34 characters. For example, a 40-character
                                // name puts the first 34 characters in Firma1 and the last 6 in
                                // Firma2. A name of exactly 34 characters takes the else branch
                                // and leaves Firma2 empty.
                                myCommand.Parameters["@Firma1"].Value = Aktywacja.KluczFirma;
                                if (Aktywacja.KluczFirma.Length > 34)
                                {
                                    myCommand.Parameters["@Firma1"].Value = Aktywacja.KluczFirma.Substring(0, 34);
                                    myCommand.Parameters["@Firma2"].Value = Aktywacja.KluczFirma.Substring(34);
                                }
                                else
                                    myCommand.Parameters["@Firma2"].Value = "";

                                // City and street come from the first FirmaKonfig row with Id 1.
                                // Without that row, only the name is filled.
                                myCommand.Parameters["@Firma3"].Value = temp[0]["Miasto"].ToString();
                                myCommand.Parameters["@Firma4"].Value = temp[0]["Ulica"].ToString();
                            }
                            else
                            {
                                myCommand.Parameters["@Firma1"].Value = Aktywacja.KluczFirma;
                                myCommand.Parameters["@Firma2"].Value = "";
                                myCommand.Parameters["@Firma3"].Value = "";
                                myCommand.Parameters["@Firma4"].Value = "";

                            }

                        // The company account is looked up by the row's Konto value. With no
                        // match, bank and account are sent as empty strings, yet IDSystemBankowy
                        // still receives Konto below.
                        var dr1 = Ds.Tables["DostepneKontaBankoweFirmy"].Select("id =" + dw1["Konto"].ToString());
                        if (dr1.Length != 0)
                        {
                            myCommand.Parameters["@BankFirma"].Value = dr1[0]["bank"];
                            myCommand.Parameters["@KontoFirma"].Value = dr1[0]["Konto"];
                            myCommand.Parameters["@SWIFTFirma"].Value = "";
                        }
                        else
                        {
                            myCommand.Parameters["@BankFirma"].Value = "";
                            myCommand.Parameters["@KontoFirma"].Value = "";
                            myCommand.Parameters["@SWIFTFirma"].Value = "";

                        }

                        myCommand.Parameters["@IDSystemBankowy"].Value = dw1["Konto"];

                        // Each settlement belongs to one transaction found through idt, and most
                        // values below are read from its first match. If no transaction matches,
                        // dd[0] throws and the outer catch ends the save.
                        var dd = Ds.Tables["Transakcje"].Select("id = " + dw1["idt"].ToString());
                        myCommand.Parameters["@KontoFK"].Value = Convert.ToString(dd[0]["NrKonta"]);

                        // SubTyp picks the dictionary the payee is read from in the switch below.
                        // It also becomes the Slownik value, or "N" when it is empty.
                        var tre = dd[0]["SubTyp"].ToString();

                        var sq = "";

                        myCommand.Parameters["@BankKontrahent"].Value = "Nieznany bank beneficjenta";
                        myCommand.Parameters["@KontoKontrahent"].Value = "";
                        myCommand.Parameters["@SWIFTKontrahent"].Value = "";

                        // Finds the payee's bank and SWIFT by the transaction's RachunekKH in the
                        // FK database. Accounts whose name starts with '#' and empty account
                        // numbers are excluded. Single quotes in the number are doubled before it
                        // is placed in the string. Only the first returned row is used.
                        sq = "select a.Id, a.BankName as Symbol, a.AccountNo as Numer, a.Swift_BIC as SWIFT from sscommon.staccounts a inner join SSCommon.STContractors c on a.BankingInfosGuid=c.BankingInfoGuid \tinner join " + wys + "fk_kontrahenci_tmp k on k.Id=c.Id where\tsubstring(a.AccountName,1,1) <> '#' and a.accountno <> '' and a.accountno = '" + dd[0]["RachunekKH"]?.ToString().Replace("'", "''") + "'";

                        var pb1 = WelvaNex.DajTabele(sq, "RachunkiKH", WelvaNex.BazaFKCnnStr);

                        // The payee account always comes from the transaction, even when the
                        // lookup returns no rows. In that case only bank and SWIFT stay empty.
                        GKonto = dd[0]["RachunekKH"].ToString();

                        if (pb1.Rows.Count > 0) 
                        {
                        
                            GBank = pb1.Rows[0]["Symbol"].ToString();
                            GSWIFT = pb1.Rows[0]["SWIFT"].ToString();
                        }

                        myCommand.Parameters["@BankKontrahent"].Value = GBank;
                        myCommand.Parameters["@KontoKontrahent"].Value = GKonto;
                        myCommand.Parameters["@SWIFTKontrahent"].Value = GSWIFT;
 
                        // Only "K", "P" and "U" fill the payee's name and address. For any other
                        // SubTyp, the names stay empty from the reset above and the bank data
                        // comes from the FK lookup alone.
                        switch (tre)
                        {
                            case "K":
                                try
                                {
                                    if (Ds.Tables["KontrahenciSzczegol"] != null)
                                    {
                                        Ds.Tables["KontrahenciSzczegol"].Rows.Clear();
                                    }

                                    int typAdresu = 2;
                                    // A load failure is reported and the payee stays empty. If
                                    // the table was never created, the Select below throws and
                                    // the outer catch ends the save.
                                    ZaladujKontrahentaPoId(ref Ds, Convert.ToInt64(dd[0]["IdSlownika"]), typAdresu);
                                }
                                catch
                                { MessageBox.Show("Podczas pobierania listy kontrahentów wystąpiły błędy!"); }
                                // The first loaded row is used. An empty table leaves all four
                                // payee lines empty, while bank and account keep the lookup
                                // values.
                                var dr = Ds.Tables["KontrahenciSzczegol"].Select();
                                if (dr.Length != 0)
                                {
                                    // Payee names longer than 34 characters spill into
                                    // Kontrahent2. A 50-character name gives 34 characters in
                                    // Kontrahent1 and 16 in Kontrahent2.
                                    if (dr[0]["Nazwa"].ToString().Length > 34)
                                    {
                                        myCommand.Parameters["@Kontrahent1"].Value = dr[0]["Nazwa"].ToString().Substring(0, 34);
                                        myCommand.Parameters["@Kontrahent2"].Value = dr[0]["Nazwa"].ToString().Substring(34);
                                    }
                                    else
                                    {
                                        myCommand.Parameters["@Kontrahent1"].Value = dr[0]["Nazwa"].ToString();
                                        myCommand.Parameters["@Kontrahent2"].Value = "";
                                    }
                                    // Kontrahent4 holds the postcode and city, and Kontrahent3
                                    // holds the street and house number. The parts are separated
                                    // by two spaces, and " m. " plus the flat number is added only
                                    // when a flat number is present.
                                    myCommand.Parameters["@Kontrahent4"].Value = dr[0]["kodPocztowy"].ToString() + "  " + dr[0]["Miasto"].ToString();
                                    if (dr[0]["nrMieszkania"].ToString().Trim() != "")
                                        myCommand.Parameters["@Kontrahent3"].Value = dr[0]["ulica"].ToString() + "  " + dr[0]["nrDomu"].ToString() + " m. " + dr[0]["nrMieszkania"].ToString();
                                    else
                                        myCommand.Parameters["@Kontrahent3"].Value = dr[0]["ulica"].ToString() + "  " + dr[0]["nrDomu"].ToString();
                                    // For contractors, the bank and account stay those found in
                                    // the FK database, not any value from the dictionary row.
                                    myCommand.Parameters["@BankKontrahent"].Value = GBank;
                                    myCommand.Parameters["@KontoKontrahent"].Value = GKonto;
                                    myCommand.Parameters["@SWIFTKontrahent"].Value = GSWIFT;
                                }
                                else
                                {
                                    myCommand.Parameters["@Kontrahent1"].Value = "";
                                    myCommand.Parameters["@Kontrahent2"].Value = "";
                                    myCommand.Parameters["@Kontrahent3"].Value = "";
                                    myCommand.Parameters["@Kontrahent4"].Value = "";
                                }
                                break;
                            case "P":
                                try
                                {
                                    if (Ds.Tables["PracownicySzczegol"] != null)
                                    {
                                        Ds.Tables["PracownicySzczegol"].Rows.Clear();
                                    }
                                    ZaladujPracownikaPoId(ref Ds, Convert.ToInt64(dd[0]["IdSlownika"]));
                                }
                                catch
                                { MessageBox.Show("Podczas pobierania listy pracowników wystąpiły błędy!"); }
                                // Unlike the contractor case, an employee's bank and account come
                                // from the dictionary row and replace the FK lookup values. SWIFT
                                // is cleared.
                                dr = Ds.Tables["PracownicySzczegol"].Select();
                                if (dr.Length != 0)
                                {
                                    // Surname first, then first name, joined by a single space,
                                    // and split at 34 characters like the contractor name.
                                    string wp = dr[0]["Nazwisko"].ToString() + " " + dr[0]["imie"].ToString();
                                    if (wp.Length > 34)
                                    {
                                        myCommand.Parameters["@Kontrahent1"].Value = wp.Substring(0, 34);
                                        myCommand.Parameters["@Kontrahent2"].Value = wp.Substring(34);
                                    }
                                    else
                                    {
                                        myCommand.Parameters["@Kontrahent1"].Value = wp;
                                        myCommand.Parameters["@Kontrahent2"].Value = "";
                                    }
                                    myCommand.Parameters["@Kontrahent4"].Value = dr[0]["kodPocztowy"].ToString() + "  " + dr[0]["Miasto"].ToString();
                                    if (dr[0]["nrMieszkania"].ToString().Trim() != "")
                                    {
                                        myCommand.Parameters["@Kontrahent3"].Value = dr[0]["ulica"].ToString() + "  " + dr[0]["nrDomu"].ToString() + " m. " + dr[0]["nrMieszkania"].ToString();
                                    }
                                    else
                                    {
                                        myCommand.Parameters["@Kontrahent3"].Value = dr[0]["ulica"].ToString() + "  " + dr[0]["nrDomu"].ToString();
                                    }
                                    myCommand.Parameters["@BankKontrahent"].Value = dr[0]["Bank"].ToString();
                                    myCommand.Parameters["@KontoKontrahent"].Value = dr[0]["Konto"].ToString();
                                    myCommand.Parameters["@SWIFTKontrahent"].Value = "";
                                }
                                else
                                {
                                    myCommand.Parameters["@Kontrahent1"].Value = "";
                                    myCommand.Parameters["@Kontrahent2"].Value = "";
                                    myCommand.Parameters["@Kontrahent3"].Value = "";
                                    myCommand.Parameters["@Kontrahent4"].Value = "";
                                }
                                break;
                            case "U":
                                try
                                {
                                    if (Ds.Tables["UrzedySzczegol"] != null)
                                    {
                                        Ds.Tables["UrzedySzczegol"].Rows.Clear();
                                    }
                                    ZaladujUrzedyPoId(ref Ds, Convert.ToInt64(dd[0]["IdSlownika"]));
                                }
                                catch
                                { MessageBox.Show("Podczas pobierania listy urzędów wystąpiły błędy!"); }
                                // Payees of type "U" also take bank and account from their
                                // dictionary row. Their street line never includes a flat number.
                                dr = Ds.Tables["UrzedySzczegol"].Select();
                                if (dr.Length != 0)
                                {
                                    if (dr[0]["Nazwa"].ToString().Length > 34)
                                    {
                                        myCommand.Parameters["@Kontrahent1"].Value = dr[0]["Nazwa"].ToString().Substring(0, 34);
                                        myCommand.Parameters["@Kontrahent2"].Value = dr[0]["Nazwa"].ToString().Substring(34);
                                    }
                                    else
                                    {
                                        myCommand.Parameters["@Kontrahent1"].Value = dr[0]["Nazwa"].ToString();
                                        myCommand.Parameters["@Kontrahent2"].Value = "";
                                    }
                                    myCommand.Parameters["@Kontrahent4"].Value = dr[0]["kodPocztowy"].ToString() + "  " + dr[0]["Miasto"].ToString();
                                    myCommand.Parameters["@Kontrahent3"].Value = dr[0]["ulica"].ToString() + "  " + dr[0]["nrDomu"].ToString();
                                    myCommand.Parameters["@BankKontrahent"].Value = dr[0]["Bank"].ToString();
                                    myCommand.Parameters["@KontoKontrahent"].Value = dr[0]["Konto"].ToString();
                                    myCommand.Parameters["@SWIFTKontrahent"].Value = "";
                                }
                                else
                                {
                                    myCommand.Parameters["@Kontrahent1"].Value = "";
                                    myCommand.Parameters["@Kontrahent2"].Value = "";
                                    myCommand.Parameters["@Kontrahent3"].Value = "";
                                    myCommand.Parameters["@Kontrahent4"].Value = "";
                                }
                                break;
                            default: break;
                        }
                        // IdSlownika links the position to its dictionary entry. A DBNull value is
                        // stored as 0 through the isnull in the INSERT.
                        myCommand.Parameters["@IDFKKontrahent"].Value = dd[0]["IdSlownika"];
                        myCommand.Parameters["@IdOperacji"].Value = dw1["Operacje"];
                        myCommand.Parameters["@IdTransakcji"].Value = dw1["Idt"];
                        myCommand.Parameters["@Kwota"].Value = dw1["kwota"];
                        // The currency text "zł" is stored as "PLN". Any other value is passed
                        // through unchanged.
                        if (dd[0]["Waluta"].ToString() == "zł")
                        {
                            myCommand.Parameters["@Waluta"].Value = "PLN";
                        }
                        else
                        {
                            myCommand.Parameters["@Waluta"].Value = dd[0]["Waluta"];
                        }
                        // ProporcjaVAT p is turned into p / (1 + p), and MaxVat is Kwota times
                        // that share, rounded to 2 places. For example, p = 0.08 gives 0.08 / 1.08
                        // ≈ 0.0741, and a Kwota of 1080 gives a MaxVat of 80.00. A DBNull or
                        // unparsable value reads as 0 and falls back to the constant.
                        double proporcja = 0;   double maxvat = 0;
                        if (dd[0]["ProporcjaVAT"] != null)
                        {
                        double.TryParse(dd[0]["ProporcjaVAT"].ToString(), out proporcja);
                        proporcja = proporcja / (1 + proporcja);
                        if (proporcja == 0) proporcja = 0.1869918699186992;
                        }
                        else
                        {
                            proporcja = 0.1869918699186992;
                        }
                        // The base for MaxVat is the transaction's Kwota, not the settlement
                        // amount. An unparsable Kwota leaves MaxVat at 0.
                        if (dd[0]["Kwota"] != null)
                        {
                            double.TryParse(dd[0]["Kwota"].ToString(), out maxvat);
                            maxvat = Math.Round(maxvat * proporcja, 2);                      
                        }
                        myCommand.Parameters["@ProporcjaVAT"].Value = proporcja;
                        myCommand.Parameters["@MaxVat"].Value = maxvat;
                        // The saved row's own table decides, not the grid's selection. For a
                        // top-level row, the split-payment decision follows the transaction's
                        // czySP. For a settlement row (a child of its transaction), it follows the
                        // settlement's own czysp. VAT is non-zero only in the true case and is
                        // rounded to 2 places there.
                        if (dw1.Table.ParentRelations.Count == 0)
                        {
                                // Defaults are set first so that a czySP value that is neither
                                // "True" nor "False", such as DBNull read as empty text, still
                                // saves with VAT 0.
                                myCommand.Parameters["@guidSP"].Value = "F9870E8E-1228-4D7E-96F4-81A918527EF7";
                                myCommand.Parameters["@nip"].Value = dd[0]["nip"];
                                myCommand.Parameters["@czysp"].Value = dw1["czysp"];
                                myCommand.Parameters["@VAT"].Value = 0;
                                myCommand.Parameters["@nrFaktury"].Value = dd[0]["NrDokum"] != null ? dd[0]["NrDokum"].ToString() : "";
                                // This compares the exact text "True", while the settlement branch
                                // below compares in lower case.
                                if (dd[0]["czySP"]?.ToString() == "True")
                            {
                                    myCommand.Parameters["@guidSP"].Value = Guid.NewGuid().ToString();
                                    myCommand.Parameters["@nip"].Value = dd[0]["nip"];
                                    myCommand.Parameters["@czysp"].Value = dw1["czysp"];
                                    myCommand.Parameters["@VAT"].Value = Math.Round(Convert.ToDouble(dw1["VAT"]), 2);
                                    myCommand.Parameters["@nrFaktury"].Value = dd[0]["NrDokum"] != null ? dd[0]["NrDokum"].ToString() : "";
                                }
                                if (dd[0]["czySP"]?.ToString() == "False")
                                {
                                    myCommand.Parameters["@guidSP"].Value = "F9870E8E-1228-4D7E-96F4-81A918527EF7";
                                    myCommand.Parameters["@nip"].Value = dd[0]["nip"];
                                    myCommand.Parameters["@czysp"].Value = dw1["czysp"];
                                    myCommand.Parameters["@VAT"].Value = 0;
                                    myCommand.Parameters["@nrFaktury"].Value = dd[0]["NrDokum"] != null ? dd[0]["NrDokum"].ToString() : "";
                                }
                            }
                        else
                        {
                                myCommand.Parameters["@guidSP"].Value = "F9870E8E-1228-4D7E-96F4-81A918527EF7";
                                myCommand.Parameters["@nip"].Value = dd[0]["nip"];
                                myCommand.Parameters["@czysp"].Value = dw1["czysp"];
                                myCommand.Parameters["@VAT"].Value = 0;
                                myCommand.Parameters["@nrFaktury"].Value = dd[0]["NrDokum"] != null ? dd[0]["NrDokum"].ToString() : "";
                                if (dw1["czysp"].ToString().ToLower() == "true")
                                {
                                    myCommand.Parameters["@guidSP"].Value = Guid.NewGuid().ToString();
                                    myCommand.Parameters["@nip"].Value = dd[0]["nip"];
                                    myCommand.Parameters["@czysp"].Value = dw1["czysp"];
                                    myCommand.Parameters["@VAT"].Value = Math.Round(Convert.ToDouble(dw1["VAT"]), 2);
                                    myCommand.Parameters["@nrFaktury"].Value = dd[0]["NrDokum"] != null ? dd[0]["NrDokum"].ToString() : "";

                                }
                                if (dw1["czysp"].ToString().ToLower() == "false")
                                {
                                    myCommand.Parameters["@guidSP"].Value = "F9870E8E-1228-4D7E-96F4-81A918527EF7";
                                    myCommand.Parameters["@nip"].Value = dd[0]["nip"];
                                    myCommand.Parameters["@czysp"].Value = dw1["czysp"];
                                    myCommand.Parameters["@VAT"].Value = 0;
                                    myCommand.Parameters["@nrFaktury"].Value = dd[0]["NrDokum"] != null ? dd[0]["NrDokum"].ToString() : "";
                                }
                        }
                        // The document number goes into both nrFaktury and Szczegol1. The other
                        // detail lines and the notes are sent empty.
                        myCommand.Parameters["@Szczegol1"].Value = dd[0]["NrDokum"];
                        myCommand.Parameters["@Szczegol2"].Value = "";
                        myCommand.Parameters["@Szczegol3"].Value = "";
                        myCommand.Parameters["@Szczegol4"].Value = "";
                        myCommand.Parameters["@Notatki"].Value = "";
                        // An empty payee bank is replaced by the fixed label. An empty payee
                        // account sets Status to 32, and the UPDATE pass later clears that bit.
                        if (myCommand.Parameters["@BankKontrahent"].Value.ToString() == "") myCommand.Parameters["@BankKontrahent"].Value = "Nieznany bank beneficjenta";
                        if (myCommand.Parameters["@KontoKontrahent"].Value.ToString() == "") myCommand.Parameters["@Status"].Value = 32;
                        if (dd[0]["SubTyp"].ToString() == "") myCommand.Parameters["@Slownik"].Value = "N";
                        else myCommand.Parameters["@Slownik"].Value = dd[0]["SubTyp"];

                        // The row's Data becomes the payment due date in Termin.
                        myCommand.Parameters["@Termin"].Value = dw1["Data"];
                        myCommand.Parameters["@Znacznik"].Value = dd[0]["Znacznik"];
                        myCommand.Parameters["@MPPFlags"].Value = dd[0]["MPPFlags"];
                        // The transaction's idreferencjieod goes into Id_LORLARIA.
                        myCommand.Parameters["@Id_LORLARIA"].Value = dd[0]["idreferencjieod"];

                        // Transactions whose source is LORLARIA get origin 4. All others get 0.
                        if (dd[0]?["Zrodlo"]?.ToString() == "LORLARIA")
                        {
                            myCommand.Parameters["@Pochodzenie"].Value = 4; //LORLARIA
                        }
                        else
                        {
                            myCommand.Parameters["@Pochodzenie"].Value = 0;
                        }

                        // Writes the database Id back into the settlement row, so later code and
                        // the grid see the saved key. AcceptChanges then moves the row from Added
                        // to Unchanged. Because of this, the ModifiedCurrent pass below skips it
                        // and a later save does not insert it again.
                        dw1["id"] = Convert.ToInt32(myCommand.ExecuteScalar());
                        // Passes the new Id as text once the insert has succeeded.
                        WelvaNex.sp_PrivateUserModyficationsPaymentAdded(dw1["id"]?.ToString());

                        dw1.AcceptChanges();
                        
                        }
                    }
                }
                }
                // Second pass: only rows edited after their last AcceptChanges are sent. Rows
                // inserted just above are excluded because they were already accepted.
                tem = Ds.Tables["Rozliczenia"].Select("", "", DataViewRowState.ModifiedCurrent);
                if (tem.Length != 0)
                {
                    foreach (DataRow dw1 in tem)
                    {
                            var dd = Ds.Tables["Transakcje"].Select("id = " + dw1["idt"].ToString());
                            // Only settlements with an empty FK are updated. Edited rows still
                            // marked "*" are left to the settlement pass below.
                            if (dw1["FK"].ToString() == "")
                            {
                                // MaxVat is recalculated with the same p / (1 + p) rule and
                                // fallback as in the insert pass.
                                double proporcja = 0;
                                double maxvat = 0;
                                if (dd[0]["ProporcjaVAT"] != null)
                                {
                                    double.TryParse(dd[0]["ProporcjaVAT"].ToString(), out proporcja);
                                    proporcja = proporcja / (1 + proporcja);
                                    if (proporcja == 0) proporcja = 0.1869918699186992;
                                }
                                else
                                {
                                    proporcja = 0.1869918699186992;
                                }
                                if (dd[0]["Kwota"] != null)
                                {
                                    double.TryParse(dd[0]["Kwota"].ToString(), out maxvat);
                                    maxvat = Math.Round(maxvat * proporcja, 2);
                                }
                                myCommand2.Parameters["@ProporcjaVAT"].Value = proporcja;
                                myCommand2.Parameters["@MaxVat"].Value = maxvat;
                            myCommand2.Parameters["@nip"].Value = dw1["nip"];
                            // A DBNull Vat is turned into 0 in the row itself before being sent.
                            // The row therefore keeps 0 after AcceptChanges.
                            if (dw1["Vat"] == DBNull.Value)
                            {
                                dw1["Vat"] = 0;
                            }
                            myCommand2.Parameters["@Vat"].Value = Convert.ToDouble(dw1["Vat"] ?? "0");
                            myCommand2.Parameters["@CzySP"].Value = dw1["CzySP"];
                            myCommand2.Parameters["@nrFaktury"].Value = dw1["NrDokum"] != null ? dw1["NrDokum"].ToString() : "";
                                if (dw1["czySP"]?.ToString().ToLower() == "true")
                                {
                                    myCommand2.Parameters["@guidSP"].Value = Guid.NewGuid().ToString();
                            }
                                if (dw1["czySP"]?.ToString().ToLower() == "false")
                                {
                                    myCommand2.Parameters["@guidSP"].Value = "F9870E8E-1228-4D7E-96F4-81A918527EF7";
                                }

                                // The company account is looked up again by Konto, so changing the
                                // chosen account on an edited row updates the bank and account
                                // number.
                                var dr1 = Ds.Tables["DostepneKontaBankoweFirmy"].Select("id =" + dw1["Konto"].ToString());
                                if (dr1.Length != 0)
                                {
                                    myCommand2.Parameters["@BankFirma"].Value = dr1[0]["bank"];
                                    myCommand2.Parameters["@KontoFirma"].Value = dr1[0]["Konto"];
                                    myCommand2.Parameters["@SWIFTFirma"].Value = "";
                                }
                                else
                                {
                                    myCommand2.Parameters["@BankFirma"].Value = "";
                                    myCommand2.Parameters["@KontoFirma"].Value = "";
                                    myCommand2.Parameters["@SWIFTFirma"].Value = "";

                                }

                                myCommand2.Parameters["@IDSystemBankowy"].Value = dw1["Konto"];



                                myCommand2.Parameters["@IdOperacji"].Value = dw1["Operacje"];
                                myCommand2.Parameters["@Kwota"].Value = dw1["kwota"];
                                myCommand2.Parameters["@Termin"].Value = dw1["Data"];
                                myCommand2.Parameters["@Notatki"].Value = "";

                                // The row's own Id, assigned by the insert pass, selects the
                                // database row to change.
                                myCommand2.Parameters["@Id"].Value = dw1["Id"];

                            if (dd[0]?["Zrodlo"]?.ToString() == "LORLARIA")
                            {
                                myCommand2.Parameters["@Pochodzenie"].Value = 4; //LORLARIA
                            }
                            else
                            {
                                myCommand2.Parameters["@Pochodzenie"].Value = 0;
                            }

                                myCommand2.ExecuteNonQuery();

                                // Accepting the row keeps the same edit from being sent again on
                                // the next save.
                                dw1.AcceptChanges();
                            }
                    }
                }
                // Third pass: this runs only after both save passes, because the insert pass
                // relies on the "*" mark that is cleared here. Every row still marked is settled,
                // whether it was inserted now or not.
                tem = Ds.Tables["Rozliczenia"].Select("FK='*'");
                if (tem.Length != 0)
                {
                    foreach (DataRow dw1 in tem)
                    {
                        var p1 = dw1["kwota"];
                        // The settled amount is subtracted from the parent's remaining balance
                        // through relation REL_P_K. For example, a Pozostalo of 500 with a kwota
                        // of 120 leaves 380.
                        var dp = dw1.GetParentRow("REL_P_K");
                        dp["Pozostalo"] = Convert.ToDouble(dp["Pozostalo"]) - Convert.ToDouble(dw1["kwota"]);
                        dw1["FK"] = "";
                        // Both rows are accepted, so the lower balance and the cleared mark do not
                        // show up as pending edits. Any other pending change on the parent row is
                        // accepted along with them.
                        dw1.AcceptChanges();
                        dp.AcceptChanges();
                    }
                }
                // The commands and the connection are released here only after all three passes
                // have succeeded.
                myCommand.Dispose();
                myCommand2.Dispose();
                myCommand3.Dispose();
                myConn.Close();
                myConn.Dispose();
                // Reaching this line is the only way the method returns true.
                zwrot = true;
            }
            catch (Exception ex)
            {
                // The cursor is reset before the message box so that the wait cursor is not shown
                // while the user reads the error. The method then returns false.
                KursorX.ZerujKursor(this);
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // This runs on both paths. The reset is repeated after the catch block, and the
                // cursor object is dropped.
                KursorX.ZerujKursor(this);
                KursorX = null;
            }
            return zwrot;
        }
    }

}
