namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Rate divisor periods whose values are day counts, from 1 to 367.
/// </summary>
public enum RateDivisor
{
    Daily = 1,
    Weekly = 7,
    Monthly28 = 28,
    Monthly29 = 29,
    Monthly30 = 30,
    Monthly31 = 31,
    Yearly360 = 360,
    Yearly365 = 365,
    Yearly366 = 366,
    Yearly367 = 367,
}
