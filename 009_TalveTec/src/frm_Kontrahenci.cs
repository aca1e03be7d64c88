using System;
using System.Data;

namespace TalveTec
{
    /// <summary>
    /// Contractors of the FK program (Integracja.ZaladujKontrahentow); the list is kept in
    /// WelvaNex.DsKh until log-out. With param[5] = true several may be picked: their ids go to
    /// WelvaNex.sDsKh as "id,id,...".
    /// </summary>
    public class frm_Kontrahenci : frm_Slownik_surowa
    {
        public frm_Kontrahenci(object[] param) : base(param, WelvaNex.E_Okna.Kontrahenci, "Kontrahenci...", "Kontrahent", "Kontrahenci")
        {
        }

        protected override void ZaladujDane()
        {
            if (WelvaNex.DsKh != null && WelvaNex.DsKh.Tables[sTabela] != null && WelvaNex.DsKh.Tables[sTabela].Rows.Count > 0)
            {
                Ds = WelvaNex.DsKh;
                return;
            }
            DataTable dt = Ds.Tables.Add(sTabela);
            dt.Columns.Add("Id", typeof(int));
            foreach (string kolumna in new[] { "Skrot", "Nazwa", "NIP", "Miasto", "Ulica" }) dt.Columns.Add(kolumna, typeof(string));
            new Integracja().ZaladujKontrahentow(ref Ds, new ProgressDelegate(Postep), 2);
            WelvaNex.DsKh = Ds;
        }
    }
}
