/*
 * Holds two amount-and-currency pairs as public fields with no checks.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class Commission
    {
        public decimal Amount;
        public string Currency;
        public decimal Amount2;
        public string Currency2;
    }
}
