/*
 * Describes one open credit type by code and name, with duration and interest-rate bounds and a
 * list of credit templates, all set by callers without validation.
 */
using System.Collections.Generic;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
	public class OpenCreditType
	{
		public OpenCreditType()
		{
		}
		#region Properties
		private string _Code;
		public string Code
		{
			get { return _Code; }
			set { _Code = value; }
		}
		
		private string _Name;
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		
		/// <summary>
		/// Nothing here checks that MinDuration does not exceed MaxDuration; the same holds for
		/// MinRate and MaxRate.
		/// </summary>
		private Duration _MinDuration;
		public Duration MinDuration
		{
			get { return _MinDuration; }
			set { _MinDuration = value; }
		}
		
		private Duration _MaxDuration;
		public Duration MaxDuration
		{
			get { return _MaxDuration; }
			set { _MaxDuration = value; }
		}
		
		private InterestRate _MinRate;
		public InterestRate MinRate
		{
			get { return _MinRate; }
			set { _MinRate = value; }
		}
		
		private InterestRate _MaxRate;
		public InterestRate MaxRate
		{
			get { return _MaxRate; }
			set { _MaxRate = value; }
		}
		
		/// <summary>
		/// Null until assigned, since the constructor does not create the list.
		/// </summary>
		private List<CreditTemplate> _Templates;
		public List<CreditTemplate> Templates
		{
			get { return _Templates; }
			set { _Templates = value; }
		}
		#endregion
	}
}
