/*
 * Token assignment states as bytes: NotSet 0, NotAssigned 1, Used 2.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum SecurityProviderTokenState : byte
    {
        NotSet = 0,
        NotAssigned,
        Used
    }
}
