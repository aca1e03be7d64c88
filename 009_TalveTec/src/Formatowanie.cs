using System;

namespace TalveTec
{
    /// <summary>
    /// Amounts written out in Polish words for letters and transfer forms. Only the whole part is
    /// written; callers add the currency and the "NN/100" fraction themselves, and the sign too.
    /// </summary>
    public static class Formatowanie
    {
        private static readonly string[] Jednosci = { "", "jeden", "dwa", "trzy", "cztery", "pięć", "sześć", "siedem", "osiem", "dziewięć" };
        private static readonly string[] Nastki = { "dziesięć", "jedenaście", "dwanaście", "trzynaście", "czternaście", "piętnaście", "szesnaście", "siedemnaście", "osiemnaście", "dziewiętnaście" };
        private static readonly string[] Dziesiatki = { "", "", "dwadzieścia", "trzydzieści", "czterdzieści", "pięćdziesiąt", "sześćdziesiąt", "siedemdziesiąt", "osiemdziesiąt", "dziewięćdziesiąt" };
        private static readonly string[] Setki = { "", "sto", "dwieście", "trzysta", "czterysta", "pięćset", "sześćset", "siedemset", "osiemset", "dziewięćset" };
        // Forms of each group's name: 1, 2-4 (not 12-14), and all others.
        private static readonly string[,] Grupy = {
            { "", "", "" },
            { "tysiąc", "tysiące", "tysięcy" },
            { "milion", "miliony", "milionów" },
            { "miliard", "miliardy", "miliardów" },
            { "bilion", "biliony", "bilionów" } };

        /// <summary>
        /// The whole part of the amount in words, e.g. 1234.56 gives "tysiąc dwieście trzydzieści
        /// cztery"; 0 gives "zero". The sign is dropped.
        /// </summary>
        public static string LiczbaSlownie(decimal kwota)
        {
            decimal calosc = Math.Floor(Math.Abs(kwota));
            if (calosc == 0) return "zero";
            string wynik = "";
            int grupa = 0;
            while (calosc > 0)
            {
                int trojka = (int)(calosc % 1000);
                calosc = Math.Floor(calosc / 1000);
                if (trojka > 0)
                {
                    // One thousand is "tysiąc", not "jeden tysiąc".
                    string slowa = (grupa > 0 && trojka == 1) ? "" : Trojka(trojka);
                    if (grupa > 0) slowa = (slowa + " " + Grupy[grupa, Forma(trojka)]).Trim();
                    wynik = (slowa + " " + wynik).Trim();
                }
                grupa++;
            }
            return wynik;
        }

        public static string LiczbaSlownie(double kwota)
        {
            return LiczbaSlownie((decimal)kwota);
        }

        /// <summary>
        /// The same words for amounts in a foreign currency.
        /// </summary>
        public static string DecimalToWords(decimal kwota)
        {
            return LiczbaSlownie(kwota);
        }

        private static string Trojka(int n)
        {
            string s = Setki[n / 100];
            int reszta = n % 100;
            if (reszta >= 10 && reszta < 20) s += " " + Nastki[reszta - 10];
            else s += " " + Dziesiatki[reszta / 10] + " " + Jednosci[reszta % 10];
            return System.Text.RegularExpressions.Regex.Replace(s, " +", " ").Trim();
        }

        // 0: exactly one, 1: ends in 2-4 but not 12-14, 2: all others.
        private static int Forma(int n)
        {
            if (n == 1) return 0;
            int d = n % 10, dd = n % 100;
            if (d >= 2 && d <= 4 && (dd < 12 || dd > 14)) return 1;
            return 2;
        }
    }
}
