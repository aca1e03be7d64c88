namespace TalveTec
{
    /// <summary>As frm_Dolaczanie_Nowa, with the demonstration company's script (ProceduraTworzeniaBazy.ProceduraSQL_DEMO).</summary>
    public class frm_Dolaczanie_NowaDEMO : frm_Dolaczanie_Nowa
    {
        public frm_Dolaczanie_NowaDEMO() : base(WelvaNex.E_Okna.Nowa_Firma_DEMO, "Nowa firma DEMO...")
        {
        }

        protected override string SkryptBazy()
        {
            return ProceduraTworzeniaBazy.ProceduraSQL_DEMO;
        }
    }
}
