/*
 * Payment order document with payer and receiver requisites, a bank account code, and a nullable
 * flag and balance; every string starts null.
 */
using QuataVik.SME.Common.CustomTypes;

namespace QuataVik.SME.Trade.Common.Models.Documents;

public class PayOrder : TradeDocument
{
    public string AccountInBankCode { get; set; }
    public string PayerName { get; set; }
    public string PayerSettlAcc { get; set; }
    public string PayerTaxCode { get; set; }
    public string ReceiverName { get; set; }
    public string ReceiverSettlAcc { get; set; }
    public string ReceiverTaxCode { get; set; }
    public string ReceiverLegalStatus { get; set; }
    public string PaymentAim { get; set; }
    /// <summary>
    /// Nullable, so null marks the flag as not given, distinct from false.
    /// </summary>
    public bool? IsCreateFromConvert { get; set; }
    public decimal? PartnerRem { get; set; }
  
}
