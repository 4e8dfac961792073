namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Whether no commission applies, the commission is zero, or it comes from configuration.
/// </summary>
public enum CommissionStatus : byte
{
    NoCommission = 0,
    CommissionIsZero,
    CommissionFetchedFromConfigurations,
}
