/*
 * Stages of an authentication process; NotSet is zero, so a field that was never assigned reads as
 * NotSet.
 */
namespace QuataVik.OpenBanking.Api.Common
{
    public enum AuthenticationProcessState
    {
        NotSet,
        New,
        BankAuthentication,
        BankCallbackProcessing,
        AuthenticationCodeIssued,
        TokenIssuing,
        Completed,
        LoginFailed,
        Expired
    }
}
