/*
 * Keeps process-wide static state for the application: connection and integration settings, cached
 * DataSets with their row indexes, license-module flags and handles to open forms. Online-banking
 * connectors are built by reading the current user's parameters for a banking system or a mapped
 * account, decrypting the stored passwords and handing the row to DajConnector, which picks a
 * connector class by the bank name text. ZaczytajDaneFK copies integration settings from
 * tbl_DaneIntegracji into static fields that read-only properties expose. ZerujDaneFK and Wyloguj
 * clear those fields again, except parametrFK. DajKursZNBP reads the currency-rate settings from
 * the database and then asks the NBP exchange-rate API for one currency and day.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;


using Janus.Windows.GridEX;
using NaszBankConnectorALIOR;
using NaszBankConnectorBGZ_BNPP;
using NaszBankConnectorBPH;
using NaszBankConnectorCITI;
using NaszBankConnectorING;
using NaszBankConnectorMILL;
using MelvaLix;
using MelvaLixBP;
using NaszBankConnectorTORTEBEX;
using LanteDex;
using Newtonsoft.Json;

namespace TalveTec
{
	public partial class WelvaNex
	{
		private static int iWersjaBazy;
		/// <summary>
		/// Schema version this build expects, exposed as AktualnaWersjaBazy; iWersjaBazy holds the
		/// value set through WersjaBazy and is zeroed by Wyloguj, so the two can be compared.
		/// </summary>
		private const int i_WersjaBazy = 968;

		/// <summary>
		/// Program version and edition label; AktualnaWersjaOdmiana and WersjaOdmiana both return
		/// the same s_WersjaOdmiana constant.
		/// </summary>
		private const int i_Wersja = 200;
		private const string s_WersjaOdmiana = "2024";

		/// <summary>
		/// Cached DataSet shared between forms, with an int and a string kept beside it; Wyloguj
		/// empties its rows and zeroes iDsK but leaves sDsK untouched.
		/// </summary>
		private static DataSet DsK;
		private static int iDsK;
		private static string sDsK;
		public static string IdTransakcjiTemp;

		/// <summary>
		/// Second cached DataSet and its int; like DsK it is cleared, not replaced, on logout, so
		/// its tables and columns survive.
		/// </summary>
		private static DataSet DsP;
		private static int iDsP;

		private static DataSet DsU;
		private static DataSet DsTr;

		private static object oBtDatabaseObject;
		private static int iDsU;

		/// <summary>
		/// Exposed read-only through TrybyProgramu; no code in this part of the class assigns it.
		/// </summary>
		private static E_TrybyProgramu eTrybyProgramu;
		private static string sZnacznikiTrybu;

		private static int iIloscAkceptacji;

		private static GridEXSortKeyCollection GScKh;

		public static Assembly assembly;
		public static string Licence_Path;
		public static frm_MainWindow OknoGlowne;
		public static string WersjaNaFTP;
		public static string Wersja;

		private static int parametr;

		/// <summary>
		/// Integration credentials and locations, filled by ZaczytajDaneFK from the first row of
		/// tbl_DaneIntegracji and read back through the matching read-only properties.
		/// </summary>
		private static string userFK;
		private static string parametrFK;
		private static string hasloFK;
		private static string userSV;
		private static string hasloSV;
		private static string bazaFK;
		private static string serverFK;
		private static string initialCatalogFK;
		private static string bazaFKFCnnStr;
		private static string infoFK;
		private static string plikiKP;
		private static string plikiInne;
		/// <summary>
		/// True only after ZaczytajDaneFK has read the integration kind "FKF"; it then selects the
		/// SqlClient connection string in bazaFKFCnnStr over the plain bazaFK text.
		/// </summary>
		private static bool FkForte = false;
		private static bool rownolegleAutomatyczne = false;
		/// <summary>
		/// Integrated Windows login for the FKF database; it is true only in the FKF branch, when
		/// RodzajLogowania is empty or "ZINT".
		/// </summary>
		private static bool bZLFK = false;

		private static bool bStatusZalogowania;

		private static bool bForte;
		private static bool bWspolpracaPremium;
		private static bool bWspolpracaForte;
		private static bool bWspolpraca50C;
		private static bool bWspolpracaKD;
		private static bool bWielofirmowosc;

		private static string AktRokFK;

		private static int KsAutoFK;

		private static string sql;

		private static string sGlobalIni;

		private static string sCurrCnnStr;

		public static String BazaNB;
		public static String SerwerNB;
		
		private static object[] paramArray = new object[2];

		// Zmienne globalne zawierające wskaźniki do otwartych okien
		private static Form h_PanelSterowania;
		private static Form h_Logowanie;
		private static Form h_Dolaczanie;
		private static Form h_Odlaczanie;
		private static Form h_Nowa_Firma;
		private static Form h_Nowa_FirmaDEMO;
		private static Form h_Haslo;
		private static Form h_Ustawienia;
		private static Form h_Przypisanie_FK;
		private static Form h_Przypisanie_BTR;
		private static Form h_UzgadnianieKont;
		private static Form h_Kontrahenci;
		private static Form h_Pracownicy;
		private static Form h_Urzedy;
		private static Form h_Przelewy;
		private static Form h_Rozrachunki;
		private static Form h_Waluty;
		private static Form h_KursyWalut;
		private static Form h_Wyciagi;
		private static Form h_Frazy;
		private static Form h_Wyciagi_UzgodnieniaKtr;
		private static Form h_BrakujaceKonta;
		private static Form h_Aktywacja;
		private static Form h_AktywacjaKoncowa;
		private static Form h_ZmianaLicencji;
		private static Form h_ZmianaFirmy;
		private static Form h_OProgramie;
		private static Form h_ZestawieniePrzelewow;
		private static Form h_GrupowanieKwot;
		private static Form h_PlanKont;
		private static Form h_Wyjatki;
		private static Form h_Tagi;
		private static Form h_PolitykaHasel;
		private static Form h_Rozrachunki2;
		private static Form h_DokumentyZatwierdzanie;
		private static Form h_Windykacja;
		private static Form h_SlownikOdsetek;
		private static Form h_ListaDzialan;
		private static Form h_Dzialanie;
		private static Form h_DefiniowanieOdsetek;
		private static Form h_Alerty;
		private static Form h_Pisma;
		private static Form h_NotaOdsetkowa;
		private static Form h_Pisma_html;
		private static Form h_DefinicjaZadania;
		private static Form h_EPrzelewy;
		private static Form h_Historia;
		private static Form h_DaneLicencji;
		private static Form h_BialaLista;
		private static Form h_DefinicjaSWIFT;

		internal static int StanWczytywania;

		// Managed stand-ins of user32's ShowWindow and advapi32's GetUserName, which Mono lacks:
		// 5 shows the window as it is, 1 and 9 show it restored.
		public static uint ShowWindow(IntPtr hWnd, uint nCmdShow)
		{
			// The handle has to belong to a Form created in this process, because the window is
			// found through WinForms rather than through the operating system.
			Form okno = (Form)Control.FromHandle(hWnd);
			// Every value other than 5 resets the state to Normal before Show, so a minimized or
			// maximized form comes back at its normal size; the result is 1 whatever happens.
			if (nCmdShow != 5) okno.WindowState = FormWindowState.Normal;
			okno.Show();
			return 1;
		}

		/// <summary>
		/// The name is appended to whatever the builder already holds, and nSize is neither checked
		/// nor updated, so callers must read the result from the builder alone.
		/// </summary>
		private static int GetUserNameA(StringBuilder lpReturnedString, ref int nSize) { lpReturnedString.Append(Environment.UserName); return 1; }

		public static bool LockWindowUpdate(IntPtr hWndLock) { return true; } // user32 is Windows-only: nothing to lock under Mono

		/// <summary>
		/// Builds a connector for one banking system, using only the accounts that the logged-in
		/// user (DaneUsera.Id) may use. Fill opens and closes the connection itself, so it is never
		/// opened here.
		/// </summary>
		public static LanteDex.CDCInterface GetOnLineBankingObjectByIdSystemu(int iIdSystemuBankowego)
		{
			SqlConnection sqlConnection = new SqlConnection(CurrCnnStr);
			// Rows are limited to active mapped accounts (akt = 1) on which the user has
			// permission 1, joined to online parameters that belong to the same user.
			SqlDataAdapter da = new SqlDataAdapter("select  o.AdresSerweraOnline,o.PlikKluczaOnline,o.HasloOnline,o.IdInstytucjiFinansowej,o.IdPartnera,o.HasloPartnera,m.Konto as Konto, " +
				"w.status as wstatus,w.BankOnline from tbl_WybraneSystemyParametryOnLine o inner join tbl_WybraneSystemy w on o.IdSystemu=w.Id" +
				" left join tbl_MapowanieKont m on w.id = m.IDSystem inner join tbl_UzytkownicyMapowanieKont k on m.id=k.IdKonta" +
				" where m.idSystem = @idSystemu and m.akt = 1" +
				" and o.IdUzytkownika=@idUzytkownika" +
				" and k.IdUzytkownika = @idUzytkownika" +
				" and k.uprawnienie = 1", sqlConnection);
			da.SelectCommand.Parameters.AddWithValue("@idSystemu", iIdSystemuBankowego);
			da.SelectCommand.Parameters.AddWithValue("@idUzytkownika", DaneUsera.Id);

			DataSet dsWybraneSystemy = new DataSet();
			da.Fill(dsWybraneSystemy);
			DaneSystemuOnLine DSOL = new DaneSystemuOnLine();

			// Each row overwrites every field of DSOL, so with several accounts the last row
			// returned wins, and with no ORDER BY that row is not fixed. With no rows DSOL goes on
			// as constructed.
			foreach (DataRow var in dsWybraneSystemy.Tables[0].Rows)
			{
				DSOL.s_AdresSerweraBO = Convert.ToString(var["AdresSerweraOnline"]);
				DSOL.s_PlikKluczaBO = Convert.ToString(var["PlikKluczaOnline"]);
				DSOL.s_HasloBO = Convert.ToString(var["HasloOnline"]);
				// Both passwords are stored encrypted and are decrypted with
				// KodowanieRSA.RSADecrypt before they reach the connector; the partner password
				// follows the same path.
				DSOL.s_HasloBO = KodowanieRSA.RSADecrypt(DSOL.s_HasloBO);
				DSOL.s_KontoFirma = Convert.ToString(var["Konto"]);
				DSOL.s_IdInstytucjiFinansowej = Convert.ToString(var["IdInstytucjiFinansowej"]);
				DSOL.s_IdPartnera = Convert.ToString(var["IdPartnera"]);
				DSOL.s_HasloPartnera = Convert.ToString(var["HasloPartnera"]);
				DSOL.s_HasloPartnera = KodowanieRSA.RSADecrypt(DSOL.s_HasloPartnera);
				DSOL.s_BankOnline = Convert.ToString(var["BankOnline"]);
				// Here the OnLineService check sits inside the loop, so sSciezka is set to the
				// startup folder only when at least one row came back and the ini value is exactly
				// "1".
				string s_OnLineService = IniOperator.CzytajIni(GlbalIni, "Podstawowe", "OnLineService");
				if (s_OnLineService == "1")
				{
					DSOL.sSciezka = Application.StartupPath;
				}

			}
			log.Log(DSOL.s_BankOnline, "", "", "GetOnLineBankingObjectByIdSystemu", 309);
			// A bank name that DajConnector does not recognise, or no matching row, makes the
			// caller receive null.
			return DajConnector(DSOL);
		}

		/// <summary>
		/// Same as GetOnLineBankingObjectByIdSystemu but keyed by one mapped account id. It checks
		/// that the online parameters belong to the user, but it does not use
		/// tbl_UzytkownicyMapowanieKont permissions.
		/// </summary>
		public static LanteDex.CDCInterface GetOnLineBankingObjectByIdKonta(int iIdKonta)
		{
			SqlConnection sqlConnection = new SqlConnection(CurrCnnStr);

			// m.id is the account's key, so at most one account matches; more rows can still arise
			// if the user has several parameter rows for that system.
			SqlDataAdapter da = new SqlDataAdapter("select  o.AdresSerweraOnline,o.PlikKluczaOnline,o.HasloOnline,o.IdInstytucjiFinansowej,o.IdPartnera,o.HasloPartnera,m.Konto as Konto, " +
				"w.status as wstatus,w.BankOnline from  tbl_mapowanieKont m " +
				" inner join tbl_wybranesystemy w on m.idSystem = w.id" +
				" inner join tbl_WybraneSystemyParametryOnLine o on w.id= o.IdSystemu" +
				" where m.id = @idKonta" +
				"  and m.akt = 1" +
				" and o.IdUzytkownika=@idUzytkownika", sqlConnection);
			da.SelectCommand.Parameters.AddWithValue("@idKonta", iIdKonta);
			da.SelectCommand.Parameters.AddWithValue("@idUzytkownika", DaneUsera.Id);

			DataSet dsWybraneSystemy = new DataSet();
			da.Fill(dsWybraneSystemy);
			DaneSystemuOnLine DSOL = new DaneSystemuOnLine();

			foreach (DataRow var in dsWybraneSystemy.Tables[0].Rows)
			{
				DSOL.s_AdresSerweraBO = Convert.ToString(var["AdresSerweraOnline"]);
				DSOL.s_PlikKluczaBO = Convert.ToString(var["PlikKluczaOnline"]);
				DSOL.s_HasloBO = Convert.ToString(var["HasloOnline"]);
				DSOL.s_HasloBO = KodowanieRSA.RSADecrypt(DSOL.s_HasloBO);
				DSOL.s_KontoFirma = Convert.ToString(var["Konto"]);
				DSOL.s_IdInstytucjiFinansowej = Convert.ToString(var["IdInstytucjiFinansowej"]);
				DSOL.s_IdPartnera = Convert.ToString(var["IdPartnera"]);
				DSOL.s_HasloPartnera = Convert.ToString(var["HasloPartnera"]);
				DSOL.s_HasloPartnera = KodowanieRSA.RSADecrypt(DSOL.s_HasloPartnera);
				DSOL.s_BankOnline = Convert.ToString(var["BankOnline"]);
			}
			// Checked after the loop, so unlike the lookup by system, sSciezka is set even when no
			// row matched.
			string s_OnLineService = IniOperator.CzytajIni(GlbalIni, "Podstawowe", "OnLineService");
			if (s_OnLineService == "1")
			{
				DSOL.sSciezka = Application.StartupPath;
			}
			log.Log(DSOL.s_BankOnline, "", "", "GetOnLineBankingObjectByIdKonta", 340);
			return DajConnector(DSOL);
		}

		/// <summary>
		/// Chooses the connector class by exact, case-sensitive comparison of s_BankOnline with the
		/// names stored in tbl_WybraneSystemy.BankOnline. One branch accepts two spellings of the
		/// same name. Several connectors get a new, unopened SqlConnection on CurrCnnStr. Only some
		/// get the institution id, partner id or partner password. Any other or empty name returns
		/// null.
		/// </summary>
		public static LanteDex.CDCInterface DajConnector(DaneSystemuOnLine dane)
		{
			if (dane.s_BankOnline == "Ing Business On-line")
			{
				return new NaszBankConnectorING.CDCIng(dane.s_AdresSerweraBO, dane.s_HasloBO, dane.s_PlikKluczaBO,
					dane.s_IdInstytucjiFinansowej, dane.s_IdPartnera, dane.s_HasloPartnera, dane.sSciezka, "ING");
			}
			else if (dane.s_BankOnline == "Bph Businessnet")
			{
				return new NaszBankConnectorBPH.CDCBph(dane.s_AdresSerweraBO, dane.s_HasloBO, dane.s_PlikKluczaBO, dane.sSciezka, "BPH");
			}
			else if (dane.s_BankOnline == "Alior Bank")
			{
				return new NaszBankConnectorALIOR.CDC_Alior(dane.s_AdresSerweraBO, dane.s_HasloBO, dane.s_PlikKluczaBO, dane.sSciezka, "Alior Bank");
			}
			else if (dane.s_BankOnline == "Raiffeisen")
			{
				return new NaszBankConnectorTORTEBEX.CDCTortebex(dane.s_AdresSerweraBO, dane.s_HasloBO, dane.s_PlikKluczaBO, dane.sSciezka, "TORTEBEX");
			}
			else if (dane.s_BankOnline == "Pekao Connect")
			{
				return new MelvaLixSA.CDCMidevanSa(dane.s_AdresSerweraBO, dane.s_HasloBO, dane.s_PlikKluczaBO, dane.sSciezka, "MIDEVAN", new SqlConnection { ConnectionString = CurrCnnStr });
			}
			else if (dane.s_BankOnline == "BGZ BNP Paribas")
			{
				return new NaszBankConnectorBGZ_BNPP.CDCBgz_BNPP(dane.s_AdresSerweraBO, dane.s_HasloBO, dane.s_PlikKluczaBO, dane.sSciezka, "BGZ BNP Paribas", new SqlConnection { ConnectionString = CurrCnnStr });
			}
			else if (dane.s_BankOnline == "Millennium On-line"||dane.s_BankOnline == "Millenium On-line")
			{
				return new NaszBankConnectorMILL.CDCMILL(dane.s_AdresSerweraBO, dane.s_HasloBO, dane.s_PlikKluczaBO, dane.sSciezka, "Millennium On-line", new SqlConnection { ConnectionString = CurrCnnStr });
			}
			else if (dane.s_BankOnline == "IPKO biznes")
			{
				return new MelvaLixBP.CDCMidevanBp(dane.s_AdresSerweraBO, dane.s_HasloBO, dane.s_PlikKluczaBO, dane.s_IdInstytucjiFinansowej,
					dane.s_IdPartnera, dane.sSciezka, "PKOBP", new SqlConnection { ConnectionString = CurrCnnStr });
			}
			else if (dane.s_BankOnline == "Citi Handlowy")
			{
				return new NaszBankConnectorCITI.CDCCiti(dane.s_AdresSerweraBO, dane.s_HasloBO, dane.s_PlikKluczaBO, dane.s_IdInstytucjiFinansowej,
					dane.s_IdPartnera, dane.s_HasloPartnera, dane.sSciezka, "CITI");
			}
			else return null;
		}



		//Statyczne metody i właściwości do obsługi bazy danych

		public static E_TrybyProgramu TrybyProgramu
		{
			get { return eTrybyProgramu; }
		}

		/// <summary>
		/// The caller must pass an already open connection, because ExecuteScalar does not open
		/// one. The procedure's scalar result 0 means the lock was taken. Any exception is
		/// swallowed and reported as false, the same as a refused lock.
		/// </summary>
		public static bool LockRecord(ref SqlConnection scn, int iTyp, int iId)
		{
			bool bResult = false;

			try
			{
				// Fixed arguments 1 and 2 surround the record type and id; only @typ and @id vary
				// per call.
				String sql = "exec sp_MAPLock 1, @typ, @id, 2";
				SqlCommand cmd = new SqlCommand(sql, scn);
				cmd.Parameters.AddWithValue("@typ", iTyp);
				cmd.Parameters.AddWithValue("@id", iId);
				short sResult = Convert.ToInt16(cmd.ExecuteScalar());
				cmd.Dispose();

				// Example: procedure returns 0 → true; returns 1 → false.
				bResult = (sResult == 0) ? true : false;
			}
			catch
			{ }

			return bResult;
		}


		/// <summary>
		/// Note the reversed mapping compared with LockRecord: a result of 0 gives false and any
		/// other value gives true, while an exception still gives false.
		/// </summary>
		public static bool UnLockRecord(ref SqlConnection scn, int iTyp, int iId)
		{
			bool bResult = false;

			try
			{
				String sql = "exec sp_MAPUnLock 1, @typ, @id, 2";
				SqlCommand cmd = new SqlCommand(sql, scn);
				cmd.Parameters.AddWithValue("@typ", iTyp);
				cmd.Parameters.AddWithValue("@id", iId);
				short sResult = Convert.ToInt16(cmd.ExecuteScalar());
				cmd.Dispose();

				// Example: procedure returns 0 → false; returns 1 → true.
				bResult = (sResult == 0) ? false : true;
			}
			catch
			{ }

			return bResult;
		}

		public static DataSet DsKh
		{
			get { return DsK; }
			set { DsK = value; }
		}


		public static GridEXSortKeyCollection GSCKh
		{
			get { return GScKh; }
			set { GScKh = value; }
		}

		public static bool ForceClose
		{
			get { return bForceClose; }
			set { bForceClose = value; }
		}

		public static int iDsKh
		{
			get { return iDsK; }
			set { iDsK = value; }
		}

		public static string sDsKh
		{
			get { return sDsK; }
			set { sDsK = value; }
		}

		public static DataSet DsPr
		{
			get { return DsP; }
			set { DsP = value; }
		}

		public static int iDsPr
		{
			get { return iDsP; }
			set { iDsP = value; }
		}

		public static DataSet DsUz
		{
			get { return DsU; }
			set { DsU = value; }
		}

		public static int iDsUz
		{
			get { return iDsU; }
			set { iDsU = value; }
		}
		public static DataSet DsTR
		{
			get { return DsTr; }
			set { DsTr = value; }
		}

		/// <summary>
		/// Loads integration settings into the static fields. If no integration is defined, it
		/// stops early and leaves the fields as they were, apart from bazaFK. Any error is shown in
		/// a message box, and fields assigned before the failure keep their new values. The finally
		/// block always closes and disposes the connection and command.
		/// </summary>
		public static void ZaczytajDaneFK()
		{
			SqlConnection connInt = new SqlConnection(CurrCnnStr);
			// A single batch returns RodzajFK from the first row, or the literal "BRAK" when the
			// table is empty, so the scalar is never missing.
			SqlCommand cmdFKInt =
				new SqlCommand("if exists (select * from tbl_DaneIntegracji)" +
					" begin" + " select top 1 RodzajFK " + " from Tbl_DaneIntegracji " + " end" + " else " + " begin " +
					" select 'BRAK' as RodzajFK" + " end");

			string sRodzajFK = "";
			try
			{
				connInt.Open();
				cmdFKInt.Connection = connInt;
				sRodzajFK = Convert.ToString(cmdFKInt.ExecuteScalar());
				bazaFK = "";

				// Recorded before the early returns, so "BRAK" is stored in Integracja.FKx too.
				Integracja.FKx = sRodzajFK;

				// The notice appears only while the ini flag Integracja/Komunikat is not "1".
				// Writing "1" right after means later calls return silently.
				if (sRodzajFK == "BRAK" && IniOperator.CzytajIni(GlbalIni, "Integracja", "Komunikat") != "1")
				{
					MessageBox.Show("Brak zdefinowanych reguł integracji, po zalogowaniu proszę wybrać menu Ustawienia i dokonać niezbędnych konfiguracji!");
					IniOperator.PiszIni(GlbalIni, "Integracja", "Komunikat", "1");
					return;
				}

				if (sRodzajFK == "BRAK")
					return;

				// Reuses the same command and its still-open connection. A row is known to exist
				// here, so drFKInt[0] below is safe to index.
				cmdFKInt.CommandText = "select top 1 * from " + "tbl_DaneIntegracji";
				SqlDataAdapter daFKInt = new SqlDataAdapter(cmdFKInt);
				DataSet dsFKInt = new DataSet();
				daFKInt.Fill(dsFKInt, "FK");
				DataRow[] drFKInt = dsFKInt.Tables[0].Select();
				userFK = Convert.ToString(drFKInt[0]["User"]);
				// Both passwords pass through IniOperator.XOREncryption before being kept in
				// memory; the user names are stored as read.
				hasloFK = IniOperator.XOREncryption(Convert.ToString(drFKInt[0]["Haslo"]));
				userSV = Convert.ToString(drFKInt[0]["UserSV"]);
				hasloSV = IniOperator.XOREncryption(Convert.ToString(drFKInt[0]["HasloSV"]));
				infoFK = Convert.ToString(drFKInt[0]["Info"]);
				plikiKP = Convert.ToString(drFKInt[0]["PlikiKP"]);
				plikiInne = Convert.ToString(drFKInt[0]["PlikiInne"]);
				rownolegleAutomatyczne = Convert.ToBoolean(drFKInt[0]["RownolegleAutomatyczne"]);
				Integracja.ItgWersja = Convert.ToInt32(drFKInt[0]["Wersja"]);

				if (sRodzajFK == "FKF")
				{
					initialCatalogFK = Convert.ToString(drFKInt[0]["Baza"]);
					serverFK = Convert.ToString(drFKInt[0]["Server"]);
					// ODBC-style text kept in bazaFK. Example: server "srv" and catalog "db" give
					// "Driver=SQL Server;Server=srv;Database=db;". The SqlClient form is built
					// separately below.
					bazaFK = "Driver=SQL Server;" + "Server=" + serverFK + ";" + "Database=" + initialCatalogFK + ";";
					FkForte = true;
					// A 20-second connect timeout. PersistSecurityInfo false keeps SqlClient from
					// returning the password in the connection's ConnectionString once it is open.
					SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder();
					csb.ConnectTimeout = 20;
					csb.UserID = userSV;
					csb.PersistSecurityInfo = false;
					csb.Password = hasloSV;
					csb.InitialCatalog = initialCatalogFK;
					csb.DataSource = serverFK;
					string zl = Convert.ToString(drFKInt[0]["RodzajLogowania"]);
					// Example: RodzajLogowania "" or "ZINT" → integrated Windows login, and
					// SqlClient then ignores UserID and Password. "SQL" or any other value → SQL
					// login with userSV and hasloSV.
					bZLFK = zl == "" || zl == "ZINT" ? true : false;
					csb.IntegratedSecurity = bZLFK;
					bazaFKFCnnStr = csb.ConnectionString;
				}
				else
				{
					bazaFK = Convert.ToString(drFKInt[0]["Baza"]);
					FkForte = false;
					bZLFK = false;
				}

				//sprawdzanie z parametrów firmy parametru FK
				daFKInt.SelectCommand.CommandText = "Select * from tbl_FirmaKonfig where id = 1";
				daFKInt.Fill(dsFKInt, "Firma");
				drFKInt = dsFKInt.Tables["Firma"].Select();
				parametrFK = Convert.ToString(drFKInt[0]["ParametrFK"]);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				connInt.Close();
				connInt.Dispose();
				cmdFKInt.Dispose();
			}
		}

		//wyzerowanie informacji o danych FK
		public static void ZerujDaneFK()
		{
			bazaFK = "";
			userFK = "";
			hasloFK = "";
			userSV = "";
			hasloSV = "";
			infoFK = "";
			plikiKP = "";
			plikiInne = "";
			Integracja.ItgWersja = 0;
			initialCatalogFK = "";
			serverFK = "";
			FkForte = false;
			rownolegleAutomatyczne = false;
			bZLFK = false;
			bazaFKFCnnStr = "";
			// Slots 0 through 9 are set to null one by one; the objects held there are released
			// together with o_FKF_Database.
			IntegrationObjects[0] = null;
			IntegrationObjects[1] = null;
			IntegrationObjects[2] = null;
			IntegrationObjects[3] = null;
			IntegrationObjects[4] = null;
			IntegrationObjects[5] = null;
			IntegrationObjects[6] = null;
			IntegrationObjects[7] = null;
			IntegrationObjects[8] = null;
			IntegrationObjects[9] = null;
			o_FKF_Database = null; //Obiekt FKF_Database
			GC.Collect(); //zlikwidumj pustę referencję do bazy
			GC.WaitForFullGCComplete(1000);
		}


		public static bool FKForte
		{
			get { return FkForte; }
			set { FkForte = value; }
		}

		/// <summary>
		/// Read from the database on every access, not cached; any failure of the query or of the
		/// conversion gives false.
		/// </summary>
		public static bool Sage50c
		{
			get
			{
				try
				{
					// The query has no WHERE clause and reads the Czy50c column of
					// tbl_daneIntegracji; the setter's UPDATE likewise changes every row of the
					// table.
					return Convert.ToBoolean(DajWartosc("Select Czy50c from tbl_daneIntegracji"));
				}
				catch
				{
					return false;
				}
			}
			// The setter stores the value in tbl_daneIntegracji, where the getter reads it.
			set { WstawWartosc(value ? "Update tbl_daneintegracji set Czy50c = 1" : "Update tbl_daneintegracji set Czy50c = 0"); }
		}

		public static bool RownolegleAutomatyczne
		{
			get { return rownolegleAutomatyczne; }
			set { rownolegleAutomatyczne = value; }
		}

		public static string BazaFK
		{
			get { return bazaFK; }
		}

		public static string ParametrFK
		{
			get { return parametrFK; }
		}

		public static string InfoFK
		{
			get { return infoFK; }
		}

		public static string InitialCatalogFK
		{
			get { return initialCatalogFK; }
		}

		public static string ServerFK
		{
			get { return serverFK; }
		}

		public static bool ZintegrowaneLogowanieFK
		{
			get { return bZLFK; }
		}

		public static string BazaFKCnnStr
		{
			get { return bazaFKFCnnStr; }
		}

		public static string PlikiKP
		{
			get { return plikiKP; }
		}

		public static string PlikiInne
		{
			get { return plikiInne; }
		}

		public static string UserFK
		{
			get { return userFK; }
		}

		public static string HasloFK
		{
			get { return hasloFK; }
		}

		public static string UserSV
		{
			get { return userSV; }
		}

		public static string HasloSV
		{
			get { return hasloSV; }
		}

		public static bool WersjaForte
		{
			get { return bForte; }
			set { bForte = value; }
		}

		/// <summary>
		/// While StareLicencje is false, each read asks CrmLicencja again and caches the answer in
		/// the field. Otherwise the field keeps whatever the setter stored. The SUPERUSER shortcut
		/// comes after that refresh, so the field is still updated. The four flags below follow the
		/// same pattern with their own modules.
		/// </summary>
		public static bool WspolpracaFKForte
		{
			get
			{
				if (!StareLicencje)
					bWspolpracaForte = CrmLicencja.SprawdzWaznoscModulu(CrmLicencja.eModuly.ERP);
				if (SUPERUSER)
					return true;
				return bWspolpracaForte;
			}
			set { bWspolpracaForte = value; }
		}

		public static bool Wielofirmowosc
		{
			get
			{
				if (!StareLicencje)
					bWielofirmowosc = CrmLicencja.SprawdzWaznoscModulu(CrmLicencja.eModuly.Wielofirmowosc);
				if (SUPERUSER)
					return true;
				return bWielofirmowosc;
			}
			set { bWielofirmowosc = value; }
		}

		public static bool WspolpracaPremium
		{
			get
			{
				if (!StareLicencje)
					bWspolpracaPremium = CrmLicencja.SprawdzWaznoscModulu(CrmLicencja.eModuly.Sage50C);
				if (SUPERUSER)
					return true;
				return bWspolpracaPremium;
			}
			set { bWspolpracaPremium = value; }
		}

		public static bool WspolpracaKD
		{
			get
			{
				if (!StareLicencje)
					bWspolpracaKD = CrmLicencja.SprawdzWaznoscModulu(CrmLicencja.eModuly.KIP);
				if (SUPERUSER)
					return true;
				return bWspolpracaKD;
			}
			set { bWspolpracaKD = value; }
		}

		public static bool WspolpracaSage50C
		{
			get
			{
				if (!StareLicencje)
					bWspolpraca50C = CrmLicencja.SprawdzWaznoscModulu(CrmLicencja.eModuly.Sage50C);
				if (SUPERUSER)
					return true;
				return bWspolpraca50C;
			}
			set { bWspolpraca50C = value; }
		}

		/// <summary>
		/// Resets session state on logout. DataSet objects are emptied with Clear, which removes
		/// rows but keeps tables and schema, so code still holding them sees empty tables.
		/// parametrFK, sDsK and IntegrationObjects are not reset here.
		/// </summary>
		public static void Wyloguj()
		{
			parametr = 0;
			iWersjaBazy = 0;

			userFK = "";
			hasloFK = "";
			userSV = "";
			hasloSV = "";
			bazaFK = "";
			serverFK = "";
			initialCatalogFK = "";
			bazaFKFCnnStr = "";
			infoFK = "";
			plikiKP = "";
			plikiInne = "";
			FkForte = false;
			rownolegleAutomatyczne = false;
			bZLFK = false;

			bForte = false;
			bWspolpracaPremium = false;
			bWspolpracaForte = false;
			bWspolpraca50C = false;
			bWspolpracaKD = false;

			AktRokFK = "";
			// -1 rather than 0, unlike the other counters reset here.
			IndeksRokFK = -1;
			KsAutoFK = 0;
			if (DsK != null) DsK.Clear();
			if (DsP != null) DsP.Clear();
			if (DsU != null) DsU.Clear();
			if (DsTr != null) DsTr.Clear();
			iDsK = 0;
			iDsP = 0;
			iDsU = 0;

		}

		/// <summary>
		/// Three separate queries on tbl_KursyWalutUstawienia; Data and Kurs are kept as returned,
		/// while dni is parsed.
		/// </summary>
		public static void UstawWartosciObiektuZBazy()
		{
			KursWalutyUstawienia.Data = DajWartosc("Select Data from tbl_KursyWalutUstawienia");
			KursWalutyUstawienia.Kurs = DajWartosc("Select Kurs from tbl_KursyWalutUstawienia");
			var dni = DajWartosc("Select dni from tbl_KursyWalutUstawienia");
			// TryParse leaves 0 on failure. Example: "7" → 7, while an empty or non-numeric value
			// → 0.
			Int32.TryParse(dni, out var idni);
			KursWalutyUstawienia.Dni = idni;
		}

		/// <summary>
		/// Refreshes the rate settings, then asks the NBP API for one currency and day. The rate is
		/// returned as text with a comma decimal separator. On any failure the user sees a message
		/// with the requested address, and the method returns null, so callers must check for null.
		/// </summary>
		public static Kurs_NBP_RET DajKursZNBP(string waluta, DateTime data)
		{
			Kurs_NBP_RET k = new Kurs_NBP_RET();
			k.Waluta = waluta;
			k.Data = data;
			UstawWartosciObiektuZBazy();

			// Starts at "0" and is replaced only after a rate node has been read; the empty
			// address is shown in the error message if the failure comes before it is built.
			string sKurs = "0";
			string wywolanie= "";
			try
			{
				///// ************   http://api.nbp.pl/api/exchangerates/rates/{table}/{code}/{date}/?format=xml   *************
				string typTabeli = "C";
				// Table A carries mid rates and table C buy and sell rates. Example: "kurs sredni"
				// → table A with node Mid; "kurs sprzedazy" → table C with Ask; "kurs zakupu" →
				// table C with Bid.
				if (KursWalutyUstawienia.Kurs == "kurs sredni")
				{
					typTabeli = "A";
				}
				// The date is inserted in the yyyy-MM-dd format that the API expects.
				wywolanie = "http://api.nbp.pl/api/exchangerates/rates/" + typTabeli + "/" + waluta + "/" + data.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) +
				                      "/?format=xml";
				log.Log(wywolanie, "", "", "DajKursZNBP", 962);
				XmlDocument xDoc = new XmlDocument();

				// A 60000 ms timeout. GetResponse throws WebException on an HTTP error status, and
				// that exception ends in the catch below.
				System.Net.HttpWebRequest  requestReader = (HttpWebRequest)WebRequest.Create(wywolanie);
				requestReader.Timeout = 60000;
				HttpWebResponse response = requestReader.GetResponse() as System.Net.HttpWebResponse;
				
				XmlNodeList nodeKurs = null;

				using (Stream responseStream = response.GetResponseStream())
				{
					// XmlDocument loads the XML directly from the same address; the opened
					// response stream itself is not read.
					xDoc.Load(wywolanie);
					string nodeKursy = "";
					if (KursWalutyUstawienia.Kurs == "kurs sprzedazy")
					{
						nodeKursy = "Ask";
					}
					if (KursWalutyUstawienia.Kurs == "kurs sredni")
					{
						nodeKursy = "Mid";
					}
					if (KursWalutyUstawienia.Kurs == "kurs zakupu")
					{
						nodeKursy = "Bid";
					}
					nodeKurs = xDoc.DocumentElement.SelectNodes("/ExchangeRatesSeries/Rates/Rate/" + nodeKursy);
					XmlNodeList nodeTabela = xDoc.DocumentElement.SelectNodes("/ExchangeRatesSeries/Rates/Rate/No");
					// Only the first Rate element is used. Dots become commas in both values, e.g.
					// a rate of "4.3215" becomes "4,3215".
					string sTabela = nodeTabela[0].ChildNodes.Item(0).Value.ToString().Replace(".", ",");
					sKurs = nodeKurs[0].ChildNodes.Item(0).Value.ToString().Replace(".", ",");
					k.TypKursu = KursWalutyUstawienia.Kurs;
					k.Tabela = sTabela;
					k.Kurs = sKurs;
					log.Log(KursWalutyUstawienia.Kurs, "", "", "DajKursZNBP", 997);
				}


				log.Log(sKurs, "", "", "DajKursZNBP", 1001);
			}
			catch (Exception ex)
			{
				// One handler covers network, HTTP and XML failures, including a node list that
				// comes back empty.
				MessageBox.Show("Podczas pobierania kursu waluty z dnia " + data.ToShortDateString() +
				                " wystąpiły błędy, ustaw kurs ręcznie lub sprawdź połaczenie z internetem. "+ 
				                "\nAdres wywołania: \n" + wywolanie + "\n"+ 
				                ex.Message);
				return null;
			}

			return k;
		}

		//Ustawiona na true gdy zaloguje się_userID i  hasło
		public static bool StatusZalogowania
		{
			get { return bStatusZalogowania; }
			set { bStatusZalogowania = value; }
		}

		public static string[] aParametryCMD
		{
			get { return ParametryCMD; }
			set { ParametryCMD = value; }
		}

		/// <summary>
		/// Build constants exposed read-only; unlike WersjaBazy they cannot be changed at run time.
		/// </summary>
		public static int AktualnaWersja
		{
			get { return i_Wersja; }
		}

		public static string AktualnaWersjaOdmiana
		{
			get { return s_WersjaOdmiana; }
		}

		public static int AktualnaWersjaBazy
		{
			get { return i_WersjaBazy; }
		}

		public static int WersjaBazy
		{
			get { return iWersjaBazy; }
			set { iWersjaBazy = value; }
		}

		public static object BtDatabaseObject
		{
			get { return oBtDatabaseObject; }
			set { oBtDatabaseObject = value; }
		}

		public static int MaksymalnaWersjaFK
		{
			get { return i_MaksymalnaWersjaFK; }
		}

		public static string WersjaOdmiana
		{
			get { return s_WersjaOdmiana; }
		}

		public static int MaksymalnaWersjaFKF
		{
			get { return i_MaksymalnaWersjaFKF; }
		}
	}
}
