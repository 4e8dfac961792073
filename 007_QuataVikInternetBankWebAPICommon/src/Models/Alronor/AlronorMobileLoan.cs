/*
 * Groups loan settings and currency lists with a flag and identifier for an existing application.
 * The constructor sets HasApplication to false, so a new instance reports no application until a
 * caller sets it. ApplicationId keeps the default System.Guid value until it is assigned.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models.Alronor
{
	public class AlronorMobileLoan
	{
		private System.Collections.Generic.IEnumerable<AlronorMobileLoanSettings> _Settings;
		private System.Collections.Generic.IEnumerable<AlronorMobileLoanCurrency> _Currencies;
		private bool _HasApplication;
		private System.Guid _ApplicationId;

		public AlronorMobileLoan()
		{
			HasApplication = false;
		}

		/// <summary>
		/// The setter stores the sequence reference as given, so Settings is null until assigned.
		/// </summary>
		public System.Collections.Generic.IEnumerable<AlronorMobileLoanSettings> Settings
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

		public System.Collections.Generic.IEnumerable<AlronorMobileLoanCurrency> Currencies
		{
			get
			{
				return _Currencies;
			}
			set
			{
				_Currencies = value;
			}
		}

		public bool HasApplication
		{
			get
			{
				return _HasApplication;
			}
			set
			{
				_HasApplication = value;
			}
		}

		public System.Guid ApplicationId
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
	}
}
