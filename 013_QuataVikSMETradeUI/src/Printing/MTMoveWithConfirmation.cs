/*
 * Print data for a move document that needs confirmation. It repeats MTMove's supply-book fields,
 * totals and list keys, but with its own nested row types, and adds a confirmation flag and a
 * status text.
 */
using System.ComponentModel;
using QuataVik.SME.Common.Printing;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Printing
{
	[PrintModel(PrintTemplateDocumentTypeSE.MTMoveWithConfirmationConst)]
	public class MTMoveWithConfirmation : MTMoveBase
	{
		[PrintDataMember("SupBookN")]
		public string? SupBookN { get; set; }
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
		/// <summary>
		/// Bound under the key "EntryConfirmation", not under its property name Confirmed.
		/// </summary>
		[PrintDataMember("EntryConfirmation")]
		public bool Confirmed { get; set; }
		[PrintDataMember("Status")]
		public string? Status { get; set; }

		[PrintDataMember("MTListWithSalePrice", typeof(MTMoveWithConfirmationGridWithSalePriceRow))]
		public BindingList<MTMoveWithConfirmationGridWithSalePriceRow>? MTListWithSalePrice { get; set; }
		/// <summary>
		/// The sale-price list and the party list share one row type and differ only by key.
		/// </summary>
		[PrintDataMember("MTPartyList", typeof(MTMoveWithConfirmationGridWithSalePriceRow))]
		public BindingList<MTMoveWithConfirmationGridWithSalePriceRow>? MTPartyList { get; set; }
		[PrintDataMember("MTListWithoutParties", typeof(MTMoveWithConfirmationWithoutPartiesGridRow))]
		public BindingList<MTMoveWithConfirmationWithoutPartiesGridRow>? MTListWithoutParties { get; set; }

		public class MTMoveWithConfirmationGridWithSalePriceRow : MTMoveGridRow
		{
			[PrintDataMember("MTTAccSalePrice")]
			public decimal SalePrice { get; set; }
			[PrintDataMember("SaleSum")]
			public decimal SaleSum { get; set; }
		}

		/// <summary>
		/// Extends the without-parties row with an actual quantity under "ActualQTY". Rows in this
		/// list therefore carry one more field than rows in MTMove's list of the same key.
		/// </summary>
		public class MTMoveWithConfirmationWithoutPartiesGridRow : MTMoveWithoutPartiesGridRow
		{
			[PrintDataMember("ActualQTY")]
			public decimal ActualQuantity { get; set; }
		}
	}
}
