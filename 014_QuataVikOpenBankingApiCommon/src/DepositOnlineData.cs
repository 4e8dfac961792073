namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Details model for deposits. Used in <see cref="ApiServices.GetDepositOnlineDataList(GetDepositOnlineDataListParams)"/>.
/// </summary>
public class DepositOnlineData: BaseContractOnlineData
{
    /// <summary>
    /// Settlement account IBAN.
    /// </summary>
    public required string DepositReceiveAccount { get; set; }
    /// <summary>
    /// Percentage amount receive account IBAN (for loan deposits).
    /// </summary>
    public required string PercentAmountReceiveAccount { get; set; }
    /// <summary>
    /// When is withdrawable is true, this denotes the maximum % that user can withdraw.
    /// </summary>
    public decimal MaxWithdrawablePercent { get; set; }
    /// <summary>
    /// Sign whether the deposit can be withdrawable.
    /// </summary>
    public bool IsWithdrawable { get; set; }
    /// <summary>
    /// Sign whether the deposit is terminatable.
    /// </summary>
    public bool IsTerminatable { get; set; }
}
