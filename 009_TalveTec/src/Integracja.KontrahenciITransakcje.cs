/*
 * Reads and writes counterparties and transaction settlements through late-bound COM objects of an
 * accounting integration, plus one SQL stored procedure. Each COM routine follows the same
 * sequence: resolve the integration type, create and open it with the database, user and password
 * from WelvaNex, and check isOpen. It then creates a second COM object bound to the first and
 * drives it through InvokeMember calls on Value, ClearRecord and navigation methods. Results go
 * into caller-supplied DataSets or to caller delegates, and progress is reported through the PD
 * delegate as (total, position, flag) triples. Errors are shown in message boxes rather than
 * rethrown, and COM objects are released with Marshal.ReleaseComObject on the normal paths.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Net.Mail;
using System.IO;
using System.Resources;

namespace TalveTec
{
    public partial class Integracja
    {
        #region Odczyt

        /// <summary>
        /// Fills the Kontrahenci table of ds with each counterparty of kind TypKh whose field sPole
        /// equals sWartosc, as counted by CheckIfExists. The table must already exist with Id,
        /// Skrot, Ulica, Nazwa, Miasto and NIP columns, and rows are appended, not replaced. PD is
        /// called once with (count, 0, true), once per record with (count, index, true) and finally
        /// with (0, 0, false). Failures are shown to the user and the method simply returns.
        /// </summary>
        public void ZaladujKontrahentowFindExact(ref DataSet ds, Delegate PD, string sPole, string sWartosc, int TypKh)
        {
            // The value is passed unchanged as the second argument of the subject object's Open,
            // selecting which group of counterparties is searched.
            int iTypKh = TypKh;     //1 klienci 2 dostawcy
            object itg = null;
            object syn = null;
            Type itgType = null;
            Type synType = null;

            try
            {
                itgType = GetIntegracjaType();

                if (itgType == null) return;

                // Connection arguments for the integration object's Open, in the order database,
                // user, password.
                object[] Parms = new object[] { WelvaNex.BazaFK, WelvaNex.UserFK, WelvaNex.HasloFK };

                itg = Activator.CreateInstance(itgType);

                try
                {
                    // InvokeMember wraps exceptions thrown by the COM method in a
                    // TargetInvocationException, so the handler below prefers the inner
                    // exception's message, which carries the integration's own error text.
                    itgType.InvokeMember("Open", BindingFlags.InvokeMethod, null, itg, Parms);
                }
                catch (Exception exc)
                {
                    if (exc.InnerException == null)
                    {
                        MessageBox.Show(exc.Message);
                    }
                    else
                    {
                        MessageBox.Show(exc.InnerException.Message);
                    }

                    // The integration object is released before returning so the COM instance is
                    // not held until finalization.
                    Marshal.ReleaseComObject(itg);

                    itgType = null;

                    return;
                }

                Parms = null;


                // isOpen is read back as an int, and only a positive value continues; otherwise
                // the method ends without touching ds.
                int iOpen = (int)(itgType.InvokeMember("isOpen", System.Reflection.BindingFlags.InvokeMethod, null, itg, null));

                if (iOpen > 0)
                {
                    string[] Par = new string[10];

                    // The ProgID of the subject object depends on two WelvaNex flags: FKForte with
                    // Sage50c, FKForte alone, or neither, giving three possible classes.
                    // Type.GetTypeFromProgID returns null for an unregistered ProgID, and
                    // Activator.CreateInstance then throws into the outer handler.
                    if (WelvaNex.FKForte)
                    {
                        if (WelvaNex.Sage50c)
                            synType = Type.GetTypeFromProgID("ITGSage50.SyncroSubject");
                        else
                            synType = Type.GetTypeFromProgID("MXDokFKForte.SyncroSubject");
                    }
                    else
                    {
                        synType = Type.GetTypeFromProgID("MXDokFK.SyncroSubject");
                    }
                    syn = Activator.CreateInstance(synType);

                    object[] Parms2 = new object[2] { itg, iTypKh };

                    synType.InvokeMember("Open", System.Reflection.BindingFlags.InvokeMethod, null, syn, Parms2);

                    // The record is cleared so only the single search field set next takes part in
                    // CheckIfExists.
                    synType.InvokeMember("ClearRecord", System.Reflection.BindingFlags.InvokeMethod, null, syn, null);
                    // The subject object's field is spelled Pozycja, so a lowercase pozycja from
                    // the caller is mapped to it; any other name is passed as given.
                    if (sPole == "pozycja") sPole = "Pozycja";
                    synType.InvokeMember("Value", System.Reflection.BindingFlags.SetProperty, null, syn, new object[2] { sPole, sWartosc });
                    // CheckIfExists returns the number of matching records, reused as iOpen for
                    // the loop bound; for example 3 matches give rows for indexes 0, 1 and 2, and
                    // 0 matches add nothing.
                    object o = synType.InvokeMember("CheckIfExists", System.Reflection.BindingFlags.InvokeMethod, null, syn, null);
                    iOpen = System.Convert.ToInt32(o);

                    int i = 0;

                    object[] prms = new object[3] { iOpen, 0, true };

                    // Initial progress call, so the caller can set its range to the match count
                    // before any record is read.
                    PD.Method.Invoke(PD.Target, prms);

                    while (i < iOpen)
                    {
                        PD.Method.Invoke(PD.Target, new object[3] { iOpen, i, true });
                        DataRow myRowD = ds.Tables["Kontrahenci"].NewRow();

                        long l = 0;
                        // With integration version 600 or later, matches are addressed by position
                        // and the Id column takes the record's Pozycja; older versions use
                        // GetExistingId and GetRecById and the Id field. In both branches i++
                        // advances the loop index inside the argument array, after the current
                        // value has been passed.
                        if (iItgWersja >= 600)
                        {
                            l = Convert.ToInt64(synType.InvokeMember("GetExistingPoz", System.Reflection.BindingFlags.InvokeMethod, null, syn, new object[1] { i++ }));
                            synType.InvokeMember("GetRecByPoz", System.Reflection.BindingFlags.InvokeMethod, null, syn, new object[1] { l });
                            myRowD["Id"] = Convert.ToInt32(synType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, syn, new object[1] { "Pozycja" }));
                        }
                        else
                        {
                            l = Convert.ToInt64(synType.InvokeMember("GetExistingId", System.Reflection.BindingFlags.InvokeMethod, null, syn, new object[1] { i++ }));
                            synType.InvokeMember("GetRecById", System.Reflection.BindingFlags.InvokeMethod, null, syn, new object[1] { l });
                            myRowD["Id"] = Convert.ToInt32(synType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, syn, new object[1] { "Id" }));
                        }

                        // The casts to string rely on each Value coming back as a string; Miasto
                        // is filled from the Miejscowosc field.
                        myRowD["Skrot"] = (string)synType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, syn, new object[1] { "Skrot" });
                        myRowD["Ulica"] = (string)synType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, syn, new object[1] { "Ulica" });
                        myRowD["Nazwa"] = (string)synType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, syn, new object[1] { "Nazwa" });
                        myRowD["Miasto"] = (string)synType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, syn, new object[1] { "Miejscowosc" });
                        myRowD["NIP"] = (string)synType.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, syn, new object[1] { "NIP" });

                        ds.Tables["Kontrahenci"].Rows.Add(myRowD);

                    }
                    // Final progress call with flag false once all matches have been added.
                    PD.Method.Invoke(PD.Target, new object[3] { 0, 0, false });

                    Marshal.ReleaseComObject(itg);
                    Marshal.ReleaseComObject(syn);
                }
            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message);
            }
            finally
            {
                // Only the local references are cleared here; the COM objects are released on the
                // paths above.
                itg = null;
                syn = null;
                synType = null;
            }
        }

        /// <summary>
        /// Adds a counterparty of kind 2, supplier per the comment below, unless one with the same
        /// Skrot already exists. Returns false when the integration type can't be resolved, its
        /// Open fails, or the Skrot is taken; the other paths end in true.
        /// </summary>
        public bool ZapiszNowegoKontrahenta(string sSkrot, string sNazwa, string sRegon,
            string sTelefony, string sMail, string sFax, string sMiasto, string sUlica, string sKraj,
            string sKonto1, string sKonto2, string sBank1, string sBank2, string sNIP, string sPESEL, string sKodPocztowy)
        {
            // Fixed kind passed to the subject object's Open, so callers can't choose another.
            int iTypKh = 2;     // Dostawca = 2
            object itg = null;
            object syn = null;
            Type itgType = null;
            Type synType = null;

            try
            {
                itgType = GetIntegracjaType();

                if (itgType == null) return false;

                object[] Parms = new object[] { WelvaNex.BazaFK, WelvaNex.UserFK, WelvaNex.HasloFK };

                itg = Activator.CreateInstance(itgType);

                try
                {
                    // As in the lookup method, the inner exception's message is preferred because
                    // InvokeMember wraps errors raised by the COM call.
                    itgType.InvokeMember("Open", BindingFlags.InvokeMethod, null, itg, Parms);
                }
                catch (Exception exc)
                {
                    if (exc.InnerException == null)
                    {
                        MessageBox.Show(exc.Message);
                    }
                    else
                    {
                        MessageBox.Show(exc.InnerException.Message);
                    }

                    Marshal.ReleaseComObject(itg);

                    itgType = null;

                    return false;
                }

                Parms = null;


                // Only a positive isOpen proceeds to the duplicate check and insert.
                int iOpen = (int)(itgType.InvokeMember("isOpen", System.Reflection.BindingFlags.InvokeMethod, null, itg, null));

                if (iOpen > 0)
                {
                    string[] Par = new string[10];

                    // Same three-way ProgID choice as in ZaladujKontrahentowFindExact, so both
                    // methods work on the same class of subject object.
                    if (WelvaNex.FKForte)
                    {
                        if (WelvaNex.Sage50c)
                            synType = Type.GetTypeFromProgID("ITGSage50.SyncroSubject");
                        else
                            synType = Type.GetTypeFromProgID("MXDokFKForte.SyncroSubject");
                    }
                    else
                    {
                        synType = Type.GetTypeFromProgID("MXDokFK.SyncroSubject");
                    }
                    syn = Activator.CreateInstance(synType);

                    object[] prms = new object[2] { itg, iTypKh };

                    synType.InvokeMember("Open", System.Reflection.BindingFlags.InvokeMethod, null, syn, prms);

                    // sprawdzamy czy taki kontrahent juz istnieje, jak tak to nie wpisujemy
                    synType.InvokeMember("ClearRecord", System.Reflection.BindingFlags.InvokeMethod, null, syn, null);
                    // The duplicate check uses Skrot alone; name, NIP and the other fields are not
                    // compared, so an existing "ABC" blocks a new "ABC" even with a different NIP.
                    synType.InvokeMember("Value", System.Reflection.BindingFlags.SetProperty, null, syn, new object[2] { "Skrot", sSkrot });
                    
                    object o = synType.InvokeMember("CheckIfExists", System.Reflection.BindingFlags.InvokeMethod, null, syn, null);
                    iOpen = System.Convert.ToInt32(o);

                    // jak istnieje zwolnij obiekty i wyjdz
                    if (iOpen > 0)
                    {
                        // Both objects are released before the early return, since the finally
                        // block only nulls the references.
                        Marshal.ReleaseComObject(itg);
                        Marshal.ReleaseComObject(syn);
                        return false;
                    }

                    // jak nie wstaw kontrahenta
                    synType.InvokeMember("ClearRecord", System.Reflection.BindingFlags.InvokeMethod, null, syn, null);

                    // After the second ClearRecord the Skrot is set again, because clearing also
                    // erased the value used for the search. Field names are passed exactly as the
                    // subject object expects, including lowercase ones such as regon and ulica,
                    // and sTelefony goes into the single telefon1 field.
                    synType.InvokeMember("Value", System.Reflection.BindingFlags.SetProperty, null, syn, new object[2] { "Skrot", sSkrot });
                    synType.InvokeMember("Value", System.Reflection.BindingFlags.SetProperty, null, syn, new object[2] { "Nazwa", sNazwa });
                    synType.InvokeMember("Value", System.Reflection.BindingFlags.SetProperty, null, syn, new object[2] { "NIP", sNIP });
                    synType.InvokeMember("Value", System.Reflection.BindingFlags.SetProperty, null, syn, new object[2] { "PESEL", sPESEL });
                    synType.InvokeMember("Value", System.Reflection.BindingFlags.SetProperty, null, syn, new object[2] { "KodPocztowy", sKodPocztowy });
                    synType.InvokeMember("Value", System.Reflection.BindingFlags.SetProperty, null, syn, new object[2] { "Miejscowosc", sMiasto });
                    synType.InvokeMember("Value", System.Reflection.BindingFlags.SetProperty, null, syn, new object[2] { "regon", sRegon });
                    synType.InvokeMember("Value", System.Reflection.BindingFlags.SetProperty, null, syn, new object[2] { "telefon1", sTelefony });
                    synType.InvokeMember("Value", System.Reflection.BindingFlags.SetProperty, null, syn, new object[2] { "email", sMail });
                    synType.InvokeMember("Value", System.Reflection.BindingFlags.SetProperty, null, syn, new object[2] { "fax", sFax });
                    synType.InvokeMember("Value", System.Reflection.BindingFlags.SetProperty, null, syn, new object[2] { "ulica", sUlica });
                    synType.InvokeMember("Value", System.Reflection.BindingFlags.SetProperty, null, syn, new object[2] { "kodKraju", sKraj });
                    // With FKForte only the first bank and account are written, and sBank2 and
                    // sKonto2 are not used; otherwise both pairs go into Bank/Bank2 and
                    // nrRachunku/nrRachunku2.
                    if (WelvaNex.FKForte)
                    {
                        synType.InvokeMember("Value", System.Reflection.BindingFlags.SetProperty, null, syn, new object[2] { "Bank", sBank1 });
                        synType.InvokeMember("Value", System.Reflection.BindingFlags.SetProperty, null, syn, new object[2] { "nrRachunku", sKonto1 });
                    }
                    else
                    {
                        synType.InvokeMember("Value", System.Reflection.BindingFlags.SetProperty, null, syn, new object[2] { "Bank", sBank1 });
                        synType.InvokeMember("Value", System.Reflection.BindingFlags.SetProperty, null, syn, new object[2] { "Bank2", sBank2 });
                        synType.InvokeMember("Value", System.Reflection.BindingFlags.SetProperty, null, syn, new object[2] { "nrRachunku", sKonto1 });
                        synType.InvokeMember("Value", System.Reflection.BindingFlags.SetProperty, null, syn, new object[2] { "nrRachunku2", sKonto2 });
                    }
                    // Insert writes the record built from the Value settings above.
                    o = synType.InvokeMember("Insert", System.Reflection.BindingFlags.InvokeMethod, null, syn, null);

                    Marshal.ReleaseComObject(itg);
                    Marshal.ReleaseComObject(syn);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
            finally
            {
                itg = null;
                syn = null;
                synType = null;
            }
            return true;
        }

        /// <summary>
        /// Replaces the KwotyRoz table of Ds with the result set of the stored procedure
        /// sp_KWOTY_ROZLICZENIA_TRANSAKCJI run on WelvaNex.CurrCnnStr.
        /// </summary>
        private void WpiszRozliczeniaHBank(ref DataSet Ds)
        {
            string strSql = "exec sp_KWOTY_ROZLICZENIA_TRANSAKCJI";

            SqlDataAdapter odRozliczeniaHB = new SqlDataAdapter(strSql, WelvaNex.CurrCnnStr);

            try
            {
                // Clearing existing rows first keeps repeated calls from appending a second copy;
                // when the table is absent, Fill creates it from the result's columns.
                if (Ds.Tables["KwotyRoz"] != null)
                {
                    Ds.Tables["KwotyRoz"].Rows.Clear();
                }

                // SqlDataAdapter.Fill opens and closes the connection itself when it starts
                // closed, so no explicit connection handling is needed.
                odRozliczeniaHB.Fill(Ds, "KwotyRoz");

                odRozliczeniaHB.Dispose();
            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message);
            }
            finally
            {
                odRozliczeniaHB.Dispose();
            }
        }

        /// <summary>
        /// Routes to ZaladujTransakcjeFKF when WelvaNex.FKForte is set and to ZaladujTransakcjeFK
        /// otherwise; all four arguments and the bool result pass through unchanged.
        /// </summary>
        public bool ZaladujTransakcje(Delegate FD, Delegate DD, Delegate PD, string sRodzajSzukania)
        {

            if (WelvaNex.FKForte)
            {
                return ZaladujTransakcjeFKF(FD, DD, PD, sRodzajSzukania);
            }
            else
            {
                return ZaladujTransakcjeFK(FD, DD, PD, sRodzajSzukania);
            }

        }

        /// <summary>
        /// Loads settlement entries into a DataSet whose schema comes from an embedded resource,
        /// keeps those with a non-zero currency amount and subTyp 2, and hands the DataSet to DD.
        /// FD is called first with the settlement object and sRodzajSzukania and must return true
        /// for loading to continue. Returns false when the integration type or CreateDisp yields
        /// null, when FD returns false, or on any caught exception.
        /// </summary>
        public bool ZaladujTransakcjeWindykacjiPremium(Delegate FD, Delegate DD, Delegate PD, string sRodzajSzukania)
        {
            bool o_k = true;

            // The wait cursor is shown from the start. Every exit leaves it reset: the finally
            // block does it, except after FD refuses, where it was already reset before FD ran.
            Kursorek2 Kur = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);

            DataSet Ds = new DataSet();

            // Only the XML schema is read from the resource string, so Ds starts with the Pozycje
            // table and its columns but no rows.
            System.Resources.ResourceManager resman = new System.Resources.ResourceManager(
                "TalveTec.ProceduryTworzace",
                System.Reflection.Assembly.GetExecutingAssembly());
            TextReader Fs = new StringReader(
                resman.GetString("WindykacjaPremium.PozycjeTransakcji"));
            Ds.ReadXmlSchema(Fs);
            Fs.Close();
            Fs.Dispose();

            object itg = null;
            object syn = null;
            Type itgType = null;
            Type synType = null;

            try
            {
                object[] Parms = new object[] { WelvaNex.BazaFK, WelvaNex.UserFK, WelvaNex.HasloFK };

                itgType = GetIntegracjaType();

                if (itgType == null) return false;

                // The integration object comes from CreateDisp rather than from Activator plus an
                // explicit Open, and a null result ends the method with false.
                itg = CreateDisp();

                if (itg == null) return false;

                int iOpen = (int)(itgType.InvokeMember("isOpen", BindingFlags.InvokeMethod, null, itg, null));

                if (iOpen > 0)
                {
                    string[] Par = new string[10];
                    // This path uses the Rozrachunki class whatever the FKForte flag is.
                    synType = Type.GetTypeFromProgID("MXDokFK.Rozrachunki");
                    syn = Activator.CreateInstance(synType);

                    object[] prms2 = new object[1] { itg };
                    // Parameters are cleared before Open, so FD receives the object with no
                    // parameters left set.
                    synType.InvokeMember("ClearParams", BindingFlags.InvokeMethod, null, syn, null);
                    synType.InvokeMember("Open", BindingFlags.InvokeMethod, null, syn, prms2);

                    // The wait cursor is reset before FD runs and set again only after FD returns
                    // true.
                    Kur.ZerujKursor(this);

                    object i = FD.Method.Invoke(FD.Target, new object[2] { syn, sRodzajSzukania });

                    // FD's bool result decides whether loading proceeds. On false both COM objects
                    // are released and Kur is set to null, so the finally block does not reset the
                    // cursor a second time.
                    if (!(bool)i)
                    {
                        Marshal.ReleaseComObject(itg);
                        Marshal.ReleaseComObject(syn);
                        itg = null;
                        syn = null;
                        itgType = null;
                        synType = null;
                        Kur = null;

                        return false;
                    }

                    Kur.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);

                    // Progress is reported on a fixed scale of 100: 5 before Load, 40 after it,
                    // then 90, 95 and 99 around release and delivery, and (100, 0, false) at the
                    // end.
                    prms2 = new object[3] { 100, 5, true };

                    PD.Method.Invoke(PD.Target, prms2);

                    synType.InvokeMember("Load", BindingFlags.InvokeMethod, null, syn, null);

                    prms2 = new object[3] { 100, 40, true };

                    PD.Method.Invoke(PD.Target, prms2);

                    // MoveFirst and MoveNext return 0 while positioned on a record; any other
                    // value ends the loop, so an empty result adds no rows.
                    iOpen = Convert.ToInt32(synType.InvokeMember("MoveFirst", BindingFlags.InvokeMethod, null, syn, null));

                    // Must be set before the loop, because rows with a 1900 Termin store DBNull in
                    // this column.
                    Ds.Tables["Pozycje"].Columns["Termin"].AllowDBNull = true;

                    while (iOpen == 0)
                    {
                        double kwota = Convert.ToDouble(synType.InvokeMember("Value", BindingFlags.GetProperty, null, syn, new object[1] { "kwotaWal" }));
                        int subTyp = Convert.ToInt32(synType.InvokeMember("Value", BindingFlags.GetProperty, null, syn, new object[1] { "subTyp" }));

                        // Entries are kept only when the currency amount, rounded to two decimals,
                        // is non-zero and subTyp is 2; for example kwotaWal -0.004 rounds to 0 and
                        // is skipped, while -12.50 is kept.
                        if (Math.Round(Math.Abs(kwota), 2) > 0 && subTyp == 2)
                        {
                            DataRow myRow = Ds.Tables["Pozycje"].NewRow();

                            myRow["bufor"] = Convert.ToString(synType.InvokeMember("Value", BindingFlags.GetProperty, null, syn, new object[1] { "bufor" }));

                            // Termin is stored as returned, then replaced with DBNull when its
                            // year formats as 1900.
                            myRow["Termin"] = synType.InvokeMember("Value", BindingFlags.GetProperty, null, syn, new object[1] { "Termin" });

                            if (Convert.ToDateTime(synType.InvokeMember("Value", BindingFlags.GetProperty, null, syn, new object[1] { "Termin" })).ToString("yyyy") == "1900")
                                myRow["Termin"] = DBNull.Value;

                            // Stan is built as two letters separated by a space: N when Strona is
                            // 0 and Z otherwise, then R, N, T, P or B for Stan 1 to 5. For example
                            // Strona 1 and Stan 3 give "Z T", while a Stan outside 1 to 5 leaves
                            // "Z " with the trailing space.
                            int stronaTrans = Convert.ToInt32(synType.InvokeMember("Value", BindingFlags.GetProperty, null, syn, new object[1] { "Strona" }));

                            string str = "";

                            if (stronaTrans == 0)
                                str = "N";
                            else
                                str = "Z";

                            int stanTrans = Convert.ToInt32(synType.InvokeMember("Value", BindingFlags.GetProperty, null, syn, new object[1] { "Stan" }));

                            str += " ";

                            if (stanTrans == 1)
                                str += "R";
                            if (stanTrans == 2)
                                str += "N";
                            if (stanTrans == 3)
                                str += "T";
                            if (stanTrans == 4)
                                str += "P";
                            if (stanTrans == 5)
                                str += "B";

                            myRow["Stan"] = str;

                            int lp = Convert.ToInt32(synType.InvokeMember("Value", BindingFlags.GetProperty, null, syn, new object[1] { "IdTrans" }));

                            // Ids of entries whose bufor reads "0" are negated unless they are -1,
                            // so IdTrans 42 with bufor "0" becomes Id -42, while with any other
                            // bufor it stays 42.
                            if (Convert.ToString(myRow["bufor"]) == "0" && lp != -1) lp = lp * -1;

                            myRow["Id"] = lp;

                            myRow["Kwota"] = Convert.ToDouble(synType.InvokeMember("Value", BindingFlags.GetProperty, null, syn, new object[1] { "kwotaTrans" }));

                            // Upomnienie, Nota and Emaile start at 0 for every loaded entry.
                            myRow["Upomnienie"] = 0;

                            myRow["Nota"] = 0;

                            myRow["Emaile"] = 0;

                            myRow["DokRok"] = synType.InvokeMember("Value", BindingFlags.GetProperty, null, syn, new object[1] { "dokRok" });

                            myRow["dokid"] = synType.InvokeMember("Value", BindingFlags.GetProperty, null, syn, new object[1] { "dokId" });

                            myRow["Kontrahent"] = synType.InvokeMember("Value", BindingFlags.GetProperty, null, syn, new object[1] { "subName" });

                            myRow["PozycjaKH"] = Convert.ToInt32(synType.InvokeMember("Value", BindingFlags.GetProperty, null, syn, new object[1] { "pozycja" }));

                            myRow["Faktura"] = synType.InvokeMember("Value", BindingFlags.GetProperty, null, syn, new object[1] { "dokSymbol" });

                            // FakturaEw joins dokSkrot and dokNumer with a single space.
                            myRow["FakturaEw"] =
                                Convert.ToString(synType.InvokeMember("Value", BindingFlags.GetProperty, null, syn, new object[1] { "dokSkrot" })) +
                                " " + Convert.ToString(synType.InvokeMember("Value", BindingFlags.GetProperty, null, syn, new object[1] { "dokNumer" }));

                            // Konto starts with the Synt value, and each of Poz1 to Poz5 that is
                            // positive is appended after a hyphen. Zero or negative levels are
                            // skipped without stopping the later ones; for example Synt 201 with
                            // Poz1 3, Poz2 0 and Poz3 7 gives "201-3-7".
                            myRow["Konto"] = synType.InvokeMember("Value", BindingFlags.GetProperty, null, syn, new object[1] { "Synt" });

                            int p = Convert.ToInt32(synType.InvokeMember("Value", BindingFlags.GetProperty, null, syn, new object[1] { "Poz1" }));

                            if (p > 0)
                                myRow["Konto"] = myRow["Konto"].ToString() + "-" + p.ToString();

                            p = Convert.ToInt32(synType.InvokeMember("Value", BindingFlags.GetProperty, null, syn, new object[1] { "Poz2" }));

                            if (p > 0)
                                myRow["Konto"] = myRow["Konto"].ToString() + "-" + p.ToString();

                            p = Convert.ToInt32(synType.InvokeMember("Value", BindingFlags.GetProperty, null, syn, new object[1] { "Poz3" }));

                            if (p > 0)
                                myRow["Konto"] = myRow["Konto"].ToString() + "-" + p.ToString();

                            p = Convert.ToInt32(synType.InvokeMember("Value", BindingFlags.GetProperty, null, syn, new object[1] { "Poz4" }));

                            if (p > 0)
                                myRow["Konto"] = myRow["Konto"].ToString() + "-" + p.ToString();

                            p = Convert.ToInt32(synType.InvokeMember("Value", BindingFlags.GetProperty, null, syn, new object[1] { "Poz5" }));

                            if (p > 0)
                                myRow["Konto"] = myRow["Konto"].ToString() + "-" + p.ToString();

                            myRow["DataDok"] = synType.InvokeMember("Value", BindingFlags.GetProperty, null, syn, new object[1] { "dokData" });

                            // DoRozl is the currency amount kwotaWal, while Kwota above comes from
                            // kwotaTrans.
                            myRow["DoRozl"] = Convert.ToDouble(synType.InvokeMember("Value", BindingFlags.GetProperty, null, syn, new object[1] { "kwotaWal" }));

                            string Waluta = Convert.ToString(synType.InvokeMember("Value", BindingFlags.GetProperty, null, syn, new object[1] { "Waluta" }));

                            // A currency reported as "zł" is stored as the code PLN, and other
                            // values are stored unchanged.
                            if (Waluta == "zł")
                            {
                                myRow["Waluta"] = "PLN";
                                Waluta = "PLN";
                            }
                            else
                                myRow["Waluta"] = Waluta;

                            // Dni is the negated whole-day difference between termin and now, so a
                            // term 10 days ago gives 10 and one 5 days ahead gives -5.
                            // TimeSpan.Days truncates toward zero, so 9.6 days past gives 9. The
                            // direct cast requires termin to come back as a DateTime.
                            DateTime t1 = (DateTime)synType.InvokeMember("Value", BindingFlags.GetProperty, null, syn, new object[1] { "termin" });
                            TimeSpan t2 = t1 - DateTime.Now;
                            myRow["Dni"] = t2.Days * -1;

                            double odsetki = 0;
                            string typOds = "";
                            int iddla = 0;
                            // These values are read with direct casts, so each must arrive as a
                            // boxed int; bufor is the exception, since it is converted.
                            int idtrans = (int)synType.InvokeMember("Value", BindingFlags.GetProperty, null, syn, new object[1] { "IdTrans" });
                            int iddokumentu = (int)synType.InvokeMember("Value", BindingFlags.GetProperty, null, syn, new object[1] { "dokid" });
                            int bufor = Convert.ToInt32(synType.InvokeMember("Value", BindingFlags.GetProperty, null, syn, new object[1] { "bufor" }));
                            int poz = (int)synType.InvokeMember("Value", BindingFlags.GetProperty, null, syn, new object[1] { "pozycja" });

                            // PobierzDaneTransakcji fills iddla, odsetki and typOds through its
                            // ref parameters from the transaction id, document id, document date
                            // as text, position and bufor. The defaults 0 and "" remain if it
                            // leaves them unchanged.
                            PobierzDaneTransakcji(ref iddla, ref odsetki, ref typOds, idtrans, iddokumentu, myRow["DataDok"].ToString(), poz, bufor);

                            myRow["TypOdsetek"] = typOds;
                            myRow["Odsetki"] = odsetki;
                            myRow["iddlarozliczen"] = iddla;

                            // An empty znacznik becomes 0, and anything else must convert to an
                            // int.
                            object zn = synType.InvokeMember("Value", BindingFlags.GetProperty, null, syn, new object[1] { "znacznik" });

                            if (zn.ToString() == "")
                                myRow["Znacznik"] = 0;
                            else
                                myRow["Znacznik"] = Convert.ToInt32(zn);

                            Ds.Tables["Pozycje"].Rows.Add(myRow);
                        }

                        iOpen = Convert.ToInt32(synType.InvokeMember("MoveNext", BindingFlags.InvokeMethod, null, syn, null));
                    }

                    prms2 = new object[3] { 100, 90, true };
                    PD.Method.Invoke(PD.Target, prms2);

                    // The COM objects are released before DD is called, so DD only receives the
                    // finished DataSet.
                    Marshal.ReleaseComObject(itg);
                    Marshal.ReleaseComObject(syn);

                    prms2 = new object[3] { 100, 95, true };
                    PD.Method.Invoke(PD.Target, prms2);

                    // DD gets the filled DataSet, which is disposed as soon as DD returns.
                    DD.Method.Invoke(DD.Target, new object[1] { Ds });
                    prms2 = new object[3] { 100, 99, true };
                    PD.Method.Invoke(PD.Target, prms2);

                    Ds.Dispose();

                    prms2 = new object[3] { 100, 0, false };
                    PD.Method.Invoke(PD.Target, prms2);
                }
            }
            catch (Exception E)
            {
                // Any exception, including one from FD, DD, PD or a cast in the loop, is shown and
                // turns the result into false. If the exception comes from the loop, the rows
                // already added never reach DD.
                MessageBox.Show(E.Message);
                o_k = false;
            }
            finally
            {
                if (Kur != null)
                    Kur.ZerujKursor(this);
                Kur = null;
                itg = null;
                syn = null;
                itgType = null;
                synType = null;
            }

            return o_k;

        }
        #endregion


    }
}
