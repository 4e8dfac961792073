namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// The user's pension statement returned by pensionStatement; no member is read by the client.
    /// </summary>
    public class PensionStatement
    {
    }
}
