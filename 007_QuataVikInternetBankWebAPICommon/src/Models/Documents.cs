/*
 * Plain data holders for a compulsory enforcement record. CompulsoryEnforcement carries debtor and
 * plaintiff names, inquest id and date, four decimal amounts, an account, a department and a list
 * of CompulsoryEnforcementInfo entries, each pairing a plaintiff name with a payable amount. No
 * member computes or checks anything: values are set and read by callers, and only InquestDate has
 * custom JSON handling.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
	public class CompulsoryEnforcement
	{
		public CompulsoryEnforcement()
		{
		}

		#region Properties
		private string _DebtorName;
		public string DebtorName
		{
			get { return _DebtorName; }
			set { _DebtorName = value; }
		}

		private string _PlaintiffName;
		public string PlaintiffName
		{
			get { return _PlaintiffName; }
			set { _PlaintiffName = value; }
		}

		private string _InquestId;
		public string InquestId
		{
			get { return _InquestId; }
			set { _InquestId = value; }
		}

		private DateTime _InquestDate;
		/// <summary>
		/// Json.NET reads and writes this date through DateConverter instead of its default
		/// DateTime handling; as a non-nullable DateTime it holds DateTime.MinValue when never set.
		/// </summary>
		[JsonConverter(typeof(DateConverter))]
		public DateTime InquestDate
		{
			get { return _InquestDate; }
			set { _InquestDate = value; }
		}

		private decimal _RequestedAmount;
		public decimal RequestedAmount
		{
			get { return _RequestedAmount; }
			set { _RequestedAmount = value; }
		}

		private decimal _ChargeAmount;
		public decimal ChargeAmount
		{
			get { return _ChargeAmount; }
			set { _ChargeAmount = value; }
		}

		private decimal _PayableAmount;
		public decimal PayableAmount
		{
			get { return _PayableAmount; }
			set { _PayableAmount = value; }
		}

		/// <summary>
		/// Nothing here ties TotalAmount to the requested, charge or payable amounts; whatever the
		/// caller sets is returned unchanged.
		/// </summary>
		private decimal _TotalAmount;
		public decimal TotalAmount
		{
			get { return _TotalAmount; }
			set { _TotalAmount = value; }
		}

		private string _Account;
		public string Account
		{
			get { return _Account; }
			set { _Account = value; }
		}

		private string _Department;
		public string Department
		{
			get { return _Department; }
			set { _Department = value; }
		}

		/// <summary>
		/// Null until assigned, since the constructor creates no list; callers must check before
		/// iterating or adding.
		/// </summary>
		private List<CompulsoryEnforcementInfo> _AllCompulsoryEnforcements;
		public List<CompulsoryEnforcementInfo> AllCompulsoryEnforcements
		{
			get { return _AllCompulsoryEnforcements; }
			set { _AllCompulsoryEnforcements = value; }
		}
		#endregion
	}

	public class CompulsoryEnforcementInfo
	{
		public CompulsoryEnforcementInfo()
		{
		}

		#region Properties
		private string _PlaintiffName;
		public string PlaintiffName
		{
			get { return _PlaintiffName; }
			set { _PlaintiffName = value; }
		}

		private decimal _PayableAmount;
		public decimal PayableAmount
		{
			get { return _PayableAmount; }
			set { _PayableAmount = value; }
		}
		#endregion
	}
}
