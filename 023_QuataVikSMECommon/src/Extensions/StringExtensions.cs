using System.Globalization;
using System.Text;
using AddInStrings = QuataVik.SME.Core.AddIn.StringExtension;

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

    /// <summary>
    /// Day, month and year in that order, as FormatDDMMYYYY writes them ("15/03/2024"); any of
    /// '/', '.', '-' may separate them.
    /// </summary>
    public static DateTime DDMMYYYYToDate(this string source)
    {
        var parts = source.Trim().Split(['/', '.', '-'], StringSplitOptions.RemoveEmptyEntries);
        return new DateTime(int.Parse(parts[2], CultureInfo.InvariantCulture), int.Parse(parts[1], CultureInfo.InvariantCulture),
            int.Parse(parts[0], CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Armenian letters in Latin ones (AnyAscii's romanization); other characters are kept. With
    /// toUpper the result is upper-cased (the flag's meaning is read from its callers: a terminal
    /// file takes the default, a scale's second name keeps the case).
    /// </summary>
    public static string TranslitArmenian(this string value, bool toUpper = true)
    {
        var sb = new StringBuilder(value.Length);
        foreach (var c in value)
            sb.Append(c is >= '\u0531' and <= '\u058F' or >= '\uFB13' and <= '\uFB17' ? AnyAscii.Transliteration.Transliterate(c.ToString()) : c.ToString());
        return toUpper ? sb.ToString().ToUpperInvariant() : sb.ToString();
    }

    /// <summary>
    /// A date shown as text (a status bar's document date), read as Convert.ToDateTime reads it.
    /// </summary>
    public static DateOnly ToDateOnly(this string source) => DateOnly.FromDateTime(Convert.ToDateTime(source));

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
        => AddInStrings.LeftAlign(value, length);

    /// <summary>
    /// The text up to the first line break; the whole text when it has none.
    /// </summary>
    public static string FirstLine(this string value)
    {
        var index = value.IndexOfAny(['\r', '\n']);
        return index < 0 ? value : value[..index];
    }

    /// <summary>
    /// Uses the current culture, so whether "1,5" counts as numeric depends on the user's
    /// locale.
    /// </summary>
    public static bool IsNumeric(this string str)
        => AddInStrings.IsNumeric(str);
    /// <summary>
    /// Increments a document code from its last character, carrying leftwards like an odometer;
    /// e.g. "A19" becomes "A20", "A9" becomes "B0".
    /// </summary>
    public static string NextDocNum(this string prevCode, int maxLength)
        => AddInStrings.NextDocNum(prevCode, maxLength);
}
