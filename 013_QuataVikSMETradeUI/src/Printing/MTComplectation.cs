/*
 * Describes the data printed for a complectation document. Each property carries a PrintDataMember
 * key, and that key, not the property name, is what the value is exposed under, as with DocNumber
 * for DocNum or DateWord for DocDate. The PrintModel attribute binds the class to its template
 * type, and the class builds on TradeDocumentPrintWrapper. Every reference property starts as
 * null! and stays null until the caller assigns it, even though its type is declared non-nullable.
 */
using System.ComponentModel;
using QuataVik.SME.Common.Printing;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Printing
{
    [PrintModel(PrintTemplateDocumentTypeSE.MTComplectationConst)]
    public class MTComplectation : TradeDocumentPrintWrapper
    {
        [PrintDataMember("DocNumber")]
        public string DocNum { get; set; } = null!;

        [PrintDataMember("DocumentState")]
        public string DocState { get; set; } = null!;

        [PrintDataMember("DateWord")]
        public DateOnly DocDate { get; set; }

        [PrintDataMember("Comment")]
        public string Comment { get; set; } = null!;

        [PrintDataMember("DocOwner")]
        public string Owner { get; set; } = null!;

        [PrintDataMember("Company")]
        public CompanyRequisites Company { get; set; } = null!;

        [PrintDataMember("OutStorage")]
        public StoragesCacheRow StorageExpense { get; set; } = null!;

        [PrintDataMember("InStorage")]
        public StoragesCacheRow StorageIncome { get; set; } = null!;

        [PrintDataMember("Summa")]
        public decimal Summ { get; set; }

        /// <summary>
        /// The second attribute argument names the list's row type. The expense rows are exposed
        /// under the key MTComplectation.
        /// </summary>
        [PrintDataMember("MTComplectation", typeof(MTComplectationExpenseGridRow))]
        public BindingList<MTComplectationExpenseGridRow> mtComplectation { get; set; } = null!;

		/// <summary>
		/// This is a single result row, whereas the decomplectation model holds Complect as a list.
		/// </summary>
		[PrintDataMember("Complect")]
        public MTComplectationResultGridRow Complect { get; set; } = null!;

        [PrintDataMember("ItemListWithParty", typeof(InnerMTCmplExpPartyGridRow))]
        public BindingList<InnerMTCmplExpPartyGridRow> PartyList { get; set; } = null!;

        /// <summary>
        /// InnerMTCmplExpPartyGridRow derives from this class, so each party row has every member
        /// of an expense row.
        /// </summary>
        public class InnerMTCmplExpGridRow : MTComplectationExpenseGridRow;

        public class InnerMTCmplExpPartyGridRow : InnerMTCmplExpGridRow;
    }
}
