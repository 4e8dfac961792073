namespace QuataVik.OnlineBanking.Common.Constants;

/// <summary>
/// Values equal member names through nameof. ClientPermission refers to AlrabexEkengSign in its
/// attribute.
/// </summary>
public static class Module
{
    public const string RateSuggestions = nameof(RateSuggestions);
    public const string AlronorCashOut = nameof(AlronorCashOut);
    public const string FentevexLoan = nameof(FentevexLoan);
    public const string AlrabexEkengSign = nameof(AlrabexEkengSign);
}
