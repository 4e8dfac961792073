using System.Collections.Generic;

namespace QuataVik.SME.Client.Models
{
    /// <summary>
    /// Documents generating response model
    /// </summary>
    public class CreateDocumentResponseModel
    {
        /// <summary>
        /// Created documents count
        /// </summary>
        public int CreatedDocsCount { get; set; }
        /// <summary>
        /// Edited documents count
        /// </summary>
        public int EditedDocsCount { get; set; }
        /// <summary>
        /// Created documents count by types
        /// </summary>
        public List<QuataVik.SME.Common.Models.DPR.DocumentsCountByType> CreatedDocsCountByType { get; set; } = null;
        /// <summary>
        /// Created documents
        /// </summary>
        public List<QuataVik.SME.Common.Models.Documents.Document> Documents { get; set; } = null;
        /// <summary>
        /// Exceptions
        /// </summary>
        public List<QuataVik.SME.Common.Models.SimpleExceptionModel> Exceptions { get; set; } = null;
    }
}
