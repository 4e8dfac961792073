/*
 * Row and parameter types for a document history report. Each row holds one operation on a
 * document, with its session, client and version details, and the parameters select the history by
 * a single Guid.
 */
using System;

namespace QuataVik.OpenBanking.Api.Common
{
    public class DocumentHistoryReportRow
    {
        public Guid DocumentId { get; set; }
        public Guid SessionId { get; set; }
        public string BankId { get; set; } = string.Empty;
        /// <summary>
        /// These start as null despite their non-nullable type; the null-forgiving initializer only
        /// silences warnings, so they hold null until assigned.
        /// </summary>
        public string ClientId { get; set; } = null!;
        public string UserId { get; set; } = null!;
        public string ClientName { get; set; } = null!;
        public string OperationType { get; set; } = string.Empty;
        public SystemType SystemType { get; set; }
        public string IpAddress { get; set; } = string.Empty;
        public DateTime OperationDate { get; set; }
        public string? ErrorMessage { get; set; }
        public string ClientVersion { get; set; } = string.Empty;
        public string ServerVersion { get; set; } = string.Empty;
    }

    public class GetDocumentHistoryReportParams
    {
        public Guid Id { get; set; }
    }
}
