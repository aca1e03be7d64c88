using System;
using System.Data;

namespace TalveTec
{
    /// <summary>Tax offices of the FK program (Integracja.ZaladujUrzedy), kept in WelvaNex.DsUz until log-out.</summary>
    public class frm_Urzedy : frm_Slownik_surowa
    {
        public frm_Urzedy(object[] param) : base(param, WelvaNex.E_Okna.Urzedy, "Urzędy...", "Urząd Skarbowy", "Urzedy")
        {
        }

        protected override void ZaladujDane()
        {
            if (WelvaNex.DsUz != null && WelvaNex.DsUz.Tables[sTabela] != null && WelvaNex.DsUz.Tables[sTabela].Rows.Count > 0)
            {
                Ds = WelvaNex.DsUz;
                return;
            }
            DataTable dt = Ds.Tables.Add(sTabela);
            dt.Columns.Add("Id", typeof(int));
            foreach (string kolumna in new[] { "Nazwa", "Miasto", "Ulica" }) dt.Columns.Add(kolumna, typeof(string));
            new Integracja().ZaladujUrzedy(ref Ds, new ProgressDelegate(Postep));
            WelvaNex.DsUz = Ds;
        }
    }
}
