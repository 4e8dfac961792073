using System;
using System.Net;

namespace QuataVik.InternetBank.APIClient.Core
{
    /// <summary>
    /// Always reports HttpStatusCode.NotFound. EndpointNotSupportedException derives from it.
    /// </summary>
    public class NotFoundException : ApiException
    {
        public NotFoundException()
            : base(HttpStatusCode.NotFound)
        {
        }

        public NotFoundException(string message)
            : base(HttpStatusCode.NotFound, message)
        {

        }

        public NotFoundException(string message, Exception innerException)
            : base(HttpStatusCode.NotFound, message, innerException)
        {
        }

        /// <summary>
        /// Message comes before content, and they are swapped for ApiException.
        /// </summary>
        public NotFoundException(string message, string content, Exception innerException)
            : base(HttpStatusCode.NotFound, content, message, innerException)
        {
        }
    }
}
