/*
 * Card lifecycle states, including two activation states that differ only in whether a PIN is
 * required.
 */
namespace QuataVik.OnlineBanking.Common.Enums;

public enum CardStatus : byte
{
    NotSet = 0,
    Active = 1,
    BlockedByUser = 2,
    BlockedByBank = 3,
    Expired = 4,
    MustBeActivatedWithPin = 5,
    MustBeActivatedWithoutPin = 6,
}
