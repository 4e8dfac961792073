/*
 * Names a tree node code to delete, with a WithoutValidation flag.
 */
namespace QuataVik.SME.Common.Models.TreeNodes;

public class TreeNodeDeleteRequestModel
{
    public string Code { get; set; }

    public bool WithoutValidation { get; set; }
}
