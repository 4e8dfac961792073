/*
 * ECR print result for a bill return: bonus and prepayment out amounts, the check, the return rows
 * and the return document.
 */
using QuataVik.SME.Trade.Common.Models.Documents;
using static QuataVik.SME.Trade.Common.Models.Documents.MTInvoiceBase;
using static QuataVik.SME.Trade.Common.Models.Documents.MTReturnFromCustomerBase;
using System.Collections.Generic;

namespace QuataVik.SME.Trade.Common.Models.PrintableElements
{
    public class MTBillReturnWithECRResponse : DocWithECRResponse
    {
        public decimal AccumulatedBonusSum { get; set; }
        public string? BaseDocPrePaymentECRNum { get; set; }
        public decimal PrePaymentCashOutAmount { get; set; }
        public decimal PrePaymentCardOutAmount { get; set; }
        public decimal PrePaymentTotalOutAmount { get; set; }
        public ECRCheckInfo<MTInvoiceSpecificationRow> MTBillReturnECRCheck { get; set; } = new();
        public List<MTRetFromCustSpecificationRow>? MTBillReturnList { get; set; }
        public MTBillReturn? MTBillReturnDoc { get; set; }
    }
}
