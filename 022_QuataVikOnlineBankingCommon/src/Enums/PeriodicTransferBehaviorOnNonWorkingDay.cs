namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// What a periodic transfer does when its date is not a working day.
/// </summary>
public enum PeriodicTransferBehaviorOnNonWorkingDay : byte
{
    Perform = 0,
    PerformPreviousWorkingDay = 1,
    PerformNextWorkingDay = 2,
    NotPerform = 3
}
