/*
 * Asks for a job's result by Id, with a Delete flag passed alongside.
 */
namespace QuataVik.SME.Common.Models.Job;

public class JobResultRequest
{
    public Guid Id { get; set; }

    public bool Delete { get; set; }
}
