/*
 * Print data for moving a partner balance from a sender to a receiver, both PartnerInfo and each
 * with its own contract text. It also holds header fields, the balance, SummAMD and SummCUR
 * amounts, the currency name and code, and word forms.
 */
using QuataVik.SME.Common.Printing;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Printing
{
	[PrintModel(PrintTemplateDocumentTypeSE.PartnerRemMoveConst)]
	public class PartnerRemMove : TradeDocumentPrintWrapper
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
		[PrintDataMember("Sender")]
		public PartnerInfo? Sender { get; set; }
		[PrintDataMember("Contract")]
		public string? Contract { get; set; }
		[PrintDataMember("PartnerRem")]
		public decimal PartnerRem { get; set; }
		[PrintDataMember("SummAMD")]
		public decimal SummAMD { get; set; }
		[PrintDataMember("SummCur")]
		public decimal SummCUR { get; set; }
		[PrintDataMember("CurrencyName")]
		public string? CurrencyName { get; set; }
		[PrintDataMember("CurrencyCode")]
		public string? CurrencyCode { get; set; }
		[PrintDataMember("Receiver")]
		public PartnerInfo? Receiver { get; set; }
		/// <summary>
		/// The receiver's contract is CorrContract in code but is bound under "ContractReceiver",
		/// while the sender's contract keeps the key "Contract".
		/// </summary>
		[PrintDataMember("ContractReceiver")]
		public string? CorrContract { get; set; }
		/// <summary>
		/// The word forms are not derived from the decimal sums in this class, so the caller keeps
		/// them in step.
		/// </summary>
		[PrintDataMember("SummaInWordsCur")]
		public string? SumInWordsCur { get; set; }
		[PrintDataMember("SummaInWordsAMD")]
		public string? SumInWordsAMD { get; set; }
	}
}
