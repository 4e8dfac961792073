/*
 * Progress over DPRProgressPhase phases, extended with a UIRequestData value.
 */
using QuataVik.SME.Common.Models.UIRequests;

namespace QuataVik.SME.Common.Models.Job;

public class DPRProgress : ProgressBase<DPRProgressPhase>
{
    public UIRequestData UIRequestData { get; set; }
}
