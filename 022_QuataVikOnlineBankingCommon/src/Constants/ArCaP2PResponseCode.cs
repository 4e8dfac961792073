/*
 * Holds response codes for person-to-person transfers. Most are four-digit strings from 0000 to
 * 0099, with 0000 meaning success. Two four-letter codes and three lowercase snake_case codes
 * break that pattern, so code must not assume that every value is numeric or four characters long.
 */
namespace QuataVik.OnlineBanking.Common.Constants;

public static class ArCaP2PResponseCode
{
    public const string Success = "0000";
    public const string TransactionFailed = "0001";
    public const string Unauthorized = "0003";
    public const string LateRequest = "0005";
    public const string NotMemberBank = "0010";
    public const string NotFoundRecipientByGivenPhoneNumber = "0011";
    public const string InvalidData = "0012";
    public const string MissingData = "0013";
    public const string InvalidRequest = "0014";
    public const string NotFoundTransactionByGivenRelativeNumber = "0015";
    public const string MobileAlreadyRegistered = "0020";
    public const string MobileAlreadyRegisteredByAnotherBank = "0021";
    public const string InvalidOtp = "0022";
    public const string UsedOtp = "0023";
    public const string ExpiredOTP = "0024";
    public const string AccountNotFound = "0025";
    public const string NewMobileIsAlreadyRegistered = "0026";
    public const string NoDefaultBank = "0027";
    public const string RecipientChangedPreferredBank = "0028";
    public const string IncorrectDataInJSON = "0030";
    public const string NotAllowedAmountValue = "0031";
    public const string AmountExceedsAvailableOperationalLimit = "0032";
    /// <summary>
    /// Codes 0050 to 0052 concern the receiving institution. They sit apart from 0088 and 0099,
    /// which report internal or service-wide failure.
    /// </summary>
    public const string ReceiverInstituteNoValidResponse = "0050";
    public const string ReceiverInstituteTimedOut = "0051";
    public const string ReceiverTransactionFailed = "0052";
    public const string InternalError = "0088";
    public const string ServiceUnavailable = "0099";
    /// <summary>
    /// These two values are four characters long like the numeric codes, but they are letters, so
    /// parsing them as numbers fails.
    /// </summary>
    public const string SVFEError = "SVFE";
    public const string UnknownError = "UnEr";
    /// <summary>
    /// These three values are lowercase snake_case strings of varying length, unlike every other
    /// member.
    /// </summary>
    public const string InvalidPhoneFormat = "invalid_phone_format";
    public const string PhoneNumberRequired = "phone_number_required";
    public const string BankCanNotBeSame = "bank_can_not_be_same";
}
