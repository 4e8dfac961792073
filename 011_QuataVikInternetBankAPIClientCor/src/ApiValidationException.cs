/*
 * Bad-request exception that carries a structured Error model instead of an error code. Every
 * constructor passes an empty string as ErrorCode, so callers must inspect Error, not ErrorCode,
 * to tell validation failures apart.
 */
using System;
using QuataVik.InternetBank.Web.API.Common.Models;

namespace QuataVik.InternetBank.APIClient.Core
{
    public class ApiValidationException : BadRequestException
    {
        public ApiValidationException(Error error)
            : base(string.Empty)
        {
            Error = error;
        }

        public ApiValidationException(Error error, string message)
            : base(string.Empty, message)
        {
            Error = error;
        }

        public ApiValidationException(Error error, string message, Exception innerException)
            : base(string.Empty, message, innerException)
        {
            Error = error;
        }

        public Error Error { get; private set; }
    }
}
