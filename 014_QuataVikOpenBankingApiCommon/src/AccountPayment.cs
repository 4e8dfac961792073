using QuataVik.OnlineBanking.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Abstract base for payments with a payer account.
/// </summary>
public class AccountPayment : Payment
{
    /// <summary>
    /// IBAN of the account to be debited.
    /// </summary>
    public string PayerAccount { get; set; } = string.Empty;
}
