namespace QuataVik.SME.Client.Models
{
    /// <summary>
    /// Exchange base
    /// </summary>
    public class ExchangeBase
    {
    }
}
