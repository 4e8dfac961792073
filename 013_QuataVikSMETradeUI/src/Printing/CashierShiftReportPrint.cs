/*
 * Print model for a cashier shift report, registered under the shift report template type. It has
 * no logic of its own. A caller fills the report result, cash desk, shift number and shift times,
 * and each property is tagged with the name it prints under.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Printing;
using QuataVik.SME.Trade.Common.Models.ASReport;
using System;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Printing
{
    [PrintModel(PrintTemplateDocumentTypeSE.CashierShiftReportConst)]
    public class CashierShiftReportPrint : TradeDocumentPrintWrapper
    {
        [PrintDataMember("CashierShiftReport")]
        public CashierShiftReportResult CashierShiftReport { get; set; }

        [PrintDataMember("Cash")]
        public string CashDesk { get; set; }

        [PrintDataMember("CashierShiftNum")]
        public string CashierShiftNumber { get; set; }

        [PrintDataMember("CashierShiftStart")]
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Nullable, unlike StartDate, so the report can be printed with no shift end set.
        /// </summary>
        [PrintDataMember("CashierShiftEnd")]
        public DateTime? EndDate { get; set; }
    }
}
