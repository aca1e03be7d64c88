using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace TalveTec
{
    public partial class Integracja
    {
        /// <summary>
        /// The FK (not Forte) counterpart of ZaladujTransakcjeFKF: loads the open settlements that
        /// FD's filter selects into the "Transakcje" table and hands the DataSet to DD; PD receives
        /// (max, position, visible) progress. Returns false when no integration type is set, FD
        /// rejects, or an exception is shown.
        /// </summary>
        private bool ZaladujTransakcjeFK(Delegate FD, Delegate DD, Delegate PD, string sRodzajSzukania)
        {
            bool bRet = true;
            Type typBazy = GetIntegracjaType();
            if (typBazy == null) return false;
            Kursorek2 Kursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            DataSet dt = new DataSet();
            System.Resources.ResourceManager oResourceManager = new System.Resources.ResourceManager("TalveTec.ProceduryTworzace", Assembly.GetExecutingAssembly());
            using (TextReader tr = new StringReader(oResourceManager.GetString("Transakcje.DataSetSchema")))
                dt.ReadXmlSchema(tr);
            // Already-settled amounts from this program, read before the loop as in the Forte loader.
            WpiszRozliczeniaHBank(ref dt);
            try
            {
                dynamic BtDatabase = Activator.CreateInstance(typBazy);
                object Rozrachunki = Activator.CreateInstance(Type.GetTypeFromProgID("MXDokFK.Rozrachunki", true));
                Kursor.ZerujKursor(this);
                if (!(bool)FD.Method.Invoke(FD.Target, new object[] { Rozrachunki, sRodzajSzukania })) { Kursor = null; return false; }
                Kursor.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);
                dynamic R = Rozrachunki;

                dt.Tables["Transakcje"].Clear();
                BtDatabase.Open(WelvaNex.BazaFK, WelvaNex.UserFK, WelvaNex.HasloFK);
                if (Convert.ToInt32(BtDatabase.IsOpen()) > 0)
                {
                    R.Open(BtDatabase);
                    PD.Method.Invoke(PD.Target, new object[] { 100, 5, true });
                    try
                    {
                        R.Load();
                    }
                    catch
                    {
                    }
                    PD.Method.Invoke(PD.Target, new object[] { 100, 40, true });
                    dt.Tables["Transakcje"].Columns["Termin"].AllowDBNull = true;
                    // MoveFirst and MoveNext return 0 while positioned on a record.
                    int iRet = Convert.ToInt32(R.MoveFirst());
                    while (iRet == 0)
                    {
                        DataRow dr = dt.Tables["Transakcje"].NewRow();
                        dr["Id"] = R["IdTrans"];
                        double wartDoRozl = 0;
                        if (Convert.ToInt32(R["rozliczona"]) == 0) wartDoRozl = Convert.ToDouble(R["kwotaWal"]);
                        DataRow[] aDt = dt.Tables["KwotyRoz"].Select("idt = " + dr["Id"].ToString());
                        if (aDt.Length > 0) wartDoRozl = wartDoRozl - Convert.ToDouble(aDt[0]["Kwota"]);
                        if (Math.Round(Math.Abs(wartDoRozl), 2) > 0)
                        {
                            dr["Termin"] = R["Termin"];
                            if (Convert.ToDateTime(R["Termin"]).Year == 1900) dr["Termin"] = DBNull.Value;
                            int Strona = Convert.ToInt32(R["Strona"]);
                            string sStan = Strona == 0 ? "N" : "Z";
                            dr["Pozostalo"] = Strona == 0 ? 0 : wartDoRozl;
                            int iStan = Convert.ToInt32(R["Stan"]);
                            // Stan becomes "<side> <letter>", as in the Forte loader.
                            sStan += " " + (iStan >= 1 && iStan <= 5 ? "RNTPB".Substring(iStan - 1, 1) : "");
                            dr["Stan"] = sStan;

                            string sWaluta = Convert.ToString(R["Waluta"]);
                            if (sWaluta == "zł") sWaluta = "PLN";
                            dr["Waluta"] = sWaluta;
                            double kwota = Convert.ToDouble(sWaluta == "PLN" ? R["kwotaTrans"] : R["kwotaTransWal"]);
                            dr["Kwota"] = Strona == 0 ? -kwota : kwota;

                            int Pozycja = Convert.ToInt32(R["SubTyp"]);
                            string sSubTyp = Pozycja == 2 ? "K" : Pozycja == 1 ? "P" : Pozycja == 4 ? "U" : "";
                            if (sSubTyp != "") dr["SubTyp"] = sSubTyp;
                            dr["idSlownika"] = R["SubId"];
                            dr["Nr"] = sSubTyp + " " + Convert.ToString(R["SubId"]);
                            dr["Kontrahent"] = Convert.ToString(R["SubName"]);

                            string znacznik = Convert.ToString(R["znacznik"]);
                            dr["Znacznik"] = znacznik == "" ? 0 : Convert.ToInt32(znacznik);
                            dr["NrEwid"] = Convert.ToString(R["dokSkrot"]) + " " + Convert.ToString(R["dokNumer"]);
                            dr["NrDokum"] = Convert.ToString(R["dokSymbol"]);
                            dr["DataDok"] = Convert.ToString(R["dokData"]);
                            // Synt and each nonzero Poz level joined by hyphens, e.g. "201-3".
                            string sKonto = Convert.ToString(R["Synt"]);
                            for (int p = 1; p <= 5; p++)
                            {
                                int poz = Convert.ToInt32(R["Poz" + p]);
                                if (poz > 0) sKonto += "-" + poz;
                            }
                            dr["NrKonta"] = sKonto;
                            dt.Tables["Transakcje"].Rows.Add(dr);
                        }
                        iRet = Convert.ToInt32(R.MoveNext());
                    }
                    PD.Method.Invoke(PD.Target, new object[] { 100, 95, true });
                    DD.Method.Invoke(DD.Target, new object[] { dt });
                    dt.Dispose();
                    PD.Method.Invoke(PD.Target, new object[] { 100, 0, false });
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                bRet = false;
            }
            finally
            {
                if (Kursor != null) Kursor.ZerujKursor(this);
                Kursor = null;
            }
            return bRet;
        }

        /// <summary>
        /// Posts the staged statement rows (tbl_Wyciagi, status 0) to FK, one bank document per
        /// nrDokum, through the MXDokFK objects. Returns the number of documents saved; 0 means
        /// nothing was posted.
        /// </summary>
        public int WczytajWyciagFK(bool CzyFrazy, bool CzyRozliczenia, frm_Wyciagi.DodajDoLogu DodanieInfo, bool bSilentMode, bool rozliczajAutomatycznie)
        {
            dynamic baza = null;
            try
            {
                Type typBazy = GetIntegracjaType();
                if (typBazy == null) return 0;
                baza = Activator.CreateInstance(typBazy);
                baza.Open(WelvaNex.BazaFK, WelvaNex.UserFK, WelvaNex.HasloFK);
            }
            catch (Exception ex)
            {
                DodanieInfo("Nie można otworzyć bazy FK: " + (ex.InnerException ?? ex).Message, (int)WelvaNex.enum_obrazki_WB_LOG.Error);
                return 0;
            }
            return WczytajWyciag(baza, "MXDokFK.PDokument", false, CzyFrazy, CzyRozliczenia, DodanieInfo, rozliczajAutomatycznie);
        }

        /// <summary>
        /// The same posting for Symfonia ERP and Sage 50c (FKForte): the documents go through the
        /// integration database opened by ITG_OPEN, with entries in groups.
        /// </summary>
        public int WczytajWyciagFKF_ERP_I_50C(bool CzyFrazy, bool CzyRozliczenia, frm_Wyciagi.DodajDoLogu DodanieInfo, bool bSilentMode, bool rozliczajAutomatycznie)
        {
            if (FKF_Database == null)
            {
                DodanieInfo("Brak połączenia z bazą FK.", (int)WelvaNex.enum_obrazki_WB_LOG.Error);
                return 0;
            }
            return WczytajWyciag(FKF_Database, WelvaNex.Sage50c ? "ITGSage50.PDokument" : "MXDokFKForte.PDokument", true, CzyFrazy, CzyRozliczenia, DodanieInfo, rozliczajAutomatycznie);
        }

        /// <summary>
        /// One document per nrDokum of the staged rows: series SeriaDokumentuFK, dated DataWyciagu,
        /// two entries per row (debit then credit) on the accounts of the row's template
        /// (IdSzablonuFK, or with CzyFrazy the first phrase found in its description): the deposit
        /// pair for a positive amount, the withdrawal pair otherwise; a '?' in an account stands
        /// for the counterparty's position (XK). With CzyRozliczenia a row that names an FK
        /// transaction (IDTransakcjiFK) has its first entry settled against it. Rows of a saved
        /// document get status bit 1, WczytalFK and DataWczytaniaFK; the others stay at 0 and are
        /// reported.
        /// </summary>
        private int WczytajWyciag(dynamic baza, string progIdDokumentu, bool grupy, bool CzyFrazy, bool CzyRozliczenia, frm_Wyciagi.DodajDoLogu DodanieInfo, bool rozliczajAutomatycznie)
        {
            int zapisane = 0;
            DataTable wiersze = WelvaNex.DajTabele("select w.*, s.WplKontoWn, s.WplKontoMa, s.WyplKontoWn, s.WyplKontoMa from tbl_Wyciagi w " +
                "left outer join tbl_SzablonyKontFK s on s.id = w.IdSzablonuFK and s.akt = 1 where w.status = 0 order by w.nrDokum, w.id", "Wyciagi");
            DataTable szablony = WelvaNex.DajTabele("select * from tbl_SzablonyKontFK where akt = 1", "Szablony");
            DataTable frazy = CzyFrazy ? WelvaNex.DajTabele("select * from tbl_frazy where akt = 1", "Frazy") : null;
            if (wiersze == null || wiersze.Rows.Count == 0)
            {
                DodanieInfo("Brak pozycji wyciągów do zaksięgowania.", (int)WelvaNex.enum_obrazki_WB_LOG.Info);
                return 0;
            }

            foreach (IGrouping<string, DataRow> dokument in wiersze.Rows.Cast<DataRow>().GroupBy(r => Convert.ToString(r["nrDokum"])))
            {
                DataRow pierwszy = dokument.First();
                try
                {
                    DateTime data = Convert.ToDateTime(pierwszy["DataWyciagu"]);
                    dynamic dok = Activator.CreateInstance(Type.GetTypeFromProgID(progIdDokumentu, true));
                    dok.Open(IndexRokuFKByDate(data.ToString("yyyy-MM-dd")).ToString() + ";BUFOR", baza);
                    dok.Clear();
                    dok["skrot"] = Convert.ToString(pierwszy["SeriaDokumentuFK"]);
                    dok["nazwa"] = dokument.Key;
                    dok["datadok"] = data.ToShortDateString();
                    dok["dataoper"] = data.ToShortDateString();
                    dok["datawpr"] = DateTime.Today.ToShortDateString();
                    dok["tresc"] = "Wyciąg bankowy " + dokument.Key;

                    foreach (DataRow w in dokument)
                    {
                        DataRow szablon = SzablonWyciagu(w, szablony, frazy);
                        if (szablon == null)
                            throw new InvalidOperationException("Brak szablonu księgowania dla pozycji: " + Convert.ToString(w["Kontrahent"]) + " " + Convert.ToString(w["Szczegoly"]));
                        decimal kwota = Convert.ToDecimal(w["Kwota"]);
                        bool wplata = kwota > 0;
                        string kontoWn = KontoSzablonu(szablon[wplata ? "WplKontoWn" : "WyplKontoWn"], w["XK"]);
                        string kontoMa = KontoSzablonu(szablon[wplata ? "WplKontoMa" : "WyplKontoMa"], w["XK"]);
                        string sKwota = Math.Abs(kwota).ToString();
                        dynamic zapis = grupy ? dok.Grupa.Zapis : dok.Zapis;
                        if (grupy) dok.Grupa.Insert();
                        zapis.Insert();
                        zapis["kwota"] = sKwota;
                        zapis["opis"] = Convert.ToString(w["Szczegoly"]);
                        zapis.Konto = kontoWn;
                        if ((CzyRozliczenia || rozliczajAutomatycznie) && Convert.ToInt32(w["IDTransakcjiFK"]) > 0)
                        {
                            zapis.Rozliczenie.Insert();
                            // The fields of fk.fk_rozliczenia: the settled transaction and the amount.
                            zapis.Rozliczenie["transakcja"] = w["IDTransakcjiFK"];
                            zapis.Rozliczenie["kwota"] = sKwota;
                        }
                        zapis.Insert();
                        zapis["kwota"] = sKwota;
                        zapis["opis"] = Convert.ToString(w["Szczegoly"]);
                        zapis.Konto = kontoMa;
                    }

                    if (Convert.ToInt32(dok.Insert()) > 0)
                    {
                        zapisane++;
                        using (SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr))
                        using (SqlCommand cmd = new SqlCommand("update tbl_Wyciagi set status = status | 1, WczytalFK = @Wczytal, DataWczytaniaFK = getdate() where status = 0 and nrDokum = @nrDokum", cnn))
                        {
                            cmd.Parameters.AddWithValue("@Wczytal", DaneUsera.Login ?? "");
                            cmd.Parameters.AddWithValue("@nrDokum", dokument.Key);
                            cnn.Open();
                            cmd.ExecuteNonQuery();
                        }
                        DodanieInfo("Zapisano dokument " + Convert.ToString(dok["Skrot"]) + " " + Convert.ToString(dok["Numer"]) + " (" + dokument.Key + ").", (int)WelvaNex.enum_obrazki_WB_LOG.OK);
                    }
                    else
                        DodanieInfo("Nie udało się zapisać dokumentu " + dokument.Key + ".", (int)WelvaNex.enum_obrazki_WB_LOG.Error);
                }
                catch (Exception ex)
                {
                    DodanieInfo("Dokument " + dokument.Key + " nie został zaksięgowany: " + (ex.InnerException ?? ex).Message, (int)WelvaNex.enum_obrazki_WB_LOG.Error);
                }
            }
            return zapisane;
        }

        /// <summary>
        /// The row's own template, else (when phrases are given) the template of the first phrase
        /// found in its description whose extra phrase, if any, is in the counterparty or extra text
        /// and whose bank system is 0 or the row's. Null when there is none.
        /// </summary>
        private static DataRow SzablonWyciagu(DataRow w, DataTable szablony, DataTable frazy)
        {
            if (w["WplKontoWn"] != DBNull.Value) return w;
            if (frazy == null) return null;
            string opis = Convert.ToString(w["Szczegoly"]);
            string dodatkowy = Convert.ToString(w["Kontrahent"]) + " " + Convert.ToString(w["Dodatkowe"]);
            foreach (DataRow f in frazy.Rows)
            {
                string fraza = Convert.ToString(f["Fraza"]);
                string frazaDod = Convert.ToString(f["FrazaDodatkowa"]);
                int system = f["SystemBankowy"] == DBNull.Value ? 0 : Convert.ToInt32(f["SystemBankowy"]);
                if (fraza == "" || opis.IndexOf(fraza, StringComparison.OrdinalIgnoreCase) < 0) continue;
                if (frazaDod != "" && dodatkowy.IndexOf(frazaDod, StringComparison.OrdinalIgnoreCase) < 0) continue;
                if (system != 0 && system != Convert.ToInt32(w["IDSystemuBankowego"])) continue;
                DataRow[] s = szablony.Select("id = " + Convert.ToInt32(f["SzablonFK"]));
                if (s.Length > 0) return s[0];
            }
            return null;
        }

        private static string KontoSzablonu(object konto, object pozycjaKontrahenta)
        {
            return Convert.ToString(konto).Replace("?", Convert.ToString(pozycjaKontrahenta));
        }
    }
}
