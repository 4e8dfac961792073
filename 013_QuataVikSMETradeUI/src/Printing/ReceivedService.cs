/*
 * Print model for the received-services template. It exposes the company, the document header, the
 * supplier, the invoice number and the totals, plus a list of service rows that the template can
 * repeat.
 */
using System;
using System.ComponentModel;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Printing;
using QuataVik.SME.Core.UI.Printing;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Printing;

[PrintModel(PrintTemplateDocumentTypeSE.ReceivedServiceConst)]
public class ReceivedService : TradeDocumentPrintWrapper
{
	#region Public Properties

	[PrintDataMember("Company")]
	public CompanyRequisites Company { get; set; }

	[PrintDataMember("DocNumber")]
	public string DocNum { get; set; }

	[PrintDataMember("DocumentState")]
	public string DocState { get; set; }

	[PrintDataMember("DocOwner")]
	public string Owner { get; set; }

	[PrintDataMember("DateWord")]
	public DateOnly DocDate { get; set; }

	[PrintDataMember("Supplier")]
	public PartnerInfo Supplier { get; set; }

	[PrintDataMember("Curr")]
	public string Curr { get; set; }

	[PrintDataMember("InvoiceNumber")]
	public string InvoiceNumber { get; set; }

	/// <summary>
	/// The quantity total is declared with Quantity decimal precision, unlike the cost and sum
	/// totals, which use the default.
	/// </summary>
	[PrintDataMember("TotalQty", DecimalPrecisionType.Quantity)]
	public decimal TotalQty { get; set; }

	[PrintDataMember("TotalCost")]
	public decimal TotalCost { get; set; }

	[PrintDataMember("TotalSum")]
	public decimal TotalSumm { get; set; }

	/// <summary>
	/// The attribute also names MTIncomeGridRow as the element type of this list.
	/// </summary>
	[PrintDataMember("ServicesList", typeof(MTIncomeGridRow))]
	public BindingList<MTIncomeGridRow> ServicesList { get; set; }
	#endregion
}
