using System;
using System.Net;

namespace QuataVik.InternetBank.APIClient.Core
{
    /// <summary>
    /// Always reports HttpStatusCode.Forbidden.
    /// </summary>
    public class ForbiddenException : ApiException
    {
        public ForbiddenException()
            : base(HttpStatusCode.Forbidden)
        {
        }

        public ForbiddenException(string message)
            : base(HttpStatusCode.Forbidden, message)
        {

        }

        public ForbiddenException(string message, Exception innerException)
            : base(HttpStatusCode.Forbidden, message, innerException)
        {
        }

        /// <summary>
        /// Takes message before content and swaps them for ApiException, whose order is content,
        /// message.
        /// </summary>
        public ForbiddenException(string message, string content, Exception innerException)
            : base(HttpStatusCode.Forbidden, content, message, innerException)
        {
        }
    }
}
