/*
 * Pairs a list of document ISNs with a list of parent document type codes.
 */
namespace QuataVik.SME.Common.Models;

public class ParentDocISNsRequest
{
    public List<Guid> DocISNs { get; set; }

    public List<short> ParentDocTypes { get; set; }
}
