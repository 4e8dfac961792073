/*
 * Wraps any object under one payload property, named in lowercase.
 */
namespace QuataVik.TaxService.Models
{
	public class Request
    {
		public object payload { get; set; }
	}
}
