/*
 * Session report filter adding an optional session Id, and the row type returned for each session.
 */
using System;

namespace QuataVik.OpenBanking.Api.Common
{
    public class GetSessionReportParams : BaseReportParams
    {
        public Guid? SessionId { get; set; }
    }

    public class SessionReportRow
    {
        public Guid Id { get; set; }
        public string? BankId { get; set; }
        public string ClientId { get; set; } = string.Empty;
        public string UserId { get; set; } = string.Empty;
        public string? ClientName { get; set; }
        public SessionStatus Status { get; set; }
        /// <summary>
        /// SystemType is a raw byte here, unlike the enum used in the document rows.
        /// </summary>
        public byte SystemType { get; set; }
        public DateTime? RefreshTokenExpiresAt { get; set; }
    }
}
