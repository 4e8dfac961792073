/*
 * Log entry kinds as bytes: NotSet 0, Document 1.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum UserActionLogType : byte
    {
        NotSet,
        Document,
    }
}
