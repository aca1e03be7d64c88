/*
 * Loads counterparty records into DataSet tables, either by querying SQL Server through
 * WelvaNex.BazaFKCnnStr or by walking records of late-bound COM objects created from ProgIDs.
 * ZaladujKontrahentow and ZaladujKontrahentowFind dispatch on WelvaNex.FKForte: when it is set
 * they run SQL queries, otherwise they open a COM session plus a SyncroSubject cursor and copy
 * each record field by field. ZaladujKontrahentaPoId fetches one record into
 * "KontrahenciSzczegol", by SQL when WelvaNex.FKForte is set and iItgWersja is at least 601,
 * otherwise via COM. The list methods fill "Kontrahenci" and call the supplied delegate by
 * reflection with two numbers and a flag, ending with (0, 0, false). In SQL mode TypKh 2 selects
 * fk_kontrahenci and other values the one-off table; in COM mode TypKh goes to the cursor's Open.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using System.Data.SqlClient;

namespace TalveTec
{
    public partial class Integracja
    {
        /// <summary>
        /// Ładowanie kontrahenta po id
        /// </summary>
        /// <param name="id">id pozycji w kontrahentach - normalnie id</param>
        /// <param name="TypKh">0- kh zbiorczy, 1 - kh jednorazowy (czyli wszyscywszyscy) , 2 kh właściwi</param>
        public void ZaladujKontrahentaPoId(ref DataSet ds, long id, int TypKh)
        {
            // The schema prefix only affects the regular counterparty and country tables; the
            // one-off query below always names dbo.fk_khjednokrotni.
            string Prefix = "dbo.";
            // From version 770 the tables live under the FK schema, so a value of 770 turns
            // dbo.fk_kontrahenci into FK.fk_kontrahenci.
            if (iItgWersja >= 770) Prefix = "FK.";

            // The SQL path needs both the WelvaNex.FKForte flag and version 601 or later; with
            // WelvaNex.FKForte set and version 600 or lower, control falls through to the COM path
            // in the else branch.
            if (WelvaNex.FKForte && iItgWersja >= 601)
            {
                // The command text starts empty and is filled in per TypKh below before Fill runs.
                SqlDataAdapter adapter = new SqlDataAdapter("", WelvaNex.BazaFKCnnStr);

                // Only TypKh 2 reads the regular table; 0, 1 and any other value read the one-off
                // table.
                if (TypKh == 2)
                {
                    // The row is looked up by pozycja, not id, and aliased to Id. The inner join
                    // means a counterparty with no matching SSCommon.STContractors row returns
                    // nothing. An empty or null country code becomes 'PL'. Bank name, SWIFT and
                    // account number come from a top 1 STAccounts row per BankingInfoGuid and fall
                    // back to an empty string when there is none.
                    adapter.SelectCommand.CommandText =
                        @"select 
                            f.Pozycja as Id,
                            f.Skrot,
                            f.Nazwa,
                            f.NIP,
                            f.Kod as KodPocztowy,
                            f.Pesel as PESEL,
                            f.Miejscowosc as Miasto,
                            f.Regon,
                            f.Telefon1,
                            f.Telefon2,
                            f.email,
                            f.Telefax as fax,
                            case when isnull(a.kod,'') = '' then 'PL' else 
                            isnull(a.kod,'') end as kodKraju,
                            f.ulica,
                            f.numerDomu as nrDomu,
                            f.numerMieszk as nrMieszkania,
                            isnull((select top 1 BankName from SSCommon.[STAccounts] ac where ac.BankingInfosGuid = c.BankingInfoGuid),'') as Bank1,
                            isnull((select top 1 Swift_BIC from SSCommon.[STAccounts] ac where ac.BankingInfosGuid = c.BankingInfoGuid),'') as Swift,
                            isnull((select top 1 AccountNo from SSCommon.[STAccounts] ac where ac.BankingInfosGuid = c.BankingInfoGuid),'') as Konto1
                        from 
                            " + Prefix + @"fk_kontrahenci f left outer join " + Prefix + @"fk_AMXTFK a on f.idkraj = a.id 
                            inner join SSCommon.[STContractors] c on f.id = c.id
                        where 
                            f.pozycja = " + id.ToString();
                    
                }
                else
                {
                    // The one-off table has fewer fields, so the query returns empty strings and a
                    // fixed 'PL' in the missing columns to give the same column names as the TypKh
                    // 2 query, with no Swift column. Here the lookup is by id rather than pozycja.
                    adapter.SelectCommand.CommandText =
                        @"select 
                            f.Id,
                            '' as Skrot,
                            f.Nazwa,
                            f.NIP,
                            f.Kod as KodPocztowy,
                            '' as PESEL,
                            f.Miejscowosc as Miasto,
                            '' as Regon,
                            '' as Telefon1,
                            '' as Telefon2,
                            '' as email,
                            '' as fax,
                            'PL' as kodKraju,
                            f.ulica,
                            f.numerDomu as nrDomu,
                            f.numerMieszk as nrMieszkania,
                            '' as Bank1,
                            '' as Konto1
                        from 
                            dbo.fk_khjednokrotni f 
                        where 
                            f.id = " + id.ToString();
                }
                // Fill creates or adds to the "KontrahenciSzczegol" table. The empty catch
                // discards any error, so the caller gets no exception and must check the table for
                // a row.
                try
                {
                    adapter.Fill(ds, "KontrahenciSzczegol");
                }
                catch
                {
                }
                finally
                {
                    // The adapter is disposed whether Fill succeeded or not; it is built before
                    // the try, so a failure in its constructor escapes this method.
                    adapter.Dispose();
                    adapter = null;
                }
            }
            else
            {
                // From here on the method uses the class members BxType, Disp, BxTypeSO and DispSO
                // rather than locals, so they hold the COM objects only for the length of this
                // call.
                int itypKh = TypKh;

                try
                {
                    // Both GetIntegracjaType and CreateDisp are checked for null, and either null
                    // ends the method quietly; the finally block still clears the members.
                    BxType = GetIntegracjaType();
                    if (BxType == null)
                    {
                        return;
                    }
                    Disp = CreateDisp();

                    if (Disp == null) return;

                    // isOpen must return a positive value; with 0 or less no row is added and no
                    // message is logged.
                    int rslt = (int)BxType.InvokeMember("isOpen", BindingFlags.InvokeMethod, null, Disp, null);
                    if (rslt > 0)
                    {
                        string[] retval = new string[10];
                        // The cursor's ProgID depends on WelvaNex.FKForte and WelvaNex.Sage50c.
                        // GetTypeFromProgID yields null for an unregistered ProgID, and
                        // CreateInstance then throws into the catch below, which logs it.
                        if (WelvaNex.FKForte)
                        {
                            if (WelvaNex.Sage50c)
                                BxTypeSO = Type.GetTypeFromProgID("ITGSage50.SyncroSubject");
                            else
                                BxTypeSO = Type.GetTypeFromProgID("MXDokFKForte.SyncroSubject");
                        }
                        else
                        {
                            BxTypeSO = Type.GetTypeFromProgID("MXDokFK.SyncroSubject");
                        }
                        DispSO = Activator.CreateInstance(BxTypeSO);

                        // The cursor is opened on the session object, and TypKh is passed through
                        // unchanged as the second argument.
                        object[] parametry = { Disp, itypKh };
                        BxTypeSO.InvokeMember("Open", BindingFlags.InvokeMethod, null, DispSO, parametry);

                        // The id is narrowed to int for the COM call. From version 600 it is
                        // treated as a position (GetRecByPoz), before that as a record id,
                        // matching the Pozycja/Id choice when the row's Id is read.
                        if (iItgWersja >= 600)
                            rslt = Convert.ToInt32(BxTypeSO.InvokeMember("GetRecByPoz", BindingFlags.InvokeMethod, null, DispSO, new object[] { (int)id }));
                        else
                            rslt = Convert.ToInt32(BxTypeSO.InvokeMember("GetRecById", BindingFlags.InvokeMethod, null, DispSO, new object[] { (int)id }));

                        // A result of 0 means the record was found; any other value leaves the
                        // table as it was.
                        if (rslt == 0)
                        {
                            // "KontrahenciSzczegol" must already exist in ds with the columns
                            // written below; a missing table or column throws, and the exception
                            // is logged rather than rethrown.
                            DataRow dr = ds.Tables["KontrahenciSzczegol"].NewRow();

                            // Each field is read through the cursor's indexed Value property with
                            // the field name as its argument; the string casts throw if the COM
                            // side returns a non-string such as DBNull.
                            if (iItgWersja >= 600)
                                dr["Id"] = Convert.ToInt32(BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "Pozycja" }));
                            else
                                dr["Id"] = Convert.ToInt32(BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "Id" }));

                            dr["Skrot"] = (string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "Skrot" });
                            dr["NIP"] = (string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "NIP" });
                            dr["KodPocztowy"] = ((string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "KodPocztowy" }));
                            dr["PESEL"] = ((string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "PESEL" }));
                            dr["Nazwa"] = ((string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "Nazwa" }));
                            dr["Miasto"] = ((string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "Miejscowosc" }));
                            // DataRow column lookup falls back to a case-insensitive match, so
                            // "regon" and "telefon1" reach columns named Regon and Telefon1 when
                            // no exact match exists.
                            dr["regon"] = ((string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "regon" }));
                            dr["telefon1"] = ((string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "telefon1" }));
                            dr["telefon2"] = ((string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "telefon2" }));
                            dr["email"] = ((string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "email" }));
                            dr["fax"] = ((string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "fax" }));
                            dr["kodKraju"] = ((string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "kodKraju" }));
                            dr["ulica"] = ((string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "ulica" }));
                            dr["nrDomu"] = ((string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "nrDomu" }));
                            dr["nrMieszkania"] = ((string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "nrMieszkania" }));
                            dr["kodPocztowy"] = ((string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "kodPocztowy" }));
                            dr["nrDomu"] = ((string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "nrDomu" }));

                            // With WelvaNex.FKForte set the cursor provides one bank, one account
                            // and SWIFT; otherwise two banks and two accounts go into Bank1/Bank2
                            // and Konto1/Konto2, so the target table needs the columns of
                            // whichever branch runs.
                            if (WelvaNex.FKForte)
                            {
                                dr["Bank1"] = ((string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "Bank" }));
                                dr["Konto1"] = ((string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "nrRachunku" }));
                                dr["SWIFT"] = ((string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "SWIFT" }));
                            }
                            else
                            {
                                dr["Bank1"] = ((string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "Bank" }));
                                dr["Bank2"] = ((string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "Bank2" }));
                                dr["Konto1"] = ((string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "nrRachunku" }));
                                dr["Konto2"] = ((string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "nrRachunku2" }));
                            }

                            // The row is added only after every field has been read, so an
                            // exception partway through adds nothing.
                            ds.Tables["KontrahenciSzczegol"].Rows.Add(dr);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception message is appended directly after the text with no separator
                    // and logged under code 2510; the caller gets no exception.
                    log.Log("Ładowanie KH po id" + ex.Message, "", "", "ZaladujKontrahentaPoId", 2510);
                }
                finally
                {
                    // The shared members are set to null on every exit, including the early
                    // returns inside the try.
                    Disp = null;
                    DispSO = null;
                    BxType = null;
                    BxTypeSO = null;
                }
            }

        }


        /// <summary>
        /// ładowanie kontrahentów
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="PD"></param>
        /// <param name="TypKh">0- kh zbiorczy, 1 - kh jednorazowy (czyli wszyscywszyscy) , 2 kh właściwi</param>
        public void ZaladujKontrahentow(ref DataSet ds,Delegate PD,int TypKh)
        {
            // WelvaNex.FKForte decides between the SQL loader and the COM cursor loader; both
            // append to ds.Tables["Kontrahenci"].
            if (WelvaNex.FKForte)
            {
                ZaladujKontrahentowForte(ref ds, PD, TypKh);
                return;

            }
            else
                ZaladujKontrahentowBT(ref ds, PD, TypKh);

        }

        /// <summary>
        /// ładowanie kh forte
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="PD"></param>
        /// <param name="TypKh">0- kh zbiorczy, 1 - kh jednorazowy (czyli wszyscywszyscy) , 2 kh właściwi</param>
        public void ZaladujKontrahentowForte(ref DataSet ds, Delegate PD, int TypKh)
        {
            try
            {
                // Unlike ZaladujKontrahentaPoId, the default prefix is empty, so below version 770
                // the table names go unqualified and resolve against the connection's default
                // schema.
                string Prefix = "";
                if (iItgWersja >= 770) Prefix = "FK.";

                SqlDataAdapter adapter = new SqlDataAdapter("", WelvaNex.BazaFKCnnStr);
                // Version 600 and later splits regular and one-off counterparties into two tables;
                // older versions read a single kontrahenci table and ignore TypKh.
                if (iItgWersja >= 600)
                {
                    if (TypKh == 2)
                    {
                        // Positions of 0 or below, and NULL, become 0 in the id column, so several
                        // such rows share id 0. MultiselectKH is a constant 0 column for every
                        // row.
                        adapter.SelectCommand.CommandText = "select Aktywny,0 as MultiselectKH, case when pozycja > 0 then pozycja else 0 end  as  id, skrot,ulica, nazwa, miejscowosc as miasto, nip  as NIP from " + Prefix + "fk_kontrahenci";                        // kontrahenci wlasciwi
                    }
                    else
                    {
                        // The one-off table's nazwa is also returned as skrot, so callers that
                        // show or search skrot see the name.
                        adapter.SelectCommand.CommandText = "select Aktywny,0 as MultiselectKH, id , nazwa as  skrot,ulica, nazwa, miejscowosc as miasto, nip as NIP  from " + Prefix + "fk_khjednokrotni";                // wszyscywszyscy czyli kh jednorazowi
                    }
                }
                else
                {
                    adapter.SelectCommand.CommandText = "select Aktywny,0 as MultiselectKH, id, skrot,ulica, nazwa, miejscowosc as miasto, ulica, NIP from kontrahenci";
                }
                // The delegate is called through MethodInfo.Invoke with boxed int values 100 and
                // 50 and true before the query, then 100, 100, true after it; its parameters must
                // accept these three arguments.
                object[] retval = { 100, 50, true };
                PD.Method.Invoke(PD.Target, retval);
                // Fill adds rows to "Kontrahenci", creating the table when ds lacks it; rows
                // already there stay unless a primary key makes Fill update them.
                adapter.Fill(ds, "Kontrahenci");
                retval = new object[] { 100, 100, true };
                PD.Method.Invoke(PD.Target, retval);
            }

            catch (Exception ex)
            {
                // Any failure, including in the first delegate call, is shown in a message box
                // rather than rethrown.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // The closing call with (0, 0, false) happens on every outcome, including after an
                // exception.
                PD.Method.Invoke(PD.Target, new object[] { 0, 0, false });
            }
        }

        /// <summary>
        /// ładowanie kh enova
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="PD"></param>
        /// <param name="TypKh">0- kh zbiorczy, 1 - kh jednorazowy (czyli wszyscywszyscy) , 2 kh właściwi</param>
        public void ZaladujKontrahentowBT(ref DataSet ds, Delegate PD, int TypKh)
        {
            // These locals have the same names as the members ZaladujKontrahentaPoId uses and hide
            // them here, so this method works on its own COM objects.
            int itypKh = TypKh;
            object Disp = null;
            object DispSO = null;
            Type BxType = null;
            Type BxTypeSO = null;
            try
            {
                BxType = GetIntegracjaType();
                if (BxType == null)
                {
                    return;
                }
                // The COM session is opened with the ledger database name, user and password from
                // WelvaNex.
                object[] Param = { WelvaNex.BazaFK, WelvaNex.UserFK, WelvaNex.HasloFK };
                       // The session object is created directly from the type and then opened with
                       // credentials, instead of through CreateDisp as in ZaladujKontrahentaPoId.
                       Disp = Activator.CreateInstance(BxType);

                try
                {
                    // InvokeMember wraps an exception thrown by the COM method in a
                    // TargetInvocationException, which is why the handler prefers InnerException's
                    // message.
                    BxType.InvokeMember("Open", BindingFlags.InvokeMethod, null, Disp, Param);
                }
                catch (Exception iex)
                {
                    if (iex.InnerException == null)
                    {
                        MessageBox.Show(iex.Message);
                    }
                    else
                    {
                        MessageBox.Show(iex.InnerException.Message);
                    }
                    // On a failed Open the session object is released and the method returns; the
                    // finally block then nulls the locals, and the delegate is not called with (0,
                    // 0, false).
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(Disp);
                    BxType = null;
                    return;
                }
                Param = null;

                // When isOpen returns 0 or less the method adds no rows, releases neither object
                // and does not call the delegate.
                int rslt = (int)BxType.InvokeMember("isOpen", BindingFlags.InvokeMethod, null, Disp, null);
                if (rslt > 0)
                {
                    string[] retval = new string[10];
                    // When reached through ZaladujKontrahentow, WelvaNex.FKForte is false here, so
                    // the last ProgID is the one used.
                    if (WelvaNex.FKForte)
                    {
                        if (WelvaNex.Sage50c)
                            BxTypeSO = Type.GetTypeFromProgID("ITGSage50.SyncroSubject");
                        else
                            BxTypeSO = Type.GetTypeFromProgID("MXDokFKForte.SyncroSubject");
                    }
                    else
                    {
                        BxTypeSO = Type.GetTypeFromProgID("MXDokFK.SyncroSubject");
                    }

                    DispSO = Activator.CreateInstance(BxTypeSO);

                    try
                    {
                        // The cursor is given the open session object and TypKh; if its Open
                        // fails, both COM objects are released before returning.
                        object[] ParamSO = { Disp, itypKh };
                        BxTypeSO.InvokeMember("Open", BindingFlags.InvokeMethod, null, DispSO, ParamSO);
                    }
                    catch (Exception iex)
                    {
                        if (iex.InnerException == null)
                        {
                            MessageBox.Show(iex.Message);
                        }
                        else
                        {
                            MessageBox.Show(iex.InnerException.Message);
                        }
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(Disp);
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(DispSO);
                        BxType = null;
                        BxTypeSO = null;
                        return;
                    }

                    // GetFirstRec and GetNext return 0 while a record is current; the loop below
                    // stops on the first non-zero result, so an empty cursor adds no rows.
                    rslt = Convert.ToInt32(BxTypeSO.InvokeMember("GetFirstRec", BindingFlags.InvokeMethod, null, DispSO, null));
                    // RecordCount is read once and passed as the first delegate argument on every
                    // call, with the running index as the second, for example 250 then 1, 2, ...,
                    // 250 for a 250-record cursor.
                    long lRecordCount = Convert.ToInt64(BxTypeSO.InvokeMember("RecordCount", BindingFlags.GetProperty, null, DispSO, null));
                    long lRecNow = 0;
                    object[] retval1 = { lRecordCount, 0, true };
                    PD.Method.Invoke(PD.Target, retval1);

                    // Each pass reads the current record into a new row and then advances, so the
                    // cursor must stay open until the loop ends.
                    while (rslt == 0)
                    {
                        lRecNow++;
                        PD.Method.Invoke(PD.Target, new object[] { lRecordCount, lRecNow, true });
                        DataRow dr = ds.Tables["Kontrahenci"].NewRow();
                        // The Aktywny column is added to the table on the first pass when it is
                        // missing, because the COM path does not fill the table from a query that
                        // defines it.
                        if (ds.Tables["Kontrahenci"].Columns["Aktywny"] == null) ds.Tables["Kontrahenci"].Columns.Add("Aktywny");


                        // From version 600 the row's Id comes from the Pozycja field, before that
                        // from Id, mirroring the position/id lookup in ZaladujKontrahentaPoId.
                        if (iItgWersja >= 600)
                        {
                            dr["Id"] = Convert.ToInt32(BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "Pozycja" }));
                        }
                        else
                            dr["Id"] = Convert.ToInt32(BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "Id" }));

                        dr["Skrot"] = (string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "Skrot" });
                        dr["Ulica"] = (string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "Ulica" });
                        dr["Nazwa"] = (string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "Nazwa" });
                        dr["Miasto"] = (string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "Miejscowosc" });
                        dr["NIP"] = (string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "NIP" });
                        // Aktywny is stored as the ToString of whatever the COM side returns, for
                        // example "True" or "1", and is not cast to string like the other fields.
                        dr["Aktywny"] = BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "Aktywny" }).ToString();
                        ds.Tables["Kontrahenci"].Rows.Add(dr);
                        // GetNext advances before the next check; a non-zero result ends the loop.
                        rslt = Convert.ToInt32(BxTypeSO.InvokeMember("GetNext", BindingFlags.InvokeMethod, null, DispSO, null));
                    }
                    // Both COM objects are released only on this normal path, followed by the
                    // closing (0, 0, false) delegate call.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(Disp);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(DispSO);
                    PD.Method.Invoke(PD.Target, new object[] { 0, 0, false });
                }

            }
            catch (Exception ex)
            {
                // An exception from the cursor, the casts or the delegate is shown in a message
                // box; the objects are not released on this path, only nulled in finally.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                Disp = null;
                DispSO = null;
                BxType = null;
                BxTypeSO = null;
            }
        }


        /// <summary>
        /// Follows the same session, cursor and loop sequence as ZaladujKontrahentowBT, but always
        /// reads the key from the Id field regardless of iItgWersja and copies only Id, Skrot, NIP,
        /// Nazwa and Miasto, with no Ulica or Aktywny.
        /// </summary>
        public void ZaladujKontrahentowOrgDoUsuniecia(ref DataSet ds, Delegate PD, int TypKh)
        {
            int itypKh = TypKh;
            object Disp = null;
            object DispSO = null;
            Type BxType = null;
            Type BxTypeSO = null;
            try
            {
                BxType = GetIntegracjaType();
                if (BxType == null)
                {
                    return;
                }
                // The session is opened with the database name, user and password from WelvaNex,
                // as in ZaladujKontrahentowBT.
                object[] Param = { WelvaNex.BazaFK, WelvaNex.UserFK, WelvaNex.HasloFK };
                Disp = Activator.CreateInstance(BxType);
                try
                {
                    BxType.InvokeMember("Open", BindingFlags.InvokeMethod, null, Disp, Param);
                }
                catch (Exception iex)
                {
                    if (iex.InnerException == null)
                    {
                        MessageBox.Show(iex.Message);
                    }
                    else
                    {
                        MessageBox.Show(iex.InnerException.Message);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(Disp);
                    BxType = null;
                    return;
                }
                Param = null;

                int rslt = (int)BxType.InvokeMember("isOpen", BindingFlags.InvokeMethod, null, Disp, null);
                if (rslt > 0)
                {
                    string[] retval = new string[10];
                    if (WelvaNex.FKForte)
                    {
                        if (WelvaNex.Sage50c)
                            BxTypeSO = Type.GetTypeFromProgID("ITGSage50.SyncroSubject");
                        else
                            BxTypeSO = Type.GetTypeFromProgID("MXDokFKForte.SyncroSubject");
                    }
                    else
                    {
                        BxTypeSO = Type.GetTypeFromProgID("MXDokFK.SyncroSubject");
                    }

                    DispSO = Activator.CreateInstance(BxTypeSO);
                    try
                    {
                        object[] ParamSO = { Disp, itypKh };
                        BxTypeSO.InvokeMember("Open", BindingFlags.InvokeMethod, null, DispSO, ParamSO);
                    }
                    catch (Exception iex)
                    {
                        if (iex.InnerException == null)
                        {
                            MessageBox.Show(iex.Message);
                        }
                        else
                        {
                            MessageBox.Show(iex.InnerException.Message);
                        }
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(Disp);
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(DispSO);
                        BxType = null;
                        BxTypeSO = null;
                        return;
                    }

                    // A result of 0 from GetFirstRec means a current record exists; otherwise the
                    // loop is skipped and only the release and closing delegate call follow.
                    rslt = Convert.ToInt32(BxTypeSO.InvokeMember("GetFirstRec", BindingFlags.InvokeMethod, null, DispSO, null));
                    long lRecordCount = Convert.ToInt64(BxTypeSO.InvokeMember("RecordCount", BindingFlags.GetProperty, null, DispSO, null));
                    long lRecNow = 0;
                    object[] retval1 = { lRecordCount, 0, true };
                    PD.Method.Invoke(PD.Target, retval1);

                    while (rslt == 0)
                    {
                        lRecNow++;
                        PD.Method.Invoke(PD.Target, new object[] { lRecordCount, lRecNow, true });
                        DataRow dr = ds.Tables["Kontrahenci"].NewRow();
                        // The Id field is read even from version 600 onward, so the row key here
                        // can differ from the Pozycja-based key ZaladujKontrahentowBT stores.
                        dr["Id"] = Convert.ToInt32(BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "Id" }));
                        dr["Skrot"] = (string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "Skrot" });
                        dr["NIP"] = (string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "NIP" });
                        dr["Nazwa"] = (string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "Nazwa" });
                        dr["Miasto"] = (string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "Miejscowosc" });
                        ds.Tables["Kontrahenci"].Rows.Add(dr);
                        rslt = Convert.ToInt32(BxTypeSO.InvokeMember("GetNext", BindingFlags.InvokeMethod, null, DispSO, null));
                    }
                    // Release and the closing delegate call happen only when the loop ends
                    // normally.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(Disp);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(DispSO);
                    PD.Method.Invoke(PD.Target, new object[] { 0, 0, false });
                }

            }
            catch (Exception ex)
            {
                // Errors are shown rather than rethrown, and the finally block only nulls the
                // locals.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                Disp = null;
                DispSO = null;
                BxType = null;
                BxTypeSO = null;
            }
        }

        /// <summary>
        /// Szukaj kh
        /// </summary>
        public void ZaladujKontrahentowFind(ref DataSet ds,Delegate PD, string sPole, string sWartosc,int TypKh)
        {
            // Field names are remapped before the SQL path because its queries use database column
            // names; the COM path gets sPole unchanged and compares it against DataRow column
            // names such as Miasto.
            if (WelvaNex.FKForte)
            {
                // forte
                // mapowanie pól enova bt na forte, inaczej trzebaby robić trzy procedury i je mapować do trzech zestawów pól
                if (sPole == "miasto") sPole = "Miejscowosc";
                // From version 600, for any type other than 2, the one-off counterparty query fills
                // skrot from nazwa. A search on skrot is therefore sent to nazwa, so that both name
                // fields can be searched.
                if (sPole == "skrot" && TypKh != 2 && iItgWersja >= 600) sPole = "nazwa";    // łubudu dostaniemy i skrot i nazwe dla kh jednorazowego - wszystko bedzie w nazwie dla tego typu kh
                // The remapped field name goes to ZaladujKontrahentowFindForte, which puts it
                // directly into the WHERE clause.
                ZaladujKontrahentowFindForte(ref ds, PD, sPole, sWartosc, TypKh);
            } else
                ZaladujKontrahentowFindBT(ref ds, PD, sPole, sWartosc, TypKh);

        }

        /// <summary>
        /// Szukaj kh
        /// </summary>
        public void ZaladujKontrahentowFindForte(ref DataSet ds, Delegate PD, string sPole, string sWartosc,int TypKh)
        {
            string Prefix = "";
            // This prefix check reads ItgWersja, while the version branches below read iItgWersja.
            if (ItgWersja >= 770) Prefix = "FK.";
            try
            {
                // ZaladujKontrahentowFind maps only lowercase "miasto", so a capitalized "Miasto"
                // is mapped here; string comparison in C# is case-sensitive.
                if (sPole == "Miasto") sPole = "Miejscowosc";
                SqlDataAdapter adapter = new SqlDataAdapter("", WelvaNex.BazaFKCnnStr);
                if (iItgWersja >= 600) // wersja 6.00 i wyzej
                {
                    if (TypKh == 2) // kh wlasciwi
                    {
                        // For NIP, dashes are removed from both the search value and the column,
                        // so "526-10" becomes "52610" and matches a stored "526-10-…" as well as
                        // "52610…".
                        if (sPole == "NIP")
                        {
                            // sPole is written into the SQL text rather than passed as a
                            // parameter, so it must name a column of the queried table or Fill
                            // throws and the message box shows the error.
                            sWartosc = sWartosc.Replace("-", "");
                            adapter.SelectCommand.CommandText = "select pozycja as id, skrot,ulica, nazwa, miejscowosc as miasto, ulica, nip as NIP from " + Prefix + "fk_kontrahenci where replace(" + sPole + ",'-','') like @Wartosc";
                        }
                        else
                            adapter.SelectCommand.CommandText = "select pozycja as id, skrot,ulica, nazwa, miejscowosc as miasto, ulica, nip as NIP from " + Prefix + "fk_kontrahenci where " + sPole + " like @Wartosc";
                    }
                    else
                    {
                        if (sPole == "NIP")
                        {
                            sWartosc = sWartosc.Replace("-", "");
                            // One-off counterparties are limited to the year
                            // WelvaNex.AktualnyIndeksRokFK, and their ids are shifted down by
                            // 1000000 in the result, so a stored id of 1000015 is returned as 15.
                            adapter.SelectCommand.CommandText = "select id - 1000000 as id,nazwa as  skrot,ulica, nazwa, miejscowosc as miasto, nip as NIP from " + Prefix + "fk_khjednokrotni where rokid = " + WelvaNex.AktualnyIndeksRokFK.ToString() + " and  replace(" + sPole + ",'-','') like @Wartosc";
                        }
                        else
                        {
                            // A search by pozycja on one-off counterparties is turned into a
                            // search on Id with the offset added back: "15" becomes "1000015",
                            // matching the shift applied in the select list.
                            if (sPole == "pozycja")
                            {
                                sPole = "Id";
                                try
                                {
                                    // When the value is not a valid int, the exception is ignored
                                    // and the original text is searched against Id unchanged.
                                    sWartosc = (Convert.ToInt32(sWartosc) + 1000000).ToString();
                                }
                                catch { }
                            }
                            // Non-NIP, non-pozycja fields are matched with LIKE on the raw column,
                            // with no dash stripping.
                            adapter.SelectCommand.CommandText = "select id- 1000000 as id,nazwa as  skrot,ulica, nazwa, miejscowosc as miasto, nip as NIP from " + Prefix + "fk_khjednokrotni where rokid = " + WelvaNex.AktualnyIndeksRokFK.ToString() + " and " + sPole + " like @Wartosc";

                        }
                    }
                }
                else
                {
                    // Versions before 600 search the single kontrahenci table and do not look at
                    // TypKh.
                    adapter.SelectCommand.CommandText = "select id, skrot,ulica, nazwa, miejscowosc as miasto, ulica, NIP from kontrahenci where " + sPole + " like @Wartosc";
                }
                // The value is wrapped in % for a contains match, so "ab" finds "Kabel" too; an
                // empty value becomes "%%" and matches every non-null entry in the column.
                adapter.SelectCommand.Parameters.AddWithValue("@Wartosc", "%" + sWartosc + "%");
                object[] retval = { 100, 50, true };
                PD.Method.Invoke(PD.Target, retval);
                // Results are added to "Kontrahenci" next to any rows already there; the delegate
                // is called with 100, 50 before and 100, 100 after the fill.
                adapter.Fill(ds, "Kontrahenci");
                retval = new object[] { 100, 100, true };
                PD.Method.Invoke(PD.Target, retval);
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // The closing (0, 0, false) delegate call runs on success and after an exception.
                PD.Method.Invoke(PD.Target, new object[] { 0, 0, false });
            }
        }

        /// <summary>
        /// Szukaj kh - enova
        /// </summary>
        public void ZaladujKontrahentowFindBT(ref DataSet ds, Delegate PD, string sPole, string sWartosc,int TypKh)
        {
            // No query-side filtering exists on this path: every cursor record is read and the
            // match is tested in memory.
            int itypKh = TypKh;
            object Disp = null;
            object DispSO = null;
            Type BxType = null;
            Type BxTypeSO = null;
            try
            {
                // A null type ends the method with no delegate calls; the finally block still
                // clears the locals.
                BxType = GetIntegracjaType();
                if (BxType == null)
                {
                    return;
                }
                object[] Param = { WelvaNex.BazaFK, WelvaNex.UserFK, WelvaNex.HasloFK };
                Disp = Activator.CreateInstance(BxType);
                try
                {
                    BxType.InvokeMember("Open", BindingFlags.InvokeMethod, null, Disp, Param);
                }
                catch (Exception iex)
                {
                    if (iex.InnerException == null)
                    {
                        MessageBox.Show(iex.Message);
                    }
                    else
                    {
                        MessageBox.Show(iex.InnerException.Message);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(Disp);
                    BxType = null;
                    return;
                }
                Param = null;

                int rslt = (int)BxType.InvokeMember("isOpen", BindingFlags.InvokeMethod, null, Disp, null);
                if (rslt > 0)
                {
                    string[] retval = new string[10];
                    if (WelvaNex.FKForte)
                    {
                        if (WelvaNex.Sage50c)
                            BxTypeSO = Type.GetTypeFromProgID("ITGSage50.SyncroSubject");
                        else
                            BxTypeSO = Type.GetTypeFromProgID("MXDokFKForte.SyncroSubject");
                    }
                    else
                    {
                        BxTypeSO = Type.GetTypeFromProgID("MXDokFK.SyncroSubject");
                    }
                    // Unlike ZaladujKontrahentowBT, the cursor's Open has no inner handler, so a
                    // failure goes to the outer catch, which shows the outer exception's message
                    // and does not release the objects.
                    DispSO = Activator.CreateInstance(BxTypeSO);
                    object[] ParamSO = { Disp, itypKh };
                    BxTypeSO.InvokeMember("Open", BindingFlags.InvokeMethod, null, DispSO, ParamSO);

                    // The record count and the running index passed to the delegate cover all
                    // cursor records, not just the matches.
                    rslt = Convert.ToInt32(BxTypeSO.InvokeMember("GetFirstRec", BindingFlags.InvokeMethod, null, DispSO, null));
                    long lRecordCount = Convert.ToInt64(BxTypeSO.InvokeMember("RecordCount", BindingFlags.GetProperty, null, DispSO, null));
                    long lRecNow = 0;
                    object[] retval1 = { lRecordCount, 0, true };
                    PD.Method.Invoke(PD.Target, retval1);
                    // A row is created for every record but added to the table only when it
                    // matches; rows that do not match are dropped.
                    while (rslt == 0)
                    {
                        lRecNow++;
                        PD.Method.Invoke(PD.Target, new object[] { lRecordCount, lRecNow, true });
                        DataRow dr = ds.Tables["Kontrahenci"].NewRow();

                        if (iItgWersja >= 600)
                            dr["Id"] = Convert.ToInt32(BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "Pozycja" }));
                        else
                            dr["Id"] = Convert.ToInt32(BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "Id" }));

                        dr["Skrot"] = (string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "Skrot" });
                        dr["Ulica"] = (string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "Ulica" });
                        dr["Nazwa"] = (string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "Nazwa" });
                        dr["Miasto"] = (string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "Miejscowosc" });
                        dr["NIP"] = (string)BxTypeSO.InvokeMember("Value", BindingFlags.GetProperty, null, DispSO, new object[] { "NIP" });

                        // A "pozycja" search compares against the Id column, which from version
                        // 600 holds the Pozycja field.
                        if (sPole == "pozycja")
                        {
                            // Matching is a case-insensitive prefix test: with sWartosc "ab",
                            // Skrot "ABC Sp" passes because "AB" equals "AB", while "XAB" fails.
                            // Values shorter than the search text never match, and an empty
                            // sWartosc matches every record.
                            if (dr["id"].ToString().Length >= sWartosc.Length)
                                if (dr["id"].ToString().Substring(0, sWartosc.Length).ToUpper() == sWartosc.ToUpper())
                                    ds.Tables["Kontrahenci"].Rows.Add(dr);
                        }
                        else
                        {
                            // sPole must name a column of the Kontrahenci row, for example
                            // "Skrot", "NIP" or "miasto" by case-insensitive lookup; an unknown
                            // name throws and ends the whole search through the outer catch.
                            if (dr[sPole].ToString().Length >= sWartosc.Length)
                                if (dr[sPole].ToString().Substring(0, sWartosc.Length).ToUpper() == sWartosc.ToUpper())
                                    ds.Tables["Kontrahenci"].Rows.Add(dr);
                        }
                        // The cursor is always advanced, whether or not the current row was kept.
                        rslt = Convert.ToInt32(BxTypeSO.InvokeMember("GetNext", BindingFlags.InvokeMethod, null, DispSO, null));
                    }
                    // Both COM objects are released and the delegate gets (0, 0, false) only after
                    // the loop ends normally.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(Disp);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(DispSO);
                    PD.Method.Invoke(PD.Target, new object[] { 0, 0, false });
                }

            }
            catch (Exception ex)
            {
                // Exceptions from the session, the cursor, the field casts or the column lookup
                // are shown in a message box and not rethrown.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                Disp = null;
                DispSO = null;
                BxType = null;
                BxTypeSO = null;
            }
        }

    }
}
