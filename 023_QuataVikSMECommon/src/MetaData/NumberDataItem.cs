using System;
using System.Xml;

namespace QuataVik.SME.Common.MetaData
{
  using QuataVik.SME.Common.Extensions;

  /// <summary>
  /// Represents a number data item in the RESTful application data model.
  /// </summary>
  public class NumberDataItem : DataItem
  {
    /// <summary>
    /// Gets or sets the length of the number.
    /// </summary>
    public short Length { get; set; }

    /// <summary>
    /// Gets or sets the precision of the number.
    /// </summary>
    public short Precision { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether negative numbers are allowed.
    /// </summary>
    public bool AllowNegativeNumbers { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the currency format should be used for the number data item.
    /// </summary>
    public bool UseCurrencyFormat { get; set; }

    /// <summary>
    /// Value returned by DefaultValue. It is written to XML only when it is not zero.
    /// </summary>
    public decimal OverriddenDefaultValue { get; set; }
    /// <summary>
    /// Gets the type of data item.
    /// </summary>
    public override string Type => "Number";

    public NumberDataItem()
    {
      this.Required = false;
      this.AllowNegativeNumbers = true;
      this.UseCurrencyFormat = true;
      this.Length = 16;
      this.Precision = 2;
      this.OverriddenDefaultValue = Decimal.Zero;
    }

    public NumberDataItem(string name, string caption, short length, short precision)
    {
      this.Name = name;
      this.Caption = caption;
      this.Length = length;
      this.Precision = precision;
      this.Required = false;
      // Unlike the parameterless constructor, this one forbids negative numbers by default.
      this.AllowNegativeNumbers = false;
      this.UseCurrencyFormat = true;
      this.OverriddenDefaultValue = Decimal.Zero;
    }

    /// <summary>
    /// Parses an XML element representing a number data item and returns a NumberDataItem object.
    /// </summary>
    /// <param name="node">The XML element representing the data item.</param>
    /// <param name="environment">The environment providing additional information about the data item.</param>
    /// <returns>A NumberDataItem object representing the parsed data item.</returns>
    /// <exception cref="Exceptions.RESTException">Thrown when an invalid identifier, length or precision is encountered.</exception>
    public static NumberDataItem Parse(XmlElement node, Environment environment)
    {
      NumberDataItem item = new();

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

          case "Precision":
            item.Precision = environment.ParseShort(attr.InnerText.Trim());
            break;

          case "AllowNegativeNumbers":
            item.AllowNegativeNumbers = Environment.ParseBoolean(attr.InnerText.Trim());
            break;

          case "UseCurrencyFormat":
            item.UseCurrencyFormat = Environment.ParseBoolean(attr.InnerText.Trim());
            break;
          case "DefaultValue":
            item.OverriddenDefaultValue = Environment.ParseDecimal(attr.InnerText.Trim());
            break;
        }
      }

      // Length must be 1 to 28, which stays within the digit range of decimal.
      if (item.Length < 1 || item.Length > 28)
      {
        throw new Exceptions.RESTException(string.Format(Resources.InvalidNumberLength, item.Name, 1, 28));
      }

      // Precision must be 0 to 6 decimal places.
      if (item.Precision < 0 || item.Precision > 6)
      {
        throw new Exceptions.RESTException(string.Format(Resources.InvalidNumberPrecision, item.Name, 0, 6));
      }

      // Precision needs at least two more places than itself in Length. For example, Precision 2
      // needs Length 4 or more, and Length 3 rejects it.
      if (item.Precision + 2 > item.Length)
      {
        throw new Exceptions.RESTException(string.Format(Resources.InvalidNumberPrecisionForLength, item.Name, item.Length, item.Precision));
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
      var elem = xmlDoc.CreateElement("Number");
      this.InnerFill(xmlDoc, elem);
      if (this.Required)
      {
        _ = elem.Attributes.Append(xmlDoc.CreateAttribute("Required")).InnerText = "true";
      }

      _ = elem.Attributes.Append(xmlDoc.CreateAttribute("Length")).InnerText = this.Length.ToString();

      // Precision 0 is left out, so when it is read back the attribute is absent and the default
      // of 2 applies, not 0.
      if (this.Precision > 0)
      {
        _ = elem.Attributes.Append(xmlDoc.CreateAttribute("Precision")).InnerText = this.Precision.ToString();
      }

      // Only true is written, but the parameterless constructor used by Parse defaults to true, so
      // a false value becomes true after a round trip.
      if (this.AllowNegativeNumbers)
      {
        _ = elem.Attributes.Append(xmlDoc.CreateAttribute("AllowNegativeNumbers")).InnerText = "true";
      }

      if (!this.UseCurrencyFormat)
      {
        _ = elem.Attributes.Append(xmlDoc.CreateAttribute("UseCurrencyFormat")).InnerText = "false";
      }

      if (this.OverriddenDefaultValue != Decimal.Zero)
      {
        // The value is written with ToString in the current culture, and that text is what
        // ParseDecimal must read back.
        _ = elem.Attributes.Append(xmlDoc.CreateAttribute("DefaultValue")).InnerText = this.DefaultValue().ToString();
      }

      return elem;
    }

    /// <summary>
    /// Converts a string value to a Number data type.
    /// </summary>
    /// <param name="value">The string value to convert.</param>
    /// <returns>The parsed value of the number data item.</returns>
    public override object FromBody(string value)
    {
      decimal number = 0;
      if (!string.IsNullOrWhiteSpace(value))
      {
        // A body that fails to parse quietly gives 0, not an error. Parsing uses the current
        // culture.
        _ = Decimal.TryParse(value, out number);
      }

      return number;
    }

    /// <summary>
    /// Converts a value to its string representation.
    /// </summary>
    /// <param name="value">The value to convert.</param>
    /// <returns>The string representation of the value.</returns>
    public override string ToBody(object value)
    {
      var number = Convert.ToDecimal(value);

      // Zero is sent as an empty string, which FromBody reads back as 0.
      if (number == Decimal.Zero)
      {
          return "";
      }

      return Convert.ToString(number);
    }

    /// <summary>
    /// Gets the default value for the number data item.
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
    public override object Assign(object value) => Convert.ToDecimal(value);

    /// <summary>
    /// Validates the given value for the expression data item.
    /// </summary>
    /// <param name="value">The value to be validated.</param>
    /// <param name="msg">Output parameter. Contains a message if value is invalid.</param>
    /// <returns>True if the value is valid, otherwise false.</returns>
    public override bool Validate(object value, out string msg)
    {
      // This is a direct unbox, so any value that is not a boxed decimal throws
      // InvalidCastException.
      var number = (decimal)value;
      msg = string.Empty;

      // Zero counts as empty, so a required number can never be 0.
      if (this.Required && number == Decimal.Zero)
      {
        msg = string.Format(Resources.FieldIsEmpty, this.Caption);
        return false;
      }

      if (!this.AllowNegativeNumbers && number < Decimal.Zero)
      {
        msg = string.Format(Resources.FieldValueNegative, this.Caption, number);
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
      var number = Convert.ToDecimal(value);

      if (this.UseCurrencyFormat)
      {
        return number.CurrencyFormat(this.Length, this.Precision);
      }
      else
      {
        return number.NumberFormat(this.Length, this.Precision);
      }
    }
  }
}
