/*
 * Saves payment items (Pozycje) entered on the form to tbl_Pozycje in SQL Server. The string
 * overload copies the edit controls into a row of the Ds table "Pozycje". That row is either a new
 * one with the placeholder Id -1 or the existing row with the given Id. It also looks up the
 * sender account's mapping Id and then calls the ref overload. That overload sends every pending
 * change of the table through one SqlDataAdapter with INSERT, UPDATE and soft-delete commands, and
 * passes the highest Id back. The last two methods fill the company edit fields from the
 * activation key and the FirmaKonfig row.
 */
namespace TalveTec
{
    using Janus.Windows.GridEX;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Net.Http;
    using System.Windows.Forms;

    public partial class frm_Przelewy : Form
    {

        /// <summary>
        /// Writes every pending change of Ds.Tables["Pozycje"] to the database, not just the row
        /// the form is editing, and puts the highest Id found in tbl_Pozycje afterwards into
        /// i_MaxId. Returns true only if the whole sequence ran without an exception; otherwise the
        /// message is shown and false is returned, with i_MaxId left as passed in.
        /// </summary>
        private bool ZapisPozycje(ref long i_MaxId)
        {
            // Starts as false and is set to true only as the last step of the inner try, so any
            // exception before that point leads to a false result.
            bool wynik = false;
            try
            {
                try
                {
                    // sSqlPozycje serves only as the adapter's select command here; this method
                    // never fills from it, only calls Update.
                    SqlDataAdapter adapter = new SqlDataAdapter(sSqlPozycje, WelvaNex.CurrCnnStr);
                    SqlConnection selectConnection = new SqlConnection(WelvaNex.CurrCnnStr);
                    // The connection is opened explicitly so that the three adapter commands and
                    // the max(id) query below all run on this same open connection.
                    selectConnection.Open();
                    SqlCommand command = new SqlCommand();
                    // Utworzyl gets the current user's Id spliced into the SQL text. Status is not
                    // taken from the row: it comes from dbo.fn_ZatwierdzeniePrzelewu for this user
                    // and the row's IDSystemBankowy. A null @SWIFTFirma or @Notatki is stored as
                    // an empty string, and a null @IDFKKontrahent is stored as 0.
                    command.CommandText = "INSERT INTO tbl_Pozycje (ProporcjaVAt,MaxVat,czySP,VAT,NIP,Znacznik,KontoFK,Firma1,Firma2,Firma3,Firma4, BankFirma,KontoFirma,SWIFTFirma,IDSystemBankowy,Kontrahent1,Kontrahent2,Kontrahent3,Kontrahent4,BankKontrahent,KontoKontrahent,SWIFTKontrahent,IDFKKontrahent,Pochodzenie,IDTransakcji,IdOperacji,kwota,waluta,Szczegol1,Szczegol2,Szczegol3,Szczegol4,Utworzyl,DataUtworzenia,Status,Notatki,Slownik,Termin,KosztPrzelewu) VALUES (@ProporcjaVat,@MaxVat,@czySP,@VAT,@NIP,@Znacznik,@KontoFK,@Firma1,@Firma2,@Firma3,@Firma4, @BankFirma,@KontoFirma,isnull(@SWIFTFirma,''),@IDSystemBankowy,@Kontrahent1,@Kontrahent2,@Kontrahent3,@Kontrahent4,@BankKontrahent,@KontoKontrahent,@SWIFTKontrahent,isnull(@IDFKKontrahent,0),@Pochodzenie,@IDTransakcji,@IdOperacji,@kwota,@waluta,@Szczegol1,@Szczegol2,@Szczegol3,@Szczegol4," + DaneUsera.Id.ToString() + ",getdate() , dbo.fn_ZatwierdzeniePrzelewu(" + DaneUsera.Id.ToString() + ",@IDSystemBankowy) ,isnull(@Notatki,''),@Slownik,@Termin,@KosztPrzelewu)";
                    // Each parameter's last argument is the DataColumn name. The adapter copies
                    // the current value of that column from each Added row into the parameter when
                    // it runs the INSERT.
                    command.Parameters.Add(new SqlParameter("@ProporcjaVat", SqlDbType.VarChar, 200, "ProporcjaVat"));
                    command.Parameters.Add(new SqlParameter("@MaxVat", SqlDbType.Money, 100, "MaxVat"));
                    command.Parameters.Add(new SqlParameter("@CzySP", SqlDbType.VarChar, 100, "CzySP"));
                    command.Parameters.Add(new SqlParameter("@VAT", SqlDbType.Money, 100, "VAT"));
                    command.Parameters.Add(new SqlParameter("@NIP", SqlDbType.VarChar, 100, "NIP"));
                    command.Parameters.Add(new SqlParameter("@Firma1", SqlDbType.VarChar, 100, "Firma1"));
                    command.Parameters.Add(new SqlParameter("@Firma2", SqlDbType.VarChar, 100, "Firma2"));
                    command.Parameters.Add(new SqlParameter("@Firma3", SqlDbType.VarChar, 100, "Firma3"));
                    command.Parameters.Add(new SqlParameter("@Firma4", SqlDbType.VarChar, 100, "Firma4"));
                    command.Parameters.Add(new SqlParameter("@KontoFK", SqlDbType.VarChar, 50, "KontoFK"));
                    command.Parameters.Add(new SqlParameter("@BankFirma", SqlDbType.VarChar, 50, "BankFirma"));
                    command.Parameters.Add(new SqlParameter("@KontoFirma", SqlDbType.VarChar, 50, "KontoFirma"));
                    command.Parameters.Add(new SqlParameter("@SWIFTFirma", SqlDbType.VarChar, 50, "SWIFTFirma"));
                    command.Parameters.Add(new SqlParameter("@IDSystemBankowy", SqlDbType.Int, 4, "IDSystemBankowy"));
                    command.Parameters.Add(new SqlParameter("@Kontrahent1", SqlDbType.VarChar, 100, "Kontrahent1"));
                    command.Parameters.Add(new SqlParameter("@Kontrahent2", SqlDbType.VarChar, 100, "Kontrahent2"));
                    command.Parameters.Add(new SqlParameter("@Kontrahent3", SqlDbType.VarChar, 100, "Kontrahent3"));
                    command.Parameters.Add(new SqlParameter("@Kontrahent4", SqlDbType.VarChar, 100, "Kontrahent4"));
                    command.Parameters.Add(new SqlParameter("@BankKontrahent", SqlDbType.VarChar, 50, "BankKontrahent"));
                    command.Parameters.Add(new SqlParameter("@KontoKontrahent", SqlDbType.VarChar, 50, "KontoKontrahent"));
                    command.Parameters.Add(new SqlParameter("@SWIFTKontrahent", SqlDbType.VarChar, 20, "SWIFTKontrahent"));
                    command.Parameters.Add(new SqlParameter("@IDFKKontrahent", SqlDbType.Int, 4, "IDFKKontrahent"));
                    command.Parameters.Add(new SqlParameter("@IDTransakcji", SqlDbType.Int, 4, "IDTransakcji"));
                    command.Parameters.Add(new SqlParameter("@Pochodzenie", SqlDbType.Int, 4, "Pochodzenie"));
                    command.Parameters.Add(new SqlParameter("@IdOperacji", SqlDbType.Int, 4, "IdOperacji"));
                    command.Parameters.Add(new SqlParameter("@Znacznik", SqlDbType.Int, 4, "Znacznik"));
                    command.Parameters.Add(new SqlParameter("@kwota", SqlDbType.Money, 8, "kwota"));
                    command.Parameters.Add(new SqlParameter("@Waluta", SqlDbType.VarChar, 20, "Waluta"));
                    command.Parameters.Add(new SqlParameter("@Szczegol1", SqlDbType.VarChar, 100, "Szczegol1"));
                    command.Parameters.Add(new SqlParameter("@Szczegol2", SqlDbType.VarChar, 100, "Szczegol2"));
                    command.Parameters.Add(new SqlParameter("@Szczegol3", SqlDbType.VarChar, 100, "Szczegol3"));
                    command.Parameters.Add(new SqlParameter("@Szczegol4", SqlDbType.VarChar, 100, "Szczegol4"));
                    command.Parameters.Add(new SqlParameter("@Notatki", SqlDbType.VarChar, 1000, "Notatki"));
                    command.Parameters.Add(new SqlParameter("@Slownik", SqlDbType.Char, 1, "Slownik"));
                    command.Parameters.Add(new SqlParameter("@Termin", SqlDbType.SmallDateTime, 4, "Termin"));
                    command.Parameters.Add(new SqlParameter("@KosztPrzelewu", SqlDbType.VarChar, 100, "KosztPrzelewu"));
                    command.Connection = selectConnection;
                    // Update uses this command for each row whose RowState is Added, such as the
                    // row with Id -1 created by the string overload.
                    adapter.InsertCommand = command;
                    SqlCommand command2 = new SqlCommand();
                    // The Status expression sets bit 1, clears bits 32 and 256, and then adds the
                    // result of fn_ZatwierdzeniePrzelewu. For example, Status 33 gives 33 - 1 + 1
                    // = 33, then 33 - 32 = 1, then 1 - 0 = 1, plus the function result.
                    // Modyfikowal and DataModyfikacji record the user and the server time.
                    command2.CommandText = "UPDATE tbl_Pozycje set ProporcjaVat = @ProporcjaVat,MaxVat = @MaxVat,CzySp = @CzySp,VAT = @VAT, NIP = @NIP ,Znacznik = @Znacznik, KontoFK = @KontoFK, Firma1 = @Firma1,Firma2 = @Firma2,Firma3 = @Firma3,Firma4 = @firma4, BankFirma = @BankFirma,KontoFirma = @KontoFirma,SWIFTFirma = @SWIFTFirma,IDSystemBankowy = @IDSystemBankowy,Kontrahent1 = @Kontrahent1,Kontrahent2 = @Kontrahent2,Kontrahent3 = @Kontrahent3,Kontrahent4 = @Kontrahent4,BankKontrahent = @BankKontrahent,KontoKontrahent = @KontoKontrahent,SWIFTKontrahent = @SWIFTKontrahent,IDFKKontrahent = @IDFKKontrahent,IdOperacji = @IdOperacji,kwota = @kwota,waluta = @waluta,Szczegol1 = @Szczegol1,Szczegol2 = @Szczegol2,Szczegol3 = @Szczegol3,Szczegol4 = @Szczegol4,Modyfikowal = " + DaneUsera.Id.ToString() + ",DataModyfikacji = getdate(),Status = (Status - (Status & 1) + 1)  - (Status & 32)  - (status & 256) + dbo.fn_ZatwierdzeniePrzelewu(" + DaneUsera.Id.ToString() + ",@IDSystemBankowy),Notatki = @Notatki,Slownik = @Slownik,Termin = @Termin,KosztPrzelewu = @KosztPrzelewu  WHERE Id = @Original_Id;";
                    command2.Parameters.Add(new SqlParameter("@ProporcjaVat", SqlDbType.VarChar, 200, "ProporcjaVat"));
                    command2.Parameters.Add(new SqlParameter("@MaxVat", SqlDbType.Money, 100, "MaxVat"));
                    command2.Parameters.Add(new SqlParameter("@CzySP", SqlDbType.VarChar, 100, "CzySP"));
                    command2.Parameters.Add(new SqlParameter("@VAT", SqlDbType.Money, 100, "VAT"));
                    command2.Parameters.Add(new SqlParameter("@NIP", SqlDbType.VarChar, 100, "NIP"));
                    command2.Parameters.Add(new SqlParameter("@Firma1", SqlDbType.VarChar, 100, "Firma1"));
                    command2.Parameters.Add(new SqlParameter("@Firma2", SqlDbType.VarChar, 100, "Firma2"));
                    command2.Parameters.Add(new SqlParameter("@Firma3", SqlDbType.VarChar, 100, "Firma3"));
                    command2.Parameters.Add(new SqlParameter("@Firma4", SqlDbType.VarChar, 100, "Firma4"));
                    command2.Parameters.Add(new SqlParameter("@BankFirma", SqlDbType.VarChar, 50, "BankFirma"));
                    command2.Parameters.Add(new SqlParameter("@KontoFirma", SqlDbType.VarChar, 50, "KontoFirma"));
                    command2.Parameters.Add(new SqlParameter("@SWIFTFirma", SqlDbType.VarChar, 50, "SWIFTFirma"));
                    command2.Parameters.Add(new SqlParameter("@IDSystemBankowy", SqlDbType.Int, 4, "IDSystemBankowy"));
                    command2.Parameters.Add(new SqlParameter("@Kontrahent1", SqlDbType.VarChar, 100, "Kontrahent1"));
                    command2.Parameters.Add(new SqlParameter("@Kontrahent2", SqlDbType.VarChar, 100, "Kontrahent2"));
                    command2.Parameters.Add(new SqlParameter("@Kontrahent3", SqlDbType.VarChar, 100, "Kontrahent3"));
                    command2.Parameters.Add(new SqlParameter("@Kontrahent4", SqlDbType.VarChar, 100, "Kontrahent4"));
                    command2.Parameters.Add(new SqlParameter("@BankKontrahent", SqlDbType.VarChar, 50, "BankKontrahent"));
                    command2.Parameters.Add(new SqlParameter("@KontoKontrahent", SqlDbType.VarChar, 50, "KontoKontrahent"));
                    command2.Parameters.Add(new SqlParameter("@SWIFTKontrahent", SqlDbType.VarChar, 20, "SWIFTKontrahent"));
                    command2.Parameters.Add(new SqlParameter("@KontoFK", SqlDbType.VarChar, 50, "KontoFK"));
                    command2.Parameters.Add(new SqlParameter("@IDFKKontrahent", SqlDbType.Int, 4, "IDFKKontrahent"));
                    command2.Parameters.Add(new SqlParameter("@IdOperacji", SqlDbType.Int, 4, "IdOperacji"));
                    command2.Parameters.Add(new SqlParameter("@Znacznik", SqlDbType.Int, 4, "Znacznik"));
                    command2.Parameters.Add(new SqlParameter("@kwota", SqlDbType.Money, 8, "kwota"));
                    command2.Parameters.Add(new SqlParameter("@Waluta", SqlDbType.VarChar, 20, "Waluta"));
                    command2.Parameters.Add(new SqlParameter("@Slownik", SqlDbType.Char, 1, "Slownik"));
                    command2.Parameters.Add(new SqlParameter("@Szczegol1", SqlDbType.VarChar, 100, "Szczegol1"));
                    command2.Parameters.Add(new SqlParameter("@Szczegol2", SqlDbType.VarChar, 100, "Szczegol2"));
                    command2.Parameters.Add(new SqlParameter("@Szczegol3", SqlDbType.VarChar, 100, "Szczegol3"));
                    command2.Parameters.Add(new SqlParameter("@Szczegol4", SqlDbType.VarChar, 100, "Szczegol4"));
                    command2.Parameters.Add(new SqlParameter("@Notatki", SqlDbType.VarChar, 1000, "Notatki"));
                    command2.Parameters.Add(new SqlParameter("@Termin", SqlDbType.SmallDateTime, 4, "Termin"));
                    command2.Parameters.Add(new SqlParameter("@KosztPrzelewu", SqlDbType.VarChar, 100, "KosztPrzelewu"));
                    // @Original_Id is bound to DataRowVersion.Original of the Id column. The WHERE
                    // therefore matches the Id the row had when it was loaded or last accepted,
                    // not any value written to Id since.
                    command2.Parameters.Add(new SqlParameter("@Original_Id", SqlDbType.Int, 4, ParameterDirection.Input, false, 0, 0, "Id", DataRowVersion.Original, null));
                    command2.Connection = selectConnection;
                    adapter.UpdateCommand = command2;
                    SqlCommand command3 = new SqlCommand();
                    // Deleted rows are not removed from the table. The row is marked with akt = 0,
                    // the deleting user and the time, and status gets bit 2 set: status 5 gives 5
                    // - 0 + 2 = 7, and status 7 stays 7.
                    command3.CommandText = "UPDATE tbl_Pozycje set akt = 0,Usunal=" + DaneUsera.Id.ToString() + ", DataUsuniecia=getdate(),status = (status - (status & 2) + 2 ) WHERE Id = @Original_Id;";
                    command3.Parameters.Add(new SqlParameter("@Original_Id", SqlDbType.Int, 4, ParameterDirection.Input, false, 0, 0, "Id", DataRowVersion.Original, null));
                    command3.Connection = selectConnection;
                    adapter.DeleteCommand = command3;
                    // Runs the matching command for each Added, Modified or Deleted row of the
                    // "Pozycje" table, and by default accepts each row's changes after it is
                    // written.
                    adapter.Update(Ds, "Pozycje");
                    // This reads the largest Id in the whole table after the update; the string
                    // overload uses it as the Id of the row it has just inserted.
                    SqlCommand command4 = new SqlCommand("select max(id) from tbl_Pozycje", selectConnection);
                    i_MaxId = Convert.ToInt32(command4.ExecuteScalar());
                    command4.Dispose();
                    command.Dispose();
                    command2.Dispose();
                    command3.Dispose();
                    selectConnection.Close();
                    selectConnection.Dispose();
                    adapter.Dispose();
                    // Reached only after the update, the max(id) read and all disposals have
                    // succeeded.
                    wynik = true;
                }
                catch (Exception ex)
                {
                    // Any failure from opening, updating or reading ends here. The user sees the
                    // exception text and the method returns false.
                    MessageBox.Show(ex.Message);
                }
            }
            finally
            {
                // Restores the cursor in every case, including after an exception. The caller has
                // set the wait cursor.
                Cursor.Current = Cursors.Default;
            }
            return wynik;
        }

        /// <summary>
        /// Saves the item currently shown in the edit controls. An sID of "" or "0" means a new
        /// item is inserted; any other value is the Id of an existing row in Ds to update. Returns
        /// false if the save fails or an exception is caught. On success the form is switched back
        /// to view mode and reloaded.
        /// </summary>
        private bool ZapisPozycje(string sID)
        {
            // Starts as true: it becomes false only in the outer catch, because the save-failure
            // paths return false directly.
            bool wynik = true;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                try
                {
                    // Both an empty string and "0" are treated as "no item yet", so a new row is
                    // created.
                    if ((sID == "") || (sID == "0"))
                    {
                        long noweId = 0L;
                        DataRow row = Ds.Tables["Pozycje"].NewRow();
                        row["VAT"] = txt_Vat.Text;
                        row["czySP"] = cb_splitPayment.Checked;
                        row["Nip"] = txt_NipBeneficjenta.Text;
                        // When ProporcjaVAT is null, a fixed default fraction is stored instead.
                        row["ProporcjaVat"] = (ProporcjaVAT == null) ? "0.1869918699186992" : ProporcjaVAT;
                        // An empty or null MaxVAT field is replaced by "0" here, so the stored
                        // value is never empty. The field itself also keeps "0" for later saves.
                        if (string.IsNullOrEmpty(MaxVAT))
                        {
                            MaxVAT = "0";
                        }
                        row["MaxVat"] = (MaxVAT == null) ? "0" : MaxVAT;
                        // The row gets status 0 locally only. The INSERT does not send this column
                        // and computes Status on the server.
                        row["Status"] = 0;
                        // Convert.ToInt16 turns a null SelectedValue into 0; a value that is not
                        // numeric throws and ends in the outer catch.
                        row["Znacznik"] = Convert.ToInt16(cmb_znacznik.SelectedValue);
                        row["KosztPrzelewu"] = cmb_KosztPrzelewu.Text;
                        row["Firma1"] = txt_FirmaEdit1.Text;
                        row["Firma2"] = txt_FirmaEdit2.Text;
                        // Firma3 is taken from txt_FirmaEdit4 and Firma4 from txt_FirmaEdit3.
                        // WpiszDaneFirmy puts the city (Miasto) in txt_FirmaEdit4 and the street
                        // (Ulica) in txt_FirmaEdit3.
                        row["Firma3"] = txt_FirmaEdit4.Text;
                        row["Firma4"] = txt_FirmaEdit3.Text;
                        row["BankFirma"] = Lab_BankEdit.Text;
                        row["KontoFirma"] = Lab_KontoEdit.Text;
                        row["SWIFTFirma"] = "";
                        // Looks up the Id of the sender's bank and account pair in
                        // tbl_MapowanieKont on its own short-lived connection, before the main
                        // save.
                        SqlConnection connection = new SqlConnection(WelvaNex.CurrCnnStr);
                        SqlCommand command = new SqlCommand();
                        try
                        {
                            connection.Open();
                            command = new SqlCommand("select m.id from tbl_MapowanieKont m where m.Bank = @Bank and m.konto = @Konto", connection);
                            command.Parameters.AddWithValue("@Bank", Lab_BankEdit.Text);
                            command.Parameters.AddWithValue("@Konto", Lab_KontoEdit.Text);
                            // If no mapping row matches, ExecuteScalar returns null and
                            // Convert.ToInt32 gives 0. If the query throws, IdKonta keeps whatever
                            // value it held before.
                            IdKonta = Convert.ToInt32(command.ExecuteScalar());
                        }
                        catch
                        {
                            // The lookup error is only reported; the save goes on with the current
                            // IdKonta.
                            MessageBox.Show("Podczas zapisu pozycji wystąpiły błędy");
                        }
                        finally
                        {
                            connection.Close();
                            connection.Dispose();
                            command.Dispose();
                        }
                        // This value feeds both the INSERT column and the fn_ZatwierdzeniePrzelewu
                        // call that sets Status.
                        row["IDSystemBankowy"] = IdKonta;
                        row["Kontrahent1"] = txt_BeneficjentEdit1.Text;
                        row["Kontrahent2"] = txt_BeneficjentEdit2.Text;
                        row["Kontrahent3"] = txt_BeneficjentEdit3.Text;
                        row["Kontrahent4"] = txt_BeneficjentEdit4.Text;
                        row["BankKontrahent"] = txt_BankBenEdit.Text;
                        row["KontoKontrahent"] = txt_KontoBenEdit.Text;
                        row["SWIFTKontrahent"] = txt_SWIFTEdit.Text;
                        // The label text is stored as is; the INSERT turns a null value into 0
                        // through isnull.
                        row["IDFKKontrahent"] = Lab_IDFKPozycje.Text;
                        row["IdOperacji"] = cmb_OperacjePozycje.SelectedValue;
                        row["kwota"] = txt_KwotaEdit.Value;
                        row["Waluta"] = cmb_WalutaPozycje.Text;
                        row["Szczegol1"] = txt_SzczegolEdit1.Text;
                        row["Szczegol2"] = txt_SzczegolEdit2.Text;
                        row["Szczegol3"] = txt_SzczegolEdit3.Text;
                        row["Szczegol4"] = txt_SzczegolEdit4.Text;
                        // Slownik is a one-character column: "N" when the label is empty,
                        // otherwise the label's first character.
                        if (Lab_SlownikPozycje.Text == "")
                        {
                            row["Slownik"] = "N";
                        }
                        else
                        {
                            row["Slownik"] = Lab_SlownikPozycje.Text.Substring(0, 1);
                        }
                        row["Notatki"] = "";
                        // Both labels must hold whole numbers. Otherwise Convert.ToInt32 throws
                        // before the row is added, and the outer catch reports it.
                        row["Pochodzenie"] = Convert.ToInt32(Lab_Pochodzenie.Text);
                        row["IdTransakcji"] = Convert.ToInt32(Lab_IdT.Text);
                        // While the account text box is enabled, its text replaces the label's
                        // before the label is used below.
                        if (txt_KontoFK.Enabled) Lab_KontoFK.Text = txt_KontoFK.Text;
                        // KontoFK packs three values separated by "?": the account, 1 or 0 for the
                        // checkbox, and the number of days. For example, account "201", checked,
                        // days "14" gives "201?1?14", and an empty days box gives "201?1?0".
                        row["KontoFK"] = Lab_KontoFK.Text + "?" + Convert.ToInt32(chk_KontoFKTr.Checked).ToString() + "?" + Convert.ToInt32(txt_KontoFKDni.Text == "" ? "0" : txt_KontoFKDni.Text).ToString();
                        // -1 marks the row as not yet saved; after a successful save it is found
                        // again by "id = -1" and given the real Id.
                        row["Id"] = -1;
                        row["Termin"] = txt_TerminWykonaniaEdit.Text;
                        // From this point the row is pending in Ds, so the ref overload's Update
                        // sends it through the INSERT command.
                        Ds.Tables["Pozycje"].Rows.Add(row);
                        row = null;
                        // noweId receives the highest Id in tbl_Pozycje after the insert; it is
                        // then used as this row's Id everywhere below.
                        if (ZapisPozycje(ref noweId))
                        {
                            sID = noweId.ToString();
                            // Called with the new Id only after the insert has succeeded.
                            WelvaNex.sp_PrivateUserModyficationsPaymentAdded(noweId.ToString());
                            txt_IDPozycje.Text = noweId.ToString();
                            // After Update the new row still carries Id -1 locally, because the
                            // INSERT does not return the database Id into the row.
                            DataRow[] rowArray = Ds.Tables["Pozycje"].Select("id = -1");
                            if (rowArray.Length != 0)
                            {
                                // The real Id and the creator and creation text are written
                                // locally only. The creator text is built from the user's surname,
                                // first name and login.
                                rowArray[0]["id"] = noweId;
                                rowArray[0]["sUtworzyl"] = DaneUsera.Nazwisko + " " + DaneUsera.Imie + " (" + DaneUsera.Login + ")";
                                rowArray[0]["sDataUtworzenia"] = DateTime.Now.ToString();
                                Lab_WprowadzilDniaEdit.Visible = true;
                                Lab_WprowadzilEdit.Visible = true;
                                // Accepting these edits keeps the row from counting as Modified.
                                // Otherwise the next save would send it through the UPDATE command
                                // again.
                                rowArray[0].AcceptChanges();
                                // Selects the newly saved item, by its new Id, in the list.
                                ZaznaczPozycje(noweId);
                            }
                            rowArray = null;
                        }
                        else
                        {
                            // On failure, the new row is taken out of Ds again; the edit fields
                            // keep what the user entered, and the next save adds it anew from
                            // them, so it is not inserted twice.
                            foreach (DataRow nowy in Ds.Tables["Pozycje"].Select("id = -1", "", DataViewRowState.Added)) nowy.RejectChanges();
                            Cursor.Current = Cursors.Default;
                            return false;
                        }
                    }
                    else
                    {
                        // The sID text is put directly into the filter expression, so it must be a
                        // numeric Id. If no row matches, no field is changed, but the save below
                        // still sends any other pending changes.
                        DataRow[] rowArray2 = Ds.Tables["Pozycje"].Select("Id = " + sID);
                        if (rowArray2.Length != 0)
                        {
                            DataRow row2 = rowArray2[0];
                            row2["VAT"] = txt_Vat.Text;
                            row2["czySP"] = cb_splitPayment.Checked;
                            row2["Nip"] = txt_NipBeneficjenta.Text;
                            row2["ProporcjaVat"] = (ProporcjaVAT == null) ? "0.1869918699186992" : ProporcjaVAT;
                            if (string.IsNullOrEmpty(MaxVAT))
                            {
                                MaxVAT = "0";
                            }
                            row2["MaxVat"] = (MaxVAT == null) ? "0" : MaxVAT;
                            row2["Znacznik"] = Convert.ToInt16(cmb_znacznik.SelectedValue);
                            row2["KosztPrzelewu"] = cmb_KosztPrzelewu.Text;
                            // The modifier and modification time are filled locally for display;
                            // the UPDATE command sets Modyfikowal and DataModyfikacji on the
                            // server.
                            row2["sModyfikowal"] = DaneUsera.Nazwisko + " " + DaneUsera.Imie + " (" + DaneUsera.Login + ")";
                            row2["sDataModyfikacji"] = DateTime.Now.ToString();
                            row2["Firma1"] = txt_FirmaEdit1.Text;
                            row2["Firma2"] = txt_FirmaEdit2.Text;
                            row2["Firma3"] = txt_FirmaEdit4.Text;
                            row2["Firma4"] = txt_FirmaEdit3.Text;
                            row2["BankFirma"] = Lab_BankEdit.Text;
                            row2["KontoFirma"] = Lab_KontoEdit.Text;
                            row2["SWIFTFirma"] = "";
                            SqlConnection connection2 = new SqlConnection(WelvaNex.CurrCnnStr);
                            SqlCommand command2 = new SqlCommand();
                            try
                            {
                                connection2.Open();
                                command2 = new SqlCommand("select m.id from tbl_MapowanieKont m where m.Bank = @Bank and m.konto = @Konto", connection2);
                                command2.Parameters.AddWithValue("@Bank", Lab_BankEdit.Text);
                                command2.Parameters.AddWithValue("@Konto", Lab_KontoEdit.Text);
                                // Same mapping lookup as for a new item: 0 when no row matches,
                                // and IdKonta unchanged if the query throws.
                                IdKonta = Convert.ToInt32(command2.ExecuteScalar());
                            }
                            catch
                            {
                                MessageBox.Show("Podczas zapisu pozycji wystąpiły błędy");
                            }
                            finally
                            {
                                connection2.Close();
                                connection2.Dispose();
                                command2.Dispose();
                            }
                            row2["IDSystemBankowy"] = IdKonta;
                            row2["Kontrahent1"] = txt_BeneficjentEdit1.Text;
                            row2["Kontrahent2"] = txt_BeneficjentEdit2.Text;
                            row2["Kontrahent3"] = txt_BeneficjentEdit3.Text;
                            row2["Kontrahent4"] = txt_BeneficjentEdit4.Text;
                            if (txt_KontoFK.Enabled) Lab_KontoFK.Text = txt_KontoFK.Text;
                            // Same three-part "account?flag?days" value as for a new item. A days
                            // value that is not numeric throws after the row has already been
                            // partly changed.
                            row2["KontoFK"] = Lab_KontoFK.Text + "?" + Convert.ToInt32(chk_KontoFKTr.Checked).ToString() + "?" + Convert.ToInt32(txt_KontoFKDni.Text == "" ? "0" : txt_KontoFKDni.Text).ToString();
                            row2["BankKontrahent"] = txt_BankBenEdit.Text;
                            row2["KontoKontrahent"] = txt_KontoBenEdit.Text;
                            row2["SWIFTKontrahent"] = txt_SWIFTEdit.Text;
                            row2["IDFKKontrahent"] = Lab_IDFKPozycje.Text;
                            row2["IdOperacji"] = cmb_OperacjePozycje.SelectedValue;
                            row2["kwota"] = txt_KwotaEdit.Value;
                            row2["Waluta"] = cmb_WalutaPozycje.Text;
                            row2["Szczegol1"] = txt_SzczegolEdit1.Text;
                            row2["Szczegol2"] = txt_SzczegolEdit2.Text;
                            row2["Szczegol3"] = txt_SzczegolEdit3.Text;
                            row2["Szczegol4"] = txt_SzczegolEdit4.Text;
                            if (Lab_SlownikPozycje.Text == "")
                            {
                                row2["Slownik"] = "N";
                            }
                            else
                            {
                                row2["Slownik"] = Lab_SlownikPozycje.Text.Substring(0, 1);
                            }
                            row2["Notatki"] = "";
                            row2["Termin"] = txt_TerminWykonaniaEdit.Text;
                            row2 = null;
                        }
                        rowArray2 = null;
                        long maxId = 0L;
                        // maxId is read only to satisfy the ref parameter; this branch never uses
                        // it.
                        if (!ZapisPozycje(ref maxId))
                        {
                            // sp_PrivateUserModyficationsPaymentUpdated is called for sID whether
                            // the save fails or succeeds. On failure the method returns before the
                            // form is reset or reloaded.
                            WelvaNex.sp_PrivateUserModyficationsPaymentUpdated(sID);
                            Cursor.Current = Cursors.Default;
                            return false;
                        }
                        WelvaNex.sp_PrivateUserModyficationsPaymentUpdated(sID);
                        Lab_ModyfikowalDniaEdit.Visible = true;
                        Lab_ModyfikowalEdit.Visible = true;
                    }
                    // Reached after either branch has saved successfully. The edit controls are
                    // locked and the edit button is enabled again, and then the item data is
                    // reloaded.
                    EnablePozycje(false);
                    cmd_EdytujPozycje.Enabled = true;
                    PobierzDanePozycji();
                    // For a new item, sID now holds the Id read after the insert, so txt_ID shows
                    // the saved item's Id.
                    txt_ID.Text = sID;
                    Szczegoly();
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message);
                    wynik = false;
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            // In the ZnacznikiFKF mode the item list is refreshed. This runs after success and
            // after a caught exception, but not after the early false returns.
            if (WelvaNex.TrybyProgramu == WelvaNex.E_TrybyProgramu.ZnacznikiFKF)
            {
                cmd_ListaPozycje_Click(cmd_ListaPozycje, null);
            }
            return wynik;
        }

        /// <summary>
        /// Fills the company fields from the current company data, with a wait cursor shown while
        /// it runs.
        /// </summary>
        private void cmd_FirmaPozycje_Click(object sender, EventArgs e)
        {
            // Kursorek2 shows the wait cursor until ZerujKursor resets it below.
            Kursorek2 kursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);

            // ZaladujFirma runs first because WpiszDaneFirmy then reads the FirmaKonfig table from
            // Ds.
            ZaladujFirma();
            WpiszDaneFirmy();
            kursor.ZerujKursor(this);
            kursor = null;
        }

        /// <summary>
        /// Copies the company name and address into the four company edit fields. This is done only
        /// when FirmaKonfig holds a row with Id 1.
        /// </summary>
        private void WpiszDaneFirmy()
        {
            DataRow[] rowArray = Ds.Tables["FirmaKonfig"].Select("Id = 1");
            if (rowArray.Length != 0)
            {
                // The company name is split across two fields at 34 characters. A 50-character
                // name puts characters 0 to 33 in txt_FirmaEdit1 and the remaining 16 in
                // txt_FirmaEdit2.
                if (Aktywacja.KluczFirma.Length > 34)
                {
                    txt_FirmaEdit1.Text = Aktywacja.KluczFirma.Substring(0, 34);
                    txt_FirmaEdit2.Text = Aktywacja.KluczFirma.Substring(34);
                }
                else
                {
                    // Names of up to 34 characters fill only the first field; txt_FirmaEdit2 keeps
                    // its previous text.
                    txt_FirmaEdit1.Text = Aktywacja.KluczFirma;
                }
                // The city goes to txt_FirmaEdit4 and the street to txt_FirmaEdit3. When saving,
                // these become Firma3 and Firma4 respectively.
                txt_FirmaEdit4.Text = rowArray[0]["Miasto"].ToString();
                txt_FirmaEdit3.Text = rowArray[0]["Ulica"].ToString();
            }
            rowArray = null;
        }
    }
}
