/*
 * Holds charge-bearer options for foreign payments, each value equal to its member name.
 */
namespace QuataVik.OnlineBanking.Common.Constants;

public static class ForeignChargeTypes
{
    public const string BEN = nameof(BEN);
    public const string OUR = nameof(OUR);
    public const string SHA = nameof(SHA);
    public const string OURG = nameof(OURG);
}
