/*
 * Nested classes of BankOperator read bank statement text files into the database and build export
 * text for transfer batches, one class per bank format. Import (PobierzDaneWyciagu in Videotel14
 * and BOS) works in a fixed order on one connection: it runs the HashSMCreate SQL, inserts one #sm
 * row per OPERACJA line, reports counts through the caller's delegate, runs
 * sp_KONWERTUJ_POZYCJE_WYCIAGOW and drops #sm. Export (DajDanePlikuPLN/WAL) fills a DataSet for
 * batch lIdPaczki on a caller-supplied connection and concatenates one quoted record per row.
 * Export can embed a row's Id between "xxx" markers in the detail text, and import reads a number
 * between such markers back as IdPozycji. The file-path constructor serves import; the directory,
 * currency and batch constructor serves export and ZnajdzPlik.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using System.IO;

namespace TalveTec
{
    /// <summary>
    /// Klasa do obróbki dokumentów bankowych
    /// </summary>
    partial class BankOperator
    {
        /// <summary>
        /// Klasa obslugujaca format VIDEOTEL
        /// </summary>


        internal partial class Videotel
        {
            /// <summary>
            /// Rekord do pliku WAL
            /// </summary>
            /// <returns></returns>
            public string[] DajDanePlikuWAL(ref SqlConnection cnn)
            {
                // Builds one text holding every row of batch lIdPaczki as a record of
                // space-separated, double-quoted fields ending in CRLF, returned as a one-element
                // array. The final CRLF is kept, and an empty batch yields one empty string.
                string d_tmp = "";
                int i_iBreak = 0;

                string am = "\"";

                // stworzenie adaptera do pobrania zawartosci pliku TEMP
                SqlDataAdapter da = new SqlDataAdapter();
                // UstawZapytanieDa sets the select command for this batch. The caller's connection
                // is attached afterwards, so it must be set before Fill, which opens a closed
                // connection itself and leaves it as it found it.
                BankOperator.UstawZapytanieDa(ref da, lIdPaczki);
                da.SelectCommand.Connection = cnn;

                // stworzenie zbioru danych
                DataSet ds = new DataSet();
                // i wypelnienie zaleznie od wczytanego filtru
                da.Fill(ds);
                // sprawdzenie ile record zostalo pobranych

				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					i_iBreak++;
					d_tmp = d_tmp + am + System.Convert.ToString(dr["Kontrahent1"]) + am + " ";
					// The account value is followed by two literal "???" pieces and then a closing
					// quote, so together they form a single quoted field.
					d_tmp = d_tmp + am + System.Convert.ToString(dr["KontoKontrahent"]) + "???";

					d_tmp = d_tmp + "???";
					d_tmp = d_tmp + am + " ";
					d_tmp = d_tmp + am + System.Convert.ToString(dr["Kontrahent1"]) + am + " ";
					d_tmp = d_tmp + am + System.Convert.ToString(dr["KontoKontrahent"]) + am + " ";
					d_tmp = d_tmp + am + am + " ";
					// The amount is converted with the current culture and any comma turned into a
					// point, e.g. 1500,25 becomes "1500.25".
					d_tmp = d_tmp + am + System.Convert.ToString(dr["Kwota"]).Replace(",", ".") + am + " ";
					// The literal text slownie is written, not a spelled-out amount.
					d_tmp = d_tmp + am + "slownie" + am + " ";
					d_tmp = d_tmp + am + System.Convert.ToString(dr["Waluta"]) + am + " ";
					d_tmp = d_tmp + am + System.Convert.ToString(dr["BankKontrahent"]) + am + " ";
					d_tmp = d_tmp + am + System.Convert.ToString(dr["Kontrahent1"]) + "???";
					d_tmp = d_tmp + System.Convert.ToString(dr["Kontrahent3"]) + "???";
					d_tmp = d_tmp + System.Convert.ToString(dr["Kontrahent4"]) + am + " ";
					d_tmp = d_tmp + am + System.Convert.ToString(dr["KontoFirma"]) + am + " ";
					// An empty field followed by two fixed N fields.
					d_tmp = d_tmp + am + am + " " + am + "N" + am + " " + am + "N" + am + " ";
					d_tmp = d_tmp + am + System.Convert.ToString(dr["Szczegol1"]) + "???";
					d_tmp = d_tmp + System.Convert.ToString(dr["Szczegol2"]) + "???";
					d_tmp = d_tmp + System.Convert.ToString(dr["Szczegol3"]) + "???";
					// When column xxx reads "0", the row's Id is appended after Szczegol4 between
					// "xxx" markers, e.g. Id 57 gives ...xxx57xxx; PobierzDaneWyciagu parses such
					// a marker back into IdPozycji.
					if (System.Convert.ToString(dr["xxx"]) == "0")
						d_tmp = d_tmp + System.Convert.ToString(dr["Szczegol4"]) + "xxx" + System.Convert.ToString(dr["Id"]) + "xxx" + am + " ";
					else
						d_tmp = d_tmp + System.Convert.ToString(dr["Szczegol4"]) + am + " ";

					// The record closes with the counterparty name parts again, then CRLF.
					d_tmp = d_tmp + am + System.Convert.ToString(dr["Kontrahent1"]) + "???";
					d_tmp = d_tmp + System.Convert.ToString(dr["Kontrahent3"]) + "???";
					d_tmp = d_tmp + System.Convert.ToString(dr["Kontrahent4"]) + am + "\r\n";
                }
                // zamkniecie zbioru
                ds.Dispose();
                // i adaptera
                da.Dispose();
                // ustawienie elementu zwracenego
                return new string[] { d_tmp };
            }
        }     // (*namespace Videotel*-->)

		/// <summary>
		/// Klasa obslugujaca format VIDEOTEL 14
		/// </summary>

		internal class Videotel14
		{
			/// <summary>
			/// Export file name prefix; ZnajdzPlik appends the current day as yyyy_MM_dd_.
			/// </summary>
			private const string sFileName = "VL";					// do nazwy pliku exportowego
			/// <summary>
			/// PLN and currency exports use the same imp extension, so ZnajdzPlik's currency branch
			/// gives the same result either way.
			/// </summary>
			private const string sFileExtPLN = "imp";					// dla plików PLN
			private const string sFileExtWAL = "imp";					// i walutowych

			/// <summary>
			/// Set only by the export constructor; ZnajdzPlik searches in this directory.
			/// </summary>
			private string sKatalog = "";							// katalog do zapisu pliku exportowego
			private string sWaluta = "";							// walutowo czy lez PLN
			/// <summary>
			/// Batch id passed to UstawZapytanieDa by both export methods; it stays 0 with the
			/// file-path constructor.
			/// </summary>
			private long lIdPaczki = 0;

			/// <summary>
			/// Set only by the file-path constructor and read by PobierzDaneWyciagu.
			/// </summary>
			private string sPlik = "";							// sciezka do pliku z wyciagiem

			// assign file

			public Videotel14(string splik)
			{
				// Import constructor: only sPlik is set, and the export fields keep their
				// defaults.
				sPlik = splik;
			}

			// this method actually does the reading and processing of an assigned statement file
			public int PobierzDaneWyciagu(Delegate del, int iStatus, int idSystemu)
			{
				// Returns 2 when the path check fails, 1 when any step throws (after sending the
				// error to del with code 1), otherwise 0. del is invoked by reflection with a
				// string and an int, so its method must accept those two arguments.
				int r_iCode = 0;
				int i_iIlePLN = 0;
				int i_iIleWaluta = 0;

				// check if file exists
				if (!FileOperator.CzySciezkaIstnieje(sPlik))
					return 2;

				// connect to database
				SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);

				// create temporary table
				string SQL = BankOperator.HashSMCreate();

				// Stays null if Open throws, which is why the finally checks it before disposing.
				SqlCommand cmd = null;

				try
				{
					// open connection
					cnn.Open();

					// create command
					cmd = new SqlCommand(SQL, cnn);
					// and exec
					cmd.ExecuteNonQuery();

					// IdPozycji for the current OPERACJA line; reset to 0 for each one.
					int curtransactionnr = 0;

					// open file
					TextReader tr = new StreamReader(sPlik, System.Text.Encoding.Default);
					string linefromfile = "";
					// data and saldo carry over from the last DATA and SALDO lines to every later
					// OPERACJA line; they stay empty if none came before.
					string data = "";
					string saldo = "";

					// process every line of file
					while ((linefromfile = tr.ReadLine()) != null)
					{
						// Turns each line into fields: '#' counts as a quote, each
						// quote-space-quote boundary becomes '^', remaining quotes are dropped,
						// then the line is split on '^'. E.g. "OPERACJA" "100,00" "abc" becomes
						// OPERACJA^100,00^abc and then three fields.
						linefromfile = linefromfile.Replace("#", "\"");

						linefromfile = linefromfile.Replace("\" \"", "^");
						linefromfile = linefromfile.Replace("\"", "");

						string[] tmp = linefromfile.Split("^".ToCharArray());
						// The first field names the line type; lines of any other type are read
						// and ignored.
						if (tmp[0] == "DATA")
						{
							// Spaces are removed, then a day.month.year value is rearranged by
							// position to year-month-day: "ab.cd.efgh" gives "efgh-cd-ab".
							tmp[1] = tmp[1].Replace(" ", "");
							tmp[1] = tmp[1].Substring(6) + "-" + tmp[1].Substring(3, 2) + "-" + tmp[1].Substring(0, 2);
							data = tmp[1];
						}

						if (tmp[0] == "SALDO")
						{
							// The SALDO value with spaces removed; it is later stored in
							// KontoFirmy.
							saldo = tmp[1].Replace(" ", "");
						}

						if (tmp[0] == "OPERACJA")
						{
							// An OPERACJA line needs at least eight fields (indexes 1 to 7 are
							// read, index 5 is not), otherwise the indexing throws and the whole
							// import stops in the catch.
							string kwota = BankOperator.UsunZbedneZnaki(tmp[1]);
							string szczegol = BankOperator.UsunZbedneZnaki(tmp[2]);
							string kontrahent = BankOperator.UsunZbedneZnaki(tmp[3]);
							string waluta = BankOperator.UsunZbedneZnaki(tmp[4]);
							string kontokontrahenta = BankOperator.UsunZbedneZnaki(tmp[6]);

							curtransactionnr = 0;

							// Pulls the number between the first two "xxx" markers
							// (case-insensitive) into curtransactionnr and cuts the detail text at
							// the first marker. Trace: "Faktura xxx123xxx" has the marker at 8, so
							// p1 = 11, p2 = 14, "123" gives 123 and the text becomes "Faktura ".
							if (szczegol.ToLower().IndexOf("xxx") > 0)
							{
								int p1 = szczegol.ToLower().IndexOf("xxx") + 3;
								int p2 = szczegol.ToLower().IndexOf("xxx", p1);
								// Without a closing marker the number stays 0, but the text is
								// still cut at the first marker.
								if (p2 >= 0)
								{
									string tmp2 = BankOperator.MySubstring(szczegol, p1, p2 - p1);
									try
									{
										// Spaces inside the number are dropped; non-numeric text
										// leaves 0 instead of stopping the import.
										curtransactionnr = System.Convert.ToInt32(tmp2.Replace(" ", ""));
									}
									catch
									{
										curtransactionnr = 0;
									}
								}
								if (p1 > 3)
								{
									szczegol = szczegol.Substring(0, p1 - 3);
								}
							}

							// Field 7 is appended after the marker cut, so it survives even when a
							// marker came earlier.
							szczegol = szczegol + tmp[7];

							// All values go in as parameters and NrWyc is always the literal '0';
							// Kontrahent and Szczegol are cut to 200 characters with MySubstring.
							SQL = "insert into #sm (IdSystemu,Kwota,Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy) values (@IdSystemu,@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta,@IdPozycji,@DataWyc,'0',@KontoFirmy)";
							cmd.CommandText = SQL;
							// Parameters are cleared before each row because the same command
							// object is reused for every insert.
							cmd.Parameters.Clear();
							cmd.Parameters.AddWithValue("@IdSystemu", idSystemu);
							cmd.Parameters.AddWithValue("@Kwota", kwota);
							cmd.Parameters.AddWithValue("@Kontrahent", BankOperator.MySubstring(kontrahent, 0, 200));
							cmd.Parameters.AddWithValue("@Szczegol", BankOperator.MySubstring(szczegol, 0, 200));
							cmd.Parameters.AddWithValue("@Waluta", waluta);
							cmd.Parameters.AddWithValue("@KontoKontrahenta", kontokontrahenta);
							cmd.Parameters.AddWithValue("@IdPozycji", curtransactionnr);
							cmd.Parameters.AddWithValue("@DataWyc", data);
							cmd.Parameters.AddWithValue("@KontoFirmy", saldo);
							cmd.ExecuteNonQuery();
							cmd.Parameters.Clear();

							// Only the exact text PLN counts as PLN; any other currency string,
							// including an empty one, is counted as foreign.
							if (waluta == "PLN")
								i_iIlePLN++;
							else
								i_iIleWaluta++;
						}
					}

					// Both count messages go to del with code 2; the same array is reused with
					// only the message changed.
					object[] parametry = { "W pliku znaleziono " + i_iIlePLN.ToString() + " pozycji w PLN", 2 };
					del.Method.Invoke(del.Target, parametry);

					parametry[0] = "W pliku znaleziono " + i_iIleWaluta.ToString() + " pozycji w walucie";
					del.Method.Invoke(del.Target, parametry);

					// przenies zawartosc do bazy danych
					SQL = "exec sp_KONWERTUJ_POZYCJE_WYCIAGOW " + DaneUsera.Id.ToString() + "," + iStatus.ToString();
					cmd.CommandText = SQL;
					cmd.CommandTimeout = _iCmd_TimeOut;
					cmd.ExecuteNonQuery();

					// Reached only after the procedure succeeds.
					SQL = "drop table #sm";
					cmd.CommandText = SQL;
					cmd.ExecuteNonQuery();

					// i zamknij plik
					tr.Close();
				}

				catch (Exception e)
				{
					// Any exception, from SQL, the file or parsing, ends the import; rows already
					// in #sm are not passed to the procedure.
					object[] parametry = { "Wystąpił błąd: " + e.Message + " wczytywanie pliku zostało przerwane!", 1 };
					del.Method.Invoke(del.Target, parametry);
					r_iCode = 1;
				}

				finally
				{
					if (cmd != null)
						cmd.Dispose();
					cnn.Close();
					cnn.Dispose();
				}
				return r_iCode;
			}

			// constructor with parameters
			public Videotel14(string Katalog, string Waluta, long IdPaczki)
			{
				// Export constructor: sets the target directory, currency and batch, while sPlik
				// stays empty.
				sKatalog = Katalog;
				sWaluta = Waluta;
				lIdPaczki = IdPaczki;
			}

			/// <summary>
			/// Zwraca pierwszy wolny numer pliku exportowego
			/// </summary>
			/// <returns></returns>
			public string ZnajdzPlik(string sWaluta)
			{
				// Builds the base path sKatalog\VLyyyy_MM_dd_ from today's local date and lets
				// FindFirstFreeFile pick a free name with the imp extension. The parameter sWaluta
				// hides the field of the same name, so the field is not read here.
				string r_sIdPliku = "";

				string sName = sFileName + System.DateTime.Now.ToString("yyyy_MM_dd_");
				if (sWaluta == "PLN")
					r_sIdPliku = FileOperator.FindFirstFreeFile(sKatalog + "\\" + sName, sFileExtPLN);
				else
					r_sIdPliku = FileOperator.FindFirstFreeFile(sKatalog + "\\" + sName, sFileExtWAL);

				return r_sIdPliku;
			}

			/// <summary>
			/// Rekord do pliku PLN
			/// </summary>
			/// <returns></returns>
			public string[] DajDanePlikuPLN(ref SqlConnection cnn)
			{
				// One record per batch row: bank, names, account, amount, company data and
				// details. Rows with CzySP true get a VAT/IDC/INV/TXT detail block, other rows
				// four detail lines; the final CRLF is removed and the text is returned as a
				// one-element array.
				string d_tmp = "";

				string am = "\"";

				// stworzenie adaptera do pobrania zawartosci pliku TEMP
				SqlDataAdapter da = new SqlDataAdapter();
				BankOperator.UstawZapytanieDa(ref da, lIdPaczki);
				da.SelectCommand.Connection = cnn;

				// stworzenie zbioru danych
				DataSet ds = new DataSet();
				// i wypelnienie zaleznie od wczytanego filtru
				da.Fill(ds);
				// sprawdzenie ile record zostalo pobranych

				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					// Lowercased so that a bool true, which converts to "True", matches "true".
					string czysp = System.Convert.ToString(dr["CzySP"])?.ToLower();
					string vat = "0";
					// VAT is rounded to 2 places and printed with a custom format that gives no
					// leading zero below 1: 0.5 becomes ".50", then ",50". A null VAT stays "0".
					if (dr["VAT"] != System.DBNull.Value)
					{
						vat = Math.Round(System.Convert.ToDouble(dr["VAT"]), 2).ToString("##########.00")?.Replace(".", ",") ?? "0";
					}
					// NIP without dashes becomes the IDC value.
					string idc = System.Convert.ToString(dr["NIP"])?.Replace("-", "") ?? "";
					// Invoice number with '|' turned into '/' and square brackets removed; when it
					// is empty, the first 35 characters of Szczegol1 stand in.
					string szczegol1 = System.Convert.ToString(dr["NrFaktury"])?.ToString()?.Replace("|", "/").Replace("[","").Replace("]","") ?? "";

					if (szczegol1 == "") szczegol1 = BankOperator.MySubstring(System.Convert.ToString(dr["Szczegol1"]), 0, 35);

					// Bank fields are cut to 34 and 35 characters. Names pass through
					// ZamienCudzyslowyNaApostrofy, so a double quote inside them cannot end the
					// quoted field early.
					d_tmp = d_tmp + am + BankOperator.MySubstring(System.Convert.ToString(dr["BankKontrahent"]), 0, 34) + am + " ";
					d_tmp = d_tmp + am + ZamienCudzyslowyNaApostrofy(System.Convert.ToString(dr["Kontrahent1"]) + "???");
					d_tmp = d_tmp + ZamienCudzyslowyNaApostrofy(System.Convert.ToString(dr["Kontrahent3"]) + "???");
					d_tmp = d_tmp + ZamienCudzyslowyNaApostrofy(System.Convert.ToString(dr["Kontrahent4"])) + am + " ";
					// The account field is followed by a fixed, unquoted 1.
					d_tmp = d_tmp + am + System.Convert.ToString(dr["KontoKontrahent"]) + am + " 1 ";
					// The amount is unquoted, with two decimals and a point: 1234.5 gives 1234.50
					// whether the culture writes a comma or a point.
					d_tmp = d_tmp + System.Convert.ToDouble(dr["Kwota"]).ToString("########0.00").Replace(",", ".") + " ";
					d_tmp = d_tmp + am + BankOperator.MySubstring(System.Convert.ToString(dr["BankFirma"]), 0, 35) + am + " ";
					d_tmp = d_tmp + am + ZamienCudzyslowyNaApostrofy(System.Convert.ToString(dr["Firma1"]) + "???");
					d_tmp = d_tmp + ZamienCudzyslowyNaApostrofy(System.Convert.ToString(dr["Firma3"]) + "???");
					d_tmp = d_tmp + ZamienCudzyslowyNaApostrofy(System.Convert.ToString(dr["Firma4"])) + am + " ";
					d_tmp = d_tmp + am + System.Convert.ToString(dr["KontoFirma"]) + am + " ";

					if (czysp == "true")
					{
						// A PrzecinekVAT setting of "1" keeps a comma in the VAT value; any other
						// value switches it to a point.
						if (WelvaNex.CzytajINI("PrzecinekVAT") == "1")
						{
							vat = vat.Replace(".", ",");
						}
						else
						{
							vat = vat.Replace(",", ".");
						}

						// The block starts with the opening quote character, so that quote counts
						// toward the 140-character limit and toward the first 35-character piece.
						string szczegol = "";
						szczegol += am;
						szczegol = szczegol + "/VAT/" + vat;
						szczegol = szczegol + "/IDC/" + idc;
						// Invoice text is cut to 33 characters before WytnijWNawiasach; if that
						// leaves nothing, up to 35 characters of Szczegol1 are used.
						szczegol1 = WelvaNex.WytnijWNawiasach(BankOperator.MySubstring(szczegol1, 0, 33));

						if (szczegol1 == "") szczegol1 = BankOperator.MySubstring(System.Convert.ToString(dr["Szczegol1"]), 0, 35);
						szczegol = szczegol + "/INV/" + szczegol1;
						szczegol = szczegol + "/TXT/" + BankOperator.MySubstring(System.Convert.ToString(dr["Szczegol1"]), 0, 35);
						szczegol = szczegol + BankOperator.MySubstring(System.Convert.ToString(dr["Szczegol2"]), 0, 35);

						// d is the length of the Id tag, so Szczegol4 is cut to 35 - d and the tag
						// fits within 35: Id 57 gives xxx57xxx, d = 8, leaving 27 characters of
						// Szczegol4.
						int d = ("xxx" + System.Convert.ToString(dr["Id"]) + "xxx").Length;


						if (System.Convert.ToString(dr["xxx"]) == "0")
							szczegol = szczegol + BankOperator.MySubstring(System.Convert.ToString(dr["Szczegol4"]), 0, 35 - d) + "xxx" + System.Convert.ToString(dr["Id"]) + "xxx";
						else
							szczegol = szczegol + BankOperator.MySubstring(System.Convert.ToString(dr["Szczegol4"]), 0, 35);


						// Capped at 140 characters, then split into four 35-character pieces
						// joined by '|', followed by the closing quote and a quoted PLN field.
						if (szczegol.Length > 140)
							szczegol = BankOperator.MySubstring(szczegol, 0, 140);


						d_tmp = d_tmp + BankOperator.MySubstring(szczegol, 0, 35) + "|" + BankOperator.MySubstring(szczegol, 35, 35) + "|" + BankOperator.MySubstring(szczegol, 70, 35) + "|" + BankOperator.MySubstring(szczegol, 105, 35) + am + " " + am + "PLN" + am;
						d_tmp += " ";
					}
					else
					{
						// Without the split-payment block, the details are four lines of up to 35
						// characters joined by "???" literals.
						d_tmp = d_tmp + am + BankOperator.MySubstring(System.Convert.ToString(dr["Szczegol1"]), 0, 35) + "???";
						d_tmp = d_tmp + BankOperator.MySubstring(System.Convert.ToString(dr["Szczegol2"]), 0, 35) + "???";
						d_tmp = d_tmp + BankOperator.MySubstring(System.Convert.ToString(dr["Szczegol3"]), 0, 35) + "???";

						if (System.Convert.ToString(dr["xxx"]) == "0")
						{
							int i = 0;
							// The same tag arithmetic: 6 counts the two "xxx" markers, so Id 57
							// leaves 35 - 2 - 6 = 27 characters of Szczegol4.
							i = 35 - System.Convert.ToString(dr["Id"]).Length - 6;
							d_tmp = d_tmp + BankOperator.MySubstring(System.Convert.ToString(dr["Szczegol4"]), 0, i) + "xxx" + System.Convert.ToString(dr["Id"]) + "xxx" + am + " " + am + "PLN" + am + " ";
						}
						else
						{
							d_tmp = d_tmp + BankOperator.MySubstring(System.Convert.ToString(dr["Szczegol4"]), 0, 35) + am + " " + am + "PLN" + am + " ";
						}
					}

					// The record tail holds the name, the full name parts, a fixed N and an empty
					// field, then CRLF.
					d_tmp = d_tmp + am + System.Convert.ToString(dr["Kontrahent1"]) + am + " ";
					d_tmp = d_tmp + am + System.Convert.ToString(dr["Kontrahent1"]) + "???";

					d_tmp = d_tmp + System.Convert.ToString(dr["Kontrahent3"]) + "???";
					// Each record ends with CRLF. The last one is removed after the loop; an empty
					// batch leaves the text empty.
					d_tmp = d_tmp + System.Convert.ToString(dr["Kontrahent4"]) + am + " " + am + "N" + am + " " + am + am + "\r\n";
				}

				// uciac ostatnie enter
				if (d_tmp.Length >= 2) d_tmp = d_tmp.Substring(0, d_tmp.Length - 2);

				// zamkniecie zbioru
				ds.Dispose();
				// i adaptera
				da.Dispose();
				// ustawienie elementu zwracenego
				return new string[] { d_tmp };
			}

			/// <summary>
			/// Rekord do pliku WAL
			/// </summary>
			/// <returns></returns>
			public string[] DajDanePlikuWAL(ref SqlConnection cnn)
			{
				// Same layout as Videotel.DajDanePlikuWAL, except for a quoted "1" field and an
				// unquoted amount. The final CRLF is kept.
				string d_tmp = "";
				int i_iBreak = 0;

				string am = "\"";

				// stworzenie adaptera do pobrania zawartosci pliku TEMP
				SqlDataAdapter da = new SqlDataAdapter();
				BankOperator.UstawZapytanieDa(ref da, lIdPaczki);
				da.SelectCommand.Connection = cnn;

				// stworzenie zbioru danych
				DataSet ds = new DataSet();
				// i wypelnienie zaleznie od wczytanego filtru
				da.Fill(ds);
				// sprawdzenie ile record zostalo pobranych

				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					i_iBreak++;
					d_tmp = d_tmp + am + System.Convert.ToString(dr["Kontrahent1"]) + am + " ";
					d_tmp = d_tmp + am + System.Convert.ToString(dr["KontoKontrahent"]) + "???";

					d_tmp = d_tmp + "???";
					d_tmp = d_tmp + am + " ";
					d_tmp = d_tmp + am + System.Convert.ToString(dr["Kontrahent1"]) + am + " ";
					d_tmp = d_tmp + am + System.Convert.ToString(dr["KontoKontrahent"]) + am + " ";
					d_tmp = d_tmp + am + "1" + am + " ";
					// The amount uses the current culture's text with any comma turned into a
					// point.
					d_tmp = d_tmp + System.Convert.ToString(dr["Kwota"]).Replace(",", ".") + " ";
					d_tmp = d_tmp + am + "slownie" + am + " ";
					d_tmp = d_tmp + am + System.Convert.ToString(dr["Waluta"]) + am + " ";
					d_tmp = d_tmp + am + System.Convert.ToString(dr["BankKontrahent"]) + am + " ";
					d_tmp = d_tmp + am + System.Convert.ToString(dr["Kontrahent1"]) + "???";
					d_tmp = d_tmp + System.Convert.ToString(dr["Kontrahent3"]) + "???";
					d_tmp = d_tmp + System.Convert.ToString(dr["Kontrahent4"]) + am + " ";
					d_tmp = d_tmp + am + System.Convert.ToString(dr["KontoFirma"]) + am + " ";
					d_tmp = d_tmp + am + am + " " + am + "N" + am + " " + am + "N" + am + " ";
					d_tmp = d_tmp + am + System.Convert.ToString(dr["Szczegol1"]) + "???";
					d_tmp = d_tmp + System.Convert.ToString(dr["Szczegol2"]) + "???";
					d_tmp = d_tmp + System.Convert.ToString(dr["Szczegol3"]) + "???";
					// The Id tag is added only when column xxx is "0"; no length limit applies in
					// this format.
					if (System.Convert.ToString(dr["xxx"]) == "0")
						d_tmp = d_tmp + System.Convert.ToString(dr["Szczegol4"]) + "xxx" + System.Convert.ToString(dr["Id"]) + "xxx" + am + " ";
					else
						d_tmp = d_tmp + System.Convert.ToString(dr["Szczegol4"]) + am + " ";

					d_tmp = d_tmp + am + System.Convert.ToString(dr["Kontrahent1"]) + "???";
					d_tmp = d_tmp + System.Convert.ToString(dr["Kontrahent3"]) + "???";
					d_tmp = d_tmp + System.Convert.ToString(dr["Kontrahent4"]) + am + "\r\n";
				}

				// zamkniecie zbioru
				ds.Dispose();
				// i adaptera
				da.Dispose();
				// ustawienie elementu zwracenego
				return new string[] { d_tmp };
			}

			#region Private methods

			/// <summary>
			/// Funkcja zamienia cudzyslowy na apostrofy
			/// </summary>
			/// <param name="s"></param>
			/// <returns></returns>
			public string ZamienCudzyslowyNaApostrofy(String s)
			{
				// Replaces every double quote with an apostrophe and returns the new string; the
				// caller's string is not changed.
				string ret = s;
				s = ret.Replace(@"""", "'");

				return s;
			}
			#endregion
		}


		/// <summary>
		/// BOS repeats Videotel14's import and export flow. Its insert has no IdSystemu, and its
		/// PLN and WAL records differ from Videotel14's in quoting, length limits and field order.
		/// </summary>
		internal class BOS
		{
			/// <summary>
			/// Same VL prefix and imp extension as Videotel14, so ZnajdzPlik in both classes looks
			/// for names of the same pattern.
			/// </summary>
			private const string sFileName = "VL";					// do nazwy pliku exportowego
			private const string sFileExtPLN = "imp";					// dla plików PLN
			private const string sFileExtWAL = "imp";					// i walutowych

			private string sKatalog = "";							// katalog do zapisu pliku exportowego
			private string sWaluta = "";							// walutowo czy lez PLN
			private long lIdPaczki = 0;

			private string sPlik = "";							// sciezka do pliku z wyciagiem

			// assign file

			public BOS(string splik)
			{
				sPlik = splik;
			}

			// this method actually does the reading and processing of an assigned statement file
			public int PobierzDaneWyciagu(Delegate del, int iStatus)
			{
				// Same steps and return codes as Videotel14.PobierzDaneWyciagu, except that no
				// system id is passed or inserted.
				int r_iCode = 0;
				int i_iIlePLN = 0;
				int i_iIleWaluta = 0;

				// check if file exists
				if (!FileOperator.CzySciezkaIstnieje(sPlik))
					return 2;

				// connect to database
				SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);

				// create temporary table
				string SQL = BankOperator.HashSMCreate();

				SqlCommand cmd = null;

				try
				{
					// open connection
					cnn.Open();

					// create command
					cmd = new SqlCommand(SQL, cnn);
					// and exec
					cmd.ExecuteNonQuery();

					int curtransactionnr = 0;

					// open file
					TextReader tr = new StreamReader(sPlik, System.Text.Encoding.Default);
					string linefromfile = "";
					string data = "";
					string saldo = "";

					// process every line of file
					while ((linefromfile = tr.ReadLine()) != null)
					{
						// Same field split as the Videotel14 import: '#' counts as a quote,
						// quote-space-quote becomes '^', remaining quotes are dropped, and the
						// line is split on '^'.
						linefromfile = linefromfile.Replace("#", "\"");

						linefromfile = linefromfile.Replace("\" \"", "^");
						linefromfile = linefromfile.Replace("\"", "");

						string[] tmp = linefromfile.Split("^".ToCharArray());
						if (tmp[0] == "DATA")
						{
							tmp[1] = tmp[1].Replace(" ", "");
							// Rearranges day.month.year by position into year-month-day, as in
							// Videotel14.
							tmp[1] = tmp[1].Substring(6) + "-" + tmp[1].Substring(3, 2) + "-" + tmp[1].Substring(0, 2);
							data = tmp[1];
						}

						if (tmp[0] == "SALDO")
						{
							saldo = tmp[1].Replace(" ", "");
						}

						if (tmp[0] == "OPERACJA")
						{
							string kwota = BankOperator.UsunZbedneZnaki(tmp[1]);
							string szczegol = BankOperator.UsunZbedneZnaki(tmp[2]);
							// An OPERACJA line needs at least eight fields; fewer throws and ends
							// the import in the catch.
							string kontrahent = BankOperator.UsunZbedneZnaki(tmp[3]);
							string waluta = BankOperator.UsunZbedneZnaki(tmp[4]);
							string kontokontrahenta = BankOperator.UsunZbedneZnaki(tmp[6]);

							curtransactionnr = 0;

							// Reads the number between the first two "xxx" markers into
							// curtransactionnr and cuts the detail text at the first marker; a
							// non-numeric value leaves 0.
							if (szczegol.ToLower().IndexOf("xxx") > 0)
							{
								int p1 = szczegol.ToLower().IndexOf("xxx") + 3;
								int p2 = szczegol.ToLower().IndexOf("xxx", p1);
								if (p2 >= 0)
								{
									string tmp2 = BankOperator.MySubstring(szczegol, p1, p2 - p1);
									try
									{
										curtransactionnr = System.Convert.ToInt32(tmp2.Replace(" ", ""));
									}
									catch
									{
										curtransactionnr = 0;
									}
								}
								if (p1 > 3)
								{
									szczegol = szczegol.Substring(0, p1 - 3);
								}
							}

							szczegol = szczegol + tmp[7];

							// Column list without IdSystemu; values are parameters, texts are cut
							// to 200 characters, and NrWyc is the literal '0'.
							SQL = "insert into #sm (Kwota,Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy) values (@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta,@IdPozycji,@DataWyc,'0',@KontoFirmy)";
							cmd.CommandText = SQL;
							cmd.Parameters.Clear();
							cmd.Parameters.AddWithValue("@Kwota", kwota);
							cmd.Parameters.AddWithValue("@Kontrahent", BankOperator.MySubstring(kontrahent, 0, 200));
							cmd.Parameters.AddWithValue("@Szczegol", BankOperator.MySubstring(szczegol, 0, 200));
							cmd.Parameters.AddWithValue("@Waluta", waluta);
							cmd.Parameters.AddWithValue("@KontoKontrahenta", kontokontrahenta);
							cmd.Parameters.AddWithValue("@IdPozycji", curtransactionnr);
							cmd.Parameters.AddWithValue("@DataWyc", data);
							cmd.Parameters.AddWithValue("@KontoFirmy", saldo);
							cmd.ExecuteNonQuery();
							cmd.Parameters.Clear();

							// Only the exact text PLN counts as PLN; anything else counts as
							// foreign.
							if (waluta == "PLN")
								i_iIlePLN++;
							else
								i_iIleWaluta++;
						}
					}

					object[] parametry = { "W pliku znaleziono " + i_iIlePLN.ToString() + " pozycji w PLN", 2 };
					del.Method.Invoke(del.Target, parametry);

					parametry[0] = "W pliku znaleziono " + i_iIleWaluta.ToString() + " pozycji w walucie";
					del.Method.Invoke(del.Target, parametry);

					// przenies zawartosc do bazy danych
					SQL = "exec sp_KONWERTUJ_POZYCJE_WYCIAGOW " + DaneUsera.Id.ToString() + "," + iStatus.ToString();
					cmd.CommandText = SQL;
					cmd.CommandTimeout = _iCmd_TimeOut;
					cmd.ExecuteNonQuery();

					SQL = "drop table #sm";
					cmd.CommandText = SQL;
					cmd.ExecuteNonQuery();

					// i zamknij plik
					tr.Close();
				}

				catch (Exception e)
				{
					// Any exception stops the import, reports to del with code 1 and makes the
					// method return 1.
					object[] parametry = { "Wystąpił błąd: " + e.Message + " wczytywanie pliku zostało przerwane!", 1 };
					del.Method.Invoke(del.Target, parametry);
					r_iCode = 1;
				}

				finally
				{
					if (cmd != null)
						cmd.Dispose();
					cnn.Close();
					cnn.Dispose();
				}
				return r_iCode;
			}

			// constructor with parameters
			public BOS(string Katalog, string Waluta, long IdPaczki)
			{
				sKatalog = Katalog;
				sWaluta = Waluta;
				lIdPaczki = IdPaczki;
			}

			/// <summary>
			/// Zwraca pierwszy wolny numer pliku exportowego
			/// </summary>
			/// <returns></returns>
			public string ZnajdzPlik(string sWaluta)
			{
				string r_sIdPliku = "";

				string sName = sFileName + System.DateTime.Now.ToString("yyyy_MM_dd_");
				if (sWaluta == "PLN")
					r_sIdPliku = FileOperator.FindFirstFreeFile(sKatalog + "\\" + sName, sFileExtPLN);
				else
					r_sIdPliku = FileOperator.FindFirstFreeFile(sKatalog + "\\" + sName, sFileExtWAL);

				return r_sIdPliku;
			}

			/// <summary>
			/// Rekord do pliku PLN
			/// </summary>
			/// <returns></returns>
			public string[] DajDanePlikuPLN(ref SqlConnection cnn)
			{
				// One record per batch row with no length limits, no quote replacement in names
				// and no split-payment block. The final CRLF is removed.
				string d_tmp = "";

				string am = "\"";

				// stworzenie adaptera do pobrania zawartosci pliku TEMP
				SqlDataAdapter da = new SqlDataAdapter();
				BankOperator.UstawZapytanieDa(ref da, lIdPaczki);
				da.SelectCommand.Connection = cnn;

				// stworzenie zbioru danych
				DataSet ds = new DataSet();
				// i wypelnienie zaleznie od wczytanego filtru
				da.Fill(ds);
				// sprawdzenie ile record zostalo pobranych

				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					d_tmp = d_tmp + am + System.Convert.ToString(dr["BankKontrahent"]) + am + " ";
					d_tmp = d_tmp + am + System.Convert.ToString(dr["Kontrahent1"]) + "???";
					d_tmp = d_tmp + System.Convert.ToString(dr["Kontrahent3"]) + "???";
					d_tmp = d_tmp + System.Convert.ToString(dr["Kontrahent4"]) + am + " ";
					d_tmp = d_tmp + am + System.Convert.ToString(dr["KontoKontrahent"]) + am + " 1 ";
					// Unlike Videotel14, the amount is quoted; it has two decimals and a point
					// separator.
					d_tmp = d_tmp + am + System.Convert.ToDouble(dr["Kwota"]).ToString("########0.00").Replace(",", ".") + am + " ";
					d_tmp = d_tmp + am + System.Convert.ToString(dr["BankFirma"]) + am + " ";
					d_tmp = d_tmp + am + System.Convert.ToString(dr["Firma1"]) + "???";
					d_tmp = d_tmp + System.Convert.ToString(dr["Firma3"]) + "???";
					d_tmp = d_tmp + System.Convert.ToString(dr["Firma4"]) + am + " ";
					d_tmp = d_tmp + am + System.Convert.ToString(dr["KontoFirma"]) + am + " ";
					d_tmp = d_tmp + am + System.Convert.ToString(dr["Szczegol1"]) + "???";
					d_tmp = d_tmp + System.Convert.ToString(dr["Szczegol2"]) + "???";
					d_tmp = d_tmp + System.Convert.ToString(dr["Szczegol3"]) + "???";
					// When column xxx is "0", the Id tag follows Szczegol4 in full, with no cut to
					// fit 35 characters.
					if (System.Convert.ToString(dr["xxx"]) == "0")
						d_tmp = d_tmp + System.Convert.ToString(dr["Szczegol4"]) + "xxx" + System.Convert.ToString(dr["Id"]) + "xxx" + am + " " + am + "PLN" + am + " ";
					else
						d_tmp = d_tmp + System.Convert.ToString(dr["Szczegol4"]) + am + " " + am + "PLN" + am + " ";

					d_tmp = d_tmp + am + System.Convert.ToString(dr["Kontrahent1"]) + am + " ";
					d_tmp = d_tmp + am + System.Convert.ToString(dr["Kontrahent1"]) + "???";
					d_tmp = d_tmp + System.Convert.ToString(dr["Kontrahent3"]) + "???";
					// The record tail ends with an N field, an empty field and another N field,
					// then CRLF.
					d_tmp = d_tmp + System.Convert.ToString(dr["Kontrahent4"]) + am + " " + am + "N" + am + " " + am + am + " " + am + "N" + am + "\r\n";
				}

				// uciac ostatnie enter
				if (d_tmp.Length >= 2) d_tmp = d_tmp.Substring(0, d_tmp.Length - 2);

				// zamkniecie zbioru
				ds.Dispose();
				// i adaptera
				da.Dispose();
				// ustawienie elementu zwracenego
				return new string[] { d_tmp };
			}

			/// <summary>
			/// Rekord do pliku WAL
			/// </summary>
			/// <returns></returns>
			public string[] DajDanePlikuWAL(ref SqlConnection cnn)
			{
				// Record layout identical to Videotel.DajDanePlikuWAL, including the kept final
				// CRLF.
				string d_tmp = "";
				int i_iBreak = 0;

				string am = "\"";

				// stworzenie adaptera do pobrania zawartosci pliku TEMP
				SqlDataAdapter da = new SqlDataAdapter();
				BankOperator.UstawZapytanieDa(ref da, lIdPaczki);
				da.SelectCommand.Connection = cnn;

				// stworzenie zbioru danych
				DataSet ds = new DataSet();
				// i wypelnienie zaleznie od wczytanego filtru
				da.Fill(ds);
				// sprawdzenie ile record zostalo pobranych

				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					i_iBreak++;
					d_tmp = d_tmp + am + System.Convert.ToString(dr["Kontrahent1"]) + am + " ";
					d_tmp = d_tmp + am + System.Convert.ToString(dr["KontoKontrahent"]) + "???";

					d_tmp = d_tmp + "???";
					d_tmp = d_tmp + am + " ";
					d_tmp = d_tmp + am + System.Convert.ToString(dr["Kontrahent1"]) + am + " ";
					d_tmp = d_tmp + am + System.Convert.ToString(dr["KontoKontrahent"]) + am + " ";
					d_tmp = d_tmp + am + am + " ";
					// The amount is quoted, with any comma turned into a point.
					d_tmp = d_tmp + am + System.Convert.ToString(dr["Kwota"]).Replace(",", ".") + am + " ";
					d_tmp = d_tmp + am + "slownie" + am + " ";
					d_tmp = d_tmp + am + System.Convert.ToString(dr["Waluta"]) + am + " ";
					d_tmp = d_tmp + am + System.Convert.ToString(dr["BankKontrahent"]) + am + " ";
					d_tmp = d_tmp + am + System.Convert.ToString(dr["Kontrahent1"]) + "???";
					d_tmp = d_tmp + System.Convert.ToString(dr["Kontrahent3"]) + "???";
					d_tmp = d_tmp + System.Convert.ToString(dr["Kontrahent4"]) + am + " ";
					d_tmp = d_tmp + am + System.Convert.ToString(dr["KontoFirma"]) + am + " ";
					d_tmp = d_tmp + am + am + " " + am + "N" + am + " " + am + "N" + am + " ";
					d_tmp = d_tmp + am + System.Convert.ToString(dr["Szczegol1"]) + "???";
					d_tmp = d_tmp + System.Convert.ToString(dr["Szczegol2"]) + "???";
					d_tmp = d_tmp + System.Convert.ToString(dr["Szczegol3"]) + "???";
					if (System.Convert.ToString(dr["xxx"]) == "0")
						d_tmp = d_tmp + System.Convert.ToString(dr["Szczegol4"]) + "xxx" + System.Convert.ToString(dr["Id"]) + "xxx" + am + " ";
					else
						d_tmp = d_tmp + System.Convert.ToString(dr["Szczegol4"]) + am + " ";

					d_tmp = d_tmp + am + System.Convert.ToString(dr["Kontrahent1"]) + "???";
					d_tmp = d_tmp + System.Convert.ToString(dr["Kontrahent3"]) + "???";
					d_tmp = d_tmp + System.Convert.ToString(dr["Kontrahent4"]) + am + "\r\n";
				}

				// zamkniecie zbioru
				ds.Dispose();
				// i adaptera
				da.Dispose();
				// ustawienie elementu zwracenego
				return new string[] { d_tmp };
			}
		}

        internal partial class HomeNet
        {
            /// <summary>
            /// HomeNet uses the HN prefix and the imp extension; only its fields and constructors
            /// appear here.
            /// </summary>
            private const string sFileName = "HN";                  // do nazwy pliku exportowego
            private const string sFileExtPLN = "imp";                    // dla plików PLN
            private const string sFileExtWAL = "imp";                    // i walutowych

            private string sKatalog = "";                           // katalog do zapisu pliku exportowego
            private string sWaluta = "";                                 // walutowo czy lez PLN
            private long lIdPaczki=0;

            private string sPlik = "";                                   // sciezka do pliku z wyciagiem         

            // constructor with parameters
            public HomeNet(string splik)
            {
                // Import constructor: only the statement path is set.
                sPlik = splik;
            }

            // constructor with parameters
            public HomeNet(string Katalog, string Waluta, long IdPaczki)
            {
                // Export constructor: sets the directory, currency and batch, while sPlik stays
                // empty.
                sKatalog = Katalog;
                sWaluta = Waluta;
                lIdPaczki = IdPaczki;
            }
        }
    }
}
