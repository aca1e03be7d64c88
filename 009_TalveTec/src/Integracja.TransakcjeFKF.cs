/*
 * Loads open settlements from the accounting database through COM objects into the "Transakcje"
 * table of a DataSet, whose schema is read from an embedded resource, and passes the DataSet to a
 * caller's delegate. Three delegates drive the run: FD sets search parameters on the settlements
 * object and can cancel, PD reports progress as (maximum, position, visible), and DD receives the
 * filled DataSet. Amounts found in the "KwotyRoz" table are subtracted, and only rows with a
 * balance left are kept. A wait cursor covers the work and is reset in the finally block.
 */
using System;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Text;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using LanteDex;
using Janus.Windows.GridEX;
using MXDokFKForte;
using IBtDatabase = MXDokFKForte.IBtDatabase;

namespace TalveTec
{
	public partial class Integracja
	{

		/// <summary>
		/// Returns false when no integration type is set, when FD declines, or when an exception is
		/// shown. If the database does not report as open, it returns true without calling DD.
		/// </summary>
		private bool ZaladujTransakcjeFKF(Delegate FD, Delegate DD, Delegate PD, string sRodzajSzukania)
		{
			var bRet = true;
			if (GetIntegracjaType() == null) return false;
			var Kursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
			var dt = new DataSet();
			var oResourceManager = new System.Resources.ResourceManager("TalveTec.ProceduryTworzace", Assembly.GetExecutingAssembly());
			TextReader tr = new StringReader(oResourceManager.GetString("Transakcje.DataSetSchema"));
			dt.ReadXmlSchema(tr);

			tr.Close();
			tr.Dispose();
			WpiszRozliczeniaHBank(ref dt);
			// Both objects are created from registered COM classes by CLSID rather than by
			// constructor.
			var BtDatabase = (MXDokFKForte.BtDatabase)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("3F708029-4714-4733-97EE-9E1B591F6DE0")));
			var Rozrachunki = (MXDokFKForte.Rozrachunki)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("3F708038-4714-4733-97EE-9E1B591F6DE0")));
			Rozrachunki.ClearParams();
			// The cursor is reset while FD runs and the wait cursor is set again afterwards. A
			// false result from FD returns before the database is opened.
			Kursor.ZerujKursor(this);
			if (!(bool)FD.Method.Invoke(FD.Target, new object[] { Rozrachunki, sRodzajSzukania })) { Kursor = null; return false; }
			Kursor.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);
			try
			{
				dt.Tables["Transakcje"].Clear();
				((IBtDatabase)BtDatabase).Open(WelvaNex.BazaFK, WelvaNex.UserFK, WelvaNex.HasloFK);
				var iRet = BtDatabase.IsOpen();

				if (iRet > 0)
				{
					string[] dane = new string[10];
					Rozrachunki.Open(BtDatabase);
					PD.Method.Invoke(PD.Target, new object[] { 100, 5, true });
					// Errors are set to silent mode before loading. A failing Load is ignored, and
					// the loop runs on whatever MoveFirst then finds.
					BtDatabase.ErrorMode = MXDokFKForte.ErrorModeType.silentMode;
					Rozrachunki.ValidateParams();
					try
					{
						Rozrachunki.Load();
					}
					catch (Exception xx)
					{
					}
					PD.Method.Invoke(PD.Target, new object[] { 100, 40, true });
					// MoveFirst and MoveNext return 0 while on a record, so any other value ends
					// the loop.
					iRet = Rozrachunki.MoveFirst();
					dt.Tables["Transakcje"].Columns["Termin"].AllowDBNull = true;
					while (iRet == 0)
					{
						var dr = dt.Tables["Transakcje"].NewRow();
						dr["Id"] = Rozrachunki["IdTrans"];
						// The balance is kwotaWal only for unsettled entries, minus the first
						// KwotyRoz row with a matching idt. For example, 150.00 minus 150.004
						// rounds to 0 and the row is skipped, while 150 minus 100 keeps it with
						// 50.
						double wartDoRozl = 0;
						if (Convert.ToInt32(Rozrachunki["rozliczona"]) == 0)
						{
							wartDoRozl = Convert.ToDouble(Rozrachunki["kwotaWal"]);
						}
						var aDt = dt.Tables["KwotyRoz"].Select("idt = " + dr["Id"].ToString());
						if (aDt.Length > 0) wartDoRozl = wartDoRozl - Convert.ToDouble(aDt[0]["Kwota"]);
						if (Math.Round(Math.Abs(wartDoRozl), 2) > 0)
						{
							// A due date in year 1900 is stored as DBNull, which the AllowDBNull
							// change above permits.
							dr["Termin"] = Rozrachunki["Termin"]; if (Convert.ToDateTime(Rozrachunki["Termin"]).ToString("yyyy") == "1900") { dr["Termin"] = DBNull.Value; }
							var Strona = Convert.ToInt32(Rozrachunki["Strona"]);
							string sTmpPozostalo = "";
							// Strona 0 gives "N" with Pozostalo 0, and any other side gives "Z"
							// with the balance. The Stan letter follows, so Strona 1 and Stan 3
							// give "Z T". A Stan outside 1 to 5 leaves "Z ".
							if (Strona == 0) { sTmpPozostalo = "N"; dr["Pozostalo"] = 0; }
							else
							{
								sTmpPozostalo = "Z";
								dr["Pozostalo"] = wartDoRozl;
							}
							var iStan = Convert.ToInt32(Rozrachunki["Stan"]);
							sTmpPozostalo = sTmpPozostalo + " ";
							if (iStan == 1) sTmpPozostalo = sTmpPozostalo + "R";
							if (iStan == 2) sTmpPozostalo = sTmpPozostalo + "N";
							if (iStan == 3) sTmpPozostalo = sTmpPozostalo + "T";
							if (iStan == 4) sTmpPozostalo = sTmpPozostalo + "P";
							if (iStan == 5) sTmpPozostalo = sTmpPozostalo + "B";
							dr["Stan"] = sTmpPozostalo;


							// "zł" is normalised to "PLN", which selects kwotaTrans; any other
							// currency uses kwotaTransWal. Side 0 is negated, so 200 PLN becomes
							// -200. The casts need the values boxed as double.
							var sWaluta = Convert.ToString(Rozrachunki["Waluta"]); if (sWaluta == "zł") { dr["Waluta"] = "PLN"; sWaluta = "PLN"; } else { dr["Waluta"] = sWaluta; }
							if (Strona == 0)
							{
								if (sWaluta == "PLN")
									dr["Kwota"] = -1 * (double)Rozrachunki["kwotaTrans"];
								else
									dr["Kwota"] = -1 * (double)Rozrachunki["kwotaTransWal"];
							}
							else
							{
								if (sWaluta == "PLN") dr["Kwota"] = (Rozrachunki["kwotaTrans"]); else dr["Kwota"] = (Rozrachunki["kwotaTransWal"]); ;
							}
							// 2, 1 and 4 map to K, P and U. Any other value leaves SubTyp unset,
							// and Nr starts with a space.
							var Pozycja = Convert.ToInt32(Rozrachunki["SubTyp"]);
							string sSumaRozrSkrot = "";
							if (Pozycja == 2) { dr["SubTyp"] = "K"; sSumaRozrSkrot = "K"; }
							if (Pozycja == 1) { dr["SubTyp"] = "P"; sSumaRozrSkrot = "P"; }
							if (Pozycja == 4) { dr["SubTyp"] = "U"; sSumaRozrSkrot = "U"; }
							sSumaRozrSkrot = sSumaRozrSkrot + " ";
							// With FKForte and version 601 or later, a contractor or employee id
							// is replaced by the pozycja column of its dictionary row, giving Nr
							// such as "K 17". If no row is found, SubId is kept. A new connection
							// is opened for each such row.
							if (WelvaNex.FKForte && iItgWersja >= 601 && (Pozycja == 2))
							{
								System.Data.SqlClient.SqlConnection debug_check_conn = new System.Data.SqlClient.SqlConnection(WelvaNex.BazaFKCnnStr);
								debug_check_conn.Open();
								System.Data.SqlClient.SqlCommand check_cmd = new System.Data.SqlClient.SqlCommand("select pozycja from dbo.fk_kontrahenci where id = @id", debug_check_conn);
								check_cmd.Parameters.AddWithValue("@id", Convert.ToString(Rozrachunki["SubId"]));
								var tmp = check_cmd.ExecuteScalar();
								if (tmp == null)
								{
									sSumaRozrSkrot += Convert.ToString(Rozrachunki["SubId"]);
									dr["idSlownika"] = Convert.ToInt32(Convert.ToString(Rozrachunki["SubId"]));
								}
								else
								{
									sSumaRozrSkrot += tmp.ToString();
									dr["idSlownika"] = Convert.ToInt32(tmp);
								}
								debug_check_conn.Close();
								debug_check_conn.Dispose();
								check_cmd.Dispose();
							}
							else if (WelvaNex.FKForte && iItgWersja >= 601 && (Pozycja == 1))
							{
								System.Data.SqlClient.SqlConnection debug_check_conn = new System.Data.SqlClient.SqlConnection(WelvaNex.BazaFKCnnStr);
								debug_check_conn.Open();
								System.Data.SqlClient.SqlCommand check_cmd = new System.Data.SqlClient.SqlCommand("select pozycja from dbo.fk_pracownicy where id = @id", debug_check_conn);
								check_cmd.Parameters.AddWithValue("@id", Convert.ToString(Rozrachunki["SubId"]));
								var tmp = check_cmd.ExecuteScalar();
								if (tmp == null)
								{
									sSumaRozrSkrot += Convert.ToString(Rozrachunki["SubId"]);
									dr["idSlownika"] = Convert.ToString(Rozrachunki["SubId"]);
								}
								else
								{
									sSumaRozrSkrot += tmp.ToString();
									dr["idSlownika"] = Convert.ToInt32(tmp);
								}
								debug_check_conn.Close();
								debug_check_conn.Dispose();
								check_cmd.Dispose();
							}
							else
							{
								sSumaRozrSkrot += Convert.ToString(Rozrachunki["SubId"]);
								dr["idSlownika"] = Rozrachunki["SubId"];
							}
							dr["Nr"] = sSumaRozrSkrot;
							dr["Kontrahent"] = Convert.ToString(Rozrachunki["SubName"]);





							var znacznik = Rozrachunki["znacznik"];
							// An empty flag becomes 0.
							if (znacznik.ToString() == "") dr["Znacznik"] = 0; else dr["Znacznik"] = Convert.ToInt32(znacznik);
							dr["NrEwid"] = Convert.ToString(Rozrachunki["dokSkrot"]) + " " + Convert.ToString(Rozrachunki["dokNumer"]);

							dr["NrDokum"] = Convert.ToString(Rozrachunki["dokSymbol"]);
							dr["DataDok"] = Convert.ToString(Rozrachunki["dokData"]);
							// The account is Synt followed by each positive Poz1 to Poz5 joined
							// with "-". Synt 201, Poz1 3, Poz2 0 and Poz3 5 give "201-3-5".
							dr["NrKonta"] = Rozrachunki["Synt"];
							var tmpx = Convert.ToInt32(Rozrachunki["Poz1"]);
							if (tmpx > 0) dr["NrKonta"] = dr["NrKonta"].ToString() + "-" + tmpx.ToString();
							tmpx = Convert.ToInt32(Rozrachunki["Poz2"]);
							if (tmpx > 0) dr["NrKonta"] = dr["NrKonta"].ToString() + "-" + tmpx.ToString();
							tmpx = Convert.ToInt32(Rozrachunki["Poz3"]);
							if (tmpx > 0) dr["NrKonta"] = dr["NrKonta"].ToString() + "-" + tmpx.ToString();
							tmpx = Convert.ToInt32(Rozrachunki["Poz4"]);
							if (tmpx > 0) dr["NrKonta"] = dr["NrKonta"].ToString() + "-" + tmpx.ToString();
							tmpx = Convert.ToInt32(Rozrachunki["Poz5"]);
							if (tmpx > 0) dr["NrKonta"] = dr["NrKonta"].ToString() + "-" + tmpx.ToString();
							dt.Tables["Transakcje"].Rows.Add(dr);
						}
						iRet = Convert.ToInt32(Rozrachunki.MoveNext());
					}
					PD.Method.Invoke(PD.Target, new object[] { 100, 90, true });

					PD.Method.Invoke(PD.Target, new object[] { 100, 95, true });
					// DD gets the DataSet before it is disposed, and PD (100, 0, false) ends the
					// progress display.
					DD.Method.Invoke(DD.Target, new object[] { dt });
					PD.Method.Invoke(PD.Target, new object[] { 100, 99, true });
					dt.Dispose();

					PD.Method.Invoke(PD.Target, new object[] { 100, 0, false });

				}

			}
			catch (Exception ex)
			{
				// Any exception in loading or mapping is shown to the user and makes the method
				// return false.
				MessageBox.Show(ex.Message);
				bRet = false;
			}
			finally
			{
				if (Kursor != null) Kursor.ZerujKursor(this);
				Kursor = null;
			}
			return bRet;

		}
	}
}
