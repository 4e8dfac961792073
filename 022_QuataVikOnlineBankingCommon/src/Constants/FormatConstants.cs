/*
 * Holds date, time and number format strings for .NET formatting, built from one another so dates
 * come out day first.
 */
namespace QuataVik.OnlineBanking.Common.Constants;

public static class FormatConstants
{
    public const string TimeFormat = "HH:mm:ss";
    public const string TimeFormatWithoutSeconds = "HH:mm";
    public const string DateFormat = "dd/MM/yyyy";
    /// <summary>
    /// Expands to dd/MM/yyyy HH:mm:ss.fff. In .NET the slash is the culture's date separator, so
    /// another culture may print a different character.
    /// </summary>
    public const string DateTimeWithMilliseconds = $"{DateFormat} {TimeFormat}.fff";
    public const string DateTimeFormat = $"{DateFormat} " + TimeFormatWithoutSeconds;
    public const string DateTimeWithSeconds = $"{DateFormat} {TimeFormat}";
    /// <summary>
    /// zzz writes the offset, for example +04:00, so the suffix reads (UTC+04:00).
    /// </summary>
    public const string DateTimeUtc = $"{DateTimeFormat} ('UTC'zzz)";
    public const string DateTimeUtcWithSeconds = $"{DateTimeWithSeconds} ('UTC'zzz)";
    public const string DecimalFormat = "#0.00";
    /// <summary>
    /// Turns 1234567.5 into 1,234,567.50 under a culture that groups with commas.
    /// </summary>
    public const string AmountFormat = "#,###,###,##0.00";
    public const string DayOfWeekFormat = "dddd";
}
