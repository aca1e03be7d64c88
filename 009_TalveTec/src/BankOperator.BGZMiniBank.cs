/*
 * Builds outgoing transfer files and reads incoming bank statements for two targets, BGZ and
 * MiniBank, nested inside BankOperator. Each export method loads one payment batch (lIdPaczki)
 * through BankOperator.UstawZapytanieDa on the caller's open connection and turns every row into
 * text. The text comes back as a single-element string array, and ZnajdzPlik chooses a dated
 * output file name in sKatalog. MiniBank.PobierzDaneWyciagu goes the other way: it parses a tagged
 * statement file into the SQL temporary table #sm and runs a stored procedure to convert those
 * rows, all on one connection. The exporters can append an "xxx" Id "xxx" marker to descriptions,
 * and the reader pulls that marker back out as the position id.
 */
using System;
using System.Data;
using System.IO;

namespace TalveTec
{
	internal partial class BankOperator
	{
		internal partial class BGZ
		{
			/// <summary>
			/// Keeps the target directory, currency and batch id, which the export methods later
			/// use to name the file and select the batch rows.
			/// </summary>
			public BGZ(string Katalog, string Waluta, Int64 IdPaczki)
			{
				this.sKatalog = Katalog;
				this.sWaluta = Waluta;
				this.lIdPaczki = IdPaczki;
			}

			/// <summary>
			/// Builds the base name "BG" plus today's date with a trailing underscore and passes
			/// it, with the directory and extension, to FileOperator.FindFirstFreeFile. Both
			/// currency branches pass the extension "imp", so the result does not depend on
			/// sWaluta.
			/// </summary>
			public string ZnajdzPlik(string sWaluta)
			{
				string name = "";
				string name1 = "BG" + DateTime.Now.ToString("yyyy_MM_dd_");
				if( sWaluta == "PLN")
					name = FileOperator.FindFirstFreeFile(sKatalog + "\\" + name1, "imp");
				else
					name = FileOperator.FindFirstFreeFile(sKatalog + "\\" + name1, "imp");
				return name;
			}

			/// <summary>
			/// Produces the PLN transfer text for the batch: one line per row, made of
			/// double-quoted fields separated by "|", with every line ending in " \r\n". All lines
			/// are joined into one string.
			/// </summary>
			public string[] DajDanePlikuPLN(ref System.Data.SqlClient.SqlConnection cnn)
			{
				string sLinia = "";
				string _str = "\"";

				// ... tworzenie pliku przelewów w PLN
				System.Data.SqlClient.SqlDataAdapter dad2 = new System.Data.SqlClient.SqlDataAdapter();
				// The helper fills in the SELECT for the batch, and the caller's connection is
				// attached afterwards. The connection is passed by ref, but this method never
				// reassigns it.
				BankOperator.UstawZapytanieDa(ref dad2, lIdPaczki);
				dad2.SelectCommand.Connection = cnn;
				System.Data.DataSet ds2 = new System.Data.DataSet();
				dad2.Fill(ds2);
				foreach (System.Data.DataRow rw in ds2.Tables[0].Rows)
				{
					// Rachunek
					sLinia += _str + BankOperator.MySubstring(Convert.ToString(rw["KontoKontrahent"]).Replace(" ", ""), 2, 8) + _str + "|";
					// nazwisko
					sLinia += _str + Convert.ToString(rw["Kontrahent1"]) + "???";
					sLinia += Convert.ToString(rw["Kontrahent3"]) + "???";
					sLinia += Convert.ToString(rw["Kontrahent4"]) + _str + "|";
					// bank
					sLinia += _str + Convert.ToString(rw["KontoKontrahent"]).Replace(" ", "") + _str + "|";	// format generalny 26 cyfrowy
					// kwota
					sLinia += Convert.ToDouble(rw["Kwota"]).ToString("########0.00").Replace(",", ".") + "|";
					// Rachunek 
					sLinia += _str + BankOperator.MySubstring(Convert.ToString(rw["KontoFirma"]).Replace(" ", ""), 2, 8) + _str + "|";    // format mBank 8 cyfrowy
					sLinia += _str + Convert.ToString(rw["KontoFirma"]).Replace(" ", "") + _str + "|";
					// opis przelewu
					sLinia += _str + Convert.ToString(rw["Szczegol1"]) + "???";
					sLinia += Convert.ToString(rw["Szczegol2"]) + "???";
					sLinia += Convert.ToString(rw["Szczegol3"]) + "???";

					// When the row's xxx column equals "0", the row Id is wrapped in "xxx" markers
					// after the fourth description line. MiniBank.PobierzDaneWyciagu later
					// extracts this number from statement titles.
					if (Convert.ToString(rw["xxx"]) == "0")
						sLinia += Convert.ToString(rw["Szczegol4"]) + "xxx" + Convert.ToString(rw["Id"]) + "xxx" + _str + "|";
					else
						sLinia += Convert.ToString(rw["Szczegol4"]) + _str + "|";

					// termin 
					sLinia += _str + Convert.ToDateTime(rw["Termin"]).ToString("yyyy-MM-dd") + _str + "|";
					// waluta,
					sLinia += _str + "PLN" + _str + " \r\n";
				}

				// skracam o ostatni enter
				if (sLinia.Length >= 2) sLinia = sLinia.Substring(0, sLinia.Length - 2);

				ds2.Dispose(); dad2.Dispose();

				return new string[] { sLinia };
			}

			/// <summary>
			/// Builds the foreign-currency transfer text as records of SWIFT-style tagged lines
			/// (:32A:, :52D:, :57A:, :57D:, :59:, :70:, :71A:), each line starting with "\r\n".
			/// Records are separated by "$" and the whole result is upper-cased.
			/// </summary>
			public string[] DajDanePlikuWAL(ref System.Data.SqlClient.SqlConnection cnn)
			{
				string payments = "";
				int tNr = 0;
				string _str = "\r\n";

				bool pusty = true;

				double sumaKwot = 0.0;
				int iloscPrzelewow = 0;
				string n = "";

				// Asks for a free file name and keeps only the part starting at sFileName.
				n = ZnajdzPlik("USD");
				int p = n.IndexOf(sFileName);
				n = n.Substring(p);


				// ... obliczam sumę wszystkich przelewów 
				System.Data.SqlClient.SqlDataAdapter dad2 = new System.Data.SqlClient.SqlDataAdapter();
				BankOperator.UstawZapytanieDa(ref dad2, lIdPaczki);
				dad2.SelectCommand.Connection = cnn;
				System.Data.DataSet ds2 = new System.Data.DataSet();
				dad2.Fill(ds2);

				// This first pass counts the rows and totals their amounts before any text is
				// built.
				foreach (System.Data.DataRow rw in ds2.Tables[0].Rows)
				{
					iloscPrzelewow += 1;
					sumaKwot += (Convert.ToDouble(rw["Kwota"]));
				}

				// ... tworzenie pliku przelewów w walucie
				foreach (System.Data.DataRow rw in ds2.Tables[0].Rows)
				{
					tNr = tNr + 1;

					// B A N K 
					string bank = System.Convert.ToString(rw["KontoKontrahent"]);

					// pusty marks the first record. A "$" goes before every record except the
					// first, so three rows give record1$record2$record3. The count restarts at
					// zero here and is incremented again for each row below.
					if (pusty) 
					{
						pusty = false;
						iloscPrzelewow = 0;
					}
					else
						payments += "$";

					iloscPrzelewow += 1;

					// Ustalam koszt przelewu
					string sOpkod = "";
					System.Data.SqlClient.SqlConnection cn5 = new System.Data.SqlClient.SqlConnection(WelvaNex.CurrCnnStr);
					System.Data.SqlClient.SqlCommand cmd5 = new System.Data.SqlClient.SqlCommand("select w.KosztPrzelewu from tbl_WybraneSystemy w inner join tbl_mapowanieKont m on w.id = m.idSystem  where m.id = @id", cn5);
					cmd5.Parameters.AddWithValue("@id", rw["IdSystemBankowy"]);
					try
					{
						cn5.Open();
						sOpkod = System.Convert.ToString(cmd5.ExecuteScalar());
					}
					catch 
					{
						// If the default cost cannot be read, a message box is shown and sOpkod
						// stays empty, and processing of this row continues.
						System.Windows.Forms.MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!"); 
					}
					finally 
					{ 
						cn5.Close(); 
						cn5.Dispose(); 
						cmd5.Dispose(); 
					} 
					// A separate adapter is created for this step and disposed in the finally
					// block below. Each lookup opens and closes its own connection, independent of
					// cnn.
					dad2 = new System.Data.SqlClient.SqlDataAdapter("Select * from tbl_Pozycje", WelvaNex.CurrCnnStr); 
					try 
					{ 
						cn5 = new System.Data.SqlClient.SqlConnection(WelvaNex.CurrCnnStr); 
						cmd5 = new System.Data.SqlClient.SqlCommand("select KosztPrzelewu from tbl_Pozycje w where w.id = @id", cn5); 
						cmd5.Parameters.AddWithValue("@id", rw["Id"]);
							try 
							{ 
								cn5.Open(); 
								// The scalar query is executed up to three times: to test for
								// null, to test for an empty string and to read the value. The
								// override is applied only when both tests pass.
								if (cmd5.ExecuteScalar() != null) 
									{ 
										if (cmd5.ExecuteScalar().ToString() != "") 
										{ 
											sOpkod = System.Convert.ToString(cmd5.ExecuteScalar()); 
										} 
									} 
							} 
							catch 
							{ 

							} 
							finally 
							{ 
								cn5.Close(); 
								cn5.Dispose(); 
								cmd5.Dispose(); 
							} 
						dad2.Dispose(); 
					} 
				catch 
					{ 
						System.Windows.Forms.MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!"); 
					} 
				finally 
				{ 
					dad2.Dispose(); 
				} 

				// termin realizacji
				DateTime iTime = Convert.ToDateTime(rw["Termin"]);

				// The :32A: line is the value date as yyMMdd, then the upper-cased currency, then
				// the amount with a comma as the decimal separator. For example, 1500 in EUR ends
				// in EUR1500,00.
				payments += _str + ":32A:" + iTime.ToString("yyMMdd");
				payments += Convert.ToString(rw["Waluta"]).ToUpper();
				payments += Convert.ToDouble(rw["Kwota"]).ToString("############0.00").Replace(".", ",");

				// Takes the company account without spaces and with every "PL" removed.
				payments += _str + ":52D:" + Convert.ToString(rw["KontoFirma"]).Replace(" ", String.Empty).Replace("PL", "");

				// bez 2 pierwszych znaków z kodu kraju - jeżeli obecne ...
				string sNip = Convert.ToString(rw["KontoFirma"]);
				string sTmp = "";
				// Strips up to two leading non-digit characters from the company account, and only
				// when it is longer than 2 characters. For example, PL61... becomes 61..., and
				// P161... loses only the P.
				if (sNip.Length > 2)
				{
					sTmp = sNip.Substring(0, 1);
					if( sTmp != "0" && sTmp != "1" && sTmp != "2" && sTmp != "3" && sTmp != "4" && sTmp != "5" && sTmp != "6" && sTmp != "7" && sTmp != "8" && sTmp != "9" )
					{
						sNip = sNip.Substring(1);
					}

					sTmp = sNip.Substring(0, 1);
					if (sTmp != "0" && sTmp != "1" && sTmp != "2" && sTmp != "3" && sTmp != "4" && sTmp != "5" && sTmp != "6" && sTmp != "7" && sTmp != "8" && sTmp != "9")
					{
						sNip = sNip.Substring(1);
					}
				}

				// litery kodu kraju z dwóch pierwszych znaków konta kontrahenta
				string sNip2 = System.Convert.ToString(rw["KontoKontrahent"]);
				string pomNip2 = "";
				// Collects whichever of the first two characters of the counterparty account are
				// not digits. For example, DE89... gives DE, and 12... gives an empty string.
				if (sNip2.Length > 2)
				{
					sTmp = sNip2.Substring(0, 1);
					if (sTmp != "0" && sTmp != "1" && sTmp != "2" && sTmp != "3" && sTmp != "4" && sTmp != "5" && sTmp != "6" && sTmp != "7" && sTmp != "8" && sTmp != "9")
					{ 
						pomNip2 = sTmp; 
					}
					sTmp = sNip2.Substring(1, 1);
					if (sTmp != "0" && sTmp != "1" && sTmp != "2" && sTmp != "3" && sTmp != "4" && sTmp != "5" && sTmp != "6" && sTmp != "7" && sTmp != "8" && sTmp != "9")
					{ 
						pomNip2 = pomNip2 + sTmp; 
					}
				}

				// This line combines the counterparty's leading letters with the digit part of the
				// company account, separated by a space.
				payments += _str + pomNip2 + " " + sNip;


				// bank kontrahenta
				payments += _str + ":57A:" + Convert.ToString(rw["SWIFTKontrahent"]);
				payments += _str + ":57D:" + Convert.ToString(rw["BankKontrahent"]);


				// kontrahent
				payments += _str + ":59:/" + bank;

				// Each of the four name lines goes through BankOperator.conwert26 and is
				// upper-cased, and every "&" is removed.
				payments += _str + BankOperator.conwert26(Convert.ToString(rw["Kontrahent1"])).ToUpper().Replace("&", string.Empty);

				payments += _str + BankOperator.conwert26(Convert.ToString(rw["Kontrahent2"])).ToUpper().Replace("&", string.Empty);

				payments += _str + BankOperator.conwert26(Convert.ToString(rw["Kontrahent3"])).ToUpper().Replace("&", string.Empty);

				payments += _str + BankOperator.conwert26(System.Convert.ToString(rw["Kontrahent4"])).ToUpper().Replace("&", string.Empty);


				// opis przelewu 4 linijki
				payments += _str + ":70:" + BankOperator.conwert26(Convert.ToString(rw["Szczegol1"])).ToUpper().Replace("&", string.Empty);
				payments += _str + BankOperator.conwert26(Convert.ToString(rw["Szczegol2"])).ToUpper().Replace("&", string.Empty);
				payments += _str + BankOperator.conwert26(Convert.ToString(rw["Szczegol3"])).ToUpper().Replace("&", string.Empty);

				// An empty fourth description line is written as "." so the :70: block still has
				// four lines.
				if ( Convert.ToString(rw["Szczegol4"]) == "")
				{
					payments += _str + ".";
				}
				else
				{
					// The same xxx Id xxx marker as in the PLN file is added here, after conwert26
					// has processed the fourth line.
					if ( Convert.ToString(rw["xxx"]) == "0")
						payments += _str + BankOperator.conwert26(Convert.ToString(rw["Szczegol4"])).ToUpper().Replace("&", string.Empty) + "xxx" + Convert.ToString(rw["Id"]) + "xxx";
					else
						payments += _str + BankOperator.conwert26(Convert.ToString(rw["Szczegol4"])).ToUpper().Replace("&", string.Empty);
				}

				// koszt przelewu
				payments += _str + ":71A:" + sOpkod + _str;

			}

			ds2.Dispose(); dad2.Dispose();




			// The result is upper-cased as a whole, so any letters inside ids and codes are
			// upper-cased as well.
			return new string[] { payments.ToUpper() };



		}

			/// <summary>
			/// Builds a quoted, "|"-separated line per row, with the same layout as
			/// BGZ.DajDanePlikuPLN except for three fields. The counterparty bank name comes first,
			/// the company sort number is taken from BankFirma, and the currency comes from the
			/// row.
			/// </summary>
			public string[] DajDanePlikuWALOld(ref System.Data.SqlClient.SqlConnection cnn)
			{
				string sLinia = "";
				string _str = "\"";

				// ... tworzenie pliku przelewów w walucie
				System.Data.SqlClient.SqlDataAdapter dad2 = new System.Data.SqlClient.SqlDataAdapter();
				BankOperator.UstawZapytanieDa(ref dad2, lIdPaczki);
				dad2.SelectCommand.Connection = cnn;
				System.Data.DataSet ds2 = new System.Data.DataSet();
				dad2.Fill(ds2);
				foreach (System.Data.DataRow rw in ds2.Tables[0].Rows)
				{
					// nazwa banku
					sLinia += _str + System.Convert.ToString(rw["BankKontrahent"]) + _str + "|";
					// nazwisko
					sLinia += _str + System.Convert.ToString(rw["Kontrahent1"]) + "???";
					sLinia += System.Convert.ToString(rw["Kontrahent3"]) + "???";
					sLinia += System.Convert.ToString(rw["Kontrahent4"]) + _str + "|";
					// bank
					sLinia += _str + Convert.ToString(rw["KontoKontrahent"]).Replace(" ", "") + _str + "|";
					// kwota
					sLinia += System.Convert.ToDouble(rw["Kwota"]).ToString("########0.00").Replace(",", ".") + "|";
					// Rachunek firmy
					sLinia += _str + BankOperator.MySubstring(Convert.ToString(rw["BankFirma"]).Replace(" ", ""), 2, 8) + _str + "|";               // format mBank 8 cyfrowy
					sLinia += _str + Convert.ToString(rw["KontoFirma"]).Replace(" ", "") + _str + "|";
					// opis przelewu
					sLinia += _str + System.Convert.ToString(rw["Szczegol1"]) + "???";
					sLinia += System.Convert.ToString(rw["Szczegol2"]) + "???";
					sLinia += System.Convert.ToString(rw["Szczegol3"]) + "???";
					// The "xxx" Id "xxx" marker is appended under the same condition as in the
					// other exporters.
					if (System.Convert.ToString(rw["xxx"]) == "0")
						sLinia += System.Convert.ToString(rw["Szczegol4"]) + "xxx" + System.Convert.ToString(rw["Id"]) + "xxx" + _str + "|";
					else
						sLinia += System.Convert.ToString(rw["Szczegol4"]) + _str + "|";
					// termin 
					sLinia += _str + Convert.ToDateTime(rw["Termin"]).ToString("yyyy-MM-dd") + _str + "|";
					// waluta,
					sLinia += _str + System.Convert.ToString(rw["Waluta"]) + _str + " \r\n";
				}

				// skracam o ostatni enter
				if (sLinia.Length >= 2) sLinia = sLinia.Substring(0, sLinia.Length - 2);

				ds2.Dispose(); dad2.Dispose();

				return new string[] { sLinia };
			}
		}

		internal partial class MiniBank
		{
			/// <summary>
			/// This prefix is used in DajDanePlikuWAL to cut the generated path.
			/// MiniBank.ZnajdzPlik builds its own prefix from the same literal text.
			/// </summary>
			private const string sFileName = "MiniBank";
			/// <summary>
			/// Extension passed to FindFirstFreeFile for PLN exports. sFileExtWAL is used for every
			/// other currency.
			/// </summary>
			private const string sFileExtPLN = "pli";
			private const string sFileExtWAL = "pla";
			private string sKatalog = "";
			private string sWaluta = "";
			private long lIdPaczki = 0;
			/// <summary>
			/// Path of the statement file to import. Only the single-argument constructor sets it.
			/// </summary>
			private string sPlik = "";

			#region Wczytywanie wyciągów
			/// <summary>
			/// Used for importing statements. The directory, currency and batch fields keep their
			/// defaults.
			/// </summary>
			public MiniBank(string splik)
			{
				sPlik = splik;
			}
			/// <summary>
			/// Reads the statement file, fills #sm with one row per :86: paragraph, reports counts
			/// through del and runs the conversion procedure. It returns 0 on success, 1 if any
			/// exception occurs and 2 if the file path does not exist. del is called with a message
			/// and a code, 2 for information and 1 for an error.
			/// </summary>
			public int PobierzDaneWyciagu(Delegate del, int iStatus, int idSystemu)
			{
				#region opis zmiennej
				//0 - poprawny
				//1 - błąd podczas wczytywania pliku
				//2 - nie znaleziono pliku
				#endregion

				int iResult = 0;
				int iPLN = 0;
				int iWAL = 0;


				if (!FileOperator.CzySciezkaIstnieje(sPlik))
					return 2;

				// The temporary table #sm belongs to this connection's session. Its creation, the
				// inserts, the procedure call and the drop therefore all go through this one
				// connection and the single cmd object.
				System.Data.SqlClient.SqlConnection cnn = new System.Data.SqlClient.SqlConnection(WelvaNex.CurrCnnStr);
				// Gets the SQL script that creates #sm. It is executed at 386 with a 6000-second
				// timeout.
				string stmp = BankOperator.HashSMCreate();


				System.Data.SqlClient.SqlCommand cmd = null;

				try
				{
					cnn.Open();

					#region Mapowanie rachunków
					// Loads the active account mappings once, so each paragraph can translate the
					// account text from the statement into a stored account number.
					System.Data.SqlClient.SqlDataAdapter dadKonta =
					new System.Data.SqlClient.SqlDataAdapter(
						@"select * from tbl_MapowanieKont where akt = 1", cnn);
					System.Data.DataSet dKonta = new System.Data.DataSet();
					dadKonta.Fill(dKonta, "Konta");
					#endregion

					#region SQL utworzenie

					#region utworzenie tabeli temp


					cmd = new System.Data.SqlClient.SqlCommand(stmp, cnn);
					cmd.CommandTimeout = 6000;
					cmd.ExecuteNonQuery();
					#endregion

					#endregion

					int iserial = 0;

					System.IO.TextReader reader = new System.IO.StreamReader(this.sPlik, System.Text.Encoding.Default);

					string sLine = "";
					string sCurrency = "PLN";
					string sNrWyciagu = "";
					string sKontoFirmy = "";
					string sKontoKontrahenta = "";
					string sKwota = "";
					string sData = "";
					string sTytul = "";
					string sTmpTytul = "";
					string sKontrahent = "";
					string sTmpKontrahent = "";
					string sFullLine = "";

					// The whole file is joined into one string, with "\n" placed before every
					// line.
					while ((sLine = reader.ReadLine()) != null)
					{
						sFullLine = sFullLine + "\n" + sLine;
					}

					if (sFullLine.Length > 2)
					{
						sFullLine = BankOperator.MySubstring(sFullLine, 1);
						sFullLine = sFullLine.Replace("\u0001", "");
						sFullLine = sFullLine.Replace("\r", "");
					}

					string[] aData = sFullLine.Split("\n".ToCharArray());
					// The loop starts at index 1, so the first line, aData[0], is never examined.
					for (int iLineSerial = 1; iLineSerial < aData.Length; iLineSerial++)
					{
						// Short lines are padded with spaces so the 4- and 5-character tag
						// comparisons below always have characters to read.
						if (aData[iLineSerial].Length < 5)
							aData[iLineSerial] += "     ";

						// Numer rachunku w rozliczeniach PLN
						if (BankOperator.MySubstring(aData[iLineSerial], 0, 4) == ":25:")
						{
							sKontoFirmy = aData[iLineSerial].Replace(":25:", "");
							sKontoFirmy = sKontoFirmy.Replace("/", "");
						}

						// Numer wyciągu 
						if (BankOperator.MySubstring(aData[iLineSerial], 0, 5) == ":28C:")
						{
							// Keeps the first two "/"-separated parts of the :28C: value when it
							// has exactly three parts. For example, 5/1/x gives 5/1, and any other
							// form is kept whole.
							string[] _tmp = aData[iLineSerial].Replace(":28C:", "").Split("/".ToCharArray());
							if (_tmp.Length == 3)
								sNrWyciagu = _tmp[0].Replace(":28C:", "") + "/" + _tmp[1];
							else
								sNrWyciagu = aData[iLineSerial].Replace(":28C:", "");
						}

						// daty i waluta 
						if (BankOperator.MySubstring(aData[iLineSerial], 0, 5) == ":60F:")
						{
							// Reads a :60F: line such as :60F:C230115PLN1000,00 by position.
							// Characters 6-11 give the date 2023-01-15, with "20" prefixed to the
							// year, and characters 12-14 give the currency PLN. The currency
							// applies to every later paragraph until the next :60F: line.
							sData = "20" + BankOperator.MySubstring(aData[iLineSerial], 6, 2) + "-" + BankOperator.MySubstring(aData[iLineSerial], 8, 2) + "-" + BankOperator.MySubstring(aData[iLineSerial], 10, 2);
							sCurrency = BankOperator.MySubstring(aData[iLineSerial], 12, 3);
						}

						if (BankOperator.MySubstring(aData[iLineSerial], 0, 4) == ":61:")
						{
							// Skips the 4-character tag and the 6-character date. A C at the next
							// position marks a credit, and anything else makes the amount
							// negative.
							string sLineTmp = BankOperator.MySubstring(aData[iLineSerial], 10);
							string sKwotaKolor = "";
							if (BankOperator.MySubstring(sLineTmp, 0, 1) == "C")
								sKwotaKolor = "1";
							else
								sKwotaKolor = "0";

							// Drops two characters and takes the amount up to two digits after the
							// comma. For example, the credit CN00000123,45NTRF yields 00000123,45,
							// which becomes 123.45.
							sLineTmp = BankOperator.MySubstring(sLineTmp, 2);
							sKwota = BankOperator.MySubstring(sLineTmp, 0, sLineTmp.IndexOf(",") + 3).Replace(",", ".");
							if (sKwotaKolor == "0") 
								sKwota = "-" + sKwota;

							sKwota = sKwota.TrimStart("0".ToCharArray());

							// Moves on to the next line that starts with ":", so the :86: check
							// below runs on it within the same loop pass.
							iLineSerial++;
							// omijamy liniki dopóki nie zaczynają się nowym nagłówkiem
							while (BankOperator.MySubstring(aData[iLineSerial], 0, 1) != ":")
								iLineSerial++;
						}

						// wczytuję jeden paragraf przelewu
						if (BankOperator.MySubstring(aData[iLineSerial], 0, 4) == ":86:")
						{

							// The paragraph text after :86: is joined with every following line up
							// to the next tag, or to the end of the file.
							string sParagraf = BankOperator.MySubstring(aData[iLineSerial], 4);

							iLineSerial++;
							// sklejam wszystkie linki azd do ukonu paragrafu
							while (iLineSerial < aData.Length &&
								BankOperator.MySubstring(aData[iLineSerial], 0, 1) != ":")
							{
								sParagraf += aData[iLineSerial];
								iLineSerial++;
							}

							#region Encoding

							// Quotes are removed, and each listed character is replaced with the
							// Polish letter shown next to it.
							sParagraf = sParagraf.Replace("'", "");
							sParagraf = sParagraf.Replace("\"", "");
							sParagraf = sParagraf.Replace("ŕ", "Ó");
							sParagraf = sParagraf.Replace("¡", "Ą");
							sParagraf = sParagraf.Replace("¤", "Ą");
							sParagraf = sParagraf.Replace("¦", "Ś");
							sParagraf = sParagraf.Replace("¨", "Ę");
							sParagraf = sParagraf.Replace("©", "ę");
							sParagraf = sParagraf.Replace("ť", "Ł");
							sParagraf = sParagraf.Replace("\u0088", "ł");
							sParagraf = sParagraf.Replace("\u0098", "ś");

							char[] znaki = sParagraf.ToCharArray();

							#endregion

							// The while loop stopped on the next tag line, and the for loop's
							// increment would skip that line if the index were not stepped back.
							iLineSerial--;			// dekrementuję indeks, ponieważ na ostatniej pasującej
							// linii nie został zrobiony increment w czasie czytania

							#region IdRozliczenia

							sTmpTytul = sParagraf;
							sTmpKontrahent = sParagraf;
							sKontoKontrahenta = "";

							int index = 0;

							// The title candidates are checked in a fixed order: TYT.:, TYTUŁEM.:,
							// ^20 and >20. Each one found overrides the previous result, so the
							// >20 subfields win when both styles are present.
							index = sParagraf.ToUpper().IndexOf("TYT.:");
							if (index > -1)
								sTmpTytul = BankOperator.MySubstring(sParagraf, index);

							index = sParagraf.ToUpper().IndexOf("TYTUŁEM.:");
							if (index > -1)
								sTmpTytul = BankOperator.MySubstring(sParagraf, index);

							// Tytuł Dłuższy
							index = sParagraf.ToUpper().IndexOf("^20");
							if (index > -1)
							{
								// The title is the text between ^20 and ^32, or everything after
								// ^20 if ^32 does not follow it, with the ^2x markers removed. For
								// example, ^20ABC^21DEF^32NAME gives ABCDEF.
								int iPocz = sParagraf.ToUpper().IndexOf("^20");
								int iKon = sParagraf.ToUpper().IndexOf("^32");
								if (iKon > iPocz)
								{
									sTmpTytul = BankOperator.MySubstring(sParagraf, iPocz + 3, (iKon - iPocz) - 3);
								}
								else
								{
									sTmpTytul = BankOperator.MySubstring(sParagraf, iPocz + 3);
								}
								sTmpTytul = sTmpTytul.Replace("^20", "");
								sTmpTytul = sTmpTytul.Replace("^21", "");
								sTmpTytul = sTmpTytul.Replace("^22", "");
								sTmpTytul = sTmpTytul.Replace("^23", "");
								sTmpTytul = sTmpTytul.Replace("^24", "");
								sTmpTytul = sTmpTytul.Replace("^25", "");
								sTmpTytul = sTmpTytul.Replace("^", "");
							}
							index = sParagraf.ToUpper().IndexOf(">20");
							if (index > -1)
							{
								int iPocz = sParagraf.ToUpper().IndexOf(">20");
								int iKon = sParagraf.ToUpper().IndexOf(">32");
								if (iKon > iPocz)
								{
									sTmpTytul = BankOperator.MySubstring(sParagraf, iPocz + 3, (iKon - iPocz) - 3);
								}
								else
								{
									sTmpTytul = BankOperator.MySubstring(sParagraf, iPocz + 3);
								}
								sTmpTytul = sTmpTytul.Replace(">20", "");
								sTmpTytul = sTmpTytul.Replace(">21", "");
								sTmpTytul = sTmpTytul.Replace(">22", "");
								sTmpTytul = sTmpTytul.Replace(">23", "");
								sTmpTytul = sTmpTytul.Replace(">24", "");
								sTmpTytul = sTmpTytul.Replace(">25", "");
								sTmpTytul = sTmpTytul.Replace(">", "");
							}
							// The title is trimmed, and one pass collapses each pair of spaces
							// into one.
							sTytul = sTmpTytul.Trim();
							sTytul = sTytul.Replace("  ", " ");		// podwójne spacje usuwam

							#endregion

							#region Kontrahent - od :32:					

							// The counterparty is found the same way, with OD:, DLA:, ^32 and >32
							// each overriding the one before. The ^32 and >32 forms take
							// everything after the marker, with the listed subfield markers
							// removed.
							sTmpKontrahent = "";
							index = sParagraf.ToUpper().IndexOf("OD:");
							if (index > -1)
								sTmpKontrahent = BankOperator.MySubstring(sParagraf, index);

							index = sParagraf.ToUpper().IndexOf("DLA:");
							if (index > -1)
								sTmpKontrahent = BankOperator.MySubstring(sParagraf, index);

							index = sParagraf.ToUpper().IndexOf("^32");
							if (index > -1)
							{
								sTmpKontrahent = BankOperator.MySubstring(sParagraf, index + 3);
								sTmpKontrahent = sTmpKontrahent.Replace("^33", "");
								sTmpKontrahent = sTmpKontrahent.Replace("^34", "");
								sTmpKontrahent = sTmpKontrahent.Replace("^35", "");
								sTmpKontrahent = sTmpKontrahent.Replace("^36", "");
								sTmpKontrahent = sTmpKontrahent.Replace("^62", "");
								sTmpKontrahent = sTmpKontrahent.Replace("^", "");
							}
							index = sParagraf.ToUpper().IndexOf(">32");
							if (index > -1)
							{
								sTmpKontrahent = BankOperator.MySubstring(sParagraf, index + 3);
								sTmpKontrahent = sTmpKontrahent.Replace(">33", "");
								sTmpKontrahent = sTmpKontrahent.Replace(">34", "");
								sTmpKontrahent = sTmpKontrahent.Replace(">35", "");
								sTmpKontrahent = sTmpKontrahent.Replace(">36", "");
								sTmpKontrahent = sTmpKontrahent.Replace(">62", "");
								sTmpKontrahent = sTmpKontrahent.Replace(">", "");
							}
							sKontrahent = sTmpKontrahent.Trim();
							sKontrahent = sKontrahent.Replace("  ", " ");      // podwójne spacje usuwam

							// Swaps the statement account for the mapped Konto value of the first
							// row whose OdpowiednikTekstowy matches. If nothing matches, the text
							// stays as it is.
							DataRow[] rows = dKonta.Tables["Konta"].
								Select("OdpowiednikTekstowy = '" + sKontoFirmy + "'");

							if (rows.Length > 0)
								sKontoFirmy = Convert.ToString(rows[0]["Konto"]);

							rows = null;

							#endregion

							#region xxx

							iserial = 0;

							// ID DOKUMENTU 
							index = sTytul.ToLower().IndexOf("xxx");
							if (index > 0)
							{
								int p = index + 3;
								int p2 = sTytul.ToLower().IndexOf("xxx", p);
								if (p2 > -1)
								{
									string sIndyfikator = BankOperator.MySubstring(sTytul, p, p2 - p);
									try
									{
										iserial = Convert.ToInt32(sIndyfikator.Replace(" ", ""));
									}
									catch
									{
										iserial = 0;
									}
								}
								// obcinam 
								sTytul = BankOperator.MySubstring(sTytul, 0, p - 3);
							}

							#endregion

							// koopiuj do tmp
							stmp = "insert into #sm (IdSystemu, Kwota,Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy) values (" +
								"@IdSystemu, @Kwota, @Kontrahent, @Szczegol, @Waluta, @KontoKontrahenta, @IdPozycji, @DataWyc, @NrWyc, @KontoFirmy)";

							cmd.CommandText = stmp;
							cmd.Parameters.Clear();
							cmd.Parameters.AddWithValue("@IdSystemu", idSystemu);
							cmd.Parameters.AddWithValue("@Kwota", sKwota);
							cmd.Parameters.AddWithValue("@Kontrahent", BankOperator.MySubstring(sKontrahent, 0, 200));
							cmd.Parameters.AddWithValue("@Szczegol", BankOperator.MySubstring(sTytul, 0, 200));
							cmd.Parameters.AddWithValue("@Waluta", sCurrency);
							cmd.Parameters.AddWithValue("@KontoKontrahenta", sKontoKontrahenta);
							cmd.Parameters.AddWithValue("@IdPozycji", iserial);
							cmd.Parameters.AddWithValue("@DataWyc", sData);
							// An empty statement number is stored as "0".
							cmd.Parameters.AddWithValue("@NrWyc", sNrWyciagu == "" ? "0" : sNrWyciagu);
							cmd.Parameters.AddWithValue("@KontoFirmy", sKontoFirmy);
							cmd.ExecuteNonQuery();

							// Each paragraph is counted as PLN or foreign according to the
							// currency from the most recent :60F: line, with PLN as the starting
							// value.
							if (sCurrency == "PLN")
								iPLN += 1;
							else
								iWAL += 1;
						}
					}

					object[] InvParam = { "W pliku znaleziono " + iPLN.ToString() + " pozycji w PLN", 2 };
					// The delegate is called through reflection with the message text and the code
					// 2.
					del.Method.Invoke(del.Target, InvParam);

					InvParam[0] = "W pliku znaleziono " + iWAL.ToString() + " pozycji w walucie";
					del.Method.Invoke(del.Target, InvParam);

					// *********************************
					// wywołanie procedury importu 
					cmd.Parameters.Clear();
					// The procedure runs on the same session, so it can read #sm. The user id and
					// status are put straight into the command text, and the timeout switches to
					// _iCmd_TimeOut.
					stmp = "exec sp_KONWERTUJ_POZYCJE_WYCIAGOW " + DaneUsera.Id.ToString() + "," + iStatus.ToString();
					cmd.CommandText = stmp;
					cmd.CommandTimeout = _iCmd_TimeOut;
					cmd.ExecuteNonQuery();

					// *********************************
					// kasowanie tabeli tymczasowej 
					stmp = "drop table #sm";
					cmd.CommandText = stmp;
					cmd.ExecuteNonQuery();


					reader.Close();
					dadKonta.Dispose();
					dKonta.Dispose();
				}
				catch (Exception ee)
				{
					// Any error raised while opening, parsing, inserting or running the procedure
					// is reported through the delegate with the code 1, and that code is returned.
					object[] InvParam = { "Wystąpił błąd: " + ee.Message + " wczytywanie pliku zostało przerwane!", 1 };
					del.Method.Invoke(del.Target, InvParam);

					iResult = 1;
				}
				finally
				{
					// cmd is still null if the error happened before 386, for example when opening
					// the connection failed.
					if (cmd != null)
						cmd.Dispose();
					cnn.Close();
					cnn.Dispose();

				}
				return iResult;
			}

			#endregion

			/// <summary>
			/// Used for exports, and keeps the directory, currency and batch id that ZnajdzPlik and
			/// DajDanePlikuPLN need.
			/// </summary>
			public MiniBank(string Katalog, string Waluta, long IdPaczki)
			{
				this.sKatalog = Katalog;
				this.sWaluta = Waluta;
				this.lIdPaczki = IdPaczki;
			}

			/// <summary>
			/// The name is "MiniBank" plus today's date and an underscore. The extension is "pli"
			/// for PLN and "pla" for anything else.
			/// </summary>
			public string ZnajdzPlik(string sWaluta)
			{
				string name = "";
				string name1 = "MiniBank" + DateTime.Now.ToString("yyyy_MM_dd_");
				if( sWaluta == "PLN")
					name = FileOperator.FindFirstFreeFile(sKatalog + "\\" + name1, sFileExtPLN);
				else
					name = FileOperator.FindFirstFreeFile(sKatalog + "\\" + name1, sFileExtWAL);
				return name;
			}

			/// <summary>
			/// Writes one comma-separated line per row, ending in "\r\n", and leaves the final line
			/// break in place. Fields that can hold text are wrapped in double quotes, and double
			/// quotes are removed from the name and title parts.
			/// </summary>
			public string[] DajDanePlikuPLN(ref System.Data.SqlClient.SqlConnection cnn)
			{
				string sLinia = "";
				string _str = "\"";

				// ... tworzenie pliku przelewów w PLN
				System.Data.SqlClient.SqlDataAdapter dad2 = new System.Data.SqlClient.SqlDataAdapter();
				BankOperator.UstawZapytanieDa(ref dad2, lIdPaczki);
				dad2.SelectCommand.Connection = cnn;
				System.Data.DataSet ds2 = new System.Data.DataSet();
				dad2.Fill(ds2);
				foreach (System.Data.DataRow rw in ds2.Tables[0].Rows)
				{
					string bank = System.Convert.ToString(rw["KontoKontrahent"]).Replace(" ", "");
					// kod typu rozliczenia
					sLinia += "110,";
					// termin 
					DateTime tTime = System.Convert.ToDateTime(rw["Termin"]);
					sLinia += tTime.ToString("yyyyMMdd") + @",";
					// kwota
					double nrTabela = Math.Round(Convert.ToDouble(rw["Kwota"]) * 100);
					sLinia += Convert.ToString(nrTabela) + @",";
					// numer rozliczeniowy banku firmy
					sLinia += BankOperator.MySubstring(Convert.ToString(rw["KontoFirma"]).Replace(" ", ""), 2, 8) + @",";
					sLinia += "0,";
					// rachunek firmy
					sLinia += _str + Convert.ToString(rw["KontoFirma"]) + _str + ",";
					// rachunek kontrahenta
					sLinia += _str + bank + _str + ",";
					// nazwa firmy
                    sLinia += _str + System.Convert.ToString(rw["Firma1"]).Replace(_str, "") + "|";
                    sLinia += System.Convert.ToString(rw["BankFirma"]) + "|";
                    sLinia += System.Convert.ToString(rw["Firma4"]).Replace(_str, "") + "|";
                    sLinia += System.Convert.ToString(rw["Firma3"]).Replace(_str, "") + _str + ",";

					// nazwa kontrahenta
					sLinia += _str + System.Convert.ToString(rw["Kontrahent1"]).Replace(_str, "") + "|";
					sLinia += System.Convert.ToString(rw["Kontrahent2"]).Replace(_str, "") + "|";
					sLinia += System.Convert.ToString(rw["Kontrahent3"]).Replace(_str, "") + "|";
					sLinia += System.Convert.ToString(rw["Kontrahent4"]).Replace(_str, "") + _str + ",";
					sLinia += "0,";
					// numer rozliczeniowy banku kontrahenta
					if (bank.Length > 10)
						sLinia += bank.Substring(2, 8) + ",";
					else
						sLinia += bank + ",";

					// tytuł
					sLinia += _str + System.Convert.ToString(rw["Szczegol1"]).Replace(_str, "") + "|";
					sLinia += System.Convert.ToString(rw["Szczegol2"]).Replace(_str, "") + "|";
					sLinia += System.Convert.ToString(rw["Szczegol3"]).Replace(_str, "") + "|";
					// The "xxx" Id "xxx" marker is added to the fourth title line under the same
					// rule as the BGZ files.
					if (System.Convert.ToString(rw["xxx"]) == "0")
						sLinia += System.Convert.ToString(rw["Szczegol4"]).Replace(_str, "") + "xxx" + System.Convert.ToString(rw["Id"]) + "xxx" + _str + ",";                // czwarta linia + xxx + ID
					else

						sLinia += System.Convert.ToString(rw["Szczegol4"]).Replace(_str, "") + _str + ",";

					// These two empty quoted fields keep the field count before the closing "51"
					// code.
					sLinia += _str + _str + ",";
					sLinia += _str + _str + ",";
					// title code type
					sLinia += _str + "51" + _str + "\r\n";


				}

				ds2.Dispose(); dad2.Dispose();

				return new string[] { sLinia };
			}
		}
	}
}
