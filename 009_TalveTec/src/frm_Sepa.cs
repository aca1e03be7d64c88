using System.Data;

namespace TalveTec
{
    /// <summary>The parameters of a SEPA banking system (tbl_WybraneSystemyParametryOnLine of that system).</summary>
    public class frm_Sepa : frm_Tabela_surowa
    {
        public frm_Sepa(ref DataSet ds, int idSystemu, string sBank) : base(null, "SEPA: " + sBank, true)
        {
            Zaladuj("select * from tbl_WybraneSystemyParametryOnLine where IdSystemu = @idSystemu", "@idSystemu", idSystemu);
        }
    }
}
