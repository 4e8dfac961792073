/*
 * ECR print result for a cash receipt, with a check whose item rows are CashCacheRow.
 */
using QuataVik.SME.Trade.Common.Models.Caches;

namespace QuataVik.SME.Trade.Common.Models.PrintableElements
{
    public class CashInWithECRResponse : DocWithECRResponse
    {
        public ECRCheckInfo<CashCacheRow> CashInECRCheck { get; set; } = new();
    }
}
