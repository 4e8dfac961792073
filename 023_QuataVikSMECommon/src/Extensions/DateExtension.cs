/*
 * Formats, parses and compares DateTime values as fixed-width strings and calendar ranges. The
 * formatters build strings digit group by digit group. Their nullable overloads return blank or
 * zero-filled strings of the same width, which the parsers below read back as null. Month and
 * weekday names come from Resources properties looked up by a constructed name: the public
 * overloads choose a culture through SettingsHelper and all lead into one private lookup. DateDiff
 * counts calendar-field differences or elapsed units between two dates, using the current thread
 * culture's calendar.
 */
using System;
using System.Globalization;
using System.Threading;
using QuataVik.SME.Common.Helpers;

namespace QuataVik.SME.Common.Extensions;

public static class DateExtension
{
    #region //Date

    public static DateOnly? ToDateOnly(this DateTime? value)
    {
        return value?.ToDateOnly();
    }

    public static DateOnly ToDateOnly(this DateTime value)
    {
        return DateOnly.FromDateTime(value);
    }


    /// <summary>
    /// Eight digits with no separators, e.g. 5 March 2024 becomes "20240305"; the zero padding
    /// keeps the width fixed, so these strings sort in date order.
    /// </summary>
    public static string FormatYYYYMMDD(this DateTime value)
    {
        return value.Year.ToString("0000") + value.Month.ToString("00") + value.Day.ToString("00");
    }

    public static string FormatDDMMYY(this DateTime value)
    {
        // The year is left-padded with zeros before Right takes its last two characters, so 2024
        // gives "24" and 5 March 2024 gives "05/03/24".
        return value.Day.ToString("00") + "/" + value.Month.ToString("00") + "/" +
               (String.Concat("00", value.Year.ToString())).Right(2);
    }

    public static string FormatDDMMYYYY(this DateTime value)
    {
        return value.Day.ToString("00") + "/" + value.Month.ToString("00") + "/" +
               (String.Concat("0000", value.Year.ToString())).Right(4);
    }

    public static string FormatYYYYMMDD(this DateTime? value)
    {
        // A null date yields eight zeros, the same width as a real value, which keeps the date
        // part of NullableDateToYYYYMMDDHHMMSS fixed-width.
        return value.HasValue ? value.Value.FormatYYYYMMDD() : "00000000";
    }

    public static string FormatDDMMYY(this DateTime? value)
    {
        // The blank form keeps its slashes at the same places as a real date, so
        // DDMMYYToNullableDate reads three whitespace groups and returns null.
        return value.HasValue ? value.Value.FormatDDMMYY() : "  /  /  ";
    }

    public static string FormatDDMMYYYY(this DateTime? value)
    {
        return value.HasValue ? value.Value.FormatDDMMYYYY() : "  /  /    ";
    }

    public static string FormatHHMMSS(this DateTime value)
    {
        // Six digits on the 24-hour clock with no separators, e.g. 14:07:09 becomes "140709".
        return value.Hour.ToString("00") + value.Minute.ToString("00") + value.Second.ToString("00");
    }

    /// <summary>
    /// An elapsed time as hours, minutes and seconds, or minutes and seconds under an hour.
    /// </summary>
    public static string FormatHHMMSSOrMMSS(this TimeSpan value, string separator)
    {
        // Minutes and Seconds are the parts within the hour, so the hour part has to come from
        // TotalHours.
        var mmss = value.Minutes.ToString("00") + separator + value.Seconds.ToString("00");
        // TotalHours is truncated and not wrapped at 24, so 26h 5m 3s with ":" gives "26:05:03",
        // while 45 seconds gives "00:45".
        return value.TotalHours >= 1 ? ((int)value.TotalHours).ToString("00") + separator + mmss : mmss;
    }

    public static DateTime WeekStart(this DateTime value)
    {
        // DayOfWeek numbers Sunday as 0, so Monday gets offset 0 and Sunday wraps from -1 to 6;
        // weeks therefore start on Monday, and a Wednesday steps back two days.
        var offset = (int)value.DayOfWeek - 1;
        if (offset < 0)
            offset += 7;

        // Date drops the time of day, so the result is midnight of that Monday.
        return value.AddDays(-offset).Date;
    }

    public static DateTime WeekEnd(this DateTime value)
    {
        // Six days after the Monday start, i.e. Sunday at midnight, not the end of that day.
        return value.WeekStart().AddDays(6);
    }

    public static string DateToSymbol(this DateTime value, bool shortMode = false, bool isPrintMode = true)
    {
        // Left-pads the day to two digits, e.g. 5 becomes "05".
        var dayStr = ("0" + value.Day.ToString()).Right(2);

        var culture = Thread.CurrentThread.CurrentUICulture.Name.ToUpper();
        // The culture name is upper-cased before comparing. Armenian or Georgian UI cultures, or
        // print mode, get the quoted-day form "05" <month name> 2024 followed by
        // Resources.DtocShortYear; every other case gets <month name> 05, 2024.
        if (culture == "HY-AM" || culture == "KA-GE" || isPrintMode)
        {
            var resourcesCulture = Thread.CurrentThread.CurrentUICulture;
            return "\"" + dayStr + "\"" + " " + MonthName(value.Month, resourcesCulture, shortMode) + " " +
                   value.Year + Resources.DtocShortYear;
        }

        return MonthName(value, shortMode, isPrintMode) + " " + dayStr + ", " + value.Year;
    }

    public static string MonthName(DateTime date, bool shortMode = false, bool isPrintMode = true)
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
        // Builds the Resources property name from a prefix and a two-digit month, so month 3 gives
        // DtocString03 and month 11 in short mode gives DtocShortString11; any month outside 1 to
        // 12 throws ArgumentException.
        var resourceName = shortMode ? "DtocShortString" : "DtocString";
        if (month >= 1 && month <= 9)
            resourceName = resourceName + @"0" + month;
        else if (month >= 10 && month <= 12)
            resourceName = resourceName + month;
        else if (month >= 13 || month <= 0)
            throw new ArgumentException("Argument 'Month' must be bettween 1 and 12.");

        // The property is static, so the argument passed to GetValue is not used as an instance; a
        // missing property yields null through the ?. operator.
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
        // There is no range check here: the weekday number is appended as it is, e.g. 1 gives
        // DayOfWeekString1, and a name with no matching property ends up as an empty string
        // through Convert.ToString.
        resourceName += dayOfWeek.ToString();

        return Convert.ToString(typeof(Resources).GetProperty(resourceName)?.GetValue(resourceName))!;
    }

    #endregion

    public enum Interval
    {
        Year,
        Quarter,
        Month,
        DayOfYear,
        Day,
        WeekOfYear,
        Weekday,
        Hour,
        Minute,
        Second
    }

    public static long DateDiff(Interval interval, DateTime date1, DateTime date2, DayOfWeek dayOfWeek = DayOfWeek.Sunday)
    {
        // span drives the elapsed-unit cases, which truncate toward zero. Year, Month and Quarter
        // compare calendar fields instead and ignore the day, so 31 January to 1 February counts
        // as one month.
        var span = date2.Subtract(date1);
        var info = Thread.CurrentThread.CurrentCulture.Calendar;
        switch (interval)
        {
            case Interval.Year:
                return info.GetYear(date2) - info.GetYear(date1);
            case Interval.Month:
                return (info.GetYear(date2) - info.GetYear(date1)) * 12 + info.GetMonth(date2) - info.GetMonth(date1);
            case Interval.DayOfYear:
            case Interval.Day:
                return (long)span.TotalDays;
            case Interval.Hour:
                return (long)span.TotalHours;
            case Interval.Minute:
                return (long)span.TotalMinutes;
            case Interval.Second:
                return (long)span.TotalSeconds;
            case Interval.WeekOfYear:
                // Each date moves back by the 1 to 7 days that GetDayOfWeek returns, which lands
                // both on the same weekday, so whole weeks are counted between them.
                date1 = date1.AddDays(-GetDayOfWeek(date1, dayOfWeek));
                date2 = date2.AddDays(-GetDayOfWeek(date2, dayOfWeek));
                var diff = date2.Subtract(date1);
                return (long)diff.TotalDays / 7;
            case Interval.Weekday:
                // Weekday counts whole seven-day spans of elapsed time, e.g. 13 days gives 1.
                return (long)span.TotalDays / 7;
            case Interval.Quarter:
                // Months 1 to 3 map to quarter 0 and months 10 to 12 to quarter 3, so March 2023
                // to April 2023 gives 0 * 4 + (1 - 0) = 1.
                return (info.GetYear(date2) - info.GetYear(date1)) * 4 + ((info.GetMonth(date2) - 1) / 3 - (info.GetMonth(date1) - 1) / 3);
        }

        // Reached only for a value outside the ten Interval members, since every member returns
        // above.
        throw new ArgumentException("Argument_InvalidValue", nameof(interval));
    }

    private static int GetDayOfWeek(DateTime dt, DayOfWeek? weekdayFirst = null)
    {
        // With no first weekday given, the current culture's FirstDayOfWeek plus one is used;
        // DateDiff always passes a value, so this default is not reached from it.
        weekdayFirst ??= (DayOfWeek)((int)Thread.CurrentThread.CurrentCulture.DateTimeFormat.FirstDayOfWeek + 1);

        // The result runs from 1 to 7, and adding 8 keeps the left side of % positive. With Sunday
        // first, a Sunday gives 1 + 8 % 7 = 2 and a Saturday gives 1 + 14 % 7 = 1.
        return 1 + (int)(dt.DayOfWeek - weekdayFirst.Value + 8) % 7;
    }

    #region DateRelated

    public static DateTime? DDMMYYToNullableDate(this string source)
    {
        // Reads fixed positions of a dd/MM/yy string, so the input needs at least eight
        // characters; the blank form that FormatDDMMYY writes for null gives null back.
        var dayStr = source.Substring(0, 2);
        var monthStr = source.Substring(3, 2);
        var yearStr = source.Substring(6, 2);
        if (String.IsNullOrWhiteSpace(dayStr)
            || String.IsNullOrWhiteSpace(monthStr)
            || String.IsNullOrWhiteSpace(yearStr)) return null;
        // Two-digit years map into 2000 to 2099, so "05/03/24" becomes 5 March 2024; text that is
        // not digits makes Convert.ToInt32 throw.
        return new DateTime(Convert.ToInt32(yearStr) + 2000,
            Convert.ToInt32(monthStr),
            Convert.ToInt32(dayStr));
    }

    public static DateTime YYYYMMDDHHMMSSToDate(this string source)
    {
        // Fixed positions need at least fourteen characters; the all-zero string must not reach
        // this point, because month 0 makes the DateTime constructor throw.
        var yearStr = source.Substring(0, 4);
        var monthStr = source.Substring(4, 2);
        var dayStr = source.Substring(6, 2);
        var hoursStr = source.Substring(8, 2);
        var minutesStr = source.Substring(10, 2);
        var secondsStr = source.Substring(12, 2);
        return new DateTime(Convert.ToInt32(yearStr),
            Convert.ToInt32(monthStr),
            Convert.ToInt32(dayStr),
            Convert.ToInt32(hoursStr),
            Convert.ToInt32(minutesStr),
            Convert.ToInt32(secondsStr));
    }

    public static DateTime? YYYYMMDDHHMMSSToNullableDate(this string source)
    {
        // The fourteen-zero string written by NullableDateToYYYYMMDDHHMMSS maps back to null
        // before any parsing.
        if (source == "00000000000000")
        {
            return null;
        }

        return source.YYYYMMDDHHMMSSToDate();
    }

    public static string NullableDateToYYYYMMDDHHMMSS(this DateTime? source)
    {
        if (source.HasValue)
        {
            // Calls the nullable FormatYYYYMMDD overload on source and appends the time digits,
            // giving fourteen characters such as "20240305140709".
            return ($"{source.FormatYYYYMMDD()}" + $"{source.Value.FormatHHMMSS()}");
        }

        return "00000000000000";
    }

    public static DateTime MonthStart(this DateTime source)
    {
        // Rebuilding from year and month discards the time of day.
        return new DateTime(source.Year, source.Month, 1);
    }

    public static DateTime MonthEnd(this DateTime source)
    {
        // The first day of the next month minus one day, so February 2024 ends on the 29th, at
        // midnight.
        return source.MonthStart().AddMonths(1).AddDays(-1);
    }

    public static string FormatDDMMYYHHMM(this DateTime date)
    {
        return date.FormatDDMMYY() + " " + date.Hour.ToString("00") + ":" +
               date.Minute.ToString("00");
    }

    public static string FormatYYYYMMDDHHMMSS(this DateTime date)
    {
        return date.FormatYYYYMMDD() + date.FormatHHMMSS();
    }

    public static int WeekDayFromMonday(this DateTime date)
    {
        // Monday to Saturday keep their DayOfWeek numbers 1 to 6 and Sunday moves from 0 to 7,
        // matching ISO 8601 weekday numbering.
        if (date.DayOfWeek != DayOfWeek.Sunday)
        {
            return Convert.ToInt32(date.DayOfWeek);
        }
        return 7;
    }
    #endregion
}
