namespace QuataVik.OpenBanking.Api.Common;
/// <summary>
/// Model for <see cref="SignDocuments(SignDocumentsParams)"/> result.
/// </summary>
public class SignedDocumentsResult
{
    /// <summary>
    /// Count of documents that was not signed because the signatory is not authorized to sign this document
    /// or the document has multiple signatories, and all of them were specified or the document has multiple signatories and above level signatories was required
    /// </summary>
    public int IgnoredDocumentsCount { get; set; } = 0;

    /// <summary>
    /// Reason why the changes were not updated
    /// </summary>
    public string IgnoredDocumentsMessage { get; set; } = string.Empty;
}
