namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Whether a news item is public or private, with NotSet as zero.
/// </summary>
public enum NewsVisibility : byte
{
    NotSet = 0,
    Public = 1,
    Private = 2
}
