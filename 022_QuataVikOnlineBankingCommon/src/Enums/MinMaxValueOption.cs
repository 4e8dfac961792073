namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Whether a minimum or maximum bound includes its own value.
/// </summary>
public enum MinMaxValueOption : byte
{
    Inclusive = 1,
    Exclusive
}
