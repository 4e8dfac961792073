namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// Details of a card returned by cards/{cardNumber}/details; no member is read by the client.
    /// </summary>
    public class CardDetails
    {
    }
}
