/*
 * Transaction filter; All is 0 and the default, then debits 1 and credits 2.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum TransactionFilterOption : byte
    {
        All = 0,
        OnlyDebits = 1,
        OnlyCredits = 2
    }
}
