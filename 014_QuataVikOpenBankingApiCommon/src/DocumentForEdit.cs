using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Document information model for editing.
/// </summary>
public class DocumentForEdit<TModel> : SignableObjectForEdit<TModel> where TModel : Document
{
    /// <summary>
    /// Indicates whether the document can be canceled or not.
    /// </summary>
    public bool CanBeCanceled { get; set; }

    /// <summary>
    /// Indicates whether the commission is available.
    /// </summary>
    [Obsolete("Use CommissionStatus instead.Remove when mobile min version is 8.13.0.")]
    public bool IsCommissionAvailable { get; set; }

    /// <summary>
    /// Commission status.
    /// </summary>
    public CommissionStatus CommissionStatus { get; set; }
}
