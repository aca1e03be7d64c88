namespace TalveTec
{
    /// <summary>The program's history: what was logged to tbl_Log, newest first.</summary>
    public class frm_Historia : frm_Tabela_surowa
    {
        public frm_Historia() : base(WelvaNex.E_Okna.Historia, "Historia...", false)
        {
            Zaladuj("select top 5000 * from tbl_Log order by 1 desc");
        }
    }
}
