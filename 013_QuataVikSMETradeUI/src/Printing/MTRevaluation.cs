/*
 * Print data for a revaluation document: company and signer names, header fields and two item
 * lists.
 */
using System.ComponentModel;
using QuataVik.SME.Common.Printing;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Printing
{
	[PrintModel(PrintTemplateDocumentTypeSE.MTRevaluationConst)]
	public class MTRevaluation : TradeDocumentPrintWrapper
	{
		[PrintDataMember("CompanyName")]
		public string? CompanyName { get; set; }
		/// <summary>
		/// The keys "ManagerFIO" and "ChAccFIO" differ from the property names, and the binding
		/// uses the keys.
		/// </summary>
		[PrintDataMember("ManagerFIO")]
		public string? ManagerName { get; set; }
		[PrintDataMember("ChAccFIO")]
		public string? ChiefAccountantFIO { get; set; }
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

		[PrintDataMember("MTLIST", typeof(MTRevaluationGridRow))]
		public BindingList<MTRevaluationGridRow>? MTList { get; set; }
		/// <summary>
		/// Unlike MTList, this list's attribute gives neither a key nor a row type.
		/// </summary>
		[PrintDataMember]
		public BindingList<MTRevaluationExtGridRow>? MTListExt { get; set; }
	}
}
