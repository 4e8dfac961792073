/*
 * ApiClientBase throws this exception when a response is not a success or its body cannot be read.
 * It carries the HTTP status code and the raw response text. When the server sent an
 * ErrorResponse, it also carries the code, title, field name, visibility and detail list from that
 * response.
 */
using QuataVik.SME.Common.Models.Error;
using System;
using System.Collections.Generic;

namespace QuataVik.SME.Client
{
    public class ApiException : Exception
    {
        /// <summary>
        /// Set only through the constructors, so it stays 0 when the message-only constructor is
        /// used.
        /// </summary>
        public int StatusCode { get; private set; }

        public int? Code { get; set; }

        public string Response { get; private set; }

        public string Title { get; set; }

        public List<ErrorDetail> ErrorDetails { get; set; }

        public bool IsRestException { get; set; }

        public string FieldName { get; set; }

        public bool Visible { get; set; }

        public string ServiceStackTrace { get; set; }

        public string InnerMessage { get; set; }

        public ApiException(string message)
            : base(message)
        {
            Response = "";
        }

        public ApiException(string message, int statusCode, string response, Exception innerException)
            : base(message, innerException)
        {
            StatusCode = statusCode;
            Response = response;
        }

        /// <summary>
        /// A null Error gives an empty message. Only Code is copied here; HandleErrorAsync sets the
        /// remaining fields with an object initializer.
        /// </summary>
        public ApiException(ErrorResponse errorResponse, int statusCode, string response)
            : base(errorResponse.Error ?? string.Empty)
        {
            StatusCode = statusCode;
            Response = response;
            Code = errorResponse.Code;
        }
    }
}
