namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Merchant's parameters
/// </summary>
public class MerchantParams
{
    /// <summary>
    /// Merchant account number
    /// </summary>
    public string AccountNumber { get; set; } = string.Empty;
}
