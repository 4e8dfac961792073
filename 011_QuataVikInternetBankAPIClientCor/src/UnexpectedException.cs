/*
 * ApiException subtype whose constructors take the status code from the caller instead of fixing
 * it, so it can represent a response with any status. Its four constructors mirror ApiException
 * one for one, including content before message.
 */
using System;
using System.Net;

namespace QuataVik.InternetBank.APIClient.Core
{
    /// <summary>
    /// Unexpected API exception.
    /// </summary>
    public class UnexpectedException : ApiException
    {
        public UnexpectedException(HttpStatusCode statusCode)
            : base(statusCode)
        {
        }

        public UnexpectedException(HttpStatusCode statusCode, string message)
            : base(statusCode, message)
        {
        }

        public UnexpectedException(HttpStatusCode statusCode, string message, Exception innerException)
            : base(statusCode, message, innerException)
        {
        }

        public UnexpectedException(HttpStatusCode statusCode, string content, string message, Exception innerException)
            : base(statusCode, content, message, innerException)
        {
        }
    }
}
