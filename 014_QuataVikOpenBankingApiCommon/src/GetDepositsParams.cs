using QuataVik.OnlineBanking.Common.Enums;
using System.ComponentModel;

namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Optional parameter model for the method ApiServices.GetDepositOnlineDataList.
/// </summary>
public class GetDepositsParams
{
    /// <summary>
    /// Access level for retrieved deposits.
    /// </summary>
    [DefaultValue(DepositAccessLevels.View)]
    public DepositAccessLevels DesiredAccess { get; set; } = DepositAccessLevels.View;
    /// <summary>
    /// If true then will retrieve only active deposits.
    /// </summary>
    public bool OnlyActive { get; set; } = true;
}
