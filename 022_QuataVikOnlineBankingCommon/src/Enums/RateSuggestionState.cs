namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// States of a rate suggestion, numbered implicitly from 1 after NotSet.
/// </summary>
public enum RateSuggestionState : byte
{
    NotSet = 0,
    New,
    Assigned,
    Started,
    AcceptedByClient,
    Signed,
    ConfirmedByBank,
    RefusedByClient,
    RefusedByOperator,
    RefusedByBank,
    Expired,
}
