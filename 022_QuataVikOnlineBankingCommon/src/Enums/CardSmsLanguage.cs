/*
 * Language for card SMS texts, with NotSet as the zero default.
 */
namespace QuataVik.OnlineBanking.Common.Enums;

public enum CardSmsLanguage : byte
{
    NotSet = 0,
    Armenian,
    ArmenianLatinized,
    English
}
