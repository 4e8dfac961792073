/*
 * Actor kinds for audit records, a document report row, and filters for querying documents. The
 * actor enum fixes explicit byte values, so reordering its members does not change their numeric
 * values.
 */
using System;

namespace QuataVik.OpenBanking.Api.Common
{
    public enum ReportAuditActorType : byte
    {
        System = 0,
        Administrator = 1,
        User = 2
    }

    public class DocumentReportRow
    {
        public Guid Id { get; set; }
        public Guid SessionId { get; set; }
        public string BankId { get; set; } = string.Empty;
        /// <summary>
        /// Initialized with null!, so these strings are null until assigned despite their
        /// non-nullable type.
        /// </summary>
        public string ClientId { get; set; } = null!;
        public string UserId { get; set; } = null!;
        public string ClientName { get; set; } = null!;
        public string Type { get; set; } = string.Empty;
        public DocumentProcessingStatus ProcessingStatus { get; set; }
        public SystemType SystemType { get; set; }
        public DateTime CreationDate { get; set; }
        public string? ProcessingErrorMessage { get; set; }
    }

    public class GetDocumentsReportParams : BaseReportParams
    {
        public Guid? DocumentId { get; set; }
        public string? Type { get; set; }
    }
}
