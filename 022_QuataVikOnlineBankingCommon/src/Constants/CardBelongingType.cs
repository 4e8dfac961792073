/*
 * Holds single-character codes for where a card belongs or is processed. They are char values, not
 * strings.
 */
namespace QuataVik.OnlineBanking.Common.Constants;

public static class CardBelongingType
{
    public const char OuterCard = 'O';
    public const char InnerProcessing = 'I';
    public const char HostedProcessing = 'H';
    public const char BankCard = 'B';
}
