/*
 * Holds three two-letter string codes for security modes as constants rather than as an enum.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public static class SecurityMode
    {
        public const string ResponseOnly = "RO";
        public const string ChallengeResponse = "CR";
        public const string Signature = "SG";
    }
}
