namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Operations logged on a rate suggestion, from creation through acceptance and signing to refusal
/// or expiry.
/// </summary>
public enum RateSuggestionOperationType : byte
{
    NotSet = 0,
    Created,
    Assigned,
    Suggested,
    AcceptedByClient,
    Signed,
    ConfirmedByBank,
    RefusedByClient,
    RefusedByOperator,
    RefusedByBank,
    Expired,
}
