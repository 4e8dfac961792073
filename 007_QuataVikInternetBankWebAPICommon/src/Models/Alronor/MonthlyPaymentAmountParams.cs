/*
 * Carries a loan type as a string, an int Term and a decimal Amount. Unlike
 * AlronorMobileLoanCalculateParams, Amount here can hold fractions, and LoanType is text rather
 * than the AlronorMobileLoanType enum.
 */
using Newtonsoft.Json.Serialization;

namespace QuataVik.InternetBank.Web.API.Common.Models.Alronor
{
	public class MonthlyPaymentAmountParams
	{
		private string _LoanType;
		private int _Term;
		private decimal _Amount;

		public MonthlyPaymentAmountParams()
		{
		}

		public string LoanType
		{
			get
			{
				return _LoanType;
			}
			set
			{
				_LoanType = value;
			}
		}

		public int Term
		{
			get
			{
				return _Term;
			}
			set
			{
				_Term = value;
			}
		}

		public decimal Amount
		{
			get
			{
				return _Amount;
			}
			set
			{
				_Amount = value;
			}
		}
	}
}
