/*
 * Cash receipt document model on TradeDocument. It holds operation, desk, employee and bank
 * account, non-cash method and POS terminal data, payer and basis text, ECR check and payment IDs,
 * signatories, partner remainder and an internet-bank key.
 */
using System.Runtime.CompilerServices;
using QuataVik.SME.Common.Models.InternetBank;
using QuataVik.SME.Trade.Common.CustomTypes;

namespace QuataVik.SME.Trade.Common.Models.Documents
{
    public class CashIn : TradeDocument
    {
        public string? OpType { get; set; }
        public string? CashOutDesk { get; set; }
        public string? Employee { get; set; }
        public string? AccountInBankCode { get; set; }
        public short? NonCashPaymentMethod { get; set; }
        public string? POSTerminalType { get; set; }
        public string? PayerName { get; set; }
        public string? Base { get; set; }
        public string? Appendix { get; set; }
        public string? ECRCheckNum { get; set; }
        /// <summary>
        /// nameof yields the string "ECRCheckNum", so code can name this property without a
        /// literal, and a rename keeps both in step. PropPaymentId and PropPaymentAccepted follow
        /// the same pattern.
        /// </summary>
        public const string PropECRCheckNum = nameof(ECRCheckNum);
        public string? PaymentId { get; set; }
        public const string PropPaymentId = nameof(PaymentId);
        public bool PrintPartnerTinOnCheck { get; set; }
        public string? ChiefAccountant { get; set; }
        public string? Cashier { get; set; }
        /// <summary>
        /// Nullable, so it has a third state, null, that the plain bool on MTBill cannot hold.
        /// </summary>
        public bool? PaymentAccepted { get; set; }
        public const string PropPaymentAccepted = nameof(PaymentAccepted);
        public decimal PartnerRem { get; set; }
        /// <summary>
        /// Created here, so it is non-null by default, unlike the nullable group on CashOut.
        /// </summary>
        public PartnerContractGroup BankAcquiringPartnerGroup { get; set;} = new();
        public string? ECRCRN { get; set; }
        public string? POSTerminalID { get; set; }
        public string? POSTerminalAddress { get; set; }
        public IBTransactionMappingRequest? IBKey { get; set; } //InternetBank Key
    };
}
