/*
 * Authentication outcomes stored in one byte; Success is zero, the default.
 */
namespace QuataVik.OpenBanking.Api.Common
{
    public enum AuthenticationStatus : byte
    {
        Success,
        ChangePasswordRequired,
        SecureAuthenticationRequired,
        VerificationRequired
    }
}
