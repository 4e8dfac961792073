namespace QuataVik.SME.Common.MetaData
{
  using System.Xml;

  /// <summary>
  /// Represents a data item in the RESTful application data model.
  /// </summary>
  public abstract class DataItem
  {
    /// <summary>
    /// Gets the type of data item.
    /// </summary>
    public abstract string Type
    {
      get;
    }

    /// <summary>
    /// Gets or sets the name of the data item.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Gets or sets the caption identifier of the data item.
    /// </summary>
    public string CaptionId { get; set; }

    /// <summary>
    /// Gets or sets the caption of the data item.
    /// </summary>
    public string Caption { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the data item is required.
    /// </summary>
    public bool Required { get; set; } = false;

    /// <summary>
    /// Gets or sets the expression associated with the data item.
    /// </summary>
    public string Expression { get; set; }

    /// <summary>
    /// Gets a value indicating whether the data item is calculated by system or expression.
    /// </summary>
    public bool IsCalculated => !string.IsNullOrWhiteSpace(this.Source) || !string.IsNullOrWhiteSpace(this.Expression);

    /// <summary>
    /// Gets or sets a value indicating whether the value of the data item is kept when copying.
    /// </summary>
    public bool SaveValueOnCopy { get; set; }

    /// <summary>
    /// Gets or sets the loader associated with the data item.
    /// </summary>
    public string Source { get; set; }

    /// <summary>
    /// Gets or sets the validator associated with the data item.
    /// </summary>
    public string ValidatorName { get; set; }

    /// <summary>
    /// Converts the data item to an XML element.
    /// </summary>
    /// <param name="xmlDoc">The XML document to which the data item belongs.</param>
    /// <returns>An XML element representing the data item.</returns>
    public abstract XmlElement ToXml(XmlDocument xmlDoc);

    /// <summary>
    /// Converts a string value to the appropriate data type based on the XML representation of the data type.
    /// </summary>
    /// <param name="value">The string value to convert.</param>
    /// <returns>The converted value of the appropriate data type.</returns>
    public abstract object FromBody(string value);

    /// <summary>
    /// Gets the default value for the expression data item.
    /// </summary>
    public abstract object DefaultValue();

    /// <summary>
    /// Converts a value to its string representation.
    /// </summary>
    /// <param name="value">The value to convert.</param>
    /// <returns>The string representation of the value.</returns>
    public abstract string ToBody(object value);

    /// <summary>
    /// Assigns a value to the expression item.
    /// </summary>
    /// <param name="value">The value to assign.</param>
    /// <returns>The assigned value for the expression item.</returns>
    public abstract object Assign(object value);

    /// <summary>
    /// Validates the given value for the data item.
    /// </summary>
    /// <param name="value">The value to be validated.</param>
    /// <param name="msg">Output parameter. Contains a message if value is invalid.</param>
    /// <returns>True if the value is valid, otherwise false.</returns>
    public abstract bool Validate(object value, out string msg);

    /// <summary>
    /// Prints the given value for the expression data item.
    /// </summary>
    /// <param name="value">The value to be printed.</param>
    /// <returns>The printed value of the expression data item.</returns>
    public abstract string Print(object value);

    /// <summary>
    /// Parses the inner nodes of an XML element representing the data item.
    /// </summary>
    /// <param name="node">The XML element representing the data item.</param>
    /// <param name="environment">The environment providing additional information about the data item.</param>
    /// <exception cref="Exceptions.RESTException">Thrown when an invalid identifier is encountered.</exception>
    protected void InnerParse(XmlElement node, Environment environment)
    {
      // Attributes not named in the switch are ignored here, so subclasses can read their own
      // attributes from the same element.
      foreach (XmlAttribute attr in node.Attributes)
      {
        switch (attr.Name)
        {
          case "Name":
            this.Name = attr.InnerText.Trim();
            break;

          case "CaptionId":
            this.CaptionId = attr.InnerText.Trim();
            break;

          case "Caption":
            this.Caption = attr.InnerText.Trim();
            break;

          case "Validator":
            this.ValidatorName = attr.InnerText.Trim();
            break;

          case "SaveValueOnCopy":
            this.SaveValueOnCopy = Environment.ParseBoolean(attr.InnerText.Trim());
            break;

          case "Source":
            this.Source = attr.InnerText.Trim();
            break;
        }
      }

      // When there are several Expression child elements, the last one wins.
      foreach (var childNode in node.ChildNodes)
      {
        if (childNode is XmlElement childElem && childElem.Name == "Expression")
        {
          this.Expression = childElem.InnerText.Trim();
        }
      }

      // Name must be a valid identifier. A missing Name is passed to IsIdentifier as null.
      if (!environment.IsIdentifier(this.Name))
      {
        throw new Exceptions.RESTException(string.Format(Resources.InvalidIdentifier, this.Name));
      }

      // Caption resolution: with no CaptionId, Caption falls back to Name when it is blank. A
      // CaptionId that is not an identifier is used as the literal caption. Otherwise the caption
      // comes from string resources and replaces any Caption attribute.
      if (string.IsNullOrWhiteSpace(this.CaptionId))
      {
        if (string.IsNullOrWhiteSpace(this.Caption))
        {
          this.Caption = this.Name;
          return;
        }
      }
      else if (!environment.IsIdentifier(this.CaptionId))
      {
        this.Caption = this.CaptionId;
        return;
      }
      else
      {
        this.Caption = environment.GetStringResource(this.CaptionId);
      }
    }

    /// <summary>
    /// Fills the XML element representing the data item with the specified XML document and XML element.
    /// </summary>
    /// <param name="xmlDoc">The XML document.</param>
    /// <param name="xmlEl">The XML element to fill.</param>
    protected void InnerFill(XmlDocument xmlDoc, XmlElement xmlEl)
    {
      // Name is always written, even when it is null or blank.
      _ = xmlEl.Attributes.Append(xmlDoc.CreateAttribute("Name")).InnerText = this.Name;

      // Only one of CaptionId or Caption is written, mirroring the precedence in InnerParse.
      if (!string.IsNullOrWhiteSpace(this.CaptionId))
      {
        _ = xmlEl.Attributes.Append(xmlDoc.CreateAttribute("CaptionId")).InnerText = this.CaptionId;
      }
      else if (!string.IsNullOrWhiteSpace(this.Caption))
      {
        _ = xmlEl.Attributes.Append(xmlDoc.CreateAttribute("Caption")).InnerText = this.Caption;
      }

      if (!string.IsNullOrWhiteSpace(this.ValidatorName))
      {
        _ = xmlEl.Attributes.Append(xmlDoc.CreateAttribute("Validator")).InnerText = this.ValidatorName;
      }

      if (!string.IsNullOrWhiteSpace(this.Source))
      {
        _ = xmlEl.Attributes.Append(xmlDoc.CreateAttribute("Source")).InnerText = this.Source;
      }

      // Only true is written, since false is the default when the element is parsed back.
      if (this.SaveValueOnCopy)
      {
        _ = xmlEl.Attributes.Append(xmlDoc.CreateAttribute("SaveValueOnCopy")).InnerText = "true";
      }

      // Expression is stored as a child element, not an attribute, matching the way InnerParse
      // reads it.
      if (!string.IsNullOrWhiteSpace(this.Expression))
      {
        _ = xmlEl.AppendChild(xmlDoc.CreateElement("Expression")).InnerText = this.Expression;
      }
    }
  }
}
