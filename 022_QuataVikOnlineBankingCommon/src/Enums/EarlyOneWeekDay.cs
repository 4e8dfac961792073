namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Weekdays numbered like System.DayOfWeek, from Sunday 0 to Saturday 6.
/// </summary>
public enum EarlyOneWeekDay : byte
{
    Sunday = 0,
    Monday = 1,
    Tuesday = 2,
    Wednesday = 3,
    Thursday = 4,
    Friday = 5,
    Saturday = 6,
}
