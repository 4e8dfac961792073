namespace QuataVik.SME.Common.MetaData
{
  using System.Xml;
  using QuataVik.SME.Common.Extensions;

  /// <summary>
  /// Represents a date data item in the RESTful application data model.
  /// </summary>
  public class DateDataItem : DataItem
  {
    /// <summary>
    /// Gets or sets a value indicating whether the long date format should be used for the date data item.
    /// </summary>
    public bool UseLongDate { get; set; }

    /// <summary>
    /// Gets the type of data item.
    /// </summary>
    public override string Type => "Date";

    public DateDataItem()
    {
      this.Required = false;
      this.UseLongDate = false;
    }

    /// <summary>
    /// Parses an XML element representing a date data item and returns a DateDataItem object.
    /// </summary>
    /// <param name="node">The XML element representing the data item.</param>
    /// <param name="environment">The environment providing additional information about the data item.</param>
    /// <returns>A DateDataItem object representing the parsed data item.</returns>
    /// <exception cref="Exceptions.RESTException">Thrown when an invalid identifier is encountered.</exception>
    public static DateDataItem Parse(XmlElement node, Environment environment)
    {
      DateDataItem item = new();

      item.InnerParse(node, environment);

      foreach (XmlAttribute attr in node.Attributes)
      {
        switch (attr.Name)
        {
          case "Required":
            item.Required = Environment.ParseBoolean(attr.InnerText.Trim());
            break;

          case "UseLongDate":
            item.UseLongDate = Environment.ParseBoolean(attr.InnerText.Trim());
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
      var elem = xmlDoc.CreateElement("Date");
      this.InnerFill(xmlDoc, elem);
      if (this.Required)
      {
        _ = elem.Attributes.Append(xmlDoc.CreateAttribute("Required")).InnerText = "true";
      }
      if (this.UseLongDate)
      {
        _ = elem.Attributes.Append(xmlDoc.CreateAttribute("UseLongDate")).InnerText = "true";
      }

      return elem;
    }

    /// <summary>
    /// Converts a string value to a Date data type.
    /// </summary>
    /// <param name="value">The string value to convert.</param>
    /// <returns>The converted DateOnly value.</returns>
    public override object FromBody(string value)
    {
      if (string.IsNullOrWhiteSpace(value))
      {
        return null;
      }

      // An all-zeros date in the body means no date and gives null, as does a blank body.
      if (value == "00000000")
      {
        return null;
      }
      else
      {
        return StringExtensions.YYYYMMDDToDate(value);
      }
    }

    /// <summary>
    /// Gets the default value for the date data item.
    /// </summary>
    public override object DefaultValue()
    {
      return null;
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
        return string.Empty;
      }

      DateOnly? dateValue = null;

      // Any value other than DateOnly goes through Convert.ToDateTime, so a DateTime or a parsable
      // string is accepted and its time part is dropped.
      if (value is DateOnly v)
      {
        dateValue = v;
      }
      else if (!string.IsNullOrWhiteSpace(value?.ToString()))
      {
        dateValue = Convert.ToDateTime(value).ToDateOnly();
      }

      if (dateValue.HasValue)
      {
        return dateValue.FormatYYYYMMDD();
      }

      return string.Empty;
    }

    /// <summary>
    /// Assigns a value to the expression item.
    /// </summary>
    /// <param name="value">The value to assign.</param>
    /// <returns>The assigned value for the expression item.</returns>
    public override object Assign(object value)
    {
      DateOnly? date = null;
      if (value is DateOnly v)
      {
        date = v;
      }
      else
      {
        // Any value other than DateOnly or null makes this cast throw InvalidCastException.
        date = (DateOnly?)value;
      }

      if (date != null)
      {
        // Rebuilds the date from its year, month and day, which gives the same value for a
        // DateOnly.
        date = new DateOnly(date.Value.Year, date.Value.Month, date.Value.Day);
      }

      return date;
    }

    /// <summary>
    /// Validates the given value for the expression data item.
    /// </summary>
    /// <param name="value">The value to be validated.</param>
    /// <param name="msg">Output parameter. Contains a message if value is invalid.</param>
    /// <returns>True if the value is valid, otherwise false.</returns>
    public override bool Validate(object value, out string msg)
    {
      msg = string.Empty;
      DateOnly? date = null;
      if (value is DateOnly v)
      {
        date = v;
      }
      else
      {
        // Any value other than DateOnly or null makes this cast throw.
        date = (DateOnly?)value;
      }

      // Null counts as empty only when Required is set. Any non-null date is valid.
      if (this.Required && date == null)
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
      DateOnly? date = null;
      if (value is DateOnly v)
      {
        date = v;
      }
      else
      {
        date = (DateOnly?)value;
      }

      if (date != null)
      {
        date = new DateOnly(date.Value.Year, date.Value.Month, date.Value.Day);
      }

      if (date != null)
      {
        // UseLongDate chooses a four-digit year; otherwise the year has two digits.
        if (this.UseLongDate)
        {
          return date.FormatDDMMYYYY();
        }
        else
        {
          return date.FormatDDMMYY();
        }
      }

      return string.Empty;
    }
  }
}
