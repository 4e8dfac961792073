/*
 * Usage states of a security provider, with implicit byte values 0 to 3.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum SecurityProviderUsageState : byte
    {
        NotSet,
        Activated,
        Current,
        Attached
    }
}
