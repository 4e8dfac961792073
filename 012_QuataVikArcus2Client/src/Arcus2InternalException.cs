/*
 * Builds the exceptions this library throws from one of three inputs: a plain message, an internal
 * failure kind, or a terminal response code. Each path prefixes "Arcus2 Error" and takes its text
 * from Resources, so the final message depends on the resource strings and on Resources.Culture.
 * Only the failure-kind constructor sets IsInternalException, and only the response-code
 * constructor sets Code. The plain-message constructor leaves both at their defaults.
 */
using static QuataVik.Arcus2Client.Constants;

namespace QuataVik.Arcus2Client;

internal class Arcus2InternalException : Arcus2Exception
{
    /// <summary>
    /// The message is prefixed as given, while IsInternalException stays false and Code stays 0.
    /// </summary>
    internal Arcus2InternalException(string message) : base("Arcus2 Error: " + message)
    {
    }

    /// <summary>
    /// Used by Arcus2Client for handle creation, set and get failures.
    /// </summary>
    internal Arcus2InternalException(Constants.Arcus2InternalException exceptionType) :
        base("Arcus2 Error: " + GetInternalExceptionMessage(exceptionType))
    {
        this.IsInternalException = true;
    }

    /// <summary>
    /// The message includes the number: code 116 gives "Arcus2 Error code 116: " followed by the
    /// InsufficientFunds text. Code holds the same number, so callers can branch on it without
    /// parsing the message.
    /// </summary>
    internal Arcus2InternalException(Arcus2ResponseCode responseCode) :
        base($"Arcus2 Error code {(int)responseCode}: {GetErrorMessageByResponseCode(responseCode)}")
    {
        this.Code = (int)responseCode;
    }

    /// <summary>
    /// Several members share one message, such as the four accepted codes or the four PIN
    /// processing codes. An integer cast to the enum that matches no member, such as 500, falls
    /// through to UnknownError.
    /// </summary>
    private static string GetErrorMessageByResponseCode(Arcus2ResponseCode responseCode)
    {
        return responseCode switch
        {
            Arcus2ResponseCode.Accepted1 or Arcus2ResponseCode.Accepted2 or Arcus2ResponseCode.Accepted3
                or Arcus2ResponseCode.Accepted4 => Resources.Accepted,
            Arcus2ResponseCode.AccountRestricted => Resources.AccountRestricted,
            Arcus2ResponseCode.AmountIsNotCorrect => Resources.AmountIsNotCorrect,
            Arcus2ResponseCode.BadCard => Resources.BadCard,
            Arcus2ResponseCode.CallIssuer1 or Arcus2ResponseCode.CallIssuer2 => Resources.CallIssuer,
            Arcus2ResponseCode.CallSecurity1 or Arcus2ResponseCode.CallSecurity2 => Resources.CallSecurity,
            Arcus2ResponseCode.CannotProcessAmount => Resources.CannotProcessAmount,
            Arcus2ResponseCode.CardExpired => Resources.CardExpired,
            Arcus2ResponseCode.CardIsRestricted => Resources.CardIsRestricted,
            Arcus2ResponseCode.DuplicateTransaction => Resources.DuplicateTransaction,
            Arcus2ResponseCode.ExpiredCard => Resources.ExpiredCard,
            Arcus2ResponseCode.ForcedPostNoAccount => Resources.ForcedPostNoAccount,
            Arcus2ResponseCode.IncorrectPin => Resources.IncorrectPin,
            Arcus2ResponseCode.InsufficientFunds => Resources.InsufficientFunds,
            Arcus2ResponseCode.InvalidAccount => Resources.InvalidAccount,
            Arcus2ResponseCode.InvalidCard1 or Arcus2ResponseCode.InvalidCard2 => Resources.InvalidCard,
            Arcus2ResponseCode.InvalidMerchantID => Resources.InvalidMerchantID,
            Arcus2ResponseCode.InvalidPin => Resources.InvalidPin,
            Arcus2ResponseCode.InvalidTransaction => Resources.InvalidTransaction,
            Arcus2ResponseCode.IsNotPermitted => Resources.IsNotPermitted,
            Arcus2ResponseCode.IssuerIsInoperable1 or Arcus2ResponseCode.IssuerIsInoperable2 => Resources
                .IssuerIsInoperable,
            Arcus2ResponseCode.IssuerIsUnknown1 or Arcus2ResponseCode.IssuerIsUnknown2 => Resources.IssuerIsUnknown,
            Arcus2ResponseCode.LimitReached => Resources.LimitReached,
            Arcus2ResponseCode.LostCard => Resources.LostCard,
            Arcus2ResponseCode.LostOriginalTransaction => Resources.LostOriginalTransaction,
            Arcus2ResponseCode.PickUpCard => Resources.PickUpCard,
            Arcus2ResponseCode.PinProcessingError1 or Arcus2ResponseCode.PinProcessingError2
                or Arcus2ResponseCode.PinProcessingError3 or Arcus2ResponseCode.PinProcessingError4 => Resources
                .PinProcessingError,
            Arcus2ResponseCode.ReconcileError => Resources.ReconcileError,
            Arcus2ResponseCode.RequestInProgress => Resources.RequestInProgress,
            Arcus2ResponseCode.StolenCard => Resources.StolenCard,
            Arcus2ResponseCode.SystemError => Resources.SystemError,
            Arcus2ResponseCode.SystemMalfunction => Resources.SystemMalfunction,
            Arcus2ResponseCode.Timeout => Resources.Timeout,
            Arcus2ResponseCode.TransactionIsNotHonored => Resources.TransactionIsNotHonored,
            Arcus2ResponseCode.TransactionIsNotPermitted => Resources.TransactionIsNotPermitted,
            Arcus2ResponseCode.TryAgain => Resources.TryAgain,
            Arcus2ResponseCode.UnknownTransaction => Resources.UnknownTransaction,
            Arcus2ResponseCode.WithdrawalLimitExceeded => Resources.WithdrawalLimitExceeded,
            Arcus2ResponseCode.WrongMessage => Resources.WrongMessage,
            _ => Resources.UnknownError
        };
    }

    /// <summary>
    /// Maps each failure kind to its resource text. Values outside the three members get
    /// UnknownError.
    /// </summary>
    private static string GetInternalExceptionMessage(Constants.Arcus2InternalException exceptionType)
    {
        return exceptionType switch
        {
            Constants.Arcus2InternalException.InitializationException => Resources.InitializationException,
            Constants.Arcus2InternalException.SetException => Resources.SetException,
            Constants.Arcus2InternalException.GetException => Resources.GetException,
            _ => Resources.UnknownError
        };
    }
}
