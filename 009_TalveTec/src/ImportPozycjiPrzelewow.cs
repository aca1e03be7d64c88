/*
 * Imports bank transfer items from caret-separated text files in two configured directories and
 * writes them to tbl_Pozycje. ZaczytajDane turns each line with enough fields into a row of the
 * in-memory Pozycje table, whose schema comes from an embedded resource. It fills in missing
 * company and account data from lookup tables, from the user or from defaults. Validacja then
 * marks the row with status 0 or 32, and Zapis is called after every row to insert whatever is new
 * through a data adapter. The scope flags set in the constructor decide which directories are
 * read, and an optional caller connection is used by Zapis and left open. After each file the user
 * is asked whether to delete it, and a final message box reports the counts.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;

namespace TalveTec
{
    class ImportPozycjiPrzelewow
    {
        /// <summary>
        /// The values are bit flags: TylkoKP is 1, TylkoInne is 2 and Wszystki is 3. ZaczytajDane
        /// tests each bit with &amp;, so Wszystki runs both branches, the KP one first.
        /// </summary>
        public enum E_Zakres
        {
            TylkoKP = 1,
            TylkoInne = 2,
            Wszystki = (TylkoKP + TylkoInne)
        };
        /// <summary>
        /// Stored as an int so it can be masked with the flag values; the parameterless constructor
        /// leaves it at KP only.
        /// </summary>
        private int i_Zakres = (int)E_Zakres.TylkoKP;

        #region Zmienne

        /// <summary>
        /// Both paths are copied from WelvaNex once, by ZaczytajKatalogi, when the instance is
        /// built, so later changes to those settings are not seen by this instance.
        /// </summary>
        private string s_KatalogKP = "";
        private string s_KatalogInne = "";

        /// <summary>
        /// Shared by ZaczytajDane and Zapis: it holds the Pozycje table built from the embedded
        /// schema, plus the Wersja and Firma lookup tables filled for the external branch. Rows
        /// stay here after they are saved.
        /// </summary>
        private DataSet Ds = new DataSet();
        #endregion Zmienne

        /// <summary>
        /// When non-null, this is the caller's connection, and Zapis reuses it without closing it;
        /// when null, Zapis creates and disposes its own connection on every call.
        /// </summary>
        private SqlConnection xCon = null;

        #region Konstruktor
        /// <summary>
        /// Keeps the default KP-only scope and loads the directory paths.
        /// </summary>
        public ImportPozycjiPrzelewow()
        {
            ZaczytajKatalogi();
        }
        public ImportPozycjiPrzelewow(E_Zakres Ez)
        {
            i_Zakres = Convert.ToInt32(Ez);
            ZaczytajKatalogi();
        }

        /// <summary>
        /// The connection object is stored as given; the caller keeps ownership and must keep it
        /// usable for as long as ZaczytajDane runs.
        /// </summary>
        public ImportPozycjiPrzelewow(E_Zakres _Ez, ref SqlConnection _xCon)
        {
            i_Zakres = Convert.ToInt32(_Ez);
            xCon = _xCon;
            ZaczytajKatalogi();
        }

        private void ZaczytajKatalogi()
        {
            //Inne pliki
            s_KatalogInne = WelvaNex.PlikiInne;

            //pliki KP
            s_KatalogKP = WelvaNex.PlikiKP;
        }
        #endregion

        /// <summary>
        /// Returns up to Znakow characters starting at OdZnaku without throwing on short text. A
        /// start at or past the end gives "", and a span that reaches the end returns the tail.
        /// Example: "ABCDEF", 2, 10 gives 12 &gt;= 6, so the result is "CDEF"; "ABCDEF", 2, 3 gives
        /// "CDE". It is used to cut KP fields to their column widths.
        /// </summary>
        private string MySubstring(string Wyraz, int OdZnaku, int Znakow)
        {
            if (Wyraz.Length == 0)
                return "";
            else if (OdZnaku >= Wyraz.Length)
                return "";
            else if ((OdZnaku + Znakow) >= Wyraz.Length)
                return Wyraz.Substring(OdZnaku);
            else
                return Wyraz.Substring(OdZnaku, Znakow);
        }

        /// <summary>
        /// Returns true whenever it reaches the end; bad lines are counted and reported, not
        /// returned. DtKonta must have Konto, Id and Domyslny columns, and DtOperacje must have Id
        /// and Domyslny, as the Select calls below use them. Each parsed line is added to Pozycje
        /// and saved at once by Zapis.
        /// </summary>
        public bool ZaczytajDane(ref DataTable DtKonta, ref DataTable DtOperacje, ref Kursorek2 kr)
        {
            bool brc = false;

            // l_poprawnie counts rows that pass Validacja (status 0) and l_bledne counts rows that
            // fail it (status 32); both kinds are saved. Only lines with the wrong field count go
            // to i_odrzucone.
            int l_poprawnie = 0;
            int l_bledne = 0;
            int i_odrzucone = 0; // liczba odrzuconych pozycji, nie udaje się utworzyć z nich pozycji

            // The Pozycje table that every row below is created from is defined by the
            // "Pozycje.DataSetSchema" string in this assembly's ProceduryTworzace resources.
            System.Resources.ResourceManager man = new System.Resources.ResourceManager("TalveTec.ProceduryTworzace", System.Reflection.Assembly.GetExecutingAssembly());
            System.IO.TextReader tw_S = new System.IO.StringReader(man.GetString("Pozycje.DataSetSchema"));
            Ds.ReadXmlSchema(tw_S);
            tw_S.Close();
            tw_S.Dispose();

            //Integracja KP
            if ((i_Zakres & Convert.ToInt32(E_Zakres.TylkoKP)) > 0)
            {
                // When the KP directory check fails, the branch is skipped with no message and
                // adds nothing to the counts.
                if (FileOperator.CzyKatalogIstnieje(s_KatalogKP))
                {
                    // This branch reads only *.mlt files, while the external branch also takes
                    // .txt.
                    FileInfo[] filekp = FileOperator.GetFilesOfDirectory(s_KatalogKP, "*.mlt", true);
                    foreach (FileInfo k in filekp)
                    {
                        // Encoding.Default is the system ANSI code page, so the files are decoded
                        // in that encoding rather than as UTF-8.
                        System.IO.TextReader trKP = new System.IO.StreamReader(k.FullName, Encoding.Default);
                        string Buform = "";
                        // These two values belong to one file. The account dialog appears at most
                        // once per file, and i_WybraneKonto keeps that answer (0 if cancelled) for
                        // every later unmatched line in the same file.
                        bool b_PytajOKonto = true;
                        int i_WybraneKonto = 0;

                        while ((Buform = trKP.ReadLine()) != null)
                        {
                            //dzielnik KP
                            String[] SdzKP = Buform.Split("^".ToCharArray());
                            // Indexes up to 24 are read, so at least 25 fields are needed. A 26th
                            // field, if present, becomes NIP, and anything beyond it is ignored.
                            // Shorter lines only increase i_odrzucone.
                            if (SdzKP.Length >= 25) //wiersz poprawny
                            {
                                // NewRow gives a detached row with the schema's columns; it joins
                                // the table only at Rows.Add, after all fields and the status are
                                // set.
                                DataRow nr = Ds.Tables["Pozycje"].NewRow();

                                //Wartości oczywiste
                                if (Aktywacja.KluczFirma.Length > 34)
                                {
                                    // The activation key is split across two columns at 34
                                    // characters. For example, a 40-character key puts 34
                                    // characters in Firma1 and 6 in Firma2; a key over 68
                                    // characters puts the whole remainder in Firma2.
                                    nr["Firma1"] = Aktywacja.KluczFirma.Substring(0, 34);
                                    nr["Firma2"] = Aktywacja.KluczFirma.Substring(34);
                                }
                                else
                                {
                                    nr["Firma1"] = Aktywacja.KluczFirma;
                                    nr["Firma2"] = "";
                                }

                                // Field 3 goes to Firma3 and field 2 to Firma4, in that crossed
                                // order; Validacja treats Firma3 as the city and Firma4 as the
                                // street.
                                nr["Firma3"] = MySubstring(SdzKP[3], 0, 34);
                                nr["Firma4"] = MySubstring(SdzKP[2], 0, 34);
                                // Starts at 0 so the steps below can detect "no account yet" by
                                // comparing the string form with "0".
                                nr["IDSystemBankowy"] = 0;
                                //poszukuję ID kont
                                string fSzukaj = SdzKP[5].ToString().Replace("-", "").Replace(" ", "").Trim().Replace("PL", "");
                                // Both sides are normalised by removing dashes, spaces and every
                                // "PL": "PL 12-3456" and "123456" both become "123456". The loop
                                // has no break, so when several accounts match, the last one wins.
                                DataRow[] rra = DtKonta.Select();
                                foreach (DataRow dbz in rra)
                                {
                                    string dSzukaj = dbz["Konto"].ToString().Replace("-", "").Replace(" ", "").Trim().Replace("PL", "");

                                    if (dSzukaj == fSzukaj)
                                    {
                                        nr["IDSystemBankowy"] = dbz["Id"];
                                    }
                                }
                                // brak konta - pytam użytkownika raz na plik
                                if (nr["IDSystemBankowy"].ToString() == "0")
                                {
                                    // For an unmatched account the frm_KontaFirmy dialog opens
                                    // once per file. OK stores IdKonta and any other result leaves
                                    // 0, and b_PytajOKonto is cleared either way, so a cancel is
                                    // not asked again for that file.
                                    if (b_PytajOKonto)
                                    {
                                        frm_KontaFirmy fKonta = new frm_KontaFirmy();
                                        fKonta.ShowDialog();
                                        if (fKonta.DialogResult == System.Windows.Forms.DialogResult.OK) i_WybraneKonto = fKonta.IdKonta;
                                    }
                                    b_PytajOKonto = false;
                                }
                                // Every unmatched line reuses the choice made earlier in this
                                // file, even one made for a different account number.
                                if (nr["IDSystemBankowy"].ToString() == "0")
                                {
                                    nr["IDSystemBankowy"] = i_WybraneKonto;
                                }
                                // brak konta przypisuję domyślnie...
                                if (nr["IDSystemBankowy"].ToString() == "0")
                                {
                                    // Last resort: the first account with Domyslny = 1, whose id
                                    // is stored as a string and converted by the column. With no
                                    // default account the id stays 0 and Validacja rejects the
                                    // row.
                                    nr["IDSystemBankowy"] = DtKonta.Select("Domyslny = 1").Length > 0 ? DtKonta.Select("Domyslny = 1")[0]["id"].ToString() : "0";
                                }

                                // Every row gets the first default operation. When there is none,
                                // IDOperacji is 0 and the row fails validation.
                                rra = DtOperacje.Select("Domyslny = 1");

                                if (rra.Length == 0)
                                {
                                    nr["IDOperacji"] = 0;
                                }
                                else
                                {
                                    nr["IDOperacji"] = rra[0]["Id"];
                                }

                                nr["BankFirma"] = MySubstring(SdzKP[4], 0, 50);
                                nr["KontoFirma"] = MySubstring(SdzKP[5], 0, 50);

                                #region 07.03.2018 MP-7337/PM-5938 [B] Customizacja nazw pól BankFirma, KontoFirma (*.mlt I)
                                // When an account id is known, the bank name and account number
                                // come from tbl_MapowanieKont for that id and replace what fields
                                // 4 and 5 supplied.
                                if (Convert.ToInt32(nr["IDSystemBankowy"]) > 0)
                                {
                                    nr["BankFirma"] = WelvaNex.DajWartosc("select bank from tbl_MapowanieKont where id = " + nr["IDSystemBankowy"].ToString());
                                    nr["KontoFirma"] = WelvaNex.DajWartosc("select konto from tbl_MapowanieKont where id = " + nr["IDSystemBankowy"].ToString());
                                }
                                #endregion 07.03.2018 MP-7337/PM-5938 [E] Customizacja nazw pól BankFirma, KontoFirma (*.mlt I)

                                nr["SWIFTFirma"] = MySubstring(SdzKP[6], 0, 20);
                                //dane o Kontrahencie
                                nr["Kontrahent1"] = MySubstring(SdzKP[7], 0, 34);
                                nr["Kontrahent2"] = MySubstring(SdzKP[8], 0, 34);
                                nr["Kontrahent3"] = MySubstring(SdzKP[9], 0, 34);
                                nr["Kontrahent4"] = MySubstring(SdzKP[10], 0, 34);
                                nr["BankKontrahent"] = MySubstring(SdzKP[11], 0, 50);
                                // After the cut to 50 characters all spaces are removed, so the
                                // stored counterparty account can be shorter than 50.
                                nr["KontoKontrahent"] = MySubstring(SdzKP[12], 0, 50).Trim().Replace(" ", "");
                                nr["SWIFTKontrahent"] = MySubstring(SdzKP[13], 0, 20);
                                try
                                {
                                    // In field 14, empty or "0" gives 0, a number is stored as its
                                    // absolute value (-15 becomes 15), and text that fails to
                                    // parse falls back to 0 in the catch.
                                    if (SdzKP[14] == "" || SdzKP[14] == "0") nr["IDFKKontrahent"] = 0;
                                    else nr["IDFKKontrahent"] = Math.Abs(Convert.ToInt64(SdzKP[14]));
                                }
                                catch
                                {
                                    nr["IDFKKontrahent"] = 0;
                                }

                                nr["Pochodzenie"] = 1;
                                try
                                {
                                    // Field 16 holds the amount in hundredths: "12345" becomes
                                    // 123.45 and "-500" becomes 5.00. Unparsable text gives 0,
                                    // which Validacja rejects as not positive.
                                    nr["kwota"] = Math.Abs(Convert.ToDecimal(SdzKP[16])) / 100;
                                }
                                catch
                                {
                                    nr["kwota"] = 0;
                                }

                                // "pln" in any case, or an empty field, becomes "PLN"; any other
                                // code is stored as written, and Validacja then requires a
                                // counterparty SWIFT.
                                if (SdzKP[17].ToUpper() == "PLN" || SdzKP[17] == "") nr["Waluta"] = "PLN"; else nr["Waluta"] = SdzKP[17];

                                nr["Szczegol1"] = MySubstring(SdzKP[18], 0, 34);
                                nr["Szczegol2"] = MySubstring(SdzKP[19], 0, 34);
                                nr["Szczegol3"] = MySubstring(SdzKP[20], 0, 34); //100 znaków -> 3*34
                                nr["Szczegol4"] = MySubstring(SdzKP[21], 0, 20);
                                // Notes are copied whole, without MySubstring.
                                nr["Notatki"] = SdzKP[22];
                                try
                                {
                                    // Slownik keeps P, U or K only when the counterparty id is
                                    // positive; every other combination becomes "N".
                                    if (Convert.ToInt64(nr["IDFKKontrahent"]) > 0 && (SdzKP[23] == "P" || SdzKP[23] == "U" || SdzKP[23] == "K"))
                                        nr["Slownik"] = SdzKP[23];
                                    else nr["Slownik"] = "N";
                                }
                                catch
                                {
                                    nr["Slownik"] = "N";
                                }
                                DateTime tdt = DateTime.Now;
                                try
                                {
                                    // Only a 10-character value is parsed; any other length is
                                    // replaced by today's date in yyyy-MM-dd form. A 10-character
                                    // value that Convert.ToDateTime rejects under the current
                                    // culture falls back to the current date and time.
                                    if (SdzKP[24].Length != 10)
                                        SdzKP[24] = DateTime.Now.ToString("yyyy-MM-dd");

                                    tdt = Convert.ToDateTime(SdzKP[24]);
                                }
                                catch
                                {
                                    tdt = DateTime.Now;
                                }
                                nr["Termin"] = tdt;

                                // Validacja can also change IDFKKontrahent, Slownik and Szczegol1
                                // on the row before the status is chosen. Failing rows are still
                                // added and saved, with status 32.
                                if (!Validacja(ref nr))
                                {
                                    nr["Status"] = 32;
                                    l_bledne++;
                                }
                                else
                                {
                                    nr["Status"] = 0;
                                    l_poprawnie++;
                                }
                                // CzySp is stored as the text "false" and is sent through a
                                // VarChar parameter.
                                nr["CzySp"] = "false";
                                // The transfer cost depends on the account id, so it is set only
                                // after the account is settled; an id of 0 is passed on as it is.
                                nr["KosztPrzelewu"] = WelvaNex.DomyslnyKosztPrzelewu(Convert.ToInt32(nr["IDSystemBankowy"]));
                                try
                                {
                                    // With exactly 25 fields index 25 does not exist; the
                                    // exception is swallowed and NIP keeps the column's default.
                                    nr["NIP"] = SdzKP[25];
                                }
                                catch { }

                                // The row must be in the table before Zapis runs, because the
                                // adapter inserts only rows in the Added state.
                                Ds.Tables["Pozycje"].Rows.Add(nr); nr = null;

                                // One save per line: DataAdapter.Update inserts the rows still
                                // marked Added and then accepts them as Unchanged, so rows saved
                                // by earlier calls are not sent again.
                                Zapis();
                            }
                            else
                            { i_odrzucone++; }
                        }

                        // The reader is closed before the delete prompt so this process no longer
                        // holds the file open when File.Delete runs.
                        trKP.Close();

                        //usuwanie pliku
                        try
                        {
                            System.Windows.Forms.DialogResult yn;
                            // The user is asked once per file. Any exception from the dialog or
                            // from the delete is swallowed, and the file then stays.
                            yn = System.Windows.Forms.MessageBox.Show("Czy usunąć plik '" + k.FullName + "' po wczytaniu?", "Wczytywanie pliku *.MLT", System.Windows.Forms.MessageBoxButtons.YesNo);

                            if (yn == System.Windows.Forms.DialogResult.Yes)
                            {
                                File.Delete(k.FullName);
                            }
                        }
                        catch
                        { }
                    }
                }
            }

            //Integracja zewnętrzna
            if ((i_Zakres & Convert.ToInt32(E_Zakres.TylkoInne)) > 0)
            {
                if (FileOperator.CzyKatalogIstnieje(s_KatalogInne))
                {
                    SqlDataAdapter doWersja;
                    // Before reading files, tbl_Wersja and Tbl_FirmaKonfig are loaded into the
                    // Wersja and Firma tables, which supply the company name, city and street when
                    // a line leaves them empty. A load error is shown and processing continues.
                    doWersja = new System.Data.SqlClient.SqlDataAdapter(" select * from tbl_Wersja ", WelvaNex.CurrCnnStr);

                    try
                    {
                        // Clearing first stops repeated calls from appending another copy, since
                        // the code below reads only Rows[0].
                        if (Ds.Tables["Wersja"] != null)
                        {
                            Ds.Tables["Wersja"].Rows.Clear();
                        }
                        doWersja.Fill(Ds, "Wersja");
                    }
                    catch (Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message);
                    }
                    finally { doWersja.Dispose(); }

                    SqlDataAdapter doFirma;
                    doFirma = new System.Data.SqlClient.SqlDataAdapter(" select * from Tbl_FirmaKonfig ", WelvaNex.CurrCnnStr);

                    try
                    {
                        if (Ds.Tables["Firma"] != null)
                        {
                            Ds.Tables["Firma"].Rows.Clear();
                        }
                        doFirma.Fill(Ds, "Firma");
                    }
                    catch (Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message);
                    }
                    finally { doFirma.Dispose(); }

                    string[] extensions = new[] { ".mlt", ".txt" };
                    var fileinfo = new DirectoryInfo(s_KatalogInne);
                    // Only the top directory is listed, and extensions are compared in lower case,
                    // so ".TXT" and ".Mlt" match too.
                    FileInfo[] fif = fileinfo.GetFiles().Where(f => extensions.Contains(f.Extension.ToLower())).ToArray();
                    foreach (FileInfo fi in fif)
                    {
                        TextReader tr = new StreamReader(fi.FullName, Encoding.Default);
                        string buf = "";
                        while ((buf = tr.ReadLine()) != null)
                        {
                            String[] Sdz = buf.Split("^".ToCharArray());
                            // This branch needs exactly 25 fields, so a line with a 26th (NIP)
                            // field is rejected here, and NIP is never set.
                            if (Sdz.Length == 25) //wiersz poprawny
                            {
                                // When fields 0 and 1 are both empty, the company name from the
                                // first Wersja row is split at 33 characters; a 40-character name
                                // gives 33 in Firma1 and 7 in Firma2. Otherwise each field is kept
                                // if under 35 characters or cut to 34.
                                DataRow nr = Ds.Tables["Pozycje"].NewRow();
                                //brak oczywiste
                                if (Sdz[0].Length == 0 && Sdz[1].Length == 0)
                                {
                                    //firma
                                    if (Ds.Tables["Wersja"].Rows[0]["Firma"].ToString().Length > 33)
                                    {
                                        nr["Firma1"] = (Ds.Tables["Wersja"].Rows[0]["Firma"].ToString()).Substring(0, 33);
                                    }
                                    else
                                    {
                                        nr["Firma1"] = (Ds.Tables["Wersja"].Rows[0]["Firma"].ToString());
                                    }
                                }
                                else
                                {
                                    if (Sdz[0].Length < 35)
                                        nr["Firma1"] = Sdz[0];
                                    else
                                        nr["Firma1"] = Sdz[0].Substring(0, 34);
                                }
                                // Firma2 uses the same both-empty test, so a line that gives only
                                // field 0 gets an empty Firma2 rather than part of the default
                                // name.
                                if (Sdz[1].Length == 0 && Sdz[0].Length == 0)
                                {
                                    if ((Ds.Tables["Wersja"].Rows[0]["Firma"].ToString()).Length > 33)
                                    {
                                        nr["Firma2"] = Ds.Tables["Wersja"].Rows[0]["Firma"].ToString().Substring(33);
                                    }
                                    else
                                    {
                                        nr["Firma2"] = "";
                                    }
                                }
                                else
                                {
                                    if (Sdz[1].Length < 35)
                                        nr["Firma2"] = Sdz[1];
                                    else
                                        nr["Firma2"] = Sdz[1].Substring(0, 34);
                                }
                                // Empty fields 2 and 3 fall back to Miasto and Ulica from the
                                // first Firma row; those defaults are stored without cutting to
                                // 34.
                                if (Sdz[2].Length == 0)
                                {
                                    nr["Firma3"] = Ds.Tables["Firma"].Rows[0]["Miasto"].ToString();
                                }
                                else
                                {
                                    if (Sdz[2].Length < 35)
                                        nr["Firma3"] = Sdz[2];
                                    else
                                        nr["Firma3"] = Sdz[2].Substring(0, 34);
                                }
                                if (Sdz[3].Length == 0)
                                {
                                    nr["Firma4"] = Ds.Tables["Firma"].Rows[0]["Ulica"].ToString();
                                }
                                else
                                {
                                    if (Sdz[3].Length < 35)
                                        nr["Firma4"] = Sdz[3];
                                    else
                                        nr["Firma4"] = Sdz[3].Substring(0, 34);
                                }

                                //określam id tych systemowych wartosci
                                DataRow[] rr = DtKonta.Select("Konto = '" + Sdz[5].Replace("'", "''") + "'");
                                // Field 5 was matched exactly against Konto, with quotes doubled
                                // for the filter expression and none of the normalisation used in
                                // the KP branch, and no user dialog is shown here.
                                if (rr.Length == 0)
                                {
                                    rr = DtKonta.Select("domyslny = 1");
                                    // The default account is used only when field 5 is empty. In
                                    // that case field 5 is also overwritten with the default
                                    // number, so KontoFirma below receives it. A given but unknown
                                    // account gets id 0 and fails validation.
                                    if (rr.Length != 0 && Sdz[5] == "")
                                    {
                                        Sdz[5] = rr[0]["Konto"].ToString();
                                        nr["IDSystemBankowy"] = rr[0]["Id"];
                                    }
                                    else
                                    {
                                        nr["IDSystemBankowy"] = 0;
                                    }
                                }
                                else
                                {
                                    nr["IDSystemBankowy"] = rr[0]["Id"];
                                }
                                // Same rule as the KP branch: the first default operation, or 0
                                // when none exists.
                                rr = DtOperacje.Select("Domyslny = 1");
                                if (rr.Length == 0)
                                {
                                    nr["IDOperacji"] = 0;
                                }
                                else
                                {
                                    nr["IDOperacji"] = rr[0]["Id"];
                                }

                                // Each field is kept if it is within the column limit, otherwise
                                // cut; for example, a 60-character bank name keeps its first 50
                                // characters.
                                if (Sdz[4].Length < 51) nr["BankFirma"] = Sdz[4]; else nr["BankFirma"] = Sdz[4].Substring(0, 50);
                                if (Sdz[5].Length < 51) nr["KontoFirma"] = Sdz[5]; else nr["KontoFirma"] = Sdz[5].Substring(0, 50);
                                if (Sdz[6].Length < 21) nr["SWIFTFirma"] = Sdz[6]; else nr["SWIFTFirma"] = Sdz[6].Substring(0, 20);
                                //dane o Kontrahencie
                                if (Sdz[7].Length < 35) nr["Kontrahent1"] = Sdz[7]; else nr["Kontrahent1"] = Sdz[7].Substring(0, 34);
                                if (Sdz[8].Length < 35) nr["Kontrahent2"] = Sdz[8]; else nr["Kontrahent2"] = Sdz[8].Substring(0, 34);
                                if (Sdz[9].Length < 35) nr["Kontrahent3"] = Sdz[9]; else nr["Kontrahent3"] = Sdz[9].Substring(0, 34);
                                if (Sdz[10].Length < 35) nr["Kontrahent4"] = Sdz[10]; else nr["Kontrahent4"] = Sdz[10].Substring(0, 34);
                                if (Sdz[11].Length < 51) nr["BankKontrahent"] = Sdz[11]; else nr["BankKontrahent"] = Sdz[11].Substring(0, 50);
                                if (Sdz[12].Length < 51) nr["KontoKontrahent"] = Sdz[12]; else nr["KontoKontrahent"] = Sdz[12].Substring(0, 50);
                                if (Sdz[13].Length < 21) nr["SWIFTKontrahent"] = Sdz[13]; else nr["SWIFTKontrahent"] = Sdz[13].Substring(0, 20);
                                try
                                {
                                    if (Sdz[14] == "" || Sdz[14] == "0") nr["IDFKKontrahent"] = 0;
                                    else nr["IDFKKontrahent"] = Math.Abs(Convert.ToInt64(Sdz[14]));
                                }
                                catch
                                {
                                    nr["IDFKKontrahent"] = 0;
                                }
                                // Pochodzenie is 2 for rows from this branch and 1 for rows from
                                // the KP branch.
                                nr["Pochodzenie"] = 2;
                                try
                                {
                                    // Here the amount goes through double and is rounded to 2
                                    // places: "12345" becomes 123.45 and "101" becomes 1.01. Parse
                                    // failure gives 0.
                                    nr["kwota"] = Math.Round(Math.Abs(Convert.ToDouble(Sdz[16])) / 100, 2);
                                }
                                catch
                                {
                                    nr["kwota"] = 0;
                                }
                                if (Sdz[17].ToUpper() == "PLN" || Sdz[17] == "") nr["Waluta"] = "PLN"; else nr["Waluta"] = Sdz[17];

                                if (Sdz[18].Length < 35) nr["Szczegol1"] = Sdz[18]; else nr["Szczegol1"] = Sdz[18].Substring(0, 34);
                                if (Sdz[19].Length < 35) nr["Szczegol2"] = Sdz[19]; else nr["Szczegol2"] = Sdz[19].Substring(0, 34);
                                if (Sdz[20].Length < 35) nr["Szczegol3"] = Sdz[20]; else nr["Szczegol3"] = Sdz[20].Substring(0, 34);
                                if (Sdz[21].Length < 21) nr["Szczegol4"] = Sdz[21]; else nr["Szczegol4"] = Sdz[21].Substring(0, 20);

                                nr["Notatki"] = Sdz[22];
                                try
                                {
                                    // Same rule as the KP branch: P, U or K survive only with a
                                    // positive counterparty id.
                                    if (Convert.ToInt64(nr["IDFKKontrahent"]) > 0 && (Sdz[23] == "P" || Sdz[23] == "U" || Sdz[23] == "K"))
                                        nr["Slownik"] = Sdz[23];
                                    else nr["Slownik"] = "N";
                                }
                                catch
                                {
                                    nr["Slownik"] = "N";
                                }
                                DateTime tdt = DateTime.Now;
                                try
                                {
                                    // Same date handling as the KP branch: a value that is not 10
                                    // characters becomes today, and a parse failure becomes the
                                    // current time.
                                    if (Sdz[24].Length != 10)
                                        Sdz[24] = DateTime.Now.ToString("yyyy-MM-dd");

                                    tdt = Convert.ToDateTime(Sdz[24]);
                                }
                                catch
                                {
                                    tdt = DateTime.Now;
                                }
                                nr["Termin"] = tdt;

                                if (!Validacja(ref nr))
                                {
                                    nr["Status"] = 32;
                                    l_bledne++;
                                }
                                else
                                {
                                    nr["Status"] = 0;
                                    l_poprawnie++;
                                }
                                // Unlike the KP branch, no tbl_MapowanieKont lookup replaces
                                // BankFirma and KontoFirma here, so the file or default values are
                                // stored.
                                nr["KosztPrzelewu"] = WelvaNex.DomyslnyKosztPrzelewu(Convert.ToInt32(nr["IDSystemBankowy"]));
                                nr["CzySp"] = "false";
                                // Added before Zapis for the same reason as in the KP branch.
                                Ds.Tables["Pozycje"].Rows.Add(nr); nr = null;

                                //Zapis
                                Zapis();
                            }
                            else
                            {
                                i_odrzucone++;
                            }
                        }
                        // Closed before the delete prompt so the file can be removed.
                        tr.Close();
                        //usuwanie pliku
                        try
                        {
                            System.Windows.Forms.DialogResult yn;
                            yn = System.Windows.Forms.MessageBox.Show("Czy usunąć plik '" + fi.FullName + "' po wczytaniu?", "Wczytywanie pliku...", System.Windows.Forms.MessageBoxButtons.YesNo);
                            if (yn == System.Windows.Forms.DialogResult.Yes)
                                File.Delete(fi.FullName);
                        }
                        catch { }
                    }
                }
            }
            // Set unconditionally; failed saves in Zapis and invalid rows do not change it.
            brc = true;
            kr.ZerujKursor(this);

            // The report title shows the PlikiKP setting unless the TylkoInne bit is set, so
            // Wszystki shows PlikiInne. Both values are read from tbl_DaneIntegracji, not taken
            // from the paths used above.
            string cUrl = WelvaNex.DajWartosc("select PlikiKP from tbl_DaneIntegracji");
            if ((i_Zakres & Convert.ToInt32(E_Zakres.TylkoInne)) > 0)
            {
                cUrl = WelvaNex.DajWartosc("select PlikiInne from tbl_DaneIntegracji");
            }

            // The counts cover both branches together; saves that fail in Zapis are not counted
            // separately.
            System.Windows.Forms.MessageBox.Show("Raport importu:\n" +
                "Liczba poprawnie wczytanych pozycji : " + l_poprawnie.ToString() + "\n" +
                "Liczba błędnie wczytanych pozycji : " + l_bledne.ToString() + "\n" +
                "Liczba odrzuconych pozycji : " + i_odrzucone.ToString(),
                " Wczytywanie zleceń... (" + cUrl + ")", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            return brc;
        }

        /// <summary>
        /// Returns false at the first failed check, in this order: company name, city, street,
        /// account id, operation id, positive amount, currency, counterparty name, city, street,
        /// account, and SWIFT for non-PLN. Firma2 and Kontrahent2 are not checked. The changes it
        /// makes to the row happen only when every earlier check has passed.
        /// </summary>
        private bool Validacja(ref DataRow dr)
        {
            //przypadkowe pominięcie nazwy firmy (wszak to przelewRE)
            if (Convert.ToString(dr["Firma1"]) == "")
            {
                return false;
            }

            //przypadkowe pominięcie miasta
            if (Convert.ToString(dr["Firma3"]) == "")
            {
                return false;
            }

            //przypadkowe pominięcie ulicy
            if (Convert.ToString(dr["Firma4"]) == "")
            {
                return false;
            }

            //freudowskie założenie Konta (brak systemowego identyfikatora)
            if (Convert.ToInt32(dr["IDSystemBankowy"]) == 0)
            {
                // Convert.ToInt32 also accepts the string "0" that the KP default-account fallback
                // can store.
                return false;
            }

            //brak operacji
            if (Convert.ToInt32(dr["IDOperacji"]) == 0)
            {
                return false;
            }

            //pompowanie kwoty
            if (Convert.ToDecimal(dr["Kwota"]) <= 0)
            {
                // Catches amounts that failed to parse, since both branches store 0 then.
                return false;
            }

            //pompowanie waluty
            if (Convert.ToString(dr["Waluta"]) == "")
            {
                return false;
            }

            //kłamiemy z nazwą Kontrahenta
            if (Convert.ToString(dr["Kontrahent1"]) == "")
            {
                return false;
            }

            //nazwa miasta
            if (Convert.ToString(dr["Kontrahent3"]) == "")
            {
                return false;
            }

            //nazwa ulicy
            if (Convert.ToString(dr["Kontrahent4"]) == "")
            {
                return false;
            }

            //banana split [brak konta]
            if (Convert.ToString(dr["KontoKontrahent"]) == "")
            {
                return false;
            }

            // jeżeli nie jest słownikowa, to usuwamy jej ID
            if (Convert.ToString(dr["Slownik"]) == "N" && Convert.ToInt64(dr["IDFKKontrahent"]) > 0)
                dr["IDFKKontrahent"] = 0;

            // jeżeli jest słownikowa to musi mieć ID
            if (Convert.ToString(dr["Slownik"]) != "N" && Convert.ToInt64(dr["IDFKKontrahent"]) == 0)
                dr["Slownik"] = "N";

            // jeżeli to przelew zagraniczny, to musi mieć uzupełniony SWIFT
            if (Convert.ToString(dr["Waluta"]) != "PLN" && Convert.ToString(dr["SWIFTKontrahent"]) == "")
                return false;

            // When all four detail lines are empty, Szczegol1 is set to "Brak". This is reached
            // only by rows that pass every check, so rejected rows can still be saved with empty
            // details.
            if (Convert.ToString(dr["Szczegol1"]) == ""
                && Convert.ToString(dr["Szczegol2"]) == ""
                && Convert.ToString(dr["Szczegol3"]) == ""
                && Convert.ToString(dr["Szczegol4"]) == "")
            {
                dr["Szczegol1"] = "Brak";
            }

            // After the two adjustments above, a Slownik other than N always comes with a positive
            // IDFKKontrahent, and N always comes with 0.
            return true;
        }

        /// <summary>
        /// Opens a connection if needed, builds the insert command and runs adapter Update on
        /// Pozycje. It returns true only when that completes; any exception is shown in a message
        /// box and false is returned.
        /// </summary>
        private bool Zapis()
        {
            bool brc = false;

            //Jeżeli dostarczono nam komplet połączenie będzie obsłużone na zewnątrz
            SqlConnection cn = null;
            // Connection ownership decides cleanup: an own connection is closed and disposed here,
            // while xCon is reused and left open.
            if (xCon == null)
            {
                cn = new System.Data.SqlClient.SqlConnection(WelvaNex.CurrCnnStr);
            }
            else
            {
                cn = xCon;
            }
            SqlDataAdapter doDane = null;
            SqlCommand InsertCommand = null;
            try
            {
                // A closed xCon is opened here and stays open afterwards, because only an own
                // connection is closed.
                if (cn.State == ConnectionState.Closed) cn.Open();
                // The empty select text is enough because the adapter is used only for inserts.
                doDane = new System.Data.SqlClient.SqlDataAdapter("", cn);
                InsertCommand = new SqlCommand();

                // Utworzyl takes DaneUsera.Id, DataUtworzenia is getdate() and IDTransakcji is
                // always 0. The stored Status is the row status plus fn_ZatwierdzeniePrzelewu for
                // this user and account, so an invalid row stores 32 plus that result. Null
                // SWIFTFirma, IDFKKontrahent and Notatki become '' or 0 through isnull.
                InsertCommand.CommandText = "INSERT INTO tbl_Pozycje (Firma1,Firma2,Firma3,Firma4, " +
                    "BankFirma,KontoFirma,SWIFTFirma,IDSystemBankowy,Kontrahent1,Kontrahent2,Kontrahent3,Kontrahent4," +
                    "BankKontrahent,KontoKontrahent,SWIFTKontrahent,IDFKKontrahent,Pochodzenie,IDTransakcji,IdOperacji," +
                    "kwota,waluta,Szczegol1,Szczegol2,Szczegol3,Szczegol4,Utworzyl,DataUtworzenia,Status,Notatki,Slownik,Termin,KosztPrzelewu,CzySP,NIP) VALUES " +
                    "(@Firma1,@Firma2,@Firma3,@Firma4, " +
                    "@BankFirma,@KontoFirma,isnull(@SWIFTFirma,''),@IDSystemBankowy,@Kontrahent1,@Kontrahent2,@Kontrahent3,@Kontrahent4," +
                    "@BankKontrahent,@KontoKontrahent,@SWIFTKontrahent,isnull(@IDFKKontrahent,0),@Pochodzenie,0,@IdOperacji," +
                    "@kwota,@waluta,@Szczegol1,@Szczegol2,@Szczegol3,@Szczegol4," +
                    DaneUsera.Id.ToString() + ",getdate(),@Status + dbo.fn_ZatwierdzeniePrzelewu(" + DaneUsera.Id.ToString() + ",@IDSystemBankowy),isnull(@Notatki,''),@Slownik,@Termin,@KosztPrzelewu,@CzySP,@NIP)";
                // Each parameter names its source column, so Update fills it from the current
                // row's value for every inserted row.
                InsertCommand.Parameters.Add(new SqlParameter("@Firma1", SqlDbType.VarChar, 100, "Firma1"));
                InsertCommand.Parameters.Add(new SqlParameter("@Firma2", SqlDbType.VarChar, 100, "Firma2"));
                InsertCommand.Parameters.Add(new SqlParameter("@Firma3", SqlDbType.VarChar, 100, "Firma3"));
                InsertCommand.Parameters.Add(new SqlParameter("@Firma4", SqlDbType.VarChar, 100, "Firma4"));
                InsertCommand.Parameters.Add(new SqlParameter("@BankFirma", SqlDbType.VarChar, 50, "BankFirma"));
                InsertCommand.Parameters.Add(new SqlParameter("@KontoFirma", SqlDbType.VarChar, 50, "KontoFirma"));
                InsertCommand.Parameters.Add(new SqlParameter("@SWIFTFirma", SqlDbType.VarChar, 50, "SWIFTFirma"));
                InsertCommand.Parameters.Add(new SqlParameter("@IDSystemBankowy", SqlDbType.Int, 4, "IDSystemBankowy"));
                InsertCommand.Parameters.Add(new SqlParameter("@Kontrahent1", SqlDbType.VarChar, 100, "Kontrahent1"));
                InsertCommand.Parameters.Add(new SqlParameter("@Kontrahent2", SqlDbType.VarChar, 100, "Kontrahent2"));
                InsertCommand.Parameters.Add(new SqlParameter("@Kontrahent3", SqlDbType.VarChar, 100, "Kontrahent3"));
                InsertCommand.Parameters.Add(new SqlParameter("@Kontrahent4", SqlDbType.VarChar, 100, "Kontrahent4"));
                InsertCommand.Parameters.Add(new SqlParameter("@BankKontrahent", SqlDbType.VarChar, 50, "BankKontrahent"));
                InsertCommand.Parameters.Add(new SqlParameter("@KontoKontrahent", SqlDbType.VarChar, 50, "KontoKontrahent"));
                InsertCommand.Parameters.Add(new SqlParameter("@SWIFTKontrahent", SqlDbType.VarChar, 20, "SWIFTKontrahent"));
                InsertCommand.Parameters.Add(new SqlParameter("@IDFKKontrahent", SqlDbType.Int, 4, "IDFKKontrahent"));
                // Status is sent as BigInt, so the function result is added in SQL after the
                // conversion.
                InsertCommand.Parameters.Add(new SqlParameter("@Status", SqlDbType.BigInt, 16, "Status"));
                InsertCommand.Parameters.Add(new SqlParameter("@IdOperacji", SqlDbType.Int, 4, "IdOperacji"));
                InsertCommand.Parameters.Add(new SqlParameter("@Pochodzenie", SqlDbType.TinyInt, 1, "Pochodzenie"));
                InsertCommand.Parameters.Add(new SqlParameter("@kwota", SqlDbType.Money, 8, "kwota"));
                InsertCommand.Parameters.Add(new SqlParameter("@Waluta", SqlDbType.VarChar, 20, "Waluta"));
                InsertCommand.Parameters.Add(new SqlParameter("@Szczegol1", SqlDbType.VarChar, 100, "Szczegol1"));
                InsertCommand.Parameters.Add(new SqlParameter("@Szczegol2", SqlDbType.VarChar, 100, "Szczegol2"));
                InsertCommand.Parameters.Add(new SqlParameter("@Szczegol3", SqlDbType.VarChar, 100, "Szczegol3"));
                InsertCommand.Parameters.Add(new SqlParameter("@Szczegol4", SqlDbType.VarChar, 100, "Szczegol4"));
                InsertCommand.Parameters.Add(new SqlParameter("@Notatki", SqlDbType.VarChar, 1000, "Notatki"));
                InsertCommand.Parameters.Add(new SqlParameter("@Slownik", SqlDbType.Char, 1, "Slownik"));
                // SmallDateTime has minute precision, so a Termin taken from DateTime.Now loses
                // its seconds on the server.
                InsertCommand.Parameters.Add(new SqlParameter("@Termin", SqlDbType.SmallDateTime, 4, "Termin"));
                InsertCommand.Parameters.Add(new SqlParameter("@KosztPrzelewu", SqlDbType.VarChar, 100, "KosztPrzelewu"));
                InsertCommand.Parameters.Add(new SqlParameter("@CzySP", SqlDbType.VarChar, 100, "CzySP"));
                InsertCommand.Parameters.Add(new SqlParameter("@NIP", SqlDbType.VarChar, 1000, "NIP"));

                InsertCommand.Connection = cn;
                doDane.InsertCommand = InsertCommand;

                // Sends an INSERT for each row still in the Added state, normally only the row
                // added just before this call.
                doDane.Update(Ds, "Pozycje");

                InsertCommand.Dispose();

                // Only a connection created here is closed; the caller's xCon stays open.
                if (xCon == null)
                {
                    cn.Close();
                    cn.Dispose();
                }
                doDane.Dispose();
                brc = true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            finally
            {
                if (InsertCommand != null) InsertCommand.Dispose();
                if (doDane != null) doDane.Dispose();
                // Also runs after success, where repeating Dispose has no further effect; on an
                // exception it is what releases the command, the adapter and an own connection.
                if (xCon == null) cn.Dispose();
            }

            // False only when the try block threw.
            return brc;
        }
    }
}
