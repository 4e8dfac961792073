/*
 * Verification outcome as a byte: NotSet 0, Passed 1, Failed 2, NotRequired 3.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum VerificationResult : byte
    {
        NotSet = 0,

        Passed,

        Failed,

        NotRequired
    }
}
