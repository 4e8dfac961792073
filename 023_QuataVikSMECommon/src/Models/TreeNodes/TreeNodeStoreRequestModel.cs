/*
 * Sends a tree node as a JSON string together with the POStoreRequest options.
 */
namespace QuataVik.SME.Common.Models.TreeNodes;

public class TreeNodeStoreRequestModel
{
    public POStoreRequest StoreRequest { get; set; }

    public string JSONDocument { get; set; }
}
