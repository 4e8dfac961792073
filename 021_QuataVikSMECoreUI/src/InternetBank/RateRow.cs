/*
 * One exchange rate between two currencies, with amount currency, RateFor code, label and value.
 */
namespace QuataVik.SME.Core.UI.InternetBank
{
    public class RateRow
    {
        public string Currency1 { get; set; }
        public string Currency2 { get; set; }
        public string AmountCurrency { get; set; }
        public short RateFor { get; set; }
        public string RateLabel { get; set; }
        public decimal RateValue { get; set; }
    }
}
