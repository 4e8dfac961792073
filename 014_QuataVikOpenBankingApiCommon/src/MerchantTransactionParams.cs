using System;
using System.Collections.Generic;

namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Merchant's parameters
/// </summary>
public class MerchantTransactionParams
{
    /// <summary>
    /// Start date of the period
    /// </summary>
    public DateTime StartDate { get; set; }

    /// <summary>
    /// End date of the period
    /// </summary>
    public DateTime EndDate { get; set; }

    /// <summary>
    /// List of merchant ids
    /// </summary>
    public List<string>? MerchantIds { get; set; }

    /// <summary>
    /// Number of the merchant's accoutn
    /// </summary>
    public string? AccountNumber { get; set; }

    /// <summary>
    /// List of term
    /// </summary>
    public List<string>? TerminalIds { get; set; }
}
