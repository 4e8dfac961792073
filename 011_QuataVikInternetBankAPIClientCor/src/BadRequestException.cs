/*
 * Exception for HTTP 400 responses that adds a string ErrorCode. It is the base of the version,
 * validation and secure-authentication exceptions. Its four constructors mirror ApiException's one
 * for one, with the status fixed to BadRequest.
 */
using System;
using System.Net;

namespace QuataVik.InternetBank.APIClient.Core
{
    public class BadRequestException : ApiException
    {
        public BadRequestException(string errorCode)
            : base(HttpStatusCode.BadRequest)
        {
            this.ErrorCode = errorCode;
        }

        public BadRequestException(string errorCode, string message)
            : base(HttpStatusCode.BadRequest, message)
        {
            this.ErrorCode = errorCode;
        }

        public BadRequestException(string errorCode, string message, Exception innerException)
            : base(HttpStatusCode.BadRequest, message, innerException)
        {
            this.ErrorCode = errorCode;
        }

        /// <summary>
        /// As in ApiException, content comes before message and is passed through unchanged.
        /// </summary>
        public BadRequestException(string errorCode, string content, string message, Exception innerException)
            : base(HttpStatusCode.BadRequest, content, message, innerException)
        {
            this.ErrorCode = errorCode;
        }

        public string ErrorCode { get; private set; }
    }
}
