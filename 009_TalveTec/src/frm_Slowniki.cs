using System;
using System.Data.SqlClient;

namespace TalveTec
{
    /// <summary>
    /// One individual FK dictionary (fk_slownik rows of type param[4], its name in param[3]);
    /// the row's id goes back through the delegate.
    /// </summary>
    public class frm_Slowniki : frm_Slownik_surowa
    {
        private readonly int iTyp;

        public frm_Slowniki(object[] param) : base(param, null, "Słownik...", "Słownik", "Slownik")
        {
            iTyp = param.Length > 4 ? Convert.ToInt32(param[4]) : 0;
            if (sInfo != "") Text = label1.Text = sInfo;
        }

        protected override void ZaladujDane()
        {
            string sPrefix = Integracja.ItgWersja >= 770 ? "FK." : "";
            SqlDataAdapter da = new SqlDataAdapter("select id as Id, numer as Numer, nazwa as Nazwa from " + sPrefix + "fk_slownik where typ = @typ order by numer", WelvaNex.BazaFKCnnStr);
            da.SelectCommand.Parameters.AddWithValue("@typ", iTyp);
            da.Fill(Ds, sTabela);
        }
    }
}
