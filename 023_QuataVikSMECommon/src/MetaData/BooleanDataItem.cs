using System.Xml;

namespace QuataVik.SME.Common.MetaData
{
  /// <summary>
  /// Represents a boolean data item in the RESTful application data model.
  /// </summary>
  public class BooleanDataItem : DataItem
  {
    /// <summary>
    /// Value returned by DefaultValue. It is set from the DefaultValue attribute and starts out
    /// false.
    /// </summary>
    public bool OverriddenDefaultValue { get; set; }
    /// <summary>
    /// Gets the type of data item.
    /// </summary>
    public override string Type => "Boolean";

    public BooleanDataItem()
    {
      this.OverriddenDefaultValue = false;
    }

    public BooleanDataItem(string name, string caption)
    {
      this.Name = name;
      this.Caption = caption;
      this.OverriddenDefaultValue = false;
    }

    /// <summary>
    /// Parses an XML element representing a boolean data item and returns a BooleanDataItem object.
    /// </summary>
    /// <param name="node">The XML element representing the data item.</param>
    /// <param name="environment">The environment providing additional information about the data item.</param>
    /// <returns>A BooleanDataItem object representing the parsed data item.</returns>
    /// <exception cref="Exceptions.RESTException">Thrown when an invalid identifier is encountered.</exception>
    public static BooleanDataItem Parse(XmlElement node, Environment environment)
    {
      // InnerParse runs first, so the Name check can reject the element before any type-specific
      // attributes are read.
      BooleanDataItem item = new();

      item.InnerParse(node, environment);

      foreach (XmlAttribute attr in node.Attributes)
      {
        switch (attr.Name)
        {
          case "DefaultValue":
            item.OverriddenDefaultValue = Environment.ParseBoolean(attr.InnerText.Trim());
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
      var elem = xmlDoc.CreateElement("Boolean");
      this.InnerFill(xmlDoc, elem);
      // Only true is written, because false is the default on parse.
      if (this.OverriddenDefaultValue)
      {
        _ = elem.Attributes.Append(xmlDoc.CreateAttribute("DefaultValue")).InnerText = "true";
      }
      return elem;
    }

    /// <summary>
    /// Converts a string value to a boolean data type.
    /// </summary>
    /// <param name="value">The string value to convert.</param>
    /// <returns>The converted boolean value.</returns>
    public override object FromBody(string value) => value == "1";

    /// <summary>
    /// Gets the default value for the boolean data item.
    /// </summary>
    public override object DefaultValue()
    {
        return this.OverriddenDefaultValue;
    }

    /// <summary>
    /// Converts a value to its string representation.
    /// </summary>
    /// <param name="value">The value to convert.</param>
    /// <returns>The string representation of the value.</returns>
    public override string ToBody(object value) => Convert.ToBoolean(value) ? "1" : "0";

    /// <summary>
    /// Assigns a value to the expression item.
    /// </summary>
    /// <param name="value">The value to assign.</param>
    /// <returns>The assigned value for the expression item.</returns>
    public override object Assign(object value) => Convert.ToBoolean(value);

    /// <summary>
    /// Validates the given value for the boolean data item.
    /// </summary>
    /// <param name="value">The value to be validated.</param>
    /// <param name="msg">Output parameter. Contains a message if value is invalid.</param>
    /// <returns>True if the value is valid, otherwise false.</returns>
    public override bool Validate(object value, out string msg)
    {
      // Any value is accepted; Required is never checked for booleans.
      msg = string.Empty;

      return true;
    }

    /// <summary>
    /// Prints the given value for the expression data item.
    /// </summary>
    /// <param name="value">The value to be printed.</param>
    /// <returns>The printed value of the expression data item.</returns>
    public override string Print(object value) => Convert.ToBoolean(value) ? Resources.Yes : Resources.No;
  }
}
