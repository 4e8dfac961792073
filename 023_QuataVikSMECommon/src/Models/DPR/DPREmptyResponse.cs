/*
 * Memberless response type for DPR calls that return no data.
 */
namespace QuataVik.SME.Common.Models.DPR
{
    public class DPREmptyResponse
    {
    }
}
