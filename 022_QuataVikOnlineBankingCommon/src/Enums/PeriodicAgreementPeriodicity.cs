namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Frequency of a periodic agreement, daily or monthly.
/// </summary>
public enum PeriodicAgreementPeriodicity : byte
{
    NotSet = 0,
    Daily = 1,
    Monthly = 2
}
