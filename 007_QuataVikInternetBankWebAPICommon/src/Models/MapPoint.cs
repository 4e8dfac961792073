namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// A map point (branch, ATM...) returned by mappoints; no member is read by the client.
    /// </summary>
    public class MapPoint
    {
    }
}
