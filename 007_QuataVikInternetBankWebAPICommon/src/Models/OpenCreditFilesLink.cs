namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// A named link to a file of a loan offer or application, as DocumentLink is for documents.
    /// </summary>
    public class OpenCreditFilesLink
    {
        public string Name { get; set; }

        public string Url { get; set; }
    }
}
