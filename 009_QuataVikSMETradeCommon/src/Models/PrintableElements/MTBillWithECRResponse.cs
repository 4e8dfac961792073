/*
 * ECR print result for a bill: bonus sums, prepayment cash, card and total amounts, the check, the
 * item rows and the bill itself.
 */
using QuataVik.SME.Trade.Common.Models.Documents;
using static QuataVik.SME.Trade.Common.Models.Documents.MTInvoiceBase;
using System.Collections.Generic;

namespace QuataVik.SME.Trade.Common.Models.PrintableElements
{
    public class MTBillWithECRResponse : DocWithECRResponse
    {
        /// <summary>
        /// The explicit = 0 matches the decimal default, so these initializers change no value.
        /// </summary>
        public decimal SumAddedBonus { get; set; } = 0;
        public decimal SummaPrePayment { get; set; } = 0;
        public decimal SummaAccumulatedBonus { get; set; } = 0;
        public decimal PrePaymentCashAmount { get; set; } = 0;
        public decimal PrePaymentCardAmount { get; set; } = 0;
        public decimal PrePaymentTotalAmount { get; set; } = 0;
        public ECRCheckInfo<MTInvoiceSpecificationRow> MTBillECRCheck { get; set; } = new();
        public List<MTInvoiceSpecificationRow>? MTList { get; set; }
        public MTBill? MTBillDoc { get; set; }
    }
}
