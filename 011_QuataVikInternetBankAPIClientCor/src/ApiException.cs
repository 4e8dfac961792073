/*
 * Base exception for failed API calls. Every constructor records the HTTP status code. Only the
 * four-argument form keeps the raw response body in Content, which stays null otherwise.
 * Subclasses fix the status code for particular responses.
 */
using System;
using System.Net;

namespace QuataVik.InternetBank.APIClient.Core
{
    public class ApiException : Exception
    {
        public ApiException(HttpStatusCode statusCode)
            : base()
        {
            StatusCode = statusCode;
        }

        public ApiException(HttpStatusCode statusCode, string message)
            : base(message)
        {
            StatusCode = statusCode;
        }

        public ApiException(HttpStatusCode statusCode, string message, Exception innerException)
            : base(message, innerException)
        {
            StatusCode = statusCode;
        }

        /// <summary>
        /// Content comes before message here, so the two string arguments are easy to swap by
        /// mistake.
        /// </summary>
        public ApiException(HttpStatusCode statusCode, string content, string message, Exception innerException)
            : base(message, innerException)
        {
            StatusCode = statusCode;
            Content = content;
        }

        public HttpStatusCode StatusCode { get; private set; }

        public string Content { get; private set; }
    }
}
