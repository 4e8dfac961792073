/*
 * Print data for a retail revaluation: company requisites, header fields, the storage as a
 * StorageRow and one item list under "MTLIST". Unlike the non-retail revaluation, it has no
 * comment field.
 */
using System.ComponentModel;
using QuataVik.SME.Common.Printing;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Printing
{
	[PrintModel(PrintTemplateDocumentTypeSE.MTRevaluationRetailConst)]
	public class MTRevaluationRetail : TradeDocumentPrintWrapper
	{
		[PrintDataMember("Company")]
		public CompanyRequisites? Company { get; set; }
		[PrintDataMember("DocNumber")]
		public string? DocNum { get; set; }
		[PrintDataMember("DocumentState")]
		public string? DocState { get; set; }
		[PrintDataMember("DocOwner")]
		public string? Owner { get; set; }
		[PrintDataMember("DateWord")]
		public DateOnly DocDate { get; set; }
		[PrintDataMember("Storage")]
		public StorageRow? Storage { get; set; }

		/// <summary>
		/// Uses its own retail row type rather than MTRevaluationGridRow.
		/// </summary>
		[PrintDataMember("MTLIST", typeof(MTRevaluationRetailGridRow))]
		public BindingList<MTRevaluationRetailGridRow>? MTList { get; set; }
	}
}
