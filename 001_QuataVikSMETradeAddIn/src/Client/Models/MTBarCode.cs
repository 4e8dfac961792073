/*
 * Pairs a goods code and a unit with one bar code; all three start as empty strings.
 */
namespace QuataVik.SME.Trade.AddIn.Client.Models
{
    public class MTBarCode: ExchangeBase
    {
        public string GoodsCode { get; set; } = string.Empty;
        public string Unit { get; set; } = string.Empty;
        public string BarCode { get; set; } = string.Empty;
    }
}
