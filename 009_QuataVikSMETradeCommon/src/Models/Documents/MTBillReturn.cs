
/*
 * Bill return document model on MTReturnFromCustomerBase. It holds change and credit sums, the
 * base document's cash, card and prepayment sums, prepayment check numbers, cash and card out
 * amounts, and POS terminal data.
 */
namespace QuataVik.SME.Trade.Common.Models.Documents
{
    public class MTBillReturn : MTReturnFromCustomerBase
    {
        /// <summary>
        /// Sums here are plain decimals defaulting to 0, unlike the nullable sums on MTBill.
        /// </summary>
        public decimal SummaChange { get; set; }
        public decimal BaseDocSummaCash { get; set; }
        public decimal BaseDocSummaPlCard { get; set; }
        public decimal SummaCredit { get; set; }
        public decimal BaseDocSummaPrePayment { get; set; }
        public string? POSTerminalType { get; set; }
        public string? PrePaymentECRCheckNum { get; set; }
        public string? BasePrePaymentECRCheckNum { get; set; }
        public decimal PrePaymentCashOutAmount { get; set; }
        public decimal PrePaymentCardOutAmount { get; set; }
        //Признак того, что возврат будет по терминалу
        public short NonCashPaymentMethod { get; set; }
        public string? POSTerminalAddress { get; set; }
    }
}
