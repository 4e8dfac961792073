/*
 * Pairs a list of document ISNs with a list of child document type codes.
 */
namespace QuataVik.SME.Common.Models;

public class ChildrenDocISNsRequest
{
    public List<Guid> DocISNs { get; set; }

    public List<short> ChildDocTypes { get; set; }
}
