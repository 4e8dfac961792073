/*
 * Holds claim type names as exact strings. The casing is mixed: UserId is in PascalCase and the
 * rest are lowercase snake_case.
 */
namespace QuataVik.OpenBanking.Api.Common.Constants
{
    public static class ClaimKey
    {
        public const string SessionId = "session_id";
        public const string ClientId = "client_id";
        public const string Permission = "permission";
        public const string BankCode = "bank_code";
        public const string UserId = "UserId";
        public const string Username = "username";
    }
}
