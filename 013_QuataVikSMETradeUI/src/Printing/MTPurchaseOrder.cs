/*
 * Print data for a purchase order. Unlike the move documents, it derives directly from
 * TradeDocumentPrintWrapper, so it declares its own number, state, date, parties and owner fields.
 */
using System.ComponentModel;
using QuataVik.SME.Common.Printing;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Printing
{
	[PrintModel(PrintTemplateDocumentTypeSE.MTPurchaseOrderConst)]
	public class MTPurchaseOrder : TradeDocumentPrintWrapper
	{
		[PrintDataMember("Company")]
		public CompanyRequisites? Company { get; set; }
		[PrintDataMember("DocNumber")]
		public string? DocNum { get; set; }
		[PrintDataMember("DocumentState")]
		public string? DocState { get; set; }
		[PrintDataMember("DateWord")]
		public DateOnly DocDate { get; set; }
		/// <summary>
		/// Supplier is a PartnerInfo while Buyer is an InvBuyerInfo, so the two parties come from
		/// different types.
		/// </summary>
		[PrintDataMember("Supplier")]
		public PartnerInfo? Supplier { get; set; }
		[PrintDataMember("Buyer")]
		public InvBuyerInfo? Buyer { get; set; }
		[PrintDataMember("Email")]
		public string? Email { get; set; }
		[PrintDataMember("Comment")]
		public string? Comment { get; set; }
		[PrintDataMember("DocOwner")]
		public string? Owner { get; set; }

		[PrintDataMember("MTLIST", typeof(MTPurchaseOrderGridRow))]
		public BindingList<MTPurchaseOrderGridRow>? MTList { get; set; }
	}
}
