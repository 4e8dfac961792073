/*
 * Carries an actual percentage, an amount, a total repayment amount, a text about the amount check
 * and a list of file links, all as plain get/set properties.
 */
using QuataVik.InternetBank.Web.API.Common.Models;
using System.Collections.Generic;

namespace QuataVik.InternetBank.Web.API.Common
{
	public class CheckActualPercentAndAmountsParams
	{
		public CheckActualPercentAndAmountsParams()
		{
		}

		/// <summary>
		/// The three decimals are non-nullable and read as 0 when never assigned.
		/// </summary>
		private decimal _ActualPercent;
		public decimal ActualPercent
		{
			get { return _ActualPercent; }
			set { _ActualPercent = value; }
		}

		private decimal _Amount;
		public decimal Amount
		{
			get { return _Amount; }
			set { _Amount = value; }
		}

		private decimal _TotalRepaymentAmount;
		public decimal TotalRepaymentAmount
		{
			get { return _TotalRepaymentAmount; }
			set { _TotalRepaymentAmount = value; }
		}

		private string _AmountCheckText;
		public string AmountCheckText
		{
			get { return _AmountCheckText; }
			set { _AmountCheckText = value; }
		}

		/// <summary>
		/// The constructor never creates this list, so it stays null until one is assigned, and
		/// readers must handle null.
		/// </summary>
		private List<OpenCreditFilesLink> _FileLinks;
		public List<OpenCreditFilesLink> FileLinks
		{
			get { return _FileLinks; }
			set { _FileLinks = value; }
		}
	}
}
