/*
 * Country dictionary entry holding only a Guid key, a name and a code.
 */
namespace QuataVik.TaxService.Models.Dictionaries
{
    public class Country
    {
        public Guid Id { get; set; }
        public string Name { get; set; } = string.Empty;
        public string Code { get; set; } = string.Empty;
    }
}
