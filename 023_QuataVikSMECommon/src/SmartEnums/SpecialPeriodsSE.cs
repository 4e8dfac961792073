/*
 * Offers eighteen named date ranges, each value being two FormatDDMMYY texts joined by " - ", with
 * the start first. As in SpecialDatesSE, the member names are "1" to "18", but the same number
 * names a different choice here ("2" is the whole current week, not its first day). A stored name
 * therefore has meaning only together with its class. Values are fixed when the type is first
 * initialized, while captions are built on each delegate call.
 */
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Helpers;

namespace QuataVik.SME.Common.SmartEnums;

[SmartEnumProviderSupport(1, "Dates")]
public class SpecialPeriodsSE : ASSmartEnum<SpecialPeriodsSE, string>
{
    public SpecialPeriodsSE(string name, string value, Func<string> captionDelegate) 
        : base(name, value, captionDelegate)
    {
    }

    /// <summary>
    /// Start and end are the same date, giving a one-day range. Yesterday below follows the same
    /// pattern one day earlier.
    /// </summary>
    public static readonly SpecialPeriodsSE Today = new ("1", $"{DateTime.Today.FormatDDMMYY()} - {DateTime.Today.FormatDDMMYY()}", 
        () => Resources.Today);
    public static readonly SpecialPeriodsSE CurrentWeek = new ("2", $"{SpecialDates.WEEK_BEGIN().FormatDDMMYY()} - {SpecialDates.WEEK_END().FormatDDMMYY()}", 
        () => Resources.CurrentWeek);
    /// <summary>
    /// The ToDate members end at today rather than at the period's end, so they cover only the part
    /// of the period that has already passed.
    /// </summary>
    public static readonly SpecialPeriodsSE CurrentWeekToDate = new ("3", $"{SpecialDates.WEEK_BEGIN().FormatDDMMYY()} - {DateTime.Today.FormatDDMMYY()}", 
        () => Resources.CurrentWeekToDate);
    public static readonly SpecialPeriodsSE CurrentMonth = new ("4", $"{SpecialDates.MONTH_BEGIN().FormatDDMMYY()} - {SpecialDates.MONTH_END().FormatDDMMYY()}", 
        () => Resources.CurrentMonth);
    public static readonly SpecialPeriodsSE CurrentMonthToDate = new ("5", $"{SpecialDates.MONTH_BEGIN().FormatDDMMYY()} - {DateTime.Today.FormatDDMMYY()}", 
        () => Resources.CurrentMonthToDate);
    public static readonly SpecialPeriodsSE CurrentQuarter = new ("6", $"{SpecialDates.QUARTE_BEGIN().FormatDDMMYY()} - {SpecialDates.QUARTE_END().FormatDDMMYY()}", 
        () => Resources.CurrentQuarter);
    public static readonly SpecialPeriodsSE CurrentQuarterToDate = new ("7", $"{SpecialDates.QUARTE_BEGIN().FormatDDMMYY()} - {DateTime.Today.FormatDDMMYY()}", 
        () => Resources.CurrentQuarterToDate);
    public static readonly SpecialPeriodsSE CurrentYear = new ("8", $"{SpecialDates.YEAR_BEGIN().FormatDDMMYY()} - {SpecialDates.YEAR_END().FormatDDMMYY()}", 
        () => Resources.CurrentYear);
    public static readonly SpecialPeriodsSE CurrentYearToDate = new ("9", $"{SpecialDates.YEAR_BEGIN().FormatDDMMYY()} - {DateTime.Today.FormatDDMMYY()}", 
        () => Resources.CurrentYearToDate);
    public static readonly SpecialPeriodsSE Yesterday = new ("10", $"{DateTime.Today.AddDays(-1).FormatDDMMYY()} - {DateTime.Today.AddDays(-1).FormatDDMMYY()}", 
        () => Resources.Yesterday);
    /// <summary>
    /// Previous ranges take both ends from SpecialDates helpers, unlike the rolling Last members
    /// below.
    /// </summary>
    public static readonly SpecialPeriodsSE PreviousWeek = new ("11", $"{SpecialDates.PREVIOUS_WEEK_BEGIN().FormatDDMMYY()} - {SpecialDates.PREVIOUS_WEEK_END().FormatDDMMYY()}", 
        () => Resources.PreviousWeek);
    public static readonly SpecialPeriodsSE PreviousMonth = new ("12", $"{SpecialDates.PREVIOUS_MONTH_BEGIN().FormatDDMMYY()} - {SpecialDates.PREVIOUS_MONTH_END().FormatDDMMYY()}", 
        () => Resources.PreviousMonth);
    public static readonly SpecialPeriodsSE PreviousQuarter = new ("13", $"{SpecialDates.PREVIOUS_QUARTE_BEGIN().FormatDDMMYY()} - {SpecialDates.PREVIOUS_QUARTE_END().FormatDDMMYY()}", 
        () => Resources.PreviousQuarter);
    public static readonly SpecialPeriodsSE PreviousYear = new ("14", $"{SpecialDates.PREVIOUS_YEAR_BEGIN().FormatDDMMYY()} - {SpecialDates.PREVIOUS_YEAR_END().FormatDDMMYY()}", 
        () => Resources.PreviousYear);
    /// <summary>
    /// Rolling ranges: the start comes from LAST_X_DAY_INTERVAL_BEGIN with a fixed day count of 7,
    /// 30, 90 or 365, and the end is today. LastMonth passes 30 whatever the month's length. The
    /// caption formats the same count into Resources.LastXDays, so the caption and the range stay
    /// in step only while both numbers match.
    /// </summary>
    public static readonly SpecialPeriodsSE LastWeek = new ("15", $"{SpecialDates.LAST_X_DAY_INTERVAL_BEGIN(7).FormatDDMMYY()} - {DateTime.Today.FormatDDMMYY()}", 
        () => string.Format(Resources.LastXDays, 7));
    public static readonly SpecialPeriodsSE LastMonth = new ("16", $"{SpecialDates.LAST_X_DAY_INTERVAL_BEGIN(30).FormatDDMMYY()} - {DateTime.Today.FormatDDMMYY()}", 
        () => string.Format(Resources.LastXDays, 30));
    public static readonly SpecialPeriodsSE LastQuarter = new ("17", $"{SpecialDates.LAST_X_DAY_INTERVAL_BEGIN(90).FormatDDMMYY()} - {DateTime.Today.FormatDDMMYY()}", 
        () => string.Format(Resources.LastXDays, 90));
    public static readonly SpecialPeriodsSE LastYear = new ("18", $"{SpecialDates.LAST_X_DAY_INTERVAL_BEGIN(365).FormatDDMMYY()} - {DateTime.Today.FormatDDMMYY()}", 
        () => string.Format(Resources.LastXDays, 365));


}
