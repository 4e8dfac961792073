/*
 * Extends JobEnqueueResponse, which carries the job Id, with a DPRInfoExtended payload.
 */
using QuataVik.SME.Common.Models.DPR;

namespace QuataVik.SME.Common.Models.Job;

public class DPRJobEnqueueResponse : JobEnqueueResponse
{
    public DPRInfoExtended Info { get; set; }
}
