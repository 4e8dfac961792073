namespace QuataVik.SME.Common.TreeNodes;

/// <summary>
/// Tree node definition
/// </summary>
public class TreeNodeDefinition : PersistableObject.PODefinition
{
	/// <summary>
	/// Parameterless, so DefinitionCreation can fill it through an object initializer.
	/// </summary>
	public TreeNodeDefinition()
	{
	}

	/// <summary>
	/// Id of Tree in which the current node is placed.
	/// </summary>
	public string TreeId { get; set; }

	/// <summary>
	/// ParamId for the formation of code. Only for nodes
	/// </summary>
	public short? NextCodeParamId { get; set; }
}
