/*
 * Represents the twelve months as a string-valued smart enum whose values are the two-digit codes
 * "01" through "12" in calendar order. Each member has a caption delegate that reads the month
 * name from Resources on every call. Because the codes are zero-padded text, a month number must
 * be formatted with two digits to match: 3 formatted with "00" gives "03", the value of March,
 * while plain "3" equals no member's value. The padding also keeps ordinal string order in step
 * with calendar order: "02" sorts before "10", which "2" would not.
 */
namespace QuataVik.SME.Common.SmartEnums;

/// <summary>
/// Ամիսները
/// </summary>
[SmartEnumProviderSupport(1, "Months")]
public class MonthsSE : ASSmartEnum<MonthsSE, string>
{
    /// <summary>
    /// Adds nothing beyond the base; because it is public, code elsewhere can still construct
    /// further months with any value.
    /// </summary>
    public MonthsSE(string name, string value, Func<string> captionDelegate) : base(name, value, captionDelegate)
    {
    }


    /// <summary>
    /// Հունվար
    /// </summary>
    public static readonly MonthsSE January = new MonthsSE(nameof(January), value: "01",
        captionDelegate: () => Resources.January);

    /// <summary>
    /// Փետրվար
    /// </summary>
    public static readonly MonthsSE February = new MonthsSE(nameof(February), value: "02",
        captionDelegate: () => Resources.February);

    /// <summary>
    /// Մարտ
    /// </summary>
    public static readonly MonthsSE March = new MonthsSE(nameof(March), value: "03",
        captionDelegate: () => Resources.March);

    /// <summary>
    /// Ապրիլ
    /// </summary>
    public static readonly MonthsSE April = new MonthsSE(nameof(April), value: "04",
        captionDelegate: () => Resources.April);

    /// <summary>
    /// Մայիս
    /// </summary>
    public static readonly MonthsSE May = new MonthsSE(nameof(May), value: "05", captionDelegate: () => Resources.May);

    /// <summary>
    /// Հունիս
    /// </summary>
    public static readonly MonthsSE June = new MonthsSE(nameof(June), value: "06", captionDelegate: () => Resources.June);

    /// <summary>
    /// Հուլիս
    /// </summary>
    public static readonly MonthsSE July = new MonthsSE(nameof(July), value: "07", captionDelegate: () => Resources.July);

    /// <summary>
    /// Օգոստոս
    /// </summary>
    public static readonly MonthsSE August = new MonthsSE(nameof(August), value: "08",
        captionDelegate: () => Resources.August);

    /// <summary>
    /// Սեպտեմբեր
    /// </summary>
    public static readonly MonthsSE September = new MonthsSE(nameof(September), value: "09",
        captionDelegate: () => Resources.September);

    /// <summary>
    /// Հոկտեմբեր
    /// </summary>
    public static readonly MonthsSE October = new MonthsSE(nameof(October), value: "10",
        captionDelegate: () => Resources.October);

    /// <summary>
    /// Նոյեմբեր
    /// </summary>
    public static readonly MonthsSE November = new MonthsSE(nameof(November), value: "11",
        captionDelegate: () => Resources.November);

    /// <summary>
    /// Դեկտեմբեր
    /// </summary>
    public static readonly MonthsSE December = new MonthsSE(nameof(December), value: "12",
        captionDelegate: () => Resources.December);
}
