namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// How clients are selected: by codes, by criteria, or by user ids.
/// </summary>
public enum ClientsMatchOption : byte
{
    NotSet = 0,
    MatchByCodes,
    MatchByCriteria,
    MatchByUserIds,
}
