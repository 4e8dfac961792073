/*
 * Measure dictionary entry with a Guid key, a separate integer OriginalId, a code and two name
 * fields.
 */
namespace QuataVik.TaxService.Models.Dictionaries
{
    public class CommodityMeasure
    {
        public Guid Id { get; set; }
        public int OriginalId { get; set; }
        public string Code { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public string NameRu { get; set; } = string.Empty;
        
    }
}
