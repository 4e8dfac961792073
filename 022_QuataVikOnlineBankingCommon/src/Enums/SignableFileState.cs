/*
 * Lifecycle states of a signable file, with byte values from 0 for New through 7 for Approved.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum SignableFileState : byte
    {
        New,
        SentToClient,
        SentToOperator,
        Uploaded,
        RejectedByOperator,
        RejectedByClient,
        Expired,
        Approved
    }
}
