namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Result of a deposit replenishment check, stored as short, with Allowed as zero.
/// </summary>
public enum DepositReplenishmentStatus: short
{
    Allowed = 0,
    NotAllowed = 1,
    AllowedUntilDate = 2,

    MinimumRequiredAmount = 3,
    MaximumExceededAmount = 4,

    LimitExceeded = 5
}
