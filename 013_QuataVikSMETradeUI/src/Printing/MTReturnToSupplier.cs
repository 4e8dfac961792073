/*
 * Print data for returning goods to a supplier. It holds header, party and supply-book fields, two
 * item lists, and a FormulaEngine exposed under "Formula".
 */
using System.ComponentModel;
using QuataVik.SME.Common.Printing;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Printing
{
	[PrintModel(PrintTemplateDocumentTypeSE.MTReturnToSupplierConst)]
	public class MTReturnToSupplier : TradeDocumentPrintWrapper
	{
		[PrintDataMember("Formula")]
		public FormulaEngine? Formulas { get; set; }
		[PrintDataMember("Supplier")]
		public InvSupplierInfo? Supplier { get; set; }
		[PrintDataMember("Buyer")]
		public InvBuyerInfo? Buyer { get; set; }
		[PrintDataMember("DocNumber")]
		public string? DocNum { get; set; }
		[PrintDataMember("DocumentState")]
		public string? DocState { get; set; }
		/// <summary>
		/// The date is held twice: as a DateOnly under "DateWord" and as ready-made text under
		/// "DateInWords". Neither is derived from the other here, so whoever fills this object sets
		/// both.
		/// </summary>
		[PrintDataMember("DateWord")]
		public DateOnly DocDate { get; set; }
		[PrintDataMember("DateInWords")]
		public string? DocDateToSymbol { get; set; }
		[PrintDataMember("Curr")]
		public string? Curr { get; set; }
		[PrintDataMember("Comment")]
		public string? Comment { get; set; }
		[PrintDataMember("DocOwner")]
		public string? Owner { get; set; }
		/// <summary>
		/// The total is text under "TotalSum", and Summ is the decimal under "Summa". Neither value
		/// is computed from the other in this class.
		/// </summary>
		[PrintDataMember("TotalSum")]
		public string? TotalSumm { get; set; }
		[PrintDataMember("Summa")]
		public decimal Summ { get; set; }
		[PrintDataMember("DocumentsTotalLabel")]
		public string? DocumentsTotalLabel { get; set; }
		[PrintDataMember("SupBookNPageNRowN")]
		public string? SupBookNPageNRowN { get; set; }
		[PrintDataMember("SupBookN")]
		public string? SupBookN { get; set; }
		[PrintDataMember("PageN")]
		public string? SupBookPageN { get; set; }
		[PrintDataMember("RowN")]
		public string? SupBookRowN { get; set; }

		[PrintDataMember("ItemList", typeof(MTReturnToSupplierGridRow))]
		public BindingList<MTReturnToSupplierGridRow>? ItemList { get; set; }
		/// <summary>
		/// Same row type as ItemList, and only the key "ItemListWithParty" distinguishes the two
		/// lists.
		/// </summary>
		[PrintDataMember("ItemListWithParty", typeof(MTReturnToSupplierGridRow))]
		public BindingList<MTReturnToSupplierGridRow>? PartyList { get; set; }
	}
}
