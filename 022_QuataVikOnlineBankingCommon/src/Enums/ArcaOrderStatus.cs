/*
 * Payment states of an order. The values skip 3 and go 0, 1, 2, 4, and the enum is not marked as
 * flags.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum ArcaOrderStatus : byte
    {
        NotPaid = 0,
        OnHold = 1,
        Paid = 2,
        Reversed = 4
    }
}
