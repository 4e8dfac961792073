namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Top-level payment group: payment, transfer, or credit repayment.
/// </summary>
public enum PaymentGroup : byte
{
    NotSet = 0,
    Payment,
    Transfer,
    CreditRepayment
}
