/*
 * Groups user actions into 26 categories with implicit byte values 0 to 25, ending at
 * SecurityProviderChangeFailed = 25. Each UserActionType member names one of these in its
 * UserAction attribute, and every category here is named by at least one such member.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum UserActionCategory : byte
    {
        NotSet,
        LoginSucceeded,
        LoginFailed,
        LogOut,
        PasswordChangeSucceeded,
        PasswordChangeFailed,
        PasswordResetSucceeded,
        PasswordResetFailed,
        UserLocked,
        UserUnlocked,
        UsernameChanged,
        ResetEmailSent,
        VerificationSent,
        VerificationSucceeded,
        VerificationFailed,
        SecurityProviderActivationSucceeded,
        SecurityProviderActivationFailed,
        SecurityProviderDeactivationSucceeded,
        SecurityProviderChanged,
        RefreshSecurityProviderDataFailed,
        RefreshSecurityProviderDataSucceeded,
        ClientNotActive,
        SigningFailed,
        RetrievingUserDataFailed,
        RetrievingUserDataSucceeded,
        SecurityProviderChangeFailed,
    }
}
