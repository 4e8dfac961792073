namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// A map point type returned by mappoints/types; no member is read by the client.
    /// </summary>
    public class MapPointType
    {
    }
}
