/*
 * Holds two-digit string codes, 20 to 22, for who created a credit.
 */
namespace QuataVik.OnlineBanking.Common.Constants;

public static class CreditCreatorType
{
    public const string Client = "20";
    public const string Agent = "21";
    public const string Partner = "22";
}
