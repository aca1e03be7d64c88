/*
 * Fills HTML letter templates that contain #-prefixed markers with data from the "Transakcje"
 * table of a DataSet, and saves a page as an MHT file. TypDzialania picks the marker set: "U" and
 * "M" use document and payment columns, and "N" uses interest-calculation rows. PodmienMakra fills
 * contractor fields from the first row. PodmienMakraTotal sums all rows into totals and their word
 * forms. PrzygotujTabelke must run before PodmienMakraTabelka: it copies the table row holding the
 * markers once per data row and numbers the markers, and PodmienMakraTabelka then fills each
 * numbered marker from its matching row. Every template is passed by ref and replaced with the
 * edited string.
 */
using System;
using System.Linq;
using System.Data.SqlTypes;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.Net.Mail;

namespace TalveTec
{
    static class Pisma
    {
        /// <summary>
        /// Loads the page at url into a CDO message as an MHTML body, then writes that message's
        /// stream to the path in mht, overwriting any existing file.
        /// </summary>
        public static void SaveMht(string url, string mht)
        {


            CDO.Message mhtMsg = new CDO.Message();
            CDO.Configuration config = new CDO.Configuration();
            mhtMsg.Configuration = config;


            // cdoSuppressAll tells CDO not to fetch the page's linked resources (images, frames,
            // style sheets and the like), so only the page itself goes into the MHTML body.
            mhtMsg.CreateMHTMLBody(url, CDO.CdoMHTMLFlags.cdoSuppressAll);





            //save file  
            mhtMsg.GetStream().SaveToFile(mht, ADODB.SaveOptionsEnum.adSaveCreateOverWrite);

        }



        /// <summary>
        /// Fills contractor and date markers from the first row of "Transakcje" and returns the
        /// contractor name through kontrahent. If the table is absent, neither ref argument is
        /// changed.
        /// </summary>
        public static void PodmienMakra(DataSet DS, ref string trescHTML, string TypDzialania, ref string kontrahent)
        {
            DataRow WierszPlanu = null;
            if (DS.Tables["Transakcje"] != null)
            {
                // Needs at least one row. Only this first row is read, so it must carry the
                // contractor columns.
                WierszPlanu = DS.Tables["Transakcje"].Rows[0];
                kontrahent = WierszPlanu["Nazwa"].ToString();
                // "#data" is a prefix of "#dataNr", so the longer marker must be replaced first.
                // Otherwise "#dataNr" would turn into the date followed by "Nr". This marker gets
                // the short date with its hyphens removed.
                trescHTML = trescHTML.Replace("#dataNr", DateTime.Now.ToShortDateString().Replace("-", ""));
                trescHTML = trescHTML.Replace("#data", DateTime.Now.ToShortDateString());
                trescHTML = trescHTML.Replace("#KHNazwa", WierszPlanu["Nazwa"].ToString());
                trescHTML = trescHTML.Replace("#KHKod", WierszPlanu["Kod"].ToString());
                trescHTML = trescHTML.Replace("#KHAdres", WierszPlanu["ulica"].ToString());
                trescHTML = trescHTML.Replace("#KHMiasto", WierszPlanu["Miasto"].ToString());
                trescHTML = trescHTML.Replace("#KHNIP", WierszPlanu["NIP"].ToString());
                trescHTML = trescHTML.Replace("#KHNumer", WierszPlanu["pozycjaKH"].ToString());
                // Accessing a column the table does not have throws, and the empty catch swallows
                // that. Any of the three replacements that ran before the throw stay, and the rest
                // are skipped.
                try
                {
                    trescHTML = trescHTML.Replace("#KHFax", WierszPlanu["Fax"].ToString());
                    trescHTML = trescHTML.Replace("#KHTel1", WierszPlanu["Telefon1"].ToString());
                    trescHTML = trescHTML.Replace("#KHTel2", WierszPlanu["Telefon2"].ToString());
                }
                catch { }
                // The currency marker is filled only for "U"/"M". For other types "#Wal" stays in
                // the text.
                if (TypDzialania == "U" || TypDzialania == "M")
                    trescHTML = trescHTML.Replace("#Wal", WierszPlanu["Waluta"].ToString());

            }
        }

        /// <summary>
        /// Walks every "Transakcje" row to build totals, writes them into the total markers, and
        /// then writes the amount-in-words markers. The word-form markers are replaced for every
        /// TypDzialania, so in "N" mode the payment word forms come out as zero.
        /// </summary>
        public static void PodmienMakraTotal(DataSet DS, ref string trescHTML, string TypDzialania)
        {
            decimal TotalZaplPLN = 0;
            decimal TotalZaplW = 0;
            decimal TotalDokW = 0;
            decimal TotalDokPLN = 0;
            decimal TotalOdsetki = 0;
            decimal TotalOdsetkiPLN = 0;
            decimal TotalOdsetkiW = 0;

            decimal TotalW = 0;
            string kontrW = "";
            int i = 0;
            if (DS.Tables["Transakcje"] != null)
            {
                while (i < DS.Tables["Transakcje"].Rows.Count)
                {
                    DataRow WierszPlanu = DS.Tables["Transakcje"].Rows[i];
                    i++;
                    decimal kurs = 1;
                    // "U"/"M": adds up document amounts, outstanding amounts in złoty and in
                    // currency, and the interest that Odsetki.Wylicz computes for the row's idtr.
                    if (TypDzialania == "U" || TypDzialania == "M")
                    {
                        // KwotaDokW is summed into TotalDokPLN and kwotaDok into TotalDokW, and
                        // the markers at 110–111 swap them back. In the end, "#TotalDokW" shows
                        // the sum of KwotaDokW and "#TotalDokPLN" shows the sum of kwotaDok, the
                        // same pairing the row markers use.
                        TotalDokPLN += Convert.ToDecimal(WierszPlanu["KwotaDokW"]);
                        TotalDokW += Convert.ToDecimal(WierszPlanu["kwotaDok"]);
                        TotalZaplPLN += Convert.ToDecimal(WierszPlanu["DoRozlZl"]);
                        TotalZaplW += Convert.ToDecimal(WierszPlanu["DoRozlWal"]);
                        // Each row's interest is rounded to 2 decimals before it is added. The
                        // total is therefore a sum of rounded values, while the row markers format
                        // the unrounded result.
                        TotalOdsetki += Math.Round(Odsetki.Wylicz(Convert.ToInt32(WierszPlanu["idtr"])), 2);
                    }
                    // "N": each row's Kwota counts once multiplied by the exchange rate
                    // (TotalOdsetki) and once as is (TotalOdsetkiW), each rounded to 3 decimals. A
                    // null rate leaves kurs at 1.
                    if (TypDzialania == "N")
                    {
                        // DataTable column lookup ignores case when the name is unambiguous, so
                        // "kurs" and "Kurs" refer to the same column.
                        if (WierszPlanu["kurs"] != DBNull.Value)
                            kurs = Convert.ToDecimal(WierszPlanu["Kurs"]);
                        TotalOdsetki += Math.Round(Convert.ToDecimal(WierszPlanu["Kwota"]) * kurs,3);
                        TotalOdsetkiW += Math.Round(Convert.ToDecimal(WierszPlanu["Kwota"]) , 3);
                        // The currency is taken from the first row and never changes. kontrW stays
                        // "" in "U"/"M" mode.
                        if (kontrW == "")
                            kontrW = WierszPlanu["Waluta"].ToString();

                    }
                }


                if (TypDzialania == "U" || TypDzialania == "M")
                {
                    // The custom format puts one literal space before the last three integer
                    // digits, so 1234.5 becomes "1 234.50". Larger values keep the extra digits in
                    // front, for example "1234 567.00".
                    trescHTML = trescHTML.Replace("#TotalZapPLN", TotalZaplPLN.ToString("# ##0.00"));
                    trescHTML = trescHTML.Replace("#TotalZapW", TotalZaplW.ToString("# ##0.00"));
                    trescHTML = trescHTML.Replace("#TotalDokW", TotalDokPLN.ToString("# ##0.00"));
                    trescHTML = trescHTML.Replace("#TotalDokPLN", TotalDokW.ToString("# ##0.00"));
                    trescHTML = trescHTML.Replace("#TotalOdsetki", TotalOdsetki.ToString("# ##0.00"));
                }
                if (TypDzialania == "N")
                {
                    trescHTML = trescHTML.Replace("#NTotalOdsetki", TotalOdsetki.ToString("# ##0.00"));
                    trescHTML = trescHTML.Replace("#NWalTotalOdsetki", TotalOdsetkiW.ToString("# ##0.00"));
                    trescHTML = trescHTML.Replace("#NWaluta", kontrW);
                }
                // Holds the sign prefix shared by all the word-form markers below.
                string mns = "";
                // When either total is negative, the word form gets a "minus " prefix and the
                // payment totals and TotalOdsetki are negated. TotalOdsetkiW keeps its sign.
                if (TotalZaplW < 0 || TotalOdsetki < 0)
                {
                    mns = "minus ";
                    TotalZaplW *= -1;
                    TotalZaplPLN *= -1;
                    TotalOdsetki *= -1;
                }

                // These sums are computed after any negation, so they combine absolute values.
                TotalOdsetkiPLN = TotalZaplPLN + TotalOdsetki;
                TotalW = TotalZaplW + TotalOdsetki;
                // The whole part goes through LiczbaSlownie, and the grosze are written as digits.
                // For 123.45, Floor gives 123, (0.45)*100 gives 45, and the text ends "zł 45/100".
                trescHTML = trescHTML.Replace("#SlowniePLN", mns + Formatowanie.LiczbaSlownie(TotalZaplPLN) + " zł " + Math.Round((TotalZaplPLN - Math.Floor(TotalZaplPLN)) * 100).ToString() + "/100");
                // In "U"/"M" mode kontrW is "", so this branch picks Formatowanie.DecimalToWords.
                // LiczbaSlownie is used only when the "N" rows are in PLN.
                if (kontrW == "PLN")
                {
                    trescHTML = trescHTML.Replace("#SlownieW", mns + Formatowanie.LiczbaSlownie(Math.Round(TotalZaplW, 2)) + " " + (Math.Round((TotalZaplW - Math.Floor(TotalZaplW)) * 100).ToString()) + "/100");
                }
                else
                {
                    trescHTML = trescHTML.Replace("#SlownieW", mns + Formatowanie.DecimalToWords(Math.Round(TotalZaplW, 2)) + " " + (Math.Round((TotalZaplW - Math.Floor(TotalZaplW)) * 100).ToString()) + "/100");
                }
                trescHTML = trescHTML.Replace("#SlownieZOdsetkamiPLN", mns + Formatowanie.LiczbaSlownie(TotalOdsetkiPLN) + " zł " + Math.Round((TotalOdsetkiPLN - Math.Floor(TotalOdsetkiPLN)) * 100).ToString() + "/100");
                // TotalW adds the interest to the currency payment total, and no currency name is
                // written between the words and the fraction.
                trescHTML = trescHTML.Replace("#SlownieZOdsetkamiW", mns + Formatowanie.LiczbaSlownie(TotalW) + " " + Math.Round(((TotalW - Math.Floor(TotalW)) * 100)).ToString() + "/100");
                trescHTML = trescHTML.Replace("#NSlownieOdsetki", mns + Formatowanie.LiczbaSlownie(TotalOdsetki) + " zł " + Math.Round((TotalOdsetki - Math.Floor(TotalOdsetki)) * 100).ToString() + "/100");
                // Same PLN/other split as above, but here the currency code itself is written
                // between the words and the fraction.
                if (kontrW == "PLN")
                {
                    trescHTML = trescHTML.Replace("#NWalSlownieOdsetki", mns + Formatowanie.LiczbaSlownie(Math.Round(TotalOdsetkiW, 2)) + " " + kontrW + " " + Math.Round(((TotalOdsetkiW - Math.Floor(TotalOdsetkiW)) * 100)).ToString() + "/100");
                }
                else
                {
                    trescHTML = trescHTML.Replace("#NWalSlownieOdsetki", mns + Formatowanie.DecimalToWords(Math.Round(TotalOdsetkiW, 2)) + " " + kontrW + " " + Math.Round(((TotalOdsetkiW - Math.Floor(TotalOdsetkiW)) * 100)).ToString() + "/100");
                }
            }
        }

        /// <summary>
        /// Turns the single template table row that holds the per-row markers into one row per
        /// "Transakcje" record. Each copy's markers are numbered 1, 2, … so that
        /// PodmienMakraTabelka can fill them.
        /// </summary>
        public static void PrzygotujTabelke(DataSet DS, ref string trescHTML, string TypDzialania)
        {
            string text = trescHTML.ToString();
            // "#TTermin" is looked for whatever the type. The fallback markers are tried only for
            // "U"/"M" or "N", and the first one found locates the row.
            int treci = text.IndexOf("#TTermin");
            if (TypDzialania == "U" || TypDzialania == "M")
            {
                if (treci == -1) treci = text.IndexOf("#TNrDok");
                if (treci == -1) treci = text.IndexOf("#TKDokW");
                if (treci == -1) treci = text.IndexOf("#TKDokPLN");
                if (treci == -1) treci = text.IndexOf("#TKZapPLN");
                if (treci == -1) treci = text.IndexOf("#TKZapW");
                if (treci == -1) treci = text.IndexOf("#TDataDok");
                if (treci == -1) treci = text.IndexOf("#TOdsetki");
                if (treci == -1) treci = text.IndexOf("#TWaluta");
                if (treci == -1) treci = text.IndexOf("#dni");
            }
            if (TypDzialania == "N")
            {
                if (treci == -1) treci = text.IndexOf("#TNDataod");
                if (treci == -1) treci = text.IndexOf("#TNDatado");
                if (treci == -1) treci = text.IndexOf("#TNKwota");
                if (treci == -1) treci = text.IndexOf("#TNOpis");
                if (treci == -1) treci = text.IndexOf("#TNProcent");
                if (treci == -1) treci = text.IndexOf("#TNOdsetki");
                if (treci == -1) treci = text.IndexOf("#TNDni");
                if (treci == -1) treci = text.IndexOf("#dni");
                if (treci == -1) treci = text.IndexOf("#TNWaluta");
                if (treci == -1) treci = text.IndexOf("#TNWalKwota");
                if (treci == -1) treci = text.IndexOf("#TNWalOdsetki");
 
            }
           
                // With no marker in the template, trescHTML is left unchanged. Otherwise the
                // search walks back to the nearest "<tr" and forward to the next "</tr>", so the
                // marker must sit inside such a pair.
                if (treci != -1)
                {
                    while (text.Substring(treci, 3) != "<tr")
                        treci--;
                    int a = treci;
                    while (text.Substring(treci, 5) != "</tr>")
                        treci++;
                    int b = treci += 5;
                    // kryt is the whole row, from "<tr" up to and including "</tr>", and is used
                    // as the template for each copy.
                    string kryt = text.Substring(a, b - a);
                    string lp = "";
                    int i = 0;
                    int l = 0;
                    if (DS.Tables["Transakcje"] != null)
                        l = DS.Tables["Transakcje"].Rows.Count;
                    // With two data rows, the first copy gets "#1TTermin" and the second
                    // "#2TTermin".
                    while (i < l)
                    {
                        i++;
                        // Earlier copies in lp already carry numbered markers such as "#1TNrDok",
                        // which the unnumbered search strings no longer match, so each pass
                        // renumbers only the copy just appended.
                        lp += kryt;
                        if (TypDzialania == "U" || TypDzialania == "M")
                        {
                            lp = lp.Replace("#TTermin", "#" + i.ToString() + "TTermin");
                            lp = lp.Replace("#TNrDok", "#" + i.ToString() + "TNrDok");
                            lp = lp.Replace("#TKDokW", "#" + i.ToString() + "TKDokW");
                            lp = lp.Replace("#TKDokPLN", "#" + i.ToString() + "TKDokPLN");
                            lp = lp.Replace("#TKZapPLN", "#" + i.ToString() + "TKZapPLN");
                            lp = lp.Replace("#TKZapW", "#" + i.ToString() + "TKZapW");
                            lp = lp.Replace("#TDataDok", "#" + i.ToString() + "TDataDok");
                            lp = lp.Replace("#TOdsetki", "#" + i.ToString() + "TOdsetki");
                            lp = lp.Replace("#dni", "#" + i.ToString() + "dni");
                            lp = lp.Replace("#TWaluta", "#" + i.ToString() + "TWaluta");
                            lp = lp.Replace("#KwotaTr", "#" + i.ToString() + "KwotaTr");
                            lp = lp.Replace("#TKDoRozliczenia", "#" + i.ToString() + "TKDoRozliczenia");
                        }
                        if (TypDzialania == "N")
                        {
                            lp = lp.Replace("#TNDataod", "#" + i.ToString() + "TNDataod");
                            lp = lp.Replace("#TNDatado", "#" + i.ToString() + "TNDatado");
                            lp = lp.Replace("#TNKwota", "#" + i.ToString() + "TNKwota");
                            lp = lp.Replace("#TNOpis", "#" + i.ToString() + "TNOpis");
                            lp = lp.Replace("#TNProcent", "#" + i.ToString() + "TNProcent");
                            lp = lp.Replace("#TNOdsetki", "#" + i.ToString() + "TNOdsetki");
                            lp = lp.Replace("#TNDni", "#" + i.ToString() + "TNDni");
                            lp = lp.Replace("#dni", "#" + i.ToString() + "dni");

                            lp = lp.Replace("#TNWaluta", "#" + i.ToString() + "TNWaluta");
                            lp = lp.Replace("#TNWalKwota", "#" + i.ToString() + "TNWalKwota");
                            lp = lp.Replace("#TNWalOdsetki", "#" + i.ToString() + "TNWalOdsetki");
                            lp = lp.Replace("#KwotaTr", "#" + i.ToString() + "KwotaTr");

                    }
                    }
                    // Every occurrence of the template row is swapped for the copies. With no data
                    // rows, lp is "" and the row is removed from the letter.
                    text = text.Replace(kryt, lp);


                    trescHTML = text;
                }
            
        }

        /// <summary>
        /// Fills the numbered row markers made by PrzygotujTabelke. Row i (1-based) of "Transakcje"
        /// supplies the values for markers "#iXxx".
        /// </summary>
        public static void PodmienMakraTabelka(DataSet DS, ref string trescHTML, string TypDzialania)
        {
            int i = 0;
            if (DS.Tables["Transakcje"] != null)
            {
                while (i < DS.Tables["Transakcje"].Rows.Count)
                {
                    DataRow WierszPlanu = DS.Tables["Transakcje"].Rows[i];
                    // i is incremented before use, so the first row fills "#1…" markers, matching
                    // the numbering in PrzygotujTabelke.
                    i++;
                    decimal kurs = 1;
                    if (TypDzialania == "U" || TypDzialania == "M")
                    {
                        // A null TerminTr or DataDok skips the replacement, and the numbered
                        // marker stays in the output.
                        if (WierszPlanu["TerminTr"] != DBNull.Value) trescHTML = trescHTML.Replace("#" + i.ToString() + "TTermin", Convert.ToDateTime(WierszPlanu["TerminTr"]).ToString("yyyy-MM-dd"));
                        if (WierszPlanu["DataDok"] != DBNull.Value) trescHTML = trescHTML.Replace("#" + i.ToString() + "TDataDok", Convert.ToDateTime(WierszPlanu["DataDok"]).ToString("yyyy-MM-dd"));
                        trescHTML = trescHTML.Replace("#" + i.ToString() + "TNrDok", WierszPlanu["Faktura"].ToString());
                        trescHTML = trescHTML.Replace("#" + i.ToString() + "TKDokW", Convert.ToDecimal(WierszPlanu["KwotaDokW"]).ToString("# ##0.00"));
                        trescHTML = trescHTML.Replace("#" + i.ToString() + "TKDokPLN", Convert.ToDecimal(WierszPlanu["kwotaDok"]).ToString("# ##0.00"));
                        trescHTML = trescHTML.Replace("#" + i.ToString() + "TKZapPLN", Convert.ToDecimal(WierszPlanu["DoRozlZl"]).ToString("# ##0.00"));
                        trescHTML = trescHTML.Replace("#" + i.ToString() + "TKZapW", Convert.ToDecimal(WierszPlanu["DoRozlWal"]).ToString("# ##0.00"));
                        // Interest is recomputed for each row from idtr and rounded only by the
                        // format string.
                        trescHTML = trescHTML.Replace("#" + i.ToString() + "TOdsetki", Odsetki.Wylicz(Convert.ToInt32(WierszPlanu["idtr"])).ToString("# ##0.00"));
                        // A null Dni renders as "" through ToString and is turned into 0 before
                        // conversion.
                        trescHTML = trescHTML.Replace("#" + i.ToString() + "dni", Convert.ToDecimal(WierszPlanu["Dni"].ToString() == "" ? "0" : WierszPlanu["Dni"]).ToString("# ##0"));
                        trescHTML = trescHTML.Replace("#" + i.ToString() + "KwotaTr", Convert.ToDecimal(WierszPlanu["KwotaTr"]).ToString("# ##0.00"));
                        trescHTML = trescHTML.Replace("#" + i.ToString() + "TKDoRozliczenia", Convert.ToDecimal(WierszPlanu["KwotaDoRozl"]).ToString("# ##0.00"));
                        trescHTML = trescHTML.Replace("#" + i.ToString() + "TWaluta", WierszPlanu["Waluta"].ToString());
                    }
                    if (TypDzialania == "N")
                    {
                        if (WierszPlanu["kurs"] != DBNull.Value)
                            kurs = Convert.ToDecimal(WierszPlanu["Kurs"]);
                        // Rows of type "Dokument" or "Rozliczenie" have no interest, so their
                        // rate, interest and day markers are blanked.
                        if (WierszPlanu["Typ"].ToString() == "Dokument" || WierszPlanu["Typ"].ToString() == "Rozliczenie")
                        {
                            trescHTML = trescHTML.Replace("#" + i.ToString() + "TNProcent", "");
                            trescHTML = trescHTML.Replace("#" + i.ToString() + "TNOdsetki", "");
                            trescHTML = trescHTML.Replace("#" + i.ToString() + "TNWalOdsetki", "");
                            trescHTML = trescHTML.Replace("#" + i.ToString() + "TNDni", "");
                            trescHTML = trescHTML.Replace("#" + i.ToString() + "dni", "");
                            // A "Dokument" row's amount, currency and description are wrapped in
                            // <B>, and a "Rozliczenie" row's in <I>, so the two stand out from
                            // interest rows.
                            if (WierszPlanu["Typ"].ToString() == "Dokument")
                            {
                                trescHTML = trescHTML.Replace("#" + i.ToString() + "TNWaluta", "<B>" + WierszPlanu["Waluta"].ToString() + "</B>");
                                trescHTML = trescHTML.Replace("#" + i.ToString() + "TNKwota", "<B>" + (Convert.ToDecimal(WierszPlanu["OdKwoty"]) * kurs).ToString("# ##0.00") + "</B>");
                                trescHTML = trescHTML.Replace("#" + i.ToString() + "TNWalKwota", "<B>" + Convert.ToDecimal(WierszPlanu["OdKwoty"]).ToString("# ##0.00") + "</B>");
                                trescHTML = trescHTML.Replace("#" + i.ToString() + "TNOpis", "<B>" + WierszPlanu["Opis"].ToString() + "</B>");
                            }
                            if (WierszPlanu["Typ"].ToString() == "Rozliczenie")
                            {
                                trescHTML = trescHTML.Replace("#" + i.ToString() + "TNWaluta", "<I>" + WierszPlanu["Waluta"].ToString() + "</I>");
                                trescHTML = trescHTML.Replace("#" + i.ToString() + "TNKwota", "<I>" + (Convert.ToDecimal(WierszPlanu["OdKwoty"]) * kurs).ToString("# ##0.00") + "</I>");
                                trescHTML = trescHTML.Replace("#" + i.ToString() + "TNWalKwota", "<I>" + Convert.ToDecimal(WierszPlanu["OdKwoty"]).ToString("# ##0.00") + "</I>");
                                trescHTML = trescHTML.Replace("#" + i.ToString() + "TNOpis", "<I>" + WierszPlanu["Opis"].ToString() + "</I>");
                            }
                        }
                        else
                        {
                            // Every other row type is treated as an interest row. The "%" format
                            // multiplies by 100, so 0.085 shows as "8.50%".
                            trescHTML = trescHTML.Replace("#" + i.ToString() + "TNProcent", Convert.ToDecimal(WierszPlanu["Procent"]).ToString("# ##0.00%"));
                            // Interest uses three decimals here, matching the 3-decimal rounding
                            // used for the "N" totals.
                            trescHTML = trescHTML.Replace("#" + i.ToString() + "TNOdsetki", (Convert.ToDecimal(WierszPlanu["Kwota"])  *kurs).ToString("# ##0.000"));
                            trescHTML = trescHTML.Replace("#" + i.ToString() + "TNWalOdsetki", Convert.ToDecimal(WierszPlanu["Kwota"]).ToString("# ##0.000"));
                            trescHTML = trescHTML.Replace("#" + i.ToString() + "TNDni", Convert.ToDecimal(WierszPlanu["Dni"].ToString() == "" ? "0" : WierszPlanu["Dni"]).ToString("# ##0"));
                            trescHTML = trescHTML.Replace("#" + i.ToString() + "dni", Convert.ToDecimal(WierszPlanu["Dni"].ToString() == "" ? "0" : WierszPlanu["Dni"]).ToString("# ##0"));
                           

                            trescHTML = trescHTML.Replace("#" + i.ToString() + "TNWaluta", WierszPlanu["Waluta"].ToString());
                            trescHTML = trescHTML.Replace("#" + i.ToString() + "TNKwota", (Convert.ToDecimal(WierszPlanu["OdKwoty"]) * kurs).ToString("# ##0.00"));
                            trescHTML = trescHTML.Replace("#" + i.ToString() + "TNWalKwota", Convert.ToDecimal(WierszPlanu["OdKwoty"]).ToString("# ##0.00"));
                            trescHTML = trescHTML.Replace("#" + i.ToString() + "TNOpis", WierszPlanu["Opis"].ToString());
                        }
                        // The date takes the same bold/italic/plain styling as its row type. A
                        // null date blanks the marker.
                        if (WierszPlanu["Dataod"] != DBNull.Value)
                        {
                            if (WierszPlanu["Typ"].ToString() == "Dokument")
                                trescHTML = trescHTML.Replace("#" + i.ToString() + "TNDataod", "<B>" + Convert.ToDateTime(WierszPlanu["Dataod"]).ToString("yyyy-MM-dd") + "</B>");

                            if (WierszPlanu["Typ"].ToString() == "Rozliczenie")
                                trescHTML = trescHTML.Replace("#" + i.ToString() + "TNDataod", "<I>" + Convert.ToDateTime(WierszPlanu["Dataod"]).ToString("yyyy-MM-dd") + "</I>");

                            // When the date is not null and Typ is none of the three handled
                            // values, the "#iTNDataod" marker stays in the text.
                            if (WierszPlanu["Typ"].ToString() == "Odsetki")
                                trescHTML = trescHTML.Replace("#" + i.ToString() + "TNDataod", Convert.ToDateTime(WierszPlanu["Dataod"]).ToString("yyyy-MM-dd"));
                        }
                        else
                            trescHTML = trescHTML.Replace("#" + i.ToString() + "TNDataod", "");

                        if (WierszPlanu["Datado"] != DBNull.Value)
                        {
                            if (WierszPlanu["Typ"].ToString() == "Dokument")
                                trescHTML = trescHTML.Replace("#" + i.ToString() + "TNDatado", "<B>" + Convert.ToDateTime(WierszPlanu["Datado"]).ToString("yyyy-MM-dd") + "</B>");

                            if (WierszPlanu["Typ"].ToString() == "Rozliczenie")
                                trescHTML = trescHTML.Replace("#" + i.ToString() + "TNDatado", "<I>" + Convert.ToDateTime(WierszPlanu["Datado"]).ToString("yyyy-MM-dd") + "</I>");

                            if (WierszPlanu["Typ"].ToString() == "Odsetki")
                                trescHTML = trescHTML.Replace("#" + i.ToString() + "TNDatado", Convert.ToDateTime(WierszPlanu["Datado"]).ToString("yyyy-MM-dd"));
                        }
                        else
                            trescHTML = trescHTML.Replace("#" + i.ToString() + "TNDatado", "");
                    }


                }
            }
        }


       

    



    }
}
