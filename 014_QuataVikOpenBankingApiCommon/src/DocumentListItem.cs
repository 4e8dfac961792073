using QuataVik.OnlineBanking.Common.Enums;
using Newtonsoft.Json;

namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Represents an extended version of document ListItem for UI purposes.
/// </summary>
public class DocumentListItem
{
    /// <summary>
    /// Main identifier of document.
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// Identifier of creator user.
    /// </summary>
    public int? CreatorUserId { get; set; }

    /// <summary>
    /// Document type name.
    /// </summary>
    public string Type { get; set; } = string.Empty;

    /// <summary>
    /// Document type code.
    /// </summary>
    public string DisplayType { get; set; } = string.Empty;

    /// <summary>
    /// State: "Signed" - signed payment, "Ready" - ready to sign payments, "Deleted" - deleted payment, "Approved" - approved document to be executed, "Prepared" - prepared document for approval, "Executing" - document awaiting payment, "Executed" - paid document, "ExecutedWithError" - paid with incomplete data document, "Approving" - document that can be approved after signing, "Rejected" - document written with an error that the client cannot change, "Rejecting" - document awaiting rejection, "Saved" - draft document created for signing, "RejectedByClient" - document saved after an error by client, "Lost" - payment should be closed
    /// </summary>
    public DocumentState State { get; set; }

    /// <summary>
    /// Indicates detail status of the document:<br />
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
    /// Document state (internal code).
    /// </summary>
    public string DisplayState { get; set; } = string.Empty;

    /// <summary>
    /// Document state, expressed by detailed field content in letter transfers, inward information exchange, receiving files.
    /// </summary>
    public string DisplaySubState { get; set; } = string.Empty;

    /// <summary>
    /// Document/payment number.
    /// </summary>
    public string Number { get; set; } = string.Empty;

    /// <summary>
    /// Value date.
    /// </summary>
    [JsonConverter(typeof(DateConverter))]
    public DateTime Date { get; set; }

    /// <summary>
    /// Amount.
    /// </summary>
    public decimal? Amount { get; set; }

    /// <summary>
    /// ISO currency code.
    /// </summary>
    public string? Currency { get; set; }

    /// <summary>
    /// Category.
    /// </summary>
    public string Category { get; set; } = string.Empty;

    /// <summary>
    /// File name.
    /// </summary>
    public string FileName { get; set; } = string.Empty;

    /// <summary>
    /// Payment description and comments.
    /// </summary>
    public string? Details { get; set; }

    /// <summary>
    /// Comments entered with incomplete paymen.
    /// </summary>
    public string Comments { get; set; } = string.Empty;

    /// <summary>
    /// Text of IBAN or other account containing comments.
    /// </summary>
    public string PayerAccountOrCard { get; set; } = string.Empty;

    /// <summary>
    /// Text of receiver ID (TIN, receiver code) or account number, IBAN information.
    /// </summary>
    public string? Receiver { get; set; }

    /// <summary>
    /// Receiver ID.
    /// </summary>
    public string ReceiverId { get; set; } = string.Empty;

    /// <summary>
    /// Utility payment code paid to the utility company or TIN.
    /// </summary>
    public string? UtilityCode { get; set; }

    /// <summary>
    /// Utility type.
    /// </summary>
    public UtilityType UtilityType { get; set; }

    /// <summary>
    /// State of first signatures for batch payments.
    /// </summary>
    public bool AreFirstSignaturesCompleted { get; set; }

    /// <summary>
    /// State of second signatures for batch payments.
    /// </summary>
    public bool AreSecondSignaturesCompleted { get; set; }

    /// <summary>
    /// State of third signatures for batch payments.
    /// </summary>
    public bool AreThirdSignaturesCompleted { get; set; }

    /// <summary>
    /// Whether the version has recording conflicts when editing a document.
    /// </summary>
    public byte[] Version { get; set; } = [];

    /// <summary>
    /// Payment import status.
    /// </summary>
    public bool IsImported { get; set; }

    /// <summary>
    /// Indicates whether the document can be signed or not.
    /// </summary>
    public bool CanBeSigned { get; set; }

    /// <summary>
    /// Indicates whether the document can be deleted or not.
    /// </summary>
    public bool CanBeDeleted { get; set; }

    /// <summary>
    /// Customer signature is mandatory for this document. <br />
    /// </summary>
    public bool IsClientSignatureRequired { get; set; }

    /// <summary>
    /// The document is partially signed up to this point since the last productive signature has not been performed yet.
    /// </summary>
    public bool IsSignedByPartner { get; set; }

    /// <summary>
    /// Cancel request processing state.
    /// </summary>
    public CancelRequestState CancelRequestState { get; set; }

    /// <summary>
    /// Indicates whether the document can be canceled or not.
    /// </summary>
    public bool CanBeCanceled { get; set; }

    /// <summary>
    /// Document creator first name.
    /// </summary>
    public string? CreatorFirstName { get; set; }

    /// <summary>
    /// Document creator last name.
    /// </summary>
    public string? CreatorLastName { get; set; }
}
