/*
 * Request listing documents to exchange, each row naming a DocType and the document ISN.
 */
namespace QuataVik.SME.Common.Models.Exchange
{
    public class DocumentExchangeRequest
    {
        public List<DocumentExchangeRow> DocumentExchanges { get; set; }
    }

    public class DocumentExchangeRow
    {
        public short DocType { get; set; }
        public Guid ISN { get; set; }
    }
}
