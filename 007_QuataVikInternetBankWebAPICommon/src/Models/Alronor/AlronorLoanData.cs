/*
 * Holds one loan product's limits and pricing as plain settable values: a code, name and currency,
 * bounds for amount, term and age, a rate with its RateDivision, step sizes, fees and a note. Each
 * property reads and writes its own private field with no checks or derived values, so whatever a
 * caller sets is returned unchanged.
 */
using Newtonsoft.Json;

namespace QuataVik.InternetBank.Web.API.Common.Models.Alronor
{
	public class AlronorLoanData
	{
		private string _Code;
		private string _Name;
		private string _Currency;
		/// <summary>
		/// MinimumAmount and MaximumAmount are decimals, like the rate and fee values. The month,
		/// step and age values are ints, so AmountStep cannot hold a fractional step. Nothing here
		/// ties a minimum to its maximum.
		/// </summary>
		private decimal _MinimumAmount;
		private decimal _MaximumAmount;
		private decimal _Rate;
		/// <summary>
		/// RateDivision is stored apart from Rate, and nothing in this class combines the two, so
		/// code that uses the rate must apply it itself.
		/// </summary>
		private int _RateDivision;
		private int _MinimumMonth;
		private int _MaximumMonth;
		private int _MonthStep;
		private decimal _MonthlyPaymentPercent;
		private decimal _ServiceFeeFixed;
		private decimal _ServiceFeePercent;
		private int _AmountStep;
		private string _Note;
		private int _MaximumAge;
		private int _MinimumAge;

		/// <summary>
		/// The empty constructor leaves every number at zero and every string null until a caller
		/// sets it.
		/// </summary>
		public AlronorLoanData()
		{
		}

		public string Code
		{
			get
			{
				return _Code;
			}
			set
			{
				_Code = value;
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

		public decimal MinimumAmount
		{
			get
			{
				return _MinimumAmount;
			}
			set
			{
				_MinimumAmount = value;
			}
		}

		public decimal MaximumAmount
		{
			get
			{
				return _MaximumAmount;
			}
			set
			{
				_MaximumAmount = value;
			}
		}

		public decimal Rate
		{
			get
			{
				return _Rate;
			}
			set
			{
				_Rate = value;
			}
		}

		public int RateDivision
		{
			get
			{
				return _RateDivision;
			}
			set
			{
				_RateDivision = value;
			}
		}

		public int MinimumMonth
		{
			get
			{
				return _MinimumMonth;
			}
			set
			{
				_MinimumMonth = value;
			}
		}

		public int MaximumMonth
		{
			get
			{
				return _MaximumMonth;
			}
			set
			{
				_MaximumMonth = value;
			}
		}

		public int MonthStep
		{
			get
			{
				return _MonthStep;
			}
			set
			{
				_MonthStep = value;
			}
		}

		public decimal MonthlyPaymentPercent
		{
			get
			{
				return _MonthlyPaymentPercent;
			}
			set
			{
				_MonthlyPaymentPercent = value;
			}
		}

		public decimal ServiceFeeFixed
		{
			get
			{
				return _ServiceFeeFixed;
			}
			set
			{
				_ServiceFeeFixed = value;
			}
		}

		public decimal ServiceFeePercent
		{
			get
			{
				return _ServiceFeePercent;
			}
			set
			{
				_ServiceFeePercent = value;
			}
		}

		public int AmountStep
		{
			get
			{
				return _AmountStep;
			}
			set
			{
				_AmountStep = value;
			}
		}

		public string Note
		{
			get
			{
				return _Note;
			}
			set
			{
				_Note = value;
			}
		}

		public int MaximumAge
		{
			get
			{
				return _MaximumAge;
			}
			set
			{
				_MaximumAge = value;
			}
		}

		public int MinimumAge
		{
			get
			{
				return _MinimumAge;
			}
			set
			{
				_MinimumAge = value;
			}
		}
	}
}
