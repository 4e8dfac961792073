/*
 * Selects a card design by a card type string, a nullable global card type, or both.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common
{
	public class CardDesignParams
	{
		/// <summary>
		/// Both filters are set to null, the same as their defaults, so a filter that is never
		/// assigned stays absent.
		/// </summary>
		public CardDesignParams()
		{
			CardType = null;
			GlobalCardType = null;
		}

		private string _CardType;
		public string CardType
		{
			get { return _CardType; }
			set { _CardType = value; }
		}

		private CardTypeGlobal? _GlobalCardType;
		public CardTypeGlobal? GlobalCardType
		{
			get { return _GlobalCardType; }
			set { _GlobalCardType = value; }
		}
	}
}
