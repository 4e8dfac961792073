namespace QuataVik.SME.Common.MetaData
{
  using System.Xml;
  using QuataVik.SME.Common.Extensions;

  /// <summary>
  /// Represents a string data item in the RESTful application data model.
  /// </summary>
  public class StringDataItem : DataItem
  {
    /// <summary>
    /// Gets or sets the length of the string.
    /// </summary>
    public short Length { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the string should be left-aligned.
    /// </summary>
    public bool LeftAlign { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to add trailing spaces when the string value is shorter than the specified length.
    /// </summary>
    public bool AddTrailingSpaces { get; set; }

    public string OverriddenDefaultValue { get; set; }

    /// <summary>
    /// Gets the type of data item.
    /// </summary>
    public override string Type => "String";

    public StringDataItem()
    {
      this.Required = false;
      // The default length of 150 applies when the Length attribute is left out.
      this.Length = 150;
      this.LeftAlign = true;
      this.AddTrailingSpaces = false;
      this.OverriddenDefaultValue = string.Empty;
    }

    public StringDataItem(string name, string caption, short length)
    {
      this.Name = name;
      this.Caption = caption;
      this.Length = length;
      this.Required = false;
      this.LeftAlign = true;
      this.AddTrailingSpaces = false;
      this.OverriddenDefaultValue = string.Empty;
    }

    /// <summary>
    /// Parses an XML element representing a string data item and returns a StringDataItem object.
    /// </summary>
    /// <param name="node">The XML element representing the data item.</param>
    /// <param name="environment">The environment providing additional information about the data item.</param>
    /// <returns>A StringDataItem object representing the parsed data item.</returns>
    /// <exception cref="Exceptions.RESTException">Thrown when an invalid identifier or string length is encountered.</exception>
    public static StringDataItem Parse(XmlElement node, Environment environment)
    {
      StringDataItem item = new();

      item.InnerParse(node, environment);

      foreach (XmlAttribute attr in node.Attributes)
      {
        switch (attr.Name)
        {
          case "Required":
            item.Required = Environment.ParseBoolean(attr.InnerText.Trim());
            break;

          case "Length":
            item.Length = environment.ParseShort(attr.InnerText.Trim());
            break;
          case "LeftAlign":
            item.LeftAlign = Environment.ParseBoolean(attr.InnerText.Trim());
            break;
          case "AddTrailingSpaces":
            item.AddTrailingSpaces = Environment.ParseBoolean(attr.InnerText.Trim());
            break;
          case "DefaultValue":
            // DefaultValue is not trimmed, so leading and trailing spaces are kept.
            item.OverriddenDefaultValue = attr.InnerText;
            break;
        }
      }

      // Length must be between 1 and 512.
      if (item.Length < 1 || item.Length > 512)
      {
        throw new Exceptions.RESTException(string.Format(Resources.InvalidStringLength, item.Name, 1, 512));
      }

      // A default longer than Length is cut down to Length characters rather than rejected.
      if (item.OverriddenDefaultValue.Length > item.Length)
      {
        item.OverriddenDefaultValue = item.OverriddenDefaultValue.Left(item.Length);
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
      var elem = xmlDoc.CreateElement("String");
      this.InnerFill(xmlDoc, elem);
      if (this.Required)
      {
        _ = elem.Attributes.Append(xmlDoc.CreateAttribute("Required")).InnerText = "true";
      }

      if (!this.LeftAlign)
      {
        _ = elem.Attributes.Append(xmlDoc.CreateAttribute("LeftAlign")).InnerText = "false";
      }

      if (this.AddTrailingSpaces)
      {
        _ = elem.Attributes.Append(xmlDoc.CreateAttribute("AddTrailingSpaces")).InnerText = "true";
      }

      _ = elem.Attributes.Append(xmlDoc.CreateAttribute("Length")).InnerText = this.Length.ToString();
      // A default made up only of whitespace is not written, so it is lost on a round trip.
      if (!string.IsNullOrWhiteSpace(this.OverriddenDefaultValue))
      {
        _ = elem.Attributes.Append(xmlDoc.CreateAttribute("DefaultValue")).InnerText = this.OverriddenDefaultValue;
      }
      return elem;
    }

    /// <summary>
    /// Converts a string value to a String data type.
    /// </summary>
    /// <param name="value">The string value to convert.</param>
    /// <returns>The formatted value of the string data item.</returns>
    public override object FromBody(string value)
    {
      return this.Format(value);
    }

    /// <summary>
    /// Formats the given value to be copied into the value of the string data item.
    /// </summary>
    /// <param name="value">The value to be formatted.</param>
    /// <returns>The formatted value.</returns>
    public string Format(string value)
    {
      // Null becomes an empty string. Leading whitespace is trimmed only when LeftAlign is set,
      // then the text is cut to Length and padded with spaces when AddTrailingSpaces is set. For
      // example, Length 5 with padding turns " ab" into "ab   ".
      if (value == null)
      {
        value = string.Empty;
      }

      if (this.LeftAlign)
      {
        value = value.TrimStart();
      }

      if (value.Length > this.Length)
      {
        value = value.Left(this.Length);
      }

      if (this.AddTrailingSpaces && value.Length < this.Length)
      {
        value += new string(' ', this.Length - value.Length);
      }

      return value;
    }

    /// <summary>
    /// Converts a value to its string representation.
    /// </summary>
    /// <param name="value">The value to convert.</param>
    /// <returns>The string representation of the value.</returns>
    public override string ToBody(object value)
    {
      if (value == null)
      {
        return null;
      }
      else
      {
        // Trailing padding is removed before sending. A value that is not a string throws
        // InvalidCastException.
        return ((string)value).TrimEnd();
      }
    }

    /// <summary>
    /// Gets the default value for the string data item.
    /// </summary>
    public override object DefaultValue()
    {
        return this.OverriddenDefaultValue;
    }

    /// <summary>
    /// Assigns a value to the expression item.
    /// </summary>
    /// <param name="value">The value to assign.</param>
    /// <returns>The assigned value for the expression item.</returns>
    public override object Assign(object value)
    {
      // Null becomes an empty string without padding, even when AddTrailingSpaces is set.
      if (value == null)
      {
        return string.Empty;
      }

      return this.Format(value.ToString());
    }

    /// <summary>
    /// Validates the given value for the expression data item.
    /// </summary>
    /// <param name="value">The value to be validated.</param>
    /// <param name="msg">Output parameter. Contains a message if value is invalid.</param>
    /// <returns>True if the value is valid, otherwise false.</returns>
    public override bool Validate(object value, out string msg)
    {
      var strValue = (string)value;
      msg = string.Empty;

      // A value made only of whitespace, such as padding, counts as empty.
      if (this.Required && string.IsNullOrWhiteSpace(strValue))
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
    public override string Print(object value)
    {
      if (value == null)
      {
        return string.Empty;
      }
      else
      {
        // The value is formatted, which cuts it to Length, and then the padding is trimmed for
        // display.
        return this.Format(value.ToString()).TrimEnd();
      }
    }
  }
}
