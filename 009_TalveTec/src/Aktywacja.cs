using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Janus.Windows.GridEX;


namespace TalveTec
{
    /// <summary>
    /// All activation state is static, so one set of values is shared by the whole process and is
    /// rebuilt by ZaczytajDaneAktywacji.
    /// </summary>
    class Aktywacja
    {

        /// <summary>
        /// Stałe.
        /// </summary>
        const string ConstPrefix = "NB";
        const string ConstNazwa = "Nasz Bank ";

        /// <summary>
        ///  Stan klucza.
        /// </summary>
        public enum E_StatusKlucza : long
        {
            /// <summary>
            /// Library GetActState values 0..4 map onto these members in declaration order.
            /// </summary>
            eNoKl = 82000,          /// Brak klucza
            eWstKl = 82001,         /// Klucz do wstępnej aktywacji
            eFullKl = 82002,        /// Pełny klucz aktywujący
            eHKKl = 82003,          /// Klucz do zapisu aktualizacji z Internetu
            eHKSvKl = 82004         /// Klucz do ponownej aktywacji Home i Bussiness
        }

        /// <summary>
        /// Rodzaj akywacji programu.
        /// </summary>
        public enum E_RodzajAktywacji : long
        {
            eDemo = 81000,
            eEduk = 81001,
            eFull = 81002,
            eDevelop = 81003,
            eBeta = 81004
        }

        /// <summary>
        /// Detale dotyczące aktywacji programu.
        /// </summary>
        static string sKluczPrefiks;
        static string sKluczDane;
        static string sKluczFirma;
        static string sKluczNip;

        static string sKluczFirmaA;
        static string sKluczNipA;




        static E_RodzajAktywacji lKluczRodzajAktywacji;
        static E_StatusKlucza lKluczStatusKlucza;
        static int iKluczKoniec;
        static DateTime dtKluczDataUtworzenia;
        static DateTime dtKluczDataOstatniegoUruchomienia;
        static int iKluczLimitCzasu;

        public static E_StatusKlucza KluczStatusKlucza
        {
            get { return lKluczStatusKlucza; }
        }

        public static int KluczLimitCzasu
        {
            get { return iKluczLimitCzasu; }
        }

        public static string PrefixProgramu
        {
            get { return ConstPrefix; }
        }

        public static string NazwaProgramu
        {
            get { return ConstNazwa; }
        }

        public static E_RodzajAktywacji KluczRodzajAktywacji
        {
            get { return lKluczRodzajAktywacji; }
        }

        public static int KluczKoniec
        {
            get { return iKluczKoniec; }
            set { iKluczKoniec = value; }
        }

        public static DateTime KluczDataOstatniegoUruchomienia
        {
            get { return dtKluczDataOstatniegoUruchomienia; }
            set { dtKluczDataOstatniegoUruchomienia = value; }
        }

        public static DateTime KluczDataUtworzenia
        {
            get { return dtKluczDataUtworzenia; }
        }

        public static string KluczNip
        {
            get { return sKluczNip; }
        }

        public static string KluczFirma
        {
            get { return sKluczFirma; }
        }

        public static string KluczDane
        {
            get { return sKluczDane; }
        }

        public static string KluczPrefiks
        {
            get { return sKluczPrefiks; }
        }


        /// <summary>
        /// Sprawdza czy dane mają być usunięte na podstawie aktywacji w wersji demo (KluczDataOstatniegoUruchomienia).
        /// </summary>
        /// <returns></returns>
        public static Int64 SprawdzAktywacjeDoUsuniecia()
        {
            
            // Each later check runs only while lStan is still 0, so only the first failing
            // condition shows a message. The return is 0 when access continues and -102 when it is
            // blocked.
            Int64 lStan = 0;
            //w wersji edukacyjnej - po zmianie daty blokuj dane
            if ((Aktywacja.KluczKoniec == -1) && ((Aktywacja.KluczRodzajAktywacji == E_RodzajAktywacji.eDemo) || (Aktywacja.KluczRodzajAktywacji == E_RodzajAktywacji.eEduk)))
            {
                MessageBox.Show("W wyniku zmiany daty systemowej dostęp do danych został zablokowany!\nAby kontynuować pracę z firmą należy skontaktować się z dystrybutorem lub firmą Vendoria celem uzyskania kodu aktywacji.", "Aktywacja bazy danych...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                WelvaNex.WywolajOkno(WelvaNex.E_Okna.Aktywacja, true);
                WelvaNex.UsunOkno(WelvaNex.E_Okna.Aktywacja);
                lStan = -102;
            }

            //Dla aktywacji ograniczonej czasowo i liczbowo sprawdzam czy nie wykryto oszustwa
            if ((lStan == 0) && (((Aktywacja.KluczKoniec > 0) || (Aktywacja.iKluczLimitCzasu > 0)) && (Aktywacja.KluczDataOstatniegoUruchomienia > DateTime.Now)))
            {
                MessageBox.Show("System wykrył zmianę daty systemowej co jest niedozwolone w wersji z ograniczeniem czasowym!\nAby kontynuować pracę z firmą należy skontaktować się z dystrybutorem lub firmą Vendoria celem uzyskania kodu aktywacji.", "Aktywacja bazy danych...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                // Marks the key as blocked in memory. On the next call the first check catches it
                // for demo and educational keys, as long as the value has been saved back.
                Aktywacja.KluczKoniec = -1;
                if (Aktywacja.KluczRodzajAktywacji == E_RodzajAktywacji.eDemo)
                {
                    WelvaNex.WywolajOkno(WelvaNex.E_Okna.Aktywacja, true);
                    WelvaNex.UsunOkno(WelvaNex.E_Okna.Aktywacja);
                }
                else
                {
                    WelvaNex.WywolajOkno(WelvaNex.E_Okna.AktywacjaKoncowa, true);
                    WelvaNex.UsunOkno(WelvaNex.E_Okna.AktywacjaKoncowa);
                }
                lStan = -102;
            }

            //Aktywacja ograniczona czasowo
            if ((lStan == 0) && (Aktywacja.iKluczLimitCzasu >= Aktywacja.KluczKoniec) && (Aktywacja.iKluczLimitCzasu > 0) && (Aktywacja.KluczDataUtworzenia.AddDays(Aktywacja.iKluczLimitCzasu).AddHours(23.999) < (DateTime.Now.AddDays(1))))
            {
                MessageBox.Show("Minął okres aktywacji czasowej danych!\nAby kontynuować pracę z firmą należy skontaktować się z dystrybutorem lub firmą Vendoria celem uzyskania kodu aktywacji.", "Aktywacja bazy danych...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (!WelvaNex.StatusZalogowania)
                {
                    WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia).Text = "Nasz Bank...";
                }
                WelvaNex.WywolajOkno(WelvaNex.E_Okna.Aktywacja, true);
                WelvaNex.UsunOkno(WelvaNex.E_Okna.Aktywacja);
                lStan = -102;
            }

            //Aktywacja ograniczona czasowo
            if ((lStan == 0) && (Aktywacja.iKluczLimitCzasu < Aktywacja.KluczKoniec) && (Aktywacja.KluczKoniec > 0) && (Aktywacja.KluczDataUtworzenia.AddDays(Aktywacja.KluczKoniec) < (DateTime.Now.AddDays(1))))
            {
                MessageBox.Show("Minął okres aktywacji czasowej danych!\nAby kontynuować pracę z firmą należy skontaktować się z dystrybutorem lub firmą Vendoria celem uzyskania kodu aktywacji.", "Aktywacja bazy danych...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (!WelvaNex.StatusZalogowania)
                {
                    WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia).Text = "Nasz Bank...";
                }
                WelvaNex.WywolajOkno(WelvaNex.E_Okna.Aktywacja, true);
                WelvaNex.UsunOkno(WelvaNex.E_Okna.Aktywacja);
                lStan = -102;
            }

            //Aktywacja ograniczona czasowo
            if ((lStan == 0) && ((Aktywacja.iKluczLimitCzasu > 0) || (Aktywacja.KluczKoniec > 0)))
            {
                // The larger of the time limit and KluczKoniec decides which value the countdown
                // uses, matching the two expiry checks above.
                if (Aktywacja.iKluczLimitCzasu > Aktywacja.KluczKoniec)
                {
                    TimeSpan ts;

                    ts = DateTime.Now - Aktywacja.KluczDataUtworzenia;

                    // ts.Days truncates. For example, with a limit of 30 and 10.7 days elapsed, 30
                    // - 10 = 20 days are reported. A negative count shows nothing.
                    int iIlosc = Aktywacja.KluczLimitCzasu - ts.Days;

                    if (iIlosc >= 0) MessageBox.Show("Dane firmy posiadają ograniczenie czasowe i za " + iIlosc.ToString() + "  dni staną się niedostępne.\nAby dokonać pełnej aktywacji firmy należy skontaktować się z dystrybutorem lub firmą Vendoria celem uzyskania kodu aktywacji.", "Aktywacja bazy danych...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    
                }
                else
                {
                    TimeSpan ts;
                    ts = DateTime.Now - Aktywacja.KluczDataUtworzenia;
                    int iIlosc = Aktywacja.KluczKoniec - ts.Days;
                    if (iIlosc >= 0) MessageBox.Show("Dane firmy posiadają ograniczenie czasowe i za " + iIlosc.ToString() + "  dni staną się niedostępne.\nAby dokonać pełnej aktywacji firmy należy skontaktować się z dystrybutorem lub firmą Vendoria celem uzyskania kodu aktywacji.", "Aktywacja bazy danych...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    
                }
 
                frm_MainWindow tmp = (frm_MainWindow)WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia);
                tmp.Refresh();
                tmp = null;

            }

            // Last run moves forward only when nothing was blocked, so a detected date change
            // stays detectable.
            if (lStan == 0)
            {
                DateTime dTmp = DateTime.Now;
                // The date-only string round trip drops the time of day, so the value stored as
                // last run is today at midnight.
                Aktywacja.KluczDataOstatniegoUruchomienia = Convert.ToDateTime(dTmp.ToString("yyyy-MM-dd"));
            }

            return lStan;
        }

        /// <summary>
        /// Zerowanie wszystkich wartości dotyczących aktywacji programu.
        /// </summary>
        public static void ZerujDaneAktywacji()
        {
            // Defaults: demo, no key, 60 days to the end and no time limit.
            Aktywacja.sKluczFirma = "";
            Aktywacja.sKluczNip = "";
            Aktywacja.dtKluczDataUtworzenia = DateTime.Now;
            Aktywacja.dtKluczDataOstatniegoUruchomienia = DateTime.Now;
            Aktywacja.sKluczPrefiks = "";
            Aktywacja.sKluczDane = "";
            Aktywacja.KluczKoniec = 60;
            Aktywacja.lKluczRodzajAktywacji = E_RodzajAktywacji.eDemo;
            Aktywacja.lKluczStatusKlucza = E_StatusKlucza.eNoKl;
            Aktywacja.iKluczLimitCzasu = 0;
            WelvaNex.WersjaForte = false;
        }

        /// <summary>
        /// Funkcja sprawdza poprawność prefiksu.
        /// </summary>
        /// <param name="sPrefix_"></param>
        /// <param name="sKlucz_"></param>
        /// <returns>
        /// 0- prefix poprawny
        /// 3- Błąd aplikacji ; 2-letnia wersja
        /// 4- Błąd aplikacji; podszedł nam młodszy klucz
        /// 5- Błąd aplikacji; no wersja
        /// </returns>
        public static int StanPrefiksu(string sPrefix_, string sKlucz_)
        {
            int iStan = 0;
            try
            {
                // Characters 2..4 of the prefix are read as the version number. A mismatch gives
                // 3, but a prefix version newer than the program overwrites that with 4.
                if (WelvaNex.AktualnaWersja != Convert.ToInt32(sPrefix_.Substring(2, 3)))
                {
                    iStan = 3;
                }
                
                if (Convert.ToInt32(sPrefix_.Substring(2, 3)) > WelvaNex.AktualnaWersja)
                {
                    iStan = 4;
                }

            }
            catch
            {
                // A null prefix, one shorter than 5 characters or a non-numeric version field all
                // end up here as 5.
                iStan = 5;
            }
            return iStan;
        }
                /// <summary>
        /// Funkcja sprawdza poprawność prefiksu tylko dla SageMAP
        /// </summary>
        /// <param name="sPrefix_"></param>
        /// <param name="sKlucz_"></param>
        /// <returns>
        /// 0- prefix poprawny
        /// 1- niepoprawny prefiks
        /// 3- Błąd aplikacji ; 2-letnia wersja
        /// </returns>
        private static int StanPrefiksuSageMAP(string sPrefix_, string sKlucz_)
        {
            //Zakladam, ze dlugosc jest ograniczona z gory
            if (sPrefix_.Length < 6)
            {
                return 1;
            }

            // ponizej zakladam, ze dlugosc wystarczy i korzystam z funkcji substring()
            if ("XNB" != sPrefix_.Substring(0, 3))
            {
                return 1;
            }
            // A non-numeric version field throws here, and the exception is caught by the caller's
            // catch as -1001.
            if (WelvaNex.AktualnaWersja != Convert.ToInt32((sPrefix_.Substring(3, 3))))
            {
                return 3;
            }
            return 0;
        }
        /// <summary>
        /// Zaczytuje dane aktywacji.
        /// </summary>
        /// <param name="iFlagi">Parametr zwracany: Flagi odczytane z kodu aktywacji.</param>
        /// <param name="iRodzajAktywacji">Parametr zwracany: Rodzaj aktywacji odczytany z kodu</param>
        /// <returns>Błąd aplikacji jeżeli różny od 0.</returns>
        public static int ZaczytajDaneAktywacjiSageMAP(ref int iFlagi, ref int iRodzajAktywacji, ref string sFirma, ref string sNIP, ref string sPrefix, ref string sKlucz)
        {

            iFlagi = 0;
            iRodzajAktywacji = 0;

            SqlConnection cnn = new  SqlConnection(WelvaNex.CurrCnnStr);
            SqlCommand cmd = new SqlCommand("select top 1 Aktywacja from tbl_wersja ");
            int Blad = 0;

            string sTmpStr = "";
            string sTmpStr2 = "";

            sKluczNipA = "";
            sKluczFirmaA = "";

            try
            {
                cnn.Open();
                cmd.Connection = cnn;
                sTmpStr = Convert.ToString(cmd.ExecuteScalar());
                cmd.CommandText = "select top 1 DaneDod from tbl_wersja ";
                sTmpStr2 = Convert.ToString(cmd.ExecuteScalar());

                // jesli string jest pusty - nie odkodowujemy
                if (sTmpStr != "")
                {
                    sTmpStr=KodowanieRSA.RSADecrypt(sTmpStr);
                    sTmpStr2 = KodowanieRSA.RSADecrypt(sTmpStr2);

                    //rozkodowywuję NIP i nazwę firmy
                    sTmpStr = sTmpStr + ";" + sTmpStr2;

            

                    char[] charsep3 = { ';' };
                    string[] sDecAkt = sTmpStr.Split(charsep3);


                    ///************************ODKODOWANIE NIPU I NAZWY FIRMY*****************************/
                    if (sDecAkt.Length == 6)
                    {
                        sKluczFirma = sDecAkt[1].ToString().Replace("\\", "");
                        sKluczNip = sDecAkt[2].ToString().Replace("\\", "");

                        char[] separator = { '\\' };

                        string[] sDecAktTemp1 = sDecAkt[1].ToString().Split(separator);
                        string[] sDecAktTemp2 = sDecAkt[2].ToString().Split(separator);


                        //wartości domyślne:
                        sFirma = sKluczFirma;
                        sNIP = sKluczNip;

                        //odłączenie ;
                        if (sDecAktTemp1.Length == 2 && sDecAktTemp2.Length == 2)
                        {
                            // These assignments overwrite the defaults with the part before the
                            // backslash, so the comparison below checks the second part against
                            // the first.
                            sKluczFirma = sDecAktTemp1[0].ToString();
                            sKluczNip = sDecAktTemp2[0].ToString();
                            sKluczFirmaA = sDecAktTemp1[1].ToString();
                            sKluczNipA = sDecAktTemp2[1].ToString();

                            // porownujemy czy SQL ma swoje pola zapisane takie same jak w kodzie aktywacji
                            if (sDecAktTemp1[1].ToString() == sKluczFirma && sDecAktTemp2[1].ToString() == sKluczNip && sKluczFirma != "" && sKluczNip != "")
                            {
                                iRodzajAktywacji = 2;

                            }


                        }

                        char[] slash = { '\\' };
                        string[] sDecAktPrefix = sDecAkt[0].Split(slash);
                        // Without exactly one backslash in the first field, prefix and key are
                        // cleared and any type 2 found above is revoked.
                        if (sDecAktPrefix.Length == 2)
                        {
                            sPrefix = sDecAktPrefix[0].ToString();
                            sKlucz = sDecAktPrefix[1].ToString();

                        }
                        else
                        {
                            sPrefix = "";
                            sKlucz = "";
                            iRodzajAktywacji = 0;
                        }

                    }
                    ///**************************************************************/

                }

                if (sKluczPrefiks == null) sKluczPrefiks = "";

                if (sKluczDane == null)
                    sKluczDane = "";

                int iStanPref = StanPrefiksuSageMAP(sPrefix.ToString(), sKlucz.ToString());

                // A return inside try still runs the finally block, so the connection is closed
                // here too.
                if (iStanPref == 1)
                {
                    iRodzajAktywacji = 0;
                    iFlagi = 7; // by klucze zapisalo
                    return 0;   // nie reagujemy w inny sposob na bledny klucz (domyslnie ma byc demo / edukacyjny; iRodzajAktywacji=0)
                }

                VelriTro.SDMObjClass sdmp = new VelriTro.SDMObjClass();

                object stemp = "";
                // The activation library reads prefix, serial, key, firm and NIP from these
                // setters. They must all be set before CheckHK and DeCode.
                object stemp1 = "XNB"; object stemp2 = sPrefix; object stemp3 = sKlucz; object stemp4 =sFirma; object stemp5 = sNIP;

                sdmp.Cmd4("SetPrefix", ref stemp1, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp);
                sdmp.Cmd4("SetSerial", ref stemp2, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp);
                sdmp.Cmd4("SetActiv", ref stemp3, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp);

                sdmp.Cmd4("SetFirmName", ref stemp4, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp);
                sdmp.Cmd4("SetNIP", ref stemp5, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp);

                object obState = false;


                int iErr = 0;
                iErr = (int)sdmp.Cmd4("CheckHK", ref stemp, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp);
                // A non-zero CheckHK result triggers InitHK. Its result is not checked because
                // DeCode overwrites iErr next.
                if (iErr != 0)
                {
                    iErr = (int)sdmp.Cmd4("InitHK", ref stemp, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp);
                }


                iErr = (int)sdmp.Cmd4("DeCode", ref stemp, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp);
                // Flags are read only when decoding succeeded. Otherwise iFlagi stays 0 and the
                // type stays as set from the stored fields.
                if (iErr == 0)
                {

                    iErr = (int)sdmp.Cmd4("IsEduk", ref obState, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp);
                    if (iErr == 0)
                    {
                        if (Convert.ToBoolean(obState)) iFlagi += 0x10;
                    }

                    iErr = (int)sdmp.Cmd4("GetActState", ref obState, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp);
                   
                    
                    if (iErr == 0)
                    {
                        switch (Convert.ToInt32(obState))
                        {
                            // States 0 and 1 do not downgrade a type 2 already confirmed by
                            // matching firm and NIP copies. States 3 and 4 always force 2 and add
                            // 8.
                            case 0: if (iRodzajAktywacji != 2) iRodzajAktywacji = 0; break;
                            case 1: if (iRodzajAktywacji != 2) iRodzajAktywacji = 1; break;
                            case 2: iRodzajAktywacji = 2; break;
                            case 3:
                            case 4: iRodzajAktywacji = 2; iFlagi += 8; break;
                        }
                    }

                    int iFlaga0 = 0;
                    iErr = (int)sdmp.Cmd4("GetFlag1", ref obState, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp);
                    if (iErr == 0)
                    {
                        // GetFlag1 counts only for a non-zero activation type.
                        if (iRodzajAktywacji != 0)
                        {
                            if (Convert.ToBoolean(obState)) iFlaga0 = 1;
                        }
                    }

                    iFlagi += iFlaga0;

                    /************* ODCZYT FLAG PREMIUM I FORTE ***************/
                    
                    int Flaga2 = 4;
                    int Flaga3 = 2;
                    iErr = (int)sdmp.Cmd4("GetFlag2", ref obState, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp);
                    if (iErr == 0)
                    {
                        if (Convert.ToBoolean(obState))
                        {
                            Flaga2 = 4;
                        }
                        else
                        {
                            Flaga2 = 0;
                        }
                    
                    }

                    iErr = (int)sdmp.Cmd4("GetFlag3", ref obState, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp, ref stemp);
                    if (iErr == 0)
                    {
                        if (Convert.ToBoolean(obState))
                        {
                            Flaga3 = 2;
                        }
                        else
                        {
                            Flaga3 = 0;
                        }
                    }

                    iFlagi += Flaga2;
                    iFlagi += Flaga3;
                   
                    /************* ODCZYT FLAG PREMIUM I FORTE KONIEC ***************/
                
                }
               
                Blad = 0;
            }
            catch
            {
                Blad = -1001;
            }
            finally
            {
                // Runs on every path, including the early return and exceptions, which are
                // reported as -1001.
                cnn.Close();
                cnn.Dispose();
                cmd.Dispose();
            }
            return Blad;
        }


        /// <summary>
        /// Odczytuje dane aktywacji - wykonuje samo odkodowanie i podstawienie pod odpowednie zmienne.
        /// </summary>
        /// <returns>
        /// Błąd aplikacji jeżeli różny od 0.
        /// </returns>

        public static Int64 ZaczytajDaneAktywacji()
        {
            // This repeats ZerujDaneAktywacji, so every field has a defined default even if
            // decoding fills only some of them.
            Int64 lStan = 0;
            Aktywacja.sKluczFirma = "";
            Aktywacja.sKluczNip = "";
            Aktywacja.dtKluczDataUtworzenia = DateTime.Now;
            Aktywacja.dtKluczDataOstatniegoUruchomienia = DateTime.Now;
            Aktywacja.sKluczPrefiks = "";
            Aktywacja.sKluczDane = "";
            Aktywacja.KluczKoniec = 60;
            Aktywacja.lKluczRodzajAktywacji = E_RodzajAktywacji.eDemo;
            Aktywacja.lKluczStatusKlucza= E_StatusKlucza.eNoKl;
            Aktywacja.iKluczLimitCzasu = 0;
            WelvaNex.WersjaForte = false;
         
            //aktywacja bazy glownej
            string sErr = string.Empty;
            string stCnnTmp = WelvaNex.CurrCnnStr;
            string sKey2 = string.Empty;
            string sMainCnn = string.Empty;
            NB.auth au = new NB.auth();
            // sKey2 takes outputs that are ignored here. The date-limit value comes back in sErr
            // and the modifier digits in sMainCnn.
            au.fnCmd("DekodujKodBazyDB", ref sKluczDane, ref sKluczNip, ref sMainCnn, ref sErr, ref sKey2, ref sKey2, ref sKey2, ref sKluczPrefiks, ref sKluczFirma, ref stCnnTmp);

            string sDataBaza = string.Empty;
            // The prefix version is checked before any database linking. States 3, 4 and 5 map to
            // -1003, -1004 and -1005 and leave the defaults set above.
            int iStan = StanPrefiksu(sKluczPrefiks, "");
            if (iStan==3)
            {
                return -1003;
            }
            if (iStan==4)
            {
                return -1004;
            }
            if(iStan==5)
            {
                return -1005;
            }

            if(Aktywacja.CzyWielofirmowa(Aktywacja.sKluczPrefiks))
            {
                SqlConnection aktywcnn = new SqlConnection(WelvaNex.CurrCnnStr);
                SqlCommand aktywcmd = new SqlCommand();
                aktywcmd.Connection = aktywcnn;
                aktywcmd.CommandType= CommandType.Text;
                aktywcmd.CommandText = "select top 1 Aktywacja2 from tbl_Wersja";

                aktywcnn.Open();
                sDataBaza = KodowanieRSA.RSADecrypt(aktywcmd.ExecuteScalar().ToString());
                aktywcnn.Close();
                // An empty Aktywacja2 means the database is not linked to a main database, so
                // serial comparison is skipped.
                if (!string.IsNullOrEmpty(sDataBaza))
                {
                    au.fnCmd("DekodujKodBazyDB",ref sKey2, ref sKey2, ref sMainCnn, ref sErr, ref sKey2, ref sKey2, ref sKey2, ref sKey2, ref sKey2, ref sDataBaza);
                    WelvaNex.BazaGlownaCnnStr = sDataBaza;

                    string stm0 = string.Empty;
                    string stm1 = string.Empty;
                    aktywcnn.ConnectionString = WelvaNex.CurrCnnStr;
                    aktywcmd.CommandText = "select top 1 nrSeryjny from tbl_Wersja";
                    aktywcnn.Open();
                    stm0 = KodowanieRSA.RSADecrypt(aktywcmd.ExecuteScalar().ToString());
                    aktywcnn.Close();

                    bool isOK = false;

                    try{
                        aktywcnn.ConnectionString = sDataBaza;
                        aktywcmd.CommandText = "select top 1 nrSeryjny from tbl_Wersja";
                        aktywcnn.Open();
                        stm1 = KodowanieRSA.RSADecrypt(aktywcmd.ExecuteScalar().ToString());
                        aktywcnn.Close();

                        isOK = true;

                    }
                    catch(SqlException ex){
                        
                        isOK = false;
                        string NL = Environment.NewLine;
                        MessageBox.Show("Zmieniono parametry dostępu do bazy głównej, bazy zostaną rozłączone. Ustaw poprawne parametry." + NL + NL + "Komunikat błędu: " + NL + ex.Message, "Nasz Bank", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        // Clearing Aktywacja2 disconnects the main database. The next start then
                        // skips this whole block.
                        aktywcnn.ConnectionString = WelvaNex.CurrCnnStr;
                        aktywcmd.CommandText = "update tbl_Wersja set Aktywacja2 = ''";
                        aktywcnn.Open();
                        aktywcmd.ExecuteNonQuery();
                        aktywcnn.Close();

                    }

                    if (isOK)
                    {

                        if (stm0 != stm1)
                        {

                            string stSerialSlave = string.Empty;
                            string stSerialMain = string.Empty;

                            // Characters 6..9 of each decrypted serial are compared. Beyond that,
                            // serials may differ and are then synchronised from the main database.
                            if (!string.IsNullOrEmpty(stm0)) stSerialSlave = stm0.Substring(6, 4);

                            if (!string.IsNullOrEmpty(stm1)) stSerialMain = stm1.Substring(6, 4);

                            if (stSerialSlave != stSerialMain)
                            {
                                // odłączyć bazę główną
                                MessageBox.Show("Niezgodność numerów seryjnych. Baza zostanie odłączona od bazy głównej.", "Nasz Bank", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                                aktywcnn.ConnectionString = WelvaNex.CurrCnnStr;
                                aktywcmd.CommandText = "update tbl_Wersja set Aktywacja2 = ''";
                                aktywcnn.Open();
                                aktywcmd.ExecuteNonQuery();
                                aktywcnn.Close();
                            }
                            else
                            {
                                // The serial parts match but the full strings differ, so the main
                                // database's serial is copied into the local one, encrypted again.
                                aktywcnn.ConnectionString = WelvaNex.CurrCnnStr;
                                aktywcmd.CommandText = "update tbl_Wersja set nrSeryjny = @nrSeryjny";
                                aktywcmd.Parameters.AddWithValue("@nrSeryjny", KodowanieRSA.RSAEncrypt(stm1));
                                aktywcnn.Open();
                                aktywcmd.ExecuteNonQuery();
                                aktywcnn.Close();
                            }

                        }
                    }
                }

                aktywcmd.Dispose();
                aktywcnn.Dispose();

            }

          

            //przypisanie obsługi daty kluczowej dla wersji "time-limit"
            if (sErr == string.Empty) sErr = Aktywacja.KluczKoniec.ToString();
            Aktywacja.KluczKoniec = Convert.ToInt16(sErr);
            Aktywacja.iKluczLimitCzasu = Convert.ToInt16(sErr);

            //odkodowanie modyfikatorów aktywacji
          
            sMainCnn = sMainCnn.PadLeft(5, '0');
            try
            {
                //obsługa flagi forte
                WelvaNex.WersjaForte = sMainCnn[4].ToString() == "1";
              
                if (WelvaNex.WersjaForte)
                {
                    WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia).Text = "Nasz Bank " + " " + WelvaNex.AktualnaWersjaOdmiana + " Professional - " + Aktywacja.KluczFirma;
                }
                else
                {
                    WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia).Text = "Nasz Bank " + " " + WelvaNex.AktualnaWersjaOdmiana + " Standard - " + Aktywacja.KluczFirma;
                }
                
                //współpraca premium
                WelvaNex.WspolpracaPremium = sMainCnn[2].ToString() == "1";

                //forte w integracji z FK
                WelvaNex.WspolpracaFKForte = sMainCnn[2].ToString() == "1" && WelvaNex.WersjaForte;
                
                WelvaNex.WspolpracaKD = sMainCnn[3].ToString() == "1";

                // Wersja edukacyjna, pełna
                if(sMainCnn[0].ToString() == "1")
                {
                    lKluczRodzajAktywacji = E_RodzajAktywacji.eEduk;
                }
                else
                {
                     lKluczRodzajAktywacji = E_RodzajAktywacji.eFull;
                     lKluczStatusKlucza   = E_StatusKlucza.eWstKl;
                }

                //jesli brak nr fabrycznego to zawsze dajemy demo
                if (Aktywacja.sKluczPrefiks.Replace(ConstPrefix, "").Replace("-", "").Length == 11)
                {
                    if(Aktywacja.sKluczPrefiks.Replace(ConstPrefix, "").Replace("-", "").Substring(3, 4) == "0000") 
                    {
                        lKluczRodzajAktywacji = E_RodzajAktywacji.eDemo;
                        lKluczStatusKlucza = E_StatusKlucza.eNoKl;
                    }
                }

                //wylaczanie wersji edukacyjnej
                if (Aktywacja.KluczKoniec == 0)
                {
                    lKluczStatusKlucza = E_StatusKlucza.eFullKl;
                    lKluczRodzajAktywacji = E_RodzajAktywacji.eFull;
                }
            
                //okresowy HelpDesk
                if (sMainCnn[1].ToString() == "1")
                {
                   lKluczStatusKlucza   = E_StatusKlucza.eHKSvKl;
                }

            }
            catch (Exception ex)
            {
                // Reports -1001 when a modifier string cannot be interpreted, leaving the state as
                // set so far.
                MessageBox.Show("Uszkodzenie bazy danych!\nProgram nie może kontynuować !" + ex.Message, "");
                lStan = -1001;
            }


            return lStan;
        }
        /// <summary>
        /// Zeruje dane integracji przy zmianie bazy.
        /// </summary>
        private static void ZerujDaneIntegracji()
        {
            // Integration type is reset in memory before the table check, so it is "BRAK" even if
            // the stored data cannot be cleared.
            Integracja.FKx = "BRAK";

            string s = "select isnull(count(*), 0)  from tbl_DaneIntegracji";
            SqlCommand cmd = new SqlCommand(s);
            SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);
            cmd.CommandType = CommandType.Text;
            int err=0;
            try
            {   cnn.Open();
                cmd.Connection = cnn;
                object o = cmd.ExecuteScalar();
                // The procedure runs only when rows exist. It writes empty credentials and version
                // 0 over them.
                if (o.ToString() != "0")
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    s = "sp_ZAPISZ_DANE_INTEGRACJI";
                    cmd.CommandText = s;
                    SqlParameter par = null;
                   
                    
                    par = new SqlParameter("RodzajFK", SqlDbType.VarChar, 3, "RodzajFK"); par.Value = "FK"; cmd.Parameters.Add(par);
                    par = new SqlParameter("RodzajLogowania", SqlDbType.VarChar, 10, "RodzajLogowania"); par.Value = ""; cmd.Parameters.Add(par);
                    par = new SqlParameter("Server", SqlDbType.VarChar, 200, "Server"); par.Value = ""; cmd.Parameters.Add(par);
                    par = new SqlParameter("Baza", SqlDbType.VarChar, 200, "Baza"); par.Value = ""; cmd.Parameters.Add(par);
                    par = new SqlParameter("User", SqlDbType.VarChar, 30, "User"); par.Value = ""; cmd.Parameters.Add(par);
                    par = new SqlParameter("Haslo", SqlDbType.VarChar, 100, "Haslo"); par.Value = ""; cmd.Parameters.Add(par);
                    par = new SqlParameter("Info", SqlDbType.VarChar, 1000, "Info"); par.Value = ""; cmd.Parameters.Add(par);                    
                    par = new SqlParameter("UserSV", SqlDbType.VarChar, 100, "UserSV"); par.Value = ""; cmd.Parameters.Add(par);
                    par = new SqlParameter("HasloSV", SqlDbType.VarChar, 100, "HasloSV"); par.Value = ""; cmd.Parameters.Add(par);
                    par = new SqlParameter("Wersja", SqlDbType.Int, 4, "Wersja"); par.Value = 0; cmd.Parameters.Add(par);

                    err = Convert.ToInt32(cmd.ExecuteScalar());
                }
            }
            catch
            {
                MessageBox.Show("Podczas zapisu danych integracji wystąpiły błędy!");
            }
            finally
            {
                cmd.Dispose();
                cnn.Close();
            }
            // This reloads integration settings whether or not the save succeeded.
            WelvaNex.ZaczytajDaneFK();
        }

        /// <summary>
        /// Tworzy kartę aktywacyjną.
        /// </summary>
        /// <returns>Kod błędu, 0 jeżeli nie wystąpią żadne błędy.</returns>
        public static Int64 KartaAktywacyjna()
        {
            

            Int64 tmpGLOaktywacja = 0;

            //Sprawdzenie czy dane nie są demo
            if (sKluczPrefiks.Length < 4 || sKluczPrefiks.Substring(0, 3) != Aktywacja.ConstPrefix)
            {
                MessageBox.Show("Dane w wersji demo nie mogą być aktywowane", "Aktywacja", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return -200;
            }

            try
            {
                object o = null;
                // The first three prefix characters serve as the library prefix. The serial is the
                // full prefix.
                object stmp1 = sKluczPrefiks.Substring(0, 3);
                object stmp2 = sKluczPrefiks;
                object stmp3 = sKluczDane;
                object stmp4 = sKluczFirma;
                object stmp5 = sKluczNip;

                VelriTro.SDMObjClass sdmp = new VelriTro.SDMObjClass();
                sdmp.Cmd4("SetPrefix", ref stmp1, ref o, ref o, ref o, ref o, ref o, ref o, ref o);
                sdmp.Cmd4("SetSerial", ref stmp2, ref o, ref o, ref o, ref o, ref o, ref o, ref o);
                sdmp.Cmd4("SetActiv", ref stmp3, ref o, ref o, ref o, ref o, ref o, ref o, ref o);
                sdmp.Cmd4("SetFirmName", ref stmp4, ref o, ref o, ref o, ref o, ref o, ref o, ref o);
                sdmp.Cmd4("SetNIP", ref stmp5, ref o, ref o, ref o, ref o, ref o, ref o, ref o);
                stmp5 = "NaszBank";
                sdmp.Cmd4("SetExeInfo", ref stmp5, ref o, ref o, ref o, ref o, ref o, ref o, ref o);
                stmp5 = "";
                sdmp.Cmd4("SetFirmPath", ref stmp5, ref o, ref o, ref o, ref o, ref o, ref o, ref o);
                stmp5 = "Brak";
                sdmp.Cmd4("SetLicInfo", ref stmp5, ref o, ref o, ref o, ref o, ref o, ref o, ref o);
                stmp5 = "Other";
                sdmp.Cmd4("SetFamily", ref stmp5, ref o, ref o, ref o, ref o, ref o, ref o, ref o);
                // The return value is the library's code for the card. Any exception, including a
                // missing library, gives -100.
                tmpGLOaktywacja = (int)sdmp.Cmd4("Karta", ref o, ref o, ref o, ref o, ref o, ref o, ref o, ref o);
                sdmp = null;
            }
            catch
            {
                tmpGLOaktywacja = -100;
            }

            return tmpGLOaktywacja;
        }


        /// <summary>
        /// Sprawdza czy dane mają być usunięte na podstawie aktywacji w wersji demo.
        /// </summary>
        /// <param name="sPrefiksLubNazwa">Numer programu (prefix) podany przez użytkownika lub jeżeli SPRAWDZ wprowadzona jest nazwa firmy podana przez użytkownika.</param>
        /// <param name="sKluczLubNIP">Wprowadzony kod aktywacji przez użytkownika lub jeżeli SPRAWDZ wprowadzony jest NIP.</param>
        /// <param name="bCzyKlucz">Jeżeli TRUE sprawdzane jest czy wprowadzony klucz jest na prawidłowy (NumerProgramu, Kod aktywacji).</param>
        /// <param name="S_Klucza">Status klucza: 
        ///     eNoKl =82000;          /// Brak klucza
        ///    eWstKl=82001;         /// Klucz do wstępnej aktywacji
        ///    eFullKl=82002;        /// Pełny klucz aktywujący
        ///    eHKKl=82003;          /// Klucz do ponownej aktywacji Home i Bussiness
        ///    eHKSvKl =82004         /// Klucz serwisowy</param>
        /// <returns>Błędy zwrócone przez bibliotekę aktywacji.</returns>
        public static Int64 SprawdzAktywacjeDoUsuniecia(string sPrefiksLubNazwa, string sKluczLubNIP, bool bCzyKlucz, ref E_StatusKlucza S_Klucza)
        {
            Int64 lStan = 0;

            try
            {
                object obj = null;
                VelriTro.SDMObjClass sdmp = new VelriTro.SDMObjClass();

                object stmp1, stmp2, stmp3, stmp4, stmp5;

                if (bCzyKlucz)
                {
                    //sprawdzenie stanu wpisanego klucza o numerze programu i klucza aktywacji
                    if (sPrefiksLubNazwa.Length < 3) { sdmp = null; return 0; }

                    // The comparison ignores case, so "nb" is accepted and passed on as "NB". Any
                    // other start returns -300.
                    if (sPrefiksLubNazwa.Substring(0, 2).ToUpper() == ConstPrefix)
                        stmp1 = sPrefiksLubNazwa.Substring(0, 2).ToUpper();
                    else
                    {
                        sdmp = null;
                        return -300;
                    }
                    stmp2 = sPrefiksLubNazwa;
                    stmp3 = sKluczLubNIP;
                    stmp4 = sKluczFirma;
                    stmp5 = sKluczNip;
                }
                else
                {
                    //sprawdzenie aktualnego klucza
                    stmp1 = sKluczPrefiks.Substring(0, 3);
                    stmp2 = sKluczPrefiks;
                    stmp3 = sKluczDane;
                    stmp4 = sPrefiksLubNazwa;
                    stmp5 = sKluczLubNIP;
                }

                sdmp.Cmd4("SetPrefix", ref stmp1, ref obj, ref obj, ref obj, ref obj, ref obj, ref obj, ref obj);
                sdmp.Cmd4("SetSerial", ref stmp2, ref obj, ref obj, ref obj, ref obj, ref obj, ref obj, ref obj);
                sdmp.Cmd4("SetActiv", ref stmp3, ref obj, ref obj, ref obj, ref obj, ref obj, ref obj, ref obj);
                sdmp.Cmd4("SetFirmName", ref stmp4, ref obj, ref obj, ref obj, ref obj, ref obj, ref obj, ref obj);
                sdmp.Cmd4("SetNIP", ref stmp5, ref obj, ref obj, ref obj, ref obj, ref obj, ref obj, ref obj);

                object oState = false;

                lStan = (int)sdmp.Cmd4("DeCode", ref obj, ref obj, ref obj, ref obj, ref obj, ref obj, ref obj, ref obj);
                // Status is reset before reading, so a failed GetActState leaves eNoKl. Library
                // states 0..4 map in order onto the enum.
                S_Klucza = E_StatusKlucza.eNoKl;
               
                int iErr = (int)sdmp.Cmd4("GetActState", ref oState, ref obj, ref obj, ref obj, ref obj, ref obj, ref obj, ref obj);

                if (iErr == 0)
                {
                    switch (Convert.ToInt32(oState))
                    {
                        case 0: S_Klucza = E_StatusKlucza.eNoKl; break;
                        case 1: S_Klucza = E_StatusKlucza.eWstKl; break;
                        case 2: S_Klucza = E_StatusKlucza.eFullKl; break;
                        case 3: S_Klucza = E_StatusKlucza.eHKKl; break;
                        case 4: S_Klucza = E_StatusKlucza.eHKSvKl; break;
                    }
                }

                    sdmp = null;
            }
            catch
            {
                lStan = -100;
            }

            return lStan;
        }

        /// <summary>
        /// Zapisuje dane aktywacji do bazy danych.
        /// </summary>
        /// <param name="NowaData">Flaga informujaca o wykonaniu aktywacji (true) lub konta usługowego (false) [tylko wersje demo]</param>
        public static void ZapiszDaneAktywacjiDoUsuniecia(bool NowaData)
        {
            SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);
            SqlCommand cmd = new SqlCommand();
            string sText;
            string sHeader;

            // The stored layout is prefix\key;firm in Aktywacja and nip;created;last run;end in
            // DaneDod. This must stay compatible with the six-field split used on reading.
            sText = KluczPrefiks + "\\" + KluczDane + ";" + KluczFirma;
            sHeader = "";
            // true stamps today as last run (new activation). false keeps the stored last-run
            // date.
            if (NowaData)
            {
                sHeader += sKluczNip + ";" + dtKluczDataUtworzenia.ToString("yyyy-MM-dd") + ";" + DateTime.Now.ToString("yyyy-MM-dd") + ";" + KluczKoniec.ToString();
            }
            else
            {
                sHeader += sKluczNip + ";" + dtKluczDataUtworzenia.ToString("yyyy-MM-dd") + ";" + dtKluczDataOstatniegoUruchomienia.ToString("yyyy-MM-dd") + ";" + KluczKoniec.ToString();
            }
            sText = KodowanieRSA.RSAEncrypt(sText);
            sHeader = KodowanieRSA.RSAEncrypt(sHeader);
            cmd.CommandText = "update tbl_wersja set Aktywacja = @Aktywacja, DaneDod = @DaneDod";
            cmd.Parameters.AddWithValue("@Aktywacja", sText);
            cmd.Parameters.AddWithValue("@DaneDod", sHeader);

            try
            {
                cnn.Open();
                cmd.Connection = cnn;
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                cnn.Close();
                cnn.Dispose();
                cmd.Dispose();
            }

        }


        /// <summary>
        /// Zapisuje dane aktywacji do bazy danych.
        /// </summary>
        /// <param name="sKluczFirmaTmp">Nazwa firmy.</param>
        /// <param name="sKluczNipTmp">NIP firmy.</param>


        public static void ZapiszDaneAktywacjiDoUsuniecia(string sKluczFirmaTmp, string sKluczNipTmp)
        {

            // Nothing is written when neither firm nor NIP changed.
            if (sKluczFirmaTmp == Aktywacja.sKluczFirma && sKluczNipTmp == Aktywacja.sKluczNip)
            {
                // dane aktywacji nie ulegly zmianie
            }
            else
            {

                SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);
                SqlCommand cmd = new SqlCommand();
                //
                // wywolujacy funkcje tego nie poprawia ...
                //
                sKluczFirma = sKluczFirmaTmp;
                sKluczNip = sKluczNipTmp;

                try
                {
                    cnn.Open();
                    cmd.Connection = cnn;
                }
                catch
                {
                }
                // ustawienie daty wygasniecia na 30 dni liczonych od momentu zmiany nazwy firmy lub nipu
                DateTime sDataWstecz;

                // For a full key, changing firm or NIP leaves 30 more days. The prefix and key are
                // re-read from the database because the values in memory may already differ.
                if (KluczRodzajAktywacji == E_RodzajAktywacji.eFull && KluczStatusKlucza == E_StatusKlucza.eFullKl)
                {
                    sDataWstecz = DateTime.Now.AddDays(30);

                    // korzystam z bazy, bo prefiks i klucz w pamięci mogą być już zmienione
                    try
                    {
                        cmd.CommandText = "select top 1 PrefiksProgramu from tbl_Wersja";
                        sKluczPrefiks = (string)cmd.ExecuteScalar();
                        cmd.CommandText = "select top 1 KodProgramu from tbl_Wersja";
                        sKluczDane = (string)cmd.ExecuteScalar();
                    }
                    catch
                    {
                    }
                }
                else
                {
                    sDataWstecz = DateTime.Now;
                }

                TimeSpan ts;
                ts = new TimeSpan();

                if (KluczRodzajAktywacji == E_RodzajAktywacji.eFull)
                {
                    // KluczKoniec counts days from creation. For example, a key created 100 days
                    // ago gets 130 for a full key. For a non-final full key it gets 100, meaning
                    // it is due now.
                    ts = sDataWstecz - dtKluczDataUtworzenia;
                    Aktywacja.KluczKoniec = ts.Days;
                }

                string sText = "";
                string sHeader = "";

                sText = KluczPrefiks + "\\" + KluczDane + ";" + sKluczFirmaTmp;
                sHeader += sKluczNipTmp + ";" + dtKluczDataUtworzenia.ToString("yyyy-MM-dd") + ";" + dtKluczDataOstatniegoUruchomienia.ToString("yyyy-MM-dd") + ";" + KluczKoniec.ToString();

                sText = KodowanieRSA.RSAEncrypt(sText);
                sHeader = KodowanieRSA.RSAEncrypt(sHeader);
                cmd.CommandText = "update tbl_wersja set firma = @firma,nip = @nip, Aktywacja = @Aktywacja, DaneDod = @DaneDod";
                // A null firm or NIP is stored as SQL NULL rather than failing parameter
                // conversion.
                cmd.Parameters.AddWithValue("@firma", (object)sKluczFirmaTmp ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@nip", (object)sKluczNipTmp ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@Aktywacja", sText);
                cmd.Parameters.AddWithValue("@DaneDod", sHeader);
                try
                {
                    cmd.ExecuteNonQuery();
                    MessageBox.Show("Dane firmy zostały zmienione.", "Zmiana danych firmy...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    cnn.Close();
                    cnn.Dispose();
                    cmd.Dispose();
                    // Reloads from the database in finally, so the in-memory state is rebuilt even
                    // after a failed update.
                    Aktywacja.ZaczytajDaneAktywacji();
                }
            }
        }

        /// <summary>
        /// Zapisuje dane aktywacji do bazy danych.
        /// </summary>
        /// <param name="sPrefiks">Numer programu.</param>
        /// <param name="sDane">Kod aktywcji.</param>
        public static void ZapiszDaneAktywacjiDoUsuniecia(string sPrefiks, string sDane, bool bNewDaty)
        {
            // Nothing is written when prefix and key are unchanged.
            if (Aktywacja.sKluczPrefiks == sPrefiks && Aktywacja.sKluczDane == sDane)
            {
                // dane aktywacji nie ulegly zmianie
            }
            else
            {
                SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);
                SqlCommand cmd = new SqlCommand();
                int err = 0;
                
                sKluczDane = sDane;
                sKluczPrefiks = sPrefiks;

                string sText = sPrefiks + "\\" + sDane + ";" + sKluczFirma;
                string sHeader = "";
                // err is 0 here, so the header is always saved with an end value of 0.
                KluczKoniec = err;
                if (bNewDaty)
                {
                    sHeader += sKluczNip + ";" + dtKluczDataUtworzenia.ToString("yyyy-MM-dd") + ";" + DateTime.Now.ToString("yyyy-MM-dd") + ";" + KluczKoniec.ToString();
                }
                else
                {
                    sHeader += sKluczNip + ";" + dtKluczDataUtworzenia.ToString("yyyy-MM-dd") + ";" + dtKluczDataOstatniegoUruchomienia.ToString("yyyy-MM-dd") + ";" + KluczKoniec.ToString();
                }
                sText = KodowanieRSA.RSAEncrypt(sText);
                sHeader = KodowanieRSA.RSAEncrypt(sHeader);
                cmd.CommandText = "update tbl_wersja set Aktywacja = @Aktywacja, DaneDod = @DaneDod";
                cmd.Parameters.AddWithValue("@Aktywacja", sText);
                cmd.Parameters.AddWithValue("@DaneDod", sHeader);
                try
                {
                    cnn.Open();
                    cmd.Connection = cnn;
                    cmd.ExecuteNonQuery();
                    MessageBox.Show("Numer programu został zmieniony", "Zmiana danych firmy...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    cnn.Close();
                    cnn.Dispose();
                    cmd.Dispose();
                    Aktywacja.ZaczytajDaneAktywacji();

                }
            }

        }

               /// <summary>
        /// Funkcja do kontroli licencji dla SageMAP
        /// Retrun:
        ///  0->OK
        /// -1001 bledy dostępu do bazy
        /// </summary>
        public static Int64 Sprawdz()
        {

            int iFlagi = 0;
            // The starting value 2 is reset to 0 inside the call. Only the returned code (0 or
            // -1001) is used.
            int iRodzajAktywacji = 2;
            string sFirma = "";
            string sNIP = "";
            string sPrefix = "";
            string sKlucz = "";

            return ZaczytajDaneAktywacjiSageMAP(ref iFlagi, ref iRodzajAktywacji, ref sFirma, ref sNIP, ref sPrefix, ref sKlucz);


        }



        /// <summary>
        /// Funkcja sprawdzająca czy wersja pracy jest wielofirmowa.
        /// </summary>
        /// <returns></returns>
        public static bool CzyWielofirmowa()
        {
            // A null prefix counts as single-firm. Shorter than 4 characters makes Substring
            // throw, which is reported and gives false.
            if (KluczPrefiks == null) return false;

            int tmp = 0;
            
            
            try {
                if (KluczPrefiks.Length > 0) { 
                // The two characters before the last two are parsed as a number, and bit 8 marks
                // the multi-firm version. For example, "...1234" gives 12, and 12 & 8 = 8, so the
                // result is true.
                tmp = int.Parse(KluczPrefiks.Substring(KluczPrefiks.Length - (4), 2));

                if ((tmp & 8) == 8)
                {
                    return true;
                }
                else
                {
                    return false;
                }

                } else {
                    return false;
                }
            
            }
            catch (Exception e)
            {
                MessageBox.Show("Błąd w funkcji sprawdzającej aktywację wielofirmową (" + e.Message + ").", "NaszBank", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }

        /// <summary>
        /// Funkcja sprawdzająca czy wersja pracy jest wielofirmowa.
        /// </summary>
        /// <returns></returns>
        public static bool CzyWielofirmowa(string nrSeryjny)
        {
            // Only the empty string returns early. null fails on Length inside try and ends as
            // false with a message.
            if (nrSeryjny == "") return false;

            int tmp = 0;


            try
            {
                if (nrSeryjny.Length > 0)
                {
                    // The same bit test as the parameterless overload, applied to the given
                    // serial.
                    tmp = int.Parse(nrSeryjny.Substring(nrSeryjny.Length - (4), 2));

                    if ((tmp & 8) == 8)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                }
                else
                {
                    return false;
                }

            }
            catch
            {
                MessageBox.Show("Błąd w funkcji sprawdzającej aktywację wielofirmową.", "NaszBank", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }

        #region BazaGlowna

        public static bool PrzypisanieDoBazyGlownej()
        {
            WelvaNex.ParametrArray = new object[] { "Przypisanie do bazy głównej" };
            frm_Dolaczanie_Dodaj f = new frm_Dolaczanie_Dodaj();
            f.MdiParent = WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia);
            f.Show();
            return true;
        }

        public static bool PrzypisanieDoBazyGlownejDialog()
        {
            WelvaNex.ParametrArray = new object[] { "Przypisanie do bazy głównej" };
            frm_Dolaczanie_Dodaj f = new frm_Dolaczanie_Dodaj();
            f.MdiParent = WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia);
            f.ShowDialog();
            return true;
        }

        /// <summary>
        /// The result is 1 on success, -1 when old-style licences do not match this prefix, and -3
        /// when the main database lacks the column. Other update errors still return 1. Connection
        /// errors are not caught.
        /// </summary>
        public static int SprawdzPoprawnoscBazyGlownej(string serwer, string baza, string uzytkownik, string haslo, bool zintegrowane)
        {
            SqlConnectionStringBuilder ConnStr = new SqlConnectionStringBuilder();

            ConnStr.Clear();
            ConnStr.DataSource = serwer;
            ConnStr.InitialCatalog = baza;
            if (zintegrowane)
            {
                ConnStr.IntegratedSecurity = zintegrowane;
            }
            else
            {
                ConnStr.UserID = uzytkownik;
                ConnStr.Password = haslo;
            }


            SqlConnection cnn = new SqlConnection(ConnStr.ConnectionString);
            SqlCommand cmd = new SqlCommand();

            cmd.Connection = cnn;
            cmd.CommandType = CommandType.Text;

            cnn.Open();
            cmd.CommandText = "select top 1 nrSeryjny from tbl_Wersja";
            string nrSeryjnyGlowna = cmd.ExecuteScalar().ToString();
            if (WelvaNex.StareLicencje)
            {
                // With old-style licences, the main database's serial must equal this program's
                // prefix before linking.
                if (KodowanieRSA.RSADecrypt(nrSeryjnyGlowna) != Aktywacja.KluczPrefiks) { if (cnn.State != ConnectionState.Closed) cnn.Close(); return -1; }
            }
            if (cnn.State != ConnectionState.Closed) cnn.Close();
            cnn.ConnectionString = WelvaNex.CurrCnnStr;
            cnn.Open();
            // Aktywacja2 holds the encrypted connection string of the main database.
            // ZaczytajDaneAktywacji and UstawCnnBazyGlownej read it back.
            cmd.CommandText = "update tbl_Wersja set Aktywacja2 = @Aktywacja2";
            cmd.Parameters.AddWithValue("@Aktywacja2", KodowanieRSA.RSAEncrypt(ConnStr.ConnectionString));
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The older format is recognised by the server's error text, so this depends on
                // the message language being English.
                if (ex.Message.IndexOf("invalid column name", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    MessageBox.Show("Wskazana baza danych jest we wcześniejszym formacie. Proszę uaktulnić bazę.", "Dołączanie bazy danych...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    if (cnn.State != ConnectionState.Closed) cnn.Close();
                    return -3;
                }
                else
                {
                    MessageBox.Show("Błąd podczas aktualizacji pola bazy głównej.", "Dołączanie bazy danych...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }

            if (cnn.State != ConnectionState.Closed) cnn.Close();
            return 1;

        }


        /// <summary>
        /// Bada zgodnosc sumy kontrolnej w wyprodukowanych programmach.
        /// </summary>
        /// <param name="NrSeryjny"></param>
        /// <returns></returns>
        public static string SumaKontrolna(string NrSeryjny)
        {
            /* Policzenie sumy kontrolnej polega na przemnożeniu odpowiedniej liczby (A) przez odpowiednie  
             * kolejne liczby ciągu (B). Wyniki dodajemy do siebie i z przecinka bierzemy dwie ostatnie cyfry*/

            // B   (7  9  3  5  1  3  7  5  4)
            // A np(AB ##A- BB# C##B #ABC- A##)
            // wyniki mnożenia  = e[0] + e[1] + e[2] + e[3] + e[4] + e[5] + e[6] + e[7] + e[8]
            // suma kontrolna = (e[0] + e[1] + e[2] + e[3] + e[4] + e[5] + e[6] + e[7] + e[8]) %100

            string sum = string.Empty;

            // Checksum example for "NB123-4567-89". Digits are read at positions
            // 2,3,4,6,7,8,9,11,12, giving 1..9. Multiplied by these weights they give
            // 7+18+9+20+5+18+49+40+36 = 202, and 202 % 100 = 2, returned as "02". Positions 5 and
            // 10 are skipped, so they are normally separators.
            int[] B = { 7, 9, 3, 5, 1, 3, 7, 5, 4 };//ciąg
            int[] A = new int[9];

            try
            {
                //pobranie wartości liczbowych
                A[0] = int.Parse(NrSeryjny.Substring(2, 1));
                A[1] = int.Parse(NrSeryjny.Substring(3, 1));
                A[2] = int.Parse(NrSeryjny.Substring(4, 1));
                A[3] = int.Parse(NrSeryjny.Substring(6, 1));
                A[4] = int.Parse(NrSeryjny.Substring(7, 1));
                A[5] = int.Parse(NrSeryjny.Substring(8, 1));
                A[6] = int.Parse(NrSeryjny.Substring(9, 1));
                A[7] = int.Parse(NrSeryjny.Substring(11, 1));
                A[8] = int.Parse(NrSeryjny.Substring(12, 1));

                //mnożenie
                int[] AB = new int[9];

                AB[0] = B[0] * A[0];
                AB[1] = B[1] * A[1];
                AB[2] = B[2] * A[2];
                AB[3] = B[3] * A[3];
                AB[4] = B[4] * A[4];
                AB[5] = B[5] * A[5];
                AB[6] = B[6] * A[6];
                AB[7] = B[7] * A[7];
                AB[8] = B[8] * A[8];


                //dodawanie
                int iSuma = 0;
                for (int i = 0; i < 9; i++) { iSuma += AB[i]; }

                //Wyliczenie:
                sum = (iSuma % 100).ToString();

                //dopełnienie do dwóch cyfr
                if (int.Parse(sum) < 10) sum = "0" + sum;
            }
            catch
            {
                sum = string.Empty;
                throw new Exception("Błąd w funkcji \"Suma kontrolna\".");
            }

            return sum;
        }

        #endregion





        /// <summary>
        /// Ustawia connection string bazy głównej.
        /// </summary>
        public static void UstawCnnBazyGlownej()
        {
            string sTmp = WelvaNex.DajWartosc("select top 1 Aktywacja2 from tbl_Wersja");
            // An empty Aktywacja2 means no main database is linked. Whatever the decryption yields
            // becomes the main connection string.
            sTmp = KodowanieRSA.RSADecrypt(sTmp);
            WelvaNex.BazaGlownaCnnStr = sTmp;
        }
    }
}
