/*
 * Carries a token, user id and key serial for checking whether a cloud user exists.
 */
namespace QuataVik.SME.Core.AddIn.Client.Models
{
    public class CloudUserExistenceRequest
    {
        public string AdToken { get; set; }
        public int UserId { get; set; }
        public string KeySerial { get; set; }
    }
}
