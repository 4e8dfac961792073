using System.Globalization;

namespace QuataVik.SME.Common.Extensions;

/// <summary>
/// String helpers in the Basic style the code calls them in: positions are 1-based, a position of
/// 0 means "not found", and a count past the end of the string takes what there is.
/// </summary>
public static class StringExtensions
{
    /// <summary>
    /// The first <paramref name="length"/> characters; a null string gives "".
    /// </summary>
    public static string Left(this string str, int length)
    {
        if (length < 0)
        {
            throw new ArgumentException("Argument 'length' must be greater or equal to zero.");
        }
        if (str == null)
        {
            return "";
        }
        return length >= str.Length ? str : str.Substring(0, length);
    }

    /// <summary>
    /// The last <paramref name="length"/> characters; a null string gives "".
    /// </summary>
    public static string Right(this string str, int length)
    {
        if (length < 0)
        {
            throw new ArgumentException("Argument 'length' must be greater or equal to zero.");
        }
        if (str == null)
        {
            return "";
        }
        return length >= str.Length ? str : str.Substring(str.Length - length, length);
    }

    /// <summary>
    /// The rest of the string from the 1-based position <paramref name="start"/>.
    /// </summary>
    public static string Mid(this string str, int start)
    {
        return str.Mid(start, int.MaxValue);
    }

    /// <summary>
    /// At most <paramref name="length"/> characters from the 1-based position
    /// <paramref name="start"/>; a start past the end gives "".
    /// </summary>
    public static string Mid(this string str, int start, int length)
    {
        if (start < 1)
        {
            throw new ArgumentException("Argument 'start' must be greater than zero.");
        }
        if (str == null || start > str.Length)
        {
            return "";
        }
        return str.Substring(start - 1, Math.Min(length, str.Length - start + 1));
    }

    /// <summary>
    /// The 1-based position of the first <paramref name="value"/> in the string, or 0.
    /// </summary>
    public static int InStr(this string str, string value, bool ignoreCase = false)
    {
        if (str == null)
        {
            return 0;
        }
        return str.IndexOf(value, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal) + 1;
    }

    /// <summary>
    /// Whether the string equals one of <paramref name="values"/>.
    /// </summary>
    public static bool InList(this string str, params string[] values)
    {
        return values.Contains(str);
    }

    /// <summary>
    /// "yyyyMMdd", for example "20240315".
    /// </summary>
    public static DateTime YYYYMMDDToDate(this string source)
    {
        return DateTime.ParseExact(source.Trim(), "yyyyMMdd", CultureInfo.InvariantCulture);
    }

    public static DateOnly YYYYMMDDToDateOnly(this string source)
    {
        return DateOnly.ParseExact(source.Trim(), "yyyyMMdd", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// "1" or "true" (any case, blanks around ignored) is true; anything else, null included, is
    /// false. Stored flags are written as "1" and "0".
    /// </summary>
    public static bool CBool(this string? value)
    {
        value = value?.Trim();
        return value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Pads with spaces or truncates to exactly length characters; the text stays on the left.
    /// </summary>
    public static string LeftAlign(this string value, int length)
    {
        return value.PadRight(length).Substring(0, length);
    }
}
