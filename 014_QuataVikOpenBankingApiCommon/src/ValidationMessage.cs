/*
 * Validation result model: an overall error type plus a list of per-field errors, each of which
 * can locate a field by line within a collection.
 */
using System.Collections.Generic;

namespace QuataVik.OpenBanking.Api.Common
{
    public enum ErrorType
    {
        None,
        Error,
        Warning
    }

    public class FieldError
    {
        public int? Line { get; set; }

        public string Collection { get; set; } = string.Empty;

        public string Field { get; set; } = string.Empty;

        public string Field2 { get; set; } = string.Empty;

        public string Message { get; set; } = string.Empty;

        public string DecodedMessage { get; set; } = string.Empty;

        public string Reason { get; set; } = string.Empty;
    }

    public class ValidationResult
    {
        /// <summary>
        /// None is zero, so a new result reports None until set.
        /// </summary>
        public ErrorType Type { get; set; }

        public List<FieldError> FieldErrors { get; set; } = new List<FieldError>();
    }
}
