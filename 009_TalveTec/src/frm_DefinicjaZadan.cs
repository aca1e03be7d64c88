namespace TalveTec
{
    /// <summary>Definitions of the collection tasks that actions can be made of (tbl_WindykacjaDostepneDzialania).</summary>
    public class frm_DefinicjaZadan : frm_Tabela_surowa
    {
        public frm_DefinicjaZadan() : base(WelvaNex.E_Okna.DefinicjaZadania, "Definicja zadań...", true)
        {
            Zaladuj("select * from tbl_WindykacjaDostepneDzialania");
        }
    }
}
