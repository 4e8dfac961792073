namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// A bank branch of the directories/branches list; no member is read by the client.
    /// </summary>
    public class Branch
    {
    }
}
