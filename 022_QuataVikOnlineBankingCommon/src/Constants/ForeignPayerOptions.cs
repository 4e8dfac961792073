/*
 * Holds payer option codes for foreign payments: a Default value and a single alternative, F.
 */
namespace QuataVik.OnlineBanking.Common.Constants;

public static class ForeignPayerOptions
{
    public const string Default = "";
    public const string F = "F";
}
