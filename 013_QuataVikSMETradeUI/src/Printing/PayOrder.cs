/*
 * Print model for the pay order template. It exposes payer and receiver details, amounts in AMD
 * and in the document currency, the currency, the document date and the amounts in words, each
 * under the template field name given in its PrintDataMember attribute. Several template names
 * differ from the property names, so a template must use the attribute names.
 */
using System;
using QuataVik.SME.Common.Printing;
using QuataVik.SME.Core.UI.Printing;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Printing;

[PrintModel(PrintTemplateDocumentTypeSE.PayOrderConst)]
public class PayOrder : TradeDocumentPrintWrapper
{
	#region Public Properties

	[PrintDataMember("PayerName")]
	public string PayerName { get; set; }

	[PrintDataMember("PayerSettlAcc")]
	public string PayerSettlAcc { get; set; }

	[PrintDataMember("PayerBankCode")]
	public string PayerBankCode { get; set; }

	[PrintDataMember("PayerBankName")]
	public string PayerBankName { get; set; }

	[PrintDataMember("PayerTaxCode")]
	public string PayerTaxCode { get; set; }

	[PrintDataMember("ReceiverName")]
	public string ReceiverName { get; set; }

	[PrintDataMember("ReceiverFullName")]
	public string ReceiverFullName { get; set; }

	[PrintDataMember("ReceiverBankCode")]
	public string ReceiverBankCode { get; set; }

	[PrintDataMember("ReceiverBankName")]
	public string ReceiverBankName { get; set; }

	[PrintDataMember("ReceiverSettlAcc")]
	public string ReceiverSettlAcc { get; set; }

	[PrintDataMember("ReceiverTaxCode")]
	public string ReceiverTaxCode { get; set; }

	[PrintDataMember("PaymentAim")]
	public string PaymentAim { get; set; }

	[PrintDataMember("SummAMD")]
	public decimal SummAMD { get; set; }

	/// <summary>
	/// The template field is "SummCur", which differs in letter case from the property name
	/// SummCUR.
	/// </summary>
	[PrintDataMember("SummCur")]
	public decimal SummCUR { get; set; }

	[PrintDataMember("CurrencyName")]
	public string CurrencyName { get; set; }

	[PrintDataMember("CurrencyCode")]
	public string CurrencyCode { get; set; }

	/// <summary>
	/// The date goes out under "DateWord", while its text form, DocDateToSymbol, goes out under
	/// "DateInWords".
	/// </summary>
	[PrintDataMember("DateWord")]
	public DateOnly DocDate { get; set; }

    [PrintDataMember("DateInWords")]
    public string DocDateToSymbol { get; set; }

	[PrintDataMember("Company")]
	public CompanyRequisites Company { get; set; }

	[PrintDataMember("DocNumber")]
	public string DocNum { get; set; }

	[PrintDataMember("DocumentState")]
	public string DocState { get; set; }

	[PrintDataMember("DocOwner")]
	public string Owner { get; set; }

    /// <summary>
    /// There are two text forms of the amount. "SummaInWordsAMD" pairs with SummAMD, and
    /// "SummaInWords" is the other amount, presumably SummCUR.
    /// </summary>
    [PrintDataMember("SummaInWords")]
    public string SumInWords { get; set; }

    [PrintDataMember("SummaInWordsAMD")]
    public string SumInWordsAMD { get; set; }
	#endregion
}
