/*
 * Links the program to a financial-accounting database through COM objects that are created
 * late-bound from ProgIDs, picked by the WelvaNex FKForte and Sage50c flags. CreateDisp keeps one
 * opened database object in WelvaNex.BtDatabaseObject for all instances, and Dispose leaves that
 * shared object alive. The other check, open and sync methods create their own short-lived objects
 * and release them in finally blocks. They turn failures into message boxes, a text result or
 * zero. SprawdzCzyIntegracjaJestOK stores the integration version in the static ItgWersja, which
 * ObsluzZnakiSpec later reads to choose a table prefix while it expands R, B and T markers in an
 * account pattern.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Reflection;
using System.Data;
using System.Data.SqlClient;


namespace TalveTec
{
    public partial class Integracja
{
        /// <summary>
        /// Set from the Id column of the row passed to WpiszDaneBeneficjenta.
        /// </summary>
        int IdSlownika;
        /// <summary>
        /// IdSzablonu, Przycisk and CzyUzgadniacKontrahenta are overwritten together by
        /// UstawParametry.
        /// </summary>
        private long IdSzablonu;
        private int Przycisk;
        /// <summary>
        /// Static, so one value serves every instance. SprawdzCzyIntegracjaJestOK stores a positive
        /// COM version here, and ObsluzZnakiSpec compares it with 770. It stays 0 until something
        /// sets it.
        /// </summary>
        private static int iItgWersja;
        private static string s_FKx;
        dynamic FKF_Database;
        /// <summary>
        /// After a successful CreateDisp, Dispatch is the same object as WelvaNex.BtDatabaseObject.
        /// </summary>
        object FKF_Dok, Dispatch;

        /// <summary>
        /// Win32 declaration that marks the process as DPI-aware when it is called.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool SetProcessDPIAware();


        /// <summary>
        /// Stays true unless UstawParametry sets it.
        /// </summary>
        private bool CzyUzgadniacKontrahenta = true;

        public Integracja()
        {
        }
        /// <summary>
        /// The argument is not read; choosing this overload is what fetches or opens the shared
        /// database object during construction. CreateDisp reports failures through message boxes
        /// and its return value, which is ignored here.
        /// </summary>
        public Integracja(bool CreateDispatch)
        {
            CreateDisp();
        }

        /// <summary>
        /// Runs Dispose at finalization. Dispose sets Dispatch to null, so after an explicit
        /// Dispose this second run does nothing.
        /// </summary>
        ~Integracja()
        {
            Dispose();

        }

        /// <summary>
        /// Destroy resources
        /// </summary>
        public void Dispose()
        {
            // The shared object in WelvaNex.BtDatabaseObject is not released, because other
            // instances get the same object from CreateDisp. Only an object that differs from it
            // is released, and the reference is dropped in both cases.
            if (Dispatch != null)
            {
                if (!ReferenceEquals(Dispatch, WelvaNex.BtDatabaseObject))
                    Marshal.ReleaseComObject(Dispatch);
                Dispatch = null;
            }


        }

        /// <summary>
        /// Returns the text before the first occurrence of the marker, or the whole text when the
        /// marker is absent. Example: 201-5?x with ? gives 201-5.
        /// </summary>
        private string TekstDoZnacznika(string sTekst, string sZnacznik)
        {
            if (sTekst.IndexOf(sZnacznik) < 0) return sTekst; else return sTekst.Substring(0, sTekst.IndexOf(sZnacznik));


        }

        private object Disp = null;
        private object DispSO = null;
        private System.Type BxType = null;
        private System.Type BxTypeSO = null;

        private object[] DispatchDok = new object[100];

        /// <summary>
        /// Keeps a single database object in WelvaNex.BtDatabaseObject, shared by all instances. A
        /// cached object is reused only while isOpen reports a value above 0. Otherwise the cache
        /// is cleared and this method calls itself once to open a new one.
        /// </summary>
        private object CreateDisp()
        {

            // Any exception not handled below is swallowed, and the current Dispatch is returned.
            try
            {
                // An instance that already holds Dispatch returns it without probing whether it is
                // still open.
                if (Dispatch == null)
                {
                    if (WelvaNex.BtDatabaseObject == null)
                    {
                        System.Type DocumentType = null;



                        // GetIntegracjaType has already shown a message when it returns null.
                        DocumentType = GetIntegracjaType();

                        if (DocumentType == null)
                        {
                            return null;
                        }

                        // Open receives the database, user and password held in WelvaNex.
                        object[] args = new object[] { WelvaNex.BazaFK, WelvaNex.UserFK, WelvaNex.HasloFK };
                        Dispatch = Activator.CreateInstance(DocumentType);

                        try
                        {
                            DocumentType.InvokeMember("Open", BindingFlags.InvokeMethod, null, Dispatch, args);

                        }
                        catch (System.Exception ex)
                        {
                            // Reflection wraps an error raised by the COM method, and its
                            // InnerException carries the real message, so that one is shown when
                            // present.
                            if (ex.InnerException == null)
                            {
                                MessageBox.Show(ex.Message);
                            }
                            else
                            {
                                MessageBox.Show(ex.InnerException.Message);
                            }
                            Marshal.ReleaseComObject(Dispatch);
                            DocumentType = null;
                            return null;
                        }

                        args = null;
                        // The object is published to the cache only after Open succeeded, so an
                        // object whose Open threw never reaches it.
                        WelvaNex.BtDatabaseObject = Dispatch;
                    }
                    else
                    {
                        Dispatch = WelvaNex.BtDatabaseObject;
                        try
                        {
                            // A reused object is probed with isOpen. A result of 0 or less, or any
                            // exception, discards the cached object for every instance.
                            if ((int)Dispatch.GetType().InvokeMember("isOpen", BindingFlags.InvokeMethod, null, Dispatch, null) <= 0)
                            {
                                Dispatch = null;
                                WelvaNex.BtDatabaseObject = null;
                                // With Dispatch and the cache both null, the recursive call takes
                                // the opening branch, so recursion goes only one level deep. Its
                                // return value is ignored.
                                CreateDisp();
                            }
                        }
                        catch
                        {
                            Dispatch = null;
                            WelvaNex.BtDatabaseObject = null;
                            CreateDisp();
                        }
                        // Re-read from the cache so that this instance ends with the reopened
                        // object, or with null if reopening failed. When the probe passed, this is
                        // the object already held.
                        Dispatch = WelvaNex.BtDatabaseObject;
                    }
                }
            }
            catch 
            {
            }
            return Dispatch;
        }

        public static int ItgWersja
        {
            get { return iItgWersja; }
            set { iItgWersja = value; }
        }

        public static string FKx
        {
            get { return s_FKx; }
            set { s_FKx = value; }
        }

        /// <summary>
        /// Expands marker letters in the pattern Konto in a fixed order: R from a fragment of
        /// sKontoFirmowe, then B from KontoFK, then T from a transaction account. Every Replace is
        /// case-sensitive and hits each occurrence. Any R, B or T in the text is treated as a
        /// marker, including one inside text inserted by an earlier step.
        /// </summary>
        public string ObsluzZnakiSpec(string Konto, string KontoFK, long IdTransakcji, DataRow dx, string sKontoFirmowe, string sKontoTrFK, string sKontoKH)
        {
            // Removes every PL from sKontoKH; within this method the result is read only in the KH
            // branch.
            sKontoKH = sKontoKH.Replace("PL", "");
            // The R rule is applied only when the row's KsiegowanieRegula is true and the
            // FragmentKontaRegula text first occurs at index 2 of sKontoFirmowe.
            if (Konto.IndexOf("R") >= 0)
            {
                object val;
                val = dx["KsiegowanieRegula"];
                if (Convert.ToBoolean(val))
                {
                    val = dx["FragmentKontaRegula"];
                    string sTemp;
                    sTemp = val.ToString();
                    if (sKontoFirmowe.IndexOf(sTemp) == 2)
                    {

                        // FragmentKontaOd and FragmentKontaDo are 1-based inclusive positions.
                        // With 3 and 6, Substring(2, 4) takes the third to sixth characters.
                        // Convert.ToInt16 throws for values outside the short range.
                        val = dx["FragmentKontaOd"];
                        int iStart = Convert.ToInt16(val);
                        val = dx["FragmentKontaDo"];
                        int iKoniec = Convert.ToInt16(val);

                        // skto is fixed to FIRMY here, so the fragment is taken from
                        // sKontoFirmowe.
                        string skto = "FIRMY";

                        if (skto == "KH")
                        {
                            if (sKontoKH.Length >= iKoniec)
                            {
                                Konto = Konto.Replace("R", sKontoKH.Substring(iStart - 1, iKoniec - iStart + 1));
                            }

                        }
                        if (skto == "FIRMY") {
                            // The length check keeps the end of the fragment inside the account.
                            // When the account is shorter than FragmentKontaDo, R is left for the
                            // removal below.
                            if (sKontoFirmowe.Length >= iKoniec)
                            {
                                Konto = Konto.Replace("R", sKontoFirmowe.Substring(iStart - 1, iKoniec - iStart + 1));
                            }
                        }
                    }
                }
                // Removes any R markers still left because the rule was off or did not match. The
                // -R form goes first so its hyphen is removed too. Example: 201-R becomes 201.
                Konto = Konto.Replace("-R", "");
                Konto = Konto.Replace("R", "");
            }
            if (Konto.IndexOf("B") >= 0)
            {
                string sRes;
                // Uses KontoFK up to its first ?. Example: KontoFK 201-5?x turns the pattern B-1
                // into 201-5-1.
                sRes = TekstDoZnacznika(KontoFK, "?");
                Konto = Konto.Replace("B", sRes);
            }
            if (Konto.IndexOf("T") >= 0)
            {
                // With no transaction id, a non-empty sKontoTrFK replaces the whole pattern. An
                // empty one means T markers are filled from a bracket suffix or removed.
                if (IdTransakcji == 0)
                {
                    if (sKontoTrFK == "")
                    {
                        if (Konto.Contains("T["))
                        {

                            // These are the first [ and the first ]. Both must lie after index 0.
                            // The text between them, such as 5 in 201-T[5], replaces T after
                            // WelvaNex.WytnijWNawiasach has processed the pattern.
                            int i = Konto.IndexOf("[");
                            int j = Konto.IndexOf("]");


                            if (i > 0 && j > 0)
                            {

                                string sTemp = Konto.Substring(i + 1, j - i - 1);

                                Konto = WelvaNex.WytnijWNawiasach(Konto);
                                Konto.Replace("-T", sTemp);
                                Konto = Konto.Replace("T", sTemp);

                            }


                        }

                        // sKontoTrFK is empty on this path, so these lines delete any -T and T
                        // markers that are left.
                        Konto = Konto.Replace("-T", sKontoTrFK);
                        Konto = Konto.Replace("T", sKontoTrFK);


                    }
                    else
                    {
                        Konto = sKontoTrFK;
                    }
                }
                else
                {
                    if (WelvaNex.FKForte)
                    {
                        string sXX = "";
                        // From version 770 on, the table name gets the FK. schema prefix.
                        // ItgWersja is 0 if SprawdzCzyIntegracjaJestOK never stored a version.
                        if (Integracja.ItgWersja >= 770) sXX = "FK.";
                        log.Log("Ustalam konto na podstawie makra IdTransakcji z tbl_wyciągi","","","ObsluzZnakiSpec",268);

                       
                        // Builds the account as six hyphen-joined segments from the fk_transakcje
                        // row with the given Id. ExecuteScalar returns null when no row matches.
                        string sql = "select convert(varchar(10),synt)+'-'+convert(varchar(10),poz1)+'-'+convert(varchar(10),poz2)+'-'+convert(varchar(10),poz3)+'-'+convert(varchar(10),poz4)+'-'+convert(varchar(10),poz5) as Konto from " + sXX + "fk_transakcje where Id=" + IdTransakcji;
                        SqlCommand sc = new SqlCommand(sql);

                        SqlConnection cnn = new SqlConnection(WelvaNex.BazaFKCnnStr);
                        try
                        {
                            cnn.Open();
                            sc.Connection = cnn;
                            sc.CommandType = CommandType.Text;

                            object obj = sc.ExecuteScalar();
                            if (obj != null)
                            {
                                KontoFK = obj.ToString();
                                // Drops zero segments. Example: 201-1-0-0-0-0 becomes 201-1.
                                if (KontoFK.Contains("-0"))
                                {
                                    KontoFK = KontoFK.Replace("-0", "");
                                }
                                Konto = KontoFK;
                                obj = null;
                            }
                            else {
                                // With no matching row, the bracket form becomes a plain segment.
                                // Example: 201-T[5] turns into 201[5], then 201-5], then 201-5.
                                Konto = Konto.Replace("-T", "");
                                Konto = Konto.Replace("T", "");
                                Konto = Konto.Replace("[", "-");
                                Konto = Konto.Replace("]", "");
                            }
                            log.Log("Konto =  " + Konto + " na podstawie IdTransakcji = " + IdTransakcji.ToString(), "", "", "ObsluzZnakiSpec", 293);

                        }
                        catch
                        {

                        }
                        finally
                        {
                            // Query errors are swallowed above and leave Konto unchanged. The
                            // connection and command are disposed here whether or not the query
                            // succeeded.
                            cnn.Close();
                            cnn.Dispose();
                            sc.Dispose();
                        }

                    }
                    else
                    {

                        // Everything before the first ? is replaced by a single T. Example:
                        // 201-T?x becomes T?x, and with sKontoTrFK 202 the result is 202?x.
                        // Without any ?, the whole pattern collapses to the transaction account.
                        if (sKontoTrFK != "")
                        {
                            string sTmp = TekstDoZnacznika(Konto, "?");
                            Konto = "T" + Konto.Replace(sTmp, "");
                        }

                        Konto = Konto.Replace("-T", sKontoTrFK);
                        Konto = Konto.Replace("T", sKontoTrFK);
                    }



                }
            }
            return Konto;
        }


        public void UstawParametry(long Id, bool Czy, int P)
        {
            IdSzablonu = Id;
            // Without this call, CzyUzgadniacKontrahenta keeps its default of true.
            CzyUzgadniacKontrahenta = Czy;
            Przycisk = P;
        }

        public void WpiszDaneBeneficjenta(ref DataRow dr, string sRodzaj)
        {
            try
            {
                // A missing column or a value that cannot be converted leaves IdSlownika
                // unchanged, because the exception is discarded.
                IdSlownika = Convert.ToInt32(dr["Id"]);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Reads the Description property of a fresh info COM object. If the ProgID is not
        /// registered, GetTypeFromProgID returns null and CreateInstance throws, so the fixed
        /// fallback text is returned. The object is released in finally.
        /// </summary>
        public string DajForteDescryption()
        {
            string S = "";
            object Disp1 = null;
            try
            {
                System.Type DocumentType = System.Type.GetTypeFromProgID("MXDokFKForte.ItgInfo");
                Disp1 = Activator.CreateInstance(DocumentType);
                S = (string)DocumentType.InvokeMember("Description", BindingFlags.GetProperty, null, Disp1, null);

            }
            catch
            {
                S = "Brak zainstalowanych obiektów integracji!";
            }
            finally
            {
                if (Disp1 != null)
                    Marshal.ReleaseComObject(Disp1);
                Disp1 = null;
            }
            return S;
        }
        /// <summary>
        /// Same steps as DajForteDescryption, against a different ProgID.
        /// </summary>
        public string DajBtDescryption()
        {
            string S = "";
            object Disp1 = null;
            try
            {
                System.Type DocumentType = System.Type.GetTypeFromProgID("MXDokFK.ItgInfo");
                Disp1 = Activator.CreateInstance(DocumentType);
                S = (string)DocumentType.InvokeMember("Description", BindingFlags.GetProperty, null, Disp1, null);

            }
            catch
            {
                S = "Brak zainstalowanych obiektów integracji!";
            }
            finally
            {
                if (Disp1 != null)
                    Marshal.ReleaseComObject(Disp1);
                Disp1 = null;
            }
            return S;
        }

        /// <summary>
        /// Calls Check on a fresh database COM object. It passes an ODBC-style connection string
        /// built from server and baza, plus Firma and WersjaFirmy. It returns Check's integer
        /// result, or 0 for any failure, including an unregistered ProgID. The object is released
        /// before the method returns.
        /// </summary>
        public int SprawdzForte(ref string Firma, ref string WersjaFirmy, string server, string baza)
        {
            
            int iResult = 0;

            object Db = null;
            try
            {
                System.Type DocumentType = System.Type.GetTypeFromProgID("MXDokFKForte.BtDatabase");



                string sConn = "Driver=SQL Server;Server=" + server + ";Database=" + baza + ";";

                object[] args = new object[] { sConn, Firma, WersjaFirmy };
                Db = Activator.CreateInstance(DocumentType);
                iResult = (int)DocumentType.InvokeMember("Check", BindingFlags.InvokeMethod, null, Db, args);

            }
            catch
            {
                iResult = 0;
            }
            finally
            {
                if (Db != null)
                    Marshal.ReleaseComObject(Db);
                Db = null;
            }
            return iResult;
        }
        /// <summary>
        /// Same sequence as SprawdzForte against the other ProgID, except that server and database
        /// are first written to the log.
        /// </summary>
        public int Sprawdz50c(ref string Firma, ref string WersjaFirmy, string server, string baza)
        {
            
            int iResult = 0;

            object Db = null;
            try
            {
                System.Type DocumentType = System.Type.GetTypeFromProgID("ITGSage50.BtDatabase");

                log.Log("ITG server" + server + baza,"","","Sprawdz50c",522);
                string sConn = "Driver=SQL Server;Server=" + server + ";Database=" + baza + ";";

                object[] args = new object[] { sConn, Firma, WersjaFirmy };
                Db = Activator.CreateInstance(DocumentType);
                iResult = (int)DocumentType.InvokeMember("Check", BindingFlags.InvokeMethod, null, Db, args);

            }
            catch(System.Exception ex)
            {
                iResult = 0;
            }
            finally
            {
                if (Db != null)
                    Marshal.ReleaseComObject(Db);
                Db = null;
            }
            return iResult;
        }


        /// <summary>
        /// Returns false when WelvaNex.BazaFK is blank or no ProgID resolves, and true otherwise,
        /// even if the version could not be read. On the way it stores a positive version in
        /// ItgWersja and writes it to tbl_DaneIntegracji.
        /// </summary>
        public static bool SprawdzCzyIntegracjaJestOK()
        {
            if (WelvaNex.BazaFK.Trim() == "")
            {
                MessageBox.Show("Parametry integracji nie zostały zdefiniowane!", "Integracja...", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;

            }
            System.Type typBazy = null;
            bool blad = false;
            int i = 0;
            try
            {
                if (WelvaNex.FKForte)
                {

                    // This is the same three-way ProgID choice as in GetIntegracjaType: Sage50c
                    // matters only when FKForte is set.
                    if (WelvaNex.Sage50c)
                        typBazy = System.Type.GetTypeFromProgID("ITGSage50.BtDatabase");
                    else
                        typBazy = System.Type.GetTypeFromProgID("MXDokFKForte.BtDatabase");
                }
                else
                {
                    typBazy = System.Type.GetTypeFromProgID("MXDokFK.BtDatabase");

                }
                try
                {

                    if (typBazy != null)
                    {

                        dynamic dd = Activator.CreateInstance(typBazy);


                        if (dd != null)
                        {
                            // version is read late-bound. When it does not parse, or is 0 or
                            // below, ItgWersja and the table keep their previous values.
                            int.TryParse(dd.version, out i);
                            if (i > 0)
                            {
                                ItgWersja = i;

                                WelvaNex.WstawWartosc("Update tbl_DaneIntegracji set wersja = '" + i.ToString() + "'");
                            }
                        }
                        Marshal.ReleaseComObject(dd);
                        dd = null;
                    }
                }
                catch
                {
                    // This message does not set blad, so the method still returns true after it.
                    MessageBox.Show("Błąd podczas pobierania danych integracji", "Integracja...", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                }
            }
            catch
            {
                blad = true;
                MessageBox.Show("Błąd podczas próby dostępu do danych FK przy użyciu obiektu integracji\n  prawidłowość instalacji i spróbuj ponownie", "Integracja...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            // The result depends only on whether the ProgID resolved, not on whether the version
            // could be read. The flag blad stops a second message after the outer catch.
            if (typBazy == null)
            {
                if (!blad) MessageBox.Show("Błąd podczas próby dostępu do danych FK przy użyciu obiektu integracji\n Sprawdź prawidłowość instalacji i spróbuj ponownie", "Integracja...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            else
            {
                typBazy = null;
                return true;
            }
        }

        /// <summary>
        /// Resolves the database ProgID for the current flags and returns its type, or null after a
        /// message. The blad flag keeps it to one message when resolution fails, whether through an
        /// exception or a null result. CreateDisp and SynchronizacjaKontBankowych stop when it
        /// returns null.
        /// </summary>
        public static System.Type GetIntegracjaType()
        {
            System.Type typBazy = null;
            bool blad = false;
            try
            {
                if (WelvaNex.FKForte)
                {

                    if (WelvaNex.Sage50c)
                        typBazy = System.Type.GetTypeFromProgID("ITGSage50.BtDatabase");
                    else
                        typBazy = System.Type.GetTypeFromProgID("MXDokFKForte.BtDatabase");
                }
                else
                {
                    typBazy = System.Type.GetTypeFromProgID("MXDokFK.BtDatabase");

                }
            }
            catch
            {
                blad = true;
                MessageBox.Show("Błąd podczas próby dostępu do danych FK przy użyciu obiektu integracji\n Sprawdź prawidłowość instalacji i spróbuj ponownie", "Integracja...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            if (typBazy == null)
            {
                if (!blad)
                    MessageBox.Show("Błąd podczas próby dostępu do danych FK przy użyciu obiektu integracji\n Sprawdź prawidłowość instalacji i spróbuj ponownie", "Integracja...", MessageBoxButtons.OK, MessageBoxIcon.Hand);

            }


            return typBazy;
        }

        /// <summary>
        /// Opens the database with the given baza, user and password. It returns its Version, or 0
        /// when isOpen is 0 or below, and info receives a description or an error text. The company
        /// name is read from the Firma.fk INI file under the baza path. After an exception, iResult
        /// keeps its last assigned value, so a failure after isOpen returns the isOpen result.
        /// </summary>
        public int SprawdzBt(ref string info, string baza, string haslo, string user)
        {
            int iResult = 0;


            string sFirma = "";

            object Db = null;
            System.Type typBazy = null;
            try
            {



                 typBazy = System.Type.GetTypeFromProgID("MXDokFK.BtDatabase");

                object[] Param = new object[] {baza, user, haslo };
                Db = Activator.CreateInstance(typBazy);
                typBazy.InvokeMember("Open", BindingFlags.InvokeMethod, null, Db, Param);
                Param = null;
                iResult = (int)typBazy.InvokeMember("isOpen", BindingFlags.InvokeMethod, null, Db, null);
                if (iResult > 0)
                {
                    object Wer = typBazy.InvokeMember("Version", BindingFlags.GetProperty, null, Db, null);
                    iResult = Convert.ToInt32(Wer);

                    sFirma = IniOperator.CzytajIni(baza + "\\" + "Firma.fk", "Firma", "Nazwa");
                    info = "Baza Sage Symfonia 2.0 firmy : " + sFirma + " w wersji : " + iResult.ToString();

                }
                else
                {
                    info = "we wskazanym katalogu nie udało się znaleźć bazy danych programu finansowo-księgowego";
                    return 0;
                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                info = "Błąd obiektu dostępu do bazy danych!!";
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                // Errors thrown by the invoked COM method arrive wrapped, so the inner message is
                // reported.
                info = ex.InnerException.Message;
            }
            catch (System.Exception ex)
            {
                info = "Błąd dostępu do bazy danych!!";

            }
            finally
            {
                if (Db != null)
                    Marshal.ReleaseComObject(Db);
                Db = null;
            }


            return iResult;
        }

        /// <summary>
        /// Tests a login by opening a fresh object with an ODBC-style connection string. The text
        /// goes to komunikat, and the method returns true only when isOpen is above 0. The object
        /// is released in finally, so no connection stays open.
        /// </summary>
        public bool OtworzForte(ref string komunikat, string server, string baza, string user, string haslo)
        {
            bool Result = false;
            object Db = null;
            System.Type typBazy = null;
            try
            {

                typBazy = System.Type.GetTypeFromProgID("MXDokFKForte.BtDatabase");


                string sConn = "Driver=SQL Server;Server=" + server + ";Database=" + baza + ";";

                object[] args = new object[] { sConn, user, haslo };
                Db = Activator.CreateInstance(typBazy);
                typBazy.InvokeMember("Open", BindingFlags.InvokeMethod, null, Db, args);


                int iResult = 0;

                iResult = (int)typBazy.InvokeMember("isOpen", BindingFlags.InvokeMethod, null, Db, null);


                if (iResult > 0)
                {

                    komunikat = "Autoryzacja zakończona prawidłowo!";
                    Result = true;
                }
                else
                {
                    komunikat = (string)typBazy.InvokeMember("db.ErrorDesc", BindingFlags.GetProperty, null, Db, null);
                    Result = false;

                }
            }
            catch (System.Exception ex)
            {

                // In the catch, the object's ErrorDesc is tried first. An empty result falls back
                // to the inner exception message, which carries the COM error, or to the outer
                // message.
                komunikat = (typBazy != null && Db != null) ? (string)typBazy.InvokeMember("ErrorDesc", BindingFlags.GetProperty, null, Db, null) : "";
                if (komunikat == "") komunikat = ex.InnerException != null ? ex.InnerException.Message : ex.Message;

                Result = false;


            }
            finally
            {
                if (Db != null)
                    Marshal.ReleaseComObject(Db);
                Db = null;
            }
            return Result;
        }

        /// <summary>
        /// Same as OtworzForte, but against the other ProgID.
        /// </summary>
        public bool Otworz50c(ref string komunikat, string server, string baza, string user, string haslo)
        {
            bool Result = false;
            object Db = null;
            System.Type typBazy = null;
            try
            {

                typBazy = System.Type.GetTypeFromProgID("ITGSage50.BtDatabase");


                string sConn = "Driver=SQL Server;Server=" + server + ";Database=" + baza + ";";

                object[] args = new object[] { sConn, user, haslo };
                Db = Activator.CreateInstance(typBazy);
                typBazy.InvokeMember("Open", BindingFlags.InvokeMethod, null, Db, args);


                int iResult = 0;

                iResult = (int)typBazy.InvokeMember("isOpen", BindingFlags.InvokeMethod, null, Db, null);


                if (iResult > 0)
                {

                    komunikat = "Autoryzacja zakończona prawidłowo!";
                    Result = true;
                }
                else
                {
                    komunikat = (string)typBazy.InvokeMember("db.ErrorDesc", BindingFlags.GetProperty, null, Db, null);
                    Result = false;

                }
            }
            catch (System.Exception ex)
            {
                komunikat = (typBazy != null && Db != null) ? (string)typBazy.InvokeMember("ErrorDesc", BindingFlags.GetProperty, null, Db, null) : "";
                if (komunikat == "") komunikat = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                Result = false;


            }
            finally
            {
                if (Db != null)
                    Marshal.ReleaseComObject(Db);
                Db = null;
            }
            return Result;
        }

        /// <summary>
        /// Loads the active account mappings, opens its own database object and a sync object over
        /// it, then walks the sync records. Every record whose account has no active mapping opens
        /// the reconciliation window. Null and empty BazaFK are rejected before any object is
        /// created.
        /// </summary>
        public void SynchronizacjaKontBankowych()
        {
            if (WelvaNex.BazaFK == null)
            {
                MessageBox.Show("Brak definicji danych integracji", "Synchronizacja kont bankowych", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (WelvaNex.BazaFK == "")
            {
                MessageBox.Show("Brak definicji danych integracji", "Synchronizacja kont bankowych", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }


            int iResult = 0;
            DataSet Sys = new DataSet();

            // Only mappings with akt = 1 are loaded; their Konto column is matched against field 3
            // of each record.
            SqlDataAdapter da = new SqlDataAdapter("select s.nazwa, ss.* from tbl_WybraneSystemy s inner join tbl_MapowanieKont ss on s.id = ss.idsystem where ss.akt = 1", WelvaNex.CurrCnnStr);


            object Disp = null;
            object Disp2 = null;
            System.Type typBazy = null;
            System.Type typSyncro = null;

            try
            {
                typBazy = GetIntegracjaType();
                if (typBazy == null)
                {
                    return;
                }

                object[] Param = new object[] { WelvaNex.BazaFK, WelvaNex.UserFK, WelvaNex.HasloFK };
                // This method opens its own object instead of the cached one in CreateDisp, and
                // releases it in finally.
                Disp = Activator.CreateInstance(typBazy);

                try
                {
                    typBazy.InvokeMember("Open", BindingFlags.InvokeMethod, null, Disp, Param);

                }
                catch (System.Exception ex)
                {
                    if (ex.InnerException == null)
                    {
                        MessageBox.Show(ex.Message);
                    }
                    else
                    {
                        MessageBox.Show(ex.InnerException.Message);
                    }
                    Marshal.ReleaseComObject(Disp);
                    typBazy = null;
                    return;
                }

                Param = null;


                iResult = (int)typBazy.InvokeMember("isOpen", BindingFlags.InvokeMethod, null, Disp, null);

                if (iResult > 0)
                {
                    Sys.Clear();
                    da.Fill(Sys, "Systemy");

                    if (WelvaNex.FKForte)
                    {
                        if (WelvaNex.Sage50c)
                            typSyncro = System.Type.GetTypeFromProgID("ITGSage50.SyncroSubject");
                        else
                            typSyncro = System.Type.GetTypeFromProgID("MXDokFKForte.SyncroSubject");
                    }
                    else
                    {
                        typSyncro = System.Type.GetTypeFromProgID("MXDokFK.SyncroSubject");
                    }



                    Disp2 = Activator.CreateInstance(typSyncro);
                   
                    // The sync object is opened over the database object Disp, so Disp must stay
                    // alive until the loop ends.
                    object[] Param2 = new object[] { Disp , 3 };
                    typSyncro.InvokeMember("Open", BindingFlags.InvokeMethod, null, Disp2, Param2);

                    // GetFirstRec and GetNext return 0 while a record is current. Any other value
                    // ends the loop, and with no records the loop body never runs.
                    iResult = Convert.ToInt32(typSyncro.InvokeMember("GetFirstRec", BindingFlags.InvokeMethod, null, Disp2, null));
                    while (iResult == 0)
                    {
                        DataRow[] ss;
                        // Value is an indexed property. Fields 1 to 5 are read into dd[0] to
                        // dd[4], reusing a single argument array.
                        object[] Param3 = new object[] { 1 };
                        string[] dd = new string[5];
                        dd[0] = (string)typSyncro.InvokeMember("Value", BindingFlags.GetProperty, null, Disp2, Param3);
                        Param3[0] = 2;
                        dd[1] = (string)typSyncro.InvokeMember("Value", BindingFlags.GetProperty, null, Disp2, Param3);
                        Param3[0] = 3;
                        dd[2] = (string)typSyncro.InvokeMember("Value", BindingFlags.GetProperty, null, Disp2, Param3);
                        Param3[0] = 4;
                        dd[3] = (string)typSyncro.InvokeMember("Value", BindingFlags.GetProperty, null, Disp2, Param3);
                        Param3[0] = 5;
                        dd[4] = (string)typSyncro.InvokeMember("Value", BindingFlags.GetProperty, null, Disp2, Param3);


                        // Single quotes are doubled for the DataTable filter syntax, and a null
                        // field is matched as an empty string. Example: O'K becomes Konto ='O''K'.
                        ss = Sys.Tables["Systemy"].Select("Konto ='" + (dd[2] ?? "").Replace("'", "''") + "'");

                        // Only accounts with no active mapping (akt = 1) open the reconciliation
                        // window. All five fields are handed over through WelvaNex.ParametrArray.
                        if (ss.Length == 0)
                        {
                            WelvaNex.ParametrArray = dd;
                            WelvaNex.WywolajOkno(WelvaNex.E_Okna.UzgadnianieKont);
                        }
                        iResult = Convert.ToInt32(typSyncro.InvokeMember("GetNext", BindingFlags.InvokeMethod, null, Disp2, null));
                    }
                }
                else
                {
                    MessageBox.Show("We wskazanym katalogu nie udało się znaleźć bazy danych programu finansowo-księgowego");
                    return;

                }
            }
            catch
            {
                // Any failure in the block, including an unregistered sync ProgID that makes
                // CreateInstance throw, shows this single message. The finally then releases both
                // objects.
                MessageBox.Show("Napotkano problemy podczas dostępu do bazy danych programu finansowo-księgowego");
            }
            finally
            {
                if (Disp != null)
                    Marshal.ReleaseComObject(Disp);
                if (Disp2 != null)
                    Marshal.ReleaseComObject(Disp2);
                Disp = null;
                Disp2 = null;
                typSyncro = null;
                typBazy = null;
            }


        }


    }
}
