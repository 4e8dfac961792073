namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Coarser groupings of rate suggestion states, with NotSet as zero.
/// </summary>
public enum RateSuggestionStateGroup : byte
{
    NotSet = 0,
    AssignedToAnotherOperator,
    New,
    Assigned,
    InProcess,
    WaitingToBeSigned,
    Completed,
}
