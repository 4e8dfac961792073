/*
 * Refresh options for a security provider: NotSet 0, WithOtp 1, WithBiometric 2.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum SecurityProviderRefreshOption : byte
    {
        NotSet,
        WithOtp,
        WithBiometric,
    }
}
