namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Credit repayment kind: a scheduled payment or a principal prepayment.
/// </summary>
public enum RepaymentType : byte
{
    NotSet = 0,
    ScheduledPayment,
    PrincipalPrepayment
}
