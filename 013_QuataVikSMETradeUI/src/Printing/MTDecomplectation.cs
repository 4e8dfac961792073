/*
 * Describes the data printed for a decomplectation document, using PrintDataMember keys in the
 * same way as the complectation model and its own PrintModel constant. It reuses most of that
 * model's keys, including MTComplectation for the expense rows. Here, though, Complect is a list
 * of result rows rather than a single row. Reference properties are null until assigned.
 */
using System.ComponentModel;
using QuataVik.SME.Common.Printing;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Printing
{
    [PrintModel(PrintTemplateDocumentTypeSE.MTDecomplectationConst)]
    public class MTDecomplectation : TradeDocumentPrintWrapper
    {
        [PrintDataMember("DocNumber")]
        public string DocNum { get; set; } = null!;

        [PrintDataMember("DocumentState")]
        public string DocState { get; set; } = null!;

        [PrintDataMember("DocOwner")]
        public string Owner { get; set; } = null!;

        [PrintDataMember("DateWord")]
        public DateOnly DocDate { get; set; }

        [PrintDataMember("Comment")]
        public string Comment { get; set; } = null!;

        [PrintDataMember("Company")]
        public CompanyRequisites Company { get; set; } = null!;

        [PrintDataMember("OutStorage")]
        public StoragesCacheRow StorageExpense { get; set; } = null!;

        [PrintDataMember("InStorage")]
        public StoragesCacheRow StorageIncome { get; set; } = null!;

        [PrintDataMember("Summa")]
        public decimal Summ { get; set; }

        /// <summary>
        /// This is the same key as the expense list in MTComplectation; only the row type differs.
        /// </summary>
        [PrintDataMember("MTComplectation", typeof(MTDeComplectationExpenseGridRow))]
        public BindingList<MTDeComplectationExpenseGridRow> MTComplectation { get; set; } = null!;

        [PrintDataMember("Complect", typeof(MTDeComplectationResultGridRow))]
        public BindingList<MTDeComplectationResultGridRow> Complect { get; set; } = null!;
        /// <summary>
        /// Party rows are InnerMTDeCmplExpPartyGridRow, which derives from the result row type
        /// rather than the expense row type. They are exposed under ComplectWithParty.
        /// </summary>
        [PrintDataMember("ComplectWithParty", typeof(InnerMTDeCmplExpPartyGridRow))]
        public BindingList<InnerMTDeCmplExpPartyGridRow> CmplPartyList { get; set; } = null!;

        public class InnerMTDeCmplExpGridRow : MTDeComplectationExpenseGridRow;

        public class InnerMTDeCmplExpPartyGridRow : MTDeComplectationResultGridRow;

    }
}
