/*
 * Returns a loaded tree node as a JSON document string.
 */
namespace QuataVik.SME.Common.Models.TreeNodes;

public class TreeNodeLoadResponseModel
{
    public string JSONDocument { get; set; }
}
