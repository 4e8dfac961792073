/*
 * ECR print result for a cash payout, with a check whose item rows are CashCacheRow.
 */
using QuataVik.SME.Trade.Common.Models.Caches;

namespace QuataVik.SME.Trade.Common.Models.PrintableElements
{
    public class CashOutWithECRResponse : DocWithECRResponse
    {
        public ECRCheckInfo<CashCacheRow> CashOutECRCheck { get; set; } = new();
    }
}
