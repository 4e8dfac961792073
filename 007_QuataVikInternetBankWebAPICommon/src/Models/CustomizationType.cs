namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// A customization type of the directories/CustomizationTypes list; no member is read by the client.
    /// </summary>
    public class CustomizationType
    {
    }
}
