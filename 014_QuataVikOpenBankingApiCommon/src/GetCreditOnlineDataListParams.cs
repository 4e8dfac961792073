using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Parameter model for the method ApiServices.GetCreditOnlineDataList.
/// </summary>
public class GetCreditOnlineDataListParams
{
    /// <summary>
    /// Credit IDs.
    /// </summary>
    public required List<int> Ids { get; set; }
    /// <summary>
    /// Minimum access level for requested credits.
    /// </summary>
    public CreditAccessLevels DesiredAccess { get; set; }
    /// <summary>
    /// If true then will retrieve only active credits.
    /// </summary>
    public bool OnlyActive { get; set; }
    /// <summary>
    /// If true then the summary is included.
    /// </summary>
    public bool IncludeSummary { get; set; }
    /// <summary>
    /// Relation types to be retrieved. Default includes <see cref="CreditRelationType.Owner"/> and <see cref="CreditRelationType.Guarantor"/>.
    /// </summary>
    public List<CreditRelationType> RelationTypes { get; set; } = new()
    {
        CreditRelationType.Owner,
        CreditRelationType.Guarantor
    };
}
