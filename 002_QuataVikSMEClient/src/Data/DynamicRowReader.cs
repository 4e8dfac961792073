/*
 * Reads typed values out of flat JSON-like text by finding a quoted property name and taking the
 * raw text up to the next property or the closing brace. Every typed getter goes through
 * GetStringByKey, maps a missing or empty value to a default and then converts the text.
 * GetDataFromReaderByType picks the getter from a column's type. No JSON parser is used, so string
 * values come back with their surrounding quotes.
 */
using QuataVik.SME.Common.Models.Data;

namespace QuataVik.SME.Client.Data;

public class DynamicRowReader
{
    public string Body { get; set; }

    public DynamicRowReader(string body)
    {
        Body = body;
    }

    public string GetString(string rekvName)
    {
        return GetStringByKey(rekvName);
    }

    public DateTime? GetDateNullable(string rekvName)
    {
        var valStr = GetStringByKey(rekvName);
        if (string.IsNullOrEmpty(valStr))
            return null;
        return valStr.YYYYMMDDToDate();
    }

    /// <summary>
    /// A missing or empty value gives new DateTime(), that is DateTime.MinValue, rather than null.
    /// </summary>
    public DateTime GetDate(string rekvName)
    {
        var valStr = GetStringByKey(rekvName);
        if (string.IsNullOrEmpty(valStr))
            return new DateTime();
        return valStr.YYYYMMDDToDate();
    }

    /// <summary>
    /// Only the exact text 1 counts as true; true, 0 or anything else gives false.
    /// </summary>
    public bool GetBoolean(string rekvName)
    {
        var valStr = GetStringByKey(rekvName);
        if (string.IsNullOrEmpty(valStr))
            return false;
        return valStr == "1";
    }

    /// <summary>
    /// Numeric getters return 0 for missing or empty values; otherwise Convert parses the text with
    /// the current culture and throws on text it cannot read, quoted text included.
    /// </summary>
    public int GetInteger(string rekvName)
    {
        var valStr = GetStringByKey(rekvName);
        if (string.IsNullOrEmpty(valStr))
            return 0;
        return Convert.ToInt32(valStr);
    }

    public decimal GetDecimal(string rekvName)
    {
        var valStr = GetStringByKey(rekvName);
        if (string.IsNullOrEmpty(valStr))
            return decimal.Zero;
        return Convert.ToDecimal(valStr);
    }

    public short GetShort(string rekvName)
    {
        var valStr = GetStringByKey(rekvName);
        if (string.IsNullOrEmpty(valStr))
            return 0;
        return Convert.ToInt16(valStr);
    }

    public long GetLong(string rekvName)
    {
        var valStr = GetStringByKey(rekvName);
        if (string.IsNullOrEmpty(valStr))
            return 0;
        return Convert.ToInt64(valStr);
    }

    public double GetDouble(string rekvName)
    {
        var valStr = GetStringByKey(rekvName);
        if (string.IsNullOrEmpty(valStr))
            return 0;
        return Convert.ToDouble(valStr);
    }

    public byte GetByte(string rekvName)
    {
        var valStr = GetStringByKey(rekvName);
        if (string.IsNullOrEmpty(valStr))
            return 0;
        return Convert.ToByte(valStr);
    }

    /// <summary>
    /// A missing or empty value gives Guid.Empty; any other text goes to Guid.Parse.
    /// </summary>
    public Guid GetGuid(string rekvName)
    {
        var valStr = GetStringByKey(rekvName);
        if (string.IsNullOrEmpty(valStr))
            return Guid.Empty;
        return Guid.Parse(valStr);
    }
    /// <summary>
    /// Same as GetGuid, except a missing or empty value gives null.
    /// </summary>
    public Guid? GetGuidNullable(string rekvName)
    {
        var valStr = GetStringByKey(rekvName);
        if (string.IsNullOrEmpty(valStr))
            return null;
        return Guid.Parse(valStr);
    }

    /// <summary>
    /// Finds the first occurrence of "name": and returns the text between it and the next ," or,
    /// failing that, the next }. With Body {"A":1,"B":"x"}, A ends at the comma and gives 1, while
    /// B has no ," after it, ends at } and gives "x" with its quotes. A missing key, or no
    /// terminator at all, which makes the length negative, yields an empty string.
    /// </summary>
    private string GetStringByKey(string rekvName)
    {
        string key = null;
        int posBegin = 0;
        int posEnd = 0;

        key = "\"" + rekvName + "\":";            
        posBegin = Body.IndexOf(key);
        if (posBegin == -1)
            return "";
        posEnd = Body.IndexOf(",\"", posBegin);
        if (posEnd == -1)
            posEnd = Body.IndexOf("}", posBegin);

        var valueLen = posEnd - posBegin - key.Length;
        if (valueLen > 0)
        {
            return Body.Substring(posBegin + key.Length, valueLen);
        }
        return "";
    }
    /// <summary>
    /// Chooses a getter from the column's type. Nullable numeric and bool types still get non-null
    /// defaults for empty values, and only DateTime? and Guid? can yield null. A type no branch
    /// matches, float among them, returns null.
    /// </summary>
    internal object? GetDataFromReaderByType(Column col)
    {
        var type = col.Type.CastToType();
        if (type == typeof(string))
        {
            return GetString(col.Name);
        }
        else if (type == typeof(decimal) || type == typeof(decimal?))
        {
            return GetDecimal(col.Name);
        }
        else if (type == typeof(DateTime))
        {
            return GetDate(col.Name);
        }
        else if (type == typeof(DateTime?))
        {
            return GetDateNullable(col.Name);
        }
        else if (type == typeof(bool) || type == typeof(bool?))
        {
            return GetBoolean(col.Name);
        }
        else if (type == typeof(int) || type == typeof(int?))
        {
            return GetInteger(col.Name);
        }
        else if (type == typeof(short) || type == typeof(short?))
        {
            return GetShort(col.Name);
        }
        else if (type == typeof(long) || type == typeof(long?))
        {
            return GetLong(col.Name);
        }
        else if (type == typeof(double) || type == typeof(double?))
        {
            return GetDouble(col.Name);
        }
        else if (type == typeof(byte) || type == typeof(byte?))
        {
            return GetByte(col.Name);
        }
        else if (type == typeof(Guid))
        {
            return GetGuid(col.Name);
        }
        else if (type == typeof(Guid?))
        {
            return GetGuidNullable(col.Name);
        }
        return null;
    }
}
