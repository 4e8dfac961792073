/*
 * Gives DateOnly the same fixed-width formatting, week, month and year bounds, and resource-based
 * month and weekday names as DateExtension, while the results stay DateOnly. DateDiff turns both
 * dates into midnight DateTime values and hands the work to DateExtension.DateDiff. DateToSymbol
 * takes its resources culture from SettingsHelper. DateSerial builds a date from parts that may
 * fall outside their normal ranges.
 */
using System;
using System.Globalization;
using System.Threading;

using QuataVik.SME.Common.Helpers;

namespace QuataVik.SME.Common.Extensions;

public static class DateOnlyExtension
{
    #region //Dates

    public static DateTime ToDateTime(this DateOnly value)
    {
        // The text parses to 00:00, so the result is midnight of the same date.
        return value.ToDateTime(TimeOnly.Parse("12:00:00 AM"));
    }

    public static DateTime? ToDateTime(this DateOnly? value)
    {
        return value?.ToDateTime(TimeOnly.Parse("12:00:00 AM"));
    }

    public static string FormatYYYYMMDD(this DateOnly value)
    {
        return value.Year.ToString("0000") + value.Month.ToString("00") + value.Day.ToString("00");
    }

    public static string FormatDDMMYY(this DateOnly value)
    {
        return value.Day.ToString("00") + "/" + value.Month.ToString("00") + "/" +
               (String.Concat("00", value.Year.ToString())).Right(2);
    }

    public static string FormatDDMMYYYY(this DateOnly value)
    {
        return value.Day.ToString("00") + "/" + value.Month.ToString("00") + "/" +
               (String.Concat("0000", value.Year.ToString())).Right(4);
    }

    /// <summary>
    /// Null gives the same zero-filled or blank strings as the DateTime overloads, so both types
    /// write null the same way.
    /// </summary>
    public static string FormatYYYYMMDD(this DateOnly? value)
    {
        return value.HasValue ? value.Value.FormatYYYYMMDD() : "00000000";
    }

    public static string FormatDDMMYY(this DateOnly? value)
    {
        return value.HasValue ? value.Value.FormatDDMMYY() : "  /  /  ";
    }

    public static string FormatDDMMYYYY(this DateOnly? value)
    {
        return value.HasValue ? value.Value.FormatDDMMYYYY() : "  /  /    ";
    }

    public static DateOnly WeekStart(this DateOnly value)
    {
        // The same Monday-based rule as DateExtension.WeekStart: Sunday's offset of -1 wraps to 6,
        // and there is no time part to strip.
        var offset = (int)value.DayOfWeek - 1;
        if (offset < 0)
            offset += 7;

        return value.AddDays(-offset);
    }

    public static DateOnly WeekEnd(this DateOnly value)
    {
        return value.WeekStart().AddDays(6);
    }

    public static DateOnly MonthStart(this DateOnly source)
    {
        return new DateOnly(source.Year, source.Month, 1);
    }

    public static DateOnly MonthEnd(this DateOnly source)
    {
        // DaysInMonth gives the last day directly, e.g. February 2023 ends on the 28th and
        // February 2024 on the 29th.
        return new DateOnly(source.Year, source.Month, DateTime.DaysInMonth(source.Year, source.Month));
    }

    public static DateOnly YearEnd(this DateOnly source)
    {
        return new DateOnly(source.Year, 12, 31);
    }

    public static DateOnly YearStart(this DateOnly source)
    {
        return new DateOnly(source.Year, 1, 1);
    }


    /// <summary>
    /// Unlike the DateTime version, this is not an extension method. Armenian or Georgian UI
    /// cultures, or print mode, get the quoted-day form; every other case gets &lt;month name&gt;
    /// dd, yyyy.
    /// </summary>
    public static string DateToSymbol(DateOnly value, bool shortMode = false, bool isPrintMode = true)
    {
        var dayStr = ("0" + value.Day.ToString()).Right(2);
        CultureInfo resourcesCulture;

        var culture = Thread.CurrentThread.CurrentUICulture.Name.ToUpper();
        if (culture != "HY-AM" && culture != "KA-GE" && !isPrintMode)
        {
            return MonthName(value, shortMode, isPrintMode) + " " + dayStr + ", " + value.Year;
        }

        resourcesCulture = SettingsHelper.GetResourcesCulture(isPrintMode);
        return "\"" + dayStr + "\"" + " " + MonthName(value.Month, resourcesCulture, shortMode) + " " +
               value.Year + Resources.DtocShortYear;
    }

    public static string MonthName(this DateOnly date, bool shortMode = false, bool isPrintMode = true)
    {
        var resourcesCulture = SettingsHelper.GetResourcesCulture(isPrintMode);

        return MonthName(date.Month, resourcesCulture, shortMode);
    }

    public static string MonthName(int month, bool shortMode = false, bool isPrintMode = true)
    {
        var resourcesCulture = SettingsHelper.GetResourcesCulture(isPrintMode);


        return MonthName(month, resourcesCulture, shortMode);
    }

    private static string MonthName(int month, CultureInfo resourcesCulture, bool shortMode)
    {
        // The month must be 1 to 12 and gets a two-digit suffix such as DtocString03; anything
        // else throws ArgumentException.
        var resourceName = shortMode ? "DtocShortString" : "DtocString";
        if (month >= 1 && month <= 9)
            resourceName = resourceName + @"0" + month;
        else if (month >= 10 && month <= 12)
            resourceName = resourceName + month;
        else if (month >= 13 || month <= 0)
            throw new ArgumentException("Argument 'Month' must be bettween 1 and 12.");

        return (string)typeof(Resources).GetProperty(resourceName)?.GetValue(resourceName)!;
    }

    public static string DayOfWeekName(int dayOfWeek, bool shortMode = false, bool isPrintMode = false)
    {
        var resourcesCulture = SettingsHelper.GetResourcesCulture(isPrintMode);

        return DayOfWeekName(dayOfWeek, resourcesCulture, shortMode);
    }

    private static string DayOfWeekName(int dayOfWeek, CultureInfo resourcesCulture, bool shortMode)
    {
        var resourceName = shortMode ? "DayOfWeekShortString" : "DayOfWeekString";
        resourceName += dayOfWeek.ToString();

        // A missing resource property becomes an empty string through Convert.ToString rather than
        // null.
        return Convert.ToString(typeof(Resources).GetProperty(resourceName)?.GetValue(resourceName))!;
    }

    public static long DateDiff(DateExtension.Interval interval, DateOnly date1, DateOnly date2,
        DayOfWeek dayOfWeek = DayOfWeek.Sunday)
    {
        // Both dates become midnight DateTime values, so Hour, Minute and Second results are whole
        // days' worth of units, e.g. dates one day apart give 24 hours.
        return DateExtension.DateDiff(interval, date1.ToDateTime(), date2.ToDateTime(), dayOfWeek);
    }

    public static DateOnly DateSerial(int year, int month, int day)
    {
        // Starting from 1 January and adding offsets lets out-of-range parts roll over; adding
        // months from the first of the month avoids end-of-month clamping.
        DateOnly value = new DateOnly(year, 1, 1);

        value = value.AddMonths(month - 1);
        // For DateSerial(2024, 14, 0), January 2024 plus 13 months is 1 February 2025, and minus
        // one day gives 31 January 2025.
        value = value.AddDays(day - 1);

        return value;
    }

    public static int WeekDayFromMonday(this DateOnly date)
    {
        // Sunday becomes 7 and the other days keep 1 to 6, as in ISO 8601.
        if (date.DayOfWeek != DayOfWeek.Sunday)
        {
            return Convert.ToInt32(date.DayOfWeek);
        }
        return 7;
    }
    #endregion
}
