/*
 * Line-item fields that the nested Item classes of the invoice models inherit: Ids, the parent
 * invoice Id, a sequence number, name, unit and quantity.
 */
using System.Text.Json.Serialization;

namespace QuataVik.TaxService.Models.AccDocs
{
    public class ItemBase
    {
        public Guid Id { get; set; }
        public Guid InvoiceId { get; set; }
        public int SeqNo { get; set; }
        public string Name { get; set; } = string.Empty;
        /// <summary>
        /// Read and written as JSON "totalValue".
        /// </summary>
        [JsonInclude]
        [JsonPropertyName("totalValue")]
        public decimal TotalWithoutTaxes { get; set; }
        public string Unit { get; set; } = string.Empty;
        public decimal Quantity { get; set; }

    }
}
