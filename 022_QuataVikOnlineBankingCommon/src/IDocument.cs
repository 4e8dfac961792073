using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.OnlineBanking.Common;

/// <summary>
/// Document interface
/// </summary>
public interface IDocument
{
    /// <summary>
    /// Gets or sets the client id.
    /// </summary>
    /// <value>The client id.</value>
    int? ClientId { get; set; }

    /// <summary>
    /// Gets or sets the type.
    /// </summary>
    /// <value>The type.</value>
    string Type { get; set; }

    /// <summary>
    /// Gets or sets the state.
    /// </summary>
    /// <value>The state.</value>
    DocumentState State { get; set; }

    /// <summary>
    /// Gets the signed by client id.
    /// </summary>
    /// <value>The signed by client id.</value>
    int? PartnerClientId { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the client signature is required
    /// </summary>
    bool IsClientSignatureRequired { get; set; }

    /// <summary>
    /// Gets a value indicating whether [signed by partner].
    /// </summary>
    /// <value><c>true</c> if [signed by partner]; otherwise, <c>false</c>.</value>
    bool IsSignedByPartner { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [signable in group].
    /// </summary>
    /// <value><c>true</c> if [signable in group]; otherwise, <c>false</c>.</value>
    bool IsSignableInGroup { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [editable by partner].
    /// </summary>
    /// <value><c>true</c> if [editable by partner]; otherwise, <c>false</c>.</value>
    bool IsEditableByPartner { get; set; }
}
