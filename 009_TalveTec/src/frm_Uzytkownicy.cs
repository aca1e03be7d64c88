namespace TalveTec
{
    /// <summary>The users' rights to one company bank account (tbl_UzytkownicyMapowanieKont of that account).</summary>
    public class frm_Uzytkownicy : frm_Tabela_surowa
    {
        public frm_Uzytkownicy(string sIdKonta) : base(null, "Uprawnienia użytkowników do konta...", true)
        {
            Zaladuj("select * from tbl_UzytkownicyMapowanieKont where IdKonta = @idKonta", "@idKonta", sIdKonta);
        }
    }
}
