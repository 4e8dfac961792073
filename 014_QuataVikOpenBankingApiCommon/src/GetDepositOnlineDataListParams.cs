using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Parameter model for the method ApiServices.GetDepositOnlineDataList.
/// </summary>
public class GetDepositOnlineDataListParams
{
    /// <summary>
    /// Deposit IDs.
    /// </summary>
    public required List<int> Ids { get; set; }
    /// <summary>
    /// Minimum access level for requested deposits.
    /// </summary>
    public DepositAccessLevels DesiredAccess { get; set; }
    /// <summary>
    /// If true then will retrieve only active deposits.
    /// </summary>
    public bool OnlyActive { get; set; }
    /// <summary>
    /// If true then the summary is included.
    /// </summary>
    public bool IncludeSummary { get; set; }
}
