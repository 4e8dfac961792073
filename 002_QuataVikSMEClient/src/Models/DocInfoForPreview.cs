namespace QuataVik.SME.Client.Models
{
    /// <summary>
    /// Document information for preview and printing
    /// </summary>
    public class DocInfoForPreview
    {
        /// <summary>
        /// Template caption
        /// </summary>
        public string TemplateCaption { get; set; }
        /// <summary>
        /// Template file name
        /// </summary>
        public string TemplateFileName { get; set; }
        /// <summary>
        /// Partner Email
        /// </summary>
        public string PartnerEmail { get; set; }
    }
}
