/*
 * Identifies a job by Guid Id; UIRequestResult derives from it to add data.
 */
namespace QuataVik.SME.Common.Models.Job;

public class JobProgressRequest
{
    public Guid Id { get; set; }
}
