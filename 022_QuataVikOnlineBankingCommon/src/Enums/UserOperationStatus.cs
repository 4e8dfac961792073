/*
 * Operation statuses with byte values from NotSet 0 through Inactive 8, numbered implicitly in the
 * order listed.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum UserOperationStatus : byte
    {
        NotSet = 0,
        Active,
        InProgress,
        Sent,
        Reactivated,
        Confirmed,
        Rejected,
        Failed,
        Inactive
    }
}
