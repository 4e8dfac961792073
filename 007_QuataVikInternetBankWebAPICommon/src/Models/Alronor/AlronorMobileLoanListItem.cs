/*
 * Describes one entry in a loan list: an int id, a name, an icon string, two URL strings, a loan
 * type and the settings shown for it. Each property reads and writes its own field with no
 * validation.
 */
using QuataVik.OnlineBanking.Common.Alronor;

namespace QuataVik.InternetBank.Web.API.Common.Models.Alronor
{
	public class AlronorMobileLoanListItem
	{
		private int _LoanTypeId;
		private string _Name;
		private string _Icon;
		private string _TermURL;
		private string _AgreementURL;
		/// <summary>
		/// LoanType is the AlronorMobileLoanType enum from QuataVik.OnlineBanking.Common.Alronor,
		/// while MonthlyPaymentAmountParams carries its loan type as a string.
		/// </summary>
		private AlronorMobileLoanType _LoanType;
		/// <summary>
		/// Uses AlronorMobileLoanSettingsInformation; the V2 item uses the V2 settings type, so
		/// the two lists are not assignable to each other.
		/// </summary>
		private System.Collections.Generic.IEnumerable<AlronorMobileLoanSettingsInformation> _Settings;

		/// <summary>
		/// The constructor does nothing, so the strings and Settings start null and LoanTypeId
		/// starts at zero.
		/// </summary>
		public AlronorMobileLoanListItem()
		{
		}

		public int LoanTypeId
		{
			get
			{
				return _LoanTypeId;
			}
			set
			{
				_LoanTypeId = value;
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

		public string Icon
		{
			get
			{
				return _Icon;
			}
			set
			{
				_Icon = value;
			}
		}

		public string TermURL
		{
			get
			{
				return _TermURL;
			}
			set
			{
				_TermURL = value;
			}
		}

		public string AgreementURL
		{
			get
			{
				return _AgreementURL;
			}
			set
			{
				_AgreementURL = value;
			}
		}

		public AlronorMobileLoanType LoanType
		{
			get
			{
				return _LoanType;
			}
			set
			{
				_LoanType = value;
			}
		}

		public System.Collections.Generic.IEnumerable<AlronorMobileLoanSettingsInformation> Settings
		{
			get
			{
				return _Settings;
			}
			set
			{
				_Settings = value;
			}
		}
	}
}
