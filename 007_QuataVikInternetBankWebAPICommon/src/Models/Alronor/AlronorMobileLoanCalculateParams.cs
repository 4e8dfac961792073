using Newtonsoft.Json;

namespace QuataVik.InternetBank.Web.API.Common.Models.Alronor
{
	/// <summary>
	/// Calculation request; ApplicationId is an int here, while the offer classes carry a Guid
	/// ApplicationId, so the two are not interchangeable.
	/// </summary>
	public class AlronorMobileLoanCalculateParams
	{
		private int _ApplicationId;
		/// <summary>
		/// Amount is a whole number because it is an int, unlike the decimal amounts in
		/// AlronorLoanData.
		/// </summary>
		private int _Amount;
		private int _Duration;
		private decimal _Percent;

		public AlronorMobileLoanCalculateParams()
		{
		}

		public int ApplicationId
		{
			get
			{
				return _ApplicationId;
			}
			set
			{
				_ApplicationId = value;
			}
		}

		public int Amount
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

		public int Duration
		{
			get
			{
				return _Duration;
			}
			set
			{
				_Duration = value;
			}
		}

		public decimal Percent
		{
			get
			{
				return _Percent;
			}
			set
			{
				_Percent = value;
			}
		}
	}
}
