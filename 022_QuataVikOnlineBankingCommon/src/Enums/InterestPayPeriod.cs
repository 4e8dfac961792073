namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Interest payment frequency; NotSet is -1, so zero is not a named value.
/// </summary>
public enum InterestPayPeriod
{
    NotSet = -1,
    Monthly = 1,
    Quarterly = 2,
    HalfYearly = 3,
    Yearly = 4,
    StartOfTerm = 5,
    EndOfTerm = 6,
    Other = 9
}
