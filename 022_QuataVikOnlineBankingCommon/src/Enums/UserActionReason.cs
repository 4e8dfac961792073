/*
 * Gives the 16 reasons, 0 to 15, that UserActionType attributes pair with a category. NotSet
 * appears on locks, unlocks and other actions recorded without a cause.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum UserActionReason : byte
    {
        NotSet,
        Successfull,
        InvalidTokenResponse,
        InvalidPassword,
        InvalidOldPassword,
        ExpiredPassword,
        WrongPasswordsExcess,
        UnallowedIP,
        InvalidInformation,
        InvalidVerificationCode,
        ExpiredVerificationCode,
        InvalidAccessKey,
        NotAllowed,
        SystemCodeExpired,
        RepeatedSecurityProviderResponse,
        ExpiredSecurityProviderResponse
    }
}
