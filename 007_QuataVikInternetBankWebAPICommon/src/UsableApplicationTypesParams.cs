/*
 * Describes the object to look up usable application types for: a CustomizationObjectType plus
 * card type, account type, currency and contract number strings.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common
{
	public class UsableApplicationTypesParams
	{
		public UsableApplicationTypesParams()
		{
		}

		/// <summary>
		/// ObjectType is a non-nullable enum, so it holds the enum's zero value until set, while
		/// the four strings stay null.
		/// </summary>
		private CustomizationObjectType _ObjectType;
		public CustomizationObjectType ObjectType
		{
			get { return _ObjectType; }
			set { _ObjectType = value; }
		}

		private string _CardType;
		public string CardType
		{
			get { return _CardType; }
			set { _CardType = value; }
		}

		private string _AccountType;
		public string AccountType
		{
			get { return _AccountType; }
			set { _AccountType = value; }
		}

		private string _Currency;
		public string Currency
		{
			get { return _Currency; }
			set { _Currency = value; }
		}

		private string _ContractNumber;
		public string ContractNumber
		{
			get { return _ContractNumber; }
			set { _ContractNumber = value; }
		}

	}

}
