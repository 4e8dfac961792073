/*
 * Chooses whether card transaction notices arrive by push, by SMS, or not at all.
 */
namespace QuataVik.OnlineBanking.Common.Enums;

public enum CardReceiveTransactionInfoOption : byte
{
    NotToReceive = 0,
    ViaPush,
    ViaSms,
}
