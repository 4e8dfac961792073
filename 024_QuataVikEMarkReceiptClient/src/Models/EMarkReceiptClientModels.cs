/*
 * Request and response shapes for the E-Mark receipt service. Property names keep the service's
 * snake_case field names, so a name-based serializer reads and writes them unchanged. The find and
 * print responses inherit ErrorDetailsResponse, so one object holds either the success fields or
 * the error fields. The print and return requests share the receipt item list. Strings and
 * collections start empty, so a new object has no nulls apart from the activation tokens and the
 * two nullable error members.
 */
using System;
using System.Collections.Generic;

namespace QuataVik.EMarkReceiptClient.Models
{
    // === Activation ===
    public class ActivationStatusResponse
    {
        public bool activated { get; set; }
        /// <summary>
        /// Unlike crn, token and refresh_token have no initializer and stay null until they are
        /// set.
        /// </summary>
        public string token { get; set; }
        public string refresh_token { get; set; }
        public string crn { get; set; } = string.Empty;

        public ActivationStatusResponse() { }
    }

    // === Base Receipt Item ===
    public class EMarkReceiptItem
    {
        public int quantity { get; set; }
        public string product_name { get; set; } = string.Empty;
        public string measurement_unit { get; set; } = string.Empty;
        public string tnved { get; set; } = string.Empty;
        public string gtin { get; set; } = string.Empty;
        /// <summary>
        /// Starts as an empty list, so code can add marks without a null check.
        /// </summary>
        public List<string> emarks { get; set; } = new List<string>();

        public EMarkReceiptItem() { }
    }

    // === Datamatrix ===
    public class DatamatrixResponse
    {
        /// <summary>
        /// Reads as Guid.Empty when it is never set.
        /// </summary>
        public Guid datamatrix_file_id { get; set; }
        /// <summary>
        /// Starts as an empty array rather than null.
        /// </summary>
        public byte[] imagebytes { get; set; } = new byte[0];

        public DatamatrixResponse() { }
    }

    // === Error Details ===
    public class ErrorDetailsResponse
    {
        public class ErrorDetails
        {
            /// <summary>
            /// Holds the codes the service rejected; it is empty by default.
            /// </summary>
            public List<string> invalid_codes { get; set; } = new List<string>();

            public ErrorDetails() { }
        }

        /// <summary>
        /// EMarkApiException.ThrowReceiptError parses strings such as RCT_007 from here; any other
        /// value maps to Unknown.
        /// </summary>
        public string error_code { get; set; } = string.Empty;
        public string? error_message { get; set; }
        /// <summary>
        /// Null when the response carries no error details, so check it before reading
        /// invalid_codes.
        /// </summary>
        public ErrorDetails? error_details { get; set; }

        public ErrorDetailsResponse() { }
    }

    // === FindReceiptByCode ===
    public class FindReceiptByCodeRequest
    {
        public string code { get; set; } = string.Empty;

        public FindReceiptByCodeRequest() { }
    }

    /// <summary>
    /// Also inherits the error members, so succeed must be checked before the receipt fields are
    /// trusted.
    /// </summary>
    public class FindReceiptByCodeResponse : ErrorDetailsResponse
    {
        public bool succeed { get; set; }
        public long receipt_print_time { get; set; }
        public int receipt_id { get; set; }
        public bool returned { get; set; }
        public string crn { get; set; } = string.Empty;

        public FindReceiptByCodeResponse() { }
    }

    // === GetReceipt ===
    public class GetReceiptRequest
    {
        /// <summary>
        /// The receipt_id and crn pair identify the receipt to fetch.
        /// </summary>
        public int receipt_id { get; set; }
        public string crn { get; set; } = string.Empty;

        public GetReceiptRequest() { }
    }

    public class GetReceiptResponse
    {
        public int parent_number { get; set; }
        public string parent_crn { get; set; } = string.Empty;
        public int receipt_id { get; set; }
        public long receipt_print_time { get; set; }
        public string crn { get; set; } = string.Empty;
        /// <summary>
        /// The item list starts empty, so a receipt with no items reads as a count of zero.
        /// </summary>
        public List<EMarkReceiptItem> receipt { get; set; } = new List<EMarkReceiptItem>();

        public GetReceiptResponse() { }
    }

    // === Print Receipt ===
    public class PrintReceiptBaseRequest
    {
        public List<EMarkReceiptItem> receipt { get; set; } = new List<EMarkReceiptItem>();

        public PrintReceiptBaseRequest() { }
    }

    /// <summary>
    /// Adds nothing to the base; only the type name differs.
    /// </summary>
    public class PrintRequest : PrintReceiptBaseRequest
    {
        public PrintRequest() { }
    }

    /// <summary>
    /// Shared result shape for both print and return calls.
    /// </summary>
    public class PrintReceiptBaseResponse : ErrorDetailsResponse
    {
        public bool succeed { get; set; }
        public long receipt_print_time { get; set; }
        public int receipt_id { get; set; }
        public string crn { get; set; } = string.Empty;

        public PrintReceiptBaseResponse() { }
    }

    public class PrintResponse : PrintReceiptBaseResponse
    {
        public PrintResponse() { }
    }

    // === Refresh Token ===
    public class RefreshTokenResponse
    {
        public string token { get; set; } = string.Empty;
        public string refresh_token { get; set; } = string.Empty;

        public RefreshTokenResponse() { }
    }

    // === Return Receipt ===
    public class ReturnReceiptRequest : PrintReceiptBaseRequest
    {
        /// <summary>
        /// A return adds the original receipt's id and crn to the item list it inherits.
        /// </summary>
        public int receipt_id { get; set; }
        public string crn { get; set; } = string.Empty;

        public ReturnReceiptRequest() { }
    }

    public class ReturnReceiptResponse : PrintReceiptBaseResponse
    {
        public ReturnReceiptResponse() { }
    }
}
