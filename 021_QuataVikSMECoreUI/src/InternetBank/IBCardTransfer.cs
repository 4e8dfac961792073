/*
 * A card payment that adds receiver card and country, a commission amount and a charge account.
 */
namespace QuataVik.SME.Core.UI.InternetBank
{
    public class IBCardTransfer : IBPayment
    {
        public string ReceiverCardNumber { get; set; }
        public string ReceiverCountryCode { get; set; }
        public decimal CommissionAmount { get; set; }
        public string ChargeAcc { get; set; }
    }
}
