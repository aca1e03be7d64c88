/*
 * Logs and counts module usage in tbl_Moduly_Log. OdpiszUzycie inserts one row per use, and
 * OdczytajUzycieZBazy counts the rows for a module; PobierzDaneLicencji sends those counts to the
 * licence server.
 */
using System;

namespace TalveTec
{
    public static class ModulyUzycie
    {
        public enum E_Moduly
        {
            Windykacja = 0,
            E_Przelewy = 1,
            Kadry_i_Place = 2,
            Faktoria = 3
        }
        public static void OdpiszUzycie( E_Moduly mod)
        {


            try
            {
                // Numeric enum value, e.g. Faktoria gives "3", stored in the column that the count
                // query filters on.
                string Modul = Convert.ToInt32(mod).ToString();
                string Wartosc = mod.ToString();
                string User = (WelvaNex.ZalogowanyUzytkownik ?? "").Replace("'", "''");
                string Data = DateTime.Now.ToString();


                // Values are positional and set dateformat ymd runs before the insert; the date
                // text comes from DateTime.Now.ToString().
                WelvaNex.WstawWartosc(@"set dateformat ymd Insert into tbl_Moduly_Log values(" + Modul + ",'" + Wartosc + "','" + User + "','" + Data + "')");



            }
            catch (Exception ex)
            {
                // Errors are shown to the user and not rethrown, so a failed write never stops the
                // caller.
                System.Windows.Forms.MessageBox.Show("Przy odpisywaniu użycia modułu wystąpił błąd" + ex.Message.ToString());
            }

        }


        public static int OdczytajUzycieZBazy(E_Moduly mod)
        {
            int _licznik;
            string Modul = Convert.ToInt32(mod).ToString();

            string sLicznik = WelvaNex.DajWartosc($@"select count(*) from tbl_Moduly_Log where modul = " + Modul);


            // Non-numeric text throws FormatException, which propagates to the caller.
            _licznik = Convert.ToInt32(sLicznik);



            return _licznik;

        }
    }
}
