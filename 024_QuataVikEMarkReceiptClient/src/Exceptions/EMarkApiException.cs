/*
 * Turns E-Mark failures into one exception type that carries the HTTP status, a mapped error code
 * and the raw response body. The status-code constructor sends its input through BuildDetails,
 * which picks a localized text from Resources, appends the body and prepends the E-Mark prefix,
 * then chains to the details constructor. ThrowReceiptError takes the other path: it parses a
 * receipt error string into ReceiptErrorCodes, looks up its text, appends the item and DataMatrix
 * lines and throws. Texts are read from Resources when the exception is built, so they follow the
 * UI culture of the thread that builds it.
 */
using QuataVik.EMarkReceiptClient.Properties;
using System;
using System.Net;

namespace QuataVik.EMarkReceiptClient.Exceptions
{
    public class EMarkApiException : Exception
    {
        /// <summary>
        /// BuildDetails and GetErrorMessageByResponseCode prepend this, so every message built
        /// inside this class starts with it; a message passed in through EMarkErrorDetails is used
        /// as given.
        /// </summary>
        private const string _errorPrefix = "E-Mark սխալ. ";

        /// <summary>
        /// Receipt errors from ThrowReceiptError leave this at its default of 0, because their
        /// details object never sets it.
        /// </summary>
        public HttpStatusCode StatusCode { get; }
        /// <summary>
        /// Unknown for any status outside the five mapped cases, e.g. 403.
        /// </summary>
        public EMarkErrorCode ErrorCode { get; }
        /// <summary>
        /// Never null when built from a status code, because BuildDetails replaces a null body with
        /// an empty string.
        /// </summary>
        public string ResponseContent { get; }

        // === Constructors ===

        public EMarkApiException(EMarkErrorDetails details)
            : base(details.Message)
        {
            StatusCode = details.StatusCode;
            ErrorCode = details.ErrorCode;
            ResponseContent = details.ResponseContent;
        }

        /// <summary>
        /// Example: (NotFound, "{x}") gives ErrorCode NotFound and Message = prefix +
        /// Resources.NotFound + " Response: {x}".
        /// </summary>
        public EMarkApiException(HttpStatusCode statusCode, string responseContent)
            : this(BuildDetails(statusCode, responseContent))
        {
        }

        private static EMarkErrorDetails BuildDetails(HttpStatusCode statusCode, string responseContent)
        {
            // Preset to Unknown so the default branch only has to build the message.
            EMarkErrorCode eMarkCode = EMarkErrorCode.Unknown;
            string message;

            switch (statusCode)
            {
                case HttpStatusCode.BadRequest:
                    eMarkCode = EMarkErrorCode.BadRequest;
                    message = Resources.BadRequest;
                    break;
                case HttpStatusCode.Unauthorized:
                    eMarkCode = EMarkErrorCode.Unauthorized;
                    message = Resources.Unauthorized;
                    break;
                case HttpStatusCode.NotFound:
                    eMarkCode = EMarkErrorCode.NotFound;
                    message = Resources.NotFound;
                    break;
                case HttpStatusCode.UnprocessableEntity:
                    eMarkCode = EMarkErrorCode.UnprocessableEntity;
                    message = Resources.UnprocessableEntity;
                    break;
                case HttpStatusCode.InternalServerError:
                    eMarkCode = EMarkErrorCode.InternalServerError;
                    message = Resources.InternalServerError;
                    break;
                default:
                    // Unmapped statuses show their number and enum name, e.g. 409 becomes "409
                    // (Conflict).".
                    message = $"{(int)statusCode} ({statusCode}).";
                    break;
            }

            // A null, empty or whitespace-only body adds nothing to the message.
            if (!string.IsNullOrWhiteSpace(responseContent))
                message += " Response: " + responseContent;

            return new EMarkErrorDetails
            {
                StatusCode = statusCode,
                ErrorCode = eMarkCode,
                Message = _errorPrefix + message,
                ResponseContent = responseContent ?? string.Empty
            };
        }

        // === Receipt-specific Error Codes ===
        public enum ReceiptErrorCodes
        {
            /// <summary>
            /// Members after Unknown get implicit values, so RCT_001 is 1 and RCT_014 is 14.
            /// </summary>
            Unknown = 0,
            RCT_001, RCT_002, RCT_003, RCT_004, RCT_005,
            RCT_006, RCT_007, RCT_008, RCT_009, RCT_010,
            RCT_011, RCT_012, RCT_013, RCT_014
        }

        /// <summary>
        /// Always throws and never returns; the StatusCode is left at 0, the ErrorCode at Unknown
        /// and the ResponseContent empty.
        /// </summary>
        public static void ThrowReceiptError(string errorCode, string item, string datamatrix)
        {
            string message = GetErrorMessageByResponseCode(ParseReceiptResponseCode(errorCode));

            // Each extra part goes on its own line after the coded message, with the DataMatrix
            // text in quotes.
            if (!string.IsNullOrWhiteSpace(item))
                message += Environment.NewLine + item;

            if (!string.IsNullOrWhiteSpace(datamatrix))
                message += Environment.NewLine + $"DataMatrix - \"{datamatrix}\"";

            throw new EMarkApiException(new EMarkErrorDetails { Message = message });
        }

        private static ReceiptErrorCodes ParseReceiptResponseCode(string code)
        {
            // The parse is case-sensitive and also accepts numbers: "rct_001" and null fall back
            // to Unknown, "7" yields RCT_007, and "99" parses to the undefined value 99.
            return Enum.TryParse<ReceiptErrorCodes>(code, out var parsed)
                ? parsed
                : ReceiptErrorCodes.Unknown;
        }

        private static string GetErrorMessageByResponseCode(ReceiptErrorCodes responseCode)
        {
            // Any value not listed here, Unknown or undefined, falls through to the generic
            // UnknownError text.
            string message = responseCode switch
            {
                ReceiptErrorCodes.RCT_001 => Resources.RCT_001_CodeNotFound,
                ReceiptErrorCodes.RCT_002 => Resources.RCT_002_InvalidReceiptCode,
                ReceiptErrorCodes.RCT_003 => Resources.RCT_003_UnknownReceiptCode,
                ReceiptErrorCodes.RCT_004 => Resources.RCT_004_WithdrawnReceiptCode,
                ReceiptErrorCodes.RCT_005 => Resources.RCT_005_IntroducedReceiptCode,
                ReceiptErrorCodes.RCT_006 => Resources.RCT_006_IntroducedReturnedCode,
                ReceiptErrorCodes.RCT_007 => Resources.RCT_007_AlreadyPrintedCode,
                ReceiptErrorCodes.RCT_008 => Resources.RCT_008_AlreadyReturned,
                ReceiptErrorCodes.RCT_009 => Resources.RCT_009_NotLocalCode,
                ReceiptErrorCodes.RCT_010 => Resources.RCT_010_CorruptedCode,
                ReceiptErrorCodes.RCT_011 => Resources.RCT_011_EmittedCode,
                ReceiptErrorCodes.RCT_012 => Resources.RCT_012_AppliedCode,
                ReceiptErrorCodes.RCT_013 => Resources.RCT_013_WrittenOffCode,
                ReceiptErrorCodes.RCT_014 => Resources.RCT_014_DisaggregatedCode,
                _ => Resources.UnknownError
            };

            // Example: RCT_007 gives prefix + "RCT_007 - " + its text, and an undefined 99 gives
            // prefix + "99 - " + UnknownError.
            return $"{_errorPrefix}{responseCode} - {message}";
        }
    }

    /// <summary>
    /// Carrier for the first constructor; Message becomes the exception's Message.
    /// </summary>
    public class EMarkErrorDetails
    {
        public HttpStatusCode StatusCode { get; set; }
        public EMarkErrorCode ErrorCode { get; set; }
        public string Message { get; set; } = string.Empty;
        public string ResponseContent { get; set; } = string.Empty;
    }
}
