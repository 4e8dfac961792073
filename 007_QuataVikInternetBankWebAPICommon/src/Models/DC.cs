/*
 * Extends Application with a card's design, currency and type, stored without checks.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
	using QuataVik.OnlineBanking.Common.Enums;

	public class DC : Application
	{
		private string _CardDesign;
		/// <summary>
		/// The id is nullable, so it can stay null while CardDesign holds a name.
		/// </summary>
		private int? _CardDesignId;
		private string _Currency;
		/// <summary>
		/// This enum, CardType and CardTypeDisplayName are set separately, and nothing here keeps
		/// them consistent.
		/// </summary>
		private CardTypeGlobal _CardTypeGlobal;
		private string _CardType;
		private string _CardTypeDisplayName;

		public DC()
		{
		}

		public string CardDesign { get => _CardDesign; set => _CardDesign = value; }
		public int? CardDesignId { get => _CardDesignId; set => _CardDesignId = value; }

		public string Currency { get => _Currency; set => _Currency = value; }
		public CardTypeGlobal CardTypeGlobal { get => _CardTypeGlobal; set => _CardTypeGlobal = value; }
		public string CardType { get => _CardType; set => _CardType = value; }
		public string CardTypeDisplayName { get => _CardTypeDisplayName; set => _CardTypeDisplayName = value; }
	}
}
