/*
 * Outcome of creating documents from selected rows: created and edited counts, serialized JSON
 * documents, exceptions, and created counts broken down by DocType.
 */
namespace QuataVik.SME.Common.Models.DPR
{
    public class CreateDocumentFromSelectedRowsResponse
    {
        public int CreatedDocsCount { get; set; }
        public int EditedDocsCount { get; set; }
        public List<string> JSONDocuments { get; set; }
        public List<SimpleExceptionModel> Exceptions { get; set; }
        public List<DocumentsCountByType> CreatedDocsCountByType { get; set; }
    }

    /// <summary>
    /// One DocType together with how many documents of it were counted.
    /// </summary>
    public class DocumentsCountByType
    {
        public int DocsCount { get; set; }
        public short DocType { get; set; }
    }
}
