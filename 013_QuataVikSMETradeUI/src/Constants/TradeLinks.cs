/*
 * External web addresses used by the trade UI, kept as constants: a download article, mobile
 * application help, the product website and online help.
 */
namespace QuataVik.SME.Trade.UI.Constants
{
	public static class TradeLinks
	{
		public const string TradeDownload = "http://support.vendor.example/knowledgeBase/ViewKBArticle.aspx?kbarticleid=36beca6a-d742-e311-bd19-00155d640a02";

		public const string MobileApp = "https://online.vendor.example/trade7/index.html?mobileapplication.htm";

		public const string TradeWebSite = "https://trade.vendor.example/";

		public const string Help = "https://online.vendor.example/trade7/index.html";
	}
}
