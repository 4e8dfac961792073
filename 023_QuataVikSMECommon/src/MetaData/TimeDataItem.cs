namespace QuataVik.SME.Common.MetaData
{
  using System.Xml;

  /// <summary>
  /// Represents a time data item in the RESTful application data model.
  /// </summary>
  public class TimeDataItem : DataItem
  {
    /// <summary>
    /// This is written and read through XML only. Print never uses it.
    /// </summary>
    public bool ShowSeconds { get; set; }

    /// <summary>
    /// Gets the type of data item.
    /// </summary>
    public override string Type => "Time";

    public TimeDataItem()
    {
      this.Required = false;
      this.ShowSeconds = false;
    }

    /// <summary>
    /// Parses an XML element representing a time data item and returns a TimeDataItem object.
    /// </summary>
    /// <param name="node">The XML element representing the data item.</param>
    /// <param name="environment">The environment providing additional information about the data item.</param>
    /// <returns>A TimeDataItem object representing the parsed data item.</returns>
    /// <exception cref="Exceptions.RESTException">Thrown when an invalid identifier is encountered.</exception>
    public static TimeDataItem Parse(XmlElement node, Environment environment)
    {
      TimeDataItem item = new();

      item.InnerParse(node, environment);

      foreach (XmlAttribute attr in node.Attributes)
      {
        switch (attr.Name)
        {
          case "Required":
            item.Required = Environment.ParseBoolean(attr.InnerText.Trim());
            break;

          case "ShowSeconds":
            item.ShowSeconds = Environment.ParseBoolean(attr.InnerText.Trim());
            break;
        }
      }

      return item;
    }

    /// <summary>
    /// Converts the data item to an XML element.
    /// </summary>
    /// <param name="xmlDoc">The XML document to which the data item belongs.</param>
    /// <returns>An XML element representing the data item.</returns>
    public override XmlElement ToXml(XmlDocument xmlDoc)
    {
      var elem = xmlDoc.CreateElement("Time");
      this.InnerFill(xmlDoc, elem);
      if (this.Required)
      {
        _ = elem.Attributes.Append(xmlDoc.CreateAttribute("Required")).InnerText = "true";
      }
      if (this.ShowSeconds)
      {
        _ = elem.Attributes.Append(xmlDoc.CreateAttribute("ShowSeconds")).InnerText = "true";
      }

      return elem;
    }

    /// <summary>
    /// Converts a string value to a Time data type.
    /// </summary>
    /// <param name="value">The string value to convert.</param>
    /// <returns>The converted value of the time data item.</returns>
    public override object FromBody(string value) => value;

    /// <summary>
    /// Gets the default value for the time data item.
    /// </summary>
    public override object DefaultValue() => string.Empty;

    /// <summary>
    /// Converts a value to its string representation.
    /// </summary>
    /// <param name="value">The value to convert.</param>
    /// <returns>The string representation of the value.</returns>
    public override string ToBody(object value) => (string)value;

    /// <summary>
    /// Assigns a value to the expression item.
    /// </summary>
    /// <param name="value">The value to assign.</param>
    /// <returns>The assigned value for the expression item.</returns>
    public override object Assign(object value) => value;

    /// <summary>
    /// Validates the given value for the expression data item.
    /// </summary>
    /// <param name="value">The value to be validated.</param>
    /// <param name="msg">Output parameter. Contains a message if value is invalid.</param>
    /// <returns>True if the value is valid, otherwise false.</returns>
    public override bool Validate(object value, out string msg)
    {
      // The value must be a string or null. Any other type throws InvalidCastException.
      var val = (string)value;
      msg = string.Empty;

      if (this.Required && string.IsNullOrWhiteSpace(val))
      {
        msg = string.Format(Resources.FieldIsEmpty, this.Caption);
        return false;
      }

      return true;
    }

    /// <summary>
    /// Prints the given value for the expression data item.
    /// </summary>
    /// <param name="value">The value to be printed.</param>
    /// <returns>The printed value of the expression data item.</returns>
    public override string Print(object value) => (string)value;
  }
}
