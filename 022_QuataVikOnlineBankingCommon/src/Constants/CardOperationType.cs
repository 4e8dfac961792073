/*
 * Holds two-letter codes that mark a card operation as credit or debit.
 */
namespace QuataVik.OnlineBanking.Common.Constants;

public static class CardOperationType
{
    public const string Credit = "CR";
    public const string Debit = "DB";
}
