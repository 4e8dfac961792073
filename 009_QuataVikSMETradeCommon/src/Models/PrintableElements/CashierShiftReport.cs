/*
 * Printable cashier shift report: a caption and the cashier shift cache row it shows.
 */
using QuataVik.SME.Common.Models.PrintableElements;
using QuataVik.SME.Trade.Common.Models.Caches;

namespace QuataVik.SME.Trade.Common.Models.PrintableElements
{
    public class CashierShiftReport : PrintableElement
    {
        public string? Caption { get; set; }
        public CashierShiftCacheRow? CashierShiftRow { get; set; }
    }
}
