/*
 * Names a job to stop by Id, with a flag to suppress post-processing.
 */
namespace QuataVik.SME.Common.Models.Job;

public class JobStopRequest
{
    public Guid Id { get; set; }

    public bool SuppressPostProcessing { get; set; }
}
