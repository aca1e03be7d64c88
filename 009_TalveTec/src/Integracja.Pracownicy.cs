/*
 * Loads employee records from the FK data into DataSet tables and builds a list of FK document
 * definitions. Each call uses either direct SQL over WelvaNex.BazaFKCnnStr or late-bound COM
 * objects found by ProgID. WelvaNex.FKForte, WelvaNex.Sage50c and the version numbers iItgWersja
 * and ItgWersja pick the ProgID prefix, the table and schema, and whether records are keyed by
 * Pozycja or Id. ZaladujPracownikowFind and ZaladujPracownikowFindExact translate the caller's
 * field name and route to the SQL search or to one of two COM searches; each COM path first opens
 * a database object and then a record object bound to it. Search results go to the "Pracownicy"
 * table, and the PD delegate gets (total, current, flag) calls that end with (0, 0, false).
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace TalveTec
{
    public partial class Integracja
    {
        /// <summary>
        /// Adds to ds the employee rows whose position equals id. With FKForte and iItgWersja 601
        /// or higher it queries SQL; otherwise it reads through the COM record object. The COM
        /// branch needs ds to already hold a "PracownicySzczegol" table with the columns written
        /// below, while da.Fill creates that table when it is absent. When nothing matches, the
        /// table is left unchanged.
        /// </summary>
        public void ZaladujPracownikaPoId(ref DataSet ds, long id)
        {
            if (WelvaNex.FKForte && (iItgWersja >= 601))
            {
                // Sets the schema prefix for fk_pracownicy: "dbo." while ItgWersja is below 770
                // and "FK." from 770 on. This test reads ItgWersja, while the branch condition
                // above reads iItgWersja.
                string sPoczatek = "dbo.";
                if (ItgWersja >= 770)
                    sPoczatek = "FK.";
                SqlDataAdapter da = new SqlDataAdapter("", WelvaNex.BazaFKCnnStr);
                // The name is built in SQL as Imie1 + ' ' + Imie2. isnull turns a missing second
                // name into '', so the sum does not become NULL; Imie1 "Jan" with no Imie2 gives
                // "Jan ". id is a long and is appended as its decimal text.
                da.SelectCommand.CommandText = "select \n" +
                                               " f.Pozycja as Id, \n" +
                                               " f.Imie1 + ' ' + isnull(Imie2, '') as Imie, \n" +
                                               " f.Nazwisko, \n" +
                                               " f.NIP, \n" +
                                               " f.st_Kod as KodPocztowy, \n" +
                                               " f.Pesel as Pesel, \n" +
                                               " f.ST_Miejscowosc as Miasto, \n" +
                                               " f.st_Ulica as Ulica, \n" +
                                               " f.st_numerDomu as nrDomu, \n" +
                                               " f.st_numerMieszk as nrMieszkania, \n" +
                                               " f.Telefon as telefon1, \n" +
                                               " f.rch_symbol as Bank, \n" +
                                               " f.rch_numer as Konto \n" +
                                               "from  " + sPoczatek + "fk_pracownicy f \n" +
                                               "where \n" +
                                               " f.pozycja = " + id.ToString();
                // Any error from Fill is swallowed, so a failed query leaves ds as it was and
                // shows no message.
                try
                {
                    da.Fill(ds, "PracownicySzczegol");
                }
                catch
                {
                }
                finally
                {
                    // The adapter is disposed on both the success path and the error path.
                    da.Dispose();
                }
            }
            else
            {
                object objDisp = null;
                object objRecord = null;
                System.Type objIntegracjaType = null;
                System.Type objRecordType = null;
                try
                {
                    // If GetIntegracjaType yields null, the method ends quietly and loads nothing.
                    objIntegracjaType = GetIntegracjaType();
                    if (objIntegracjaType == null)
                    {
                        return;
                    }

                    objDisp = CreateDisp();

                    // A null from CreateDisp also ends the method with nothing loaded; the finally
                    // block still runs.
                    if (objDisp == null) return;

                    int iOpen = 0;
                    // isOpen is asked of the database object. Only a positive result goes on to
                    // create and read the record object.
                    iOpen = (int)objIntegracjaType.InvokeMember("isOpen", System.Reflection.BindingFlags.InvokeMethod, null, objDisp, null);
                    if (iOpen > 0)
                    {
                        string[] tmpStr = new string[10];

                        // Sage50c is checked only under FKForte; outside Forte the MXDokFK record
                        // type is always used.
                        if (WelvaNex.FKForte)
                        {
                            if (WelvaNex.Sage50c)
                                objRecordType = System.Type.GetTypeFromProgID("ITGSage50.SyncroSubject");
                            else
                                objRecordType = System.Type.GetTypeFromProgID("MXDokFKForte.SyncroSubject");
                        }
                        else
                        {
                            objRecordType = System.Type.GetTypeFromProgID("MXDokFK.SyncroSubject");
                        }
                        objRecord = System.Activator.CreateInstance(objRecordType);
                        object[] objParams = { objDisp, 1 };
                        // Binds the record object to the open database object. The arguments are
                        // the database object and the constant 1.
                        objRecordType.InvokeMember("Open", System.Reflection.BindingFlags.InvokeMethod, null, objRecord, objParams);
                        // ustaw na records
                        if (iItgWersja >= 600)
                        {
                            // From iItgWersja 600 on, the record is located by position
                            // (GetRecByPoz); below 600 it is located by Id (GetRecById). The long
                            // id is cast to int for the call. A return of 0 means a record was
                            // found, and only then is a row built.
                            iOpen = Convert.ToInt32(objRecordType.InvokeMember("GetRecByPoz", System.Reflection.BindingFlags.InvokeMethod, null, objRecord, new object[] { (int)id }));
                        }
                        else
                        {
                            iOpen = Convert.ToInt32(objRecordType.InvokeMember("GetRecById", System.Reflection.BindingFlags.InvokeMethod, null, objRecord, new object[] { (int)id }));
                        }
                        if (iOpen == 0)
                        {
                            // The row comes from the existing table. If ds has no
                            // "PracownicySzczegol" table, the NewRow call throws and the catch
                            // below shows the message.
                            DataRow dr = (ds.Tables["PracownicySzczegol"]).NewRow();
                            if (iItgWersja >= 600)
                            {
                                // The Id column is filled from the same field that was used for
                                // the lookup, Pozycja or Id, so it matches the requested key.
                                dr["Id"] = Convert.ToInt32(objRecordType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objRecord, new object[] { "Pozycja" }));
                            }
                            else
                            {
                                dr["Id"] = Convert.ToInt32(objRecordType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objRecord, new object[] { "Id" }));
                            }
                            // C# string concatenation treats a null part as empty, so a missing
                            // Imie2 gives "Jan " as in the SQL branch.
                            dr["Imie"] = ((string)objRecordType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objRecord, new object[] { "Imie1" })) + " " +
                                         ((string)objRecordType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objRecord, new object[] { "Imie2" }));
                            dr["Nazwisko"] = (string)objRecordType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objRecord, new object[] { "Nazwisko" });
                            dr["NIP"] = (string)objRecordType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objRecord, new object[] { "NIP" });
                            // The names passed to Value are the COM object's field names and
                            // differ from the row columns they fill, for example Miejscowosc goes
                            // to Miasto and nrRachunku goes to Konto.
                            dr["Miasto"] = (string)objRecordType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objRecord, new object[] { "Miejscowosc" });
                            dr["kodPocztowy"] = (string)objRecordType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objRecord, new object[] { "kodPocztowy" });
                            dr["ulica"] = (string)objRecordType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objRecord, new object[] { "ulica" });
                            dr["nrMieszkania"] = (string)objRecordType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objRecord, new object[] { "nrMieszkania" });
                            dr["nrDomu"] = (string)objRecordType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objRecord, new object[] { "nrDomu" });
                            dr["Pesel"] = (string)objRecordType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objRecord, new object[] { "pesel" });
                            dr["telefon1"] = (string)objRecordType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objRecord, new object[] { "telefon1" });
                            dr["Bank"] = (string)objRecordType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objRecord, new object[] { "Bank" });
                            dr["Konto"] = (string)objRecordType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objRecord, new object[] { "nrRachunku" });
                            // The row is added only after every field has been read, so an
                            // exception partway through leaves no partial row in the table.
                            ds.Tables["PracownicySzczegol"].Rows.Add(dr);
                        }
                        // Only the record object is released here.
                        Marshal.ReleaseComObject(objRecord);
                    }
                }
                catch (Exception Ex)
                {
                    // Errors surface only as a MessageBox; the caller gets no return value or
                    // exception to check.
                    System.Windows.Forms.MessageBox.Show(Ex.Message);
                }
                finally
                {
                    objDisp = null;
                    objRecord = null;
                    objIntegracjaType = null;
                    objRecordType = null;
                }
            }
        }

        /// <summary>
        /// Prefix search on one field. Under Forte it maps "miasto" and "imie" to a SQL column or
        /// expression and runs a LIKE search. Otherwise sPole goes unchanged to
        /// ZaladujPracownikowFindBT, which uses it as a DataRow column name.
        /// </summary>
        public void ZaladujPracownikowFind(ref DataSet ds, Delegate PD, string sPole, string sWartosc)
        {
            if (WelvaNex.FKForte)
            {
                // Any other field name is spliced into the SQL as given. For example, "imie"
                // becomes the concatenated name expression, so "Jan%" is matched against "Jan
                // Adam" built from both names.
                if (sPole == "miasto")
                    sPole = "st_Miejscowosc";
                if (sPole == "imie")
                    sPole = "Imie1 + ' ' + isnull(Imie2, '')";
                ZaladujPracownikowFindForte(ref ds, PD, sPole, sWartosc, false);
            }
            else
            {
                // Here sPole indexes the DataRow, so it must name a column filled there (Id, Imie,
                // Nazwisko, NIP, Ulica or Miasto). DataTable column lookup falls back to a
                // case-insensitive match, so "miasto" finds Miasto.
                ZaladujPracownikowFindBT(ref ds, PD, sPole, sWartosc);
            }
        }


        /// <summary>
        /// Exact-match search on one field. Under Forte it uses SQL with "=". Otherwise it uses the
        /// COM record's own lookup, which needs COM field names rather than row column names.
        /// </summary>
        public void ZaladujPracownikowFindExact(ref DataSet ds, Delegate PD,  string sPole, string sWartosc)
        {
            if (WelvaNex.FKForte)
            {
                if (sPole == "miasto")
                    sPole = "st_Miejscowosc";
                if (sPole == "imie")
                    sPole = "Imie1 + ' ' + isnull(Imie2, '')";
                ZaladujPracownikowFindForte(ref ds, PD, sPole, sWartosc, true);
            }
            else
            {
                // ZaladujPracownikowFindExactBT writes sPole through the record's Value property,
                // so the caller's names are mapped to the COM field names Miejscowosc and Imie1.
                if (sPole == "miasto")
                    sPole = "Miejscowosc";
                if (sPole == "imie")
                    sPole = "Imie1";
                // Below version 600, records carry Id instead of Pozycja, so "pozycja" is renamed
                // only for those versions.
                if (iItgWersja < 600)
                {
                    if (sPole == "pozycja")
                        sPole = "Id";
                }
                ZaladujPracownikowFindExactBT(ref ds, PD, sPole, sWartosc);
            }
        }


        public void ZaladujPracownikowFindForte(ref DataSet ds, Delegate PD, string sPole, string sWartosc, bool bExact)
        {
            try
            {
                SqlDataAdapter da = new SqlDataAdapter("", WelvaNex.BazaFKCnnStr);
                // From iItgWersja 600 on, it reads fk_pracownicy and returns pozycja as id; the
                // table has no prefix below ItgWersja 770 and the "FK." prefix from 770 on. Below
                // 600 it reads pracownicy, keyed by id.
                if (iItgWersja >= 600)
                {
                    string sPoczatek = "";
                    if (ItgWersja >= 770)
                        sPoczatek = "FK.";
                    da.SelectCommand.CommandText = "select pozycja as  id, imie1 + ' ' + isnull(imie2, '') as Imie, Nazwisko, NIP, st_ulica as Ulica, st_miejscowosc as Miasto from " + sPoczatek + "fk_pracownicy where " + sPole + " " + (bExact ? "=" : "like") + " @wartosc";
                }
                else
                {
                    // Older tables have no pozycja column, so a "pozycja" search is redirected to
                    // id.
                    if (sPole == "pozycja")
                        sPole = "id";
                    da.SelectCommand.CommandText = "select id, imie1 + ' ' + isnull(imie2, '') as Imie, Nazwisko, NIP, st_ulica as Ulica, st_miejscowosc as Miasto from pracownicy where " + sPole + " " + (bExact ? "=" : "like") + " @wartosc";
                }
                // Example: sWartosc "Kow" in like mode becomes "Kow%", a prefix match, while exact
                // mode passes "Kow". A null value is treated as "", so a like search with no value
                // becomes "%" and matches every row.
                da.SelectCommand.Parameters.AddWithValue("@wartosc", (sWartosc ?? "") + (bExact ? "" : "%"));
                // Because SQL gives no running count, progress is reported as fixed steps: 50 of
                // 100 before the query and 100 of 100 after it.
                object[] objPar = new object[] { 100, 50, true };
                PD.Method.Invoke(PD.Target, objPar);
                // Fill appends the results to "Pracownicy" and creates that table if ds lacks it.
                da.Fill(ds, "Pracownicy");
                objPar = new object[] { 100, 100, true };
                PD.Method.Invoke(PD.Target, objPar);
            }

            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message);
            }
            finally
            {
                // This closing call sits in finally, so the (0, 0, false) notification is sent
                // even after an error.
                PD.Method.Invoke(PD.Target, new object[] { 0, 0, false });
            }
        }


        /// <summary>
        /// Prefix search through COM. It walks every record of the record object, copies each one
        /// into a new row, and keeps only the rows whose sPole column starts with sWartosc,
        /// ignoring case. ds must already hold a "Pracownicy" table.
        /// </summary>
        public void ZaladujPracownikowFindBT(ref DataSet ds, Delegate PD, string sPole, string sWartosc)
        {
            object objDisp = null;
            object objRecord = null;
            System.Type objIntegracjaType = null;
            System.Type objRecordType = null;

            try
            {
                objIntegracjaType = GetIntegracjaType();

                if (objIntegracjaType == null)
                {
                    return;
                }
                
                // Opens the database object with BazaFK, UserFK and HasloFK, in that order.
                object[] ConnPar = { WelvaNex.BazaFK, WelvaNex.UserFK, WelvaNex.HasloFK };
                objDisp = System.Activator.CreateInstance(objIntegracjaType);
                try
                {
                    objIntegracjaType.InvokeMember("Open", System.Reflection.BindingFlags.InvokeMethod, null, objDisp, ConnPar);
                }
                catch (Exception Ex)
                {
                    // Reflection wraps an error thrown by the invoked member in a
                    // TargetInvocationException, so the inner message is shown when there is one.
                    // The object is then released and the method returns without rows.
                    if (Ex.InnerException == null)
                    {
                        System.Windows.Forms.MessageBox.Show(Ex.Message);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(Ex.InnerException.Message);
                    }
                    Marshal.ReleaseComObject(objDisp);
                    objIntegracjaType = null;
                    return;
                }
                ConnPar = null;
                // Searching continues only if isOpen on the database object reports a positive
                // value.
                int iOpen = (int)objIntegracjaType.InvokeMember("isOpen", System.Reflection.BindingFlags.InvokeMethod, null, objDisp, null);
                if (iOpen > 0)
                {
                    string[] tmpStr = new string[10];

                    if (WelvaNex.FKForte)
                    {
                        if (WelvaNex.Sage50c)
                            objRecordType = System.Type.GetTypeFromProgID("ITGSage50.SyncroSubject");
                        else
                            objRecordType = System.Type.GetTypeFromProgID("MXDokFKForte.SyncroSubject");

                    }
                    else
                    {
                        objRecordType = System.Type.GetTypeFromProgID("MXDokFK.SyncroSubject");
                    }
                    objRecord = System.Activator.CreateInstance(objRecordType);
                    object[] objParams = { objDisp, 1 };
                    objRecordType.InvokeMember("Open", System.Reflection.BindingFlags.InvokeMethod, null, objRecord, objParams);
                    // GetFirstRec and GetNext return 0 while they are positioned on a record, and
                    // any other value ends the loop. An empty set runs no iterations.
                    iOpen = Convert.ToInt32( objRecordType.InvokeMember("GetFirstRec", System.Reflection.BindingFlags.InvokeMethod, null, objRecord, null) );
                    // RecordCount serves only as the progress total; the first notification is
                    // (count, 0, true).
                    long l_Count = Convert.ToInt64(objRecordType.InvokeMember("RecordCount", System.Reflection.BindingFlags.GetProperty, null, objRecord, null));
                    long l_CountActualy = 0;
                    object[] objPar = new object[] { l_Count, 0, true };
                    PD.Method.Invoke(PD.Target, objPar);
                    while (iOpen == 0)
                    {
                        l_CountActualy++;
                        // The guard keeps current at or below total. If RecordCount says 3 but a
                        // fourth record is read, no call is made for it, and the last report stays
                        // (3, 3).
                        if (l_Count >= l_CountActualy)
                            PD.Method.Invoke(PD.Target, new object[] { l_Count, l_CountActualy, true });
                        // A row is created for every record but added only when it passes the
                        // filter below.
                        DataRow dr = (ds.Tables["Pracownicy"]).NewRow();
                        if (iItgWersja >= 600)
                        {
                            dr["Id"] = Convert.ToInt32(objRecordType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objRecord, new object[] { "Pozycja" }));
                        }
                        else
                        {
                            dr["Id"] = Convert.ToInt32(objRecordType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objRecord, new object[] { "Id" }));
                        }
                        dr["Imie"] = ((string)objRecordType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objRecord, new object[] { "Imie1" })) + " " +
                                     ((string)objRecordType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objRecord, new object[] { "Imie2" }));
                        dr["Nazwisko"] = (string)objRecordType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objRecord, new object[] { "Nazwisko" });
                        dr["NIP"] = (string)objRecordType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objRecord, new object[] { "NIP" });
                        dr["Ulica"] = (string)objRecordType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objRecord, new object[] { "ulica" });
                        dr["Miasto"] = (string)objRecordType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objRecord, new object[] { "Miejscowosc" });
                        // Example: sWartosc "kow" and Nazwisko "Kowalski". The length 8 is at
                        // least 3, and "Kow" upper-cased is "KOW", equal to "KOW", so the row is
                        // kept. Values shorter than sWartosc are skipped, an empty sWartosc keeps
                        // every row, and a null sWartosc or an unknown column name throws into the
                        // catch.
                        if (dr[sPole].ToString().Length >= sWartosc.Length)
                            if (dr[sPole].ToString().Substring(0, sWartosc.Length).ToUpper() == sWartosc.ToUpper())
                                ds.Tables["Pracownicy"].Rows.Add(dr);
                        iOpen = Convert.ToInt32(objRecordType.InvokeMember("GetNext", System.Reflection.BindingFlags.InvokeMethod, null, objRecord, null));
                    }
                    // Both COM objects are released and the progress closing call is made only on
                    // this successful path.
                    Marshal.ReleaseComObject(objDisp);
                    Marshal.ReleaseComObject(objRecord);
                    PD.Method.Invoke(PD.Target, new object[] { 0, 0, false });
                }
            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message);
            }
            finally
            {
                objDisp = null;
                objRecord = null;
                objIntegracjaType = null;
                objRecordType = null;
            }
        }

        /// <summary>
        /// Exact search through the COM object's own lookup. The record is cleared and sPole is set
        /// to sWartosc, CheckIfExists's result is taken as the match count, and each match is
        /// fetched by its index. Every fetched match is added with no client-side filter.
        /// </summary>
        public void ZaladujPracownikowFindExactBT(ref DataSet ds, Delegate PD, string sPole, string sWartosc)
        {
            object objDisp = null;
            object objRecord = null;
            System.Type objIntegracjaType = null;
            System.Type objRecordType = null;

            try
            {
                objIntegracjaType = GetIntegracjaType();

                if (objIntegracjaType == null)
                {
                    return;
                }

                object[] ConnPar = { WelvaNex.BazaFK, WelvaNex.UserFK, WelvaNex.HasloFK };
                objDisp = System.Activator.CreateInstance(objIntegracjaType);
                try
                {
                    objIntegracjaType.InvokeMember("Open", System.Reflection.BindingFlags.InvokeMethod, null, objDisp, ConnPar);
                }
                catch (Exception Ex)
                {
                    if (Ex.InnerException == null)
                    {
                        System.Windows.Forms.MessageBox.Show(Ex.Message);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(Ex.InnerException.Message);
                    }
                    Marshal.ReleaseComObject(objDisp);
                    objIntegracjaType = null;
                    return;
                }
                ConnPar = null;
                int iOpen = (int)objIntegracjaType.InvokeMember("isOpen", System.Reflection.BindingFlags.InvokeMethod, null, objDisp, null);
                if (iOpen > 0)
                {
                    string[] tmpStr = new string[10];

                    if (WelvaNex.FKForte)
                    {
                        if (WelvaNex.Sage50c)
                            objRecordType = System.Type.GetTypeFromProgID("ITGSage50.SyncroSubject");
                        else
                            objRecordType = System.Type.GetTypeFromProgID("MXDokFKForte.SyncroSubject");
                    }
                    else
                    {
                        objRecordType = System.Type.GetTypeFromProgID("MXDokFK.SyncroSubject");
                    }
                    objRecord = System.Activator.CreateInstance(objRecordType);
                    object[] objParams = { objDisp, 1 };
                    objRecordType.InvokeMember("Open", System.Reflection.BindingFlags.InvokeMethod, null, objRecord, objParams);
                    // Clearing comes before the single Value assignment; the assignment takes the
                    // field name and the value as its two index arguments.
                    objRecordType.InvokeMember("ClearRecord", System.Reflection.BindingFlags.InvokeMethod, null, objRecord, null);
                    objRecordType.InvokeMember("Value", System.Reflection.BindingFlags.SetProperty, null, objRecord, new object[] { sPole, sWartosc });
                    object objCount = objRecordType.InvokeMember("CheckIfExists", System.Reflection.BindingFlags.InvokeMethod, null, objRecord, null );
                    iOpen =  Convert.ToInt32(objCount);
                    int i = 0;

                    // The first progress notification is (count, 0, true); a count of 0 skips the
                    // loop but still sends the closing call.
                    object[] objPar = new object[] { iOpen, 0, true };
                    PD.Method.Invoke(PD.Target, objPar);
                    while (i < iOpen)
                    {
                        // Progress reports i before it is incremented, so three matches give (3,
                        // 0), (3, 1) and (3, 2).
                        PD.Method.Invoke(PD.Target, new object[] { iOpen, i, true });
                        long lPoz = 0;
                        DataRow dr = (ds.Tables["Pracownicy"]).NewRow();
                        if (iItgWersja >= 600)
                        {
                            // i++ passes the current index and then advances it. GetExistingPoz(i)
                            // returns the position of the i-th match, and GetRecByPoz loads that
                            // record before its fields are read. Below version 600 the same
                            // happens through GetExistingId and GetRecById.
                            lPoz = Convert.ToInt64(objRecordType.InvokeMember("GetExistingPoz", System.Reflection.BindingFlags.InvokeMethod, null, objRecord, new object[] { i++ }));
                            objRecordType.InvokeMember("GetRecByPoz", System.Reflection.BindingFlags.InvokeMethod, null, objRecord, new object[] { lPoz });
                            dr["Id"] = Convert.ToInt32(objRecordType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objRecord, new object[] { "Pozycja" }));
                        }
                        else
                        {
                            lPoz = Convert.ToInt64(objRecordType.InvokeMember("GetExistingId", System.Reflection.BindingFlags.InvokeMethod, null, objRecord, new object[] { i++ }));
                            objRecordType.InvokeMember("GetRecById", System.Reflection.BindingFlags.InvokeMethod, null, objRecord, new object[] { lPoz });
                            dr["Id"] = Convert.ToInt32(objRecordType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objRecord, new object[] { "Id" }));
                        }
                        dr["Imie"] = ((string)objRecordType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objRecord, new object[] { "Imie1" })) + " " +
                                     ((string)objRecordType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objRecord, new object[] { "Imie2" }));
                        dr["Nazwisko"] = (string)objRecordType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objRecord, new object[] { "Nazwisko" });
                        dr["NIP"] = (string)objRecordType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objRecord, new object[] { "NIP" });
                        dr["Ulica"] = (string)objRecordType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objRecord, new object[] { "ulica" });
                        dr["Miasto"] = (string)objRecordType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objRecord, new object[] { "Miejscowosc" });
                        ds.Tables["Pracownicy"].Rows.Add(dr);
                    }
                    PD.Method.Invoke(PD.Target, new object[] { 0, 0, false });

                    Marshal.ReleaseComObject(objDisp);
                    Marshal.ReleaseComObject(objRecord);
                }
            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message);
            }
            finally
            {
                objDisp = null;
                objRecord = null;
                objIntegracjaType = null;
                objRecordType = null;
            }
        }

        /// <summary>
        /// Returns the FK document definitions of a few register kinds as strings of the form
        /// "skrot - [TAG] nazwa". Several failure cases fall back to a single default bank
        /// statement entry or to one empty string.
        /// </summary>
        public string[] ListaDokumentowFK()
        {
            object objDisp = null;
            object objRecord = null;
            System.Type objIntegracjaType = null;
            System.Type objRecordType = null;
            string sTmp3 = "";

            try
            {
                Int32 val = WelvaNex.AktualnyIndeksRokFK;
                // A negative year index returns the default entry without touching COM.
                if (val < 0)
                {
                    return new string[] { "WB - [WB] Wyciąg bankowy" };
                }

                // The database ProgID prefix follows the same FKForte and Sage50c choice as the
                // record types elsewhere in the file.
                if (WelvaNex.FKForte)
                {
                    if (WelvaNex.Sage50c)
                        objIntegracjaType = System.Type.GetTypeFromProgID("ITGSage50.BtDatabase");
                    else
                    {
                        objIntegracjaType = System.Type.GetTypeFromProgID("MXDokFKForte.BtDatabase");
                    }
                }
                else
                {
                    objIntegracjaType = System.Type.GetTypeFromProgID("MXDokFK.BtDatabase");
                }

                // GetTypeFromProgID returns null for an unregistered ProgID, and the result is
                // then an array holding one empty string.
                if (objIntegracjaType == null)
                    return new string[] { "" };

                object[] ConnPar = { WelvaNex.BazaFK, WelvaNex.UserFK, WelvaNex.HasloFK };
                objDisp = System.Activator.CreateInstance(objIntegracjaType);
                try
                {
                    objIntegracjaType.InvokeMember("Open", System.Reflection.BindingFlags.InvokeMethod, null, objDisp, ConnPar);
                }
                catch (Exception Ex)
                {
                    if (Ex.InnerException == null)
                    {
                        MessageBox.Show(Ex.Message);
                    } else
                    {
                        MessageBox.Show( Ex.InnerException.Message );
                    }
                    Marshal.ReleaseComObject(objDisp);
                    objIntegracjaType = null;
                    // If the database object fails to open, the caller gets the same default
                    // single entry as for a negative year index.
                    return new string[] { "WB - [WB] Wyciąg bankowy" };
                }
                ConnPar = null;
                int iOpen = (int)objIntegracjaType.InvokeMember("isOpen", System.Reflection.BindingFlags.InvokeMethod, null, objDisp, null);
                if (iOpen > 0)
                {
                    string[] tmpStr = new string[10];

                    if (WelvaNex.FKForte)
                    {
                        if (WelvaNex.Sage50c)
                            objRecordType = System.Type.GetTypeFromProgID("ITGSage50.DefDokum");
                        else
                            objRecordType = System.Type.GetTypeFromProgID("MXDokFKForte.DefDokum");
                    }
                    else
                    {
                        objRecordType = System.Type.GetTypeFromProgID("MXDokFK.DefDokum");
                    }
                    objRecord = System.Activator.CreateInstance(objRecordType);
                    // DefDokum is opened for the current year index, so the list depends on
                    // WelvaNex.AktualnyIndeksRokFK.
                    int iOkres = WelvaNex.AktualnyIndeksRokFK;
                    // Open takes the year index first and the database object second, the reverse
                    // of the (database, 1) order used for SyncroSubject.
                    object[] objParams = { iOkres, objDisp };
                    objRecordType.InvokeMember("Open", System.Reflection.BindingFlags.InvokeMethod, null, objRecord, objParams);
                    // MoveFirst and MoveNext return true while they are positioned on a
                    // definition, so the loop ends when one returns false.
                    bool iOpen2 = Convert.ToBoolean(objRecordType.InvokeMember("MoveFirst", System.Reflection.BindingFlags.InvokeMethod, null, objRecord, null));
                    int i = 0;
                    string sTmp = "";
                    string sTmp1 = "";
                    string sTmp2 = "";
                    var sTmp4 = new StringBuilder();
                    while (iOpen2)
                    {
                        sTmp = "";
                        string rodzaj = Convert.ToString(objRecordType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objRecord, new object[] { "dWzor" }));
                        // Only definitions whose dWzor is one of these five codes are listed, and
                        // the tag comes from the code; for example "14" gives "[WB] ".
                        if (rodzaj == "14" || rodzaj == "1" || rodzaj == "6" || rodzaj == "27" || rodzaj == "21") // WB || DP || RK || WBW || RKW
                        {
                            // The "^" separator goes before every listed entry after the first.
                            // sTmp3 is still "" inside the loop, so appending it adds nothing.
                            if (i > 0)
                            {
                                sTmp4.Append(sTmp3);
                                sTmp4.Append("^");
                            }
                            if (rodzaj == "14")
                                sTmp = "[WB] ";
                            if (rodzaj == "1")
                                sTmp = "[DP] ";
                            if (rodzaj == "6")
                                sTmp = "[RK] ";
                            if (rodzaj == "27")
                                sTmp = "[WBW] ";
                            if (rodzaj == "21")
                                sTmp = "[RKW] ";
                            sTmp2 = Convert.ToString(objRecordType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objRecord, new object[] { "dSkrot" }));
                            sTmp1 = Convert.ToString(objRecordType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, objRecord, new object[] { "dNazwa" }));
                            // Example: dSkrot "WB", dWzor "14" and dNazwa "Wyciąg bankowy" produce
                            // "WB - [WB] Wyciąg bankowy".
                            sTmp4.Append(sTmp3).Append(sTmp2).Append(" - ").Append(sTmp).Append(sTmp1);
                            i++;
                        }
                        iOpen2 =  Convert.ToBoolean(objRecordType.InvokeMember("MoveNext", System.Reflection.BindingFlags.InvokeMethod, null, objRecord, null));
                    }
                    sTmp3 = sTmp4.ToString();
                    // The COM objects are released only when the database reported open; the other
                    // paths just drop the references in finally.
                    Marshal.ReleaseComObject(objDisp);
                    Marshal.ReleaseComObject(objRecord);
                }
            }
            catch (Exception )
            {
            }
            finally
            {
                objDisp = null;
                objRecord = null;
                objIntegracjaType = null;
                objRecordType = null;
            }
            // Splitting on "^" turns "A - [DP] x^B - [RK] y" into two elements. No listed
            // definitions, a non-positive isOpen or a swallowed exception leave sTmp3 as "", which
            // gives one empty string. A "^" inside dSkrot or dNazwa would split that entry into
            // two.
            return sTmp3.Split("^".ToCharArray());
        }
    }
}
