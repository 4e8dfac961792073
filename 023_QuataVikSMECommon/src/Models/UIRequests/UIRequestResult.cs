/*
 * Answers a job's UI request with the inherited job Id plus a JsonElement payload.
 */
using QuataVik.SME.Common.Models.Job;
using System.Text.Json;

namespace QuataVik.SME.Common.Models.UIRequests;

public class UIRequestResult : JobProgressRequest
{
    public JsonElement Data { get; set; }
}
