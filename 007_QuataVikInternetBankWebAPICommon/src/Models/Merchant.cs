namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// A merchant returned by the merchants routes; no member is read by the client.
    /// </summary>
    public class Merchant
    {
    }
}
