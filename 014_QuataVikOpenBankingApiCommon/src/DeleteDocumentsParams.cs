namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Parameter model for the method ApiServices.DeleteDocuments.
/// </summary>
public class DeleteDocumentsParams
{
    /// <summary>
    /// Payment IDs.
    /// </summary>
    public List<Guid> Ids { get; set; } = [];
}
