namespace QuataVik.SME.Common.MetaData
{
  using System.Xml;

  /// <summary>
  /// Represents an AWP node in the RESTful application structure.
  /// </summary>
  public class AWPNode
  {
    /// <summary>
    /// Gets or sets the identifier of the AWP node.
    /// </summary>
    public short Id { get; set; }

    /// <summary>
    /// Gets or sets the caption identifier of the AWP node.
    /// </summary>
    public string CaptionId { get; set; }

    /// <summary>
    /// Gets or sets the caption of the AWP node.
    /// </summary>
    public string Caption { get; set; }

    /// <summary>
    /// Gets or sets the tooltipId text of the AWP node.
    /// </summary>
    public string TooltipId { get; set; }

    /// <summary>
    /// Gets or sets the tooltip text of the AWP node.
    /// </summary>
    public string Tooltip { get; set; }

    /// <summary>
    /// Gets or sets the icon identifier of the AWP node.
    /// </summary>
    public string Icon { get; set; }

    /// <summary>
    /// Gets or sets the type of command associated with the AWP node.
    /// </summary>
    public AWPCommandType CommandType { get; set; }

    /// <summary>
    /// Gets or sets the command associated with the AWP node.
    /// </summary>
    public string Command { get; set; }

    /// <summary>
    /// Converts the AWP node to an XML element.
    /// </summary>
    /// <param name="xmldoc">The XML document to which the element belongs.</param>
    /// <param name="node">The XML element representing the AWP node.</param>
    /// <param name="id">The identifier of the AWP node within the tree.</param>
    /// <returns>An XML element representing the AWP node.</returns>
    public XmlElement NodeToXml(XmlDocument xmldoc, XmlElement node, short id)
    {
      // Caption, tooltip and icon attributes are written before Id, so Id is the last attribute on
      // the element. The id parameter is never read; the attribute always takes this.Id.
      this.CommonAttributesAppendToXmlNode(xmldoc, node);

      _ = node.Attributes.Append(xmldoc.CreateAttribute("Id")).InnerText = this.Id.ToString();

      return node;
    }

    /// <summary>
    /// Converts the AWP node to an XML element of type "AWPLeaf".
    /// </summary>
    /// <param name="xmldoc">The XML document to which the element belongs.</param>
    /// <returns>An XML element representing the AWP node.</returns>
    public XmlElement LeafToXml(XmlDocument xmldoc)
    {
      // Leaves carry CommandType and Command as well as the common attributes that NodeToXml
      // writes.
      var leaf = xmldoc.CreateElement("AWPLeaf");

      // Only UserReport and Tree are written. Any other command type leaves the CommandType
      // attribute off.
      if (this.CommandType == AWPCommandType.UserReport)
      {
        _ = leaf.Attributes.Append(xmldoc.CreateAttribute("CommandType")).InnerText = AWPCommandType.UserReport.ToString();
      }
      else if (this.CommandType == AWPCommandType.Tree)
      {
        _ = leaf.Attributes.Append(xmldoc.CreateAttribute("CommandType")).InnerText = AWPCommandType.Tree.ToString();
      }

      if (!string.IsNullOrWhiteSpace(this.Command))
      {
        // A Command that parses as a short is written back in its canonical form, so " 007"
        // becomes "7". Any other text is written as it stands.
        if (short.TryParse(this.Command, out var val))
        {
          _ = leaf.Attributes.Append(xmldoc.CreateAttribute("Command")).InnerText = val.ToString();
        }
        else
        {
          _ = leaf.Attributes.Append(xmldoc.CreateAttribute("Command")).InnerText = this.Command;
        }
      }

      // The common attributes come after the command attributes, which keeps CommandType and
      // Command first on a leaf.
      this.CommonAttributesAppendToXmlNode(xmldoc, leaf);

      return leaf;
    }

    /// <summary>
    /// Appends common XML attributes to the specified XML node.
    /// </summary>
    /// <param name="xmldoc">The XML document to which the node belongs.</param>
    /// <param name="node">The XML element to which attributes are appended.</param>
    /// <remarks>
    /// If both <see cref="CaptionId"/> and <see cref="Caption"/> are provided, the <see cref="CaptionId"/> will be used as the 
    /// value for the "CaptionId" attribute in the XML node. If <see cref="CaptionId"/> is empty and <see cref="Caption"/> is provided,
    /// the value of <see cref="Caption"/> will be used as the value for the "Caption" attribute.
    /// </remarks>
    private void CommonAttributesAppendToXmlNode(XmlDocument xmldoc, XmlElement node)
    {
      // CaptionId takes priority: when it is set, Caption is never written, even if it holds text.
      if (!string.IsNullOrWhiteSpace(this.CaptionId))
      {
        _ = node.Attributes.Append(xmldoc.CreateAttribute("CaptionId")).InnerText = this.CaptionId;
      }
      else if (!string.IsNullOrWhiteSpace(this.Caption))
      {
        _ = node.Attributes.Append(xmldoc.CreateAttribute("Caption")).InnerText = this.Caption;
      }

      // Process Tooltip
      if (!string.IsNullOrWhiteSpace(this.TooltipId))
      {
        // A TooltipId equal to the CaptionId after trimming is left out, because it would repeat
        // the caption.
        if (this.TooltipId.Trim() != this.CaptionId?.Trim())
        {
          _ = node.Attributes.Append(xmldoc.CreateAttribute("TooltipId")).InnerText = this.TooltipId;
        }
      }
      else if (!string.IsNullOrWhiteSpace(this.Tooltip) && (this.Tooltip.Trim() != this.Caption?.Trim()))
      {
        _ = node.Attributes.Append(xmldoc.CreateAttribute("Tooltip")).InnerText = this.Tooltip;
      }

      // Process Icon
      if (!string.IsNullOrWhiteSpace(this.Icon))
      {
        _ = node.Attributes.Append(xmldoc.CreateAttribute("Icon")).InnerText = this.Icon;
      }
    }
  } // AWPNode
}
