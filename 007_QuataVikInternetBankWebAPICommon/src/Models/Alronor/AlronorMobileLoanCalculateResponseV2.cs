/*
 * Holds a V2 calculation result: the approved amount, an approved period in place of a month
 * count, and a double AmountIndex. All three are zero until set.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models.Alronor
{
	public class AlronorMobileLoanCalculateResponseV2
	{
		private int _ScoreApprovedAmount;
		/// <summary>
		/// ScoreApprovedPeriod replaces the ScoreApprovedMonth of
		/// AlronorMobileLoanCalculateResponse.
		/// </summary>
		private int _ScoreApprovedPeriod;
		private double _AmountIndex;

		public AlronorMobileLoanCalculateResponseV2()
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

		public int ScoreApprovedPeriod
		{
			get
			{
				return _ScoreApprovedPeriod;
			}
			set
			{
				_ScoreApprovedPeriod = value;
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
