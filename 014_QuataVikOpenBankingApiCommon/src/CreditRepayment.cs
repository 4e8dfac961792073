using QuataVik.OnlineBanking.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Credit repayment. Sends a transfer to the credit receive account.
/// </summary>
public class CreditRepayment : Payment
{
}
