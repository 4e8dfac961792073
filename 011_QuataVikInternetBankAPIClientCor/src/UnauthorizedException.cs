/*
 * Exception for HTTP 401 responses with no fields of its own. Like the forbidden and not-found
 * exceptions, its three-argument constructor takes message then content and swaps them when
 * calling ApiException.
 */
using System;
using System.Net;

namespace QuataVik.InternetBank.APIClient.Core
{
    public class UnauthorizedException : ApiException
    {
        public UnauthorizedException()
            : base(HttpStatusCode.Unauthorized)
        {
        }

        public UnauthorizedException(string message)
            : base(HttpStatusCode.Unauthorized, message)
        {

        }

        public UnauthorizedException(string message, Exception innerException)
            : base(HttpStatusCode.Unauthorized, message, innerException)
        {
        }

        public UnauthorizedException(string message, string content, Exception innerException)
            : base(HttpStatusCode.Unauthorized, content, message, innerException)
        {
        }
    }
}
