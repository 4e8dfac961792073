/*
 * Direction of a transaction; Credit is 0, so an unset value reads as Credit.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum TransactionDirection : byte
    {
        Credit = 0,
        Debit = 1,
    }
}
