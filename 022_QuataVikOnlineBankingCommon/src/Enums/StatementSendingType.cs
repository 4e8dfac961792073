/*
 * Statement sending kinds starting at Mail = 1, so byte 0 has no name.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum StatementSendingType : byte
    {
        Mail = 1,
        Email = 2,
        Manually = 3,
    }
}
