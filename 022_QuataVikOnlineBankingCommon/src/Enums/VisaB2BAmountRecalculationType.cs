/*
 * Which side's amount to recalculate: NotSet 0, payer 1, receiving 2.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum VisaB2BAmountRecalculationType : byte
    {
        NotSet,
        RecalculatePayerAmount,
        RecalculateReceivingAmount,
    }
}
