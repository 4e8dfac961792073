/*
 * Result of a selected-goods segment change, given as a list of per-good error entries.
 */
namespace QuataVik.SME.Trade.Common.Models.DPR;

public class GoodsBySegmentsSelectedChangeResponseModel
{
    public List<GoodsBySegmentsChangeResponseModel>? Exceptions { get; set; }
}
