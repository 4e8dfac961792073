/*
 * Print data for correcting a partner balance: header fields, the company, the partner and
 * contract, and the balance. It also holds a sum twice, as SummAMD and SummCUR, each with a words
 * text, plus the currency's name and code.
 */
using QuataVik.SME.Common.Printing;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Printing
{
	[PrintModel(PrintTemplateDocumentTypeSE.PartnerRemCorrectConst)]
	public class PartnerRemCorrect : TradeDocumentPrintWrapper
	{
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
		[PrintDataMember("Company")]
		public CompanyRequisites? Company { get; set; }
		[PrintDataMember("Partner")]
		public PartnerInfo? Partner { get; set; }
		[PrintDataMember("Contract")]
		public string? Contract { get; set; }
		[PrintDataMember("PartnerRem")]
		public decimal PartnerRem { get; set; }
		[PrintDataMember("SummAMD")]
		public decimal SummAMD { get; set; }
		/// <summary>
		/// Bound under "SummCur", which differs in case from the property SummCUR.
		/// </summary>
		[PrintDataMember("SummCur")]
		public decimal SummCUR { get; set; }
		[PrintDataMember("CurrencyName")]
		public string? CurrencyName { get; set; }
		[PrintDataMember("CurrencyCode")]
		public string? CurrencyCode { get; set; }
		/// <summary>
		/// The word forms are plain strings set by the caller, and no conversion from the decimal
		/// sums happens here.
		/// </summary>
		[PrintDataMember("SummaInWordsCur")]
		public string? SumInWordsCur { get; set; }
		[PrintDataMember("SummaInWordsAMD")]
		public string? SumInWordsAMD { get; set; }
	}
}
