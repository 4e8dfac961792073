/*
 * Links a goods code to a segment code as one exchange record; both codes default to empty
 * strings.
 */
using QuataVik.SME.Trade.AddIn.Client.Models;

namespace QuataVik.SME.Trade.AddIn.Client.Models
{
    public class GoodsBySegment : ExchangeBase
    {
        public string SegmentCode { get; set; } = string.Empty;
        public string MTCode { get; set; } = string.Empty;
    }
}
