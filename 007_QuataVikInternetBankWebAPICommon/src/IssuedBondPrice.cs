/*
 * Wraps one decimal price as a result value; the price is zero until it is assigned.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class IssuedBondPrice
	{
        private decimal _Price;

        public IssuedBondPrice()
        {
        }
        #region Public Properties

        public decimal Price { get => _Price; set => _Price = value; }
        #endregion
    }
}
