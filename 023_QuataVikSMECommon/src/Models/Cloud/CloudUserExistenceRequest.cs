/*
 * Request data carrying an AdToken string, a numeric UserId and a KeySerial string.
 */
namespace QuataVik.SME.Common.Models.Cloud
{
    public class CloudUserExistenceRequest
    {
        public string AdToken { get; set; }

        public int UserId { get; set; }

        public string KeySerial { get; set; }
    }
}
