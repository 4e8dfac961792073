/*
 * Options for a card query: whether to include account balances, an optional main card number and
 * an optional subuser id.
 */
namespace QuataVik.InternetBank.Web.API.Common
{
	public class CardParams
	{
		/// <summary>
		/// IncludeAccountBalances starts true, so a caller must set it to false to leave balances
		/// out, while MainCardNumber and SubUserId stay null unless set.
		/// </summary>
		public CardParams()
		{
			IncludeAccountBalances = true;

			MainCardNumber = null;
		}

		private bool _IncludeAccountBalances;
		public bool IncludeAccountBalances
		{
			get { return _IncludeAccountBalances; }
			set { _IncludeAccountBalances = value; }
		}

		private string _MainCardNumber;
		public string MainCardNumber
		{
			get { return _MainCardNumber; }
			set { _MainCardNumber = value; }
		}

		private int? _SubUserId;
		public int? SubUserId
		{
			get { return _SubUserId; }
			set { _SubUserId = value; }
		}
	}
}
