namespace QuataVik.SME.Common.Helpers;

/// <summary>
/// The bounds of the current and previous calendar periods, counted from today. Weeks run from
/// Monday to Sunday and quarters start in January, April, July and October.
/// </summary>
public static class SpecialDates
{
    public static DateTime WEEK_BEGIN() => DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7));
    public static DateTime WEEK_END() => WEEK_BEGIN().AddDays(6);
    public static DateTime MONTH_BEGIN() => new(DateTime.Today.Year, DateTime.Today.Month, 1);
    public static DateTime MONTH_END() => MONTH_BEGIN().AddMonths(1).AddDays(-1);
    public static DateTime QUARTE_BEGIN() => new(DateTime.Today.Year, (DateTime.Today.Month - 1) / 3 * 3 + 1, 1);
    public static DateTime QUARTE_END() => QUARTE_BEGIN().AddMonths(3).AddDays(-1);
    public static DateTime YEAR_BEGIN() => new(DateTime.Today.Year, 1, 1);
    public static DateTime YEAR_END() => new(DateTime.Today.Year, 12, 31);
    public static DateTime PREVIOUS_WEEK_BEGIN() => WEEK_BEGIN().AddDays(-7);
    public static DateTime PREVIOUS_WEEK_END() => WEEK_BEGIN().AddDays(-1);
    public static DateTime PREVIOUS_MONTH_BEGIN() => MONTH_BEGIN().AddMonths(-1);
    public static DateTime PREVIOUS_MONTH_END() => MONTH_BEGIN().AddDays(-1);
    public static DateTime PREVIOUS_QUARTE_BEGIN() => QUARTE_BEGIN().AddMonths(-3);
    public static DateTime PREVIOUS_QUARTE_END() => QUARTE_BEGIN().AddDays(-1);
    public static DateTime PREVIOUS_YEAR_BEGIN() => YEAR_BEGIN().AddYears(-1);
    public static DateTime PREVIOUS_YEAR_END() => YEAR_BEGIN().AddDays(-1);

    /// <summary>
    /// The first day of the last <paramref name="days"/> days that end today.
    /// </summary>
    public static DateTime LAST_X_DAY_INTERVAL_BEGIN(int days) => DateTime.Today.AddDays(1 - days);
}
