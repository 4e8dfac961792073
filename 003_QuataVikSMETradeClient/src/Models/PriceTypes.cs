/*
 * Plain data for a price type: code, caption, currency code, a Round setting kept as a string, and
 * a VAT flag.
 */
namespace QuataVik.SME.Trade.Client.Models
{
    public class PriceTypes
    {
        public string Code { get; set; }
        public string Caption { get; set; }
        public string CurrCode { get; set; }
        public string Round { get; set; }
        public bool VAT { get; set; }
    }
}
