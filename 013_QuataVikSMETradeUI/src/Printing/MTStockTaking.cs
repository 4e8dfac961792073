/*
 * Print data for a stock-taking document: header fields, the storage, summary totals and two
 * lists. Actual and accounted totals are decimals, and the actual ones also come as text in two
 * forms, one keyed with an "Eng" suffix. The object only carries these values, so the caller keeps
 * the numbers and texts consistent.
 */
using System.ComponentModel;
using QuataVik.SME.Common.Printing;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Printing
{
	[PrintModel(PrintTemplateDocumentTypeSE.MTStockTakingConst)]
	public class MTStockTaking : TradeDocumentPrintWrapper
	{
		[PrintDataMember("Company")]
		public CompanyRequisites? Company { get; set; }
		[PrintDataMember("DocNumber")]
		public string? DocNum { get; set; }
		[PrintDataMember("DocumentState")]
		public string? DocState { get; set; }
		[PrintDataMember("DateWord")]
		public DateOnly DocDate { get; set; }
		[PrintDataMember("Comment")]
		public string? Comment { get; set; }
		[PrintDataMember("DocOwner")]
		public string? Owner { get; set; }
		[PrintDataMember("Storage")]
		public StorageRow? Storage { get; set; }
		[PrintDataMember("TotalActualQuantity")]
		public decimal TotalActualQuantity { get; set; }
		[PrintDataMember("TotalActualQuantityInWords")]
		public string? TotalActualQuantityInWords { get; set; }
		[PrintDataMember("TotalActualQuantityInWordsEng")]
		public string? TotalActualQuantityInWordsEng { get; set; }
		[PrintDataMember("TotalActualValue")]
		public decimal TotalActualValue { get; set; }
		[PrintDataMember("TotalActualValueInWords")]
		public string? TotalActualValueInWords { get; set; }
		[PrintDataMember("TotalActualValueInWordsEng")]
		public string? TotalActualValueInWordsEng { get; set; }
		[PrintDataMember("TotalAccQuantity")]
		public decimal TotalAccQuantity { get; set; }
		[PrintDataMember("TotalAccValue")]
		public decimal TotalAccValue { get; set; }
		/// <summary>
		/// Deficit and surplus totals each come as a quantity and a sum, and this class does not
		/// compute them from the actual and accounted totals.
		/// </summary>
		[PrintDataMember("TotalDeficitQuantity")]
		public decimal TotalDeficitQuantity { get; set; }
		[PrintDataMember("TotalDeficitSumm")]
		public decimal TotalDeficitSumm { get; set; }
		[PrintDataMember("TotalSurplusQuantity")]
		public decimal TotalSurplusQuantity { get; set; }
		/// <summary>
		/// The property is spelled with a capital P in SurPlus, but it is bound under
		/// "TotalSurplusSumm".
		/// </summary>
		[PrintDataMember("TotalSurplusSumm")]
		public decimal TotalSurPlusSumm { get; set; }

		[PrintDataMember("MTLIST", typeof(MTStockTakingMTListGridRow))]
		public BindingList<MTStockTakingMTListGridRow>? MTList { get; set; }
		/// <summary>
		/// This attribute gives no row type, unlike the one on MTLIST.
		/// </summary>
		[PrintDataMember("MTColStList")]
		public BindingList<MTColStListGridRow>? MTColStList { get; set; }
		[PrintDataMember("RowCountInWords")]
		public string? RowCountInWords { get; set; }
		[PrintDataMember("RowCountInWordsEng")]
		public string? RowCountInWordsEng { get; set; }
		/// <summary>
		/// The row count is a string, not a number, like its two word forms.
		/// </summary>
		[PrintDataMember("RowCount")]
		public string? RowCount { get; set; }
	}
}
