/*
 * Returns a calculation's approved amount and month count as ints, with an AmountIndex. All three
 * stay zero until set.
 */
using Newtonsoft.Json;

namespace QuataVik.InternetBank.Web.API.Common.Models.Alronor
{
	public class AlronorMobileLoanCalculateResponse
	{
		private int _ScoreApprovedAmount;
		private int _ScoreApprovedMonth;
		/// <summary>
		/// AmountIndex is a double, not a decimal, so it does not share the money type used in
		/// AlronorLoanData.
		/// </summary>
		private double _AmountIndex;

		public AlronorMobileLoanCalculateResponse()
		{
		}

		public int ScoreApprovedAmount
		{
			get
			{
				return _ScoreApprovedAmount;
			}
			set
			{
				_ScoreApprovedAmount = value;
			}
		}

		public int ScoreApprovedMonth
		{
			get
			{
				return _ScoreApprovedMonth;
			}
			set
			{
				_ScoreApprovedMonth = value;
			}
		}

		public double AmountIndex
		{
			get
			{
				return _AmountIndex;
			}
			set
			{
				_AmountIndex = value;
			}
		}
	}
}
