using System.ComponentModel;

namespace QuataVik.SME.Common.MetaData;

/// <summary>
/// Represents a node in an AWP tree structure, containing node information and child nodes.
/// </summary>
public class AWPTreeNode
{
  /// <summary>
  /// Gets or sets the order of the AWP tree node within its parent group.
  /// </summary>
  [DefaultValue(0)]
  public int Order { get; set; }

  /// <summary>
  /// Gets or sets the tree node information for this node.
  /// </summary>
  public AWPNode TreeNode { get; set; }

  /// <summary>
  /// Gets or sets the list of child AWP tree nodes.
  /// </summary>
  [DefaultValue(null)]
  public List<AWPTreeNode> AWPTreeNodes { get; set; } = [];
}
