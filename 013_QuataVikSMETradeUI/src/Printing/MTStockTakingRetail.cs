/*
 * Print data for retail stock-taking. Its members and keys match MTStockTaking one for one, and
 * only the template constant on the class attribute differs. A field added to one class is
 * therefore absent from the other.
 */
using System.ComponentModel;
using QuataVik.SME.Common.Printing;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Printing
{
	[PrintModel(PrintTemplateDocumentTypeSE.MTStockTakingRetailConst)]
	public class MTStockTakingRetail : TradeDocumentPrintWrapper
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
		/// <summary>
		/// The actual quantity and value each appear as a decimal and as two text forms. Nothing
		/// here derives one from another, so the caller fills all three.
		/// </summary>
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
		/// Deficit and surplus totals come as quantity and sum pairs and are set independently of
		/// the actual and accounted totals.
		/// </summary>
		[PrintDataMember("TotalDeficitQuantity")]
		public decimal TotalDeficitQuantity { get; set; }
		[PrintDataMember("TotalDeficitSumm")]
		public decimal TotalDeficitSumm { get; set; }
		[PrintDataMember("TotalSurplusQuantity")]
		public decimal TotalSurplusQuantity { get; set; }
		/// <summary>
		/// The key "TotalSurplusSumm" differs in letter case from the property name
		/// TotalSurPlusSumm.
		/// </summary>
		[PrintDataMember("TotalSurplusSumm")]
		public decimal TotalSurPlusSumm { get; set; }

		[PrintDataMember("MTLIST", typeof(MTStockTakingMTListGridRow))]
		public BindingList<MTStockTakingMTListGridRow>? MTList { get; set; }
		/// <summary>
		/// This attribute names a key but no row type, unlike the one on MTLIST.
		/// </summary>
		[PrintDataMember("MTColStList")]
		public BindingList<MTColStListGridRow>? MTColStList { get; set; }
		[PrintDataMember("RowCountInWords")]
		public string? RowCountInWords { get; set; }
		[PrintDataMember("RowCountInWordsEng")]
		public string? RowCountInWordsEng { get; set; }
		/// <summary>
		/// The row count is stored as text, beside its two word forms.
		/// </summary>
		[PrintDataMember("RowCount")]
		public string? RowCount { get; set; }
	}
}
