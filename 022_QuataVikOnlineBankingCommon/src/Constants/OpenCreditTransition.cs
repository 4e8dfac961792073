/*
 * Holds transition codes for open credits, each a two-digit prefix, an underscore and a four-digit
 * step, as in 41_0004 for Sign.
 */
namespace QuataVik.OnlineBanking.Common.Constants;

public static class OpenCreditTransition
{
    public const string SetConditions = "41_0002";
    public const string ActualPercentCheck = "41_0003";
    public const string Sign = "41_0004";
    public const string SubjectiveScore = "51_0000";
}
