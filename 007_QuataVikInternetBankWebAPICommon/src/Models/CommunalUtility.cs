namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// A utility of the directories/utilities list; no member is read by the client.
    /// </summary>
    public class CommunalUtility
    {
    }
}
