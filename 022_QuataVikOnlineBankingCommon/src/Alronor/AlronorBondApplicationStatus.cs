namespace QuataVik.OnlineBanking.Common.Alronor;

/// <summary>
/// Статусы для заявки облигации Alronor
/// DB value - [EVC_BND_APP_STAT_TO_STR][dbo].[EVC_BondApplicationStatus]
/// </summary>
public enum AlronorBondApplicationStatus : byte
{
    /// <summary>
    /// Новый.
    /// DB value - '0'
    /// </summary>
    New = 0,

    /// <summary>
    /// Codes 0 to 3 match the stored status values, so keep them explicit and unchanged.
    /// </summary>
    Pending = 1,

    Approved = 2,

    Rejected = 3,
}
