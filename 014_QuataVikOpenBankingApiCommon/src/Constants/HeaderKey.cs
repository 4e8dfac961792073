/*
 * Lists HTTP header names, most of them custom X- prefixed ones. HTTP treats header names
 * case-insensitively, so only the spelling, not the casing, must match what clients send.
 */
namespace QuataVik.OpenBanking.Api.Common.Constants
{
    public static class HeaderKey
    {
        public const string Language = "X-Language";
        public const string DeviceModel = "X-Device-Model";
        public const string DevicePlatform = "X-Device-Platform";
        public const string DevicePlatformVersion = "X-Device-Platform-Version";
        public const string ClientVersion = "X-Version";
        public const string SystemType = "X-System";
        public const string ForwardedFor = "X-Forwarded-For";
        public const string TrustedClientIp = "X-Trusted-Client-IP";
        public const string DeviceId = "X-Device-Id";
    }
}
