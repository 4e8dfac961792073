/*
 * One failed item of a sign task: its invoice identity, status text and serial number, errors by
 * key and warnings. Errors and Warnings stay null unless assigned.
 */
namespace QuataVik.TaxService.Models.Dispatcher
{
    public class FailedSignTaskItems
    {
        public Guid Id { get; set; }
        public Guid SignTaskId { get; set; }
        public Guid InvoiceId { get; set; }
        public string Status { get; set; } = string.Empty;
        public string InvoiceType { get; set; } = string.Empty;
        public string SerialNo { get; set; } = string.Empty;
        public Dictionary<string, string> Errors { get; set; }
        public List<string> Warnings { get; set; }
    }
}
