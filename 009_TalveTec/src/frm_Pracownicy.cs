using System;
using System.Data;

namespace TalveTec
{
    /// <summary>Employees of the FK program (Integracja.ZaladujPracownikow), kept in WelvaNex.DsPr until log-out.</summary>
    public class frm_Pracownicy : frm_Slownik_surowa
    {
        public frm_Pracownicy(object[] param) : base(param, WelvaNex.E_Okna.Pracownicy, "Pracownicy...", "Pracownik", "Pracownicy")
        {
        }

        protected override void ZaladujDane()
        {
            if (WelvaNex.DsPr != null && WelvaNex.DsPr.Tables[sTabela] != null && WelvaNex.DsPr.Tables[sTabela].Rows.Count > 0)
            {
                Ds = WelvaNex.DsPr;
                return;
            }
            DataTable dt = Ds.Tables.Add(sTabela);
            dt.Columns.Add("Id", typeof(int));
            foreach (string kolumna in new[] { "Nazwisko", "Imie", "NIP", "Miasto", "Ulica" }) dt.Columns.Add(kolumna, typeof(string));
            new Integracja().ZaladujPracownikow(ref Ds, new ProgressDelegate(Postep));
            WelvaNex.DsPr = Ds;
        }
    }
}
