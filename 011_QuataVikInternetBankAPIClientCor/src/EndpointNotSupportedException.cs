/*
 * NotFoundException subtype, so its status is always HTTP 404, and it adds no data of its own;
 * catching NotFoundException also catches it. Its three-argument constructor takes message before
 * content, the reverse of ApiException's order.
 */
using System;

namespace QuataVik.InternetBank.APIClient.Core
{
    public class EndpointNotSupportedException : NotFoundException
    {
        public EndpointNotSupportedException()
            : base()
        {
        }

        public EndpointNotSupportedException(string message)
            : base(message)
        {
        }

        public EndpointNotSupportedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public EndpointNotSupportedException(string message, string content, Exception innerException)
            : base(message, content, innerException)
        {
        }
    }
}
