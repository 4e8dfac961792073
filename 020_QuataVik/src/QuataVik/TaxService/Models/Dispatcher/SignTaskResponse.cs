/*
 * Outcome of a sign request: its Id, a SignState enum, a failure message and the failed items,
 * held in a list that starts empty rather than null.
 */
using QuataVik.TaxService.Enums;

namespace QuataVik.TaxService.Models.Dispatcher
{
    public class SignTaskResponse
    {
        public Guid RequestId { get; set; }
        public SignState State { get; set; }
        public string FailMessage { get; set; } = string.Empty;
        public List<FailedSignTaskItems> FailedSignTaskItems { get; set; }  = new List<FailedSignTaskItems>();
    }
}
