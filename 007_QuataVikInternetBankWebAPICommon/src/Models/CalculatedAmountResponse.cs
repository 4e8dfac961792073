/*
 * Wraps a single calculated decimal Amount, which is 0 until set.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class CalculatedAmountResponse
    {
        private decimal _Amount;
        public decimal Amount
        {
		get { return _Amount; }
		set { _Amount = value; }
		}
    }
}
