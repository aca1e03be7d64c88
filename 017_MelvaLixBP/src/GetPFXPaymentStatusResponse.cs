namespace MelvaLixBP
{
    /// <summary>
    /// Result type of CDCMidevanBp.DomesticTransferPFX, whose body returns null; no caller reads a
    /// member of it.
    /// </summary>
    public class GetPFXPaymentStatusResponse
    {
    }
}
