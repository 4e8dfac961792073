namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Kind of exchange rate used in dealing, with NonCash as the zero default.
/// </summary>
public enum DealingRateType : byte
{
    NonCash = 0,
    Cash = 1,
    CrossRate = 2,
    Conversion = 3
}
