/*
 * Lifecycle states of an app authentication. NotSet is the default value 0.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum AppAuthenticationState : byte
    {
        NotSet = 0,
        Active = 1,
        Deactive = 2,
        Deleted = 3
    }
}
