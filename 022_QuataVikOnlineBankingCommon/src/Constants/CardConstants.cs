/*
 * Holds fixed card values: the active status code, plus the current and the older default receiver
 * names for card transfers.
 */
namespace QuataVik.OnlineBanking.Common.Constants;

public static class CardConstants
{
    public const string ActiveCardStatus = "CHST0";
    public const string CardTransferDefaultReceiverName = "Card Holder";
    public const string CardTransferDefaultReceiverNameOld = "Firstname Lastname";
}
