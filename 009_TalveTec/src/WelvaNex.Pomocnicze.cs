/*
 * Static helpers for the WelvaNex partial class. They keep a registry of open Windows Forms in
 * static fields: ZapiszUchwytOkna fills a field by window kind, and ZamknijOkno closes and clears
 * them in bulk. The file also checks permission bits, strips German letters and disallowed
 * characters from text, detects holidays, and runs SQL lookups through CurrCnnStr. It also finds
 * the company name and installed version of an external database described in tbl_DaneIntegracji.
 * PobierzWersjeFK relies on ZmienNaLiczbe and ZmienNaWersjeLiterkowa being exact inverses of each
 * other. The database and registry helpers catch their own exceptions and return "", [""] or null,
 * so callers must check what they get back.
 */
namespace TalveTec {
    public partial class WelvaNex {
        /// <summary>
        /// Closes each tracked child form and resets its static handle to null, so the next
        /// ZapiszUchwytOkna call for that kind starts from an empty slot. A null handle is skipped,
        /// so a second call in a row closes nothing. ZapiszUchwytOkna also stores
        /// h_PanelSterowania, h_Logowanie, h_Haslo, h_GrupowanieKwot and h_DaneLicencji, but this
        /// method does not touch them and their forms stay open.
        /// </summary>
        public static void ZamknijOkno() {
            if (h_Dolaczanie != null) {
                h_Dolaczanie.Close();
            }
            // The reset comes after Close so that the reference is still there to call Close on.
            // The slot ends as null whether or not a closing handler let the form actually close.
            h_Dolaczanie = null;
            if (h_Aktywacja != null) {
                h_Aktywacja.Close();
            }
            h_Aktywacja = null;
            if (h_AktywacjaKoncowa != null) {
                h_AktywacjaKoncowa.Close();
            }
            h_AktywacjaKoncowa = null;
            if (h_ZmianaLicencji != null) {
                h_ZmianaLicencji.Close();
            }
            h_ZmianaLicencji = null;
            if (h_ZmianaFirmy != null) {
                h_ZmianaFirmy.Close();
            }
            h_ZmianaFirmy = null;
            if (h_SlownikOdsetek != null) {
                h_SlownikOdsetek.Close();
            }
            h_SlownikOdsetek = null;
            if (h_Odlaczanie != null) {
                h_Odlaczanie.Close();
            }
            h_Odlaczanie = null;
            if (h_Alerty != null) {
                h_Alerty.Close();
            }
            h_Alerty = null;
            if (h_Nowa_Firma != null) {
                h_Nowa_Firma.Close();
            }
            h_Nowa_Firma = null;
            if (h_Nowa_FirmaDEMO != null) {
                h_Nowa_FirmaDEMO.Close();
            }
            h_Nowa_FirmaDEMO = null;
            if (h_Ustawienia != null) {
                h_Ustawienia.Close();
            }
            h_Ustawienia = null;
            if (h_ListaDzialan != null) {
                h_ListaDzialan.Close();
            }
            h_ListaDzialan = null;
            if (h_Przypisanie_FK != null) {
                h_Przypisanie_FK.Close();
            }
            h_Przypisanie_FK = null;
            if (h_Przypisanie_BTR != null) {
                h_Przypisanie_BTR.Close();
            }
            h_Przypisanie_BTR = null;
            if (h_UzgadnianieKont != null) {
                h_UzgadnianieKont.Close();
            }
            h_UzgadnianieKont = null;
            if (h_Kontrahenci != null) {
                h_Kontrahenci.Close();
            }
            h_Kontrahenci = null;
            if (h_Pracownicy != null) {
                h_Pracownicy.Close();
            }
            h_Pracownicy = null;
            if (h_ZestawieniePrzelewow != null) {
                h_ZestawieniePrzelewow.Close();
            }
            h_ZestawieniePrzelewow = null;
            if (h_Urzedy != null) {
                h_Urzedy.Close();
            }
            h_Urzedy = null;
            if (h_Frazy != null) {
                h_Frazy.Close();
            }
            h_Frazy = null;
            if (h_Tagi != null) {
                h_Tagi.Close();
            }
            h_Tagi = null;
            if (h_Wyjatki != null) {
                h_Wyjatki.Close();
            }
            h_Wyjatki = null;
            if (h_DefinicjaSWIFT != null) {
                h_DefinicjaSWIFT.Close();
            }
            h_DefinicjaSWIFT = null;
            if (h_Wyciagi_UzgodnieniaKtr != null) {
                h_Wyciagi_UzgodnieniaKtr.Close();
            }
            h_Wyciagi_UzgodnieniaKtr = null;
            if (h_Przelewy != null) {
                h_Przelewy.Close();
            }
            h_Przelewy = null;
            if (h_Windykacja != null) {
                h_Windykacja.Close();
            }
            h_Windykacja = null;
            if (h_Rozrachunki != null) {
                h_Rozrachunki.Close();
            }
            h_Rozrachunki = null;
            if (h_Rozrachunki2 != null) {
                h_Rozrachunki2.Close();
            }
            h_Rozrachunki2 = null;
            if (h_DokumentyZatwierdzanie != null) {
                h_DokumentyZatwierdzanie.Close();
            }
            h_DokumentyZatwierdzanie = null;
            if (h_PolitykaHasel != null) {
                h_PolitykaHasel.Close();
            }
            h_PolitykaHasel = null;
            if (h_Waluty != null) {
                h_Waluty.Close();
            }
            h_Waluty = null;
            if (h_KursyWalut != null) {
                h_KursyWalut.Close();
            }
            h_KursyWalut = null;
            if (h_Wyciagi != null) {
                h_Wyciagi.Close();
            }
            h_Wyciagi = null;
            if (h_BrakujaceKonta != null) {
                h_BrakujaceKonta.Close();
            }
            h_BrakujaceKonta = null;
            if (h_OProgramie != null) {
                h_OProgramie.Close();
            }
            h_OProgramie = null;
            if (h_PlanKont != null) {
                h_PlanKont.Close();
            }
            h_PlanKont = null;
            if (h_Dzialanie != null) {
                h_Dzialanie.Close();
            }
            h_Dzialanie = null;
            if (h_DefiniowanieOdsetek != null) {
                h_DefiniowanieOdsetek.Close();
            }
            h_DefiniowanieOdsetek = null;
            if (h_Pisma != null) {
                h_Pisma.Close();
            }
            h_Pisma = null;
            if (h_Pisma_html != null) {
                h_Pisma_html.Close();
            }
            h_Pisma_html = null;
            if (h_NotaOdsetkowa != null) {
                h_NotaOdsetkowa.Close();
            }
            h_NotaOdsetkowa = null;
            if (h_DefinicjaZadania != null) {
                h_DefinicjaZadania.Close();
            }
            h_DefinicjaZadania = null;
            if (h_EPrzelewy != null) {
                h_EPrzelewy.Close();
            }
            h_EPrzelewy = null;
            if (h_BialaLista != null) {
                h_BialaLista.Close();
            }
            h_BialaLista = null;
        }//public static void ZamknijOkno()

        /// <summary>
        /// Stores a form reference in the static field that matches the window kind. It overwrites
        /// any earlier reference without closing that form first. Passing null for h_okno clears
        /// the slot. A kind that has no case in this switch is ignored and nothing is stored.
        /// </summary>
        public static void ZapiszUchwytOkna(E_Okna e_okienko, System.Windows.Forms.Form h_okno) {
            switch (e_okienko) {
                // The enum member PanelSterownia fills the field h_PanelSterowania. The two names
                // differ, so search for both when tracing this window.
                case E_Okna.PanelSterownia:
                    h_PanelSterowania = h_okno;
                    break;
                case E_Okna.Aktywacja:
                    h_Aktywacja = h_okno;
                    break;
                case E_Okna.AktywacjaKoncowa:
                    h_AktywacjaKoncowa = h_okno;
                    break;
                case E_Okna.ZmianaLicencji:
                    h_ZmianaLicencji = h_okno;
                    break;
                case E_Okna.Alerty:
                    h_Alerty = h_okno;
                    break;
                case E_Okna.ZmianaFirmy:
                    h_ZmianaFirmy = h_okno;
                    break;
                case E_Okna.SlownikOdsetek:
                    h_SlownikOdsetek = h_okno;
                    break;
                case E_Okna.ListaDzialan:
                    h_ListaDzialan = h_okno;
                    break;
                case E_Okna.Logowanie:
                    h_Logowanie = h_okno;
                    break;
                case E_Okna.Dolaczanie:
                    h_Dolaczanie = h_okno;
                    break;
                case E_Okna.Odlaczanie:
                    h_Odlaczanie = h_okno;
                    break;
                case E_Okna.DefiniowanieOdsetek:
                    h_DefiniowanieOdsetek = h_okno;
                    break;
                case E_Okna.Nowa_Firma:
                    h_Nowa_Firma = h_okno;
                    break;
                // The enum member Nowa_Firma_DEMO maps to the field h_Nowa_FirmaDEMO, which
                // ZamknijOkno closes under that field name.
                case E_Okna.Nowa_Firma_DEMO:
                    h_Nowa_FirmaDEMO = h_okno;
                    break;
                case E_Okna.Haslo:
                    h_Haslo = h_okno;
                    break;
                case E_Okna.Ustawienia:
                    h_Ustawienia = h_okno;
                    break;
                case E_Okna.Przypisanie_FK:
                    h_Przypisanie_FK = h_okno;
                    break;
                case E_Okna.Przypisanie_BTR:
                    h_Przypisanie_BTR = h_okno;
                    break;
                case E_Okna.UzgadnianieKont:
                    h_UzgadnianieKont = h_okno;
                    break;
                case E_Okna.ZestawieniePrzelewow:
                    h_ZestawieniePrzelewow = h_okno;
                    break;
                case E_Okna.GrupowanieKwot:
                    h_GrupowanieKwot = h_okno;
                    break;
                case E_Okna.Frazy:
                    h_Frazy = h_okno;
                    break;
                case E_Okna.Tagi:
                    h_Tagi = h_okno;
                    break;
                case E_Okna.Wyjatki:
                    h_Wyjatki = h_okno;
                    break;
                case E_Okna.DefinicjaSWIFT:
                    h_DefinicjaSWIFT = h_okno;
                    break;
                case E_Okna.Wyciagi_UzgodnieniaKtr:
                    h_Wyciagi_UzgodnieniaKtr = h_okno;
                    break;
                case E_Okna.Kontrahenci:
                    h_Kontrahenci = h_okno;
                    break;
                case E_Okna.Pracownicy:
                    h_Pracownicy = h_okno;
                    break;
                case E_Okna.Urzedy:
                    h_Urzedy = h_okno;
                    break;
                case E_Okna.Przelewy:
                    h_Przelewy = h_okno;
                    break;
                case E_Okna.Windykacja:
                    h_Windykacja = h_okno;
                    break;
                case E_Okna.Rozrachunki:
                    h_Rozrachunki = h_okno;
                    break;
                case E_Okna.Rozrachunki2:
                    h_Rozrachunki2 = h_okno;
                    break;
                case E_Okna.DokumentyZatwierdzanie:
                    h_DokumentyZatwierdzanie = h_okno;
                    break;
                case E_Okna.PolitykaHasel:
                    h_PolitykaHasel = h_okno;
                    break;
                case E_Okna.Waluty:
                    h_Waluty = h_okno;
                    break;
                case E_Okna.KursyWalut:
                    h_KursyWalut = h_okno;
                    break;
                case E_Okna.Wyciagi:
                    h_Wyciagi = h_okno;
                    break;
                case E_Okna.BrakujaceKonta:
                    h_BrakujaceKonta = h_okno;
                    break;
                case E_Okna.OProgramie:
                    h_OProgramie = h_okno;
                    break;
                case E_Okna.PlanKont:
                    h_PlanKont = h_okno;
                    break;
                case E_Okna.Dzialanie:
                    h_Dzialanie = h_okno;
                    break;
                case E_Okna.Pisma:
                    h_Pisma = h_okno;
                    break;
                case E_Okna.Pisma_html:
                    h_Pisma_html = h_okno;
                    break;
                case E_Okna.NotaOdsetkowa:
                    h_NotaOdsetkowa = h_okno;
                    break;
                case E_Okna.DefinicjaZadania:
                    h_DefinicjaZadania = h_okno;
                    break;
                case E_Okna.EPrzelewy:
                    h_EPrzelewy = h_okno;
                    break;
                case E_Okna.DaneLicencji:
                    h_DaneLicencji = h_okno;
                    break;
                case E_Okna.BialaLista:
                    h_BialaLista = h_okno;
                    break;
            }//switch (e_okienko) {
        }//public static void ZapiszUchwytOkna(E_Okna e_okienko, System.Windows.Forms.Form h_okno) {

        /// <summary>
        /// Answers whether the permission bits in uprawnienie include the bit for en. It optionally
        /// warns the user when they do not. The result is the same whether or not the message is
        /// shown.
        /// </summary>
        public static bool ZwrocUprawnienie(E_Uprawnienia en, long uprawnienie, bool komunikat = false) {
            // Subtracting 20000 from the enum value gives a bit mask, which is ANDed with the
            // caller's permission bits. Any overlapping bit grants access. For example, en = 20004
            // gives mask 4. uprawnienie 6 (binary 110) gives 6 & 4 = 4 > 0, so true. uprawnienie 3
            // gives 3 & 4 = 0, so false. A mask with several bits grants access if any one of them
            // is set.
            bool bUprawniony = ((uprawnienie & ((int)en - 20000)) > 0);

            // The message box appears only when the caller asked for it and access is denied, so
            // silent checks can be run first.
            if (komunikat == true && bUprawniony == false) {
                System.Windows.Forms.MessageBox.Show("Brak wystarczających uprawnień do wykonania operacji,\nw celu ich otrzymania skontaktuj się z administratorem systemu", "Brak uprawnień...", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }//if (komunikat == true && bUprawniony == false) {
            return bUprawniony;
        }//public static bool ZwrocUprawnienie(E_Uprawnienia en, long uprawnienie, bool komunikat) {

        internal static void ZapiszInformacjeOBazieISerwerzeDoIni() { 
            UstawWspolpraceFirmyZNaszymBankiem();
        }//internal static void ZapiszInformacjeOBazieISerwerzeDoIni() {

        private static void UstawWspolpraceFirmyZNaszymBankiem() { 
        }//private static void UstawWspolpraceFirmyZNaszymBankiem() {

        /// <summary>
        /// Reads the DataDir value from the HKLM subkey whose path is s. It returns "" when the key
        /// or the value is missing, when s is null, or when access fails.
        /// </summary>
        public static string DajWartoscZrejestru(string s) {
            string rvalue = "";
            try {
                // The Registry32 view makes a 64-bit process read the same 32-bit part of HKLM
                // that a 32-bit process would see.
                Microsoft.Win32.RegistryKey rk = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry32);
                rk = rk.OpenSubKey(@s);
                if (rk != null) {
                    // When the key exists but has no DataDir value, GetValue returns null and
                    // ToString throws. The catch then turns this into "".
                    rvalue = rk.GetValue("DataDir").ToString();
                    rk.Close();
                }
            } catch {
                rvalue = "";
            }
            return rvalue;
        }//public static string DajWartoscZrejestru(string s) {

        /// <summary>
        /// Turns text into something usable as a Windows file name. German letters become
        /// two-letter ASCII forms, and the characters Windows forbids in file names are removed,
        /// plus the apostrophe. For example, "Müller/Söhne: A?" becomes "MuellerSoehne A". A null s
        /// throws NullReferenceException.
        /// </summary>
        public static string ZamienNiemieckieINieDozwoloneZnaki(string s) {
            string sReturn = s;
            // Lower-case umlauts are handled separately from upper-case ones. "Ä" therefore
            // becomes "Ae" rather than "AE", which keeps the capital letter's case at the start of
            // a word.
            sReturn = sReturn.Replace("ä", "ae");
            sReturn = sReturn.Replace("ö", "oe");
            sReturn = sReturn.Replace("ü", "ue");
            sReturn = sReturn.Replace("Ä", "Ae");
            sReturn = sReturn.Replace("Ö", "Oe");
            sReturn = sReturn.Replace("Ü", "Ue");
            sReturn = sReturn.Replace("ß", "ss");
            // The removed set \ / : * ? " < > | is exactly the list Windows rejects in file and
            // folder names.
            sReturn = sReturn.Replace("\\", "");
            sReturn = sReturn.Replace("/", "");
            sReturn = sReturn.Replace(":", "");
            sReturn = sReturn.Replace("*", "");
            sReturn = sReturn.Replace("?", "");
            sReturn = sReturn.Replace("\"", "");
            sReturn = sReturn.Replace("<", "");
            sReturn = sReturn.Replace(">", "");
            sReturn = sReturn.Replace("|", "");
            sReturn = sReturn.Replace("'", "");
            sReturn = sReturn.Replace("'", "");
            sReturn = sReturn.Replace("'", "");
            sReturn = sReturn.Replace("'", "");
            return sReturn;
        }//public static string ZamienNiemieckieINieDozwoloneZnaki(string s) {

        /// <summary>
        /// Only transliterates German letters and keeps every other character. For example, "Größe"
        /// becomes "Groesse".
        /// </summary>
        public static string ZamienNiemieckieDozwoloneZnaki(string s) {
            string sReturn = s;
            sReturn = sReturn.Replace("ä", "ae");
            sReturn = sReturn.Replace("ö", "oe");
            sReturn = sReturn.Replace("ü", "ue");
            sReturn = sReturn.Replace("Ä", "Ae");
            sReturn = sReturn.Replace("Ö", "Oe");
            sReturn = sReturn.Replace("Ü", "Ue");
            sReturn = sReturn.Replace("ß", "ss");
            return sReturn;
        }//public static string ZamienNiemieckieDozwoloneZnaki(string s) {

        /// <summary>
        /// Removes , \ / * " &lt; &gt; | and the apostrophe. Unlike
        /// ZamienNiemieckieINieDozwoloneZnaki it keeps ":" and "?" and leaves umlauts untouched.
        /// For example, "O'Neil, A/B" becomes "ONeil AB".
        /// </summary>
        public static string ZamienNieDozwoloneSQLZnaki(string s) {
            string sReturn = s;
            sReturn = sReturn.Replace(",", "");
            sReturn = sReturn.Replace("\\", "");
            sReturn = sReturn.Replace("/", "");
            sReturn = sReturn.Replace("*", "");
            sReturn = sReturn.Replace("\"", "");
            sReturn = sReturn.Replace("<", "");
            sReturn = sReturn.Replace(">", "");
            sReturn = sReturn.Replace("|", "");
            sReturn = sReturn.Replace("'", "");
            sReturn = sReturn.Replace("'", "");
            sReturn = sReturn.Replace("'", "");
            sReturn = sReturn.Replace("'", "");
            sReturn = sReturn.Replace("'", "");
            sReturn = sReturn.Replace("'", "");
            sReturn = sReturn.Replace("'", "");
            sReturn = sReturn.Replace("'", "");
            return sReturn;
        }//public static string ZamienNieDozwoloneSQLZnaki(string s) {

        /// <summary>
        /// Returns the KosztPrzelewu text of the tbl_WybraneSystemy row with the given id. It
        /// returns "" when no row matches, when the column is NULL, or when any database error
        /// occurs.
        /// </summary>
        public static string DomyslnyKosztPrzelewu(int IdSystemu) {
            string roString = "";
            System.Data.SqlClient.SqlCommand cSql = new System.Data.SqlClient.SqlCommand();
            System.Data.SqlClient.SqlConnection CnnSql = new System.Data.SqlClient.SqlConnection(CurrCnnStr);
            try {
                CnnSql.Open();
                cSql = new System.Data.SqlClient.SqlCommand("select w.KosztPrzelewu from tbl_WybraneSystemy w where w.id = @IdSystemu", CnnSql);
                // The id is passed as a parameter, so the query text stays fixed for every call.
                cSql.Parameters.AddWithValue("@IdSystemu", IdSystemu);
                // Convert.ToString maps both a null result (no row) and DBNull (a NULL column) to
                // "".
                roString = System.Convert.ToString(cSql.ExecuteScalar());
            } catch { } finally {
                // The finally block closes the connection on both success and failure.
                CnnSql.Close();
                CnnSql.Dispose();
                cSql.Dispose();
            }
            return roString;
        }//public static string DomyslnyKosztPrzelewu(int IdSystemu) {

        /// <summary>
        /// Loads every joined system row, picks the one whose selected-system id equals IdSystemu,
        /// and splits its KosztyPrzelewu text on "|". For example, "A|B|C" gives ["A","B","C"].
        /// </summary>
        public static string[] DostepneKosztyPrzelewu(int IdSystemu) {
            string teString = "";
            // The fallback is a one-element array holding "", not an empty array. Callers see
            // Length 1 when nothing was found or an error occurred.
            string[] roString = new string[] { "" };
            // Aliasing w.id as IdSystemu gives the result a column named after the
            // selected-systems id, and the in-memory filter below targets that column.
            string cSql = "Select *,w.id as IdSystemu from tbl_SloSystemy s inner join tbl_WybraneSystemy w on s.Skrot = w.Skrot";
            System.Data.SqlClient.SqlDataAdapter adap = new System.Data.SqlClient.SqlDataAdapter(cSql, CurrCnnStr);
            System.Data.DataSet DSet = new System.Data.DataSet();
            try {
                if (DSet.Tables["SloSystemyKoszty"] != null) {
                    DSet.Tables["SloSystemyKoszty"].Rows.Clear();
                }
                adap.Fill(DSet, "SloSystemyKoszty");
                // The filter text is built from an int, so no quoting is needed. Only the first
                // matching row is used.
                System.Data.DataRow[] oRows = DSet.Tables["SloSystemyKoszty"].Select("IdSystemu = " + IdSystemu.ToString());
                if (oRows.Length > 0) {
                    teString = oRows[0]["KosztyPrzelewu"].ToString();
                    // StringSplitOptions.None keeps empty entries, so "A||B" gives ["A","","B"]. A
                    // NULL cell becomes "" and therefore [""].
                    roString = teString.Split(new string[] { "|" }, System.StringSplitOptions.None);
                }
            } catch { }
            return (roString);
        }//public static string[] DostepneKosztyPrzelewu(int IdSystemu) {

        /// <summary>
        /// Wraps the text in double quotes. Quotes already inside are not escaped, so a"b becomes
        /// "a"b". A null input gives "\"\"", because string concatenation treats null as empty.
        /// </summary>
        public static string WstawWCudzyslowy(string sTekst) {
            sTekst = "\"" + sTekst + "\"";
            return sTekst;
        }

        /// <summary>
        /// Reports whether a date is a Sunday, one of nine fixed-date holidays, or one of two
        /// holidays tied to Easter. Saturdays are not counted.
        /// </summary>
        public static bool CzySwieto(System.DateTime Day) {
            if (Day.DayOfWeek == System.DayOfWeek.Sunday) return true;
            // The fixed dates match by month and day only, so they apply in every year.
            if (Day.Month == 1 && Day.Day == 1) return true;
            if (Day.Month == 1 && Day.Day == 6) return true;
            if (Day.Month == 5 && Day.Day == 1) return true;
            if (Day.Month == 5 && Day.Day == 3) return true;
            if (Day.Month == 8 && Day.Day == 15) return true;
            if (Day.Month == 11 && Day.Day == 1) return true;
            if (Day.Month == 11 && Day.Day == 11) return true;
            if (Day.Month == 12 && Day.Day == 25) return true;
            if (Day.Month == 12 && Day.Day == 26) return true;
            // This is Gauss's method for Gregorian Easter Sunday. For 2024: a = 10, b = 0, c = 1.
            // d = (190 + 24) % 30 = 4. e = (0 + 4 + 24 + 5) % 7 = 5. Easter is March 22 + 9 days =
            // March 31.
            int a = Day.Year % 19;
            int b = Day.Year % 4;
            int c = Day.Year % 7;
            int d = (a * 19 + 24) % 30;
            int e = (2 * b + 4 * c + 6 * d + 5) % 7;
            // These two corrections pull a too-late result back one week. With d = 29 and e = 6,
            // March 22 + 35 would be April 26, which becomes April 19. With d = 28, e = 6 and a >
            // 10, April 25 becomes April 18.
            if (d == 29 && e == 6) d -= 7;
            if (d == 28 && e == 6 && a > 10) d -= 7;
            // Easter is built at midnight and the comparisons below are exact. A Day that carries
            // a time of day therefore never matches, so pass a date-only value.
            System.DateTime Easter = new System.DateTime(Day.Year, 3, 22).AddDays(d + e);
            // These checks catch the day after Easter and the day 60 days after it, which are
            // Easter Monday and Corpus Christi. In 2024 they are April 1 and May 30. Easter Sunday
            // itself and Pentecost fall on Sundays and are already caught by the first test.
            if (Day.AddDays(-1) == Easter) return true;
            if (Day.AddDays(-60) == Easter) return true;
            return false;
        }//public static bool CzySwieto(System.DateTime Day) {

        /// <summary>
        /// Reads the first tbl_DaneIntegracji row and builds a connection to the external database
        /// it names. It reads that database's version and company name, trying unqualified and
        /// FK-schema config tables in turn. It returns null when the integration table is empty, ""
        /// after a shown error, and otherwise the name found, which can also be null.
        /// </summary>
        public static string PobierzNazweFirmyFKF(string BazaFK) {
            string nazwafirmy = "";
            System.Data.SqlClient.SqlConnection cnn = new System.Data.SqlClient.SqlConnection(CurrCnnStr);
            // The IF batch always yields exactly one scalar, 'BRAK' when the table is empty, so
            // ExecuteScalar never has to cope with an empty result.
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("if exists (select * from tbl_DaneIntegracji) begin select top 1 RodzajFK  from Tbl_DaneIntegracji  end else begin select 'BRAK' as RodzajFK end");
            string RodzajFK = "";
            try {
                cnn.Open();
                cmd.Connection = cnn;
                System.Data.SqlClient.SqlConnectionStringBuilder FkCnn = new System.Data.SqlClient.SqlConnectionStringBuilder();
                RodzajFK = System.Convert.ToString(cmd.ExecuteScalar());
                // Integracja.FKx is set before the BRAK test, so the shared value is updated even
                // when the method then returns null.
                Integracja.FKx = RodzajFK;
                if (RodzajFK == "BRAK") {
                    // Returning inside try still runs the finally block, which closes the first
                    // connection.
                    return null;
                }
                // The same command and open connection are reused. Only the first integration row
                // is read.
                cmd.CommandText = "select top 1 * from tbl_DaneIntegracji";
                System.Data.SqlClient.SqlDataAdapter ada = new System.Data.SqlClient.SqlDataAdapter(cmd);
                System.Data.DataSet ds = new System.Data.DataSet();
                ada.Fill(ds, "FK");
                System.Data.DataRow[] dr = ds.Tables[0].Select();
                string User = System.Convert.ToString(dr[0]["User"]);
                // Both stored password fields are passed through IniOperator.XOREncryption. Only
                // the UserSV and HasloSV pair goes into the connection builder.
                string Passwd = IniOperator.XOREncryption(System.Convert.ToString(dr[0]["Haslo"]));
                string UserSV = System.Convert.ToString(dr[0]["UserSV"]);
                string PasswdSV = IniOperator.XOREncryption(System.Convert.ToString(dr[0]["HasloSV"]));
                string SerialNumber = System.Convert.ToString(dr[0]["Info"]);
                // Convert.ToBoolean throws on a NULL column. The outer catch then shows the
                // message, and the method returns "".
                bool Rownolegle = System.Convert.ToBoolean(dr[0]["RownolegleAutomatyczne"]);
                string Baza = System.Convert.ToString(dr[0]["Baza"]);
                string ServerName = System.Convert.ToString(dr[0]["Server"]);
                string Driver = "Driver=SQL Server;Server=" + ServerName + ";Database=" + Baza + ";";
                // The builder targets the database Baza on the server Server, and gives the
                // connection attempt 20 seconds.
                FkCnn.ConnectTimeout = 20;
                FkCnn.UserID = UserSV;
                FkCnn.PersistSecurityInfo = false;
                FkCnn.Password = PasswdSV;
                FkCnn.InitialCatalog = Baza;
                FkCnn.DataSource = ServerName;
                string LoginType = System.Convert.ToString(dr[0]["RodzajLogowania"]);
                // An empty RodzajLogowania or "ZINT" switches to Windows authentication. SqlClient
                // then ignores the UserID and Password set above.
                bool LoginTypeSQLS = (LoginType == "" || LoginType == "ZINT");
                FkCnn.IntegratedSecurity = LoginTypeSQLS;

                string ReturnString = FkCnn.ConnectionString;
                // tbl_FirmaKonfig must contain a row with id = 1. Otherwise dr[0] throws, the
                // outer catch shows the message, and the method returns "".
                ada.SelectCommand.CommandText = "Select * from tbl_FirmaKonfig where id = 1";
                ada.Fill(ds, "Firma");
                dr = ds.Tables["Firma"].Select();
                string Parametr = System.Convert.ToString(dr[0]["ParametrFK"]);

                System.Data.SqlClient.SqlConnection cnnConfig = new System.Data.SqlClient.SqlConnection(FkCnn.ConnectionString);
                System.Data.SqlClient.SqlCommand cmdConfig = new System.Data.SqlClient.SqlCommand();
                cmdConfig.Connection = cnnConfig;
                string version = "";
                // Each config query may take one second. A slower answer throws, is swallowed, and
                // counts as not found, so the next attempt runs.
                cmdConfig.CommandTimeout = 1;
                cmdConfig.Connection.Open();
                cmdConfig.CommandType = System.Data.CommandType.Text;
                // The unqualified config table is tried first and FK.config only if that yields
                // nothing. This covers databases whose config table lives in either schema.
                try {
                    cmdConfig.CommandText = "select wersja from config";
                    version = cmdConfig.ExecuteScalar().ToString();
                } catch {
                }
                if (version == "") {
                    try {
                        cmdConfig.CommandText = "select wersja from FK.config";
                        version = cmdConfig.ExecuteScalar().ToString();
                    } catch {
                    }
                }
                try {
                    cmdConfig.CommandText = "select nazwa from config";
                    // The direct cast throws on a NULL value, which leaves nazwafirmy at "" so
                    // FK.config is tried next. If config exists but has no rows, ExecuteScalar
                    // returns null. The "" test below then fails, the fallback is skipped, and the
                    // method returns null.
                    nazwafirmy = (string)cmdConfig.ExecuteScalar();
                } catch {
                }
                if (nazwafirmy == "") {
                    try {
                        cmdConfig.CommandText = "select nazwa from FK.config";
                        nazwafirmy = cmdConfig.ExecuteScalar().ToString();
                    } catch {
                    }
                }
            } catch (System.Exception error) {
                // A failure anywhere outside the inner tries is shown to the user, and the method
                // returns whatever nazwafirmy held, normally "".
                System.Windows.Forms.MessageBox.Show(error.Message);
            } finally {
                cnn.Close();
                cnn.Dispose();
                cmd.Dispose();
            }
            return (nazwafirmy);
        }//public static string PobierzNazweFirmyFKF(string BazaFK) {

        /// <summary>
        /// Finds the highest version listed as value names under the Versions subkey for RodzajFK
        /// in the current user's Software key, and returns it in letter form. It returns "" when
        /// the key is missing, has no values, or contains an entry that cannot be converted.
        /// </summary>
        public static string PobierzWersjeFK(string RodzajFK) {
            string reVersionFkp = "";
            try {
                Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Sage\" + RodzajFK + "\\Versions", true);

                if (rk == null) {
                    return "";
                }

                // Value-name trace: "FirstRun_2019.b.c" loses its prefix and splits into
                // ["2019","b","c"]. ZmienNaLiczbe turns that into 2019, 2 and 3, which is stored
                // as "2019.    2.    3".
                string[] ValueArray = rk.GetValueNames();
                if (ValueArray != null) {
                    for (int i = 0; i < ValueArray.Length; i++) {
                        ValueArray[i] = ValueArray[i].Replace("FirstRun_", "");
                        string[] temp = ValueArray[i].Split(new char[] { '.' });
                        if (temp.Length < 1) {
                            continue;
                        }

                        // A name with no dot is kept as its first part only, for example "2019".
                        ValueArray[i] = temp[0];

                        if (temp.Length < 2) {
                            continue;
                        }

                        temp[1] = ZmienNaLiczbe(temp[1]);
                        // The "#" in "{0,5:#}" has no effect on a string argument. Only the
                        // right-alignment to width 5 applies, so "2" becomes "    2" and "26"
                        // becomes "   26". Padding lets plain string sorting rank numbers of up to
                        // five digits in numeric order.
                        ValueArray[i] = temp[0] + "." + string.Format("{0,5:#}", temp[1]);

                        if (temp.Length < 3) {
                            continue;
                        }

                        temp[2] = ZmienNaLiczbe(temp[2]);
                        ValueArray[i] = temp[0] + "." + string.Format("{0,5:#}", temp[1]) + "." + string.Format("{0,5:#}", temp[2]);
                    }
                    // After the ascending sort the last entry is the highest version. A key with
                    // no values makes the index -1, which throws and is caught as "".
                    System.Array.Sort(ValueArray);
                    reVersionFkp = ValueArray[ValueArray.Length - 1];
                    // ZmienNaWersjeLiterkowa turns the padded numbers back into letters or digits,
                    // so "2019.    2.    3" comes back as "2019.b.c".
                    reVersionFkp = ZmienNaWersjeLiterkowa(reVersionFkp);
                } else {
                    System.Windows.Forms.MessageBox.Show("Wystąpił błąd podczas pobierania wersji FKP...", "Eprzelewy...", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
            } catch {
                reVersionFkp = "";
            }
            return reVersionFkp;
        }//public static string PobierzWersjeFK(string RodzajFK) {

        /// <summary>
        /// Maps one version letter to a sortable number. a..z without q and v become 1..24. Digit
        /// strings other than "0" are shifted up by 24, so numeric parts sort after every letter. For example, "c"
        /// gives "3" and "2" gives "26". Anything else, including "", gives "".
        /// ZmienNaWersjeLiterkowa reverses this mapping, so the two tables must stay in step.
        /// </summary>
        public static string ZmienNaLiczbe(string Litera) {
            string Liczba = "";
            if (Litera == "0") Liczba = "0";
            // A null input is mapped to "0". int.TryParse(null) returns false, so the shift step
            // below leaves it as "0".
            if (Litera == null) Liczba = "0";
            if (Litera == "a") Liczba = "1";
            if (Litera == "b") Liczba = "2";
            if (Litera == "c") Liczba = "3";
            if (Litera == "d") Liczba = "4";
            if (Litera == "e") Liczba = "5";
            if (Litera == "f") Liczba = "6";
            if (Litera == "g") Liczba = "7";
            if (Litera == "h") Liczba = "8";
            if (Litera == "i") Liczba = "9";
            if (Litera == "j") Liczba = "10";
            if (Litera == "k") Liczba = "11";
            if (Litera == "l") Liczba = "12";
            if (Litera == "m") Liczba = "13";
            if (Litera == "n") Liczba = "14";
            if (Litera == "o") Liczba = "15";
            if (Litera == "p") Liczba = "16";
            if (Litera == "r") Liczba = "17";
            if (Litera == "s") Liczba = "18";
            if (Litera == "t") Liczba = "19";
            if (Litera == "u") Liczba = "20";
            if (Litera == "w") Liczba = "21";
            if (Litera == "x") Liczba = "22";
            if (Litera == "y") Liczba = "23";
            if (Litera == "z") Liczba = "24";
            int nOutValue;
            // The parse runs after the letter checks. "0" is excluded from the shift, so it keeps
            // the "0" set above.
            bool isParseable = int.TryParse(Litera, out nOutValue);
            // Trace: "2" parses, so it becomes 2 + 24 = "26". "a" does not parse and keeps the "1"
            // set above. "0" is excluded and stays "0".
            if (isParseable && Litera != "0") {
                nOutValue = int.Parse(Litera);
                Liczba = (nOutValue + 24).ToString();
            }
            return Liczba;
        }//public static string ZmienNaLiczbe(string Litera) {

        /// <summary>
        /// Reverses the mapping of ZmienNaLiczbe on a dotted string whose later parts may be
        /// space-padded numbers. For example, "2019.   29" becomes "2019.5".
        /// </summary>
        public static string ZmienNaWersjeLiterkowa(string WersjaLiczbowa) {
            string WersjaLiterkowa = "";
            string[] temp = WersjaLiczbowa.Split(new char[] { '.' });
            if (temp.Length < 1) {
                return WersjaLiterkowa;
            }
            // The first part is copied before trimming. It is the unpadded major number, so its
            // text is kept exactly as it came in.
            WersjaLiterkowa = temp[0];
            temp[0] = temp[0].Trim();
            if (temp.Length < 2) {
                return WersjaLiterkowa;
            }
            temp[1] = temp[1].Trim();
            // A middle part of "0" appends only a dot, so "2019.0" comes back as "2019.".
            if (temp[1] == "0") WersjaLiterkowa += ".";
            if (temp[1] == "1") WersjaLiterkowa += ".a";
            if (temp[1] == "2") WersjaLiterkowa += ".b";
            if (temp[1] == "3") WersjaLiterkowa += ".c";
            if (temp[1] == "4") WersjaLiterkowa += ".d";
            if (temp[1] == "5") WersjaLiterkowa += ".e";
            if (temp[1] == "6") WersjaLiterkowa += ".f";
            if (temp[1] == "7") WersjaLiterkowa += ".g";
            if (temp[1] == "8") WersjaLiterkowa += ".h";
            if (temp[1] == "9") WersjaLiterkowa += ".i";
            if (temp[1] == "10") WersjaLiterkowa += ".j";
            if (temp[1] == "11") WersjaLiterkowa += ".k";
            if (temp[1] == "12") WersjaLiterkowa += ".l";
            if (temp[1] == "13") WersjaLiterkowa += ".m";
            if (temp[1] == "14") WersjaLiterkowa += ".n";
            if (temp[1] == "15") WersjaLiterkowa += ".o";
            if (temp[1] == "16") WersjaLiterkowa += ".p";
            if (temp[1] == "17") WersjaLiterkowa += ".r";
            if (temp[1] == "18") WersjaLiterkowa += ".s";
            if (temp[1] == "19") WersjaLiterkowa += ".t";
            if (temp[1] == "20") WersjaLiterkowa += ".u";
            if (temp[1] == "21") WersjaLiterkowa += ".w";
            if (temp[1] == "22") WersjaLiterkowa += ".x";
            if (temp[1] == "23") WersjaLiterkowa += ".y";
            if (temp[1] == "24") WersjaLiterkowa += ".z";
            // int.Parse runs on every middle part after the letter table. Values above 24 are
            // digits shifted by ZmienNaLiczbe, so 29 becomes ".5". An empty part, such as one left
            // by an unmapped letter like "q", throws FormatException here. This method does not
            // catch it, and in PobierzWersjeFK the caller's catch turns it into "".
            if (int.Parse(temp[1]) > 24) {
                WersjaLiterkowa += "." + (int.Parse(temp[1]) - 24).ToString();
            }
            if (temp.Length < 3) {
                return WersjaLiterkowa;
            }
            temp[2] = temp[2].Trim();
            if (temp[2] == "0") WersjaLiterkowa += ".";
            if (temp[2] == "1") WersjaLiterkowa += ".a";
            if (temp[2] == "2") WersjaLiterkowa += ".b";
            if (temp[2] == "3") WersjaLiterkowa += ".c";
            if (temp[2] == "4") WersjaLiterkowa += ".d";
            if (temp[2] == "5") WersjaLiterkowa += ".e";
            if (temp[2] == "6") WersjaLiterkowa += ".f";
            if (temp[2] == "7") WersjaLiterkowa += ".g";
            if (temp[2] == "8") WersjaLiterkowa += ".h";
            if (temp[2] == "9") WersjaLiterkowa += ".i";
            if (temp[2] == "10") WersjaLiterkowa += ".j";
            if (temp[2] == "11") WersjaLiterkowa += ".k";
            if (temp[2] == "12") WersjaLiterkowa += ".l";
            if (temp[2] == "13") WersjaLiterkowa += ".m";
            if (temp[2] == "14") WersjaLiterkowa += ".n";
            if (temp[2] == "15") WersjaLiterkowa += ".o";
            if (temp[2] == "16") WersjaLiterkowa += ".p";
            if (temp[2] == "17") WersjaLiterkowa += ".r";
            if (temp[2] == "18") WersjaLiterkowa += ".s";
            if (temp[2] == "19") WersjaLiterkowa += ".t";
            if (temp[2] == "20") WersjaLiterkowa += ".u";
            if (temp[2] == "21") WersjaLiterkowa += ".w";
            if (temp[2] == "22") WersjaLiterkowa += ".x";
            if (temp[2] == "23") WersjaLiterkowa += ".y";
            if (temp[2] == "24") WersjaLiterkowa += ".z";
            // The third part follows the same rules as the second, including the FormatException
            // on an empty or non-numeric part.
            if (int.Parse(temp[2]) > 24) {
                WersjaLiterkowa += "." + (int.Parse(temp[2]) - 24).ToString();
            }
            return WersjaLiterkowa;
        }//public static string ZmienNaWersjeLiterkowa(string WersjaLiczbowa) {

        /// <summary>
        /// Metoda pobierająca przekazane zapytanie i nazwe tabeli, w celu jej zwrócenia
        /// </summary>
        /// <param name="Zapytanie"></param>
        /// <param name="NazwaTabeli"></param>
        /// <returns></returns>
        public static System.Data.DataTable DajTabele(string Zapytanie, string NazwaTabeli) {
            // Both log calls run before the query, so the SQL text is recorded even when the query
            // then fails.
            log.Log("DajTabele()", "", "", "DajTabele", 27593);
            log.Log(Zapytanie, "", "", "DajTabele", 27594);
            try {
                System.Data.SqlClient.SqlDataAdapter adap = new System.Data.SqlClient.SqlDataAdapter(Zapytanie, CurrCnnStr);
                System.Data.DataSet DSet = new System.Data.DataSet();
                // A CommandTimeout of 0 means the query may run for as long as it needs, with no
                // time limit.
                adap.SelectCommand.CommandTimeout = 0;
                // Because the adapter was given a connection string, Fill opens its own connection
                // and closes it again.
                adap.Fill(DSet, NazwaTabeli);
                return DSet.Tables[NazwaTabeli];
            } catch (System.Exception obsm) {
                // Answering No returns null at once. Answering Yes shows the query text and the
                // stack trace before also returning null.
                if (System.Windows.Forms.MessageBox.Show("Podczas tworzenia tabeli wystąpiły błędy \n\n" + obsm.Message + "\n\nWyświetlić szczegóły?", "Tworzenie tabeli", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Hand) == System.Windows.Forms.DialogResult.No) {
                    return null;
                }
                System.Windows.Forms.MessageBox.Show("błąd w zapytaniu:" + Zapytanie);
                System.Windows.Forms.MessageBox.Show(obsm.StackTrace, "Wystąpił błąd podczas tworzenia tabeli", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return null;
            }//catch ( obsm )
        }//public static System.Data.DataTable DajTabele(string Zapytanie, string NazwaTabeli) {

        /// <summary>
        /// Metoda pobierająca przekazane zapytanie i nazwe tabeli, w celu jej zwrócenia
        /// </summary>
        /// <param name="Zapytanie"></param>
        /// <param name="NazwaTabeli"></param>
        /// <returns></returns>
        public static System.Data.DataTable DajTabele(string Zapytanie, string NazwaTabeli, string cnn) {
            log.Log("DajTabele()", "", "", "DajTabele", 27620);
            log.Log(Zapytanie, "", "", "DajTabele", 27621);
            try {
                System.Data.SqlClient.SqlDataAdapter adap = new System.Data.SqlClient.SqlDataAdapter(Zapytanie, cnn);
                System.Data.DataSet DSet = new System.Data.DataSet();
                adap.SelectCommand.CommandTimeout = 0;
                adap.Fill(DSet, NazwaTabeli);
                return DSet.Tables[NazwaTabeli];
            } catch (System.Exception obsm) {
                if (System.Windows.Forms.MessageBox.Show("Podczas tworzenia tabeli wystąpiły błędy \n\n" + obsm.Message + "\n\nWyświetlić szczegóły?", "Tworzenie tabeli", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Hand) == System.Windows.Forms.DialogResult.No) {
                    return null;
                }
                System.Windows.Forms.MessageBox.Show("błąd w zapytaniu:" + Zapytanie);
                System.Windows.Forms.MessageBox.Show(obsm.StackTrace, "Wystąpił błąd podczas tworzenia tabeli", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return null;
            }//catch ( obsm )
        }//public static System.Data.DataTable DajTabele(string Zapytanie, string NazwaTabeli, string cnn) {

        /// <summary>
        /// Metoda pobierająca przekazane zapytanie i nazwe tabeli, w celu jej zwrócenia, w tym wypadku uzupelnia wczesniej przygotowana tabele tymczasowa
        /// </summary>
        /// <param name="Zapytanie"></param>
        /// <param name="NazwaTabeli"></param>
        /// <param name="cnn"></param>
        /// <returns></returns>
        public static System.Data.DataTable DajTabeleTymczasowa(string Zapytanie, string NazwaTabeli, System.Data.SqlClient.SqlConnection cnn) {
            log.Log("DajTabele()", "", "", "DajTabeleTymczasowa", 27647);
            log.Log(Zapytanie, "", "", "DajTabeleTymczasowa", 27648);
            try {
                System.Data.SqlClient.SqlDataAdapter adap = new System.Data.SqlClient.SqlDataAdapter(Zapytanie, cnn);
                System.Data.DataSet DSet = new System.Data.DataSet();
                adap.SelectCommand.CommandTimeout = 0;
                adap.SelectCommand.Connection = cnn;
                adap.Fill(DSet, NazwaTabeli);
                return DSet.Tables[NazwaTabeli];
            } catch (System.Exception obsm) {
                // Errors are reported the same way as in DajTabele, and the method returns null
                // either way.
                if (System.Windows.Forms.MessageBox.Show("Podczas tworzenia tabeli wystąpiły błędy \n\n" + obsm.Message + "\n\nWyświetlić szczegóły?", "Tworzenie tabeli", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Hand) == System.Windows.Forms.DialogResult.No) {
                    return null;
                }
                System.Windows.Forms.MessageBox.Show("błąd w zapytaniu:" + Zapytanie);
                System.Windows.Forms.MessageBox.Show(obsm.StackTrace, "Wystąpił błąd podczas tworzenia tabeli", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return null;
            }//catch ( obsm )
        }//public static System.Data.DataTable DajTabeleTymczasowa(string Zapytanie, string NazwaTabeli, System.Data.SqlClient.SqlConnection cnn) {


    }//public class WelvaNex {
}//namespace TalveTec
