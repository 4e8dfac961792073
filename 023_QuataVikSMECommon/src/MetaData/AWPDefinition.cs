namespace QuataVik.SME.Common.MetaData
{
  /// <summary>
  /// Represents an AWP Definition with a name, caption, and tree structure.
  /// </summary>
  public class AWPDefinition
  {
    /// <summary>
    /// Gets or sets the name of the AWP Definition.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Gets or sets the caption identifier of the AWP Definition.
    /// </summary>
    public string CaptionId { get; set; }

    /// <summary>
    /// Gets or sets the caption of the AWP Definition.
    /// </summary>
    public string Caption { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this AWP Definition is a system definition.
    /// </summary>
    public bool System { get; set; }

    /// <summary>
    /// Gets or sets the list of AWP tree nodes that make up this AWP Definition.
    /// </summary>
    public List<AWPTreeNode> AWPNodes { get; set; }
  }
}
