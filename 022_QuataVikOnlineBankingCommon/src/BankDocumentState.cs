/*
 * Short constants for document state codes; taken together, the members use every code from 1 to
 * 20 exactly once, plus 101 and 102.
 */
namespace QuataVik.OnlineBanking.Common;

/// <summary>
/// Document state codes, defined in bank's database for commonly used document states
/// </summary>
public static class BankDocumentState
{
    public const short Editable = 1;
    public const short Signed1 = 2;
    public const short Signed2 = 3;
    public const short ReadyToBeSent = 4;
    public const short Sent = 5;
    public const short Sign1NotVerified = 6;
    public const short Sign2NotVerified = 7;
    public const short SignsVerified = 8;
    public const short Confirmed = 9;
    public const short Refused = 10;
    public const short KeysProcessed = 14;
    public const short Processing = 15;
    public const short LetterProcessed = 16;
    public const short Canceled = 17;
    public const short InitialProcess = 18;
    public const short ProcessedWithError = 19;
    public const short NotAutoProcessed = 20;

    // ReSharper disable CommentTypo
    public const short BankEditable = 101;
    /// <summary>
    /// 101 and 102 lie outside the 1 to 20 range that the other states use.
    /// </summary>
    public const short BankSigned = 102;
    /// <summary>
    /// 11 to 13 are declared here, after 101 and 102, and fill the gap between Refused (10) and
    /// KeysProcessed (14).
    /// </summary>
    public const short Received = 11;
    public const short BankSignVerified = 12;
    public const short BankSignNotVerified = 13;
    // ReSharper restore CommentTypo
}
