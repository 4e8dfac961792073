/*
 * Extends JobUIRequestInner with a request body kept as a raw JsonElement, so its shape is not
 * fixed here.
 */
using System.Text.Json;

namespace QuataVik.SME.Common.Models.Job;

public class JobDPRRequestInner : JobUIRequestInner
{
    public JsonElement Request { get; set; }
}
