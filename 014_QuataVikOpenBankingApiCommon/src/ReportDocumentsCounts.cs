/*
 * Types for a document count report: query parameters with filters and grouping switches, a result
 * row, an admin variant built on the base report parameters, and the date grouping enum. The row's
 * Type, BankId, UserId, SystemType and GroupDate are nullable, so a row can leave out any of those
 * dimensions.
 */
using QuataVik.OnlineBanking.Common.Enums;
using System;
using System.Collections.Generic;

namespace QuataVik.OpenBanking.Api.Common
{
    public class DocumentsCountsReportRow
    {
        public string? Type { get; set; }
        public string? BankId { get; set; }
        public string? UserId { get; set; }
        public SystemType? SystemType { get; set; }
        public DateTime? GroupDate { get; set; }
        public int Count { get; set; }
        public int? BillableCount { get; set; }
    }

    public class GetReportDocumentsCountsReportParams
    {
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public string? ClientId { get; set; }
        public string? UserId { get; set; }
        public string? ClientName { get; set; }
        /// <summary>
        /// This list and DocumentTypes start empty rather than null, so callers can add to them or
        /// iterate over them without null checks.
        /// </summary>
        public List<SystemType> SystemTypes { get; set; } = [];
        public bool GroupByUserId { get; set; }
        public bool GroupBySystemType { get; set; }
        public bool GroupByDocumentType { get; set; }
        public List<string> DocumentTypes { get; set; } = [];
        /// <summary>
        /// DateGroupingType and the nullable DateGroupingUnit are set separately. NoGrouping is
        /// zero, so it is what an unset DateGroupingType holds.
        /// </summary>
        public DateGroupingType DateGroupingType { get; set; }
        public int? DateGroupingUnit { get; set; }
    }

    public class GetAdminDocumentsCountsReportParams : BaseReportParams
    {
        public string? Type { get; set; }
        public DateGroupingType DateGroupingType { get; set; }
        public int? DateGroupingUnit { get; set; }
    }

    public enum DateGroupingType : byte
    {
        NoGrouping,
        ByDays,
        ByMonths,
        ByYears
    }
}
