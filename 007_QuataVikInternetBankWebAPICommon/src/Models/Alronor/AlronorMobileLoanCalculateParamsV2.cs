/*
 * Carries the inputs for a V2 loan calculation: an application id, a whole-number Amount, a
 * requested period paired with a DurationType value, and a decimal Percent.
 */
using Newtonsoft.Json;
using QuataVik.OnlineBanking.Common.Alronor;

namespace QuataVik.InternetBank.Web.API.Common.Models.Alronor
{
	public class AlronorMobileLoanCalculateParamsV2
	{
		private int _ApplicationId;
		private int _Amount;
		/// <summary>
		/// ReqPeriod takes the place of Duration in AlronorMobileLoanCalculateParams. It is paired
		/// with the DurationType enum from QuataVik.OnlineBanking.Common.Alronor.
		/// </summary>
		private int _ReqPeriod;
		private AlronorMobileLoanDurationType _DurationType;
		private decimal _Percent;

		public AlronorMobileLoanCalculateParamsV2()
		{
		}

		/// <summary>
		/// ApplicationId is an int here, while AlronorMobileLoan holds a System.Guid, so one cannot
		/// be assigned to the other directly.
		/// </summary>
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

		public int ReqPeriod
		{
			get
			{
				return _ReqPeriod;
			}
			set
			{
				_ReqPeriod = value;
			}
		}

		public AlronorMobileLoanDurationType DurationType
		{
			get
			{
				return _DurationType;
			}
			set
			{
				_DurationType = value;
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
