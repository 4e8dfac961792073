/*
 * Pairs a currency string with an int OrderId. The class itself sorts nothing, and both values
 * keep their defaults until set.
 */
using Newtonsoft.Json;

namespace QuataVik.InternetBank.Web.API.Common.Models.Alronor
{
	public class AlronorMobileLoanCurrency
	{
		private string _Currency;
		private int _OrderId;

		public AlronorMobileLoanCurrency()
		{
		}

		public string Currency
		{
			get
			{
				return _Currency;
			}
			set
			{
				_Currency = value;
			}
		}

		public int OrderId
		{
			get
			{
				return _OrderId;
			}
			set
			{
				_OrderId = value;
			}
		}
	}
}
