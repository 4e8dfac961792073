/*
 * Byte-backed session states. NotSet is zero, so default(SessionStatus) and any unassigned field
 * read as NotSet.
 */
namespace QuataVik.OpenBanking.Api.Common
{
    public enum SessionStatus : byte
    {
        NotSet = 0,
        Active = 1,
        LoggedOut = 2,
        Expired = 3,
    }
}
