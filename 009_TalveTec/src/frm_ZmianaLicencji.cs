namespace TalveTec
{
    /// <summary>
    /// The licence change window (E_Okna.ZmianaLicencji) is the serial number window
    /// frm_PlatnaAktualizacja, registered under its own slot.
    /// </summary>
    public class frm_ZmianaLicencji : frm_PlatnaAktualizacja
    {
        public frm_ZmianaLicencji()
        {
            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.ZmianaLicencji, this);
            Text = "Zmiana licencji...";
        }

        protected override void Dispose(bool disposing)
        {
            WelvaNex.UsunOkno(WelvaNex.E_Okna.ZmianaLicencji);
            base.Dispose(disposing);
        }
    }
}
