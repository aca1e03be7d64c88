using System;

namespace TalveTec
{
    /// <summary>
    /// One collection action (tbl_WindykacjaDzialania): param = { type, chosen settlements, Delegate
    /// told after a save, action id (0: a new one) }.
    /// </summary>
    public class frm_Dzialanie : frm_Tabela_surowa
    {
        private readonly Delegate del;

        public frm_Dzialanie(object[] param) : base(WelvaNex.E_Okna.Dzialanie, "Działanie...", true)
        {
            del = param.Length > 2 ? param[2] as Delegate : null;
            Zaladuj("select * from tbl_WindykacjaDzialania where id = @id", "@id", param.Length > 3 ? Convert.ToInt32(param[3]) : 0);
        }

        protected override void PoZapisie()
        {
            if (del != null && del.Method.GetParameters().Length == 0) del.DynamicInvoke();
        }
    }
}
