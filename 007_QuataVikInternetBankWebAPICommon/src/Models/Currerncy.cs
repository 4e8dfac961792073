namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// A currency of the directories/...UsedCurrencies lists; no member is read by the client.
    /// </summary>
    public class Currerncy
    {
    }
}
