/*
 * Request data pairing an AdToken string with an Email address.
 */
namespace QuataVik.SME.Common.Models.Cloud
{
    public class CloudUserInfoRequest
    {
        public string AdToken { get; set; }

        public string Email { get; set; }
    }
}
