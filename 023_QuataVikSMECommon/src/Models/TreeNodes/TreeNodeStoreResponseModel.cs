/*
 * Returns the stored node's JSON string and any ExceptionModel errors.
 */
namespace QuataVik.SME.Common.Models.TreeNodes;

public class TreeNodeStoreResponseModel
{
    public List<ExceptionModel> Exceptions { get; set; }

    public string JSONDocument { get; set; }
}
