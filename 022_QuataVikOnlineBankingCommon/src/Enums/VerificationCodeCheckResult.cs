/*
 * Outcome of checking a code, with byte values from NotSet 0 through OK 4.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum VerificationCodeCheckResult : byte
    {
        NotSet = 0,

        Invalid,

        Expired,

        MaxVerificationAttemptsReached,

        OK
    }
}
