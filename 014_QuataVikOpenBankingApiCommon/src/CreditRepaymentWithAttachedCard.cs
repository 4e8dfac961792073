namespace QuataVik.OpenBanking.Api.Common;
/// <summary>
/// Record credit repayment from attached card into bound credit
/// </summary>
public class CreditRepaymentWithAttachedCard : Payment
{
}
