namespace QuataVik.SME.Client.Models
{
    /// <summary>
    /// Document type
    /// </summary>
    public class DocumentType
    {
        /// <summary>
        /// Document type code
        /// </summary>
        public string DocumentTypeCode { get; set; }
        /// <summary>
        /// Document type name
        /// </summary>
        public string DocumentTypeName { get; set; }
    }
}
