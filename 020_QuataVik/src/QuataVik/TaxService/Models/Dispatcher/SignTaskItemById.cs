/*
 * One item of a sign task as fetched by Id. Warnings is a single string here rather than a list.
 * InvoiceTypeCaption is looked up from InvoiceType on each read and kept out of JSON.
 */
using QuataVik.TaxService.Enums;
using System.Text.Json.Serialization;

namespace QuataVik.TaxService.Models.Dispatcher
{
    public class SignTaskItemById
    {
        public Guid Id { get; set; }
        public Guid SignTaskId { get; set; }
        public Guid InvoiceId { get; set; }
        public string Status { get; set; } = string.Empty;
        public string InvoiceType { get; set; } = string.Empty;
        [JsonIgnore]
        public string InvoiceTypeCaption 
        { 
            get 
            {
                return EncodeDecodeTypes.GetInvoiceTypeCaption(InvoiceType);
            } 
        }
        public string FailMessage { get; set; } = string.Empty;
        public string Warnings { get; set; } = string.Empty;
        public string SerialNo { get; set; } = string.Empty;
    }
}
