using QuataVik.OnlineBanking.Common.Enums;
using System.ComponentModel;

namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Parameter model for the method ApiServices.SignDocuments.
/// </summary>
public class SignDocumentsParams
{
    /// <summary>
    /// Payment IDs.
    /// </summary>
    public List<Guid> Ids { get; set; } = [];

    /// <summary>
    /// Payment signature or token serial, based on <see cref="SecurityProvider"/>.
    /// </summary>
    [DefaultValue("")]
    public string Signature { get; set; } = string.Empty;

    /// <summary>
    /// Security provider challenge-response code.
    /// </summary>
    [DefaultValue("")]
    public string? SecurityProviderChallenge { get; set; }

    /// <summary>
    /// Model for <see cref="ApiServices.GetDocumentSignatureOptions"/>.
    /// </summary>
    public UserSignatureMode UserSignatureMode { get; set; }
}
