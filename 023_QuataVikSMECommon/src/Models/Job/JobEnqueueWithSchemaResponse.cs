/*
 * Pairs a job's Guid Id with a Schema, without deriving from JobEnqueueResponse.
 */
using QuataVik.SME.Common.Models.Data;

namespace QuataVik.SME.Common.Models.Job;

public class JobEnqueueWithSchemaResponse
{
    public Guid Id { get; set; }

    public Schema Schema { get; set; }
}
