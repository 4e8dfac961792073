/*
 * Holds single-letter codes for credit payment kinds and a comma-joined list of all four.
 */
namespace QuataVik.OnlineBanking.Common.Constants;

public static class AdvancedCreditPaymentType
{
    public const string Penalty = "F";
    public const string Principal = "L";
    public const string Interest = "P";
    public const string Combined = "M";

    /// <summary>
    /// Evaluates to F,L,P,M with no spaces, in the order the parts are concatenated.
    /// </summary>
    public const string AllTypes = Penalty + "," + Principal + "," + Interest + "," + Combined;
}
