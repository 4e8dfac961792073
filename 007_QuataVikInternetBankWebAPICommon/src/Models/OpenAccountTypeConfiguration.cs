namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// An account type that can be opened, of directories/openAccountTypeConfigurations; no member is read by the client.
    /// </summary>
    public class OpenAccountTypeConfiguration
    {
    }
}
