namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// A location of a utility returned by directories/utilities/{code}/locations; no member is read by the client.
    /// </summary>
    public class CommunalUtilityLocation
    {
    }
}
