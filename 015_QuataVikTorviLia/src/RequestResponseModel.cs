/*
 * One shape serves both as the request sent to the terminal and as the deserialized reply. The
 * JSON keys are the property names exactly as written. The client serializes with
 * WhenWritingDefault, so zero, false and null fields are left out of requests.
 */
using System.Diagnostics.CodeAnalysis;

namespace QuataVik.TorviLia
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public class RequestResponseModel
    {
        /// <summary>
        /// The reply must echo the request's value. Otherwise the client throws, unless the value
        /// is wait, which the client keeps reading past.
        /// </summary>
        public string? operation { get; set; }
        public long amount { get; set; }
        public long amountCashback { get; set; }
        public long currency { get; set; }
        public long CRN { get; set; }
        public long functionCode { get; set; }
        public string? rrn { get; set; }
        public string? refNum { get; set; }
        /// <summary>
        /// False in a reply makes the client throw TorviLiaException carrying that reply.
        /// </summary>
        public bool result { get; set; }
        public string? responseCode { get; set; }
        public string? responseText { get; set; }
        public string? merchantReceipt { get; set; }
        public string? cardholderReceipt { get; set; }
        public string? headerImageString { get; set; }
        public long receiptLineLength { get; set; }
        /// <summary>
        /// Seconds, read from wait replies. Values under 10 are raised to 10 before the deadline is
        /// reset.
        /// </summary>
        public long timeout { get; set; }
        public string? merchantName { get; set; }
        public long merchantId { get; set; }
        public string[]? merchantInfo { get; set; }
        public long acquirerId { get; set; }
        public long discount { get; set; }
        public long voidReason { get; set; }
    }
}
