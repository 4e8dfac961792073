namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Payment to the budget system.
/// </summary>
public class BudgetaryPayment : BaseBudgetaryPayment
{
}
