/*
 * Holds string keys whose literals match their member names. TrustedClientIp here is
 * "TrustedClientIp", which differs from the header text in HeaderKey.TrustedClientIp, so the two
 * cannot be swapped.
 */
namespace QuataVik.OpenBanking.Api.Common.Constants
{
    public static class HttpContextItemKey
    {
        public const string InboundForwardedFor = "InboundForwardedFor";
        public const string InboundRemoteIp = "InboundRemoteIp";
        public const string OutboundForwardedFor = "OutboundForwardedFor";
        public const string TrustedClientIp = "TrustedClientIp";
    }
}
