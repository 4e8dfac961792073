namespace QuataVik.SME.Common.MetaData
{
  using System.ComponentModel;
  using System.Xml.Serialization;

  /// <summary>
  /// Represents the definition of a context function associated with a page.
  /// </summary>
  public class ContextFunctionDefinition
  {
    /// <summary>
    /// Gets or sets the name of the context function.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Gets or sets the caption identifier of the context function.
    /// </summary>
    public string CaptionId { get; set; }

    /// <summary>
    /// Gets or sets the caption of the context function.
    /// </summary>
    public string Caption { get; set; }

    /// <summary>
    /// Gets or sets the group to which the context function belongs.
    /// </summary>
    [DefaultValue("")]
    public string Group { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the context function is enabled.
    /// </summary>
    [DefaultValue(true)]
    public bool IsEnabled { get; set; }

    /// <summary>
    /// Gets or sets the position of the context function within its group. Optional parameter, by default is 0
    /// </summary>
    [DefaultValue(0)]
    public short Order { get; set; } = 0;

    /// <summary>
    /// Gets or sets the script associated with the context function.
    /// </summary>
    [XmlIgnore()]
    public string Script { get; set; }
  }
}
