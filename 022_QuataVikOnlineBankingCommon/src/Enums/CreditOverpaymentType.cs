namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// How a credit overpayment is spread over upcoming or last scheduled amounts.
/// </summary>
public enum CreditOverpaymentType : byte
{
    NotSet = 0,
    UpcomingAmounts,
    LastAmounts,
    UpcomingAmountThenLast,
    WithScheduleRedistribution
}
