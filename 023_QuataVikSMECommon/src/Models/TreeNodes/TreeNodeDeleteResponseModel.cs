/*
 * Reports one node's TreeId and Code with the ExceptionModel its delete produced.
 */
namespace QuataVik.SME.Common.Models.TreeNodes;

public class TreeNodeDeleteResponseModel
{
    public string TreeId { get; set; }

    public string Code { get; set; }

    public ExceptionModel Exception { get; set; }
}
