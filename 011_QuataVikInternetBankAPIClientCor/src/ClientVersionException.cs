/*
 * Bad-request exception with ErrorCode fixed to "unsupported_version". Unlike ApiVersionException
 * it holds no version details; only the message and inner exception vary.
 */
using System;

namespace QuataVik.InternetBank.APIClient.Core
{
    public class ClientVersionException : BadRequestException
    {
        public ClientVersionException()
            : base("unsupported_version")
        {
        }

        public ClientVersionException(string message)
            : base("unsupported_version", message)
        {
        }

        public ClientVersionException(string message, Exception innerException)
            : base("unsupported_version", message, innerException)
        {
        }
    }
}
