/*
 * The shape of the server's JSON error body, which HandleErrorAsync deserializes and copies onto
 * ApiException.
 */
using QuataVik.SME.Common.Models.Error;
using System.Collections.Generic;

namespace QuataVik.SME.Client
{
    public class ErrorResponse
    {
        public int? Code { get; set; }

        public string Title { get; set; }

        public string Error { get; set; }

        public string StackTrace { get; set; }

        public List<ErrorDetail> ErrorDetails { get; set; }

        public bool IsRestException { get; set; }

        public string FieldName { get; set; }

        /// <summary>
        /// Stays true when the JSON does not include Visible.
        /// </summary>
        public bool Visible { get; set; } = true;
    }
}
