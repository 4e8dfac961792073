/*
 * Token enablement as bytes: NotSet 0, Enabled 1, Disabled 2.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum SecurityProviderTokenStatus : byte
    {
        NotSet = 0,
        Enabled,
        Disabled
    }
}
