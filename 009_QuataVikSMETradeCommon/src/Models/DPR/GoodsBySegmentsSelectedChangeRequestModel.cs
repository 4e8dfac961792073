/*
 * Request naming goods codes, a segment to add them to and a segment to remove them from.
 */
namespace QuataVik.SME.Trade.Common.Models.DPR;

public class GoodsBySegmentsSelectedChangeRequestModel
{
    public List<string>? GoodsCodes { get; set; }
    public string? AddToSegmentCode { get; set; }
    public string? RemoveFromSegmentCode { get; set; }
}
