/*
 * Commodity dictionary entry keyed by Guid, with a separate integer OriginalId, a code, two name
 * fields, an optional start and expiry date and an optional measure Guid.
 */
namespace QuataVik.TaxService.Models.Dictionaries
{
    public class Commodity
    {
        public Guid Id { get; set; }
        public int OriginalId { get; set; }
        public string Code { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public string NameRu { get; set; } = string.Empty;        
        public DateTime? StartDate { get; set; }
        public DateTime? ExpireDate { get; set; }
        public Guid? CommodityMeasureId { get; set; }
    }
}
