/*
 * Describes the data printed for an expense document: header fields, the outgoing storage, the
 * people named on the form, and two item lists. Each property is exposed under its PrintDataMember
 * key, such as ChAccFIO for ChiefAccountantFIO and OptionsTaxCode for TaxCode, and PrintModel
 * binds the class to its template type. A FormulaEngine instance is passed under the key Formula
 * alongside the plain values.
 */
using System.ComponentModel;
using QuataVik.SME.Common.Printing;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Printing
{
	[PrintModel(PrintTemplateDocumentTypeSE.MTExpenseConst)]
	public class MTExpense : TradeDocumentPrintWrapper
	{
		[PrintDataMember("Formula")]
		public FormulaEngine Formulas { get; set; } = null!;

		[PrintDataMember("Company")]
		public CompanyRequisites Company { get; set; } = null!;

		[PrintDataMember("OptionsTaxCode")]
		public string TaxCode { get; set; } = null!;

		[PrintDataMember("DocNumber")]
		public string DocNum { get; set; } = null!;

		[PrintDataMember("DocumentState")]
		public string DocState { get; set; } = null!;

		[PrintDataMember("DocOwner")]
		public string Owner { get; set; } = null!;

		[PrintDataMember("DateWord")]
		public DateOnly DocDate { get; set; }

		/// <summary>
		/// This uses StorageRow, while the complectation models use StoragesCacheRow under the same
		/// OutStorage key.
		/// </summary>
		[PrintDataMember("OutStorage")]
		public StorageRow StorageExpense { get; set; } = null!;

		[PrintDataMember("Mediator")]
		public string Mediator { get; set; } = null!;

		[PrintDataMember("Allower")]
		public string Allower { get; set; } = null!;

		[PrintDataMember("ChAccFIO")]
		public string ChiefAccountantFIO { get; set; } = null!;

		[PrintDataMember("Demand")]
		public string Demand { get; set; } = null!;

		[PrintDataMember("Trust")]
		public string Trust { get; set; } = null!;

		[PrintDataMember("Machine")]
		public string Machine { get; set; } = null!;

		[PrintDataMember("Summa")]
		public decimal Summ { get; set; }

		[PrintDataMember("MTLIST", typeof(MTExpenseGridRow))]
		public BindingList<MTExpenseGridRow> MTList { get; set; } = null!;

		/// <summary>
		/// Party rows are InnerMTExpPartyGridRow, which derives through InnerMTExpGridRow from
		/// MTExpenseGridRow. Each party row therefore has every member of a plain item row.
		/// </summary>
		[PrintDataMember("ItemListWithParty", typeof(InnerMTExpPartyGridRow))]
		public BindingList<InnerMTExpPartyGridRow> PartyList { get; set; } = null!;

		public class InnerMTExpGridRow : MTExpenseGridRow;

		public class InnerMTExpPartyGridRow : InnerMTExpGridRow;
	}
}
