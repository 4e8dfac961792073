namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Transitions that a credit-opening application goes through, each with an explicit byte value.
/// </summary>
public enum OpenCreditTransitionType : byte
{
    NotSet = 0,
    InProcessBank = 1,
    SetConditions = 2,
    ActualPercentCheck = 3,
    Sign = 4,
    Refused = 5,
    Confirmed = 6,
    SetSubjectiveScore = 7,
}
