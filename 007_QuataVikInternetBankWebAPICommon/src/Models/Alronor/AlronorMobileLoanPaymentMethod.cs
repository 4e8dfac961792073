/*
 * Names a payment method by an int Id and a Name string. Id is zero and Name is null until set.
 */
using Newtonsoft.Json;

namespace QuataVik.InternetBank.Web.API.Common.Models.Alronor
{
	public class AlronorMobileLoanPaymentMethod
	{
		private int _Id;
		private string _Name;

		public AlronorMobileLoanPaymentMethod()
		{
		}

		public int Id
		{
			get
			{
				return _Id;
			}
			set
			{
				_Id = value;
			}
		}

		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				_Name = value;
			}
		}
	}
}
