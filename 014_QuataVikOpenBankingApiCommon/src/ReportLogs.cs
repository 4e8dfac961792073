/*
 * Parameters for filtering and fetching Seq log entries, and a detailed entry that adds rendered
 * message and exception text to the base entry.
 */
using Newtonsoft.Json;
using System;

namespace QuataVik.OpenBanking.Api.Common
{
    public class SeqLogFilterParams : BaseReportParams
    {
        /// <summary>
        /// Defaults to 100 when the caller does not set it.
        /// </summary>
        public int Count { get; set; } = 100;
        public string? ServiceName { get; set; }
        public string? AdditionalFilter { get; set; }
        public string? Level { get; set; }
    }

    public class GetSeqLogParams
    {
        public required string Id { get; set; }
    }

    public class SeqLogDetailedEntry : SeqLogEntry
    {
        public string RenderedMessage { get; set; } = string.Empty;
        public string Exception { get; set; } = string.Empty;
    }
}
