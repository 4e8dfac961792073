/*
 * Chooses whether card SMS messages include the remaining balance or leave it out.
 */
namespace QuataVik.OnlineBanking.Common.Enums;

public enum CardSmsFormat : byte
{
    NotSet = 0,
    WithoutRemainder,
    WithRemainder,
}
