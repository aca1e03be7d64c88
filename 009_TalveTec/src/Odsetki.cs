/*
 * Computes interest on a receivables transaction up to a given day and returns it either as one
 * total or as a detailed report table. Oblicz and Oblicz_lista handle a single period: they read a
 * per-document coefficient from tbl_WindykacjaOdsetki and then count simple interest in C# or call
 * SQL functions. Wylicz and Wylicz_liste read the transaction's settlements in date order and
 * split the time into periods that end at each settlement. After each settlement the outstanding
 * amount is reduced. The static czyPremium and dsTransakcje must be set before Wylicz, because
 * they decide where its settlements come from.
 */
using System;
using System.Reflection;
using System.Resources;
using System.IO;
using System.Data;
using System.Data.SqlClient;

namespace TalveTec
{
	/// <summary>
    /// Procedury obliczania odsetek
	/// </summary>
	internal static class Odsetki
	{
        /// <summary>
        /// When false, Wylicz queries the FK database directly; when true, it loads settlements
        /// through Integracja.PobierzRozliczeniaTransakcji.
        /// </summary>
        public static bool czyPremium = false;
        /// <summary>
        /// Used only on the premium path, where it must contain a "Transakcje" table with an idTr
        /// column; a transaction missing from it loads no settlements.
        /// </summary>
        public static DataSet dsTransakcje;

        /// <summary>
        /// Oblicza odsetki. Wynik dodaje jako wiersze tabeli Dt.
        /// </summary>
        /// <param name="procent">Jako wartość procentowa, czyli 5% = "5" </param>
        public static void Oblicz_lista(DateTime OdDnia, DateTime DoDnia, decimal Kwota, int typ, decimal procent, ref DataTable Dt, int idrok, int iddok, int iddlarozliczen, decimal kurs, string waluta)
		{
			// Rows are added by position and must follow the column order built in Wylicz_liste;
			// these arrays hold 15 values, so the trailing PozycjaKH column is left unset.
			decimal odsetki = 0;
			// Set after the first row from fn_odsetki_lista, so every later sub-period is labelled
			// as a rate change.
			bool _czyDodano = false;
            // Stays 1 when tbl_WindykacjaOdsetki has no row for this document, year and settlement
            // key.
            decimal wspolczynnik = 1;

            // A negative base adds no rows at all; a zero base passes this check but produces
            // nothing below either.
            if (Kwota < 0) return;

            using (SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr))
            {
                string strSql = string.Empty;
                strSql = "SELECT Wspolczynnik FROM tbl_WindykacjaOdsetki where iddok=@iddok and idrok=@idrok and iddlarozliczen=@iddlarozliczen";

                SqlCommand cmd = new SqlCommand(strSql, cnn);
                cmd.Parameters.Add(new SqlParameter("@iddok", SqlDbType.Int)).Value = iddok;
                cmd.Parameters.Add(new SqlParameter("@idrok", SqlDbType.Int)).Value = idrok;
                cmd.Parameters.Add(new SqlParameter("@iddlarozliczen", SqlDbType.Int)).Value = iddlarozliczen;

                cnn.Open();

                // ExecuteScalar gives null when no row matches, which keeps the coefficient at 1.
                object obj = cmd.ExecuteScalar();

                if (obj != null) wspolczynnik = Convert.ToDecimal(obj);
            }

            // typ 0 adds no rows, typ 2 is counted here as simple interest, and every other value
            // is delegated to the SQL function fn_odsetki_lista.
            if (typ == 0) // nie naliczaj
            {
                odsetki = 0;
            }
            else if (typ == 2)  // proste
            {
                // Both end days count: from day 1 to day 10 gives 9 + 1 = 10 days, so 1000 at
                // procent 5 gives 1000 × 5 × 10 / 100 = 500, rounded to 3 places and then
                // multiplied by the coefficient.
                odsetki = wspolczynnik * (Math.Round(Kwota * procent * (decimal) (DoDnia.Subtract(OdDnia).TotalDays + 1) / 100, 3));
                // The rate column stores the scaled fraction, e.g. procent 5 with coefficient 1
                // becomes 0.05; no row is written when the base is zero.
                if (Kwota > 0) Dt.Rows.Add(new object[] { odsetki, OdDnia, DoDnia, wspolczynnik * procent / 100, Kwota, "Odsetki", "Odsetki", "", "", "", "", "", (int)(DoDnia.Subtract(OdDnia).TotalDays+1), waluta, kurs});
            }
            else
            {
                using (SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr))
                {
                    string strSql = string.Empty;

                    // The function returns one row per sub-period with its own rate; zero-interest
                    // rows are dropped and the start-date order makes the "rate change" labels
                    // follow time.
                    strSql += "select * from dbo.fn_odsetki_lista(@od, @do, @kwota)  where ods <> 0 order by datapocz";
                    cnn.Open();

                    SqlCommand cmd = new SqlCommand(strSql, cnn);
                    cmd.Parameters.Add(new SqlParameter("@od", SqlDbType.DateTime)).Value = OdDnia;
                    cmd.Parameters.Add(new SqlParameter("@do", SqlDbType.DateTime)).Value = DoDnia;
                    // The amount is sent as SQL float, not decimal.
                    cmd.Parameters.Add(new SqlParameter("@kwota", SqlDbType.Float)).Value = Kwota;
                    SqlDataReader dr = cmd.ExecuteReader();

                    while (dr.Read())
                    {
                        // Interest and rate of each sub-period are scaled by the coefficient,
                        // while the day-count column always holds the whole OdDnia–DoDnia span.
                        Dt.Rows.Add(new object[] { wspolczynnik * Convert.ToDecimal(dr["Ods"]), Convert.ToDateTime(dr["DataPocz"]), Convert.ToDateTime(dr["Datakon"]), wspolczynnik * Convert.ToDecimal(dr["procent"]), Kwota, _czyDodano ? "Zm. st. proc./Odsetki" : "Odsetki", "Odsetki", "", "", "", "", "", (int)(DoDnia.Subtract(OdDnia).TotalDays + 1), waluta, kurs});
                        _czyDodano = true;
                    }
                }
            }
        }

        /// <summary>
        /// Oblicza odsetki
        /// </summary>
        /// <param name="procent">Jako wartość procentowa, czyli 5% = "5" </param>
        public static decimal Oblicz(DateTime OdDnia, DateTime DoDnia, decimal Kwota, int typ, decimal procent, int idrok, int iddok, int iddlarozliczen)
		{
			// Same coefficient lookup and type rules as Oblicz_lista, but a single summed value is
			// returned instead of rows.
			decimal odsetki = 0;
            decimal wspolczynnik = 1;

            // Negative bases return 0 without touching the database; zero continues and yields 0
            // for simple interest.
            if (Kwota < 0)
            {
                return 0;
            }
            else
            {
                using (SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr))
                {
                    string strSql = string.Empty;
                    strSql = "SELECT Wspolczynnik FROM tbl_WindykacjaOdsetki where iddok=@iddok and idrok=@idrok and iddlarozliczen=@iddlarozliczen";

                    cnn.Open();

                    SqlCommand cmd = new SqlCommand(strSql, cnn);
                    cmd.Parameters.Add(new SqlParameter("@iddok", SqlDbType.Int)).Value = iddok;
                    cmd.Parameters.Add(new SqlParameter("@idrok", SqlDbType.Int)).Value = idrok;
                    cmd.Parameters.Add(new SqlParameter("@iddlarozliczen", SqlDbType.Int)).Value = iddlarozliczen;

                    object obj = cmd.ExecuteScalar();

                    // Null means no matching row, so the coefficient stays 1.
                    if (obj != null) wspolczynnik = Convert.ToDecimal(obj);
                }

                if (typ == 0) // nie naliczaj
                {
                    odsetki = 0;
                }
                else if (typ == 2)  // proste
                {
                    // Same inclusive-day formula as the list variant, e.g. 1000 at 5 over 10 days
                    // gives 500 before the coefficient.
                    odsetki = wspolczynnik * (Math.Round(Kwota * procent * (decimal) (DoDnia.Subtract(OdDnia).TotalDays + 1) / 100, 3));
                }
                else
                {
                    using (SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr))
                    {
                        string strSql = string.Empty;
                        // isnull turns a NULL function result into 0, so Convert.ToDecimal
                        // receives a number.
                        strSql += "select isnull(dbo.fn_odsetki(@od, @do, @kwota),0)";
                        cnn.Open();

                        SqlCommand cmd = new SqlCommand(strSql, cnn);
                        cmd.Parameters.Add(new SqlParameter("@od", System.Data.SqlDbType.DateTime)).Value = OdDnia;
                        cmd.Parameters.Add(new SqlParameter("@do", System.Data.SqlDbType.DateTime)).Value = DoDnia;
                        cmd.Parameters.Add(new SqlParameter("@kwota", System.Data.SqlDbType.Float)).Value = Kwota;

                        odsetki = wspolczynnik * Convert.ToDecimal(cmd.ExecuteScalar());
                    }
                }

                return odsetki;
            }
        }

        /// <summary>
        /// Wylicza wartość odsetek narastających w związku z przekazanymi rozliczeniami Transakcji na rachunku bankowym
        /// </summary>
        public static decimal Wylicz(int IdTr, DateTime DoDnia, bool wWalucie)
        {
            // Sums interest of all periods in the transaction's own currency; conversion happens
            // only at the end.
            decimal o = 0;

            // Table prefix: "FK." when Integracja.ItgWersja is 770 or higher, otherwise table
            // names are used unqualified.
            string m = "";

            // The popr* variables carry values from the previous row. aktOd is the first day of
            // the next open period and stays DateTime.MinValue until a row has been processed.
            int poprIdTr = 0;
            decimal poprKwota = 0m;
            DateTime poprOd = DateTime.MinValue;
            DateTime poprDo = DateTime.MinValue;
            DateTime aktOd = DateTime.MinValue;
            int poprTyp = 0;
            decimal poprProc = 0;
            int poprRok = 0;
            int poprDok = 0;
            int poprIDLR = 0;
            // Exchange rate used for the final conversion; it defaults to 1.
            decimal poprkurs = 1;

            DataSet dsRozliczenia = new DataSet();

            // The embedded schema gives the "Rozliczenia" table the same column layout whichever
            // path fills it.
            System.Resources.ResourceManager rs = new System.Resources.ResourceManager("TalveTec.ProceduryTworzace", System.Reflection.Assembly.GetExecutingAssembly());
            TextReader trdr = new StringReader(rs.GetString("WindykacjaPremium.Rozliczenia"));
            dsRozliczenia.ReadXmlSchema(trdr);

            if (!czyPremium)
            {
                // Windykacja podstawowa
                if (Integracja.ItgWersja >= 770) m = "FK.";

                using (SqlConnection cnn = new SqlConnection(WelvaNex.BazaFKCnnStr))
                {
                    string strSql = string.Empty;

                    // One row per settlement date. dorozl is the signed document amount (negative
                    // when strona is 1), using kwota_w unless it is zero. oddnia is the day after
                    // dataods, as yyyy-mm-dd text. rozliczono is the signed sum settled that day,
                    // and datarozl is 9999-01-01 when nothing has been settled.
                    strSql += " select t.kurs, t.typodsetek, t.procent, t.dokrok, isnull(t.dokid,0) as dokid, t.id, " +
                        " max(case when t.strona=1 then -1 else 1 end * (case t.kwota_w when 0.0 then t.kwota else t.kwota_w end)) dorozl, convert(varchar(10),max(dateadd(d,1,isnull(t.dataods,'1900-01-01'))),120) oddnia, " +
                        " sum(isnull(case when r.strona=1 then -1 else 1 end * (case r.kwota_w when 0.0 then r.kwota else r.kwota_w end),0)) rozliczono, " +
                        " convert(varchar(10),isnull(r.data,'9999-01-01'),120) datarozl, isnull(roz.iddlarozliczen,0) as iddlarozliczen " +
                        " from " + m + "fk_transakcje t " +
                        " left join " + m + "rozrachunki roz on roz.id = t.id " +
                        " left join " + m + "fk_rozliczenia r on r.transakcja = t.id  " +
                        " where t.id = @idTr " +
                        " group by t.id, t.dokid, t.id,t.dskrot, t.dnumer, r.data, t.dokrok,t.typodsetek, t.procent, roz.iddlarozliczen, t.kurs " +
                        " order by t.id, isnull(r.data,'1900-01-01')"; cnn.Open();
                    SqlCommand cmd = new SqlCommand(strSql, cnn);
                    cmd.Parameters.Add(new SqlParameter("@idTr", System.Data.SqlDbType.Int)).Value = IdTr;
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    da.Fill(dsRozliczenia, "Rozliczenia");
                }
            }
            else
            {
                // Windykacja PREMIUM
                Integracja itg = new Integracja();
                // Only the first matching row is passed on; with no match nothing is loaded and
                // the result is 0.
                DataRow[] drW = dsTransakcje.Tables["Transakcje"].Select("idTr = " + IdTr.ToString());
                if (drW.Length > 0)
                {
                    DataRow drWSoT = drW[0];
                    itg.PobierzRozliczeniaTransakcji(IdTr, dsRozliczenia, drWSoT);
                }
                itg.Dispose();
                itg = null;
            }

            // Each row closes a period that runs from its start to the settlement date, capped at
            // DoDnia. Example: base 1000, oddnia day 1, a settlement of −400 on day 10 and DoDnia
            // day 20. Interest is counted on 1000 for days 1–10, the base becomes 600, the next
            // period starts on day 11, and the tail after the loop counts days 11–20.
            foreach (DataRow _dr in dsRozliczenia.Tables["Rozliczenia"].Rows)
            {
                // Only one id is queried, so this normally runs on the first row, where it takes
                // the base amount and rate.
                if (poprIdTr != Convert.ToInt32(_dr["id"]))
                {
                    if (poprIdTr != 0)
                    {
                        if (DoDnia > aktOd)
                        {
                            o += Oblicz(aktOd, DoDnia, poprKwota, int.Parse(_dr["TypOdsetek"].ToString()), Convert.ToDecimal(_dr["procent"]), Convert.ToInt32(_dr["dokrok"]), Convert.ToInt32(_dr["dokid"]), Convert.ToInt32(_dr["iddlarozliczen"]));
                        }
                    }

                    poprIdTr = Convert.ToInt32(_dr["id"]);
                    poprKwota = Convert.ToDecimal(_dr["dorozl"]);

                    poprkurs = Convert.ToDecimal(_dr["kurs"]);
                }

                // The period end is the settlement date, but never later than DoDnia.
                if (DoDnia < DateTime.Parse(_dr["datarozl"].ToString()))
                {
                    poprDo = DoDnia;        // maksymalny termin
                }
                else
                {
                    poprDo = DateTime.Parse(_dr["datarozl"].ToString());        // data rozliczenia
                }

                // The start is oddnia unless an earlier period already moved past it; a settlement
                // before oddnia gives a start after the end, so that row adds no interest.
                if (DateTime.Parse(_dr["oddnia"].ToString()) <= DateTime.Parse(_dr["datarozl"].ToString()))
                {
                    if (aktOd > DateTime.Parse(_dr["oddnia"].ToString()))
                    {
                        poprOd = aktOd;
                    }
                    else
                    {
                        poprOd = DateTime.Parse(_dr["oddnia"].ToString());
                    }
                }
                else
                {
                    poprOd = DateTime.Parse(_dr["datarozl"].ToString()).AddDays(1);
                }

                if (poprOd <= poprDo)
                {
                    o += Oblicz(poprOd, poprDo, poprKwota, Convert.ToInt32(_dr["TypOdsetek"]), Convert.ToDecimal(_dr["procent"]), Convert.ToInt32(_dr["dokrok"].ToString()), Convert.ToInt32(_dr["dokid"].ToString()), Convert.ToInt32(_dr["iddlarozliczen"].ToString()));
                }

                // rozliczono is signed, so a settlement on the opposite side reduces the
                // outstanding base.
                poprKwota += Convert.ToDecimal(_dr["rozliczono"]);

                // The next period starts the day after this settlement or after oddnia. If the
                // settlement lies beyond DoDnia, the start is pinned to DoDnia, so no tail is
                // counted.
                if (DoDnia < DateTime.Parse(_dr["datarozl"].ToString()))
                {
                    aktOd = DoDnia;
                }
                else
                {
                    if (DateTime.Parse(_dr["datarozl"].ToString()) < DateTime.Parse(_dr["oddnia"].ToString()))
                    {
                        aktOd = DateTime.Parse(_dr["oddnia"].ToString());
                    }
                    else
                    {
                        aktOd = DateTime.Parse(_dr["datarozl"].ToString()).AddDays(1);
                    }
                }

                // Kept because the tail period after the loop has no current row to read these
                // values from.
                poprTyp = int.Parse(_dr["TypOdsetek"].ToString());
                poprProc = Convert.ToDecimal(_dr["procent"]);
                poprRok = Convert.ToInt32(_dr["dokrok"]);
                poprDok = Convert.ToInt32(_dr["dokid"]);
                poprIDLR = Convert.ToInt32(_dr["iddlarozliczen"]);
            }

            // Covers the time from the last settlement to DoDnia; with no settlements at all the
            // first row already reached DoDnia, so this adds nothing.
            if (poprIdTr != 0)
            {
                if (DoDnia > aktOd)
                {
                    o += Oblicz(aktOd, DoDnia, poprKwota, poprTyp, poprProc, poprRok, poprDok, poprIDLR);
                }
            }

            // A zero rate is treated as 1, so conversion keeps the amount unchanged.
            if (poprkurs == 0) poprkurs = 1;

            decimal ret;

            // With wWalucie false the currency total is converted, e.g. 50 at kurs 4.3 gives 215.
            if (wWalucie) ret = o; else ret = o * poprkurs;

            return ret;
        }

        /// <summary>
        /// Wylicza wartość odsetek narastających w związku z przekazanymi rozliczeniami Transakcji na rachunku bankowym
        /// </summary>
        public static decimal Wylicz(int IdTr)
        {
            decimal Odsetki;
            // Uses today's date without time and returns the converted value.
            Odsetki = Wylicz(IdTr, DateTime.Now.Date, false);
            return Odsetki;

        }

        /// <summary>
        /// Wylicza wartość odsetek narastających w związku z przekazanymi rozliczeniami Transakcji na rachunku bankowym
        /// </summary>
        public static decimal Wylicz(int IdTr, bool wWalucie)
        {
            decimal Odsetki;
            // Same as above, but the caller chooses whether the result stays in currency.
            Odsetki = Wylicz(IdTr, DateTime.Now.Date, wWalucie);
            return Odsetki;

        }
        /// <summary>
        /// Wylicza wartość odsetek narastających w związku z przekazanymi rozliczeniami Transakcji na rachunku bankowym
        /// </summary>
        public static DataSet Wylicz_liste(int IdTr, DateTime DoDnia)
        {
            // Builds a report table in time order. It starts with a "Dokument" row with contractor
            // data, then alternates "Rozliczenie" rows for each settlement with the interest rows
            // from Oblicz_lista.
            DataSet ds = new DataSet();
            DataTable dt = ds.Tables.Add();

            // Here wspolczynnik holds the transaction's exchange rate and is passed to
            // Oblicz_lista as kurs; it is not the interest coefficient.
            decimal wspolczynnik = 1;
            string waluta = "";


            // The order of these columns is the positional order used by every Rows.Add in this
            // class.
            dt.Columns.Add("Kwota", System.Type.GetType("System.Decimal"));
            dt.Columns.Add("Dataod", System.Type.GetType("System.DateTime"));
            dt.Columns.Add("Datado", System.Type.GetType("System.DateTime"));
            dt.Columns.Add("procent", System.Type.GetType("System.Decimal"));
            dt.Columns.Add("OdKwoty", System.Type.GetType("System.Decimal"));
            dt.Columns.Add("Opis", System.Type.GetType("System.String"));
            dt.Columns.Add("Typ", System.Type.GetType("System.String"));
            dt.Columns.Add("Kod", System.Type.GetType("System.String"));
            dt.Columns.Add("Miasto", System.Type.GetType("System.String"));
            dt.Columns.Add("nazwa", System.Type.GetType("System.String"));
            dt.Columns.Add("ulica", System.Type.GetType("System.String"));
            dt.Columns.Add("NIP", System.Type.GetType("System.String"));
            dt.Columns.Add("Dni", System.Type.GetType("System.Int32"));
            dt.Columns.Add("Waluta", System.Type.GetType("System.String"));
            dt.Columns.Add("Kurs", System.Type.GetType("System.String"));
            // Filled only on the "Dokument" row.
            dt.Columns.Add("PozycjaKH", System.Type.GetType("System.Int32"));


            string m = "";

            int poprIdTr = 0;
            decimal poprKwota = 0m;
            DateTime poprOd = DateTime.MinValue;
            DateTime poprDo = DateTime.MinValue;
            DateTime aktOd = DateTime.MinValue;
            int poprTyp = 0;
            decimal poprProc = 0;
            // poprRozliczono and rozlTerm describe the settlement that closes the previous period;
            // they are written as a "Rozliczenie" row before the next period's interest.
            decimal poprRozliczono = 0;
            DateTime rozlTerm = DateTime.Now.Date;
            int poprRok = 0;
            int poprDok = 0;
            int poprIDLR = 0;

            if (Integracja.ItgWersja >= 770) m = "FK.";

            using (SqlConnection cnn = new SqlConnection(WelvaNex.BazaFKCnnStr))
            {
                string strSql = string.Empty;

                // Same settlement split as in Wylicz, plus: dni (days from the due date to today),
                // document symbol and date, the undivided amount, contractor fields joined from
                // fk_kontrahenci, and the currency, which defaults to PLN when null.
                strSql += " select DATEDIFF(day, t.Termin, getdate()) as dni, k.pozycja as pozycjaKH, t.kurs, t.typodsetek, t.termin, t.procent, isnull(t.dokrok,0) as dokrok, isnull(t.dokid,0) as dokid , t.id,  t.dsymbol, t.data, " +
                    " case t.kwota_w when 0.0 then t.kwota else t.kwota_w end kwota, max(case when t.strona=1 then -1 else 1 end * (case t.kwota_w when 0.0 then t.kwota else t.kwota_w end)) dorozl, convert(varchar(10),max(dateadd(d,1,isnull(t.dataods,'1900-01-01'))),120) oddnia, sum(isnull(case when r.strona=1 then -1 else 1 end * (case r.kwota_w when 0.0 then r.kwota else r.kwota_w end),0)) rozliczono, convert(varchar(10),isnull(r.data,'9999-01-01'),120) datarozl,	isnull(k.skrot,'') as Kod, " +
                    "	isnull(k.nazwa,'') as Nazwa, " +
                    "	isnull(k.kod,'') + ' ' + isnull(k.Miejscowosc,'') as Miasto, " +
                    "	isnull(k.ulica,'') + ' ' + isnull(k.numerDomu,'') + ' ' + case isnull(k.NumerMieszk,'') when '' then '' else ' m. ' + isnull(k.numerMieszk,'') end as Ulica, " +
                    "	isnull(k.NIP,'') as NIP, isnull(roz.iddlarozliczen,0) as iddlarozliczen, ISNULL(t.Waluta, 'PLN') as Waluta " +
                    " from " + m + "fk_transakcje t left join " + m + "rozrachunki roz on roz.id = t.id left join " + m + "fk_rozliczenia r on r.transakcja = t.id left outer join " + m + "fk_kontrahenci k on t.kontrahentid = k.pozycja " +
                    " where t.id = @idTr group by t.id,k.pozycja, t.dokid, t.id,t.dskrot, t.dnumer, r.data, t.dokrok,t.typodsetek, t.procent, t.termin, t.dsymbol, t.data, t.kwota, k.skrot, k.nazwa, k.kod, k.Miejscowosc, k.ulica, k.numerdomu, k.NumerMieszk, k.nip, roz.iddlarozliczen, t.kwota_w, t.Waluta, t.kurs " +
                    " order by t.id, isnull(r.data,'1900-01-01')"; cnn.Open();
                SqlCommand cmd = new SqlCommand(strSql, cnn);
                cmd.Parameters.Add(new SqlParameter("@idTr", System.Data.SqlDbType.Int)).Value = IdTr;
                SqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    if (poprIdTr != Convert.ToInt32(dr["id"]))
                    {
                        if (poprIdTr != 0)
                        {
                            if (DoDnia > aktOd)
                            {
                                dt.Rows.Add(new object[] { 0, rozlTerm, DBNull.Value, 0, poprRozliczono, "Rozliczenie", "Rozliczenie", "", "", "", "", "", 0, waluta, wspolczynnik });
                                Oblicz_lista(aktOd, DoDnia, poprKwota, int.Parse(dr["TypOdsetek"].ToString()), Convert.ToDecimal(dr["procent"]), ref dt, Convert.ToInt32(dr["dokrok"]), Convert.ToInt32(dr["dokid"]), Convert.ToInt32(dr["iddlarozliczen"]), wspolczynnik, waluta);
                            }
                        }
                        else
                        {
                            // Rate and currency are read only when kurs is not null; a zero rate
                            // becomes 1, and a null kurs leaves the currency empty and the rate 1.
                            if (dr["kurs"] != DBNull.Value)
                            {
                                wspolczynnik = Convert.ToDecimal(dr["kurs"]);
                                if (wspolczynnik == 0) wspolczynnik = 1;
                                waluta = dr["waluta"].ToString();
                            }
                            // tworzy pierwszy wiersz transakcji
                            dt.Rows.Add(new object[] { 0, Convert.ToDateTime(dr["data"]), Convert.ToDateTime(dr["Termin"]), 0, Convert.ToDecimal(dr["kwota"]), dr["dsymbol"].ToString(), "Dokument", dr["Kod"].ToString(), dr["miasto"].ToString(), dr["nazwa"].ToString(), dr["ulica"].ToString(), dr["nip"].ToString(), dr["dni"].ToString(), waluta, wspolczynnik, dr["pozycjaKH"] });
                        }

                        poprIdTr = Convert.ToInt32(dr["id"]);
                        poprKwota = Convert.ToDecimal(dr["dorozl"]);
                        // Amounts and dates of the first row, written later as the first
                        // "Rozliczenie" row.
                        poprRozliczono = Convert.ToDecimal(dr["rozliczono"]);
                        rozlTerm = Convert.ToDateTime(dr["datarozl"]);
                    }

                    if (DoDnia < DateTime.Parse(dr["datarozl"].ToString()))
                    {
                        poprDo = DoDnia;        // maksymalny termin
                    }
                    else
                    {
                        poprDo = DateTime.Parse(dr["datarozl"].ToString());        // data rozliczenia
                    }

                    if (DateTime.Parse(dr["oddnia"].ToString()) <= DateTime.Parse(dr["datarozl"].ToString()))
                    {
                        if (aktOd > DateTime.Parse(dr["oddnia"].ToString()))
                        {
                            poprOd = aktOd;
                        }
                        else
                        {
                            poprOd = DateTime.Parse(dr["oddnia"].ToString());
                        }
                    }
                    else
                    {
                        poprOd = DateTime.Parse(dr["datarozl"].ToString()).AddDays(1);
                    }

                    // DateTime.Now minus 2000 years lies far above DateTime.MinValue, so this adds
                    // a settlement row only from the second row on, once aktOd has been set.
                    if (aktOd > DateTime.Now.AddYears(-2000)) dt.Rows.Add(new object[] { 0, rozlTerm, DBNull.Value, 0, poprRozliczono, "Rozliczenie", "Rozliczenie", "", "", "", "", "", 0, waluta, wspolczynnik });

                    if (poprOd <= poprDo)
                    {
                        // Interest rows for this period are appended right after the settlement
                        // row that opened it.
                        Oblicz_lista(poprOd, poprDo, poprKwota, Convert.ToInt32(dr["TypOdsetek"]), Convert.ToDecimal(dr["procent"]), ref dt, Convert.ToInt32(dr["dokrok"]), Convert.ToInt32(dr["dokid"]), Convert.ToInt32(dr["iddlarozliczen"]), wspolczynnik, waluta);
                    }

                    poprKwota += Convert.ToDecimal(dr["rozliczono"]);

                    if (DoDnia < DateTime.Parse(dr["datarozl"].ToString()))
                    {
                        aktOd = DoDnia;
                    }
                    else
                    {
                        if (DateTime.Parse(dr["datarozl"].ToString()) < DateTime.Parse(dr["oddnia"].ToString()))
                        {
                            aktOd = DateTime.Parse(dr["oddnia"].ToString());
                        }
                        else
                        {
                            aktOd = DateTime.Parse(dr["datarozl"].ToString()).AddDays(1);
                        }
                    }

                    poprTyp = int.Parse(dr["TypOdsetek"].ToString());
                    poprProc = Convert.ToDecimal(dr["procent"]);

                    // Negated so that the settlement row shows the opposite sign, e.g. rozliczono
                    // −400 is shown as 400.
                    poprRozliczono = Convert.ToDecimal(dr["rozliczono"].ToString()) * -1;

                    rozlTerm = Convert.ToDateTime(dr["datarozl"]);
                    poprRok = Convert.ToInt32(dr["dokrok"]);
                    poprDok = Convert.ToInt32(dr["dokid"]);
                    poprIDLR = Convert.ToInt32(dr["iddlarozliczen"]);
                }

                // Closes the list with the last settlement row and the interest from it up to
                // DoDnia.
                if (poprIdTr != 0)
                {
                    if (DoDnia > aktOd)
                    {
                        if (aktOd > DateTime.Now.AddYears(-2000)) dt.Rows.Add(new object[] { 0, rozlTerm, DBNull.Value, 0, poprRozliczono, "Rozliczenie", "Rozliczenie", "", "", "", "", "", 0, waluta, wspolczynnik });

                        Oblicz_lista(aktOd, DoDnia, poprKwota, poprTyp, poprProc, ref dt, poprRok, poprDok, poprIDLR, wspolczynnik, waluta);
                    }
                }
            }
            // An id without rows gives an empty table.
            return ds;
        }
		/// <summary>
		/// Wylicza wartość odsetek narastających w związku z przekazanymi rozliczeniami Transakcji na rachunku bankowym
		/// </summary>
		public static DataSet Wylicz_liste(int IdTr)
		{
			DataSet Odsetki;
			// Calculates up to today.
			Odsetki = Wylicz_liste(IdTr, DateTime.Now.Date);
			return Odsetki;
        }
        /// <summary>
        /// Wylicza wartość odsetek narastających w związku z przekazanymi rozliczeniami Transakcji na rachunku bankowym
        /// </summary>
        public static DataSet Wylicz_liste(string ListaTr)
        {
            DataSet Odsetki;
            // idkh 0 keeps only transactions whose rozrachunki row has no contractor, because a
            // missing contractor is read as 0.
            Odsetki = Wylicz_liste(ListaTr, DateTime.Now.Date, 0);
            return Odsetki;
        }
        /// <summary>
        /// Wylicza wartość odsetek narastających w związku z przekazanymi rozliczeniami Transakcji na rachunku bankowym
        /// </summary>
        public static DataSet Wylicz_liste(string ListaTr, int idkh)
        {
            DataSet Odsetki;
            // Calculates up to today for the given contractor.
            Odsetki = Wylicz_liste(ListaTr, DateTime.Now.Date, idkh);
            return Odsetki;
        }
        /// <summary>
        /// Wylicza wartość odsetek narastających w związku z przekazanymi rozliczeniami Transakcji na rachunku bankowym
        /// </summary>
        public static DataSet Wylicz_liste(string ListaTr, DateTime data, int idkh)
        {
            char[] ch = { ',' };
            // Each comma-separated piece is parsed with Convert.ToInt32, so an empty or
            // non-numeric piece throws FormatException.
            string[] tmp = ListaTr.Split(ch);

            int c = 0;
            DataSet ds = null;

            while (c < tmp.Length)
            {
                // A new connection is opened for each id.
                using (SqlConnection cnn = new SqlConnection(WelvaNex.BazaFKCnnStr))
                {
                    string m = "";
                    if (Integracja.ItgWersja >= 770) m = "FK.";
                    string strsql = "select isnull(kontrahentid,0) khid from " + m + "rozrachunki where id=@id";
                    cnn.Open();

                    SqlCommand cmd = new SqlCommand(strsql, cnn);
                    cmd.Parameters.Add(new SqlParameter("@id", System.Data.SqlDbType.Int)).Value = Convert.ToInt32(tmp[c]);
                    // A missing rozrachunki row makes ExecuteScalar return null, which
                    // Convert.ToInt32 reads as 0, so such an id matches only idkh 0.
                    if (Convert.ToInt32(cmd.ExecuteScalar()) == idkh)
                    {
                        // Every result table gets the same default name, so Merge appends the rows
                        // of each later transaction into the first table.
                        if (ds == null) ds = Wylicz_liste(Convert.ToInt32(tmp[c]), data); else ds.Merge(Wylicz_liste(Convert.ToInt32(tmp[c]), data));
                    }
                }
                c++;
            }
            // Null when no id belongs to the given contractor.
            return ds;
        }

	}

}
