/*
 * Carries a token and an email for looking up a cloud user.
 */
namespace QuataVik.SME.Core.AddIn.Client.Models
{
    public class CloudUserInfoRequest
    {
        public string AdToken { get; set; }
        public string Email { get; set; }
    }
}
