namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Gender with explicit values and NotSet as zero.
/// </summary>
public enum Gender : byte
{
    NotSet = 0,
    Male = 1,
    Female = 2
}
