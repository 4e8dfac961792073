/*
 * Actions that need verification: NotSet 0, PasswordReset 1, SecurityProviderActivation 2.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum UserVerificationAction : byte
    {
        NotSet,
        PasswordReset,
        SecurityProviderActivation
    }
}
