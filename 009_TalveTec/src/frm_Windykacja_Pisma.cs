/*
 * Builds a debt-collection letter from an RTF template, then lets the user edit, print, save to
 * disk or record it as a collection action. Rows come from a SQL query over documents and
 * settlements (type "U") or from Odsetki.Wylicz_liste (type "N"). Both end in the DS table
 * "Transakcje" that every macro method reads. After a template loads, PrzygotujTabelke first
 * repeats the table line with numbered macros. PodmienMakra, PodmienMakraTabelka and
 * PodmienMakraTotal then replace the header, per-row and total macros in the RichTextBox.
 * Recording inserts the action and its link rows in one SQL batch, uploads a temp copy of the
 * letter and opens the action window with the new id.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.Security.Cryptography;
using Janus.Windows.EditControls;


namespace TalveTec
{
    /// <summary>
    /// State lives in DS, TypDzialania, sparam, sFile and Del. The RichTextBox RTF holds the letter
    /// being built and is both the macro target and the print source.
    /// </summary>
    public class frm_Windykacja_Pisma : System.Windows.Forms.Form
    {
        /// <summary>
        /// param must have at least one element, and param[0] must be a string holding the
        /// comma-separated transaction id list. A second element sets TypDzialania and shows the
        /// record button; a third is kept in Del. With a single element TypDzialania stays empty,
        /// so neither data branch runs and the record button stays hidden.
        /// </summary>
        public frm_Windykacja_Pisma(object[] param)
        {
            InitializeComponent();
            // Registered under E_Okna.Pisma; Dispose removes the same key.
            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.Pisma, this);

            sparam = (string)param[0];

            if (param.Length > 1)
            {
                cmd_zapisz.Visible = true;
                TypDzialania = (string)param[1];
            }
            else
                cmd_zapisz.Visible = false;

            if (param.Length > 2) //wyzwalanie zdarzenia
                Del = param[2];


            // An empty id list skips loading, so DS has no Transakcje table and the template opens
            // with its macros untouched.
            if (sparam != "")
            {
                if (TypDzialania == "U") //upomnienie
                {
                    string ssql5 = "";
                    // For ItgWersja of 770 or above, every table name in the query gets the FK.
                    // prefix.
                    if (Integracja.ItgWersja >= 770)
                        ssql5 = "FK.";

                    // The id list passes through ListaId before it is spliced into the IN clause,
                    // and only unsettled entries (czyRozliczenie = 0) are read. The left joins
                    // keep a row even without a rate table or counterparty. ISNULL turns missing
                    // counterparty fields into empty strings and a missing currency into PLN.
                    // KwotaTr uses kwota_w unless it is 0, then kwota.
                    string ssql = @"set nocount on 
 set dateformat ymd
  
 select
 	d.nazwa as Faktura,
 	d.skrot + ' ' + CAST(numer as varchar(10)) as NumerEwid,
 	d.kwota as KwotaDok,
 	d.wkwota as KwotaDokW,
 	CONVERT(varchar(10), d.DataDok,121) as DataDok, 
 	CONVERT(varchar(10), d.DataWpr,121) as DataWpr, 
 	CONVERT(varchar(10), d.DataOper,121) as DataOper, 
 	d.tresc as opis,
 	d.rokId  as IdRok,
 	d.id as IdDok,
 	r.IdDlaRozliczen, 
 	ISNULL(w.waluta1, 'PLN') as Waluta, 
 	isnull(kr.skrot,'') as Kod,
 	isnull(kr.nazwa,'') as Nazwa,
 	isnull(kr.kod,'') + ' ' + isnull(kr.Miejscowosc,'') as Miasto, 
 	isnull(kr.ulica,'') + ' ' + isnull(kr.numerDomu,'') + ' ' + case isnull(kr.NumerMieszk,'') when '' then '' else ' m. ' + isnull(kr.numerMieszk,'') end as Ulica,
 	isnull(kr.telefon1,'') as Telefon1, 
 	isnull(kr.telefon2,'') as Telefon2,
 	isnull(kr.email,'') as Email,
 	isnull(kr.NIP,'') as NIP,
 	r.id as IdTr,
 	case r.kwota_w when 0.0 then r.kwota else r.kwota_w end as KwotaTr,
 	ISNULL(r.Waluta, 'PLN') as WalutaTr,
 	r.DoRozlWal,
 	r.DoRozlZl,
 	CONVERT(varchar(10), r.termin,121) as TerminTr,
 	CONVERT(varchar(10),r.dataods,121) as DataOdsTr,
 	Kr.pozycja as Kid
from 
 	" + ssql5 + @"dokumenty d 
 		inner join " + ssql5 + @"rozrachunki r on r.dokId = d.id and r.dokRok = d.rokId 
 			left outer join " + ssql5 + @"kursy w on isnull(d.tabela, -1) = w.id
    				left outer join " + ssql5 + @"fk_kontrahenci kr on r.kontrahentid = kr.pozycja
where 
	r.czyRozliczenie = 0 and r.id in (" + ListaId(sparam) + @") 
 ";

                    // Reads through the FK connection string, not through CurrCnnStr, which is
                    // used when the action is recorded.
                    SqlDataAdapter da = new SqlDataAdapter(ssql, WelvaNex.BazaFKCnnStr);
                    da.Fill(DS, "Transakcje");
                }

                if (TypDzialania == "N") //odsetki
                {
                    // DS is replaced by the set Wylicz_liste returns, and its first table is
                    // renamed so the shared macro code finds it as Transakcje. Its rows must carry
                    // the Typ, Kurs, Kwota, OdKwoty, Procent, Dni, Dataod, Datado, Opis and Waluta
                    // columns read by the N branches.
                    DS = Odsetki.Wylicz_liste(sparam);
                    DS.Tables[0].TableName = "Transakcje";
                }
            }

            // Opens the template picker before the form is shown; cancelling it leaves the editor
            // empty.
            cmd_DodajPlikZ3_Click(null, null);
        }

        /// <summary>
        /// Keeps each comma-separated piece only if it parses as a long, and writes it back from
        /// the parsed number, so " 12, x,7" becomes "12,7". With no valid piece it returns NULL,
        /// which keeps the IN clause valid SQL while matching no rows.
        /// </summary>
        private static string ListaId(string lista)
        {
            List<string> ids = new List<string>();
            foreach (string czesc in (lista ?? "").Split(','))
            {
                long id;
                if (long.TryParse(czesc.Trim(), out id))
                    ids.Add(id.ToString());
            }
            return ids.Count > 0 ? string.Join(",", ids.ToArray()) : "NULL";
        }

        /// <summary>
        /// Header macros take counterparty data from the first row only. RichTextBox.Find selects
        /// the next match anywhere in the text, and assigning SelectedText overwrites it. Each loop
        /// therefore runs until no copy of the macro is left.
        /// </summary>
        private void PodmienMakra() //pisma upomnienia i odsetki ---------********-------------
        {
            DataRow DR = DS.Tables["Transakcje"].Rows[0];

            // #dataNR must be handled before #data, because #data is a prefix of #dataNR. The
            // reverse order would turn #dataNR into the date followed by NR. The NR form is the
            // short date with its dashes removed.
            while (RTF.Find("#dataNR") != -1)
                RTF.SelectedText = System.DateTime.Now.ToShortDateString().Replace("-", "");

            while (RTF.Find("#data") != -1)
                RTF.SelectedText = System.DateTime.Now.ToShortDateString();

            while (RTF.Find("#KHNazwa") != -1)
                RTF.SelectedText = DR["Nazwa"].ToString();

            // DataRow falls back to a case-insensitive column match, so "ulica" reads the Ulica
            // column.
            while (RTF.Find("#KHAdres") != -1)
                RTF.SelectedText = DR["ulica"].ToString();

            while (RTF.Find("#KHMiasto") != -1)
                RTF.SelectedText = DR["Miasto"].ToString();

            while (RTF.Find("#KHNIP") != -1)
                RTF.SelectedText = DR["NIP"].ToString();

            // #Wal is filled only for U; for N the currency goes out through #NWaluta in
            // PodmienMakraTotal.
            if (TypDzialania == "U")
                while (RTF.Find("#Wal") != -1)
                    RTF.SelectedText = DR["Waluta"].ToString();
        }

        /// <summary>
        /// Fills the numbered macros produced by PrzygotujTabelke, with row n of Transakcje feeding
        /// the #nT... macros and n counting from 1. The letter T after the number keeps rows apart:
        /// a search for #1TNrDok does not hit #10TNrDok, because there the 1 is followed by 0.
        /// </summary>
        private void PodmienMakraTabelka() // w przypadku upomnien i odsetek ---------********-------------
        {
            int lp = 0;

            while (lp < DS.Tables["Transakcje"].Rows.Count)
            {
                DataRow DR = DS.Tables["Transakcje"].Rows[lp];
                // lp is raised before use, so the first row matches macros numbered 1.
                lp++;

                // The rate starts at 1 for every row and is only used by the N branch.
                decimal kurs = 1;

                if (TypDzialania == "U")
                {
                    // When the date is null the loop is skipped and the macro text stays in the
                    // letter.
                    if (DR["TerminTr"] != System.DBNull.Value)
                        while (RTF.Find("#" + lp.ToString() + "TTermin") != -1)
                            RTF.SelectedText = Convert.ToDateTime(DR["TerminTr"]).ToString("yyyy-MM-dd");

                    if (DR["DataDok"] != System.DBNull.Value)
                        while (RTF.Find("#" + lp.ToString() + "TDataDok") != -1)
                            RTF.SelectedText = Convert.ToDateTime(DR["DataDok"]).ToString("yyyy-MM-dd");

                    while (RTF.Find("#" + lp.ToString() + "TNrDok") != -1)
                        RTF.SelectedText = DR["Faktura"].ToString();

                    // The "# ##0.00" format puts a space before the last three integer digits, so
                    // 1234.5 shows as 1 234.50 with the current culture's decimal separator.
                    while (RTF.Find("#" + lp.ToString() + "TKDokW") != -1)
                        RTF.SelectedText = Convert.ToDecimal(DR["KwotaDokW"]).ToString("# ##0.00");

                    while (RTF.Find("#" + lp.ToString() + "TKDokPLN") != -1)
                        RTF.SelectedText = Convert.ToDecimal(DR["kwotaDok"]).ToString("# ##0.00");

                    while (RTF.Find("#" + lp.ToString() + "TKZapPLN") != -1)
                        RTF.SelectedText = Convert.ToDecimal(DR["DoRozlZl"]).ToString("# ##0.00");

                    while (RTF.Find("#" + lp.ToString() + "TKZapW") != -1)
                        RTF.SelectedText = Convert.ToDecimal(DR["DoRozlWal"]).ToString("# ##0.00");

                    // Interest is computed from the transaction id by Odsetki.Wylicz;
                    // PodmienMakraTotal calls it again per row for the total.
                    while (RTF.Find("#" + lp.ToString() + "TOdsetki") != -1)
                        RTF.SelectedText = Odsetki.Wylicz(Convert.ToInt32(DR["idtr"])).ToString("# ##0.00");
                }

                if (TypDzialania == "N")
                {
                    // A null Kurs keeps the rate at 1, so the amounts are written as stored.
                    if (DR["kurs"] != System.DBNull.Value)
                        kurs = Convert.ToDecimal(DR["Kurs"]);

                    // Document and settlement rows have no rate, interest or day count, so those
                    // macros are blanked and only the currency is written. Any other Typ value is
                    // handled as an interest row in the else branch.
                    if (DR["typ"].ToString() == "Dokument" || DR["typ"].ToString() == "Rozliczenie")
                    {
                        while (RTF.Find("#" + lp.ToString() + "TNProcent") != -1)
                            RTF.SelectedText = "";

                        while (RTF.Find("#" + lp.ToString() + "TNOdsetki") != -1)
                            RTF.SelectedText = "";

                        while (RTF.Find("#" + lp.ToString() + "TNDni") != -1)
                            RTF.SelectedText = "";

                        while (RTF.Find("#" + lp.ToString() + "TNWaluta") != -1)
                        {
                            if (DR["Typ"].ToString() == "Dokument")
                                RTF.SelectionFont = new Font(RTF.SelectionFont.FontFamily, RTF.SelectionFont.Size, System.Drawing.FontStyle.Bold);

                            if (DR["Typ"].ToString() == "Rozliczenie")
                                RTF.SelectionFont = new Font(RTF.SelectionFont.FontFamily, RTF.SelectionFont.Size, System.Drawing.FontStyle.Italic);

                            RTF.SelectedText = DR["Waluta"].ToString();
                        }

                    }
                    else
                    {
                        while (RTF.Find("#" + lp.ToString() + "TNProcent") != -1)
                        {
                            // The % in the format multiplies by 100, so a stored 0.115 is written
                            // as 11.50 followed by %.
                            RTF.SelectedText = Convert.ToDecimal(DR["Procent"]).ToString("# ##0.00%");
                        }

                        while (RTF.Find("#" + lp.ToString() + "TNOdsetki") != -1)
                            RTF.SelectedText = (Convert.ToDecimal(DR["Kwota"]) * kurs).ToString("# ##0.000");

                        while (RTF.Find("#" + lp.ToString() + "TNDni") != -1)
                            RTF.SelectedText = Convert.ToDecimal(DR["Dni"]).ToString("# ##0");

                    }

                    // A null date writes an empty string in place of the macro instead of leaving
                    // it.
                    if (DR["Dataod"] != System.DBNull.Value)
                    {
                        while (RTF.Find("#" + lp.ToString() + "TNDataod") != -1)
                        {
                            if (DR["Typ"].ToString() == "Dokument")
                                RTF.SelectionFont = new Font(RTF.SelectionFont.FontFamily, RTF.SelectionFont.Size, System.Drawing.FontStyle.Bold);

                            if (DR["Typ"].ToString() == "Rozliczenie")
                                RTF.SelectionFont = new Font(RTF.SelectionFont.FontFamily, RTF.SelectionFont.Size, System.Drawing.FontStyle.Italic);

                            RTF.SelectedText = Convert.ToDateTime(DR["Dataod"]).ToString("yyyy-MM-dd");
                        }
                    }
                    else
                        while (RTF.Find("#" + lp.ToString() + "TNDataod") != -1)
                            RTF.SelectedText = "";

                    if (DR["Datado"] != System.DBNull.Value)
                    {
                        while (RTF.Find("#" + lp.ToString() + "TNDatado") != -1)
                        {
                            if (DR["Typ"].ToString() == "Dokument")
                                RTF.SelectionFont = new Font(RTF.SelectionFont.FontFamily, RTF.SelectionFont.Size, System.Drawing.FontStyle.Bold);

                            if (DR["Typ"].ToString() == "Rozliczenie")
                                RTF.SelectionFont = new Font(RTF.SelectionFont.FontFamily, RTF.SelectionFont.Size, System.Drawing.FontStyle.Italic);

                            RTF.SelectedText = Convert.ToDateTime(DR["Datado"]).ToString("yyyy-MM-dd");
                        }
                    }
                    else
                        while (RTF.Find("#" + lp.ToString() + "TNDatado") != -1)
                            RTF.SelectedText = "";

                    while (RTF.Find("#" + lp.ToString() + "TNKwota") != -1)
                    {
                        if (DR["Typ"].ToString() == "Dokument")
                            RTF.SelectionFont = new Font(RTF.SelectionFont.FontFamily, RTF.SelectionFont.Size, System.Drawing.FontStyle.Bold);

                        if (DR["Typ"].ToString() == "Rozliczenie")
                            RTF.SelectionFont = new Font(RTF.SelectionFont.FontFamily, RTF.SelectionFont.Size, System.Drawing.FontStyle.Italic);

                        // The base amount is converted with the same row rate as the interest.
                        RTF.SelectedText = (Convert.ToDecimal(DR["OdKwoty"]) * kurs).ToString("# ##0.00");
                    }

                    while (RTF.Find("#" + lp.ToString() + "TNOpis") != -1)
                    {
                        if (DR["Typ"].ToString() == "Dokument")
                            RTF.SelectionFont = new Font(RTF.SelectionFont.FontFamily, RTF.SelectionFont.Size, System.Drawing.FontStyle.Bold);

                        if (DR["Typ"].ToString() == "Rozliczenie")
                            RTF.SelectionFont = new Font(RTF.SelectionFont.FontFamily, RTF.SelectionFont.Size, System.Drawing.FontStyle.Italic);

                        RTF.SelectedText = DR["Opis"].ToString();
                    }

                }
            }
        }

        /// <summary>
        /// Sums the rows of Transakcje once, writes the total macros for the active type, then
        /// writes amounts in words. Per-row interest is rounded before it is added: to two places
        /// for U and three for N. The total is therefore built from rounded row values rather than
        /// from one rounding of the raw sum.
        /// </summary>
        private void PodmienMakraTotal() // dla upomnien i odsetek ---------********-------------
        {
            decimal KwDokW = 0;
            decimal KwDokPLN = 0;
            decimal KwZaplPLN = 0;
            decimal KwZaplW = 0;
            decimal KwOdsetki = 0;

            //odsetki
            decimal OdsetkiPLN = 0;
            decimal OdsetkiW = 0;


            string Waluta = "";

            int lp = 0;

            while (lp < DS.Tables["Transakcje"].Rows.Count)
            {
                DataRow DR = DS.Tables["Transakcje"].Rows[lp];
                lp++;

                decimal kurs = 1;

                if (TypDzialania == "U")
                {
                    KwDokW += Convert.ToDecimal(DR["KwotaDokW"]);
                    KwDokPLN += Convert.ToDecimal(DR["kwotaDok"]);
                    KwZaplPLN += Convert.ToDecimal(DR["DoRozlZl"]);
                    KwZaplW += Convert.ToDecimal(DR["DoRozlWal"]);
                    KwOdsetki += Math.Round(Odsetki.Wylicz(Convert.ToInt32(DR["idtr"])), 2);
                }

                if (TypDzialania == "N")
                {
                    if (DR["kurs"] != System.DBNull.Value)
                        kurs = Convert.ToDecimal(DR["Kurs"]);

                    KwOdsetki += Math.Round(Convert.ToDecimal(DR["Kwota"]) * kurs, 3);

                    // The currency for #NWaluta is taken from the first row only.
                    if (Waluta == "")
                        Waluta = DR["Waluta"].ToString();
                }
            }

            if (TypDzialania == "U")
            {
                while (RTF.Find("#TotalZapPLN") != -1)
                    RTF.SelectedText = KwZaplPLN.ToString("# ##0.00");

                while (RTF.Find("#TotalZapW") != -1)
                    RTF.SelectedText = KwZaplW.ToString("# ##0.00");

                while (RTF.Find("#TotalDokW") != -1)
                    RTF.SelectedText = KwDokW.ToString("# ##0.00");

                while (RTF.Find("#TotalDokPLN") != -1)
                    RTF.SelectedText = KwDokPLN.ToString("# ##0.00");

                while (RTF.Find("#TotalOdsetki") != -1)
                    RTF.SelectedText = KwOdsetki.ToString("# ##0.00");
            }

            if (TypDzialania == "N")
            {
                // The three-place interest sum is shown here with two decimals.
                while (RTF.Find("#NTotalOdsetki") != -1)
                    RTF.SelectedText = KwOdsetki.ToString("# ##0.00");

                while (RTF.Find("#NWaluta") != -1)
                    RTF.SelectedText = Waluta;
            }

            ////wyliczenia slowne
            string minus = "";
            // When either the currency amount due or the interest total is negative, the worded
            // forms get a "minus " prefix. Both amounts due are then made positive, while
            // KwOdsetki keeps its sign.
            if (KwZaplW < 0 || KwOdsetki < 0)
            {
                minus = "minus ";
                KwZaplW = KwZaplW * -1;
                KwZaplPLN = KwZaplPLN * -1;
            }

            // The sums with interest are taken after that sign change; 100.00 due plus 2.35
            // interest gives 102.35.
            OdsetkiPLN = KwZaplPLN + KwOdsetki;
            OdsetkiW = KwZaplW + KwOdsetki;

            // The worded form is LiczbaSlownie of the amount followed by the cents as n/100, so
            // for 1234.56 the tail is " zł 56/100". Math.Round rounds halves to even here, so a
            // fraction of 0.125 gives 12/100.
            while (RTF.Find("#SlowniePLN") != -1)
                RTF.SelectedText = minus + Formatowanie.LiczbaSlownie(KwZaplPLN) + " zł " + (Math.Round((KwZaplPLN - Math.Floor(KwZaplPLN)) * 100)).ToString() + "/100";

            // The currency versions carry no currency word, only the cents tail.
            while (RTF.Find("#SlownieW") != -1)
                RTF.SelectedText = minus + Formatowanie.LiczbaSlownie(KwZaplW) + " " + (Math.Round((KwZaplW - Math.Floor(KwZaplW)) * 100)).ToString() + "/100";

            while (RTF.Find("#SlownieZOdsetkamiPLN") != -1)
                RTF.SelectedText = minus + Formatowanie.LiczbaSlownie(OdsetkiPLN) + " zł " + (Math.Round((OdsetkiPLN - Math.Floor(OdsetkiPLN)) * 100)).ToString() + "/100";

            while (RTF.Find("#SlownieZOdsetkamiW") != -1)
                RTF.SelectedText = minus + Formatowanie.LiczbaSlownie(OdsetkiW) + " " + (Math.Round((OdsetkiW - Math.Floor(OdsetkiW)) * 100)).ToString() + "/100";

            while (RTF.Find("#NSlownieOdsetki") != -1)
                RTF.SelectedText = minus + Formatowanie.LiczbaSlownie(KwOdsetki) + " zł " + (Math.Round((KwOdsetki - Math.Floor(KwOdsetki)) * 100)).ToString() + "/100";

        }

        /// <summary>
        /// Works on the raw RTF string. It finds the first unnumbered table macro and takes the
        /// whole RTF line around it. That line is replaced by one copy per row of Transakcje, each
        /// copy with its macros numbered.
        /// </summary>
        private void PrzygotujTabelke() // dla upomnien i odsetek ---------********-------------
        {
            string rtf = RTF.Rtf.ToString();

            // #TTermin is tried first for both types, and the following order only decides which
            // macro locates the line. All table macros must sit on that same line, because only
            // that line is repeated.
            int i = rtf.IndexOf("#TTermin");

            if (TypDzialania == "U")
            {
                if (i == -1)
                    i = rtf.IndexOf("#TNrDok");

                if (i == -1)
                    i = rtf.IndexOf("#TKDokW");

                if (i == -1)
                    i = rtf.IndexOf("#TKDokPLN");

                if (i == -1)
                    i = rtf.IndexOf("#TKZapPLN");

                if (i == -1)
                    i = rtf.IndexOf("#TKZapW");

                if (i == -1)
                    i = rtf.IndexOf("#TDataDok");

                if (i == -1)
                    i = rtf.IndexOf("#TOdsetki");

            }

            if (TypDzialania == "N")
            {
                if (i == -1)
                    i = rtf.IndexOf("#TNDataod");

                if (i == -1)
                    i = rtf.IndexOf("#TNDatado");

                if (i == -1)
                    i = rtf.IndexOf("#TNKwota");

                if (i == -1)
                    i = rtf.IndexOf("#TNOpis");

                if (i == -1)
                    i = rtf.IndexOf("#TNProcent");

                if (i == -1)
                    i = rtf.IndexOf("#TNOdsetki");

                if (i == -1)
                    i = rtf.IndexOf("#TNDni");

                if (i == -1)
                    i = rtf.IndexOf("#TNWaluta");

            }

            if (i != -1)
            {
                // Walks back to the line break before the macro and forward to the next carriage
                // return. The macro needs a '\n' before it and a '\r' after it in the RTF text,
                // otherwise the index leaves the string and an exception is thrown.
                while (rtf[i] != '\n')
                    i--;

                int n = i + 1;

                while (rtf[i] != '\r')
                    i++;

                int r = i + 1;

                // naglowek runs from the character after '\n' up to and including the '\r'.
                string naglowek = rtf.Substring(n, r - n);

                string Nowy = "";

                int lp = 0;
                int Max = DS.Tables["Transakcje"].Rows.Count;

                while (lp < Max)
                {
                    lp++;
                    // Each pass appends a copy and then numbers it in place. Replace only changes
                    // macros that have no number yet, because #1TNrDok no longer contains #TNrDok.
                    // With three rows, the passes produce #1TNrDok, then #2TNrDok, then #3TNrDok,
                    // and earlier copies stay as they are.
                    Nowy += naglowek;

                    if (TypDzialania == "U")
                    {
                        Nowy = Nowy.Replace("#TTermin", "#" + lp.ToString() + "TTermin");
                        Nowy = Nowy.Replace("#TNrDok", "#" + lp.ToString() + "TNrDok");
                        Nowy = Nowy.Replace("#TKDokW", "#" + lp.ToString() + "TKDokW");
                        Nowy = Nowy.Replace("#TKDokPLN", "#" + lp.ToString() + "TKDokPLN");
                        Nowy = Nowy.Replace("#TKZapPLN", "#" + lp.ToString() + "TKZapPLN");
                        Nowy = Nowy.Replace("#TKZapW", "#" + lp.ToString() + "TKZapW");
                        Nowy = Nowy.Replace("#TDataDok", "#" + lp.ToString() + "TDataDok");
                        Nowy = Nowy.Replace("#TOdsetki", "#" + lp.ToString() + "TOdsetki");
                    }

                    if (TypDzialania == "N")
                    {
                        Nowy = Nowy.Replace("#TNDataod", "#" + lp.ToString() + "TNDataod");
                        Nowy = Nowy.Replace("#TNDatado", "#" + lp.ToString() + "TNDatado");
                        Nowy = Nowy.Replace("#TNKwota", "#" + lp.ToString() + "TNKwota");
                        Nowy = Nowy.Replace("#TNOpis", "#" + lp.ToString() + "TNOpis");
                        Nowy = Nowy.Replace("#TNProcent", "#" + lp.ToString() + "TNProcent");
                        Nowy = Nowy.Replace("#TNOdsetki", "#" + lp.ToString() + "TNOdsetki");
                        Nowy = Nowy.Replace("#TNDni", "#" + lp.ToString() + "TNDni");
                        Nowy = Nowy.Replace("#TNWaluta", "#" + lp.ToString() + "TNWaluta");
                    }
                }

                // Every occurrence of that exact line text in the RTF is replaced, and assigning
                // Rtf reloads the whole control.
                rtf = rtf.Replace(naglowek, Nowy);

                RTF.Rtf = rtf;
            }
        }

        private void cmd_anuluj2_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// After a save, sFile takes the chosen name, which later becomes the name of the copy
        /// uploaded by cmd_zapisz_Click.
        /// </summary>
        private void cmd_zapisz2_Click(object sender, System.EventArgs e)
        {
            SaveFileDialog Sfd = new SaveFileDialog();
            Sfd.DefaultExt = "rtf";
            Sfd.Filter = "Pliki rtf (*.rft)|*.rtf";
            if (Sfd.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) return;
            RTF.SaveFile(Sfd.FileName);
            sFile = new FileInfo(Sfd.FileName).Name;
        }

        private System.Windows.Forms.FolderBrowserDialog FolderBrowserDialog;
        private UIButton cmd_zapisz2;
        private UIButton cmd_anuluj2;

        /// <summary>
        /// Loads a template from the Windykacja_szablony folder next to the running program and
        /// stores its file name in sFile. Loading replaces the whole text, so any earlier edits are
        /// lost, and the new template gets its macros filled again.
        /// </summary>
        private void cmd_DodajPlikZ3_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog Ofd = new OpenFileDialog();
            Ofd.CheckFileExists = true;
            Ofd.Multiselect = false;
            Ofd.DefaultExt = "rtf";
            Ofd.Filter = "Pliki rtf (*.rft)|*.rtf";


            Ofd.InitialDirectory = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\Windykacja_szablony";


            if (Ofd.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) return;
            RTF.LoadFile(Ofd.FileName);
            sFile = new FileInfo(Ofd.FileName).Name;

            // DS.Tables returns null for a missing table. That happens when sparam was empty or
            // when TypDzialania matched neither type.
            if (sparam != "" && DS.Tables["Transakcje"] != null && DS.Tables["Transakcje"].Rows.Count > 0)
            {
                //Windykacja
                PrzygotujTabelke();
                PodmienMakra();
                PodmienMakraTabelka();
                PodmienMakraTotal();
            }
        }

        private UIButton cmd_DodajPlikZ3;



        #region Dispose
        /// <summary>
        /// Removes the window under the same E_Okna.Pisma key used in the constructor; this runs
        /// whether or not disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            WelvaNex.UsunOkno(WelvaNex.E_Okna.Pisma);
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// The page setup, preview and print dialogs all share printDocument1, so settings chosen
        /// in page setup apply to preview and print. Its BeginPrint and PrintPage handlers render
        /// both the preview and the printout.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_Windykacja_Pisma));
            this.cmd_zapisz2 = new Janus.Windows.EditControls.UIButton();
            this.cmd_anuluj2 = new Janus.Windows.EditControls.UIButton();
            this.FolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.cmd_DodajPlikZ3 = new Janus.Windows.EditControls.UIButton();
            this.btnPageSetup = new Janus.Windows.EditControls.UIButton();
            this.btnPrintPreview = new Janus.Windows.EditControls.UIButton();
            this.btnPrint = new Janus.Windows.EditControls.UIButton();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.RTF = new RichTextBoxPrintCtrl();
            this.cmd_zapisz = new Janus.Windows.EditControls.UIButton();
            this.SuspendLayout();
            // 
            // cmd_zapisz2
            // 
            this.cmd_zapisz2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cmd_zapisz2.Image = (System.Drawing.Image)resources.GetObject("cmd_zapisz2.Image");
            this.cmd_zapisz2.Location = new System.Drawing.Point(741, 12);
            this.cmd_zapisz2.Name = "cmd_zapisz2";
            this.cmd_zapisz2.Size = new System.Drawing.Size(129, 24);
            this.cmd_zapisz2.TabIndex = 9;
            this.cmd_zapisz2.Text = "Zapisz plik na dysk";
            this.cmd_zapisz2.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            this.cmd_zapisz2.Click += new System.EventHandler(this.cmd_zapisz2_Click);
            // 
            // cmd_anuluj2
            // 
            this.cmd_anuluj2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cmd_anuluj2.Image = (System.Drawing.Image)resources.GetObject("cmd_anuluj2.Image");
            this.cmd_anuluj2.Location = new System.Drawing.Point(876, 12);
            this.cmd_anuluj2.Name = "cmd_anuluj2";
            this.cmd_anuluj2.Size = new System.Drawing.Size(95, 24);
            this.cmd_anuluj2.TabIndex = 10;
            this.cmd_anuluj2.Text = "Anuluj";
            this.cmd_anuluj2.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            this.cmd_anuluj2.Click += new System.EventHandler(this.cmd_anuluj2_Click);
            // 
            // cmd_DodajPlikZ3
            // 
            this.cmd_DodajPlikZ3.BackColor = System.Drawing.SystemColors.Window;
            this.cmd_DodajPlikZ3.Image = (System.Drawing.Image)resources.GetObject("cmd_DodajPlikZ3.Image");
            this.cmd_DodajPlikZ3.Location = new System.Drawing.Point(12, 12);
            this.cmd_DodajPlikZ3.Name = "cmd_DodajPlikZ3";
            this.cmd_DodajPlikZ3.Size = new System.Drawing.Size(115, 24);
            this.cmd_DodajPlikZ3.TabIndex = 72;
            this.cmd_DodajPlikZ3.Text = "Wczytaj szablon";
            this.cmd_DodajPlikZ3.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            this.cmd_DodajPlikZ3.Click += new System.EventHandler(this.cmd_DodajPlikZ3_Click);
            // 
            // btnPageSetup
            // 
            this.btnPageSetup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnPageSetup.Image = (System.Drawing.Image)resources.GetObject("btnPageSetup.Image");
            this.btnPageSetup.Location = new System.Drawing.Point(150, 12);
            this.btnPageSetup.Name = "btnPageSetup";
            this.btnPageSetup.Size = new System.Drawing.Size(132, 24);
            this.btnPageSetup.TabIndex = 74;
            this.btnPageSetup.Text = "Ustawienie strony";
            this.btnPageSetup.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            this.btnPageSetup.Click += new System.EventHandler(this.btnPageSetup_Click);
            // 
            // btnPrintPreview
            // 
            this.btnPrintPreview.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnPrintPreview.Image = (System.Drawing.Image)resources.GetObject("btnPrintPreview.Image");
            this.btnPrintPreview.Location = new System.Drawing.Point(288, 12);
            this.btnPrintPreview.Name = "btnPrintPreview";
            this.btnPrintPreview.Size = new System.Drawing.Size(95, 24);
            this.btnPrintPreview.TabIndex = 75;
            this.btnPrintPreview.Text = "Podgląd";
            this.btnPrintPreview.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            this.btnPrintPreview.Click += new System.EventHandler(this.btnPrintPreview_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnPrint.Image = (System.Drawing.Image)resources.GetObject("btnPrint.Image");
            this.btnPrint.Location = new System.Drawing.Point(389, 12);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(95, 24);
            this.btnPrint.TabIndex = 76;
            this.btnPrint.Text = "Drukuj";
            this.btnPrint.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // printDialog1
            // 
            this.printDialog1.Document = this.printDocument1;
            this.printDialog1.UseEXDialog = true;
            // 
            // printDocument1
            // 
            this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // pageSetupDialog1
            // 
            this.pageSetupDialog1.Document = this.printDocument1;
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Document = this.printDocument1;
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = (System.Drawing.Icon)resources.GetObject("printPreviewDialog1.Icon");
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // RTF
            // 
            this.RTF.AcceptsTab = true;
            this.RTF.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.RTF.EnableAutoDragDrop = true;
            this.RTF.Location = new System.Drawing.Point(2, 42);
            this.RTF.Name = "RTF";
            this.RTF.Size = new System.Drawing.Size(969, 496);
            this.RTF.TabIndex = 73;
            this.RTF.Text = "";
            // 
            // cmd_zapisz
            // 
            this.cmd_zapisz.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cmd_zapisz.Image = (System.Drawing.Image)resources.GetObject("cmd_zapisz.Image");
            this.cmd_zapisz.Location = new System.Drawing.Point(606, 12);
            this.cmd_zapisz.Name = "cmd_zapisz";
            this.cmd_zapisz.Size = new System.Drawing.Size(129, 24);
            this.cmd_zapisz.TabIndex = 77;
            this.cmd_zapisz.Text = "Zapisz działanie";
            this.cmd_zapisz.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            this.cmd_zapisz.Click += new System.EventHandler(this.cmd_zapisz_Click);
            // 
            // frm_Windykacja_Pisma
            // 
            this.AcceptButton = this.cmd_zapisz2;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(977, 550);
            this.Controls.Add(this.cmd_zapisz);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnPrintPreview);
            this.Controls.Add(this.btnPageSetup);
            this.Controls.Add(this.RTF);
            this.Controls.Add(this.cmd_DodajPlikZ3);
            this.Controls.Add(this.cmd_anuluj2);
            this.Controls.Add(this.cmd_zapisz2);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Name = "frm_Pisma";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pismo...";
            this.ResumeLayout(false);
        }
        #endregion

        private System.ComponentModel.Container components = null;

        private RichTextBoxPrintCtrl RTF;
        private UIButton btnPageSetup;
        private UIButton btnPrintPreview;
        private UIButton btnPrint;
        private PrintDialog printDialog1;
        private PrintDocument printDocument1;
        private PageSetupDialog pageSetupDialog1;
        private PrintPreviewDialog printPreviewDialog1;
        /// <summary>
        /// Character offset in RTF where the next page starts; BeginPrint resets it for each
        /// preview or print run.
        /// </summary>
        private int checkPrint;

        //sparam - lista faktur numery 2342, 234, itp
        string sparam = "";

        /// <summary>
        /// Holds the Transakcje table loaded in the constructor; the macro methods and the U branch
        /// of recording read it.
        /// </summary>
        DataSet DS = new DataSet();

        /// <summary>
        /// Name given to the uploaded copy; this default holds until a template is loaded or the
        /// letter is saved to disk.
        /// </summary>
        string sFile = "Upomnienie.rtf";

        /// <summary>
        /// Taken from param[2]; cmd_zapisz_Click casts it to Delegate, invokes it with no arguments
        /// and passes it on to the action window.
        /// </summary>
        object Del = null;

        /// <summary>
        /// "U" for a reminder and "N" for interest; any other value, including the empty default,
        /// loads no rows.
        /// </summary>
        string TypDzialania = "";

        private void btnPageSetup_Click(object sender, EventArgs e)
        {
            pageSetupDialog1.ShowDialog();
        }

        private void btnPrintPreview_Click(object sender, EventArgs e)
        {
            printPreviewDialog1.ShowDialog();
        }

        /// <summary>
        /// Prints only when the print dialog returns OK.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (printDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                printDocument1.Print();
        }

        private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
        {
            checkPrint = 0;
        }

        /// <summary>
        /// RTF.Print renders from checkPrint, and its return value is stored as the next start;
        /// another page is requested while that offset is below TextLength. With 5000 characters
        /// and 2100 fitting per page, pages start at 0, 2100 and 4200.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            checkPrint = RTF.Print(checkPrint, RTF.TextLength, e);

            if (checkPrint < RTF.TextLength)
                e.HasMorePages = true;
            else
                e.HasMorePages = false;
        }
        private UIButton cmd_zapisz;

        /// <summary>
        /// Asks for a description and inserts one action with its link rows in a single batch on
        /// CurrCnnStr. It then uploads the letter under the new action id, runs the Del callback,
        /// opens the action window with that id and closes the form. Cancelling the description
        /// dialog stops before anything is written.
        /// </summary>
        private void cmd_zapisz_Click(object sender, EventArgs e)
        {
            int a = 0;

            //Okienko rodzaju szablony, opisom;
            frm_WyszukiwanieTextRef fWyp = new frm_WyszukiwanieTextRef("Opis pliku");

            if (fWyp.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                return;

            string sOpis = fWyp.sText;

            string ssql5 = "";

            List<string> kontrahenci = new List<string>();

            using (SqlConnection Cnn = new SqlConnection(WelvaNex.CurrCnnStr))
            {
                //operacja dzialania
                string ssql = "Set Nocount on \n";
                ssql += "declare @id int \n";
                ssql += "declare @idd int \n";
                // @idd is the action type found by TypDzialania, and @id takes SCOPE_IDENTITY of
                // the action insert. Every link row below uses @id, so they all belong to that one
                // action.
                ssql += "select @idd = id from tbl_WindykacjaDostepneDzialania where RodzajDzialania=@TypDzialania \n";
                ssql += "Insert into tbl_WindykacjaDzialania(IdTypuDzialania, Datadzialania, IdOsoby, OpisOperacji,OsobaKontaktowa) values(@idd, getdate(), @user,'Wygenerowanie pisma','') \n";
                ssql += @"set @id = SCOPE_IDENTITY() 
";

                if (TypDzialania == "U") //upomnienie
                {
                    while (a < DS.Tables["Transakcje"].Rows.Count)
                    {
                        DataRow DR = DS.Tables["Transakcje"].Rows[a];
                        a++;
                        // Counterparty names go in as parameters @k0, @k1 and so on, each number
                        // being the list position when the line is written. With two rows the
                        // batch refers to @k0 and @k1, and the loop before execution adds exactly
                        // those two parameters.
                        ssql = ssql + "Insert into tbl_WindykacjaDzialaniaLacznik(iddok, idrok,iddlarozliczen,iddzialania,akt,KONTRAHENT) values(" +
                            DR["iddok"].ToString() + "," +
                            DR["idrok"].ToString() + "," +
                            DR["iddlarozliczen"].ToString() +
                            ",@id,1,@k" + kontrahenci.Count.ToString() + ") \n";
                        kontrahenci.Add(DR["nazwa"].ToString());
                    }
                }
                else
                {
                    if (Integracja.ItgWersja >= 770)
                        ssql5 = "FK.";

                    // For N the document keys are read again from the FK database with the same id
                    // list, instead of being taken from DS.
                    using (SqlConnection CnnSL = new SqlConnection(WelvaNex.BazaFKCnnStr))
                    {
                        string ssqlSL = string.Empty;

                        ssqlSL = @"set nocount on 
 set dateformat ymd
  
 select
 	d.rokId  as IdRok,
 	d.id as IdDok,
 	r.IdDlaRozliczen,
 	isnull(k.nazwa,'') kontrahent 
from 
 	" + ssql5 + @"dokumenty d 
 		inner join " + ssql5 + @"rozrachunki r on r.dokId = d.id and r.dokRok = d.rokId 
 		left join " + ssql5 + @"fk_kontrahenci k on k.pozycja = r.KontrahentId  
where 
	r.czyRozliczenie = 0 and r.id in (" + ListaId(sparam) + @") 
 ";

                        CnnSL.Open();
                        SqlCommand SCSL = new SqlCommand(ssqlSL, CnnSL);
                        SqlDataReader SDRSL = SCSL.ExecuteReader();

                        while (SDRSL.Read())
                        {
                            ssql = ssql + "Insert into tbl_WindykacjaDzialaniaLacznik(iddok, idrok,iddlarozliczen,iddzialania,akt, kontrahent) values(" +
                            SDRSL["iddok"].ToString() + "," +
                            SDRSL["idrok"].ToString() + "," +
                            SDRSL["iddlarozliczen"].ToString() +
                            ",@id,1,@k" + kontrahenci.Count.ToString() + ") \n";
                            kontrahenci.Add(SDRSL["kontrahent"].ToString());
                        }

                    }

                }
                // The batch ends by returning @id, which ExecuteScalar hands back as the new
                // action id.
                ssql = ssql + "select @id \n";

                Cnn.Open();

                SqlCommand SC = new SqlCommand(ssql, Cnn);
                SC.Parameters.Add(new SqlParameter("@TypDzialania", SqlDbType.VarChar)).Value = TypDzialania.ToString(); //tyb 'U' - upomnienie, 'N' - naliczenie odsetek
                SC.Parameters.Add(new SqlParameter("@user", SqlDbType.Int)).Value = DaneUsera.Id;
                for (int k = 0; k < kontrahenci.Count; k++)
                    SC.Parameters.Add(new SqlParameter("@k" + k.ToString(), SqlDbType.VarChar)).Value = kontrahenci[k];
                int idd = int.Parse(SC.ExecuteScalar().ToString());

                // sFile is a bare file name, so the copy is written under that name into a new
                // folder of its own in the temp directory, never over a template or a user's file.
                // It is removed again right after the upload.
                string sKatalog = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(sKatalog);
                string sPlik = Path.Combine(sKatalog, sFile);
                // The saved copy holds the letter as currently edited, including any manual
                // changes made after the macros were filled.
                RTF.SaveFile(sPlik);

                SQL4Files Sql4F = new SQL4Files();
                // The upload is tied to the new action through idd.
                long nRet = Sql4F.UploadFile(sPlik, sOpis, (int)DaneUsera.Id, idd);
                Sql4F = null;

                Directory.Delete(sKatalog, true);

                // Del is called through reflection with no arguments, so it must be a delegate
                // without parameters; any other object fails the cast or the call.
                if (Del != null)
                {
                    object[] emptyParams = null;
                    Delegate d = (Delegate)Del;
                    d.Method.Invoke(d.Target, emptyParams);
                }

                // The action window receives Del and the new action id in slots 2 and 3 of
                // ParametrArray.
                WelvaNex.ParametrArray = new object[4] { "", "", Del, idd };
                WelvaNex.WywolajOkno(WelvaNex.E_Okna.Dzialanie);

                if (TypDzialania == "N") //odsetki
                {
                    Kursorek2 Kr = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
                    try
                    {
                        try
                        {
                        }
                        catch
                        {
                            MessageBox.Show("Nie udało się wystawic dokumentu.");
                        }
                    }
                    finally
                    {
                        Kr.ZerujKursor(this);
                        Kr = null;
                    }
                }

                Close();
            }
        }
    }
}
