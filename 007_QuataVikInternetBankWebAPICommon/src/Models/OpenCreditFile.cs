namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// A file behind an OpenCreditFilesLink url; no member is read by the client.
    /// </summary>
    public class OpenCreditFile
    {
    }
}
