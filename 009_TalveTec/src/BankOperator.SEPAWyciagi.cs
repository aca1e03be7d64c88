/*
 * Reads a bank statement text file made of tagged lines such as :25:, :28C:, :60F:, :61:, :86: and
 * :62F:, and loads its positions into the temporary table #sm, then hands them to a stored
 * procedure. PobierzDaneWyciagu joins the file into one string, splits it into lines and walks
 * them once, keeping header values (account, statement number, date, currency) in locals that
 * carry over to every later position. Each :61: line fills the amount, sign and date, and the
 * following :86: block fills the title, counterparty and counterparty account. A position is
 * written when its :86: block ends, when another :61: arrives first, or at the end of the file.
 * PrzygotujWstawieniePozycji binds the parameters for each insert on the shared command, and the
 * caller decides whether to run it.
 */
using System;

namespace TalveTec
{
	internal partial class BankOperator
	{
		internal partial class SEPA
		{
			/// <summary>
			/// Returns 2 when the file path does not exist, 1 when any exception stops the import,
			/// and 0 otherwise. Progress and error messages go to del, invoked by reflection with
			/// an object array of a message text and a code.
			/// </summary>
			public int PobierzDaneWyciagu(Delegate del, int iStatus, E_Kodowanie eKod, int idSystemu)
			{
				// Stays 0 unless the catch block sets it to 1.
				Int32 ret = 0;
				// Count positions by currency: "PLN" goes to pozPLN and anything else to pozWAL. A
				// position is counted even when its insert is skipped because is63 is set or the
				// amount is empty.
				Int32 pozPLN = 0, pozWAL = 0;
				// Position id taken from the title text between two "xxx" markers, and 0 when none
				// is found or the text is not a number.
				Int32 iDo = 0;
				// While true, the pending position is not inserted. It is set by a :64: tag or by
				// an amount that trims to nothing, and cleared when a new :61: line is read.
				Boolean is63 = false;
				// Set once a :60: or :60F: header is seen. After that, :61: lines keep the header
				// date instead of overwriting dt1 with their own value date, except in the last
				// amount fallback.
				Boolean dwyc = false;
				// Holds the highest #sm id at the last :62F:. The next :62F:
				// updates only the #sm rows with an id above it, so each closing balance dates its
				// own block of rows.
				Int32 ostatnieIdSm = 0;
				// When true, continuation lines of a :86: block are joined with the text "<ENTER>"
				// between them.
				Boolean bEnter = false;

				if (!FileOperator.CzySciezkaIstnieje(sPlik)) return 2;
				// #sm is a session temporary table, so the creation, the inserts, the updates, the
				// procedure call and the drop must all run on this one connection.
				System.Data.SqlClient.SqlConnection CurrentCnn = new System.Data.SqlClient.SqlConnection(WelvaNex.CurrCnnStr);
				// The SQL text returned here runs before parsing starts. Every later statement
				// targets #sm, so this text must create that table.
				string str = BankOperator.HashSMCreate();
				System.Data.SqlClient.SqlCommand cmd = null;

				try
				{
					CurrentCnn.Open();
					// Active account mappings are loaded once into memory and looked up by their
					// text form after each :86: block.
					System.Data.SqlClient.SqlDataAdapter sqlda = new System.Data.SqlClient.SqlDataAdapter("select * from tbl_MapowanieKont where akt = 1", CurrentCnn);
					System.Data.DataSet dt = new System.Data.DataSet();
					sqlda.Fill(dt, "Konta");
					// sign(status & 32768) yields 1 when that bit is set and 0 when it is not. If
					// no row matches idSystemu, ExecuteScalar gives null and ToString throws,
					// which ends in the catch with result 1.
					cmd = new System.Data.SqlClient.SqlCommand("select sign(status & 32768) as Enter from tbl_WybraneSystemy where id = " + idSystemu, CurrentCnn);
					object o = cmd.ExecuteScalar();
					bEnter = o.ToString() == "1";
					// The 6000-second timeout set here stays on the command for every insert and
					// update until the procedure call replaces it.
					cmd.CommandText = str; cmd.CommandTimeout = 6000; cmd.ExecuteNonQuery();
					System.IO.TextReader czytaj = new System.IO.StreamReader(sPlik, System.Text.Encoding.Default);
					string line, Waluta = "PLN", dt1 = "", kontoFirmy = "", kwot = "", dodatkowe = "", z28 = "", kontoKontr = "", kontrahent = "", tytul = "";
					Char[] delimiter20 = { '\n' };
					Boolean czyOperacja = false;
					string linia = "";
					// Each line is converted from CP852 when eKod asks for it, then appended after
					// a "\n". The joined text therefore starts with a newline.
					while ((line = czytaj.ReadLine()) != null)
					{
						if (eKod == BankOperator.E_Kodowanie.CP852)
							line = BankOperator.conwertZ852(line);
						linia = linia + "\n" + line;
					}
					if (linia.Length > 2)
					{
						linia = BankOperator.MySubstring(linia, 1);
						linia = linia.Replace("\u0001", "");
						linia = linia.Replace("\r", "");
					}
					String[] L = linia.Split(delimiter20);
					// The loop starts at 1, so the first line of the file is never examined for
					// tags.
					for (int i = 1; i < L.Length; i++)
					{
						// Lines shorter than 5 characters are padded with spaces, so the 4- and
						// 5-character tag prefix tests always see a string at least that long.
						if (L[i].Length < 5) L[i] += "     ";
						if (BankOperator.MySubstring(L[i], 0, 4) == ":25:")
						{
							// Strips the tag, every '/' and every apostrophe: ":25:/AB123'"
							// becomes "AB123".
							kontoFirmy = L[i].Replace(":25:", "");
							kontoFirmy = kontoFirmy.Replace("/", ""); kontoFirmy = kontoFirmy.Replace("'", "");
						}
						if (BankOperator.MySubstring(L[i], 0, 4) == ":28:")
						{
							// The statement number is the part before the first '/', without
							// leading zeros: ":28:00012/001" gives "12". An all-zero number
							// becomes "", which the insert later sends as "0".
							string[] res = L[i].Replace(":28:", "").Split("/".ToCharArray());
							z28 = res[0].TrimStart("0".ToCharArray());
						}
						if (BankOperator.MySubstring(L[i], 0, 5) == ":28C:")
						{
							string[] res = L[i].Replace(":28C:", "").Split("/".ToCharArray());
							z28 = res[0].TrimStart("0".ToCharArray());
						}
						if (BankOperator.MySubstring(L[i], 0, 4) == ":63:")
						{
							// Everything after the tag is kept as additional data for the
							// following positions, until a ^63, ~63, ?63, >63, <63 or +63 marker
							// in a :86: block replaces it.
							dodatkowe = BankOperator.MySubstring(L[i], 4);
						}
						if (BankOperator.MySubstring(L[i], 0, 4) == ":60:")
						{
							dwyc = true;
							// Both branches build the same value. The date is YYMMDD at offset 5,
							// so 240131 becomes "2024-01-31", and the currency is the 3 characters
							// that follow.
							if (BankOperator.MySubstring(L[i], 5, 3) != "201")
							{
								dt1 = "20" + BankOperator.MySubstring(L[i], 5, 2) + "-" + BankOperator.MySubstring(L[i], 7, 2)
									+ "-" + BankOperator.MySubstring(L[i], 9, 2);
							}
							else
							{
								dt1 = "20" + BankOperator.MySubstring(L[i], 5, 2) + "-" + BankOperator.MySubstring(L[i], 7, 2)
									+ "-" + BankOperator.MySubstring(L[i], 9, 2);
							}
							// The currency code is the 3 characters after the YYMMDD date.
							Waluta = BankOperator.MySubstring(L[i], 11, 3);
						}
						if (BankOperator.MySubstring(L[i], 0, 5) == ":60F:")
						{
							dwyc = true;
							// Apostrophes are removed first. A '-' among offsets 5 to 11 means the
							// date is already written as 10 characters from offset 6, such as
							// "2024-01-31", with the currency at offset 16. Otherwise the date is
							// YYMMDD at offset 6: ":60F:C240131PLN1000,00" gives "2024-01-31" and
							// "PLN".
							if (L[i].Replace("'", "").IndexOf("-", 5, 7) > 0)
							{
								dt1 = BankOperator.MySubstring(L[i].Replace("'", ""), 6, 10);
								Waluta = BankOperator.MySubstring(L[i].Replace("'", ""), 16, 3);
							}
							else
							{
								if (BankOperator.MySubstring(L[i].Replace("'", ""), 6, 3) != "201")
								{
									dt1 = "20" + BankOperator.MySubstring(L[i].Replace("'", ""), 6, 2) + "-" + BankOperator.MySubstring(L[i].Replace("'", ""), 8, 2) + "-" + BankOperator.MySubstring(L[i].Replace("'", ""), 10, 2);
								}
								else
								{
									dt1 = "20" + BankOperator.MySubstring(L[i].Replace("'", ""), 6, 2) + "-" + BankOperator.MySubstring(L[i].Replace("'", ""), 8, 2) + "-" + BankOperator.MySubstring(L[i].Replace("'", ""), 10, 2);
								}
								Waluta = BankOperator.MySubstring(L[i].Replace("'", ""), 12, 3);
							}
						}
						if (BankOperator.MySubstring(L[i], 0, 5) == ":62F:")
						{
							// The closing balance date is read as YYMMDD from offset 6, the same
							// way :60F: reads it, and then stamped on the rows written since the
							// last :62F:.
							if (BankOperator.MySubstring(L[i], 6, 3) != "201")
							{
								dt1 = "20" + BankOperator.MySubstring(L[i], 6, 2) + "-" + BankOperator.MySubstring(L[i], 8, 2) + "-" + BankOperator.MySubstring(L[i], 10, 2);
							}
							else
							{
								dt1 = "20" + BankOperator.MySubstring(L[i], 6, 2) + "-" + BankOperator.MySubstring(L[i], 8, 2) + "-" + BankOperator.MySubstring(L[i], 10, 2);
							}
							str = "update #sm set DataWyc = @DataWyc where id > " + ostatnieIdSm.ToString();
							cmd.Parameters.Clear();
							cmd.Parameters.AddWithValue("@DataWyc", dt1);
							cmd.CommandText = str; cmd.ExecuteNonQuery();
							// isnull turns an empty #sm into 0, so the next :62F: still updates
							// every row in the table.
							cmd.CommandText = "select isnull(max(id), 0) from #sm";
							ostatnieIdSm = Convert.ToInt32(cmd.ExecuteScalar());
						}
						if (BankOperator.MySubstring(L[i], 0, 4) == ":64:")
						{
							// The pending position will not be inserted, unless a following :61:
							// line clears the flag first.
							is63 = true;
						}
						// This is a loop, not a branch. Each pass stores the previous position
						// still pending and reads a new :61: line. It then skips to the next line
						// starting with ':', which may be another :61:. If the file ends first, it
						// stops at the last line and leaves the loop.
						while (BankOperator.MySubstring(L[i], 0, 4) == ":61:")
						{
							// A :61: line that arrives while the previous position is still
							// pending writes that position out before its fields are overwritten.
							if (czyOperacja)
							{
								str = PrzygotujWstawieniePozycji(cmd, idSystemu, kwot, kontrahent, tytul, Waluta, kontoKontr, iDo, dt1, z28, kontoFirmy, dodatkowe);
								cmd.CommandText = str;
								if (!is63)
								{
									if (kwot != "")
										cmd.ExecuteNonQuery();
								}
								if (Waluta == "PLN") pozPLN++; else pozWAL++;
							}
							// The value date is YYMMDD at offset 4 of the :61: line. It is used
							// only when no opening balance header has supplied a date.
							if (!dwyc)
							{
								if (BankOperator.MySubstring(L[i], 4, 3) != "201")
								{
									dt1 = "20" + BankOperator.MySubstring(L[i], 4, 2) + "-" + BankOperator.MySubstring(L[i], 6, 2) + "-" + BankOperator.MySubstring(L[i], 8, 2);
								}
								else
								{
									dt1 = "20" + BankOperator.MySubstring(L[i], 4, 2) + "-" + BankOperator.MySubstring(L[i], 6, 2) + "-" + BankOperator.MySubstring(L[i], 8, 2);
								}
							}
							// t holds the two characters at offset 14, and an 'N' in them is
							// replaced by the character at offset 14. The first character of t
							// chooses debit ("1") or credit ("0"). The second chooses whether the
							// amount starts at offset 16 or 15.
							string t = BankOperator.MySubstring(L[i], 14, 2).Replace("N", BankOperator.MySubstring(L[i], 14, 1));
							// The line after :61: becomes the default title, used when no :86:
							// block replaces it.
							kontrahent = ""; kontoKontr = ""; tytul = i + 1 < L.Length ? L[i + 1] : ""; iDo = 0; czyOperacja = true; is63 = false;
							Boolean czytajKwote = false;
							string wstawStatus = "";
							if (BankOperator.MySubstring(t, 0, 1) == "D") wstawStatus = "1"; else wstawStatus = "B";
							if (wstawStatus != "B")
							{
								if (BankOperator.MySubstring(t, 1, 1) == "D")
								{
									// In every branch, the start offset and the length based on
									// the comma position take the text up to two characters past
									// the comma. From ":61:2401310131D1000,00NTRF" the comma is at
									// 19, so the length is 19 - 12 = 7 and offset 15 gives
									// "1000,00".
									kwot = BankOperator.MySubstring(L[i], 16, L[i].IndexOf(",", 16) - 13);
									kwot = kwot.Replace("-", "");
									kwot = kwot.Replace(".", "");
								}
								else
								{
									kwot = BankOperator.MySubstring(L[i], 15, L[i].IndexOf(",", 15) - 12);
									kwot = kwot.Replace("R", "");
									kwot = kwot.Replace("P", "");
									kwot = kwot.Replace("F", "");
									kwot = kwot.Replace("Y", "");
									kwot = kwot.Replace("K", "");
									kwot = kwot.Replace(" ", "");
								}
								czytajKwote = true;
							}
							if (!czytajKwote)
							{
								if (BankOperator.MySubstring(t, 0, 1) == "C") wstawStatus = "0"; else wstawStatus = "B";
								if (wstawStatus != "B")
								{
									if (BankOperator.MySubstring(t, 1, 1) == "C")
									{
										kwot = BankOperator.MySubstring(L[i], 16, L[i].IndexOf(",", 16) - 13);
										kwot = kwot.Replace(".", "");
									}
									else
									{
										kwot = BankOperator.MySubstring(L[i], 15, L[i].IndexOf(",", 15) - 12);
										kwot = kwot.Replace("R", "");
										kwot = kwot.Replace("P", "");
										kwot = kwot.Replace("F", "");
										kwot = kwot.Replace("D", "");
										kwot = kwot.Replace(" ", "");
									}
									czytajKwote = true;
								}
							}
							// This third attempt rebuilds t with an 'N' replaced by the character
							// at offset 15. A leading 'N' followed by 'D' or 'C' at offset 15
							// therefore still sets the sign.
							if (!czytajKwote)
							{
								t = BankOperator.MySubstring(L[i], 14, 2).Replace("N", BankOperator.MySubstring(L[i], 15, 1));
								if (BankOperator.MySubstring(t, 0, 1) == "D") wstawStatus = "1"; else wstawStatus = "B";
								if (wstawStatus != "B")
								{
									if (BankOperator.MySubstring(t, 1, 1) == "D") kwot = BankOperator.MySubstring(L[i], 16, L[i].IndexOf(",", 16) - 13);
									else
									{
										kwot = BankOperator.MySubstring(L[i], 15, L[i].IndexOf(",", 15) - 12);
										kwot = kwot.Replace("R", "");
									}
									czytajKwote = true;
								}
							}
							if (!czytajKwote)
							{
								if (BankOperator.MySubstring(t, 0, 1) == "C") wstawStatus = "0"; else wstawStatus = "B";
								if (wstawStatus != "B")
								{
									if (BankOperator.MySubstring(t, 1, 1) == "C") kwot = BankOperator.MySubstring(L[i], 16, L[i].IndexOf(",", 16) - 13);
									else
									{
										kwot = BankOperator.MySubstring(L[i], 15, L[i].IndexOf(",", 15) - 12);
										kwot = kwot.Replace("R", "");
									}
									czytajKwote = true;
								}
							}
							// This fallback covers a line without the 4-character entry date: the
							// D or C mark sits at offset 10 together with an 'N'. The amount
							// starts at 12 and again ends two characters past the comma.
							if (!czytajKwote)
							{
								wstawStatus = "B";
								string kwota3 = BankOperator.MySubstring(L[i], 10, 2);
								if (kwota3.IndexOf("N") >= 0)
								{
									t = BankOperator.MySubstring(L[i], 10, 2).Replace("N", BankOperator.MySubstring(L[i], 10, 1));
									if (BankOperator.MySubstring(t, 0, 1) == "D") wstawStatus = "1";
									if (BankOperator.MySubstring(t, 0, 1) == "C") wstawStatus = "0";
									if (wstawStatus != "B")
									{
										kwot = BankOperator.MySubstring(L[i], 12, L[i].IndexOf(",", 12) - 9);
										czytajKwote = true;
									}
								}
							}
							// In this fallback the mark is the single character at offset 10, and
							// the amount starts at 11. When removing 'R' leaves nothing, the
							// amount is taken from the rest of the line through KwotaDoZnaku.
							if (!czytajKwote)
							{
								wstawStatus = "B";
								t = BankOperator.MySubstring(L[i], 10, 1);
								if (BankOperator.MySubstring(t, 0, 1) == "D") wstawStatus = "1";
								if (BankOperator.MySubstring(t, 0, 1) == "C") wstawStatus = "0";
								if (wstawStatus != "B")
								{
									kwot = BankOperator.MySubstring(L[i], 11, L[i].IndexOf(",", 12) - 8);
									kwot = kwot.Replace("R", ""); if (kwot == "") { kwot = KwotaDoZnaku(BankOperator.MySubstring(L[i], 11)); }
									kwot = kwot.Replace(" ", "");
									czytajKwote = true;
								}
							}
							// In the last fallback, a '-' at offset 15 means debit and anything
							// else means credit. The date is always re-read from offset 4, even
							// after an opening balance header.
							if (!czytajKwote)
							{
								wstawStatus = "B";
								t = BankOperator.MySubstring(L[i], 14, 2);
								if (BankOperator.MySubstring(t, 1, 1) == "-") wstawStatus = "1"; else wstawStatus = "0";
								if (BankOperator.MySubstring(L[i], 4, 3) != "201")
								{
									dt1 = "20" + BankOperator.MySubstring(L[i], 4, 2) + "-" + BankOperator.MySubstring(L[i], 6, 2) + "-" + BankOperator.MySubstring(L[i], 8, 2);
								}
								else
								{
									dt1 = "20" + BankOperator.MySubstring(L[i], 4, 2) + "-" + BankOperator.MySubstring(L[i], 6, 2) + "-" + BankOperator.MySubstring(L[i], 8, 2);
								}
								if (wstawStatus != "B")
								{
									kwot = BankOperator.MySubstring(L[i], 16, L[i].IndexOf(",", 12) - 13);
									kwot = kwot.Replace(" ", "");
									kwot = kwot.Replace(".", "");
									czytajKwote = true;
								}
							}
							// An amount that still begins with D or C loses that letter and sets
							// the sign from it.
							if (BankOperator.MySubstring(kwot, 0, 1) == "D")
							{
								kwot = BankOperator.MySubstring(kwot, 1); wstawStatus = "1";
							}
							if (BankOperator.MySubstring(kwot, 0, 1) == "C")
							{
								kwot = BankOperator.MySubstring(kwot, 1); wstawStatus = "0";
							}
							kwot = KwotaDoZnaku(kwot);
							// A debit gets a leading '-'. The comma becomes a decimal point, and
							// leading zeros are trimmed, so "0012,50" turns into "12.50". A "-"
							// prefix stops the trim, so "-0012.50" keeps its zeros.
							if (wstawStatus == "1") kwot = "-" + kwot;
							kwot = kwot.Replace(",", ".");
							kwot = kwot.TrimStart("0".ToCharArray());
							// An amount that trims to nothing is stored as "0" and flagged, so
							// this position is not inserted.
							if (kwot == "")
							{
								kwot = "0";
								is63 = true;
							}
							// Moves past the :61: line and any continuation lines, to the next
							// line that starts with ':'.
							i++;
							while (i < L.Length && BankOperator.MySubstring(L[i], 0, 1) != ":") i++;
							// A tag other than :61: or :86: is left for the outer loop.
							if (i >= L.Length || (BankOperator.MySubstring(L[i], 0, 4) != ":61:" && BankOperator.MySubstring(L[i], 0, 4) != ":86:")) { i--; break; }
						}
						if (BankOperator.MySubstring(L[i], 0, 4) == ":86:")
						{
							// The position is written at the end of this block, so it is no longer
							// pending.
							czyOperacja = false;
							if (L[i] == ":86:020") L[i] = "xxxx";
							string sTmp = @BankOperator.MySubstring(L[i], 4);
							i++;
							// Collects the continuation lines up to the next line that starts with
							// ':' once any ":86:" text is removed. The ":86:" text is also
							// stripped from each collected line.
							while (i < L.Length && BankOperator.MySubstring(L[i].Replace(":86:", ""), 0, 1) != ":")
							{
								L[i] = L[i].Replace(":86:", "");
								if (bEnter)
									sTmp = sTmp + "<ENTER>" + L[i];
								else sTmp += L[i];
								i++;
							}
							// Removes apostrophes and double quotes, then swaps each listed single
							// character for the Polish letter shown with it.
							sTmp = sTmp.Replace("'", ""); sTmp = sTmp.Replace("\"", "");
							sTmp = sTmp.Replace("ŕ", "Ó");
							sTmp = sTmp.Replace("¡", "Ą");
							sTmp = sTmp.Replace("¤", "Ą");
							sTmp = sTmp.Replace("¦", "Ś");
							sTmp = sTmp.Replace("¨", "Ę");
							sTmp = sTmp.Replace("©", "ę");
							sTmp = sTmp.Replace("ť", "Ł");
							sTmp = sTmp.Replace("\u0088", "ł");
							sTmp = sTmp.Replace("\u0098", "ś");
							sTmp = sTmp.Replace("ă", "Ń");
							char[] sz = sTmp.ToCharArray();
							// Steps back one line so that the outer loop's i++ lands on the line
							// that stopped the scan.
							i--;
							// The whole block is the default title and counterparty. Each marker
							// search below overwrites them when it matches, so the last matching
							// marker wins. Most searches need the marker after position 0, but
							// ">20", "/BENM/", "/OB/", "NADAWCA" and "ADRESAT" also match at
							// position 0.
							tytul = sTmp;
							kontrahent = sTmp;
							// The title runs from "TYT.:" to "TNR:", or to the end of the block,
							// with the label and semicolons removed.
							Int32 p = sTmp.ToUpper().IndexOf("TYT.:");
							if (p > 0)
							{
								Int32 p1 = sTmp.ToUpper().IndexOf("TNR:");
								if (p1 > p)
								{
									tytul = BankOperator.MySubstring(sTmp, p, p1 - p);
								}
								else
								{
									tytul = BankOperator.MySubstring(sTmp, p);
								}
								tytul = tytul.Replace("TYT.:", ""); tytul = tytul.Replace(";", "").Trim();
							}
							p = sTmp.ToUpper().IndexOf("/REMI/");
							if (p > 0)
							{
								Int32 p1 = sTmp.ToUpper().IndexOf("//", p);
								if (p1 > p)
								{
									tytul = BankOperator.MySubstring(sTmp, p, p1 - p);
								}
								else
								{
									tytul = BankOperator.MySubstring(sTmp, p);
								}
								tytul = tytul.Replace("/REMI/", ""); tytul = tytul.Replace("//", "").Trim();
							}
							p = sTmp.ToUpper().IndexOf("/PY/");
							if (p > 0)
							{
								Int32 p1 = sTmp.ToUpper().IndexOf("/OB/", p);
								if (p1 > p)
								{
									tytul = BankOperator.MySubstring(sTmp, p, p1 - p);
								}
								else
								{
									tytul = BankOperator.MySubstring(sTmp, p);
								}
								tytul = tytul.Replace("/PY/", ""); tytul = tytul.Replace("/OB/", "").Trim();
							}
							// After "TYTUŁEM.:" the rest of the block becomes the title with the
							// label left in place.
							p = sTmp.ToUpper().IndexOf("TYTUŁEM.:"); if (p > 0) tytul = BankOperator.MySubstring(sTmp, p);
							p = sTmp.ToUpper().IndexOf("^63");
							if (p > 0)
							{
								dodatkowe = BankOperator.MySubstring(sTmp, p + 3);
							}
							// The title runs between ^20 and ^32 with the subfield tags ^20 to ^25
							// and any leftover '^' removed. "AB^20Faktura ^2112^32X" gives
							// "Faktura 12".
							p = sTmp.ToUpper().IndexOf("^20");
							if (p > 0)
							{
								Int32 p1 = sTmp.ToUpper().IndexOf("^20");
								Int32 p2 = sTmp.ToUpper().IndexOf("^32");
								if (p2 > p1)
								{
									tytul = BankOperator.MySubstring(sTmp, p1 + 3, p2 - p1 - 3);
								}
								else
								{
									tytul = BankOperator.MySubstring(sTmp, p1 + 3);
								}
								tytul = tytul.Replace("^20", "");
								tytul = tytul.Replace("^21", "");
								tytul = tytul.Replace("^22", "");
								tytul = tytul.Replace("^23", "");
								tytul = tytul.Replace("^24", "");
								tytul = tytul.Replace("^25", "");
								tytul = tytul.Replace("^", "");
							}
							p = sTmp.ToUpper().IndexOf("~63");
							if (p > 0)
							{
								dodatkowe = BankOperator.MySubstring(sTmp, p + 3);
							}
							// The end of the title is the first marker found, trying ~28, then
							// ~29, ~30, ~31 and ~32. Without any of them, it runs to the end of
							// the block.
							p = sTmp.ToUpper().IndexOf("~20");
							if (p > 0)
							{
								int p1 = sTmp.ToUpper().IndexOf("~20");
								int p2 = sTmp.ToUpper().IndexOf("~28");
								if (p2 == -1) p2 = sTmp.ToUpper().IndexOf("~29");
								if (p2 == -1) p2 = sTmp.ToUpper().IndexOf("~30");
								if (p2 == -1) p2 = sTmp.ToUpper().IndexOf("~31");
								if (p2 == -1) p2 = sTmp.ToUpper().IndexOf("~32");
								if (p2 > p1)
								{
									tytul = BankOperator.MySubstring(sTmp, p1 + 3, p2 - p1 - 3);
								}
								else
								{
									tytul = BankOperator.MySubstring(sTmp, p1 + 3);
								}
								tytul = tytul.Replace("~20", "");
								tytul = tytul.Replace("~21", "");
								tytul = tytul.Replace("~22", "");
								tytul = tytul.Replace("~23", "");
								tytul = tytul.Replace("~24", "");
								tytul = tytul.Replace("~25", "");
								tytul = tytul.Replace("~", "");
							}
							p = sTmp.ToUpper().IndexOf("?63");
							if (p > 0)
							{
								dodatkowe = BankOperator.MySubstring(sTmp, p + 3);
							}
							p = sTmp.ToUpper().IndexOf("?26");
							if (p > 0)
							{
								int p1 = sTmp.ToUpper().IndexOf("?26");
								int p2 = sTmp.ToUpper().IndexOf("?29");
								if (p2 > p1)
								{
									tytul = BankOperator.MySubstring(sTmp, p1 + 3, p2 - p1 - 3);
								}
								else
								{
									tytul = BankOperator.MySubstring(sTmp, p1 + 3);
								}
								tytul = tytul.Replace("?26", "");
								tytul = tytul.Replace("?27", "");
								tytul = tytul.Replace("?28", "");
								tytul = tytul.Replace("?29", "");
								tytul = tytul.Replace("?", "");
							}

							p = sTmp.ToUpper().IndexOf(">63");
							if (p > 0)
							{
								dodatkowe = BankOperator.MySubstring(sTmp, p + 3);
							}
							// The title ends at >30. It ends at >31 when >30 is missing or sits at
							// position 0, and otherwise runs to the end.
							p = sTmp.ToUpper().IndexOf(">20");
							if (p > -1)
							{
								int p1 = sTmp.ToUpper().IndexOf(">20");
								int p2 = sTmp.ToUpper().IndexOf(">30");
								if (p2 < 1) p2 = sTmp.ToUpper().IndexOf(">31");
								if (p2 > p1)
								{
									tytul = BankOperator.MySubstring(sTmp, p1 + 3, p2 - p1 - 3);
								}
								else
								{
									tytul = BankOperator.MySubstring(sTmp, p1 + 3);
								}
								tytul = tytul.Replace(">20", "");
								tytul = tytul.Replace(">21", "");
								tytul = tytul.Replace(">22", "");
								tytul = tytul.Replace(">23", "");
								tytul = tytul.Replace(">24", "");
								tytul = tytul.Replace(">25", "");
								tytul = tytul.Replace(">", "");
							}
							p = sTmp.ToUpper().IndexOf("<63");
							if (p > 0)
							{
								dodatkowe = BankOperator.MySubstring(sTmp, p + 3);
							}
							// The title ends at <27, or at <30 when <27 does not come after <20,
							// or else at the end of the block.
							p = sTmp.ToUpper().IndexOf("<20");
							if (p > 0)
							{
								int p1 = sTmp.ToUpper().IndexOf("<20");
								int p2 = sTmp.ToUpper().IndexOf("<27");
								if (p2 > p1)
								{
									tytul = BankOperator.MySubstring(sTmp, p1 + 3, p2 - p1 - 3);
								}
								else
								{
									p2 = sTmp.ToUpper().IndexOf("<30");
									if (p2 > p1)
									{
										tytul = BankOperator.MySubstring(sTmp, p1 + 3, p2 - p1 - 3);
									}
									else
									{
										tytul = BankOperator.MySubstring(sTmp, p1 + 3);
									}
								}
								tytul = tytul.Replace("<20", "");
								tytul = tytul.Replace("<21", "");
								tytul = tytul.Replace("<22", "");
								tytul = tytul.Replace("<23", "");
								tytul = tytul.Replace("<24", "");
								tytul = tytul.Replace("<25", "");
								tytul = tytul.Replace("<26", "");
								tytul = tytul.Replace("<", "");
							}
							p = sTmp.ToUpper().IndexOf("+63");
							if (p > 0)
							{
								dodatkowe = BankOperator.MySubstring(sTmp, p + 3);
							}
							p = sTmp.ToUpper().IndexOf("+20");
							if (p > 0)
							{
								int p1 = sTmp.ToUpper().IndexOf("+20");
								int p2 = sTmp.ToUpper().IndexOf("+30");
								if (p2 == -1) p2 = sTmp.ToUpper().IndexOf("+30");
								if (p2 > p1)
								{
									tytul = BankOperator.MySubstring(sTmp, p1 + 3, p2 - p1 - 3);
								}
								else
								{
									tytul = BankOperator.MySubstring(sTmp, p1 + 3);
								}
								tytul = tytul.Replace("+20", "");
								tytul = tytul.Replace("+21", "");
								tytul = tytul.Replace("+22", "");
								tytul = tytul.Replace("+23", "");
								tytul = tytul.Replace("+24", "");
								tytul = tytul.Replace("+25", "");
								tytul = tytul.Replace("+", "");
							}

							// Replace makes a single pass, so four spaces in a row become two, not
							// one.
							tytul = tytul.Trim(); tytul = tytul.Replace("  ", " ");
							// The counterparty runs from the "OD:" or "DLA:" label up to "TYT.:"
							// when that comes later.
							p = sTmp.ToUpper().IndexOf("OD:"); if (p > 0)
							{
								Int32 p1 = sTmp.ToUpper().IndexOf("TYT.:");
								if (p1 > p)
								{
									kontrahent = BankOperator.MySubstring(sTmp, p, p1 - p);
								}
								else
								{
									kontrahent = BankOperator.MySubstring(sTmp, p);
								}
								kontrahent = kontrahent.Replace("OD:", ""); kontrahent = kontrahent.Replace(";", "").Trim();
							}
							p = sTmp.ToUpper().IndexOf("DLA:"); if (p > 0)
							{
								Int32 p1 = sTmp.ToUpper().IndexOf("TYT.:");
								if (p1 > p)
								{
									kontrahent = BankOperator.MySubstring(sTmp, p, p1 - p);
								}
								else
								{
									kontrahent = BankOperator.MySubstring(sTmp, p);
								}
								kontrahent = kontrahent.Replace("DLA:", ""); kontrahent = kontrahent.Replace(";", "").Trim();
							}
							p = sTmp.ToUpper().IndexOf("/BENM/");
							if (p > -1)
							{
								Int32 p1 = sTmp.ToUpper().IndexOf("//", p);
								if (p1 > p)
								{
									kontrahent = BankOperator.MySubstring(sTmp, p, p1 - p);
								}
								else
								{
									kontrahent = BankOperator.MySubstring(sTmp, p);
								}
								kontrahent = kontrahent.Replace("/BENM/", ""); kontrahent = kontrahent.Replace("/", "").Trim();
							}
							p = sTmp.ToUpper().IndexOf("/OB/");
							if (p > -1)
							{
								Int32 p1 = sTmp.ToUpper().IndexOf("/BO/", p);
								if (p1 > p)
								{
									kontrahent = BankOperator.MySubstring(sTmp, p, p1 - p);
								}
								else
								{
									kontrahent = BankOperator.MySubstring(sTmp, p);
								}
								kontrahent = kontrahent.Replace("/OB/", "");
								kontrahent = kontrahent.Replace("/OB1/", "");
								kontrahent = kontrahent.Replace("/OB2/", "");
								kontrahent = kontrahent.Replace("/OB3/", "");
								kontrahent = kontrahent.Replace("/OB4/", "");

								kontrahent = kontrahent.Replace("/BO/", "").Trim();
							}
							p = sTmp.ToUpper().IndexOf("NADAWCA");
							if (p > -1)
							{
								// The counterparty is read from 38 characters after the marker.
								// These label searches run against ToUpper text with upper-case
								// words.
								p = p + 38;
								// Math.Min keeps the start index within the string, so a block
								// shorter than marker plus 38 does not make IndexOf throw. The
								// Replace calls below are case-sensitive and match only "Nadawca"
								// and "Adresat" as written.
								Int32 p1 = sTmp.ToUpper().IndexOf(" TRE", Math.Min(p, sTmp.Length));
								if (p1 > p)
								{
									kontrahent = BankOperator.MySubstring(sTmp, p, p1 - p);
								}
								else
								{
									kontrahent = BankOperator.MySubstring(sTmp, p);
								}
								kontrahent = kontrahent.Replace("Nadawca", ""); kontrahent = kontrahent.Replace(" Tre", "").Trim();
							}
							p = sTmp.ToUpper().IndexOf("ADRESAT");
							if (p > -1)
							{
								p = p + 38;
								Int32 p1 = sTmp.ToUpper().IndexOf(" TRE", Math.Min(p, sTmp.Length));
								if (p1 > p)
								{
									kontrahent = BankOperator.MySubstring(sTmp, p, p1 - p);
								}
								else
								{
									kontrahent = BankOperator.MySubstring(sTmp, p);
								}
								kontrahent = kontrahent.Replace("Adresat", ""); kontrahent = kontrahent.Replace(" Tre", "").Trim();
							}
							// The counterparty runs from ^32 to ^38, with the subfield tags ^33 to
							// ^36 and ^62 removed.
							p = sTmp.ToUpper().IndexOf("^32");
							if (p > 0)
							{
								kontrahent = BankOperator.MySubstring(sTmp, p + 3);
								p = kontrahent.ToUpper().IndexOf("^38");
								if (p >= 0)
								{
									kontrahent = kontrahent.Substring(0, p);
								}
								kontrahent = kontrahent.Replace("^33", "");
								kontrahent = kontrahent.Replace("^34", "");
								kontrahent = kontrahent.Replace("^35", "");
								kontrahent = kontrahent.Replace("^36", "");
								kontrahent = kontrahent.Replace("^62", ""); kontrahent = kontrahent.Replace("^", "");
							}
							// The counterparty account runs from ~38 to the first of ~60, ~62 or
							// ~63 that exists, and otherwise to the end of the block.
							p = sTmp.ToUpper().IndexOf("~38");
							if (p >= 0)
							{
								int p1 = sTmp.ToUpper().IndexOf("~60");
								if (p1 == -1) p1 = sTmp.ToUpper().IndexOf("~62");
								if (p1 == -1) p1 = sTmp.ToUpper().IndexOf("~63");
								if (p1 > p)
								{
									kontoKontr = BankOperator.MySubstring(sTmp, p + 3, p1 - p - 3);
								}
								else
								{
									kontoKontr = BankOperator.MySubstring(sTmp, p + 3);
								}
							}
							// The counterparty runs from ~32 to the first of ~38, ~37, ~36, ~35 or
							// ~34 that exists.
							p = sTmp.ToUpper().IndexOf("~32");
							if (p > 0)
							{
								int p1 = sTmp.ToUpper().IndexOf("~32");
								int p2= sTmp.ToUpper().IndexOf("~38");
								if (p2==-1) p2 = sTmp.ToUpper().IndexOf("~37");
								if (p2==-1) p2 = sTmp.ToUpper().IndexOf("~36");
								if (p2==-1) p2 = sTmp.ToUpper().IndexOf("~35");
								if (p2==-1) p2 = sTmp.ToUpper().IndexOf("~34");
								if (p2 > p1)
								{
									kontrahent = BankOperator.MySubstring(sTmp, p1 + 3, p2 - p1 - 3);
								}
								else
								{
									kontrahent = BankOperator.MySubstring(sTmp, p1 + 3);
								}
								kontrahent = kontrahent.Replace("~33", "");
								kontrahent = kontrahent.Replace("~34", "");
								kontrahent = kontrahent.Replace("~35", "");
								kontrahent = kontrahent.Replace("~36", "");
								kontrahent = kontrahent.Replace("~62", ""); kontrahent = kontrahent.Replace("~", "");
							}
							// The counterparty runs from ?32 to ?30, with the tags ?32 to ?34 and
							// any remaining '?' removed.
							p = sTmp.ToUpper().IndexOf("?32");
							if (p > 0)
							{
								kontrahent = BankOperator.MySubstring(sTmp, p + 3);
								kontrahent = kontrahent.Replace("?33", "");
								p = kontrahent.ToUpper().IndexOf("?30");
								if (p >= 0)
								{
									kontrahent = kontrahent.Substring(0, p);
								}
								kontrahent = kontrahent.Replace("?32", "");
								kontrahent = kontrahent.Replace("?33", "");
								kontrahent = kontrahent.Replace("?34", ""); kontrahent = kontrahent.Replace("?", "");
							}
							// The counterparty runs from >32 to >34. The account lies between >31
							// and >32. Without >32, the counterparty is instead taken from >34 to
							// the end.
							p = sTmp.ToUpper().IndexOf(">32");
							if (p > 0)
							{
								kontrahent = BankOperator.MySubstring(sTmp, p + 3);
								kontrahent = kontrahent.Replace(">33", "");
								p = kontrahent.ToUpper().IndexOf(">34");
								if (p >= 0)
								{
									kontrahent = kontrahent.Substring(0, p);
								}
								kontrahent = kontrahent.Replace(">34", "");
								kontrahent = kontrahent.Replace(">35", "");
								kontrahent = kontrahent.Replace(">36", "");
								kontrahent = kontrahent.Replace(">62", ""); kontrahent = kontrahent.Replace(">", "");

								p = sTmp.ToUpper().IndexOf(">31");
								if (p >= 0)
								{
									int p1 = sTmp.ToUpper().IndexOf(">32");
									if (p1 > p)
									{
										kontoKontr = BankOperator.MySubstring(sTmp, p + 3, p1 - p - 3);
									}
									else
									{
										kontoKontr = BankOperator.MySubstring(sTmp, p + 3);
									}
								}
							}
							else
							{
								p = sTmp.ToUpper().IndexOf(">34");
								if (p > 0)
								{
									kontrahent = BankOperator.MySubstring(sTmp, p + 3);
									kontrahent = kontrahent.Replace(">34", "");
									kontrahent = kontrahent.Replace(">35", "");
									kontrahent = kontrahent.Replace(">36", "");
									kontrahent = kontrahent.Replace(">62", ""); kontrahent = kontrahent.Replace(">", "");
								}
							}
							// The counterparty account is the text after "/INFO/" up to the next
							// '/'.
							p = sTmp.ToUpper().IndexOf("/INFO/");
							if (p >= 0)
							{
								int p1 = sTmp.ToUpper().IndexOf("/", p + 6);
								if (p1 > p)
								{
									kontoKontr = BankOperator.MySubstring(sTmp, p + 6, p1 - p - 6);
								}
								else
								{
									kontoKontr = BankOperator.MySubstring(sTmp, p + 6);
								}
								kontoKontr = kontoKontr.Replace("/", "");
							}

							// Takes 26 characters starting 8 past the label: the 7 letters plus
							// one separator. This account search runs after the /INFO/ one, so it
							// wins when both match.
							p = sTmp.ToUpper().IndexOf("ADRESAT");
							if (p >= 0)
							{
								kontoKontr = BankOperator.MySubstring(sTmp, p + 8, 26);
							}
							p = sTmp.ToUpper().IndexOf("NABYWCA");
							if (p >= 0)
							{
								kontoKontr = BankOperator.MySubstring(sTmp, p + 8, 26);
							}
							// The counterparty runs from <32 to <38, with the tags <33 to <36 and
							// <62 removed and <60 turned into a space. A later <61 marks the
							// account, and the counterparty is cut one character before it.
							p = sTmp.ToUpper().IndexOf("<32");
							if (p > 0)
							{
								kontrahent = BankOperator.MySubstring(sTmp, p + 3);
								p = kontrahent.ToUpper().IndexOf("<38");
								if (p >= 0)
								{
									kontrahent = kontrahent.Substring(0, p);
								}
								kontrahent = kontrahent.Replace("<33", "");
								kontrahent = kontrahent.Replace("<34", "");
								kontrahent = kontrahent.Replace("<35", "");
								kontrahent = kontrahent.Replace("<36", "");
								kontrahent = kontrahent.Replace("<62", "");
								kontrahent = kontrahent.Replace("<60", " ");
								kontrahent = kontrahent.Replace("<38", " ");
								p = kontrahent.IndexOf("<61");
								if (p > 0)
								{
									Int32 i63 = 0;
									i63 = kontrahent.IndexOf("<63");
									if (i63 == -1)
									{
										i63 = 0;
									}
									else
									{
										// The account length is 26 + i63, which works out to
										// exactly the distance up to <63. With <61 at 10 and <63
										// at 42, i63 = 42 - 10 - 29 = 3, so 29 characters are read
										// from offset 13, ending at 41. Without <63 the length
										// stays 26.
										i63 = i63 - p - 29;
									}
									kontoKontr = BankOperator.MySubstring(kontrahent, p + 3, 26 + i63); kontrahent = BankOperator.MySubstring(kontrahent, 0, p - 1);
								}
								else
								{
									p = kontrahent.IndexOf("<63");
									if (p>0)
									{
										kontrahent = BankOperator.MySubstring(kontrahent, 0, p - 1);
									}
									p = sTmp.ToUpper().IndexOf("<38");
									if (p >= 0)
									{
										int p2 = sTmp.ToUpper().IndexOf("<60");
										if (p2 == -1) p2 = sTmp.ToUpper().IndexOf("<63");
										if (p2 > p)
										{
											kontoKontr = BankOperator.MySubstring(sTmp, p + 3, p2 - p - 3);
										}
										else
										{
											kontoKontr = BankOperator.MySubstring(sTmp, p + 3);
										}
									}
								}
								kontrahent = kontrahent.Replace("<", "");
							}
							// Repeats the <61 account rule on the whole block, so it applies even
							// without a <32 marker.
							p = sTmp.IndexOf("<61");
							if (p > 0)
							{
								Int32 i63 = 0;
								i63 = sTmp.IndexOf("<63");
								if (i63 == -1)
								{
									i63 = 0;
								}
								else
								{
									i63 = i63 - p - 29;
								}
								kontoKontr = BankOperator.MySubstring(sTmp, p + 3, 26 + i63);
							}
							// After +30, the rest of the block is the counterparty, with +31 to
							// +34 and any '+' removed.
							p = sTmp.ToUpper().IndexOf("+30");
							if (p == -1) p = sTmp.ToUpper().IndexOf("+30");
							if (p > 0)
							{
								kontrahent = BankOperator.MySubstring(sTmp, p + 3);
								kontrahent = kontrahent.Replace("+31", "");
								kontrahent = kontrahent.Replace("+32", "");
								kontrahent = kontrahent.Replace("+33", "");
								kontrahent = kontrahent.Replace("+34", ""); kontrahent = kontrahent.Replace("+", "");
							}
							kontrahent = kontrahent.Trim(); kontrahent = kontrahent.Replace("  ", " ");
							// Maps the statement account text to a company account through
							// tbl_MapowanieKont. With no match, the text from :25: is kept. A
							// quote in kontoFirmy would break this filter expression.
							System.Data.DataRow[] rs = dt.Tables["Konta"].Select("OdpowiednikTekstowy = '" + kontoFirmy + "'");
							if (rs.Length > 0)
							{
								kontoFirmy = Convert.ToString(rs[0]["Konto"]);
							}
							rs = null;
							iDo = 0;
							// A number between two "xxx" markers becomes the position id, with
							// spaces removed. "Zapłata xxx 12 34xxx" gives iDo 1234 and the title
							// "Zapłata ". The title is cut at the first marker even when no
							// closing marker follows. Text that does not parse as a number leaves
							// iDo at 0.
							if (tytul.ToLower().IndexOf("xxx") > 0)
							{
								int p1 = tytul.ToLower().IndexOf("xxx") + 3;
								int p2 = tytul.ToLower().IndexOf("xxx", p1);
								if (p2 >= 0)
								{
									string sl = BankOperator.MySubstring(tytul, p1, p2 - p1);
									try
									{
										iDo = Convert.ToInt32(sl.Replace(" ", ""));
									}
									catch { iDo = 0; }
								}
								tytul = BankOperator.MySubstring(tytul, 0, p1-3);
							}
							// Writes the position for this :86: block, unless the is63 flag is set
							// or the amount is empty.
							str = PrzygotujWstawieniePozycji(cmd, idSystemu, kwot, kontrahent, tytul, Waluta, kontoKontr, iDo, dt1, z28, kontoFirmy, dodatkowe);
							cmd.CommandText = str;
							if (!is63)
							{
								if (kwot != "")
									cmd.ExecuteNonQuery();
							}
							if (Waluta == "PLN") pozPLN++; else pozWAL++;
						}
					}
					// A :61: position at the end of the file with no :86: block after it is still
					// pending here and is written now.
					if (czyOperacja)
					{
						str = PrzygotujWstawieniePozycji(cmd, idSystemu, kwot, kontrahent, tytul, Waluta, kontoKontr, iDo, dt1, z28, kontoFirmy, dodatkowe);
						cmd.CommandText = str;
						if (!is63)
						{
							if (kwot != "")
								cmd.ExecuteNonQuery();
						}
						if (Waluta == "PLN") pozPLN++; else pozWAL++;
					}
					// Reports both counts with code 2. The catch block uses code 1 for its error
					// message.
					object[] o1 = { "W pliku znaleziono " + pozPLN.ToString() + " pozycji w PLN", 2 };
					del.Method.Invoke(del.Target, o1);
					o1[0] = "W pliku znaleziono " + pozWAL.ToString() + " pozycji w walucie";
					del.Method.Invoke(del.Target, o1);
					// Runs only after every line has been parsed, with the user id and iStatus
					// inlined into the call text. The timeout switches from 6000 to _iCmd_TimeOut
					// for this call.
					str = "exec sp_KONWERTUJ_POZYCJE_WYCIAGOW " + DaneUsera.Id + "," + iStatus;
					cmd.Parameters.Clear();
					cmd.CommandText = str;
					cmd.CommandTimeout = _iCmd_TimeOut;
					cmd.ExecuteNonQuery();
					str = "drop table #sm";
					cmd.CommandText = str; cmd.ExecuteNonQuery();

					czytaj.Close();
					sqlda.Dispose();
					dt.Dispose();
				}
				catch (Exception e2)
				{
					// An exception at any step skips the stored procedure, so rows already placed
					// in #sm are never converted.
					object[] o1 = { "Wystąpił błąd: " + e2.Message + " wczytywanie pliku zostało przerwane!", 1 };
					del.Method.Invoke(del.Target, o1);
					ret = 1;
				}
				finally
				{
					// Whatever the outcome, the command is disposed and the connection is closed
					// and disposed here.
					if (cmd != null) cmd.Dispose();
					CurrentCnn.Close();
					CurrentCnn.Dispose();
				}

				return ret;
			}

			private static string PrzygotujWstawieniePozycji(System.Data.SqlClient.SqlCommand cmd, int idSystemu, string kwot, string kontrahent, string tytul, string waluta, string kontoKontr, int iDo, string dt1, string z28, string kontoFirmy, string dodatkowe)
			{
				cmd.Parameters.Clear();
				cmd.Parameters.AddWithValue("@IdSystemu", idSystemu);
				cmd.Parameters.AddWithValue("@Kwota", kwot);
				cmd.Parameters.AddWithValue("@Kontrahent", BankOperator.MySubstring(kontrahent, 0, 8000));
				cmd.Parameters.AddWithValue("@Szczegol", BankOperator.MySubstring(tytul, 0, 8000));
				cmd.Parameters.AddWithValue("@Waluta", waluta);
				cmd.Parameters.AddWithValue("@KontoKontrahenta", kontoKontr);
				cmd.Parameters.AddWithValue("@IdPozycji", iDo);
				cmd.Parameters.AddWithValue("@DataWyc", dt1);
				cmd.Parameters.AddWithValue("@NrWyc", z28 == "" ? "0" : z28);
				cmd.Parameters.AddWithValue("@KontoFirmy", kontoFirmy);
				cmd.Parameters.AddWithValue("@Dodatkowe", dodatkowe);
				return "set nocount on set dateformat ymd insert into #sm (IdSystemu, Kwota,Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy,Dodatkowe) values (@IdSystemu,@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta,@IdPozycji,@DataWyc,@NrWyc,@KontoFirmy,@Dodatkowe)";
			}
		}
	}
}
