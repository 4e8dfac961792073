/*
 * Byte enum that tells debit (1) from credit (2). No member has the value 0, which is the default.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum AccountBalanceType : byte
    {
        Debit = 1,
        Credit = 2
    }
}
