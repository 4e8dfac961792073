/*
 * Holds a single Url string, which defaults to empty rather than null.
 */
namespace QuataVik.TaxService.Models
{
	public class InvoiceFile
	{
		public string Url { get; set; } = string.Empty;
	}
}
