/*
 * One failed goods-to-segment change: the good and segment codes plus the exception model for the
 * failure.
 */
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.Common.Models.DPR
{
    public class GoodsBySegmentsChangeResponseModel
    {
        public string? GoodCode { get; set; }
        public string? SegmentCode { get; set; }
        public ExceptionModel? Exception { get; set; }
    }
}
