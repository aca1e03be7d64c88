using System.Data;

namespace TalveTec
{
    /// <summary>The on-line banking parameters of one banking system (tbl_WybraneSystemyParametryOnLine).</summary>
    public class frm_BankowoscOnline : frm_Tabela_surowa
    {
        public frm_BankowoscOnline(ref DataSet ds, int idSystemu, string sBank) : base(null, "Bankowość on-line: " + sBank, true)
        {
            Zaladuj("select * from tbl_WybraneSystemyParametryOnLine where IdSystemu = @idSystemu", "@idSystemu", idSystemu);
        }
    }
}
