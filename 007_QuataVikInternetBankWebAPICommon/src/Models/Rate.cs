/*
 * Carries a rate between Currency1 and Currency2 as a decimal RateValue with a short RateFor. It
 * also holds a display string, a label, an amount currency, a second value pair in CBRateValue and
 * CBRateFor, and a list of amount-keyed Rate entries.
 */
using System.Collections.Generic;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
	public class Rate
	{
		public Rate()
		{
		}
		#region Properties
		private decimal _RateValue;
		public decimal RateValue
		{
			get { return _RateValue; }
			set { _RateValue = value; }
		}
		
		/// <summary>
		/// Not derived from RateValue here, so the two can disagree if only one of them is set.
		/// </summary>
		private string _DisplayRateValue;
		public string DisplayRateValue
		{
			get { return _DisplayRateValue; }
			set { _DisplayRateValue = value; }
		}
		
		private short _RateFor;
		public short RateFor
		{
			get { return _RateFor; }
			set { _RateFor = value; }
		}
		
		private string _Currency1;
		public string Currency1
		{
			get { return _Currency1; }
			set { _Currency1 = value; }
		}
		
		private string _Currency2;
		public string Currency2
		{
			get { return _Currency2; }
			set { _Currency2 = value; }
		}
		
		private string _RateLabel;
		public string RateLabel
		{
			get { return _RateLabel; }
			set { _RateLabel = value; }
		}
		
		private string _AmountCurrency;
		public string AmountCurrency
		{
			get { return _AmountCurrency; }
			set { _AmountCurrency = value; }
		}
		
		/// <summary>
		/// Each entry pairs a decimal amount with a nested Rate, which can hold its own list in
		/// turn. A List of KeyValuePair allows duplicate amounts and keeps insertion order, and
		/// nothing here sorts it. Null until assigned.
		/// </summary>
		private List<KeyValuePair<decimal, Rate>> _AppliedRateDeviationsByAmount;
		public List<KeyValuePair<decimal, Rate>> AppliedRateDeviationsByAmount
		{
			get { return _AppliedRateDeviationsByAmount; }
			set { _AppliedRateDeviationsByAmount = value; }
		}
		
		private decimal _CBRateValue;
		public decimal CBRateValue
		{
			get { return _CBRateValue; }
			set { _CBRateValue = value; }
		}
		
		private short _CBRateFor;
		public short CBRateFor
		{
			get { return _CBRateFor; }
			set { _CBRateFor = value; }
		}
		#endregion
	}
}
