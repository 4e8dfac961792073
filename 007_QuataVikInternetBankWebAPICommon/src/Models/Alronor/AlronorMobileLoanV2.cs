/*
 * Groups V2 loan settings and currencies with an application flag and identifier, and stores each
 * value as given.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models.Alronor
{
	/// <summary>
	/// Same shape as AlronorMobileLoan except that Settings holds AlronorMobileLoanSettingsV2
	/// items; Currencies reuse the same currency type.
	/// </summary>
	public class AlronorMobileLoanV2
	{
		/// <summary>
		/// Settings and Currencies stay null until assigned, so readers must check them before
		/// enumerating.
		/// </summary>
		private System.Collections.Generic.IEnumerable<AlronorMobileLoanSettingsV2> _Settings;
		private System.Collections.Generic.IEnumerable<AlronorMobileLoanCurrency> _Currencies;
		private bool _HasApplication;
		private System.Guid _ApplicationId;

		public AlronorMobileLoanV2()
		{
			// Sets HasApplication to false through its property, so a new object reports no
			// application while ApplicationId keeps the default System.Guid value.
			HasApplication = false;
		}

		public System.Collections.Generic.IEnumerable<AlronorMobileLoanSettingsV2> Settings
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
