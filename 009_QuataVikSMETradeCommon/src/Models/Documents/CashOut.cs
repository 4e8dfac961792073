/*
 * Cash payout document model on TradeDocument. It holds operation, desk, employee, acquiring group
 * and bank account, non-cash method and POS data, receiver, basis and passport text, the ECR
 * return check, partner remainder and an internet-bank key.
 */
using System.Runtime.CompilerServices;
using QuataVik.SME.Common.Models.InternetBank;
using QuataVik.SME.Trade.Common.CustomTypes;

namespace QuataVik.SME.Trade.Common.Models.Documents
{
    public class CashOut : TradeDocument
    {
        public string? OpType { get; set; }
        public string? CashInDesk { get; set; }
        public string? Employee { get; set; }
        /// <summary>
        /// Nullable and left null by default, unlike the CashIn group, which starts as a new
        /// instance.
        /// </summary>
        public PartnerContractGroup? BankAcquiringPartnerGroup { get; set; }
        public string? AccountInBankCode { get; set; }
        public short? NonCashPaymentMethod { get; set; }
        public string? POSTerminalType { get; set; }
        public string? ReceiverName { get; set; }
        public string? Base { get; set; }
        public string? Appendix { get; set; }
        public string? NPassport { get; set; }
        public string? ECRReturnCheckNum { get; set; }
        /// <summary>
        /// Holds "ECRReturnCheckNum" via nameof, so renaming the property updates this constant
        /// too.
        /// </summary>
        public const string PropECRReturnCheckNum = nameof(ECRReturnCheckNum);
        public decimal PartnerRem { get; set; }
        public bool PaymentRefundAccepted { get; set; }
        public string? POSTerminalAddress { get; set; }
        public IBTransactionMappingRequest? IBKey { get; set; } //InternetBank Key
    };
}
