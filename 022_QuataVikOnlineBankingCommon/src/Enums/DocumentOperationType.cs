namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Kinds of operation recorded against a document, each with an explicit byte value.
/// </summary>
public enum DocumentOperationType : byte
{
    NotSet = 0,
    Created = 1,
    Edited = 2,
    Signed = 3,
    FirstSign = 4,
    SecondSign = 5,
    Sent = 6,
    Confirmed = 7,
    Refused = 8,
    Canceled = 9,
    SendToEdit = 10,
    /// <summary>
    /// ThirdSign is 11, placed after SendToEdit, so numeric order does not follow signing order.
    /// </summary>
    ThirdSign = 11,
    PartiallySigned = 12,
    ConfirmedCommissionChange = 13,
    SignatureQueued = 14,
    SignatureFailed = 15,
    SignatureIgnored = 16,
}
