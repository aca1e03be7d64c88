/*
 * Supplies shared program-wide state and helper routines for a Windows Forms application backed by
 * SQL Server. It holds enumerations of window kinds, status icons, permission codes and program
 * modes, plus static flags and slots that any code can read or change. Most data helpers open a
 * new SqlConnection for a single command, using CurrCnnStr or a connection string passed in, and
 * close it in a finally block. On failure they do not rethrow: they show a MessageBox and return a
 * sentinel (null, an empty string, or nothing), so callers must check the result. CurrCnnStr must
 * hold a usable connection string before any helper that takes no connection string runs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.IO;

using System.Data.SqlClient;
using System.Data.OleDb;

using System.Globalization;
using System.Xml.Serialization;

namespace TalveTec
{
	public partial class WelvaNex 
	{
        #region Enumeratory 

		/// <summary>
		///  Jaki rodzaj poleceń ma być wyświetlany w grid-dzie głównym
		/// </summary>
		 public enum E_Okna:int
			{
                /// <summary>
                /// Each member has an explicit int value, so any code that stores or compares these
                /// as numbers depends on the exact values, not on declaration order; the values are
                /// not contiguous, with Dzialanie through DefinicjaSWIFT using four-digit numbers.
                /// </summary>
                PanelSterownia = 10000,
				Logowanie = 10001,
				Dolaczanie  = 10002,
				Odlaczanie  = 10003,
				Nowa_Firma  = 10004,
				Haslo  = 10006,
				Ustawienia  = 10007,
				Przypisanie_FK  = 10008,
				Przypisanie_BTR  = 10009,
				UzgadnianieKont  = 10010,
    			Kontrahenci = 10011,
                Pracownicy  = 10012,
                Urzedy  = 10013,
				Przelewy = 10014,
                Rozrachunki = 10015,
                Waluty = 10016,
                Wyciagi = 10017,
                Frazy = 10018,
                Wyciagi_UzgodnieniaKtr = 10019,
                BrakujaceKonta = 10020,
                Aktywacja = 10021,
                ZmianaLicencji = 10022,
                ZmianaFirmy  = 10023,
                AktywacjaKoncowa = 10024,
                OProgramie = 10025,
                ZestawieniePrzelewow = 10026,
                GrupowanieKwot = 10027,
                KursyWalut = 10028,
                PlanKont = 10029,
                Wyjatki  = 10030,
                Tagi  = 10031,
                PolitykaHasel = 10032,
                Rozrachunki2 = 10033,
                DokumentyZatwierdzanie = 10034,
                Windykacja = 10035,
                SlownikOdsetek = 10036,
                ListaDzialan=10037,
                Dzialanie = 1038,
                DefiniowanieOdsetek = 1039,
                Alerty=1040,
                Pisma = 1041,
                NotaOdsetkowa = 1042,
                Pisma_html = 1043,
                WindykacjaPremium = 1044,
                ListaZadan = 1045,
                DefinicjaZadania = 1046,
                DefinicjaSWIFT = 1047,
                EPrzelewy = 10038,
                Historia=10039,
                DaneLicencji=10040,
                Nowa_Firma_DEMO = 10041,
                BialaLista = 10042
            };

		 /// <summary>
		 /// The values run from 0 to 5 in declaration order, so they can be used directly as
		 /// zero-based positions.
		 /// </summary>
		 public enum enum_obrazki_WB_LOG:int
		 {
			 Stop=0,
			 Uwaga=1,
			 Info=2,
			 DataBase=3,
			 OK=4,
			 Error=5
		 }

		/// <summary>
		/// Poszczególne uprawnienia - schemat odczytu: liczba = 2^n ; n=0,1,2,3... lub liczba = 2^n +1 (lub 2^(n-1) +2^(n-2) + 2^(n-3) + 2^(n-4) +1  dla n>0) ; n=0,1,2,3...
		/// </summary>
        public enum E_Uprawnienia : int
        {
        /// <summary>
        /// Each value is 20000 plus a distinct power of two, from 20000+1 (2^0) up to 20000+4194304
        /// (2^22); for example, 21024 is 20000+1024.
        /// </summary>
        PełneUprawnienie = 20001,
        Aktywny = 20002,
        AdministracjaUzytkownikami = 20004,
        SystemyBankowe = 20008,
        DaneSlownikowe = 20016,
        DostepDoRozrachunkow = 20032,
        DefiniowaniePozycjiPrzelewow = 20064,
        TworzeniePaczekPrzelewow = 20128,
        WysylaniePaczekPrzelewow = 20256,
        ImportPolecen = 20512,
        ZaczytywanieWyciagow = 21024,
        Zobowiazania = 22048,
        Naleznosci = 24096,
        Archiwum = 28192,
        ZatwierdzaniePrzelewow = 36384,
        AdministracjaParametrami = 52768,
        DostepDoWindykacji = 85536,
        ZadaniaWindykacyjneWykonanie= 151072,
        ZadaniaWindykacyjneEdycja= 282144,
        EdycjaZdefiniowanychPrzelewow= 544288,
        RozrachunkiZKontrahentami= 1068576,
        RozrachunkiZPracownikami = 2117152,
        Saldo = 4214304
        };

        #endregion

        /// <summary>
        /// Public mutable flags shared by all code in the process, both false until something sets
        /// them.
        /// </summary>
        public static bool StareLicencje = false;
        public static bool SUPERUSER = false;

        /// <summary>
        /// Starts empty and can only be read or changed inside this class.
        /// </summary>
        private static string sBazaGlownaCnnStr = string.Empty;
        private static bool bForceClose = false;

		/// <summary>
		/// Stays null until assigned, so callers must check it before use.
		/// </summary>
		public static DocumentRepositoryConnectors.DocumentsRepositoryConnectors  DocumentRepositoryConnector = null;

		// tablica dla parametrów cmd
		public static string[] ParametryCMD = new string[10];
		
		public static string ITGMAXver = "2024";
		public static bool PokazujKomunikat_O_Ini = true;

		// trzymam indeks pola rok w układzie FK
		// znajduje się w tym miejscu ponieważ nie chce mi się go pchać
		// do wszystkich wersji klasy
		//indeks pola w tablicy struktur
		private static int IndeksRokFK =-1;
		
        /// <summary>
        /// int Wersja FK, która jest obsługiwana 
        /// tzn tylko taka alboo starsza wersja pozwala na pracę w trybie znaczników
        /// </summary>
        private static int i_MaksymalnaWersjaFK = 1070;

        /// <summary>
        /// int Wersja FKF, która jest obsługiwana 
        /// tzn tylko taka alboo starsza wersja pozwala na pracę w trybie znaczników
        /// </summary>
        private static int i_MaksymalnaWersjaFKF = 1070;

        /// <summary>
        /// Shared process-wide status value that starts at 0.
        /// </summary>
        public static int returnCode = 0;

        #region Jednostki Integracji z Fakturkami
        /// <summary>
        /// Holds ten slots that start as null references; the array does not create any elements.
        /// </summary>
        public static Integracja_tblobj[] IntegrationObjects = new Integracja_tblobj[10];
        #endregion
        /// <summary>
        /// Kept as a plain object, so users must cast it to the type they expect, and it is null
        /// until set.
        /// </summary>
        public static object o_FKF_Database = null;

        /// <summary>
        /// A shared list that starts empty and is reachable only inside this class.
        /// </summary>
        private static List<String> BledyKonwersji = new List<string>();

        #region enums
        /// <summary>
        /// Only two modes are defined, so a cast from any other int gives a value outside the named
        /// members.
        /// </summary>
        public enum E_TrybyProgramu : int
        {
            /// <summary>
            /// Normalny tzn pracujemy w schemacie dbo
            /// </summary>
            Normalny = 1,
            /// <summary>
            /// Znaczniki fkf
            /// </summary>
            ZnacznikiFKF = 2,
           

        }
        #endregion

        /// <summary>
        /// Detects a file's text encoding from its byte-order mark and falls back to ASCII when
        /// none is found.
        /// </summary>
        public static System.Text.Encoding GetEncoding(string filename)
        {
            // Read the BOM
            var bom = new byte[4];
            // Only the first four bytes are read; if the file is shorter, the unread array slots
            // stay zero.
            using (var file = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                file.Read(bom, 0, 4);
            }

            // Analyze the BOM
            if (bom[0] == 0x2b && bom[1] == 0x2f && bom[2] == 0x76) return System.Text.Encoding.UTF7;
            if (bom[0] == 0xef && bom[1] == 0xbb && bom[2] == 0xbf) return System.Text.Encoding.UTF8;
            // The UTF-32 little-endian check has to come before the UTF-16LE check, because both
            // begin with FF FE and the shorter test would match a UTF-32 file first.
            if (bom[0] == 0xff && bom[1] == 0xfe && bom[2] == 0 && bom[3] == 0) return System.Text.Encoding.UTF32;
            if (bom[0] == 0xff && bom[1] == 0xfe) return System.Text.Encoding.Unicode; //UTF-16LE
            if (bom[0] == 0xfe && bom[1] == 0xff) return System.Text.Encoding.BigEndianUnicode; //UTF-16BE
            // The first constructor argument selects big-endian order and the second emits a
            // byte-order mark.
            if (bom[0] == 0 && bom[1] == 0 && bom[2] == 0xfe && bom[3] == 0xff) return new UTF32Encoding(true, true);

            // Any file without a recognised mark, including one whose first bytes are all zero, is
            // reported as ASCII.
            return System.Text.Encoding.ASCII;
        }

        /// <summary>
        /// Turns the Status bit flags of one tbl_Pozycje row into Polish labels. The SQL masks each
        /// bit from 1 to 1024, and the loop adds a label for each set bit in ascending order. Bit 1
        /// (modyf) is selected but never gets a label. For example, Status 260 (256+4) yields
        /// "spakowany" and then "zatwierdzony".
        /// </summary>
        public static System.Collections.Generic.List<string> DajStatusyPozycji(string IdPozycji)
        {
            string SQL_Col = @"select status,
                                            CASE Status &1 WHEN 1 THEN 1 WHEN 0 THEN 0 END as modyf ,
                                            CASE Status &2 WHEN 2 THEN 1 WHEN 0 THEN 0 END as usuniety,
                                            CASE Status &4 WHEN 4 THEN 1 WHEN 0 THEN 0 END as spakowany,
                                            CASE Status &8 WHEN 8 THEN 1 WHEN 0 THEN 0 END as wyslany,
                                            CASE Status &16 WHEN 16 THEN 1 WHEN 0 THEN 0 END as ZaksWyciag,
                                            CASE Status &32 WHEN 32 THEN 1 WHEN 0 THEN 0 END as Bledny,
                                            CASE Status &64 WHEN 64 THEN 1 WHEN 0 THEN 0 END as Zgrupowany,
                                            CASE Status &128 WHEN 128 THEN 1 WHEN 0 THEN 0 END as Ukryty,
                                            CASE Status &256 WHEN 256 THEN 1 WHEN 0 THEN 0 END as zatwierdzony,
							CASE Status &512 WHEN 512 THEN 1 WHEN 0 THEN 0 END as MPPGrupowy,
							CASE Status &1024 WHEN 1024 THEN 1 WHEN 0 THEN 0 END as SamVAT,
                                            id
                                            from tbl_Pozycje where id = @IdPozycji";
          
            try
            {
                SqlDataAdapter SqlDAt_Col = new SqlDataAdapter(SQL_Col, WelvaNex.CurrCnnStr);

                DataSet ds = new DataSet();
                // A timeout of 0 means the command waits with no time limit.
                SqlDAt_Col.SelectCommand.CommandTimeout = 0;
                // The id is sent as a SQL parameter, not spliced into the text.
                SqlDAt_Col.SelectCommand.Parameters.AddWithValue("@IdPozycji", IdPozycji);
                SqlDAt_Col.Fill(ds, "statusy");
                System.Collections.Generic.List<string> lStatusy = new System.Collections.Generic.List<string>();
                // With no matching row the loop never runs and an empty list is returned.
                foreach (DataRow kol in ds.Tables["statusy"].Rows)
                {
                    if (kol["usuniety"]?.ToString() == "1") lStatusy.Add("usunięty");
                    if (kol["spakowany"]?.ToString() == "1") lStatusy.Add("spakowany");
                    if (kol["wyslany"]?.ToString() == "1") lStatusy.Add("wysłany");
                    if (kol["ZaksWyciag"]?.ToString() == "1") lStatusy.Add("zaksięgowany wyciąg");
                    if (kol["Bledny"]?.ToString() == "1") lStatusy.Add("blędny");
                    if (kol["Zgrupowany"]?.ToString() == "1") lStatusy.Add("zgrupowany");
                    if (kol["Ukryty"]?.ToString() == "1") lStatusy.Add("ukryty");
                    if (kol["zatwierdzony"]?.ToString() == "1") lStatusy.Add("zatwierdzony");
                    if (kol["MPPGrupowy"]?.ToString() == "1") lStatusy.Add("mpp grupowy");
                    if (kol["SamVAT"]?.ToString() == "1") lStatusy.Add("tylko vat");
                }
                return lStatusy;
            }
            catch (Exception ee)
            {
                // Both answers end with a null return; the only difference is whether the stack
                // trace dialog appears.
                if (MessageBox.Show("Podczas sprawdzania statusów pozycji wystąpiły błędy \n\n" + ee.Message +
                                "\n\nWyświetlić szczegóły?", "Tworzenie tabeli",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No)
                {
                    return null;
                }
                else
                {
                    MessageBox.Show(ee.StackTrace, "Wystąpił błąd podczas tworzenia tabeli",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return null;

            }
        }

        /// <summary>
        /// Fills a DataSet table named NazwaTabeli from the current connection string and returns
        /// null after the error dialog on failure, so callers that read Tables right away will
        /// throw on that path.
        /// </summary>
        public static DataSet DajDataSet(string Zapytanie, string NazwaTabeli)
        {

            try
            {
                SqlDataAdapter SqlDAPrzelew_Col = new SqlDataAdapter(Zapytanie, CurrCnnStr);
                DataSet ds = new DataSet();
                SqlDAPrzelew_Col.Fill(ds, NazwaTabeli);
                return ds;
            }
            catch (Exception ee)
            {
                if (MessageBox.Show("Podczas pobierania danych wystąpiły błędy \n\n" + ee.Message +
                                "\n\nWyświetlić szczegóły?", "Pobieranie danych",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No)
                {
                    return null;
                }
                else
                {
                    MessageBox.Show(ee.StackTrace, "Wystąpił błąd podczas pobierania danych",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return null;

            }
        }

        /// <summary>
        /// Same as the overload above, but it uses the connection string passed in, so it can query
        /// a different database.
        /// </summary>
        public static DataSet DajDataSet(string Zapytanie, string NazwaTabeli,string cnn)
        {

            try
            {
                SqlDataAdapter SqlDAPrzelew_Col = new SqlDataAdapter(Zapytanie, cnn);
                DataSet ds = new DataSet();
                SqlDAPrzelew_Col.Fill(ds, NazwaTabeli);
                return ds;
            }
            catch (Exception ee)
            {
                if (MessageBox.Show("Podczas pobierania danych wystąpiły błędy \n\n" + ee.Message +
                                "\n\nWyświetlić szczegóły?", "Pobieranie danych",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No)
                {
                    return null;
                }
                else
                {
                    MessageBox.Show(ee.StackTrace, "Wystąpił błąd podczas pobierania danych",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return null;

            }
        }

        /// <summary>
        /// Logs the query and then returns its first column of the first row as text. If there is
        /// no row it returns "NULL". A database NULL comes back as an empty string through
        /// DBNull.ToString. An error also returns "" after the dialog, so callers cannot tell a
        /// NULL value from a failure by the result alone.
        /// </summary>
        public static string DajWartosc(string Zapytanie)
        {
            #region LOG_ALL_SQL

            log.Log("DajWartosc()", "", "", "DajWartosc", 27803);
            log.Log(Zapytanie, "", "", "DajWartosc", 27804);
            #endregion
            
            SqlConnection sqlConnect01 = new SqlConnection(WelvaNex.CurrCnnStr);
            object obiekt = null;
            try
            {
	            sqlConnect01.Open();
				SqlCommand cmd = new SqlCommand(Zapytanie, sqlConnect01);
				obiekt = cmd.ExecuteScalar();
                // The connection is closed here and again in finally; the finally block is what
                // releases it when ExecuteScalar throws.
                sqlConnect01.Close();
                sqlConnect01.Dispose();
                if (obiekt == null)
                {
                    return "NULL";
                }
				return obiekt.ToString();				 

            }
            catch(Exception error)
            {
                if (MessageBox.Show("Podczas pobierania danych wystąpiły błędy \n\n" + error.Message +
                                "\n\nWyświetlić szczegóły?", "Pobieranie danych",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No)
                {
                    return "";
                }
                else
                {
                    MessageBox.Show("błąd w zapytaniu:" + Zapytanie);

                    MessageBox.Show(error.StackTrace, "Wystąpił błąd podczas pobierania danych",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
                return "";

            }
            finally
            {
                sqlConnect01.Close();
                sqlConnect01.Dispose();                
            }
        }

        /// <summary>
        /// Same contract as the overload above ("NULL" for no row, "" for an error or database
        /// NULL), but it uses the given connection string.
        /// </summary>
        public static string DajWartosc(string Zapytanie, string cnnstr)
        {
            #region LOG_ALL_SQL

            log.Log("DajWartosc()", "", "", "DajWartosc", 27839);
            log.Log(Zapytanie, "", "", "DajWartosc", 27840);
            #endregion

            SqlConnection sqlConnect01 = new SqlConnection(cnnstr);
            object obiekt = null;
            try
            {
                sqlConnect01.Open();
                SqlCommand cmd = new SqlCommand(Zapytanie, sqlConnect01);
                obiekt = cmd.ExecuteScalar();
                sqlConnect01.Close();
                sqlConnect01.Dispose();
                if (obiekt == null)
                {
                    return "NULL";
                }
                return obiekt.ToString();

            }
            catch (Exception error)
            {
                if (MessageBox.Show("Podczas pobierania danych wystąpiły błędy \n\n" + error.Message +
                                "\n\nWyświetlić szczegóły?", "Pobieranie danych",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No)
                {
                    return "";
                }
                else
                {
                    MessageBox.Show("błąd w zapytaniu:" + Zapytanie);

                    MessageBox.Show(error.StackTrace, "Wystąpił błąd podczas pobierania danych",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
                return "";

            }
            finally
            {
                sqlConnect01.Close();
                sqlConnect01.Dispose();
            }
        }

        /// <summary>
        /// Runs a scalar query with one named parameter and maps a null value to DBNull.Value. It
        /// returns "NULL" when there is no row and "" on error. The stored-procedure wrappers below
        /// and DajKlasezZapytaniaSQL use it.
        /// </summary>
        private static string DajWartoscZParametrem(string Zapytanie, string nazwaParametru, string wartosc)
        {
            log.Log(Zapytanie, "", "", "DajWartosc", 27804);

            SqlConnection sqlConnect01 = new SqlConnection(WelvaNex.CurrCnnStr);
            try
            {
                sqlConnect01.Open();
                SqlCommand cmd = new SqlCommand(Zapytanie, sqlConnect01);
                cmd.Parameters.AddWithValue(nazwaParametru, (object)wartosc ?? DBNull.Value);
                object obiekt = cmd.ExecuteScalar();
                return obiekt == null ? "NULL" : obiekt.ToString();
            }
            catch (Exception error)
            {
                if (MessageBox.Show("Podczas pobierania danych wystąpiły błędy \n\n" + error.Message +
                                "\n\nWyświetlić szczegóły?", "Pobieranie danych",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                {
                    MessageBox.Show("błąd w zapytaniu:" + Zapytanie);
                    MessageBox.Show(error.StackTrace, "Wystąpił błąd podczas pobierania danych",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return "";
            }
            finally
            {
                sqlConnect01.Close();
                sqlConnect01.Dispose();
            }
        }

        /// <summary>
        /// Builds a readable copy of a command's SQL by putting each parameter's value, in single
        /// quotes, in place of its name, and logs each pair. Each parameter Value must be non-null,
        /// or ToString throws. The result is for display and logging, because quotes inside values
        /// are kept as they are.
        /// </summary>
        public static string DajZapytanieZCMD(SqlCommand cmd)
        {

            string Zapytanie = cmd.CommandText;
            foreach (SqlParameter Param in cmd.Parameters)
            {
                log.Log(Param.ParameterName.ToString()+"     "+Param.Value.ToString(), "", "", "DajZapytanieZCMD", 27884);
                // The (?!\w) lookahead stops @Id from matching inside @IdPozycji. For example,
                // with @Id=5, "x=@Id and y=@IdX" becomes "x='5' and y=@IdX". Each $ is doubled
                // because Regex.Replace treats $ in the replacement as a group reference.
                Zapytanie = System.Text.RegularExpressions.Regex.Replace(Zapytanie, System.Text.RegularExpressions.Regex.Escape(Param.ParameterName.ToString()) + @"(?!\w)", "'" + Param.Value.ToString().Replace("$", "$$") +"'");
            }
            return Zapytanie;
        }
        /// <summary>
        /// Usuwa wiersz z podanej tabeli pasującego do warunku
        /// </summary>
        /// <param name="Tabela"></param>
        /// <param name="warunek"></param>
        public static void UsunWiersz(string Tabela, string warunek)
        {
            SqlConnection sqlConnect01 = new SqlConnection(WelvaNex.CurrCnnStr);
            try
            {

                sqlConnect01.Open();
                // The "1=1 and" prefix lets warunek be appended as a bare condition. An empty
                // warunek leaves a dangling "and", and the statement fails into the error dialog.
                SqlCommand cmd = new SqlCommand("Delete from " + Tabela + " where 1=1 and " + warunek, sqlConnect01);
                cmd.ExecuteNonQuery();
                sqlConnect01.Close();
                sqlConnect01.Dispose();
            }
            catch (Exception error)
            {
                // The exception is not rethrown, so the caller cannot tell that the delete failed.
                if (MessageBox.Show("Podczas usuwania danych wystąpiły błędy \n\n" + error.Message +
                                "\n\nWyświetlić szczegóły?", "Pobieranie danych",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No)
                {
                    return;
                }
                else
                {
                    MessageBox.Show(error.StackTrace, "Wystąpił błąd podczas usuwania danych",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);

                }

            }
            finally
            {
                sqlConnect01.Close();
                sqlConnect01.Dispose();
            }
        }
        /// <summary>
        /// Wykonuje podane zapytanie.
        /// </summary>
        /// <param name="Zapytanie">Zapytanie SQL</param>
        public static void WstawWartosc(string Zapytanie)
        {

            SqlConnection sqlConnect01 = new SqlConnection(WelvaNex.CurrCnnStr);
            try
            {

                sqlConnect01.Open();
                SqlCommand cmd = new SqlCommand(Zapytanie, sqlConnect01);
                cmd.ExecuteScalar();
                sqlConnect01.Close();
                sqlConnect01.Dispose();
            }
            catch (Exception error)
            {
                if (MessageBox.Show("Podczas pobierania danych wystąpiły błędy \n\n" + error.Message +
                                "\n\nWyświetlić szczegóły?", "Pobieranie danych",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No)
                {
                    return;
                }
                else
                {
                    MessageBox.Show(error.StackTrace, "Wystąpił błąd podczas pobierania danych",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);

                }

            }
            finally
            {
                sqlConnect01.Close();
                sqlConnect01.Dispose();
            }
        }

        /// <summary>
        /// Returns the raw scalar value: null when there is no row, DBNull.Value for a database
        /// NULL, and an empty string (not null) on error, so callers must check for all three.
        /// </summary>
        public static object DajObiekt(string Zapytanie)
        {
            SqlConnection sqlConnect01 = new SqlConnection(WelvaNex.CurrCnnStr);
            object obiekt = null;
            try
            {

                sqlConnect01.Open();
                SqlCommand cmd = new SqlCommand(Zapytanie, sqlConnect01);
                obiekt = cmd.ExecuteScalar();
                sqlConnect01.Close();
                sqlConnect01.Dispose();
            }
            catch (Exception error)
            {
                if (MessageBox.Show("Podczas pobierania danych wystąpiły błędy \n\n" + error.Message +
                                "\n\nWyświetlić szczegóły?", "Pobieranie danych",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No)
                {
                    return "";
                }
                else
                {
                    MessageBox.Show(error.StackTrace, "Wystąpił błąd podczas pobierania danych",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
                return "";

            }
            finally
            {
                sqlConnect01.Close();
                sqlConnect01.Dispose();
            }
            // Reached only when the try block completed, because both error branches return before
            // this point.
            return obiekt;
        }

        /// <summary>
        /// Returns the number written between the first two "xxx" markers, matched without regard
        /// to case, with spaces removed. For example, "abc XXX 12 34 xxx" gives " 12 34 ", then
        /// "1234", then 1234. It returns 0 when there are fewer than two markers, when nothing lies
        /// between them (as in "xxxxxx"), or when the text is not an int. A null input throws.
        /// </summary>
        public static int Daj_ID_XXX_ZE_SZCZEGOLOW(string sSzczegol)
        {
		
			if (sSzczegol.ToLower().IndexOf("xxx")!=-1)
            {
                int indeksXXX1 = sSzczegol.ToLower().IndexOf("xxx") + 3;
                // The second search starts right after the first marker, so the two markers never
                // overlap.
                int indeksXXX2 = sSzczegol.ToLower().IndexOf("xxx", indeksXXX1);
                if (indeksXXX2 > indeksXXX1)
                {
                    
                    string spelnysymbol = sSzczegol.Substring(indeksXXX1, indeksXXX2 - indeksXXX1);
                    try
                    {
                        return Convert.ToInt32(spelnysymbol.Replace(" ", ""));
                    }
                    catch
                    {
                    }
                }
            }
            return 0;
            
             
        }

        /// <summary>
        /// Every "r" in the format is rewritten as the .NET year letter "y", so "dd.MM.rrrr"
        /// becomes "dd.MM.yyyy" before the exact parse with the invariant culture. This also
        /// rewrites any literal r in the format. Any parse failure, including a null sData, returns
        /// null; a null format throws before the try.
        /// </summary>
        public static DateTime? KonwertujDate (string format, string sData)
        {
            format = format.Replace("r", "y");
            DateTime data = new DateTime();
            try
            {
                data=  DateTime.ParseExact(sData, format, CultureInfo.InvariantCulture, DateTimeStyles.None);

            }
            catch 
            {
                return null;
            }
            return data;
        }

        /// <summary>
        /// Runs a stored procedure with the table name as a parameter and returns its scalar result
        /// as text, using the "NULL" and "" sentinels of DajWartoscZParametrem.
        /// </summary>
        public static string DajKlasezZapytaniaSQL(string tabela)
        {
            return DajWartoscZParametrem(@"EXEC	[dbo].[UtworzKlaseCSharp_Z_ZapytaniaSQL] @tabela", "@tabela", tabela);
        }

		/// <summary>
		/// Returns the id of the current user's first active, permitted company bank account whose
		/// four-character code matches the contractor account, or 0 if none matches. The first pass
		/// looks for equal codes. The second pass accepts three fixed pairs of codes, in either
		/// direction. Any exception, including a null DataSet from a failed query, is swallowed,
		/// and the result is 0.
		/// </summary>
		public static int ZnajdzKontoNalezaceDoTegoSamegoBanku(string KontoKontrahent)
		{
			try
			{
			// The user id is concatenated into the SQL, and only mappings with uprawnienie = 1 and
			// active systems and accounts are returned, ordered by display name.
			string zapytanie=@" Select s.nazwa + '  (' + m.konto + ') - ' + m.symbol as nazwa  ,s.nazwa as KontoNazwa, s.nazwa + '  (' + m.konto + ') - ' + m.symbol as PelnaNazwa,s.skrot, m.symbol, m.id as id , m.konto, m.bank, m.domyslny,s.id as IdSystemu from tbl_WybraneSystemy s inner join tbl_mapowaniekont m on s.id = m.idsystem inner join tbl_UzytkownicyMapowanieKont k on m.id = k.IdKonta and m.akt = 1 and s.akt = 1 and k.idUzytkownika = " + DaneUsera.Id.ToString() + @" and k.uprawnienie = 1 order by Nazwa";

			DataSet KontaSystemuMoija = DajDataSet(zapytanie,"DostepneKontoBankoweFirmy");
			
			DataRow[] wyszukaneDane = KontaSystemuMoija.Tables["DostepneKontoBankoweFirmy"].Select();

			foreach(DataRow wyszukaneDaneRow in wyszukaneDane)
			{
				string sMojeKonto = wyszukaneDaneRow["konto"].ToString();
				string sMojNumerBankowy="";
				string sKontrahentNumerBankowy="";

				if (sMojeKonto.Length > 2 && KontoKontrahent.Length > 2 )
				{
					int value;

					// If the first two characters are not digits they are treated as a letter
					// prefix and removed. For example, "AB123456789" becomes "123456789", and
					// Substring(2,4) then gives "3456".
					if (!Int32.TryParse(sMojeKonto.Substring(0, 2), out value))
					{
						sMojeKonto = sMojeKonto.Remove(0, 2);
					}

					if (!Int32.TryParse(KontoKontrahent.Substring(0, 2), out value))
					{
						// KontoKontrahent is changed in place, so later iterations and the second
						// pass see the already stripped form.
						KontoKontrahent = KontoKontrahent.Remove(0, 2);
					}
					// This needs at least six characters after any stripping; a shorter account
					// throws, and the outer catch ends the whole search with 0.
					sMojNumerBankowy = sMojeKonto.Substring(2, 4);
					if (KontoKontrahent.Length > 4)
						sKontrahentNumerBankowy = KontoKontrahent.Substring(2, 4);
				}
				if (sMojNumerBankowy != "" && sKontrahentNumerBankowy != "")
				{
					if (sMojNumerBankowy == sKontrahentNumerBankowy)
					{
						return Convert.ToInt32(wyszukaneDaneRow["id"].ToString());
					}
				}
			}
			// The second pass is reached only when no account had an equal code. The pairs below
			// count as matching in both directions, and the first row that matches wins.
			foreach (DataRow wyszukaneDaneRow in wyszukaneDane)
			{
				string sMojeKonto = wyszukaneDaneRow["konto"].ToString();
				string sMojNumerBankowy = "";
				string sKontrahentNumerBankowy = "";

				if ( sMojeKonto.Length > 2 &&  KontoKontrahent.Length > 2 )
				{
					int value;

					if (!Int32.TryParse(sMojeKonto.Substring(0, 2), out value))
					{
						sMojeKonto = sMojeKonto.Remove(0, 2);
					}

					if (!Int32.TryParse(KontoKontrahent.Substring(0, 2), out value))
					{
						KontoKontrahent = KontoKontrahent.Remove(0, 2);
					}
					sMojNumerBankowy = sMojeKonto.Substring(2, 4);
					sKontrahentNumerBankowy = KontoKontrahent.Substring(2, 4);
				}
				//tylko dla CITI BANKU
				if ((sMojNumerBankowy == "1020" && sKontrahentNumerBankowy == "1440") || (sMojNumerBankowy == "1440" && sKontrahentNumerBankowy == "1020"))
				{
					return Convert.ToInt32(wyszukaneDaneRow["id"].ToString());
				}
				else if ((sMojNumerBankowy == "1090" && sKontrahentNumerBankowy == "1500") || (sMojNumerBankowy == "1500" && sKontrahentNumerBankowy == "1090"))
				{
					return Convert.ToInt32(wyszukaneDaneRow["id"].ToString());
				}
				//NAGRODA 2020 2030 -> 1600 MOJE
				else if ((sMojNumerBankowy == "2030" && sKontrahentNumerBankowy == "1600") || (sMojNumerBankowy == "1600" && sKontrahentNumerBankowy == "2030"))
				{
					return Convert.ToInt32(wyszukaneDaneRow["id"].ToString());
				}
			}
			}
			catch
			{
			}
			return 0;
		}

        /// <summary>
        /// A substring that clamps to the string's bounds instead of throwing. For example,
        /// ("abcdef", 4, 5) returns "ef", and a start equal to or beyond the length returns "".
        /// OdZnaku and Znakow are expected to be non-negative.
        /// </summary>
        public static string MySubstring(string Wyraz, int OdZnaku, int Znakow)
		{
			if (Wyraz.Length == 0 )
				return "";
			if (OdZnaku > Wyraz.Length )
				return "";
			if (OdZnaku + Znakow > Wyraz.Length)
				return Wyraz.Substring(OdZnaku);
			return Wyraz.Substring(OdZnaku, Znakow);
		}
	
		/// <summary>
		/// Usuwa wszystkie fragmenty w nawiasach kwadratowych
		/// </summary>
		/// <param name="Szczegol"></param>
		/// <returns></returns>
		public static string WytnijWNawiasach(string Szczegol)
		{
			// Each pass removes the text from the first "[" to the first "]" and then trims. For
			// example, "Zap [12] FV [A]" becomes "Zap  FV [A]" and then "Zap  FV", keeping the
			// inner double space. If a "]" comes before a "[", Remove gets a negative length and
			// throws, and the catch returns the string as it stood. A string with no pair is
			// returned untrimmed.
			try
			{
				int iPoczatekNawiasu = Szczegol.IndexOf("[");
				int iKoniecNawiasu = Szczegol.IndexOf("]");
				if (iPoczatekNawiasu != -1 && iKoniecNawiasu != -1)
				{
					do
					{
						Szczegol = Szczegol.Remove(iPoczatekNawiasu, iKoniecNawiasu + 1 - iPoczatekNawiasu);
						iPoczatekNawiasu = Szczegol.IndexOf("[");
						iKoniecNawiasu = Szczegol.IndexOf("]");
						Szczegol = Szczegol.Trim();
					} while (iPoczatekNawiasu != -1 && iKoniecNawiasu != -1);
				}
				return Szczegol;
			}
			catch 
			{
				return Szczegol;
			}
		}
		#region sp_PrivateUserModyfications

		/// <summary>
		/// Runs the named stored procedure for one position id and ignores its result; errors
		/// appear only as a dialog and are not passed to the caller.
		/// </summary>
		public static void sp_PrivateUserModyficationsPaymentAdded(string idPozycji)
		{
			WelvaNex.DajWartoscZParametrem(@"EXEC	[dbo].[sp_PrivateUserModyficationsPaymentAdded] @idPozycji", "@idPozycji", idPozycji);

		}

		public static void sp_PrivateUserModyficationsPaymentUpdated(string idPozycji)
		{
			WelvaNex.DajWartoscZParametrem(@"EXEC	[dbo].[sp_PrivateUserModyficationsPaymentUpdated] @idPozycji", "@idPozycji", idPozycji);

		}

		public static void sp_PrivateUserModyficationsGrouped(string idPozycji)
		{
			WelvaNex.DajWartoscZParametrem(@"EXEC	[dbo].[sp_PrivateUserModyficationsPaymentGrouped] @idPozycji", "@idPozycji", idPozycji);

		}

		#endregion

		#region ODCZYT ZAPIS INI
		/// <summary>
		/// Reads a key from the "Podstawowe" section of the file named by GlbalIni; the _TEMP
		/// variants below use the "TEMP" section of the same file.
		/// </summary>
		public static string CzytajINI(string klucz)
		{
            return IniOperator.CzytajIni(GlbalIni, "Podstawowe", klucz);

		}

		public static void PiszINI(string klucz, string wartosc)
		{
            IniOperator.PiszIni(GlbalIni, "Podstawowe", klucz, wartosc);
        }

        public static string CzytajINI_TEMP(string klucz)
        {
            return IniOperator.CzytajIni(GlbalIni, "TEMP", klucz);

        }

        public static void PiszINI_TEMP(string klucz, string wartosc)
        {
            IniOperator.PiszIni(GlbalIni, "TEMP", klucz, wartosc);
        }
        #endregion /// #region ODCZYT ZAPIS INI
    }

    /// <summary>
    /// Process-wide demo settings that any code can change: the flag starts false and every limit
    /// starts at 100000.
    /// </summary>
    public static class BazaDemo
    {
        public static bool CzyDEMO = false;
        public static int MaxPrzelewow = 100000;
        public static int MaxSystemowBankowych = 100000;
        public static int MaxKontBankowych = 100000;
        public static int MaxPozycjiWyciagow = 100000;

    }

	/// <summary>
	/// Plain holder of connection-setting strings; each field starts as an empty string, so it is
	/// never null unless something assigns null.
	/// </summary>
	public class DaneSystemuOnLine
	{
        public string s_AdresSerweraBO="";
		public string s_PlikKluczaBO="";
		public string s_HasloBO="";
		public string s_KontoFirma="";

		public string s_IdInstytucjiFinansowej="";

		public string s_IdPartnera="";
		public string s_HasloPartnera="";
		public string s_BankOnline="";
		
		public string sSciezka="";
	}
}
