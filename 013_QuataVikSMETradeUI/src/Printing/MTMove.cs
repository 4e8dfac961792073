/*
 * Holds the data for printing a stock-move document, with the template chosen by the MTMove
 * constant on the class attribute. The base class supplies the shared header members, and this
 * type adds supply-book references, two decimal totals and three item lists.
 */
using System.ComponentModel;
using QuataVik.SME.Common.Printing;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Printing
{
	[PrintModel(PrintTemplateDocumentTypeSE.MTMoveConst)]
	public class MTMove : MTMoveBase
	{
		[PrintDataMember("SupBookN")]
		public string? SupBookN { get; set; }
		/// <summary>
		/// Bound under the key "PageN" rather than its property name, so renaming the property does
		/// not change the template field.
		/// </summary>
		[PrintDataMember("PageN")]
		public string? SupBookPageN { get; set; }
		[PrintDataMember("RowN")]
		public string? SupBookRowN { get; set; }
		[PrintDataMember("SupBookNPageNRowN")]
		public string? SupBookNPageNRowN { get; set; }
		[PrintDataMember("Summa")]
		public decimal Summ { get; set; }
		[PrintDataMember("SaleSum")]
		public decimal SaleSum { get; set; }
		[PrintDataMember("MTListWithSalePrice", typeof(MTMoveGridWithSalePriceRow))]
		public BindingList<MTMoveGridWithSalePriceRow>? MTListWithSalePrice { get; set; }
		/// <summary>
		/// Uses the same row type as the sale-price list, and only its key tells the two lists
		/// apart.
		/// </summary>
		[PrintDataMember("MTPartyList", typeof(MTMoveGridWithSalePriceRow))]
		public BindingList<MTMoveGridWithSalePriceRow>? MTPartyList { get; set; }
		[PrintDataMember("MTListWithoutParties", typeof(MTMoveWithoutPartiesGridRow))]
		public BindingList<MTMoveWithoutPartiesGridRow>? MTListWithoutParties { get; set; }

		public class MTMoveGridWithSalePriceRow : MTMoveGridRow
		{
			[PrintDataMember("MTTAccSalePrice")]
			public decimal SalePrice { get; set; }
			[PrintDataMember("SaleSum")]
			public decimal SaleSum { get; set; }
		}
	}
}
