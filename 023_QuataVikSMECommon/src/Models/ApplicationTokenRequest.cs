/*
 * Carries a fingerprint string and a token string together as one request payload.
 */
namespace QuataVik.SME.Common.Models;

public class ApplicationTokenRequest
{
    public string Fingerprint { get; set; }

    public string Token { get; set; }
}
