using System.ComponentModel;
namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Parameter model for the method ApiServices.GetDocumentHistory.
/// </summary>
public class GetDocumentHistoryParams
{
    /// <summary>
    /// Document ID.
    /// </summary>
    [DefaultValue("")]
    public Guid Id { get; set; }
}
