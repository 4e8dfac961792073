/*
 * Reports an enqueued job by its Guid Id; DPRJobEnqueueResponse extends it.
 */
namespace QuataVik.SME.Common.Models.Job;

public class JobEnqueueResponse
{ 
    public Guid Id { get; set; }
}
