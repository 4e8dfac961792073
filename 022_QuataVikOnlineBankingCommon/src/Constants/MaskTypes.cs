/*
 * Holds mask choices, where NoMask is null and therefore distinct from both Empty and the
 * three-asterisk Symbols.
 */
namespace QuataVik.OnlineBanking.Common.Constants;

public static class MaskTypes
{
    public const string NoMask = null;
    public const string Empty = "";
    public const string Symbols = "***";
}
