/*
 * Bill document model on MTInvoiceBase. It holds how the total splits into cash, card, credit,
 * bonus and prepayment, POS terminal and ECR check data, price list types, online store order
 * fields, acquiring and prepayment partner groups, and a discount log. Several properties have
 * matching Prop* name constants.
 */
using System.Collections.Generic;
using QuataVik.SME.Trade.Common.CustomTypes;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.Models.Documents
{
    public class MTBill : MTInvoiceBase
    {
        /// <summary>
        /// These sums are nullable decimals, so an unset amount (null) stays distinct from an
        /// entered 0.
        /// </summary>
        public decimal? SummaChange { get; set; }
        public decimal? SummaCash { get; set; }
        public decimal? SummaPlCard { get; set; }
        public decimal? SummaCredit { get; set; }
        public decimal? SummaPayByBonus { get; set; }
        public decimal? SummaAccumulatedBonus { get; set; }
        public decimal? SumAddedBonus { get; set; }
        public decimal? SummaPrePayment { get; set; }
        public bool? PrintPartnerTinOnCheck { get; set; }
        public string? POSTerminalID { get; set; }
        public string? POSTerminalAddress { get; set; }
        public string? POSTerminalType { get; set; }
        public string? POSCRN { get; set; }
        public string? ECRCheckNum { get; set; }
        /// <summary>
        /// nameof gives "ECRCheckNum". Like the other Prop* constants here, it follows renames of
        /// the property it names.
        /// </summary>
        public const string PropECRCheckNum = nameof(ECRCheckNum);
        public string? PrePaymentECRCheckNum { get; set; }
        public const string PropPrePaymentECRCheckNum = nameof(PrePaymentECRCheckNum);
        //Признак того, что операция безнал проводится по терминалу
        public short NonCashPaymentMethod { get; set; }
        public string? PriceListType { get; set; }
        public string? DiscountPriceListType { get; set; }
        /// <summary>
        /// The online store strings start empty, never null by default.
        /// </summary>
        public string OnlineStore { get; set; } = string.Empty;
        public string OnlineStoreOrderNumber { get; set; } = string.Empty;
        public string OnlineStoreOrderStatus { get; set; } = string.Empty;
        public string? PaymentId { get; set; }
        public const string PropPaymentId = nameof(PaymentId);
        /// <summary>
        /// Both partner groups are created up front, so readers need no null check unless something
        /// assigns null later.
        /// </summary>
        public PartnerContractGroup BankAcquiring { get; set; } = new();
        public PartnerContractGroup PrepaymentGroup { get; set; } = new();
        public bool PaymentAccepted { get; set; }
        public const string PropPaymentAccepted = nameof(PaymentAccepted);
        public const string PropIsCheckLimitAnswerYes = nameof(IsCheckLimitAnswerYes);
        /// <summary>
        /// Starts as an empty list, so rows can be added without creating it first.
        /// </summary>
        public List<DiscountLogRow> DiscountLogsList { get; set; } = new();
        public bool IsCheckLimitAnswerYesforOtherPartnerPrepayment { get; set; }
        public string? ECRCRN { get; set; }
        public decimal PrePaymentCashAmount { get; set; }
        public decimal PrePaymentCardAmount { get; set; }
    }
}
