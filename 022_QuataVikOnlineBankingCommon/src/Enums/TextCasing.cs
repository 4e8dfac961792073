/*
 * Casing choice as a byte; Normal is 0 and so the default.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum TextCasing : byte
    {
        Normal = 0,
        Upper,
        Lower
    }
}
