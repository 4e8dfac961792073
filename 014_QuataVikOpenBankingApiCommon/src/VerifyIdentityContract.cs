/*
 * Request carrying client credentials and a state value, answered by a response that holds a login
 * code; every member is required at construction.
 */
namespace QuataVik.OpenBanking.Api.Common
{
    public class VerifyIdentityParams
    {
        public required string ClientId { get; set; }

        public required string Secret { get; set; }

        public required string State { get; set; }
    }

    public class VerifyIdentityResponse
    {
        public required string LoginCode { get; set; }
    }
}
