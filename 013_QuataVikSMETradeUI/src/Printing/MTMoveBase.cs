/*
 * Holds print data for a document with both an outgoing and an incoming storage, plus header,
 * currency, comment, owner and item rows. Each value is exposed under its PrintDataMember key.
 * Unlike the other models in this set, it has no PrintModel attribute.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Printing;

namespace QuataVik.SME.Trade.UI.Printing
{
    public class MTMoveBase : TradeDocumentPrintWrapper
    {
        [PrintDataMember("Formula")]
        public FormulaEngine Formulas { get; set; } = null!;
        
        [PrintDataMember("Company")]
        public CompanyRequisites Company { get; set; } = null!;

        [PrintDataMember("DocNumber")]
        public string DocNum { get; set; } = null!;

        [PrintDataMember("DocumentState")]
        public string DocState { get; set; } = null!;

        [PrintDataMember("DateWord")]
        public DateOnly DocDate { get; set; }

        /// <summary>
        /// This is the text form of the date, kept as its own string beside DocDate.
        /// </summary>
        [PrintDataMember("DateInWords")]
        public string DocDateToSymbol { get; set; } = null!;

        [PrintDataMember("OutStorage")]
        public StorageRow StorageExpense { get; set; } = null!;

        [PrintDataMember("InStorage")]
        public StorageRow StorageIncome { get; set; } = null!;

        [PrintDataMember("Curr")]
        public string Curr { get; set; } = null!;

        [PrintDataMember("Comment")]
        public string Comment { get; set; } = null!;

        [PrintDataMember("DocOwner")]
        public string Owner { get; set; } = null!;

        /// <summary>
        /// This is a List rather than the BindingList the other models use, so changes to it raise
        /// no list-change notifications.
        /// </summary>
        [PrintDataMember("MTLIST", typeof(MTMoveGridRow))]
        public List<MTMoveGridRow> MTList { get; set; } = null!;
    }
}
