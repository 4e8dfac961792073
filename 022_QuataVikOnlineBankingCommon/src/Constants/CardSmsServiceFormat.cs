/*
 * Holds single-letter codes for card SMS formats. Each combines a language or script with either a
 * remainder choice or the 3-D Secure variant. The letters follow no order tied to their meaning,
 * so map them only by name.
 */
namespace QuataVik.OnlineBanking.Common.Constants;

public static class CardSmsServiceFormat
{
    public const string ArmenianLatinizedWithoutRemainder = "A";
    public const string EnglishWithRemainder = "B";
    public const string ArmenianWithoutRemainder = "C";
    public const string ArmenianWithRemainder = "D";
    public const string EnglishWithoutRemainder = "E";
    public const string Armenian3DSecure = "F";
    public const string ArmenianLatinized3DSecure = "H";
    public const string ArmenianLatinizedWithRemainder = "M";
    public const string English3DSecure = "W";
}
