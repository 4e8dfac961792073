/*
 * Deletes several node codes in one tree, with a WithoutValidation flag.
 */
namespace QuataVik.SME.Common.Models.TreeNodes;

public class TreeNodeDeleteSelectedRequestModel
{
    public string TreeId { get; set; }

    public List<string> Codes { get; set; }

    public bool WithoutValidation { get; set; }
}
