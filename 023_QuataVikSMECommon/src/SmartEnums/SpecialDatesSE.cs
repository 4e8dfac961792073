/*
 * Offers eighteen named dates, each stored as the text FormatDDMMYY produces for today, yesterday
 * or a SpecialDates helper result. The member names are the strings "1" to "18" rather than the
 * field names, so name lookups use these numbers: "1" to "9" cover current periods and "10" to
 * "18" previous ones. All values are computed in static initializers, so they are fixed when the
 * type is first initialized and stay the same for the rest of the process even if the day changes.
 * Only the captions, read through delegates, are evaluated on demand.
 */
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Helpers;

namespace QuataVik.SME.Common.SmartEnums;

[SmartEnumProviderSupport(1, "Dates")]
public class SpecialDatesSE : ASSmartEnum<SpecialDatesSE, string>
{
    public SpecialDatesSE(string name, string value, Func<string> captionDelegate) 
        : base(name, value, captionDelegate)
    {
    }

    /// <summary>
    /// On some days two members produce the same text, for example Today and CurrentWeekBegin
    /// whenever the week-start helper returns today. A value alone may then not identify a single
    /// member.
    /// </summary>
    public static readonly SpecialDatesSE Today = new ("1", DateTime.Today.FormatDDMMYY(), 
        () => Resources.Today);
    public static readonly SpecialDatesSE CurrentWeekBegin = new ("2", SpecialDates.WEEK_BEGIN().FormatDDMMYY(), 
        () => Resources.CurrentWeekBegin);
    public static readonly SpecialDatesSE CurrentWeekEnd = new ("3", SpecialDates.WEEK_END().FormatDDMMYY(), 
        () => Resources.CurrentWeekEnd);
    public static readonly SpecialDatesSE CurrentMonthBegin = new ("4", SpecialDates.MONTH_BEGIN().FormatDDMMYY(), 
        () => Resources.CurrentMonthBegin);
    public static readonly SpecialDatesSE CurrentMonthEnd = new ("5", SpecialDates.MONTH_END().FormatDDMMYY(), 
        () => Resources.CurrentMonthEnd);
    public static readonly SpecialDatesSE CurrentQuarterBegin = new ("6", SpecialDates.QUARTE_BEGIN().FormatDDMMYY(), 
        () => Resources.CurrentQuarterBegin);
    public static readonly SpecialDatesSE CurrentQuarterEnd = new ("7", SpecialDates.QUARTE_END().FormatDDMMYY(), 
        () => Resources.CurrentQuarterEnd);
    public static readonly SpecialDatesSE CurrentYearBegin = new ("8", SpecialDates.YEAR_BEGIN().FormatDDMMYY(), 
        () => Resources.CurrentYearBegin);
    public static readonly SpecialDatesSE CurrentYearEnd = new ("9", SpecialDates.YEAR_END().FormatDDMMYY(), 
        () => Resources.CurrentYearEnd);

    /// <summary>
    /// Computed as one day before the initialization date with AddDays(-1), not taken from a
    /// SpecialDates helper.
    /// </summary>
    public static readonly SpecialDatesSE Yesterday = new ("10", DateTime.Today.AddDays(-1).FormatDDMMYY(), 
        () => Resources.Yesterday);
    public static readonly SpecialDatesSE PreviousWeekBegin = new ("11", SpecialDates.PREVIOUS_WEEK_BEGIN().FormatDDMMYY(), 
        () => Resources.PreviousWeekBegin);
    public static readonly SpecialDatesSE PreviousWeekEnd = new ("12", SpecialDates.PREVIOUS_WEEK_END().FormatDDMMYY(), 
        () => Resources.PreviousWeekEnd);
    public static readonly SpecialDatesSE PreviousMonthBegin = new ("13", SpecialDates.PREVIOUS_MONTH_BEGIN().FormatDDMMYY(), 
        () => Resources.PreviousMonthBegin);
    public static readonly SpecialDatesSE PreviousMonthEnd = new ("14", SpecialDates.PREVIOUS_MONTH_END().FormatDDMMYY(), 
        () => Resources.PreviousMonthEnd);
    public static readonly SpecialDatesSE PreviousQuarterBegin = new ("15", SpecialDates.PREVIOUS_QUARTE_BEGIN().FormatDDMMYY(), 
        () => Resources.PreviousQuarterBegin);
    public static readonly SpecialDatesSE PreviousQuarterEnd = new ("16", SpecialDates.PREVIOUS_QUARTE_END().FormatDDMMYY(), 
        () => Resources.PreviousQuarterEnd);
    public static readonly SpecialDatesSE PreviousYearBegin = new ("17", SpecialDates.PREVIOUS_YEAR_BEGIN().FormatDDMMYY(), 
        () => Resources.PreviousYearBegin);
    public static readonly SpecialDatesSE PreviousYearEnd = new ("18", SpecialDates.PREVIOUS_YEAR_END().FormatDDMMYY(), 
        () => Resources.PreviousYearEnd);

}
