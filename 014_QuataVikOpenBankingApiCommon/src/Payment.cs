using QuataVik.OnlineBanking.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Abstract base for all payments.
/// </summary>
public class Payment : Document
{
    /// <summary>
    /// Transfer amount in payment currency.
    /// </summary>
    public decimal Amount { get; set; }

    /// <summary>
    /// Payment receiver.<br/>
    /// </summary>
    public string Receiver { get; set; } = string.Empty;

    /// <summary>
    /// ISO currency code.
    /// </summary>
    public string Currency { get; set; } = string.Empty;
}
