/*
 * Describes one loan-list entry whose settings use AlronorMobileLoanSettingsInformationV2. Every
 * property is a plain field-backed value.
 */
using QuataVik.OnlineBanking.Common.Alronor;

namespace QuataVik.InternetBank.Web.API.Common.Models.Alronor
{
	/// <summary>
	/// Same fields as AlronorMobileLoanListItem; only the element type of Settings differs.
	/// </summary>
	public class AlronorMobileLoanListItemV2
	{
		private int _LoanTypeId;
		private string _Name;
		private string _Icon;
		private string _TermURL;
		private string _AgreementURL;
		private AlronorMobileLoanType _LoanType;
		/// <summary>
		/// The setter keeps the sequence reference as given, so a deferred query is evaluated again
		/// each time a reader enumerates Settings.
		/// </summary>
		private System.Collections.Generic.IEnumerable<AlronorMobileLoanSettingsInformationV2> _Settings;

		/// <summary>
		/// The constructor does nothing, so LoanTypeId starts at zero, LoanType at the enum's zero
		/// value, and the strings and Settings at null.
		/// </summary>
		public AlronorMobileLoanListItemV2()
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

		public System.Collections.Generic.IEnumerable<AlronorMobileLoanSettingsInformationV2> Settings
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
