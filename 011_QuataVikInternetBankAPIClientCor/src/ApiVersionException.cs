/*
 * Bad-request exception for a version mismatch that records the current API version and the
 * minimal supported one as plain strings. Each constructor sets ErrorCode to the same literal as
 * ErrorCode.UnsupportedVersion, so code that checks only ErrorCode cannot tell it from
 * ClientVersionException.
 */
using System;

namespace QuataVik.InternetBank.APIClient.Core
{
    public class ApiVersionException : BadRequestException
    {
        public ApiVersionException(string currentApiVersion, string minimalSupportedApiVersion)
            : base("unsupported_version")
        {
            CurrentApiVersion = currentApiVersion;
            MinimalSupportedApiVersion = minimalSupportedApiVersion;
        }

        public ApiVersionException(string currentApiVersion, string minimalSupportedApiVersion, string message)
            : base("unsupported_version", message)
        {
            CurrentApiVersion = currentApiVersion;
            MinimalSupportedApiVersion = minimalSupportedApiVersion;
        }

        public ApiVersionException(string currentApiVersion, string minimalSupportedApiVersion, string message, Exception innerException)
            : base("unsupported_version", message, innerException)
        {
            CurrentApiVersion = currentApiVersion;
            MinimalSupportedApiVersion = minimalSupportedApiVersion;
        }

        /// <summary>
        /// Stored exactly as given; nothing here parses or compares the two versions.
        /// </summary>
        public string CurrentApiVersion { get; private set; }

        public string MinimalSupportedApiVersion { get; private set; }
    }
}
