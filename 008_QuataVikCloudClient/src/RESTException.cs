/*
 * Models the error body the API returns and the exception RESTClient throws for failed calls.
 * RESTException keeps the HTTP status and the raw response text. When the body parsed as
 * ErrorResponse, it also keeps the server's code and stack trace. Its string properties are set to
 * empty instead of null, except Response, which holds whatever the caller passed.
 */
#pragma warning disable 108 // Suppresses the warnings about hiding inherited properties

using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Net;
using System.Runtime.InteropServices;

namespace QuataVik.Cloud.Client
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("B870AF02-63E7-46D6-8F77-EA115B4E3074")]
    public class ErrorResponse
    {
        /// <summary>
        /// DefaultValueHandling.Ignore only affects writing: a missing code still reads as null,
        /// which the RESTException constructor maps to an empty string.
        /// </summary>
        [JsonProperty("code", Required = Required.Default,  NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        [DefaultValue("")]
        public string Code { get; set; }

        /// <summary>
        /// Has no JsonProperty attribute, so Newtonsoft matches it to "error" or "Error" by
        /// case-insensitive name lookup.
        /// </summary>
        public string Error { get; set; }

        [JsonProperty("stackTrace", Required = Required.Default,  NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string StackTrace { get; set; }
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("27D51039-BA62-4BE0-865B-CE8A3A027645")]
    public class RESTException : System.Exception
    {
        [ComVisible(false)]
        public System.Net.HttpStatusCode StatusCode { get; private set; }

        /// <summary>
        /// Enum name of StatusCode. With the message-only constructor StatusCode stays 0, which is
        /// not a named value, so this returns "0".
        /// </summary>
        public string StatusCodeString { get { return StatusCode.ToString(); } }

        public string Code { get; private set; }

        public string Response { get; private set; }

        public string ServerStackTrace { get; private set; }

        public RESTException(string message)
            : base(message)
        {
            Response = "";
            Code = "";
            ServerStackTrace = "";
        }

        public RESTException(string message, System.Net.HttpStatusCode statusCode, string response)
            : base(message)
        {
            StatusCode = statusCode;
            Response = response;
            Code = "";
            ServerStackTrace = "";
        }

        public RESTException(string message, System.Net.HttpStatusCode statusCode, string response, Exception innerException)
            : base(message, innerException)
        {
            StatusCode = statusCode;
            Response = response;
            Code = "";
            ServerStackTrace = "";
        }

        /// <summary>
        /// The message comes from errorResponse.Error; when that is null, Exception.Message falls
        /// back to the framework's default text.
        /// </summary>
        public RESTException(ErrorResponse errorResponse, System.Net.HttpStatusCode statusCode, string response) :
            base(errorResponse.Error)
        {
            StatusCode = statusCode;
            Response = response;
            Code = errorResponse.Code == null? "" : errorResponse.Code;
            ServerStackTrace = errorResponse.StackTrace == null? "" : errorResponse.StackTrace;
        }
    }
}
