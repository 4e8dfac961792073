/*
 * A payment document split across several receivers. Header fields hold payer, tax code, social
 * card and document identity, and the Rows list holds each receiver's name, account and amount.
 */
namespace QuataVik.SME.Core.UI.InternetBank
{
    public class IBWGPayment
    {
        public DateTime Date { get; set; }
        public decimal Amount { get; set; }
        public string Currency { get; set; }
        public string Details { get; set; }
        public Guid DocId { get; set; }
        public byte DocState { get; set; }
        public short DocType { get; set; }
        public string DocNum { get; set; }
        public string PayerAcc { get; set; }
        public string TaxCode { get; set; }
        public string SocialCard { get; set; }
        public bool IsManuallyEntered { get; set; }
        /// <summary>
        /// Starts as an empty list, not null, so rows can be added at once; nothing here checks
        /// that row amounts add up to Amount.
        /// </summary>
        public List<IBWGPaymentRow> Rows { get; set; } = [];
    }

    public class IBWGPaymentRow
    {
        public string Receiver { get; set; }
        public string ReceiverAcc { get; set; }
        public decimal Amount { get; set; }
    }
}
