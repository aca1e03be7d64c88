using System;
using System.Data.SqlClient;

namespace TalveTec
{
    /// <summary>The company's bank accounts in the FK program (fk_rachunkifirmy), for an account's dictionary level.</summary>
    public class frm_Rachunki : frm_Slownik_surowa
    {
        public frm_Rachunki(object[] param) : base(param, null, "Rachunki bankowe firmy...", "Rachunek", "Rachunki")
        {
        }

        protected override void ZaladujDane()
        {
            string sPrefix = Integracja.ItgWersja >= 770 ? "FK." : "";
            new SqlDataAdapter("select id as Id, symbol as Skrot from " + sPrefix + "fk_rachunkifirmy order by symbol", WelvaNex.BazaFKCnnStr).Fill(Ds, sTabela);
        }
    }
}
