using System;

namespace TalveTec
{
    /// <summary>The packages of transfers (tbl_Paczki); param = { Delegate refreshing the transfers window when this one closes }.</summary>
    public class frm_EPrzelewy : frm_Tabela_surowa
    {
        private readonly Delegate del;

        public frm_EPrzelewy(object[] param) : base(WelvaNex.E_Okna.EPrzelewy, "E-przelewy...", false)
        {
            del = param != null && param.Length > 0 ? param[0] as Delegate : null;
            Zaladuj("select * from tbl_Paczki order by 1 desc");
            FormClosed += (s, e) => { if (del != null && del.Method.GetParameters().Length == 0) del.DynamicInvoke(); };
        }
    }
}
