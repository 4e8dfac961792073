/*
 * Counts successful deletes and lists per-node failures as TreeNodeDeleteResponseModel entries.
 */
namespace QuataVik.SME.Common.Models.TreeNodes;

public class TreeNodeDeleteSelectedResponseModel
{
    public int SuccessCount { get; set; }

    public List<TreeNodeDeleteResponseModel> Exceptions { get; set; }
}
