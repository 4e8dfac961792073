/*
 * Print model for the reconciliation template. It exposes the company, the partner, the currency,
 * an optional period, opening and closing balances split into debit and credit parts, and the list
 * of calculation rows for the document owner's side.
 */
using System;
using System.ComponentModel;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Printing;
using QuataVik.SME.Core.UI.Printing;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Printing;

[PrintModel(PrintTemplateDocumentTypeSE.ReconciliationConst)]
public class Reconcilation : TradeDocumentPrintWrapper
{
	#region Public Properties

	[PrintDataMember("Company")]
	public CompanyRequisites Company { get; set; }

	[PrintDataMember("DocNumber")]
	public string DocNum { get; set; }

	[PrintDataMember("DocumentState")]
	public string DocState { get; set; }

	[PrintDataMember("DateWord")]
	public DateOnly DocDate { get; set; }

	[PrintDataMember("CurrencyCode")]
	public string CurrencyCode { get; set; }

	[PrintDataMember("CurrencyName")]
	public string CurrencyName { get; set; }

	[PrintDataMember("Partner")]
	public PartnerInfo Partner { get; set; }
	/// <summary>
	/// Both period bounds are nullable, so a reconciliation can be printed with an open start, an
	/// open end, or no period at all.
	/// </summary>
	[PrintDataMember("DatePeriodBegin")]
	public DateOnly? PeriodStartDate { get; set; }

	[PrintDataMember("DatePeriodEnd")]
	public DateOnly? PeriodEndDate { get; set; }

	[PrintDataMember("Comment")]
	public string Comment { get; set; }

	[PrintDataMember("DocOwner")]
	public string Owner { get; set; }

	[PrintDataMember("InitRem")]
	public decimal StartRem { get; set; }

	[PrintDataMember("EndRem")]
	public decimal EndRem { get; set; }

	/// <summary>
	/// These four debit and credit balance members are declared without an explicit template name,
	/// unlike the named members above.
	/// </summary>
	[PrintDataMember]
	public decimal StartDbRem { get; set; }

	[PrintDataMember]
	public decimal EndDbRem { get; set; }

	[PrintDataMember]
	public decimal StartCrRem { get; set; }

	[PrintDataMember]
	public decimal EndCrRem { get; set; }

	[PrintDataMember("OurCalculations")]
	public BindingList<ReconciliationCalcGridRow> OurCalcList { get; set; }

	#endregion
}
