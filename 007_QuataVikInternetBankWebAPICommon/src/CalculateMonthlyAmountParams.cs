/*
 * Holds the document Guid, a requested amount and a Duration for a monthly-amount calculation,
 * each a plain get/set property with no checks.
 */
using QuataVik.InternetBank.Web.API.Common.Models;
using System;

namespace QuataVik.InternetBank.Web.API.Common
{
	public class CalculateMonthlyAmountParams
	{
		public CalculateMonthlyAmountParams()
		{
		}

		private Guid _DocumentId;
		public Guid DocumentId
		{
			get { return _DocumentId; }
			set { _DocumentId = value; }
		}

		/// <summary>
		/// Amount is a non-nullable decimal, so an unset amount reads as 0.
		/// </summary>
		private decimal _Amount;
		public decimal Amount
		{
			get { return _Amount; }
			set { _Amount = value; }
		}

		private Duration _Duration;
		public Duration Duration
		{
			get { return _Duration; }
			set { _Duration = value; }
		}
	}

}
