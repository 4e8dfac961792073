using QuataVik.OnlineBanking.Common.Enums;
using System.ComponentModel;

namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Optional parameter model for the method ApiServices.GetCreditOnlineDataList.
/// </summary>
public class GetCreditsParams
{
    /// <summary>
    /// Access level for retrieved credits.
    /// </summary>
    [DefaultValue(CreditAccessLevels.View)]
    public CreditAccessLevels DesiredAccess { get; set; } = CreditAccessLevels.View;
    /// <summary>
    /// Credit types to be retrieved. Default is all credit types.
    /// </summary>
    public List<CreditType> CreditTypes { get; set; } = new()
    {
        CreditType.Loan,
        CreditType.Leasing,
        CreditType.Accreditive,
        CreditType.Letter,
        CreditType.Overdraft
    };
    /// <summary>
    /// Relation types to be retrieved. Default includes <see cref="CreditRelationType.Owner"/> and <see cref="CreditRelationType.Guarantor"/>.
    /// </summary>
    public List<CreditRelationType> RelationTypes { get; set; } = new()
    {
        CreditRelationType.Owner,
        CreditRelationType.Guarantor
    };
    /// <summary>
    /// If true then will retrieve only active credits.
    /// </summary>
    public bool OnlyActive { get; set; } = true;
}
