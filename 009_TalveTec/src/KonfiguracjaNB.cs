/*
 * Keeps named string settings in tbl_KonfiguracjaNB, one row per enum name, reading and writing
 * them through WelvaNex.DajWartosc.
 */
using System;

namespace TalveTec
{
    public static class KonfiguracjaNB
    {
        public enum Ustawienie
        {
          OBVIRO
        }
        public static void Ustaw(Ustawienie m, string Wartosc)
        {
            if (m.ToString().Length > 0)
            {
                // A null value is stored as an empty string, and single quotes are doubled so
                // "a'b" is stored as "a'b" rather than ending the SQL literal.
                string bezpiecznaWartosc = (Wartosc ?? "").Replace("'", "''");
                string sql = @"update tbl_KonfiguracjaNB set Ustawienie = '" + m.ToString() + "', Wartosc = '" + bezpiecznaWartosc + "' where Ustawienie = '" + m.ToString() +
@"'IF @@ROWCOUNT = 0
                   insert into tbl_KonfiguracjaNB(ustawienie,wartosc) values('" + m.ToString() + "' , '" + bezpiecznaWartosc + "')";
                WelvaNex.DajWartosc(sql);
            }
        }
        public static string Pobierz(Ustawienie m)
        {
            string sql = "select wartosc from tbl_KonfiguracjaNB where Ustawienie = '" + m.ToString() + "'";
            string Wartosc =WelvaNex.DajWartosc(sql);
            return Wartosc;
            

        }
    }
}
