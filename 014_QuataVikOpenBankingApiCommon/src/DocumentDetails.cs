using QuataVik.OnlineBanking.Common.Enums;
namespace QuataVik.OpenBanking.Api.Common;
/// <summary>
/// Detail view for any document, with TModel limited to Document or a subclass, such as payments
/// and applications. Each concrete view, like CommunalPaymentDetails or
/// CancelRequestApplicationDetails, fixes TModel and adds its own display fields. This class adds
/// the type names, the detailed state and sub-state texts, and the cancellation fields. The
/// detailed state is a plain string rather than DocumentState, so callers should compare its text
/// values, and states not listed below can still appear.
/// </summary>
public class DocumentDetails<TModel> : SignableObjectDetails<TModel> where TModel : Document
{
    /// <summary>
    /// Document type name.
    /// </summary>
    public string Type { get; set; } = string.Empty;

    /// <summary>
    /// Document type name (internal code).
    /// </summary>
    public string DisplayType { get; set; } = string.Empty;

    /// <summary>
    /// Document detailed state expressed by combination of multiple states:<br />
    /// ProductiveSigned: when last productive signature status is accomplished<br />
    /// ProductiveSigningInProcess: between first productive signature and last productive signature in multi-signer process<br />
    /// Signed:  <br />
    /// DeclinedInRelease:  <br />
    /// ProductiveDeclined:  <br />
    /// Ready to sign:  <br />
    /// RequestSigning: when client signature is required <br />
    /// SigningInProcess: between first and last document signature in multi-signer process <br />
    /// Deleting:  <br />
    /// Deleted:  <br />
    /// Approved:  <br />
    /// Prepared: issued for approval<br />
    /// Executed: actual payment<br />
    /// ExecutedWithError: when actual payment with errors<br />
    /// RejectedByRelease: when OpenBank.Release specific state denoting error<br />
    /// RejectedForCancel: when not successful approval for delete<br />
    /// ClientRejectedForCancel: document wants to be deleted but rejected from client<br />
    /// Rejected: when not successful approval<br />
    /// RejectedForImportFile: <br />
    /// Saved: draft created for signing<br />
    /// PreExecuted: pre execution stage of payment with files. (Not implemented)<br />
    /// RejectedByClient: log only return client to enter the document with changes
    /// </summary>
    public string DisplayStateDetailed { get; set; } = string.Empty;

    /// <summary>
    /// Path for detail display. Different levels of details can be displayed according to content: error, preparation details, destination details, present type or version
    /// </summary>
    public string DisplaySubState { get; set; } = string.Empty;

    /// <summary>
    /// Cancel request processing status
    /// </summary>
    public CancelRequestState CancelRequestState { get; set; }

    /// <summary>
    /// Indicates whether the document can be canceled or not.
    /// </summary>
    public bool CanBeCanceled { get; set; }
}
