namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary> Working time period </summary>
public enum WorkingTimePeriod : byte
{
    /// <summary>
    /// Always is zero, so an unset period is treated as Always.
    /// </summary>
    Always = 0,
    WorkingHours,
    NonWorkingHours,
    WorkingDays,
    NonWorkingDays,
}
