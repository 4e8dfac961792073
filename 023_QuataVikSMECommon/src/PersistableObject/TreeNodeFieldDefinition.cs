/*
 * Field definition tied to a tree through its TreeId string, with OnlyLeaf defaulting to true;
 * both values are stored as given without checks.
 */
namespace QuataVik.SME.Common.PersistableObject;

public class TreeNodeFieldDefinition : FieldDefinition
{
    public string TreeId { get; }

    public bool OnlyLeaf { get; }

    public TreeNodeFieldDefinition(string name, Func<string> captionDelegate, string treeId, bool onlyLeaf = true, bool isRequired = false, bool logChanges = true, Func<string>? logCaptionDelegate = null)
        : base(name, captionDelegate, isRequired, logChanges, logCaptionDelegate)
    {
        TreeId = treeId;
        OnlyLeaf = onlyLeaf;
    }
}
