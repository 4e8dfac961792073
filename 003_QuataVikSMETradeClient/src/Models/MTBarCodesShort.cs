/*
 * Minimal record linking a BarCode to an MTCode and a QntUnit.
 */
namespace QuataVik.SME.Trade.Client.Models
{
    public class MTBarCodesShort
    {
        public string BarCode { get; set; }
        public string MTCode { get; set; }
        public string QntUnit { get; set; }
    }
}
