/*
 * Exception raised by ApiClient for transport, status and server-reported failures. Each message
 * is prefixed with the localized EInvoicingError text, except for an ErrorResponse whose Error is
 * null. Code falls back to TaxServiceError when none is given.
 */
using System;
using System.Collections.Generic;
using QuataVik.TaxService.Models;

#pragma warning disable 1591

namespace QuataVik.TaxService
{
    public class ApiException : Exception
    {
        public int StatusCode { get; set; }
        public string Code { get; private set; }
        public string Response { get; private set; }
        public List<FailedCodes> FailedCodes { get; set; }

        /// <summary>
        /// StatusCode stays zero unless set in an initializer, as ApiClient does for status
        /// failures.
        /// </summary>
        public ApiException(string message)
            : base(Resources.Get(ResourceKey.EInvoicingError) + message)
        {
            Response = "";
            Code = "TaxServiceError";
        }
        public ApiException(string code, string message) 
            : base(Resources.Get(ResourceKey.EInvoicingError) + message)
        {
            Response = "";
            Code = string.IsNullOrWhiteSpace(code) ? "TaxServiceError" : code;
        }

        public ApiException(string message, int statusCode, string response, Exception innerException)
            : base(Resources.Get(ResourceKey.EInvoicingError) + message, innerException)
        {
            StatusCode = statusCode;
            Response = response;
            Code = "TaxServiceError";
        }

        /// <summary>
        /// A null Error gives an empty message with no prefix.
        /// </summary>
        public ApiException(ErrorResponse errorResponse, int statusCode, string response)
            : base((errorResponse.Error == null ? string.Empty : Resources.Get(ResourceKey.EInvoicingError) + errorResponse.Error))
        {
            StatusCode = statusCode;
            Response = response;
            Code = string.IsNullOrWhiteSpace(errorResponse.Code) ? "TaxServiceError" : errorResponse.Code;
        }

        /// <summary>
        /// Carries the server's per-item failure list. Response is not assigned here, so it stays
        /// null, unlike the other constructors.
        /// </summary>
        public ApiException(string code, string message, List<FailedCodes> failedCodes)
            : base(Resources.Get(ResourceKey.EInvoicingError) + message)
        {
            Code = string.IsNullOrWhiteSpace(code) ? "TaxServiceError" : code;
            FailedCodes = failedCodes;
        }
    }
}
