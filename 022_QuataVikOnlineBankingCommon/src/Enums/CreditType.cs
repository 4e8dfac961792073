namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Credit product kinds, implicitly numbered 1 to 9 after NotSet.
/// </summary>
public enum CreditType : byte
{
    NotSet = 0,
    Standard,
    Line,
    Overdraft,
    Leasing,
    Factoring,
    Letter,
    Guarantee,
    Loan,
    Accreditive
}
