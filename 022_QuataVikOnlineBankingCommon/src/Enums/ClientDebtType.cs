namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Client debt kinds; CompulsoryEnforcement is the only member besides NotSet.
/// </summary>
public enum ClientDebtType : byte
{
    NotSet = 0,
    CompulsoryEnforcement
}
