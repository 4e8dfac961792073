/*
 * Whether an invoice is locked, plus the sign task Id, which JSON carries as "taskId".
 */
using System.Text.Json.Serialization;

namespace QuataVik.TaxService.Models.Dispatcher
{
    public class InvoiceLockStatus
    {
        public bool IsLock { get; set; }
        [JsonInclude]
        [JsonPropertyName("taskId")]
        public Guid SignTaskId { get; set; }
    }
}
