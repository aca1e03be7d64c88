/*
 * Keeps the shared static state of the partial class WelvaNex and the helpers built on it.
 * Konwersja applies numbered schema upgrade steps one at a time against CurrCnnStr. It keeps the
 * database version in iWersjaBazy, the failure state in returnCode and error texts in
 * BledyKonwersji across calls, so callers must invoke the steps in ascending order. Other members
 * set the ini path, load the program mode through sp_FIRMAKONFIG and resolve the FK year index on
 * demand through Integracja. The rest format XML, report exceptions in dialogs and list the open
 * window fields.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Xml;
using System.Data.SqlClient;
using System.Collections;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;

namespace TalveTec
{
    public partial class WelvaNex
    {
        /// <summary>
        /// Applies one schema upgrade step. Runs only when the database is exactly one version
        /// behind Wersja and no earlier step failed; otherwise returns the current returnCode unchanged.
        /// Returns 0 on success and -2 on failure, with messages collected in BledyKonwersji.
        /// </summary>
        public static int Konwersja(int Wersja, string sql)
        {
            // A logging failure is swallowed so it can never block an upgrade step.
            try
            {
                log.Log("Konwersja " + Wersja.ToString() + ":         " + sql, "", "", "Konwersja", 24402);
            }
            catch { }

            // Any earlier failure is normalised to -2 and returned before the database is touched,
            // so once one step fails every later step in the chain also reports -2.
            if (returnCode != 0)
            {
                returnCode = -2;
                return returnCode;
            }

            // Steps must be applied in order: step 5 runs only when iWersjaBazy is 4. A step whose
            // version is already reached, or lies further ahead, is skipped silently and returns
            // returnCode unchanged.
            if ((iWersjaBazy == (Wersja - 1)) & (returnCode == 0))
            {
                // Each step opens its own connection, which the finally block below closes and
                // disposes.
                var Cnn = new SqlConnection(CurrCnnStr);
                var Cmd = default(SqlCommand);

                try
                {
                    Cnn.Open();
                    Cmd = new SqlCommand("", Cnn);
                }
                catch (Exception ex)
                {
                    BledyKonwersji.Add(ex.Message);
                    returnCode = -2;
                }

                // If opening failed, Cmd is still null here and the NullReferenceException is
                // caught and recorded as a second error; returnCode is already -2 either way.
                try
                {
                    Cmd.CommandText = sql;
                    Cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    BledyKonwersji.Add(ex.Message);
                    returnCode = -2;
                }

                try
                {
                    if (returnCode == 0)
                    {
                        // This is a separate autocommitted statement on the same command after the
                        // step's SQL. The step's changes can therefore be in the database while
                        // the version row still holds the old number.
                        Cmd.CommandText = "update tbl_Wersja set wersja = " + Wersja.ToString();
                        Cmd.ExecuteNonQuery();
                        iWersjaBazy = Wersja;
                    }
                }
                catch (Exception ex)
                {
                    // This catch is reached only when the version-row update throws, because the
                    // update runs only while returnCode is 0. The step's SQL has already succeeded
                    // by then, so the in-memory version moves on even though tbl_Wersja did not.
                    iWersjaBazy = Wersja;
                    BledyKonwersji.Add(ex.Message);
                    returnCode = -2;
                }
                finally
                {
                    // Cmd is null when Open failed, hence the check. Close on a connection that
                    // never opened does not throw.
                    Cnn.Close();
                    if (Cmd != null) Cmd.Dispose();
                    Cnn.Dispose();
                }
            }

            return returnCode;
        }

        /// <summary>
        /// Write-only property; nothing shown here reads parametr back.
        /// </summary>
        public static int ParametrWywolania
        {
            set
            {
                parametr = value;
            }
        }

        public static void UstalGlobalIni()
        {
            // The ini file sits next to the executable and is named from GetKompName; a name X in
            // folder C:\App gives C:\App\X.ini.
            sGlobalIni = Application.StartupPath.ToString() + "\\" + IniOperator.GetKompName() + ".ini";
        }

        /// <summary>
        /// Overload that replaces the derived location with an explicit path, used as given.
        /// </summary>
        public static void UstalGlobalIni(string IniPath)
        {
            sGlobalIni = IniPath;
        }

        /// <summary>
        /// If the procedure call fails, a message is shown and ds stays without tables. The check
        /// below then falls through to the Normalny defaults instead of throwing.
        /// </summary>
        public static void UstalTrybProgamu()
        {
            string sql = @"exec sp_FIRMAKONFIG";
            DataSet ds = new DataSet();
            SqlDataAdapter adapter = new SqlDataAdapter(sql, CurrCnnStr);
            try
            {
                adapter.Fill(ds, "FirmaKonfig");
            }
            catch
            {
                MessageBox.Show("Podczas pobierania danych firmy wystąpiły błędy!", "Uwaga...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                adapter.Dispose();
            }

            // Only the first row of the first table is read, and only when FKForte is set;
            // otherwise all three mode fields are reset.
            if (FKForte && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // A Tryb value of "0" maps to Normalny, and any other value maps to ZnacznikiFKF.
                eTrybyProgramu = ds.Tables[0].Rows[0]["Tryb"].ToString() == "0" ? E_TrybyProgramu.Normalny : E_TrybyProgramu.ZnacznikiFKF;
                sZnacznikiTrybu = ds.Tables[0].Rows[0]["Znaczniki"].ToString();
                // Convert.ToInt16 throws for DBNull or for values outside the Int16 range, and
                // this call is not inside a try.
                iIloscAkceptacji = Convert.ToInt16(ds.Tables[0].Rows[0]["IloscAkceptacji"]);
            }
            else
            {
                eTrybyProgramu = E_TrybyProgramu.Normalny;
                sZnacznikiTrybu = "";
                iIloscAkceptacji = 0;
            }

            ds.Dispose();

        }

        public static string ZnacznikiTrybu
        {
            get
            {
                return sZnacznikiTrybu;
            }
        }

        public static int IloscAkceptacjiTrybu
        {
            get
            {
                return iIloscAkceptacji;
            }
        }

        public static string GlbalIni
        {
            get
            {
                return sGlobalIni;
            }
        }

        public static string ZalogowanyUzytkownik
        {
            get
            {
                // nSize is passed by reference as the buffer capacity of 255 characters; the
                // call's result nRet is not checked.
                StringBuilder user = new StringBuilder(255);
                int nRet;
                int nSize = 255;

                nRet = GetUserNameA(user, ref nSize);
                return user.ToString();
            }
        }

        public static string AktualnyRokFK
        {
            get
            {
                // A null or empty year string falls back to today's date as yyyy-MM-dd before the
                // index lookup.
                if (AktRokFK == null) AktRokFK = DateTime.Now.ToString("yyyy-MM-dd");
                if (AktRokFK == "") AktRokFK = DateTime.Now.ToString("yyyy-MM-dd");
                // IndeksRokFK of -1 means not yet resolved, so the index is looked up only on the
                // first read after that. The setter below instead recomputes it on every
                // assignment.
                if (IndeksRokFK == -1)
                {
                    Integracja int_Fk = new Integracja();
                    IndeksRokFK = int_Fk.IndexRokuFKByDate(AktRokFK);
                    int_Fk = null;
                }
                return AktRokFK;
            }
            set
            {
                AktRokFK = value;
                Integracja int_Fk = new Integracja();
                IndeksRokFK = int_Fk.IndexRokuFKByDate(AktRokFK);
                int_Fk = null;
            }
        }

        public static int AktualnyIndeksRokFK
        {
            get
            {
                // Unlike AktualnyRokFK, this getter also re-resolves when the index is -2, and it
                // seeds AktRokFK the same way if it is empty.
                if (IndeksRokFK == -1 || IndeksRokFK == -2)
                {
                    Integracja int_Fk = new Integracja();
                    if (AktRokFK == "" || AktRokFK == null) AktRokFK = DateTime.Now.ToString("yyyy-MM-dd");
                    IndeksRokFK = int_Fk.IndexRokuFKByDate(AktRokFK);
                    int_Fk = null;
                }
                return IndeksRokFK;
            }
        }


        public static void ObslugaBledow(Exception ex, string komunikat)
        {
            // The first dialog shows the message with the line number of the exception's top stack
            // frame, which is 0 when no debug symbols are available. Choosing Yes opens a second
            // dialog with the full stack trace.
            if (MessageBox.Show(komunikat + ": \n\n" + ex.Message + "\n\n W linii" +
                new StackTrace(ex, true).GetFrame(0).GetFileLineNumber().ToString() + "\n\nWyświetlić szczegóły?",
                "Błąd...", MessageBoxButtons.YesNo, MessageBoxIcon.Hand) == DialogResult.No)
            {
            }
            else
            {
                MessageBox.Show(ex.StackTrace, komunikat, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }

        public static int AktKsFK
        {
            get { return KsAutoFK; }
            set { KsAutoFK = value; }
        }

        public static int IndeksRokuFK
        {
            get { return IndeksRokFK; }
        }

        /// <summary>
        /// Writes the document through an indented XmlTextWriter into a StringBuilder, producing a
        /// pretty-printed string.
        /// </summary>
        public static string FormatXMLString(XmlDocument _XmlDocument)
        {
            StringBuilder sb = new StringBuilder();
            StringWriter sw = new StringWriter(sb);
            XmlTextWriter xtw = null;

            try
            {
                xtw = new XmlTextWriter(sw);
                xtw.Formatting = Formatting.Indented;
                _XmlDocument.WriteTo(xtw);
            }
            finally
            {
                // Closing the writer flushes its buffered output into sb, which must happen before
                // sb is read.
                if (xtw != null)
                    xtw.Close();
            }
            return sb.ToString();
        }

        /// <summary>
        /// Connection string used by Konwersja and UstalTrybProgamu; it must be set before either
        /// runs.
        /// </summary>
        public static string CurrCnnStr
        {
            get
            {

                return sCurrCnnStr;
            }
            set
            {
                sCurrCnnStr = value;
            }
        }

        public static string BazaGlownaCnnStr
        {
            get
            {

                return sBazaGlownaCnnStr;
            }
            set
            {
                sBazaGlownaCnnStr = value;
            }
        }

        public static object[] ParametrArray
        {
            get
            {

                return paramArray;
            }
            set
            {
                paramArray = value;
            }
        }

        /// <summary>
        /// Builds a snapshot list of every window field that is currently non-null, in this fixed
        /// order. Fields assigned or cleared after the call do not affect the returned enumerator,
        /// and the enumerator is empty when no window is open.
        /// </summary>
        public static IEnumerator GetWindowsEnumerator()
        {
            ArrayList lista = new ArrayList();

            if (h_PanelSterowania != null) lista.Add(h_PanelSterowania);
            if (h_Logowanie != null) lista.Add(h_Logowanie);
            if (h_Dolaczanie != null) lista.Add(h_Dolaczanie);
            if (h_Odlaczanie != null) lista.Add(h_Odlaczanie);
            if (h_Nowa_Firma != null) lista.Add(h_Nowa_Firma);
            if (h_Nowa_FirmaDEMO != null) lista.Add(h_Nowa_FirmaDEMO);
            if (h_Haslo != null) lista.Add(h_Haslo);
            if (h_Ustawienia != null) lista.Add(h_Ustawienia);
            if (h_Przypisanie_FK != null) lista.Add(h_Przypisanie_FK);
            if (h_Przypisanie_BTR != null) lista.Add(h_Przypisanie_BTR);
            if (h_UzgadnianieKont != null) lista.Add(h_UzgadnianieKont);
            if (h_Kontrahenci != null) lista.Add(h_Kontrahenci);
            if (h_Pracownicy != null) lista.Add(h_Pracownicy);
            if (h_Urzedy != null) lista.Add(h_Urzedy);

            if (h_Przelewy != null) lista.Add(h_Przelewy);
            if (h_Rozrachunki != null) lista.Add(h_Rozrachunki);
            if (h_Rozrachunki2 != null) lista.Add(h_Rozrachunki2);

            if (h_Waluty != null) lista.Add(h_Waluty);
            if (h_KursyWalut != null) lista.Add(h_KursyWalut);

            if (h_Wyciagi != null) lista.Add(h_Wyciagi);
            if (h_Frazy != null) lista.Add(h_Frazy);
            if (h_Wyciagi_UzgodnieniaKtr != null) lista.Add(h_Wyciagi_UzgodnieniaKtr);
            if (h_BrakujaceKonta != null) lista.Add(h_BrakujaceKonta);
            if (h_Aktywacja != null) lista.Add(h_Aktywacja);
            if (h_AktywacjaKoncowa != null) lista.Add(h_AktywacjaKoncowa);

            if (h_ZmianaLicencji != null) lista.Add(h_ZmianaLicencji);
            if (h_ZmianaFirmy != null) lista.Add(h_ZmianaFirmy);

            if (h_OProgramie != null) lista.Add(h_OProgramie);
            if (h_ZestawieniePrzelewow != null) lista.Add(h_ZestawieniePrzelewow);

            if (h_PlanKont != null) lista.Add(h_PlanKont);
            if (h_Wyjatki != null) lista.Add(h_Wyjatki);
            if (h_Tagi != null) lista.Add(h_Tagi);
            if (h_PolitykaHasel != null) lista.Add(h_PolitykaHasel);
            if (h_DokumentyZatwierdzanie != null) lista.Add(h_DokumentyZatwierdzanie);

            if (h_Windykacja != null) lista.Add(h_Windykacja);
            if (h_SlownikOdsetek != null) lista.Add(h_SlownikOdsetek);
            if (h_ListaDzialan != null) lista.Add(h_ListaDzialan);
            if (h_Dzialanie != null) lista.Add(h_Dzialanie);
            if (h_DefiniowanieOdsetek != null) lista.Add(h_DefiniowanieOdsetek);

            if (h_Alerty != null) lista.Add(h_Alerty);

            if (h_Pisma != null) lista.Add(h_Pisma);
            if (h_NotaOdsetkowa != null) lista.Add(h_NotaOdsetkowa);
            if (h_Pisma_html != null) lista.Add(h_Pisma_html);

            if (h_DefinicjaZadania != null) lista.Add(h_DefinicjaZadania);
            if (h_DefinicjaSWIFT != null) lista.Add(h_DefinicjaSWIFT);

            if (h_EPrzelewy != null) lista.Add(h_EPrzelewy);

            if (h_Historia != null) lista.Add(h_Historia);

            if (h_DaneLicencji != null) lista.Add(h_DaneLicencji);
            if (h_BialaLista != null) lista.Add(h_BialaLista);


            return lista.GetEnumerator();
        }
    }
}
